/*
 * Popup editor for an article's scale table, made of size and quantity pairs, with quantities
 * shown in a selectable unit. LoadScaleInfo runs from OnInit and builds a cScalesInfo with one row
 * object per line, each holding its own text boxes and validators. It keeps that object in session
 * so the same controls come back on every postback. Page_Load fills the unit dropdown, and
 * DrawScaleInfoList puts the rows into the table. Changing the unit rescales the shown quantities,
 * and Confirm writes the texts back into the session rows in stored units.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class ArticleScaleInfo : WebUIBasePage
    {
        /// <summary>
        /// The session entry outlives a single request; when it already exists, LoadScaleInfo
        /// reuses it instead of reading the database again.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_SCALE_INFO = "cScaleInfo";

        public override string PageOptionID { get { return "fileArticles"; } }

        #region Estruturas
        /// <summary>
        /// One table row. Size is kept as entered, while Quantity is kept in stored units and shown
        /// divided by the unit's factor. ID is the database row ID, and blank rows use 0.
        /// </summary>
        public class cScaleInfo
        {
            public int ID;
            public double Size;
            public TextBox txtSize;
            public RegularExpressionValidator revSize;
            public RequiredFieldValidator rfvSize;

            public double Quantity;
            public TextBox txtQuantity;
            public RegularExpressionValidator revQuantity;
            public RequiredFieldValidator rfvQuantity;

            /// <summary>
            /// Count is the row's position and makes the control IDs unique. For example, the
            /// fourth row gets txtSize3 and txtQuantity3, which its validators point at through
            /// ControlToValidate.
            /// </summary>
            public cScaleInfo(int ID, int Count, double Size, double Quantity, byte NumberOfDecimals, double UnitFactor)
            {
                this.ID = ID;
                this.Size = Size;

                //Size
                this.txtSize = new TextBox();
                this.txtSize.ID = string.Format("txtSize{0}", Count);
                this.txtSize.CssClass = "cFormNumericTextBox cArticleScaleInfoMilimetersEdit";
                this.txtSize.MaxLength = 8;
                this.txtSize.Text = Size.ToString(Global.GetQuantityStringFormat(NumberOfDecimals));

                this.rfvSize = new RequiredFieldValidator();
                this.rfvSize.ID = string.Format("rfvSize{0}", Count);
                this.rfvSize.ErrorMessage = "*";
                this.rfvSize.ControlToValidate = txtSize.ID;
                this.rfvSize.CssClass = "cValidators";
                this.revSize = new RegularExpressionValidator();
                this.revSize.ID = string.Format("revSize{0}", Count);
                this.revSize.ErrorMessage = "*";
                this.revSize.ControlToValidate = txtSize.ID;
                this.revSize.CssClass = "cValidators";
                this.revSize.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, NumberOfDecimals, true);

                this.Quantity = Quantity;

                //Quantity
                this.txtQuantity = new TextBox();
                this.txtQuantity.ID = string.Format("txtQuantity{0}", Count);
                this.txtQuantity.CssClass = "cFormNumericTextBox cArticleScaleInfoQuantityEdit";
                this.txtQuantity.MaxLength = 8;
                // Example: a stored quantity of 2500 with a unit factor of 1000 shows as 2.5.
                this.txtQuantity.Text = (Quantity / UnitFactor).ToString(Global.GetQuantityStringFormat(NumberOfDecimals));

                this.rfvQuantity = new RequiredFieldValidator();
                this.rfvQuantity.ID = string.Format("rfvQuantity{0}", Count);
                this.rfvQuantity.ErrorMessage = "*";
                this.rfvQuantity.ControlToValidate = txtQuantity.ID;
                this.rfvQuantity.CssClass = "cValidators";
                this.revQuantity = new RegularExpressionValidator();
                this.revQuantity.ID = string.Format("revQuantity{0}", Count);
                this.revQuantity.ErrorMessage = "*";
                this.revQuantity.ControlToValidate = txtQuantity.ID;
                this.revQuantity.CssClass = "cValidators";
                this.revQuantity.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, NumberOfDecimals, true);

            }
        }

        /// <summary>
        /// UnitID is the unit the quantities were last confirmed in. CurrentUnitID follows the
        /// dropdown while editing, and ConfirmForm copies it back to UnitID.
        /// </summary>
        public class cScalesInfo
        {
            public List<cScaleInfo> List = new List<cScaleInfo>();
            public int UnitID;
            public int CurrentUnitID;
            public byte NumberOfDecimals;

            public cScalesInfo(byte NumberOfDecimals)
            {
                this.NumberOfDecimals = NumberOfDecimals;
            }

            public void Add(int ID, double Size, double Quantity, double UnitFactor)
            {
                // List.Count before the add is the new row's index, which is used for its control
                // IDs.
                List.Add(new cScaleInfo(ID, List.Count, Size, Quantity, NumberOfDecimals, UnitFactor));
            }
        }

        private cScalesInfo ScalesInfo;
        #endregion

        /// <summary>
        /// LoadScaleInfo runs during init so ScalesInfo is ready for Page_Load and for the event
        /// handlers.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);
            LoadScaleInfo();
            AddCSS(CurrentSession.Style.FileList);

        }

        private void LoadScaleInfo()
        {
            if (Session[SESSION_NAME_ARTICLE_SCALE_INFO] == null)
            {
                ScalesInfo = new cScalesInfo(generalConfiguration.QuantityNumberOfDecimals);
                // PageOperationID is the article being edited; without it only blank rows are
                // created.
                if (PageOperationID.HasValue)
                {
                    IQueryable<Article> selectedArticle = CompanyDatabase.Articles.Where(a => a.ID == PageOperationID);
                    if (selectedArticle.Any())
                    {
                        Article Row = selectedArticle.First();
                        // The scale unit falls back to the article's stock unit when none is set.
                        // If no article matches, UnitID stays 0.
                        if (Row.ScaleInfoUnitID != null)
                            ScalesInfo.UnitID = (int)Row.ScaleInfoUnitID;
                        else
                            ScalesInfo.UnitID = Row.StockUnitID;
                    }

                    // All saved rows share the factor of the chosen unit.
                    double UnitFactor = GetFactorFromUnitID(ScalesInfo.UnitID);
                    foreach (DorneTia.ArticleScaleInfo asi in CompanyDatabase.ArticleScaleInfos.Where(asi => asi.ArticleID == PageOperationID))
                        ScalesInfo.Add(asi.ID, asi.Size, asi.Quantity, UnitFactor);
                }
                // Pads the list with blank rows: at least five, and more until there are ten in
                // total. No saved rows gives 10 blank rows, 3 saved rows get 7, and 12 saved rows
                // get 5.
                for (byte i = 0; i < 5 || ScalesInfo.List.Count() < 10; i++)
                    ScalesInfo.Add(0, 0, 0, 1);

                Session[SESSION_NAME_ARTICLE_SCALE_INFO] = ScalesInfo;
            }
            else
            {
                // On a first load with a session entry already present, the text boxes are reset
                // from the stored values, which overwrites any text left in the controls.
                ScalesInfo = (cScalesInfo)Session[SESSION_NAME_ARTICLE_SCALE_INFO];
                if (!IsPostBack)
                {
                    double UnitFactor = GetFactorFromUnitID(ScalesInfo.UnitID);
                    foreach (cScaleInfo SI in ScalesInfo.List)
                    {
                        SI.txtSize.Text = SI.Size.ToString(Global.GetQuantityStringFormat(ScalesInfo.NumberOfDecimals));
                        SI.txtQuantity.Text = (SI.Quantity / UnitFactor).ToString(Global.GetQuantityStringFormat(ScalesInfo.NumberOfDecimals));
                    }
                }
            }
            // On a first load, the dropdown starts at the confirmed unit, which is the unit the
            // texts were just formatted in.
            if (!IsPostBack)
                ScalesInfo.CurrentUnitID = ScalesInfo.UnitID;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int UnitTypeID;
                // A missing or invalid UnitTypeID leaves 0, because TryParse sets the out value to
                // 0 on failure.
                int.TryParse(Request.QueryString["UnitTypeID"], out UnitTypeID);

                // Lists the active units of that type plus the current unit even if it is
                // inactive, so the selected value can still be shown.
                foreach (DorneTia.Unit Row in CompanyDatabase.Units.Where(u => u.UnitType == UnitTypeID && (u.ID == ScalesInfo.CurrentUnitID || u.IsActive == true)).OrderBy(u => u.UnitCode))
                    this.ddlScaleInfoUnit.Items.Add(new ListItem(string.Format("{0} - {1}", Row.UnitCode, Row.Designation), Row.ID.ToString()));

                Global.SetSafeDropdownValue(ref this.ddlScaleInfoUnit, ScalesInfo.CurrentUnitID);


                wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            // Runs on every request, including postbacks, because the row controls are not in the
            // markup. They must be added again for their posted values and validators to work.
            DrawScaleInfoList();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawScaleInfoList()
        {
            bool alternate = false;

            foreach (cScaleInfo Row in ScalesInfo.List)
            {
                HtmlTableRow tr_ = new HtmlTableRow();

                if (alternate)
                    tr_.Attributes.Add("class", "FileListAlternateRow");
                else
                    tr_.Attributes.Add("class", "FileListRow");
                alternate = !alternate;

                // Size
                HtmlTableCell tdSize = new HtmlTableCell();
                tdSize.Attributes.Add("class", "cArticleScaleInfoMilimetersCell");
                tdSize.Controls.Add(Row.txtSize);
                tdSize.Controls.Add(Row.rfvSize);
                tdSize.Controls.Add(Row.revSize);
                tr_.Cells.Add(tdSize);

                // Quantity
                HtmlTableCell tdQuantity = new HtmlTableCell();
                tdQuantity.Attributes.Add("class", "cArticleScaleInfoQuantityCell");
                tdQuantity.Controls.Add(Row.txtQuantity);
                tdQuantity.Controls.Add(Row.rfvQuantity);
                tdQuantity.Controls.Add(Row.revQuantity);
                tr_.Cells.Add(tdQuantity);

                TABLEScaleInfo.Rows.Add(tr_);
            }
        }

        protected void ddlScaleInfoUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the shown quantities from the old unit to the new one with factor = old /
            // new. For example, an old factor of 1 and a new factor of 1000 turn 2500 into 2.5.
            // Only the text changes; Quantity is updated in ConfirmForm.
            double lastUnitFactor = GetFactorFromUnitID(ScalesInfo.CurrentUnitID);
            double selectedUnitFactor = GetFactorFromUnitID(Convert.ToInt32(ddlScaleInfoUnit.SelectedValue));
            double factor = lastUnitFactor / selectedUnitFactor;

            foreach (cScaleInfo Row in ScalesInfo.List)
                Row.txtQuantity.Text = (WebUIBaseDefinitions.ConvertToDouble(Row.txtQuantity.Text) * factor).ToString(Global.GetQuantityStringFormat(ScalesInfo.NumberOfDecimals));

            // This must come after the rescale, since the loop above needs the previous unit's
            // factor.
            ScalesInfo.CurrentUnitID = Convert.ToInt32(ddlScaleInfoUnit.SelectedValue);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Cancel is not handled here; its button closes the window through the client script
            // set in Page_Load.
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            // Multiplying by the current unit's factor returns quantities to stored units, so 2.5
            // with factor 1000 becomes 2500. The result stays in the session object, and nothing
            // is written to the database on this page.
            ScalesInfo.UnitID = ScalesInfo.CurrentUnitID;
            double factor = GetFactorFromUnitID(ScalesInfo.CurrentUnitID);
            foreach (cScaleInfo Row in ScalesInfo.List)
            {
                Row.Size = WebUIBaseDefinitions.ConvertToDouble(Row.txtSize.Text);
                Row.Quantity = WebUIBaseDefinitions.ConvertToDouble(Row.txtQuantity.Text) *  factor;
            }
            Window.Close();
        }

        /// <summary>
        /// Returns the unit's AbsoluteValue, the multiplier from shown to stored quantity. When no
        /// unit has that ID it returns 1, so values pass through unchanged.
        /// </summary>
        private double GetFactorFromUnitID(int UnitID)
        {
            var UnitOrigin = CompanyDatabase.Units.Where(u => u.ID == UnitID);
            if (UnitOrigin.Any())
                return UnitOrigin.First().AbsoluteValue;
            else
                return 1;
        }
    }
}
