/*
 * Renders a pop-up month calendar and hands the clicked date back to the window that opened it.
 * Month and year drop-downs, plus previous and next buttons routed through wucButton_OnCommand,
 * choose the month, and RefreshCalendar rebuilds TABLECalendar as whole Monday-to-Sunday weeks.
 * Clicking a day runs the client SelectDate function, which writes day.month.year into
 * txtSelectedDate and posts back through lbSelectDate, so the server reads the date from that text
 * box. The query string supplies the starting date and says where the result goes: a control to
 * set, or a named script function to call.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

using DorneTia;

namespace Web.UI
{
    public partial class Calendar : WebUIBasePage
    {
        /// <summary>
        /// Both month buttons share one command handler, which tells them apart by the command name
        /// each is given in InitButton in Page_Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonPreviousMonth.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonNextMonth.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Convert.ToBoolean yields false for a missing parameter, accepts true or false in any
            // letter case, and throws FormatException for any other text.
            if(Convert.ToBoolean(this.Page.Request.QueryString["ShowPOSCalendar"]))
            {
                AddCSS(CurrentSession.Style.POSCalendar);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Javascript

            // Built and registered on every request, postbacks included, so each rendered page has
            // SelectDate; the postback reference makes lbSelectDate_Click run after the text box
            // has been filled.
            string JS =
            #region SelectDate(day, month, year)
 @"function SelectDate(day, month, year)
{
" +
string.Format(@"    document.getElementById('{0}').value = day + '.' + month + '.' + year;
",
txtSelectedDate.ClientID) +
ClientScript.GetPostBackEventReference(lbSelectDate, "") + @";
}";
            #endregion // End of SelectDate(day, month, year)

            ClientScript.RegisterClientScriptBlock(this.GetType(), "JSCalendarSelectedDate ", JS, true);

            #endregion // End of Javascript

            if (!IsPostBack)
            {
                // Fallback to the server clock: if ControlValue fails to convert or the
                // working-date lookup throws, the throw happens before the assignment and the
                // empty catch leaves this value in place.
                DateTime SelectedDate = DateTime.Now;

                try
                {
                    if (Request.QueryString["ControlValue"] != null && Request.QueryString["ControlValue"].Length > 0)
                    {
                        // Convert.ToDateTime parses with the server's current culture, so the
                        // caller must send the date in that culture's format.
                        SelectedDate = Convert.ToDateTime(Request.QueryString["ControlValue"]);
                    }
                    else
                    {
                        SelectedDate = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company);
                    }
                }
                catch { }


                // The year list reaches ten years beyond both the selected and the current year; a
                // selected year two years after the current one gives 23 entries, from ten before
                // the current year to ten after the selected one.
                int minYear = Math.Min(SelectedDate.Year,DateTime.Now.Year) - 10;
                int maxYear = Math.Max(SelectedDate.Year, DateTime.Now.Year) + 10;
                for (int iYear = minYear; iYear <= maxYear; iYear++)
                {
                    ddlYear.Items.Add(new ListItem(iYear.ToString(), iYear.ToString()));
                }

                // Setting SelectedValue needs a matching item, so the month list must carry values
                // 1 to 12 without leading zeros, in calendar order for the index stepping in
                // wucButton_OnCommand.
                ddlMonth.SelectedValue = SelectedDate.Month.ToString();
                ddlYear.SelectedValue = SelectedDate.Year.ToString();

                this.wucButtonPreviousMonth.InitButton("ButtonPreviousMonth", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonNextMonth.InitButton("ButtonNextMonth", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();

                RefreshCalendar();
            }

            ddlMonth.Focus();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void RefreshCalendar()
        {
            // The month and year come from the drop-downs, so callers set those first and then
            // call this method.
            int CurrentMonth = Convert.ToInt32(ddlMonth.SelectedValue);
            int CurrentYear = Convert.ToInt32(ddlYear.SelectedValue);

            #region Populate Calendar

            string CSS = "";
            // Used only to mark the working day; the equality test below matches only when this
            // value equals a grid day's midnight DateTime exactly.
            DateTime currentWorkingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            DateTime dtFirstDayOfCalendar = new DateTime(CurrentYear, CurrentMonth, 1);
            // Steps back a day at a time until Monday, pulling in the tail of the previous month;
            // if the 1st is a Wednesday, the grid starts two days earlier.
            for (; dtFirstDayOfCalendar.DayOfWeek != DayOfWeek.Monday; dtFirstDayOfCalendar = dtFirstDayOfCalendar.AddDays(-1)) ;

            // The first of the next month minus one day gives the last day of the shown month,
            // whatever its length.
            DateTime dtLastDayOfCalendar = new DateTime(CurrentYear, CurrentMonth, 1);
            dtLastDayOfCalendar = dtLastDayOfCalendar.AddMonths(1);
            dtLastDayOfCalendar = dtLastDayOfCalendar.AddDays(-1);

            // Steps forward to Sunday so the last row is a full week; a month ending on a Friday
            // gains two days of the next month.
            for (; dtLastDayOfCalendar.DayOfWeek != DayOfWeek.Sunday; dtLastDayOfCalendar = dtLastDayOfCalendar.AddDays(1)) ;


            HtmlTableRow row = new HtmlTableRow();

            // Each pass adds one cell, and the range runs from a Monday to a Sunday, so every row
            // gets exactly seven cells.
            for (DateTime dtDay = dtFirstDayOfCalendar; dtDay <= dtLastDayOfCalendar; dtDay = dtDay.AddDays(1))
            {
                // A Monday closes the previous row, except the very first day, which would
                // otherwise add an empty row.
                if (dtDay.DayOfWeek == DayOfWeek.Monday && dtDay.CompareTo(dtFirstDayOfCalendar) != 0)
                {
                    TABLECalendar.Rows.Add(row);
                    row = new HtmlTableRow();
                }

                CSS = "cCalendarCurrentMonth";

                if (dtDay.Month != CurrentMonth || dtDay.Year != CurrentYear)
                {
                    CSS = "cCalendarOtherMonth";
                }

                // The suffix joins the class name itself, giving cCalendarCurrentMonthWeekend or
                // cCalendarOtherMonthWeekend rather than a second class.
                if (dtDay.DayOfWeek == DayOfWeek.Saturday || dtDay.DayOfWeek == DayOfWeek.Sunday)
                {
                    CSS += "Weekend";
                }

                // The leading space makes cCalendarCurrentDay a second class beside the month
                // class.
                if (dtDay == currentWorkingDate)
                {
                    CSS += " cCalendarCurrentDay";
                }

                HtmlTableCell cell = new HtmlTableCell();
                cell.Attributes["class"] = CSS;
                // The link passes plain numbers to SelectDate and returns false so the browser
                // does not follow the href.
                cell.InnerHtml = string.Format(@"<a href='#' onclick='SelectDate({0},{1},{2});return(false);'>{0}</a>", dtDay.Day, dtDay.Month, dtDay.Year);
                row.Cells.Add(cell);
            }

            // A row is only added when the next Monday arrives, so the final week is added here.
            TABLECalendar.Rows.Add(row);

            #endregion // End of Populate Calendar

        }

        protected void ddlMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCalendar();
        }

        protected void ddlYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCalendar();
        }

        protected void lbSelectDate_Click(object sender, EventArgs e)
        {
            // The argument is the day.month.year text the client SelectDate wrote just before
            // posting back.
            wucButton_OnCommand("SelectDate", txtSelectedDate.Text);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            #region Previous Month click

            // Stepping by index relies on the month list being in calendar order and the year list
            // ascending, as Page_Load builds it.
            if (command == "ButtonPreviousMonth")
            {
                if (ddlMonth.SelectedIndex > 0)
                {
                    ddlMonth.SelectedIndex = ddlMonth.SelectedIndex - 1;
                }
                else if (ddlYear.SelectedIndex > 0)
                {
                    // From January, moves to December of the year listed before.
                    ddlMonth.SelectedIndex = ddlMonth.Items.Count - 1;
                    ddlYear.SelectedIndex = ddlYear.SelectedIndex - 1;
                }
                else if (Convert.ToInt32(ddlYear.SelectedValue) > 1930)
                {
                    // At the first listed year and above 1930, an earlier year is inserted at the
                    // top; Insert reads SelectedValue while the old year is still selected, and
                    // only then does selection move to index 0. At 1930 the click changes nothing
                    // but still redraws.
                    ddlMonth.SelectedIndex = ddlMonth.Items.Count - 1;
                    ddlYear.Items.Insert(0, new ListItem((Convert.ToInt32(ddlYear.SelectedValue) - 1).ToString(), (Convert.ToInt32(ddlYear.SelectedValue) - 1).ToString()));
                    ddlYear.SelectedIndex = 0;
                }

                RefreshCalendar();

                return;
            }

            #endregion // End of Previous Month click

            #region Next Month click

            if (command == "ButtonNextMonth")
            {
                if (ddlMonth.SelectedIndex < ddlMonth.Items.Count - 1)
                {
                    ddlMonth.SelectedIndex = ddlMonth.SelectedIndex + 1;
                }
                else if (ddlYear.SelectedIndex < ddlYear.Items.Count - 1)
                {
                    ddlMonth.SelectedIndex = 0;
                    ddlYear.SelectedIndex = ddlYear.SelectedIndex + 1;
                }
                else if (Convert.ToInt32(ddlYear.SelectedValue) < 2100)
                {
                    // From December of the last listed year, below 2100, the next year is appended
                    // and selected, so the list can grow past the range Page_Load built; at 2100
                    // nothing changes.
                    ddlMonth.SelectedIndex = 0;
                    ddlYear.Items.Add(new ListItem((Convert.ToInt32(ddlYear.SelectedValue) + 1).ToString(), (Convert.ToInt32(ddlYear.SelectedValue) + 1).ToString()));
                    ddlYear.SelectedIndex = ddlYear.Items.Count - 1;
                }

                RefreshCalendar();

                return;
            }

            #endregion // End of Next Month click

            #region Select Date click

            if (command == "SelectDate")
            {
                //Ex argument: 2.2.2012

                string[] datePart = argument.Split('.'); //   datePart[0] = Day, datePart[1] = Month, datePart[2] = Year
                // The parts are day, month and year, so they go to the constructor in reverse
                // order; text that does not split into three numbers, or an impossible date,
                // throws.
                DateTime selectedDate = new DateTime(Convert.ToInt32(datePart[2]), Convert.ToInt32(datePart[1]), Convert.ToInt32(datePart[0]));

                // ControlToUpdate takes precedence; JSFunctionToExecute is used only when it is
                // empty, and with neither parameter nothing is sent back.
                if (!string.IsNullOrEmpty(Request.QueryString["ControlToUpdate"]))
                {
                    // The date goes back as a short date string in the server culture, and the
                    // change event fires only when FireOnChangeEvent is exactly 1.
                    Window.ExecuteJavascriptSetValue(Window.ParentID, Request.QueryString["ControlToUpdate"], selectedDate.ToShortDateString(),
                            !string.IsNullOrEmpty(Request.QueryString["FireOnChangeEvent"]) && Request.QueryString["FireOnChangeEvent"] == "1", Window.ID);
                }
                else if (!string.IsNullOrEmpty(Request.QueryString["JSFunctionToExecute"]) && IsJavascriptFunctionName(Request.QueryString["JSFunctionToExecute"]))
                {
                    // The parent gets a call such as Name(day,month,year,week), four unquoted
                    // numbers, the last from Global.GetNumberOfWeek.
                    Window.ExecuteJavascript(Window.ParentID,
                                             string.Format("{0}({1},{2},{3},{4})",
                                             Request.QueryString["JSFunctionToExecute"],
                                             selectedDate.Day,
                                             selectedDate.Month,
                                             selectedDate.Year,
                                             Global.GetNumberOfWeek(selectedDate)),
                                             Window.ID);
                }
            }
            #endregion // End of Select Date click
        }

        /// <summary>
        /// Accepts one identifier or a dotted chain of them, each starting with a letter,
        /// underscore or dollar sign; \z anchors at the true end, so a trailing newline, which $
        /// would allow, is rejected. The name is spliced into script text, so only names passing
        /// this check are used.
        /// </summary>
        private static bool IsJavascriptFunctionName(string name)
        {
            return Regex.IsMatch(name, @"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*\z");
        }
    }
}
