/*
 * Shows the results of an earlier search, which are read from the session rather than queried
 * here, in a paged list whose columns depend on the search type. The results are read at OnInit
 * and again every time SearchResultsListValues is accessed. On the first request Page_Load defines
 * the columns and points the list control at that property by name. Selecting a row finds the
 * result by ID and opens its document window, and Exit closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Web.MTransactions;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class SearchResults : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsSearch"; } }

        /// <summary>
        /// Starts as an empty list, so the page shows no rows when the session holds no results.
        /// LoadSearchResults replaces it with the session's list, and it is not cleared if the
        /// session entry later disappears.
        /// </summary>
        public List<Search.cSearchResult> listSearchResult = new List<Search.cSearchResult>();

        /// <summary>
        /// Resultados da pesquisa
        /// </summary>
        public List<Search.cSearchResult> SearchResultsListValues
        {
            // Reloads from the session on every read, so the list control and the Select handler
            // see the stored results as they are now, not only as they were at OnInit.
            get
            {
                LoadSearchResults();
                return listSearchResult;
            }
        }

        #region Eventos do Controlo

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Loaded after the handler is wired and before Page_Load, so the field already holds
            // the session results for the rest of the lifecycle.
            LoadSearchResults();
        }

        private void LoadSearchResults()
        {
            // Only a non-null entry replaces the field, and the cast throws if the session value
            // is not a List of cSearchResult.
            if (Session[Search.SESSION_NAME_SEARCH_RESULT] != null)
                listSearchResult = (List<Search.cSearchResult>)Session[Search.SESSION_NAME_SEARCH_RESULT];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // A missing searchtype parameter converts to 0, and a non-numeric one throws. Any
                // value other than SerialNumber takes the article-based column set.
                if (Convert.ToByte(Request.QueryString["searchtype"]) == (byte)eSearchType.SerialNumber)
                {
                    // Serial number searches show no article columns: a hidden ID key, then the
                    // date, document information and the entity.
                    wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });

                    wucFileList1.AddField("DocumentDate", "", false, new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), false);
                    wucFileList1.AddField("DocumentInformation", Resource.GetString("SearchResultDocumentInformation"), false, new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);

                    wucFileList1.AddField("EntityCode", Resource.GetString("SearchResultEntityCode"), false, new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);
                    wucFileList1.AddField("EntityName", Resource.GetString("SearchResultEntityName"), false, new System.Web.UI.WebControls.Unit(180, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);
                }
                else
                {
                    // Other searches add the article code and designation, and move document
                    // information to the last column.
                    wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });

                    wucFileList1.AddField("DocumentDate", "", false, new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Center, "{0:d}", "", false, typeof(DateTime), false);
                    wucFileList1.AddField("ArticleCode", Resource.GetString("SearchResultArticle"), false, new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);
                    wucFileList1.AddField("ArticleDesignation", Resource.GetString("SearchResultArticleDesignation"), false, new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);

                    wucFileList1.AddField("EntityCode", Resource.GetString("SearchResultEntityCode"), false, new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);
                    wucFileList1.AddField("EntityName", Resource.GetString("SearchResultEntityName"), false, new System.Web.UI.WebControls.Unit(180, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);

                    wucFileList1.AddField("DocumentInformation", Resource.GetString("SearchResultDocumentInformation"), false, new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), false);
                }

                // The type name and the property name passed to InitList let the list control
                // reach SearchResultsListValues. BaseType is used because the page type that runs
                // at request time derives from this class.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.InitList("SearchResultsListValues", "DocumentDate", "ID", false, false, true, null, 10, new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage), false, true, "");

                // A missing session title entry, for example after the session expires, gives an
                // empty title.
                Window.SetTitle(Convert.ToString(Session[Search.SESSION_NAME_SEARCH_RESULT_TITLE]));
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.Select:
                    // ItemID is the ID key column of the chosen row. Single throws if no result,
                    // or more than one, has that ID, for example when the session results changed
                    // after the list was drawn.
                    Search.cSearchResult sr = SearchResultsListValues.Where(r => r.ID == Convert.ToInt32(ItemID)).Single();
                    // The result's DocumentHeaderID, not its row ID, identifies the document to
                    // open.
                    DocumentIssue.OpenDocumentWindow(this, sr.DocumentHeaderID, eDocumentIssueType.NotDefined, false, false);
                    break;

                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        #endregion
    }
}
