<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueLabelsPrint" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
          <asp:Panel ID="panelFormFields" runat="server">
          <table>
            <tr><td><asp:Label ID="lblLabelTemplate" runat="server" Text="|MenuFileLabelTemplate" /></td><td><asp:DropDownList ID="ddlLabelTemplate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblInitialRow" runat="server" Text="|UtilsArticlesLabelsInitialRow" /></td><td><asp:TextBox ID="txtInitialRow" runat="server" /> <uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtInitialRow" /> <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtInitialRow" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td></tr>
            <tr><td><asp:Label ID="lblInitialColumn" runat="server" Text="|UtilsArticlesLabelsInitialColumn" /></td><td><asp:TextBox ID="txtInitialColumn" runat="server" /> <uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtInitialColumn" /> <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtInitialColumn" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td></tr>
            <tr><td><asp:Label ID="lblPriceType" runat="server" Text="|DocumentIssuePriceType" /></td><td><asp:DropDownList ID="ddlPriceType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblBarCodeType" runat="server" Text="|UtilsArticlesLabelsBarCodeType" /></td><td><asp:DropDownList ID="ddlBarCodeType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td><td><asp:DropDownList ID="ddlOrder" runat="server"><asp:ListItem Value="0" Text="|ReportOrderByCode" /><asp:ListItem Value="1" Text="|ReportOrderByDesignation" /></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td><td><asp:DropDownList ID="ddlSendTo" runat="server" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
            <tr id="exportRow" runat="server"><td>
              <asp:Label ID="lblDocType" runat="server" Text="|ReportGroupedByDocType" /></td><td>
              <asp:DropDownList ID="ddlDocType" runat="server" />
            </td></tr>
          </table>
          </asp:Panel>
          <table>
            <tr>
              <td><asp:Label ID="cbSelectArticle" runat="server" /></td>
              <td><asp:Label ID="lblArticleCode" runat="server" Text="|DocumentIssueLabelsPrintArticleCode" /></td>
              <td><asp:Label ID="lblArticleDesignation" runat="server" Text="|DocumentIssueLabelsPrintArticleDesignation" /></td>
              <td><asp:Label ID="lblArticleLabelsQuantity" runat="server" Text="|DocumentIssueLabelsPrintArticleLabelsQuantity" /></td>
            </tr>
          </table>
          <asp:Panel ID="panelArticles" runat="server">
            <table id="TABLEArticles" runat="server"></table>
          </asp:Panel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
