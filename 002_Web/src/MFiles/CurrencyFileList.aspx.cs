/*
 * Lists currencies in the shared file-list control and turns its commands into edit, clone or
 * insert windows, a window close, or a database delete. OnInit subscribes to the control's command
 * event. It also decides whether the terminal's visual-interface row count should replace the
 * control's own page size, and from that count it derives a pixel height. Page_Load defines the
 * columns, the active-only filter and the list itself on the first request only, but it registers
 * the table-height script on every request. RemoveCurrency deletes the currency's article prices
 * and the currency in one submit and refreshes the list. On failure it shows a message, and SQL
 * error 547 is reported as "in use" without logging.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using Web.WebUserControls;
using Web;

namespace Web.MFiles
{
    public partial class CurrencyFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height of one list row; it turns a configured row count into window and table
        /// heights. For 15 rows: 15 * 22 = 330, so the window becomes 531 x 520 and the table 340
        /// px high.
        /// </summary>
        private const int ListLineHeight = 22;

        private const int WindowWidth = 531;        
        private const int WindowHeight = 190;

        /// <summary>
        /// Set only in OnInit when the row-count override applies, and read again in Page_Load on
        /// postbacks, so OnInit must keep recomputing it on every request.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Only meaningful during the first load, where it is handed to InitList.
        /// </summary>
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get { return "fileCurrencies"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Events are not kept between requests, so the handler is attached on every request
            // before the control can raise a postback command.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileListCurrency_ControlCommand);

            // Reset on each request. The override applies only when the visual interface exists,
            // its row count is nonzero (zero means "use the default"), and that count differs from
            // the control's page size.
            UseVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0)
                {
                    if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                    {
                        UseVisualInterfaceFileListNumberOfRows = true;
                        RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                        // The window is resized only on the initial request; postbacks reuse the
                        // size set then.
                        if (!IsPostBack)
                            Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                bool canInsert = this.PageOptionAccess.CanInsert;
                bool canDelete = this.PageOptionAccess.CanDelete;

                // Without the TransactionCurrencies license option, insert and delete are both
                // turned off once any currency exists, so an empty table still lets one currency
                // be added. Delete is cleared here only when insert was allowed to begin with.
                if (canInsert && !CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies) && CompanyDatabase.Currencies.Any())
                {
                    canInsert = false;
                    canDelete = false;
                }
                wucFileList1.AddField("ID", Resource.GetString("CurrencyID"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("CurrencyCode", Resource.GetString("CurrencyCode"), true, Unit.Pixel(100), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(new cListField
                {
                    DataField = "Designation",
                    HeaderText = Resource.GetString("CurrencyDesignation"),
                    Width = Unit.Empty,
                    Visible = true,
                    Sortable = true,
                    Bounded = true,
                    FieldType = typeof(string),
                    InFilter = true,
                    HAlign = HorizontalAlign.Left,
                    Padding = Unit.Pixel(10),
                });

                // Offers an extra filter that restricts the list with the expression
                // IsActive=true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCurrencies"), "FileListOnlyActiveCurrencies", "IsActive=true", true);

                // Starts from the control's page size and switches to the configured row count
                // when the override was chosen in OnInit.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // The CustomQuery query-string value is URL-decoded and passed as the last
                // argument; when it is absent, an empty string is passed.
                wucFileList1.InitList("Currencies", "Designation", "ID", canInsert, canDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), canInsert, true, Request.QueryString["CustomQuery"] != null ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            // Registered client script blocks are not kept across postbacks, so the height script
            // is re-registered every time. It adds 10 px to the row height, so 330 becomes 340.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }


        /// <summary>
        /// Every command returns true; errors are reported through the message panel, not through
        /// the return value.
        /// </summary>
        private bool wucFileListCurrency_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:

                    Window.Open("CurrencyEdit", "|CurrencyEditTitle", "MFiles/CurrencyEdit.aspx?id=" + ItemID.ToString(), 580, 370);
                    break;

                case wucFileList.eCommandType.Clone:

                    Window.Open("CurrencyEdit", "|CurrencyCloneTitle", "MFiles/CurrencyEdit.aspx?cloneid=" + ItemID, 580, 370);
                    break;

                case wucFileList.eCommandType.Insert:
                    // The helper's result, built with the "?defaultCode={0}" pattern, is appended
                    // to the URL unchanged, so it must be either empty or a complete query string.
                    string defaultValue = wucFileList1.GetContentIfSelectedField("CurrencyCode", "?defaultCode={0}");
                    Window.Open("CurrencyEdit", "|CurrencyInsertTitle", "MFiles/CurrencyEdit.aspx" + defaultValue, 580, 370);
                    break;

                case wucFileList.eCommandType.Delete:

                    RemoveCurrency(Convert.ToInt32(ItemID));
                    break;

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        /// <summary>
        /// An ID that matches no currency does nothing and does not refresh the list.
        /// </summary>
        private void RemoveCurrency(int ID)
        {
            try
            {
                var CurrencyToRemove = from currency in CompanyDatabase.Currencies
                                       where currency.ID == ID
                                       select currency;

                if (CurrencyToRemove.Any())
                {
                    //first remove all article prices for this currency
                    var articlePricesToRemove = from articleprice in CompanyDatabase.ArticlePrices
                                                where articleprice.CurrencyID == ID
                                                select articleprice;

                    // Article prices pointing at this currency are queued for deletion so they do
                    // not block removing it. Both deletions go to the database in the single
                    // SubmitChanges call below.
                    CompanyDatabase.ArticlePrices.DeleteAllOnSubmit(articlePricesToRemove);

                    CompanyDatabase.Currencies.DeleteOnSubmit(CurrencyToRemove.First());
                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception exc)
            {
                // Unexpected failures are logged as fatal errors; the "in use" case below is
                // expected and only shown to the user.
                bool LogError = true;

                string sAlertMessage = Resource.GetString("CurrencyErrorRemoving");

                if (exc is SqlException)
                {
                    // Error number 547 is treated as the currency still being referenced by other
                    // data, so a more specific message is shown.
                    if (((SqlException)exc).Number.Equals(547)) //in use
                    {
                        sAlertMessage = Resource.GetString("CurrencyErrorRemovingInUse");
                        LogError = false;
                    }
                }

                if (LogError)
                    LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sAlertMessage, false);
            }
        }


    }

}
