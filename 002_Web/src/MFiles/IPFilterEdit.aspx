<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.IPFilterEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|IPFilterIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblIPAddress" runat="server" Text="|IPFilterIPAddress" /></td>
                <td>
                    <asp:TextBox ID="txtIPAddress" runat="server" />
                    <asp:RegularExpressionValidator ID="revIPAddress" runat="server" ControlToValidate="txtIPAddress" ValidationExpression="\s*((\d{1,3}(-\d{1,3})?|\*)\.){3}(\d{1,3}(-\d{1,3})?|\*)\s*" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilterType" runat="server" Text="|IPFilterFilterType" /></td>
                <td><asp:DropDownList ID="ddlFilterType" runat="server" /></td>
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
