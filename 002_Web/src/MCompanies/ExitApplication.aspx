<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MCompanies.ExitApplication" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table id="TABLEWarning" runat="server">
            <tr>
                <td><asp:Image ID="imgMessageWarning" runat="server" /></td>
                <td><asp:Label ID="lblMessageWarning" runat="server" Text="|ConfirmExitApplicationClosingAllWindows" /></td>
            </tr>
        </table>
        <table id="TABLEQuestion" runat="server">
            <tr>
                <td><asp:Image ID="imgMessageQuestion" runat="server" /></td>
                <td><asp:Label ID="lblMessageQuestion" runat="server" Text="|ConfirmExitApplication" /></td>
            </tr>
        </table>
        <table id="TABLERefreshing" runat="server" visible="false">
            <tr>
                <td><img id="imgRefreshing" runat="server" alt="" /></td>
                <td><asp:Label ID="lblRefreshing" runat="server" Text="|ConfirmExitApplicationRefreshing" /></td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonYes" runat="server" />
        <uc:wucButton ID="wucButtonNo" runat="server" />
    </form>
</body>
</html>
