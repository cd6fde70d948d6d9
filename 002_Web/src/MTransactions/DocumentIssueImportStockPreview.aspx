<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportStockPreview" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblAddQuantities" runat="server" Text="|DocumentIssueImportAddQuantities" /></td>
                        <td><asp:CheckBox ID="cbAddQuantities" runat="server" /></td>
                        <td><asp:Label ID="lblAffectStock" runat="server" Text="|DocumentIssueImportAffectStock" /></td>
                        <td><asp:CheckBox ID="cbAffectStock" runat="server" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelImportStock" runat="server">
                    <table id="TABLEImportStock" runat="server"></table>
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
                <asp:HiddenField ID="hfSort" runat="server" />
                <asp:LinkButton ID="lbRefreshList" runat="server" OnCommand="lbRefreshList_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
