/*
 * Validates and records one payment entered on the point-of-sale payment panel, and closes the
 * sale once the recorded payments cover the document total. The client sends a JSONPayment. The
 * outcome goes back by setting jsonpayment.retvalue1 (and sometimes retvalue2) and serializing the
 * object into txtPaymentOperationValues, which the page reads. Cash machines, card terminals and
 * electronic payments take two passes: the first starts the device and returns an "Ask…" code, and
 * the second, sent back with that code, skips the device and records the payment. Pending payments
 * live in listDocumentHeaderPayment and session storage. When they cover the total, they are
 * written to CompanyDatabase, the document is split or closed, sent to the PMS, printed, and the
 * panel resets.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Linq;
using DorneTia;
using static Web.ResourceTools;
using Web.BusinessFunctions;
using static Web.WebUIBaseDefinitions;
using static Web.InternalReports;
using System.Text;
using System.Collections.Generic;
using System.IO;
using ValleBex;
using System.Web.UI.WebControls;
using DevExpress.Web;
using static Web.CertificationTools;
using System.Threading;
using static Web.InternalReports.cContentToBeProcessedByClient;

namespace Web.MTransactions
{
    public partial class POS : WebUIBasePage
    {
        /// <summary>
        /// Returns true only from the final lines: either no payment text was sent, or a payment
        /// was recorded but the document is still not fully paid, so the panel stays open showing
        /// the remainder. Every rejection, every device hand-off and a completed close return
        /// false. A failure inside the closing block is caught and also returns false, but
        /// exceptions raised before that block, such as a failed First() or Single() lookup, leave
        /// the method.
        /// </summary>
        private bool PaymentValue(JSONPayment jsonpayment, decimal doctotal)
        {

            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
            // Every early exit that should reach the browser serializes jsonpayment with this
            // object into txtPaymentOperationValues, so the client learns which state code
            // (NotValid, AskCPMS, PMSNotValid, NoCredit, PartialPayed and so on) the server ended
            // in.
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();

            // Starts at the full document total. It is reduced only near the end, by the sum of
            // every payment in the list including the new one, and that remainder is what the
            // final labels and pole display show.
            decimal totaltopay = doctotal;
            // The amount that becomes the new payment's PaymentValue. It starts from the client's
            // text but can later be replaced by the tip recalculation or by the unused balance of
            // a credit document.
            decimal paymentEntered = 0;
            // Reused as a running sum of PaymentValueInDocumentCurrency several times: here for
            // the opening label, again from zero after the entered text is parsed, in the
            // no-exchange check, and finally after the new payment is added.
            decimal paymentValue = 0;

            // Taken once for the whole call. The same working date is passed to the PMS date
            // validation and later to SendDocumentToPMS, so both agree even if the clock crosses a
            // day boundary during the call.
            DateTime workingdate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            List<int> selectedDocumentdetailIds = null;
            // The service zone's PMS interface takes priority over the general configuration's.
            // The result is the PMS used for walk-by postings and compared with pms.ID in the
            // folio checks further down.
            int? defaultpmsid = ((CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID != null) ? CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID : generalConfiguration.PMSInterfaceID);
            // With no PMS interfaces counted, the default is dropped so that none of the PMS
            // branches below can select one.
            if (iPmsCount == 0)
            {
                defaultpmsid = null;
            }

            // The saved line selection is honoured only in food-and-beverage mode. A non-null list
            // later decides whether the paid lines are split off into a separate document instead
            // of closing the whole one.
            if (HttpContext.Current.Session[SESSION_POS_LASTSELECTIONIDS] != null && bFoodAndBeverageMode)
            {
                selectedDocumentdetailIds = (List<int>)HttpContext.Current.Session[SESSION_POS_LASTSELECTIONIDS];
            }

            // Sums what is already paid, so the "to pay" label can be refreshed before any
            // validation runs.
            foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
            {
                paymentValue += payment.PaymentValueInDocumentCurrency;
            }

            // For example, a total of 100 with earlier payments of 30 and 20 shows 50 still to
            // pay, even if this call then rejects the new amount.
            lblPanelPaymentToPayValue.Text = Global.GetFormatedValue(doctotal - paymentValue, localCurrency.DocumentDecimals, true);
            UpdateLCDPanel(lblPanelPaymentToPayValue.Text);

            // A document that is already closed cannot take more payments. This uses the critical
            // message variant and does not touch jsonpayment.
            if (DocumentHeader.IsClosed)
            {
                ShowReturnCriticalMessage(Resource.GetString("POSAttention"), Resource.GetString("POSWasNotPossibleFinishPayment"));

                return false;
            }

            // A second guard against over-collecting. It sums PaymentValue, not the
            // document-currency value, and refuses when earlier payments already reach the total.
            // A zero total is exempt, so zero-value documents can still be closed with a zero
            // payment.
            if (listDocumentHeaderPayment.Count() > 0)
            {
                decimal totalPayed = 0;

                foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                {
                    totalPayed += payment.PaymentValue;
                }

                if (totalPayed >= doctotal && doctotal != 0)
                {
                    ShowReturnCriticalMessage(Resource.GetString("POSAttention"), Resource.GetString("POSWasNotPossibleFinishPayment"));

                    return false;
                }
            }

            // With empty payment text, all validation and recording is skipped. The method falls
            // through to the label refresh at the end and returns true, with totaltopay still
            // equal to doctotal and paymentEntered zero.
            if (jsonpayment.payment != "")
            {
                paymentEntered = WebUIBaseDefinitions.ConvertToDecimal(jsonpayment.payment);

                // Reset here so the credit-document branch below can sum the existing payments
                // from zero.
                paymentValue = 0;

                // A zero amount on a document with a positive total is refused without any message
                // or change to jsonpayment.
                if (paymentEntered == 0 && DocumentHeader.Total > 0)
                {
                    return false;
                }

                // A non-positive amount is accepted only when it equals the full total. For a
                // document totalling -25, entering -25 passes, but -10 or 0 against that total
                // fails; positive amounts always pass this check.
                if (paymentEntered != totaltopay && paymentEntered <= 0)
                {
                    return false;
                }

                BFPaymentType bfPaymentType = new BFPaymentType(CompanyDatabase);

                PaymentType paymentType = null;

                // When the configuration has no default payment type, the literal ID 1 is used.
                int defaultpaymenttypeid = generalConfiguration.DefaultPaymentTypeID ?? 1;

                // An empty or "0" payment type means the default. Any other text goes through
                // Convert.ToUInt16, so text that is not a whole number from 0 to 65535 throws out
                // of this method.
                int paymenttypeid = jsonpayment.paymenttype == "" || jsonpayment.paymenttype == "0" ? defaultpaymenttypeid : Convert.ToUInt16(jsonpayment.paymenttype);

                // The type returned here is used without a null check, so the ID must exist.
                paymentType = bfPaymentType.GetPaymentTypeInfo(paymenttypeid);

                // Payment types returned by GetNotAvailablePaymentTypes are refused at this
                // terminal before any device or PMS work starts.
                if (GetNotAvailablePaymentTypes().Where(a => a.ID == paymentType.ID).Any())
                {
                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSPaymentTypeNotAvailable"));

                    // The usual rejection pattern: mark the attempt NotValid, push the serialized
                    // object to the hidden field so the client resets its input, then return
                    // false.
                    jsonpayment.retvalue1 = "NotValid";

                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                    return false;
                }

                // When the transfer type is 1, the payment needs an entity on the document, and it
                // must be the only payment, for exactly the amount to pay. For example, entering
                // 40 of a 100 total, or adding it after an earlier cash payment, is refused.
                if (paymentType.CurrentAccountTransferType == 1)
                {
                    // Each failed condition appends its own line to this header text. The
                    // comparison below detects a failure by checking whether anything was appended
                    // after the header.
                    string message = Resource.GetFormatedString("POSCurrentAccountPaymentNotPossible") + "<br />";

                    if (DocumentHeader.EntityID == null || DocumentHeader.EntityID <= 0)
                    {
                        message += Resource.GetFormatedString("POSCurrentAccountPaymentNeedEntityWithFile") + "<br />";
                    }

                    if (listDocumentHeaderPayment.Count > 0 || paymentEntered != totaltopay)
                    {
                        message += Resource.GetFormatedString("POSCurrentAccountPaymentPayOnlyOnePayment") + "<br />";
                    }

                    if (message != Resource.GetFormatedString("POSCurrentAccountPaymentNotPossible") + "<br />")
                    {
                        ShowReturnMessage(Resource.GetString("POSAttention"), message);

                        jsonpayment.retvalue1 = "NotValid";

                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                        return false;
                    }
                }

                // Payments are always in the document's currency. This currency is also the source
                // for the local-currency conversion and for the change conversion at close.
                Currency paymentCurrency = bfCurrency.GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
                // Local-currency value of the new payment. The payment-type limit, the
                // forced-document rule and the cash-machine and card amounts are all compared in
                // this unit.
                decimal paymentValueInLocalCurrency = paymentEntered;

                // Converted only when the document currency is not the local one, using sale
                // prices and document rounding.
                if (paymentCurrency.ID != localCurrency.ID)
                {
                    paymentValueInLocalCurrency = bfCalculation.ConvertCurrency(paymentCurrency, paymentEntered, localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale);
                }


                // A payment type that forces a closing document type may only settle the whole
                // document in one payment. For example, with a total of 50, entering 50 with no
                // earlier payments passes, but 30, or any amount after an earlier payment, is
                // refused.
                if (listDocumentHeaderPayment.Count() > 0 || doctotal > paymentValueInLocalCurrency) // Multipayment or single payment and not all payed
                {
                    if (paymentType.ForceDocumentTypeID != null)
                    {
                        if (listDocumentHeaderPayment.Count() > 0 || doctotal > paymentValueInLocalCurrency) // Multipayment or single payment and not all payed
                        {
                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetFormatedString("POSPaymentForcedDocumentOnlyByTotalLimitation"));

                            jsonpayment.retvalue1 = "NotValid";

                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                            return false;
                        }
                    }
                }

                // Stays null unless the payment type forces a different closing type. Later checks
                // use it in place of the document's own type for entity validation, the tip rule,
                // PMS eligibility and the debit test.
                DocumentType closingdocumenttype = null;

                if (paymentType.ForceDocumentTypeID != null)
                {
                    // First() throws if no document type has the forced ID, so the null test on
                    // the next line never sees a missing type.
                    closingdocumenttype = CompanyDatabase.DocumentTypes.Where(fd => fd.ID == paymentType.ForceDocumentTypeID).First();

                    // When the closing type is forced, the document is reassigned to the user now
                    // paying, and this is saved at once, before any later rejection.
                    if (closingdocumenttype != null && DocumentHeader.UserAccountID != CurrentSession.UserAccount.ID)
                    {
                        DocumentHeader.UserAccountID = CurrentSession.UserAccount.ID;

                        CompanyDatabase.SubmitChanges();
                    }
                }

                // Companies certified for Cape Verde need at least one Cape Verde configuration
                // row before any payment can be taken.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && !CompanyDatabase.CapeVerdeConfigurations.Any())
                {
                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("CapeVerdeDNREConfigurationIsRequired"));

                    jsonpayment.retvalue1 = "NotValid";

                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                    return false;
                }

                // Entity data is checked against the fiscal code of the forced closing type, or
                // the document's own type if none is forced. The local-currency flag and total are
                // passed too. The country lookup uses Single(), which throws unless exactly one
                // country matches the entity's country ID.
                if (CertificationTools.ValidateEntity(CurrentSession.CompanyCertificationCountry, (closingdocumenttype != null) ? (eDocumentTypeCVCode)closingdocumenttype.CVCode.GetValueOrDefault() : (eDocumentTypeCVCode)DocumentHeader.DocumentType.CVCode.GetValueOrDefault(), (DocumentHeader.DocumentCurrencyID == generalConfiguration.LocalCurrencyID), DocumentHeader.Total, DocumentHeader.EntityName, DocumentHeader.EntityTaxPayerID, DocumentHeader.EntityAddress, DocumentHeader.EntityPhone, DocumentHeader.EntityMobilePhone, "", "", "", CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).Single().Code) != eEntityValidationResult.AllOk)
                {
                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("CapeVerdeEntityInformationIsRequired"));
                    return false;
                }

                // Runs only when electronic document communication is valid for this installation
                // and company database.
                if (EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase))
                {
                    // Applies only when a closing type is forced and the entity has an electronic
                    // documents type other than None.
                    if (paymentType.ForceDocumentTypeID != null && DocumentHeader.Entity != null && (DocumentHeader.Entity.ElectronicDocumentsType != null && (DocumentHeader.Entity.ElectronicDocumentsType ?? 0) != eEntityElectronicDocumentsType.None.AsByte()))
                    {
                        // The forced document type must have a valid serial for the working date
                        // and the entity's electronic document type. Otherwise the message names
                        // both the entity and the document type so the user knows which serial to
                        // set up.
                        if (!(isValidDocumentTypeSerial((int)paymentType.ForceDocumentTypeID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), (eEntityElectronicDocumentsType) DocumentHeader.Entity.ElectronicDocumentsType.Value)))
                        {
                            DocumentType type = CompanyDatabase.DocumentTypes.Where(d => d.ID == paymentType.ForceDocumentTypeID).First();

                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetFormatedString("POSEntityWithElectronicDocumentButInvalideDocumentSerial", DocumentHeader.Entity.Code, DocumentHeader.Entity.Name, type.Code, type.Designation));

                            jsonpayment.retvalue1 = "NotValid";

                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                            return false;
                        }

                    }
                }

                // A limit of zero or below means unlimited. With a limit of 200, a payment worth
                // 250 in local currency is refused and 200 is accepted.
                if (paymentType.Limit > 0 && paymentType.Limit < paymentValueInLocalCurrency)
                {
                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetFormatedString("POSPaymentTypeLimitAchieve") + "<br />");

                    jsonpayment.retvalue1 = "NotValid";

                    return false;
                }

                //Verifies if tip should be applied on partial payment
                if (DocumentHeader.DocumentType.POSUseTip && closingdocumenttype != null)
                {
                    // If the current type adds a tip but the forced closing type does not, the tip
                    // is removed and the totals are recalculated. doctotal becomes the new amount
                    // to pay, and a type without change is set to pay exactly that, so the later
                    // no-exchange check compares against the tip-free total.
                    if (!closingdocumenttype.POSUseTip)
                    {
                        ResetTip();
                        RecalculateDocumentValues(new DocumentDetail[] { });
                        doctotal = GetTotalToPay();

                        if (!paymentType.AllowExchange)
                        {
                            paymentEntered = doctotal;
                        }
                    }
                }

                // Cash-machine handling applies only when the terminal has a cash machine model
                // and this payment type is routed to it.
                if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType != (byte)eCashPaymentManagementSystemModelType.None)
                {
                    if (paymentType.PaymentPeripheralType == (byte)ePaymentPeripheralType.CashPaymentManagementSystem)
                    {
                        // Sum of earlier payments. It decides how much the machine must take and
                        // whether this payment finishes the document.
                        decimal richedvalue = 0;

                        decimal tmptotaltopay = paymentValueInLocalCurrency;

                        foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                        {
                            richedvalue += payment.PaymentValueInDocumentCurrency;
                        }

                        // The machine is asked only for what is missing. With a total of 100, 60
                        // already paid and 50 entered, it is asked for 40.
                        if (richedvalue + paymentValueInLocalCurrency > doctotal)
                        {
                            tmptotaltopay = doctotal - richedvalue;
                        }

                        // First pass: start the machine and return. When the client comes back
                        // with retvalue1 starting "AskCPMS", this block is skipped and the payment
                        // is recorded below.
                        if (!jsonpayment.retvalue1.StartsWith("AskCPMS"))
                        {
                            if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType == (int)eCashPaymentManagementSystemModelType.CashlogyPOS1500)
                            {
                                // With the connector-screens option off, the server drives the
                                // machine directly. It first checks the device error state and
                                // refuses with the machine's own message if that check fails.
                                if (!CurrentSession.TerminalConfiguration.CashPaymentManagementSystemCashlogyConnectorScreens)
                                {
                                    CashPaymentManagementSystem cpms = new CashPaymentManagementSystem(this, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount);

                                    CashPaymentManagementSystem.OperationResult LresultE = cpms.CheckError();

                                    if (LresultE == CashPaymentManagementSystem.OperationResult.OK)
                                    {
                                        // On a credit document the machine pays money out instead
                                        // of collecting it, and it is only allowed for the full
                                        // document amount.
                                        if (DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Credit)
                                        {
                                            if (doctotal == paymentValueInLocalCurrency)
                                            {
                                                // Pays out paymentEntered synchronously. On success,
                                                // control falls through this block and the payment
                                                // is recorded in the same call without a second
                                                // pass.
                                                LresultE = cpms.Cashlogy_Credit(paymentEntered);

                                                if (LresultE != CashPaymentManagementSystem.OperationResult.OK)
                                                {
                                                    // The failure is shown to the user and logged twice,
                                                    // once with the device exception if any, and once
                                                    // with the command history joined by commas.
                                                    ShowReturnMessage(Resource.GetString("POSAttention"), cpms.GetErrorMessage(LresultE));

                                                    jsonpayment.retvalue1 = "NotValid";

                                                    if (cpms.LastException != null)
                                                    {
                                                        this.LogTools.Add(LogTools.eType.Warning, cpms.LastException.Message, Global.GetFormatedException(cpms.LastException), null);
                                                    }

                                                    this.LogTools.Add(LogTools.eType.Warning, cpms.GetErrorMessage(LresultE), cpms.listCommandHistory.Aggregate((a, b) => a + ", " + b), null);

                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSCPMSOnlyCreditDocumentTotal"));
                                                jsonpayment.retvalue1 = "NotValid";

                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            // The machine collection runs on a separate thread
                                            // with the capped amount, and this request returns
                                            // immediately. AskCPMSF tells the client this payment
                                            // completes the total (110 against 100 in the earlier
                                            // example), while AskCPMS means more payments will
                                            // follow.
                                            Global.CallMethodInANewThread(() => GetCPMSValue(jsonpayment, doctotal, tmptotaltopay));

                                            if ((richedvalue + paymentValueInLocalCurrency) >= doctotal)
                                            {
                                                jsonpayment.retvalue1 = "AskCPMSF";
                                            }
                                            else
                                            {
                                                jsonpayment.retvalue1 = "AskCPMS";

                                            }

                                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // The device error check failed: the exception and command
                                        // history are logged before the user sees the machine's
                                        // error text.
                                        if (cpms.LastException != null)
                                        {
                                            this.LogTools.Add(LogTools.eType.Warning, cpms.LastException.Message, Global.GetFormatedException(cpms.LastException), null);
                                        }
                                        this.LogTools.Add(LogTools.eType.Warning, cpms.GetErrorMessage(LresultE), cpms.listCommandHistory.Aggregate((a, b) => a + ", " + b), null);

                                        ShowReturnMessage(Resource.GetString("POSAttention"), cpms.GetErrorMessage(LresultE) + "<br />");

                                        jsonpayment.retvalue1 = "NotValid";

                                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                        return false;
                                    }
                                }
                                else // connector
                                {
                                    // Connector mode: credit pay-outs use the connector call
                                    // synchronously, and collections use the same background
                                    // hand-off and AskCPMS or AskCPMSF codes as the direct mode.
                                    if (DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Credit)
                                    {
                                        if (doctotal == paymentValueInLocalCurrency)
                                        {
                                            CashPaymentManagementSystem cpms = new CashPaymentManagementSystem(this, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount);

                                            CashPaymentManagementSystem.OperationResult LresultC = cpms.Cashlogy_ConnectorCredit(paymentEntered);

                                            if (LresultC != CashPaymentManagementSystem.OperationResult.OK)
                                            {
                                                ShowReturnMessage(Resource.GetString("POSAttention"), cpms.GetErrorMessage(LresultC));

                                                jsonpayment.retvalue1 = "NotValid";

                                                if (cpms.LastException != null)
                                                {
                                                    this.LogTools.Add(LogTools.eType.Warning, cpms.LastException.Message, Global.GetFormatedException(cpms.LastException), null);
                                                }

                                                this.LogTools.Add(LogTools.eType.Warning, cpms.GetErrorMessage(LresultC), cpms.listCommandHistory.Aggregate((a, b) => a + ", " + b), null);

                                                return false;
                                            }

                                        }
                                        else
                                        {
                                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSCPMSOnlyCreditDocumentTotal"));
                                            jsonpayment.retvalue1 = "NotValid";

                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        Global.CallMethodInANewThread(() => GetCPMSValue(jsonpayment, doctotal, tmptotaltopay));
                                        if ((richedvalue + paymentValueInLocalCurrency) >= doctotal)
                                        {
                                            jsonpayment.retvalue1 = "AskCPMSF";
                                        }
                                        else
                                        {
                                            jsonpayment.retvalue1 = "AskCPMS";
                                        }

                                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                        return false;

                                    }
                                }

                            }
                            else
                                if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType == (int)eCashPaymentManagementSystemModelType.VNE)
                            {
                                // For this model, a credit document also goes through the
                                // background call, with the amount negated. A full credit of 40 is
                                // passed as -40, and the client still receives AskCPMS or
                                // AskCPMSF.
                                if (DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Credit)
                                {
                                    if (doctotal == paymentValueInLocalCurrency)
                                    {
                                        Global.CallMethodInANewThread(() => GetCPMSValue(jsonpayment, doctotal, -tmptotaltopay));

                                        if ((richedvalue + paymentValueInLocalCurrency) >= doctotal)
                                        {
                                            jsonpayment.retvalue1 = "AskCPMSF";
                                        }
                                        else
                                        {
                                            jsonpayment.retvalue1 = "AskCPMS";
                                        }

                                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                        return false;
                                    }
                                    else
                                    {
                                        ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSCPMSOnlyCreditDocumentTotal"));
                                        jsonpayment.retvalue1 = "NotValid";

                                        return false;
                                    }
                                }
                                else
                                {
                                    // Debit documents on this model follow the same background
                                    // collection and return codes as the other model.
                                    Global.CallMethodInANewThread(() => GetCPMSValue(jsonpayment, doctotal, tmptotaltopay));

                                    if ((richedvalue + paymentValueInLocalCurrency) >= doctotal)
                                    {
                                        jsonpayment.retvalue1 = "AskCPMSF";
                                    }
                                    else
                                    {
                                        jsonpayment.retvalue1 = "AskCPMS";
                                    }

                                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                    return false;

                                }
                            }
                        }

                        // Second pass after the machine finished: the Ask code is cleared and
                        // written back, and processing continues to record the payment.
                        jsonpayment.retvalue1 = "";
                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                    }
                }

                // Card-terminal handling applies only when the terminal has a card terminal model
                // and the payment type is routed to it.
                if (CurrentSession.TerminalConfiguration.CardPaymentTerminalModelType != (byte)eCardPaymentTerminalType.None)
                {
                    if (paymentType.PaymentPeripheralType == (byte)ePaymentPeripheralType.CardPaymentTerminal)
                    {
                        decimal richedvalue = 0;

                        decimal tmptotaltopay = paymentValueInLocalCurrency;

                        foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                        {
                            richedvalue += payment.PaymentValueInDocumentCurrency;
                        }

                        // Same cap as for the cash machine. A card cannot give change, though, so
                        // any overpayment is refused by one of the next two checks.
                        if ((richedvalue + paymentValueInLocalCurrency) > doctotal)
                        {
                            tmptotaltopay = doctotal - richedvalue;
                        }

                        // Reached when nothing is left to charge. For example, with a total of 100
                        // already fully paid, any amount gives a cap of 0 and is refused.
                        if (tmptotaltopay <= 0)
                        {
                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSCPTCantPay0"));

                            jsonpayment.retvalue1 = "NotValid";

                            return false;

                        }

                        // For example, with a total of 100, 60 paid and 50 entered, the cap is 40,
                        // but 110 exceeds the total, so the payment is refused as needing change.
                        // Past this point, the amount charged always equals
                        // paymentValueInLocalCurrency.
                        if ((richedvalue + paymentValueInLocalCurrency) > doctotal)
                        {
                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSPaymentTypeDoesntAllowExchange"));

                            jsonpayment.retvalue1 = "NotValid";

                            return false;
                        }

                        // First pass: send the debit to the terminal and return. The client
                        // resends with retvalue1 starting "AskCPT" once the terminal finishes.
                        if (!jsonpayment.retvalue1.StartsWith("AskCPT"))
                        {
                            // Card terminals are used only to collect money, so credit documents
                            // are refused here.
                            if (DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Credit)
                            {
                                ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSCPTCantCredit"));

                                jsonpayment.retvalue1 = "NotValid";

                                return false;
                            }
                            else
                            {
                                // The terminal is asked to debit the amount while the method
                                // returns to the client straight away. The result code that
                                // follows depends only on the configured model.
                                new CardPaymentTerminal(this, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, eCardPaymentTerminalType.None).Debit(tmptotaltopay);

                                // One terminal model is answered with AskCPT1 and every other
                                // model with AskCPT2, so the client can run the matching waiting
                                // flow.
                                if (CurrentSession.TerminalConfiguration.CardPaymentTerminalModelType == (int)eCardPaymentTerminalType.GAP)
                                {
                                    jsonpayment.retvalue1 = "AskCPT1";
                                }
                                else
                                {
                                    jsonpayment.retvalue1 = "AskCPT2";
                                }
                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                return false;
                            }
                        }

                        // Second pass after the terminal finished: the code is cleared and the
                        // payment is recorded below.
                        jsonpayment.retvalue1 = "";
                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                    }
                }

                // Only one electronic payment type is handled here. Any other value skips this
                // block and is recorded like a plain payment.
                if (paymentType.ElectronicPaymentType != null)
                {
                    if ((paymentType.ElectronicPaymentType ?? 0) == (int)ePaymentTypeElectronicPaymentType.MBWay)
                    {
                        if (!jsonpayment.retvalue1.StartsWith("AskEP"))
                        {
                            // This electronic payment needs the customer's phone number from the
                            // client. Without it, nothing is started.
                            if (jsonpayment.ph == "")
                            {
                                ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSElectonicPaymentMandatoryPhone") + "<br />");

                                jsonpayment.retvalue1 = "NotValid";

                                return false;

                            }

                            // The AskEP state is serialized before the worker thread starts, so
                            // the client already shows the waiting state whatever the thread does
                            // next.
                            jsonpayment.retvalue1 = "AskEP";
                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                            // POSElectronicaPayment runs on a new thread that copies the request's
                            // culture and UI culture, so text and number formatting done there
                            // match the current user instead of the thread default.
                            new Thread(() => POSElectronicaPayment(this, jsonpayment))
                            {
                                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                            }.Start();

                            return false;
                        }
                        // Second pass: the electronic payment has completed, so the code is
                        // cleared and recording continues.
                        jsonpayment.retvalue1 = "";
                    }
                }


                // These PMS values outlive the validation block. pms, folio, pmsversion and
                // limitType are used again after the document is closed to send it to the PMS and
                // report credit-limit warnings.
                BFPMS bfpms = null;
                PMSInterface pms = null;
                string folio = null;
                BFPMS.cGuest guestinformation = null;
                BFPMS.eLimitationType? limitType = null;
                Dictionary<int, Version> pmsversions = null;
                Version pmsversion = null;

                // PMS handling runs only when interfaces exist and the effective document type can
                // use a PMS. If a closing type is forced, that type decides; otherwise the
                // document's own type does.
                if (iPmsCount > 0 && ((closingdocumenttype == null && DocumentHeader.DocumentType.CanUsePMS) || (closingdocumenttype != null && closingdocumenttype.CanUsePMS)))
                {
                    bfpms = new BFPMS(CompanyDatabase);

                    // A payment type that charges a PMS account uses the folio already stored on
                    // the document. It turns off change on the in-memory payment type, so the
                    // no-exchange check further down applies to the charge.
                    if (paymentType.CurrentAccountTransferType == (byte)ePaymentTypeCurrentAccountTransferType.PMS && paymentType.PMSInterfaceID != null)
                    {
                        folio = DocumentHeader.FolioNumber;
                        pms = CompanyDatabase.PMSInterfaces.Where(p => p.ID == paymentType.PMSInterfaceID).First();
                        paymentType.AllowExchange = false;
                    }
                    else
                    {
                        // Any other payment type drops an existing folio and uses the default PMS,
                        // if there is one, for a possible walk-by posting.
                        if (defaultpmsid != null)
                        {
                            DocumentHeader.FolioNumber = null;
                            pms = CompanyDatabase.PMSInterfaces.Where(p => p.ID == defaultpmsid).First();
                        }
                        else
                        {
                            // With no default PMS, any PMS link left on the document from an
                            // earlier attempt is removed.
                            if (DocumentHeader.PMSInterfaceID != null)
                            {
                                DocumentHeader.FolioNumber = null;
                                DocumentHeader.PMSInterfaceID = null;
                            }
                        }
                    }

                    if (pms != null)
                    {
                        // An inactive interface blocks the payment with the PMSNotValid code, so
                        // the client can tell PMS failures apart from general ones.
                        if (!pms.IsActive)
                        {
                            jsonpayment.retvalue1 = "PMSNotValid";

                            ShowReturnMessage(Resource.GetString("POSAttention"), " - " + Resource.GetString("PMSInterfaceErrorNotActive"));

                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                            return false;
                        }
                        // Only this interface type gets the versioned checks below. The other type
                        // handled further down only copies guest details.
                        if (pms.Type == (int)ePMSInterfaceType.InovGuest)
                        {
                            // PMS versions are cached per session in a dictionary keyed by
                            // interface ID, created on first use.
                            if (HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] == null)
                            {
                                pmsversions = new Dictionary<int, Version>();
                                HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] = pmsversions;
                            }
                            else
                            {
                                pmsversions = (Dictionary<int, Version>)HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS];
                            }

                            // The version is asked from the PMS once per interface per session. If
                            // that call fails, nothing is cached, so the next attempt asks again.
                            if (pmsversions.ContainsKey(pms.ID) == false)
                            {
                                BFPMS.eErrorNumber peError = bfpms.GetVersion(pms.ID, out pmsversion);

                                if (peError != BFPMS.eErrorNumber.OperationSuccessfully)
                                {
                                    jsonpayment.retvalue1 = "PMSNotValid";

                                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorExceptionError"));

                                    LogTools.Add(LogTools.eType.Warning, "PMS", peError.ToString() + " - " + Resource.GetString("PMSInterfaceErrorExceptionError"));

                                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                    return false;
                                }
                                pmsversions.Add(pms.ID, pmsversion);
                                HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS] = pmsversions;
                            }
                            else
                            {
                                pmsversions = (Dictionary<int, Version>)HttpContext.Current.Session[SESSION_POS_PMS_VERSIONS];
                                pmsversion = pmsversions[pms.ID];
                            }

                            // Interfaces below version 2.70 use the older flow: the document total
                            // is compared with the guest's remaining credit locally, instead of
                            // asking the PMS whether the document's lines can be posted.
                            if (pmsversion < new Version(2, 70))
                            {
                                // The working dates of the two systems are compared only when
                                // something will be posted: a folio charge, or a walk-by sale to
                                // the default interface that registers walk-bys.
                                if (!string.IsNullOrEmpty(folio) || (pms != null && defaultpmsid == pms.ID && pms.RegisterWalkByTransactions))
                                {
                                    BFPMS.eErrorNumber peError = bfpms.ValidateWorkingDate(pms.ID, workingdate);

                                    // Only a date mismatch blocks the payment. Any other result
                                    // code from ValidateWorkingDate lets processing continue.
                                    if (peError == BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                                    {
                                        jsonpayment.retvalue1 = "PMSNotValid";
                                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                        LogTools.Add(LogTools.eType.Warning, "PMS", peError.ToString() + " - " + Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                                        return false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(folio))
                                {
                                    // If no guest is returned for the folio, no credit check is
                                    // made and the reservation name and room are left as they
                                    // were.
                                    bfpms.GetGuestInformation(pms.ID, folio, out guestinformation);
                                    if (guestinformation != null)
                                    {
                                        // The guest record is kept in the session under the
                                        // food-and-beverage folio key.
                                        Session[SESSION_POS_FB_PMS_FOLIO] = guestinformation;

                                        // The guest's credit-limit control arrives as text and is
                                        // compared with the Block value written as a number. A
                                        // blocked guest can only take credit-type payments.
                                        if (guestinformation.CreditLimitControl == ((byte)BFPMS.eLimitationType.Block).ToString() && paymentType.CurrentAccountTransactionType != eCurrentAccountTransactionType.Credit)
                                        {
                                            jsonpayment.retvalue1 = "PMSNotValid";

                                            ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));

                                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                            return false;
                                        }
                                        if (paymentType.CurrentAccountTransactionType != eCurrentAccountTransactionType.Credit)
                                        {
                                            // For example, with 80 left before the guest's limit
                                            // and a document total of 100, a non-credit payment is
                                            // refused. A null remaining value means no limit is
                                            // checked.
                                            if (guestinformation.ValueBeforeReachesLimit != null && guestinformation.ValueBeforeReachesLimit < doctotal)
                                            {
                                                jsonpayment.retvalue1 = "PMSNotValid";

                                                ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));

                                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                                return false;
                                            }

                                        }

                                        DocumentHeader.ReservationName = guestinformation.Name;
                                        DocumentHeader.RoomID = guestinformation.RoomID;

                                    }
                                }

                                // Without a folio, reservation name and room are cleared so a
                                // walk-by sale does not carry an earlier guest's details.
                                if (String.IsNullOrEmpty(folio))
                                {
                                    DocumentHeader.ReservationName = null;
                                    DocumentHeader.RoomID = null;
                                }

                                DocumentHeader.FolioNumber = folio;

                                // A walk-by sale is linked to the default interface only when that
                                // interface registers walk-by transactions.
                                if (string.IsNullOrEmpty(folio) && pms != null && defaultpmsid == pms.ID && pms.RegisterWalkByTransactions)
                                {
                                    DocumentHeader.PMSInterfaceID = pms.ID;
                                }
                            }
                            else
                            {
                                // Newer interfaces repeat the working-date check under the same
                                // posting conditions.
                                if (!string.IsNullOrEmpty(folio) || (pms != null && defaultpmsid == pms.ID && pms.RegisterWalkByTransactions))
                                {
                                    BFPMS.eErrorNumber peError = bfpms.ValidateWorkingDate(pms.ID, workingdate);

                                    if (peError == BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                                    {
                                        jsonpayment.retvalue1 = "PMSNotValid";
                                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                        LogTools.Add(LogTools.eType.Warning, "PMS", peError.ToString() + " - " + Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                                        return false;
                                    }
                                }
                                
                                if (!string.IsNullOrEmpty(folio))
                                {
                                    bfpms.GetGuestInformation(pms.ID, folio, out guestinformation);

                                    if (guestinformation != null)
                                    {
                                        Session[SESSION_POS_FB_PMS_FOLIO] = guestinformation;

                                        // Only non-credit payment types are checked against the
                                        // guest's limit. Credit types just take the guest's name
                                        // and room.
                                        if (paymentType.CurrentAccountTransactionType != eCurrentAccountTransactionType.Credit)
                                        {
                                            DocumentHeader.FolioNumber = folio;

                                            // The check is skipped only when the interface is 2.80
                                            // or newer and the service zone ignores PMS credit
                                            // limits. Any older version, or a zone that does not
                                            // ignore limits, still checks.
                                            if (pmsversion < new Version(2, 80) || (!CurrentSession.TerminalConfiguration.ServiceZone.IgnorePMSCreditLimit))
                                            {
                                                // In food-and-beverage mode with a line selection,
                                                // only the selected lines are checked for posting,
                                                // since only they will be paid.
                                                if (selectedDocumentdetailIds == null)
                                                {
                                                    limitType = bfpms.CanInsertTransactionsFromDocument(pms.ID, DocumentHeader);
                                                }
                                                else
                                                {
                                                    limitType = bfpms.CanInsertTransactionsFromDocument(pms.ID, DocumentHeader, selectedDocumentdetailIds);
                                                }

                                                // A null answer means the PMS could not evaluate the
                                                // posting, and it is treated as an interface error.
                                                if (limitType == null)
                                                {
                                                    jsonpayment.retvalue1 = "PMSNotValid";
                                                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorExceptionError"));
                                                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                                                    return false;
                                                }

                                                // Block refuses the payment. Other values such as
                                                // Warning stay in limitType and are reported only
                                                // after the document has been sent.
                                                if (limitType == BFPMS.eLimitationType.Block)
                                                {
                                                    jsonpayment.retvalue1 = "PMSNotValid";
                                                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit"));
                                                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                                                    return false;
                                                }
                                            }

                                            DocumentHeader.ReservationName = guestinformation.Name;
                                            DocumentHeader.RoomID = guestinformation.RoomID;
                                        }
                                        else
                                        {
                                            DocumentHeader.ReservationName = guestinformation.Name;
                                            DocumentHeader.RoomID = guestinformation.RoomID;
                                        }

                                    }
                                }

                                if (String.IsNullOrEmpty(folio))
                                {
                                    DocumentHeader.ReservationName = null;
                                    DocumentHeader.RoomID = null;
                                }

                                // The interface ID is kept only when something will be posted: a
                                // folio charge or a walk-by sale to the default interface.
                                // Otherwise the document is unlinked.
                                if (!string.IsNullOrEmpty(folio) || (pms != null && defaultpmsid == pms.ID && pms.RegisterWalkByTransactions))
                                {
                                    DocumentHeader.PMSInterfaceID = pms.ID;
                                }
                                else
                                {
                                    DocumentHeader.PMSInterfaceID = null;
                                }
                            }
                        }
                        else
                            if (pms.Type == (int)ePMSInterfaceType.MicrosoftDynamicsBeLive)
                        {
                            // For the other interface type, guest name and room are copied from
                            // the folio when one exists and cleared otherwise. No date, version or
                            // limit checks are made.
                            if (String.IsNullOrEmpty(folio))
                            {
                                DocumentHeader.ReservationName = null;
                                DocumentHeader.RoomID = null;
                            }
                            else
                            {
                                bfpms.GetGuestInformation(pms.ID, folio, out guestinformation);

                                if (guestinformation != null)
                                {
                                    DocumentHeader.ReservationName = guestinformation.Name;
                                    DocumentHeader.RoomID = guestinformation.RoomID;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When PMS does not apply, every PMS link is removed from the header, so the
                    // new payment and the later send see none.
                    DocumentHeader.PMSInterfaceID = null;
                    DocumentHeader.FolioNumber = null;
                    DocumentHeader.RoomID = null;
                }

                // True when the document has an entity with a non-zero credit limit and the sale
                // will debit that entity. A Debit payment type counts directly. A payment type of
                // None defers to the forced closing type, or to the document's own type when
                // nothing is forced.
                bool entityDebitUnderCreditLimit = DocumentHeader.EntityID != null && DocumentHeader.Entity.CreditLimit != 0
                        && ((closingdocumenttype == null && (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit || (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.None && DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit)))
                            || (closingdocumenttype != null && (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit || (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.None && closingdocumenttype.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit))));

                // A blocked entity cannot take a sale that debits its account.
                if (entityDebitUnderCreditLimit && DocumentHeader.Entity.IsBlocked)
                {
                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSDocumentCloseEntityIsBloqued"));

                    jsonpayment.retvalue1 = "NotValid";

                    txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                    return false;
                }

                // A cp value of "1" means the user already saw the credit-limit warning and chose
                // to continue, so the check is skipped.
                if (jsonpayment.cp != "1")
                {
                    if (DocumentHeader.EntityID != null && DocumentHeader.Entity.CreditLimit != 0)
                    {
                        if (((closingdocumenttype == null && (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit || (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.None && DocumentHeader.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit)))
                                || (closingdocumenttype != null && (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit || (paymentType.CurrentAccountTransactionType == eCurrentAccountTransactionType.None && closingdocumenttype.CurrentAccountTransactionType == eCurrentAccountTransactionType.Debit)))))
                        {
                            // The current document's total in local currency is added to the
                            // entity's balance, which is total debit minus total credit.
                            decimal currentdocumentvalue = bfDoc.GetDocumentTotalInLocalCurrency(DocumentHeader);
                            decimal entityBalance = DocumentHeader.Entity.TotalDebit - DocumentHeader.Entity.TotalCredit;

                            // For example, a limit of 1000 with debits of 1200 and credits of 400
                            // gives a balance of 800. A document of 300 brings it to 1100, which
                            // triggers the warning.
                            if ((entityBalance + currentdocumentvalue) > DocumentHeader.Entity.CreditLimit)
                            {
                                // The template holds eight placeholders, {0} to {7}, filled in
                                // pairs of label and formatted value to build a four-row table.
                                // The currency header is joined in before string.Format runs.
                                string message = Resource.GetString("POSDocumentCloseWarnAboutEntityExceedingCreditLimit1")
                                        + "<br><br>"
                                        + string.Format("<b>{0}</b>", Resource.GetFormatedString("DocumentIssueCloseEntityTotalsInformation", localCurrency.CurrencyCode)) + "<br />"
                                        + "&nbsp;&nbsp;&nbsp;&nbsp;<div style='text-align: center;'>"
                                        + "<table style='width: 50%; margin: auto;' cellspace='0' cellpadding='0'>"
                                        + "   <tr>"
                                        + "       <td align='left'>{0}&nbsp;</td><td align='right'>{1}</td>"
                                        + "   <tr>"
                                        + "   <tr>"
                                        + "       <td align='left'>{2}&nbsp;</td><td align='right'>{3}</td>"
                                        + "   <tr>"
                                        + "   <tr>"
                                        + "       <td align='left'>{4}&nbsp;</td><td align='right'>{5}</td>"
                                        + "   <tr>"
                                        + "   <tr>"
                                        + "       <td align='left'>{6}&nbsp;</td><td align='right'>{7}</td>"
                                        + "   <tr>"
                                        + "</table></div>";

                                // Customers and other entity types differ only in the sign used to
                                // combine the document value with the balance for the last two
                                // rows. The limit and current balance rows are the same for both.
                                if (DocumentHeader.EntityType == (byte)eEntityType.Customer)
                                {
                                    message = string.Format(message,
                                                    Resource.GetString("DocumentIssueCloseEntityCreditLimit"), Global.GetFormatedValue(DocumentHeader.Entity.CreditLimit, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalance"), Global.GetFormatedValue(entityBalance, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalanceTotalAferDocument"), Global.GetFormatedValue(entityBalance - currentdocumentvalue, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityCreditDifference"), Global.GetFormatedValue(Math.Abs(entityBalance - currentdocumentvalue + DocumentHeader.Entity.CreditLimit), localCurrency.DocumentDecimals, true));
                                }
                                else
                                {
                                    message = string.Format(message,
                                                    Resource.GetString("DocumentIssueCloseEntityCreditLimit"), Global.GetFormatedValue(DocumentHeader.Entity.CreditLimit, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalance"), Global.GetFormatedValue(entityBalance, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalanceTotalAferDocument"), Global.GetFormatedValue(entityBalance + currentdocumentvalue, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityCreditDifference"), Global.GetFormatedValue(Math.Abs(entityBalance + currentdocumentvalue - DocumentHeader.Entity.CreditLimit), localCurrency.DocumentDecimals, true));
                                }

                                ShowReturnMessage(Resource.GetString("POSAttention"), message);

                                // NoCredit lets the client ask the user to confirm. The user
                                // resends the same payment with cp set to "1".
                                jsonpayment.retvalue1 = "NoCredit";
                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                lblPanelPaymentTotalValue.Text = Global.GetFormatedValue(doctotal, localCurrency.DocumentDecimals, true);
                                UpdatepanelPanelPaymentTotalValue.Update();

                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // The confirmation is remembered as the ID of the document for which the user
                    // accepted exceeding the credit limit.
                    Session[SESSION_POS_NAME_DOCUMENT_CLOSE_WARNED_USER_ABOUT_ENTITY_EXCEEDING_CREDIT_LIMIT] = DocumentHeader.ID;
                }

                // Stays 0 unless a credit document is checked and accepted. A non-zero value is
                // then stored on the new payment and turned into a document relation after
                // closing.
                int creditDocumentHeaderID = 0;
                if (paymentType.AskForCreditDocument)
                {
                    string problem = "";
                    // The scanned code must start with "0" and be longer than four characters.
                    // Everything after the first four characters is read as the credit document's
                    // ID. For example, a code of four characters followed by 1234 names document
                    // 1234.
                    if (jsonpayment.cd.Length > 0)
                    {
                        if (jsonpayment.cd.StartsWith("0") && jsonpayment.cd.Length > 4)
                        {
                            int.TryParse(jsonpayment.cd.Substring(4), out creditDocumentHeaderID);

                            if (creditDocumentHeaderID > 0)
                            {
                                // A code naming an ID with no document is reported with the same
                                // generic invalid-credit-document message as every other format
                                // failure.
                                DocumentHeader creditdocument = CompanyDatabase.DocumentHeaders.Where(d => d.ID == creditDocumentHeaderID).FirstOrDefault();

                                if (creditdocument != null)
                                {
                                    // The document must be a credit note under SAF-T
                                    // certification, or one of the service zone's credit or PMS
                                    // credit document types.
                                    if ((CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && creditdocument.DocumentType.SAFTCode == "NC") || creditdocument.DocumentTypeID == CurrentSession.TerminalConfiguration.ServiceZone.CreditDocumentTypeID || creditdocument.DocumentTypeID == CurrentSession.TerminalConfiguration.ServiceZone.PMSCreditDocumentTypeID)
                                    {
                                        // The parsed ID alone is not enough: the full scanned code
                                        // must equal the code generated for that document, so a
                                        // changed prefix or an ID from another document fails.
                                        if (bfDoc.GetCode128ForDocument(creditdocument, CurrentSession.ApplicationInfo) == jsonpayment.cd)
                                        {
                                            // Only closed, undeleted credit documents can be
                                            // spent.
                                            if (!creditdocument.IsDeleted && creditdocument.IsClosed)
                                            {
                                                // Users with the unlimited-returns menu option skip
                                                // the age check. Otherwise, with a 30-day setting, a
                                                // credit document dated 31.5 days before the current
                                                // working time is refused.
                                                if (IsMenuOptionAvailable("POStransactionDocumentsIssueReturnOfGoodsWithoutNumberOfDaysLimit") || ((Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) - creditdocument.DocumentDate).TotalDays <= generalConfiguration.POSDaysToReturnOfGoods))
                                                {
                                                    // paymentValue was reset to zero after parsing the
                                                    // amount, so this becomes the sum of payments
                                                    // already in the list. It is used to cap the credit
                                                    // so it does not overpay the document.
                                                    foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                                                    {
                                                        paymentValue += payment.PaymentValueInDocumentCurrency;
                                                    }

                                                    decimal alreadyUsedIn = 0;

                                                    // Payments in closed, undeleted documents that
                                                    // already spent this credit document. The query runs
                                                    // when it is counted or summed.
                                                    var chk = (from p in CompanyDatabase.DocumentHeaderPayments
                                                               join d in CompanyDatabase.DocumentHeaders
                                                                   on p.DocumentHeaderID equals d.ID
                                                               where p.CreditDocumentHeaderID == creditdocument.ID && d.IsClosed && !d.IsDeleted
                                                               select p);

                                                    // Read as: one-time-only credit with no earlier use,
                                                    // or credit usable until its value is spent. An
                                                    // earlier use under the one-time rule gives the
                                                    // already-used message.
                                                    if (paymentType.CreditDocumentUse == (byte)ePaymentTypeCreditDocumentUse.OneTimeOnly && chk.Count() == 0 || paymentType.CreditDocumentUse == (byte)ePaymentTypeCreditDocumentUse.UntilCreditValue)
                                                    {
                                                    
                                                        // The sum is taken as nullable and defaults to zero,
                                                        // and it only runs when matching rows exist.
                                                        if (chk.Any()) {
                                                            alreadyUsedIn = chk.Sum(c => (decimal?)c.PaymentValue).GetValueOrDefault();
                                                        }

                                                        // Uses of the same credit document already pending
                                                        // in this sale count too, so scanning it twice
                                                        // cannot spend it twice.
                                                        if(listDocumentHeaderPayment.Where(p => p.CreditDocumentHeaderID == creditdocument.ID).Count() > 0) {
                                                            alreadyUsedIn += listDocumentHeaderPayment.Where(p => p.CreditDocumentHeaderID == creditdocument.ID).Select(p => p.PaymentValue).Sum();
                                                        }

                                                        // The payment becomes the unused credit, capped at
                                                        // what is still owed. For example, a credit of 50
                                                        // with 30 used elsewhere and 5 pending leaves 15.
                                                        // With 90 already paid on a total of 100, that is
                                                        // cut to 10.
                                                        if (alreadyUsedIn < creditdocument.Total)
                                                        {
                                                            paymentEntered = creditdocument.Total - alreadyUsedIn;

                                                            if (paymentValue + paymentEntered > doctotal)
                                                            {
                                                                paymentEntered = doctotal - paymentValue;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            problem = "POSCreditDocumentAlreadyUsedByTotal";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        problem = "POSCreditDocumentAlreadyUsed";
                                                    }
                                                }
                                                else
                                                {
                                                    problem = "POSCreditDocumentAlreadyOutOfDate";
                                                }
                                            }
                                            else
                                            {
                                                problem = "POSCreditDocumentISCancelled";
                                            }
                                        }
                                        else
                                        {
                                            problem = "POSCreditDocumentInvalid";
                                        }
                                    }
                                    else
                                    {
                                        problem = "POSCreditDocumentInvalid";
                                    }
                                }
                                else
                                {
                                    problem = "POSCreditDocumentInvalid";
                                }
                            }
                            else
                            {
                                problem = "POSCreditDocumentInvalid";
                            }
                        }
                        else
                        {
                            problem = "POSCreditDocumentInvalid";
                        }
                    }
                    else
                    {
                        problem = "POSCreditDocumentInvalid";
                    }

                    // Each failure reason is a resource key, and it is turned into text only here.
                    if (problem != "")
                    {
                        ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString(problem));

                        jsonpayment.retvalue1 = "NotValid";

                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                        return false;
                    }
                }

                // Payment types that give no change cannot take more than is owed. For example,
                // with a total of 20 and 15 paid, entering 10 is refused because 25 exceeds 20.
                if (!paymentType.AllowExchange)
                {
                    paymentValue = 0;
                    foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                    {
                        paymentValue += payment.PaymentValueInDocumentCurrency;
                    }

                    if (paymentValue + paymentEntered > doctotal)
                    {
                        string message = Resource.GetFormatedString("POSPaymentTypeDoesntAllowExchange") + "<br />";

                        ShowReturnMessage(Resource.GetString("POSAttention"), message);

                        jsonpayment.retvalue1 = "NotValid";

                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                        return false;
                    }

                    // A payment without change moves the pole display to its next-customer text.
                    // The "*" in retvalue2 tells the rest of this method, and the client, that no
                    // change amount is to be shown.
                    ShowPoleDisplayNextCustomer();

                    jsonpayment.retvalue2 = "*";
                }

                DocumentHeaderPayment documentHeaderPayment = null;

                // The payment is always in the document's currency at the document's exchange
                // prices, with no change yet. Its sort order is its position in the pending list.
                documentHeaderPayment = new DocumentHeaderPayment
                {
                    PaymentTypeID = paymentType.ID,
                    DocumentHeaderID = DocumentHeader.ID,
                    CurrencyID = DocumentHeader.DocumentCurrencyID,
                    LocalCurrencyPrice = DocumentHeader.LocalCurrencyPrice,
                    TriangulationCurrencyPrice = DocumentHeader.TriangulationCurrencyPrice,
                    ExchangeValueInLocalCurrency = 0,
                    PaymentValue = paymentEntered,
                    Remarks = "",
                    SortOrder = (byte)listDocumentHeaderPayment.Count,
                    CurrentAccountTransferType = paymentType.CurrentAccountTransferType,
                    CurrentAccountTransactionType = paymentType.CurrentAccountTransactionType,
                };

                // Only a credit document that passed all checks above is linked to the payment.
                if (creditDocumentHeaderID > 0)
                {
                    documentHeaderPayment.CreditDocumentHeaderID = creditDocumentHeaderID;
                }

                documentHeaderPayment.PaymentValueInDocumentCurrency = paymentEntered;

                if (documentHeaderPayment.CurrencyID != DocumentHeader.DocumentCurrencyID)
                {
                    Currency currencyPayment = bfCurrency.GetCurrencyInfo(documentHeaderPayment.CurrencyID);

                    documentHeaderPayment.PaymentValueInDocumentCurrency = bfCalculation.ConvertCurrency(currencyPayment, paymentEntered, paymentCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, documentHeaderPayment.TriangulationCurrencyPrice, documentHeaderPayment.TriangulationCurrencyPrice);
                }

                // The payment takes whatever folio and PMS link the PMS block left on the header.
                // The consumption-classification interface starts as that same link.
                documentHeaderPayment.FolioNumber = DocumentHeader.FolioNumber;
                documentHeaderPayment.PMSInterfaceID = DocumentHeader.PMSInterfaceID;
                documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = documentHeaderPayment.PMSInterfaceID;

                // A folio charge is always classified as 0. Otherwise the document type decides
                // whether the client's choice or a fixed mapping applies.
                if (!String.IsNullOrEmpty(DocumentHeader.FolioNumber))
                {
                    documentHeaderPayment.ConsumptionClassification = 0;
                }
                else
                    if (DocumentHeader.DocumentType.RegisterConsumptionClassification == (byte)eRegisterConsumptionClassification.DefinedInPMSInterface)
                {
                    // The client's px value of "0", "1" or "2" is used as the classification. Any
                    // other value leaves the classification null, which later clears its interface
                    // ID.
                    switch (jsonpayment.px)
                    {
                        case "0":            // Não Hóspede
                            documentHeaderPayment.ConsumptionClassification = 0;
                            break;
                        case "1":            // Hóspede
                            documentHeaderPayment.ConsumptionClassification = 1;
                            break;
                        case "2":            // Hóspede Pequeno Almoço
                            documentHeaderPayment.ConsumptionClassification = 2;
                            break;
                    }
                }
                else
                {
                    // Fixed mapping from the document type's setting. An unlisted setting leaves
                    // the classification null.
                    switch (DocumentHeader.DocumentType.RegisterConsumptionClassification)
                    {
                        case (byte)eRegisterConsumptionClassification.WalkBy:
                            documentHeaderPayment.ConsumptionClassification = 0;
                            break;
                        case (byte)eRegisterConsumptionClassification.Other:
                            documentHeaderPayment.ConsumptionClassification = 1;
                            break;
                        case (byte)eRegisterConsumptionClassification.Guest:
                            documentHeaderPayment.ConsumptionClassification = 2;
                            break;
                    }

                    // Without a PMS link on the payment, the classification interface falls back
                    // in turn to the payment type's interface, the service zone's, and the general
                    // configuration's, ending at null.
                    if (documentHeaderPayment.PMSInterfaceID == null)
                    {
                        if (paymentType.PMSInterfaceID != null)
                        {
                            documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = paymentType.PMSInterfaceID;
                        }
                        else
                        {
                            if (CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID != null)
                            {
                                documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID;
                            }
                            else
                            {
                                if (generalConfiguration.PMSInterfaceID != null)
                                {
                                    documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = generalConfiguration.PMSInterfaceID;
                                }
                                else
                                {
                                    documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = documentHeaderPayment.PMSInterfaceID;
                    }

                }

                // A classification without a value never keeps an interface ID.
                if (documentHeaderPayment.ConsumptionClassification == null)
                {
                    documentHeaderPayment.ConsumptionClassificationPMSInterfaceID = null;
                }

                // The new payment joins the pending list before the totals are recomputed, so a
                // rejection after this point would leave it in the list.
                listDocumentHeaderPayment.Add(documentHeaderPayment);

                paymentValue = 0;

                foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                {
                    paymentValue += payment.PaymentValueInDocumentCurrency; 
                }

                // For example, a total of 100 with payments of 30 and 50 leaves 20 to pay. An
                // overpayment makes this negative.
                totaltopay = totaltopay - paymentValue;

                // The pending list is stored in the session so the next request continues from the
                // same payments.
                Session[SESSION_POS_PAYMENT_LIST] = listDocumentHeaderPayment;

                // Closing starts only when the pending payments reach the total. Otherwise the
                // method skips to the partial-payment labels at the end.
                if (paymentValue >= doctotal)
                {
                    // The header that is printed, sent to the PMS and checked for a changed type.
                    // It becomes the new split document when lines are paid separately, or the
                    // current header otherwise.
                    DocumentHeader keepheader = null;
                    
                    try
                    {
                        // Change given is what was paid beyond the total. For example, 120 paid on
                        // a total of 100 gives 20, stored on the last payment only.
                        decimal totalexchanged = paymentValue - doctotal; // quando a moeda é local o exchange está logo na moeda local

                        documentHeaderPayment.ExchangeValueInLocalCurrency = totalexchanged;

                        // When the document is in a foreign currency, the change is converted to
                        // local currency with the document's triangulation price.
                        if (DocumentHeader.DocumentCurrencyID != generalConfiguration.LocalCurrencyID)  //quando o documento não é na moeda local converter o total trocado para a moeda local
                        {
                            documentHeaderPayment.ExchangeValueInLocalCurrency = bfCalculation.ConvertCurrency(paymentCurrency, totalexchanged, localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, DocumentHeader.TriangulationCurrencyPrice, DocumentHeader.TriangulationCurrencyPrice);
                        }

                        // This diagnostic block runs only when closing-document operations are
                        // configured to be logged.
                        if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument))
                        {
                            decimal linesTotal = GetLinesTotalToPay();
                            // All non-cancelled lines of the document. When a selection exists in
                            // the session, logging is narrowed to the selected lines.
                            var alldetails = CompanyDatabase.DocumentDetails.Where(i => i.DocumentHeaderID == DocumentHeader.ID && i.IsCanceled == false).Select(i => new { i.ID, i.ArticleID, i.Designation, i.Quantity, i.TotalWithTaxesBeforeDiscounts, i.TotalWithTaxes, i.TableSplitNumber });                      
                            string allDetailsIds = string.Join(",", alldetails.Select(l => l.ID.ToString()).ToArray());
                            List<int> lIds = (List<int>)HttpContext.Current.Session[SESSION_POS_LASTSELECTIONIDS];
                            string documentDetailIds = allDetailsIds;
                            if (lIds != null)
                            {
                                alldetails = alldetails.Where(d => lIds.Contains(d.ID));
                                documentDetailIds = string.Join(",", lIds.Select(l => l.ToString()).ToArray());
                            }

                            // Consistency check: payments minus change must not fall short of the
                            // total. On a mismatch, the details are logged, the pending payments
                            // are discarded and the close is aborted with a critical message.
                            if (paymentValue - documentHeaderPayment.ExchangeValueInLocalCurrency < doctotal) 
                            {
                                string stringPMSInterface = (DocumentHeader.FolioNumber != null) ? DocumentHeader.FolioNumber.ToString() : "";
                                string stringFolioNumber = (defaultpmsid != null) ? defaultpmsid.ToString() : "";
                                Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, string.Format("DocumentHeaderID = {0}  DocumentTotal = {1} DocumentDiscount = {2}  doctotal={3}  totalpayed={4}  LinesTotal={5}  PMS = {6} FolioNumber = {7} ", DocumentHeader.ID.ToString(), DocumentHeader.Total.ToString(), DocumentHeader.TotalDiscountsWithTaxes, doctotal.ToString(), paymentValue.ToString(), linesTotal.ToString(), stringFolioNumber, stringPMSInterface));
                                Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, "All document detail ids = " + allDetailsIds + "  Selected Document detail ids = " + documentDetailIds);
                                foreach (var detail in alldetails)
                                {
                                    Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, string.Format("DetailID = {0}  ArticleID = {1} ArticleDesignation={2}  Quantity={3}  DetailTotalWithoutDiscounts = {4} DetailTotal = {5} ", detail.ID.ToString(), detail.ArticleID.ToString(), detail.Designation, detail.Quantity.ToString(), detail.TotalWithTaxesBeforeDiscounts.ToString(), detail.TotalWithTaxes.ToString()));
                                }
                                this.LogTools.Add(LogTools.eType.FatalError,
                                    Resource.GetString("POSPaymentError"),
                                    Resource.GetString("POSDiferentValuesInTotals") + "(DocumentHeaderID=" + DocumentHeader.ID+")");
                                listDocumentHeaderPayment.Clear();
                                jsonpayment.retvalue1 = "NotValid";
                                jsonpayment.retvalue2 = "";
                                ShowReturnCriticalMessage(Resource.GetString("POSAttention"), Resource.GetString("POSDiferentValuesInTotals"));
                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                                UpdatePaymentTotalValue();
                                return false;
                            }
                        }

                        // Unless the type gives no change, retvalue2 carries the formatted change
                        // amount for the client to display.
                        if (jsonpayment.retvalue2 != "*")
                        {
                            jsonpayment.retvalue2 = Global.GetFormatedValue(documentHeaderPayment.ExchangeValueInLocalCurrency, localCurrency.DocumentDecimals, true);
                        }

                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                        // Any payment rows already stored for this document are deleted and
                        // replaced by the full pending list, so repeated attempts never duplicate
                        // rows.
                        var documentpayments = CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == DocumentHeader.ID);

                        if (documentpayments.Any())
                        {
                            CompanyDatabase.DocumentHeaderPayments.DeleteAllOnSubmit(documentpayments);
                        }

                        // Start from the document held in the session. The split or full-close
                        // path below replaces it.
                        keepheader = (DocumentHeader)Session[SESSION_NAME_DOCUMENT];

                        // Each pending payment is copied field by field into a new entity object
                        // that is inserted, while the session list keeps its own objects.
                        foreach (DocumentHeaderPayment payment in listDocumentHeaderPayment)
                        {
                            DocumentHeaderPayment documentPayment = new DocumentHeaderPayment();
                            documentPayment.ConsumptionClassification = payment.ConsumptionClassification;
                            documentPayment.CurrencyID = payment.CurrencyID;
                            documentPayment.CurrentAccountTransactionType = payment.CurrentAccountTransactionType;
                            documentPayment.CurrentAccountTransferType = payment.CurrentAccountTransferType;
                            documentPayment.DocumentHeaderID = DocumentHeader.ID;
                            documentPayment.ExchangeValueInLocalCurrency = payment.ExchangeValueInLocalCurrency;
                            documentPayment.FolioNumber = payment.FolioNumber;
                            documentPayment.LocalCurrencyPrice = payment.LocalCurrencyPrice;
                            documentPayment.PaymentTypeID = payment.PaymentTypeID;
                            documentPayment.PaymentValue = payment.PaymentValue;
                            documentPayment.PaymentValueInDocumentCurrency = payment.PaymentValueInDocumentCurrency;
                            documentPayment.PMSInterfaceID = payment.PMSInterfaceID;
                            documentPayment.Remarks = payment.Remarks;
                            documentPayment.SortOrder = payment.SortOrder;
                            documentPayment.TriangulationCurrencyPrice = payment.TriangulationCurrencyPrice;
                            documentPayment.CreditDocumentHeaderID = payment.CreditDocumentHeaderID;
                            documentPayment.ConsumptionClassificationPMSInterfaceID = payment.ConsumptionClassificationPMSInterfaceID;

                            CompanyDatabase.DocumentHeaderPayments.InsertOnSubmit(documentPayment);

                            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, string.Format("PaymentID = {0}  PaymentTypeID = {1} PaymentValue={2} PaymentExchange = {3} ", documentPayment.ID.ToString(), documentPayment.PaymentTypeID.ToString(), documentPayment.PaymentValue, documentPayment.ExchangeValueInLocalCurrency.ToString()));

                        }

                        // One save commits both the deletion of old payment rows and the insertion
                        // of the new ones.
                        CompanyDatabase.SubmitChanges();

                        // For a payment that gives change, the pole display shows the amount paid
                        // and the change.
                        if (paymentType.AllowExchange)
                        {
                            ShowPoleDisplayFinalPayment(localCurrency.Designation, paymentEntered, documentHeaderPayment.ExchangeValueInLocalCurrency);
                        }

                        // The document is dated at the moment of payment, using the working
                        // date-time.
                        DocumentHeader.DocumentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                        DocumentHeader.SalesPersonID = CurrentSession.UserAccount.SalesPersonID;

                        // When a load time is earlier than the new document date, both times move
                        // while keeping their gap. For example, load 10:00 and unload 12:00 with a
                        // document date of 11:00 become 11:10 and 13:10.
                        if (DocumentHeader.LoadDateTime != null && DocumentHeader.UnloadDateTime != null && DocumentHeader.LoadDateTime < DocumentHeader.DocumentDate )
                        {
                            TimeSpan diff = DocumentHeader.UnloadDateTime.Value - DocumentHeader.LoadDateTime.Value; 
                            DocumentHeader.LoadDateTime = DocumentHeader.DocumentDate.AddMinutes(10);
                            DocumentHeader.UnloadDateTime = DocumentHeader.LoadDateTime + diff;
                        }

                        // The header changes above are saved before the document is split or
                        // closed.
                        SaveDocument();

                        // Kept to detect afterwards whether closing changed the document type,
                        // which decides whether the change amount is read again from storage.
                        int olddocumenttypeid = DocumentHeader.DocumentTypeID;

                        // A selection covering fewer lines than the document means a partial
                        // payment: the selected lines are moved into a new paid and closed
                        // document, and the original stays open.
                        if (selectedDocumentdetailIds != null && selectedDocumentdetailIds.Count() != DocumentHeader.DocumentDetails.Count())
                        {
                            string outMsg = "";

                            // A tip kept in the session is written onto the header before the
                            // split, together with its percentage.
                            if (Session[SESSION_POS_PAYMENT_TIPVALUE] != null && (decimal)Session[SESSION_POS_PAYMENT_TIPVALUE] > 0)
                            {
                                DocumentHeader.POSTipValue = (decimal)Session[SESSION_POS_PAYMENT_TIPVALUE];
                                DocumentHeader.POSTipPercentage = (float)Session[SESSION_POS_PAYMENT_TIPPERCENTAGE];
                                CompanyDatabase.SubmitChanges();
                            }

                            // The original covers count is kept so the remainder can be computed
                            // after the split.
                            int nrpax = DocumentHeader.Pax ?? 0;

                            int paxsplitted = 0;

                            // NP is the number of covers being paid for. It is set on the header
                            // just for the split call and then cleared from the JSON object.
                            if (jsonObject.NP != "")
                            {
                                int.TryParse(jsonObject.NP, out paxsplitted);

                                if (paxsplitted > 0)
                                {
                                    DocumentHeader.Pax = paxsplitted;
                                    jsonObject.P = DocumentHeader.Pax.ToString();
                                    CompanyDatabase.SubmitChanges();
                                }

                                jsonObject.NP = "";
                            }

                            // Creates the paid, closed document from the selected lines for the
                            // current table and split, and returns it as keepheader. A split
                            // number of "0" is passed as null.
                            eCreateDocumentFromSelectedDocumentDetailsResult result = bfDoc.CreatePayAndClosedDocumentFromDocumentDetailIDs(CurrentSession.ApplicationInfo,
                                                                                                                            CurrentSession.Path,
                                                                                                                            CurrentSession.CompanyCertificationCountry,
                                                                                                                            CurrentSession.Company,
                                                                                                                            Resource,
                                                                                                                            CurrentSession.TerminalConfiguration,
                                                                                                                            CurrentSession.UserAccount,
                                                                                                                            DocumentHeader,
                                                                                                                            Convert.ToInt32(txtTableNumber.Text),
                                                                                                                            (txtSplitNumber.Text == "0") ? (int?)null : (int?)Convert.ToInt32(txtSplitNumber.Text),
                                                                                                                            selectedDocumentdetailIds, paxsplitted, out keepheader, out outMsg);



                            // A failed split is shown and logged. The exception with an empty
                            // message then jumps to the catch below, which clears the pending
                            // payments without showing a second message.
                            if (result != eCreateDocumentFromSelectedDocumentDetailsResult.AllOk)
                            {
                                if (result == eCreateDocumentFromSelectedDocumentDetailsResult.Exception)
                                {
                                    this.LogTools.Add(LogTools.eType.FatalError, bfDoc.LastException.Message, Global.GetFormatedException(bfDoc.LastException));

                                    ShowReturnMessage(Resource.GetString("POSPaymentExceptionError"), outMsg);
                                }
                                else
                                {
                                    this.LogTools.Add(LogTools.eType.FatalError,
                                        string.Format(Resource.GetString("POSPaymentError")),
                                        outMsg);

                                    ShowReturnMessage(Resource.GetString("POSAttention"), outMsg);
                                }

                                jsonpayment.retvalue1 = "NotValid";

                                jsonpayment.retvalue2 = "";

                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                UpdatePaymentTotalValue();

                                throw new Exception("");
                            }

                            // The open document keeps the covers that were not paid. For example,
                            // 6 covers with 2 paid leaves 4, and it never goes below 0.
                            if (paxsplitted > 0)
                            {
                                nrpax = nrpax - paxsplitted;

                                if (nrpax < 0)
                                {
                                    nrpax = 0;
                                }

                                DocumentHeader.Pax = nrpax;
                                jsonObject.P = DocumentHeader.Pax.ToString();
                                CompanyDatabase.SubmitChanges();
                            }

                            // For licensed delivery orders, the new paid document takes the
                            // delivery type and, if configured, the after-payment state, with the
                            // previous state first added to its history.
                            if (bFoodAndBeverageMode && isDeliverylicensed && DocumentHeader.InternalType == (byte)eDocumentInternalType.Delivery)
                            {
                                keepheader.InternalType = DocumentHeader.InternalType;

                                if (generalConfiguration.AfterPaymentStateID != null)
                                {
                                    bfDoc.AddCurrentStateToDocumentHistory(keepheader);

                                    int? oldStateId = DocumentHeader.StateID;

                                    keepheader.StateID = generalConfiguration.AfterPaymentStateID;

                                    if (keepheader.StateID != oldStateId)
                                    {
                                        DocumentHeader.StateUserAccountID = CurrentSession.UserAccount.ID;
                                        DocumentHeader.StateDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                                    }
                                }

                                CompanyDatabase.SubmitChanges();
                            }

                        }
                        else
                        {
                            // For a full close of a delivery order, the after-payment state is
                            // applied to the document itself before it is closed.
                            if (bFoodAndBeverageMode && isDeliverylicensed && DocumentHeader.InternalType == (byte)eDocumentInternalType.Delivery)
                            {
                                if (generalConfiguration.AfterPaymentStateID != null)
                                {
                                    bfDoc.AddCurrentStateToDocumentHistory(DocumentHeader);

                                    int? oldStateId = DocumentHeader.StateID;

                                    DocumentHeader.StateID = generalConfiguration.AfterPaymentStateID;

                                    if (DocumentHeader.StateID != oldStateId)
                                    {
                                        DocumentHeader.StateUserAccountID = CurrentSession.UserAccount.ID;
                                        DocumentHeader.StateDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                                    }

                                    CompanyDatabase.SubmitChanges();
                                }
                            }

                            // If closing fails, the empty exception again routes to the catch,
                            // which resets the pending payments.
                            if (!CloseDocument())
                            {
                                jsonpayment.retvalue2 = "";

                                txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                                UpdatePaymentTotalValue();

                                throw new Exception("");
                            }

                            //keepheader tem o novo documentheaderid
                            keepheader = DocumentHeader;
                        }


                        // When closing changed the document type, the stored payment of the
                        // resulting header is read back to report its change amount. First()
                        // throws into the catch if none is stored.
                        if (keepheader.DocumentTypeID != olddocumenttypeid)
                        {

                            var payment = CompanyDatabase.DocumentHeaderPayments.Where(t => t.DocumentHeaderID == keepheader.ID).First();

                            if (jsonpayment.retvalue2 != "*")
                            {
                                jsonpayment.retvalue2 = Global.GetFormatedValue(payment.ExchangeValueInLocalCurrency, localCurrency.DocumentDecimals, true);
                            }
                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                            if (payment.PaymentType.AllowExchange)
                            {
                                ShowPoleDisplayFinalPayment(localCurrency.Designation, paymentEntered, payment.ExchangeValueInLocalCurrency);
                            }
                        }

                        // Each payment that spent a credit document links the current document to
                        // that credit document, with the amount spent in document currency on both
                        // sides.
                        if (listDocumentHeaderPayment.Where(p => (p.CreditDocumentHeaderID ?? 0) > 0).Count() > 0)
                        {
                            foreach(DocumentHeaderPayment payment in listDocumentHeaderPayment)
                            {
                                if ((payment.CreditDocumentHeaderID ?? 0) > 0)
                                {
                                    DorneTia.DocumentRelation relation = new DorneTia.DocumentRelation()
                                    {
                                        SourceDocumentHeaderID = DocumentHeader.ID,
                                        TargetDocumentHeaderID = payment.CreditDocumentHeaderID.Value,
                                        TotalInSourceDocumentCurrency = payment.PaymentValueInDocumentCurrency,
                                        TotalInTargetDocumentCurrency = payment.PaymentValueInDocumentCurrency
                                    };

                                    CompanyDatabase.DocumentRelations.InsertOnSubmit(relation);
                                }
                            }

                            CompanyDatabase.SubmitChanges();
                        }

                        // Documents linked to a PMS are sent after closing, except for the
                        // interface type that only copies guest details.
                        if (DocumentHeader.PMSInterfaceID != null)
                        {
                            if (CompanyDatabase.PMSInterfaces.Single(p => p.ID == DocumentHeader.PMSInterfaceID).Type != (byte)ePMSInterfaceType.MicrosoftDynamicsBeLive)
                            {
                                // For interfaces below 2.70, a failed send is shown and logged,
                                // but the document stays closed and the method continues to print.
                                if (pmsversion < new Version(2, 70))
                                {
                                    BFPMS bfPMS = new BFPMS(CompanyDatabase);
                                    BFPMS.eErrorNumber result = bfPMS.SendDocumentToPMS(defaultpmsid, CurrentSession.TerminalConfiguration.ServiceZoneID, workingdate, keepheader, false);
                                    if (result != BFPMS.eErrorNumber.OperationSuccessfully)
                                    {
                                        string messageError = Resource.GetString(BFPMS.GetErrorNumberResourceID(result, BFPMS.ePMSOperation.DocumentPayment));
                                        ShowReturnMessage(Resource.GetString("POSAttention"), messageError);
                                        if (result == BFPMS.eErrorNumber.Exception && bfPMS.LastException != null)
                                        {
                                            messageError += "<BR />" + Global.GetFormatedException(bfPMS.LastException);
                                        }
                                        this.LogTools.Add(LogTools.eType.Warning, "PMS", string.Format(Resource.GetString("POSPMSErrorOnPayment"), messageError, DocumentHeader.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader), DocumentHeader.DocumentDate.ToShortDateString(), pms.Designation, (!string.IsNullOrEmpty(folio)) ? folio : "0"));
                                    }
                                }
                                else
                                {
                                    BFPMS bfPMS = new BFPMS(CompanyDatabase);
                                    // Newer interfaces can be told to ignore the credit limit, but
                                    // only from version 2.80 and when the service zone allows it.
                                    BFPMS.eErrorNumber result = bfPMS.SendDocumentToPMS(defaultpmsid, CurrentSession.TerminalConfiguration.ServiceZoneID, workingdate, keepheader, ((pmsversion >= new Version(2, 80)) && CurrentSession.TerminalConfiguration.ServiceZone.IgnorePMSCreditLimit));

                                    // A failure other than over-limit-but-done throws into the
                                    // catch. The document is already closed by then; the catch
                                    // clears the pending payments and reports NotValid.
                                    if (result != BFPMS.eErrorNumber.OperationSuccessfully && result != BFPMS.eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit)
                                    {
                                        string messageError = Resource.GetString(BFPMS.GetErrorNumberResourceID(result, BFPMS.ePMSOperation.DocumentPayment));
                                        if (result == BFPMS.eErrorNumber.Exception && bfPMS.LastException != null)
                                        {
                                            messageError += "<BR />" + Global.GetFormatedException(bfPMS.LastException);
                                        }
                                        string pmsmessage = Resource.GetString("POSPMSErrorOnPayment");
                                        string logmsg = string.Format(pmsmessage, messageError, DocumentHeader.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader), DocumentHeader.DocumentDate.ToShortDateString(), pms.Designation, (!string.IsNullOrEmpty(folio)) ? folio : "0");
                                        this.LogTools.Add(LogTools.eType.Warning, "PMS", logmsg);
                                        throw new Exception(logmsg + "<BR />" + Resource.GetString(BFPMS.GetErrorNumberResourceID(result, BFPMS.ePMSOperation.DocumentPayment)));
                                    }
                                    else
                                    {
                                        // A Warning limit found before payment is reported once
                                        // the posting is done, using the same text as the
                                        // over-limit-but-done result.
                                        if (limitType != null)
                                        {
                                            if (limitType == BFPMS.eLimitationType.Warning)
                                            {
                                                string messageError = Resource.GetString(BFPMS.GetErrorNumberResourceID(BFPMS.eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit, BFPMS.ePMSOperation.DocumentPayment));
                                                ShowReturnMessage(Resource.GetString("POSAttention"), messageError);
                                                if (result == BFPMS.eErrorNumber.Exception && bfPMS.LastException != null)
                                                {
                                                    messageError += "<BR />" + Global.GetFormatedException(bfPMS.LastException);
                                                }

                                                this.LogTools.Add(LogTools.eType.Warning, "PMS", string.Format(Resource.GetString("POSPMSErrorOnPayment"), messageError, DocumentHeader.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader), DocumentHeader.DocumentDate.ToShortDateString(), pms.Designation, (!string.IsNullOrEmpty(folio)) ? folio : "0"));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Marks a successful close in the operation log.
                        Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, "*********************** End Document Close without error **********************");
                    }


                    catch (Exception e)
                    {
                        // If no message is already shown, the exception is logged and its text is
                        // shown when it is not empty. Otherwise the existing message is logged
                        // with the exception details.
                        if (txtMessage.Text == "")
                        {
                            this.LogTools.Add(LogTools.eType.Warning, e.Message, Global.GetFormatedException(e));
                            if (e.Message != "")
                            {
                                ShowReturnMessage(Resource.GetString("POSAttention"), e.Message);
                            }
                        }
                        else
                        {
                            this.LogTools.Add(LogTools.eType.Warning, txtMessage.Text, Global.GetFormatedException(e));
                        }

                        Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.POSClosingDocument, "*********************** End Document Close with error " + txtMessage.Text + " - " + Global.GetFormatedException(e) + " **********************");

                        // Every failure in the closing block ends the same way: payments cleared,
                        // NotValid with no change amount, and labels refreshed.
                        listDocumentHeaderPayment.Clear();
                        jsonpayment.retvalue1 = "NotValid";
                        jsonpayment.retvalue2 = "";
                        txtPaymentOperationValues.Text = js.Serialize(jsonpayment);
                        UpdatePaymentTotalValue();

                        return false;
                    }

                    // Collects drawer and print output to be run by the client browser in one
                    // batch.
                    InternalReports.cContentToBeProcessedByClient reportsToPrint = new InternalReports.cContentToBeProcessedByClient();

                    // The cash drawer opens when any stored payment of this document uses a type
                    // set to open the drawer.
                    if (CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == DocumentHeader.ID && p.PaymentType.OpenDrawer == true).FirstOrDefault() != null)
                    {
                        cPeripheralTools pt = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(Request));

                        if (pt.CashDrawer.Open(CurrentSession.Company.Number))
                        {
                            reportsToPrint.Add(pt.CashDrawer.GetContentForClient());
                        }
                    }

                    // Printing follows the client's print flag. A gift ticket is included unless
                    // the gift-ticket field is "0".
                    PrintDocument(keepheader, ref reportsToPrint, (jsonpayment.print == "true") ? true : false, (txtGiftTicket.Text == "0") ? false : true);

                    if (reportsToPrint.HasContent())
                    {
                        // With the print flag "false", the output goes to the terminal's POS
                        // printer connection, or to the redirected printer when one is configured.
                        if (jsonpayment.print == "false")
                        {
                            if (CurrentSession.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                reportsToPrint.SetConnectionProperties((ePeripheralConnectionType)CurrentSession.TerminalConfiguration.PrinterPOSConnectionType, CurrentSession.TerminalConfiguration.PrinterPOSAddress, CurrentSession.TerminalConfiguration.POSPrintInRawMode);
                            }
                            else
                            {
                                reportsToPrint.SetConnectionProperties((ePeripheralConnectionType)CurrentSession.TerminalConfiguration.RedirectedPrinterPOSConnectionType, CurrentSession.TerminalConfiguration.RedirectedPrinterPOSAddress, CurrentSession.TerminalConfiguration.RedirectedPOSPrintInRawMode.Value);
                            }
                        }
                        // The client script marks a peripheral operation as in progress and shows
                        // the overlay while printing runs.
                        reportsToPrint.Process(this, CurrentSession.Path.HTTP.Scripts, "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingDocument; ShowOverlay();");
                    }

                    if (bFoodAndBeverageMode)
                    {
                        // The line selection is used up by this payment, so it is cleared.
                        HttpContext.Current.Session[SESSION_POS_LASTSELECTIONIDS] = null;

                        // After a split, the original document is still open. Its hash is
                        // regenerated, the view refreshed, and PartialPayed tells the client to
                        // return to the order instead of starting a new sale.
                        if (!DocumentHeader.IsClosed)
                        {
                            DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));

                            RefreshDocument();

                            jsonpayment.retvalue1 = "PartialPayed";

                            txtPaymentOperationValues.Text = js.Serialize(jsonpayment);

                            UpdatePaymentTotalValue();

                            PanelOrdersInside2.Update();

                            return false;

                        }
                    }

                    // A fully closed sale resets the screen to a new document and clears the
                    // active document ID from the session.
                    NewDocument(false);

                    RefreshDocument();

                    Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = null;

                    return false;
                }
            }

            // Partial payment, or empty payment text: the remaining amount and total are
            // refreshed, and the pole display and LCD show what was just paid and what is left.
            lblPanelPaymentToPayValue.Text = Global.GetFormatedValue(totaltopay, localCurrency.DocumentDecimals, true);
            lblPanelPaymentTotalValue.Text = Global.GetFormatedValue(doctotal, localCurrency.DocumentDecimals, true);
            UpdatepanelPanelPaymentTotalValue.Update();
            ShowPoleDisplayPayment(localCurrency.Designation, paymentEntered, totaltopay);
            UpdateLCDPanel(lblPanelPaymentToPayValue.Text);
            // The only true result, meaning the document remains open for further payments.
            return true;
        }
    }
}
