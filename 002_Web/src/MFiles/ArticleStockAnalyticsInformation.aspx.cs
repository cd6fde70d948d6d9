/*
 * Edits two stock analytics settings, a supply period and a safety margin percentage, held in an
 * object in session state. OnInit fetches that object, and every later step reads or writes it. On
 * the first request, Page_Load sets up the buttons according to edit rights and fills the text
 * boxes from the object. When Confirm is clicked, ConfirmForm parses the text boxes back into the
 * same object and closes the window.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Web.MFiles
{
    public class ArticleStockAnalyticsInformation : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Session key from which OnInit reads the settings object.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_STOCK_ANALYTICS_INFO = "cStockAnalyticsInfo";

        cStockAnalyticsInfo stockAnalyticsInfo;

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblStockSupplyPeriod;
        protected TextBox txtStockSupplyPeriod;
        protected Web.WebUserControls.wucNumericUpDown wucNUDStockSupplyPeriod;
        protected RangeValidator rvStockSupplyPeriod;
        protected RequiredFieldValidator rfvStockSupplyPeriod;
        protected Label lblStockSafetyMargin;
        protected TextBox txtStockSafetyMargin;
        protected Web.WebUserControls.wucNumericUpDown wucNUDStockSafetyMargin;
        protected RequiredFieldValidator rfvStockSafetyMargin;
        protected RegularExpressionValidator revStockSafetyMargin;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Properties

        public override string PageOptionID => "fileArticles";

        public class cStockAnalyticsInfo
        {
            public int StockSupplyPeriod;
            /// <summary>
            /// Shown and entered as a percentage, and bounded to 0 to 100 on confirm.
            /// </summary>
            public float StockSafetyMargin;
        }

        #endregion

        #region Override Methods

        protected override void OnInit(EventArgs e)
        {
            // Only Confirm is wired to a server handler, because Cancel closes the window through
            // client script set in Page_Load.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            if (Session[SESSION_NAME_ARTICLE_STOCK_ANALYTICS_INFO] != null)
            {
                this.stockAnalyticsInfo = (cStockAnalyticsInfo)Session[SESSION_NAME_ARTICLE_STOCK_ANALYTICS_INFO];
            }
            // The window closes when session holds no object, since BindForm and ConfirmForm both
            // dereference stockAnalyticsInfo.
            if (this.stockAnalyticsInfo == null)
                this.Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Read-only users get no Confirm button, and Cancel is relabelled as an exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = this.Resource.GetString("Exit");
                }
                this.BindForm();
            }
            // Set on every request, not only the first, so the validator has its pattern on
            // postbacks too. The pattern depends on the current thread culture and the percentage
            // decimal count.
            this.revStockSafetyMargin.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // Pressing Escape runs the same close script as Cancel.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void BindForm()
        {
            this.txtStockSupplyPeriod.Text = this.stockAnalyticsInfo.StockSupplyPeriod.ToString();
            // Formatted by the same percentage helper, so the initial text fits the pattern from
            // Page_Load.
            this.txtStockSafetyMargin.Text = Global.GetFormatedPercentage(this.stockAnalyticsInfo.StockSafetyMargin);

            if (this.PageOptionAccess.CanEdit)
                this.SetFocusAndSelect(this.txtStockSupplyPeriod);
            else
                this.SetFocusAndSelect(this.wucButtonCancel.Linkbutton);
        }

        #endregion

        #region Private Methods

        private void wucButton_OnCommand(string command, string argument)
        {
            // Commands other than Confirm are ignored.
            if (command == "Confirm")
                this.ConfirmForm();
        }

        private void ConfirmForm()
        {
            this.stockAnalyticsInfo.StockSupplyPeriod = WebUIBaseDefinitions.ConvertToInt(txtStockSupplyPeriod.Text);
            // The parsed margin is passed through Limit with bounds 0 and 100, so for example an
            // entry of 150 is bounded by 100.
            this.stockAnalyticsInfo.StockSafetyMargin = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtStockSafetyMargin.Text), 0f, 100f);

            this.Window.Close();
        }

        #endregion
    }
}
