/*
 * ASP.NET label-printing form that lets the user choose ranges of article codes and up to four
 * family levels, plus a label template, price type, bar code type, document type and destination.
 * On the first load, Page_Load fills the dropdowns and default ranges. OnInit must have created
 * the family-filter helper first, because every request reapplies it. When Confirm is clicked,
 * wucButton_OnCommand builds listArticles from the active articles in range and stores it in
 * Session under a fixed key. It then opens ArticlesLabelsList.aspx in a popup, passing the chosen
 * options in its query string. The family text-change handlers keep each From/To pair in step and
 * tell the helper to refresh its filters.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using DevExpress.Web;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using System.Linq.Expressions;

namespace Web.LanriVik
{
    public partial class ArticlesLabels : WebUIBasePage
    {
        /// <summary>
        /// Shared instance handed to SetReportsFormWindowSize whenever the destination changes.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Created in OnInit on every request, so it exists before Page_Load and the text-change
        /// handlers call into it.
        /// </summary>
        private BFFamily bfFamily;

        /// <summary>
        /// One selectable row per batch: data fields plus the checkbox, quantity box and validator
        /// that render it.
        /// </summary>
        public class cArticleBatch
        {
            public int batchListID;

            public int BatchID;
            public int ArticleID;
            public string BatchDesignation;
            public string BatchRemarks;
            public DateTime? BatchValidity;
            public DateTime? BatchStockReturnDate;
            public DateTime? BatchProductionDate;
            public DateTime? BatchPackingDate;

            public CheckBox cbSelectBatch;
            public TextBox txtQuantity;
            public RangeValidator rvQuantityValidator;

            /// <summary>
            /// Control IDs are built from the list index so each row's controls are distinct. For
            /// example, ID 3 gives cbSelectArticle3, txtQuantity3 and rvQuantityValidator3.
            /// </summary>
            public cArticleBatch(int ID)
            {
                batchListID = ID;

                this.cbSelectBatch = new CheckBox();
                cbSelectBatch.ID = String.Format("cbSelectArticle{0}", batchListID);
                cbSelectBatch.CssClass = "cFormGenericCheckBox";
                cbSelectBatch.Checked = true;

                this.txtQuantity = new TextBox();
                txtQuantity.ID = String.Format("txtQuantity{0}", batchListID);
                txtQuantity.CssClass = "cFormNumericTextBox";
                // Each row starts checked with a quantity of 1.
                txtQuantity.Text = 1.ToString();
                txtQuantity.Width = new Unit(65, UnitType.Pixel);
                // Four characters match the validator's upper bound of 9999.
                txtQuantity.MaxLength = 4;

                this.rvQuantityValidator = new RangeValidator();
                rvQuantityValidator.ID = String.Format("rvQuantityValidator{0}", batchListID);
                rvQuantityValidator.CssClass = "cValidators";
                rvQuantityValidator.ErrorMessage = "*";
                // Refers to the text box by ID, so txtQuantity.ID must be set before this line.
                rvQuantityValidator.ControlToValidate = txtQuantity.ID;
                rvQuantityValidator.MinimumValue = "0";
                rvQuantityValidator.MaximumValue = "9999";
                // Integer comparison, so the range is 0 to 9999 inclusive. A value of 0 passes,
                // while 10000 or a non-number fails.
                rvQuantityValidator.Type = ValidationDataType.Integer;
            }
        }

        /// <summary>
        /// Same row layout as cArticleBatch, keyed by the serial number ID instead of a list index.
        /// </summary>
        public class cArticleSerialnumber
        {
            public int SerialnumberID;
            public int ArticleID;
            public string Serialnumber;

            public CheckBox cbSelectSerialnumber;
            public TextBox txtQuantity;
            public RangeValidator rvQuantityValidator;

            public cArticleSerialnumber(int ID)
            {
                this.SerialnumberID = ID;

                this.cbSelectSerialnumber = new CheckBox();
                cbSelectSerialnumber.ID = String.Format("cbSelectArticle{0}", SerialnumberID);
                cbSelectSerialnumber.CssClass = "cFormGenericCheckBox";
                cbSelectSerialnumber.Checked = true;

                this.txtQuantity = new TextBox();
                txtQuantity.ID = String.Format("txtQuantity{0}", SerialnumberID);
                txtQuantity.CssClass = "cFormNumericTextBox";
                txtQuantity.Text = 1.ToString();
                txtQuantity.Width = new Unit(65, UnitType.Pixel);
                txtQuantity.MaxLength = 4;

                this.rvQuantityValidator = new RangeValidator();
                rvQuantityValidator.ID = String.Format("rvQuantityValidator{0}", SerialnumberID);
                rvQuantityValidator.CssClass = "cValidators";
                rvQuantityValidator.ErrorMessage = "*";
                rvQuantityValidator.ControlToValidate = txtQuantity.ID;
                rvQuantityValidator.MinimumValue = "0";
                rvQuantityValidator.MaximumValue = "9999";
                rvQuantityValidator.Type = ValidationDataType.Integer;
            }
        }

        /// <summary>
        /// One label row per article. It carries everything the label list needs, so the list page
        /// can print without requerying the form's ranges.
        /// </summary>
        public class cArticle
        {
            /// <summary>
            /// Child rows of the same shape, plus the batch and serial number rows.
            /// ProcessArticlesList leaves all three empty.
            /// </summary>
            public List<cArticle> ListMatrix = new List<cArticle>();
            public List<cArticleBatch> ListBatches = new List<cArticleBatch>();
            public List<cArticleSerialnumber> ListSerialNumbers = new List<cArticleSerialnumber>();

            /// <summary>
            /// ProcessArticlesList always sets this to 1.
            /// </summary>
            public byte Order;
            public int listID;
            public int ArticleID;
            public int? ArticleMatrixID;
            public int? ArticleIssueNumberID;
            public string ArticleCode;
            public string ArticleDesignation;
            public string ArticleMatrixDesignation;
            public byte ArticleType;
            public byte ShouldDoStockControl;
            public string FamilyCode;
            public string FamilyDesignation;
            public string SubFamilyCode;
            public string SubFamilyDesignation;
            public string SubSubFamilyCode;
            public string SubSubFamilyDesignation;
            public string SubSubSubFamilyCode;
            public string SubSubSubFamilyDesignation;
            public string ShortDesignation;
            public string ExternalRemarks;
            public string Ingredients;
            public string Allergenics;
            public string EditionYear;
            public string SellUnitCode;
            public string SellUnitDesignation;
            public string BaseUnitCode;
            public string BaseUnitDesignation;
            public double UnitAbsoluteValue;
            public eUnitType UnitType;
            public double ConversionFactor;
            public string ArticleBarCode;
            public string ArticleTaxFee;
            public string PriceGroup;
            public float ProfitMarginPercentage1;
            public float ProfitMarginPercentage2;
            public float ProfitMarginPercentage3;
            public float ProfitMarginPercentage4;
            public float ProfitMarginPercentage5;
            public bool PrintBasePrice;


            // DEFAULT FIELDS USED BY ARTICLE LIST
            public CheckBox cbSelectArticle;
            public TextBox txtQuantity;
            public RangeValidator rvQuantityValidator;

            /// <summary>
            /// The ID becomes listID and the suffix of every control ID. ProcessArticlesList passes
            /// the current list count, so rows are numbered 0, 1, 2 and so on.
            /// </summary>
            public cArticle(int ID)
            {
                this.listID = ID;

                cbSelectArticle = new CheckBox();
                cbSelectArticle.ID = String.Format("cbSelectArticle{0}", listID);
                cbSelectArticle.CssClass = "cFormGenericCheckBox";
                cbSelectArticle.Checked = true;

                txtQuantity = new TextBox();
                txtQuantity.ID = String.Format("txtQuantity{0}", listID);
                txtQuantity.CssClass = "cFormNumericTextBox";
                txtQuantity.Text = 1.ToString();
                txtQuantity.Width = new Unit(65, System.Web.UI.WebControls.UnitType.Pixel);
                txtQuantity.MaxLength = 4;

                rvQuantityValidator = new RangeValidator();
                rvQuantityValidator.ID = String.Format("rvQuantityValidator{0}", listID);
                rvQuantityValidator.CssClass = "cValidators";
                rvQuantityValidator.ErrorMessage = "*";
                rvQuantityValidator.ControlToValidate = txtQuantity.ID;
                rvQuantityValidator.MinimumValue = "0";
                rvQuantityValidator.MaximumValue = "9999";
                rvQuantityValidator.Type = ValidationDataType.Integer;
            }
        }

        /// <summary>
        /// Rebuilt on Confirm. A page instance lives for one request only, so the list is passed to
        /// the list page through Session.
        /// </summary>
        List<cArticle> listArticles = new List<cArticle>();

        string articleFromCode = "";
        string articleToCode = "";
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string subSubSubFamilyFromCode = "";
        string subSubSubFamilyToCode = "";

        #region Page Properties
        /// <summary>
        /// Fixed option identifier this page reports through the base-class override.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "utilsArticlesLabels";
            }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Work here runs on every request, before Page_Load, so the objects it creates are ready
        /// for both first loads and postbacks.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // SetupFilter receives the page, the key "UtilsArticlesLabels" and the filter
            // controls, and returns the helper itself, which is kept for the later calls.
            this.bfFamily = new BFFamily(CompanyDatabase).SetupFilter("UtilsArticlesLabels", this, GetFamilyFilterfields(), true);

            // Re-attached on every request; without it a postback click on Confirm would have no
            // handler to run.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers a progress box for the Confirm command, with the title read from
            // resources.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }

        /// <summary>
        /// Hands every From/To family text box and its help list to BFFamily, covering all four
        /// family levels.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = this.txtFromFamilyCode,
                wucHelpListFromFamilyCode = this.wucHLFromFamilyCode,
                txtToFamilyCode = this.txtToFamilyCode,
                wucHelpListToFamilyCode = this.wucHLToFamilyCode,
                txtFromSubFamilyCode = this.txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = this.wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = this.txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = this.wucHelpListToSubFamilyCode,
                txtFromSubSubFamilyCode = this.txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = this.wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = this.txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = this.wucHelpListToSubSubFamilyCode,
                txtFromSubSubSubFamilyCode = this.txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = this.wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = this.txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = this.wucHelpListToSubSubSubFamilyCode,
            };
        }

        /// <summary>
        /// First-load setup fills defaults and dropdowns. The help registrations and filter
        /// application at the end run on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs before the dropdowns are filled and sets the default ranges for all four
                // family levels and the article codes.
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Drops the list this page writes on Confirm, so an earlier run leaves nothing in
                // session until a new Confirm stores a fresh list.
                Session.Remove("SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST");

                // Labels Template
                LoadLabelsTemplates();


                // Price Type
                eArticleLabelsPriceType[] priceTypes = new eArticleLabelsPriceType[] { eArticleLabelsPriceType.SalesPrice1,
                                                                                       eArticleLabelsPriceType.SalesPrice2,
                                                                                       eArticleLabelsPriceType.SalesPrice3,
                                                                                       eArticleLabelsPriceType.SalesPrice4,
                                                                                       eArticleLabelsPriceType.SalesPrice5,
                                                                                       eArticleLabelsPriceType.SalesPrice6,
                                                                                       eArticleLabelsPriceType.SalesPrice7,
                                                                                       eArticleLabelsPriceType.SalesPrice8,
                                                                                       eArticleLabelsPriceType.SalesPrice9};
                // Bounded by both the array length and the configured number of visible prices.
                // For example, with VisibleSalePrices = 5, items 1 to 5 are added with resource
                // keys PriceTypeSalesPrice1 to PriceTypeSalesPrice5. A value of 12 still stops at
                // 9.
                for (int i = 0; i < priceTypes.Length && i < generalConfiguration.VisibleSalePrices; i++)
                {
                    ddlPriceType.Items.Add(new ListItem(Resource.GetString(String.Format("PriceTypeSalesPrice{0}", i + 1)), priceTypes[i].AsValuedString()));
                }
                // Asks Global.SetSafeDropdownValue to select the price item whose value is 1.
                Global.SetSafeDropdownValue(ref ddlPriceType, 1);

                // Bar Code Type
                ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeDefault"), ((byte)99).ToString()));
                // Item values here are 99 for the default entry and 0, 1 and 2 for the listed
                // types. The terminal's configured bar code type then picks the starting
                // selection.
                ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeCode39"), ((byte)0).ToString()));
                ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeEAN13"), ((byte)1).ToString()));
                ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeEAN8"), ((byte)2).ToString()));
                Global.SetSafeDropdownValue(ref ddlBarCodeType, CurrentSession.TerminalConfiguration.PrinterLabelsBarCodeType);

                //Send to
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));
                // Values are 0 for screen, 1 for printer and 2 for file. Confirm converts the
                // selection to a byte and compares it with eReportSendTo.Printer, so these values
                // must line up with that enumeration.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)1).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)2).ToString()));
                ddlSendTo.SelectedValue = ((byte)0).ToString();

                txtFromArticleCode.Focus();
                // The first label position defaults to row 1, column 1.
                txtInitialRow.Text = "1";
                txtInitialColumn.Text = "1";
                ViewState["utilsArticlesLabelsWindowID"] = 0;

                // Cleared on first load so filter values held in session from an earlier visit are
                // not reapplied.
                bfFamily.RemoveFilterSessions();

                // A missing setting counts as 2. With level 2, the sub and sub-sub rows show and
                // the fourth level is hidden. With level 0, all three rows are hidden.
                var subFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;
                TRSubFamily.Visible = subFamilyLevel >= 1;
                TRSubSubFamily.Visible = subFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = subFamilyLevel >= 3;

                // Only swaps the image when the progress template actually contains an
                // AjaxProgress image.
                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called directly with null arguments to size the window for the initial Screen
                // choice; the handler reads neither argument.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, postbacks included, not only on the
            // first load.
            RegisterTextboxHelp(txtFromArticleCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtToArticleCode, wucArticleHelpListToCode);

            // Fluent chain on the helper: set up help options, register the family text boxes,
            // then apply the current filters.
            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();
        }

        /// <summary>
        /// Only the Confirm command does anything; any other command falls through untouched.
        /// </summary>
        void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Printing needs a label printer in the terminal configuration. Without one, an
                // error message is shown and nothing is built or opened.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer && String.IsNullOrEmpty(CurrentSession.TerminalConfiguration.PrinterLabels))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticlesLabelsNoPrintedDefined"), false);
                    return;
                }

                // The list must be built before it is stored, and stored before the popup opens,
                // because the query string carries only options, not articles.
                ProcessArticlesList();
                Session["SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST"] = listArticles;

                // The template dropdown's selected value is matched against
                // LabelTemplate.Filename. If no template matches, the list is still stored but no
                // window opens.
                var labelTemplate = CompanyDatabase.LabelTemplates.FirstOrDefault(lt => lt.Filename == ddlLabelTemplate.SelectedValue);
                if (labelTemplate != null)
                {
                    // The dropdown values are converted to bytes, and the row and column texts are
                    // passed as typed. With Screen selected and template ID 4, for example, the
                    // URL starts "...ArticlesLabelsList.aspx?sendTo=0&labelTemplateID=4&...". The
                    // popup opens at 720 by 410 and is draggable.
                    Window.Open("utilsArticlesLabelsList",
                                 String.Format("|UtilsArticlesLabels"),
                                 String.Format("{0}ArticlesLabelsList.aspx?sendTo={1}&labelTemplateID={2}&documentType={3}&priceType={4}&sortOrder={5}&barCodeType={6}&InitialRow={7}&InitialColumn={8}{9}",
                                               CurrentSession.Path.HTTP.LanriVik,
                                               System.Convert.ToByte(ddlSendTo.SelectedValue),
                                               labelTemplate.ID,
                                               System.Convert.ToByte(ddlDocType.SelectedValue),
                                               System.Convert.ToByte(ddlPriceType.SelectedValue),
                                               System.Convert.ToByte(ddlOrder.SelectedValue),
                                               System.Convert.ToByte(ddlBarCodeType.SelectedValue),
                                               txtInitialRow.Text,
                                               txtInitialColumn.Text,
                                               GetPageOperationURLParameters("&")),
                                 720,
                                 410,
                                 cWindow.DefaultProperties | cWindow.eWindowProperties.Draggable);
                }
            }
        }

        /// <summary>
        /// Fills listArticles with the active articles in the form's ranges, ordered by code, each
        /// with what its labels print: families, sale and base units, bar code, sale taxes,
        /// ingredients, allergenics and margins. All start selected with quantity 1.
        /// </summary>
        private void ProcessArticlesList()
        {
            // Supplies the allergenic and tax lookups, one call of each per article.
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // Replaced rather than appended to, so each Confirm starts from an empty list.
            listArticles = new List<cArticle>();

            // Only IsActive articles are passed to ArticlesUtilsFilter.Filter with the ten range
            // texts. The result is ordered by ArticleCode and materialized before the loop runs
            // its per-article lookups.
            var articles = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles.Where(a => a.IsActive), txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text,
                    txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                .OrderBy(a => a.ArticleCode).ToList();

            foreach (DorneTia.Article article in articles)
            {
                // The selling unit is Unit3. The base unit is that unit's Unit1 when BaseUnitID is
                // set, otherwise the selling unit itself, so both codes are filled even without a
                // separate base unit.
                DorneTia.Unit sellUnit = article.Unit3;
                DorneTia.Unit baseUnit = sellUnit.BaseUnitID.HasValue ? sellUnit.Unit1 : sellUnit;

                // The list count gives consecutive IDs starting at 0. Missing family levels and
                // null texts become empty strings, and PriceGroup is always "A". Sales-only tax
                // designations are joined with spaces: two taxes named "T1" and "T2" give "T1 T2",
                // and no taxes give "".
                listArticles.Add(new cArticle(listArticles.Count)
                {
                    Order = 1,
                    ArticleID = article.ID,
                    ArticleCode = article.ArticleCode,
                    ArticleDesignation = article.Designation,
                    ArticleType = article.ArticleType,
                    ShouldDoStockControl = article.ShouldDoStockControl,
                    FamilyCode = article.Family.FamilyCode.ToString(),
                    FamilyDesignation = article.Family.Designation,
                    SubFamilyCode = article.SubFamilyID.HasValue ? article.SubFamily.Code.ToString() : "",
                    SubFamilyDesignation = article.SubFamilyID.HasValue ? article.SubFamily.Designation : "",
                    SubSubFamilyCode = article.SubSubFamilyID.HasValue ? article.SubSubFamily.Code.ToString() : "",
                    SubSubFamilyDesignation = article.SubSubFamilyID.HasValue ? article.SubSubFamily.Designation : "",
                    SubSubSubFamilyCode = article.SubSubSubFamilyID.HasValue ? article.SubSubSubFamily.Code.ToString() : "",
                    SubSubSubFamilyDesignation = article.SubSubSubFamilyID.HasValue ? article.SubSubSubFamily.Designation : "",
                    ShortDesignation = article.ShortDesignation,
                    ExternalRemarks = article.ExternalRemarks ?? "",
                    Ingredients = article.Ingredients ?? "",
                    Allergenics = bfArticle.GetArticleAllergenicsDesignation(article.ID),
                    EditionYear = article.EditionYear ?? "",
                    SellUnitCode = sellUnit.UnitCode,
                    SellUnitDesignation = sellUnit.Designation,
                    BaseUnitCode = baseUnit.UnitCode,
                    BaseUnitDesignation = baseUnit.Designation,
                    UnitAbsoluteValue = sellUnit.AbsoluteValue,
                    UnitType = (eUnitType)article.UnitType,
                    ConversionFactor = sellUnit.ConversionFactor,
                    ArticleBarCode = article.LabelsArticleBarCode ?? "",
                    ArticleTaxFee = string.Join(" ", bfArticle.GetArticleTaxes(article.ID, eTaxAppliesTo.SalesOnly).Select(t => t.Designation)),
                    PriceGroup = "A",
                    ProfitMarginPercentage1 = article.ProfitMarginPercentage1,
                    ProfitMarginPercentage2 = article.ProfitMarginPercentage2,
                    ProfitMarginPercentage3 = article.ProfitMarginPercentage3,
                    ProfitMarginPercentage4 = article.ProfitMarginPercentage4,
                    ProfitMarginPercentage5 = article.ProfitMarginPercentage5,
                    PrintBasePrice = article.LabelsArticlePrintBasePrice
                });
            }
        }

        /// <summary>
        /// The template dropdown's values are what Confirm matches against LabelTemplate.Filename.
        /// </summary>
        void LoadLabelsTemplates()
        {
            BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
            bfPrint.FillAvailableLabelTemplates(CurrentSession.Company.Number, ref ddlLabelTemplate);

            // After the list is filled, the terminal's default template is preselected.
            Global.SetSafeDropdownValue(ref ddlLabelTemplate, CurrentSession.TerminalConfiguration.PrinterLabelsDefaultTemplate);
        }

        /// <summary>
        /// Copying From into To turns one typed code into a single-value range; typing 12 gives 12
        /// to 12. The helper is told next, then focus moves to the To box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves on to the next level only when that level's box is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedFamilyFilter();
            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtFromSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.bfFamily.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();
            if (this.txtFromSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.bfFamily.ChangedSubSubFamilyFilter();
            this.txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();
            if (this.txtFromSubSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubSubFamilyCode.Focus();
            }
        }


        /// <summary>
        /// The deepest level only copies its value and moves focus; it does not tell the helper to
        /// refresh.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The window is 580 wide, and its height grows 20 per family level. A missing level counts
        /// as 2, giving 360; level 3 gives 380. The destination choice and the exportRow,
        /// ddlDocType and panelFormFields controls are passed along.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set Window Size
            //
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 320 + 20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2), this, PathTools.eContentType.LabelTemplates, CurrentSession.Company.Number, "", (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }



        /// <summary>
        /// Defaults cover every code. Each family level spans 0 to 999999, and the article range
        /// runs from empty to a long run of Z characters, so the first Confirm selects all active
        /// articles.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtFromSubSubSubFamilyCode.Text = "0";
            txtToSubSubSubFamilyCode.Text = "999999";
            txtFromArticleCode.Text = "";
            txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
        }
        #endregion
    }
}
