/*
 * Lets a user pick ranges of article codes, family levels and warehouse codes, plus an optional
 * inventory date, and then rebuilds the stock of the matching articles. When Confirm is pressed
 * with a date, every warehouse in the range must have an inventory on that day, and then a yes/no
 * confirmation is shown. lbConfirmRecalculateStock_Click logs the chosen ranges and hands the work
 * to RecalculateStockThread through Web.Global.CallMethodInANewThread. That method resets stock
 * and loads inventory and document movements into cStockTransaction records. It then replays them
 * in date order through BFArticle.SetStock, keeping a running tally that gives each later
 * inventory its previous quantity, and submits the changes. The bfFamily filter is built in OnInit
 * and shared by Page_Load and the family text-change handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DorneTia;

using Web.WebUserControls;
using Web.BusinessFunctions;

namespace Web.LanriVik
{
    public partial class ArticlesRecalculateStock : WebUIBasePage
    {
        /// <summary>
        /// One stock movement to replay, built from either an inventory line or a document line
        /// (and then optionally one of its components). Inventory movements fill the Inventory
        /// fields; document movements fill the Document fields, and a component movement also fills
        /// DocumentDetailComposition. RecalculateStockThread tells the two kinds apart by whether
        /// InventoryDetail is null.
        /// </summary>
        private class cStockTransaction
        {
            public int ArticleID;
            /// <summary>
            /// Each construction in RecalculateStockThread overwrites this with the inventory or
            /// document date, which is the sort key for the replay.
            /// </summary>
            public DateTime Date = DateTime.Now;
            public DocumentHeader DocumentHeader;
            public DocumentDetail DocumentDetail;
            public DocumentDetailComposition DocumentDetailComposition;
            public InventoryHeader InventoryHeader;
            public InventoryDetail InventoryDetail;
            /// <summary>
            /// Filled only for inventory movements, from the warehouseCodes dictionary.
            /// </summary>
            public int SourceWarehouseCode;
            /// <summary>
            /// For document lines this is the line's own source warehouse when set, otherwise the
            /// header's; for components it is the composition's source warehouse.
            /// </summary>
            public int SourceWarehouseID;
            public int? TargetWarehouseCode;
            /// <summary>
            /// Copied from the document header; it may lie outside the selected warehouse range,
            /// and the replay then passes null in its place.
            /// </summary>
            public int? TargetWarehouseID;
            public eShouldDoStockControl ShouldDoStockControl;
        }

        /// <summary>
        /// Created in OnInit on every request and used by Page_Load and the family text-change
        /// handlers, so it must exist before any of them run.
        /// </summary>
        private BFFamily bfFamily;
        private int userAccountID;

        public override string PageOptionID
        {
            get
            {
                return "utilsArticlesRecalculateStock";
            }
        }

        #region Events

        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand, builds the family filter from the page
        /// controls, and registers the progress box script. All of this happens before base.OnInit
        /// runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            bfFamily = new BFFamily(CompanyDatabase).
                        SetupFilter("ArticlesRecalculateStock", this, GetFamilyFilterfields(), true);

            // Ties the progress box, titled from the resources, to the lbConfirmRecalculateStock
            // control and the message box answer named ButtonYes.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmRecalculateStock.ID, "ButtonYes");

            base.OnInit(e);
        }

        /// <summary>
        /// Maps the page's from/to text boxes and their help lists, for each family level, onto the
        /// field set BFFamily works with.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = txtFromFamilyCode,
                wucHelpListFromFamilyCode = wucHLFromFamilyCode,

                txtToFamilyCode = txtToFamilyCode,
                wucHelpListToFamilyCode = wucHLToFamilyCode,

                txtFromSubFamilyCode = txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,

                txtToSubFamilyCode = txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,

                txtFromSubSubFamilyCode = txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,

                txtToSubSubFamilyCode = txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,

                txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,

                txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode,
            };
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left from a previous request, so that errors from
            // wucButton_OnCommand show only on the postback that raised them.
            wucMessagePanel1.ClearMessage();
            // First-request setup only; the help registration and filters below run on every
            // request.
            if (!IsPostBack)
            {
                bfFamily.RemoveFilterSessions();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The Cancel button only closes the window through client script.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // An unset level counts as 2. Level 1 shows only the sub-family row, 2 adds the
                // sub-sub row and 3 adds the sub-sub-sub row; level 0 hides all three.
                byte maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;
                TRSubFamily.Visible = maximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = maximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = maximumSubFamilyLevel >= 3;
                // The height grows 20 per family level on top of 230: level 2 gives 270 and level
                // 3 gives 290. An unset level again counts as 2.
                Window.Resize(700, (230 + (20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2))));

                BindForm();
            }

            RegisterTextboxHelp(txtFromArticleCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtToArticleCode, wucArticleHelpListToCode);

            // Runs on every request, so the family help lists and filters stay active across
            // postbacks.
            bfFamily.
                SetupHelpOptions().
                RegisterTextboxHelp().
                ApplyFilters();

            // Escape closes the window, the same as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the upper ends of the article, family and warehouse ranges with high default
        /// codes, leaving the lower ends empty, and puts the cursor in the first article box.
        /// </summary>
        private void BindForm()
        {
            txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            txtToFamilyCode.Text = "999999";
            txtToSubFamilyCode.Text = "999999";
            txtToSubSubFamilyCode.Text = "999999";
            txtToSubSubSubFamilyCode.Text = "999999";

            txtToWarehouseCode.Text = "9999";

            txtFromArticleCode.Focus();
        }

        /// <summary>
        /// Copying the lower code into the upper one turns the range into that single family by
        /// default; the user can then widen it in the To box, which gets focus.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;

            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves on to the next level only when its box is enabled, because a hidden or
        /// disabled box cannot take focus usefully.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtFromSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

            bfFamily.ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();
            if (txtFromSubSubFamilyCode.Enabled)
            {
                txtFromSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;

            bfFamily.ChangedSubSubFamilyFilter();
            txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();
            if (txtFromSubSubSubFamilyCode.Enabled)
            {
                txtFromSubSubSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The deepest level has no further level to notify or move to, so only the copy to the
        /// upper box and the focus change happen here.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Only the Confirm command is handled. The inventory check runs only when the date box
        /// converts to a value; otherwise the confirmation is shown at once.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                int FromWarehouseCode, ToWarehouseCode;

                DateTime? dtInventoryDate = ConvertToDateTime(txtInventoryDate.Text);
                if (dtInventoryDate.HasValue)
                {
                    // TryParse leaves 0 on empty or bad input, so an empty lower bound starts the
                    // range at 0.
                    int.TryParse(txtFromWarehouseCode.Text, out FromWarehouseCode);
                    int.TryParse(txtToWarehouseCode.Text, out ToWarehouseCode);

                    // An empty, invalid or zero upper bound falls back to 9999, the same value
                    // RecalculateStockThread uses.
                    if (ToWarehouseCode == 0)
                    {
                        ToWarehouseCode = Convert.ToInt32("9999"); 
                    }

                    Warehouse missingInventoryWarehouse = null;

                    // Walks the warehouses in the code range and stops at the first one with no
                    // inventory whose date part equals the chosen date. For example, if warehouses
                    // 1 to 3 are selected and only 1 and 3 have an inventory that day, warehouse 2
                    // is reported.
                    foreach (var warehouse in CompanyDatabase.Warehouses.Where(w => w.WarehouseCode >= FromWarehouseCode && w.WarehouseCode <= ToWarehouseCode))
                    {
                        if (CompanyDatabase.InventoryHeaders.
                                Where(ih => ih.WarehouseID == warehouse.ID && ih.InventoryDate.Date == dtInventoryDate).Any() == false)
                        {
                            missingInventoryWarehouse = warehouse;
                            break;
                        }
                    }

                    if (missingInventoryWarehouse != null)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"),
                                    Resource.GetFormatedString("UtilsArticlesRecalculateStockMissingInventoryFromSomeWarehouses", missingInventoryWarehouse.WarehouseCode, missingInventoryWarehouse.Designation));
                        // Returning here skips the confirmation, so the recalculation cannot start
                        // while a warehouse lacks its inventory.
                        return;
                    }
                }

                // The progress script passed here refers to lbConfirmRecalculateStock, whose click
                // handler below starts the actual work.
                MessageBox.Show(this, "UtilsArticlesRecalculateStockConfirmation", "", Resource.GetString("UtilsArticlesRecalculateStockConfirmation"), "",
                                    MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmRecalculateStock.ClientID), false);
            }
        }

        /// <summary>
        /// Writes an audit log entry with the terminal, the user and every range entered, then
        /// starts RecalculateStockThread on a new thread.
        /// </summary>
        protected void lbConfirmRecalculateStock_Click(object sender, EventArgs e)
        {
            var sbLogRecord = new StringBuilder();

            // The placeholders are reordered so each line reads from-label, from-value, to-label,
            // to-value, although the arguments are passed as from-label, from-value, to-value,
            // to-label.
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockArticleFromCode"), txtFromArticleCode.Text, txtToArticleCode.Text, Resource.GetString("UtilsArticlesRecalculateStockArticleToCode"));
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockFamilyFromCode"), txtFromFamilyCode.Text, txtToFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateStockFamilyToCode"));
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockSubFamilyFromCode"), txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateStockSubFamilyToCode"));
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockSubSubFamilyFromCode"), txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateStockSubSubFamilyToCode"));
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockSubSubSubFamilyFromCode"), txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateStockSubSubSubFamilyToCode"));
            sbLogRecord.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateStockWarehouseFromCode"), txtFromWarehouseCode.Text, txtToWarehouseCode.Text, Resource.GetString("UtilsArticlesRecalculateStockWarehouseToCode"));
            sbLogRecord.AppendFormat("{0}: {1} <br />", Resource.GetString("UtilsArticlesRecalculateStockInventoryDate"), txtInventoryDate.Text);

            LogTools.Add(LogTools.eType.Warning, Resource.GetString("MenuUtilsArticlesRecalculateStock"),
                            Resource.GetFormatedString("OperationByTerminal", CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code) + "<br />" +
                            Resource.GetFormatedString("OperationByUser", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" +
                            sbLogRecord.ToString());

            userAccountID = CurrentSession.UserAccount.ID;

            // From here on, progress and the outcome reach the user only through the
            // ProgressBox.SetInfo calls made inside RecalculateStockThread.
            Web.Global.CallMethodInANewThread(RecalculateStockThread);
        }

        /// <summary>
        /// Runs on its own thread: rebuilds the stock of the articles in the form's ranges that do
        /// stock control, in the warehouses of its code range. Their stock is reset (the ordered
        /// quantities are kept); with an inventory date the inventories of that day give the
        /// starting quantities and only later movements count, otherwise every movement counts.
        /// The movements (lines and components of documents not deleted, and later inventories)
        /// are applied again in date order. A later inventory sets the stock to its count, and its
        /// previous quantity becomes the stock rebuilt up to it.
        /// </summary>
        private void RecalculateStockThread()
        {
            // Any exception in the whole run is logged as a fatal error, and the progress box is
            // switched to its error state.
            try
            {
                int fromWarehouseCode, toWarehouseCode;
                // The ranges and the date are read again from the form with the same defaults as
                // wucButton_OnCommand: an empty lower bound is 0 and an empty or zero upper bound
                // is 9999.
                int.TryParse(txtFromWarehouseCode.Text, out fromWarehouseCode);
                int.TryParse(txtToWarehouseCode.Text, out toWarehouseCode);
                if (toWarehouseCode == 0)
                {
                    toWarehouseCode = 9999;
                }
                DateTime? inventoryDate = ConvertToDateTime(txtInventoryDate.Text);
                // With an inventory date of day D, startDate is midnight of D+1. Documents dated
                // on D itself are therefore left out, because that day's inventory count already
                // includes them.
                DateTime? startDate = inventoryDate.HasValue ? inventoryDate.Value.Date.AddDays(1) : (DateTime?)null;
                // Read once and passed to every SetStock call below.
                bool hasStockLicensed = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                // Maps the ID of each warehouse in the code range to its code. Membership in this
                // dictionary decides which warehouses every later step touches.
                Dictionary<int, int> warehouseCodes = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode >= fromWarehouseCode && w.WarehouseCode <= toWarehouseCode)
                                                                               .ToDictionary(w => w.ID, w => (int)w.WarehouseCode);
                // Only articles whose stock control is not No are taken, then narrowed by the
                // article and family ranges. The result maps the article ID to its control mode,
                // which is stored on each transaction.
                Dictionary<int, eShouldDoStockControl> articles = ArticlesUtilsFilter.Filter(CompanyDatabase.Articles.Where(a => a.ShouldDoStockControl != (byte)eShouldDoStockControl.No),
                        txtFromArticleCode.Text, txtToArticleCode.Text, txtFromFamilyCode.Text, txtToFamilyCode.Text, txtFromSubFamilyCode.Text, txtToSubFamilyCode.Text,
                        txtFromSubSubFamilyCode.Text, txtToSubSubFamilyCode.Text, txtFromSubSubSubFamilyCode.Text, txtToSubSubSubFamilyCode.Text)
                    .Select(a => new { a.ID, a.ShouldDoStockControl }).ToList().ToDictionary(a => a.ID, a => (eShouldDoStockControl)a.ShouldDoStockControl);

                // With no matching article nothing is reset, and the progress box ends with a
                // message saying so.
                if (!articles.Any())
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, 0, 0, Resource.GetString("UtilsArticlesRecalculateStockNoArticlesFound"), false, false);
                    return;
                }

                // Reset
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articles.Count, 0, Resource.GetString("UtilsArticlesRecalculateStockResetProgressBoxUpdating"), false, true);
                int processedCount = 0;
                foreach (int articleID in articles.Keys)
                {
                    bfArticle.ResetArticleStock(articleID, fromWarehouseCode, toWarehouseCode, false);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // Movements
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, Resource.GetString("UtilsArticlesRecalculateStockProgressBoxGettingTransactions"), false, true);
                List<cStockTransaction> startingInventory = new List<cStockTransaction>();
                List<cStockTransaction> transactions = new List<cStockTransaction>();

                // Only closed inventories are read. With a date, only those on or after that day
                // are read; without one, all of them are. The article and warehouse filter is
                // applied afterwards, in memory, against the two dictionaries.
                var inventoryLines = (from id in CompanyDatabase.InventoryDetails
                                      join ih in CompanyDatabase.InventoryHeaders on id.InventoryHeaderID equals ih.ID
                                      where ih.IsClosed && (inventoryDate == null || ih.InventoryDate >= inventoryDate.Value.Date)
                                      select new { id, ih }).ToList();
                foreach (var line in inventoryLines.Where(l => articles.ContainsKey(l.id.ArticleID) && warehouseCodes.ContainsKey(l.ih.WarehouseID)))
                {
                    cStockTransaction transaction = new cStockTransaction { ArticleID = line.id.ArticleID, Date = line.ih.InventoryDate, InventoryHeader = line.ih, InventoryDetail = line.id,
                                                                            SourceWarehouseID = line.ih.WarehouseID, SourceWarehouseCode = warehouseCodes[line.ih.WarehouseID],
                                                                            ShouldDoStockControl = articles[line.id.ArticleID] };
                    // An inventory on the chosen day, which is before startDate, gives the
                    // starting quantities. Later inventories, and all of them when there is no
                    // date, are replayed in date order like any other movement.
                    if (inventoryDate.HasValue && line.ih.InventoryDate < startDate.Value)
                        startingInventory.Add(transaction);
                    else
                        transactions.Add(transaction);
                }

                eTransactionType[] stockTransactionTypes = { eTransactionType.Standard, eTransactionType.StockTransfer, eTransactionType.Fabrication };
                // The types are cast to byte to match the header's TransactionType column in the
                // query below.
                List<byte> transactionTypes = stockTransactionTypes.Select(t => (byte)t).ToList();
                // Document lines are read when the document is not deleted, the line's stock
                // transaction type is not "=", the document type is one of the three above, and
                // the document is dated from startDate on.
                var documentLines = (from dd in CompanyDatabase.DocumentDetails
                                     join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                     where !dh.IsDeleted && dd.StockTransactionType != "=" && transactionTypes.Contains(dh.TransactionType) && (startDate == null || dh.DocumentDate >= startDate.Value)
                                     select new { dd, dh }).ToList();
                foreach (var line in documentLines)
                {
                    int sourceWarehouseID = line.dd.SourceWarehouseID ?? line.dh.SourceWarehouseID;
                    // A line counts when its article is selected and either its source or its
                    // target warehouse is in range. A transfer from outside the range into it is
                    // therefore still replayed.
                    if (articles.ContainsKey(line.dd.ArticleID) && (warehouseCodes.ContainsKey(sourceWarehouseID) || (line.dh.TargetWarehouseID.HasValue && warehouseCodes.ContainsKey(line.dh.TargetWarehouseID.Value))))
                    {
                        transactions.Add(new cStockTransaction { ArticleID = line.dd.ArticleID, Date = line.dh.DocumentDate, DocumentHeader = line.dh, DocumentDetail = line.dd,
                                                                 SourceWarehouseID = sourceWarehouseID, TargetWarehouseID = line.dh.TargetWarehouseID, ShouldDoStockControl = articles[line.dd.ArticleID] });
                    }
                }

                // Components of document lines, read with the same header and line filters as the
                // lines themselves. A component is kept only if its article is selected, one of
                // its warehouses is in range, and CanUpdateStock accepts its chain of parent
                // compositions.
                var componentLines = (from ddc in CompanyDatabase.DocumentDetailCompositions
                                      join dd in CompanyDatabase.DocumentDetails on ddc.DocumentDetailID equals dd.ID
                                      join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                      where !dh.IsDeleted && dd.StockTransactionType != "=" && transactionTypes.Contains(dh.TransactionType) && (startDate == null || dh.DocumentDate >= startDate.Value)
                                      select new { ddc, dd, dh }).ToList();
                foreach (var line in componentLines)
                {
                    if (articles.ContainsKey(line.ddc.ArticleComponentID) && (warehouseCodes.ContainsKey(line.ddc.SourceWarehouseID) || (line.dh.TargetWarehouseID.HasValue && warehouseCodes.ContainsKey(line.dh.TargetWarehouseID.Value)))
                        && CanUpdateStock(line.ddc.ParentDocumentDetailCompositionID))
                    {
                        transactions.Add(new cStockTransaction { ArticleID = line.ddc.ArticleComponentID, Date = line.dh.DocumentDate, DocumentHeader = line.dh, DocumentDetail = line.dd, DocumentDetailComposition = line.ddc,
                                                                 SourceWarehouseID = line.ddc.SourceWarehouseID, TargetWarehouseID = line.dh.TargetWarehouseID, ShouldDoStockControl = articles[line.ddc.ArticleComponentID] });
                    }
                }

                // The stock rebuilt so far, by article, warehouse and matrix, in base units.
                Dictionary<Tuple<int, int, int?>, double> rebuiltStock = new Dictionary<Tuple<int, int, int?>, double>();
                // Adds a signed base-unit quantity to the tally; a key seen for the first time
                // starts at 0 because TryGetValue leaves the default value.
                Action<int, int, int?, double> addToRebuiltStock = (articleID, warehouseID, articleMatrixID, quantity) =>
                {
                    Tuple<int, int, int?> key = Tuple.Create(articleID, warehouseID, articleMatrixID);
                    double current;
                    rebuiltStock.TryGetValue(key, out current);
                    rebuiltStock[key] = current + quantity;
                };

                // Stock was just reset, so adding each starting count as a "+" movement makes it
                // the stock. A count of 3 in a unit worth 12 adds 36 base units, and the tally
                // records the same 36.
                foreach (cStockTransaction transaction in startingInventory)
                {
                    InventoryDetail inventoryDetail = transaction.InventoryDetail;
                    double quantity = inventoryDetail.NewQuantity * inventoryDetail.UnitAbsoluteValue;
                    bfArticle.SetStock(hasStockLicensed, transaction.ArticleID, transaction.SourceWarehouseID, quantity, inventoryDetail.ArticleMatrixID, inventoryDetail.ArticleIssueNumberID,
                                       inventoryDetail.ArticleBatchID, inventoryDetail.ArticleSerialNumberID, "+", eTransactionType.Standard, eEntityType.Other);
                    addToRebuiltStock(transaction.ArticleID, transaction.SourceWarehouseID, inventoryDetail.ArticleMatrixID, quantity);
                }

                // OrderBy is stable, so movements with equal dates keep the order they were added
                // in: inventories, then document lines, then components.
                List<cStockTransaction> orderedTransactions = transactions.OrderBy(t => t.Date).ToList();
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, orderedTransactions.Count, 0, Resource.GetString("UtilsArticlesRecalculateStockProgressBoxUpdating"), false, true);
                processedCount = 0;
                foreach (cStockTransaction transaction in orderedTransactions)
                {
                    if (transaction.InventoryDetail != null)
                    {
                        // The count replaces the stock rebuilt up to the inventory, which becomes
                        // its previous quantity.
                        InventoryDetail inventoryDetail = transaction.InventoryDetail;
                        // The tally key uses only the article, warehouse and matrix. Batches,
                        // issue numbers and serial numbers are not tracked separately here.
                        Tuple<int, int, int?> key = Tuple.Create(transaction.ArticleID, transaction.SourceWarehouseID, inventoryDetail.ArticleMatrixID);
                        double previousQuantity;
                        rebuiltStock.TryGetValue(key, out previousQuantity);
                        double newQuantity = inventoryDetail.NewQuantity * inventoryDetail.UnitAbsoluteValue;
                        // For example, if the tally holds 40 and the count is 36, the difference
                        // is -4. SetStock then gets 4 with "-", and the tally becomes 36.
                        double difference = newQuantity - previousQuantity;
                        bfArticle.SetStock(hasStockLicensed, transaction.ArticleID, transaction.SourceWarehouseID, Math.Abs(difference), inventoryDetail.ArticleMatrixID, inventoryDetail.ArticleIssueNumberID,
                                           inventoryDetail.ArticleBatchID, inventoryDetail.ArticleSerialNumberID, difference >= 0 ? "+" : "-", eTransactionType.Standard, eEntityType.Other);
                        rebuiltStock[key] = newQuantity;
                        // The previous quantity is stored back in the inventory line's own unit:
                        // 40 base units in a unit worth 12 gives about 3.33. A zero unit value
                        // keeps the base quantity and avoids dividing by zero.
                        inventoryDetail.PreviousQuantity = inventoryDetail.UnitAbsoluteValue != 0 ? previousQuantity / inventoryDetail.UnitAbsoluteValue : previousQuantity;
                    }
                    else
                    {
                        DocumentHeader documentHeader = transaction.DocumentHeader;
                        DocumentDetail documentDetail = transaction.DocumentDetail;
                        string stockTransactionType = documentDetail.StockTransactionType;
                        double quantity;
                        int? articleMatrixID = null;
                        int? articleIssueNumberID = null;
                        List<int> batchIDs = new List<int>();
                        List<double> batchQuantities = new List<double>();
                        List<int?> serialNumberIDs = new List<int?>();

                        if (transaction.DocumentDetailComposition != null)
                        {
                            DocumentDetailComposition composition = transaction.DocumentDetailComposition;
                            // A component's quantity is its quantity per parent, times the
                            // parent's total quantity, times its unit value: 2 per parent on a
                            // line of 5 in a unit worth 1 gives 10.
                            quantity = composition.Quantity * composition.ParentTotalQuantity * composition.UnitAbsoluteValue;
                            // In a fabrication the components go the opposite way of the fabricated article.
                            if (documentHeader.TransactionType == (byte)eTransactionType.Fabrication && composition.ProductionType == (byte)eArticleProductionType.Fabrication)
                            {
                                // Only the direction string changes. The flipped value is used
                                // both for SetStock and for the tally sign below.
                                stockTransactionType = stockTransactionType == "+" ? "-" : "+";
                            }
                            // Batch quantities are converted to base units with the composition's
                            // unit value. Components leave the matrix and issue number null.
                            foreach (var batch in CompanyDatabase.DocumentDetailCompositionBatches.Where(b => b.DocumentDetailCompositionID == composition.ID).ToList())
                            {
                                batchIDs.Add(batch.ArticleBatchID);
                                batchQuantities.Add(batch.Quantity * composition.UnitAbsoluteValue);
                            }
                            serialNumberIDs = CompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(sn => sn.DocumentDetailCompositionID == composition.ID).Select(sn => sn.ArticleSerialNumberID).ToList();
                        }
                        else
                        {
                            // A plain line uses its own quantity, matrix and issue number, with
                            // batch quantities converted by the line's unit value.
                            quantity = documentDetail.Quantity * documentDetail.UnitAbsoluteValue;
                            articleMatrixID = documentDetail.ArticleMatrixID;
                            articleIssueNumberID = documentDetail.ArticleIssueNumberID;
                            foreach (var batch in CompanyDatabase.DocumentDetailBatches.Where(b => b.DocumentDetailID == documentDetail.ID).ToList())
                            {
                                batchIDs.Add(batch.ArticleBatchID);
                                batchQuantities.Add(batch.Quantity * documentDetail.UnitAbsoluteValue);
                            }
                            serialNumberIDs = CompanyDatabase.DocumentDetailSerialNumbers.Where(sn => sn.DocumentDetailID == documentDetail.ID).Select(sn => sn.ArticleSerialNumberID).ToList();
                        }

                        eTransactionType transactionType = (eTransactionType)documentHeader.TransactionType;
                        eEntityType entityType = (eEntityType)documentHeader.EntityType;
                        // A warehouse outside the selected range is passed as null, both to
                        // SetStock and to the tally.
                        int? sourceWarehouseID = warehouseCodes.ContainsKey(transaction.SourceWarehouseID) ? transaction.SourceWarehouseID : (int?)null;
                        int? targetWarehouseID = transaction.TargetWarehouseID.HasValue && warehouseCodes.ContainsKey(transaction.TargetWarehouseID.Value) ? transaction.TargetWarehouseID : null;

                        // With batches or serial numbers the stock moves by each of them, which
                        // together make the line's quantity.
                        if (batchIDs.Any())
                        {
                            // Batches take precedence over serial numbers. Each batch moves its
                            // own quantity, so the line quantity itself is not passed in this
                            // branch.
                            for (int i = 0; i < batchIDs.Count; i++)
                                bfArticle.SetStock(hasStockLicensed, transaction.ArticleID, sourceWarehouseID, targetWarehouseID, batchQuantities[i], articleMatrixID, articleIssueNumberID, batchIDs[i], null, stockTransactionType, transactionType, entityType);
                        }
                        else if (serialNumberIDs.Any())
                        {
                            // The line quantity is split evenly across the serial numbers: 3 units
                            // with 3 serial numbers give 1 each.
                            foreach (int? serialNumberID in serialNumberIDs)
                                bfArticle.SetStock(hasStockLicensed, transaction.ArticleID, sourceWarehouseID, targetWarehouseID, quantity / serialNumberIDs.Count, articleMatrixID, articleIssueNumberID, null, serialNumberID, stockTransactionType, transactionType, entityType);
                        }
                        else
                        {
                            bfArticle.SetStock(hasStockLicensed, transaction.ArticleID, sourceWarehouseID, targetWarehouseID, quantity, articleMatrixID, articleIssueNumberID, null, null, stockTransactionType, transactionType, entityType);
                        }

                        // The tally moves the source by the signed quantity and the target by the
                        // opposite. For example, a "-" movement of 5 from warehouse A to B adds -5
                        // to A and +5 to B.
                        double sign = stockTransactionType == "+" ? 1 : -1;
                        if (sourceWarehouseID.HasValue)
                            addToRebuiltStock(transaction.ArticleID, sourceWarehouseID.Value, articleMatrixID, sign * quantity);
                        if (targetWarehouseID.HasValue)
                            addToRebuiltStock(transaction.ArticleID, targetWarehouseID.Value, articleMatrixID, -sign * quantity);
                    }
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // The progress text announces the saving of the inventories' previous quantities.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, Resource.GetString("UtilsArticlesRecalculateStockUpdateInventoriesPreviousQuantity"), false, true);
                // Submits the tracked changes on CompanyDatabase, including the PreviousQuantity
                // values set during the replay.
                CompanyDatabase.SubmitChanges();

                // The final progress reports the article count, not the number of movements
                // replayed.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, articles.Count, articles.Count, Resource.GetString("UtilsArticlesRecalculateStockUpdated"), false, true);
            }
            catch (Exception ex)
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsArticlesRecalculateStockErrorUpdating"), false, false);
            }
        }

        /// <summary>
        /// Verifica se deve ou não atualiza o stock de uma composição com um determinado pai
        /// </summary>
        /// <param name="parentDocumentDetailCompositionID">ID da composição pai destino</param>
        private bool CanUpdateStock(int? parentDocumentDetailCompositionID)
        {
            // Encontrar a primeira composição pai do artigo que indique não se dever fazer stock
            while (parentDocumentDetailCompositionID.HasValue)
            {
                // Single throws unless exactly one composition matches the ID. Such an exception
                // ends the run through the catch block in RecalculateStockThread.
                var composicao = (from ddc in CompanyDatabase.DocumentDetailCompositions
                                  join a in CompanyDatabase.Articles on ddc.ArticleComponentID equals a.ID
                                  where ddc.ID == parentDocumentDetailCompositionID
                                  select new
                                  {
                                      ArticleType = ddc.ArticleType,
                                      ProductionType = ddc.ProductionType,
                                      ShouldDoStockControl = (eShouldDoStockControl?)a.ShouldDoStockControl,
                                      ParentDocumentDetailCompositionID = ddc.ParentDocumentDetailCompositionID
                                  }).Single();

                // The chain stops at the first ancestor whose article has stock control set to No,
                // or which is a composition made by fabrication. In either case the component is
                // not replayed on its own.
                if (composicao.ShouldDoStockControl == eShouldDoStockControl.No || (
                        composicao.ArticleType == (byte)eArticleType.Composition && composicao.ProductionType == (byte)eArticleProductionType.Fabrication)
                )
                {
                    return false;
                }

                // Moves one level up the chain; a null parent ends the loop.
                parentDocumentDetailCompositionID = composicao.ParentDocumentDetailCompositionID;
            }
            
            // Reached when no ancestor blocks the update, including at once when the component has
            // no parent.
            return true;
        }

        private void DebugLog(string Content, params object[] parameters)
        {
        }

        #endregion
    }
}
