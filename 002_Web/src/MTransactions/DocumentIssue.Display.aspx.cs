using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        /// <summary>
        /// Returns AllOK unless the saved document's entity breaks a rule. When electronic exchange
        /// is available and regular documents are not allowed, an entity with an electronic
        /// agreement needs a series that signs its documents, and an entity without one must not
        /// use such a series. A blocked entity is refused unless blocked entities are allowed and
        /// the document type is permitted for them. Unsaved documents always pass.
        /// </summary>
        eCantCreateDocumentReason ValidateEntityForCurrentDocument()
        {
            if (IsDocumentSaved())
            {
                // A missing entity maps to None, so neither series rule below rejects it.
                var ElectronicDocumentsType = (DocumentHeader.Entity == null ? eEntityElectronicDocumentsType.None : (eEntityElectronicDocumentsType?)DocumentHeader.Entity.ElectronicDocumentsType);

                if (EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, ElectronicDocumentsType) && !generalConfiguration.AllowRegularDocumentsForEntitiesWithElectronicAgreement)
                {
                    var IsEntityInElectronicDocumentSerial = ElectronicDocumentsType != null && ElectronicDocumentsType != eEntityElectronicDocumentsType.None;

                    if (IsEntityInElectronicDocumentSerial && DocumentHeader.DocumentSerial.SignDocumentsType == eSignDocumentsType.None.AsByte())
                        return eCantCreateDocumentReason.EntityRequiresADocumentSerialThatSignDocuments;
                    else if (!IsEntityInElectronicDocumentSerial && DocumentHeader.DocumentSerial.SignDocumentsType != eSignDocumentsType.None.AsByte())
                        return eCantCreateDocumentReason.EntityCantBeUsedInDocumentSerialThatSignDocuments;
                }

                if (DocumentHeader.Entity != null)
                {
                    if (DocumentHeader.Entity.IsBlocked)
                    {
                        if (generalConfiguration.AllowUsingBlockedEntities)
                        {
                            // The document type is loaded only when a blocked entity is allowed,
                            // because it is needed only to check the type's current account
                            // transaction type.
                            var DocumentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo(DocumentHeader.DocumentTypeID);

                            if (!new BFDocument(CompanyDatabase, generalConfiguration).AllowedDocumentTypeForBlockedEntity((eEntityType)DocumentHeader.EntityType, DocumentType.CurrentAccountTransactionType))
                                return eCantCreateDocumentReason.EntityIsBlockedForSelectedDocumentType;
                        }
                        else
                            return eCantCreateDocumentReason.EntityBlocked;
                    }
                }
            }

            return eCantCreateDocumentReason.AllOK;
        }

        /// <summary>
        /// Fills every header control from DocumentHeader, one field group after another.
        /// </summary>
        void ShowDocumentHeader()
        {
            RefreshEntityFormFields();
            RefreshCurrencyFormFields();

            txtDocumentDate.Text = DocumentHeader.DocumentDate.ToShortDateString();

            RefreshSourceWarehouseFormFields();
            RefreshDocumentTypeFormFields();
            RefreshDocumentNumberFormFields();
            RefreshSalesPersonFormFields();
            RefreshPaymentConditionFormFields();
            RefreshPriceTypeFormFields();
            RefreshTargetWarehouseFormFields();

            // The delivery date is optional. When it is null, the text box keeps whatever value it
            // already had.
            if (DocumentHeader.DeliveryDate != null)
                txtDeliveryDate.Text = DocumentHeader.DeliveryDate.Value.ToShortDateString();

            RefreshDocumentDiscountPercentage();
            RefreshRetemptionAtSource();
            RefreshAuthorizationStatus();

            Global.SetSafeDropdownValue(ref ddlFieldToAddPercentage, (int?)DocumentHeader.FieldToAddPercentage);
            // A missing percentage is displayed as zero.
            txtPercentageToAdd.Text = DocumentHeader.PercentageToAdd.GetValueOrDefault().ToString(Global.GetPercentageStringFormat());

            RefreshDigitalArchive();
        }

        /// <summary>
        /// Builds the header row, then either builds the rows for the current page and caches them
        /// in session, or reuses the cached rows. It then wires up the select, delete and property
        /// controls on each row.
        /// </summary>
        void ShowDocumentDetails()
        {
            var EntityBF = new BFEntity(CompanyDatabase, generalConfiguration);
            var ShowDocumentDetailProperties = false;

            // Detail properties and delete controls are shown only when the document is editable
            // and the user can read the remove option.
            if (ExtraInformation.Editable == eDocumentIsEditableResult.Yes)
                ShowDocumentDetailProperties = IsMenuOptionAvailable("transactionDocumentsIssueTransactionsRemove", null, eOptionCheck.CanRead);

            TABLEDocumentDetails.Rows.Clear();

            var Row = new HtmlTableRow();
            Row.Attributes.Add("class", "FileListHeaderRow");

            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailNumber", Resource.GetString("DocumentIssueDetailsNumber"), "center");
            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailArticleCode", Resource.GetString("DocumentIssueDetailsArticleCode"), "center");
            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailArticleDesignation", Resource.GetString("DocumentIssueDetailsArticleDesignation"), "center");
            HtmlTableCell EntityCodeCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailEntityCode", Resource.GetString("DocumentIssueDetailsEntityCode"), "center");
            HtmlTableCell EntityNameCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailEntityName", Resource.GetString("DocumentIssueDetailsEntityName"), "center");
            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailUnit", Resource.GetString("DocumentIssueDetailsUnit"), "center");
            HtmlTableCell TaxesCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailTaxes", Resource.GetString("DocumentIssueDetailsTaxes"), "center");
            HtmlTableCell UnitaryPriceCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailUnitaryPrice", Resource.GetString("DocumentIssueDetailsUnitaryPrice"), "center");
            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailQuantity", Resource.GetString("DocumentIssueDetailsQuantity"), "center");
            HtmlTableCell CurrentAvailabelStockCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailCurrentAvailableStock", Resource.GetString("DocumentIssueDetailsCurrentAvailableStock"), "center");
            HtmlTableCell QuantityRequiredToPurchaseCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailQuantityRequiredToPurchase", Resource.GetString("DocumentIssueDetailsQuantityRequiredToPurchase"), "center");
            HtmlTableCell DiscountPercentage1Cell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailDiscount1", Resource.GetString("DocumentIssueDetailsDiscount1"), "center");
            HtmlTableCell DiscountPercentage2Cell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailDiscount2", Resource.GetString("DocumentIssueDetailsDiscount2"), "center");
            HtmlTableCell TotalCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailTotal", Resource.GetString("DocumentIssueDetailsTotal"), "center");
            HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailProperties", Resource.GetString("DocumentIssueDetailsProperties"), "center");
            HtmlTableCell DeleteHeaderCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailRemove", Resource.GetString("DocumentIssueDetailsRemove"), "center");
            HtmlTableCell OrderHeaderCell = HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailEditOrder", Resource.GetString("DocumentIssueDetailsEditOrder"), "center");

            // The column visibility rules here must match the per-row rules further down, or the
            // header and row cells drift out of line.
            TaxesCell.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder;
            UnitaryPriceCell.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
            CurrentAvailabelStockCell.Visible = DocumentIssueType == eDocumentIssueType.Budgeting;
            QuantityRequiredToPurchaseCell.Visible = DocumentIssueType == eDocumentIssueType.Budgeting;
            DiscountPercentage1Cell.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder;
            DiscountPercentage2Cell.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder;
            TotalCell.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
            EntityCodeCell.Visible = DocumentHeader.InternalType == (int)eDocumentInternalType.GlobalOrder;
            EntityNameCell.Visible = DocumentHeader.InternalType == (int)eDocumentInternalType.GlobalOrder;

            // Delete controls are hidden while the sort order is being edited, so reordering and
            // deleting never show together.
            if (!ShowDocumentDetailProperties || ExtraInformation.IsEditingSortOrder)
                DeleteHeaderCell.Visible = false;

            OrderHeaderCell.Visible = ExtraInformation.IsEditingSortOrder;

            TABLEDocumentDetails.Rows.Add(Row);

            var BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            // The line order depends on whether this is a POS document and the FoodAndBeverage
            // license option is available.
            var DetailsOrderedIDs = BFDocument.GetOrderedDocumentDetails(DocumentHeader.ID, DocumentHeader.IsPOS && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage));

            // Integer division runs before the conversion to double, so TotalPages is always a
            // whole number and the check below never adds a page. With 25 lines and 10 per page
            // the result is 1 + (24 / 10) = 3. With no lines it is 1 + (-1 / 10) = 1, because
            // integer division truncates toward zero, so an empty document still shows page 1 of
            // 1.
            double TotalPages = 1 + ((DetailsOrderedIDs.Count() - 1) / ExtraInformation.LinesPerPage);

            // TotalPages is built from integer division, so it always equals its truncation and
            // this increment is never reached. The page count comes entirely from the expression
            // above.
            if (TotalPages != (int)TotalPages)
                TotalPages++;

            ExtraInformation.PageCount = (int)TotalPages;

            // The page number is clamped after the page count is known. A page left over from a
            // longer list, for example after deleting lines, then falls back to the last page that
            // still exists. The lower clamp runs second, so it also catches a zero or negative
            // page number.
            if (ExtraInformation.PageNumber > ExtraInformation.PageCount)
                ExtraInformation.PageNumber = ExtraInformation.PageCount;

            if (ExtraInformation.PageNumber < 1)
                ExtraInformation.PageNumber = 1;

            lblPageCount.Text = string.Format("{0} / {1}", ExtraInformation.PageNumber, ExtraInformation.PageCount);

            btnFirst.Enabled = ExtraInformation.PageNumber > 1;
            btnFirst.CssClass = ExtraInformation.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnPrev.Enabled = ExtraInformation.PageNumber > 1;
            btnPrev.CssClass = ExtraInformation.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnNext.Enabled = ExtraInformation.PageNumber < ExtraInformation.PageCount;
            btnNext.CssClass = ExtraInformation.PageNumber < ExtraInformation.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnLast.Enabled = ExtraInformation.PageNumber < ExtraInformation.PageCount;
            btnLast.CssClass = ExtraInformation.PageNumber < ExtraInformation.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";

            var DetailTableRows = DetailTableRowsGetFromSession();

            // Rows are rebuilt only when none are cached in session. A cached set of rows is
            // reused as it stands, so any change to the lines, the page or the sort mode must
            // clear the cache first, or stale rows are shown. The header row above is rebuilt on
            // every call, either way.
            if (DetailTableRows == null)
            {
                var SwapPresentingValues = eDocumentIssuePresentedValues.Updated;

                if (Session[SESSION_NAME_SWAP_PRESENTING_VALUES] != null)
                    SwapPresentingValues = (eDocumentIssuePresentedValues)Session[SESSION_NAME_SWAP_PRESENTING_VALUES];

                // For budgeting documents, budgeting quantities are worked out before any row is
                // built, and the resulting dictionaries are stored in session. The stock columns
                // below read these figures per line.
                if (DocumentHeader.TransactionType == (int)eTransactionType.Budgeting)
                {
                    BFDocument.CalculateBudgetingQuantities(DocumentHeader.ID, (eBudgetingAddPercentageToField)(DocumentHeader.FieldToAddPercentage ?? 0), DocumentHeader.PercentageToAdd, SwapPresentingValues);

                    Session[SESSION_NAME_BUDGETING_CALCULATION_DICTIONARIES] = BFDocument.GetBudgetingCalculationDictionaries();
                }

                var ShouldDoStockControl = generalConfiguration.AccountStock && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                var DictionaryEntityCodeName = new Dictionary<int, Tuple<int, string>>();

                DetailTableRows = new List<cDetailsTableRow>();

                var IsDefaultClassBaseOdd = true;

                // A value of -1 marks that there are no lines. The first and last IDs come from
                // the full ordered list, not from the current page, so the up and down arrows are
                // greyed out only at the real ends of the document.
                var FirstDocumentDetailID = -1;
                var LastDocumentDetailID = -1;

                if(DetailsOrderedIDs.Any())
                {
                    FirstDocumentDetailID = DetailsOrderedIDs.First();
                    LastDocumentDetailID = DetailsOrderedIDs.Last();
                }

                // Skip and Take use the clamped page number. Page 3 at 10 lines per page skips 20
                // IDs and takes at most 10. The final page can be shorter than LinesPerPage.
                foreach (var DocumentDetailID in DetailsOrderedIDs.Skip(ExtraInformation.LinesPerPage * (ExtraInformation.PageNumber - 1)).Take(ExtraInformation.LinesPerPage))
                {
                    var DocumentDetail = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == DocumentDetailID).Single();

                    var TableRow = HTMLTools.CreateNewRow(IsDefaultClassBaseOdd, false, "");

                    IsDefaultClassBaseOdd = !IsDefaultClassBaseOdd;

                    SetRowAttributes(ref TableRow, DocumentDetail.IsDescriptive, DocumentDetail.IsTare, (eDocumentDetailInternalType)DocumentDetail.InternalType, true);

                    // This is the position across the whole document, not within the page. The
                    // first row on page 3 at 10 lines per page is 1 + 20 + 0 = 21, and each row
                    // added raises DetailTableRows.Count by one.
                    var DocumentDetailPosition = 1 + ((ExtraInformation.PageNumber - 1) * ExtraInformation.LinesPerPage) + DetailTableRows.Count;

                    HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailNumber", DocumentDetailPosition.ToString(), "right");
                    HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailArticleCode", DocumentDetail.Article.ArticleCode, "left");

                    var ArticleDesignation = DocumentDetail.Designation;

                    switch ((eDocumentDetailInternalType)DocumentDetail.InternalType)
                    {
                        case eDocumentDetailInternalType.Extra: ArticleDesignation = "++ " + ArticleDesignation; break;
                        case eDocumentDetailInternalType.Hold: ArticleDesignation = "-- " + ArticleDesignation; break;
                    }

                    var MaximumArticleDesignationLength = ArticleDesignation.Length;

                    // The code and the designation together are limited to 40 characters. With a
                    // 12-character code, the designation is cut to 28. The full text stays in the
                    // title tooltip.
                    if ((DocumentDetail.Article.ArticleCode.Length + ArticleDesignation.Length) > 40)
                        MaximumArticleDesignationLength = 40 - DocumentDetail.Article.ArticleCode.Length;

                    var ArticleDesignationCell = HTMLTools.AddCell(TableRow, "", "cDocumentIssueDocumentDetailArticleDesignation", ArticleDesignation.Substring(0, MaximumArticleDesignationLength), "left", new Unit(145, UnitType.Pixel));

                    ArticleDesignationCell.Attributes.Add("title", ArticleDesignation);
                    ArticleDesignationCell.Width = "150px";

                    HtmlTableCell NewEntityCodeCell, NewEntityNameCell;
                    if (DocumentDetail.EntityID != null)
                    {
                        Tuple<int, string> EntityCodeName = null;

                        // Entity code and name are cached per entity ID for this build only, so
                        // several lines for the same entity trigger only one lookup.
                        if (!DictionaryEntityCodeName.TryGetValue((int)DocumentDetail.EntityID, out EntityCodeName))
                        {
                            var EntityDetail = EntityBF.GetEntityInfo((int)DocumentDetail.EntityID);
                            EntityCodeName = new Tuple<int, string>(EntityDetail.Code, EntityDetail.Name);

                            DictionaryEntityCodeName.Add((int)DocumentDetail.EntityID, EntityCodeName);
                        }

                        var TruncatedEntityName = EntityCodeName.Item2;
                        // Names longer than 20 characters are truncated for display, and the full
                        // name is shown as the tooltip.
                        if (TruncatedEntityName.Length > 20)
                            TruncatedEntityName = TruncatedEntityName.Substring(0, 20);

                        NewEntityCodeCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailEntityCode", EntityCodeName.Item1.ToString(), "right");
                        NewEntityNameCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailEntityName", TruncatedEntityName, "left");

                        NewEntityNameCell.Attributes.Add("title", EntityCodeName.Item2);
                    }
                    else
                    {
                        NewEntityCodeCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailEntity", "", "right");
                        NewEntityNameCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailEntityName", "", "left");
                    }

                    HtmlTableCell NewUnitCell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        NewUnitCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailUnit", DocumentDetail.Unit.UnitCode, "center");
                    }
                    else
                    {
                        NewUnitCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailUnit", "", "center");
                    }
                    // The tooltip reads Unit even on descriptive lines, where the cell itself is
                    // left blank.
                    NewUnitCell.Attributes.Add("title", string.Format("{0} - {1}", DocumentDetail.Unit.UnitCode, DocumentDetail.Unit.Designation));

                    HtmlTableCell NewTaxesCell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        NewTaxesCell = AddCellTaxes(TableRow, "cDocumentIssueDocumentDetailTaxes", DocumentDetail.ID, "center");
                    }
                    else
                    {
                        NewTaxesCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailTaxes", "", "center");
                    }

                    HtmlTableCell NewUnitaryPriceCell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        var UnitaryPrice = DocumentHeader.PricesIncludeTax ? DocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts : DocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;

                        if (SwapPresentingValues == eDocumentIssuePresentedValues.Updated && DocumentIssueType == eDocumentIssueType.Budgeting)
                        {
                            if (DocumentHeader.FieldToAddPercentage == (byte)eBudgetingAddPercentageToField.Price)
                            {
                                // The percentage is added as a surcharge. A price of 50 with a 10
                                // percent addition shows as 55. This happens only in the Updated
                                // view of a budget, and only when the price is the field chosen to
                                // receive the percentage.
                                if (DocumentHeader.PercentageToAdd != null)
                                    UnitaryPrice = UnitaryPrice + (UnitaryPrice * (decimal)DocumentHeader.PercentageToAdd / 100);
                            }
                        }
                        NewUnitaryPriceCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailUnitaryPrice", UnitaryPrice.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                    }
                    else
                    {
                        NewUnitaryPriceCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailUnitaryPrice", "", "right");
                    }

                    if (!DocumentDetail.IsDescriptive)
                    {
                        var Quantity = DocumentDetail.Quantity;

                        if (SwapPresentingValues == eDocumentIssuePresentedValues.Updated && DocumentIssueType == eDocumentIssueType.Budgeting)
                        {
                            if (DocumentHeader.FieldToAddPercentage == (byte)eBudgetingAddPercentageToField.Quantity)
                            {
                                if (DocumentHeader.PercentageToAdd != null)
                                    Quantity = Quantity + (Quantity * (double)DocumentHeader.PercentageToAdd / 100);
                            }
                        }
                        HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailQuantity", Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailQuantity", "", "right");
                    }

                    // The stock and purchase-quantity cells are added only for budgeting documents,
                    // while the matching header cells are shown only for budgeting. The number of
                    // cells in each row must line up with the header row.
                    if (DocumentHeader.TransactionType == (int)eTransactionType.Budgeting)
                    {
                        // A stock figure is shown only when stock control is licensed and
                        // configured, the line has an article with a stock value, and the article
                        // is not a composite with production type 0. On any other line the cell is
                        // left blank.
                        if (ShouldDoStockControl && !DocumentDetail.IsDescriptive && DocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.Yes && DocumentDetail.QuantityInStock != null && !(DocumentDetail.ArticleType == (int)eArticleType.Composition && DocumentDetail.ProductionType == 0))
                        {
                            HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailCurrentAvailableStock", BFDocument.GetBudgetingDocumentDetailQuantityInStock(DocumentDetail.ID).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                        }
                        else
                        {
                            HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailCurrentAvailableStock", "", "right");
                        }
                    }

                    if (DocumentHeader.TransactionType == (int)eTransactionType.Budgeting)
                    {
                        if (ShouldDoStockControl && !DocumentDetail.IsDescriptive && DocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.Yes && DocumentDetail.QuantityInStock != null && !(DocumentDetail.ArticleType == (int)eArticleType.Composition && DocumentDetail.ProductionType == 0))
                        {
                            HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailQuantityRequiredToPurchase", BFDocument.GetBudgetingDocumentDetailQuantityRequiredToPurchase(DocumentDetail.ID).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                        }
                        else
                        {
                            HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailQuantityRequiredToPurchase", "", "right");
                        }
                    }

                    HtmlTableCell NewDiscountPercentage1Cell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        NewDiscountPercentage1Cell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailDiscount1", DocumentDetail.DiscountPercentage1.ToString(Global.GetPercentageStringFormat()), "right");
                    }
                    else
                    {
                        NewDiscountPercentage1Cell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailDiscount1", "", "right");
                    }

                    HtmlTableCell NewDiscountPercentage2Cell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        NewDiscountPercentage2Cell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailDiscount2", DocumentDetail.DiscountPercentage2.ToString(Global.GetPercentageStringFormat()), "right");
                    }
                    else
                    {
                        NewDiscountPercentage2Cell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailDiscount2", "", "right");
                    }

                    HtmlTableCell NewTotalCell;
                    if (!DocumentDetail.IsDescriptive)
                    {
                        var Total = DocumentHeader.PricesIncludeTax ? DocumentDetail.TotalWithTaxes : DocumentDetail.TotalWithoutTaxes;

                        if (SwapPresentingValues == eDocumentIssuePresentedValues.Updated && DocumentIssueType == eDocumentIssueType.Budgeting)
                        {
                            // Unlike price and quantity, the total gets the percentage whichever
                            // field was chosen to receive it. The only conditions are the Updated
                            // view of a budget and a percentage that is set.
                            if (DocumentHeader.PercentageToAdd != null)
                                Total = Total + (Total * (decimal)DocumentHeader.PercentageToAdd / 100);
                        }
                        NewTotalCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailTotal", Total.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals)), "right");
                    }
                    else
                    {
                        NewTotalCell = HTMLTools.AddCell(TableRow, "cDocumentIssueDocumentDetailTotal", "", "right");
                    }

                    var ImageButtonsList = new List<ImageButton>();
                    TableRow.Cells.Add(GetCellWithProperties("", DocumentDetail, "center", out ImageButtonsList));

                    // These positions are recorded right after each cell is appended. The loop
                    // below finds the delete and select cells by index, so inserting a new cell
                    // before them means rechecking these positions.
                    var ShowDocumentDetailPropertiesCellPosition = TableRow.Cells.Count - 1;

                    var DeleteCompoundCell = new HtmlTableCell();
                    TableRow.Cells.Add(DeleteCompoundCell);

                    var DeleteCompoundCellPosition = TableRow.Cells.Count - 1;

                    // This empty cell is filled later with a hidden LinkButton, and the row's
                    // click handlers post back through that button to select the line.
                    TableRow.Cells.Add(new HtmlTableCell());

                    var SelectRowCellPosition = TableRow.Cells.Count - 1;

                    HtmlTableCell OrderCell;
                    if (ExtraInformation.IsEditingSortOrder)
                    {
                        var UpImageFileName = "up2.png";
                        var DownImageFileName = "down2.png";

                        if (DocumentDetailID == FirstDocumentDetailID)
                            UpImageFileName = "up2Gray.png";

                        if (DocumentDetailID == LastDocumentDetailID)
                            DownImageFileName = "down2Gray.png";

                        // The -1 and 1 arguments move the line up or down by one place. The arrow
                        // at either end of the document gets no script.
                        OrderCell = HTMLTools.AddCell(TableRow, "", string.Format("<img onclick=\"{3}\" src='{0}{1}' /><img onclick=\"{4}\" src='{0}{2}' />",
                                                                        CurrentSession.Style.ImagesPath, UpImageFileName, DownImageFileName,
                                                                        DocumentDetailID != FirstDocumentDetailID ? GetCustomEventPostbackScript("EditSortOrder", new string[] { DocumentDetailID.ToString(), "-1" }) : "",
                                                                        DocumentDetailID != LastDocumentDetailID ? GetCustomEventPostbackScript("EditSortOrder", new string[] { DocumentDetailID.ToString(), "1" }) : ""), "center");

                        // An onclick on the order cell stops the row-select handler from being
                        // attached to it, so only the arrow images act on a click.
                        OrderCell.Attributes.Add("onclick", "void();");
                        TableRow.Cells.Add(OrderCell);
                    }
                    else
                    {
                        OrderCell = new HtmlTableCell();
                    }

                    NewTaxesCell.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder);
                    NewUnitaryPriceCell.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication);
                    NewDiscountPercentage1Cell.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder);
                    NewDiscountPercentage2Cell.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && DocumentHeader.InternalType != (int)eDocumentInternalType.GlobalOrder);
                    NewTotalCell.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication);

                    NewEntityCodeCell.Visible = (DocumentHeader.InternalType == (int)eDocumentInternalType.GlobalOrder);
                    NewEntityNameCell.Visible = (DocumentHeader.InternalType == (int)eDocumentInternalType.GlobalOrder);

                    if (!ShowDocumentDetailProperties || ExtraInformation.IsEditingSortOrder)
                        DeleteCompoundCell.Visible = false;

                    OrderCell.Visible = ExtraInformation.IsEditingSortOrder;

                    DetailTableRows.Add(new cDetailsTableRow { DocumentDetailID = DocumentDetail.ID, DefaultRowClass = TableRow.Attributes["class"], TableRow = TableRow, Properties = ImageButtonsList, ProperiesCellPosition = ShowDocumentDetailPropertiesCellPosition, SelectCellPosition = SelectRowCellPosition, DeleteCellPosition = DeleteCompoundCellPosition });
                }

                DetailTableRowsSaveToSession(DetailTableRows);
            }
            else
                DetailTableRows = DetailTableRowsGetFromSession();

            // This loop runs for both freshly built rows and rows taken from session. Buttons,
            // event handlers and click scripts are attached here, on every request, so that
            // postbacks from these controls raise their events on each request.
            foreach (var DetailTableRow in DetailTableRows)
            {
                // The row being edited is highlighted, and every other row gets back the class
                // recorded when it was built. Without this, the highlight on a cached row would
                // stay after the selection moves.
                if (IsEditingDetail() && EditingDocumentDetail.ID == DetailTableRow.DocumentDetailID)
                    DetailTableRow.TableRow.Attributes["class"] = "FileListSelectedRow";
                else
                    DetailTableRow.TableRow.Attributes["class"] = DetailTableRow.DefaultRowClass;

                // Mouse-out restores whichever class the row has now, so the selected highlight
                // survives hovering.
                DetailTableRow.TableRow.Attributes["onmouseout"] = "this.className='" + DetailTableRow.TableRow.Attributes["class"] + "';";

                foreach (ImageButton ImageButton in DetailTableRow.Properties)
                {
                    // cancelBubble stops a click on a property button from reaching the row's
                    // select handler.
                    ImageButton.OnClientClick = string.Format("event.cancelBubble = true; {0};", Page.ClientScript.GetPostBackEventReference(ImageButton, ""));
                    ImageButton.Command += new CommandEventHandler(DocumentDetailsEvents);
                }

                var DeleteImageButton = new ImageButton();
                DeleteImageButton.ID = "DeleteCompound" + DetailTableRow.DocumentDetailID.ToString();
                DeleteImageButton.ImageUrl = string.Format("{0}ListDelete.gif", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                DeleteImageButton.CommandName = "DetailsAskConfirmationForDelete";
                DeleteImageButton.CommandArgument = DetailTableRow.DocumentDetailID.ToString();
                DeleteImageButton.CausesValidation = false;
                DeleteImageButton.Command += new CommandEventHandler(DocumentDetailsEvents);

                HtmlTableCell DeleteCompoundCell = DetailTableRow.TableRow.Cells[DetailTableRow.DeleteCellPosition];
                DeleteCompoundCell.Attributes.Add("class", "cDocumentIssueDocumentDetailRemove");
                DeleteCompoundCell.Attributes.Add("align", "center");
                DeleteCompoundCell.Controls.Clear();
                DeleteCompoundCell.Controls.Add(DeleteImageButton);
                DeleteCompoundCell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(DeleteImageButton, "", false);

                var SelectRow = new LinkButton();
                SelectRow.ID = "lbSelect" + DetailTableRow.DocumentDetailID.ToString();
                SelectRow.CommandName = "Select";
                SelectRow.CommandArgument = DetailTableRow.DocumentDetailID.ToString();
                SelectRow.CausesValidation = false;
                SelectRow.Command += new CommandEventHandler(DocumentDetailsEvents);
                HtmlTableCell SelectRowCell = DetailTableRow.TableRow.Cells[DetailTableRow.SelectCellPosition];
                SelectRowCell.Attributes["class"] = "HideComponent";
                SelectRowCell.Controls.Clear();
                SelectRowCell.Controls.Add(SelectRow);

                // Cells that already have an onclick handler keep it, such as the delete cell and
                // the order cell with its "void();". Every other cell selects the line when
                // clicked, so the delete and reorder clicks do not also select the row.
                foreach (HtmlTableCell TableCell in DetailTableRow.TableRow.Cells)
                    if (string.IsNullOrEmpty(TableCell.Attributes["onclick"]))
                        TableCell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(SelectRow, "");

                TABLEDocumentDetails.Rows.Add(DetailTableRow.TableRow);
            }

            panelDocumentIsDeleted.Visible = DocumentHeader.IsDeleted;

            ShowDocumentEditDetails();
        }
    }
}
