/*
 * Loads, checks and saves company, system and general configuration values through a tabbed Web
 * Forms page built from nested tab controls and MultiViews. On the first request Page_Load fills
 * every drop-down list and copies stored values into the controls through the SetEditInitialize
 * methods, while the SetEditAccess methods run on every request. A save goes through EditView or
 * ApplyNewRetemptionAtSourcePercentageToEntities. SetEditValidateValues checks only the tab on
 * screen, then company settings are written first, system settings and general configuration
 * follow only if that write succeeded, and the tab initializers then reload the controls from the
 * database. The hidden fields HfContent_Application and HfContent_Entity carry a confirmation
 * state from one postback to the next, and HfFocusElementID tells the client which element or view
 * to focus after the request.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;
using Peltetor4GlobalRepository;
using System.Net.Mail;
using WebUIBase;
using System.Web.Services;
using System.Collections.Generic;
using Web.WebUserControls;


namespace Web.MFiles
{
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        #region Local Variables

        /// <summary>
        /// Currency resolved during the current request. SetEditInitializeValues_Company sets it
        /// from the first company tax identification's tax authority, and both save paths set it
        /// from the local currency drop-down before the company settings object is filled. ASP.NET
        /// creates a new page object for each request, so this field starts as null on every
        /// postback and carries nothing over from earlier requests.
        /// </summary>
        Currency localCurrency = null;

        #endregion

        #region Controls

        /// <summary>
        /// Fields for the controls declared in the page markup. ASP.NET assigns each one to the
        /// server control whose ID matches the field name, so renaming a control in the markup
        /// means renaming its field here, or the field stays null and the first access throws. The
        /// HtmlTableRow fields let code hide or show a whole labelled row at once, as Page_Load
        /// does with TRPMSInterface.
        /// </summary>
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        /// <summary>
        /// Top-level tab control paired with MVMain. Going by the tab constants that each index is
        /// tested against in EditView and SetEditValidateValues, MVMain view indexes 0 to 8 stand
        /// for Company, Articles, Transactions, Entities, Work Day, Documents, E-mails, Letters and
        /// Misc, and each of those tabs has its own inner tab control and MultiView.
        /// </summary>
        protected wucTabView wucTVMain;
        protected MultiView MVMain;
        protected View View19;
        protected UpdatePanel UpdatePanel6;
        protected wucTabView WucTVCompany;
        protected MultiView MVCompany;
        protected View View38;
        /// <summary>
        /// Most settings follow one pattern: a label, an input, and one or more validators.
        /// Required, range and regular-expression validators are configured in the markup, while
        /// the IsValid results of the custom validators are read by the SetEditValidateValues
        /// helpers in this class and can block a save.
        /// </summary>
        protected Label lblComercialDesignation;
        protected TextBox txtComercialDesignation;
        protected RequiredFieldValidator rfvComercialDesignation;
        protected Label lblRegisterDesignation;
        protected TextBox txtRegisterDesignation;
        protected RequiredFieldValidator rfvRegisterDesignation;
        protected Label lblComercialRegistration;
        protected TextBox txtComercialRegistration;
        protected RequiredFieldValidator rfvComercialRegistration;
        protected Label lblTaxPayerID;
        protected TextBox txtTaxPayerID;
        protected RequiredFieldValidator rfvTaxPayerID;
        /// <summary>
        /// SetEditValidateValues_Company reads this validator twice. When it fails, the save is
        /// blocked and focus goes to the tax payer ID box. When it passes, its IsValid text is
        /// stored in HfContent_Application on the first confirmation of a non-empty ID.
        /// </summary>
        protected CustomValidator cvTaxPayerID;
        protected Label lblYear;
        protected TextBox txtYear;
        protected RequiredFieldValidator rfvYear;
        protected RangeValidator rvYear;
        protected Label lblAddress;
        protected TextBox txtAddress;
        protected RequiredFieldValidator rfvAddress;
        protected Label lblLocation;
        protected TextBox txtLocation;
        protected Label lblZipCode;
        protected TextBox txtZipCode;
        protected CustomValidator cvZipCode;
        protected Label lblCountry;
        protected TextBox txtCountryCode;
        /// <summary>
        /// Help list lookup controls sit next to code text boxes. The initializers set the
        /// WucHDHelpListHfValues of the payment condition and tip article help lists to the stored
        /// codes, alongside the text boxes themselves.
        /// </summary>
        protected wucHelpList wucHLCountryCode;
        protected CustomValidator cvCountryCode;
        protected Label lblCountryDesignation;
        protected HtmlTableRow TRCVAddressCode;
        protected Label lblCVAddressCode;
        protected TextBox txtCVAddressCode;
        protected RegularExpressionValidator reCVAddressCode;
        /// <summary>
        /// The company validator treats the address code as failed only when this link is visible
        /// and imgCVAddressCode shows Messages.ImageSourceValidationError.
        /// SetEditInitializeValues_Company hides the link and sets the pending image, so after a
        /// fresh load this check passes.
        /// </summary>
        protected HyperLink hlCVAddressCode;
        protected System.Web.UI.WebControls.Image imgCVAddressCode;
        protected Label lblWorkingDateTimeZoneAddHour;
        protected TextBox txtWorkingDateTimeZoneAddHour;
        /// <summary>
        /// Numeric fields pair a text box with a wucNumericUpDown and with required and range or
        /// pattern validators. The initializers write the stored numbers into the text boxes with
        /// ToString, so the validators see the stored value on the first request.
        /// </summary>
        protected wucNumericUpDown wucNUDWorkingDateTimeZoneAddHour;
        protected RequiredFieldValidator rfvWorkingDateTimeZoneAddHour;
        protected RangeValidator rvWorkingDateTimeZoneAddHour;
        protected View View41;
        protected Label lblPhone;
        protected TextBox txtPhone;
        protected Label lblFax;
        protected TextBox txtFax;
        protected Label lblMobilePhone;
        protected TextBox txtMobilePhone;
        protected Label lblEmail;
        protected TextBox txtEmail;
        protected RegularExpressionValidator revEmail;
        protected Label lblWebPage;
        protected TextBox txtWebPage;
        protected RegularExpressionValidator revWebPage;
        protected View View39;
        protected HtmlTableRow TRSAFTlocation;
        protected Label lblSAFTLocation;
        /// <summary>
        /// Bound in Page_Load with a DefaultIntValue placeholder followed by SAF-T location codes,
        /// each used as both value and text. SetEditInitializeValues_Company selects the code
        /// stored in system settings.
        /// </summary>
        protected DropDownList ddlSAFTLocation;
        protected HtmlTableRow TRSAFTaxEntity;
        protected Label lblSAFTaxEntity;
        protected TextBox txtSAFTaxEntity;
        protected RequiredFieldValidator rfvSAFTaxEntity;
        protected View View40;
        protected HtmlTableRow TRIBAN;
        protected Label lblIBAN;
        protected TextBox txtIBAN;
        protected HtmlTableRow TRSWIFT;
        protected Label lblSWIFT;
        protected TextBox txtSWIFT;
        protected HtmlTableRow TRSEPAFileFormat;
        protected Label lblSEPAFileFormat;
        protected DropDownList ddlSEPAFileFormat;
        protected View View1;
        protected Label lblLocalCurrencyCode;
        protected DropDownList ddlLocalCurrency;
        protected Label lblTriangulationCurrencyCode;
        protected DropDownList ddlTriangulationCurrency;
        protected Label lblTotals1CurrencyCode;
        protected DropDownList ddlTotals1Currency;
        protected Label lblTotals2CurrencyCode;
        protected DropDownList ddlTotals2Currency;
        protected Label lblDecimalDigitsOnCalculations;
        protected DropDownList ddlDecimalDigitsOnCalculations;
        protected View View2;
        protected UpdatePanel UpdatePanel5;
        protected wucTabView WucTVArticles;
        protected MultiView MVArticles;
        protected View View27;
        protected Label lblUseEANCodes;
        protected CheckBox cbUseEANCodes;
        protected HtmlTableRow TRInventoryListOrder;
        protected Label lblInventoryListOrder;
        protected DropDownList ddlInventoryListOrder;
        protected HtmlTableRow TRInventoryEditMode;
        protected Label lblInventoryEditMode;
        protected DropDownList ddlInventoryEditMode;
        protected HtmlTableRow TRMaximumArticleDiscountLevel;
        protected Label lblMaximumArticleDiscountLevel;
        protected TextBox txtMaximumArticleDiscountLevel;
        protected wucNumericUpDown WucNumericUpDown6;
        protected RequiredFieldValidator RequiredFieldValidator10;
        protected RangeValidator RangeValidator6;
        protected Label lblDescriptiveArticle;
        protected TextBox txtDescriptiveArticleCode;
        protected wucHelpList wucHLDescriptiveArticleCode;
        protected CustomValidator cvDescriptiveArticleCode;
        protected Label lblDescriptiveArticleDesignation;
        protected HtmlTableRow TRDigitsOfDimensionAttributes;
        protected Label lblDigitsOfDimensionAttributes;
        protected DropDownList ddlDigitsOfDimensionAttributes;
        protected HtmlTableRow TROutdatedBatchWarningLevel;
        protected Label lblOutdatedBatchWarningLevel;
        protected DropDownList ddlOutdatedBatchWarningLevel;
        protected Label lblMaximumSubFamilyLevel;
        protected DropDownList ddlMaximumSubFamilyLevel;
        protected View View25;
        protected Label lblVisibleSalePrices;
        protected DropDownList ddlVisibleSalePrices;
        protected Label lblSalePriceCalculationRule;
        protected DropDownList ddlSalePriceCalculationRule;
        protected Label lblAverageCostPriceCalculationRule;
        protected DropDownList ddlAverageCostPriceCalculationRule;
        protected HtmlTableRow TRCompositionPriceCostCalculationType;
        protected Label lblCompositionPriceCostCalculationType;
        protected DropDownList ddlCompositionPriceCostCalculationType;
        protected HtmlTableRow TRCompositionSalePriceType;
        protected Label lblCompositionSalePriceType;
        protected DropDownList ddlCompositionSalePriceType;
        protected HtmlTableRow TRCompositionUpdateProductPrices;
        protected Label lblCompositionUpdateProductPrices;
        protected DropDownList ddlCompositionUpdateProductPricesType;
        protected Label lblArticleUpdateSalesPricesWhenChangingCost;
        protected CheckBox cbArticleUpdateSalesPricesWhenChangingCost;
        protected Label lblSyncCurrencyArticlePrices;
        protected CheckBox cbSyncCurrencyArticlePrices;
        protected Label lblTaxFeeRateChangeArticleUpdateType;
        protected DropDownList ddlTaxFeeRateChangeArticleUpdateType;
        protected View View26;
        protected HtmlTableRow TRAccountStock;
        protected Label lblAccountStock;
        protected CheckBox cbAccountStock;
        protected HtmlTableRow TRTransactionatedWithNegativeStock;
        protected Label lblTransactionatedWithNegativeStock;
        protected CheckBox cbTransactionatedWithNegativeStock;
        protected HtmlTableRow TRCompositionDefaultStockType;
        protected Label lblCompositionDefaultStockType;
        protected DropDownList ddlCompositionDefaultStockType;
        protected Label lblQuantityNumberOfDecimals;
        protected DropDownList ddlQuantityNumberOfDecimals;
        protected View View3;
        protected wucTabView wucTVTransactions;
        protected MultiView MVTransactions;
        protected View View20;
        protected Label lblWorksWithRetemptionAtSource;
        protected CheckBox cbWorksWithRetemptionAtSource;
        protected Label lblRetemptionAtSourcePercentage;
        protected TextBox txtRetemptionAtSourcePercentage;
        protected wucNumericUpDown wucNUDRetemptionAtSourcePercentage;
        protected RequiredFieldValidator rfvRetemptionAtSourcePercentage;
        protected RegularExpressionValidator revRetemptionAtSourcePercentage;
        protected HtmlTableRow TRApplyDiscountOn;
        protected Label lblApplyDiscountOn;
        protected DropDownList ddlApplyDiscountOn;
        protected Label lblDocumentTotalsRoundingType;
        protected DropDownList ddlDocumentTotalsRoundingType;
        protected HtmlTableRow TRRoundingModeOnDocumentsWithPricesWithTaxesExcluded;
        protected Label lblRoundingModeOnDocumentsWithPricesWithTaxesExcluded;
        protected DropDownList ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded;
        protected HtmlTableRow TRRoundingModeOnDocumentsWithPricesWithTaxesIncluded;
        protected Label lblRoundingModeOnDocumentsWithPricesWithTaxesIncluded;
        protected DropDownList ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded;
        protected Label lblPriceType;
        protected DropDownList ddlPriceType;
        protected HtmlTableRow TRWarnOnMinimumStock;
        protected Label lblWarnOnMinimumStock;
        protected CheckBox cbWarnOnMinimumStock;
        protected Label lblAskTareQuantity;
        protected CheckBox cbAskTareQuantity;
        protected Label lblImportingPromotionsProcedure;
        protected DropDownList ddlImportingPromotionsProcedure;
        protected Label lblImportingTaxFeesProcedure;
        protected DropDownList ddlImportingTaxFeesProcedure;
        protected HtmlTableRow TRRequiresTaxExemptionReason;
        protected Label lblRequiresTaxExemptionReason;
        protected CheckBox cbRequiresTaxExemptionReason;
        protected Label lblPrintInformationAboutDocumentSecondPrint;
        protected CheckBox cbPrintInformationAboutDocumentSecondPrint;
        protected View View21;
        protected Label lblUseHandlingShipCosts;
        protected CheckBox cbUseHandlingShipCosts;
        protected Label lblUseTaxIncludedHandlingShipCosts;
        protected CheckBox cbUseTaxIncludedHandlingShipCosts;
        protected Label lblHandlingShipCostsAffectCostPrices;
        protected CheckBox cbHandlingShipCostsAffectCostPrices;
        protected View View4;
        protected wucTabView WucTVEntities;
        protected MultiView MVEntities;
        protected View View32;
        protected Label lblAutomaticCustomerBlocking;
        protected CheckBox cbAutomaticCustomerBlocking;
        protected Label lblAutomaticCustomerUnblock;
        protected CheckBox cbAutomaticCustomerUnblock;
        protected Label lblAllowUsingBlockedEntities;
        protected CheckBox cbAllowUsingBlockedEntities;
        protected Label lblCustomerLimitPercentage;
        protected TextBox txtCustomerLimitPercentage;
        protected wucNumericUpDown wucNUDCustomerLimitPercentageCode;
        protected RequiredFieldValidator rfvCustomerLimitPercentage;
        protected RegularExpressionValidator revCustomerLimitPercentage;
        protected Label lblCustomerPaymentConditionCode;
        protected TextBox txtCustomerPaymentConditionCode;
        protected wucHelpList wucHLCustomerPaymentConditionCode;
        protected CustomValidator cvCustomerPaymentConditionCode;
        protected Label lblCustomerPaymentConditionDesignation;
        protected HtmlTableRow TRSupplierLimitPercentage;
        protected Label lblSupplierLimitPercentage;
        protected TextBox txtSupplierLimitPercentage;
        protected wucNumericUpDown wucNUDSupplierLimitPercentage;
        protected RequiredFieldValidator rfvSupplierLimitPercentage;
        protected RegularExpressionValidator revSupplierLimitPercentage;
        protected HtmlTableRow TRSupplierPaymentConditionCode;
        protected Label lblSupplierPaymentConditionCode;
        protected TextBox txtSupplierPaymentConditionCode;
        protected wucHelpList wucHLSupplierPaymentConditionCode;
        protected CustomValidator cvSupplierPaymentConditionCode;
        protected Label lblSupplierPaymentConditionDesignation;
        protected HtmlTableRow TRMaximumEntityDiscountLevel;
        protected Label lblMaximumEntityDiscountLevel;
        protected TextBox txtMaximumEntityDiscountLevel;
        protected wucNumericUpDown WucNumericUpDown7;
        protected RequiredFieldValidator RequiredFieldValidator11;
        protected RangeValidator RangeValidator7;
        protected Label lblEntityMustHaveTaxPayerID;
        protected CheckBox cbEntityMustHaveTaxPayerID;
        protected Label lblValidateTaxPayerID;
        protected CheckBox cbValidateTaxPayerID;
        protected Label lblEmailDocumentsToEntityContentType;
        protected DropDownList ddlEmailDocumentsToEntityContentType;
        protected HtmlTableRow TREntityIdentificationLegalLimitationsWarningLevel;
        protected Label lblEntityIdentificationLegalLimitationsWarningLevel;
        protected DropDownList ddlEntityIdentificationLegalLimitationsWarningLevel;
        protected HtmlTableRow TRAllowRegularDocumentsForEntitiesWithElectronicAgreement;
        protected Label lblTRAllowRegularDocumentsForEntitiesWithElectronicAgreement;
        protected CheckBox cbAllowRegularDocumentsForEntitiesWithElectronicAgreement;
        protected Label lblEntityWarnDueDocuments;
        protected DropDownList ddlEntityWarnDueDocuments;
        protected View View37;
        protected Label lblApplyGDPR;
        protected CheckBox cbApplyGDPR;
        protected Label lblGDPRDaysValidityConsent;
        protected TextBox txtGDPRDaysValidityConsent;
        protected wucNumericUpDown wucNUDGDPRDaysValidityConsent;
        protected RequiredFieldValidator rfvGDPRDaysValidityConsent;
        protected RangeValidator rvGDPRDaysValidityConsent;
        protected View View33;
        protected Label lblBalanceAntiquity0;
        protected TextBox txtBalanceAntiquity0;
        protected wucNumericUpDown wucNUDBalanceAntiquity0;
        protected RequiredFieldValidator rfvBalanceAntiquity0;
        protected RangeValidator rvBalanceAntiquity0;
        protected Label lblBalanceAntiquity1;
        protected TextBox txtBalanceAntiquity1;
        protected wucNumericUpDown wucNUDBalanceAntiquity1;
        protected RequiredFieldValidator rfvBalanceAntiquity1;
        protected RangeValidator rvBalanceAntiquity1;
        protected Label lblBalanceAntiquity2;
        protected TextBox txtBalanceAntiquity2;
        protected wucNumericUpDown wucNUDBalanceAntiquity2;
        protected RequiredFieldValidator rfvBalanceAntiquity2;
        protected RangeValidator rvBalanceAntiquity2;
        protected Label lblBalanceAntiquity3;
        protected TextBox txtBalanceAntiquity3;
        protected wucNumericUpDown wucNUDBalanceAntiquity3;
        protected RequiredFieldValidator rfvBalanceAntiquity3;
        protected RangeValidator rvBalanceAntiquity3;
        protected Label lblBalanceAntiquity4;
        protected TextBox txtBalanceAntiquity4;
        protected wucNumericUpDown wucNUDBalanceAntiquity4;
        protected RequiredFieldValidator rfvBalanceAntiquity4;
        protected RangeValidator rvBalanceAntiquity4;
        protected View View5;
        protected HtmlTableRow TREndOfDayType;
        protected Label lblEndOfDayType;
        protected DropDownList ddlEndOfDayType;
        protected HtmlTableRow TREndOfDayReportType;
        protected Label lblEndOfDayReportType;
        protected DropDownList ddlEndOfDayReportType;
        protected HtmlTableRow TREndOfDayPrintIndividualReports;
        protected Label lblEndOfDayPrintIndividualReports;
        protected CheckBox cbEndOfDayPrintIndividualReports;
        protected Label lblMonthsToKeepDocuments;
        protected TextBox txtMonthsToKeepDocuments;
        protected wucNumericUpDown WucNUDMonthsToKeepDocuments;
        protected RequiredFieldValidator rfvMonthsToKeepDocuments;
        protected RangeValidator RangeValidator1;
        protected Label lblMonthsToKeepEmailLog;
        protected TextBox txtMonthsToKeepEmailLog;
        protected wucNumericUpDown WucNumericUpDown3;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected RangeValidator RangeValidator3;
        protected HtmlTableRow TREndOfDayRemoveOpenDocuments;
        protected Label lblEndOfDayRemoveOpenDocuments;
        protected DropDownList ddlEndOfDayRemoveOpenDocuments;
        protected View View6;
        protected wucTabView wucTVDocuments;
        protected MultiView MVDocuments;
        protected View View18;
        protected wucTabView wucTVDocumentsPOS;
        protected MultiView MVDocumentsPOS;
        protected View View34;
        protected Label lblPOScanLeaveDocumentsOpen;
        protected CheckBox cbPOScanLeaveDocumentsOpen;
        protected Label lblPOSReportTotalsByDayGlobalYearSalesTotal;
        protected CheckBox cbPOSReportTotalsByDayGlobalYearSalesTotal;
        protected Label lblPOSReportsDefaultOnlySAFTDocuments;
        protected CheckBox cbPOSReportsDefaultOnlySAFTDocuments;
        protected HtmlTableRow TRReportPrintArticleMenuContent;
        protected Label lblReportPrintArticleMenuContent;
        protected DropDownList ddlReportPrintArticleMenuContent;
        protected HtmlTableRow TRPOSAskForDiscountBeforeBill;
        protected Label lblPOSAskForDiscountBeforeBill;
        protected CheckBox cbPOSAskForDiscountBeforeBill;
        protected HtmlTableRow TRRequiresPOSRequestCancelReason;
        protected Label lblRequiresPOSRequestCancelReason;
        protected CheckBox cbRequiresPOSRequestCancelReason;
        protected Label lblRequiresPOSDocumentCancelReason;
        protected CheckBox cbRequiresPOSDocumentCancelReason;
        protected Label lblPOSDaysToReturnOfGoods;
        protected TextBox txtPOSDaysToReturnOfGoods;
        protected wucNumericUpDown WucNUDPOSDaysToReturnOfGoods;
        protected RequiredFieldValidator rfvPOSDaysToReturnOfGoods;
        protected RangeValidator rvPOSDaysToReturnOfGoods;
        protected HtmlTableRow TRRequiresOriginalDocumentToReturnOfGoods;
        protected Label lblRequiresOriginalDocumentToReturnOfGoods;
        protected CheckBox cbRequiresOriginalDocumentToReturnOfGoods;
        protected View View35;
        protected Label lblPOSPaymentValue1;
        protected TextBox txtPOSPaymentValue1;
        /// <summary>
        /// Seven fixed POS payment values, each required and pattern-checked in markup.
        /// SetEditInitialize_POSDocumentsPaymentMethods loads them from
        /// CompanySettings.POSPaymentValue1 to POSPaymentValue7 as plain text.
        /// </summary>
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue1;
        protected RegularExpressionValidator revPOSPaymentValue1;
        protected Label lblPOSPaymentValue2;
        protected TextBox txtPOSPaymentValue2;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue2;
        protected RegularExpressionValidator revPOSPaymentValue2;
        protected Label lblPOSPaymentValue3;
        protected TextBox txtPOSPaymentValue3;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue3;
        protected RegularExpressionValidator revPOSPaymentValue3;
        protected Label lblPOSPaymentValue4;
        protected TextBox txtPOSPaymentValue4;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue4;
        protected RegularExpressionValidator revPOSPaymentValue4;
        protected Label lblPOSPaymentValue5;
        protected TextBox txtPOSPaymentValue5;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue5;
        protected RegularExpressionValidator revPOSPaymentValue5;
        protected Label lblPOSPaymentValue6;
        protected TextBox txtPOSPaymentValue6;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue6;
        protected RegularExpressionValidator revPOSPaymentValue6;
        protected Label lblPOSPaymentValue7;
        protected TextBox txtPOSPaymentValue7;
        protected RequiredFieldValidator rfvGeneralConfigurationPOSPaymentValue7;
        protected RegularExpressionValidator revPOSPaymentValue7;
        protected Label lblDefaultPaymentTypeID;
        protected DropDownList ddlDefaultPaymentTypeID;
        protected View View7;
        protected Label lblRetailCanLeaveDocumentsOpen;
        protected CheckBox cbRetailCanLeaveDocumentsOpen;
        protected HtmlTableRow TRCustomerOrderWarningType;
        protected Label lblCustomerOrderWarningType;
        protected DropDownList ddlCustomerOrderWarningType;
        protected Label lblShowOnlyAuthorizedCustomerOrdersOnDocuments;
        protected CheckBox cbShowOnlyAuthorizedCustomerOrdersOnDocuments;
        protected Label lblRequiresRetailDocumentCancelReason;
        protected CheckBox cbRequiresRetailDocumentCancelReason;
        protected Label lblRetailCanUseValueDiscount;
        protected CheckBox cbRetailCanUseValueDiscount;
        protected View View8;
        protected HtmlTableRow TRSupplierOrderWarningType;
        protected Label lblSupplierOrderWarningType;
        protected DropDownList ddlSupplierOrderWarningType;
        protected Label lblUseSupplierArticleCodes;
        protected CheckBox cbUseSupplierArticleCodes;
        protected Label lblWarnChangeOnCostPrice;
        protected CheckBox cbWarnChangeOnCostPrice;
        protected Label lblWarnChangeOnCostPricePercentage;
        protected TextBox txtWarnChangeOnCostPricePercentage;
        protected wucNumericUpDown wucNUDWarnChangeOnCostPricePercentage;
        protected RequiredFieldValidator rfvWarnChangeOnCostPricePercentage;
        protected RegularExpressionValidator revWarnChangeOnCostPricePercentage;
        protected Label lblShowOnlyAuthorizedSupplierOrdersOnDocuments;
        protected CheckBox cbShowOnlyAuthorizedSupplierOrdersOnDocuments;
        protected Label lblTradeAgreementWarnUserForCurrentAgreements;
        protected CheckBox cbTradeAgreementWarnUserForCurrentAgreements;
        protected Label lblTradeAgreementWarnUserForPastAgreements;
        protected DropDownList ddlTradeAgreementWarnUserForPastAgreements;
        protected Label lblTradeAgreementLogVisualizationByUser;
        protected CheckBox cbTradeAgreementLogVisualizationByUser;
        protected Label lblSupplierDocumentsDefaultSerialNumbersEditMode;
        protected DropDownList ddlSupplierDocumentsDefaultSerialNumbersEditMode;
        protected View View29;
        protected Label lblOnlySendCustomerOrdersByEmailIfAuthorized;
        protected CheckBox cbOnlySendCustomerOrdersByEmailIfAuthorized;
        protected Label lblOnlySendSupplierOrdersByEmailIfAuthorized;
        protected CheckBox cbOnlySendSupplierOrdersByEmailIfAuthorized;
        protected Label lblInternalRequisitionAutomaticContinuousEditing;
        protected CheckBox cbInternalRequisitionAutomaticContinuousEditing;
        protected HtmlTableRow TRInternalRequisitionContinuousEditingOnlyPurchaseArticles;
        protected Label lblInternalRequisitionContinuousEditingOnlyPurchaseArticles;
        protected CheckBox cbInternalRequisitionContinuousEditingOnlyPurchaseArticles;
        protected Label lblConvertRequisitionsOnlyIfAuthorized;
        protected CheckBox cbConvertRequisitionsOnlyIfAuthorized;
        protected View View36;
        protected HtmlTableRow TRAdjustQuantitiesBasedOnDoses;
        protected Label lblAdjustQuantitiesBasedOnDoses;
        protected CheckBox cbAdjustQuantitiesBasedOnDoses;
        protected View View31;
        protected Label lblQuantityInStockWarehouse;
        protected DropDownList ddlQuantityInStockWarehouse;
        protected View View9;
        protected UpdatePanel UpdatePanel3;
        protected wucTabView wucTVEmails;
        protected MultiView MVEmails;
        protected View View16;
        protected Label lblEmailPreview;
        protected CheckBox cbEmailPreview;
        protected Label lblEmailSMTPServer;
        protected TextBox txtEmailSMTPServer;
        protected Label lblEmailFromAddress;
        protected TextBox txtEmailFromAddress;
        protected RegularExpressionValidator revEmailFromAddress;
        protected Label lblEmailCCAddress;
        protected TextBox txtEmailCCAddress;
        protected RegularExpressionValidator revEmailCCAddress;
        protected Label lblEmailBCCAddress;
        protected TextBox txtEmailBCCAddress;
        protected RegularExpressionValidator revEmailBCCAddress;
        protected Label lblEmailServerTimeout;
        protected TextBox txtEmailServerTimeout;
        protected wucNumericUpDown WucNumericUpDown4;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected RangeValidator RangeValidator4;
        protected Label lblEmailSMTPServerPort;
        protected TextBox txtEmailSMTPServerPort;
        protected wucNumericUpDown WucNumericUpDown5;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected RangeValidator RangeValidator5;
        protected Label lblEmailMessageType;
        protected DropDownList ddlEmailMessageType;
        protected Label lblEmailSMTPEnableSSL;
        protected CheckBox cbEmailSMTPEnableSSL;
        protected Label lblEmailSMTPRequiresAuthentication;
        protected CheckBox cbEmailSMTPRequiresAuthentication;
        protected Label lblEmailSMTPAuthenticationUserName;
        protected TextBox txtEmailSMTPAuthenticationUserName;
        protected Label lblEmailSMTPAuthenticationPassword;
        /// <summary>
        /// This box never receives the stored password. SetEditInitializeValues_Emails puts
        /// Globals.PasswordClearText here when a password is stored, and an empty string when none
        /// is.
        /// </summary>
        protected TextBox txtEmailSMTPAuthenticationPassword;
        protected CheckBox cbtEmailSMTPAuthenticationRemovePassword;
        protected Label lblRemovePassword;
        protected View View12;
        protected Label lblTextsSendDocumentEmailSubject;
        protected TextBox txtTextsSendDocumentEmailSubject;
        protected Label lblTextsSendDocumentEmailBody;
        protected TextBox txtTextsSendDocumentEmailBody;
        protected HtmlTableRow TRSendDocumentEmailMacros;
        protected Label lblTextsSendDocumentEmailMacros;
        protected Panel panelTextsSendDocumentEmailMacros;
        protected View View10;
        protected UpdatePanel UpdatePanel2;
        protected wucTabView wucTVLetters;
        protected MultiView MVLetters;
        protected View View11;
        protected Label lblTextsLetterLiquidateDocumentsSubject;
        protected TextBox txtTextsLetterLiquidateDocumentsSubject;
        protected Label lblTextsLetterLiquidateDocumentsBody;
        protected TextBox txtTextsLetterLiquidateDocumentsBody;
        protected HtmlTableRow TRLetterLiquidateDocumentsMacros;
        protected Label lblTextsLetterLiquidateDocumentsMacros;
        protected Panel panelTextsMacrosLetterLiquidateDocuments;
        protected View View13;
        protected Label lblTextsLetterDocumentsNotLiquidatedSubject;
        protected TextBox txtTextsLetterDocumentsNotLiquidatedSubject;
        protected Label lblTextsLetterDocumentsNotLiquidatedBody;
        protected TextBox txtTextsLetterDocumentsNotLiquidatedBody;
        protected HtmlTableRow TRLetterDocumentsNotLiquidatedMacros;
        protected Label lblTextsLetterDocumentsNotLiquidatedMacros;
        protected Panel panelTextsMacrosLetterDocumentsNotLiquidated;
        protected View View14;
        protected Label lblTextsLetterGenericForCustomersSubject;
        protected TextBox txtTextsLetterGenericForCustomersSubject;
        protected Label lblTextsLetterGenericForCustomersBody;
        protected TextBox txtTextsLetterGenericForCustomersBody;
        protected HtmlTableRow TRLetterGenericForCustomersMacros;
        protected Label lblTextsLetterGenericForCustomersMacros;
        protected Panel panelTextsMacrosGenericForCustomers;
        protected View View15;
        protected Label lblTextsLetterGenericForSuppliersSubject;
        protected TextBox txtTextsLetterGenericForSuppliersSubject;
        protected Label lblTextsLetterGenericForSuppliersBody;
        protected TextBox txtTextsLetterGenericForSuppliersBody;
        protected HtmlTableRow TRLetterGenericForSuppliersMacros;
        protected Label lblTextsLetterGenericForSuppliersMacros;
        protected Panel panelTextsMacrosGenericForSuppliers;
        protected View View30;
        protected Label lblTableNumbersSharedInAllServiceZones;
        protected CheckBox cbTableNumbersSharedInAllServiceZones;
        protected HtmlTableRow TRPMSInterface;
        protected Label lblPMSInterface;
        protected DropDownList ddlPMSInterface;
        protected HtmlTableRow TRNewRequestState;
        protected Label lblNewRequestState;
        protected DropDownList ddlNewRequestState;
        protected HtmlTableRow TRAfterPaymentState;
        protected Label lblAfterPaymentState;
        protected DropDownList ddlAfterPaymentState;
        protected View View17;
        protected UpdatePanel UpdatePanel4;
        protected wucTabView WucTVMisc;
        protected MultiView MVMisc;
        protected View View22;
        protected Label lblUndefinedTerminalConfigurationAccess;
        protected DropDownList ddlUndefinedTerminalConfigurationAccess;
        protected HtmlTableRow TRDaysToKeepTemporaryFiles;
        protected Label lblDaysToKeepTemporaryFiles;
        protected TextBox txtDaysToKeepTemporaryFiles;
        protected wucNumericUpDown wucNUDDaysToKeepTemporaryFiles;
        protected RequiredFieldValidator rfvDaysToKeepTemporaryFiles;
        protected RangeValidator rvDaysToKeepTemporaryFiles;
        protected View View24;
        protected Label lblDashboardIsActive;
        protected Label lblDashboardRefreshIntervalInMinutes;
        protected Label lblDashboardChartName1;
        protected Label lblDashboardChartType1;
        /// <summary>
        /// Six dashboard rows, numbered 1 to 6. Each has an active check box and a refresh interval
        /// in minutes. SetEditInitializeValues_Misc fills them from the '@'-separated
        /// GeneralConfiguration.DashboardsLists string, which holds four fields per chart.
        /// </summary>
        protected CheckBox cbDashboardIsActive1;
        protected TextBox txtDashboardRefreshIntervalInMinutes1;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes1;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes1;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes1;
        protected Label lblDashboardChartName2;
        protected Label lblDashboardChartType2;
        protected CheckBox cbDashboardIsActive2;
        protected TextBox txtDashboardRefreshIntervalInMinutes2;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes2;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes2;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes2;
        protected Label lblDashboardChartName3;
        protected Label lblDashboardChartType3;
        protected CheckBox cbDashboardIsActive3;
        protected TextBox txtDashboardRefreshIntervalInMinutes3;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes3;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes3;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes3;
        protected Label lblDashboardChartName4;
        protected Label lblDashboardChartType4;
        protected CheckBox cbDashboardIsActive4;
        protected TextBox txtDashboardRefreshIntervalInMinutes4;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes4;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes4;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes4;
        protected Label lblDashboardChartName5;
        protected Label lblDashboardChartType5;
        protected CheckBox cbDashboardIsActive5;
        protected TextBox txtDashboardRefreshIntervalInMinutes5;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes5;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes5;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes5;
        protected Label lblDashboardChartName6;
        protected Label lblDashboardChartType6;
        protected CheckBox cbDashboardIsActive6;
        protected TextBox txtDashboardRefreshIntervalInMinutes6;
        protected wucNumericUpDown WucNUDDashboardRefreshIntervalInMinutes6;
        protected RequiredFieldValidator rfvDashboardRefreshIntervalInMinutes6;
        protected RangeValidator rvDashboardRefreshIntervalInMinutes6;
        protected View View23;
        protected HtmlTableRow TRWarningTypeForTAComercialEmailToReportWarningsNotWorking;
        protected Label lblWarningTypeForTAComercialEmailToReportWarningsNotWorking;
        protected DropDownList ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking;
        protected HtmlTableRow TRWarningTypeForTAAutomaticCommunicationStopped;
        protected Label lblWarningTypeForTAAutomaticCommunicationStopped;
        protected DropDownList ddlWarningTypeForTAAutomaticCommunicationStopped;
        protected Label lblWarningTypeForSettlementsToProcess;
        protected DropDownList ddlWarningTypeForSettlementsToProcess;
        protected HtmlTableRow TRWarningTypeForSAFTFileToSend;
        protected Label lblWarningTypeForSAFTFileToSend;
        protected DropDownList ddlWarningTypeForSAFTFileToSend;
        protected Label lblWarningTypeForWorkingDateDifferentFromSystemDate;
        protected DropDownList ddlWarningTypeForWorkingDateDifferentFromSystemDate;
        protected Label lblWarningTypeForLastDatabaseBackupDate;
        protected DropDownList ddlWarningTypeForLastDatabaseBackupDate;
        protected HtmlTableRow TRWarningTypeForCapeVerdeCheckContingencyRequiringReason;
        protected Label lblWarningTypeForCapeVerdeCheckContingencyRequiringReason;
        protected DropDownList ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason;
        protected View View28;
        protected Label lblCustomContentUsedInCustomerDocuments;
        protected TextBox txtCustomContentUsedInCustomerDocuments;
        /// <summary>
        /// Each image button opens a report preview of the custom content typed in the text box
        /// beside it. The four click handlers at the end of the class build the report URL for
        /// customer documents, customer orders, supplier documents and supplier orders.
        /// </summary>
        protected ImageButton ibCustomContentUsedInCustomerDocuments;
        protected Label lblCustomContentUsedInCustomerOrders;
        protected TextBox txtCustomContentUsedInCustomerOrders;
        protected ImageButton ibCustomContentUsedInCustomerOrders;
        protected Label lblCustomContentUsedInSupplierDocuments;
        protected TextBox txtCustomContentUsedInSupplierDocuments;
        protected ImageButton ibCustomContentUsedInSupplierDocuments;
        protected Label lblCustomContentUsedInSupplierOrders;
        protected TextBox txtCustomContentUsedInSupplierOrders;
        protected ImageButton ibCustomContentUsedInSupplierOrders;
        protected View View46;
        protected Label lblPOSTipDesignationText;
        protected TextBox txtPOSTipDesignationText;
        protected HtmlTableRow TRPOSTipExportArticleCode;
        protected Label lblPOSTipExportArticleCode;
        protected TextBox txtPOSTipExportArticleCode;
        protected wucHelpList wucHLPOSTipExportArticleCode;
        protected CustomValidator cvPOSTipExportArticleCode;
        protected Label lblPOSTipExportArticleDesignation;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;
        /// <summary>
        /// Link buttons that answer confirmation prompts. The tax payer pair decide what goes into
        /// HfContent_Application before the save runs. The retention pair decide whether the save
        /// also writes the entity configuration through
        /// ApplyNewRetemptionAtSourcePercentageToEntities.
        /// </summary>
        protected LinkButton lbConfirmAndChangeTaxPayerID;
        protected LinkButton lbConfirmButDontChangeTaxPayerID;
        protected LinkButton lbConfirmApplyNewRetemptionAtSourcePercentageToEntities;
        protected LinkButton lbDontApplyNewRetemptionAtSourcePercentageToEntities;
        protected HiddenField hfContent;

        #endregion

        #region Ovverided Methods

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All loading steps share one try block. An error in the access checks, the list
            // binding or the value loading therefore reaches the catch below, which marks the
            // postback as failed and lets DisplayCustomExceptions decide whether to show it or
            // rethrow it.
            try
            {

                // Either of the two conditions here is enough to turn view access off: the
                // administration module is disabled, or the user's group has no BackOffice module
                // grant. The rest of Page_Load still runs after view access is cleared.
                if (!Globals.Modules.Administration)
                    this.AccessChecks.HaveView = false;

                // An empty array from ListByIDGroupIDModule for the current user, group and
                // BackOffice module is read as "no grant". Any non-empty result leaves the view
                // flag as the base page set it.
                if (Database.Procedures.UserGroupModuleEntity.ListByIDGroupIDModule(Globals.UserInfo.UserID, Globals.UserInfo.GroupID, ModulesAll.BackOffice).Length == 0)
                    this.AccessChecks.HaveView = false;

                // The working date is read from system settings on every request. Only the
                // first-request Work Day initializer receives it.
                DateTime workingData = Database.Procedures.SystemSettings.GetWorkingDate(Database.GenericConfigurationConnection.DatabaseConnection);

                #region Generic Visualizations

                // Items are bound only on the first request. On postbacks the lists come back with
                // their items and selections from view state, so running the item-adding helpers
                // again would work on lists that are already filled.
                if (!IsPostBack)
                {

                    // Each currency list starts with the DefaultAllValue and DefaultAllText
                    // placeholder. GetCurrency turns that value into a placeholder Currency object
                    // when no stored currency has that code and null is not allowed.
                    CommonFunctions.DDLBindItemFixedValue(ddlLocalCurrency, CommonFunctions.DefaultAllValue, CommonFunctions.DefaultAllText);
                    // The same currency query runs once per list, four times in all. Rows are
                    // sorted on LocalCurrency in descending order, so rows with the larger value
                    // come first. Each item uses the code as its value and shows code and
                    // designation, so a currency with code "EUR" and designation "Euro" appears as
                    // "EUR - Euro" with the value "EUR".
                    foreach (Currency row in Currency.List(CommonFunctions.DefaultID, null, null, null, null, null, false).OrderByDescending(x => x.LocalCurrency).ToArray())
                        CommonFunctions.DDLBindItem(ddlLocalCurrency, row.CurrencyCode, row.CurrencyCode + " - " + row.Designation);

                    CommonFunctions.DDLBindItemFixedValue(ddlTriangulationCurrency, CommonFunctions.DefaultAllValue, CommonFunctions.DefaultAllText);
                    foreach (Currency row in Currency.List(CommonFunctions.DefaultID, null, null, null, null, null, false).OrderByDescending(x => x.LocalCurrency).ToArray())
                        CommonFunctions.DDLBindItem(ddlTriangulationCurrency, row.CurrencyCode, row.CurrencyCode + " - " + row.Designation);

                    CommonFunctions.DDLBindItemFixedValue(ddlTotals1Currency, CommonFunctions.DefaultAllValue, CommonFunctions.DefaultAllText);
                    foreach (Currency row in Currency.List(CommonFunctions.DefaultID, null, null, null, null, null, false).OrderByDescending(x => x.LocalCurrency).ToArray())
                        CommonFunctions.DDLBindItem(ddlTotals1Currency, row.CurrencyCode, row.CurrencyCode + " - " + row.Designation);

                    CommonFunctions.DDLBindItemFixedValue(ddlTotals2Currency, CommonFunctions.DefaultAllValue, CommonFunctions.DefaultAllText);
                    foreach (Currency row in Currency.List(CommonFunctions.DefaultID, null, null, null, null, null, false).OrderByDescending(x => x.LocalCurrency).ToArray())
                        CommonFunctions.DDLBindItem(ddlTotals2Currency, row.CurrencyCode, row.CurrencyCode + " - " + row.Designation);

                    // The SEPA list starts with an item whose value and text are both empty. A
                    // stored empty SEPAFileFormat therefore selects this blank item in
                    // SetEditInitializeValues_Company.
                    CommonFunctions.DDLBindItem(ddlSEPAFileFormat, "", "");
                    foreach (SEPAFileFormat rowS in SEPAFileFormat.List("", null, null))
                        CommonFunctions.DDLBindItem(ddlSEPAFileFormat, rowS.ID, (((SEPAFileFormat)rowS).Designation));

                    CommonFunctions.DDLBindItemFixedValue(ddlSAFTLocation, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    foreach (SAFTLocation row in SAFTLocation.List(CommonFunctions.DefaultIntValue, null))
                        CommonFunctions.DDLBindItem(ddlSAFTLocation, row.SAFTLocationCode, row.SAFTLocationCode);

                    // Item values are ArticleFamilyUsageType IDs. SetEditValidateValues_Articles
                    // converts the selected value to an int and compares it with each article
                    // family's UsageTypeLevel.
                    CommonFunctions.DDLBindItemFixedValue(ddlMaximumSubFamilyLevel, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    foreach (ArticleFamilyUsageType row in ArticleFamilyUsageType.List(null))
                        CommonFunctions.DDLBindItem(ddlMaximumSubFamilyLevel, row.ID, row.Designation);

                    // The placeholder here has an empty value and DefaultNoneText. An empty
                    // DefaultPaymentTypeID in company settings therefore selects "none" instead of
                    // failing to match an item.
                    CommonFunctions.DDLBindItemFixedValue(ddlDefaultPaymentTypeID, "", CommonFunctions.DefaultNoneText);
                    foreach (PaymentType row in PaymentType.List(CommonFunctions.DefaultID, null, null))
                        CommonFunctions.DDLBindItem(ddlDefaultPaymentTypeID, row.ID, row.Designation);

                    // From here on, most lists pair a DefaultIntValue placeholder with items from
                    // DDLBindDesignationList, keyed by a TXType entry. The initializers select
                    // items by the stored integer's ToString(), so the stored numbers must match
                    // the item values bound here for a selection to apply.
                    CommonFunctions.DDLBindItemFixedValue(ddlInventoryListOrder, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlInventoryListOrder, CommonFunctions.TXType.GeneralConfigurationInventoryListOrder);

                    CommonFunctions.DDLBindItemFixedValue(ddlEndOfDayType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    // End-of-day types and end-of-day report types come from their own entity
                    // lists, not from a designation list. Each item uses the type ID as its value.
                    EndOfDayType[] endOfDayTypes = EndOfDayType.List();
                    foreach (EndOfDayType tmpType in endOfDayTypes)
                        CommonFunctions.DDLBindItem(ddlEndOfDayType, tmpType.ID, tmpType.Designation);

                    CommonFunctions.DDLBindItemFixedValue(ddlEndOfDayReportType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    EndOfDayReportType[] endOfDayReportTypes = EndOfDayReportType.List();
                    foreach (EndOfDayReportType tmpType in endOfDayReportTypes)
                        CommonFunctions.DDLBindItem(ddlEndOfDayReportType, tmpType.ID, tmpType.Designation);

                    CommonFunctions.DDLBindItemFixedValue(ddlEndOfDayRemoveOpenDocuments, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlEndOfDayRemoveOpenDocuments, CommonFunctions.TXType.GeneralConfigurationEndOfDayRemoveOpenDocuments);

                    CommonFunctions.DDLBindItemFixedValue(ddlInventoryEditMode, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlInventoryEditMode, CommonFunctions.TXType.GeneralConfigurationInventoryEditMode);

                    CommonFunctions.DDLBindItemFixedValue(ddlSalePriceCalculationRule, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlSalePriceCalculationRule, CommonFunctions.TXType.GeneralConfigurationSalePriceCalculationRule);

                    CommonFunctions.DDLBindItemFixedValue(ddlAverageCostPriceCalculationRule, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlAverageCostPriceCalculationRule, CommonFunctions.TXType.GeneralConfigurationAverageCostPriceCalculationRule);

                    CommonFunctions.DDLBindItemFixedValue(ddlCompositionPriceCostCalculationType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlCompositionPriceCostCalculationType, CommonFunctions.TXType.GeneralConfigurationCompositionPriceCostCalculationType);

                    CommonFunctions.DDLBindItemFixedValue(ddlCompositionSalePriceType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlCompositionSalePriceType, CommonFunctions.TXType.GeneralConfigurationCompositionSalePriceType);

                    CommonFunctions.DDLBindItemFixedValue(ddlCompositionUpdateProductPricesType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlCompositionUpdateProductPricesType, CommonFunctions.TXType.GeneralConfigurationCompositionUpdateProductPricesType);

                    CommonFunctions.DDLBindItemFixedValue(ddlCompositionDefaultStockType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlCompositionDefaultStockType, CommonFunctions.TXType.GeneralConfigurationCompositionDefaultStockType);

                    CommonFunctions.DDLBindItemFixedValue(ddlDecimalDigitsOnCalculations, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlDecimalDigitsOnCalculations, CommonFunctions.TXType.GeneralConfigurationCalculationsDecimalDigits);

                    CommonFunctions.DDLBindItemFixedValue(ddlApplyDiscountOn, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlApplyDiscountOn, CommonFunctions.TXType.GeneralConfigurationApplyDiscountOn);

                    CommonFunctions.DDLBindItemFixedValue(ddlDocumentTotalsRoundingType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlDocumentTotalsRoundingType, CommonFunctions.TXType.GeneralConfigurationDocumentTotalsRoundingType);

                    CommonFunctions.DDLBindItemFixedValue(ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded, CommonFunctions.TXType.GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesExcluded);

                    CommonFunctions.DDLBindItemFixedValue(ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded, CommonFunctions.TXType.GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesIncluded);

                    CommonFunctions.DDLBindItemFixedValue(ddlPriceType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlPriceType, CommonFunctions.TXType.GeneralConfigurationPriceType);

                    CommonFunctions.DDLBindItemFixedValue(ddlImportingPromotionsProcedure, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlImportingPromotionsProcedure, CommonFunctions.TXType.GeneralConfigurationImportingPromotionsProcedure);

                    CommonFunctions.DDLBindItemFixedValue(ddlImportingTaxFeesProcedure, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlImportingTaxFeesProcedure, CommonFunctions.TXType.GeneralConfigurationImportingTaxFeesProcedure);

                    CommonFunctions.DDLBindItemFixedValue(ddlEmailDocumentsToEntityContentType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlEmailDocumentsToEntityContentType, CommonFunctions.TXType.GeneralConfigurationEmailDocumentsToEntityContentType);

                    CommonFunctions.DDLBindItemFixedValue(ddlEmailMessageType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlEmailMessageType, CommonFunctions.TXType.GeneralConfigurationEmailMessageType);

                    CommonFunctions.DDLBindItemFixedValue(ddlTaxFeeRateChangeArticleUpdateType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlTaxFeeRateChangeArticleUpdateType, CommonFunctions.TXType.GeneralConfigurationTaxFeeRateChangeArticleUpdateType);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForWorkingDateDifferentFromSystemDate, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForWorkingDateDifferentFromSystemDate, CommonFunctions.TXType.GeneralConfigurationWarningTypeForWorkingDateDifferentFromSystemDate);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForLastDatabaseBackupDate, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForLastDatabaseBackupDate, CommonFunctions.TXType.GeneralConfigurationWarningTypeForLastDatabaseBackupDate);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking, CommonFunctions.TXType.GeneralConfigurationWarningTypeForTAComercialEmailToReportWarningsNotWorking);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForTAAutomaticCommunicationStopped, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForTAAutomaticCommunicationStopped, CommonFunctions.TXType.GeneralConfigurationWarningTypeForTAAutomaticCommunicationStopped);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForSettlementsToProcess, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForSettlementsToProcess, CommonFunctions.TXType.GeneralConfigurationWarningTypeForSettlementsToProcess);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForSAFTFileToSend, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForSAFTFileToSend, CommonFunctions.TXType.GeneralConfigurationWarningTypeForSAFTFileToSend);

                    CommonFunctions.DDLBindItemFixedValue(ddlCustomerOrderWarningType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlCustomerOrderWarningType, CommonFunctions.TXType.GeneralConfigurationCustomerOrderWarningType);

                    CommonFunctions.DDLBindItemFixedValue(ddlSupplierOrderWarningType, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlSupplierOrderWarningType, CommonFunctions.TXType.GeneralConfigurationSupplierOrderWarningType);

                    CommonFunctions.DDLBindItemFixedValue(ddlTradeAgreementWarnUserForPastAgreements, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlTradeAgreementWarnUserForPastAgreements, CommonFunctions.TXType.GeneralConfigurationTradeAgreementWarnUserForPastAgreements);

                    CommonFunctions.DDLBindItemFixedValue(ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason, CommonFunctions.TXType.GeneralConfigurationWarningTypeForCapeVerdeCheckContingencyRequiringReason);
                    
                    CommonFunctions.DDLBindItemFixedValue(ddlReportPrintArticleMenuContent, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlReportPrintArticleMenuContent, CommonFunctions.TXType.GeneralConfigurationReportPrintArticleMenuContent);

                    CommonFunctions.DDLBindItemFixedValue(ddlUndefinedTerminalConfigurationAccess, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlUndefinedTerminalConfigurationAccess, CommonFunctions.TXType.GeneralConfigurationUndefinedTerminalConfigurationAccess);

                    CommonFunctions.DDLBindItemFixedValue(ddlSupplierDocumentsDefaultSerialNumbersEditMode, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlSupplierDocumentsDefaultSerialNumbersEditMode, CommonFunctions.TXType.GeneralConfigurationSupplierDocumentsDefaultSerialNumbersEditMode);

                    CommonFunctions.DDLBindItemFixedValue(ddlPMSInterface, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlPMSInterface, CommonFunctions.TXType.GeneralConfigurationPMSInterface);

                    CommonFunctions.DDLBindItemFixedValue(ddlNewRequestState, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlNewRequestState, CommonFunctions.TXType.GeneralConfigurationNewRequestState);

                    CommonFunctions.DDLBindItemFixedValue(ddlAfterPaymentState, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlAfterPaymentState, CommonFunctions.TXType.GeneralConfigurationAfterPaymentState);

                    CommonFunctions.DDLBindItemFixedValue(ddlEntityWarnDueDocuments, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlEntityWarnDueDocuments, CommonFunctions.TXType.GeneralConfigurationEntityWarnDueDocuments);

                    CommonFunctions.DDLBindItemFixedValue(ddlQuantityInStockWarehouse, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    // Warehouses are bound by a dedicated helper after the placeholder.
                    // SetEditInitializeValues_Documents selects the stored
                    // QuantityInStockWarehouse by its text form.
                    CommonFunctions.DDLBindWarehouses(ddlQuantityInStockWarehouse);

                    CommonFunctions.DDLBindItemFixedValue(ddlEntityIdentificationLegalLimitationsWarningLevel, CommonFunctions.DefaultIntValue, CommonFunctions.DefaultAllText);
                    CommonFunctions.DDLBindDesignationList(ddlEntityIdentificationLegalLimitationsWarningLevel, CommonFunctions.TXType.GeneralConfigurationEntityIdentificationLegalLimitationsWarningLevel);
                }

                #endregion


                #region Company

                // Every tab follows the same pattern. Stored values are copied into the controls
                // only on the first request, so a postback keeps what the user typed. The
                // SetEditAccess call after each block runs on every request, postbacks included.
                if (!IsPostBack)
                {
                    SetEditInitializeValues_Company();
                    // SAF-T visualization is set once, after the company and system settings
                    // values are already in their controls.
                    SetSAFTVisualization();
                }
                SetEditAccess_Company();

                #endregion

                #region Articles

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Articles();
                }
                SetEditAccess_Articles();

                #endregion


                #region Transactions

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Transactions();
                }
                SetEditAccess_Transactions();

                #endregion


                #region Entities

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Entities();
                }
                SetEditAccess_Entities();

                #endregion


                #region Work Day

                if (!IsPostBack)
                {
                    // The working date read at the top of Page_Load is handed to the Work Day
                    // initializer.
                    SetEditInitializeValues_WorkDay(workingData);
                }
                SetEditAccess_WorkDay();

                #endregion


                #region Documents

                if (!IsPostBack)
                {
                    // The Documents tab loads from three calls: general configuration for the
                    // document options, and then company settings twice, once for the POS payment
                    // values and once for the POS working-mode options.
                    SetEditInitializeValues_Documents();
                    SetEditInitialize_POSDocumentsPaymentMethods();
                    SetEditInitializePOSDocumentsPaymentsGeneralEditing();
                }
                SetEditAccess_Documents();

                #endregion


                #region E-Mails

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Emails();
                }
                SetEditAccess_Emails();

                #endregion

                #region Letters

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Letters();
                }
                SetEditAccess_Letters();

                #endregion


                #region Misc

                if (!IsPostBack)
                {
                    SetEditInitializeValues_Misc();
                }
                SetEditAccess_Misc();

                #endregion

                #region InterfacingSoftware

                // The PMS interface row shows only when the generic configuration connection's
                // SOFTINTERFACE parameter equals the application code constant tested here. A
                // missing parameter counts as no match. The two request-state rows are made
                // visible only in the matching branch, and the other branch leaves their
                // visibility unchanged.
                if (Database.GenericConfigurationConnection.DatabaseConnection.DefinedParameters["SOFTINTERFACE"] == null || Database.GenericConfigurationConnection.DatabaseConnection.DefinedParameters["SOFTINTERFACE"] != CommonConstants.APP_CODE_Klarna)
                {
                    TRPMSInterface.Visible = false;
        
                }
                else
                {
                    TRPMSInterface.Visible = true;
                    TRNewRequestState.Visible = true;
                    TRAfterPaymentState.Visible = true;
                }

                #endregion
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                // The request is marked as failed before reporting. The exception is shown in
                // wucMessagePanel1 when DisplayCustomExceptions handles it, and thrown again when
                // it returns false. Every click handler in the class repeats this pattern.
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        #endregion
        
        #region Events Handlers

        /// <summary>
        /// Handles the Click event of the wucButtonConfirm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void wucButtonConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Without edit rights the click does nothing, and no message is shown.
                if (AccessChecks.HaveEdit)
                {
                    // Clearing both hidden fields starts a fresh confirmation round. With
                    // HfContent_Application empty, a non-empty tax payer ID on the company general
                    // tab makes validation record a value and stop the save, instead of saving at
                    // once.
                    HfContent_Application.Value = "";
                    HfContent_Entity.Value = "";
                    this.EditView();
                    // The tab controls are marked as visited after the save attempt, whether
                    // EditView saved or failed validation. When EditView redirects after a
                    // rolled-back transaction, the redirect aborts the thread, so these calls
                    // never run.
                    WucTVCompany.SetAllViewVisited();
                    WucTVArticles.SetAllViewVisited();
                    wucTVTransactions.SetAllViewVisited();
                    WucTVEntities.SetAllViewVisited();
                    wucTVEmails.SetAllViewVisited();
                    wucTVLetters.SetAllViewVisited();
                    WucTVMisc.SetAllViewVisited();
                    wucTVDocuments.SetAllViewVisited();
                    wucTVDocumentsPOS.SetAllViewVisited();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        /// <summary>
        /// Handles the Click event of the wucButtonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void wucButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.AccessChecks.HaveEdit)
                {

                    // ResetView comes from the base page. The confirmation fields are cleared
                    // after it, and a startup script calls the client function SetContentHidden
                    // with an empty string, so the next confirmation starts from scratch on both
                    // server and client.
                    this.ResetView();

                    HfContent_Application.Value = "";
                    HfContent_Entity.Value = "";
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "setContentHidden", "SetContentHidden('');", true);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        /// <summary>
        /// Answers the tax payer ID prompt by saving with HfContent_Application cleared. Unlike the
        /// main confirm button, it leaves HfContent_Entity as posted and does not mark the tabs as
        /// visited.
        /// </summary>
        protected void lbConfirmAndChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            try
            {
                if (AccessChecks.HaveEdit)
                {
                    HfContent_Application.Value = "";

                    this.EditView();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        /// <summary>
        /// Answers the tax payer ID prompt by storing "-1" before saving. Any non-empty value lets
        /// SetEditValidateValues_Company skip its confirmation stop, so the save goes ahead when
        /// the other checks pass.
        /// </summary>
        protected void lbConfirmButDontChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            try
            {
                if (AccessChecks.HaveEdit)
                {
                    HfContent_Application.Value = "-1";

                    this.EditView();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        /// <summary>
        /// Runs the alternative save, which also writes the entity configuration through
        /// SetEditValuesEntityGeneralConfiguration after the general configuration.
        /// </summary>
        protected void lbConfirmApplyNewRetemptionAtSourcePercentageToEntities_Click(object sender, EventArgs e)
        {
            try
            {
                if (AccessChecks.HaveEdit)
                {
                    this.ApplyNewRetemptionAtSourcePercentageToEntities();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        /// <summary>
        /// Declines applying the retention percentage to entities. It runs a plain EditView save
        /// and leaves both hidden fields as posted.
        /// </summary>
        protected void lbDontApplyNewRetemptionAtSourcePercentageToEntities_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.AccessChecks.HaveEdit)
                {
                    this.EditView();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing since this is caused by the Response.Redirect

            }
            catch (Exception exc)
            {
                PageHavePostBackError = true;

                if (!CommonFunctions.DisplayCustomExceptions(exc, this.wucMessagePanel1))
                    throw exc;
            }
        }

        #endregion


        #region Methods

        #region Edit

        /// <summary>
        /// Executes the edit action.
        /// </summary>
        private void EditView()
        {
            ProcedureAuthorizationPermission procedureAuthorizationPermission;

            try
            {
                // Validation covers only the tab on screen. When it fails, the else branch below
                // picks a field on that tab to focus, and nothing is written.
                if (this.SetEditValidateValues())
                {
                    // Resolved before the company settings object is filled. The selected value is
                    // uppercased here and again inside GetCurrency, so the lookup uses the
                    // uppercase code either way.
                    this.localCurrency = (this.PageIsValid) ? GetCurrency(ddlLocalCurrency.SelectedValue.ToUpper(), false) : null;

                    // A new CompanySettings object is filled from the controls and passed by
                    // reference. When Edit returns false, no other settings are written, and the
                    // error branch shows the GENERALCONFIG message.
                    Peltetor4GlobalRepository.CompanySettings companySettings = new CompanySettings();

                    this.SetEditValuesCompanySettings(ref companySettings);

                    if (Database.Procedures.CompanySettings.Edit(companySettings))
                    {
                        // System settings and then general configuration are written only after
                        // the company write succeeded, and in this order.
                        this.SetEditValuesSystemSettings();

                        this.SetEditValuesGeneralConfiguration();

                        // Cleared so that the next confirmation starts a new tax payer ID round.
                        // GetApplicationSettings runs only after all three writes.
                        HfContent_Application.Value = "";

                        GetApplicationSettings();

                        // Every key of the permission record is CommonConstants.NONE except
                        // OperationKey, which names the general configuration edit operation. The
                        // record is passed with false and the localized operation name to
                        // ValidateProcedureAuthorizationPermission.
                        procedureAuthorizationPermission = new ProcedureAuthorizationPermission();
                        procedureAuthorizationPermission.OperationKey = CommonConstants.GENERALCONFIGEDIT;
                        procedureAuthorizationPermission.EntityType = CommonConstants.NONE;
                        procedureAuthorizationPermission.EntityCodeKey = CommonConstants.NONE;
                        procedureAuthorizationPermission.EntityCode = CommonConstants.NONE;
                        procedureAuthorizationPermission.DocumentSeriesKey = CommonConstants.NONE;
                        procedureAuthorizationPermission.DocumentSeries = CommonConstants.NONE;
                        procedureAuthorizationPermission.DocumentTypeKey = CommonConstants.NONE;
                        procedureAuthorizationPermission.DocumentType = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey1Key = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey1 = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey2Key = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey2 = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey3Key = CommonConstants.NONE;
                        procedureAuthorizationPermission.SupplementaryKey3 = CommonConstants.NONE;
                        CommonFunctions.ValidateProcedureAuthorizationPermission(false, procedureAuthorizationPermission, Language.GetMessage(CommonFunctions.TXType.MessageTagConstants, CommonConstants.GENERALCONFIGEDIT));

                        // All tabs except Work Day are reloaded from the database, so the controls
                        // show what was actually stored. The Work Day controls keep the values
                        // that were posted.
                        SetEditInitializeValues_Company();
                        SetEditInitializeValues_Articles();
                        SetEditInitializeValues_Transactions();
                        SetEditInitializeValues_Entities();
                        SetEditInitializeValues_Documents();
                        SetEditInitialize_POSDocumentsPaymentMethods();
                        SetEditInitializePOSDocumentsPaymentsGeneralEditing();
                        SetEditInitializeValues_Emails();
                        SetEditInitializeValues_Letters();
                        SetEditInitializeValues_Misc();
                    }
                    else
                    {
                        // Focus goes to a hard-coded client element ID. It matches the rendered
                        // element only while the control hierarchy that produces that ID stays as
                        // it is.
                        HfFocusElementID.Value = "ctl00_CPBody_wucTVMain_HLTabMain0";

                        WebUIBase.Messages.PresentMessage(ref this.wucMessagePanel1, WebUIBase.Messages.Type.ERROR, Language.GetMessage(CommonFunctions.TXType.MessageTagConstants, CommonConstants.GENERALCONFIG));
                    }
                }
                else
                {
                    // Picks a field to focus on the tab the user is viewing, replacing the
                    // view-level focus that SetEditValidateValues stored. For example, a failure
                    // on the Company tab's MVCompany view 1 focuses the local currency list. When
                    // no branch matches, the toolbar confirm button gets focus.
                    if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 0 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYGENERAL)
                    {
                        HfFocusElementID.Value = txtComercialDesignation.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 0 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYSAFT)
                    {
                        HfFocusElementID.Value = ddlSAFTLocation.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 0 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYBANKING)
                    {
                        HfFocusElementID.Value = txtIBAN.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 1 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYFORMOFTREATMENT)
                    {
                        HfFocusElementID.Value = ddlLocalCurrency.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 0 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESGENERAL)
                    {
                        HfFocusElementID.Value = ddlDigitsOfDimensionAttributes.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 1 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESPRICES)
                    {
                        HfFocusElementID.Value = ddlVisibleSalePrices.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 2 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESSTOCKSMOVEMENTS)
                    {
                        HfFocusElementID.Value = ddlQuantityNumberOfDecimals.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 2 && MVTransactions.ActiveViewIndex == 0 && wucTVTransactions.ActiveView == CommonConstants.GENERALCONFIGTRANSACTIONSTAXESTABLE)
                    {
                        HfFocusElementID.Value = txtRetemptionAtSourcePercentage.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 2 && MVTransactions.ActiveViewIndex == 1 && wucTVTransactions.ActiveView == CommonConstants.GENERALCONFIGTRANSACTIONSTAXESOVERALL)
                    {
                        HfFocusElementID.Value = ddlApplyDiscountOn.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 2 && MVTransactions.ActiveViewIndex == 2 && wucTVTransactions.ActiveView == CommonConstants.GENERALCONFIGTRANSACTIONSHANDLINGSHIPCOSTS)
                    {
                        HfFocusElementID.Value = cbUseHandlingShipCosts.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 0 && WucTVEntities.ActiveView == CommonConstants.GENERALCONFIGENTITIESGENERAL)
                    {
                        HfFocusElementID.Value = cbAutomaticCustomerBlocking.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 1 && WucTVEntities.ActiveView == CommonConstants.GENERALCONFIGENTITIESCUSTOMERS)
                    {
                        HfFocusElementID.Value = txtCustomerLimitPercentage.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 2 && WucTVEntities.ActiveView == CommonConstants.GENERALCONFIGENTITIESSUPPLIERS)
                    {
                        HfFocusElementID.Value = txtSupplierLimitPercentage.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 3 && WucTVEntities.ActiveView == CommonConstants.GENERALCONFIGENTITIESIDENTIFICATIONLIMITATIONS)
                    {
                        HfFocusElementID.Value = txtBalanceAntiquity0.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 4 && wucTVMain.ActiveView == CommonConstants.GENERALCONFIGWorkDAY)
                    {
                        HfFocusElementID.Value = ddlEndOfDayType.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTS && MVDocuments.ActiveViewIndex == 0 && wucTVDocumentsPOS.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTSWORKINGMODE)
                    {
                        HfFocusElementID.Value = cbPOScanLeaveDocumentsOpen.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTS && MVDocuments.ActiveViewIndex == 0 && wucTVDocumentsPOS.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTSPAYMENTMETHODS)
                    {
                        HfFocusElementID.Value = txtPOSPaymentValue1.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSCUSTOMERSANDPROVIDERDOCUMENTS)
                    {
                        HfFocusElementID.Value = txtCustomContentUsedInCustomerDocuments.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSORDERS)
                    {
                        HfFocusElementID.Value = cbOnlySendCustomerOrdersByEmailIfAuthorized.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSREQUISITIONS)
                    {
                        HfFocusElementID.Value = cbInternalRequisitionContinuousEditingOnlyPurchaseArticles.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSSERIALNUMBERLABELS)
                    {
                        HfFocusElementID.Value = cbAdjustQuantitiesBasedOnDoses.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 6 && wucTVMain.ActiveView == CommonConstants.GENERALCONFIGEMAILS)
                    {
                        HfFocusElementID.Value = txtEmailSMTPServer.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 7 && wucTVLetters.ActiveView == CommonConstants.GENERALCONFIGTEXTSLETTERLIQUIDATEDOCUMENTS)
                    {
                        HfFocusElementID.Value = txtTextsLetterLiquidateDocumentsSubject.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 7 && wucTVLetters.ActiveView == CommonConstants.GENERALCONFIGTEXTSLETTERDOCUMENTSNOTLIQUIDATED)
                    {
                        HfFocusElementID.Value = txtTextsLetterDocumentsNotLiquidatedSubject.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 7 && wucTVLetters.ActiveView == CommonConstants.GENERALCONFIGTEXTSLETTERGENERICFORCUSTOMERS)
                    {
                        HfFocusElementID.Value = txtTextsLetterGenericForCustomersSubject.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 7 && wucTVLetters.ActiveView == CommonConstants.GENERALCONFIGTEXTSLETTERGENERICFORSUPPLIERS)
                    {
                        HfFocusElementID.Value = txtTextsLetterGenericForSuppliersSubject.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 8 && WucTVMisc.ActiveView == CommonConstants.GENERALCONFIGMISCGENERAL)
                    {
                        HfFocusElementID.Value = ddlUndefinedTerminalConfigurationAccess.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 8 && WucTVMisc.ActiveView == CommonConstants.GENERALCONFIGDASHBOARDS)
                    {
                        HfFocusElementID.Value = cbDashboardIsActive1.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 8 && WucTVMisc.ActiveView == CommonConstants.GENERALCONFIGNOTIFICATIONS)
                    {
                        HfFocusElementID.Value = ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking.ClientID;
                    }
                    else if (MVMain.ActiveViewIndex == 8 && WucTVMisc.ActiveView == CommonConstants.GENERALCONFIGCUSTOMCONTENTS)
                    {
                        HfFocusElementID.Value = txtCustomContentUsedInCustomerDocuments.ClientID;
                    }
                    else
                    {
                        // The confirm button's element ID is built from TOOLBAR_INPUT, "0_" and
                        // BUTTON_CONFIRM. The same pattern appears in the custom content check and
                        // in the retention save path.
                        HfFocusElementID.Value = CommonConstants.TOOLBAR_INPUT + "0_" + CommonConstants.BUTTON_CONFIRM;
                    }
                }
            }
            catch (LocalizableException exc)
            {
                // A rolled-back transaction is recognized by comparing the exception text with the
                // localized ERROR_ROLEBACKTRANSACTION message. The page is then reloaded through
                // Response.Redirect, whose thread abort the click handlers catch and ignore. Any
                // other LocalizableException is passed on to the handler's catch.
                if (exc.Message == Messages.GetMessage(Messages.ERROR_ROLEBACKTRANSACTION))
                    Response.Redirect(Request.RawUrl);
                else
                    throw exc;
            }

        }

        #endregion

        #region Company Configuration

        #region Company

        /// <summary>
        /// Sets the edit validate values Company.
        /// </summary>
        private bool SetEditValidateValues_Company()
        {

            // Resets the shared PageIsValid flag. Each check below can only clear it, so the
            // result is true only when every check passes.
            this.PageIsValid = true;

            // An invalid tax payer ID blocks the save and focuses its text box. The confirmation
            // stop in the next branch is reached only when the ID is valid.
            if (!cvTaxPayerID.IsValid)
            {
                PageIsValid = false;
                HfFocusElementID.Value = txtTaxPayerID.ClientID;
            }
            else if (txtTaxPayerID.Text != "" && HfContent_Application.Value == "")
            {
                // First confirmation of a non-empty tax payer ID. The hidden field receives
                // "True", because IsValid is true on this branch, and the save stops. On the next
                // attempt the field is non-empty, and so is the "-1" stored by
                // lbConfirmButDontChangeTaxPayerID, so this stop is skipped. An empty tax payer ID
                // never triggers it.
                HfContent_Application.Value = cvTaxPayerID.IsValid.ToString();
                PageIsValid = false;
            }

            // The address-code row fails only when its link is visible and shows the
            // validation-error image. A hidden link, as left by the initializer, passes.
            if (hlCVAddressCode.Visible && imgCVAddressCode.ImageUrl == Messages.ImageSourceValidationError)
                PageIsValid = false;

            // The country code and zip code validators only clear the flag. They set no focus
            // here.
            if (!cvCountryCode.IsValid)
                PageIsValid = false;

            if (!cvZipCode.IsValid)
                PageIsValid = false;

            return this.PageIsValid;
        }

        /// <summary>
        /// Sets the edit initialize values Company.
        /// </summary>
        private void SetEditInitializeValues_Company()
        {
            // Reads the company settings record under the DefaultEmptyValue key. When no record is
            // found, every company control keeps its current content.
            CompanySettings companySettings = Database.Procedures.CompanySettings.GetData(CommonFunctions.DefaultEmptyValue);
            if ((companySettings != null))
            {
                txtComercialDesignation.Text = companySettings.ComercialDesignation;
                txtRegisterDesignation.Text = companySettings.RegisterDesignation;
                txtComercialRegistration.Text = companySettings.ComercialRegistration;
                txtTaxPayerID.Text = companySettings.TaxPayerID;

                // Only the first company tax identification is used, and its tax authority's
                // currency becomes localCurrency. An empty list, a null first entry or an unknown
                // authority leaves localCurrency unchanged.
                GlobalRepositoryBase[] companyTaxesIdentificationsOl = CompanyTaxesIdentification.List(Globals.DefaultGlobalRepositoryIDORed);

                if (companyTaxesIdentificationsOl.Length > 0)
                {
                    CompanyTaxesIdentification firstCompanyTaxesIdentification = (CompanyTaxesIdentification)companyTaxesIdentificationsOl[0];

                    if (firstCompanyTaxesIdentification != null)
                    {
                        TaxAuthority taxAuthority = Database.Procedures.TaxAuthority.GetData(firstCompanyTaxesIdentification.TaxAuthority);
                        if (taxAuthority != null)
                        {
                            localCurrency = GetCurrency(taxAuthority.CurrencyCode, false);
                        }
                    }
                }

                txtYear.Text = Convert.ToString(companySettings.Year);
                // Stored addresses mark line breaks with "<BR>", and these become
                // Environment.NewLine for the text box. So "Street 1<BR>Floor 2" shows as two
                // lines.
                txtAddress.Text = companySettings.Address.Replace("<BR>", Environment.NewLine);
                txtLocation.Text = companySettings.Location;
                txtZipCode.Text = companySettings.ZipCode;
                txtCountryCode.Text = companySettings.CountryCode;
                // The country designation label is cleared. The address-code row, its text box,
                // validator and link are hidden, and the image is set to pending. The stored
                // address code is still loaded into the hidden text box.
                lblCountryDesignation.Text = "";
                TRCVAddressCode.Visible = false;
                imgCVAddressCode.ImageUrl = Messages.ImageSourcePending;
                txtCVAddressCode.Text = companySettings.CVAddressCode;
                txtCVAddressCode.Visible = false;
                reCVAddressCode.Visible = false;
                hlCVAddressCode.Visible = false;
                txtWorkingDateTimeZoneAddHour.Text = companySettings.WorkingDateTimeZoneAddHour.ToString();
                txtPhone.Text = companySettings.Phone;
                txtFax.Text = companySettings.Fax;
                txtMobilePhone.Text = companySettings.MobilePhone;
                txtEmail.Text = companySettings.Email;
                txtWebPage.Text = companySettings.WebPage;
            }

            // The banking, SAF-T and currency selections come from system settings, not company
            // settings. Each stored value must match an item bound in Page_Load for its selection
            // to apply.
            SystemSettings systemSettings = Database.Procedures.SystemSettings.GetData(CommonFunctions.DefaultEmptyValue);
            if ((systemSettings != null))
            {
                ddlSAFTLocation.SelectedValue = systemSettings.SAFTLocation;
                ddlSEPAFileFormat.SelectedValue = systemSettings.SEPAFileFormat;
                txtIBAN.Text = systemSettings.IBAN;
                txtSWIFT.Text = systemSettings.SWIFT;
                txtSAFTaxEntity.Text = systemSettings.SAFTaxEntity;
                ddlLocalCurrency.SelectedValue = systemSettings.LocalCurrency;
                ddlTriangulationCurrency.SelectedValue = systemSettings.TriangulationCurrency;
                ddlTotals1Currency.SelectedValue = systemSettings.Totals1Currency;
                ddlTotals2Currency.SelectedValue = systemSettings.Totals2Currency;
                ddlDecimalDigitsOnCalculations.SelectedValue = systemSettings.DecimalDigitsOnCalculations.ToString();
            }
        }
        #endregion

        #region Articles

        /// <summary>
        /// Sets the edit initialize values Articles.
        /// </summary>
        private void SetEditInitializeValues_Articles()
        {
            // Each of the eight tab initializers reads the general configuration record under
            // DefaultIntValue on its own, so one full load fetches it eight times. A null record
            // leaves that tab's controls as they are.
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                cbUseEANCodes.Checked = generalConfiguration.UseEANCodes;
                ddlInventoryListOrder.SelectedValue = generalConfiguration.InventoryListOrder.ToString();
                ddlInventoryEditMode.SelectedValue = generalConfiguration.InventoryEditMode.ToString();
                txtMaximumArticleDiscountLevel.Text = generalConfiguration.MaximumArticleDiscountLevel.ToString();
                txtDescriptiveArticleCode.Text = generalConfiguration.DescriptiveArticleCode;
                // The descriptive article code is loaded, but its designation label is cleared
                // rather than looked up here.
                lblDescriptiveArticleDesignation.Text = "";
                ddlDigitsOfDimensionAttributes.SelectedValue = generalConfiguration.DigitsOfDimensionAttributes.ToString();
                ddlOutdatedBatchWarningLevel.SelectedValue = generalConfiguration.OutdatedBatchWarningLevel.ToString();
                ddlMaximumSubFamilyLevel.SelectedValue = generalConfiguration.MaximumSubFamilyLevel.ToString();
                ddlVisibleSalePrices.SelectedValue = generalConfiguration.VisibleSalePrices.ToString();
                ddlSalePriceCalculationRule.SelectedValue = generalConfiguration.SalePriceCalculationRule.ToString();
                ddlAverageCostPriceCalculationRule.SelectedValue = generalConfiguration.AverageCostPriceCalculationRule.ToString();
                ddlCompositionPriceCostCalculationType.SelectedValue = generalConfiguration.CompositionPriceCostCalculationType.ToString();
                ddlCompositionSalePriceType.SelectedValue = generalConfiguration.CompositionSalePriceType.ToString();
                ddlCompositionUpdateProductPricesType.SelectedValue = generalConfiguration.CompositionUpdateProductPricesType.ToString();
                cbArticleUpdateSalesPricesWhenChangingCost.Checked = generalConfiguration.ArticleUpdateSalesPricesWhenChangingCost;
                cbSyncCurrencyArticlePrices.Checked = generalConfiguration.ArticleSyncCurrencyArticlePrices;
                ddlTaxFeeRateChangeArticleUpdateType.SelectedValue = generalConfiguration.TaxFeeRateChangeArticleUpdateType.ToString();
                cbAccountStock.Checked = generalConfiguration.AccountStock;
                cbTransactionatedWithNegativeStock.Checked = generalConfiguration.TransactionatedWithNegativeStock;
                ddlCompositionDefaultStockType.SelectedValue = generalConfiguration.CompositionDefaultStockType.ToString();
                ddlQuantityNumberOfDecimals.SelectedValue = generalConfiguration.QuantityNumberOfDecimals.ToString();
            }
        }

        /// <summary>
        /// Sets the edit validate values articles.
        /// </summary>
        /// <returns></returns>
        private bool SetEditValidateValues_Articles()
        {
            SystemSettings systemSettings;
            Article[] articles;
            ArticleFamily[] articleFamilies;
            int maximumSubFamilyLevel;

            this.PageIsValid = true;

            // The check runs only when a number is selected, so the placeholder skips it. The
            // selected digits may not exceed the quantity integer digits plus the decimal digits.
            // With 9 integer and 3 decimal digits, 12 passes and 13 fails with the LOWERQUANTITY
            // message.
            if (CommonFunctions.IsNumber(ddlDigitsOfDimensionAttributes.SelectedValue))
            {
                systemSettings = Database.Procedures.SystemSettings.GetData(CommonConstants.DefaultID);

                if (systemSettings.QuantityDigitsInteger + systemSettings.QuantityDigitsDecimal < Convert.ToInt32(ddlDigitsOfDimensionAttributes.SelectedValue)) //Verificar se quantidade é maior que a soma da parte decimal e inteira
                {
                    PageIsValid = false;
                    HfFocusElementID.Value = ddlDigitsOfDimensionAttributes.ClientID;

                    WebUIBase.Messages.PresentMessage(ref this.wucMessagePanel1, WebUIBase.Messages.Type.ERROR, Messages.MessageTagLOWERQUANTITY);
                }
            }

            // Every article is listed and its family fetched by ArticleFamilyInt. If the first
            // family returned has a UsageTypeLevel above the selected maximum, saving is refused.
            // With a maximum of 2, an article in a level-3 family fails, and an article whose
            // lookup returns no family is skipped. The loop does not stop at the first failure, so
            // the message is presented once for each offending article.
            maximumSubFamilyLevel = Convert.ToInt32(ddlMaximumSubFamilyLevel.SelectedValue);
            articles = Article.List(null, null, null, null, null, null, false, false, null, null, null, null);
            foreach (Article article in articles)
            {
                articleFamilies = ArticleFamily.List((string)null, null, null, null, article.ArticleFamilyInt, null, null);
                if (articleFamilies.Length > 0 && articleFamilies[0].ArticleFamilyUsageType.UsageTypeLevel > maximumSubFamilyLevel)
                {
                    PageIsValid = false;
                    HfFocusElementID.Value = ddlMaximumSubFamilyLevel.ClientID;

                    WebUIBase.Messages.PresentMessage(ref this.wucMessagePanel1, WebUIBase.Messages.Type.ERROR, Messages.MessageTagLARGER);
                }
            }

            return this.PageIsValid;
        }

        #endregion

        #region Transactions

        /// <summary>
        /// Sets the edit initialize values Transactions.
        /// </summary>
        private void SetEditInitializeValues_Transactions()
        {
            // Loads the tax-table, rounding, pricing, import and handling-costs options. The three
            // handling-cost check boxes read properties prefixed with Documents.
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                cbWorksWithRetemptionAtSource.Checked = generalConfiguration.WorksWithRetemptionAtSource;
                txtRetemptionAtSourcePercentage.Text = generalConfiguration.RetemptionAtSourcePercentage.ToString();
                ddlApplyDiscountOn.SelectedValue = generalConfiguration.ApplyDiscountOn.ToString();
                ddlDocumentTotalsRoundingType.SelectedValue = generalConfiguration.DocumentTotalsRoundingType.ToString();

                ddlRoundingModeOnDocumentsWithPricesWithTaxesExcluded.SelectedValue = generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded.ToString();
                ddlRoundingModeOnDocumentsWithPricesWithTaxesIncluded.SelectedValue = generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded.ToString();
                ddlPriceType.SelectedValue = generalConfiguration.PriceType.ToString();

                cbWarnOnMinimumStock.Checked = generalConfiguration.WarnOnMinimumStock;
                cbAskTareQuantity.Checked = generalConfiguration.AskTareQuantity;
                ddlImportingPromotionsProcedure.SelectedValue = generalConfiguration.ImportingPromotionsProcedure.ToString();
                ddlImportingTaxFeesProcedure.SelectedValue = generalConfiguration.ImportingTaxFeesProcedure.ToString();
                cbRequiresTaxExemptionReason.Checked = generalConfiguration.RequiresTaxExemptionReason;
                cbPrintInformationAboutDocumentSecondPrint.Checked = generalConfiguration.PrintInformationAboutDocumentSecondPrint;
                cbUseHandlingShipCosts.Checked = generalConfiguration.DocumentsUseHandlingShipCosts;
                cbUseTaxIncludedHandlingShipCosts.Checked = generalConfiguration.DocumentsUseTaxIncludedHandlingShipCosts;
                cbHandlingShipCostsAffectCostPrices.Checked = generalConfiguration.DocumentsHandlingShipCostsAffectCostPrices;
            }
        }

        /// <summary>
        /// Sets the edit validate values Transactions.
        /// </summary>
        private bool SetEditValidateValues_Transactions()
        {
            // Resets the shared flag and adds no checks, so the result is true.
            this.PageIsValid = true;

            return this.PageIsValid;
        }

        #endregion


        #region Entities

        /// <summary>
        /// Sets the edit initialize values Entities.
        /// </summary>
        private void SetEditInitializeValues_Entities()
        {
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                cbAutomaticCustomerBlocking.Checked = generalConfiguration.AutomaticCustomerBlocking;
                cbAutomaticCustomerUnblock.Checked = generalConfiguration.AutomaticCustomerUnblock;
                cbAllowUsingBlockedEntities.Checked = generalConfiguration.AllowUsingBlockedEntities;
                txtCustomerLimitPercentage.Text = generalConfiguration.CustomerLimitPercentage.ToString();
                // Each payment condition code goes both into its text box and into its help list's
                // WucHDHelpListHfValues, converted to text either way.
                txtCustomerPaymentConditionCode.Text = generalConfiguration.CustomerPaymentConditionCode.ToString();
                wucHLCustomerPaymentConditionCode.WucHDHelpListHfValues = Convert.ToString(generalConfiguration.CustomerPaymentConditionCode);
                txtSupplierLimitPercentage.Text = generalConfiguration.SupplierLimitPercentage.ToString();
                txtSupplierPaymentConditionCode.Text = generalConfiguration.SupplierPaymentConditionCode.ToString();
                wucHLSupplierPaymentConditionCode.WucHDHelpListHfValues = Convert.ToString(generalConfiguration.SupplierPaymentConditionCode);
                txtMaximumEntityDiscountLevel.Text = generalConfiguration.MaximumEntityDiscountLevel.ToString();
                cbEntityMustHaveTaxPayerID.Checked = generalConfiguration.EntityMustHaveTaxPayerID;

                ddlEmailDocumentsToEntityContentType.SelectedValue = generalConfiguration.EmailDocumentsToEntityContentType.ToString();
                ddlEntityIdentificationLegalLimitationsWarningLevel.SelectedValue = generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel.ToString();
                cbAllowRegularDocumentsForEntitiesWithElectronicAgreement.Checked = generalConfiguration.AllowRegularDocumentsForEntitiesWithElectronicAgreement;
                ddlEntityWarnDueDocuments.SelectedValue = generalConfiguration.EntityWarnDueDocuments.ToString();
                // The five balance antiquity values, numbered 0 to 4, are shown as text.
                txtBalanceAntiquity0.Text = generalConfiguration.BalanceAntiquity0.ToString();
                txtBalanceAntiquity1.Text = generalConfiguration.BalanceAntiquity1.ToString();
                txtBalanceAntiquity2.Text = generalConfiguration.BalanceAntiquity2.ToString();
                txtBalanceAntiquity3.Text = generalConfiguration.BalanceAntiquity3.ToString();
                txtBalanceAntiquity4.Text = generalConfiguration.BalanceAntiquity4.ToString();

                cbApplyGDPR.Checked = generalConfiguration.ApplyGDPR;
                txtGDPRDaysValidityConsent.Text = generalConfiguration.GDPRDaysValidityConsent.ToString();
            }
        }

        /// <summary>
        /// Sets the edit validate values Entities.
        /// </summary>
        private bool SetEditValidateValues_Entities()
        {
            // Fails when either payment condition custom validator failed. Nothing else is checked
            // here.
            this.PageIsValid = true;

            if (!this.cvCustomerPaymentConditionCode.IsValid)
                this.PageIsValid = false;

            if (!this.cvSupplierPaymentConditionCode.IsValid)
                this.PageIsValid = false;

            return this.PageIsValid;
        }
        #endregion


        #region Work Day

        /// <summary>
        /// Sets the edit validate values Work Day.
        /// </summary>
        private bool SetEditValidateValues_WorkDay()
        {
            // Resets the shared flag and adds no checks, so the result is true.
            this.PageIsValid = true;

            return this.PageIsValid;
        }

        /// <summary>
        /// Sets the edit initialize values Work Day.
        /// </summary>
        private void SetEditInitializeValues_WorkDay(DateTime workingData)
        {
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                // The end-of-day type and report type are selected by their stored IDs as text,
                // matching the entity-list items bound in Page_Load.
                ddlEndOfDayType.SelectedValue = generalConfiguration.EndOfDayType.ToString();

                ddlEndOfDayReportType.SelectedValue = generalConfiguration.EndOfDayReportType.ToString();
                cbEndOfDayPrintIndividualReports.Checked = generalConfiguration.EndOfDayPrintIndividualReports;
                ddlEndOfDayRemoveOpenDocuments.SelectedValue = generalConfiguration.EndOfDayRemoveOpenDocuments.ToString();
                txtMonthsToKeepDocuments.Text = generalConfiguration.MonthsToKeepDocuments.ToString();
                txtMonthsToKeepEmailLog.Text = generalConfiguration.MonthsToKeepEmailLog.ToString();
            }
        }
        #endregion


        #region Documents  

        #region POS Documents

        #region PaymentMethods

        /// <summary>
        /// Sets the edit initialize POSDocumentsPaymentMethods.
        /// </summary>
        private void SetEditInitialize_POSDocumentsPaymentMethods()
        {
            // Reads company settings again instead of sharing the record loaded by
            // SetEditInitializeValues_Company. The seven payment values are copied as stored text.
            CompanySettings companySettings = Database.Procedures.CompanySettings.GetData(CommonFunctions.DefaultEmptyValue);
            if ((companySettings != null))
            {
                txtPOSPaymentValue1.Text = companySettings.POSPaymentValue1;
                txtPOSPaymentValue2.Text = companySettings.POSPaymentValue2;
                txtPOSPaymentValue3.Text = companySettings.POSPaymentValue3;
                txtPOSPaymentValue4.Text = companySettings.POSPaymentValue4;
                txtPOSPaymentValue5.Text = companySettings.POSPaymentValue5;
                txtPOSPaymentValue6.Text = companySettings.POSPaymentValue6;
                txtPOSPaymentValue7.Text = companySettings.POSPaymentValue7;
                // An empty stored ID selects the "none" item that Page_Load binds first in this
                // list.
                ddlDefaultPaymentTypeID.SelectedValue = companySettings.DefaultPaymentTypeID;
            }
        }

        #endregion

        /// <summary>
        /// Sets the edit initialize POS documents general editing.
        /// </summary>
        private void SetEditInitializePOSDocumentsPaymentsGeneralEditing()
        {
            // The POS working-mode options come from a third read of company settings. The days
            // allowed for returning goods are shown as text.
            CompanySettings companySettings = Database.Procedures.CompanySettings.GetData(CommonFunctions.DefaultEmptyValue);
            if ((companySettings != null))
            {
                cbPOSReportTotalsByDayGlobalYearSalesTotal.Checked = companySettings.POSReportTotalsByDayGlobalYearSalesTotal;
                cbPOSReportsDefaultOnlySAFTDocuments.Checked = companySettings.POSReportsDefaultOnlySAFTDocuments;
                ddlReportPrintArticleMenuContent.SelectedValue = companySettings.ReportPrintArticleMenuContent.ToString();
                cbPOScanLeaveDocumentsOpen.Checked = companySettings.POSCanLeaveDocumentsOpen;
                cbRequiresPOSRequestCancelReason.Checked = companySettings.POSRequiresRequestCancelReason;
                cbRequiresPOSDocumentCancelReason.Checked = companySettings.POSRequiresDocumentCancelReason;
                cbPOSAskForDiscountBeforeBill.Checked = companySettings.POSAskForDiscountBeforeBill;
                txtPOSDaysToReturnOfGoods.Text = companySettings.POSDaysToReturnOfGoods.ToString();
                cbRequiresOriginalDocumentToReturnOfGoods.Checked = companySettings.POSRequiresOriginalDocumentToReturnOfGoods;
            }

        }

        #endregion Payments

        /// <summary>
        /// Sets the edit validate values Documents POS Working Mode.
        /// </summary>
        private bool SetEditValidateValues_Documents()
        {
            // Resets the shared flag and adds no checks. SetEditValidateValues calls it for the
            // POS working-mode tab, so that tab always passes.
            this.PageIsValid = true;

            return this.PageIsValid;
        }

        /// <summary>
        /// Sets the edit initialize values Documents.
        /// </summary>
        private void SetEditInitializeValues_Documents()
        {
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                // The PMS interface and request-state values are loaded even when Page_Load hides
                // their rows.
                ddlNewRequestState.SelectedValue = generalConfiguration.NewRequestState.ToString();
                ddlAfterPaymentState.SelectedValue = generalConfiguration.AfterPaymentState.ToString();
                ddlPMSInterface.SelectedValue = generalConfiguration.PMSInterface.ToString();

                // Custom contents are read through Server.UrlDecode. This pairs with the
                // Server.UrlEncode applied to the same text boxes before validation and before a
                // report preview.
                txtCustomContentUsedInCustomerDocuments.Text = Server.UrlDecode(generalConfiguration.CustomContentUsedInCustomerDocuments);
                txtCustomContentUsedInCustomerOrders.Text = Server.UrlDecode(generalConfiguration.CustomContentUsedInCustomerOrders);

                ddlCustomerOrderWarningType.SelectedValue = generalConfiguration.CustomerOrderWarningType.ToString();
                ddlSupplierOrderWarningType.SelectedValue = generalConfiguration.SupplierOrderWarningType.ToString();
                cbUseSupplierArticleCodes.Checked = generalConfiguration.UseSupplierArticleCodes;

                cbWarnChangeOnCostPrice.Checked = generalConfiguration.WarnChangeOnCostPrice;
                txtWarnChangeOnCostPricePercentage.Text = generalConfiguration.WarnChangeOnCostPricePercentage.ToString();

                txtCustomContentUsedInSupplierDocuments.Text = Server.UrlDecode(generalConfiguration.CustomContentUsedInSupplierDocuments);
                txtCustomContentUsedInSupplierOrders.Text = Server.UrlDecode(generalConfiguration.CustomContentUsedInSupplierOrders);

                cbShowOnlyAuthorizedCustomerOrdersOnDocuments.Checked = generalConfiguration.ShowOnlyAuthorizedCustomerOrdersOnDocuments;
                cbRequiresRetailDocumentCancelReason.Checked = generalConfiguration.RetailRequiresDocumentCancelReason;
                cbRetailCanLeaveDocumentsOpen.Checked = generalConfiguration.RetailCanLeaveDocumentsOpen;
                cbRetailCanUseValueDiscount.Checked = generalConfiguration.RetailCanUseValueDiscount;
                cbShowOnlyAuthorizedSupplierOrdersOnDocuments.Checked = generalConfiguration.ShowOnlyAuthorizedSupplierOrdersOnDocuments;
                cbTradeAgreementWarnUserForCurrentAgreements.Checked = generalConfiguration.TradeAgreementWarnUserForCurrentAgreements;
                ddlTradeAgreementWarnUserForPastAgreements.SelectedValue = generalConfiguration.TradeAgreementWarnUserForPastAgreements.ToString();
                cbTradeAgreementLogVisualizationByUser.Checked = generalConfiguration.TradeAgreementLogVisualizationByUser;
                ddlSupplierDocumentsDefaultSerialNumbersEditMode.SelectedValue = generalConfiguration.SupplierDocumentsDefaultSerialNumbersEditMode.ToString();
                cbOnlySendCustomerOrdersByEmailIfAuthorized.Checked = generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized;
                cbOnlySendSupplierOrdersByEmailIfAuthorized.Checked = generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized;
                cbInternalRequisitionAutomaticContinuousEditing.Checked = generalConfiguration.InternalRequisitionAutomaticContinuousEditing;
                cbInternalRequisitionContinuousEditingOnlyPurchaseArticles.Checked = generalConfiguration.InternalRequisitionContinuousEditingOnlyPurchaseArticles;
                cbConvertRequisitionsOnlyIfAuthorized.Checked = generalConfiguration.ConvertRequisitionsOnlyIfAuthorized;
                cbAdjustQuantitiesBasedOnDoses.Checked = generalConfiguration.DocumentAdjustQuantitiesBasedOnDoses;
                ddlQuantityInStockWarehouse.SelectedValue = generalConfiguration.QuantityInStockWarehouse.ToString();

            }
        }

        /// <summary>
        /// Validates the custom contents used in customer and supplier documents and orders.
        /// </summary>
        private bool SetEditValidateValues_Documents_CustomInput()
        {
            // Each flag starts false, so an empty text box counts as valid and skips its check.
            Boolean customerOrderContentIsInvalid = false;
            Boolean supplierOrderContentIsInvalid = false;
            Boolean customerDocumentContentIsInvalid = false;
            Boolean supplierDocumentContentIsInvalid = false;

            if (!String.IsNullOrEmpty(txtCustomContentUsedInCustomerDocuments.Text))
            {
                // Each non-empty text is URL-encoded and checked by CheckCustomContent against a
                // default template file given by a relative App_Data path, with the page passed
                // along. The out flag reports invalid content.
                CommonFunctions.CheckCustomContent(
                    Server.UrlEncode(txtCustomContentUsedInCustomerDocuments.Text), 
                    new String[] { "./App_Data/GeneralConfigurationCustomerDocumentDefault.txt" }, 
                    Page,
                    out customerDocumentContentIsInvalid);
            }

            if (!String.IsNullOrEmpty(txtCustomContentUsedInCustomerOrders.Text))
            {
                CommonFunctions.CheckCustomContent(
                    Server.UrlEncode(txtCustomContentUsedInCustomerOrders.Text),
                    new String[] { "./App_Data/GeneralConfigurationCustomerOrdersDefault.txt" },
                    Page,
                    out customerOrderContentIsInvalid);
            }

            if (!String.IsNullOrEmpty(txtCustomContentUsedInSupplierDocuments.Text))
            {
                CommonFunctions.CheckCustomContent(
                    Server.UrlEncode(txtCustomContentUsedInSupplierDocuments.Text),
                    new String[] { "./App_Data/GeneralConfigurationSupplierDocumentDefault.txt" },
                    Page,
                    out supplierDocumentContentIsInvalid);
            }

            if (!String.IsNullOrEmpty(txtCustomContentUsedInSupplierOrders.Text))
            {
                CommonFunctions.CheckCustomContent(
                    Server.UrlEncode(txtCustomContentUsedInSupplierOrders.Text),
                    new String[] { "./App_Data/GeneralConfigurationSupplierOrdersDefault.txt" },
                    Page,
                    out supplierOrderContentIsInvalid);
            }

            // Any one invalid content rejects the save with a single INVALIDVALUES message and
            // puts focus on the toolbar confirm button.
            if (customerOrderContentIsInvalid || supplierOrderContentIsInvalid || customerDocumentContentIsInvalid || supplierDocumentContentIsInvalid)
            {
                WebUIBase.Messages.PresentMessage(ref this.wucMessagePanel1, WebUIBase.Messages.Type.ERROR, Messages.INVALIDVALUES);

                HfFocusElementID.Value = CommonConstants.TOOLBAR_INPUT + "0_" + CommonConstants.BUTTON_CONFIRM;

                return false;
            }

            return true;
        }

        #endregion


        #region Emails

        /// <summary>
        /// Sets the edit initialize values Emails.
        /// </summary>
        private void SetEditInitializeValues_Emails()
        {
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                cbEmailPreview.Checked = generalConfiguration.EmailPreview;
                txtEmailSMTPServer.Text = generalConfiguration.EmailSMTPServer;
                txtEmailFromAddress.Text = generalConfiguration.EmailFromAddress;
                txtEmailCCAddress.Text = generalConfiguration.EmailCCAddress;
                txtEmailBCCAddress.Text = generalConfiguration.EmailBCCAddress;
                txtEmailServerTimeout.Text = generalConfiguration.EmailServerTimeout.ToString();
                txtEmailSMTPServerPort.Text = generalConfiguration.EmailSMTPServerPort.ToString();
                ddlEmailMessageType.SelectedValue = generalConfiguration.EmailMessageType.ToString();
                cbEmailSMTPEnableSSL.Checked = generalConfiguration.EmailSMTPEnableSSL;
                cbEmailSMTPRequiresAuthentication.Checked = generalConfiguration.EmailSMTPRequiresAuthentication;
                txtEmailSMTPAuthenticationUserName.Text = generalConfiguration.EmailSMTPAuthenticationUserName;
                // The stored password is replaced by a placeholder text, so the real value is
                // never written into the page.
                if (!String.IsNullOrEmpty(generalConfiguration.EmailSMTPAuthenticationPassword))
                {
                    txtEmailSMTPAuthenticationPassword.Text = Globals.PasswordClearText;
                }
                else
                {
                    txtEmailSMTPAuthenticationPassword.Text = "";
                }
                // The send-document e-mail subject and body are read through Server.UrlDecode.
                txtTextsSendDocumentEmailSubject.Text = Server.UrlDecode(generalConfiguration.TextsSendDocumentEmailSubject);
                txtTextsSendDocumentEmailBody.Text = Server.UrlDecode(generalConfiguration.TextsSendDocumentEmailBody);
            }
        }

        #region Send Document Email Texts

        /// <summary>
        /// Sets the edit validate values Emails.
        /// </summary>
        private bool SetEditValidateValues_Emails()
        {
            // Does not reset PageIsValid, so it keeps the true value set by SetEditValidateValues
            // and can only clear it. The SMTP server and sender address go together. A server with
            // an empty sender flags the sender box. A sender with an empty server flags the server
            // box. Both empty or both filled pass.
            if (this.txtEmailSMTPServer.Text != "" && this.txtEmailFromAddress.Text == "")
            {
                HfFocusElementID.Value = txtEmailFromAddress.ClientID;

                CommonFunctions.SetListItemException(txtEmailFromAddress, Messages.MessageTagATLEASTONEMAIL);
                PageIsValid = false;
            }

            if (this.txtEmailFromAddress.Text != "" && this.txtEmailSMTPServer.Text == "")
            {
                HfFocusElementID.Value = txtEmailSMTPServer.ClientID;

                CommonFunctions.SetListItemException(txtEmailSMTPServer, Messages.MessageTagSMTPSERVERREQUIRED);
                PageIsValid = false;
            }
            return PageIsValid;
        }

        #endregion

        #endregion


        #region Letters

        /// <summary>
        /// Sets the edit initialize values Letters.
        /// </summary>
        private void SetEditInitializeValues_Letters()
        {
            // Four letter templates, each with a subject and a body, are all read through
            // Server.UrlDecode.
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                txtTextsLetterLiquidateDocumentsSubject.Text = Server.UrlDecode(generalConfiguration.TextsLetterLiquidateDocumentsSubject);
                txtTextsLetterLiquidateDocumentsBody.Text = Server.UrlDecode(generalConfiguration.TextsLetterLiquidateDocumentsBody);
                txtTextsLetterDocumentsNotLiquidatedSubject.Text = Server.UrlDecode(generalConfiguration.TextsLetterDocumentsNotLiquidatedSubject);
                txtTextsLetterDocumentsNotLiquidatedBody.Text = Server.UrlDecode(generalConfiguration.TextsLetterDocumentsNotLiquidatedBody);
                txtTextsLetterGenericForCustomersSubject.Text = Server.UrlDecode(generalConfiguration.TextsLetterGenericForCustomersSubject);
                txtTextsLetterGenericForCustomersBody.Text = Server.UrlDecode(generalConfiguration.TextsLetterGenericForCustomersBody);
                txtTextsLetterGenericForSuppliersSubject.Text = Server.UrlDecode(generalConfiguration.TextsLetterGenericForSuppliersSubject);
                txtTextsLetterGenericForSuppliersBody.Text = Server.UrlDecode(generalConfiguration.TextsLetterGenericForSuppliersBody);
            }
        }

        /// <summary>
        /// Sets the edit validate values Letters.
        /// </summary>
        private bool SetEditValidateValues_Letters()
        {
            // Returns the current flag unchanged and adds no check of its own.
            return this.PageIsValid;
        }

        #endregion


        #region Misc

        /// <summary>
        /// Sets the edit initialize values Misc.
        /// </summary>
        private void SetEditInitializeValues_Misc()
        {
            GeneralConfiguration generalConfiguration = Database.Procedures.GeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
            if ((generalConfiguration != null))
            {
                // The undefined-terminal access and the seven notification warning types are
                // selected by their stored integers as text.
                ddlUndefinedTerminalConfigurationAccess.SelectedValue = generalConfiguration.UndefinedTerminalConfigurationAccess.ToString();
                txtDaysToKeepTemporaryFiles.Text = generalConfiguration.DaysToKeepTemporaryFiles.ToString();
                ddlWarningTypeForWorkingDateDifferentFromSystemDate.SelectedValue = generalConfiguration.WarningTypeForWorkingDateDifferentFromSystemDate.ToString();
                ddlWarningTypeForLastDatabaseBackupDate.SelectedValue = generalConfiguration.WarningTypeForLastDatabaseBackupDate.ToString();
                ddlWarningTypeForTAComercialEmailToReportWarningsNotWorking.SelectedValue = generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking.ToString();
                ddlWarningTypeForTAAutomaticCommunicationStopped.SelectedValue = generalConfiguration.WarningTypeForTAAutomaticCommunicationStopped.ToString();
                ddlWarningTypeForSettlementsToProcess.SelectedValue = generalConfiguration.WarningTypeForSettlementsToProcess.ToString();
                ddlWarningTypeForSAFTFileToSend.SelectedValue = generalConfiguration.WarningTypeForSAFTFileToSend.ToString();
                ddlWarningTypeForCapeVerdeCheckContingencyRequiringReason.SelectedValue = generalConfiguration.WarningTypeForCapeVerdeCheckContingencyRequiringReason.ToString();
                cbTableNumbersSharedInAllServiceZones.Checked = generalConfiguration.TableNumbersSharedInAllServiceZones;

                // DashboardsLists holds four '@'-separated fields per chart, for six charts. Chart
                // n reads index 4(n-1)+2 as its active flag and 4(n-1)+3 as its refresh interval,
                // so chart 3 reads indexes 10 and 11. The string must hold at least 24 fields. A
                // null or empty string leaves the dashboard controls untouched.
                String dashboardsLists = generalConfiguration.DashboardsLists;

                if (!String.IsNullOrEmpty(dashboardsLists))
                {
                    String[] splittedList = dashboardsLists.Split(new Char[] { '@' });

                    // The active flag is compared in uppercase with "TRUE", so "true" and "True"
                    // both check the box and any other text leaves it unchecked.
                    cbDashboardIsActive1.Checked = CommonFunctions.ToUpper(splittedList[2]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes1.Text = splittedList[3];

                    cbDashboardIsActive2.Checked = CommonFunctions.ToUpper(splittedList[6]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes2.Text = splittedList[7];

                    cbDashboardIsActive3.Checked = CommonFunctions.ToUpper(splittedList[10]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes3.Text = splittedList[11];

                    cbDashboardIsActive4.Checked = CommonFunctions.ToUpper(splittedList[14]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes4.Text = splittedList[15];

                    cbDashboardIsActive5.Checked = CommonFunctions.ToUpper(splittedList[18]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes5.Text = splittedList[19];

                    cbDashboardIsActive6.Checked = CommonFunctions.ToUpper(splittedList[22]) == "TRUE";
                    txtDashboardRefreshIntervalInMinutes6.Text = splittedList[23];
                }


                GenericGeneralConfiguration generalGenericConfiguration = Database.Procedures.GenericGeneralConfiguration.GetData(CommonFunctions.DefaultIntValue);
                // This guard checks the generic configuration, but the values it loads are read
                // from generalConfiguration. A null tip article code is loaded as an empty value.
                if (generalGenericConfiguration != null)
                {
                    txtPOSTipDesignationText.Text = Server.UrlDecode(generalConfiguration.POSTipDesignationText);
                    txtPOSTipExportArticleCode.Text = generalConfiguration.POSTipExportArticleCode;
                    wucHLPOSTipExportArticleCode.WucHDHelpListHfValues = Convert.ToString(generalConfiguration.POSTipExportArticleCode);
                }
            }
        }


        /// <summary>
        /// Sets the edit validate values Misc.
        /// </summary>
        private bool SetEditValidateValues_Misc()
        {
            // Does not reset the flag. It clears the flag only when the tip article code validator
            // failed.
            if (!cvPOSTipExportArticleCode.IsValid)
                this.PageIsValid = false;

            return this.PageIsValid;
        }

        #endregion


        #region Data Validation

        /// <summary>
        /// Sets the edit validate values.
        /// </summary>
        private bool SetEditValidateValues()
        {
            SystemSettings systemSettings;

            // Reset once here. The per-tab helpers that run also reset it, which changes nothing,
            // because no check has cleared it before they run.
            PageIsValid = true;



            // Each block below is keyed on the active MVMain index and sub view, so only the tab
            // on screen is checked. On failure, focus is set to the sub view's container as
            // CommonConstants.TXHASH plus its client ID.
            if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 0 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYGENERAL)
            {
                if (!this.SetEditValidateValues_Company())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVCompany.ClientID;
                }
            }
            else if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 0 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYSAFT)
            {
                // Only the flag is re-tested here, and nothing has cleared it since the reset
                // above.
                if (!this.PageIsValid)
                {

                    HfFocusElementID.Value = CommonConstants.TXHASH + MVCompany.ClientID;
                }
            }
            else if (MVMain.ActiveViewIndex == 0 && MVCompany.ActiveViewIndex == 1 && WucTVCompany.ActiveView == CommonConstants.GENERALCONFIGCOMPANYFORMOFTREATMENT)
            {
                if (!this.PageIsValid)
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVCompany.ClientID;
                }
            }

            if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 0 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESGENERAL)
            {
                if (!this.SetEditValidateValues_Articles())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVArticles.ClientID;
                }
            }

            // Prices tab check. When system settings allow decimal quantity digits, the
            // number-of-decimals list may not stay on its placeholder. With QuantityDigitsDecimal
            // at 2 and the placeholder selected, the save fails with the QUANTITYNDIGITSINVALID
            // message.
            if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 1 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESPRICES)
            {
                systemSettings = Database.Procedures.SystemSettings.GetData(CommonConstants.DefaultID);
                if (systemSettings != null && systemSettings.QuantityDigitsDecimal > 0 && ddlQuantityNumberOfDecimals.SelectedValue == CommonConstants.DefaultIntValue.ToString())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVArticles.ClientID;
                    PageIsValid = false;
                    WebUIBase.Messages.PresentMessage(ref this.wucMessagePanel1, WebUIBase.Messages.Type.ERROR, Messages.MessageTagGENERALCONFIGARTICLEQUANTITYNDIGITSINVALID);
                }
            }

            if (MVMain.ActiveViewIndex == 1 && MVArticles.ActiveViewIndex == 2 && WucTVArticles.ActiveView == CommonConstants.GENERALCONFIGARTICLESSTOCKSMOVEMENTS)
            {
                if (!this.PageIsValid)
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVArticles.ClientID;
                }
            }

            // From here on, a block also needs the matching Current view value to equal the ID of
            // the expected view in its MultiView, on top of the active indexes.
            if (CurrentTransactionsView == MVTransactions.Views[1].ID && MVMain.ActiveViewIndex == 2 && MVTransactions.ActiveViewIndex == 1)
            {
                if (!this.PageIsValid)
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVTransactions.ClientID;
                }
            }

            if (CurrentEntitiesView == MVEntities.Views[2].ID && MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 2)
            {
                if (!this.PageIsValid)
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVEntities.ClientID;
                }
            }

            // For the general entities sub view, focus is set to the entities container even when
            // nothing failed. The line inside the inner block repeats the same value.
            if (CurrentEntitiesView == MVEntities.Views[0].ID && MVMain.ActiveViewIndex == 3 && MVEntities.ActiveViewIndex == 0)
            {
                HfFocusElementID.Value = CommonConstants.TXHASH + MVEntities.ClientID;

                if (!this.PageIsValid)
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVEntities.ClientID;
                }
            }

            // POS working mode is checked only when the documents tab, the first documents view
            // and the working-mode POS tab are all active.
            if (CurrentDocumentsView == MVDocuments.Views[0].ID && MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTS)
            {
                if (CurrentDocumentsPOSDocumentsView == MVDocumentsPOS.Views[0].ID && MVDocuments.ActiveViewIndex == 0 && wucTVDocumentsPOS.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSPOSDOCUMENTSWORKINGMODE)
                {
                    if (!this.SetEditValidateValues_Documents())
                    {
                        HfFocusElementID.Value = CommonConstants.TXHASH + MVDocuments.ClientID;
                    }
                }
            }

            // The customer and supplier documents tab runs the custom content checks, and a
            // failure focuses the documents container.
            if (CurrentDocumentsView == MVDocuments.Views[1].ID && MVMain.ActiveViewIndex == 5 && wucTVDocuments.ActiveView == CommonConstants.GENERALCONFIGDOCUMENTSCUSTOMERSANDPROVIDERDOCUMENTS)
            {
                if (!this.SetEditValidateValues_Documents_CustomInput())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVDocuments.ClientID;
                }
            }

            // Only the send-document e-mail sub view runs the SMTP server and sender address
            // check.
            if (CurrentEmailsView == MVEmails.Views[1].ID && MVMain.ActiveViewIndex == 6 && wucTVEmails.ActiveView == CommonConstants.GENERALCONFIGTEXTSEMAILSENDDOCUMENT)
            {
                if (!this.SetEditValidateValues_Emails())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVEmails.ClientID;
                }
            }


            // The POS tip article check is tied to the POS tip tab, so an invalid tip code is
            // caught only while that tab is active.
            if (CurrentMiscView == View46.ID && MVMain.ActiveViewIndex == 8 && MVMisc.GetActiveView() == View46)
            {
                if (!this.SetEditValidateValues_Misc())
                {
                    HfFocusElementID.Value = CommonConstants.TXHASH + MVMisc.ClientID;
                }
            }

            // Any failure ends with focus on the main view container. When called from EditView,
            // its invalid branch then replaces this with a field on the active tab.
            if (!this.PageIsValid)
            {
                HfFocusElementID.Value = CommonConstants.TXHASH + MVMain.ClientID;
            }

            return this.PageIsValid;
        }


        /// <summary>
        /// Gets the currency.
        /// </summary>
        /// <param name="currencyCode">The currency code.</param>
        /// <param name="allowNull">if set to <c>true</c> [allow null].</param>
        /// <returns></returns>
        private Currency GetCurrency(string currencyCode, Boolean allowNull)
        {
            // The lookup uses the uppercased code, and an empty code skips it. When allowNull is
            // false and the code equals DefaultAllValue with no stored currency, a new Currency
            // carrying only that code is returned, so the placeholder item still yields an object.
            // Every other miss returns null.
            Currency currency = null;

            if (!string.IsNullOrEmpty(currencyCode))
            {
                currency = Database.Procedures.Currency.GetData(currencyCode.ToUpper());
            }

            if (!allowNull && currencyCode.ToUpper() == CommonFunctions.DefaultAllValue && currency == null)
            {
                currency = new Currency();
                currency.CurrencyCode = CommonFunctions.DefaultAllValue;
            }

            return currency;
        }

        #endregion

        #region Entities

        /// <summary>
        /// Saves like EditView and also writes the entity configuration after the general
        /// configuration. It clears both confirmation fields before the system settings write, does
        /// not call GetApplicationSettings, and has no rollback redirect, so exceptions reach the
        /// click handler's catch. When validation fails, only the focus set by
        /// SetEditValidateValues remains.
        /// </summary>
        private void ApplyNewRetemptionAtSourcePercentageToEntities()
        {
            ProcedureAuthorizationPermission procedureAuthorizationPermission;

            if (this.SetEditValidateValues())
            {
                this.localCurrency = (this.PageIsValid) ? GetCurrency(ddlLocalCurrency.SelectedValue.ToUpper(), false) : null;

                Peltetor4GlobalRepository.CompanySettings companySettings = new CompanySettings();

                this.SetEditValuesCompanySettings(ref companySettings);

                // When the company write fails, nothing else is written. Focus goes to the toolbar
                // confirm button and the GENERALCONFIG message is shown.
                if (Database.Procedures.CompanySettings.Edit(companySettings))
                {
                    HfContent_Application.Value = "";
                    HfContent_Entity.Value = "";

                    this.SetEditValuesSystemSettings();

                    this.SetEditValuesGeneralConfiguration();

                    // The entity configuration is written last, after the system settings and the
                    // general configuration.
                    this.SetEditValuesEntityGeneralConfiguration();

                    procedureAuthorizationPermission = new ProcedureAuthorizationPermission();
                    procedureAuthorizationPermission.OperationKey = CommonConstants.GENERALCONFIGEDIT;
                    procedureAuthorizationPermission.EntityType = CommonConstants.NONE;
                    procedureAuthorizationPermission.EntityCodeKey = CommonConstants.NONE;
                    procedureAuthorizationPermission.EntityCode = CommonConstants.NONE;
                    procedureAuthorizationPermission.DocumentSeriesKey = CommonConstants.NONE;
                    procedureAuthorizationPermission.DocumentSeries = CommonConstants.NONE;
                    procedureAuthorizationPermission.DocumentTypeKey = CommonConstants.NONE;
                    procedureAuthorizationPermission.DocumentType = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey1Key = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey1 = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey2Key = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey2 = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey3Key = CommonConstants.NONE;
                    procedureAuthorizationPermission.SupplementaryKey3 = CommonConstants.NONE;
                    CommonFunctions.ValidateProcedureAuthorizationPermission(false, procedureAuthorizationPermission, Language.GetMessage(CommonFunctions.TXType.MessageTagConstants, CommonConstants.GENERALCONFIGEDIT));

                    // As in EditView, every tab except Work Day is reloaded from the database
                    // after the writes.
                    SetEditInitializeValues_Company();
                    SetEditInitializeValues_Articles();
                    SetEditInitializeValues_Transactions();
                    SetEditInitializeValues_Entities();
                    SetEditInitializeValues_Documents();
                    SetEditInitialize_POSDocumentsPaymentMethods();
                    SetEditInitializePOSDocumentsPaymentsGeneralEditing();
                    SetEditInitializeValues_Emails();
                    SetEditInitializeValues_Letters();
                    SetEditInitializeValues_Misc();
                }
                else
                {
                    HfFocusElementID.Value = CommonConstants.TOOLBAR_INPUT + "0_" + CommonConstants.BUTTON_CONFIRM;
                    Messages.PresentMessage(ref this.wucMessagePanel1, Messages.Type.ERROR, Language.GetMessage(CommonFunctions.TXType.MessageTagConstants, CommonConstants.GENERALCONFIG));
                }
            }
        }

        #endregion

        #region GenerateCustomContent

        #region Documents

        /// <summary>
        /// Handles the Click event of the ibCustomContentUsedInCustomerDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ImageClickEventArgs" /> instance containing the event data.</param>
        protected void ibCustomContentUsedInCustomerDocuments_Click(object sender, ImageClickEventArgs e)
        {
            // The working date comes from the user's login, not from the system working date that
            // Page_Load reads.
            DateTime workingDate = LoginBase.GetLoginWorkingDate(Globals.UserInfo.LoginName);

            // The report URL is TempReportFilesPrefix, then "?", then name=value pairs joined by
            // "&". Only CustomContent passes through Server.UrlEncode, so a content of "a b&c" is
            // sent as "a+b%26c". ViewType tells the report which kind of document to preview.
            string reportParameters = TempReportFilesPrefix + "?" +
                                      "CompanyDesignation=" + Database.Procedures.CompanySettings.GetCompanyDesignation() + "&" +
                                      "BaseURLWeb=" + Database.Procedures.GeneralConfiguration.GetBaseURLWeb() + "&" +
                                      "WorkingDate=" + CommonFunctions.DateTimeToString(workingDate) + "&" +
                                      "CustomContent=" + Server.UrlEncode(txtCustomContentUsedInCustomerDocuments.Text) + "&" +
                                      "ViewType=" + CommonConstants.GENERALCONFIGDOCUMENTSCUSTOMERDOCUMENT + "&" +
                                      "LoginName=" + Globals.UserInfo.LoginName;

            // Opens the REPORTEDIT report with the built parameters. This handler has no try block
            // of its own.
            CommonFunctions.ShowReport(CommonConstants.REPORTEDIT, reportParameters, null, false, false, null);
        }

        /// <summary>
        /// Handles the Click event of the ibCustomContentUsedInCustomerOrders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ImageClickEventArgs" /> instance containing the event data.</param>
        protected void ibCustomContentUsedInCustomerOrders_Click(object sender, ImageClickEventArgs e)
        {
            // Same URL layout as the customer documents preview, built from the customer orders
            // text box, with ViewType GENERALCONFIGDOCUMENTSCUSTOMERORDERS.
            DateTime workingDate = LoginBase.GetLoginWorkingDate(Globals.UserInfo.LoginName);

            string reportParameters = TempReportFilesPrefix + "?" +
                                      "CompanyDesignation=" + Database.Procedures.CompanySettings.GetCompanyDesignation() + "&" +
                                      "BaseURLWeb=" + Database.Procedures.GeneralConfiguration.GetBaseURLWeb() + "&" +
                                      "WorkingDate=" + CommonFunctions.DateTimeToString(workingDate) + "&" +
                                      "CustomContent=" + Server.UrlEncode(txtCustomContentUsedInCustomerOrders.Text) + "&" +
                                      "ViewType=" + CommonConstants.GENERALCONFIGDOCUMENTSCUSTOMERORDERS + "&"
                                      + "LoginName=" + Globals.UserInfo.LoginName;

            CommonFunctions.ShowReport(CommonConstants.REPORTEDIT, reportParameters, null, false, false, null);
        }

        /// <summary>
        /// Handles the Click event of the ibCustomContentUsedInSupplierDocuments control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ImageClickEventArgs" /> instance containing the event data.</param>
        protected void ibCustomContentUsedInSupplierDocuments_Click(object sender, ImageClickEventArgs e)
        {
            // Same URL layout again, built from the supplier documents text box, with ViewType
            // GENERALCONFIGDOCUMENTSSUPPLIERDOCUMENT.
            DateTime workingDate = LoginBase.GetLoginWorkingDate(Globals.UserInfo.LoginName);

            string reportParameters = TempReportFilesPrefix + "?" +
                                      "CompanyDesignation=" + Database.Procedures.CompanySettings.GetCompanyDesignation() + "&" +
                                      "BaseURLWeb=" + Database.Procedures.GeneralConfiguration.GetBaseURLWeb() + "&" +
                                      "WorkingDate=" + CommonFunctions.DateTimeToString(workingDate) + "&" +
                                      "CustomContent=" + Server.UrlEncode(txtCustomContentUsedInSupplierDocuments.Text) + "&" +
                                      "ViewType=" + CommonConstants.GENERALCONFIGDOCUMENTSSUPPLIERDOCUMENT + "&" +
                                      "LoginName=" + Globals.UserInfo.LoginName;

            CommonFunctions.ShowReport(CommonConstants.REPORTEDIT, reportParameters, null, false, false, null);
        }

        /// <summary>
        /// Handles the Click event of the ibCustomContentUsedInSupplierOrders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ImageClickEventArgs" /> instance containing the event data.</param>
        protected void ibCustomContentUsedInSupplierOrders_Click(object sender, ImageClickEventArgs e)
        {
            // Same URL layout again, built from the supplier orders text box, with ViewType
            // GENERALCONFIGDOCUMENTSSUPPLIERORDERS.
            DateTime workingDate = LoginBase.GetLoginWorkingDate(Globals.UserInfo.LoginName);

            string reportParameters = TempReportFilesPrefix + "?" +
                                      "CompanyDesignation=" + Database.Procedures.CompanySettings.GetCompanyDesignation() + "&" +
                                      "BaseURLWeb=" + Database.Procedures.GeneralConfiguration.GetBaseURLWeb() + "&" +
                                      "WorkingDate=" + CommonFunctions.DateTimeToString(workingDate) + "&" +
                                      "CustomContent=" + Server.UrlEncode(txtCustomContentUsedInSupplierOrders.Text) + "&" +
                                      "ViewType=" + CommonConstants.GENERALCONFIGDOCUMENTSSUPPLIERORDERS + "&" +
                                      "LoginName=" + Globals.UserInfo.LoginName;

            CommonFunctions.ShowReport(CommonConstants.REPORTEDIT, reportParameters, null, false, false, null);
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
