/*
 * Works out, for the document open on this page, which menu options are disabled or hidden and
 * which header fields, detail-line fields and buttons are enabled or visible. It first checks
 * whether the document can be issued. A new, unsaved document with no lines is checked by
 * BFDocument.CanCreateDocument. An open saved document is checked by entity validation and by a
 * search for a later inventory on the same warehouses. Any failing reason is shown in the message
 * panel and marks the document invalid for the rest of the work. That validity flag,
 * ExtraInformation.Editable, whether lines exist, and whether a line is being edited or inserted
 * then fill listMenuDisabledOptions and listMenuHiddenOptions and set each control, with license
 * options and per-group menu access narrowing things further. At the end it may prompt to stop
 * stock movement, or open continuous import for internal requisitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.BusinessFunctions;
using DorneTia;
using Web.EDI;
using DevExpress.Web;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using MessageBox = Web.MessageBox;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    #region "DocumentIssue Page"

    public partial class DocumentIssue : WebUIBasePage
    {
        #region "Private and Internal Methods"


        /// <summary>
        /// Reads DocumentHeader, ExtraInformation and EditingDocumentDetail throughout, so these
        /// must already hold the current document state before the call. Besides setting controls,
        /// it can show a message box, write to the message panel and run a menu option, so each
        /// call can have visible side effects.
        /// </summary>
        private void ApplyAccessToFormFieldsForCurrentDocument()
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            bool isNewDocument = false;
            // Comes from the database for the header ID. It decides whether the document counts as
            // new, and it also locks entity, currency, warehouse and discount fields once any line
            // exists.
            bool hasDetails = bfDocument.DocumentHasDetails(DocumentHeader.ID);
            bool isValid = IsDocumentValid();
            // Built from the general, terminal and company settings. It is passed to
            // CanCreateDocument and later compared by day with the document date to pick which
            // remove permission applies.
            DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            // Starts as AllOK and only changes inside the valid branch, so an invalid document
            // produces no error message from this method.
            eCantCreateDocumentReason cantCreateReason = eCantCreateDocumentReason.AllOK;


            if (isValid)
            {
                string errorMessage = "";
                string errorDetails = "";

                // A document is new only if it is unsaved, has no lines and no line is being
                // inserted. For example, an unsaved document whose first line is being typed is
                // not new, so it goes to the other branch instead of CanCreateDocument.
                isNewDocument = !IsDocumentSaved() && !hasDetails && !IsInsertingDetail();
                if (isNewDocument)
                {
                    // CanCreateDocument may also return free-text details through errorDetails;
                    // these are appended in parentheses to the message below.
                    cantCreateReason = bfDocument.CanCreateDocument(CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry, CurrentSession.Company.WorkingDateTimeZoneAddHour, DocumentHeader, workingDateTime, out errorDetails);
                }
                else
                {
                    // Closed documents get no further checks here, so their reason stays AllOK.
                    if (!DocumentHeader.IsClosed)
                    {
                        //validate the entity
                        if (cantCreateReason == eCantCreateDocumentReason.AllOK)
                            cantCreateReason = this.ValidateEntityForCurrentDocument();

                        //validate if there is an inventory after this one to the same warehouse(s)
                        if (cantCreateReason == eCantCreateDocumentReason.AllOK && DocumentHeader.StockTransactionType != "=" && DocumentHeader.TransactionType != (int)eTransactionType.Order)
                        {
                            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);

                            // Reached only when the entity check passed, the stock transaction
                            // type is not "=", and the document is not an order. Documents outside
                            // those cases are never blocked by a later inventory.
                            if (bfInventory.IsThereAnInventoryAfter(DocumentHeader.DocumentDate, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID))
                            {
                                cantCreateReason = eCantCreateDocumentReason.InventoryForTheSameWarehouseAfter;
                            }
                        }
                    }
                }

                // The message is the generic "can't issue" text followed by the reason-specific
                // text, looked up through the resource ID that BFDocument maps from the reason.
                if (cantCreateReason != eCantCreateDocumentReason.AllOK)
                {
                    errorMessage = string.Format("{0} {1}", Resource.GetString("DocumentIssueErrorCantIssueDocument"), Resource.GetString(bfDocument.GetCantCreateDocumentReasonResourceID(cantCreateReason)));
                }

                // Only the assignment above sets errorMessage, so this test is true exactly when a
                // reason other than AllOK was found.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // For example, a header reason message followed by details gives "message
                    // (details)".
                    if (!string.IsNullOrEmpty(errorDetails))
                    {
                        errorMessage = string.Format("{0} ({1})", errorMessage, errorDetails);
                    }

                    // The buy-credits link is added only when three things hold: the reason is a
                    // lack of electronic-document credits, the company's configured provider is
                    // the one tested here, and the user's group can read the electronic documents
                    // utility menu.
                    if (cantCreateReason == eCantCreateDocumentReason.NotEnoughCreditsforElectronicDocuments && (Communication.GetProvider(CompanyDatabase) == eElectronicDocumentsProvider.Saphety) && (new BFUser(CompanyDatabase).HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, "utilsElectronicDocuments", CurrentSession.AccessType, eOptionCheck.CanRead)))
                    {
                        // The postback script is placed inside a double-quoted onclick attribute,
                        // so its double quotes become single quotes. Left as they were, the first
                        // inner quote would end the attribute early.
                        errorMessage += string.Format(" (<a href=\"#\" onclick=\"{0}\">{1}</a>)", GetCustomEventPostbackScript("ShowElectronicDocumentsBalance").Replace("\"", "'"), Resource.GetString("ElectronicDocumentsBuyPacks"));
                    }

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, true);
                }
            }

            // From here on a failing reason makes the document invalid. This hides the line insert
            // and close buttons and disables several menu options below.
            if (cantCreateReason != eCantCreateDocumentReason.AllOK)
                isValid = false;


            // Group delete permission for the document type is looked up only for documents that
            // are not deleted. A deleted document keeps canDelete true, but the read-only branch
            // still disables removal for it through IsDeleted.
            bool canDelete = true;
            if (!DocumentHeader.IsDeleted)
            {
                canDelete = new BFUser(CompanyDatabase).HasAccessToDocumentType(CurrentSession.UserAccount.UserGroupID, DocumentHeader.DocumentTypeID, CurrentSession.AccessType, eOptionCheck.CanDelete);
            }

            ///Field Access
            listMenuDisabledOptions.Clear();
            // Both lists are emptied first so options from an earlier call don't carry over. Every
            // entry below is added fresh for the current state.
            listMenuHiddenOptions.Clear();

            // Read-only branch: the document can't be edited, whether it is closed, has a later
            // inventory, or is blocked for another reason. The line-editing options below are
            // disabled whatever the validity.
            if (ExtraInformation.Editable != eDocumentIsEditableResult.Yes)
            {
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsArticleReturn"));
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsRemove"));
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsRemoveAll"));
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImport"));
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsEditSortOrder"));

                // A deleted document, or a user without delete permission on the document type,
                // loses removal outright. Otherwise removal depends on the day rule below.
                if (DocumentHeader.IsDeleted || !canDelete)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                }
                else
                {
                    BFUser bfUser = new BFUser(CompanyDatabase);

                    // Removal rights depend on whether the document date falls on the current
                    // working day. Same-day and earlier-day removal are separate menu options,
                    // both checked for the user's group with normal access. For example, a
                    // document dated the day before the working date needs
                    // DocumentRemovePreviousDays.
                    if (workingDateTime.Date == DocumentHeader.DocumentDate.Date)
                    {
                        if (!bfUser.HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemoveCurrentDay"), eAccessType.Normal, eOptionCheck.CanRead))
                        {
                            listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                        }
                    }
                    else
                    {
                        if (!bfUser.HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemovePreviousDays"), eAccessType.Normal, eOptionCheck.CanRead))
                        {
                            listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                        }
                    }
                }

                // Reopening is disabled for deleted documents, for documents with a later
                // inventory, and, in SAF-T countries, for any document type that carries a SAF-T
                // code.
                if (DocumentHeader.IsDeleted || ExtraInformation.Editable == eDocumentIsEditableResult.NoHasInventoryAfter || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !string.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode)))
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentOpen"));
                }

                // With no lines, clone and label printing are hidden, not merely disabled.
                if (!hasDetails)
                {
                    listMenuHiddenOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentClone"));
                    listMenuHiddenOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentLabelsPrint"));
                }

                // Neither way of closing is offered when the document is not editable.
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentCloseWithoutPrinting"));
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, SESSION_NAME_DOCUMENT_CLOSE));

                // Printing is disabled only in the later-inventory case; other read-only
                // documents, such as closed ones, can still print.
                if (ExtraInformation.Editable == eDocumentIsEditableResult.NoHasInventoryAfter)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentPrint"));
                }
            }
            else
            {
                // Editable branch: most options here turn off when the validity checks above
                // failed.
                if (!isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsArticleDetail"));
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsArticleStock"));
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsExport"));
                }

                // Article returns are offered only for supplier documents whose current-account
                // transaction type is "D", and only when the document is valid.
                if (DocumentHeader.EntityType != (int)eEntityType.Supplier || DocumentHeader.CurrentAccountTransactionType != "D" || !isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsArticleReturn"));
                }

                // Removing a single line needs a line currently being edited; removing all lines
                // needs at least one line.
                if (!IsEditingDetail() || !isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsRemove"));
                }

                if (!hasDetails || !isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsRemoveAll"));
                }

                if (!isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImport"));
                }
                else if (DocumentHeader.EntityID == null)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImportOrders"));
                }

                // Exactly one of ImportStock and ImportAutomatic is always disabled, depending on
                // whether the document is a global order.
                if (DocumentHeader.InternalType == (int)eDocumentInternalType.GlobalOrder)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImportStock"));
                }
                else
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImportAutomatic"));
                }
                // Continuous import is kept only for internal requisitions.
                if (DocumentHeader.InternalType != (int)eDocumentInternalType.InternalRequisition)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsImportContinuous"));
                }

                // In the editable branch removal also needs a saved document. After that the same
                // current-day versus previous-days rule as the read-only branch applies.
                if (!canDelete || !IsDocumentSaved() || !isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                }
                else
                {
                    BFUser bfUser = new BFUser(CompanyDatabase);

                    if (workingDateTime.Date == DocumentHeader.DocumentDate.Date)
                    {
                        if (!bfUser.HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemoveCurrentDay"), eAccessType.Normal, eOptionCheck.CanRead))
                        {
                            listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                        }
                    }
                    else
                    {
                        if (!bfUser.HasAccessToMenuOption(CurrentSession.UserAccount.UserGroupID, GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemovePreviousDays"), eAccessType.Normal, eOptionCheck.CanRead))
                        {
                            listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentRemove"));
                        }
                    }
                }

                // While the document is still editable, opening, cloning and printing are always
                // unavailable. Label printing is hidden only when there are no lines.
                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentOpen"));
                listMenuHiddenOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentClone"));
                if (!hasDetails)
                {
                    listMenuHiddenOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentLabelsPrint"));
                }

                listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentPrint"));
                // An invalid document also loses the info option and both ways of closing.
                if (!isValid)
                {
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentInfo"));
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentCloseWithoutPrinting"));
                    listMenuDisabledOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, SESSION_NAME_DOCUMENT_CLOSE));
                }
            }

            // License options are read once here and combined below with issue-type and
            // transaction-type rules to show or hide whole rows.
            bool hasTransactionCurrenciesLicenseOption = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);
            bool hasTransactionSalesPersonLicenseOption = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
            bool hasStockControlWarehousesLicenseOption = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses);

            // These flags hold the user's access to this issue type's menu entries. They gate
            // editing of payment condition, price type, order standby and document discounts.
            bool hasChangePaymentConditionAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentChangePaymentCondition"));
            bool hasChangePriceTypeAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentChangePriceType"));
            bool hasOrderInStandbyAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "OrderInStandby"));
            bool hasChangeDiscountAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentChangeDiscounts"));
            // The entity is loaded only when one is set. It stays null otherwise, which makes the
            // retention-at-source test below fail.
            DorneTia.Entity entityToUse = null;
            if (DocumentHeader.EntityID != null)
            {
                BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                entityToUse = bfEntity.GetEntityInfo(Convert.ToInt32(DocumentHeader.EntityID));
            }
            TREntity.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication);
            // The entity code can change only on an open document with no lines and no line being
            // inserted, so the entity is never swapped under existing lines.
            txtEntityCode.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            wucHLEntityCode.Visible = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            TRCurrency.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting) && hasTransactionCurrenciesLicenseOption;
            // Currency follows the same rule as the entity code, and the document must also not be
            // saved yet.
            ddlCurrency.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !IsDocumentSaved() && !hasDetails && !IsInsertingDetail());
            // The date is editable only on an open, unsaved document with no lines and no insert
            // in progress. It also requires a supplier standard or supplier order issue type, or a
            // document type whose SAF-T utilization type is not Regular. HasValidDocumentType is
            // checked before DocumentType is read.
            if (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && ((DocumentIssueType == eDocumentIssueType.SupplierStandard || (DocumentIssueType == eDocumentIssueType.SupplierOrder)) || (HasValidDocumentType() && DocumentHeader.DocumentType.SAFTUtilizationType != (int)eSAFTDocumentUtilizationType.Regular)) && (!IsDocumentSaved() && !hasDetails) && !IsInsertingDetail())
            {
                txtDocumentDate.Enabled = true;
                wucCalendarDocumentDate.Visible = true;
            }
            else
            {
                txtDocumentDate.Enabled = false;
                wucCalendarDocumentDate.Visible = false;
            }

            // The source warehouse is also locked when the document's entity defines its own
            // SourceWarehouseID. The target warehouse below follows the same rule with
            // TargetWarehouseID.
            ddlSourceWarehouse.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !IsDocumentSaved() && !hasDetails && !IsInsertingDetail() && (DocumentHeader.EntityID == null || DocumentHeader.Entity.SourceWarehouseID == null));
            ddlDocumentType.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !IsDocumentSaved() && !hasDetails && !IsInsertingDetail());
            // The document number is editable only for supplier documents, and only while no line
            // is being edited or inserted.
            txtDocumentNumber.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentHeader.EntityType == (int)eEntityType.Supplier && !IsEditingDetail() && !IsInsertingDetail());

            // Previous and next navigation appear only when a closed document is viewed in edit
            // operation.
            ibPreviousDocument.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            ibNextDocument.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);

            TRSalesPerson.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting) && hasTransactionSalesPersonLicenseOption;
            ddlSalesPerson.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed);
            TRPaymentCondition.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting);
            ddlPaymentCondition.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && hasChangePaymentConditionAccess);
            // The target warehouse row needs the warehouses license and a transfer transaction
            // type, and is never shown for budgeting.
            TRTargetWarehouse.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting) && hasStockControlWarehousesLicenseOption && DocumentHeader.TransactionType == (int)eTransactionType.Transfer;
            ddlTargetWarehouse.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentHeader.TransactionType == (int)eTransactionType.Transfer && !IsDocumentSaved() && !hasDetails && !IsInsertingDetail() && (DocumentHeader.EntityID == null || DocumentHeader.Entity.TargetWarehouseID == null));

            // Delivery date fields apply only to orders; on closed orders the row still shows but
            // cannot be changed.
            txtDeliveryDate.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentHeader.TransactionType == (int)eTransactionType.Order);
            wucCalendarDeliveryDate.Visible = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentHeader.TransactionType == (int)eTransactionType.Order);
            TRDeliveryDate.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting && (DocumentHeader.TransactionType == (int)eTransactionType.Order));

            // The price type row always shows for the budgeting transaction type. Otherwise it
            // shows only on open documents whose entity is not a supplier.
            TRPriceType.Visible = (DocumentHeader.TransactionType == (int)eTransactionType.Budgeting || (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentHeader.EntityType != (int)eEntityType.Supplier));
            ddlPriceType.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed) && (DocumentHeader.EntityType != (int)eEntityType.Supplier) && hasChangePriceTypeAccess;

            // This flag decides the retention-at-source row directly, and the document discount
            // row inversely, as set below.
            bool showDiscountInformation = true;
            // A nonzero retention percentage always keeps the flag true. At zero the flag is true
            // only when all of these hold: the document type is not internal consumption, the
            // configuration works with retention, the entity exists and can affect retention, and
            // the entity's electronic documents type is not 2. For example, a zero percentage with
            // no entity gives false.
            if (DocumentHeader.RetemptionAtSourcePercentage == 0)
            {
                if (DocumentHeader.DocumentType?.ApplicationType != (byte)eDocumentTypeApplicationType.InternalConsumption && generalConfiguration.WorksWithRetemptionAtSource && entityToUse != null && entityToUse.CanAffectRetemptionAtSource)
                {
                    int? eDocumentsType = (int?)entityToUse.ElectronicDocumentsType;
                    // A null electronic documents type compares unequal to 2, so it gives true.
                    showDiscountInformation = eDocumentsType != 2;
                }
                else
                {
                    showDiscountInformation = false;
                }
            }

            TRRetemptionAtSourcePercentage.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting) && showDiscountInformation;
            txtRetemptionAtSourcePercentage.Enabled = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            wucNUDRetemptionAtSourcePercentage.Visible = (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            // The retention type button is hidden for Cape Verde certification and on closed
            // documents.
            ibRetemptionAtSourcePercentageType.Visible = ((CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.CapeVerde) && !(ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed));

            // The document discount row shows only when the retention flag is false and either a
            // discount is already set or retention is not in use. For example, flag false,
            // discount 0 and retention configured means the row is hidden.
            TRDocumentDiscountPercentage.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting) && (!showDiscountInformation && (DocumentHeader.DocumentDiscountPercentage != 0 || !generalConfiguration.WorksWithRetemptionAtSource));
            txtDocumentDiscountPercentage.Enabled = (hasChangeDiscountAccess && ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            wucNUDDocumentDiscountPercentage.Visible = (hasChangeDiscountAccess && ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && !hasDetails && !IsInsertingDetail());
            TRAuthorizationStatus.Visible = (DocumentHeader.TransactionType == (int)eTransactionType.Order) && (DocumentIssueType != eDocumentIssueType.Budgeting);
            // Authorization status depends only on the standby menu access, not on whether the
            // document is closed.
            ddlAuthorizationStatus.Enabled = hasOrderInStandbyAccess;

            // The percentage-to-add rows belong only to budgeting; the regular total rows below
            // are hidden there.
            TRFieldToAddPercentage.Visible = (DocumentIssueType == eDocumentIssueType.Budgeting);
            TRPercentageToAdd.Visible = (DocumentIssueType == eDocumentIssueType.Budgeting);
            ddlFieldToAddPercentage.Enabled = !(ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed);
            txtPercentageToAdd.Enabled = !(ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed);
            wucNUDPercentageToAdd.Visible = !(ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed);

            TRDocumentTotal.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting);
            TRDocumentTotalTaxes.Visible = (DocumentIssueType != eDocumentIssueType.Budgeting);
            TRDocumentTotalWithoutTaxesAfterAddingPercentage.Visible = (DocumentIssueType == eDocumentIssueType.Budgeting);

            TDHeaderMiddleContent.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication);
            TDHeaderTotalsContent.Visible = (DocumentIssueType != eDocumentIssueType.Fabrication);

            // The totals cell is given a fixed width only for the budgeting transaction type.
            if (DocumentHeader.TransactionType == (int)eTransactionType.Budgeting)
            {
                TDHeaderTotalsContent.Width = "280px";
            }


            // Height is computed for one more line than LinesPerPage. For example, 10 lines per
            // page asks GetDocumentDetailsHeightForLines for 11.
            panelDocumentDetails.Style["height"] = GetDocumentDetailsHeightForLines(1 + ExtraInformation.LinesPerPage).ToString() + "px";
            // The line editing panel is hidden on closed documents.
            panelEditTransaction.Visible = !(ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed);

            bool hasChangeValueAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsChangeValue"));
            bool hasChangeDiscountsAccess = IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsChangeDiscounts"));

            // A new article code can be typed only on a fully editable, valid document while no
            // line is being edited.
            txtArticleCode.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && !IsEditingDetail());
            wucHLArticleCode.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && !IsEditingDetail());
            // The icon starts hidden and is shown only for magazine, composition or matrix
            // articles; any other article type leaves it hidden.
            ibArticleTypeProperty.Visible = false;

            if (EditingDocumentDetail.Article != null)
            {
                switch ((eArticleType)EditingDocumentDetail.Article.ArticleType)
                {
                    case eArticleType.Magazine:
                        ibArticleTypeProperty.ImageUrl = String.Format("{0}DocumentIssueIssueNumber.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyMagazine");
                        ibArticleTypeProperty.Visible = true;
                        break;
                    case eArticleType.Composition:
                        ibArticleTypeProperty.ImageUrl = String.Format("{0}DocumentIssueComposition.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyComposition");
                        ibArticleTypeProperty.Visible = true;
                        break;
                    case eArticleType.Matrix:
                        ibArticleTypeProperty.ImageUrl = String.Format("{0}DocumentIssueMatrix.png", CurrentSession.Style.ImagesPath);
                        ibArticleTypeProperty.ToolTip = Resource.GetString("DocumentIssuePropertyMatrix");
                        ibArticleTypeProperty.Visible = true;
                        break;
                    default:
                        break;
                }
            }

            ibArticlePromotionProperty.Visible = false;
            // The promotion icon shows whenever the line has any promotion type other than None.
            if (EditingDocumentDetail.PromotionType != (int)ePromotionType.None)
            {
                ibArticlePromotionProperty.ImageUrl = String.Format("{0}DocumentIssuePromotion.png", CurrentSession.Style.ImagesPath);
                ibArticlePromotionProperty.ToolTip = Resource.GetString("DocumentIssuePropertyPromotion");
                ibArticlePromotionProperty.Visible = true;
            }

            // The designation is editable while a line is being edited or inserted. In SAF-T
            // countries this is allowed only for descriptive lines.
            txtDesignation.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && EditingDocumentDetail.IsDescriptive)));

            txtEditingDetailsEntityCode.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            // This button mirrors the text box's enabled state, so it must be set after the box.
            ibEditingDetailsEntityCode.Visible = txtEditingDetailsEntityCode.Enabled;
            ddlUnit.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            // Unit, tax, price, discount and total fields are hidden on descriptive lines, which
            // carry text only.
            ddlUnit.Visible = !EditingDocumentDetail.IsDescriptive;
            ddlTaxFee.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            ddlTaxFee.Visible = !EditingDocumentDetail.IsDescriptive;
            ddlTaxFeeRates.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            ddlTaxFeeRates.Visible = !EditingDocumentDetail.IsDescriptive;
            imageEditOtherTaxes.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && !EditingDocumentDetail.IsDescriptive);
            txtUnitaryPrice.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && hasChangeValueAccess);
            txtUnitaryPrice.Visible = !EditingDocumentDetail.IsDescriptive;

            // The XYZ quantity mode comes from the line's unit and is read only when the line has
            // an article. Without an article the single quantity field is used.
            bool useXYZQuantity = false;
            if (EditingDocumentDetail.Article != null)
            {
                useXYZQuantity = EditingDocumentDetail.Unit.UseXYZQuantity;
            }

            // Either the single quantity field or the three X, Y and Z fields show, each with its
            // validator. None of them show on descriptive lines.
            txtQuantity.Visible = !useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            cvQuantity.Visible = !useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            txtQuantityX.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            cvQuantityX.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            txtQuantityY.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            cvQuantityY.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            txtQuantityZ.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;
            cvQuantityZ.Visible = useXYZQuantity && !EditingDocumentDetail.IsDescriptive;

            // The designation box is 115 pixels wide in XYZ mode and 160 pixels otherwise, and the
            // quantity label text changes to match.
            if (useXYZQuantity)
            {
                txtDesignation.Width = new Unit(115, UnitType.Pixel);
                lblDetailsQuantity.Text = Resource.GetString("DocumentIssueDetailsQuantityXYZ");
            }
            else
            {
                txtDesignation.Width = new Unit(160, UnitType.Pixel);
                lblDetailsQuantity.Text = Resource.GetString("DocumentIssueDetailsQuantity");
            }

            txtQuantity.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            txtQuantityX.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            txtQuantityY.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            txtQuantityZ.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()));
            // Discounts need the line discounts menu access; the price and total fields need the
            // change-value access.
            txtDiscount1.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && hasChangeDiscountsAccess);
            txtDiscount1.Visible = !EditingDocumentDetail.IsDescriptive;
            txtDiscount2.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && hasChangeDiscountsAccess);
            txtDiscount2.Visible = !EditingDocumentDetail.IsDescriptive;
            txtTotal.Enabled = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && (IsEditingDetail() || IsInsertingDetail()) && hasChangeValueAccess);
            txtTotal.Visible = !EditingDocumentDetail.IsDescriptive;

            // The open-document table and the closed-document block are mutually exclusive through
            // NoIsClosed. Both need an article on a non-descriptive line, outside fabrication and
            // budgeting.
            TABLEArticleExtraInformation.Visible = ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed && DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && EditingDocumentDetail.Article != null && !EditingDocumentDetail.IsDescriptive;
            DIVArticleExtraInformationOnClosedDocuments.Visible = ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed && DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && EditingDocumentDetail.Article != null && !EditingDocumentDetail.IsDescriptive;

            //*** Buttons ***
            wucButtonInsertDocumentDetail.Visible = ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && !IsEditingDetail();
            // On an editable, valid document exactly one of the insert and confirm buttons shows,
            // depending on whether a line is being edited.
            wucButtonConfirmDocumentDetail.Visible = ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && IsEditingDetail();
            wucButtonCancelDocumentDetail.Visible = ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && isValid;
            // Document info stays reachable on an invalid document when the only problem is a
            // later inventory on the same warehouses.
            wucButtonDocumentInfo.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && (isValid || cantCreateReason == eCantCreateDocumentReason.InventoryForTheSameWarehouseAfter);
            wucButtonUpdateCurrentAvailableStock.Visible = DocumentIssueType == eDocumentIssueType.Budgeting && isValid;
            wucButtonSwapPresentedValues.Visible = DocumentIssueType == eDocumentIssueType.Budgeting && isValid;
            // The digital archive needs a saved document with a positive ID, the digital archive
            // license and the matching menu access.
            wucButtonDigitalArchive.Visible = DocumentHeader.ID > 0 && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive) && IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentDigitalArchive"));
            // Outside SAF-T countries, closing without printing is always possible. In SAF-T
            // countries it needs a supplier document, or
            // electronic sending turned on with a taxpayer ID that differs from the country
            // default.
            wucButtonCloseWithoutPrinting.Visible = ((!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || DocumentHeader.EntityType == (int)eEntityType.Supplier || (generalConfiguration.TAComercialSendDocuments && !string.IsNullOrEmpty(DocumentHeader.EntityTaxPayerID) && DocumentHeader.EntityTaxPayerID != CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry))) && ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentCloseWithoutPrinting")));
            // Closing needs an editable, valid document and access to the close menu option.
            wucButtonClose.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.Yes && isValid && IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, SESSION_NAME_DOCUMENT_CLOSE)));
            // Printing from the button is offered only for closed, valid documents.
            wucButtonPrintDocument.Visible = (ExtraInformation.Editable == eDocumentIsEditableResult.NoIsClosed && isValid);

            // Only new standard documents blocked by a later inventory get this prompt.
            // Choosing OK posts back ChangeStockTransactionToNone so the document no longer moves
            // stock.
            if (isNewDocument && cantCreateReason == eCantCreateDocumentReason.InventoryForTheSameWarehouseAfter && DocumentHeader.TransactionType == (int)eTransactionType.Standard)
            {
                // Only the OK button has a response action attached; Cancel closes the box and the
                // document stays blocked.
                MessageBox.Show(this, 
                                "DocumentIssueMustChangeStockTransactionToContinue", 
                                "", 
                                Resource.GetString("DocumentIssueMustChangeStockTransactionToContinue"), 
                                "", 
                                MessageBox.eButtons.OKCancel, 
                                MessageBox.eIcon.Warning, 
                                false, 
                                new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.OK, GetCustomEventPostbackScript("ChangeStockTransactionToNone")) });
            }

            // Continuous import opens on its own only for open documents that passed every check,
            // are internal requisitions, and have automatic continuous editing turned on. The
            // session marker must also be unset, so once it is set this step is skipped.
            if (ExtraInformation.Editable != eDocumentIsEditableResult.NoIsClosed)
            {
                if (isValid && cantCreateReason == eCantCreateDocumentReason.AllOK && DocumentHeader.InternalType == (int)eDocumentInternalType.InternalRequisition && generalConfiguration.InternalRequisitionAutomaticContinuousEditing && Session[SESSION_NAME_OPENED_IMPORT_CONTINUOUS_EDITING] == null)
                {
                    // Runs the same action as choosing the continuous import menu entry.
                    ProcessMenuOption("TransactionsImportContinuous");
                }
            }
        }

        #endregion
    }

    #endregion
}
