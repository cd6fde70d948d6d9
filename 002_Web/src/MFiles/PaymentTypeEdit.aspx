<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PaymentTypeEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PaymentTypeIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PaymentTypeDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="20" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAfectTurnover" runat="server" Text="|PaymentTypeAfectTurnover" /></td>
                <td><asp:CheckBox ID="cbAfectTurnover" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAllowExchange" runat="server" Text="|PaymentTypeAllowExchange" /></td>
                <td><asp:CheckBox ID="cbAllowExchange" runat="server" /></td>
            </tr>
            <tr id="TRPrintCheque" runat="server">
                <td><asp:Label ID="lblPrintCheque" runat="server" Text="|PaymentTypePrintCheque" /></td>
                <td><asp:CheckBox ID="cbPrintCheque" runat="server" /></td>
            </tr>
            <tr id="TRAskRemarks" runat="server">
                <td><asp:Label ID="lblAskRemarks" runat="server" Text="|PaymentTypeAskRemarks" /></td>
                <td><asp:CheckBox ID="cbAskRemarks" runat="server" /></td>
            </tr>
            <tr id="TRCashOut" runat="server">
                <td><asp:Label ID="lblCashOut" runat="server" Text="|PaymentTypeCashOut" /></td>
                <td><asp:CheckBox ID="cbCashOut" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLimit" runat="server" Text="|PaymentTypeLimit" /></td>
                <td>
                    <asp:TextBox ID="txtLimit" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvLimit" runat="server" ControlToValidate="txtLimit" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revLimit" runat="server" ControlToValidate="txtLimit" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRCommissionPercentage" runat="server">
                <td><asp:Label ID="lblCommissionPercentage" runat="server" Text="|PaymentTypeCommissionPercentage" /></td>
                <td>
                    <asp:TextBox ID="txtCommissionPercentage" runat="server" />
                    <uc:wucNumericUpDown ID="wucCommissionPercentage" runat="server" ControlToUpdate="txtCommissionPercentage" MinimumValue="0" MaximumValue="100" />
                    <asp:RequiredFieldValidator ID="rfvCommissionPercentage" runat="server" ControlToValidate="txtCommissionPercentage" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revCommissionPercentage" runat="server" ControlToValidate="txtCommissionPercentage" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCurrentAccountTransferType" runat="server" Text="|PaymentTypeCurrentAccountTransferType" /></td>
                <td><asp:DropDownList ID="ddlCurrentAccountTransferType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrentAccountTransferType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRPMSInterface" runat="server">
                <td><asp:Label ID="lblPMSInterface" runat="server" Text="|PaymentTypePMSInterface" /></td>
                <td><asp:DropDownList ID="ddlPMSInterface" runat="server" /></td>
            </tr>
            <tr id="TRCurrentAccountTransactionType" runat="server">
                <td><asp:Label ID="lblCurrentAccountTransactionType" runat="server" Text="|PaymentTypeCurrentAccountTransactionType" /></td>
                <td>
                    <asp:DropDownList ID="ddlCurrentAccountTransactionType" runat="server" />
                    <asp:DropDownList ID="ddlCurrentAccountTransactionTypePMS" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblForceDocumentTypeCode" runat="server" Text="|PaymentTypeForceDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlForceDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlForceDocumentType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRRecalculateDetailsPriceWithForceDocumentTypePriceType" runat="server">
                <td><asp:Label ID="lblRecalculateDetailsPriceWithForceDocumentTypePriceType" runat="server" Text="|PaymentTypeRecalculateDetailsPriceWithForceDocumentTypePriceType" /></td>
                <td><asp:CheckBox ID="cbRecalculateDetailsPriceWithForceDocumentTypePriceType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPicture" runat="server" Text="|PaymentTypePicture" /></td>
                <td><asp:FileUpload ID="fuPicture" runat="server" /></td>
            </tr>
            <tr id="TRPictureRemove" runat="server">
                <td><asp:Label ID="lblPictureRemove" runat="server" Text="|PaymentTypePictureRemove" /></td>
                <td><asp:CheckBox ID="cbPictureRemove" runat="server" /></td>
            </tr>
            <tr id="TRPicturePreview" runat="server">
                <td><asp:Label ID="lblPicturePreview" runat="server" Text="|PaymentTypePreviewPicture" /></td>
                <td><asp:ImageButton ID="ibImagePreview" runat="server" /></td>
            </tr>
            <tr id="TRSAFTCode" runat="server">
                <td><asp:Label ID="lblSAFTCode" runat="server" Text="|PaymentTypeSAFTCode" /></td>
                <td><asp:DropDownList ID="ddlSAFTCode" runat="server" /></td>
            </tr>
            <tr id="TRPaymentPeripheralType" runat="server">
                <td><asp:Label ID="lblPaymentPeripheralType" runat="server" Text="|PaymentTypePaymentPeripheralType" /></td>
                <td><asp:DropDownList ID="ddlPaymentPeripheralType" runat="server" /></td>
            </tr>
            <tr id="TRUseAskForCreditDocument" runat="server">
                <td><asp:Label ID="lblAskForCreditDocument" runat="server" Text="|PaymentTypeAskForCreditDocument" /></td>
                <td><asp:CheckBox ID="cbAskForCreditDocument" runat="server" AutoPostBack="true" OnCheckedChanged="cbAskForCreditDocument_CheckedChanged" /></td>
            </tr>
            <tr id="TRCreditDocumentUseType" runat="server">
                <td><asp:Label ID="lblCreditDocumentUseType" runat="server" Text="|PaymentTypeCreditDocumentUseType" /></td>
                <td><asp:DropDownList ID="ddlCreditDocumentUseType" runat="server" /></td>
            </tr>
            <tr id="TRCVCode" runat="server">
                <td><asp:Label ID="lblCVCode" runat="server" Text="|PaymentTypeCVCode" /></td>
                <td>
                    <asp:TextBox ID="txtCVCode" runat="server" MaxLength="3" />
                    <asp:HyperLink ID="hlCVCode" runat="server" Target="_blank"><asp:Image ID="imgCVCode" runat="server" /></asp:HyperLink>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblOpenDrawer" runat="server" Text="|PaymentTypeOpenDrawer" /></td>
                <td><asp:CheckBox ID="cbOpenDrawer" runat="server" /></td>
            </tr>
            <tr id="TRElectronicPaymentType" runat="server">
                <td><asp:Label ID="lblElectronicPaymentType" runat="server" Text="|PaymentTypeElectronicPaymentType" /></td>
                <td><asp:DropDownList ID="ddlElectronicPaymentType" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
