/*
 * Lets a user confirm edits to a document's information form and lists the documents related to
 * it. ConfirmForm first checks the entity fields, but only while the document is open. It then
 * checks transport data and, for Cape Verde, the contingency reason. Any failure shows a warning,
 * switches to the offending tab and returns before anything is written. Otherwise it reloads the
 * header through CompanyDatabase, copies the form values onto it, submits, saves the transport
 * data, drops the session caches and asks the parent window to refresh.
 * DrawTableOfRelatedDocuments takes its lists from the database or from session and fills two HTML
 * tables.
 */
#region Import Directives

using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Collections.Generic;
using System.Text;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using System.Web.UI.HtmlControls;

#endregion

namespace Web.MTransactions
{
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        #region Enumerators

        /// <summary>
        /// Each member's value is the index of a view in MultiView1, so the order must follow the
        /// views. For example, Entity is 3, and ConfirmForm sets ActiveViewIndex to 3 on every
        /// entity error.
        /// </summary>
        private enum eMainTab
        {
            General = 0,
            Values,
            Taxes,
            Entity,
            ElectronicPayment,
            RelatedDocuments,
            Transport,
            CapeVerde,
            Remarks,
            CustomContent
        }

        private enum eTaxesTab
        {
            Values = 0,
            Informative,
            Definitions,
            RetemptionAtSource
        }

        private enum eTransportTab
        {
            Load = 0,
            Unload,
            TAInformation
        }
        #endregion

        #region type definitions

        #region cTaxDefinitions

        /// <summary>
        /// One tax choice on the taxes form. ConfirmForm reads ddlTax.SelectedValue, where "0"
        /// means no tax and any other value is parsed as a tax fee ID.
        /// </summary>
        class cTaxDefinition
        {
            public int ID;
            public DropDownList ddlTax;

            public cTaxDefinition()
            {
                // The dropdown is created here, so a new instance always has a control whose
                // SelectedValue can be read.
                ddlTax = new DropDownList();
            }

        }

        /// <summary>
        /// ConfirmForm rebuilds the header's exemptions from the first list and its reversions from
        /// the second.
        /// </summary>
        class cTaxDefinitions
        {
            public List<cTaxDefinition> listTaxFeeExemption = new List<cTaxDefinition>();
            public List<cTaxDefinition> listTaxFeeReversion = new List<cTaxDefinition>();

        }

        #endregion

        #region cDocumentRelation

        /// <summary>
        /// One link between a source and a target document header, with a total in each side's
        /// currency. Lists of these are cached in session, and links added from line relations keep
        /// zero totals.
        /// </summary>
        class cDocumentRelation
        {
            public int SourceDocumentHeaderID;
            public decimal TotalInSourceDocumentCurrency;
            public int TargetDocumentHeaderID;
            public decimal TotalInTargetDocumentCurrency;
        }

        #endregion

        #region cElectronicPayments

        class cElectronicPayments
        {
            public DateTime StatusDateTime;
            public eElectronicPaymentType Type;
            public string MobilePhone;
            public string Entity;
            public string FormatedReference;
            public string FormatedValue;
            public DateTime? ExpiringDate;
            public string ResultStatus;
            public bool inQueue;
        }

        #endregion
        #endregion

        #region Variables
        List<DocumentHeaderElectronicPayment> DocumentHeaderElectronicPaymentList = new List<DocumentHeaderElectronicPayment>();
        cTaxDefinitions TaxDefinitions = new cTaxDefinitions();

        #endregion

        #region Events

        /// <summary>
        /// Whether the header is closed decides what is validated and written. Entity, tax and
        /// remarks fields are skipped once it is closed. The expected payment date, import flag,
        /// shipping type, state and transport data are still saved.
        /// </summary>
        private void ConfirmForm()
        {
            // DocumentCountry and DocumentArea are set only inside the open-document checks and
            // read only in the matching open-document branch below, so a closed document never
            // dereferences them.
            Country DocumentCountry = null;
            Area DocumentArea = null;
            Country EntityCarrierCountry = null;
            Country UnloadCountry = null;

            DateTime? EntityLoadDate = null;

            DateTime? UnloadDate = null;
            
            if (!DocumentHeader.IsClosed)
            {
                // The entity name is required only when the certification country has SAF-T and
                // the rules for the working date, entity type and transaction type ask for it.
                if (string.IsNullOrEmpty(txtEntityName.Text) && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                    && (CertificationTools.RequiresEntityName(
                            Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                            (eEntityType)DocumentHeader.EntityType,
                            (eTransactionType)DocumentHeader.TransactionType)))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityNameRequired"));
                    MultiView1.ActiveViewIndex = (int)eMainTab.Entity;
                    return;
                }

                // Both the configuration flag and the certification rule must ask for a tax payer
                // ID. The message is formatted with the country's default ID.
                if (string.IsNullOrEmpty(txtEntityTaxPayerID.Text) && generalConfiguration.EntityMustHaveTaxPayerID
                    && CertificationTools.RequiresEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueEntityTaxPayerIDRequired", CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry)));
                    MultiView1.ActiveViewIndex = (int)eMainTab.Entity;
                    return;
                }

                // The phones are reduced to digits here, before they are encrypted and stored
                // further down.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    // Numbers
                    txtEntityPhone.Text = txtEntityPhone.Text.KeepOnlyNumbers();
                    txtEntityMobilePhone.Text = txtEntityMobilePhone.Text.KeepOnlyNumbers();
                }

                if (!string.IsNullOrEmpty(txtEntityCountryCode.Text))
                {
                    // The code is matched in upper case, so "cv" finds the row with code "CV". An
                    // empty field leaves DocumentCountry null, which fails the next check.
                    IQueryable<DorneTia.Country> queryDocumentHeaderCountries = (from c in CompanyDatabase.Countries
                                                                                               where c.Code == txtEntityCountryCode.Text.ToUpper()
                                                                                               select c);

                    if (queryDocumentHeaderCountries.Any())
                    {
                        DocumentCountry = queryDocumentHeaderCountries.First();
                    }
                }

                // The country is mandatory. An empty or unknown code flags the validator, clears
                // the shown designation and stops the save.
                if (DocumentCountry == null)
                {
                    cvEntityCountryCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityInvalidCountryCode"));
                    MultiView1.ActiveViewIndex = (int)eMainTab.Entity;
                    lblEntityCountryDesignation.Text = "";
                    return;
                }

                // An area is optional. Only a non-empty code that does not resolve is an error.
                if (!string.IsNullOrEmpty(txtEntityAreaCode.Text))
                {
                    BFArea bfArea = new BFArea(CompanyDatabase);

                    DocumentArea = bfArea.GetAreaFromCode(txtEntityAreaCode.Text);
                    if (DocumentArea == null)
                    {
                        cvEntityAreaCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityInvalidAreaCode"));
                        MultiView1.ActiveViewIndex = (int)eMainTab.Entity;
                        lblEntityAreaDesignation.Text = "";
                        return;
                    }
                }

                // DocumentCountry is non-null here because of the earlier check. Its code is
                // passed so that the format is checked against the entity's country.
                if (!string.IsNullOrEmpty(txtEntityTaxPayerID.Text) && generalConfiguration.ValidateTaxPayerID && (!CertificationTools.IsValidTaxPayerID(CurrentSession.CompanyCertificationCountry, DocumentCountry.Code, txtEntityTaxPayerID.Text)))
                {
                    cvTaxPayerID.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerIDFormat"));
                    MultiView1.ActiveViewIndex = (int)eMainTab.Entity;
                    txtEntityTaxPayerID.Focus();
                    return;
                }
            }

            // This also runs for closed documents. Its out values feed SaveTransportInformation at
            // the end, so it must succeed before anything is written.
            if (!ValidateLoadAndUnloadInformation(out EntityCarrierCountry, out UnloadCountry, out EntityLoadDate, out UnloadDate))
            {
                return;
            }

            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (!ValidateCVContingencyReason())
                {
                    return;
                }
            }

            // Re-reading the header through CompanyDatabase lets the later SubmitChanges persist
            // the edits. A header with ID 0 or less keeps the in-memory object and is not
            // submitted below.
            if (DocumentHeader.ID > 0)
            {
                DocumentHeader = (from dh in CompanyDatabase.DocumentHeaders
                                  where dh.ID == DocumentHeader.ID
                                  select dh).First();
            }

            // A date that parses to DateTime.MinValue counts as empty, so the field is cleared to
            // null.
            if (Global.IsValidDate(txtExpectedPaymentDate.Text) && Convert.ToDateTime(txtExpectedPaymentDate.Text) != DateTime.MinValue)
            {
                DocumentHeader.ExpectedPaymentDate = Convert.ToDateTime(txtExpectedPaymentDate.Text);
            }
            else
            {
                DocumentHeader.ExpectedPaymentDate = null;
            }

            //Values
            DocumentHeader.IsImportedInAnotherDocument = cbIsImportedInAnotherDocument.Checked;

            // The liquidation flag is frozen once the document is closed, unlike the import flag
            // above.
            if (!DocumentHeader.IsClosed)
            {
                DocumentHeader.IsOrderLiquidated = cbIsOrderLiquidated.Checked;
            }

            if (ddlShippingType.Visible)
            {
                // "0" is the entry for no shipping type and maps to null. The value is saved only
                // while the dropdown is visible.
                if (ddlShippingType.SelectedValue == "0")
                {
                    DocumentHeader.ShippingTypeID = null;
                }
                else
                {
                    DocumentHeader.ShippingTypeID = Convert.ToInt32(ddlShippingType.SelectedValue);
                }
            }

            //Entity
            BFUser bfUser = new BFUser(CompanyDatabase);

            // State changes need edit access to states for this document type. Without it, the
            // state is left as it is.
            if (bfUser.HasAccessToStatesInDocumentType(CurrentSession.UserAccount.UserGroupID, DocumentHeader.DocumentTypeID, CurrentSession.AccessType, eOptionCheck.CanEdit))
            {
                BFDocument bfDocument = new BFDocument(CompanyDatabaseExtraReference, null);

                // The current state is written to the history before it is overwritten.
                bfDocument.AddCurrentStateToDocumentHistory(DocumentHeader);

                int? previousState = DocumentHeader.StateID;

                if (ddlState.SelectedValue != "0")
                {
                    DocumentHeader.StateID = Convert.ToInt32(ddlState.SelectedValue);
                }
                else
                {
                    DocumentHeader.StateID = null;
                }

                // Who changed the state and when are stamped only on a real change. Selecting the
                // same state again keeps the old stamp.
                if (DocumentHeader.StateID != previousState)
                {
                    DocumentHeader.StateUserAccountID = CurrentSession.UserAccount.ID;
                    DocumentHeader.StateDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                }
            }

            if (!DocumentHeader.IsClosed)
            {
                // Clearing and then rebuilding makes the saved exemptions follow the dropdowns.
                // Each dropdown with a value other than "0" adds one row, and the same applies to
                // reversions below.
                DocumentHeader.DocumentHeaderTaxFeeExemptions.Clear();

                foreach (cTaxDefinition tax in TaxDefinitions.listTaxFeeExemption)
                {
                    if (tax.ddlTax.SelectedValue != "0")
                    {
                        DocumentHeader.DocumentHeaderTaxFeeExemptions.Add(new DocumentHeaderTaxFeeExemption() { TaxFeeID = Convert.ToInt32(tax.ddlTax.SelectedValue) });
                    }
                }

                DocumentHeader.DocumentHeaderTaxFeeReversions.Clear();

                foreach (cTaxDefinition tax in TaxDefinitions.listTaxFeeReversion)
                {
                    if (tax.ddlTax.SelectedValue != "0")
                    {
                        DocumentHeader.DocumentHeaderTaxFeeReversions.Add(new DocumentHeaderTaxFeeReversion() { TaxFeeID = Convert.ToInt32(tax.ddlTax.SelectedValue) });
                    }
                }

                // Extra spaces are removed from the free-text fields. The zip code and tax payer
                // ID are stored as typed.
                DocumentHeader.EntityName = txtEntityName.Text.RemoveExtraSpaces();
                DocumentHeader.EntityAddress = txtEntityAddress.Text.RemoveExtraSpaces();
                DocumentHeader.EntityZipCode = txtEntityZipCode.Text;
                DocumentHeader.EntityLocation = txtEntityLocation.Text.RemoveExtraSpaces();
                DocumentHeader.EntityCountryID = DocumentCountry.ID;
                DocumentHeader.EntityTaxPayerID = txtEntityTaxPayerID.Text;
                // A missing area is stored as null.
                DocumentHeader.EntityAreaID = DocumentArea?.ID;
                {
                    // Both phones are stored encrypted.
                    DocumentHeader.EntityPhone = Encryption.GenericEncryptWithKey(txtEntityPhone.Text);
                    DocumentHeader.EntityMobilePhone = Encryption.GenericEncryptWithKey(txtEntityMobilePhone.Text);
                }

                //Remarks
                if (!DocumentHeader.IsClosed)
                {
                    DocumentHeader.Remarks = txtRemarks.Text;
                }
            }

            if (DocumentHeader.ID > 0)
            {
                CompanyDatabase.SubmitChanges();
            }

            // Cabo Verde //
            if (DocumentHeaderCVQueue != null && ddlReasonTypeCode.SelectedValue.HasContent())
            {
                // This is saved only when a queue row exists and a reason is selected. The reason
                // code must fit in a byte.
                DocumentHeaderCVQueue.ReasonTypeCode = Convert.ToByte(ddlReasonTypeCode.SelectedValue);
                DocumentHeaderCVQueue.ReasonTypeDescription = txtReasonTypeDescription.Text;
                CompanyDatabase.SubmitChanges();
            }

            /* Transport Information Tab */
            SaveTransportInformation(EntityCarrierCountry, UnloadCountry, EntityLoadDate, UnloadDate);
            // Dropping the cached tax definitions and related documents makes the next load
            // rebuild them. The external references entry stays, but DrawTableOfRelatedDocuments
            // rebuilds both lists when either one is missing.
            Session.Remove(SESSION_NAME_DOCUMENT_INFO_TAX_DEFINITIONS);
            Session.Remove(SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_AND_DETAILS);

            // The parent window reloads its content after the save.
            Window.ExecuteJavascript(Window.ParentID, "RefreshDocumentContent();", Window.ID);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Lists the documents related to this one: those it settles or that settle it, and those
        /// its lines came from or went to, once each; and, apart, the references of external
        /// documents its lines came from. Both lists are kept in session while the same document
        /// is shown.
        /// </summary>
        private void DrawTableOfRelatedDocuments()
        {
            List<cDocumentRelation> relatedDocuments;
            List<string> externalReferences;
            int documentHeaderID = DocumentHeader.ID;

            // Both lists are rebuilt on first load or when either session entry is missing. On
            // other postbacks the cached lists are reused, so database changes show only after the
            // cache is cleared.
            if (!IsPostBack || Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_AND_DETAILS] == null || Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_FROM_EXTERNAL_DETAIL] == null)
            {
                // These are document-level links in either direction, carrying their totals.
                relatedDocuments = CompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == documentHeaderID || dr.TargetDocumentHeaderID == documentHeaderID)
                    .Select(dr => new cDocumentRelation() { SourceDocumentHeaderID = dr.SourceDocumentHeaderID, TotalInSourceDocumentCurrency = dr.TotalInSourceDocumentCurrency, TargetDocumentHeaderID = dr.TargetDocumentHeaderID, TotalInTargetDocumentCurrency = dr.TotalInTargetDocumentCurrency }).ToList();

                // Line relations: the lines of this document that came from other documents, and
                // the lines of other documents that came from this one.
                var lineRelations = (from ddr in CompanyDatabase.DocumentDetailRelations
                                     join sourceDetail in CompanyDatabase.DocumentDetails on ddr.SourceDocumentDetailID equals sourceDetail.ID
                                     join targetDetail in CompanyDatabase.DocumentDetails on ddr.DocumentDetailID equals (int?)targetDetail.ID
                                     where sourceDetail.DocumentHeaderID == documentHeaderID || targetDetail.DocumentHeaderID == documentHeaderID
                                     select new { SourceDocumentHeaderID = sourceDetail.DocumentHeaderID, TargetDocumentHeaderID = targetDetail.DocumentHeaderID }).Distinct().ToList();

                // Links between lines of the same document are skipped, and a pair that already
                // exists as a document link is not added again. Example: document 10 has the
                // document link 10→20 and the line relations 10→20, 30→10 and 10→10. The list ends
                // as 10→20 and 30→10.
                foreach (var lineRelation in lineRelations.Where(lr => lr.SourceDocumentHeaderID != lr.TargetDocumentHeaderID))
                {
                    if (!relatedDocuments.Any(rd => rd.SourceDocumentHeaderID == lineRelation.SourceDocumentHeaderID && rd.TargetDocumentHeaderID == lineRelation.TargetDocumentHeaderID))
                    {
                        // Added entries keep zero totals; only their header IDs are used below.
                        relatedDocuments.Add(new cDocumentRelation() { SourceDocumentHeaderID = lineRelation.SourceDocumentHeaderID, TargetDocumentHeaderID = lineRelation.TargetDocumentHeaderID });
                    }
                }

                // Only references on this document's own lines are taken, non-empty and once each.
                externalReferences = CompanyDatabase.DocumentDetailRelations
                    .Where(ddr => ddr.DocumentDetail.DocumentHeaderID == documentHeaderID && ddr.SourceDocumentReference != null && ddr.SourceDocumentReference != "")
                    .Select(ddr => ddr.SourceDocumentReference).Distinct().ToList();

                Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_AND_DETAILS] = relatedDocuments;
                Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_FROM_EXTERNAL_DETAIL] = externalReferences;
            }
            else
            {
                relatedDocuments = (List<cDocumentRelation>)Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_AND_DETAILS];
                externalReferences = (List<string>)Session[SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_FROM_EXTERNAL_DETAIL];
            }

            bool even = true;
            // Each pair is reduced to the header on the other side and then made distinct, so a
            // document linked both ways gets one row. In the example above, the rows are documents
            // 20 and 30.
            foreach (int relatedDocumentHeaderID in relatedDocuments.Select(rd => rd.SourceDocumentHeaderID == documentHeaderID ? rd.TargetDocumentHeaderID : rd.SourceDocumentHeaderID).Distinct())
            {
                // A related header that is not found is skipped.
                DorneTia.DocumentHeader relatedDocument = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == relatedDocumentHeaderID).SingleOrDefault();
                if (relatedDocument == null)
                {
                    continue;
                }

                // The total is formatted with the decimals of the related document's own currency.
                Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == relatedDocument.DocumentCurrencyID).Single();
                // Rows alternate the even flag passed to CreateNewRow.
                HtmlTableRow row = HTMLTools.CreateNewRow(even);
                even = !even;
                HTMLTools.AddCell(row, "cDocumentIssueDocumentInfoRelatedDocumentsDocumentType", relatedDocument.DocumentType.Designation, "left");
                HTMLTools.AddCell(row, "cDocumentIssueDocumentInfoRelatedDocumentsDocumentNumber", bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, relatedDocument), "right");
                HTMLTools.AddCell(row, "cDocumentIssueDocumentInfoRelatedDocumentsDocumentDate", relatedDocument.DocumentDate.ToShortDateString(), "center");
                HTMLTools.AddCell(row, "cDocumentIssueDocumentInfoRelatedDocumentsTotal", relatedDocument.Total.ToString(Global.GetValueStringFormat(currency.DocumentDecimals, true)), "right");
                TABLERelatedInternalDocuments.Rows.Add(row);
            }

            // The external table restarts the alternation from even.
            even = true;
            foreach (string externalReference in externalReferences)
            {
                HtmlTableRow row = HTMLTools.CreateNewRow(even);
                even = !even;
                HTMLTools.AddCell(row, "cDocumentIssueDocumentInfoRelatedDocumentsExternalReference", externalReference, "left");
                TABLERelatedExternalDocuments.Rows.Add(row);
            }
            // The external panel and its label are shown only when there is at least one
            // reference.
            panelRelatedExternalDocuments.Visible = externalReferences.Any();
            lblRelatedExternalDocuments.Visible = externalReferences.Any();
        }

        /// <summary>
        /// Writes the content to the operations disk log under the current company's number.
        /// </summary>
        private void OperationsDiskLog(string content)
        {
            BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
        }
        #endregion
    }
}
