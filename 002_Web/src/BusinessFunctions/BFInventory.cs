/*
 * Manages stock-count inventories: it loads, inserts, replaces and removes inventory lines, and
 * each insert or removal pushes the line's counted difference into article stock through
 * BFArticle. Single articles enter through GetArticleFromCode, ArticleHasAllInformation and
 * AddInventoryDetail. Bulk entry goes through AddArticlesToInventory, which gathers filtered
 * articles, expands them by batch, serial number, issue number or variant, and then adds one line
 * for each. Automatic inventories are queued by SetAutomaticInventoriesToProcess and run by
 * ProcessAutomaticInventory, which reports progress back to the queue row. All methods share one
 * data context, and LastException holds the error of the last failed insert or remove.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;

using Web.MTransactions;

using DorneTia;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Every method works on the one data context given to the constructor and saves with
    /// SubmitChanges after each change, so each insert, delete or status update is committed on its
    /// own rather than in a shared batch.
    /// </summary>
    public class BFInventory
    {
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Settings row that supplies the local currency and is handed to each BFArticle this class
        /// creates.
        /// </summary>
        private GeneralConfiguration generalConfiguration;
        /// <summary>
        /// Cleared at the start of each insert or remove and set when that call fails; Remove
        /// rethrows it when a line cannot be removed.
        /// </summary>
        public Exception LastException = null;

        /// <summary>
        /// Window ahead of the current time inside which SetAutomaticInventoriesToProcess queues a
        /// scheduled run: a run 10 hours away is queued, one 30 hours away is not yet.
        /// </summary>
        private const int HoursBeforeAutomaticInventoriesQueue = 24;

        public BFInventory(DorneTiaDataContext Database, GeneralConfiguration generalConfiguration = null)
        {
            this.CompanyDatabase = Database;

            // Without a passed configuration the first row of GeneralConfigurations is used, and
            // First() throws if that table is empty.
            if (generalConfiguration == null)
                this.generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
            else
                this.generalConfiguration = generalConfiguration;
        }

        /// <summary>
        /// Copies one stored line into a new editing object and fills its article, unit and any
        /// variant, issue number, batch or serial number with separate queries. Returns false and
        /// leaves the target untouched when no line has the ID; each related lookup uses First(),
        /// so a referenced row that is missing throws instead.
        /// </summary>
        public bool LoadFromInventoryDetailID(int SourceInventoryDetailID, ref cEditingInventoryDetail TargetEditingInventoryDetail)
        {
            InventoryDetail InventoryDetail = null;
            IQueryable<InventoryDetail> InventoryDetailQuery = CompanyDatabase.InventoryDetails.Where(id => id.ID == SourceInventoryDetailID);
            if (!InventoryDetailQuery.Any())
                return false;

            InventoryDetail = InventoryDetailQuery.First();

            // A fresh object replaces whatever the caller passed, which is why the parameter is
            // ref.
            TargetEditingInventoryDetail = new cEditingInventoryDetail();

            TargetEditingInventoryDetail.ID = InventoryDetail.ID;
            TargetEditingInventoryDetail.ArticleID = InventoryDetail.ArticleID;
            TargetEditingInventoryDetail.ArticleMatrixID = InventoryDetail.ArticleMatrixID;
            TargetEditingInventoryDetail.UnitID = InventoryDetail.UnitID;
            TargetEditingInventoryDetail.UnitAbsoluteValue = InventoryDetail.UnitAbsoluteValue;
            TargetEditingInventoryDetail.PreviousQuantity = InventoryDetail.PreviousQuantity;
            TargetEditingInventoryDetail.NewQuantity = InventoryDetail.NewQuantity;
            TargetEditingInventoryDetail.ArticleIssueNumberID = InventoryDetail.ArticleIssueNumberID;
            TargetEditingInventoryDetail.ArticleBatchID = InventoryDetail.ArticleBatchID;
            TargetEditingInventoryDetail.ArticleSerialNumberID = InventoryDetail.ArticleSerialNumberID;
            TargetEditingInventoryDetail.AverageCostPrice = InventoryDetail.AverageCostPrice;
            TargetEditingInventoryDetail.NetCostPrice = InventoryDetail.NetCostPrice;
            TargetEditingInventoryDetail.GrossCostPrice = InventoryDetail.GrossCostPrice;

            TargetEditingInventoryDetail.Article = CompanyDatabase.Articles.Where(a => a.ID == InventoryDetail.ArticleID).First();
            if (TargetEditingInventoryDetail.ArticleIssueNumberID != null)
                TargetEditingInventoryDetail.ArticleIssueNumber = CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ID == InventoryDetail.ArticleIssueNumberID).First();

            if (TargetEditingInventoryDetail.ArticleMatrixID != null)
                TargetEditingInventoryDetail.ArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ID == InventoryDetail.ArticleMatrixID).First();

            if (TargetEditingInventoryDetail.ArticleBatchID != null)
                TargetEditingInventoryDetail.ArticleBatch = CompanyDatabase.ArticleBatches.Where(ab => ab.ID == InventoryDetail.ArticleBatchID).First();

            if (TargetEditingInventoryDetail.ArticleSerialNumberID != null)
                TargetEditingInventoryDetail.ArticleSerialNumber = CompanyDatabase.ArticleSerialNumbers.Where(asn => asn.ID == InventoryDetail.ArticleSerialNumberID).First();

            TargetEditingInventoryDetail.Unit = CompanyDatabase.Units.Where(u => u.ID == InventoryDetail.UnitID).First();

            return true;
        }

        public enum eRemoveInventoryResult { OK, ProcessingAutomatically }
        /// <summary>
        /// Deletes an inventory header and all its lines, undoing the stock effect of each line.
        /// For an automatically created header its queue row is deleted first; when that row showed
        /// activity within the last minute the method returns ProcessingAutomatically and leaves
        /// the header and lines in place. A header that doesn't exist counts as OK.
        /// </summary>
        public eRemoveInventoryResult Remove(int inventoryHeaderID)
        {
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders
                .Where(i => i.ID == inventoryHeaderID)
                .SingleOrDefault();

            if (inventoryHeader != null)
            {
                if (inventoryHeader.CreatedAutomatically)
                {
                    AutomaticInventoryQueue automaticInventoryQueue = CompanyDatabase.AutomaticInventoryQueues
                        .SingleOrDefault(aiq => aiq.InventoryHeaderID == inventoryHeaderID);

                    if (automaticInventoryQueue != null)
                    {
                        // A running automatic inventory refreshes LastActivityDate through
                        // UpdateAutomaticInventoryActivity at most every two seconds while
                        // reporting progress, so a timestamp newer than one minute is read as a
                        // run still in progress.
                        bool isProcessing = automaticInventoryQueue.LastActivityDate != null && automaticInventoryQueue.LastActivityDate.Value > DateTime.Now.AddMinutes(-1);
                        
                        // The queue row is deleted and saved before the check, so a running job
                        // loses its row too; UpdateAutomaticInventoryActivity then finds no row
                        // and returns false, which the progress callback in
                        // ProcessAutomaticInventory turns into a cancel.
                        CompanyDatabase.AutomaticInventoryQueues.DeleteOnSubmit(automaticInventoryQueue);
                        CompanyDatabase.SubmitChanges();

                        if (isProcessing)
                            return eRemoveInventoryResult.ProcessingAutomatically;
                    }
                }

                // Each line goes through RemoveInventoryDetail, which reverses its stock and
                // deletes it with its own save; a failure stops the loop by rethrowing
                // LastException, so lines already removed stay deleted and the header stays.
                foreach (InventoryDetail inventoryDetail in CompanyDatabase.InventoryDetails.Where(id => id.InventoryHeaderID == inventoryHeaderID))
                {
                    if (RemoveInventoryDetail(inventoryHeader.WarehouseID, inventoryDetail) != eInventoryDetailRemoveResult.Success)
                        throw LastException;
                }

                CompanyDatabase.InventoryHeaders.DeleteOnSubmit(inventoryHeader);
                CompanyDatabase.SubmitChanges();

            }

            return eRemoveInventoryResult.OK;
        }
        /// <summary>
        /// Finds the line together with its header's warehouse through a join, because reversing
        /// stock needs the warehouse, and then delegates to the two-argument overload. Returns
        /// InventoryDetailNotFound when no line with that ID has a header.
        /// </summary>
        public eInventoryDetailRemoveResult RemoveInventoryDetail(int InventoryDetailID)
        {
            var q = from id in CompanyDatabase.InventoryDetails
                    join ih in CompanyDatabase.InventoryHeaders on id.InventoryHeaderID equals ih.ID
                    where id.ID == InventoryDetailID
                    select new { id, ih };

            var ret = q.Select(o => new { WarehouseID = o.ih.WarehouseID, InventoryDetail = o.id } ).SingleOrDefault();

            if (ret != null)
            {
                return RemoveInventoryDetail(ret.WarehouseID, ret.InventoryDetail);
            }

            return eInventoryDetailRemoveResult.InventoryDetailNotFound;
        }
        /// <summary>
        /// Reverses the line's stock movement (SetStockForInventoryDetail with the sign inverted)
        /// before deleting and saving it. An exception from either step is caught, kept in
        /// LastException and reported as Exception instead of being thrown.
        /// </summary>
        public eInventoryDetailRemoveResult RemoveInventoryDetail(int warehouseID, InventoryDetail inventoryDetail)
        {
            LastException = null;
            try
            {
                SetStockForInventoryDetail(warehouseID, inventoryDetail, true);
                CompanyDatabase.InventoryDetails.DeleteOnSubmit(inventoryDetail);
                CompanyDatabase.SubmitChanges();

                return eInventoryDetailRemoveResult.Success;
            }
            catch(Exception ex)
            {
                LastException = ex;
                return eInventoryDetailRemoveResult.Exception;
            }
        }

        /// <summary>
        /// Convenience overload that discards the created line.
        /// </summary>
        public bool InsertInventoryDetail(int inventoryHeaderID, ref cEditingInventoryDetail editingInventoryDetail, DateTime currentDateTime, int userAccountID)
        {
            InventoryDetail UnusedInventoryDetail;
            return InsertInventoryDetail(inventoryHeaderID, ref editingInventoryDetail, currentDateTime, userAccountID, out UnusedInventoryDetail);
        }
        /// <summary>
        /// Returns false when the header ID has no row, before any insert is tried.
        /// </summary>
        public bool InsertInventoryDetail(int inventoryHeaderID, ref cEditingInventoryDetail editingInventoryDetail, DateTime currentDateTime, int userAccountID, out InventoryDetail outInventoryDetail)
        {
            outInventoryDetail = null;

            IQueryable<InventoryHeader> inventoryHeaderQuery = CompanyDatabase.InventoryHeaders.Where(dh => dh.ID == inventoryHeaderID);
            if (!inventoryHeaderQuery.Any())
                return false;

            InventoryHeader inventoryHeader = inventoryHeaderQuery.First();

            return InsertInventoryDetail(inventoryHeader, ref editingInventoryDetail, currentDateTime, userAccountID, out outInventoryDetail);
        }
        public bool InsertInventoryDetail(InventoryHeader inventoryHeader, ref cEditingInventoryDetail editingInventoryDetail, DateTime currentDateTime, int userAccountID)
        {
            InventoryDetail UnusedInventoryDetail;
            return InsertInventoryDetail(inventoryHeader, ref editingInventoryDetail, currentDateTime, userAccountID, out UnusedInventoryDetail);
        }
        /// <summary>
        /// Saves a new line built from the editing object, writes the generated ID back into it,
        /// then applies the stock movement and, when allowed, the article's average cost. Both date
        /// columns get currentDateTime. Only the save is guarded: a failure there returns false
        /// with LastException set, while errors from the stock or cost updates propagate to the
        /// caller.
        /// </summary>
        public bool InsertInventoryDetail(InventoryHeader inventoryHeader, ref cEditingInventoryDetail editingInventoryDetail, DateTime currentDateTime, int userAccountID, out InventoryDetail outInventoryDetail)
        {
            outInventoryDetail = null;

            LastException = null;
            InventoryDetail newInventoryDetail;
            try
            {
                // ArticleType is read from the loaded Article object, so
                // editingInventoryDetail.Article must be set before the call;
                // SetInventoryDetailWithArticleInformation and LoadFromInventoryDetailID both set
                // it.
                newInventoryDetail = new InventoryDetail
                {
                    InventoryHeaderID = inventoryHeader.ID,
                    ArticleID = editingInventoryDetail.ArticleID,
                    ArticleMatrixID = editingInventoryDetail.ArticleMatrixID,
                    ArticleType = editingInventoryDetail.Article.ArticleType,
                    UnitID = editingInventoryDetail.UnitID,
                    UnitAbsoluteValue = editingInventoryDetail.UnitAbsoluteValue,
                    PreviousQuantity = editingInventoryDetail.PreviousQuantity,
                    NewQuantity = editingInventoryDetail.NewQuantity,
                    ArticleIssueNumberID = editingInventoryDetail.ArticleIssueNumberID,
                    ArticleBatchID = editingInventoryDetail.ArticleBatchID,
                    ArticleSerialNumberID = editingInventoryDetail.ArticleSerialNumberID,
                    AverageCostPrice = editingInventoryDetail.AverageCostPrice,
                    GrossCostPrice = editingInventoryDetail.GrossCostPrice,
                    NetCostPrice = editingInventoryDetail.NetCostPrice,
                    PreviousQuantityDate = currentDateTime,
                    NewQuantityDate = currentDateTime
                };

                CompanyDatabase.InventoryDetails.InsertOnSubmit(newInventoryDetail);
                CompanyDatabase.SubmitChanges();

                // The ID is assigned by the database on SubmitChanges and copied back so the
                // editing object now refers to the saved line.
                editingInventoryDetail.ID = newInventoryDetail.ID;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }

            // Stock moves only after the line is saved, by the counted difference in base units
            // computed in SetStockForInventoryDetail.
            SetStockForInventoryDetail(inventoryHeader.WarehouseID, newInventoryDetail, false);

            if (editingInventoryDetail.AverageCostPrice != null)
            {
                // The counted average cost overwrites the article's stored one only when the line
                // has a cost and the article's UsedInDocuments flag is null or false. The price
                // group is the variant's, or "A" without a variant, the same choice
                // SetInventoryDetailWithArticleInformation makes when reading prices.
                if (editingInventoryDetail.Article.UsedInDocuments == null || !editingInventoryDetail.Article.UsedInDocuments.Value)
                {
                    BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                    bfArticle.UpdateAverageCostPrice(editingInventoryDetail.ArticleID,
                        generalConfiguration.LocalCurrencyID,
                        editingInventoryDetail.ArticleMatrix != null ? editingInventoryDetail.ArticleMatrix.PriceGroup : "A",
                        editingInventoryDetail.AverageCostPrice.Value);
                }
            }

            outInventoryDetail = newInventoryDetail;
            return true;
        }

        /// <summary>
        /// Removes the old line, which reverses its stock, then inserts the edited one, which
        /// applies the new movement. The insert runs only after a successful removal; if the insert
        /// then fails, the old line stays deleted and false is returned.
        /// </summary>
        public bool ReplaceInventoryDetail(int inventoryHeaderID, int previousInventoryDetailID, ref cEditingInventoryDetail editingInventoryDetail, DateTime currentDateTime, int userAccountID)
        {
            bool ret = true;

            if (ret)
                ret = RemoveInventoryDetail(previousInventoryDetailID) == eInventoryDetailRemoveResult.Success;

            if (ret)
                ret = InsertInventoryDetail(inventoryHeaderID, ref editingInventoryDetail, currentDateTime, userAccountID);

            return ret;
        }

        /// <summary>
        /// Moves stock by the line's counted difference in base units, (NewQuantity −
        /// PreviousQuantity) × UnitAbsoluteValue. With previous 5 and new 7 in a unit of 12 this
        /// moves 24; "+" applies it on insert and "-" takes it back on removal, so an insert
        /// followed by a removal nets to zero.
        /// </summary>
        public void SetStockForInventoryDetail(int warehouseID, InventoryDetail inventoryDetail, bool invertStockTransactionType)
        {
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            bfArticle.SetStock(
                true, //Force
                inventoryDetail.ArticleID,
                warehouseID,
                (inventoryDetail.NewQuantity - inventoryDetail.PreviousQuantity) * inventoryDetail.UnitAbsoluteValue,
                inventoryDetail.ArticleMatrixID,
                inventoryDetail.ArticleIssueNumberID,
                inventoryDetail.ArticleBatchID,
                inventoryDetail.ArticleSerialNumberID,
                !invertStockTransactionType ? "+" : "-",
                eTransactionType.Standard, eEntityType.CustomerAndSupplier);
        }

        /// <summary>
        /// Values that override what SetInventoryDetailWithArticleInformation would otherwise look
        /// up; a null field means the article's default or the computed value is used.
        /// </summary>
        public class cSetInventoryDetailOverwriteInformation
        {
            public ArticleMatrix ArticleMatrix;
            public ArticleIssueNumber ArticleIssueNumber;
            public ArticleBatch ArticleBatch;
            public ArticleSerialNumber ArticleSerialNumber;
            public int? UnitID;
            public double? UnitAbsoluteValue;
            public double? PreviousQuantity;
            public double? NewQuantity;
            public decimal? AverageCostPrice;
            public decimal? GrossCostPrice;
            public decimal? NetCostPrice;
        }
        /// <summary>
        /// Fills an editing line for an article in this order: the given entity overrides, the unit
        /// (the article's stock unit by default), the previous quantity, the new quantity and the
        /// three cost prices. The variant, issue number, batch and serial number are set only when
        /// an override is given, so otherwise any value already on the editing object is kept.
        /// </summary>
        public void SetInventoryDetailWithArticleInformation(ref InventoryHeader InventoryHeader, ref cEditingInventoryDetail editingInventoryDetail, Article Article, ArticleIDsInTransactions articleIDsInTransactions, cSetInventoryDetailOverwriteInformation SetInventoryDetailOverwriteInformation)
        {
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            if(SetInventoryDetailOverwriteInformation.ArticleMatrix != null)
            {
                editingInventoryDetail.ArticleMatrix = SetInventoryDetailOverwriteInformation.ArticleMatrix;
                editingInventoryDetail.ArticleMatrixID = SetInventoryDetailOverwriteInformation.ArticleMatrix.ID;
            }
            if (SetInventoryDetailOverwriteInformation.ArticleIssueNumber != null)
            {
                editingInventoryDetail.ArticleIssueNumber = SetInventoryDetailOverwriteInformation.ArticleIssueNumber;
                editingInventoryDetail.ArticleIssueNumberID = SetInventoryDetailOverwriteInformation.ArticleIssueNumber.ID;
            }
            if (SetInventoryDetailOverwriteInformation.ArticleBatch != null)
            {
                editingInventoryDetail.ArticleBatch = SetInventoryDetailOverwriteInformation.ArticleBatch;
                editingInventoryDetail.ArticleBatchID = SetInventoryDetailOverwriteInformation.ArticleBatch.ID;
            }
            if (SetInventoryDetailOverwriteInformation.ArticleSerialNumber != null)
            {
                editingInventoryDetail.ArticleSerialNumber = SetInventoryDetailOverwriteInformation.ArticleSerialNumber;
                editingInventoryDetail.ArticleSerialNumberID = SetInventoryDetailOverwriteInformation.ArticleSerialNumber.ID;
            }
            
            editingInventoryDetail.Article = Article;
            editingInventoryDetail.ArticleID = Article.ID;

            int UnitID;
            if (SetInventoryDetailOverwriteInformation.UnitID == null)
                UnitID = Article.StockUnitID;
            else
                UnitID = SetInventoryDetailOverwriteInformation.UnitID.Value;
            // First() throws when the chosen unit ID has no row.
            editingInventoryDetail.Unit = CompanyDatabase.Units.Where(u => u.ID == UnitID).First();
            editingInventoryDetail.UnitID = UnitID;

            // The conversion factor comes from the override, else from the unit row.
            editingInventoryDetail.UnitAbsoluteValue = SetInventoryDetailOverwriteInformation.UnitAbsoluteValue ?? editingInventoryDetail.Unit.AbsoluteValue;

            if (SetInventoryDetailOverwriteInformation.PreviousQuantity != null)
                editingInventoryDetail.PreviousQuantity = SetInventoryDetailOverwriteInformation.PreviousQuantity.Value;
            else
                editingInventoryDetail.PreviousQuantity = bfArticle.GetStockOnDate(InventoryHeader.InventoryDate, new List<int> { InventoryHeader.WarehouseID },
                    editingInventoryDetail.ArticleID, editingInventoryDetail.ArticleMatrixID, editingInventoryDetail.ArticleIssueNumberID,
                    editingInventoryDetail.ArticleBatchID, editingInventoryDetail.ArticleSerialNumberID,
                    UnitID,
                    articleIDsInTransactions);

            // Without a counted quantity the new quantity equals the previous one, so inserting
            // the line moves no stock.
            editingInventoryDetail.NewQuantity = SetInventoryDetailOverwriteInformation.NewQuantity ?? editingInventoryDetail.PreviousQuantity;

            ArticlePrice articlePrice = null;
            // The price row is fetched only when at least one of the three costs has no override;
            // with all three given no lookup happens.
            if (SetInventoryDetailOverwriteInformation.AverageCostPrice == null || SetInventoryDetailOverwriteInformation.GrossCostPrice == null || SetInventoryDetailOverwriteInformation.NetCostPrice == null)
            {
                articlePrice = bfArticle.GetArticlePriceInfo(Article.ID,
                    generalConfiguration.LocalCurrencyID,
                    editingInventoryDetail.ArticleMatrix != null ? editingInventoryDetail.ArticleMatrix.PriceGroup : "A");
            }

            if (SetInventoryDetailOverwriteInformation.AverageCostPrice != null)
            {
                editingInventoryDetail.AverageCostPrice = SetInventoryDetailOverwriteInformation.AverageCostPrice;
            }
            else
            if (articlePrice != null)
            {
                // The price-row cost is scaled to the counted unit by UnitAbsoluteValue: 2.50 with
                // a unit of 12 gives 30.00. With neither an override nor a price row, the cost
                // already on the editing object is left as it was; the same holds for the gross
                // and net costs below.
                editingInventoryDetail.AverageCostPrice = articlePrice.AverageCostPrice * (decimal)editingInventoryDetail.UnitAbsoluteValue;
            }

            if (SetInventoryDetailOverwriteInformation.GrossCostPrice != null)
            {
                editingInventoryDetail.GrossCostPrice = SetInventoryDetailOverwriteInformation.GrossCostPrice;
            }
            else
            if (articlePrice != null)
            {
                editingInventoryDetail.GrossCostPrice = articlePrice.GrossCostPrice * (decimal)editingInventoryDetail.UnitAbsoluteValue;
            }

            if (SetInventoryDetailOverwriteInformation.NetCostPrice != null)
            {
                editingInventoryDetail.NetCostPrice = SetInventoryDetailOverwriteInformation.NetCostPrice;
            }
            else
            if (articlePrice != null)
            {
                editingInventoryDetail.NetCostPrice = articlePrice.NetCostPrice * (decimal)editingInventoryDetail.UnitAbsoluteValue;
            }
        }

        /// <summary>
        /// Maps a measured size to a quantity through the article's scale table. An exact Size
        /// match wins at once; otherwise the entry with the smallest absolute difference wins, the
        /// first one enumerated on ties. With sizes 10 and 20 mapped to 1 and 2, an input of 14
        /// gives 1. With no entries, or none within 99999999, the input is returned unchanged.
        /// </summary>
        public double GetQuantityFromScale(int ArticleID, double Quantity)
        {
            double Ret = Quantity;

            IQueryable<ArticleScaleInfo> ArticleScaleInfoQuery = CompanyDatabase.ArticleScaleInfos.Where(asi => asi.ArticleID == ArticleID);
            if(ArticleScaleInfoQuery.Any())
            {
                double difMin = 99999999.0;

                foreach (ArticleScaleInfo articleScaleInfo in ArticleScaleInfoQuery)
                {
                    if (articleScaleInfo.Size == Quantity)
                    {
                        Ret = articleScaleInfo.Quantity;
                        break;
                    }
                    else
                    {
                        double dif = Math.Abs(Quantity - articleScaleInfo.Size);
                        if (dif < difMin)
                        {
                            difMin = dif;
                            Ret = articleScaleInfo.Quantity;
                        }
                    }
                }
            }

            return Ret;
        }

        public bool IsValidArticleType(Article article)
        {
            // Compositions produced online (made from their components when sold, with no stock
            // of their own) are the only article type excluded from inventories.
            if (article.ArticleType == (int)eArticleType.Composition && article.ProductionType == (int)eArticleProductionType.Online)
                return false;

            return true;
        }

        /// <summary>
        /// Resolves a code through BFArticle, which may also yield a variant and an issue number,
        /// then rejects articles that are missing, of an excluded type or without stock control. A
        /// null or empty code gives NotDefined with all outputs null; a rejected article is still
        /// returned through Article.
        /// </summary>
        public eInventorySelectArticleResult GetArticleFromCode(string ArticleCode, out Article Article, out ArticleMatrix ArticleMatrix, out ArticleIssueNumber ArticleIssueNumber)
        {
            Article = null;
            ArticleMatrix = null;
            ArticleIssueNumber = null;

            if (!string.IsNullOrEmpty(ArticleCode))
            {
                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                bfArticle.GetArticleFromCode(ArticleCode, null, out Article, out ArticleMatrix, out ArticleIssueNumber);

                if (Article == null)
                {
                    return eInventorySelectArticleResult.ArticleNotFound;
                }

                if (!IsValidArticleType(Article))
                {
                    return eInventorySelectArticleResult.InvalidArticleType;
                }

                // Articles that don't control stock cannot be counted, so they are refused even when
                // found.
                if (Article.ShouldDoStockControl == (int)eShouldDoStockControl.No)
                {
                    return eInventorySelectArticleResult.ArticleDoesntControlStock;
                }

                return eInventorySelectArticleResult.Sucess;
            }

            return eInventorySelectArticleResult.NotDefined;
        }

        /// <summary>
        /// Looks for a line on the header with the same article and the same variant, issue number,
        /// batch and serial number, where a null key matches only a null column. The first match is
        /// returned; the query has no ordering, so which duplicate comes back is not fixed here.
        /// </summary>
        public bool IsArticleOnInventory(int InventoryHeaderID, int ArticleID, int? ArticleMatrixID, int? ArticleIssueNumberID, int? ArticleBatchID, int? ArticleSerialNumberID, out InventoryDetail InventoryDetail)
        {
            InventoryDetail = null;

            IQueryable<InventoryDetail> InventoryDetailQuery = CompanyDatabase.InventoryDetails.Where(id =>
                    id.InventoryHeaderID == InventoryHeaderID && id.ArticleID == ArticleID &&
                    ((ArticleMatrixID == null && id.ArticleMatrixID == null) || id.ArticleMatrixID == ArticleMatrixID) &&
                    ((ArticleIssueNumberID == null && id.ArticleIssueNumberID == null) || id.ArticleIssueNumberID == ArticleIssueNumberID) &&
                    ((ArticleBatchID == null && id.ArticleBatchID == null) || id.ArticleBatchID == ArticleBatchID) &&
                    ((ArticleSerialNumberID == null && id.ArticleSerialNumberID == null) || id.ArticleSerialNumberID == ArticleSerialNumberID));
            if (InventoryDetailQuery.Any())
            {
                InventoryDetail = InventoryDetailQuery.First();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks, in a fixed order, that the keys an article's type or stock mode requires are
        /// present: an issue number for magazines, a variant for matrix articles, a batch for batch
        /// control, a serial number for serial control. Only the first missing key is reported;
        /// AllOk means nothing required is missing.
        /// </summary>
        public eInventoryAddArticleResult ArticleHasAllInformation(Article article, ArticleMatrix articleMatrix,
                                ArticleIssueNumber articleIssueNumber, ArticleBatch articleBatch,
                                ArticleSerialNumber articleSerialNumber)
        {
            if (article.ArticleType == (int)eArticleType.Magazine)
            {
                if (articleIssueNumber == null)
                {
                    return eInventoryAddArticleResult.RequiresIssueNumber;
                }
            }

            if (article.ArticleType == (int)eArticleType.Matrix)
            {
                if (articleMatrix == null)
                {
                    return eInventoryAddArticleResult.RequiresMatrix;
                }
            }

            if (article.ShouldDoStockControl == (int)eShouldDoStockControl.YesByBatch)
            {
                if (articleBatch == null)
                {
                    return eInventoryAddArticleResult.RequiresBatch;
                }
            }

            if (article.ShouldDoStockControl == (int)eShouldDoStockControl.YesBySerialNumber)
            {
                if (articleSerialNumber == null)
                {
                    return eInventoryAddArticleResult.RequiresSerialNumber;
                }
            }

            return eInventoryAddArticleResult.AllOk;
        }

        /// <summary>
        /// Adds one counted line for an article and its keys, or updates an existing one. An
        /// existing line is replaced only when skipIfExists is false, a quantity is given and the
        /// unit, factor or quantity differs; every other existing case returns
        /// SkippedAlreadyExists. A new line gets its previous quantity and costs from
        /// SetInventoryDetailWithArticleInformation.
        /// </summary>
        public eInventoryAddArticleResult AddInventoryDetail(DateTime workingDateTime, int userAccountID,
            InventoryHeader inventoryHeader, Article article, ArticleMatrix articleMatrix,
            ArticleIssueNumber articleIssueNumber, ArticleBatch articleBatch, ArticleSerialNumber articleSerialNumber,
            Unit unit, double unitAbsoluteValue, double? quantity, bool useArticleScale, bool skipIfExists, ArticleIDsInTransactions articleIDsInTransactions = null)
        {
            cEditingInventoryDetail editingInventoryDetail = null;
            eInventoryAddArticleResult result = ArticleHasAllInformation(article, articleMatrix, articleIssueNumber, articleBatch, articleSerialNumber);
            // ArticleHasAllInformation returns only these four results or AllOk, so any missing
            // key ends the call here and AllOk falls through.
            switch (result)
            {
                case eInventoryAddArticleResult.RequiresIssueNumber:
                    return eInventoryAddArticleResult.RequiresIssueNumber;
                case eInventoryAddArticleResult.RequiresMatrix:
                    return eInventoryAddArticleResult.RequiresMatrix;
                case eInventoryAddArticleResult.RequiresBatch:
                    return eInventoryAddArticleResult.RequiresBatch;
                case eInventoryAddArticleResult.RequiresSerialNumber:
                    return eInventoryAddArticleResult.RequiresSerialNumber;
            }

            // Scale conversion happens before the existence check, so both the comparison and the
            // stored quantity use the converted value.
            if (useArticleScale && quantity != null)
            {
                quantity = GetQuantityFromScale(article.ID, quantity.Value);
            }

            InventoryDetail InventoryDetail = null;
            if (IsArticleOnInventory(inventoryHeader.ID, article.ID, articleMatrix != null ? articleMatrix.ID : new int?(), articleIssueNumber != null ? articleIssueNumber.ID : new int?(), articleBatch != null ? articleBatch.ID : new int?(), articleSerialNumber != null ? articleSerialNumber.ID : new int?(), out InventoryDetail))
            {
                if (!skipIfExists && quantity != null)
                {
                    //Ao mudar a quanridade para o mesmo artigo apaga o anteiror e insere um novo.
                    if (InventoryDetail.UnitID != unit.ID || InventoryDetail.UnitAbsoluteValue != unitAbsoluteValue || InventoryDetail.NewQuantity != quantity.Value)
                    {
                        LoadFromInventoryDetailID(InventoryDetail.ID, ref editingInventoryDetail);

                        // The old previous quantity is rescaled to the new unit through base units
                        // so the stock difference stays correct: previous 5 in a unit of 12 is 60
                        // base units, which becomes 10 when switching to a unit of 6.
                        editingInventoryDetail.PreviousQuantity = editingInventoryDetail.PreviousQuantity * editingInventoryDetail.UnitAbsoluteValue / unitAbsoluteValue;
                        editingInventoryDetail.Unit = unit;
                        editingInventoryDetail.UnitID = unit.ID;
                        editingInventoryDetail.UnitAbsoluteValue = unitAbsoluteValue;

                        editingInventoryDetail.NewQuantity = quantity.Value;

                        // The editing object still carries the loaded line's ID, which names the
                        // line to remove; after the insert it holds the new line's ID.
                        if (!ReplaceInventoryDetail(inventoryHeader.ID, editingInventoryDetail.ID, ref editingInventoryDetail, workingDateTime, userAccountID))
                            return eInventoryAddArticleResult.ErrorUpdating;
                        else
                            return eInventoryAddArticleResult.AllOk;
                    }
                }

                // Also reached when the existing line already has the same unit, factor and
                // quantity, so an unchanged count reports SkippedAlreadyExists rather than AllOk.
                return eInventoryAddArticleResult.SkippedAlreadyExists;
            }
            else
            {
                editingInventoryDetail = new cEditingInventoryDetail();

                // PreviousQuantity and the costs are left null in the overrides, so they come from
                // stock on the inventory date and from the article's price row.
                SetInventoryDetailWithArticleInformation(ref inventoryHeader, ref editingInventoryDetail, article, articleIDsInTransactions, new cSetInventoryDetailOverwriteInformation
                {
                    ArticleMatrix = articleMatrix,
                    ArticleIssueNumber = articleIssueNumber,
                    ArticleBatch = articleBatch,
                    ArticleSerialNumber = articleSerialNumber,
                    UnitID = unit.ID,
                    UnitAbsoluteValue = unitAbsoluteValue,
                    NewQuantity = quantity
                });

                if (!InsertInventoryDetail(inventoryHeader, ref editingInventoryDetail, workingDateTime, userAccountID, out InventoryDetail))
                    return eInventoryAddArticleResult.ErrorInserting;
            }

            return eInventoryAddArticleResult.AllOk;
        }

        /// <summary>
        /// Runs its checks in order and keeps the first failure: the header is closed, automatic
        /// creation is still running, an open document before the inventory date uses the
        /// warehouse, or a later inventory of the same warehouse exists.
        /// </summary>
        public eInventoryIsEditableResult CheckIfInventoryIsEditable(InventoryHeader inventoryHeader)
        {
            eInventoryIsEditableResult result = eInventoryIsEditableResult.Yes;

            if (result == eInventoryIsEditableResult.Yes)
            {
                if (inventoryHeader.IsClosed)
                    result = eInventoryIsEditableResult.NoItsClosed;
            }

            if (result == eInventoryIsEditableResult.Yes)
            {
                // An automatic header blocks editing only while its Status is not 3 and it has no
                // EndDate; either one lets this check pass.
                if (inventoryHeader.CreatedAutomatically && inventoryHeader.Status != 3)
                {
                    if (!(inventoryHeader.EndDate != null))
                    {
                        result = eInventoryIsEditableResult.NoCreatingAutomatically;
                    }
                }
            }

            //outstanding documents
            if (result == eInventoryIsEditableResult.Yes)
            {
                // Purchase orders are ignored; any other unclosed document dated before the
                // inventory that names this warehouse as source or target blocks editing.
                if (CompanyDatabase.DocumentHeaders.Where(dh => 
                    dh.IsClosed == false &&
                    dh.TransactionType != (int)eTransactionType.PurchaseOrder &&
                    dh.DocumentDate < inventoryHeader.InventoryDate &&
                    (dh.SourceWarehouseID == inventoryHeader.WarehouseID || dh.TargetWarehouseID == inventoryHeader.WarehouseID)
                    ).Any())
                {
                    result = eInventoryIsEditableResult.NoHasOpenDocumentsBefore;
                }
            }

            //another subsequent inventory of the same warehouse
            if (result == eInventoryIsEditableResult.Yes)
            {
                // The later inventory is compared by full date and time here, whereas
                // ValidateInventoryCreation compares by day.
                if (CompanyDatabase.InventoryHeaders.Where(ih => ih.InventoryDate > inventoryHeader.InventoryDate && ih.WarehouseID == inventoryHeader.WarehouseID).Any())
                {
                    result = eInventoryIsEditableResult.NoHasInventoryAfter;
                }
            }

            return result;
        }

        /// <summary>
        /// IDs of headers dated strictly after the given moment in any of the listed warehouses; a
        /// null entry in the list never matches a warehouse.
        /// </summary>
        public List<int> GetInventoryHeaderIDsAfter(DateTime date, params int?[] warehouseIDs)
        {
            return CompanyDatabase.InventoryHeaders
                .Where(ih => ih.InventoryDate > date && warehouseIDs.Contains(ih.WarehouseID))
                .Select(ih => ih.ID)
                .ToList();
        }

        /// <summary>
        /// otherWarehouse may be null, in which case only warehouseID is searched.
        /// </summary>
        public bool IsThereAnInventoryAfter(DateTime date, int warehouseID, int? otherWarehouse = null)
        {
            return GetInventoryHeaderIDsAfter(date, warehouseID, otherWarehouse).Any();
        }

        /// <summary>
        /// Applies a stock movement to an inventory's matching line when the header's warehouse is
        /// one of the two given: with the stated sign for warehouseID and the opposite sign for
        /// otherWarehouseID. A "+" of 3 with the header on otherWarehouseID subtracts 3. If both
        /// IDs equal the header's warehouse, both updates run and cancel out; a missing header or
        /// no match does nothing.
        /// </summary>
        public void UpdateQuantity(int inventoryHeaderID, int articleID, int? warehouseID, int? otherWarehouseID, double quantity, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID, int? articleSerialNumberID, string stockTransactionType, bool updatePreviousQuantity, bool updateNewQuantity)
        {
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders
                .Where(ih => ih.ID == inventoryHeaderID)
                .SingleOrDefault();

            if (inventoryHeader != null)
            {
                if (warehouseID != null && inventoryHeader.WarehouseID == warehouseID)
                {
                    UpdateQuantity(inventoryHeaderID, articleID, quantity, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialNumberID, stockTransactionType, updatePreviousQuantity, updateNewQuantity);
                }
                if (otherWarehouseID != null && inventoryHeader.WarehouseID == otherWarehouseID)
                {
                    UpdateQuantity(inventoryHeaderID, articleID, quantity, articleMatrixID, articleIssueNumberID, articleBatchID, articleSerialNumberID, stockTransactionType == "+" ? "-" : "+", updatePreviousQuantity, updateNewQuantity);
                }
            }
        }

        /// <summary>
        /// Adds or subtracts the quantity on NewQuantity, PreviousQuantity or both, as the flags
        /// say, and saves. Here a null key matches any value, unlike IsArticleOnInventory, so
        /// SingleOrDefault throws when more than one line fits. A type other than "+" or "-"
        /// changes nothing but still saves.
        /// </summary>
        private void UpdateQuantity(int inventoryHeaderID, int articleID, double quantity, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID, int? articleSerialNumberID, string stockTransactionType, bool updatePreviousQuantity, bool updateNewQuantity)
        {
            InventoryDetail inventoryDetailQuery = CompanyDatabase.InventoryDetails
                .Where(id =>
                    id.InventoryHeaderID == inventoryHeaderID &&
                    id.ArticleID == articleID &&
                    (articleMatrixID == null || id.ArticleMatrixID == articleMatrixID) &&
                    (articleIssueNumberID == null || id.ArticleIssueNumberID == articleIssueNumberID) && 
                    (articleBatchID == null || id.ArticleBatchID == articleBatchID) &&
                    (articleSerialNumberID == null || id.ArticleSerialNumberID == articleSerialNumberID)
                )
                .SingleOrDefault();

            if (inventoryDetailQuery != null)
            {
                switch (stockTransactionType)
                {
                    case "+":
                        if (updateNewQuantity)
                            inventoryDetailQuery.NewQuantity += quantity;
                        if (updatePreviousQuantity)
                            inventoryDetailQuery.PreviousQuantity += quantity;
                        break;
                    case "-":
                        if (updateNewQuantity)
                            inventoryDetailQuery.NewQuantity -= quantity;
                        if (updatePreviousQuantity)
                            inventoryDetailQuery.PreviousQuantity -= quantity;
                        break;
                }
                
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Stamps the header's last change time and user; a missing header is ignored.
        /// </summary>
        public void UpdateInventoryLastChange(int inventoryHeaderID, DateTime dateTime, int userAccountID)
        {
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders
                .Where(ih => ih.ID == inventoryHeaderID)
                .SingleOrDefault();

            if (inventoryHeader != null)
            {
                inventoryHeader.LastChangeDate = dateTime;
                inventoryHeader.LastChangeUserAccountID = userAccountID;

                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns an unexecuted query over a header's lines for one article; null variant, issue
        /// number or batch keys match any value, and the serial number is not filtered.
        /// </summary>
        public IQueryable<InventoryDetail> GetInventoryDetails(int inventoryHeaderID, int articleID, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID)
        {
            return CompanyDatabase.InventoryDetails.Where(id =>
                    id.InventoryHeaderID == inventoryHeaderID && id.ArticleID == articleID &&
                    (articleMatrixID == null || id.ArticleMatrixID == articleMatrixID) &&
                    (articleIssueNumberID == null || id.ArticleIssueNumberID == articleIssueNumberID) &&
                    (articleBatchID == null || id.ArticleBatchID == articleBatchID));
        }

        /// <summary>
        /// Total counted quantity in base units: lines of 2 boxes of 12 and 5 units of 1 give 2 ×
        /// 12 + 5 × 1 = 29.
        /// </summary>
        public double GetQuantityFromInventoryInBaseUnit(int inventoryHeaderID, int articleID, int? articleMatrixID, int? articleIssueNumberID, int? articleBatchID)
        {
            IQueryable<InventoryDetail> InventoryDetailQuery = GetInventoryDetails(
                inventoryHeaderID,
                articleID,
                articleMatrixID,
                articleIssueNumberID,
                articleBatchID
            );

            // With no lines, 0 is returned without running the sum.
            if (InventoryDetailQuery.Any())
            {
                return InventoryDetailQuery.Select(id => id.NewQuantity*id.UnitAbsoluteValue).Sum();
            }

            return 0;
        }

        /// <summary>
        /// Range filter for bulk insertion; an empty code or a null bound leaves that side of the
        /// range open.
        /// </summary>
        public class cInsertArticlesFilter
        {
            public string FromArticleCode = "";
            public string ToArticleCode = "";
            public int? FromFamilyCode = null;
            public int? ToFamilyCode = null;
            public int? FromSubFamilyCode = null;
            public int? ToSubFamilyCode = null;
            public int? FromSubSubFamilyCode = null;
            public int? ToSubSubFamilyCode = null;
            public int? FromSubSubSubFamilyCode = null;
            public int? ToSubSubSubFamilyCode = null;
            public bool IncludeWarehouseArticlesOnly = false;
            public bool IncludeInactiveArticles = false;
        }
        /// <summary>
        /// One line to add in bulk: an article with at most one of variant, issue number, batch or
        /// serial number, the unit to count in with its factor, and an optional quantity.
        /// </summary>
        public class cArticleForInventory
        {
            public Article Article;
            public ArticleMatrix ArticleMatrix;
            public ArticleIssueNumber ArticleIssueNumber;
            public ArticleBatch ArticleBatch;
            public ArticleSerialNumber ArticleSerialNumber;
            public Unit Unit;
            public double UnitAbsoluteValue;
            public double? Quantity;
            public bool UseArticleScale;
        }
        /// <summary>
        /// Expands one article into the lines it needs: regular, book and composition articles by
        /// their stock mode, magazines one per issue number, matrix articles one per variant. Any
        /// other type gives an empty list.
        /// </summary>
        public List<cArticleForInventory> GetArticlesForInventory(Article article, Unit unit)
        {
            List<cArticleForInventory> listArticlesForInventory = new List<cArticleForInventory>();

            switch ((eArticleType)article.ArticleType)
            {
                case eArticleType.Regular:
                case eArticleType.Book:
                case eArticleType.Composition:
                    AddRegularArticle(article, unit, ref listArticlesForInventory);
                    break;
                case eArticleType.Magazine:
                    AddMagazineArticle(article, unit, ref listArticlesForInventory);
                    break;
                case eArticleType.Matrix:
                    AddMatrixArticle(article, unit, ref listArticlesForInventory);
                    break;
            }

            return listArticlesForInventory;
        }
        /// <summary>
        /// Batch-controlled articles give one line per active batch, serial-controlled ones one
        /// line per serial number with no active filter, and plain stock control a single line. Any
        /// other stock mode adds nothing, and so does a batch article with no active batches.
        /// </summary>
        private void AddRegularArticle(Article article, Unit unit, ref List<cArticleForInventory> listArticlesForInventory)
        {
            if (article.ShouldDoStockControl == (int)eShouldDoStockControl.YesByBatch)
            {
                foreach (ArticleBatch articleBatch in CompanyDatabase.ArticleBatches.Where(ab => ab.ArticleID == article.ID && ab.IsActive))
                {
                    listArticlesForInventory.Add(new cArticleForInventory
                    {
                        Article = article,
                        ArticleMatrix = null,
                        ArticleIssueNumber = null,
                        ArticleBatch = articleBatch,
                        ArticleSerialNumber = null,
                        Unit = unit,
                        UnitAbsoluteValue = unit.AbsoluteValue,
                        Quantity = null,
                        UseArticleScale = false
                    });
                }
            }
            else if(article.ShouldDoStockControl == (int)eShouldDoStockControl.YesBySerialNumber)
            {
                foreach (ArticleSerialNumber articleSerialNumber in CompanyDatabase.ArticleSerialNumbers.Where(asn => asn.ArticleID == article.ID))
                {
                    listArticlesForInventory.Add(new cArticleForInventory
                    {
                        Article = article,
                        ArticleMatrix = null,
                        ArticleIssueNumber = null,
                        ArticleBatch = null,
                        ArticleSerialNumber = articleSerialNumber,
                        Unit = unit,
                        UnitAbsoluteValue = unit.AbsoluteValue,
                        Quantity = null,
                        UseArticleScale = false
                    });
                }
            }
            else if(article.ShouldDoStockControl == (int)eShouldDoStockControl.Yes)
            {
                listArticlesForInventory.Add(new cArticleForInventory
                {
                    Article = article,
                    ArticleMatrix = null,
                    ArticleIssueNumber = null,
                    ArticleBatch = null,
                    ArticleSerialNumber = null,
                    Unit = unit,
                    UnitAbsoluteValue = unit.AbsoluteValue,
                    Quantity = null,
                    UseArticleScale = false
                });
            }
        }
        /// <summary>
        /// One line per issue number of the magazine, with no active filter, each counted in the
        /// given unit.
        /// </summary>
        private void AddMagazineArticle(Article article, Unit unit, ref List<cArticleForInventory> listArticlesForInventory)
        {
            foreach (ArticleIssueNumber articleIssueNumber in CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ArticleID == article.ID))
            {
                listArticlesForInventory.Add(new cArticleForInventory
                {
                    Article = article,
                    ArticleMatrix = null,
                    ArticleIssueNumber = articleIssueNumber,
                    ArticleBatch = null,
                    Unit = unit,
                    UnitAbsoluteValue = unit.AbsoluteValue,
                    Quantity = null,
                    UseArticleScale = false
                });
            }
        }
        /// <summary>
        /// One line per variant that BFArticle.GetMatrixFromArticle returns when called with true
        /// as its second argument.
        /// </summary>
        private void AddMatrixArticle(Article article, Unit unit, ref List<cArticleForInventory> listArticlesForInventory)
        {
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            foreach (BFArticle.cArticleMatrix articleMatrixInfo in bfArticle.GetMatrixFromArticle(article.ID, true))
            {
                listArticlesForInventory.Add(new cArticleForInventory
                {
                    Article = article,
                    ArticleMatrix = articleMatrixInfo.ArticleMatrix,
                    ArticleIssueNumber = null,
                    ArticleBatch = null,
                    Unit = unit,
                    UnitAbsoluteValue = unit.AbsoluteValue,
                    Quantity = null,
                    UseArticleScale = false
                });
            }
        }

        public enum eAddArticlesToInventoryResult { Canceled, Processing, ArticlesNotFound, Success, Error }
        /// <summary>
        /// Bulk-adds the filtered articles to a header in two passes, gathering and then inserting,
        /// with Progress and Cancel polled in each. Processing marks the working state between
        /// passes: an empty gather becomes ArticlesNotFound, and a finished insert pass becomes
        /// Success. setToZero counts every line as 0; otherwise lines keep a null quantity, so new
        /// lines copy their previous quantity and move no stock.
        /// </summary>
        public eAddArticlesToInventoryResult AddArticlesToInventory(BFInventory.cInsertArticlesFilter filter,
            int inventoryHeaderID, int userAccountID, DateTime currentDateTime, Func<bool> Cancel, Action<bool, int, int, string> Progress,
            bool setToZero, bool skipIfExists, bool IncludeWarehouseArticlesOnly, bool IncludeInactiveArticlesWithStock)
        {
            eAddArticlesToInventoryResult ret = eAddArticlesToInventoryResult.Processing;

            List<cArticleForInventory> listArticlesForInventory = new List<cArticleForInventory>();

            ret = GetNewArticlesForInventory(filter, inventoryHeaderID, Cancel, Progress, IncludeWarehouseArticlesOnly, IncludeInactiveArticlesWithStock, out listArticlesForInventory);

            // A gather that returns Canceled skips both this check and the insert pass.
            if(ret == eAddArticlesToInventoryResult.Processing && listArticlesForInventory.Count() == 0)
            {
                ret = eAddArticlesToInventoryResult.ArticlesNotFound;
            }

            if (ret == eAddArticlesToInventoryResult.Processing)
            {
                ret = ProcessArticlesInInventory(listArticlesForInventory, inventoryHeaderID, userAccountID,
                        currentDateTime, Cancel, Progress, setToZero, skipIfExists);
                if (ret == eAddArticlesToInventoryResult.Processing)
                    ret = eAddArticlesToInventoryResult.Success;
            }

            // The header is always marked FinishedProcessing at the end, whether the run was
            // canceled, found nothing, failed to save a line or succeeded.
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == inventoryHeaderID).Single();
            inventoryHeader.LastChangeDate = currentDateTime;
            inventoryHeader.LastChangeUserAccountID = userAccountID;
            inventoryHeader.Status = eInventoryStatus.FinishedProcessing.AsByte();
            CompanyDatabase.SubmitChanges();

            return ret;
        }

        /// <summary>
        /// The stock articles of the filter (code and family ranges), each one expanded into its batches, serial numbers, issue numbers or variants, counted
        /// in its stock unit. Inactive articles come in only when they have stock in the
        /// inventory's warehouse, and with IncludeWarehouseArticlesOnly only articles with stock
        /// settings there. Gives Canceled when the run is canceled, Processing otherwise.
        /// </summary>
        private eAddArticlesToInventoryResult GetNewArticlesForInventory(BFInventory.cInsertArticlesFilter filter, int inventoryHeaderID, Func<bool> Cancel, Action<bool, int, int, string> Progress,
            bool IncludeWarehouseArticlesOnly, bool IncludeInactiveArticlesWithStock, out List<cArticleForInventory> listArticlesForInventory)
        {
            listArticlesForInventory = new List<cArticleForInventory>();
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == inventoryHeaderID).Single();
            int warehouseID = inventoryHeader.WarehouseID;

            // The family join is inner, so an article whose family row is missing drops out; the
            // three lower levels are left joins that give null codes when the article has no such
            // level.
            var query = from a in CompanyDatabase.Articles
                        join f in CompanyDatabase.Families on a.FamilyID equals f.ID
                        join sf in CompanyDatabase.SubFamilies on a.SubFamilyID equals sf.ID into sfs
                        from sf in sfs.DefaultIfEmpty()
                        join ssf in CompanyDatabase.SubSubFamilies on a.SubSubFamilyID equals ssf.ID into ssfs
                        from ssf in ssfs.DefaultIfEmpty()
                        join sssf in CompanyDatabase.SubSubSubFamilies on a.SubSubSubFamilyID equals sssf.ID into sssfs
                        from sssf in sssfs.DefaultIfEmpty()
                        where a.ShouldDoStockControl != 0
                        select new { Article = a, FamilyCode = f.FamilyCode, SubFamilyCode = (int?)sf.Code, SubSubFamilyCode = (int?)ssf.Code, SubSubSubFamilyCode = (int?)sssf.Code };

            // Article code bounds are inclusive string comparisons, so with bounds "A10" and "A2"
            // the code "A15" falls inside.
            if (!string.IsNullOrEmpty(filter.FromArticleCode))
                query = query.Where(q => string.Compare(q.Article.ArticleCode, filter.FromArticleCode) >= 0);
            if (!string.IsNullOrEmpty(filter.ToArticleCode))
                query = query.Where(q => string.Compare(q.Article.ArticleCode, filter.ToArticleCode) <= 0);
            if (filter.FromFamilyCode.HasValue)
                query = query.Where(q => q.FamilyCode >= filter.FromFamilyCode.Value);
            if (filter.ToFamilyCode.HasValue)
                query = query.Where(q => q.FamilyCode <= filter.ToFamilyCode.Value);
            // A lower-level From bound applies only when above 0 and then drops articles without
            // that level, because a null code fails the comparison; the To bounds below keep such
            // articles explicitly.
            if (filter.FromSubFamilyCode > 0)
                query = query.Where(q => q.SubFamilyCode >= filter.FromSubFamilyCode.Value);
            if (filter.ToSubFamilyCode.HasValue)
                query = query.Where(q => q.SubFamilyCode == null || q.SubFamilyCode <= filter.ToSubFamilyCode.Value);
            if (filter.FromSubSubFamilyCode > 0)
                query = query.Where(q => q.SubSubFamilyCode >= filter.FromSubSubFamilyCode.Value);
            if (filter.ToSubSubFamilyCode.HasValue)
                query = query.Where(q => q.SubSubFamilyCode == null || q.SubSubFamilyCode <= filter.ToSubSubFamilyCode.Value);
            if (filter.FromSubSubSubFamilyCode > 0)
                query = query.Where(q => q.SubSubSubFamilyCode >= filter.FromSubSubSubFamilyCode.Value);
            if (filter.ToSubSubSubFamilyCode.HasValue)
                query = query.Where(q => q.SubSubSubFamilyCode == null || q.SubSubSubFamilyCode <= filter.ToSubSubSubFamilyCode.Value);
            // Keeps only articles that have a stock row for the header's warehouse.
            if (IncludeWarehouseArticlesOnly)
                query = query.Where(q => CompanyDatabase.ArticleStocks.Any(ast => ast.ArticleID == q.Article.ID && ast.WarehouseID == warehouseID));

            List<Article> articles = query.OrderBy(q => q.Article.ArticleCode).Select(q => q.Article).ToList();
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // All units are loaded once so each article's stock unit is found without a query; an
            // article whose unit has no row is skipped.
            Dictionary<int, Unit> units = CompanyDatabase.Units.ToDictionary(u => u.ID);

            int progressCounter = 0;
            foreach (Article article in articles)
            {
                if (Progress != null)
                {
                    // Progress gets (false, total, index before increment, resource key), so the
                    // first call reports 0 of N.
                    Progress.Invoke(false, articles.Count, progressCounter++, "InventoryInsertArticlesProgressBoxPreparing");
                }
                if (Cancel != null && Cancel.Invoke() == true)
                {
                    return eAddArticlesToInventoryResult.Canceled;
                }
                // Inactive articles are skipped unless IncludeInactiveArticlesWithStock is set and
                // their stock in the warehouse is nonzero; because of the short-circuit, GetStock
                // runs only for inactive articles.
                if (!article.IsActive && !(IncludeInactiveArticlesWithStock && bfArticle.GetStock(warehouseID, article.ID, null, null, null, null, null) != 0))
                {
                    continue;
                }
                Unit unit;
                if (!units.TryGetValue(article.StockUnitID, out unit))
                {
                    continue;
                }
                listArticlesForInventory.AddRange(GetArticlesForInventory(article, unit));
            }

            return eAddArticlesToInventoryResult.Processing;
        }

        /// <summary>
        /// Sets and saves the header's status on its own, through SubmitChangesResolveConflict
        /// rather than SubmitChanges.
        /// </summary>
        private void SetInventoryStatus(int inventoryHeaderID, eInventoryStatus status)
        {
            CompanyDatabase.InventoryHeaders
                .Where(ih => ih.ID == inventoryHeaderID)
                .Single()
                .Status = status.AsByte();
            CompanyDatabase.SubmitChangesResolveConflict();
        }

        /// <summary>
        /// Marks the header Processing, then inserts the gathered lines one by one through
        /// AddInventoryDetail. A failed insert or update sets Error but the loop goes on, so later
        /// lines are still added. Cancel is checked after each line and ends the loop with
        /// Canceled, which replaces an earlier Error.
        /// </summary>
        private eAddArticlesToInventoryResult ProcessArticlesInInventory(List<cArticleForInventory> listArticlesForInventory, int inventoryHeaderID, int userAccountID, DateTime currentDateTime,
            Func<bool> Cancel, Action<bool, int, int, string> Progress, bool setToZero, bool skipIfExists)
        {
            int progressCounter = 0;
            int progressCount = listArticlesForInventory.Count();

            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == inventoryHeaderID).Single();
            eAddArticlesToInventoryResult result = eAddArticlesToInventoryResult.Processing;

            SetInventoryStatus(inventoryHeaderID, eInventoryStatus.Processing);

            BFDocument bfDocument = new BFDocument(CompanyDatabase, null);
            // Computed once for the whole run rather than per line: the filter asks for
            // non-deleted, stock-affecting transactions from the inventory date in this warehouse,
            // of the three listed types, ignoring this header. The result is passed to every
            // AddInventoryDetail call for its previous-quantity lookup.
            ArticleIDsInTransactions articleIDsInTransactions = bfDocument.GetArticlesIDsWithTransactionsForFilter(new cListOfArticleTransactionsFilter()
            {
                IsDeleted = false,
                OnlyIfAffectedStock = true,
                StartDate = inventoryHeader.InventoryDate,
                ListWarehouseIDs = new List<int> { inventoryHeader.WarehouseID },
                AllowedDocumentTransactionTypes = new eTransactionType[] { eTransactionType.Standard, eTransactionType.StockTransfer, eTransactionType.Fabrication },
                IgnoreInventoryHeaderID = inventoryHeader.ID
            });

            foreach (cArticleForInventory articleForInventory in listArticlesForInventory)
            {
                if (Progress != null)
                {
                    Progress.Invoke(false, progressCount, progressCounter++, "InventoryInsertArticlesProgressBoxInserting");
                }

                // The header loaded once at the start is reused for every line; AddInventoryDetail
                // reads its ID, warehouse and inventory date.
                eInventoryAddArticleResult addResult = AddInventoryDetail(currentDateTime, userAccountID, inventoryHeader,
                    articleForInventory.Article, articleForInventory.ArticleMatrix, articleForInventory.ArticleIssueNumber, articleForInventory.ArticleBatch, articleForInventory.ArticleSerialNumber,
                    articleForInventory.Unit, articleForInventory.UnitAbsoluteValue, setToZero ? 0.0 : articleForInventory.Quantity, articleForInventory.UseArticleScale, skipIfExists, articleIDsInTransactions);
                if (addResult == eInventoryAddArticleResult.ErrorInserting || addResult == eInventoryAddArticleResult.ErrorUpdating)
                    result = eAddArticlesToInventoryResult.Error;
                
                if (Cancel != null && Cancel.Invoke() == true)
                {
                    result = eAddArticlesToInventoryResult.Canceled;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks, in order: the date isn't after the working day, no other inventory exists for
        /// the warehouse that day (unless skipped), no blocking open document exists, and no
        /// inventory falls on a later day. The first failure is returned.
        /// </summary>
        public eInventoryCreateStatus ValidateInventoryCreation(DateTime currentWorkingDateTime, DateTime inventoryDateTime, int warehouseID, bool skipInventoryExistanceTest, out string extraInformation)
        {
            extraInformation = "";

            // The comparison is by day only, so a later time on the working day is accepted.
            if(inventoryDateTime.Date > currentWorkingDateTime.Date)
            {
                return eInventoryCreateStatus.InventoryDateCantBeInTheFuture;
            }

            if(!skipInventoryExistanceTest)
            {
                // Any inventory of this warehouse on the same calendar day blocks creation;
                // ProcessAutomaticInventory skips this check when it reuses an existing header.
                if(CompanyDatabase.InventoryHeaders.Where(i => i.WarehouseID == warehouseID && i.InventoryDate.Date == inventoryDateTime.Date).Any())
                {
                    return eInventoryCreateStatus.InventoryAlreadyExists;
                }
            }

            // Unlike CheckIfInventoryIsEditable, deleted documents are excluded and the full
            // inventory time is used. The earliest blocking document's type code, number and year
            // go into extraInformation, separated by spaces.
            var v = CompanyDatabase.DocumentHeaders
                .Join(CompanyDatabase.DocumentTypes, dh => dh.DocumentTypeID, dt => dt.ID, (dh, dt) => new { dh, dt })
                .Where(q => !q.dh.IsClosed && !q.dh.IsDeleted && q.dh.TransactionType != (int)eTransactionType.PurchaseOrder && q.dh.DocumentDate < inventoryDateTime && (q.dh.SourceWarehouseID == warehouseID || q.dh.TargetWarehouseID == warehouseID))
                .OrderBy(q => q.dh.DocumentDate)
                .Select(q => new { DocumentTypeCode = q.dt.Code, q.dh.DocumentNumber, q.dh.DocumentYear })
                .FirstOrDefault();

            if (v != null)
            {
                extraInformation = string.Format("{0} {1} {2}", v.DocumentTypeCode, v.DocumentNumber, v.DocumentYear);
                return eInventoryCreateStatus.CantBeCreatedHavingOpenDocuments;
            }

            // Compared by day, so another inventory earlier on the same day isn't caught here;
            // only the same-day check catches it, when that check runs.
            if (CompanyDatabase.InventoryHeaders.Where(ih => ih.InventoryDate.Date > inventoryDateTime.Date && ih.WarehouseID == warehouseID).Any())
            {
                return eInventoryCreateStatus.CantBeCreatedHavingAnotherInventoryAfter;
            }

            return eInventoryCreateStatus.AllOk;
        }

        private enum eAutomaticInventoryInfoType { Process, Create }
        private enum eAutomaticInventoryDatePeriod { Future, Past }
        /// <summary>
        /// Builds one schedule occurrence from the Process or the Create settings: in the current
        /// year with the stored month for yearly schedules, otherwise in the current month. For
        /// Create it moves back one period when the occurrence is still ahead of currentDateTime,
        /// giving the inventory moment; the Process branches move it forward when it has already
        /// passed. An unhandled day type gives null.
        /// </summary>
        private DateTime? GetAutomaticInventoryDateTime(AutomaticInventory automaticInventory, DateTime currentDateTime, eAutomaticInventoryInfoType infoType)
        {
            DateTime? Ret = null;

            eAutomaticInventoryDayType automaticInventoryDayType = (eAutomaticInventoryDayType)automaticInventory.ProcessDayType;
            byte month = automaticInventory.ProcessMonth;
            byte hour = automaticInventory.ProcessHour;
            byte minutes = automaticInventory.ProcessMinutes;
            byte dayOfMonth = automaticInventory.ProcessDayOfMonth;
            eAutomaticInventoryDatePeriod inventoryDatePeriod = eAutomaticInventoryDatePeriod.Future;

            if (infoType == eAutomaticInventoryInfoType.Create)
            {
                automaticInventoryDayType = (eAutomaticInventoryDayType)automaticInventory.CreateDayType;
                month = automaticInventory.CreateMonth;
                hour = automaticInventory.CreateHour;
                minutes = automaticInventory.CreateMinutes;
                dayOfMonth = automaticInventory.CreateDayOfMonth;
                inventoryDatePeriod = eAutomaticInventoryDatePeriod.Past;
            }
            
            switch (automaticInventoryDayType)
            {
                case eAutomaticInventoryDayType.FirstDayOfMonth:

                    if (automaticInventory.AutomaticInventoryType == (int)eAutomaticInventoryType.Yearly)
                    {
                        // Yearly, month 3 at 06:00, checked in May: Process moves to 1 March of
                        // next year because this year's has passed, while Create keeps 1 March of
                        // this year.
                        Ret = new DateTime(currentDateTime.Year, month, 1, hour, minutes, 0);
                        
                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Future)
                        {
                            if(Ret < currentDateTime)
                            {
                                Ret = new DateTime(currentDateTime.AddYears(1).Year, month, 1, hour, minutes, 0);
                            }
                        }
                        else
                        if(inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                Ret = new DateTime(currentDateTime.AddYears(-1).Year, month, 1, hour, minutes, 0);
                            }
                        }
                    }
                    else
                    {
                        Ret = new DateTime(currentDateTime.Year, currentDateTime.Month, 1, hour, minutes, 0);
                        
                        if(inventoryDatePeriod == eAutomaticInventoryDatePeriod.Future)
                        {
                            if(Ret < currentDateTime)
                            {
                                // AddMonths(1) carries the year, so a December occurrence that has
                                // passed moves to 1 January of the next year.
                                Ret = new DateTime(currentDateTime.AddMonths(1).Year, currentDateTime.AddMonths(1).Month, 1, hour, minutes, 0);
                            }
                        }
                        else
                        if(inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                Ret = new DateTime(currentDateTime.AddMonths(-1).Year, currentDateTime.AddMonths(-1).Month, 1, hour, minutes, 0);
                            }
                        }
                    }

                    break;
                case eAutomaticInventoryDayType.LastDayOfMonth:

                    if (automaticInventory.AutomaticInventoryType == (int)eAutomaticInventoryType.Yearly)
                    {
                        // DaysInMonth follows the year, so a yearly last-day schedule for month 2
                        // lands on the 29th in leap years and the 28th otherwise.
                        Ret = new DateTime(currentDateTime.Year, month, DateTime.DaysInMonth(currentDateTime.Year, month), hour, minutes, 0);

                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Future)
                        {
                            if (Ret < currentDateTime)
                            {
                                // The last day is recomputed for the shifted year rather than
                                // copied from Ret, so February's end follows that year.
                                DateTime dtNext = Ret.Value.AddYears(1);
                                Ret = new DateTime(dtNext.Year, dtNext.Month, DateTime.DaysInMonth(dtNext.Year, dtNext.Month), hour, minutes, 0);
                            }
                        }
                        else
                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                DateTime dtNext = Ret.Value.AddYears(-1);
                                Ret = new DateTime(dtNext.Year, dtNext.Month, DateTime.DaysInMonth(dtNext.Year, dtNext.Month), hour, minutes, 0);
                            }
                        }
                    }
                    else
                    {
                        Ret = new DateTime(currentDateTime.Year, currentDateTime.Month, DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month), hour, minutes, 0);
                        
                        // Create example: a monthly last-day schedule at 23:00 checked on the 10th
                        // finds this month's last day still ahead and uses the previous month's
                        // last day instead.
                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                DateTime dtNext = currentDateTime.AddMonths(-1);
                                Ret = new DateTime(dtNext.Year, dtNext.Month, DateTime.DaysInMonth(dtNext.Year, dtNext.Month), hour, minutes, 0);
                            }
                        }
                    }

                    break;
                case eAutomaticInventoryDayType.SpecificDay:

                    if (automaticInventory.AutomaticInventoryType == (int)eAutomaticInventoryType.Yearly)
                    {
                        // The stored day is clamped to the month's length and to at least 1: day
                        // 31 in April gives the 30th, day 0 gives the 1st.
                        int day = Math.Min(dayOfMonth, DateTime.DaysInMonth(currentDateTime.Year, month));
                        day = Math.Max(day, 1);

                        Ret = new DateTime(currentDateTime.Year, month, day, hour, minutes, 0);

                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Future)
                        {
                            if (Ret < currentDateTime)
                            {
                                int day2 = Math.Min(dayOfMonth, DateTime.DaysInMonth(Ret.Value.AddYears(1).Year, Ret.Value.AddYears(1).Month));
                                day2 = Math.Max(day2, 1);
                                Ret = new DateTime(Ret.Value.AddYears(1).Year, Ret.Value.AddYears(1).Month, day2, hour, minutes, 0);
                            }
                        }
                        else
                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                int day2 = Math.Min(dayOfMonth, DateTime.DaysInMonth(Ret.Value.AddYears(-1).Year, Ret.Value.AddYears(-1).Month));
                                day2 = Math.Max(day2, 1);
                                Ret = new DateTime(Ret.Value.AddYears(-1).Year, Ret.Value.AddYears(-1).Month, day2, hour, minutes, 0);
                            }
                        }
                    }
                    else
                    {
                        // The clamp is always recomputed from the stored day, so day 31 gives the
                        // 30th in a 30-day month and the 31st again in the following 31-day month.
                        int day = Math.Min(dayOfMonth, DateTime.DaysInMonth(currentDateTime.Year, currentDateTime.Month));
                        day = Math.Max(day, 1);

                        Ret = new DateTime(currentDateTime.Year, currentDateTime.Month, day, hour, minutes, 0);

                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Future)
                        {
                            if (Ret < currentDateTime)
                            {
                                int day2 = Math.Min(dayOfMonth, DateTime.DaysInMonth(currentDateTime.AddMonths(1).Year, Ret.Value.AddMonths(1).Month));
                                day2 = Math.Max(day2, 1);
                                Ret = new DateTime(currentDateTime.AddMonths(1).Year, currentDateTime.AddMonths(1).Month, day2, hour, minutes, 0);
                            }
                        }
                        else
                        if (inventoryDatePeriod == eAutomaticInventoryDatePeriod.Past)
                        {
                            if (Ret > currentDateTime)
                            {
                                int day2 = Math.Min(dayOfMonth, DateTime.DaysInMonth(currentDateTime.AddMonths(-1).Year, Ret.Value.AddMonths(-1).Month));
                                day2 = Math.Max(day2, 1);
                                Ret = new DateTime(currentDateTime.AddMonths(-1).Year, currentDateTime.AddMonths(-1).Month, day2, hour, minutes, 0);
                            }
                        }
                    }

                    break;
            }

            return Ret;
        }

        /// <summary>
        /// Queues one run for each active warehouse flagged for automatic inventory once the next
        /// Process time is within HoursBeforeAutomaticInventoriesQueue hours. A warehouse that
        /// already has any queue row gets no new one; new rows wait in WaitingForScheduledStartDate
        /// with the computed time as ScheduledStartDate.
        /// </summary>
        public void SetAutomaticInventoriesToProcess(AutomaticInventory automaticInventory, DateTime currentDateTime)
        {
            DateTime? inventoryProcessDateTime = GetAutomaticInventoryDateTime(automaticInventory, currentDateTime, eAutomaticInventoryInfoType.Process);

            // A run computed for 03:00 tomorrow and checked at 09:00 today is 18 hours away,
            // inside the 24-hour window, so it is queued.
            if (inventoryProcessDateTime != null && inventoryProcessDateTime.Value < currentDateTime.AddHours(HoursBeforeAutomaticInventoriesQueue))
            {
                foreach (Warehouse warehouse in  CompanyDatabase.Warehouses.Where(w => w.IsActive && w.AutomaticInventory))
                {
                    if (!CompanyDatabase.AutomaticInventoryQueues.Where(aiq => aiq.WarehouseID == warehouse.ID).Any())
                    {
                        CompanyDatabase.AutomaticInventoryQueues.InsertOnSubmit(new AutomaticInventoryQueue()
                        {
                            WarehouseID = warehouse.ID,
                            Status = (int)eAutomaticInventoryQueueStatus.WaitingForScheduledStartDate,
                            ScheduledStartDate = inventoryProcessDateTime.Value
                        });
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each creation status to its resource key; any other value, including AllOk, gives
        /// an empty string.
        /// </summary>
        public string GetInventoryCreateStatusResourceID(eInventoryCreateStatus inventoryCreateStatus)
        {
            switch (inventoryCreateStatus)
            {
                case eInventoryCreateStatus.InventoryDateCantBeInTheFuture:
                    return "InventoryCreateStatusInventoryDateCantBeInTheFuture";
                case eInventoryCreateStatus.InventoryAlreadyExists:
                    return "InventoryCreateStatusInventoryAlreadyExists";
                case eInventoryCreateStatus.CantBeCreatedHavingOpenDocuments:
                    return "InventoryCreateStatusCantBeCreatedHavingOpenDocuments";
                case eInventoryCreateStatus.CantBeCreatedHavingAnotherInventoryAfter:
                    return "InventoryCreateStatusCantBeCreatedHavingAnotherInventoryAfter";
                case eInventoryCreateStatus.InventoryQueueNotFound:
                    return "InventoryCreateStatusInventoryQueueNotFound";
                case eInventoryCreateStatus.AutomaticInventoryNotActive:
                    return "InventoryCreateStatusAutomaticInventoryNotActive";
                case eInventoryCreateStatus.CouldntGetAutomaticInventoryDateTime:
                    return "InventoryCreateStatusCouldntGetAutomaticInventoryDateTime";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Runs one queued automatic inventory. A queue row without a header gets a moment computed
        /// from the Create schedule relative to its ScheduledStartDate, is validated, and gets a
        /// new linked header. A row with a header reuses that header's ValueDate and skips the
        /// same-day check. Only AllOk then leads to the bulk add, EndDate and the queue finish; the
        /// validation status is returned.
        /// </summary>
        public eInventoryCreateStatus ProcessAutomaticInventory(int automaticInventoryQueueID, out DateTime? inventoryCreateDateTime, out string extraInformation)
        {
            InventoryHeader inventoryHeader = null;
            eInventoryCreateStatus eInventoryCreateStatus = eInventoryCreateStatus.NotDefined;
            inventoryCreateDateTime = null;
            extraInformation = "";

            AutomaticInventoryQueue automaticInventoryQueue = CompanyDatabase.AutomaticInventoryQueues
                .SingleOrDefault(aiq => aiq.ID == automaticInventoryQueueID);
            if (automaticInventoryQueue == null)
            {
                return eInventoryCreateStatus.InventoryQueueNotFound;
            }

            // Only the first AutomaticInventories row is read; a missing or inactive row stops
            // with AutomaticInventoryNotActive.
            AutomaticInventory automaticInventory = CompanyDatabase.AutomaticInventories.FirstOrDefault();
            if (automaticInventory != null && automaticInventory.IsActive)
            {
                bool inventoryDoesntExists = false;

                if (automaticInventoryQueue.InventoryHeaderID == null)
                {
                    //criar inventário
                    inventoryDoesntExists = true;
                    inventoryCreateDateTime = GetAutomaticInventoryDateTime(automaticInventory, automaticInventoryQueue.ScheduledStartDate, eAutomaticInventoryInfoType.Create);
                }
                else
                {
                    //caso já exista o inventário
                    inventoryDoesntExists = false;
                    inventoryHeader = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == automaticInventoryQueue.InventoryHeaderID).Single();
                    inventoryCreateDateTime = inventoryHeader.ValueDate;
                }

                if (inventoryCreateDateTime != null)
                {
                    // The scheduled start stands in for "now", so the computed moment is validated
                    // against it rather than against the machine clock.
                    eInventoryCreateStatus = ValidateInventoryCreation(
                        automaticInventoryQueue.ScheduledStartDate,
                        inventoryCreateDateTime.Value,
                        automaticInventoryQueue.WarehouseID,
                        !inventoryDoesntExists,
                        out extraInformation
                    );

                    if (eInventoryCreateStatus == eInventoryCreateStatus.AllOk)
                    {
                        if (inventoryDoesntExists)
                        {
                            // StartDate takes the machine clock while InventoryDate and ValueDate
                            // take the computed moment.
                            inventoryHeader = new InventoryHeader()
                            {
                                WarehouseID = automaticInventoryQueue.WarehouseID,
                                InventoryDate = inventoryCreateDateTime.Value,
                                CreatedAutomatically = true,
                                CreationUserAccountID = automaticInventory.UserAccountID,
                                LastChangeUserAccountID = automaticInventory.UserAccountID,
                                StartDate = DateTime.Now,
                                ValueDate = inventoryCreateDateTime.Value,
                                Status = (int)eInventoryStatus.Initialized
                            };
                            CompanyDatabase.InventoryHeaders.InsertOnSubmit(inventoryHeader);
                            CompanyDatabase.SubmitChanges();

                            // The header is saved first so that its generated ID exists; storing
                            // it on the queue row lets UpdateAutomaticInventoryActivity, and a
                            // later call for the same row, find the header.
                            automaticInventoryQueue.InventoryHeaderID = inventoryHeader.ID;
                            CompanyDatabase.SubmitChanges();
                        }

                        Warehouse warehouse = CompanyDatabase.Warehouses.Single(w => w.ID == automaticInventoryQueue.WarehouseID);
                        bool cancel = false;
                        Stopwatch stopWatch = Stopwatch.StartNew();

                        // For a reused header skipIfExists is true, so lines already present are
                        // kept and only missing ones are added. RealStartDate must already be set
                        // on the queue row, since .Value throws on null.
                        var result = this.AddArticlesToInventory(null, inventoryHeader.ID, automaticInventory.UserAccountID,
                            automaticInventoryQueue.RealStartDate.Value, () => { return cancel;}, (initializing, total, current, messageResource) =>
                            {
                                // Progress is written to the queue at most every two seconds; when
                                // the queue row no longer exists the update returns false and the
                                // run stops at its next Cancel check.
                                if(stopWatch.ElapsedMilliseconds > 2000)
                                {
                                    cancel = !UpdateAutomaticInventoryActivity(inventoryHeader.ID, total, current, false);
                                    stopWatch.Restart();
                                }
                            }, warehouse.AutomaticInventorySetStockToZero, !inventoryDoesntExists, warehouse.AutomaticInventoryIncludeWarehouseArticlesOnly, warehouse.AutomaticInventoryIncludeInactiveArticles);

                        inventoryHeader = CompanyDatabase.InventoryHeaders.Single(ih => ih.ID == inventoryHeader.ID);
                        // EndDate is set whatever the result, which lets
                        // CheckIfInventoryIsEditable stop treating the header as still being
                        // created.
                        inventoryHeader.EndDate = DateTime.Now;
                        if(result == eAddArticlesToInventoryResult.Canceled)
                            inventoryHeader.Status = (int)eInventoryStatus.FinishedProcessing;
                        CompanyDatabase.SubmitChanges();

                        // Marks the queue row 100% and FinishedProcessing after every outcome,
                        // cancel and error included.
                        UpdateAutomaticInventoryActivity(inventoryHeader.ID, 1, 1, true);
                    }
                }
                else
                {
                    return eInventoryCreateStatus.CouldntGetAutomaticInventoryDateTime;
                }
            }
            else
            {
                return eInventoryCreateStatus.AutomaticInventoryNotActive;
            }

            return eInventoryCreateStatus;
        }

        /// <summary>
        /// Records the activity time and percent done on the queue row that points at the header:
        /// current 150 of total 600 gives 25, a total of 0 gives 0, and finished forces 100 and
        /// FinishedProcessing. Returns false when no row points at the header, which the progress
        /// callback in ProcessAutomaticInventory turns into a cancel.
        /// </summary>
        private bool UpdateAutomaticInventoryActivity(int inventoryHeaderID, int total, int current, bool finished)
        {
            AutomaticInventoryQueue automaticInventoryQueue = CompanyDatabase.AutomaticInventoryQueues
                .SingleOrDefault(aiq => aiq.InventoryHeaderID == inventoryHeaderID);
            if (automaticInventoryQueue != null)
            {
                automaticInventoryQueue.LastActivityDate = DateTime.Now;
                if (total != 0)
                    automaticInventoryQueue.Completed = (decimal)current * 100 / (decimal)(total);
                else
                    automaticInventoryQueue.Completed = 0;
                if (finished)
                {
                    automaticInventoryQueue.Completed = 100;
                    automaticInventoryQueue.Status = (int)eAutomaticInventoryQueueStatus.FinishedProcessing;
                }

                CompanyDatabase.SubmitChanges();
                return true;
            }

            return false;
        }
    }
}
