<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailBatchesEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate></asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" />
          <asp:TextBox ID="txtDesignation" runat="server" />
          <asp:Label ID="lblValidity" runat="server" />
          <asp:TextBox ID="txtValidity" runat="server" />
          <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtValidity" />
          <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtValidity" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
          <asp:Label ID="lblStockReturnDate" runat="server" />
          <asp:TextBox ID="txtStockReturnDate" runat="server" />
          <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtStockReturnDate" />
          <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtStockReturnDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
          <table>
            <tr id="TRArticleBatchProductionDate" runat="server"><td>
              <asp:Label ID="lblProductionDate" runat="server" Text="|ArticleBatchProductionDate" />
              <asp:TextBox ID="txtProductionDate" runat="server" />
              <uc:wucCalendar ID="wucCalendar3" runat="server" ControlToUpdate="txtProductionDate" />
              <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtProductionDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
            </td></tr>
            <tr id="TRArticleBatchPackingDate" runat="server"><td>
              <asp:Label ID="lblPackingDate" runat="server" Text="|ArticleBatchPackingDate" />
              <asp:TextBox ID="txtPackingDate" runat="server" />
              <uc:wucCalendar ID="wucCalendar4" runat="server" ControlToUpdate="txtPackingDate" />
              <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="txtPackingDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
            </td></tr>
            <tr><td>
              <asp:Label ID="lblRemarks" runat="server" Text="|DocumentIssueDocumentDetailBatchesRemarks" />
              <asp:TextBox ID="txtRemarks" runat="server" />
            </td></tr>
          </table>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
