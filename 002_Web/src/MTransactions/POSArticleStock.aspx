<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSArticleStock" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblCode" runat="server" Text="|ArticleCode" /></td>
                        <td><asp:TextBox ID="txtCode" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" /></td>
                        <td><asp:TextBox ID="txtDesignation" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblType" runat="server" Text="|ArticleType" /></td>
                        <td><asp:DropDownList ID="ddlType" runat="server" Enabled="false" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblStockViewUnit" runat="server" Text="|ArticleStockViewUnit" /></td>
                        <td><asp:DropDownList ID="ddlStockViewUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewUnit_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShowWarehouseWithoutStock" runat="server" Text="|DocumentIssueArticleStockShowWarehouseWithoutStock" /></td>
                        <td><asp:CheckBox ID="cbShowWarehouseWithoutStock" runat="server" AutoPostBack="true" OnCheckedChanged="cbShowWarehouseWithoutStock_CheckedChanged" /></td>
                    </tr>
                    <tr id="TRShowByBatches" runat="server">
                        <td><asp:Label ID="lblShowByBatches" runat="server" Text="|DocumentIssueArticleStockShowByBatches" /></td>
                        <td>
                            <asp:CheckBox ID="cbShowByBatches" runat="server" AutoPostBack="true" OnCheckedChanged="cbShowByBatches_CheckedChanged" />
                            <asp:Label ID="lblStockViewBatch" runat="server" Text="|ArticleStockViewBatch" />
                            <asp:DropDownList ID="ddlStockViewBatch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewBatch_SelectedIndexChanged" />
                        </td>
                    </tr>
                    <tr id="TRShowByIssueNumbers" runat="server">
                        <td><asp:Label ID="lblShowByIssueNumbers" runat="server" Text="|DocumentIssueArticleStockShowByIssueNumbers" /></td>
                        <td>
                            <asp:CheckBox ID="cbShowByIssueNumbers" runat="server" AutoPostBack="true" OnCheckedChanged="cbShowByIssueNumbers_CheckedChanged" />
                            <asp:Label ID="lblStockViewIssueNumber" runat="server" Text="|ArticleStockViewIssueNumber" />
                            <asp:DropDownList ID="ddlStockViewIssueNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewIssueNumber_SelectedIndexChanged" />
                        </td>
                    </tr>
                </table>
                <table>
                    <tr>
                        <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|WarehouseCode" /></td>
                        <td id="TDWarehouseDesignation" runat="server"><asp:Label ID="lblWarehouseDesignation" runat="server" Text="|WarehouseDesignation" /></td>
                        <td id="TDBatch" runat="server"><asp:Label ID="lblBatch" runat="server" Text="|ArticleStockBatch" /></td>
                        <td id="TDIssuenumber" runat="server"><asp:Label ID="lblIssueNumber" runat="server" Text="|ArticleStockViewIssueNumber" /></td>
                        <td id="TDIssuenumberWeekYear" runat="server"><asp:Label ID="lblReturnWeekYear" runat="server" Text="|DocumentIssueArticleStockReturnWeekYear" /></td>
                        <td><asp:Label ID="lblCurrent" runat="server" Text="|ArticleStockCurrent" /></td>
                    </tr>
                </table>
                <div id="divGrid" runat="server">
                    <asp:Panel ID="panel2" runat="server">
                        <table id="TABLEArticleStockList" runat="server"></table>
                    </asp:Panel>
                </div>
                <div>
                    <asp:Label ID="lblTotal" runat="server" Text="|DocumentIssueArticleStockTotal" />
                    <asp:Label ID="lblTotalInfo" runat="server" />
                </div>
                <asp:LinkButton ID="lnkArticleStock" runat="server" OnClick="lnkArticleStock_Click" />
                <asp:TextBox ID="txtArticleID" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
