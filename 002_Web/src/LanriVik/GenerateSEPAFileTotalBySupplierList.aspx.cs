/*
 * Lists suppliers with payable totals and lets the user tick suppliers and choose one bank detail
 * for each. It then writes a SEPA payment file, either as tab-separated text or as a pain.001 XML
 * document, and records the attempt in an export log. LoadSuppliers builds the supplier list from
 * the "TotalBySupplierList" session entry, adds currency-formatted totals and bank details, and
 * caches it under SESSION_NAME_SUPPLIER_LIST so ticks and bank choices survive postbacks. The grid
 * reads rows through GetSuppliers, RowDataBound injects each checkbox and bank dropdown, and the
 * command and filter handlers change the cached list. Confirm shows a yes/no box whose answer
 * posts back through lbGenerateSEPAFileAskConfirmation, which runs GenerateSEPAFileThread on
 * another thread to write, validate and report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using DorneTia;
using System.IO;
using Web.WebUserControls;
using System.Web.UI.HtmlControls;
using Web.ReportTools;
using System.Threading;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class GenerateSEPAFileTotalBySupplierList : WebUIBasePage
    {
        #region Consts

        /// <summary>
        /// Session key for the cached cSupplier list. OnInit removes it on the first request, so
        /// each fresh visit rebuilds the list from TotalBySupplierList.
        /// </summary>
        public const string SESSION_NAME_SUPPLIER_LIST = "SupplierList";
        /// <summary>
        /// Session flag that is true while no grid filter is active, so every supplier counts as
        /// visible. When it is false, only suppliers with Filtered set count. The command handler
        /// and the file generator both read it, defaulting to true when it is missing.
        /// </summary>
        public const string SESSION_NAME_ALL_SUPPLIERS_FILTERED = "AllSuppliersFiltered";
        #endregion

        #region Cutom Classes

        /// <summary>
        /// Named grid column indexes. RowDataBound uses the literal indexes 2 and 5, which equal
        /// isChecked and SupplierBankDetail.
        /// </summary>
        private class eColumn
        {
            public const int isChecked = 2;
            public const int SupplierBankDetail = 5;
            public const int SupplierTotal = 7;
        }

        /// <summary>
        /// One bank account of a supplier. LoadSuppliers sets isValid when both IBAN and SWIFT are
        /// non-empty, and RowDataBound only enables a supplier's checkbox when its selected detail
        /// is valid.
        /// </summary>
        public class cBankDetail
        {
            public int BankDetailID { get; set; }
            public string BankDetailDesignation { get; set; }
            public string IBAN;
            public string SWIFT;
            public bool isValid;

        }

        /// <summary>
        /// Row state for one supplier, kept in session between postbacks. Its own CheckBox control
        /// holds the selection: Checked means the supplier is chosen, and Enabled means it can be
        /// chosen.
        /// </summary>
        public class cSupplier
        {
            public int? SupplierID;
            public int SupplierCode;
            public string SupplierName;
            public string SupplierAddress;
            public string SupplierZipCode;
            public string SupplierLocation;
            public int SupplierCountryID;
            public string SupplierCurrency;
            public decimal SupplierTotal;
            public string SupplierAdditionalInformation;
            /// <summary>
            /// Created once per supplier and re-added to the grid row on every bind, so its Checked
            /// and Enabled values persist in session and are what GenerateSEPAFileThread filters
            /// on.
            /// </summary>
            public CheckBox cbSelectSupplier;
            /// <summary>
            /// Bank detail used in the file. It starts as the first detail the query returns and is
            /// changed by lbChangeBankDetail_Command when the dropdown changes.
            /// </summary>
            public int SupplierSelectedBankDetailID;
            public List<cBankDetail> SupplierBankDetailList = new List<cBankDetail>();
            /// <summary>
            /// True when the supplier matched the grid's last filter expression. It is ignored
            /// while the all-filtered session flag is true.
            /// </summary>
            public bool Filtered;
            /// <summary>
            /// The ID gives each checkbox a distinct control ID, e.g. supplier 42 gets
            /// "cbSelectSupplier_42". LoadSuppliers passes Convert.ToInt32(SupplierID), which is 0
            /// for a null ID.
            /// </summary>
            public cSupplier(int ID, bool isChecked)
            {
                cbSelectSupplier = new CheckBox();
                cbSelectSupplier.ID = string.Format("cbSelectSupplier_{0}", ID);
                cbSelectSupplier.Checked = isChecked;
            }
        }
        #endregion
        #region properties
        public override string PageOptionID { get { return "utilsGenerateSEPAFileTotalBySupplierList"; } }
        /// <summary>
        /// Working list for this request. LoadSuppliers either fills it and stores this same
        /// instance in session, or replaces it with the session instance, so changes made to its
        /// items persist without being stored again.
        /// </summary>
        public List<cSupplier> listSuppliers = new List<cSupplier>();


        /// <summary>
        /// Named as the data source in InitList ("GetSuppliers"), so the grid reads rows through
        /// this property. After the first load, LoadSuppliers just returns the session-cached list.
        /// </summary>
        public List<cSupplier> GetSuppliers
        {
            get
            {
                LoadSuppliers();
                return listSuppliers;
            }
        }

        #endregion
        #region privates

        #region Methods
        /// <summary>
        /// Builds the list only when the cache is empty. Each TotalBySupplierList entry is copied
        /// into a new cSupplier with an unchecked box, its total is formatted by currency, and its
        /// bank details are attached. If neither session entry exists, listSuppliers stays empty.
        /// </summary>
        private void LoadSuppliers()
        {
            if (Session[SESSION_NAME_SUPPLIER_LIST] == null)
            {
                if (Session["TotalBySupplierList"] != null)
                {
                    List<cSupplier> listSuppliersTmp = (List<cSupplier>)Session["TotalBySupplierList"];
                    foreach (cSupplier supTmp in listSuppliersTmp)
                    {
                        // SupplierTotal is left out of this initializer and is only set below when
                        // the currency code is found; otherwise the total stays 0.
                        cSupplier supplier = new cSupplier(Convert.ToInt32(supTmp.SupplierID), false)
                        {
                            SupplierID = supTmp.SupplierID,
                            SupplierCode = supTmp.SupplierCode,
                            SupplierName = supTmp.SupplierName,
                            SupplierAddress = supTmp.SupplierAddress,
                            SupplierLocation = supTmp.SupplierLocation,
                            SupplierZipCode = supTmp.SupplierZipCode,
                            SupplierCountryID = supTmp.SupplierCountryID,
                            SupplierCurrency = supTmp.SupplierCurrency,
                            SupplierAdditionalInformation = supTmp.SupplierAdditionalInformation,
                            Filtered = supTmp.Filtered
                        };
                        var currency = from c in CompanyDatabase.Currencies where c.CurrencyCode == supplier.SupplierCurrency select c;
                        if (currency.Any())
                            supplier.SupplierTotal = Convert.ToDecimal(supTmp.SupplierTotal.ToString(Global.GetValueStringFormat(currency.First().DocumentDecimals, true)));
                        // ToList materializes the details so isValid can be set on each object
                        // before it joins the supplier's list.
                        var bankDetails = (from ebd in CompanyDatabase.EntityBankDetails
                                           where ebd.EntityID == supplier.SupplierID
                                           select new cBankDetail() { BankDetailID = ebd.ID, BankDetailDesignation = ebd.Designation, IBAN = ebd.IBAN, SWIFT = ebd.SWIFT }).ToList();
                        if (bankDetails.Any())
                        {
                            // The flag makes the first detail in query order the default
                            // selection; later details are only added to the list.
                            bool seleccionarBancoPrincipal = true;
                            foreach (cBankDetail bdl in bankDetails)
                            {
                                if (seleccionarBancoPrincipal)
                                    supplier.SupplierSelectedBankDetailID = bdl.BankDetailID;
                                seleccionarBancoPrincipal = false;
                                // A null or empty string marks IBAN or SWIFT as missing.
                                if (!string.IsNullOrEmpty(bdl.IBAN) && !string.IsNullOrEmpty(bdl.SWIFT))
                                    bdl.isValid = true;
                                else
                                    bdl.isValid = false;
                                supplier.SupplierBankDetailList.Add(bdl);
                            }
                        }
                        listSuppliers.Add(supplier);
                    }
                    // Stored only inside this branch, so when TotalBySupplierList is absent
                    // nothing is cached and the next call tries again.
                    Session[SESSION_NAME_SUPPLIER_LIST] = listSuppliers;
                }
            }
            else
                listSuppliers = (List<cSupplier>)Session[SESSION_NAME_SUPPLIER_LIST];
        }

        XMLTools xmlTools = new XMLTools();


        #endregion

        #endregion
        #region events
        #region page events
        /// <summary>
        /// Runs on every request, so event hooks and the client script are set up again each time.
        /// LoadSuppliers runs here, after the first-request cache reset, so listSuppliers is
        /// populated before postback events and data binding use it.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            wucFileList1.OnGetFilterParameters += wucFileList1_GetFilterParameters;
            wucFileList1.GridFixedHeight = Unit.Pixel(230);
            // Ties the progress box script to the confirmation link button, to be started by the
            // "ButtonYes" answer of the message box that Confirm shows.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbGenerateSEPAFileAskConfirmation.ID, "ButtonYes");
            base.OnInit(e);
            if (!IsPostBack)
            {
                // Clearing the cache on the first request forces LoadSuppliers to rebuild from
                // TotalBySupplierList, which drops ticks from any earlier visit; the filter flag
                // is also reset to "no filter".
                Session.Remove(SESSION_NAME_SUPPLIER_LIST);
                Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED] = true;
                wucFileList1.AddExtraButton(Resource.GetString("GenerateSEPAFileCheckAll"), "CheckAll", new Unit(120), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("GenerateSEPAFileUncheckAll"), "UncheckAll", new Unit(120), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("ButtonConfirm"), "Confirm", new Unit(70), 0, wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("ButtonCancel"), "Cancel", new Unit(70), 0, wucFileList.eExtraButtonAlign.Right);
            }
            LoadSuppliers();
            // Client function called by each bank dropdown. It writes "supplierID|bankDetailID"
            // into hiddenContent and posts back through lbChangeBankDetail. For example, supplier
            // 42 choosing detail 7 sends "42|7", which lbChangeBankDetail_Command parses.
            string SelectedADifferentBankDetailFunction = @"function SelectedADifferentBankDetail(ddlSupplierBankDetailObj, ID)
{
   var selectedBankDetail=ddlSupplierBankDetailObj.options[ddlSupplierBankDetailObj.selectedIndex].value;
   document.getElementById('hiddenContent').value=ID+'|'+selectedBankDetail;
" + string.Format("   {0};\n", (this.Page.ClientScript.GetPostBackEventReference(lbChangeBankDetail, ""))) + "}\n";
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSSelectedADifferentStatus", SelectedADifferentBankDetailFunction, true);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // This column has no bound data; HasCustomContent lets RowDataBound place the
                // supplier's CheckBox into its cell.
                cListField checkColumn = new cListField()
                {
                    HeaderText = "",
                    DataField = "isChecked",
                    Sortable = false,
                    Visible = true,
                    CellDrawEvent = false,
                    FieldType = typeof(System.Int32),
                    Bounded = false,
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = Unit.Pixel(20),
                    HasCustomContent = true
                };
                wucFileList1.AddField(new cListField() { DataField = "SupplierID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField(checkColumn);
                wucFileList1.AddField("SupplierCode", Resource.GetString("GenerateSEPAFileDocumentEntity"), true, Unit.Pixel(50), HorizontalAlign.Right, "", "", true, typeof(Int32), true);
                wucFileList1.AddField("SupplierName", Resource.GetString("GenerateSEPAFileDocumentEntityName"), true, Unit.Pixel(240), HorizontalAlign.Left, "", "", true, typeof(string), true);
                // RowDataBound replaces this cell's text with the dropdown HTML. ClickEvent is
                // false so that using the dropdown does not raise a row Select, which would toggle
                // the checkbox.
                wucFileList1.AddField("SupplierSelectedBankDetailID", Resource.GetString("GenerateSEPAFileBankDetail"), false, Unit.Pixel(155), HorizontalAlign.Left, "", "", true, typeof(Int32), false).ClickEvent = false;
                wucFileList1.AddField("SupplierCurrency", Resource.GetString("GenerateSEPAFileDocumentEntityName"), true, Unit.Pixel(240), HorizontalAlign.Left, "", "", false, typeof(string), false);
                wucFileList1.AddField("SupplierTotal", Resource.GetString("GenerateSEPAFileDocumentTotal"), true, Unit.Pixel(100), HorizontalAlign.Right, "", "", true, typeof(double), false);
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Binds the grid to GetSuppliers. The ItemID that Select commands deliver is
                // compared with SupplierID in wucFileList1_ControlCommand.
                wucFileList1.InitList("GetSuppliers", "SupplierCode", "SupplierID", false, false, false, null, 10, Unit.Percentage(100));
            }
            base.OverrideFormKeyEscape(Window.GetCloseScript());
            // Attached on every request, because event subscriptions are not kept between requests
            // and rows are bound on postbacks too.
            wucFileList1.OnRowDataBound += RowDataBound;
        }
        /// <summary>
        /// For each bound row, finds the supplier by SupplierID, decides whether its checkbox may
        /// be used, places the checkbox, and renders the bank-detail cell as a dropdown or as a
        /// warning.
        /// </summary>
        void RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // SingleOrDefault throws if two suppliers share an ID. The int? and uint comparison is
            // done as a lifted long comparison.
            cSupplier supplier = listSuppliers.Where(lr => lr.SupplierID == System.Convert.ToUInt32(System.Web.UI.DataBinder.Eval(e.Row.DataItem, "SupplierID"))).SingleOrDefault();
            // A supplier with no bank details, or whose selected detail is invalid, gets a
            // disabled, unchecked box. Because this runs at every bind, choosing an invalid detail
            // clears an earlier tick on the next refresh.
            if (!supplier.SupplierBankDetailList.Any())
            {
                supplier.cbSelectSupplier.Enabled = false;
                supplier.cbSelectSupplier.Checked = false;
            }
            else 
            if (!supplier.SupplierBankDetailList.Where(sbd => sbd.BankDetailID == supplier.SupplierSelectedBankDetailID &&
                                sbd.isValid).Any())
            {
                supplier.cbSelectSupplier.Enabled = false;
                supplier.cbSelectSupplier.Checked = false;
            }
            else
                supplier.cbSelectSupplier.Enabled = true;
            // The same CheckBox instance from session is added on every bind, which keeps its
            // state. Index 2 equals eColumn.isChecked.
            e.Row.Cells[2].Controls.Add(supplier.cbSelectSupplier);
            string selectSupplierOptions = "";
            string strSelectSupplier = "";
            if (supplier.SupplierBankDetailList.Any())
            {
                foreach (cBankDetail bdl in supplier.SupplierBankDetailList)
                {
                    string invalidMessage = "";
                    if (!bdl.isValid)
                    {
                        invalidMessage = " (" + Resource.GetString("GenerateSEPAFileInvalidBankDetail") + ")";
                    }
                    // One option per detail: the HTML-encoded designation, the invalid marker when
                    // IBAN or SWIFT is missing, and selected='true' for the current choice. For
                    // example, an invalid selected detail 7 named "Main" gives value='7' with
                    // selected='true' and text "Main (…)".
                    selectSupplierOptions += string.Format("   <option value='{1}'{2}>{0}</option>\n",
                        ((bdl.isValid ? HttpUtility.HtmlEncode(bdl.BankDetailDesignation) : HttpUtility.HtmlEncode(bdl.BankDetailDesignation) + invalidMessage)),
                        bdl.BankDetailID,
                        ((bdl.BankDetailID == supplier.SupplierSelectedBankDetailID) ? " selected='true'" : ""));
                }
                // The onchange handler passes this supplier's ID to SelectedADifferentBankDetail
                // together with the chosen option value. Index 5 equals
                // eColumn.SupplierBankDetail.
                strSelectSupplier = string.Format(string.Format("<select class='cFormDropDown' style='width:100%' onchange='SelectedADifferentBankDetail(this,{0})'>\n", supplier.SupplierID) + selectSupplierOptions + "</select>\n");
                e.Row.Cells[5].Text = strSelectSupplier;
            }
            else
            {
                // Without any bank details, the cell shows a warning icon and a message instead of
                // a dropdown; the checkbox was already disabled above.
                string strNoBankDetails = string.Format("<img src='{0}warningSmall.png' align='absmiddle'/>&nbsp;{1}",
                                                        ((WebUIBasePage)(Page)).CurrentSession.Style.ImagesPath,
                                                        Resource.GetString("GenerateSEPAFileNoBankDetailsMessage"));
                e.Row.Cells[5].Text = strNoBankDetails;

            }
        }
        /// <summary>
        /// Handles grid commands. Select toggles one supplier; the extra buttons check or uncheck
        /// all visible suppliers, cancel back to GenerateSEPAFile, or ask for confirmation. Every
        /// path ends by refreshing the grid and returning true.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            bool AllSuppliersFiltered = true;
            if (Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED] != null)
                AllSuppliersFiltered = (bool)Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED];
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                        // Only enabled boxes toggle, so row clicks cannot select a supplier
                        // without a valid selected bank detail.
                        foreach (cSupplier supplier in listSuppliers.Where(
                            lr => lr.SupplierID == System.Convert.ToInt32(ItemID)))
                        {
                            if (supplier.cbSelectSupplier.Enabled)
                                supplier.cbSelectSupplier.Checked = !supplier.cbSelectSupplier.Checked;
                        }
                    break;
                case wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "CheckAll")
                    {
                        // Visible means Filtered, or no filter active. Disabled boxes are skipped,
                        // so Check All never ticks an ineligible supplier.
                        foreach (cSupplier supplier in listSuppliers.Where(ls => ls.Filtered || AllSuppliersFiltered == true))
                            if (supplier.cbSelectSupplier.Enabled)
                                supplier.cbSelectSupplier.Checked = true;
                    }
                    else
                    if (ItemID == "UncheckAll")
                    {
                        foreach (cSupplier supplier in listSuppliers.Where(ls => ls.Filtered || AllSuppliersFiltered == true))
                            if (supplier.cbSelectSupplier.Enabled)
                                supplier.cbSelectSupplier.Checked = false;
                    }
                    else
                    if (ItemID == "Cancel")
                    {
                        Window.Close();
                        // Closes this window and reopens the GenerateSEPAFile page with
                        // reopened=True; the bool true concatenates as "True".
                        Window.Open("utilsGenerateSEPAFile", string.Format(Resource.GetString("GenerateSEPAFileWindowTitle")), CurrentSession.Path.HTTP.LanriVik + "GenerateSEPAFile.aspx?reopened=" + true, 870, 380, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }
                    else
                    if (ItemID == "Confirm")
                    {
                        // Requires at least one ticked, visible supplier before asking for
                        // confirmation. GenerateSEPAFileThread evaluates the same condition again
                        // before writing.
                        if (!listSuppliers.Where(ls => ls.cbSelectSupplier.Checked == true && (ls.Filtered || AllSuppliersFiltered == true)).Any())
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("GenerateSEPAFileSuppliersNoneSelected"));
                        }
                        else
                            MessageBox.Show(this, "UtilsGenerateSEPAFile", "", Resource.GetString("GenerateSEPAFileConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, ProgressBox.GetMessageBoxProgressScript(Page, lbGenerateSEPAFileAskConfirmation.ClientID));
                    }
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Refresh after every command so the changed checkbox states are drawn.
            wucFileList1.UpdateFileList(false);
            return true;
        }
        /// <summary>
        /// Parses the "supplierID|bankDetailID" pair written by the client script and stores the
        /// new choice. The refresh then re-runs RowDataBound, which enables or disables the box for
        /// the new detail.
        /// </summary>
        protected void lbChangeBankDetail_Command(object sender, CommandEventArgs e)
        {
            string[] param = hiddenContent.Value.Split('|');
            int supplierID = System.Convert.ToInt32(param[0]);
            int bankDetailID = System.Convert.ToInt32(param[1]);
            listSuppliers.Where(
                lr => lr.SupplierID == supplierID).SingleOrDefault().SupplierSelectedBankDetailID = bankDetailID;
            wucFileList1.UpdateFileList(false);
        }

        #endregion
        #endregion

        #region Events

        /// <summary>
        /// Keeps the request in a field before starting the thread, because the worker passes it to
        /// GetFormatedException when logging exceptions.
        /// </summary>
        protected void lbGenerateSEPAFileAskConfirmation_Click(object sender, EventArgs e)
        {
            PageRequest = Request;
            Global.CallMethodInANewThread(new ThreadStart(GenerateSEPAFileThread));
        }

        HttpRequest PageRequest;
        /// <summary>
        /// Runs off the request thread. It ensures the export directory exists, checks the company
        /// IBAN and SWIFT for XML, writes the ticked, visible suppliers, validates XML against the
        /// schema, marks earlier log rows with the same filename unavailable, inserts a new log
        /// row, and ends the progress box.
        /// </summary>
        private void GenerateSEPAFileThread()
        {
            bool AllSuppliersFiltered = true;
            if (Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED] != null)
                AllSuppliersFiltered = (bool)Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED];
            string Message = "";
            string ErrorMessage = "";
            bool FileGeneratedSuccessfuly = true;
            // Working date used for CreDtTm and ReqdExctnDt in the XML; OSDateTime in the log
            // keeps the server clock instead.
            DateTime Now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            SEPAExportLog SEPAExportLog = new SEPAExportLog()
            {
                OSDateTime = DateTime.Now,
                ApplicationDate = Now,
                UserAccountID = CurrentSession.UserAccount.ID,
                TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID,
                IsFileAvailable = false,
                ExportResult = (byte)eSEPAExportResult.Undefined
            };
            // Evaluated once up front. If it is false, no file is written and the progress box
            // ends through EndWithError with whatever ErrorMessage holds.
            bool atLeastOneSupplierIsSelected = listSuppliers.Where(ls => ls.cbSelectSupplier.Checked == true && (ls.Filtered || AllSuppliersFiltered == true)).Any();

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("GenerateSEPAFileProgressBoxCheckDirectories"), true, true);
            try
            {
                // Failure to create the export directory logs a fatal event, links it to the log
                // row, and blocks writing through FileGeneratedSuccessfuly.
                string SEPAFilePath = PathTools.GetDynamicContentDiskPath(Web.PathTools.eContentType.Exports, CurrentSession.Company.Number);
                if (!Directory.Exists(SEPAFilePath))
                {
                    Directory.CreateDirectory(SEPAFilePath);
                }
            }
            catch (Exception e)
            {
                ErrorMessage = Resource.GetString("GenerateSEPAFileErrorCreatingDirectory");
                FileGeneratedSuccessfuly = false;
                SEPAExportLog.ExportResult = (byte)eSEPAExportResult.ErrorCreatingExportDirectory;
                DorneTia.EventLog evl = LogTools.Add(Web.LogTools.eType.FatalError, Resource.GetString("GenerateSEPAFileErrorSubject"), Global.GetFormatedException(e, PageRequest));
                if (evl != null)
                    SEPAExportLog.EventLogID = evl.ID;
            }
            // XML needs the company IBAN and SWIFT for DbtrAcct and DbtrAgt. If either is missing,
            // writing is blocked without setting a specific ExportResult.
            if (CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.XML)
            {
                if(string.IsNullOrEmpty(CurrentSession.Company.IBAN) || string.IsNullOrEmpty(CurrentSession.Company.SWIFT))
                {
                    ErrorMessage = Resource.GetString("GenerateSEPAFileErrorCompanyIBANORSWIFTNotDefined");
                    FileGeneratedSuccessfuly = false;
                }
            }
            // Name made of the application name, "SEPA", terminal code and user ID, with an
            // extension chosen by format. For example, terminal "T1" and user 5 give
            // "<app>_SEPA_T15.xml". The same terminal and user reuse the name, and StreamWriter
            // with append false overwrites the earlier file.
            string sepaFilename = string.Format("{0}_{1}_{2}{3}.{4}", 
                Resource.GetString("ApplicationName"),
                "SEPA",
                CurrentSession.TerminalConfiguration.Code,
                CurrentSession.UserAccount.ID,
                (CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.XML) ? "xml" : "txt");
            SEPAExportLog.Filename = sepaFilename;
            string sepaFilePath = PathTools.GetDynamicContentDiskPath(Web.PathTools.eContentType.Exports, CurrentSession.Company.Number, sepaFilename);
            if (FileGeneratedSuccessfuly && atLeastOneSupplierIsSelected)
            {
                try
                {
                    StringBuilder InitialContent = new StringBuilder();
                    long sepaCount = 0;
                    decimal sepaTotal = 0;
                    //set encoding according to the file type
                    System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                    // PS2 text uses Encoding.Default, the system code page; XML keeps UTF-8 to
                    // match its declaration.
                    if (CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.PS2)
                        encoding = System.Text.Encoding.Default;
                    using (StreamWriter writer = new StreamWriter(sepaFilePath, false, encoding))
                    {
                        // Same filter as the Confirm check: ticked, and either Filtered or no
                        // filter active.
                        foreach (cSupplier supplier in listSuppliers.Where(ls => ls.cbSelectSupplier.Checked == true && (ls.Filtered || AllSuppliersFiltered == true)))
                        {
                            // Eligible boxes only exist when this detail is present and valid, as
                            // RowDataBound checks before enabling them.
                            cBankDetail selectedBankdetail = supplier.SupplierBankDetailList.Where(sbdl => sbdl.BankDetailID == supplier.SupplierSelectedBankDetailID).SingleOrDefault();
                            if (CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.PS2)
                            {
                                // PS2 record of six tab-separated fields: IBAN, name fixed to 27
                                // characters, SWIFT, total as ToString in the current culture,
                                // name fixed to 21, and additional information fixed to 140.
                                writer.Write(selectedBankdetail.IBAN + "\t");
                                writer.Write(LimitStringCharacters(supplier.SupplierName, 27) + "\t");
                                writer.Write(selectedBankdetail.SWIFT + "\t");
                                writer.Write(supplier.SupplierTotal.ToString() + "\t");
                                writer.Write(LimitStringCharacters(supplier.SupplierName, 21) + "\t");
                                writer.Write(LimitStringCharacters(supplier.SupplierAdditionalInformation ?? "", 140));
                                // A newline follows each record except when the supplier is the
                                // final entry of listSuppliers.
                                cSupplier lastSupplier = listSuppliers.LastOrDefault();
                                if (supplier != lastSupplier) writer.WriteLine("");

                            }
                            else  //xml file
                            {
                                // Transactions are collected in InitialContent during the loop,
                                // because the group header written later needs the final count and
                                // control sum.
                                InitialContent.AppendLine("            <CdtTrfTxInf>");
                                InitialContent.AppendLine("                <PmtId>");
                                InitialContent.AppendLine("                    <EndToEndId>NOTPROVIDED</EndToEndId>");
                                InitialContent.AppendLine("                </PmtId>");
                                InitialContent.AppendLine("                <Amt>");
                                // The amount is formatted by ConvertDecimalToXML, with the
                                // supplier's currency code as the Ccy attribute.
                                InitialContent.AppendLine(String.Format("                   <InstdAmt Ccy=\"{0}\">{1}</InstdAmt>", supplier.SupplierCurrency, xmlTools.ConvertDecimalToXML(supplier.SupplierTotal)));
                                InitialContent.AppendLine("                </Amt>");
                                InitialContent.AppendLine("                <CdtrAgt>");
                                InitialContent.AppendLine("                    <FinInstnId>");
                                // Spaces are removed and the code is upper-cased, so a stored
                                // "abcd pt pl" becomes "ABCDPTPL".
                                InitialContent.AppendLine("                        <BIC>" + selectedBankdetail.SWIFT.Replace(" ", "").ToUpper() + "</BIC>");
                                InitialContent.AppendLine("                    </FinInstnId>");
                                InitialContent.AppendLine("                </CdtrAgt>");
                                InitialContent.AppendLine("                <Cdtr>");
                                InitialContent.AppendLine("                    <Nm>" + xmlTools.GetSafeContent(supplier.SupplierName, 70) + "</Nm>");
                                InitialContent.AppendLine("                    <PstlAdr>");
                                // With the empty default, an unknown country ID yields an empty
                                // Ctry element.
                                InitialContent.AppendLine("                        <Ctry>" + GetCountryCodeFromID(supplier.SupplierCountryID, "") + "</Ctry>");
                                InitialContent.AppendLine("                        <AdrLine>" + xmlTools.GetSafeContent(supplier.SupplierAddress, 70) + "</AdrLine>");
                                InitialContent.AppendLine("                        <AdrLine>" + xmlTools.GetSafeContent(supplier.SupplierZipCode, 70) + "</AdrLine>");
                                InitialContent.AppendLine("                        <AdrLine>" + xmlTools.GetSafeContent(supplier.SupplierLocation, 70) + "</AdrLine>");
                                InitialContent.AppendLine("                    </PstlAdr>");
                                InitialContent.AppendLine("                </Cdtr>");
                                InitialContent.AppendLine("                <CdtrAcct>");
                                InitialContent.AppendLine("                    <Id>");
                                InitialContent.AppendLine("                        <IBAN>" + selectedBankdetail.IBAN.Replace(" ", "").ToUpper() + "</IBAN>");
                                InitialContent.AppendLine("                    </Id>");
                                InitialContent.AppendLine("                </CdtrAcct>");
                                InitialContent.AppendLine("                <RmtInf>");
                                // Remittance text is split into Ustrd elements of at most 140
                                // characters each by SplitStringContent; see that method for the
                                // wrapping rule.
                                InitialContent.AppendLine("                    " + SplitStringContent(xmlTools.GetSafeContent(supplier.SupplierAdditionalInformation), 140, "<Ustrd>", "</Ustrd>"));
                                InitialContent.AppendLine("                </RmtInf>");
                                InitialContent.AppendLine("            </CdtTrfTxInf>");
                            }
                            // Running totals that become NbOfTxs and CtrlSum in both the GrpHdr
                            // and PmtInf sections.
                            sepaTotal += supplier.SupplierTotal;
                            sepaCount++;
                        }

                        // Header and closing tags are built after the loop, and the whole document
                        // is written at once as header + transactions + closing.
                        if (CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.XML)
                        {
                            StringBuilder genericContent = new StringBuilder();
                            genericContent.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                            genericContent.AppendLine("<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:pain.001.001.03\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
                            genericContent.AppendLine("    <CstmrCdtTrfInitn>");
                            genericContent.AppendLine("        <GrpHdr>");
                            // The filename doubles as the message ID and, below, as the payment
                            // information ID.
                            genericContent.AppendLine("            <MsgId>" + sepaFilename + "</MsgId>");
                            genericContent.AppendLine("            <CreDtTm>" + xmlTools.ConvertDateTimeToXML(Now) + "</CreDtTm>");
                            genericContent.AppendLine("            <NbOfTxs>" + sepaCount.ToString() + "</NbOfTxs>");
                            genericContent.AppendLine("            <CtrlSum>" + xmlTools.ConvertDecimalToXML(sepaTotal) + "</CtrlSum>");
                            genericContent.AppendLine("            <InitgPty>");
                            genericContent.AppendLine("                <Nm>" + xmlTools.GetSafeContent(CurrentSession.Company.ComercialDesignation, 70) + "</Nm>");
                            genericContent.AppendLine("                <Id>");
                            genericContent.AppendLine("                    <PrvtId>");
                            genericContent.AppendLine("                        <Othr>");
                            genericContent.AppendLine("                            <Id>" + GetCorrectTaxPayerID(CurrentSession.Company.TaxPayerID) + "</Id>");
                            genericContent.AppendLine("                        </Othr>");
                            genericContent.AppendLine("                    </PrvtId>");
                            genericContent.AppendLine("                </Id>");
                            genericContent.AppendLine("            </InitgPty>");
                            genericContent.AppendLine("        </GrpHdr>");
                            genericContent.AppendLine("        <PmtInf>");
                            genericContent.AppendLine("            <PmtInfId>" + sepaFilename + "</PmtInfId>");
                            genericContent.AppendLine("            <PmtMtd>TRF</PmtMtd>");
                            genericContent.AppendLine("            <NbOfTxs>" + sepaCount.ToString() + "</NbOfTxs>");
                            genericContent.AppendLine("            <CtrlSum>" + xmlTools.ConvertDecimalToXML(sepaTotal) + "</CtrlSum>");
                            genericContent.AppendLine("            <PmtTpInf>");
                            genericContent.AppendLine("                <CtgyPurp>");
                            genericContent.AppendLine("                    <Cd>SUPP</Cd>");
                            genericContent.AppendLine("                </CtgyPurp>");
                            genericContent.AppendLine("            </PmtTpInf>");
                            genericContent.AppendLine("            <ReqdExctnDt>" + xmlTools.ConvertDateToXML(Now) + "</ReqdExctnDt>");
                            genericContent.AppendLine("            <Dbtr>");
                            genericContent.AppendLine("                <Nm>" + xmlTools.GetSafeContent(CurrentSession.Company.ComercialDesignation, 70) + "</Nm>");
                            genericContent.AppendLine("                <PstlAdr>");
                            genericContent.AppendLine("                    <Ctry>" + GetCountryCodeFromID(CurrentSession.Company.CountryID, "") + "</Ctry>");
                            genericContent.AppendLine("                    <AdrLine>" + xmlTools.GetSafeContent(CurrentSession.Company.Address, 70) + "</AdrLine>");
                            genericContent.AppendLine("                    <AdrLine>" + xmlTools.GetSafeContent(CurrentSession.Company.Location, 70) + "</AdrLine>");
                            genericContent.AppendLine("                    <AdrLine>" + xmlTools.GetSafeContent(CurrentSession.Company.ZipCode, 70) + "</AdrLine>");
                            genericContent.AppendLine("                </PstlAdr>");
                            genericContent.AppendLine("            </Dbtr>");
                            genericContent.AppendLine("            <DbtrAcct>");
                            genericContent.AppendLine("                <Id>");
                            genericContent.AppendLine("                    <IBAN>" + CurrentSession.Company.IBAN.Replace(" ", "").ToUpper() + "</IBAN>");
                            genericContent.AppendLine("                </Id>");
                            genericContent.AppendLine("            </DbtrAcct>");
                            genericContent.AppendLine("            <DbtrAgt>");
                            genericContent.AppendLine("                <FinInstnId>");
                            genericContent.AppendLine("                    <BIC>" + CurrentSession.Company.SWIFT.Replace(" ", "").ToUpper() + "</BIC>");
                            genericContent.AppendLine("                </FinInstnId>");
                            genericContent.AppendLine("            </DbtrAgt>");

                            StringBuilder FinalContent = new StringBuilder();
                            FinalContent.AppendLine("        </PmtInf>");
                            FinalContent.AppendLine("    </CstmrCdtTrfInitn>");
                            FinalContent.AppendLine("</Document>");
                            writer.Write(genericContent.ToString() + InitialContent.ToString() + FinalContent.ToString());
                        }
                    }
                    //operações a efetuar nos ficheiros
                    if (FileGeneratedSuccessfuly == true && CurrentSession.Company.SEPAFileFormat == (byte)eSEPAFileFormat.XML)
                    {
                        DorneTia.EventLog evl;
                        // Runs after the using block has disposed the writer, so the file is
                        // flushed and closed before the validator reads it.
                        FileGeneratedSuccessfuly = ValidateXML(sepaFilePath, out ErrorMessage, out evl);
                        if (evl != null)
                            SEPAExportLog.EventLogID = evl.ID;
                        if (FileGeneratedSuccessfuly == false) SEPAExportLog.ExportResult = (byte)eSEPAExportResult.ErrorValidatingAgainstSchema;
                    }

                    //if all is well
                    if (FileGeneratedSuccessfuly == true)
                    {
                        // The link points to the download page with the SEPA type and the
                        // URL-encoded filename, opening in a named target window.
                        SEPAExportLog.IsFileAvailable = true;
                        Message = string.Format("<a href='{0}' target='GeneratedSEPAFile'><img src='{2}download.png' border='0' align='absmiddle'/>{1}</a>",
                            CurrentSession.Path.HTTP.DownloadPage + "?type=" + (byte)eDownloadType.SEPA + "&filename=" + Page.Server.UrlEncode(sepaFilename),
                            sepaFilename, CurrentSession.Style.ImagesPath);
                    }
                }
                catch (Exception e)
                {
                    // Any exception while writing or validating sets the Exception result, logs a
                    // fatal event, and links that event to the log row.
                    ErrorMessage = Resource.GetString("GenerateSEPAFileErrorException");
                    FileGeneratedSuccessfuly = false;
                    SEPAExportLog.ExportResult = (byte)eSEPAExportResult.Exception;
                    DorneTia.EventLog evl = LogTools.Add(Web.LogTools.eType.FatalError, Resource.GetString("GenerateSEPAFileErrorSubject"), Global.GetFormatedException(e, PageRequest));
                    if (evl != null)
                        SEPAExportLog.EventLogID = evl.ID;
                }
            }
            //desativar file list
            var sel = from selitem in CompanyDatabase.SEPAExportLogs
                      where selitem.Filename == SEPAExportLog.Filename &
                                                      selitem.IsFileAvailable == true
                      select selitem;
            // Runs whether or not this attempt succeeded, so earlier log rows for the same
            // filename stop offering a download; the new row below carries the current
            // availability.
            if (sel.Any())
            {
                foreach (var item in sel)
                    item.IsFileAvailable = false;
                CompanyDatabase.SubmitChanges();
            }
            // AllOk is set only when both conditions hold; otherwise the result keeps any error
            // code set earlier or stays Undefined, for example when nothing was ticked.
            if (FileGeneratedSuccessfuly == true && atLeastOneSupplierIsSelected == true)
                SEPAExportLog.ExportResult = (byte)eSEPAExportResult.AllOk;
            // One log row is inserted per attempt, successful or not.
            CompanyDatabase.SEPAExportLogs.InsertOnSubmit(SEPAExportLog);
            CompanyDatabase.SubmitChanges();
            if ((FileGeneratedSuccessfuly == true & atLeastOneSupplierIsSelected == true))
                ProgressBox.End(Page, Resource.GetString("GenerateSEPAFileFileGeneratedSucessfully"), Message).ShowExtendedAutomatically = true;
            else
                ProgressBox.EndWithError(Page, ErrorMessage, "");
        }



        /// <summary>
        /// Returns text of exactly Size characters, cutting or right-padding with spaces. For
        /// example, "ACME" with size 6 becomes "ACME  ", and "ABCDEFGHIJ" with size 6 becomes
        /// "ABCDEF".
        /// </summary>
        string LimitStringCharacters(string Text, int Size)
        {
            string strLimitedStringCharacters = Text;
            if (strLimitedStringCharacters.Length > Size)
            {
                strLimitedStringCharacters = strLimitedStringCharacters.Substring(0, Size);
            }
            else if (strLimitedStringCharacters.Length < Size)
            {
                strLimitedStringCharacters = strLimitedStringCharacters.PadRight(Size);
            }
            return strLimitedStringCharacters;
        }
        /// <summary>
        /// Validates the written file against the SEPA XSD and the pain.001.001.03 namespace. On
        /// failure it logs a warning holding the collected validation errors, or the last exception
        /// when there are none, and returns false with a generic user message and the log entry.
        /// </summary>
        private bool ValidateXML(string XMLFilename, out string ErrorMessage, out DorneTia.EventLog EventLog)
        {
            ErrorMessage = "";
            EventLog = null;
            if (xmlTools.Validate(eXMLValidationContentType.XMLFilename, XMLFilename, Global.Path.Disk.XSD.SEPA, false, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03") == false)
            {
                string ErrorDescription = Resource.GetFormatedString("ErrorValidatingXML", XMLFilename);
                string ErrorContent = "";
                if (xmlTools.listLastValidationErrors.Count > 0)
                    ErrorContent = string.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray());
                else if (xmlTools.LastException != null)
                    ErrorContent = Global.GetFormatedException(xmlTools.LastException);
                EventLog = LogTools.Add(Web.LogTools.eType.Warning, ErrorDescription, ErrorContent);
                ErrorMessage = Resource.GetString("ExportSEPAErrorValidatingXML");
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Grid filter callback. It clears every Filtered mark, then runs the where text as a
        /// Dynamic LINQ predicate over listSuppliers and marks the matches. Empty text means no
        /// filter, so every supplier counts as visible again.
        /// </summary>
        private void wucFileList1_GetFilterParameters(string where)
        {
            SetSuppliersAsNotFiltered();
            if (where != "")
            {
                foreach (cSupplier supplier in listSuppliers.AsQueryable().Where(where))
                    supplier.Filtered = true;
                Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED] = false;
            }
            else
                Session[SESSION_NAME_ALL_SUPPLIERS_FILTERED] = true;
        }
        private void SetSuppliersAsNotFiltered()
        {
            foreach (cSupplier supplier in listSuppliers)
            {
                supplier.Filtered = false;
            }
        }

        //<summary>retira os caracteres em branco, e coloca maísculas</summary>
        string GetCorrectTaxPayerID(string taxPayerID)
        {
            // Used for the initiating party ID in the XML group header.
            return taxPayerID.Replace(" ", "").ToUpper();
        }

        /// <summary>
        /// Returns the Code of the country with this ID. A null ID, or an ID with no matching row,
        /// returns DefaultCountryCode.
        /// </summary>
        private string GetCountryCodeFromID(int? CountryID, string DefaultCountryCode)
        {
            if (CountryID != null)
            {
                var c = from country in CompanyDatabase.Countries
                        where country.ID == CountryID
                        select country;
                if (c.Any())
                    return c.First().Code;
            }
            return DefaultCountryCode;
        }
        /// <summary>
        /// Wraps trimmed text into pieces of at most LineSize characters, breaking at the last
        /// space found by searching back from index LineSize. For example, "aaaa bbbbbb cccc" with
        /// size 10 yields three wrapped pieces: aaaa, bbbbbb and cccc. Each piece is wrapped in the
        /// before and after text, and each except the last ends with a newline.
        /// </summary>
        private string SplitStringContent(string Content, int LineSize, string TextBeforeLineContent, string TextAfterLineContent)
        {
            int lastSpacePosition;
            string ContentRemaining = (Content == null ? "" : Content.Trim());
            StringBuilder Output = new StringBuilder();
            while (ContentRemaining.Length > LineSize)
            {
                lastSpacePosition = LineSize;
                // Reaching index 0 means no space was found, so the piece is cut hard at LineSize
                // characters.
                while (ContentRemaining.Substring(lastSpacePosition, 1) != " ")
                {
                    lastSpacePosition--;
                    if (lastSpacePosition == 0)
                    {
                        lastSpacePosition = LineSize;
                        break;
                    }
                }
                Output.AppendFormat("{0}{1}{2}{3}", TextBeforeLineContent, ContentRemaining.Substring(0, lastSpacePosition).Trim(), TextAfterLineContent, Environment.NewLine);
                ContentRemaining = ContentRemaining.Substring(lastSpacePosition).Trim();
            }
            // The last piece has no trailing newline. Null or empty content still yields one empty
            // pair, such as <Ustrd></Ustrd>.
            Output.AppendFormat("{0}{1}{2}", TextBeforeLineContent, ContentRemaining, TextAfterLineContent);
            return Output.ToString();
        }
        #endregion
    }
}
