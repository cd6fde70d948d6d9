/*
 * Declares the state of a point-of-sale web page: fields for the document being worked on, feature
 * flags and counters, a small object that Json.NET can serialize for client script, and a long set
 * of string constants used as session keys. It also declares protected fields for the page's
 * server controls. ASP.NET builds a new page object for every request, so each instance field
 * starts at its default (false, 0 or null) and holds nothing between postbacks. Anything that must
 * survive a postback has to be kept elsewhere, such as under the keys declared here. The constants
 * are fixed at compile time and shared by all instances.
 */
using DevExpress.Web;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.BusinessFunctions;
using DorneTia;


namespace Web.MTransactions
{
    public partial class POS : WebUIBasePage
    {
        #region Global fields

        /// <summary>
        /// Public, so code holding the page object can read or set it. Like every bool field here,
        /// it starts false on each request and stays false unless something sets it during that
        /// request.
        /// </summary>
        public bool DocumentChanged;
        /// <summary>
        /// Independent of DocumentChanged; nothing in these declarations ties the two flags
        /// together, so a request may raise either one, both or neither.
        /// </summary>
        public bool DocumentDeleted;

        /// <summary>
        /// Nothing here creates this object, so it is null at the start of each request and any use
        /// must follow an assignment made earlier in the same request.
        /// </summary>
        BFDocument bfDoc;

        /// <summary>
        /// Qualified with the DorneTia namespace, so the type does not depend on which of the
        /// imported namespaces would otherwise resolve the bare name Currency.
        /// </summary>
        private DorneTia.Currency localCurrency;
        /// <summary>
        /// The field has the same name as its type, so inside this class the bare name
        /// DocumentHeader refers to this field. Writing DorneTia.DocumentHeader names the type
        /// without ambiguity. The field is null until assigned during the request.
        /// </summary>
        private DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// Same pattern as DocumentHeader: the field shares its type's name, and the namespace
        /// prefix keeps the type reference explicit.
        /// </summary>
        private DorneTia.ServiceZone ServiceZone;
        /// <summary>
        /// Unlike the fields above, the type is named without a namespace, so it resolves through
        /// the using directives or the enclosing namespaces. The field holds that type's default
        /// value at the start of each request.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;
        /// <summary>
        /// Like bfDoc, null on every request until assigned, because instance fields are not
        /// carried between postbacks.
        /// </summary>
        BFDocumentCalculation bfDocCalc;

        /// <summary>
        /// Being a plain field, a value set in one request is gone by the next, so the mode has to
        /// be established again on every request that needs it.
        /// </summary>
        public bool bFoodAndBeverageMode;
        /// <summary>
        /// Defaults to false, so until a request sets it, any check of this field reads as not
        /// licensed.
        /// </summary>
        public bool isDeliverylicensed;

        /// <summary>
        /// An int that starts at 0 on each request; code reading it before assignment sees 0, not a
        /// previous request's count.
        /// </summary>
        public int iPmsCount;


        #region Session name variables

        /// <summary>
        /// Each constant from here on is a key string. The string value, not the constant's name,
        /// is what is stored and looked up, so no two constants may share a value. Renaming a
        /// constant is harmless, but changing its value is not. Public const values are copied into
        /// any assembly that references them when that assembly compiles, so a changed value
        /// reaches such code only after it is rebuilt.
        /// </summary>
        public const string SESSION_POS_START_CODE = "POSStartCode";

        public const string SESSION_POS_ACTIVE_FAMILY = "POSActiveFamily";
        /// <summary>
        /// The stored key is "POSArticleDetailsList", which does not match the constant name word
        /// for word. Code that matches keys by literal string must use the value exactly as
        /// written.
        /// </summary>
        public const string SESSION_POS_ARTICLESDETAILS_LIST = "POSArticleDetailsList";


        public const string SESSION_POS_PAYMENT_LIST = "POSPaymentList";
        public const string SESSION_POS_PAYMENT_TIPVALUE = "POSPaymentTipValue";
        /// <summary>
        /// The key string is "POSPaymentTipPecentage" exactly as written. A lookup by literal text
        /// must reproduce that spelling; the constant name will not match it.
        /// </summary>
        public const string SESSION_POS_PAYMENT_TIPPERCENTAGE = "POSPaymentTipPecentage";

        /// <summary>
        /// The key value "POSActiveDocumentID" leaves out the HEADER part of the constant name.
        /// Searching by the constant's wording will not find the literal key.
        /// </summary>
        public const string SESSION_POS_ACTIVE_DOCUMENTHEADER_ID = "POSActiveDocumentID";
        public const string SESSION_POS_ACTIVE_DOCUMENTHASH = "POSActiveDocumentHash";
        public const string SESSION_POS_ACTIVE_CURRENCY = "POSActiveCurrency";
        /// <summary>
        /// The value has a lowercase "detail" inside "POSDocumentdetailEditing". Keep that exact
        /// casing when the key is written out as text instead of through the constant.
        /// </summary>
        public const string SESSION_POS_DOCUMENDETAILEDITING = "POSDocumentdetailEditing";
        public const string SESSION_POS_LASTDOCUMENTDATETOCHECK = "POSLastDocumentDateToCheck";

        /// <summary>
        /// The key value is the constant name without its "_NAME_" segment, and unlike the name it
        /// uses no underscores.
        /// </summary>
        public const string SESSION_POS_NAME_DOCUMENT_CLOSE_WARNED_USER_ABOUT_ENTITY_EXCEEDING_CREDIT_LIMIT = "POSDocumentCloseWarnedUserAboutEntityExceedingCreditLimit";
        /// <summary>
        /// The key strings for this constant and the next carry a wording that does not appear in
        /// the constant names. Match them by value, not by name, when tracing the literal keys.
        /// </summary>
        public const string SESSION_POS_ISSUEREASON_CODE = "POSCapeVerdeDocumentReasonCode";
        public const string SESSION_POS_ISSUEREASON_CODE0TEXT = "POSCapeVerdeDocumentReasonCode0Text";

        public const string SESSION_POS_ISENTITYEDITCREDIT = "POSisEntityEditCredit";

        #endregion


        #region Session name variables

        /// <summary>
        /// Paging for this list uses two keys, a total and a current page. The closed documents,
        /// import documents and entities lists below add a third key for their current filter,
        /// which this list does not have.
        /// </summary>
        public const string SESSION_POS_DOCUMENTSOONHOLDTOTALPAGES = "POSDocumentsOnHoldTotalPages";
        public const string SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE = "POSDocumentsOnHoldCurrentPage";

        #endregion

        #region Session name variables
        /// <summary>
        /// Same three-key layout as the import and entity lists: total pages, current page and
        /// current filter are separate entries, so each can be replaced without touching the
        /// others.
        /// </summary>
        public const string SESSION_POS_CLOSEDDOCUMENTSTOTALPAGES = "POSClosedDocumentsTotalPages";
        public const string SESSION_POS_CLOSEDDOCUMENTSCURRENTPAGE = "POSClosedDocumentsCurrentPage";
        public const string SESSION_POS_CLOSEDDOCUMENTSCURRENTFILTER = "POSClosedDocumentsCurrentFilter";
        #endregion

        #region Session name variables
        /// <summary>
        /// Uses key values distinct from the closed documents set, so the two lists can keep their
        /// own page and filter at the same time.
        /// </summary>
        public const string SESSION_POS_IMPORTDOCUMENTSTOTALPAGES = "POSImportDocumentsTotalPages";
        public const string SESSION_POS_IMPORTDOCUMENTSCURRENTPAGE = "POSImportDocumentsCurrentPage";
        public const string SESSION_POS_IMPORTDOCUMENTSCURRENTFILTER = "POSImportDocumentsCurrentFilter";
        #endregion

        #region Session name variables
        /// <summary>
        /// The third instance of the total, page and filter pattern. Each list owns its own keys,
        /// so paging one list does not disturb another list's position.
        /// </summary>
        public const string SESSION_POS_ENTITIESLISTTOTALPAGES = "POSEntitiesListTotalPages";
        public const string SESSION_POS_ENTITIESLISTCURRENTPAGE = "POSEntitiesListCurrentPage";
        public const string SESSION_POS_ENTITIESLISTCURRENTFILTER = "POSEntitiesListCurrentFilter";
        #endregion

        /// <summary>
        /// The stored key is "POSPMSNUMBERMODE", which does not match the constant name. Match by
        /// value when the key appears as literal text.
        /// </summary>
        public const string SESSION_POS_PMSCOUNT = "POSPMSNUMBERMODE";
        public const string SESSION_POS_FBMODE = "POSFBMODE";
        public const string SESSION_POS_DELIVERY = "POSDELIVERY";
        /// <summary>
        /// This value and the next use underscores ("POS_FB_PMS_FOLIO", "POS_PMS_VERSIONS"), unlike
        /// most keys here, which are written as single run-together words.
        /// </summary>
        public const string SESSION_POS_FB_PMS_FOLIO = "POS_FB_PMS_FOLIO";
        public const string SESSION_POS_PMS_VERSIONS = "POS_PMS_VERSIONS";

        /// <summary>
        /// This value is identical to the constant's own name, including the "SESSION_" prefix, as
        /// is the next one. A search that assumes every key here begins with "POS" will miss both.
        /// </summary>
        public const string SESSION_POS_PMS_LASTCARDNUMBER = "SESSION_POS_PMS_LASTCARDNUMBER";
        public const string SESSION_POS_PMS_LASTCARDNUMBER_FOLIO = "SESSION_POS_PMS_LASTCARDNUMBER_FOLIO";

        /// <summary>
        /// Stored as the all-caps value "POSLASTSELECTIONIDS". Literal uses must follow that casing
        /// and wording.
        /// </summary>
        public const string SESSION_POS_LASTSELECTIONIDS = "POSLASTSELECTIONIDS";

        public const string SESSION_POS_CRITICAL_MESSAGE = "POSCriticalMessage";

        /// <summary>
        /// Like the card number keys, the value repeats the constant name with its "SESSION_"
        /// prefix instead of starting with "POS".
        /// </summary>
        public const string SESSION_POS_LASTCOMPANYINFO = "SESSION_POS_LASTCOMPANYINFO";

        /// <summary>
        /// Three warehouse keys with distinct values, so a list kept with disabled entries included
        /// and one kept without can exist side by side. The third key is a separate entry from both
        /// lists.
        /// </summary>
        public const string SESSION_POS_DOCUMENTWAREHOUSESWIDDISABLED = "POSListOfWarehousesDisabledInclusive";
        public const string SESSION_POS_DOCUMENTWAREHOUSES = "POSListOfWarehouses";
        public const string SESSION_POS_DOCUMENTWAREHOUSESLASTSHOWDISABLED = "POSLastWarehouseListShowedDisabled";

        /// <summary>
        /// The two document type keys are separate entries; replacing one list leaves the other as
        /// it was.
        /// </summary>
        public const string SESSION_POS_DOCUMENTTYPESNOTALLOWEDPAYMENTS = "POSListOfDocumentTypesNotAllowedPayments";
        public const string SESSION_POS_DOCUMENTTYPES = "POSListOfDocumentTypes";

        public const string SESSION_POS_EXEMPTIONREASONS = "POSExemptionReasons";

        /// <summary>
        /// The entity ID and the new address use separate keys, so one can be set or cleared
        /// independently of the other.
        /// </summary>
        public const string SESSION_POS_EDITINGENTITYID = "POSEditingEntityID";
        public const string SESSION_POS_EDITINGENTITYNEWADDRESS = "POSEditingEntityNewAddress";

        #endregion

        #region Session names (eletronic paymentes)

        /// <summary>
        /// Unlike almost every other key declared here, these values start with "Eletronic" rather
        /// than "POS". A search by the "POS" prefix will not find them.
        /// </summary>
        public const string SESSION_ELECTRONICPAYMENT_OPERATION_STATUS = "EletronicPaymentOperationStatus";
        public const string SESSION_ELECTRONICPAYMENT_OPERATION_MESSAGE = "EletronicPaymentOperationMessage";

        #endregion

        /// <summary>
        /// Private and false on every request; it is visible only inside this class and does not
        /// survive a postback.
        /// </summary>
        bool CancelPOS;

        #region ClientSide Support

        /// <summary>
        /// The document state the page hands to its client script: pax (P), beeper number (B),
        /// recalculation warning (RD), pax of a split (NP), tip (T), document discount percentage
        /// (D) and value (DV), consumption classification of the document type (PX), and the
        /// entity's tax reversions (ERTER, with their exemption reasons in ERTERI) and exemptions
        /// (EETER, with the entity's exemption reason in EETERI).
        /// </summary>
        public class cJSONObject
        {
            /// <summary>
            /// Json.NET serializes public fields by default, using each field's name as the JSON
            /// property name. The client therefore receives keys P, B, RD and so on, and renaming
            /// any field changes what the script must read.
            /// </summary>
            public string P;
            public string B;
            /// <summary>
            /// An int, so it serializes as a JSON number and is 0 when unset. The string fields
            /// around it are null when unset, which Json.NET by default writes as JSON null.
            /// </summary>
            public int RD;
            /// <summary>
            /// A string, not a number, so any numeric content reaches the client as text and must
            /// be converted there before arithmetic.
            /// </summary>
            public string NP;
            public string T;
            public string D;
            public string DV;
            /// <summary>
            /// A byte, so it holds 0 to 255 and serializes as a JSON number. A value outside that
            /// range cannot be stored in this field at all.
            /// </summary>
            public byte PX;
            /// <summary>
            /// ERTER and ERTERI are separate strings, as are EETER and EETERI below. The script
            /// receives each pair as two independent properties that must be kept consistent by
            /// whatever fills them.
            /// </summary>
            public string ERTER;
            public string ERTERI;
            public string EETER;
            public string EETERI;
        }

        /// <summary>
        /// Null on each request until an instance is created, so serializing it before assignment
        /// gives JSON null rather than an empty object.
        /// </summary>
        public cJSONObject jsonObject;

        #endregion

        /// <summary>
        /// Public and null until assigned. Code outside the page can replace the whole list, and
        /// calls on it fail with a null reference until a list has been set.
        /// </summary>
        public  List<DocumentHeaderPayment> listDocumentHeaderPayment;


        #region Unbound Values
        /// <summary>
        /// unbound value split char
        /// </summary>
        public const char TAX_UNBOUND_VALUE_SPLIT_CHAR = '|';
        /// <summary>
        /// visible string before unbound value
        /// </summary>
        public const string TAX_UNBOUND_VALUE_PREFIX_VISIBLE_STRING = "*";

        #endregion

        #region Session names

        // document
        public const string SESSION_NAME_DOCUMENT = "POS";
        /// <summary>
        /// Each document-related key is a distinct string; "POS" itself is also a key
        /// (SESSION_NAME_DOCUMENT), and keys that begin with "POS" are separate entries, not
        /// entries nested under it.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_FOREIGN = "POSForeign";
        public const string SESSION_NAME_DOCUMENT_CLOSE = "POSClose";
        public const string SESSION_NAME_DOCUMENT_DETAIL = "POSDetail";
        public const string SESSION_NAME_DOCUMENT_EXTRA_INFORMATION = "POSExtraInformation";
        /// <summary>
        /// Private, unlike the surrounding keys, so only code inside this class can refer to it by
        /// name. Other code would have to repeat the literal "POSPreviousDocumentTypeID".
        /// </summary>
        private const string SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID = "POSPreviousDocumentTypeID";
        /// <summary>
        /// Also private. The value says "PriceType" where the constant name says PRICE_TYPE, with
        /// the DOCUMENT part dropped.
        /// </summary>
        private const string SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE = "POSPreviousPriceType";

        public const string SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM = "POSArticleStockBelowMinimum";
        public const string SESSION_NAME_DOCUMENT_DETAIL_ORDER_RELATIONS = "POSDetailOrderRelations";

        /// <summary>
        /// The value "POSDetailToBeEditAfterReloading" differs in wording from the constant name.
        /// Use the exact string when matching it literally.
        /// </summary>
        public const string SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING = "POSDetailToBeEditAfterReloading";

        // taxes
        public const string SESSION_NAME_CACHED_CONTENT_TAXFEES = "POSDocumentCachedContentTaxFees";

        #endregion

        #region page parameters

        /// <summary>
        /// The list and the last family are kept under separate keys, so the stored family can be
        /// compared with a requested family without reading the list.
        /// </summary>
        public const string SESSION_POS_ARTICLESTOSHOWSTOCK_LIST = "POSArticleToShowStockList";
        public const string SESSION_POS_ARTICLESTOSHOWSTOCK_LASTFAMILY = "POSArticleToShowStockFamily";

        /// <summary>
        /// A compile-time int. Used as a page size, 8 splits 17 rows into pages of 8, 8 and 1, so
        /// the page count is the row count divided by 8, rounded up. Being private and const, a
        /// change needs a rebuild.
        /// </summary>
        private const int RowsPerPageOnOpenedDocuments = 8;

        #region Session names

        public const string SESSION_POS_COUNTRIES = "POSCountries";


        /// <summary>
        /// Distinct key values for countries, used articles and system buttons. The buttons
        /// checksum has its own key, so it can be read without loading the button list.
        /// </summary>
        public const string SESSION_POS_USEDARTICLES = "POSUsedArticles";
        public const string SESSION_POS_SYSTEMBUTTONS = "POSSystemButtons";
        public const string SESSION_POS_SYSTEMBUTTONS_CHECKSUM = "POSSystemButtonsChecksum";


        #endregion

        /// <summary>
        /// At 11 rows a page, 23 rows need 3 pages (11, 11, 1). It differs from
        /// RowsPerPageOnOpenedDocuments, so the two lists page differently.
        /// </summary>
        private const int RowsPerPageOnClosedDocuments = 11;
        /// <summary>
        /// Null until created. Once it exists, the keys are ints and unique: Add throws on a
        /// duplicate key, and the indexer throws KeyNotFoundException for a missing one, so lookups
        /// of keys that may be absent need TryGetValue.
        /// </summary>
        private Dictionary<int, TaxFee> dicCachedTaxFees;

        #endregion

        #region Page controls

        /// <summary>
        /// Each control field is assigned to the server control whose ID matches the field name
        /// when the page builds its control tree. A field whose name matches no control ID stays
        /// null. The global:: prefix resolves System from the root namespace, whatever namespaces
        /// enclose this class.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// ASP.NET allows one ScriptManager per page, and the page's UpdatePanels need it to
        /// perform partial postbacks.
        /// </summary>
        protected global::System.Web.UI.ScriptManager Scriptmanager1;
        /// <summary>
        /// During a partial postback, only the content of UpdatePanels that are refreshed is sent
        /// back to the browser. A control outside them that changes on the server in such a
        /// postback is not redrawn.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel PanelSystemButtonsSubBars;
        /// <summary>
        /// From here the controls follow a pairing of an HtmlGenericControl container with a Label
        /// for its text. Hiding the container with Visible = false removes it and its label from
        /// the output entirely.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTotalsByDayReport;
        protected global::System.Web.UI.WebControls.Label lblTotalsByDayReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divArticlesReport;
        protected global::System.Web.UI.WebControls.Label lblArticlesReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFamiliesReport;
        protected global::System.Web.UI.WebControls.Label lblFamiliesReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divUsersReport;
        protected global::System.Web.UI.WebControls.Label lblUsersReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTerminalCashFlowReport;
        protected global::System.Web.UI.WebControls.Label lblTerminalCashFlowReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPaymentTypesReport;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPaymentTypesReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonHoursTotalsReport;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonHoursTotalsReport;
        protected global::System.Web.UI.WebControls.Label lblTablesTitle;
        protected global::System.Web.UI.UpdatePanel PanelSystemButtonsBar;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPaymentWithPrint;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPaymentWithPrint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPaymentWithoutPrint;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPaymentWithoutPrint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonReprintDocument;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonReprintDocument;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPreviewDocument;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPreviewDocument;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonCreditDocument;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonCreditDocument;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSSendToPMS;
        protected global::System.Web.UI.WebControls.Label lblPOSSendToPMS;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonSendOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonSendOrder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonCancelOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonCancelOrder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonTransferOrder;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonTransferOrder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonBill;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonBill;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonDescriptives;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonDescriptives;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonSeparator;
        /// <summary>
        /// Label1 and Label6 follow the same container-and-label pairing under different names. The
        /// markup IDs must match these names exactly for the fields to be assigned.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonFire;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonExtras;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonExtras;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonHolds;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonHolds;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPax;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPax;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonGuest;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonGuest;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSDocumentsOnHold;
        protected global::System.Web.UI.WebControls.Label lblPOSDocumentsOnHold;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSImportDocuments;
        protected global::System.Web.UI.WebControls.Label lblPOSImportDocuments;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSPutDocumentOnHold;
        protected global::System.Web.UI.WebControls.Label lblPOSPutDocumentOnHold;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSCheckArticleListStock;
        protected global::System.Web.UI.WebControls.Label lblPOSCheckArticleListStock;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSOpenCashDrawer;
        protected global::System.Web.UI.WebControls.Label lblPOSOpenCashDrawer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSChangeIdiom;
        protected global::System.Web.UI.WebControls.Label lblPOSChangeIdiom;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSCashDrawerMovement;
        protected global::System.Web.UI.WebControls.Label lblPOSCashDrawerMovement;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSClosedDocuments;
        protected global::System.Web.UI.WebControls.Label lblPOSClosedDocuments;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSCloseTheDay;
        protected global::System.Web.UI.WebControls.Label lblPOSCloseTheDay;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divReports;
        protected global::System.Web.UI.WebControls.Label lblReports;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonConfiguration;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonConfiguration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLogin;
        protected global::System.Web.UI.WebControls.Label lblLogin;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLogout;
        protected global::System.Web.UI.WebControls.Label lblLogout;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divChangeUser;
        protected global::System.Web.UI.WebControls.Label lblChangeUser;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTerminalExit;
        protected global::System.Web.UI.WebControls.Label lblTerminalExit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCancelDocument;
        protected global::System.Web.UI.WebControls.Label lblCancelDocument;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonEditSystemButtons;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonEditSystemButtons;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonEditMode;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonEditMode;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonDelivery;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonDelivery;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonArticleSearch;
        protected global::System.Web.UI.WebControls.Label lblPOSArticleSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonReturnOfGoods;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonReturnOfGoods;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPOSButtonPrinterRedirect;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonPrinterRedirect;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTable;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelDocument;
        protected global::System.Web.UI.UpdatePanel PanelDocumentInside;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelDocumentDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelDocumentDocumentNumber;
        /// <summary>
        /// TextBox.Text is a string and returns an empty string, not null, when the box is empty.
        /// Values carried in this and the other hidden-style text boxes must be parsed and checked
        /// for emptiness before use.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtHaveDocumentsAfterDate;
        protected global::System.Web.UI.WebControls.CheckBox chkPanelDocumentStockControlByBatch;
        protected global::System.Web.UI.WebControls.TextBox txtSignDocuments;
        protected global::System.Web.UI.WebControls.TextBox txtIdiomID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelEntity;
        protected global::System.Web.UI.UpdatePanel PanelEntityInside;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelEntityCustomerName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelEntityNIF;
        protected global::System.Web.UI.UpdatePanel PanelTotalInside;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTotalTotal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTotalSelected;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTotalCurrency;
        protected global::System.Web.UI.UpdatePanel PanelOrdersInside;
        /// <summary>
        /// A PlaceHolder renders no markup of its own, only its children. Controls added to it at
        /// run time are not recreated on postback and must be added again on each request that
        /// needs them.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::System.Web.UI.UpdatePanel PanelOrdersInside2;
        protected global::System.Web.UI.WebControls.TextBox txtArticleValue;
        /// <summary>
        /// The ID arrives as text. Parsing an empty or non-numeric value with int.Parse throws,
        /// while int.TryParse reports failure instead.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDocumentHeaderID;
        /// <summary>
        /// Carries JSON as text, as does txtJSON below. The text must be valid JSON for Json.NET to
        /// deserialize it, or deserialization throws.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDocumentDetailsJson;
        protected global::System.Web.UI.WebControls.TextBox txtScaleWeight;
        protected global::System.Web.UI.WebControls.TextBox txtTableNumber;
        protected global::System.Web.UI.WebControls.TextBox txtSplitNumber;
        protected global::System.Web.UI.WebControls.TextBox txtFolioNumber;
        protected global::System.Web.UI.WebControls.TextBox txtPMSID;
        protected global::System.Web.UI.WebControls.TextBox txtPBAnswer;
        protected global::System.Web.UI.WebControls.TextBox txtJSON;
        /// <summary>
        /// A LinkButton posts back through client script, so these buttons do nothing in a browser
        /// with scripting disabled.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lnkTryChangeUser;
        protected global::System.Web.UI.WebControls.LinkButton lnkLogout;
        protected global::System.Web.UI.WebControls.LinkButton lnkExitDocument;
        protected global::System.Web.UI.WebControls.LinkButton lnkExitAndDeleteEmptyDocument;
        protected global::System.Web.UI.WebControls.LinkButton lnkForceExitPOS;
        protected global::System.Web.UI.WebControls.LinkButton lnkReadQuantityFromScale;
        protected global::System.Web.UI.WebControls.LinkButton lnkPostBackWithValidation;
        protected global::System.Web.UI.WebControls.LinkButton lnkPostBackWithoutValidation;
        protected global::System.Web.UI.UpdatePanel UpdatepanelLCD;
        protected global::System.Web.UI.WebControls.Label lblPOSPanelLCDInside;
        protected global::System.Web.UI.WebControls.TextBox PanelLCDInside;
        /// <summary>
        /// The normal and critical messages use separate text boxes, so one can be filled while the
        /// other stays empty.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel updatePanelMessage;
        protected global::System.Web.UI.WebControls.TextBox txtMessage;
        protected global::System.Web.UI.WebControls.TextBox txtMessageTitle;
        protected global::System.Web.UI.WebControls.TextBox txtCriticalMessage;
        protected global::System.Web.UI.WebControls.TextBox txtCriticalMessageTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTablesInside;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderEmptyTables;
        protected global::System.Web.UI.WebControls.Label lblCheckboxTablesAll;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelPaymentInside;
        protected global::System.Web.UI.WebControls.Label lblPanelPaymentTotalText;
        protected global::System.Web.UI.UpdatePanel UpdatepanelPanelPaymentTotalValue;
        protected global::System.Web.UI.WebControls.Label lblPanelPaymentTotalValue;
        protected global::System.Web.UI.WebControls.LinkButton lnkUpdatePanelPaymentTotalValue;
        protected global::System.Web.UI.WebControls.Label lblPanelPaymentToPayText;
        protected global::System.Web.UI.UpdatePanel UpdatepanelPanelPaymentToPayValue;
        protected global::System.Web.UI.WebControls.Label lblPanelPaymentToPayValue;
        protected global::System.Web.UI.WebControls.LinkButton lnkPrintDocument;
        protected global::System.Web.UI.WebControls.LinkButton lnkOpenDrawer;
        protected global::System.Web.UI.WebControls.LinkButton lnkPaymentOperation;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentOperationValues;
        protected global::System.Web.UI.WebControls.TextBox txtShowPreview;
        protected global::System.Web.UI.WebControls.TextBox txtShowPreviewTitle;
        protected global::System.Web.UI.WebControls.TextBox txtGiftTicket;
        protected global::System.Web.UI.WebControls.TextBox txtGiftTicketShowPreview;
        protected global::System.Web.UI.WebControls.TextBox txtGiftTicketShowPreviewTitle;
        protected global::System.Web.UI.WebControls.PlaceHolder phPaymentTypes;
        protected global::System.Web.UI.WebControls.PlaceHolder phCurrencies;
        protected global::System.Web.UI.WebControls.CheckBox chkGiftTicket;
        protected global::System.Web.UI.WebControls.Label lblGiftTicket;
        protected global::System.Web.UI.UpdatePanel PanelTitleBarInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTitleSystemDate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTitleTerminalInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelTitleUserInfo;
        protected global::System.Web.UI.WebControls.TextBox txtUID;
        protected global::System.Web.UI.UpdatePanel updateUser;
        protected global::System.Web.UI.WebControls.TextBox txtUserLogin;
        protected global::System.Web.UI.WebControls.Label lblUserPassword;
        protected global::System.Web.UI.WebControls.TextBox txtUserPassword;
        protected global::System.Web.UI.WebControls.Label lblNewPassword;
        protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
        protected global::System.Web.UI.WebControls.Label lblConfirmNewPassword;
        protected global::System.Web.UI.WebControls.TextBox txtConfirmNewPassword;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.UpdatePanel Updatepanel1;
        protected global::System.Web.UI.WebControls.Label lblPMS;
        /// <summary>
        /// When a DropDownList has no items, SelectedValue is an empty string, so code reading this
        /// and the other lists must handle an empty selection.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlPMS;
        protected global::System.Web.UI.WebControls.DropDownList ddlPMSShowList;
        protected global::System.Web.UI.WebControls.DropDownList ddlFolioSelectType;
        protected global::System.Web.UI.WebControls.Label lblFolio;
        protected global::System.Web.UI.WebControls.TextBox txtFolio;
        protected global::System.Web.UI.WebControls.Label lblRoom;
        protected global::System.Web.UI.WebControls.TextBox txtRoom;
        protected global::System.Web.UI.UpdatePanel panelLineDetails;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailDesignation;
        /// <summary>
        /// An empty input fails a RequiredFieldValidator. The regular expression and range
        /// validators below accept an empty input as valid, so on their own they do not make a
        /// field mandatory.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMatrix;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailPromotion;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailPromotion;
        /// <summary>
        /// An HtmlTableRow with Visible set to false is left out of the rendered table entirely,
        /// not merely hidden by style.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow EditDocumentDetailUnityTR;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailUnity;
        protected global::System.Web.UI.WebControls.DropDownList ddlEditDocumentDetailUnity;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailQuantity;
        /// <summary>
        /// Validators run in the browser and again on the server. Server code must still check
        /// Page.IsValid, because client checks can be skipped.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditDocumentDetailQuantityButtonMinus;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl EditDocumentDetailQuantityButtonPlus;
        protected global::System.Web.UI.WebControls.LinkButton lnkEditDocumentDetailQuantityMinus;
        protected global::System.Web.UI.WebControls.LinkButton lnkEditDocumentDetailQuantityPlus;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailUnityPrice;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailUnityPrice;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUnitaryPrice;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailDiscount1;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailDiscount1;
        /// <summary>
        /// A RangeValidator fails when the value lies outside its range or cannot be converted to
        /// its comparison type, but like revQuantity it passes an empty box.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvDiscount1;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailDiscount2;
        protected global::System.Web.UI.WebControls.RangeValidator rvDiscount2;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailTaxFee;
        protected global::System.Web.UI.WebControls.DropDownList ddlEditDocumentDetailTaxFee;
        protected global::System.Web.UI.WebControls.DropDownList ddlEditDocumentDetailTaxFeeRate;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEditDocumentDetailTaxExemptionIcon;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailTotal;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailTotal;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTotal;
        protected global::System.Web.UI.WebControls.LinkButton lnkStartDocumentDetailEdit;
        protected global::System.Web.UI.WebControls.LinkButton lnkEndDocumentDetailEdit;
        protected global::System.Web.UI.WebControls.LinkButton lnkCancelDocumentDetailEdit;
        protected global::System.Web.UI.WebControls.LinkButton lnkDeleteDocumentDetailEdit;
        protected global::System.Web.UI.WebControls.LinkButton lnkDeleteSelectedDetails;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailsToSelect;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailIDToEdit;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailSortOrderToEdit;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailSerialNumbers;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailArticleBatchs;
        protected global::System.Web.UI.WebControls.TextBox txtArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtDocumenDetailArticleID;
        protected global::System.Web.UI.WebControls.TextBox txtAskExemptionReason;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow EditDocumentDetailRemarksTR;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDEditDocumentDetailRemarks;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailRemarks;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDEditDocumentDetailIngredients;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailIngredients;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailIngredients;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr1;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDEditDocumentDetailInternalNote;
        protected global::System.Web.UI.WebControls.Label lblEditDocumentDetailInternalNotes;
        protected global::System.Web.UI.WebControls.TextBox txtEditDocumentDetailInternalNotes;
        protected global::System.Web.UI.UpdatePanel panelDocumentConfiguration;
        protected global::System.Web.UI.WebControls.Label lblDocumentConfigurationDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentConfigurationDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentWarehouse;
        protected global::System.Web.UI.WebControls.Label lblDocumentConfigurationDocumentTypeYear;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentConfigurationDocumentTypeYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentConfigurationDocumentTypeNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentConfigurationDocumentTypeNumber;
        /// <summary>
        /// An Image control renders nothing when its Visible property is false, and nothing else in
        /// these declarations shows or hides it.
        /// </summary>
        protected global::System.Web.UI.WebControls.Image imgElectronicDocument;
        protected global::System.Web.UI.WebControls.Label lblDocumentConfigurationDocumentTypePriceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentConfigurationDocumentTypePriceType;
        protected global::System.Web.UI.WebControls.LinkButton lnkDocumentConfigurationStart;
        protected global::System.Web.UI.WebControls.LinkButton lnkDocumentConfigurationSave;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentConfigurationDocumentTypeNotAllowedPayments;
        protected global::System.Web.UI.UpdatePanel panelDocumentsOnHold;
        /// <summary>
        /// A CheckBox's Checked state is restored from the posted form on postback, so its value
        /// reflects the user's last choice rather than its markup default.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chkModalDocumentsOnHoldCurrentTerminalOnly;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.PlaceHolder phModalDocumentsOnHoldTable;
        /// <summary>
        /// Four separate LinkButtons for first, previous, next and last. Each posts back on its
        /// own, so a handler knows which one was used by which control raised the event.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lnkModalDocumentsOnHoldFirst;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalDocumentsOnHoldPrev;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalDocumentsOnHoldNext;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalDocumentsOnHoldLast;
        protected global::System.Web.UI.WebControls.LinkButton lnkStartDocumentOnHold;
        protected global::System.Web.UI.UpdatePanel panelDocumentsOnHoldPages;
        /// <summary>
        /// Sits in its own UpdatePanel, apart from the table in panelDocumentsOnHold, so the page
        /// links and the table are separate regions of the page.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder phModalDocumentsOnHoldPages;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblPOSExemption;
        protected global::System.Web.UI.WebControls.DropDownList ddlExemptionReasons;
        protected global::System.Web.UI.WebControls.Label lblCancelReasonQuestion;
        protected global::System.Web.UI.WebControls.Label lblCancelReason;
        protected global::System.Web.UI.WebControls.DropDownList ddlCancelReasons;
        protected global::System.Web.UI.WebControls.Label lblSerialNumberPrefix;
        /// <summary>
        /// The prefix, start and the two preview values are separate text boxes. Each must be read
        /// and parsed on its own; an empty string comes back for any that is blank.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumberPrefix;
        protected global::System.Web.UI.WebControls.Label lblSerialNumberStart;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumberStart;
        protected global::System.Web.UI.WebControls.Label lblPreviewSerialNumberStart;
        protected global::System.Web.UI.WebControls.TextBox txtPreviewSerialNumberStartValue;
        protected global::System.Web.UI.WebControls.Label lblPreviewSerialNumberEnd;
        protected global::System.Web.UI.WebControls.TextBox txtPreviewSerialNumberEndValue;
        /// <summary>
        /// Like the other HtmlGenericControl fields, this is null only if no control with this
        /// exact ID exists in the markup.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelEditMode;

        #endregion
    }
}
