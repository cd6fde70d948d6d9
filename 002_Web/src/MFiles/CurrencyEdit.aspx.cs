/*
 * Loads one currency row for editing, inserting or cloning, shows its exchange prices, decimal and
 * rounding settings and number format on tabbed views, and writes the posted values back through
 * the company data context. LoadCurrency runs in OnInit on every request and fills the shared
 * currency field. BindForm copies that entity into the controls only on the first request, while
 * Page_Load rebuilds the tabs and price tooltips each time. On confirm, ConfirmForm validates the
 * form, logs field-by-field changes when editing, copies the controls onto the entity and submits.
 * When cloning, it also duplicates the source currency's article prices under the new currency ID.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Web.BusinessFunctions;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data.Linq.SqlClient;
using System.Threading;

namespace Web.MFiles
{
    public partial class CurrencyEdit : WebUIBasePage
    {
        /// <summary>
        /// Shared by every handler: LoadCurrency replaces it with the row for PageOperationID or
        /// sets defaults on it, BindForm reads it, the rounding handler compares against it, and
        /// ConfirmForm logs against it before overwriting and saving it.
        /// </summary>
        DorneTia.Currency currency = new DorneTia.Currency();

        /// <summary>
        /// Each member is cast to int both as a tab identifier and as MultiView1.ActiveViewIndex,
        /// so each member's position must match the position of its view in MultiView1.
        /// </summary>
        enum eTab { Exchange, Use, NumberFormat }

        /// <summary>
        /// Upper bound, inclusive, for the article price decimals dropdown, so it offers the seven
        /// values 0 to 6.
        /// </summary>
        private const byte MAX_ARTICLE_PRICE_DECIMALS = 6;
        /// <summary>
        /// Upper bound, inclusive, for the document totals decimals dropdown, which gives the five
        /// values 0 to 4.
        /// </summary>
        private const byte MAX_DOCUMENT_TOTAL_DECIMALS = 4;

        public override string PageOptionID { get { return "fileCurrencies"; } }

        protected override void OnInit(EventArgs e)
        {
            // The confirm handler is attached before base.OnInit so it is in place for any click
            // raised later in the lifecycle.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            // The entity is loaded here, before Page_Load and any postback event, so BindForm, the
            // rounding handler and ConfirmForm all work on the same instance within this request.
            LoadCurrency();
        }


        /// <summary>
        /// Evento gerado quando a página é carregada.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Tabs are rebuilt on every request, postbacks included, and the tab control is bound
            // to MultiView1 before they are added.
            wucTabView1.multiview = MultiView1;

            List<WebUserControls.wucTabView.cTab> tabs = new List<WebUserControls.wucTabView.cTab>();
            tabs.Add(new WebUserControls.wucTabView.cTab("|CurrencyExchangeTabTitle", (int)eTab.Exchange));
            tabs.Add(new WebUserControls.wucTabView.cTab("|CurrencyUseTabTitle", (int)eTab.Use));
            // The number format tab is offered only when the POS document license option is
            // available. Its view can still be activated by ConfirmForm if the Custom format check
            // fails.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                tabs.Add(new WebUserControls.wucTabView.cTab("|CurrencyNumberFormatTabTitle", (int)eTab.NumberFormat));
            }
            wucTabView1.AddTabs(tabs.ToArray());

            // Dropdown items, buttons and the initial bind happen only on the first request, so
            // posted selections are not overwritten on postbacks.
            if (!IsPostBack)
            {
                BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
                // The article rounding list shows every available rounding value. The document
                // rounding list is filtered by
                // ddlDocumentTotalsDecimalDigits_SelectedIndexChanged.
                foreach (BFCalculation.cRoundingValue roundingValue in bfCalculation.GetAvailableRoundingValues())
                {
                    ddlArticleRounding.Items.Add(new ListItem(Resource.GetString(roundingValue.ResourceID), roundingValue.Rounding.ToString()));
                }

                // The loop counter is a byte; with the bound at 6, the loop ends after i reaches
                // 6.
                for (byte i = 0; i <= MAX_ARTICLE_PRICE_DECIMALS; i++)
                {
                    ddlArticlePriceDecimalDigits.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                for (byte i = 0; i <= MAX_DOCUMENT_TOTAL_DECIMALS; i++)
                {
                    ddlDocumentTotalsDecimalDigits.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                ddlNumberFormatType.Items.Add(new ListItem(Resource.GetString("CurrencyNumberFormatTypeDefault"), ((byte)eCurrencyNumberFormatType.Default).ToString()));
                ddlNumberFormatType.Items.Add(new ListItem(Resource.GetString("CurrencyNumberFormatTypeCustom"), ((byte)eCurrencyNumberFormatType.Custom).ToString()));

                // Only the confirm button posts back; cancel runs the close script on the client.
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights get no confirm button, and the cancel button is
                // relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // BindForm must come after the dropdowns are filled, because it selects stored
                // values within them.
                BindForm();
            }

            // This part runs on every request. Page_Load runs before postback change events, so
            // the TextChanged handlers have not reformatted the boxes yet; GetFormatedPrice is
            // applied here so the tooltips show the posted prices with the certification decimals.
            DorneTia.Currency localCurrency = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The example amount is one unit of the local currency, formatted with that currency's
            // ArticleDecimals, followed by its code.
            String exampleLocalCurrencyLabel = 1.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals)) + " " + localCurrency.CurrencyCode;
            // The tooltip text starts with a resource key and a bar, then reads as one local unit
            // equals the typed price in the code entered in txtCode. ResourceTools.UpdateTooltip
            // then processes that text on the label.
            lblLocalCurrencySalePrice.ToolTip = "CurrencyLocalCurrencySalePrice|" + exampleLocalCurrencyLabel + " = " + this.GetFormatedPrice(txtLocalCurrencySalePrice.Text) + " " + this.txtCode.Text;
            ResourceTools.UpdateTooltip(lblLocalCurrencySalePrice);
            lblLocalCurrencyBuyPrice.ToolTip = "CurrencyLocalCurrencyBuyPrice|" + exampleLocalCurrencyLabel + " = " + this.GetFormatedPrice(txtLocalCurrencyPurchasePrice.Text) + " " + this.txtCode.Text;
            ResourceTools.UpdateTooltip(lblLocalCurrencyBuyPrice);

            lblTriangulationCurrencySalePrice.ToolTip = "CurrencyTriangulationCurrencySalePrice|" + exampleLocalCurrencyLabel + " = "
                                                        + this.GetFormatedPrice(txtTriangulationCurrencySalePrice.Text) + " " + this.txtCode.Text;
            ResourceTools.UpdateTooltip(lblTriangulationCurrencySalePrice);
            lblTriangulationCurrencyBuyPrice.ToolTip = "CurrencyTriangulationCurrencyBuyPrice|" + exampleLocalCurrencyLabel + " = " +
                                                        this.GetFormatedPrice(txtTriangulationCurrencyPurchasePrice.Text) + " " + this.txtCode.Text;

            ResourceTools.UpdateTooltip(lblTriangulationCurrencyBuyPrice);

            // Pressing Escape on the form runs the same close script as the cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Reformats a typed price to the maximum price decimals of the company's certification
        /// country. Text that decimal.TryParse cannot read with the current culture is returned as
        /// it came, leaving it for the field's validator.
        /// </summary>
        private String GetFormatedPrice(String strPrice)
        {
            decimal price;
            if (decimal.TryParse(strPrice, out price))
            {
                // The decimal count comes from the certification country and not from the
                // currency's ArticleDecimals, so all four price boxes share one precision.
                byte priceMaxDecimals = CertificationTools.GetMaxCurrencyPriceDecimals(this.CurrentSession.CompanyCertificationCountry);

                return price.ToString(Global.GetValueStringFormat(priceMaxDecimals));
            }
            return strPrice;
        }

        /// <summary>
        /// Método que faz a inicialização dos dados do EN.
        /// </summary>
        private void LoadCurrency()
        {
            // A non-null PageOperationID means an existing row is opened, for Edit or Clone. Null
            // means a new currency built from defaults.
            if (PageOperationID != null)
            {
                var query = from currency in CompanyDatabase.Currencies
                            where currency.ID == PageOperationID
                            select currency;

                // If no row matches, currency stays as the freshly constructed object, and none of
                // the insert defaults below are applied to it.
                if (query.Any())
                {
                    currency = query.First();
                }
            }
            else
            {
                // New currencies start active with two decimals for prices and totals and with the
                // stated article and document rounding. BindForm then selects these values in the
                // dropdowns.
                currency.IsActive = true;
                currency.ArticleDecimals = 2;
                currency.DocumentDecimals = 2;
                currency.ArticleRounding = (decimal)0.0001;
                currency.DocumentRounding = (decimal)0.01;
            }
        }

        /// <summary>
        /// Método que faz o bind dos campos do processo.
        /// </summary>
        private void BindForm()
        {
            // When editing, the code is shown but locked, because it identifies the stored row.
            // Insert and Clone leave it editable so a new code can be typed.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtCode.Text = currency.CurrencyCode;
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                // On insert, a code can be preset from the defaultCode query value. It is cut to
                // three characters, so a value of EURO becomes EUR.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    if (txtCode.Text.Length > 3) { txtCode.Text = txtCode.Text.Substring(0, 3); };
                }
                txtCode.Focus();
            }

            txtDesignation.Text = currency.Designation;
            cbIsActive.Checked = currency.IsActive;

            // Each price box is filled and validated with the same certification decimal count
            // that GetFormatedPrice uses.
            byte priceMaxDecimals = CertificationTools.GetMaxCurrencyPriceDecimals(this.CurrentSession.CompanyCertificationCountry);
            txtLocalCurrencySalePrice.Text = currency.SalePrice.ToString(Global.GetValueStringFormat(priceMaxDecimals));
            revLocalCurrencySalePrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, priceMaxDecimals, true); ;
            txtLocalCurrencyPurchasePrice.Text = currency.PurchasePrice.ToString(Global.GetValueStringFormat(priceMaxDecimals));
            revLocalCurrencyPurchasePrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, priceMaxDecimals, true);

            txtTriangulationCurrencySalePrice.Text = currency.TriangulationSalePrice.ToString(Global.GetValueStringFormat(priceMaxDecimals));
            revTriangulationCurrencySalePrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, priceMaxDecimals, true);
            txtTriangulationCurrencyPurchasePrice.Text = currency.TriangulationPurchasePrice.ToString(Global.GetValueStringFormat(priceMaxDecimals));
            revTriangulationCurrencyPurchasePrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, priceMaxDecimals, true);


            txtIntegerSingular.Text = currency.IntegerSingular;
            txtIntegerPlural.Text = currency.IntegerPlural;
            txtDecimalSingular.Text = currency.DecimalSingular;
            txtDecimalPlural.Text = currency.DecimalPlural;

            // Stored values are chosen through the SetSafe helpers, whose results are not checked
            // here.
            Global.SetSafeDropdownValue(ref ddlArticlePriceDecimalDigits, currency.ArticleDecimals);
            Global.SetSafeDropdownValue(ref ddlDocumentTotalsDecimalDigits, currency.DocumentDecimals);
            // Called with a null sender so the document rounding list is filled for the stored
            // digit count and also keeps the stored DocumentRounding even if it has more decimals
            // than allowed. On first load the list is empty, so nothing is reselected there and
            // the next lines select the stored rounding.
            ddlDocumentTotalsDecimalDigits_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownDecimalValue(ref ddlArticleRounding, currency.ArticleRounding);
            Global.SetSafeDropdownDecimalValue(ref ddlDocumentRounding, currency.DocumentRounding);

            Global.SetSafeDropdownValue(ref ddlNumberFormatType, currency.NumberFormatType);
            txtNumberFormatDecimalSeparator.Text = currency.NumberFormatDecimalSeparator;
            txtNumberFormatGroupSeparator.Text = currency.NumberFormatGroupSeparator;
            // Culture separators are used only when both stored separators are empty; if just one
            // is set, the other stays empty.
            if (String.IsNullOrEmpty(txtNumberFormatDecimalSeparator.Text) && String.IsNullOrEmpty(txtNumberFormatGroupSeparator.Text))
            {
                // Inicializa com os valores da cultura atualmente definida
                txtNumberFormatDecimalSeparator.Text = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                txtNumberFormatGroupSeparator.Text = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
            }
            // Called directly so the custom separator rows are shown or hidden to match the stored
            // format type.
            ddlNumberFormatType_SelectedIndexChanged(null, null);

        }




        /// <summary>
        /// Evento do controle txtLocalCurrencySalePrice que ocorre quando a text box perdeu o foco e o seu conteúdo foi modificado.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void txtLocalCurrencySalePrice_TextChanged(object sender, EventArgs e)
        {
            // Runs after Page_Load on a postback, so the box shows the formatted value while the
            // tooltip built in Page_Load already used the same formatting.
            txtLocalCurrencySalePrice.Text = this.GetFormatedPrice(txtLocalCurrencySalePrice.Text);
        }

        /// <summary>
        /// Evento do controle txtLocalCurrencyPurchasePrice que ocorre quando a text box perdeu o foco e o seu conteúdo foi modificado.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void txtLocalCurrencyPurchasePrice_TextChanged(object sender, EventArgs e)
        {
            txtLocalCurrencyPurchasePrice.Text = this.GetFormatedPrice(txtLocalCurrencyPurchasePrice.Text);
        }

        /// <summary>
        /// Evento do controle txtTriangulationCurrencySalePrice que ocorre quando a text box perdeu o foco e o seu conteúdo foi modificado.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void txtTriangulationCurrencySalePrice_TextChanged(object sender, EventArgs e)
        {
            txtTriangulationCurrencySalePrice.Text = this.GetFormatedPrice(txtTriangulationCurrencySalePrice.Text);
        }

        /// <summary>
        /// Evento do controle txtTriangulationCurrencyPurchasePrice que ocorre quando a text box perdeu o foco e o seu conteúdo foi modificado.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void txtTriangulationCurrencyPurchasePrice_TextChanged(object sender, EventArgs e)
        {
            txtTriangulationCurrencyPurchasePrice.Text = this.GetFormatedPrice(txtTriangulationCurrencyPurchasePrice.Text);
        }


        /// <summary>
        /// Evento do controle ddlDocumentTotalsDecimalDigits que ocorre quando a seleção na dropdown list alterou.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void ddlDocumentTotalsDecimalDigits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the document rounding list so it only offers roundings that fit the
            // selected number of total digits, while keeping the current choice where possible.
            byte selectedDocumentTotalsDecimalDigits = Convert.ToByte(ddlDocumentTotalsDecimalDigits.SelectedValue);

            // The current choice is read before Items.Clear, which would lose it.
            decimal? selectedRounding = null;
            if (ddlDocumentRounding.SelectedIndex >= 0)
            {
                selectedRounding = Convert.ToDecimal(ddlDocumentRounding.SelectedValue);
            }
            ddlDocumentRounding.Items.Clear();

            List<BFCalculation.cRoundingValue> availableRounding = new BFCalculation(CompanyDatabase, generalConfiguration).GetAvailableRoundingValues();

            foreach (BFCalculation.cRoundingValue roundingValue in availableRounding)
            {
                // Example: with 2 digits selected, an option whose RoundingDecimals is 4 is
                // dropped on a user change, but it is kept on the BindForm call if it equals the
                // stored DocumentRounding.
                if (roundingValue.RoundingDecimals <= selectedDocumentTotalsDecimalDigits ||
                    (sender == null && roundingValue.Rounding == this.currency.DocumentRounding))
                {   // O BindForm faz chamada desta função com sender=null, temos de apresentar sempre o valor já guardado na DB
                    ddlDocumentRounding.Items.Add(new ListItem(Resource.GetString(roundingValue.ResourceID), roundingValue.Rounding.ToString()));
                }
            }

            // When nothing was selected before, as on first bind, no selection is made here.
            if (selectedRounding != null)
            {
                if (!Global.SetSafeDropdownDecimalValue(ref ddlDocumentRounding, (decimal)selectedRounding))
                {   //in the case of not founding we select the rounding for the selected decimal digits
                    // Fallback: the first available rounding whose RoundingDecimals equals the
                    // selected digit count. If there is none, the list keeps its default
                    // selection.
                    BFCalculation.cRoundingValue defaultRouding = availableRounding.Where(r => r.RoundingDecimals == selectedDocumentTotalsDecimalDigits).FirstOrDefault();
                    if (defaultRouding != null)
                    {
                        Global.SetSafeDropdownDecimalValue(ref ddlDocumentRounding, defaultRouding.Rounding);
                    }
                }
            }
        }


        /// <summary>
        /// Evento do controle ddlNumberFormatType que ocorre quando a seleção na dropdown list alterou.
        /// </summary>
        /// <param name="sender">Objeto que gerou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected void ddlNumberFormatType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both separator rows are visible only for the Custom format type; for Default they
            // are hidden.
            this.TRNumberFormatDecimalSeparator.Visible = (Convert.ToByte(ddlNumberFormatType.SelectedValue) == (byte)eCurrencyNumberFormatType.Custom);
            this.TRNumberFormatGroupSeparator.Visible = (Convert.ToByte(ddlNumberFormatType.SelectedValue) == (byte)eCurrencyNumberFormatType.Custom);
        }

        /// <summary>
        /// Evento do controle wucButtonConfirm que ocorre quando o seu botão (confirmar) foi pressionado.
        /// </summary>
        /// <param name="command">Comando associado ao botão.</param>
        /// <param name="argument">Argumento do comando.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Any command other than Confirm is ignored. The window closes only when ConfirmForm
            // returns true.
            if (command == "Confirm" && ConfirmForm())
            {
                // The parent list is refreshed and this window closed, with a flag that is true
                // only when an existing currency was edited.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
        }

        /// <summary>
        /// Método que verifica a validade dos campos da página e do form e faz, 
        /// ou insert ou update à tabela principal da página.
        /// </summary>
        /// <returns>Retorna true se foi feito o update com sucesso.</returns>
        private bool ConfirmForm()
        {
            // The digit caps apply only when CertificationTools.HasSAFT is true for the company's
            // country and the upper-cased code equals that country's local currency code.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && this.txtCode.Text.ToUpper() == CertificationTools.GetLocalCurrencyCode(CurrentSession.CompanyCertificationCountry))
            {
                string errorMessage = "";
                // Only the first exceeded cap is reported, because the totals check sits in an
                // else branch.
                if (Convert.ToByte(this.ddlArticlePriceDecimalDigits.SelectedValue) > CertificationTools.GetMaximumArticlePriceDecimalDigits(this.txtCode.Text))
                {
                    errorMessage = Resource.GetFormatedString("CurrencyInvalidArticlePriceDecimalDigits", this.txtCode.Text.ToUpper(), CertificationTools.GetMaximumArticlePriceDecimalDigits(this.txtCode.Text));
                }
                else if (Convert.ToByte(this.ddlDocumentTotalsDecimalDigits.SelectedValue) > CertificationTools.GetMaximumDocumentTotalsDecimalDigits(this.txtCode.Text))
                {
                    errorMessage = Resource.GetFormatedString("CurrencyInvalidMaximumDocumentTotalsDecimalDigits", this.txtCode.Text.ToUpper(), CertificationTools.GetMaximumDocumentTotalsDecimalDigits(this.txtCode.Text));
                }

                if (!String.IsNullOrEmpty(errorMessage))
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                    // The Use tab is activated so the user sees the decimal dropdowns named in the
                    // message.
                    MultiView1.ActiveViewIndex = (int)eTab.Use;
                    return false;
                }
            }

            // Separators are checked only for the Custom format type. They are still saved for
            // Default, but unchecked.
            if (Convert.ToByte(ddlNumberFormatType.SelectedValue) == (byte)eCurrencyNumberFormatType.Custom)
            {
                bool localIsValid = true;
                // A separator may not begin with an ASCII digit: ",1" passes and "1," is rejected.
                // An empty separator is not rejected by this check.
                if (txtNumberFormatDecimalSeparator.Text.Length > 0 && txtNumberFormatDecimalSeparator.Text[0] >= '0' && txtNumberFormatDecimalSeparator.Text[0] <= '9')
                {
                    // Not allowed to start with a number...
                    rfvNumberFormatDecimalSeparator.IsValid = false;
                    // The form-level flag collects both checks, so both validators are marked
                    // before returning.
                    localIsValid = false;
                    SetFocus(txtNumberFormatDecimalSeparator);
                }

                if (txtNumberFormatGroupSeparator.Text.Length > 0 && txtNumberFormatGroupSeparator.Text[0] >= '0' && txtNumberFormatGroupSeparator.Text[0] <= '9')
                {
                    // Not allowed to start with a number...
                    cvNumberFormatGroupSeparator.IsValid = false;
                    // Page.IsValid is already false if the decimal separator check or another
                    // validator failed, so focus moves here only when this is the first error.
                    if (IsValid)
                    {
                        SetFocus(txtNumberFormatGroupSeparator);
                    }
                    localIsValid = false;
                }

                if (!localIsValid)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    // The number format tab is opened so the marked validators can be seen.
                    MultiView1.ActiveViewIndex = (int)eTab.NumberFormat;
                    return false;
                }
            }

            try
            {
                // The change log is built before the entity fields are overwritten below; run
                // later, it would compare the new values with themselves.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    System.Text.StringBuilder currencyLog = new System.Text.StringBuilder();

                    // Each differing field adds one "label: old -> new" line ending in an HTML
                    // break. Unchanged fields add nothing.
                    if (this.txtDesignation.Text != currency.Designation)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyDesignation"), currency.Designation, txtDesignation.Text);
                    }
                    if (this.cbIsActive.Checked != currency.IsActive)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyIsActive"), currency.IsActive ? Resource.GetString("TextYes") : Resource.GetString("TextNo"), cbIsActive.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }
                    // Prices are compared using the typed value before RoundCurrencyPrices, so a
                    // value that only differs beyond the certification decimals can still be
                    // logged.
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.txtLocalCurrencySalePrice.Text) != currency.SalePrice)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyLocalCurrencySalePrice"), currency.SalePrice, WebUIBaseDefinitions.ConvertToDecimal(txtLocalCurrencySalePrice.Text));
                    }
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.txtLocalCurrencyPurchasePrice.Text) != currency.PurchasePrice)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyLocalCurrencyBuyPrice"), currency.PurchasePrice, WebUIBaseDefinitions.ConvertToDecimal(txtLocalCurrencyPurchasePrice.Text));
                    }
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.txtTriangulationCurrencySalePrice.Text) != currency.TriangulationSalePrice)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyTriangulationCurrencySalePrice"), currency.TriangulationSalePrice, WebUIBaseDefinitions.ConvertToDecimal(txtTriangulationCurrencySalePrice.Text));
                    }
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.txtTriangulationCurrencyPurchasePrice.Text) != currency.TriangulationPurchasePrice)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyTriangulationCurrencyBuyPrice"), currency.TriangulationPurchasePrice, WebUIBaseDefinitions.ConvertToDecimal(txtTriangulationCurrencyPurchasePrice.Text));
                    }

                    if (this.txtIntegerSingular.Text != currency.IntegerSingular)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyIntegerSingular"), currency.IntegerSingular, txtIntegerSingular.Text);
                    }
                    if (this.txtIntegerPlural.Text != currency.IntegerPlural)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyIntegerPlural"), currency.IntegerPlural, txtIntegerPlural.Text);
                    }
                    if (this.txtDecimalSingular.Text != currency.DecimalSingular)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyDecimalSingular"), currency.DecimalSingular, txtDecimalSingular.Text);
                    }
                    if (this.txtDecimalPlural.Text != currency.DecimalPlural)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyDecimalPlural"), currency.DecimalPlural, txtDecimalPlural.Text);
                    }

                    if (Convert.ToByte(this.ddlArticlePriceDecimalDigits.SelectedValue) != currency.ArticleDecimals)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyArticlePriceDecimalDigits"), currency.ArticleDecimals, Convert.ToByte(ddlArticlePriceDecimalDigits.SelectedValue));
                    }
                    if (Convert.ToByte(this.ddlDocumentTotalsDecimalDigits.SelectedValue) != currency.DocumentDecimals)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyDocumentTotalsDecimalDigits"), currency.DocumentDecimals, Convert.ToByte(ddlDocumentTotalsDecimalDigits.SelectedValue));
                    }
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.ddlArticleRounding.SelectedValue) != currency.ArticleRounding)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyArticleRounding"), currency.ArticleRounding, WebUIBaseDefinitions.ConvertToDecimal(ddlArticleRounding.SelectedValue));
                    }
                    if (WebUIBaseDefinitions.ConvertToDecimal(this.ddlDocumentRounding.SelectedValue) != currency.DocumentRounding)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyDocumentRounding"), currency.DocumentRounding, WebUIBaseDefinitions.ConvertToDecimal(ddlDocumentRounding.SelectedValue));
                    }

                    if (Convert.ToByte(this.ddlNumberFormatType.SelectedValue) != currency.NumberFormatType)
                    {
                        // The old type is shown through the resource key formed from
                        // "CurrencyNumberFormatType" and the enum name, for example
                        // CurrencyNumberFormatTypeCustom, the same keys used for the dropdown
                        // texts.
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyNumberFormatType"), Resource.GetString(String.Format("CurrencyNumberFormatType{0}", (eCurrencyNumberFormatType)currency.NumberFormatType)), ddlNumberFormatType.SelectedItem.Text);
                    }
                    if (this.txtNumberFormatDecimalSeparator.Text != currency.NumberFormatDecimalSeparator)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyNumberFormatDecimalSeparator"), currency.NumberFormatDecimalSeparator, txtNumberFormatDecimalSeparator.Text);
                    }
                    if (this.txtNumberFormatGroupSeparator.Text != currency.NumberFormatGroupSeparator)
                    {
                        currencyLog.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("CurrencyNumberFormatGroupSeparator"), currency.NumberFormatGroupSeparator, txtNumberFormatGroupSeparator.Text);
                    }

                    // A warning is written only when at least one field changed, with the user's
                    // name and login above the list of changes.
                    if (currencyLog.Length > 0)
                    {
                        LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("CurrencyChangeLog", currency.CurrencyCode),
                            Resource.GetFormatedString("CurrencyChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + currencyLog.ToString());
                    }
                }

                // For Clone, a new entity replaces the loaded one, so the source row is not
                // modified and the values below go onto a new record.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    currency = new DorneTia.Currency();
                }

                // The code is stored upper-cased, matching the upper-cased comparison in the
                // certification check.
                currency.CurrencyCode = txtCode.Text.ToUpper();
                currency.Designation = txtDesignation.Text;
                // Without the TransactionCurrencies license option, the currency is saved as
                // active whatever the checkbox says.
                currency.IsActive = cbIsActive.Checked || !CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);
                // All four prices are rounded through the certification country's rule before
                // being stored.
                currency.SalePrice = CertificationTools.RoundCurrencyPrices(this.CurrentSession.CompanyCertificationCountry, WebUIBaseDefinitions.ConvertToDecimal(txtLocalCurrencySalePrice.Text));
                currency.PurchasePrice = CertificationTools.RoundCurrencyPrices(this.CurrentSession.CompanyCertificationCountry, WebUIBaseDefinitions.ConvertToDecimal(txtLocalCurrencyPurchasePrice.Text));

                currency.TriangulationSalePrice = CertificationTools.RoundCurrencyPrices(this.CurrentSession.CompanyCertificationCountry, WebUIBaseDefinitions.ConvertToDecimal(txtTriangulationCurrencySalePrice.Text));
                currency.TriangulationPurchasePrice = CertificationTools.RoundCurrencyPrices(this.CurrentSession.CompanyCertificationCountry, WebUIBaseDefinitions.ConvertToDecimal(txtTriangulationCurrencyPurchasePrice.Text));

                currency.IntegerSingular = txtIntegerSingular.Text;
                currency.IntegerPlural = txtIntegerPlural.Text;
                currency.DecimalSingular = txtDecimalSingular.Text;
                currency.DecimalPlural = txtDecimalPlural.Text;
                currency.ArticleDecimals = Convert.ToByte(ddlArticlePriceDecimalDigits.SelectedValue);
                currency.DocumentDecimals = Convert.ToByte(ddlDocumentTotalsDecimalDigits.SelectedValue);
                currency.ArticleRounding = WebUIBaseDefinitions.ConvertToDecimal(ddlArticleRounding.SelectedValue);
                currency.DocumentRounding = WebUIBaseDefinitions.ConvertToDecimal(ddlDocumentRounding.SelectedValue);
                currency.NumberFormatType = WebUIBaseDefinitions.ConvertToByte(ddlNumberFormatType.SelectedValue);
                currency.NumberFormatDecimalSeparator = txtNumberFormatDecimalSeparator.Text;
                currency.NumberFormatGroupSeparator = txtNumberFormatGroupSeparator.Text;


                // Loaded rows are saved by SubmitChanges alone; an entity whose ID is zero or
                // below is first queued for insert.
                if (currency.ID <= 0)
                {
                    CompanyDatabase.Currencies.InsertOnSubmit(currency);
                }
                CompanyDatabase.SubmitChanges();

                // The cloned article prices need the new currency's ID, which is known only after
                // the first SubmitChanges, so a second submit is needed for them.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // Clonar também os preços dos artigos na moeda que se está a clonar
                    var queryArticlePrices = from ap in CompanyDatabase.ArticlePrices
                                             where ap.CurrencyID == PageOperationID
                                             select ap;
                    // Each price row of the source currency, PageOperationID, is copied with the
                    // same article, group price, totals, averages and the five sales prices with
                    // and without taxes and fees, but with CurrencyID set to the new currency.
                    foreach (DorneTia.ArticlePrice ap in queryArticlePrices)
                    {
                        CompanyDatabase.ArticlePrices.InsertOnSubmit(new DorneTia.ArticlePrice()
                        {
                            ArticleID = ap.ArticleID,
                            GroupPrice = ap.GroupPrice,
                            CurrencyID = currency.ID,
                            TotalPurchasedQuantity = ap.TotalPurchasedQuantity,
                            TotalSoldQuantity = ap.TotalSoldQuantity,
                            TotalPurchasedValue = ap.TotalPurchasedValue,
                            TotalSoldValue = ap.TotalSoldValue,
                            AverageCostPrice = ap.AverageCostPrice,
                            AverageSalePrice = ap.AverageSalePrice,
                            GrossCostPrice = ap.GrossCostPrice,
                            NetCostPrice = ap.NetCostPrice,
                            SalesPrice1WithoutTaxesFees = ap.SalesPrice1WithoutTaxesFees,
                            SalesPrice2WithoutTaxesFees = ap.SalesPrice2WithoutTaxesFees,
                            SalesPrice3WithoutTaxesFees = ap.SalesPrice3WithoutTaxesFees,
                            SalesPrice4WithoutTaxesFees = ap.SalesPrice4WithoutTaxesFees,
                            SalesPrice5WithoutTaxesFees = ap.SalesPrice5WithoutTaxesFees,
                            SalesPrice1WithTaxesFees = ap.SalesPrice1WithTaxesFees,
                            SalesPrice2WithTaxesFees = ap.SalesPrice2WithTaxesFees,
                            SalesPrice3WithTaxesFees = ap.SalesPrice3WithTaxesFees,
                            SalesPrice4WithTaxesFees = ap.SalesPrice4WithTaxesFees,
                            SalesPrice5WithTaxesFees = ap.SalesPrice5WithTaxesFees
                        });
                    }
                    // If this second submit fails, the new currency from the first submit stays
                    // saved and the catch block shows the update error.
                    CompanyDatabase.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                // Every failure returns false, so the window stays open with a message.
                bool logException = true;
                string strMessage = Resource.GetString("CurrencyUpdateError");
                if (ex is System.Data.SqlClient.SqlException)
                {
                    int sqlError = ((System.Data.SqlClient.SqlException)ex).Number;
                    // sqlError 2601 or 2627 correspond to a primary key repetition
                    if (sqlError == 2601 || sqlError == 2627)
                    {
                        // A duplicate key gets the code-in-use message and is not written to the
                        // log.
                        strMessage = Resource.GetString("CurrencyUpdateErrorCodeInUse");
                        logException = false;
                    }
                }

                if (logException)
                {
                    // All other exceptions are logged as fatal errors with request details, and
                    // the user sees the general update error.
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), strMessage, false);
                return false;
            }
            return true;
        }
    }
}
