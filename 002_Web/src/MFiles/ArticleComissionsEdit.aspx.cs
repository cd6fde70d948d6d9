/*
 * Edits up to five commission rows (lower bound, upper bound, percentage) for one article, all
 * sharing one type picked in ddlType, where 0 means quantity and 1 means value. On first load
 * BindForm fills the rows from a list already held in session, or else from the article's database
 * rows, and in that second case it builds the list and stores it in session. Confirm writes the
 * parsed and limited text box values back into the session list's objects by position, then closes
 * the window; ConfirmForm writes nothing to the database. The number formats and validator
 * decimals are recomputed on every request from the selected type, and the later handlers rely on
 * Page_Load, which runs before control events, having set them.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using System.ServiceModel.Channels;
using Web.WebUserControls;
using System.Data.Linq;

namespace Web.MFiles
{
    public partial class ArticleComissionsEdit : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "fileArticleComissions"; }
        }

        /// <summary>
        /// One commission row as kept in session. ComissionType uses ddlType's codes, 0 for
        /// quantity and 1 for value, and the row's position in the list maps to the numbered text
        /// box suffix, starting at 1.
        /// </summary>
        public class cArticleComission
        {
            public int ArticleID;
            public byte ComissionType;
            public decimal LowerBound;
            public decimal UpperBound;
            public float Percentage;
        }

        /// <summary>
        /// Session key under which BindForm and ConfirmForm share the row list. Because it is
        /// public and static, other classes can reach the same key.
        /// </summary>
        public static string SESSION_NAME_ARTICLE_COMISSIONS = "ArticleEditArticleComissions";
        /// <summary>
        /// Rebuilt empty on each request, since page instance fields do not survive postbacks. Only
        /// BindForm fills it.
        /// </summary>
        public List<cArticleComission> ListArticleComissions = new List<cArticleComission>();
        /// <summary>
        /// Kept for its ArticleDecimals, which both the value format and the validator decimal
        /// count use.
        /// </summary>
        private Currency localCurrency;
        /// <summary>
        /// Format strings for quantity and value bounds. They are set in every Page_Load from the
        /// general configuration and the local currency.
        /// </summary>
        private string QuantityFormat;
        private string ValueFormat;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Only Confirm raises a server event. Cancel closes the window through the client
            // script set in Page_Load.
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            this.AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            // Currency and formats are loaded on every request, postbacks included, because the
            // validator setup and the type change handler need them and instance fields start
            // empty each time.
            this.localCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            this.QuantityFormat = Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals);
            this.ValueFormat = Global.GetValueStringFormat(this.localCurrency.ArticleDecimals, false);

            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Option values 0 and 1 are the ComissionType codes compared against throughout
                // this page.
                this.ddlType.Items.Add(new ListItem(Resource.GetString("ArticleComissionTypeQuantity"), ((byte)0).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("ArticleComissionTypeValue"), ((byte)1).ToString()));
                this.BindForm();
            }
                // Runs on postbacks too, so the validators and up-down controls keep the decimal
                // count of whichever type is currently selected.
                this.SetNumericFieldsFormatAndValidators();
                this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void BindForm()
        {
            string NumberFormat = "";
            // Value type and value format are the defaults when neither the session nor the
            // database supplies a type.
            Global.SetSafeDropdownValue(ref this.ddlType, ((byte)1).ToString());
            NumberFormat = ValueFormat;

            if (this.Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS] != null)
            {
                // A list in session takes priority over the database, so reopening the page in the
                // same session shows the list as it was last left.
                this.ListArticleComissions = (List<cArticleComission>)this.Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS];
                int ControlSuffix = 1;
                foreach (cArticleComission Comission in this.ListArticleComissions)
                {
                    // The dropdown is reset for each row, so the last row's type is the one left
                    // selected, while each row's bounds use the format of that row's own type.
                    Global.SetSafeDropdownValue(ref this.ddlType, Comission.ComissionType.ToString());

                    if (Comission.ComissionType == 0)
                        NumberFormat = this.QuantityFormat;
                    else
                        NumberFormat = this.ValueFormat;

                    // Entry N of the list goes to the controls whose names end in N, counting from
                    // 1.
                    TextBox txtLowerBound = (TextBox)this.FindControl("txtLowerBound" + (ControlSuffix).ToString());
                    TextBox txtUpperBound = (TextBox)this.FindControl("txtUpperBound" + (ControlSuffix).ToString());
                    TextBox txtPercentage = (TextBox)this.FindControl("txtPercentage" + (ControlSuffix).ToString());

                    txtLowerBound.Text = Comission.LowerBound.ToString(NumberFormat);
                    txtUpperBound.Text = Comission.UpperBound.ToString(NumberFormat);
                    txtPercentage.Text = Comission.Percentage.ToString(Global.GetPercentageStringFormat());
                    ControlSuffix++;
                }
            }
            else
            {
                ArticleComission ArticleComission = null;
                // Rows are ordered by ID so that each row lands in the same text box position on
                // every load.
                List<ArticleComission> ListCurrentComissions = this.CompanyDatabase.ArticleComissions.Where(c => c.ArticleID == this.PageOperationID).OrderBy(c => c.ID).ToList();

                if (ListCurrentComissions.Any())
                {
                    // Only the first row decides the type and the number format used for every
                    // row.
                    ArticleComission = ListCurrentComissions.First();
                    Global.SetSafeDropdownValue(ref this.ddlType, ArticleComission.ComissionType.ToString());

                    if (ArticleComission.ComissionType == 0)
                        NumberFormat = this.QuantityFormat;
                    else
                        NumberFormat = this.ValueFormat;
            
                }

                int ControlSufix = 1;
                // Walks the suffixes from 1 upward and stops at the first suffix with no lower
                // bound text box, so the row count follows the markup.
                while (true)
                {
                    TextBox txtLowerBound = (TextBox)this.FindControl("txtLowerBound" + (ControlSufix).ToString());
                    TextBox txtUpperBound = (TextBox)this.FindControl("txtUpperBound" + (ControlSufix).ToString());
                    TextBox txtPercentage = (TextBox)this.FindControl("txtPercentage" + (ControlSufix).ToString());
                    if (txtLowerBound == null)
                        break;

                    // Example: with two database rows, suffixes 1 and 2 show those rows and
                    // suffixes 3 onward show formatted zeros.
                    if (ListCurrentComissions.Count >= ControlSufix)
                    {
                        txtLowerBound.Text = ListCurrentComissions[ControlSufix - 1].LowerBound.ToString(NumberFormat);
                        txtUpperBound.Text = ListCurrentComissions[ControlSufix - 1].UpperBound.ToString(NumberFormat);
                        txtPercentage.Text = ListCurrentComissions[ControlSufix - 1].Percentage.ToString(Global.GetPercentageStringFormat());
                    }
                    else
                    {
                        txtLowerBound.Text = (0).ToString(NumberFormat);
                        txtUpperBound.Text = (0).ToString(NumberFormat);
                        txtPercentage.Text = (0).ToString(Global.GetPercentageStringFormat());
                    }

                    // Each entry is parsed back from the text just written, so it carries the
                    // displayed rounding. With five text box rows and two database rows, the list
                    // gets five entries, and the last three are all zero. When there is no
                    // operation ID the list stays empty but is still stored.
                    if (this.PageOperationID != null)
                        this.ListArticleComissions.Add(new cArticleComission
                        {
                            ArticleID = (int)this.PageOperationID,
                            ComissionType = Convert.ToByte(this.ddlType.SelectedValue),
                            LowerBound = WebUIBaseDefinitions.ConvertToDecimal(txtLowerBound.Text),
                            UpperBound = WebUIBaseDefinitions.ConvertToDecimal(txtUpperBound.Text),
                            Percentage = WebUIBaseDefinitions.ConvertToFloat(txtPercentage.Text)
                        });

                    ControlSufix++;
                }

                // Once stored, the list is used by later loads and by ConfirmForm instead of a new
                // query.
                this.Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS] = this.ListArticleComissions;
            }

            this.ddlType.Focus();
        }

        /// <summary>
        /// Dispatches button commands by name. Any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        this.ConfirmForm();
                        break;
                    }
                case "Cancel":
                    {
                        this.Window.Close();
                        break;
                    }
                default: return;
            }
        }

        /// <summary>
        /// Updates the objects of the session list in place, reading text box N for entry N. It
        /// does not assign the list to the session again.
        /// </summary>
        private void ConfirmForm()
        {
            int ControlSufix = 1;
            // Requires that BindForm has stored the list. The session entry is cast directly,
            // without a null check.
            foreach (cArticleComission Comission in (List<cArticleComission>)this.Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS])
            {
                TextBox txtLowerBound = (TextBox)this.FindControl("txtLowerBound" + (ControlSufix).ToString());
                TextBox txtUpperBound = (TextBox)this.FindControl("txtUpperBound" + (ControlSufix).ToString());
                TextBox txtPercentage = (TextBox)this.FindControl("txtPercentage" + (ControlSufix).ToString());

                Comission.ArticleID = (int)this.PageOperationID;
                // The single dropdown value is applied to every row, so all rows end up with the
                // same type.
                Comission.ComissionType = Convert.ToByte(this.ddlType.SelectedValue);
                // Before they are stored, the bounds are passed through Limit with 0 and
                // 99999999999, and the percentage with 0 and 100.
                Comission.LowerBound = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToDecimal(txtLowerBound.Text), 0, 99999999999);
                Comission.UpperBound = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToDecimal(txtUpperBound.Text), 0, 99999999999);
                Comission.Percentage = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtPercentage.Text), 0, 100);

                ControlSufix++;
            }

            this.Window.Close();
        }

        /// <summary>
        /// Changing the type resets all five rows to zero bounds in the new type's format and to
        /// zero percentages.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string NumberFormat = "";

            // Here NumberFormat holds the formatted zero text, not a format string.
            if (ddlType.SelectedValue == ((byte)0).ToString()) NumberFormat = (0).ToString(this.QuantityFormat);
            else NumberFormat = (0).ToString(this.ValueFormat);

            this.txtLowerBound1.Text = NumberFormat;
            this.txtUpperBound1.Text = NumberFormat;
            this.txtPercentage1.Text = (0).ToString(Global.GetPercentageStringFormat());

            this.txtLowerBound2.Text = NumberFormat;
            this.txtUpperBound2.Text = NumberFormat;
            this.txtPercentage2.Text = (0).ToString(Global.GetPercentageStringFormat());

            this.txtLowerBound3.Text = NumberFormat;
            this.txtUpperBound3.Text = NumberFormat;
            this.txtPercentage3.Text = (0).ToString(Global.GetPercentageStringFormat());

            this.txtLowerBound4.Text = NumberFormat;
            this.txtUpperBound4.Text = NumberFormat;
            this.txtPercentage4.Text = (0).ToString(Global.GetPercentageStringFormat());

            this.txtLowerBound5.Text = NumberFormat;
            this.txtUpperBound5.Text = NumberFormat;
            this.txtPercentage5.Text = (0).ToString(Global.GetPercentageStringFormat());

            // Reapplies the validator and up-down decimals for the newly selected type.
            this.SetNumericFieldsFormatAndValidators();
        }

        /// <summary>
        /// Picks the decimal count from the selected type: the quantity decimals from the general
        /// configuration for 0, and the local currency's article decimals otherwise.
        /// </summary>
        private void SetNumericFieldsFormatAndValidators()
        {
            byte DecimalCount = 0;

            if (this.ddlType.SelectedValue == ((byte)0).ToString()) DecimalCount = this.generalConfiguration.QuantityNumberOfDecimals;
            else DecimalCount = this.localCurrency.ArticleDecimals;

            //Define a expressão de validação de campos numéricos
            this.SetNumericUpDownDecimals(DecimalCount);
        }

        /// <summary>
        /// Bounds use DecimalCount with a last argument of true. Percentages use the fixed
        /// percentage decimal count with false. All five rows get identical settings.
        /// </summary>
        private void SetNumericUpDownDecimals(byte DecimalCount)
        {
            this.revLowerBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revLowerBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revLowerBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revLowerBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revLowerBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);

            this.revUpperBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revUpperBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revUpperBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revUpperBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);
            this.revUpperBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, DecimalCount, true);

            this.revPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // The up-down controls get the same decimal counts as their matching validators.
            this.wucNUDPercentage1.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDPercentage2.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDPercentage3.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDPercentage4.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDPercentage5.DecimalCount = Global.GetPercentageDecimalCount();

            this.wucNUDLowerBound1.DecimalCount = DecimalCount;
            this.wucNUDLowerBound2.DecimalCount = DecimalCount;
            this.wucNUDLowerBound3.DecimalCount = DecimalCount;
            this.wucNUDLowerBound4.DecimalCount = DecimalCount;
            this.wucNUDLowerBound5.DecimalCount = DecimalCount;

            this.wucNUDUpperBound1.DecimalCount = DecimalCount;
            this.wucNUDUpperBound2.DecimalCount = DecimalCount;
            this.wucNUDUpperBound3.DecimalCount = DecimalCount;
            this.wucNUDUpperBound4.DecimalCount = DecimalCount;
            this.wucNUDUpperBound5.DecimalCount = DecimalCount;
        }
    }
}
