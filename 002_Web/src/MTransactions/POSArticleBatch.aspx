<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSArticleBatch" %>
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
                <table id="TableModalBatchEditHeader" runat="server">
                    <tr>
                        <td id="TDMark" runat="server"><asp:Label ID="lblMark" runat="server" Text="|DocumentIssueDocumentDetailBatchesMark" /></td>
                        <td><asp:Label ID="lblBatchEditDesignation" runat="server" Text="|DocumentIssueDocumentDetailBatchesDesignation" /></td>
                        <td><asp:Label ID="lblBatchEditValidity" runat="server" Text="|DocumentIssueDocumentDetailBatchesValidity" /></td>
                        <td><asp:Label ID="lblBatchEditStockReturnDate" runat="server" Text="|DocumentIssueDocumentDetailBatchesStockReturnDate" /></td>
                        <td><asp:Label ID="lblBatchEditRemarks" runat="server" Text="|DocumentIssueDocumentDetailBatchesRemarks" /></td>
                        <td id="TDQuantityInStock" runat="server"><asp:Label ID="lblQuantityinStock" runat="server" /></td>
                        <td><asp:Label ID="lblBatchEditQuantity" runat="server" Text="|DocumentIssueDocumentDetailBatchesQuantity" /></td>
                    </tr>
                </table>
                <table id="TABLEDocumentDetailBatches" runat="server"></table>
                <div>
                    <asp:Label ID="lblQuantityWithoutBatchAssignedValue" runat="server" />
                </div>
                <asp:CheckBox ID="chkShowStockOnBatch" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowStockOnBatch_CheckedChanged" />
                <div style="display: none">
                    <asp:TextBox ID="txtTotalQuantity" runat="server" />
                    <asp:TextBox ID="txtBatchesJSON" runat="server" />
                    <asp:TextBox ID="txtChangedIndex" runat="server" />
                    <asp:TextBox ID="txtInvalidValues" runat="server" />
                    <asp:TextBox ID="txtMessage" runat="server" />
                    <asp:TextBox ID="txtMessageTitle" runat="server" />
                    <asp:TextBox ID="txtScrollPosition" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
