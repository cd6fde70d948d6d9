<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesUpdatePricesManualList" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <asp:Panel ID="panelArticlesUpdatePrices" runat="server">
                    <table>
                        <tr>
                            <td><table id="TABLEArticleInfo" runat="server"></table></td>
                            <td><div id="DIVPrices" runat="server" style="overflow-x: auto"><table id="TABLEArticlePrices" runat="server"></table></div></td>
                        </tr>
                    </table>
                </asp:Panel>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="DocumentDetailsFirstPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="DocumentDetailsPreviousPage" OnCommand="Paging_OnCommand" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="DocumentDetailsNextPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="DocumentDetailsLastPage" OnCommand="Paging_OnCommand" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
