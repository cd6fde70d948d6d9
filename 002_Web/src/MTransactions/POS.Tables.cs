/*
 * Drives a point-of-sale table through its lifecycle: opening a table, sending its order and
 * leaving it. OpenTable reads the table number from txtTableNumber, loads or creates the document
 * header, checks the PMS working date and table ownership, and stores the header ID, the document
 * and a header hash in session. SendOrder corrects menu totals, saves the beeper number, sends
 * request lines to peripherals and then, depending on the service zone setting, bills, pays in
 * cash, closes and prints. ExitTable frees the table and clears the same session keys. Every entry
 * point returns at once while a critical message sits in session.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using System.IO;
using System.Linq;
using System.Text;
using static Web.InternalReports;

namespace Web.MTransactions
{
    public partial class POS : WebUIBasePage
    {
        /// <summary>
        /// Expects txtTableNumber to hold integer text, because Convert.ToInt32 and Convert.ToInt64
        /// below throw on empty or non-numeric input. On a refusal it clears the table and split
        /// boxes so the client is not left on a half-opened table.
        /// </summary>
        private void OpenTable()
        {
            // A pending critical message blocks every table operation; the same guard opens
            // ExitTable, SendOrder and SendOrderAndExitTable.
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null) { return; }
            //DocumentHeaderExists: check document exist for selected table and available document state for POS (not closed)
            //SplitBill: if table booked by a different user
            //NewDocument: if yes open a new document header

            //block this operation if the PMSInterface it's in SendWalkBy and DayDate are not equal

            if (bFoodAndBeverageMode && this.iPmsCount > 0)
            {
                // The service zone's PMS interface takes precedence, and the general
                // configuration's interface is the fallback when the zone has none.
                var defaultpmsid = CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID != null ? CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID : generalConfiguration.PMSInterfaceID;
                if (defaultpmsid != null)
                {
                    // First() throws when no PMS row has this ID, so the configured ID is expected
                    // to exist in PMSInterfaces.
                    var defaultpms = CompanyDatabase.PMSInterfaces.Where(p => p.ID == defaultpmsid).First();
                    // The date check only runs when the default interface is active and exactly
                    // one PMS is counted; with two or more, opening goes ahead unchecked.
                    if (defaultpms.IsActive && this.iPmsCount == 1)
                    {
                        if (defaultpms != null && defaultpmsid == defaultpms.ID && defaultpms.RegisterWalkByTransactions)
                        {
                            var bfpms = new BusinessFunctions.BFPMS(this.CompanyDatabase);
                            // Compares the PMS working date with the terminal's current working
                            // date; only the date-mismatch result stops the table from opening.
                            var validationResult = bfpms.ValidateWorkingDate(defaultpms.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
                            if (validationResult == BusinessFunctions.BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                            {
                                // Sets txtPBAnswer to "0" and empties the table and split boxes
                                // before showing the message and logging it, then aborts without
                                // loading any document.
                                this.txtPBAnswer.Text = "0";
                                this.txtTableNumber.Text = ""; this.txtSplitNumber.Text = "";
                                this.ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                LogTools.Add(Web.LogTools.eType.Information, "PMS", Resource.GetString("PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch"));
                                return;
                            }

                        }
                    }
                }
            }

            // CreatedNew is read back from this same object after the call, so
            // GetDocumentFromTableNumberOrCreateNew reports through it whether the header was
            // created or reused.
            BusinessFunctions.BFDocument.NewEmptyDocument newEmptyDocumentParameters = new BusinessFunctions.BFDocument.NewEmptyDocument()
            {
                ApplicationInfo = this.CurrentSession.ApplicationInfo,
                CertificationCountry = this.CurrentSession.CompanyCertificationCountry,
                Company = this.CurrentSession.Company,
                Resource = this.Resource,
                TerminalConfiguration = this.CurrentSession.TerminalConfiguration,
                UserAccountID = this.CurrentSession.UserAccount.ID,
                TableNumber = Convert.ToInt32(this.txtTableNumber.Text)
            };

            // Returns the table's existing document or a newly created one; the result is kept in
            // the page-level DocumentHeader that the rest of this class works on.
            DocumentHeader = bfDoc.GetDocumentFromTableNumberOrCreateNew(newEmptyDocumentParameters);

            // A null header means neither loading nor creating worked, so the table boxes are
            // cleared and the user sees POSCreateDocumentError.
            if (DocumentHeader == null)
            {
                this.txtTableNumber.Text = ""; this.txtSplitNumber.Text = "";
                this.ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSCreateDocumentError"));
                return;
            }

            if (newEmptyDocumentParameters.CreatedNew)
            {
                // New document, reset previous car license plate, loading address, unloading address
                DocumentHeader.LoadVehicleLicensePlate = "";
                DocumentHeader.LoadAddress = ""; DocumentHeader.LoadLocation = ""; DocumentHeader.LoadZipCode = "";
                DocumentHeader.LoadDateTime = null;
                DocumentHeader.UnloadAddress = ""; DocumentHeader.UnloadZipCode = ""; DocumentHeader.UnloadLocation = "";
                DocumentHeader.UnloadDateTime = null;

                this.SetSalesPerson(this.CurrentSession.UserAccount.ID); // No clients on mesa
            }

            // Rebinds the price type choices to match whether this document's prices include tax.
            this.BindDocumentTypePriceTypes(DocumentHeader.PricesIncludeTax);

            // Checked by read permission for the user's group; it is only used below when the
            // document already existed.
            bool posTransactionDocumentsAccessTablesFromOtherUsers = this.IsMenuOptionAvailable("POStransactionDocumentsIssueAccessTablesFromOtherUsers", this.CurrentSession.UserAccount.UserGroupID.Value, eOptionCheck.CanRead);
            if (!newEmptyDocumentParameters.CreatedNew)
            {
                // An existing table owned by another user is refused when the user lacks the
                // access option or when the zone locks tables to the user who opened them.
                // Example: access granted but LockTablesToUsersThatOpened set gives a refusal.
                if (DocumentHeader.UserAccountID != CurrentSession.UserAccount.ID)
                {
                    if (!posTransactionDocumentsAccessTablesFromOtherUsers || CurrentSession.TerminalConfiguration.ServiceZone.LockTablesToUsersThatOpened)
                    {
                        this.txtTableNumber.Text = ""; this.txtSplitNumber.Text = "";
                        this.ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSCantUseOthersTables"));
                        return;
                    }

                }
            }

            // The header ID goes into this text box first and is parsed back from it when the
            // active ID is stored in session further down.
            this.txtDocumentHeaderID.Text = DocumentHeader.ID.ToString();

            // An empty string stands for no PMS interface, and the same holds for the folio number
            // below.
            this.txtPMSID.Text = DocumentHeader.PMSInterfaceID == null ? "" : DocumentHeader.PMSInterfaceID.ToString();

            txtFolioNumber.Text = DocumentHeader.FolioNumber == null ? "" : DocumentHeader.FolioNumber.ToString();
            // When the table is reopenned the room field should always be blank.
            txtRoom.Text = "";

            // Stores a hash of the header as it stands after opening; SendOrder regenerates it
            // after correcting menu prices.
            DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));

            // Only a newly created document gets currency, warehouses, entity and price type set
            // here, so a reopened table keeps its saved values.
            if (newEmptyDocumentParameters.CreatedNew)
            {
                LoadDocumentCurrency();
                // The service zone's warehouse is the default source warehouse, and a
                // SourceWarehouseID on the document type overrides it. First() throws if the
                // header's DocumentTypeID has no row.
                var warehouseId = this.ServiceZone.WarehouseID;
                var sourcedocumentType = this.CompanyDatabase.DocumentTypes.Where(d => d.ID == DocumentHeader.DocumentTypeID).First();
                if (sourcedocumentType.SourceWarehouseID != null)
                {
                    warehouseId = sourcedocumentType.SourceWarehouseID.Value;
                }
                DocumentHeader.SourceWarehouseID = warehouseId;
                LoadSourceWarehouse();
                LoadTargetWarehouse();
                this.SetEntity();

                // Applies the default price type first; a table range with a non-default price
                // type then overrides it.
                this.SetPriceType();

                // A range row matches when LowerBound <= table <= UpperBound within the terminal's
                // zone, e.g. 10..19 matches table 12. The query has no ordering, so with
                // overlapping ranges First() takes whichever row comes back first.
                var servicezonetable = this.CompanyDatabase.ServiceZoneTables.Where(t => t.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID &&
                                                                                         t.LowerBound <= Convert.ToInt64(this.txtTableNumber.Text) &&
                                                                                         t.UpperBound >= Convert.ToInt64(this.txtTableNumber.Text));
                if (servicezonetable.Any())
                {
                    var table = servicezonetable.First();
                    if (table.PriceType != (int)ePriceType.Default)
                    {
                        this.SetPriceType((ePriceType)table.PriceType);
                    }
                    // Tables of delivery type mark the document as a delivery; ExitTable checks
                    // this InternalType to remove a lone delivery charge.
                    if (table.Type == (int)eTableType.Delivery)
                    {
                        DocumentHeader.InternalType = (int)eDocumentInternalType.Delivery;
                    }

                }
            }

            // The client's pax defaults to "1" and the beeper to an empty string; SendOrder later
            // parses B back into the header's BeeperNumber.
            if (DocumentHeader.Pax != null) jsonObject.P = DocumentHeader.Pax.Value.ToString(); else jsonObject.P = "1";
            if (DocumentHeader.BeeperNumber != null) jsonObject.B = DocumentHeader.BeeperNumber.Value.ToString(); else jsonObject.B = "";

            // Clears the previous line selection so a selection from another table cannot carry
            // over.
            Session[SESSION_POS_LASTSELECTIONIDS] = null;
            Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = Convert.ToInt32(this.txtDocumentHeaderID.Text);
            Session[SESSION_NAME_DOCUMENT] = this.DocumentHeader;
            // Saves a new document only after the session holds it.
            if (newEmptyDocumentParameters.CreatedNew)
            {
                this.SaveDocument();
            }

            RefreshDocument();
        }

        /// <summary>
        /// Frees the table given by txtTableNumber through bfDoc.ExitTable and resets the page to
        /// no active document. It never runs with unsaved changes.
        /// </summary>
        private void ExitTable()
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null) { return; }

            // Proceeds only with no unsaved changes and an open header, and in food-and-beverage
            // mode only when the header carries a table number; otherwise it returns silently.
            // This also keeps DocumentHeader non-null for the rest of the method.
            if (!(DocumentChanged == false && DocumentHeader != null && DocumentHeader.IsClosed == false && (bFoodAndBeverageMode == false || DocumentHeader.TableNumber != null))) { return; }
            this.txtMessage.Text = "";
            this.txtMessageTitle.Text = "";

            // Filled by bfDoc.ExitTable as an out argument; the status is not read afterwards.
            eTableStatus tableStatus;

            // In cafe-restaurant POS mode, if the table has canceled products and the Service Zone has no Cancel Document Type defined, warn the user and leave the table
            if (this.DocumentHeader != null && this.bFoodAndBeverageMode && CurrentSession.TerminalConfiguration.ServiceZone.CanceledDocumentTypeID.HasValue == false)
            {
                // Looks for cancelled lines on this document. Without a cancel document type in
                // the zone they cannot be handled, so the branch below leaves without calling
                // bfDoc.ExitTable.
                var documentDetails = this.CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == this.DocumentHeader.ID && dd.IsCanceled == true);

                if (documentDetails.Select(dd => dd.ID).Count() > 0)
                {
                    ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSServicezoneCancelDocumentTypeNotDefined"));
                    // Clears the same header, session keys and pole display as the normal exit
                    // path, so the page still ends with no active document.
                    DocumentHeader = null;
                    Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = null;
                    Session[SESSION_NAME_DOCUMENT] = null;
                    Session[SESSION_POS_ACTIVE_DOCUMENTHASH] = null;
                    Session[SESSION_POS_ISSUEREASON_CODE] = null;
                    Session[SESSION_POS_ISSUEREASON_CODE0TEXT] = null;
                    this.ShowPoleDisplayNextCustomer();
                    RefreshDocument();
                    return;
                }
            }

            // For a licensed delivery document whose area has a delivery article, a document whose
            // only requested line is that article has the line cancelled before the table is
            // freed.
            if(bFoodAndBeverageMode && isDeliverylicensed && DocumentHeader.InternalType == (int)eDocumentInternalType.Delivery)
            {
                if (this.DocumentHeader.EntityAreaID != null && this.DocumentHeader.Area.DeliveryArticleID != null)
                {
                    var documentDetails = this.CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == this.DocumentHeader.ID && dd.IsRequested == true);
                    if (documentDetails.Count() == 1 && documentDetails.First().ArticleID == this.DocumentHeader.Area.DeliveryArticleID)
                    {
                        // Builds the selection string CancelSelectedDetails expects from the line
                        // ID; e.g. ID 57 gives "0@57|".
                        this.CancelSelectedDetails("0@" + documentDetails.First().ID.ToString() + "|", true);
                    }
                }
            }

            // Initialised before the call because it is passed as an out argument.
            tableStatus = eTableStatus.Free;
            bfDoc.ExitTable(CurrentSession.ApplicationInfo, CurrentSession.Path, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, Resource, generalConfiguration.WorkingDate,
                CurrentSession.TerminalConfiguration, CurrentSession.UserAccount,
                CurrentSession.TerminalConfiguration.ServiceZoneID, Convert.ToInt32(this.txtTableNumber.Text), out tableStatus);

            // Drops the page's header and every session key tied to the active document, then
            // shows the next-customer pole display and redraws.
            DocumentHeader = null;
            Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = null;
            Session[SESSION_NAME_DOCUMENT] = null;
            Session[SESSION_POS_ACTIVE_DOCUMENTHASH] = null;
            Session[SESSION_POS_ISSUEREASON_CODE] = null;
            Session[SESSION_POS_ISSUEREASON_CODE0TEXT] = null;
            this.ShowPoleDisplayNextCustomer();
            RefreshDocument();
        }


        /// <summary>
        /// Returns false without sending when blocked, when the document has unsaved changes or is
        /// closed, or when menu totals had to be corrected. Otherwise returns true, even when the
        /// table has no lines. With ProcessAfterSendOrder true it also runs the zone's
        /// after-printing action.
        /// </summary>
        private bool SendOrder(bool ProcessAfterSendOrder, bool canPrintUsingADifferentTread)
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null) { return false; }

            if (DocumentChanged) { return false; }
            // DocumentHeader must be set here; this line reads it without a null check.
            if (DocumentHeader.IsClosed) { return false; }

            var TableNumber = Convert.ToInt32(this.txtTableNumber.Text);
            // A split of "0" means the whole table and becomes null; e.g. "2" gives split 2. Both
            // boxes must hold integer text.
            int? SplitNumber = this.txtSplitNumber.Text == "0" ? null : new int?(Convert.ToInt32(this.txtSplitNumber.Text));

            var currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // When a menu total was corrected, the send stops: the client is flagged with RD = 1,
            // the hash and grid are refreshed, and the user is told the document changed so they
            // can review it and send again.
            if (VerifyMenuValuesAndCorrectIfWrong(DocumentHeader) == true)
            {
                jsonObject.RD = 1; // warn the client about document recalculation
                
                DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
                RefreshDocument();
                // Update the entire panel that contains the grid bacause it takes quite a bit until the panel changes, the changes are made
                // into the browsers before the panel shows on screen. Therefore we set the layout it a way that while it keeps changing doesnt confuse the client user.  
                PanelOrdersInside2.Update();

                this.ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetString("POSDocumentChanged"));
                return false;
            }
            //get all old detail for periphetal
            var oldDocumentDetailIds = bfDoc.GetTableDocumentDetailIDs(CurrentSession.TerminalConfiguration.ServiceZoneID, TableNumber, SplitNumber, false, false);

            // The beeper number is only written when the table has lines to send and the zone's
            // RequestBeeperNumber is 1 or 3.
            if (oldDocumentDetailIds != null && oldDocumentDetailIds.Any())
            {
                if (ServiceZone.RequestBeeperNumber == 1 || ServiceZone.RequestBeeperNumber == 3)
                {
                    int iRead = -1;
                    // Example: "12" stores 12, "" stores null, and "-3" parses to -3 and stores
                    // null.
                    int.TryParse(jsonObject.B, out iRead);

                    if (jsonObject.B.Length > 0 && iRead > -1)
                    {
                        DocumentHeader.BeeperNumber = iRead;
                    }
                    else
                    {
                        DocumentHeader.BeeperNumber = null;
                    }
                    // Persists the beeper number straight away, before the requests are sent.
                    CompanyDatabase.SubmitChanges();
                }
            }
            // The request settings carry the line IDs read before sending, so the peripherals get
            // the table's lines as they stood at that moment.
            var posBf = new BusinessFunctions.BFPOS(CompanyDatabase, CurrentSession.CompanyCertificationCountry, generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.UserAccount);
            var requestsSettings = new BusinessFunctions.BFPOS.cRequestsSettings()
            {
                Resource = Resource,
                Company = CurrentSession.Company,
                ApplicationInfo = CurrentSession.ApplicationInfo,
                CurrentWorkingDateTime = currentWorkingDateTime,
                DocumentHeader = DocumentHeader,
                ServiceZone = ServiceZone,
                TerminalConfiguration = CurrentSession.TerminalConfiguration,
                UserAccount = CurrentSession.UserAccount,
                DocumentDetailIDs = oldDocumentDetailIds,
                CanPrintUsingADifferentTread = true,
                LogTools = LogTools,
                Path = CurrentSession.Path
            };

            posBf.SendRequests(requestsSettings);

            // Printing output that the browser must handle is sent with a script that marks an
            // order print in progress and shows the overlay.
            if (requestsSettings.ContentToBeProcessedByClient.HasContent())
            {
                requestsSettings.ContentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts,
                    "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingOrder; ShowOverlay();");
            }


            // The save, refresh and after-printing action only happen when there were lines to
            // send.
            if (oldDocumentDetailIds != null && oldDocumentDetailIds.Any())
            {
                this.SaveDocument();
                this.RefreshDocument(false);
                if (ProcessAfterSendOrder)
                {
                    // After Orders are Printed choose to do what:
                    switch (CurrentSession.TerminalConfiguration.ServiceZone.AfterRequestPrinting)
                    {
                        case (byte)eAfterRequestPrinting.DoNothing:
                            break;
                        // Bills all lines without taking a payment or printing a report.
                        case (byte)eAfterRequestPrinting.RequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport:
                            this.BillAllDetails();
                            break;
                        case (byte)eAfterRequestPrinting.RequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport:
                            // Each cash-paying case assigns the current user's sales person, saves
                            // and refreshes before paying, so the payment total is read from the
                            // refreshed document.
                            DocumentHeader.SalesPersonID = CurrentSession.UserAccount.SalesPersonID;
                            this.SaveDocument();
                            this.RefreshDocument(false);
                            this.BillAllDetails();
                            this.PayTotalWithMoney();
                            // CloseAndPrint(false) is used when the country has no SAF-T, or when
                            // it has SAF-T with TAComercialSendDocuments on and a non-blank
                            // taxpayer ID that differs from the country default; otherwise
                            // CloseAndPrint(true). Example: a SAF-T country with the default
                            // taxpayer ID gives true.
                            if(!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                                || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && generalConfiguration.TAComercialSendDocuments && DocumentHeader.EntityTaxPayerID.Trim().Length > 0
                                && DocumentHeader.EntityTaxPayerID.Trim() != CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry))
                                )
                            {
                                this.CloseAndPrint(false);
                            }
                            else
                            {
                                this.CloseAndPrint(true);
                            }
                            
                            break;
                        case (byte)eAfterRequestPrinting.RequestBill:
                            this.BillAllDetails();
                            break;
                        case (byte)eAfterRequestPrinting.RequestPaymentUsingMoneyWithoutPrintingReport:
                            DocumentHeader.SalesPersonID = CurrentSession.UserAccount.SalesPersonID;
                            this.SaveDocument();
                            this.RefreshDocument(false);
                            this.PayTotalWithMoney();
                            this.CloseAndPrint(true); // We still want to print the document, but not to the peripherals
                            break;
                        // Same as the bill-and-pay case above but without billing the lines first;
                        // the print flag follows the same SAF-T rule.
                        case (byte)eAfterRequestPrinting.RequestPaymentUsingMoneyAndPrintReport:
                            DocumentHeader.SalesPersonID = CurrentSession.UserAccount.SalesPersonID;
                            this.SaveDocument();
                            this.RefreshDocument(false);
                            this.PayTotalWithMoney();
                            if(!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                                || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && generalConfiguration.TAComercialSendDocuments && DocumentHeader.EntityTaxPayerID.Trim().Length > 0
                                && DocumentHeader.EntityTaxPayerID.Trim() != CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry))
                                )
                            {
                                this.CloseAndPrint(false);
                            }
                            else
                            {
                                this.CloseAndPrint(true);
                            }

                            break;

                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Only acts in food-and-beverage mode with the ArticleQuestions licence and tax-inclusive
        /// prices. For each non-cancelled line of internal type 3, it compares that line's
        /// TotalWithTaxes with the sum over its child lines of type 4. Returns true if any line was
        /// recalculated.
        /// </summary>
        private bool VerifyMenuValuesAndCorrectIfWrong(DorneTia.DocumentHeader documentheader)
        {
            bool iCorrected = false; // set when a menu price had to be corrected
                                     //validate if value of menu sales with prices including tax with component sum of menu include  the correct price of menu
            var currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if (bFoodAndBeverageMode && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions) &&
                documentheader.PricesIncludeTax)
            {
                var bfCalculation = new BusinessFunctions.BFCalculation(this.CompanyDatabase, this.generalConfiguration);
                var documentCurrency = (new BusinessFunctions.BFCurrency(CompanyDatabase)).GetCurrencyInfo(documentheader.DocumentCurrencyID);
                var stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                var documentDetails = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentheader.ID && dd.IsCanceled == false
                && dd.InternalType == 3);
                if (documentDetails.Any())
                {
                    foreach (DorneTia.DocumentDetail detailmenu in documentDetails)
                    {
                        // Child lines are linked through ParentDocumentDetailID to the type 3
                        // line.
                        var detailmenucomponents = CompanyDatabase.DocumentDetails.Where(m => m.ParentDocumentDetailID == detailmenu.ID && m.InternalType == 4);

                        var detailmenupricecomponents = detailmenucomponents.Select(m => new { m.TotalWithTaxes }).ToList();


                        // A type 3 line with no child lines is skipped.
                        if (detailmenupricecomponents.Any())
                        {
                            // Both sides are rounded with the document currency's DocumentRounding
                            // before comparing; e.g. children summing to 7.49 against a line total
                            // of 7.50 count as a mismatch.
                            if (bfCalculation.Round( detailmenupricecomponents.Sum(s => s.TotalWithTaxes),documentCurrency.DocumentRounding) != bfCalculation.Round( detailmenu.TotalWithTaxes,documentCurrency.DocumentRounding))
                            {
                                iCorrected = true;
                                // Recalculates the child prices of this line, then the document
                                // values, once for each mismatching line.
                                bfDoc.CalculateMenuComponentsPrices(stockControl,documentheader, detailmenu, currentWorkingDateTime);
                                this.RecalculateDocumentValues();

                            }
                        }
                    }
                }
            }

            return iCorrected;
        }

        /// <summary>
        /// Bills every non-cancelled line that has no split number, through BillIdsList; nothing
        /// happens when there are none.
        /// </summary>
        private void BillAllDetails()
        {
            var queryDetails = CompanyDatabase.DocumentDetails
                .Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && dd.IsCanceled == false && dd.TableSplitNumber == null)
                .Select(dd => dd.ID);

            if (queryDetails.Any()) this.BillIdsList(queryDetails.ToList());
        }

        /// <summary>
        /// Records the whole document total as a single payment in the default payment type, which
        /// falls back to ID 1 when none is configured. The payment is in the document currency,
        /// with an exchange value of 0 and SortOrder set to the payments already in
        /// listDocumentHeaderPayment. It is saved at once.
        /// </summary>
        private void PayTotalWithMoney()
        {
            var paymentType = new BusinessFunctions.BFPaymentType(this.CompanyDatabase).GetPaymentTypeInfo(this.generalConfiguration.DefaultPaymentTypeID.GetValueOrDefault(1));

            CompanyDatabase.DocumentHeaderPayments.InsertOnSubmit(
                new DorneTia.DocumentHeaderPayment()
                {
                    PaymentTypeID = paymentType.ID,
                    DocumentHeaderID = DocumentHeader.ID,
                    CurrencyID = DocumentHeader.DocumentCurrencyID,
                    LocalCurrencyPrice = DocumentHeader.LocalCurrencyPrice,
                    TriangulationCurrencyPrice = DocumentHeader.TriangulationCurrencyPrice,
                    ExchangeValueInLocalCurrency = 0,
                    PaymentValue = GetDocumentTotal(),
                    Remarks = "",
                    SortOrder = (byte)this.listDocumentHeaderPayment.Count,
                    CurrentAccountTransferType = paymentType.CurrentAccountTransferType,
                    CurrentAccountTransactionType = paymentType.CurrentAccountTransactionType,
                    PaymentValueInDocumentCurrency = GetDocumentTotal()
                });

            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Closes the document before printing it; the print flag is passed unchanged to
        /// PrintDocument. Any output for the browser is run with a script that shows the overlay
        /// while the document prints.
        /// </summary>
        private void CloseAndPrint(bool print)
        {
            CloseDocument();

            InternalReports.cContentToBeProcessedByClient contentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();

            PrintDocument(this.DocumentHeader, ref contentToBeProcessedByClient, print);

            if (contentToBeProcessedByClient.HasContent())
            {
                contentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, 
                    "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingDocument; ShowOverlay();");
            }
        }

        /// <summary>
        /// Leaves the table only when SendOrder returns true, and runs the zone's after-printing
        /// action first.
        /// </summary>
        private void SendOrderAndExitTable()
        {
            if (Session[SESSION_POS_CRITICAL_MESSAGE] != null) { return; }

            if (SendOrder(true, true) == false) { return; }
            this.ExitTable();
        }
    }
}
