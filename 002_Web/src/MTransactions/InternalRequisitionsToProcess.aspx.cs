/*
 * Lists closed internal requisitions that are not yet liquidated and come from other active
 * warehouses, lets the user tick rows, and then either converts the ticked requisitions into new
 * documents of the service zone's conversion type or marks them as resolved. OnInit loads the rows
 * through LoadRequisitionsToProcess, which queries header IDs, turns them into cDocument rows with
 * GetDocumentsFromIDs and caches the list in Session. The cache holds each row's CheckBox, so
 * ticks made through the hidden-field postback survive later requests. Page_Load builds the grid
 * around the RequisitionsToProcessListValues property, and CellDataBound draws each row's cached
 * checkbox. Every handler reads ListRequisitionsToProcess, so the load in OnInit must run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MTransactions
{
    public partial class InternalRequisitionsToProcess : WebUIBasePage
    {
        #region Constants / Enumerators

        /// <summary>
        /// Outcomes gathered while converting; AllOk is added only when nothing else was recorded,
        /// and GetMessageFromResult turns the other values into message lines.
        /// </summary>
        private enum eProcessResult
        {
            AllOk,
            ErrorCreatingEmptyDocument,
            ErrorLoadingDocumentDetail,
            WarningNotEnoughStock
        }

        #endregion

        #region Variables

        /// <summary>
        /// Conversion document type of the terminal's service zone, read in OnInit; when null,
        /// Page_Load leaves out the Confirm button and shows an error, and the conversion reads its
        /// Value.
        /// </summary>
        private int? InternalRequisitionConvertionDocumentTypeID;

        // Variáveis
        private Web.BusinessFunctions.BFDocument bfDoc;

        // Aparência
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base popup size; when the terminal sets its own row count, the height grows by
        /// RowsHeight.
        /// </summary>
        private const int WindowWidth = 950;
        private const int WindowHeight = 230;
        /// <summary>
        /// Grid height in pixels for the terminal's row count, e.g. 15 rows × 22 = 330, so the grid
        /// is fixed at 340 and the window grows to 230 + 330 = 560.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Page size passed to InitList on the first request: the grid's default, or the terminal's
        /// row count when that is used.
        /// </summary>
        private int FileListPageSize;

        /// <summary>
        /// Recomputed in OnInit on every request and read by Page_Load for the page size and the
        /// client resize script.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;
        string script;

        #endregion

        public override string PageOptionID
        {
            get
            {
                return "transactionInternalRequisitionsToProcess";
            }
        }

        #region Colecções

        /// <summary>
        /// Session key for the cached row list; the cached list also carries each row's CheckBox,
        /// and that is where the tick state lives between postbacks.
        /// </summary>
        private string SESSION_NAME_REQUISITIONS_TO_PROCESS = "RequisitionsToProcess";
        /// <summary>
        /// Filled by LoadRequisitionsToProcess; the click and command handlers read it, relying on
        /// OnInit having loaded it first.
        /// </summary>
        public List<cDocument> ListRequisitionsToProcess = new List<cDocument>();
        /// <summary>
        /// Data source for the grid, passed by name to InitList; each read reloads from the session
        /// cache without forcing, which also re-attaches the onchange script to every checkbox.
        /// </summary>
        public List<cDocument> RequisitionsToProcessListValues
        {
            get
            {
                LoadRequisitionsToProcess();
                return ListRequisitionsToProcess;
            }
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Re-runs the database query when nothing is cached or ForceLoad is set, otherwise it
        /// reuses the cached list; in both cases it then wires each checkbox to post its new state
        /// back. A forced load builds new cDocument rows, so every tick is cleared.
        /// </summary>
        public void LoadRequisitionsToProcess(bool ForceLoad = false)
        {
            if (Session[SESSION_NAME_REQUISITIONS_TO_PROCESS] == null | ForceLoad)
            {
                // Created here because GetDocumentsFromIDs uses bfDoc to format document numbers.
                bfDoc = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

                int? selectedWarehouseID = null;

                // An empty value is the "all" item added in Page_Load, which leaves the filter
                // null so the query below ignores it.
                if (!string.IsNullOrEmpty(ddlWarehouse.SelectedValue))
                {
                    selectedWarehouseID = Convert.ToInt32(ddlWarehouse.SelectedValue);
                }

                int? selectedDocumentTypeID = null;

                if (!string.IsNullOrEmpty(ddlDocumentType.SelectedValue))
                {
                    selectedDocumentTypeID = Convert.ToInt32(ddlDocumentType.SelectedValue);
                }

                // Requisitions whose source is the terminal's own warehouse are filtered out
                // below.
                int currentServiceZoneWarehouseID = CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID;

                // Takes closed, undeleted, not-liquidated internal requisitions whose source
                // warehouse is active, because the join drops inactive ones. Null filters match
                // everything. Authorization is required only when
                // ConvertRequisitionsOnlyIfAuthorized is set. Results are newest first by document
                // date, then by due date, and at most 2000 IDs are kept.
                List<int> listIDs = (from dh in CompanyDatabase.DocumentHeaders
                                     join sw in CompanyDatabase.Warehouses
                                     on dh.SourceWarehouseID equals sw.ID
                                     where dh.IsClosed == true
                                           && dh.IsDeleted == false
                                           && dh.InternalType == (byte)eDocumentInternalType.InternalRequisition
                                           && dh.IsOrderLiquidated == false
                                           && sw.IsActive
                                           && (selectedWarehouseID == null || dh.SourceWarehouseID == selectedWarehouseID)
                                           && (selectedDocumentTypeID == null || dh.DocumentTypeID == selectedDocumentTypeID)
                                           && dh.SourceWarehouseID != currentServiceZoneWarehouseID
                                           && (!generalConfiguration.ConvertRequisitionsOnlyIfAuthorized || dh.AuthorizationStatus == (byte)eDocumentAuthorizationStatus.Authorized)
                                     orderby dh.DocumentDate descending, dh.DueDate descending
                                     select dh.ID).Take(2000).ToList();

                // Keeps the query order, so the cached list is newest first.
                ListRequisitionsToProcess = GetDocumentsFromIDs(listIDs);
                // Caches the rows together with their fresh, unchecked CheckBox objects until the
                // next forced load.
                Session[SESSION_NAME_REQUISITIONS_TO_PROCESS] = ListRequisitionsToProcess;
            }
            else
            {
                this.ListRequisitionsToProcess = (List<cDocument>)Session[SESSION_NAME_REQUISITIONS_TO_PROCESS];
            }

            if (this.hfRequisitionToProcessID != null)
            {
                foreach (cDocument selectedRequisition in this.ListRequisitionsToProcess)
                {
                    // The client script writes "ID|1" or "ID|0" into the hidden field and then
                    // raises the postback of lbChangeProcessMark; for example, ticking row 57
                    // sends "57|1". It finds the box by its ID, "cbProcess57", which works because
                    // cDocument gives the checkbox a static client ID.
                    selectedRequisition.cbProcess.Attributes.Add("onchange", string.Format("document.getElementById('{0}').value='{1}|'+(document.getElementById('{2}').checked?'1':'0');{3};return(false);",
                                                                                           this.hfRequisitionToProcessID.ClientID,
                                                                                           selectedRequisition.ID,
                                                                                           selectedRequisition.cbProcess.ID,
                                                                                           this.Page.ClientScript.GetPostBackEventReference(this.lbChangeProcessMark, "")));
                }
            }
        }

        #endregion

        #region Eventos da Página

        /// <summary>
        /// Runs before Page_Load and the control events on every request: it wires the refresh
        /// button and grid commands, reads the conversion type, loads the rows (forcing a fresh
        /// query on the first request) and fits the grid to the terminal's row count.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonRefresh.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            this.wucFileList1.OnCommand += new System.Func<WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

            // Single expects exactly one service zone with the terminal's ID.
            InternalRequisitionConvertionDocumentTypeID = CompanyDatabase.ServiceZones.Where(sz => sz.ID == CurrentSession.TerminalConfiguration.ServiceZoneID).Single().InternalRequisitionConvertionDocumentTypeID;

            // Faz o load da lista de consultas do utilizador
            LoadRequisitionsToProcess(!IsPostBack);

            // Vê se tem de alterar o número de linhas da lista com o configurado na estação de trabalho
            UseVisualInterfaceFileListNumberOfRows = false;

            // The terminal's row count is used only when it exists, is not zero and differs from
            // the grid's default page size.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                this.wucFileList1.GridFixedHeight = Unit.Pixel(this.RowsHeight + 10);
                this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, !IsPostBack);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Cleared first, so a message from an earlier request is not left on screen.
            this.wucMessagePanel1.ClearMessage();

            // The filter lists, buttons and grid fields are built only on the first request.
            if (!IsPostBack)
            {
                // Inicializa botões
                this.wucButtonRefresh.InitButton("Refresh", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                // The empty-valued first item means no warehouse filter.
                this.ddlWarehouse.Items.Add(new ListItem(Resource.GetString("InternalRequisitionsToProcessWarehouseAll"), ""));

                foreach (DorneTia.Warehouse selectedWarehouse in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    this.ddlWarehouse.Items.Add(new ListItem(string.Format("{0} - {1}", selectedWarehouse.WarehouseCode, selectedWarehouse.Designation), selectedWarehouse.ID.ToString()));
                }

                this.ddlDocumentType.Items.Add(new ListItem(Resource.GetString("InternalRequisitionsToProcessDocumentTypeAll"), ""));

                foreach (DorneTia.DocumentType selectedDocumentType in CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive && dt.ApplicationType == (byte)eDocumentTypeApplicationType.InternalRequisition).OrderBy(dt => dt.Designation))
                {
                    this.ddlDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", selectedDocumentType.Code, selectedDocumentType.Designation), selectedDocumentType.ID.ToString()));
                }

                // Drops the created-documents list left by an earlier conversion, which
                // lbConvertRequisitionsConfirmed_Command fills for the popup it opens.
                Session.Remove(InternalRequisitionsCreatedDocuments.SESSION_NAME_REQUISITIONS_CREATED_DOCUMENTS);
                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Conversion is offered only when the service zone has a conversion document type.
                if (InternalRequisitionConvertionDocumentTypeID != null)
                {
                    this.wucFileList1.AddExtraButton(Resource.GetString("InternalRequisitionConfirmProcess"), "Confirm", Unit.Pixel(90), 0, WebUserControls.wucFileList.eExtraButtonAlign.Right);
                }

                this.wucFileList1.AddExtraButton(Resource.GetString("InternalRequisitionCheckAll"), "CheckAll", Unit.Pixel(110), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);
                this.wucFileList1.AddExtraButton(Resource.GetString("InternalRequisitionUncheckAll"), "UncheckAll", Unit.Pixel(110), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);

                // The resolve button appears only for users who can read that menu option.
                if (IsMenuOptionAvailable("transactionInternalRequisitionsToProcessSetAsProcessed", null, eOptionCheck.CanRead))
                {
                    this.wucFileList1.AddExtraButton(Resource.GetString("InternalRequisitionSetAsProcessed"), "SetAsProcessed", Unit.Pixel(150), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);
                }

                // Adiciona campos
                this.wucFileList1.AddField(new WebUserControls.cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                // The Process column is not bound and has click events turned off; CellDataBound
                // puts the row's cached checkbox into it.
                WebUserControls.cListField cb = this.wucFileList1.AddField("Process", Resource.GetString("InternalRequisitionMark"), false, Unit.Pixel(20), HorizontalAlign.Left, "", "", true, typeof(string));
                cb.ClickEvent = false;
                cb.CellDrawEvent = true;
                cb.Bounded = false;
                this.wucFileList1.AddField("SourceWarehouse", Resource.GetString("InternalRequisitionWarehouse"), false, Unit.Pixel(130), HorizontalAlign.Left, "", "", true, typeof(int)).CellDrawEvent = true;
                this.wucFileList1.AddField("DocumentType", Resource.GetString("InternalRequisitionDocumentType"), false, Unit.Pixel(130), HorizontalAlign.Left, "", "", true, typeof(string)).CellDrawEvent = true;
                this.wucFileList1.AddField("DocumentNumber", Resource.GetString("InternalRequisitionDocumentNumber"), false, Unit.Pixel(100), HorizontalAlign.Right, "", "", true, typeof(string));
                this.wucFileList1.AddField("DocumentDate", Resource.GetString("InternalRequisitionDocumentDate"), true, Unit.Pixel(110), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime));
                this.wucFileList1.AddField("DeliveryDate", Resource.GetString("InternalRequisitionDeliveryDate"), true, Unit.Pixel(75), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime));
                // Not bound either; CellDataBound writes the total using the currency's decimals.
                WebUserControls.cListField DocumentTotal = this.wucFileList1.AddField("DocumentTotal", Resource.GetString("InternalRequisitionDocumentTotal"), false, Unit.Pixel(90), HorizontalAlign.Right, "", "", true, typeof(decimal));
                DocumentTotal.CellDrawEvent = true;
                DocumentTotal.Bounded = false;
                this.wucFileList1.AddField("EntityCode", Resource.GetString("InternalRequisitionEntityCode"), false, Unit.Pixel(50), HorizontalAlign.Right, "", "", true, typeof(int));
                this.wucFileList1.AddField("EntityName", Resource.GetString("InternalRequisitionEntityName"), false, Unit.Pixel(180), HorizontalAlign.Left, "", "", true, typeof(string)).CellDrawEvent = true;

                this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Starts from the grid's default page size, which the terminal's row count
                // replaces when it is in use.
                this.FileListPageSize = this.wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Binds the grid to the property named by the string, sorted by DocumentDate and
                // keyed by ID.
                this.wucFileList1.InitList("RequisitionsToProcessListValues", "DocumentDate", "ID", false, false, true, null, this.FileListPageSize, Unit.Percentage(100), false, true, "");
                this.Page.SetFocus(this.lblWarehouse);
            }

            // Subscribed on every request, because event subscriptions are not kept between
            // requests.
            this.wucFileList1.OnCellDataBound += new System.Action<object, GridViewRowEventArgs, TableCell, string, string, string, string>(this.CellDataBound);

            // Shown on every request while no conversion type is set, since ClearMessage above
            // removes it each time.
            if (InternalRequisitionConvertionDocumentTypeID == null)
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InternalRequisitionCantProcessDocumentTypeNotDefined"), false);
            }

            // Makes Escape close the popup window.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // Ajusta a altura da grid em função do nº de linhas configurado na visual
            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                // Sets the same client-side height as the server-side GridFixedHeight, RowsHeight
                // + 10.
                this.script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanelOnInternalRequisitionsToProcess", this.script, true);
            }
        }

        #endregion

        #region Eventos de Controlos

        /// <summary>
        /// Actualiza o flag de processar do documento
        /// </summary>
        protected void lbChangeProcessMark_Click(object sender, EventArgs e)
        {
            // The hidden field holds "ID|flag", as written by the onchange script attached in
            // LoadRequisitionsToProcess.
            string[] arrParams = this.hfRequisitionToProcessID.Value.Split('|');
            // Gives null when the ID is no longer among the cached rows, for example after a
            // forced reload, and the tick is then ignored.
            cDocument requisition = this.ListRequisitionsToProcess.Where(r => r.ID == Convert.ToInt32(arrParams[0])).SingleOrDefault();

            if (requisition != null)
            {
                // Stores the tick on the cached CheckBox, which is the state the check, resolve
                // and convert actions read.
                requisition.cbProcess.Checked = arrParams[1] == "1";
            }

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Preenche as células da lista com a checkbox, as tooltips e o total formatado.
        /// </summary>
        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            // Matches the grid's row ID, a string, against the row's integer ID.
            cDocument requisition = this.ListRequisitionsToProcess.Where(r => r.ID.ToString() == rowID).Single();

            if (requisition != null)
            {
                // Only the cases below change the cell; any other column keeps the text the grid
                // gave it.
                switch (columnID)
                {
                    case "Process":
                        // Adds the same CheckBox instance that is kept in the session list, so its
                        // Checked state is what gets rendered.
                        cell.Controls.Add(requisition.cbProcess);
                        break;
                    case "SourceWarehouse":
                        cell.Attributes.Add("title", requisition.SourceWarehouse);
                        break;
                    case "DocumentType":
                        cell.Attributes.Add("title", requisition.DocumentType);
                        break;
                    case "DocumentTotal":
                        // The format comes from the document currency's DocumentDecimals, so each
                        // row can show a different number of decimals.
                        cell.Text = requisition.DocumentTotal.ToString(Global.GetValueStringFormat(requisition.CurrencyDocumentDecimals, true));
                        break;
                    case "EntityName":
                        cell.Attributes.Add("title", requisition.EntityName);
                        break;
                }
            }
        }

        /// <summary>
        /// Filtra a lista de requisições por armazém
        /// </summary>
        protected void ddlWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A forced reload applies the new filter and clears every tick.
            LoadRequisitionsToProcess(true);
            this.wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Filtra a lista de requisições por tipo de documento
        /// </summary>
        protected void ddlDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same as the warehouse filter: a forced reload with the new type, which clears all
            // ticks.
            LoadRequisitionsToProcess(true);
            this.wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Sets every cached row's checkbox; the grid is redrawn by wucFileList1_ControlCommand
        /// after it returns.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (cDocument selectedRequisition in ListRequisitionsToProcess)
            {
                selectedRequisition.cbProcess.Checked = check;
            }
        }

        /// <summary>
        /// Needs at least one ticked row; otherwise it asks for confirmation, and a Yes triggers
        /// lbSetRequisitionsAsProcessed_Command.
        /// </summary>
        private void SetAsProcessed()
        {
            if (!this.ListRequisitionsToProcess.Where(r => r.cbProcess.Checked).Any())
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("InternalRequisitionCantSetAsProcessedMustSelectAtLeastOneDocument"), false);
                return;
            }

            MessageBox.Show(this,
                            "InternalRequisitionsSetRequisitionAsProcessedAskConfirmation",
                            "",
                            Resource.GetString("InternalRequisitionsSetRequisitionAsProcessedConfirmationMessage"),
                            "",
                            MessageBox.eButtons.YesNo,
                            MessageBox.eIcon.Warning,
                            false,
                            new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbSetRequisitionsAsProcessed) },
                            false);
        }

        /// <summary>
        /// Resolves each ticked requisition through bfDoc.ResolveOrder, writes one warning log
        /// entry that names the user and lists the documents, then reloads the list with all ticks
        /// cleared.
        /// </summary>
        protected void lbSetRequisitionsAsProcessed_Command(object sender, CommandEventArgs e)
        {
            bfDoc = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
            StringBuilder logMessage = new StringBuilder();

            // License flag passed to ResolveOrder.
            bool HasInventoryAndExistences = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            foreach (cDocument selectedRequisition in this.ListRequisitionsToProcess.Where(r => r.cbProcess.Checked))
            {
                // Reads the current header from the database instead of relying on the cached row.
                DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == selectedRequisition.DocumentHeaderID).Single();

                // Dá a requisição como resolvida
                this.bfDoc.ResolveOrder(HasInventoryAndExistences, documentHeader);

                // Adds one HTML line per requisition with its type code, formatted number and
                // date.
                logMessage.AppendFormat(Resource.GetString("DocumentInformationFormat") + "<br>",
                                        selectedRequisition.DocumentTypeCode,
                                        bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                                        selectedRequisition.DocumentDate);
            }

            // No log entry is written when nothing was ticked.
            if (logMessage.Length > 0)
            {
                logMessage.Insert(0, Resource.GetFormatedString("InternalRequisitionsSetAsProcessedLogBody", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />");
                LogTools.Add(LogTools.eType.Warning, Resource.GetString("InternalRequisitionsSetAsProcessedLogSubject"), logMessage.ToString());
            }

            LoadRequisitionsToProcess(true);
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Executa os comandos da lista
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            // Handles every grid command and always redraws the grid and returns true afterwards.
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:     // Abrir documento
                    // SingleOrDefault gives null when the selected ID is not among the cached
                    // rows, and then nothing opens.
                    cDocument selectedRequisition = this.ListRequisitionsToProcess.Where(r => r.ID == Convert.ToInt32(ItemID)).SingleOrDefault();

                    if (selectedRequisition != null)
                    {
                        DocumentIssue.OpenDocumentWindow(this, selectedRequisition.DocumentHeaderID, eDocumentIssueType.NotDefined, false, false);
                    }
                    break;

                // These item IDs are the command names given to AddExtraButton in Page_Load.
                case WebUserControls.wucFileList.eCommandType.ExtraButton:
                    switch (ItemID)
                    {
                        case "Confirm":
                            AskConfirmationForConvertingRequisitions();
                            break;
                        case "CheckAll":
                            this.CheckAll(true);
                            break;
                        case "UncheckAll":
                            this.CheckAll(false);
                            break;
                        case "SetAsProcessed":
                            this.SetAsProcessed();
                            break;
                    }
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;
            }

            // Redraws after every command, so CheckAll and UncheckAll show up at once.
            this.wucFileList1.UpdateFileList(false);
            return true;
        }

        /// <summary>
        /// Needs at least one ticked row before asking; on Yes, the response action first shows
        /// DIVAjaxPanel in the browser, then posts back to lbConvertRequisitionsConfirmed_Command.
        /// </summary>
        private void AskConfirmationForConvertingRequisitions()
        {
            if (!this.ListRequisitionsToProcess.Where(r => r.cbProcess.Checked).Any())
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("InternalRequisitionCantProcessMustSelectAtLeastOneDocument"), false);
                return;
            }

            MessageBox.cResponseAction cra = new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbConvertRequisitionsConfirmed);
            cra.JavascriptToExecute = "document.getElementById('" + this.DIVAjaxPanel.ClientID + "').style.display='block';";

            MessageBox.Show(this,
                            "InternalRequisitionsConvertAskConfirmation",
                            "",
                            Resource.GetString("InternalRequisitionsConvertConfirmationMessage"),
                            "",
                            MessageBox.eButtons.YesNo,
                            MessageBox.eIcon.Question,
                            false,
                            new List<MessageBox.cResponseAction>() { cra },
                            false);
        }

        /// <summary>
        /// Converts the ticked requisitions, oldest first, into one new document per source
        /// warehouse and copies each line's undelivered quantity, limited to the stock in the
        /// terminal's warehouse. It adds a descriptive line before each requisition's first copied
        /// line. Afterwards it deletes documents that got no lines, recalculates the rest, reports
        /// warnings and opens the list of created documents.
        /// </summary>
        protected void lbConvertRequisitionsConfirmed_Command(object sender, CommandEventArgs e)
        {
            // dictionary connects source wharehouse ID and created document in current wharehouse
            Dictionary<int, int> dictSavedWarehouses = new Dictionary<int, int>();
            // dictionary defines order for articles in document - sorts documents with created empty order lines
            Dictionary<int, int> dictDocumentsSortOder = new Dictionary<int, int>();

            // Used only for the stock lookups below.
            BusinessFunctions.BFArticle bfArticle = new BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);
            // Working date and time, used for every inserted line and for removing empty
            // documents.
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            var listConversionResults = new List<eProcessResult>();

            BusinessFunctions.BFDocumentCalculation bfDocCalculation = new BusinessFunctions.BFDocumentCalculation(CompanyDatabase, generalConfiguration);

            var listDocsHasBeenCreated = new List<int>();

            this.bfDoc = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

            bool HasInventoryAndExistences = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            // The terminal's warehouse supplies the stock and is one side of every new document.
            var currentServiceZoneWarehouseID = CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID;

            // Oldest requisitions go first, so their lines come first in each new document.
            foreach (cDocument selectedRequisition in this.ListRequisitionsToProcess.Where(r => r.cbProcess.Checked).OrderBy(r => r.DocumentDate))
            {
                int documentHeaderID;

                // One document per source warehouse: requisitions A and B from warehouse 3 and C
                // from warehouse 5 give two documents, and B's lines are added after A's.
                if (!dictSavedWarehouses.TryGetValue(selectedRequisition.SourceWarehouseID, out documentHeaderID))
                {
                    // The entity comes from the first requisition seen for that warehouse.
                    documentHeaderID = this.CreateEmptyDocument(InternalRequisitionConvertionDocumentTypeID.Value,
                                                                selectedRequisition.EntityID,
                                                                currentServiceZoneWarehouseID,
                                                                selectedRequisition.SourceWarehouseID);

                    // Zero means no header was created; the break stops all remaining
                    // requisitions, but the documents made so far are still finished after the
                    // loop.
                    if (documentHeaderID == 0)
                    {
                        // erro ao criar documento vazio
                        listConversionResults.Add(eProcessResult.ErrorCreatingEmptyDocument);
                        break;
                    }

                    dictSavedWarehouses.Add(selectedRequisition.SourceWarehouseID, documentHeaderID);
                    // Sort counter starting at 1; every inserted line takes the value and
                    // increments it, so a value above 1 later means the document got at least one
                    // line.
                    dictDocumentsSortOder.Add(documentHeaderID, 1);
                }

                var documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).Single();
                var documentCurrency = CompanyDatabase.Currencies.Where(c => c.ID == documentHeader.DocumentCurrencyID).Single();
                // The requisition header's stock direction, compared with each line's direction
                // below.
                var requisitionStockTransactionType = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == selectedRequisition.DocumentHeaderID).Single().StockTransactionType;

                // Reset for each requisition, so each one gets at most one descriptive line.
                bool documentDescriptionAdded = false;

                // Lines are copied in the requisition's own sort order.
                foreach (var requisitionDocumentDetail in CompanyDatabase.DocumentDetails.Where(rdd => rdd.DocumentHeaderID == selectedRequisition.DocumentHeaderID).OrderBy(rdd => rdd.SortOrder))
                {
                    cEditingDocumentDetail editingDocumentDetail;

                    // On a load failure the break skips this requisition's remaining lines, but
                    // the outer loop goes on with the next requisition.
                    if (this.bfDoc.LoadFromDocumentDetailID(requisitionDocumentDetail.ID, out editingDocumentDetail))
                    {
                        bool cloned = false;

                        // Copies only what is still pending: 10 ordered with 4 delivered leaves 6,
                        // with QuantityX = 6 and Y and Z zeroed; a fully delivered line ends at 0
                        // and is skipped below.
                        if (editingDocumentDetail.DeliveredQuantity > 0)
                        {
                            editingDocumentDetail.Quantity -= editingDocumentDetail.DeliveredQuantity;
                            editingDocumentDetail.QuantityX = editingDocumentDetail.Quantity;
                            editingDocumentDetail.QuantityY = 0;
                            editingDocumentDetail.QuantityZ = 0;
                            editingDocumentDetail.QuantityForTotal = editingDocumentDetail.Quantity;
                            cloned = true;
                        }

                        if (editingDocumentDetail.Quantity > 0)
                        {
                            // Validar negative stock
                            DorneTia.Article article = CompanyDatabase.Articles.Where(a => a.ID == editingDocumentDetail.ArticleID).Single();

                            // Stock is checked only when the company accounts stock and the
                            // article is stock-controlled.
                            if (generalConfiguration.AccountStock && article.ShouldDoStockControl != 0)
                            {
                                // The cap is skipped only when both the company and the article
                                // allow negative stock.
                                if (!generalConfiguration.TransactionatedWithNegativeStock || !article.TransactionatelWithNegativeStock)
                                {
                                    // Para quantidades, tem de converter para a unidade default do documento, para poder conferir o stock.
                                    double currentStock = bfArticle.GetStock(currentServiceZoneWarehouseID, editingDocumentDetail.ArticleID, editingDocumentDetail.ArticleMatrixID, editingDocumentDetail.ArticleIssueNumberID, null, null, editingDocumentDetail.UnitID);

                                    // Needing 6 with 2.5 in stock cuts the line to 2.5 and records
                                    // a warning; with stock of 0 or less the quantity falls to 0
                                    // or below and the line is not copied.
                                    if (currentStock < editingDocumentDetail.Quantity)
                                    {
                                        editingDocumentDetail.Quantity = currentStock;
                                        editingDocumentDetail.QuantityX = currentStock;
                                        editingDocumentDetail.QuantityY = 0;
                                        editingDocumentDetail.QuantityZ = 0;
                                        editingDocumentDetail.QuantityForTotal = editingDocumentDetail.Quantity;
                                        cloned = true;
                                        listConversionResults.Add(eProcessResult.WarningNotEnoughStock);
                                    }
                                }
                            }
                        }

                        // Values are recalculated only when the quantity changed above.
                        if (cloned)
                        {
                            bfDocCalculation.RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail);
                        }

                        // Lines with nothing left to copy add nothing, not even the descriptive
                        // line.
                        if (editingDocumentDetail.Quantity > 0)
                        {
                            // Links the new line to the requisition line with the copied
                            // quantities and marks the source as an order.
                            editingDocumentDetail.DocumentDetailRelations.Add(new cEditingDocumentDetailRelation()
                            {
                                SourceDocumentDetailID = requisitionDocumentDetail.ID,
                                Quantity = editingDocumentDetail.Quantity,
                                QuantityX = editingDocumentDetail.QuantityX,
                                QuantityY = editingDocumentDetail.QuantityY,
                                QuantityZ = editingDocumentDetail.QuantityZ,
                                SourceIsFromOrder = true
                            });

                            // The descriptive line is added only when a descriptive article is
                            // configured, and only before the requisition's first copied line.
                            if (!documentDescriptionAdded)
                            {
                                if (generalConfiguration.DescriptiveArticleID != null)
                                {
                                    string description = Resource.GetFormatedString("InternalRequisitionOriginalDocumentFormat",
                                                                                    selectedRequisition.DocumentTypeCode,
                                                                                    selectedRequisition.DocumentNumber,
                                                                                    selectedRequisition.DocumentDate);

                                    // The post-increment hands over the current counter and
                                    // advances it, so for a document's first requisition the
                                    // description takes 1 and its first copied line takes 2.
                                    this.AddDescriptiveDetailToDocument(ref documentHeader,
                                                                        documentCurrency,
                                                                        currentDateTime,
                                                                        generalConfiguration.DescriptiveArticleID.Value,
                                                                        description,
                                                                        dictDocumentsSortOder[documentHeaderID]++);

                                    documentDescriptionAdded = true;
                                }
                            }

                            // A line follows the header's stock direction when it is descriptive,
                            // when either side is neutral ("="), or when the line matches the requisition's header.
                            // Otherwise its direction is flipped, so a line that was opposite the
                            // requisition's header stays opposite the new header.
                            if (editingDocumentDetail.IsDescriptive
                                || documentHeader.StockTransactionType == "="
                                || editingDocumentDetail.StockTransactionType == "="
                                || editingDocumentDetail.StockTransactionType == requisitionStockTransactionType)
                            {
                                editingDocumentDetail.StockTransactionType = documentHeader.StockTransactionType;
                            }
                            else
                            {
                                // For example, with a "+" header, a "-" requisition and a "+"
                                // line, the line becomes "-"; a header direction other than "+",
                                // "-" or "=" leaves the line's direction as it was.
                                if (documentHeader.StockTransactionType == "+")
                                {
                                    editingDocumentDetail.StockTransactionType = "-";
                                }
                                else
                                {
                                    if (documentHeader.StockTransactionType == "-")
                                    {
                                        editingDocumentDetail.StockTransactionType = "+";
                                    }
                                }
                            }

                            // Takes the next slot after any descriptive line.
                            editingDocumentDetail.SortOrder = dictDocumentsSortOder[documentHeaderID]++;
                            bfDoc.InsertDocumentDetail(HasInventoryAndExistences, documentHeader, ref editingDocumentDetail, currentDateTime);
                        }
                    }
                    else
                    {
                        // erro ao carregar documento origem
                        listConversionResults.Add(eProcessResult.ErrorLoadingDocumentDetail);
                        break;
                    }
                }
            }

            // documents without detail lines are removed
            foreach (int documentId in dictSavedWarehouses.Values.Distinct())
            {
                // A counter still at 1 means nothing was inserted; descriptive lines are added
                // only next to a copied line, so this separates documents with real content.
                if (dictDocumentsSortOder[documentId] > 1)
                {
                    // document has lines, recalculate totals
                    bfDocCalculation.RecalculateDocumentValues(documentId);
                    listDocsHasBeenCreated.Add(documentId);
                }
                else
                {
                    // document has no lines, remove document
                    this.bfDoc.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, HasInventoryAndExistences, Resource, documentId, currentDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration, false);
                }
            }

            // Reloads so the list shows the new state, with every tick cleared.
            LoadRequisitionsToProcess(true);
            wucFileList1.UpdateFileList(false);

            // AllOk goes in only when no warning or error was recorded, so First() below equals
            // AllOk only on a clean run.
            if (!listConversionResults.Any())
            {
                listConversionResults.Add(eProcessResult.AllOk);
            }

            // When no document was kept, a message appears only if something was recorded; if the
            // ticked rows simply had nothing to copy, nothing is shown.
            if (!listDocsHasBeenCreated.Any())
            {
                if (listConversionResults.First() != eProcessResult.AllOk)
                {
                    MessageBox.Show(this, "InternalRequisitionsNoDocumentsCreated", "", Resource.GetString("InternalRequisitionsNoDocumentsCreated"), GetMessageFromResult(listConversionResults), MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false);
                }
            }
            else
            {
                if (listConversionResults.First() != eProcessResult.AllOk)
                {
                    MessageBox.Show(this, "InternalRequisitionsDocumentsCreatedWithWarning", "", Resource.GetString("InternalRequisitionsDocumentsCreatedWithWarning"), GetMessageFromResult(listConversionResults), MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false);
                }

                // The popup page reads the created documents from this session key, the same key
                // Page_Load clears on a first request.
                Session[InternalRequisitionsCreatedDocuments.SESSION_NAME_REQUISITIONS_CREATED_DOCUMENTS] = GetDocumentsFromIDs(listDocsHasBeenCreated);
                Window.Open("InternalRequisitionsCreatedDocuments", Resource.GetString("InternalRequisitionsCreatedDocumentsTitle"), string.Format("{0}InternalRequisitionsCreatedDocuments.aspx", CurrentSession.Path.HTTP.MTransactions), WindowWidth, 370);
            }
        }

        /// <summary>
        /// Builds one HTML bullet per distinct result, so repeated stock warnings show once; AllOk
        /// adds no text.
        /// </summary>
        private string GetMessageFromResult(List<eProcessResult> listConversionResults)
        {
            StringBuilder sb = new StringBuilder();

            foreach (eProcessResult selectedResult in listConversionResults.Distinct())
            {
                switch (selectedResult)
                {
                    case eProcessResult.ErrorCreatingEmptyDocument:
                        sb.AppendFormat("- {0}<br />", Resource.GetString("InternalRequisitionsConversionResultErrorCreatingEmptyDocument"));
                        break;
                    case eProcessResult.ErrorLoadingDocumentDetail:
                        sb.AppendFormat("- {0}<br />", Resource.GetString("InternalRequisitionsConversionResultErrorLoadingDocumentDetail"));
                        break;
                    case eProcessResult.WarningNotEnoughStock:
                        sb.AppendFormat("- {0}<br />", Resource.GetString("InternalRequisitionsConversionResultWarningNotEnoughStock"));
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Create empty document header
        /// </summary>
        private int CreateEmptyDocument(int documentTypeID, int? entityID, int currentServiceZoneWarehouseID, int requisitionWarehouseID)
        {
            // By default the terminal's warehouse is the source and the requisition's warehouse
            // the target.
            int usedWarehouseID = currentServiceZoneWarehouseID;
            int usedTargetWarehouseID = requisitionWarehouseID;

            // A "+" conversion type swaps them: with terminal warehouse 1 and requisition
            // warehouse 3, "-" gives source 1 and target 3, while "+" gives source 3 and target 1.
            if (CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentTypeID).Single().StockTransactionType == "+")
            {
                int oldValue = usedWarehouseID;
                usedWarehouseID = usedTargetWarehouseID;
                usedTargetWarehouseID = oldValue;
            }

            DorneTia.DocumentHeader documentHeader = this.bfDoc.CreateNewEmptyDocumentHeader(new Web.BusinessFunctions.BFDocument.NewEmptyDocument()
                {
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    CertificationCountry = CurrentSession.CompanyCertificationCountry,
                    Company = CurrentSession.Company,
                    Resource = Resource,
                    TerminalConfiguration = CurrentSession.TerminalConfiguration,
                    UserAccountID = CurrentSession.UserAccount.ID,
                    NewDocumentTypeID = documentTypeID,
                    EntityID = entityID,
                    SourceWarehouseID = usedWarehouseID,
                    TargetWarehouseID = usedTargetWarehouseID
                });

            // Returns 0 when no header came back, which the caller treats as a creation error.
            if (documentHeader != null)
            {
                return documentHeader.ID;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds a line from the given article, overrides its designation with the text, gives it
        /// the supplied sort slot and inserts it into the document.
        /// </summary>
        private void AddDescriptiveDetailToDocument(ref DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, DateTime currentDateTime, int articleID, string articleDesignation, int sortOrder)
        {
            cEditingDocumentDetail editingDocumentDetail = new cEditingDocumentDetail();
            DorneTia.Article descriptiveArticle = CompanyDatabase.Articles.Where(a => a.ID == articleID).Single();

            bool HasInventoryAndExistences = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            this.bfDoc.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry,
                                                               ref documentHeader,
                                                               documentCurrency,
                                                               ref editingDocumentDetail,
                                                               descriptiveArticle,
                                                               new Web.BusinessFunctions.BFDocument.cSetDocumentDetailOverwriteInformation()
                                                                   {
                                                                       Designation = articleDesignation,
                                                                       UserAccountID = CurrentSession.UserAccount.ID
                                                                   });
            editingDocumentDetail.SortOrder = sortOrder;

            this.bfDoc.InsertDocumentDetail(HasInventoryAndExistences, documentHeader, ref editingDocumentDetail, currentDateTime);
        }

        #endregion

        /// <summary>
        /// Processa os comandos dos botões
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Comandos dos botões
            if (command == "Refresh")
            {
                // A forced reload picks up database changes and clears all ticks.
                LoadRequisitionsToProcess(true);
                this.wucFileList1.UpdateFileList(false);
            }
        }

        /// <summary>
        /// One row per document ID, in the order given; the row ID is the document ID. An ID with
        /// no document left gives a row marked as not existing.
        /// </summary>
        private List<cDocument> GetDocumentsFromIDs(List<int> documentHeaderIDs)
        {
            // Relies on bfDoc already being set, which both callers ensure before calling.
            List<cDocument> documents = new List<cDocument>();

            foreach (int documentHeaderID in documentHeaderIDs)
            {
                cDocument document = new cDocument(documentHeaderID) { DocumentHeaderID = documentHeaderID };
                DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).SingleOrDefault();

                if (documentHeader == null)
                {
                    document.Exists = false;
                }
                else
                {
                    // The source warehouse must exist, while the target warehouse may be missing
                    // and then gives an empty name.
                    DorneTia.Warehouse sourceWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == documentHeader.SourceWarehouseID).Single();
                    DorneTia.Warehouse targetWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == documentHeader.TargetWarehouseID).SingleOrDefault();
                    DorneTia.Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == documentHeader.DocumentCurrencyID).Single();

                    document.SourceWarehouseID = sourceWarehouse.ID;
                    document.SourceWarehouse = sourceWarehouse.Designation;
                    document.TargetWarehouseID = documentHeader.TargetWarehouseID;
                    document.TargetWarehouse = targetWarehouse != null ? targetWarehouse.Designation : "";
                    document.DocumentTypeCode = documentHeader.DocumentType.Code;
                    document.DocumentType = documentHeader.DocumentType.Designation;
                    document.DocumentNumber = this.bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader);
                    document.DocumentDate = documentHeader.DocumentDate;
                    document.DeliveryDate = documentHeader.DeliveryDate;
                    document.DocumentTotal = documentHeader.Total;
                    document.EntityID = documentHeader.EntityID;
                    // Headers without an entity get code 0.
                    document.EntityCode = documentHeader.Entity != null ? documentHeader.Entity.Code : 0;
                    document.EntityName = documentHeader.EntityName;
                    document.CurrencyCode = currency.CurrencyCode;
                    document.CurrencyDocumentDecimals = currency.DocumentDecimals;
                    document.IsDeleted = documentHeader.IsDeleted;
                }

                documents.Add(document);
            }

            return documents;
        }

        /// <summary>
        /// One grid row: a document's display values plus the CheckBox that carries its tick, kept
        /// in Session between requests.
        /// </summary>
        public class cDocument
        {
            /// <summary>
            /// Row key; GetDocumentsFromIDs sets it to the header ID, the same value as
            /// DocumentHeaderID.
            /// </summary>
            public int ID;
            public string SourceWarehouse = "";
            public int SourceWarehouseID;
            public string TargetWarehouse = "";
            public int? TargetWarehouseID;
            public string DocumentTypeCode = "";
            public string DocumentType = "";
            public int DocumentHeaderID;
            public string DocumentNumber = "";
            public DateTime DocumentDate;
            public DateTime? DeliveryDate;
            public decimal DocumentTotal;
            public int? EntityID;
            public int EntityCode;
            public string EntityName = "";
            /// <summary>
            /// Created in the constructor; the grid shows this instance and all batch actions read
            /// its Checked.
            /// </summary>
            public CheckBox cbProcess;
            public string CurrencyCode = "";
            public byte CurrencyDocumentDecimals;
            /// <summary>
            /// Stays true unless GetDocumentsFromIDs finds no header for the ID.
            /// </summary>
            public bool Exists = true;
            public bool IsDeleted;

            public cDocument(int ID)
            {
                this.ID = ID;

                cbProcess = new CheckBox();
                // The ID is built from the row ID, e.g. "cbProcess57", and the static client ID
                // mode below keeps it unchanged in the browser, where the onchange script looks it
                // up.
                cbProcess.ID = "cbProcess" + ID.ToString();
                cbProcess.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                cbProcess.CssClass = "cFormGenericCheckBox";
            }
        }
    }
}
