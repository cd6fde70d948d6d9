<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.ColorPicker" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td id="TDColorPalette" runat="server"></td></tr>
        </table>
        <uc:wucButton ID="wucButtonClose" runat="server" />
        <asp:TextBox ID="txtSelectedColorCode" runat="server" style="display:none" />
        <asp:LinkButton ID="lbSelectColorCode" runat="server" OnClick="lbSelectColorCode_Click" style="display:none" />
    </form>
</body>
</html>
