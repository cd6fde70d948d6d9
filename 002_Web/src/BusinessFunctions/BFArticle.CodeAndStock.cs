/*
 * Resolves an article code into the article, an optional matrix variant and an optional magazine
 * issue; reads, changes and resets warehouse stock through stored procedures; and works out the
 * stock at a past date by undoing later transactions. It also validates the serial numbers and
 * batches of document component lines, and builds display designations and full codes for
 * articles. Every method works through the shared CompanyDatabase context, and several read
 * settings from generalConfiguration. GetArticleFromCode with out parameters calls
 * procGetArticleIDFromArticleCode first, then the matrix helper, which can insert a new
 * ArticleMatrix row. GetStockOnDate starts from today's stock, from the private GetStock overload,
 * and walks the later transactions back from there.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Collections.Generic;
using DorneTia;
using System.Data;
using Web.MTransactions;
using Web.ReportTools;
using System.Web.Profile;
using System.Web;

namespace Web.BusinessFunctions
{
    public partial class BFArticle
    {
        # region Article related methods

        /// <summary>
        /// Gets the article with a specific code.
        /// </summary>
        /// <param name="Code">Article code</param>
        /// <returns>Article information</returns>
        public Article GetArticleFromCode(string Code)
        {
            // Returns the first article whose ArticleCode equals Code exactly, or null when none
            // matches.
            return CompanyDatabase.Articles.Where(a => a.ArticleCode == Code).FirstOrDefault();
        }

        /// <summary>
        /// Returns true only when an article was found. The three outs are reset first, so on
        /// failure callers get nulls. The matrix and issue outs can still be null on success.
        /// </summary>
        public Boolean GetArticleFromCode(string ArticleCode, Int32? EntityID, out Article Article, out ArticleMatrix ArticleMatrix, out ArticleIssueNumber ArticleIssueNumber)
        {
            Article = null;
            ArticleIssueNumber = null;
            ArticleMatrix = null;

            // These locals are ref arguments that the procedure fills. The attributes code starts
            // empty, so if the procedure leaves it unchanged the matrix lookup below is skipped.
            int? ArticleIssueNumberID = null;
            string FabricMatrixAttributesCode = "";

            string IssueNumberReturnDate = null;

            // A positive result is the article ID. The procedure also fills the issue number ID,
            // the issue return-date text and the matrix attributes code.
            int ArticleID = CompanyDatabase.procGetArticleIDFromArticleCode(ArticleCode, EntityID, 3, ref ArticleIssueNumberID, ref IssueNumberReturnDate, ref FabricMatrixAttributesCode);

            if (ArticleID > 0)
            {
                Article = CompanyDatabase.Articles.Where(a => a.ID == ArticleID).SingleOrDefault(); 

                // A stored issue record found by ID wins. Otherwise a return-date text builds an
                // unsaved ArticleIssueNumber with no ID, which carries that text as its
                // IssueNumber.
                if (ArticleIssueNumberID.HasValue)
                    ArticleIssueNumber = GetArticleIssueNumberFromID(ArticleIssueNumberID.Value);
                else if (!string.IsNullOrEmpty(IssueNumberReturnDate))
                    ArticleIssueNumber = new ArticleIssueNumber { ArticleID = ArticleID, IssueNumber = IssueNumberReturnDate };
            }

            // The helper's bool result is ignored. If the attribute code can't be resolved,
            // ArticleMatrix stays null while the method still returns true for the article.
            if (Article != null && FabricMatrixAttributesCode.Length > 0)
                GetArticleFromArticleCodeWithMatrixDefinition(ArticleCode, Article, FabricMatrixAttributesCode, out ArticleMatrix);            

            return Article != null;
        }

        /// <summary>
        /// Splits SelectedAttributes into fixed-width numeric chunks. It maps each chunk to a
        /// dimension attribute ID of the article and returns the matching ArticleMatrix row,
        /// inserting one when none exists. Any exception inside is swallowed, so the result is then
        /// false with a null matrix.
        /// </summary>
        private Boolean GetArticleFromArticleCodeWithMatrixDefinition(string ArticleCode, Article Article, string SelectedAttributes, out ArticleMatrix ArticleMatrix)
        {
            ArticleMatrix = null;

            try
            {
                #region Get Article

                int ArticleID = Article.ID;

                #endregion

                #region Get attributeslist

                List<int> ListOfArticleDimensionIDs;
                // Dimensions are ordered by ExibitionOrder. The i-th code chunk is paired with the
                // i-th dimension, so this order must match the layout of the attribute code.
                ListOfArticleDimensionIDs = CompanyDatabase.ArticleDimensions.Where(ad => ad.ArticleID == ArticleID).OrderBy(ad => ad.ExibitionOrder).Select(ad => ad.DimensionID).ToList();

                List<int> ListOfSelectedAttributes = new List<int>();
                // This is integer division. With 3 digits per attribute, "003012" gives 2
                // attributes, "003" and "012", looked up as 3 and 12; a 7-character code also
                // gives 2, and its last character is ignored. More chunks than dimensions makes
                // the index below throw, and so does a non-numeric chunk in Convert.ToInt32;
                // either leads to the catch and a null matrix.
                int NumberOfAttributes = SelectedAttributes.Length / generalConfiguration.DigitsOfDimensionAttributes;

                for (int i = 0; i < NumberOfAttributes; i++)
                {
                    int DimensioAttributeID = CompanyDatabase.procGetDimensionAttributeIDFromCode(ListOfArticleDimensionIDs[i],
                                                                                                  Convert.ToInt32(SelectedAttributes.Substring(i * generalConfiguration.DigitsOfDimensionAttributes, generalConfiguration.DigitsOfDimensionAttributes)),
                                                                                                  ArticleID);
                    // A non-positive ID means this attribute code does not exist for the
                    // dimension. The throw aborts the whole lookup into the empty catch.
                    if (DimensioAttributeID > 0)
                        ListOfSelectedAttributes.Add(DimensioAttributeID);
                    else
                        throw new Exception();
                }

                #endregion

                // Filters are stacked one per attribute with a System.Linq.Dynamic.Core string
                // predicate, where @0 is the bound value. For i = 0 it reads
                // "DimensionAttribute1ID=@0". Attribute columns past NumberOfAttributes are left
                // unconstrained.
                IQueryable<ArticleMatrix> queryArticleDimension = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == ArticleID); 

                for (int i = 0; i < NumberOfAttributes; i++)
                    queryArticleDimension = queryArticleDimension.Where("DimensionAttribute" + (i + 1).ToString() + "ID=@0", ListOfSelectedAttributes[i]);

                // Any and then First run as two queries; the first matching row is returned.
                if (queryArticleDimension.Any())
                    ArticleMatrix = queryArticleDimension.First();
                else
                {
                    // No variant exists yet, so one is created with price group "A" and up to nine
                    // attribute IDs in order. IDs beyond the ninth are not stored.
                    ArticleMatrix NewArticleDimension = new ArticleMatrix();
                    NewArticleDimension.ArticleID = ArticleID;
                    NewArticleDimension.PriceGroup = "A";
                    if (ListOfSelectedAttributes.Count > 0)
                        NewArticleDimension.DimensionAttribute1ID = ListOfSelectedAttributes[0];
                    if (ListOfSelectedAttributes.Count > 1)
                        NewArticleDimension.DimensionAttribute2ID = ListOfSelectedAttributes[1];
                    if (ListOfSelectedAttributes.Count > 2)
                        NewArticleDimension.DimensionAttribute3ID = ListOfSelectedAttributes[2];
                    if (ListOfSelectedAttributes.Count > 3)
                        NewArticleDimension.DimensionAttribute4ID = ListOfSelectedAttributes[3];
                    if (ListOfSelectedAttributes.Count > 4)
                        NewArticleDimension.DimensionAttribute5ID = ListOfSelectedAttributes[4];
                    if (ListOfSelectedAttributes.Count > 5)
                        NewArticleDimension.DimensionAttribute6ID = ListOfSelectedAttributes[5];
                    if (ListOfSelectedAttributes.Count > 6)
                        NewArticleDimension.DimensionAttribute7ID = ListOfSelectedAttributes[6];
                    if (ListOfSelectedAttributes.Count > 7)
                        NewArticleDimension.DimensionAttribute8ID = ListOfSelectedAttributes[7];
                    if (ListOfSelectedAttributes.Count > 8)
                        NewArticleDimension.DimensionAttribute9ID = ListOfSelectedAttributes[8];

                    // SubmitChanges persists this row at once, together with any other pending
                    // changes already tracked by CompanyDatabase.
                    CompanyDatabase.ArticleMatrixes.InsertOnSubmit(NewArticleDimension);
                    CompanyDatabase.SubmitChanges();

                    ArticleMatrix = NewArticleDimension;
                }
            }
            catch
            {
            }

            return ArticleMatrix != null;
        }

        /// <summary>
        /// Returns null unless procGetArticleIssueNumber returns a positive value, which becomes
        /// the record ID.
        /// </summary>
        public ArticleIssueNumber GetArticleIssueNumberFromID(int ArticleIssueNumberID)
        {
            ArticleIssueNumber articleIssueNumber = null;

            int? ArticleID = null;
            string IssueNumber = null;
            byte? ReturnWeek = null;
            int? ReturnYear = null;

            // When the result is positive, the three ref values must all be filled. A null in any
            // of them makes the .Value reads below throw InvalidOperationException.
            int Result = CompanyDatabase.procGetArticleIssueNumber(ArticleIssueNumberID, ref ArticleID, ref IssueNumber, ref ReturnWeek, ref ReturnYear);

            if (Result > 0)
            {
                articleIssueNumber = new ArticleIssueNumber
                                     {
                                         ID = Result,
                                         ArticleID = ArticleID.Value,
                                         IssueNumber = IssueNumber,
                                         ReturnWeek = ReturnWeek.Value,
                                         ReturnYear = ReturnYear.Value
                                     };
            }

            return articleIssueNumber;
        }

        /// <summary>
        /// Sets the article stock.
        /// </summary>
        /// <param name="ArticleID">Selected article ID</param>
        /// <param name="SourceWarehouseID">Source warehouse ID</param>
        /// <param name="TargetWarehouseID">Target warehouse ID</param>
        /// <param name="Quantity">Quantity to change</param>
        /// <param name="TransactionType">Transaction type for stock adjust</param>
        public void SetStock(bool hasStockLicensed, int ArticleID, int? SourceWarehouseID, int? TargetWarehouseID, double Quantity, int? ArticleMatrixID, int? ArticleIssueNumberID, int? ArticleBatchID, int? ArticleSerialNumberID, string StockTransactionType, eTransactionType TransactionType, eEntityType EntityType)
        {
            // "=" means stock is not touched. The source warehouse gets the given sign and the
            // target gets the opposite one. For example, a "-" movement from warehouse 1 to
            // warehouse 2 calls the single-warehouse overload with "-" for 1 and "+" for 2. Any
            // type other than "+" becomes "+" at the target. The licence check happens in that
            // overload.
            if (StockTransactionType != "=")
            {
                if (SourceWarehouseID.HasValue)
                    SetStock(hasStockLicensed, ArticleID, SourceWarehouseID.Value, Quantity, ArticleMatrixID, ArticleIssueNumberID, ArticleBatchID, ArticleSerialNumberID, StockTransactionType, TransactionType, EntityType);

                if (TargetWarehouseID.HasValue)
                    SetStock(hasStockLicensed, ArticleID, TargetWarehouseID.Value, Quantity, ArticleMatrixID, ArticleIssueNumberID, ArticleBatchID, ArticleSerialNumberID, StockTransactionType == "+" ? "-" : "+", TransactionType, EntityType);
            }
        }

        /// <summary>
        /// Sets the article stock.
        /// </summary>
        /// <param name="ArticleID">Selected article ID</param>
        /// <param name="WarehouseID">Warehouse ID</param>
        /// <param name="Quantity">Quantity to change</param>
        /// <param name="TransactionType">Transaction type for stock adjust</param>
        public void SetStock(bool hasStockLicensed, int ArticleID, int WarehouseID, double Quantity, int? ArticleMatrixID, int? ArticleIssueNumberID, int? ArticleBatchID, int? ArticleSerialNumberID, string StockTransactionType, eTransactionType TransactionType, eEntityType EntityType)
        {
            // Writes only when the type is not "=" and stock is licensed. The & evaluates both
            // bool operands, but the result is the same as &&.
            if (StockTransactionType != "=" & hasStockLicensed)
            {
                // The entity and transaction enums are flattened into four flags: customer,
                // supplier, standard and order. Convert.ToByte throws OverflowException if the
                // configured number of decimals is outside 0 to 255.
                CompanyDatabase.procSetArticleStock(ArticleID,
                                                    WarehouseID,
                                                    Quantity,
                                                    ArticleMatrixID,
                                                    ArticleIssueNumberID,
                                                    ArticleBatchID,
                                                    ArticleSerialNumberID,
                                                    StockTransactionType,  
                                                    EntityType == eEntityType.Customer,
                                                    EntityType == eEntityType.Supplier,
                                                    TransactionType == eTransactionType.Standard,
                                                    TransactionType == eTransactionType.Order,
                                                    Convert.ToByte(generalConfiguration.QuantityNumberOfDecimals));                                               
            }                
        }

        /// <summary>
        /// Gets the article stock.
        /// </summary>
        /// <param name="articleID">Selected article ID</param>
        /// <param name="warehouseID">Warehouse ID</param>
        /// <returns>Article stock</returns>
        public double GetStock(int? warehouseID, int articleID, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID, int? articleSerialNumberID, int? unitID)
        {
            // A null warehouse leaves the list empty. The private overload then asks the procedure
            // for the total over all warehouses.
            var listWarehouseIDs = new List<int>();

            if (warehouseID.HasValue)
                listWarehouseIDs.Add(warehouseID.Value);

            return GetStock(listWarehouseIDs, articleID, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialNumberID, unitID);
        }
        
        /// <summary>
        /// Gets the article stock for a list of warehouses.
        /// </summary>
        /// <param name="articleID">Selected article ID</param>
        /// <param name="listWarehouseIDs">List of a Warehouse ID</param>
        /// <returns>Article stock</returns>
        private double GetStock(List<int> listWarehouseIDs, int articleID, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID, int? articleSerialNumberID, int? unitID)
        {
            // With warehouses given, the stock is the sum of one procedure call per warehouse. A
            // null result for a warehouse adds nothing.
            double? articleStock = 0;

            if (listWarehouseIDs != null && listWarehouseIDs.Any())
            {
                foreach (var warehouseID in listWarehouseIDs)
                {
                    double? stock = 0;

                    CompanyDatabase.procGetArticleStock(articleID, warehouseID, articleMatrixID, articleBatchID, articleIssueNumberID, articleSerialNumberID, ref stock);

                    if (stock != null)
                        articleStock += stock;
                }
            }
            else
            {
                // Warehose ID was not specified so check sum of stock in all warehouses
                CompanyDatabase.procGetArticleStock(articleID, null, articleMatrixID, articleBatchID, articleIssueNumberID, articleSerialNumberID, ref articleStock);            
            }

            // Converts base units to the requested unit. For example, 24 base units with an
            // AbsoluteValue of 12 gives 2. An unknown unit leaves the value in base units.
            if (articleStock != null && unitID != null)
            {
                var unit = new BFUnit(CompanyDatabase).GetUnitInfo(unitID.Value);

                if (unit != null)
                    articleStock /= unit.AbsoluteValue;
            }

            if (articleStock == null)
                articleStock = 0;
                
            // The stock is always rounded to 6 decimals here. GetStockOnDate does not round its
            // own adjustments.
            articleStock = Math.Round(articleStock.Value, 6);

            return articleStock.Value;
        }

        /// <summary>
        /// Gets the article stock on a given date.
        /// </summary>
        /// <param name="articleID">Selected article ID</param>
        /// <param name="listWarehouseIDs">List of warehouse IDs</param>
        /// <returns>Article stock</returns>
        public double GetStockOnDate(DateTime date, List<int> listWarehouseIDs, int articleID, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID, int? articleSerialnumberID, int? unitID, ArticleIDsInTransactions articleIDsInTransactions)
        {
            // The result is current stock minus the net effect of every stock-affecting
            // transaction dated from date onward. It is computed in base units and converted to
            // unitID only at the end.
            double articleStock = 0;

            //mapping article id --> should do stock control
            Dictionary<int, bool> articlesShouldDoStockControl = new Dictionary<int, bool>();
         
            //Verify if the choosen article has Stock control.
            //If not, then clearly there will be no stock on the given date.
            var articleInfo = GetArticleInfo(articleID);
            if(articleInfo.ShouldDoStockControl == 0)
            {
                return 0;
            }
            
            // Current stock is taken in base units (unit null), because the transaction quantities
            // below are in base units too.
            articleStock = GetStock(listWarehouseIDs, articleID, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialnumberID, null);

            var documentHelper = new BFDocument(CompanyDatabase, generalConfiguration);

            var listOfArticleTransactionsFilter = new cListOfArticleTransactionsFilter();
            listOfArticleTransactionsFilter.IsDeleted = false;
            listOfArticleTransactionsFilter.OnlyIfAffectedStock = true;
            listOfArticleTransactionsFilter.StartDate = date;
            listOfArticleTransactionsFilter.ListWarehouseIDs = listWarehouseIDs;
            listOfArticleTransactionsFilter.ArticleID = articleID;
            listOfArticleTransactionsFilter.ArticleMatrixID = articleMatrixID;
            listOfArticleTransactionsFilter.ArticleIssueNumberID = articleIssueNumberID;
            // Only documents of the standard, stock transfer and fabrication transaction types are
            // replayed.
            listOfArticleTransactionsFilter.AllowedDocumentTransactionTypes = new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer, eTransactionType.Fabrication };
            listOfArticleTransactionsFilter.ArticleIDsInTransactions = articleIDsInTransactions;

            // Transactions are walked newest first. Each one is undone by adding its effect with
            // the opposite sign.
            foreach (var articletransaction in documentHelper.GetListOfArticleTransactions(listOfArticleTransactionsFilter).OrderByDescending(at => at.Date))
            {
                // A composition line counts only when its root article and every ancestor
                // composition article do stock control. The dictionary caches each article's flag,
                // so GetArticleInfo runs once per article.
                if (articletransaction.Type == eArticleTransactionType.DocumentDetailComposition)
                {
                    //verify if the root article of the composition should do stock control
                    if (!articlesShouldDoStockControl.TryGetValue(articletransaction.MainArticleID, out bool shouldDoStockControl))
                    {
                        shouldDoStockControl = GetArticleInfo(articletransaction.MainArticleID).ShouldDoStockControl != 0;
                        articlesShouldDoStockControl.Add(articletransaction.MainArticleID, shouldDoStockControl);
                    }

                    if (!shouldDoStockControl)
                    {
                        continue;
                    }

                    //every parent composition article must also do stock control
                    var parentDocumentDetailCompositionID = articletransaction.ParentDocumentDetailCompositionID;
                    // Climbs the ParentDocumentDetailCompositionID chain until the top or until an
                    // article without stock control. Single throws if a parent ID has no row.
                    while (parentDocumentDetailCompositionID != null && shouldDoStockControl)
                    {
                        var parentDocumentDetailComposition = CompanyDatabase.DocumentDetailCompositions.Single(ddc => ddc.ID == parentDocumentDetailCompositionID);

                        if (!articlesShouldDoStockControl.TryGetValue(parentDocumentDetailComposition.ArticleID, out shouldDoStockControl))
                        {
                            shouldDoStockControl = GetArticleInfo(parentDocumentDetailComposition.ArticleID).ShouldDoStockControl != 0;
                            articlesShouldDoStockControl.Add(parentDocumentDetailComposition.ArticleID, shouldDoStockControl);
                        }

                        parentDocumentDetailCompositionID = parentDocumentDetailComposition.ParentDocumentDetailCompositionID;
                    }

                    if (!shouldDoStockControl)
                        continue;
                }

                if (articletransaction.Type == eArticleTransactionType.Standard || articletransaction.Type == eArticleTransactionType.DocumentDetailComposition)
                {
                    var stockTransactionType = articletransaction.StockTransactionType;

                    // For a component line of a fabrication document whose production type is
                    // fabrication, the sign is reversed before the transaction is undone.
                    if (articletransaction.Type == eArticleTransactionType.DocumentDetailComposition 
                        && articletransaction.TransactionType == eTransactionType.Fabrication 
                        && articletransaction.ProductionType == eArticleProductionType.Fabrication)
                    {
                        stockTransactionType = stockTransactionType == "+" ? "-" : "+";
                    }

                    // Multipliers stay 0 for warehouses outside the list; a null or empty list
                    // means every warehouse. A "+" line is undone with -1 at the source and +1 at
                    // the target. So a "+" of 5 into listed warehouse 1 turns a current stock of
                    // 12 into 7. A transfer between two listed warehouses adds -1 and +1, and
                    // cancels out.
                    var sourceWarehouseMultiplier = 0;
                    var targetWarehouseMultiplier = 0;

                    if (listWarehouseIDs == null || !listWarehouseIDs.Any() || listWarehouseIDs.Contains(articletransaction.SourceWarehouseID))
                    {
                        if (stockTransactionType == "+")
                            sourceWarehouseMultiplier = -1;
                        else if (stockTransactionType == "-")
                            sourceWarehouseMultiplier = 1;
                    }

                    if (articletransaction.TargetWarehouseID.HasValue && (listWarehouseIDs == null || !listWarehouseIDs.Any() || listWarehouseIDs.Contains(articletransaction.TargetWarehouseID.Value)))
                    {
                        if (stockTransactionType == "+")
                            targetWarehouseMultiplier = 1;
                        else if (stockTransactionType == "-")
                            targetWarehouseMultiplier = -1;
                    }

                    // The plain line quantity is used only when neither a batch nor a serial
                    // number is requested. Otherwise only the quantities of the matching batch or
                    // serial entries count. If both are requested, both loops add.
                    if (!articleBatchID.HasValue && !articleSerialnumberID.HasValue)
                    {
                        articleStock += sourceWarehouseMultiplier * articletransaction.QuantityInBaseUnit;
                        articleStock += targetWarehouseMultiplier * articletransaction.QuantityInBaseUnit;
                    }
                    
                    if(articleBatchID.HasValue && articletransaction.Batches != null)
                    {
                        foreach (var b in articletransaction.Batches)
                        {
                            if (b.ArticleBatchID == articleBatchID)
                            {
                                articleStock += sourceWarehouseMultiplier * b.QuantityInBaseUnit;
                                articleStock += targetWarehouseMultiplier * b.QuantityInBaseUnit;
                            }
                        }
                    }

                    if(articleSerialnumberID.HasValue && articletransaction.SerialNumbers != null)
                    {
                        foreach (var s in articletransaction.SerialNumbers)
                        {
                            if (s.ArticleSerialNumberID == articleSerialnumberID)
                            {
                                articleStock += sourceWarehouseMultiplier * s.QuantityInBaseUnit;
                                articleStock += targetWarehouseMultiplier * s.QuantityInBaseUnit;
                            }
                        }
                    }
                }
                else if (articletransaction.Type == eArticleTransactionType.InventoryDetail)
                {
                    if (articleBatchID != null)
                    {
                        if (articletransaction.Batches == null || articletransaction.Batches.First().ArticleBatchID != articleBatchID)
                            continue;
                    }

                    articleStock += ((articletransaction.QuantityInBaseUnit - articletransaction.PreviousQuantityInBaseUnit.Value) * -1);
                }
            }

            // Unit conversion works as in GetStock but is skipped when the stock is 0. The result
            // is not rounded.
            if (unitID != null && articleStock != 0)
            {
                var unit = new BFUnit(CompanyDatabase).GetUnitInfo(unitID.Value);

                if (unit != null)
                    articleStock /= unit.AbsoluteValue;
            }

            return articleStock;
        }

        /// <summary>
        /// Resets the article stock.
        /// </summary>
        /// <param name="ArticleID">Selected article ID</param>
        public void ResetArticleStock(int ArticleID, int? FromWarehouseCode = null, int? ToWarehouseCode = null, bool affectOrdersContent = true)
        {
            // The procedure does the whole reset. The optional warehouse codes and
            // affectOrdersContent are passed through unchanged.
            CompanyDatabase.procResetArticleStock(ArticleID, FromWarehouseCode, ToWarehouseCode, affectOrdersContent);
        }

        /// <summary>
        /// Gets the article minimum stock.
        /// </summary>
        /// <param name="ArticleID">Selected article ID</param>
        /// <param name="WarehouseID">Warehouse ID</param>
        /// <returns>Article minimum stock</returns>
        private double GetMinimumStock(int ArticleID, int WarehouseID, int? ArticleMatrixID)
        {
            // A null minimum from the procedure is returned as 0.
            double? Stock = 0;

            CompanyDatabase.procGetArticleMinimumStock(ArticleID, WarehouseID, ArticleMatrixID, ref Stock);

            return Stock.GetValueOrDefault();
        }

        /// <summary>
        /// Detects if the stock of a specific article is below the minimum in a certain warehouse.
        /// </summary>
        /// <param name="ArticleID">Selected article ID</param>
        /// <param name="WarehouseID">Warehouse ID</param>
        /// <returns>True if article stock is below the minimum</returns>
        public Boolean IsStockBelowMinimum(int ArticleID, int WarehouseID, int? ArticleMatrixID, int? ArticleIssueNumberID)
        {
            // Only a positive minimum is checked, and the stock must be strictly lower. With a
            // minimum of 5, a stock of 4 returns true and a stock of 5 returns false. The stock
            // ignores batch and serial number and is read in base units.
            double? ArticleMinimumStock = GetMinimumStock(ArticleID, WarehouseID, ArticleMatrixID);

            if (ArticleMinimumStock > 0)
                return GetStock(WarehouseID, ArticleID, ArticleMatrixID, ArticleIssueNumberID, null, null, null) < ArticleMinimumStock;
            else
                return false;
        }

        #endregion

        # region ArticleComponent

        /// <summary>
        /// Validates one document component line and then, recursively, its sub-components,
        /// returning false at the first failure. Serial number and batch checks run only when that
        /// licence option is available and the document's transaction type is neither standard nor
        /// fabrication.
        /// </summary>
        public bool IsValidComponent(DocumentHeader DocumentHeader, int EditingDocumentDetailID, cEditingDocumentDetailComponent editingDocumentDetailComponent, cApplicationInfo ApplicationInfo, DateTime validationDate)
        {
            var validProd = true;
            // First throws if the component's article ID matches no article.
            var articleComponent = CompanyDatabase.Articles.First(a => a.ID == editingDocumentDetailComponent.ArticleComponentID);
            //serial number and batch validations only when licensed
            if (ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                //verify serial number consistente
                if (articleComponent.TypeOfSerialNumber != (int)eTypeOfControlOfSerialNumber.None && (DocumentHeader.TransactionType != (int)eTransactionType.Standard && DocumentHeader.TransactionType != (int)eTransactionType.Fabrication))
                {
                    //if we dont have the right serial number by quantity then we need to validate it
                    if (editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Count() != (int)(editingDocumentDetailComponent.Quantity * editingDocumentDetailComponent.UnitAbsoluteValue * editingDocumentDetailComponent.ParentTotalQuantity) &&
                        !HasCorrectSerialNumbersForQuantity((eTypeOfControlOfSerialNumber)articleComponent.TypeOfSerialNumber, editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers, (int)(editingDocumentDetailComponent.Quantity * editingDocumentDetailComponent.UnitAbsoluteValue * editingDocumentDetailComponent.ParentTotalQuantity)))
                    {
                        // The required serial count is (int)(Quantity * UnitAbsoluteValue *
                        // ParentTotalQuantity), truncated; 0.5 * 2 * 3 gives 3. A different count
                        // fails unless HasCorrectSerialNumbersForQuantity accepts it for this
                        // serial control type.
                        return false;
                    }

                    if (editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Any() && articleComponent.ShouldDoStockControl != 0)
                    {
                        // Only for stock-controlled articles that have serial numbers. The serials
                        // are upper-cased and the line being edited is excluded, so it does not
                        // clash with itself. Any serial reported invalid fails the line.
                        if (new BFDocument(CompanyDatabase, generalConfiguration).GetInvalidSerialNumbersForDocument(DocumentHeader.ID, articleComponent.ID, editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Select(s => s.SerialNumber.ToUpper()).ToArray(), new int[] { EditingDocumentDetailID }).Any())
                            return false;
                    }
                }


                // Batch quantities are checked only for articles controlled by batch, on documents
                // whose type controls stock by batch.
                if (articleComponent.ShouldDoStockControl == (int)eShouldDoStockControl.DoStockControlAndDoesControlByBatch
                    && (DocumentHeader.TransactionType != (int)eTransactionType.Standard && DocumentHeader.TransactionType != (int)eTransactionType.Fabrication)
                    && DocumentHeader.DocumentType.StockControlByBatch)
                {
                    double controlQuantity = 0;

                    if (editingDocumentDetailComponent.DocumentDetailCompositionBatches != null)
                    {
                        foreach (var documentDetailCompositionBatch in editingDocumentDetailComponent.DocumentDetailCompositionBatches)
                        {
                            // When the outdated-batch warning level is 2, a batch whose Validity
                            // is before validationDate fails the line. The batch entity is loaded
                            // on demand if it is not attached yet.
                            if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                            {
                                if (documentDetailCompositionBatch.ArticleBatch == null)
                                    documentDetailCompositionBatch.ArticleBatch = CompanyDatabase.ArticleBatches.Where(ab => ab.ID == documentDetailCompositionBatch.ArticleBatchID).SingleOrDefault();

                                if (documentDetailCompositionBatch.ArticleBatch.Validity != null && documentDetailCompositionBatch.ArticleBatch.Validity < validationDate)
                                    return false;
                            }

                            controlQuantity += documentDetailCompositionBatch.Quantity;
                        }
                    }

                    // The batch quantities must add up to exactly the same product used for the
                    // serial count. The doubles are compared for exact equality.
                    if (controlQuantity != (editingDocumentDetailComponent.Quantity * editingDocumentDetailComponent.UnitAbsoluteValue * editingDocumentDetailComponent.ParentTotalQuantity))
                    {
                        return false;
                    }
                }
            }

            // A composition component is valid only when all its own components are valid, checked
            // with the same document, edited detail and date.
            if (articleComponent.ArticleType == (int)eArticleType.Composition)
            {
                foreach (var componentComponent in editingDocumentDetailComponent.DocumentDetailCompositionComponents)
                {
                    if (!IsValidComponent(DocumentHeader, EditingDocumentDetailID, componentComponent, ApplicationInfo, validationDate))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Convenience overload that discards the full article code.
        /// </summary>
        public string GetDesignationForArticleIncludingType(Article Article, int? articleMatrixID, ArticleIssueNumber articleIssueNumber, ArticleBatch articleBatch, ArticleSerialNumber articleSerialNumber, int? MaximumLength, string OverrideArticleDesignation)
        {
            string fullArticleCode;

            return GetDesignationForArticleIncludingType(Article, articleMatrixID, articleIssueNumber, articleBatch, articleSerialNumber, MaximumLength, OverrideArticleDesignation, out fullArticleCode);
        }

        /// <summary>
        /// Starts from OverrideArticleDesignation when it is not null, even if it is empty, and
        /// otherwise from the article's designation. It then appends the matrix attributes, issue
        /// number, batch designation and serial number, each in parentheses and in that order. For
        /// example, "Shirt" with batch "L7" and serial "S1" gives "Shirt (L7) (S1)". Only the
        /// matrix and magazine steps also extend FullArticleCode.
        /// </summary>
        public string GetDesignationForArticleIncludingType(Article Article, int? articleMatrixID, ArticleIssueNumber articleIssueNumber, ArticleBatch articleBatch, ArticleSerialNumber articleSerialNumber, int? MaximumLength, string OverrideArticleDesignation, out string FullArticleCode)
        {
            FullArticleCode = Article.ArticleCode;

            var designation = OverrideArticleDesignation ?? Article.Designation;


            if (Article.ArticleType == (int)eArticleType.Matrix && articleMatrixID.HasValue)
            {
                string attributesCode;

                // If the procedure gives no attributes designation, neither the designation nor
                // the code is changed.
                var matrixAttributesDesignation = GetMatrixAttributesDesignation(articleMatrixID.Value, out attributesCode);

                if (!string.IsNullOrEmpty(matrixAttributesDesignation))
                {
                    designation = string.Format("{0} ({1})", designation, matrixAttributesDesignation);
                    FullArticleCode = string.Format("{0}{1}", FullArticleCode, attributesCode);
                }
            }

            if (Article.ArticleType == (int)eArticleType.Magazine && articleIssueNumber != null)
            {
                // The code gets the issue number left-padded with zeros to IssueNumberOfDigits, so
                // "7" with 3 digits gives "007". The designation shows the issue number unpadded.
                FullArticleCode = string.Format("{0}{1}", FullArticleCode, articleIssueNumber.IssueNumber.PadLeft(Article.IssueNumberOfDigits, '0'));
                designation = string.Format("{0} ({1})", designation, articleIssueNumber.IssueNumber);
            }

            if (articleBatch != null)
                designation = string.Format("{0} ({1})", designation, articleBatch.Designation);

            if (articleSerialNumber != null)
                designation = string.Format("{0} ({1})", designation, articleSerialNumber.SerialNumber);

            // Only the designation is cut to MaximumLength; FullArticleCode is never truncated.
            if ((MaximumLength != null) && (designation.Length > MaximumLength))
                designation = designation.Substring(0, MaximumLength.Value);

            return designation;
        }

        /// <summary>
        /// Convenience overload that discards the attributes code.
        /// </summary>
        public string GetMatrixAttributesDesignation(int ArticleMatrixID)
        {
            string MatrixAttributesCodes;

            return GetMatrixAttributesDesignation(ArticleMatrixID, out MatrixAttributesCodes);
        }
        
        /// <summary>
        /// Both texts start empty, and the procedure fills them for the given ArticleMatrixID.
        /// </summary>
        public string GetMatrixAttributesDesignation(int ArticleMatrixID, out string MatrixAttributesCodes)
        {
            var MatrixDesignation = "";
            MatrixAttributesCodes = "";

            CompanyDatabase.procGetArticleMatrixAttributesDesignation(ArticleMatrixID, ref MatrixAttributesCodes, ref MatrixDesignation);
            return MatrixDesignation;
        }

        /// <summary>
        /// Convenience overload that discards the attributes code.
        /// </summary>
        public string GetMatrixAttributesDesignation(cArticleMatrix articleMatrix)
        {
            string MatrixAttributesCodes;

            return GetMatrixAttributesDesignation(articleMatrix, out MatrixAttributesCodes);
        }

        /// <summary>
        /// Passes the variant's nine dimension attributes, in order, to the overload that takes
        /// them one by one.
        /// </summary>
        public string GetMatrixAttributesDesignation(cArticleMatrix articleMatrix, out string MatrixAttributesCodes)
        {
            return GetMatrixAttributesDesignation(articleMatrix.DimensionAttribute1, articleMatrix.DimensionAttribute2,
                                                 articleMatrix.DimensionAttribute3, articleMatrix.DimensionAttribute4,
                                                 articleMatrix.DimensionAttribute5, articleMatrix.DimensionAttribute6,
                                                 articleMatrix.DimensionAttribute7, articleMatrix.DimensionAttribute8,
                                                 articleMatrix.DimensionAttribute9, out MatrixAttributesCodes);
        }

        #endregion
    }
}
