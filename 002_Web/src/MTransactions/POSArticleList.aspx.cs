#region

using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

#endregion

namespace Web.MTransactions
{
    public partial class POSArticleList : WebUIBasePage
    {
        #region Members

        public string doWhat;

        public const string SESSION_POS_ARTICLELISTCURRENTFILTER = "POSArticleListCurrentFilter";
        public const string SESSION_POS_ARTICLELISTTOTALPAGES = "POSArticleListTotalPages";
        public const string SESSION_POS_ARTICLELISTCURRENTPAGE = "POSArticleListCurrentPage";
        public const string SESSION_POS_ARTICLELISTCURRENTFILTERTYPE = "POSArticleListCurrentFilterType";

        int isRedTag;

        #endregion

        #region Private classes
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

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Injected only when the terminal has visual settings, so the bundled POSNano
                // stylesheet alone styles the scrollbar otherwise. Opacity is stored as a
                // percentage: 35 becomes 0.35 for the rgba alpha.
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
            // A missing or non-numeric setting leaves isRedTag at 0 because TryParse writes 0 on
            // failure.
            Int32.TryParse(ConfigurationManager.AppSettings["isRedTag"], out isRedTag);

            // Page state is reset only on the first request; postbacks keep the page, total and
            // filter already held in the session.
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
            // The filter type is stored as the dropdown's string value, while the first load
            // stores the integer 0, so readers of this key must accept either.
            Session[SESSION_POS_ARTICLELISTCURRENTFILTERTYPE] = this.ddlFilterBy.SelectedValue;
            Session[SESSION_POS_ARTICLELISTCURRENTFILTER] = this.txtFilter.Text;

            BindStart();
        }

        protected void lnkFirst_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
            // Pages are zero-based, so page 0 is the first one.
            if (currentPage > 0)
            {
                currentPage = 0;
            }
            
            // The page is written back to the session before binding so the next click starts from
            // the page now shown.
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }

        protected void lnkPrev_Click(object sender, EventArgs e)
        {
            int currentPage = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTCURRENTPAGE]);
            int totalPages = Convert.ToInt32(Session[SESSION_POS_ARTICLELISTTOTALPAGES]);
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
            // With totalPages 0 or 1 the limit is 0 or below, so the page stays put and no page
            // past the last is ever requested.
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
            // For 5 pages the last index is 4; with no pages the current page is left as it is
            // instead of becoming -1.
            if (currentPage < totalPages - 1)
            {
                currentPage = totalPages - 1;
            }
            
            Session[SESSION_POS_ARTICLELISTCURRENTPAGE] = currentPage;
            this.BindList(currentPage, totalPages);
        }
        #endregion
    }
}
