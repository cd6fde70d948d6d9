<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PeripheralsCashDrawerEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label runat="server" Text="|PeripheralsCashDrawersIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|PeripheralsCashDrawersDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|PeripheralsCashDrawersOpenType" /></td>
                <td><asp:DropDownList ID="ddlOpenType" runat="server" AutoPostBack="true" /></td>
            </tr>
            <tr id="trASCIIStringToOpen" runat="server">
                <td><asp:Label ID="lblASCIIStringToOpen" runat="server" /></td>
                <td><asp:TextBox ID="txtASCIIStringToOpen" runat="server" MaxLength="200" /></td>
            </tr>
            <tr id="trFileToOpen" runat="server">
                <td><asp:Label runat="server" Text="|PeripheralsCashDrawersFileToOpen" /></td>
                <td><asp:TextBox ID="txtFileToOpen" runat="server" MaxLength="300" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
