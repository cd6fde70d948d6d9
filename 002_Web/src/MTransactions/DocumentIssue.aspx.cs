/*
 * Sets up the document issue page during initialization. Each toolbar button is wired to one
 * shared command handler and the page's stylesheets are added. On a first request the page clears
 * its per-page session entries and fills its selection lists. It takes the issue type from the
 * request, loads the document, and, if the request gave no type but the document already has an
 * ID, takes the type from the document's transaction and entity types. On a first request it then
 * closes the window unless the user may read the menu option for that type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Linq;
using ZXing;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Web.Http.Controllers;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region Constants
        /// <summary>
        /// Session keys are kept as constants so every read and write of an entry uses the same
        /// string. The public ones can also be used from outside this class, while the private ones
        /// below stay inside the page.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT = "Document";
        public const string SESSION_NAME_VISIBLE_DETAILS_ROWS = "DocumentVisibleDetailsRows";
        public const string SESSION_NAME_DOCUMENT_FOREIGN = "DocumentForeign";
        public const string SESSION_NAME_DOCUMENT_CLOSE = "DocumentClose";
        public const string SESSION_NAME_DOCUMENT_DETAIL = "DocumentDetail";
        public const string SESSION_NAME_DOCUMENT_DETAIL_IDS_TO_REMOVE = "DocumentDetailIDsToRemove";
        public const string SESSION_NAME_DOCUMENT_EXTRA_INFORMATION = "DocumentExtraInformation";
        public const string SESSION_NAME_DOCUMENT_DETAIL_ORDER_RELATIONS = "DocumentDetailOrderRelations";
        public const string SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM = "DocumentIssueArticleStockBelowMinimum";
        public const string SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING = "DocumentIssueDetailToBeEditAfterReloading";
        public const string SESSION_NAME_RETAIL_ASK_FOR_REMARKS = "DocumentDetailAskForRemarks";
        const string SESSION_NAME_SHOW_MESSAGE_WITH_INFORMATION_ABOUT_DETAILS_NOT_IMPORTED = "DocumentIssueSomeDetailsWerentImported";

        public const string SESSION_NAME_GENERIC_CONFIGURATIONS_LOCALCURRENCY = "DocumentGenericConfigurationsGeneralLocalCurrency";
        public const string SESSION_NAME_GENERIC_CONFIGURATIONS_SERVICEZONE = "DocumentGenericConfigurationsServiceZone";
        public const string SESSION_NAME_CACHED_CONTENT_TAXFEES = "DocumentCachedContentTaxFees";
        public const string SESSION_NAME_DOCUMENT_WAS_CLOSED_IN_ANOTHER_TERMINAL = "DocumentWasClosedInAnotherTerminal";
        public const string SESSION_NAME_DOCUMENT_GENERIC_MESSAGE_AFTER_LOAD = "DocumentIssueGenericMessageAfterLoad";

        const string SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE = "DocumentDetailIDToRemove";
        const string SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID = "DocumentPreviousDocumentTypeID";
        const string SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE = "DocumentPreviousPriceType";
        const string SESSION_NAME_DOCUMENT_NUMBER_CHANGED_MESSAGE = "DocumentNumberChangedMessage";
        const string SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW = "DocumentNumberToView";
        const string SESSION_NAME_DOCUMENT_CLOSE_PRINT = "DocumentClosePrint";

        public const string SESSION_NAME_TRADE_AGREEMENT_INFORMATION_MESSAGE = "DocumentIssueTradeAgreementInformationMessage";
        public const string SESSION_NAME_TRADE_AGREEMENT_INFORMATION_ARTICLEID = "DocumentIssueTradeAgreementInformationArticleID";
        public const string SESSION_NAME_TRADE_AGREEMENT_INFORMATION_UNITID = "DocumentIssueTradeAgreementInformationUnitID";
        public const string SESSION_NAME_TRADE_AGREEMENT_INFORMATION_PRICES_INCLUDE_TAXES = "DocumentIssueTradeAgreementInformationPricesIncludeTaxes";
        public const string SESSION_NAME_SWAP_PRESENTING_VALUES = "DocumentIssueSwapPresentingValues";
        public const string SESSION_NAME_BUDGETING_CALCULATION_DICTIONARIES = "DocumentIssueBudgetingCalculationDictionaries";
        public const string SESSION_NAME_GLOBAL_ORDER_CREATED_DOCUMENTS = "DocumentIssueGlobalOrderCreatedDocuments";
        public const string SESSION_NAME_OPENED_IMPORT_CONTINUOUS_EDITING = "DocumentIssueOpenedImportContinuousEditing";

        public const char TAX_UNBOUND_VALUE_SPLIT_CHAR = '|';
        public const string TAX_UNBOUND_VALUE_PREFIX_VISIBLE_STRING = "*";

        public const double DOCUMENT_DETAILS_LINE_HEIGHT = 21.6;

        public const int WINDOW_SIZE_WIDTH = 970;
        public const int WINDOW_SIZE_HEIGHT = 540;
        public const int WINDOW_FABRICATION_SIZE_WIDTH = 600;
        public const int WINDOW_FABRICATION_SIZE_HEIGHT = 520;

        public const int DefaultLinesPerPageOnOpenedDocuments = 8;
        public const int ExtraLinesPerPageForClosedDocuments = 3;
        public const byte MaximumPropertiesIconsPerDetail = 4;
        #endregion Constants

        #region Variables
        private Currency localCurrency;
        /// <summary>
        /// Read in OnInit only after LoadDocument has returned true, where its ID and document type
        /// decide the issue type.
        /// </summary>
        DorneTia.DocumentHeader DocumentHeader;
        DorneTia.ServiceZone ServiceZone;
        /// <summary>
        /// Set from the request early in OnInit. It is replaced only when it is NotDefined and the
        /// loaded document has an ID above zero.
        /// </summary>
        eDocumentIssueType DocumentIssueType;
        private System.Web.HttpRequest PageRequest;
        #endregion Variables



        protected override void OnInit(EventArgs e)
        {

            // Each of these buttons raises the same handler, wucButton_OnCommand, so any new
            // toolbar button must be wired here to reach it.
            this.wucButtonInsertDocumentDetail.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonConfirmDocumentDetail.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonCancelDocumentDetail.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonDocumentInfo.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonUpdateCurrentAvailableStock.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonSwapPresentedValues.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonDigitalArchive.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonCloseWithoutPrinting.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonClose.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonPrintDocument.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonExit.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            AddCSS(CurrentSession.Style.Menu);
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);
            // Reads the extra menu stylesheet, joins its lines, swaps the {StylePath} placeholder
            // for the current theme path and injects the text as a literal.
            try
            {
                var textToAdd = string.Join(Environment.NewLine, File.ReadAllLines(Server.MapPath(CurrentSession.Style.MenuExtra)));
                textToAdd = textToAdd.Replace("{StylePath}", CurrentSession.Style.ThemePath);
                MenuExtraStyle.Controls.Add(new LiteralControl(textToAdd));
            }
            catch { }

            // Registers the client-side progress message box function, titled from the resource
            // file, before any later step can need it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            // Swap state and extra information are cleared only on a first request. A fresh visit
            // therefore starts clean, while postbacks keep the values set earlier.
            if (!IsPostBack)
            {
                RemoveSessions();
            }

            LoadGenericContent();
            // Must be set before InitializeLists, because the document type list is filtered by
            // this issue type.
            DocumentIssueType = GetDocumentIssueType(this);

            InitializeLists();
            // When loading fails, initialization stops here. The issue type is not derived from
            // the document and the read permission check below does not run.
            if (!LoadDocument())
            {
                return;
            }

            // For example, a request that names no issue type but opens document 42 gets its type
            // from that document's transaction type and entity type, each cast to its enum.
            if (DocumentIssueType == eDocumentIssueType.NotDefined && DocumentHeader.ID > 0)
            {
                DocumentIssueType = GetDocumentIssueType((eTransactionType)DocumentHeader.DocumentType.TransactionType, (eEntityType)DocumentHeader.DocumentType.EntityType);
            }

            if (!IsPostBack)
            {
                // The permission check runs only on a first request, so a window the user may not
                // read is closed before anything is shown.
                if (!IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, ""), null, eOptionCheck.CanRead))
                {
                    Window.Close();
                    return;
                }
            }
        }

        /// <summary>
        /// Clears only the swap state and the extra information. Every other session key of the
        /// page is left as it is.
        /// </summary>
        private void RemoveSessions()
        {
            Session.Remove(SESSION_NAME_SWAP_PRESENTING_VALUES);
            Session.Remove(SESSION_NAME_DOCUMENT_EXTRA_INFORMATION);
        }

        /// <summary>
        /// Lists are filled only on a first request, which keeps postbacks from adding their items
        /// a second time.
        /// </summary>
        private void InitializeLists()
        {
            if (!IsPostBack)
            {
                foreach (Currency c in CompanyDatabase.Currencies.OrderBy(c => c.Designation))
                {
                    // Each currency shows as its code and designation joined by " - ", with its ID
                    // as the value. The list is sorted by designation, not by code.
                    ddlCurrency.Items.Add(new ListItem(c.CurrencyCode + " - " + c.Designation, c.ID.ToString()));
                }

                // The blank entry has an empty value, so it stays selected until the user picks a
                // document type.
                ddlDocumentType.Items.Add(new ListItem("", ""));
                // Document types come filtered by the company's certification country, the issue
                // type, the user's group and the access type, in the order they are returned.
                foreach (DocumentType dt in new BFDocument(CompanyDatabase, generalConfiguration).GetAvailableDocumentTypesForIssueType(CurrentSession.CompanyCertificationCountry, DocumentIssueType, CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType))
                {
                    ddlDocumentType.Items.Add(new ListItem(String.Format("{0} - {1}", dt.Code, dt.Designation), dt.ID.ToString()));
                }

                // Target warehouse, sales person and payment condition each start with a blank
                // entry whose value is "0". The source warehouse list has no blank entry, so it
                // always shows a warehouse when any exist.
                ddlTargetWarehouse.Items.Add(new ListItem("", "0"));
                foreach (Warehouse w in CompanyDatabase.Warehouses.OrderBy(w => w.Designation))
                {
                    ddlSourceWarehouse.Items.Add(new ListItem(w.Designation, w.ID.ToString()));
                    ddlTargetWarehouse.Items.Add(new ListItem(w.Designation, w.ID.ToString()));
                }

                ddlSalesPerson.Items.Add(new ListItem("", "0"));
                foreach (SalesPerson sp in CompanyDatabase.SalesPersons.OrderBy(sp => sp.Name))
                {
                    ddlSalesPerson.Items.Add(new ListItem(sp.Name, sp.ID.ToString()));
                }

                ddlPaymentCondition.Items.Add(new ListItem("", "0"));
                foreach (PaymentCondition pc in CompanyDatabase.PaymentConditions.OrderBy(pc => pc.Designation))
                {
                    ddlPaymentCondition.Items.Add(new ListItem(pc.Designation, pc.ID.ToString()));
                }

                // Each option's value is the byte value of the eBudgetingAddPercentageToField
                // member, so Quantity and Price are told apart by number, not by text.
                ddlFieldToAddPercentage.Items.Add(new ListItem(Resource.GetString("BudgetingAddPercentageToFieldQuantity"), ((byte)eBudgetingAddPercentageToField.Quantity).ToString()));
                ddlFieldToAddPercentage.Items.Add(new ListItem(Resource.GetString("BudgetingAddPercentageToFieldPrice"), ((byte)eBudgetingAddPercentageToField.Price).ToString()));
            }
        }
    }
}
