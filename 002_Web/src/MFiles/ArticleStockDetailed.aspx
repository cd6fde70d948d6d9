<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleStockDetailed" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr id="TRCode" runat="server">
                        <td><asp:Label ID="lblCode" runat="server" Text="|ArticleCode" /></td>
                        <td><asp:TextBox ID="txtCode" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRDesignation" runat="server">
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" /></td>
                        <td><asp:TextBox ID="txtDesignation" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRType" runat="server">
                        <td><asp:Label ID="lblType" runat="server" Text="|ArticleType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlType" runat="server" Enabled="false">
                                <asp:ListItem Value="0" Text="|ArticleTypeRegular" />
                                <asp:ListItem Value="1" Text="|ArticleTypeMagazine" />
                                <asp:ListItem Value="2" Text="|ArticleTypeBook" />
                                <asp:ListItem Value="3" Text="|ArticleTypeMatrix" />
                                <asp:ListItem Value="4" Text="|ArticleTypeComposition" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblStockViewUnit" runat="server" Text="|ArticleStockDetailedViewUnit" /></td>
                        <td><asp:DropDownList ID="ddlStockViewUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewUnit_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblStockViewWarehouse" runat="server" Text="|ArticleStockDetailedViewWarehouse" /></td>
                        <td><asp:DropDownList ID="ddlStockViewWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewWarehouse_SelectedIndexChanged" /></td>
                    </tr>
                </table>
                <table>
                    <tr id="TRStockViewDimensions" runat="server" visible="false">
                        <td colspan="10"><asp:Label ID="lblStockViewDimensions" runat="server" Text="|ArticleStockDetailedViewDimensions" /></td>
                    </tr>
                    <tr id="TRStockDimensions" runat="server"><td></td></tr>
                    <tr id="TRStockAttributes" runat="server"><td></td></tr>
                    <tr id="TRStockViewAttributes" runat="server" visible="false">
                        <td colspan="10"><asp:Label ID="lblStockViewAttributes" runat="server" Text="|ArticleStockDetailedViewAttributes" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelStockFullTable" runat="server" ScrollBars="Auto" Visible="false">
                    <table id="TABLEStockFullTable" runat="server"></table>
                </asp:Panel>
                <table id="TABLEStockFullTablePaging" runat="server" visible="false">
                    <tr>
                        <td>
                            <asp:ImageButton ID="btnFirst" runat="server" CommandName="FirstPage" OnCommand="Paging_OnCommand" />
                            <asp:ImageButton ID="btnPrev" runat="server" CommandName="PreviousPage" OnCommand="Paging_OnCommand" />
                            <asp:Image ID="imgActual" runat="server" />
                            <asp:Label ID="lblPageCount" runat="server" />
                            <asp:ImageButton ID="btnNext" runat="server" CommandName="NextPage" OnCommand="Paging_OnCommand" />
                            <asp:ImageButton ID="btnLast" runat="server" CommandName="LastPage" OnCommand="Paging_OnCommand" />
                        </td>
                    </tr>
                </table>
                <asp:Panel ID="PANELGrid" runat="server" ScrollBars="Auto">
                    <table id="TABLEStock" runat="server"></table>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
