/*
 * Lists the company's IP filters in a file-list control, showing each decrypted address (or an
 * all-addresses label), the allow/deny type, and up/down arrows that move a filter in the sort
 * order. OnInit sizes the list from the terminal's configured row count and records the IDs of the
 * first and last filters by SortOrder. RowDataBound uses those IDs to gray out the arrows at the
 * ends. An arrow click writes an action and an ID into a hidden field and posts back through a
 * link button, whose handler swaps SortOrder with the neighbouring active filter. Row selection,
 * insert, delete and exit arrive as list commands, and before rendering the page warns when the
 * current request's IP would fail the filter check.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class IPFilterList : WebUIBasePage
    {
        #region Column Indexes

        /// <summary>
        /// Cell positions within a grid row; RowDataBound writes the SortOrder cell through this
        /// class and the IP address cell through the literal index 2, which matches IPAddress.
        /// </summary>
        class eColumn
        {
            public const int IPAddress = 2;
            public const int SortOrder = 4;
        }

        #endregion

        #region Base Page Definitions

        public override string PageOptionID
        {
            get { return "fileConfigurationAccessIPFilter"; }
        }

        /// <summary>
        /// Each list row is reckoned at 22 pixels, and the window's base size of 531 by 190 grows
        /// by the rows' height when the terminal sets its own row count.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        /// <summary>
        /// Pixel height of the configured rows; set only when
        /// UseVisualInterfaceFileListNumberOfRows is true.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Page size handed to InitList; it is computed only on the first request.
        /// </summary>
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;
        /// <summary>
        /// IDs of the filters with the lowest and highest SortOrder, or 0 when there are none; they
        /// are recomputed after every reorder or delete so RowDataBound grays the right arrows.
        /// </summary>
        private int firstIPFilterID;
        private int lastIPFilterID;

        #endregion

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // List commands (select, insert, delete, exit) are routed to
            // wucFileList1_ControlCommand.
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            UseVisualInterfaceFileListNumberOfRows = false;
            // The terminal's row count is used only when a visual interface is set, the count is
            // non-zero and it differs from the list control's own page size; otherwise the default
            // size and window stay.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && 
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 15 rows give 15 * 22 = 330 pixels, so the window becomes 531 by
                // 520.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }

            // Runs on every request, before Page_Load and data binding, because RowDataBound
            // compares each row's ID against these fields and page fields are not kept between
            // requests.
            UpdateFirstAndLastID();
        }

        private void UpdateFirstAndLastID()
        {
            // Both ends are taken over all filters, active or not, ordered by SortOrder; an empty
            // table leaves both at 0.
            firstIPFilterID = CompanyDatabase.IPFilters
                .OrderBy(ipf => ipf.SortOrder)
                .FirstOrDefault()?.ID ?? 0;
            lastIPFilterID = CompanyDatabase.IPFilters
                .OrderByDescending(ipf => ipf.SortOrder)
                .FirstOrDefault()?.ID ?? 0;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                WebUserControls.cListField filterTypeField = new WebUserControls.cListField()
                {
                    DataField = "FilterType",
                    HeaderText = Resource.GetString("IPFilterFilterType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(100, UnitType.Pixel)
                };
                // EnumItems maps the integer value of each eIPFilterType, as a string, to its
                // localized Allow or Deny text for display in the FilterType column.
                filterTypeField.EnumItems = new ListItemCollection();
                filterTypeField.EnumItems.Add(new ListItem(Resource.GetString("IPFilterTypeAllow"), ((int)eIPFilterType.Allow).ToString()));
                filterTypeField.EnumItems.Add(new ListItem(Resource.GetString("IPFilterTypeDeny"), ((int)eIPFilterType.Deny).ToString()));

                // ID is added as a hidden column; InitList later names it as the key field.
                wucFileList1.AddField(new WebUserControls.cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("IPAddress", Resource.GetString("IPFilterIPAddress"), false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), false);
                wucFileList1.AddField(filterTypeField);
                wucFileList1.AddField("SortOrder", Resource.GetString("IPFilterSortOrder"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), false).ClickEvent = false;
                wucFileList1.AddField("IsActive", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(bool), false);

                // Adds an extra filter named FileListOnlyActiveIPFilter with the condition
                // IsActive=true; the arrow swaps in lbAction_Click also consider only active
                // filters.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveIPFilter"), "FileListOnlyActiveIPFilter", "IsActive=true", true);

                // The page size defaults to the control's own and is replaced by the terminal's
                // row count when OnInit decided to use it.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Binds to the IPFilters source sorted by SortOrder with ID as the key, so the
                // list order matches the order the arrows change.
                wucFileList1.InitList("IPFilters", "SortOrder", "ID", false, true, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), true, true);
            }

            // The row-bound handler is attached on every request, postbacks included, since event
            // subscriptions on the control are not kept between requests.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The list table is set to the rows' height plus 10 pixels, e.g. 330 + 10 = 340
                // for 15 rows.
                string javaScriptCodeToExecute = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", javaScriptCodeToExecute, true);
            }
        }

        /// <summary>
        /// Called for each bound grid row: shows the decrypted IP address and replaces the
        /// SortOrder cell with up and down arrow images, each linked unless the row is at that end
        /// of the order.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Get and Decrypt IPAddress
            string ipAddress = Encryption.GenericDecryptWithKey((string)DataBinder.Eval(e.Row.DataItem, "IPAddress"));
            // A null or empty decrypted address is shown as the localized IPFilterAll text.
            if (string.IsNullOrEmpty(ipAddress))
            {
                e.Row.Cells[2].Text = Resource.GetString("IPFilterAll");
            }
            else
            {
                e.Row.Cells[2].Text = ipAddress;
            }

            // Get list sort order images
            int ipFilterID = (int)DataBinder.Eval(e.Row.DataItem, "ID");
            string sortOrderButtons = "";
            // The first filter gets a gray, unlinked up arrow and the last a gray, unlinked down
            // arrow; a single filter gets both gray arrows, since it is both first and last.
            if (ipFilterID == firstIPFilterID)
            {
                sortOrderButtons += GetImageHTML("up2gray.png", "", "");
            }
            else
            {
                sortOrderButtons += GetImageHTML("up2.png", "sortOrderUp", ipFilterID.ToString());
            }

            if (ipFilterID == lastIPFilterID)
            {
                sortOrderButtons += GetImageHTML("down2gray.png", "", "");
            }
            else
            {
                sortOrderButtons += GetImageHTML("down2.png", "sortOrderDown", ipFilterID.ToString());
            }

            e.Row.Cells[eColumn.SortOrder].Text = sortOrderButtons;
        }

        /// <summary>
        /// Builds an img tag from the style's image path; with an action name the image is wrapped
        /// in a link that posts the action back, and without one it is a plain image.
        /// </summary>
        private string GetImageHTML(string imageName, string actionName, string actionParameter)
        {
            string imageHTML = "";
            if (!string.IsNullOrEmpty(actionName))
            {
                // The onclick stores "action|parameter" in hfAction, e.g. "sortOrderUp|17", then
                // runs lbAction's postback script so that lbAction_Click reads the value on the
                // server.
                imageHTML += string.Format("<a href='#' onclick=\"document.getElementById('{0}').value='{1}{2}{3}';{4}\">", hfAction.ClientID, actionName, "|", actionParameter, ClientScript.GetPostBackEventReference(lbAction, ""));
            }
            imageHTML += "<img src='" + CurrentSession.Style.ImagesPath + imageName + "' align='absmiddle' />";
            if (!string.IsNullOrEmpty(actionName))
            {
                imageHTML += "</a>";
            }
            return imageHTML;
        }

        protected void lbAction_Click(object sender, EventArgs e)
        {
            // action[0] is the action name and action[1] the filter ID, both written by the arrow
            // links from GetImageHTML.
            string[] action = hfAction.Value.Split(new char[] { '|' });

            IPFilter selectedIPFilter =
                CompanyDatabase.IPFilters
                .SingleOrDefault(ipf => ipf.ID == Convert.ToInt32(action[1]));

            // Nothing changes when the ID matches no filter or the user lacks edit rights.
            if (selectedIPFilter != null && PageOptionAccess.CanEdit)
            {
                switch (action[0])
                {
                    case "sortOrderUp":
                        // The neighbour above is the active filter with the largest SortOrder
                        // below the selected one, so inactive filters in between are stepped over.
                        IPFilter previousIPFilter =
                            CompanyDatabase.IPFilters
                            .Where(ipf => ipf.IsActive && ipf.SortOrder < selectedIPFilter.SortOrder)
                            .OrderByDescending(ipf => ipf.SortOrder)
                            .FirstOrDefault();

                        if (previousIPFilter != null)
                        {
                            // The two SortOrder values are swapped and saved in one SubmitChanges,
                            // e.g. selected 5 and previous 3 become 3 and 5; with no active
                            // neighbour nothing is saved.
                            int auxiliarySortOrder = previousIPFilter.SortOrder;
                            previousIPFilter.SortOrder = selectedIPFilter.SortOrder;
                            selectedIPFilter.SortOrder = auxiliarySortOrder;
                            CompanyDatabase.SubmitChanges();
                        }

                        break;
                    case "sortOrderDown":
                        IPFilter nextIPFilter =
                            CompanyDatabase.IPFilters
                            .Where(ipf => ipf.IsActive && ipf.SortOrder > selectedIPFilter.SortOrder)
                            .OrderBy(ipf => ipf.SortOrder)
                            .FirstOrDefault();

                        if (nextIPFilter != null)
                        {
                            int auxiliarySortOrder = nextIPFilter.SortOrder;
                            nextIPFilter.SortOrder = selectedIPFilter.SortOrder;
                            selectedIPFilter.SortOrder = auxiliarySortOrder;
                            CompanyDatabase.SubmitChanges();
                        }
                        break;
                }

                // The ends are recomputed and the list rebound so the arrows gray out at the new
                // first and last rows; this also runs when no swap happened.
                UpdateFirstAndLastID();
                wucFileList1.UpdateFileList(false);
            }
        }

        /// <summary>
        /// Handles commands from the list control; every command returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    // Select opens the edit page with the row's ID, while Insert opens it without
                    // one.
                    Window.Open("IPFilterEdit", "|IPFilterEditTitle", "MFiles/IPFilterEdit.aspx?id=" + ItemID, 500, 150);
                    break;

                case WebUserControls.wucFileList.eCommandType.Insert:
                    Window.Open("IPFilterEdit", "|IPFilterInsertTitle", "MFiles/IPFilterEdit.aspx", 500, 150);
                    break;

                case WebUserControls.wucFileList.eCommandType.Delete:
                    RemoveIPFilter(Convert.ToInt32(ItemID));
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deletes the filter with the given ID and refreshes the ends and the list; an unknown ID
        /// does nothing. Any exception is logged as a fatal error and shown as a removal-error
        /// message rather than thrown.
        /// </summary>
        private void RemoveIPFilter(int ID)
        {
            try
            {
                IPFilter ipFilter = CompanyDatabase.IPFilters.SingleOrDefault(ipf => ipf.ID == ID);

                if (ipFilter != null)
                {
                    CompanyDatabase.IPFilters.DeleteOnSubmit(ipFilter);
                    CompanyDatabase.SubmitChanges();
                    UpdateFirstAndLastID();
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception e)
            {
                LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("IPFilterErrorRemoving"), false);
            }
        }

        /// <summary>
        /// Runs after the postback event handlers, so the check sees the filters as they stand
        /// after any swap or delete in this request.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            BFAccess objBFAccess = new BFAccess(CompanyDatabase);

            // Shows the IPFilterCurrentIPWillBeDenied warning when ValidateIPAccess rejects the
            // current request's IP.
            if (objBFAccess.ValidateIPAccess(Global.GetCurrentIPAddress(Request)) == false)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("IPFilterCurrentIPWillBeDenied"), false);
            }
        }

        #endregion
    }
}
