/*
 * Adds a line to the document being issued and runs the checks that follow it: trade agreement
 * warnings, stock warnings and cost price changes on incoming supplier documents.
 * InsertDocumentDetail validates the line and, if the header has no ID yet, saves the header
 * first. It then inserts the line and, when the article has one, a return article line, and
 * recalculates the totals. Whether the document was unsaved when the call began decides each later
 * step. An unsaved document ends in ReloadDocument, so warnings and pending edits are parked under
 * Session keys to be picked up after the reload; a saved one shows them at once. The other helpers
 * serve that flow, along with field focus, edit permission and the query string flags for external
 * windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Web.BusinessFunctions;
using DorneTia;
using System.Threading;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.IO;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region "Events"

        /// <summary>
        /// Short form for ordinary command postbacks: it passes no external window confirmation and
        /// an empty final argument to the four-parameter overload.
        /// </summary>
        protected void DocumentDetailsEvents(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            DocumentDetailsEvents(sender, e, eDetailEventOnExternalWindowConfirmation.None, "");
        }

        /// <summary>
        /// Same forwarding as the overload above, but keeps the caller's confirmation kind; the
        /// final argument is still empty.
        /// </summary>
        protected void DocumentDetailsEvents(object sender, System.Web.UI.WebControls.CommandEventArgs e, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation)
        {
            DocumentDetailsEvents(sender, e, DetailEventOnExternalWindowConfirmation, "");
        }
        #endregion

        #region "Document"

        /// <summary>
        /// The order of steps matters. Validation comes before any save, so a rejected line never
        /// leaves an empty saved header behind. The header must exist before a sort order can be
        /// read for its ID, and the average cost is captured before the insert changes it.
        /// </summary>
        void InsertDocumentDetail()
        {
            if (DocumentIsOpenedAndCanProceed())
            {
                cEditingDocumentDetail editingDocumentDetailToBeInserted = null;

                BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                // This license check decides whether the inserts move stock, and it is read once
                // so that the main line and the return line are inserted under the same setting.
                bool UpdatesStockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                // Checked before the header is saved, so an invalid line on a new document leaves
                // nothing written.
                if (!IsValidDocumentDetail(BFDocument)) return;

                // Captured before SaveDocument runs, because afterwards IsDocumentSaved would
                // report true. Every later "was not saved" branch needs the state as it was when
                // the call began, since that is the case that ends in a page reload.
                bool documentWasNotSaved = !IsDocumentSaved();

                // No caso do documento não estar guardado...
                if (documentWasNotSaved)
                {

                    // Tenta gravar o documento ainda sem detalhes.
                    if (!SaveDocument()) return;
                }

                // Adicionar
                EditingDocumentDetail.SortOrder = BFDocument.GetDocumentLastDocumentDetailSortOrder(DocumentHeader.ID) + 1;

                // Guardar na Session o preço médio atual.
                KeepCurrentAverageCostPriceInSession();

                // inserir o documento na base de dados e calcular os descontos relativos a cada tipo de preço

                DocumentDetail newDocumentDetail; BFDocument.InsertDocumentDetail(UpdatesStockControl, DocumentHeader, ref EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), out newDocumentDetail);

                #region "Atualizar stock de componentes"
                // For a transfer, the available stock shown on the new line is refreshed against
                // the source warehouse of the header.
                if (DocumentHeader.TransactionType == (int)eTransactionType.Transfer)
                {
                    // DocumentHeader já se encontra atualizado em InsertDocumentDetail
                    BFDocument.UpdateCurrentAvailableStockInDocumentDetail(DocumentHeader.SourceWarehouseID, newDocumentDetail, false);
                }
                #endregion

                // Verificar se o artigo tem artigo de devolução, caso tenha, é para inserir um novo detalhe no documento com esse artigo de devolução com os valores quantidade e valores simétricos
                DocumentDetail newReturnDocumentDetail = null;
                // The return line copies all five quantity fields of the main line and the price
                // type chosen in the dropdown. It is always built with IsTare false, whatever the
                // main line has.
                if (EditingDocumentDetail.Article.ReturnArticleID.HasValue)
                {
                    editingDocumentDetailToBeInserted = new cEditingDocumentDetail();
                    // First() throws if no article row matches the ReturnArticleID held on the
                    // article, so that ID must point to an existing article.
                    var ReturnArticle = CompanyDatabase.Articles.Where(a => a.ID == EditingDocumentDetail.Article.ReturnArticleID).First();
                    BFDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentForeign.DocumentCurrency, ref editingDocumentDetailToBeInserted, ReturnArticle, new BFDocument.cSetDocumentDetailOverwriteInformation()
                    {
                        PriceType = (ePriceType)Convert.ToByte(ddlPriceType.SelectedValue),
                        QuantityX = EditingDocumentDetail.QuantityX,
                        QuantityY = EditingDocumentDetail.QuantityY,
                        QuantityZ = EditingDocumentDetail.QuantityZ,
                        Quantity = EditingDocumentDetail.Quantity,
                        QuantityForTotal = EditingDocumentDetail.QuantityForTotal,
                        IsTare = false,
                        UserAccountID = CurrentSession.UserAccount.ID
                    });

                    // With AskTareQuantity on, the return line is not inserted here but left for
                    // the user to edit. For an unsaved document it is parked in Session for after
                    // the reload. For a saved one it stays in editingDocumentDetailToBeInserted
                    // and is opened for editing near the end of this method.
                    if (generalConfiguration.AskTareQuantity)
                    {
                        if (documentWasNotSaved)
                        {
                            Session[SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING] = editingDocumentDetailToBeInserted;
                        }
                    }
                    else
                    {
                        // The last sort order is read again after the main line was inserted
                        // rather than reusing the earlier value, so if the main line took 6 the
                        // return line is meant to get 7.
                        editingDocumentDetailToBeInserted.SortOrder = BFDocument.GetDocumentLastDocumentDetailSortOrder(DocumentHeader.ID) + 1;
                        BFDocument.InsertDocumentDetail(UpdatesStockControl, DocumentHeader, ref editingDocumentDetailToBeInserted, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), out newReturnDocumentDetail);
                        // Cleared once inserted, so the StartEditingDetail step at the end does
                        // not open a line that is already saved.
                        editingDocumentDetailToBeInserted = null;
                    }
                }

                // Recalcular os totais do documento
                RecalculateDocumentValues(new DocumentDetail[] { newDocumentDetail, newReturnDocumentDetail });

                // Eliminar a informação gravada em sessão relativa à alteração de detalhes no documento.
                RemoveDetailTableRowsSession();

                // Verificar e indicar se o preço que está a ser aplicado no documento pertence a um acordo comercial.
                CheckAndWarnTradeAgreement(documentWasNotSaved);

                // Verificar se o artigo tem stock abaixo do mínimo e informar o utilizador caso seja o caso
                if (CurrentArticleHasStockIsBelowMinimum())
                {
                    // On an unsaved document the page is about to reload, so only a flag is stored
                    // and the warning is shown after the reload; otherwise the warning panel shows
                    // it now.
                    if (documentWasNotSaved)
                    {
                        Session[SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM] = true;
                    }
                    else
                    {
                        wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM));
                    }
                }

                // Returns true only when the sale price confirmation was deferred to the update
                // window. In that case the remarks prompt below is skipped, so the page does not
                // open both at once.
                bool processCostPriceChanging = ProcessCostPriceChanging(documentWasNotSaved, EditingDocumentDetail, false);

                var retailAskArticleRemarks = false;
                if (!processCostPriceChanging && EditingDocumentDetail.Article.RetailAskForRemarks)
                {
                    retailAskArticleRemarks = true;
                }

                // Se o documento ainda não tiver sido gravado na base de dados, guardo o identificador do detalhe recém inserido
                // para depois poder abrir o artigo novamente em edição após o recarregamento da página para o mesmo documento
                // (com base no novo ID do documento recém inserido).
                if (documentWasNotSaved)
                {                        
                    // Only the line ID is kept, because the page object is rebuilt by the reload
                    // and the line is found again by ID under the new document ID.
                    if (retailAskArticleRemarks)
                    {
                        Session[SESSION_NAME_RETAIL_ASK_FOR_REMARKS] = EditingDocumentDetail.ID;
                    }

                    // Reloading under the new header ID is what makes the Session values stored
                    // above take effect.
                    ReloadDocument();
                }
                else
                {
                    // Raises the remarks command for the new line through the two-argument
                    // overload, as if the user had clicked it.
                    if (retailAskArticleRemarks)
                    {
                        // Editar detalhe
                        DocumentDetailsEvents(null, new System.Web.UI.WebControls.CommandEventArgs("DetailPropertyRemarks", EditingDocumentDetail.ID.ToString()));
                    }

                    // Voltar a mostrar a view com os detalhes do documento
                    ResetEditingDocumentDetail();

                    // Caso exista artigo de devolução pré-atribuído, verificar se o utilizador configurou para pedir quantidade
                    // de tara, se sim, colocar artigo de devolução automaticamente em edição para a tara em causa, se não,
                    // inserir automaticmente o artigo de tara na página em que o utilizador se encontra se já tiver inserido mais que 1 página
                    // ou na próxima página, caso contrário
                    ExtraInformation.PageNumber = ExtraInformation.PageCount + 1;
                    // PageNumber was set one past PageCount just above, so with 3 pages the view
                    // is asked for page 4 before it renders.
                    ShowDocumentDetails();

                    // This is non-null only when AskTareQuantity is on and the document was
                    // already saved; every other path inserted the return line and cleared it, or
                    // had no return article at all.
                    if (editingDocumentDetailToBeInserted != null)
                    {
                        StartEditingDetail(editingDocumentDetailToBeInserted, true);
                    }
                }
            }
        }

        /// <summary>
        /// Warns in two cases. The first is an agreement active on the document date, when that
        /// warning is enabled and the price is out of range or neither discount percentage is set.
        /// The second is an agreement that ended before the document date within the configured
        /// window. An agreement that is inactive and has no end date, or ends exactly on the
        /// document date, produces no message.
        /// </summary>
        private void CheckAndWarnTradeAgreement(bool IsGoingToReload)
        {
            cEditingTradeAgreement editingTradeAgreement = new BFArticle(CompanyDatabase, generalConfiguration).GetArticleTradeAgreement(DocumentHeader, EditingDocumentDetail);

            if (editingTradeAgreement != null)
            {
                string Message = "";

                if (editingTradeAgreement.IsActiveOnDocumentDate)
                {
                    if (generalConfiguration.TradeAgreementWarnUserForCurrentAgreements && (!editingTradeAgreement.IsPriceInRange || (!editingTradeAgreement.DiscountPercentage1.HasValue && !editingTradeAgreement.DiscountPercentage2.HasValue)))
                    {
                        Message = Resource.GetString("DocumentDetailValuesDifferentFromTradeAgreement");
                    }
                }
                else if (editingTradeAgreement.EndDate.HasValue && (editingTradeAgreement.EndDate < DocumentHeader.DocumentDate) && (generalConfiguration.TradeAgreementWarnUserForPastAgreements != (byte)eTradeAgreementWarnUserForPastAgreements.Never))
                {
                    // The breakpoint starts at the end date itself, so for any setting value not
                    // listed in the switch, EndDate > breakpointDate is false and no warning is
                    // produced.
                    DateTime breakpointDate = editingTradeAgreement.EndDate.Value;
                    // Each option moves the breakpoint back from the document date by its number
                    // of months. With IfLessThan1Month, an agreement that ended 20 days before the
                    // document is after the breakpoint and warns; one that ended 45 days before
                    // does not.
                    switch ((eTradeAgreementWarnUserForPastAgreements)generalConfiguration.TradeAgreementWarnUserForPastAgreements)
                    {
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan1Month: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-1); break;
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan2Months: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-2); break;
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan3Months: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-3); break;
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan4Months: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-4); break;
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan5Months: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-5); break;
                        case eTradeAgreementWarnUserForPastAgreements.IfLessThan6Months: breakpointDate = DocumentHeader.DocumentDate.AddMonths(-6); break;
                    }

                    if (editingTradeAgreement.EndDate.Value > breakpointDate)
                    {
                        Message = Resource.GetString("DocumentDetailArticleHadATradeAgreement");
                    }
                }

                // An empty message means neither case applied, and nothing is stored or shown.
                if (!string.IsNullOrEmpty(Message))
                {
                    // The four values stored in Session are exactly the arguments
                    // ShowTradeAgreementMessage needs, so the same box can be rebuilt after the
                    // reload.
                    if (IsGoingToReload)
                    {
                        Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_MESSAGE] = Message;
                        Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_ARTICLEID] = EditingDocumentDetail.ArticleID;
                        Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_UNITID] = EditingDocumentDetail.UnitID;
                        Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_PRICES_INCLUDE_TAXES] = DocumentHeader.PricesIncludeTax;
                    }
                    else
                    {
                        ShowTradeAgreementMessage(Message, EditingDocumentDetail.ArticleID, EditingDocumentDetail.UnitID, DocumentHeader.PricesIncludeTax);
                    }
                }
            }
        }

        /// <summary>
        /// Shows an OK information box with an extra left button. Clicking that button posts back
        /// the custom event ShowTradeAgreementInformation, carrying the article ID, unit ID and
        /// price-includes-tax flag as strings.
        /// </summary>
        private void ShowTradeAgreementMessage(string message, int articleID, int unitID, bool pricesIncludeTaxes)
        {
            string newMessageBoxName = MessageBox.Show(this, "DocumentDetailTradeAgreementInformation", "", message, "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.ExtraLeft, GetCustomEventPostbackScript("ShowTradeAgreementInformation", new string[] { articleID.ToString(), unitID.ToString(), pricesIncludeTaxes.ToString() })) });

            // The name returned by MessageBox.Show identifies the box just created, and it is used
            // here to give that box's extra button its caption and a 160 pixel width.
            MessageBox.SetExtraLeftButtonInformation(this, newMessageBoxName, Resource.GetString("DocumentDetailShowTradeAgreementInformationButton"), new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel));
        }

        /// <summary>
        /// Applies only to standard supplier documents that add stock. It returns true only when
        /// the update must wait for the user's confirmation. Otherwise it returns false, after
        /// starting a background cost update whenever the gross or net cost changed. A change in
        /// average cost alone starts no update here.
        /// </summary>
        private bool ProcessCostPriceChanging(bool IsGoingToReload, cEditingDocumentDetail editingDocumentDetail, bool SkipAskingConfirmation = false)
        {
            if ((DocumentIssueType == eDocumentIssueType.SupplierStandard) && (DocumentHeader.StockTransactionType == "+"))
            {
                var dicPriceChanges = GetCostPriceChanges(editingDocumentDetail);

                // The dictionary is empty outside supplier documents that add stock, so those
                // documents skip all price handling.
                if (dicPriceChanges.Any())
                {
                    // Verificar se o custo mudou de acordo com o método que o artigo dá para calcular os preços de venda
                    bool CostPriceUsedInSalePriceCalculationChanged = this.CostPriceUsedInSalePriceCalculationChanged(dicPriceChanges);

                    // Caso o utilizador esteja a inserir uma factura de fornecedor e o artigo tiver preço de venda calculável por custo,
                    // perguntar se pretende atualizar os preços de venda
                    if (!SkipAskingConfirmation)
                    {
                        // Confirmation is needed only when the cost used by the sale price rule
                        // changed and the document type asks for it. When SkipAskingConfirmation
                        // is true this is bypassed, and sale prices are then recalculated only if
                        // the type is Automatic.
                        if (CostPriceUsedInSalePriceCalculationChanged && DocumentHeader.DocumentType.SalePriceCalculationType == (byte)eSalePriceCalculationType.AskConfirmation)
                        {
                            // The line is parked for the DocumentIssueUpdateArticlePrice window.
                            // On a page that will reload, a flag defers opening that window until
                            // after the reload.
                            Session["DocumentIssueUpdateArticlePriceDocumentDetail"] = editingDocumentDetail;
                            if (IsGoingToReload)
                            {
                                Session["DocumentIssueUpdateArticlePriceAfterReloading"] = true;
                            }
                            else
                            {
                                ShowWindowToUpdatePrices();
                            }

                            return true;
                        }
                    }

                    BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                    if (dicPriceChanges[ePriceType.GrossCost].HasChanged() || dicPriceChanges[ePriceType.NetCost].HasChanged())
                    {
                        // Atualizar preços de custo
                        DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                        // Articles without a matrix use price group "A". Sale prices are
                        // recalculated only when the rule-relevant cost changed and the document
                        // type is Automatic.
                        UpdateCostPrices(currentWorkingDateTime, editingDocumentDetail.ArticleID, CurrentSession.UserAccount.ID, DocumentHeader.DocumentCurrencyID, editingDocumentDetail.ArticleMatrixID != null ? editingDocumentDetail.ArticleMatrix.PriceGroup : "A", dicPriceChanges[ePriceType.GrossCost].newPrice, dicPriceChanges[ePriceType.NetCost].newPrice, CostPriceUsedInSalePriceCalculationChanged && DocumentHeader.DocumentType.SalePriceCalculationType == (byte)eSalePriceCalculationType.Automatic);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The work is passed as a lambda to Global.CallMethodInANewThread. Inside it opens its own
        /// data context from the company connection string, disposes it when done, and builds
        /// BFArticle with a null configuration. All values are passed in as parameters before the
        /// lambda is built.
        /// </summary>
        void UpdateCostPrices(DateTime currentWorkingDateTime, int articleID, int userAccountID, int currencyID, string groupPrice, decimal GrossCostPrice, decimal NetCostPrice, bool recalculateSalePrices)
        {
            Global.CallMethodInANewThread(new System.Threading.ThreadStart(() =>
            {
                // Create a new ADO.NET connection
                using (DorneTiaDataContext CompanyDatabaseForThread = new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company)))
                {
                    BFArticle bfArticleForThread = new BFArticle(CompanyDatabaseForThread, null);
                    bfArticleForThread.UpdateCostPrices(currentWorkingDateTime, articleID, userAccountID, currencyID, groupPrice, GrossCostPrice, NetCostPrice, recalculateSalePrices, BFArticle.eArticlePriceChangeLocation.DocumentIssue);
                }
            }));
        }

        /// <summary>
        /// Returns true when the warning is enabled and the net cost moved by at least the
        /// configured percentage in either direction. With a threshold of 10, a difference of -12
        /// warns, because Math.Abs is applied, and a difference of 8 does not.
        /// </summary>
        bool WarnUserAboutNetCostPriceChanged(cEditingDocumentDetail EditingDocumentDetail)
        {
            if (generalConfiguration.WarnChangeOnCostPrice)
            {
                var dicPriceChanges = GetCostPriceChanges(EditingDocumentDetail);

                if (dicPriceChanges.Any() && dicPriceChanges[ePriceType.NetCost].HasChanged() && Math.Abs(dicPriceChanges[ePriceType.NetCost].difference) >= generalConfiguration.WarnChangeOnCostPricePercentage)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the cost that the configured sale price rule is based on; the weak and strong
        /// variants of a rule check the same cost. Any other rule value, or an empty dictionary,
        /// gives false.
        /// </summary>
        bool CostPriceUsedInSalePriceCalculationChanged(Dictionary<ePriceType, cPriceChange> dicPriceChanges)
        {
            if (dicPriceChanges.Any())
            {
                switch ((eSalePriceCalculationRule)generalConfiguration.SalePriceCalculationRule)
                {
                    case eSalePriceCalculationRule.GrossCostPriceWeak:
                    case eSalePriceCalculationRule.GrossCostPriceStrong:
                        return dicPriceChanges[ePriceType.GrossCost].HasChanged();
                    case eSalePriceCalculationRule.NetCostPriceWeak:
                    case eSalePriceCalculationRule.NetCostPriceStrong:
                        return dicPriceChanges[ePriceType.NetCost].HasChanged();
                    case eSalePriceCalculationRule.AverageCostPriceWeak:
                    case eSalePriceCalculationRule.AverageCostPriceStrong:
                        return dicPriceChanges[ePriceType.AverageCost].HasChanged();
                }
            }

            return false;
        }

        /// <summary>
        /// Returns entries for gross, net and average cost, each holding the previous price, the
        /// new price and the percentage difference, but only on supplier documents that add stock;
        /// otherwise the dictionary is empty. Callers that index it directly rely on checking Any()
        /// first.
        /// </summary>
        Dictionary<ePriceType, cPriceChange> GetCostPriceChanges(cEditingDocumentDetail EditingDocumentDetail)
        {
            var returnValue = new Dictionary<ePriceType, cPriceChange>();

            if ((DocumentIssueType == eDocumentIssueType.SupplierStandard) && (DocumentHeader.StockTransactionType == "+"))
            {
                BFCalculation BFCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
                BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

                returnValue.Add(ePriceType.GrossCost, new cPriceChange());
                returnValue.Add(ePriceType.NetCost, new cPriceChange());
                returnValue.Add(ePriceType.AverageCost, new cPriceChange());
                                
                // Line prices are per selling unit, so they are divided by UnitAbsoluteValue to
                // get a per-article cost. A price of 24 on a unit worth 12 gives 2, rounded to the
                // currency's article decimals. A value of 0 skips the division.
                decimal GrossCostPrice = EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;
                if (EditingDocumentDetail.UnitAbsoluteValue != 0)
                {
                    // 1001.0247Julho2019: Correcção para considerar preços com valores em unidades múltiplas.
                    // Nota: Estamos a ignorar a quantidade em si, uma vez que o valor de custo é gerado por artigo.
                    GrossCostPrice = BFCalculation.Round(GrossCostPrice / (decimal)EditingDocumentDetail.UnitAbsoluteValue, DocumentForeign.DocumentCurrency.ArticleDecimals);
                }

                decimal NetCostPrice = EditingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts;
                if (EditingDocumentDetail.UnitAbsoluteValue != 0)
                {
                    // 1001.0247Julho2019: Correcção para considerar preços com valores em unidades múltiplas.
                    // Nota: Estamos a ignorar a quantidade em si, uma vez que o valor de custo é gerado por artigo.
                    NetCostPrice = BFCalculation.Round(NetCostPrice / (decimal)EditingDocumentDetail.UnitAbsoluteValue, DocumentForeign.DocumentCurrency.ArticleDecimals);
                }

                // Without a stored price record, every previous price is 0, so any new price
                // counts as a change from 0.
                ArticlePrice articlePrice = BFArticle.GetArticlePriceInfo(EditingDocumentDetail.ArticleID, DocumentForeign.DocumentCurrency.ID, EditingDocumentDetail.ArticleMatrixID != null ? EditingDocumentDetail.ArticleMatrix.PriceGroup : "A");

                returnValue[ePriceType.GrossCost].previousPrice = articlePrice != null ? articlePrice.GrossCostPrice : 0;
                returnValue[ePriceType.GrossCost].newPrice = GrossCostPrice;
                returnValue[ePriceType.GrossCost].difference = BFCalculation.DifferenceInPercentage(returnValue[ePriceType.GrossCost].previousPrice, returnValue[ePriceType.GrossCost].newPrice);

                returnValue[ePriceType.NetCost].previousPrice = articlePrice != null ? articlePrice.NetCostPrice : 0;
                returnValue[ePriceType.NetCost].newPrice = NetCostPrice;
                returnValue[ePriceType.NetCost].difference = BFCalculation.DifferenceInPercentage(returnValue[ePriceType.NetCost].previousPrice, returnValue[ePriceType.NetCost].newPrice);

                returnValue[ePriceType.AverageCost].previousPrice = articlePrice != null ? articlePrice.AverageCostPrice : 0;
                // The new average cost is a preview computed from the line's total without taxes
                // and its quantity under the configured rule; nothing is saved here.
                returnValue[ePriceType.AverageCost].newPrice = BFArticle.PreviewAverageCostPrice((eAverageCostPriceCalculationRule)generalConfiguration.AverageCostPriceCalculationRule, EditingDocumentDetail.ArticleID, DocumentForeign.DocumentCurrency.ArticleDecimals, articlePrice, EditingDocumentDetail.TotalWithoutTaxes, EditingDocumentDetail.Quantity);
                returnValue[ePriceType.AverageCost].difference = BFCalculation.DifferenceInPercentage(returnValue[ePriceType.AverageCost].previousPrice, returnValue[ePriceType.AverageCost].newPrice);
            }

            return returnValue;
        }

        /// <summary>
        /// Called before the line is inserted, so the Session value holds the average cost as it
        /// stood before this line. The key is removed first, so that when no price record exists no
        /// value from an earlier line remains.
        /// </summary>
        void KeepCurrentAverageCostPriceInSession()
        {
            if ((DocumentIssueType == eDocumentIssueType.SupplierStandard) && (DocumentHeader.StockTransactionType == "+"))
            {
                Session.Remove("DocumentIssueKeepPreviousAverageCostPrice");
                var currentArticlePrice = new BFArticle(CompanyDatabase, generalConfiguration).GetArticlePriceInfo(EditingDocumentDetail.ArticleID, DocumentForeign.DocumentCurrency.ID, (EditingDocumentDetail.ArticleMatrixID != null) ? EditingDocumentDetail.ArticleMatrix.PriceGroup : "A");
                if (currentArticlePrice != null)
                {
                    Session["DocumentIssueKeepPreviousAverageCostPrice"] = currentArticlePrice.AverageCostPrice;
                }
            }
        }

        /// <summary>
        /// Opens the price update window at 950 by 450 with scrolling; it reads the detail parked
        /// in Session by ProcessCostPriceChanging.
        /// </summary>
        void ShowWindowToUpdatePrices()
        {
            Window.Open("DocumentIssueUpdateArticlePrice", "|DocumentIssueUpdateArticlePrice", string.Format("{0}DocumentIssueUpdateArticlePrice.aspx", CurrentSession.Path.HTTP.MTransactions), 950, 450, cWindow.eWindowProperties.Scrollable);
        }

        /// <summary>
        /// The composition test reads the page's EditingDocumentDetail, while the parent quantity
        /// is set on the line passed by reference.
        /// </summary>
        void UpdateComponentsQuantity(ref cEditingDocumentDetail editingDocumentDetail)
        {
            if (EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Composition)
            {
                new BFDocument(CompanyDatabase, generalConfiguration).SetComponentParentQuantity(ref editingDocumentDetail);
            }
        }

        /// <summary>
        /// Focus goes to the first field in this priority order whose conditions hold. Descriptive
        /// lines go to the designation, global orders with an empty enabled entity code go to the
        /// entity code, and then come the terminal's "ask for" settings. If nothing matches,
        /// FocusFieldClientID is left unchanged.
        /// </summary>
        void SetFocusOnFirstValidField()
        {
            if (EditingDocumentDetail.IsDescriptive)
            {
                FocusFieldClientID = txtDesignation.ClientID;
            }
            else if ((DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder)
                && txtEditingDetailsEntityCode.Enabled && string.IsNullOrEmpty(txtEditingDetailsEntityCode.Text))
            {
                FocusFieldClientID = txtEditingDetailsEntityCode.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForTaxesFees
                && ddlTaxFee.Enabled)
            {
                FocusFieldClientID = ddlTaxFee.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForUnitPrice
                && txtUnitaryPrice.Enabled)
            {
                FocusFieldClientID = txtUnitaryPrice.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForQuantity
                && !EditingDocumentDetail.Unit.UseXYZQuantity
                && txtQuantity.Enabled)
            {
                // Units with XYZ quantities take focus on the X field in the next branch instead
                // of the single quantity field.
                FocusFieldClientID = txtQuantity.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForQuantity
                && EditingDocumentDetail.Unit.UseXYZQuantity
                && txtQuantityX.Enabled)
            {
                FocusFieldClientID = txtQuantityX.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForDiscounts
                && txtDiscount1.Enabled)
            {
                FocusFieldClientID = txtDiscount1.ClientID;
            }
            else if (CurrentSession.TerminalConfiguration.RetailAskForTotalPrice
                && txtTotal.Enabled)
            {
                FocusFieldClientID = txtTotal.ClientID;
            }
            else if (txtDesignation.Enabled)
            {
                FocusFieldClientID = txtDesignation.ClientID;
            }
            else if (txtEditingDetailsEntityCode.Enabled)
            {
                FocusFieldClientID = txtEditingDetailsEntityCode.ClientID;
            }
        }

        /// <summary>
        /// Editing is refused only on POS documents with a table number. It is refused for extra or
        /// hold lines, and for a line that another line of the same document names as its parent.
        /// In each refusal an error box is shown before returning false.
        /// </summary>
        bool CanEditDetail(cEditingDocumentDetail editingDocumentDetail)
        {
            if (DocumentHeader.IsPOS)
            {
                if (DocumentHeader.TableNumber != null)
                {
                    if ((editingDocumentDetail.InternalType == eDocumentDetailInternalType.Extra) ||
                        (editingDocumentDetail.InternalType == eDocumentDetailInternalType.Hold))
                    {
                        MessageBox.Show(this, "DocumentIssueCantEditDetail", "", Resource.GetString("DocumentIssueCantEditExtrasAndHolds"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                        return false;
                    }
                    else if (CompanyDatabase.DocumentDetails.Any(dd => (dd.DocumentHeaderID == DocumentHeader.ID) && (dd.ParentDocumentDetailID == editingDocumentDetail.ID)))
                    {
                        MessageBox.Show(this, "DocumentIssueCantEditDetail", "", Resource.GetString("DocumentIssueCantEditDetailIsReferencedByOtherDetails"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a query string flag from the given prefix character. For example, '&amp;' with
        /// CallDetailRefreshStock gives "&amp;CallDetailRefreshStock=1". None, or any value not
        /// listed, gives an empty string, so callers can append the result without checking.
        /// </summary>
        string GetParameterForEvent(char ParameterCharacter, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation)
        {
            switch (DetailEventOnExternalWindowConfirmation)
            {
                case eDetailEventOnExternalWindowConfirmation.CallDetailConfirmation: return $"{ParameterCharacter}CallDetailConfirmation=1";
                case eDetailEventOnExternalWindowConfirmation.CallDetailRefreshStock: return $"{ParameterCharacter}CallDetailRefreshStock=1";
                case eDetailEventOnExternalWindowConfirmation.CallRefreshEditingDetail: return $"{ParameterCharacter}CallRefreshEditingDetail=1";
            }
            return "";
        }
        #endregion

    }
}
