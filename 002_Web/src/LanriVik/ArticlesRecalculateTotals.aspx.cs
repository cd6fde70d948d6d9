/*
 * Serves a page for rebuilding the transaction totals of a chosen set of articles, selected by
 * article code range, family ranges down to the configured sub-family depth and an optional begin
 * date. OnInit wires the Confirm button and the family filter engine, and Page_Load sets the
 * defaults and the help lists. Confirm only opens a Yes/No message box; the hidden link button's
 * click handler then logs the request and starts RecalculateTotalsThread on a new thread. That
 * worker reads the form's text boxes directly, resets every selected article, and replays the
 * qualifying document lines, reporting each phase through ProgressBox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Text;

namespace Web.LanriVik
{
    public partial class ArticlesRecalculateTotals : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsArticlesRecalculateTotals"; } }
        /// <summary>
        /// Family filter engine bound to the form's family text boxes and help lists; created in
        /// OnInit on every request and then used by Page_Load and by each family TextChanged
        /// handler.
        /// </summary>
        private BFFamily bfFamily;
        /// <summary>
        /// Set from the current session's user account just before the worker thread is started.
        /// </summary>
        private int userAccountID;

        #region Events

        /// <summary>
        /// Runs on every request, postbacks included, so the Confirm handler and the family engine
        /// exist before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            // adaptador para a Engine de filtragem de familias

            this.bfFamily = new BFFamily(CompanyDatabase).SetupFilter("ArticlesRecalculateTotals", this, this.GetFamilyFilterfields(), true);

            // Registers the progress-box script tied to the hidden link button's ID and the
            // "ButtonYes" name; the same link button's client ID is passed to the confirmation
            // message box later.
            ProgressBox.ProgressMessageBoxJavascriptFunction(
                this,
                Resource.GetString("ProgressBoxTitle"),
                this.lbConfirmRecalculateTotals.ID,
                "ButtonYes");


            base.OnInit(e);
        }

        public ArticlesRecalculateTotals() : base()
        {
        }

        /// <summary>
        /// Obter objeto de descriptor dos campos que fazem parte da autopesquisa de familias
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            // Pairs each from/to text box of the four family levels with its help-list control, so
            // the engine can read and filter all of them.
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
        /// Evento Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left by the previous request.
            this.wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // On the first request only, the engine's filter sessions are removed so the form
                // starts without earlier family filter values.
                this.bfFamily.RemoveFilterSessions();

                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Defaults to 2 when unset. Example: level 2 shows the sub and sub-sub rows, hides
                // the sub-sub-sub row, and the window below becomes 600 by 170 + 20 × 2 = 210;
                // level 0 hides all three rows and gives 170.
                byte maxFamLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;
                this.TRSubFamily.Visible = maxFamLevel >= 1;
                this.TRSubSubFamily.Visible = maxFamLevel >= 2;
                this.TRSubSubSubFamily.Visible = maxFamLevel >= 3;
                this.Window.Resize(600, 170 + 20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2));

                BindForm();
            }

            // Help lists are registered on every request, outside the IsPostBack check, so they
            // keep working after postbacks.
            this.RegisterTextboxHelp(this.txtFromArticleCode, this.wucArticleHelpListFromCode);
            this.RegisterTextboxHelp(this.txtToArticleCode, this.wucArticleHelpListToCode);

            // Order of the chain: help options, then text box help, then filters are applied to
            // the current values.
            this.bfFamily
               .SetupHelpOptions()
               .RegisterTextboxHelp()
               .ApplyFilters();

            // Escape closes the window with the same script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        /// <summary>
        /// Preencher os campos do formulário.
        /// </summary>
        private void BindForm()
        {
            // The To boxes start at a run of Z's and 999999 so that, unless the user narrows them,
            // the ranges reach up to those values.
            this.txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtToFamilyCode.Text = "999999";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtToSubSubSubFamilyCode.Text = "999999";

            this.txtFromArticleCode.Focus();
        }

        #region Métodos para a autopesquisa de Familias

        /// <summary>
        /// Evento para a caixa de texto da familía.
        /// Quando há alteração de texto, atualizar ambas as caixas de texto.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying From into To turns the range into a single family by default; focus moves to
            // To so the user can widen it.
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Evento para a caixa de texto da familía.
        /// Quando há alteração de texto, aplica os filtros e foca na próxima caixa.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedFamilyFilter();
            // Focus only moves to the next level when that text box is enabled.
            if (this.txtFromSubFamilyCode.Enabled) { this.txtFromSubFamilyCode.Focus(); }
        }

        /// <summary>
        /// Evento para a caixa de texto da sub familía.
        /// Quando há alteração de texto, atualizar ambas as caixas de texto.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.bfFamily.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        /// <summary>
        /// Evento para a caixa de texto da sub familía.
        /// Quando há alteração de texto, aplica os filtros e foca na próxima caixa.
        /// </summary>
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();
            if (this.txtFromSubSubFamilyCode.Enabled) { this.txtFromSubSubFamilyCode.Focus(); }
        }

        /// <summary>
        /// Evento para a caixa de texto da sub sub familía.
        /// Quando há alteração de texto, atualizar ambas as caixas de texto.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.bfFamily.ChangedSubSubFamilyFilter();
            this.txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Evento para a caixa de texto da sub sub familía.
        /// Quando há alteração de texto, aplica os filtros e foca na próxima caixa.
        /// </summary>
        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();
            if (this.txtFromSubSubSubFamilyCode.Enabled) { this.txtFromSubSubSubFamilyCode.Focus(); }
        }

        /// <summary>
        /// Evento para a caixa de texto da sub sub sub familía.
        /// Quando há alteração de texto, atualizar ambas as caixas de texto.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // At the deepest level no engine filter method is called; only the copy and the focus
            // change happen.
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }

        #endregion


        #region Eventos Globais

        /// <summary>
        /// Dispara o evento dos botões da página
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only "Confirm" is handled here; Cancel closes the window through the client-side
            // script set in Page_Load.
            switch (command)
            {
                case "Confirm":
                    // Nothing is recalculated here. The progress script passed as an argument
                    // refers to lbConfirmRecalculateTotals, whose click handler is where the work
                    // starts.
                    MessageBox.Show(
                        this,
                        "UtilsArticlesRecalculateTotalsConfirmation",
                        "",
                        Resource.GetString("UtilsArticlesRecalculateTotalsConfirmation"),
                        "",
                        MessageBox.eButtons.YesNo,
                        MessageBox.eIcon.Warning,
                        false,
                        ProgressBox.GetMessageBoxProgressScript(Page, this.lbConfirmRecalculateTotals.ClientID),
                        false,
                        true);

                break;
            }
        }
        
        protected void lbConfirmRecalculateTotals_Click(object sender, EventArgs e)
        {
            // Log
            StringBuilder messageText = new StringBuilder();
            // Argument {3} (the To label) is placed between the from and to values, e.g. "From
            // label: A001 To label ZZZ".
            messageText.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateTotalsArticleFromCode"), this.txtFromArticleCode.Text, this.txtToArticleCode.Text, Resource.GetString("UtilsArticlesRecalculateTotalsArticleToCode"));
            messageText.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateTotalsFamilyFromCode"), this.txtFromFamilyCode.Text, this.txtToFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateTotalsFamilyToCode"));
            messageText.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateTotalsSubFamilyFromCode"), this.txtFromSubFamilyCode.Text, this.txtToSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateTotalsSubFamilyToCode"));
            messageText.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateTotalsSubSubFamilyFromCode"), this.txtFromSubSubFamilyCode.Text, this.txtToSubSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateTotalsSubSubFamilyToCode"));
            messageText.AppendFormat("{0}: {1} {3} {2}<br />", Resource.GetString("UtilsArticlesRecalculateTotalsSubSubSubFamilyFromCode"), this.txtFromSubSubSubFamilyCode.Text, this.txtToSubSubSubFamilyCode.Text, Resource.GetString("UtilsArticlesRecalculateTotalsSubSubSubFamilyToCode"));
            messageText.AppendFormat("{0}: {1} <br />", Resource.GetString("UtilsArticlesRecalculateTotalsBeginDate"), this.txtBeginDate.Text);
            // The request is logged as a warning, with terminal and user, before the thread
            // starts, so an entry exists even if the recalculation later fails.
            LogTools.Add(
                LogTools.eType.Warning,
                Resource.GetString("MenuUtilsArticlesRecalculateTotals"),
                Resource.GetFormatedString(
                    "OperationByTerminal",
                    CurrentSession.TerminalConfiguration.Designation,
                    CurrentSession.TerminalConfiguration.Code) + "<br />" +
                    Resource.GetFormatedString(
                        "OperationByUser",
                        CurrentSession.UserAccount.UserName,
                        CurrentSession.UserAccount.UserLogin) + "<br /><br />" +
                        messageText.ToString());

            // Captured on the request thread; the worker itself only reads the page's controls and
            // CompanyDatabase.
            userAccountID = CurrentSession.UserAccount.ID;
            // The request returns while the work goes on; the user sees its state through
            // ProgressBox.SetInfo calls made from the thread.
            Global.CallMethodInANewThread(new ThreadStart(RecalculateTotalsThread));
        }

        /// <summary>
        /// Runs on its own thread: rebuilds the purchase and sale totals (and the average prices
        /// made from them) of the articles in the form's ranges. Their totals are reset, then the
        /// lines of the documents not deleted from the begin date (every date when none is given)
        /// whose type affects the totals or the average prices are added again, in date order, in
        /// the document's currency.
        /// </summary>
        private void RecalculateTotalsThread()
        {
            try
            {
                // A null date removes the lower date bound from the line query below.
                DateTime? beginDate = ConvertToDateTime(this.txtBeginDate.Text);
                // Only the IDs of the articles matching every code and family range are kept.
                List<int> articleIDs = ArticlesUtilsFilter.Filter(this.CompanyDatabase.Articles, this.txtFromArticleCode.Text, this.txtToArticleCode.Text, this.txtFromFamilyCode.Text, this.txtToFamilyCode.Text,
                        this.txtFromSubFamilyCode.Text, this.txtToSubFamilyCode.Text, this.txtFromSubSubFamilyCode.Text, this.txtToSubSubFamilyCode.Text, this.txtFromSubSubSubFamilyCode.Text, this.txtToSubSubSubFamilyCode.Text)
                    .Select(a => a.ID).ToList();

                // Nothing is reset when no article matches; the box ends with zero counts.
                if (!articleIDs.Any())
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, 0, 0, Resource.GetString("UtilsArticlesRecalculateTotalsNoArticlesFound"), false, false);
                    return;
                }

                // First phase: progress maximum is the article count.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, articleIDs.Count, 0, Resource.GetString("UtilsArticlesRecalculateTotalsResetProgressBoxUpdating"), false, true);
                int processedCount = 0;
                foreach (int articleID in articleIDs)
                {
                    // Each article is reset before any line is replayed, so replayed lines are not
                    // added on top of the old totals.
                    this.CompanyDatabase.procResetArticleTotals(articleID, true);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // Set used for fast membership tests on the loaded lines. The article filter is
                // applied in memory after the first ToList, so lines for all articles matching the
                // header and type conditions are loaded before narrowing. Sorting by document date
                // and then detail ID replays lines in a fixed order, which matters for running
                // average prices.
                HashSet<int> articles = new HashSet<int>(articleIDs);
                var lines = (from dd in this.CompanyDatabase.DocumentDetails
                             join dh in this.CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                             join dt in this.CompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                             where !dh.IsDeleted && dh.TransactionType == (byte)eTransactionType.Standard && (dt.AffectsArticleTransactionTotals || dt.AffectsArticleAveragePrices)
                                && (beginDate == null || dh.DocumentDate >= beginDate.Value)
                             orderby dh.DocumentDate, dd.ID
                             select new { dd.ArticleID, dd.ArticleType, dd.ProductionType, dh.DocumentCurrencyID, dd.Quantity, dd.UnitAbsoluteValue, dd.TotalWithoutTaxes, dd.StockTransactionType,
                                          dh.EntityType, dt.AffectsArticleTransactionTotals, dt.AffectsArticleAveragePrices, dh.DocumentDate }).ToList()
                            .Where(l => articles.Contains(l.ArticleID)).ToList();

                // At this point the selected articles have already been reset; with no lines to
                // replay they stay reset.
                if (!lines.Any())
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, 0, 0, Resource.GetString("UtilsArticlesRecalculateTotalsNoTransactionsFound"), false, false);
                    return;
                }

                // Second phase: the progress counter restarts with the line count as its maximum.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, lines.Count, 0, Resource.GetString("UtilsArticlesRecalculateTotalsProgressBoxUpdating"), false, true);
                processedCount = 0;
                foreach (var line in lines)
                {
                    // The value passed is quantity times unit absolute value, e.g. 3 × 2.50 =
                    // 7.50, alongside the line total without taxes; the customer and supplier
                    // flags come from the header's entity type, and the average cost rule comes
                    // from the general configuration.
                    this.CompanyDatabase.procSetArticleTotals(line.ArticleID, line.ArticleType, line.ProductionType, line.DocumentCurrencyID, "A", line.Quantity * line.UnitAbsoluteValue, line.TotalWithoutTaxes,
                        line.StockTransactionType, line.EntityType == (byte)eEntityType.Customer, line.EntityType == (byte)eEntityType.Supplier, line.AffectsArticleTransactionTotals,
                        line.AffectsArticleAveragePrices, this.generalConfiguration.AverageCostPriceCalculationRule, line.DocumentDate, null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, ++processedCount);
                }

                // Reports the total number of lines and how many were processed.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, lines.Count, processedCount, Resource.GetString("UtilsArticlesRecalculateTotalsUpdated"), false, true);
            }
            catch (Exception ex)
            {
                // Any exception is logged as a fatal error and the box is set to Error with -1
                // counts; resets and line updates made before the failure are not undone by this
                // code.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsArticlesRecalculateTotalsErrorUpdating"), false, false);
            }
        }
        #endregion
    }
}
