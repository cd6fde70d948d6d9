/*
 * Edits a service zone's meal time slots in a popup, where each slot is one row made of a
 * designation box plus from/to hour and minute dropdowns. The rows are built once on the first
 * request and kept in session, so the same control objects come back on every postback. On first
 * load the slot entities come from session or, for Edit and Clone with nothing in session, from
 * the database, and ten blank rows are appended after them. Page_Load rebuilds the table from
 * those rows on every request. Confirm checks the filled rows for blank or overlapping times,
 * writes the sorted entities back to session and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;

namespace Web.MFiles
{
    public class ServiceZoneMealScheduleList : WebUIBasePage
    {
        /// <summary>
        /// Session key for the list of schedule entities; it is read when the page starts and
        /// overwritten only by ConfirmForm. It is public so the key can be used outside this page.
        /// </summary>
        public const string SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST = "ServiceZoneMealScheduleList";
        /// <summary>
        /// Session key for the cMealSchedule rows, whose control instances are reused on every
        /// postback of the dialog.
        /// </summary>
        const string SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST_TEMPORARY = "ServiceZoneMealScheduleListTemporary";

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl DIVAjaxPanel;
        protected HtmlImage AjaxProgress;
        protected UpdatePanel UpdatePanel1;
        protected Label lblDesignation;
        protected Label lblFromHour;
        protected Label lblToHour;
        protected Panel panelServiceZoneMealScheduleList;
        protected HtmlTable TABLEServiceZoneMealScheduleList;
        protected WebUserControls.wucButton wucButtonConfirm;
        protected WebUserControls.wucButton wucButtonCancel;
        protected WebUserControls.wucButton wucButtonClose;
        protected WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Row controls for this request; built on first load, otherwise taken from session in
        /// LoadMealSchedule.
        /// </summary>
        private List<cMealSchedule> listMealSchedule = new List<cMealSchedule>();
        /// <summary>
        /// Entity list that ConfirmForm clears, refills and stores back; it stays empty for a new
        /// zone with nothing in session.
        /// </summary>
        private List<DorneTia.ServiceZoneMealSchedule> listServiceZoneMealSchedule = new List<DorneTia.ServiceZoneMealSchedule>();

        public override string PageOptionID
        {
            get
            {
                return "fileServiceZones";
            }
        }
        /// <summary>
        /// Rows are loaded here, before Page_Load, so SetEvents and DrawTable find listMealSchedule
        /// already filled; the Confirm handler is attached before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);
            LoadMealSchedule();
        }
        private void LoadMealSchedule()
        {
            #region Load from session the list of ServiceZoneMealSchedule

            // A list already in session is used instead of the database, so slots confirmed
            // earlier in the session are shown rather than the stored ones.
            if (Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST] != null)
            {
                listServiceZoneMealSchedule = (List<DorneTia.ServiceZoneMealSchedule>)Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST];
            }

            #endregion
            #region Create or recover session list of meal schedule

            if (!IsPostBack)
            {
                if (Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST] == null)
                {
                    // Edit and Clone read the zone's rows from the database when the session key
                    // is empty; a new zone starts with just the blank rows.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        listServiceZoneMealSchedule = (from szms in CompanyDatabase.ServiceZoneMealSchedules
                                                       where szms.ServiceZoneID == PageOperationID
                                                       orderby szms.FromHour, szms.FromMinute
                                                       select szms).ToList();
                    }
                }

                // Row IDs run 1, 2, 3 and on from Count + 1, making control IDs unique and fixing
                // the row order that ConfirmForm compares in; three saved slots give rows 1 to 3
                // and blank rows 4 to 13.
                foreach (var serviceZoneMealSchedule in listServiceZoneMealSchedule)
                {
                    listMealSchedule.Add(new cMealSchedule(listMealSchedule.Count + 1, serviceZoneMealSchedule.Designation, serviceZoneMealSchedule.FromHour, serviceZoneMealSchedule.FromMinute, serviceZoneMealSchedule.ToHour, serviceZoneMealSchedule.ToMinute));
                }

                //Add 10 more lines
                for (int i = 0; i < 10; i++)
                {
                    // Blank rows pass null times, so their dropdowns stay on the empty first item.
                    listMealSchedule.Add(new cMealSchedule(listMealSchedule.Count + 1, "", null, null, null, null));
                }

                // Both lists are stored even when the entity list is empty, so later postbacks
                // read them back from session instead of querying again.
                Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST] = listServiceZoneMealSchedule;
                Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST_TEMPORARY] = listMealSchedule;
            }
            else
            {
                // On postback the same row objects come back, so control IDs stay the same and
                // posted values and TextChanged events map onto the same rows.
                listMealSchedule = (List<cMealSchedule>)Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST_TEMPORARY];
            }

            #endregion
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request; ConfirmForm, which runs later in the same request, may
            // show a new message.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                
                wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();

                // Users without edit rights get only Close; Confirm and Cancel are hidden for
                // them.
                wucButtonConfirm.Visible = PageOptionAccess.CanEdit;
                wucButtonCancel.Visible = PageOptionAccess.CanEdit;
                wucButtonClose.Visible = !PageOptionAccess.CanEdit;

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }
            
            // Handlers are attached on every request because OnUnload removes them at the end of
            // each.
            SetEvents();

            // The dynamic rows are rebuilt on every request, since controls added in code are not
            // recreated by the page on postback.
            DrawTable();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        protected override void OnUnload(EventArgs e)
        {
            // The row controls live in session, so the handlers of this page instance are
            // detached at the end of each request; SetEvents attaches them again next time.
            if (listMealSchedule != null)
            {
                foreach (cMealSchedule Control in listMealSchedule)
                {
                    Control.txtDesignation.TextChanged -= TxtDesignation_TextChanged;
                }
            }
            base.OnUnload(e);
        }
        private void SetEvents()
        {
            foreach (cMealSchedule Control in listMealSchedule)
            {
                Control.txtDesignation.TextChanged += TxtDesignation_TextChanged;
                // AutoPostBack posts a designation change at once, so TxtDesignation_TextChanged
                // can clear that row's times right away.
                Control.txtDesignation.AutoPostBack = true;
            }
        }
        /// <summary>
        /// When a designation is emptied, all four time dropdowns go back to the blank first item,
        /// so an unused row keeps no stale times.
        /// </summary>
        private void TxtDesignation_TextChanged(object sender, EventArgs e)
        {
            // The match is on the control ID, which carries the row number and so names a single
            // row.
            cMealSchedule mScheduleControls = listMealSchedule.Where(ms => ms.txtDesignation.ID == ((TextBox)sender).ID).Single<cMealSchedule>();

            if (String.IsNullOrEmpty(mScheduleControls.txtDesignation.Text))
            {
                mScheduleControls.ddlFromHour.SelectedIndex = 0;
                mScheduleControls.ddlFromMinute.SelectedIndex = 0;

                mScheduleControls.ddlToHour.SelectedIndex = 0;
                mScheduleControls.ddlToMinute.SelectedIndex = 0;
            }
        }
        private void DrawTable()
        {
            // Row styles alternate, with the first row drawn in the alternate style.
            bool alternate = true;

            foreach (cMealSchedule ms in listMealSchedule)
            {
                HtmlTableRow tableRow = HTMLTools.CreateNewRow(alternate);
                alternate = !alternate;

                HTMLTools.AddCell(tableRow, "cServiceZoneMealScheduleDesignation", "left", ms.txtDesignation);
                HTMLTools.AddCell(tableRow, "cServiceZoneMealScheduleFromHour", ms.ddlFromHour, new LiteralControl(":"), ms.ddlFromMinute, ms.cvFromHour);
                HTMLTools.AddCell(tableRow, "cServiceZoneMealScheduleToHour", "left", ms.ddlToHour, new LiteralControl(":"), ms.ddlToMinute, ms.cvToHour);

                TABLEServiceZoneMealScheduleList.Rows.Add(tableRow);

                // Error markers are hidden on every draw; ConfirmForm runs after Page_Load, so a
                // marker it turns on stays visible for that response.
                ms.cvFromHour.Visible = false;
                ms.cvToHour.Visible = false;
            }

            if (!IsPostBack)
            {
                // The list always holds at least the ten blank rows, so First finds a row to
                // focus.
                listMealSchedule.First<cMealSchedule>().txtDesignation.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// Checks each filled row against the rows above it and stops at the first problem, marking
        /// the row and showing a warning; only when all rows pass does it rebuild the entity list
        /// and close the window. Rows with an empty designation are skipped whatever their times.
        /// </summary>
        private void ConfirmForm()
        {
            foreach (cMealSchedule ms in listMealSchedule)
            {
                if (string.IsNullOrEmpty(ms.txtDesignation.Text))
                {
                    continue;
                }

                // Hours and minutes are required; a blank item posts an empty value, and
                // Convert.ToByte of an empty string throws.
                if (string.IsNullOrEmpty(ms.ddlFromHour.SelectedValue) || string.IsNullOrEmpty(ms.ddlFromMinute.SelectedValue))
                {
                    ms.cvFromHour.Visible = true;
                    ms.ddlFromHour.Focus();
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                if (string.IsNullOrEmpty(ms.ddlToHour.SelectedValue) || string.IsNullOrEmpty(ms.ddlToMinute.SelectedValue))
                {
                    ms.cvToHour.Visible = true;
                    ms.ddlToHour.Focus();
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                // From gets second 0 and To gets second 59, so a slot covers its whole end minute:
                // 12:00 to 13:00 runs until 13:00:59, and a next slot starting at 13:00 counts as
                // overlapping.
                TimeSpan msFrom = new TimeSpan(Convert.ToByte(ms.ddlFromHour.SelectedValue), Convert.ToByte(ms.ddlFromMinute.SelectedValue), 0);
                TimeSpan msTo = new TimeSpan(Convert.ToByte(ms.ddlToHour.SelectedValue), Convert.ToByte(ms.ddlToMinute.SelectedValue), 59);

                foreach (cMealSchedule mscheck in listMealSchedule)
                {
                    // Only rows above the current one are compared, so each pair is checked once
                    // and the later row is the one marked.
                    if (mscheck.ID == ms.ID)
                    {
                        break;
                    }

                    if (string.IsNullOrEmpty(mscheck.txtDesignation.Text))
                    {
                        continue;
                    }

                    // Earlier filled rows already passed the blank-time check in their own pass,
                    // so these conversions get numbers.
                    TimeSpan msFrom2 = new TimeSpan(Convert.ToByte(mscheck.ddlFromHour.SelectedValue), Convert.ToByte(mscheck.ddlFromMinute.SelectedValue), 0);
                    TimeSpan msTo2 = new TimeSpan(Convert.ToByte(mscheck.ddlToHour.SelectedValue), Convert.ToByte(mscheck.ddlToMinute.SelectedValue), 59);

                    eIntersectResult er = Intersect(msFrom, msTo, msFrom2, msTo2);
                    if (er != eIntersectResult.NotIntersect)
                    {
                        // From marks the start time of the current row as the clashing side, and
                        // To marks its end time.
                        if (er == eIntersectResult.From)
                        {
                            ms.cvFromHour.Visible = true;
                            ms.ddlFromHour.Focus();
                        }
                        else if (er == eIntersectResult.To)
                        {
                            ms.cvToHour.Visible = true;
                            ms.ddlToHour.Focus();
                        }

                            wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneMealScheduleListErrorDefinedHourssIntersectWithPreviousDefined"), false);
                        return;
                    }
                }
            }

            // Cleared and refilled so the stored list holds exactly the rows of this Confirm and
            // nothing left from before.
            listServiceZoneMealSchedule.Clear();
            // SelectedIndex is the value plus one because of the blank first item, so sorting by
            // index sorts by time: 07:30 (indexes 8 and 31) comes before 12:00 (indexes 13 and 1).
            foreach (cMealSchedule ms in listMealSchedule.OrderBy(ms => ms.ddlFromHour.SelectedIndex).ThenBy(ms => ms.ddlFromMinute.SelectedIndex))
            {
                if (string.IsNullOrEmpty(ms.txtDesignation.Text))
                {
                    continue;
                }

                listServiceZoneMealSchedule.Add(new DorneTia.ServiceZoneMealSchedule()
                {
                    Designation = ms.txtDesignation.Text,
                    FromHour = Convert.ToByte(ms.ddlFromHour.SelectedValue),
                    FromMinute = Convert.ToByte(ms.ddlFromMinute.SelectedValue),
                    ToHour = Convert.ToByte(ms.ddlToHour.SelectedValue),
                    ToMinute = Convert.ToByte(ms.ddlToMinute.SelectedValue)
                });
            }

            Session[SESSION_NAME_SERVICE_ZONE_MEAL_SCHEDULE_LIST] = listServiceZoneMealSchedule;
            Window.Close();
        }
        /// <summary>
        /// Reports whether the current slot clashes and which of its ends, start or finish, is the
        /// clashing side.
        /// </summary>
        private enum eIntersectResult
        {
            NotIntersect = 0,
            From,
            To,
        }

        /// <summary>
        /// Splits any slot that runs past midnight into two same-day parts and checks them in turn,
        /// then compares plain intervals directly. Example: 22:00 to 02:00 is checked as 22:00 to
        /// 23:59:59 and then as 00:00 to 02:00, and the first clash found is returned.
        /// </summary>
        private eIntersectResult Intersect(TimeSpan from1, TimeSpan to1, TimeSpan from2, TimeSpan to2)
        {
            //Check if the current row from hour is after to hour (spans through midnight)
            if (from1 > to1)
            {
                eIntersectResult er = Intersect(from1, new TimeSpan(23, 59, 59), from2, to2);

                //If it passed the first check
                //Check if the other row from hour is after to hour (spans through midnight)
                if (er == eIntersectResult.NotIntersect)
                {
                    er = Intersect(new TimeSpan(0, 0, 0), to1, from2, to2);
                }

                return er;
            }

            if (from2 > to2)
            {
                // The same split is applied to slot 2: 23:00 to 01:00 is compared as 23:00 to
                // 23:59:59 and then as 00:00 to 01:00.
                eIntersectResult er = Intersect(from1, to1, from2, new TimeSpan(23, 59, 59));

                //If it passed the first check
                //Check if the other row from hour is after to hour (spans through midnight)
                if (er == eIntersectResult.NotIntersect)
                {
                    er = Intersect(from1, to1, new TimeSpan(0, 0, 0), to2);
                }

                return er;
            }

            //Check if the intervals of the two rows intersect
            if (
                (from1 >= from2 && from1 <= to2) || //The meal from hour is within the intervals of the other
                (from1 < from2 && to1 > to2)        //The meal from hour is before the other meal from hour and the to hour is after the other meal to hour
                )
            {
                // From also covers slot 1 enclosing slot 2; for example 11:00 to 15:00 against
                // 12:00 to 13:00 returns From.
                return eIntersectResult.From;
            }

            if (to1 >= from2 && to1 <= to2) //The meal to hour is within the intervals of the other
            {
                // Only the end falls inside; for example 11:00 to 12:30 against 12:00 to 14:00
                // returns To.
                return eIntersectResult.To;
            }

            return eIntersectResult.NotIntersect;
        }

        /// <summary>
        /// Holds one grid row's controls and its row number; instances live in session, so the same
        /// controls come back on each postback.
        /// </summary>
        public class cMealSchedule
        {
            public int ID;
            public int ServiceZoneMealScheduleID;
            public TextBox txtDesignation;
            public DropDownList ddlFromHour;
            public DropDownList ddlFromMinute;
            public Label cvFromHour;
            public DropDownList ddlToHour;
            public DropDownList ddlToMinute;
            public Label cvToHour;

            /// <summary>
            /// Builds every control with an ID suffixed by the row number, so row 3 gets
            /// txtDesignation3 and ddlFromHour3, and each dropdown starts with a blank item whose
            /// value is empty.
            /// </summary>
            public cMealSchedule(int UniqueID, string designation, byte? fromHour, byte? fromMinute, byte? toHour, byte? toMinute)
            {
                ID = UniqueID;

                txtDesignation = new TextBox();
                txtDesignation.ID = "txtDesignation" + ID.ToString();
                txtDesignation.CssClass = "cFormGenericTextBox";
                txtDesignation.Width = Unit.Pixel(180);
                txtDesignation.MaxLength = 50;
                txtDesignation.Text = designation;

                ddlFromHour = new DropDownList();
                ddlFromHour.ID = "ddlFromHour" + ID.ToString();
                ddlFromHour.CssClass = "cFormDropDown";
                ddlFromHour.Width = Unit.Pixel(50);

                ddlFromHour.Items.Add(new ListItem("", ""));
                for (byte h = 0; h <= 23; h++)
                {
                    // The shown text is zero-padded ("07") while the value is the bare number
                    // ("7"), which is the value Convert.ToByte reads back in ConfirmForm.
                    ddlFromHour.Items.Add(new ListItem(string.Format("{0}", h.ToString().PadLeft(2, '0')), h.ToString()));
                }
                if (fromHour != null)
                    Global.SetSafeDropdownValue(ref ddlFromHour, fromHour);

                ddlFromMinute = new DropDownList();
                ddlFromMinute.ID = "ddlFromMinute" + ID.ToString();
                ddlFromMinute.CssClass = "cFormDropDown";
                ddlFromMinute.Width = Unit.Pixel(50);

                ddlFromMinute.Items.Add(new ListItem("", ""));
                // Minutes 0 to 59 follow the blank item, so a minute's index is its value plus
                // one, as with hours.
                for (byte m = 0; m <= 59; m++)
                {
                    ddlFromMinute.Items.Add(new ListItem(string.Format("{0}", m.ToString().PadLeft(2, '0')), m.ToString()));
                }
                if (fromMinute != null)
                    Global.SetSafeDropdownValue(ref ddlFromMinute, fromMinute);

                cvFromHour = new Label();
                cvFromHour.ID = "cvFromHour" + ID.ToString();
                cvFromHour.CssClass = "cValidators";
                // The asterisk labels are per-row error markers: ConfirmForm shows them and
                // DrawTable hides them again.
                cvFromHour.Text = "*";

                ddlToHour = new DropDownList();
                ddlToHour.ID = "ddlToHour" + ID.ToString();
                ddlToHour.CssClass = "cFormDropDown";
                ddlToHour.Width = Unit.Pixel(50);

                ddlToHour.Items.Add(new ListItem("", ""));
                for (byte h = 0; h <= 23; h++)
                {
                    ddlToHour.Items.Add(new ListItem(string.Format("{0}", h.ToString().PadLeft(2, '0')), h.ToString()));
                }
                if (fromHour != null)
                    Global.SetSafeDropdownValue(ref ddlToHour, toHour);

                ddlToMinute = new DropDownList();
                ddlToMinute.ID = "ddlToMinute" + ID.ToString();
                ddlToMinute.CssClass = "cFormDropDown";
                ddlToMinute.Width = Unit.Pixel(50);

                ddlToMinute.Items.Add(new ListItem("", ""));
                for (byte m = 0; m <= 59; m++)
                {
                    ddlToMinute.Items.Add(new ListItem(string.Format("{0}", m.ToString().PadLeft(2, '0')), m.ToString()));
                }
                if (toMinute != null)
                    Global.SetSafeDropdownValue(ref ddlToMinute, toMinute);

                cvToHour = new Label();
                cvToHour.ID = "cvToHour" + ID.ToString();
                cvToHour.CssClass = "cValidators";
                cvToHour.Text = "*";
            }
        }
    }
}
