<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.DocumentSelection" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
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
                <div id="DIVStore" runat="server">
                    <asp:DropDownList ID="ddlStoreFilter" runat="server" />
                    <uc:wucButton ID="wucAssociateDocuments" runat="server" />
                </div>
                <uc:wucFileList ID="wucFileList1" runat="server" />
                <uc:wucButton ID="wucCheckAll" runat="server" />
                <uc:wucButton ID="wucUncheckAll" runat="server" />
                <table>
                    <tr>
                        <td><asp:Label ID="lblDocumentsSubTotal" runat="server" Text="|DocumentSelectionSearchSubTotal" /></td>
                        <td><asp:TextBox ID="txtDocumentsSubTotal" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRSubTotal" runat="server">
                        <td><asp:Label ID="lblSelectedDocumentsSubTotal" runat="server" Text="|DocumentSelectionSearchSubTotal" /></td>
                        <td><asp:TextBox ID="txtSelectedDocumentsSubTotal" runat="server" ReadOnly="true" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucPrintSummary" runat="server" />
                <uc:wucButton ID="wucIssueCreditNote" runat="server" />
                <uc:wucButton ID="wucIssueInvoice" runat="server" />
                <uc:wucButton ID="wucIssueTransportDoc" runat="server" />
                <uc:wucButton ID="wucButtonClear" runat="server" />
                <uc:wucButton ID="wucButtonExit" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbChangeSelectMark" runat="server" OnClick="lbChangeSelectMark_Click" style="display:none" />
                <asp:LinkButton ID="lbChangeQuantityText" runat="server" OnClick="lbChangeQuantityText_Click" style="display:none" />
                <asp:HiddenField ID="hfSaleToSelectID" runat="server" />
                <asp:HiddenField ID="hfSaleIDAndQuantityValue" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
