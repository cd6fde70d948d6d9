<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesRecalculatePrices" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table class="cMessageBox">
            <tr>
                <td><asp:Image ID="imgMessageQuestion" runat="server" /></td>
                <td class="cMessageBoxMessage"><asp:Label ID="lblMessageQuestion" runat="server" Text="|UtilsArticlesRecalculatePricesConfirm" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonYes" runat="server" />
            <uc:wucButton ID="wucButtonNo" runat="server" />
        </div>
    </form>
</body>
</html>
