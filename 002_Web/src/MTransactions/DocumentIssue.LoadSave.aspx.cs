/*
 * Loads, saves, clones and bulk-edits a document on the document issue page, keeping the working
 * header and its related objects in Session between postbacks. LoadDocument either builds a new
 * header with defaults on the first request or reloads a saved one, stores the objects in Session,
 * and then reads them all back on every request. Saving goes through SaveDocument, which
 * validates, remembers the chosen document type and calls SaveDocumentToDatabase to number and
 * insert a new header or submit changes to an existing one. ImportContinuousEditing and
 * CloneDocumentThread both work on a saved document and write detail lines through BFDocument
 * before recalculating totals. Cloning and close-and-print run on a separate thread and report
 * progress through ProgressBox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Web.CertificationTools;
using static Web.ResourceTools;
using DorneTia;
using ValleBex;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        /// <summary>
        /// Applies the lines collected for continuous import, held in Session, to the current
        /// document. For each imported article it adds, replaces or removes one detail, then
        /// recalculates the document and redirects to reload it. The document is saved first if it
        /// is not yet in the database.
        /// </summary>
        private void ImportContinuousEditing()
        {
            if (Session["DocumentImportContinuousDetails"] != null)
            {
                // SaveDocument runs only when the header is not yet saved; if saving fails, no
                // line is touched.
                if (IsDocumentSaved() || SaveDocument())
                {
                    DocumentIssueImportContinuous.cDetails ImportDetails = (DocumentIssueImportContinuous.cDetails)Session["DocumentImportContinuousDetails"];

                    BFDocument             BFDocument          = new BFDocument            (CompanyDatabase, generalConfiguration);
                    BFArticle              BFArticle           = new BFArticle             (CompanyDatabase, generalConfiguration);

                    // Currency and working date are read once and reused for every imported line.
                    Currency DocumentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);

                    DateTime CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                    //Para as linhas novas, calculo o próximo número de linha
                    Dictionary<int, DocumentIssueImportContinuous.cSimpleDocumentDetail> ExistingDocumentDetails = DocumentIssueImportContinuous.GetSimpleDocumentDetails(CompanyDatabase, DocumentHeader.ID);

                    Int32 LineSortOrder = 0;
                    if (ExistingDocumentDetails.Any())
                    {
                        LineSortOrder = (from dd in ExistingDocumentDetails.Values orderby dd.SortOrder descending select dd.SortOrder).First();
                    }

                    // This license flag is passed to every insert, replace and remove call below.
                    Boolean StockControlExistencesAndInventoryLicenseAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    foreach (DocumentIssueImportContinuous.cDetail ImportDetail in ImportDetails.List)
                    {
                        // Unit and quantities are read back from the import grid controls,
                        // overwriting what the detail held, so the values typed by the user are
                        // the ones written.
                        ImportDetail.UnitID    = Convert.ToInt32(ImportDetail.ddlUnit.SelectedValue);
                        ImportDetail.Quantity  = WebUIBaseDefinitions.ConvertToDouble(ImportDetail.txtQuantity.Text);
                        ImportDetail.QuantityX = WebUIBaseDefinitions.ConvertToDouble(ImportDetail.txtQuantityX.Text);
                        ImportDetail.QuantityY = WebUIBaseDefinitions.ConvertToDouble(ImportDetail.txtQuantityY.Text);
                        ImportDetail.QuantityZ = WebUIBaseDefinitions.ConvertToDouble(ImportDetail.txtQuantityZ.Text);

                        Boolean DocumentDetailInsert = false;
                        
                        Int32 DocumentDetailID = 0;

                        // In plain quantity mode the quantity is stored in X, with Y and Z set to
                        // 1. For example, 5 becomes X=5, Y=1, Z=1, and a zero quantity means no
                        // line is inserted.
                        if (!ImportDetail.UseXYZQuantity)
                        {
                            //Se não é para adicionar com a quantidade XYZ, gravo na X concatedo que as outras ficam a 1
                            ImportDetail.QuantityX = ImportDetail.Quantity;
                            ImportDetail.QuantityY = 1;
                            ImportDetail.QuantityZ = 1;

                            DocumentDetailInsert   = ImportDetail.Quantity != 0;
                        }
                        else
                        {
                            // In XYZ mode the quantity is the product, e.g. X=2, Y=3, Z=4 gives
                            // 24. The line counts as an insert when any of the three is non-zero.
                            ImportDetail.Quantity  = ImportDetail.QuantityX * ImportDetail.QuantityY * ImportDetail.QuantityZ;

                            DocumentDetailInsert   = ImportDetail.QuantityX != 0 || ImportDetail.QuantityY != 0 || ImportDetail.QuantityZ != 0;
                        }

                        // Existing lines are looked up by article ID, so each imported article
                        // matches at most one existing detail here.
                        if (ExistingDocumentDetails.ContainsKey(ImportDetail.ArticleID))
                        {
                            DocumentIssueImportContinuous.cSimpleDocumentDetail ExistingDocumentDetail = ExistingDocumentDetails[ImportDetail.ArticleID];

                            // Keeping the existing ID makes a later insert go through
                            // ReplaceDocumentDetail instead of adding a new line.
                            DocumentDetailID = ExistingDocumentDetail.ID;

                            // A change of unit, or of the quantity fields compared for the current
                            // mode, marks the existing line as changed.
                            Boolean Remove = ImportDetail.UnitID != ExistingDocumentDetail.UnitID;
                            if (!Remove)
                            {
                                if (!ImportDetail.UseXYZQuantity)
                                {
                                    Remove = ImportDetail.Quantity != ExistingDocumentDetail.Quantity;
                                }
                                else
                                {
                                    Remove = ImportDetail.QuantityX != ExistingDocumentDetail.QuantityX || ImportDetail.QuantityY != ExistingDocumentDetail.QuantityY || ImportDetail.QuantityZ != ExistingDocumentDetail.QuantityZ;
                                }
                            }

                            if (Remove)
                            {
                                if (DocumentDetailInsert)
                                {
                                    //Escolheu o mesmo artigo mas as quantidades são diferentes, inclui no existente para subtrair ao que está e o outro insere para ficar a soma de ambos
                                    //Não faz nada, continua para a inserção
                                }
                                else
                                {
                                    // When the line was changed to zero, the existing line is
                                    // deleted and nothing is inserted.
                                    BFDocument.RemoveDocumentDetail(StockControlExistencesAndInventoryLicenseAvailable, ExistingDocumentDetail.ID, CurrentWorkingDateTime, true);
                                }
                            }
                            else
                            {
                                // Same unit and same quantities as the existing line: nothing is
                                // written for this article.
                                DocumentDetailInsert = false;
                            }
                        }

                        if (DocumentDetailInsert)
                        {
                            cEditingDocumentDetail EditingDocumentDetail = new cEditingDocumentDetail();

                            // Single throws unless exactly one article has this ID.
                            Article ArticleInfo = CompanyDatabase.Articles.Where(a => a.ID == ImportDetail.ArticleID).Single();

                            // Carries the imported unit, quantities and current user into
                            // SetDocumentDetailWithArticleInformation, which fills
                            // EditingDocumentDetail from the article, the header and the document
                            // currency.
                            BFDocument.cSetDocumentDetailOverwriteInformation SetDocumentDetailOverwriteInformation = new BFDocument.cSetDocumentDetailOverwriteInformation
                            {
                                UnitID    = ImportDetail.UnitID,
                                Quantity  = ImportDetail.Quantity,
                                QuantityX = ImportDetail.QuantityX,
                                QuantityY = ImportDetail.QuantityY,
                                QuantityZ = ImportDetail.QuantityZ,
                                UserAccountID = CurrentSession.UserAccount.ID
                            };

                            BFDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentCurrency, ref EditingDocumentDetail, ArticleInfo, SetDocumentDetailOverwriteInformation);

                            // A non-zero ID means the article already had a line, which is
                            // replaced in place and keeps its sort order. Otherwise a new line is
                            // appended after the last sort order.
                            if (DocumentDetailID != 0)
                            {
                                BFDocument.ReplaceDocumentDetail(StockControlExistencesAndInventoryLicenseAvailable, DocumentHeader, DocumentDetailID, ref EditingDocumentDetail, CurrentWorkingDateTime);
                            }
                            else
                            {
                                LineSortOrder++;
                                EditingDocumentDetail.SortOrder = LineSortOrder;

                                BFDocument.InsertDocumentDetail(StockControlExistencesAndInventoryLicenseAvailable, DocumentHeader, ref EditingDocumentDetail, CurrentWorkingDateTime);
                            }
                        }
                    }

                    BFDocumentCalculation BFDocumentCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
                    // Totals are recalculated once, after all lines are written, by document ID.
                    BFDocumentCalculation.RecalculateDocumentValues(DocumentHeader.ID);

                    // The import data is cleared before the redirect, because Response.Redirect
                    // ends the request and the later removal is then not reached.
                    Session.Remove("DocumentImportContinuousDetails");
                    ReloadDocument();
                }

                // Reached when saving failed, so the pending import is discarded in that case too.
                Session.Remove("DocumentImportContinuousDetails");
            }
        }

        /// <summary>
        /// Shows the progress box on the client, then copies the current document into a new one of
        /// the given type on a background thread. The result is reported through ProgressBox.
        /// </summary>
        private void CloneDocument(Int32 documentTypeID)
        {
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), "Confirm"), true);

            //Já tenho o documento base carregado...
            Global.CallMethodInANewThread(() => CloneDocumentThread(documentTypeID));
        }



        /// <summary>
        /// Creates a new document of documentTypeID from the header identified by PageOperationID
        /// and copies its lines. It then either opens the new document in the browser or deletes it
        /// and ends with a warning. Error and ExceptionError stay empty unless a step sets them,
        /// and they are shown only when no document is left to open.
        /// </summary>
        private void CloneDocumentThread(Int32 documentTypeID)
        {
            String Error          = "";
            String ExceptionError = "";

            DocumentHeader BaseDocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == PageOperationID).Single();
            
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportAutomaticInitializing"), false, false);

            eDocumentInternalType DocumentInternalType = eDocumentInternalType.Standard;

            // Internal requisition document types produce an internal-requisition document; every
            // other type is Standard.
            if (CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentTypeID).Single().ApplicationType == (byte)eDocumentTypeApplicationType.InternalRequisition)
            {
                DocumentInternalType = eDocumentInternalType.InternalRequisition;
            }

            BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            // The new header takes its entity and both warehouses from the base document, and the
            // base header itself is passed in as well.
            DocumentHeader NewDocumentHeader = BFDocument.CreateNewEmptyDocumentHeader(new BFDocument.NewEmptyDocument
            {
                ApplicationInfo       = CurrentSession.ApplicationInfo,
                CertificationCountry  = CurrentSession.CompanyCertificationCountry,
                Company               = CurrentSession.Company,
                Resource              = Resource,
                TerminalConfiguration = CurrentSession.TerminalConfiguration,
                UserAccountID         = CurrentSession.UserAccount.ID,
                BaseDocumentHeader    = BaseDocumentHeader,
                IsPOS                 = false,
                NewDocumentTypeID     = documentTypeID,
                EntityID              = BaseDocumentHeader.EntityID,
                SourceWarehouseID     = BaseDocumentHeader.SourceWarehouseID,
                TargetWarehouseID     = BaseDocumentHeader.TargetWarehouseID,
                InternalType          = (byte)DocumentInternalType
            });

            if (NewDocumentHeader != null)
            {
                // Contact, area and retention-at-source fields are carried over only when the base
                // document has an entity.
                if (BaseDocumentHeader.EntityID != null)
                {
                    //Copiar campos que podem ser editados no documento e não estão editados no documento inicial
                    NewDocumentHeader.EntityCVAddressCode = BaseDocumentHeader.EntityCVAddressCode;
                    NewDocumentHeader.EntityPhone = BaseDocumentHeader.EntityPhone;
                    NewDocumentHeader.EntityFax = BaseDocumentHeader.EntityFax;
                    NewDocumentHeader.EntityMobilePhone = BaseDocumentHeader.EntityMobilePhone;
                    NewDocumentHeader.EntityEmail = BaseDocumentHeader.EntityEmail;
                    NewDocumentHeader.EntityWebPage = BaseDocumentHeader.EntityWebPage;
                    NewDocumentHeader.EntityAreaID = BaseDocumentHeader.EntityAreaID;
                    NewDocumentHeader.RetemptionAtSourcePercentage = BaseDocumentHeader.RetemptionAtSourcePercentage;
                    NewDocumentHeader.RetemptionAtSourceTaxDescription = BaseDocumentHeader.RetemptionAtSourceTaxDescription;
                    NewDocumentHeader.RetemptionAtSourceTaxType = BaseDocumentHeader.RetemptionAtSourceTaxType;
                }
                Dictionary<BFDocument.eCopyDocumentDetailResult, List<String>> ResultSkippedDocumentDetails;
                // Copies lines between the two headers by ID. Details that could not be copied
                // come back grouped by reason in ResultSkippedDocumentDetails.
                BFDocument.eCopyDocumentDetails CopyResult = BFDocument.CopyDocumentDetails(CurrentSession.ApplicationInfo, BaseDocumentHeader.ID, NewDocumentHeader.ID, false, false, false, true, out ResultSkippedDocumentDetails);
                if (ResultSkippedDocumentDetails.Any())
                {
                    String ExtendedMessage = "";
                    foreach (BFDocument.eCopyDocumentDetailResult SkippedType in ResultSkippedDocumentDetails.Keys)
                    {
                        // Each reason becomes one message row, with its distinct values joined by
                        // commas. The resource key is "DocumentCopyDetailSkipped" followed by the
                        // enum member name.
                        String SkippedValues = String.Join(", ", ResultSkippedDocumentDetails[SkippedType].Distinct());
                        ExtendedMessage += "<br /> - " + Resource.GetString("DocumentCopyDetailSkipped" + SkippedType.ToString()) + " (" + SkippedValues + ")";
                    }
                    // The partial-copy message is shown whenever something was skipped, whether or
                    // not the copy result is AllOk.
                    ShowGenericMessageAfterLoad(this, new cGenericMessage
                    {
                        type = eGenericMessageType.MessageBox,
                        Icon = Web.WebUserControls.wucMessagePanel.eIcon.Warning,
                        Title = Resource.GetString("MessageTitleAttention"),
                        Message = Resource.GetString("DocumentIssueClonePartialCopy"),
                        Extended = ExtendedMessage
                    });
                }
                if (CopyResult == BFDocument.eCopyDocumentDetails.AllOk)
                {
                    //Apenas se tiver copiado corretamente recalculo o documento e passa o novo documento
                    BFDocumentCalculation BFDocumentCalculation = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
                    BFDocumentCalculation.RecalculateDocumentValues(NewDocumentHeader);
                }
                else
                {
                    // Only an Exception result sets an error text; other failing results leave
                    // Error empty.
                    if (CopyResult == BFDocument.eCopyDocumentDetails.Exception)
                    {
                        Error          = Resource.GetString("DocumentIssueCloneError");
                        ExceptionError = Global.GetFormatedException(BFDocument.LastException);
                    }

                    Boolean StockControlExistencesAndInventoryLicenseAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    DateTime CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                    // Any result other than AllOk deletes the new document. Setting
                    // NewDocumentHeader to null then sends control to the warning branch below.
                    BFDocument.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, StockControlExistencesAndInventoryLicenseAvailable, Resource, NewDocumentHeader.ID, CurrentWorkingDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration, false, null, eOperationSource.NotDefined);
                    
                    NewDocumentHeader = null;
                }
            }
            else
            {
                Error = Resource.GetString("DocumentIssueCloneError");
            }

            if (NewDocumentHeader != null)
            {
                // The issue type is derived from the new document's transaction type and entity
                // type, and is passed to the client with the ID.
                eDocumentIssueType NewDocumentIssueType = GetDocumentIssueType((eTransactionType)NewDocumentHeader.TransactionType, (eEntityType)NewDocumentHeader.EntityType);

                // On success, the progress box runs OpenDocument with the new ID and the issue
                // type byte, then closes.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "", false, false, string.Format("OpenDocument({0}, {1});", NewDocumentHeader.ID, NewDocumentIssueType.AsByte()));
            }
            else
            {
                // Ends the progress box in its warning state, carrying Error and ExceptionError.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Error, ExceptionError, false, false);
            }
        }

        /// <summary>
        /// Fills DocumentHeader, DocumentForeign, DocumentDetailsToRemove, DocumentClose and
        /// EditingDocumentDetail for this request. It returns false only when the document being
        /// edited is not found. On the first request these values are built or loaded and stored in
        /// Session; on every request they are then read back from Session, which carries them
        /// between postbacks.
        /// </summary>
        private Boolean LoadDocument()
        {
            // On a postback of a page opened for a new document, a session header with a positive
            // ID means it has since been saved, so the page switches to editing that ID.
            if (IsPostBack && PageOperation != WebUIBaseDefinitions.ePageOperation.Edit && Session[SESSION_NAME_DOCUMENT] != null && ((DocumentHeader)Session[SESSION_NAME_DOCUMENT]).ID > 0)
            {
                PageOperation = WebUIBaseDefinitions.ePageOperation.Edit;
                PageOperationID = ((DocumentHeader)Session[SESSION_NAME_DOCUMENT]).ID;
            }

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                // Edit mode reloads the header from the database, replacing the session copy.
                if (!RefreshCurrentDocument(PageOperationID.Value))
                {
                    return false;
                }
            }

            if (!IsPostBack)
            {
                if (DocumentHeader == null)
                {
                    // For a new document, defaults come from the session user, the terminal and
                    // its service zone.
                    DocumentHeader = new DocumentHeader();

                    //Sete a Data do documento antes da moeda (para procurar a taxa de conversão correta)
                    SetDocumentDate(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), true);

                    DocumentHeader.UserAccount          = CurrentSession.UserAccount;
                    DocumentHeader.UserAccountID        = CurrentSession.UserAccount.ID;
                    DocumentHeader.TerminalConfiguration = CurrentSession.TerminalConfiguration;
                    DocumentHeader.IsPOS                = false;
                    DocumentHeader.IsReceipt            = false;
                    DocumentHeader.InternalType = (byte)eDocumentInternalType.Standard;

                    SetSourceWarehouse(ServiceZone.WarehouseID, true);

                    SetPaymentCondition(ServiceZone.PaymentConditionID);

                    // Customer and supplier standard and order types follow the service zone's
                    // return-to-default setting. Other issue types keep true and start from the
                    // default type.
                    Boolean DocumentIssueTypeReturnToDefaultDocumentType = true;
                    int? PreviousDocumentTypeID = default(int?);

                    switch (DocumentIssueType)
                    {
                        case eDocumentIssueType.CustomerStandard:
                        case eDocumentIssueType.CustomerOrder:
                            DocumentIssueTypeReturnToDefaultDocumentType = CurrentSession.TerminalConfiguration.ServiceZone.RetailReturnToDefaultDocumentType;
                            break;

                        case eDocumentIssueType.SupplierStandard:
                        case eDocumentIssueType.SupplierOrder:
                            DocumentIssueTypeReturnToDefaultDocumentType = CurrentSession.TerminalConfiguration.ServiceZone.SupplierReturnToDefaultDocumentType;
                            break;
                    }

                    // When the default is not forced, the type last remembered in this session for
                    // the issue type is reused. Otherwise, or if none is remembered, the default
                    // type is looked up.
                    if (!DocumentIssueTypeReturnToDefaultDocumentType && Session[GetSessionNameForPreviousDocumentTypeID(DocumentIssueType)] != null)
                    {
                        PreviousDocumentTypeID = Convert.ToInt32(Session[GetSessionNameForPreviousDocumentTypeID(DocumentIssueType)]);
                    }
                    if (PreviousDocumentTypeID == null)
                    {
                        PreviousDocumentTypeID = new BFDocument(CompanyDatabase, generalConfiguration).GetDefaultDocumentType(DocumentIssueType, CurrentSession.TerminalConfiguration.ServiceZone);
                    }
                    SetDocumentType(PreviousDocumentTypeID);

                    SetPriceType();

                    // No percentage is added by default.
                    DocumentHeader.FieldToAddPercentage = null;
                    DocumentHeader.PercentageToAdd      = 0;

                    // New documents start in the local currency, set after the date.
                    SetDocumentCurrency(generalConfiguration.LocalCurrencyID);

                    // The due date starts equal to the document date.
                    DocumentHeader.DueDate = DocumentHeader.DocumentDate;

                    SetSalesPerson(CurrentSession.UserAccount.SalesPersonID);

                    // Fabrication and Budgeting documents take the company's country as the entity
                    // country.
                    if (DocumentIssueType == eDocumentIssueType.Fabrication || DocumentIssueType == eDocumentIssueType.Budgeting)
                    {
                        DocumentHeader.EntityCountryID = CurrentSession.Company.CountryID;
                    }
                }
                else
                {
                    // For an existing document, the currency and warehouses are loaded into
                    // DocumentForeign from the header's IDs.
                    LoadDocumentCurrency();
                    LoadSourceWarehouse();
                    LoadTargetWarehouse();

                    //recalcula os totais do documento caso estejam arredondados ao documento
                    if (DocumentHeader != null && generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                    {
                        // When totals are rounded on closing, they are fetched already rounded
                        // with the document currency's rounding setting.
                        ExtraInformation.DocumentTotals = new BFDocumentCalculation(CompanyDatabase, generalConfiguration).GetRoundedDocumentTotals(DocumentHeader.ID, DocumentForeign.DocumentCurrency.DocumentRounding);
                    }
                }

                // These are stored only on the first request; postbacks read back the same session
                // objects.
                Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
                Session[SESSION_NAME_DOCUMENT_FOREIGN] = DocumentForeign;
                Session[SESSION_NAME_DOCUMENT_DETAIL_IDS_TO_REMOVE] = DocumentDetailsToRemove;
                Session[SESSION_NAME_DOCUMENT_CLOSE] = DocumentClose;
                Session[SESSION_NAME_DOCUMENT_DETAIL] = EditingDocumentDetail;
                RemoveDetailTableRowsSession();
            }

            // Runs on every request and is how a postback recovers its state. An absent session
            // entry casts to null.
            DocumentHeader         = (DocumentHeader)Session[SESSION_NAME_DOCUMENT];
            DocumentForeign        = (cDocumentForeign)Session[SESSION_NAME_DOCUMENT_FOREIGN];
            DocumentDetailsToRemove = (List<Int32>)Session[SESSION_NAME_DOCUMENT_DETAIL_IDS_TO_REMOVE];
            DocumentClose          = (cDocumentClose)Session[SESSION_NAME_DOCUMENT_CLOSE];
            EditingDocumentDetail  = (cEditingDocumentDetail)Session[SESSION_NAME_DOCUMENT_DETAIL];
            // Extra information is rebuilt on the first request and taken from the Session cache
            // on postbacks.
            LoadExtraInformation(!IsPostBack);

            return true;
        }

        /// <summary>
        /// Reloads the header by ID and, if found, stores it in Session. It returns false when no
        /// header has that ID. Extra information is rebuilt in both cases, even with a null header.
        /// </summary>
        private Boolean RefreshCurrentDocument(Int32 DocumentHeaderID)
        {
            DocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID).SingleOrDefault();
            if (DocumentHeader != null)
            {
                SaveDocumentToSession();
            }
            LoadExtraInformation(true);

            return DocumentHeader != null;
        }

        /// <summary>
        /// Builds the session key that remembers the last document type for each issue type, as the
        /// prefix followed by the issue type's byte value. Budgeting and Fabrication both use
        /// Fabrication's value, so they share one remembered type.
        /// </summary>
        private String GetSessionNameForPreviousDocumentTypeID(eDocumentIssueType DocumentIssueType)
        {
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.Budgeting:
                case eDocumentIssueType.Fabrication:
                    return String.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID, (byte)eDocumentIssueType.Fabrication);

                default:
                    return String.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID, (byte)DocumentIssueType);
            }
        }

        /// <summary>
        /// Uses the same key scheme for the remembered price type, with Budgeting and Fabrication
        /// sharing one key.
        /// </summary>
        private String GetSessionNameForPreviousPriceType(eDocumentIssueType DocumentIssueType)
        {
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.Budgeting:
                case eDocumentIssueType.Fabrication:
                    return String.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE, (byte)eDocumentIssueType.Fabrication);

                default:
                    return String.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE, (byte)DocumentIssueType);
            }
        }

        /// <summary>
        /// Takes the cached extra information from Session. It recomputes lines per page and
        /// editability when nothing is cached or ignoreCache is true, then caches the result.
        /// </summary>
        private void LoadExtraInformation(bool ignoreCache)
        {
            if (Session[SESSION_NAME_DOCUMENT_EXTRA_INFORMATION] != null)
            {
                ExtraInformation = (cExtraInformation)Session[SESSION_NAME_DOCUMENT_EXTRA_INFORMATION];
            }

            // Both operands of the non-short-circuit | are evaluated; the result is the same as
            // with ||.
            if (Session[SESSION_NAME_DOCUMENT_EXTRA_INFORMATION] == null | ignoreCache)
            {
                ExtraInformation.LinesPerPage = 8; //Número de linhas por defeito
                if (CurrentSession.TerminalConfiguration.VisualInterfaceID.HasValue)
                {
                    // A configured visual interface replaces the default of 8 lines.
                    ExtraInformation.LinesPerPage = CurrentSession.TerminalConfiguration.VisualInterface.DocumentIssueVisibleLines;
                }

                ExtraInformation.Editable = new BFDocument(CompanyDatabase, generalConfiguration).CheckIfDocumentIsEditable(DocumentHeader);
                // Closed documents get 3 extra lines, e.g. 8 becomes 11.
                if (ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed)
                {
                    ExtraInformation.LinesPerPage += 3; //Se o documento estiver fechado tem menos 3 linhas de totais, logo vai aproveitar essas linhas para colocar mais linhas
                }

                Session[SESSION_NAME_DOCUMENT_EXTRA_INFORMATION] = ExtraInformation;
            }
        }

        private void LoadDocumentCurrency()
        {
            // Refreshes the currency in DocumentForeign from the header's currency ID.
            DocumentForeign.DocumentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
        }

        private void LoadSourceWarehouse()
        {
            // Reset first, so a missing warehouse leaves null instead of the previous value.
            DocumentForeign.SourceWarehouse = null;
            IQueryable<Warehouse> iQuerySourceWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == DocumentHeader.SourceWarehouseID);
            if (iQuerySourceWarehouse.Any())
            {
                DocumentForeign.SourceWarehouse = iQuerySourceWarehouse.First();
            }
        }

        private void LoadTargetWarehouse()
        {
            DocumentForeign.TargetWarehouse = null;
            // When there is no target warehouse ID, the target stays null.
            if (DocumentHeader.TargetWarehouseID != null)
            {
                IQueryable<Warehouse> iQueryTargetWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == DocumentHeader.TargetWarehouseID);
                if (iQueryTargetWarehouse.Any())
                {
                    DocumentForeign.TargetWarehouse = iQueryTargetWarehouse.First();
                }
            }
        }

        /// <summary>
        /// Redirects to the page again with the document ID, the issue type and the selected price
        /// type in the query string. Response.Redirect ends the current request.
        /// </summary>
        private void ReloadDocument()
        {
            Dictionary<string, string> QueryStringDictionary = new Dictionary<string, string>();

            QueryStringDictionary.Add("id", DocumentHeader.ID.ToString());
            QueryStringDictionary.Add("IssueType", ((byte)DocumentIssueType).ToString());

            Response.Redirect(string.Format("{0}DocumentIssue.aspx?priceType={1}{2}", CurrentSession.Path.HTTP.MTransactions, ddlPriceType.SelectedValue, GetPageURLParameters("&", QueryStringDictionary)));
        }

        private void SaveDocumentToSession()
        {
            Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
        }

        /// <summary>
        /// Validates the document, records the chosen document type for the next new document when
        /// the service zone keeps it, and saves. It returns false on invalid input, a refused save
        /// or an exception. Exceptions are logged as fatal and shown as a message rather than
        /// thrown.
        /// </summary>
        private Boolean SaveDocument()
        {
            if (!IsDocumentValid()) return false;

            //Se o documento não é do tipo que retém o tipo de documento, guarda em sessão o tipo de documento seleccionado (uma vez que será todos do mesmo tipo de documento)

            Boolean DocumentIssueTypeReturnToDefaultDocumentType = true;
            // Supplier standard and order types follow the supplier setting; every other issue
            // type follows the retail setting.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.SupplierStandard:
                case eDocumentIssueType.SupplierOrder:
                    DocumentIssueTypeReturnToDefaultDocumentType = CurrentSession.TerminalConfiguration.ServiceZone.SupplierReturnToDefaultDocumentType;
                    break;

                default:
                    DocumentIssueTypeReturnToDefaultDocumentType = CurrentSession.TerminalConfiguration.ServiceZone.RetailReturnToDefaultDocumentType;
                    break;
            }
            if (!DocumentIssueTypeReturnToDefaultDocumentType)
            {
                Session[GetSessionNameForPreviousDocumentTypeID(DocumentIssueType)] = DocumentHeader.DocumentTypeID;
            }
            else
            {
                // When return-to-default is on, the remembered type is cleared, so the next new
                // document starts from the default.
                Session.Remove(GetSessionNameForPreviousDocumentTypeID(DocumentIssueType));
            }

            try
            {
                int? SavedDocumentID = SaveDocumentToDatabase();

                // A null ID means SaveDocumentToDatabase already showed the reason.
                if (SavedDocumentID == null) return false;
            }
            catch (Exception Ex)
            {
                LogTools.Add(Web.LogTools.eType.FatalError, Ex.Message, Global.GetFormatedException(Ex, Request), null);

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocument"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the current header and returns its ID, or null when a new document already exists
        /// or cannot be numbered. A new header is inserted as a new object, which then becomes
        /// DocumentHeader. For an existing header the pending changes are submitted. In both cases
        /// the header is then reread from the database.
        /// </summary>
        private Int32? SaveDocumentToDatabase()
        {
            // Change and value dates are set before the branch, so new and existing documents both
            // get them.
            DateTime CurrentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            DocumentHeader.ChangeDate = CurrentDateTime;
            DocumentHeader.ValueDate = CurrentDateTime; //Quando algo foi alterado a data de valor passa a ser a actual...

            if (!IsDocumentSaved())
            {
                BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

                //Em caso de documento normal e não temporário, antes de gravar e gerar novo número, vê se já existe na BD
                if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
                {
                    // Supplier documents are checked for an existing document with the same type,
                    // year, number and entity, and the save stops if one is found.
                    if (BFDocument.DocumentExists(DocumentHeader.DocumentTypeID, DocumentHeader.DocumentDate.Year, DocumentHeader.DocumentNumber, DocumentHeader.EntityID))
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentDocumentExists"));
                        return null;
                    }
                }

                // The inserted header is a new object built from the session header.
                DocumentHeader NewDocument = CreateNewDocumentHeaderFrom(CompanyDatabase, DocumentHeader, false);

                // Only non-supplier documents get a generated number; supplier documents keep the
                // number they already carry.
                if (NewDocument.EntityType != (byte)eEntityType.Supplier)
                {
                    //Gera o número do documento caso não sejam documentos temporários.

                    eEntityElectronicDocumentsType? EntityElectronicDocumentsType = new eEntityElectronicDocumentsType?(eEntityElectronicDocumentsType.None);
                    // Without an entity, the electronic documents type is None; for an entity
                    // whose value is null, null is passed.
                    if (DocumentHeader.EntityID != null)
                    {
                        BFEntity BFEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                        byte? EntityElectronicDocumentsTypeValue = BFEntity.GetEntityInfo(DocumentHeader.EntityID.Value).ElectronicDocumentsType;
                        EntityElectronicDocumentsType = (EntityElectronicDocumentsTypeValue != null) ? (eEntityElectronicDocumentsType?)EntityElectronicDocumentsTypeValue : null;
                    }

                    DocumentSerial DocumentSerial;
                    eUniqueDocumentSerialResult UniqueDocumentSerialResult = new BFDocumentType(CompanyDatabase).GetUniqueDocumentSerial(CurrentSession.ApplicationInfo, NewDocument.DocumentTypeID, NewDocument.DocumentDate, EntityElectronicDocumentsType, NewDocument.UserAccountID, out DocumentSerial);

                    // Numbering needs exactly one active serial; none or several stop the save
                    // with a message.
                    if (UniqueDocumentSerialResult == eUniqueDocumentSerialResult.NoDocumentSerialActive)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentNoDocumentSerialActive"));
                        return null;
                    }
                    else if (UniqueDocumentSerialResult == eUniqueDocumentSerialResult.MultipleDocumentSerialsActive)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentMultipleDocumentSerialsActive"));
                        return null;
                    }

                    DocumentType SelectedDocumentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo(NewDocument.DocumentTypeID);
                    Warehouse   SourceWarehouse       = new BFWarehouse   (CompanyDatabase).GetWarehouseInfo    (NewDocument.SourceWarehouseID);
                    TerminalConfiguration TerminalConfiguration = new BFTerminalConfiguration(CompanyDatabase).GetTerminalConfigurationInfo(NewDocument.TerminalConfigurationID);

                    string PreviousDocumentNumber = NewDocument.DocumentNumber;

                    long DocumentSerialPartNumber;
                    string DocumentSerialPartPreNumberSerial;
                    int DocumentNumberPartYear;

                    // Temporary documents get a temporary-type number and others a final one. The
                    // out values return the numeric and serial parts, which are stored on the
                    // header.
                    NewDocument.DocumentNumber = BFDocument.GetNextDocumentNumber(DocumentSerial, SelectedDocumentType, CurrentSession.CompanyCertificationCountry, NewDocument.DocumentDate.Year, SourceWarehouse, TerminalConfiguration, (BFDocument.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, NewDocument) ? eDocumentNumberingProcessingType.Temporary : eDocumentNumberingProcessingType.Final), eDocumentSerialFormatType.Database, out DocumentSerialPartNumber, out DocumentSerialPartPreNumberSerial, out DocumentNumberPartYear);

                    NewDocument.DocumentNumberPartNumber = DocumentSerialPartNumber;
                    NewDocument.DocumentNumberPartSerial = DocumentSerialPartPreNumberSerial;

                    if (!BFDocument.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, NewDocument))
                    {
                        // For final documents, a number different from the one the header held
                        // before is reported through a Session message.
                        if (NewDocument.DocumentNumber != PreviousDocumentNumber)
                        {
                            Session[SESSION_NAME_DOCUMENT_NUMBER_CHANGED_MESSAGE] = Resource.GetFormatedString("DocumentIssueWarnUserDocumentNumberChanged", PreviousDocumentNumber, NewDocument.DocumentNumber);
                        }
                    }
                }

                //Grava o documento
                CompanyDatabase.DocumentHeaders.InsertOnSubmit(NewDocument);
                // DocumentHeader then points to the inserted header, whose ID is used below to
                // reread it.
                CompanyDatabase.SubmitChanges();

                DocumentHeader = NewDocument;
            }
            else
            {
                // For an existing document, the changes pending in CompanyDatabase are submitted.
                CompanyDatabase.SubmitChanges();
            }

            // Rereads the saved header so that Session and the extra information match the
            // database.
            RefreshCurrentDocument(DocumentHeader.ID);

            return DocumentHeader.ID;
        }

        /// <summary>
        /// Saves the document, then covers the page with the progress box and runs
        /// ProcessCloseAndPrint on a new thread. Nothing happens if saving fails.
        /// </summary>
        private void SaveCloseAndPrint()
        {
            if (SaveDocument())
            {
                //Abre a caixa de confirm para não poder continuar a editar no documento
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), "Confirm"), true);
                // The request is stored in PageRequest before the thread starts.
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(ProcessCloseAndPrint);
            }
        }
    }
}
