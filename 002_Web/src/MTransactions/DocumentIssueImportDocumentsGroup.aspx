<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportDocumentsGroup" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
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
                <asp:Panel ID="panelImportDocuments" runat="server">
                    <table id="TABLEImportDocuments" runat="server"></table>
                </asp:Panel>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="DocumentDetailsFirstPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="DocumentDetailsPreviousPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="DocumentDetailsNextPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="DocumentDetailsLastPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                </div>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonCheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonUncheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbRefreshList" runat="server" OnCommand="lbRefreshList_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
