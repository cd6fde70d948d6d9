/*
 * Builds the electronic-payment section of the document issue page, and validates and saves the
 * transport and contingency-reason fields of a closed document. UpdateElectronicPaymentInformation
 * merges the stored payment history with any queued payment and decides whether the new-reference
 * button shows. It then renders two tables through ClearRows and AddElecronicPaymentInfo, which
 * uses getExpiringDate for the expiry cell. ValidateLoadAndUnloadInformation checks the form and
 * hands countries and date-times back through out parameters, which SaveTransportInformation then
 * writes to a freshly reloaded DocumentHeader. ValidateTAInformationBeforeConfirming puts a Yes/No
 * prompt before ConfirmForm when a transport document code is entered for the first time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        /// <summary>
        /// Rebuilds both payment tables and the no-info panel from
        /// DocumentHeaderElectronicPaymentList and DocumentHeaderElectronicPaymentQueue. Both must
        /// be loaded before this runs, and the method can be called again on postback because each
        /// table is cleared before it is refilled.
        /// </summary>
        private void UpdateElectronicPaymentInformation()
        {
            // Display rows: stored history entries are flagged inQueue = false and the single
            // queued entry is flagged true, so the status column can show a waiting text for it.
            List<cElectronicPayments> list = new List<cElectronicPayments>();
            if (DocumentHeaderElectronicPaymentList.Any())
            {
                DocumentHeaderElectronicPayment documentHeaderElectronicPayment = null;
                // Iterating in ascending StatusDateTime order means that, once the loop ends,
                // documentHeaderElectronicPayment holds the most recent stored payment.
                foreach (DocumentHeaderElectronicPayment item in DocumentHeaderElectronicPaymentList.OrderBy((DocumentHeaderElectronicPayment dhep) => dhep.StatusDateTime))
                {
                    // Returns the formatted reference and value as a pair, using the local
                    // currency's document decimals for the amount.
                    var (text, text2) = Web.BusinessFunctions.BFElectronicPayment.GetFormatedReference(item.Reference, item.Value, localCurrency.DocumentDecimals);
                    list.Add(new cElectronicPayments
                    {
                        Type = (eElectronicPaymentType)item.Type,
                        StatusDateTime = item.StatusDateTime,
                        Entity = item.Entity,
                        FormatedReference = text,
                        FormatedValue = text2,
                        ExpiringDate = item.ExpiringDate,
                        ResultStatus = item.ResultStatus,
                        MobilePhone = Encryption.GenericDecryptWithKey(item.MobilePhone),
                        inQueue = false
                    });
                    // Overwritten on every pass, so only the last (newest) item survives for the
                    // button decision below.
                    documentHeaderElectronicPayment = item;
                }
                // The new-reference button shows only when the newest stored payment is unpaid, is
                // an online generated reference, and has an ExpiringDate earlier than the current
                // working date-time. A paid or still-valid reference, or a payment of another
                // type, hides it.
                wucButtonElectronicPaymentNewReference.Visible = ((documentHeaderElectronicPayment == null || (!Web.BusinessFunctions.BFElectronicPayment.Paid(documentHeaderElectronicPayment) && documentHeaderElectronicPayment.Type == eElectronicPaymentType.GenerateReferenceOnline.AsByte() && documentHeaderElectronicPayment.ExpiringDate < Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))) ? true : false);
            }
            // A queued payment is appended after the history. It also forces the button hidden,
            // overriding the decision above, so that a second request cannot be started while one
            // is pending.
            if (DocumentHeaderElectronicPaymentQueue != null)
            {
                var (text3, text4) = Web.BusinessFunctions.BFElectronicPayment.GetFormatedReference(DocumentHeaderElectronicPaymentQueue.Reference, DocumentHeaderElectronicPaymentQueue.Value, localCurrency.DocumentDecimals);
                list.Add(new cElectronicPayments
                {
                    Type = (eElectronicPaymentType)DocumentHeaderElectronicPaymentQueue.Type,
                    StatusDateTime = DocumentHeaderElectronicPaymentQueue.StatusDateTime,
                    Entity = DocumentHeaderElectronicPaymentQueue.Entity,
                    FormatedReference = text3,
                    FormatedValue = text4,
                    ExpiringDate = DocumentHeaderElectronicPaymentQueue.ExpiringDate,
                    ResultStatus = DocumentHeaderElectronicPaymentQueue.ResultStatus,
                    MobilePhone = Encryption.GenericDecryptWithKey(DocumentHeaderElectronicPaymentQueue.MobilePhone),
                    inQueue = true
                });
                wucButtonElectronicPaymentNewReference.Visible = false;
            }
            // With no history and no queue, the button's visibility depends only on the company
            // configuration. It is turned on for one specific provider when the fields its
            // reference type needs are filled: MBKey for Online, or both Entity and SubEntity for
            // Offline.
            if (!list.Any())
            {
                // SingleOrDefault returns null when there is no configuration row and throws when
                // there is more than one.
                ElectronicPaymentsConfiguration electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault();
                if (electronicPaymentsConfiguration != null && electronicPaymentsConfiguration.Provider == eElectronicPaymentsProvider.IfThenPay.AsByte() && ((electronicPaymentsConfiguration.ReferenceType == eElectronicPaymentsReferenceType.Online.AsByte() && (electronicPaymentsConfiguration?.MBKey.HasContent() ?? false)) || (electronicPaymentsConfiguration.ReferenceType == eElectronicPaymentsReferenceType.Offline.AsByte() && (electronicPaymentsConfiguration?.Entity.HasContent() ?? false) && (electronicPaymentsConfiguration?.SubEntity.HasContent() ?? false))))
                {
                    wucButtonElectronicPaymentNewReference.Visible = true;
                }
            }
            // The placeholder shows exactly when there is nothing to list, whatever the button's
            // visibility.
            DIVElecronicPaymentNoInfo.Visible = !list.Any();
            bool even = true;
            // Shared row budget for both tables. The references table takes up to 13 rows, and the
            // phone-request table gets whatever remains.
            int num = 13;
            // Reference entries, either online or offline generated, newest first, so that Take
            // keeps the most recent ones.
            IOrderedEnumerable<cElectronicPayments> source = from ep in list
                where ep.Type == eElectronicPaymentType.GenerateReferenceOnline || ep.Type == eElectronicPaymentType.GenerateReferenceOffline
                orderby ep.StatusDateTime descending
                select ep;
            if (source.Any())
            {
                ClearRows(TABLEElecronicPaymentReferences);
                TABLEElecronicPaymentReferences.Visible = true;
                // Takes the newest num entries and re-sorts them ascending, so the table reads
                // oldest to newest while dropping the oldest overflow. The even flag alternates
                // the row style.
                foreach (cElectronicPayments item2 in from ep in source.Take(num)
                    orderby ep.StatusDateTime
                    select ep)
                {
                    AddElecronicPaymentInfo(TABLEElecronicPaymentReferences, item2, even);
                    even = !even;
                    num--;
                }
                // One further unit is subtracted after the loop. For example, 5 reference rows
                // leave 13 - 5 - 1 = 7 rows for the phone-request table, and 12 reference rows
                // leave 0, which hides that table.
                num--;
            }
            else
            {
                TABLEElecronicPaymentReferences.Visible = false;
            }
            even = true;
            IOrderedEnumerable<cElectronicPayments> source2 = from ep in list
                where ep.Type == eElectronicPaymentType.RequestMBWayPayment
                orderby ep.StatusDateTime descending
                select ep;
            // Holds RequestMBWayPayment entries. They are shown only if budget remains, and the
            // same newest-first Take and ascending re-sort as above is applied.
            if (num > 0 && source2.Any())
            {
                ClearRows(TABLEElecronicPaymentMBWay);
                TABLEElecronicPaymentMBWay.Visible = true;
                // Row styling restarts from even = true, so each table's alternation is
                // independent.
                foreach (cElectronicPayments item3 in from ep in source2.Take(num)
                    orderby ep.StatusDateTime
                    select ep)
                {
                    AddElecronicPaymentInfo(TABLEElecronicPaymentMBWay, item3, even);
                    even = !even;
                    num--;
                }
            }
            else
            {
                TABLEElecronicPaymentMBWay.Visible = false;
            }
        }

        /// <summary>
        /// Removes every row except index 0, so the header row survives each refill.
        /// </summary>
        private void ClearRows(HtmlTable table)
        {
            while (table.Rows.Count > 1)
            {
                table.Rows.RemoveAt(1);
            }
        }

        /// <summary>
        /// Appends one styled row describing a payment to the given table. The set of cells depends
        /// on the type: a phone request gets one identity cell, and a reference gets entity and
        /// reference cells plus an expiry cell.
        /// </summary>
        private void AddElecronicPaymentInfo(HtmlTable table, cElectronicPayments electronicPayment, bool even)
        {
            // The even flag passed by the caller selects the alternating row style.
            HtmlTableRow htmlTableRow = HTMLTools.CreateNewRow(even, false, "");
            List<string> list = new List<string>();
            // The status cell combines the raw result code with its localized text when a resource
            // exists, joined below by " - ". For example, a code with a translation yields "code -
            // text", and one without yields just "code".
            if (electronicPayment.ResultStatus.HasContent())
            {
                list.Add(electronicPayment.ResultStatus);
                string text = Resource.GetString(Web.BusinessFunctions.BFElectronicPayment.GetProcessingResultResource(electronicPayment.ResultStatus));
                if (text.HasContent())
                {
                    list.Add(text);
                }
            }
            else if (electronicPayment.inQueue)
            {
                // A queued payment that has no result yet shows the waiting text instead. A stored
                // entry with no status leaves the cell empty.
                list.Add(Resource.GetString("ElectronicPaymentProcessingResultWaiting"));
            }
            HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(electronicPayment.StatusDateTime.AsString()));
            HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(Resource.GetString($"ElectronicPaymentType{electronicPayment.Type}")));
            // Phone requests show the decrypted mobile number in a single cell, while references
            // show entity and formatted reference in two cells.
            if (electronicPayment.Type == eElectronicPaymentType.RequestMBWayPayment)
            {
                HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(electronicPayment.MobilePhone));
            }
            else
            {
                HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(electronicPayment.Entity));
                HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(electronicPayment.FormatedReference));
            }
            HTMLTools.AddCell(htmlTableRow, "", "right", new LiteralControl(electronicPayment.FormatedValue));
            // Only generated references have an expiry column, so rows in the references table
            // carry one more cell than rows in the phone-request table.
            if (electronicPayment.Type == eElectronicPaymentType.GenerateReferenceOnline || electronicPayment.Type == eElectronicPaymentType.GenerateReferenceOffline)
            {
                HTMLTools.AddCell(htmlTableRow, "", "center", getExpiringDate(electronicPayment.ExpiringDate, electronicPayment.ResultStatus));
            }
            HTMLTools.AddCell(htmlTableRow, "", "center", new LiteralControl(string.Join(" - ", list)));
            table.Rows.Add(htmlTableRow);
        }

        /// <summary>
        /// Builds the expiry label, styled as an error when the reference has lapsed unpaid and as
        /// info otherwise. A missing date yields an empty label.
        /// </summary>
        private Label getExpiringDate(DateTime? expiringDate, string resultStatus)
        {
            Label label = new Label();
            if (expiringDate.HasValue)
            {
                // The reference counts as valid until the end of its expiry day. The time is fixed
                // at 23:59:59 for the comparison, but the label shows 23:59.
                DateTime dateTime = new DateTime(expiringDate.Value.Year, expiringDate.Value.Month, expiringDate.Value.Day, 23, 59, 59);
                label.Text = dateTime.ToShortDateString() + " 23:59";
                // Example: an unpaid reference expiring on the 10th turns to error style once the
                // working date-time passes 23:59:59 on the 10th. A Paid result keeps info style
                // regardless of date.
                if (Web.BusinessFunctions.BFElectronicPayment.GetProcessingResultFromStatus(resultStatus) != Web.BusinessFunctions.BFElectronicPayment.eProcessingResult.Paid && dateTime < Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                {
                    label.CssClass = "cFormLabelError";
                }
                else
                {
                    label.CssClass = "cFormLabelInfo";
                }
            }
            else
            {
                label.Text = "";
            }
            return label;
        }

        protected void lbCVResultStatusInfo_Click(object sender, EventArgs e)
        {
            // Opens the event-log entry whose ID is stored in the hidden field as a dialog window.
            // The field must hold an integer string, or Convert.ToInt32 throws.
            Web.LanriVik.EventLogList.SelectEvent(Window, CurrentSession.Path.HTTP.Root, Convert.ToInt32(hfCVResultStatusEventLogID.Value), cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        protected void ddlReasonTypeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The free-text description row is shown only for the Other reason code, matching the
            // length check in ValidateCVContingencyReason.
            TRReasonTypeDescription.Visible = ddlReasonTypeCode.SelectedValue == eCVReasonTypeCode.Other.AsValuedString();
        }

        /// <summary>
        /// Confirmation gate for the form. When a closed document's transport authority section is
        /// visible and the user types a code where none is stored, a Yes/No prompt is shown first.
        /// Otherwise ConfirmForm runs directly.
        /// </summary>
        private void ValidateTAInformationBeforeConfirming()
        {
            if (DocumentHeader.IsClosed && TAInformationIsVisible)
            {
                string tADocCodeID = "";
                // Reads the stored record for this document, if any, so the check compares against
                // the database rather than the form.
                System.Linq.IQueryable<DocumentHeaderTAInformation> source = CompanyDatabase.DocumentHeaderTAInformations.Where((DocumentHeaderTAInformation dhtai) => dhtai.DocumentHeaderID == DocumentHeader.ID);
                if (source.Any())
                {
                    tADocCodeID = source.First().TADocCodeID;
                }
                // The prompt fires only when the stored code is empty and the textbox is filled.
                // Editing an existing code or leaving both blank skips it.
                if (string.IsNullOrEmpty(tADocCodeID) && !string.IsNullOrEmpty(txtTAInformationTADocCodeID.Text))
                {
                    // The Yes answer is wired to lbConfirmToUpdateTransportDocumentIdentification,
                    // whose click handler runs ConfirmForm.
                    MessageBox.Show(this, "DocumentIssueInfoConfirmUpdatingTransportDocumentIdentification", "", Resource.GetString("DocumentIssueInfoConfirmUpdatingTransportDocumentIdentification"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>
                    {
                        new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmToUpdateTransportDocumentIdentification)
                    });
                    // Returns without confirming, so ConfirmForm waits for the Yes click on a
                    // later postback.
                    return;
                }
            }
            ConfirmForm();
        }

        protected void lbConfirmToUpdateTransportDocumentIdentification_Click(object sender, EventArgs e)
        {
            ConfirmForm();
        }

        /// <summary>
        /// Validates the load and unload section of a closed, editable transport tab and returns
        /// the parsed values through out parameters. On failure it flags the matching validator,
        /// shows a warning, switches MultiView1 to view 6 and MultiView3 to the load (0) or unload
        /// (1) view, and returns false.
        /// </summary>
        private bool ValidateLoadAndUnloadInformation(out Country LoadCountry, out Country UnloadCountry, out DateTime? LoadDateTime, out DateTime? UnloadDateTime)
        {
            // Outputs start as null, so the non-editable path returns true with all four null.
            LoadCountry = null;
            UnloadCountry = null;
            LoadDateTime = null;
            UnloadDateTime = null;
            if (DocumentHeader.IsClosed && TransportTabIsVisible && TransportInformationIsEditable)
            {
                if (Global.IsValidDate(txtLoadDate.Text))
                {
                    LoadDateTime = Convert.ToDateTime(txtLoadDate.Text);
                    if (!string.IsNullOrEmpty(txtLoadTime.Text))
                    {
                        // The time is applied only when it splits into exactly two parts, hours
                        // and minutes. For example, "14:30" adds 14 h and 30 min, while "1430" is
                        // ignored and leaves midnight.
                        string[] array = txtLoadTime.Text.Split(':');
                        if (array.Length == 2)
                        {
                            LoadDateTime = LoadDateTime.Value.AddHours(Convert.ToInt32(array[0]));
                            LoadDateTime = LoadDateTime.Value.AddMinutes(Convert.ToInt32(array[1]));
                        }
                    }
                    // The load moment may not precede the document date. When the load day is
                    // earlier, the date validator is flagged; on the same day with an earlier
                    // time, the time validator is flagged instead.
                    if (DocumentHeader.DocumentDate > LoadDateTime.Value)
                    {
                        if (DocumentHeader.DocumentDate.Date > LoadDateTime.Value.Date)
                        {
                            cvLoadDateTime.IsValid = false;
                            txtLoadDate.Focus();
                        }
                        else
                        {
                            revLoadTime.IsValid = false;
                            txtLoadTime.Focus();
                        }
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueLoadDateTimeBeforeApplicationDateTime"));
                        MultiView1.ActiveViewIndex = 6;
                        MultiView3.ActiveViewIndex = 0;
                        return false;
                    }
                }
                // The load country is optional, but a code that is entered must match a Country
                // row after upper-casing.
                if (!string.IsNullOrEmpty(txtLoadCountryCode.Text))
                {
                    System.Linq.IQueryable<Country> source = CompanyDatabase.Countries.Where((Country c) => c.Code == txtLoadCountryCode.Text.ToUpper());
                    if (source.Any())
                    {
                        LoadCountry = source.First();
                    }
                    // Reached only when a code was typed and nothing matched.
                    if (LoadCountry == null)
                    {
                        cvLoadCountryCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseInvalidCountryCode"));
                        lblLoadCountryDesignation.Text = "";
                        MultiView1.ActiveViewIndex = 6;
                        MultiView3.ActiveViewIndex = 0;
                        txtLoadCountryCode.Focus();
                        return false;
                    }
                }
                // An empty unload code skips the lookup, leaving UnloadCountry null, which the
                // following check rejects. The unload country is therefore mandatory.
                if (!string.IsNullOrEmpty(txtUnloadCountryCode.Text))
                {
                    System.Linq.IQueryable<Country> source2 = CompanyDatabase.Countries.Where((Country c) => c.Code == txtUnloadCountryCode.Text.ToUpper());
                    if (source2.Any())
                    {
                        UnloadCountry = source2.First();
                    }
                }
                // SaveTransportInformation reads UnloadCountry.ID on the same closed, visible,
                // editable path, so it depends on this check having passed.
                if (UnloadCountry == null)
                {
                    cvUnloadCountryCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseInvalidCountryCode"));
                    lblUnloadCountryDesignation.Text = "";
                    MultiView1.ActiveViewIndex = 6;
                    MultiView3.ActiveViewIndex = 1;
                    txtUnloadCountryCode.Focus();
                    return false;
                }
                // Applies only where the certification country uses SAF-T and the document type
                // has a SAF-T code.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !string.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode))
                {
                    CertificationTools.cSAFTDocument sAFTDocumentFromCode = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);
                    // For a transport-document group shipping to a Portuguese unload country, the
                    // unload zip code must be four digits, a dash and three digits, for example
                    // "1000-001".
                    if (sAFTDocumentFromCode != null && CertificationTools.GetCertificationCountry(UnloadCountry.Code) == CertificationTools.eCertificationCountry.Portugal && sAFTDocumentFromCode.Group == eDocumentTypeSAFTGroup.TransportDocument && !new System.Text.RegularExpressions.Regex("^([0-9]{4}-[0-9]{3})$").IsMatch(txtUnloadZipCode.Text))
                    {
                        cvUnloadZipCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidUnloadZipCodeSAFTPTFormat"));
                        MultiView1.ActiveViewIndex = 6;
                        MultiView3.ActiveViewIndex = 1;
                        txtUnloadZipCode.Focus();
                        return false;
                    }
                }
                if (Global.IsValidDate(txtUnloadDate.Text))
                {
                    UnloadDateTime = Convert.ToDateTime(txtUnloadDate.Text);
                    if (!string.IsNullOrEmpty(txtUnloadTime.Text))
                    {
                        string[] array2 = txtUnloadTime.Text.Split(':');
                        if (array2.Length == 2)
                        {
                            UnloadDateTime = UnloadDateTime.Value.AddHours(Convert.ToInt32(array2[0]));
                            UnloadDateTime = UnloadDateTime.Value.AddMinutes(Convert.ToInt32(array2[1]));
                        }
                    }
                    // The unload moment must be strictly after the load moment, so equal times
                    // fail. For example, loading and unloading both at 10:00 on the same day flags
                    // the time validator, while an earlier unload day flags the date validator.
                    if (UnloadDateTime.HasValue && LoadDateTime.HasValue && UnloadDateTime.Value <= LoadDateTime.Value)
                    {
                        if (UnloadDateTime.Value.Date < LoadDateTime.Value.Date)
                        {
                            cvUnloadDate.IsValid = false;
                            txtUnloadDate.Focus();
                        }
                        else
                        {
                            revUnloadTime.IsValid = false;
                            txtUnloadTime.Focus();
                        }
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueUnLoadDateTimeBeforeLoadDateTime"));
                        MultiView1.ActiveViewIndex = 6;
                        MultiView3.ActiveViewIndex = 1;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the validated transport fields and any first-time transport authority code to the
        /// closed document, then submits. It expects the values produced by a successful
        /// ValidateLoadAndUnloadInformation call.
        /// </summary>
        private void SaveTransportInformation(Country LoadCountry, Country UnloadCountry, DateTime? LoadDateTime, DateTime? UnloadDateTime)
        {
            if (DocumentHeader.IsClosed)
            {
                // DocumentHeader is replaced with a fresh query result from CompanyDatabase before
                // any fields are assigned, so the assignments below apply to the row that
                // SubmitChanges persists.
                DocumentHeader = CompanyDatabase.DocumentHeaders.Where((DocumentHeader dh) => dh.ID == DocumentHeader.ID).First();
                if (TransportTabIsVisible)
                {
                    if (TransportInformationIsEditable)
                    {
                        DocumentHeader.LoadDateTime = LoadDateTime;
                        DocumentHeader.LoadVehicleLicensePlate = txtLoadVehicleLicensePlate.Text;
                        DocumentHeader.LoadAddress = txtLoadAddress.Text;
                        DocumentHeader.LoadLocation = txtLoadLocation.Text;
                        DocumentHeader.LoadZipCode = txtLoadZipCode.Text;
                        if (LoadCountry != null)
                        {
                            DocumentHeader.LoadCountryID = LoadCountry.ID;
                        }
                        else
                        {
                            DocumentHeader.LoadCountryID = null;
                        }
                        DocumentHeader.UnloadDateTime = UnloadDateTime;
                        // The value "0" in the address drop-down means no saved address is
                        // selected, so the stored designation is cleared to null instead of taking
                        // the item text.
                        if (ddlUnloadEntityAddress.SelectedValue != "0")
                        {
                            DocumentHeader.UnloadAddressDesignation = ddlUnloadEntityAddress.SelectedItem.Text;
                        }
                        else
                        {
                            DocumentHeader.UnloadAddressDesignation = null;
                        }
                        DocumentHeader.UnloadAddress = txtUnloadAddress.Text;
                        DocumentHeader.UnloadZipCode = txtUnloadZipCode.Text;
                        DocumentHeader.UnloadLocation = txtUnloadLocation.Text;
                        // UnloadCountry is dereferenced without a null check, so validation must
                        // have succeeded on this path.
                        DocumentHeader.UnloadCountryID = UnloadCountry.ID;
                    }
                    // This block mirrors the check in ValidateTAInformationBeforeConfirming. It
                    // writes the code only when none is stored and one was typed, so an existing
                    // code is never overwritten.
                    if (TAInformationIsVisible)
                    {
                        string tADocCodeID = "";
                        // Reset before the lookup so that a stale record from an earlier request
                        // cannot be reused.
                        DocumentHeaderTAInformation = null;
                        System.Linq.IQueryable<DocumentHeaderTAInformation> source = CompanyDatabase.DocumentHeaderTAInformations.Where((DocumentHeaderTAInformation dhtai) => dhtai.DocumentHeaderID == DocumentHeader.ID);
                        if (source.Any())
                        {
                            DocumentHeaderTAInformation = source.First();
                            tADocCodeID = DocumentHeaderTAInformation.TADocCodeID;
                        }
                        // When no record exists yet, one is created for this document and queued
                        // for insert before the code is set.
                        if (string.IsNullOrEmpty(tADocCodeID) && !string.IsNullOrEmpty(txtTAInformationTADocCodeID.Text))
                        {
                            if (DocumentHeaderTAInformation == null)
                            {
                                DocumentHeaderTAInformation = new DocumentHeaderTAInformation
                                {
                                    DocumentHeaderID = DocumentHeader.ID
                                };
                                CompanyDatabase.DocumentHeaderTAInformations.InsertOnSubmit(DocumentHeaderTAInformation);
                            }
                            DocumentHeaderTAInformation.TADocCodeID = txtTAInformationTADocCodeID.Text;
                            // Marks the code as entered by hand rather than obtained through the
                            // system.
                            DocumentHeaderTAInformation.TADocCodeIsManual = true;
                        }
                    }
                }
                // Persists the header changes and any inserted or updated record in one submit.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Requires a description of at least 10 characters when the Other reason is chosen. On
        /// failure it focuses the textbox, switches MultiView1 to view 7 and flags the
        /// required-field validator.
        /// </summary>
        private bool ValidateCVContingencyReason()
        {
            if (ddlReasonTypeCode.SelectedValue == eCVReasonTypeCode.Other.AsValuedString() && txtReasonTypeDescription.Text.Length < 10)
            {
                txtReasonTypeDescription.Focus();
                MultiView1.ActiveViewIndex = 7;
                rfvReasonTypeDescription.IsValid = false;
                return false;
            }
            return true;
        }
    }
}
