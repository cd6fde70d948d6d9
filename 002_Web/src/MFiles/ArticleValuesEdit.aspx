<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleValuesEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblViewUnit" runat="server" Text="|ArticleValuesViewUnit" /></td>
                <td colspan="2"><asp:DropDownList ID="ddlViewUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlViewUnit_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCurrencyValues" runat="server" Text="|ArticleValuesCurrencyValues" /></td>
                <td colspan="2"><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Label ID="lblPurchases" runat="server" Text="|ArticleValuesPurchases" /></td>
                <td><asp:Label ID="lblSales" runat="server" Text="|ArticleValuesSales" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLastDate" runat="server" Text="|ArticleValuesLastDate" /></td>
                <td><asp:Label ID="lblPurchasesLastDate" runat="server" /></td>
                <td><asp:Label ID="lblSalesLastDate" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTotalQuantity" runat="server" Text="|ArticleValuesTotalQuantity" /></td>
                <td><asp:Label ID="lblPurchasesTotalQuantity" runat="server" /></td>
                <td><asp:Label ID="lblSalesTotalQuantity" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTotalValue" runat="server" Text="|ArticleValuesTotalValue" /></td>
                <td><asp:Label ID="lblPurchasesTotalValue" runat="server" /></td>
                <td><asp:Label ID="lblSalesTotalValue" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAveragePrice" runat="server" Text="|ArticleValuesAveragePrice" /></td>
                <td><asp:Label ID="lblPurchasesAveragePrice" runat="server" /></td>
                <td><asp:Label ID="lblSalesAveragePrice" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
