/*
 * Lists order documents that are waiting for authorization in a paged grid read from the view
 * "ViewAuthorizationWaitingOrders". Each row shows a document-type label, a formatted document
 * number, a total formatted for its currency, a status drop-down and a link that opens the
 * authorization description window. OnInit wires the list command handler, builds bfDoc, registers
 * two client functions and loads three lookup caches into the session, so RowDataBound can resolve
 * IDs without a query per row. Picking a status posts back through lbChangeStatusAskConfirmation:
 * ReopenAndShow asks for confirmation first, while Show goes straight to
 * lbChangeStatusUpdateDescription_Command. That handler reopens a closed document when needed,
 * opens the document window and refreshes the list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using System.Linq;

using DorneTia;
using Web;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

#endregion
namespace Web.MTransactions
{
    public partial class OrderDocumentsInStandby : WebUIBasePage
    {
        /// <summary>
        /// Created in OnInit on every request. RowDataBound uses it to format document numbers, and
        /// the confirmation handler uses it to build the document's visual number.
        /// </summary>
        BusinessFunctions.BFDocument bfDoc = null;
        /// <summary>
        /// Pixel height of one grid line. For example, a terminal set to 10 rows gives RowsHeight
        /// 220, a grid height of 230 and a window height of 190 + 220 = 410.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 950;
        private const int WindowHeight = 190;
        /// <summary>
        /// RowsHeight and UseVisualInterfaceFileListNumberOfRows are set in OnInit on every
        /// request, so Page_Load can read them on postbacks too. FileListPageSize is set only on
        /// the first request, just before InitList.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// The ask-confirmation handler stores the hiddenContent control itself under this key, not
        /// its string value.
        /// </summary>
        private const string SESSION_NAME_ORDERDOCUMENTS_IN_STANDBY_INFORMATION = "OrderDocumentsInStandbyInformation";
        /// <summary>
        /// These three keys hold per-session lookup dictionaries. Each one is filled from the full
        /// table once, on the first request of the session that finds it missing.
        /// </summary>
        private const string SESSION_NAME_CACHE_CURRENCY = "OrderDocumentsInStandbySessionCurrency";
        private const string SESSION_NAME_CACHE_SERIALS = "OrderDocumentsInStandbySessionSerials";
        private const string SESSION_NAME_CACHE_DOCUMENTTYPES = "OrderDocumentsInStandbySessionDocumentTypes";

        /// <summary>
        /// Each field refers to the same dictionary instance held in the session, so entries that
        /// GetCached adds on one request are there on the next.
        /// </summary>
        private Dictionary<int, Currency> dicCacheCurrency = null;
        private Dictionary<int, DocumentSerial> dicCacheDocumentSerials = null;
        private Dictionary<int,DocumentType> dicCacheDocumentTypes = null;

        /// <summary>
        /// Cell indexes that RowDataBound overwrites. Each index is one more than the field's
        /// position in the AddField order in Page_Load; for example, DocumentTypeID is the fourth
        /// field added and is written at cell 4. Adding, removing or reordering a field shifts
        /// these cells.
        /// </summary>
        private class eColumn
        {
            public const int DocumentTypeDesignation = 4;
            public const int DocumentNumber = 5;
            public const int Currency = 7;
            public const int DocumentTotal = 8;
            public const int AuthorizationStatus = 10;
            public const int EditAuthorizationStatus = 11;
        }

        /// <summary>
        /// The byte values become the option values in each row's drop-down. They come back as the
        /// text after '|' in hiddenContent and are parsed by both command handlers.
        /// </summary>
        private enum eStatusOption
        {
            Standby = 0,
            ReopenAndShow = 1,
            Show = 2,
        }

        public override string PageOptionID
        {
            get
            {
                return "transactionOrderDocumentsInStandby";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Subscribed on every request so that Exit and other list commands reach
            // wucFileList1_ControlCommand on postbacks.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Placed after base.OnInit, which runs before it, because it uses the base page's
            // CompanyDatabase and generalConfiguration.
            bfDoc = new BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);

            //Load Authorization Description Window
            string OpenWindowScript = Window.GetOpenScript("OrderDocumentsInStandbyAuthorizationDescription",
                                        Resource.GetFormatedString("OrderDocumentsInStandbyAuthorizationDescription", "##DOCUMENTINFO##"),
                                        CurrentSession.Path.HTTP.MTransactions + "OrderDocumentsInStandbyAuthorizationDescription.aspx?id=##ID##",
                                        425, 250, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog,
                                        cWindow.eWindowNotification.Nothing, "");
            // The client function takes the server-built open-window script, puts the row's ID and
            // document label in place of the ##ID## and ##DOCUMENTINFO## placeholders, and evals
            // the result. Each regex has no g flag, so only the first occurrence of each
            // placeholder is replaced.
            string JSOpenAuthorizationDescription = "function OpenAuthorizationDescription(ID, DocumentInfo)\n" +
                                                     "{\n" +
                                                     "   var OpenWindowScript=\"" + OpenWindowScript.Replace("\"", "\"\"") + "\";\n" +
                                                     "   OpenWindowScript=OpenWindowScript.replace(/##ID##/,\"'+ID+'\");\n" +
                                                     "   OpenWindowScript=OpenWindowScript.replace(/##DOCUMENTINFO##/,DocumentInfo);\n" +
                                                     "   eval(OpenWindowScript);\n" +
                                                     "}\n";
            // Registered under a fixed type and key, so a second registration with the same key in
            // one request is ignored.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSOpenAuthorizationDescription", JSOpenAuthorizationDescription, true);

            //JS Pass parameters by Selected Drop Down to fire lbChangeStatusAskConfirmation
            string JSOnSelectedADifferentStatus = "function SelectedADifferentStatus(ddlAuthorizationStatusObj, ID)\n" +
                                                    "{\n" +
                                                    "   var selectedStatus=ddlAuthorizationStatusObj.options[ddlAuthorizationStatusObj.selectedIndex].value;\n" +
                                                    "   document.getElementById('hiddenContent').value=ID+'|'+selectedStatus;\n" +
                                                    "   "+Page.ClientScript.GetPostBackEventReference(lbChangeStatusAskConfirmation, "") + ";\n" +
                                                    "}\n";
            // The client function writes "ID|status" into the element whose id is 'hiddenContent'
            // and then posts back as lbChangeStatusAskConfirmation. For example, choosing Show on
            // row 57 stores "57|2". This depends on the hidden input rendering with that exact
            // client id.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSSelectedADifferentStatus", JSOnSelectedADifferentStatus, true);

            //TerminalConfiguration VisualInterface
            this.UseVisualInterfaceFileListNumberOfRows = false;
            // The terminal's row count is used only when it is set, nonzero and different from the
            // list control's own page size. Otherwise the grid and window keep their default
            // sizes.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
               CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
               CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                // Example: 8 rows × 22 px = 176 px, so the grid is fixed at 186 px and the window
                // is resized to 950 × 366.
                this.RowsHeight = (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows) * ListLineHeight;
                wucFileList1.GridFixedHeight = Unit.Pixel(this.RowsHeight + 10);
                // Grows the window by the height of the configured rows on top of the base height
                // of 190.
                Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, !IsPostBack);
            }

            // On a cache miss the whole Currencies table is read into a dictionary keyed by ID and
            // stored in the session. Later requests in the same session reuse that dictionary.
            if (Session[SESSION_NAME_CACHE_CURRENCY] == null)
            {
                this.dicCacheCurrency = new Dictionary<int, Currency>();
                foreach (Currency tmpCacheCurrencyObj in CompanyDatabase.Currencies)
                {
                    // Uses indexer assignment, so a repeated ID overwrites the earlier entry
                    // instead of throwing.
                    this.dicCacheCurrency[tmpCacheCurrencyObj.ID] = tmpCacheCurrencyObj;
                }
                Session[SESSION_NAME_CACHE_CURRENCY] = this.dicCacheCurrency;
            }
            else
            {
                this.dicCacheCurrency = (Dictionary<int, Currency>)Session[SESSION_NAME_CACHE_CURRENCY];
            }

            if (Session[SESSION_NAME_CACHE_SERIALS] == null)
            {
                this.dicCacheDocumentSerials = new Dictionary<int, DocumentSerial>();
                foreach (DocumentSerial tmpCacheSerialsObj in CompanyDatabase.DocumentSerials)
                {
                    this.dicCacheDocumentSerials[tmpCacheSerialsObj.ID] = tmpCacheSerialsObj;
                }
                Session[SESSION_NAME_CACHE_SERIALS] = this.dicCacheDocumentSerials;
            }
            else
            {
                this.dicCacheDocumentSerials = (Dictionary<int, DocumentSerial>)Session[SESSION_NAME_CACHE_SERIALS];
            }

            if (Session[SESSION_NAME_CACHE_DOCUMENTTYPES] == null)
            {
                this.dicCacheDocumentTypes = new Dictionary<int, DocumentType>();
                foreach (var tmpCacheDocTypesObj in CompanyDatabase.DocumentTypes)
                {
                    this.dicCacheDocumentTypes[tmpCacheDocTypesObj.ID] = tmpCacheDocTypesObj;
                }
                Session[SESSION_NAME_CACHE_DOCUMENTTYPES] = this.dicCacheDocumentTypes;
            }
            else
            {
                this.dicCacheDocumentTypes = (Dictionary<int, DocumentType>)Session[SESSION_NAME_CACHE_DOCUMENTTYPES];
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            // Columns, the filter transform and InitList are set up only on the first request. The
            // row handler and the resize script below run on every request.
            if (!IsPostBack)
            {
                //Entity Type
                cListField ColumnEntityType = new cListField { DataField = "EntityType", HeaderText = Resource.GetString("OrderDocumentsInStandbyEntityType"), Sortable = false, FieldType = typeof(int), InFilter = true, HAlign = HorizontalAlign.Center, Width = Unit.Pixel(140), Visible = false };
                // The filter list always offers All and Other. Customer and Supplier appear only
                // when the matching license options are available.
                ColumnEntityType.EnumItems = new ListItemCollection();
                ColumnEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeAll"), ((byte)eEntityType.All).ToString()));
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders))
                    ColumnEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers, cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers))
                    ColumnEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                ColumnEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));
                // A hidden ID column that InitList names as the row key. RowDataBound reads this
                // ID for the drop-down and the description link.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible=false, FieldType=typeof(int) });
                wucFileList1.AddField(ColumnEntityType);
                
                //Warehouse Code
                wucFileList1.AddField("WarehouseCode", Resource.GetString("DocumentIssueWarehouseCode"), false, Unit.Pixel(60), HorizontalAlign.Right, "", "", true, typeof(int), true);
                //Document type
                wucFileList1.AddField("DocumentTypeID", Resource.GetString("DocumentIssueDocumenTypeDesignation"), false, Unit.Pixel(100), HorizontalAlign.Left, "", "", true, typeof(string), false);
                //Document Number
                wucFileList1.AddField("DocumentNumber", Resource.GetString("DocumentIssueDocumentNumber"), false, Unit.Pixel(70), HorizontalAlign.Right, "", "", true, typeof(string), true).InFilterStringEqual = true;
                //Document Date
                wucFileList1.AddField("DocumentDate", Resource.GetString("DocumentIssueDocumentDate"), true, Unit.Pixel(100), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true);
                //Currency
                wucFileList1.AddField("DocumentCurrencyID", Resource.GetString("DocumentIssueCurrencyCode"), false, Unit.Pixel(40), HorizontalAlign.Center, "", "", true, typeof(string), false);
                //Document Total
                wucFileList1.AddField("Total", Resource.GetString("DocumentIssueDocumentTotal"), false, Unit.Pixel(80), HorizontalAlign.Right, "", "", true, typeof(double), false);
                //Entity
                wucFileList1.AddField("EntityName", Resource.GetString("OrderDocumentsInStandbyEntityName"), false, Unit.Pixel(150), HorizontalAlign.Left, "", "", true, typeof(string), true);
                //Authorization Status
                wucFileList1.AddField("AuthorizationStatus", Resource.GetString("DocumentAuthorizationStatus"), false, Unit.Pixel(190), HorizontalAlign.Left, "", "", true, typeof(string), false).ClickEvent = false;
                //Authorization Description
                cListField ColumnAuthorizationText = wucFileList1.AddField("AuthorizationDescription", Resource.GetString("DocumentAuthorizationDescription"), false, Unit.Pixel(70), HorizontalAlign.Center, "", "", true, typeof(string), false);
                // This column is not bound to data. Its cell, like the AuthorizationStatus cell,
                // has ClickEvent turned off, because RowDataBound fills both cells with
                // interactive HTML.
                ColumnAuthorizationText.Bounded = false;
                ColumnAuthorizationText.ClickEvent = false;
                //Source Warehouse
                wucFileList1.AddField("SourceWarehouseID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Configuration ID
                wucFileList1.AddField("TerminalConfigurationID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Document Number Part Number
                wucFileList1.AddField("DocumentNumberPartNumber", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Document Number Part Serial
                wucFileList1.AddField("DocumentNumberPartSerial", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Document Serial Visual format
                wucFileList1.AddField("DocumentSerialID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Document Type ID
                wucFileList1.AddField("DocumentTypeID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                //Document Type SAFT Code
                wucFileList1.AddField("DocumentTypeSAFTCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), false);

                // Uses the list's default page size unless the terminal row count was accepted in
                // OnInit.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // When the EntityType filter is set to All, its value is replaced with an empty
                // string. Every other field and value passes through unchanged.
                wucFileList1.TransformFilterValue1 = (dataField, value) =>
                {
                    return dataField == ColumnEntityType.DataField && value == eEntityType.All.AsValuedString() ? "" : value;
                };

                // Binds the list to the waiting-orders view, sorted newest document date first and
                // keyed by ID, using the page size chosen above.
                wucFileList1.InitList("ViewAuthorizationWaitingOrders", "DocumentDate desc", "ID", false, false, false, null, FileListPageSize, Unit.Percentage(100), false, true, "");
            }
            // Attached outside the first-request block because the page and its controls are
            // rebuilt on each request, and rows bound on a postback also need formatting.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Sets the table height on the client on every request, using the same RowsHeight
                // + 10 as GridFixedHeight.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
            }
        }
        /// <summary>
        /// The row of the ID from the session's cache; a row that the cache does not hold yet
        /// (added after the cache was filled) is read with load and cached.
        /// </summary>
        private static T GetCached<T>(Dictionary<int, T> cache, int id, Func<int, T> load)
        {
            // For example, if the cache holds IDs 1 and 2 and a row needs 3, load queries ID 3 and
            // stores it, so later rows read it from the cache. If no row matches, First in the
            // callers' loaders throws InvalidOperationException.
            T value;
            if (!cache.TryGetValue(id, out value))
            {
                value = load(id);
                cache[id] = value;
            }
            return value;
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //Line Items
            DocumentType TmpDocType = GetCached(this.dicCacheDocumentTypes, (int)DataBinder.Eval(e.Row.DataItem, "DocumentTypeID"), id => CompanyDatabase.DocumentTypes.First(dt => dt.ID == id));
            // Resolves the row's currency through the session cache. Its DocumentDecimals and
            // CurrencyCode are used below for the total and the currency cell.
            Currency Currency = GetCached(this.dicCacheCurrency, (int)DataBinder.Eval(e.Row.DataItem, "DocumentCurrencyID"), id => CompanyDatabase.Currencies.First(c => c.ID == id));
            //Document Type
            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = string.Format("{0} - {1}", TmpDocType.Code, TmpDocType.Designation);

            // The number cell is rewritten only when the serial has a non-empty VisualFormat;
            // otherwise the bound DocumentNumber text stays as it is.
            DocumentSerial DocSerie = GetCached(this.dicCacheDocumentSerials, (int)DataBinder.Eval(e.Row.DataItem, "DocumentSerialID"), id => CompanyDatabase.DocumentSerials.First(ds => ds.ID == id));
            // Document number
            if (!string.IsNullOrEmpty(DocSerie.VisualFormat))
            {
                // When the numeric part is present, the number is built from its parts. Otherwise
                // the stored DocumentNumber string is converted from database format to visual
                // format, using the certification country, type, SAFT code, document year, source
                // warehouse and terminal configuration.
                if (DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber") != null)
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.FormatDocumentNumber(DocSerie, (long)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber"), DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartSerial").ToString(), eDocumentSerialFormatType.Visual);
                }
                else
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.TransformDocumentNumberFormat(CurrentSession.CompanyCertificationCountry, DocSerie,DataBinder.Eval(e.Row.DataItem, "DocumentNumber").ToString(), 
                        eDocumentSerialFormatType.Database, eDocumentSerialFormatType.Visual, (int)DataBinder.Eval(e.Row.DataItem, "DocumentTypeID"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeSAFTCode").ToString(), ((DateTime)DataBinder.Eval(e.Row.DataItem, "DocumentDate")).Year, (int)DataBinder.Eval(e.Row.DataItem, "SourceWarehouseID"), (int)DataBinder.Eval(e.Row.DataItem, "TerminalConfigurationID"));
                }
            }
            // Total
            decimal TotalDocument = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "Total")); 
            // The total is converted to decimal and formatted with the currency's number of
            // document decimals. For example, with 2 decimals, 12.5 is shown with two decimal
            // places.
            e.Row.Cells[eColumn.DocumentTotal].Text = TotalDocument.ToString(Global.GetValueStringFormat(Currency.DocumentDecimals, true));
            //Currency
            e.Row.Cells[eColumn.Currency].Text = Currency.CurrencyCode;
            //Authorization Status
            eStatusOption StatusOption = eStatusOption.ReopenAndShow;
            string OptionDescription = Resource.GetString("DocumentStatusReopenAndShow");
            // The second option is ReopenAndShow (1) by default. It becomes Show (2) when the row
            // has a non-empty SAFT code.
            if (!string.IsNullOrEmpty(DataBinder.Eval(e.Row.DataItem, "DocumentTypeSAFTCode").ToString()))
            {
                StatusOption = eStatusOption.Show;
                OptionDescription = Resource.GetString("DocumentStatusShow");
            }
            // Standby is always preselected, so picking the other option is the only change that
            // fires onchange. For example, row 57 with no SAFT code renders options 0 and 1 and
            // calls SelectedADifferentStatus(this,57).
            string DdlSelect = string.Format("<select class='cFormDropDown' style='width:100%' onchange='SelectedADifferentStatus(this,{0})'>\n", DataBinder.Eval(e.Row.DataItem,"ID")) +
                                string.Format("   <option value='{1}'{2}>{0}</option>\n", Resource.GetString("DocumentStatusStandby"), (byte)eStatusOption.Standby, " selected='true'") +
                                string.Format("   <option value='{1}'{2}>{0}</option>\n", OptionDescription, (byte)StatusOption, "") +
                                "</select>\n";
            e.Row.Cells[eColumn.AuthorizationStatus].Text = string.Format(DdlSelect, 0);
            //Authorization Description
            e.Row.Cells[eColumn.EditAuthorizationStatus].Text = string.Format("<a href='#' onclick='void(OpenAuthorizationDescription({0},\"{2}\"))'><img src='{1}more.png' align='absmiddle' border='0' /></a>",
                                                                                (DataBinder.Eval(e.Row.DataItem, "ID")), CurrentSession.Style.ImagesPath,
                                                                                string.Format("{0} {1}", TmpDocType.Designation, DataBinder.Eval(e.Row.DataItem, "DocumentNumber"), DataBinder.Eval(e.Row.DataItem, "DocumentDate")));
        }

        /// <summary>
        /// File List control event
        /// </summary>
        /// <param name="command"></param>
        /// <param name="ItemID"></param>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // Exit closes the window; any other command only clears the message panel. The handler
            // returns true in every case.
            if (command == wucFileList.eCommandType.Exit)
            {
                Window.Close();
            }
            else
            {
                wucMessagePanel1.ClearMessage();
            }
            return true;
        }

        protected void ddlEntityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            wucFileList1.SetQuery("");
        }
        protected void lbChangeStatusAskConfirmation_Command(object sender, CommandEventArgs e)
        {
            // Expects hiddenContent to hold "ID|status" as written by SelectedADifferentStatus.
            // Index 0 is the document header ID and index 1 is the status byte.
            string[] InformationArray = hiddenContent.Value.Split('|');
            eStatusOption Option = (eStatusOption)Convert.ToByte(InformationArray[1]);
            //Session for information
            Session[SESSION_NAME_ORDERDOCUMENTS_IN_STANDBY_INFORMATION] = hiddenContent;
            // ReopenAndShow shows a Yes/No box whose Yes answer is tied to
            // lbChangeStatusUpdateDescription, so the update runs on a later postback. The hidden
            // input is posted again with that postback, so it still carries the same "ID|status"
            // value.
            if (Option == eStatusOption.ReopenAndShow)
            {
                int DocumentHeaderID = Convert.ToInt32(InformationArray[0]);
                // First throws if the document header no longer exists.
                DocumentHeader DocHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID).First();
                string DocumentInfo = string.Format("{0} {1}", DocHeader.DocumentType.Designation,
                                                    bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocHeader), DocHeader.DocumentDate);
                MessageBox.Show(this, "OrderDocumentsInStandbyConfirmation", "",
                    Resource.GetFormatedString("DocumentAuthorizationChangeStatusToReopenAndShow", DocumentInfo),
                    "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>()
                            {new MessageBox.cResponseAction(MessageBox.eButton.Yes,lbChangeStatusUpdateDescription)},false);

            }
            else if (Option == eStatusOption.Show)
            {
                // Show needs no confirmation, so the update handler is called directly. It does
                // not read its sender or event arguments, so null is passed for both.
                lbChangeStatusUpdateDescription_Command(null, null);
            }
        }
        protected void lbChangeStatusUpdateDescription_Command(object sender, CommandEventArgs e)
        {
            // Parses hiddenContent again because this handler can run on its own postback after
            // the confirmation's Yes, not only from the ask handler.
            string[] InformationArray = hiddenContent.Value.Split('|');
            eStatusOption Option = (eStatusOption)Convert.ToByte(InformationArray[1]);
            // A Standby value skips this block, and the handler only refreshes the list.
            if (Option == eStatusOption.ReopenAndShow || Option == eStatusOption.Show)
            {
                int DocumentHeaderID = Convert.ToInt32(InformationArray[0]);
                DocumentHeader DocHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID).First();

                // A document is reopened only for ReopenAndShow and only when it is closed.
                // Whether stock existence and inventory is licensed is passed to the reopen call.
                if (Option == eStatusOption.ReopenAndShow && DocHeader.IsClosed)
                {
                    bool ExistencesAccountEnabled = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    BusinessFunctions.BFDocument bfDocument = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
                    bfDocument.ReopenDocument(ExistencesAccountEnabled, CurrentSession.CompanyCertificationCountry, DocumentHeaderID);
                }
                // Opens the document in its issue window. The issue type is derived from the
                // header's transaction type and entity type.
                DocumentIssue.OpenDocumentWindow(this, DocumentHeaderID, DocumentIssue.GetDocumentIssueType((eTransactionType)DocHeader.TransactionType, (eEntityType)DocHeader.EntityType), false, false);
            }
            // Runs for every option. It rebinds the list so each row's drop-down is rendered again
            // with Standby selected, replacing the choice shown on the client.
            wucFileList1.UpdateFileList(false);
        }
    }
}
