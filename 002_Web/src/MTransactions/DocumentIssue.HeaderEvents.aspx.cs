/*
 * Handles postbacks from the header fields of the document issue page. These fields cover entity
 * code, currency, dates, document type, warehouses, document number, sales person, payment
 * condition, price type, discount and retention percentages, and authorization. Many handlers
 * write the control's value into the shared DocumentHeader, call SaveDocument only when
 * IsDocumentSaved reports the document is already stored, and finish with
 * ApplyAccessToFormFieldsAndRedrawMenu. The entity handler checks the code against the company
 * database and can raise pending-order or due-document message boxes. The document-number handler
 * detects duplicates and passes the clashing number through the session key
 * SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW to the two command handlers that answer its Yes/No box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region txtEntityCode_TextChanged

        /// <summary>
        /// Validates the typed entity code and, when it passes every check, binds that entity to
        /// the header through SetEntity. Each rejection focuses the field, marks rvEntity invalid,
        /// redraws and shows a message, leaving the header with no entity.
        /// </summary>
        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            // Nothing is changed when the document is not open or cannot proceed.
            if (!DocumentIsOpenedAndCanProceed())
            {
                return;
            }
            else
            {
                // A stored document that already has detail lines does not take the new entity
                // here. It is reloaded instead.
                if (IsDocumentSaved() && new BFDocument(CompanyDatabase, generalConfiguration).DocumentHasDetails(DocumentHeader.ID))
                {
                    ReloadDocument();
                    return;
                }
            }
            // The header's entity is cleared before any check, so every early return below leaves
            // the document without an entity.
            Entity entity = (Entity)null;
            DocumentHeader.Entity = (Entity)null;
            imgEntityIcon.Visible = false;
            // Trimming makes whitespace-only input count as empty and go straight to the redraw at
            // the end of the method.
            txtEntityCode.Text = txtEntityCode.Text.Trim();
            if (!string.IsNullOrEmpty(txtEntityCode.Text))
            {
                // Code "0" skips the lookup and falls through to the tail of the method, unless
                // the service zone forces entity introduction. In that case "0" is parsed and
                // looked up like any other code.
                if (!(txtEntityCode.Text == "0" && !CurrentSession.TerminalConfiguration.ServiceZone.ForceEntityIntroductionOnDocuments))
                {
                    int EntityCode;
                    // Non-numeric text leaves entity null, so it is reported below as "not found".
                    if (int.TryParse(txtEntityCode.Text, out EntityCode))
                    {
                        IQueryable<Entity> entities =
                          from en in CompanyDatabase.Entities
                          where en.Code == EntityCode
                          select en;
                        // If several entities share the code, First picks one of them.
                        if (entities.Any())
                            entity = (Entity)entities.First();
                    }
                    // A missing entity and an inactive entity share the same rejection steps and
                    // differ only in the message shown.
                    if (entity == null || !entity.IsActive)
                    {
                        txtEntityCode.Focus();
                        rvEntity.IsValid = false;
                        ApplyAccessToFormFieldsAndRedrawMenu();
                        if (entity == null)
                        {
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityNotFound"));
                            return;
                        }
                        else
                        {
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityNotActive"));
                            entity = null;
                            return;
                        }
                    }
                    else
                    {
                        // Any document issue type not listed in the switch leaves
                        // isValidEntityType false, so every entity is rejected for it.
                        bool isValidEntityType = false;
                        switch (DocumentIssueType)
                        {
                            case eDocumentIssueType.CustomerStandard:
                            case eDocumentIssueType.CustomerOrder:
                            case eDocumentIssueType.Budgeting:
                                // Customer-side documents accept customer, customer-and-supplier,
                                // or other entities.
                                isValidEntityType = entity.EntityType == (byte)eEntityType.Customer || entity.EntityType == (byte)eEntityType.CustomerAndSupplier || entity.EntityType == (byte)eEntityType.Other;
                                break;
                            case eDocumentIssueType.SupplierStandard:
                            case eDocumentIssueType.SupplierOrder:
                                // Supplier-side documents accept only supplier or
                                // customer-and-supplier entities.
                                isValidEntityType = entity.EntityType == (byte)eEntityType.Supplier || entity.EntityType == (byte)eEntityType.CustomerAndSupplier;
                                break;
                        }
                        if (!isValidEntityType)
                        {
                            txtEntityCode.Focus();
                            rvEntity.IsValid = false;
                            ApplyAccessToFormFieldsAndRedrawMenu();
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorInvalidEntityType"));
                            return;
                        }
                        else if (entity.IsBlocked && !generalConfiguration.AllowUsingBlockedEntities)
                        {
                            txtEntityCode.Focus();
                            rvEntity.IsValid = false;
                            ApplyAccessToFormFieldsAndRedrawMenu();
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityBlocked"));
                            return;
                        }
                        else
                        {
                            // After the entity is set, a positive retention percentage on the
                            // header opens the retention dialog, unless the company certifies for
                            // Cape Verde. It then returns, skipping the pending-order and
                            // due-document checks.
                            SetEntity((int?)entity.ID);
                            if (DocumentHeader.RetemptionAtSourcePercentage > 0.0 && CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.CapeVerde)
                            {
                                ibRetemptionAtSourcePercentageType_Click((object)null, (ImageClickEventArgs)null);
                                return;
                            }
                            else
                            {
                                // Only standard customer and standard supplier documents are
                                // checked for pending orders.
                                if (DocumentIssueType == eDocumentIssueType.CustomerStandard | DocumentIssueType == eDocumentIssueType.SupplierStandard)
                                {
                                    // The warning setting is read from the supplier or customer
                                    // configuration field, depending on the issue type. A value of
                                    // zero turns the check off.
                                    eOrderWarningType orderWarningType = (eOrderWarningType)(DocumentIssueType == eDocumentIssueType.SupplierStandard ? generalConfiguration.SupplierOrderWarningType : generalConfiguration.CustomerOrderWarningType);
                                    // A pending order is any closed, undeleted, unliquidated
                                    // header of transaction type 1 for the same entity, entity
                                    // type and source warehouse. It must have at least one detail
                                    // whose delivered quantity is below its ordered quantity.
                                    if ((int)orderWarningType != 0 && (from dd in CompanyDatabase.DocumentDetails
                                                                       join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                                                       where dh.IsClosed && !dh.IsDeleted && !dh.IsOrderLiquidated
                                                                             && dh.EntityID == DocumentHeader.EntityID
                                                                             && dh.EntityType == DocumentHeader.EntityType
                                                                             && dh.SourceWarehouseID == DocumentHeader.SourceWarehouseID
                                                                             && dh.TransactionType == 1
                                                                             && dd.DeliveredQuantity < dd.Quantity
                                                                       select dd).Any())
                                    {
                                        // ShowWarningMessage shows a plain OK box. Any other
                                        // non-zero setting adds an extra right-hand button wired
                                        // to lbShowPendingOrders.
                                        if (orderWarningType == eOrderWarningType.ShowWarningMessage)
                                        {
                                            MessageBox.Show((WebUIBaseDefinitions)this, "EntityHasPendingOrders", "", Resource.GetString("DocumentIssueWarningEntityHasPendingOrders"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
                                        }
                                        else
                                        {
                                            List<MessageBox.cResponseAction> ExtraResponseActions = new List<MessageBox.cResponseAction>();
                                            ExtraResponseActions.Add(new MessageBox.cResponseAction(MessageBox.eButton.ExtraRight, (WebControl)lbShowPendingOrders));
                                            // Show returns an identifier string for the box.
                                            // SetExtraRightButtonInformation uses it to label the
                                            // extra button and make it 160 pixels wide.
                                            string ExtraRight = MessageBox.Show((WebUIBaseDefinitions)this, "EntityHasPendingOrders", "", Resource.GetString("DocumentIssueWarningEntityHasPendingOrders"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, ExtraResponseActions);
                                            MessageBox.SetExtraRightButtonInformation((WebUIBaseDefinitions)this, ExtraRight, Resource.GetString("DocumentIssueShowEntityPendingOrders"), new Unit(160.0, UnitType.Pixel));
                                        }
                                    }
                                }
                                // The due-document check applies to every issue type whenever the
                                // configuration is not None. It uses the current working date and
                                // time.
                                if (generalConfiguration.EntityWarnDueDocuments != ((byte)eEntityWarnDueDocuments.None))
                                {
                                    DateTime CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                                    List<string> lstListOfDueDocuments;
                                    // The result says whether to do nothing, warn, or warn and
                                    // block. The out list carries the descriptions of the due
                                    // documents for display.
                                    BFDocument.eValidateEntityDueDocumentsResult documentsResult = new BFDocument(CompanyDatabase, generalConfiguration).ValidateEntityDueDocuments((eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType, entity.ID, CurrentWorkingDateTime, out lstListOfDueDocuments);
                                    if (documentsResult != BFDocument.eValidateEntityDueDocumentsResult.NoAction)
                                    {
                                        MessageBox.eIcon icon = MessageBox.eIcon.Warning;
                                        string Description = Resource.GetString("DocumentIssueWarningEntityHasDueDocumentsNotPaid");
                                        // In blocking mode the code is wiped, the field refocused
                                        // and the entity cleared, so the entity is not kept on the
                                        // document. The message also switches to the error icon.
                                        if (documentsResult == BFDocument.eValidateEntityDueDocumentsResult.ShowWarningMessageAndBlock)
                                        {
                                            icon = MessageBox.eIcon.Error;
                                            Description = Resource.GetString("DocumentIssueWarningEntityHasDueDocumentsNotPaidAndBlock");
                                            txtEntityCode.Text = "";
                                            txtEntityCode.Focus();
                                            SetEntity(new int?());
                                        }

                                        string suffix = "";
                                        // Only the first ten due documents are listed. For
                                        // example, with 14 due documents the detail shows ten
                                        // lines joined by "<br />", followed by a final "..."
                                        // line.
                                        if (lstListOfDueDocuments.Count > 10)
                                        {
                                            suffix = "<br />...";
                                            lstListOfDueDocuments = lstListOfDueDocuments.Take(10).ToList();
                                        }
                                        string ErrorDetail = string.Join("<br />", (IEnumerable<string>)lstListOfDueDocuments) + suffix;
                                        MessageBox.Show((WebUIBaseDefinitions)this, "EntityHasDueDocumentsNotPaid", "", Description, ErrorDetail, MessageBox.eButtons.OK, icon);
                                        // Returning here, or at the next return, means the
                                        // accepted-entity path never reaches the tail below.
                                        return;
                                    }
                                }
                                return;
                            }
                        }
                    }
                }
            }
            // The tail is reached only for empty text, or for "0" when entity introduction is not
            // forced. Empty text just redraws with no entity. "0" explicitly clears the entity.
            if (txtEntityCode.Text == "0")
            {
                SetEntity(new int?());
                // The generic-entity data dialog opens when the terminal asks for entity 0 data.
                if (CurrentSession.TerminalConfiguration.AskEntity0Data)
                    Window.Open("DocumentIssueEntityInfo", Resource.GetString("DocumentIssueEntityInfoWindowTitle"), string.Format("{0}DocumentIssueEntityInfo.aspx", (object)CurrentSession.Path.HTTP.MTransactions), 550, 200, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
            else
            {
                ApplyAccessToFormFieldsAndRedrawMenu();
            }
        }

        #endregion

        #region ddlCurrency_SelectedIndexChanged

        /// <summary>
        /// Applies the selected currency id. The document is saved immediately only if it already
        /// exists.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDocumentCurrency(Convert.ToInt32(ddlCurrency.SelectedValue));
            if (IsDocumentSaved())
            {
                SaveDocument();
            }
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        #endregion

        #region txtDocumentDate_TextChanged

        /// <summary>
        /// Accepts the typed date only when cvDocumentDate passes. A date later than the current
        /// working date is replaced with the working date; for example, tomorrow becomes today.
        /// </summary>
        protected void txtDocumentDate_TextChanged(object sender, EventArgs e)
        {
            cvDocumentDate.Validate();
            if (cvDocumentDate.IsValid)
            {
                if (Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) < Convert.ToDateTime(txtDocumentDate.Text))
                {
                    txtDocumentDate.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
                }
                // DocumentHeader.DocumentDate still holds the old date here. The flag passed to
                // SetDocumentDate is therefore false only for supplier documents that stay within
                // the same year, and true in every other case.
                SetDocumentDate(Convert.ToDateTime(txtDocumentDate.Text), !(DocumentHeader.EntityType == (byte)eEntityType.Supplier) || !(DocumentHeader.DocumentDate.Year == Convert.ToDateTime(txtDocumentDate.Text).Year));
                ApplyAccessToFormFieldsAndRedrawMenu();
            }
        }
        #endregion

        #region ddllDocumentType_SelectedIndexChanged

        /// <summary>
        /// An empty selection clears the document type. This handler neither saves nor redraws.
        /// </summary>
        protected void ddllDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ddlDocumentType.SelectedValue))
                SetDocumentType(new int?(Convert.ToInt32(ddlDocumentType.SelectedValue)));
            else
                SetDocumentType(new int?());
        }
        #endregion

        #region ddlSourceWarehouse_SelectedIndexChanged

        /// <summary>
        /// Unlike the other selectors, this one redraws but does not save the document.
        /// </summary>
        protected void ddlSourceWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSourceWarehouse(Convert.ToInt32(ddlSourceWarehouse.SelectedValue), true);
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        #endregion

        #region txtDocumentNumber_TextChanged

        /// <summary>
        /// Checks whether the typed number is already used for the current document type and year.
        /// If it is, the number is cleared and the user is offered to view the existing document;
        /// otherwise the number is accepted.
        /// </summary>
        protected void txtDocumentNumber_TextChanged(object sender, EventArgs e)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // The number is upper-cased before both the duplicate lookup and storage.
            txtDocumentNumber.Text = txtDocumentNumber.Text.ToUpper();
            int documentTypeId = DocumentHeader.DocumentTypeID;
            int? year = new int?(DocumentHeader.DocumentDate.Year);
            string strDocumentNumber = txtDocumentNumber.Text;
            int? entityId;
            // An entity id narrows the lookup only for entity type 1 with an entity set; otherwise
            // null is passed. The Yes handler builds the same key and must stay in step with this.
            if (DocumentHeader.EntityType != 1 || DocumentHeader.Entity == null)
                entityId = new int?();
            else
                entityId = DocumentHeader.EntityID;
            if (bfDocument.DocumentExists(documentTypeId, year, strDocumentNumber, entityId))
            {
                if (IsDocumentSaved())
                {
                    // A stored document that is still open and has no detail lines is removed when
                    // its number clashes. Closed documents and documents with lines are kept.
                    bool isOpenWithoutDetails = !DocumentHeader.IsClosed && !DocumentHeader.DocumentDetails.Any();
                    if (isOpenWithoutDetails)
                    {
                        bool hasLicenceOptionStockControlAndExistences = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                        bfDocument.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company,
                            CurrentSession.CompanyCertificationCountry, hasLicenceOptionStockControlAndExistences, Resource, DocumentHeader.ID,
                            Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), CurrentSession.UserAccount.ID,
                            CurrentSession.TerminalConfiguration);
                    }
                }
                // The clashing number is kept in the session before the field is cleared, because
                // the Yes handler needs it to find the other document.
                Session[SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW] = txtDocumentNumber.Text;
                // All three number parts are cleared so the header carries no number after a
                // clash.
                DocumentHeader.DocumentNumber = "";
                DocumentHeader.DocumentNumberPartNumber = new long?();
                DocumentHeader.DocumentNumberPartSerial = (string)null;
                txtDocumentNumber.Text = "";
                ApplyAccessToFormFieldsAndRedrawMenu();
                // The Yes and No buttons post back through the two link buttons handled below.
                MessageBox.Show((WebUIBaseDefinitions)this, "DocumentIssueDocumentNumberBeingUsedWantToView", "", Resource.GetFormatedString("DocumentIssueDocumentNumberBeingUsedWantToView", (object)Session[SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW]), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>()
        {
          new MessageBox.cResponseAction(MessageBox.eButton.Yes, ((WebControl) this.lbDocumentNumberChangedViewDocument)),
          new MessageBox.cResponseAction(MessageBox.eButton.No, ((WebControl) this.lbDocumentNumberChangedDontViewDocument))
        });
            }
            else
            {
                // The typed number is stored as-is, with its numeric part and serial reset to
                // null.
                DocumentHeader.DocumentNumber = txtDocumentNumber.Text;
                DocumentHeader.DocumentNumberPartNumber = new long?();
                DocumentHeader.DocumentNumberPartSerial = (string)null;
                if (IsDocumentSaved())
                    SaveDocument();
                // Runs after the save so the next-number display reflects the stored header.
                ShowNextDocumentNumber();
                ApplyAccessToFormFieldsAndRedrawMenu();
            }
        }
        #endregion

        #region lbDocumentNumberChangedViewDocument_Command

        /// <summary>
        /// Handles the Yes answer. It repeats the duplicate lookup with the saved number and, if
        /// the document is found, clears the session key and loads it into the page.
        /// </summary>
        protected void lbDocumentNumberChangedViewDocument_Command(object sender, CommandEventArgs e)
        {
            if (Session[SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW] != null)
            {
                BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
                int documentTypeId = DocumentHeader.DocumentTypeID;
                int? year = new int?(DocumentHeader.DocumentDate.Year);
                string strDocumentNumber = Session[SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW].ToString();
                int? entityId;
                if (DocumentHeader.EntityType != 1 || DocumentHeader.Entity == null)
                    entityId = new int?();
                else
                    entityId = DocumentHeader.EntityID;
                // The lookup uses the header's current type, year and entity. If these changed
                // since the clash, the document may not be found.
                DocumentHeader documentHeader = bfDocument.GetDocument(documentTypeId, year, strDocumentNumber, entityId);
                if (documentHeader != null)
                {
                    Session.Remove(SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW);
                    // RefreshCurrentDocument must run before ReloadDocument so the reload reads
                    // the other document's ID.
                    RefreshCurrentDocument(documentHeader.ID);
                    ReloadDocument();
                    return;
                }
            }
            // A missing session value, or a lookup that finds nothing, is treated like a No
            // answer.
            lbDocumentNumberChangedDontViewDocument_Command((object)sender, e);
        }
        #endregion

        #region lbDocumentNumberChangedDontViewDocument_Command

        /// <summary>
        /// Handles the No answer, and Yes answers that could not load a document. It drops the
        /// stored number and returns focus to the now empty number field with a general validation
        /// message.
        /// </summary>
        protected void lbDocumentNumberChangedDontViewDocument_Command(object sender, CommandEventArgs e)
        {
            Session.Remove(SESSION_NAME_DOCUMENT_NUMBER_TO_VIEW);
            txtDocumentNumber.Focus();
            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
        }
        #endregion

        #region ddlTargetWarehouse_SelectedIndexChanged

        /// <summary>
        /// Applies the selected target warehouse and saves if the document is already stored.
        /// </summary>
        protected void ddlTargetWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTargetWarehouse(new int?(Convert.ToInt32(ddlTargetWarehouse.SelectedValue)), true);
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ddlSalesPerson_SelectedIndexChanged

        protected void ddlSalesPerson_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value "0" stands for no sales person and clears it on the header.
            if (ddlSalesPerson.SelectedValue != "0")
                SetSalesPerson(new int?(Convert.ToInt32(ddlSalesPerson.SelectedValue)));
            else
                SetSalesPerson(new int?());
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ddlPaymentCondition_SelectedIndexChanged

        protected void ddlPaymentCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value "0" stands for no payment condition and clears it on the header.
            if (ddlPaymentCondition.SelectedValue != "0")
                SetPaymentCondition(new int?(Convert.ToInt32(ddlPaymentCondition.SelectedValue)));
            else
                SetPaymentCondition(new int?());
            // The due date is reset to the document date, then pushed forward by the condition's
            // credit days. For example, 30 credit days gives a due date 30 days after the document
            // date.
            DocumentHeader.DueDate = new DateTime?(DocumentHeader.DocumentDate);
            if (DocumentHeader.PaymentConditionID.HasValue)
                DocumentHeader.DueDate = new DateTime?(DocumentHeader.DocumentDate.AddDays((double)DocumentHeader.PaymentCondition.CreditDays));
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ddlPriceType_SelectedIndexChanged

        protected void ddlPriceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is read as a byte and cast to ePriceType.
            ePriceType priceType = (ePriceType)Convert.ToByte(ddlPriceType.SelectedValue);
            SetPriceType(priceType);
            // SetPriceType can keep a different type than the one asked for. When that happens,
            // the dropdown is resynced to the header's value and the user is warned.
            if (DocumentHeader.PriceType != (int)priceType)
            {
                Global.SetSafeDropdownValue(ref ddlPriceType, new int?(DocumentHeader.PriceType));
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssuePriceTypeWasChangedBecauseSelectedIsNotAvailable"));
            }
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region txtDeliveryDate_TextChanged

        /// <summary>
        /// Clearing the delivery date first means empty or invalid text leaves the document with no
        /// delivery date, and that is what gets saved.
        /// </summary>
        protected void txtDeliveryDate_TextChanged(object sender, EventArgs e)
        {
            DocumentHeader.DeliveryDate = new DateTime?();
            if (!string.IsNullOrEmpty(txtDeliveryDate.Text))
            {
                cvDeliveryDate.Validate();
                if (cvDeliveryDate.IsValid)
                {
                    DocumentHeader.DeliveryDate = new DateTime?(Convert.ToDateTime(txtDeliveryDate.Text));
                    DateTime? deliveryDate = DocumentHeader.DeliveryDate;
                    // Only the date parts are compared. A delivery date before the document date
                    // becomes the day after the document date.
                    if ((deliveryDate.HasValue ? new DateTime?(deliveryDate.GetValueOrDefault().Date) : new DateTime?()).Value < DocumentHeader.DocumentDate.Date)
                    {
                        DocumentHeader.DeliveryDate = new DateTime?(DocumentHeader.DocumentDate.AddDays(1.0));
                        txtDeliveryDate.Text = Convert.ToString((object)DocumentHeader.DeliveryDate);
                        // The validator is hidden and re-run after the corrected date is written
                        // back to the field.
                        cvDeliveryDate.Visible = false;
                        cvDeliveryDate.Validate();
                    }
                }
            }
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region txtDocumentDiscountPercentage_TextChanged

        /// <summary>
        /// Accepts the discount percentage only when it matches revDocumentDiscountPercentage.
        /// Invalid text changes nothing but still redraws.
        /// </summary>
        protected void txtDocumentDiscountPercentage_TextChanged(object sender, EventArgs e)
        {
            revDocumentDiscountPercentage.Validate();
            if (revDocumentDiscountPercentage.IsValid)
            {
                // The user's maximum applies only when the header's entity type is 0. With a
                // maximum of 10, typing 15 restores the field to the current header discount and
                // shows an error, without changing or saving the header.
                if (DocumentHeader.EntityType == 0 && WebUIBaseDefinitions.ConvertToFloat(txtDocumentDiscountPercentage.Text) > (double)CurrentSession.UserAccount.MaximumDiscountPercentage)
                {
                    txtDocumentDiscountPercentage.Text = DocumentHeader.DocumentDiscountPercentage.ToString(Global.GetPercentageStringFormat());
                    MessageBox.Show((WebUIBaseDefinitions)this, "InvalidDiscountPercentage", "", Resource.GetFormatedString("UserAcountMaximumDiscountPercentage", (object)CurrentSession.UserAccount.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                }
                else
                {
                    DocumentHeader.DocumentDiscountPercentage = WebUIBaseDefinitions.ConvertToFloat(txtDocumentDiscountPercentage.Text);
                    if (IsDocumentSaved())
                        SaveDocument();
                }
            }
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region txtRetemptionAtSourcePercentage_TextChanged

        /// <summary>
        /// Stores the retention percentage only when the regular-expression validator passes.
        /// Invalid text leaves the header unchanged.
        /// </summary>
        protected void txtRetemptionAtSourcePercentage_TextChanged(object sender, EventArgs e)
        {
            revRetemptionAtSourcePercentage.Validate();
            if (revRetemptionAtSourcePercentage.IsValid)
            {
                DocumentHeader.RetemptionAtSourcePercentage = WebUIBaseDefinitions.ConvertToFloat(txtRetemptionAtSourcePercentage.Text);
                if (IsDocumentSaved())
                    SaveDocument();
            }
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ibRetemptionAtSourcePercentageType_Click

        /// <summary>
        /// Opens the retention-type dialog. The document id is passed in the query string only when
        /// the document is stored. The entity handler also calls this directly with null arguments.
        /// </summary>
        protected void ibRetemptionAtSourcePercentageType_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("DocumentIssueRetemptionAtSourceEdit", Resource.GetString("DocumentIssueRetemptionAtSourceEdit"), string.Format("{0}DocumentIssueRetemptionAtSourceEdit.aspx{1}", (object)CurrentSession.Path.HTTP.MTransactions, (object)(IsDocumentSaved() ? string.Format("?id={0}", (object)DocumentHeader.ID) : "")), 500, 140, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ddlAuthorizationStatus_SelectedIndexChanged

        /// <summary>
        /// Besides the new status, records which user changed it and the current working date and
        /// time.
        /// </summary>
        protected void ddlAuthorizationStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            DocumentHeader.AuthorizationStatus = Convert.ToByte(ddlAuthorizationStatus.SelectedValue);
            DocumentHeader.AuthorizationChangeUserAccountID = new int?(CurrentSession.UserAccount.ID);
            DocumentHeader.AuthorizationChangeDate = new DateTime?(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
            if (IsDocumentSaved())
                SaveDocument();
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion

        #region ibAuthorizationDescription_Click

        /// <summary>
        /// Opens the authorization description dialog with a title built from the document type
        /// designation and number. The id is passed only for stored documents.
        /// </summary>
        protected void ibAuthorizationDescription_Click(object sender, ImageClickEventArgs e)
        {
            string Description = string.Format("{0} {1}", (object)DocumentHeader.DocumentType.Designation, (object)DocumentHeader.DocumentNumber, (object)DocumentHeader.DocumentDate);
            Window.Open("OrderDocumentsInStandbyAuthorizationDescription", Resource.GetFormatedString("OrderDocumentsInStandbyAuthorizationDescription", (object)Description), string.Format("{0}OrderDocumentsInStandbyAuthorizationDescription.aspx{1}", (object)CurrentSession.Path.HTTP.MTransactions, (object)(IsDocumentSaved() ? string.Format("?id={0}", (object)DocumentHeader.ID) : "")), 425, 250, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            ApplyAccessToFormFieldsAndRedrawMenu();
        }
        #endregion
    }
}
