<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.DocumentTypeEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|DocumentTypeIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|DocumentTypeCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" MaxLength="3" /><asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|DocumentTypeDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="30" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblTransactionType" runat="server" Text="|DocumentTypeTransactionType" /></td>
                                    <td><asp:DropDownList ID="ddlTransactionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTransactionType_SelectedIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblEntityType" runat="server" Text="|DocumentTypeEntityType" /></td>
                                    <td><asp:DropDownList ID="ddlEntityType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntityType_SelectedIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblCurrentAccountTransactionType" runat="server" Text="|DocumentTypeCurrentAccountTransactionType" /></td>
                                    <td><asp:DropDownList ID="ddlCurrentAccountTransactionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrentAccountType_SelectedIndexChanged"><asp:ListItem Value="D" Text="|CurrentAccountTransactionTypeDebit" /><asp:ListItem Value="C" Text="|CurrentAccountTransactionTypeCredit" /><asp:ListItem Value="B" Text="|CurrentAccountTransactionTypeBoth" /><asp:ListItem Value="N" Text="|CurrentAccountTransactionTypeNone" /></asp:DropDownList></td>
                                </tr>
                                <tr id="TRStockTransactionType" runat="server">
                                    <td><asp:Label ID="lblStockTransactionType" runat="server" Text="|DocumentTypeStockTransactionType" /></td>
                                    <td><asp:DropDownList ID="ddlStockTransactionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockTransactionType_SelectedIndexChanged"><asp:ListItem Value="+" Text="|StockTransactionTypeAdd" /><asp:ListItem Value="-" Text="|StockTransactionTypeSubtract" /><asp:ListItem Value="=" Text="|StockTransactionTypeNone" /></asp:DropDownList></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblReportOperationType" runat="server" Text="|DocumentTypeReportOperationType" /></td>
                                    <td><asp:DropDownList ID="ddlReportOperationType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportOperationType_SelectedIndexChanged"><asp:ListItem Value="+" Text="|ReportOperationTypeAdd" /><asp:ListItem Value="-" Text="|ReportOperationTypeSubtract" /><asp:ListItem Value="=" Text="|ReportOperationTypeNone" /></asp:DropDownList></td>
                                </tr>
                                <tr id="TRSalePriceCalculationType" runat="server">
                                    <td><asp:Label ID="lblSalePriceCalculationType" runat="server" Text="|DocumentTypeSalePriceCalculationType" /></td>
                                    <td><asp:DropDownList ID="ddlSalePriceCalculationType" runat="server"><asp:ListItem Value="0" Text="|SalePriceCalculationTypeNone" /><asp:ListItem Value="1" Text="|SalePriceCalculationTypeAutomatic" /><asp:ListItem Value="2" Text="|SalePriceCalculationTypeAskConfirmation" /></asp:DropDownList></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblPriceType" runat="server" Text="|DocumentTypePriceType" /></td>
                                    <td><asp:DropDownList ID="ddlPriceType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPriceType_SelectIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblPricesIncludeTax" runat="server" Text="|DocumentTypePricesIncludeTax" /></td>
                                    <td><asp:CheckBox ID="cbPricesIncludeTax" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblApplicationType" runat="server" Text="|DocumentTypeApplicationType" /></td>
                                    <td><asp:DropDownList ID="ddlApplicationType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlApplicationType_SelectedIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblGeneratesReceipt" runat="server" Text="|DocumentTypeGeneratesReceipt" /></td>
                                    <td><asp:CheckBox ID="cbGeneratesReceipt" runat="server" /></td>
                                </tr>
                                <tr id="TRStockControlByBatch" runat="server">
                                    <td><asp:Label ID="lblStockControlByBatch" runat="server" Text="|DocumentTypeStockControlByBatch" /></td>
                                    <td><asp:CheckBox ID="cbStockControlByBatch" runat="server" /></td>
                                </tr>
                                <tr id="TRDefaultAuthorizationStatus" runat="server">
                                    <td><asp:Label ID="lblDefaultAuthorizationStatus" runat="server" Text="|DocumentTypeDefaultAuthorizationStatus" /></td>
                                    <td><asp:DropDownList ID="ddlDefaultAuthorizationStatus" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblDefaultUnit" runat="server" Text="|DocumentTypeDefaultUnit" /></td>
                                    <td><asp:DropDownList ID="ddlDefaultUnit" runat="server" /></td>
                                </tr>
                                <tr id="TRElectronicPaymentGenerateReferenceType" runat="server">
                                    <td><asp:Label ID="lblElectronicPaymentGenerateReferenceType" runat="server" Text="|DocumentTypeElectronicPaymentGenerateReferenceType" /></td>
                                    <td><asp:DropDownList ID="ddlElectronicPaymentGenerateReferenceType" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblSAFTCode" runat="server" Text="|DocumentTypeSAFTCode" /></td>
                                    <td><asp:DropDownList ID="ddlSAFTCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSAFTCode_SelectIndexChanged" /></td>
                                </tr>
                                <tr id="TRAlternativeDocumentType" runat="server">
                                    <td><asp:Label ID="lblAlternativeDocumentType" runat="server" Text="|DocumentTypeAlternativeDocumentType" /></td>
                                    <td><asp:DropDownList ID="ddlAlternativeDocumentType" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblSAFTUtilizationType" runat="server" Text="|DocumentTypeSAFTUtilizationType" /></td>
                                    <td><asp:DropDownList ID="ddlSAFTUtilizationType" runat="server" /></td>
                                </tr>
                                <tr id="TRUseTemporaryNumbering" runat="server">
                                    <td><asp:Label ID="lblUseTemporaryNumbering" runat="server" Text="|DocumentTypeUseTemporaryNumbering" /></td>
                                    <td><asp:CheckBox ID="cbUseTemporaryNumbering" runat="server" /></td>
                                </tr>
                                <tr id="TRUseCashAccountingScheme" runat="server">
                                    <td><asp:Label ID="lblUseCashAccountingScheme" runat="server" Text="|DocumentTypeUseCashAccountingScheme" /></td>
                                    <td><asp:CheckBox ID="cbUseCashAccountingScheme" runat="server" /></td>
                                </tr>
                                <tr id="TRHash" runat="server">
                                    <td><asp:Label ID="lblHash" runat="server" Text="|DocumentTypeHash" /></td>
                                    <td><asp:TextBox ID="txtHash" runat="server" MaxLength="200" /></td>
                                </tr>
                                <tr id="TRPrintsValues" runat="server">
                                    <td><asp:Label ID="lblPrintsValues" runat="server" Text="|DocumentTypePrintsValues" /></td>
                                    <td><asp:CheckBox ID="cbPrintsValues" runat="server" /></td>
                                </tr>
                        </table>
                        <uc:wucButton ID="wucButtonExport" Text="|DocumentTypeExportTitle" runat="server" />
                        <uc:wucButton ID="wucButtonImport" Text="|DocumentTypeImportTitle" runat="server" />
                        <uc:wucButton ID="wucButtonGetHash" Text="|DocumentTypeHash" runat="server" />
                    </asp:View>
                    <asp:View ID="View7" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblCVCode" runat="server" Text="|DocumentTypeCVCode" /></td>
                                    <td><asp:DropDownList ID="ddlCVCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCVCode_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRCVReceiptTypeCode" runat="server">
                                    <td><asp:Label ID="lblCVReceiptTypeCode" runat="server" Text="|DocumentTypeCVReceiptTypeCode" /></td>
                                    <td><asp:DropDownList ID="ddlCVReceiptTypeCode" runat="server" /><asp:CustomValidator ID="cvCVReceiptTypeCode" runat="server" Display="Dynamic" Text="*" /></td>
                                </tr>
                                <tr id="TRCVTransportDocumentTypeCode" runat="server">
                                    <td><asp:Label ID="lblCVTransportDocumentTypeCode" runat="server" Text="|DocumentTypeCVTransportDocumentTypeCode" /></td>
                                    <td><asp:DropDownList ID="ddlCVTransportDocumentTypeCode" runat="server" /><asp:CustomValidator ID="cvCVTransportDocumentTypeCode" runat="server" Display="Dynamic" Text="*" /></td>
                                </tr>
                                <tr id="TRCVAlternativeDocumentType" runat="server">
                                    <td><asp:Label ID="lblCVAlternativeDocumentType" runat="server" Text="|DocumentTypeAlternativeDocumentType" /></td>
                                    <td><asp:DropDownList ID="ddlCVAlternativeDocumentType" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View6" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblEDICode" runat="server" Text="|DocumentTypeEDICode" /></td>
                                    <td><asp:DropDownList ID="ddlEDICode" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View5" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblAffectsArticleAveragePrices" runat="server" Text="|DocumentTypeAffectsArticleAveragePrices" /></td>
                                    <td><asp:CheckBox ID="cbAffectsArticleAveragePrices" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblAffectsArticleTransactionTotals" runat="server" Text="|DocumentTypeAffectsArticleTransactionTotals" /></td>
                                    <td><asp:CheckBox ID="cbAffectsArticleTransactionTotals" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblCalculateArticleTotals" runat="server" Text="|DocumentTypeCalculateArticleTotals" /></td>
                                    <td><asp:DropDownList ID="ddlCalculateArticleTotals" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblAffectsSalesPersonSales" runat="server" Text="|DocumentTypeAffectsSalesPersonSales" /></td>
                                    <td><asp:CheckBox ID="cbAffectsSalesPersonSales" runat="server" /></td>
                                </tr>
                                <tr id="TRCanUsePMS" runat="server">
                                    <td><asp:Label ID="lblCanUsePMS" runat="server" Text="|DocumentTypeCanUsePMS" /></td>
                                    <td><asp:CheckBox ID="cbCanUsePMS" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblHasDueDate" runat="server" Text="|DocumentTypeHasDueDate" /></td>
                                    <td><asp:CheckBox ID="cbHasDueDate" runat="server" /></td>
                                </tr>
                                <tr id="TRPOSUseTip" runat="server">
                                    <td><asp:Label ID="lblPOSUseTip" runat="server" Text="|DocumentTypePOSUseTip" /></td>
                                    <td><asp:CheckBox ID="cbPOSUseTip" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblPrintPreview" runat="server" Text="|DocumentTypePrintPreview" /></td>
                                    <td><asp:CheckBox ID="cbPrintPreview" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblArchivePrintedDocument" runat="server" Text="|DocumentTypeArchivePrintedDocument" /></td>
                                    <td><asp:CheckBox ID="cbArchivePrintedDocument" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblPrinterCopies" runat="server" Text="|DocumentTypePrinterCopies" /></td>
                                    <td><asp:TextBox ID="txtPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtPrinterCopies" MinimumValue="0" MaximumValue="99" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPrinterCopies" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Display="Dynamic" Text="*" /></td>
                                </tr>
                                <tr id="TRPrinterCopiesForeignCurrency" runat="server">
                                    <td><asp:Label ID="lblPrinterCopiesForeignCurrency" runat="server" Text="|DocumentTypePrinterCopiesForeignCurrency" /></td>
                                    <td><asp:TextBox ID="txtPrinterCopiesForeignCurrency" runat="server" /><uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtPrinterCopiesForeignCurrency" MinimumValue="0" MaximumValue="99" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPrinterCopiesForeignCurrency" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtPrinterCopiesForeignCurrency" Type="Integer" MinimumValue="0" MaximumValue="99" Display="Dynamic" Text="*" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblReportName" runat="server" Text="|DocumentTypeReportName" /></td>
                                    <td><asp:DropDownList ID="ddlReportName" runat="server" /></td>
                                </tr>
                                <tr id="TRPrintGiftTicket_POS" runat="server">
                                    <td><asp:Label ID="lblPrintGiftTicket_POS" runat="server" Text="|DocumentTypePrintGiftTicket_POS" /></td>
                                    <td><asp:CheckBox ID="cbPrintGiftTicket_POS" runat="server" /></td>
                                </tr>
                                <tr id="TRPrintLogo_POS" runat="server">
                                    <td><asp:Label ID="lblPrintLogo_POS" runat="server" Text="|DocumentTypePrintLogo_POS" /></td>
                                    <td><asp:CheckBox ID="cbPrintLogo_POS" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblPrintLogo_Retail" runat="server" Text="|DocumentTypePrintLogo_Retail" /></td>
                                    <td><asp:CheckBox ID="cbPrintLogo_Retail" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblSendDocumentsByEmail" runat="server" Text="|DocumentTypeSendDocumentsByEmail" /></td>
                                    <td><asp:CheckBox ID="cbSendDocumentsByEmail" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblSourceWarehouseCode" runat="server" Text="|DocumentTypeSourceWarehouseCode" /></td>
                                    <td><asp:TextBox ID="txtSourceWarehouseCode" runat="server" /><uc:wucHelpList ID="wucHLSourceWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtSourceWarehouseCode" UpdateField="WarehouseCode" /><asp:RangeValidator ID="rvSourceWarehouseCode" runat="server" ControlToValidate="txtSourceWarehouseCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" /><asp:Label ID="lblSourceWarehouseDesignation" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblTargetWarehouseCode" runat="server" Text="|DocumentTypeTargetWarehouseCode" /></td>
                                    <td><asp:TextBox ID="txtTargetWarehouseCode" runat="server" /><uc:wucHelpList ID="wucHLTargetWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtTargetWarehouseCode" UpdateField="WarehouseCode" /><asp:RangeValidator ID="rvTargetWarehouseCode" runat="server" ControlToValidate="txtTargetWarehouseCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" /><asp:Label ID="lblTargetWarehouseDesignation" runat="server" /></td>
                                </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View8" runat="server">
                        <table>
                                <tr>
                                    <td><asp:Label ID="lblRegisterConsumptionClassification" runat="server" Text="|RegisterConsumptionClassification" /></td>
                                    <td><asp:DropDownList ID="ddlRegisterConsumptionClassification" runat="server"><asp:ListItem Value="0" Text="" /></asp:DropDownList></td>
                                </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucButton ID="wucButtonDocumentSerials" Text="|DocumentTypeDocumentSerials" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmDocumentType" runat="server" OnClick="lbConfirmDocumentType_Click" style="display:none" />
        <asp:LinkButton ID="lbConfirmDocumentTypeWithInvalidHash" runat="server" OnClick="lbConfirmDocumentTypeWithInvalidHash_Click" style="display:none" />
        <asp:TextBox ID="txtImportFromXMLFile" runat="server" AutoPostBack="true" OnTextChanged="txtImportFromXMLFile_TextChanged" style="display:none" />
    </form>
</body>
</html>
