<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AllergenicEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|AllergenicIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|AllergenicCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|AllergenicDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
