<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.GeneralConfigurationEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTVMain" runat="server" />
                <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View19" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel6" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="WucTVCompany" runat="server" />
                                <asp:MultiView ID="MVCompany" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View38" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblComercialDesignation" runat="server" Text="|CompanyComercialDesignation" /></td>
                                                <td><asp:TextBox ID="txtComercialDesignation" runat="server" /><asp:RequiredFieldValidator ID="rfvComercialDesignation" runat="server" ControlToValidate="txtComercialDesignation" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblRegisterDesignation" runat="server" Text="|CompanyRegisterDesignation" /></td>
                                                <td><asp:TextBox ID="txtRegisterDesignation" runat="server" /><asp:RequiredFieldValidator ID="rfvRegisterDesignation" runat="server" ControlToValidate="txtRegisterDesignation" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblComercialRegistration" runat="server" Text="|CompanyComercialRegistration" /></td>
                                                <td><asp:TextBox ID="txtComercialRegistration" runat="server" /><asp:RequiredFieldValidator ID="rfvComercialRegistration" runat="server" ControlToValidate="txtComercialRegistration" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTaxPayerID" runat="server" Text="|CompanyTaxPayerID" /></td>
                                                <td><asp:TextBox ID="txtTaxPayerID" runat="server" /><asp:RequiredFieldValidator ID="rfvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Display="Dynamic" Text="*" /><asp:CustomValidator ID="cvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblYear" runat="server" Text="|CompanyYear" /></td>
                                                <td><asp:TextBox ID="txtYear" runat="server" /><asp:RequiredFieldValidator ID="rfvYear" runat="server" ControlToValidate="txtYear" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvYear" runat="server" ControlToValidate="txtYear" Type="Integer" MinimumValue="1" MaximumValue="9999" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblAddress" runat="server" Text="|CompanyAddress" /></td>
                                                <td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblLocation" runat="server" Text="|CompanyLocation" /></td>
                                                <td><asp:TextBox ID="txtLocation" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblZipCode" runat="server" Text="|CompanyZipCode" /></td>
                                                <td><asp:TextBox ID="txtZipCode" runat="server" /><asp:CustomValidator ID="cvZipCode" runat="server" ControlToValidate="txtZipCode" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCountry" runat="server" Text="|CompanyCountry" /></td>
                                                <td><asp:TextBox ID="txtCountryCode" runat="server" AutoPostBack="true" OnTextChanged="txtCountryCode_TextChanged" /><uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Display="Dynamic" Text="*" /><asp:Label ID="lblCountryDesignation" runat="server" /></td>
                                            </tr>
                                            <tr id="TRCVAddressCode" runat="server">
                                                <td><asp:Label ID="lblCVAddressCode" runat="server" Text="|CompanyCVAddressCode" /></td>
                                                <td><asp:TextBox ID="txtCVAddressCode" runat="server" /><asp:RegularExpressionValidator ID="reCVAddressCode" runat="server" ControlToValidate="txtCVAddressCode" Display="Dynamic" Text="*" /><asp:HyperLink ID="hlCVAddressCode" runat="server" Target="_blank"><asp:Image ID="imgCVAddressCode" runat="server" /></asp:HyperLink></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblWorkingDateTimeZoneAddHour" runat="server" Text="|CompanyWorkingDateTimeZoneAddHour" /></td>
                                                <td><asp:TextBox ID="txtWorkingDateTimeZoneAddHour" runat="server" /><uc:wucNumericUpDown ID="wucNUDWorkingDateTimeZoneAddHour" runat="server" ControlToUpdate="txtWorkingDateTimeZoneAddHour" MinimumValue="-23" MaximumValue="23" /><asp:RequiredFieldValidator ID="rfvWorkingDateTimeZoneAddHour" runat="server" ControlToValidate="txtWorkingDateTimeZoneAddHour" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvWorkingDateTimeZoneAddHour" runat="server" ControlToValidate="txtWorkingDateTimeZoneAddHour" Type="Integer" MinimumValue="-23" MaximumValue="23" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View41" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblPhone" runat="server" Text="|CompanyPhone" /></td>
                                                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblFax" runat="server" Text="|CompanyFax" /></td>
                                                <td><asp:TextBox ID="txtFax" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMobilePhone" runat="server" Text="|CompanyMobilePhone" /></td>
                                                <td><asp:TextBox ID="txtMobilePhone" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmail" runat="server" Text="|CompanyEmail" /></td>
                                                <td><asp:TextBox ID="txtEmail" runat="server" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblWebPage" runat="server" Text="|CompanyWebPage" /></td>
                                                <td><asp:TextBox ID="txtWebPage" runat="server" /><asp:RegularExpressionValidator ID="revWebPage" runat="server" ControlToValidate="txtWebPage" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View39" runat="server">
                                        <table>
                                            <tr id="TRSAFTlocation" runat="server">
                                                <td><asp:Label ID="lblSAFTLocation" runat="server" Text="|CompanySAFTLocation" /></td>
                                                <td><asp:DropDownList ID="ddlSAFTLocation" runat="server" /></td>
                                            </tr>
                                            <tr id="TRSAFTaxEntity" runat="server">
                                                <td><asp:Label ID="lblSAFTaxEntity" runat="server" Text="|CompanySAFTaxEntity" /></td>
                                                <td><asp:TextBox ID="txtSAFTaxEntity" runat="server" /><asp:RequiredFieldValidator ID="rfvSAFTaxEntity" runat="server" ControlToValidate="txtSAFTaxEntity" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View40" runat="server">
                                        <table>
                                            <tr id="TRIBAN" runat="server">
                                                <td><asp:Label ID="lblIBAN" runat="server" Text="|CompanyBankDetailIBAN" /></td>
                                                <td><asp:TextBox ID="txtIBAN" runat="server" /></td>
                                            </tr>
                                            <tr id="TRSWIFT" runat="server">
                                                <td><asp:Label ID="lblSWIFT" runat="server" Text="|CompanyBankDetailSWIFT" /></td>
                                                <td><asp:TextBox ID="txtSWIFT" runat="server" /></td>
                                            </tr>
                                            <tr id="TRSEPAFileFormat" runat="server">
                                                <td><asp:Label ID="lblSEPAFileFormat" runat="server" Text="|CompanySEPAFileFormat" /></td>
                                                <td><asp:DropDownList ID="ddlSEPAFileFormat" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblLocalCurrencyCode" runat="server" Text="|GeneralConfigurationLocalCurrencyCode" /></td>
                                <td><asp:DropDownList ID="ddlLocalCurrency" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTriangulationCurrencyCode" runat="server" Text="|GeneralConfigurationTriangulationCurrencyCode" /></td>
                                <td><asp:DropDownList ID="ddlTriangulationCurrency" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTotals1CurrencyCode" runat="server" Text="|GeneralConfigurationTotals1CurrencyCode" /></td>
                                <td><asp:DropDownList ID="ddlTotals1Currency" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTotals2CurrencyCode" runat="server" Text="|GeneralConfigurationTotals2CurrencyCode" /></td>
                                <td><asp:DropDownList ID="ddlTotals2Currency" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDecimalDigitsOnCalculations" runat="server" Text="|GeneralConfigurationDecimalDigitsOnCalculations" /></td>
                                <td><asp:DropDownList ID="ddlDecimalDigitsOnCalculations" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /></asp:DropDownList></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel5" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="WucTVArticles" runat="server" />
                                <asp:MultiView ID="MVArticles" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View27" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblUseEANCodes" runat="server" Text="|GeneralConfigurationUseEANCodes" /></td>
                                                <td><asp:CheckBox ID="cbUseEANCodes" runat="server" /></td>
                                            </tr>
                                            <tr id="TRInventoryListOrder" runat="server">
                                                <td><asp:Label ID="lblInventoryListOrder" runat="server" Text="|GeneralConfigurationInventoryListOrder" /></td>
                                                <td><asp:DropDownList ID="ddlInventoryListOrder" runat="server" /></td>
                                            </tr>
                                            <tr id="TRInventoryEditMode" runat="server">
                                                <td><asp:Label ID="lblInventoryEditMode" runat="server" Text="|GeneralConfigurationInventoryEditMode" /></td>
                                                <td><asp:DropDownList ID="ddlInventoryEditMode" runat="server" /></td>
                                            </tr>
                                            <tr id="TRMaximumArticleDiscountLevel" runat="server">
                                                <td><asp:Label ID="lblMaximumArticleDiscountLevel" runat="server" Text="|GeneralConfigurationMaximumArticleDiscountLevel" /></td>
                                                <td><asp:TextBox ID="txtMaximumArticleDiscountLevel" runat="server" /><uc:wucNumericUpDown ID="WucNumericUpDown6" runat="server" ControlToUpdate="txtMaximumArticleDiscountLevel" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtMaximumArticleDiscountLevel" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtMaximumArticleDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDescriptiveArticle" runat="server" Text="|GeneralConfigurationDescriptiveArticle" /></td>
                                                <td><asp:TextBox ID="txtDescriptiveArticleCode" runat="server" /><uc:wucHelpList ID="wucHLDescriptiveArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtDescriptiveArticleCode" UpdateField="ArticleCode" CustomQuery="ArticleType=0" /><asp:CustomValidator ID="cvDescriptiveArticleCode" runat="server" ControlToValidate="txtDescriptiveArticleCode" Display="Dynamic" Text="*" /><asp:Label ID="lblDescriptiveArticleDesignation" runat="server" /></td>
                                            </tr>
                                            <tr id="TRDigitsOfDimensionAttributes" runat="server">
                                                <td><asp:Label ID="lblDigitsOfDimensionAttributes" runat="server" Text="|GeneralConfigurationDigitsOfDimensionAttributes" /></td>
                                                <td><asp:DropDownList ID="ddlDigitsOfDimensionAttributes" runat="server"><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /></asp:DropDownList></td>
                                            </tr>
                                            <tr id="TROutdatedBatchWarningLevel" runat="server">
                                                <td><asp:Label ID="lblOutdatedBatchWarningLevel" runat="server" Text="|GeneralConfigurationOutdatedBatchWarningLevel" /></td>
                                                <td><asp:DropDownList ID="ddlOutdatedBatchWarningLevel" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMaximumSubFamilyLevel" runat="server" Text="|GeneralConfigurationMaximumSubFamilyLevel" /></td>
                                                <td><asp:DropDownList ID="ddlMaximumSubFamilyLevel" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /></asp:DropDownList></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View25" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblVisibleSalePrices" runat="server" Text="|GeneralConfigurationVisibleSalePrices" /></td>
                                                <td><asp:DropDownList ID="ddlVisibleSalePrices" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVisibleSalePrices_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblSalePriceCalculationRule" runat="server" Text="|GeneralConfigurationSalePriceCalculationRule" /></td>
                                                <td><asp:DropDownList ID="ddlSalePriceCalculationRule" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblAverageCostPriceCalculationRule" runat="server" Text="|GeneralConfigurationAverageCostPriceCalculationRule" /></td>
                                                <td><asp:DropDownList ID="ddlAverageCostPriceCalculationRule" runat="server" /></td>
                                            </tr>
                                            <tr id="TRCompositionPriceCostCalculationType" runat="server">
                                                <td><asp:Label ID="lblCompositionPriceCostCalculationType" runat="server" Text="|GeneralConfigurationCompositionPriceCostCalculationType" /></td>
                                                <td><asp:DropDownList ID="ddlCompositionPriceCostCalculationType" runat="server" /></td>
                                            </tr>
                                            <tr id="TRCompositionSalePriceType" runat="server">
                                                <td><asp:Label ID="lblCompositionSalePriceType" runat="server" Text="|GeneralConfigurationCompositionSalePriceType" /></td>
                                                <td><asp:DropDownList ID="ddlCompositionSalePriceType" runat="server" /></td>
                                            </tr>
                                            <tr id="TRCompositionUpdateProductPrices" runat="server">
                                                <td><asp:Label ID="lblCompositionUpdateProductPrices" runat="server" Text="|GeneralConfigurationCompositionUpdateProductPrices" /></td>
                                                <td><asp:DropDownList ID="ddlCompositionUpdateProductPricesType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblArticleUpdateSalesPricesWhenChangingCost" runat="server" Text="|GeneralConfigurationArticleUpdateSalesPricesWhenChangingCost" /></td>
                                                <td><asp:CheckBox ID="cbArticleUpdateSalesPricesWhenChangingCost" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblSyncCurrencyArticlePrices" runat="server" Text="|GeneralConfigurationSyncCurrencyArticlePrices" /></td>
                                                <td><asp:CheckBox ID="cbSyncCurrencyArticlePrices" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTaxFeeRateChangeArticleUpdateType" runat="server" Text="|GeneralConfigurationTaxFeeRateChangeArticleUpdateType" /></td>
                                                <td><asp:DropDownList ID="ddlTaxFeeRateChangeArticleUpdateType" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View26" runat="server">
                                        <table>
                                            <tr id="TRAccountStock" runat="server">
                                                <td><asp:Label ID="lblAccountStock" runat="server" Text="|GeneralConfigurationAccountStock" /></td>
                                                <td><asp:CheckBox ID="cbAccountStock" runat="server" /></td>
                                            </tr>
                                            <tr id="TRTransactionatedWithNegativeStock" runat="server">
                                                <td><asp:Label ID="lblTransactionatedWithNegativeStock" runat="server" Text="|GeneralConfigurationTransactionatedWithNegativeStock" /></td>
                                                <td><asp:CheckBox ID="cbTransactionatedWithNegativeStock" runat="server" /></td>
                                            </tr>
                                            <tr id="TRCompositionDefaultStockType" runat="server">
                                                <td><asp:Label ID="lblCompositionDefaultStockType" runat="server" Text="|GeneralConfigurationCompositionDefaultStockType" /></td>
                                                <td><asp:DropDownList ID="ddlCompositionDefaultStockType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblQuantityNumberOfDecimals" runat="server" Text="|GeneralConfigurationQuantityNumberOfDecimals" /></td>
                                                <td><asp:DropDownList ID="ddlQuantityNumberOfDecimals" runat="server"><asp:ListItem Value="0" Text="0" /><asp:ListItem Value="1" Text="1" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /></asp:DropDownList></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <uc:wucTabView ID="wucTVTransactions" runat="server" />
                        <asp:MultiView ID="MVTransactions" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View20" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblWorksWithRetemptionAtSource" runat="server" Text="|GeneralConfigurationWorksWithRetemptionAtSource" /></td>
                                        <td><asp:CheckBox ID="cbWorksWithRetemptionAtSource" runat="server" AutoPostBack="true" OnCheckedChanged="cbWorksWithRetemptionAtSource_CheckedChanged" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblRetemptionAtSourcePercentage" runat="server" Text="|GeneralConfigurationRetemptionAtSourcePercentage" /></td>
                                        <td><asp:TextBox ID="txtRetemptionAtSourcePercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDRetemptionAtSourcePercentage" runat="server" ControlToUpdate="txtRetemptionAtSourcePercentage" MinimumValue="0" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr id="TRApplyDiscountOn" runat="server">
                                        <td><asp:Label ID="lblApplyDiscountOn" runat="server" Text="|GeneralConfigurationApplyDiscountOn" /></td>
                                        <td><asp:DropDownList ID="ddlApplyDiscountOn" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblDocumentTotalsRoundingType" runat="server" Text="|GeneralConfigurationDocumentTotalsRoundingType" /></td>
                                        <td><asp:DropDownList ID="ddlDocumentTotalsRoundingType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentTotalsRoundingType_SelectedIndexChanged" /></td>
                                    </tr>
                                    <tr id="TRRoundingModeOnDocumentsWithPricesWithTaxesExcluded" runat="server">
                                        <td><asp:Label ID="lblRoundingModeOnDocumentsWithPricesWithTaxesExcluded" runat="server" Text="|GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesExcluded" /></td>
                                        <td><asp:DropDownList ID="ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded" runat="server" /></td>
                                    </tr>
                                    <tr id="TRRoundingModeOnDocumentsWithPricesWithTaxesIncluded" runat="server">
                                        <td><asp:Label ID="lblRoundingModeOnDocumentsWithPricesWithTaxesIncluded" runat="server" Text="|GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesIncluded" /></td>
                                        <td><asp:DropDownList ID="ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPriceType" runat="server" Text="|GeneralConfigurationPriceType" /></td>
                                        <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRWarnOnMinimumStock" runat="server">
                                        <td><asp:Label ID="lblWarnOnMinimumStock" runat="server" Text="|GeneralConfigurationWarnOnMinimumStock" /></td>
                                        <td><asp:CheckBox ID="cbWarnOnMinimumStock" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblAskTareQuantity" runat="server" Text="|GeneralConfigurationAskTareQuantity" /></td>
                                        <td><asp:CheckBox ID="cbAskTareQuantity" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblImportingPromotionsProcedure" runat="server" Text="|GeneralConfigurationImportingPromotionsProcedure" /></td>
                                        <td><asp:DropDownList ID="ddlImportingPromotionsProcedure" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblImportingTaxFeesProcedure" runat="server" Text="|GeneralConfigurationImportingTaxFeesProcedure" /></td>
                                        <td><asp:DropDownList ID="ddlImportingTaxFeesProcedure" runat="server" /></td>
                                    </tr>
                                    <tr id="TRRequiresTaxExemptionReason" runat="server">
                                        <td><asp:Label ID="lblRequiresTaxExemptionReason" runat="server" Text="|GeneralConfigurationRequiresTaxExemptionReason" /></td>
                                        <td><asp:CheckBox ID="cbRequiresTaxExemptionReason" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPrintInformationAboutDocumentSecondPrint" runat="server" Text="|GeneralConfigurationPrintInformationAboutDocumentSecondPrint" /></td>
                                        <td><asp:CheckBox ID="cbPrintInformationAboutDocumentSecondPrint" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View21" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblUseHandlingShipCosts" runat="server" Text="|GeneralConfigurationUseHandlingShipCosts" /></td>
                                        <td><asp:CheckBox ID="cbUseHandlingShipCosts" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblUseTaxIncludedHandlingShipCosts" runat="server" Text="|GeneralConfigurationUseTaxIncludedHandlingShipCosts" /></td>
                                        <td><asp:CheckBox ID="cbUseTaxIncludedHandlingShipCosts" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblHandlingShipCostsAffectCostPrices" runat="server" Text="|GeneralConfigurationHandlingShipCostsAffectCostPrices" /></td>
                                        <td><asp:CheckBox ID="cbHandlingShipCostsAffectCostPrices" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <uc:wucTabView ID="WucTVEntities" runat="server" />
                        <asp:MultiView ID="MVEntities" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View32" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblAutomaticCustomerBlocking" runat="server" Text="|GeneralConfigurationAutomaticCustomerBlocking" /></td>
                                        <td><asp:CheckBox ID="cbAutomaticCustomerBlocking" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblAutomaticCustomerUnblock" runat="server" Text="|GeneralConfigurationAutomaticCustomerUnblock" /></td>
                                        <td><asp:CheckBox ID="cbAutomaticCustomerUnblock" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblAllowUsingBlockedEntities" runat="server" Text="|GeneralConfigurationAllowUsingBlockedEntities" /></td>
                                        <td><asp:CheckBox ID="cbAllowUsingBlockedEntities" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblCustomerLimitPercentage" runat="server" Text="|GeneralConfigurationCustomerLimitPercentage" /></td>
                                        <td><asp:TextBox ID="txtCustomerLimitPercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDCustomerLimitPercentageCode" runat="server" ControlToUpdate="txtCustomerLimitPercentage" MinimumValue="0" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvCustomerLimitPercentage" runat="server" ControlToValidate="txtCustomerLimitPercentage" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revCustomerLimitPercentage" runat="server" ControlToValidate="txtCustomerLimitPercentage" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblCustomerPaymentConditionCode" runat="server" Text="|GeneralConfigurationCustomerPaymentConditionCode" /></td>
                                        <td><asp:TextBox ID="txtCustomerPaymentConditionCode" runat="server" /><uc:wucHelpList ID="wucHLCustomerPaymentConditionCode" runat="server" HelpWindowID="filePaymentConditions" UpdateTextbox="txtCustomerPaymentConditionCode" UpdateField="PaymentConditionCode" /><asp:CustomValidator ID="cvCustomerPaymentConditionCode" runat="server" ControlToValidate="txtCustomerPaymentConditionCode" Display="Dynamic" Text="*" /><asp:Label ID="lblCustomerPaymentConditionDesignation" runat="server" /></td>
                                    </tr>
                                    <tr id="TRSupplierLimitPercentage" runat="server">
                                        <td><asp:Label ID="lblSupplierLimitPercentage" runat="server" Text="|GeneralConfigurationSupplierLimitPercentage" /></td>
                                        <td><asp:TextBox ID="txtSupplierLimitPercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDSupplierLimitPercentage" runat="server" ControlToUpdate="txtSupplierLimitPercentage" MinimumValue="0" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvSupplierLimitPercentage" runat="server" ControlToValidate="txtSupplierLimitPercentage" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSupplierLimitPercentage" runat="server" ControlToValidate="txtSupplierLimitPercentage" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr id="TRSupplierPaymentConditionCode" runat="server">
                                        <td><asp:Label ID="lblSupplierPaymentConditionCode" runat="server" Text="|GeneralConfigurationSupplierPaymentConditionCode" /></td>
                                        <td><asp:TextBox ID="txtSupplierPaymentConditionCode" runat="server" /><uc:wucHelpList ID="wucHLSupplierPaymentConditionCode" runat="server" HelpWindowID="filePaymentConditions" UpdateTextbox="txtSupplierPaymentConditionCode" UpdateField="PaymentConditionCode" /><asp:CustomValidator ID="cvSupplierPaymentConditionCode" runat="server" ControlToValidate="txtSupplierPaymentConditionCode" Display="Dynamic" Text="*" /><asp:Label ID="lblSupplierPaymentConditionDesignation" runat="server" /></td>
                                    </tr>
                                    <tr id="TRMaximumEntityDiscountLevel" runat="server">
                                        <td><asp:Label ID="lblMaximumEntityDiscountLevel" runat="server" Text="|GeneralConfigurationMaximumEntityDiscountLevel" /></td>
                                        <td><asp:TextBox ID="txtMaximumEntityDiscountLevel" runat="server" /><uc:wucNumericUpDown ID="WucNumericUpDown7" runat="server" ControlToUpdate="txtMaximumEntityDiscountLevel" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="txtMaximumEntityDiscountLevel" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator7" runat="server" ControlToValidate="txtMaximumEntityDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblEntityMustHaveTaxPayerID" runat="server" Text="|GeneralConfigurationEntityMustHaveTaxPayerID" /></td>
                                        <td><asp:CheckBox ID="cbEntityMustHaveTaxPayerID" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblValidateTaxPayerID" runat="server" Text="|GeneralConfigurationValidateTaxPayerID" /></td>
                                        <td><asp:CheckBox ID="cbValidateTaxPayerID" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblEmailDocumentsToEntityContentType" runat="server" Text="|GeneralConfigurationEmailDocumentsToEntityContentType" /></td>
                                        <td><asp:DropDownList ID="ddlEmailDocumentsToEntityContentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TREntityIdentificationLegalLimitationsWarningLevel" runat="server">
                                        <td><asp:Label ID="lblEntityIdentificationLegalLimitationsWarningLevel" runat="server" Text="|GeneralConfigurationEntityIdentificationLegalLimitationsWarningLevel" /></td>
                                        <td><asp:DropDownList ID="ddlEntityIdentificationLegalLimitationsWarningLevel" runat="server" /></td>
                                    </tr>
                                    <tr id="TRAllowRegularDocumentsForEntitiesWithElectronicAgreement" runat="server">
                                        <td><asp:Label ID="lblTRAllowRegularDocumentsForEntitiesWithElectronicAgreement" runat="server" Text="|GeneralConfigurationTRAllowRegularDocumentsForEntitiesWithElectronicAgreement" /></td>
                                        <td><asp:CheckBox ID="cbAllowRegularDocumentsForEntitiesWithElectronicAgreement" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblEntityWarnDueDocuments" runat="server" Text="|GeneralConfigurationEntityWarnDueDocuments" /></td>
                                        <td><asp:DropDownList ID="ddlEntityWarnDueDocuments" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View37" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblApplyGDPR" runat="server" Text="|GeneralConfigurationApplyGDPR" /></td>
                                        <td><asp:CheckBox ID="cbApplyGDPR" runat="server" AutoPostBack="true" OnCheckedChanged="cbApplyGDPR_CheckedChanged" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblGDPRDaysValidityConsent" runat="server" Text="|GeneralConfigurationGDPRDaysValidityConsent" /></td>
                                        <td><asp:TextBox ID="txtGDPRDaysValidityConsent" runat="server" /><uc:wucNumericUpDown ID="wucNUDGDPRDaysValidityConsent" runat="server" ControlToUpdate="txtGDPRDaysValidityConsent" MinimumValue="0" MaximumValue="2147483647" /><asp:RequiredFieldValidator ID="rfvGDPRDaysValidityConsent" runat="server" ControlToValidate="txtGDPRDaysValidityConsent" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvGDPRDaysValidityConsent" runat="server" ControlToValidate="txtGDPRDaysValidityConsent" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View33" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblBalanceAntiquity0" runat="server" Text="|GeneralConfigurationBalanceAntiquity0" /></td>
                                        <td><asp:TextBox ID="txtBalanceAntiquity0" runat="server" /><uc:wucNumericUpDown ID="wucNUDBalanceAntiquity0" runat="server" ControlToUpdate="txtBalanceAntiquity0" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvBalanceAntiquity0" runat="server" ControlToValidate="txtBalanceAntiquity0" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvBalanceAntiquity0" runat="server" ControlToValidate="txtBalanceAntiquity0" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblBalanceAntiquity1" runat="server" Text="|GeneralConfigurationBalanceAntiquity1" /></td>
                                        <td><asp:TextBox ID="txtBalanceAntiquity1" runat="server" /><uc:wucNumericUpDown ID="wucNUDBalanceAntiquity1" runat="server" ControlToUpdate="txtBalanceAntiquity1" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvBalanceAntiquity1" runat="server" ControlToValidate="txtBalanceAntiquity1" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvBalanceAntiquity1" runat="server" ControlToValidate="txtBalanceAntiquity1" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblBalanceAntiquity2" runat="server" Text="|GeneralConfigurationBalanceAntiquity2" /></td>
                                        <td><asp:TextBox ID="txtBalanceAntiquity2" runat="server" /><uc:wucNumericUpDown ID="wucNUDBalanceAntiquity2" runat="server" ControlToUpdate="txtBalanceAntiquity2" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvBalanceAntiquity2" runat="server" ControlToValidate="txtBalanceAntiquity2" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvBalanceAntiquity2" runat="server" ControlToValidate="txtBalanceAntiquity2" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblBalanceAntiquity3" runat="server" Text="|GeneralConfigurationBalanceAntiquity3" /></td>
                                        <td><asp:TextBox ID="txtBalanceAntiquity3" runat="server" /><uc:wucNumericUpDown ID="wucNUDBalanceAntiquity3" runat="server" ControlToUpdate="txtBalanceAntiquity3" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvBalanceAntiquity3" runat="server" ControlToValidate="txtBalanceAntiquity3" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvBalanceAntiquity3" runat="server" ControlToValidate="txtBalanceAntiquity3" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblBalanceAntiquity4" runat="server" Text="|GeneralConfigurationBalanceAntiquity4" /></td>
                                        <td><asp:TextBox ID="txtBalanceAntiquity4" runat="server" /><uc:wucNumericUpDown ID="wucNUDBalanceAntiquity4" runat="server" ControlToUpdate="txtBalanceAntiquity4" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvBalanceAntiquity4" runat="server" ControlToValidate="txtBalanceAntiquity4" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvBalanceAntiquity4" runat="server" ControlToValidate="txtBalanceAntiquity4" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                    <asp:View ID="View5" runat="server">
                        <table>
                            <tr id="TREndOfDayType" runat="server">
                                <td><asp:Label ID="lblEndOfDayType" runat="server" Text="|GeneralConfigurationEndOfDayType" /></td>
                                <td><asp:DropDownList ID="ddlEndOfDayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEndOfDayType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TREndOfDayReportType" runat="server">
                                <td><asp:Label ID="lblEndOfDayReportType" runat="server" Text="|GeneralConfigurationEndOfDayReportType" /></td>
                                <td><asp:DropDownList ID="ddlEndOfDayReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEndOfDayReportType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TREndOfDayPrintIndividualReports" runat="server">
                                <td><asp:Label ID="lblEndOfDayPrintIndividualReports" runat="server" Text="|GeneralConfigurationEndOfDayPrintIndividualReports" /></td>
                                <td><asp:CheckBox ID="cbEndOfDayPrintIndividualReports" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMonthsToKeepDocuments" runat="server" Text="|GeneralConfigurationMonthsToKeepDocuments" /></td>
                                <td><asp:TextBox ID="txtMonthsToKeepDocuments" runat="server" /><uc:wucNumericUpDown ID="WucNUDMonthsToKeepDocuments" runat="server" ControlToUpdate="txtMonthsToKeepDocuments" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="rfvMonthsToKeepDocuments" runat="server" ControlToValidate="txtMonthsToKeepDocuments" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtMonthsToKeepDocuments" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMonthsToKeepEmailLog" runat="server" Text="|GeneralConfigurationMonthsToKeepEmailLog" /></td>
                                <td><asp:TextBox ID="txtMonthsToKeepEmailLog" runat="server" /><uc:wucNumericUpDown ID="WucNumericUpDown3" runat="server" ControlToUpdate="txtMonthsToKeepEmailLog" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtMonthsToKeepEmailLog" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtMonthsToKeepEmailLog" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr id="TREndOfDayRemoveOpenDocuments" runat="server">
                                <td><asp:Label ID="lblEndOfDayRemoveOpenDocuments" runat="server" Text="|GeneralConfigurationEndOfDayRemoveOpenDocuments" /></td>
                                <td><asp:DropDownList ID="ddlEndOfDayRemoveOpenDocuments" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View6" runat="server">
                        <uc:wucTabView ID="wucTVDocuments" runat="server" />
                        <asp:MultiView ID="MVDocuments" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View18" runat="server">
                                <uc:wucTabView ID="wucTVDocumentsPOS" runat="server" />
                                <asp:MultiView ID="MVDocumentsPOS" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View34" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblPOScanLeaveDocumentsOpen" runat="server" Text="|GeneralConfigurationPOScanLeaveDocumentsOpen" /></td>
                                                <td><asp:CheckBox ID="cbPOScanLeaveDocumentsOpen" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSReportTotalsByDayGlobalYearSalesTotal" runat="server" Text="|GeneralConfigurationPOSReportTotalsByDayGlobalYearSalesTotal" /></td>
                                                <td><asp:CheckBox ID="cbPOSReportTotalsByDayGlobalYearSalesTotal" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSReportsDefaultOnlySAFTDocuments" runat="server" Text="|GeneralConfigurationPOSReportsDefaultOnlySAFTDocuments" /></td>
                                                <td><asp:CheckBox ID="cbPOSReportsDefaultOnlySAFTDocuments" runat="server" /></td>
                                            </tr>
                                            <tr id="TRReportPrintArticleMenuContent" runat="server">
                                                <td><asp:Label ID="lblReportPrintArticleMenuContent" runat="server" Text="|GeneralConfigurationReportPrintArticleMenuContent" /></td>
                                                <td><asp:DropDownList ID="ddlReportPrintArticleMenuContent" runat="server"><asp:ListItem Value="0" Text="|ArticlesOfTypeMenuShowMenu" /><asp:ListItem Value="1" Text="|ArticlesOfTypeMenuShowComponents" /></asp:DropDownList></td>
                                            </tr>
                                            <tr id="TRPOSAskForDiscountBeforeBill" runat="server">
                                                <td><asp:Label ID="lblPOSAskForDiscountBeforeBill" runat="server" Text="|GeneralConfigurationPOSAskForDiscountBeforeBill" /></td>
                                                <td><asp:CheckBox ID="cbPOSAskForDiscountBeforeBill" runat="server" /></td>
                                            </tr>
                                            <tr id="TRRequiresPOSRequestCancelReason" runat="server">
                                                <td><asp:Label ID="lblRequiresPOSRequestCancelReason" runat="server" Text="|GeneralConfigurationRequiresPOSRequestCancelReason" /></td>
                                                <td><asp:CheckBox ID="cbRequiresPOSRequestCancelReason" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblRequiresPOSDocumentCancelReason" runat="server" Text="|GeneralConfigurationRequiresPOSDocumentCancelReason" /></td>
                                                <td><asp:CheckBox ID="cbRequiresPOSDocumentCancelReason" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSDaysToReturnOfGoods" runat="server" Text="|GeneralConfiguratioPOSDaysToReturnOfGoods" /></td>
                                                <td><asp:TextBox ID="txtPOSDaysToReturnOfGoods" runat="server" /><uc:wucNumericUpDown ID="WucNUDPOSDaysToReturnOfGoods" runat="server" ControlToUpdate="txtPOSDaysToReturnOfGoods" MinimumValue="0" MaximumValue="2147483647" /><asp:RequiredFieldValidator ID="rfvPOSDaysToReturnOfGoods" runat="server" ControlToValidate="txtPOSDaysToReturnOfGoods" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvPOSDaysToReturnOfGoods" runat="server" ControlToValidate="txtPOSDaysToReturnOfGoods" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr id="TRRequiresOriginalDocumentToReturnOfGoods" runat="server">
                                                <td><asp:Label ID="lblRequiresOriginalDocumentToReturnOfGoods" runat="server" Text="|GeneralConfigurationRequiresOriginalDocumentToReturnOfGoods" /></td>
                                                <td><asp:CheckBox ID="cbRequiresOriginalDocumentToReturnOfGoods" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View35" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue1" runat="server" Text="|GeneralConfigurationPOSPaymentValue1" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue1" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue1" runat="server" ControlToValidate="txtPOSPaymentValue1" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue1" runat="server" ControlToValidate="txtPOSPaymentValue1" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue2" runat="server" Text="|GeneralConfigurationPOSPaymentValue2" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue2" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue2" runat="server" ControlToValidate="txtPOSPaymentValue2" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue2" runat="server" ControlToValidate="txtPOSPaymentValue2" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue3" runat="server" Text="|GeneralConfigurationPOSPaymentValue3" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue3" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue3" runat="server" ControlToValidate="txtPOSPaymentValue3" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue3" runat="server" ControlToValidate="txtPOSPaymentValue3" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue4" runat="server" Text="|GeneralConfigurationPOSPaymentValue4" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue4" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue4" runat="server" ControlToValidate="txtPOSPaymentValue4" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue4" runat="server" ControlToValidate="txtPOSPaymentValue4" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue5" runat="server" Text="|GeneralConfigurationPOSPaymentValue5" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue5" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue5" runat="server" ControlToValidate="txtPOSPaymentValue5" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue5" runat="server" ControlToValidate="txtPOSPaymentValue5" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue6" runat="server" Text="|GeneralConfigurationPOSPaymentValue6" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue6" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue6" runat="server" ControlToValidate="txtPOSPaymentValue6" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue6" runat="server" ControlToValidate="txtPOSPaymentValue6" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblPOSPaymentValue7" runat="server" Text="|GeneralConfigurationPOSPaymentValue7" /></td>
                                                <td><asp:TextBox ID="txtPOSPaymentValue7" runat="server" /><asp:RequiredFieldValidator ID="rfvGeneralConfigurationPOSPaymentValue7" runat="server" ControlToValidate="txtPOSPaymentValue7" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revPOSPaymentValue7" runat="server" ControlToValidate="txtPOSPaymentValue7" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDefaultPaymentTypeID" runat="server" Text="|GeneralConfigurationDefaultPaymentTypeID" /></td>
                                                <td><asp:DropDownList ID="ddlDefaultPaymentTypeID" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </asp:View>
                            <asp:View ID="View7" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblRetailCanLeaveDocumentsOpen" runat="server" Text="|GeneralConfigurationRetailCanLeaveDocumentsOpen" /></td>
                                        <td><asp:CheckBox ID="cbRetailCanLeaveDocumentsOpen" runat="server" /></td>
                                    </tr>
                                    <tr id="TRCustomerOrderWarningType" runat="server">
                                        <td><asp:Label ID="lblCustomerOrderWarningType" runat="server" Text="|GeneralConfigurationCustomerOrderWarningType" /></td>
                                        <td><asp:DropDownList ID="ddlCustomerOrderWarningType" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblShowOnlyAuthorizedCustomerOrdersOnDocuments" runat="server" Text="|GeneralConfigurationShowOnlyAuthorizedCustomerOrdersOnDocuments" /></td>
                                        <td><asp:CheckBox ID="cbShowOnlyAuthorizedCustomerOrdersOnDocuments" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblRequiresRetailDocumentCancelReason" runat="server" Text="|GeneralConfigurationRequiresRetailDocumentCancelReason" /></td>
                                        <td><asp:CheckBox ID="cbRequiresRetailDocumentCancelReason" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblRetailCanUseValueDiscount" runat="server" Text="|GeneralConfigurationRetailCanUseValueDiscount" /></td>
                                        <td><asp:CheckBox ID="cbRetailCanUseValueDiscount" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View8" runat="server">
                                <table>
                                    <tr id="TRSupplierOrderWarningType" runat="server">
                                        <td><asp:Label ID="lblSupplierOrderWarningType" runat="server" Text="|GeneralConfigurationSupplierOrderWarningType" /></td>
                                        <td><asp:DropDownList ID="ddlSupplierOrderWarningType" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblUseSupplierArticleCodes" runat="server" Text="|GeneralConfigurationUseSupplierArticleCodes" /></td>
                                        <td><asp:CheckBox ID="cbUseSupplierArticleCodes" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblWarnChangeOnCostPrice" runat="server" Text="|GeneralConfigurationWarnChangeOnCostPrice" /></td>
                                        <td><asp:CheckBox ID="cbWarnChangeOnCostPrice" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblWarnChangeOnCostPricePercentage" runat="server" Text="|GeneralConfigurationWarnChangeOnCostPricePercentage" /></td>
                                        <td><asp:TextBox ID="txtWarnChangeOnCostPricePercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDWarnChangeOnCostPricePercentage" runat="server" ControlToUpdate="txtWarnChangeOnCostPricePercentage" MinimumValue="0" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvWarnChangeOnCostPricePercentage" runat="server" ControlToValidate="txtWarnChangeOnCostPricePercentage" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revWarnChangeOnCostPricePercentage" runat="server" ControlToValidate="txtWarnChangeOnCostPricePercentage" Display="Dynamic" Text="*" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblShowOnlyAuthorizedSupplierOrdersOnDocuments" runat="server" Text="|GeneralConfigurationShowOnlyAuthorizedSupplierOrdersOnDocuments" /></td>
                                        <td><asp:CheckBox ID="cbShowOnlyAuthorizedSupplierOrdersOnDocuments" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblTradeAgreementWarnUserForCurrentAgreements" runat="server" Text="|GeneralConfigurationTradeAgreementWarnUserForCurrentAgreements" /></td>
                                        <td><asp:CheckBox ID="cbTradeAgreementWarnUserForCurrentAgreements" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblTradeAgreementWarnUserForPastAgreements" runat="server" Text="|GeneralConfigurationTradeAgreementWarnUserForPastAgreements" /></td>
                                        <td><asp:DropDownList ID="ddlTradeAgreementWarnUserForPastAgreements" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblTradeAgreementLogVisualizationByUser" runat="server" Text="|GeneralConfigurationTradeAgreementLogVisualizationByUser" /></td>
                                        <td><asp:CheckBox ID="cbTradeAgreementLogVisualizationByUser" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblSupplierDocumentsDefaultSerialNumbersEditMode" runat="server" Text="|GeneralConfigurationSupplierDocumentsDefaultSerialNumbersEditMode" /></td>
                                        <td><asp:DropDownList ID="ddlSupplierDocumentsDefaultSerialNumbersEditMode" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View29" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblOnlySendCustomerOrdersByEmailIfAuthorized" runat="server" Text="|GeneralConfigurationOnlySendCustomerOrdersByEmailIfAuthorized" /></td>
                                        <td><asp:CheckBox ID="cbOnlySendCustomerOrdersByEmailIfAuthorized" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblOnlySendSupplierOrdersByEmailIfAuthorized" runat="server" Text="|GeneralConfigurationOnlySendSupplierOrdersByEmailIfAuthorized" /></td>
                                        <td><asp:CheckBox ID="cbOnlySendSupplierOrdersByEmailIfAuthorized" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblInternalRequisitionAutomaticContinuousEditing" runat="server" Text="|GeneralConfigurationInternalRequisitionAutomaticContinuousEditing" /></td>
                                        <td><asp:CheckBox ID="cbInternalRequisitionAutomaticContinuousEditing" runat="server" /></td>
                                    </tr>
                                    <tr id="TRInternalRequisitionContinuousEditingOnlyPurchaseArticles" runat="server">
                                        <td><asp:Label ID="lblInternalRequisitionContinuousEditingOnlyPurchaseArticles" runat="server" Text="|GeneralConfigurationInternalRequisitionContinuousEditingOnlyPurchaseArticles" /></td>
                                        <td><asp:CheckBox ID="cbInternalRequisitionContinuousEditingOnlyPurchaseArticles" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblConvertRequisitionsOnlyIfAuthorized" runat="server" Text="|GeneralConfigurationConvertRequisitionsOnlyIfAuthorized" /></td>
                                        <td><asp:CheckBox ID="cbConvertRequisitionsOnlyIfAuthorized" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View36" runat="server">
                                <table>
                                    <tr id="TRAdjustQuantitiesBasedOnDoses" runat="server">
                                        <td><asp:Label ID="lblAdjustQuantitiesBasedOnDoses" runat="server" Text="|GeneralConfigurationAdjustQuantitiesBasedOnDoses" /></td>
                                        <td><asp:CheckBox ID="cbAdjustQuantitiesBasedOnDoses" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View31" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblQuantityInStockWarehouse" runat="server" Text="|GeneralConfigurationQuantityInStockWarehouse" /></td>
                                        <td><asp:DropDownList ID="ddlQuantityInStockWarehouse" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                    <asp:View ID="View9" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel3" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="wucTVEmails" runat="server" />
                                <asp:MultiView ID="MVEmails" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View16" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblEmailPreview" runat="server" Text="|GeneralConfigurationEmailPreview" /></td>
                                                <td><asp:CheckBox ID="cbEmailPreview" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPServer" runat="server" Text="|GeneralConfigurationEmailSMTPServer" /></td>
                                                <td><asp:TextBox ID="txtEmailSMTPServer" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailFromAddress" runat="server" Text="|GeneralConfigurationEmailFromAddress" /></td>
                                                <td><asp:TextBox ID="txtEmailFromAddress" runat="server" /><asp:RegularExpressionValidator ID="revEmailFromAddress" runat="server" ControlToValidate="txtEmailFromAddress" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailCCAddress" runat="server" Text="|GeneralConfigurationEmailCCAddress" /></td>
                                                <td><asp:TextBox ID="txtEmailCCAddress" runat="server" /><asp:RegularExpressionValidator ID="revEmailCCAddress" runat="server" ControlToValidate="txtEmailCCAddress" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailBCCAddress" runat="server" Text="|GeneralConfigurationEmailBCCAddress" /></td>
                                                <td><asp:TextBox ID="txtEmailBCCAddress" runat="server" /><asp:RegularExpressionValidator ID="revEmailBCCAddress" runat="server" ControlToValidate="txtEmailBCCAddress" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailServerTimeout" runat="server" Text="|GeneralConfigurationEmailServerTimeout" /></td>
                                                <td><asp:TextBox ID="txtEmailServerTimeout" runat="server" /><uc:wucNumericUpDown ID="WucNumericUpDown4" runat="server" ControlToUpdate="txtEmailServerTimeout" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtEmailServerTimeout" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtEmailServerTimeout" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPServerPort" runat="server" Text="|GeneralConfigurationEmailSMTPServerPort" /></td>
                                                <td><asp:TextBox ID="txtEmailSMTPServerPort" runat="server" /><uc:wucNumericUpDown ID="WucNumericUpDown5" runat="server" ControlToUpdate="txtEmailSMTPServerPort" MinimumValue="0" MaximumValue="32767" /><asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtEmailSMTPServerPort" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="txtEmailSMTPServerPort" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailMessageType" runat="server" Text="|GeneralConfigurationEmailMessageType" /></td>
                                                <td><asp:DropDownList ID="ddlEmailMessageType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPEnableSSL" runat="server" Text="|GeneralConfigurationEmailSMTPEnableSSL" /></td>
                                                <td><asp:CheckBox ID="cbEmailSMTPEnableSSL" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPRequiresAuthentication" runat="server" Text="|GeneralConfigurationEmailSMTPRequiresAuthentication" /></td>
                                                <td><asp:CheckBox ID="cbEmailSMTPRequiresAuthentication" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPAuthenticationUserName" runat="server" Text="|GeneralConfigurationEmailSMTPAuthenticationUserName" /></td>
                                                <td><asp:TextBox ID="txtEmailSMTPAuthenticationUserName" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblEmailSMTPAuthenticationPassword" runat="server" Text="|GeneralConfigurationEmailSMTPAuthenticationPassword" /></td>
                                                <td><asp:TextBox ID="txtEmailSMTPAuthenticationPassword" runat="server" TextMode="Password" /><asp:CheckBox ID="cbtEmailSMTPAuthenticationRemovePassword" runat="server" /><asp:Label ID="lblRemovePassword" runat="server" Text="|EmailSMTPAuthenticationRemovePassword" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View12" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblTextsSendDocumentEmailSubject" runat="server" Text="|GeneralConfigurationTextsSendDocumentEmailSubject" /></td>
                                                <td><asp:TextBox ID="txtTextsSendDocumentEmailSubject" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTextsSendDocumentEmailBody" runat="server" Text="|GeneralConfigurationTextsSendDocumentEmailBody" /></td>
                                                <td><asp:TextBox ID="txtTextsSendDocumentEmailBody" runat="server" TextMode="MultiLine" /></td>
                                            </tr>
                                            <tr id="TRSendDocumentEmailMacros" runat="server">
                                                <td><asp:Label ID="lblTextsSendDocumentEmailMacros" runat="server" Text="|GeneralConfigurationTextsSendDocumentEmailMacros" /></td>
                                                <td><asp:Panel ID="panelTextsSendDocumentEmailMacros" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View10" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="wucTVLetters" runat="server" />
                                <asp:MultiView ID="MVLetters" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View11" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterLiquidateDocumentsSubject" runat="server" Text="|GeneralConfigurationTextsLetterLiquidateDocumentsSubject" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterLiquidateDocumentsSubject" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterLiquidateDocumentsBody" runat="server" Text="|GeneralConfigurationTextsLetterLiquidateDocumentsBody" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterLiquidateDocumentsBody" runat="server" TextMode="MultiLine" /></td>
                                            </tr>
                                            <tr id="TRLetterLiquidateDocumentsMacros" runat="server">
                                                <td><asp:Label ID="lblTextsLetterLiquidateDocumentsMacros" runat="server" Text="|GeneralConfigurationTextsLetterLiquidateDocumentsMacros" /></td>
                                                <td><asp:Panel ID="panelTextsMacrosLetterLiquidateDocuments" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View13" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterDocumentsNotLiquidatedSubject" runat="server" Text="|GeneralConfigurationTextsLetterDocumentsNotLiquidatedSubject" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterDocumentsNotLiquidatedSubject" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterDocumentsNotLiquidatedBody" runat="server" Text="|GeneralConfigurationTextsLetterDocumentsNotLiquidatedBody" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterDocumentsNotLiquidatedBody" runat="server" TextMode="MultiLine" /></td>
                                            </tr>
                                            <tr id="TRLetterDocumentsNotLiquidatedMacros" runat="server">
                                                <td><asp:Label ID="lblTextsLetterDocumentsNotLiquidatedMacros" runat="server" Text="|GeneralConfigurationTextsLetterDocumentsNotLiquidatedMacros" /></td>
                                                <td><asp:Panel ID="panelTextsMacrosLetterDocumentsNotLiquidated" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View14" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterGenericForCustomersSubject" runat="server" Text="|GeneralConfigurationTextsLetterGenericForCustomersSubject" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterGenericForCustomersSubject" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterGenericForCustomersBody" runat="server" Text="|GeneralConfigurationTextsLetterGenericForCustomersBody" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterGenericForCustomersBody" runat="server" TextMode="MultiLine" /></td>
                                            </tr>
                                            <tr id="TRLetterGenericForCustomersMacros" runat="server">
                                                <td><asp:Label ID="lblTextsLetterGenericForCustomersMacros" runat="server" Text="|GeneralConfigurationTextsLetterGenericForCustomersMacros" /></td>
                                                <td><asp:Panel ID="panelTextsMacrosGenericForCustomers" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View15" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterGenericForSuppliersSubject" runat="server" Text="|GeneralConfigurationTextsLetterGenericForSuppliersSubject" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterGenericForSuppliersSubject" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblTextsLetterGenericForSuppliersBody" runat="server" Text="|GeneralConfigurationTextsLetterGenericForSuppliersBody" /></td>
                                                <td><asp:TextBox ID="txtTextsLetterGenericForSuppliersBody" runat="server" TextMode="MultiLine" /></td>
                                            </tr>
                                            <tr id="TRLetterGenericForSuppliersMacros" runat="server">
                                                <td><asp:Label ID="lblTextsLetterGenericForSuppliersMacros" runat="server" Text="|GeneralConfigurationTextsLetterGenericForSuppliersMacros" /></td>
                                                <td><asp:Panel ID="panelTextsMacrosGenericForSuppliers" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View30" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTableNumbersSharedInAllServiceZones" runat="server" Text="|GeneralConfigurationTableNumbersSharedInAllServiceZones" /></td>
                                <td><asp:CheckBox ID="cbTableNumbersSharedInAllServiceZones" runat="server" AutoPostBack="true" OnCheckedChanged="cbTableNumbersSharedInAllServiceZones_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRPMSInterface" runat="server">
                                <td><asp:Label ID="lblPMSInterface" runat="server" Text="|GeneralConfigurationPMSInterface" /></td>
                                <td><asp:DropDownList ID="ddlPMSInterface" runat="server" /></td>
                            </tr>
                            <tr id="TRNewRequestState" runat="server">
                                <td><asp:Label ID="lblNewRequestState" runat="server" Text="|GeneralConfigurationNewRequestState" /></td>
                                <td><asp:DropDownList ID="ddlNewRequestState" runat="server" /></td>
                            </tr>
                            <tr id="TRAfterPaymentState" runat="server">
                                <td><asp:Label ID="lblAfterPaymentState" runat="server" Text="|GeneralConfigurationAfterPaymentState" /></td>
                                <td><asp:DropDownList ID="ddlAfterPaymentState" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View17" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel4" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="WucTVMisc" runat="server" />
                                <asp:MultiView ID="MVMisc" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View22" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblUndefinedTerminalConfigurationAccess" runat="server" Text="|GeneralConfigurationUndefinedTerminalConfigurationAccess" /></td>
                                                <td><asp:DropDownList ID="ddlUndefinedTerminalConfigurationAccess" runat="server" /></td>
                                            </tr>
                                            <tr id="TRDaysToKeepTemporaryFiles" runat="server">
                                                <td><asp:Label ID="lblDaysToKeepTemporaryFiles" runat="server" Text="|GeneralConfigurationDaysToKeepTemporaryFiles" /></td>
                                                <td><asp:TextBox ID="txtDaysToKeepTemporaryFiles" runat="server" /><uc:wucNumericUpDown ID="wucNUDDaysToKeepTemporaryFiles" runat="server" ControlToUpdate="txtDaysToKeepTemporaryFiles" MinimumValue="1" MaximumValue="99" /><asp:RequiredFieldValidator ID="rfvDaysToKeepTemporaryFiles" runat="server" ControlToValidate="txtDaysToKeepTemporaryFiles" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDaysToKeepTemporaryFiles" runat="server" ControlToValidate="txtDaysToKeepTemporaryFiles" Type="Integer" MinimumValue="1" MaximumValue="99" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View24" runat="server">
                                        <table>
                                            <tr>
                                                <td></td>
                                                <td><asp:Label ID="lblDashboardIsActive" runat="server" Text="|GeneralConfigurationDashboardIsActive" /></td>
                                                <td><asp:Label ID="lblDashboardRefreshIntervalInMinutes" runat="server" Text="|GeneralConfigurationDashboardRefreshIntervalInMinutes" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName1" runat="server" /><asp:Label ID="lblDashboardChartType1" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive1" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes1" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes1" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes1" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes1" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes1" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes1" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes1" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName2" runat="server" /><asp:Label ID="lblDashboardChartType2" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive2" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes2" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes2" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes2" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes2" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes2" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes2" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes2" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName3" runat="server" /><asp:Label ID="lblDashboardChartType3" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive3" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes3" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes3" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes3" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes3" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes3" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes3" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes3" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName4" runat="server" /><asp:Label ID="lblDashboardChartType4" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive4" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes4" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes4" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes4" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes4" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes4" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes4" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes4" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName5" runat="server" /><asp:Label ID="lblDashboardChartType5" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive5" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes5" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes5" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes5" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes5" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes5" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes5" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes5" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblDashboardChartName6" runat="server" /><asp:Label ID="lblDashboardChartType6" runat="server" Visible="false" /></td>
                                                <td><asp:CheckBox ID="cbDashboardIsActive6" runat="server" /></td>
                                                <td><asp:TextBox ID="txtDashboardRefreshIntervalInMinutes6" runat="server" /><uc:wucNumericUpDown ID="WucNUDDashboardRefreshIntervalInMinutes6" runat="server" ControlToUpdate="txtDashboardRefreshIntervalInMinutes6" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvDashboardRefreshIntervalInMinutes6" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes6" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvDashboardRefreshIntervalInMinutes6" runat="server" ControlToValidate="txtDashboardRefreshIntervalInMinutes6" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View23" runat="server">
                                        <table>
                                            <tr id="TRWarningTypeForTAComercialEmailToReportWarningsNotWorking" runat="server">
                                                <td><asp:Label ID="lblWarningTypeForTAComercialEmailToReportWarningsNotWorking" runat="server" Text="|GeneralConfigurationWarningTypeForTAComercialEmailToReportWarningsNotWorking" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                            <tr id="TRWarningTypeForTAAutomaticCommunicationStopped" runat="server">
                                                <td><asp:Label ID="lblWarningTypeForTAAutomaticCommunicationStopped" runat="server" Text="|GeneralConfigurationWarningTypeForTAAutomaticCommunicationStopped" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForTAAutomaticCommunicationStopped" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblWarningTypeForSettlementsToProcess" runat="server" Text="|GeneralConfigurationWarningTypeForSettlementsToProcess" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForSettlementsToProcess" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                            <tr id="TRWarningTypeForSAFTFileToSend" runat="server">
                                                <td><asp:Label ID="lblWarningTypeForSAFTFileToSend" runat="server" Text="|GeneralConfigurationWarningTypeForSAFTFileToSend" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForSAFTFileToSend" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblWarningTypeForWorkingDateDifferentFromSystemDate" runat="server" Text="|GeneralConfigurationWarningTypeForWorkingDateDifferentFromSystemDate" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForWorkingDateDifferentFromSystemDate" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblWarningTypeForLastDatabaseBackupDate" runat="server" Text="|GeneralConfigurationWarningTypeForLastDatabaseBackupDate" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForLastDatabaseBackupDate" runat="server" /></td>
                                            </tr>
                                            <tr id="TRWarningTypeForCapeVerdeCheckContingencyRequiringReason" runat="server">
                                                <td><asp:Label ID="lblWarningTypeForCapeVerdeCheckContingencyRequiringReason" runat="server" Text="|GeneralConfigurationWarningTypeForCapeVerdeCheckContingencyRequiringReason" /></td>
                                                <td><asp:DropDownList ID="ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason" runat="server"><asp:ListItem Value="0" Text="|WarningTypeNone" /><asp:ListItem Value="1" Text="|WarningTypeMessageBox" /><asp:ListItem Value="2" Text="|WarningTypeUseNotificationSystem" /><asp:ListItem Value="3" Text="|WarningTypeUseMessageBoxAndNotificationSystem" /></asp:DropDownList></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View28" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblCustomContentUsedInCustomerDocuments" runat="server" Text="|GeneralConfigurationCustomContentUsedInCustomerDocuments" /></td>
                                                <td><asp:TextBox ID="txtCustomContentUsedInCustomerDocuments" runat="server" /><asp:ImageButton ID="ibCustomContentUsedInCustomerDocuments" runat="server" CausesValidation="false" OnClick="ibCustomContentUsedInCustomerDocuments_Click" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCustomContentUsedInCustomerOrders" runat="server" Text="|GeneralConfigurationCustomContentUsedInCustomerOrders" /></td>
                                                <td><asp:TextBox ID="txtCustomContentUsedInCustomerOrders" runat="server" /><asp:ImageButton ID="ibCustomContentUsedInCustomerOrders" runat="server" CausesValidation="false" OnClick="ibCustomContentUsedInCustomerOrders_Click" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCustomContentUsedInSupplierDocuments" runat="server" Text="|GeneralConfigurationCustomContentUsedInSupplierDocuments" /></td>
                                                <td><asp:TextBox ID="txtCustomContentUsedInSupplierDocuments" runat="server" /><asp:ImageButton ID="ibCustomContentUsedInSupplierDocuments" runat="server" CausesValidation="false" OnClick="ibCustomContentUsedInSupplierDocuments_Click" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCustomContentUsedInSupplierOrders" runat="server" Text="|GeneralConfigurationCustomContentUsedInSupplierOrders" /></td>
                                                <td><asp:TextBox ID="txtCustomContentUsedInSupplierOrders" runat="server" /><asp:ImageButton ID="ibCustomContentUsedInSupplierOrders" runat="server" CausesValidation="false" OnClick="ibCustomContentUsedInSupplierOrders_Click" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View46" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblPOSTipDesignationText" runat="server" Text="|GeneralConfigurationPOSTipDesignationText" /></td>
                                                <td><asp:TextBox ID="txtPOSTipDesignationText" runat="server" /></td>
                                            </tr>
                                            <tr id="TRPOSTipExportArticleCode" runat="server">
                                                <td><asp:Label ID="lblPOSTipExportArticleCode" runat="server" Text="|GeneralConfigurationPOSTipExportArticleCode" /></td>
                                                <td><asp:TextBox ID="txtPOSTipExportArticleCode" runat="server" /><uc:wucHelpList ID="wucHLPOSTipExportArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtPOSTipExportArticleCode" UpdateField="ArticleCode" CustomQuery="ArticleType=0" /><asp:CustomValidator ID="cvPOSTipExportArticleCode" runat="server" ControlToValidate="txtPOSTipExportArticleCode" Display="Dynamic" Text="*" /><asp:Label ID="lblPOSTipExportArticleDesignation" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmAndChangeTaxPayerID" runat="server" CausesValidation="false" OnClick="lbConfirmAndChangeTaxPayerID_Click" />
        <asp:LinkButton ID="lbConfirmButDontChangeTaxPayerID" runat="server" CausesValidation="false" OnClick="lbConfirmButDontChangeTaxPayerID_Click" />
        <asp:LinkButton ID="lbConfirmApplyNewRetemptionAtSourcePercentageToEntities" runat="server" CausesValidation="false" OnClick="lbConfirmApplyNewRetemptionAtSourcePercentageToEntities_Click" />
        <asp:LinkButton ID="lbDontApplyNewRetemptionAtSourcePercentageToEntities" runat="server" CausesValidation="false" OnClick="lbDontApplyNewRetemptionAtSourcePercentageToEntities_Click" />
        <asp:HiddenField ID="hfContent" runat="server" />
    </form>
</body>
</html>
