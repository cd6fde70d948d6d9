/*
 * Builds a report of the article lines of closed supplier orders within a date range and a set of
 * code ranges, and shows it on screen, exports it to a file or prints it. Page_Load fills the form
 * with defaults on the first request and, on every request, restores the family help-list
 * restrictions kept in Session and the state of the currency box. The family and sub-family
 * TextChanged handlers enable the next filter level only when From and To name a single existing
 * family or sub-family. Confirm validates the three multi-select lists and starts ProcessReport on
 * a new thread. ProcessReport copies the form into fields and calls runRpt to query the lines into
 * cArticleExtract rows and run the layout, then prints or exports the result while driving the
 * progress box.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports.Export.Pdf;
using Web.BusinessFunctions;
using DorneTia;
using Web.ReportTools;
using Web.WebUserControls;

#endregion

namespace Web.MReports.Transactions
{
    #region OrdersSuppliersArticleExtracts

    public partial class OrdersSuppliersArticleExtracts : WebUIBasePage
    {
        #region Properties

        public override string PageOptionID { get { return "reportTransactionsOrdersSuppliersArticleExtracts"; } }

        #endregion

        #region Events

        #region OnInit

        /// <summary>
        /// Runs before Page_Load on every request: it loads the stylesheet and script the
        /// multi-select lists need, wires the Confirm control and prepares the client progress box.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            // Wired on every request, postbacks included, because each request gets a new page
            // instance; wiring it only on the first load would leave the Confirm postback without
            // a handler.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        #endregion

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request because the page and its fields are new each time, and the
            // Confirm handler, the report thread and runRpt all use it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Sets the default code ranges; runRpt treats exactly these strings as meaning no
                // filter, so the two places must stay in step.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // With the row hidden, the sales person boxes keep the BindReport defaults, which
                // runRpt reads as no sales person filter.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies license the three currency rows are hidden; runRpt makes
                // the same license check before writing the currency lines into the report header.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Item values are eReportSendTo numbers as text, which ProcessReport and
                // ddlSendTo_SelectedIndexChanged turn back with Convert.ToByte; printing is
                // offered only outside the SaaS working model.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Run counter kept in ViewState; ProcessReport raises it before each run and puts
                // it into the export call and the result window name, so the first run uses 1.
                ViewState["ordersSuppliersArticleExtractsWindowID"] = 0;

                // Clears restrictions left in Session by an earlier opening of this page; without
                // this, ApplySubFamilyFilter and ApplySubSubFamilyFilter, called later in this
                // Page_Load, would restrict the help lists to a family or sub-family chosen
                // before.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                var dtCurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = (new DateTime(dtCurrentWorkingDateTime.Year, 1, 1).ToShortDateString());
                txtToDate.Text = (dtCurrentWorkingDateTime.ToShortDateString());

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                List<eEntityType> supplierEntityType = new List<eEntityType> { eEntityType.Supplier };
                // Only supplier document types are listed; runRpt filters on the codes selected
                // here even when all are selected, unlike shipping types and currencies.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, supplierEntityType, false, false);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                // When the company has its own copy of this report's layout the choice row is
                // shown with the second item preselected; runRpt loads the custom layout when the
                // selected value equals 1. Otherwise the row is hidden and the first item kept.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The values are eOrderBy numbers; runRpt sorts by article code then document date
                // for the first, and by delivery date then article code for the second.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDate"), ((byte)eOrderBy.ArticleNDateArticle).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDeliveredDate"), ((byte)eOrderBy.ArticleNDateDeliveredNArticle).ToString()));

                // Values 0, 1 and 2 are the ones runRpt switches on; 0 adds no liquidation filter.
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusAll"), "0"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusToLiquidate"), "1"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusLiquidated"), "2"));

                // FindControl gives null when the progress template has no such image, and the
                // image path is then left alone.
                var htmlImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (htmlImage != null)
                {
                    htmlImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code stored once; on each later request, while the currency to
                // use is not Other, Page_Load writes it back into the disabled currency box, which
                // ProcessReport copies into currencyCode.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments so the window size and export row match the
                // Screen destination selected above; the handler reads only the dropdown.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);

            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);

            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);

            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Reapplies from Session the restrictions the TextChanged handlers stored, so the help
            // lists keep them on every later postback; each call returns at once while its Session
            // key is empty.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // only allow currency code updates when the currency to use is configured as "other" (currencyToUse=1)
            if ((byte)eCurrencyToUse.Other == Convert.ToByte(ddlCurrencyToUse.SelectedValue))
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // With any choice other than Other the box is reset to the local code on each
                // request, so a code typed while Other was chosen is dropped once the user
                // switches back.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Registered on each request, one key per list; ScriptManager ignores a second
            // registration with the same type and key.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);
        }

        #endregion

        #region wucButton_OnCommand

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command is handled; any other command does nothing.
            if (command == "Confirm")
            {
                // All three lists must pass their validators; && stops at the first failing list,
                // so the later ones are not checked in that request.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                    && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                    && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // Opens the client progress box before the work starts; the work runs on
                    // another thread and moves the box on through ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Kept in a field because ProcessReport runs on another thread and hands it to
                    // Global.GetFormatedException when logging an error.
                    PageRequest = Page.Request;

                    //run in a thread!!
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        #endregion

        #region ProcessReport

        /// <summary>
        /// Runs on the thread started by wucButton_OnCommand. It copies the form into fields, calls
        /// runRpt inside a try so a failure is logged and shown in the progress box, then prints or
        /// exports rpt and tells the box to close or to run the script that opens the result. The
        /// SetInfo calls move the box through steps 0, 1 and 2 of 2.
        /// </summary>
        private void ProcessReport()
        {
            string clientScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            // An unreadable From date falls back to the smallest SQL date, so no start limit
            // applies.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, (DateTime)SqlDateTime.MinValue).Value;
            // The To date becomes exclusive: one day is added and runRpt keeps lines with
            // DocumentDate < toDate. A To date of the 31st becomes midnight of the 1st of the next
            // month, so every line of the 31st passes whatever its time. An unreadable To date
            // falls back to the largest SQL date minus one day, which the added day brings back to
            // that largest date without passing DateTime.MaxValue.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, ((DateTime)SqlDateTime.MaxValue).AddDays(-1)).Value.AddDays(1);

            // The boxes are read once into fields here; runRpt works only from these fields and
            // replaces empty ones with the default ranges.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            groupedByFamily = cbGroupedByFamily.Checked;

            // Raising the counter gives this run its own export identifier and window name.
            ViewState["ordersSuppliersArticleExtractsWindowID"] = (int)ViewState["ordersSuppliersArticleExtractsWindowID"] + 1;

            // The read-only database is chosen by the last day included, which is the To date as
            // entered, since toDate is one day past it; runRpt notes in the header when this
            // context is the read-only one.
            DorneTia.DorneTiaDataContext readOnlyCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            // Errors from runRpt are kept instead of thrown so that they are logged and the
            // progress box is set to its error state.
            Exception ex = null;
            try
            {
                runRpt(readOnlyCompanyDatabase);
            }
            catch (Exception exc)
            {
                ex = exc;
            }


            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            if (ex == null)
            {
                Exception ex1 = null;

                // The destination decides the path: Printer prints rpt on the terminal's report
                // printer, while Screen and File go through exportRpt with the chosen format and
                // zoom, and only a successful export yields the script that opens the result.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex1 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex1 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["ordersSuppliersArticleExtractsWindowID"]);

                    if (ex1 == null)
                    {
                        // The window name joins ViewReport, the report name and the run counter,
                        // so run 2 opens ViewReportOrdersSuppliersArticleExtracts2 rather than
                        // reusing the window of run 1.
                        clientScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["ordersSuppliersArticleExtractsWindowID"], "|OrdersSuppliersArticleExtractsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // Report and methods object are released whether the print or export worked;
                // neither is usable again on this page instance.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (ex1 != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex1.Message, Global.GetFormatedException(ex1, PageRequest));

                    // The message depends on the destination: a printing error for Printer,
                    // otherwise the running error, which also covers failed exports.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));

                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // Printing leaves clientScript empty, so the box only closes; a successful Screen or
            // File export closes it and runs the window-opening script.
            if (!String.IsNullOrEmpty(clientScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, clientScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

        #endregion

        #region txtFromFamilyCode_TextChanged

        /// <summary>
        /// Copying From into To means that typing one code selects that single family, which lets
        /// ChangedFamilyFilter open the sub-family filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        #endregion

        #region txtToFamilyCode_TextChanged

        /// <summary>
        /// A change to To alone re-checks whether From and To still name one family; a range such
        /// as 12 to 15 disables and empties the sub-family and sub-sub-family boxes.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        #endregion

        #region ChangedFamilyFilter

        /// <summary>
        /// Enables the sub-family filter only when From and To hold the same non-empty code of an
        /// existing family; for From 12 and To 12 with family 12 present, the sub-family boxes and
        /// help lists are enabled and restricted to that family's ID. The sub-family and
        /// sub-sub-family boxes are emptied in every case, so no choice made under another family
        /// survives, and runRpt reads the empty boxes as full ranges.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            if (txtFromFamilyCode.Text.Length > 0 && (txtFromFamilyCode.Text == txtToFamilyCode.Text))
            {
                // The family code is compared as text after ToString; the first match is used.
                var familyq = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
                if (familyq.Any())
                {
                    family = familyq.First();
                }
            }

            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // The query and title go to Session so ApplySubFamilyFilter can set them again on each
            // later request from Page_Load; the title is a resource string formatted with the
            // family designation. When no family is found the Session entries keep their earlier
            // values while the help lists stay hidden.
            if (family != null)
            {
                // Sub Family Code
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                ApplySubFamilyFilter();
            }
        }

        #endregion

        #region ApplySubFamilyFilter()

        /// <summary>
        /// Pushes the stored sub-family restriction into both help lists and refreshes them. Only
        /// the From query key is tested and the other three are read without a null check, so all
        /// four keys must be written together, as ChangedFamilyFilter does.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }


        #endregion

        #region txtFromSubFamilyCode_TextChanged

        /// <summary>
        /// Copies From into To so one sub-family is chosen and ChangedSubFamilyFilter can open the
        /// sub-sub-family filter.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        #endregion

        #region txtToSubFamilyCode_TextChanged

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        #endregion

        #region ChangedSubFamilyFilter

        /// <summary>
        /// Looks the family up again from txtFromFamilyCode, since each postback runs on a new page
        /// instance and nothing from ChangedFamilyFilter is kept. The sub-family must be non-empty,
        /// equal in From and To and belong to that family, so the same code under another family is
        /// not taken; only then are the sub-sub-family boxes enabled and their help lists
        /// restricted to that sub-family ID.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            var familyq = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
            if (familyq.Any())
            {
                family = familyq.First();
            }

            DorneTia.SubFamily subFamily = null;
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var subFamilyq = from sf in CompanyDatabase.SubFamilies where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID select sf;
                if (subFamilyq.Any())
                {
                    subFamily = subFamilyq.First();
                }
            }

            // The sub-sub-family boxes are always emptied, so a new sub-family drops an earlier
            // sub-sub-family choice; runRpt reads them as the full range.
            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // Stored in Session like the sub-family restriction so ApplySubSubFamilyFilter
            // restores it on each request; the title carries both the family and the sub-family
            // designation.
            if (subFamily != null)
            {
                // Sub Sub Family Code Help
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        #endregion

        #region ApplySubSubFamilyFilter()

        /// <summary>
        /// Works like ApplySubFamilyFilter for the sub-sub-family help lists and needs the same
        /// four Session keys written together.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        #endregion

        #region txtFromSubSubFamilyCode_TextChanged

        /// <summary>
        /// Copies From into To so one sub-sub-family is chosen; there is no further level to
        /// enable.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        #endregion

        #region ddlSendTo_SelectedIndexChanged

        /// <summary>
        /// Sets the form window to 640 by 540 for the selected destination through ReportMethods,
        /// passing exportRow and ddlDocType by reference with the report name and company number.
        /// The sender and event arguments are not read, which lets Page_Load call it with nulls.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #endregion

        #region Methods

        #region BindReport

        /// <summary>
        /// These exact strings are also the sentinels in runRpt: a range left at them adds no Where
        /// clause at all. Warehouse From 0 and To 9999 add no filter, while From 1 and To 9999 keep
        /// only WarehouseSourceCode 1 to 9999; changing a default here without runRpt turns it into
        /// a real filter.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

        #endregion

        #region AddArticleValues

        /// <summary>
        /// Adds one report row from a line and its sign. The new row's Quantity, DeliveredQuantity,
        /// Total and unit price start at zero, so '+' copies the line's values, '-' negates them
        /// and any other sign leaves them at zero while still adding the row. With Quantity 5 and
        /// DeliveredQuantity 2, '+' gives 5, 2 and 3 to deliver, '-' gives -5, -2 and -3.
        /// </summary>
        private void AddArticleValues(cArticleExtract documentDetail, string ReportOperationType, string FormattedDocumentInfo)
        {
            // Descriptive fields are copied unchanged, Document takes the formatted type and
            // number passed in, and ID and ArticleType are left unset.
            cArticleExtract documentArticle = new cArticleExtract
            {
                ArticleCode = documentDetail.ArticleCode,
                ArticleDesignation = documentDetail.ArticleDesignation,
                FamilyCode = documentDetail.FamilyCode,
                FamilyDesignation = documentDetail.FamilyDesignation,
                SubFamilyCode = documentDetail.SubFamilyCode,
                SubFamilyDesignation = documentDetail.SubFamilyDesignation,
                SubSubFamilyCode = documentDetail.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetail.SubSubFamilyDesignation,
                UnitCode = documentDetail.UnitCode,
                EntityCode = documentDetail.EntityCode,
                Document = FormattedDocumentInfo,
                DocumentDate = documentDetail.DocumentDate,
                FormatedDocumentDate = documentDetail.FormatedDocumentDate,
                DocumentDeliveryDate = documentDetail.DocumentDeliveryDate,
                FormatedDocumentDeliveryDate = documentDetail.FormatedDocumentDeliveryDate,
                DocumentSalesPerson = documentDetail.DocumentSalesPerson,
                DocumentWarehouse = documentDetail.DocumentWarehouse,
                UnitAbsoluteValue = documentDetail.UnitAbsoluteValue
            };

            if (ReportOperationType == "+")
            {
                documentArticle.Quantity += documentDetail.Quantity;
                documentArticle.DeliveredQuantity += documentDetail.DeliveredQuantity;
                documentArticle.Total += documentDetail.Total;
                documentArticle.UnitPriceWithoutTaxesAfterDiscounts += documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
            }
            else if (ReportOperationType == "-")
            {
                documentArticle.Quantity -= documentDetail.Quantity;
                documentArticle.DeliveredQuantity -= documentDetail.DeliveredQuantity;
                documentArticle.Total -= documentDetail.Total;
                documentArticle.UnitPriceWithoutTaxesAfterDiscounts -= documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
            }

            // Computed after the sign is applied, so it carries the same sign as the quantities.
            documentArticle.QuantityToDeliver = documentArticle.Quantity - documentArticle.DeliveredQuantity;

            // Rows gather in the page's list, which runRpt sorts and gives to the report as its
            // data source.
            listArticleExtracts.Add(documentArticle);
        }

        #endregion

        #endregion

        /// <summary>
        /// Reads the lines of the closed supplier orders of the chosen period that pass the page's
        /// filters, builds the report rows from them and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty fields take the defaults BindReport puts in the form, so the range checks
            // below add no filter for them and the header shows the full range; the article, user
            // and sales person From codes already default to empty and need no replacement.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(supplierFromCode)) supplierFromCode = "0";
            if (string.IsNullOrEmpty(supplierToCode)) supplierToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Each helper reads from the context ProcessReport passed in, which may be the
            // read-only database; the report currency is the local one, or the one named by
            // currencyCode when the currency to use is not Local.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // False here, so the composition part of the article and family conditions below never
            // holds and each line is filtered on its own codes.
            bool expandCompositions = false;

            // Base query: lines of closed supplier orders dated from fromDate up to but not
            // including toDate. Later Where calls only narrow it; nothing reaches the database
            // until ToList in the loop.
            IQueryable<ViewReportDocumentDetail> detailQuery = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Order &&
                    vrdd.EntityType == (byte)eEntityType.Supplier &&
                    vrdd.IsClosed == true);

            // ddlDocumentShow: 0 leaves the deleted orders out, 1 shows them too, 2 shows only them.
            switch (ddlDocumentShow.SelectedValue)
            {
                case "0": detailQuery = detailQuery.Where(vrdd => vrdd.IsDeleted == false); break;
                case "2": detailQuery = detailQuery.Where(vrdd => vrdd.IsDeleted == true); break;
            }

            // ddlOrderStatus: 1 the orders still to liquidate, 2 the liquidated ones, 0 both.
            switch (ddlOrderStatus.SelectedValue)
            {
                case "1": detailQuery = detailQuery.Where(vrdd => vrdd.IsOrderLiquidated == false); break;
                case "2": detailQuery = detailQuery.Where(vrdd => vrdd.IsOrderLiquidated == true); break;
            }

            // Each code range adds a Where only when it differs from its default. A code that is
            // not a number or does not fit the type, short for warehouses and int for terminals
            // and suppliers, makes Convert throw; ProcessReport catches it, logs it and shows the
            // running error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(supplierFromCode), supplierTo = Convert.ToInt32(supplierToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.EntityCode >= supplierFrom && vrdd.EntityCode <= supplierTo);
            }
            // string.Compare inside the query is sent by LINQ to SQL to the database as a
            // comparison, so user and sales person ranges follow the column's collation.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode, salesPersonToCode) <= 0);

            // With compositions broken into their components, a composition line passes the article
            // and family filters: its components are filtered on their own codes.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            // Family levels are numeric ranges; a line whose sub-family or sub-sub-family code is
            // null fails the SQL comparison and drops out once that level's range is set.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubFamilyCode >= subFamilyFrom && vrdd.SubFamilyCode <= subFamilyTo));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubSubFamilyCode >= subSubFamilyFrom && vrdd.SubSubFamilyCode <= subSubFamilyTo));
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // Shipping types and currencies filter only when not every option is picked; a line
            // without a shipping type is compared as empty text and passes only if an empty value
            // is among those selected.
            if (!selectedShippingTypes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode == null ? "" : vrdd.ShippingTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Applied even when every type is selected, so a line whose type code is not among the
            // list's values is always left out.
            detailQuery = detailQuery.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));

            // Read in date, document and line order; ToList runs the query once, before the loop
            // makes its own database calls for the currency and the document number.
            foreach (ViewReportDocumentDetail detail in detailQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID).ThenBy(vrdd => vrdd.SortOrder).ToList())
            {
                // A tare line counts against the order, so its sign is turned round.
                string reportOperationType = detail.ReportOperationType;
                if (detail.IsTare)
                    reportOperationType = reportOperationType == "+" ? "-" : reportOperationType == "-" ? "+" : reportOperationType;

                // Amounts are converted per line from the document currency to the report currency
                // with purchase prices, document rounding and the line's triangulation price;
                // quantities are not converted.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);
                // Builds the visible document number from its parts; the type code is then put
                // before it, so type code ENC with number A/15 gives 'ENC A/15'.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Supplier, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                // A line without a supplier code gets 0.
                int entityCode = detail.EntityCode ?? 0;
                // Null sub-family codes and designations become 0 and empty text. A line without a
                // delivery date sorts on its document date but shows an empty delivery date, so
                // ordering by delivered date places it among lines delivered on that date.
                AddArticleValues(new cArticleExtract
                {
                    ArticleCode = detail.ArticleCode,
                    ArticleDesignation = detail.ArticleDesignation,
                    FamilyCode = detail.FamilyCode,
                    FamilyDesignation = detail.FamilyDesignation,
                    SubFamilyCode = detail.SubFamilyCode ?? 0,
                    SubFamilyDesignation = detail.SubFamilyDesignation ?? "",
                    SubSubFamilyCode = detail.SubSubFamilyCode ?? 0,
                    SubSubFamilyDesignation = detail.SubSubFamilyDesignation ?? "",
                    UnitCode = detail.UnitCode,
                    Quantity = detail.Quantity,
                    DeliveredQuantity = detail.DeliveredQuantity,
                    UnitAbsoluteValue = detail.UnitAbsoluteValue,
                    Total = convert(detail.TotalWithoutTaxes),
                    UnitPriceWithoutTaxesAfterDiscounts = convert(detail.UnitaryPriceWithoutTaxesAfterDiscounts),
                    EntityCode = entityCode,
                    DocumentDate = detail.DocumentDate,
                    FormatedDocumentDate = detail.DocumentDate.ToShortDateString(),
                    DocumentDeliveryDate = detail.DeliveryDate ?? detail.DocumentDate,
                    FormatedDocumentDeliveryDate = detail.DeliveryDate.HasValue ? detail.DeliveryDate.Value.ToShortDateString() : "",
                    DocumentWarehouse = detail.WarehouseSourceCode,
                    DocumentSalesPerson = detail.SalesPersonCode ?? "",
                }, reportOperationType, formattedDocumentInfo);
            }

            // Loads the custom layout when ddlCustomReport's value is 1, else the standard one,
            // before the data source, sections and labels are set on it.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // The printer name is emptied; ProcessReport hands the terminal's report printer to
            // printRpt itself.
            rpt.Document.Printer.PrinterName = "";
            // Grouped by family the groups run in family code order; the chosen order applies inside them.
            IOrderedEnumerable<cArticleExtract> rows = listArticleExtracts.OrderBy(ae => groupedByFamily ? ae.FamilyCode : 0);
            // Family code comes first only when grouping by family; otherwise the key is 0 for
            // every row and the ThenBy keys decide alone. Ordered by date, rows sort by article
            // then document date; ordered by delivered date, by delivery date then article.
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)eOrderBy.ArticleNDateDeliveredNArticle)
                rows = rows.ThenBy(ae => ae.DocumentDeliveryDate).ThenBy(ae => ae.ArticleCode);
            else
                rows = rows.ThenBy(ae => ae.ArticleCode).ThenBy(ae => ae.DocumentDate);
            // ToList fixes the sorted order in a list for the report's data source.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The family group header and footer are shown only when grouping, matching the
            // family-first sort above.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupedByFamily);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupedByFamily);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals, so converted
            // amounts show with that currency's precision.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The header lines are rebuilt from scratch for this run. The date line takes the
            // added day off again, so it shows the To date as entered, and ranges appear after the
            // empty-value defaults, so an empty family box shows as 0 to 999999.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + fromDate.ToShortDateString() + " " + Resource.GetString("ReportToDate") + " " + toDate.AddDays(-1).ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamilyCode") + " " + familyFromCode + " " + Resource.GetString("ReportToFamilyCode") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamilyCode") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamilyCode") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentShow") + ": " + ddlDocumentShow.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderStatus") + ": " + ddlOrderStatus.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Same license check that hides the currency rows in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // Marks in the header that the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report once the data source, sections, labels and header are all set;
            // ProcessReport then prints or exports rpt.
            rpt.Run(false);
        }

        #region class cArticleExtract

        /// <summary>
        /// One report row: an order line's article, family levels, signed quantities and converted
        /// amounts, and its document data, built by AddArticleValues. ID and ArticleType are public
        /// fields this page never sets.
        /// </summary>
        private class cArticleExtract
        {
            public int ID;
            public eArticleType ArticleType;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            /// <summary>
            /// Quantities and amounts carry the sign applied by AddArticleValues; UnitAbsoluteValue
            /// is copied unchanged.
            /// </summary>
            public double Quantity { get; set; }
            public double QuantityToDeliver { get; set; }
            public double DeliveredQuantity { get; set; }
            public double UnitAbsoluteValue { get; set; }
            public decimal Total { get; set; }
            public decimal UnitPriceWithoutTaxesAfterDiscounts { get; set; }
            public int EntityCode { get; set; }
            public int DocumentWarehouse { get; set; }
            public string DocumentSalesPerson { get; set; }
            public string Document { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Falls back to DocumentDate when the line has no delivery date, while
            /// FormatedDocumentDeliveryDate is then empty.
            /// </summary>
            public DateTime DocumentDeliveryDate { get; set; }
            public string FormatedDocumentDate { get; set; }
            public string FormatedDocumentDeliveryDate { get; set; }
        }

        #endregion

        /// <summary>
        /// Created in Page_Load on every request and used by the form, the report thread and
        /// runRpt.
        /// </summary>
        BFReports bfReports;
        /// <summary>
        /// fromDate is inclusive; toDate is exclusive and one day past the To date entered;
        /// ProcessReport sets both.
        /// </summary>
        DateTime fromDate;
        DateTime toDate;
        eCurrencyToUse currencyToUse;
        eArticlesShow articlesShow;
        System.Web.HttpRequest PageRequest;
        /// <summary>
        /// Created with the page; runRpt fills and runs it and ProcessReport disposes it and sets
        /// it to null, so it serves one run per page instance.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout, sets labels and the header, and prints or exports; its
        /// FullHTTPExportFilename is read after the export to build the window script, and
        /// ProcessReport sets it to null afterwards.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used for the layout file, the custom layout check, the export and the result
        /// window name.
        /// </summary>
        string report = "OrdersSuppliersArticleExtracts";
        /// <summary>
        /// Range fields copied from the form by ProcessReport; runRpt fills empty ones with
        /// defaults and compares them with the same default strings.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string supplierFromCode = "";
        string supplierToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        /// <summary>
        /// Stays true only until ProcessReport copies the check box into it.
        /// </summary>
        bool groupedByFamily = true;
        string currencyCode = "";
        /// <summary>
        /// Filled by AddArticleValues and never cleared here; it starts empty with each page
        /// instance.
        /// </summary>
        List<cArticleExtract> listArticleExtracts = new List<cArticleExtract>();
    }

    #endregion
}
