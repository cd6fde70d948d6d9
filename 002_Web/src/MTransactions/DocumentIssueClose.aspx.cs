/*
 * Runs the dialog that closes an open document. OnInit loads the document header whose ID is
 * PageOperationID, takes the DocumentForeign, DocumentClose and ExtraInformation objects from
 * Session, and builds the custom content list. Page_Load then rebuilds the tab strip and custom
 * rows on every request, and fills and binds the controls on the first request only. Change
 * handlers refill text boxes and call ShowDocumentTotals or RefreshLoadUnloadDateTime, and
 * BindForm calls the same handlers directly with null arguments. ConfirmForm checks the fields in
 * a fixed order and stops at the first failure; once all pass it writes the values back to the
 * database and calls ConfirmDocumentCloseWindow() in the parent window, and two message-box Yes
 * actions re-enter through the link-button handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;
using static Web.CustomContentTools;

namespace Web.MTransactions
{
    public partial class DocumentIssueClose : WebUIBasePage
    {
        /// <summary>
        /// Session key under which lbConfirmCloseWithEntityExceedingCreditLimit_Click stores the ID
        /// of the document the user chose to close after the credit-limit warning at the end of
        /// ConfirmForm. The value written is an int header ID, not a flag.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_CLOSE_WARNED_USER_ABOUT_ENTITY_EXCEEDING_CREDIT_LIMIT         = "DocumentCloseWarnedUserAboutEntityExceedingCreditLimit";

        /// <summary>
        /// Window dimensions kept as public width and height pairs. The plain window is 640 by 410,
        /// the manual and recovery variants are 640 by 430, and the fabrication and budgeting
        /// variants are 500 by 150.
        /// </summary>
        public const int WINDOW_SIZE_WIDTH                                                                      = 640;
        public const int WINDOW_SIZE_HEIGHT                                                                     = 410;

        public const int WINDOW_WITH_MANUAL_DOCUMENT_SIZE_WIDTH                                                 = 640;
        public const int WINDOW_WITH_MANUAL_DOCUMENT_SIZE_HEIGHT                                                = 430;

        public const int WINDOW_WITH_RECOVERY_DOCUMENT_SIZE_WIDTH                                               = 640;
        public const int WINDOW_WITH_RECOVERY_DOCUMENT_SIZE_HEIGHT                                              = 430;

        public const int WINDOW_FABRICATION_SIZE_WIDTH                                                          = 500;
        public const int WINDOW_FABRICATION_SIZE_HEIGHT                                                         = 150;

        public const int WINDOW_BUDGETING_SIZE_WIDTH                                                            = 500;
        public const int WINDOW_BUDGETING_SIZE_HEIGHT                                                           = 150;

        /// <summary>
        /// Each value serves both as the tab ID given to wucTVLoadAndUnload in Page_Load and as the
        /// MVLoadAndUnload.ActiveViewIndex that ConfirmForm sets to show a failing field. Tabs are
        /// identified by these numbers rather than by position, so a tab that is left out does not
        /// renumber the others.
        /// </summary>
        private enum eTabNumber                                                                                 : int
        {
            Entity                                                                                              = 0,
            Contacts                                                                                            = 1,
            Load                                                                                                = 2,
            Unload                                                                                              = 3,
            CustomContent                                                                                       = 4
        }

        /// <summary>
        /// Business helpers created in OnInit against CompanyDatabase and generalConfiguration.
        /// bfCalc does rounding and tax calculations. bfDocCalc gives tax fee lists, exemptions,
        /// recalculation and rounded totals. bfDoc handles the email rule, discount updates and the
        /// SAF-T content check.
        /// </summary>
        private Web.BusinessFunctions.BFDocument                                                                bfDoc;
        private Web.BusinessFunctions.BFCalculation                                                             bfCalc;
        private Web.BusinessFunctions.BFDocumentCalculation                                                     bfDocCalc;

        /// <summary>
        /// The header being closed, loaded in LoadDocument as a tracked row. ConfirmForm edits it
        /// and, after a discount change, replaces it with a fresh copy from the database, so code
        /// after that point must read this field rather than a value taken from it earlier.
        /// </summary>
        private DorneTia.DocumentHeader                                                           DocumentHeader;
        /// <summary>
        /// Read from Session in LoadDocument; nothing in this class creates them, so they must
        /// already be in Session when this page loads. DocumentForeign supplies the document
        /// currency's decimals and rounding, and DocumentClose holds the custom content list and
        /// receives the user's close choices.
        /// </summary>
        private cDocumentForeign                                                                                DocumentForeign;
        private cDocumentClose                                                                                  DocumentClose;
        /// <summary>
        /// Set in Page_Load when the document is already closed, and ConfirmForm returns at once
        /// while it is true. Page_Load runs before postback event handlers, so the flag is set
        /// before a Confirm click is handled in the same request.
        /// </summary>
        private bool                                                                                            CancellingForm;
        /// <summary>
        /// Holds the rounded DocumentTotals used when generalConfiguration rounds totals at close.
        /// BindForm and ShowDocumentTotals read it, and ConfirmForm replaces it after recalculation
        /// and writes it back under the DocumentExtraInformation key.
        /// </summary>
        private cExtraInformation                                                                               ExtraInformation;

        /// <summary>
        /// Creates the helpers, loads the document and builds the custom content list before Load,
        /// so that Page_Load and the event handlers find them ready. When no header matches
        /// PageOperationID the window is closed and LoadCustomContent is skipped, since
        /// LoadCustomContent reads both DocumentHeader and DocumentClose.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The Confirm button and ibCheckTaxPayerID_Click both lead into wucButton_OnCommand,
            // which dispatches by command name.
            wucButtonConfirm.OnButtonClick                                                                      += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);

            bfDoc                                                                                               = new BusinessFunctions.BFDocument(CompanyDatabase, this.generalConfiguration);
            bfCalc                                                                                              = new BusinessFunctions.BFCalculation(CompanyDatabase, this.generalConfiguration);
            bfDocCalc                           = new BusinessFunctions.BFDocumentCalculation(CompanyDatabase, this.generalConfiguration);

            // Cleared on every request before any step can add a message, so only messages from
            // this request are shown.
            wucMessagePanel1.ClearMessage();

            if (!LoadDocument())
            {
                Window.Close();
                return;
            }

            LoadCustomContent();
        }

        /// <summary>
        /// Looks up the header whose ID equals PageOperationID and, only when one is found, reads
        /// the three Session objects. It returns false when no header exists; SingleOrDefault
        /// yields null for no match, and that null is what the return value tests.
        /// </summary>
        private bool LoadDocument()
        {
            this.DocumentHeader                                                                                 = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == this.PageOperationID).SingleOrDefault();

            if (this.DocumentHeader != null)
            {
                // The Session keys are DocumentForeign, DocumentClose and
                // DocumentExtraInformation; ConfirmForm writes ExtraInformation back under the
                // last key once it recalculates rounded totals.
                this.DocumentForeign                                                                            = (cDocumentForeign)Session["DocumentForeign"];
                this.DocumentClose                                                                              = (cDocumentClose)Session["DocumentClose"];
                this.ExtraInformation                                                                           = (cExtraInformation)Session["DocumentExtraInformation"];
            }
            return (this.DocumentHeader != null);
        }

        /// <summary>
        /// Builds DocumentClose.CustomContents only on the first request and only while it is still
        /// null, so later requests use the list already set on the Session object. It chooses the
        /// usage area from the entity and transaction type, loads the active definitions for that
        /// area, filters out EDI-typed ones unless the entity uses EDI, and seeds each field from
        /// the value already saved for this document.
        /// </summary>
        private void LoadCustomContent()
        {
            if (!IsPostBack)
            {
                if (DocumentClose.CustomContents == null)
                {
                    try
                    {
                        // The constructor receives the company's external-files disk path, the
                        // terminal's service zone code and the user login. If it throws, the error
                        // is logged as fatal, a message is shown and the Confirm button is hidden,
                        // and CustomContents keeps its null value.
                        DocumentClose.CustomContents                                                                = new cCustomContents(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExternalFiles, CurrentSession.Company.Number),
                                                                                                                                                    CurrentSession.TerminalConfiguration.ServiceZone.Code,
                                                                                                                                                    CurrentSession.UserAccount.UserLogin);
                    }
                    catch (Exception ex)
                    {
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));

                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentCloseErrorValidationCustomContent"));
                        // Hiding Confirm is what keeps the close from running. Page_Load and
                        // DrawCustomContent test CustomContents for null, so they show no custom
                        // tab and no rows.
                        this.wucButtonConfirm.Visible                                                                               = false;
                        return;
                    }

                    // Only these four entity and transaction pairs set UsedIn and a configured
                    // title. For any other pair, such as an exchange, UsedIn keeps whatever the
                    // constructor set, and the HasValue test below decides whether loading
                    // continues.
                    if (DocumentHeader.EntityType == (byte)eEntityType.Customer && DocumentHeader.TransactionType == (byte)eTransactionType.Document)
                    {
                        DocumentClose.CustomContents.UsedIn                                                                         = eCustomContentUsedIn.CustomerDocuments;
                        DocumentClose.CustomContents.Title                                                                          = this.generalConfiguration.CustomContentUsedInCustomerDocuments;
                    }
                    else if (DocumentHeader.EntityType == (byte)eEntityType.Customer && DocumentHeader.TransactionType == (byte)eTransactionType.Order)
                    {
                        DocumentClose.CustomContents.UsedIn                                                                         = eCustomContentUsedIn.CustomerOrders;
                        DocumentClose.CustomContents.Title                                                                          = this.generalConfiguration.CustomContentUsedInCustomerOrders;
                    }
                    else if (DocumentHeader.EntityType == (byte)eEntityType.Supplier && DocumentHeader.TransactionType == (byte)eTransactionType.Document)
                    {
                        DocumentClose.CustomContents.UsedIn                                                                         = eCustomContentUsedIn.SupplierDocuments;
                        DocumentClose.CustomContents.Title                                                                          = this.generalConfiguration.CustomContentUsedInSupplierDocuments;
                    }
                    else if (DocumentHeader.EntityType == (byte)eEntityType.Supplier && DocumentHeader.TransactionType == (byte)eTransactionType.Order)
                    {
                        DocumentClose.CustomContents.UsedIn                                                                         = eCustomContentUsedIn.SupplierOrders;
                        DocumentClose.CustomContents.Title                                                                          = this.generalConfiguration.CustomContentUsedInSupplierOrders;
                    }

                    // Definitions are read only when a usage area is set and the container reports
                    // itself Visible; otherwise the list stays empty and no custom tab appears.
                    if (DocumentClose.CustomContents.UsedIn.HasValue && DocumentClose.CustomContents.Visible)
                    {
                        // An empty configured title falls back to a company resource text. Any
                        // title is then cut to 20 characters, because Page_Load uses it as the tab
                        // caption; a title of 26 characters keeps its first 20.
                        if (String.IsNullOrEmpty(DocumentClose.CustomContents.Title))
                        {
                            DocumentClose.CustomContents.Title                                                                          = CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
                        }

                        if (DocumentClose.CustomContents.Title.Length > 20)
                        {
                            DocumentClose.CustomContents.Title                                                                          = DocumentClose.CustomContents.Title.Substring(0, 20);
                        }

                        // Deferred LINQ query: nothing runs until Any() below, and the EDI filter
                        // that may be added in between becomes part of the same database query.
                        var customContents                                                                          = CompanyDatabase.CustomContents.Where
                                                                                                                                (
                                                                                                                                    cc => cc.IsActive
                                                                                                                                          && (eCustomContentUsedIn)cc.UsedIn == DocumentClose.CustomContents.UsedIn
                                                                                                                                );

                        // Set to true only when EDI communication is available for the company and
                        // the document's linked entity uses EDI; in that case the filter below is
                        // skipped and definitions of every EDIType are kept. Otherwise only
                        // definitions with no EDIType, or with NotDefined, remain.
                        var mustRemoveEDITransport                                                                  = false;

                        if (Web.EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && DocumentHeader.Entity != null)
                        {
                            if (DocumentHeader.Entity.ElectronicDocumentsType == (int)eEntityElectronicDocumentsType.EDI)
                            {
                                mustRemoveEDITransport                                                              = true;
                            }
                        }

                        if (!mustRemoveEDITransport)
                        {
                            customContents      = customContents.Where(cc => cc.EDIType == null || cc.EDIType == (int)eCustomContentEDIType.NotDefined.AsByte());
                        }

                        if (customContents.Any())
                        {
                            // Definitions are added in SortOrder order, which is also the order in
                            // which DrawCustomContent adds their table rows.
                            foreach (var customContent in customContents.OrderBy(cc => cc.SortOrder))
                            {
                                // Each definition is wrapped in a cCustomContent. The value
                                // already saved for this document and definition, or null when
                                // none exists, supplies the field's defaults, formatted with the
                                // document currency's decimals.
                                cCustomContent      customContentDocumentClose          = new cCustomContent(customContent);

                                var documentHeaderCustomContent                         = CompanyDatabase.DocumentHeaderCustomContents.Where(dhcc => dhcc.DocumentHeaderID == DocumentHeader.ID && dhcc.CustomContentID == customContent.ID)
                                                                                                                                              .FirstOrDefault();

                                customContentDocumentClose.SetDefaultsFromDocument(documentHeaderCustomContent, this.DocumentForeign.DocumentCurrency.DocumentDecimals);

                                DocumentClose.CustomContents.List.Add(customContentDocumentClose);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every request. It stops at once if the document was closed elsewhere; otherwise
        /// it rebuilds the tabs, registers country lookups and help, fills and binds controls on
        /// the first request only, and redraws the custom content rows. Those rows are dynamic
        /// controls and must be added again on each request to keep their posted values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // IsClosed comes from the row loaded in OnInit for this request, so a close made on
            // another terminal is seen on the next postback. The parent is asked to reload, the
            // Session flag records why, and CancellingForm makes ConfirmForm do nothing for the
            // rest of this request.
            if (this.DocumentHeader.IsClosed)
            {
                Session["DocumentWasClosedInAnotherTerminal"]                                                           = true;

                Window.ExecuteJavascript(Window.ParentID, "ReloadDocument();", Window.ID);
                CancellingForm                                                                                          = true;

                return;
            }

            // Tabs are rebuilt on every request. Their IDs come from eTabNumber, not from their
            // position, so the Contacts tab, which is added only in Cape Verde, can be missing
            // without changing the others' view indexes.
            wucTVLoadAndUnload.multiview                                                                    = MVLoadAndUnload;
            List<Web.WebUserControls.wucTabView.cTab> tabs                                                  = new List<Web.WebUserControls.wucTabView.cTab>();

            tabs.Add(new Web.WebUserControls.wucTabView.cTab("|DocumentIssueCloseTabEntity", (int)eTabNumber.Entity));

            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                tabs.Add(new Web.WebUserControls.wucTabView.cTab("|DocumentIssueCloseTabContacts", (int)eTabNumber.Contacts));
            }

            tabs.Add(new Web.WebUserControls.wucTabView.cTab("|DocumentIssueCloseTabLoad", (int)eTabNumber.Load));
            tabs.Add(new Web.WebUserControls.wucTabView.cTab("|DocumentIssueCloseTabUnload", (int)eTabNumber.Unload));

            // The custom tab appears only when LoadCustomContent produced at least one field. Its
            // caption is the title that was cut to 20 characters, passed without the leading "|"
            // that the resource-based captions carry.
            if (DocumentClose.CustomContents != null && DocumentClose.CustomContents.List.Any())
            {
                tabs.Add(new Web.WebUserControls.wucTabView.cTab(DocumentClose.CustomContents.Title, (int)eTabNumber.CustomContent));
            }

            wucTVLoadAndUnload.AddTabs(tabs.ToArray());

            // Typing a country code calls the web method GetCountryDesignationFromCode to fill the
            // matching designation label and validator. The entity country box gets this only when
            // no entity is linked.
            WebServiceCall.UpdateOnChange(ScriptManager1, this.txtUnloadCountryCode, lblUnloadCountryDesignation, "GetCountryDesignationFromCode", cvUnloadCountryCode);

            if (DocumentHeader.EntityID == null)
            {
                WebServiceCall.UpdateOnChange(ScriptManager1, this.txtEntityCountryCode, lblEntityCountryDesignation, "GetCountryDesignationFromCode", cvEntityCountryCode);
            }

            this.RegisterTextboxHelp(this.txtEntityCountryCode, this.wucHLEntityCountry);
            this.RegisterTextboxHelp(this.txtUnloadCountryCode, this.wucHLUnloadCountryCode);

            // First-request setup: the list items and states set here are filled once and not
            // rebuilt on postbacks.
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "");
                this.wucButtonCancel.InitButton("Cancel", "");
                // Cancel runs only client script that closes the window, so no server code runs
                // when cancelling.
                this.wucButtonCancel.OnClick                                                                                = Window.GetCloseScript();

                // Fills ddlPrintReportName with the report templates available for this document.
                // BindForm later selects the default report among these entries.
                BFPrint                         bfPrint                             = new BFPrint(this.CompanyDatabase, this.CurrentSession.ApplicationInfo);
                bfPrint.FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref ddlPrintReportName, DocumentHeader, true);

                // Email sending is offered only when every check passes, and each check runs only
                // while the flag is still true. The option is lost when the document type doesn't
                // allow email, no SMTP server or sender address is set, an unauthorized order
                // falls under the matching only-if-authorized setting, or
                // bfDoc.RequiresSendingEmail returns false.
                bool                            canSendDocumentsByEmail             = true;

                if (canSendDocumentsByEmail && !DocumentHeader.DocumentType.SendDocumentsByEmail)
                {
                    canSendDocumentsByEmail                                         = false;
                }

                if (canSendDocumentsByEmail && String.IsNullOrEmpty(generalConfiguration.EmailSMTPServer))
                {
                    canSendDocumentsByEmail                                         = false;
                }

                if (canSendDocumentsByEmail && String.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                {
                    canSendDocumentsByEmail                                         = false;
                }

                // For example, an unauthorized customer order loses the option when
                // OnlySendCustomerOrdersByEmailIfAuthorized is on, while an unauthorized supplier
                // order is judged by OnlySendSupplierOrdersByEmailIfAuthorized instead. Authorized
                // orders and other transaction types skip both tests.
                if (canSendDocumentsByEmail && DocumentHeader.TransactionType == (byte)eTransactionType.Order && DocumentHeader.AuthorizationStatus != (byte)eDocumentAuthorizationStatus.Authorized)
                {
                    if (canSendDocumentsByEmail && DocumentHeader.EntityType == (byte)eEntityType.Customer && generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized)
                    {
                        canSendDocumentsByEmail                                     = false;
                    }

                    if (canSendDocumentsByEmail && DocumentHeader.EntityType == (byte)eEntityType.Supplier && generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized)
                    {
                        canSendDocumentsByEmail                                     = false;
                    }
                }

                if (canSendDocumentsByEmail && !bfDoc.RequiresSendingEmail(this.DocumentHeader))
                {
                    canSendDocumentsByEmail                                         = false;
                }

                // When offered, the box starts checked and can be unticked only when the serial's
                // SignDocumentsType is None; for other serials it stays checked and locked.
                // ConfirmForm copies Checked into DocumentClose.SendDocumentByEmail.
                if (canSendDocumentsByEmail)
                {
                    TRSendDocumentsByEmail.Visible              = true;
                    cbSendDocumentsByEmail.Checked              = true;
                    cbSendDocumentsByEmail.Enabled              = (DocumentHeader.DocumentSerial.SignDocumentsType == (byte)eSignDocumentsType.None);
                }
                else
                {
                    TRSendDocumentsByEmail.Visible              = false;
                    cbSendDocumentsByEmail.Checked              = false;
                }

                // The entry with value "0" and empty text means no shipping type. The selection
                // handler, the Cape Verde shipping check and the save step in ConfirmForm all
                // treat "0" as none.
                ddlShippingType.Items.Add(new ListItem("", "0"));

                foreach (ShippingType shippingType in CompanyDatabase.ShippingTypes.Where(st => st.IsActive))
                {
                    this.ddlShippingType.Items.Add(new ListItem(shippingType.Designation, shippingType.ID.ToString()));
                }

                // Each item uses the code's AsValuedString both as the resource name suffix and as
                // the value. BindForm selects the linked entity's code, or NonPassiveSubject when
                // there is none, and ConfirmForm converts the value to a byte for transport
                // documents.
                ddlEntityCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.NotSpecified.AsValuedString()), eCVReceiverTypeCode.NotSpecified.AsValuedString()));
                ddlEntityCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.PassiveSubject.AsValuedString()), eCVReceiverTypeCode.PassiveSubject.AsValuedString()));
                ddlEntityCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.NonPassiveSubject.AsValuedString()), eCVReceiverTypeCode.NonPassiveSubject.AsValuedString()));

                // Lists the source warehouse's vehicles sorted by plate and remembers the first
                // one marked as preferred. Any later preferred vehicle is ignored, so with two
                // preferred vehicles the one whose plate sorts first wins.
                int? LoadVehicleLicensePlateSelected = null;
                foreach (var warehouseVehicle in CompanyDatabase.WarehouseVehicles.Where(wv => wv.WarehouseID == DocumentHeader.SourceWarehouseID).OrderBy(wv => wv.VehicleLicensePlate))
                {
                    this.ddlLoadVehicleLicensePlate.Items.Add(new ListItem(warehouseVehicle.VehicleLicensePlate, warehouseVehicle.ID.ToString()));

                    if (LoadVehicleLicensePlateSelected == null && warehouseVehicle.IsPreferedVehicle)
                    {
                        LoadVehicleLicensePlateSelected                             = warehouseVehicle.ID;
                    }
                }

                // The preferred vehicle is preselected unless the country uses SAF-T and the
                // document's SAF-T code is FS. Calling the change handler directly fills the load
                // address and recomputes the load and unload times with that vehicle's extra
                // hours.
                if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || DocumentHeader.DocumentTypeSAFTCode != "FS")
                {
                    if (LoadVehicleLicensePlateSelected != null)
                    {
                        Global.SetSafeDropdownValue(ref ddlLoadVehicleLicensePlate, LoadVehicleLicensePlateSelected);
                        ddlLoadVehicleLicensePlate_SelectedIndexChanged(null, null);
                    }
                }

                // Addresses are listed only for a linked entity. The entity and unload address
                // lists get the same entries, with the address designation as text and its ID as
                // value.
                if (DocumentHeader.EntityID != null)
                {
                    foreach (var entityAddress in CompanyDatabase.EntityAddresses.Where(ea => ea.EntityID == (int)DocumentHeader.EntityID).OrderBy(ea => ea.Designation))
                    {
                        this.ddlEntityAddress.Items.Add(new ListItem(entityAddress.Designation, entityAddress.ID.ToString()));
                        this.ddlUnloadEntityAddress.Items.Add(new ListItem(entityAddress.Designation, entityAddress.ID.ToString()));
                    }
                }

                // The blank first entry means no code chosen, and ConfirmForm refuses a blank code
                // while TRIssueReasonCode is visible. The entry "0" is added only when
                // CanUseIssueReasonCodeOthers allows it for this country and CV code, and choosing
                // it shows the description row.
                this.ddlIssueReasonCode.Items.Add(new ListItem("", ""));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode2"), "2"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode3"), "3"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode4"), "4"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode6"), "6"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode7"), "7"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode8"), "8"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode9"), "9"));
                this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCodeDD"), "DD"));
                if (CertificationTools.CanUseIssueReasonCodeOthers(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode)(DocumentHeader.DocumentType.CVCode.GetValueOrDefault())))
                {
                    this.ddlIssueReasonCode.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode0"), "0"));
                }

                // At most one of these rows can show, because SAFTUtilizationType holds a single
                // value. ConfirmForm requires text in whichever identification box applies and
                // stores it upper-cased.
                TRManualDocumentIdentification.Visible                                                                      = (DocumentHeader.DocumentType.SAFTUtilizationType == (int)eSAFTDocumentUtilizationType.Manual);
                TRRecoveryDocumentIdentification.Visible                                                                    = (DocumentHeader.DocumentType.SAFTUtilizationType == (int)eSAFTDocumentUtilizationType.Recovery);

                // The tax point date row shows only for customer documents whose SAF-T code isn't
                // FS and whose CurrentAccountTransactionType isn't "C".
                TRTaxPointDate.Visible                                                                          = DocumentHeader.DocumentTypeSAFTCode != "FS"
                                                                                                                  && DocumentHeader.EntityType == (int)eEntityType.Customer
                                                                                                                  && DocumentHeader.TransactionType == (int)eTransactionType.Document
                                                                                                                  && DocumentHeader.CurrentAccountTransactionType != "C";

                // Handling and shipping can be edited except on exchange and from-budget
                // transactions, and only when UseHandlingShipCosts is on. DIVDocumentTotal2 shows
                // only when the shipping row is hidden, so exactly one of the two total labels
                // written by ShowDocumentTotals is visible.
                TRHandlingShipping.Visible                                                                      = (DocumentHeader.TransactionType != (int)eTransactionType.Exchange
                                                                                                                   && DocumentHeader.TransactionType != (int)eTransactionType.FromBudget
                                                                                                                   && generalConfiguration.UseHandlingShipCosts);
                DIVDocumentTotal2.Visible                                                                       = !TRHandlingShipping.Visible;

                TRDueDate.Visible                                                                               = DocumentHeader.DocumentType.HasDueDate;
                // The expected payment date is shown for supplier documents. The discount-value
                // row is shown for customer documents when RetailCanUseValueDiscount is on, which
                // is the same condition under which ConfirmForm validates the discount.
                TRExpectedPaymentDate.Visible                                                                   = (DocumentHeader.TransactionType == (int)eTransactionType.Document && DocumentHeader.EntityType == (int)eEntityType.Supplier);
                TRDiscountValue.Visible                                                                         = (DocumentHeader.TransactionType == (int)eTransactionType.Document && DocumentHeader.EntityType == (int)eEntityType.Customer && generalConfiguration.RetailCanUseValueDiscount);

                TRShippingType.Visible                                                                          = (DocumentHeader.TransactionType != (int)eTransactionType.Exchange
                                                                                                                   && DocumentHeader.TransactionType != (int)eTransactionType.FromBudget);

                // The update-entity option is offered in Cape Verde for linked entities only. When
                // it is ticked, ConfirmForm writes the edited values back to the entity or to the
                // selected address.
                DIVUpdateEntity.Visible                                                                         = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde
                                                                                                                   && DocumentHeader.EntityID != null);

                // The pick-address row shows only when the list holds more than one item; with a
                // single item it stays hidden.
                TRGetEntityAddress.Visible                                                                      = (this.ddlEntityAddress.Items.Count > 1);

                // In Cape Verde a linked entity's tax payer ID is locked and can't be checked;
                // elsewhere, or when no entity is linked, it can be edited. The same Enabled state
                // later decides whether ImportEntityInformation is registered.
                this.txtEntityTaxPayerID.Enabled                                                                = (CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.CapeVerde
                                                                                                                    || DocumentHeader.EntityID == null);

                this.ibCheckTaxPayerID.Visible                                                                  = (CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.CapeVerde
                                                                                                                    || DocumentHeader.EntityID == null);

                ibCheckTaxPayerID.ImageUrl                                                                      = String.Format("{0}checkTaxPayerID.png", CurrentSession.Style.ImagesPath);

                // The receiver type row applies only to Cape Verde transport documents with no
                // linked entity.
                TREntityCVReceiverTypeCode.Visible                                                              = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde
                                                                                                                   && DocumentHeader.DocumentType.CVCode == (int)eDocumentTypeCVCode.Transport
                                                                                                                   && DocumentHeader.EntityID == null);

                // The TA communication choice is offered only in SAF-T countries, for
                // transport-group documents with no linked entity, and only when
                // TACommunicationDocumentRequiresCommunication returns a value. A null result, or
                // any other case, hides the row. ConfirmForm treats documents with a linked entity
                // as communicable whatever the box holds.
                CertificationTools.cSAFTDocument  saftDocument            = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && saftDocument != null)
                {
                    if (saftDocument.Group == eDocumentTypeSAFTGroup.TransportDocument && DocumentHeader.EntityID == null
                        && new BusinessFunctions.BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry).TACommunicationDocumentRequiresCommunication(DocumentHeader, true, true).HasValue)
                    {
                        this.TRCanCommunicateDocumentToTA.Visible                                               = true;
                    }
                    else
                    {
                        this.TRCanCommunicateDocumentToTA.Visible                                               = false;
                    }
                }
                else
                {
                    this.TRCanCommunicateDocumentToTA.Visible                                                   = false;
                }

                TABLEEntityAndLoadAndUnload.Visible                                                             = (DocumentHeader.TransactionType != (int)eTransactionType.Exchange
                                                                                                                   && DocumentHeader.TransactionType != (int)eTransactionType.FromBudget);

                TRUnloadGetEntityAddress.Visible                                                                = (this.ddlUnloadEntityAddress.Items.Count > 1);

                // The print options are locked unless the user can read both the
                // close-without-printing and the close menu options for this issue type.
                // SetPrintOptions then fills the list in either case.
                String menuOptionIDWithoutPrinting                                                              = DocumentIssue.GetMenuOptionIDForDocumentIssueType(DocumentIssue.GetDocumentIssueType(this), "DocumentCloseWithoutPrinting");

                bool canUseWithoutPrinting                                                                      = IsMenuOptionAvailable(menuOptionIDWithoutPrinting, null, eOptionCheck.CanRead);

                String menuOptionIDClose                                                                        = DocumentIssue.GetMenuOptionIDForDocumentIssueType(DocumentIssue.GetDocumentIssueType(this), "DocumentClose");

                bool canUseClose                                                                                = IsMenuOptionAvailable(menuOptionIDClose, null, eOptionCheck.CanRead);

                if (!canUseWithoutPrinting || !canUseClose)
                {
                    ddlPrintOptions.Enabled                                                                     = false;
                }

                // The issue reason row is shown when RequiresIssueReasonCode says so for this
                // country and the document type's CV code, with a missing CV code read as 0.
                this.TRIssueReasonCode.Visible                                                                  = CertificationTools.RequiresIssueReasonCode(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode)(DocumentHeader.DocumentType.CVCode.GetValueOrDefault()));

                // The tooltip holds a resource key that ResourceTools.UpdateTooltip then
                // processes; the key tells whether the shipping figure includes taxes, matching
                // UseTaxIncludedHandlingShipCosts.
                if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    this.lblHandlingShipping.ToolTip                                                            = "DocumentIssueCloseHandlingShippingWithTaxesIncluded";
                }
                else
                {
                    this.lblHandlingShipping.ToolTip                                                            = "DocumentIssueCloseHandlingShippingWithoutTaxesIncluded";
                }

                ResourceTools.UpdateTooltip(lblHandlingShipping);

                // In Cape Verde the phone, mobile and fax boxes accept at most 20 characters.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    this.txtEntityPhone.MaxLength                                                               = 20;
                    this.txtEntityMobilePhone.MaxLength                                                         = 20;
                    this.txtEntityFax.MaxLength                                                                 = 20;
                }

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // BindForm runs before SetPrintOptions, which keeps any option already selected
                // when it rebuilds the list.
                BindForm();
                SetPrintOptions();
            }

            // Runs on every request, so the labels and country validators match whatever codes are
            // in the boxes, including values typed before a postback.
            UpdateDesignationsFromCode();

            // Defines ImportEntityInformation in the page using the current client IDs. It always
            // sets the name, but sets address, zip code, location and country only when the
            // country isn't CV or an address was supplied, so an empty CV address keeps the typed
            // fields. It then posts the page back so the server sees the new values.
            if (this.txtEntityTaxPayerID.Enabled)
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ImportEntityInformation", @"function ImportEntityInformation(EntityName, EntityAddress, EntityZipCode, EntityLocation, EntityCountryCode)
{
" +
    "   document.getElementById('" + txtEntityName.ClientID + @"').value=EntityName;
   if(EntityCountryCode!='CV' || (EntityAddress && EntityAddress.length>0))
   {
" +
   "   document.getElementById('" + txtEntityAddress.ClientID + @"').value=EntityAddress;
" +
   "   document.getElementById('" + txtEntityZipCode.ClientID + @"').value=EntityZipCode;
" +
   "   document.getElementById('" + txtEntityLocation.ClientID + @"').value=EntityLocation;
" +
   "   document.getElementById('" + txtEntityCountryCode.ClientID + @"').value=EntityCountryCode;
   }
   __doPostBack('','');
}
", true);

                // The tooltip marks the tax payer ID label with the check image; it is added only
                // when the ID can be edited.
                this.lblEntityTaxPayerID.ToolTip                                                                = "DocumentIssueInfoEntityTaxPayerIDWithExtraInformation" + '|' + "IMG:" + "checkTaxPayerID.png";
                ResourceTools.UpdateTooltip(this.lblEntityTaxPayerID);
            }

            // Custom fields are added after binding, on every request.
            this.DrawCustomContent();

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Rebuilds ddlPrintOptions for this document and tries to keep the current choice.
        /// Documents that are communicated electronically get a single locked option. It runs on
        /// first load and again whenever the tax payer ID changes, because that ID decides whether
        /// the no-print entry appears.
        /// </summary>
        private void SetPrintOptions()
        {
            // For entities or serials that communicate externally, the list gets only the
            // electronic-communication option and is locked, and the report row is hidden when
            // that channel can't produce a PDF. The method then returns before the list is cleared
            // and rebuilt.
            eEntityElectronicDocumentsType      electronicDocumentType  = bfDoc.DocumentElectronicCommunicationType(CurrentSession.ApplicationInfo, DocumentHeader.EntityID, DocumentHeader.DocumentSerialID);

            if (Web.EDI.Communication.IsExternal(electronicDocumentType))
            {
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsEletronicCommunication"), ((byte)(eDocumentPrintOptions.EletronicCommunication)).ToString()));
                this.ddlPrintOptions.Enabled = false;
                if (!Web.EDI.Communication.CanGeneratePDF(electronicDocumentType))
                {
                    TRPrintReportName.Visible   = false;
                }
                return;
            }

            // The current selection is saved before Clear so it can be restored after the list is
            // rebuilt.
            String previousPrintOption          = "";
            if (ddlPrintOptions.SelectedIndex >= 0)
            {
                previousPrintOption             = ddlPrintOptions.SelectedValue;
            }

            ddlPrintOptions.Items.Clear();

            // Set when the country has no SAF-T, the transaction is an exchange, the entity is a
            // supplier, or TAComercialSendDocuments is on and the tax payer ID is filled and
            // differs from the country default. && binds tighter than ||, so the last three terms
            // form one condition. When the flag is true, the DontPrintDontPreview entry is added.
            // For example, a SAF-T customer invoice with the default tax payer ID and the TA
            // setting off gives false, so that entry is left out.
            bool                mustDisableDontPreview   = false;

            if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                || DocumentHeader.TransactionType == (byte)eTransactionType.Exchange || DocumentHeader.EntityType == (byte)eEntityType.Supplier
                || generalConfiguration.TAComercialSendDocuments && !String.IsNullOrEmpty(txtEntityTaxPayerID.Text) 
                    && txtEntityTaxPayerID.Text != CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry))
            {
                mustDisableDontPreview      = true;
            }

            // SaaS offers at most the no-print entry, labelled with the DontPreview text, and
            // Preview; Print is not added in this branch.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                //DontPrint
                if (mustDisableDontPreview)
                {
                    this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPreview"), ((byte)(eDocumentPrintOptions.DontPrintDontPreview)).ToString()));
                }

                //Preview
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((byte)(eDocumentPrintOptions.Preview)).ToString()));
            }
            else
            {
                //DontPrint
                if (mustDisableDontPreview)
                {
                    // Outside SaaS the list can hold up to three entries: no printing when the
                    // flag is set, Preview when the flag is set or the document type has
                    // PrintPreview, and Print in every case.
                    this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPrintDontPreview"), ((byte)(eDocumentPrintOptions.DontPrintDontPreview)).ToString()));
                }

                //Preview
                if (mustDisableDontPreview || DocumentHeader.DocumentType.PrintPreview)
                {
                    this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((byte)(eDocumentPrintOptions.Preview)).ToString()));
                }

                //Print
                this.ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPrint"), ((byte)(eDocumentPrintOptions.Print)).ToString()));
            }

            // With no earlier choice the default is no printing, unless the query string has
            // print=1. That picks Preview for print-preview types or SaaS, and Print otherwise,
            // which is the same rule BindForm applies.
            if (String.IsNullOrEmpty(previousPrintOption))
            {
                eDocumentPrintOptions documentPrintOption = eDocumentPrintOptions.DontPrintDontPreview;

                if (Request.QueryString["print"] != null && Request.QueryString["print"] == "1")
                {
                    if (DocumentHeader.DocumentType.PrintPreview || Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                    {
                        documentPrintOption     = eDocumentPrintOptions.Preview;
                    }
                    else
                    {
                        documentPrintOption     = eDocumentPrintOptions.Print;
                    }
                }

                Global.SetSafeDropdownValue(ref ddlPrintOptions, (byte)documentPrintOption);
                return;
            }

            // Restores the earlier value; for example, Print stays selected after a tax payer ID
            // change rebuilds the list, as long as Print is among the new entries.
            Global.SetSafeDropdownValue(ref ddlPrintOptions, previousPrintOption);
        }

        /// <summary>
        /// For each country code box that isn't empty, it clears the label, marks the validator
        /// valid, looks the code up as typed, and either shows the designation or marks the
        /// validator invalid. Empty boxes leave their label and validator unchanged.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!String.IsNullOrEmpty(this.txtEntityCountryCode.Text))
            {
                this.lblEntityCountryDesignation.Text = "";
                this.cvEntityCountryCode.IsValid = true;

                var country = CompanyDatabase.Countries.Where(c => c.Code == this.txtEntityCountryCode.Text);

                if (country.Any())
                {
                    this.lblEntityCountryDesignation.Text   = country.First().Designation;
                }
                else
                {
                    this.cvEntityCountryCode.IsValid = false;
                }
            }

            if (!String.IsNullOrEmpty(this.txtUnloadCountryCode.Text))
            {
                this.lblUnloadCountryDesignation.Text = "";
                this.cvUnloadCountryCode.IsValid = true;

                var country = CompanyDatabase.Countries.Where(c => c.Code == this.txtUnloadCountryCode.Text);

                if (country.Any())
                {
                    this.lblUnloadCountryDesignation.Text   = country.First().Designation;
                }
                else
                {
                    this.cvUnloadCountryCode.IsValid = false;
                }
            }
        }

        /// <summary>
        /// Adds one table row per custom field, with a label cell and a value cell. Non-boolean
        /// types get a text box with its compare and required validators, and date types also get a
        /// calendar. Booleans get a checkbox. Every field's custom validator is added in all cases.
        /// Apart from the calendar, the controls are the ones held by each cCustomContent, not
        /// created here.
        /// </summary>
        private void DrawCustomContent()
        {
            if (DocumentClose.CustomContents != null)
            {
                if (DocumentClose.CustomContents.List.Any())
                {
                    foreach (cCustomContent customContent in DocumentClose.CustomContents.List)
                    {
                        HtmlTableRow    newRow                          = new HtmlTableRow();

                        HtmlTableCell   cellCustomContentName           = new HtmlTableCell();
                        cellCustomContentName.Controls.Add(customContent.lblField);
                        newRow.Cells.Add(cellCustomContentName);

                        HtmlTableCell   cellCustomContentInformation    = new HtmlTableCell();

                        if (customContent.CustomContent.ValueType != (byte)eCustomContentValueType.Boolean)
                        {
                            cellCustomContentInformation.Controls.Add(customContent.txtField);

                            if (customContent.CustomContent.ValueType == (byte)eCustomContentValueType.Date)
                            {
                                cellCustomContentInformation.Controls.Add(new LiteralControl("&nbsp;"));

                                // The calendar is loaded on each request, linked to the text box
                                // by client ID, and titled with the definition's Designation.
                                wucCalendar wucCalendar     = (wucCalendar)this.LoadControl(CurrentSession.Path.HTTP.WebUserControls + "wucCalendar.ascx");
                                wucCalendar.ControlToUpdate                                         = customContent.txtField.ClientID;
                                wucCalendar.TitleResourceID                                         = customContent.CustomContent.Designation;
                                cellCustomContentInformation.Controls.Add(wucCalendar);
                            }

                            cellCustomContentInformation.Controls.Add(customContent.cvField);
                            cellCustomContentInformation.Controls.Add(customContent.rfvField);
                        }
                        else
                        {
                            cellCustomContentInformation.Controls.Add(customContent.cbField);
                        }

                        cellCustomContentInformation.Controls.Add(customContent.customValidatorField);
                        newRow.Cells.Add(cellCustomContentInformation);

                        TABLECustomContent.Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// First-request fill from the header. It sets the print option and report, dates,
        /// discount, shipping, issue reason, entity and contact fields, the TA default, and load
        /// and unload data, then draws the totals and sets the initial focus. Several change
        /// handlers are called with null arguments so their logic is reused rather than repeated.
        /// </summary>
        private void BindForm()
        {
            // A report set for this terminal and document type wins over the document type's own
            // report name; an empty terminal report name counts as none.
            var terminalConfigurationDocumentType                 = CompanyDatabase.TerminalConfigurationDocumentTypes.SingleOrDefault(tcdt => tcdt.TerminalConfigurationID == DocumentHeader.TerminalConfigurationID &&
                                                                                                                                              tcdt.DocumentTypeID == DocumentHeader.DocumentTypeID);
            this.txtManualDocumentIdentification.Text                   = DocumentHeader.ManualDocumentIdentification;

            eDocumentPrintOptions   printOptions                        = eDocumentPrintOptions.DontPrintDontPreview;

            // The same default rule as in SetPrintOptions: print=1 in the query string picks
            // Preview or Print, and anything else means no printing.
            if (Request.QueryString["print"]   != null && Request.QueryString["print"] == "1")
            {
                if (DocumentHeader.DocumentType.PrintPreview || Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    printOptions                        = eDocumentPrintOptions.Preview;
                }
                else
                {
                    printOptions                        = eDocumentPrintOptions.Print;
                }
            }

            Global.SetSafeDropdownValue(ref this.ddlPrintOptions, (byte)printOptions);

            if (terminalConfigurationDocumentType != null && !String.IsNullOrEmpty(terminalConfigurationDocumentType.ReportName))
            {
                Global.SetSafeDropdownValue(ref this.ddlPrintReportName, terminalConfigurationDocumentType.ReportName);
            }
            else
            {
                Global.SetSafeDropdownValue(ref this.ddlPrintReportName, DocumentHeader.DocumentType.ReportName);
            }

            // A missing tax point date falls back to the document date, so the box is never left
            // empty on first load.
            if (DocumentHeader.TaxPointDate != null)
            {
                this.txtTaxPointDate.Text                               = Convert.ToDateTime(DocumentHeader.TaxPointDate).ToShortDateString();
            }
            else
            {
                this.txtTaxPointDate.Text                               = DocumentHeader.DocumentDate.ToShortDateString();
            }

            this.txtDueDate.Text                                        = Convert.ToDateTime(DocumentHeader.DueDate).ToShortDateString();

            // The expected payment date copies the due date text when a due date exists, and
            // otherwise uses the document date.
            if (DocumentHeader.DueDate != null)
            {
                this.txtExpectedPaymentDate.Text                        = this.txtDueDate.Text;
            }
            else
            {
                this.txtExpectedPaymentDate.Text                        = DocumentHeader.DocumentDate.ToShortDateString();
            }

            // The stored direct discount is shown with the document currency's decimals.
            this.txtDiscountValue.Text                                  = DocumentHeader.DirectDiscountAmount.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));

            // A stored shipping type recomputes shipping from the type's own value through its
            // handler. Without one, the figure comes from the rounded totals in ExtraInformation
            // when totals are rounded at close, or else from the header. In each case the
            // with-taxes or without-taxes total is used, matching UseTaxIncludedHandlingShipCosts.
            if (DocumentHeader.ShippingTypeID != null)
            {
                this.ddlShippingType.SelectedValue                      = DocumentHeader.ShippingTypeID.ToString();

                this.ddlShippingType_SelectedIndexChanged(null, null);
            }
            else if(generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    this.txtHandlingShipping.Text           = this.ExtraInformation.DocumentTotals.TotalHandlingShippingWithTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                }
                else
                {
                    this.txtHandlingShipping.Text           = this.ExtraInformation.DocumentTotals.TotalHandlingShippingWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                }
            }
            else if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
            {
                this.txtHandlingShipping.Text                           = DocumentHeader.TotalHandlingShippingWithTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
            else
            {
                this.txtHandlingShipping.Text                           = DocumentHeader.TotalHandlingShippingWithoutTaxes.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
            }

            // The issue reason starts blank, and the handler then hides the description row and
            // clears the reason validator.
            Global.SetSafeDropdownValue(ref ddlIssueReasonCode, "");
            this.ddlIssueReasonCode_SelectedIndexChanged(null, null);

            // Name, address, zip code and location are stored in clear on the header, while phone,
            // fax, mobile, email and web page pass through GenericDecryptWithKey. ConfirmForm
            // encrypts those contact fields again only in Cape Verde.
            this.txtEntityName.Text                                     = DocumentHeader.EntityName;
            this.txtEntityAddress.Text                                  = DocumentHeader.EntityAddress;
            this.txtEntityZipCode.Text                                  = DocumentHeader.EntityZipCode;
            this.txtEntityLocation.Text                                 = DocumentHeader.EntityLocation;
            this.txtEntityTaxPayerID.Text                               = DocumentHeader.EntityTaxPayerID;

            // Uses the linked entity's receiver type code; with no entity, the ?. yields null and
            // ?? falls back to NonPassiveSubject.
            Global.SetSafeDropdownValue(ref this.ddlEntityCVReceiverTypeCode, DocumentHeader.Entity?.CVReceiverTypeCode ?? (byte)eCVReceiverTypeCode.NonPassiveSubject);

            // An EntityCountryID of 0 or less leaves the code box empty, and ConfirmForm then
            // refuses to close until a valid code is typed.
            if (DocumentHeader.EntityCountryID > 0)
            {
                this.txtEntityCountryCode.Text                          = CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).First().Code;
            }

            // The TA box starts checked only in Portugal for known SAF-T types, and then only when
            // an entity is linked, the type isn't a transport document, or the tax payer ID
            // differs from the default. A Portuguese transport document with no linked entity and
            // the default ID starts unchecked.
            CertificationTools.cSAFTDocument    invoiceSAFTDocument     = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

            this.cbCanCommunicateDocumentToTA.Checked   = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal
                                                            && invoiceSAFTDocument != null
                                                            && (DocumentHeader.EntityID != null || invoiceSAFTDocument.Group != eDocumentTypeSAFTGroup.TransportDocument || DocumentHeader.EntityTaxPayerID != CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry)));

            this.txtEntityPhone.Text                                    = Encryption.GenericDecryptWithKey(DocumentHeader.EntityPhone);
            this.txtEntityFax.Text                                      = Encryption.GenericDecryptWithKey(DocumentHeader.EntityFax);
            this.txtEntityMobilePhone.Text                              = Encryption.GenericDecryptWithKey(DocumentHeader.EntityMobilePhone);
            this.txtEntityEmail.Text                                    = Encryption.GenericDecryptWithKey(DocumentHeader.EntityEmail);
            this.txtEntityWebPage.Text                                  = Encryption.GenericDecryptWithKey(DocumentHeader.EntityWebPage);

            // For FS documents in SAF-T countries, the load and unload times are not filled in and
            // the unload address is not copied from the entity; both blocks use the same
            // condition.
            if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || DocumentHeader.DocumentTypeSAFTCode != "FS")
            {
                RefreshLoadUnloadDateTime();
            }

            if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || DocumentHeader.DocumentTypeSAFTCode != "FS")
            {
                // The unload address defaults to the header's entity address, zip code and
                // location.
                Global.SetSafeDropdownValue(ref ddlUnloadEntityAddress, DocumentHeader.UnloadAddressDesignation);
                this.txtUnloadAddress.Text                              = DocumentHeader.EntityAddress;
                this.txtUnloadZipCode.Text                              = DocumentHeader.EntityZipCode;
                this.txtUnloadLocation.Text                             = DocumentHeader.EntityLocation;
            }

            // The unload country defaults to the entity country even for FS documents, because
            // this block has no FS condition.
            if (DocumentHeader.EntityCountryID > 0)
            {
                this.txtUnloadCountryCode.Text                          = CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).First().Code;
            }

            // Formats the shipping text and draws the totals once all the values above are in
            // place.
            this.txtHandlingShipping_TextChanged(null, null);

            // Focus goes to the identification box that ConfirmForm will require, and otherwise to
            // the print options.
            if (DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual)
            {
                this.txtManualDocumentIdentification.Focus();
            }
            else if (DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery)
            {
                this.txtRecoveryDocumentIdentification.Focus();
            }
            else
            {
                this.ddlPrintOptions.Focus();
            }
        }

        /// <summary>
        /// Computes default load and unload times, stores them on DocumentHeader and shows them in
        /// the date and time boxes. Load is a base time plus 10 minutes plus the selected vehicle's
        /// LoadAddHour, and unload is one hour after load. ConfirmForm later saves whatever the
        /// boxes hold.
        /// </summary>
        private void RefreshLoadUnloadDateTime()
        {
            // Stays 0 when no vehicle is chosen ("0") or the chosen ID has no row.
            Int32 waitingHours = 0;

            if (ddlLoadVehicleLicensePlate.SelectedValue != "0")
            {
                WarehouseVehicle warehouseVehicle = CompanyDatabase.WarehouseVehicles
                    .Where(wv => wv.ID == Convert.ToInt32(ddlLoadVehicleLicensePlate.SelectedValue))
                    .SingleOrDefault();

                if (warehouseVehicle != null)
                {
                    waitingHours = warehouseVehicle.LoadAddHour;
                }
            }

            // The current clock time is used as the base only when the document date has no time
            // part and the entity is a supplier or the type is manual or recovery. In that case
            // the date is joined with the current time and shifted by WorkingDateTimeZoneAddHour;
            // otherwise the document date itself is the base. For example, a document stamped
            // 09:00 with a vehicle adding 2 hours gives load at 11:10 and unload at 12:10.
            if (this.DocumentHeader.DocumentDate == this.DocumentHeader.DocumentDate.Date
                && (DocumentHeader.EntityType == (byte)eEntityType.Supplier || DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual 
                                                     || DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery))
            {
                DocumentHeader.LoadDateTime     = Global.JoinDateTime(DocumentHeader.DocumentDate, DateTime.Now).AddHours(CurrentSession.Company.WorkingDateTimeZoneAddHour).AddMinutes(10).AddHours(waitingHours);
            }
            else
            {
                DocumentHeader.LoadDateTime     = DocumentHeader.DocumentDate.AddMinutes(10).AddHours(waitingHours);
            }

            // The time is shown as HH:mm, the two-part form that ConfirmForm splits on ':' when
            // saving.
            this.txtLoadDate.Text               = Convert.ToDateTime(DocumentHeader.LoadDateTime).ToShortDateString();
            this.txtLoadTime.Text               = String.Format("{0:HH:mm}", DocumentHeader.LoadDateTime);

            if (this.DocumentHeader.DocumentDate == this.DocumentHeader.DocumentDate.Date
                && (DocumentHeader.EntityType == (byte)eEntityType.Supplier || DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual 
                                                    || DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery))
            {
                DocumentHeader.UnloadDateTime   = Global.JoinDateTime(DocumentHeader.DocumentDate, DateTime.Now).AddHours(CurrentSession.Company.WorkingDateTimeZoneAddHour).AddHours(1).AddMinutes(10).AddHours(waitingHours);
            }
            else
            {
                DocumentHeader.UnloadDateTime   = DocumentHeader.DocumentDate.AddHours(1).AddMinutes(10).AddHours(waitingHours);
            }

            this.txtUnloadDate.Text             = Convert.ToDateTime(DocumentHeader.UnloadDateTime).ToShortDateString();
            this.txtUnloadTime.Text             = String.Format("{0:HH:mm}", DocumentHeader.UnloadDateTime);
        }

        /// <summary>
        /// For a chosen shipping type, puts its HandlingShippingValue, or 0 when the type has none,
        /// into the shipping box, then reformats it and refreshes the totals. The value is
        /// converted from the local currency when the document uses another currency. Choosing "0"
        /// leaves the box as it is.
        /// </summary>
        protected void ddlShippingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlShippingType.SelectedValue != "0")
            {
                ShippingType shippingType = CompanyDatabase.ShippingTypes.Single(st => st.ID == Convert.ToInt32(ddlShippingType.SelectedValue));

                if (shippingType != null)
                {
                    decimal handlingShippingValue = 0;
                    if (shippingType.HandlingShippingValue != null)
                    {
                        handlingShippingValue = (Decimal)shippingType.HandlingShippingValue;

                        // Conversion uses the purchase price type for suppliers and the sale type
                        // otherwise, with document rounding; a value already in the local currency
                        // is used unchanged.
                        if (DocumentHeader.DocumentCurrencyID != generalConfiguration.LocalCurrencyID)
                        {
                            Currency localCurrency = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                            Web.BusinessFunctions.BFCalculation bfCalculations = new Web.BusinessFunctions.BFCalculation(CompanyDatabase, generalConfiguration);
                            handlingShippingValue = bfCalculations.ConvertCurrency(localCurrency, handlingShippingValue, DocumentForeign.DocumentCurrency, eCurrencyRoundType.Document, (DocumentHeader.EntityType == (byte)eEntityType.Supplier) ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                        }
                    }

                    this.txtHandlingShipping.Text = handlingShippingValue.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
                    
                    this.txtHandlingShipping_TextChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Copies the chosen vehicle's plate and load address into the text boxes. The country code
        /// box is cleared first, so a vehicle without a country leaves it empty. The free-text
        /// plate box shows only for "0". Load and unload times are always recomputed, which
        /// replaces any times typed earlier.
        /// </summary>
        protected void ddlLoadVehicleLicensePlate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlLoadVehicleLicensePlate.SelectedValue != "0")
            {
                this.txtLoadVehicleLicensePlate.Text = ddlLoadVehicleLicensePlate.SelectedItem.Text;

                WarehouseVehicle vehicleLicense = CompanyDatabase.WarehouseVehicles.Where(wv => wv.ID == Convert.ToInt32(ddlLoadVehicleLicensePlate.SelectedValue)).SingleOrDefault();

                if (vehicleLicense != null)
                {
                    this.txtLoadAddress.Text = vehicleLicense.LoadAddress;
                    this.txtLoadLocation.Text = vehicleLicense.LoadLocation;
                    this.txtLoadZipCode.Text = vehicleLicense.LoadZipCode;

                    this.txtLoadCountryCode.Text = "";
                    if (vehicleLicense.LoadCountryID != null)
                    {
                        Country country = CompanyDatabase.Countries.Where(c => c.ID == vehicleLicense.LoadCountryID).Single();

                        this.txtLoadCountryCode.Text = country.Code;
                        this.lblLoadCountryDesignation.Text = country.Designation;
                    }
                }
            }

            txtLoadVehicleLicensePlate.Visible = (this.ddlLoadVehicleLicensePlate.SelectedValue == "0");
            RefreshLoadUnloadDateTime();
        }

        /// <summary>
        /// Refills the entity fields from the chosen address, or from the header when "0" is
        /// chosen, and then sets the country code and designation from that source's country. The
        /// country box, label and validator are reset first, so a source without a country leaves
        /// them blank and valid.
        /// </summary>
        protected void ddlEntityAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            int?    CountryID   = null;

            this.cvEntityCountryCode.IsValid            = true;
            this.txtEntityCountryCode.Text              = "";
            this.lblEntityCountryDesignation.Text       = "";

            if (this.ddlEntityAddress.SelectedValue != "0")
            {
                EntityAddress   entityAddress     = CompanyDatabase.EntityAddresses.Where(ea => ea.ID == Convert.ToInt32(ddlEntityAddress.SelectedValue)).SingleOrDefault();

                if (entityAddress != null)
                {
                    // The name combines the linked entity's name with the address through
                    // GetFormattedDesignation. The mobile number is blanked, as only phone and fax
                    // are taken from the address.
                    this.txtEntityName.Text         = Web.BusinessFunctions.BFSettlement.GetFormattedDesignation(DocumentHeader.Entity.Name, entityAddress);
                    this.txtEntityAddress.Text      = Encryption.GenericDecryptWithKey(entityAddress.Address);
                    this.txtEntityZipCode.Text      = Encryption.GenericDecryptWithKey(entityAddress.ZipCode);
                    this.txtEntityLocation.Text     = Encryption.GenericDecryptWithKey(entityAddress.Location);
                    this.txtEntityPhone.Text        = Encryption.GenericDecryptWithKey(entityAddress.Phone);
                    this.txtEntityMobilePhone.Text  = "";
                    this.txtEntityFax.Text          = Encryption.GenericDecryptWithKey(entityAddress.Fax);

                    CountryID                       = entityAddress.CountryID;
                }
            }
            else
            {
                this.txtEntityName.Text             = DocumentHeader.EntityName;
                this.txtEntityAddress.Text          = DocumentHeader.EntityAddress;
                this.txtEntityZipCode.Text          = DocumentHeader.EntityZipCode;
                this.txtEntityLocation.Text         = DocumentHeader.EntityLocation;
                this.txtEntityPhone.Text            = Encryption.GenericDecryptWithKey(DocumentHeader.EntityPhone);
                this.txtEntityMobilePhone.Text      = Encryption.GenericDecryptWithKey(DocumentHeader.EntityMobilePhone);
                this.txtEntityFax.Text              = Encryption.GenericDecryptWithKey(DocumentHeader.EntityFax);
                CountryID                           = DocumentHeader.EntityCountryID;
            }

            if (CountryID != null)
            {
                Country country                         = CompanyDatabase.Countries.Where(c => c.ID == CountryID).SingleOrDefault();
                if (country != null)
                {
                    this.txtEntityCountryCode.Text          = country.Code;
                    this.lblEntityCountryDesignation.Text   = country.Designation;
                }
            }
        }

        /// <summary>
        /// The same pattern for the unload address: the chosen address's decrypted fields, or the
        /// header's entity address for "0", with the country reset first and filled only when
        /// found.
        /// </summary>
        protected void ddlUnloadEntityAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            int?    UnloadCountryID   = null;

            this.cvUnloadCountryCode.IsValid            = true;
            this.txtUnloadCountryCode.Text              = "";
            this.lblUnloadCountryDesignation.Text       = "";

            if (this.ddlUnloadEntityAddress.SelectedValue != "0")
            {
                var entityAddress                           = CompanyDatabase.EntityAddresses.Where(ea => ea.ID == Convert.ToInt32(ddlUnloadEntityAddress.SelectedValue));
                if (entityAddress.Any())
                {
                    var    entityAddressSelected              = entityAddress.First();

                    this.txtUnloadAddress.Text                 = Encryption.GenericDecryptWithKey(entityAddressSelected.Address);
                    this.txtUnloadZipCode.Text                 = Encryption.GenericDecryptWithKey(entityAddressSelected.ZipCode);
                    this.txtUnloadLocation.Text                = Encryption.GenericDecryptWithKey(entityAddressSelected.Location);

                    UnloadCountryID                         = entityAddressSelected.CountryID;
                }
            }
            else
            {
                this.txtUnloadAddress.Text                  = DocumentHeader.EntityAddress;
                this.txtUnloadZipCode.Text                  = DocumentHeader.EntityZipCode;
                this.txtUnloadLocation.Text                 = DocumentHeader.EntityLocation;
                UnloadCountryID    = DocumentHeader.EntityCountryID;
            }

            if (UnloadCountryID != null)
            {
                var country                     = CompanyDatabase.Countries.Where(c => c.ID == UnloadCountryID);

                if (country.Any())
                {
                    this.txtUnloadCountryCode.Text          = country.First().Code;
                    this.lblUnloadCountryDesignation.Text   = country.First().Designation;
                }
            }
        }

        /// <summary>
        /// Parses the discount box into discountValue. It returns false, with the validator flagged
        /// and a message shown, when the text isn't a number, is negative, or exceeds the user's
        /// maximum discount percentage of the document total. On success, with rounding at close,
        /// the value is rounded to the currency rounding.
        /// </summary>
        private bool ValidateDiscountValue(out decimal discountValue)
        {
            this.cvDiscountValue.IsValid                        = true;

            if (!decimal.TryParse(this.txtDiscountValue.Text, out discountValue) || discountValue < 0)
            {
                this.cvDiscountValue.IsValid                    = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));

                return false;
            }

            // The percentage check is skipped when Total is 0, which avoids dividing by zero. For
            // example, a total of 200 and a discount of 30 give 15 percent, which fails against a
            // maximum of 10.
            if (this.DocumentHeader.Total != 0 && (Single)(discountValue * 100 / this.DocumentHeader.Total)  > CurrentSession.UserAccount.MaximumDiscountPercentage)
            {
                this.cvDiscountValue.IsValid                    = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("UserAcountMaximumDiscountPercentage", CurrentSession.UserAccount.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())));

                return false;
            }

            // When totals are rounded when closing the document, the value is rounded to the currency's rounding so it matches
            // how totals are rounded.
            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                discountValue                                   = this.bfCalc.Round(discountValue, this.bfCalc.GetDecimalsFromRounding(DocumentForeign.DocumentCurrency.DocumentRounding));
            }

            return true;
        }

        /// <summary>
        /// The box is reformatted only when the value passes. The totals are redrawn either way,
        /// and ShowDocumentTotals reads the box text, taking 0 when it doesn't parse.
        /// </summary>
        protected void txtDiscountValue_TextChanged(object sender, EventArgs e)
        {
            decimal discountValue;

            if (ValidateDiscountValue(out discountValue))
            {
                this.txtDiscountValue.Text                              = Global.GetFormatedValue(discountValue, this.DocumentForeign.DocumentCurrency.DocumentDecimals);
            }

            ShowDocumentTotals();
        }

        /// <summary>
        /// Shows, in both total labels, the document total that would result from the discount and
        /// shipping values currently typed. Boxes that don't parse count as 0.
        /// </summary>
        private void ShowDocumentTotals()
        {
            decimal discountValue, 
                    handlingShippingValue;

            decimal.TryParse(this.txtDiscountValue.Text, out discountValue);
            decimal.TryParse(this.txtHandlingShipping.Text, out handlingShippingValue);

            // A shipping figure entered without taxes is turned into a with-taxes figure, using
            // the service zone's handling tax rates and the document's exemptions. That lets it
            // replace the stored with-taxes shipping in the sums below; for example, if the rates
            // turn 10.00 into 12.30, then 12.30 is used.
            if (handlingShippingValue > 0)
            {
                if (!generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    Web.BusinessFunctions.BFCalculation bfCalculations = new Web.BusinessFunctions.BFCalculation(CompanyDatabase, generalConfiguration);

                    List<int>                            taxFeeIDs                      = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstr => szhstr.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID)
                                                                                                                                             .Select(szhstr => szhstr.TaxFeeRateID).ToList();

                    List<cEditingDocumentDetailTax>      handlingShippingTaxFeesRates   = bfDocCalc.GetTaxFeeRateList(taxFeeIDs, DocumentHeader);

                    handlingShippingValue               = bfCalculations.GenericCalculation(handlingShippingValue, handlingShippingTaxFeesRates, null, bfDocCalc.GetTaxFeeListFromExemptions(DocumentHeader), null, null, null, null).Value;

                    if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                    {
                        handlingShippingValue           = bfCalculations.Round(handlingShippingValue, bfCalculations.GetDecimalsFromRounding(DocumentForeign.DocumentCurrency.DocumentRounding));
                    }
                }
            }

            decimal documentTotal;

            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                // Two bases are used. The base used when totals are rounded when closing the document comes from the rounded totals in
                // Session, where the stored discount is subtracted. The other base comes from the
                // header, where the stored discount is added back. In both cases the stored
                // shipping is taken out and replaced with the value currently entered.
                documentTotal                  = this.ExtraInformation.DocumentTotals.Total - this.ExtraInformation.DocumentTotals.TotalHandlingShippingWithTaxes
                                               + handlingShippingValue
                                               - this.ExtraInformation.DocumentTotals.DirectDiscountAmount
                                               - discountValue;
            }
            else
            {
                // Worked example for the header base: Total 120, stored shipping 12.30, stored
                // discount 5, new shipping 12.30 and discount 0 give 120 - 12.30 + 12.30 + 5 - 0 =
                // 125.
                documentTotal                  = DocumentHeader.Total - DocumentHeader.TotalHandlingShippingWithTaxes
                                               + handlingShippingValue
                                               + DocumentHeader.DirectDiscountAmount
                                               - discountValue;
            }

            // Both labels get the same text, because only one of their containers is visible,
            // depending on TRHandlingShipping.
            this.lblDocumentTotal1Info.Text    = Global.GetFormatedValue(documentTotal, this.DocumentForeign.DocumentCurrency.DocumentDecimals, true);
            this.lblDocumentTotal2Info.Text    = Global.GetFormatedValue(documentTotal, this.DocumentForeign.DocumentCurrency.DocumentDecimals, true);
        }

        /// <summary>
        /// Parses the shipping box and fails, with the validator flagged and a message, when the
        /// text isn't a number or is negative; zero passes. With rounding at close, the value is
        /// rounded to the currency rounding.
        /// </summary>
        private bool ValidateHandlingShippingTotal(out decimal handlingShipping)
        {
            this.cvHandlingShipping.IsValid                     = true;

            if (!decimal.TryParse(this.txtHandlingShipping.Text, out handlingShipping) || handlingShipping < 0)
            {
                this.cvHandlingShipping.IsValid                 = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));

                return false;
            }

            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                handlingShipping                                = this.bfCalc.Round(handlingShipping, this.bfCalc.GetDecimalsFromRounding(DocumentForeign.DocumentCurrency.DocumentRounding));
            }

            return true;
        }

        /// <summary>
        /// The shipping box is reformatted only for a valid value, and the totals are refreshed
        /// either way.
        /// </summary>
        protected void txtHandlingShipping_TextChanged(object sender, EventArgs e)
        {
            decimal handlingShipping;

            if (ValidateHandlingShippingTotal(out handlingShipping))
            {
                this.txtHandlingShipping.Text                           = Global.GetFormatedValue(handlingShipping, this.DocumentForeign.DocumentCurrency.DocumentDecimals);
            }

            ShowDocumentTotals();
        }

        /// <summary>
        /// Shows the description row only for code "0" while the reason row is visible, and clears
        /// any earlier error on the reason validator.
        /// </summary>
        protected void ddlIssueReasonCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRIssueReasonDescription.Visible               = (TRIssueReasonCode.Visible && ddlIssueReasonCode.SelectedValue == "0");
            this.cvIssueReasonCode.IsValid                      = true;
        }

        /// <summary>
        /// A valid load date is copied into the unload date; the unload time is left as it is.
        /// </summary>
        protected void txtLoadDate_TextChanged(object sender, EventArgs e)
        {
            if (Global.IsValidDate(this.txtLoadDate.Text))
            {
                this.txtUnloadDate.Text                         = Convert.ToDateTime(this.txtLoadDate.Text).ToShortDateString();
            }
        }

        /// <summary>
        /// Runs again because the tax payer ID decides whether the no-print entry is offered.
        /// </summary>
        protected void txtEntityTaxPayerID_TextChanged(object sender, EventArgs e)
        {
            this.SetPrintOptions();
        }

        /// <summary>
        /// The image button reuses the command dispatcher with the CheckTaxPayerID command.
        /// </summary>
        protected void ibCheckTaxPayerID_Click(object sender, ImageClickEventArgs e)
        {
            wucButton_OnCommand("CheckTaxPayerID", "");
        }

        /// <summary>
        /// Runs commands from the Confirm button and the tax payer check image; any other command
        /// name does nothing. Confirm always asks for the SAF-T content check by passing true.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "CheckTaxPayerID":
                    {
                        CheckTaxPayerID();
                        break;
                    }

                case "Confirm":
                    {
                        ConfirmForm(true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Trims the tax payer ID, splits off a country prefix with ParseVATNumber, and opens the
        /// EntityCheckTaxPayerID dialog with the country code and number URL-encoded. The country
        /// falls back to the typed entity country code and then to the company's country. An empty
        /// box, or an empty parsed number, shows a warning instead of opening the dialog.
        /// </summary>
        private void CheckTaxPayerID()
        {
            String countryCode = "";
            String taxPayerID = "";

            this.txtEntityTaxPayerID.Text = this.txtEntityTaxPayerID.Text.Trim();

            if (!String.IsNullOrEmpty(txtEntityTaxPayerID.Text))
            {
                Global.ParseVATNumber(this.txtEntityTaxPayerID.Text, out countryCode, out taxPayerID);

                if (String.IsNullOrEmpty(countryCode))
                {
                    countryCode = this.txtEntityCountryCode.Text;
                }

                if (string.IsNullOrEmpty(countryCode))
                {
                    IQueryable<Country>    country  = CompanyDatabase.Countries.Where(c => c.ID == CurrentSession.Company.CountryID);

                    if (country.Any())
                    {
                        countryCode     = country.First().Code;
                    }
                }

                if (!String.IsNullOrEmpty(taxPayerID))
                {
                    Window.Open("EntityCheckTaxPayerID", Resource.GetString("EntityCheckTaxPayerIDWindowTitle"), CurrentSession.Path.HTTP.MFiles + "EntityCheckTaxPayerID.aspx?CountryCode=" + Server.UrlEncode(countryCode) + "&TaxPayerID=" + Server.UrlEncode(taxPayerID) + GetPageOperationURLParameters("&"),
                        480, 210, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                }
                else
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerID"));
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityTaxPayerIDNotDefined"));
            }
        }

        /// <summary>
        /// Checks the whole form in a fixed order and stops at the first failure, after showing a
        /// message or flagging a validator and switching to the tab that holds the field. When all
        /// checks pass it may apply a changed discount. It then writes shipping, dates, entity,
        /// load, unload and custom content, recalculates the document, warns about the credit
        /// limit, and calls ConfirmDocumentCloseWindow() in the parent. Passing false for
        /// ValidateDocumentContent skips the SAF-T content check.
        /// </summary>
        private void ConfirmForm(bool ValidateDocumentContent)
        {
            if (CancellingForm)
            {
                return;
            }

            // The working date and time for this terminal and company; the entity-name rule, the
            // content check and the discount update all use this value.
            DateTime currentDateTime    = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // Manual and recovery documents must carry an identification; blank or whitespace-only
            // text flags the matching required validator.
            if (this.DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual && String.IsNullOrEmpty(this.txtManualDocumentIdentification.Text.Trim()))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseMustDefineManualDocumentIdentification"));
                this.rvfManualDocumentIdentification.IsValid = false;
                return;
            }
            else if (this.DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery && String.IsNullOrEmpty(this.txtRecoveryDocumentIdentification.Text.Trim()))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseMustDefineRecoveryDocumentIdentification"));
                this.rvfRecoveryDocumentIdentification.IsValid = false;
                return;
            }

            // The discount is validated only where the discount row is shown; for other documents
            // discountValue stays 0.
            decimal discountValue                                          = 0;
            if (DocumentHeader.TransactionType == (byte)eTransactionType.Document && DocumentHeader.EntityType == (byte)eEntityType.Customer && generalConfiguration.RetailCanUseValueDiscount)
            {
                if (!ValidateDiscountValue(out discountValue))
                {
                    return;
                }
            }

            // Stays null when no shipping is charged. When shipping is above 0 it holds the
            // service zone's tax rates, which the save step uses for the shipping tax rows.
            List<cEditingDocumentDetailTax> handlingShippingTaxFees        = null;

            decimal handlingShippingTotal;
            if (!ValidateHandlingShippingTotal(out handlingShippingTotal))
            {
                return;
            }

            if (handlingShippingTotal > 0)
            {
                List<int> taxFeeIDs = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstr => szhstr.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID)
                                                                                          .Select(szhstr => szhstr.TaxFeeRateID).ToList();

                handlingShippingTaxFees                                             = bfDocCalc.GetTaxFeeRateList(taxFeeIDs, DocumentHeader);

                // In certified countries, customer documents, orders and drafts must have handling
                // tax rates that ValidateDocumentDetailTaxFees accepts. Each known error result
                // has its own message. Any other result that isn't AllOk shows an empty message
                // and still stops the close.
                if (CertificationTools.HasCertification(CurrentSession.CompanyCertificationCountry) && DocumentHeader.EntityType == (byte)eEntityType.Customer)
                {
                    if (DocumentHeader.TransactionType == (byte)eTransactionType.Document || DocumentHeader.TransactionType == (byte)eTransactionType.Order || DocumentHeader.TransactionType == (byte)eTransactionType.Draft)
                    {
                        eHasCorrectTaxesForDocumentResult validateResult  = new BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration).ValidateDocumentDetailTaxFees(CurrentSession.CompanyCertificationCountry, handlingShippingTaxFees, null);

                        if (validateResult != eHasCorrectTaxesForDocumentResult.AllOk)
                        {
                            String errorMessage     = "";
                            
                            switch (validateResult)
                            {
                                case eHasCorrectTaxesForDocumentResult.ErrorNoTaxesDefined:
                                {
                                    errorMessage    = Resource.GetString("DocumentIssueHandlingShippingErrorNoTaxesDefined");
                                    break;
                                }
                                case eHasCorrectTaxesForDocumentResult.ErrorOnlyOnePercentageTaxAllowed:
                                {
                                    errorMessage    = Resource.GetString("DocumentIssueHandlingShippingErrorOnlyOnePercentageTaxAllowed");
                                    break;
                                }
                                case eHasCorrectTaxesForDocumentResult.ErrorNotAllowedOtherTaxesOverPercentageTax:
                                {
                                    errorMessage    = Resource.GetString("DocumentIssueHandlingShippingErrorNotAllowedOtherTaxesOverPercentageTax");
                                    break;
                                }
                                case eHasCorrectTaxesForDocumentResult.ErrorTaxRateDoesntHaveSAFTDesignation:
                                {
                                    errorMessage    = Resource.GetString("DocumentIssueHandlingShippingErrorTaxRateDoesntHaveSAFTDesignation");
                                    break;
                                }
                            }
                            this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), errorMessage);
                            return;
                        }
                    }
                }
            }

            // A Cape Verde transport document needs a real shipping type. Either "0" or an ID with
            // no row leaves shippingType null and flags cvShippingType.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (DocumentHeader.DocumentType.CVCode == (int)eDocumentTypeCVCode.Transport)
                {
                    ShippingType shippingType     = null;
                    if (ddlShippingType.SelectedValue.HasContent())
                    {
                        shippingType                = CompanyDatabase.ShippingTypes.SingleOrDefault(st => st.ID == Convert.ToInt32(this.ddlShippingType.SelectedValue));
                    }

                    if (shippingType == null)
                    {
                        ddlShippingType.Focus();
                        this.cvShippingType.IsValid = false;
                        return;
                    }
                }
            }

            // A visible reason row requires a non-blank code; the blank first item fails this
            // check.
            if (this.TRIssueReasonCode.Visible && ddlIssueReasonCode.SelectedValue == "")
            {
                ddlIssueReasonCode.Focus();
                this.cvIssueReasonCode.IsValid = false;
                return;
            }

            // A report is required for every print option other than no printing.
            if (String.IsNullOrEmpty(this.ddlPrintReportName.SelectedValue) && Convert.ToByte(this.ddlPrintOptions.SelectedValue) != (byte)eDocumentPrintOptions.DontPrintDontPreview)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseNoReportNameSelected"));
                return;
            }

            // The code is matched upper-cased. It stays null for an empty or unknown code, which
            // is refused a few checks later.
            Country                        entityCountry        = null;

            if (!String.IsNullOrEmpty(this.txtEntityCountryCode.Text))
            {
                IQueryable<Country> entityCountryQuery          = CompanyDatabase.Countries.Where(c => c.Code == this.txtEntityCountryCode.Text.ToUpper());

                if (entityCountryQuery.Any())
                {
                    entityCountry                               = entityCountryQuery.First();
                }
            }

            // There are two name rules under SAF-T: RequiresEntityName for this date, entity and
            // transaction type, or a transport-group document whose entity country is Portugal.
            if (String.IsNullOrEmpty(this.txtEntityName.Text) && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                && CertificationTools.RequiresEntityName(currentDateTime.Date, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityNameRequired"));
                this.MVLoadAndUnload.ActiveViewIndex                    = (int)eTabNumber.Entity;
                return;
            }
            else if (String.IsNullOrEmpty(this.txtEntityName.Text) && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry)
                && !String.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode) && entityCountry != null && CertificationTools.GetCertificationCountry(entityCountry.Code) == CertificationTools.eCertificationCountry.Portugal)
            {
                CertificationTools.cSAFTDocument    saftDocument        = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

                if (saftDocument != null && saftDocument.Group == eDocumentTypeSAFTGroup.TransportDocument)
                {
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityNameRequired"));
                    this.MVLoadAndUnload.ActiveViewIndex            = (int)eTabNumber.Entity;
                    return;
                }
            }

            this.txtEntityTaxPayerID.Text                           = this.txtEntityTaxPayerID.Text.Trim();

            // A tax payer ID is required only when EntityMustHaveTaxPayerID is on and the
            // certification rule applies; the message includes the country's default ID.
            if (String.IsNullOrEmpty(this.txtEntityTaxPayerID.Text) && generalConfiguration.EntityMustHaveTaxPayerID 
                && CertificationTools.RequiresEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueEntityTaxPayerIDRequired", CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry)));
                this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Entity;
                return;
            }
            
            // This check comes after the name and tax payer ID rules, so those messages come first
            // when several fields are wrong. From here on the code uses entityCountry.Code and
            // entityCountry.ID.
            if (entityCountry == null)
            {
                this.cvEntityCountryCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityInvalidCountryCode"));
                this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Entity;
                this.lblEntityCountryDesignation.Text = "";
                return;
            }

            // The format is checked only when the ID is filled and ValidateTaxPayerID is on, using
            // both the certification country and the entity country.
            if (!String.IsNullOrEmpty(this.txtEntityTaxPayerID.Text) && generalConfiguration.ValidateTaxPayerID 
                && !CertificationTools.IsValidTaxPayerID(CurrentSession.CompanyCertificationCountry, entityCountry.Code, this.txtEntityTaxPayerID.Text))
            {
                this.cvTaxPayerID.IsValid                           = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerIDFormat"));
                this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Entity;
                this.txtEntityTaxPayerID.Focus();
                return;
            }

            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !String.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode))
            {
                CertificationTools.cSAFTDocument    saftDocument        = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

                // For a Portuguese entity on a transport document, the zip code must be four
                // digits, a hyphen and three digits, so 1000-001 passes and 1000001 fails.
                if (saftDocument != null
                && CertificationTools.GetCertificationCountry(entityCountry.Code) == CertificationTools.eCertificationCountry.Portugal
                && saftDocument.Group == eDocumentTypeSAFTGroup.TransportDocument
                && !(new Regex("^([0-9]{4}-[0-9]{3})$")).IsMatch(this.txtEntityZipCode.Text))
                {
                    this.cvEntityZipCode.IsValid                    = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidZipCodeSAFTPTFormat"));
                    this.MVLoadAndUnload.ActiveViewIndex            = (int)eTabNumber.Entity;
                    this.txtEntityZipCode.Focus();
                    return;
                }
            }

            // Cleaning happens before ValidateEntity, so the rules see the same text that is later
            // saved; phone, mobile and fax keep only their numbers.
            this.txtEntityName.Text                                 = this.txtEntityName.Text.RemoveExtraSpaces();
            this.txtEntityAddress.Text                              = this.txtEntityAddress.Text.RemoveExtraSpaces();
            this.txtEntityPhone.Text                                = txtEntityPhone.Text.KeepOnlyNumbers();
            this.txtEntityMobilePhone.Text                          = txtEntityMobilePhone.Text.KeepOnlyNumbers();
            this.txtEntityFax.Text                                  = txtEntityFax.Text.KeepOnlyNumbers();

            CertificationTools.eEntityValidationResult entityValidationResult;
            // Checks name, tax payer ID, address and contacts against the certification rules,
            // also given the document total and whether the document currency is the local one.
            entityValidationResult                                  = CertificationTools.ValidateEntity(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode)(DocumentHeader.DocumentType.CVCode.GetValueOrDefault()),
                                                                                                        (DocumentHeader.DocumentCurrencyID == generalConfiguration.LocalCurrencyID),
                                                                                                        DocumentHeader.Total, this.txtEntityName.Text, this.txtEntityTaxPayerID.Text, this.txtEntityAddress.Text,
                                                                                                        this.txtEntityPhone.Text, this.txtEntityMobilePhone.Text, this.txtEntityFax.Text, this.txtEntityEmail.Text,
                                                                                                        this.txtEntityWebPage.Text, entityCountry.Code);

            // Tax payer ID, name and address failures focus the field on the Entity tab, and a
            // missing contact opens the Contacts tab. Any other result shows the message without
            // moving the focus.
            if (entityValidationResult != CertificationTools.eEntityValidationResult.AllOk)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInformationIsRequired"));

                if (entityValidationResult == CertificationTools.eEntityValidationResult.RequiresTaxPayerID)
                {
                    this.txtEntityTaxPayerID.Focus();
                    this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Entity;
                }
                else if (entityValidationResult == CertificationTools.eEntityValidationResult.RequiresName || entityValidationResult == CertificationTools.eEntityValidationResult.NameMustHaveAtLeast3Characters)
                {
                    this.txtEntityName.Focus();
                    this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Entity;
                }
                else if (entityValidationResult == CertificationTools.eEntityValidationResult.RequiresAddress)
                {
                    this.txtEntityAddress.Focus();
                    this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Entity;
                }
                else if (entityValidationResult == CertificationTools.eEntityValidationResult.RequiresContact)
                {
                    this.txtEntityPhone.Focus();
                    this.MVLoadAndUnload.ActiveViewIndex                = (int)eTabNumber.Contacts;
                }

                return;
            }

            // A load country is optional in general, but a typed code must exist; Cape Verde
            // transport documents also require one below.
            Country loadCountry = null;
            if (!String.IsNullOrEmpty(this.txtLoadCountryCode.Text))
            {
                var loadCountryQuery                                    = CompanyDatabase.Countries.Where(c => c.Code == this.txtLoadCountryCode.Text.ToUpper());

                if (loadCountryQuery.Any())
                {
                    loadCountry                                         = loadCountryQuery.First();
                }

                if (loadCountry == null)
                {
                    this.cvLoadCountryCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseInvalidCountryCode"));
                    this.lblLoadCountryDesignation.Text = "";
                    this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Load;
                    this.txtLoadCountryCode.Focus();
                    return;
                }
            }

            // The load date comes from the text box, plus an optional HH:mm time; "14:35" adds 14
            // hours and 35 minutes. A time that doesn't split into exactly two parts is ignored
            // and leaves midnight. An invalid date leaves loadDateTime null.
            DateTime? loadDateTime = null;
            if (Global.IsValidDate(this.txtLoadDate.Text))
            {
                loadDateTime = Convert.ToDateTime(txtLoadDate.Text);
                
                if (!String.IsNullOrEmpty(this.txtLoadTime.Text))
                {
                    String[] loadTime = this.txtLoadTime.Text.Split(new char[]{':'});
                    if (loadTime.Length == 2)
                    {
                        loadDateTime = ((DateTime)loadDateTime).AddHours(Convert.ToInt32(loadTime[0]));
                        loadDateTime = ((DateTime)loadDateTime).AddMinutes(Convert.ToInt32(loadTime[1]));
                    }
                }
            }

            // Cape Verde transport documents need a load date, a load address and a load country,
            // checked in that order; the first one missing is focused and flagged.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (DocumentHeader.DocumentType.CVCode == (int)eDocumentTypeCVCode.Transport)
                {
                    TextBox         focusedControl          = null;
                    BaseValidator   focusedValidator        = null;

                    if (loadDateTime == null)
                    {
                        focusedControl                      = this.txtLoadDate;
                        focusedValidator                    = this.cvLoadDateTime;
                    }
                    else if (!this.txtLoadAddress.Text.HasContent())
                    {
                        focusedControl                      = this.txtLoadAddress;
                        focusedValidator                    = this.cvLoadAddress;
                    }
                    else if (loadCountry == null)
                    {
                        focusedControl                      = this.txtLoadCountryCode;
                        focusedValidator                    = this.cvLoadCountryCode;
                    }

                    if (focusedControl != null)
                    {
                        focusedControl.Focus();
                        focusedValidator.IsValid            = false;
                        this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Load;
                        return;
                    }
                }
            }

            // Unlike the load country, an unload country is required for every document.
            Country unloadCountry   = null;
            if (!String.IsNullOrEmpty(this.txtUnloadCountryCode.Text))
            {
                var unloadCountryQuery  = CompanyDatabase.Countries.Where(c => c.Code == this.txtUnloadCountryCode.Text.ToUpper());

                if (unloadCountryQuery.Any())
                {
                    unloadCountry       = unloadCountryQuery.First();
                }
            }

            if (unloadCountry == null)
            {
                this.cvUnloadCountryCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseInvalidCountryCode"));
                this.lblUnloadCountryDesignation.Text = "";
                this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                this.txtUnloadCountryCode.Focus();
                return;
            }

            // For a Portuguese transport document unloading in Portugal, the unload zip code must
            // pass IsValidZipCode. For other Portuguese SAF-T documents, an unload address without
            // a zip code is refused.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && !String.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode))
            {
                CertificationTools.cSAFTDocument    saftDocument        = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

                if (saftDocument != null)
                {
                    if (saftDocument.Group == eDocumentTypeSAFTGroup.TransportDocument
                        && CertificationTools.GetCertificationCountry(unloadCountry.Code) == CurrentSession.CompanyCertificationCountry)
                    {
                        if (!CertificationTools.IsValidZipCode(CurrentSession.CompanyCertificationCountry, this.txtUnloadZipCode.Text))
                        {
                            this.cvUnloadZipCode.IsValid = false;
                            this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidUnloadZipCodeSAFTPTFormat"));
                            this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                            this.txtUnloadZipCode.Focus();
                            return;
                        }
                    }
                    else if (!string.IsNullOrEmpty(txtUnloadAddress.Text) && string.IsNullOrEmpty(txtUnloadZipCode.Text))
                    {
                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueUnLoadZipCodeIsRequiredWhenDefiningAnAddress"));
                        this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                        this.txtUnloadZipCode.Focus();
                        return;
                    }
                }
            }

            // Parsed the same way as the load date and time.
            DateTime? unloadDateTime = null;
            if (Global.IsValidDate(this.txtUnloadDate.Text))
            {
                unloadDateTime = Convert.ToDateTime(txtUnloadDate.Text);

                if (!String.IsNullOrEmpty(this.txtUnloadTime.Text))
                {
                    String[] unloadTime = this.txtUnloadTime.Text.Split(new char[] { ':' });
                    if (unloadTime.Length == 2)
                    {
                        unloadDateTime = ((DateTime)unloadDateTime).AddHours(Convert.ToInt32(unloadTime[0]));
                        unloadDateTime = ((DateTime)unloadDateTime).AddMinutes(Convert.ToInt32(unloadTime[1]));
                    }
                }
            }

            // For SAF-T transport documents, unloading must come strictly after loading. When the
            // unload day is earlier, the date validator is flagged; otherwise the time validator
            // is. For example, load at 10:00 and unload at 09:30 on the same day flags the time.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !String.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode))
            {
                CertificationTools.cSAFTDocument saftDocument = CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentTypeSAFTCode);

                if (saftDocument != null)
                {
                    if (saftDocument.Group == eDocumentTypeSAFTGroup.TransportDocument && unloadDateTime != null && loadDateTime != null && unloadDateTime <= loadDateTime)
                    {
                        if (((DateTime)unloadDateTime).Date < ((DateTime)loadDateTime).Date)
                        {
                            this.cvUnloadDate.IsValid = false;
                            this.txtUnloadDate.Focus();
                        }
                        else
                        {
                            this.revUnloadTime.IsValid = false;
                            this.txtUnloadTime.Focus();
                        }

                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueUnLoadDateTimeBeforeLoadDateTime"));
                        this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                        return;
                    }
                }
            }

            // When EDI is available, signed documents for an entity that uses EDI need an unload
            // address.
            if (Web.EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI) && DocumentHeader.Entity != null)
            {
                if (DocumentHeader.Entity.ElectronicDocumentsType == (int)eEntityElectronicDocumentsType.EDI 
                        && DocumentHeader.DocumentSerial.SignDocumentsType != (byte)eSignDocumentsType.None
                        && String.IsNullOrEmpty(txtUnloadAddress.Text))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseEletronicDocumentsRequiresUnloadAddress"));
                    MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                    txtUnloadAddress.Focus();
                    return;
                }
            }

            // Cape Verde transport documents need an unload date, address and country, checked in
            // that order.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (DocumentHeader.DocumentType.CVCode == (int)eDocumentTypeCVCode.Transport)
                {
                    TextBox focusedControl          = null;
                    BaseValidator focusedValidator  = null;

                    if (unloadDateTime == null)
                    {
                        focusedControl              = this.txtUnloadDate;
                        focusedValidator            = this.cvUnloadDate;
                    }
                    else if (!ExtensionsExtensionMethods.HasContent(this.txtUnloadAddress.Text))
                    {
                        focusedControl              = this.txtUnloadAddress;
                        focusedValidator            = this.cvUnloadAddress;
                    }
                    else if (unloadCountry == null)
                    {
                        focusedControl              = this.txtUnloadCountryCode;
                        focusedValidator            = this.cvUnloadCountryCode;
                    }

                    if (focusedControl != null)
                    {
                        focusedControl.Focus();
                        focusedValidator.IsValid = false;
                        this.MVLoadAndUnload.ActiveViewIndex = (int)eTabNumber.Unload;
                        return;
                    }
                }
            }

            // First fills the family and document totals that validation expressions can
            // reference, then validates every field. An exception is logged and focuses the first
            // field. Otherwise the first invalid field's message is shown, and that field is
            // focused when GetFocus is set. Either way the custom content tab opens.
            if (DocumentClose.CustomContents.List.Any())
            {
                this.AddValidationContent();

                cValidationResult validationResult = DocumentClose.CustomContents.Validate();
                if (!validationResult.IsValid)
                {
                    cCustomContent focus  = null;

                    if (validationResult.Exception != null)
                    {
                        focus                           = DocumentClose.CustomContents.List.First();

                        LogTools.Add(LogTools.eType.FatalError, validationResult.Exception.Message, Global.GetFormatedException(validationResult.Exception));

                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentCloseErrorValidationCustomContent"));
                    }
                    else if (validationResult.InvalidFields.Any())
                    {
                        if (validationResult.InvalidFields.First().GetFocus)
                        {
                            focus                       = validationResult.InvalidFields.First().Field;
                        }

                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(validationResult.InvalidFields.First().Message, true));
                    }

                    this.MVLoadAndUnload.ActiveViewIndex        = (int)eTabNumber.CustomContent;

                    if (focus != null)
                    {
                        if (focus.CustomContent.ValueType == (byte)eCustomContentValueType.Boolean)
                        {
                            focus.cbField.Focus();
                        }
                        else
                        {
                            focus.txtField.Focus();
                        }
                    }
                    return;
                }
            }

            // Runs only in SAF-T countries, when the caller asks for it, and when the warning
            // level isn't Disabled. DocumentContentIsValid checks the typed entity, load and
            // unload data against this document type, and may propose an alternative type with its
            // own results.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && ValidateDocumentContent && generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel != (byte)eEntityIdentificationLegalLimitationsWarningLevel.Disabled)
            {
                List<eDocumentContentForSAFTDocumentValidationResult>   baseContentValidationResult;
                List<eDocumentContentForSAFTDocumentValidationResult>   alternativeContentValidationResult;
                int?                                                    alternativeDocumentTypeID;
                String                                                  alternativeDocumentTypeSAFTCode;
                DocumentSerial                                          alternativeDocumentSerial;

                this.bfDoc.DocumentContentIsValid                       (
                                                                            CurrentSession.ApplicationInfo,
                                                                            CurrentSession.CompanyCertificationCountry, 
                                                                            DocumentHeader.ID,
                                                                            DocumentHeader.DocumentTypeID,
                                                                            DocumentHeader.DocumentCurrencyID,
                                                                            DocumentHeader.UserAccountID,
                                                                            DocumentHeader.TotalWithoutTaxesAfterDiscounts,
                                                                            this.txtEntityName.Text,
                                                                            this.txtEntityAddress.Text, 
                                                                            this.txtLoadAddress.Text,
                                                                            this.txtLoadLocation.Text,
                                                                            this.txtLoadZipCode.Text,
                                                                            this.txtLoadVehicleLicensePlate.Text,
                                                                            this.txtUnloadAddress.Text,
                                                                            this.txtUnloadZipCode.Text,
                                                                            this.txtUnloadLocation.Text,
                                                                            DocumentHeader.Entity == null ? eEntityElectronicDocumentsType.None : (eEntityElectronicDocumentsType?)DocumentHeader.Entity.ElectronicDocumentsType,
                                                                            DocumentHeader.DocumentTypeSAFTCode,
                                                                            currentDateTime,
                                                                            true,
                                                                            out baseContentValidationResult,
                                                                            out alternativeContentValidationResult,
                                                                            out alternativeDocumentTypeID,
                                                                            out alternativeDocumentTypeSAFTCode,
                                                                            out alternativeDocumentSerial
                                                                        );

                // A first entry of Valid means no problem. Otherwise each result becomes one
                // capitalized resource text line in the message.
                if (baseContentValidationResult.First() != eDocumentContentForSAFTDocumentValidationResult.Valid)
                {
                    StringBuilder   alternativeResults          = new StringBuilder();

                    foreach (eDocumentContentForSAFTDocumentValidationResult result in baseContentValidationResult)
                    {
                        alternativeResults.AppendFormat("- {0}<br />", Global.Capitalize(Resource.GetString("DocumentContentForSAFTDocumentValidationResult" + result.ToString())));
                    }

                    // The close is blocked when the level is WarnAndLimit, when there is no
                    // alternative document type, or when the alternative is also invalid. Only the Warn
                    // level (suggestion) adds the alternative's problems to the message.
                    if (generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel == (byte)eEntityIdentificationLegalLimitationsWarningLevel.WarnAndLimit 
                        || !alternativeContentValidationResult.Any() || alternativeContentValidationResult.First() != eDocumentContentForSAFTDocumentValidationResult.Valid)
                    {
                        if (generalConfiguration.EntityIdentificationLegalLimitationsWarningLevel == (byte)eEntityIdentificationLegalLimitationsWarningLevel.Warn && alternativeContentValidationResult.Any() && alternativeContentValidationResult.First() != eDocumentContentForSAFTDocumentValidationResult.Valid)
                        {
                            DorneTia.DocumentType documentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo((int)alternativeDocumentTypeID);

                            alternativeResults.Append("<br />");
                            alternativeResults.AppendFormat("{0}<br />", Resource.GetFormatedString("DocumentCloseErrorInvalidContentForAlternative", documentType.Code, documentType.Designation));
                            alternativeResults.Append("<br />");

                            foreach (eDocumentContentForSAFTDocumentValidationResult result in alternativeContentValidationResult)
                            {
                                alternativeResults.AppendFormat("- {0}<br />", Global.Capitalize(Resource.GetString("DocumentContentForSAFTDocumentValidationResult" + result.ToString())));
                            }
                        }

                        MessageBox.Show(this, "DocumentCloseErrorInvalidDocumentContent", "", Resource.GetString("DocumentCloseErrorInvalidDocumentContentForSAFTDocument2"), alternativeResults.ToString());
                        return;
                    }
                    else
                    {
                        // When the level isn't WarnAndLimit and the alternative is valid, a Yes/No
                        // box names the alternative type. Yes calls
                        // lbConfirmCloseAndUseAlternativeDocument_Click, which runs this method
                        // again with ValidateDocumentContent false, so this check is not repeated.
                        DorneTia.DocumentType documentType = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo((int)alternativeDocumentTypeID);

                        MessageBox.Show(this, "DocumentCloseErrorInvalidDocumentContent", "", Resource.GetFormatedString("DocumentCloseWarningInvalidDocumentContentButCanUseAlternative", documentType.Code, documentType.Designation), alternativeResults.ToString(), MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                                                new List<MessageBox.cResponseAction>
                                                {
                                                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmCloseAndUseAlternativeDocument)
                                                });
                        return;
                    }
                }
            }

            // For Cape Verde documents with a defined CV code, when communication is available, a
            // LED must be obtained from the service zone for the serial's number part; a null
            // result stops the close with an offline message.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (DocumentHeader.DocumentType.CVCode != null && DocumentHeader.DocumentType.CVCode != (int)eDocumentTypeCVCode.NotDefined && Web.CV.Communication.IsAvailable(CompanyDatabase))
                {
                    var serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == CurrentSession.TerminalConfiguration.ServiceZoneID);

                    bool receivedLEDFromOffline;
                    if (new Web.CV.Communication(CompanyDatabase, this.Resource, CurrentSession.ApplicationInfo, CurrentSession.Company, null, CurrentSession.UserAccount.ID).GetLED(serviceZone, DocumentHeader.DocumentNumberPartSerial, out receivedLEDFromOffline) == null)
                    {
                        this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CapeVerdeOfflineCantGetNewLED"));
                        return;
                    }
                }
            }

            // The discount is applied only when it differs from the stored amount. Pending changes
            // are submitted before SetDocumentDiscount is called, and a false result stops the
            // close.
            if (discountValue != DocumentHeader.DirectDiscountAmount)
            {
                CompanyDatabase.SubmitChanges();

                List<Tuple<int, int>>   exceedingLots;
                if (!this.bfDoc.SetDocumentDiscount(CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory), currentDateTime, DocumentHeader, discountValue, null, out exceedingLots))
                {
                    return;
                }

                //discount changed we need to reload documentHeader from database
                int documentHeaderID = DocumentHeader.ID;

                DocumentHeader          = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
            }

            // Close choices go onto the Session-held DocumentClose rather than the header. A
            // linked entity always allows TA communication; otherwise the checkbox decides.
            DocumentClose.DocumentPrintOptions          = (eDocumentPrintOptions)Convert.ToByte(this.ddlPrintOptions.SelectedValue);

            DocumentClose.ReportName                    = "";
            if (this.ddlPrintReportName.SelectedIndex >= 0)
            {
                DocumentClose.ReportName                = this.ddlPrintReportName.SelectedValue;
            }
            DocumentClose.SendDocumentByEmail           = cbSendDocumentsByEmail.Checked;
            DocumentClose.CanCommunicateDocumentToTA    = DocumentHeader.EntityID != null || this.cbCanCommunicateDocumentToTA.Checked;

            DocumentClose.IssueReasonCode               = this.ddlIssueReasonCode.SelectedValue;
            DocumentClose.IssueReasonDescription        = this.txtIssueReasonDescription.Text;

            // A receiver type code is kept only for transport documents, and other documents store
            // null.
            if (DocumentHeader.DocumentType.CVCode == (int)eDocumentTypeCVCode.Transport)
            {
                DocumentClose.EntityCVReceiverTypeCode  = Convert.ToByte(this.ddlEntityCVReceiverTypeCode.SelectedValue);
            }
            else
            {
                DocumentClose.EntityCVReceiverTypeCode  = null;
            }

            // The manual or recovery identification is stored upper-cased in the same header
            // field.
            if (DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Manual)
            {
                DocumentHeader.ManualDocumentIdentification = this.txtManualDocumentIdentification.Text.ToUpper();
            }
            else if(DocumentHeader.DocumentType.SAFTUtilizationType == (byte)eSAFTDocumentUtilizationType.Recovery)
            {
                DocumentHeader.ManualDocumentIdentification = this.txtRecoveryDocumentIdentification.Text.ToUpper();
            }

            // Shipping totals and tax rows are reset and then rebuilt. The old rows are deleted in
            // the database and removed from the header's collection, so an entry of zero leaves no
            // shipping and no tax rows.
            DocumentHeader.TotalHandlingShippingWithTaxes                   = 0;
            DocumentHeader.TotalHandlingShippingWithoutTaxes                = 0;

            this.CompanyDatabase.DocumentHeaderHandlingShippingTaxFees.DeleteAllOnSubmit(CompanyDatabase.DocumentHeaderHandlingShippingTaxFees.Where(dhhstf => dhhstf.DocumentHeaderID == DocumentHeader.ID));
            DocumentHeader.DocumentHeaderHandlingShippingTaxFees.Clear();

            if (handlingShippingTotal != 0)
            {
                // The entered value is taken as with or without taxes, according to
                // UseTaxIncludedHandlingShipCosts. The other total comes from GenericCalculation
                // with the rates passed in the opposite parameter slot, rounded to the document
                // rounding. For example, if the rates turn 10.00 into 12.30, entering 10.00
                // without taxes stores 10.00 and 12.30.
                if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    DocumentHeader.TotalHandlingShippingWithTaxes           = handlingShippingTotal;
                    DocumentHeader.TotalHandlingShippingWithoutTaxes        = bfCalc.Round(this.bfCalc.GenericCalculation(DocumentHeader.TotalHandlingShippingWithTaxes, null, handlingShippingTaxFees, bfDocCalc.GetTaxFeeListFromExemptions(DocumentHeader), null, null, null, null).Value, DocumentForeign.DocumentCurrency.DocumentRounding);
                }
                else
                {
                    DocumentHeader.TotalHandlingShippingWithoutTaxes        = handlingShippingTotal;
                    DocumentHeader.TotalHandlingShippingWithTaxes           = bfCalc.Round(this.bfCalc.GenericCalculation(DocumentHeader.TotalHandlingShippingWithoutTaxes, handlingShippingTaxFees, null, bfDocCalc.GetTaxFeeListFromExemptions(DocumentHeader), null, null, null, null).Value, DocumentForeign.DocumentCurrency.DocumentRounding);
                }

                // The list is filled at this point, since validation keeps the total from being
                // negative, so a non-zero total is above 0. Each rate used is copied to a header
                // row so the saved rows match the calculation.
                foreach (cEditingDocumentDetailTax editingDocumentDetailTax in handlingShippingTaxFees)
                {
                    DocumentHeader.DocumentHeaderHandlingShippingTaxFees.Add(new DocumentHeaderHandlingShippingTaxFee{
                                                                                TaxablePercentageOfPrice            = editingDocumentDetailTax.TaxablePercentageOfPrice,
                                                                                IncludePreviousTaxesFees            = editingDocumentDetailTax.IncludePreviousTaxesFees,
                                                                                Type                                = (byte)editingDocumentDetailTax.Type,
                                                                                ApplyOrder                          = editingDocumentDetailTax.ApplyOrder,
                                                                                TaxFeeID                            = editingDocumentDetailTax.TaxFeeID,
                                                                                Percentage                          = editingDocumentDetailTax.Percentage,
                                                                                FixedAmount                         = editingDocumentDetailTax.FixedAmount,
                                                                                SAFTDesignationID                   = editingDocumentDetailTax.SAFTDesignationID,
                                                                                SAFTLocation                        = editingDocumentDetailTax.SAFTLocation
                                                                            });
                }
            }

            // Each date is saved only when it parses and isn't DateTime.MinValue; otherwise the
            // field is set to null.
            if (Global.IsValidDate(this.txtTaxPointDate.Text) && Convert.ToDateTime(this.txtTaxPointDate.Text) != DateTime.MinValue)
            {
                DocumentHeader.TaxPointDate                                      = Convert.ToDateTime(this.txtTaxPointDate.Text);
            }
            else
            {
                DocumentHeader.TaxPointDate                                      = null;
            }

            if (Global.IsValidDate(this.txtDueDate.Text) && Convert.ToDateTime(this.txtDueDate.Text) != DateTime.MinValue)
            {
                DocumentHeader.DueDate                                      = Convert.ToDateTime(this.txtDueDate.Text);
            }
            else
            {
                DocumentHeader.DueDate                                      = null;
            }

            if (Global.IsValidDate(this.txtExpectedPaymentDate.Text) && Convert.ToDateTime(this.txtExpectedPaymentDate.Text) != DateTime.MinValue)
            {
                DocumentHeader.ExpectedPaymentDate                          = Convert.ToDateTime(this.txtExpectedPaymentDate.Text);
            }
            else
            {
                DocumentHeader.ExpectedPaymentDate                          = null;
            }

            // The relation is cleared first and set again only when the selected type still
            // exists.
            DocumentHeader.ShippingType                                     = null;
            if (this.ddlShippingType.SelectedValue != "0")
            {
                var shippingType    = CompanyDatabase.ShippingTypes.Where(st => st.ID == Convert.ToInt32(ddlShippingType.SelectedValue));
                if (shippingType.Any())
                {
                    DocumentHeader.ShippingType = shippingType.First();
                }
            }

            // The entity fields are saved from the cleaned text, with the country taken from the
            // validated entityCountry.
            DocumentHeader.EntityName                                   = txtEntityName.Text.RemoveExtraSpaces();
            DocumentHeader.EntityAddress                                = txtEntityAddress.Text.RemoveExtraSpaces();
            DocumentHeader.EntityZipCode                                = this.txtEntityZipCode.Text;
            DocumentHeader.EntityLocation                               = this.txtEntityLocation.Text.RemoveExtraSpaces();
            DocumentHeader.EntityCountryID                              = entityCountry.ID;
            DocumentHeader.EntityTaxPayerID                             = this.txtEntityTaxPayerID.Text;

            // Contact fields are written back, encrypted, only in Cape Verde; elsewhere the stored
            // contacts stay as they were.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                DocumentHeader.EntityPhone                              = Encryption.GenericEncryptWithKey(this.txtEntityPhone.Text);
                DocumentHeader.EntityFax                                = Encryption.GenericEncryptWithKey(this.txtEntityFax.Text);
                DocumentHeader.EntityMobilePhone                        = Encryption.GenericEncryptWithKey(this.txtEntityMobilePhone.Text);
                DocumentHeader.EntityEmail                              = Encryption.GenericEncryptWithKey(this.txtEntityEmail.Text);
                DocumentHeader.EntityWebPage                            = Encryption.GenericEncryptWithKey(this.txtEntityWebPage.Text);
            }

            // These replace the defaults that RefreshLoadUnloadDateTime put on the header with
            // what the boxes hold, including null when no valid date was typed.
            DocumentHeader.LoadDateTime                                 = loadDateTime;
            DocumentHeader.LoadVehicleLicensePlate                      = txtLoadVehicleLicensePlate.Text;
            DocumentHeader.LoadAddress                                  = this.txtLoadAddress.Text;
            DocumentHeader.LoadLocation                                 = this.txtLoadLocation.Text;
            DocumentHeader.LoadZipCode                                  = this.txtLoadZipCode.Text;

            if (loadCountry != null)
            {
                DocumentHeader.LoadCountryID                            = loadCountry.ID;
            }
            else
            {
                DocumentHeader.LoadCountryID                            = null;
            }

            DocumentHeader.UnloadDateTime                               = unloadDateTime;

            // The designation text of the chosen unload address is kept, and "0" stores null.
            if (this.ddlUnloadEntityAddress.SelectedValue != "0")
            {
                DocumentHeader.UnloadAddressDesignation                 = this.ddlUnloadEntityAddress.SelectedItem.Text;
            }
            else
            {
                DocumentHeader.UnloadAddressDesignation                 = null;
            }

            DocumentHeader.UnloadAddress                                = this.txtUnloadAddress.Text;
            DocumentHeader.UnloadZipCode                                = this.txtUnloadZipCode.Text;
            DocumentHeader.UnloadLocation                               = this.txtUnloadLocation.Text;
            DocumentHeader.UnloadCountryID                              = unloadCountry.ID;

            // One SubmitChanges writes the header, the shipping tax rows and the deletions;
            // RecalculateDocumentValues then recomputes the totals from the saved data.
            CompanyDatabase.SubmitChanges();

            bfDocCalc.RecalculateDocumentValues(DocumentHeader.ID);

            // When totals are rounded when closing the document, the rounded totals kept in Session are refreshed so the next
            // opening of this form reads values that match the recalculated document.
            if (this.generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
            {
                this.ExtraInformation.DocumentTotals            = this.bfDocCalc.GetRoundedDocumentTotals(this.DocumentHeader.ID, this.DocumentForeign.DocumentCurrency.DocumentRounding);
                Session["DocumentExtraInformation"]             = this.ExtraInformation;
            }

            //custom content
            if (DocumentClose.CustomContents.List.Any())
            {
                // Earlier values for this document are deleted and one row per field is inserted,
                // in the same SubmitChanges. Decimal and date values that don't parse leave their
                // column unset instead of stopping the close.
                this.CompanyDatabase.DocumentHeaderCustomContents.DeleteAllOnSubmit(CompanyDatabase.DocumentHeaderCustomContents.Where(cc => cc.DocumentHeaderID == DocumentHeader.ID));

                foreach (cCustomContent customContent in DocumentClose.CustomContents.List)
                {
                    DocumentHeaderCustomContent     newDocumentHeaderCustomContent = new DocumentHeaderCustomContent{
                                                                                                                                DocumentHeaderID    = DocumentHeader.ID,
                                                                                                                                CustomContentID     = customContent.CustomContent.ID
                                                                                                                            };
                    switch ((eCustomContentValueType)customContent.CustomContent.ValueType)
                    {
                        case eCustomContentValueType.Text:
                        {
                            newDocumentHeaderCustomContent.ValueText            = customContent.txtField.Text;
                            break;
                        }
                        
                        case eCustomContentValueType.Decimal:
                        {
                            decimal value;

                            if (ConvertToDecimal(customContent.txtField.Text, out value))
                            {
                                newDocumentHeaderCustomContent.ValueDecimal     = value;
                            }
                            break;
                        }

                        case eCustomContentValueType.Date:
	                    {
                            DateTime value;
                            
                            if (DateTime.TryParse(customContent.txtField.Text, out value))
                            {
                                newDocumentHeaderCustomContent.ValueDate        = value;
                            }
                            break;
                        }
                        
                        case eCustomContentValueType.Boolean:
	                    {
                            newDocumentHeaderCustomContent.ValueBit             = customContent.cbField.Checked;
                            break;
	                    }
                    }

                    this.CompanyDatabase.DocumentHeaderCustomContents.InsertOnSubmit(newDocumentHeaderCustomContent);
                }

                CompanyDatabase.SubmitChanges();
            }

            // The credit limit is checked only for linked entities with a non-zero limit.
            // Suppliers are checked when CurrentAccountTransactionType is "C", and other entities
            // when it is "D". The balance is the entity's total debit minus total credit, and the
            // document total is in the local currency.
            if (DocumentHeader.EntityID != null && DocumentHeader.Entity.CreditLimit != 0 && ((DocumentHeader.EntityType == (int)eEntityType.Supplier && DocumentHeader.CurrentAccountTransactionType == "C") || (DocumentHeader.EntityType != (int)eEntityType.Supplier && DocumentHeader.CurrentAccountTransactionType == "D")))
            {
                Currency    localCurrency           = CompanyDatabase.Currencies.Single(c => c.ID == generalConfiguration.LocalCurrencyID);

                decimal     documentTotal           = bfDoc.GetDocumentTotalInLocalCurrency(DocumentHeader);
                decimal     entityBalance           = DocumentHeader.Entity.TotalDebit - DocumentHeader.Entity.TotalCredit;

                // A customer with limit 1000, balance 900 and a document of 150 reaches 1050 >
                // 1000 and is warned, with a difference of 50. A supplier with limit 1000, balance
                // -900 and a document of 150 reaches -1050 < -1000 and is also warned, with a
                // difference of 50.
                if (DocumentHeader.EntityType == (int)eEntityType.Supplier && entityBalance - documentTotal < -DocumentHeader.Entity.CreditLimit
                    || DocumentHeader.EntityType != (int)eEntityType.Supplier && entityBalance + documentTotal > DocumentHeader.Entity.CreditLimit)
                {
                    // Placeholders {0} to {7} hold four label and value pairs: credit limit,
                    // current balance, balance after this document, and the absolute gap to the
                    // limit. All values use the local currency's decimals.
                    String message      = String.Format("<b>{0}</b><br />", Resource.GetFormatedString("DocumentIssueCloseEntityTotalsInformation", localCurrency.CurrencyCode))
                                        + @"<table cellspace='0' cellpadding='0'>
                                                <tr>
                                                    <td>{0}&nbsp;</td><td align='right'>{1}</td>
                                                <tr>
                                                <tr>
                                                    <td>{2}&nbsp;</td><td align='right'>{3}</td>
                                                <tr>
                                                <tr>
                                                    <td>{4}&nbsp;</td><td align='right'>{5}</td>
                                                <tr>
                                                <tr>
                                                    <td>{6}&nbsp;</td><td align='right'>{7}</td>
                                                <tr>
                                            </table>";
                    if (DocumentHeader.EntityType == (int)eEntityType.Supplier)
                    {
                        message     = String.Format(  message, 
                                                        Resource.GetString("DocumentIssueCloseEntityCreditLimit"),              Global.GetFormatedValue(DocumentHeader.Entity.CreditLimit, localCurrency.DocumentDecimals, true),
                                                        Resource.GetString("DocumentIssueCloseEntityBalance"),                  Global.GetFormatedValue(entityBalance, localCurrency.DocumentDecimals, true),
                                                        Resource.GetString("DocumentIssueCloseEntityBalanceTotalAferDocument"), Global.GetFormatedValue(entityBalance - documentTotal, localCurrency.DocumentDecimals, true),
                                                        Resource.GetString("DocumentIssueCloseEntityCreditDifference"),         Global.GetFormatedValue(Math.Abs(entityBalance - documentTotal + DocumentHeader.Entity.CreditLimit), localCurrency.DocumentDecimals, true)
                                                    );
                    }
                    else
                    {
                        message     = String.Format(message, 
                                                    Resource.GetString("DocumentIssueCloseEntityCreditLimit"),                      Global.GetFormatedValue(DocumentHeader.Entity.CreditLimit, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalance"),                          Global.GetFormatedValue(entityBalance, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityBalanceTotalAferDocument"),         Global.GetFormatedValue(entityBalance + documentTotal, localCurrency.DocumentDecimals, true),
                                                    Resource.GetString("DocumentIssueCloseEntityCreditDifference"),                 Global.GetFormatedValue(Math.Abs(entityBalance + documentTotal - DocumentHeader.Entity.CreditLimit), localCurrency.DocumentDecimals, true)
                                                );
                    }

                    // Yes runs lbConfirmCloseWithEntityExceedingCreditLimit_Click. The document
                    // and custom contents are already submitted at this point, and returning here
                    // skips the Cape Verde entity update below.
                    MessageBox.Show(this, "DocumentCloseWarnAboutEntityPassingCreditLimit", "", Resource.GetString("DocumentCloseWarnAboutEntityExceedingCreditLimit"), message,
                                MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                                new List<MessageBox.cResponseAction>
                                {
                                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmCloseWithEntityExceedingCreditLimit)
                                });
                    return;
                }
            }

            // When the user ticked the update option for a linked entity, the edited values are
            // written back to the entity, or to the selected address, in encrypted form where the
            // entity stores them that way.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                if (DocumentHeader.EntityID != null && this.cbUpdateEntity.Checked)
                {
                    Entity      documentEntity      = this.CompanyDatabase.Entities.Single(e => e.ID == DocumentHeader.EntityID);

                    var         entityAddress       = this.CompanyDatabase.EntityAddresses.SingleOrDefault(ea => ea.ID == Convert.ToInt32(ddlEntityAddress.SelectedValue));

                    var         entityName          = txtEntityName.Text;

                    if (entityAddress != null)
                    {
                        // A trailing "(designation)" matching the selected address is removed from
                        // the name before saving, so "Shop (North)" with the address North becomes
                        // "Shop".
                        String      sufixEntityName = String.Format("({0})", entityAddress.Designation);

                        if (entityName.EndsWith(sufixEntityName))
                        {
                            entityName              = entityName.Substring(0, entityName.Length - sufixEntityName.Length).RemoveExtraSpaces();
                        }
                    }

                    documentEntity.Name                 = entityName;
                    documentEntity.TaxPayerID           = txtEntityTaxPayerID.Text;
                    documentEntity.MobilePhone          = Encryption.GenericEncryptWithKey(this.txtEntityMobilePhone.Text);
                    documentEntity.Email                = Encryption.GenericEncryptWithKey(this.txtEntityEmail.Text);
                    documentEntity.WebPage              = Encryption.GenericEncryptWithKey(this.txtEntityWebPage.Text);

                    // With "0" the entity's own address fields are overwritten; with an address
                    // selected, that address row is updated instead. PhoneSearch holds a one-way
                    // encrypted copy of the phone number.
                    if (this.ddlEntityAddress.SelectedValue == "0")
                    {
                        documentEntity.Address          = Encryption.GenericEncryptWithKey(this.txtEntityAddress.Text);
                        documentEntity.Location         = Encryption.GenericEncryptWithKey(this.txtEntityLocation.Text);
                        documentEntity.ZipCode          = Encryption.GenericEncryptWithKey(this.txtEntityZipCode.Text);
                        documentEntity.CountryID        = entityCountry.ID;
                        documentEntity.Phone            = Encryption.GenericEncryptWithKey(this.txtEntityPhone.Text);
                        documentEntity.PhoneSearch      = Encryption.SimpleEncryptOneWay(this.txtEntityPhone.Text);
                        documentEntity.Fax              = Encryption.GenericEncryptWithKey(this.txtEntityFax.Text);
                    }
                    else if (entityAddress != null)
                    {
                        entityAddress.Address           = Encryption.GenericEncryptWithKey(this.txtEntityAddress.Text);
                        entityAddress.ZipCode           = Encryption.GenericEncryptWithKey(this.txtEntityZipCode.Text);
                        entityAddress.Location          = Encryption.GenericEncryptWithKey(this.txtEntityLocation.Text);
                        entityAddress.CountryID         = entityCountry.ID;
                        entityAddress.Phone             = Encryption.GenericEncryptWithKey(this.txtEntityPhone.Text);
                        entityAddress.PhoneSearch       = Encryption.SimpleEncryptOneWay(this.txtEntityPhone.Text);
                        entityAddress.Fax               = Encryption.GenericEncryptWithKey(this.txtEntityFax.Text);
                    }

                    CompanyDatabase.SubmitChanges();
                }
            }

            // Reached only when no warning stopped the close; it tells the parent window to finish
            // the close.
            Window.ExecuteJavascript(Window.ParentID, "ConfirmDocumentCloseWindow();", Window.ID);
        }

        /// <summary>
        /// Supplies named values for the custom content validation: three per family code found on
        /// the document lines, plus the document totals without and with taxes, each rounded to the
        /// document decimals.
        /// </summary>
        private void AddValidationContent()
        {
            // Totals are summed per family code. Tare lines are subtracted, so a line of 10 and a
            // tare of 2 give 8. Each family is added under keys that carry its own family code.
            Dictionary<int, decimal>    documentFamilyTotal                     = new Dictionary<int, decimal>();
            Dictionary<int, decimal>    documentFamilyTotalWithoutTaxes         = new Dictionary<int, decimal>();
            Dictionary<int, decimal>    documentFamilyTotalWithTaxes            = new Dictionary<int, decimal>();

            // Only lines whose FamilyID matches a family are counted, because the join is an inner
            // join.
            var                         documentDetails                         = from dd in CompanyDatabase.DocumentDetails
                                                                                  join f in CompanyDatabase.Families on dd.FamilyID equals f.ID
                                                                                  where dd.DocumentHeaderID == DocumentHeader.ID
                                                                                  select new { IsTare = dd.IsTare, DocumentDetailTotalWithoutTaxes = dd.TotalWithoutTaxes, DocumentDetailTotalWithTaxes = dd.TotalWithTaxes, FamilyCode = f.FamilyCode };
            foreach (var documentDetail in documentDetails)
            {
                int     mult                = 1;

                if (documentDetail.IsTare)
                {
                    mult                    = -1;
                }

                if(documentFamilyTotal.ContainsKey(documentDetail.FamilyCode))
                {
                    documentFamilyTotal[documentDetail.FamilyCode]                  += (decimal)mult * documentDetail.DocumentDetailTotalWithoutTaxes;
                    documentFamilyTotalWithoutTaxes[documentDetail.FamilyCode]      += (decimal)mult * documentDetail.DocumentDetailTotalWithoutTaxes;
                    documentFamilyTotalWithTaxes[documentDetail.FamilyCode]         += (decimal)mult * documentDetail.DocumentDetailTotalWithTaxes;
                }
                else
                {
                    documentFamilyTotal.Add(documentDetail.FamilyCode, (decimal)mult * documentDetail.DocumentDetailTotalWithoutTaxes);
                    documentFamilyTotalWithoutTaxes.Add(documentDetail.FamilyCode, (decimal)mult * documentDetail.DocumentDetailTotalWithoutTaxes);
                    documentFamilyTotalWithTaxes.Add(documentDetail.FamilyCode, (decimal)mult * documentDetail.DocumentDetailTotalWithTaxes);
                }
            }
            
            // For family 7 this adds @FamilyTotal(7), @FamilyTotalWithoutTaxes(7) and
            // @FamilyTotalWithTaxes(7). The first two hold the same sum, since both add
            // TotalWithoutTaxes.
            foreach(int familyCode in documentFamilyTotal.Keys)
            {
                DocumentClose.CustomContents.AddValidationContent(String.Format("@FamilyTotal({0})", familyCode),                    Math.Round(documentFamilyTotal[familyCode], DocumentForeign.DocumentCurrency.DocumentDecimals));
                DocumentClose.CustomContents.AddValidationContent(String.Format("@FamilyTotalWithoutTaxes({0})", familyCode),        Math.Round(documentFamilyTotalWithoutTaxes[familyCode], DocumentForeign.DocumentCurrency.DocumentDecimals));
                DocumentClose.CustomContents.AddValidationContent(String.Format("@FamilyTotalWithTaxes({0})", familyCode),           Math.Round(documentFamilyTotalWithTaxes[familyCode], DocumentForeign.DocumentCurrency.DocumentDecimals));
            }

            // The document-level keys always use (1) and take the header's
            // TotalWithoutTaxesAfterDiscounts and Total as they are at this point in ConfirmForm,
            // before any discount change is applied.
            DocumentClose.CustomContents.AddValidationContent("@DocumentTotalWithoutTaxes(1)",  Math.Round(DocumentHeader.TotalWithoutTaxesAfterDiscounts, DocumentForeign.DocumentCurrency.DocumentDecimals));
            DocumentClose.CustomContents.AddValidationContent("@DocumentTotalWithTaxes(1)",     Math.Round(DocumentHeader.Total, DocumentForeign.DocumentCurrency.DocumentDecimals));
        }

        /// <summary>
        /// Records the confirmed document's ID under the Session key and calls
        /// ConfirmDocumentCloseWindow() in the parent, without running the rest of ConfirmForm
        /// again.
        /// </summary>
        protected void lbConfirmCloseWithEntityExceedingCreditLimit_Click(object sender, EventArgs e)
        {
            Session[SESSION_NAME_DOCUMENT_CLOSE_WARNED_USER_ABOUT_ENTITY_EXCEEDING_CREDIT_LIMIT]       = this.DocumentHeader.ID;

            Window.ExecuteJavascript(Window.ParentID, "ConfirmDocumentCloseWindow();", Window.ID);
        }

        /// <summary>
        /// Runs every check in ConfirmForm again except the SAF-T content check.
        /// </summary>
        protected void lbConfirmCloseAndUseAlternativeDocument_Click(object sender, EventArgs e)
        {
            ConfirmForm(false);
        }
    }
}
