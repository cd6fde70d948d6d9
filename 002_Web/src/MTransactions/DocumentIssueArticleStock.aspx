<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueArticleStock" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblCode" runat="server" Text="|ArticleCode" />
        <asp:TextBox ID="txtCode" runat="server" />
        <asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" />
        <asp:TextBox ID="txtDesignation" runat="server" />
        <asp:Label ID="lblType" runat="server" Text="|ArticleType" />
        <asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="0" Text="|ArticleTypeRegular" /><asp:ListItem Value="1" Text="|ArticleTypeMagazine" /><asp:ListItem Value="2" Text="|ArticleTypeBook" /><asp:ListItem Value="3" Text="|ArticleTypeMatrix" /><asp:ListItem Value="4" Text="|ArticleTypeComposition" /></asp:DropDownList>
        <asp:Label ID="lblShowWarehouseWithoutStock" runat="server" Text="|DocumentIssueArticleStockShowWarehouseWithoutStock" />
        <asp:CheckBox ID="cbShowWarehouseWithoutStock" runat="server" OnCheckedChanged="cbShowWarehouseWithoutStock_CheckedChanged" AutoPostBack="true" />
        <table>
          <tr id="TRShowByBatches" runat="server"><td>
            <asp:Label ID="lblShowByBatches" runat="server" Text="|DocumentIssueArticleStockShowByBatches" />
            <asp:CheckBox ID="cbShowByBatches" runat="server" OnCheckedChanged="cbShowByBatches_CheckedChanged" AutoPostBack="true" />
          </td></tr>
          <tr id="TRShowByIssueNumbers" runat="server"><td>
            <asp:Label ID="lblShowByIssueNumbers" runat="server" Text="|DocumentIssueArticleStockShowByIssueNumbers" />
            <asp:CheckBox ID="cbShowByIssueNumbers" runat="server" OnCheckedChanged="cbShowByIssueNumbers_CheckedChanged" AutoPostBack="true" />
          </td></tr>
          <tr id="TRBatchFilter" runat="server"><td>
            <asp:Label ID="lblStockViewBatch" runat="server" Text="|ArticleStockViewBatch" />
            <asp:DropDownList ID="ddlStockViewBatch" runat="server" OnSelectedIndexChanged="ddlStockViewBatch_SelectedIndexChanged" AutoPostBack="true" />
          </td></tr>
          <tr id="TRIssueNumberFilter" runat="server"><td>
            <asp:Label ID="lblStockViewIssueNumber" runat="server" Text="|ArticleStockViewIssueNumber" />
            <asp:DropDownList ID="ddlStockViewIssueNumber" runat="server" OnSelectedIndexChanged="ddlStockViewIssueNumber_SelectedIndexChanged" AutoPostBack="true" />
          </td></tr>
          <tr><td>
            <asp:Label ID="lblStockViewUnit" runat="server" Text="|ArticleStockViewUnit" />
            <asp:DropDownList ID="ddlStockViewUnit" runat="server" OnSelectedIndexChanged="ddlStockViewUnit_SelectedIndexChanged" AutoPostBack="true" />
          </td></tr>
        </table>
        <table>
          <tr>
            <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|DocumentIssueArticleStockWarehouseCode" /></td>
            <td id="TDWarehouseDesignation" runat="server">
              <asp:Label ID="lblWarehouseDesignation" runat="server" Text="|DocumentIssueArticleStockWarehouseDesignation" />
            </td>
            <td id="TDBatch" runat="server">
              <asp:Label ID="lblBatch" runat="server" Text="|DocumentIssueArticleStockBatch" />
            </td>
            <td id="TDIssuenumber" runat="server">
              <asp:Label ID="lblIssueNumber" runat="server" Text="|DocumentIssueArticleStockIssueNumber" />
            </td>
            <td id="TDIssuenumberWeekYear" runat="server">
              <asp:Label ID="lblReturnWeekYear" runat="server" Text="|DocumentIssueArticleStockReturnWeekYear" />
              <asp:Label ID="lblCurrent" runat="server" Text="|DocumentIssueArticleStockCurrent" />
            </td>
          </tr>
        </table>
        <asp:Panel ID="panel2" runat="server">
          <table id="TABLEArticleStockList" runat="server"></table>
        </asp:Panel>
        <asp:Label ID="lblTotal" runat="server" Text="|DocumentIssueArticleStockTotal" />
        <asp:Label ID="lblTotalInfo" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
    </form>
</body>
</html>
