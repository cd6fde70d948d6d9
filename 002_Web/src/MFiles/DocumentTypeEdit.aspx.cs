/*
 * Edits a single DocumentType record in an ASP.NET Web Forms page, for inserting, cloning or
 * viewing/editing a stored row. OnInit loads the entity into the documentType field and fills the
 * lists that depend on the certification country. The first Page_Load fills the remaining lists,
 * binds the entity with BindForm and runs the check* methods, which restore defaults and then
 * lock, clear or force controls according to transaction type, entity type, stock sign, price type
 * and SAF-T code; every selection handler, BindForm and the XML import re-enter that same cascade.
 * Saving runs FormIsValid and then ConfirmForm: FormIsValid resolves the typed warehouse codes
 * into fields that ConfirmForm reads in the same request, and two hidden link buttons re-enter
 * that pair once the user answers a warning. ConfirmForm logs changes to an existing record,
 * writes the entity, and then applies the serial links left in session by the serials page, or
 * copies serial and state links for a clone.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Data.SqlClient;
using System.Text;
using System.IdentityModel.Tokens;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Collections.Generic;
using DorneTia;
using System.IO;
using static Web.MFiles.DocumentTypeDocumentSerialsEdit;
using static Web.WebUserControls.wucButton;
using static Web.WebUserControls.wucTabView;
using System.Linq;

namespace Web.MFiles
{
    /// <summary>
    /// Page for one DocumentType row, opened for insert, clone or view/edit according to the base
    /// page's PageOperation and PageOperationID. Most of its code keeps dependent controls
    /// consistent: selection changes funnel into the check* methods, which first restore defaults
    /// through RestoreFormDefaults and then lock or force values for the chosen transaction type,
    /// entity type, stock sign and price type.
    /// </summary>
    public class DocumentTypeEdit : WebUIBasePage
    {
        #region [Controls]
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        /// <summary>
        /// wucTabView1 switches MultiView1, while FormIsValid and ConfirmForm set
        /// MultiView1.ActiveViewIndex straight from eTab values; the views inside MultiView1
        /// therefore have to sit in eTab's numeric order, or an error message opens the wrong tab.
        /// </summary>
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label lblTransactionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransactionType;
        protected global::System.Web.UI.WebControls.Label lblEntityType;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityType;
        protected global::System.Web.UI.WebControls.Label lblCurrentAccountTransactionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrentAccountTransactionType;
        /// <summary>
        /// Controls named TR* are whole table rows whose Visible flag hides a setting by licence
        /// option, certification country or current selection. A hidden row's checkbox or list
        /// keeps the value bound into it, and ConfirmForm reads and saves it like any visible
        /// control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockTransactionType;
        protected global::System.Web.UI.WebControls.Label lblStockTransactionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockTransactionType;
        protected global::System.Web.UI.WebControls.Label lblReportOperationType;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportOperationType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePriceCalculationType;
        protected global::System.Web.UI.WebControls.Label lblSalePriceCalculationType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSalePriceCalculationType;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPriceType;
        protected global::System.Web.UI.WebControls.Label lblPricesIncludeTax;
        protected global::System.Web.UI.WebControls.CheckBox cbPricesIncludeTax;
        protected global::System.Web.UI.WebControls.Label lblApplicationType;
        protected global::System.Web.UI.WebControls.DropDownList ddlApplicationType;
        protected global::System.Web.UI.WebControls.Label lblGeneratesReceipt;
        protected global::System.Web.UI.WebControls.CheckBox cbGeneratesReceipt;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockControlByBatch;
        protected global::System.Web.UI.WebControls.Label lblStockControlByBatch;
        protected global::System.Web.UI.WebControls.CheckBox cbStockControlByBatch;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDefaultAuthorizationStatus;
        protected global::System.Web.UI.WebControls.Label lblDefaultAuthorizationStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlDefaultAuthorizationStatus;
        protected global::System.Web.UI.WebControls.Label lblDefaultUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlDefaultUnit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRElectronicPaymentGenerateReferenceType;
        protected global::System.Web.UI.WebControls.Label lblElectronicPaymentGenerateReferenceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlElectronicPaymentGenerateReferenceType;
        protected global::System.Web.UI.WebControls.View View4;
        protected global::System.Web.UI.WebControls.Label lblSAFTCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.Label lblAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.Label lblSAFTUtilizationType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTUtilizationType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRUseTemporaryNumbering;
        protected global::System.Web.UI.WebControls.Label lblUseTemporaryNumbering;
        protected global::System.Web.UI.WebControls.CheckBox cbUseTemporaryNumbering;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRUseCashAccountingScheme;
        protected global::System.Web.UI.WebControls.Label lblUseCashAccountingScheme;
        protected global::System.Web.UI.WebControls.CheckBox cbUseCashAccountingScheme;
        /// <summary>
        /// The hash row, like the Export, Import and GetHash buttons, is made visible by
        /// ddlSAFTCode_SelectIndexChanged only while no SAF-T code is selected; the text in txtHash
        /// is what ConfirmForm passes to ValidateHashOnDocumentType.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRHash;
        protected global::System.Web.UI.WebControls.Label lblHash;
        protected global::System.Web.UI.WebControls.TextBox txtHash;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintsValues;
        protected global::System.Web.UI.WebControls.Label lblPrintsValues;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintsValues;
        protected global::Web.WebUserControls.wucButton wucButtonExport;
        protected global::Web.WebUserControls.wucButton wucButtonImport;
        protected global::Web.WebUserControls.wucButton wucButtonGetHash;
        protected global::System.Web.UI.WebControls.View View7;
        protected global::System.Web.UI.WebControls.Label lblCVCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlCVCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCVReceiptTypeCode;
        protected global::System.Web.UI.WebControls.Label lblCVReceiptTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlCVReceiptTypeCode;
        /// <summary>
        /// Custom validators driven from code-behind: ConfirmForm sets IsValid to false when a Cape
        /// Verde receipt or transport document is left with the NotDefined sub-type, and then keeps
        /// the user on the CV tab.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvCVReceiptTypeCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCVTransportDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblCVTransportDocumentTypeCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlCVTransportDocumentTypeCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvCVTransportDocumentTypeCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCVAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.Label lblCVAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlCVAlternativeDocumentType;
        protected global::System.Web.UI.WebControls.View View6;
        protected global::System.Web.UI.WebControls.Label lblEDICode;
        protected global::System.Web.UI.WebControls.DropDownList ddlEDICode;
        protected global::System.Web.UI.WebControls.View View5;
        protected global::System.Web.UI.WebControls.Label lblAffectsArticleAveragePrices;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectsArticleAveragePrices;
        protected global::System.Web.UI.WebControls.Label lblAffectsArticleTransactionTotals;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectsArticleTransactionTotals;
        protected global::System.Web.UI.WebControls.Label lblCalculateArticleTotals;
        protected global::System.Web.UI.WebControls.DropDownList ddlCalculateArticleTotals;
        protected global::System.Web.UI.WebControls.Label lblAffectsSalesPersonSales;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectsSalesPersonSales;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCanUsePMS;
        protected global::System.Web.UI.WebControls.Label lblCanUsePMS;
        protected global::System.Web.UI.WebControls.CheckBox cbCanUsePMS;
        protected global::System.Web.UI.WebControls.Label lblHasDueDate;
        protected global::System.Web.UI.WebControls.CheckBox cbHasDueDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSUseTip;
        protected global::System.Web.UI.WebControls.Label lblPOSUseTip;
        protected global::System.Web.UI.WebControls.CheckBox cbPOSUseTip;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.Label lblPrintPreview;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblArchivePrintedDocument;
        protected global::System.Web.UI.WebControls.CheckBox cbArchivePrintedDocument;
        protected global::System.Web.UI.WebControls.Label lblPrinterCopies;
        protected global::System.Web.UI.WebControls.TextBox txtPrinterCopies;
        /// <summary>
        /// Spinners for the two copy counts. wucNumericUpDown2's MaximumValue is dropped to 0 for
        /// fabrication and budgeting types, matching the "0" forced into
        /// txtPrinterCopiesForeignCurrency, and RestoreFormDefaults raises it back to 99.
        /// </summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrinterCopiesForeignCurrency;
        protected global::System.Web.UI.WebControls.Label lblPrinterCopiesForeignCurrency;
        protected global::System.Web.UI.WebControls.TextBox txtPrinterCopiesForeignCurrency;
        protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.Label lblReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintGiftTicket_POS;
        protected global::System.Web.UI.WebControls.Label lblPrintGiftTicket_POS;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintGiftTicket_POS;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintLogo_POS;
        protected global::System.Web.UI.WebControls.Label lblPrintLogo_POS;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintLogo_POS;
        protected global::System.Web.UI.WebControls.Label lblPrintLogo_Retail;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintLogo_Retail;
        protected global::System.Web.UI.WebControls.Label lblSendDocumentsByEmail;
        protected global::System.Web.UI.WebControls.CheckBox cbSendDocumentsByEmail;
        protected global::System.Web.UI.WebControls.View View3;
        protected global::System.Web.UI.WebControls.Label lblSourceWarehouseCode;
        protected global::System.Web.UI.WebControls.TextBox txtSourceWarehouseCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSourceWarehouseCode;
        /// <summary>
        /// Range validators whose IsValid is also set from code-behind, by
        /// UpdateDesignationsFromCode on every request and by FormIsValid when a typed warehouse
        /// code has no matching warehouse.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvSourceWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblSourceWarehouseDesignation;
        protected global::System.Web.UI.WebControls.Label lblTargetWarehouseCode;
        protected global::System.Web.UI.WebControls.TextBox txtTargetWarehouseCode;
        protected global::Web.WebUserControls.wucHelpList wucHLTargetWarehouseCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvTargetWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblTargetWarehouseDesignation;
        protected global::System.Web.UI.WebControls.View View8;
        protected global::System.Web.UI.WebControls.Label lblRegisterConsumptionClassification;
        protected global::System.Web.UI.WebControls.DropDownList ddlRegisterConsumptionClassification;
        protected global::Web.WebUserControls.wucButton wucButtonDocumentSerials;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        /// <summary>
        /// Link buttons used only as the Yes action of confirmation boxes: lbConfirmDocumentType
        /// after the alternative-document differences warning, lbConfirmDocumentTypeWithInvalidHash
        /// after the invalid-hash warning. Each handler re-enters the save path with one check
        /// fewer.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentType;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentTypeWithInvalidHash;
        /// <summary>
        /// Receives the name of an uploaded XML file. Its ClientID is handed to the import window,
        /// and its TextChanged handler reads the file into the form and then empties the box.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtImportFromXMLFile;
        #endregion

        #region [Variables]
        /// <summary>
        /// Entity being edited. Each request starts with a fresh DocumentType; LoadDocumentType
        /// replaces it with the stored row when PageOperationID matches one, and ConfirmForm
        /// replaces it again with a new instance when cloning, so the source row is not modified.
        /// </summary>
        private DocumentType documentType = new DocumentType();
        /// <summary>
        /// True when the stored document type is already referenced; it locks transaction type,
        /// entity type and the SAF-T fields and triggers warnings when sign settings change. It is
        /// computed only for the View operation and cached in ViewState; for insert and clone it
        /// stays false.
        /// </summary>
        private bool IsDocumentTypeInUse;
        /// <summary>
        /// Warehouse row IDs resolved from the typed codes by FormIsValid and read by ConfirmForm
        /// within the same request; zero means no warehouse and is saved as null. They are not kept
        /// across postbacks, which is why both confirmation link handlers call FormIsValid again
        /// before ConfirmForm.
        /// </summary>
        private int SourceWarehouseID;
        private int TargetWarehouseID;
        /// <summary>
        /// Tab identifiers, used both as the values of the tabs handed to wucTabView1 and as
        /// MultiView1 view indexes when a validation error switches tab.
        /// </summary>
        private enum eTab
        {
            General = 0,
            SAFT = 1,
            CV = 2,
            EDI = 3,
            Affect = 4,
            Printing = 5,
            Warehouses = 6,
            POS = 7
        }
        #endregion

        #region [Properties]
        /// <summary>
        /// Identifier this page reports to WebUIBasePage through the PageOptionID override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileDocumentsType"; }
        }
        #endregion

        /// <summary>
        /// Runs before view state and posted values are applied, so the lists filled here are
        /// rebuilt on every request, postbacks included. The button handlers are attached before
        /// base.OnInit, and LoadDocumentType has to run first because the SAF-T, Cape Verde and
        /// alternative-type loaders all read the loaded documentType.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // All five command buttons share one handler, which tells them apart by the command
            // name each one receives from InitButton during the first Page_Load.
            this.wucButtonDocumentSerials.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonExport.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonImport.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonGetHash.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            this.LoadDocumentType();
            //Load SAFT PT Designations
            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry))
            {
                this.LoadSAFTPTDesignations();
            }
            //Load CV Codes
            if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                // Cape Verde code lists are filled only for companies certified in that country;
                // BindForm and ConfirmForm touch the CV controls under the same condition.
                this.LoadCVCodes();
            }
            //Load Alternative Document Types
            this.LoadAlternativeDocumentTypes();
            //Load SAFT Utilization Type
            this.LoadSAFTUtilizationType();
        }

        /// <summary>
        /// Runs on every request before the control event handlers. On first load it fills the
        /// remaining lists, binds documentType and runs the check* cascade; on every request it
        /// rebuilds the tabs, refreshes the warehouse designations and clears the message panel, so
        /// only messages shown by later event handlers reach the browser.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region [Get is DocumentType is in use]
            if (PageOperation == ePageOperation.View)
            {
                // The usage query runs on first load, or on a postback whose view state lacks the
                // flag; otherwise the cached bool is reused and the query is not repeated on each
                // postback.
                if (!IsPostBack || this.ViewState["IsDocumentTypeInUse"] == null)
                {
                    // The usage check receives the SAF-T flag and seven licence flags;
                    // UsedInServiceZones in ConfirmForm receives the same flag list in the same
                    // order.
                    IsDocumentTypeInUse = new BFDocumentType(this.CompanyDatabase).IsInUse((int)this.PageOperationID,
                        CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition),
                        CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory));
                    ViewState.Add("IsDocumentTypeInUse", IsDocumentTypeInUse);
                }
                else IsDocumentTypeInUse = (bool)ViewState["IsDocumentTypeInUse"];
            }
            #endregion

            #region [Update designations on change only if it is on focus]
            // Registered on every request so the client-side designation lookup stays attached
            // after each postback; the range validator passed in is the same one that
            // UpdateDesignationsFromCode and FormIsValid set.
            this.WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtSourceWarehouseCode, this.lblSourceWarehouseDesignation, "GetWarehouseDesignationFromCode", this.rvSourceWarehouseCode, false);
            this.WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtTargetWarehouseCode, this.lblTargetWarehouseDesignation, "GetWarehouseDesignationFromCode", this.rvTargetWarehouseCode, false);
            #endregion

            #region [Register Help]
            // Attaches each warehouse code box to its help list control; repeated on each request
            // like the lookup above.
            this.RegisterTextboxHelp(this.txtSourceWarehouseCode, this.wucHLSourceWarehouseCode);
            this.RegisterTextboxHelp(this.txtTargetWarehouseCode, this.wucHLTargetWarehouseCode);
            #endregion

            #region [IsPostBack]
            if (!this.IsPostBack)
            {
                // The serials page hands its edits back through this session entry, and
                // ConfirmForm treats any non-null entry as edits to apply. Removing it on first
                // load keeps a list left from an earlier opening of this or another document type
                // from being saved onto this one.
                Session.Remove(DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS);

                // Command names given here must match the case labels in wucButton_OnCommand.
                // Cancel has no case there; its action is the window close script assigned just
                // below.
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonDocumentSerials.InitButton("DocumentSerials", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                wucButtonExport.InitButton("Export", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonImport.InitButton("Import", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonGetHash.InitButton("GetHash", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                // Hide confirm button if user is not authorized
                if (!this.PageOptionAccess.CanEdit)
                {
                    // Without edit rights the save button goes away at this point.
                    wucButtonConfirm.Visible = false;
                    // Cancel is relabelled Exit for read-only users; Export and DocumentSerials
                    // are not hidden here.
                    wucButtonCancel.Text = Resource.GetString("Exit");
                    wucButtonImport.Visible = false;
                    wucButtonGetHash.Visible = false;
                }

                // Ajax load icon path
                HtmlImage imgLoad = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");

                // FindControl returns null when the progress template holds no control with that
                // ID, so the image path is set only when the image exists.
                if (imgLoad != null)
                {
                    imgLoad.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Load special options visibility
                this.TRPrinterCopiesForeignCurrency.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);
                // Licence-dependent rows are set only on first load; they keep their Visible flag
                // across postbacks through the controls' own state.
                this.TRStockTransactionType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                this.TRPrintLogo_POS.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                this.TRStockControlByBatch.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);
                // The PMS row appears when at least one PMS interface is registered; ConfirmForm's
                // PMS check tests the same count.
                this.TRCanUsePMS.Visible = CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0;
                this.TRPOSUseTip.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                this.TRElectronicPaymentGenerateReferenceType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments);

                // Load available document report templates
                new BFPrint(this.CompanyDatabase, this.CurrentSession.ApplicationInfo).FillAvailableDocumentReportTemplates(
                    this.CurrentSession.Company.Number, ref this.ddlReportName, true, "");

                // Update POSUseTip information text according to application options
                this.lblPOSUseTip.Text = String.Format(
                    this.Resource.GetString("DocumentTypePOSUseTip"),
                    this.generalConfiguration.POSTipDesignationText
                );
                // The tooltip carries the resource key and the tip designation separated by '|',
                // the form handed to ResourceTools.UpdateTooltip for this label.
                this.lblPOSUseTip.ToolTip = String.Format(
                    "DocumentTypePOSUseTip|{0}",
                    this.generalConfiguration.POSTipDesignationText
                );
                ResourceTools.UpdateTooltip(this.lblPOSUseTip);

                // Restore transaction type and entity type lists
                this.RestoreTransactionTypeAndEntityTypeLists();

                // Load price types - Default
                this.ddlPriceType.Items.Add(new ListItem(
                    this.Resource.GetString("PriceTypeDefault"),
                    ((byte)0).ToString()
                ));
                // Load price types - Sales side
                this.FillWithPriceTypes<ePriceType>(
                    this.generalConfiguration.VisibleSalePrices,
                    ref this.ddlPriceType,
                    "SalesPrice{0}",
                    "PriceTypeSalesPrice{0}"
                );
                // Load price types - Purchase side
                this.ddlPriceType.Items.Add(new ListItem(
                    this.Resource.GetString("PriceTypeAverageCostPrice"),
                    ((byte)ePriceType.AverageCost).ToString()
                ));
                // Price type values are byte values as strings, with "0" as the default entry
                // placed first and forced for fabrication types. checkPriceType, checkEntityType
                // and RestoreFormDefaults recognise the three cost entries added here by their
                // ePriceType values and lock PricesIncludeTax for them.
                this.ddlPriceType.Items.Add(new ListItem(
                    this.Resource.GetString("PriceTypeNetCostPrice"),
                    ((byte)ePriceType.NetCost).ToString()
                ));
                this.ddlPriceType.Items.Add(new ListItem(
                    this.Resource.GetString("PriceTypeGrossCostPrice"),
                    ((byte)ePriceType.GrossCost).ToString()
                ));

                // Load authorization status
                this.ddlDefaultAuthorizationStatus.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentAuthorizationStatusStandby"),
                    ((byte)eDocumentAuthorizationStatus.Standby).ToString()
                ));
                // Default authorization statuses; the row holding this list is shown only for
                // order transaction types by checkTransactionType, though BindForm and ConfirmForm
                // handle the value for every type.
                this.ddlDefaultAuthorizationStatus.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentAuthorizationStatusNotAuthorized"),
                    ((byte)eDocumentAuthorizationStatus.NotAuthorized).ToString()
                ));
                this.ddlDefaultAuthorizationStatus.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentAuthorizationStatusAuthorized"),
                    ((byte)eDocumentAuthorizationStatus.Authorized).ToString()
                ));

                // Load Default Units
                this.ddlDefaultUnit.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeUnitDefault"),
                    ((byte)eDocumentTypeDefaultUnit.Default).ToString()
                ));
                // Default units are stored as bytes in DefaultUnit; ConfirmForm's change log turns
                // the stored byte back into a resource key by enum name, e.g. "DocumentTypeUnit"
                // plus the member name.
                this.ddlDefaultUnit.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeUnitPurchase"),
                    ((byte)eDocumentTypeDefaultUnit.Purchase).ToString()
                ));
                this.ddlDefaultUnit.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeUnitSale"),
                    ((byte)eDocumentTypeDefaultUnit.Sale).ToString()
                ));
                this.ddlDefaultUnit.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeUnitStock"),
                    ((byte)eDocumentTypeDefaultUnit.Stock).ToString()
                ));

                // Load article totals calculation methods
                this.ddlCalculateArticleTotals.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeCalculateArticleTotalsAfterEachDetail"),
                    ((byte)eCalculateArticleTotals.AfterEachDetail).ToString()
                ));
                // Article totals calculation mode; the list is locked together with
                // AffectsArticleTransactionTotals for orders, budgets and the "=" stock sign.
                this.ddlCalculateArticleTotals.Items.Add(new ListItem(
                    this.Resource.GetString("DocumentTypeCalculateArticleTotalsWhenClosingDocument"),
                    ((byte)eCalculateArticleTotals.WhenClosingDocument).ToString()
                ));

                //Load EDI Codes
                this.ddlEDICode.Items.Add(new ListItem(""));
                // The empty item added just before means no EDI code. ConfirmForm refuses that
                // empty value when EDI communication is valid and a linked serial signs documents;
                // each other entry shows its code ahead of the translated name and stores the code
                // itself.
                this.ddlEDICode.Items.Add(new ListItem("FT - " + this.Resource.GetString("DocumentTypeEDICodeInvoice"), "FT"));
                this.ddlEDICode.Items.Add(new ListItem("NC - " + this.Resource.GetString("DocumentTypeEDICodeCreditNote"), "NC"));
                this.ddlEDICode.Items.Add(new ListItem("ND - " + this.Resource.GetString("DocumentTypeEDICodeDebitNote"), "ND"));
                this.ddlEDICode.Items.Add(new ListItem("FR - " + this.Resource.GetString("DocumentTypeEDICodeInvoiceReceipt"), "FR"));
                this.ddlEDICode.Items.Add(new ListItem("FS - " + this.Resource.GetString("DocumentTypeEDICodeSimplifiedInvoice"), "FS"));

                // Load electronic payments generate references options
                this.ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(
                    this.Resource.GetString("ElectronicPaymentGenerateReferenceTypeNo"),
                    eElectronicPaymentGenerateReferenceType.No.AsValuedString()
                ));
                // A null stored ElectronicPaymentGenerateReferenceType is shown and compared as
                // the No entry, both in BindForm and in ConfirmForm's change log.
                this.ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(
                    this.Resource.GetString("ElectronicPaymentGenerateReferenceTypeYes"),
                    eElectronicPaymentGenerateReferenceType.Yes.AsValuedString()
                ));
                this.ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(
                    this.Resource.GetString("ElectronicPaymentGenerateReferenceTypeDefinedByEntity"),
                    eElectronicPaymentGenerateReferenceType.DefinedByEntity.AsValuedString()
                ));

                // Update screen to specificities of document types in use
                if (IsDocumentTypeInUse)
                {
                    // Locks for a type already in use are applied before BindForm and the check*
                    // cascade. Those methods re-enable entity and SAF-T controls only under
                    // !IsDocumentTypeInUse, and nothing re-enables ddlTransactionType, so these
                    // locks outlast the cascade.
                    this.ddlTransactionType.Enabled = false;
                    this.ddlEntityType.Enabled = false;
                    this.ddlSAFTCode.Enabled = false;
                    this.ddlSAFTUtilizationType.Enabled = false;
                }

                // BindForm runs first so the checks see the stored values. In the calls below, a
                // later call can override an enable state set by an earlier one:
                // checkTransactionType restores defaults and applies transaction rules, and the
                // following calls narrow that for entity type, stock sign, price type and cash
                // accounting.
                this.BindForm();

                this.checkTransactionType();
                this.checkEntityType();
                this.checkStockTransactionType();
                this.checkPriceType();
                this.checkUseCashAccountingScheme();

                // In View, BindForm disables the code box, so its required and pattern validators
                // are switched off as well.
                if (PageOperation == ePageOperation.View)
                {
                    rfvCode.Enabled = false;
                    revCode.Enabled = false;
                }
            }
            #endregion

            #region [Tabs]
            // Tabs are rebuilt on every request from the current selections, so they follow
            // postbacks.
            this.wucTabView1.multiview = this.MultiView1;

            List<wucTabView.cTab> newTabs = new List<wucTabView.cTab>();

            // The General tab is always present; the other tabs depend on certification country,
            // licences or current selection.
            newTabs.Add(new wucTabView.cTab("|DocumentTypeTabGeneral", (int)eTab.General));

            //Load SAFT tab
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                newTabs.Add(new wucTabView.cTab("|DocumentTypeTabSAFT", (int)eTab.SAFT));
            }
            //Load CV tab
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                // For a Cape Verde company the CV tab appears only while Standard is selected with
                // Customer or Other; switching the entity to Supplier drops the tab on the next
                // postback.
                if (ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString())
                {
                    if (ddlEntityType.SelectedValue == ((byte)eEntityType.Customer).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.Other).ToString())
                    {
                        newTabs.Add(new wucTabView.cTab("|DocumentTypeTabCV", (int)eTab.CV));
                    }
                }
            }

            // The EDI tab depends only on the EDI licence check, not on the current selection.
            if (Web.EDI.Communication.IsLicensed(CurrentSession.ApplicationInfo))
            {
                newTabs.Add(new wucTabView.cTab("|DocumentTypeTabEDI", (int)eTab.EDI));
            }
            newTabs.Add(new wucTabView.cTab("|DocumentTypeTabAffect", (int)eTab.Affect));
            newTabs.Add(new wucTabView.cTab("|DocumentTypeTabPrinting", (int)eTab.Printing));
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses))
            {
                newTabs.Add(new wucTabView.cTab("|DocumentTypeTabWarehouses", (int)eTab.Warehouses));
            }
            // The POS tab needs both the POS document issue and the food-and-beverage licence
            // options.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS)
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
            {
                newTabs.Add(new wucTabView.cTab("|DocumentTypePOSTab", (int)eTab.POS));
            }
            this.wucTabView1.AddTabs(newTabs.ToArray());

            #endregion

            // Re-reads both warehouse codes on every request so the labels and range validators
            // reflect the text just posted.
            this.UpdateDesignationsFromCode();

            // Page_Load runs before the button and selection handlers, so clearing here removes
            // only older messages; a message those handlers show later in this request survives to
            // the render.
            this.wucMessagePanel1.ClearMessage();

            // Add abort support
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        protected void ddlTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkTransactionType();
        }

        /// <summary>
        /// Re-evaluates everything that depends on the SAF-T code. BindForm, checkTransactionType
        /// and checkEntityType call it with a null sender; only a real selection change (non-null
        /// sender) copies the matching EDI code into ddlEDICode, so binding and the cascades leave
        /// a stored EDI code untouched.
        /// </summary>
        protected void ddlSAFTCode_SelectIndexChanged(object sender, EventArgs e)
        {
            // Temporary numbering can be changed only when there is no SAF-T code. The box is
            // checked here when a code is set, and ConfirmForm forces it on in that case too.
            cbUseTemporaryNumbering.Enabled = ddlSAFTCode.SelectedValue == "";
            if (ddlSAFTCode.SelectedValue != "") cbUseTemporaryNumbering.Checked = true;

            // GetSAFTDocumentFromCode is handled as possibly null here, and a null result hides
            // the alternative document row.
            CertificationTools.cSAFTDocument documentSAFT = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, ddlSAFTCode.SelectedValue);
            // The alternative document row shows only when the chosen SAF-T code names an
            // alternative code, and LoadAlternativeDocumentTypes rebuilds the list to offer types
            // carrying that alternative code.
            TRAlternativeDocumentType.Visible = (documentSAFT != null && !string.IsNullOrEmpty(documentSAFT.AlternativeSAFTDocumentCode));
            LoadAlternativeDocumentTypes();

            checkUseCashAccountingScheme();

            if (sender != null)
            {
                // The EDI code is derived from the selected SAF-T code by Web.EDI.Codes and
                // applied through Global.SetSafeDropdownValue.
                Global.SetSafeDropdownValue(ref this.ddlEDICode, Web.EDI.Codes.GetDocumentTypeEDICodeFromSAFTCode(ddlSAFTCode.SelectedValue));
            }

            // Hash, export, import and hash request belong to document types without a SAF-T code;
            // selecting any code hides all four, and clearing it shows them again.
            TRHash.Visible = ddlSAFTCode.SelectedValue == "";

            // PrintsValues is offered only for Portugal and only for SAF-T codes for which
            // MustPrintValues returns false, including the empty code when that call returns false
            // for it.
            TRPrintsValues.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && !CertificationTools.MustPrintValues(ddlSAFTCode.SelectedValue));

            this.wucButtonExport.Visible = (ddlSAFTCode.SelectedValue == "");
            this.wucButtonImport.Visible = (ddlSAFTCode.SelectedValue == "");
            this.wucButtonGetHash.Visible = (ddlSAFTCode.SelectedValue == "");
        }

        protected void ddlEntityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkEntityType();
        }

        /// <summary>
        /// Current account type "B" or "C" (both and credit, per ConfirmForm's resource keys)
        /// unchecks and locks GeneratesReceipt; any other value unlocks it without checking it.
        /// RestoreFormDefaults applies the same lock when the cascade runs.
        /// </summary>
        protected void ddlCurrentAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlCurrentAccountTransactionType.SelectedValue == "B" || ddlCurrentAccountTransactionType.SelectedValue == "C")
            {
                cbGeneratesReceipt.Checked = false;
                cbGeneratesReceipt.Enabled = false;
            }
            else
            {
                cbGeneratesReceipt.Enabled = true;
            }

            // For a type in use the new selection is kept; the user only receives a warning box.
            if (IsDocumentTypeInUse)
                MessageBox.Show(this, "DocumentTypeDificultyAnalysingData", "", Resource.GetString("DocumentTypeDificultyAnalysingData"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
        }

        /// <summary>
        /// Leaving the "=" stock sign resets an internal requisition application type to Standard.
        /// ddlApplicationType_SelectedIndexChanged and ConfirmForm force "=" for internal
        /// requisitions, so the two settings move together; when called from the application type
        /// handler with "=", this branch is skipped.
        /// </summary>
        protected void ddlStockTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlStockTransactionType.SelectedValue != "=")
            {
                if (ddlApplicationType.SelectedValue == ((byte)eDocumentTypeApplicationType.InternalRequisition).ToString())
                {
                    Global.SetSafeDropdownValue(ref this.ddlApplicationType, (byte)eDocumentTypeApplicationType.Standard);
                }
            }
            checkStockTransactionType();

            if (IsDocumentTypeInUse)
                MessageBox.Show(this, "DocumentTypeDificultyAnalysingData", "", Resource.GetString("DocumentTypeDificultyAnalysingData"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
        }

        /// <summary>
        /// Only warns for a type in use; no other control depends on the report operation sign.
        /// </summary>
        protected void ddlReportOperationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDocumentTypeInUse)
                MessageBox.Show(this, "DocumentTypeDificultyAnalysingData", "", Resource.GetString("DocumentTypeDificultyAnalysingData"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
        }

        protected void ddlPriceType_SelectIndexChanged(object sender, EventArgs e)
        {
            checkPriceType();
        }

        #region [Document Type]

        /// <summary>
        /// Resets the form through RestoreFormDefaults, then applies the rules of the selected
        /// transaction type. Example: choosing Budgeting forces entity Other and current account
        /// "N", sets and locks stock "=", presets NetCost only on insert, and unchecks and locks
        /// due date, article effects, sales-person sales, PMS, prices including tax and e-mail
        /// sending before the shared visibility rules and the SAF-T handler run.
        /// </summary>
        private void checkTransactionType()
        {
            RestoreFormDefaults();
            if (this.ddlTransactionType.SelectedValue == ((byte)eTransactionType.Order).ToString())
            {
                // Entity options are removed for unlicensed order types only on insert or clone;
                // in View the stored entity type stays selectable.
                if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
                {
                    if (!this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders))
                    {
                        ListItem removeItem = ddlEntityType.Items.FindByValue(((byte)eEntityType.Customer).ToString());
                        ddlEntityType.Items.Remove(removeItem);
                    }
                    if (!this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders))
                    {
                        ListItem removeItem = ddlEntityType.Items.FindByValue(((byte)eEntityType.Supplier).ToString());
                        ddlEntityType.Items.Remove(removeItem);
                    }
                }
                // Orders cannot calculate sale prices or affect article prices, totals,
                // sales-person sales, PMS or receipts; each option is unchecked as well as locked
                // so no earlier value is saved. SAF-T fields stay editable unless the type is in
                // use.
                ddlSalePriceCalculationType.SelectedValue = ((byte)eSalePriceCalculationType.None).ToString();
                ddlSalePriceCalculationType.Enabled = false;
                this.cbAffectsArticleAveragePrices.Checked = false;
                this.cbAffectsArticleAveragePrices.Enabled = false;
                this.cbAffectsArticleTransactionTotals.Checked = false;
                this.cbAffectsArticleTransactionTotals.Enabled = false;
                this.ddlCalculateArticleTotals.Enabled = false;
                this.cbAffectsSalesPersonSales.Checked = false;
                this.cbAffectsSalesPersonSales.Enabled = false;
                this.cbCanUsePMS.Checked = false;
                this.cbCanUsePMS.Enabled = false;
                this.cbGeneratesReceipt.Checked = false;
                this.cbGeneratesReceipt.Enabled = false;
                ddlSAFTCode.Enabled = !IsDocumentTypeInUse;
                ddlSAFTUtilizationType.Enabled = !IsDocumentTypeInUse;
            }
            else if (this.ddlTransactionType.SelectedValue == ((byte)eTransactionType.StockTransfer).ToString())
            {
                // Stock transfers cannot have a supplier entity and are kept at Regular SAF-T
                // utilization; sale price, sales-person, PMS and receipt settings are cleared and
                // locked.
                ListItem removeItem = ddlEntityType.Items.FindByValue(((byte)eEntityType.Supplier).ToString());
                ddlEntityType.Items.Remove(removeItem);
                ddlSalePriceCalculationType.SelectedValue = ((byte)eSalePriceCalculationType.None).ToString();
                ddlSalePriceCalculationType.Enabled = false;
                this.cbAffectsSalesPersonSales.Checked = false;
                this.cbAffectsSalesPersonSales.Enabled = false;
                this.cbCanUsePMS.Checked = false;
                this.cbCanUsePMS.Enabled = false;
                this.cbGeneratesReceipt.Checked = false;
                this.cbGeneratesReceipt.Enabled = false;
                ddlSAFTUtilizationType.SelectedValue = ((byte)eSAFTDocumentUtilizationType.Regular).ToString();
                ddlSAFTUtilizationType.Enabled = false;
            }
            else if (ddlTransactionType.SelectedValue == ((byte)eTransactionType.Fabrication).ToString())
            {
                // Fabrication fixes most header values: entity Other, no current account movement
                // ("N"), default price type, no SAF-T code and Regular utilization, and no
                // foreign-currency copies. The article price and totals options are explicitly
                // unlocked because they remain meaningful for this type.
                ddlEntityType.SelectedValue = ((byte)eEntityType.Other).ToString();
                ddlEntityType.Enabled = false;
                ddlCurrentAccountTransactionType.SelectedValue = "N";
                ddlCurrentAccountTransactionType.Enabled = false;
                ddlPriceType.SelectedValue = ((byte)0).ToString();
                ddlPriceType.Enabled = false;
                this.cbHasDueDate.Enabled = false;
                this.cbAffectsArticleAveragePrices.Enabled = true;
                this.cbAffectsArticleTransactionTotals.Enabled = true;
                this.ddlCalculateArticleTotals.Enabled = true;
                this.cbAffectsSalesPersonSales.Enabled = false;
                this.cbCanUsePMS.Enabled = false;
                this.cbPricesIncludeTax.Enabled = false;
                this.cbGeneratesReceipt.Enabled = false;
                txtPrinterCopiesForeignCurrency.Text = "0";
                txtPrinterCopiesForeignCurrency.Enabled = false;
                // Limits the foreign-currency copies spinner to 0 to match the forced text;
                // RestoreFormDefaults puts the maximum back to 99 on the next cascade.
                wucNumericUpDown2.MaximumValue = 0; ;
                ddlSAFTCode.SelectedValue = "";
                ddlSAFTCode.Enabled = false;
                ddlSAFTUtilizationType.SelectedValue = ((byte)eSAFTDocumentUtilizationType.Regular).ToString();
                ddlSAFTUtilizationType.Enabled = false;
            }
            else if (ddlTransactionType.SelectedValue == ((byte)eTransactionType.Budgeting).ToString())
            {
                ddlEntityType.SelectedValue = ((byte)eEntityType.Other).ToString();
                ddlEntityType.Enabled = false;
                ddlCurrentAccountTransactionType.SelectedValue = "N";
                ddlCurrentAccountTransactionType.Enabled = false;
                // NetCost is preset only for a new record, so an edited budget keeps its stored
                // price type.
                if (this.PageOperation == ePageOperation.Insert)
                {
                    Global.SetSafeDropdownValue(ref this.ddlPriceType, (byte)ePriceType.NetCost);
                }
                // Budgets are set to the "=" stock sign, which moves no stock, and the list is
                // locked.
                Global.SetSafeDropdownValue(ref this.ddlStockTransactionType, "=");
                this.ddlStockTransactionType.Enabled = false;
                this.cbHasDueDate.Checked = false;
                this.cbHasDueDate.Enabled = false;
                this.cbAffectsArticleAveragePrices.Checked = false;
                this.cbAffectsArticleAveragePrices.Enabled = false;
                this.cbAffectsArticleTransactionTotals.Checked = false;
                this.cbAffectsArticleTransactionTotals.Enabled = false;
                this.ddlCalculateArticleTotals.Enabled = false;
                this.cbAffectsSalesPersonSales.Checked = false;
                this.cbAffectsSalesPersonSales.Enabled = false;
                this.cbCanUsePMS.Checked = false;
                this.cbCanUsePMS.Enabled = false;
                this.cbPricesIncludeTax.Checked = false;
                this.cbPricesIncludeTax.Enabled = false;
                this.cbGeneratesReceipt.Enabled = false;
                txtPrinterCopiesForeignCurrency.Text = "0";
                txtPrinterCopiesForeignCurrency.Enabled = false;
                wucNumericUpDown2.MaximumValue = 0; ;
                cbSendDocumentsByEmail.Checked = false;
                cbSendDocumentsByEmail.Enabled = false;
                ddlSAFTCode.Enabled = !IsDocumentTypeInUse;
                ddlSAFTUtilizationType.Enabled = !IsDocumentTypeInUse;
            }
            // Sale price calculation applies only to Standard supplier types that add stock ("+").
            // The same expression is repeated in checkEntityType and checkStockTransactionType, so
            // the row is right whichever of them runs last.
            TRSalePriceCalculationType.Visible = ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() && ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString() && ddlStockTransactionType.SelectedValue == "+";
            // The default authorization status row is shown only for orders.
            TRDefaultAuthorizationStatus.Visible = ddlTransactionType.SelectedValue == ((byte)eTransactionType.Order).ToString();
            // Application types and the SAF-T dependent rows are recalculated last, after the
            // transaction and entity selections above have settled.
            RefreshApplicationTypes();
            ddlSAFTCode_SelectIndexChanged(null, null);
        }
        /// <summary>
        /// Rebuilds ddlApplicationType for the current transaction and entity type, keeping the
        /// previous selection when it is still offered. Non-order types get Standard,
        /// InternalConsumption and Waste; customer orders add InternalRequisition when it was
        /// already selected or both stock and customer-order licences exist; other orders get
        /// Standard only. Example: Order with Customer and InternalRequisition selected keeps it
        /// even without those licences.
        /// </summary>
        private void RefreshApplicationTypes()
        {
            // -1 marks that nothing was selected before the rebuild; in that case no value is
            // re-applied after the rebuild.
            int ApplicationType = -1;
            // Both lists need a selected value here because Convert.ToByte of an empty string
            // throws; the list builder always adds Standard and Budgeting, and Other, so neither
            // list is empty.
            eTransactionType transactionType = (eTransactionType)Convert.ToByte(this.ddlTransactionType.SelectedValue);
            eEntityType entityType = (eEntityType)Convert.ToByte(this.ddlEntityType.SelectedValue);

            if (ddlApplicationType.SelectedIndex >= 0)
            {
                ApplicationType = Convert.ToInt32(ddlApplicationType.SelectedValue);
            }
            this.ddlApplicationType.Items.Clear();
            ddlApplicationType.Items.Add(new ListItem(Resource.GetString("DocumentTypeApplicationTypeStandard"), ((byte)eDocumentTypeApplicationType.Standard).ToString()));
            if (transactionType != eTransactionType.Order)
            {
                ddlApplicationType.Items.Add(new ListItem(Resource.GetString("DocumentTypeApplicationTypeInternalConsumption"), ((byte)eDocumentTypeApplicationType.InternalConsumption).ToString()));
                ddlApplicationType.Items.Add(new ListItem(Resource.GetString("DocumentTypeApplicationTypeWaste"), ((byte)eDocumentTypeApplicationType.Waste).ToString()));
            }
            else if (entityType == eEntityType.Customer)
            {
                if (ApplicationType == (int)eDocumentTypeApplicationType.InternalRequisition
                        || CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                            cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory,
                            cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders
                        )
                    )
                {
                    ddlApplicationType.Items.Add(new ListItem(Resource.GetString("DocumentTypeApplicationTypeInternalRequisition"), ((byte)eDocumentTypeApplicationType.InternalRequisition).ToString()));
                }
            }

            // The list is editable only for customer types that are Standard or Order. Otherwise
            // the selection is reset to value 0; for example Standard with Supplier ends disabled
            // at 0.
            ddlApplicationType.Enabled = (entityType == eEntityType.Customer && (transactionType == eTransactionType.Standard || transactionType == eTransactionType.Order));
            if (!ddlApplicationType.Enabled)
                ApplicationType = 0;

            if (ApplicationType >= 0)
                Global.SetSafeDropdownValue(ref this.ddlApplicationType, ApplicationType);
        }

        /// <summary>
        /// Applies entity type rules. Suppliers lose sales-person, PMS and prices-including-tax
        /// options, are kept at Regular SAF-T utilization and have temporary numbering hidden;
        /// ConfirmForm then forces temporary numbering on for them. Other entities get the options
        /// back, PMS only for Standard transactions and prices including tax only for non-cost
        /// price types.
        /// </summary>
        private void checkEntityType()
        {
            if (ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString())
            {
                this.cbAffectsSalesPersonSales.Checked = false;
                this.cbAffectsSalesPersonSales.Enabled = false;
                this.cbCanUsePMS.Checked = false;
                this.cbCanUsePMS.Enabled = false;
                this.cbPricesIncludeTax.Checked = false;
                this.cbPricesIncludeTax.Enabled = false;
                Global.SetSafeDropdownValue(ref this.ddlSAFTUtilizationType, (byte)eSAFTDocumentUtilizationType.Regular);
                TRUseTemporaryNumbering.Visible = false;
            }
            else
            {
                this.cbCanUsePMS.Enabled = ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString();
                this.cbAffectsSalesPersonSales.Enabled = true;
                // SAF-T utilization stays locked for orders and for types in use; the branch
                // further down may change this again.
                this.ddlSAFTUtilizationType.Enabled = !IsDocumentTypeInUse && ddlTransactionType.SelectedValue != ((byte)eTransactionType.Order).ToString();

                if (!(ddlPriceType.SelectedValue == ((byte)ePriceType.AverageCost).ToString()
                        || ddlPriceType.SelectedValue == ((byte)ePriceType.NetCost).ToString()
                        || ddlPriceType.SelectedValue == ((byte)ePriceType.GrossCost).ToString()))
                {
                    cbPricesIncludeTax.Enabled = true;
                }

                TRUseTemporaryNumbering.Visible = true;
            }

            // The SAF-T code is allowed for customer or other types, and for suppliers when the
            // company is certified in Angola, combined with Standard, Order, Budgeting or
            // StockTransfer; any other pairing clears and locks it. Example: Fabrication with
            // Other clears the code.
            if ((ddlEntityType.SelectedValue == ((byte)eEntityType.Customer).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.Other).ToString() ||
            (ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() && CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola)) &&
            (ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.Order).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.Budgeting).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.StockTransfer).ToString()))
            {
                ddlSAFTCode.Enabled = !IsDocumentTypeInUse;
                ddlSAFTUtilizationType.Enabled = !IsDocumentTypeInUse;
            }
            else
            {
                ddlSAFTCode.Enabled = false;
                ddlSAFTCode.SelectedValue = "";
                ddlSAFTUtilizationType.Enabled = false;
            }
            this.TRSalePriceCalculationType.Visible = ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() && ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString() && ddlStockTransactionType.SelectedValue == "+";
            // The electronic payment reference row needs both the licence and a customer entity
            // type.
            this.TRElectronicPaymentGenerateReferenceType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments)
                                                                    && Convert.ToByte(ddlEntityType.SelectedValue) == (byte)eEntityType.Customer;
            RefreshApplicationTypes();
            ddlSAFTCode_SelectIndexChanged(null, null);
        }

        private void checkStockTransactionType()
        {
            // The "=" stock sign moves no stock, so article transaction totals are cleared and
            // locked. Any other sign unlocks them except for orders, where checkTransactionType
            // keeps them locked.
            if (ddlStockTransactionType.SelectedValue == "=")
            {
                cbAffectsArticleTransactionTotals.Checked = false;
                cbAffectsArticleTransactionTotals.Enabled = false;
                ddlCalculateArticleTotals.Enabled = false;
            }
            else if (ddlTransactionType.SelectedValue != ((byte)eTransactionType.Order).ToString())
            {
                cbAffectsArticleTransactionTotals.Enabled = true;
                ddlCalculateArticleTotals.Enabled = true;
            }

            this.TRSalePriceCalculationType.Visible = ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() && ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString() && ddlStockTransactionType.SelectedValue == "+";
        }

        /// <summary>
        /// Cost-based price types (average, net or gross cost) clear and lock PricesIncludeTax.
        /// Otherwise the box is unlocked, except for supplier entities and fabrication or budgeting
        /// transactions, for which checkEntityType and checkTransactionType keep it locked.
        /// </summary>
        private void checkPriceType()
        {
            if (ddlPriceType.SelectedValue == ((byte)ePriceType.AverageCost).ToString()
                || ddlPriceType.SelectedValue == ((byte)ePriceType.NetCost).ToString()
                || ddlPriceType.SelectedValue == ((byte)ePriceType.GrossCost).ToString())
            {
                this.cbPricesIncludeTax.Checked = false;
                this.cbPricesIncludeTax.Enabled = false;
            }
            else if (ddlEntityType.SelectedValue != ((byte)eEntityType.Supplier).ToString()
                    && ddlTransactionType.SelectedValue != ((byte)eTransactionType.Fabrication).ToString()
                    && ddlTransactionType.SelectedValue != ((byte)eTransactionType.Budgeting).ToString())
            {
                cbPricesIncludeTax.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the cash accounting scheme option only in SAF-T countries and only when the
        /// selected SAF-T code belongs to the commercial or receipt group; code "RC" forces it on
        /// and locks it. In every other case the row is hidden and the box unchecked, so a value
        /// checked earlier is not saved.
        /// </summary>
        private void checkUseCashAccountingScheme()
        {
            CertificationTools.cSAFTDocument documentSAFT = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, ddlSAFTCode.SelectedValue);
            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry) && documentSAFT != null)
            {
                if (documentSAFT.Group == eDocumentTypeSAFTGroup.ComercialDocument || documentSAFT.Group == eDocumentTypeSAFTGroup.ReceiptDocument)
                {
                    this.TRUseCashAccountingScheme.Visible = true;
                    if (documentSAFT.Code == "RC")
                    {
                        cbUseCashAccountingScheme.Checked = true;
                        cbUseCashAccountingScheme.Enabled = false;
                    }
                    else
                    {
                        cbUseCashAccountingScheme.Enabled = true;
                    }
                    return;
                }
            }
            this.TRUseCashAccountingScheme.Visible = false;
            cbUseCashAccountingScheme.Checked = false;
        }
        /// <summary>
        /// Rebuilds both lists from the licence options while keeping the current selection. In
        /// View, the stored transaction or entity type is added even without its licence, so an
        /// existing record keeps its own value; for example a stored Order type with no order
        /// licences still lists Order. Standard, Budgeting and Other are added unconditionally.
        /// Page_Load calls it on first load before BindForm selects the stored values.
        /// </summary>
        private void RestoreTransactionTypeAndEntityTypeLists()
        {
            //TRANSACTION TYPES
            eTransactionType transactionTypeAux = eTransactionType.Standard;
            if (this.ddlTransactionType.SelectedIndex >= 0)
            {
                // With no selection yet the transaction type falls back to Standard, and further
                // down the entity type falls back to Customer.
                transactionTypeAux = (eTransactionType)Convert.ToByte(this.ddlTransactionType.SelectedItem.Value);
            }
            ddlTransactionType.Items.Clear();

            ListItem itemStandard = new ListItem(Resource.GetString("TransactionTypeStandard"), ((byte)eTransactionType.Standard).ToString());
            ddlTransactionType.Items.Add(itemStandard);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders, cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders)
                || (PageOperation == ePageOperation.View && (eTransactionType)documentType.TransactionType == eTransactionType.Order))
            {
                ListItem itemOrder = new ListItem(Resource.GetString("TransactionTypeOrder"), ((byte)eTransactionType.Order).ToString());
                ddlTransactionType.Items.Add(itemOrder);
            }
            if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses, cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory)
                || (PageOperation == ePageOperation.View && (eTransactionType)documentType.TransactionType == eTransactionType.StockTransfer))
            {
                ListItem itemStockTransfer = new ListItem(Resource.GetString("TransactionTypeStockTransfer"), ((byte)eTransactionType.StockTransfer).ToString());
                ddlTransactionType.Items.Add(itemStockTransfer);
            }
            if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition, cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory)
                || (PageOperation == ePageOperation.View && (eTransactionType)documentType.TransactionType == eTransactionType.Fabrication))
            {
                ListItem itemFabrication = new ListItem(Resource.GetString("TransactionTypeFabrication"), ((byte)eTransactionType.Fabrication).ToString());
                ddlTransactionType.Items.Add(itemFabrication);
            }
            ListItem itemBudgeting = new ListItem(Resource.GetString("TransactionTypeBudgeting"), ((byte)eTransactionType.Budgeting).ToString());
            ddlTransactionType.Items.Add(itemBudgeting);

            // The saved selection is restored through Global.SetSafeDropdownValue after the
            // rebuild.
            Global.SetSafeDropdownValue(ref this.ddlTransactionType, (byte)transactionTypeAux);

            //ENTITY TYPES
            eEntityType entityType = eEntityType.Customer;
            if (this.ddlEntityType.SelectedIndex >= 0)
            {
                entityType = (eEntityType)Convert.ToByte(this.ddlEntityType.SelectedItem.Value);
            }
            this.ddlEntityType.Items.Clear();
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesCustomers)
                || (PageOperation == ePageOperation.View && (eEntityType)documentType.EntityType == eEntityType.Customer))
            {
                ListItem itemCustomer = new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString());
                ddlEntityType.Items.Add(itemCustomer);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers)
                || (PageOperation == ePageOperation.View && (eEntityType)documentType.EntityType == eEntityType.Supplier))
            {
                ListItem itemSupplier = new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString());
                ddlEntityType.Items.Add(itemSupplier);
            }
            ListItem itemOther = new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString());
            ddlEntityType.Items.Add(itemOther);
            Global.SetSafeDropdownValue(ref this.ddlEntityType, (byte)entityType);
        }

        /// <summary>
        /// Undoes the locks the transaction-type branches of checkTransactionType may have applied,
        /// so moving from Budgeting or Fabrication back to Standard frees the controls again. Locks
        /// that follow from the entity type, stock sign, current account type, price type or in-use
        /// state are reapplied here as well.
        /// </summary>
        private void RestoreFormDefaults()
        {
            this.RestoreTransactionTypeAndEntityTypeLists();
            if (ddlEntityType.SelectedValue != ((byte)eEntityType.Supplier).ToString())
            {
                this.cbAffectsSalesPersonSales.Enabled = true;
                this.cbCanUsePMS.Enabled = true;
                if (ddlPriceType.SelectedValue != ((byte)ePriceType.AverageCost).ToString() && ddlPriceType.SelectedValue != ((byte)ePriceType.NetCost).ToString() && ddlPriceType.SelectedValue != ((byte)ePriceType.GrossCost).ToString())
                {
                    this.cbPricesIncludeTax.Enabled = true;
                }
            }
            if (ddlStockTransactionType.SelectedValue != "=")
            {
                this.cbAffectsArticleTransactionTotals.Enabled = true;
                this.ddlCalculateArticleTotals.Enabled = true;
            }

            this.cbAffectsArticleAveragePrices.Enabled = true;

            if (ddlCurrentAccountTransactionType.SelectedValue == "B" || ddlCurrentAccountTransactionType.SelectedValue == "C")
            {
                cbGeneratesReceipt.Enabled = false;
            }
            else
            {
                cbGeneratesReceipt.Enabled = true;
            }
            this.cbHasDueDate.Enabled = true;
            this.cbPOSUseTip.Enabled = true;
            // The entity list stays locked for types already in use, as it is on first load.
            ddlEntityType.Enabled = !IsDocumentTypeInUse;
            this.ddlCurrentAccountTransactionType.Enabled = true;
            this.ddlStockTransactionType.Enabled = true;
            this.ddlSalePriceCalculationType.Enabled = true;
            this.ddlPriceType.Enabled = true;
            this.ddlDefaultUnit.Enabled = true;

            // Supplier is inserted back as the second item when the list lacks it, under the same
            // licence-or-stored-value rule the list builder uses.
            if (this.ddlEntityType.Items.FindByValue(((byte)eEntityType.Supplier).ToString()) == null)
            {
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers) || (PageOperation == ePageOperation.View && (eEntityType)documentType.EntityType == eEntityType.Supplier))
                {
                    ListItem itemSupplier = new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString());
                    this.ddlEntityType.Items.Insert(1, itemSupplier);
                }
            }

            // Unlike the conditional unlock above, these two are unlocked regardless of the stock
            // sign; checkStockTransactionType locks them again for "=" when it runs.
            this.cbAffectsArticleTransactionTotals.Enabled = true;
            this.ddlCalculateArticleTotals.Enabled = true;

            // The text is reset to 0 only when the box was locked, which happens after fabrication
            // or budgeting; a value typed into an enabled box is kept.
            if (!txtPrinterCopiesForeignCurrency.Enabled) txtPrinterCopiesForeignCurrency.Text = "0";
            txtPrinterCopiesForeignCurrency.Enabled = true;
            wucNumericUpDown2.MaximumValue = 99;

            cbSendDocumentsByEmail.Enabled = true;

            // SAF-T fields start locked and are unlocked for customer or other types with an
            // allowed transaction type; checkEntityType adds the Angolan supplier case.
            ddlSAFTCode.Enabled = false;
            ddlSAFTUtilizationType.Enabled = false;
            if ((ddlEntityType.SelectedValue == ((byte)eEntityType.Customer).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.Other).ToString()) &&
            (ddlTransactionType.SelectedValue == ((byte)eTransactionType.Standard).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.Order).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.Budgeting).ToString() ||
            ddlTransactionType.SelectedValue == ((byte)eTransactionType.StockTransfer).ToString()))
            {
                ddlSAFTCode.Enabled = !IsDocumentTypeInUse;
                ddlSAFTUtilizationType.Enabled = !IsDocumentTypeInUse;
            }
            // Temporary numbering is editable only while no SAF-T code is selected.
            cbUseTemporaryNumbering.Enabled = ddlSAFTCode.SelectedValue == "";
        }

        /// <summary>
        /// Writes the warehouse designation for a code into the label and reports whether the code
        /// is acceptable. A code of 0 or less means no warehouse and counts as valid with an empty
        /// label; a positive code is valid only when a warehouse with that WarehouseCode exists.
        /// Example: 5 with no such warehouse returns false and leaves the label blank.
        /// </summary>
        private bool SetWarehouseDesignationFromCode(int Code, ref Label lblDesignation)
        {
            lblDesignation.Text = "";
            if (Code > 0)
            {
                var whs = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Code);
                if (whs.Any())
                {
                    //OK
                    lblDesignation.Text = whs.First().Designation;
                    return true;
                }
                else
                {
                    //Not OK
                    return false;
                }
            }
            else
            {
                //OK
                return true;
            }
        }

        private void UpdateDesignationsFromCode()
        {
            int sourceCode;
            // TryParse leaves 0 when the text is empty or not a number, so such text is handled
            // like an empty box.
            int.TryParse(this.txtSourceWarehouseCode.Text, out sourceCode);
            int targetCode;
            int.TryParse(this.txtTargetWarehouseCode.Text, out targetCode);

            this.rvSourceWarehouseCode.IsValid = this.SetWarehouseDesignationFromCode(sourceCode, ref this.lblSourceWarehouseDesignation);
            this.rvTargetWarehouseCode.IsValid = this.SetWarehouseDesignationFromCode(targetCode, ref this.lblTargetWarehouseDesignation);
        }
        /// <summary>
        /// With an ID, the stored row replaces the fresh entity when one matches; if none does, the
        /// blank entity stays without the new-record defaults. Without an ID the defaults below
        /// apply: active, debit current account ("D"), stock "-", report "+" and e-mail sending on.
        /// </summary>
        private void LoadDocumentType()
        {
            if (this.PageOperationID != null)
            {
                var documentTypes = this.CompanyDatabase.DocumentTypes.Where(documenttype => documenttype.ID == this.PageOperationID);
                if (documentTypes.Any())
                {
                    this.documentType = documentTypes.First();
                }
            }
            else
            {
                this.documentType.IsActive = true;
                this.documentType.CurrentAccountTransactionType = "D";
                this.documentType.StockTransactionType = "-";
                this.documentType.ReportOperationType = "+";
                this.documentType.SendDocumentsByEmail = true;
            }
        }

        #region [SAFT]
        private void LoadSAFTPTDesignations()
        {
            this.ddlSAFTCode.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
            // GetSAFTDocuments receives the current working date and the stored SAF-T code; each
            // item shows the translated designation with its lower-cased group name and stores the
            // code. The empty first item stands for no SAF-T code.
            foreach (CertificationTools.cSAFTDocument document in CertificationTools.GetSAFTDocuments(this.CurrentSession.CompanyCertificationCountry, Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company), documentType.SAFTCode))
            {
                this.ddlSAFTCode.Items.Add(new System.Web.UI.WebControls.ListItem(string.Format("{0} ({1})", this.Resource.GetString(document.DesignationResourceID), this.Resource.GetString(string.Format("DocumentTypeSAFTGroup{0}", (byte)document.Group)).ToLower()), document.Code));
            }
        }
        #endregion

        #region [CV]
        /// <summary>
        /// Fills the three Cape Verde code lists and the CV alternative list. Alternatives are the
        /// stored alternative plus the active types of the stored entity type that carry the
        /// SalesReceipt CV code, excluding this type, ordered by designation, after a "0" entry
        /// meaning none.
        /// </summary>
        private void LoadCVCodes()
        {
            foreach (CertificationTools.cCVDocument document in CertificationTools.GetCVDocumentCodes())
            {
                this.ddlCVCode.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString(document.DesignationResourceID), document.Code.AsValuedString()));
            }
            foreach (CertificationTools.cCVReceipt receipt in CertificationTools.GetCVReceiptTypeCodes())
            {
                this.ddlCVReceiptTypeCode.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString(receipt.DesignationResourceID), receipt.Code.AsValuedString()));
            }
            foreach (CertificationTools.cCVTransport transport in CertificationTools.GetCVTransporteTypeCodes())
            {
                this.ddlCVTransportDocumentTypeCode.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString(transport.DesignationResourceID), transport.Code.AsValuedString()));
            }

            // The previous selection is captured before Items.Clear and re-applied after the
            // rebuild.
            string alternativeDocumentTypeSelecetdValue = ddlCVAlternativeDocumentType.SelectedValue;

            ddlCVAlternativeDocumentType.Items.Clear();
            this.ddlCVAlternativeDocumentType.Items.Add(new ListItem("", "0"));
            foreach (DocumentType documentType in this.CompanyDatabase.DocumentTypes.Where(dt => dt.ID == this.documentType.AlternativeDocumentTypeID
                                                                                                || (dt.ID != this.documentType.ID
                                                                                                                && dt.IsActive
                                                                                                                && dt.EntityType == this.documentType.EntityType
                                                                                                                && dt.CVCode == (byte)eDocumentTypeCVCode.SalesReceipt)
            ).OrderBy(dt => dt.Designation))
            {
                this.ddlCVAlternativeDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", documentType.Code, documentType.Designation), documentType.ID.ToString()));
            }

            Global.SetSafeDropdownValue(ref this.ddlCVAlternativeDocumentType, alternativeDocumentTypeSelecetdValue);
        }
        #endregion

        #region [SAFT-EXTENTED]
        private void LoadSAFTUtilizationType()
        {
            // These string values must match the byte values of eSAFTDocumentUtilizationType,
            // since other methods compare SelectedValue with those bytes turned into strings and
            // ConfirmForm saves the selection with Convert.ToByte.
            ddlSAFTUtilizationType.Items.Add(new ListItem(Resource.GetString("SAFTDocumentUtilizationType0"), "0"));
            ddlSAFTUtilizationType.Items.Add(new ListItem(Resource.GetString("SAFTDocumentUtilizationType1"), "1"));
            ddlSAFTUtilizationType.Items.Add(new ListItem(Resource.GetString("SAFTDocumentUtilizationType2"), "2"));
        }

        /// <summary>
        /// Offers as alternatives the stored alternative plus the other active types of the stored
        /// entity type whose SAFTCode equals the alternative code of the selected SAF-T code, or ""
        /// when that code has none. The filter uses documentType's saved entity type, not the
        /// current dropdown. When OnInit calls it no SAF-T code is selected yet, and
        /// ddlSAFTCode_SelectIndexChanged rebuilds it once the code is bound or posted.
        /// </summary>
        private void LoadAlternativeDocumentTypes()
        {
            CertificationTools.cSAFTDocument documentSAFT = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, ddlSAFTCode.SelectedValue);
            string AlternativeSAFTCode = (documentSAFT != null && !string.IsNullOrEmpty(documentSAFT.AlternativeSAFTDocumentCode) ? documentSAFT.AlternativeSAFTDocumentCode : "");

            string alternativeDocumentTypeSelecetdValue = ddlAlternativeDocumentType.SelectedValue;

            ddlAlternativeDocumentType.Items.Clear();
            this.ddlAlternativeDocumentType.Items.Add(new ListItem("", "0"));
            foreach (DocumentType documentType in this.CompanyDatabase.DocumentTypes.Where(dt => dt.ID == this.documentType.AlternativeDocumentTypeID
                                                                                                    || (dt.ID != this.documentType.ID
                                                                                                                && dt.IsActive
                                                                                                                && dt.EntityType == this.documentType.EntityType
                                                                                                                && dt.SAFTCode == AlternativeSAFTCode)
            ).OrderBy(dt => dt.Designation))
            {
                this.ddlAlternativeDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", documentType.Code, documentType.Designation), documentType.ID.ToString()));
            }
            Global.SetSafeDropdownValue(ref this.ddlAlternativeDocumentType, alternativeDocumentTypeSelecetdValue);
        }
        #endregion

        /// <summary>
        /// Copies documentType into the controls. In View the code is locked; on Insert a
        /// defaultCode query value is cut to three characters (for example "ABCDE" becomes "ABC")
        /// and print, batch and PMS defaults are forced onto the entity before binding; on Clone
        /// the source values are bound but the code box is left empty for a new code.
        /// </summary>
        private void BindForm()
        {
            Warehouse sourceWarehouse = null;
            // Stored warehouse IDs are turned back into the user-facing warehouse codes shown in
            // the text boxes further down.
            if (this.documentType.SourceWarehouseID > 0)
            {
                sourceWarehouse = this.CompanyDatabase.Warehouses.Where(w => w.ID == this.documentType.SourceWarehouseID).First();
            }
            Warehouse targetWarehouse = null;
            if (this.documentType.TargetWarehouseID > 0)
            {
                targetWarehouse = this.CompanyDatabase.Warehouses.Where(w => w.ID == this.documentType.TargetWarehouseID).First();
            }

            if (this.PageOperation == ePageOperation.View)
            {
                txtCode.Text = this.documentType.Code;
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                if (this.PageOperation == ePageOperation.Insert)
                {
                    if (Request.QueryString["defaultCode"] != null)
                    {
                        txtCode.Text = Request.QueryString["defaultCode"];
                        if (txtCode.Text.Length > 3)
                        {
                            txtCode.Text = txtCode.Text.Substring(0, 3);
                        }
                    }
                    //New document types - force some values
                    this.documentType.UseTemporaryNumbering = true;
                    this.documentType.PrintPreview = true;
                    this.documentType.PrinterCopies = 1;
                    this.documentType.PrintGiftTicket_POS = false;
                    this.documentType.PrintLogo_POS = true;
                    this.documentType.PrintLogo_Retail = true;
                    this.documentType.ReportName = "A4GenericDocumentForBlankPaper.rpx";
                    this.documentType.StockControlByBatch = true;
                    // PMS use starts on only for Standard customer types, judged from the entity's
                    // own values at this point.
                    this.documentType.CanUsePMS = this.documentType.TransactionType == (byte)eTransactionType.Standard && this.documentType.EntityType == (byte)eEntityType.Customer;
                }
                this.txtCode.Focus();
            }
            this.txtDesignation.Text = this.documentType.Designation;

            this.cbIsActive.Checked = documentType.IsActive;
            // Transaction and entity type are selected first because RefreshApplicationTypes
            // builds the application list from them; ApplicationType is then selected from the
            // rebuilt list.
            Global.SetSafeDropdownValue(ref this.ddlTransactionType, documentType.TransactionType);
            Global.SetSafeDropdownValue(ref this.ddlEntityType, documentType.EntityType);

            Global.SetSafeDropdownValue(ref this.ddlCurrentAccountTransactionType, documentType.CurrentAccountTransactionType);
            Global.SetSafeDropdownValue(ref this.ddlStockTransactionType, documentType.StockTransactionType);
            Global.SetSafeDropdownValue(ref this.ddlReportOperationType, documentType.ReportOperationType);
            Global.SetSafeDropdownValue(ref this.ddlSalePriceCalculationType, documentType.SalePriceCalculationType);
            Global.SetSafeDropdownValue(ref this.ddlPriceType, documentType.PriceType);
            this.cbHasDueDate.Checked = documentType.HasDueDate;
            this.cbPOSUseTip.Checked = documentType.POSUseTip;
            this.cbPricesIncludeTax.Checked = documentType.PricesIncludeTax;
            RefreshApplicationTypes();
            Global.SetSafeDropdownValue(ref this.ddlApplicationType, documentType.ApplicationType);
            this.cbGeneratesReceipt.Checked = documentType.GeneratesReceipt;
            this.cbStockControlByBatch.Checked = documentType.StockControlByBatch;
            Global.SetSafeDropdownValue(ref this.ddlDefaultAuthorizationStatus, documentType.DefaultAuthorizationStatus);
            Global.SetSafeDropdownValue(ref this.ddlDefaultUnit, documentType.DefaultUnit);
            Global.SetSafeDropdownValue(ref this.ddlElectronicPaymentGenerateReferenceType, documentType.ElectronicPaymentGenerateReferenceType ?? eElectronicPaymentGenerateReferenceType.No.AsByte());
            cbUseTemporaryNumbering.Checked = documentType.UseTemporaryNumbering;
            cbUseCashAccountingScheme.Checked = documentType.UseCashAccountingScheme;
            cbPrintsValues.Checked = documentType.PrintsValues;

            //Load SAFT PT Designations
            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry))
            {
                Global.SetSafeDropdownValue(ref this.ddlSAFTCode, documentType.SAFTCode);
                // The utilization value is assigned through SelectedValue directly, unlike the
                // SetSafeDropdownValue calls around it.
                ddlSAFTUtilizationType.SelectedValue = documentType.SAFTUtilizationType.ToString();

                // AlternativeDocumentTypeID is one field for two lists: in SAF-T countries it
                // selects ddlAlternativeDocumentType, for Cape Verde ddlCVAlternativeDocumentType.
                Global.SetSafeDropdownValue(ref ddlAlternativeDocumentType, documentType.AlternativeDocumentTypeID);
                txtHash.Text = documentType.Hash;
            }
            //Load CV Codes
            if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                Global.SetSafeDropdownValue(ref this.ddlCVCode, documentType.CVCode);
                Global.SetSafeDropdownValue(ref this.ddlCVReceiptTypeCode, documentType.CVReceiptTypeCode);
                Global.SetSafeDropdownValue(ref this.ddlCVTransportDocumentTypeCode, documentType.CVTransportDocumentTypeCode);
                Global.SetSafeDropdownValue(ref this.ddlCVAlternativeDocumentType, documentType.AlternativeDocumentTypeID);

                // Shows the receipt, transport or alternative sub-row that matches the bound CV
                // code.
                ddlCVCode_SelectedIndexChanged(null, null);
            }
            //Load EDI Code
            Global.SetSafeDropdownValue(ref this.ddlEDICode, documentType.EDICode);

            this.cbAffectsArticleAveragePrices.Checked = documentType.AffectsArticleAveragePrices;
            this.cbAffectsArticleTransactionTotals.Checked = documentType.AffectsArticleTransactionTotals;
            Global.SetSafeDropdownValue(ref this.ddlCalculateArticleTotals, documentType.CalculateArticleTotals);
            this.cbAffectsSalesPersonSales.Checked = documentType.AffectsSalesPersonSales;
            this.cbCanUsePMS.Checked = documentType.CanUsePMS;

            this.cbArchivePrintedDocument.Checked = documentType.ArchivePrintedDocument;
            this.cbPrintPreview.Checked = documentType.PrintPreview;
            this.txtPrinterCopies.Text = documentType.PrinterCopies.ToString();
            this.txtPrinterCopiesForeignCurrency.Text = documentType.PrinterCopiesForeignCurrency.ToString();
            // ddlReportName was filled with the available report templates on first load before
            // BindForm, so the stored ReportName can be selected here.
            Global.SetSafeDropdownValue(ref this.ddlReportName, documentType.ReportName);
            this.cbPrintGiftTicket_POS.Checked = documentType.PrintGiftTicket_POS;
            this.cbPrintLogo_POS.Checked = documentType.PrintLogo_POS;
            this.cbPrintLogo_Retail.Checked = documentType.PrintLogo_Retail;
            this.cbSendDocumentsByEmail.Checked = documentType.SendDocumentsByEmail;
            if (sourceWarehouse != null) this.txtSourceWarehouseCode.Text = sourceWarehouse.WarehouseCode.ToString();
            if (targetWarehouse != null) this.txtTargetWarehouseCode.Text = targetWarehouse.WarehouseCode.ToString();

            // Runs after all SAF-T values are bound so the hash, alternative, cash-scheme and
            // print rows follow the stored code; the null sender keeps the bound EDI code.
            ddlSAFTCode_SelectIndexChanged(null, null);

            Global.SetSafeDropdownValue(ref this.ddlRegisterConsumptionClassification, documentType.RegisterConsumptionClassification);
        }
        /// <summary>
        /// Checks the warehouses and, when asked, the alternative document type, returning false
        /// after showing a message or a confirmation box. It also sets SourceWarehouseID and
        /// TargetWarehouseID for ConfirmForm, so it has to run before each save. Example: source
        /// and target typed as the same code 4 resolve to one warehouse row and fail on the
        /// Warehouses tab.
        /// </summary>
        private bool FormIsValid(bool ValidateAlternativeDocument)
        {
            #region [Validate Warehouses]
            // An empty box leaves the ID at 0, which ConfirmForm saves as no warehouse.
            if (this.txtSourceWarehouseCode.Text.Length != 0)
            {
                IQueryable<Warehouse> warehouses = this.CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToInt32(this.txtSourceWarehouseCode.Text));
                if (warehouses.Any())
                {
                    SourceWarehouseID = warehouses.First().ID;
                }
                else
                {
                    // On an unknown code the range validator is flagged, the Warehouses tab opened
                    // and the designation label cleared before returning.
                    rvSourceWarehouseCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeIvalidSourceWarehouseCode"), false);
                    MultiView1.ActiveViewIndex = (int)eTab.Warehouses;
                    lblSourceWarehouseDesignation.Text = "";
                    return false;
                }
            }
            if (this.txtTargetWarehouseCode.Text.Length != 0)
            {
                IQueryable<Warehouse> warehouses = this.CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToInt32(this.txtTargetWarehouseCode.Text));
                if (warehouses.Any())
                {
                    TargetWarehouseID = warehouses.First().ID;
                }
                else
                {
                    rvTargetWarehouseCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeIvalidTargetWarehouseCode"), false);
                    MultiView1.ActiveViewIndex = (int)eTab.Warehouses;
                    lblTargetWarehouseDesignation.Text = "";
                    return false;
                }
            }
            // Two codes may not resolve to the same warehouse; the check applies only when both
            // IDs are set.
            if (SourceWarehouseID != 0 && TargetWarehouseID != 0 && SourceWarehouseID == TargetWarehouseID)
            {
                rvTargetWarehouseCode.IsValid = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeCantUseSameWarehouses"), false);
                MultiView1.ActiveViewIndex = (int)eTab.Warehouses;
                lblTargetWarehouseDesignation.Text = "";
                return false;
            }
            #endregion

            #region [Validate Alternative Document - in Portuguese Legislation]
            // For a SAF-T code that names an alternative code and a chosen alternative type, ten
            // settings are compared with that type, batch control only with the batches licence.
            // Any difference opens a Yes/No box listing them and returns false; Yes calls
            // lbConfirmDocumentType_Click, which saves without repeating this comparison.
            if (ValidateAlternativeDocument && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                CertificationTools.cSAFTDocument documentSAFT = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, ddlSAFTCode.SelectedValue);
                if (documentSAFT != null && !string.IsNullOrEmpty(documentSAFT.AlternativeSAFTDocumentCode) && ddlAlternativeDocumentType.SelectedValue != "0")
                {
                    DocumentType alternativeDocumentType = this.CompanyDatabase.DocumentTypes.Where(dt => dt.ID == Convert.ToInt32(ddlAlternativeDocumentType.SelectedValue)).First();

                    StringBuilder sbMsg = new StringBuilder();
                    if (Convert.ToInt32(ddlTransactionType.SelectedValue) != alternativeDocumentType.TransactionType)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeTransactionType"));
                    }
                    if (Convert.ToInt32(ddlEntityType.SelectedValue) != alternativeDocumentType.EntityType)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeEntityType"));
                    }
                    if (ddlCurrentAccountTransactionType.SelectedValue != alternativeDocumentType.CurrentAccountTransactionType)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeCurrentAccountTransactionType"));
                    }
                    if (ddlStockTransactionType.SelectedValue != alternativeDocumentType.StockTransactionType)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeStockTransactionType"));
                    }
                    if (ddlReportOperationType.SelectedValue != alternativeDocumentType.ReportOperationType)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeReportOperationType"));
                    }
                    if (cbPricesIncludeTax.Checked != alternativeDocumentType.PricesIncludeTax)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypePricesIncludeTax"));
                    }
                    if (cbGeneratesReceipt.Checked != alternativeDocumentType.GeneratesReceipt)
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeGeneratesReceipt"));
                    }
                    if (cbStockControlByBatch.Checked != alternativeDocumentType.StockControlByBatch && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeStockControlByBatch"));
                    }
                    // Utilization is compared as two yes/no flags, is-manual and is-recovery; for
                    // example Manual against Recovery reports both lines, while two regular values
                    // report neither.
                    if (((ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Manual).ToString()) != (alternativeDocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual)))
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeSAFTIsManualDocument"));
                    }
                    if (((ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Recovery).ToString()) != (alternativeDocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery)))
                    {
                        sbMsg.AppendFormat("- {0}<br />", Resource.GetString("DocumentTypeSAFTIsRecoveryDocument"));
                    }
                    if (sbMsg.Length > 0)
                    {
                        MessageBox.Show
                        (
                            this
                            , "DocumentTypeConfirmation"
                            , ""
                            , Resource.GetString("DocumentTypeWarningDifferencesFromAlternativeDocumentType")
                            , sbMsg.ToString()
                            , MessageBox.eButtons.YesNo
                            , MessageBox.eIcon.Warning
                            , false, new System.Collections.Generic.List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentType) }
                        );
                        // Returning false here holds the save until the user answers the box.
                        return false;
                    }
                }
            }
            #endregion

            return true;
        }
        protected void lbConfirmDocumentType_Click(object sender, EventArgs e)
        {
            // Yes answer to the alternative-type warning: the warehouses are resolved again, the
            // comparison is skipped and the hash is still validated.
            if (FormIsValid(false)) ConfirmForm(true);
        }
        protected void lbConfirmDocumentTypeWithInvalidHash_Click(object sender, EventArgs e)
        {
            // Yes answer to the invalid-hash warning: the warehouses are resolved again and both
            // the comparison and the hash check are skipped.
            if (FormIsValid(false)) ConfirmForm(false);
        }

        protected void ddlApplicationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Internal requisitions move no stock, so choosing one forces the "=" sign and runs
            // the stock handler to lock the dependent totals options.
            if (ddlApplicationType.SelectedValue == ((byte)eDocumentTypeApplicationType.InternalRequisition).ToString())
            {
                Global.SetSafeDropdownValue(ref this.ddlStockTransactionType, "=");
                ddlStockTransactionType_SelectedIndexChanged(null, null);
            }
        }
        #endregion

        #region [Functions]
        /// <summary>
        /// Command buttons
        /// </summary>
        /// <param name="argument"></param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Confirm runs the full check, FormIsValid(true) followed by ConfirmForm(true), either
            // of which may stop at a warning box; unrecognised commands are ignored.
            switch (command)
            {
                case "DocumentSerials":
                    // The serials window receives the current entity type and this page's
                    // operation parameters; its edits come back through the session entry read by
                    // ConfirmForm, and nothing is stored until Confirm.
                    this.Window.Open("DocumentTypeDocumentSerials", Resource.GetString("DocumentTypeDocumentSerialsEditTitle"), string.Format("{0}DocumentTypeDocumentSerialsEdit.aspx?entityType={1}{2}", this.CurrentSession.Path.HTTP.MFiles, this.ddlEntityType.SelectedValue, this.GetPageOperationURLParameters("&")), 500, 400);
                    break;
                case "Export":
                    this.ExportDocumentType();
                    break;
                case "Import":
                    this.ImportDocumentType();
                    break;
                case "GetHash":
                    this.GetHash();
                    break;
                case "Confirm":
                    if (FormIsValid(true)) ConfirmForm(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the designation, seven type settings and the current hash as XML to a temporary
        /// file named from code, designation and terminal code made safe for the file system, then
        /// opens the import/export window to deliver it. Errors are only logged as warnings; the
        /// user gets no message.
        /// </summary>
        private void ExportDocumentType()
        {
            try
            {
                string Content = new BFDocumentType(this.CompanyDatabase).GenerateXMLForDocumentType(this.txtDesignation.Text, (eEntityType)Convert.ToByte(this.ddlEntityType.SelectedValue), this.ddlCurrentAccountTransactionType.SelectedValue, this.ddlStockTransactionType.SelectedValue, (eTransactionType)Convert.ToByte(this.ddlTransactionType.SelectedValue), this.cbPricesIncludeTax.Checked, (eDocumentTypeApplicationType)Convert.ToByte(this.ddlApplicationType.SelectedValue), this.cbUseTemporaryNumbering.Checked, this.txtHash.Text);
                string filename = Global.GetSafeFilename(string.Format("{0}_{1}_{2}.xml", this.txtCode.Text, this.txtDesignation.Text, this.CurrentSession.TerminalConfiguration.Code));
                // The false argument makes StreamWriter overwrite an existing file of the same
                // name instead of appending to it.
                using (StreamWriter outputfile = new StreamWriter(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, this.CurrentSession.Company.Number, filename), false))
                {
                    outputfile.Write(Content);
                }
                // The file name is URL-encoded because designations and codes may contain
                // characters that are not valid in a query string.
                this.Window.Open("DocumentTypeExport", this.Resource.GetString("DocumentTypeExportTitle"), string.Format("{0}DocumentTypeImportExport.aspx?filename={1}{2}", this.CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(filename), this.GetPageOperationURLParameters("&")), 500, 150, cWindow.eWindowProperties.TopMost | cWindow.eWindowProperties.VisibleHeader);
            }
            catch (Exception ex)
            {
                this.LogTools.Add(LogTools.eType.Warning, this.Resource.GetString("DocumentTypeExportError"), Global.GetFormatedException(ex, this.Request));
            }
        }

        private void ImportDocumentType()
        {
            // Opens the import/export window with the ClientID of txtImportFromXMLFile; the import
            // itself happens in txtImportFromXMLFile_TextChanged once that box receives a file
            // name.
            this.Window.Open("DocumentTypeExport", this.Resource.GetString("DocumentTypeImportTitle"), string.Format("{0}DocumentTypeImportExport.aspx?ControlToUpdate={1}{2}", this.CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(this.txtImportFromXMLFile.ClientID), this.GetPageOperationURLParameters("&")), 500, 150, cWindow.eWindowProperties.TopMost | cWindow.eWindowProperties.VisibleHeader);
        }

        /// <summary>
        /// Requests a hash for the current settings from the ETPH client, passing the registration
        /// serial number, application version and the same eight values Export writes besides the
        /// hash. The box is emptied first, so any failure leaves no hash; success fills it, and
        /// content or XML errors, the automatic-hash refusal and exceptions each get their own
        /// message.
        /// </summary>
        private void GetHash()
        {
            string messageMsg = "";
            MessageBox.eIcon messageIcon = MessageBox.eIcon.Warning;
            string Hash;

            txtHash.Text = "";
            ETPH ETPHClient = new ETPH(null);
            ETPH.eGetDocumentTypeHashResponseCode ResponseCode = ETPHClient.GetDocumentTypeHash(this.CurrentSession.ApplicationInfo.Registration.SerialNumber, this.CurrentSession.ApplicationInfo.FormattedVersion, txtDesignation.Text, (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue), ddlCurrentAccountTransactionType.SelectedValue, ddlStockTransactionType.SelectedValue, (eTransactionType)Convert.ToByte(ddlTransactionType.SelectedValue), cbPricesIncludeTax.Checked, (eDocumentTypeApplicationType)Convert.ToByte(ddlApplicationType.SelectedValue), cbUseTemporaryNumbering.Checked, out Hash);
            switch (ResponseCode)
            {
                case ETPH.eGetDocumentTypeHashResponseCode.OK:
                    txtHash.Text = Hash;
                    messageMsg = Resource.GetString("DocumentTypeGettingHashSucessfully");
                    messageIcon = MessageBox.eIcon.Information;
                    break;
                case ETPH.eGetDocumentTypeHashResponseCode.UnauthorizedContent:
                case ETPH.eGetDocumentTypeHashResponseCode.InvalidXMLStructure:
                case ETPH.eGetDocumentTypeHashResponseCode.XMLNotValidAgainstScheme:
                    // The message key is built from the response name, e.g.
                    // "DocumentTypeErrorGettingHash" followed by "InvalidXMLStructure".
                    messageMsg = Resource.GetString("DocumentTypeErrorGettingHash" + ResponseCode.ToString());
                    messageIcon = MessageBox.eIcon.Error;
                    break;
                case ETPH.eGetDocumentTypeHashResponseCode.CantGetAutomaticHashForSelectedDocumentType:
                    messageMsg = Resource.GetString("DocumentTypeErrorGettingHashCantGetAutomaticHashForSelectedDocumentType");
                    messageIcon = MessageBox.eIcon.Warning;
                    break;
                case ETPH.eGetDocumentTypeHashResponseCode.Exception:
                    // Exceptions are logged and shown in the message panel; messageMsg stays
                    // empty, so no message box follows.
                    if (ETPHClient.LastException != null)
                        LogTools.Add(LogTools.eType.Warning, ETPHClient.LastException.Message, Global.GetFormatedException(ETPHClient.LastException));
                    else
                        LogTools.Add(LogTools.eType.Warning, ETPHClient.LastErrorMessage, ETPHClient.LastErrorMessage);
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeErrorGettingHashException"), false);
                    break;
            }
            if (!string.IsNullOrEmpty(messageMsg))
                MessageBox.Show(this, "DocumentTypeMessageGettingHash", "", messageMsg, "", MessageBox.eButtons.OK, messageIcon);
        }

        /// <summary>
        /// Loads an uploaded XML file into the form and reports success in a box or failure in the
        /// message panel. Only the designation, the seven type settings and the hash are read, and
        /// each change handler runs only when its value actually changed, in the order a user would
        /// change them, so the cascades lock and clear dependent fields as usual.
        /// </summary>
        protected void txtImportFromXMLFile_TextChanged(object sender, EventArgs e)
        {
            try
            {
                XMLTools XMLTools = new XMLTools();
                XmlDocument ImportFromXML = new XmlDocument();
                // A null XmlResolver stops XmlDocument from fetching external DTDs or entities
                // referenced by the file.
                ImportFromXML.XmlResolver = null;

                string importFilename = txtImportFromXMLFile.Text;
                // The name must be a bare file name: empty, ".", ".." or anything with a directory
                // part (where Path.GetFileName differs) is rejected. Example: "..\\a.xml" fails
                // because GetFileName returns "a.xml".
                if (string.IsNullOrEmpty(importFilename) || importFilename != Path.GetFileName(importFilename) || importFilename == "." || importFilename == "..")
                {
                    throw new ArgumentException("Invalid import file name.");
                }

                using (StreamReader inputfile = new StreamReader(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, this.CurrentSession.Company.Number, importFilename), System.Text.Encoding.UTF8))
                {
                    ImportFromXML.Load(inputfile);

                    this.txtDesignation.Text = XMLTools.GetString(ImportFromXML.DocumentElement, "Designation");

                    // Transaction and entity type are overwritten only when their lists are
                    // enabled, so a type in use keeps its locked values.
                    if (this.ddlTransactionType.Enabled)
                    {
                        string TransactionType = this.ddlTransactionType.SelectedValue;
                        Global.SetSafeDropdownValue(ref this.ddlTransactionType, (byte)(eTransactionType)Enum.Parse(typeof(eTransactionType), XMLTools.GetString(ImportFromXML.DocumentElement, "TransactionType")));
                        if (this.ddlTransactionType.SelectedValue != TransactionType)
                        {
                            this.ddlTransactionType_SelectedIndexChanged(null, null);
                        }
                    }
                    if (this.ddlEntityType.Enabled)
                    {
                        string EntityType = this.ddlEntityType.SelectedValue;
                        Global.SetSafeDropdownValue(ref this.ddlEntityType, (byte)(eEntityType)Enum.Parse(typeof(eEntityType), XMLTools.GetString(ImportFromXML.DocumentElement, "EntityType")));
                        if (this.ddlEntityType.SelectedValue != EntityType)
                        {
                            this.ddlEntityType_SelectedIndexChanged(null, null);
                        }
                    }
                    string CurrentAccountTransactionType = this.ddlCurrentAccountTransactionType.SelectedValue;
                    // Current account and stock sign are converted from their XML form by
                    // BFDocumentType and applied whether or not the lists are enabled.
                    Global.SetSafeDropdownValue(ref this.ddlCurrentAccountTransactionType, BFDocumentType.ConvertXMLToCurrentAccountTransactionType(XMLTools.GetString(ImportFromXML.DocumentElement, "CurrentAccountTransactionType")));
                    if (this.ddlCurrentAccountTransactionType.SelectedValue != CurrentAccountTransactionType)
                    {
                        this.ddlCurrentAccountType_SelectedIndexChanged(null, null);
                    }
                    string StockTransactionType = this.ddlStockTransactionType.SelectedValue;
                    Global.SetSafeDropdownValue(ref this.ddlStockTransactionType, BFDocumentType.ConvertXMLToStockTransactionType(XMLTools.GetString(ImportFromXML.DocumentElement, "StockTransactionType")));
                    if (this.ddlStockTransactionType.SelectedValue != StockTransactionType)
                    {
                        this.ddlStockTransactionType_SelectedIndexChanged(null, null);
                    }
                    // GetBoolean gets the current checkbox state as its fallback value.
                    this.cbPricesIncludeTax.Checked = XMLTools.GetBoolean(ImportFromXML.DocumentElement, "PricesIncludeTax", this.cbPricesIncludeTax.Checked).Value;
                    // The application type is applied without running any handler, after the
                    // cascades above have rebuilt its list.
                    Global.SetSafeDropdownValue(ref this.ddlApplicationType, (byte)BFDocumentType.ConvertXMLToApplicationType(XMLTools.GetString(ImportFromXML.DocumentElement, "ApplicationType")));
                    this.cbUseTemporaryNumbering.Checked = XMLTools.GetBoolean(ImportFromXML.DocumentElement, "UseTemporaryNumbering", this.cbUseTemporaryNumbering.Checked).Value;
                    this.txtHash.Text = XMLTools.GetString(ImportFromXML.DocumentElement, "Hash");
                }
                MessageBox.Show(this, "DocumentTypeImportFromXMLFinished", "", this.Resource.GetString("DocumentTypeImportFromXMLFinished"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
            }
            catch (Exception ex)
            {
                this.LogTools.Add(LogTools.eType.Warning, ex.Message, Global.GetFormatedException(ex));
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("DocumentTypeImportError"), false);
            }
            // The box is emptied after every attempt, successful or not, so the same file name
            // raises TextChanged again later.
            txtImportFromXMLFile.Text = "";
        }

        #region [CV]
        protected void ddlCVCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // At most one of the three CV sub-rows is shown, matching the Receipt, Transport or
            // SalesReceipt code.
            TRCVReceiptTypeCode.Visible = (ddlCVCode.SelectedValue == eDocumentTypeCVCode.Receipt.AsValuedString());
            TRCVTransportDocumentTypeCode.Visible = (ddlCVCode.SelectedValue == eDocumentTypeCVCode.Transport.AsValuedString());
            TRCVAlternativeDocumentType.Visible = (ddlCVCode.SelectedValue == eDocumentTypeCVCode.SalesReceipt.AsValuedString());
        }
        #endregion

        #region [DocumentType]
        /// <summary>
        /// Saves the form after a chain of checks, each of which shows a message, switches tab
        /// where needed and returns without saving: cash scheme with receipts, hash, service-zone
        /// deactivation, duplicate serial formats, PMS, Cape Verde codes, EDI code and Portuguese
        /// serial uniqueness. For a stored record it then logs the changes, copies the controls
        /// into documentType, submits, applies serial edits or clone copies and closes the window;
        /// any exception is reported in the message panel.
        /// </summary>
        private void ConfirmForm(bool ValidateHash)
        {
            try
            {
                #region [SAFT-PT.SourceDocuments.CashAccountingScheme]
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    // A SAF-T country type cannot both use cash accounting and generate receipts;
                    // the user is sent to the SAF-T tab.
                    if (cbUseCashAccountingScheme.Checked && cbGeneratesReceipt.Checked)
                    {
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeErrorCantUseCashAccountingSchemeWhenGeneratingReceipts"), false);
                        MultiView1.ActiveViewIndex = (int)eTab.SAFT;
                        return;
                    }
                }
                #endregion
                #region [Docs from Suppliers]
                // Supplier types are saved with Regular utilization whatever the list shows.
                if (ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString())
                {
                    Global.SetSafeDropdownValue(ref this.ddlSAFTUtilizationType, (byte)eSAFTDocumentUtilizationType.Regular);
                }
                #endregion
                #region [Buy_Requests only for StockDecrease]
                // Re-applies the requisition rule, forcing the "=" stock sign for internal
                // requisitions before anything is validated or saved.
                if (this.ddlApplicationType.SelectedValue == ((byte)eDocumentTypeApplicationType.InternalRequisition).ToString())
                {
                    Global.SetSafeDropdownValue(ref this.ddlStockTransactionType, "=");
                    this.checkStockTransactionType();
                }
                #endregion
                #region [HashTests]
                // The hash is validated only when ValidateHash is set, the company has SAF-T and
                // no SAF-T code is chosen. A mismatch asks for confirmation; Yes goes through
                // lbConfirmDocumentTypeWithInvalidHash_Click, which saves with ValidateHash false.
                if (ValidateHash && CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry) && this.ddlSAFTCode.SelectedValue == "")
                {
                    if (!new BFDocumentType(this.CompanyDatabase).ValidateHashOnDocumentType(this.txtDesignation.Text, (eEntityType)Convert.ToByte(this.ddlEntityType.SelectedValue), this.ddlCurrentAccountTransactionType.SelectedValue, this.ddlStockTransactionType.SelectedValue, (eTransactionType)Convert.ToByte(this.ddlTransactionType.SelectedValue), this.cbPricesIncludeTax.Checked, (eDocumentTypeApplicationType)Convert.ToByte(this.ddlApplicationType.SelectedValue), this.cbUseTemporaryNumbering.Checked, this.txtHash.Text))
                    {
                        MessageBox.Show
                        (
                            this
                            , "DocumentTypeConfirmation"
                            , ""
                            , Resource.GetString("DocumentTypeWarningHashNotValid")
                            , ""
                            , MessageBox.eButtons.YesNo
                            , MessageBox.eIcon.Warning
                            , false, new System.Collections.Generic.List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentTypeWithInvalidHash) }
                        );
                        return;
                    }
                }
                #endregion

                #region [Validate usage on Service Zones]
                // Deactivating a stored, active type is refused while a service zone uses it; the
                // zone returned by UsedInServiceZones is named in the message.
                if (this.PageOperation == ePageOperation.View && !cbIsActive.Checked && documentType.IsActive)
                {
                    ServiceZone serviceZone = new BFDocumentType(this.CompanyDatabase).UsedInServiceZones(this.documentType.ID, CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition)
                                                                                                                                , this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory));
                    if (serviceZone != null)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentTypeErrorCantDeactivateWhenUsedInServiceZone", new object[] { serviceZone.Designation }), false);
                        return;
                    }
                }
                #endregion
                #region [Validate Serials]
                // Serial format checks apply only when the type is being saved as active. Session
                // data counts serials that are marked and active; stored links count active
                // serials only.
                if (this.cbIsActive.Checked)
                {
                    // Document Serial Validity
                    List<int> currentDocumentTypeDocumentSerialsID = null;

                    // Get current serials from session, on enabled edition
                    if (this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] != null)
                    {
                        currentDocumentTypeDocumentSerialsID = ((List<DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial>)this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS]).Join(
                            this.CompanyDatabase.DocumentSerials,
                            dts => dts.DocumentSerialID,
                            ds => ds.ID,
                            (dts, ds) => new { dts, ds })
                        .Where(a => a.ds.IsActive && a.dts.cbMark.Checked)
                        .Select(a => a.dts.DocumentSerialID)
                        .ToList();
                    }
                    // Get current serials from database
                    else
                    {
                        // New document types aren't registered, so they won't have serials
                        if (this.PageOperationID != null)
                        {
                            currentDocumentTypeDocumentSerialsID = this.CompanyDatabase.DocumentTypeSerials.Join(
                                this.CompanyDatabase.DocumentSerials,
                                dts => dts.DocumentSerialID,
                                ds => ds.ID,
                                (dts, ds) => new { dts, ds })
                            .Where(h => h.dts.DocumentTypeID == this.PageOperationID && h.ds.IsActive)
                            .Select(h => h.dts.DocumentSerialID)
                            .ToList();
                        }
                    }

                    // Search more than one format, if needed
                    if (currentDocumentTypeDocumentSerialsID != null && currentDocumentTypeDocumentSerialsID.Count() > 1)
                    {
                        // Groups the selected serials by Format. Example: three serials with
                        // formats A, A and B give counts 2 and 1, so the save stops and the two A
                        // serials are listed.
                        var repeatedFormats = this.CompanyDatabase.DocumentSerials.Where(ds => currentDocumentTypeDocumentSerialsID.Contains(ds.ID)).GroupBy(ds => ds.Format)
                            .Select(f => new
                            {
                                Format = f.Key,
                                Count = f.Count()
                            });
                        if (repeatedFormats.Any(ds => ds.Count > 1))
                        {
                            // Only the format with the highest count is listed, so further
                            // duplicate groups appear on later attempts.
                            string repeatedFormat = repeatedFormats.OrderByDescending(ds => ds.Count).Select(ds => ds.Format).First();
                            var sameFormatSerials = this.CompanyDatabase.DocumentSerials.Where(ds => ds.Format == repeatedFormat && currentDocumentTypeDocumentSerialsID.Contains(ds.ID));
                            StringBuilder sbDocumentSerials = new StringBuilder();

                            foreach (DocumentSerial ds in sameFormatSerials)
                            {
                                sbDocumentSerials.AppendFormat("{0} - {1}<br />", ds.Designation, ds.Format);
                            }
                            MessageBox.Show(this, "DocumentTypeDocumentSerialsWithSameFormat", "", Resource.GetString("DocumentTypeDocumentSerialsWithSameFormat"), sbDocumentSerials.ToString(), MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                            return;
                        }
                    }
                }
                #endregion

                #region [PMS Validation]
                // Clearing CanUsePMS on a stored type is refused while a payment type forces this
                // document type with CurrentAccountTransferType 2; the user is sent to the Affect
                // tab.
                if (this.PageOperation == ePageOperation.View && !cbCanUsePMS.Checked && CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0)
                {
                    if (CompanyDatabase.PaymentTypes.Any(pt => pt.ForceDocumentTypeID == PageOperationID && pt.CurrentAccountTransferType == 2))
                    {
                        MultiView1.ActiveViewIndex = (int)eTab.Affect;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypeMustAllowToUseInPMS"), false);
                        return;
                    }
                }
                #endregion

                #region [CV Validation]
                if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    // A Receipt code needs a receipt type, and a Transport code a transport type,
                    // other than NotDefined; the matching validator is flagged and the list
                    // focused.
                    if (ddlCVCode.SelectedValue == eDocumentTypeCVCode.Receipt.AsValuedString())
                    {
                        if (ddlCVReceiptTypeCode.SelectedValue == eCVReceiptTypeCode.NotDefined.AsValuedString())
                        {
                            this.cvCVReceiptTypeCode.IsValid = false;
                            this.ddlCVReceiptTypeCode.Focus();
                        }
                    }
                    else if (ddlCVCode.SelectedValue == eDocumentTypeCVCode.Transport.AsValuedString())
                    {
                        if (ddlCVTransportDocumentTypeCode.SelectedValue == eCVTransportDocumentTypeCode.NotDefined.AsValuedString())
                        {
                            this.cvCVTransportDocumentTypeCode.IsValid = false;
                            this.ddlCVTransportDocumentTypeCode.Focus();
                        }
                    }
                    // Either flagged validator stops the save on the CV tab.
                    if (!this.cvCVReceiptTypeCode.IsValid || !this.cvCVTransportDocumentTypeCode.IsValid)
                    {
                        MultiView1.ActiveViewIndex = (int)eTab.CV;
                        return;
                    }
                }
                #endregion
                #region [EDI Validation]
                // Without an EDI code, and with EDI communication valid, the save stops when any
                // marked serial in session, or else any linked stored serial, has
                // SignDocumentsType other than None.
                if (!ddlEDICode.SelectedValue.HasContent() && Web.EDI.Communication.IsValid(this.CurrentSession.ApplicationInfo, this.CompanyDatabase))
                {
                    bool ElectronicDocuments = false;
                    if (this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] != null)
                    {
                        ElectronicDocuments = ((List<DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial>)this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS]).Join(
                                                this.CompanyDatabase.DocumentSerials,
                                                dts => dts.DocumentSerialID,
                                                ds => ds.ID,
                                                (dts, ds) => new { dts, ds })
                                                .Where(a => a.dts.cbMark.Checked && a.ds.SignDocumentsType != (byte)eSignDocumentsType.None)
                                                .Select(a => a.ds).Any();
                    }
                    else if (this.PageOperationID != null)
                    {
                        ElectronicDocuments = this.CompanyDatabase.DocumentSerials.Join(
                        this.CompanyDatabase.DocumentTypeSerials,
                        ds => ds.ID,
                        dts => dts.DocumentSerialID,
                        (ds, dts) => new { ds, dts })
                        .Where(h => h.dts.DocumentTypeID == this.PageOperationID && h.ds.SignDocumentsType != (byte)eSignDocumentsType.None)
                        .Select(h => h.ds)
                        .Any();
                    }
                    if (ElectronicDocuments)
                    {
                        MultiView1.ActiveViewIndex = (int)eTab.EDI;
                        ddlEDICode.Focus();
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentTypesWithElectronicSeriesRequiresEDICode"), false);
                        return;
                    }
                }
                #endregion

                if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    // For Portugal, BFTaxAuthority.CheckSerialsUniqueness decides whether the save
                    // continues; when it returns false the method stops without saving.
                    if (!new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration).CheckSerialsUniqueness(this, Resource, CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.CompanyCertificationCountry, Window.GetCleanCloseScript(Window.ID), null, null, null)) return;
                }

                #region [Insert-Update Document Type Registers]
                // Only edits of stored records produce a change log. Each changed field adds a
                // "label: old -> new" line, the old value taken from the stored entity and
                // translated by resource key, the new one from the selected item's text.
                if (this.PageOperation == ePageOperation.View)
                {
                    #region [Concatenation of DocumentTypeKeyEntering log]
                    string messageLog = "";
                    if (this.txtDesignation.Text != documentType.Designation)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeDesignation"), this.documentType.Designation, this.txtDesignation.Text);
                    }
                    if (cbIsActive.Checked != documentType.IsActive)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeIsActive"), (documentType.IsActive ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbIsActive.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (Convert.ToInt32(ddlTransactionType.SelectedValue) != documentType.TransactionType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeTransactionType"), Resource.GetString("TransactionType" + ((eTransactionType)documentType.TransactionType).ToString()), this.ddlTransactionType.SelectedItem.Text);
                    }
                    if (Convert.ToInt32(ddlEntityType.SelectedValue) != documentType.EntityType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeEntityType"), Resource.GetString("EntityType" + ((eEntityType)documentType.EntityType).ToString()), this.ddlEntityType.SelectedItem.Text);
                    }
                    if (this.ddlCurrentAccountTransactionType.SelectedValue != documentType.CurrentAccountTransactionType)
                    {
                        string oldValue = "";
                        // Stored current account letters map to resource names; a letter outside
                        // the four cases leaves the old value blank.
                        switch (documentType.CurrentAccountTransactionType)
                        {
                            case "D":
                                oldValue = this.Resource.GetString("CurrentAccountTransactionTypeDebit");
                                break;
                            case "C":
                                oldValue = this.Resource.GetString("CurrentAccountTransactionTypeCredit");
                                break;
                            case "B":
                                oldValue = this.Resource.GetString("CurrentAccountTransactionTypeBoth");
                                break;
                            case "N":
                                oldValue = this.Resource.GetString("CurrentAccountTransactionTypeNone");
                                break;
                        }
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeCurrentAccountTransactionType"), oldValue, this.ddlCurrentAccountTransactionType.SelectedItem.Text);
                    }
                    if (this.ddlStockTransactionType.SelectedValue != documentType.StockTransactionType)
                    {
                        string oldValue = "";
                        switch (documentType.StockTransactionType)
                        {
                            case "+":
                                oldValue = this.Resource.GetString("StockTransactionTypeAdd");
                                break;
                            case "-":
                                oldValue = this.Resource.GetString("StockTransactionTypeSubtract");
                                break;
                            case "=":
                                oldValue = this.Resource.GetString("StockTransactionTypeNone");
                                break;
                        }
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeStockTransactionType"), oldValue, this.ddlStockTransactionType.SelectedItem.Text);
                    }
                    if (this.ddlReportOperationType.SelectedValue != documentType.ReportOperationType)
                    {
                        string oldValue = "";
                        switch (documentType.ReportOperationType)
                        {
                            case "+":
                                oldValue = Resource.GetString("ReportOperationTypeAdd");
                                break;
                            case "-":
                                oldValue = Resource.GetString("ReportOperationTypeSubtract");
                                break;
                            case "=":
                                oldValue = Resource.GetString("ReportOperationTypeNone");
                                break;
                        }
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeReportOperationType"), oldValue, this.ddlReportOperationType.SelectedItem.Text);
                    }
                    if (Convert.ToInt32(ddlSalePriceCalculationType.SelectedValue) != documentType.SalePriceCalculationType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeSalePriceCalculationType"), Resource.GetString("SalePriceCalculationType" + ((eSalePriceCalculationType)documentType.SalePriceCalculationType).ToString()), ddlSalePriceCalculationType.SelectedItem.Text);
                    }
                    if (Convert.ToInt32(ddlPriceType.SelectedValue) != documentType.PriceType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypePriceType"), Resource.GetString("PriceType" + ((ePriceType)documentType.PriceType).ToString()), ddlPriceType.SelectedItem.Text);
                    }
                    if (cbHasDueDate.Checked != documentType.HasDueDate)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", Resource.GetString("DocumentTypeHasDueDate"), (documentType.HasDueDate ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbHasDueDate.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbPOSUseTip.Checked != documentType.POSUseTip)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", Resource.GetString("DocumentTypePOSTip"), (documentType.POSUseTip ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbPOSUseTip.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbAffectsArticleAveragePrices.Checked != documentType.AffectsArticleAveragePrices)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeAffectsArticleAveragePrices"), (documentType.AffectsArticleAveragePrices ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbAffectsArticleAveragePrices.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbAffectsArticleTransactionTotals.Checked != documentType.AffectsArticleTransactionTotals)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeAffectsArticleTransactionTotals"), (documentType.AffectsArticleTransactionTotals ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbAffectsArticleTransactionTotals.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (Convert.ToInt32(ddlCalculateArticleTotals.SelectedValue) != documentType.CalculateArticleTotals)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeCalculateArticleTotals"), Resource.GetString("DocumentTypeCalculateArticleTotals" + ((eCalculateArticleTotals)documentType.CalculateArticleTotals).ToString()), ddlCalculateArticleTotals.SelectedItem.Text);
                    }
                    if (cbAffectsSalesPersonSales.Checked != documentType.AffectsSalesPersonSales)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeAffectsSalesPersonSales"), (documentType.AffectsSalesPersonSales ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbAffectsSalesPersonSales.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbCanUsePMS.Checked != documentType.CanUsePMS)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeCanUsePMS"), (documentType.CanUsePMS ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbCanUsePMS.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbPricesIncludeTax.Checked != documentType.PricesIncludeTax)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypePricesIncludeTax"), (documentType.PricesIncludeTax ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbPricesIncludeTax.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (Convert.ToInt32(ddlApplicationType.SelectedValue) != documentType.ApplicationType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeApplicationType"), Resource.GetString("DocumentTypeApplicationType" + ((eDocumentTypeApplicationType)documentType.ApplicationType).ToString()), ddlApplicationType.SelectedItem.Text);
                    }
                    if (cbGeneratesReceipt.Checked != documentType.GeneratesReceipt)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeGeneratesReceipt"), (documentType.GeneratesReceipt ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbGeneratesReceipt.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (cbStockControlByBatch.Checked != documentType.StockControlByBatch)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeStockControlByBatch"), (documentType.StockControlByBatch ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbStockControlByBatch.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (Convert.ToInt32(ddlDefaultAuthorizationStatus.SelectedValue) != documentType.DefaultAuthorizationStatus)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeDefaultAuthorizationStatus"), Resource.GetString("DocumentAuthorizationStatus" + ((eDocumentAuthorizationStatus)documentType.DefaultAuthorizationStatus).ToString()), ddlDefaultAuthorizationStatus.SelectedItem.Text);
                    }
                    if (Convert.ToByte(this.ddlDefaultUnit.SelectedValue) != this.documentType.DefaultUnit)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeDefaultUnit"), this.Resource.GetString("DocumentTypeUnit" + ((eDocumentTypeDefaultUnit)this.documentType.DefaultUnit).ToString()), this.ddlDefaultUnit.SelectedItem.Text);
                    }
                    // A null stored value is compared as No, the same value BindForm selects for
                    // it.
                    byte electronicPaymentGenerateReferenceType = this.documentType.ElectronicPaymentGenerateReferenceType ?? eElectronicPaymentGenerateReferenceType.No.AsByte();
                    if (Convert.ToByte(this.ddlElectronicPaymentGenerateReferenceType.SelectedValue) != electronicPaymentGenerateReferenceType)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeElectronicPaymentGenerateReferenceType"), this.Resource.GetString("ElectronicPaymentGenerateReferenceType" + ((eElectronicPaymentGenerateReferenceType)electronicPaymentGenerateReferenceType).ToString()), this.ddlElectronicPaymentGenerateReferenceType.SelectedItem.Text);
                    }
                    if (cbUseCashAccountingScheme.Checked != documentType.UseCashAccountingScheme)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeUseCashAccountingScheme"), (documentType.UseCashAccountingScheme ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbUseCashAccountingScheme.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                    }
                    if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                    {
                        if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && ddlSAFTCode.SelectedValue != documentType.SAFTCode)
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeSAFTCode"), this.Resource.GetString("DocumentTypeSAFTDesignation" + documentType.SAFTCode), ddlSAFTCode.SelectedItem.Text);
                        }
                        if (((ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Manual).ToString()) != (documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual)))
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeSAFTIsManualDocument"), (documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Manual).ToString() ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                        }
                        if (((ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Recovery).ToString()) != (documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery)))
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeSAFTIsRecoveryDocument"), (documentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (ddlSAFTUtilizationType.SelectedValue == ((byte)eSAFTDocumentUtilizationType.Recovery).ToString() ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                        }
                        if (cbUseTemporaryNumbering.Checked != documentType.UseTemporaryNumbering)
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeUseTemporaryNumbering"), (documentType.UseTemporaryNumbering ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbUseTemporaryNumbering.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                        }
                        // A null stored alternative and a selected "0" both mean none, so that
                        // pair is not logged as a change.
                        if ((documentType.AlternativeDocumentTypeID != null && Convert.ToInt32(ddlAlternativeDocumentType.SelectedValue) != documentType.AlternativeDocumentTypeID) || (documentType.AlternativeDocumentTypeID == null && ddlAlternativeDocumentType.SelectedValue != "0"))
                        {
                            DocumentType documentTypeAux = null;
                            if (documentType.AlternativeDocumentTypeID != null)
                            {
                                IQueryable<DocumentType> documentTypes = this.CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentType.AlternativeDocumentTypeID);
                                if (documentTypes.Any())
                                {
                                    documentTypeAux = documentTypes.First();
                                }
                            }
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeAlternativeDocumentType"), (documentTypeAux != null ? string.Format("{0} {1}", documentTypeAux.Code, documentTypeAux.Designation) : ""), ddlAlternativeDocumentType.SelectedItem.Text);
                        }
                        if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                        {
                            // A null stored hash is compared as an empty string, so an empty box
                            // against a null hash is not logged.
                            if ((documentType.Hash ?? "") != txtHash.Text)
                            {
                                messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeHash"), documentType.Hash, txtHash.Text);
                            }
                        }
                        if (cbPrintsValues.Checked != documentType.PrintsValues)
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypePrintsValues"), (documentType.PrintsValues ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")), (cbPrintsValues.Checked ? this.Resource.GetString("TextYes") : this.Resource.GetString("TextNo")));
                        }
                    }
                    if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        // Null stored CV codes are read as 0 through GetValueOrDefault before
                        // being looked up.
                        CertificationTools.cCVDocument CVDocumentOld = CertificationTools.GetCVDocumentFromCode((eDocumentTypeCVCode)documentType.CVCode.GetValueOrDefault());
                        if (Convert.ToByte(ddlCVCode.SelectedValue) != CVDocumentOld?.Code.AsByte())
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", Resource.GetString("DocumentTypeTabCV") + "/" + Resource.GetString("DocumentTypeCVCode"), Resource.GetString(CVDocumentOld?.DesignationResourceID), ddlCVCode.SelectedItem.Text);
                        }
                        CertificationTools.cCVReceipt CVReceiptOld = CertificationTools.GetCVReceiptFromCode((eCVReceiptTypeCode)documentType.CVReceiptTypeCode.GetValueOrDefault());
                        if (Convert.ToByte(ddlCVReceiptTypeCode.SelectedValue) != CVReceiptOld.Code.AsByte())
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", Resource.GetString("DocumentTypeTabCV") + "/" + Resource.GetString("DocumentTypeCVReceiptTypeCode"), Resource.GetString(CVReceiptOld.DesignationResourceID), ddlCVReceiptTypeCode.SelectedItem.Text);
                        }
                        CertificationTools.cCVTransport CVTransportOld = CertificationTools.GetCVTransportFromCode((eCVTransportDocumentTypeCode)documentType.CVTransportDocumentTypeCode.GetValueOrDefault());
                        if (Convert.ToByte(ddlCVTransportDocumentTypeCode.SelectedValue) != CVTransportOld.Code.AsByte())
                        {
                            messageLog += string.Format("{0}: {1} -> {2}<br />", Resource.GetString("DocumentTypeTabCV") + "/" + Resource.GetString("DocumentTypeCVTransportDocumentTypeCode"), Resource.GetString(CVTransportOld.DesignationResourceID), ddlCVTransportDocumentTypeCode.SelectedItem.Text);
                        }
                        if ((documentType.AlternativeDocumentTypeID != null && Convert.ToInt32(ddlCVAlternativeDocumentType.SelectedValue) != documentType.AlternativeDocumentTypeID) || (documentType.AlternativeDocumentTypeID == null && ddlCVAlternativeDocumentType.SelectedValue != "0"))
                        {
                            DocumentType documentTypeAux = null;
                            if (documentType.AlternativeDocumentTypeID != null)
                            {
                                IQueryable<DocumentType> documentTypes = this.CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentType.AlternativeDocumentTypeID);
                                if (documentTypes.Any())
                                {
                                    documentTypeAux = documentTypes.First();
                                }
                            }
                            messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeAlternativeDocumentType"), (documentTypeAux != null ? string.Format("{0} {1}", documentTypeAux.Code, documentTypeAux.Designation) : ""), ddlCVAlternativeDocumentType.SelectedItem.Text);
                        }
                    }
                    if (Web.EDI.Communication.IsAvailable(this.CurrentSession.ApplicationInfo, this.CompanyDatabase, eEntityElectronicDocumentsType.EDI) && ddlEDICode.SelectedValue != documentType.EDICode)
                    {
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("DocumentTypeEDICode"), documentType.EDICode, ddlEDICode.SelectedItem.Text);
                    }
                    if (ddlRegisterConsumptionClassification.SelectedValue != documentType.RegisterConsumptionClassification.ToString())
                    {
                        // The old text is read by position, so the item at index N of
                        // ddlRegisterConsumptionClassification must be the one whose value is N.
                        messageLog += string.Format("{0}: {1} -> {2}<br />", this.Resource.GetString("RegisterConsumptionClassification"), this.ddlRegisterConsumptionClassification.Items[documentType.RegisterConsumptionClassification].Text, this.ddlRegisterConsumptionClassification.SelectedItem.Text);
                    }
                    // Serial link edits from the session are logged as two lists: newly marked
                    // rows without OriginalID count as added, unmarked rows with OriginalID as
                    // removed.
                    if (this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] != null)
                    {
                        StringBuilder documentSerialsAdded = new StringBuilder();
                        StringBuilder documentSerialsRemoved = new StringBuilder();
                        foreach (DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial documentTypeSerial in (List<DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial>)this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS])
                        {
                            if (documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID == null)
                            {
                                if (documentSerialsAdded.Length > 0) documentSerialsAdded.Append(", ");
                                documentSerialsAdded.Append(documentTypeSerial.DocumentSerialDesignation);
                            }
                            else if (!documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID != null)
                            {
                                if (documentSerialsRemoved.Length > 0) documentSerialsRemoved.Append(", ");
                                documentSerialsRemoved.Append(documentTypeSerial.DocumentSerialDesignation);
                            }
                        }

                        if (documentSerialsAdded.Length > 0)
                        {
                            messageLog += string.Format("{0}: {1}<br />", this.Resource.GetString("DocumentTypeDocumentSerialsAdded"), documentSerialsAdded.ToString());
                        }
                        if (documentSerialsRemoved.Length > 0)
                        {
                            messageLog += string.Format("{0}: {1}<br />", this.Resource.GetString("DocumentTypeDocumentSerialsRemoved"), documentSerialsRemoved.ToString());
                        }
                    }
                    if (messageLog != "")
                    {
                        // The log entry starts with the user's name and login and is written as a
                        // warning titled with the document type code.
                        messageLog = Resource.GetFormatedString("DocumentTypeChangeUserInfo", new object[] { CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin }) + "<br /><br />" + messageLog;
                        LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("DocumentTypeChangeLog", new object[] { this.documentType.Code }), messageLog);
                    }
                    #endregion
                }
                #endregion
                #region [Force Temporary Numbering]
                // Temporary numbering is saved as on for any type with a SAF-T code and for
                // supplier types, whatever the checkbox shows.
                if (this.ddlSAFTCode.SelectedValue != "" || Convert.ToByte(this.ddlEntityType.SelectedValue) == (byte)eEntityType.Supplier)
                {
                    cbUseTemporaryNumbering.Checked = true;
                }
                #endregion

                // A clone is saved as a new entity so the source row stays unchanged;
                // PageOperationID still holds the source ID, which the serial and state copies
                // below rely on.
                if (this.PageOperation == ePageOperation.Clone)
                {
                    documentType = new DocumentType();
                }

                // The code is saved upper-cased.
                this.documentType.Code = this.txtCode.Text.ToUpper();
                this.documentType.Designation = txtDesignation.Text;
                this.documentType.IsActive = this.cbIsActive.Checked;
                this.documentType.TransactionType = Convert.ToByte(ddlTransactionType.SelectedValue);
                this.documentType.EntityType = Convert.ToByte(ddlEntityType.SelectedValue);
                this.documentType.CurrentAccountTransactionType = ddlCurrentAccountTransactionType.SelectedValue;
                this.documentType.StockTransactionType = ddlStockTransactionType.SelectedValue;
                this.documentType.ReportOperationType = ddlReportOperationType.SelectedValue;
                this.documentType.SalePriceCalculationType = Convert.ToByte(ddlSalePriceCalculationType.SelectedValue);
                this.documentType.PriceType = Convert.ToByte(ddlPriceType.SelectedValue);
                this.documentType.HasDueDate = cbHasDueDate.Checked;
                this.documentType.POSUseTip = cbPOSUseTip.Checked;
                this.documentType.PricesIncludeTax = cbPricesIncludeTax.Checked;
                this.documentType.ApplicationType = (int)Convert.ToByte(ddlApplicationType.SelectedValue);
                this.documentType.GeneratesReceipt = cbGeneratesReceipt.Checked;
                this.documentType.StockControlByBatch = cbStockControlByBatch.Checked;
                this.documentType.DefaultAuthorizationStatus = Convert.ToByte(ddlDefaultAuthorizationStatus.SelectedValue);
                this.documentType.UseTemporaryNumbering = this.cbUseTemporaryNumbering.Checked;
                this.documentType.UseCashAccountingScheme = cbUseCashAccountingScheme.Checked;
                this.documentType.PrintsValues = this.cbPrintsValues.Checked;
                this.documentType.DefaultUnit = Convert.ToByte(this.ddlDefaultUnit.SelectedValue);
                this.documentType.ElectronicPaymentGenerateReferenceType = Convert.ToByte(this.ddlElectronicPaymentGenerateReferenceType.SelectedValue);

                // SAF-T fields are written only for SAF-T countries; the "0" alternative entry is
                // stored as null.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    this.documentType.SAFTCode = ddlSAFTCode.SelectedValue;
                    this.documentType.SAFTUtilizationType = Convert.ToByte(ddlSAFTUtilizationType.SelectedValue);
                    if (ddlAlternativeDocumentType.SelectedValue != "0")
                    {
                        this.documentType.AlternativeDocumentTypeID = Convert.ToInt32(ddlAlternativeDocumentType.SelectedValue);
                    }
                    else
                    {
                        this.documentType.AlternativeDocumentTypeID = null;
                    }
                    this.documentType.Hash = this.txtHash.Text;

                }
                else if (!this.documentType.SAFTCode.HasContent())
                {
                    // Outside SAF-T countries an empty or null stored code is normalised to "" and
                    // any other stored code is kept.
                    this.documentType.SAFTCode = "";
                }
                // The Cape Verde alternative list writes the same AlternativeDocumentTypeID field
                // as the SAF-T list above, with "0" again stored as null.
                if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    this.documentType.CVCode = Convert.ToByte(ddlCVCode.SelectedValue);
                    this.documentType.CVReceiptTypeCode = Convert.ToByte(ddlCVReceiptTypeCode.SelectedValue);
                    this.documentType.CVTransportDocumentTypeCode = Convert.ToByte(ddlCVTransportDocumentTypeCode.SelectedValue);
                    if (ddlCVAlternativeDocumentType.SelectedValue != "0")
                    {
                        this.documentType.AlternativeDocumentTypeID = Convert.ToInt32(ddlCVAlternativeDocumentType.SelectedValue);
                    }
                    else
                    {
                        this.documentType.AlternativeDocumentTypeID = null;
                    }
                }
                this.documentType.EDICode = ddlEDICode.SelectedValue;
                this.documentType.AffectsArticleAveragePrices = this.cbAffectsArticleAveragePrices.Checked;
                this.documentType.AffectsArticleTransactionTotals = this.cbAffectsArticleTransactionTotals.Checked;
                this.documentType.CalculateArticleTotals = Convert.ToByte(this.ddlCalculateArticleTotals.SelectedValue);
                this.documentType.AffectsSalesPersonSales = this.cbAffectsSalesPersonSales.Checked;
                this.documentType.CanUsePMS = this.cbCanUsePMS.Checked;
                this.documentType.ArchivePrintedDocument = this.cbArchivePrintedDocument.Checked;
                this.documentType.PrintPreview = this.cbPrintPreview.Checked;
                // Convert.ToByte throws for text that is not a number from 0 to 255, which ends in
                // the catch block below.
                this.documentType.PrinterCopies = Convert.ToByte(this.txtPrinterCopies.Text);
                this.documentType.PrinterCopiesForeignCurrency = Convert.ToByte(this.txtPrinterCopiesForeignCurrency.Text);
                this.documentType.ReportName = this.ddlReportName.SelectedValue;
                this.documentType.PrintGiftTicket_POS = this.cbPrintGiftTicket_POS.Checked;
                this.documentType.PrintLogo_POS = this.cbPrintLogo_POS.Checked;
                this.documentType.PrintLogo_Retail = this.cbPrintLogo_Retail.Checked;
                this.documentType.SendDocumentsByEmail = this.cbSendDocumentsByEmail.Checked;
                // Warehouse IDs come from FormIsValid in this request; 0 is stored as null.
                if (SourceWarehouseID > 0) this.documentType.SourceWarehouseID = SourceWarehouseID;
                else this.documentType.SourceWarehouseID = null;
                if (TargetWarehouseID > 0) this.documentType.TargetWarehouseID = TargetWarehouseID;
                else this.documentType.TargetWarehouseID = null;
                this.documentType.RegisterConsumptionClassification = Convert.ToByte(this.ddlRegisterConsumptionClassification.SelectedValue);

                // A new or cloned entity has no ID yet and is queued for insert; the serial and
                // state rows below read documentType.ID after this submit.
                if (this.documentType.ID <= 0)
                {
                    this.CompanyDatabase.DocumentTypes.InsertOnSubmit(this.documentType);
                }

                this.CompanyDatabase.SubmitChanges();

                #region [DocumentType serie]
                // Applies serial edits from the session: newly marked serials get a link row, and
                // unmarked original links are deleted when they still exist.
                if (this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS] != null)
                {
                    #region [Edit Document Types Series]
                    foreach (DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial documentTypeSerial in (List<DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial>)this.Session[DocumentTypeDocumentSerialsEdit.SESSION_NAME_DOCUMENT_TYPE_DOCUMENT_SERIALS])
                    {
                        if (documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID == null)
                        {
                            this.CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial()
                            {
                                DocumentTypeID = this.documentType.ID,
                                DocumentSerialID = documentTypeSerial.DocumentSerialID
                            });
                        }
                        else if (!documentTypeSerial.cbMark.Checked && documentTypeSerial.OriginalID != null)
                        {
                            // SingleOrDefault returns null when the link row is already gone, and
                            // the deletion is then skipped.
                            DocumentTypeSerial documentTypeSerialToBeDeleted = this.CompanyDatabase.DocumentTypeSerials.Where(dts => dts.ID == documentTypeSerial.OriginalID).SingleOrDefault();
                            if (documentTypeSerialToBeDeleted != null)
                            {
                                this.CompanyDatabase.DocumentTypeSerials.DeleteOnSubmit(documentTypeSerialToBeDeleted);
                            }
                        }
                    }
                    this.CompanyDatabase.SubmitChanges();
                    #endregion
                }
                else if (this.PageOperation == ePageOperation.Clone)
                {
                    #region [Clone Document Types Series]
                    // Without session data, a clone copies the source's links to serials that are
                    // active and not blocked.
                    foreach (DocumentTypeSerial documentTypeSerial in this.CompanyDatabase.DocumentTypeSerials.Where(dts => dts.DocumentTypeID == this.PageOperationID))
                    {
                        if (documentTypeSerial.DocumentSerial.IsActive && !documentTypeSerial.DocumentSerial.IsBlocked)
                        {
                            this.CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial()
                            {
                                DocumentTypeID = this.documentType.ID,
                                DocumentSerialID = documentTypeSerial.DocumentSerialID
                            });
                        }
                    }
                    #endregion
                    this.CompanyDatabase.SubmitChanges();
                }
                #endregion

                #region [DocumentType states]
                if (this.PageOperation == ePageOperation.Clone)
                {
                    // A clone also copies every state link of the source type.
                    foreach (DocumentTypeState documentTypeState in CompanyDatabase.DocumentTypeStates.Where(dts => dts.DocumentTypeID == PageOperationID))
                    {
                        CompanyDatabase.DocumentTypeStates.InsertOnSubmit(new DocumentTypeState() { DocumentTypeID = documentType.ID, StateID = documentTypeState.StateID });
                    }
                    CompanyDatabase.SubmitChanges();
                }
                #endregion

                // Refreshes the parent list and closes this window, passing whether the operation
                // was Edit.
                Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                bool writeErrorLog = true;
                string errorMsg = Resource.GetString("DocumentTypeUpdateError");
                if (ex is SqlException)
                {
                    // SQL Server errors 2601 and 2627 are duplicate-key violations; here they show
                    // the code-in-use text and are not logged. Every other error is logged as
                    // fatal and shown with the generic update message.
                    switch (((SqlException)ex).Number)
                    {
                        case 2601:
                        case 2627:
                            errorMsg = Resource.GetString("DocumentTypeUpdateErrorCodeInUse");
                            writeErrorLog = false;
                            break;
                        default:
                            break;
                    }
                }
                if (writeErrorLog)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMsg, false);
            }
        }
        #endregion
        #endregion
    }
}
