#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using static Web.LogTools;
using static Web.BusinessFunctions.BFArticle;
using static Web.BusinessFunctions.BFCompany;
using static Web.BusinessFunctions.BFDocument;
using static Web.BusinessFunctions.BFImportExport;
using static Web.BusinessFunctions.BFTax;
using Array = System.Array;
using static DorneTia.Entity;
using static DorneTia.Article;
using static DorneTia.DocumentType;
using static DorneTia.DocumentHeader;
using static DorneTia.Settlement;
using static DorneTia.DocumentDetail;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region Import Orders

        protected void lbImportOrders_Command(object sender, CommandEventArgs e)
        {
            if (!DocumentIsOpenedAndCanProceed())
                return;
            if (Session["DocumentImportOrders"] == null)
                return;
            BFDocument mBFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            BFArticle mBFArticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
            BFTax mBFTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            ReasonsNotProcessed mReasonsNotImported = new ReasonsNotProcessed();
            CertificationTools.cSAFTDocument SAFTDocument = null;

            // SAFTDocument stays null when the certification country has no SAF-T, and that turns
            // off the zero quantity rule below.
            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry))
                SAFTDocument = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

            //pesquisar o próximo número de ordenação
            int NextSortOrder = mBFDocument.GetDocumentLastDocumentDetailSortOrder(this.DocumentHeader.ID) + 1;

            //lista do ID de detalhe original com o ID de detalhe do documento de venda
            Dictionary<int, int> linkedDetailsOrigDetailsAndSalesDetails = new Dictionary<int, int>();

            //verificar se tem licenciamento para MGE
            bool StockControlExistencesAndInventory = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            //percorrer linhas selecionadas do "documento de origem"
            List<DocumentIssueImportOrders.cImportArticle> CurrentImportOrdersArticles = (List<DocumentIssueImportOrders.cImportArticle>)Session["DocumentImportOrders"];
            // Only lines ticked for import are processed. The others stay in the session list
            // until it is removed below.
            foreach (DocumentIssueImportOrders.cImportArticle importArticle in CurrentImportOrdersArticles.Where(ia => ia.cbImport.Checked))
            {
                if (!mBFArticle.IsAvailableForServiceZone(this.CurrentSession.TerminalConfiguration.ServiceZone, importArticle.EditingOrderDocumentDetail.ArticleID))
                {
                    // The reason is recorded without an article code, so the user sees only the
                    // reason and not which line it was.
                    mReasonsNotImported.Add(eNotImportedReason.ArticleNotAvailableForCurrentServiceZone, null);
                    continue;
                }

                if (mBFTax.DocumentDetailHasCorrectTaxes(this.CurrentSession.CompanyCertificationCountry, this.DocumentHeader, importArticle.EditingOrderDocumentDetail) != eHasCorrectTaxesForDocumentResult.AllOk)
                {
                    mReasonsNotImported.Add(eNotImportedReason.InvalidTaxes, null);
                    continue;
                }

                // SAFTDocument is null for countries without SAF-T, so zero quantities are
                // rejected only under SAF-T, only for transport documents, and only for
                // non-descriptive lines.
                if (SAFTDocument != null
                    && importArticle.EditingOrderDocumentDetail.Quantity == 0 && importArticle.EditingOrderDocumentDetail.IsDescriptive == false && SAFTDocument.Group == eDocumentTypeSAFTGroup.TransportDocument)
                {
                    mReasonsNotImported.Add(eNotImportedReason.QuantityZero, null);
                    continue;
                }

                cEditingDocumentDetail EditingDocumentDetail = importArticle.EditingOrderDocumentDetail;
                int OriginalDocumentDetailID = EditingDocumentDetail.ID;

                // The sort order is taken only after the service zone, tax and zero quantity
                // checks pass, so lines skipped by those checks leave no gap. A line later
                // rejected for stock has already used its number, so gaps can still appear.
                // Numbers continue from the last detail already in the document: with a last sort
                // order of 7, the first imported line gets 8.
                EditingDocumentDetail.SortOrder = NextSortOrder++;
                // The relation list is replaced, not appended to, so the line links only to its
                // order detail, with the imported X, Y and Z quantities.
                EditingDocumentDetail.DocumentDetailRelations = new List<cEditingDocumentDetailRelation>();
                if (importArticle.orderDocumentDetail != null)
                {
                    EditingDocumentDetail.DocumentDetailRelations.Add(new cEditingDocumentDetailRelation()
                    {
                        SourceDocumentDetailID = importArticle.orderDocumentDetail.ID,
                        
                        Quantity = importArticle.EditingOrderDocumentDetail.Quantity,
                        QuantityX = importArticle.EditingOrderDocumentDetail.QuantityX,
                        QuantityY = importArticle.EditingOrderDocumentDetail.QuantityY,
                        QuantityZ = importArticle.EditingOrderDocumentDetail.QuantityZ,
                        SourceIsFromOrder = true
                    });
                }
                

                //Por defeito o tipo de transacção vai ser igual ao do artigo do documento mas se se se trata de um documento
                //de venda e de um documento de stock então o tipo só não pode ser igual para na venda não dar uma entrada de stock. Invertemos assim
                if (EditingDocumentDetail.IsDescriptive ||
                    importArticle.orderDocumentHeader.StockTransactionType == "=" ||
                    EditingDocumentDetail.StockTransactionType == "=" ||
                    EditingDocumentDetail.StockTransactionType == importArticle.orderDocumentHeader.StockTransactionType)
                    EditingDocumentDetail.StockTransactionType = DocumentHeader.StockTransactionType;
                else if (DocumentHeader.StockTransactionType == "+")
                    EditingDocumentDetail.StockTransactionType = "-";
                else if (DocumentHeader.StockTransactionType == "-")
                    EditingDocumentDetail.StockTransactionType = "+";

                //verificar se tem stock suficiente para inserir a linha no documento, caso tenha que controlar stock
                //caso esteja no modo comissão, não é necessário ter controlo de stock (está implícito no should do artigo)
                if (DocumentHeader.TransactionType != 1 && EditingDocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
                {
                    //se o artigo necessita controlar stocks (documento) mas pode ficar negativo, deixar adicionar, caso contrário não
                    if (!EditingDocumentDetail.Article.TransactionatelWithNegativeStock || !generalConfiguration.TransactionatedWithNegativeStock)
                    {
                        if (mBFDocument.HasEnoughStockForInsertingDocumentDetail(DocumentHeader, EditingDocumentDetail) == false)
                        {
                            mReasonsNotImported.Add(eNotImportedReason.NotEnoughStock, null);
                            continue;
                        }
                    }
                }
                // The document-level discount is copied before recalculation so the line values
                // reflect it.
                EditingDocumentDetail.DocumentDiscountPercentage = DocumentHeader.DocumentDiscountPercentage;
                //Atualizar o detalhe, não é necessário calcular as existencias
                if (EditingDocumentDetail.IsDescriptive == false)
                    RecalculateDetailValues(ref EditingDocumentDetail, importArticle.orderDocumentHeader.PricesIncludeTax ? eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts);
                //Gerar os números de série que é necessário gerar (antes de inserir o documento de detalhe pois se não seria um update que eu não faria prendido com o foreign key)
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                {
                    if (mBFArticle.ShouldGenerateInternalSerialNumbers(DocumentHeader, (eTypeOfControlOfSerialNumber)EditingDocumentDetail.Article.TypeOfSerialNumber))
                    {
                        EditingDocumentDetail.DocumentDetailSerialNumbers.Clear();
                        // The quantity is cast to int, so a fractional quantity is truncated. For
                        // example, 2.7 produces 2 serial numbers. The serial numbers must exist
                        // before InsertDocumentDetail because they are saved together with the
                        // detail row.
                        mBFArticle.GenerateUniqueSerialNumbers(CurrentSession.ApplicationInfo, EditingDocumentDetail.ArticleID, ref EditingDocumentDetail.DocumentDetailSerialNumbers, (int)EditingDocumentDetail.Quantity);
                    }
                }
                mBFDocument.InsertDocumentDetail(StockControlExistencesAndInventory, DocumentHeader, ref EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                // An ID of 0 marks a line that was never stored, so it has no origin detail to
                // link. Dictionary.Add throws ArgumentException if the same origin ID appears
                // twice in one import.
                if (OriginalDocumentDetailID != 0)
                    linkedDetailsOrigDetailsAndSalesDetails.Add(OriginalDocumentDetailID, EditingDocumentDetail.ID);

                // This is called after the insert, and with no automatic save.
                ProcessCostPriceChanging(IsGoingToReload: false, editingDocumentDetail: EditingDocumentDetail);
            }

            //se gerou algum documento de orgiem então atualizar os children para ficar ligado ao agregado pai principal
            if (linkedDetailsOrigDetailsAndSalesDetails.Any())
                mBFDocument.UpdateParentDocumentDetailID(DocumentHeader.ID, linkedDetailsOrigDetailsAndSalesDetails);


            // Totals are recalculated once after all lines are inserted and before the order lines
            // are settled.
            RecalculateDocumentValues();


            // liquidar ou não as linhas na origem caso os parâmetros assim estejam configurados e caso sejam documentos de ordens de compra
            if (DocumentHeader.EntityType == eEntityType.Supplier.AsByte())
            {
                // Settling runs over the lines ticked for liquidation, separately from the import
                // selection. A line can therefore be settled even if its import was skipped above,
                // and here only for supplier documents.
                foreach (var importArticleToLiquidate in CurrentImportOrdersArticles.Where(ia => ia.cbLiquidate.Checked))
                {
                    //valor a pagar
                    double settleOrderQuantity = importArticleToLiquidate.MaximumQuantityToImport - importArticleToLiquidate.EditingOrderDocumentDetail.Quantity;

                    //se a quantidade é maior que 0, estamos perante uma liquidação parcial
                    if (settleOrderQuantity > 0)
                    {
                        // Single throws if the order detail no longer exists or matches more than
                        // one row.
                        var OrderEditingDocumentDetail = CompanyDatabase.DocumentDetails.Single(dd => dd.ID == importArticleToLiquidate.orderDocumentDetail.ID);
                        mBFDocument.ResolveOrder(mustLockPendingOrderArticlesTable: StockControlExistencesAndInventory, orderDocumentHeader: importArticleToLiquidate.orderDocumentHeader, OrderEditingDocumentDetail, resolveDetailsQuantity: settleOrderQuantity, settleOrderQuantity: settleOrderQuantity, 1, 1);

                    }
                }
            }
            //limpar a la dos artigos importados, para não voltar a importar se o utilizador carregar de novo no botão
            Session.Remove("DocumentImportOrders");

            // Without a page operation ID, the reasons are stored in the session and shown after
            // the page reloads. Otherwise they are shown directly and the grid moves to its last
            // page.
            if (PageOperationID.HasValue == false)
            {
                //grid too long, show message
                if (mReasonsNotImported.GetList().Any())
                    Session[SESSION_NAME_SHOW_MESSAGE_WITH_INFORMATION_ABOUT_DETAILS_NOT_IMPORTED] = mReasonsNotImported;
                ReloadDocument();
            }
            else
            {
                if (mReasonsNotImported.GetList().Any())
                    ShowMessageThatSomeDetailsWerentImported(mReasonsNotImported);
                //goto last page
                GotoLastPage();
                ShowDocument();
            }
        }


        /// <summary>
        /// One line per reason: its text, followed by the extra information gathered for it
        /// (article codes, for example). Empty when no reason was recorded.
        /// </summary>
        public static string GetFormatedReasonWhySomeDetailsWerentImported(ResourceTools.cResource resource, ReasonsNotProcessed reasonsNotProcessed)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (ReasonNotImported reason in reasonsNotProcessed.GetList())
            {
                string line = resource.GetString("DocumentIssueDetailNotImported" + reason.Code.ToString());
                if (reason.ListExtraInformation.Any())
                    line += ": " + string.Join(", ", reason.ListExtraInformation);
                result.AppendLine(line);
            }
            return result.ToString().TrimEnd();
        }

        private void ShowMessageThatSomeDetailsWerentImported(ReasonsNotProcessed reasonsNotProcessed)
        {
            MessageBox.Show(this, "DocumentIssueSomeDetailsWerentImported", "", Resource.GetString("DocumentIssueDetailNotImported"), GetFormatedReasonWhySomeDetailsWerentImported(Resource, reasonsNotProcessed), MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
        }
        #endregion

        #region Import Stock

        protected void lbImportStock_Command(object sender, CommandEventArgs e)
        {
            if (!DocumentIsOpenedAndCanProceed())
                return;
            if (Session["DocumentImportStock"] == null)
                return;
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), "Confirm"), true);
            // The import runs on another thread and reports its progress through the progress box
            // registered just above.
            Global.CallMethodInANewThread(ImportStock);
        }

        private void ImportStock()
        {
            BFDocument mBFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            BFArticle mBFArticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
            BFTax mBFTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            string informationText = "";
            string informationTextDetails = "";
            bool showExceptionInNamedLogIfExceptionOccurs = true;
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportStockInitializing"));
            ReasonsNotProcessed mReasonsNotImported = new ReasonsNotProcessed();
            CertificationTools.cSAFTDocument SAFTDocument = null;

            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry))
                SAFTDocument = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

            //pesquisar o próximo número de ordenação
            int NextSortOrder = mBFDocument.GetDocumentLastDocumentDetailSortOrder(this.DocumentHeader.ID) + 1;
            //percorrer linhas selecionadas do "documento de origem"
            DocumentIssueImportStock.cImportArticles CurrentImportedArticles = (DocumentIssueImportStock.cImportArticles)Session["DocumentImportStock"];

            //exit if we have some erroneous information to not import
            if (string.IsNullOrEmpty(informationText))
            {
                try
                {
                    IEnumerable<DocumentIssueImportStock.cImportArticle> sortedList = CurrentImportedArticles.GetSortedList(true);
                    // Count enumerates the sorted list once, and the foreach enumerates it again.
                    int sortedListInitalCount = sortedList.Count();
                    int currentItem = 0;

                    foreach (DocumentIssueImportStock.cImportArticle importArticle in sortedList)
                    {
                        //update progress
                        ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, sortedListInitalCount, currentItem, Resource.GetString("DocumentIssueImportStockImportingContent"));

                        // Here the sort order is taken before any check, so every line in the
                        // sorted list uses a number even when it is skipped. Sort orders in the
                        // document can therefore have gaps after a stock import.
                        importArticle.EditingDocumentDetail.SortOrder = NextSortOrder++;

                        //se não afeta o stock então mudar o tipo para não afetar e neste caso forçar o "stock" a null ( a null não é obrigatório mas melhora a performance)
                        if (CurrentImportedArticles.AffectStock == false)
                        {
                            // "=" marks the line as not moving stock. The stock and serial number
                            // checks below still run with this value.
                            importArticle.EditingDocumentDetail.StockTransactionType = "=";
                        }

                        //se o documento não controlar lotes remover os lotes que a informação seja a que for
                        if (DocumentHeader.DocumentType.StockControlByBatch == false)
                        {
                            // Batch information is dropped whenever the document type does not
                            // control batches, whatever the source line had.
                            importArticle.EditingDocumentDetail.DocumentDetailBatches.Clear();
                        }

                        if (mBFTax.DocumentDetailHasCorrectTaxes(this.CurrentSession.CompanyCertificationCountry, this.DocumentHeader, importArticle.EditingDocumentDetail) != eHasCorrectTaxesForDocumentResult.AllOk)
                        {
                            // The article code is recorded with each reason, so the report can
                            // name the skipped articles. The order and automatic imports pass null
                            // instead.
                            mReasonsNotImported.Add(eNotImportedReason.InvalidTaxes, importArticle.EditingDocumentDetail.Article.ArticleCode);
                            continue;
                        }

                        //verificar se tem stock suficiente para inserir a linha no documento
                        //caso esteja no modo comissão, não é necessário ter controlo de stock (está implícito no should do artigo)
                        if (DocumentHeader.TransactionType != 1 && importArticle.EditingDocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
                        {
                            //se o artigo necessita controlar stocks (documento) mas pode ficar negativo, deixar adicionar, caso contrário não
                            if (!importArticle.EditingDocumentDetail.Article.TransactionatelWithNegativeStock || !generalConfiguration.TransactionatedWithNegativeStock)
                            {
                                if (mBFDocument.HasEnoughStockForInsertingDocumentDetail(DocumentHeader, importArticle.EditingDocumentDetail) == false)
                                {
                                    mReasonsNotImported.Add(eNotImportedReason.NotEnoughStock, importArticle.EditingDocumentDetail.Article.ArticleCode);
                                    continue;
                                }
                            }
                        }

                        if (SAFTDocument != null
                            && importArticle.EditingDocumentDetail.Quantity == 0 && importArticle.EditingDocumentDetail.IsDescriptive == false && SAFTDocument.Group == eDocumentTypeSAFTGroup.TransportDocument)
                        {
                            mReasonsNotImported.Add(eNotImportedReason.QuantityZero, importArticle.EditingDocumentDetail.Article.ArticleCode);
                            continue;
                        }

                        //Gerar os números de série que é necessário gerar (antes de inserir o documento de detalhe pois se não seria um update que eu não faria prendido com o foreign key)
                        if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                        {
                            if (mBFArticle.ShouldGenerateInternalSerialNumbers(DocumentHeader, (eTypeOfControlOfSerialNumber)importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber))
                            {
                                importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers.Clear();
                                // The cast to int truncates a fractional quantity, so 3.5 gives 3
                                // serial numbers. The numbers are generated before the insert so
                                // they are stored together with the detail.
                                mBFArticle.GenerateUniqueSerialNumbers(CurrentSession.ApplicationInfo, importArticle.EditingDocumentDetail.ArticleID, ref importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers, (int)importArticle.EditingDocumentDetail.Quantity);
                            }
                        }


                        if (CurrentImportedArticles.AddQuantities)
                        {

                            // When adding quantities is on, a line with the same structure as an
                            // existing detail is merged into it instead of being inserted. The
                            // merged line takes no new position even though a sort order was
                            // already assigned to it.
                            int? ExistingDocumentDetailId = mBFDocument.GetDocumentDetailWithSameStructure(DocumentHeader, importArticle.EditingDocumentDetail);

                            if (ExistingDocumentDetailId != null)
                            {
                                mBFDocument.JoinDetailsIntoExistingDocumentDetail(updateStock: true, DocumentHeader: DocumentHeader, DocumentForeign.DocumentCurrency, (int)ExistingDocumentDetailId, importingEditingDocumentDetail: ref importArticle.EditingDocumentDetail, currentWorkingDateTime: Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
                                continue;
                            }
                        }

                        mBFDocument.InsertDocumentDetail(true, DocumentHeader, ref importArticle.EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                        //update progress
                        currentItem++;
                    }

                    RecalculateDocumentValues();
                }
                catch (Exception exception)
                {
                    informationText = exception.Message;
                    informationTextDetails = Global.GetFormatedException(exception);
                }


                //limpar a lista dos ativos importados, para não voltar a importar se o utilizador carregar de novo no botão
                Session.Remove("DocumentImportStock");
            }

            // The box closes and refreshes silently only when there was no exception and no line
            // was skipped.
            if (string.IsNullOrEmpty(informationText) && !mReasonsNotImported.GetList().Any())
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "",
                    false, false, "RefreshDocumentContent();");
            }
            else
            {
                // Only exceptions are written to the log. Skipped lines are reported to the user
                // but not logged.
                if (showExceptionInNamedLogIfExceptionOccurs && string.IsNullOrEmpty(informationText) == false)
                    LogTools.Add(eType.Warning, informationText, informationTextDetails);
                //Formated information text
                if (string.IsNullOrEmpty(informationTextDetails) && mReasonsNotImported.GetList().Any())
                {
                    informationText = Resource.GetString("DocumentIssueDetailNotImported");
                    informationTextDetails = GetFormatedReasonWhySomeDetailsWerentImported(Resource, mReasonsNotImported);
                }
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, informationText, informationTextDetails, false, false, "RefreshDocumentContent();");
            }
        }

        #endregion

        #region Import Automatic

        protected void lbImportAutomatic_Command(object sender, CommandEventArgs e)
        {
            if (!DocumentIsOpenedAndCanProceed())
                return;
            if (Session["DocumentImportAutomatic"] == null)
                return;
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), "Confirm"), true);
            // Like the stock import, this runs on another thread and reports through the progress
            // box.
            Global.CallMethodInANewThread(ImportAutomatic);
        }

        private void ImportAutomatic()
        {
            BFDocument mBFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            BFArticle mBFArticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
            BFTax mBFTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            string informationText = "";
            string informationTextDetails = "";

            bool showExceptionInNamedLogIfExceptionOccurs = true;
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportAutomaticInitializing"));
            ReasonsNotProcessed mReasonsNotImported = new ReasonsNotProcessed();
            CertificationTools.cSAFTDocument SAFTDocument = null;

            if (CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry))
                SAFTDocument = CertificationTools.GetSAFTDocumentFromCode(this.CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

            //pesquisar o próximo número de ordenação
            int NextSortOrder = mBFDocument.GetDocumentLastDocumentDetailSortOrder(this.DocumentHeader.ID) + 1;
            //percorrer linhas selecionadas do "documento de origem"
            DocumentIssueImportAutomatic.cImportArticles CurrentImportedArticles = (DocumentIssueImportAutomatic.cImportArticles)Session["DocumentImportAutomatic"];
            //verificar se tem licenciamento para MGE
            bool StockControlExistencesAndInventory = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            //exit if we have some erroneous information to not import
            if (string.IsNullOrEmpty(informationText))
            {
                try
                {
                    // ToList takes a snapshot, so the count shown in the progress box stays fixed
                    // during the loop.
                    var checkedList = CurrentImportedArticles.List.Where(ia => ia.cbImport.Checked).ToList();

                    int checkedListInitiaCount = checkedList.Count;
                    int currentItem = 0;

                    foreach (DocumentIssueImportAutomatic.cImportArticle importArticle in checkedList)
                    {
                        //update progress
                        ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, checkedListInitiaCount, currentItem, Resource.GetString("DocumentIssueImportStockImportingContent"));

                        // As in the stock import, the number is used before the checks, so skipped
                        // lines leave gaps in the sort order.
                        importArticle.EditingDocumentDetail.SortOrder = NextSortOrder++;

                        //se o documento não controlar lotes remover os lotes que a informação seja a que for
                        if (DocumentHeader.DocumentType.StockControlByBatch == false)
                        {
                            importArticle.EditingDocumentDetail.DocumentDetailBatches.Clear();
                        }

                        if (mBFTax.DocumentDetailHasCorrectTaxes(this.CurrentSession.CompanyCertificationCountry, this.DocumentHeader, importArticle.EditingDocumentDetail) != eHasCorrectTaxesForDocumentResult.AllOk)
                        {
                            mReasonsNotImported.Add(eNotImportedReason.InvalidTaxes, null);
                            continue;
                        }

                        //verificar se tem stock suficiente para inserir a linha no documento
                        //caso esteja no modo comissão, não é necessário ter controlo de stock (está implícito no should do artigo)
                        if (DocumentHeader.TransactionType != 1 && importArticle.EditingDocumentDetail.Article.ShouldDoStockControl != (byte)eShouldDoStockControl.No)
                        {
                            //se o artigo necessita controlar stocks (documento) mas pode ficar negativo, deixar adicionar, caso contrário não
                            if (!importArticle.EditingDocumentDetail.Article.TransactionatelWithNegativeStock || !generalConfiguration.TransactionatedWithNegativeStock)
                            {
                                if (mBFDocument.HasEnoughStockForInsertingDocumentDetail(DocumentHeader, importArticle.EditingDocumentDetail) == false)
                                {
                                    mReasonsNotImported.Add(eNotImportedReason.NotEnoughStock, null);
                                    continue;
                                }
                            }
                        }

                        if (SAFTDocument != null
                            && importArticle.EditingDocumentDetail.Quantity == 0 && importArticle.EditingDocumentDetail.IsDescriptive == false && SAFTDocument.Group == eDocumentTypeSAFTGroup.TransportDocument)
                        {
                            mReasonsNotImported.Add(eNotImportedReason.QuantityZero, null);
                            continue;
                        }

                        //Gerar os números de série que é necessário gerar (antes de inserir o documento de detalhe pois se não seria um update que eu não faria prendido com o foreign key)
                        if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                        {
                            if (mBFArticle.ShouldGenerateInternalSerialNumbers(DocumentHeader, (eTypeOfControlOfSerialNumber)importArticle.EditingDocumentDetail.Article.TypeOfSerialNumber))
                            {
                                importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers.Clear();
                                // The quantity is truncated to an int when counting serial
                                // numbers. Generation happens before the insert so the numbers go
                                // in with the detail.
                                mBFArticle.GenerateUniqueSerialNumbers(CurrentSession.ApplicationInfo, importArticle.EditingDocumentDetail.ArticleID, ref importArticle.EditingDocumentDetail.DocumentDetailSerialNumbers, (int)importArticle.EditingDocumentDetail.Quantity);
                            }
                        }

                        // Stock is updated only with the stock control license, whereas the stock
                        // import always passes true.
                        mBFDocument.InsertDocumentDetail(StockControlExistencesAndInventory, DocumentHeader, ref importArticle.EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                        //update progress
                        currentItem++;
                    }

                    RecalculateDocumentValues();
                }
                catch (Exception exception)
                {
                    informationText = exception.Message;
                    informationTextDetails = Global.GetFormatedException(exception);
                }
                //limpar a lista dos ativos importados, para não voltar a importar se o utilizador carregar de novo no botão
                Session.Remove("DocumentImportAutomatic");
            }

            if (string.IsNullOrEmpty(informationText) && !mReasonsNotImported.GetList().Any())
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "",
                    false, false, "RefreshDocumentContent();");
            }
            else
            {
                if (showExceptionInNamedLogIfExceptionOccurs && string.IsNullOrEmpty(informationText) == false)
                    LogTools.Add(eType.Warning, informationText, informationTextDetails);
                //Formated information text
                if (string.IsNullOrEmpty(informationTextDetails) && mReasonsNotImported.GetList().Any())
                {
                    informationText = Resource.GetString("DocumentIssueDetailNotImported");
                    informationTextDetails = GetFormatedReasonWhySomeDetailsWerentImported(Resource, mReasonsNotImported);
                }

                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, informationText, informationTextDetails, false, false, "RefreshDocumentContent();");
            }
        }

        #endregion
    }
}
