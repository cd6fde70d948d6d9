/*
 * Copies an article entity held in the page's shared fields (article, PageOperation,
 * CompanyDatabase) into the edit form's controls, and reacts to a few field edits. BindForm fills
 * the controls in a fixed order: family levels as a cascade, then taxes, the currency, price group
 * and unit dropdowns, then ShowPrices, which reads those dropdowns, and finally the school rows.
 * ShowPrices scales the prices returned by GetArticlePrice by the selected purchase and sell
 * units, formats them with the selected currency's decimals and records the currency and group in
 * session. The text-changed handlers normalise the colour and code input, and they flag a clashing
 * code through the code validator.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        /// <summary>
        /// Passes the raw text to the colour picker first, then parses it into the preview label's
        /// back colour and rewrites the box from that parsed colour, so the box always shows what
        /// the preview shows; an empty box clears the preview to Color.Empty instead of parsing.
        /// </summary>
        protected void txtPOSButtonBackgroundColor_TextChanged(object sender, EventArgs e)
        {
            wucCPPOSButtonBackgroundColor.ColorCode = txtPOSButtonBackgroundColor.Text;
            if (txtPOSButtonBackgroundColor.Text.Length > 0)
            {
                lblPOSButtonExampleText.BackColor = Global.GetColorFromHexRGB(txtPOSButtonBackgroundColor.Text);
                // "X2" gives two upper-case hex digits per channel, so R=10, G=200, B=0 becomes
                // "0AC800"; alpha is not written back, leaving a six-digit RGB code.
                txtPOSButtonBackgroundColor.Text = lblPOSButtonExampleText.BackColor.R.ToString("X2") + lblPOSButtonExampleText.BackColor.G.ToString("X2") + lblPOSButtonExampleText.BackColor.B.ToString("X2");
            }
            else
            {
                lblPOSButtonExampleText.BackColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Normalises the typed code and then checks whether it is already taken. For Cape Verde
        /// every space is removed ("AB 12 " becomes "AB12"); elsewhere only the ends are trimmed
        /// ("AB 12 " becomes "AB 12"). The code is written back to the box before the check, so the
        /// lookup and anything reading txtCode later both use the normalised value.
        /// </summary>
        protected void txtCode_TextChanged(object sender, EventArgs e)
        {
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                txtCode.Text = txtCode.Text.RemoveAllSpaces();
            }
            else
            {
                txtCode.Text = txtCode.Text.Trim();
            }
            // CodeInUse reports where the code is used and returns the clashing article or
            // descriptive through out parameters. The local 'article' shadows the page's article
            // field for the rest of this method, so below it means the other article that owns the
            // code, not the one being edited.
            Web.BusinessFunctions.BFArticle.eCodeInUseResult result = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration).CodeInUse(txtCode.Text, out DorneTia.Article article, out DorneTia.Descriptive descriptive);
            // Any result other than OK refocuses the code box and marks rfvCode invalid, so the
            // page fails validation. Only three results have their own warning, so any other
            // non-OK value blocks the page without a message.
            if (result != Web.BusinessFunctions.BFArticle.eCodeInUseResult.OK)
            {
                if (result == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByArticle)
                {
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleWarningCodeInUseInAnotherArticle"));
                }
                if (result == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByArticleExtraCode)
                {
                    // Here the code matches another article's extra code, so the message names
                    // that article's main code.
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ArticleWarningCodeInUseInAnotherArticleAsBarCode", article.ArticleCode));
                }
                if (result == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByDescriptive)
                {
                    // Here the clash is with a descriptive, so the message shows its designation
                    // instead of an article code.
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ArticleWarningCodeInUseByADescriptive", descriptive.Designation));
                }
                txtCode.Focus();
                rfvCode.IsValid = false;
            }
        }

        /// <summary>
        /// Rebuilds the label bar code dropdown whenever a bar code box changes, so its choices
        /// follow the current entries.
        /// </summary>
        protected void ArticleBarCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            RefreshLabelsArticleBarCodeList();
        }

        /// <summary>
        /// Fills every control from the page's article field. Dropdowns that later steps read (unit
        /// type, currency, price group, purchase and sell units, bar code list) are set before the
        /// steps that depend on them. A different order would format prices or select items against
        /// stale or empty lists.
        /// </summary>
        private void BindForm()
        {
            // In Update the code cannot be changed. The designation stays editable unless the
            // country uses SAF-T and the article already appears in documents; UsedInDocuments !=
            // true treats null as not used. Focus goes to the first editable box.
            if(PageOperation == WebUIBaseDefinitions.ePageOperation.Update)
            {
                txtCode.Text = article.ArticleCode;
                txtCode.Enabled = false;
                txtDesignation.Enabled = !CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || article.UsedInDocuments != true;
                if (txtDesignation.Enabled)
                {
                    txtDesignation.Focus();
                }
                else
                {
                    ddlType.Focus();
                }
            }
            else
            {
                // Outside Update, the code box is filled only from a defaultCode query value on
                // Insert; otherwise it keeps whatever it already holds. A query value longer than
                // 21 characters is cut, e.g. a 25-character value keeps its first 21.
                if(PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    if (txtCode.Text.Length > 21)
                    {
                        txtCode.Text = txtCode.Text.Substring(0, 21);
                    }
                }

                txtCode.Focus();
            }
            txtDesignation.Text = article.Designation;
            Global.SetSafeDropdownValue(ref ddlType, (int)article.ArticleType);
            Global.SetSafeDropdownValue(ref ddlUnitType, (int)article.UnitType);
            // Calls the unit type handler directly with null sender and args, so whatever it
            // derives from the unit type is applied as if the user had picked it; the handler must
            // therefore not use its arguments.
            ddlUnitType_SelectedIndexChanged(null, null);
            cbIsActive.Checked = article.IsActive;
            // Each family level is bound only when its parent level exists. Each Changed…Filter
            // call runs after that level's code and designation are set and before the next level
            // is filled.
            if (article.Family != null)
            {
                txtFamilyCode.Text = article.Family.FamilyCode.ToString();
                lblFamilyDesignation.Text = article.Family.Designation;
                ChangedFamilyFilter();
                if (article.SubFamily != null)
                {
                    txtSubFamilyCode.Text = article.SubFamily.Code.ToString();
                    lblSubFamilyDesignation.Text = article.SubFamily.Designation;
                    ChangedSubFamilyFilter();
                    if (article.SubSubFamily != null)
                    {
                        txtSubSubFamilyCode.Text = article.SubSubFamily.Code.ToString();
                        lblSubSubFamilyDesignation.Text = article.SubSubFamily.Designation;
                        ChangedSubSubFamilyFilter();
                        if (article.SubSubSubFamily != null)
                        {
                            txtSubSubSubFamilyCode.Text = article.SubSubSubFamily.Code.ToString();
                            lblSubSubSubFamilyDesignation.Text = article.SubSubSubFamily.Designation;
                            ChangedSubSubSubFamilyFilter();
                        }
                    }
                }
            }
            // Binds the article's taxes and then appends empty rows to the purchase and sell tax
            // lists. The lists go by ref together with the link that refreshes each list.
            BindArticleTaxes();
            AddEmptyTaxes("Purchase", ref EditingArticlePurchaseTaxList, lbRefreshPurchaseTaxList);
            AddEmptyTaxes("Sell", ref EditingArticleSellTaxList, lbRefreshSaleTaxList);
            // The currency is forced to the local currency and the price group to "A" before
            // ShowPrices reads both, so the first view always shows local prices for group A.
            Global.SetSafeDropdownValue(ref ddlCurrency, localCurrency.ID);
            Global.SetSafeDropdownValue(ref ddlGroupPrice, "A");
            // The purchase and sell units must be selected here because ShowPrices reads them to
            // scale the cost and sales prices.
            Global.SetSafeDropdownValue(ref ddlPurchaseUnit, article.PurchaseUnitID);
            Global.SetSafeDropdownValue(ref ddlSellUnit, article.SellUnitID);
            // All percentage boxes share one format from Global, so margins and discounts display
            // consistently.
            txtProfitMarginPercentage1.Text = article.ProfitMarginPercentage1.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage2.Text = article.ProfitMarginPercentage2.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage3.Text = article.ProfitMarginPercentage3.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage4.Text = article.ProfitMarginPercentage4.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage5.Text = article.ProfitMarginPercentage5.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage6.Text = article.ProfitMarginPercentage6.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage7.Text = article.ProfitMarginPercentage7.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage8.Text = article.ProfitMarginPercentage8.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage9.Text = article.ProfitMarginPercentage9.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageExtra.Text = article.ProfitMarginPercentageExtra.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageHold.Text = article.ProfitMarginPercentageHold.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage1.Text = article.MaximumDiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage2.Text = article.MaximumDiscountPercentage2.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage3.Text = article.MaximumDiscountPercentage3.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage4.Text = article.MaximumDiscountPercentage4.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage5.Text = article.MaximumDiscountPercentage5.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage6.Text = article.MaximumDiscountPercentage6.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage7.Text = article.MaximumDiscountPercentage7.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage8.Text = article.MaximumDiscountPercentage8.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage9.Text = article.MaximumDiscountPercentage9.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentageExtra.Text = article.MaximumDiscountPercentageExtra.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentageHold.Text = article.MaximumDiscountPercentageHold.ToString(Global.GetPercentageStringFormat());
            // ShowPrices writes the sales price boxes first; each CheckProfitFromChangedSalesPrice
            // call then derives its real margin label from the box ShowPrices just filled, so the
            // two steps must stay in this order.
            ShowPrices();
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice1WithoutTaxesFees, ref lblRealProfitMarginPercentage1);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice2WithoutTaxesFees, ref lblRealProfitMarginPercentage2);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice3WithoutTaxesFees, ref lblRealProfitMarginPercentage3);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice4WithoutTaxesFees, ref lblRealProfitMarginPercentage4);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice5WithoutTaxesFees, ref lblRealProfitMarginPercentage5);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice6WithoutTaxesFees, ref lblRealProfitMarginPercentage6);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice7WithoutTaxesFees, ref lblRealProfitMarginPercentage7);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice8WithoutTaxesFees, ref lblRealProfitMarginPercentage8);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice9WithoutTaxesFees, ref lblRealProfitMarginPercentage9);
            CheckProfitFromChangedSalesPrice(ref txtSalesPriceExtraWithoutTaxesFees, ref lblRealProfitMarginPercentageExtra);
            CheckProfitFromChangedSalesPrice(ref txtSalesPriceHoldWithoutTaxesFees, ref lblRealProfitMarginPercentageHold);
            Global.SetSafeDropdownValue(ref ddlShouldDoStockControl, (int)article.ShouldDoStockControl);
            cbTransactionatelWithNegativeStock.Checked = article.TransactionatelWithNegativeStock;
            Global.SetSafeDropdownValue(ref ddlStockUnit, article.StockUnitID);
            // Both stock dropdowns are set from StockUnitID, so the view unit starts equal to the
            // stock unit.
            Global.SetSafeDropdownValue(ref ddlStockViewUnit, article.StockUnitID);
            txtShortDesignation.Text = article.ShortDesignation;
            chkPOSAskArticlePrice.Checked = article.POSAskArticlePrice;
            chkPOSReadLabelHasCheckDigit.Checked = article.POSReadLabelHasCheckDigit;
            chkPOSReadQuantityFromScale.Checked = article.POSReadQuantityFromScale;
            Global.SetSafeDropdownValue(ref ddlPOSReadLabelWithPriceQuantity, (int)article.POSReadLabelWithPriceQuantity);
            txtPOSRealLabelIntegerPartDigits.Text = article.POSRealLabelIntegerPartDigits.ToString();
            txtPOSReadLabelDecimalPartDigits.Text = article.POSReadLabelDecimalPartDigits.ToString();
            txtPOSButtonTextColor.Text = article.POSButtonTextColor;
            txtPOSButtonBackgroundColor.Text = article.POSButtonBackgroundColor;
            Global.SetSafeDropdownValue(ref ddlPOSShowStock, (int)article.POSShowStock);
            cbExcludeFromTipCalculation.Checked = article.ExcludeFromTipCalculation;
            txtMinimumOfDescriptives.Text = article.MinimumOfDescriptives.ToString();
            txtMaximumOfDescriptives.Text = article.MaximumOfDescriptives.ToString();
            txtMinimumOfExtras.Text = article.MinimumOfExtras.ToString();
            txtMaximumOfExtras.Text = article.MaximumOfExtras.ToString();
            txtMinimumOfHolds.Text = article.MinimumOfHolds.ToString();
            txtMaximumOfHolds.Text = article.MaximumOfHolds.ToString();
            cbAskForDescriptives.Checked = article.AskForDescriptives;
            cbAskForExtras.Checked = article.AskForExtras;
            cbAskForHolds.Checked = article.AskForHolds;
            cbUseUseUnitaryQuantitiesOfExtrasAndHolds.Checked = article.UseUnitaryQuantitiesOfExtrasAndHolds;
            txtInternalRemarks.Text = article.InternalRemarks;
            txtExternalRemarks.Text = article.ExternalRemarks;
            cbUseExternalRemarks.Checked = article.UseExternalRemarks;
            cbRetailAskForRemarks.Checked = article.RetailAskForRemarks;
            Global.SetSafeDropdownValue(ref ddlTypeOfSerialNumber, (int)article.TypeOfSerialNumber);
            txtSerialNumberDigits.Text = article.SerialNumberDigits.ToString();
            txtSerialNumberPrefix.Text = article.SerialNumberPrefix;
            txtSerialNumberCounter.Text = article.SerialNumberCounter.ToString();
            txtIngredients.Text = article.Ingredients;
            // Looks up the return article only for a positive ID; First() throws if no article
            // with that ID exists.
            if(article.ReturnArticleID != null && article.ReturnArticleID > 0)
            {
                DorneTia.Article returnArticle = CompanyDatabase.Articles.Where(art => art.ID == article.ReturnArticleID).First();
                txtReturnArticleCode.Text = returnArticle.ArticleCode;
                lblReturnArticleDesignation.Text = returnArticle.Designation;
            }
            cbCanAffectRetemptionAtSource.Checked = article.CanAffectTaxRetemptionAtSource;
            cbCanAffectTaxReversion.Checked = article.CanAffectTaxReversion;
            Global.SetSafeDropdownValue(ref ddlTaxExemptionReason, article.TaxExemptionReasonID);
            cbIsReturnType.Checked = article.IsReturnType;
            Global.SetSafeDropdownValue(ref ddlSAFTType, (int)article.SAFTType);
            Global.SetSafeDropdownValue(ref ddlCategory, (int)article.Category);
            txtArticleDiscountLevel.Text = article.ArticleDiscountLevel.ToString();
            // The picture preview and remove rows appear only in Update with a stored picture. In
            // Insert or Clone they stay hidden even when the copied article has a picture.
            if (article.Picture != null && PageOperation == WebUIBaseDefinitions.ePageOperation.Update)
            {
                TRPictureRemove.Visible = true;
                TRPicturePreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibImagePreview, Resource.GetFormatedString("ArticleEditPicturePreview", article.Designation), "ArticlePicture", article.ID);
            }
            else
            {
                TRPictureRemove.Visible = false;
                TRPicturePreview.Visible = false;
            }

            // The bar code list is rebuilt before the saved value is selected by text, because the
            // selection needs the items to exist.
            RefreshLabelsArticleBarCodeList();
            Global.SetSafeDropdownText(ref ddlLabelsArticleBarCode, article.LabelsArticleBarCode);
            cbLabelsArticlePrintBasePrice.Checked = article.LabelsArticlePrintBasePrice;

            txtIssueNumberOfDigits.Text = article.IssueNumberOfDigits.ToString();
            Global.SetSafeDropdownValue(ref ddlPeridiocity, article.PeridiocityID);
            Global.SetSafeDropdownValue(ref ddlTheme, article.ThemeID);
            Global.SetSafeDropdownValue(ref ddlPublisher, article.PublisherID);
            txtCollection.Text = article.Collection;
            txtAuthor.Text = article.Author;
            txtISBN.Text = article.ISBN;
            txtEditionYear.Text = article.EditionYear;
            // Loads the school rows stored for PageOperationID. For Insert or Clone each row's ID
            // is set to 0, the same key the blank rows below use, so loaded rows are not tied to
            // the source article's records.
            if (PageOperationID.HasValue)
            {
                foreach (DorneTia.ArticleSchool articleSchool in CompanyDatabase.ArticleSchools.Where(asc => asc.ArticleID == PageOperationID))
                {
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        articleSchool.ID = 0;
                    }
                    ArticleEdit.cArticleEditSchool articleEditSchool = ArticleEditSchools.Add(articleSchool.ID);
                    // The dropdowns are filled before the saved school and education area are
                    // selected, since SetSafeDropdownValue can only pick an existing item.
                    FillWithBookStoreLists(articleEditSchool);
                    Global.SetSafeDropdownValue(ref articleEditSchool.ddlDesignation, articleSchool.SchoolID);
                    articleEditSchool.txtTeachingYear.Text = articleSchool.TeachingYear;
                    Global.SetSafeDropdownValue(ref articleEditSchool.ddlEducationalArea, articleSchool.EducationalAreaID);
                    articleEditSchool.txtRemarks.Text = articleSchool.Remarks;
                }
            }
            // Keeps looping while i < 5 or the list has fewer than 10 rows, so at least five blank
            // rows are added and the total reaches at least 10. With 3 loaded rows: five blanks
            // give 8, two more give 10, so 7 are added. With 12 loaded rows exactly 5 are added,
            // giving 17.
            for (byte i = 0; i < 5 || ArticleEditSchools.List.Count < 10; i++)
            {
                FillWithBookStoreLists(ArticleEditSchools.Add(0));
            }
        }

        /// <summary>
        /// Appends to both dropdowns of one school row, so it must run once per row. Each list
        /// starts with an empty item valued "0", so an untouched row reads 0, followed by one item
        /// per school or education area in database order.
        /// </summary>
        private void FillWithBookStoreLists(ArticleEdit.cArticleEditSchool articleEditSchool)
        {
            articleEditSchool.ddlDesignation.Items.Add(new ListItem(string.Empty, "0"));
            foreach (DorneTia.School school in CompanyDatabase.Schools)
            {
                articleEditSchool.ddlDesignation.Items.Add(new ListItem(school.Designation, school.ID.ToString()));
            }
            articleEditSchool.ddlEducationalArea.Items.Add(new ListItem(string.Empty, "0"));
            foreach (DorneTia.EducationArea educationArea in CompanyDatabase.EducationAreas)
            {
                articleEditSchool.ddlEducationalArea.Items.Add(new ListItem(educationArea.Designation, educationArea.ID.ToString()));
            }
        }

        /// <summary>
        /// Returns the currency whose ID matches the selected value, or null when none matches. A
        /// non-numeric selected value causes Convert.ToInt32 to throw.
        /// </summary>
        private DorneTia.Currency GetSelectedCurrency()
        {
            IQueryable<DorneTia.Currency> queryCurrency = CompanyDatabase.Currencies.Where(c => c.ID == Convert.ToInt32(ddlCurrency.SelectedValue));
            if (queryCurrency.Any() == false)
            {
                return null;
            }
            else
            {
                return queryCurrency.First();
            }
        }

        /// <summary>
        /// Leaves every price box untouched when no currency matches the selection. Otherwise it
        /// sets each price regex validator to ".*" so that any text passes, then writes formatted,
        /// unit-scaled prices into the boxes.
        /// </summary>
        private void ShowPrices()
        {
            DorneTia.Currency currency = GetSelectedCurrency();
            if(currency == null)
            {
                return;
            }
            Web.BusinessFunctions.BFArticle.cArticlePrice articlePrice = GetArticlePrice();

            revGrossCostPrice.ValidationExpression = ".*";
            revNetCostPrice.ValidationExpression = ".*";
            revSalesPrice1WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice2WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice3WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice4WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice5WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice6WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice7WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice8WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice9WithoutTaxesFees.ValidationExpression = ".*";
            revSalesPriceExtraWithoutTaxesFees.ValidationExpression = ".*";
            revSalesPriceHoldWithoutTaxesFees.ValidationExpression = ".*";
            revSalesPrice1WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice2WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice3WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice4WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice5WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice6WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice7WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice8WithTaxesFees.ValidationExpression = ".*";
            revSalesPrice9WithTaxesFees.ValidationExpression = ".*";
            revSalesPriceExtraWithTaxesFees.ValidationExpression = ".*";
            revSalesPriceHoldWithTaxesFees.ValidationExpression = ".*";
            // The multiplier stays 1 when no unit matches the selected purchase unit; otherwise it
            // is that unit's AbsoluteValue.
            decimal purchaseMultiplier = 1;
            IQueryable<DorneTia.Unit> queryPurchaseUnit = CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(ddlPurchaseUnit.SelectedValue));
            if (queryPurchaseUnit.Any())
            {
                purchaseMultiplier = (decimal)queryPurchaseUnit.First().AbsoluteValue;
            }
            // The sell multiplier falls back to 1 in the same way, so prices show unscaled when no
            // sell unit matches.
            decimal sellMultiplier = 1;
            IQueryable<DorneTia.Unit> querySellUnit = CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(ddlSellUnit.SelectedValue));
            if (querySellUnit.Any())
            {
                sellMultiplier = (decimal)querySellUnit.First().AbsoluteValue;
            }

            // The prices from GetArticlePrice are multiplied by the unit's AbsoluteValue. For
            // example, a net cost of 2.50 with a purchase unit whose AbsoluteValue is 12 shows 30,
            // rounded to the currency's ArticleDecimals.
            txtGrossCostPrice.Text = (articlePrice.GrossCostPrice * purchaseMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtNetCostPrice.Text = (articlePrice.NetCostPrice * purchaseMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice1WithoutTaxesFees.Text = (articlePrice.SalesPrice1WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice2WithoutTaxesFees.Text = (articlePrice.SalesPrice2WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice3WithoutTaxesFees.Text = (articlePrice.SalesPrice3WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice4WithoutTaxesFees.Text = (articlePrice.SalesPrice4WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice5WithoutTaxesFees.Text = (articlePrice.SalesPrice5WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice6WithoutTaxesFees.Text = (articlePrice.SalesPrice6WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice7WithoutTaxesFees.Text = (articlePrice.SalesPrice7WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice8WithoutTaxesFees.Text = (articlePrice.SalesPrice8WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice9WithoutTaxesFees.Text = (articlePrice.SalesPrice9WithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPriceExtraWithoutTaxesFees.Text = (articlePrice.SalesPriceExtraWithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPriceHoldWithoutTaxesFees.Text = (articlePrice.SalesPriceHoldWithoutTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            // Prices with taxes use the same sell multiplier as those without, so both columns
            // refer to the same sell unit.
            txtSalesPrice1WithTaxesFees.Text = (articlePrice.SalesPrice1WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice2WithTaxesFees.Text = (articlePrice.SalesPrice2WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice3WithTaxesFees.Text = (articlePrice.SalesPrice3WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice4WithTaxesFees.Text = (articlePrice.SalesPrice4WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice5WithTaxesFees.Text = (articlePrice.SalesPrice5WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice6WithTaxesFees.Text = (articlePrice.SalesPrice6WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice7WithTaxesFees.Text = (articlePrice.SalesPrice7WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice8WithTaxesFees.Text = (articlePrice.SalesPrice8WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPrice9WithTaxesFees.Text = (articlePrice.SalesPrice9WithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPriceExtraWithTaxesFees.Text = (articlePrice.SalesPriceExtraWithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            txtSalesPriceHoldWithTaxesFees.Text = (articlePrice.SalesPriceHoldWithTaxesFees * sellMultiplier).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));

            // Records in session which currency and price group the boxes now show. This runs only
            // when a currency was found.
            Session["ArticleEdit.CurrencyID"] = currency.ID;
            Session["ArticleEdit.GroupPrice"] = ddlGroupPrice.SelectedValue;
        }

        /// <summary>
        /// Reads the selected currency and price group and passes them to the GetArticlePrice(int,
        /// string) overload; a non-numeric currency value makes Convert.ToInt32 throw.
        /// </summary>
        private Web.BusinessFunctions.BFArticle.cArticlePrice GetArticlePrice()
        {
            int currencyID = Convert.ToInt32(ddlCurrency.SelectedValue);
            return GetArticlePrice(currencyID, ddlGroupPrice.SelectedValue);
        }
    }
}
