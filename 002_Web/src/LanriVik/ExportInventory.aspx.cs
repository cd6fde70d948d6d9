/*
 * Builds a fiscal year's closing-stock file in XML or CSV format, saves it under the company's
 * stock-exports folder and records each attempt as an InventoryExportLog. Page_Load fills the
 * dropdowns and BindForm preloads values from the newest export log; changing the fiscal year or
 * end date re-validates the date and shows or hides the source and price-type rows. Confirm
 * validates the form and asks for confirmation; the postback through lbConfirmExportInventory then
 * runs ExportInventoryThread on a new thread. That thread appends the whole file to the shared
 * sbInventory through BeginXML, ExportHeader, ExportStock and EndXML, writes it to disk, validates
 * XML against a schema, and reports progress and cancellation through ProgressBox. TRPriceType's
 * visibility is shared state that picks the file version, the value column and the schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI;
using System.Text;
using System.IO;
using System.Threading;
using DorneTia;
using System.Data.Linq;
using System.Transactions;


namespace Web.LanriVik
{
    public partial class ExportInventory : WebUIBasePage
    {
        public const string UsedPageOptionID = "utilsExportInventoryFile";
        public override string PageOptionID { get { return UsedPageOptionID; } }
        
        /// <summary>
        /// Marker written as the NoStock element's content in the XML header. ExportStock later
        /// replaces it with "true" or "false", because the header is built before the number of
        /// stock lines is known.
        /// </summary>
        private const string INVENTORY_NOSTOCK_PLACEHOLDER = "INVENTORY_NOSTOCK_PLACEHOLDER";

        /// <summary>
        /// Accumulates the whole file text across BeginXML, ExportHeader, ExportStock and EndXML;
        /// ExportInventoryThread writes its contents to disk in one step.
        /// </summary>
        private StringBuilder sbInventory = new StringBuilder();
        /// <summary>
        /// Working date for the session, computed in OnInit on every request; it drives the
        /// fiscal-year list, the default fiscal year and the log's ApplicationDate.
        /// </summary>
        private DateTime currentWorkingDateTime;
        /// <summary>
        /// Most recent progress state returned by ProgressBox.SetInfo; every step checks its State
        /// for Canceled before going on.
        /// </summary>
        private ProgressBox.cInfo ProgressInfo;
        private XMLTools xmlTools = new XMLTools();
        /// <summary>
        /// Request captured on the page thread in lbConfirmExportInventory_Click so the worker
        /// thread can pass it to Global.GetFormatedException when logging exceptions.
        /// </summary>
        private HttpRequest PageRequest;

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            // Attached on every request, postbacks included, so the confirm button's click reaches
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Progress Box Configuration
            ProgressBox.ProgressMessageBoxJavascriptFunction(this
                , Resource.GetString("ProgressBoxTitle")
                , lbConfirmExportInventory.ID
                , "ButtonYes");

            // Computed before base.OnInit and before Page_Load, so the year list and BindForm can
            // rely on it.
            this.currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a validation warning from an earlier postback does not
            // stay on screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Lists years from the working year plus one down to the company's first year,
                // newest first. For example, working year N and company year N-3 give five
                // entries, N+1 down to N-3. ValidateEndDate accepts only end dates whose year is
                // in this list.
                for (int year = this.currentWorkingDateTime.Year + 1; year >= CurrentSession.Company.Year; year--)
                {
                    ddlFiscalYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
                }

                // Dropdown values are the enum bytes as strings. ValidateEndDate,
                // ExportInventoryThread and ExportStock compare or convert these strings back to
                // the enums.
                ddlSource.Items.Add(new ListItem(Resource.GetString("InventoryExportSourceInventory"), ((byte)eInventorySource.Inventory).ToString()));
                ddlSource.Items.Add(new ListItem(Resource.GetString("InventoryExportSourceTransactions"), ((byte)eInventorySource.Transactions).ToString()));

                ddlFormat.Items.Add(new ListItem(Resource.GetString("InventoryExportFormatXML"), ((byte)eInventoryExportFormat.XML).ToString()));
                ddlFormat.Items.Add(new ListItem(Resource.GetString("InventoryExportFormatCSV"), ((byte)eInventoryExportFormat.CSV).ToString()));
               
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeNetCostPrice"), ((byte)ePriceType.NetCost).ToString()));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeGrossCostPrice"), ((byte)ePriceType.GrossCost).ToString()));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeAverageCostPrice"), ((byte)ePriceType.AverageCost).ToString()));


                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Ajax Hourglass
                HtmlImage hourglassAjax = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The hourglass image is looked up by id inside UpdateProgress1 and is only given
                // a source when it is found.
                if (hourglassAjax != null)
                {
                    hourglassAjax.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Runs only on the first load, so values the user changed are not reset on
                // postbacks.
                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Methods



        /// <summary>
        /// Picks the default fiscal year, preloads end date, warehouse range and format from the
        /// newest export log, then derives the dependent rows. The current year is chosen from
        /// November on, or when the previous year would predate the company; otherwise the previous
        /// year is chosen. For example, a working month of March gives the previous year, unless
        /// that year is before the company's first year.
        /// </summary>
        private void BindForm()
        {
            // Fiscal Year
            if (this.currentWorkingDateTime.Month >= 11 || this.currentWorkingDateTime.Year - 1 < CurrentSession.Company.Year)
            {
                Global.SetSafeDropdownValue(ref ddlFiscalYear, this.currentWorkingDateTime.Year);
            }
            else
            {
                Global.SetSafeDropdownValue(ref ddlFiscalYear, this.currentWorkingDateTime.Year - 1);
            }

            // Search the last export
            InventoryExportLog lastInventoryExportLog = CompanyDatabase.InventoryExportLogs.OrderByDescending(iel => iel.ApplicationDate).FirstOrDefault();
            // The newest export is found by ApplicationDate. A stored From code of 0 or less shows
            // "0" and a missing or non-positive To code shows "9999"; the same texts are used when
            // no export exists.
            if (lastInventoryExportLog != null)
            {
                txtEndDate.Text = lastInventoryExportLog.EndDate.ToShortDateString();
                if (lastInventoryExportLog.WarehouseFromCode > 0)
                {
                    txtWarehouseFromCode.Text = lastInventoryExportLog.WarehouseFromCode.ToString();
                }
                else
                {
                    txtWarehouseFromCode.Text = "0";
                }
                if (lastInventoryExportLog.WarehouseToCode > 0)
                {
                    txtWarehouseToCode.Text = lastInventoryExportLog.WarehouseToCode.ToString();
                }
                else
                {
                    txtWarehouseToCode.Text = "9999";
                }
                Global.SetSafeDropdownValue(ref ddlFormat, (int)lastInventoryExportLog.ExportFormat);
            }
            else
            {
                txtWarehouseFromCode.Text = "0";
                txtWarehouseToCode.Text = "9999";
                Global.SetSafeDropdownValue(ref ddlFormat, 0);
            }


            // Called directly so the end date takes the selected year and the source and
            // price-type rows are set up without a postback.
            ddlFiscalYear_SelectedIndexChanged(null, null);

            ddlFiscalYear.Focus();
        }


        /// <summary>
        /// Moves the end date into the selected fiscal year while keeping its month and day, then
        /// re-validates it and decides whether inventory values can be exported for that date.
        /// </summary>
        protected void ddlFiscalYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Default of the 31st of December of the selected year, used when the current end-date
            // text does not parse.
            DateTime endDate = new DateTime(Convert.ToInt32(ddlFiscalYear.SelectedValue), 12, 31);

            DateTime dateTest;
            if (DateTime.TryParse(txtEndDate.Text, out dateTest))
            {
                try
                {
                    // Throws when the day does not exist in the new year, for example the 29th of
                    // February moved to a non-leap year. The empty catch then leaves the 31st of
                    // December in place.
                    endDate = new DateTime(Convert.ToInt32(ddlFiscalYear.SelectedValue), dateTest.Month, dateTest.Day);
                }
                catch { }
            }

            txtEndDate.Text = endDate.ToShortDateString();
            // Passes through txtEndDate_TextChanged so the source row follows the new date and
            // defaults to Inventory when an inventory exists on it.
            txtEndDate_TextChanged(null, null);

            // This visibility is read again by GetFileVersion, ExportHeader, ExportStock and
            // ValidateXML. It decides the file version, whether ClosingStockValue is written and
            // which schema is used.
            TRPriceType.Visible = CertificationTools.IsInventoryValueAvailable(CurrentSession.CompanyCertificationCountry, endDate);

        }


        protected void txtEndDate_TextChanged(object sender, EventArgs e)
        {
            ValidateEndDate(true);
        }


        /// <summary>
        /// Returns true only when the end date parses and its year is one of the fiscal-year items.
        /// As a side effect it sets the validator and shows or hides the source row. canSetDefaults
        /// is true when the date changes and false on Confirm, so a source the user picked is not
        /// overwritten at export time.
        /// </summary>
        private bool ValidateEndDate(bool canSetDefaults)
        {
            DateTime endDate;
            bool hasInventory = false;

            // Starts as invalid so any parse failure or out-of-list year leaves the validator
            // failed.
            cvEndDate.IsValid = false;
            if (DateTime.TryParse(txtEndDate.Text, out endDate))
            {
                var fiscalYearTest = new ListItem(endDate.Year.ToString(), endDate.Year.ToString());
                // Builds an item with the same text and value as those added in Page_Load, so
                // Contains can find it.
                if (ddlFiscalYear.Items.Contains(fiscalYearTest))
                {
                    cvEndDate.IsValid = true;

                    // Exists an Inventory with this date
                    hasInventory = CompanyDatabase.InventoryHeaders.Where(ih => ih.InventoryDate.Date == endDate.Date).Any();
                }
            }

            // Inventory is offered as a source only when an inventory header exists on the exact
            // end date. Otherwise the source is forced to Transactions and the row is hidden, so
            // GetStock never reads counts from a date with no inventory.
            if (hasInventory)
            {
                // Allows to choose the source
                TRSource.Visible = true;
                if (canSetDefaults)
                {
                    Global.SetSafeDropdownValue(ref ddlSource, (int)eInventorySource.Inventory);
                }
            }
            else
            {
                // Gets from the transactions
                TRSource.Visible = false;
                Global.SetSafeDropdownValue(ref ddlSource, (int)eInventorySource.Transactions);
            }


            return cvEndDate.IsValid;
        }


        /// <summary>
        /// Chains validation steps through isValid so that later checks only run when earlier ones
        /// passed. It shows one general warning when any check fails.
        /// </summary>
        private bool ValidateForm(bool canSetDefaults)
        {
            bool isValid = true;

            if (isValid) { isValid = ValidateEndDate(canSetDefaults); }


            if (!isValid)
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning
                    , Resource.GetString("MessageTitleAttention")
                    , Resource.GetString("ValidationGeneralMessage"), false);
            }
            return isValid;
        }

        #endregion

        #region WucControl Events

        /// <summary>
        /// Only the "Confirm" command does anything. It validates without resetting the source,
        /// then opens a Yes/No message box whose script is built from lbConfirmExportInventory's
        /// client id, the control whose click handler starts the export.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (ValidateForm(false))
                {
                    MessageBox.Show(this
                        , "UtilsExportInventory"
                        , "", Resource.GetString("UtilsExportInventoryConfirmation")
                        , ""
                        , MessageBox.eButtons.YesNo
                        , MessageBox.eIcon.Question, false
                        , ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmExportInventory.ClientID), false
                        , true, 0, 0);
                }
            }
        }

        #endregion
        

        protected void lbConfirmExportInventory_Click(object sender, EventArgs e)
        {
            PageRequest = Request;

            // The export runs on a separate thread started through Global.CallMethodInANewThread.
            // The thread reads the page's control values and the stored PageRequest, and
            // ProgressBox reports its progress and cancellation.
            Global.CallMethodInANewThread(new ThreadStart(ExportInventoryThread));
        }


        /// <summary>
        /// Runs the whole export in stages: check or create the directory, build and write the
        /// file, then validate XML. Each stage is skipped once an earlier one fails or the user
        /// cancels. Whatever the outcome, older logs for the same filename lose their available
        /// flag and the new log is stored with a result code. On success, a download link is shown.
        /// </summary>
        private void ExportInventoryThread()
        {
            string ErrorMessage = "";
            string FilenameWithPath = "";

            int intWarehouseToCode = 0;
            int intWarehouseFromCode = 0;
            // TryParse leaves 0 when the text is not a number, and GetStock treats a code of 0 as
            // an open side of the range.
            int.TryParse(txtWarehouseFromCode.Text, out intWarehouseFromCode);
            int.TryParse(txtWarehouseToCode.Text, out intWarehouseToCode);

            DateTime endDate = new DateTime(Convert.ToInt32(ddlFiscalYear.SelectedValue), 12, 31);
            DateTime.TryParse(txtEndDate.Text, out endDate);

            // The stock is read through a read-only database chosen for the end date. The export
            // log itself is saved through CompanyDatabase.
            DorneTiaDataContext reportCompanyDatabase = this.GetReadOnlyDatabase(endDate);

            // Create a Export Log and save it
            InventoryExportLog inventoryExportLog = new InventoryExportLog
            {
                OSDateTime = DateTime.Now,
                ApplicationDate = this.currentWorkingDateTime,
                FiscalYear = Convert.ToInt32(ddlFiscalYear.SelectedValue),
                EndDate = endDate,
                UserAccountID = CurrentSession.UserAccount.ID,
                TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID,
                Source = Convert.ToByte(ddlSource.SelectedValue),
                ExportFormat = Convert.ToByte(ddlFormat.SelectedValue),
                WarehouseFromCode = intWarehouseFromCode,
                WarehouseToCode = (intWarehouseToCode > 0) ? (int?)intWarehouseToCode : null,
                IsFileAvailable = false,
                ExportResult = (byte)eInventoryExportResult.Undefined
            };

            // Starts the progress box; the State it returns is checked before each later stage so
            // a cancel stops the run.
            this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ExportInventoryProgressBoxCheckDirectories"), true, true);

            bool exportOK = true;
            ErrorMessage = "";

            // Check/Create Directories
            try
            {
                // The folder is made per company and per fiscal year, with the year padded to four
                // digits by {0:0000}. The file path built later uses the same arguments.
                string DirectoryPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, CurrentSession.Company.Number, new string[] { string.Format("{0:0000}", inventoryExportLog.FiscalYear) }, "", true);
                if (!Directory.Exists(DirectoryPath))
                {
                    Directory.CreateDirectory(DirectoryPath);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = Resource.GetString("ExportInventoryErrorCreatingDirectories");
                exportOK = false;
                // A directory failure is recorded on the log with its result code and event-log
                // id, and skips the file and validation stages.
                inventoryExportLog.ExportResult = (byte)eInventoryExportResult.ErrorCreatingExportDirectory;
                EventLog eventLog = LogTools.Add(LogTools.eType.FatalError, Resource.GetString("ExportInventoryErrorSubject"), Global.GetFormatedException(ex, PageRequest));
                if (eventLog != null)
                {
                    inventoryExportLog.EventLogID = eventLog.ID;
                }
            }


            // Export Grid File
            if (exportOK && this.ProgressInfo.State != ProgressBox.eStates.Canceled)
            {
                try
                {
                    this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportInventoryProgressBoxExporting"), true, true);

                    // The filename comes from a resource format using fiscal year and end date,
                    // lowercased, and gets its extension from the format. The same name is used to
                    // mark older logs unavailable further down.
                    inventoryExportLog.Filename = Resource.GetFormatedString("ExportInventoryFilenameWithoutExtension"
                        , inventoryExportLog.FiscalYear
                        , inventoryExportLog.EndDate).ToLower();
                    switch ((eInventoryExportFormat)inventoryExportLog.ExportFormat)
                    {
                        case eInventoryExportFormat.XML:
                            inventoryExportLog.Filename += ".xml";
                            break;
                        case eInventoryExportFormat.CSV:
                            inventoryExportLog.Filename += ".csv";
                            break;
                    }
                    FilenameWithPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, CurrentSession.Company.Number, new string[] { string.Format("{0:0000}", inventoryExportLog.FiscalYear) }, inventoryExportLog.Filename, true);
                    
                    // Builds the full text in sbInventory. The file is written only if this
                    // succeeded and the user did not cancel.
                    exportOK = ExportInventoryFile(reportCompanyDatabase, inventoryExportLog, out ErrorMessage);
                    if (exportOK && this.ProgressInfo.State != ProgressBox.eStates.Canceled)
                    {
                        // Save List in the disk
                        using (StreamWriter sw = new StreamWriter(FilenameWithPath, false, Encoding.UTF8))
                        {
                            // The file is opened with append set to false, so an earlier file of
                            // the same name in that folder is replaced.
                            sw.Write(this.sbInventory.ToString());
                        }
                        // Size and creation time are read back from the written file for the log.
                        inventoryExportLog.IsFileAvailable = true;
                        FileInfo fileInfo = new FileInfo(FilenameWithPath);
                        inventoryExportLog.FileSizeInBytes = fileInfo.Length;
                        inventoryExportLog.CreationDate = DateTime.Now;
                    }
                    else
                    {
                        // Also reached when the user cancelled during stock export; that result is
                        // replaced by CanceledByUser below.
                        inventoryExportLog.ExportResult = (byte)eInventoryExportResult.ErrorCreatingFile;
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessage = Resource.GetString("ExportInventoryErrorException");
                    exportOK = false;
                    inventoryExportLog.ExportResult = (byte)eInventoryExportResult.Exception;
                    EventLog eventLog = this.LogTools.Add(LogTools.eType.FatalError, Resource.GetString("ExportInventoryErrorSubject"), Global.GetFormatedException(ex, PageRequest));
                    if (eventLog != null)
                    {
                        inventoryExportLog.EventLogID = eventLog.ID;
                    }
                }

            }

            if (exportOK && this.ProgressInfo.State != ProgressBox.eStates.Canceled)
            {
                // Only XML files are checked against a schema; CSV output goes straight to the
                // final stage.
                if (inventoryExportLog.ExportFormat == (byte)eInventoryExportFormat.XML)
                {
                    this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, Resource.GetString("ExportInventoryProgressBoxValidatingAgainstSchema"), true, true);
                    EventLog eventLog;
                    // The event log returned by validation is linked to the export log even when
                    // it is null-checked. A failure sets the schema-validation result code.
                    exportOK = ValidateXML(FilenameWithPath, out ErrorMessage, out eventLog);
                    if (eventLog != null)
                    {
                        inventoryExportLog.EventLogID = eventLog.ID;
                    }
                    if (exportOK)
                    {
                        // Nothing to do
                    }
                    else
                    {
                        inventoryExportLog.ExportResult = (byte)eInventoryExportResult.ErrorValidatingAgainstSchema;
                    }
                }
            }


            // Remove other files marked as available using the same filename
            IQueryable<InventoryExportLog> inventoryExportLogs = CompanyDatabase.InventoryExportLogs.Where(sel => sel.Filename == inventoryExportLog.Filename && sel.IsFileAvailable);
            // Every earlier log that shares this filename and still claims an available file is
            // flagged unavailable. This step runs whatever the export's outcome.
            if (inventoryExportLogs.Any())
            {
                foreach (InventoryExportLog sel in inventoryExportLogs)
                {
                    sel.IsFileAvailable = false;
                }
                CompanyDatabase.SubmitChanges();
            }


            
            // Render all information and check errors
            if (this.ProgressInfo.State == ProgressBox.eStates.Canceled)
            {
                // A cancel at any point counts as not OK, even if the last stage itself succeeded.
                exportOK = false;
            }

            if (exportOK)
            {
                inventoryExportLog.ExportResult = (byte)eInventoryExportResult.AllOk;
            }
            else
            {
                // A cancel records CanceledByUser and shows no error. Other failures show
                // ErrorMessage and keep the result code set by the failing stage.
                if (this.ProgressInfo.State != ProgressBox.eStates.Canceled)
                {
                    ProgressBox.EndWithError(this.Page, ErrorMessage);
                }
                else
                {
                    inventoryExportLog.ExportResult = (byte)eInventoryExportResult.CanceledByUser;
                }
            }

            // Insert Log
            CompanyDatabase.InventoryExportLogs.InsertOnSubmit(inventoryExportLog);
            // The log is inserted on every run. After SubmitChanges, LINQ to SQL fills in its
            // generated ID, which the download link uses.
            CompanyDatabase.SubmitChanges();
            
            if (exportOK)
            {
                // The link points to the download page with the inventory download type and the
                // log's ID, shows the filename as its text, and opens in a named target window.
                string Url = string.Format("<a href='{0}' target='ExportedInventoryFile'><img src='{2}download.png' border='0' align='absmiddle'/>{1}</a>"
                    , string.Format("{0}?type={1}&ID={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Inventory, inventoryExportLog.ID)
                    , inventoryExportLog.Filename
                    , CurrentSession.Style.ImagesPath);

                ProgressBox.cInfo progressInfo = ProgressBox.End(this.Page
                    , Resource.GetString("ExportInventoryFileExportedSucessfully")
                    , Url);
                progressInfo.ShowExtendedAutomatically = true;
            }
        }


        /// <summary>
        /// Runs the building steps in order, and each runs only if the ones before it succeeded.
        /// The XML prolog and closing root tag are added only for the XML format. Returns true when
        /// no step reported a failure; ExportHeader reports a cancel as a failure.
        /// </summary>
        private bool ExportInventoryFile(DorneTia.DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog, out string ErrorMessage)
        {
            bool errorFound = false;
            ErrorMessage = "";


            if (!errorFound && InventoryExportLog.ExportFormat == (byte)eInventoryExportFormat.XML)
            {
                errorFound = !BeginXML();
            }

            if (!errorFound)
            {
                errorFound = !ExportHeader(InventoryExportLog);
            }
            
            if (!errorFound)
            {
                errorFound = !ExportStock(reportCompanyDatabase, InventoryExportLog);
            }

            if (!errorFound && InventoryExportLog.ExportFormat == (byte)eInventoryExportFormat.XML)
            {
                errorFound = !EndXML();
            }

            return !errorFound;
        }
        

        /// <summary>
        /// Appends an opening tag with optional attributes given as name/value pairs, for example
        /// {"xmlns:ns", value}. Attribute values are inserted as given; only Element passes its
        /// content through GetSafeContent.
        /// </summary>
        private void StartElement(string Name, string[][] Attributes = null, bool AddNewLine = true)
        {
            string attributes = "";
            if (Attributes != null)
            {
                foreach (string[] attribute in Attributes)
                {
                    attributes += string.Format(" {0}=\"{1}\"", attribute[0], attribute[1]);
                }
            }

            sbInventory.AppendFormat("<{0}{1}>", Name, attributes);
            if (AddNewLine)
            {
                sbInventory.AppendLine();
            }
        }

        private void EndElement(string Name)
        {
            sbInventory.AppendFormat("</{0}>", Name);
            sbInventory.AppendLine();
        }

        /// <summary>
        /// Writes a single-line element: the opening tag without a line break, the content made
        /// safe by xmlTools, then the closing tag and a line break.
        /// </summary>
        private void Element(string Name, string Content = "", string[][] Attributes = null)
        {
            StartElement(Name, Attributes, false);
            sbInventory.Append(xmlTools.GetSafeContent(Content));
            EndElement(Name);
        }


        /// <summary>
        /// Chooses the version string from whether inventory values are exported. It is used both
        /// in the ns namespace and in the FileVersion element, and ValidateXML picks the matching
        /// schema by the same test.
        /// </summary>
        private string GetFileVersion()
        {
            if (this.TRPriceType.Visible)
            {
                return "2_01";
            }
            
            // Previous version
            return "1_02";
        }

        /// <summary>
        /// Writes the XML declaration and opens the ns:StockFile root with its namespace
        /// declarations; EndXML closes the root.
        /// </summary>
        private bool BeginXML()
        {
            sbInventory.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            StartElement("ns:StockFile", new string[][] 
            {
                new string[] { "xmlns:doc", "urn:schemas-basda-org:schema-extensions:documentation" },
                new string[] { "xmlns:ns", "urn:StockFile:PT_" + GetFileVersion() },
                new string[] { "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance" }});


            return true;
        }

        /// <summary>
        /// Writes the XML header element or the CSV column line. A cancel already requested makes
        /// it return false, which stops ExportInventoryFile.
        /// </summary>
        private bool ExportHeader(InventoryExportLog InventoryExportLog)
        {
            this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportInventoryProgressBoxExportingHeader"), true, true);

            if (InventoryExportLog.ExportFormat == (byte)eInventoryExportFormat.XML)
            {
                StartElement("ns:StockHeader");
                Element("ns:FileVersion", GetFileVersion());
                Element("ns:TaxRegistrationNumber", CurrentSession.Company.TaxPayerID);
                Element("ns:FiscalYear", InventoryExportLog.FiscalYear.ToString());
                Element("ns:EndDate", xmlTools.ConvertDateToXML(InventoryExportLog.EndDate));
                // The placeholder is replaced after all stock lines are written: "true" when there
                // are no lines, "false" otherwise.
                Element("ns:NoStock", INVENTORY_NOSTOCK_PLACEHOLDER);
                EndElement("ns:StockHeader");
            }
            else
            {
                // Labels
                string strLabels = "ProductCategory;ProductCode;ProductDescription;ProductNumberCode;ClosingStockQuantity;UnitOfMeasure";
                // The CSV header gets a seventh column only when values are exported, matching the
                // extra field ExportStock adds to each line.
                if (this.TRPriceType.Visible)
                {
                    strLabels += ";ClosingStockValue";
                }
                this.sbInventory.AppendLine(strLabels);
            }

            return (this.ProgressInfo.State != ProgressBox.eStates.Canceled);
        }

        /// <summary>
        /// Writes one XML element or one CSV line per article returned by GetStock, in article-code
        /// order. It updates the progress box on each line and stops early on cancel. It then fills
        /// the NoStock placeholder and always returns true, so the caller checks the progress state
        /// for cancellation.
        /// </summary>
        private bool ExportStock(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog)
        {
            List<cStock> stock = GetStock(reportCompanyDatabase, InventoryExportLog);
            bool hasInventoryValue = this.TRPriceType.Visible;

            int intLineTotal = stock.Count();
            int intLineCounter = 0;

            foreach (cStock s in stock)
            {
                // The counter is post-incremented, so the first line reports 0 of the total.
                ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, intLineTotal, intLineCounter++, Resource.GetString("ExportInventoryProgressBoxExportingStockExportingStock"), true, true);
                if (ProgressInfo.State == ProgressBox.eStates.Canceled)
                {
                    break;
                }

                // Converts the base-unit quantity into the article's stock unit. For example, 24
                // base units with a unit value of 12 give 2. A unit value of 0 leaves the base
                // quantity as it is.
                double quantity = s.QuantityInBaseUnit;
                if (s.StockUnitAbsoluteValue != 0)
                {
                    quantity /= s.StockUnitAbsoluteValue;
                }
                // Rounding uses the configured number of quantity decimals before the value is
                // computed, so the value matches the printed quantity.
                quantity = Math.Round(quantity, generalConfiguration.QuantityNumberOfDecimals);

                // Value is the rounded quantity times the cost price matching the selected price
                // type; it stays 0 if no type matches.
                decimal value = 0;
                if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.NetCost).ToString())
                {
                    value = (decimal)quantity * s.NetCostPrice;
                }
                else if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.GrossCost).ToString())
                {
                    value = (decimal)quantity * s.GrossCostPrice;
                }
                else if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.AverageCost).ToString())
                {
                    value = (decimal)quantity * s.AverageCostPrice;
                }

                // A format value of 0 writes XML elements; any other value writes a CSV line.
                if (InventoryExportLog.ExportFormat == 0)
                {
                    this.StartElement("ns:Stock");
                    this.Element("ns:ProductCategory", GetArticleCategoryCode(s.ArticleCategory));
                    this.Element("ns:ProductCode", s.ArticleCode);
                    this.Element("ns:ProductDescription", s.ArticleDesignation);
                    this.Element("ns:ProductNumberCode", s.ArticleNumberCode);
                    this.Element("ns:ClosingStockQuantity", xmlTools.ConvertDoubleToXML(quantity));
                    this.Element("ns:UnitOfMeasure", s.StockUnitCode);
                    if (hasInventoryValue)
                    {
                        this.Element("ns:ClosingStockValue", xmlTools.ConvertDecimalToXML(value));
                    }
                    this.EndElement("ns:Stock");
                }
                else
                {
                    // The seventh placeholder is added only when values are exported. Otherwise
                    // String.Format ignores the extra value argument.
                    string line = "{0};{1};{2};{3};{4};{5}";
                    if (hasInventoryValue)
                    {
                        line += ";{6}";
                    }

                    // Numbers are printed with the current culture and that culture's currency
                    // decimal separator is replaced by a comma. For example, "12.5" becomes "12,5"
                    // where that separator is ".". Only the description goes through CSV quoting.
                    this.sbInventory.AppendLine(String.Format(line
                        , GetArticleCategoryCode(s.ArticleCategory)
                        , s.ArticleCode
                        , GetSafeCSVContent(s.ArticleDesignation)
                        , s.ArticleNumberCode
                        , quantity.ToString().Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ",")
                        , s.StockUnitCode
                        , value.ToString().Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ",")
                        ));
                }
            }

            // Replaces the placeholder in the whole buffer. For CSV the placeholder never appears,
            // so nothing changes.
            this.sbInventory.Replace(INVENTORY_NOSTOCK_PLACEHOLDER, intLineTotal > 0 ? "false" : "true");

            return true;
        }


        /// <summary>
        /// Quotes a field only when it contains a double quote or a semicolon, doubling inner
        /// quotes. For example, a;b becomes "a;b" and 5"x becomes "5""x".
        /// </summary>
        private string GetSafeCSVContent(string content)
        {
            // If it has a double quote/semicolon then put the content between double quotes
            if (content.IndexOf("\"") >= 0 || content.IndexOf(";") >= 0)
            {
                content = "\"" + content.Replace("\"", "\"\"") + "\"";
            }
            return content;
        }


        /// <summary>
        /// Maps each article category to a one-letter code for the file.
        /// </summary>
        private string GetArticleCategoryCode(eArticleCategory articleCategory)
        {
            switch (articleCategory)
            {
                case eArticleCategory.Goods:
                    return "M";
                case eArticleCategory.RawMaterialsAndConsumables:
                    return "P";
                case eArticleCategory.FinishedAndIntermediateGoods:
                    return "A";
                case eArticleCategory.SubProductsWasteAndScrap:
                    return "S";
                case eArticleCategory.ProductsAndWorkProgress:
                    return "T";
            }
            // Categories not listed above give an empty code.
            return "";
        }


        /// <summary>
        /// The stock at the end of the export's end date of each article, summed over the
        /// warehouses in the export's code range (0 or empty leaves a side open), in base units,
        /// with the local currency cost prices. With the Inventory source the quantities counted
        /// by the inventories of that date are taken; otherwise the stock of the stock-controlled
        /// articles at that moment. Articles without stock are left out.
        /// </summary>
        private List<cStock> GetStock(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog)
        {
            // A missing or zero code leaves that side of the range open. For example, From 0 and
            // To 9999 take every warehouse whose code is at most 9999.
            int fromCode = InventoryExportLog.WarehouseFromCode ?? 0;
            int toCode = InventoryExportLog.WarehouseToCode ?? 0;
            List<int> warehouseIDs = reportCompanyDatabase.Warehouses.Where(w => (fromCode == 0 || w.WarehouseCode >= fromCode) && (toCode == 0 || w.WarehouseCode <= toCode))
                                                                     .Select(w => w.ID).ToList();

            Dictionary<int, double> quantities = new Dictionary<int, double>();
            // Without any matching warehouse no stock is read and the export gets no lines, so
            // NoStock becomes "true".
            if (!warehouseIDs.Any())
            {
                return new List<cStock>();
            }
            if (InventoryExportLog.Source == (byte)eInventorySource.Inventory)
            {
                // The inventory date is matched on the half-open range [day, next day), so an
                // inventory at any time on the end date is included.
                DateTime day = InventoryExportLog.EndDate.Date;
                DateTime nextDay = day.AddDays(1);
                var inventoryLines = (from id in reportCompanyDatabase.InventoryDetails
                                      join ih in reportCompanyDatabase.InventoryHeaders on id.InventoryHeaderID equals ih.ID
                                      where ih.InventoryDate >= day && ih.InventoryDate < nextDay && warehouseIDs.Contains(ih.WarehouseID)
                                      select new { id.ArticleID, id.NewQuantity, id.UnitAbsoluteValue }).ToList();
                foreach (var line in inventoryLines)
                {
                    double quantity;
                    quantities.TryGetValue(line.ArticleID, out quantity);
                    // Counted quantities are converted to base units and summed per article across
                    // all matching inventories. For example, 3 units of value 12 plus 5 units of
                    // value 1 give 41.
                    quantities[line.ArticleID] = quantity + line.NewQuantity * line.UnitAbsoluteValue;
                }
            }
            else
            {
                BusinessFunctions.BFArticle bfArticle = new BusinessFunctions.BFArticle(reportCompanyDatabase, generalConfiguration);
                foreach (int articleID in reportCompanyDatabase.Articles.Where(a => a.ShouldDoStockControl != 0).Select(a => a.ID).ToList())
                {
                    // The stock query is given midnight after the end date, for the selected
                    // warehouses only. Articles without stock control are not queried.
                    quantities[articleID] = bfArticle.GetStockOnDate(InventoryExportLog.EndDate.Date.AddDays(1), warehouseIDs, articleID, null, null, null, null, null, null);
                }
            }

            List<cStock> result = new List<cStock>();
            // Articles are ordered by code in the database and filtered in memory, so only
            // articles with a nonzero quantity are kept; negative totals stay in.
            foreach (Article article in reportCompanyDatabase.Articles.OrderBy(a => a.ArticleCode).ToList().Where(a => quantities.ContainsKey(a.ID) && quantities[a.ID] != 0))
            {
                // Prices come from the local currency's "A" group price row. When no row exists,
                // all three cost prices are 0.
                ArticlePrice articlePrice = reportCompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == article.ID && ap.CurrencyID == generalConfiguration.LocalCurrencyID && ap.GroupPrice == "A");
                // The number code falls back to the article code when no label barcode is set.
                // Unit2 supplies the stock unit code and its absolute value, which ExportStock
                // divides by.
                result.Add(new cStock
                {
                    ArticleCode = article.ArticleCode,
                    ArticleCategory = (eArticleCategory)article.Category,
                    ArticleDesignation = article.Designation,
                    ArticleNumberCode = string.IsNullOrEmpty(article.LabelsArticleBarCode) ? article.ArticleCode : article.LabelsArticleBarCode,
                    StockUnitCode = article.Unit2.UnitCode,
                    StockUnitAbsoluteValue = article.Unit2.AbsoluteValue,
                    QuantityInBaseUnit = quantities[article.ID],
                    GrossCostPrice = articlePrice != null ? articlePrice.GrossCostPrice : 0,
                    NetCostPrice = articlePrice != null ? articlePrice.NetCostPrice : 0,
                    AverageCostPrice = articlePrice != null ? articlePrice.AverageCostPrice : 0
                });
            }
            return result;
        }

        /// <summary>
        /// Holds one exported article as GetStock assembles it: base-unit quantity, stock unit data
        /// and the three cost prices.
        /// </summary>
        private class cStock
        {
            public string ArticleCode = "";
            public eArticleCategory ArticleCategory;
            public string ArticleDesignation = "";
            public string ArticleNumberCode = "";
            public string StockUnitCode = "";
            /// <summary>
            /// Defaults to 1, so a cStock left without a unit value keeps its quantity unchanged in
            /// ExportStock.
            /// </summary>
            public double StockUnitAbsoluteValue = 1;
            public double QuantityInBaseUnit;
            public decimal GrossCostPrice;
            public decimal AverageCostPrice;
            public decimal NetCostPrice;
        }

        // Method to decrease stock because was out of the original inventory interval or decrease because it was moved away from the location
        private void RestoreStock(
            InventoryExportLog InventoryExportLog
            , ref Dictionary<int, cStock> dicStock
            , int articleID
            , string stockTransactionType
            , double quantity
            , int sourceWarehouseCode, int? targetWarehouseCode)
        {
            double QuantityToSubstract = 0;

            if ((InventoryExportLog.WarehouseFromCode == 0 || sourceWarehouseCode >= InventoryExportLog.WarehouseFromCode)
                && ((InventoryExportLog.WarehouseToCode ?? 0) == 0 || sourceWarehouseCode <= InventoryExportLog.WarehouseToCode))
            { QuantityToSubstract += quantity; }

            if (targetWarehouseCode.HasValue // Exists TargetSite (Movement)
                && (InventoryExportLog.WarehouseFromCode == 0 || targetWarehouseCode >= InventoryExportLog.WarehouseFromCode)
                && ((InventoryExportLog.WarehouseToCode ?? 0) == 0 || targetWarehouseCode <= InventoryExportLog.WarehouseToCode))
            { QuantityToSubstract -= quantity; }

            cStock s;
            if (QuantityToSubstract != 0 && dicStock.TryGetValue(articleID, out s))
            {
                switch (stockTransactionType)
                {
                    case "+":
                        this.DebugLog("{0} -{1}", articleID, QuantityToSubstract);
                        s.QuantityInBaseUnit -= QuantityToSubstract;
                        break;
                    case "-":
                        this.DebugLog("{0} +{1}", articleID, QuantityToSubstract);
                        s.QuantityInBaseUnit += QuantityToSubstract;
                        break;

                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Closes the root element opened by BeginXML; it must run after all stock elements.
        /// </summary>
        private bool EndXML()
        {
            this.EndElement("ns:StockFile");
            return true;
        }



        /// <summary>
        /// Validates the written file against a schema chosen by the same visibility test as
        /// GetFileVersion. On failure it logs a warning event, returns it through EventLog and sets
        /// a user-facing message.
        /// </summary>
        private bool ValidateXML(string XMLFilename, out string ErrorMessage, out EventLog EventLog)
        {
            ErrorMessage = "";
            EventLog = null;

            // Validate the XML against the XSD
            string xsdPath = Global.Path.Disk.XSD.Stock;
            if (this.TRPriceType.Visible)
            {
                xsdPath = Global.Path.Disk.XSD.Inventory;
            }
            if (!xmlTools.Validate(XMLFilename, xsdPath))
            {
                string title = Resource.GetFormatedString("ErrorValidatingXML", XMLFilename);
                string content = "";
                // The event content lists the validation errors one per line. Only when there are
                // none does it use the last exception, and if there is neither, the content stays
                // empty.
                if (xmlTools.listLastValidationErrors.Count > 0)
                {
                    content = string.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray());
                }
                else if (xmlTools.LastException != null)
                {
                    content = Global.GetFormatedException(xmlTools.LastException);
                }
                EventLog = LogTools.Add(LogTools.eType.Warning, title, content);

                ErrorMessage = Resource.GetString("ExportInventoryErrorValidatingXML");
                return false;
            }
            return true;
        }


        private void DebugLog(string Content, params object[] parameters)
        {
        }
    }
}
