/*
 * Shows a document's closing totals and per-tax base and amount values in a popup window, lets the
 * user correct them, recalculates the dependent totals, and on confirmation saves everything to
 * the database. OnInit loads the document header for PageOperationID together with two session
 * objects. It then builds one cTotalTaxFee per tax, each with its own dynamically created
 * controls, and caches that list in session so later postbacks reuse the same objects and edits.
 * Page_Load fills the static fields on the first request, re-adds the tax rows and attaches their
 * TextChanged handlers on every request, and OnUnload detaches them. The rounding setting
 * WhenClosingDocument decides whether values come from the cached rounded totals or from the
 * stored header, and whether edited amounts are rounded.
 */
#region Using Directives

using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using Web.BusinessFunctions;
using Web.WebUserControls;

using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

#endregion

namespace Web.MTransactions
{
    /*
     * Class used to represent a TaxFee object
     * */
    class cTotalTaxFee
        {
            #region Variables

            /// <summary>
            /// Tax row ID, appended to every control ID so each row's controls stay distinct; for
            /// example, ID 7 gives "txtTotalAffected7" and "txtTotal7".
            /// </summary>
            public Int32 ID;
            public TextBox txtTotalAffected;
            public Label validatorTotalAffected;
            public Label lblTax;
            public TextBox txtTotal;
            public Label validatorTotal;
            /// <summary>
            /// Currency decimals passed to Global.GetValueStringFormat when the constructor formats
            /// the amounts shown in the text boxes.
            /// </summary>
            public Byte Decimals;
            /// <summary>
            /// The in-memory tax values the text boxes edit; the handlers write parsed values here,
            /// and ConfirmForm copies TotalAffected and Total from it into the database row with
            /// the same ID.
            /// </summary>
            public cDocumentHeaderTotalTaxesFee DocumentHeaderTotalTaxesFee;

            #endregion

            #region Constructor

            /// <summary>
            /// Creates the row's five controls from the tax values: an editable base, its error
            /// marker, a descriptive label, an editable tax amount and its error marker.
            /// </summary>
            public cTotalTaxFee(cDocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee, Byte Decimals)
            {
                this.DocumentHeaderTotalTaxesFee = documentHeaderTotalTaxesFee;
                this.ID = documentHeaderTotalTaxesFee.ID;
                this.Decimals = Decimals;

                this.txtTotalAffected = new TextBox();
                this.txtTotalAffected.ID = "txtTotalAffected" + this.ID.ToString();
                this.txtTotalAffected.CssClass = "cFormNumericTextBox";
                this.txtTotalAffected.Text = documentHeaderTotalTaxesFee.TotalAffected.ToString(Global.GetValueStringFormat(Decimals));
                this.txtTotalAffected.Width = Unit.Pixel(85);
                // AutoPostBack makes each edit post back at once, so the page's TextChanged
                // handler recalculates the totals before the next edit.
                this.txtTotalAffected.AutoPostBack = true;

                this.validatorTotalAffected = new Label();
                this.validatorTotalAffected.ID = "validatorTotalAffected" + this.ID.ToString();
                this.validatorTotalAffected.CssClass = "cValidators";
                this.validatorTotalAffected.Text = "*";
                // Hidden until a handler rejects the input; ConfirmForm refuses to save while any
                // of these markers is visible.
                this.validatorTotalAffected.Visible = false;

                String TaxDesignation = documentHeaderTotalTaxesFee.TaxFee.Designation;
                // Percentage taxes show the designation followed by the rate and a "%" sign; any
                // other type shows the fixed amount formatted with the currency decimals.
                if (documentHeaderTotalTaxesFee.Type == (byte)eTaxFeeType.Percentage)
                {
                    TaxDesignation += String.Format(" {0}%", documentHeaderTotalTaxesFee.Percentage.ToString(Global.GetPercentageStringFormat()));
                }
                else
                {
                    TaxDesignation += String.Format(" {0}", documentHeaderTotalTaxesFee.FixedAmount.ToString(Global.GetValueStringFormat(Decimals)));
                }

                this.lblTax = new Label();
                this.lblTax.ID = "lblTax" + this.ID.ToString();
                this.lblTax.CssClass = "cFormLabel";
                this.lblTax.Text = TaxDesignation;

                this.txtTotal = new TextBox();
                this.txtTotal.ID = "txtTotal" + this.ID.ToString();
                this.txtTotal.CssClass = "cFormNumericTextBox";
                this.txtTotal.Text = documentHeaderTotalTaxesFee.Total.ToString(Global.GetValueStringFormat(Decimals));
                this.txtTotal.Width = Unit.Pixel(85);
                this.txtTotal.AutoPostBack = true;

                this.validatorTotal = new Label();
                this.validatorTotal.ID = "validatorTotal" + this.ID.ToString();
                this.validatorTotal.CssClass = "cValidators";
                this.validatorTotal.Text = "*";
                this.validatorTotal.Visible = false;
            }

            #endregion
        }

    /// <summary>
    /// Popup page that confirms or corrects a document's totals before closing; it ends by calling
    /// ConfirmDocumentCloseConfirmValuesWindow in the parent window.
    /// </summary>
    public class DocumentIssueCloseConfirmValues : WebUIBasePage
    {

        /// <summary>
        /// Prefix of the session key that holds the tax list; PageOperationID is appended, so
        /// operation 42 uses "DocumentTotalTaxFees42" and separate operations keep separate lists.
        /// </summary>
        private const String SESSION_NAME_DOCUMENT_TOTAL_TAXFEES = "DocumentTotalTaxFees";

        //
        // Document TaxFees list
        //
        List<cTotalTaxFee> listTotalTaxFee = new List<cTotalTaxFee>();

        /// <summary>
        /// Loaded again from the database on every request by LoadDocument; null when no header
        /// matches PageOperationID.
        /// </summary>
        DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// Read from the "DocumentForeign" session entry; supplies the document currency's code,
        /// designation, decimals and rounding used throughout the page.
        /// </summary>
        cDocumentForeign DocumentForeign;
        /// <summary>
        /// Read from the "DocumentExtraInformation" session entry; its DocumentTotals holds the
        /// rounded totals used when the rounding type is WhenClosingDocument.
        /// </summary>
        cExtraInformation ExtraInformation;

        #region Page Controls

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label lblCurrency;
        protected Label lblCurrencyValue;
        protected Label lblTaxesValuesDetails;
        protected Label Label6;
        protected Label Label5;
        protected Label Label8;
        protected Panel panelTaxesValues;
        protected HtmlTable TABLETaxesValues;
        protected Label lblTotalWithoutTaxesBeforeDiscounts;
        protected TextBox txtTotalWithoutTaxesBeforeDiscounts;
        protected Label lblTotalDiscountsWithoutTaxes;
        protected TextBox txtTotalDiscountsWithoutTaxes;
        protected RequiredFieldValidator rfvTotalDiscountsWithoutTaxes;
        protected CustomValidator cvTotalDiscountsWithoutTaxes;
        protected HtmlTableRow TRRetemptionAtSource;
        protected Label lblTotalRetemptionAtSourceWithoutTaxes;
        protected TextBox txtTotalRetemptionAtSourceWithoutTaxes;
        protected RequiredFieldValidator rfvTotalRetemptionAtSourceWithoutTaxes;
        protected CustomValidator cvTotalRetemptionAtSourceWithoutTaxes;
        protected Label lblTotalWithoutTaxesAfterDiscounts;
        protected TextBox txtTotalWithoutTaxesAfterDiscounts;
        protected HtmlTableRow TRHandlingShipping;
        protected Label lblTotalHandlingShippingWithoutTaxes;
        protected TextBox txtTotalHandlingShippingWithoutTaxes;
        protected Label lblTotalTaxesApplied;
        protected TextBox txtTotalTaxesApplied;
        protected Label lblTotalTaxesExempted;
        protected TextBox txtTotalTaxesExempted;
        protected Label lblTotalTaxesReverted;
        protected TextBox txtTotalTaxesReverted;
        protected Label lblTotal;
        protected TextBox txtTotal;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        #region OnInit

        /// <summary>
        /// Registers the Confirm handler and loads the document and tax list during Init, so
        /// listTotalTaxFee is ready before Page_Load draws it and before postback events look up
        /// rows in it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            this.AddCSS(this.CurrentSession.Style.DocumentIssue);
            this.AddCSS(this.CurrentSession.Style.FileList);

            // Without a document the window is closed and LoadTaxes is skipped; Page_Load then
            // returns early because DocumentHeader is null.
            if (!this.LoadDocument())
            {
                this.Window.Close();
                return;
            }

            this.LoadTaxes();
        }

        /// <summary>
        /// Returns true when a header with ID PageOperationID exists; SingleOrDefault yields null
        /// when none matches, and the session objects are read only in that case.
        /// </summary>
        private bool LoadDocument()
        {
            // load detail
            this.DocumentHeader = (from dh in CompanyDatabase.DocumentHeaders where dh.ID == this.PageOperationID select dh).SingleOrDefault();
            if (this.DocumentHeader != null)
            {
                this.DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
                this.ExtraInformation = (cExtraInformation)Session["DocumentExtraInformation"];
            }

            return (this.DocumentHeader != null);
        }

        /// <summary>
        /// Fills listTotalTaxFee either by building it afresh or by taking the list cached for this
        /// operation.
        /// </summary>
        private void LoadTaxes()
        {
            // Rebuilds on the first request, or when the session entry is missing; otherwise it
            // reuses the cached list, so edited values and the very same control instances carry
            // over between postbacks.
            if ((!this.IsPostBack) || (this.Session[SESSION_NAME_DOCUMENT_TOTAL_TAXFEES + this.PageOperationID] == null))
            {
                List<cDocumentHeaderTotalTaxesFee> listTotalTaxes = null;

                if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                {
                    // When totals are rounded when closing the document the taxes come from the cached rounded
                    // totals. Otherwise they come from the stored rows, keeping only taxes whose
                    // behavior is Include.
                    listTotalTaxes = this.ExtraInformation.DocumentTotals.TotalTaxesFees;
                }
                else
                {
                    listTotalTaxes = new List<cDocumentHeaderTotalTaxesFee>();
                    // Each stored row whose behavior is Include is wrapped in a new
                    // cDocumentHeaderTotalTaxesFee along with its TaxFee.
                    foreach (DorneTia.DocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee in this.DocumentHeader.DocumentHeaderTotalTaxesFees.Where(dhttf => dhttf.TaxBehavior == (byte)DocumentHeaderTotalTaxesFee.TaxBehaviorEnum.Include))
                    {
                        listTotalTaxes.Add(new cDocumentHeaderTotalTaxesFee(documentHeaderTotalTaxesFee, documentHeaderTotalTaxesFee.TaxFee));
                    }
                }

                foreach (cDocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee in listTotalTaxes)
                {
                    // Each wrapper gets its controls formatted with the document currency's
                    // decimals.
                    this.listTotalTaxFee.Add(new cTotalTaxFee(documentHeaderTotalTaxesFee, DocumentForeign.DocumentCurrency.DocumentDecimals));
                }

                // Cached under the operation-specific key, so the next postback takes the else
                // branch and reuses this list.
                this.Session[SESSION_NAME_DOCUMENT_TOTAL_TAXFEES + this.PageOperationID] = this.listTotalTaxFee;
            }
            else
            {
                // Cached list reused; the rows hold any values the user entered in earlier
                // postbacks.
                this.listTotalTaxFee = (List<cTotalTaxFee>)this.Session[SESSION_NAME_DOCUMENT_TOTAL_TAXFEES + this.PageOperationID];
            }
        }

        #endregion

        #region Page_Load

        /// <summary>
        /// Sets up the page on the first request, then re-adds the tax rows and their handlers on
        /// every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a warning from ConfirmForm appears only in the response
            // to the click that caused it.
            this.wucMessagePanel1.ClearMessage();

            if (this.DocumentHeader == null)
            {
                return;
            }

            // Button setup, row visibility and BindForm run only once; on postbacks the static
            // text boxes keep their values through ASP.NET view state and posted data.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window by client script, so only Confirm reaches
                // wucButton_OnCommand.
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                this.TRRetemptionAtSource.Visible = this.generalConfiguration.WorksWithRetemptionAtSource;
                this.TRHandlingShipping.Visible = this.generalConfiguration.UseHandlingShipCosts;

                this.BindForm();
            }

            // The tax rows are added to the table dynamically, so they must be added again on
            // every request to be rendered and to take part in the postback.
            this.DrawTableWithTaxValues();
            // Handlers are attached on every request because the controls live in session and
            // outlive the page instance, while each handler belongs to the current instance.
            this.SetEvents();

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Adds one table row per tax with the label, the base box and its marker, and the amount
        /// box and its marker, alternating the row style.
        /// </summary>
        private void DrawTableWithTaxValues()
        {
            // Toggled after each row, so rows 1, 3, 5 get the alternate style and rows 2, 4 do
            // not.
            Boolean CssMenu = true;

            foreach (cTotalTaxFee totalTaxFee in this.listTotalTaxFee)
            {
                HtmlTableRow Row = HTMLTools.CreateNewRow(CssMenu, false);
                CssMenu = !CssMenu;

                HTMLTools.AddCell(Row, "cDocumentIssueDocumentInfoTaxesValuesDetailsTaxFee", "center", new Control[] { totalTaxFee.lblTax });
                HTMLTools.AddCell(Row, "cDocumentIssueDocumentInfoTaxesValuesDetailsTotalWithoutTaxesAffected", "left", new Control[] { totalTaxFee.txtTotalAffected, totalTaxFee.validatorTotalAffected });
                HTMLTools.AddCell(Row, "cDocumentIssueDocumentInfoTaxesValuesDetailsTaxFeeTotal", "left", new Control[] { totalTaxFee.txtTotal, totalTaxFee.validatorTotal });

                // True only for the first row on the first request, when the table is still empty,
                // so focus goes to the first tax's base box.
                if ((!this.IsPostBack) && (this.TABLETaxesValues.Rows.Count == 0))
                {
                    this.SetFocus(totalTaxFee.txtTotalAffected);
                }

                this.TABLETaxesValues.Rows.Add(Row);
            }
        }

        /// <summary>
        /// Sends base edits to txtTotalAffected_TextChanged and amount edits to
        /// txtTotalTaxFee_TextChanged for every row.
        /// </summary>
        private void SetEvents()
        {
            foreach (cTotalTaxFee totalTaxFee in this.listTotalTaxFee)
            {
                totalTaxFee.txtTotalAffected.TextChanged += new EventHandler(this.txtTotalAffected_TextChanged);

                totalTaxFee.txtTotal.TextChanged += new EventHandler(this.txtTotalTaxFee_TextChanged);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            // The controls are kept in session, so this page's handlers are detached before the
            // page instance goes away.
            foreach (cTotalTaxFee totalTaxFee in this.listTotalTaxFee)
            {
                // A new delegate for the same instance and method compares equal to the one added,
                // so this removes the handler attached in SetEvents.
                totalTaxFee.txtTotalAffected.TextChanged -= new EventHandler(this.txtTotalAffected_TextChanged);

                totalTaxFee.txtTotal.TextChanged -= new EventHandler(this.txtTotalTaxFee_TextChanged);
            }

            base.OnUnload(e);
        }

        #region Bind Functions

        /// <summary>
        /// Fills the currency label and all the totals fields, each formatted with the currency
        /// decimals.
        /// </summary>
        private void BindForm()
        {
            this.lblCurrencyValue.Text = String.Format("{0} - {1}", this.DocumentForeign.DocumentCurrency.CurrencyCode, this.DocumentForeign.DocumentCurrency.Designation);
            
            // Under WhenClosingDocument the values come from the cached rounded totals in
            // ExtraInformation; otherwise they come from the stored header.
            if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                this.txtTotalWithoutTaxesBeforeDiscounts.Text = this.ExtraInformation.DocumentTotals.TotalWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalWithoutTaxesAfterDiscounts.Text = this.ExtraInformation.DocumentTotals.TotalWithoutTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesApplied.Text = this.ExtraInformation.DocumentTotals.TotalTaxesApplied.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesExempted.Text = this.ExtraInformation.DocumentTotals.TotalTaxesExempted.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesReverted.Text = this.ExtraInformation.DocumentTotals.TotalTaxesReverted.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalHandlingShippingWithoutTaxes.Text = this.ExtraInformation.DocumentTotals.TotalHandlingShippingWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotal.Text = this.ExtraInformation.DocumentTotals.Total.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalDiscountsWithoutTaxes.Text = this.ExtraInformation.DocumentTotals.TotalDiscountsWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalRetemptionAtSourceWithoutTaxes.Text = this.ExtraInformation.DocumentTotals.TotalRetemptionAtSourceWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
            else
            {
                this.txtTotalWithoutTaxesBeforeDiscounts.Text = this.DocumentHeader.TotalWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalWithoutTaxesAfterDiscounts.Text = this.DocumentHeader.TotalWithoutTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesApplied.Text = this.DocumentHeader.TotalTaxesApplied.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesExempted.Text = this.DocumentHeader.TotalTaxesExempted.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalTaxesReverted.Text = this.DocumentHeader.TotalTaxesReverted.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalHandlingShippingWithoutTaxes.Text = this.DocumentHeader.TotalHandlingShippingWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotal.Text = this.DocumentHeader.Total.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalDiscountsWithoutTaxes.Text = this.DocumentHeader.TotalDiscountsWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotalRetemptionAtSourceWithoutTaxes.Text = this.DocumentHeader.TotalRetemptionAtSourceWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
        }

        #endregion

        /// <summary>
        /// Parses a tax's edited base, optionally rounds it and shows it again, then recalculates
        /// the totals without taxes and the grand total. The row is found by comparing control
        /// references; First throws if no row owns the sender.
        /// </summary>
        protected void txtTotalAffected_TextChanged(object sender, EventArgs e)
        {
            cTotalTaxFee totalTaxFee = this.listTotalTaxFee.Where(ttf => ttf.txtTotalAffected == sender).First();

            if (IsValidDecimal(totalTaxFee.txtTotalAffected.Text, true))
            {
                totalTaxFee.DocumentHeaderTotalTaxesFee.TotalAffected = ConvertToDecimal(totalTaxFee.txtTotalAffected.Text);

                if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                {
                    // When totals are rounded when closing the document the entered base is rounded with the currency
                    // rounding before being shown again.
                    totalTaxFee.DocumentHeaderTotalTaxesFee.TotalAffected = new BFCalculation(CompanyDatabase, generalConfiguration).Round(totalTaxFee.DocumentHeaderTotalTaxesFee.TotalAffected, this.DocumentForeign.DocumentCurrency.DocumentRounding);
                }

                totalTaxFee.txtTotalAffected.Text = totalTaxFee.DocumentHeaderTotalTaxesFee.TotalAffected.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                totalTaxFee.validatorTotalAffected.Visible = false;

                // Finds the document's detail lines that have more than one tax row; when any
                // exist, the totals are not rebuilt from the per-tax bases.
                var invalidTaxes = (from ddtf in CompanyDatabase.DocumentDetailTaxFees
                                    join dd in CompanyDatabase.DocumentDetails on ddtf.DocumentDetailID equals dd.ID
                                    where dd.DocumentHeaderID == this.DocumentHeader.ID
                                    group ddtf.DocumentDetailID by ddtf.DocumentDetailID into g
                                    where g.Count() > 1
                                    select g);

                if (!invalidTaxes.Any())
                {
                    // The new total after discounts is the sum of all tax bases, less handling and
                    // shipping when the document has taxes on it; for example, bases 100 and 50
                    // with shipping 10 give 140.
                    Decimal newValue = listTotalTaxFee.Select(ttf => ttf.DocumentHeaderTotalTaxesFee.TotalAffected).Sum();
                    if (this.DocumentHeader.DocumentHeaderHandlingShippingTaxFees.Any())
                    {
                        newValue -= ConvertToDecimal(this.txtTotalHandlingShippingWithoutTaxes.Text);
                    }

                    this.txtTotalWithoutTaxesAfterDiscounts.Text = newValue.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                    // Before discounts = after discounts + discounts; with 140 and 10, that gives
                    // 150.
                    this.txtTotalWithoutTaxesBeforeDiscounts.Text = (ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text) + ConvertToDecimal(this.txtTotalDiscountsWithoutTaxes.Text)).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                    // Total = after discounts + taxes applied + handling and shipping − retention
                    // at source; for example, 140 + 30 + 10 − 5 = 175.
                    this.txtTotal.Text = (ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text) + ConvertToDecimal(this.txtTotalTaxesApplied.Text) + ConvertToDecimal(this.txtTotalHandlingShippingWithoutTaxes.Text) - ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text)).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                }
            }
            else
            {
                // Invalid input leaves the stored base unchanged and shows the marker, which
                // blocks ConfirmForm until a valid value is entered.
                totalTaxFee.validatorTotalAffected.Visible = true;
                totalTaxFee.txtTotalAffected.Focus();
            }
        }

        /// <summary>
        /// Parses a tax's edited amount, optionally rounds it, and applies only the change to taxes
        /// applied before recomputing the grand total.
        /// </summary>
        protected void txtTotalTaxFee_TextChanged(object sender, EventArgs e)
        {
            cTotalTaxFee totalTaxFee = this.listTotalTaxFee.Where(ttf => ttf.txtTotal == sender).First();

            if (IsValidDecimal(totalTaxFee.txtTotal.Text, true))
            {
                // The previous amount is kept so that only the difference is added to taxes
                // applied.
                Decimal old_total = totalTaxFee.DocumentHeaderTotalTaxesFee.Total;
                totalTaxFee.DocumentHeaderTotalTaxesFee.Total = ConvertToDecimal(totalTaxFee.txtTotal.Text);

                if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                {
                    totalTaxFee.DocumentHeaderTotalTaxesFee.Total = new BFCalculation(CompanyDatabase, generalConfiguration).Round(totalTaxFee.DocumentHeaderTotalTaxesFee.Total, this.DocumentForeign.DocumentCurrency.DocumentRounding);
                }

                totalTaxFee.txtTotal.Text = totalTaxFee.DocumentHeaderTotalTaxesFee.Total.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                totalTaxFee.validatorTotal.Visible = false;

                // For example, taxes applied 30, old amount 20 and new amount 25 give 30 − 20 + 25
                // = 35.
                this.DocumentHeader.TotalTaxesApplied = ConvertToDecimal(this.txtTotalTaxesApplied.Text) + ((-old_total) + totalTaxFee.DocumentHeaderTotalTaxesFee.Total);
                this.txtTotalTaxesApplied.Text = this.DocumentHeader.TotalTaxesApplied.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                // Same grand-total formula as in the base handler, now using the updated taxes
                // applied.
                this.txtTotal.Text = (ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text) + ConvertToDecimal(this.txtTotalTaxesApplied.Text) + ConvertToDecimal(this.txtTotalHandlingShippingWithoutTaxes.Text) - ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text)).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
            else
            {
                // Invalid input leaves the stored amount and taxes applied unchanged and shows the
                // marker, which blocks ConfirmForm.
                totalTaxFee.validatorTotal.Visible = true;
                totalTaxFee.txtTotal.Focus();
            }
        }
        
        #region Discounts Without Taxes

        /// <summary>
        /// Accepts only a valid decimal that is not negative; IsValid is reset first so an earlier
        /// failure does not linger once the value is corrected.
        /// </summary>
        private Boolean ValidateTotalDiscountsWithoutTaxes()
        {
            this.cvTotalDiscountsWithoutTaxes.IsValid = true;

            if ((!IsValidDecimal(this.txtTotalDiscountsWithoutTaxes.Text, true)) || (ConvertToDecimal(this.txtTotalDiscountsWithoutTaxes.Text) < 0))
            {
                this.cvTotalDiscountsWithoutTaxes.IsValid = false;
                this.txtTotalDiscountsWithoutTaxes.Focus();
            }

            return this.cvTotalDiscountsWithoutTaxes.IsValid;
        }

        /// <summary>
        /// On a valid discount, before discounts becomes after discounts + discounts, e.g. 140 + 10
        /// = 150; the grand total is left as it is.
        /// </summary>
        protected void txtTotalDiscountsWithoutTaxes_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateTotalDiscountsWithoutTaxes())
            {
                this.DocumentHeader.TotalDiscountsWithoutTaxes = ConvertToDecimal(this.txtTotalDiscountsWithoutTaxes.Text);

                this.DocumentHeader.TotalWithoutTaxesBeforeDiscounts = ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text) + ConvertToDecimal(this.txtTotalDiscountsWithoutTaxes.Text);

                this.txtTotalDiscountsWithoutTaxes.Text = this.DocumentHeader.TotalDiscountsWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));

                this.txtTotalWithoutTaxesBeforeDiscounts.Text = this.DocumentHeader.TotalWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
        }

        #endregion

        #region Total Retemption At Source Without Taxes

        /// <summary>
        /// Same rule as the discount check: the field must be a valid decimal and must not be
        /// negative.
        /// </summary>
        private Boolean ValidateTotalRetemptionAtSourceWithoutTaxes()
        {
            this.cvTotalRetemptionAtSourceWithoutTaxes.IsValid = true;

            if ((!IsValidDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text, true)) || (ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text) < 0))
            {
                this.cvTotalRetemptionAtSourceWithoutTaxes.IsValid = false;
                this.txtTotalRetemptionAtSourceWithoutTaxes.Focus();
            }

            return this.cvTotalRetemptionAtSourceWithoutTaxes.IsValid;
        }

        /// <summary>
        /// On a valid value, reformats the retention with the currency decimals and recomputes the
        /// grand total, which subtracts it.
        /// </summary>
        protected void txtTotalRetemptionAtSourceWithoutTaxes_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateTotalRetemptionAtSourceWithoutTaxes())
            {
                this.txtTotalRetemptionAtSourceWithoutTaxes.Text = ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                this.txtTotal.Text = (ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text) + ConvertToDecimal(this.txtTotalTaxesApplied.Text) + ConvertToDecimal(this.txtTotalHandlingShippingWithoutTaxes.Text) - ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text)).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
        }

        #endregion

        #region Event Functions

        /// <summary>
        /// Acts only on the "Confirm" command.
        /// </summary>
        void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        #endregion

        /// <summary>
        /// Validates, writes the tax rows and the header totals, submits them, refreshes the cached
        /// rounded totals when needed and notifies the parent window.
        /// </summary>
        private void ConfirmForm()
        {
            Boolean validForm = true;
            // Any visible marker on a tax row blocks the save, since that row still holds its last
            // valid value rather than what is shown.
            foreach (cTotalTaxFee totalTaxFee in this.listTotalTaxFee)
            {
                if ((totalTaxFee.validatorTotal.Visible) || (totalTaxFee.validatorTotalAffected.Visible))
                {
                    validForm = false;
                    break;
                }
            }

            if (validForm)
            {
                // Because of the short-circuit, the retention check runs only when the discount
                // check passes.
                if (!this.ValidateTotalDiscountsWithoutTaxes() || !this.ValidateTotalRetemptionAtSourceWithoutTaxes())
                {
                    validForm = false;
                }
            }

            if (!validForm)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                return;
            }

            // Each tracked tax is matched to its database row by ID; First throws if that row is
            // gone.
            foreach (cTotalTaxFee totalTaxFee in this.listTotalTaxFee)
            {
                DorneTia.DocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee = CompanyDatabase.DocumentHeaderTotalTaxesFees.Where(dhttf => dhttf.ID == totalTaxFee.DocumentHeaderTotalTaxesFee.ID).First();
                documentHeaderTotalTaxesFee.TotalAffected = totalTaxFee.DocumentHeaderTotalTaxesFee.TotalAffected;
                documentHeaderTotalTaxesFee.Total = totalTaxFee.DocumentHeaderTotalTaxesFee.Total;
            }

            // Header totals are taken from the text boxes, so the saved values are exactly those
            // on screen, including any the handlers recalculated.
            this.DocumentHeader.TotalWithoutTaxesBeforeDiscounts = ConvertToDecimal(this.txtTotalWithoutTaxesBeforeDiscounts.Text);
            this.DocumentHeader.TotalDiscountsWithoutTaxes = ConvertToDecimal(this.txtTotalDiscountsWithoutTaxes.Text);
            this.DocumentHeader.TotalWithoutTaxesAfterDiscounts = ConvertToDecimal(this.txtTotalWithoutTaxesAfterDiscounts.Text);
            this.DocumentHeader.TotalTaxesApplied = ConvertToDecimal(this.txtTotalTaxesApplied.Text);
            this.DocumentHeader.TotalTaxesExempted = ConvertToDecimal(this.txtTotalTaxesExempted.Text);
            this.DocumentHeader.TotalRetemptionAtSourceWithoutTaxes = ConvertToDecimal(this.txtTotalRetemptionAtSourceWithoutTaxes.Text);            
            this.DocumentHeader.TotalTaxesReverted = ConvertToDecimal(this.txtTotalTaxesReverted.Text);
            this.DocumentHeader.TotalHandlingShippingWithoutTaxes = ConvertToDecimal(this.txtTotalHandlingShippingWithoutTaxes.Text);
            this.DocumentHeader.Total = ConvertToDecimal(this.txtTotal.Text);

            // One SubmitChanges writes the tax rows and the header together.
            CompanyDatabase.SubmitChanges();

            if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                // When totals are rounded when closing the document the cached totals in session are refreshed.
                // The calling window reads its values from there after the notification below.
                this.ExtraInformation.DocumentTotals = new BFDocumentCalculation(this.CompanyDatabase, this.generalConfiguration).GetRoundedDocumentTotals(this.DocumentHeader.ID, this.DocumentForeign.DocumentCurrency.DocumentRounding);
                Session["DocumentExtraInformation"] = ExtraInformation;
            }

            // Calls ConfirmDocumentCloseConfirmValuesWindow in the parent window, identified by
            // ParentID, passing this window's ID.
            this.Window.ExecuteJavascript(this.Window.ParentID, "ConfirmDocumentCloseConfirmValuesWindow();", this.Window.ID);
        }
        #endregion
    }
}
