/*
 * Loads and renders the point-of-sale page's current sales document. BindDocumentDetailsDelivery
 * turns a header's detail lines into one HTML string; each line's descriptives, question answers
 * and extras are spliced into text markers in the HTML already built. LoadDocument and
 * CreateDocument either reload the header from the database or build a new one with defaults. Both
 * read and write the shared Session entries that carry the header, foreign data, close data, the
 * line being edited and the payment list. Both also run the same once-per-document-type check for
 * documents dated after the current working date.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data.Linq;
using System.Linq;
using DorneTia;

namespace Web.MTransactions
{
    public partial class POS : WebUIBasePage
    {
        /// <summary>
        /// Returns the HTML for every top-level line of the given header, or an empty string when
        /// there is none. Each line is appended to strDocDet. Its children are first collected in
        /// strDocDetExt and then put in place of the "|ExtrasHolds|" marker in the accumulated
        /// HTML.
        /// </summary>
        private string BindDocumentDetailsDelivery(int DocumentHeaderID)
        {
            System.Text.StringBuilder strDocDet = new System.Text.StringBuilder();
            System.Text.StringBuilder strDocDetExt = new System.Text.StringBuilder();
            // Canceled lines are left out unless the page's current DocumentHeader is itself
            // canceled. In that case every line of the header is listed.
            var documentDetails = CompanyDatabase.DocumentDetails.Where(dt => dt.DocumentHeaderID == DocumentHeaderID && (dt.IsCanceled == false || DocumentHeader.IsCanceled))
                .OrderBy(dd => dd.SortOrder).AsQueryable();
            // The query is deferred and is built from the unfiltered query before the reassignment
            // below. It therefore keeps every child line at any depth: answers, extras and the
            // extras of answers.
            var ddExtras = documentDetails.Where(d => d.ParentDocumentDetailID != null);
            documentDetails = documentDetails.Where(dt2 => dt2.ParentDocumentDetailID == null);

            if (documentDetails.Any())
            {
                // Single throws unless exactly one header has this ID. It runs only when the
                // header has top-level lines.
                DorneTia.DocumentHeader DocH = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID).Single();
                foreach (var documentdetail in documentDetails)
                {
                    int iLine = 0;
                    // Cleared for each top-level line so that children built for one line never
                    // end up under the next one.
                    strDocDetExt.Clear();
                    // On a delivery document with an entity and an area, the line for the area's
                    // delivery article is skipped and not rendered.
                    if (DocH.InternalType == (byte)eDocumentInternalType.Delivery)
                        if (DocH.Entity != null)
                            if (DocH.EntityAreaID != null && DocH.Area.DeliveryArticleID == documentdetail.ArticleID)
                                continue;

                    // After the filter above, ParentDocumentDetailID is always null here, so this
                    // runs for each rendered line. Removing "cDDLast" from the earlier HTML before
                    // the next line is appended leaves that marker only on the most recently
                    // appended line.
                    if (documentdetail.ID == documentdetail.ParentDocumentDetailID || documentdetail.ParentDocumentDetailID == null)
                        strDocDet = strDocDet.Replace("cDDLast", "");

                    // The short designation is shown when present; otherwise the full designation
                    // is used.
                    string sDesignation = string.IsNullOrEmpty(documentdetail.ShortDesignation) ? documentdetail.Designation : documentdetail.ShortDesignation;



                    // InternalType values 1 and 2 are passed as two separate flags. A missing
                    // parent is passed as 0, and the line's StartGroup goes in as the last
                    // argument.
                    strDocDet.Append(BuildDocumentDetailHTML(documentdetail.SortOrder, documentdetail.ID, sDesignation, documentdetail.UnitaryPriceWithTaxesBeforeDiscounts, documentdetail.UnitaryPriceWithoutTaxesBeforeDiscounts, documentdetail.Quantity, documentdetail.Unit.UnitCode, documentdetail.TotalWithTaxes, documentdetail.TotalWithoutTaxes, documentdetail.IsRequested, documentdetail.ArticleID, documentdetail.Article.ArticleCode, false, documentdetail.InternalType == 1, documentdetail.InternalType == 2, documentdetail.ParentDocumentDetailID == null ? 0 : documentdetail.ParentDocumentDetailID.Value, documentdetail.QuestionID, documentdetail.StartGroup));
                    // Descriptives attached to the line are rendered as extra rows under it.
                    var dds = CompanyDatabase.DocumentDetailDescriptives.Where(dd => dd.DocumentDetailID == documentdetail.ID);
                    if (dds.Any())
                    {
                        iLine = 0;
                        foreach (DorneTia.DocumentDetailDescriptive dd in dds)
                        {
                            DorneTia.Descriptive dscDs = CompanyDatabase.Descriptives.Where(a => a.ID == dd.DescriptiveID).First();
                            // The sort key is SortOrder * 1000 + the descriptive link ID; for
                            // example, SortOrder 3 and link ID 17 give 3017. The negative ID keeps
                            // these rows apart from real detail IDs, and the parent is set to the
                            // current line. First throws if the descriptive row no longer exists.
                            strDocDetExt.Append(BuildDocumentDetailHTML(documentdetail.SortOrder * 1000 + dd.ID, -dd.ID, dscDs.Designation,
                                                documentdetail.UnitaryPriceWithTaxesBeforeDiscounts, documentdetail.UnitaryPriceWithoutTaxesBeforeDiscounts, documentdetail.Quantity, documentdetail.Unit.UnitCode, documentdetail.TotalWithTaxes, documentdetail.TotalWithoutTaxes, documentdetail.IsRequested,
                                                documentdetail.ArticleID, documentdetail.Article.ArticleCode, true, false, false, documentdetail.ID, 0, false));
                            iLine++;
                        }
                    }
                    // Question answers are grouped only in food-and-beverage mode, and only when
                    // the license includes the article-questions option.
                    if (this.bFoodAndBeverageMode && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
                    {
                        // One entry is made for each active question of the line's article, in the
                        // article's question order. The html stays empty until an answer line
                        // fills it, so unanswered questions produce nothing.
                        List<cQuestionAnswered> questionsAnswered = new List<cQuestionAnswered>();
                        var dbQuestions = CompanyDatabase.ArticleQuestions.Where(aq => aq.ArticleID == documentdetail.ArticleID && aq.IsActive == true && aq.Question.IsActive == true).OrderBy(aq => aq.SortOrder);
                        if (dbQuestions.Any())
                        {
                            foreach (ArticleQuestion articleQuestion in dbQuestions)
                            {
                                cQuestionAnswered qa = new cQuestionAnswered();
                                qa.id = articleQuestion.QuestionID;
                                qa.question = articleQuestion.Question.Designation;
                                qa.html = "";
                                qa.answered = false;
                                questionsAnswered.Add(qa);
                            }

                            // Only articles with active questions get " cMenu " in place of the
                            // "|CMENU|" marker. For every other line the marker is removed at the
                            // end of the iteration.
                            strDocDet = strDocDet.Replace("|CMENU|", " cMenu ");
                            

                            // Answer lines are the children of this line that carry a QuestionID.
                            // Children without one are handled as plain extras further down.
                            foreach (var answerdetail in ddExtras.Where(d => d.ParentDocumentDetailID == documentdetail.ID && d.QuestionID != null))
                            {
                                // QuestionID values of zero or below are ignored.
                                if (answerdetail.QuestionID > 0)
                                {
                                    bool found = false;
                                    // Each answer is appended to every entry with the same
                                    // question ID. Several answers to one question are therefore
                                    // concatenated in ddExtras order.
                                    foreach (cQuestionAnswered qa in questionsAnswered)
                                    {
                                        if (qa.id == answerdetail.QuestionID)
                                        {
                                            string sDegignation = string.IsNullOrEmpty(answerdetail.ShortDesignation) ? answerdetail.Designation : answerdetail.ShortDesignation;
                                            qa.html += BuildDocumentDetailHTML(answerdetail.SortOrder, answerdetail.ID, sDegignation, answerdetail.UnitaryPriceWithTaxesBeforeDiscounts,
                                                answerdetail.UnitaryPriceWithoutTaxesBeforeDiscounts, answerdetail.Quantity, answerdetail.Unit.UnitCode, answerdetail.TotalWithTaxes,
                                                answerdetail.TotalWithoutTaxes, answerdetail.IsRequested, answerdetail.ArticleID, answerdetail.Article.ArticleCode, false, answerdetail.InternalType == 1, answerdetail.InternalType == 2, answerdetail.ParentDocumentDetailID == null ? 0 : answerdetail.ParentDocumentDetailID.Value, answerdetail.QuestionID, false);
                                            found = true;
                                            var dds2 = CompanyDatabase.DocumentDetailDescriptives.Where(dd => dd.DocumentDetailID == answerdetail.ID);
                                            if (dds2.Any())
                                            {
                                                iLine = 0;
                                                foreach (DorneTia.DocumentDetailDescriptive dd in dds2)
                                                {
                                                    DorneTia.Descriptive dscDs = CompanyDatabase.Descriptives.Where(a => a.ID == dd.DescriptiveID).First();
                                                    // Descriptives of an answer are rendered with the
                                                    // main line's sort order, prices, article and ID,
                                                    // not the answer's. They are placed under the main
                                                    // line's keys.
                                                    qa.html += BuildDocumentDetailHTML(documentdetail.SortOrder * 1000 + dd.ID, -dd.ID, dscDs.Designation,
                                                                        documentdetail.UnitaryPriceWithTaxesBeforeDiscounts, documentdetail.UnitaryPriceWithoutTaxesBeforeDiscounts, documentdetail.Quantity, documentdetail.Unit.UnitCode, documentdetail.TotalWithTaxes, documentdetail.TotalWithoutTaxes, documentdetail.IsRequested,
                                                                        documentdetail.ArticleID, documentdetail.Article.ArticleCode, true, false, false, documentdetail.ID, 0, false);
                                                    iLine++;
                                                }
                                            }
                                            // These are the extras of the answer, that is,
                                            // grandchildren of the main line.
                                            var extras = ddExtras.Where(d => d.ParentDocumentDetailID == answerdetail.ID);
                                            string x = "";
                                            foreach (var extra in extras)
                                            {
                                                string sExtraDesignation = string.IsNullOrEmpty(extra.ShortDesignation) ? extra.Designation : extra.ShortDesignation;
                                                x += BuildDocumentDetailHTML(extra.SortOrder, extra.ID, sExtraDesignation, extra.UnitaryPriceWithTaxesBeforeDiscounts,
                                                extra.UnitaryPriceWithoutTaxesBeforeDiscounts, extra.Quantity, extra.Unit.UnitCode, extra.TotalWithTaxes,
                                                extra.TotalWithoutTaxes, extra.IsRequested, extra.ArticleID, extra.Article.ArticleCode, false, extra.InternalType == 1, extra.InternalType == 2, extra.ParentDocumentDetailID == null ? 0 : extra.ParentDocumentDetailID.Value, null, false);
                                            }
                                            // Replace acts on all of qa.html. With several answers
                                            // to one question, the first answer's extras fill any
                                            // marker still left by earlier answers.
                                            qa.html = qa.html.Replace("|ExtrasHolds|", x);
                                        }
                                    }
                                    // An answer whose question is no longer active, or is no
                                    // longer linked to the article, is still shown. It gets its
                                    // own entry with empty question text, placed after the
                                    // configured questions.
                                    if (!found)
                                    {
                                        cQuestionAnswered qa = new cQuestionAnswered();
                                        qa.id = answerdetail.QuestionID.Value;
                                        qa.question = ""; 

                                        string sDegignation = string.IsNullOrEmpty(answerdetail.ShortDesignation) ? answerdetail.Designation : answerdetail.ShortDesignation;
                                        qa.html = BuildDocumentDetailHTML(answerdetail.SortOrder, answerdetail.ID, sDegignation, answerdetail.UnitaryPriceWithTaxesBeforeDiscounts,
                                                answerdetail.UnitaryPriceWithoutTaxesBeforeDiscounts, answerdetail.Quantity, answerdetail.Unit.UnitCode, answerdetail.TotalWithTaxes,
                                                answerdetail.TotalWithoutTaxes, answerdetail.IsRequested, answerdetail.ArticleID, answerdetail.Article.ArticleCode, false, answerdetail.InternalType == 1, answerdetail.InternalType == 2, answerdetail.ParentDocumentDetailID == null ? 0 : answerdetail.ParentDocumentDetailID.Value, answerdetail.QuestionID, false);
                                        qa.answered = false;
                                        questionsAnswered.Add(qa);
                                    }
                                }
                            }
                            // Answered entries are emitted in list order: configured questions
                            // first, then unmatched answers.
                            int iAns = 0;
                            foreach (cQuestionAnswered qa in questionsAnswered)
                            {
                                if (qa.html != "")
                                    strDocDetExt.Append(qa.html);
                                iAns++;
                            }
                        }
                    }
                    

                    // Children with no question, such as added extras, are appended after all
                    // question answers.
                    foreach (var extra in ddExtras.Where(d => d.ParentDocumentDetailID == documentdetail.ID && d.QuestionID == null))
                    {
                        string sDegignation = string.IsNullOrEmpty(extra.ShortDesignation) ? extra.Designation : extra.ShortDesignation;
                        strDocDetExt.Append(BuildDocumentDetailHTML(extra.SortOrder, extra.ID, sDegignation, extra.UnitaryPriceWithTaxesBeforeDiscounts,
                                                extra.UnitaryPriceWithoutTaxesBeforeDiscounts, extra.Quantity, extra.Unit.UnitCode, extra.TotalWithTaxes,
                                                extra.TotalWithoutTaxes, extra.IsRequested, extra.ArticleID, extra.Article.ArticleCode, false, extra.InternalType == 1, extra.InternalType == 2, extra.ParentDocumentDetailID == null ? 0 : extra.ParentDocumentDetailID.Value, null, false));

                    }

                    // Puts this line's children in place of every "|ExtrasHolds|" marker still
                    // present in the accumulated HTML.
                    if (strDocDetExt.Length > 0)
                        strDocDet = strDocDet.Replace("|ExtrasHolds|", strDocDetExt.ToString());
                    // Any remaining marker is cleared. Without this, the next line's children
                    // would be inserted under this line, because strDocDet keeps all earlier
                    // lines.
                    strDocDet = strDocDet.Replace("|ExtrasHolds|", "");
                    strDocDet = strDocDet.Replace("|CMENU|", "");
                    
                }
            }

            return strDocDet.ToString();
        }

        /// <summary>
        /// On the first request a fresh document is started and then reloaded. On a postback with a
        /// positive ID the header is reloaded, and deletion or changes are detected through a
        /// stored hash. On a postback with an ID of zero or below, the state is only restored from
        /// Session.
        /// </summary>
        private void LoadDocument(int documentheaderid)
        {
                if (!IsPostBack)
                {
                    // This is the first time document is loaded, and not an ajax, or recall, so 
                    // instead of check for document change, we initialize it again.
                    // will help client side deal with asynchronous calls, which would otherwise
                    // trigger a document changed event.
                    NewDocument();
                    // The reload puts the found header into Session, which is where the page
                    // fields are read from below.
                    ReloadCurrentDocument(documentheaderid);
                    DocumentDeleted = false;
                    DocumentChanged = false;
                }
                else
                {
                    // On postbacks without a positive ID nothing is reloaded, and the Change and
                    // Deleted flags keep their previous values.
                    if (documentheaderid > 0)
                    {

                        ReloadCurrentDocument(documentheaderid);
                        // If the header no longer exists it is reported as both changed and
                        // deleted, and a new document is started through NewDocument(true).
                        if (DocumentHeader == null)
                        {
                            DocumentChanged = true;
                            DocumentDeleted = true;
                            NewDocument(true);
                            DocumentHeader = null;
                        }
                        else
                        {
                            DocumentDeleted = false;
                            DocumentChanged = false;
                            // The hash of the reloaded header is compared with the stored one. On
                            // a difference the stored hash is updated, so the next postback only
                            // reports later changes.
                            int iHash = DocumentHeaderHashGenerate(documentheaderid);
                            if (iHash != DocumentHeaderHashGet())
                            {
                                DocumentChanged = true;
                                DocumentHeaderHashSet(iHash);
                            }
                        }
                    }
                }

            // The page fields are always taken from Session after the branches above, so Session
            // is the state that carries over between requests.
            DocumentHeader = (DorneTia.DocumentHeader)Session[SESSION_NAME_DOCUMENT];
            DocumentForeign = (cDocumentForeign)Session[SESSION_NAME_DOCUMENT_FOREIGN];
            DocumentClose = (cDocumentClose)Session[SESSION_NAME_DOCUMENT_CLOSE];
            EditingDocumentDetail = (cEditingDocumentDetail)Session[SESSION_NAME_DOCUMENT_DETAIL];
            listDocumentHeaderPayment = (List<DorneTia.DocumentHeaderPayment>)Session[SESSION_POS_PAYMENT_LIST];

            if (DocumentHeader != null)
            {
                // The dictionary maps a document type ID to a date and lives for the Session. The
                // lookup below runs only the first time a type is seen.
                Dictionary<int, DateTime> documentsLastDate;
                if (Session[SESSION_POS_LASTDOCUMENTDATETOCHECK] == null)
                    documentsLastDate = new Dictionary<int, DateTime>();
                else
                    documentsLastDate = (Dictionary<int, DateTime>)Session[SESSION_POS_LASTDOCUMENTDATETOCHECK];

                DateTime dCurrentDateWorking = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                if (!documentsLastDate.ContainsKey(DocumentHeader.DocumentTypeID))
                {
                    // Fetches the last document on the same serial, document type, year, source
                    // warehouse and terminal configuration.
                    DorneTia.DocumentHeader doch = this.bfDoc.GetLastDocumentHeaderOnSerial(DocumentHeader.DocumentSerial, CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.TerminalConfigurationID);
                    if (doch == null)
                    {
                        documentsLastDate.Add(DocumentHeader.DocumentTypeID, dCurrentDateWorking);
                    }
                    else
                    {
                        documentsLastDate.Add(DocumentHeader.DocumentTypeID, doch.DocumentDate);
                    }

                    // Flags a document on this serial dated after the working date. For example, a
                    // last document at 14:00 against a working time of 09:00 on the same day sets
                    // the field to "true".
                    if (documentsLastDate[DocumentHeader.DocumentTypeID] > dCurrentDateWorking)
                        this.txtHaveDocumentsAfterDate.Text = "true";

                    // The entry is then overwritten with the working date. This only marks the
                    // type as checked, since entries for a type already present are never compared
                    // again.
                    documentsLastDate[DocumentHeader.DocumentTypeID] = dCurrentDateWorking;
                    Session[SESSION_POS_LASTDOCUMENTDATETOCHECK] = documentsLastDate;
                }
            }
        }

        /// <summary>
        /// Builds a new header with defaults when there is none. Otherwise it reloads the currency
        /// and the source and target warehouses of the existing header. In both cases it then sets
        /// the entity, writes all document state to Session and resets the payment list.
        /// </summary>
        private void CreateDocument()
        {
            if (DocumentHeader == null)
            {
                
                DocumentHeader = new DorneTia.DocumentHeader();
                SetDocumentDate(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
                DocumentHeader.UserAccount = CurrentSession.UserAccount;
                DocumentHeader.UserAccountID = CurrentSession.UserAccount.ID;
                DocumentHeader.TerminalConfiguration = CurrentSession.TerminalConfiguration;
                DocumentHeader.IsPOS = true;
                DocumentHeader.IsReceipt = false;
                DocumentHeader.InternalType = 0;

                // The service zone supplies the defaults. The zone's sale document type can be
                // replaced below by the last type used on this terminal, and the warehouse by the
                // document type's own source warehouse.
                int iWarehouseIDToUse = this.ServiceZone.WarehouseID;
                int DocumentTypeIDToUse = this.ServiceZone.POSSaleDocumentTypeID;

                // Unless the zone is set to return to the default type, the type of this
                // terminal's most recent POS document (highest ID) is reused.
                if (!CurrentSession.TerminalConfiguration.ServiceZone.POSResturnToDefaultDocumentType)
                {
                    var LastPOSDocHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.TerminalConfigurationID == CurrentSession.TerminalConfiguration.ID && dh.IsPOS == true).OrderByDescending(dh => dh.ID);
                    if (LastPOSDocHeader.Any())
                    {
                        DocumentTypeIDToUse = LastPOSDocHeader.First().DocumentTypeID;
                    }
                }

                // First throws if the chosen document type ID does not exist.
                DorneTia.DocumentType Td = CompanyDatabase.DocumentTypes.Where(d => d.ID == DocumentTypeIDToUse).First();
                if (Td.SourceWarehouseID != null)
                    iWarehouseIDToUse = Td.SourceWarehouseID.Value;


                SetDocumentType(DocumentTypeIDToUse, iWarehouseIDToUse);

                // If the chosen type is not valid, the first entry of the document-type drop-down
                // is used instead.
                if (!IsDocumentValid())
                {
                    if (ddlDocumentConfigurationDocumentType.Items.Count > 0)
                    {
                        int iId = Convert.ToInt32(ddlDocumentConfigurationDocumentType.Items[0].Value);
                        SetDocumentType(iId);
                    }
                    else
                    {
                        // With no type to fall back to, the current message is copied to the
                        // critical message fields and the method returns. Nothing is then written
                        // to Session and no entity is set.
                        txtCriticalMessage.Text = txtMessage.Text;
                        txtCriticalMessageTitle.Text = txtMessageTitle.Text;

                        return;
                    }
                }
                SetPriceType();
                SetDocumentCurrency(generalConfiguration.LocalCurrencyID);
                DocumentHeader.DueDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                
                SetSalesPerson(CurrentSession.UserAccount.SalesPersonID);


                // For the Fabrication issue type the entity country defaults to the company's
                // country.
                if (DocumentIssueType == eDocumentIssueType.Fabrication)
                {
                    DocumentHeader.EntityCountryID = CurrentSession.Company.CountryID;
                }

            }
            else
            {
                LoadDocumentCurrency();
                LoadSourceWarehouse();
                LoadTargetWarehouse();
            }

            SetEntity();
            Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
            Session[SESSION_NAME_DOCUMENT_FOREIGN] = DocumentForeign;
            Session[SESSION_NAME_DOCUMENT_CLOSE] = DocumentClose;
            Session[SESSION_NAME_DOCUMENT_DETAIL] = EditingDocumentDetail;
            // The same list instance is reused and emptied, so a new or reloaded document never
            // carries earlier payments.
            if (listDocumentHeaderPayment == null)
                listDocumentHeaderPayment = new List<DocumentHeaderPayment>();
            else
                listDocumentHeaderPayment.Clear();
            Session[SESSION_POS_PAYMENT_LIST] = listDocumentHeaderPayment;

            // Same once-per-type check of later-dated documents as in LoadDocument, using the same
            // Session dictionary.
            if (DocumentHeader != null)
            {
                Dictionary<int, DateTime> documentsLastDate;
                if (Session[SESSION_POS_LASTDOCUMENTDATETOCHECK] == null)
                    documentsLastDate = new Dictionary<int, DateTime>();
                else
                    documentsLastDate = (Dictionary<int, DateTime>)Session[SESSION_POS_LASTDOCUMENTDATETOCHECK];

                DateTime dCurrentDateWorking = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                if (!documentsLastDate.ContainsKey(DocumentHeader.DocumentTypeID))
                {
                    DorneTia.DocumentHeader doch = this.bfDoc.GetLastDocumentHeaderOnSerial(DocumentHeader.DocumentSerial, CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.TerminalConfigurationID);
                    if (doch == null)
                    {
                        documentsLastDate.Add(DocumentHeader.DocumentTypeID, dCurrentDateWorking);
                    }
                    else
                    {
                        documentsLastDate.Add(DocumentHeader.DocumentTypeID, doch.DocumentDate);
                    }

                    if (documentsLastDate[DocumentHeader.DocumentTypeID] > dCurrentDateWorking)
                        this.txtHaveDocumentsAfterDate.Text = "true";

                    documentsLastDate[DocumentHeader.DocumentTypeID] = dCurrentDateWorking;
                    Session[SESSION_POS_LASTDOCUMENTDATETOCHECK] = documentsLastDate;
                }
            }
        }

        /// <summary>
        /// The header is cleared first, so an ID that is not found leaves DocumentHeader null, and
        /// the method returns false. Session, currency and rounded totals are only updated when the
        /// header is found.
        /// </summary>
        private bool ReloadCurrentDocument(int DocumentHeaderID)
        {
            DocumentHeader = null;
            var documentHeaderQuery = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderID);
            if (documentHeaderQuery.Any())
            {
                DocumentHeader = documentHeaderQuery.First();
                LoadDocumentCurrency();
                UpdateRoundedTotals();
                Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
            }
            return DocumentHeader != null;
        }

        /// <summary>
        /// Builds the Session key under which the previous document type is remembered for an issue
        /// type. The key is the prefix followed by the numeric enum value. CustomerStandard and
        /// Fabrication share the CustomerStandard key, so both see the same remembered type.
        /// </summary>
        private string GetSessionNameForPreviousDocumentTypeID(eDocumentIssueType DocumentIssueType)
        {
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                case eDocumentIssueType.Fabrication:
                    return string.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID, (byte)eDocumentIssueType.CustomerStandard);
                default:
                    return string.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_TYPE_ID, (byte)DocumentIssueType);
            }
        }

        /// <summary>
        /// Same key scheme as for the previous document type, applied to the previous price type.
        /// CustomerStandard and Fabrication again share one key.
        /// </summary>
        private string GetSessionNameForPreviousPriceType(eDocumentIssueType DocumentIssueType)
        {
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                case eDocumentIssueType.Fabrication:
                    return string.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE, (byte)eDocumentIssueType.CustomerStandard);
                default:
                    return string.Format("{0}{1}", SESSION_NAME_PREVIOUS_DOCUMENT_PRICE_TYPE, (byte)DocumentIssueType);
            }
        }
        
    } // close class


}
