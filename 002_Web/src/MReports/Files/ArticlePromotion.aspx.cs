/*
 * Builds a report of articles in promotions from filter ranges (family, sub-family,
 * sub-sub-family, article, supplier), a promotion date range, a promotion type and active-state
 * choices, and sends it to screen, printer or file. On the first load, Page_Load fills the
 * drop-downs and default ranges. On every load it re-attaches textbox help and re-applies the
 * sub-family and sub-sub-family help-list queries that the change handlers keep in session. The
 * Confirm button starts ProcessReport through Global.CallMethodInANewThread; ProcessReport copies
 * the form values into the page's fields, runRpt reads those fields to query and lay out rpt, and
 * ProcessReport then prints or exports it and reports the outcome in the progress box. The fields
 * must be set before runRpt runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Files
{
    public partial class ArticlePromotion : WebUIBasePage
    {
        #region Local Variables

        /// <summary>
        /// The report that runRpt fills and runs and ProcessReport prints or exports; after a
        /// successful output it is disposed and set to null, so this page instance cannot build
        /// another report.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper that holds the report's dynamic query lines and, after an export, the exported
        /// file's address that ProcessReport reads to build the viewer script.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and any company custom version, and to name the
        /// exported file and the viewer window.
        /// </summary>
        String report = "ArticlePromotion";

        /// <summary>
        /// Raw text of the range textboxes, copied in by ProcessReport; runRpt turns an empty value
        /// into the open bound (0 or 999999 for the family levels, 0 or 9999999 for suppliers, a
        /// run of Z for the article upper bound).
        /// </summary>
        String familyFromCode = "";
        String familyToCode = "";
        String subFamilyFromCode = "";
        String subFamilyToCode = "";
        String subSubFamilyFromCode = "";
        String subSubFamilyToCode = "";

        String articleFromCode = "";
        String articleToCode = "";

        String supplierFromCode = "";
        String supplierToCode = "";

        /// <summary>
        /// Promotion date range; ProcessReport turns empty textboxes into the SQL Server datetime
        /// minimum and maximum.
        /// </summary>
        DateTime promotionFromDate;
        DateTime promotionToDate;
        /// <summary>
        /// Meaningful only after ProcessReport sets it from ddlPromotionType; the initializer is
        /// only the value before that.
        /// </summary>
        ePromotionType promotionType = ePromotionType.PriceType;

        /// <summary>
        /// Sort order and the active, inactive or both choices for articles and promotions, read
        /// from their drop-downs in ProcessReport.
        /// </summary>
        eOrderBy orderIndex;
        eShow showArticles;
        eShow showPromotions;

        #endregion

        public override string PageOptionID
        {
            get { return "reportFileArticlePromotions"; }
        }

        /// <summary>
        /// Event handlers are not kept between requests, so the Confirm handler and the progress
        /// box script are attached on every request, postbacks included.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Foreach events handlers
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Progress Box Javascript code
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This block sets initial values only; on postbacks the controls keep what the user
            // entered.
            if (!IsPostBack)
            {
                // Bind it only in the First Time
                BindReport();

                // Init Buttons
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel gets the close-window script as its client action.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Add enum ePromotionType items.
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("ReportPromotionTypeAll"), ((byte)99).ToString()));
                // Like the "all" item above, each value is a byte written as text that
                // ProcessReport casts back to ePromotionType with Convert.ToByte, so these values
                // must stay numeric.
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypePriceType"), ((byte)ePromotionType.PriceType).ToString()));
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountPercentage"), ((byte)ePromotionType.DiscountPercentage).ToString()));
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeTakeXPayY"), ((byte)ePromotionType.TakeXPayY).ToString()));
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountFixedAmount"), ((byte)ePromotionType.DiscountFixedAmount).ToString()));
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeTakeXPayYOfferCheapest"), ePromotionType.TakeXPayYOfferCheapest.AsValuedString()));
                ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeFixedPrice"), ePromotionType.FixedPrice.AsValuedString()));

                // The supplier row shows only with the suppliers license option; runRpt lists the
                // supplier range in the report header only when this row is visible, and
                // BindReport's defaults 0 and 9999999 leave the supplier filter off while it is
                // hidden.
                TRSupplier.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);

                // Add enum eReportSendTo items.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // In the SaaS working model the printer choice is not offered, which leaves screen
                // and file.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is preselected; ddlSendTo_SelectedIndexChanged runs at the end of this
                // block so that the window size and export row match it.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Focus on First Field
                txtFromFamilyCode.Focus();

                // Counts the report runs on this page; ProcessReport increments it and uses it to
                // give each export file and viewer window a distinct name.
                ViewState["articlePromotionWindowID"] = 0;

                // Clears the sub-sub-family help-list settings kept in session;
                // ApplySubSubFamilyFilter returns early while its key is null, so it stays idle
                // until ChangedSubFamilyFilter stores new values.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");


                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default date range runs from the first of January of the current working
                // year to the working date itself.
                var workingDateTime = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtPromotionFromDate.Text = new DateTime(workingDateTime.Year, 1, 1).ToShortDateString();
                txtPromotionToDate.Text = workingDateTime.ToShortDateString();

                // The custom report row appears only when the company has its own version of this
                // report file, and in that case the custom layout is preselected.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Set the progress image path.
                var ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The progress image path is set only if the image control is found inside
                // UpdateProgress1.
                if (ajaxProgress != null)
                    ajaxProgress.Src = String.Format("{0}{1}", CurrentSession.Style.ImagesPath, "ajaxload2.gif");

                // Called with null sender and arguments only to run its sizing logic for the
                // preselected destination.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Register Texbox Help
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);

             // Re-applies the help-list queries stored in session by ChangedFamilyFilter and
             // ChangedSubFamilyFilter, so the filtered help lists survive postbacks; each call
             // does nothing while its session key is null.
             ApplySubFamilyFilter();
             ApplySubSubFamilyFilter();

            // Verify if the page overrides ESCAPE key event
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// A row of the report: an article of a promotion, with the promotion's period, days,
        /// hours and what it gives.
        /// </summary>
        private class cArticlePromotion
        {
            /// <summary>
            /// First sort key: runRpt sets it to the promotion ID when grouping and to 0 otherwise,
            /// so without grouping it does not affect the order.
            /// </summary>
            public int GroupOrderBy { get; set; }
            public int PromotionID { get; set; }
            public string PromotionDesignation { get; set; }
            public bool PromotionIsActive { get; set; }
            /// <summary>
            /// Period, days of month and hours are preformatted as "begin - end" text, with a side
            /// left blank when that value is missing.
            /// </summary>
            public string PromotionPeriod { get; set; }
            public string PromotionDaysOfMonth { get; set; }
            public string PromotionHours { get; set; }
            public string PromotionWeekDays { get; set; }
            public string PromotionTypeDesignation { get; set; }
            /// <summary>
            /// Text of what the promotion gives, formatted per promotion type in runRpt.
            /// </summary>
            public string PromotionValue { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public bool ArticleIsActive { get; set; }
        }

        /// <summary>
        /// Lists the articles of the page's choices that are in promotions of the chosen type
        /// whose period meets the chosen dates, one row per promotion and article (grouped by
        /// promotion when the page asks for it), and runs the report into rpt; the caller prints
        /// or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range texts become open bounds; for example, family from "" and to "12" gives
            // 0 to 12. Non-numeric text makes Convert.ToInt32 throw, and the try around runRpt in
            // ProcessReport catches that and reports a run error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? 999999 : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            // An empty article-to code becomes a run of Z, used both as the upper bound and in the
            // report header; the lower bound is used exactly as typed.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            // The supplier upper bound has seven nines, one digit more than the family bounds, and
            // must match the check further down that decides whether the supplier filter applies.
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            // Grouping is read straight from the checkbox rather than from a field that
            // ProcessReport sets.
            bool groupPromotions = cbGroupPromotions.Checked;

            // A promotion counts when its period (open at either end when it has no date) meets
            // the chosen dates.
            var promotionArticles = reportCompanyDatabase.PromotionArticles
                .Where(pa => (pa.Promotion.DateBegin == null || pa.Promotion.DateBegin <= promotionToDate) &&
                    (pa.Promotion.DateEnd == null || pa.Promotion.DateEnd >= promotionFromDate) &&
                    string.Compare(pa.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(pa.Article.ArticleCode, articleTo) <= 0 &&
                    pa.Article.Family.FamilyCode >= familyFrom && pa.Article.Family.FamilyCode <= familyTo);
            // These filters are added only when the range differs from the open default, because
            // their conditions drop articles with no sub-family, sub-sub-family or matching
            // supplier. For example, 0 to 999999 keeps articles without a sub-family, while 0 to
            // 999998 excludes them.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
                promotionArticles = promotionArticles.Where(pa => pa.Article.SubFamily != null && pa.Article.SubFamily.Code >= subFamilyFrom && pa.Article.SubFamily.Code <= subFamilyTo);
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
                promotionArticles = promotionArticles.Where(pa => pa.Article.SubSubFamily != null && pa.Article.SubSubFamily.Code >= subSubFamilyFrom && pa.Article.SubSubFamily.Code <= subSubFamilyTo);
            // Only preferred entity links count; an article passes when at least one preferred
            // entity has a code inside the supplier range.
            if (supplierFrom != 0 || supplierTo != 9999999)
                promotionArticles = promotionArticles.Where(pa => pa.Article.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            // With ePromotionType.All the type filter is skipped; otherwise the promotion's stored
            // byte must equal the chosen type.
            if (promotionType != ePromotionType.All)
                promotionArticles = promotionArticles.Where(pa => pa.Promotion.Type == (byte)promotionType);
            // The test is IsActive == (choice == Active), so Active keeps active rows and any
            // other value except Both keeps inactive rows; for example, Inactive gives IsActive ==
            // false.
            if (showArticles != eShow.Both)
                promotionArticles = promotionArticles.Where(pa => pa.Article.IsActive == (showArticles == eShow.Active));
            if (showPromotions != eShow.Both)
                promotionArticles = promotionArticles.Where(pa => pa.Promotion.IsActive == (showPromotions == eShow.Active));

            // Loads the matching rows into memory, keeping only the promotion and three article
            // fields; the loop below then formats each row with resource strings.
            var lines = promotionArticles.Select(pa => new { pa.Promotion, pa.Article.ArticleCode, pa.Article.Designation, pa.Article.IsActive }).ToList();

            List<cArticlePromotion> listArticlePromotions = new List<cArticlePromotion>();
            foreach (var line in lines)
            {
                DorneTia.Promotion promotion = line.Promotion;
                // Names of the week days on which the promotion applies, added in Monday-to-Sunday
                // order and joined with spaces below; the text is empty when no day is set.
                List<string> weekDays = new List<string>();
                if (promotion.WeekDayMonday) weekDays.Add(Resource.GetString("ReportPromotionWeekDayMonday"));
                if (promotion.WeekDayTuesday) weekDays.Add(Resource.GetString("ReportPromotionWeekDayTuesday"));
                if (promotion.WeekDayWednesday) weekDays.Add(Resource.GetString("ReportPromotionWeekDayWednesday"));
                if (promotion.WeekDayThursday) weekDays.Add(Resource.GetString("ReportPromotionWeekDayThursday"));
                if (promotion.WeekDayFriday) weekDays.Add(Resource.GetString("ReportPromotionWeekDayFriday"));
                if (promotion.WeekDaySaturday) weekDays.Add(Resource.GetString("ReportPromotionWeekDaySaturday"));
                if (promotion.WeekDaySunday) weekDays.Add(Resource.GetString("ReportPromotionWeekDaySunday"));

                // What the promotion gives, in the terms of its type.
                string typeDesignation = "";
                string value = "";
                // A stored type outside these cases leaves both the type name and the value empty.
                switch ((ePromotionType)promotion.Type)
                {
                    case ePromotionType.PriceType:
                        typeDesignation = Resource.GetString("PromotionTypePriceType");
                        // Shows the price-type label followed by the promotion's price type
                        // number.
                        value = Resource.GetString("ReportPriceType") + " " + promotion.PriceType;
                        break;
                    case ePromotionType.DiscountPercentage:
                        typeDesignation = Resource.GetString("PromotionTypeDiscountPercentage");
                        // The percentage uses the application's percentage format followed by "
                        // %".
                        value = promotion.DiscountPercentage.ToString(Global.GetPercentageStringFormat()) + " %";
                        break;
                    case ePromotionType.TakeXPayY:
                        typeDesignation = Resource.GetString("PromotionTypeTakeXPayY");
                        // Shows X and Y separated by a slash; for example, take 3 pay 2 appears as
                        // "3 / 2".
                        value = promotion.TakeX + " / " + promotion.PayY;
                        break;
                    case ePromotionType.TakeXPayYOfferCheapest:
                        typeDesignation = Resource.GetString("PromotionTypeTakeXPayYOfferCheapest");
                        value = promotion.TakeX + " / " + promotion.PayY;
                        break;
                    case ePromotionType.DiscountFixedAmount:
                        typeDesignation = Resource.GetString("PromotionTypeDiscountFixedAmount");
                        // Formatted with the current culture; under an English culture, 1234.5
                        // shows as "1,234.50".
                        value = promotion.DiscountFixedAmount.ToString("#,##0.00");
                        break;
                    case ePromotionType.FixedPrice:
                        typeDesignation = Resource.GetString("PromotionTypeFixedPrice");
                        // The fixed price is followed by a resource text saying whether the price
                        // includes taxes.
                        value = promotion.Price.ToString("#,##0.00") + " " + Resource.GetString(promotion.PriceIncludeTax ? "PromotionPriceIncludedTaxes" : "PromotionPriceExcludedTaxes");
                        break;
                }

                // One row per promotion and article pair. A promotion with a begin date and no end
                // date shows "begin - ", days of month 5 and null show "5 - ", and when both
                // values are missing the field is empty.
                listArticlePromotions.Add(new cArticlePromotion()
                {
                    GroupOrderBy = groupPromotions ? promotion.ID : 0,
                    PromotionID = promotion.ID,
                    PromotionDesignation = promotion.Designation,
                    PromotionIsActive = promotion.IsActive,
                    PromotionPeriod = (promotion.DateBegin == null ? "" : promotion.DateBegin.Value.ToShortDateString()) + " - " + (promotion.DateEnd == null ? "" : promotion.DateEnd.Value.ToShortDateString()),
                    PromotionDaysOfMonth = promotion.DayOfMonthBegin == null && promotion.DayOfMonthEnd == null ? "" : promotion.DayOfMonthBegin + " - " + promotion.DayOfMonthEnd,
                    PromotionHours = string.IsNullOrEmpty(promotion.HourBegin) && string.IsNullOrEmpty(promotion.HourEnd) ? "" : promotion.HourBegin + " - " + promotion.HourEnd,
                    PromotionWeekDays = string.Join(" ", weekDays),
                    PromotionTypeDesignation = typeDesignation,
                    PromotionValue = value,
                    ArticleCode = line.ArticleCode,
                    ArticleDesignation = line.Designation,
                    ArticleIsActive = line.IsActive
                });
            }

            string orderByDescr;
            // Sorting is done in memory: first by GroupOrderBy, then by designation or code, then
            // by promotion ID. With grouping, promotions 3 and 7 put all rows of 3 before any row
            // of 7; without grouping every GroupOrderBy is 0, so an article's promotions sit
            // together.
            if (orderIndex == eOrderBy.Designation)
            {
                listArticlePromotions = listArticlePromotions.OrderBy(l => l.GroupOrderBy).ThenBy(l => l.ArticleDesignation).ThenBy(l => l.PromotionID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticlePromotions = listArticlePromotions.OrderBy(l => l.GroupOrderBy).ThenBy(l => l.ArticleCode).ThenBy(l => l.PromotionID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // Loads the standard layout, or the company's custom layout when the custom drop-down
            // value is 1, before the data source is set and the report restarted.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = listArticlePromotions;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // The header shows the server's current time, not the working date.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Grouped, each promotion heads its articles; otherwise each row names its promotion.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupPromotions);
            ReportMethod.SetControlVisibility(rpt, "lblPromotionDesignation", !groupPromotions);
            ReportMethod.SetControlVisibility(rpt, "txtPromotionDesignation", !groupPromotions);

            // Cleared first so that only this run's lines are applied. Empty ranges are shown as
            // their open bounds, for example "0 - 999999".
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticlePromotionDate") + " " + promotionFromDate.ToShortDateString() + " " + Resource.GetString("ReportToArticlePromotion") + " " + promotionToDate.ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFrom + " - " + familyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFrom + " - " + subFamilyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFrom + " - " + subSubFamilyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            // The supplier line is added only when the supplier row is visible.
            if (TRSupplier.Visible)
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFrom + " " + Resource.GetString("ReportToSupplier") + " " + supplierTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPromotionType") + ": " + ddlPromotionType.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShowArticles"), ddlShowArticles.SelectedItem.Text));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShowPromotions"), ddlShowPromotions.SelectedItem.Text));
            // Adds a note to the header when the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Any exception raised while running propagates to the catch around runRpt in
            // ProcessReport.
            rpt.Run(false);
        }

        /// <summary>
        /// Only the Confirm command is handled: it shows the progress box on the client, keeps the
        /// current request, then starts ProcessReport in a new thread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Assigned before the thread starts so that ProcessReport can pass the request to
                // Global.GetFormatedException when it logs an error.
                PageRequest = Page.Request;

                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        private HttpRequest PageRequest;
        /// <summary>
        /// Runs on the thread started by wucButton_OnCommand: it reads the form, calls runRpt, then
        /// prints or exports. Errors from runRpt and from printing or exporting are logged and
        /// shown in the progress box instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {
            #region Update Progress Box
            // Script that opens the report viewer, set only after a successful export; whether it
            // is empty decides how the progress box closes at the end.
            String execFunction = "";
            // Update Progress Box
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));
            #endregion

            // The fields that runRpt reads are filled here from the form, so this must happen
            // before runRpt is called.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;

            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;

            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;

            try
            {
                // Empty dates fall back to the SQL Server datetime bounds, which keeps the range
                // inside what that database type accepts; text that is not a date shows the run
                // error and stops before any query.
                promotionFromDate = (!string.IsNullOrEmpty(txtPromotionFromDate.Text) ? Convert.ToDateTime(txtPromotionFromDate.Text) : System.Data.SqlTypes.SqlDateTime.MinValue.Value);
                promotionToDate = (!string.IsNullOrEmpty(txtPromotionToDate.Text) ? Convert.ToDateTime(txtPromotionToDate.Text) : System.Data.SqlTypes.SqlDateTime.MaxValue.Value);
            }
            catch (FormatException)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }
            // The drop-down values are the byte texts added in Page_Load, cast back to their
            // enums.
            promotionType = (ePromotionType)Convert.ToByte(ddlPromotionType.SelectedValue);

            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showArticles = (eShow)Convert.ToByte(ddlShowArticles.SelectedValue);
            showPromotions = (eShow)Convert.ToByte(ddlShowPromotions.SelectedValue);

            // PageLoad event is only run once.
            // When we had low memory errors, the server needed to reset the application pool,
            // which means that our view state was lost and we need to update view state too.
            ViewState["articlePromotionWindowID"] = (int)ViewState["articlePromotionWindowID"] + 1;

            // The report reads from the context that GetReadOnlyDatabase returns for the day
            // before the working date; runRpt checks that same context with IsReadOnlyDatabase to
            // add a note to the header.
            DorneTiaDataContext dbMySql = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception ex = null;
            // Any failure in runRpt, including non-numeric range text, is kept in ex and handled
            // below.
            try { runRpt(dbMySql); }
            catch (Exception exc) { ex = exc; } // Do not Rethrow the objExceptiont, Catch it and send to Log file

            #region Update Progress Box
            // Update Progress Box
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));
            #endregion

            #region Print report
            if (ex == null)
            {
                Exception exx = null;
                // Printer output goes to the terminal's report printer; every other destination
                // goes through exportRpt with the chosen document format and the run counter.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) exx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exx = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["articlePromotionWindowID"]);

                    // The viewer window name ends with the run counter, so on the second run it is
                    // "ViewReport" + "ArticlePromotion" + "2" and each run opens its own window.
                    // The script is built here because ReportMethod is set to null just below.
                    if (exx == null)
                        execFunction = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articlePromotionWindowID"], "|ArticlePromotionReport", ReportMethod.FullHTTPExportFilename));
                }

                // The report and helper are released as soon as output is done, before the error
                // check.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // if something went wrong
                if (exx != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exx.Message, Global.GetFormatedException(exx, PageRequest));
                    // The error text says printing or running depending on the chosen destination.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else // if something went wrong
            {
                // When runRpt failed, printing and exporting are skipped entirely.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }
            #endregion

            // After a successful export the progress box runs the open-window script and closes;
            // for printing execFunction stays empty and the box just closes.
            if (!string.IsNullOrEmpty(execFunction))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, execFunction);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2);
        }

        /// <summary>
        /// Typing a from-family copies it into the to-family, which picks a single family and lets
        /// ChangedFamilyFilter enable the sub-family fields.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-family fields only when the from and to families are equal, not empty,
        /// and match an existing family code; for example, 5 and 5 with family 5 present enable
        /// them, while 5 and 8 disable them. The sub-family and sub-sub-family texts are always
        /// cleared, so runRpt treats them as open ranges until they are entered again.
        /// </summary>
        void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // Codes are compared as text, so "05" does not match family code 5.
                var query = from f in CompanyDatabase.Families
                            where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                            select f;
                if (query.Any())
                    family = query.First();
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

            // For a found family, stores the help lists' query and title in session so that
            // ApplySubFamilyFilter can re-apply them on later postbacks, then applies them now.
            if (family != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until a family has stored its query. It reads all four session values, so
        /// ChangedFamilyFilter writes them together.
        /// </summary>
        void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();

            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Finds the family again from the from-family text, then enables the sub-sub-family fields
        /// only when the from and to sub-families are equal, not empty, and belong to that family.
        /// The sub-sub-family texts are always cleared.
        /// </summary>
        void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            var queryFamily = from f in CompanyDatabase.Families
                              where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                              select f;
            if (queryFamily.Any())
                family = queryFamily.First();

            SubFamily subFamily = null;
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                // Matching on the family's ID limits the lookup to sub-families of the chosen
                // family.
                var querySubFamily = from sf in CompanyDatabase.SubFamilies
                                     where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID
                                     select sf;
                if (querySubFamily.Any())
                    subFamily = querySubFamily.First();
            }

            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;


            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // For a found sub-family, stores the query and a title naming both family and
            // sub-family in session, then applies them.
            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirrors ApplySubFamilyFilter one level down; its session keys are removed on first load,
        /// so it stays idle until ChangedSubFamilyFilter stores new values.
        /// </summary>
        void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the from code into the to code and moves the focus there; no further level
        /// depends on this value.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Sizes the form window and sets the export row and document type list for the chosen
        /// destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 360, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #region Private Methods

        /// <summary>
        /// The initial range texts equal the open bounds that runRpt uses for empty texts, so
        /// fields left unchanged keep the sub-family, sub-sub-family and supplier filters off.
        /// </summary>
        private void BindReport()
        {
            //-- Familias
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";

            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";

            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            // Matches the run of Z that runRpt uses for an empty article-to code.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            //-- Suppleiers
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
        }

        #endregion
    }
}
