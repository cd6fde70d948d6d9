/*
 * Handles the document issue page's actions. It edits the current line's second discount and
 * total, opens article detail, stock and trade agreement windows, and switches the window to
 * another document. It also removes or reopens the current document, adds returned articles as
 * lines, and changes the percentage-to-add settings, stock figures, presented values and line
 * order. Most handlers change the shared DocumentHeader or EditingDocumentDetail, call BFDocument
 * or BFDocumentCalculation to save or recalculate, then clear the cached detail rows with
 * RemoveDetailTableRowsSession before ShowDocumentDetails or ShowDocumentValues redraws.
 * Confirmations go through MessageBox, whose Yes or No action posts back to a second handler, and
 * Session carries the presented-values mode and the list of articles to return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValleBex;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region ControlsEvents

        /// <summary>
        /// The detail is left untouched until the text passes validation, the clamp and the
        /// discount check; only then is DiscountPercentage2 stored and the line recalculated.
        /// </summary>
        protected void txtDiscount2_TextChanged(object sender, EventArgs e)
        {
            if (!WebUIBaseDefinitions.IsValidDecimal(txtDiscount2.Text, false))
            {
                revDiscount2.IsValid = false;
                return;
            }

            // The value is clamped into 0..100 and written back, so "150" is shown and used as 100
            // and "-5" as 0.
            float discount = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtDiscount2.Text), 0, 100);
            txtDiscount2.Text = discount.ToString(Global.GetPercentageStringFormat());

            // Only when EntityType is 0 is the pair discount 1 plus the new discount 2 tested
            // against the line's MaximumDiscountPercentage; other entity types accept any clamped
            // value.
            if ((DocumentHeader.EntityType == 0) &&
                (!new BFDocument(CompanyDatabase, generalConfiguration).AreValidDiscountPercentages(EditingDocumentDetail.DiscountPercentage1,
                                                                                                    discount, EditingDocumentDetail.MaximumDiscountPercentage)))
            {
                // Writing back the stored discount 2 keeps the box equal to EditingDocumentDetail,
                // which is unchanged after a rejection.
                txtDiscount2.Text = EditingDocumentDetail.DiscountPercentage2.ToString(Global.GetPercentageStringFormat());
                MessageBox.Show(this, "InvalidDiscountPercentage", "", Resource.GetFormatedString("DocumentIssueInformMaximumDiscountPercentage", EditingDocumentDetail.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())),
                    "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false);
                return;
            }

            EditingDocumentDetail.DiscountPercentage2 = discount;

            // The line is recalculated from its unit price before discounts, with or without tax
            // as the document's prices are, and the true argument ignores the discount policy
            // rappel value.
            if (DocumentHeader.PricesIncludeTax)
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, true);
            else
                RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, true);
        }

        protected void txtTotal_TextChanged(object sender, EventArgs e)
        {
            // The validator is reset first, so an error from an earlier postback does not remain
            // once valid text is entered.
            cvTotal.IsValid = true;
            if (WebUIBaseDefinitions.IsValidDecimal(txtTotal.Text, true))
            {
                // Entering a total drops a fixed-amount or fixed-price promotion from the line,
                // zeroes its fixed discount and hides the promotion icon; other promotion types
                // are kept.
                if (EditingDocumentDetail.PromotionType == ePromotionType.DiscountFixedAmount || 
                    EditingDocumentDetail.PromotionType == ePromotionType.FixedPrice)
                {
                    EditingDocumentDetail.PromotionID = null;
                    EditingDocumentDetail.PromotionType = ePromotionType.None;
                    EditingDocumentDetail.PromotionDiscountFixedAmount = 0;
                    ibArticlePromotionProperty.Visible = false;

                }
                // Rounds to the document currency's article decimals with Math.Round's default
                // to-even rule, so 12.345 with 2 decimals becomes 12.34 and 12.355 becomes 12.36.
                decimal total = Math.Round(WebUIBaseDefinitions.ConvertToDecimal(txtTotal.Text),
                    (int)DocumentForeign.DocumentCurrency.ArticleDecimals);
                txtTotal.Text = total.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals));

                // The total is stored in the field matching the document's tax basis, and the
                // recalculation works the rest of the line back from that field.
                if (DocumentHeader.PricesIncludeTax)
                {
                    EditingDocumentDetail.TotalWithTaxes = total;
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.TotalWithTaxes, true);
                }
                else
                {
                    EditingDocumentDetail.TotalWithoutTaxes = total;
                    RecalculateDetailValues(ref EditingDocumentDetail, eDocumentDetailOriginalValueField.TotalWithoutTaxes, true);
                }

                // aplicar acordo comercial decimal se  inferior ao valor introduzido
                ApplyTradeAgreement();
            }
            else
                cvTotal.IsValid = false;
        }

        protected void lbRefreshDetailsStock_Command(object sender, CommandEventArgs e)
        {
            // Redraws only the extra information of the line being edited, such as its stock.
            ShowEditingDocumentDetailExtraInformation();
        }

        protected void lbRefreshEditingDetail_Command(object sender, CommandEventArgs e)
        {
            // Redraws the whole line being edited from EditingDocumentDetail.
            ShowEditingDocumentDetail();
        }

        protected void lbProcessPropertyIconClick_Command(object sender, CommandEventArgs e)
        {
            // hfPostContent holds "command|argument", e.g. "Edit|15" gives command "Edit" and
            // argument "15". It must contain at least one '|'.
            string[] sPostContent = hfPostContent.Value.Split(new char[] { '|' });
            // Replays the pair through the same dispatcher as the detail table's own commands,
            // with a null sender.
            DocumentDetailsEvents(null, new CommandEventArgs(sPostContent[0], sPostContent[1]));
        }

        protected void lbConfirmOrInsertDocumentDetailSkipCostPriceTest_Command(object sender, CommandEventArgs e)
        {
            // Repeats the pending insert or confirm with the argument "false", chosen by whether a
            // line is being inserted or edited; when neither, nothing happens.
            if (IsInsertingDetail())
            {
                wucButton_OnCommand("InsertDocumentDetail", "false");
            }
            else if (IsEditingDetail())
            {
                wucButton_OnCommand("ConfirmDocumentDetail", "false");
            }
        }

        #endregion ControlsEvents
        #region CommandAndStaticFunctions

        /// <summary>
        /// Being static, it gets window, resources, session and configuration as parameters. A null
        /// ArticleID opens the article selection dialog with type=details; otherwise the details
        /// page opens for that article.
        /// </summary>
        public static void ShowArticleDetails(int? ArticleID, cWindow Window, ResourceTools.cResource Resource, cCurrentSession CurrentSession,
            DorneTia.GeneralConfiguration generalConfiguration)
        {
            if (ArticleID == null)
            {
                Window.Open("DocumentsIssueSelectArticle", Resource.GetString("DocumentsIssueSelectArticleForArticleDetails"),
                    string.Format("{0}DocumentIssueSelectArticle.aspx?type=details", CurrentSession.Path.HTTP.MTransactions),
                    400, 130, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
            else
            {
                Window.Open("DocumentsIssueArticleDetails", Resource.GetString("DocumentsIssueSelectArticleForArticleDetails"),
                    string.Format("{0}DocumentIssueArticleDetails.aspx?ID={1}", CurrentSession.Path.HTTP.MTransactions, ArticleID),
                    750, DocumentIssueArticleDetails.GetWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration), 
                    cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
        }

        /// <summary>
        /// A null ArticleID opens the same selection dialog with type=stock. Otherwise the article
        /// is looked up, and an unknown ID returns without opening anything.
        /// </summary>
        public static void ShowArticleStock(int? ArticleID, cWindow Window, ResourceTools.cResource Resource, cCurrentSession CurrentSession,
                                        DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            if (ArticleID == null)
            {
                Window.Open("DocumentsIssueSelectArticle", Resource.GetString("DocumentsIssueSelectArticleForArticleStock"),
                    string.Format("{0}DocumentIssueSelectArticle.aspx?type=stock", CurrentSession.Path.HTTP.MTransactions),
                    400, 130, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
            else
            {
                DorneTia.Article article = null;
                var article1 = CompanyDatabase.Articles.Where(a => a.ID == ArticleID);
                if (!article1.Any()) return;
                
                article = article1.First();
                // Articles of type 3 open the detailed stock page of the files module, with
                // StockUnitID passed as both stock unit and view unit. All others open the
                // document issue stock page at WINDOW_FABRICATION_SIZE_WIDTH.
                if (article.ArticleType == 3)
                {
                    Window.Open("DocumentsIssueArticleStock", Resource.GetString("DocumentsIssueSelectArticleForArticleStock"),
                        string.Format("{0}ArticleStockDetailed.aspx?ShowArticleInfo=1&UnitTypeID={1}&StockUnitID={2}&StockViewUnitID={3}&ID={4}", 
                        CurrentSession.Path.HTTP.MFiles, article.UnitType, article.StockUnitID, article.StockUnitID, ArticleID),
                        920, 430, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                }
                else
                {
                    Window.Open("DocumentsIssueArticleStock", Resource.GetString("DocumentsIssueSelectArticleForArticleStock"),
                        string.Format("{0}DocumentIssueArticleStock.aspx?ID={1}", CurrentSession.Path.HTTP.MTransactions, ArticleID),
                        WINDOW_FABRICATION_SIZE_WIDTH, 430, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                }
            }
        }

        protected void lbViewDocument_Command(object sender, CommandEventArgs e)
        {
            // A closed document can be left at once. An open one first asks whether to save, and
            // only Yes posts back to lbViewDocumentSaveCurrent, so No leaves the current document
            // shown.
            if (DocumentHeader.IsClosed)
                OpenDocument();
            else
                MessageBox.Show(this, "DocumentIssueAskConfirmationToSaveDocument", "", Resource.GetString("DocumentIssueMustSaveDocumentBeforeShowingTheOther"),
                    "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                    new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbViewDocumentSaveCurrent) });
        }

        protected void lbViewDocumentSaveCurrent_Command(object sender, CommandEventArgs e)
        {
            // If saving fails, the switch is abandoned and the current document stays in the
            // window.
            if (!SaveDocument())
            {
                return;
            }
            OpenDocument();
        }
        /// <summary>
        /// Expects hfPostContent as "id|issuetype", e.g. "57|3" gives id 57 and issue type 3. An
        /// unparsable id stays 0 and an unparsable type stays NotDefined.
        /// </summary>
        private void OpenDocument()
        {
            // Postou - se em JS a fazer parse, para evitar alerts de post-back repeat quando clico no outro documento
            string[] sPostContent = hfPostContent.Value.Split(new char[] { '|' });

            int id; byte issuetype; eDocumentIssueType documentIssueType = eDocumentIssueType.NotDefined;
            int.TryParse(sPostContent[0], out id);
            if (byte.TryParse(sPostContent[1], out issuetype))
                documentIssueType = (eDocumentIssueType)issuetype;

            Dictionary<string, string> sQuery = new Dictionary<string, string>();
            // A non-positive id and an undefined type are put in the query as empty values instead
            // of being left out.
            sQuery.Add("id", id > 0 ? id.ToString() : "");
            sQuery.Add("issuetype", (documentIssueType != eDocumentIssueType.NotDefined ? ((byte)documentIssueType).ToString() : ""));
            // The script resizes the current window to the size for the target issue type and then
            // loads DocumentIssue.aspx in the same window, so no new window is opened.
            CustomRegisterClientScriptBlock("ResizeAndRedirect", Window.GetResizeScript(GetDocumentWindowWidth(documentIssueType, CurrentSession.TerminalConfiguration.VisualInterface),
               GetDocumentWindowHeight(documentIssueType, CurrentSession.TerminalConfiguration.VisualInterface))
                    + "\ndocument.location.href='" + string.Format("DocumentIssue.aspx{0}", GetPageURLParameters(sQuery)) + "'");
        }

        #endregion CommandAndStaticFunctions
        #region Functions

        /// <summary> 
        /// Opens the Document Issue Page on a new window (replacing any other instance of the same window)
        /// </summary>
        public static void OpenDocumentWindow(WebUIBasePage page, int? documentHeaderID, eDocumentIssueType documentIssueType, bool refreshCurrentWhenClosing = false, bool keepSamePage = false)
        {
            // Se nada for indicado, nao tens de se passar nada
            string closingScript = "";
            // Quando vamos atualizar a lista do pai (resume menu + pagina) passamos tambem um script invocado antes de fechar a janela 
            if (refreshCurrentWhenClosing)
            {
                // The refresh function named here runs in the calling window, identified by
                // page.Window.ID, when the document window closes; keepSamePage picks
                // RefreshListKeepPage over RefreshList. Without refreshCurrentWhenClosing the
                // script stays empty.
                if (keepSamePage)
                {
                    closingScript = page.Window.GetExecuteJavascript(page.Window.ID, "RefreshListKeepPage();", "");
                }
                else
                {
                    closingScript = page.Window.GetExecuteJavascript(page.Window.ID, "RefreshList();", "");
                }
            }
            // Both overloads end here, the first supplying the closing script it built.
            OpenDocumentWindow(page, documentHeaderID, documentIssueType, closingScript);
        }

        /// <summary> 
        /// Opens the Document Issue Page on a new window (replacing any other instance of the same window)
        /// </summary>
        public static void OpenDocumentWindow(WebUIBasePage page, int? documentHeaderID, eDocumentIssueType documentIssueType, string closingScript)
        {
            // A null id becomes 0, so both the JavaScript call and the URL always carry a number.
            if (documentHeaderID == null)
                documentHeaderID = 0;

            // Se ja estava aberta, pedir para abrir o documento indicado, caso contrario abrir a janela e o documento
            string sScript = "if(top.IsWindowOpened('DocumentIssue'))\n" +
                                    "   top.WindowExecuteJavascript('DocumentIssue','OpenDocument(" + documentHeaderID.ToString() + "," + ((byte)documentIssueType).ToString() + ")',null);" +
                                "else\n" +
                                    page.Window.GetOpenScript("DocumentIssue", GetWindowTitleForCurrentDocumentIssueType(page),
                                        string.Format("{0}DocumentIssue.aspx?id={1}{2}", page.CurrentSession.Path.HTTP.MTransactions, documentHeaderID,
                                        (documentIssueType != eDocumentIssueType.NotDefined ? "&IssueType=" + ((byte)documentIssueType).ToString() : "")),
                                        GetDocumentWindowWidth(documentIssueType, page.CurrentSession.TerminalConfiguration.VisualInterface),
                                        GetDocumentWindowHeight(documentIssueType, page.CurrentSession.TerminalConfiguration.VisualInterface),
                                        cWindow.DefaultProperties, cWindow.DefaultNotification, "", false, closingScript);
            // The startup script runs on the client when the response loads. An already open
            // DocumentIssue window is asked to run its own OpenDocument(id, type). Otherwise a new
            // window opens, with IssueType in the URL only for a defined type and closingScript
            // attached.
            ScriptManager.RegisterStartupScript(page, page.GetType(), "OpenDocument", sScript, true);
            // The window is brought to the front in both branches of the script.
            page.Window.ToFront("DocumentIssue");
        }

        private void CheckInventoriesBeforeRemovingDocument(int cancelReasonID)
        {
            // Asks about inventories only when the document moves stock (StockTransactionType is
            // not "="), its TransactionType is not 1, and an inventory exists after the document
            // date for its source or target warehouse.
            if (DocumentHeader.StockTransactionType != "=" &&
                DocumentHeader.TransactionType != 1 &&
                new BFInventory(CompanyDatabase, generalConfiguration).IsThereAnInventoryAfter(DocumentHeader.DocumentDate, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID))
            {
                // Yes and No both post back the ConfirmRemoveCurrentDocument custom event,
                // carrying the choice as "True" or "False" and the cancel reason, so removal goes
                // ahead either way.
                MessageBox.Show(this, "DocumentIssueAskConfirmationToUpdateInventoriesWhenRemoveCurrentDocument", "",
                    Resource.GetString("DocumentIssueAskConfirmationToUpdateInventoriesWhenRemoveCurrentDocument"),
                    "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>()
                    {
                        new MessageBox.cResponseAction(MessageBox.eButton.Yes, GetCustomEventPostbackScript("ConfirmRemoveCurrentDocument", true.ToString(), cancelReasonID.ToString())),
                        new MessageBox.cResponseAction(MessageBox.eButton.No, GetCustomEventPostbackScript("ConfirmRemoveCurrentDocument", false.ToString(), cancelReasonID.ToString())),
                    });
            }
            else
                ConfirmRemoveCurrentDocument(false, cancelReasonID);
        }

        /// <summary>
        /// A cancel reason of 0 or less is passed as null. The result is handled in four branches:
        /// full success, success from the database only, some lines not removed, and any other
        /// result.
        /// </summary>
        private void ConfirmRemoveCurrentDocument(bool updateInventoriesAfter, int cancelReasonID)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // The stock-control license option is passed to RemoveDocument as the tributary
            // authority option flag.
            bool TAOptionAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            BFDocument.cRemoveDocumentInfo RemoveDocumentResult = bfDocument.RemoveDocument(
                CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, TAOptionAvailable,
                Resource, DocumentHeader.ID, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration, updateInventoriesAfter, cancelReasonID <= 0 ? (int?)null : cancelReasonID);

            if (RemoveDocumentResult.Result == eDocumentRemoveResult.Success)
            {
                // A tributary authority communication failure is reported first. PMS errors are
                // checked only when that communication is absent or succeeded.
                if ((RemoveDocumentResult.TACommunicationResult != null) && !RemoveDocumentResult.TACommunicationResult.Success)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("TributaryAuthorityDocumentDeletedButHadCommunicationError"), false);
                }
                else if (bfDocument.LastPMSErrorNumber != null)
                {
                    // OperationSuccessfully and DoneOKButTheNewBalanceExceedsTheCreditLimit count
                    // as no problem; any other PMS code is logged and reported.
                    if (bfDocument.LastPMSErrorNumber != BFPMS.eErrorNumber.OperationSuccessfully &&
                        bfDocument.LastPMSErrorNumber != BFPMS.eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit)
                    {
                        // An Exception code logs the formatted LastException. Other codes log the
                        // resource text for that code in the document-remove operation.
                        if (bfDocument.LastPMSErrorNumber == BFPMS.eErrorNumber.Exception)
                            LogTools.Add(LogTools.eType.Warning, Resource.GetString("PMSInterfaceWarningSubject"),
                                Global.GetFormatedException(bfDocument.LastException), null);
                        else
                            LogTools.Add(LogTools.eType.Warning, Resource.GetString("PMSInterfaceWarningSubject"),
                                Resource.GetString(BFPMS.GetErrorNumberResourceID(bfDocument.LastPMSErrorNumber.Value, BFPMS.ePMSOperation.DocumentRemove)), null);
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentDeletedButCouldntInsertTransactionIntoPMS"), false);
                    }
                }
                // After a full success the page redraws the document in its new state and the
                // parent list is refreshed without keeping its page.
                ShowDocument();
                Window.RefreshParentList(false);
            }
            else if (RemoveDocumentResult.Result == eDocumentRemoveResult.SuccessFromDatabase)
            {
                // Here the parent list is refreshed and the window closes instead of redrawing.
                Window.RefreshParentList(false);
                Window.Close();
            }
            else if (RemoveDocumentResult.Result == eDocumentRemoveResult.CouldntRemoveSomeDocumentDetails &&
                bfDocument.listDocumentDetailRemoveResults != null && bfDocument.listDocumentDetailRemoveResults.Any())
            {
                // Requires a non-empty list of reasons; with an empty or null list the result
                // falls through to the generic message below.
                MessageBox.Show(this, "DocumentIssueErrorRemovingCouldntRemoveSomeDocumentDetails", "",
                    Resource.GetString("DocumentIssueErrorRemovingCouldntRemoveSomeDocumentDetails"),
                    GetFormatedReasonWhySomeDetailsWerentRemoved(bfDocument.listDocumentDetailRemoveResults),
                    MessageBox.eButtons.OK, MessageBox.eIcon.Error, false);
            }
            else
            {
                // The message comes from the resource for the result code, and only the Exception
                // result is also logged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString(BFDocument.GetRemoveDocumentResultResourceID(RemoveDocumentResult.Result)), false);
                if (RemoveDocumentResult.Result == eDocumentRemoveResult.Exception)
                    LogTools.Add(LogTools.eType.Warning, bfDocument.LastException.Message, Global.GetFormatedException(bfDocument.LastException, Request), null);
            }
        }

        /// <summary>
        /// Builds one "- reason" line per code, in list order. Duplicate codes repeat their line,
        /// codes outside the four cases add nothing, and an empty list returns an empty string.
        /// </summary>
        public string GetFormatedReasonWhySomeDetailsWerentRemoved(List<eDocumentDetailRemoveResultCode> ListReasonsWhySomeDetailsWerentRemoved)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach(eDocumentDetailRemoveResultCode resultCode in ListReasonsWhySomeDetailsWerentRemoved)
            {
                switch(resultCode)
                {
                    case eDocumentDetailRemoveResultCode.Exception:
                        sb.AppendLine("- " + Resource.GetString("DocumentIssueDetailNotRemovedException"));
                        break;
                    case eDocumentDetailRemoveResultCode.StockNegative:
                        sb.AppendLine("- " + Resource.GetString("DocumentIssueDetailNotRemovedStockNegative"));
                        break;
                    case eDocumentDetailRemoveResultCode.DocumentDetailNotFound:
                        sb.AppendLine("- " + Resource.GetString("DocumentIssueDetailNotRemovedDocumentDetailNotFound"));
                        break;
                    case eDocumentDetailRemoveResultCode.DocumentNotFound:
                        sb.AppendLine("- " + Resource.GetString("DocumentIssueDetailNotRemovedDocumentNotFound"));
                        break;
                }                                 
            }                                         
            return sb.ToString();                     
        }                                             

        private void AskConfirmationToReopenCurrentDocument()
        {
            // Only Yes posts back, to lbConfirmReopenCurrentDocument; No leaves the document
            // closed.
            MessageBox.Show(this, "AskConfirmationToReopeningCurrentDocument", "", 
                Resource.GetString("DocumentIssueAskConfimationToReopenCurrentDocument"),
                "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, 
                new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmReopenCurrentDocument) });
        }

        protected void lbConfirmReopenCurrentDocument_Command(object sender, CommandEventArgs e)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            bool TAOptionAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            string errorMessage;
            // errorMessage comes back as a resource key and is looked up before display.
            eDocumentReopenResult ReopenResult = bfDocument.ReopenDocument(TAOptionAvailable, CurrentSession.CompanyCertificationCountry, DocumentHeader.ID, out errorMessage);
            if (ReopenResult == eDocumentReopenResult.Success)
            {
                // On success the extra information is reloaded before the redraw, so the page
                // reflects the reopened document.
                LoadExtraInformation(true);
                ShowDocument();
            }
            else
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),Resource.GetString(errorMessage), false);
                // Only the Exception result is logged, from bfDocument.LastException.
                if (ReopenResult == eDocumentReopenResult.Exception)
                    LogTools.Add(LogTools.eType.Warning, bfDocument.LastException.Message, Global.GetFormatedException(bfDocument.LastException, Request), null);
            }
        }

        protected void lbShowPendingOrders_Command(object sender, CommandEventArgs e)
        {
            // Runs the same menu option as the import orders entry.
            ProcessMenuOption("TransactionsImportOrders");
        }

        /// <summary>
        /// Returns true only when a header is loaded and still open.
        /// </summary>
        bool DocumentIsOpenedAndCanProceed()
        {
            if (DocumentHeader == null || DocumentHeader.IsClosed)
            {
                // Quando o header vem a null nao foi aberto um documento, pelo que estamos numa tentativa de abertura onde o documento ja estava fechado ou nao existia
                if (DocumentHeader != null)
                {
                    // For a header that is closed, the session flag is set and the document is
                    // reloaded. For a null header it returns false without reloading.
                    Session[SESSION_NAME_DOCUMENT_WAS_CLOSED_IN_ANOTHER_TERMINAL] = true;
                    // Se o documento nao estava aberto, entao recarregar sem gravar (que refresca a pagina para nao ficar em branco)
                    ReloadDocument();
                }
                return false;
            }
            else return true;
        }

        #endregion Functions

        protected void lbReloadDocument_Command(object sender, CommandEventArgs e)
        {
            // Reloads the current document through the same path used after a closed-document
            // check.
            ReloadDocument();
        }

        /// <summary>
        /// The issue numbers marked in the article return window become lines of the document,
        /// each with its quantity to return in the article's stock unit; the window is closed.
        /// </summary>
        protected void lbAddArticlesToReturn_Command(object sender, CommandEventArgs e)
        {
            // The list is read from the session key of the article return window. A missing list,
            // a closed document or a failed save of an unsaved document aborts before any line is
            // added.
            var articlesToReturn = (List<DocumentIssueArticleReturn.cArticleToReturn>)Session[DocumentIssueArticleReturn.SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN];
            if (articlesToReturn == null || !DocumentIsOpenedAndCanProceed() || (!IsDocumentSaved() && !SaveDocument()))
            {
                return;
            }
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            bool updatesStockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            List<DorneTia.DocumentDetail> newDocumentDetails = new List<DorneTia.DocumentDetail>();
            // Only rows that are ticked and have a positive quantity become lines. Each starts
            // from a null detail that SetDocumentDetailWithArticleInformation fills from the
            // article and the overwrite values.
            foreach (var articleToReturn in articlesToReturn.Where(ar => ar.cbReturn.Checked && ar.QuantityToReturn > 0))
            {
                cEditingDocumentDetail documentDetail = null;
                bfDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentForeign.DocumentCurrency, ref documentDetail, articleToReturn.Article, new BFDocument.cSetDocumentDetailOverwriteInformation()
                {
                    ArticleIssueNumber = articleToReturn.ArticleIssueNumber,
                    UnitID = articleToReturn.Unit.ID,
                    Quantity = articleToReturn.QuantityToReturn,
                    QuantityX = articleToReturn.QuantityXToReturn,
                    QuantityY = articleToReturn.QuantityYToReturn,
                    QuantityZ = articleToReturn.QuantityZToReturn,
                    UserAccountID = CurrentSession.UserAccount.ID
                });
                DorneTia.DocumentDetail newDocumentDetail;
                // Each line is inserted at once with the current working date and time, and the
                // stored entity is kept for the totals recalculation.
                bfDocument.InsertDocumentDetail(updatesStockControl, DocumentHeader, ref documentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), out newDocumentDetail);
                newDocumentDetails.Add(newDocumentDetail);
            }
            // The session list is cleared and the return window closed only after every line is
            // inserted. Totals are then recalculated with the new lines before the cached rows are
            // cleared and redrawn.
            Session.Remove(DocumentIssueArticleReturn.SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN);
            Window.Close("DocumentsIssueTransactionsArticleReturn");
            RecalculateDocumentValues(newDocumentDetails.ToArray());
            RemoveDetailTableRowsSession();
            ShowDocumentDetails();
        }

        private void ShowTradeAgreementInformation(int articleID, int unitID, bool pricesIncludeTaxes)
        {
            // An article ID that is not found opens no window.
            DorneTia.Article article = CompanyDatabase.Articles.Where(a => a.ID == articleID).SingleOrDefault();
            if (article != null)
            {
                // The URL carries the document's entity, currency and entity type with the
                // article, unit and tax flag, so the window shows the trade agreement for this
                // document's context.
                Window.Open("DocumentIssueTradeAgreementInformation",
                        Resource.GetFormatedString("DocumentIssueTradeAgreementInformation", article.Designation),
                        string.Format("{0}DocumentIssueTradeAgreementInformation.aspx?entityID={1}&currencyID={2}&articleId={3}&entityType={4}&unitID={5}&pricesIncludeTaxes={6}",
                        CurrentSession.Path.HTTP.MTransactions, DocumentHeader.EntityID, DocumentHeader.DocumentCurrencyID, articleID, DocumentHeader.EntityType, unitID, pricesIncludeTaxes),
                        460, 235, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
        }

        protected void ddlFieldToAddPercentage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new value is saved at once only for a document already saved; an unsaved one
            // keeps it in DocumentHeader until it is saved.
            DocumentHeader.FieldToAddPercentage = Convert.ToByte(this.ddlFieldToAddPercentage.SelectedValue);
            if (IsDocumentSaved())
            {
                SaveDocument();
            }
            ApplyAccessToFormFieldsAndRedrawMenu();
            // Lines are redrawn only when the page presents updated values, and a missing session
            // entry counts as Updated. Document values are redrawn in every case.
            if (Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == null || (eDocumentIssuePresentedValues)Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == eDocumentIssuePresentedValues.Updated)
            {
                RemoveDetailTableRowsSession();
                ShowDocumentDetails();
            }
            ShowDocumentValues();
        }

        protected void txtPercentageToAdd_TextChanged(object sender, EventArgs e)
        {
            // The regular expression validator is run on the server, and invalid text leaves
            // PercentageToAdd unchanged.
            revPercentageToAdd.Validate();
            if (revPercentageToAdd.IsValid)
            {
                // The value is clamped to 0..100 and written back, e.g. "250" becomes 100.
                DocumentHeader.PercentageToAdd = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtPercentageToAdd.Text), 0, 100);
                this.txtPercentageToAdd.Text = DocumentHeader.PercentageToAdd.Value.ToString(Global.GetPercentageStringFormat());
                if (IsDocumentSaved())
                {
                    SaveDocument();
                }
            }
            // The redraw runs even after invalid input, so the form access and values are
            // refreshed either way.
            ApplyAccessToFormFieldsAndRedrawMenu();
            if (Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == null || (eDocumentIssuePresentedValues)Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == eDocumentIssuePresentedValues.Updated)
            {
                RemoveDetailTableRowsSession();
                ShowDocumentDetails();
            }
            ShowDocumentValues();
        }
        private void UpdateCurrentAvailableStock()
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // Each line of this header is read from the database and its available stock updated
            // from the document's source warehouse.
            foreach (var documentDetail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID))
            {
                bfDocument.UpdateCurrentAvailableStockInDocumentDetail(DocumentHeader.SourceWarehouseID, documentDetail, true);
            }
            RemoveDetailTableRowsSession();
            ShowDocumentDetails();
            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Information, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueQuantityInStockUpdated"), false);
        }

        private void SwapPresentedValues()
        {
            // Toggles the session mode between Original and Updated. A missing entry counts as
            // Updated, so the first call switches to Original, and the button text names the mode
            // the next click switches to.
            if (Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == null || (eDocumentIssuePresentedValues)Session[SESSION_NAME_SWAP_PRESENTING_VALUES] == eDocumentIssuePresentedValues.Updated)
            {
                wucButtonSwapPresentedValues.Text = Resource.GetString("DocumentIssueButtonSwapPresentedValuesToUpdated");
                Session[SESSION_NAME_SWAP_PRESENTING_VALUES] = eDocumentIssuePresentedValues.Original;
            }
            else
            {
                wucButtonSwapPresentedValues.Text = Resource.GetString("DocumentIssueButtonSwapPresentedValuesToOriginal");
                Session[SESSION_NAME_SWAP_PRESENTING_VALUES] = eDocumentIssuePresentedValues.Updated;
            }
            // Cached rows are cleared so the lines are rebuilt with the newly chosen values.
            RemoveDetailTableRowsSession();
            ShowDocumentDetails();
        }

        private void ChangeStockTransactionToNone()
        {
            // "=" is the value CheckInventoriesBeforeRemovingDocument treats as moving no stock.
            DocumentHeader.StockTransactionType = "=";
            if (IsDocumentSaved())
            {
                SaveDocument();
            }
            // Extra information is reloaded after the change, and saved first only for a document
            // already saved.
            LoadExtraInformation(true);
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        /// <summary>
        /// An order of -1 swaps the line with the nearest line of the same document having a lower
        /// SortOrder; any other value swaps it with the nearest higher one.
        /// </summary>
        private void EditSortOrder(int documentDetailID, int order)
        {
            DorneTia.DocumentDetail secondDocumentDetail = null;
            // Single throws when no line has this ID.
            var firstDocumentDetail = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == documentDetailID).Single();
            if (order == -1)
            {
                secondDocumentDetail = CompanyDatabase.DocumentDetails
                    .Where(dd => dd.DocumentHeaderID == firstDocumentDetail.DocumentHeaderID && dd.SortOrder < firstDocumentDetail.SortOrder)
                    .OrderByDescending(dd => dd.SortOrder)
                    .FirstOrDefault();
            }
            else
            {
                secondDocumentDetail = CompanyDatabase.DocumentDetails
                    .Where(dd => dd.DocumentHeaderID == firstDocumentDetail.DocumentHeaderID && dd.SortOrder > firstDocumentDetail.SortOrder)
                    .OrderBy(dd => dd.SortOrder)
                    .FirstOrDefault();
            }
            // With no neighbour in that direction (first line moved up, last moved down), nothing
            // is saved or redrawn.
            if (secondDocumentDetail != null)
            {
                var documentDetail = firstDocumentDetail.SortOrder;
                firstDocumentDetail.SortOrder = secondDocumentDetail.SortOrder;
                secondDocumentDetail.SortOrder = documentDetail;
                CompanyDatabase.SubmitChanges();
                // The swap is submitted first, then the header's change date is stamped and
                // submitted on its own.
                DocumentHeader.ChangeDate = DateTime.Now;
                CompanyDatabase.SubmitChanges();
                RemoveDetailTableRowsSession();
                ShowDocumentDetails();
            }
        }

        private void RecalculateDetailValues(ref cEditingDocumentDetail editingDocumentDetail,
            eDocumentDetailOriginalValueField DocumentDetailOriginalValueField, bool IgnoreDiscountPolicyRappelValue = false)
        {
            // Recalcular tendo em conta o campo que alterou
            BFDocumentCalculation bfCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            // The detail is passed by ref so the caller's object gets the values worked out from
            // the changed field.
            bfCalculation.RecalculateDocumentDetailValues(DocumentHeader, DocumentForeign.DocumentCurrency, ref editingDocumentDetail, DocumentDetailOriginalValueField, IgnoreDiscountPolicyRappelValue);
            // The edited fields are redrawn only when the recalculated detail is the line being
            // edited, matched by ID.
            if (editingDocumentDetail.ID == EditingDocumentDetail.ID)
                ShowEditingDocumentDetailValues();
        }

        /// <summary>
        /// New lines not yet loaded by the page are passed in through params so the header totals
        /// include them.
        /// </summary>
        private void RecalculateDocumentValues(params DorneTia.DocumentDetail[] newDocumentDetails)
        {
            BFDocumentCalculation bfCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            bfCalculation.RecalculateDocumentValues(DocumentHeader, newDocumentDetails);
            // Rounded totals are stored in ExtraInformation only when the rounding type is
            // WhenClosingDocument, using the currency's document rounding; values are redrawn in
            // every case.
            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                ExtraInformation.DocumentTotals = bfCalculation.GetRoundedDocumentTotals(DocumentHeader.ID, DocumentForeign.DocumentCurrency.DocumentRounding);
            ShowDocumentValues();
        }
    }
}
