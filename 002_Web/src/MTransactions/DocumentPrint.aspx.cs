/*
 * Lets a user choose a document type, serial, date range and number range, plus an optional
 * entity, warehouse and terminal, then finds the matching closed document headers and prints them
 * or generates PDFs to preview. Page_Load fills the dropdowns on the first request. Text and
 * selection handlers chain into validation methods that load the chosen DocumentType,
 * DocumentSerial and filters into fields. Confirm validates, queries and shows a yes/no box
 * listing the documents. Its Yes response posts back through lbConfirmDocumentPrint, which
 * validates again and runs ProcessPrinting on a new thread. ProcessPrinting re-runs the query,
 * reports progress per document, then hands printer output to the client or opens one or a merged
 * PDF.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Text;
using System.Threading;
using Web.ReportTools;

using DorneTia;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MTransactions
{
    public partial class DocumentPrint : WebUIBasePage
    {
        /// <summary>
        /// Built in OnInit. It turns typed document numbers into query form and header numbers into
        /// the number shown in lists and titles.
        /// </summary>
        private Web.BusinessFunctions.BFDocument bfDoc;

        /// <summary>
        /// Captured from Page.Request in lbConfirmDocumentPrint_Click just before ProcessPrinting
        /// starts on its own thread.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Optional filter. It stays null when the entity code is empty or "0", and then no entity
        /// condition is added to the query.
        /// </summary>
        private Entity Entity;
        /// <summary>
        /// Set by ValidateDocumentType and null when the typed code matches no row. Number
        /// defaults, serial refresh and the query all read it, so validation must run before them.
        /// </summary>
        private DocumentType DocumentType;
        /// <summary>
        /// Set by ValidateDocumentSerial from the serial dropdown and reset to null by
        /// RefreshActiveDocumentSerials.
        /// </summary>
        private DocumentSerial DocumentSerial;
        /// <summary>
        /// Filled only while TRWarehouse is visible, which happens when the serial's format has the
        /// warehouse suffix macro; otherwise null and no warehouse filter.
        /// </summary>
        private Warehouse selectedWarehouse;
        /// <summary>
        /// Filled only while TRTerminalConfiguration is visible, which happens when the serial's
        /// format has the terminal number macro; otherwise null and no terminal filter.
        /// </summary>
        private TerminalConfiguration selectedTerminalConfiguration;

        /// <summary>
        /// Bounds converted by bfDoc for the database. The query uses them only for supplier
        /// document types, where numbers are compared as text.
        /// </summary>
        private string documentFromNumber;
        private string documentToNumber;

        /// <summary>
        /// Set by ValidateDates; unreadable or out-of-range input is replaced by a fallback instead
        /// of being rejected.
        /// </summary>
        private DateTime FromDate, ToDate;

        #region lists
        /// <summary>
        /// One entry of the print list. It keeps the header for printing, plus copied fields for
        /// the confirmation text and the preview window title.
        /// </summary>
        private class cDocument
        {
            public DocumentHeader DocumentHeader;
            public string DocumentTypeDesignation;
            public string DocumentNumber;
            public Nullable<long> DocumentNumberPartNumber;
            public DateTime DocumentDate;
            public string EntityName;
            public int SourceWarehouseID;
            public int TerminalConfigurationID;
            public bool IsElectronicInformation;
        }
        /// <summary>
        /// Rebuilt by RefreshDocumentsToPrint on every call, in the same order as the query, so the
        /// confirmation and the printing see the same sequence.
        /// </summary>
        private List<cDocument> listDocumentsToPrint;

        /// <summary>
        /// One text line per listed document, shown as detail text in the confirmation message box.
        /// </summary>
        private StringBuilder sbDocumentsToPrint;

        /// <summary>
        /// Count of listDocumentsToPrint after the last refresh; it picks the singular or plural
        /// confirmation and sizes the progress bar.
        /// </summary>
        private int TotalDocumentsFound;

        #endregion

        public override string PageOptionID
        {
            get { return "transactionDocumentPrint"; }
        }

        /// <summary>
        /// The confirm button's event is wired here, before postback events are raised, so clicks
        /// reach wucButton_OnCommand. The progress box script is registered with the same "Confirm"
        /// key that lbConfirmDocumentPrint_Click formats into its startup script.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            bfDoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
        }

        /// <summary>
        /// The help lists are registered on every request. Controls are filled only on the first
        /// request and then kept by view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);
            RegisterTextboxHelp(txtDocumentType, wucHLDocumentType);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person range row is shown only when that license option is available.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // In the SaaS working model the preview and printer rows are hidden, and
                // ProcessPrinting then always generates PDFs for preview.
                TRPrintPreview.Visible = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS);
                TRPrinterName.Visible = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS);

                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Only active warehouses are listed, sorted by designation. The ID string is the
                // item value, so SetSafeDropdownValue and ConvertToIntNull can match it.
                foreach (DorneTia.Warehouse w in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    ddlWarehouse.Items.Add(new ListItem(w.Designation, w.ID.ToString()));
                }
                foreach (DorneTia.TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Designation))
                {
                    ddlTerminalConfiguration.Items.Add(new ListItem(tc.Designation, tc.ID.ToString()));
                }

                // An empty SelectedValue means no template was chosen. txtDocumentType_TextChanged
                // resets to it, and ProcessPrinting then uses a default-constructed template.
                new Web.BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo).FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref ddlPrintReportName, true, Resource.GetString("TransactionDocumentPrintDefaultReportTemplate"));

                // The empty value stands for the default printer and is passed through as
                // PrinterName.
                ddlPrinterName.Items.Add(new ListItem(Resource.GetString("TransactionDocumentPrintDefaultPrinterName"), ""));
                foreach (string p in SystemInfo.Server.GetInstalledPrinters())
                {
                    ddlPrinterName.Items.Add(new ListItem(p));
                }
                // Runs after the dropdowns are filled, because the serial refresh it triggers sets
                // the warehouse and terminal dropdown values.
                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The default document type is the retail sale type of the current terminal's service
        /// zone. Both dates default to the current working date. The type change handler is called
        /// directly with null arguments to run validation, number defaults and serial refresh.
        /// </summary>
        private void BindForm()
        {
            IQueryable<DocumentType> documentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == CurrentSession.TerminalConfiguration.ServiceZone.RetailSaleDocumentTypeID);
            if (documentTypes.Any())
            {
                txtDocumentType.Text = documentTypes.First().Code;
            }

            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            txtFromDate.Text = currentDateTime.ToShortDateString();
            txtToDate.Text = currentDateTime.ToShortDateString();

            txtDocumentType_TextChanged(null, null);

            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";

            txtEntityCode.Focus();
        }

        /// <summary>
        /// Sets the number range to cover every document. long.MaxValue has 19 digits, so the upper
        /// bound is 18 nines, which still parses as Int64 in validation and the query. Supplier
        /// types compare numbers as text, so their upper bound is 30 'Z' characters and the labels
        /// switch to the serial-aware texts.
        /// </summary>
        private void SetDefaultDocumentNumbers()
        {
            txtDocumentFromNumber.Text = "1";
            txtDocumentToNumber.Text = new string('9', long.MaxValue.ToString().Length - 1);

            lblDocumentFromNumber.Text = Resource.GetString("TransactionDocumentPrintDocumentFromNumberWithoutSerial");
            lblDocumentToNumber.Text = Resource.GetString("TransactionDocumentPrintDocumentToNumberWithoutSerial");

            if (DocumentType != null && DocumentType.EntityType == (int)eEntityType.Supplier)
            {
                txtDocumentFromNumber.Text = "";
                txtDocumentToNumber.Text = new string('Z', 30);

                lblDocumentFromNumber.Text = Resource.GetString("TransactionDocumentPrintDocumentFromNumber");
                lblDocumentToNumber.Text = Resource.GetString("TransactionDocumentPrintDocumentToNumber");
            }
        }

        /// <summary>
        /// Clears the serial and refills the dropdown with the type's serials active on the current
        /// working date. It then calls the selection handler so the warehouse and terminal rows
        /// follow the new first serial.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            DocumentSerial = null;

            ddlDocumentSerial.Items.Clear();
            if (DocumentType != null)
            {
                BusinessFunctions.BFDocumentType bfDocumentType = new BusinessFunctions.BFDocumentType(CompanyDatabase);
                bfDocumentType.FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
            }

            ddlDocumentSerial_SelectedIndexChanged(null, null);
        }

        #region primary functions

        /// <summary>
        /// Focus returns to the code when the entity cannot be found, so the user can correct it.
        /// </summary>
        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateEntity())
            {
                txtEntityCode.Focus();
            }
        }

        /// <summary>
        /// Order matters here: validating first sets DocumentType. The number defaults and the
        /// serial list both depend on it, and the template and printer go back to their defaults.
        /// </summary>
        protected void txtDocumentType_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();
            ddlPrintReportName.SelectedValue = "";
            ddlPrinterName.SelectedValue = "";

            if (DocumentType == null)
            {
                txtDocumentType.Focus();
            }

            SetDefaultDocumentNumbers();
            RefreshActiveDocumentSerials();
        }

        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both rows are hidden first, so an invalid serial leaves them hidden and their
            // validators pass.
            TRWarehouse.Visible = false;
            TRTerminalConfiguration.Visible = false;

            if (!ValidateDocumentSerial())
            {
                return;
            }

            if (BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
            {
                TRWarehouse.Visible = true;
                // Each row defaults to the current terminal, its warehouse coming from the
                // terminal's service zone. The row's visibility later decides whether
                // ValidateWarehouse or ValidateTerminalConfiguration filters at all.
                Global.SetSafeDropdownValue(ref ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);
            }

            if (BusinessFunctions.BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber))
            {
                TRTerminalConfiguration.Visible = true;
                Global.SetSafeDropdownValue(ref ddlTerminalConfiguration, CurrentSession.TerminalConfiguration.ID);
            }
        }

        #endregion

        #region validation functions
        /// <summary>
        /// An empty code or "0" means "any entity" and is valid. A non-numeric code leaves Entity
        /// null and fails.
        /// </summary>
        private bool ValidateEntity()
        {
            Entity = null;
            lblEntityName.Text = "";

            cvEntityCode.IsValid = true;

            if ((txtEntityCode.Text.Length > 0) && (txtEntityCode.Text != "0"))
            {
                int EntityCode = 0;

                if (int.TryParse(txtEntityCode.Text, out EntityCode))
                {
                    var entity = CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode);

                    if (!string.IsNullOrEmpty(wucHLEntityCode.CustomQuery))
                    {
                        // The help list's custom filter is applied as a Dynamic LINQ string, so a
                        // typed code must satisfy the same condition as the help list.
                        entity = entity.Where(wucHLEntityCode.CustomQuery);
                    }

                    // SingleOrDefault throws when more than one entity matches the code and
                    // filter.
                    Entity = entity.SingleOrDefault();
                }

                if (Entity == null)
                {
                    cvEntityCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

                    return false;
                }
            }

            if (Entity != null)
            {
                lblEntityName.Text = Entity.Name;
            }

            return true;
        }

        /// <summary>
        /// Returns true in every case. On parse failure TryParse writes DateTime.MinValue, so the
        /// earlier assignment does not survive. The IsValidSQLDate check supplies the fallback:
        /// 1990-01-01 for the start and the current working date for the end.
        /// </summary>
        private bool ValidateDates()
        {
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            FromDate = currentDateTime.Date;
            DateTime.TryParse(txtFromDate.Text, out FromDate);
            if (!Global.IsValidSQLDate(FromDate))
            {
                FromDate = new DateTime(1990, 1, 1);
            }

            ToDate = currentDateTime.Date;
            DateTime.TryParse(txtToDate.Text, out ToDate);
            if (!Global.IsValidSQLDate(ToDate))
            {
                ToDate = currentDateTime.Date;
            }

            return true;
        }

        /// <summary>
        /// The typed code is matched exactly as entered, narrowed by the help list's custom Dynamic
        /// LINQ filter. SingleOrDefault throws if several types match.
        /// </summary>
        private bool ValidateDocumentType()
        {
            this.lblDocumentTypeDesignation.Text = "";

            var DocumentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentType.Text);
            if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
            {
                DocumentTypes = DocumentTypes.Where(wucHLDocumentType.CustomQuery);
            }
            DocumentType = DocumentTypes.SingleOrDefault();

            cvDocumentType.IsValid = (DocumentType != null);

            if (DocumentType != null)
            {
                lblDocumentTypeDesignation.Text = DocumentType.Designation;
            }
            return (DocumentType != null);
        }

        /// <summary>
        /// It revalidates the type and dates first, so calling it on its own also refreshes
        /// DocumentType and the date fields. Single throws if the selected ID no longer exists.
        /// </summary>
        private bool ValidateDocumentSerial()
        {
            DocumentSerial = null;

            if (!ValidateDocumentType() || !ValidateDates())
            {
                return false;
            }

            if (ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;

                if (int.TryParse(ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => (ds.ID == DocumentSerialID)).Single();
                }
            }

            cvDocumentSerial.IsValid = (DocumentSerial != null);

            return (DocumentSerial != null);
        }

        private bool ValidateWarehouse()
        {
            selectedWarehouse = null;

            cvWarehouse.IsValid = true;

            if (TRWarehouse.Visible)
            {
                // ConvertToIntNull turns the dropdown value into an ID; a value matching no
                // warehouse makes the row invalid.
                selectedWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlWarehouse.SelectedValue)).SingleOrDefault();

                cvWarehouse.IsValid = (selectedWarehouse != null);

                return (selectedWarehouse != null);
            }
            else
            {
                return true;
            }
        }

        private bool ValidateTerminalConfiguration()
        {
            selectedTerminalConfiguration = null;

            cvTerminalConfiguration.IsValid = true;

            if (TRTerminalConfiguration.Visible)
            {
                // Same pattern as the warehouse: the dropdown value picks a terminal
                // configuration, and no match marks the validator invalid.
                selectedTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == WebUIBaseDefinitions.ConvertToIntNull(ddlTerminalConfiguration.SelectedValue)).SingleOrDefault();

                cvTerminalConfiguration.IsValid = (selectedTerminalConfiguration != null);

                return (selectedTerminalConfiguration != null);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Needs DocumentType and DocumentSerial already set by earlier validation. Both boxes must
        /// be filled. For non-supplier types both must be valid Int64 values, so "12a" fails. Both
        /// bounds are upper-cased and converted through bfDoc with the current serial.
        /// </summary>
        private bool ValidateDocumentsNumbers()
        {
            if (DocumentType == null)
            {
                return false;
            }

            this.cvDocumentFromNumber.IsValid = true;
            this.cvDocumentToNumber.IsValid = true;

            if ((txtDocumentFromNumber.Text.Length == 0) || (txtDocumentToNumber.Text.Length == 0))
            {
                if (txtDocumentFromNumber.Text.Length == 0)
                {
                    this.cvDocumentFromNumber.IsValid = false;
                }
                if (txtDocumentToNumber.Text.Length == 0)
                {
                    this.cvDocumentToNumber.IsValid = false;
                }

                return false;
            }
            else
            {
                if (DocumentType.EntityType != (int)eEntityType.Supplier)
                {
                    if (!WebUIBaseDefinitions.IsValidInt64(txtDocumentFromNumber.Text))
                    {
                        cvDocumentFromNumber.IsValid = false;
                    }
                    if (!WebUIBaseDefinitions.IsValidInt64(txtDocumentToNumber.Text))
                    {
                        cvDocumentToNumber.IsValid = false;
                    }

                    if (!cvDocumentFromNumber.IsValid || !cvDocumentToNumber.IsValid)
                    {
                        return false;
                    }
                }

                documentFromNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, txtDocumentFromNumber.Text.ToUpper());
                documentToNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, txtDocumentToNumber.Text.ToUpper());
            }

            return true;
        }

        /// <summary>
        /// Every check runs without stopping at the first failure, so each invalid validator is
        /// flagged together. The serial must come before the warehouse, terminal and number checks,
        /// which rely on its row visibility and on DocumentSerial.
        /// </summary>
        private bool ValidateFields()
        {
            bool isValid = true;

            if (!ValidateEntity())
            {
                isValid = false;
            }

            if (!ValidateDates())
            {
                isValid = false;
            }

            if (!ValidateDocumentType())
            {
                isValid = false;
            }

            if (!ValidateDocumentSerial())
            {
                isValid = false;
            }

            if (!ValidateWarehouse())
            {
                isValid = false;
            }

            if (!ValidateTerminalConfiguration())
            {
                isValid = false;
            }

            if (!ValidateDocumentsNumbers())
            {
                isValid = false;
            }

            if (!isValid)
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }

            return isValid;
        }

        #endregion

        /// <summary>
        /// Fills the fields from the form and lists the closed documents of the type and serial in
        /// the date and number ranges, for the entity, warehouse and terminal when given, with one
        /// text line per document for the confirmation. Invalid fields give an empty list.
        /// </summary>
        private void RefreshDocumentsToPrint()
        {
            // The lists are reset before validation, so callers get a count of zero when any field
            // is invalid.
            listDocumentsToPrint = new List<cDocument>();
            sbDocumentsToPrint = new StringBuilder();

            if (!ValidateFields())
            {
                return;
            }

            // The values are copied into locals so the query expressions capture plain values
            // instead of entity fields.
            int documentTypeID = DocumentType.ID;
            int documentSerialID = DocumentSerial.ID;
            DateTime fromDate = FromDate.Date;
            // The end bound is the next midnight, used with "<", so documents with any time on the
            // To day are included. For example, To day D gives DocumentDate < D+1 00:00.
            DateTime toDate = ToDate.Date.AddDays(1);

            IQueryable<DocumentHeader> query = CompanyDatabase.DocumentHeaders.Where(dh => dh.IsClosed && dh.DocumentTypeID == documentTypeID && dh.DocumentSerialID == documentSerialID && dh.DocumentDate >= fromDate && dh.DocumentDate < toDate);

            // Supplier documents keep the supplier's text number; the others are compared by their
            // numeric part.
            if (DocumentType.EntityType == (int)eEntityType.Supplier)
            {
                query = query.Where(dh => dh.DocumentNumber.CompareTo(documentFromNumber) >= 0 && dh.DocumentNumber.CompareTo(documentToNumber) <= 0);
            }
            else
            {
                // These parses follow ValidateDocumentsNumbers, which has already checked both
                // boxes as Int64 for non-supplier types.
                long numberFrom = Convert.ToInt64(txtDocumentFromNumber.Text);
                long numberTo = Convert.ToInt64(txtDocumentToNumber.Text);
                query = query.Where(dh => dh.DocumentNumberPartNumber >= numberFrom && dh.DocumentNumberPartNumber <= numberTo);
            }

            if (Entity != null)
            {
                int entityID = Entity.ID;
                query = query.Where(dh => dh.EntityID == entityID);
            }
            if (selectedWarehouse != null)
            {
                int warehouseID = selectedWarehouse.ID;
                query = query.Where(dh => dh.SourceWarehouseID == warehouseID);
            }
            if (selectedTerminalConfiguration != null)
            {
                int terminalConfigurationID = selectedTerminalConfiguration.ID;
                query = query.Where(dh => dh.TerminalConfigurationID == terminalConfigurationID);
            }

            // The ID breaks ties between equal dates and number parts, giving a stable order for
            // the confirmation text and the printing.
            foreach (DocumentHeader documentHeader in query.OrderBy(dh => dh.DocumentDate).ThenBy(dh => dh.DocumentNumberPartNumber).ThenBy(dh => dh.ID))
            {
                cDocument document = new cDocument()
                {
                    DocumentHeader = documentHeader,
                    DocumentTypeDesignation = DocumentType.Designation,
                    DocumentNumber = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                    DocumentNumberPartNumber = documentHeader.DocumentNumberPartNumber,
                    DocumentDate = documentHeader.DocumentDate,
                    EntityName = documentHeader.EntityName,
                    SourceWarehouseID = documentHeader.SourceWarehouseID,
                    TerminalConfigurationID = documentHeader.TerminalConfigurationID
                };

                listDocumentsToPrint.Add(document);
                // Each line holds the type designation, the shown number, the short date and the
                // entity name, separated by spaces.
                sbDocumentsToPrint.AppendLine(string.Format("{0} {1} {2:d} {3}", document.DocumentTypeDesignation, document.DocumentNumber, document.DocumentDate, document.EntityName));
            }
        }

        #region buttons

        /// <summary>
        /// Only the "Confirm" command is handled. Validating first shows the warning panel,
        /// although RefreshDocumentsToPrint validates again inside.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (!ValidateFields())
                {
                    return;
                }

                RefreshDocumentsToPrint();

                TotalDocumentsFound = listDocumentsToPrint.Count();

                if (TotalDocumentsFound > 0)
                {
                    string confirmationMessage = "";
                    // A single document uses its own message text; more than one formats the count
                    // into the plural message.
                    if (TotalDocumentsFound == 1)
                    {
                        confirmationMessage = Resource.GetString("TransactionDocumentPrintOneConfirmation");
                    }
                    else
                    {
                        confirmationMessage = Resource.GetFormatedString("TransactionDocumentPrintMultipleConfirmation", TotalDocumentsFound);
                    }

                    // The Yes response is tied to lbConfirmDocumentPrint, so choosing Yes raises
                    // lbConfirmDocumentPrint_Click on a new postback.
                    MessageBox.Show(this, "TransactionDocumentPrintConfirmation", "", confirmationMessage, sbDocumentsToPrint.ToString(), MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentPrint) });
                }
                else
                {
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("TransactionDocumentPrintDocumentsNotFound"));
                }
            }
        }

        /// <summary>
        /// The list from the Confirm postback is not kept between requests, so the fields are
        /// validated again from the posted form. ProcessPrinting then rebuilds the list itself.
        /// </summary>
        protected void lbConfirmDocumentPrint_Click(object sender, EventArgs e)
        {
            if (!ValidateFields())
            {
                return;
            }

            // Opens the client progress box under the "Confirm" key registered in OnInit before
            // the work starts.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);

            PageRequest = this.Page.Request;

            Global.CallMethodInANewThread(new ThreadStart(ProcessPrinting));
        }

        /// <summary>
        /// The info object returned by the first SetInfo is checked after each document for a
        /// Canceled state. actualDone++ passes the value before incrementing, so the first document
        /// reports 0 of N done.
        /// </summary>
        private void ProcessPrinting()
        {
            ProgressBox.cInfo progressBoxInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentPrintProgressBoxPreparing"));

            RefreshDocumentsToPrint();

            TotalDocumentsFound = listDocumentsToPrint.Count();

            cDocument firstDocumentPrinted = null;

            BusinessFunctions.BFPrint bfPrint = new Web.BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

            int ID = 0;
            int actualDone = 0;

            // Preview means generating PDFs instead of printing. It is forced in the SaaS working
            // model, where the checkbox row is hidden.
            bool printInPDFWithPreview = (cbPrintPreview.Checked || (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS));

            foreach (cDocument doc in listDocumentsToPrint)
            {
                if (firstDocumentPrinted == null)
                {
                    firstDocumentPrinted = doc;
                }

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, TotalDocumentsFound, actualDone++, Resource.GetString("DocumentPrintProgressBoxPrinting"));

                // A failure on one document is logged as a warning and the loop moves on to the
                // next.
                try
                {
                    BusinessFunctions.BFPrint.cReportTemplate reportTemplate = new BusinessFunctions.BFPrint.cReportTemplate();
                    if (!string.IsNullOrEmpty(ddlPrintReportName.SelectedValue))
                    {
                        // The template is looked up by filename equal to the selected value. An
                        // empty selection keeps the default-constructed template.
                        reportTemplate = new BusinessFunctions.BFPrint.cReportTemplate(CompanyDatabase.ReportTemplates.FirstOrDefault(rt => rt.Filename == ddlPrintReportName.SelectedItem.Value), "");
                    }

                    // UniqueID takes 0, 1, 2… per document. In preview mode the code after the
                    // loop reads the exported files from bfPrint.listFullDiskExportFilename.
                    bfPrint.GenerateAndPrintReport(new Web.BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions()
                    {
                        Page = this,
                        DocumentHeader = doc.DocumentHeader,
                        Template = reportTemplate,
                        DocumentPrintOptions = (printInPDFWithPreview ? eDocumentPrintOptions.GenerateOnly : eDocumentPrintOptions.Print),
                        wucMessagePanel1 = this.wucMessagePanel1,
                        UniqueID = ID++,
                        PrinterName = ddlPrinterName.SelectedValue
                    }
                    );
                }
                catch (Exception ex)
                {
                    LogTools.Add(Web.LogTools.eType.Warning, ex.Message, Global.GetFormatedException(ex));
                }

                // Cancellation is checked only between documents, so the document in progress
                // finishes before the method returns.
                if (progressBoxInfo.State == ProgressBox.eStates.Canceled)
                {
                    return;
                }
            }

            // Report has been sent to HTTP and will be asked from an auto close window
            if (!printInPDFWithPreview)
            {
                // Send contents to be processed by the client
                if (bfPrint.ContentToBeProcessedByClient.HasContent())
                {
                    // Both the success and the error paths run the clean close script after the
                    // client has processed the content.
                    bfPrint.ContentToBeProcessedByClient.SetMessagesAndScripts(Resource.GetString("TransactionDocumentPrintFinished"), Resource.GetString("TransactionDocumentPrintError"), Window.GetCleanCloseScript(), Window.GetCleanCloseScript());

                    ProgressBox.ProcessContentInClient(this.Page, bfPrint.ContentToBeProcessedByClient, Resource.GetString("TransactionDocumentPrintingDocumentsInClient"));
                }
                else
                {
                    // With nothing left for the client, the progress box ends at N of N with the
                    // finished message.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, TotalDocumentsFound, TotalDocumentsFound, Resource.GetString("TransactionDocumentPrintFinished"), false, false);
                }

                return;
            }

            // Need to merge the printed documents and show the report
            ReportMethods reportMethods = new ReportMethods();

            string cleanScript = "";
            // Several exported files are merged into one temporary PDF. Its name joins the working
            // date, the type code, both dates, the terminal code and the current ticks, and the
            // ticks keep repeated runs from sharing a name. It is served through the download page
            // as a temporary file with the URL-encoded name.
            if (bfPrint.listFullDiskExportFilename.Count() > 1)
            {
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                string saveFilename = Global.GetSafeFilename(string.Format("{0:yyyyMMdd}_{1}_{2:yyyyMMdd}_{3:yyyyMMdd}_{4}_{5}.pdf", currentDateTime, txtDocumentType.Text.ToUpper(), FromDate, ToDate, CurrentSession.TerminalConfiguration.Code, DateTime.Now.Ticks));
                string fileFullDiskPath = Web.PathTools.GetDynamicContentDiskPath(Web.PathTools.eContentType.Temporary, CurrentSession.Company.Number, saveFilename);
                string fileFullHTTPPath = string.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Temporary, Server.UrlEncode(saveFilename));

                PDFTools pdfTools = new Web.PDFTools();
                // If the merge fails, cleanScript stays empty and the progress box closes without
                // opening a report window.
                if (pdfTools.MergeFiles(bfPrint.listFullDiskExportFilename, fileFullDiskPath))
                {
                    cleanScript = cWindow.CleanOpenWindowScript(reportMethods.GetOpenReportWindowScript((WebUIBasePage)this.Page, string.Format("ViewReport{0}", DateTime.Now.Ticks), Resource.GetFormatedString("DocumentPrintMergedDocuments", txtDocumentType.Text.ToUpper(), FromDate.ToShortDateString(), ToDate.ToShortDateString()), fileFullHTTPPath, false));
                }
            }
            else if (bfPrint.listFullDiskExportFilename.Count() == 1)
            {
                // A single file is opened directly from its HTTP path, with a title built from the
                // first listed document.
                cleanScript = cWindow.CleanOpenWindowScript(reportMethods.GetOpenReportWindowScript((WebUIBasePage)this.Page, string.Format("ViewReport{0}", DateTime.Now.Ticks), Resource.GetFormatedString("DocumentIssuePrintPreview", firstDocumentPrinted.DocumentTypeDesignation, firstDocumentPrinted.DocumentNumber, firstDocumentPrinted.DocumentDate), bfPrint.listFullHTTPExportFilename.First(), false));
            }
            else
            {
                // Scenario should never happen, since there is always a document to print
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("TransactionDocumentPrintNoDocumentsPrinted"), false, false);
                return;
            }

            // Closes the progress box and runs the open-window script, if any, in the client.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, TotalDocumentsFound, TotalDocumentsFound, "", false, false, cleanScript);

        }

        #endregion
    }
}
