/*
 * Runs the point-of-sale page. Each request rebuilds its business objects, restores the document's
 * companion state from the session, loads the active document and, outside table mode, starts a
 * new one when none is active. Client actions arrive as postbacks whose argument RunOperation
 * splits into an operation and a parameter; payments and paging of held documents come through
 * their own handlers. Session keys carry state between requests: the active document ID and hash,
 * the foreign and close objects, the payment list, the last selection, the issue reason, and a
 * critical message that blocks payments and paging until the client reports it seen. Saving turns
 * the in-memory header into a stored one, and closing hands it to the business layer's close
 * routine before reloading it, while the panel methods copy the header and totals into controls
 * and update their panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    /// <summary>
    /// The point of sale: its start, the operations the client posts back, and the document it
    /// works on (created, loaded, saved, closed, and the panels that show it).
    /// </summary>
    public partial class POS : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "POStransactionDocumentsIssue"; }
        }

        /// <summary>
        /// Related records of the document kept beside it: its currency and warehouses.
        /// </summary>
        private cDocumentForeign DocumentForeign;
        /// <summary>
        /// Closing data of the document, kept in the session under its own key between requests;
        /// Page_Load reads it back and NewDocument replaces it with a fresh object.
        /// </summary>
        private cDocumentClose DocumentClose;
        /// <summary>
        /// The line being edited, read from the session with no default, so it is null whenever no
        /// line is in edit; ClearEditDocumentDetail empties both this field and its session key.
        /// </summary>
        private cEditingDocumentDetail EditingDocumentDetail;

        /// <summary>
        /// The document's totals rounded as its currency rounds them.
        /// </summary>
        private cDocumentTotals DocumentTotals;

        #region Page events

        /// <summary>
        /// The order below matters: the business objects and the zone must exist before the lists
        /// are bound and the document is loaded, and the document must be loaded before deciding
        /// whether a new one is needed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A screen that the licence or the user's group refuses answers only its refusal.
            if (PageOptionAccess == null || !PageOptionAccess.CanRead)
            {
                return;
            }

            // Styles and scripts are added on every request, postbacks included.
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddCSS(CurrentSession.Style.POSModal);
            AddCSS(CurrentSession.Style.POSKeyboard);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);
            AddJS(CurrentSession.Script.POSABModal);
            AddJS(CurrentSession.Script.POSJQueryKeyboard);
            AddJS(CurrentSession.Script.POSKeyboardInit);

            // These business objects are rebuilt on each request from the company database and the
            // general configuration; BindDocumentTypes and SaveDocument use bfDoc, so it must be
            // set before them.
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            bfDocCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Single expects exactly one zone with the terminal's zone ID; a terminal without a
            // matching zone throws here.
            ServiceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == CurrentSession.TerminalConfiguration.ServiceZoneID);
            DocumentIssueType = eDocumentIssueType.CustomerStandard;

            // Tables are worked only where the zone works with them and the licence has food and
            // beverage; the windows of the point of sale read the same flags from the session.
            bFoodAndBeverageMode = ServiceZone.WorkWithTables && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
            // Delivery depends only on the licence, not on the zone.
            isDeliverylicensed = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery);
            iPmsCount = CompanyDatabase.PMSInterfaces.Count(p => p.IsActive);
            // These three values are written to the session on each request so other windows of
            // the point of sale read the same flags as this page.
            Session[SESSION_POS_FBMODE] = bFoodAndBeverageMode;
            Session[SESSION_POS_DELIVERY] = isDeliverylicensed;
            Session[SESSION_POS_PMSCOUNT] = iPmsCount;

            // When the hidden field is empty a default object is built; Page_PreRender writes
            // jsonObject back into the same field, so its values round-trip between client and
            // server.
            jsonObject = txtJSON.Text.HasContent() ? new JavaScriptSerializer().Deserialize<cJSONObject>(txtJSON.Text) : new cJSONObject() { P = "1", B = "", NP = "", T = "0", D = "0", DV = "" };

            // A missing session entry gives a fresh object for the foreign and close data.
            DocumentForeign = (cDocumentForeign)Session[SESSION_NAME_DOCUMENT_FOREIGN] ?? new cDocumentForeign();
            DocumentClose = (cDocumentClose)Session[SESSION_NAME_DOCUMENT_CLOSE] ?? new cDocumentClose();
            EditingDocumentDetail = (cEditingDocumentDetail)Session[SESSION_NAME_DOCUMENT_DETAIL];

            if (!IsPostBack)
            {
                // Document types and active warehouses are bound only on the first request; on
                // postbacks the controls keep their items.
                BindDocumentTypes();
                BindDocumentWarehouses(false, false);
            }

            // Convert.ToInt32 turns a missing session entry into 0, so LoadDocument is called with
            // 0 when no document is active.
            LoadDocument(Convert.ToInt32(Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID]));
            // Whatever LoadDocument left in these fields, from here on they are not null and the
            // session holds the same objects.
            DocumentForeign = DocumentForeign ?? new cDocumentForeign();
            DocumentClose = DocumentClose ?? new cDocumentClose();
            Session[SESSION_NAME_DOCUMENT_FOREIGN] = DocumentForeign;
            Session[SESSION_NAME_DOCUMENT_CLOSE] = DocumentClose;
            // A stored document is read again on every postback, so each request works on it as
            // it stands.
            if (IsDocumentSaved())
            {
                Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = DocumentHeader.ID;
            }

            // Outside tables the point of sale always has a document to add articles to.
            if (DocumentHeader == null && !bFoodAndBeverageMode)
            {
                CreateDocument();
            }
            // The payment list is created once and stored in the session, so later requests find a
            // list to add payments to.
            if (listDocumentHeaderPayment == null)
            {
                listDocumentHeaderPayment = new List<DocumentHeaderPayment>();
                Session[SESSION_POS_PAYMENT_LIST] = listDocumentHeaderPayment;
            }

            if (!IsPostBack)
            {
                // The titles, price types, buttons and document are drawn only on the first
                // request; postbacks redraw what their operations change.
                PanelTitleSystemDate.InnerText = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
                PanelTitleTerminalInfo.InnerText = CurrentSession.TerminalConfiguration.Designation;
                PanelTitleUserInfo.InnerText = CurrentSession.UserAccount.UserName;
                // With no document the price types are bound as for prices with taxes, so cost
                // prices are left out.
                BindDocumentTypePriceTypes(DocumentHeader == null || DocumentHeader.PricesIncludeTax);
                RefreshSystemButtons();
                RefreshDocument();
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (jsonObject != null)
            {
                // Runs after every handler, so the JSON field carries the state the request ended
                // with.
                txtJSON.Text = new JavaScriptSerializer().Serialize(jsonObject);
            }
        }

        /// <summary>
        /// The operations the client asks for: the postback's argument names the operation, and
        /// what follows its first '|' is the operation's parameter.
        /// </summary>
        protected void lnkPostBackWithValidation_Click(object sender, EventArgs e)
        {
            RunOperation(Request[postEventArgumentID]);
        }

        protected void lnkPostBackWithoutValidation_Click(object sender, EventArgs e)
        {
            // Both postback links send the same argument to the same dispatcher.
            RunOperation(Request[postEventArgumentID]);
        }

        private void RunOperation(string argument)
        {
            // An empty or missing argument does nothing.
            if (string.IsNullOrEmpty(argument))
            {
                return;
            }

            // Only the first '|' splits, so the parameter may itself contain '|'; for example
            // "Fire|12|13" gives the operation "Fire" and the parameter "12|13", and "ExitTable"
            // gives the parameter "".
            int separator = argument.IndexOf('|');
            string operation = separator < 0 ? argument : argument.Substring(0, separator);
            string parameter = separator < 0 ? "" : argument.Substring(separator + 1);

            // Names are matched exactly, case included; an unknown name matches no case and the
            // postback does nothing.
            switch (operation)
            {
                case "ArticleClick": ArticleClick(); break;
                case "Separator": SeparatorClick(); break;
                case "OpenTable": OpenTable(); break;
                case "ExitTable": ExitTable(); break;
                case "SendOrderAndExitTable": SendOrderAndExitTable(); break;
                case "Fire": FireDetails(parameter); break;
                case "Bill": BillSelectedDetails(parameter); break;
                case "Pax": SetPax(parameter); break;
                case "Discount": DiscountOnDetailsFromButton(parameter); break;
                case "Tip": DocumentTip(parameter); break;
                case "Transfer": TransferSelectedDetails(parameter); break;
                case "CancelDetails": CancelSelectedDetails(parameter, false); break;
                case "OpenDocument": OpenDocument(); break;
                // After cancelling, the document is redrawn whatever the cancel did.
                case "CancelDocument": CancelDocument(parameter.AsNullableInt32()); RefreshDocument(); break;
                case "SendToPMS":
                    // The document is redrawn only when sending to the PMS reports success.
                    if (DocumentHeader != null && SendDocumentToPMS(DocumentHeader))
                    {
                        RefreshDocument();
                    }
                    break;
                case "Reprint":
                case "Preview":
                    if (DocumentHeader != null)
                    {
                        InternalReports.cContentToBeProcessedByClient content = new InternalReports.cContentToBeProcessedByClient();
                        // The gift-ticket box holds "1" when a gift ticket is wanted; Preview asks
                        // for a preview script, Reprint prints, and the parameter is passed on to
                        // the copy printing.
                        PrintDocumentCopy(ref content, txtGiftTicket.Text == "1", operation == "Preview" ? eDocumentPrintOptions.GeneratePreviewScript : eDocumentPrintOptions.Print, parameter);
                        ProcessContentForClient(content, "PrintingDocument");
                        UpdatepanelPanelPaymentToPayValue.Update();
                    }
                    break;
                case "PRINTCLOSEDDOCUMENT":
                    // This case prints any stored document by the ID in its parameter and needs no
                    // current document; its type's PrintPreview flag picks preview or print.
                    DorneTia.DocumentHeader creditDocument = CompanyDatabase.DocumentHeaders.FirstOrDefault(dh => dh.ID == parameter.AsInt32());
                    if (creditDocument != null)
                    {
                        InternalReports.cContentToBeProcessedByClient content = new InternalReports.cContentToBeProcessedByClient();
                        PrintReturnOfGoodsCreditDocument(creditDocument, ref content, txtGiftTicket.Text == "1", creditDocument.DocumentType.PrintPreview ? eDocumentPrintOptions.GeneratePreviewScript : eDocumentPrintOptions.Print);
                        ProcessContentForClient(content, "PrintingDocument");
                        UpdatepanelPanelPaymentToPayValue.Update();
                    }
                    break;
                case "ExitPOS": ExitAndDeleteEmptyDocument(true); break;
                // Clears the key that lnkPaymentOperation_Click and MoveDocumentsOnHoldPage check,
                // so they work again.
                case "CriticalMessageSeen": Session[SESSION_POS_CRITICAL_MESSAGE] = null; break;
            }
        }

        /// <summary>
        /// One payment entered on the payment panel, as the client's JSON of it.
        /// </summary>
        protected void lnkPaymentOperation_Click(object sender, EventArgs e)
        {
            // Nothing is paid while a critical message is pending, without a document, or when the
            // client sent no payment values.
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null || DocumentHeader == null || !txtPaymentOperationValues.Text.HasContent())
            {
                return;
            }

            JSONPayment jsonpayment = new JavaScriptSerializer().Deserialize<JSONPayment>(txtPaymentOperationValues.Text);
            // Each string field the client left out is set to "", so PaymentValue never receives
            // null for them.
            jsonpayment.payment = jsonpayment.payment ?? "";
            jsonpayment.paymenttype = jsonpayment.paymenttype ?? "";
            jsonpayment.retvalue1 = jsonpayment.retvalue1 ?? "";
            jsonpayment.retvalue2 = jsonpayment.retvalue2 ?? "";
            jsonpayment.ph = jsonpayment.ph ?? "";
            jsonpayment.cd = jsonpayment.cd ?? "";
            // The payment is measured against the total to pay at this moment.
            PaymentValue(jsonpayment, GetTotalToPay());
            UpdatepanelPanelPaymentToPayValue.Update();
        }

        /// <summary>
        /// The cash drawer that the server opens (one the browser opens gets its content with the
        /// page).
        /// </summary>
        protected void lnkOpenDrawer_Click(object sender, EventArgs e)
        {
            cPeripheralTools peripheralTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(Request));
            // Open returns false on failure, and the message is taken from the tools' last
            // exception.
            if (!peripheralTools.CashDrawer.Open(CurrentSession.Company.Number))
            {
                ShowReturnMessage(Resource.GetString("POSAttention"), peripheralTools.LastException.Message);
            }
        }

        protected void lnkForceExitPOS_Click(object sender, EventArgs e)
        {
            // The empty document is dealt with before the window closes, so the exit runs while
            // the page still has its state.
            ExitAndDeleteEmptyDocument(true);
            Window.Close();
        }

        protected void lnkModalDocumentsOnHoldPrev_Click(object sender, EventArgs e)
        {
            MoveDocumentsOnHoldPage(-1);
        }

        protected void lnkModalDocumentsOnHoldNext_Click(object sender, EventArgs e)
        {
            MoveDocumentsOnHoldPage(1);
        }

        protected void lnkModalDocumentsOnHoldLast_Click(object sender, EventArgs e)
        {
            // int.MaxValue moves to the last page, because the result is clamped to the total page
            // count.
            MoveDocumentsOnHoldPage(int.MaxValue);
        }

        /// <summary>
        /// Moves the held documents' list by pages, within its first and last page.
        /// </summary>
        private void MoveDocumentsOnHoldPage(int pages)
        {
            // Paging is refused while a critical message is pending.
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
                return;

            int totalpages = Convert.ToInt32(Session[SESSION_POS_DOCUMENTSOONHOLDTOTALPAGES]);
            // The sum is taken as a long so that adding int.MaxValue cannot overflow; for example
            // page 3 plus int.MaxValue gives 2147483650, which the clamp below brings down.
            long page = (long)Convert.ToInt32(Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE]) + pages;
            // Clamped between 0 and totalpages: with 5 pages, page 4 plus 1 gives 5, page 0 minus
            // 1 gives 0, and page 3 plus int.MaxValue gives 5.
            int result = (int)Math.Max(0, Math.Min(totalpages, page));

            // The new page is stored before binding, so the next move starts from it.
            Session[SESSION_POS_DOCUMENTSOONHOLDCURRENTPAGE] = result;
            BindDocumentsOnHold(result, totalpages);
        }

        #endregion

        #region Messages

        private void ShowReturnMessage(string title, string message)
        {
            // The title and message go into fields the client reads, and updating the panel sends
            // them in a partial postback.
            txtMessageTitle.Text = title;
            txtMessage.Text = message;
            updatePanelMessage.Update();
        }

        /// <summary>
        /// A message that stops the point of sale until it is seen: every operation checks the
        /// session for it.
        /// </summary>
        private void ShowReturnCriticalMessage(string title, string message)
        {
            txtCriticalMessageTitle.Text = title;
            txtCriticalMessage.Text = message;
            // The session keeps the message until the client posts CriticalMessageSeen.
            Session[SESSION_POS_CRITICAL_MESSAGE] = message;
            updatePanelMessage.Update();
        }

        private void ProcessContentForClient(InternalReports.cContentToBeProcessedByClient content, string peripheralOperation)
        {
            // Without content nothing is sent to the client, and the overlay script is not run.
            if (content.HasContent())
            {
                // The script sets client flags naming the peripheral operation and shows the
                // overlay while the content is processed.
                content.Process(this, CurrentSession.Path.HTTP.Scripts, "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations." + peripheralOperation + "; ShowOverlay();");
            }
        }

        #endregion

        #region Document

        /// <summary>
        /// Leaves the current document: its session keys are cleared and, unless only the session
        /// is to be cleared, a new document is started (outside tables).
        /// </summary>
        private void NewDocument(bool bOnlyClearSession = false)
        {
            // Clears the header, the companion objects and the line in edit, together with every
            // session key tied to the document.
            DocumentHeader = null;
            DocumentForeign = new cDocumentForeign();
            DocumentClose = new cDocumentClose();
            EditingDocumentDetail = null;
            Session[SESSION_NAME_DOCUMENT] = null;
            Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = null;
            Session[SESSION_POS_ACTIVE_DOCUMENTHASH] = null;
            Session[SESSION_POS_LASTSELECTIONIDS] = null;
            Session[SESSION_POS_ISSUEREASON_CODE] = null;
            Session[SESSION_POS_ISSUEREASON_CODE0TEXT] = null;
            // The tip, the payments and the hidden ID field are reset too, so nothing of the old
            // document reaches the next one.
            ResetTip();
            if (listDocumentHeaderPayment != null)
            {
                // The payment list is emptied in place instead of being replaced.
                listDocumentHeaderPayment.Clear();
            }
            txtDocumentHeaderID.Text = "";
            Session[SESSION_NAME_DOCUMENT_FOREIGN] = DocumentForeign;
            Session[SESSION_NAME_DOCUMENT_CLOSE] = DocumentClose;

            // In table mode no document is created here; one starts when a table is opened.
            if (!bOnlyClearSession && !bFoodAndBeverageMode)
            {
                CreateDocument();
            }
        }

        private bool IsDocumentSaved()
        {
            // A header not yet inserted has an ID of 0 or less; only a stored header has a
            // positive ID.
            return DocumentHeader != null && DocumentHeader.ID > 0;
        }

        /// <summary>
        /// A document can be saved with a document type, its serial and a source warehouse.
        /// </summary>
        private bool IsDocumentValid()
        {
            // Requires DocumentHeader not null; type and serial are checked before the warehouse,
            // so a document missing both gets only the serial message.
            if (DocumentHeader.DocumentTypeID == 0 || DocumentHeader.DocumentSerialID == 0)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentNoDocumentSerialActive"));
                return false;
            }
            // The source warehouse must exist as a row; whether it is active is not checked here.
            if (!CompanyDatabase.Warehouses.Any(w => w.ID == DocumentHeader.SourceWarehouseID))
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the document: a new one is stored with its type's serial and number, one already
        /// stored keeps its changes.
        /// </summary>
        private bool SaveDocument()
        {
            if (!IsDocumentValid())
            {
                return false;
            }

            // The zone flag decides whether the type used here is remembered for the next document
            // of this issue type or forgotten, so the next one starts from the default; this
            // happens before the save and whatever its outcome.
            if (CurrentSession.TerminalConfiguration.ServiceZone.POSResturnToDefaultDocumentType)
            {
                Session.Remove(GetSessionNameForPreviousDocumentTypeID(DocumentIssueType));
            }
            else
            {
                Session[GetSessionNameForPreviousDocumentTypeID(DocumentIssueType)] = DocumentHeader.DocumentTypeID;
            }

            try
            {
                // The working date and time come from the configuration, terminal and company, not
                // from the server clock alone.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                if (!IsDocumentSaved())
                {
                    // The unsaved header only supplies values; the business layer creates a new
                    // stored header from them.
                    DorneTia.DocumentHeader unsaved = DocumentHeader;
                    DorneTia.DocumentHeader saved = bfDoc.CreateNewEmptyDocumentHeader(new BFDocument.NewEmptyDocument()
                    {
                        ApplicationInfo = CurrentSession.ApplicationInfo,
                        CertificationCountry = CurrentSession.CompanyCertificationCountry,
                        Company = CurrentSession.Company,
                        Resource = Resource,
                        TerminalConfiguration = CurrentSession.TerminalConfiguration,
                        UserAccountID = CurrentSession.UserAccount.ID,
                        IsPOS = true,
                        NewDocumentTypeID = unsaved.DocumentTypeID,
                        EntityID = unsaved.EntityID,
                        SourceWarehouseID = unsaved.SourceWarehouseID,
                        TargetWarehouseID = unsaved.TargetWarehouseID,
                        TableNumber = unsaved.TableNumber,
                        TableSplitNumber = unsaved.TableSplitNumber,
                        InternalType = unsaved.InternalType
                    });

                    // A null result is treated as a document type without an active serial.
                    if (saved == null)
                    {
                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentNoDocumentSerialActive"));
                        return false;
                    }

                    // Fields that the creation call does not take are copied after it, then stored
                    // with one SubmitChanges.
                    saved.PriceType = unsaved.PriceType;
                    saved.PricesIncludeTax = unsaved.PricesIncludeTax;
                    saved.SalesPersonID = unsaved.SalesPersonID;
                    saved.Pax = unsaved.Pax;
                    saved.DueDate = unsaved.DueDate;
                    // Name and tax payer ID are copied only for a document without an entity, for
                    // example a consumer whose name was typed in.
                    if (unsaved.EntityID == null)
                    {
                        saved.EntityName = unsaved.EntityName ?? "";
                        saved.EntityTaxPayerID = unsaved.EntityTaxPayerID ?? "";
                    }
                    CompanyDatabase.SubmitChanges();
                    // From here the page works on the stored header, and the unsaved one is
                    // dropped.
                    DocumentHeader = saved;
                }
                else
                {
                    // A stored document takes the current working date and time as its change and
                    // value dates on every save.
                    DocumentHeader.ChangeDate = currentDateTime;
                    DocumentHeader.ValueDate = currentDateTime;
                    CompanyDatabase.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                // Any failure while creating or storing is logged as a fatal error, shown as a
                // general saving message, and reported as false.
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocument"));
                return false;
            }

            // On success the hidden ID field, the session's document and active ID, and the
            // document currency are set from the stored header.
            txtDocumentHeaderID.Text = DocumentHeader.ID.ToString();
            Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
            Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = DocumentHeader.ID;
            LoadDocumentCurrency();
            return true;
        }

        /// <summary>
        /// Closes the paid document: its final number, date, signature and current account, as
        /// the business function closes documents. The issue reason chosen for it goes with it.
        /// </summary>
        private bool CloseDocument()
        {
            // Requires a stored header, since the close works by DocumentHeaderID.
            BFDocument.cCloseDocumentProperties properties = new BFDocument.cCloseDocumentProperties()
            {
                ApplicationInfo = CurrentSession.ApplicationInfo,
                Path = CurrentSession.Path,
                Company = CurrentSession.Company,
                Resource = Resource,
                ApplicationSerialNumber = CurrentSession.ApplicationInfo.Registration?.SerialNumber,
                CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,
                UserAccount = CurrentSession.UserAccount,
                TerminalConfiguration = CurrentSession.TerminalConfiguration,
                DocumentHeaderID = DocumentHeader.ID,
                Date = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
                CanUpdateDocumentDate = true,
                CanUpdateEntityBalance = true,
                IssueReasonCode = Convert.ToString(Session[SESSION_POS_ISSUEREASON_CODE]),
                IssueReasonDescription = Convert.ToString(Session[SESSION_POS_ISSUEREASON_CODE0TEXT])
            };

            bfDoc.CloseDocument(properties);

            // On failure the error from the business layer is shown and the issue reason stays in
            // the session for the next attempt.
            if (!properties.Closed)
            {
                ShowReturnMessage(Resource.GetString("POSAttention"), properties.ErrorMessage);
                return false;
            }

            // The closed header is reloaded by ID, so the page shows the number, date and state
            // the close gave it; only then is the issue reason cleared.
            ReloadCurrentDocument(DocumentHeader.ID);
            Session[SESSION_POS_ISSUEREASON_CODE] = null;
            Session[SESSION_POS_ISSUEREASON_CODE0TEXT] = null;
            return true;
        }

        /// <summary>
        /// The hash by which a postback sees that another terminal changed the document: its row
        /// version and its lines.
        /// </summary>
        private int DocumentHeaderHashGenerate(int documentHeaderID)
        {
            // A separate context, disposed at the end, reads the document as stored rather than as
            // this page's context holds it.
            using (DorneTiaDataContext database = GetNewCompanyDatabaseContext())
            {
                var header = database.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).Select(dh => new { dh.DBTimeStamp, dh.Total }).FirstOrDefault();
                if (header == null)
                {
                    // A document that is not found hashes to 0.
                    return 0;
                }

                // Starts from the total, then folds in each row-version byte as hash * 31 + byte;
                // for example a start of 7 and one byte of 2 give 7 * 31 + 2 = 219.
                int hash = header.Total.GetHashCode();
                foreach (byte b in header.DBTimeStamp.ToArray())
                {
                    hash = hash * 31 + b;
                }
                // Lines are taken in ID order, so the same lines give the same hash; a change in
                // quantity, total with taxes or cancel state, or an added or removed line, changes
                // it.
                foreach (var detail in database.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeaderID).OrderBy(dd => dd.ID).Select(dd => new { dd.ID, dd.Quantity, dd.TotalWithTaxes, dd.IsCanceled }))
                {
                    hash = hash * 31 + detail.ID;
                    hash = hash * 31 + detail.Quantity.GetHashCode();
                    hash = hash * 31 + detail.TotalWithTaxes.GetHashCode();
                    hash = hash * 31 + (detail.IsCanceled ? 1 : 0);
                }
                return hash;
            }
        }

        private int DocumentHeaderHashGet()
        {
            // Convert.ToInt32 turns a missing session entry into 0, the same value the generator
            // gives for a document that is not found.
            return Convert.ToInt32(Session[SESSION_POS_ACTIVE_DOCUMENTHASH]);
        }

        private void DocumentHeaderHashSet(int hash)
        {
            Session[SESSION_POS_ACTIVE_DOCUMENTHASH] = hash;
        }

        /// <summary>
        /// The documents of the point of sale of the current issue type (the demonstration limit
        /// counts them).
        /// </summary>
        private Expression<Func<DorneTia.DocumentHeader, bool>> GetFilterForCurrentDocumentIssueType()
        {
            // The filter keeps the point-of-sale documents of customer entities; it does not look
            // at DocumentIssueType.
            return dh => dh.IsPOS && dh.EntityType == (byte)eEntityType.Customer;
        }

        private void LoadDocumentCurrency()
        {
            // The currency is read by the header's currency ID and the companion object is stored
            // back in the session.
            DocumentForeign.DocumentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            Session[SESSION_NAME_DOCUMENT_FOREIGN] = DocumentForeign;
        }

        private void LoadSourceWarehouse()
        {
            // FirstOrDefault leaves the source warehouse null when no row has the header's ID.
            DocumentForeign.SourceWarehouse = CompanyDatabase.Warehouses.FirstOrDefault(w => w.ID == DocumentHeader.SourceWarehouseID);
        }

        private void LoadTargetWarehouse()
        {
            // A header without a target warehouse ID gets none, and no query is made.
            DocumentForeign.TargetWarehouse = DocumentHeader.TargetWarehouseID == null ? null : CompanyDatabase.Warehouses.FirstOrDefault(w => w.ID == DocumentHeader.TargetWarehouseID);
        }

        /// <summary>
        /// Sets the document type, its serial, signs and number; the warehouse given, else the
        /// type's, else the service zone's, is the source warehouse.
        /// </summary>
        private void SetDocumentType(int documentTypeID, int? warehouseID = null)
        {
            // Access is checked for inserting documents of this type with the user's group and the
            // session's access type.
            bool hasAccess = new BFUser(CompanyDatabase).HasAccessToDocumentType(CurrentSession.UserAccount.UserGroupID, documentTypeID, CurrentSession.AccessType, eOptionCheck.CanInsert);
            // A document not yet stored takes its type from a context that saves nothing, so no
            // save of this request stores it through its type.
            DorneTiaDataContext database = IsDocumentSaved() ? CompanyDatabase : GetNewCompanyDatabaseContext();
            DorneTia.DocumentType documentType = database.DocumentTypes.FirstOrDefault(dt => dt.ID == documentTypeID && dt.IsActive);
            if (!hasAccess || documentType == null)
            {
                // On refused access or an inactive or missing type, the type and serial are
                // cleared and nothing else on the header changes.
                DocumentHeader.DocumentType = null;
                DocumentHeader.DocumentSerial = null;
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSCreateDocumentError"));
                return;
            }

            // A document without an entity uses the default electronic-documents type when
            // choosing the serial.
            eEntityElectronicDocumentsType electronicDocumentsType = ((eEntityElectronicDocumentsType?)DocumentHeader.Entity?.ElectronicDocumentsType).GetValueOrDefault();
            // The first active serial for the type on the document's date is taken; none gives a
            // null serial.
            DorneTia.DocumentSerial documentSerial = new BFDocumentType(database).GetActiveSerials(CurrentSession.ApplicationInfo, documentTypeID, DocumentHeader.DocumentDate, electronicDocumentsType).FirstOrDefault();

            DocumentHeader.DocumentType = documentType;
            DocumentHeader.DocumentSerial = documentSerial;
            // The type's transaction, account, stock, tax, SAF-T and authorization settings are
            // copied onto the header, so later code reads them from the header itself.
            DocumentHeader.EntityType = documentType.EntityType;
            DocumentHeader.TransactionType = documentType.TransactionType;
            DocumentHeader.CurrentAccountTransactionType = documentType.CurrentAccountTransactionType;
            DocumentHeader.StockTransactionType = documentType.StockTransactionType;
            DocumentHeader.PricesIncludeTax = documentType.PricesIncludeTax;
            DocumentHeader.DocumentTypeSAFTCode = documentType.SAFTCode ?? "";
            DocumentHeader.UseCashAccountingScheme = documentType.UseCashAccountingScheme;
            DocumentHeader.AuthorizationStatus = documentType.DefaultAuthorizationStatus;

            // For example, with no warehouse given, a type whose source warehouse is 3 gives 3; if
            // the type has none either, the zone's warehouse is used.
            DocumentHeader.SourceWarehouseID = warehouseID ?? documentType.SourceWarehouseID ?? ServiceZone.WarehouseID;
            // A target warehouse is kept only for sale types whose target differs from their
            // source; every other type has none.
            DocumentHeader.TargetWarehouseID = documentType.TransactionType == (byte)eTransactionType.Sale && documentType.TargetWarehouseID != documentType.SourceWarehouseID ? documentType.TargetWarehouseID : null;
            LoadSourceWarehouse();
            LoadTargetWarehouse();

            // A missing serial is reported but the type stays set, and SetDocumentNumber then
            // finds no serial ID and returns.
            if (documentSerial == null)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingDocumentNoDocumentSerialActive"));
            }
            SetDocumentNumber();
            // The header is stored in the session under the document key whatever the serial
            // outcome.
            Session[SESSION_NAME_DOCUMENT] = DocumentHeader;
        }

        /// <summary>
        /// A document not yet stored shows the number it will take; a stored one keeps its own.
        /// </summary>
        private void SetDocumentNumber()
        {
            // Nothing is numbered for a stored document, or without a type and a serial.
            if (IsDocumentSaved() || DocumentHeader.DocumentTypeID == 0 || DocumentHeader.DocumentSerialID == 0)
            {
                return;
            }

            // Single expects exactly one row each; a non-zero type or serial ID without its row
            // throws.
            DorneTia.DocumentType documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == DocumentHeader.DocumentTypeID);
            DorneTia.DocumentSerial documentSerial = CompanyDatabase.DocumentSerials.Single(ds => ds.ID == DocumentHeader.DocumentSerialID);
            long documentNumberPartNumber;
            string documentNumberPartSerial;
            int year;
            // Types that use temporary numbering get a temporary number; the others peek at the
            // final number. The number and serial parts come back through out parameters and are
            // stored beside the full number.
            DocumentHeader.DocumentNumber = new BFDocument(CompanyDatabaseExtraReference, generalConfiguration).GetNextDocumentNumber(documentSerial, documentType, CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentDate.Year,
                DocumentForeign.SourceWarehouse, CurrentSession.TerminalConfiguration, documentType.UseTemporaryNumbering ? eDocumentNumberingProcessingType.Temporary : eDocumentNumberingProcessingType.PeekFinal,
                eDocumentSerialFormatType.Database, out documentNumberPartNumber, out documentNumberPartSerial, out year);
            DocumentHeader.DocumentNumberPartNumber = documentNumberPartNumber;
            DocumentHeader.DocumentNumberPartSerial = documentNumberPartSerial;
        }

        private void SetDocumentDate(DateTime documentDate)
        {
            // All four dates take the same value, and the year is taken from it.
            DocumentHeader.DocumentDate = documentDate;
            DocumentHeader.DocumentYear = documentDate.Year;
            DocumentHeader.ValueDate = documentDate;
            DocumentHeader.ChangeDate = documentDate;
        }

        private void SetDocumentCurrency(int currencyID)
        {
            // An inactive or unknown currency falls back to the local one; First throws if the
            // configured local currency has no row.
            DorneTia.Currency currency = CompanyDatabase.Currencies.FirstOrDefault(c => c.ID == currencyID && c.IsActive) ?? CompanyDatabase.Currencies.First(c => c.ID == generalConfiguration.LocalCurrencyID);
            DocumentForeign.DocumentCurrency = currency;
            DocumentHeader.DocumentCurrencyID = currency.ID;
            DocumentHeader.LocalCurrencyID = generalConfiguration.LocalCurrencyID;
            DocumentHeader.TriangulationCurrencyID = generalConfiguration.TriangulationCurrencyID;
            // The rates are taken from the chosen currency's sale prices at the moment it is set.
            DocumentHeader.LocalCurrencyPrice = currency.SalePrice;
            DocumentHeader.TriangulationCurrencyPrice = currency.TriangulationSalePrice;
        }

        private void SetSalesPerson(int? salesPersonID)
        {
            // An ID with no sales person row, or no ID, leaves the document without one.
            DocumentHeader.SalesPersonID = salesPersonID.HasValue && CompanyDatabase.SalesPersons.Any(sp => sp.ID == salesPersonID) ? salesPersonID : null;
        }

        /// <summary>
        /// The price type that the document type, the entity, the terminal and the configuration
        /// give a customer's document.
        /// </summary>
        private void SetPriceType()
        {
            DorneTia.DocumentType documentType = CompanyDatabase.DocumentTypes.FirstOrDefault(dt => dt.ID == DocumentHeader.DocumentTypeID);
            // A missing document type counts as price type 0, a document without an entity gives
            // no entity price type, and the last price type this issue type used is read from the
            // session; the business layer chooses among them.
            ePriceType priceType = bfDoc.GetPriceType(eEntityType.Customer, (ePriceType)(documentType?.PriceType ?? 0), (ePriceType?)DocumentHeader.Entity?.PriceType, (ePriceType)CurrentSession.TerminalConfiguration.PriceType,
                (eDefaultPriceType)generalConfiguration.PriceType, (ePriceType?)Session[GetSessionNameForPreviousPriceType(DocumentIssueType)], null);
            SetPriceType(priceType);
        }

        private void SetPriceType(ePriceType priceType)
        {
            // Cost prices have no taxes, so a document with prices including taxes sells at the
            // first sale price instead.
            if (DocumentHeader.PricesIncludeTax && (priceType == ePriceType.NetCost || priceType == ePriceType.GrossCost || priceType == ePriceType.AverageCost))
            {
                priceType = ePriceType.SalesPrice1;
            }
            // The chosen type is stored on the header, remembered in the session for the next
            // SetPriceType call, and shown in the dropdown.
            DocumentHeader.PriceType = (byte)priceType;
            Session[GetSessionNameForPreviousPriceType(DocumentIssueType)] = priceType;
            // SetSafeDropdownValue is given the value the header now holds, even when cost was
            // replaced by the first sale price.
            Global.SetSafeDropdownValue(ref ddlDocumentConfigurationDocumentTypePriceType, DocumentHeader.PriceType.ToString());
        }

        /// <summary>
        /// The entity of the document: the one it has, or none, when the document gets the name
        /// and tax payer ID that certification asks of a document without an entity.
        /// </summary>
        private void SetEntity()
        {
            // An entity ID with no row is treated as no entity.
            DorneTia.Entity entity = DocumentHeader.EntityID == null ? null : CompanyDatabase.Entities.SingleOrDefault(en => en.ID == DocumentHeader.EntityID);
            if (entity == null)
            {
                DocumentHeader.EntityID = null;
                // The default name and default tax payer ID are set only where certification rules
                // ask for them for this date, entity type and transaction type; otherwise both are
                // empty.
                DocumentHeader.EntityName = CertificationTools.RequiresEntityName(DocumentHeader.DocumentDate, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType) ? Resource.GetString("DocumentIssueEntityDefaultName") : "";
                DocumentHeader.EntityTaxPayerID = CertificationTools.RequiresEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType) ? CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry) : "";
                DocumentHeader.EntityCountryID = CurrentSession.Company.CountryID;
                DocumentHeader.EntityAreaID = null;
            }
            else
            {
                DocumentHeader.EntityName = entity.Name;
                DocumentHeader.EntityTaxPayerID = entity.TaxPayerID;
                // Address, zip code and location are stored encrypted on the entity and decrypted
                // here into the header.
                DocumentHeader.EntityAddress = Encryption.GenericDecryptWithKey(entity.Address);
                DocumentHeader.EntityZipCode = Encryption.GenericDecryptWithKey(entity.ZipCode);
                DocumentHeader.EntityLocation = Encryption.GenericDecryptWithKey(entity.Location);
                DocumentHeader.EntityCountryID = entity.CountryID;
                DocumentHeader.EntityAreaID = entity.AreaID;
            }
            // A stored document is written at once; an unsaved one keeps the entity fields until
            // SaveDocument.
            if (IsDocumentSaved())
            {
                CompanyDatabase.SubmitChanges();
            }
        }

        #endregion

        #region Lists of the document configuration

        /// <summary>
        /// The document types the user may issue at the point of sale; beside each, in a list the
        /// client reads, the payment types that are not available.
        /// </summary>
        private void BindDocumentTypes()
        {
            ddlDocumentConfigurationDocumentType.Items.Clear();
            ddlDocumentConfigurationDocumentTypeNotAllowedPayments.Items.Clear();
            // The unavailable payment types are joined once as comma-separated IDs, and every
            // document type gets the same string.
            string notAvailablePaymentTypes = string.Join(",", GetNotAvailablePaymentTypes().Select(pt => pt.ID.ToString()));
            foreach (DorneTia.DocumentType documentType in bfDoc.GetAvailableDocumentTypesForIssueType(CurrentSession.CompanyCertificationCountry, DocumentIssueType, CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType))
            {
                ddlDocumentConfigurationDocumentType.Items.Add(new ListItem(documentType.Designation, documentType.ID.ToString()));
                // The second list has the same values as the first, so the client finds a type's
                // unavailable payments by the type's ID.
                ddlDocumentConfigurationDocumentTypeNotAllowedPayments.Items.Add(new ListItem(notAvailablePaymentTypes, documentType.ID.ToString()));
            }
        }

        /// <summary>
        /// The active warehouses, and with them the inactive ones when asked (a document may stand
        /// on one).
        /// </summary>
        private void BindDocumentWarehouses(bool bShowDisabled, bool bIncludeDisabled)
        {
            bool withDisabled = bShowDisabled || bIncludeDisabled;
            // Rebinding is skipped when the list already has items and was bound with the same
            // disabled setting, which the session remembers.
            if (ddlDocumentWarehouse.Items.Count > 0 && Convert.ToBoolean(Session[SESSION_POS_DOCUMENTWAREHOUSESLASTSHOWDISABLED]) == withDisabled)
            {
                return;
            }

            ddlDocumentWarehouse.Items.Clear();
            // Inactive warehouses are listed only when either flag asks for them; the list is
            // ordered by warehouse code.
            foreach (DorneTia.Warehouse warehouse in CompanyDatabase.Warehouses.Where(w => w.IsActive || withDisabled).OrderBy(w => w.WarehouseCode))
            {
                ddlDocumentWarehouse.Items.Add(new ListItem(warehouse.Designation, warehouse.ID.ToString()));
            }
            Session[SESSION_POS_DOCUMENTWAREHOUSESLASTSHOWDISABLED] = withDisabled;
        }

        /// <summary>
        /// The sale prices the configuration shows; a document without taxes in its prices may
        /// also sell at cost.
        /// </summary>
        private void BindDocumentTypePriceTypes(bool pricesIncludeTax)
        {
            ddlDocumentConfigurationDocumentTypePriceType.Items.Clear();
            ddlDocumentConfigurationDocumentTypePriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeDefault"), ((byte)ePriceType.Default).ToString()));
            // Only as many sale prices as the configuration makes visible are listed; for example
            // VisibleSalePrices 3 gives Default, Sales price 1, 2 and 3, and any value above 9
            // still stops at 9.
            ePriceType[] salePrices = { ePriceType.SalesPrice1, ePriceType.SalesPrice2, ePriceType.SalesPrice3, ePriceType.SalesPrice4, ePriceType.SalesPrice5, ePriceType.SalesPrice6, ePriceType.SalesPrice7, ePriceType.SalesPrice8, ePriceType.SalesPrice9 };
            for (int i = 0; i < salePrices.Length && i < generalConfiguration.VisibleSalePrices; i++)
            {
                ddlDocumentConfigurationDocumentTypePriceType.Items.Add(new ListItem(Resource.GetString(bfDoc.GetPriceTypeResourceID(salePrices[i])), ((byte)salePrices[i]).ToString()));
            }
            // The three cost prices are added only for documents whose prices exclude taxes,
            // matching the replacement in SetPriceType.
            if (!pricesIncludeTax)
            {
                foreach (ePriceType costPrice in new[] { ePriceType.AverageCost, ePriceType.GrossCost, ePriceType.NetCost })
                {
                    ddlDocumentConfigurationDocumentTypePriceType.Items.Add(new ListItem(Resource.GetString(bfDoc.GetPriceTypeResourceID(costPrice)), ((byte)costPrice).ToString()));
                }
            }
            // With a document, its price type is selected again after the list is rebuilt.
            if (DocumentHeader != null)
            {
                Global.SetSafeDropdownValue(ref ddlDocumentConfigurationDocumentTypePriceType, DocumentHeader.PriceType.ToString());
            }
        }

        #endregion

        #region Panels

        /// <summary>
        /// The controls a closed document may not use are disabled.
        /// </summary>
        private void ClosedDocumentUpdateControls()
        {
            // A missing document counts as closed, so these controls are disabled then too.
            bool open = DocumentHeader != null && !DocumentHeader.IsClosed;
            ddlDocumentConfigurationDocumentType.Enabled = open;
            ddlDocumentWarehouse.Enabled = open;
            ddlDocumentConfigurationDocumentTypePriceType.Enabled = open;
            lnkDocumentConfigurationSave.Enabled = open;
            lnkPaymentOperation.Enabled = open;
        }

        private void UpdateDocumentPanelInfo()
        {
            if (DocumentHeader == null)
            {
                PanelDocumentDocumentType.InnerText = "";
                PanelDocumentDocumentNumber.InnerText = "";
            }
            else
            {
                // The type's designation is read from the database; an unknown type shows an empty
                // text.
                PanelDocumentDocumentType.InnerText = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == DocumentHeader.DocumentTypeID).Select(dt => dt.Designation).FirstOrDefault() ?? "";
                // The visible number is formatted only once a type is set.
                PanelDocumentDocumentNumber.InnerText = DocumentHeader.DocumentTypeID == 0 ? "" : bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader);
                // The year and number boxes are filled only when there is a document; with none
                // they keep their earlier text.
                txtDocumentConfigurationDocumentTypeYear.Text = DocumentHeader.DocumentDate.Year.ToString();
                txtDocumentConfigurationDocumentTypeNumber.Text = DocumentHeader.DocumentNumber;
            }
            PanelDocumentInside.Update();
        }

        private void UpdateEntityPanelInfo()
        {
            PanelEntityCustomerName.InnerText = DocumentHeader == null ? "" : DocumentHeader.EntityName;
            PanelEntityNIF.InnerText = DocumentHeader == null ? "" : DocumentHeader.EntityTaxPayerID;
            PanelEntityInside.Update();
        }

        private void UpdateTotalPanelInfo()
        {
            // With no document the panel shows a total of 0.
            UpdateTotalPanelInfo(DocumentHeader == null ? 0 : GetTotalToPay());
        }

        /// <summary>
        /// The total to pay, and beside it what the selected lines make of it.
        /// </summary>
        private void UpdateTotalPanelInfo(decimal total)
        {
            // The total uses the local currency's decimals and code.
            PanelTotalTotal.InnerText = Global.GetFormatedValue(total, localCurrency.DocumentDecimals, true);
            PanelTotalCurrency.InnerText = localCurrency.CurrencyCode;
            List<int> selected = (List<int>)Session[SESSION_POS_LASTSELECTIONIDS];
            // The selected part appears only when the session holds a non-empty selection; the
            // lines' total is rounded only if the document rounds by line.
            PanelTotalSelected.InnerText = selected == null || !selected.Any() ? "" : Global.GetFormatedValue(GetSelectedDocumentDetailsTotalOnlyRoundedIfRoundedByLine(selected), localCurrency.DocumentDecimals, true);
            PanelTotalInside.Update();
        }

        private void UpdateLCDPanel(string text)
        {
            PanelLCDInside.Text = text;
            UpdatepanelLCD.Update();
        }

        /// <summary>
        /// The payment panel's total and what is left to pay after the payments entered.
        /// </summary>
        private void UpdatePaymentTotalValue()
        {
            decimal total = DocumentHeader == null ? 0 : GetTotalToPay();
            // What is left is the total minus the sum of the payments in document currency; for
            // example 25.00 with 10.00 paid shows 15.00, and payments above the total show a
            // negative value.
            decimal paid = listDocumentHeaderPayment == null ? 0 : listDocumentHeaderPayment.Sum(p => p.PaymentValueInDocumentCurrency);
            lblPanelPaymentTotalValue.Text = Global.GetFormatedValue(total, localCurrency.DocumentDecimals, true);
            lblPanelPaymentToPayValue.Text = Global.GetFormatedValue(total - paid, localCurrency.DocumentDecimals, true);
            UpdatepanelPanelPaymentTotalValue.Update();
            UpdatepanelPanelPaymentToPayValue.Update();
        }

        /// <summary>
        /// The line being edited is let go and its fields emptied.
        /// </summary>
        private void ClearEditDocumentDetail()
        {
            // The field and its session key are cleared together, so the next Page_Load reads no
            // line in edit.
            EditingDocumentDetail = null;
            Session[SESSION_NAME_DOCUMENT_DETAIL] = null;
            // The hidden ID and sort order are cleared with the visible fields, so the client no
            // longer points at the old line.
            txtDocumenDetailIDToEdit.Text = "";
            txtDocumenDetailSortOrderToEdit.Text = "";
            txtEditDocumentDetailDesignation.Text = "";
            txtEditDocumentDetailQuantity.Text = "";
            txtEditDocumentDetailUnityPrice.Text = "";
            txtEditDocumentDetailDiscount1.Text = "";
            txtEditDocumentDetailDiscount2.Text = "";
            txtEditDocumentDetailTotal.Text = "";
            txtEditDocumentDetailRemarks.Text = "";
            txtEditDocumentDetailInternalNotes.Text = "";
        }

        #endregion
    }
}
