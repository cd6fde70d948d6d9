<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AutomaticInventoryWarehouses" %>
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
            <tr class="FileListHeader">
                <td class="cAutomaticInventoryWarehouseMark"><asp:Label ID="lblMark" runat="server" Text="|AutomaticInventoryWarehouses" /></td>
                <td class="cAutomaticInventoryWarehouseCode"><asp:Label ID="lblCode" runat="server" Text="|WarehouseCode" /></td>
                <td class="cAutomaticInventoryWarehouseDesignation"><asp:Label ID="lblDesignation" runat="server" Text="|WarehouseDesignation" /></td>
                <td class="cAutomaticInventoryWarehouseFlag"><asp:Label ID="lblSetStockToZero" runat="server" Text="|AutomaticInventorySetStockToZero" /></td>
                <td class="cAutomaticInventoryWarehouseFlag"><asp:Label ID="lblIncludeWarehouseArticlesOnly" runat="server" Text="|AutomaticInventoryIncludeWarehouseArticlesOnly" /></td>
                <td class="cAutomaticInventoryWarehouseFlag"><asp:Label ID="lblIncludeInactiveArticles" runat="server" Text="|AutomaticInventoryIncludeInactiveArticles" /></td>
            </tr>
        </table>
        <asp:Panel ID="panelWarehouses" runat="server" ScrollBars="Auto">
            <table id="TABLEWarehouses" runat="server"></table>
        </asp:Panel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
