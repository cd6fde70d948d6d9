/*
 * Shows promotions in a paged, filterable grid and sends its commands either to an edit window or
 * to deletion. OnInit hooks the grid's command event and decides whether the terminal's configured
 * row count overrides the grid's page size. When it does, the row height sizes the window on the
 * first request and sets the table height by client script on every request. Page_Load defines the
 * columns, an active-only filter and the page size once, on the first request. Select, Clone and
 * Insert open PromotionEdit.aspx with an id, a cloneid or no query string, and Delete removes the
 * row through CompanyDatabase and refreshes the grid.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class PromotionFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height given to each grid row; it is multiplied by the configured row count to
        /// size both the window and the table.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 600;
        /// <summary>
        /// Base window height with no rows; the rows' height is added to it, e.g. 10 rows give 190
        /// + 220 = 410 px.
        /// </summary>
        private const int WindowHeight = 190;
        /// <summary>
        /// Set in OnInit only when the row-count override applies; page fields live for one
        /// request, so it is recomputed on each one.
        /// </summary>
        private int rowsHeight;
        /// <summary>
        /// Assigned only on the first request, inside Page_Load, and passed straight to InitList.
        /// </summary>
        private int FileListPageSize;
        /// <summary>
        /// True when the terminal's row count is nonzero and differs from the grid's default page
        /// size; OnInit recomputes it on every request and Page_Load reads it.
        /// </summary>
        private bool useVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// OVERRIDES
        /// </summary>
        public override string PageOptionID
        {
            get { return "filePromotions"; }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Subscribing in OnInit means commands the grid raises on postback reach the handler.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Visual Interface
            useVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Zero means no row count is configured, and a count equal to the grid's own page
                // size needs no resizing, so both cases keep the default layout.
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                {
                    useVisualInterfaceFileListNumberOfRows = true;
                    // For example, 10 rows * 22 px = 220 px.
                    rowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                    // The window is resized only on the first request, so postbacks do not resize
                    // it again.
                    if (!IsPostBack)
                    {
                        Window.Resize(WindowWidth, WindowHeight + rowsHeight, true);
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request before postback events run, so only a message raised by
            // this request's command stays visible.
            wucMessagePanel1.ClearMessage();

            // Column, filter and list setup runs only on the first request.
            if (!IsPostBack)
            {
                // Type is an int column shown through an enum list: each item's value is the
                // ePromotionType number as text, so filtering compares against the stored integer
                // while the user sees the localized name.
                cListField listFieldPromotionType = new cListField()
                {
                    DataField = "Type",
                    HeaderText = Resource.GetString("PromotionType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Left,
                    Width = new Unit(250, UnitType.Pixel),
                    EnumItems = new ListItemCollection
                    {
                        new ListItem(Resource.GetString("PromotionTypePriceType"), ((int)ePromotionType.PriceType).ToString()),
                        new ListItem(Resource.GetString("PromotionTypeDiscountPercentage"), ((int)ePromotionType.DiscountPercentage).ToString()),
                        new ListItem(Resource.GetString("PromotionTypeTakeXPayY"), ((int)ePromotionType.TakeXPayY).ToString()),
                        new ListItem(Resource.GetString("PromotionTypeDiscountFixedAmount"), ((int)ePromotionType.DiscountFixedAmount).ToString()),
                        new ListItem(Resource.GetString("PromotionTypeFixedPrice"), ((int)ePromotionType.FixedPrice).ToString()),
                        new ListItem(Resource.GetString("PromotionTypeTakeXPayYOfferCheapest"), ((int)ePromotionType.TakeXPayYOfferCheapest).ToString())
                    }
                };

                // Hidden ID column; the grid uses it as the key and hands it back as ItemID in
                // commands.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("PromotionDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(listFieldPromotionType);
                // The format string is built from the current culture, e.g. the pattern M/d/yyyy
                // under en-US gives {0:M/d/yyyy}.
                wucFileList1.AddField("DateBegin", Resource.GetString("PromotionDateBegin"), true, Unit.Empty, HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("DateEnd", Resource.GetString("PromotionDateEnd"), true, Unit.Empty, HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);

                // Adds a filter option, labelled from resources, that keeps only rows matching
                // IsActive=true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePromotions"), "FileListOnlyActivePromotions", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                // The terminal's row count replaces the default page size so the list fills the
                // resized window.
                if (useVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("Promotions", "Designation", "ID",
                                      PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize,
                                      new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Runs on every request, not just the first, so the table height is sent again after
            // each postback; 10 px are added to the rows' height, e.g. 220 + 10 = 230.
            if (useVisualInterfaceFileListNumberOfRows)
            {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", rowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        /// <summary>
        /// ItemID is the chosen row's ID as text; the handler returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                // Select edits the chosen record by id, Clone passes cloneid so the edit page
                // starts from a copy, and Insert passes no id; all three open a 500 x 390 window.
                case wucFileList.eCommandType.Select:
                    Window.Open("PromotionEdit", "|PromotionEditTitle", "MFiles/PromotionEdit.aspx?id=" + ItemID, 500, 390);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("PromotionEdit", "|PromotionCloneTitle", "MFiles/PromotionEdit.aspx?cloneid=" + ItemID, 500, 390);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("PromotionEdit", "|PromotionInsertTitle", "MFiles/PromotionEdit.aspx", 500, 390);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemovePromotion(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                // Any other command only clears the message panel.
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
        #region WINDOW LOGIC
        /// <summary>
        /// Deletes one promotion by ID; if no row matches, nothing is deleted and the grid is not
        /// refreshed.
        /// </summary>
        private void RemovePromotion(int ID)
        {
            try
            {
                IQueryable<Promotion> queryPromotion = CompanyDatabase.Promotions.Where(p => p.ID == ID);

                if (queryPromotion.Any())
                {
                    CompanyDatabase.Promotions.DeleteOnSubmit(queryPromotion.First());
                    // The delete reaches the database only here, so a refusal by the database
                    // surfaces at this call and goes to the catch.
                    CompanyDatabase.SubmitChanges();

                    // The grid is refreshed only after a successful delete, so the removed row
                    // disappears.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logThisException = true;
                string errorMessage = Resource.GetString("PromotionErrorRemoving");
                // Only SQL Server error 547 counts as expected: the user sees the in-use text and
                // nothing is logged. Any other failure is logged as a fatal error with the request
                // details.
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number.Equals(547))   // ID usado em outras tabelas relacionadas (FK) -> não pode ser apagado
                    {
                        errorMessage = Resource.GetString("PromotionErrorRemovingInUse");
                        logThisException = false;
                    }
                }
                if (logThisException)
                {
                    LogTools.Add(LogTools.eType.FatalError,
                                 ex.Message,
                                 Global.GetFormatedException(ex, Request),
                                 null);
                }
                // Shown in every failure case, with the generic or the in-use text chosen above.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }
        #endregion
    }
}
