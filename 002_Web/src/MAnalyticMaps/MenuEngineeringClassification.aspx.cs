/*
 * Shows the items of a menu-engineering result grouped into four panels by their classification.
 * The result is read from session state under "MapAnalyticsMenuEngineeringGridContent", so another
 * step must store it there first. On the first request Page_Load sets up the close button, builds
 * a vertical popularity caption and calls BindForm, which fills the panels. On every request the
 * Escape key is mapped to the same close script as the button.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.BusinessFunctions;

using System.Data.SqlClient;

namespace Web.MAnalyticMaps
{
    public class MenuEngineeringClassification : WebUIBasePage
    {
        #region Page Controls
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblPopularity;
        protected global::System.Web.UI.WebControls.Label lblPlowhorses;
        protected global::System.Web.UI.WebControls.Panel PANELPlowHorses;
        protected global::System.Web.UI.WebControls.Label lblStars;
        protected global::System.Web.UI.WebControls.Panel PANELStars;
        protected global::System.Web.UI.WebControls.Label lblDogs;
        protected global::System.Web.UI.WebControls.Panel PANELDogs;
        protected global::System.Web.UI.WebControls.Label lblPuzzles;
        protected global::System.Web.UI.WebControls.Panel PANELPuzzles;
        protected global::System.Web.UI.WebControls.Label lblProfitable;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        #endregion

        public override string PageOptionID
        {
            get { return "analyticMapsMenuEngineering"; }
        }

        /// <summary>
        /// Event handler called when the page is initialized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        /// <summary>
        /// Event handler called when the page is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonClose.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();
                // Puts each character of the caption on its own line by appending a break after
                // it, so a caption "ABC" becomes "A<br>B<br>C<br>" and the label reads top to
                // bottom.
                String PopularityLabel = ""; string Representation = Resource.GetString("MenuEngineeringClassificationPopularity");
                for (Int32 i = 0; i < Representation.Length; i++)
                    PopularityLabel += Representation[i] + "<br>";
                this.lblPopularity.Text = PopularityLabel;
                // This runs only on the first request. The literals BindForm adds are dynamic
                // controls, and ASP.NET does not rebuild them from view state, so the panels are
                // filled only on this pass.
                BindForm();
            }
            // This sits outside the IsPostBack check so the Escape mapping is registered on
            // postbacks as well.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void BindForm()
        {
            // With nothing in session the panels stay empty and only the focus step below runs.
            if (Session["MapAnalyticsMenuEngineeringGridContent"] != null)
            {
                // Each record adds its HTML-encoded designation and a line break to one panel, in
                // list order.
                foreach (MenuEngineering.cGridContentRecord gridContentRecord in ((MenuEngineering.cGridContent)Session["MapAnalyticsMenuEngineeringGridContent"]).List)
                {
                    // A classification other than these four cases adds nothing.
                    switch (gridContentRecord.Classification)
                    {
                        case MenuEngineering.eClassification.PlowHorses: this.PANELPlowHorses.Controls.Add(new System.Web.UI.LiteralControl(HttpUtility.HtmlEncode(gridContentRecord.ArticleDesignation) + "<br />")); break;
                        case MenuEngineering.eClassification.Stars: this.PANELStars.Controls.Add(new System.Web.UI.LiteralControl(HttpUtility.HtmlEncode(gridContentRecord.ArticleDesignation) + "<br />")); break;
                        case MenuEngineering.eClassification.Dogs: this.PANELDogs.Controls.Add(new System.Web.UI.LiteralControl(HttpUtility.HtmlEncode(gridContentRecord.ArticleDesignation) + "<br />")); break;
                        case MenuEngineering.eClassification.Puzzles: this.PANELPuzzles.Controls.Add(new System.Web.UI.LiteralControl(HttpUtility.HtmlEncode(gridContentRecord.ArticleDesignation) + "<br />")); break;
                    }
                }
            }
            // This runs whether or not session data existed, so the close button always takes
            // focus.
            this.wucButtonClose.Linkbutton.Focus();
        }
    }
}
