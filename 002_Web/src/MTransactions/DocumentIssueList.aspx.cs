/*
 * Lists issued documents of one kind (customer or supplier documents or orders, fabrication or
 * budgeting) in a paged, filterable grid, and opens the chosen document or a new one in a separate
 * window. OnInit resolves the issue type, builds the business-function helpers, checks menu access
 * and sizes the window from the terminal's row setting. On first load only, Page_Load decides
 * whether inserting is allowed, declares the grid columns, and runs EAC, address and Portuguese
 * ATCUD checks that may close the window. RowDataBound then rewrites each row's type, number and
 * totals, and wucFileList1_ControlCommand reacts to select, insert and exit.
 * GetFilterForVisibleDocuments builds the dynamic LINQ filter that is shared by the grid and by
 * the document count in Page_PreRender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Web.WebUserControls;
using DorneTia;

using Web.BusinessFunctions;
using Web.ReportTools;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Linq.Dynamic.Core;

namespace Web.MTransactions
{
    public partial class DocumentIssueList : WebUIBasePage
    {
        #region Properties

        /// <summary>
        /// Resolved in OnInit from the page and read by every later step: the open-document check,
        /// the type combo, the column set, the visibility filter and the entity-type mapping.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;
        /// <summary>
        /// Used in RowDataBound to turn stored document numbers into their visual format.
        /// </summary>
        private BFDocument bfDoc;
        private BFCalculation bfCalc;
        /// <summary>
        /// Recomputes rounded totals for open documents in RowDataBound when totals are rounded
        /// only when a document is closed.
        /// </summary>
        private BFDocumentCalculation bfDocCalc;

        /// <summary>
        /// Pixel height per grid row; RowsHeight is the configured row count times this, so 15 rows
        /// give 330.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 870;
        /// <summary>
        /// Base window size; only the height grows with RowsHeight, so 15 rows give 190 + 330 =
        /// 520.
        /// </summary>
        private const int WindowHeight = 190;
        /// <summary>
        /// Recomputed in OnInit on every request, because page fields start over each time;
        /// Page_Load needs it for the client-side height script on postbacks too.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Page size passed to InitList: the grid's own default, unless the terminal sets a
        /// different row count.
        /// </summary>
        int FileListPageSize;
        /// <summary>
        /// True only when the terminal's visual interface sets a nonzero row count that differs
        /// from the grid's default page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// Cell indices into e.Row.Cells used by RowDataBound. They depend on the number and order
        /// of the AddField calls in Page_Load, so adding, removing or reordering fields shifts
        /// which cell each constant writes to.
        /// </summary>
        private class eColumn
        {
            public const int DocumentTypeDesignation = 4;
            public const int DocumentNumber = 5;
            public const int DocumentTotalWithoutTaxesAfterDiscounts = 9;
            public const int DocumentTotalWithoutTaxesAfterDiscountsAfterAddingPercentage = 10;
            public const int DocumentTotal = 11;
            public const int EntityCode = 12;
        }

        #endregion

        #region Eventos de Controlo

        /// <summary>
        /// Runs before Page_Load, so PageOptionAccess and the issue type are already set when the
        /// first-load setup reads them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Subscribed on every request; the handler's bool result goes back to the grid
            // control, and false is returned when a select is refused.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // The issue type comes from the page here, while the command handler reads IssueType
            // from the query string on its own.
            DocumentIssueType = DocumentIssue.GetDocumentIssueType(this);

            // Business Functions
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
            bfDocCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);

            // PageOptionAccess is filled here as an out value and later decides the insert and
            // edit rights. Without menu access the window closes and the sizing below is skipped.
            if (!IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDForDocumentIssueType(DocumentIssueType, ""), out PageOptionAccess))
            {
                Window.Close();
                return;
            }

            //Confugurações de tamanho das listagens
            UseVisualInterfaceFileListNumberOfRows = false;
            // The size override applies only when a visual interface exists with a nonzero row
            // count that differs from the grid default; a zero or equal count keeps the default
            // layout.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    // The window is resized on first load only; postbacks don't resize it again.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Variáveis

            List<int> listNotAvailableDocumentTypeIDs;

            #endregion

            // Cleared on every request, so a message from an earlier postback isn't left showing.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                bool AllowInserting = true;
                // Inserting needs the insert right and no DemoLimitReached value; Page_PreRender
                // adds that value to the URL when the demo document count is reached.
                bool CanInsert = PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null;
                if (CanInsert)
                {
                    // Only the customer standard type can turn inserting off here, and it does so
                    // when the configuration doesn't let retail documents stay open.
                    switch (DocumentIssueType)
                    {
                        case eDocumentIssueType.CustomerStandard:
                            AllowInserting = generalConfiguration.RetailCanLeaveDocumentsOpen;
                            break;
                    }

                    if (!AllowInserting)
                    {
                        DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                        // Looks for non-POS documents that are still open and are dated more than
                        // one day before the current working date-time; any such leftover blocks
                        // new documents.
                        IQueryable<DocumentHeader> cqOpenedDocuments = CompanyDatabase.DocumentHeaders.Where(dh => !dh.IsClosed && !dh.IsPOS && dh.DocumentDate < currentWorkingDateTime.AddDays(-1));
                        // Narrows the open documents with the same transaction and entity type
                        // pairs that GetFilterForVisibleDocuments uses for the grid, so only
                        // documents of this list's kind count.
                        switch (DocumentIssueType)
                        {
                            case eDocumentIssueType.CustomerStandard:
                                cqOpenedDocuments = cqOpenedDocuments.Where("(TransactionType=@0 || TransactionType=@1) && (EntityType=@2 || EntityType=@3)", (byte)eTransactionType.DocumentTransaction, (byte)eTransactionType.AdjustmentTransaction, (byte)eEntityType.Customer, (byte)eEntityType.Other);
                                break;
                            case eDocumentIssueType.CustomerOrder:
                                cqOpenedDocuments = cqOpenedDocuments.Where("TransactionType=@0 && (EntityType=@1 || EntityType=@2)", (byte)eTransactionType.OrderTransaction, (byte)eEntityType.Customer, (byte)eEntityType.Other);
                                break;
                            case eDocumentIssueType.SupplierStandard:
                                cqOpenedDocuments = cqOpenedDocuments.Where("TransactionType=@0 && EntityType=@1", (byte)eTransactionType.DocumentTransaction, (byte)eEntityType.Supplier);
                                break;
                            case eDocumentIssueType.SupplierOrder:
                                cqOpenedDocuments = cqOpenedDocuments.Where("TransactionType=@0 && EntityType=@1", (byte)eTransactionType.OrderTransaction, (byte)eEntityType.Supplier);
                                break;
                            case eDocumentIssueType.Fabrication:
                                cqOpenedDocuments = cqOpenedDocuments.Where("TransactionType=@0", (byte)eTransactionType.Fabrication);
                                break;
                            case eDocumentIssueType.Budgeting:
                                cqOpenedDocuments = cqOpenedDocuments.Where("TransactionType=@0", (byte)eTransactionType.Budgeting);
                                break;
                        }
                        // One hit is enough to disable inserting; the first match is cited in the
                        // warning as an example, with its type, number and date.
                        if (cqOpenedDocuments.Any())
                        {
                            DocumentHeader OpenedDocument = cqOpenedDocuments.First();
                            string DocumentExample = Resource.GetFormatedString("DocumentIssueOpenedDocumentExampleFormat", OpenedDocument.DocumentType.Designation, OpenedDocument.DocumentNumber, OpenedDocument.DocumentDate);
                            CanInsert = false;
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueCantCreateNewDocumentsWhenHavingDocumentsOpened", DocumentExample), false);
                        }
                    }
                }

                #region Mapear Colunas

                //DocumentTypeID
                cListField cf_DocumentTypeID = new cListField()
                {
                    DataField = "DocumentTypeID"
                    ,
                    HeaderText = Resource.GetString("DocumentIssueDocumenTypeDesignation")
                    ,
                    Sortable = false
                    ,
                    FieldType = typeof(int)
                    ,
                    InFilter = true
                    ,
                    Width = new Unit(0, UnitType.Pixel)
                    ,
                    Visible = false
                };

                //Selecionar tipos de documentos activos em ComboBox
                cf_DocumentTypeID.EnumItems = new ListItemCollection();

                // The IDs returned here are kept out of the type combo below;
                // GetFilterForVisibleDocuments makes the same call to build the grid filter.
                listNotAvailableDocumentTypeIDs = new BFDocumentType(CompanyDatabase).GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, false, null, null, null);

                // Because && binds tighter than ||, fabrication and budgeting lists match types by
                // transaction type alone. The four customer and supplier lists also need the
                // entity type from GetEntityTypeForDocumentIssueType together with the matching
                // transaction type; for example, a customer standard list accepts document and
                // adjustment transactions of customer entities.
                foreach (DocumentType dt in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive &&
                                                                                      !listNotAvailableDocumentTypeIDs.Contains(dt.ID) &&
                                                                                      (DocumentIssueType == eDocumentIssueType.Fabrication && dt.TransactionType == (byte)eTransactionType.Fabrication ||
                                                                                      DocumentIssueType == eDocumentIssueType.Budgeting && dt.TransactionType == (byte)eTransactionType.Budgeting ||
                                                                                      dt.EntityType == (byte)GetEntityTypeForDocumentIssueType(DocumentIssueType) && 
                                                                                      (DocumentIssueType == eDocumentIssueType.SupplierStandard && dt.TransactionType == (byte)eTransactionType.DocumentTransaction ||
                                                                                      DocumentIssueType == eDocumentIssueType.SupplierOrder && dt.TransactionType == (byte)eTransactionType.OrderTransaction ||
                                                                                      DocumentIssueType == eDocumentIssueType.CustomerOrder && dt.TransactionType == (byte)eTransactionType.OrderTransaction ||
                                                                                      DocumentIssueType == eDocumentIssueType.CustomerStandard && (dt.TransactionType == (byte)eTransactionType.DocumentTransaction || dt.TransactionType == (byte)eTransactionType.AdjustmentTransaction))))
                                                                                 .OrderBy(dt => dt.Designation))
                {
                    // Items show "Code - Designation" and carry the type ID as their value, so
                    // filtering on this hidden column compares IDs.
                    cf_DocumentTypeID.EnumItems.Add(new ListItem(string.Format("{0} - {1}", dt.Code, dt.Designation), dt.ID.ToString()));
                }

                //DocumentStatus
                cListField cf_DocumentStatus = new cListField()
                {
                    DataField = "DocumentStatus"
                    ,
                    HeaderText = Resource.GetString("DocumentIssueDocumentStatus")
                    ,
                    Sortable = false
                    ,
                    FieldType = typeof(int)
                    ,
                    InFilter = true
                    ,
                    Width = new Unit(55, UnitType.Pixel)
                    ,
                    Visible = true
                    ,
                    EnumItems = new ListItemCollection()
                    {
                        new ListItem(Resource.GetString("DocumentStatusOpened"), ((byte)eDocumentStatus.Opened).ToString()),
                        new ListItem(Resource.GetString("DocumentStatusClosed"), ((byte)eDocumentStatus.Closed).ToString()),
                        new ListItem(Resource.GetString("DocumentStatusDeleted"), ((byte)eDocumentStatus.Deleted).ToString()),
                    }
                };

                //IsOrderLiquidated
                cListField cf_IsOrderLiquidated = new cListField()
                {
                    DataField = "IsOrderLiquidated"
                    ,
                    HeaderText = Resource.GetString("DocumentIssueOrderLiquidatedStatus")
                    ,
                    Sortable = false
                    ,
                    FieldType = typeof(byte)
                    ,
                    InFilter = DocumentIssueType == eDocumentIssueType.CustomerOrder || DocumentIssueType == eDocumentIssueType.SupplierOrder
                    ,
                    Width = new Unit(55, UnitType.Pixel)
                    ,
                    Visible = false
                    ,
                    EnumItems = new ListItemCollection()
                    {
                        new ListItem(Resource.GetString("OrderLiquidatedStatusNotLiquidated"), false.ToString()),
                        new ListItem(Resource.GetString("OrderLiquidatedStatusLiquidated"), true.ToString()),
                    }
                };

                // Hidden ID column; RowDataBound reads it to recompute the totals of open
                // documents.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("WarehouseCode", Resource.GetString("DocumentIssueWarehouseCode"), true, new Unit(55, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField(cf_DocumentTypeID);
                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentIssueDocumenTypeDesignation"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                // Supplier lists use the full number text and the others use the numeric part. The
                // flag is passed with opposite values to the two number fields and also picks
                // DefaultFilterField below.
                bool DocumentSerialIsWithoutNumbers = (DocumentIssueType == eDocumentIssueType.SupplierStandard || DocumentIssueType == eDocumentIssueType.SupplierOrder);
                wucFileList1.AddField("DocumentNumber", Resource.GetString("DocumentIssueDocumentNumber"), true, new Unit(95, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string), DocumentSerialIsWithoutNumbers).InFilterStringEqual = true;
                wucFileList1.AddField("DocumentNumberPartNumber", Resource.GetString("DocumentIssueDocumentNumberWithoutSerial"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(long), !DocumentSerialIsWithoutNumbers);
                // Sorting by date also sorts by the numeric part, so documents with the same date
                // keep number order, in line with the initial sort given to InitList.
                wucFileList1.AddField("DocumentDate", Resource.GetString("DocumentIssueDocumentDate"), true, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true).SortFields = new string[] { "DocumentDate", "DocumentNumberPartNumber" };
                wucFileList1.AddField("CurrencyCode", Resource.GetString("DocumentIssueCurrencyCode"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", DocumentIssueType != eDocumentIssueType.Fabrication && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies), typeof(string), false);
                wucFileList1.AddField("TotalWithoutTaxesAfterDiscounts", Resource.GetString("DocumentIssueDocumentTotalWithoutTaxesAfterDiscounts"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", DocumentIssueType == eDocumentIssueType.Budgeting, typeof(double), false);
                wucFileList1.AddField("TotalWithoutTaxesAfterDiscountsAfterAddingPercentage", Resource.GetString("DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", DocumentIssueType == eDocumentIssueType.Budgeting, typeof(double), false).Bounded = false;
                wucFileList1.AddField("Total", Resource.GetString("DocumentIssueDocumentTotal"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting, typeof(double), false);
                // An entity code filter of 0 is paired with EntityID==null, which matches the 0
                // that RowDataBound shows for rows without an entity code.
                wucFileList1.AddField("EntityCode", Resource.GetString("DocumentIssueEntityCode"), true, new Unit(50, UnitType.Pixel), HorizontalAlign.Right, "", "", DocumentIssueType != eDocumentIssueType.Fabrication, typeof(int), DocumentIssueType != eDocumentIssueType.Fabrication).IfZeroFilterWith = "EntityID==null";
                wucFileList1.AddField("EntityName", Resource.GetString("DocumentIssueEntityName"), true, new Unit(140, UnitType.Pixel), HorizontalAlign.Left, "", "", DocumentIssueType != eDocumentIssueType.Fabrication, typeof(string), DocumentIssueType != eDocumentIssueType.Fabrication).CompareStringWithContains = true;
                // Several fields from here on are hidden and hold values that RowDataBound reads
                // from each row's data item for styling, number formatting and totals.
                wucFileList1.AddField("IsClosed", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(bool), false);
                wucFileList1.AddField("IsDeleted", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(bool), false);
                wucFileList1.AddField("EntityTaxPayerID", Resource.GetString("DocumentIssueEntityTaxPayerID"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting).InFilterStringEqual = true;
                wucFileList1.AddField(cf_DocumentStatus);
                wucFileList1.AddField("DocumenTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), false);
                wucFileList1.AddField("EntityType", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte), false);
                wucFileList1.AddField("TransactionType", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte), false);
                wucFileList1.AddField("SourceWarehouseID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("TerminalConfigurationID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("DocumentNumberPartSerial", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("DocumentSerialID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("DocumentTypeSAFTCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), false);
                wucFileList1.AddField("PercentageToAdd", "", false, Unit.Empty, HorizontalAlign.Right, "", "", false, typeof(double), false);
                wucFileList1.AddField(cf_IsOrderLiquidated);
                wucFileList1.AddField("EntityID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);

                // Starts from the grid default and is replaced only when OnInit accepted the
                // terminal's row count.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                wucFileList1.DefaultFilterField = DocumentSerialIsWithoutNumbers ? "DocumentNumber" : "DocumentNumberPartNumber";
                // The key includes the IssueType query value, so each kind of list keeps its own
                // saved filter.
                wucFileList1.KeepFilterInSession(string.Format("DocumentIssueList{0}", Request.QueryString["IssueType"]));
                wucFileList1.InsertButtonText = Resource.GetString("DocumentIssueListInsertNewDocument");
                wucFileList1.InsertButtonWidth = "110px";
                // The initial order is newest date first, then highest number. Insert availability
                // comes from CanInsert as reduced above, and GetFilterForVisibleDocuments limits
                // the rows to this list's kind and its allowed types.
                wucFileList1.InitList("ViewDocumentIssueLists", "DocumentDate desc,DocumentNumberPartNumber desc", "ID", false, false, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), CanInsert, true, GetFilterForVisibleDocuments());

                #endregion

                //Validar EAC e morada de carga e descarga
                if (!CertificationTools.IsValidEAC(CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration.ServiceZone.EACCode))
                {
                    // With the service zone right, the dialog gets an extra button bound to
                    // lbShowServiceZone and OK closes the window; without that right the window is
                    // closed at once.
                    bool HasPermissionToServiceZones = IsMenuOptionAvailable("fileServiceZones");
                    List<MessageBox.cResponseAction> MessageBoxResponses = new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.OK, Window.GetCleanCloseScript(Window.ID)) };
                    if (HasPermissionToServiceZones)
                    {
                        MessageBoxResponses.Add(new MessageBox.cResponseAction(MessageBox.eButton.ExtraRight, lbShowServiceZone));
                    }
                    string DialogResult = MessageBox.Show(this, "DocumentIssueMustDefineEAC", "|MessageTitleAttention", Resource.GetString("DocumentIssueMustDefineEAC"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, MessageBoxResponses);
                    if (HasPermissionToServiceZones)
                    {
                        MessageBox.SetExtraRightButtonInformation(this, DialogResult, Resource.GetString("ButtonOpenServiceZone"), new Unit(160, UnitType.Pixel));
                    }
                    else
                    {
                        Window.Close();
                    }
                    // Returning here skips the remaining checks, the RowDataBound subscription and
                    // the resize script for this request.
                    return;
                }
                if (!CertificationTools.HasValidAddressCode(CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration.ServiceZone.CVAddressCode, CurrentSession.TerminalConfiguration.ServiceZone.CVAddressDetail))
                {
                    // A missing or invalid load and unload address code closes the window after
                    // the warning.
                    MessageBox.Show(this, "DocumentIssueMustDefineCVAddressCode", "", Resource.GetString("DocumentIssueMustDefineCVAddressCode"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "");
                    Window.Close();
                    return;
                }

                //Validações em Portugal
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                    // Only the WarnIfNotCorrect and Mandatory results lead to further checks; any
                    // other result skips them.
                    CertificationTools.ATCUDSettingsResult atcudSettingsResult = CertificationTools.CheckATCUDSettings(generalConfiguration, currentWorkingDateTime);
                    if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect || atcudSettingsResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                    {
                        bool DontWarnOnSeriesCommunication = false;

                        if (Global.IsProduction())  //Só no modo de produção, visto no PAC testes e ligação vão estar normalmente desativos e será um comportamento natural
                        {
                            // A missing transport user, password or serials URL triggers the
                            // authentication warning.
                            if (!generalConfiguration.TATransportUser.HasValue || !generalConfiguration.TATransportPassword.HasContent() || !generalConfiguration.TASerialsURL.HasContent())
                            {
                                if (!CurrentSession.CheckedUserTaxAuthorityInfo)
                                {
                                    // WarnIfNotCorrect sets the session flag, so the warning shows
                                    // once per session. Mandatory leaves the flag unset, so the
                                    // warning comes back on every first load.
                                    if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect)
                                    {
                                        CurrentSession.CheckedUserTaxAuthorityInfo = true;
                                    }
                                    string TributaryAuthorityConfigurationScript = "";
                                    // For Mandatory, the OK script opens the tax authority
                                    // configuration window when the user may use it, and closes
                                    // this window in either case.
                                    if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                                    {
                                        if (IsMenuOptionAvailable("fileTributaryAuthorityConfiguration"))
                                        {
                                            cWindow.OpenWindowSettings settings = Window.GetOpenWindowFromMenuIDSettings("fileTributaryAuthorityConfiguration");
                                            settings.GetCleanVersion = true;
                                            TributaryAuthorityConfigurationScript = Window.GetOpenScript(settings) + Window.GetCleanCloseScript(Window.ID);
                                        }
                                        else
                                        {
                                            TributaryAuthorityConfigurationScript = Window.GetCleanCloseScript(Window.ID);
                                        }
                                    }
                                    MessageBox.Show(this, "TaxAuthorityMissingAuthenticationInformation", "", Resource.GetString("TaxAuthorityMissingAuthenticationInformation"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, TributaryAuthorityConfigurationScript);
                                    if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                                    {
                                        return;
                                    }
                                    // A warn-only result skips the series check on this request,
                                    // so the user sees one warning at a time.
                                    DontWarnOnSeriesCommunication = true;
                                }
                            }
                        }

                        // Series communication is checked only when the configuration hasn't
                        // validated its series and this session hasn't been checked yet.
                        if (!DontWarnOnSeriesCommunication && !generalConfiguration.ValidatedSeries)
                        {
                            if (!CurrentSession.CheckedTaxAuthoritySeriesCommunication)
                            {
                                // The same once-per-session rule as above applies: only
                                // WarnIfNotCorrect sets the flag.
                                if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect)
                                {
                                    CurrentSession.CheckedTaxAuthoritySeriesCommunication = true;
                                }
                                BFTaxAuthority bfTaxAuthority = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                                string CloseWindowScript = "";
                                // Only a mandatory result passes a close script, so only then can
                                // the check close the window.
                                if (atcudSettingsResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                                {
                                    CloseWindowScript = Window.GetCleanCloseScript(Window.ID);
                                }
                                // A failed uniqueness check stops Page_Load only when ATCUD is
                                // mandatory.
                                if (!bfTaxAuthority.CheckSerialsUniqueness(this, Resource, CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.CompanyCertificationCountry, CloseWindowScript, null)
                                    && atcudSettingsResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // Attached on every request, including postbacks, because handlers don't carry over
            // between requests; the early returns above leave it unattached for that request.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // With 15 configured rows, RowsHeight is 330 and the table height becomes 340.
                string ScriptString = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", ScriptString, true);
            }
        }

        #endregion

        #region Click

        /// <summary>
        /// Bound to the extra button of the EAC dialog: opens the service zones window in place of
        /// this list.
        /// </summary>
        protected void lbShowServiceZone_Click(object sender, EventArgs e)
        {
            Window.OpenFromMenuID("fileServiceZones", "");
            Window.Close();
        }

        #endregion

        #region WebUserControls

        /// <summary>
        /// Runs for each bound row and rewrites cell text at the eColumn indices. It makes its own
        /// queries for the serial, the currency and, for open documents, the rounded totals.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //Define row as deleted
            if (Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsDeleted")))
            {
                // The deleted style is appended to the existing class and repeated in the
                // mouse-out handler, so highlighting doesn't drop it.
                e.Row.CssClass += " FileListDeletedRow";
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
            }

            //Formatar código do tipo de documento
            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = string.Format("{0} - {1}", DataBinder.Eval(e.Row.DataItem, "DocumenTypeCode"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeDesignation"));

            //Inserir o nº de documento formatado
            DocumentSerial documentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == (int)DataBinder.Eval(e.Row.DataItem, "DocumentSerialID")).Single();
            // Single needs exactly one serial with the row's DocumentSerialID and throws
            // otherwise. Numbers are reformatted only for serials with a visual format; otherwise
            // the grid's text stays.
            if (!string.IsNullOrEmpty(documentSerial.VisualFormat))
            {
                // With a numeric part, the number is built from the part number and the serial
                // part. Without one, the stored number text is converted from database to visual
                // format using the type, DocumentTypeSAFTCode, year, source warehouse and
                // terminal.
                if ((long?)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber") != null)
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.FormatDocumentNumber(documentSerial, (long)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber"), DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartSerial").ToString(), eDocumentSerialFormatType.Visual);
                }
                else
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.TransformDocumentNumberFormat(CurrentSession.CompanyCertificationCountry, documentSerial, DataBinder.Eval(e.Row.DataItem, "DocumentNumber").ToString(), eDocumentSerialFormatType.Database, eDocumentSerialFormatType.Visual, (int)DataBinder.Eval(e.Row.DataItem, "DocumentTypeID"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeSAFTCode").ToString(),
                                                    ((DateTime)DataBinder.Eval(e.Row.DataItem, "DocumentDate")).Year, (int)DataBinder.Eval(e.Row.DataItem, "SourceWarehouseID"), (int)DataBinder.Eval(e.Row.DataItem, "TerminalConfigurationID"));
                }
            }

            //Normalizar a coluna EntityCode, pois o sistema coloca por omissão o valor como '-1' ao ser mostrado na FileList e foi definido db_null=0
            if (DataBinder.Eval(e.Row.DataItem, "EntityCode") == null)
            {
                e.Row.Cells[eColumn.EntityCode].Text = "0";
            }

            //Total, TotalWithoutTaxesAfterDiscounts, TotalWithoutTaxesAfterDiscountsAfterAddingPercentage
            Currency cur = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == DataBinder.Eval(e.Row.DataItem, "CurrencyCode").ToString()).FirstOrDefault();
            // Totals are reformatted only when a currency matches the row's currency code, with
            // decimals from its DocumentDecimals; otherwise the cells keep the grid's own text.
            if (cur != null)
            {
                decimal TotalWithoutTaxes = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "TotalWithoutTaxesAfterDiscounts"));
                decimal Total = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "Total"));
                double dPercentageToAdd = 0;
                if (DataBinder.Eval(e.Row.DataItem, "PercentageToAdd") != null)
                {
                    dPercentageToAdd = Convert.ToDouble(DataBinder.Eval(e.Row.DataItem, "PercentageToAdd"));
                }
                // With 200 without taxes and PercentageToAdd 15, the result is 200 + 200 × 15 /
                // 100 = 230; a null or zero percentage leaves the value unchanged.
                decimal TotalWithoutTaxesAfterAddingPercentage = TotalWithoutTaxes;
                if (dPercentageToAdd != 0)
                {
                    TotalWithoutTaxesAfterAddingPercentage += ((TotalWithoutTaxes) * (decimal)dPercentageToAdd / 100);
                }
                e.Row.Cells[eColumn.DocumentTotalWithoutTaxesAfterDiscounts].Text = TotalWithoutTaxes.ToString(Global.GetValueStringFormat(cur.DocumentDecimals));
                e.Row.Cells[eColumn.DocumentTotalWithoutTaxesAfterDiscountsAfterAddingPercentage].Text = TotalWithoutTaxesAfterAddingPercentage.ToString(Global.GetValueStringFormat(cur.DocumentDecimals));
                // Open documents, when totals are rounded when closing, are recomputed so the total reflects the
                // currency's rounding. Closed documents show the stored total.
                if (!(bool)DataBinder.Eval(e.Row.DataItem, "IsClosed") && generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                {
                    cDocumentTotals documentTotals = bfDocCalc.GetRoundedDocumentTotals((int)DataBinder.Eval(e.Row.DataItem, "ID"), cur.DocumentRounding);
                    e.Row.Cells[eColumn.DocumentTotal].Text = documentTotals.Total.ToString(Global.GetValueStringFormat(cur.DocumentDecimals));
                }
                else
                {
                    e.Row.Cells[eColumn.DocumentTotal].Text = Total.ToString(Global.GetValueStringFormat(cur.DocumentDecimals));
                }
            }
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Obtém o tipo de entidade consoante o estado do documento que está a ser visualizado
        /// </summary>
        /// <param name="DocumentIssueType">Estado do documento</param>
        /// <returns>Tipo de entidade</returns>
        private eEntityType GetEntityTypeForDocumentIssueType(eDocumentIssueType DocumentIssueType)
        {
            // Called from the type combo query in Page_Load; unlisted issue types fall back to
            // Customer.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                case eDocumentIssueType.CustomerOrder:
                    return eEntityType.Customer;
                case eDocumentIssueType.SupplierStandard:
                case eDocumentIssueType.SupplierOrder:
                    return eEntityType.Supplier;
                case eDocumentIssueType.Fabrication:
                case eDocumentIssueType.Budgeting:
                    return eEntityType.Other;
                default:
                    return eEntityType.Customer;
            }
        }

        /// <summary>
        /// Filtro para apresentar os documentos de um determinado tipo
        /// Filtro para ocultar os documentos de tipos de documento sem licença ou indisponíveis por outro motivo, como por exemplo, não estarem autorizados series de documentos desse tipo de documento
        /// </summary>
        private string GetFilterForVisibleDocuments()
        {
            string Filter = "";

            // Each case mirrors the dynamic LINQ conditions used for open documents in Page_Load;
            // the default "1=1" matches every row before the type terms are appended.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    Filter = string.Format("((TransactionType={0} || TransactionType={1}) && (EntityType={2} || EntityType={3}))", (int)eTransactionType.DocumentTransaction, (int)eTransactionType.AdjustmentTransaction, (int)eEntityType.Customer, (int)eEntityType.Other);
                    break;
                case eDocumentIssueType.CustomerOrder:
                    Filter = string.Format("(TransactionType={0} && (EntityType={1} || EntityType={2}))", (int)eTransactionType.OrderTransaction, (int)eEntityType.Customer, (int)eEntityType.Other);
                    break;
                case eDocumentIssueType.SupplierStandard:
                    Filter = string.Format("(TransactionType={0} && EntityType={1})", (int)eTransactionType.DocumentTransaction, (int)eEntityType.Supplier);
                    break;
                case eDocumentIssueType.SupplierOrder:
                    Filter = string.Format("(TransactionType={0} && EntityType={1})", (int)eTransactionType.OrderTransaction, (int)eEntityType.Supplier);
                    break;
                case eDocumentIssueType.Fabrication:
                    Filter = string.Format("(TransactionType={0})", (int)eTransactionType.Fabrication);
                    break;
                case eDocumentIssueType.Budgeting:
                    Filter = string.Format("(TransactionType={0})", (int)eTransactionType.Budgeting);
                    break;
                default:
                    Filter = "1=1";
                    break;
            }

            // Faz sentido usar a lista ao contrário pois esperamos que exista mais documentos indisponíveis que disponíveis
            // para o tipo de documento em causa, e portanto teremos uma lista mais reduzida
            var bfDocumentType = new BFDocumentType(CompanyDatabase);
            // Only active type IDs form the set from which the returned ID list is subtracted.
            List<int> allIDs = CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive).Select(dt => dt.ID).ToList();
            var availableIDs = bfDocumentType.GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, false, null, null, null);
            var notAvailableIDs = allIDs.Except(availableIDs).ToList();
            // Picks the shorter list of terms. With active IDs 1 to 5 and a returned list {2}, the
            // rest is {1,3,4,5}; since 4 > 1, only " && DocumentTypeID<>2 &&
            // DocumentHeaderDocumentTypeID<>2" is appended.
            if (notAvailableIDs.Count() > availableIDs.Count())
            {
                foreach (int id in availableIDs)
                {
                    Filter += string.Format(" && DocumentTypeID<>{0} && DocumentHeaderDocumentTypeID<>{1}", id, id);
                }
            }
            else
            {
                // Otherwise a row must match a remaining ID in either type column. A returned list
                // {1,2,3,4} gives " && (1=0 || DocumentTypeID=5 ||
                // DocumentHeaderDocumentTypeID=5)"; with no remaining IDs the group is "(1=0)" and
                // no row passes.
                Filter += " && (1=0";
                foreach (int id in notAvailableIDs)
                {
                    Filter += string.Format(" || DocumentTypeID={0} || DocumentHeaderDocumentTypeID={1}", id, id);
                }
                Filter += ")";
            }

            return Filter;
        }

        #endregion

        #region Métodos FileList

        /// <summary>
        /// Handles grid commands; a select refused with a message returns false, and every other
        /// path returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Without edit rights, open documents can't be selected; closed ones, and IDs
                    // with no matching header, still open.
                    if (!PageOptionAccess.CanEdit)
                    {
                        DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Convert.ToInt32(ItemID)).SingleOrDefault();
                        if (documentHeader != null && !documentHeader.IsClosed)
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueListUserCantEditDocuments"), false);
                            return false;
                        }
                    }

                    // Leftover session keys are cleared before every document window opens, for
                    // both select and insert.
                    RemoveSessions();
                    // The issue type passed on is read again from the IssueType query value as a
                    // byte, and the ID is parsed from ItemID.
                    DocumentIssue.OpenDocumentWindow(this, Convert.ToInt32(ItemID), (eDocumentIssueType)Convert.ToByte(Request.QueryString["IssueType"]), true, true);
                    break;
                case wucFileList.eCommandType.Insert:
                    RemoveSessions();
                    // Insert passes no document ID.
                    DocumentIssue.OpenDocumentWindow(this, null, (eDocumentIssueType)Convert.ToByte(Request.QueryString["IssueType"]), true, false);
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Remove as sessões criadas na janela de DocumentIssue, por vezes restos de sessões mal fechadas
        /// </summary>
        private void RemoveSessions()
        {
            Session.Remove("DocumentIssueArticleStockBelowMinimum");
            Session.Remove("DocumentIssueOpenedImportContinuousEditing");
            Session.Remove("DocumentImportContinuousDetails");
            Session.Remove("DocumentDetailAskForRemarks");
        }

        /// <summary>
        /// Runs on every request. Only when the session is intact and CheckDemoLicense returns true
        /// does it count documents and keep the URL's DemoLimitReached value in step with that
        /// count.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!SessionLost && CheckDemoLicense())
            {
                // Counts all headers that pass the grid's visibility filter; a count of 20 or more
                // marks the limit as reached.
                bool ExceedsNumber = CompanyDatabase.DocumentHeaders.Select(dh => dh).Where(GetFilterForVisibleDocuments()).Count() >= 20;
                // Redirects to this page with demolimitreached set to "1" at or over the limit,
                // and empty below it, in two cases: below the limit with no value present, or at
                // or over the limit with the value present. QueryString lookups ignore case, so
                // Page_Load reads this value as DemoLimitReached.
                if ((!ExceedsNumber && Request.QueryString["DemoLimitReached"] == null) || (ExceedsNumber && Request.QueryString["DemoLimitReached"] != null))
                {
                    Dictionary<string, string> PageParameters = new Dictionary<string, string>();
                    PageParameters.Add("demolimitreached", ExceedsNumber ? "1" : "");
                    Response.Redirect(string.Format("DocumentissueList.aspx{0}", GetPageURLParameters(PageParameters)));
                }
                // The warning shows on every request that finds the count at or over the limit.
                if (ExceedsNumber)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueListLimitNumberOfDocumentsReachedInDemoMode"), false);
                }
            }
        }
    }
}
