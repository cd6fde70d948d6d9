using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region Panel heights

        /// <summary>
        /// One line per visible sale price: the terminal's visual interface count when it sets
        /// one, otherwise the general configuration's; with the Food and Beverage licence the
        /// extra and hold prices add two lines.
        /// </summary>
        public static int GetSalePricePanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            int salePricesRows = generalConfiguration.VisibleSalePrices;
            if (visualInterface != null && visualInterface.ArticleVisibleSalePrices != 0)
            {
                salePricesRows = visualInterface.ArticleVisibleSalePrices;
            }
            if (isFBLicensed)
            {
                salePricesRows += 2;
            }

            return salePricesRows * SalePriceListLineHeight;
        }

        /// <summary>
        /// The tab strip holds the general tab: the fixed fields, one line per sub-family level
        /// and the sale price panel.
        /// </summary>
        private static int GetTabStripHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return 200 + SalePriceListLineHeight * (generalConfiguration.MaximumSubFamilyLevel ?? 2) + GetSalePricePanelHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        /// <summary>
        /// The other tabs fill the tab strip, so they take its height.
        /// </summary>
        private static int GetTaxesPanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return GetTabStripHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        private static int GetStockPanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return GetTabStripHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        private static int GetPOSPanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return GetTabStripHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        private static int GetBookstorePanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return GetTabStripHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        private static int GetMiscPanelHeight(VisualInterface visualInterface, DorneTia.GeneralConfiguration generalConfiguration, bool isFBLicensed)
        {
            return GetTabStripHeight(visualInterface, generalConfiguration, isFBLicensed);
        }

        #endregion

        #region Loading

        /// <summary>
        /// Clears everything this page and its windows keep in session for the article being
        /// edited. The article list's cache is kept.
        /// </summary>
        private void RemoveAllArticleSessions()
        {
            Session.Remove(SESSION_NAME_PURCHASE_TAXES_LIST);
            Session.Remove(SESSION_NAME_SELL_TAXES_LIST);
            Session.Remove(SESSION_NAME_STOCK);
            Session.Remove(SESSION_ARTICLE_BAR_CODES);
            Session.Remove(SESSION_NAME_PRICES);
            Session.Remove(SESSION_NAME_STOCK_DIMENSION);
            Session.Remove(SESSION_NAME_SCHOOLS);
            Session.Remove(SESSION_NAME_ARTICLE_EDITING_CONTENT);
            Session.Remove(SESSION_NAME_REMARK_HISTORY);
            Session.Remove(DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION);
            Session.Remove(ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS);
            Session.Remove(ArticleEntityList.SESSION_NAME_ARTICLE_ENTITIES);
            Session.Remove(ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION);
            Session.Remove(ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION);
            Session.Remove(ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION_NEWPRICE);
            Session.Remove(ArticlePricesGroupList.SESSION_NAME_ARTICLEMATRIXGROUPPRICES);
            Session.Remove(ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS);
            Session.Remove(ArticleIdiomsEdit.SESSION_NAME_EDITING_IDIOMS);
            Session.Remove(ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS);
            Session.Remove(ArticleBatchesList.SESSION_NAME_ARTICLEBATCHES);
            Session.Remove("ArticleQuestions");
            Session.Remove("ArticleAllergenics");
            Session.Remove("ArticleInformativeTaxes");
            Session.Remove("cScaleInfo");
            Session.Remove("cStockAnalyticsInfo");
            Session.Remove("ArticleEdit.WarehouseID");
            Session.Remove("ArticleEdit.StockUnitID");
            Session.Remove("ArticleEdit.StockViewUnitID");
            Session.Remove("ArticleEdit.DimensionAttributesGeneratedID");
            Session.Remove("ArticleEdit.CurrencyID");
            Session.Remove("ArticleEdit.GroupPrice");
        }

        private void LoadConfigurations()
        {
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
        }

        /// <summary>
        /// The taxes offered in the tax rows: percentage and fixed amount taxes that have rates,
        /// in their apply order. Inactive ones are kept so a row can still show an assigned one.
        /// </summary>
        private void LoadAvailableTaxes()
        {
            dicAvailableTaxes.Clear();
            foreach (TaxFee taxFee in CompanyDatabase.TaxFees.Where(tf => tf.Type == (byte)eTaxFeeType.Percentage || tf.Type == (byte)eTaxFeeType.FixedAmount).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
            {
                if (taxFee.TaxFeeRates.Any())
                {
                    dicAvailableTaxes.Add(taxFee.ID, taxFee);
                }
            }
        }

        /// <summary>
        /// The article being edited, or the source of a clone; a new article starts active and
        /// empty. The stock dimensions of a matrix article are built from its dimensions.
        /// </summary>
        private void LoadArticle()
        {
            if (PageOperationID.HasValue)
            {
                article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == PageOperationID.Value);
            }
            if (article == null)
            {
                article = new DorneTia.Article();
                article.IsActive = true;
            }

            UpdateArticleStockDimensionsAndAttributes(this, ref listStockDimension, new EventHandler(ddlStockDimensionAttributes_SelectedIndexChanged));
        }

        /// <summary>
        /// The remark history entry being viewed is kept in session across postbacks; none is
        /// viewed when the page opens.
        /// </summary>
        private void LoadArticleRemarkHistory()
        {
            articleRemarkHistory = IsPostBack ? (DorneTia.ArticleRemarkHistory)Session[SESSION_NAME_REMARK_HISTORY] : null;
        }

        /// <summary>
        /// The bar codes are kept in session across postbacks. The first time they are read from
        /// the edited article (a new or cloned article starts without any, codes being unique),
        /// and empty rows are added until there are at least five free ones. The rows are drawn in
        /// the bar code table on every request.
        /// </summary>
        private void LoadArticleBarCodes()
        {
            if (IsPostBack && Session[SESSION_ARTICLE_BAR_CODES] != null)
            {
                ArticleBarCodes = (cArticleBarCodes)Session[SESSION_ARTICLE_BAR_CODES];
            }
            else
            {
                ArticleBarCodes = new cArticleBarCodes();
                if (PageOperation == ePageOperation.Edit && PageOperationID.HasValue)
                {
                    foreach (DorneTia.ArticleBarCode articleBarCode in CompanyDatabase.ArticleBarCodes.Where(bc => bc.ArticleID == PageOperationID.Value).OrderBy(bc => bc.ID).ToList())
                    {
                        cArticleBarCode barCode = NewArticleBarCode(articleBarCode.ID);
                        barCode.codeTextBox.Text = articleBarCode.BarcodeID;
                        barCode.ArticleBarCode = articleBarCode.BarcodeID;
                        barCode.Status = eObjectStatus.Unchanged;
                        ArticleBarCodes.Add(articleBarCode.ID, barCode);
                    }
                }
                for (int free = 0; free < 5; free++)
                {
                    ArticleBarCodes.Add(NewArticleBarCode(ArticleBarCodes.LastID + 1));
                }
                Session[SESSION_ARTICLE_BAR_CODES] = ArticleBarCodes;
            }

            TABLEArticleEditArticleBarCodes.Rows.Clear();
            foreach (cArticleBarCode barCode in ArticleBarCodes.List.Values)
            {
                HtmlTableRow row = new HtmlTableRow();
                HTMLTools.AddCell(row, "cArticleBarCodeCell", barCode.codeTextBox, barCode.lblCodeValidator);
                TABLEArticleEditArticleBarCodes.Rows.Add(row);
            }
        }

        /// <summary>
        /// A bar code row: its text box, posting back on change, and the validator mark shown
        /// next to a rejected code.
        /// </summary>
        private static cArticleBarCode NewArticleBarCode(int ID)
        {
            cArticleBarCode barCode = new cArticleBarCode();
            barCode.codeTextBox = new TextBox();
            barCode.codeTextBox.ID = string.Format("txtArticleBarCode{0}", ID);
            barCode.codeTextBox.CssClass = "cFormTextBox cArticleBarCodeTextBox";
            barCode.codeTextBox.AutoPostBack = true;
            barCode.lblCodeValidator = new Label();
            barCode.lblCodeValidator.ID = string.Format("lblArticleBarCodeValidator{0}", ID);
            barCode.lblCodeValidator.CssClass = "cValidators";
            barCode.lblCodeValidator.Text = "*";
            barCode.lblCodeValidator.Visible = false;
            return barCode;
        }

        #endregion

        #region Remarks history

        /// <summary>
        /// Shows the remark history entry being viewed, with who changed it and when, and enables
        /// the older/newer buttons by what exists around it; without one, the current remarks are
        /// edited and their last change is shown.
        /// </summary>
        private void BindRemarkHistory()
        {
            lblRemarksChangeInfo.Text = "";
            if (articleRemarkHistory != null)
            {
                panelInternalRemarksHistory.Controls.Add(new LiteralControl(Server.HtmlEncode(articleRemarkHistory.InternalRemarks ?? "").Replace(Environment.NewLine, "<br />")));
                panelExternalRemarksHistory.Controls.Add(new LiteralControl(Server.HtmlEncode(articleRemarkHistory.ExternalRemarks ?? "").Replace(Environment.NewLine, "<br />")));
                lblRemarksChangeInfo.Text = GetRemarksChangeInfo(articleRemarkHistory.ChangedUserAccountID, articleRemarkHistory.ChangedDateTime);
                DIVEditingRemarks.Visible = false;
                DIVViewingRemarksHistory.Visible = true;

                bool hasOlder = CompanyDatabase.ArticleRemarkHistories.Any(arh => arh.ArticleID == PageOperationID && arh.ChangedDateTime < articleRemarkHistory.ChangedDateTime);
                SetRemarksHistoryButton(btnFirst, hasOlder);
                SetRemarksHistoryButton(btnPrev, hasOlder);
                SetRemarksHistoryButton(btnNext, true);
                SetRemarksHistoryButton(btnLast, true);
            }
            else
            {
                if (PageOperation == ePageOperation.Edit && article.RemarksChangedDateTime.HasValue)
                {
                    lblRemarksChangeInfo.Text = GetRemarksChangeInfo(article.RemarksChangedUserAccountID, article.RemarksChangedDateTime.Value);
                }
                DIVEditingRemarks.Visible = true;
                DIVViewingRemarksHistory.Visible = false;

                bool hasHistory = PageOperation == ePageOperation.Edit && CompanyDatabase.ArticleRemarkHistories.Any(arh => arh.ArticleID == PageOperationID);
                SetRemarksHistoryButton(btnFirst, hasHistory);
                SetRemarksHistoryButton(btnPrev, hasHistory);
                SetRemarksHistoryButton(btnNext, false);
                SetRemarksHistoryButton(btnLast, false);
            }
        }

        private string GetRemarksChangeInfo(int? userAccountID, DateTime changedDateTime)
        {
            DorneTia.UserAccount userAccount = CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.ID == userAccountID);
            return Resource.GetFormatedString("ArticleRemarkHistoryInfo", userAccount != null ? userAccount.UserName : "", changedDateTime);
        }

        private static void SetRemarksHistoryButton(ImageButton button, bool enabled)
        {
            button.Enabled = enabled;
            button.CssClass = enabled ? "FileListDivInlineOn" : "FileListDivInlineOff";
        }

        #endregion

        #region Units, taxes and stock

        /// <summary>
        /// Fills the purchase, sale, stock and stock view unit lists with the active units of the
        /// chosen unit type, keeping each list's selection when the unit is still offered.
        /// </summary>
        private void UpdateAvalableUnits()
        {
            byte unitType = Convert.ToByte(ddlUnitType.SelectedValue);
            List<DorneTia.Unit> units = CompanyDatabase.Units.Where(u => u.UnitType == unitType && u.IsActive).OrderBy(u => u.UnitCode).ToList();

            foreach (DropDownList ddlUnit in new DropDownList[] { ddlPurchaseUnit, ddlSellUnit, ddlStockUnit, ddlStockViewUnit })
            {
                string selectedValue = ddlUnit.SelectedValue;
                ddlUnit.Items.Clear();
                foreach (DorneTia.Unit unit in units)
                {
                    ddlUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
                }
                DropDownList list = ddlUnit;
                Global.SetSafeDropdownValue(ref list, selectedValue);
            }
        }

        /// <summary>
        /// Draws the purchase and sale tax rows that are not deleted: the tax, its rate with the
        /// add-rate image, and for sales the tax use. Done on every request, the rows being
        /// controls built in code.
        /// </summary>
        private void DrawArticleTaxesList()
        {
            DrawTaxRows(TABLEPurchaseTaxList, EditingArticlePurchaseTaxList, false);
            DrawTaxRows(TABLESaleTaxList, EditingArticleSellTaxList, true);
        }

        private static void DrawTaxRows(HtmlTable table, List<cEditingArticleTax> taxList, bool withTaxUse)
        {
            table.Rows.Clear();
            bool alternateRow = false;
            foreach (cEditingArticleTax tax in taxList.Where(t => !t.Deleted))
            {
                HtmlTableRow row = new HtmlTableRow();
                row.Attributes["class"] = alternateRow ? "FileListAlternateRow" : "FileListRow";
                alternateRow = !alternateRow;

                HTMLTools.AddCell(row, "cArticleTaxFeeCell", tax.ddlTaxFee);
                HTMLTools.AddCell(row, "cArticleTaxFeeRateCell", tax.ddlTaxFeeRate, tax.imgTaxFeeRateAdd);
                if (withTaxUse)
                {
                    HTMLTools.AddCell(row, "cArticleTaxFeeUseCell", tax.ddlTaxFeeUse);
                }
                table.Rows.Add(row);
            }
        }

        private double GetAbsoluteValueFromUnitID(int unitID)
        {
            return new BFUnit(CompanyDatabase).GetAbsoluteValueFromUnitID(unitID);
        }

        /// <summary>
        /// Returns the cached stock entry for a warehouse and attribute combination, building it
        /// on first use from the stored stock of the article (the source for a clone). A
        /// combination holding an "all attributes" choice (0) is grouped: it sums the stock of
        /// every matching variant and has no own limits or location.
        /// </summary>
        private cArticleStock GetArticleStock(int WarehouseID, string DimensionAttributesGeneratedID)
        {
            Dictionary<string, cArticleStock> warehouseStocks;
            if (!dicStock.TryGetValue(WarehouseID, out warehouseStocks))
            {
                warehouseStocks = new Dictionary<string, cArticleStock>();
                dicStock.Add(WarehouseID, warehouseStocks);
            }

            cArticleStock articleStock;
            if (warehouseStocks.TryGetValue(DimensionAttributesGeneratedID, out articleStock))
            {
                return articleStock;
            }

            articleStock = new cArticleStock { WarehouseID = WarehouseID, DimensionAttributesGeneratedID = DimensionAttributesGeneratedID };
            warehouseStocks.Add(DimensionAttributesGeneratedID, articleStock);

            if (!PageOperationID.HasValue)
            {
                return articleStock;
            }

            string[] attributes = string.IsNullOrEmpty(DimensionAttributesGeneratedID) ? new string[0] : DimensionAttributesGeneratedID.Split(ATTRIBUTE_SEPARATOR);
            articleStock.IsGrouped = attributes.Contains("0");

            IQueryable<DorneTia.ArticleStock> stocks = CompanyDatabase.ArticleStocks.Where(s => s.ArticleID == PageOperationID.Value && s.WarehouseID == WarehouseID);
            if (attributes.Length == 0)
            {
                stocks = stocks.Where(s => s.ArticleMatrixID == null);
            }
            else
            {
                for (int i = 0; i < attributes.Length && i < 9; i++)
                {
                    if (attributes[i] != "0")
                    {
                        stocks = stocks.Where(string.Format("ArticleMatrix.DimensionAttribute{0}ID=@0", i + 1), Convert.ToInt32(attributes[i]));
                    }
                }
            }

            foreach (DorneTia.ArticleStock stock in stocks.ToList())
            {
                articleStock.Current += stock.Current;
                articleStock.OrderedFromCustomers += stock.OrderedFromCustomers;
                articleStock.OrderedToSuppliers += stock.OrderedToSuppliers;
                if (!articleStock.IsGrouped)
                {
                    if (PageOperation == ePageOperation.Edit)
                    {
                        articleStock.ID = stock.ID;
                    }
                    articleStock.Location = stock.Location;
                    articleStock.Minimum = stock.Minimum;
                    articleStock.Maximum = stock.Maximum;
                    articleStock.Reposition = stock.Reposition;
                }

                foreach (DorneTia.ArticleStockByBatch byBatch in CompanyDatabase.ArticleStockByBatches.Where(sbb => sbb.ArticleStockID == stock.ID))
                {
                    cArticleStockByBatch batchStock;
                    if (!articleStock.ByBatch.TryGetValue(byBatch.ArticleBatchID, out batchStock))
                    {
                        batchStock = new cArticleStockByBatch { ID = byBatch.ID, BatchID = byBatch.ArticleBatchID };
                        articleStock.ByBatch.Add(byBatch.ArticleBatchID, batchStock);
                    }
                    batchStock.Current += byBatch.Current;
                }
                foreach (DorneTia.ArticleStockByIssueNumber byIssueNumber in stock.ArticleStockByIssueNumbers)
                {
                    cArticleStockByIssueNumber issueNumberStock;
                    if (!articleStock.ByIssueNumber.TryGetValue(byIssueNumber.ArticleIssueNumberID, out issueNumberStock))
                    {
                        issueNumberStock = new cArticleStockByIssueNumber { ID = byIssueNumber.ID, IssueNumberID = byIssueNumber.ArticleIssueNumberID };
                        articleStock.ByIssueNumber.Add(byIssueNumber.ArticleIssueNumberID, issueNumberStock);
                    }
                    issueNumberStock.Current += byIssueNumber.Current;
                }
                foreach (DorneTia.ArticleStockBySerialNumber bySerialNumber in stock.ArticleStockBySerialNumbers)
                {
                    cArticleStockBySerialNumber serialNumberStock;
                    if (!articleStock.BySerialnumber.TryGetValue(bySerialNumber.ArticleSerialNumberID, out serialNumberStock))
                    {
                        serialNumberStock = new cArticleStockBySerialNumber { ID = bySerialNumber.ID, ArticleSerialNumberID = bySerialNumber.ArticleSerialNumberID };
                        articleStock.BySerialnumber.Add(bySerialNumber.ArticleSerialNumberID, serialNumberStock);
                    }
                    serialNumberStock.Current += bySerialNumber.Current;
                }
            }

            return articleStock;
        }

        /// <summary>
        /// Puts one cell per stock dimension in each row, the dimension names above their
        /// attribute lists, padded to ten cells so the layout keeps its width.
        /// </summary>
        public static void DrawArticleStockDimensionAttributes(ref List<cStockDimension> listStockDimension, ref HtmlTableRow TRStockDimensions, ref HtmlTableRow TRStockAttributes)
        {
            TRStockDimensions.Cells.Clear();
            TRStockAttributes.Cells.Clear();
            foreach (cStockDimension stockDimension in listStockDimension)
            {
                HTMLTools.AddCell(TRStockDimensions, "cArticleStockDimensionDesignationCell", stockDimension.lblDesignation);
                HTMLTools.AddCell(TRStockAttributes, "cArticleStockDimensionAttributeDropDownCell", stockDimension.ddlAttributes);
            }
            for (int i = listStockDimension.Count; i < 10; i++)
            {
                HTMLTools.AddCell(TRStockDimensions, "cArticleStockDimensionDesignationCellEmpty", new Label());
                HTMLTools.AddCell(TRStockAttributes, "cArticleStockDimensionAttributeDropDownCellEmpty", new Label());
            }
        }

        #endregion
    }
}
