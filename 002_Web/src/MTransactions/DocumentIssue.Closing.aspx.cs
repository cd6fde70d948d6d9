/*
 * Handles deleting document detail lines, leaving the document, validating its header and running
 * the checks that come before the closing dialog. Steps that need a user answer show a MessageBox
 * whose response actions post back to the command handlers here. Session keys carry state across
 * those postbacks: the pending detail ID to remove and the print flag for a credit document that
 * is being confirmed. Most handlers first call DocumentIsOpenedAndCanProceed and return when it
 * fails. After the closing dialog, customer sales documents go through a value confirmation
 * window, and other documents go straight to SaveCloseAndPrint.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Xml.XPath;
using System.Linq.Expressions;
using System.Transactions;
using System.Data.SqlClient;
using DorneTia;
using ValleBex;
using Newtonsoft.Json;
using Web;
using Web.BusinessFunctions;
using Web.EDI;
using ZXing;
using Web.WebUserControls;

namespace Web.MTransactions
{
    #region DocumentIssue

    public partial class DocumentIssue : WebUIBasePage
    {
        #region Methods

        #region AskConfirmationToDeleteAllDetails
        /// <summary>
        /// Pedir confirmação do utilizador para apagar todos os artigos
        /// </summary>
        private void AskConfirmationToDeleteAllDetails()
        {

            // Verificar se o documento está aberto e não foi apagado por outro user (está aberto em vários sites)
            if (!DocumentIsOpenedAndCanProceed())
            {
                // Leave without storing a removal request, so a later Yes can't act on a document
                // that is no longer open.
                return;
            }

            // The marker "ALL" tells lbConfirmDeleteRow_Command to remove every line of the
            // current header; any other value under this key is read as one numeric detail ID.
            Session[SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE] = "ALL";

            // Only Yes is wired, to lbConfirmDeleteRow; No just closes the box and leaves the
            // session key set.
            MessageBox.Show(this, "FileListDeleteAskConfirmation", "", Resource.GetString("DocumentDetailRemoveAll"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>()
            {
                    new MessageBox.cResponseAction(MessageBox.eButton.Yes,lbConfirmDeleteRow),
            });

        }
        #endregion

        #region lbConfirmDeleteRow_Command
        /// <summary>
        /// Confirmar remover o artigo (Todos os artigos caso seja "ALL")
        /// </summary>
        protected void lbConfirmDeleteRow_Command(object sender, CommandEventArgs e)
        {

            // Verificar se o documento está aberto e não foi apagado por outro user (está aberto em vários sites)
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            // A null key means no removal is pending, so a repeated postback of the confirmation
            // does nothing.
            if (Session[SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE] != null)
            {
                // The line being edited is reset before any line is removed.
                ResetEditingDocumentDetail();

                BFDocument bfd = new BFDocument(CompanyDatabase, generalConfiguration);
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                bool stockNegative = false;

                List<int> documentDetailsID = new List<int>();

                // Any value other than "ALL" is converted to a single detail ID.
                if (Session[SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE].ToString() != "ALL")
                {
                    documentDetailsID.Add(Convert.ToInt32(Session[SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE]));
                }
                else
                {
                    // The IDs come from the persisted rows of this header, newest first, so lines
                    // are removed in descending ID order.
                    documentDetailsID = (from dd in CompanyDatabase.DocumentDetails
                                         where dd.DocumentHeaderID == DocumentHeader.ID
                                         orderby dd.ID descending
                                         select dd.ID
                                       ).ToList();
                }


                // The stock control license option decides whether removals recalculate stock.
                bool stockCalculate = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                foreach (int documentDetailIDToRemove in documentDetailsID)
                {

                    // A StockNegative result for one line does not stop the loop, so the remaining
                    // lines are still processed; the flag only records that at least one line was
                    // refused.
                    if (bfd.RemoveDocumentDetail(stockCalculate, documentDetailIDToRemove, currentDateTime, true).Code == eDocumentDetailRemoveResultCode.StockNegative)
                    {
                        stockNegative = true;
                    }
                }

                if (stockNegative)
                {
                    // With one requested line, the message is shown and the method returns before
                    // the session key is cleared and before values are redrawn. With "ALL" and,
                    // say, three lines of which one is refused, the other two are removed, a
                    // warning is shown and the refresh below still runs.
                    if (documentDetailsID.Count() == 1)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCantDeleteArticleStockWillBeNegative"));
                        return;
                    }
                    else
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCantDeleteSomeArticleStockWillBeNegative"));

                    }
                }

                // The request is cleared only after processing, so the next confirmation starts
                // from a fresh key.
                Session.Remove(SESSION_NAME_DOCUMENTDETAIL_ID_TO_REMOVE);

                // Totals are recalculated from the remaining lines before the cached detail table
                // rows are dropped and the grid, values and menu are redrawn.
                RecalculateDocumentValues();

                RemoveDetailTableRowsSession();
                ShowDocumentDetails();
                ShowDocumentValues();
                ApplyAccessToFormFieldsAndRedrawMenu();

            }
        }
        #endregion

        #region IsDocumentSaved
        /// <summary>
        /// Indica se o documento foi gravado
        /// </summary>
        private bool IsDocumentSaved()
        {
            // A header counts as saved once it has a positive ID; a new, unsaved header has an ID
            // of zero or less.
            return DocumentHeader.ID > 0;
        }
        #endregion

        #region ExitDocument
        /// <summary>
        /// Sair do documento
        /// </summary>
        private void ExitDocument()
        {
            // Whether the document is temporary is checked both in the prompt condition and in the
            // cleanup branch below.
            BFDocument bfd = new BFDocument(CompanyDatabase, generalConfiguration);
            bool askToCloseDocument = false;


            // A pending line edit is discarded before the exit decision, but only while the
            // document is still open.
            if (!DocumentHeader.IsClosed && IsEditingDetail())
            {
                ResetEditingDocumentDetail(true);
            }

            if (ExtraInformation.Editable == eDocumentIsEditableResult.Yes)
            {
                // The prompt is asked for in Update mode when the document is not temporary or has
                // lines, or in Insert mode when it has lines, and only if the user has either the
                // close-without-printing or the close menu option. For example, a temporary
                // document in Update mode with no lines gives false, and the temporary document is
                // removed below.
                askToCloseDocument = (PageOperation == WebUIBaseDefinitions.ePageOperation.Update && (!bfd.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, DocumentHeader) || (DocumentHeader.DocumentDetails.Any())) || (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && DocumentHeader.DocumentDetails.Any()))
                                    && ((this.IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentCloseWithoutPrinting"))) || (this.IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, SESSION_NAME_DOCUMENT_CLOSE))));
            }

            if (askToCloseDocument)
            {
                // Yes closes the document and then exits, No saves and exits, and Cancel has no
                // action, so the window stays open.
                MessageBox.Show(this, "ShouldCloseDocumentBeforeExititing", Resource.GetString("DocumentIssueQuestionCloseDocumentBeforeExititingTitle"), Resource.GetString("DocumentIssueQuestionCloseDocumentBeforeExititingText"), "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction>()
                 {
                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbCloseDocumentAndExit),
                    new MessageBox.cResponseAction(MessageBox.eButton.No, lbExitDocumentWithoutClosing)
                 });
                // The window is not closed here; the chosen response handler closes it.
                return;
            }

            else if ((bfd.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, DocumentHeader)) && !DocumentHeader.DocumentDetails.Any())
            {

                // A temporary document with no lines is removed from the database instead of being
                // left behind when the window closes.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                bool stockCalculate = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                bfd.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, stockCalculate, Resource, DocumentHeader.ID, currentDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration);
            }

            // The window is closed in both non-prompt paths, whether or not a temporary document
            // was removed.
            Window.Close();
        }
        #endregion

        #region lbExitDocumentWithoutClosing_Command
        protected void lbExitDocumentWithoutClosing_Command(object sender, CommandEventArgs e)
        {

            // If saving fails, the window stays open so the user can correct the document.
            if (!SaveDocument())
            {
                return;
            }
            Window.Close();
        }
        #endregion

        #region lbCloseDocumentAndExit_Command
        protected void lbCloseDocumentAndExit_Command(object sender, CommandEventArgs e)
        {
            // The print flag is whether the user can read the close menu option, and the credit
            // document check is kept on.
            StartDocumentClosingProcedure(this.IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, SESSION_NAME_DOCUMENT_CLOSE), null, eOptionCheck.CanRead), true);
        }
        #endregion

        #region IsDocumentValid
        /// <summary>
        /// Verificar se o documento é Válido
        /// </summary>
        private bool IsDocumentValid()
        {

            // Every check runs instead of stopping at the first failure, so each invalid field
            // gets its own marker.
            bool documentValid = true;
            string documentValidationResourseID = "ValidationGeneralMessage";

            if (!HasValidEntity())
            {
                rvEntity.IsValid = false;

                documentValid = false;
            }

            if (!HasValidDocumentType())
            {
                // The document type marker is driven by visibility, not IsValid, so it must be
                // hidden again when the type becomes valid.
                cvDocumentType.Visible = true;

                documentValid = false;
            }
            else
            {
                cvDocumentType.Visible = false;
            }

            if (!HasValidDocumentNumber())
            {
                rfvDocumentNumber.IsValid = false;

                documentValid = false;
            }

            if (!HasValidSourceWarehouse())
            {
                // An invalid source warehouse fails the document but keeps the general message.
                documentValid = false;
            }

            if (!HasValidTargetWarehouse())
            {
                documentValid = false;
                // Only the target warehouse has its own message; since it is checked last, it
                // replaces the general message even when other checks also failed.
                documentValidationResourseID = "DocumentTypeIvalidOrNotDefinedTargetWarehouse";
            }

            if (!documentValid)
            {
                // One warning summarizes all failures; the field markers set above point at the
                // individual fields.
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(documentValidationResourseID));
                return false;
            }

            return true;
        }
        #endregion

        #region StartDocumentClosingProcedure
        /// <summary>
        /// Efetua o processo que aplicará toda a validação inicial antes de abrir o ultimo panel de fecho e impressão do documento. 
        /// </summary>
        private void StartDocumentClosingProcedure(bool PrintDocument, bool TestCreditDocument = true)
        {
            //Verifica se o documento está aberto e não foi apagado por outro user (já está aberto em vários sites)
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            // Any pending line edit is reset before the date is set and the document is saved.
            ResetEditingDocumentDetail(true);

            //Definir data atual como data do documento, apenas para utilizadores manuais e que não seja a edição de um documento de compra fornecedor.
            if (DocumentIssueType != eDocumentIssueType.SupplierStandard && DocumentIssueType != eDocumentIssueType.SupplierOrder && bfDocument.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, DocumentHeader) && DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Regular)
            {
                // Only temporary, regular documents that are not supplier standard or supplier
                // order documents get the current working date.
                SetDocumentDate(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), true);
            }

            //Definir a data de vencimento apenas quando o tipo de documento tenha a opção de "Data de Vencimento".
            if (DocumentHeader.DocumentType.HasDueDate)
            {
                // The due date starts as the document date and, when there is a payment condition,
                // adds its credit days. For example, a document dated on the 10th with 30 credit
                // days falls due 30 days later, on the 10th of the next month.
                DocumentHeader.DueDate = DocumentHeader.DocumentDate;
                if (DocumentHeader.PaymentConditionID != null)
                {
                    DocumentHeader.DueDate = DocumentHeader.DocumentDate.AddDays(DocumentHeader.PaymentCondition.CreditDays);
                }
            }
            else
            {
                // Document types without a due date keep no due date.
                DocumentHeader.DueDate = null;
            }

            //Grava o documento
            if (!SaveDocument())
            {
                // Stop when saving fails; the later checks read lines and relations by the saved
                // header ID.
                return;
            }

            // Values are recalculated after saving, so the line and totals checks use current
            // figures.
            RecalculateDocumentValues();

            if (!DocumentHeader.DocumentDetails.Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorDocumentwWithoutDetails"));
                return;
            }

            if (!bfDocument.HasValidTotals(DocumentHeader))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorInvalidDocumentValue"));
                return;
            }

            // Global orders require an entity on every line, because lines can belong to different
            // entities.
            if ((byte)DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder)
            {
                if (!bfDocument.AllDetailsHaveEntity(DocumentHeader.ID))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorDetailsWithoutEntity"));
                    return;
                }
            }



            if (DocumentHeader.Entity != null)
            {
                // For a document with an entity, the EDI layer decides whether the document can be
                // issued, using its serial, the entity's electronic document type and the company
                // time zone offset.
                EDI.Communication.eTransactionResult sendResult = EDI.Communication.CanIssueDocument(CurrentSession.ApplicationInfo, CompanyDatabase, (eEntityType)DocumentHeader.EntityType, DocumentHeader.DocumentSerialID, (eEntityElectronicDocumentsType?)DocumentHeader.Entity.ElectronicDocumentsType, CurrentSession.Company.WorkingDateTimeZoneAddHour);

                if (sendResult != EDI.Communication.eTransactionResult.Success)
                {
                    // A failed result is mapped to a reason and then to the resource text shown to
                    // the user.
                    eCantCreateDocumentReason reason = bfDocument.GetCantCreateDocumentReason(sendResult);
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString(bfDocument.GetCantCreateDocumentReasonResourceID(reason)));
                    return;
                }
            }

            // The print flag is cleared, so a value from an earlier attempt can't reach the
            // confirmation handler.
            Session.Remove(SESSION_NAME_DOCUMENT_CLOSE_PRINT);

            // The credit relation check runs only when TestCreditDocument is true, the country
            // uses SAF-T or is Cape Verde, and the document type requires references. The
            // confirmation handler re-enters with false, so the user is not asked twice.
            if (TestCreditDocument && (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde) && CertificationTools.RequiresReferences(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode, (eDocumentTypeCVCode)DocumentHeader.DocumentType.CVCode.GetValueOrDefault()))
            {
                //Obter os IDs das linhas de origem relacionadas com as linhas deste documento

                var relatedDocumentDetailIDs = CompanyDatabase.DocumentDetails.Join(CompanyDatabase.DocumentDetailRelations, dd => dd.ID, ddr => ddr.DocumentDetailID, (dd, ddr) => new { dd, ddr }).Where(h => h.dd.DocumentHeaderID == this.DocumentHeader.ID).Select(h => h.ddr.SourceDocumentDetailID).ToList();



                // The list holds the source line IDs that lines of this document are related to
                // through DocumentDetailRelations.
                if (relatedDocumentDetailIDs.Any())
                {

                    // If any source line belongs to a deleted header, closing is blocked; only the
                    // first such header is reported.
                    var deletedRelatedDocument = CompanyDatabase.DocumentHeaders
                                                                        .Join(CompanyDatabase.DocumentDetails, dh => dh.ID, dd => dd.DocumentHeaderID, (dh, dd) => new { dh, dd })
                                                                        .Where(h => relatedDocumentDetailIDs.Contains(h.dd.ID) && h.dh.IsDeleted).Select(h => h.dh)
                                                                        .FirstOrDefault();

                    if (deletedRelatedDocument != null)
                    {
                        DocumentType relatedDocumentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo(deletedRelatedDocument.DocumentTypeID);
                        // The number is shown as the type code followed by the visual document
                        // number.
                        string relatedDocumentNumber = relatedDocumentType.Code + " " + bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, deletedRelatedDocument);

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueCantCloseCreditDocumentsRelatedWithDeletedDocuments", relatedDocumentNumber));
                        return;
                    }
                }
                else
                {

                    // With no relations at all, closing is refused outright for EDI entities when
                    // EDI is available, and always in Cape Verde.
                    bool askConfirmationOnClose = false;

                    if (EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && DocumentHeader.Entity?.ElectronicDocumentsType == (byte)eEntityElectronicDocumentsType.EDI)
                    {
                        askConfirmationOnClose = true;
                    }

                    if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        askConfirmationOnClose = true;
                    }



                    if (askConfirmationOnClose)
                    {
                        // This box has only OK and no action, so the user has to add line
                        // relations before closing.
                        MessageBox.Show(this, "CreditDocumentCantCloseWithoutDetailRelationWarningMessage", "", Resource.GetString("CreditDocumentCantCloseWithoutDetailRelationWarningMessage"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
                        return;
                    }



                    // The print flag goes into the session because the Yes handler runs on a later
                    // postback and has no other access to it.
                    Session[SESSION_NAME_DOCUMENT_CLOSE_PRINT] = PrintDocument;
                    MessageBox.Show(this, "CreditDocumentCloseWithoutDetailRelationConfirmation", "", Resource.GetString("CreditDocumentCloseWithoutDetailRelationConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>()
                    {
                            new MessageBox.cResponseAction(MessageBox.eButton.Yes,lbConfirmCloseCreditDocumentWithoutDetailRelation),
                    });

                    return;

                }
            }

            // The default dialog size is 640 by 410; fabrication and budgeting use 500 by 150, and
            // value discount adds 20 to the height, so a budgeting document with value discount
            // opens at 500 by 170.
            int width = 640;
            int height = 410;

            if (DocumentIssueType == eDocumentIssueType.Fabrication)
            {
                width = 500;
                height = 150;
            }

            if (DocumentIssueType == eDocumentIssueType.Budgeting)
            {
                width = 500;
                height = 150;
            }


            if (generalConfiguration.RetailCanUseValueDiscount)
            {
                height = height + 20;
            }

            // The dialog receives the header ID, the print flag as 1 or 0, and the issue type as a
            // byte.
            Window.Open("DocumentIssueClose", Resource.GetString("DocumentIssueCloseWindowTitle"), String.Format("{0}DocumentIssueClose.aspx?id={1}&print={2}&issueType={3}", CurrentSession.Path.HTTP.MTransactions, DocumentHeader.ID, (PrintDocument ? "1" : "0"), (byte)DocumentIssueType), width, height, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }
        #endregion

        #region lbConfirmCloseCreditDocumentWithoutDetailRelation_Command
        /// <summary>
        /// Confirmar Fecho de Nota de Crédito Sem Relação de Linha na Linha de Relação
        /// </summary>
        protected void lbConfirmCloseCreditDocumentWithoutDetailRelation_Command(object sender, CommandEventArgs e)
        {
            // Verificar se o documento está aberto e não foi apagado por outro user (está aberto em vários sites)
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            bool printDocument = true;

            if (Session[SESSION_NAME_DOCUMENT_CLOSE_PRINT] != null)
            {
                // Print defaults to true when the session flag is missing.
                printDocument = (bool)Session[SESSION_NAME_DOCUMENT_CLOSE_PRINT];
            }

            // False skips the credit relation check the user has just confirmed, so the rest of
            // the closing checks run again.
            StartDocumentClosingProcedure(printDocument, false);
        }
        #endregion

        #region lbConfirmOnCloseWindow_Command


        /// <summary>
        /// Customer sales documents first open the value confirmation window; other documents go
        /// straight to the final handler with null arguments, which that handler does not read.
        /// </summary>
        protected void lbConfirmOnCloseWindow_Command(object sender, CommandEventArgs e)
        {
            //Verificar se aplíca a regra do artigo do cliente.
            if (DocumentHeader.EntityType == (byte)eEntityType.Customer && DocumentHeader.TransactionType == (byte)eTransactionType.Sales)
            {
                //Abrir a window para confirmação dos artigos do cliente.
                Window.Open("DocumentIssueCloseConfirmValues", "|DocumentIssueCloseConfirmValuesWindowTitle", String.Format("{0}DocumentIssueCloseConfirmValues.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, DocumentHeader.ID), 550, 420, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
            else
            {
                //Callback: Se não entrar na rule dos artigos, simular o fecho automático do documento.
                this.lbConfirmOnCloseConfirmValuesWindow_Command(null, null);
            }
        }

        #endregion

        #region lbConfirmOnCloseConfirmValuesWindow_Command

        /// <summary>
        /// The open-document check is repeated here because this handler can also be reached from
        /// the confirm values window on a later postback.
        /// </summary>
        protected void lbConfirmOnCloseConfirmValuesWindow_Command(object sender, CommandEventArgs e)
        {

            //Verificar se o documento está aberto e não foi apagado por outro user (está aberto em vários sites)
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }

            //Guarda e Fecha o documento.
            SaveCloseAndPrint();
        }

        #endregion


        #region lbRefreshDocumentContent_Command
        protected void lbRefreshDocumentContent_Command(object sender, CommandEventArgs e)
        {
            // Only a saved document is reloaded from the database; an unsaved one is just redrawn
            // from its current state.
            if (DocumentHeader.ID > 0)
            {
                RefreshCurrentDocument(DocumentHeader.ID);
            }

            ShowDocument();
        }
        #endregion

        #endregion

    }

    #endregion
}
