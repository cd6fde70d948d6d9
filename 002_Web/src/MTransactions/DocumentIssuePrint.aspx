<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssuePrint" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate></asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <table>
            <tr id="TRPrintPreview" runat="server"><td>
              <asp:Label ID="lblPrintPreview" runat="server" Text="|DocumentIssuePrintPreview" />
              <asp:CheckBox ID="cbPrintPreview" runat="server" />
              <asp:Label ID="lblPrintReportName" runat="server" Text="|DocumentPaymentPrintReportName" />
              <asp:DropDownList ID="ddlPrintReportName" runat="server" />
            </td></tr>
          </table>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <asp:HiddenField ID="hfPrintingFromClientResult" runat="server" />
          <asp:LinkButton ID="lbErrorPrintingFromClient" runat="server" CausesValidation="false" style="display:none" OnClick="lbErrorPrintingFromClient_Click" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
