/*
 * Edits one component of an article composition whose component list is kept in session. OnInit
 * reads that list from session, closing the window when it is absent, and picks the component
 * named by the page operation ID; with no match the page works as an add. Page_Load sets defaults
 * and calls BindForm, which copies the component into the controls. Every article, unit or
 * quantity change reruns updateValues, which derives the quantities and the unitary and total
 * values from the composition's price type. ConfirmForm validates the article, unit and warehouse,
 * writes the fields into the component, appends a new one to the session list, flags the list as
 * changed and runs UpdatePanels() in the parent window.
 */
namespace Web.MFiles
{
    using BusinessFunctions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Web;
    using WebUserControls;
    using DorneTia;

    public class ArticleCompositionEdit : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;

        protected System.Web.UI.UpdatePanel UpdatePanel2;

        protected System.Web.UI.WebControls.Label lblArticleCode;
        protected System.Web.UI.WebControls.TextBox txtArticleCode;
        protected Web.WebUserControls.wucHelpList wucHLArticleCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvArticleCode;

        protected System.Web.UI.WebControls.Label lblArticleDesignation;

        protected System.Web.UI.WebControls.Label lblUnit;
        protected System.Web.UI.WebControls.DropDownList ddlUnit;

        protected System.Web.UI.WebControls.Label lblUnitaryValue;
        protected System.Web.UI.WebControls.TextBox txtUnitaryValue;

        protected System.Web.UI.HtmlControls.HtmlTableRow TRQuantity;
        protected System.Web.UI.WebControls.Label lblQuantity;
        protected System.Web.UI.WebControls.TextBox txtQuantity;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvQuantity;
        protected System.Web.UI.WebControls.RegularExpressionValidator revQuantity;

        protected System.Web.UI.HtmlControls.HtmlTableRow TRQuantityXYZ;
        protected System.Web.UI.WebControls.Label lblQuantityXYZ;
        protected System.Web.UI.WebControls.TextBox txtQuantityX;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityX;
        protected System.Web.UI.WebControls.RegularExpressionValidator revQuantityX;
        protected System.Web.UI.WebControls.TextBox txtQuantityY;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityY;
        protected System.Web.UI.WebControls.RegularExpressionValidator revQuantityY;
        protected System.Web.UI.WebControls.TextBox txtQuantityZ;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityZ;
        protected System.Web.UI.WebControls.RegularExpressionValidator revQuantityZ;

        protected System.Web.UI.WebControls.Label lblTotalValue;
        protected System.Web.UI.WebControls.TextBox txtTotalValue;
        protected System.Web.UI.WebControls.Label lblWarehouseCode;
        protected System.Web.UI.WebControls.TextBox txtWarehouseCode;
        protected Web.WebUserControls.wucHelpList WucHLWarehouseCode;
        protected System.Web.UI.WebControls.CustomValidator cvWarehouseCode;
        protected System.Web.UI.WebControls.Label lblWarehouseDesignation;

        protected System.Web.UI.WebControls.Label lblPrint;
        protected System.Web.UI.WebControls.CheckBox cbPrint;

        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;

        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get { return "fileArticles"; }
        }


        /// <summary>
        /// Local Currency
        /// </summary>
        private Currency localCurrency;

        /* session variables */
        private ArticleCompositionList.cArticleComponents articleComponents;
        /// <summary>
        /// Component being edited; it stays null when adding or when the page operation ID matches
        /// no component, and ConfirmForm then creates it.
        /// </summary>
        private ArticleCompositionList.cArticleComponent articleComponent;


        protected override void OnInit(EventArgs e)
        {
            // Only the confirm button gets a server handler; cancel closes through the client
            // script that Page_Load assigns to it.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Without the session list there is nothing to edit, so the window is closed, and base
            // initialisation and the component load are skipped.
            if (Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] == null)
            {
                Window.Close();
                return;
            }

            base.OnInit(e);

            this.localCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            LoadArticleComponent();
        }

        private void LoadArticleComponent()
        {
            articleComponents = (ArticleCompositionList.cArticleComponents)Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION];

            if (this.PageOperationID != null)
            {
                // An ID that is not in the list leaves articleComponent null, so BindForm and
                // ConfirmForm treat the entry as new.
                ArticleCompositionList.cArticleComponent loadArticleComponent = articleComponents.GetFromID((int)PageOperationID);

                if (loadArticleComponent != null)
                    articleComponent = loadArticleComponent;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            this.wucHLArticleCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            this.WucHLWarehouseCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            // Limits the help list to regular and composition articles, the same two types
            // ConfirmForm accepts; a code typed by hand is checked again there.
            this.wucHLArticleCode.CustomQuery = string.Format("(ArticleType=={0} || ArticleType=={1})", (byte)eArticleType.Regular, (byte)eArticleType.Composition);

            // A change to the warehouse code calls GetWarehouseDesignationFromCode and shows the
            // result in lblWarehouseDesignation, with cvWarehouseCode passed along for validation.
            WebServiceCall.UpdateOnChange(ScriptManager1, this.txtWarehouseCode, this.lblWarehouseDesignation, "GetWarehouseDesignationFromCode", this.cvWarehouseCode, false);

            base.RegisterTextboxHelp(txtArticleCode, wucHLArticleCode);
            base.RegisterTextboxHelp(txtWarehouseCode, WucHLWarehouseCode);

            // On load
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Defaults for a new entry: quantity 1 on every axis and zero values; BindForm
                // overwrites them when a component was loaded.
                txtQuantity.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityX.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityY.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityZ.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));

                txtUnitaryValue.Text = 0.ToString(Global.GetValueStringFormat(this.localCurrency.ArticleDecimals));
                txtTotalValue.Text = 0.ToString(Global.GetValueStringFormat(this.localCurrency.ArticleDecimals));

                cbPrint.Checked = false;
                // ".*" accepts any text on the client, so quantity formats are checked on the
                // server by ValidateQuantities, which sets these validators to invalid.
                revQuantity.ValidationExpression = ".*";
                revQuantityX.ValidationExpression = ".*";
                revQuantityY.ValidationExpression = ".*";
                revQuantityZ.ValidationExpression = ".*";

                BindForm();
            }

            // The escape key runs the same close script as the cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Binds the form.
        /// </summary>
        private void BindForm()
        {            
            // In edit mode the article is fixed: the code is locked and its help list hidden, and
            // the unit list is rebuilt for that article. An unknown ID binds as a new entry.
            if (PageOperation == ePageOperation.Edit && articleComponent != null)
            {
                txtArticleCode.Text = articleComponent.Article.ArticleCode;
                txtArticleCode.Enabled = false;
                wucHLArticleCode.Visible = false;

                RefreshArticle();
                ddlUnit.Focus();
            }
            else
            {
                txtArticleCode.Focus();
            }

            // Runs whenever a component was loaded, so the stored quantities and print flag
            // replace the defaults set in Page_Load.
            if (articleComponent != null)
            {
                txtQuantity.Text = articleComponent.editingDocumentDetailComponent.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityX.Text = articleComponent.editingDocumentDetailComponent.QuantityX.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityY.Text = articleComponent.editingDocumentDetailComponent.QuantityY.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                txtQuantityZ.Text = articleComponent.editingDocumentDetailComponent.QuantityZ.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                cbPrint.Checked = articleComponent.editingDocumentDetailComponent.Print;

                // A null or zero code leaves the warehouse fields empty, and so does a code that
                // no warehouse has.
                if (articleComponent.WarehouseCode > 0)
                {
                    var Warehouse = CompanyDatabase.Warehouses.Where(w => (int)w.WarehouseCode == articleComponent.WarehouseCode);
                    if (Warehouse.Any())
                    {
                        txtWarehouseCode.Text = articleComponent.WarehouseCode.ToString();
                        lblWarehouseDesignation.Text = Warehouse.First().Designation;
                    }
                }
            }

            // Derives the values and shows either the single-quantity row or the X/Y/Z row; with
            // no article code on a new entry it changes nothing.
            updateValues();
        }


        /// <summary>
        /// Fills the designation and rebuilds the unit list for the article in the code box; the
        /// unit list must exist before updateValues reads the selected unit.
        /// </summary>
        private void RefreshArticle()
        {
            var selectedArticle = GetSelectedArticle();
            if (selectedArticle != null)
            {
                lblArticleDesignation.Text = selectedArticle.Designation;

                ddlUnit.Items.Clear();
                // Only units of the article's unit type are listed, ordered by code; an inactive
                // unit is kept only when it is the component's stored unit, so an edited component
                // can still show a unit that was deactivated later.
                foreach (var Unit in this.CompanyDatabase.Units.Where(un => un.UnitType == selectedArticle.UnitType).OrderBy(un => un.UnitCode))
                {
                    if (Unit.IsActive == true || (articleComponent != null && Unit.ID == articleComponent.editingDocumentDetailComponent.UnitID))
                        ddlUnit.Items.Add(new System.Web.UI.WebControls.ListItem(String.Format("{0} - {1}", Unit.UnitCode, Unit.Designation), Unit.ID.ToString()));
                }


                if (articleComponent!=null)
                {
                    // An edited component reselects its stored unit; a new one gets the default
                    // unit ID that BFUnit returns for the article's unit type.
                    Global.SetSafeDropdownValue(ref ddlUnit, articleComponent.editingDocumentDetailComponent.UnitID);
                }
                else
                    Global.SetSafeDropdownValue(ref ddlUnit, new BFUnit(CompanyDatabase).GetDefaultUnitID((eUnitType)selectedArticle.UnitType));
            }
        }

      
        /// <summary>
        /// Returns the first article whose code equals the text exactly, or null when the text is
        /// empty or no article matches.
        /// </summary>
        private DorneTia.Article GetSelectedArticle()
        {
            if (!String.IsNullOrEmpty(txtArticleCode.Text))
            {
                var selectedArticle = this.CompanyDatabase.Articles.Where(a => a.ArticleCode == txtArticleCode.Text);
                if (selectedArticle.Any())
                {
                    return selectedArticle.First();
                }
            }
            return null;
        }

        protected void txtArticleCode_TextChanged(object sender, EventArgs e)
        {
            // The unit list is rebuilt first because updateValues reads the unit selected in it.
            RefreshArticle();

            updateValues();
        }
        protected void ddlUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateValues();
        }
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            updateValues();
        }
        protected void txtQuantityXYZ_TextChanged(object sender, EventArgs e)
        {
            updateValues();
        }

        /// <summary>
        /// Parses the four quantity boxes. A box that fails IsValidDecimal keeps its default (1 for
        /// quantity and X, 0 for Y and Z) and sets its validator invalid. The result is the AND of
        /// the four validators' IsValid flags, so callers stop on false and never use those
        /// defaults.
        /// </summary>
        private bool ValidateQuantities(out double quantity, out double quantityX, out double quantityY, out double quantityZ)
        {
            quantity = 1;
            quantityX = 1;
            quantityY = 0;
            quantityZ = 0;

            if (WebUIBaseDefinitions.IsValidDecimal(txtQuantity.Text, true))
            {
                quantity = WebUIBaseDefinitions.ConvertToDouble(txtQuantity.Text);
            }
            else
            {
                revQuantity.IsValid = false;
            }

            if (WebUIBaseDefinitions.IsValidDecimal(txtQuantityX.Text, true))
            {
                quantityX = WebUIBaseDefinitions.ConvertToDouble(txtQuantityX.Text);
            }
            else
            {
                revQuantityX.IsValid = false;
            }

            if (WebUIBaseDefinitions.IsValidDecimal(txtQuantityY.Text, true))
            {
                quantityY = WebUIBaseDefinitions.ConvertToDouble(txtQuantityY.Text);
            }
            else
            {
                revQuantityY.IsValid = false;
            }

            if (WebUIBaseDefinitions.IsValidDecimal(txtQuantityZ.Text, true))
            {
                quantityZ = WebUIBaseDefinitions.ConvertToDouble(txtQuantityZ.Text);
            }
            else
            {
                revQuantityZ.IsValid = false;
            }

            return revQuantity.IsValid && revQuantityX.IsValid && revQuantityY.IsValid && revQuantityZ.IsValid;
        }

        /// <summary>
        /// Recalculates quantities and values from the article, unit and quantity boxes. Nothing
        /// happens when a quantity is invalid or no article matches the code. The unit decides
        /// whether the single quantity or the product of X, Y and Z is used. The unit's absolute
        /// value scales the chosen price.
        /// </summary>
        private void updateValues()
        {
            double quantity, quantityX, quantityY, quantityZ;

            if (!ValidateQuantities(out quantity, out quantityX, out quantityY, out quantityZ))
                return;

            var selectedArticle = GetSelectedArticle();
            if (selectedArticle != null)
            {
                #region calculate alternative unit values
                var unitValue = 1m;
                var useXYZQuantity = false;
                // An empty unit selection leaves the unit ID at 0, which matches no unit, so the
                // values are recalculated as for a plain unit of absolute value 1.
                var unit = this.CompanyDatabase.Units.Where(u => u.ID == WebUIBaseDefinitions.ConvertToInt(this.ddlUnit.SelectedValue));
                if (unit.Any())
                {
                    unitValue = (decimal)unit.First().AbsoluteValue;
                    useXYZQuantity = unit.First().UseXYZQuantity;
                }
                // Exactly one of the two quantity rows is shown, matching the unit's
                // UseXYZQuantity flag.
                this.TRQuantity.Visible = !useXYZQuantity;
                this.TRQuantityXYZ.Visible = useXYZQuantity;

                if (useXYZQuantity)
                {
                    // The quantity is the product of the three axes, for example X 2, Y 1.5 and Z
                    // 0.5 give 1.5.
                    quantity = quantityX * quantityY * quantityZ;
                }
                else
                {
                    // In single mode X mirrors the quantity and Y and Z become 1, so X*Y*Z still
                    // equals the quantity if the user switches to an XYZ unit.
                    quantityX = quantity;
                    quantityY = 1;
                    quantityZ = 1;
                }

                // The boxes are rewritten in the configured decimal format, and ConfirmForm later
                // stores these rewritten texts.
                this.txtQuantity.Text = quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityX.Text = quantityX.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityY.Text = quantityY.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityZ.Text = quantityZ.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                #endregion

                #region calculate value from net cost price
                var netCostPrice = 0m;
                // Only the price row with group "A" is read; an article without one gets values of
                // zero.
                var articlePrices = this.CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == selectedArticle.ID && ap.GroupPrice == "A").FirstOrDefault();
                if (articlePrices != null)
                {
                    // The composition's price type picks one price column; a type with no case
                    // here leaves the price at zero.
                    switch (articleComponents.ArticleCompositionPriceType)
                    {
                        case ePriceTypeOnComposition.SalesPrice1: netCostPrice = articlePrices.SalesPrice1WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice2: netCostPrice = articlePrices.SalesPrice2WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice3: netCostPrice = articlePrices.SalesPrice3WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice4: netCostPrice = articlePrices.SalesPrice4WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice5: netCostPrice = articlePrices.SalesPrice5WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice6: netCostPrice = articlePrices.SalesPrice6WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice7: netCostPrice = articlePrices.SalesPrice7WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice8: netCostPrice = articlePrices.SalesPrice8WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.SalesPrice9: netCostPrice = articlePrices.SalesPrice9WithoutTaxesFees; break;
                        case ePriceTypeOnComposition.AverageCostPrice: netCostPrice = articlePrices.AverageCostPrice; break;
                        case ePriceTypeOnComposition.AverageSalePrice: netCostPrice = articlePrices.AverageSalePrice; break;
                        case ePriceTypeOnComposition.GrossCostPrice:   netCostPrice = articlePrices.GrossCostPrice; break;
                        case ePriceTypeOnComposition.NetCostPrice:     netCostPrice = articlePrices.NetCostPrice; break;                        
                    }
                }

                // For example a price of 10, a unit absolute value of 12 and a quantity of 3 give
                // a unitary value of 120 and a total of 360.
                var unitaryValue = netCostPrice * unitValue;
                var totalValue = unitaryValue * (decimal)quantity;
                #endregion

                this.txtUnitaryValue.Text = unitaryValue.ToString(Global.GetValueStringFormat(this.localCurrency.ArticleDecimals));
                this.txtTotalValue.Text = totalValue.ToString(Global.GetValueStringFormat(this.localCurrency.ArticleDecimals));
            }
        }

        #region UI Events
        /// <summary>
        /// Confirm runs ConfirmForm and leaves the window open, Cancel closes the window, and any
        /// other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    return;
                case "Cancel":
                    break;
                default:
                    return;
            }

            Window.Close();
        }
        #endregion
        /// <summary>
        /// Each check sets a validator or shows a message and returns before anything is saved. The
        /// article must exist and must be regular or a composition. It must not be the main article
        /// or, when it is a composition, contain the main article. It must not already be in the
        /// list when adding. A unit must be selected, and a warehouse code, if given, must exist.
        /// </summary>
        private void ConfirmForm()
        {
            double quantity, quantityX, quantityY, quantityZ;

            // The out values are not used; the stored quantities are read from the text boxes at
            // the end.
            if (!ValidateQuantities(out quantity, out quantityX, out quantityY, out quantityZ))
                return;

            DorneTia.Article article = null;
            var customizedArticle = this.CompanyDatabase.Articles.Where(a => a.ArticleCode == txtArticleCode.Text);
            if (customizedArticle.Any())
            {
                article = customizedArticle.First();
            }

            if (article == null)
            {
                this.rfvArticleCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeError"), false);
                return;
            }

            if (article.ArticleType != (byte)eArticleType.Regular && article.ArticleType != (byte)eArticleType.Composition)
            {
                this.rfvArticleCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditIncorrectArticleType"), false);
                return;
            }

            var mainarticleid = 0;
            // The main article ID comes from the ArticleID query value; when that value is missing
            // or not an integer, the self and recursion checks are skipped.
            if (int.TryParse(Request.QueryString["ArticleID"], out mainarticleid))
            {
                if (article.ID == mainarticleid)
                {
                    this.rfvArticleCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeInvalid"), false);
                    return;
                }
                else if (article.ArticleType == (byte)eArticleType.Composition && IsArticleIDInArticleComposition(mainarticleid, article.ID))
                {
                    this.rfvArticleCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeInvalidRecursive"), false);
                    return;
                }
            }

            // Duplicates are rejected only when adding, as for an unknown ID in edit mode; in edit
            // mode the article code field is otherwise disabled, so the article cannot change.
            if (PageOperation != ePageOperation.Edit || articleComponent == null)
            {
                if (articleComponents.GetFromArticleID(article.ID) != null)
                {
                    this.rfvArticleCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditAlredyOnCompositionError"), false);
                    return;
                }
            }

            DorneTia.Unit unit = null;
            var customizedUnit = this.CompanyDatabase.Units.Where(u => u.ID == WebUIBaseDefinitions.ConvertToInt(this.ddlUnit.SelectedValue));
            if (customizedUnit.Any())
            {
                unit = customizedUnit.First();
            }
            else
            {
                // This covers an empty unit selection and a unit ID that no longer exists in the
                // database.
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditInvalidUnit"), false);
                return;
            }

            DorneTia.Warehouse warehouse = null;
            if (!String.IsNullOrEmpty(txtWarehouseCode.Text))
            {
                var warehosueCode = 0;
                // Non-numeric text leaves the code at 0, which is then looked up like any other
                // code.
                int.TryParse(txtWarehouseCode.Text, out warehosueCode);

                var customizedWarehouse = this.CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == warehosueCode);
                if (customizedWarehouse.Any())
                {
                    warehouse = customizedWarehouse.First();
                }
                else
                {
                    this.cvWarehouseCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditInvalidWarehouse"), false);
                    return;
                }
            }

            #region save document detail vale
            if (articleComponent == null)
            {
                // A new component starts with ID 0, takes the next sort order in the list and is
                // marked Inserted.
                articleComponent = new ArticleCompositionList.cArticleComponent(0);
                articleComponent.Article = article;
                articleComponent.editingDocumentDetailComponent.SortOrder = articleComponents.GetNextSortOrder();
                articleComponent.Status = eObjectStatus.Inserted;
            }
            else if (articleComponent.Status == eObjectStatus.Unchanged)
            {
                articleComponent.Status = eObjectStatus.Updated;
            }


            // The unit's ID, object, code, designation and absolute value are all copied, so the
            // component carries them without another lookup.
            articleComponent.editingDocumentDetailComponent.UnitID = unit.ID;
            articleComponent.Unit = unit;
            articleComponent.UnitCode = unit.UnitCode;
            articleComponent.UnitDesignation = unit.Designation;
            articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue = unit.AbsoluteValue;

            if (warehouse != null)
            {
                articleComponent.WarehouseID = warehouse.ID;
                articleComponent.WarehouseCode = (int)warehouse.WarehouseCode;
            }
            else
            {
                // An empty warehouse box clears any warehouse stored earlier.
                articleComponent.WarehouseID = null;
                articleComponent.WarehouseCode = null;
            }

            articleComponent.editingDocumentDetailComponent.Print = cbPrint.Checked;
            // Quantities come from the text boxes that updateValues rewrote, so in XYZ mode
            // Quantity holds the product of the three axes.
            articleComponent.editingDocumentDetailComponent.Quantity = WebUIBaseDefinitions.ConvertToDouble(txtQuantity.Text);
            articleComponent.editingDocumentDetailComponent.QuantityX = WebUIBaseDefinitions.ConvertToDouble(txtQuantityX.Text);
            articleComponent.editingDocumentDetailComponent.QuantityY = WebUIBaseDefinitions.ConvertToDouble(txtQuantityY.Text);
            articleComponent.editingDocumentDetailComponent.QuantityZ = WebUIBaseDefinitions.ConvertToDouble(txtQuantityZ.Text);
            #endregion

            // A component whose ID is 0 or below is appended to the list; one with a positive ID
            // was read from the list in LoadArticleComponent and was changed through that
            // reference.
            if (articleComponent.ID <= 0)
            {
                articleComponents.Add(articleComponent);
            }

            // Flags the session list so other code that reads it can tell it was edited.
            articleComponents.Changed = true;

            // Runs UpdatePanels() in the parent window, passing this window's ID.
            Window.ExecuteJavascript(Window.ParentID, "UpdatePanels();", Window.ID);
        }

        /// <summary>
        /// Walks the saved compositions of SelectedArticleID depth-first and returns true if
        /// MainArticleID appears anywhere below it. Only rows whose article is a
        /// composition are followed, so regular articles end the descent. An article already
        /// walked is not walked again, so a stored composition cycle that does not pass through
        /// MainArticleID ends the descent too.
        /// </summary>
        private bool IsArticleIDInArticleComposition(int MainArticleID, int SelectedArticleID, HashSet<int> WalkedArticleIDs = null)
        {
            // The top-level call creates the set of walked IDs, and recursive calls share it, so
            // each article is expanded at most once per search.
            WalkedArticleIDs = WalkedArticleIDs ?? new HashSet<int>();
            if (!WalkedArticleIDs.Add(SelectedArticleID))
            {
                return false;
            }
            // For example, with MainArticleID 5 and SelectedArticleID 7, a row of 7 whose
            // component is 9 recurses into 9. A row of 9 whose component is 5 then returns true,
            // provided both rows pass the type check.
            foreach (var articlecomposition in CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == SelectedArticleID))
            {
                if (articlecomposition.Article.ArticleType == (byte)eArticleType.Composition)
                {
                    if (articlecomposition.ArticleComponentID == MainArticleID)
                    {
                        return true;
                    }
                    else if (IsArticleIDInArticleComposition(MainArticleID, articlecomposition.ArticleComponentID, WalkedArticleIDs))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
