/*
 * Handles the server-side commands of the document issue page: actions on single detail lines,
 * detail paging, toolbar buttons, the page menu, custom postbacks raised from client script,
 * moving between closed documents, and asking before a detail is deleted. Most actions open a
 * dialog window whose URL carries the detail or document ID plus parameters built here. Several
 * flows take two steps: a confirmation box or a client script stores a command and its arguments
 * in the hidden field hfPostContent, posts back through lbCustomEvent, and lbCustomEvent_Command
 * splits that text again. Menu options and some toolbar commands call wucButton_OnCommand, so each
 * action is implemented only once.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web;

using Web.BusinessFunctions;


using DorneTia;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region "Document detail"

        /// <summary>
        /// Routes a command on one document detail. The CommandArgument holds the detail ID. A
        /// nonzero ID is looked up in the database. Zero points to the line currently being edited
        /// or inserted, and its dialog URLs then carry id=0. If neither case yields a target, the
        /// method returns without acting on the command. ExtraParameters is appended raw at the end
        /// of each URL, after the event parameter, so a caller must supply its own leading '&amp;'.
        /// </summary>
        protected void DocumentDetailsEvents(object sender, CommandEventArgs e, eDetailEventOnExternalWindowConfirmation DetailEventOnExternalWindowConfirmation = eDetailEventOnExternalWindowConfirmation.None, string ExtraParameters = "")
        {
            // Becomes true only when one of the two branches below finds the detail the command
            // should act on. Otherwise the switch is skipped.
            bool GetOperationTarget = false;
            int DocumentDetailID = 0;
            string Designation = "";
            eArticleType ArticleType = eArticleType.Regular;
            eArticleProductionType ProductionType = eArticleProductionType.Online;

            // Convert.ToInt32 turns a null argument into 0, so a null CommandArgument takes the
            // editing/inserting branch.
            if (Convert.ToInt32(e.CommandArgument) != 0)
            {
                DocumentDetail DocumentDetail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == Convert.ToInt32(e.CommandArgument));

                // An ID with no matching row leaves GetOperationTarget false, and the command is
                // ignored.
                if (DocumentDetail != null)
                {
                    DocumentDetailID = DocumentDetail.ID;
                    Designation = DocumentDetail.Designation;
                    ArticleType = (eArticleType)DocumentDetail.ArticleType;
                    ProductionType = (eArticleProductionType)DocumentDetail.ProductionType;

                    GetOperationTarget = true;
                }
            }
            else if (IsEditingDetail() || IsInsertingDetail())
            {
                // The line being edited or inserted is addressed with ID 0. Its designation and
                // types come from the in-memory EditingDocumentDetail, not from the database.
                DocumentDetailID = 0;
                Designation = EditingDocumentDetail.Designation;
                ArticleType = (eArticleType)EditingDocumentDetail.Article.ArticleType;
                ProductionType = EditingDocumentDetail.ProductionType;

                GetOperationTarget = true;
            }

            if (!GetOperationTarget)
            {
                return;
            }

            // Each property case opens a dialog window titled with the detail's designation. The
            // query string starts with id and ends with the confirmation-event parameter and then
            // ExtraParameters.
            switch (e.CommandName)
            {
                case "Select":
                    if (ExtraInformation.Editable == eDocumentIsEditableResult.NoHasInventoryAfter)
                    {
                        // Do not allow to refresh the page if a document has inventoried documents after it
                    }
                    else if ((ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed) && IsEditingDetail() && (EditingDocumentDetail.ID == DocumentDetailID))
                    {
                        ResetEditingDocumentDetail(true, true, true);
                    }
                    else
                    {
                        EditDocumentDetail(DocumentDetailID);
                    }
                    break;

                case "DetailsAskConfirmationForDelete":
                    // Only asks for confirmation. The deletion itself runs later, from the handler
                    // bound to the Yes button.
                    AskConfirmationToDeleteDetail(DocumentDetailID);
                    break;

                case "DetailPropertyMagazine":
                    Window.Open(
                        "DocumentIssueDocumentDetailIssueNumber",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailIssueNumber.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        410,
                        165,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyComposition":
                    // Defaults to Updated values unless an earlier swap stored a choice under the
                    // session key. The value is sent in the URL as its byte.
                    eDocumentIssuePresentedValues PresentingValues = eDocumentIssuePresentedValues.Updated;
                    if (Session[DocumentIssue.SESSION_NAME_SWAP_PRESENTING_VALUES] != null)
                    {
                        PresentingValues = (eDocumentIssuePresentedValues)Session[DocumentIssue.SESSION_NAME_SWAP_PRESENTING_VALUES];
                    }

                    string ArtigoTipoProducao = "";

                    // The extra mainProductionType parameter is sent only for a composition
                    // article produced by fabrication. For any other combination the string stays
                    // empty and adds nothing to the URL.
                    if ((ArticleType == eArticleType.Composition) && (ProductionType == eArticleProductionType.Fabrication))
                    {
                        ArtigoTipoProducao = string.Format("&mainProductionType={0}", eArticleProductionType.Fabrication.AsByte());
                    }

                    Window.Open(
                        "DocumentIssueDocumentDetailComposition",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailComposition", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailComposition.aspx?id={1}&OnConfirmFunction=RefreshDocumentContent&presentedValues={2}{3}{4}{5}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, (byte)PresentingValues, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ArtigoTipoProducao, ExtraParameters),
                        WINDOW_SIZE_WIDTH,
                        380,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyMatrix":
                    Window.Open(
                        "DocumentIssueDocumentDetailMatrix",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailMatrix.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        400,
                        200,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyRemarks":
                    // focusID passes the client ID of the article code textbox only while that box
                    // is enabled. Otherwise an empty value is sent.
                    Window.Open(
                        "DocumentIssueDocumentDetailRemarks",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailRemarks", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailRemarks.aspx?id={1}&focusID={2}{3}{4}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, txtArticleCode.Enabled ? txtArticleCode.ClientID : "", GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        425,
                        250,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyOrder":
                    Window.Open(
                        "DocumentIssueDocumentDetailOrder",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailOrder", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailOrder.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        350,
                        130,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyResolveOrder":
                    Window.Open(
                        "DocumentIssueDocumentDetailResolveOrder",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailResolveOrder", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailResolveOrder.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        370,
                        130,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyBatches":
                    // Drops any batches list held in session before the batches window opens, so
                    // that window does not start from a list left over from an earlier one.
                    Session.Remove("DocumentDetailBatches");
                    Window.Open(
                        "DocumentIssueDocumentDetailBatches",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailBatches", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailBatches.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        700,
                        300,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertySerialNumber":
                    Window.Open(
                        "DocumentIssueDocumentDetailSerialNumber",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailSerialNumbers", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailSerialnumbers.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        450,
                        350,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyTaxExemptionReason":
                    Window.Open(
                        "DocumentIssueDocumentDetailTaxExemptionReason",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailTaxExemptionReasonTitle", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailTaxExemptionReason.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        620,
                        125,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailPropertyPromotion":
                    Window.Open(
                        "DocumentIssueDocumentDetailPromotion",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailPromotion", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailPromotion.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        425,
                        100,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "DetailEntity":
                    // Clear entities sessions names to avoid restoring it
                    Session.Remove(DocumentIssueDocumentDetailEntity.SESSION_NAME_DETAIL_ENTITIES);
                    Session.Remove(DocumentIssueDocumentDetailEntity.SESSION_NAME_DETAIL_ARTICLE_ENTITIES);

                    Window.Open(
                        "DocumentIssueDocumentDetailEntity",
                        Resource.GetFormatedString("DocumentIssueDocumentDetailEntity", Designation),
                        string.Format("{0}DocumentIssueDocumentDetailEntity.aspx?id={1}{2}{3}", CurrentSession.Path.HTTP.MTransactions, DocumentDetailID, GetParameterForEvent('&', DetailEventOnExternalWindowConfirmation), ExtraParameters),
                        920,
                        390,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;
            }
        }

        /// <summary>
        /// Moves through pages of document details. In a closed document an open detail edit is
        /// cancelled first. The cached detail rows are always dropped, so ShowDocumentDetails
        /// rebuilds the rows for the new page.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            if (DocumentHeader.IsClosed && IsEditingDetail())
            {
                ResetEditingDocumentDetail(true, true, true);
            }

            RemoveDetailTableRowsSession();

            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    ExtraInformation.PageNumber = 1;
                    ShowDocumentDetails();
                    break;
                case "DocumentDetailsPreviousPage":
                    // Previous and next only shift PageNumber by one. Last jumps to PageCount,
                    // first to 1.
                    ExtraInformation.PageNumber -= 1;
                    ShowDocumentDetails();
                    break;
                case "DocumentDetailsNextPage":
                    ExtraInformation.PageNumber += 1;
                    ShowDocumentDetails();
                    break;
                case "DocumentDetailsLastPage":
                    ExtraInformation.PageNumber = ExtraInformation.PageCount;
                    ShowDocumentDetails();
                    break;
            }
        }

        #endregion

        #region "Menu"

        /// <summary>
        /// Handles the toolbar buttons. For insert and confirm, every argument other than the exact
        /// text "false" counts as true in HasAllInformationToUpdate, including the null that menu
        /// delegations pass. So "false" yields false, and null or "true" yield true. The detail is
        /// written only when that check succeeds.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "InsertDocumentDetail":
                    if (HasAllInformationToUpdate(argument != "false"))
                    {
                        InsertDocumentDetail();
                    }

                    break;

                case "ConfirmDocumentDetail":
                    if (HasAllInformationToUpdate(argument != "false"))
                    {
                        ConfirmDocumentDetail();
                    }

                    break;

                case "CancelDocumentDetail":
                    // Unlike the Select toggle and paging, cancel passes false as the third flag
                    // to ResetEditingDocumentDetail.
                    ResetEditingDocumentDetail(true, true, false);
                    break;

                case "DocumentInfo":
                    Window.Open(
                        "DocumentIssueDocumentInformation",
                        "|DocumentIssueDocumentInformation",
                        string.Format("{0}DocumentIssueInfo.aspx", CurrentSession.Path.HTTP.MTransactions),
                        860,
                        400,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "UpdateCurrentAvailableStock":
                    // Asks first. The Yes button runs a custom postback script carrying
                    // "UpdateCurrentAvailableStock", which comes back through
                    // lbCustomEvent_Command and only there calls UpdateCurrentAvailableStock.
                    MessageBox.Show(
                        this,
                        "DocumentIssueConfirmUpdateCurrentAvailableStock",
                        "",
                        Resource.GetString("DocumentIssueConfirmUpdateCurrentAvailableStock"),
                        "",
                        MessageBox.eButtons.YesNo,
                        MessageBox.eIcon.Question,
                        false,
                        new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, GetCustomEventPostbackScript("UpdateCurrentAvailableStock")) }
                    );
                    break;

                case "SwapPresentedValues":
                    SwapPresentedValues();
                    break;

                case "DigitalArchive":
                    // Clear the session to avoid restore the list
                    Session.Remove(DocumentIssueDigitalArchiveFileList.SESSION_NAME_DOCUMENT_DIGITAL_ARCHIVE);

                    Window.Open(
                        "DigitalArchive",
                        Resource.GetString("DigitalArchiveList"),
                        string.Format("{0}DocumentIssueDigitalArchiveFileList.aspx?id={1}&issueType={2}", CurrentSession.Path.HTTP.MTransactions, DocumentHeader.ID, (byte)DocumentIssueType),
                        WINDOW_FABRICATION_SIZE_WIDTH,
                        410
                    );

                    break;

                case "CloseWithoutPrinting":
                    // Both close commands call the same procedure. Only the first argument
                    // differs: false here, true for Close.
                    StartDocumentClosingProcedure(false, true);
                    break;

                case "Close":
                    StartDocumentClosingProcedure(true, true);
                    break;

                case "PrintDocument":
                    PrintDocument();
                    break;

                case "Exit":
                    ExitDocument();
                    break;
            }
        }

        /// <summary>
        /// Validates electronic-document printing for the current header before anything is shown.
        /// A non-empty error from the validator is a resource key. It is shown as a warning, and
        /// nothing is printed. Otherwise a signed-content result opens the report through the
        /// script returned by the validator, and every other result opens the print dialog page.
        /// </summary>
        private void PrintDocument()
        {
            string ShowMessageError, OpenReportAfterCustomEventPostbackScript;

            eCanPrintDocumentResult CanPrintDocumentResult = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).ValidatePrintingElectronicDocuments(
                CurrentSession.ApplicationInfo,
                Resource,
                CurrentSession.Company,
                DocumentHeader.ID,
                DocumentHeader.UserAccountID,
                DocumentHeader.EntityID,
                DocumentHeader.DocumentSerialID,
                CurrentSession.Path.HTTP.DownloadPage,
                true,
                false,
                out ShowMessageError,
                out OpenReportAfterCustomEventPostbackScript
            );

            if (!String.IsNullOrEmpty(ShowMessageError))
            {
                MessageBox.Show(
                    this,
                    "DocumentIssueCantPrintEletronicDocuments",
                    "",
                    Resource.GetString(ShowMessageError),
                    "",
                    MessageBox.eButtons.OK,
                    MessageBox.eIcon.Warning
                );

                return;
            }

            if (CanPrintDocumentResult == eCanPrintDocumentResult.YesUsingSignedContent)
            {
                // The window name includes DateTime.Now.Ticks, so each preview gets a new window
                // name instead of reusing an open one.
                new Web.ReportTools.ReportMethods().OpenReportWindow(this, "ViewReport" + DateTime.Now.Ticks, Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), OpenReportAfterCustomEventPostbackScript, false, true);
            }
            else
            {
                Window.Open(
                    "DocumentIssuePrint",
                    "|DocumentIssuePrint",
                    string.Format("{0}DocumentIssuePrint.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, DocumentHeader.ID),
                    550,
                    160,
                    cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                );
            }
        }

        /// <summary>
        /// Runs a page-menu option. The option ID is first stripped of its issue-type part. A null
        /// result ends processing, so options not resolved for this document issue type do nothing.
        /// The remaining ID selects the action, and several options delegate to wucButton_OnCommand
        /// so toolbar and menu share one path.
        /// </summary>
        private void ProcessMenuOption(string optionID)
        {
            string optionIdWithoutDocumentIssueType = GetMenuOptionIDWithoutDocumentIssueType(DocumentIssueType, optionID);

            if (optionIdWithoutDocumentIssueType == null)
                return;

            switch (optionIdWithoutDocumentIssueType)
            {
                case "TransactionsArticleDetail":
                    // An article ID is passed only while a detail is being edited or inserted. If
                    // the article is not available in the terminal's service zone, it is replaced
                    // by null, so the details window opens without an article.
                    int? ArticleTransactionDetail = (IsEditingDetail() || IsInsertingDetail()) ? (int?)EditingDocumentDetail.ArticleID : null;

                    if (ArticleTransactionDetail.HasValue && (!new BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration).IsAvailableForServiceZone(CurrentSession.TerminalConfiguration.ServiceZone, ArticleTransactionDetail.Value)))
                    {
                        ArticleTransactionDetail = null;
                    }

                    ShowArticleDetails(ArticleTransactionDetail, Window, Resource, CurrentSession, generalConfiguration);
                    break;

                case "TransactionsArticleStock":
                    // Same rule as for article details: an article that is not available in the
                    // terminal's service zone is not passed to the stock window.
                    int? ArticleTransactionStock = (IsEditingDetail() || IsInsertingDetail()) ? (int?)EditingDocumentDetail.ArticleID : null;

                    if (ArticleTransactionStock.HasValue && (!new BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration).IsAvailableForServiceZone(CurrentSession.TerminalConfiguration.ServiceZone, ArticleTransactionStock.Value)))
                    {
                        ArticleTransactionStock = null;
                    }

                    ShowArticleStock(ArticleTransactionStock, Window, Resource, CurrentSession, CompanyDatabase);
                    break;

                case "TransactionsRemove":
                    // Reuses the detail command router with the edited line's ID. A nonzero ID is
                    // looked up in the database; zero resolves to the line in edit, which is then
                    // addressed as ID 0.
                    DocumentDetailsEvents(null, new CommandEventArgs("DetailsAskConfirmationForDelete", EditingDocumentDetail.ID));
                    break;

                case "TransactionsRemoveAll":
                    AskConfirmationToDeleteAllDetails();
                    break;

                case "TransactionsArticleReturn":
                    Window.Open(
                        "DocumentsIssueTransactionsArticleReturn",
                        Resource.GetString("DocumentsIssueTransactionsProcessArticleReturn"),
                        string.Format("{0}DocumentIssueArticleReturn.aspx", CurrentSession.Path.HTTP.MTransactions),
                        900,
                        340,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "TransactionsExportFile":
                    Window.Open(
                        "DocumentsIssueTransactionsExportFile",
                        Resource.GetString("DocumentsIssueTransactionsExportFile"),
                        string.Format("{0}DocumentIssueExportFile.aspx", CurrentSession.Path.HTTP.MTransactions),
                        430,
                        140,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;

                case "TransactionsImportDocuments":
                    // Each import option first cancels any detail edit and makes sure the document
                    // is saved. The import window opens only if the document was already saved or
                    // SaveDocument succeeds. The menu is redrawn before the window opens, so the
                    // page reflects the saved state.
                    ResetEditingDocumentDetail(true, true, false);
                    if (IsDocumentSaved() || SaveDocument())
                    {
                        ApplyAccessToFormFieldsAndRedrawMenu();

                        Window.Open(
                            "DocumentsIssueTransactionsImportDocuments",
                            Resource.GetString("DocumentsIssueTransactionsImportDocuments"),
                            string.Format("{0}DocumentIssueImportDocuments.aspx", CurrentSession.Path.HTTP.MTransactions),
                            550,
                            315,
                            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                        );
                    }
                    break;

                case "TransactionsImportOrders":
                    ResetEditingDocumentDetail(true, true, false);
                    if (IsDocumentSaved() || SaveDocument())
                    {
                        ApplyAccessToFormFieldsAndRedrawMenu();

                        Window.Open(
                            "DocumentsIssueTransactionsImportOrders",
                            Resource.GetString("DocumentsIssueTransactionsImportOrders"),
                            string.Format("{0}DocumentIssueImportOrders.aspx", CurrentSession.Path.HTTP.MTransactions),
                            WINDOW_SIZE_WIDTH,
                            430,
                            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                        );
                    }
                    break;

                case "TransactionsImportFile":
                    ResetEditingDocumentDetail(true, true, false);
                    if (IsDocumentSaved() || SaveDocument())
                    {
                        int increaseWidth = 0;
                        int increaseHeight = 0;

                        // For this internal type the window grows by 150 by 20, from 500 by 190 to
                        // 650 by 210.
                        if (DocumentHeader.InternalType == 4)
                        {
                            increaseWidth += 150;
                            increaseHeight += 20;
                        }

                        ApplyAccessToFormFieldsAndRedrawMenu();
                        Window.Open(
                            "DocumentsIssueTransactionsImportFile",
                            Resource.GetString("DocumentsIssueTransactionsImportFile"),
                            string.Format("{0}DocumentIssueImportFile.aspx", CurrentSession.Path.HTTP.MTransactions),
                            500 + increaseWidth,
                            190 + increaseHeight,
                            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                        );
                    }
                    break;
                case "TransactionsImportStock":
                    ResetEditingDocumentDetail(true, true, false);
                    if (IsDocumentSaved() || SaveDocument())
                    {
                        ApplyAccessToFormFieldsAndRedrawMenu();

                        Window.Open(
                            "DocumentsIssueTransactionsImportStock",
                            Resource.GetString("DocumentsIssueTransactionsImportStock"),
                            string.Format("{0}DocumentIssueImportStock.aspx?PriceType={1}", CurrentSession.Path.HTTP.MTransactions, ddlPriceType.SelectedValue),
                            440,
                            200 + (20 * (generalConfiguration.MaximumSubFamilyLevel ?? 2)),
                            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                        );
                    }

                    break;
                case "TransactionsImportAutomatic":
                    ResetEditingDocumentDetail(true, true, false);
                    if (IsDocumentSaved() || SaveDocument())
                    {
                        ApplyAccessToFormFieldsAndRedrawMenu();

                        Window.Open(
                            "DocumentsIssueTransactionsImportAutomatic",
                            Resource.GetString("DocumentsIssueTransactionsImportAutomatic"),
                            string.Format("{0}DocumentIssueImportAutomatic.aspx", CurrentSession.Path.HTTP.MTransactions),
                            DocumentIssue.WINDOW_FABRICATION_SIZE_WIDTH,
                            240,
                            cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                        );
                    }
                    break;
                case "TransactionsImportContinuous":
                    // Sets this session flag before the window opens. Unlike the other imports,
                    // this option does not save the document before opening its window.
                    Session[SESSION_NAME_OPENED_IMPORT_CONTINUOUS_EDITING] = true;

                    ResetEditingDocumentDetail(true, true, false);

                    Window.Open(
                        "DocumentsIssueTransactionsImportContinuous",
                        Resource.GetString("DocumentsIssueTransactionsImportContinuous"),
                        String.Format("{0}DocumentIssueImportContinuous.aspx", CurrentSession.Path.HTTP.MTransactions),
                        640, 440,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog
                    );
                    break;
                case "TransactionsEditSortOrder":
                    // Toggles sort-order editing. The menu is redrawn, and the cached rows are
                    // dropped so the detail table is rebuilt in the new mode.
                    ExtraInformation.IsEditingSortOrder = !ExtraInformation.IsEditingSortOrder;
                    ApplyAccessToFormFieldsAndRedrawMenu();
                    RemoveDetailTableRowsSession();
                    ShowDocumentDetails();
                    break;
                case "DocumentInfo":
                    wucButton_OnCommand("DocumentInfo", null);
                    break;
                case "DocumentRemove":
                    Window.Open(
                        "AskConfirmationToRemoveCurrentDocument",
                        Resource.GetString("MessageBoxDefaultTitleWarning"),
                        String.Format("{0}DocumentIssueDocumentRemove.aspx{1}", CurrentSession.Path.HTTP.MTransactions, GetPageOperationURLParameters("?")),
                        430,
                        220,
                        cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable
                    );
                    break;
                case "DocumentOpen":
                    AskConfirmationToReopenCurrentDocument();
                    break;
                case "DocumentClone":
                    Window.Open(
                        "DocumentIssueClone",
                        Resource.GetString("DocumentIssueClone"),
                        String.Format("{0}DocumentIssueClone.aspx{1}", CurrentSession.Path.HTTP.MTransactions, GetPageOperationURLParameters("?")),
                        430,
                        140,
                        cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable
                    );
                    break;
                case "DocumentLabelsPrint":
                    // Clears two session entries for label printing before its window opens.
                    Session.Remove("SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELSDETAILS");
                    Session.Remove("SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST");

                    Window.Open(
                        "DocumentIssueLabelsPrint",
                        Resource.GetString("DocumentIssueLabels"),
                        String.Format("{0}DocumentIssueLabelsPrint.aspx{1}", CurrentSession.Path.HTTP.MTransactions, "?documentheaderID=" + DocumentHeader.ID),
                        655,
                        490,
                        cWindow.DefaultProperties
                    );

                    break;
                case "DocumentPrint":
                    wucButton_OnCommand("PrintDocument", null);
                    break;
                case "DocumentCloseWithoutPrinting":
                    wucButton_OnCommand("CloseWithoutPrinting", null);
                    break;
                // This case matches the string value of the SESSION_NAME_DOCUMENT_CLOSE constant
                // and maps it to the toolbar Close command.
                case DocumentIssue.SESSION_NAME_DOCUMENT_CLOSE:
                    wucButton_OnCommand("Close", null);
                    break;
            }
        }

        /// <summary>
        /// Builds client script that writes "command|param1|param2…" into hfPostContent and then
        /// posts back through lbCustomEvent. With no parameters the value still ends in a
        /// separator. For example, "UpdateCurrentAvailableStock" becomes
        /// "UpdateCurrentAvailableStock|", which splits into the command and one empty item.
        /// Parameters must not contain '|', because lbCustomEvent_Command reads its arguments by
        /// position after splitting on that character.
        /// </summary>
        private string GetCustomEventPostbackScript(string command, params string[] parameters)
        {
            return string.Format(
                "document.getElementById('{0}').value='{1}';{2}",
                hfPostContent.ClientID,
                string.Format("{0}{1}{2}", command, '|', string.Join('|'.ToString(), parameters)),
                Page.ClientScript.GetPostBackEventReference(lbCustomEvent, "")
            );
        }

        /// <summary>
        /// Decodes the hidden field written by the custom postback script. Item 0 is the command,
        /// and the rest are positional arguments converted to the types each handler expects. A
        /// command with too few items, or an item that does not convert, throws during conversion.
        /// An unknown command does nothing.
        /// </summary>
        protected void lbCustomEvent_Command(object sender, CommandEventArgs e)
        {
            string[] CommandHfPostContent = hfPostContent.Value.Split('|');

            switch (CommandHfPostContent[0])
            {
                case "ShowTradeAgreementInformation":
                    ShowTradeAgreementInformation(
                        Convert.ToInt32(CommandHfPostContent[1]),
                        Convert.ToInt32(CommandHfPostContent[2]),
                        Convert.ToBoolean(CommandHfPostContent[3])
                    );
                    break;

                case "CheckInventoriesBeforeRemovingDocument":
                    CheckInventoriesBeforeRemovingDocument(
                        Convert.ToInt32(CommandHfPostContent[1])
                        );
                    break;
                case "ConfirmRemoveCurrentDocument":
                    ConfirmRemoveCurrentDocument(
                        Convert.ToBoolean(CommandHfPostContent[1]),
                        Convert.ToInt32(CommandHfPostContent[2])
                        );
                    break;

                case "UpdateCurrentAvailableStock":
                    UpdateCurrentAvailableStock();
                    break;

                case "ChangeStockTransactionToNone":
                    ChangeStockTransactionToNone();
                    break;

                case "EditSortOrder":
                    EditSortOrder(
                        Convert.ToInt32(CommandHfPostContent[1]),
                        Convert.ToInt32(CommandHfPostContent[2])
                    );
                    break;

                case "ImportContinuousEditing":
                    ImportContinuousEditing();
                    break;

                case "RecalculateAndRefreshDocumentContent":
                    RecalculateDocumentValues();
                    // Refreshes the page by calling the refresh handler directly with null sender
                    // and arguments, after the values are recalculated.
                    lbRefreshDocumentContent_Command(null, null);
                    break;

                case "ShowElectronicDocumentsBalance":
                    // Opens the electronic documents menu window, then closes the current one.
                    Window.OpenFromMenuID("utilsElectronicDocuments");
                    Window.Close();
                    break;

                case "SelectMenuOption":
                    // The menu option runs only if an item with that ID exists in ASPxMenu1 and is
                    // enabled. This repeats on the server the check of what the user could select
                    // in the menu.
                    DevExpress.Web.MenuItem mi = MenuTools.GetMenuItem(ASPxMenu1.Items, CommandHfPostContent[1]);
                    if (mi != null && mi.Enabled)
                        ProcessMenuOption(CommandHfPostContent[1]);
                    break;

                case "CloneDocument":
                    CloneDocument(Convert.ToInt32(CommandHfPostContent[1]));
                    break;
            }
        }
        #endregion

        #region "Editing document"

        #region "Evens of document's navigation buttons"
        protected void ibPreviousDocument_Click(object sender, ImageClickEventArgs e)
        {
            SearchDocument(eSearchDocumentDirection.Previous);
        }

        protected void ibNextDocument_Click(object sender, ImageClickEventArgs e)
        {
            SearchDocument(eSearchDocumentDirection.Next);
        }

        /// <summary>
        /// Moves to the previous or next document, but only when the current one is closed. When
        /// the search finds a header, the page reloads with that header's id in the URL. When it
        /// finds none, nothing changes.
        /// </summary>
        private void SearchDocument(eSearchDocumentDirection SearchDirection)
        {
            if (!DocumentHeader.IsClosed) return;

            var oDocumentHeader = new BFDocument(CompanyDatabase, generalConfiguration).SearchDocumentHeader(CurrentSession.CompanyCertificationCountry, DocumentHeader, SearchDirection);

            if (oDocumentHeader != null)
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();

                dicParameters.Add("id", oDocumentHeader.ID.ToString());

                // Response.Redirect with one argument ends the current response. The page is then
                // loaded from scratch for the new document ID.
                Response.Redirect(string.Format("{0}{1}", "DocumentIssue.aspx", GetPageURLParameters(dicParameters)));
            }
        }
        #endregion


        #region "Evens of document details actions"

        /// <summary>
        /// Starts deleting a detail line. It stops when DocumentIsOpenedAndCanProceed returns
        /// false. A detail used as the parent of another detail in the same document is refused
        /// with an error. Otherwise the ID is kept in session and a Yes/No box is shown, whose Yes
        /// posts back through lbConfirmDeleteRow.
        /// </summary>
        private void AskConfirmationToDeleteDetail(int detailID)
        {
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            if (CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && dd.ParentDocumentDetailID == detailID).Any())
            {
                MessageBox.Show(this, "DocumentIssueCantDeleteDetail", "", Resource.GetString("DocumentIssueCantDeleteDetailIsReferencedByOtherDetails"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
            }
            else
            {
                // The session entry is how the detail ID reaches the confirm handler on the later
                // postback, since the Yes button carries no argument of its own.
                Session[SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE] = detailID;

                MessageBox.Show(
                    this,
                    "FileListDeleteAskConfirmation",
                    "",
                    Resource.GetString("FileListDeleteConfirmationMessage"),
                    "",
                    MessageBox.eButtons.YesNo,
                    MessageBox.eIcon.Warning,
                    false,
                    new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDeleteRow) }
                );
            }
        }

        #endregion

        #endregion
    }
}
