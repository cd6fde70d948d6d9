<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.CancelReasonEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|CancelReasonIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDescription" runat="server" Text="|CancelReasonDescription" /></td>
                <td><asp:TextBox ID="txtDescription" runat="server" MaxLength="100" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDescription" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr id="TRType" runat="server">
                <td><asp:Label ID="lblType" runat="server" Text="|CancelReasonType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" /></td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
