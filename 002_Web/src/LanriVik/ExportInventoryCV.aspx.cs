/*
 * Builds a Cape Verde SAF-T style inventory XML file for a chosen fiscal year, end date, stock
 * source, price type and warehouse code range, and records each run as a row in
 * InventoryExportLogs. OnInit and Page_Load fill the choices, and BindForm takes its defaults from
 * the most recent log. Changing the year or the end date re-checks the date and shows or hides the
 * source choice, depending on whether inventories exist on that day. Confirming opens a yes/no box
 * whose progress script posts back through lbConfirmExportInventory, and that click runs
 * ExportInventoryThread on a new thread. The thread fills the shared sbInventory builder through
 * ExportInventoryFile in a fixed order (declaration and root, header, master files, physical
 * stock, closing tag), writes it to the company's export folder, validates it against the schema
 * and inserts the log row with the outcome.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using static Web.Global;

namespace Web.LanriVik
{
    public partial class ExportInventoryCV : Web.WebUIBasePage
    {
        /// <summary>
        /// Returned by PageOptionID; being a public constant, it can be read without a page
        /// instance.
        /// </summary>
        public const string UsedPageOptionID = "utilsExportInventoryFileCV";
        public override string PageOptionID { get { return UsedPageOptionID; } }
        /// <summary>
        /// Text that ExportStockTable replaces throughout the built document, with "false" when
        /// stock entries were found and "true" when none were.
        /// </summary>
        private const string INVENTORY_NOSTOCK_PLACEHOLDER = "INVENTORY_NOSTOCK_PLACEHOLDER";

        /// <summary>
        /// One stock row: one article in one warehouse, with its quantity in base units, its stock
        /// unit data and its local currency cost prices. GetStock fills these rows, and both the
        /// product table and the stock table read them.
        /// </summary>
        private class cStock
        {
            public eArticleCategory ArticleCategory;
            public int ArticleID;
            /// <summary>
            /// Index into the product type codes in ExportProductsTable; a value past the end of
            /// that list is written as "O".
            /// </summary>
            public byte SAFTType;
            public string ArticleCode = "";
            public string BarcodeID = "";
            public string ArticleDesignation = "";
            /// <summary>
            /// The article's bar code, or its article code when it has no bar code.
            /// </summary>
            public string ArticleNumberCode = "";
            public string StockUnitCode = "";
            /// <summary>
            /// Code of the stock unit's base unit, or of the stock unit itself when it has no base
            /// unit. When this differs from StockUnitCode, the stock entry also carries the unit
            /// and its conversion factor.
            /// </summary>
            public string InventoryUnitCode = "";
            /// <summary>
            /// Sum of counted quantities, or the stock on the date, already converted to base
            /// units.
            /// </summary>
            public double QuantityInBaseUnit;
            /// <summary>
            /// Written as UOMToUOMBaseConversionFactor only when the stock unit is not the base
            /// unit.
            /// </summary>
            public double StockUnitConversionFactor = 1;
            /// <summary>
            /// Divisor that turns QuantityInBaseUnit into stock units in ExportStockTable; a value
            /// of 0 leaves the quantity undivided. Example: 24 base units with an absolute value of
            /// 12 gives 2.
            /// </summary>
            public double StockUnitAbsoluteValue = 1;

            public decimal GrossCostPrice;
            public decimal AverageCostPrice;
            public decimal NetCostPrice;
            /// <summary>
            /// Holds the warehouse code, not the row ID, because GetStock copies WarehouseCode into
            /// it; it is written as-is to the WarehouseID element.
            /// </summary>
            public int WarehouseID;
            public double Size;
        }

        /// <summary>
        /// Set in OnInit. It drives the fiscal year list, the default year, the log's
        /// ApplicationDate and the header's DateCreated.
        /// </summary>
        private DateTime currentWorkingDateTime;

        /// <summary>
        /// Latest state returned by ProgressBox.SetInfo. Each export step reads its State to find
        /// out whether the user canceled.
        /// </summary>
        private ProgressBox.cInfo ProgressInfo;
        /// <summary>
        /// Captured on the request thread in lbConfirmExportInventory_Click, so the worker thread
        /// can pass it to exception formatting.
        /// </summary>
        private HttpRequest PageRequest;
        private BFCountry bfCountry;
        DorneTia.Currency localCurrency;
        private BFTax bfTax;
        /// <summary>
        /// The whole XML text builds up here across the element helpers, and it is written to disk
        /// only after ExportInventoryFile returns true.
        /// </summary>
        StringBuilder sbInventory = new StringBuilder();
        /// <summary>
        /// Shared helper for escaping and truncating content, formatting dates and numbers, and
        /// schema validation. ValidateXML reads its last validation errors and last exception.
        /// </summary>
        XMLTools xmlTools = new XMLTools();

        /// <summary>
        /// Hooks the confirm button and registers the progress box script before base
        /// initialization. The working date, country and tax helpers are prepared here because
        /// Page_Load and the export thread both use them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the progress box for lbConfirmExportInventory, the control whose click
            // starts the export.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), this.lbConfirmExportInventory.ID, "ButtonYes");
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company);
            this.bfCountry = new BFCountry(this.CompanyDatabase);
            this.localCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            this.bfTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            if (!this.IsPostBack)
            {
                // Years run from the year after the working date down to the company's first year,
                // newest first. Example: working year 2024 and company year 2021 gives 2025, 2024,
                // 2023, 2022, 2021.
                for (int i = this.currentWorkingDateTime.Year + 1; i >= this.CurrentSession.Company.Year; i--)
                {
                    this.ddlFiscalYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
                // Each item's value is the byte of an eSource member; ExportInventoryThread
                // converts it back with Convert.ToByte and stores it in the log.
                this.ddlSource.Items.Add(new ListItem(this.Resource.GetString("InventoryExportSourceInventory"), ((byte)InventoryExportLog.eSource.IntegratesInventory).ToString()));
                this.ddlSource.Items.Add(new ListItem(this.Resource.GetString("InventoryExportSourceTransactions"), ((byte)InventoryExportLog.eSource.IntegratesLastTransactions).ToString()));
                // Price type values are the byte of each ePriceType member, as text;
                // ExportStockTable compares them as strings to choose the cost price.
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeNetCostPrice"), ((byte)ePriceType.NetCost).ToString()));
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeGrossCostPrice"), ((byte)ePriceType.GrossCost).ToString()));
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeAverageCostPrice"), ((byte)ePriceType.AverageCost).ToString()));

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                HtmlImage imgProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (imgProgress != null)
                {
                    imgProgress.Src = $"{this.CurrentSession.Style.ImagesPath}ajaxload2.gif";
                }

                // Runs only on the first request, so postbacks keep what the user has entered.
                BindForm();
            }

            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // From November on, or when the previous year would fall before the company's first
            // year, the current year is preselected; otherwise the previous year is. Example:
            // March 2024 with a company from 2020 gives 2023; November 2024 gives 2024; March 2024
            // with a company from 2024 gives 2024.
            if ((this.currentWorkingDateTime.Month >= 11) || (this.currentWorkingDateTime.Year - 1 < this.CurrentSession.Company.Year))
            {
                Global.SetSafeDropdownValue(ref this.ddlFiscalYear, this.currentWorkingDateTime.Year);
            }
            else
            {
                Global.SetSafeDropdownValue(ref this.ddlFiscalYear, this.currentWorkingDateTime.Year - 1);
            }

            // The newest log, by ApplicationDate, supplies the end date and the warehouse range.
            // With no log the range defaults to 0 to 9999.
            DorneTia.InventoryExportLog li = this.CompanyDatabase.InventoryExportLogs.OrderByDescending(iel => iel.ApplicationDate).FirstOrDefault();
            if (li != null)
            {
                this.txtEndDate.Text = li.EndDate.ToShortDateString();
                // A null or non-positive stored code is shown as 0, which GetStock treats as an
                // open lower bound.
                if ((li.WarehouseFromCode??0) > 0)
                {
                    this.txtWarehouseFromCode.Text = li.WarehouseFromCode.ToString();
                }
                else
                {
                    this.txtWarehouseFromCode.Text = "0";
                }
                // A null or non-positive upper code is shown as 9999 instead of 0.
                if ((li.WarehouseToCode??0) > 0)
                {
                    this.txtWarehouseToCode.Text = li.WarehouseToCode.ToString();
                }
                else
                {
                    this.txtWarehouseToCode.Text = "9999";
                }
            }
            else
            {
                this.txtWarehouseFromCode.Text = "0";
                this.txtWarehouseToCode.Text = "9999";
            }
            // Called directly so that the end date moves into the selected year and the source row
            // is set up, exactly as when the user changes the year.
            this.ddlFiscalYear_SelectedIndexChanged(null, null);
            this.ddlFiscalYear.Focus();
        }

        protected void ddlFiscalYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the day and month of the current end date but moves it to the selected year.
            // It falls back to 31 December when the text is not a date or that day does not exist
            // in the year: 29/02/2024 with 2023 selected throws inside the try and leaves
            // 31/12/2023.
            DateTime EndDateValue = new DateTime(Convert.ToInt32(this.ddlFiscalYear.SelectedValue), 12, 31);
            if (DateTime.TryParse(this.txtEndDate.Text, out DateTime EndDate))
            {
                try
                {
                    EndDateValue = new DateTime(Convert.ToInt32(this.ddlFiscalYear.SelectedValue), EndDate.Month, EndDate.Day);
                }
                catch { }
            }

            this.txtEndDate.Text = EndDateValue.ToShortDateString();
            // Re-validates with defaults allowed, so the source choice follows the new date.
            this.txtEndDate_TextChanged(null, null);
        }

        protected void txtEndDate_TextChanged(object sender, EventArgs e)
        {
            // Called by the calendar text change and by ddlFiscalYear_SelectedIndexChanged; either
            // way the source defaults may be reset.
            this.ValidateEndDate(true);
        }

        /// <summary>
        /// The date is valid only when it parses and its year is one of the listed years. Inventory
        /// headers on that day decide whether the source row is shown. When canSetDefaults is
        /// false, an existing source choice is kept if inventories exist.
        /// </summary>
        private bool ValidateEndDate(bool canSetDefaults)
        {
            DateTime EndDate;
            bool hasInventoryHeaders = false;
            this.cvEndDate.IsValid = false;
            if (DateTime.TryParse(this.txtEndDate.Text, out EndDate))
            {
                // ListItem equality compares both text and value, and the year items use the year
                // for both, so this checks membership by year.
                if (this.ddlFiscalYear.Items.Contains(new ListItem(EndDate.Year.ToString(), EndDate.Year.ToString())))
                {
                    this.cvEndDate.IsValid = true;
                    // Matches inventories at any time on the end date's day.
                    hasInventoryHeaders = this.CompanyDatabase.InventoryHeaders.Where(ih => ih.InventoryDate.Date == EndDate.Date).Any();
                }
            }

            if (hasInventoryHeaders)
            {
                TRSource.Visible = true;
                if (canSetDefaults)
                {
                    Global.SetSafeDropdownValue(ref this.ddlSource, 0);
                }
            }
            else
            {
                // With no inventories on that day, the source is forced to the other value
                // whatever canSetDefaults says, and the row is hidden.
                TRSource.Visible = false;
                Global.SetSafeDropdownValue(ref this.ddlSource, 1);
            }
            return this.cvEndDate.IsValid;
        }

        /// <summary>
        /// Only the end date is checked; any failure shows the general validation warning in the
        /// message panel.
        /// </summary>
        private bool ValidateForm(bool canSetDefaults)
        {
            bool result = true;
            if (result)
            {
                result = this.ValidateEndDate(canSetDefaults);
            }

            if (!result)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ValidationGeneralMessage"));
            }

            return result;
        }

        /// <summary>
        /// Only a Confirm command with a valid form opens the yes/no box. Its progress script leads
        /// to lbConfirmExportInventory_Click, so the export does not start here.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if ((command == "Confirm") && ValidateForm(false))
            {
                MessageBox.Show(this, "UtilsExportInventory", "", this.Resource.GetString("UtilsExportInventoryConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, ProgressBox.GetMessageBoxProgressScript(this.Page, this.lbConfirmExportInventory.ClientID), false, true, 0, 0);
                return;
            }
            return;
        }

        /// <summary>
        /// Removes spaces and upper-cases the value. Example: "cv 123 456" becomes "CV123456".
        /// </summary>
        private string GetCorrectTaxPayerID(string taxPayerID)
        {
            return taxPayerID.Replace(" ", "").ToUpper();
        }

        protected void lbConfirmExportInventory_Click(object sender, EventArgs e)
        {
            this.PageRequest = this.Request;

            // The export runs on a separate thread, and the ProgressBox calls let the page show
            // progress and notice cancellation.
            CallMethodInANewThread(ExportInventoryThread);
        }

        /// <summary>
        /// Runs the steps in order: create the folder, build and write the file, validate it,
        /// release older logs for the same file name, then insert this run's log. Each step runs
        /// only while Continue is true and the user has not canceled. The log row is inserted once
        /// at the end with the outcome code, whether the run succeeded, failed or was canceled.
        /// </summary>
        private void ExportInventoryThread()
        {
            string sErrorMessage = "";
            string FullFilename = "";

            // A code that does not parse becomes 0, which GetStock treats as an open bound.
            int.TryParse(this.txtWarehouseFromCode.Text, out int WarehouseFromCode);
            int.TryParse(this.txtWarehouseToCode.Text, out int WarehouseToCode);

            DateTime EndDate = new DateTime(Convert.ToInt32(this.ddlFiscalYear.SelectedValue), 12, 31);
            DateTime.TryParse(this.txtEndDate.Text, out EndDate);
            // All stock, article and tax reads use this read-only context obtained for the end
            // date; log writes go to CompanyDatabase.
            DorneTiaDataContext reportCompanyDatabase = this.GetReadOnlyDatabase(EndDate);

            // The log starts as Running. Its result, file name, size and event link are filled in
            // along the way, and an upper warehouse code of 0 or less is stored as null, meaning
            // open.
            DorneTia.InventoryExportLog InventoryExportLog = new InventoryExportLog
            {
                OSDateTime = System.DateTime.Now,
                ApplicationDate = this.currentWorkingDateTime,
                FiscalYear = Convert.ToInt32(this.ddlFiscalYear.SelectedValue),
                EndDate = EndDate,
                UserAccountID = this.CurrentSession.UserAccount.ID,
                TerminalConfigurationID = this.CurrentSession.TerminalConfiguration.ID,
                Source = Convert.ToByte(this.ddlSource.SelectedValue),
                ExportFormat = (byte)InventoryExportLog.eExportFormat.CSV,
                WarehouseFromCode = WarehouseFromCode,
                WarehouseToCode = ((WarehouseToCode > 0) ? WarehouseToCode : (int?)(null)),
                IsFileAvailable = false, // Will be changed just before confirming db changes
                ExportResult = (byte)InventoryExportLog.eExportResult.Running
            };

            bool Continue;
            this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ExportInventoryProgressBoxCheckDirectories"), true, true);
            Continue = true;
            sErrorMessage = "";
            try
            {
                // The folder is per company and named by the four-digit year, so 2024 gives "2024"
                // and 7 would give "0007".
                string DestinationPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, this.CurrentSession.Company.Number, new string[] { String.Format("{0:0000}", InventoryExportLog.FiscalYear) }, "", true);
                if (!Directory.Exists(DestinationPath))
                {
                    Directory.CreateDirectory(DestinationPath);
                }
            }
            catch (Exception ex)
            {
                // A folder failure records ProcessingError and links the logged event, and the
                // export steps are skipped.
                sErrorMessage = this.Resource.GetString("ExportInventoryErrorCreatingDirectories");
                Continue = false;
                InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.ProcessingError;
                EventLog eventLog = this.LogTools.Add(Web.LogTools.eType.FatalError, this.Resource.GetString("ExportInventoryErrorSubject"), Global.GetFormatedException(ex, this.PageRequest));
                if (eventLog != null)
                {
                    InventoryExportLog.EventLogID = eventLog.ID;
                }
            }

            if (Continue && (this.ProgressInfo.State != ProgressBox.eStates.Canceled))
            {
                try
                {
                    this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ExportInventoryProgressBoxExporting"), true, true);
                    // The file name comes from a resource format with the year and the end date,
                    // lower-cased, with ".xml" appended.
                    InventoryExportLog.Filename = this.Resource.GetFormatedString("ExportInventoryFilenameWithoutExtension", InventoryExportLog.FiscalYear, InventoryExportLog.EndDate).ToLower() + ".xml";

                    FullFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, this.CurrentSession.Company.Number, new string[] { String.Format("{0:0000}", InventoryExportLog.FiscalYear) }, InventoryExportLog.Filename, true);

                    // A false result here covers a canceled step, no stock lines (NoContent) or
                    // any other failed step.
                    Continue = this.ExportInventoryFile(reportCompanyDatabase, InventoryExportLog, out sErrorMessage);
                    if (Continue && (this.ProgressInfo.State != ProgressBox.eStates.Canceled))
                    {
                        // Write the file
                        using (System.IO.StreamWriter sw = new StreamWriter(FullFilename, false, Encoding.UTF8))
                        {
                            // Overwrites any existing file of the same name (append is false);
                            // UTF-8 matches the declaration written by BeginXML.
                            sw.Write(this.sbInventory.ToString());
                        }
                        // Confirm file full data in database
                        InventoryExportLog.IsFileAvailable = true;
                        // The size is read after the writer is disposed, so the length includes
                        // all the flushed text.
                        FileInfo fileInfo = new FileInfo(FullFilename);
                        InventoryExportLog.FileSizeInBytes = fileInfo.Length;
                        InventoryExportLog.CreationDate = DateTime.Now;
                    }
                    else
                    {
                        // NoContent, set by ExportStockTable, keeps its own code and gets a
                        // specific message. Every other false becomes ContentError; a cancellation
                        // is later changed to Canceled.
                        if (InventoryExportLog.ExportResult == (byte)InventoryExportLog.eExportResult.NoContent)
                        {
                            sErrorMessage = this.Resource.GetString("InventoryExportResultNoContentLong");
                        }
                        else
                        {
                            InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.ContentError;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while building or writing records ExportException and links
                    // the logged event.
                    sErrorMessage = this.Resource.GetString("ExportInventoryErrorException");
                    Continue = false;
                    InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.ExportException;
                    EventLog eventLog = this.LogTools.Add(Web.LogTools.eType.FatalError, this.Resource.GetString("ExportInventoryErrorSubject"), Global.GetFormatedException(ex, this.PageRequest));
                    if (eventLog != null)
                    {
                        InventoryExportLog.EventLogID = eventLog.ID;
                    }
                }
            }

            // Validate the result
            if (Continue && (this.ProgressInfo.State != ProgressBox.eStates.Canceled))
            {
                this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, this.Resource.GetString("ExportInventoryProgressBoxValidatingAgainstSchema"), true, true);
                // Validates the file as written on disk, not the builder, so encoding and write
                // errors also show up here.
                Continue = this.ValidateXML(FullFilename, out sErrorMessage, out EventLog eventLog);
                if (eventLog != null)
                {
                    InventoryExportLog.EventLogID = eventLog.ID;
                }
                if (!Continue)
                {
                    InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.ValidationError;
                }
            }

            // Runs on every outcome, before the new row is inserted. Older rows pointing to the
            // same file name are marked unavailable, so only this run's row can claim the file.
            IQueryable<DorneTia.InventoryExportLog> iqCurrent = this.CompanyDatabase.InventoryExportLogs.Where(sel => sel.Filename == InventoryExportLog.Filename && sel.IsFileAvailable);
            if (iqCurrent.Any())
            {
                foreach (DorneTia.InventoryExportLog current in iqCurrent)
                {
                    current.IsFileAvailable = false;
                }
                this.CompanyDatabase.SubmitChanges();
            }

            // Checked once more so that a cancel during validation or the log update still counts
            // as canceled.
            if (this.ProgressInfo.State == ProgressBox.eStates.Canceled)
            {
                Continue = false;
            }

            if (Continue)
            {
                InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.Succeeded;
            }
            else
            {
                // The error box is shown only when the user did not cancel; a canceled run only
                // records Canceled.
                if (this.ProgressInfo.State != ProgressBox.eStates.Canceled)
                {
                    ProgressBox.EndWithError(this.Page, sErrorMessage);
                }
                else
                {
                    InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.Canceled;
                }
            }

            // Inserted only now, so the row gets its ID here, and the download link below depends
            // on that ID.
            this.CompanyDatabase.InventoryExportLogs.InsertOnSubmit(InventoryExportLog);
            this.CompanyDatabase.SubmitChanges();

            if (Continue)
            {
                // The link points to the download page with type 6 and this log's ID; placeholder
                // {1} is the file name and {2} the images path.
                string Message = String.Format("<a href='{0}' target='ExportedInventoryFile'><img src='{2}download.png' border='0' align='absmiddle'/>{1}</a>", $"{this.CurrentSession.Path.HTTP.DownloadPage}?type=6&ID={InventoryExportLog.ID}", InventoryExportLog.Filename, this.CurrentSession.Style.ImagesPath);
                ProgressBox.cInfo info = ProgressBox.End(this.Page, this.Resource.GetString("ExportInventoryFileExportedSucessfully"), Message);
                info.ShowExtendedAutomatically = true;
            }
        }

        /// <summary>
        /// Chains the builders so that each runs only when the previous one returned true.
        /// ErrorMessage is only set to empty here, so messages shown by the thread come from its
        /// own branches.
        /// </summary>
        private bool ExportInventoryFile(DorneTia.DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog, out string ErrorMessage)
        {
            ErrorMessage = "";
            bool Continue = this.BeginXML();
            if (Continue)
            {
                Continue = this.ExportHeader(InventoryExportLog);
            }

            if (Continue)
            {
                Continue = this.ExportMasterFiles(reportCompanyDatabase, InventoryExportLog);
            }

            if (Continue)
            {
                Continue = this.ExportStockTable(reportCompanyDatabase, InventoryExportLog);
            }

            if (Continue)
            {
                Continue = this.EndXML();
            }
            return Continue;
        }
        /// <summary>
        /// Each attribute is a two-item array of name and value, inserted as given without
        /// escaping. Example: {{"xmlns","urn:x"}} gives &lt;AuditFile xmlns="urn:x"&gt;. AddNewLine
        /// false keeps the content on the same line as the tag.
        /// </summary>
        void StartElement(string Name, string[][] Attributes = null, bool AddNewLine = true)
        {
            string FinalAttributes = "";
            if (Attributes != null)
            {
                foreach (string[] attribute in Attributes)
                {
                    FinalAttributes += $@" {attribute[0]}=""{attribute[1]}""";
                }
            }

            this.sbInventory.Append($"<{Name}{FinalAttributes}>");
            if (AddNewLine)
            {
                this.sbInventory.AppendLine();
            }
        }

        /// <summary>
        /// Closing tags always end the line.
        /// </summary>
        void EndElement(string Name)
        {
            this.sbInventory.Append($"</{Name}>");
            this.sbInventory.AppendLine();
        }

        /// <summary>
        /// Content is appended as given, so callers pass it through GetSafeContent or one of the
        /// converters first.
        /// </summary>
        void Element(string Name, string Content = "", string[][] Attributes = null)
        {
            this.StartElement(Name, Attributes, false);
            this.sbInventory.Append(Content);
            this.EndElement(Name);
        }

        void ElementWithMinimum(string Name, string Content, int MinLength)
        {
            this.StartElement(Name, null, false);
            this.sbInventory.Append(this.xmlTools.GetSafeContent(Content, null, MinLength));
            this.EndElement(Name);
        }

        /// <summary>
        /// Used both for the namespace in BeginXML and for the AuditFileVersion element, so
        /// changing it changes both.
        /// </summary>
        string GetFileVersion()
        {
            return "1.01_01";
        }

        /// <summary>
        /// Writes the declaration and opens the root element. Its default namespace is built from
        /// the version (urn:OECD:StandardAuditFile-Tax:CV_1.01_01), which has to match the target
        /// namespace of the schema that ValidateXML uses.
        /// </summary>
        bool BeginXML()
        {
            this.sbInventory.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            this.StartElement("AuditFile", new string[][] { new string[] { "xmlns:doc", "urn:schemas-basda-org:schema-extensions:documentation" },
                                             new string[] { "xmlns", $"urn:OECD:StandardAuditFile-Tax:CV_{this.GetFileVersion()}" },
                                             new string[] { "xmlns:xs", "http://www.w3.org/2001/XMLSchema" } }, true);
            return true;
        }

        /// <summary>
        /// Writes the company, period and software header. It returns false only when the user
        /// canceled while it ran.
        /// </summary>
        bool ExportHeader(InventoryExportLog InventoryExportLog)
        {
            SoftwareCompany softwareCompany = CertificationTools.GetSoftwareCompany(this.CurrentSession.CompanyCertificationCountry);
            this.ProgressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ExportInventoryProgressBoxExportingHeader"), true, true);

            this.StartElement("Header");

            this.Element("AuditFileVersion", this.xmlTools.GetSafeContent(this.GetFileVersion(), 9));
            // CompanyID is the commercial registration when there is one, otherwise the tax payer
            // ID with spaces removed and upper-cased.
            this.Element("CompanyID", this.xmlTools.GetSafeContent((String.IsNullOrEmpty(CurrentSession.Company.ComercialRegistration)) ? this.GetCorrectTaxPayerID(this.CurrentSession.Company.TaxPayerID) : this.CurrentSession.Company.ComercialRegistration));
            this.Element("TaxRegistrationNumber", this.xmlTools.GetSafeContent(this.CurrentSession.Company.TaxPayerID, 9));
            this.Element("FileContentType", "I");
            this.Element("CompanyName", this.xmlTools.GetSafeContent(this.CurrentSession.Company.ComercialDesignation, 100));

            StartElement("CompanyAddress");
            this.Element("AddressDetail", this.xmlTools.GetSafeContentOrUnknown(this.Resource, this.CurrentSession.Company.Address, 210));
            this.Element("City", this.xmlTools.GetSafeContentOrUnknown(this.Resource, this.CurrentSession.Company.Location, 50));
            this.Element("PostalCode", this.xmlTools.GetSafeContentOrUnknown(this.Resource, this.CurrentSession.Company.ZipCode, 8));
            this.Element("Region", this.xmlTools.GetSafeContent(this.CurrentSession.Company.CVAddressCode, 35));
            // An unknown country ID falls back to the resource text for unknown, cut to two
            // characters.
            this.Element("Country", this.xmlTools.GetSafeContent(this.bfCountry.GetCountryCodeFromID(this.CurrentSession.Company.CountryID, this.Resource.GetString("ExportSAFTUnknown")), 2));
            EndElement("CompanyAddress");

            this.Element("FiscalYear", this.xmlTools.GetSafeContent(InventoryExportLog.FiscalYear.ToString(), 4));
            // StartDate and EndDate are both the end date, so the file covers a single day.
            this.Element("StartDate", this.xmlTools.ConvertDateToXML(InventoryExportLog.EndDate));
            this.Element("EndDate", this.xmlTools.ConvertDateToXML(InventoryExportLog.EndDate));
            this.Element("CurrencyCode", "CVE");
            this.Element("DateCreated", this.xmlTools.ConvertDateToXML(this.currentWorkingDateTime));
            this.Element("TaxEntity", this.xmlTools.GetSafeContent(this.CurrentSession.Company.SAFTaxEntity, 20));
            this.Element("ProductCompanyTaxID", this.xmlTools.GetSafeContent(softwareCompany.TaxPayerID, 35));
            this.Element("SoftwareCertificateNumber", CertificationTools.GetApplicationCertificationNumberOnly(this.CurrentSession.CompanyCertificationCountry));
            this.Element("ProductID", this.xmlTools.GetSafeContent(this.Resource.GetFormatedString("ExportSAFTProductIDFormat", this.Resource.GetString("ApplicationName")), 255));
            this.Element("ProductVersion", this.xmlTools.GetSafeContent(this.Resource.GetFormatedString("ExportSAFTProductVersionFormat", this.CurrentSession.ApplicationInfo.Version.Major, this.CurrentSession.ApplicationInfo.Version.Minor, this.CurrentSession.ApplicationInfo.Version.Build), 35));
            // The part count and part number are fixed at 4 and 1.
            this.Element("NumberOfParts", "4");
            this.Element("PartNumber", "1");

            this.EndElement("Header");

            return (this.ProgressInfo.State != ProgressBox.eStates.Canceled);
        }

        /// <summary>
        /// The tax period is the whole end date, from 00:00:00 to 23:59:59, and it selects the tax
        /// rates active on that day.
        /// </summary>
        bool ExportMasterFiles(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog inventoryExportLog)
        {
            DateTime startDate = inventoryExportLog.EndDate;
            DateTime StartDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);

            DateTime endDate = inventoryExportLog.EndDate;
            DateTime EndDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

            StartElement("MasterFiles");

            // Continue holds the inverse of each step's result, so the tax table is written only
            // when ExportProductsTable returned true, meaning it was not canceled. MasterFiles is
            // always closed, and the method returns true.
            bool Continue = false;
            if (!Continue)
            {
                Continue = !ExportProductsTable(reportCompanyDatabase, inventoryExportLog);
            }

            if (!Continue)
            {
                Continue = !ExportTaxTable(reportCompanyDatabase, StartDate, EndDate);
            }

            EndElement("MasterFiles");
            return true;
        }

        /// <summary>
        /// One Product entry for each article with stock in the file: its SAF-T type, code,
        /// description and number code (its bar code, or its code when it has none).
        /// </summary>
        bool ExportProductsTable(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog inventoryExportLog)
        {
            this.ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingExistingArticles"), true, true);
            // GetStock returns one row per article and warehouse; grouping by ArticleID keeps the
            // first row, so an article stocked in warehouses 1 and 3 gives one Product, ordered by
            // article code.
            List<cStock> products = GetStock(reportCompanyDatabase, inventoryExportLog).GroupBy(s => s.ArticleID).Select(g => g.First()).OrderBy(s => s.ArticleCode).ToList();

            string[] productTypeCodes = { "P", "S", "O", "E", "I" };
            this.ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingExistingArticles"), true, true);
            foreach (cStock product in products)
            {
                // Returning false here skips the tax table in ExportMasterFiles.
                if (ProgressInfo.State == ProgressBox.eStates.Canceled)
                {
                    return false;
                }

                StartElement("Product");
                // SAFTType 0 gives "P" and 4 gives "I"; 5 or more gives "O". SAFTType is a byte,
                // so it cannot be negative.
                Element("ProductType", product.SAFTType < productTypeCodes.Length ? productTypeCodes[product.SAFTType] : "O");
                Element("ProductCode", this.xmlTools.GetSafeContent(product.ArticleCode, 60));
                Element("ProductDescription", this.xmlTools.GetSafeContent(product.ArticleDesignation, 200));
                Element("ProductNumberCode", this.xmlTools.GetSafeContent(product.ArticleNumberCode, 60));
                EndElement("Product");
            }
            return true;
        }

        /// <summary>
        /// The stock at the end of the export's end date of each article in each warehouse of the
        /// export's code range (0 or empty leaves a side open), in base units, with the local
        /// currency cost prices. With the Inventory source the quantities counted by the
        /// inventories of that date are taken; otherwise the stock of the stock-controlled
        /// articles at that moment. Lines without stock are left out.
        /// </summary>
        private List<cStock> GetStock(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog)
        {
            // A null code is read as 0, which leaves that side of the range open.
            int fromCode = InventoryExportLog.WarehouseFromCode ?? 0;
            int toCode = InventoryExportLog.WarehouseToCode ?? 0;
            var warehouses = reportCompanyDatabase.Warehouses.Where(w => (fromCode == 0 || w.WarehouseCode >= fromCode) && (toCode == 0 || w.WarehouseCode <= toCode))
                                                             .OrderBy(w => w.WarehouseCode).Select(w => new { w.ID, w.WarehouseCode }).ToList();
            List<int> warehouseIDs = warehouses.Select(w => w.ID).ToList();

            // Quantity by warehouse and article.
            Dictionary<Tuple<int, int>, double> quantities = new Dictionary<Tuple<int, int>, double>();
            if (InventoryExportLog.Source == (byte)eInventorySource.Inventory)
            {
                // The day is taken as a half-open range, from midnight up to but not including the
                // next midnight.
                DateTime day = InventoryExportLog.EndDate.Date;
                DateTime nextDay = day.AddDays(1);
                var inventoryLines = (from id in reportCompanyDatabase.InventoryDetails
                                      join ih in reportCompanyDatabase.InventoryHeaders on id.InventoryHeaderID equals ih.ID
                                      where ih.InventoryDate >= day && ih.InventoryDate < nextDay && warehouseIDs.Contains(ih.WarehouseID)
                                      select new { ih.WarehouseID, id.ArticleID, id.NewQuantity, id.UnitAbsoluteValue }).ToList();
                foreach (var line in inventoryLines)
                {
                    Tuple<int, int> key = Tuple.Create(line.WarehouseID, line.ArticleID);
                    double quantity;
                    quantities.TryGetValue(key, out quantity);
                    // Adds NewQuantity times UnitAbsoluteValue over every line of every inventory
                    // that day for the same warehouse and article. Example: two lines of 3 units
                    // with an absolute value of 12 give 72.
                    quantities[key] = quantity + line.NewQuantity * line.UnitAbsoluteValue;
                }
            }
            else
            {
                BFArticle bfArticle = new BFArticle(reportCompanyDatabase, this.generalConfiguration);
                // Every stock-controlled article gets a quantity for every warehouse in range,
                // asked for as of midnight after the end date. Zero results are filtered out
                // later.
                foreach (int articleID in reportCompanyDatabase.Articles.Where(a => a.ShouldDoStockControl != 0).Select(a => a.ID).ToList())
                {
                    foreach (int warehouseID in warehouseIDs)
                    {
                        quantities[Tuple.Create(warehouseID, articleID)] = bfArticle.GetStockOnDate(InventoryExportLog.EndDate.Date.AddDays(1), new List<int> { warehouseID }, articleID, null, null, null, null, null, null);
                    }
                }
            }

            // Keeps articles with a non-zero quantity in at least one warehouse, negative
            // quantities included.
            List<int> articleIDs = quantities.Where(q => q.Value != 0).Select(q => q.Key.Item2).Distinct().ToList();
            // Loads all articles into memory and then keeps the ones found above, keyed by ID.
            Dictionary<int, Article> articles = reportCompanyDatabase.Articles.ToList().Where(a => articleIDs.Contains(a.ID)).ToDictionary(a => a.ID);

            List<cStock> result = new List<cStock>();
            // The output order is warehouses by code, then articles by code.
            foreach (var warehouse in warehouses)
            {
                foreach (Article article in articles.Values.OrderBy(a => a.ArticleCode))
                {
                    double quantity;
                    // A pair with no entry, or a zero quantity, produces no row.
                    if (!quantities.TryGetValue(Tuple.Create(warehouse.ID, article.ID), out quantity) || quantity == 0)
                    {
                        continue;
                    }

                    // Cost prices come from the first local-currency price row with group "A".
                    // With no such row, all three prices are 0.
                    ArticlePrice articlePrice = reportCompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == article.ID && ap.CurrencyID == this.generalConfiguration.LocalCurrencyID && ap.GroupPrice == "A");
                    DorneTia.Unit stockUnit = article.Unit2;
                    // The base unit is the stock unit's Unit1 when the stock unit has a
                    // BaseUnitID; otherwise the stock unit is its own base.
                    DorneTia.Unit baseUnit = stockUnit.BaseUnitID.HasValue ? stockUnit.Unit1 : stockUnit;
                    result.Add(new cStock
                    {
                        ArticleCategory = (eArticleCategory)article.Category,
                        ArticleID = article.ID,
                        SAFTType = article.SAFTType,
                        ArticleCode = article.ArticleCode,
                        BarcodeID = article.LabelsArticleBarCode ?? "",
                        ArticleDesignation = article.Designation,
                        ArticleNumberCode = string.IsNullOrEmpty(article.LabelsArticleBarCode) ? article.ArticleCode : article.LabelsArticleBarCode,
                        StockUnitCode = stockUnit.UnitCode,
                        InventoryUnitCode = baseUnit.UnitCode,
                        QuantityInBaseUnit = quantity,
                        StockUnitConversionFactor = stockUnit.ConversionFactor,
                        StockUnitAbsoluteValue = stockUnit.AbsoluteValue,
                        GrossCostPrice = articlePrice != null ? articlePrice.GrossCostPrice : 0,
                        AverageCostPrice = articlePrice != null ? articlePrice.AverageCostPrice : 0,
                        NetCostPrice = articlePrice != null ? articlePrice.NetCostPrice : 0,
                        WarehouseID = warehouse.WarehouseCode
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Lists active normal taxes that have a SAF-T code, by apply order, with their rates
        /// ordered by percentage. A rate is written only when bfTax.IsActive holds for the given
        /// day.
        /// </summary>
        bool ExportTaxTable(DorneTiaDataContext reportCompanyDatabase, DateTime StartDate, DateTime EndDate)
        {
            this.ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportSAFTProgressBoxExportingMasterFilesReadingTaxTable"), true, true);
            StartElement("TaxTable");

            var qTaxs = reportCompanyDatabase.TaxFees
                .Where(tf => tf.IsActive && (tf.SAFTCode != null) && (tf.Type == (byte)TaxFee.eType.Normal))
                .OrderBy(tf => tf.ApplyOrder);

            this.ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ExportSAFTProgressBoxExportingMasterFilesExportingTaxTable"), true, true);
            foreach (var taxFee in qTaxs)
            {
                if (ProgressInfo.State == ProgressBox.eStates.Canceled)
                {
                    // A cancel stops reading further taxes, but the table is still closed and the
                    // method returns true.
                    break;
                }

                var tfrs = reportCompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == taxFee.ID).OrderBy(tfr => tfr.Percentage);
                foreach (var tfr in tfrs)
                {
                    if (!this.bfTax.IsActive(StartDate, EndDate, tfr))
                    {
                        continue;
                    }
                    StartElement("TaxTableEntry");
                    Element("TaxType", this.xmlTools.GetSafeContent(taxFee.SAFTCode, 9));
                    Element("TaxCountryRegion", this.xmlTools.GetSafeContent(CertificationTools.GetCountryCode(this.CurrentSession.CompanyCertificationCountry), 2));
                    // The code and description come from resource keys built from the rate's
                    // SAFTDesignationID.
                    Element("TaxCode", this.xmlTools.GetSafeContent(this.Resource.GetString($"TaxFeeRateSAFTSmallDesignation{tfr.SAFTDesignationID}"), 10));
                    Element("Description", this.xmlTools.GetSafeContent(this.Resource.GetString($"TaxFeeRateSAFTDesignation{tfr.SAFTDesignationID}"), 255));
                    if (taxFee.Type == (byte)TaxFee.eType.Normal)
                    {
                        Element("TaxPercentage", this.xmlTools.ConvertFloatToXML(tfr.Percentage));
                    }
                    // A TaxAmount is added only for "IS" taxes whose rate is a fixed amount.
                    if ((taxFee.SAFTCode == "IS") && (tfr.CalculationType == (byte)eTaxFeeRateCalculationType.Fixed))
                    {
                        Element("TaxAmount", this.xmlTools.ConvertDecimalToXML(tfr.FixedAmount));
                    }
                    EndElement("TaxTableEntry");
                }
            }

            EndElement("TaxTable");
            return true;
        }

        /// <summary>
        /// Writes one PhysicalStockEntry per warehouse and article row from GetStock. It returns
        /// false with NoContent when there are no rows; a cancel breaks the loop but still returns
        /// true when rows exist.
        /// </summary>
        bool ExportStockTable(DorneTiaDataContext reportCompanyDatabase, InventoryExportLog InventoryExportLog)
        {
            StartElement("SourceDocuments");
            StartElement("PhysicalStock");

            StartElement("PhysicalStockDetails");
            Element("PhysicalStockDate", this.xmlTools.ConvertDateToXML(InventoryExportLog.EndDate));

            StartElement("PhysicalStockEntries");

            // A second GetStock call, separate from the one for the product table, so the
            // quantities are read again here.
            List<cStock> stocks = GetStock(reportCompanyDatabase, InventoryExportLog);
            int totalLines = stocks.Count();
            int actualLine = 0;

            foreach (cStock stock in stocks)
            {
                this.ProgressInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, totalLines, actualLine++, Resource.GetString("ExportInventoryProgressBoxExportingStockExportingStock"), true, true);
                if (this.ProgressInfo.State == ProgressBox.eStates.Canceled)
                {
                    break;
                }

                // Converts base units to stock units, then rounds to the configured decimals.
                // Example: 30 base units with an absolute value of 12 gives 2.5.
                double quantity = stock.QuantityInBaseUnit;
                if (stock.StockUnitAbsoluteValue != 0)
                {
                    quantity /= stock.StockUnitAbsoluteValue;
                }
                quantity = Math.Round(quantity, this.generalConfiguration.QuantityNumberOfDecimals);

                decimal costPrice = 0;
                // Chooses the cost price by the selected price type; if no value matches, the
                // price stays 0.
                if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.NetCost).ToString())
                {
                    costPrice = stock.NetCostPrice;
                }
                else if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.GrossCost).ToString())
                {
                    costPrice = stock.GrossCostPrice;
                }
                else if (this.ddlPriceType.SelectedValue == ((byte)ePriceType.AverageCost).ToString())
                {
                    costPrice = stock.AverageCostPrice;
                }

                // The value uses the rounded quantity. Example: 2.5 times 4.00 gives 10.00.
                decimal StockValue = ((decimal)quantity) * costPrice;

                StartElement("PhysicalStockEntry");

                // Written from the warehouse code that GetStock stored in this field.
                Element("WarehouseID", this.xmlTools.ConvertIntegerToXML(stock.WarehouseID));
                Element("ProductCode", this.xmlTools.GetSafeContent(stock.ArticleCode, 70));
                // Categories outside the mapped five produce an empty ProductType.
                Element("ProductType", this.xmlTools.GetSafeContent(GetArticleCategoryCode(stock.ArticleCategory), 70));
                Element("ProductStatus", "A");
                // Unit and conversion factor are written only when the stock unit differs from the
                // base unit.
                if (stock.StockUnitCode != stock.InventoryUnitCode)
                {
                    Element("UOMPhysicalStock", this.xmlTools.GetSafeContent(stock.StockUnitCode, 9));
                    Element("UOMToUOMBaseConversionFactor", this.xmlTools.ConvertDoubleToXML(stock.StockUnitConversionFactor));
                }
                Element("UnitPrice", this.xmlTools.ConvertDecimalToXML(costPrice));
                Element("StockQuantity", this.xmlTools.ConvertDoubleToXML(quantity));
                Element("StockValue", this.xmlTools.ConvertDecimalToXML(StockValue));
                EndElement("PhysicalStockEntry");
            }

            EndElement("PhysicalStockEntries");
            EndElement("PhysicalStockDetails");
            EndElement("PhysicalStock");
            EndElement("SourceDocuments");

            // Runs after all entries are written, because it depends on the final row count.
            sbInventory.Replace(INVENTORY_NOSTOCK_PLACEHOLDER, (totalLines > 0) ? "false" : "true");
            if (totalLines == 0)
            {
                InventoryExportLog.ExportResult = (byte)InventoryExportLog.eExportResult.NoContent;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the five handled article categories to their short codes; any other category maps
        /// to an empty string.
        /// </summary>
        string GetArticleCategoryCode(eArticleCategory articleCategory)
        {
            switch (articleCategory)
            {
                case eArticleCategory.Goods:
                    return "M";
                case eArticleCategory.RawMaterialsAndConsumables:
                    return "MP";
                case eArticleCategory.FinishedAndIntermediateGoods:
                    return "PCI";
                case eArticleCategory.SubProductsWasteAndScrap:
                    return "SP";
                case eArticleCategory.ProductsAndWorkProgress:
                    return "PC";
                default:
                    return "";
            }
        }

        void RestoreStock(InventoryExportLog InventoryExportLog, ref Dictionary<int, cStock> dicStock, int articleID, string stockTransactionType, double quantity, int sourceWarehouseCode, int? targetWarehouseCode)
        {
            double stockQuantity = 0;
            if (((InventoryExportLog.WarehouseFromCode == 0) || (sourceWarehouseCode >= InventoryExportLog.WarehouseFromCode))
                && (((InventoryExportLog.WarehouseToCode ?? 0) == 0) || (sourceWarehouseCode <= InventoryExportLog.WarehouseToCode)))
            {
                stockQuantity += quantity;
            }
            if (targetWarehouseCode.HasValue
                && ((InventoryExportLog.WarehouseFromCode == 0) || (targetWarehouseCode >= InventoryExportLog.WarehouseFromCode))
                && (((InventoryExportLog.WarehouseToCode ?? 0) == 0) || (targetWarehouseCode <= InventoryExportLog.WarehouseToCode)))
            {
                stockQuantity -= quantity;
            }
            if ((stockQuantity != 0) && (dicStock.TryGetValue(articleID, out cStock stock)))
            {
                switch (stockTransactionType)
                {
                    case "+":
                        DebugLog("{0} -{1}", articleID, stockQuantity);
                        stock.QuantityInBaseUnit -= stockQuantity;
                        break;
                    case "-":
                        DebugLog("{0} +{1}", articleID, stockQuantity);
                        stock.QuantityInBaseUnit += stockQuantity;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Closes the root element and has to be the last builder step.
        /// </summary>
        bool EndXML()
        {
            EndElement("AuditFile");
            return true;
        }

        /// <summary>
        /// Validates the saved file against the SAFTCV schema. On failure it logs a warning with
        /// the collected validation errors, or the last exception when there are none, and returns
        /// the localized message together with the event log.
        /// </summary>
        bool ValidateXML(string XMLFilename, out string ErrorMessage, out DorneTia.EventLog EventLog)
        {
            ErrorMessage = "";
            EventLog = null;

            if (!this.xmlTools.Validate(eXMLValidationContentType.XMLFilename, XMLFilename, Global.Path.Disk.XSD.SAFTCV, false))
            {
                string description = this.Resource.GetFormatedString("ErrorValidatingXML", XMLFilename);
                string details = "";
                if (this.xmlTools.listLastValidationErrors.Count > 0)
                {
                    details = String.Join(Environment.NewLine, this.xmlTools.listLastValidationErrors.ToArray());
                }
                else if (this.xmlTools.LastException != null)
                {
                    details = Global.GetFormatedException(this.xmlTools.LastException);
                }
                EventLog = this.LogTools.Add(Web.LogTools.eType.Warning, description, details);
                ErrorMessage = this.Resource.GetString("ExportInventoryErrorValidatingXML");
                return false;
            }
            return true;
        }

        void DebugLog(string Content, params object[] parameters)
        {
        }
    }
}
