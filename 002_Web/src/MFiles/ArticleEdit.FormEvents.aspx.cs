/*
 * Handles the article edit page's reactions to user input. Changes to the article type,
 * serial-number control and label-reading dropdowns recompute which table rows, buttons, tabs and
 * stock-control options are shown, while toolbar commands open popup windows for related data.
 * Popups get their context partly from query strings, built from the current dropdown values plus
 * GetPageOperationURLParameters, and partly from Session entries seeded here before opening, such
 * as the composition editing snapshot or the stock analytics values. UpdateArticleTypeProperties
 * is the central refresh: it ends by rebuilding the tabs, which read the stock-control dropdown
 * that RefreshShouldDoStockControl fills. Remark history is rebound at pre-render so it reflects
 * whatever the postback handlers changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Web;
using Web.BusinessFunctions;
using Web.MTransactions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region Form Events

        /// <summary>
        /// Pre-render runs after the postback event handlers in the page lifecycle, so the remark
        /// history is bound from the state those handlers left behind, and this happens before the
        /// base page's pre-render.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            this.BindRemarkHistory();
            base.OnPreRender(e);
        }

        #endregion

        #region Edit Form Events

        /// <summary>
        /// Builds the main tab strip from license options, configuration and the current type and
        /// stock-control selections, then builds the POS sub-tab strip. Tabs appear in the order
        /// they are added, so General and Taxes always come first and Misc is followed only by the
        /// optional Bookstore tab. Because it reads ddlType and ddlShouldDoStockControl, it must
        /// run after both dropdowns hold their values for this request.
        /// </summary>
        private void RefreshTabs()
        {
            this.wucTabView1.multiview = this.MultiView1;
            List<WebUserControls.wucTabView.cTab> Tabs = new List<WebUserControls.wucTabView.cTab>();
            Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabGeneral", (int)eTab.General));
            Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabTaxes", (int)eTab.Taxes));
            
            // The Stocks tab needs stock accounting switched on in the general configuration and
            // the stock-existences-and-inventory license option. This check uses
            // AreLicenseOptionsAvailable, while the other checks use IsLicenseOptionAvailable.
            if(this.generalConfiguration.AccountStock && 
                this.CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory))
            {
                Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabStocks", (int)eTab.Stocks));
            }

            // The POS tab and, further down, the POS sub-tab strip depend on the same license
            // check.
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabPOS", (int)eTab.POS));
            }
            
            Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabRemarks", (int)eTab.Remarks));
            // The serial number tab needs the serial-numbers-and-batches license. It is left out
            // when stock control is BySerialNumber, the value that RefreshShouldDoStockControl
            // captions as control by batch. Convert.ToByte requires the stock-control dropdown to
            // hold a numeric selection at this point.
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches) && 
                Convert.ToByte(this.ddlShouldDoStockControl.SelectedValue) != (Byte)eShouldDoStockControl.BySerialNumber)
            {
                Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabSerialNumber", (int)eTab.SerialNumber));
            }
            if(this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels))
            {
                Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabIngredients", (int)eTab.Ingredients));
            }
            Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabMisc", (int)eTab.Misc));
            // The bookstore tab is shown only for Book and Regular articles.
            if (Convert.ToByte(this.ddlType.SelectedValue) == (Byte)eArticleType.Book || 
                Convert.ToByte(this.ddlType.SelectedValue) == (Byte)eArticleType.Regular)
            {
                Tabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabBookstore", (int)eTab.Bookstore));
            }

            this.wucTabView1.AddTabs(Tabs.ToArray());

            // The POS sub-tabs are built only under the same license that adds the POS tab, so
            // wucTabViewPOS is not configured here when that tab is absent.
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                this.wucTabViewPOS.multiview = this.MVPOS;
                List<WebUserControls.wucTabView.cTab> POSTabs = new List<WebUserControls.wucTabView.cTab>();
                POSTabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabPOSGeneral", (int)eTabPOS.General));

                // The extras, holds and descriptives sub-tab depends on isFBLicensed rather than
                // on a direct license query.
                if (this.isFBLicensed)
                {
                    POSTabs.Add(new WebUserControls.wucTabView.cTab("|ArticleTabPOSExtrasHoldsDescriptives", (int)eTabPOS.ExtrasHoldsDescriptives));
                }
                this.wucTabViewPOS.AddTabs(POSTabs.ToArray());
            }
        }

        /// <summary>
        /// Rebuilds the stock-control options from scratch on every call. No and Yes are always
        /// offered; the two serial-number variants are offered only for Regular and Composition
        /// articles under the serial-numbers-and-batches license. The current selection is captured
        /// before the list is cleared and restored afterwards. For example, if BySerialNumber2 is
        /// selected and the serial-number type is switched to Registration, that option is dropped,
        /// the restore fails and the selection falls back to Yes.
        /// </summary>
        private void RefreshShouldDoStockControl()
        {
            eArticleType articleType = (eArticleType)Convert.ToByte(this.ddlType.SelectedValue);
            bool shouldShowSerialNumberByBatch = false;
            bool shouldShowSerialNumberBySerialNumber = false;
            if (articleType == eArticleType.Regular || articleType == eArticleType.Composition)
            {
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                {
                    shouldShowSerialNumberByBatch = shouldShowSerialNumberBySerialNumber = true;
                }
            }
            // While no serial-number type is selected, both variants stay offered; the narrowing
            // below applies only to a real selection.
            if (shouldShowSerialNumberByBatch && this.ddlTypeOfSerialNumber.SelectedValue != "")
            {
                // By-batch control stays available only when the serial-number type is None; any
                // full-register or registration type removes it.
                shouldShowSerialNumberByBatch = Convert.ToByte(this.ddlTypeOfSerialNumber.SelectedValue) == (byte)eTypeOfControlOfSerialNumber.None;
            }

            if (shouldShowSerialNumberBySerialNumber && this.ddlTypeOfSerialNumber.SelectedValue != "")
            {
                // By-serial-number control stays available for every type except Registration.
                // Combined with the check above, None offers both variants, the two full-register
                // types offer only this one, and Registration offers neither.
                shouldShowSerialNumberBySerialNumber = Convert.ToByte(this.ddlTypeOfSerialNumber.SelectedValue) != (byte)eTypeOfControlOfSerialNumber.Registration;
            }

            eShouldDoStockControl shouldDoStockControl = eShouldDoStockControl.Yes;
            // SelectedIndex is -1 while the list is still empty, as on the first fill, so the
            // previous value then defaults to Yes.
            if (this.ddlShouldDoStockControl.SelectedIndex >= 0)
            {
                shouldDoStockControl = (eShouldDoStockControl)Convert.ToByte(this.ddlShouldDoStockControl.SelectedValue);
            }
            // Clearing and re-adding keeps the item order fixed, No, Yes, then the optional
            // variants, no matter what earlier calls produced.
            this.ddlShouldDoStockControl.Items.Clear();
            this.ddlShouldDoStockControl.Items.Add(new ListItem(Resource.GetString("ShouldDoStockControlNo"), ((byte)eShouldDoStockControl.No).ToString()));
            this.ddlShouldDoStockControl.Items.Add(new ListItem(Resource.GetString("ShouldDoStockControlYes"), ((byte)eShouldDoStockControl.Yes).ToString()));
            if (shouldShowSerialNumberByBatch)
            {
                // The BySerialNumber value carries the by-batch caption, while BySerialNumber2
                // carries the by-serial-number caption. Other code in this file compares against
                // the enum values, not the captions.
                this.ddlShouldDoStockControl.Items.Add(new ListItem(Resource.GetString("ShouldDoStockControlYesByBatch"), ((byte)eShouldDoStockControl.BySerialNumber).ToString()));
            }
            if (shouldShowSerialNumberBySerialNumber)
            {
                this.ddlShouldDoStockControl.Items.Add(new ListItem(Resource.GetString("ShouldDoStockControlYesBySerialNumber"), ((byte)eShouldDoStockControl.BySerialNumber2).ToString()));
            }
            // If restoring the previous value reports failure, for instance because that option
            // was not re-added, Yes is selected instead; Yes is always among the rebuilt items.
            if (!Global.SetSafeDropdownValue(ref this.ddlShouldDoStockControl, (byte)shouldDoStockControl))
            {
                Global.SetSafeDropdownValue(ref this.ddlShouldDoStockControl, (byte)eShouldDoStockControl.Yes);
            }
        }

        /// <summary>
        /// Delegates to UpdateArticleTypeProperties, which recomputes every type-dependent part of
        /// the form.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateArticleTypeProperties();
        }

        /// <summary>
        /// Recomputes all visibility that depends on the article type. Matrix articles get the
        /// configure and prices-group buttons and the group price row, and lose the return-article
        /// and scale and label rows. Composition gets the configure button. Only Regular gets the
        /// questions button and the return-type row. RefreshTabs reads the stock-control dropdown,
        /// and the label handler near the end recomputes the digit rows for the same type as the
        /// Matrix rows above it.
        /// </summary>
        private void UpdateArticleTypeProperties()
        {
            this.wucButtonTypeConfigure.Visible = (Convert.ToByte(this.ddlType.SelectedValue) == (Byte)eArticleType.Matrix) || (Convert.ToByte(this.ddlType.SelectedValue) == (Byte)eArticleType.Composition);
            eArticleType articleType = (eArticleType)Convert.ToByte(this.ddlType.SelectedValue);
            if (articleType == eArticleType.Regular || articleType == eArticleType.Composition)
            {
                // The batches button appears only for Regular and Composition articles whose stock
                // control is BySerialNumber, the by-batch option. The comparison is on the string
                // value, so an empty selection simply hides the button.
                this.wucButtonBatches.Visible = (this.ddlShouldDoStockControl.SelectedValue == ((byte)eShouldDoStockControl.BySerialNumber).ToString());
            }
            else
            {
                this.wucButtonBatches.Visible = false;
            }
            // Group pricing follows one test here: the button and its row are both shown only for
            // Matrix.
            this.wucButtonPricesGroup.Visible = Convert.ToByte(this.ddlType.SelectedValue) == (byte)eArticleType.Matrix;
            this.TRGroupPrice.Visible = Convert.ToByte(this.ddlType.SelectedValue) == (byte)eArticleType.Matrix;
            // When the group price row is hidden, the group price is forced back to "A", so a
            // non-Matrix article does not keep another price group.
            if (!this.TRGroupPrice.Visible)
            {
                this.ddlGroupPrice.SelectedValue = "A";
            }

            // The extra and hold sale price rows are changed only under the food-and-beverage
            // license; without it, their visibility is left unchanged here.
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
            {
                this.TRSalePriceExtra.Visible = Convert.ToByte(this.ddlType.SelectedValue) == Convert.ToByte(eArticleType.Regular) || Convert.ToByte(this.ddlType.SelectedValue) == Convert.ToByte(eArticleType.Composition);
                this.TRSalePriceHold.Visible = this.ddlType.SelectedValue == eArticleType.Regular.AsValuedString() || this.ddlType.SelectedValue == eArticleType.Composition.AsValuedString();
            }

            this.ShowStock();
            this.RefreshTabs();
            this.TRReturnArticle.Visible = (Convert.ToByte(this.ddlType.SelectedValue) != (byte)eArticleType.Matrix);
            this.TRPOSReadQuantityFromScaleHideIfMatrix.Visible = (Convert.ToByte(this.ddlType.SelectedValue) != (byte)eArticleType.Matrix);
            this.TRPOSReadLabelWithPriceQuantityHideIfMatrix.Visible = (Convert.ToByte(this.ddlType.SelectedValue) != (byte)eArticleType.Matrix);
            // The handler is called with null sender and arguments because it does not use them.
            // This recomputes the label digit rows, which also depend on the article type.
            this.ddlPOSReadLabelWithPriceQuantity_SelectedIndexChanged(null, null);
            this.wucButtonQuestions.Visible = Convert.ToByte(this.ddlType.SelectedValue) == (byte)eArticleType.Regular;

            this.TRIsReturnType.Visible = Convert.ToByte(this.ddlType.SelectedValue) == (byte)eArticleType.Regular;
        }

        protected void ddlUnitType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateAvalableUnits();
        }

        protected void ddlTypeOfSerialNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateSerialNumberProperties();
        }

        /// <summary>
        /// Shows the digits, prefix and counter rows according to the serial-number type.
        /// FullRegisterInternal shows all three, Registration shows only the digits row, and None
        /// and FullRegisterExternal show none. A value outside these four cases leaves the rows as
        /// they were. The stock-control options are rebuilt afterwards, because which serial-number
        /// variants are offered depends on this same selection.
        /// </summary>
        private void UpdateSerialNumberProperties()
        {
            switch ((eTypeOfControlOfSerialNumber)Convert.ToByte(this.ddlTypeOfSerialNumber.SelectedValue))
            {
                case eTypeOfControlOfSerialNumber.None:
                    this.TRSerialNumberDigits.Visible = false;
                    this.TRSerialNumberPrefix.Visible = false;
                    this.TRSerialNumberCounter.Visible = false;
                    break;
                case eTypeOfControlOfSerialNumber.FullRegisterInternal:
                    this.TRSerialNumberDigits.Visible = true;
                    this.TRSerialNumberPrefix.Visible = true;
                    this.TRSerialNumberCounter.Visible = true;
                    break;
                case eTypeOfControlOfSerialNumber.FullRegisterExternal:
                    this.TRSerialNumberDigits.Visible = false;
                    this.TRSerialNumberPrefix.Visible = false;
                    this.TRSerialNumberCounter.Visible = false;
                    break;
                case eTypeOfControlOfSerialNumber.Registration:
                    this.TRSerialNumberDigits.Visible = true;
                    this.TRSerialNumberPrefix.Visible = false;
                    this.TRSerialNumberCounter.Visible = false;
                    break;
            }

            this.RefreshShouldDoStockControl();
        }

        /// <summary>
        /// Turns the tax rows being edited into document-detail tax entries for one tax use. A row
        /// counts only if it is not marked deleted, its rate dropdown is enabled and its use
        /// dropdown matches taxUse. Its selected rate ID is then looked up in TaxFeeRates, and rows
        /// whose ID matches nothing are skipped. Output order follows the input list, and an empty
        /// or fully filtered input yields an empty list.
        /// </summary>
        private List<cEditingDocumentDetailTax> GetCurrentTaxFeeRateList(List<cEditingArticleTax> listEditingArticleTax, eTaxUse taxUse)
        {
            BFTax bfTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);

            List<cEditingDocumentDetailTax> currentTax = new List<cEditingDocumentDetailTax>();

            foreach (cEditingArticleTax editingTax in listEditingArticleTax)
            {
                if (!editingTax.Deleted && editingTax.ddlTaxFeeRate.Enabled && (taxUse == (eTaxUse)Convert.ToByte(editingTax.ddlTaxFeeUse.SelectedValue)))
                {
                    var taxList = this.CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == Convert.ToInt32(editingTax.ddlTaxFeeRate.SelectedValue));
                    if (taxList.Any())
                    {
                        TaxFeeRate tax = taxList.First();
                        // Each entry copies the rate's fixed amount and percentage plus its tax's
                        // type, apply order and taxable base settings. A missing EDI code type
                        // stays null instead of being cast.
                        cEditingDocumentDetailTax edt = new cEditingDocumentDetailTax()
                        {
                            TaxFeeID = tax.TaxFeeID,
                            Type = (eTaxFeeType)tax.TaxFee.Type,
                            IncludePreviousTaxesFees = tax.TaxFee.IncludePreviousTaxesFees,
                            TaxablePercentageOfPrice = tax.TaxFee.TaxablePercentageOfPrice,
                            ApplyOrder = tax.TaxFee.ApplyOrder,
                            FixedAmount = tax.FixedAmount,
                            Percentage = tax.Percentage,
                            TaxFeeRateEDICodeType = tax.EDICodeType != null ? (eTaxFeeRateEDICodeType)tax.EDICodeType : (eTaxFeeRateEDICodeType?)null
                        };
                        // The taxes applied on top of this tax are filled into the entry by
                        // reference, keyed by the tax ID rather than the rate ID.
                        bfTax.LoadTaxesOnTax(ref edt.TaxesOnTax, tax.TaxFeeID);
                        currentTax.Add(edt);
                    }
                }
            }

            return currentTax;
        }

        /// <summary>
        /// Refreshes the visibility of the digits number fields whether the associated control indicates it should be so
        /// </summary>
        protected void ddlPOSReadLabelWithPriceQuantity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label digit rows are hidden for Matrix articles and when the label option is
            // OnlyID.
            this.TRPOSRealLabelIntegerPartDigitsHideIfMatrix.Visible = Convert.ToByte(this.ddlType.SelectedValue) != (byte)eArticleType.Matrix && Convert.ToByte(this.ddlPOSReadLabelWithPriceQuantity.SelectedValue) != (byte)eArticlePOSReadLabelWithPriceQuantity.OnlyID;
            this.TRPOSReadLabelDecimalPartDigitsHideIfMatrix.Visible = Convert.ToByte(this.ddlType.SelectedValue) != (byte)eArticleType.Matrix && Convert.ToByte(this.ddlPOSReadLabelWithPriceQuantity.SelectedValue) != (byte)eArticlePOSReadLabelWithPriceQuantity.OnlyID;
        }

        #endregion Edit Form Events

        #region wucButtons Events
        /// <summary>
        /// Dispatches toolbar commands by name; unknown commands do nothing. Most cases call
        /// Window.Open with a localized title that includes the designation, a page URL and a fixed
        /// size. GetPageOperationURLParameters is given "&amp;" when the URL already has a query
        /// string and "?" when it starts one. Some cases put values into Session before opening the
        /// window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Declared here because the Descriptives case needs an out variable for int.TryParse.
            int familyCode;
            switch (command)
            {
                case "ArticleTypeConfigure":
                    {
                        // Only Matrix and Composition are handled; for any other type this command
                        // does nothing, which matches the configure button being visible only for
                        // those two types.
                        switch ((eArticleType)Convert.ToByte(this.ddlType.SelectedValue))
                        {
                            case eArticleType.Matrix:
                                {
                                    // When matrix group prices are already held in Session, the
                                    // window is not opened directly. A confirmation box is shown
                                    // instead, and only its OK response posts back through
                                    // LinkButtonAskForMatrix. The return keeps this request from
                                    // also opening the window.
                                    if (this.Session[ArticlePricesGroupList.SESSION_NAME_ARTICLEMATRIXGROUPPRICES] != null)
                                    {
                                        MessageBox.Show(this, "JSAskConfirmationForMatrixEditMessageBox", "", Resource.GetString("ArticleEditPriceGroupChanges"), "", MessageBox.eButtons.OKCancel, MessageBox.eIcon.Question,
                                            false, new List<MessageBox.cResponseAction>() {
                                                new MessageBox.cResponseAction(MessageBox.eButton.OK, this.LinkButtonAskForMatrix) }, false, true, 0, 0);
                                        return;
                                    }
                                    this.OpenMatrixWindow();
                                }
                                break;

                            case eArticleType.Composition:
                                {
                                    // The temporary composition entry is removed from Session
                                    // before the composition window is opened.
                                    this.Session.Remove(ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION);
                                    // Prices come from the local currency's entry in dicPrices,
                                    // under price group "A". When either the currency or the group
                                    // is missing, basePrice stays null and every sale price in the
                                    // snapshot becomes zero.
                                    if (!this.dicPrices.TryGetValue(this.generalConfiguration.LocalCurrencyID, out Dictionary<string, BFArticle.cArticlePrice> dicPricesLocalCurrency))
                                    {
                                        dicPricesLocalCurrency = new Dictionary<string, BFArticle.cArticlePrice>();
                                    }

                                    dicPricesLocalCurrency.TryGetValue("A", out BFArticle.cArticlePrice basePrice);
                                    // The snapshot holds the code, the designation, the nine sale
                                    // prices and the extra and hold prices, all without taxes. It
                                    // is stored under SESSION_NAME_ARTICLE_EDITING_CONTENT before
                                    // the composition list window opens.
                                    this.Session[SESSION_NAME_ARTICLE_EDITING_CONTENT] = new cEditingArticle()
                                    {
                                        Code = this.txtCode.Text,
                                        Designation = this.txtDesignation.Text,
                                        SalesPrice1WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice1WithoutTaxesFees : decimal.Zero,
                                        SalesPrice2WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice2WithoutTaxesFees : decimal.Zero,
                                        SalesPrice3WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice3WithoutTaxesFees : decimal.Zero,
                                        SalesPrice4WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice4WithoutTaxesFees : decimal.Zero,
                                        SalesPrice5WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice5WithoutTaxesFees : decimal.Zero,
                                        SalesPrice6WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice6WithoutTaxesFees : decimal.Zero,
                                        SalesPrice7WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice7WithoutTaxesFees : decimal.Zero,
                                        SalesPrice8WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice8WithoutTaxesFees : decimal.Zero,
                                        SalesPrice9WithoutTaxesFees = basePrice != null ? basePrice.SalesPrice9WithoutTaxesFees : decimal.Zero,
                                        SalesPriceExtraWithoutTaxesFees = basePrice != null ? basePrice.SalesPriceExtraWithoutTaxesFees : decimal.Zero,
                                        SalesPriceHoldWithoutTaxesFees = basePrice != null ? basePrice.SalesPriceHoldWithoutTaxesFees : decimal.Zero
                                    };

                                    // Width is fixed at 940, while the height comes from
                                    // ArticleCompositionList.GetWindowHeight for the terminal's
                                    // visual interface and the configuration.
                                    this.Window.Open("ArticleConfigureComposition",
                                        String.Format(Resource.GetString("ArticleCompositionList"), this.txtDesignation.Text),
                                        String.Format("{0}{1}?ArticleDesignation={2}&UnitType={3}{4}", this.CurrentSession.Path.HTTP.MFiles, "ArticleCompositionList.aspx", Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.ddlUnitType.SelectedValue, this.GetPageOperationURLParameters("&")),
                                        940, ArticleCompositionList.GetWindowHeight(this.CurrentSession.TerminalConfiguration.VisualInterface, this.generalConfiguration),
                                        WebUserControls.cWindow.DefaultProperties);
                                }
                                break;
                        }
                        break;
                    }

                case "Values":
                    {
                        // The values window is 370 wide under the suppliers license and 300
                        // otherwise, and it passes the sell unit as the view unit.
                        this.Window.Open("ArticleValues",
                            String.Format(Resource.GetString("ArticleValuesEditTitle"), this.txtDesignation.Text),
                            String.Format("{0}{1}?UnitTypeID={2}&ViewUnitID={3}{4}", this.CurrentSession.Path.HTTP.MFiles, "ArticleValuesEdit.aspx", this.ddlUnitType.SelectedValue, this.ddlSellUnit.SelectedValue, this.GetPageOperationURLParameters("&")),
                            this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers) ? 370 : 300,
                            200, WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    }
                    break;

                case "Suppliers":
                    {
                        // Suppliers and Customers open the same ArticleEntityList page, told apart
                        // by ArticleEntityType. Suppliers pass the purchase unit, while customers
                        // pass the sell unit.
                        this.Window.Open("ArticleSuppliers",
                            String.Format(Resource.GetString("ArticleSuppliersList"), this.txtDesignation.Text),
                            String.Format("{0}{1}?ArticleDesignation={2}&ArticleType={3}&UnitTypeID={4}&UnitID={5}&ArticleEntityType={6}{7}", this.CurrentSession.Path.HTTP.MFiles, "ArticleEntityList.aspx", Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.ddlType.SelectedValue, this.ddlUnitType.SelectedValue, this.ddlPurchaseUnit.SelectedValue, ((Byte)eArticleEntityType.Supplier).ToString(), this.GetPageOperationURLParameters("&")),
                            920, 370, WebUserControls.cWindow.DefaultProperties);
                    }
                    break;

                case "Customers":
                    {
                        // The customers window is 600 wide instead of the 920 used for suppliers.
                        this.Window.Open("ArticleCustomers",
                            String.Format(Resource.GetString("ArticleCustomersList"), this.txtDesignation.Text),
                            String.Format("{0}{1}?ArticleDesignation={2}&ArticleType={3}&UnitTypeID={4}&UnitID={5}&ArticleEntityType={6}{7}", this.CurrentSession.Path.HTTP.MFiles, "ArticleEntityList.aspx", Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.ddlType.SelectedValue, this.ddlUnitType.SelectedValue, this.ddlSellUnit.SelectedValue, ((Byte)eArticleEntityType.Customer).ToString(), this.GetPageOperationURLParameters("&")),
                            600, 370, WebUserControls.cWindow.DefaultProperties);
                    }
                    break;

                case "Batches":
                    {
                        this.Window.Open("ArticleBatches",
                            String.Format(Resource.GetString("ArticleBatchesList"), this.txtDesignation.Text),
                            String.Format("{0}{1}?ArticleDesignation={2}{3}", this.CurrentSession.Path.HTTP.MFiles, "ArticleBatchesList.aspx", Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.GetPageOperationURLParameters("&")),
                            650, 410, WebUserControls.cWindow.DefaultProperties);
                    }
                    break;

                case "PricesGroup":
                    // Like the matrix editor, the prices-group page gets only the page-operation
                    // parameters, with no separator argument.
                    this.Window.Open("ArticlePricesGroup",
                        String.Format(Resource.GetString("ArticlePricesGroupList"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticlePricesGroupList.aspx", this.GetPageOperationURLParameters()),
                        920, 420,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "ScaleInfo":
                    this.Window.Open("ArticleScaleInfo",
                        String.Format(Resource.GetString("ArticleScaleInfoTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}?UnitTypeID={2}{3}", this.CurrentSession.Path.HTTP.MFiles, "ArticleScaleInfo.aspx", this.ddlUnitType.SelectedValue, this.GetPageOperationURLParameters("&")),
                        310, 300,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "DetailedStock":
                    this.Window.Open("ArticleStockDetailed",
                        String.Format(Resource.GetString("ArticleStockDetailedTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}?UnitTypeID={2}&StockUnitID={3}&StockViewUnitID={4}{5}", this.CurrentSession.Path.HTTP.MFiles, "ArticleStockDetailed.aspx", this.ddlUnitType.SelectedValue, this.ddlStockUnit.SelectedValue, this.ddlStockViewUnit.SelectedValue, this.GetPageOperationURLParameters("&")),
                        920, 430,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "AnalyticsInformation":
                    // The analytics values are seeded from the loaded article only when Session
                    // holds none, so values already in Session are kept rather than overwritten.
                    if (this.Session["cStockAnalyticsInfo"] == null)
                    {
                        this.Session["cStockAnalyticsInfo"] = new ArticleStockAnalyticsInformation.cStockAnalyticsInfo()
                        {
                            StockSupplyPeriod = article.StockSupplyPeriod,
                            StockSafetyMargin = article.StockSafetyMargin,
                        };
                    }

                    this.Window.Open("ArticleStockAnalyticsInformation",
                        String.Format(Resource.GetString("ArticleStockAnalyticsInformationTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleStockAnalyticsInformation.aspx", this.GetPageOperationURLParameters("?")),
                        350, 150,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "BookstoreEducationSchool":
                    this.Window.Open("ArticleBookstoreEducationSchool",
                        string.Format(Resource.GetString("ArticleBookstoreEducationSchoolTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleBookstoreEducationSchoolList.aspx", this.GetPageOperationURLParameters("?")),
                        700, 330,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Comissions":
                    this.Window.Open("ArticleComissions",
                        string.Format(Resource.GetString("ArticleComissionsTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleComissionsEdit.aspx", this.GetPageOperationURLParameters("?")),
                        430, 260,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Descriptives":
                    int? familyID = null;
                    // A family code that does not parse leaves familyID null, and the URL then
                    // carries 0.
                    if (int.TryParse(this.txtFamilyCode.Text, out familyCode))
                    {
                        familyID = this.CompanyDatabase.Families.Where(f => f.FamilyCode == familyCode).Select(f => f.ID).SingleOrDefault();
                    }

                    this.Window.Open("ArticleDescriptiveSelection",
                        string.Format(Resource.GetString("ArticleDescriptiveSelectionTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}?familyID={2}{3}", this.CurrentSession.Path.HTTP.MFiles, "DescriptiveSelection.aspx", familyID ?? 0, this.GetPageOperationURLParameters("&")),
                        650, 370,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "ExtrasAndHolds":
                    this.Window.Open("ArticleExtrasAndHoldsSelection",
                        string.Format(Resource.GetString("ArticleExtrasAndHoldsSelectionTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleExtrasAndHoldsSelection.aspx", this.GetPageOperationURLParameters("?")),
                        720, 430,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Idioms":
                    this.Window.Open("ArticleIdioms",
                        string.Format(Resource.GetString("ArticleIdiomsTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleIdiomsEdit.aspx", this.GetPageOperationURLParameters("?")),
                        720, 300,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Questions":
                    this.Window.Open("ArticleQuestions",
                        string.Format(Resource.GetString("ArticleQuestionsTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleQuestions.aspx", this.GetPageOperationURLParameters("?")),
                        650, 330,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Allergenics":
                    this.Window.Open("ArticleAllergenics",
                        string.Format(Resource.GetString("ArticleAllergenicsTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleAllergenics.aspx", this.GetPageOperationURLParameters("?")),
                        650, 330,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "History":
                    // Height grows with the number of visible sale prices: 180 plus 20 for each,
                    // plus 40 under the food-and-beverage license. With 3 visible prices that is
                    // 240, or 280 with that license.
                    int heightHistory = 180;
                    heightHistory += (this.generalConfiguration.VisibleSalePrices * 20);
                    if(this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                    {
                        heightHistory += 40;
                    }
                    this.Window.Open("ArticleHistory",
                        string.Format(Resource.GetString("ArticleHistoryTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleHistoryShow.aspx", this.GetPageOperationURLParameters("?")),
                        650, heightHistory,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "TaxesInformative":
                    this.Window.Open("TaxesInformative",
                        string.Format(Resource.GetString("ArticleTaxesInformativeTitle"), this.txtDesignation.Text),
                        String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleTaxesInformative.aspx", this.GetPageOperationURLParameters("?")),
                        650, 330,
                        WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
                    break;

                case "Confirm":
                    // Confirmation goes ahead only when HasValidTaxes returns true; otherwise this
                    // command does nothing further here.
                    if (this.HasValidTaxes())
                    {
                        this.ConfirmForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the matrix window that the ArticleTypeConfigure command held back while it asked
        /// for confirmation.
        /// </summary>
        protected void LinkButtonAskForMatrix_Click(object sender, EventArgs e)
        {
            this.OpenMatrixWindow();
        }

        /// <summary>
        /// Opens the matrix editor as a draggable modal. Its URL has no query string of its own, so
        /// GetPageOperationURLParameters is called without a separator argument.
        /// </summary>
        private void OpenMatrixWindow()
        {
            this.Window.Open("ArticleConfigureMatrix",
                String.Format(Resource.GetString("ArticleMatrixEdit"), this.txtDesignation.Text),
                String.Format("{0}{1}{2}", this.CurrentSession.Path.HTTP.MFiles, "ArticleMatrixEdit.aspx", this.GetPageOperationURLParameters()),
                600, 370, WebUserControls.cWindow.DefaultPropertiesModal | WebUserControls.cWindow.eWindowProperties.Draggable);
        }

        #endregion wucButtons Events

        

        /// <summary>
        /// Replaces the cost prices with the price computed by the composition list, scaled to the
        /// purchase unit. The form is first switched to the local currency through the same handler
        /// a user change would fire, and afterwards switched back to the original currency. For
        /// example, a composition price of 2.50 with a purchase unit whose AbsoluteValue is 12
        /// gives a cost of 30.00.
        /// </summary>
        protected void lnkUpdateCompositionPrice_Click(object sender, EventArgs e)
        {
            //Em primeiro lugar, passa para a moeda local, se a selecionada for outra
            int currentCurrencyID = Convert.ToInt32(this.ddlCurrency.SelectedValue);
            decimal purchaseUnitConversion;
            DorneTia.Unit purchaseUnit;
            if (currentCurrencyID != this.localCurrency.ID)
            {
                this.ddlCurrency.SelectedValue = this.localCurrency.ID.ToString();
                this.ddlCurrency_SelectedIndexChanged(null, null);
            }

            purchaseUnitConversion = decimal.One;

            purchaseUnit = this.CompanyDatabase.Units.First(u => u.ID == Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));

            if (purchaseUnit != null)
            {
                purchaseUnitConversion = (decimal)purchaseUnit.AbsoluteValue;
            }

            // The composition price is read from Session as text and parsed with ConvertToDecimal
            // before it is multiplied by the unit factor.
            decimal newCostPrice = WebUIBaseDefinitions.ConvertToDecimal(this.Session[ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION_NEWPRICE].ToString()) * purchaseUnitConversion;
            // Gross and net cost both receive the same value. The second argument is true only
            // when CompositionUpdateProductPricesType is CostAndSalePrices.
            this.UpdateGrossCostPrice(newCostPrice, generalConfiguration.CompositionUpdateProductPricesType == (byte)eCompositionUpdateProductPricesType.CostAndSalePrices);
            this.UpdateNetCostPrice(newCostPrice, generalConfiguration.CompositionUpdateProductPricesType == (byte)eCompositionUpdateProductPricesType.CostAndSalePrices);

            // Restoring uses the ID captured before the switch, so the original currency comes
            // back even though the dropdown now shows the local one.
            if (currentCurrencyID != this.localCurrency.ID)
            {
                this.ddlCurrency.SelectedValue = currentCurrencyID.ToString();
                this.ddlCurrency_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Rebuilds the list of barcodes offered for labels from the article's current barcode
        /// rows, while keeping the user's selection. Value "0" stands for using the article code
        /// itself. Each barcode with text is listed in trimmed upper case under its ID.
        /// </summary>
        private void RefreshLabelsArticleBarCodeList()
        {
            // The selection is read before Clear, which would otherwise lose it.
            string selectedValue = this.ddlLabelsArticleBarCode.SelectedValue;
            this.ddlLabelsArticleBarCode.Items.Clear();
            this.ddlLabelsArticleBarCode.Items.Add(new ListItem(Resource.GetString("ArticleLabelsArticleBarCodeUseArticleCode"), "0"));
            foreach (cArticleBarCode articleBarCode in ArticleBarCodes.List.Values)
            {
                if (articleBarCode.codeTextBox.Text.Length > 0)
                {
                    this.ddlLabelsArticleBarCode.Items.Add(new ListItem(articleBarCode.codeTextBox.Text.Trim().ToUpper(), articleBarCode.ID.ToString()));
                }
            }
            Global.SetSafeDropdownValue(ref this.ddlLabelsArticleBarCode, selectedValue);
        }

        protected void txtPOSButtonTextColor_TextChanged(object sender, EventArgs e)
        {
            // The color picker is synced first, so it receives the text as typed.
            this.wucCPPOSButtonTextColor.ColorCode = this.txtPOSButtonTextColor.Text;
            if (this.txtPOSButtonTextColor.Text.Length > 0)
            {
                this.lblPOSButtonExampleText.ForeColor = Global.GetColorFromHexRGB(this.txtPOSButtonTextColor.Text);
                // The text box is rewritten as six upper-case hex digits from the parsed color,
                // regardless of how it was typed. For example, a color parsed as red 255, green
                // 128 and blue 0 is shown as FF8000.
                this.txtPOSButtonTextColor.Text = this.lblPOSButtonExampleText.ForeColor.R.ToString("X2") + this.lblPOSButtonExampleText.ForeColor.G.ToString("X2") + this.lblPOSButtonExampleText.ForeColor.B.ToString("X2");
            }
            else
            {
                // An empty entry resets the sample text to Color.Empty, which leaves no explicit
                // fore color set.
                this.lblPOSButtonExampleText.ForeColor = System.Drawing.Color.Empty;
            }
        }
    }
}
