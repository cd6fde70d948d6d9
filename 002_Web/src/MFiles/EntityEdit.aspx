<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|EntityIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" />
                    <asp:UpdatePanel ID="upEntityIcon" runat="server" UpdateMode="Conditional" RenderMode="Inline">
                        <ContentTemplate><asp:Image ID="imgEntityIcon" runat="server" /></ContentTemplate>
                    </asp:UpdatePanel>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|EntityCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblName" runat="server" Text="|EntityName" /></td>
                <td><asp:TextBox ID="txtName" runat="server" MaxLength="150" /><asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEntityType" runat="server" Text="|EntityType" /></td>
                <td><asp:DropDownList ID="ddlEntityType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntityType_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTaxPayerID" runat="server" Text="|EntityTaxPayerID" /></td>
                                <td><asp:TextBox ID="txtTaxPayerID" runat="server" MaxLength="20" AutoPostBack="true" OnTextChanged="txtTaxPayerID_TextChanged" /><asp:RequiredFieldValidator ID="rfvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Text="*" Display="Dynamic" /><asp:ImageButton ID="ibCheckTaxPayerID" runat="server" CausesValidation="false" OnClick="ibCheckTaxPayerID_Click" /></td>
                            </tr>
                            <tr id="TRCVReceiverTypeCode" runat="server">
                                <td><asp:Label ID="lblCVReceiverTypeCode" runat="server" Text="|EntityCVReceiverTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlCVReceiverTypeCode" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAddress" runat="server" Text="|EntityAddress" /></td>
                                <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="100" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblZipCode" runat="server" Text="|EntityZipCode" /></td>
                                <td><asp:TextBox ID="txtZipCode" runat="server" MaxLength="40" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLocation" runat="server" Text="|EntityLocation" /></td>
                                <td><asp:TextBox ID="txtLocation" runat="server" MaxLength="60" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCountry" runat="server" Text="|EntityCountry" /></td>
                                <td><asp:TextBox ID="txtCountryCode" runat="server" MaxLength="2" AutoPostBack="true" OnTextChanged="txtCountryCode_TextChanged" /><uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Text="*" Display="Dynamic" /><asp:Label ID="lblCountryDesignation" runat="server" /></td>
                            </tr>
                            <tr id="TRCVAddressCode" runat="server">
                                <td><asp:Label ID="lblCVAddressCode" runat="server" Text="|EntityCVAddressCode" /></td>
                                <td><asp:TextBox ID="txtCVAddressCode" runat="server" /><asp:RegularExpressionValidator ID="reCVAddressCode" runat="server" ControlToValidate="txtCVAddressCode" Text="*" Display="Dynamic" /><asp:HyperLink ID="hlCVAddressCode" runat="server" Target="_blank"><asp:Image ID="imgCVAddressCode" runat="server" /></asp:HyperLink></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPhone" runat="server" Text="|EntityPhone" /></td>
                                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFax" runat="server" Text="|EntityFax" /></td>
                                <td><asp:TextBox ID="txtFax" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMobilePhone" runat="server" Text="|EntityMobilePhone" /></td>
                                <td><asp:TextBox ID="txtMobilePhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblEmail" runat="server" Text="|EntityEmail" /></td>
                                <td><asp:TextBox ID="txtEmail" runat="server" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblWebPage" runat="server" Text="|EntityWebPage" /></td>
                                <td><asp:TextBox ID="txtWebPage" runat="server" /><asp:RegularExpressionValidator ID="revWebPage" runat="server" ControlToValidate="txtWebPage" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRGDPRAllowAccessToPersonalInformation" runat="server">
                                <td><asp:Label ID="lblGDPRAllowAccessToPersonalInformation" runat="server" Text="|EntityGDPRAllowAccessToPersonalInformation" /></td>
                                <td><asp:CheckBox ID="cbGDPRAllowAccessToPersonalInformation" runat="server" AutoPostBack="true" OnCheckedChanged="cbGDPRAllowAccessToPersonalInformation_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRGDPRPersonalInformationAccessExpirationDate" runat="server">
                                <td><asp:Label ID="lblGDPRPersonalInformationAccessExpirationDate" runat="server" Text="|EntityGDPRPersonalInformationAccessExpirationDate" /></td>
                                <td><asp:TextBox ID="txtGDPRPersonalInformationAccessExpirationDate" runat="server" MaxLength="10" /><uc:wucCalendar ID="wucCalendarGDPRPersonalInformationAccessExpirationDate" runat="server" ControlToUpdate="txtGDPRPersonalInformationAccessExpirationDate" /><asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtGDPRPersonalInformationAccessExpirationDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /><asp:RequiredFieldValidator ID="rfvGDPRPersonalInformationAccessExpirationDate" runat="server" ControlToValidate="txtGDPRPersonalInformationAccessExpirationDate" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblPaymentConditionCode" runat="server" Text="|EntityPaymentConditionCode" /></td>
                                <td><asp:TextBox ID="txtPaymentConditionCode" runat="server" /><uc:wucHelpList ID="wucHLPaymentConditionCode" runat="server" HelpWindowID="filePaymentConditions" UpdateTextbox="txtPaymentConditionCode" UpdateField="PaymentConditionCode" /><asp:CustomValidator ID="cvPaymentConditionCode" runat="server" ControlToValidate="txtPaymentConditionCode" Text="*" Display="Dynamic" /><asp:Label ID="lblPaymentConditionDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblIsBlocked" runat="server" Text="|EntityIsBlocked" /></td>
                                <td><asp:CheckBox ID="cbIsBlocked" runat="server" AutoPostBack="true" OnCheckedChanged="cbIsBlocked_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBlockReason" runat="server" Text="|EntityBlockReason" /></td>
                                <td><asp:TextBox ID="txtBlockReason" runat="server" MaxLength="150" /></td>
                            </tr>
                            <tr id="TRCreditLimit" runat="server">
                                <td><asp:Label ID="lblCreditLimit" runat="server" Text="|EntityCreditLimit" /></td>
                                <td><asp:TextBox ID="txtCreditLimit" runat="server" AutoPostBack="true" OnTextChanged="txtCreditLimit_TextChanged" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtCreditLimit" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revCreditLimit" runat="server" ControlToValidate="txtCreditLimit" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRTotalDebit" runat="server">
                                <td><asp:Label ID="lblTotalDebit" runat="server" Text="|EntityTotalDebit" /></td>
                                <td><asp:TextBox ID="txtTotalDebit" runat="server" ReadOnly="true" /></td>
                            </tr>
                            <tr id="TRTotalCredit" runat="server">
                                <td><asp:Label ID="lblTotalCredit" runat="server" Text="|EntityTotalCredit" /></td>
                                <td><asp:TextBox ID="txtTotalCredit" runat="server" ReadOnly="true" /></td>
                            </tr>
                            <tr id="TRBalance" runat="server">
                                <td><asp:Label ID="lblBalance" runat="server" Text="|EntityBalance" /></td>
                                <td><asp:TextBox ID="txtBalance" runat="server" ReadOnly="true" /></td>
                            </tr>
                        </table>
                        <uc:wucButton ID="wucButtonEntityCurrentAccount" Text="|EntityButtonEntityCurrentAccount" runat="server" />
                        <uc:wucButton ID="wucButtonEntityStatistics" Text="|EntityButtonEntityStatistics" runat="server" />
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr id="TRSalesPerson" runat="server">
                                <td><asp:Label ID="lblSalesPersonCode" runat="server" Text="|EntitySalesPersonCode" /></td>
                                <td><asp:TextBox ID="txtSalesPersonCode" runat="server" /><uc:wucHelpList ID="wucHLSalesPersonCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonCode" UpdateField="SalesPersonCode" /><asp:CustomValidator ID="cvSalesPersonCode" runat="server" ControlToValidate="txtSalesPersonCode" Text="*" Display="Dynamic" /><asp:Label ID="lblSalesPersonDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPricesWithTaxesFeesIncluded" runat="server" Text="|EntityPricesWithTaxesFeesIncluded" /></td>
                                <td><asp:DropDownList ID="ddlPricesWithTaxesFeesIncluded" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPricesWithTaxesFeesIncluded_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRPriceType" runat="server">
                                <td><asp:Label ID="lblPriceType" runat="server" Text="|EntityPriceType" /></td>
                                <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
                            </tr>
                            <tr id="TRCurrency" runat="server">
                                <td><asp:Label ID="lblCurrencyCode" runat="server" Text="|EntityCurrencyCode" /></td>
                                <td><asp:TextBox ID="txtCurrencyCode" runat="server" /><uc:wucHelpList ID="wucHLCurrencyCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" /><asp:RequiredFieldValidator ID="rfvCurrencyCode" runat="server" ControlToValidate="txtCurrencyCode" Text="*" Display="Dynamic" /><asp:Label ID="lblCurrencyDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblShippingTypeCode" runat="server" Text="|EntityShippingTypeCode" /></td>
                                <td><asp:TextBox ID="txtShippingTypeCode" runat="server" /><uc:wucHelpList ID="wucHLShippingTypeCode" runat="server" HelpWindowID="fileShippingTypes" UpdateTextbox="txtShippingTypeCode" UpdateField="ShippingTypeCode" /><asp:CustomValidator ID="cvShippingTypeCode" runat="server" ControlToValidate="txtShippingTypeCode" Text="*" Display="Dynamic" /><asp:Label ID="lblShippingTypeDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAreaCode" runat="server" Text="|EntityAreaCode" /></td>
                                <td><asp:TextBox ID="txtAreaCode" runat="server" /><uc:wucHelpList ID="wucHLAreaCode" runat="server" HelpWindowID="fileAreas" UpdateTextbox="txtAreaCode" UpdateField="AreaCode" /><asp:CustomValidator ID="cvAreaCode" runat="server" ControlToValidate="txtAreaCode" Text="*" Display="Dynamic" /><asp:Label ID="lblAreaDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDiscountPercentage1" runat="server" Text="|EntityDiscountPercentage1" /></td>
                                <td><asp:TextBox ID="txtDiscountPercentage1" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage1" runat="server" ControlToUpdate="txtDiscountPercentage1" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage1" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDiscountPercentage2" runat="server" Text="|EntityDiscountPercentage2" /></td>
                                <td><asp:TextBox ID="txtDiscountPercentage2" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage2" runat="server" ControlToUpdate="txtDiscountPercentage2" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage2" runat="server" ControlToValidate="txtDiscountPercentage2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage2" runat="server" ControlToValidate="txtDiscountPercentage2" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRDiscountLevel" runat="server">
                                <td><asp:Label ID="lblDiscountLevel" runat="server" Text="|EntityDiscountLevel" /></td>
                                <td><asp:TextBox ID="txtDiscountLevel" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountLevel" runat="server" ControlToUpdate="txtDiscountLevel" /><asp:RangeValidator ID="rvDiscountLevel" runat="server" ControlToValidate="txtDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Text="*" Display="Dynamic" /><asp:RequiredFieldValidator ID="rfvDiscountLevel" runat="server" ControlToValidate="txtDiscountLevel" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRTaxFeeRetemptionAtSource" runat="server">
                                <td><asp:Label ID="lblCanAffectRetemptionAtSource" runat="server" Text="|EntityCanAffectRetemptionAtSource" /></td>
                                <td><asp:CheckBox ID="cbCanAffectRetemptionAtSource" runat="server" AutoPostBack="true" OnCheckedChanged="cbCanAffectRetemptionAtSource_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRRetemptionAtSourcePercentage" runat="server">
                                <td><asp:Label ID="lblRetemptionAtSourcePercentage" runat="server" Text="|EntityRetemptionAtSourcePercentage" /></td>
                                <td><asp:TextBox ID="txtRetemptionAtSourcePercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDRetemptionAtSourcePercentage" runat="server" ControlToUpdate="txtRetemptionAtSourcePercentage" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View6" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblInMailingList" runat="server" Text="|EntityInMailingList" /></td>
                                <td><asp:CheckBox ID="cbInMailingList" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSendDocumentsByEmail" runat="server" Text="|EntitySendDocumentsByEmail" /></td>
                                <td><asp:CheckBox ID="cbSendDocumentsByEmail" runat="server" AutoPostBack="true" OnCheckedChanged="cbSendDocumentsByEmail_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRElectronicDocuments" runat="server">
                                <td><asp:Label ID="lblElectronicDocumentsType" runat="server" Text="|EntityElectronicDocumentsType" /></td>
                                <td><asp:DropDownList ID="ddlElectronicDocumentsType" runat="server" /></td>
                            </tr>
                            <tr id="TRReceiveReportsDocumentsDue" runat="server">
                                <td><asp:Label ID="lblReceiveReportsDocumentsDue" runat="server" Text="|EntityReceiveReportsDocumentsDue" /></td>
                                <td><asp:CheckBox ID="cbReceiveReportsDocumentsDue" runat="server" /></td>
                            </tr>
                            <tr id="TRPrintLetterOnDocumentPayment" runat="server">
                                <td><asp:Label ID="lblPrintLetterOnDocumentPayment" runat="server" Text="|EntityPrintLetterOnDocumentPayment" /></td>
                                <td><asp:CheckBox ID="cbPrintLetterOnDocumentPayment" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSourceWarehouseCode" runat="server" Text="|EntitySourceWarehouseCode" /></td>
                                <td><asp:TextBox ID="txtSourceWarehouseCode" runat="server" /><uc:wucHelpList ID="wucHLSourceWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtSourceWarehouseCode" UpdateField="WarehouseCode" /><asp:RangeValidator ID="rvSourceWarehouseCode" runat="server" ControlToValidate="txtSourceWarehouseCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /><asp:Label ID="lblSourceWarehouseDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTargetWarehouseCode" runat="server" Text="|EntityTargetWarehouseCode" /></td>
                                <td><asp:TextBox ID="txtTargetWarehouseCode" runat="server" /><uc:wucHelpList ID="wucHLTargetWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtTargetWarehouseCode" UpdateField="WarehouseCode" /><asp:RangeValidator ID="rvTargetWarehouseCode" runat="server" ControlToValidate="txtTargetWarehouseCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /><asp:Label ID="lblTargetWarehouseDesignation" runat="server" /></td>
                            </tr>
                            <tr id="TRElectronicPaymentGenerateReferenceType" runat="server">
                                <td><asp:Label ID="lblElectronicPaymentGenerateReferenceType" runat="server" Text="|EntityElectronicPaymentGenerateReferenceType" /></td>
                                <td><asp:DropDownList ID="ddlElectronicPaymentGenerateReferenceType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTaxFeeExemption" runat="server" Text="|EntityTaxFeeExemption" /></td>
                                <td><asp:Label ID="lblTaxFeeReversion" runat="server" Text="|EntityTaxFeeReversion" /></td>
                            </tr>
                            <tr>
                                <td colspan="2"><asp:Label ID="lblTax" runat="server" Text="|EntityTax" /></td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:Panel ID="panel1" runat="server"><table id="TABLETaxFeeExemption" runat="server"></table></asp:Panel>
                                </td>
                                <td>
                                    <asp:Panel ID="panel2" runat="server"><table id="TABLETaxReversion" runat="server"></table></asp:Panel>
                                </td>
                            </tr>
                        </table>
                        <table>
                            <tr id="TRTaxExemptionReason" runat="server">
                                <td><asp:Label ID="lblTaxExemptionReason" runat="server" Text="|EntityTaxExemptionReason" /></td>
                                <td><asp:DropDownList ID="ddlTaxExemptionReason" runat="server" /></td>
                            </tr>
                            <tr id="TRUseCashAccountingScheme" runat="server">
                                <td><asp:Label ID="lblUseCashAccountingScheme" runat="server" Text="|EntityUseCashAccountingScheme" /></td>
                                <td><asp:CheckBox ID="cbUseCashAccountingScheme" runat="server" /></td>
                            </tr>
                            <tr id="TRUseCashAccountingSchemeDates" runat="server">
                                <td><asp:Label ID="lblCashAccountingSchemeFromDate" runat="server" Text="|EntityCashAccountingSchemeFromDate" /></td>
                                <td><asp:TextBox ID="txtCashAccountingSchemeFromDate" runat="server" MaxLength="10" AutoPostBack="true" OnTextChanged="txtCashAccountingSchemeFromDate_TextChanged" /><uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtCashAccountingSchemeFromDate" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtCashAccountingSchemeFromDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvEntityCashAccountingSchemeFromDateID" runat="server" ControlToValidate="txtCashAccountingSchemeFromDate" Text="*" Display="Dynamic" /> <asp:Label ID="lblCashAccountingSchemeToDate" runat="server" Text="|EntityCashAccountingSchemeToDate" /><asp:TextBox ID="txtCashAccountingSchemeToDate" runat="server" MaxLength="10" AutoPostBack="true" OnTextChanged="txtCashAccountingSchemeToDate_TextChanged" /><uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtCashAccountingSchemeToDate" /><asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtCashAccountingSchemeToDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvEntityCashAccountingSchemeToDateID" runat="server" ControlToValidate="txtCashAccountingSchemeToDate" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View7" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblAccount" runat="server" Text="|EntityAccount" /></td>
                                <td><asp:TextBox ID="txtAccount" runat="server" MaxLength="20" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAccountAdvance" runat="server" Text="|EntityAccountAdvance" /></td>
                                <td><asp:TextBox ID="txtAccountAdvance" runat="server" MaxLength="20" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAccountingTaxType" runat="server" Text="|EntityAccountingTaxType" /></td>
                                <td>
                                    <asp:DropDownList ID="ddlAccountingTaxType" runat="server">
                                        <asp:ListItem Value="" Text="" />
                                        <asp:ListItem Value="1" Text="1" />
                                        <asp:ListItem Value="2" Text="2" />
                                        <asp:ListItem Value="3" Text="3" />
                                        <asp:ListItem Value="4" Text="4" />
                                        <asp:ListItem Value="5" Text="5" />
                                        <asp:ListItem Value="6" Text="6" />
                                        <asp:ListItem Value="7" Text="7" />
                                        <asp:ListItem Value="8" Text="8" />
                                        <asp:ListItem Value="9" Text="9" />
                                    </asp:DropDownList>
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAccountingTaxClass" runat="server" Text="|EntityAccountingTaxClass" /></td>
                                <td><asp:TextBox ID="txtAccountingTaxClass" runat="server" MaxLength="10" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAccountingTaxClassReverted" runat="server" Text="|EntityAccountingTaxClassReverted" /></td>
                                <td><asp:TextBox ID="txtAccountingTaxClassReverted" runat="server" MaxLength="10" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCodeForAccountingExport" runat="server" Text="|EntityCodeForAccountingExport" /></td>
                                <td><asp:TextBox ID="txtCodeForAccountingExport" runat="server" MaxLength="15" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View5" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <div id="DIVEditingRemarks" runat="server">
                                    <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="10" />
                                </div>
                                <div id="DIVViewingRemarksHistory" runat="server">
                                    <asp:Panel ID="panelRemarksHistory" runat="server" />
                                </div>
                                <asp:ImageButton ID="btnFirst" runat="server" CommandArgument="HistoryFirst" CausesValidation="false" OnClick="btnPager_Click" /><asp:ImageButton ID="btnPrev" runat="server" CommandArgument="HistoryPrevious" CausesValidation="false" OnClick="btnPager_Click" /><asp:ImageButton ID="btnNext" runat="server" CommandArgument="HistoryNext" CausesValidation="false" OnClick="btnPager_Click" /><asp:ImageButton ID="btnLast" runat="server" CommandArgument="HistoryLast" CausesValidation="false" OnClick="btnPager_Click" />
                                <asp:Label ID="lblRemarksChangeInfo" runat="server" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucButton ID="wucButtonEntityAddresses" Text="|EntityButtonEntityAddresses" runat="server" />
                <uc:wucButton ID="wucButtonEntityContacts" Text="|EntityButtonEntityContacts" runat="server" />
                <uc:wucButton ID="wucButtonEntityBankDetails" Text="|EntityButtonEntityBankDetail" runat="server" />
                <uc:wucButton ID="wucButtonEntitySettlements" Text="|EntityButtonEntitySettlements" runat="server" />
                <uc:wucButton ID="wucButtonEntityDigitalArchive" Text="|EntityButtonEntityDigitalArchive" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmUsingDuplicatedTaxPayerID" runat="server" OnClick="lbConfirmUsingDuplicatedTaxPayerID_Click" style="display:none" />
        <asp:LinkButton ID="lbConfirmCloneSettlements" runat="server" style="display:none" />
        <asp:LinkButton ID="lbConfirmAnonymise" runat="server" OnClick="lbConfirmAnonymise_Click" style="display:none" />
        <asp:LinkButton ID="lbCancelAnonymise" runat="server" OnClick="lbCancelAnonymise_Click" style="display:none" />
        <asp:LinkButton ID="lbConfirmCreatingEntityWithoutAccessToPersonalInformation" runat="server" OnClick="lbConfirmCreatingEntityWithoutAccessToPersonalInformation_Click" style="display:none" />
    </form>
</body>
</html>
