<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSArticleStockDetailed" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelList" runat="server">
            <ContentTemplate>
                <div>
                    <asp:Label ID="lblStockViewWarehouse" runat="server" Text="|ArticleStockViewWarehouse" />
                    <asp:DropDownList ID="ddlStockViewWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewWarehouse_SelectedIndexChanged" />
                    <asp:Label ID="lblStockViewUnit" runat="server" Text="|ArticleStockViewUnit" />
                    <asp:DropDownList ID="ddlStockViewUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewUnit_SelectedIndexChanged" />
                </div>
                <table id="TABLEFullDimensionHeader" runat="server">
                    <tr id="TRDimensionsHeader" runat="server"></tr>
                </table>
                <table id="TABLEStockViewAttributes" runat="server">
                    <tr id="TRStockAttributes" runat="server"></tr>
                </table>
                <table id="TableArticleStockDetailedTable" runat="server"></table>
                <div>
                    <asp:LinkButton ID="lnkFirst" runat="server" OnClick="lnkFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkPrev" runat="server" OnClick="lnkPrev_Click" Text="&lt;" />
                    <asp:LinkButton ID="lnkNext" runat="server" OnClick="lnkNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkLast" runat="server" OnClick="lnkLast_Click" Text="&gt;|" />
                </div>
                <asp:LinkButton ID="lnkList" runat="server" />
                <asp:TextBox ID="txtDoWhat" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelPages" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="phPages" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
