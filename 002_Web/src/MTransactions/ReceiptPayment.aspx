<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.ReceiptPayment" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
                <table>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|ReceiptPaymentDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentType" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentType_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentType" UpdateField="Code" />
                            <asp:RequiredFieldValidator ID="rfvDocumentType" runat="server" ControlToValidate="txtDocumentType" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|ReceiptPaymentDocumentSerial" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvDocumentSerial" runat="server" ControlToValidate="ddlDocumentSerial" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|ReceiptPaymentDocumentYear" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentYear" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentYear_TextChanged" />
                            <asp:RequiredFieldValidator ID="rfvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" />
                            <asp:CustomValidator ID="cvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentNumber" runat="server" Text="|ReceiptPaymentDocumentNumber" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentNumber" runat="server" />
                            <asp:RequiredFieldValidator ID="rfvDocumentNumber" runat="server" ControlToValidate="txtDocumentNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRReceiptTotal" runat="server">
                        <td><asp:Label ID="lblReceiptTotal" runat="server" Text="|ReceiptPaymentReceiptTotal" /></td>
                        <td><asp:Label ID="lblReceiptTotalInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentInformation" runat="server">
                        <td><asp:Label ID="lblDocumentInformation" runat="server" Text="|ReceiptPaymentDocumentInformation" /></td>
                        <td><asp:Label ID="lblDocumentInformationInfo" runat="server" /></td>
                    </tr>
                    <tr id="TREntityName" runat="server">
                        <td><asp:Label ID="lblEntityName" runat="server" Text="|ReceiptPaymentEntityName" /></td>
                        <td><asp:Label ID="lblEntityNameInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentDate" runat="server">
                        <td><asp:Label ID="lblDocumentDate" runat="server" Text="|ReceiptPaymentDocumentDate" /></td>
                        <td><asp:Label ID="lblDocumentDateInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentCurrency" runat="server">
                        <td><asp:Label ID="lblDocumentCurrency" runat="server" Text="|ReceiptPaymentDocumentCurrency" /></td>
                        <td><asp:Label ID="lblDocumentCurrencyInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentTotal" runat="server">
                        <td><asp:Label ID="lblDocumentTotal" runat="server" Text="|ReceiptPaymentDocumentTotal" /></td>
                        <td><asp:Label ID="lblDocumentTotalInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentTotalNotLiquidated" runat="server">
                        <td><asp:Label ID="lblDocumentTotalNotLiquidated" runat="server" Text="|ReceiptPaymentDocumentTotalNotLiquidated" /></td>
                        <td><asp:Label ID="lblDocumentTotalNotLiquidatedInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRPaymentType" runat="server">
                        <td><asp:Label ID="lblPaymentType" runat="server" Text="|ReceiptPaymentPaymentType" /></td>
                        <td><asp:DropDownList ID="ddlPaymentType" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirmReceiptInformation" runat="server" />
                    <uc:wucButton ID="wucButtonCancelReceiptInformation" runat="server" />
                    <uc:wucButton ID="wucButtonConfirmReceiptPayment" runat="server" />
                    <uc:wucButton ID="wucButtonCancelReceiptPayment" runat="server" CausesValidation="false" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmPrintingReceipt" runat="server" OnCommand="lbConfirmPrintingReceipt_Command" style="display:none" />
                <asp:LinkButton ID="lbResetForm" runat="server" OnCommand="lbResetForm_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
