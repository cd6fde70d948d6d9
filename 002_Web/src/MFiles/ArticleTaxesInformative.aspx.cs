/*
 * Lets a user tick which tax rates are informative taxes for the current article. On first load it
 * joins tax fees of type Tax with their rates and marks each rate that the article already has as
 * an informative tax. It caches the entries, with their checkbox and label controls, in session.
 * Page_Load rebuilds the table from that list on every request, and Confirm copies the checkbox
 * states into the cached entries before closing the window; nothing is saved to the database here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using DorneTia;

namespace Web.MFiles
{
    public partial class ArticleTaxesInformative : WebUIBasePage
    {
        /// <summary>
        /// Public, so the cached list can be read under this session key from outside the class.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_INFORMATIVE_TAXES = "ArticleInformativeTaxes";
        /// <summary>
        /// Filled fresh on a session's first load; on later requests it is replaced by the list
        /// held in session.
        /// </summary>
        private List<cArticleInformativeTax> ListArticleInformativeTaxes = new List<cArticleInformativeTax>();

        #region Events

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);
            // Loaded during init so the list exists before Page_Load draws it and before the
            // confirm click handler reads it.
            LoadArticleInformativeTaxes();

            AddCSS(CurrentSession.Style.FileList);
        }

        #endregion

        #region Functions

        private void LoadArticleInformativeTaxes()
        {
            // A missing session entry means the list is built from the database; otherwise the
            // cached entries are reused unchanged.
            if (Session[SESSION_NAME_ARTICLE_INFORMATIVE_TAXES] == null)
            {
                Dictionary<int, int> dTaxFeeRate = new Dictionary<int, int>();
                foreach (ArticleSaleTaxFee ast in CompanyDatabase.ArticleSaleTaxFees.Where(ast => ast.ArticleID == this.PageOperationID && ast.TaxUse == (byte)eTaxUse.Information))
                {
                    // If an article has several informative rows for the same rate, the first
                    // one's ID is kept.
                    if (!dTaxFeeRate.ContainsKey(ast.TaxFeeRateID))
                        dTaxFeeRate.Add(ast.TaxFeeRateID, ast.ID);
                }

                Table<TaxFee> tTaxFee = this.CompanyDatabase.TaxFees;
                Table<TaxFeeRate> tTaxFeeRate = this.CompanyDatabase.TaxFeeRates;

                // Inner join, so rates without a matching fee are dropped; the ordering fixes the
                // row order shown in the table.
                var lstTaxFee = tTaxFee.Join(tTaxFeeRate, tf => tf.ID, tfr => tfr.TaxFeeID, (tf, tfr) => new { tf, tfr })
                                        .Where(h => h.tf.Type == (byte)eTaxFeeType.Tax)
                                        .OrderBy(h => h.tf.ApplyOrder)
                                        .ThenBy(h => h.tf.Designation)
                                        .ThenBy(h => h.tfr.ID)
                                        .Select(h => new { h.tf, h.tfr });

                foreach (var item in lstTaxFee)
                {
                    int? iOriginalArticleTaxFeeID = null;
                    // Example: if rate 7 is linked by article row 42, OriginalID becomes 42 and
                    // the entry starts ticked; unlinked rates get null and start unticked.
                    if (dTaxFeeRate.ContainsKey(item.tfr.ID))
                        iOriginalArticleTaxFeeID = dTaxFeeRate[item.tfr.ID];

                    // Passing true shows the checkbox and hides the read-only label for every
                    // entry.
                    ListArticleInformativeTaxes.Add(new cArticleInformativeTax(iOriginalArticleTaxFeeID, item.tf, item.tfr, true));
                }

                Session[SESSION_NAME_ARTICLE_INFORMATIVE_TAXES] = ListArticleInformativeTaxes;
            }
            else
            {
                this.ListArticleInformativeTaxes = (List<cArticleInformativeTax>)Session[SESSION_NAME_ARTICLE_INFORMATIVE_TAXES];

                // On a fresh (non-postback) visit, this resets each checkbox to its last confirmed
                // IsSelected, discarding ticks that were never confirmed.
                if (!IsPostBack)
                {
                    foreach (cArticleInformativeTax ati in this.ListArticleInformativeTaxes)
                        ati.cbIsSelected.Checked = ati.IsSelected;
                }
            }
        }

        #endregion

        #region Page Functions

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users who cannot edit get no Confirm button, and Cancel is relabelled as an
                // exit.
                if (!PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            // Dynamically added rows are not kept between requests, so the table is rebuilt on
            // every load, including postbacks.
            DrawArticleInformativeTaxesTable();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawArticleInformativeTaxesTable()
        {
            bool bColor = true;

            // Clearing first stops rows from being added twice within the same request.
            this.TABLEInformativeTaxes.Rows.Clear();

            foreach (cArticleInformativeTax ati in this.ListArticleInformativeTaxes)
            {
                HtmlTableRow row = new HtmlTableRow();

                if (bColor)
                    row.Attributes["class"] = "FileListRow";
                else
                    row.Attributes["class"] = "FileListAlternateRow";

                // Alternates row styles: first row FileListRow, second FileListAlternateRow, third
                // FileListRow again.
                bColor = !bColor;

                HTMLTools.AddCell(row, "cArticleTaxFeeInformativeIsActiveCell", new Control[] { ati.cbIsSelected, ati.lblIsSelected });
                HTMLTools.AddCell(row, "cArticleTaxFeeInformativeDesignationCell", new Control[] { ati.lblTaxFeeDesignation });
                HTMLTools.AddCell(row, "cArticleTaxFeeRateInformativeDesignationCell", new Control[] { ati.lblTaxFeeRateDesignation });

                this.TABLEInformativeTaxes.Rows.Add(row);
            }
        }

        #endregion

        #region WucButton Functions

        private void wucButton_OnCommand(string command, string argument)
        {
            // Any other command is ignored.
            if (command == "Confirm")
                this.ConfirmForm();
        }

        private void ConfirmForm()
        {
            // Storing the ticks in IsSelected makes them survive the next non-postback load, which
            // resets checkboxes from this value.
            foreach (cArticleInformativeTax ati in this.ListArticleInformativeTaxes)
                ati.IsSelected = ati.cbIsSelected.Checked;

            this.Window.Close();
        }

        #endregion

        #region Controls

        /// <summary>
        /// Holds one tax rate's selection state together with the controls that display it;
        /// instances live in session across requests.
        /// </summary>
        public class cArticleInformativeTax
        {
            public int? OriginalID;
            public int ID;
            public bool IsSelected;
            public Label lblIsSelected;
            public CheckBox cbIsSelected;
            public Label lblTaxFeeDesignation;
            public Label lblTaxFeeRateDesignation;

            public cArticleInformativeTax(int? originalID, TaxFee taxFee, TaxFeeRate taxFeeRate, bool editable)
            {
                this.OriginalID = originalID;
                this.ID = taxFeeRate.ID;
                // An entry is selected exactly when the article already had this rate as an
                // informative tax.
                this.IsSelected = originalID != null;

                #region cbIsSelected

                this.cbIsSelected = new CheckBox();
                // Control IDs are built from the rate ID, so they are unique per row and stay the
                // same between requests.
                this.cbIsSelected.ID = string.Format("cbIsSelected_{0}", taxFeeRate.ID);
                this.cbIsSelected.Checked = this.IsSelected;
                this.cbIsSelected.CssClass = "cFormGenericCheckBox";
                this.cbIsSelected.Visible = editable;

                this.lblIsSelected = new Label();
                this.lblIsSelected.ID = string.Format("lblIsSelected{0}", taxFeeRate.ID);
                // When the entry is not selected, the read-only label is left with no text.
                if (this.IsSelected)
                    this.lblIsSelected.Text = "&radic;";
                this.lblIsSelected.CssClass = "cFormLabel";
                this.lblIsSelected.Visible = !editable;

                #endregion

                #region lblTaxFeeDesignation

                this.lblTaxFeeDesignation = new Label();
                this.lblTaxFeeDesignation.ID = string.Format("lblTaxFeeDesignation{0}", taxFeeRate.ID);
                this.lblTaxFeeDesignation.Text = taxFee.Designation;
                this.lblTaxFeeDesignation.CssClass = "cFormLabel";

                #endregion

                #region lblTaxFeeRateDesignation

                string sTaxFeeRateFixedAmount = taxFeeRate.FixedAmount.ToString(Global.GetValueStringFormat(4));

                this.lblTaxFeeRateDesignation = new Label();
                this.lblTaxFeeRateDesignation.ID = string.Format("lblTaxFeeRateDesignation{0}", taxFeeRate.ID);
                // Rate designation, unit designation and formatted fixed amount are joined with
                // single spaces.
                this.lblTaxFeeRateDesignation.Text = taxFeeRate.Designation + " " + taxFeeRate.UnitDesignation + " " + sTaxFeeRateFixedAmount;
                this.lblTaxFeeRateDesignation.CssClass = "cFormLabel";

                #endregion
            }

        }

        #endregion
    }
}
