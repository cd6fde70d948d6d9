/*
 * Shows a paged, filterable list of active articles inside a frame and, on a row click, hands the
 * chosen article to the parent page's script. The filter text, filter kind, page count and
 * zero-based current page are kept in the session under the four keys below. The first request
 * resets them and calls BindStart. The filter link stores a new filter and calls BindStart, while
 * the paging links clamp the stored page and call BindList. BindStart counts the query from
 * GetArticles to get the page count, and BindList runs the same query again for one page and
 * renders it as an HTML table into phList.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

#endregion

namespace Web.MTransactions
{
    public partial class POSArticleList : WebUIBasePage
    {
        #region Members

        /// <summary>
        /// Copied from txtDoWhat in BindStart and BindList, and passed to the parent's script as
        /// the fifth argument of every row's click.
        /// </summary>
        public string doWhat;

        /// <summary>
        /// Session keys shared by every handler; the stored page is zero-based, while the counter
        /// shows it plus one.
        /// </summary>
        public const string SESSION_POS_ARTICLELISTCURRENTFILTER = "POSArticleListCurrentFilter";
        public const string SESSION_POS_ARTICLELISTTOTALPAGES = "POSArticleListTotalPages";
        public const string SESSION_POS_ARTICLELISTCURRENTPAGE = "POSArticleListCurrentPage";
        public const string SESSION_POS_ARTICLELISTCURRENTFILTERTYPE = "POSArticleListCurrentFilterType";

        int isRedTag;

        #endregion

        #region Private classes
        /// <summary>
        /// One row of the list, built by GetArticles; SerialNumber keeps its empty default except
        /// in the serial-number search, and BindList uses that to decide whether to append it to
        /// the designation.
        /// </summary>
        private class cArticleItem
        {
            public int ArticleID;
            public int StockUnitID;
            public string Designation = "";
            public string ArticleCode = "";
            public string SerialNumber = "";
            public string Ingredients = "";
        }
        #endregion

        #region Page events
        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery, null);
            AddJS(CurrentSession.Script.POSJQueryManoscroller, null);
            AddJS(CurrentSession.Script.POSOverthrow, null);
            AddJS(CurrentSession.Script.POSUtils, null);
            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal, null);

            // The opacity setting is a percentage turned into the 0–1 range rgba needs, so 35
            // gives 0.35; Replace turns a comma decimal separator, which some cultures produce,
            // into the dot CSS requires.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                this.Page.Header.Controls.Add(
                    new LiteralControl(
                        @"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString().Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }
            // TryParse leaves isRedTag at 0 when the setting is missing or is not a whole number.
            Int32.TryParse(ConfigurationManager.AppSettings["isRedTag"], out isRedTag);

            // Only the first request resets the state and draws the list; on postbacks the click
            // handlers draw it, since a LiteralControl added to phList must be added again on each
            // request.
            if (!this.IsPostBack)
            {
                lnkFilter.Text = Resource.GetString("POSFilter");
                Session[SESSION_POS_ARTICLELISTTOTALPAGES] = 0;
                Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = 0;
                Session[SESSION_POS_ARTICLELISTCURRENTFILTERTYPE] = 0;
                Session[SESSION_POS_ARTICLELISTCURRENTFILTER] = "";
                BindStart();
            }
        }
        #endregion

        #region Click's
        protected void lnkFilter_Click(object sender, EventArgs e)
        {
            // GetArticles reads this back with Convert.ToString and compares it with "1" and "2";
            // the int 0 stored on first load reads back as "0".
            Session[SESSION_POS_ARTICLELISTCURRENTFILTERTYPE] = this.ddlFilterBy.SelectedValue;
            Session[SESSION_POS_ARTICLELISTCURRENTFILTER] = this.txtFilter.Text;

            // BindStart recounts the pages for the new filter and goes back to the first page.
            BindStart();
        }

        protected void lnkFirst_Click(object sender, EventArgs e)
        {
            // Both values come from the session, so paging uses the page count from the last
            // BindStart, not a fresh count.
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
            if (currentPage > 0)
            {
                currentPage = 0;
            }
            
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }

        protected void lnkPrev_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
            // Stops at page 0; on the first page the click just redraws it.
            if (currentPage > 0)
            {
                currentPage--;
            }
            
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }

        protected void lnkNext_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
            // With 3 pages, index 2 is the last and stays put; with 0 pages, 0 < -1 fails and the
            // page stays 0.
            if (currentPage < totalPages - 1)
            {
                currentPage++;
            }
            
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }

        protected void lnkLast_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
            // Jumps to totalPages - 1, e.g. index 2 of 3 pages; with no pages the condition fails
            // and page 0 is kept.
            if (currentPage < totalPages - 1)
            {
                currentPage = totalPages - 1;
            }
            
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }
        #endregion

        #region List
        /// <summary>
        /// Starts the list with the filter kept in the session: the kinds of filter on the first
        /// request, what the clicks do (from the address, then kept on the page), the count of
        /// pages and the first of them.
        /// </summary>
        private void BindStart()
        {
            // Items are added only while the list is empty, so a later call after a filter click
            // does not duplicate them.
            if (this.ddlFilterBy.Items.Count == 0)
            {
                this.ddlFilterBy.Items.Add(new ListItem(Resource.GetString("ArticleDesignation"), "0"));
                this.ddlFilterBy.Items.Add(new ListItem(Resource.GetString("ArticleCode"), "1"));
            }
            // The query string is read only on the first request; txtDoWhat then carries the value
            // through every postback.
            if (!this.IsPostBack)
            {
                this.txtDoWhat.Text = Request.QueryString["doWhat"] ?? "";
            }
            doWhat = this.txtDoWhat.Text;

            // The query runs here only to count; BindList runs it again to fetch the rows of one
            // page.
            int count = this.GetArticles().Count();
            // Ten articles a page: 25 articles make 3 pages, none makes 0.
            int totalPages = (count + 9) / 10;
            Session[SESSION_POS_ARTICLELISTTOTALPAGES] = totalPages;
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = 0;
            this.BindList(0, totalPages);
        }

        /// <summary>
        /// The active articles that the filter in the session finds, by designation (0), code
        /// (1) or serial number, ordered by designation.
        /// </summary>
        private IQueryable<cArticleItem> GetArticles()
        {
            string filter = Convert.ToString(Session[SESSION_POS_ARTICLELISTCURRENTFILTER]);
            string filterType = Convert.ToString(Session[SESSION_POS_ARTICLELISTCURRENTFILTERTYPE]);

            // This branch yields one row per serial number, so an article with three matching
            // serials fills three rows and counts three times toward the pages; it applies
            // Contains without checking for an empty filter.
            if (filterType == "2")
            {
                return from sn in CompanyDatabase.ArticleSerialNumbers
                       join a in CompanyDatabase.Articles on sn.ArticleID equals a.ID
                       where a.IsActive && sn.SerialNumber.Contains(filter)
                       orderby a.Designation, sn.SerialNumber
                       select new cArticleItem() { ArticleID = a.ID, StockUnitID = a.StockUnitID, Designation = a.Designation, ArticleCode = a.ArticleCode, SerialNumber = sn.SerialNumber, Ingredients = a.Ingredients };
            }

            var articles = CompanyDatabase.Articles.Where(a => a.IsActive);
            // For the other kinds, an empty filter lists every active article; any filter type
            // other than "1" searches the designation.
            if (filter != "")
            {
                articles = filterType == "1" ? articles.Where(a => a.ArticleCode.Contains(filter)) : articles.Where(a => a.Designation.Contains(filter));
            }
            return articles.OrderBy(a => a.Designation).Select(a => new cArticleItem() { ArticleID = a.ID, StockUnitID = a.StockUnitID, Designation = a.Designation, ArticleCode = a.ArticleCode, Ingredients = a.Ingredients });
        }

        /// <summary>
        /// One page of ten articles (the empty rows keep the table's height); a click hands the
        /// article to the point of sale, with its ingredients where the service zone shows them.
        /// </summary>
        private void BindList(int currentPage, int totalPages)
        {
            doWhat = this.txtDoWhat.Text;
            bool showIngredients = CurrentSession.TerminalConfiguration.ServiceZone.POSShowIngredientsWindowAfterArticleClickInArticlesList;
            // Page index 2 skips 20 rows and takes rows 21 to 30 in designation order.
            List<cArticleItem> articles = this.GetArticles().Skip(currentPage * 10).Take(10).ToList();

            StringBuilder table = new StringBuilder("<table id='TableArticleList' style='width:0px;table-layout:fixed;'>");
            table.AppendFormat("<tr><th>{0}</th><th>{1}</th></tr>", Resource.GetString("POSTableArticleListStockCode"), Resource.GetString("POSArticleListStockDesignation"));
            int i = 0;
            foreach (cArticleItem article in articles)
            {
                // Odd rows get class alt; the arguments are, in order, article ID, stock unit ID,
                // code, serial number, doWhat and ingredients, the last empty when the service
                // zone hides them; the cell text is HTML-encoded.
                table.AppendFormat("<tr {0}onclick=\"parent.ChooseArticleFromList({1}, {2}, '{3}', '{4}', '{5}', '{6}');\"><td>{7}</td><td>{8}</td></tr>",
                    i % 2 != 0 ? "class='alt' " : "", article.ArticleID, article.StockUnitID, JsArg(article.ArticleCode), JsArg(article.SerialNumber), JsArg(doWhat),
                    showIngredients ? JsArg(article.Ingredients ?? "") : "", HttpUtility.HtmlEncode(article.ArticleCode),
                    HttpUtility.HtmlEncode(article.SerialNumber == "" ? article.Designation : article.Designation + " (" + article.SerialNumber + ")"));
                i++;
            }
            // The alternation carries on from j, so a page with 3 articles gets 7 blank rows,
            // starting with index 3 as alt.
            for (int j = i; j < 10; j++)
            {
                table.AppendFormat("<tr {0}><td>&nbsp;</td><td>&nbsp;</td></tr>", j % 2 != 0 ? "class='alt' " : "");
            }
            table.Append("</table>");

            this.phList.Controls.Add(new LiteralControl(table.ToString()));
            // Shows the page one-based, e.g. index 1 of 3 as "2 / 3", and "0 / 0" when nothing
            // matched.
            this.phPages.Controls.Add(new LiteralControl(string.Format("{0} / {1}", totalPages == 0 ? 0 : currentPage + 1, totalPages)));
            // Asks panelPages to render again in the partial postback, so the counter changes
            // along with the list.
            this.panelPages.Update();
        }

        private static string JsArg(string value)
        {
            // JavaScript-encoded for the string, then attribute-encoded for the onclick around it.
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value ?? ""));
        }
        #endregion
    }
}
