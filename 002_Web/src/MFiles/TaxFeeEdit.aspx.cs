/*
 * Builds the edit window for one tax or fee record and its rates, and writes the changes back to
 * the company database. OnInit loads the local currency, a session-cached set of other percentage
 * or fixed-amount taxes, and the record, then creates one group of controls per rate and per
 * tax-on-fee row, plus blank rows. Page_Load fills the static dropdowns and binds the form on the
 * first request only. On every request it rebuilds the tabs from the selected type and puts the
 * dynamic controls back into the tables through DrawLists. Picking a tax in a tax-on-fee row posts
 * back, and the shared handler refills that row's rate list through dicTaxesOnTaxesReferences.
 * Confirm checks for tax-on-tax loops (edit only), saves the record to get its ID, then inserts,
 * updates or deletes rates and taxes-on-fee and saves again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq;
using DorneTia;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class TaxFeeEdit : WebUIBasePage
    {
        /// <summary>
        /// Identifier this page gives the base page for its option; Page_Load reads
        /// PageOptionAccess.CanEdit to decide whether Confirm is shown.
        /// </summary>
        public override string PageOptionID { get { return "fileTaxes"; } }

        /// <summary>
        /// Starts as an empty TaxFee, so LoadTaxFee's first decimal choice reads the Type of a new
        /// object. LoadTaxFee replaces it with the stored record when PageOperationID matches one.
        /// On Clone, ConfirmForm replaces it again before writing, so the loaded source record is
        /// not changed.
        /// </summary>
        private TaxFee TaxFee = new TaxFee();
        /// <summary>
        /// Tax ID to tax, holding only percentage or fixed-amount taxes that have at least one
        /// rate, minus the tax being edited. Filled by LoadAvailableTaxes and read on postbacks
        /// from the session key "TaxFeeEditdicAvailableTaxes".
        /// </summary>
        private Dictionary<int, TaxFee> dicAvailableTaxes = new Dictionary<int, TaxFee>();
        /// <summary>
        /// Maps each tax dropdown's control ID ("ddlTaxFee{n}") to the rate dropdown in the same
        /// row, so the one SelectedIndexChanged handler shared by all rows knows which rate list to
        /// refill. Dictionary.Add throws on a repeated key, so each row needs a distinct n.
        /// </summary>
        private Dictionary<string, DropDownList> dicTaxesOnTaxesReferences = new Dictionary<string, DropDownList>();

        /// <summary>
        /// Rebuilt on every request in OnInit, in the same order, so that each row's position (the
        /// numeric suffix in its control IDs) matches the posted values and view state of the
        /// previous request.
        /// </summary>
        private List<cEditingTaxFeeRate> EditingTaxFeeRateList = new List<cEditingTaxFeeRate>();
        /// <summary>
        /// One rate row: its input controls and validators, the stored rate's ID, the tax type and
        /// the number of decimals used to format and validate the value.
        /// </summary>
        public class cEditingTaxFeeRate
        {
            public TextBox txtDesignation = new TextBox();
            public TextBox txtUnitDesignation = new TextBox();
            public DropDownList ddlCalculationType = new DropDownList();
            public TextBox txtValue = new TextBox();
            public RegularExpressionValidator revTaxFeeRate = new RegularExpressionValidator();
            public TextBox txtDateBegin = new TextBox();
            public CompareValidator cvDateBegin = new CompareValidator();
            public TextBox txtDateEnd = new TextBox();
            public CompareValidator cvDateEnd = new CompareValidator();
            public DropDownList ddlSAFTDesignation = new DropDownList();
            public DropDownList ddlSAFTLocation = new DropDownList();
            public DropDownList ddlEDICodeType = new DropDownList();
            /// <summary>
            /// ID of the stored TaxFeeRate, or 0 for blank rows and for rows copied during a Clone.
            /// ConfirmForm updates or deletes the stored rate when this is above 0, and can only
            /// insert when it is 0.
            /// </summary>
            public int ID;
            public byte TaxFeeType;
            public byte ValueDecimals;

            public WebUIBasePage Page;

            /// <summary>
            /// Fills the SAFT designation, SAFT location and EDI lists, stores TaxFeeType, then
            /// calls Init, which reads TaxFeeType for the validator. The row's values are only
            /// written into the controls when the row is stored (ID &gt; 0), has a value above 0,
            /// or ForceShowValue is set.
            /// </summary>
            public cEditingTaxFeeRate(int ID, string designation, string unitDesignation, eTaxFeeRateCalculationType CalculationType, float Value, byte ValueDecimals, DateTime? dtBeginDate, DateTime? dtEndDate, int Count, byte TaxFeeType, ResourceTools.cResource Resource, CertificationTools.eCertificationCountry certificationCountry, eTaxFeeRateSAFTDesignation TaxFeeRateSAFTDesignation, eSAFTLocation TaxFeeRateSAFTLocation, eTaxFeeRateEDICodeType EDICodeType, bool ForceShowValue, bool CanEditValue, WebUIBasePage page)
            {
                this.ID = ID;
                this.ValueDecimals = ValueDecimals;
                Page = page;

                // SAFT designations
                SetTaxFeeRateSAFTDesignations(Resource, certificationCountry);

                // SAFT locations
                Global.FillSAFTLocations(Resource, ref ddlSAFTLocation);

                // EDI code types
                foreach (var taxRate in EDI.Codes.GetTaxRates())
                {
                    // The NotDefined code is added with empty text and acts as the "no code"
                    // choice; ConfirmForm stores it as null.
                    if (taxRate.CodeType != eTaxFeeRateEDICodeType.NotDefined)
                    {
                        // Obsolete EDI codes are only listed when they are this row's saved code,
                        // so an existing value can still be shown and saved again without being
                        // offered for new rows.
                        if (EDI.Codes.GetNotObsoleteTaxFeeRate().Contains(taxRate.CodeType) || taxRate.CodeType == EDICodeType)
                        {
                            // The item value is the enum's numeric value as text.
                            // SetSafeDropdownValue below matches it by (int), and ConfirmForm
                            // reads it back with Convert.ToByte.
                            ddlEDICodeType.Items.Add(new ListItem(taxRate.Code + " - " + Resource.GetString(taxRate.ResourceDesignation), ((byte)(int)taxRate.CodeType).ToString()));
                        }
                    }
                    else
                    {
                        ddlEDICodeType.Items.Add(new ListItem("", ((byte)(int)taxRate.CodeType).ToString()));
                    }
                }

                this.TaxFeeType = TaxFeeType;
                // Init sets the control IDs and adds the two calculation-type items, so it must
                // run before the SetSafeDropdownValue calls below look for those items.
                Init(Resource, Count);
                txtDesignation.Text = designation;
                txtUnitDesignation.Text = unitDesignation;

                // Example: a blank row built with ID 0, Value 0 and ForceShowValue false skips
                // this block, so txtValue stays empty instead of showing a formatted zero, and
                // ConfirmForm later ignores the row unless text is typed into it. LoadTaxFee
                // passes true for stored rows, so a stored rate of 0 still shows its value.
                if (ID > 0 || Value > 0 || ForceShowValue)
                {
                    // The value is formatted with the format string Global.GetValueStringFormat
                    // returns for ValueDecimals. Percentages use 2, fixed amounts use the local
                    // currency's ArticleDecimals, and informative rates use 4.
                    txtValue.Text = Value.ToString(Global.GetValueStringFormat(ValueDecimals));
                    if (dtBeginDate != null)
                    {
                        // ToShortDateString writes the date in the current culture's short format.
                        // ConfirmForm reads the text back with Convert.ToDateTime, which also uses
                        // the current culture.
                        txtDateBegin.Text = (dtBeginDate.Value).ToShortDateString();
                    }

                    if (dtEndDate != null)
                    {
                        txtDateEnd.Text = (dtEndDate.Value).ToShortDateString();
                    }

                    // Padding rows skip these four calls, so their dropdowns keep whatever item is
                    // selected by default.
                    Global.SetSafeDropdownValue(ref ddlSAFTDesignation, (int)TaxFeeRateSAFTDesignation);
                    Global.SetSafeDropdownValue(ref ddlSAFTLocation, (int)TaxFeeRateSAFTLocation);
                    Global.SetSafeDropdownValue(ref ddlCalculationType, (int)CalculationType);
                    Global.SetSafeDropdownValue(ref ddlEDICodeType, (int)EDICodeType);
                }
                // Disabling the validator along with the textbox stops a value the user cannot
                // change from blocking validation. Both callers in this page pass true.
                if (!CanEditValue)
                {
                    txtValue.Enabled = false;
                    revTaxFeeRate.Enabled = false;
                }
            }

            /// <summary>
            /// Gives every control an ID ending in Count so that rows don't collide, and the same
            /// IDs are produced on each request. Also sets the widths, CSS classes and length
            /// limits, adds the two calculation types, and links each validator to its textbox.
            /// </summary>
            private void Init(ResourceTools.cResource Resource, int Count)
            {
                // Example: Count 3 gives "txtDesignation3", "txtValue3", and "revTaxFeeRate3",
                // which validates "txtValue3".
                txtDesignation.ID = string.Format("txtDesignation{0}", Count);
                txtDesignation.Width = new Unit(110, UnitType.Pixel);
                txtDesignation.CssClass = "cFormGenericCheckBox";
                txtDesignation.MaxLength = 15;

                txtUnitDesignation.ID = string.Format("txtUnitDesignation{0}", Count);
                txtUnitDesignation.Width = new Unit(60, UnitType.Pixel);
                txtUnitDesignation.CssClass = "cFormGenericCheckBox";
                txtUnitDesignation.MaxLength = 10;

                ddlCalculationType.ID = string.Format("ddlCalculationType{0}", Count);
                ddlCalculationType.CssClass = "cFormDropDown";
                ddlCalculationType.Width = new Unit(100, UnitType.Pixel);
                // Only Fixed and MultiplyQuantity are offered. ConfirmForm stores the selected
                // value with Convert.ToByte.
                ddlCalculationType.Items.Add(new ListItem(Resource.GetString("TaxFeeRateCalculationTypeFixed"), ((byte)eTaxFeeRateCalculationType.Fixed).ToString()));
                ddlCalculationType.Items.Add(new ListItem(Resource.GetString("TaxFeeRateCalculationTypeMultiplyQuantity"), ((byte)eTaxFeeRateCalculationType.MultiplyQuantity).ToString()));

                txtValue.ID = string.Format("txtValue{0}", Count);
                txtValue.Width = new Unit(60, UnitType.Pixel);
                txtValue.CssClass = "cFormNumericTextBox";
                // Eight characters include any sign and decimal separator typed into the value.
                txtValue.MaxLength = 8;

                revTaxFeeRate.ID = string.Format("revTaxFeeRate{0}", Count);
                revTaxFeeRate.CssClass = "cValidators";
                revTaxFeeRate.ErrorMessage = "*";
                // Points at the ID assigned a few lines above, so the ID must be set before this
                // line. DrawLists places the validator in the same cell as the textbox.
                revTaxFeeRate.ControlToValidate = txtValue.ID;
                // For fixed-amount fees the last argument is true, which loosens the numeric
                // pattern; the other types pass false. The constructor sets TaxFeeType before
                // calling Init, so the pattern follows the fee's type.
                revTaxFeeRate.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, ValueDecimals, TaxFeeType == (byte)TaxFee.eTaxFeeType.FixedAmount);

                txtDateBegin.ID = string.Format("txtDateBegin{0}", Count);
                txtDateBegin.Width = new Unit(70, UnitType.Pixel);
                txtDateBegin.CssClass = "cFormGenericCheckBox";
                txtDateBegin.MaxLength = 10;

                cvDateBegin.ID = string.Format("cvDateBegin{0}", Count);
                cvDateBegin.CssClass = "cValidators";
                cvDateBegin.ErrorMessage = "*";
                cvDateBegin.ControlToValidate = txtDateBegin.ID;
                cvDateBegin.Type = ValidationDataType.Date;
                // DataTypeCheck only checks that the text is a valid date. The begin and end dates
                // are not compared with each other, and an empty box passes and is saved as null.
                cvDateBegin.Operator = ValidationCompareOperator.DataTypeCheck;

                txtDateEnd.ID = string.Format("txtDateEnd{0}", Count);
                txtDateEnd.Width = new Unit(70, UnitType.Pixel);
                txtDateEnd.CssClass = "cFormGenericCheckBox";
                txtDateEnd.MaxLength = 10;

                cvDateEnd.ID = string.Format("cvDateEnd{0}", Count);
                cvDateEnd.CssClass = "cValidators";
                cvDateEnd.ErrorMessage = "*";
                cvDateEnd.ControlToValidate = txtDateEnd.ID;
                cvDateEnd.Type = ValidationDataType.Date;
                cvDateEnd.Operator = ValidationCompareOperator.DataTypeCheck;

                // The SAFT dropdowns already got their items in the constructor; only the ID and
                // style are set here.
                ddlSAFTDesignation.ID = string.Format("ddlSAFTDesignation{0}", Count);
                ddlSAFTDesignation.CssClass = "cFormDropDown";

                ddlSAFTLocation.ID = string.Format("ddlSAFTLocation{0}", Count);
                ddlSAFTLocation.CssClass = "cFormDropDown";

                ddlEDICodeType.ID = string.Format("ddlEDICodeType{0}", Count);
                ddlEDICodeType.Width = new Unit(110, UnitType.Pixel);
                ddlEDICodeType.CssClass = "cFormDropDown";
            }

            /// <summary>
            /// Each item's text comes from the resource key "TaxFeeRateSAFTDesignation" plus the
            /// code's number, and its value is that number. A code whose value is 2 gives key
            /// "TaxFeeRateSAFTDesignation2" and value "2".
            /// </summary>
            private void SetTaxFeeRateSAFTDesignations(ResourceTools.cResource Resource, CertificationTools.eCertificationCountry certificationCountry)
            {
                foreach (var saftCode in CertificationTools.GetTaxFeeRatesSAFTCodes(certificationCountry))
                {
                    ddlSAFTDesignation.Items.Add(new ListItem(Resource.GetString("TaxFeeRateSAFTDesignation" + ((byte)(int)saftCode).ToString()), ((byte)(int)saftCode).ToString()));
                }
            }
        }

        /// <summary>
        /// Tax-on-fee rows, rebuilt on every request in OnInit like the rate rows, with the list
        /// position as the control ID suffix.
        /// </summary>
        private List<cEditingTaxOnFee> EditingTaxOnFeeList = new List<cEditingTaxOnFee>();
        /// <summary>
        /// One tax-on-fee row: a tax dropdown that posts back when changed, and that tax's rate
        /// dropdown, plus the stored TaxesOnFee ID (0 when new).
        /// </summary>
        public class cEditingTaxOnFee
        {
            public DropDownList ddlTaxFee = new DropDownList();
            public DropDownList ddlTaxFeeRate = new DropDownList();
            public int ID;

            /// <summary>
            /// Init runs first because the dictionary entry below is keyed by ddlTaxFee.ID. The
            /// empty item with value "0" means no tax. The other items are the available taxes in
            /// ApplyOrder, active ones only, plus the row's current tax even if it is inactive.
            /// </summary>
            public cEditingTaxOnFee(int ID, int TaxFeeID, int TaxFeeRateID, int Count, 
                ref Dictionary<int, TaxFee> AvailableTaxes, EventHandler EventH, ref Dictionary<string, DropDownList> dicTaxesOnTaxesReferences)
            {
                Init(Count);
                ddlTaxFee.Items.Add(new ListItem("", "0"));
                foreach (TaxFee taxFee in AvailableTaxes.Values.OrderBy(tf => tf.ApplyOrder))
                {
                    if (taxFee.IsActive || taxFee.ID == TaxFeeID)
                    {
                        ddlTaxFee.Items.Add(new ListItem(taxFee.Designation, taxFee.ID.ToString()));
                    }
                }
                
                // A TaxFeeID of 0 leaves the empty item selected.
                if (TaxFeeID > 0)
                {
                    ddlTaxFee.SelectedValue = TaxFeeID.ToString();
                }
                // Event handlers are not kept across requests, so the handler is attached each
                // time the row is rebuilt.
                ddlTaxFee.SelectedIndexChanged += EventH;

                // Registers the pair so ddlTaxFee_SelectedIndexChanged can find this row's rate
                // dropdown from the sender's ID.
                dicTaxesOnTaxesReferences.Add(ddlTaxFee.ID, ddlTaxFeeRate);

                this.ID = ID;
            }

            /// <summary>
            /// AutoPostBack makes a tax change post back straight away so its rates can be loaded.
            /// The rate list starts disabled, and FillWithTaxRates enables it only when it ends up
            /// with items.
            /// </summary>
            private void Init(int Count)
            {
                ddlTaxFee.ID = string.Format("ddlTaxFee{0}", Count);
                ddlTaxFee.CssClass = "cFormDropDown cTaxOnFeeTaxDropDown";
                ddlTaxFee.AutoPostBack = true;

                ddlTaxFeeRate.ID = string.Format("ddlTaxFeeRate{0}", Count);
                ddlTaxFeeRate.CssClass = "cFormDropDown cTaxOnFeeRateDropDown";
                ddlTaxFeeRate.Enabled = false;
            }
        }

        /// <summary>
        /// The byte values are the tab keys and are also used directly as MultiView view indexes.
        /// ConfirmForm sets ActiveViewIndex to (byte)TaxesOnFee, which is 2.
        /// </summary>
        private enum eTab
        {
            Application, TaxesAndFees, TaxesOnFee, Texts
        }

        private Currency LocalCurrency;
        /// <summary>
        /// First() throws InvalidOperationException when there is no general configuration row or
        /// no currency with the configured local currency ID. LoadTaxFee and FillWithTaxRates read
        /// LocalCurrency, so this must run before them.
        /// </summary>
        private void GetLocalCurrency()
        {
            LocalCurrency = CompanyDatabase.Currencies.Where(currency => currency.ID == CompanyDatabase.GeneralConfigurations.First().LocalCurrencyID).First();
        }

        /// <summary>
        /// All dynamic rows are created here, before Page_Load, so they exist on every request.
        /// LoadAvailableTaxes must come before LoadTaxFee because the tax-on-fee rows list the
        /// taxes from dicAvailableTaxes.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            GetLocalCurrency();
            LoadAvailableTaxes();
            LoadTaxFee();

            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// The dropdown fills and BindForm run only on the first request, and those controls then
        /// keep their items and values through view state. Tabs, table rows and the validator
        /// pattern are set on every request because they are not kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights, Confirm is hidden and Cancel is relabelled with the "Exit"
                // resource.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                ddlType.Items.Add(new ListItem(Resource.GetString("TaxFeeTypePercentage"), ((byte)TaxFee.eTaxFeeType.Percentage).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("TaxFeeTypeFixedAmount"), ((byte)TaxFee.eTaxFeeType.FixedAmount).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("TaxFeeTypeInformative"), ((byte)TaxFee.eTaxFeeType.Informative).ToString()));
                // When editing, the type dropdown is locked if any rate of this tax is used by an
                // article sale tax fee or an article purchase tax fee. The two sets of rate IDs
                // are joined with Union and only checked with Any.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    var articleSaleTaxFeeRates = CompanyDatabase.ArticleSaleTaxFees.Join(CompanyDatabase.TaxFeeRates, ast => ast.TaxFeeRateID, tfr => tfr.ID, (ast, tfr) => new { ast, tfr }).Where(joined => joined.tfr.TaxFeeID == PageOperationID).Select(joined => joined.tfr.ID);
                    var articlePurchaseTaxFeeRates = CompanyDatabase.ArticlePurchaseTaxFees.Join(CompanyDatabase.TaxFeeRates, apt => apt.TaxFeeRateID, tfr => tfr.ID, (apt, tfr) => new { apt, tfr }).Where(joined => joined.tfr.TaxFeeID == PageOperationID).Select(joined => joined.tfr.ID);
                    if (articleSaleTaxFeeRates.Union(articlePurchaseTaxFeeRates).Any())
                    {
                        ddlType.Enabled = false;
                    }
                }

                // The SAFT codes offered depend on the company's certification country. Each tuple
                // is a resource key for the text and a value for the item.
                foreach (Tuple<string, string> saftCode in CertificationTools.GetTaxFeeSAFTCodes(CurrentSession.CompanyCertificationCountry))
                {
                    ddlSAFTCode.Items.Add(new ListItem(Resource.GetString(saftCode.Item1), saftCode.Item2));
                }

                foreach (Tuple<string, string> CVCode in CertificationTools.GetTaxFeeCVCodes())
                {
                    ddlCVCode.Items.Add(new ListItem(Resource.GetString(CVCode.Item1), CVCode.Item2));
                }

                // Stamp-tax codes other than NotDefined show as "code - text"; NotDefined shows
                // only its text.
                foreach (Tuple<string, CertificationTools.eTaxFeeCVStampTaxCode> CVStampTaxCode in CertificationTools.GetTaxFeeCVStampTaxCode())
                {
                    if (CVStampTaxCode.Item2 != CertificationTools.eTaxFeeCVStampTaxCode.NotDefined)
                    {
                        ddlCVStampTaxCode.Items.Add(new ListItem(CVStampTaxCode.Item2.AsValuedString() + " - " + Resource.GetString(CVStampTaxCode.Item1), CVStampTaxCode.Item2.AsValuedString()));
                    }
                    else
                    {
                        ddlCVStampTaxCode.Items.Add(new ListItem(Resource.GetString(CVStampTaxCode.Item1), CVStampTaxCode.Item2.AsValuedString()));
                    }
                }

                // The "0" item means no exemption reason, and ConfirmForm stores it as null.
                // Inactive reasons are still listed when they are the tax's current reason, so an
                // existing value stays selectable.
                ddlTaxExemptionReasonWhenRevertToEntities.Items.Add(new ListItem("", "0"));
                foreach (TaxExemptionReason taxExemptionReason in CompanyDatabase.TaxExemptionReasons.OrderBy(t => t.SAFTCode).ThenBy(t => t.Designation))
                {
                    if (taxExemptionReason.IsActive || TaxFee.TaxExemptionReasonIDWhenRevertToEntities == taxExemptionReason.ID)
                    {
                        string designation = default(string);
                        // Example: a reason with SAFTCode "AB" and Designation "Exempt" shows as
                        // "(AB) Exempt". Without a SAFT code, a Cape Verde company with a non-null
                        // CVCode gets the CV code in brackets. Otherwise only the designation is
                        // shown.
                        if (!string.IsNullOrEmpty(taxExemptionReason.SAFTCode))
                        {
                            designation = string.Format("({0}) {1}", taxExemptionReason.SAFTCode, taxExemptionReason.Designation);
                        }
                        else if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && taxExemptionReason.CVCode != null)
                        {
                            designation = string.Format("({0}) {1}", taxExemptionReason.CVCode, taxExemptionReason.Designation);
                        }
                        else
                        {
                            designation = taxExemptionReason.Designation;
                        }

                        ddlTaxExemptionReasonWhenRevertToEntities.Items.Add(new ListItem(designation, taxExemptionReason.ID.ToString()));
                    }
                }

                // Item value is the EDI tax code; the text comes from the code object's
                // ToString().
                foreach (EDI.Codes.Tax taxRate in EDI.Codes.GetTaxes())
                {
                    ddlEDICode.Items.Add(new ListItem((taxRate.ToString()), taxRate.Code));
                }

                img5153.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";
                img5305.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";
                // Runs after every dropdown above is filled, so the values it selects exist in
                // their lists.
                BindForm();
            }

            // On a postback this is the posted type, which may differ from the stored record's
            // type when the user has just changed it.
            TaxFee.eTaxFeeType type = (TaxFee.eTaxFeeType)Convert.ToByte(ddlType.SelectedValue);

            wucTabView1.multiview = MVTaxFee;

            List<WebUserControls.wucTabView.cTab> lstTabs = new List<WebUserControls.wucTabView.cTab>();
            lstTabs.Add(new WebUserControls.wucTabView.cTab("|TaxFeeTabApplication", (byte)eTab.Application));
            lstTabs.Add(new WebUserControls.wucTabView.cTab("|TaxFeeTabTaxesAndFees", (byte)eTab.TaxesAndFees));
            // Informative taxes get no TaxesOnFee tab. RefreshTaxTypeFieldsVisibility moves off
            // that view if it was the active one.
            if (type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage)
            {
                lstTabs.Add(new WebUserControls.wucTabView.cTab("|TaxFeeTabTaxesOnFee", (byte)eTab.TaxesOnFee));
            }
            lstTabs.Add(new WebUserControls.wucTabView.cTab("|TaxFeeTabTexts", (byte)eTab.Texts));

            wucTabView1.AddTabs(lstTabs.ToArray());

            // Dynamic rows are not kept between requests, so the tables are rebuilt from the
            // editing lists each time.
            DrawLists();

            // On postbacks the field visibility comes from view state, or from
            // ddlType_SelectedIndexChanged when the type changes.
            if (!IsPostBack)
            {
                RefreshTaxTypeFieldsVisibility();
            }

            // The taxable percentage uses the shared percentage decimal count, and false as the
            // last argument, unlike fixed-amount rates.
            revTaxablePercentageOfPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Adds one table row per editing rate and per tax-on-fee row, alternating two CSS classes.
        /// Which cells a rate row gets depends on the type, the certification country and whether
        /// EDI is available. RefreshTaxTypeFieldsVisibility shows or hides the matching header
        /// cells under the same conditions, so the two must change together.
        /// </summary>
        private void DrawLists()
        {
            // Starts each table on "FileListRow"; it is set back to true before the second table.
            bool color = true;
            TaxFee.eTaxFeeType type = (TaxFee.eTaxFeeType)Convert.ToByte(ddlType.SelectedValue);
            if (type == TaxFee.eTaxFeeType.Percentage)
            {
                lblTaxRateList.Text = "|TaxFeeTaxRatesPercentage";
            }
            else if (type == TaxFee.eTaxFeeType.FixedAmount)
            {
                lblTaxRateList.Text = "|TaxFeeTaxRatesAmount";
            }
            else if (type == TaxFee.eTaxFeeType.Informative)
            {
                lblTaxRateList.Text = "|TaxFeeTaxRatesInformative";
            }
            // The label is given its "|"-prefixed key first and then passed with Resource to
            // ResourceTools.UpdateLabelResource, the same key form used for the tab titles.
            ResourceTools.UpdateLabelResource(Resource, lblTaxRateList);

            foreach (cEditingTaxFeeRate EditingTaxFeeRate in EditingTaxFeeRateList)
            {
                HtmlTableRow TR = new HtmlTableRow();
                if (color)
                {
                    TR.Attributes["class"] = "FileListRow";
                }
                else
                {
                    TR.Attributes["class"] = "FileListAlternateRow";
                }
                color = !color;

                HtmlTableCell TDDesignation = new HtmlTableCell();
                TDDesignation.Attributes["class"] = "cTaxRateDesignationCell";
                TDDesignation.Controls.Add(EditingTaxFeeRate.txtDesignation);
                // Designation, unit designation and calculation type cells exist in every row but
                // are visible only for Informative taxes, matching the header cells at 682-684.
                TDDesignation.Visible = type == TaxFee.eTaxFeeType.Informative;
                TR.Cells.Add(TDDesignation);

                HtmlTableCell TDUnitDesignation = new HtmlTableCell();
                TDUnitDesignation.Attributes["class"] = "cTaxRateUnitDesignationCell";
                TDUnitDesignation.Controls.Add(EditingTaxFeeRate.txtUnitDesignation);
                TDUnitDesignation.Visible = type == TaxFee.eTaxFeeType.Informative;
                TR.Cells.Add(TDUnitDesignation);

                HtmlTableCell TDCalculationType = new HtmlTableCell();
                TDCalculationType.Align = "center";
                TDCalculationType.Attributes["class"] = "cTaxRateCalculationTypeCell";
                TDCalculationType.Controls.Add(EditingTaxFeeRate.ddlCalculationType);
                TDCalculationType.Visible = type == TaxFee.eTaxFeeType.Informative;
                TR.Cells.Add(TDCalculationType);

                HtmlTableCell TDValue = new HtmlTableCell();
                TDValue.Attributes["class"] = "cTaxRateValueCell";
                TDValue.Controls.Add(EditingTaxFeeRate.txtValue);
                TDValue.Controls.Add(EditingTaxFeeRate.revTaxFeeRate);
                TR.Cells.Add(TDValue);

                HtmlTableCell TDDateBegin = new HtmlTableCell();
                TDDateBegin.Attributes["class"] = "cTaxRateBeginDateCell";
                TDDateBegin.Controls.Add(EditingTaxFeeRate.txtDateBegin);
                TDDateBegin.Controls.Add(EditingTaxFeeRate.cvDateBegin);

                // A new calendar control is loaded for each date cell on every request and aimed
                // at that row's textbox through its ClientID.
                WebUserControls.wucCalendar wucCalendarBegin = (WebUserControls.wucCalendar)LoadControl(String.Format("{0}wucCalendar.ascx", CurrentSession.Path.HTTP.WebUserControls));
                wucCalendarBegin.ControlToUpdate = EditingTaxFeeRate.txtDateBegin.ClientID;
                TDDateBegin.Controls.Add(wucCalendarBegin);
                TR.Cells.Add(TDDateBegin);

                HtmlTableCell TDDateEnd = new HtmlTableCell();
                TDDateEnd.Attributes["class"] = "cTaxRateEndDateCell";
                TDDateEnd.Controls.Add(EditingTaxFeeRate.txtDateEnd);
                TDDateEnd.Controls.Add(EditingTaxFeeRate.cvDateEnd);
                WebUserControls.wucCalendar wucCalendarEnd = (WebUserControls.wucCalendar)LoadControl(String.Format("{0}wucCalendar.ascx", CurrentSession.Path.HTTP.WebUserControls));
                wucCalendarEnd.ControlToUpdate = EditingTaxFeeRate.txtDateEnd.ClientID;
                TDDateEnd.Controls.Add(wucCalendarEnd);
                TR.Cells.Add(TDDateEnd);

                // The SAFT designation column appears for SAFT countries and for Cape Verde, and
                // the SAFT location column only for Portugal, both only for percentage and
                // fixed-amount taxes. Hidden dropdowns still exist, and ConfirmForm still reads
                // their selected values.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    if(type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount)
                    {
                        HtmlTableCell TDTaxRateSAFTPTDesignation = new HtmlTableCell();
                        TDTaxRateSAFTPTDesignation.Align = "center";
                        TDTaxRateSAFTPTDesignation.Attributes["class"] = "cTaxRateSAFTPTDesignationCell";
                        TDTaxRateSAFTPTDesignation.Controls.Add(EditingTaxFeeRate.ddlSAFTDesignation);
                        TR.Cells.Add(TDTaxRateSAFTPTDesignation);

                        if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                        {
                            HtmlTableCell TDTaxRateSAFTPTLocation = new HtmlTableCell();
                            TDTaxRateSAFTPTLocation.Align = "center";
                            TDTaxRateSAFTPTLocation.Attributes["class"] = "cTaxRateSAFTPTLocationCell";
                            TDTaxRateSAFTPTLocation.Controls.Add(EditingTaxFeeRate.ddlSAFTLocation);
                            TR.Cells.Add(TDTaxRateSAFTPTLocation);
                        }
                    }
                }

                // The EDI code column appears only when EDI is available for the company and the
                // type is percentage or fixed amount, like TDEDICodeType at 689.
                if (EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI))
                {
                    if (type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount)
                    {
                        HtmlTableCell TDTaxRateEDICodeType = new HtmlTableCell();
                        TDTaxRateEDICodeType.Align = "center";
                        TDTaxRateEDICodeType.Attributes["class"] = "cTaxRateEDICodeTypeCell";
                        TDTaxRateEDICodeType.Controls.Add(EditingTaxFeeRate.ddlEDICodeType);
                        TR.Cells.Add(TDTaxRateEDICodeType);
                    }
                }

                TABLETaxRateList.Rows.Add(TR);
            }

            color = true;
            foreach (cEditingTaxOnFee EditingTaxOnFee in EditingTaxOnFeeList)
            {
                HtmlTableRow TR = new HtmlTableRow();
                if (color)
                {
                    TR.Attributes["class"] = "FileListRow";
                }
                else
                {
                    TR.Attributes["class"] = "FileListAlternateRow";
                }
                color = !color;

                HtmlTableCell TDTax = new HtmlTableCell();
                TDTax.Controls.Add(EditingTaxOnFee.ddlTaxFee);
                TDTax.Attributes["class"] = "cTaxOnFeeTaxCell";
                TR.Cells.Add(TDTax);

                HtmlTableCell TaxRate = new HtmlTableCell();
                TaxRate.Attributes["class"] = "cTaxOnFeeRateCell";
                TaxRate.Controls.Add(EditingTaxOnFee.ddlTaxFeeRate);
                TR.Cells.Add(TaxRate);

                TABLETaxOnFeeList.Rows.Add(TR);
            }
        }

        /// <summary>
        /// Queries on the first request, or when the session entry is missing. Otherwise it reuses
        /// the session copy, so the tax dropdowns rebuilt on a postback list the same taxes as when
        /// the values were posted.
        /// </summary>
        private void LoadAvailableTaxes()
        {
            if (!IsPostBack || Session["TaxFeeEditdicAvailableTaxes"] == null)
            {
                foreach (TaxFee taxFee in CompanyDatabase.TaxFees.Where(tf => tf.Type == (byte)TaxFee.eTaxFeeType.Percentage || tf.Type == (byte)TaxFee.eTaxFeeType.FixedAmount).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
                {
                    // The tax being edited is left out so it cannot be chosen as a tax on itself.
                    // A Clone creates a new record, so the source tax stays in the list.
                    if (PageOperationID != null && PageOperation != WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        if (PageOperationID == taxFee.ID)
                        {
                            continue;
                        }
                    }
                    // Taxes without rates are left out because their rate dropdown would have
                    // nothing to select.
                    if (taxFee.TaxFeeRates.Any())
                    {
                        dicAvailableTaxes.Add(taxFee.ID, taxFee);
                    }
                }
                Session["TaxFeeEditdicAvailableTaxes"] = dicAvailableTaxes;
            }
            else
            {
                dicAvailableTaxes = (Dictionary<int, TaxFee>)Session["TaxFeeEditdicAvailableTaxes"];
            }
        }

        /// <summary>
        /// Chooses the value decimals from the type (Percentage 2, FixedAmount the local currency's
        /// ArticleDecimals, Informative 4, otherwise 2). It picks once for the new empty record and
        /// again after loading a stored one. It then builds rows for the stored rates and
        /// taxes-on-fee, or sets defaults for a new tax, and finally adds blank rows to both lists.
        /// </summary>
        private void LoadTaxFee()
        {
            byte ValueDecimals = 2;
            if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Percentage)
            {
                ValueDecimals = 2;
            }
            if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.FixedAmount)
            {
                // Example: with a local currency whose ArticleDecimals is 3, fixed-amount rates
                // are formatted and validated with 3 decimals.
                ValueDecimals = LocalCurrency.ArticleDecimals;
            }
            if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Informative)
            {
                ValueDecimals = 4;
            }

            // Edit and Clone both load the record named by PageOperationID. Only Edit keeps the
            // stored row IDs; Clone passes 0 so every row is inserted as new.
            if (PageOperationID != null)
            {
                var TaxFees = CompanyDatabase.TaxFees.Where(taxfee => taxfee.ID == PageOperationID);
                if (TaxFees.Any())
                {
                    TaxFee = TaxFees.First();

                    if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Percentage)
                    {
                        ValueDecimals = 2;
                    }
                    if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.FixedAmount)
                    {
                        ValueDecimals = LocalCurrency.ArticleDecimals;
                    }
                    if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Informative)
                    {
                        ValueDecimals = 4;
                    }

                    // Percentage taxes show the Percentage column. Fixed-amount and informative
                    // taxes show FixedAmount, converted from decimal to float.
                    foreach (TaxFeeRate TaxFeeRate in TaxFee.TaxFeeRates)
                    {
                        float value = 0;
                        if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Percentage)
                        {
                            value = TaxFeeRate.Percentage;
                        }
                        else if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.FixedAmount)
                        {
                            value = (float)TaxFeeRate.FixedAmount;
                        }
                        else if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Informative)
                        {
                            value = (float)TaxFeeRate.FixedAmount;
                        }

                        // Count is the current list size, so rows are numbered 0, 1, 2, and so on.
                        // A null SAFT location or EDI code type becomes 0.
                        EditingTaxFeeRateList.Add(new cEditingTaxFeeRate(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? TaxFeeRate.ID : 0, TaxFeeRate.Designation, TaxFeeRate.UnitDesignation, (eTaxFeeRateCalculationType)TaxFeeRate.CalculationType, value, ValueDecimals, TaxFeeRate.DateBegin, TaxFeeRate.DateEnd, EditingTaxFeeRateList.Count, TaxFee.Type, Resource, CurrentSession.CompanyCertificationCountry, (eTaxFeeRateSAFTDesignation)TaxFeeRate.SAFTDesignationID, (eSAFTLocation)(TaxFeeRate.SAFTLocation == null ? 0 : TaxFeeRate.SAFTLocation.Value), (eTaxFeeRateEDICodeType)(TaxFeeRate.EDICodeType == null ? 0 : TaxFeeRate.EDICodeType.Value), true, true, (WebUIBasePage)this.Page));
                    }
                    // The row's tax dropdown preselects the parent tax of the stored rate, and the
                    // stored rate is passed as the default so FillWithTaxRates can select it.
                    // Entries whose rate no longer exists are skipped.
                    foreach (DorneTia.TaxesOnFee taxOnFee in TaxFee.TaxesOnFees)
                    {
                        var TaxFeeRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == taxOnFee.TaxFeeRateID);
                        if (TaxFeeRates.Any())
                        {
                            DorneTia.TaxFeeRate TaxFeeRate = TaxFeeRates.First();
                            cEditingTaxOnFee EditingTaxOnFee = new cEditingTaxOnFee(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? taxOnFee.ID : 0, TaxFeeRate.TaxFeeID, taxOnFee.TaxFeeRateID, EditingTaxOnFeeList.Count, ref dicAvailableTaxes, new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicTaxesOnTaxesReferences);
                            FillWithTaxRates(TaxFeeRate.TaxFeeID, ref EditingTaxOnFee.ddlTaxFeeRate, TaxFeeRate);
                            EditingTaxOnFeeList.Add(EditingTaxOnFee);
                        }
                    }
                }
            }
            else
            {
                // Defaults for a new record: 100 percent taxable, active, the company's default
                // text, and the exemption reason whose SAFT code or designation matches the
                // default resource strings, if any.
                TaxFee.TaxablePercentageOfPrice = 100;
                TaxFee.IsActive = true;
                TaxFee.TextWhenDemandedAndDeductibleOnPayment = CompanyResource.GetString("DefaultTaxFeeTextWhenDemandedAndDeductibleOnPayment");

                var taxExemptionReason = CompanyDatabase.TaxExemptionReasons
                    .Where(ter => ter.SAFTCode == Resource.GetString("DefaultTaxExemptionReasonSAFTCode24") || ter.Designation == Resource.GetString("DefaultTaxExemptionReason24")).FirstOrDefault();
                if (taxExemptionReason != null) TaxFee.TaxExemptionReasonIDWhenRevertToEntities = taxExemptionReason.ID;
            }
            // Adds at least 5 blank rows and keeps going until there are 10. Example: 3 stored
            // rates get blanks while i is 0 to 6, 7 in all, for 10 rows. 12 stored rates get 5
            // blanks, for 17 rows.
            for (byte i = 0; (i < 5 || EditingTaxFeeRateList.Count() < 10); i++)
            {
                EditingTaxFeeRateList.Add(new cEditingTaxFeeRate(0, "", "", eTaxFeeRateCalculationType.Fixed, 0, ValueDecimals, null, null, EditingTaxFeeRateList.Count, TaxFee.Type, Resource, CurrentSession.CompanyCertificationCountry, eTaxFeeRateSAFTDesignation.NotDefined, eSAFTLocation.NotDefined, eTaxFeeRateEDICodeType.NotDefined, false, true, (WebUIBasePage)this.Page));
            }

            // Same padding rule for tax-on-fee rows: at least 5 blanks and at least 10 rows in
            // total.
            for (byte i = 0; (i < 5 || EditingTaxOnFeeList.Count() < 10); i++) //Percentage and Fixed Amount Info
            {
                EditingTaxOnFeeList.Add(new cEditingTaxOnFee(0, 0, 0, EditingTaxOnFeeList.Count, ref dicAvailableTaxes, new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicTaxesOnTaxesReferences));
            }
        }

        /// <summary>
        /// Copies the loaded or default record into the static controls; it is called only on the
        /// first request. Editing locks the code. Insert can prefill it from the "defaultCode"
        /// query value, cut to 3 characters, so "ABCDE" becomes "ABC". A clone starts with an empty
        /// code.
        /// </summary>
        private void BindForm()
        {
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtCode.Text = TaxFee.Code;
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    if (txtCode.Text.Length > 3)
                    {
                        txtCode.Text = txtCode.Text.Substring(0, 3);
                    }
                }

                txtCode.Focus();
            }

            txtDesignation.Text = TaxFee.Designation;
            cbIsActive.Checked = TaxFee.IsActive;
            ddlType.SelectedValue = TaxFee.Type.ToString();

            txtTaxablePercentageOfPrice.Text = TaxFee.TaxablePercentageOfPrice.ToString(Global.GetPercentageStringFormat());
            txtApplyOrder.Text = TaxFee.ApplyOrder.ToString();

            Global.SetSafeDropdownValue(ref ddlSAFTCode, TaxFee.SAFTCode);
            cbIsDemandedAndDeductibleOnPayment.Checked = TaxFee.IsDemandedAndDeductibleOnPayment;
            cbIncludePreviousTaxesFees.Checked = TaxFee.IncludePreviousTaxesFees;
            Global.SetSafeDropdownValue(ref ddlTaxExemptionReasonWhenRevertToEntities, TaxFee.TaxExemptionReasonIDWhenRevertToEntities);

            Global.SetSafeDropdownValue(ref ddlCVCode, TaxFee.CVCode);
            Global.SetSafeDropdownValue(ref ddlCVStampTaxCode, (int?)TaxFee.CVStampTaxCode);

            Global.SetSafeDropdownValue(ref ddlEDICode, TaxFee.EDICode);

            txtTextWhenDemandedAndDeductibleOnPayment.Text = TaxFee.TextWhenDemandedAndDeductibleOnPayment;
            txtTextWhenCashAccountingScheme.Text = TaxFee.TextWhenCashAccountingScheme;
            txtUniqueTextForDocumentFooter.Text = TaxFee.UniqueTextForDocumentFooter;

            // Called directly with nulls so the stamp-tax row's visibility matches the bound CV
            // code; the handler doesn't read its arguments.
            ddlCVCode_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Clears every rate row's inputs and resets its dropdowns to NotDefined, because values
        /// entered for one type don't apply to another. A stored rate left with an empty value and
        /// designation is deleted on Confirm, together with the article sale and purchase links to
        /// it.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (cEditingTaxFeeRate EditingTaxFeeRate in EditingTaxFeeRateList)
            {
                EditingTaxFeeRate.txtDesignation.Text = String.Empty;
                EditingTaxFeeRate.txtUnitDesignation.Text = String.Empty;
                Global.SetSafeDropdownValue(ref EditingTaxFeeRate.ddlCalculationType, (int)eTaxFeeRateCalculationType.Fixed);
                EditingTaxFeeRate.txtValue.Text = String.Empty;
                EditingTaxFeeRate.txtDateBegin.Text = String.Empty;
                EditingTaxFeeRate.txtDateEnd.Text = String.Empty;
                Global.SetSafeDropdownValue(ref EditingTaxFeeRate.ddlSAFTDesignation, (int)eTaxFeeRateSAFTDesignation.NotDefined);
                Global.SetSafeDropdownValue(ref EditingTaxFeeRate.ddlSAFTLocation, (int)eSAFTLocation.NotDefined);
                Global.SetSafeDropdownValue(ref EditingTaxFeeRate.ddlEDICodeType, (int)eTaxFeeRateEDICodeType.NotDefined);
            }

            RefreshTaxTypeFieldsVisibility();
        }

        /// <summary>
        /// Page_Load has already rebuilt the tabs for the posted type before this runs. If the
        /// active view has no tab any more (for example TaxesOnFee after switching to Informative),
        /// the first tab's view becomes active. The header cells are toggled under the same
        /// conditions DrawLists uses for the row cells.
        /// </summary>
        private void RefreshTaxTypeFieldsVisibility()
        {
            if (!wucTabView1.HasTab(MVTaxFee.ActiveViewIndex))
            {
                MVTaxFee.ActiveViewIndex = wucTabView1.GetTabs().First().viewIndex;
            }

            TaxFee.eTaxFeeType type = (TaxFee.eTaxFeeType)Convert.ToByte(ddlType.SelectedValue);

            TDTaxRateDesignation.Visible = type == TaxFee.eTaxFeeType.Informative;
            TDTaxRateUnitDesignation.Visible = type == TaxFee.eTaxFeeType.Informative;
            TDTaxRateCalculationType.Visible = type == TaxFee.eTaxFeeType.Informative;

            TDSAFTDesignationHeader.Visible = (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde) && (type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount);
            TDSAFTLocationHeader.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && (type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount);

            TDEDICodeType.Visible = EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && (type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount);

            TRTaxablePercentageOfPrice.Visible = type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount;
            TRIncludePreviousTaxesFees.Visible = type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount;
            TRIsDemandedAndDeductibleOnPayment.Visible = type == TaxFee.eTaxFeeType.Percentage || type == TaxFee.eTaxFeeType.FixedAmount;
            TRSAFTCode.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && (type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage);
            TRCVCode.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;
            TREDICode.Visible = EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && (type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage);
            TRTextWhenRevertToEntities.Visible = type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage;
            TRTextWhenDemandedAndDeductibleOnPayment.Visible = type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage;
            TRTextWhenCashAccountingScheme.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && (type == TaxFee.eTaxFeeType.FixedAmount || type == TaxFee.eTaxFeeType.Percentage);
            TRUniqueTextForDocumentFooter.Visible = type == TaxFee.eTaxFeeType.Informative;
        }

        /// <summary>
        /// The sender is the tax dropdown that changed; its ID finds the paired rate list. The
        /// empty item's value "0" matches no tax, so the rate list is cleared and disabled.
        /// </summary>
        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlTaxFee = ((DropDownList)sender);
            DropDownList ddlTaxFeeRate = dicTaxesOnTaxesReferences[ddlTaxFee.ID];

            FillWithTaxRates(Convert.ToInt32(ddlTaxFee.SelectedValue), ref ddlTaxFeeRate);
        }

        /// <summary>
        /// Fills without a preselected rate; used when the user picks a tax.
        /// </summary>
        private void FillWithTaxRates(int TaxFeeID, ref DropDownList ddlTaxRate)
        {
            FillWithTaxRates(TaxFeeID, ref ddlTaxRate, null);
        }

        /// <summary>
        /// Looks up the tax and lets BFTax fill the rate list for the current working date, for
        /// customers, with the local currency passed twice. When a default rate is given, its ID,
        /// percentage, amount, SAFT fields and EDI code type are passed so that rate can be
        /// matched. Without a default, the EDI code type is passed as NotDefined, not null. An
        /// unknown ID, including 0, clears the list, and the list is enabled only if it has items.
        /// </summary>
        private void FillWithTaxRates(int TaxFeeID, ref DropDownList ddlTaxRate, DorneTia.TaxFeeRate DefaultTaxRate)
        {
            var TaxFees = CompanyDatabase.TaxFees.Where(tf => tf.ID == TaxFeeID);
            if (TaxFees.Any())
            {
                BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
                bfTax.FillTaxFeeRatesForTaxFee(ref ddlTaxRate, TaxFees.First(), Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), eEntityType.Customer, LocalCurrency, LocalCurrency, (DefaultTaxRate == null ? null : (int?)DefaultTaxRate.ID), (DefaultTaxRate == null ? null : (float?)DefaultTaxRate.Percentage), (DefaultTaxRate == null ? null : (decimal?)DefaultTaxRate.FixedAmount), (DefaultTaxRate == null ? null : (byte?)DefaultTaxRate.SAFTDesignationID), (DefaultTaxRate == null ? null : DefaultTaxRate.SAFTLocation), (DefaultTaxRate == null ? eTaxFeeRateEDICodeType.NotDefined : (eTaxFeeRateEDICodeType?)DefaultTaxRate.EDICodeType));
            }
            else
            {
                ddlTaxRate.Items.Clear();
            }
            ddlTaxRate.Enabled = ddlTaxRate.Items.Count > 0;
        }

        /// <summary>
        /// Only the "Confirm" command is handled; any other command from the button does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// Walks the taxes on fee of SelectedTaxFeeID depth-first and returns true if TaxFeeID is
        /// the selected tax itself or appears anywhere below it, so choosing it would make a tax
        /// apply on itself.
        /// </summary>
        private bool IsTaxIDInTaxOnTax(int TaxFeeID, int SelectedTaxFeeID)
        {
            if (SelectedTaxFeeID == TaxFeeID)
            {
                return true;
            }

            // Example: editing tax 5, a row selects tax 7, and tax 7 has a tax-on-fee whose rate
            // belongs to tax 5. Then 7 is not 5, but the recursive call for 5 returns true, so
            // true is returned. ToList loads each level before the recursion starts the next
            // query.
            foreach (int taxOnFeeTaxFeeID in CompanyDatabase.TaxesOnFees.Where(tof => tof.TaxFeeID == SelectedTaxFeeID).Select(tof => tof.TaxFeeRate.TaxFeeID).ToList())
            {
                if (IsTaxIDInTaxOnTax(TaxFeeID, taxOnFeeTaxFeeID))
                {
                    return true;
                }
            }
            return false;
        }

        private void ConfirmForm()
        {
            // Loops can only be checked when editing, because PageOperationID is then the saved
            // tax's ID. The check returns before anything is written, and switches to the
            // TaxesOnFee tab to show the error.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                foreach (cEditingTaxOnFee EditingTaxOnFee in EditingTaxOnFeeList)
                {
                    if (EditingTaxOnFee.ddlTaxFee.SelectedValue != "0" && IsTaxIDInTaxOnTax(PageOperationID.Value, Convert.ToInt32(EditingTaxOnFee.ddlTaxFee.SelectedValue)))
                    {
                        wucTabView1.multiview.ActiveViewIndex = (byte)eTab.TaxesOnFee;
                        wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("TaxFeeEditTaxOnTaxInvalidRecursive"), false);
                        return;
                    }
                }
            }

            // Saving runs in two steps. The tax itself is submitted first so a new record gets its
            // ID. Then each rate and tax-on-fee row is inserted, updated or deleted, and
            // everything is submitted again. Any exception in either step is reported in the
            // message panel.
            try
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    TaxFee = new TaxFee();
                }

                // The code is stored in upper case, so typing "abc" saves "ABC"; a duplicate code
                // is reported through the catch below.
                TaxFee.Code = txtCode.Text.ToUpper();
                TaxFee.Designation = txtDesignation.Text;
                TaxFee.IsActive = cbIsActive.Checked;
                TaxFee.Type = Convert.ToByte(ddlType.SelectedValue);
                // The parsed taxable percentage is passed to WebUIBaseDefinitions.Limit with
                // bounds 0 and 100.
                TaxFee.TaxablePercentageOfPrice = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtTaxablePercentageOfPrice.Text), 0, 100);
                // Convert.ToByte throws on text that isn't a number or is above 255. The catch
                // below logs it and shows the generic update error.
                TaxFee.ApplyOrder = Convert.ToByte(txtApplyOrder.Text);

                TaxFee.SAFTCode = ddlSAFTCode.SelectedValue;
                TaxFee.IsDemandedAndDeductibleOnPayment = cbIsDemandedAndDeductibleOnPayment.Checked;
                TaxFee.IncludePreviousTaxesFees = cbIncludePreviousTaxesFees.Checked;

                TaxFee.CVCode = ddlCVCode.SelectedValue;

                // The NotDefined stamp-tax code is stored as null; any other selection is stored
                // as its byte value.
                if(ddlCVStampTaxCode.SelectedValue != CertificationTools.eTaxFeeCVStampTaxCode.NotDefined.AsValuedString())
                {
                    TaxFee.CVStampTaxCode = Convert.ToByte(ddlCVStampTaxCode.SelectedValue);
                }
                else
                {
                    TaxFee.CVStampTaxCode = null;
                }

                if (!string.IsNullOrEmpty(ddlEDICode.SelectedValue))
                {
                    TaxFee.EDICode = ddlEDICode.SelectedValue;
                }
                else
                {
                    TaxFee.EDICode = null;
                }

                TaxFee.SAFTCode = ddlSAFTCode.SelectedValue;

                TaxFee.TextWhenRevertToEntities = "";
                // The "0" item means no reason and is stored as null.
                if (ddlTaxExemptionReasonWhenRevertToEntities.SelectedValue != "0")
                {
                    TaxFee.TaxExemptionReasonIDWhenRevertToEntities = Convert.ToInt32(ddlTaxExemptionReasonWhenRevertToEntities.SelectedValue);
                }
                else
                {
                    TaxFee.TaxExemptionReasonIDWhenRevertToEntities = null;
                }

                TaxFee.TextWhenDemandedAndDeductibleOnPayment = txtTextWhenDemandedAndDeductibleOnPayment.Text.MaxSize(255);
                TaxFee.TextWhenCashAccountingScheme = txtTextWhenCashAccountingScheme.Text.MaxSize(255);
                TaxFee.UniqueTextForDocumentFooter = txtUniqueTextForDocumentFooter.Text.MaxSize(255);

                // The first SubmitChanges gives a new tax its ID, which the new rate and
                // tax-on-fee rows below copy into their TaxFeeID.
                if (TaxFee.ID <= 0) CompanyDatabase.TaxFees.InsertOnSubmit(TaxFee);
                CompanyDatabase.SubmitChanges();

                foreach (cEditingTaxFeeRate EditingTaxFeeRate in this.EditingTaxFeeRateList)
                {
                    DorneTia.TaxFeeRate TaxFeeRate = null;
                    // Stored rows are looked up again by ID. If the row no longer exists,
                    // FirstOrDefault gives null and the row is treated as new.
                    if (EditingTaxFeeRate.ID > 0)
                    {
                        TaxFeeRate = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == EditingTaxFeeRate.ID).FirstOrDefault();
                    }

                    // A row is kept when its value or designation has text. A stored row with both
                    // empty is deleted, and a blank new row is ignored.
                    if (!string.IsNullOrEmpty(EditingTaxFeeRate.txtValue.Text) || !string.IsNullOrEmpty(EditingTaxFeeRate.txtDesignation.Text))
                    {
                        if (TaxFeeRate == null)
                        {
                            TaxFeeRate = new DorneTia.TaxFeeRate();
                            TaxFeeRate.TaxFeeID = TaxFee.ID;
                        }

                        TaxFeeRate.Designation = EditingTaxFeeRate.txtDesignation.Text;
                        TaxFeeRate.UnitDesignation = EditingTaxFeeRate.txtUnitDesignation.Text;
                        TaxFeeRate.CalculationType = Convert.ToByte(EditingTaxFeeRate.ddlCalculationType.SelectedValue);

                        // Only the column that matches the type is set from the value, and the
                        // other one is zeroed. Percentages are passed to Limit with bounds 0 and
                        // 100.
                        if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Percentage)
                        {
                            TaxFeeRate.Percentage = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(EditingTaxFeeRate.txtValue.Text), 0, 100);
                            TaxFeeRate.FixedAmount = 0;
                        }
                        else if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.FixedAmount)
                        {
                            TaxFeeRate.FixedAmount = WebUIBaseDefinitions.ConvertToDecimal(EditingTaxFeeRate.txtValue.Text);
                            TaxFeeRate.Percentage = 0;
                        }
                        else if (TaxFee.Type == (byte)TaxFee.eTaxFeeType.Informative)
                        {
                            TaxFeeRate.FixedAmount = WebUIBaseDefinitions.ConvertToDecimal(EditingTaxFeeRate.txtValue.Text);
                            TaxFeeRate.Percentage = 0;
                        }

                        // Dates are reset to null first, so clearing a date box removes the stored
                        // date.
                        TaxFeeRate.DateBegin = null;
                        if (!string.IsNullOrEmpty(EditingTaxFeeRate.txtDateBegin.Text))
                        {
                            TaxFeeRate.DateBegin = Convert.ToDateTime((EditingTaxFeeRate.txtDateBegin.Text));
                        }

                        TaxFeeRate.DateEnd = null;
                        if (!string.IsNullOrEmpty(EditingTaxFeeRate.txtDateEnd.Text))
                        {
                            TaxFeeRate.DateEnd = Convert.ToDateTime((EditingTaxFeeRate.txtDateEnd.Text));
                        }

                        // Both SAFT values are always taken from their dropdowns, even when those
                        // columns were hidden.
                        TaxFeeRate.SAFTDesignationID = Convert.ToByte(EditingTaxFeeRate.ddlSAFTDesignation.SelectedValue);
                        TaxFeeRate.SAFTLocation = Convert.ToByte(EditingTaxFeeRate.ddlSAFTLocation.SelectedValue);

                        // An EDI code type of 0 is stored as null, matching how LoadTaxFee reads
                        // null back as 0.
                        if (Convert.ToByte(EditingTaxFeeRate.ddlEDICodeType.SelectedValue) != 0)
                        {
                            TaxFeeRate.EDICodeType = Convert.ToByte(EditingTaxFeeRate.ddlEDICodeType.SelectedValue);
                        }
                        else
                        {
                            TaxFeeRate.EDICodeType = null;
                        }

                        if (TaxFeeRate.ID <= 0) CompanyDatabase.TaxFeeRates.InsertOnSubmit(TaxFeeRate);
                    }
                    else if (TaxFeeRate != null)
                    {
                        // The article purchase and sale links to the rate are queued for deletion
                        // together with the rate itself, in the same submit.
                        CompanyDatabase.ArticlePurchaseTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticlePurchaseTaxFees.Where(astf => astf.TaxFeeRateID == TaxFeeRate.ID));
                        CompanyDatabase.ArticleSaleTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.TaxFeeRateID == TaxFeeRate.ID));

                        CompanyDatabase.TaxFeeRates.DeleteOnSubmit(TaxFeeRate);
                    }
                }

                var bfTax = new BFTax(CompanyDatabase, generalConfiguration);
                foreach (cEditingTaxOnFee EditingTaxOnFee in this.EditingTaxOnFeeList)
                {
                    DorneTia.TaxesOnFee TaxOnFee = null;
                    if (EditingTaxOnFee.ID > 0)
                    {
                        var TaxesOnFee = CompanyDatabase.TaxesOnFees.Where(tof => tof.ID == EditingTaxOnFee.ID);
                        if (TaxesOnFee.Any())
                        {
                            TaxOnFee = TaxesOnFee.First();
                        }
                    }

                    // A rate dropdown with no items has SelectedIndex -1; that happens when no tax
                    // is chosen, since FillWithTaxRates then clears the list. Such a row deletes
                    // its stored TaxesOnFee if it had one, and otherwise adds nothing.
                    if (EditingTaxOnFee.ddlTaxFeeRate.SelectedIndex >= 0)
                    {
                        if (TaxOnFee == null)
                        {
                            TaxOnFee = new DorneTia.TaxesOnFee();
                            TaxOnFee.TaxFeeID = TaxFee.ID;
                        }

                        // When BFTax.HasUnboundedTaxFeeRate is true for the selected value, the
                        // rate ID comes from BFTax.GetUnboundTaxFeeRateID. Otherwise the value is
                        // parsed directly as the rate ID.
                        if(!bfTax.HasUnboundedTaxFeeRate(EditingTaxOnFee.ddlTaxFeeRate.SelectedValue))
                        {
                            TaxOnFee.TaxFeeRateID = Convert.ToInt32(EditingTaxOnFee.ddlTaxFeeRate.SelectedValue);
                        }
                        else
                        {
                            TaxOnFee.TaxFeeRateID = bfTax.GetUnboundTaxFeeRateID(EditingTaxOnFee.ddlTaxFeeRate.SelectedValue);
                        }

                        if (TaxOnFee.ID <= 0) CompanyDatabase.TaxesOnFees.InsertOnSubmit(TaxOnFee);
                    }
                    else if (TaxOnFee != null)
                    {
                        CompanyDatabase.TaxesOnFees.DeleteOnSubmit(TaxOnFee);
                    }
                }

                // Commits all rate and tax-on-fee changes, then refreshes the parent list and
                // closes the window, passing whether this was an edit.
                CompanyDatabase.SubmitChanges();
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception exception)
            {
                bool bLogError = true;
                string message = Resource.GetString("TaxFeeUpdateError");

                // SQL Server error numbers 2601 and 2627 are unique index and unique constraint
                // violations. They are shown as "code in use" and not logged, while every other
                // exception is logged as a fatal error with the generic message.
                if (exception is System.Data.SqlClient.SqlException)
                {
                    System.Data.SqlClient.SqlException sqlException = ((System.Data.SqlClient.SqlException)exception);

                    switch (sqlException.Number)
                    {
                        case 2601:
                        case 2627: //duplicate key
                            message = Resource.GetString("TaxFeeUpdateErrorCodeInUse");
                            bLogError = false;
                            break;

                        default:
                            break;
                    }
                }

                if (bLogError) LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        protected void ddlCVCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stamp-tax code row is shown only for Cape Verde companies whose selected CV code
            // is "IS".
            TRCVStampTaxCode.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && ddlCVCode.SelectedValue == "IS");
        }
    }
}
