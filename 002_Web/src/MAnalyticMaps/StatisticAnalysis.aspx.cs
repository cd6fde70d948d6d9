/*
 * Collects a date range, a service zone code range and report options, and on confirmation builds
 * a sales statistics report on a separate thread, then prints it or exports it and opens it in a
 * window. Page_Load fills defaults and drop-downs on the first load. The confirm button validates
 * the dates, shows a progress box, stores the request and starts ProcessReport in a new thread.
 * ProcessReport chooses a database by the end date, optionally reads the hotel's guests per day
 * from the chosen PMS interface, calls runRpt and then sends rpt to the printer or to a file.
 * runRpt feeds each document into nested totals (zone, date, meal schedule, hour) and flattens
 * them into cReportDetail rows for the layout, whose file name, from GetReportFilename, also
 * drives custom layout detection, window sizing and the export name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;
using DataDynamics.ActiveReports;
using Web.WebUserControls;

namespace Web.MAnalyticMaps
{
    public partial class StatisticAnalysis : WebUIBasePage
    {
        public override string PageOptionID { get { return "analyticMapsStatisticAnalysis"; } }

        /// <summary>
        /// Report shared by runRpt, which loads the layout and data into it, and ProcessReport,
        /// which prints or exports it and then disposes it and sets this field to null, so it
        /// serves one run per page instance.
        /// </summary>
        ActiveReport rpt = new ActiveReport();

        /// <summary>
        /// Helper holding the layout loader, the dynamic query lines added in runRpt and the export
        /// file name that ProcessReport reads through FullHTTPExportFilename after exportRpt;
        /// ProcessReport sets it to null when done.
        /// </summary>
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// Request stored on the request thread just before ProcessReport is started, so the worker
        /// thread can pass it to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Attached in OnInit on every request, not only the first load, so a postback click on
            // the confirm button reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Help lists are registered on every request; everything below up to the Escape
            // override runs only on the first load.
            RegisterTextboxHelp(txtFromServiceZoneCode, wucHLFromServiceZoneCode);
            RegisterTextboxHelp(txtToServiceZoneCode, wucHLToServiceZoneCode);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel has no server command; its client click runs the window close script.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Each option's value is the eReportSendTo member cast to byte and turned into
                // text; UpdateReportsFormWindowSize and ProcessReport convert it back with
                // Convert.ToByte. The printer option is left out in the SaaS working model.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // The blank entry with value "0" means no PMS interface; GetReportFilename and
                // ProcessReport test for "0" before looking an interface up.
                ddlPMSInterface.Items.Add(new ListItem("", "0"));
                // Active interfaces, ordered by designation, are listed only when the food and
                // beverage license option is present and at least one PMS interface is registered.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage) && CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0)
                {
                    foreach (DorneTia.PMSInterface pmsi in CompanyDatabase.PMSInterfaces.Where(pmsi => pmsi.IsActive).OrderBy(pmsi => pmsi.Designation))
                    {
                        ddlPMSInterface.Items.Add(new ListItem(pmsi.Designation, pmsi.ID.ToString()));
                    }

                    // The interface of the terminal's service zone takes precedence over the one
                    // in the general configuration.
                    if (CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID.HasValue)
                        Global.SetSafeDropdownValue(ref ddlPMSInterface, CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID);
                    else if (generalConfiguration.PMSInterfaceID.HasValue)
                        Global.SetSafeDropdownValue(ref ddlPMSInterface, generalConfiguration.PMSInterfaceID);
                }
                // The row is shown only when at least one interface was added after the blank
                // entry.
                TRPMSInterface.Visible = (ddlPMSInterface.Items.Count > 1);

                // On the first load the custom layout choice is preset; later calls from the
                // interface change keep the user's choice.
                CheckCustomReport(true);

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Counter of report runs for this page, starting at 0; ProcessReport increments it
                // and appends it to the export call and the report window name, so each run opens
                // under a different window name.
                ViewState.Add("StatisticAnalysisWindowID", 0);

                // Called directly with null arguments, which the handler does not read, to size
                // the window for the initial Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Runs on every request so the Escape key always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Sets the first-load defaults: dates from 1 January of the current working date's year up
        /// to that working date (a working date of 15 March gives 1 January to 15 March), zone
        /// codes 0 to 9999, show by hours checked and taxes excluded.
        /// </summary>
        private void BindReport()
        {
            DateTime dtNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            txtFromDate.Text = new DateTime(dtNow.Year, 1, 1).ToShortDateString();
            txtToDate.Text = dtNow.ToShortDateString();

            // Checked by default, but runRpt uses it only when cbTotalByMeals is also checked.
            cbShowByHours.Checked = true;
            cbIncludeTaxes.Checked = false;

            txtFromServiceZoneCode.Text = "0";
            txtToServiceZoneCode.Text = "9999";

            txtFromDate.Focus();
        }

        /// <summary>
        /// Returns the by-pax layout name when an interface is selected and that interface
        /// registers consumption classification, otherwise the plain name. The same name picks the
        /// layout loaded in runRpt, the custom file check, the window size and the export file
        /// name, so changing the interface requires CheckCustomReport and
        /// UpdateReportsFormWindowSize to run again.
        /// </summary>
        private string GetReportFilename()
        {
            if (ddlPMSInterface.SelectedValue != "0" && CompanyDatabase.PMSInterfaces.SingleOrDefault(pmsinterface => pmsinterface.ID == Convert.ToInt16(ddlPMSInterface.SelectedValue)).RegisterConsumptionClassification)
                return "StatisticAnalysisDetailedByPax";
            else
                return "StatisticAnalysis";
        }

        /// <summary>
        /// A different interface can switch the report file name, so the custom layout row and the
        /// window size are evaluated again; false keeps the custom layout choice the user made.
        /// </summary>
        protected void ddlPMSInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckCustomReport(false);

            UpdateReportsFormWindowSize();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateReportsFormWindowSize();
        }

        /// <summary>
        /// Shows the custom layout row only when the company has a custom version of the current
        /// report file. With canSetDefault the list is preset to index 1 when such a file exists
        /// and to index 0 when it does not; runRpt loads the custom layout when the selected value
        /// converts to 1.
        /// </summary>
        private void CheckCustomReport(bool canSetDefault)
        {
            if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, GetReportFilename()))
            {
                customReportRow.Visible = true;

                if (canSetDefault)
                    ddlCustomReport.SelectedIndex = 1;
            }
            else
            {
                customReportRow.Visible = false;

                if (canSetDefault)
                    ddlCustomReport.SelectedIndex = 0;
            }
        }

        private void UpdateReportsFormWindowSize()
        {
            // Hands a base size of 550 by 250, the current report file name and the send-to
            // choice, with the export row, document type list and form panel, to the shared
            // ReportTools.ReportMethods.SetReportsFormWindowSize.
            ReportTools.ReportMethods.SetReportsFormWindowSize(550, 250, this, PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, GetReportFilename(), (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Only the "Confirm" command is handled. After validation, the progress box script is
        /// registered with this response before the thread starts, and the request is stored for
        /// logging from ProcessReport.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (FormIsValid())
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                    PageRequest = Page.Request;
                    // ProcessReport runs off the request thread; it reads the control values and
                    // ViewState and reports progress through ProgressBox.SetInfo.
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Rejects an empty from or to date, or one later than the current working date, and marks
        /// the matching compare validator. Text that is not a date makes Convert.ToDateTime throw.
        /// A from date after the to date passes here and gives runRpt an empty query.
        /// </summary>
        private bool FormIsValid()
        {
            bool isValid = true;

            if (string.IsNullOrEmpty(txtFromDate.Text) || Convert.ToDateTime(txtFromDate.Text) > Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
            {
                cvFromDate.IsValid = false;
                isValid = false;
            }
            if (string.IsNullOrEmpty(txtToDate.Text) || Convert.ToDateTime(txtToDate.Text) > Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
            {
                cvToDate.IsValid = false;
                isValid = false;
            }           

            if (!IsValid)
                wucMessagePanel1.ShowMessage(Resource.GetString("ValidationGeneralMessage"));

            return isValid;
        }

        /// <summary>
        /// One flat row of the report data source with every value already formatted as text. Level
        /// is "Date", "MealSchedule" or "Hour", and every row repeats the zone and date columns
        /// filled by newDetail in runRpt, so the layout can group rows by zone and date.
        /// </summary>
        private class cReportDetail
        {
            public string ServiceZoneCode { get; set; }
            public string ServiceZoneDesignation { get; set; }
            public string TotalSales { get; set; }
            public string Pax { get; set; }
            public string PaxAverage { get; set; }
            public string PaxGuests { get; set; }
            public string PaxWalkby { get; set; }
            public string PaxOthers { get; set; }
            public string PaxNotClassified { get; set; }
            public string SeatsRotation { get; set; }
            public string CapitationTax { get; set; }
            public string TotalSalesPercentage { get; set; }

            public string Date { get; set; }
            public string DateSaleValue { get; set; }
            public string DateTotalSalesPercentage { get; set; }
            public string DatePax { get; set; }
            public string DatePaxAverage { get; set; }
            public string DatePaxGuests { get; set; }
            public string DatePaxWalkby { get; set; }
            public string DatePaxOthers { get; set; }
            public string DatePaxNotClassified { get; set; }
            public string DateSeatsRotation { get; set; }
            public string DateCapitationTax { get; set; }

            public int MealScheduleID { get; set; }
            public byte MealScheduleFromHour { get; set; }
            public byte MealScheduleToHour { get; set; }
            public string MealSchedulePax { get; set; }
            public string MealSchedulePaxAverage { get; set; }
            public string MealSchedulePaxGuests { get; set; }
            public string MealSchedulePaxWalkby { get; set; }
            public string MealSchedulePaxOthers { get; set; }
            public string MealSchedulePaxNotClassified { get; set; }
            public string MealScheduleDesignation { get; set; }
            public string MealScheduleSaleValue { get; set; }
            public string MealScheduleTotalSalesPercentage { get; set; }
            public string MealScheduleCapitationTax { get; set; }
            public string MealScheduleSeatsRotation { get; set; }

            public string Hour { get; set; }
            public string HourSaleValue { get; set; }
            public string HourTotalSalesPercentage { get; set; }
            public string HourPax { get; set; }
            public string HourPaxAverage { get; set; }
            public string HourPaxGuests { get; set; }
            public string HourPaxWalkby { get; set; }
            public string HourPaxOthers { get; set; }
            public string HourPaxNotClassified { get; set; }

            public string Level { get; set; }
        }

        /// <summary>
        /// Sums for one clock hour inside one meal schedule of one day; the hour comes from the
        /// document's DocumentDate.Hour, 0 to 23.
        /// </summary>
        private class cTotalByHour
        {
            public int Hour;
            public decimal TotalSales;
            public int Pax;
            public int PaxGuests;
            public int PaxWalkby;
            public int PaxOthers;
            public int PaxNotClassified;

            /// <summary>
            /// Share of the day's sales, for example 250 of 1000 gives 25; a zero day total returns
            /// 100.
            /// </summary>
            public decimal GetTotalSalesPercentage(decimal dateTotalSales)
            {
                if (dateTotalSales != decimal.Zero)
                    return TotalSales * 100 / dateTotalSales;
                return 100;
            }

            /// <summary>
            /// Pax can be zero or negative because documents of subtracting types count negatively;
            /// zero pax returns 0, and 300 over 12 pax gives 25.
            /// </summary>
            public decimal AveragePerPax
            {
                get
                {
                    if (Pax != 0)
                        return TotalSales / Pax;
                    return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Sums for one meal schedule of one day, with a bucket per hour; ID 0 gathers the sales
        /// that fall in none of the zone's schedules.
        /// </summary>
        private class cMealSchedule
        {
            public int ID;
            public decimal TotalSales;
            public int Pax;
            public int PaxGuests;
            public int PaxWalkby;
            public int PaxOthers;
            public int PaxNotClassified;
            public Dictionary<int, cTotalByHour> dicTotalByHours = new Dictionary<int, cTotalByHour>();

            public decimal GetTotalSalesPercentage(decimal dateTotalSales)
            {
                if (dateTotalSales != decimal.Zero)
                    return TotalSales * 100 / dateTotalSales;
                return 100;
            }

            public decimal AveragePerPax
            {
                get
                {
                    if (Pax != 0)
                        return TotalSales / Pax;
                    return decimal.Zero;
                }
            }

            /// <summary>
            /// Pax divided by the zone's seats, for example 90 pax with 60 seats gives 1.5; zero
            /// seats returns 0.
            /// </summary>
            public decimal GetSeatsRotation(int serviceZoneSeats)
            {
                if (serviceZoneSeats != 0)
                    return (decimal)Pax / serviceZoneSeats;
                return decimal.Zero;
            }

            /// <summary>
            /// Guest pax over the hotel's guests on that date, for example 30 of 120 gives 0.25;
            /// zero guests returns 0.
            /// </summary>
            public decimal GetCapitationTax(int guestsInDate)
            {
                if (guestsInDate != 0)
                    return (decimal)PaxGuests / guestsInDate;
                return decimal.Zero;
            }

            /// <summary>
            /// Adds to the meal totals and to the hour bucket, which is created on first use, so
            /// the hour buckets of a meal always sum to its totals.
            /// </summary>
            public void Add(int hour, decimal totalSales, int pax, int paxGuests, int paxWalkby, int paxOthers, int paxNotClassified)
            {
                TotalSales += totalSales;
                Pax += pax;
                PaxGuests += paxGuests;
                PaxWalkby += paxWalkby;
                PaxOthers += paxOthers;
                PaxNotClassified += paxNotClassified;

                cTotalByHour tbh;
                if (!dicTotalByHours.TryGetValue(hour, out tbh))
                {
                    tbh = new cTotalByHour() { Hour = hour };
                    dicTotalByHours.Add(hour, tbh);
                }
                tbh.TotalSales += totalSales;
                tbh.Pax += pax;
                tbh.PaxGuests += paxGuests;
                tbh.PaxWalkby += paxWalkby;
                tbh.PaxOthers += paxOthers;
                tbh.PaxNotClassified += paxNotClassified;
            }
        }

        /// <summary>
        /// Sums for one day of a zone, split by meal schedule; GuestsInDate is set when the date
        /// bucket is created and is not changed by later documents of that day.
        /// </summary>
        private class cTotalByDate
        {
            public DateTime Date;
            public decimal TotalSales;
            public int Pax;
            public int PaxGuests;
            public int PaxWalkby;
            public int PaxOthers;
            public int PaxNotClassified;
            public int GuestsInDate;
            public Dictionary<int, cMealSchedule> dicMealSchedule = new Dictionary<int, cMealSchedule>();

            /// <summary>
            /// Share of the zone's sales over the whole period; a zero zone total returns 100.
            /// </summary>
            public decimal GetTotalSalesPercentage(decimal serviceZoneTotalSales)
            {
                if (serviceZoneTotalSales != decimal.Zero)
                    return TotalSales * 100 / serviceZoneTotalSales;
                return 100;
            }

            public decimal AveragePerPax
            {
                get
                {
                    if (Pax != 0)
                        return TotalSales / Pax;
                    return decimal.Zero;
                }
            }

            public decimal GetSeatsRotation(int serviceZoneSeats)
            {
                if (serviceZoneSeats != 0)
                    return (decimal)Pax / serviceZoneSeats;
                return decimal.Zero;
            }

            /// <summary>
            /// Guest pax of the day over the hotel's guests on that day; zero guests returns 0.
            /// </summary>
            public decimal CapitationTax
            {
                get
                {
                    if (GuestsInDate != 0)
                        return (decimal)PaxGuests / GuestsInDate;
                    return decimal.Zero;
                }
            }

            /// <summary>
            /// Adds to the day totals and passes the same values, with the hour, to the meal
            /// schedule bucket, creating it on first use.
            /// </summary>
            public void Add(int mealScheduleID, int hour, decimal totalSales, int pax, int paxGuests, int paxWalkby, int paxOthers, int paxNotClassified)
            {
                TotalSales += totalSales;
                Pax += pax;
                PaxGuests += paxGuests;
                PaxWalkby += paxWalkby;
                PaxOthers += paxOthers;
                PaxNotClassified += paxNotClassified;

                cMealSchedule ms;
                if (!dicMealSchedule.TryGetValue(mealScheduleID, out ms))
                {
                    ms = new cMealSchedule() { ID = mealScheduleID };
                    dicMealSchedule.Add(mealScheduleID, ms);
                }
                ms.Add(hour, totalSales, pax, paxGuests, paxWalkby, paxOthers, paxNotClassified);
            }
        }

        /// <summary>
        /// Sums for one service zone over the whole period, split by date. Seats is copied from the
        /// zone and GuestsInDate is the sum of the hotel's guests over the dates on which the zone
        /// had documents.
        /// </summary>
        private class cTotalByServiceZone
        {
            public int ServiceZoneID;
            public int ServiceZoneCode;
            public string ServiceZoneDesignation;
            public int Seats;
            public decimal TotalSales;
            public int Pax;
            public int PaxGuests;
            public int PaxWalkby;
            public int PaxOthers;
            public int PaxNotClassified;
            public int GuestsInDate;
            public Dictionary<DateTime, cTotalByDate> dicTotalByDates = new Dictionary<DateTime, cTotalByDate>();

            public decimal AveragePerPax
            {
                get
                {
                    if (Pax != 0)
                        return TotalSales / Pax;
                    return decimal.Zero;
                }
            }

            /// <summary>
            /// Rotation over the whole period: total pax over the seats, not averaged by day; zero
            /// seats returns 0.
            /// </summary>
            public decimal SeatsRotation
            {
                get
                {
                    if (Seats != 0)
                        return (decimal)Pax / Seats;
                    return decimal.Zero;
                }
            }

            /// <summary>
            /// Guest pax of the period over the guests summed across the zone's dates with
            /// documents; zero returns 0.
            /// </summary>
            public decimal CapitationTax
            {
                get
                {
                    if (GuestsInDate != 0)
                        return (decimal)PaxGuests / GuestsInDate;
                    return decimal.Zero;
                }
            }

            /// <summary>
            /// Share of all zones' sales; a zero total returns 100.
            /// </summary>
            public decimal GetTotalSalesPercentage(decimal totalSales)
            {
                if (totalSales != decimal.Zero)
                    return TotalSales * 100 / totalSales;
                return 100;
            }

            /// <summary>
            /// Dates are keyed by their date part, and the guests are added only when a date bucket
            /// is new, so each date counts once: two documents on a day with 120 guests and one on
            /// a day with 100 give 220. The hour of dateTime picks the hour bucket further down.
            /// </summary>
            public void Add(int mealScheduleID, DateTime dateTime, decimal totalSales, int pax, int paxGuests, int paxWalkby, int paxOthers, int paxNotClassified, int guestsInDate)
            {
                TotalSales += totalSales;
                Pax += pax;
                PaxGuests += paxGuests;
                PaxWalkby += paxWalkby;
                PaxOthers += paxOthers;
                PaxNotClassified += paxNotClassified;

                cTotalByDate td;
                if (!dicTotalByDates.TryGetValue(dateTime.Date, out td))
                {
                    td = new cTotalByDate() { Date = dateTime.Date, GuestsInDate = guestsInDate };
                    dicTotalByDates.Add(dateTime.Date, td);
                    GuestsInDate += guestsInDate;
                }
                td.Add(mealScheduleID, dateTime.Hour, totalSales, pax, paxGuests, paxWalkby, paxOthers, paxNotClassified);
            }
        }

        /// <summary>
        /// Root of the totals, keyed by service zone ID; runRpt adds one call per document.
        /// </summary>
        private class cTotals
        {
            public Dictionary<int, cTotalByServiceZone> dicTotalsByServiceZone = new Dictionary<int, cTotalByServiceZone>();

            public void Add(DorneTia.ServiceZone serviceZone, cServiceZoneMealSchedule mealSchedule, DateTime date, decimal totalSales, int pax, int paxGuests, int paxWalkby, int paxOthers, int paxNotClassified, int guestsInDate)
            {
                cTotalByServiceZone szTotals;
                if (!dicTotalsByServiceZone.TryGetValue(serviceZone.ID, out szTotals))
                {
                    szTotals = new cTotalByServiceZone() { ServiceZoneID = serviceZone.ID, ServiceZoneCode = serviceZone.Code, ServiceZoneDesignation = serviceZone.Designation, Seats = serviceZone.NumberOfSeats };
                    dicTotalsByServiceZone.Add(serviceZone.ID, szTotals);
                }
                // A document outside every meal schedule of its zone goes to the meal bucket with
                // ID 0.
                szTotals.Add(mealSchedule?.ID ?? 0, date, totalSales, pax, paxGuests, paxWalkby, paxOthers, paxNotClassified, guestsInDate);
            }
        }

        /// <summary>
        /// Meal schedule of a zone as read in runRpt, with From and To built from hours and
        /// minutes.
        /// </summary>
        private class cServiceZoneMealSchedule
        {
            public int ID;
            public string Designation;
            public int ServiceZoneID;
            public System.TimeSpan From;
            public System.TimeSpan To;
            public bool AfterMidnight;

            /// <summary>
            /// AfterMidnight is true when the end is not later than the start, as in 22:00 to
            /// 02:00; a schedule with equal start and end is therefore treated as crossing midnight
            /// and matches every time of day.
            /// </summary>
            public cServiceZoneMealSchedule(int ID, int serviceZoneID, string designation, TimeSpan from, TimeSpan to, bool afterMidnight)
            {
                this.ID = ID;
                ServiceZoneID = serviceZoneID;
                Designation = designation;
                From = from;
                To = to;
                AfterMidnight = afterMidnight;
            }
        }

        /// <summary>
        /// Totals the closed sales documents of the chosen dates and service zones by zone and day
        /// (and, when asked, by meal schedule of the zone and by hour): sales value (with or
        /// without taxes, in local currency), pax with their consumption classification, average
        /// per pax, seats rotation, share of sales and, with a hotel interface, the capitation of
        /// the hotel's guests; and runs the report into rpt, which the caller prints or exports.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext db, DorneTia.PMSInterface pmsinterface, List<BusinessFunctions.BFPMS.cGuestsInPeriod> lGIP)
        {
            // The end bound is the day after the chosen to date and is used exclusively, so
            // documents at any time on the last day are included: a to date of 31 March selects
            // documents before 1 April 00:00.
            DateTime fromDate = Convert.ToDateTime(txtFromDate.Text).Date;
            DateTime toDate = Convert.ToDateTime(txtToDate.Text).Date.AddDays(1);
            // An empty from code means 0 and an empty to code means int.MaxValue; text that is not
            // a number throws here, and ProcessReport catches and logs it.
            int serviceZoneFrom = string.IsNullOrEmpty(txtFromServiceZoneCode.Text) ? 0 : Convert.ToInt32(txtFromServiceZoneCode.Text);
            int serviceZoneTo = string.IsNullOrEmpty(txtToServiceZoneCode.Text) ? int.MaxValue : Convert.ToInt32(txtToServiceZoneCode.Text);
            bool totalByMeals = cbTotalByMeals.Checked;
            // Hours are shown only together with the totals by meal.
            bool showByHours = totalByMeals && cbShowByHours.Checked;
            bool includeTaxes = cbIncludeTaxes.Checked;

            // The local currency gives the decimals for value formats and the ID passed to
            // GetFactor.
            DorneTia.Currency localCurrency = new BusinessFunctions.BFCurrency(db).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            string valueFormat = Global.GetValueStringFormat(localCurrency.DocumentDecimals, true);
            string percentageFormat = Global.GetPercentageStringFormat();
            // Seats rotation and capitation are printed with two decimals.
            string rateFormat = Global.GetValueStringFormat(2);
            byte customerEntityType = (byte)eEntityType.Customer;

            // Closed, not deleted and not canceled customer documents whose type adds or subtracts
            // in reports, dated in the range, whose issuing terminal's service zone code lies in
            // the code range. The zone comes from the terminal configuration of the document.
            var documents = (from dh in db.DocumentHeaders
                             join dt in db.DocumentTypes on dh.DocumentTypeID equals dt.ID
                             join tc in db.TerminalConfigurations on dh.TerminalConfigurationID equals tc.ID
                             join sz in db.ServiceZones on tc.ServiceZoneID equals sz.ID
                             where dh.DocumentDate >= fromDate && dh.DocumentDate < toDate &&
                                   dh.IsClosed == true && dh.IsDeleted == false && dh.IsCanceled == false && dt.EntityType == customerEntityType &&
                                   (dt.ReportOperationType == eReportOperationType.Add || dt.ReportOperationType == eReportOperationType.Subtract) &&
                                   sz.Code >= serviceZoneFrom && sz.Code <= serviceZoneTo
                             select new
                             {
                                 // Value is the total after discounts with or without taxes, still
                                 // in the document's currency; the currency factor is applied in
                                 // the loop below.
                                 dh.ID,
                                 dh.DocumentDate,
                                 Value = includeTaxes ? dh.TotalWithTaxesAfterDiscounts : dh.TotalWithoutTaxesAfterDiscounts,
                                 dh.Pax,
                                 dt.ReportOperationType,
                                 dh.DocumentCurrencyID,
                                 dh.LocalCurrencyPrice,
                                 ServiceZoneID = sz.ID
                             }).ToList();

            // The consumption classification a document's payment registered with the hotel.
            List<int> documentIDs = documents.Select(d => d.ID).ToList();
            // Only payments with a classification are read; when a document has several, the first
            // of its group in the fetched list is kept. A document with no entry is later counted
            // as not classified.
            Dictionary<int, int?> classifications = db.DocumentHeaderPayments.Where(dhp => documentIDs.Contains(dhp.DocumentHeaderID) && dhp.ConsumptionClassification != null)
                .Select(dhp => new { dhp.DocumentHeaderID, dhp.ConsumptionClassification }).ToList()
                .GroupBy(dhp => dhp.DocumentHeaderID).ToDictionary(g => g.Key, g => g.First().ConsumptionClassification);

            // Zones and meal schedules are loaded only for zones that have documents in the
            // result.
            List<int> serviceZoneIDs = documents.Select(d => d.ServiceZoneID).Distinct().ToList();
            Dictionary<int, DorneTia.ServiceZone> serviceZones = db.ServiceZones.Where(sz => serviceZoneIDs.Contains(sz.ID)).ToDictionary(sz => sz.ID);
            // ToList runs the query first, so the TimeSpans and cServiceZoneMealSchedule objects
            // are built in memory.
            List<cServiceZoneMealSchedule> mealSchedules = db.ServiceZoneMealSchedules.Where(ms => serviceZoneIDs.Contains(ms.ServiceZoneID)).ToList()
                .Select(ms => new cServiceZoneMealSchedule(ms.ID, ms.ServiceZoneID, ms.Designation, new TimeSpan(ms.FromHour, ms.FromMinute, 0), new TimeSpan(ms.ToHour, ms.ToMinute, 0),
                    new TimeSpan(ms.ToHour, ms.ToMinute, 0) <= new TimeSpan(ms.FromHour, ms.FromMinute, 0))).ToList();
            // Guests are summed per calendar date; with no guest list every date has 0 guests, and
            // every capitation comes out 0.
            Dictionary<DateTime, int> guestsByDate = (lGIP ?? new List<BusinessFunctions.BFPMS.cGuestsInPeriod>())
                .GroupBy(g => g.Date.Date).ToDictionary(g => g.Key, g => g.Sum(x => x.Guests));

            cTotals totals = new cTotals();
            foreach (var document in documents)
            {
                // The value is multiplied by the factor that POSReportTools.GetFactor derives from
                // the operation type, the document currency and its rate and the local currency;
                // the pax sign is set separately on the next line.
                decimal factor = MReports.POS.POSReportTools.GetFactor(document.ReportOperationType, document.DocumentCurrencyID, document.LocalCurrencyPrice, localCurrency.ID);
                // Documents of subtracting types count their pax negatively and missing pax counts
                // as 0: a subtracting document with 4 pax gives -4.
                int pax = (document.ReportOperationType == eReportOperationType.Subtract ? -1 : 1) * (document.Pax ?? 0);
                int? classification = classifications.ContainsKey(document.ID) ? classifications[document.ID] : null;
                // The time of day picks the meal schedule; the hour bucket uses DocumentDate.Hour
                // inside the totals classes.
                TimeSpan time = document.DocumentDate.TimeOfDay;
                // The zone's meal schedule whose time range holds the sale; one crossing midnight
                // holds the times after its start and before its end.
                cServiceZoneMealSchedule mealSchedule = mealSchedules.FirstOrDefault(ms => ms.ServiceZoneID == document.ServiceZoneID &&
                    (ms.AfterMidnight ? (time >= ms.From || time < ms.To) : (time >= ms.From && time < ms.To)));

                // The pax go into the guest, walk-by or other column for those three
                // classifications and into not classified when there is none; any other
                // classification value counts only in the total pax. The date's guest count is
                // passed every time but used only when that date is new for the zone.
                totals.Add(serviceZones[document.ServiceZoneID], mealSchedule, document.DocumentDate, document.Value * factor, pax,
                    classification == (int)eConsumptionClassification.Guest ? pax : 0,
                    classification == (int)eConsumptionClassification.WalkBy ? pax : 0,
                    classification == (int)eConsumptionClassification.Other ? pax : 0,
                    classification == null ? pax : 0,
                    guestsByDate.ContainsKey(document.DocumentDate.Date) ? guestsByDate[document.DocumentDate.Date] : 0);
            }

            // Base for each zone's share of sales, taken over all zones in the result.
            decimal allZonesTotalSales = totals.dicTotalsByServiceZone.Values.Sum(sz => sz.TotalSales);
            List<cReportDetail> reportDetails = new List<cReportDetail>();
            // Rows follow zone code, then date; inside a date, meal rows come in start order, each
            // followed by its hour rows when hours are shown.
            foreach (cTotalByServiceZone sz in totals.dicTotalsByServiceZone.Values.OrderBy(sz => sz.ServiceZoneCode))
            {
                foreach (cTotalByDate td in sz.dicTotalByDates.Values.OrderBy(td => td.Date))
                {
                    // Builds a row carrying the zone and date columns that every level repeats, so
                    // meal and hour rows also hold their zone and date totals.
                    Func<string, cReportDetail> newDetail = level => new cReportDetail()
                    {
                        Level = level,
                        ServiceZoneCode = sz.ServiceZoneCode.ToString(),
                        ServiceZoneDesignation = sz.ServiceZoneDesignation,
                        TotalSales = sz.TotalSales.ToString(valueFormat),
                        Pax = sz.Pax.ToString(),
                        PaxAverage = sz.AveragePerPax.ToString(valueFormat),
                        PaxGuests = sz.PaxGuests.ToString(),
                        PaxWalkby = sz.PaxWalkby.ToString(),
                        PaxOthers = sz.PaxOthers.ToString(),
                        PaxNotClassified = sz.PaxNotClassified.ToString(),
                        SeatsRotation = sz.SeatsRotation.ToString(rateFormat),
                        CapitationTax = sz.CapitationTax.ToString(rateFormat),
                        TotalSalesPercentage = sz.GetTotalSalesPercentage(allZonesTotalSales).ToString(percentageFormat),
                        Date = td.Date.ToShortDateString(),
                        DateSaleValue = td.TotalSales.ToString(valueFormat),
                        DateTotalSalesPercentage = td.GetTotalSalesPercentage(sz.TotalSales).ToString(percentageFormat),
                        DatePax = td.Pax.ToString(),
                        DatePaxAverage = td.AveragePerPax.ToString(valueFormat),
                        DatePaxGuests = td.PaxGuests.ToString(),
                        DatePaxWalkby = td.PaxWalkby.ToString(),
                        DatePaxOthers = td.PaxOthers.ToString(),
                        DatePaxNotClassified = td.PaxNotClassified.ToString(),
                        DateSeatsRotation = td.GetSeatsRotation(sz.Seats).ToString(rateFormat),
                        DateCapitationTax = td.CapitationTax.ToString(rateFormat)
                    };

                    // Without the totals by meal, each zone and date gives a single "Date" row.
                    if (!totalByMeals)
                    {
                        reportDetails.Add(newDetail("Date"));
                        continue;
                    }

                    // Meals in the order of their start; sales outside every schedule last.
                    foreach (cMealSchedule ms in td.dicMealSchedule.Values.OrderBy(ms => ms.ID == 0 ? 1 : 0).ThenBy(ms => mealSchedules.Where(s => s.ID == ms.ID).Select(s => s.From).FirstOrDefault()))
                    {
                        // There is no schedule for the ID 0 bucket, so its row has a blank
                        // designation and hours 0.
                        cServiceZoneMealSchedule schedule = mealSchedules.FirstOrDefault(s => s.ID == ms.ID);
                        cReportDetail mealDetail = newDetail("MealSchedule");
                        mealDetail.MealScheduleID = ms.ID;
                        mealDetail.MealScheduleDesignation = schedule == null ? "" : schedule.Designation;
                        // Only the hour part is kept: a 12:30 to 15:00 schedule shows 12 and 15.
                        mealDetail.MealScheduleFromHour = schedule == null ? (byte)0 : (byte)schedule.From.Hours;
                        mealDetail.MealScheduleToHour = schedule == null ? (byte)0 : (byte)schedule.To.Hours;
                        mealDetail.MealScheduleSaleValue = ms.TotalSales.ToString(valueFormat);
                        // The meal's share is of the day's sales, and its capitation uses the
                        // day's guests.
                        mealDetail.MealScheduleTotalSalesPercentage = ms.GetTotalSalesPercentage(td.TotalSales).ToString(percentageFormat);
                        mealDetail.MealSchedulePax = ms.Pax.ToString();
                        mealDetail.MealSchedulePaxAverage = ms.AveragePerPax.ToString(valueFormat);
                        mealDetail.MealSchedulePaxGuests = ms.PaxGuests.ToString();
                        mealDetail.MealSchedulePaxWalkby = ms.PaxWalkby.ToString();
                        mealDetail.MealSchedulePaxOthers = ms.PaxOthers.ToString();
                        mealDetail.MealSchedulePaxNotClassified = ms.PaxNotClassified.ToString();
                        mealDetail.MealScheduleSeatsRotation = ms.GetSeatsRotation(sz.Seats).ToString(rateFormat);
                        mealDetail.MealScheduleCapitationTax = ms.GetCapitationTax(td.GuestsInDate).ToString(rateFormat);
                        reportDetails.Add(mealDetail);

                        if (showByHours)
                        {
                            foreach (cTotalByHour th in ms.dicTotalByHours.Values.OrderBy(th => th.Hour))
                            {
                                cReportDetail hourDetail = newDetail("Hour");
                                hourDetail.MealScheduleID = ms.ID;
                                // For example hour 9 gives "09:00 - 09:59".
                                hourDetail.Hour = String.Format("{0:00}:00 - {0:00}:59", th.Hour);
                                hourDetail.HourSaleValue = th.TotalSales.ToString(valueFormat);
                                // Hour shares are of the whole day's sales, not of the meal's, so
                                // the hours of one meal add up to that meal's share.
                                hourDetail.HourTotalSalesPercentage = th.GetTotalSalesPercentage(td.TotalSales).ToString(percentageFormat);
                                hourDetail.HourPax = th.Pax.ToString();
                                hourDetail.HourPaxAverage = th.AveragePerPax.ToString(valueFormat);
                                hourDetail.HourPaxGuests = th.PaxGuests.ToString();
                                hourDetail.HourPaxWalkby = th.PaxWalkby.ToString();
                                hourDetail.HourPaxOthers = th.PaxOthers.ToString();
                                hourDetail.HourPaxNotClassified = th.PaxNotClassified.ToString();
                                reportDetails.Add(hourDetail);
                            }
                        }
                    }
                }
            }

            // The layout is the file named by GetReportFilename, taken from the company's custom
            // version when the custom list's value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, GetReportFilename(), Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = reportDetails;
            rpt.Restart();

            // Meal and hour lines print only when the totals are by meal; the capitation of the
            // hotel's guests only with a hotel interface.
            rpt.Sections["Detail"].Visible = totalByMeals;
            ReportMethod.SetControlVisibility(rpt, "lblCapitationTax", pmsinterface != null);
            ReportMethod.SetControlVisibility(rpt, "txtCapitationTax", pmsinterface != null);
            ReportMethod.SetControlVisibility(rpt, "txtDateCapitationTax", pmsinterface != null);
            ReportMethod.SetControlVisibility(rpt, "txtMealScheduleCapitationTax", pmsinterface != null);

            // Resource texts are applied first, then the header labels are set to the company, the
            // run time and the local currency code.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", localCurrency.CurrencyCode);

            // The query lines printed on the report are rebuilt on every run; the shown to date
            // subtracts the extra day added to the exclusive bound.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisDate") + ": " + fromDate.ToShortDateString() + " - " + toDate.AddDays(-1).ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisServiceZoneFromCode") + " " + txtFromServiceZoneCode.Text + " " + Resource.GetString("StatisticAnalysisServiceZoneToCode") + " " + txtToServiceZoneCode.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisTotalByMeals") + ": " + (totalByMeals ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisShowByHours") + ": " + (showByHours ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisIncludeTaxes") + ": " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            if (pmsinterface != null)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("StatisticAnalysisPMSInterface") + ": " + pmsinterface.Designation);
            }
            // A line is added when the data came from a read-only database.
            if (IsReadOnlyDatabase(db))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report into rpt; ProcessReport then prints or exports it.
            rpt.Run(false);
        }

        /// <summary>
        /// Runs on the worker thread started by wucButton_OnCommand. It has two progress steps,
        /// plus one when a PMS interface is chosen. Each failure is logged, puts the progress box
        /// into its error state and ends the run; success closes the box, first running the script
        /// that opens the exported report when there is one.
        /// </summary>
        private void ProcessReport()
        {
            Exception pException = null;
            string ReportScript = "";
            int pStep = 0;
            int pTotalSteps = 2;

            // Incremented before the export so the export call and the window name use this run's
            // number.
            this.ViewState["StatisticAnalysisWindowID"] = (int)this.ViewState["StatisticAnalysisWindowID"] + 1;

            // The database is chosen by the to date, and the same context serves the guest lookup
            // and runRpt.
            DorneTia.DorneTiaDataContext db = GetReadOnlyDatabase(Convert.ToDateTime(txtToDate.Text));

            List<BusinessFunctions.BFPMS.cGuestsInPeriod> lGIP = null;
            DorneTia.PMSInterface pmsinterface = null;
            if (ddlPMSInterface.SelectedValue != "0")
            {
                // The extra step is reading the hotel's guests for the period.
                pTotalSteps++;
                pmsinterface = db.PMSInterfaces.SingleOrDefault(pmsi => pmsi.ID == Convert.ToInt16(ddlPMSInterface.SelectedValue));

                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, pTotalSteps, pStep++, Resource.GetString("ReportProgressBoxStatisticAnalysisGetGuestsInPeriod"), false, true);

                BusinessFunctions.BFPMS BFPMS = new BusinessFunctions.BFPMS(db);
                // The guests are requested for the dates as typed, both parsed again from the text
                // boxes.
                BusinessFunctions.BFPMS.eErrorNumber pmsResult = BFPMS.GetGuestsInPeriod(pmsinterface.ID, Convert.ToDateTime(txtFromDate.Text), Convert.ToDateTime(txtToDate.Text), out lGIP);

                // A failure with an exception logs it and shows a generic guests message; one
                // without shows the message resource for the error number, looked up for the
                // DocumentPayment operation.
                if (pmsResult != BusinessFunctions.BFPMS.eErrorNumber.OperationSuccessfully)
                {
                    if (BFPMS.LastException != null)
                    {
                        LogTools.Add(LogTools.eType.FatalError, BFPMS.LastException.Message, Global.GetFormatedException(BFPMS.LastException, PageRequest));
                        ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportProgressBoxStatisticAnalysisExceptionGettingGuestsInPeriod"), false, false);
                    }
                    else
                    {
                        ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString(BusinessFunctions.BFPMS.GetErrorNumberResourceID(pmsResult, BusinessFunctions.BFPMS.ePMSOperation.DocumentPayment)), false, false);
                    }

                    return;
                }
            }

            if (pException == null)
            {
                // Any exception from runRpt, including bad date or code text, is kept and handled
                // in the else branch below.
                try
                {
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, pTotalSteps, pStep++, Resource.GetString("ReportProgressBoxPreparing"), false, true);
                    runRpt(db, pmsinterface, lGIP);
                }
                catch (Exception ex)
                {
                    pException = ex;
                }
            }

            if (pException == null)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, pTotalSteps, pStep++, Resource.GetString("ReportProgressBoxPrinting"), false, true);
                Exception rptException = null;

                // Printer runs send rpt to the terminal's report printer; every other choice
                // exports it and, on success, builds the script that opens the report window named
                // by the report file name and the run counter.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    rptException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    rptException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, GetReportFilename(), CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["StatisticAnalysisWindowID"]);
                    if (rptException == null)
                    {
                        ReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + GetReportFilename() + (int)this.ViewState["StatisticAnalysisWindowID"], "|StatisticAnalysisReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                // rpt and ReportMethod are released after printing or exporting, whether or not
                // that failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (rptException != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, rptException.Message, Global.GetFormatedException(rptException, PageRequest));

                    // The error message depends on whether the report was being printed or run.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, pException.Message, Global.GetFormatedException(pException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);

                return;
            }
            
            // Exports end by running the window script as the box closes; printer runs just close
            // the box.
            if (!String.IsNullOrEmpty(ReportScript))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, pTotalSteps, pTotalSteps, "", false, false, ReportScript);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, pTotalSteps, pTotalSteps, "", false, false, "");
        }

        /// <summary>
        /// Show by hours is usable only with the totals by meal, and unchecking meals also clears
        /// it.
        /// </summary>
        protected void cbTotalByMeals_CheckedChanged(object sender, EventArgs e)
        {
            cbShowByHours.Enabled = cbTotalByMeals.Checked;
            if (!cbTotalByMeals.Checked)
                cbShowByHours.Checked = false;
        }
    }
}
