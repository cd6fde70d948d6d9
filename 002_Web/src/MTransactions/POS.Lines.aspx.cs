using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using DorneTia;
using Web.BusinessFunctions;
using static Web.InternalReports;

namespace Web.MTransactions
{
    /// <summary>
    /// The point of sale's lines, totals, payments and printing, and the devices beside it: the
    /// pole display, the cash payment machine and the payment by phone.
    /// </summary>
    public partial class POS : WebUIBasePage
    {
        /// <summary>
        /// One payment entered on the payment panel, as the client sends it: the value, the
        /// payment type, the phone of a payment by phone (ph), the confirmation of the credit
        /// limit warning (cp), the credit document's code (cd), the consumption classification
        /// (px), whether to print (print), and what the server answers (retvalue1, retvalue2).
        /// </summary>
        public class JSONPayment
        {
            public string payment;
            public string paymenttype;
            public string ph;
            public string cp;
            public string cd;
            public string px;
            public string print;
            public string retvalue1;
            public string retvalue2;
        }

        #region Lines

        /// <summary>
        /// The lines of the document as the orders' panel shows them.
        /// </summary>
        private void BindDocumentDetails()
        {
            PlaceHolder1.Controls.Clear();
            PlaceHolder1.Controls.Add(new LiteralControl(DocumentHeader == null || !IsDocumentSaved() ? "" : BindDocumentDetailsDelivery(DocumentHeader.ID)));
            txtDocumentDetailsJson.Text = "";
        }

        /// <summary>
        /// One line whose group start changed, for the client to redraw.
        /// </summary>
        private void BindDocumentDetails(int documentDetailID, bool startGroup)
        {
            txtDocumentDetailsJson.Text = new JavaScriptSerializer().Serialize(new { id = documentDetailID, sg = startGroup });
        }

        /// <summary>
        /// One line added ("+") or changed ("=") for the client, beside the others already sent
        /// in this request.
        /// </summary>
        private void BindDocumentDetail(bool bParent, string operation, int sortOrder, int documentDetailID, string designation, decimal unitaryPriceWithTaxes, decimal unitaryPriceWithoutTaxes, double quantity, string unitCode,
            decimal totalWithTaxes, decimal totalWithoutTaxes, bool isDescriptive, bool isRequested, int articleID, string articleCode)
        {
            string html = BuildDocumentDetailHTML(sortOrder, documentDetailID, designation, unitaryPriceWithTaxes, unitaryPriceWithoutTaxes, quantity, unitCode, totalWithTaxes, totalWithoutTaxes, isRequested, articleID, articleCode, isDescriptive, false, false, 0, null, false)
                .Replace("|ExtrasHolds|", "").Replace("|CMENU|", "");
            string entry = new JavaScriptSerializer().Serialize(new { o = operation, p = bParent, so = sortOrder, id = documentDetailID, html = html });
            txtDocumentDetailsJson.Text = txtDocumentDetailsJson.Text.HasContent() ? txtDocumentDetailsJson.Text + "|||" + entry : entry;
        }

        /// <summary>
        /// The HTML of one line: its designation, quantity and value (with or without taxes as
        /// the document's prices are), and the place of the lines below it ("|ExtrasHolds|") and
        /// of the menu mark ("|CMENU|"). The last main line carries "cDDLast".
        /// </summary>
        private string BuildDocumentDetailHTML(int sortOrder, int documentDetailID, string designation, decimal unitaryPriceWithTaxes, decimal unitaryPriceWithoutTaxes, double quantity, string unitCode,
            decimal totalWithTaxes, decimal totalWithoutTaxes, bool isRequested, int articleID, string articleCode, bool isDescriptive, bool isExtra, bool isHold, int parentDocumentDetailID, int? questionID, bool startGroup)
        {
            bool pricesIncludeTax = DocumentHeader == null || DocumentHeader.PricesIncludeTax;
            byte decimals = DocumentForeign?.DocumentCurrency?.DocumentDecimals ?? localCurrency.DocumentDecimals;
            string cssClass = "cDD" + (parentDocumentDetailID == 0 ? " cDDLast |CMENU|" : " cDDChild") + (isDescriptive ? " cDesc" : "") + (isExtra ? " cExtra" : "") + (isHold ? " cHold" : "")
                + (isRequested ? " cReq" : "") + (startGroup ? " cSep" : "");

            return string.Format("<div class='{0}' data-id='{1}' data-so='{2}' data-p='{3}' data-a='{4}' data-ac='{5}' data-q='{6}'><span class='cDDDesignation'>{7}</span>{8}|ExtrasHolds|</div>",
                cssClass, documentDetailID, sortOrder, parentDocumentDetailID, articleID, HttpUtility.HtmlAttributeEncode(articleCode), questionID, HttpUtility.HtmlEncode(designation),
                isDescriptive ? "" : string.Format("<span class='cDDQuantity'>{0} {1}</span><span class='cDDPrice'>{2}</span><span class='cDDTotal'>{3}</span>",
                    Global.GetFormatedValue(quantity, generalConfiguration.QuantityNumberOfDecimals), HttpUtility.HtmlEncode(unitCode),
                    Global.GetFormatedValue(pricesIncludeTax ? unitaryPriceWithTaxes : unitaryPriceWithoutTaxes, decimals, true),
                    Global.GetFormatedValue(pricesIncludeTax ? totalWithTaxes : totalWithoutTaxes, decimals, true)));
        }

        /// <summary>
        /// Cancels lines of the table: the parameter is the cancel reason, '@', and the lines
        /// separated by '|'. Lines already requested stay as canceled with their reason.
        /// </summary>
        private void CancelSelectedDetails(string parameter, bool bExitingTable)
        {
            string[] values = parameter.Split('@');
            int cancelReasonID = values[0].AsInt32();
            List<int> ids = values[1].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(id => Convert.ToInt32(id)).ToList();
            if (!ids.Any())
            {
                return;
            }

            BFPOS bfPOS = new BFPOS(CompanyDatabase, CurrentSession.CompanyCertificationCountry, generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.UserAccount);
            BFPOS.cRequestsSettings settings = NewRequestsSettings(ids);
            BFPOS.CancelRequestsResult result = bfPOS.CancelRequests(ids, settings);
            if (result.Status != BFPOS.eCancelRequestStatus.AllOk)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString(result.Status == BFPOS.eCancelRequestStatus.NoPermissionToOthersTable ? "POSCantUseOthersTables" : "POSCantRemoveDocument"));
                return;
            }

            if (cancelReasonID > 0)
            {
                foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID) && dd.IsCanceled))
                {
                    detail.RequestCancelReasonID = cancelReasonID;
                }
                CompanyDatabase.SubmitChanges();
            }
            ProcessContentForClient(settings.ContentToBeProcessedByClient, "PrintingOrder");

            if (!bExitingTable)
            {
                ReloadCurrentDocument(DocumentHeader.ID);
                DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
                RefreshDocument();
            }
        }

        private BFPOS.cRequestsSettings NewRequestsSettings(List<int> documentDetailIDs)
        {
            return new BFPOS.cRequestsSettings()
            {
                Resource = Resource,
                Company = CurrentSession.Company,
                ApplicationInfo = CurrentSession.ApplicationInfo,
                CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                DocumentHeader = DocumentHeader,
                ServiceZone = ServiceZone,
                TerminalConfiguration = CurrentSession.TerminalConfiguration,
                UserAccount = CurrentSession.UserAccount,
                DocumentDetailIDs = documentDetailIDs,
                CanPrintUsingADifferentTread = true,
                LogTools = LogTools,
                Path = CurrentSession.Path
            };
        }

        /// <summary>
        /// Before payment, where the service zone groups articles, equal lines (same article,
        /// unit, price, discounts and split, nothing below them) become one; the selection
        /// follows the line they joined. True when any line was joined.
        /// </summary>
        private bool GrouDetails()
        {
            if (!CurrentSession.TerminalConfiguration.ServiceZone.GroupArticlesBeforePayment || DocumentHeader == null)
            {
                return false;
            }

            List<int> selected = (List<int>)Session[SESSION_POS_LASTSELECTIONIDS];
            bool stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            List<int> parents = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && dd.ParentDocumentDetailID != null).Select(dd => dd.ParentDocumentDetailID.Value).ToList();
            var groups = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && !dd.IsCanceled && dd.ParentDocumentDetailID == null && !dd.IsDescriptive && dd.PromotionID == null)
                .ToList()
                .Where(dd => !parents.Contains(dd.ID) && (selected == null || selected.Contains(dd.ID)))
                .GroupBy(dd => new { dd.ArticleID, dd.UnitID, dd.UnitaryPriceWithTaxesBeforeDiscounts, dd.DiscountPercentage1, dd.DiscountPercentage2, dd.TableSplitNumber, dd.IsRequested, dd.Remarks })
                .Where(g => g.Count() > 1)
                .ToList();

            foreach (var group in groups)
            {
                DocumentDetail first = group.OrderBy(dd => dd.SortOrder).First();
                foreach (DocumentDetail other in group.Where(dd => dd.ID != first.ID).ToList())
                {
                    cEditingDocumentDetail joining = bfDoc.LoadFromDocumentDetail(other);
                    int otherID = other.ID;
                    bfDoc.RemoveDocumentDetail(stockControl, otherID, currentDateTime, false);
                    bfDoc.JoinDetailsIntoExistingDocumentDetail(stockControl, DocumentHeader, DocumentForeign.DocumentCurrency ?? localCurrency, first.ID, ref joining, currentDateTime);
                    if (selected != null)
                    {
                        selected.Remove(otherID);
                    }
                }
            }

            Session[SESSION_POS_LASTSELECTIONIDS] = selected;
            return groups.Any();
        }

        /// <summary>
        /// The promotions that offer the cheapest of every X articles (each line of one unit):
        /// among the lines to pay, grouped by promotion, the cheapest lines of each full set of X
        /// are not paid. True when a line changed.
        /// </summary>
        private bool RecalculatePromotions()
        {
            if (DocumentHeader == null)
            {
                return false;
            }

            List<int> selected = (List<int>)Session[SESSION_POS_LASTSELECTIONIDS];
            bool stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bool changed = false;

            var groups = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && !dd.IsCanceled && dd.PromotionType == (byte)ePromotionType.TakeXPayYOfferCheapest && dd.PromotionTakeX > 0)
                .ToList()
                .Where(dd => selected == null || selected.Contains(dd.ID))
                .GroupBy(dd => dd.PromotionID);

            foreach (var group in groups)
            {
                List<DocumentDetail> lines = group.OrderByDescending(dd => dd.UnitaryPriceWithTaxesBeforeDiscounts).ThenBy(dd => dd.ID).ToList();
                int takeX = lines.First().PromotionTakeX, payY = lines.First().PromotionPayY;
                for (int i = 0; i < lines.Count; i++)
                {
                    bool offered = i < lines.Count - lines.Count % takeX && i % takeX >= payY;
                    double quantityForTotal = offered ? 0 : lines[i].Quantity;
                    if (lines[i].QuantityForTotal != quantityForTotal)
                    {
                        cEditingDocumentDetail editing = bfDoc.LoadFromDocumentDetail(lines[i]);
                        editing.QuantityForTotal = quantityForTotal;
                        bfDocCalc.RecalculateDocumentDetailValues(DocumentHeader, DocumentForeign.DocumentCurrency ?? localCurrency, ref editing);
                        bfDoc.ReplaceDocumentDetail(stockControl, DocumentHeader, lines[i].ID, ref editing, currentDateTime);
                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Splits each line into equal parts (splittype "B": the value is the number of parts);
        /// each part is a list of the lines it got.
        /// </summary>
        private bool SplitDocumentDetails(List<int> detailIDslist, double value, string splittype, out List<int>[] splitDetails)
        {
            int parts = (int)Math.Round(value);
            splitDetails = new List<int>[Math.Max(parts, 0)];
            if (parts < 1 || splittype != "B")
            {
                return false;
            }
            for (int i = 0; i < parts; i++)
            {
                splitDetails[i] = new List<int>();
            }

            bool stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            Currency currency = DocumentForeign.DocumentCurrency ?? localCurrency;

            foreach (int id in detailIDslist)
            {
                cEditingDocumentDetail line;
                if (!bfDoc.LoadFromDocumentDetailID(id, out line))
                {
                    continue;
                }
                line.Quantity = line.Quantity / parts;
                line.QuantityForTotal = line.QuantityForTotal / parts;
                bfDocCalc.RecalculateDocumentDetailValues(DocumentHeader, currency, ref line);
                if (!bfDoc.ReplaceDocumentDetail(stockControl, DocumentHeader, id, ref line, currentDateTime))
                {
                    return false;
                }
                splitDetails[0].Add(id);
                for (int i = 1; i < parts; i++)
                {
                    cEditingDocumentDetail copy = bfDoc.LoadFromDocumentDetail(CompanyDatabase.DocumentDetails.Single(dd => dd.ID == id));
                    copy.ID = 0;
                    DocumentDetail inserted;
                    bfDoc.InsertDocumentDetail(stockControl, DocumentHeader, ref copy, currentDateTime, out inserted);
                    splitDetails[i].Add(inserted.ID);
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the selected lines into equal parts and bills each part on its own.
        /// </summary>
        private void SplitDetailsByPartsAndBill(List<int> detailIDslist, double value, string splittype)
        {
            List<int>[] splitDetails;
            if (!SplitDocumentDetails(detailIDslist, value, splittype, out splitDetails))
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSBillCouldntCreateSplit"));
                return;
            }
            ReloadCurrentDocument(DocumentHeader.ID);
            foreach (List<int> part in splitDetails.Where(p => p.Any()))
            {
                BillIdsList(part, true);
            }
        }

        #endregion

        #region Totals

        /// <summary>
        /// The document's totals, rounded as its currency rounds documents.
        /// </summary>
        private void UpdateRoundedTotals()
        {
            if (DocumentHeader == null || !IsDocumentSaved())
            {
                DocumentTotals = null;
                return;
            }
            Currency currency = DocumentForeign?.DocumentCurrency ?? new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            DocumentTotals = bfDocCalc.GetRoundedDocumentTotals(DocumentHeader, currency.DocumentRounding);
        }

        private decimal GetDocumentTotal()
        {
            if (DocumentTotals == null)
            {
                UpdateRoundedTotals();
            }
            return DocumentTotals == null ? 0 : DocumentTotals.Total;
        }

        /// <summary>
        /// What is to pay without the tip: the selected lines, at a table, or the document.
        /// </summary>
        private decimal GetTotalToPayWithoutTip()
        {
            List<int> selected = (List<int>)Session[SESSION_POS_LASTSELECTIONIDS];
            if (bFoodAndBeverageMode && selected != null && selected.Any())
            {
                return GetSelectedDocumentDetailsTotalOnlyRoundedIfRoundedByLine(selected);
            }
            return GetDocumentTotal();
        }

        private decimal GetTotalToPay()
        {
            return GetTotalToPayWithoutTip() + Convert.ToDecimal(Session[SESSION_POS_PAYMENT_TIPVALUE] ?? 0M);
        }

        /// <summary>
        /// The sum of the lines not canceled, as they stand.
        /// </summary>
        private decimal GetLinesTotalToPay()
        {
            return CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && !dd.IsCanceled).Select(dd => (decimal?)dd.TotalWithTaxes).Sum() ?? 0;
        }

        /// <summary>
        /// The selected lines with those below them; rounded to the currency's rounding when the
        /// totals are rounded line by line.
        /// </summary>
        public decimal GetSelectedDocumentDetailsTotalOnlyRoundedIfRoundedByLine(List<int> selectedDocumentDetailIDs)
        {
            decimal total = GetDocumentDetailAndChilsTotal(selectedDocumentDetailIDs);
            if (generalConfiguration.DocumentTotalsRoundingType != (byte)eDocumentTotalsRoundingType.WhenClosingDocument && DocumentHeader != null)
            {
                Currency currency = DocumentForeign?.DocumentCurrency ?? localCurrency;
                total = new BFCalculation(CompanyDatabase, generalConfiguration).Round(total, currency.DocumentRounding);
            }
            return total;
        }

        private void ResetPayments()
        {
            if (listDocumentHeaderPayment == null)
            {
                listDocumentHeaderPayment = new List<DocumentHeaderPayment>();
            }
            listDocumentHeaderPayment.Clear();
            Session[SESSION_POS_PAYMENT_LIST] = listDocumentHeaderPayment;
        }

        private void ResetTip()
        {
            Session[SESSION_POS_PAYMENT_TIPVALUE] = null;
            Session[SESSION_POS_PAYMENT_TIPPERCENTAGE] = null;
            if (jsonObject != null)
            {
                jsonObject.T = "0";
            }
        }

        private void RecalculateDocumentValues(params DocumentDetail[] newDocumentDetails)
        {
            bfDocCalc.RecalculateDocumentValues(DocumentHeader, newDocumentDetails);
            UpdateRoundedTotals();
        }

        #endregion

        #region Payments

        /// <summary>
        /// The payment types the user's group may not use in this service zone, and those no
        /// longer active.
        /// </summary>
        private List<PaymentType> GetNotAvailablePaymentTypes()
        {
            List<int> notAvailable = new BFPaymentType(CompanyDatabase).GetListPaymentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.TerminalConfiguration.ServiceZoneID, CurrentSession.AccessType, false, null, null, null);
            return CompanyDatabase.PaymentTypes.Where(pt => !pt.IsActive || notAvailable.Contains(pt.ID)).ToList();
        }

        /// <summary>
        /// A document type can be issued to an entity of electronic documents when it has an
        /// active serial for them on the date.
        /// </summary>
        private bool isValidDocumentTypeSerial(int documentTypeID, DateTime date, eEntityElectronicDocumentsType electronicDocumentsType)
        {
            return new BFDocumentType(CompanyDatabase).GetActiveSerials(CurrentSession.ApplicationInfo, documentTypeID, date, electronicDocumentsType).Any();
        }

        /// <summary>
        /// The cash payment machine takes (or, for a negative value, gives back) the value; its
        /// state is left in the session for the client to follow.
        /// </summary>
        private void GetCPMSValue(JSONPayment jsonpayment, decimal doctotal, decimal value)
        {
            try
            {
                CashPaymentManagementSystem cpms = new CashPaymentManagementSystem(this, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount);
                CashPaymentManagementSystem.OperationResult result;
                if (value < 0)
                {
                    result = cpms.Credit(-value);
                }
                else
                {
                    decimal received;
                    result = cpms.Debit(value, out received);
                }
                if (result != CashPaymentManagementSystem.OperationResult.OK && result != CashPaymentManagementSystem.OperationResult.Success && LogTools != null)
                {
                    LogTools.Add(LogTools.eType.Warning, cpms.GetErrorMessage(result), string.Join(", ", cpms.listCommandHistory), null);
                }
            }
            catch (Exception ex)
            {
                if (LogTools != null)
                {
                    LogTools.Add(LogTools.eType.Warning, ex.Message, Global.GetFormatedException(ex), null);
                }
            }
        }

        /// <summary>
        /// A payment by phone: the request goes to the payment provider, and its state (waiting,
        /// then its result) is left in the session for the client to follow.
        /// </summary>
        private static void POSElectronicaPayment(POS page, JSONPayment jsonpayment)
        {
            try
            {
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_STATUS] = eElectronicPaymentStatus.Processing;
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_MESSAGE] = "";

                BFElectronicPayment bfElectronicPayment = new BFElectronicPayment(page.GetNewCompanyDatabaseContext(), page.Resource, page.CurrentSession.ApplicationInfo, page.CurrentSession.Company);
                decimal value = WebUIBaseDefinitions.ConvertToDecimal(jsonpayment.payment);
                bfElectronicPayment.RequestMBWay(page.DocumentHeader.ID, jsonpayment.ph, value);
                while (bfElectronicPayment.MBWayProcessing())
                {
                    Thread.Sleep(1000);
                }

                BFElectronicPayment.eProcessingResult result = bfElectronicPayment.MBWayResultStatus();
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_STATUS] = result == BFElectronicPayment.eProcessingResult.Paid ? eElectronicPaymentStatus.Finished : eElectronicPaymentStatus.Error;
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_MESSAGE] = result.ToString();
            }
            catch (Exception ex)
            {
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_STATUS] = eElectronicPaymentStatus.Error;
                page.Session[SESSION_ELECTRONICPAYMENT_OPERATION_MESSAGE] = ex.Message;
            }
        }

        #endregion

        #region Printing

        /// <summary>
        /// Prints the closed document (and its gift ticket when asked), or generates it for the
        /// preview when it is not to be printed or its type previews.
        /// </summary>
        private void PrintDocument(DorneTia.DocumentHeader documentHeader, ref cContentToBeProcessedByClient ContentToBeProcessedByClient, bool print, bool bPrintGift = false)
        {
            eDocumentPrintOptions printOptions = print && !documentHeader.DocumentType.PrintPreview ? eDocumentPrintOptions.Print : eDocumentPrintOptions.GeneratePreviewScript;
            DorneTia.DocumentHeader keep = DocumentHeader;
            DocumentHeader = documentHeader;
            try
            {
                PrintDocumentCopy(ref ContentToBeProcessedByClient, bPrintGift, printOptions, "");
            }
            finally
            {
                DocumentHeader = keep;
            }
        }

        /// <summary>
        /// The lines of a request printed on their preparation center (with the reason of a fire).
        /// </summary>
        private eDocumentPrintResult PrintRequestsInPreparationCenter(BFPrint.cDetailsContent detailsContent, PreparationCenter preparationCenter, ReportTools.eReportType reportType, bool canUseDifferentThread,
            ref cContentToBeProcessedByClient ContentToBeProcessedByClient, int tableNumber, FireReason fireReason)
        {
            try
            {
                BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo, ref ContentToBeProcessedByClient);
                return bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
                {
                    Page = this,
                    LogTools = LogTools,
                    ReportType = reportType,
                    Company = CurrentSession.Company,
                    CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,
                    TerminalConfiguration = CurrentSession.TerminalConfiguration,
                    ServiceZone = ServiceZone,
                    UserAccount = CurrentSession.UserAccount,
                    PreparationCenter = preparationCenter,
                    Path = CurrentSession.Path,
                    Resource = Resource,
                    DocumentHeader = DocumentHeader,
                    DetailsContent = detailsContent,
                    FireReason = fireReason,
                    CanUseDifferentThread = canUseDifferentThread
                });
            }
            catch (Exception ex)
            {
                LogTools.Add(LogTools.eType.PrintError, ex.Message, Global.GetFormatedException(ex), null);
                return eDocumentPrintResult.Exception;
            }
        }

        #endregion

        #region Pole display

        /// <summary>
        /// A line added: its designation, and its unit price or total as the terminal shows them.
        /// </summary>
        private void ShowPoleDisplayDocumentDetail(DocumentDetail documentDetail)
        {
            decimal value = CurrentSession.TerminalConfiguration.PoleDisplayMessageArticleValueType == (byte)ePoleDisplayValueType.DetailUnitaryPrice ? documentDetail.UnitaryPriceWithTaxesAfterDiscounts : documentDetail.TotalWithTaxes;
            string quantity = CurrentSession.TerminalConfiguration.PoleDisplayMessageArticleValueType == (byte)ePoleDisplayValueType.DetailUnitaryPrice ? Global.GetFormatedValue(documentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals) + " x " : "";
            ShowPoleDisplay(string.IsNullOrEmpty(documentDetail.ShortDesignation) ? documentDetail.Designation : documentDetail.ShortDesignation,
                quantity + Global.GetFormatedValue(value, localCurrency.DocumentDecimals, true));
        }

        private void ShowPoleDisplayDocumentDetail(int documentDetailID)
        {
            DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.FirstOrDefault(dd => dd.ID == documentDetailID);
            if (documentDetail != null)
            {
                ShowPoleDisplayDocumentDetail(documentDetail);
            }
        }

        private void ShowPoleDisplayNextCustomer()
        {
            ShowPoleDisplay(CurrentSession.TerminalConfiguration.PoleDisplayMessageNextCustomerLine1, CurrentSession.TerminalConfiguration.PoleDisplayMessageNextCustomerLine2);
        }

        /// <summary>
        /// The total (or what is left of it) on the first row, the value paid on the second.
        /// </summary>
        private void ShowPoleDisplayPayment(string currencyDesignation, decimal value, decimal total)
        {
            ShowPoleDisplay(string.Format("{0} {1}", CurrentSession.TerminalConfiguration.PoleDisplayMessageTotal, Global.GetFormatedValue(total, localCurrency.DocumentDecimals, true)),
                string.Format("{0} {1}", currencyDesignation, Global.GetFormatedValue(value, localCurrency.DocumentDecimals, true)));
        }

        /// <summary>
        /// The value paid on the first row, the change on the second.
        /// </summary>
        private void ShowPoleDisplayFinalPayment(string currencyDesignation, decimal value, decimal change)
        {
            ShowPoleDisplay(string.Format("{0} {1}", currencyDesignation, Global.GetFormatedValue(value, localCurrency.DocumentDecimals, true)),
                Global.GetFormatedValue(change, localCurrency.DocumentDecimals, true));
        }

        private void ShowPoleDisplay(string line1, string line2)
        {
            cPeripheralTools peripheralTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(Request));
            if (peripheralTools.PoleDisplay.IsConfigured() && !peripheralTools.PoleDisplay.Show(line1, line2) && LogTools != null)
            {
                LogTools.Add(LogTools.eType.Warning, peripheralTools.LastException.Message, Global.GetFormatedException(peripheralTools.LastException), null);
            }
        }

        #endregion
    }
}
