/*
 * Code-behind for an ASP.NET Web Forms page that edits a service zone record. It derives from
 * WebUIBasePage and declares the page's controls as typed fields. During OnInit it connects four
 * of its custom buttons to one shared handler and runs the base initialisation. It then works out
 * how many decimals the local currency uses for article values and for document values, calls
 * LoadAvailableTaxes and LoadServiceZone, and adds the session style's file-list CSS. The article
 * decimal count is cached in Session after it is first read, so postbacks skip the database query.
 * The document decimal count is fetched again through BFCurrency on every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        #region Page Properties
        /// <summary>
        /// Returns the same literal on every request. Changing the string changes the identifier
        /// this page reports to any code that reads PageOptionID through the WebUIBasePage type.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "fileServiceZones";
            }
        }

        #endregion

        /// <summary>
        /// Number of decimal places the local currency uses for article values. A new page instance
        /// is created for each request, so this field starts at 0 every time. It holds a real value
        /// only after GetLocalCurrencyArticleDecimals has run in OnInit. It is filled from the
        /// database on a first load or when the session entry is absent, and from Session
        /// otherwise.
        /// </summary>
        private byte LocalCurrencyArticleDecimals;
        /// <summary>
        /// Number of decimal places the local currency uses for document values. OnInit assigns it
        /// on every request from BFCurrency.GetCurrencyInfo, with no session caching. Any read
        /// before that assignment sees 0.
        /// </summary>
        private byte LocalCurrencyDocumentDecimals;

        #region Controls
        /// <summary>
        /// ASP.NET assigns each of these protected fields from the markup by matching the field
        /// name to a control ID. Renaming a field without renaming the matching ID leaves the field
        /// null, and the first access then throws NullReferenceException.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// A ScriptManager must be on the page for the UpdatePanel controls declared below
        /// (UpdatePanel2 and UpdatePanel3) to do partial rendering.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        /// <summary>
        /// The header inputs follow: an active flag, a code, a designation and a warehouse code.
        /// The RequiredFieldValidator and RangeValidator fields among them take their target and
        /// bounds from their own ControlToValidate, MinimumValue and MaximumValue properties.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblWarehouseCode;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseCode;
        /// <summary>
        /// Help-list user control declared beside txtWarehouseCode. Its type comes from the
        /// project's WebUserControls namespace.
        /// </summary>
        protected global::Web.WebUserControls.wucHelpList wucHLWarehouseCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWarehouseCode;
        /// <summary>
        /// A RangeValidator passes an empty input without complaint. That is why the warehouse code
        /// also has rfvWarehouseCode, which is what rejects an empty value.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.Label lblWarehouseDesignation;
        /// <summary>
        /// Each wucTabView here is declared just before a MultiView with the same suffix: Main,
        /// DocumentType, POSDocuments, WorkingMode, WorkingModePOS and FoodAndBeverage. A MultiView
        /// renders only its active View, so controls in inactive Views are still instantiated and
        /// keep view state but produce no output.
        /// </summary>
        protected global::Web.WebUserControls.wucTabView wucTVMain;
        protected global::System.Web.UI.WebControls.MultiView MVMain;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Web.WebUserControls.wucTabView wucTVDocumentType;
        protected global::System.Web.UI.WebControls.MultiView MVDocumentType;
        protected global::System.Web.UI.WebControls.View View6;
        /// <summary>
        /// The drop-down lists that follow select document types for retail, point-of-sale,
        /// supplier, order, fabrication and budgeting operations. The options and the selected
        /// value of each come from code that fills and reads them.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblRetailSaleDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetailSaleDocumentType;
        protected global::System.Web.UI.WebControls.Label lblRetailReceiptDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetailReceiptDocumentType;
        /// <summary>
        /// Rows typed as HtmlTableRow can be shown or hidden as a unit through Visible. Setting
        /// Visible to false leaves the row, its label and its input out of the rendered HTML
        /// altogether.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetailCashAccountingSchemeDefaultReceiptDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetailElectronicDocumentType;
        protected global::System.Web.UI.WebControls.Label lblRetailElectronicDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetailElectronicDocumentType;
        protected global::System.Web.UI.WebControls.Label lblRetailCompanyLogo;
        /// <summary>
        /// A FileUpload carries a file only on the postback in which the user picked one. On any
        /// other request HasFile is false, so an empty upload cannot be told apart from no change
        /// by the control alone. The remove checkbox and preview controls that follow give separate
        /// signals for those cases.
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload fuRetailCompanyLogo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetailCompanyLogoRemove;
        protected global::System.Web.UI.WebControls.Label lblRetailCompanyLogoRemove;
        protected global::System.Web.UI.WebControls.CheckBox cbRetailCompanyLogoRemove;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetailCompanyLogoPreview;
        protected global::System.Web.UI.WebControls.Label lblRetailCompanyLogoPreview;
        /// <summary>
        /// ImageButton used as a logo preview. Clicking an ImageButton posts the page back unless
        /// client script stops it.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton ibRetailCompanyLogoPreview;
        protected global::System.Web.UI.WebControls.View View7;
        protected global::Web.WebUserControls.wucTabView wucTVPOSDocuments;
        protected global::System.Web.UI.WebControls.MultiView MVPOSDocuments;
        protected global::System.Web.UI.WebControls.View View16;
        protected global::System.Web.UI.WebControls.Label lblPOSSaleDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSSaleDocumentType;
        protected global::System.Web.UI.WebControls.Label lblPOSReceiptDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSReceiptDocumentType;
        /// <summary>
        /// From here to the POS electronic credit document type, every document-type drop-down has
        /// its own HtmlTableRow. Each one can therefore be hidden independently of the others.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBillDocumentType;
        protected global::System.Web.UI.WebControls.Label lblBillDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlBillDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInternalConsumptionDocumentType;
        protected global::System.Web.UI.WebControls.Label lblInternalConsumptionDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlInternalConsumptionDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockBreakDocumentType;
        protected global::System.Web.UI.WebControls.Label lblStockBreakDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockBreakDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCanceledDocumentType;
        protected global::System.Web.UI.WebControls.Label lblCanceledDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlCanceledDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCreditDocumentType;
        protected global::System.Web.UI.WebControls.Label lblCreditDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreditDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPMSCreditDocumentType;
        protected global::System.Web.UI.WebControls.Label lblPMSCreditDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlPMSCreditDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSElectronicDocumentType;
        protected global::System.Web.UI.WebControls.Label lblPOSElectronicDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSElectronicDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSElectronicCreditDocumentType;
        protected global::System.Web.UI.WebControls.Label lblPOSElectronicCreditDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSElectronicCreditDocumentType;
        protected global::System.Web.UI.WebControls.View View17;
        /// <summary>
        /// The gift report selector and the POS company logo group repeat the pattern of the retail
        /// logo group above. The POS group has its own FileUpload, remove checkbox and preview
        /// button.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGiftReport;
        protected global::System.Web.UI.WebControls.Label lblGiftReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlGiftReport;
        protected global::System.Web.UI.WebControls.Label lblPOSCompanyLogo;
        protected global::System.Web.UI.WebControls.FileUpload fuPOSCompanyLogo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSCompanyLogoRemove;
        protected global::System.Web.UI.WebControls.Label lblPOSCompanyLogoRemove;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSCompanyLogoRemove;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSCompanyLogoPreview;
        protected global::System.Web.UI.WebControls.Label lblPOSCompanyLogoPreview;
        protected global::System.Web.UI.WebControls.ImageButton ibPOSCompanyLogoImagePreview;
        protected global::System.Web.UI.WebControls.View View8;
        /// <summary>
        /// Note that ddlSupplierPaymentOrderDocumentTypeCode keeps a Code suffix that its sibling
        /// drop-downs lack. Code referring to it must use that exact name.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSupplierPurchaseDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierPurchaseDocumentType;
        protected global::System.Web.UI.WebControls.Label lblSupplierReceiptDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierReceiptDocumentType;
        protected global::System.Web.UI.WebControls.Label lblSupplierPaymentOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierPaymentOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.View View9;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetailOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblRetailOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetailOrderDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSupplierOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblSupplierOrderDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlSupplierOrderDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInternalRequisitionConvertionDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblInternalRequisitionConvertionDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlInternalRequisitionConvertionDocumentTypeCode;
        protected global::System.Web.UI.WebControls.View View10;
        protected global::System.Web.UI.WebControls.Label lblFabricationDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlFabricationDocumentType;
        protected global::System.Web.UI.WebControls.View View14;
        protected global::System.Web.UI.WebControls.Label lblBudgetingDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlBudgetingDocumentType;
        protected global::System.Web.UI.WebControls.View View2;
        /// <summary>
        /// An EAC code input sits in a hideable row. It is guarded by both a required and a range
        /// validator, so it must be non-empty and within the range configured on rvEACCode.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREACCode;
        protected global::System.Web.UI.WebControls.Label lblEACCode;
        protected global::System.Web.UI.WebControls.TextBox txtEACCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEACCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEACCode;
        /// <summary>
        /// These free-text header, footer and legal-information boxes are plain TextBox fields with
        /// no validators declared. Any length or content limits must come from the markup or from
        /// the code that saves them.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblDocumentsHeader;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentsHeader;
        protected global::System.Web.UI.WebControls.Label lblDocumentsFooter;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentsFooter;
        protected global::System.Web.UI.WebControls.Label lblReportsHeader;
        protected global::System.Web.UI.WebControls.TextBox txtReportsHeader;
        protected global::System.Web.UI.WebControls.Label lblReportsFooter;
        protected global::System.Web.UI.WebControls.TextBox txtReportsFooter;
        protected global::System.Web.UI.WebControls.Label lblLegalInformationOnCreditDocuments;
        protected global::System.Web.UI.WebControls.TextBox txtLegalInformationOnCreditDocuments;
        protected global::System.Web.UI.WebControls.Label lblLegalInformationOnStandardDocuments;
        protected global::System.Web.UI.WebControls.TextBox txtLegalInformationOnStandardDocuments;
        /// <summary>
        /// The offline-documents footer sits in its own row, TRCVOfflineDocumentsFooter, so it can
        /// be hidden separately from the other header and footer boxes.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCVOfflineDocumentsFooter;
        protected global::System.Web.UI.WebControls.Label lblCVOfflineDocumentsFooter;
        protected global::System.Web.UI.WebControls.TextBox txtCVOfflineDocumentsFooter;
        protected global::System.Web.UI.WebControls.View View20;
        /// <summary>
        /// The address code is checked by a RegularExpressionValidator, which skips empty input.
        /// The required validator is what enforces presence. The hyperlink and image fields beside
        /// it are declared as separate server controls.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCVAddressCode;
        protected global::System.Web.UI.WebControls.TextBox txtCVAddressCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCVAddressCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator reCVAddressCode;
        protected global::System.Web.UI.WebControls.HyperLink hlCVAddressCode;
        protected global::System.Web.UI.WebControls.Image imgCVAddressCode;
        protected global::System.Web.UI.WebControls.Label lblCVAddressDetail;
        protected global::System.Web.UI.WebControls.TextBox txtCVAddressDetail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCVAddressDetail;
        /// <summary>
        /// A CustomValidator runs its server-side check through its ServerValidate event during
        /// Page.Validate. Page.IsValid reflects this check only after validation has run for the
        /// postback.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvCVAddressDetail;
        protected global::System.Web.UI.WebControls.View View3;
        protected global::Web.WebUserControls.wucTabView wucTVWorkingMode;
        protected global::System.Web.UI.WebControls.MultiView MVWorkingMode;
        protected global::System.Web.UI.WebControls.View View18;
        /// <summary>
        /// These are the working-mode options. Several of them are checkboxes inside hideable rows,
        /// which lets individual options be removed from the output without touching their
        /// neighbours.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblRetailReturnToDefaultDocumentType;
        protected global::System.Web.UI.WebControls.CheckBox cbRetailReturnToDefaultDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSupplierReturnToDefaultDocumentType;
        protected global::System.Web.UI.WebControls.Label lblSupplierReturnToDefaultDocumentType;
        protected global::System.Web.UI.WebControls.CheckBox cbSupplierReturnToDefaultDocumentType;
        protected global::System.Web.UI.WebControls.Label lblForceEntityIntroductionOnDocuments;
        protected global::System.Web.UI.WebControls.CheckBox cbForceEntityIntroductionOnDocuments;
        protected global::System.Web.UI.WebControls.Label lblPaymentConditionCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentCondition;
        protected global::System.Web.UI.WebControls.Label lblArticleListType;
        protected global::System.Web.UI.WebControls.DropDownList ddlArticleListType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREndOfDayType;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayType;
        protected global::System.Web.UI.WebControls.DropDownList ddlEndOfDayType;
        protected global::System.Web.UI.WebControls.View View19;
        protected global::Web.WebUserControls.wucTabView wucTVWorkingModePOS;
        protected global::System.Web.UI.WebControls.MultiView MVWorkingModePOS;
        protected global::System.Web.UI.WebControls.View View21;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSReturnToDefaultDocumentType;
        /// <summary>
        /// The field names keep the spelling Resturn. Both the markup IDs and any code using these
        /// two controls must match that spelling.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPOSResturnToDefaultDocumentType;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSResturnToDefaultDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSAllowArticlesWithoutCategory;
        protected global::System.Web.UI.WebControls.Label lblPOSAllowArticlesWithoutCategory;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSAllowArticlesWithoutCategory;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSUseCustomButtons;
        protected global::System.Web.UI.WebControls.Label lblPOSUseCustomButtons;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSUseCustomButtons;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRServiceZoneIgnorePMSCreditLimit;
        protected global::System.Web.UI.WebControls.Label lblIgnorePMSCreditLimit;
        protected global::System.Web.UI.WebControls.CheckBox cbIgnorePMSCreditLimit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGroupArticlesBeforePayment;
        protected global::System.Web.UI.WebControls.Label lblGroupArticlesBeforePayment;
        protected global::System.Web.UI.WebControls.CheckBox cbGroupArticlesBeforePayment;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRShowIngredientsWindowAfterArticlesListClick;
        protected global::System.Web.UI.WebControls.Label lblPOSShowIngredientsWindowAfterArticleClickInArticlesList;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSShowIngredientsWindowAfterArticleClickInArticlesList;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGPOSShowDetailsQuantity;
        protected global::System.Web.UI.WebControls.Label lblPOSShowDetailsQuantity;
        /// <summary>
        /// The checkbox field is named cbPOSShowDetailsQuantityTotal, while its label and row use
        /// different stems. Lookups by name have to use each field's exact identifier.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox cbPOSShowDetailsQuantityTotal;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGPOSUseSubsy;
        protected global::System.Web.UI.WebControls.Label lblPOSUseSubFamiliesOrSubCategories;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSUseSubFamiliesOrSubCategories;
        protected global::System.Web.UI.WebControls.View View22;
        /// <summary>
        /// Each POS sort-order drop-down sits in its own HtmlTableRow. The list is families,
        /// articles, article extras, holds and descriptives.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSFamiliesSortOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSFamiliesSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSFamiliesSortOrder;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSArticlesSortOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSArticlesSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSArticlesSortOrder;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSArticleExtrasSortOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSArticleExtrasSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSArticleExtrasSortOrder;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSArticleHoldsSortOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSArticleHoldsSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSArticleHoldsSortOrder;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSArticleDescriptivesSortOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSArticleDescriptivesSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSArticleDescriptivesSortOrder;
        protected global::System.Web.UI.WebControls.View View23;
        /// <summary>
        /// The tip-suggestion settings follow. The percentage has a TextBox paired with a numeric
        /// up-down user control, plus a required validator and a regex validator. The minimum total
        /// value to apply has the same required-plus-regex pair. A regex validator accepts empty
        /// input, so the required validators are what reject blanks.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTipSuggestion;
        protected global::System.Web.UI.WebControls.Label lblPOSTipSuggestion;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSTipSuggestion;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTipSuggestionPercentage;
        protected global::System.Web.UI.WebControls.Label lblPOSTipSuggestionPercentage;
        protected global::System.Web.UI.WebControls.TextBox txtTipSuggestionPercentage;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTipSuggestionPercentage;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTipSuggestionPercentage;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTipSuggestionPercentage;
        protected global::System.Web.UI.WebControls.Label lblTipSuggestionMinimumTotalValueToApply;
        protected global::System.Web.UI.WebControls.TextBox txtTipSuggestionMinimumTotalValueToApply;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtTipSuggestionMinimumTotalValueToApply;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtTipSuggestionMinimumTotalValueToApply;
        /// <summary>
        /// Three free-text labels for tip wording, with no validators declared on them.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPOSTipText;
        protected global::System.Web.UI.WebControls.TextBox txtPOSTipText;
        protected global::System.Web.UI.WebControls.Label lblPOSTipSuggestionText;
        protected global::System.Web.UI.WebControls.TextBox txtPOSTipSuggestionText;
        protected global::System.Web.UI.WebControls.Label lblPOSTipTotalWithSugestionText;
        protected global::System.Web.UI.WebControls.TextBox txtPOSTipTotalWithSugestionText;
        protected global::System.Web.UI.WebControls.View View4;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::System.Web.UI.WebControls.Label lblRate;
        /// <summary>
        /// The tax section holds a Panel, an UpdatePanel and an HtmlTable named
        /// TABLETaxOnServiceZoneList. Rows added to an HtmlTable at run time are not kept in view
        /// state, so any such rows must be built again on each request.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLETaxOnServiceZoneList;
        protected global::System.Web.UI.WebControls.View View5;
        /// <summary>
        /// Seven end-of-day report copy counts follow: article, family, terminal cash flow, totals
        /// by day, totals by payment types, totals by hours and totals by sales persons. Each has a
        /// TextBox, a numeric up-down control, a RequiredFieldValidator and a RangeValidator.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportArticlePrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportArticlePrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportArticlePrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportArticlePrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportArticlePrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportFamilyPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportFamilyPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportFamilyPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportFamilyPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportFamilyPrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportTerminalCashFlowPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportTerminalCashFlowPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportTerminalCashFlowPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportTerminalCashFlowPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportTerminalCashFlowPrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportTotalsByDayPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportTotalsByDayPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportTotalsByDayPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportTotalsByDayPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportTotalsByDayPrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportTotalsByPaymentTypesPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportTotalsByPaymentTypesPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportTotalsByPaymentTypesPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportTotalsByPaymentTypesPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportTotalsByPaymentTypesPrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportTotalsByHoursPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportTotalsByHoursPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportTotalsByHoursPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportTotalsByHoursPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportTotalsByHoursPrinterCopies;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayReportTotalsBySalesPersonsPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtEndOfDayReportTotalsBySalesPersonsPrinterCopies;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDEndOfDayReportTotalsBySalesPersonsPrinterCopies;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEndOfDayReportTotalsBySalesPersonsPrinterCopies;
        protected global::System.Web.UI.WebControls.RangeValidator rvEndOfDayReportTotalsBySalesPersonsPrinterCopies;
        protected global::System.Web.UI.WebControls.View View11;
        /// <summary>
        /// Table-service options include the work-with-tables flag and a PMS interface selector in
        /// a hideable row. TABLEFB is an HtmlTable that can be shown or hidden as a whole.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblWorkWithTables;
        protected global::System.Web.UI.WebControls.CheckBox cbWorkWithTables;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPMSInterface;
        protected global::System.Web.UI.WebControls.Label lblPMSInterface;
        protected global::System.Web.UI.WebControls.DropDownList ddlPMSInterface;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEFB;
        protected global::Web.WebUserControls.wucTabView wucTVFoodAndBeverage;
        protected global::System.Web.UI.WebControls.MultiView MVFoodAndBeverage;
        protected global::System.Web.UI.WebControls.View View12;
        /// <summary>
        /// The food-and-beverage sub-tabs follow. They hold table split, table lock, guest card,
        /// pax, beeper, seat count, post-request printing and end-of-day-with-open-tables options.
        /// The seat count uses the same four-control pattern as the report copy counts.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCanUseTableSplits;
        protected global::System.Web.UI.WebControls.CheckBox cbCanUseTableSplits;
        protected global::System.Web.UI.WebControls.Label lblLockTablesToUsersThatOpened;
        protected global::System.Web.UI.WebControls.CheckBox cbLockTablesToUsersThatOpened;
        protected global::System.Web.UI.WebControls.Label lblAlwaysAskForGuestCard;
        protected global::System.Web.UI.WebControls.CheckBox cbAlwaysAskForGuestCard;
        protected global::System.Web.UI.WebControls.Label lblRequestPax;
        protected global::System.Web.UI.WebControls.DropDownList ddlRequestPax;
        protected global::System.Web.UI.WebControls.Label lblRequestBeeperNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlRequestBeeperNumber;
        protected global::System.Web.UI.WebControls.Label lblNumberOfSeats;
        protected global::System.Web.UI.WebControls.TextBox txtNumberOfSeats;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDNumberOfSeats;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNumberOfSeats;
        protected global::System.Web.UI.WebControls.RangeValidator rvNumberOfSeats;
        protected global::System.Web.UI.WebControls.Label lblAfterRequestPrinting;
        protected global::System.Web.UI.WebControls.DropDownList ddlAfterRequestPrinting;
        protected global::System.Web.UI.WebControls.Label lblEndOfDayWithOpenTables;
        protected global::System.Web.UI.WebControls.CheckBox cbEndOfDayWithOpenTables;
        protected global::System.Web.UI.WebControls.View View15;
        protected global::System.Web.UI.WebControls.Label lblShowLastEntityDeliveryOrder;
        protected global::System.Web.UI.WebControls.CheckBox cbShowLastEntityDeliveryOrder;
        protected global::System.Web.UI.WebControls.View View13;
        /// <summary>
        /// Printing options: cancel and transfer tickets, print types for requests and for bills
        /// and documents, and the transfers report name.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblPrintRequestCancelTicket;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintRequestCancelTicket;
        protected global::System.Web.UI.WebControls.Label lblPrintRequestTransferTicket;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintRequestTransferTicket;
        protected global::System.Web.UI.WebControls.Label lblRequestPrintType;
        protected global::System.Web.UI.WebControls.DropDownList ddlRequestPrintType;
        protected global::System.Web.UI.WebControls.Label lblBillAndDocumentsPrintType;
        protected global::System.Web.UI.WebControls.DropDownList ddlBillAndDocumentsPrintType;
        protected global::System.Web.UI.WebControls.Label lblTransfersReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransfersReportName;
        /// <summary>
        /// These are the page's custom buttons and its message panel. OnInit subscribes
        /// wucButtonArticles, wucButtonTables, wucButtonMealSchedule and wucButtonConfirm to one
        /// shared handler.
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonTables;
        protected global::Web.WebUserControls.wucButton wucButtonMealSchedule;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Web.WebUserControls.wucButton wucButtonArticles;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion

        #region Page Events

        /// <summary>
        /// Runs in the Init stage of every request, postbacks included, before view state is loaded
        /// and before posted form values are applied. Anything LoadAvailableTaxes or
        /// LoadServiceZone creates here can therefore have its view state and posted values
        /// restored afterwards. Values they assign to existing controls on a postback can be
        /// replaced later by posted data.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // All four subscriptions point at the same wucButton_OnCommand method, so that handler
            // has to tell the buttons apart itself. Subscribing during Init means the handlers are
            // attached before postback events are raised later in the lifecycle.
            wucButtonArticles.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonTables.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonMealSchedule.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Page.OnInit raises the page's Init event. The base page's own initialisation runs at
            // this point, before any of the data loading below.
            base.OnInit(e);
            // Must run before LoadAvailableTaxes and LoadServiceZone so
            // LocalCurrencyArticleDecimals already holds its value when they are called. Otherwise
            // the field would still be 0.
            GetLocalCurrencyArticleDecimals();

            // Takes the currency ID from the page's generalConfiguration member.
            // GetLocalCurrencyArticleDecimals instead reads the ID from the first
            // GeneralConfigurations row. This lookup is repeated on every request, postbacks
            // included.
            LocalCurrencyDocumentDecimals = (new BFCurrency(this.CompanyDatabase)).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).DocumentDecimals;

            // Both loaders run after both decimal fields are set.
            LoadAvailableTaxes();
            LoadServiceZone();
            // Adds the stylesheet named by the current session's style. It is called on every
            // request because the page's head content is rebuilt each time.
            AddCSS(CurrentSession.Style.FileList);
        }

        #endregion

        #region Main Header
        /// <summary>
        /// Fills LocalCurrencyArticleDecimals. On a first load, or whenever the Session key is
        /// absent (for example after the session expires), it queries the database and stores the
        /// result in Session. Otherwise it unboxes the cached value. Example: on a first GET with a
        /// currency whose ArticleDecimals is 4, the field becomes 4 and Session holds a boxed byte
        /// 4. A later postback skips the query and casts that object back to 4. The key is shared
        /// by every page in the same session, and the (byte) unbox throws InvalidCastException if
        /// anything else stored a non-byte under it.
        /// </summary>
        private void GetLocalCurrencyArticleDecimals()
        {
            if (!IsPostBack || this.Session["LocalCurrencyArticleDecimals"] == null)
            {
                // Both First calls throw InvalidOperationException when nothing matches. That
                // happens if there is no GeneralConfigurations row, or if no currency has the
                // configured local currency ID.
                DorneTia.Currency currency = CompanyDatabase.Currencies.Where(currency2 => currency2.ID == CompanyDatabase.GeneralConfigurations.First().LocalCurrencyID).First();
                LocalCurrencyArticleDecimals = currency.ArticleDecimals;
                // The value is stored as a boxed byte, which is the exact type the postback branch
                // casts back to.
                this.Session["LocalCurrencyArticleDecimals"] = LocalCurrencyArticleDecimals;
            }
            else
                LocalCurrencyArticleDecimals = (byte)this.Session["LocalCurrencyArticleDecimals"];
        }
        #endregion
    }
}
