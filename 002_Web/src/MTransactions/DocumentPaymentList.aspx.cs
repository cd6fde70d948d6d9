/*
 * Lets the user settle outstanding documents of one entity, either with a receipt or, for
 * suppliers, with a payment order. OnInit loads the entity from the query string and the
 * documents-to-pay list from session on every request, and closes the window if either is missing.
 * Page_Load fills the option dropdowns on the first request only, then redraws the paged document
 * table and rewires the row events on each request. An entered amount is spread over the
 * documents, and checkbox or amount edits keep a signed running total. Confirm or Payment Order
 * validate the selection before passing it to BFDocument.PayDocuments. Row controls live in the
 * session list, the current page in ViewState, and the in-progress flag and payment order options
 * in session.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Text;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class DocumentPaymentList : Web.WebUIBasePage
    {

        /// <summary>
        /// Session key for the list of print jobs (PrintingQueue) stored just before the entity
        /// letter window opens after a successful receipt.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DOCUMENTS_PRINTING_QUEUE = "DocumentPaymentDocumentsPrintingQueue";
        /// <summary>
        /// Session key of the in-progress flag: lbConfirmDocumentPayment_Command sets it, the first
        /// GET clears it, and AllOptionsOK refuses to continue while it is present.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING = "DocumentPaymentIsProcessing";
        /// <summary>
        /// Rows per table page when the terminal has no visual interface; it also feeds the static
        /// height helpers, so layout and paging agree.
        /// </summary>
        public const int DefaultLinesPerPage = 8;

        /// <summary>
        /// Print jobs copied to session under SESSION_NAME_DOCUMENT_DOCUMENTS_PRINTING_QUEUE when a
        /// letter follows a receipt; the key is removed instead when the list is empty.
        /// </summary>
        private List<BFPrint.cQueue> PrintingQueue = new List<BFPrint.cQueue>();

        /// <summary>
        /// Rows drawn per page; OnInit replaces it with the visual interface's
        /// DocumentPaymentVisibleLines when the terminal has one.
        /// </summary>
        private int LinesPerPage = DefaultLinesPerPage;

        /// <summary>
        /// Outcome of CheckPaymentOrderDocumentTypeOptions, used by OpenPaymentOrderWindow to
        /// choose between opening the window and one of two warnings.
        /// </summary>
        private enum cPaymentOrderValidationResult
        {
            Valid = 0,
            NotDefined = 1,
            NotValid = 2
        }

        /// <summary>
        /// One-based page being shown; Page_Load restores it from ViewState on postback and
        /// DrawDocumentsToPay clamps it and writes it back.
        /// </summary>
        private int CurrentPageNumber = 1;
        /// <summary>
        /// Documents offered for payment, read from session in LoadDocuments; each item also
        /// carries its own checkbox, amount textbox and validator label, so edits persist across
        /// postbacks.
        /// </summary>
        private List<DocumentPayment.cDocumentToPay> documentsToPay;
        private DorneTia.Entity entity;
        /// <summary>
        /// Role the entity plays here; for a customer-and-supplier entity it comes from the
        /// entityType query parameter, otherwise from the entity record itself.
        /// </summary>
        private eEntityType selectedEntityType;

        /// <summary>
        /// Pixel height of one table row, the unit of every height computed by the static layout
        /// helpers.
        /// </summary>
        private const int DocumentToPayLineHeight = 22;

        /// <summary>
        /// Page total from the last DrawDocumentsToPay, read by the LastPage command.
        /// </summary>
        private int PageCount;
        private BFDocument bfDoc;
        /// <summary>
        /// Set by SelectDefaultReceiptDocumentType when every document uses cash accounting and the
        /// service zone has no cash-accounting receipt type; Page_Load then shows an error and
        /// closes.
        /// </summary>
        private bool ErrorReceiptNotDefinedForCashAccountingSchema = false;

        #region Create Form

        /// <summary>
        /// Button handlers are attached before base.OnInit so they are in place when the postback's
        /// button events fire; entity and documents are loaded here, before Page_Load and every
        /// control event that relies on them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonUncheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonPaymentOrder.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);            
            
            base.OnInit(e);
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            // A single BFDocument is shared by drawing (document number formatting), automatic
            // selection and payment.
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            // LoadDocuments is skipped when LoadEntity fails, since the || short-circuits; either
            // failure closes the window and stops the rest of initialisation.
            if (!LoadEntity() || !LoadDocuments())
            {
                Window.Close();
                return;
            }

            // Payment orders are offered only when the entity acts as a supplier or as both.
            wucButtonPaymentOrder.Visible = (selectedEntityType == eEntityType.Supplier || selectedEntityType == eEntityType.CustomerAndSupplier); 

            if (CurrentSession.TerminalConfiguration.VisualInterfaceID != null)
            {
                LinesPerPage = CurrentSession.TerminalConfiguration.VisualInterface.DocumentPaymentVisibleLines;
            }

            // Heights come from the static helpers so the tab strip, the table panel and the
            // remarks box all scale with the same line count.
            DIVTabStripContent.Style["height"] = GetTabStripHeight(CurrentSession.TerminalConfiguration.VisualInterface) + "px";
            panelDocumentsToPay.Style["height"] = GetDocumentsToPayPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface) + "px";
            txtDocumentRemarks.Height = new Unit(GetDocumentRemarksHeight(CurrentSession.TerminalConfiguration.VisualInterface), UnitType.Pixel);
        }

        private bool LoadEntity()
        {
            // The entityID query value is parsed with Convert.ToInt32, so a missing value gives 0
            // and matches no entity, while non-numeric text throws; SingleOrDefault returns null
            // when nothing matches.
            entity = CompanyDatabase.Entities.Where(e => e.ID == Convert.ToInt32(Request.QueryString["entityID"])).SingleOrDefault();
            if (entity != null)
            {
                // A mixed entity has no single role, so the caller must say through the entityType
                // query value which side is being paid.
                if(entity.EntityType == (byte)eEntityType.CustomerAndSupplier)
                    selectedEntityType = (eEntityType)Convert.ToByte(Request.QueryString["entityType"]);
                else
                    selectedEntityType = (eEntityType)entity.EntityType;
            }

            return (entity != null);
        }

        /// <summary>
        /// The list is put in session under "DocumentPaymentDocumentsToPay" before this page opens;
        /// CloseWindow removes it, so a closed window cannot be reopened with stale selections.
        /// </summary>
        private bool LoadDocuments()
        {
            if (Session["DocumentPaymentDocumentsToPay"] != null)
            {
                documentsToPay = (List<DocumentPayment.cDocumentToPay>)Session["DocumentPaymentDocumentsToPay"];
            }

            return (documentsToPay != null);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Tabs are added on every request, postbacks included, so the tab view is rebuilt
            // alongside the MultiView it drives.
            wucTabView1.multiview = MultiView1;
            wucTabView1.AddTabs(new string[] {
                "|DocumentPaymentDocumentsList",
                "|DocumentPaymentDocumentRemarks"});

            // Messages are cleared on each request, so a warning only shows for the postback that
            // raised it.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // A fresh opening starts without a leftover in-progress flag from an earlier
                // window.
                Session.Remove(SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING);


                // Print options
                // ------------------------------------------------------------
                BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                bfPrint.FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref ddlPrintReportName, true, "", null, null, null, null, null, null, true, null, null, null);
               
                //document types
                List<int> receiptDocumentTypeIDs = new List<int>();

                // Base receipt types from the service zone: retail and POS for customers or
                // others, the supplier receipt type for suppliers; a mixed role adds none here.
                if (selectedEntityType == eEntityType.Customer || selectedEntityType == eEntityType.Other)
                {
                    receiptDocumentTypeIDs.Add(CurrentSession.TerminalConfiguration.ServiceZone.RetailReceiptDocumentTypeID);
                    receiptDocumentTypeIDs.Add(CurrentSession.TerminalConfiguration.ServiceZone.POSReceiptDocumentTypeID);
                }
                else if (selectedEntityType == eEntityType.Supplier)
                    receiptDocumentTypeIDs.Add(CurrentSession.TerminalConfiguration.ServiceZone.SupplierReceiptDocumentTypeID);

                // Only report names actually present in the print template dropdown count,
                // skipping any item whose value is empty.
                List<string> listReceiptReports = new List<string>();
                foreach (ListItem l in ddlPrintReportName.Items)
                {
                    if(!string.IsNullOrEmpty(l.Value))
                        listReceiptReports.Add(l.Value);
                }

                // Adds every active document type whose report is available and whose entity type
                // matches the role; the Other role also accepts customer document types.
                var dtReceiptIDs = CompanyDatabase.DocumentTypes.Where(dt => dt.IsActive && listReceiptReports.Contains(dt.ReportName) && (dt.EntityType == (byte)selectedEntityType || (selectedEntityType == eEntityType.Other && dt.EntityType == (byte)eEntityType.Customer)));
                receiptDocumentTypeIDs.AddRange(dtReceiptIDs.Select(rdt => rdt.ID));

                // If no document uses cash accounting, cash-accounting receipt types are removed;
                // if every document uses it, the other types are removed; a mix keeps both kinds.
                if (!documentsToPay.Any(dp => dp.IssuedOnEntityCashAccountingSchemePeriod || dp.DocumentHeader.UseCashAccountingScheme))
                {
                    var receiptDocumentTypesUsingCashAccountingSchema = CompanyDatabase.DocumentTypes.Where(dt => dt.UseCashAccountingScheme).Select(dt => dt.ID);
                    receiptDocumentTypeIDs = receiptDocumentTypeIDs.Where(rdt => !receiptDocumentTypesUsingCashAccountingSchema.Contains(rdt)).ToList();
                }
                else if (!documentsToPay.Any(dp => !dp.IssuedOnEntityCashAccountingSchemePeriod && !dp.DocumentHeader.UseCashAccountingScheme))
                {
                    var receiptDocumentTypesNotUsingCashAccountingSchema = CompanyDatabase.DocumentTypes.Where(dt => !dt.UseCashAccountingScheme).Select(dt => dt.ID);
                    receiptDocumentTypeIDs = receiptDocumentTypeIDs.Where(rdt => !receiptDocumentTypesNotUsingCashAccountingSchema.Contains(rdt)).ToList();
                }

                // The list can hold duplicate IDs from the base and report-based steps, but this
                // query walks DocumentTypes once, so each type appears at most once, ordered by
                // designation.
                foreach (DocumentType dt in CompanyDatabase.DocumentTypes.Where(dt => receiptDocumentTypeIDs.Contains(dt.ID)).OrderBy(dt => dt.Designation))
                    ddlDocumentType.Items.Add(new ListItem(string.Format("{0} - {1}", dt.Code, dt.Designation), dt.ID.ToString()));


                //currencies
                foreach (DorneTia.Currency c in CompanyDatabase.Currencies.Where(c => c.IsActive))
                    ddlCurrency.Items.Add(new ListItem(c.Designation, c.ID.ToString()));

                // In the SaaS model only the no-print and preview options exist, so Print can
                // never be chosen there.
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPreview"), ((byte)eDocumentPrintOptions.DontPrintDontPreview).ToString()));
                    ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((byte)eDocumentPrintOptions.Preview).ToString()));
                }
                else
                {
                    ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsDontPrintDontPreview"), ((byte)eDocumentPrintOptions.DontPrintDontPreview).ToString()));
                    ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPreview"), ((byte)eDocumentPrintOptions.Preview).ToString()));
                    ddlPrintOptions.Items.Add(new ListItem(Resource.GetString("DocumentPrintOptionsPrint"), ((byte)eDocumentPrintOptions.Print).ToString()));
                }

                // The blank first item with value "0" means no payment type; the confirm handlers
                // turn it into a null PaymentTypeID.
                ddlPaymentType.Items.Add(new ListItem("", "0"));

                // Payment types are listed only when the POS issue licence option is available;
                // otherwise just the blank item remains and the row is hidden below.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
                {
                    //Payment Types                

                    BFPaymentType bfPaymentType = new BFPaymentType(CompanyDatabase);
                    IQueryable<PaymentType> availablePaymentTypes = bfPaymentType.GetAvailablePaymentTypes(CurrentSession.UserAccount.UserGroupID, CurrentSession.TerminalConfiguration.ServiceZoneID);
                    foreach (PaymentType pt in availablePaymentTypes.OrderBy(pt => pt.Designation))
                    {
                        // Keeps only plain payment types: no forced document type, no current
                        // account transfer and no electronic payment (null or None).
                        if ((pt.ForceDocumentTypeID == null) && (pt.CurrentAccountTransferType == (byte)ePaymentTypeCurrentAccountTransferType.None) && ((pt.ElectronicPaymentType == null) || ((pt.ElectronicPaymentType != null) && (pt.ElectronicPaymentType == (int)ePaymentTypeElectronicPaymentType.None))))
                        {
                            ddlPaymentType.Items.Add(new ListItem(pt.Designation, pt.ID.ToString()));
                        }
                    }
                }
                
                ddlPaymentType.SelectedIndex = 0;
                // The payment type row shows only when at least one real type was added beyond the
                // blank item.
                TRPaymentType.Visible = (ddlPaymentType.Items.Count > 1);
                // The letter option is offered only to suppliers, though cbPrintLetter is still
                // read when confirming.
                TRPrintLetter.Visible = (selectedEntityType == eEntityType.Supplier);
                
                //Buttons
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes on the client without a postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonCheckAll.InitButton("CheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonPaymentOrder.InitButton("PaymentOrder", "", wucButton.eType.Orange, wucButton.eState.Enable);
                
                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // FormDefaults picks the receipt type and print defaults before UpdateValueToPay
                // runs, because the automatic selection reads the selected type's cash accounting
                // flag.
                FormDefaults();
                UpdateValueToPay();                
                
                ddlType.Focus();
            }
            else
                CurrentPageNumber = (int)ViewState["CurrentPageNumber"];

            // The table is rebuilt on every request, before control events run, so the row
            // controls exist when their change events fire; SetEvents then attaches those
            // handlers.
            DrawDocumentsToPay();
            SetEvents();

            // Only set on the first request, by SelectDefaultReceiptDocumentType; the window shows
            // the error and closes instead of offering a receipt it cannot issue.
            if (ErrorReceiptNotDefinedForCashAccountingSchema)
            {
                MessageBox.Show(this,
                                    "DocumentPaymentError",
                                    "",
                                    Resource.GetString("DocumentPaymentErrorReceiptNotDefinedForEntitiesUsingCashAccountingScheme"),
                                    "",
                                    MessageBox.eButtons.OK,
                                    MessageBox.eIcon.Error);
                Window.Close();
                return;
            }

            // Client function that the letter window can call to post back through
            // lbConfirmPrintLetterEntityInfo, which closes this window.
            ClientScript.RegisterClientScriptBlock(
                this.GetType(),
                "ConfirmPrintLetterEntityInfo",
                "function ConfirmPrintLetterEntityInfo()\n" +
                "{\n" +
                 this.ClientScript.GetPostBackEventReference(lbConfirmPrintLetterEntityInfo, "") +
                "}\n",
                true);
            // The payment order window calls this when its confirmation is answered Yes.
            ClientScript.RegisterClientScriptBlock(GetType(), "ConfirmPaymentOrder", "function ConfirmPaymentOrder() { " + ClientScript.GetPostBackEventReference(lbConfirmPaymentOrder, "") + "; }\n", true);
            
            // Escape closes the window, the same as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());

        }

        private void FormDefaults()
        {
            // The amount starts at zero, so UpdateValueToPay, run right after, reformats it in the
            // selected currency's decimals.
            txtValue.Text = "0";
            DateTime curTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            txtValueDate.Text = curTime.ToShortDateString();
            Global.SetSafeDropdownValue(ref ddlCurrency, generalConfiguration.LocalCurrencyID);
            // The local currency is set first as a fallback; the entity's currency, set second,
            // takes precedence whenever SetSafeDropdownValue applies it.
            Global.SetSafeDropdownValue(ref ddlCurrency, entity.CurrencyID);

            cbPrintLetter.Checked = entity.PrintLetterOnDocumentPayment;

            SelectDefaultReceiptDocumentType();            
        }

        /// <summary>
        /// Suppliers always get the zone's supplier receipt type. Others are judged by the first
        /// document: if it uses cash accounting, the zone's cash-accounting receipt type is used
        /// when configured. When that type is missing and every document uses cash accounting, the
        /// error flag is raised. Any case still at 0 falls back to the retail receipt type.
        /// </summary>
        private void SelectDefaultReceiptDocumentType()
        {
            int defaultReceiptDocumentTypeID = 0;

            if (selectedEntityType == eEntityType.Supplier)
            {
                defaultReceiptDocumentTypeID = CurrentSession.TerminalConfiguration.ServiceZone.SupplierReceiptDocumentTypeID;
            }
            else
            {
                // Only the first document decides whether the cash-accounting default applies; the
                // list cannot be empty here, because First throws on an empty list.
                DocumentPayment.cDocumentToPay firstToPayDocument = documentsToPay.First();
                if (firstToPayDocument.IssuedOnEntityCashAccountingSchemePeriod || firstToPayDocument.DocumentHeader.UseCashAccountingScheme)
                {
                    if (CurrentSession.TerminalConfiguration.ServiceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID != null)
                    {
                        defaultReceiptDocumentTypeID = (int)CurrentSession.TerminalConfiguration.ServiceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID;
                    }
                    else if (!documentsToPay.Any(dp => !dp.IssuedOnEntityCashAccountingSchemePeriod && !dp.DocumentHeader.UseCashAccountingScheme))
                    {
                        ErrorReceiptNotDefinedForCashAccountingSchema = true;
                    }                    
                }

                if (defaultReceiptDocumentTypeID == 0)
                {
                    defaultReceiptDocumentTypeID = CurrentSession.TerminalConfiguration.ServiceZone.RetailReceiptDocumentTypeID;
                }
            }

            Global.SetSafeDropdownValue(ref ddlDocumentType, defaultReceiptDocumentTypeID);
            // Changing the receipt type also resets the print options, report and e-mail choice to
            // that type's defaults.
            UpdateDefaultsFromReceiptDocumentType();
        }

        /// <summary>
        /// Print default: no report means no print and no preview; a report with PrintPreview set,
        /// or any report under SaaS, means Preview; otherwise Print. Report name and e-mail flag
        /// come from the same document type.
        /// </summary>
        private void UpdateDefaultsFromReceiptDocumentType()
        {
            bool sendDocumentByEmail = false;

            if (ddlDocumentType.SelectedIndex >= 0)
            {
                // The selected value is the document type ID written into the dropdown by
                // Page_Load.
                DocumentType documentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == Convert.ToInt32(ddlDocumentType.SelectedValue)).First();

                if (documentType != null)
                {
                    eDocumentPrintOptions defaultPrintOption = eDocumentPrintOptions.DontPrintDontPreview;
                    if (!string.IsNullOrEmpty(documentType.ReportName))
                        defaultPrintOption = documentType.PrintPreview || Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS ? eDocumentPrintOptions.Preview : eDocumentPrintOptions.Print;
                    Global.SetSafeDropdownValue(ref ddlPrintOptions, (byte)defaultPrintOption);

                    Global.SetSafeDropdownValue(ref ddlPrintReportName, documentType.ReportName);
                    sendDocumentByEmail = documentType.SendDocumentsByEmail;
                }
            }

            // E-mail stays on only when an SMTP server, a sender address and at least one
            // receiving address for the entity all exist; otherwise the option is hidden and
            // unchecked.
            if (sendDocumentByEmail)
            {
                if (string.IsNullOrEmpty(this.generalConfiguration.EmailSMTPServer) ||
                    string.IsNullOrEmpty(this.generalConfiguration.EmailFromAddress) ||
                    string.IsNullOrEmpty((new BFEntity(CompanyDatabase, generalConfiguration)).GetEntityEmailAddressesForReceivingIssuedDocuments(this.entity)))
                    sendDocumentByEmail = false;
            }

            TRSendDocumentsByEmail.Visible = sendDocumentByEmail;
            cbSendDocumentsByEmail.Checked = sendDocumentByEmail;
        }

        /// <summary>
        /// Handlers are attached on every request, because the page object is new on each postback
        /// while the row controls come back from the session list.
        /// </summary>
        private void SetEvents()
        {
            foreach (DocumentPayment.cDocumentToPay dtp in documentsToPay)
            {
                dtp.txtValueToLiquidate.TextChanged += new EventHandler(txtValueToLiquidate_TextChanged);
                dtp.cbPay.CheckedChanged += new EventHandler(cbPay_CheckedChanged);
            }
        }

        /// <summary>
        /// Normalises the entered amount, then lets the business layer choose which documents it
        /// covers. Blank text becomes "0"; invalid text marks cvValue invalid and returns, leaving
        /// the current selection untouched. Valid text is reformatted to the currency's document
        /// decimals before SelectDocumentsToPay receives it. The list is passed by ref together
        /// with the receipt type's cash accounting flag, and the running total is refreshed
        /// afterwards.
        /// </summary>
        private void UpdateValueToPay()
        {
            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);

            decimal value = 0;

            if (txtValue.Text.Trim().Length == 0)
                txtValue.Text = "0";

            if (!IsValidDecimal(txtValue.Text, true))
            {
                cvValue.IsValid = false;
                return;
            }
            else
            {
                value = ConvertToDecimal(txtValue.Text);
            }

            DorneTia.Currency currentCurrency = GetSelectedCurrency();
            txtValue.Text = Global.GetFormatedValue(value, currentCurrency.DocumentDecimals);

            if (ddlDocumentType.SelectedIndex >= 0)
            {
                DocumentType documentType = (new BFDocumentType(CompanyDatabase)).GetDocumentTypeInfo(Convert.ToInt32(ddlDocumentType.SelectedValue));
                // The warning shows when documents with retention at source could not be chosen,
                // since those cannot be paid partially.
                if (bfDoc.SelectDocumentsToPay(ref documentsToPay, value, currentCurrency, false, documentType.UseCashAccountingScheme) == eSelectDocumentsToPayResult.SomeNotSelectedHaveRetemptionAtSource)
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentSomeDocumentsHaveRetemptionAtSourceCantBePaidPartially"), false);
            }                         

            UpdateValueChecked();
        }

        private DorneTia.Currency GetSelectedCurrency()
        {
            return new BFCurrency(CompanyDatabase).GetCurrencyInfo(Convert.ToInt32(ddlCurrency.SelectedValue));
        }

        /// <summary>
        /// The total turns red with a negative-value style when credits outweigh debits;
        /// AllOptionsOK also refuses a negative total.
        /// </summary>
        private void UpdateValueChecked()
        {
            decimal valueChecked = GetValueFromSelectedDocuments();
            lblValueCheckedValue.Text = Global.GetFormatedValue(valueChecked, GetSelectedCurrency().DocumentDecimals);
            if (valueChecked < 0)
                lblValueCheckedValue.CssClass = "cDocumentPaymentNegativeValue";
            else
                lblValueCheckedValue.CssClass = "cFormNumericLabelInfo";
        }

        /// <summary>
        /// Sums the checked rows whose amount validator is hidden, each converted to the selected
        /// currency at purchase rates for suppliers and sale rates otherwise. Each amount is signed
        /// by GetDocumentSignalForTotal. Example for a customer: an invoice with D for 100 and a
        /// credit note with C for 30 give 100 - 30 = 70. Rows whose sign is empty add nothing.
        /// </summary>
        private decimal GetValueFromSelectedDocuments()
        {
            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);

            decimal value = 0;

            DorneTia.Currency currentCurrency = GetSelectedCurrency();
            foreach (DocumentPayment.cDocumentToPay dtp in documentsToPay.Where(dtp => dtp.cbPay.Checked && !dtp.lblValueToLiquidateValidator.Visible))
            {
                decimal valueToLiquidate = bfCalc.ConvertCurrency(dtp.DocumentCurrency, dtp.ValueToLiquidate, currentCurrency, eCurrencyRoundType.Document, dtp.EntityType == eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                switch (GetDocumentSignalForTotal(selectedEntityType, dtp.DocumentCurrentAccountTransactionType))
                {
                    case "-":
                        value -= valueToLiquidate;
                        break;
                    case "+":
                        value += valueToLiquidate;
                        break;
                }
            }
            
            return value;
        }

        /// <summary>
        /// Part of the entered amount not yet assigned: entered value minus the signed total of
        /// checked rows, both in the selected currency.
        /// </summary>
        private decimal GetRemainingValue()
        {
            return GetValue() - GetValueFromSelectedDocuments();
        }

        /// <summary>
        /// Reads the amount textbox again on each call, so it reflects the text as last
        /// reformatted.
        /// </summary>
        private decimal GetValue()
        {
            return ConvertToDecimal(txtValue.Text);
        }

        /// <summary>
        /// Returns the sign a transaction type has in the payment total. For suppliers D subtracts
        /// and C adds; for every other role D adds and C subtracts. Any other code returns an empty
        /// string, which callers treat as not counted.
        /// </summary>
        private string GetDocumentSignalForTotal(eEntityType entityType, string currentAccountTransactionType)
        {
            if (entityType == eEntityType.Supplier)
            {
                switch (currentAccountTransactionType)
                {
                    case "D":
                        return "-";
                    case "C":
                        return "+";
                }
            }
            else
            {
                switch (currentAccountTransactionType)
                {
                    case "D":
                        return "+";
                    case "C":
                        return "-";
                }
            }

            return "";
        }

        #endregion

        #region Button Events

        protected void txtValue_TextChanged(object sender, EventArgs e)
        {
            UpdateValueToPay();
        }

        /// <summary>
        /// The typed amount belonged to the old currency, so it is reset to zero before the
        /// selection is recalculated.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtValue.Text = "0";
            UpdateValueToPay();
        }

        /// <summary>
        /// When a row is checked while an amount was entered, the row takes at most the unassigned
        /// remainder, converted into the document's currency. Example: 100 entered, 60 already on
        /// checked rows, so 40 remains; a document with 50 open gets 40, while one with 30 open is
        /// selected in full. If nothing remains, the row is unchecked with a warning. With no
        /// amount entered, or when unchecking, the row simply follows its checkbox.
        /// </summary>
        protected void cbPay_CheckedChanged(object sender, EventArgs e)
        {
            DocumentPayment.cDocumentToPay selectedDocumentToPay = documentsToPay.Where(dtp => dtp.cbPay == ((CheckBox)sender)).First();

            if (selectedDocumentToPay.cbPay.Checked && GetValue() > 0)
            {
                decimal remainingValue = GetRemainingValue();
                if (remainingValue > 0)
                {
                    DorneTia.Currency currentCurrency = GetSelectedCurrency();

                    BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
                    decimal remainValueOnDocumentCurrency = bfCalc.ConvertCurrency(currentCurrency, remainingValue, selectedDocumentToPay.DocumentCurrency, eCurrencyRoundType.Document, (selectedDocumentToPay.EntityType == eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale));

                    if (selectedDocumentToPay.DocumentTotalNotLiquidated < remainValueOnDocumentCurrency)
                    {
                        selectedDocumentToPay.Select(true);
                    }
                    else
                    {
                        selectedDocumentToPay.SetValueToLiquidate(remainValueOnDocumentCurrency);
                    }
                }
                else
                {
                    selectedDocumentToPay.Select(false);
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentCouldntSelectDocumentNotEnoughValue"), false);
                }
            }
            else
            {
                selectedDocumentToPay.Select(selectedDocumentToPay.cbPay.Checked);
            }

            UpdateValueChecked();
        }

        /// <summary>
        /// The row is unchecked first, so GetRemainingValue no longer counts this row's old amount.
        /// A typed amount is accepted when it is between 0 and the open balance and, if a total was
        /// entered, within the remainder. Example: 100 entered, 70 on other rows: 25 is accepted,
        /// 40 shows the validator, and a visible validator keeps the row out of the total.
        /// </summary>
        protected void txtValueToLiquidate_TextChanged(object sender, EventArgs e)
        {
            DocumentPayment.cDocumentToPay selectedDocumentToPay = documentsToPay.Where(dtp => dtp.txtValueToLiquidate == ((TextBox)sender)).First();
            selectedDocumentToPay.cbPay.Checked = false;
            DorneTia.Currency currentCurrency = GetSelectedCurrency();

            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
            decimal remainValue = bfCalc.ConvertCurrency(currentCurrency, GetRemainingValue(), selectedDocumentToPay.DocumentCurrency, eCurrencyRoundType.Document, (selectedDocumentToPay.EntityType == eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale));

            decimal auxValueToLiquidate = 0;
            if (ConvertToDecimal(selectedDocumentToPay.txtValueToLiquidate.Text, out auxValueToLiquidate))  
            {
                if (auxValueToLiquidate >= 0 && auxValueToLiquidate <= selectedDocumentToPay.DocumentTotalNotLiquidated && (GetValue() == 0 || auxValueToLiquidate <= remainValue))
                {
                    selectedDocumentToPay.ValueToLiquidate = auxValueToLiquidate;
                    selectedDocumentToPay.lblValueToLiquidateValidator.Visible = false;
                    selectedDocumentToPay.txtValueToLiquidate.Text = Global.GetFormatedValue(selectedDocumentToPay.ValueToLiquidate, selectedDocumentToPay.DocumentCurrency.DocumentDecimals);
                    // An accepted amount of zero leaves the row unchecked.
                    selectedDocumentToPay.cbPay.Checked = (selectedDocumentToPay.ValueToLiquidate > 0);
                }
                else
                    selectedDocumentToPay.lblValueToLiquidateValidator.Visible = true;
            }
            else
                selectedDocumentToPay.lblValueToLiquidateValidator.Visible = true;

            UpdateValueChecked();

        }

        /// <summary>
        /// Defaults go first because UpdateValueToPay reads the newly selected type's cash
        /// accounting flag.
        /// </summary>
        protected void ddlDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDefaultsFromReceiptDocumentType();
            UpdateValueToPay();
        }

        /// <summary>
        /// Rebuilds the header and one page of visible rows, placing each row's own session-held
        /// controls in its cells. Hidden rows, for example documents fully paid in the meantime,
        /// are skipped in both paging and drawing.
        /// </summary>
        private void DrawDocumentsToPay()
        {
            bool lineColor = true;
            TABLEDocumentsToPay.Rows.Clear();

            IEnumerable<DocumentPayment.cDocumentToPay> visibleDocuments = documentsToPay.Where(dtp => dtp.Visible);

            HtmlTableRow rowHeader = new HtmlTableRow();
            rowHeader.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentMark", Resource.GetString("DocumentPaymentListMark"), "center");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentDocumentType", Resource.GetString("DocumentPaymentListDocumentType"), "center");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentDocumentNumber", Resource.GetString("DocumentPaymentListDocumentNumber"), "center");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentDocumentDate", Resource.GetString("DocumentPaymentListDocumentDate"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentDueDate", Resource.GetString("DocumentPaymentListDueDate"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentCurrency", Resource.GetString("DocumentPaymentListCurrency"), "center");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentCurrentAccountTransactionType", Resource.GetString("DocumentPaymentListCurrentAccountTransactionType"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentRemarks", Resource.GetString("DocumentPaymentListRemarks"), "center");
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentDocumentTotal", Resource.GetString("DocumentPaymentDocumentTotal"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentTotalNotLiquidated", Resource.GetString("DocumentPaymentTotalNotLiquidated"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentTotalToLiquidated", Resource.GetString("DocumentPaymentTotalToLiquidated"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(rowHeader, "cDocumentPaymentSignal", "", "center", new Unit(10, UnitType.Pixel));
            TABLEDocumentsToPay.Rows.Add(rowHeader);

            // Integer division yields the page count: 17 rows at 8 per page give 1 + 16/8 = 3, 16
            // rows give 1 + 15/8 = 2, and no rows give 1 + (-1)/8 = 1, since C# truncates toward
            // zero.
            double pageCountTemp = (1 + (((visibleDocuments.Count() - 1) / LinesPerPage)));

            if (pageCountTemp != (int)pageCountTemp)
                pageCountTemp += 1.0;

            PageCount = (int)pageCountTemp;

            // Clamps the page after navigation or after rows were hidden, so Next past the end
            // lands on the last page and Previous before the start on page 1.
            if (CurrentPageNumber > pageCountTemp)
                CurrentPageNumber = PageCount;

            if (CurrentPageNumber < 1)
                CurrentPageNumber = 1;

            // Stored for the next postback, which reads it back in Page_Load.
            ViewState["CurrentPageNumber"] = CurrentPageNumber;

            lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, pageCountTemp);

            btnFirst.Enabled = CurrentPageNumber > 1;
            btnFirst.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnPrev.Enabled = CurrentPageNumber > 1;
            btnPrev.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnNext.Enabled = CurrentPageNumber < pageCountTemp;
            btnNext.CssClass = (CurrentPageNumber < pageCountTemp) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            btnLast.Enabled = CurrentPageNumber < pageCountTemp;
            btnLast.CssClass = (CurrentPageNumber < pageCountTemp) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            // Skips the rows of earlier pages; page 2 at 8 lines shows rows 9 to 16.
            foreach (DocumentPayment.cDocumentToPay dtp in visibleDocuments.Select(dtp => dtp).Skip(LinesPerPage * (CurrentPageNumber - 1)).Take(LinesPerPage))
            {
                // Rows for documents under cash accounting get their own style, and the bool
                // alternates the stripe colour.
                HtmlTableRow rowData = HTMLTools.CreateNewRow(lineColor, true, dtp.IssuedOnEntityCashAccountingSchemePeriod || dtp.DocumentHeader.UseCashAccountingScheme ? "cDocumentPaymentListDocumentsUsingCashAccountingScheme" : "");

                lineColor = !lineColor;

                HTMLTools.AddCell(rowData, "cDocumentPaymentMark", "center", dtp.cbPay);
                HTMLTools.AddCell(rowData, "cDocumentPaymentDocumentType", dtp.DocumentTypeDesignation, "left");
                HTMLTools.AddCell(rowData, "cDocumentPaymentDocumentNumber", bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, dtp.DocumentHeader), "right");
                HTMLTools.AddCell(rowData, "cDocumentPaymentDocumentDate", dtp.DocumentDate.ToShortDateString(), "center");
                HTMLTools.AddCell(rowData, "cDocumentPaymentDueDate", (dtp.DueDate != null) ? ((DateTime)dtp.DueDate).ToShortDateString() : "", "center");
                HTMLTools.AddCell(rowData, "cDocumentPaymentCurrency", dtp.DocumentCurrency.CurrencyCode, "center");
                HTMLTools.AddCell(rowData, "cDocumentPaymentCurrentAccountTransactionType", GetDesignationFromCurrentAccountTransactionType(dtp.CurrentAccountTransactionType), "center");
                HTMLTools.AddCell(rowData, "cDocumentPaymentRemarks", "center", GetRemarksIcon(dtp));
                HTMLTools.AddCell(rowData, "cDocumentPaymentDocumentTotal", Global.GetFormatedValue(dtp.DocumentTotal, dtp.DocumentCurrency.DocumentDecimals), "right");
                HTMLTools.AddCell(rowData, "cDocumentPaymentTotalNotLiquidated", Global.GetFormatedValue(dtp.DocumentTotalNotLiquidated, dtp.DocumentCurrency.DocumentDecimals), "right");
                HTMLTools.AddCell(rowData, "cDocumentPaymentTotalToLiquidated", "right", dtp.txtValueToLiquidate, dtp.lblValueToLiquidateValidator);
                // The last column shows the same sign that GetValueFromSelectedDocuments applies,
                // so the user can see how each row affects the total.
                HTMLTools.AddCell(rowData, "cDocumentPaymentSignal", GetDocumentSignalForTotal(selectedEntityType, dtp.DocumentCurrentAccountTransactionType), "center");

                TABLEDocumentsToPay.Rows.Add(rowData);
            }
        }

        /// <summary>
        /// Maps the C, D, B and N transaction codes to localized labels; any other code shows an
        /// empty cell.
        /// </summary>
        private string GetDesignationFromCurrentAccountTransactionType(string CurrentAccountTransactionType)
        {
            switch (CurrentAccountTransactionType)
            {
                case "C": return Resource.GetString("CurrentAccountTransactionTypeCredit");
                case "D": return Resource.GetString("CurrentAccountTransactionTypeDebit");
                case "B": return Resource.GetString("CurrentAccountTransactionTypeBoth");
                case "N": return Resource.GetString("CurrentAccountTransactionTypeNone");
                default: return "";
            }
        }

        /// <summary>
        /// A document with remarks gets an icon that opens its remarks in a dialog; its ID embeds
        /// the document header ID so every row's button is distinct. Without remarks a non-breaking
        /// space keeps the cell from being empty.
        /// </summary>
        private Control GetRemarksIcon(DocumentPayment.cDocumentToPay documentToPay)
        {
            if (documentToPay.HasRemarks)
            {
                ImageButton ibtn = new ImageButton();
                ibtn.ID = "DocumentToPayRemarks" + documentToPay.DocumentHeaderID.ToString();
                ibtn.ImageUrl = string.Format("{0}DocumentIssueRemarks.png", CurrentSession.Style.ImagesPath);
                ibtn.OnClientClick = Window.GetOpenScript("DocumentPaymentDocumentRemarks", Resource.GetFormatedString("DocumentPaymentDocumentRemarksInfo", documentToPay.DocumentTypeDesignation, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentToPay.DocumentHeader), documentToPay.DocumentDate), string.Format("{0}DocumentPaymentDocumentRemarks.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, documentToPay.DocumentHeaderID), 700, 300, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);

                ibtn.CommandName = "";
                ibtn.CommandArgument = "";
                // Opening the remarks must not be blocked by validation errors on the form, such
                // as an invalid amount.
                ibtn.CausesValidation = false;

                return ibtn;
            }

           return new LiteralControl("&nbsp;");
        }

        #endregion

        #region Paging

        /// <summary>
        /// Previous and Next only move the counter; DrawDocumentsToPay clamps it, and LastPage uses
        /// the PageCount from the draw done in Page_Load.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "FirstPage":
                    CurrentPageNumber = 1;
                    DrawDocumentsToPay();
                    break;

                case "PreviousPage":
                    CurrentPageNumber--;
                    DrawDocumentsToPay();
                    break;

                case "NextPage":
                    CurrentPageNumber++;
                    DrawDocumentsToPay();
                    break;

                case "LastPage":
                    CurrentPageNumber = PageCount;
                    DrawDocumentsToPay();
                    break;
            }
        }

        #endregion

        #region EventTools

        /// <summary>
        /// Applies the state to every row, including hidden ones, then refreshes the total.
        /// </summary>
        private void SetCheckAllDocuments(bool check)
        {
            foreach (DocumentPayment.cDocumentToPay dPayment in documentsToPay)
            {
                dPayment.Select(check);
            }

            UpdateValueChecked();
        }

        void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                case "CheckAll":
                    UpdateValueToPay();
                    break;
                case "UncheckAll":
                    SetCheckAllDocuments(false);
                    break;
                case "PaymentOrder":
                    OpenPaymentOrderWindow();
                    break;
            }                        
        }

        /// <summary>
        /// Validates without the report check (isReceipt false) and stores the selected total and
        /// currency in session for the payment order window. The window opens only when the zone's
        /// payment order type exists, is active and passes hash validation; otherwise a warning
        /// explains why. The window's confirmation later posts back through lbConfirmPaymentOrder.
        /// </summary>
        private void OpenPaymentOrderWindow()
        {
            if (!AllOptionsOK(false))
                return;

            decimal valueFromSelectedDocuments = GetValueFromSelectedDocuments();
            DorneTia.Currency selectedCurrency = GetSelectedCurrency();

            // The session info is written before the document type is validated, so a stored entry
            // does not mean the window was opened.
            Session.Remove("cDocumentPaymentPaymentOrderPrint");

            Session["cDocumentPaymentPaymentOrderPrint"] = new DocumentPaymentPaymentOrderPrint.cDocumentPaymentPaymentOrderPrintInfo()
            {
                ValueFromSelectedDocuments = valueFromSelectedDocuments,
                SelectedCurrency = selectedCurrency
            };

            cPaymentOrderValidationResult validationResult = CheckPaymentOrderDocumentTypeOptions();

            if (validationResult == cPaymentOrderValidationResult.Valid)
                Window.Open("DocumentPaymentPaymentOrderPrint", Resource.GetString("DocumentPaymentPaymentOrderPrintTitle"), string.Format("{0}DocumentPaymentPaymentOrderPrint.aspx{1}", CurrentSession.Path.HTTP.MTransactions, GetPageOperationURLParameters("?")), 530, 180, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
            else if (validationResult == cPaymentOrderValidationResult.NotDefined)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentPaymentErrorPaymentOrderNotDefined"), false);
            else
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentPaymentErrorPaymentOrderNotValid"), false);

        }


        /// <summary>
        /// NotDefined when the zone has no payment order type or that type is missing or inactive;
        /// NotValid when the type exists but ValidateHashOnDocumentType rejects it; Valid
        /// otherwise.
        /// </summary>
        private cPaymentOrderValidationResult CheckPaymentOrderDocumentTypeOptions()
        {
            cPaymentOrderValidationResult result = cPaymentOrderValidationResult.NotValid;

            DocumentType documentTypeDefinition = null;



            if (CurrentSession.TerminalConfiguration.ServiceZone.SupplierPaymentOrderDocumentTypeID != null)
            {
                int paymentOrderDocumentTypeID = (int)CurrentSession.TerminalConfiguration.ServiceZone.SupplierPaymentOrderDocumentTypeID;

                IQueryable<DocumentType> documentTypeQuery = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == paymentOrderDocumentTypeID && dt.IsActive);

                if (documentTypeQuery.Any())
                    documentTypeDefinition = documentTypeQuery.First();
            }

            if (documentTypeDefinition != null)
            {
                BFDocumentType bfDocType = new BFDocumentType(CompanyDatabase);

                if (bfDocType.ValidateHashOnDocumentType(documentTypeDefinition))
                    result = cPaymentOrderValidationResult.Valid;
            }
            else
                result = cPaymentOrderValidationResult.NotDefined;



            return result;
        }


        /// <summary>
        /// Only asks for confirmation, quoting the signed total and currency code; the payment
        /// itself runs when Yes posts back through lbConfirmDocumentPayment.
        /// </summary>
        private void ConfirmForm()
        {
            if (!AllOptionsOK(true))
                return;

            decimal valueFromSelectedDocuments = GetValueFromSelectedDocuments();
            DorneTia.Currency selectedCurrency = GetSelectedCurrency();

            MessageBox.Show(this,
                            "DocumentPaymentAskConfirmation",
                            "",
                            Resource.GetFormatedString("DocumentPaymentConfirmationMessage", Global.GetFormatedValue(valueFromSelectedDocuments, selectedCurrency.DocumentDecimals), selectedCurrency.CurrencyCode),
                            "",
                            MessageBox.eButtons.YesNo,
                            MessageBox.eIcon.Question,
                            false,
                            new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDocumentPayment) });

        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and returns false: no
        /// checked row, negative total, mixed transaction types under Several, mixed retention at
        /// source under Unique, no report while printing or previewing (receipts only), and a
        /// leftover in-progress flag.
        /// </summary>
        private bool AllOptionsOK(bool isReceipt)
        {
            if (!(documentsToPay.Where(dtp => dtp.cbPay.Checked).Any()))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentMustSelectADocument"), false);
                return false;
            }

            if (GetValueFromSelectedDocuments() < 0)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentValueCantBeNegative"), false);
                return false;
            }

            // In a payment of type Several every checked document must share one current account
            // transaction type.
            if (Convert.ToByte(ddlType.SelectedValue) == (byte)eDocumentPaymentType.Several)
            {
                //verify if we have selected different current account transactions
                if (documentsToPay.Where(dtp => dtp.cbPay.Checked).Select(dtp => dtp.CurrentAccountTransactionType).Distinct().Count() > 1)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentCantSelectDifferentCurrentAccountTransactions"), false);
                    return false;
                }
            }

            // Under Unique, every checked document must match the first one in retention
            // percentage, tax type and tax description, with a null description compared as empty
            // text.
            if (Convert.ToByte(ddlType.SelectedValue) == (byte)eDocumentPaymentType.Unique)
            {
                var firstSelectedDocument = documentsToPay.Where(d => d.cbPay.Checked).FirstOrDefault();
                if (firstSelectedDocument != null && documentsToPay.Where(pd => pd.cbPay.Checked && (pd.DocumentHeader.RetemptionAtSourcePercentage != firstSelectedDocument.DocumentHeader.RetemptionAtSourcePercentage ||
                                                                                        pd.DocumentHeader.RetemptionAtSourceTaxType != firstSelectedDocument.DocumentHeader.RetemptionAtSourceTaxType ||
                                                                                        (pd.DocumentHeader.RetemptionAtSourceTaxDescription == null ? "" : pd.DocumentHeader.RetemptionAtSourceTaxDescription) != (firstSelectedDocument.DocumentHeader.RetemptionAtSourceTaxDescription == null ? "" : firstSelectedDocument.DocumentHeader.RetemptionAtSourceTaxDescription))
                                                                ).Any())
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentCantSelectDocumentsWithDifferentRetemptionAtSourcePercentage"), false);
                    return false;
                }
            }

            // Only receipts need a report, and only when the print option is not
            // DontPrintDontPreview; payment orders pick their report in their own window.
            if (isReceipt && string.IsNullOrEmpty(ddlPrintReportName.SelectedValue) && Convert.ToByte(ddlPrintOptions.SelectedValue) != (byte)eDocumentPrintOptions.DontPrintDontPreview)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentNoReportNameSelected"), false);
                return false;
            }

            // A flag still present means an earlier confirmation did not finish, for example when
            // PayDocuments threw, since the catch leaves it set. The flag is cleared and the list
            // refreshed from the database, so the user must review and confirm again.
            if (Session[SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING] != null)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentProcessingPreviousRequest"), false);
                Session.Remove(SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING);
                ReCheckDocumentsInList();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Posted back from the letter window through the ConfirmPrintLetterEntityInfo client
        /// function registered in Page_Load.
        /// </summary>
        protected void lbConfirmPrintLetterEntityInfo_Command(object sender, CommandEventArgs e)
        {
            CloseWindow();
        }

        #region lbConfirmDocumentPayment_Command

        /// <summary>
        /// The in-progress flag is set before any work, so a repeated submit is caught by
        /// AllOptionsOK. Only visible checked rows are sent. PayDocuments fills
        /// pm.ListReceiptOrPaymentOrderDocumentHeaders with the receipts it created.
        /// </summary>
        protected void lbConfirmDocumentPayment_Command(object sender, CommandEventArgs e)
        {
            Session[SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING] = true;

            try
            {
                int receiptDocumentTypeID = Convert.ToInt32(ddlDocumentType.SelectedValue);
                DateTime curTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                
                // The value date is parsed from the textbox; when it equals today's short date,
                // the full working date and time are used instead of midnight.
                DateTime valueDate = Convert.ToDateTime(txtValueDate.Text);
                if (txtValueDate.Text == curTime.ToShortDateString())
                    valueDate = curTime;

                int? paymentTypeID = null;
                // "0" is the blank payment type item, sent as null.
                if (ddlPaymentType.SelectedValue != "0")
                    paymentTypeID = Convert.ToInt32(ddlPaymentType.SelectedValue);

                BFDocument.cPayDocuments pm = new BFDocument.cPayDocuments()
                                    {
                                        CertificationCountry = CurrentSession.CompanyCertificationCountry,
                                        Company = CurrentSession.Company,
                                        Resource = Resource,
                                        ApplicationInfo = CurrentSession.ApplicationInfo,
                                        Path = CurrentSession.Path,
                                        Entity = entity,
                                        EntityType = selectedEntityType,
                                        TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID,
                                        UserAccountID = CurrentSession.UserAccount.ID,
                                        DocumentTypeID = receiptDocumentTypeID,
                                        CurrencyID = Convert.ToInt32(ddlCurrency.SelectedValue),
                                        WarehouseID = CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID,
                                        WorkingDateTime = curTime,
                                        ListDocuments = documentsToPay.Where(dtp => dtp.Visible && dtp.cbPay.Checked).ToList(),
                                        DocumentPaymentType = (eDocumentPaymentType)Convert.ToByte(ddlType.SelectedValue),
                                        InternalType = eDocumentInternalType.Receipt,
                                        Remarks = txtDocumentRemarks.Text,
                                        ExpectedPaymentDate = null,
                                        ValueDate = valueDate,
                                        PayReceipt = true,
                                        EntityCurrentAccountDocumentDescriptionFormat = Resource.GetString("EntityCurrentAccountDocumentDescriptionFormat"),
                                        CompanyDatabaseConnectionString = DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company),
                                        PaymentTypeID = paymentTypeID,
                                        DocumentPrintOptions = (eDocumentPrintOptions)Convert.ToByte(ddlPrintOptions.SelectedValue),
                                        FullPathReportName = PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, CurrentSession.Company.Number, ddlPrintReportName.SelectedValue, false),
                                        ReportName = ddlPrintReportName.SelectedValue,
                                        Page = this,
                                        CanSendDocumentsByEmail = cbSendDocumentsByEmail.Checked
                                    };

                BFDocument.cCreateReceiptOrPaymentOrderInfo result = bfDoc.PayDocuments(ref pm);

                // The flag is cleared whether or not the payment succeeded, but only when
                // PayDocuments returns.
                Session.Remove(SESSION_NAME_DOCUMENT_PAYMENT_IS_PROCESSING);

                // On failure the list is refreshed from the database, since some documents may
                // have changed, and the window stays open.
                if (result.Result != eReceiptOrPaymentOrderCreationResult.AllOk)
                {
                    ReCheckDocumentsInList();
                    MessageBox.Show(this,
                                        "DocumentPaymentDocumentNotPayed",
                                        "",
                                        BFDocument.GetReceiptCreationResult(Resource, result.Result),
                                        "",
                                        MessageBox.eButtons.OK,
                                        MessageBox.eIcon.Error);
                    return;
                }
                else if (pm.ListReceiptOrPaymentOrderDocumentHeaders.Any() && cbPrintLetter.Checked)
                {
                    if (PrintingQueue.Any())
                        Session[SESSION_NAME_DOCUMENT_DOCUMENTS_PRINTING_QUEUE] = PrintingQueue;
                    else
                        Session.Remove(SESSION_NAME_DOCUMENT_DOCUMENTS_PRINTING_QUEUE);

                    Window.Open(
                        "DocumentPaymentPrintLetterEntityInfo",
                        Resource.GetFormatedString("DocumentPaymentPrintLetterEntityInfo", entity.Name),
                        String.Format("{0}DocumentPaymentPrintLetterEntityInfo.aspx?EntityID={1}&receiptDocumentHeaderID={2}",
                            CurrentSession.Path.HTTP.MTransactions,
                            entity.ID,
                            pm.ListReceiptOrPaymentOrderDocumentHeaders.First().ID),
                        450,
                        350);

                    
                }
                else if (Convert.ToByte(ddlPrintOptions.SelectedValue) != (byte)eDocumentPrintOptions.Preview)
                {
                    string message = "";
                    // Several documents paid with type Several produce several receipts, so no single
                    // number is quoted. Otherwise the first receipt is named.
                    if (pm.ListDocuments.Count() > 1)
                    {                        
                        if (Convert.ToByte(ddlType.SelectedValue) == (byte)eDocumentPaymentType.Several)
                            message = Resource.GetString("DocumentPaymentPayedSeveralDocumentsWithSeveralReceipts");
                        else
                            message = Resource.GetFormatedString("DocumentPaymentPayedSeveralDocumentsWithOneReceipt", pm.ListReceiptOrPaymentOrderDocumentHeaders.First().DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, pm.ListReceiptOrPaymentOrderDocumentHeaders.First()), pm.ListReceiptOrPaymentOrderDocumentHeaders.First().DocumentDate.ToShortDateString());
                    }
                    else
                        message = Resource.GetFormatedString("DocumentPaymentPayedOneDocument", pm.ListReceiptOrPaymentOrderDocumentHeaders.First().DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, pm.ListReceiptOrPaymentOrderDocumentHeaders.First()), pm.ListReceiptOrPaymentOrderDocumentHeaders.First().DocumentDate.ToShortDateString());


                    MessageBox.Show(this,
                                        "DocumentPaymentDocumentPayed",
                                        "",
                                        message,
                                        "",
                                        MessageBox.eButtons.OK,
                                        MessageBox.eIcon.Information);

                }

                // Runs after each successful branch, clearing the session list and closing the
                // window.
                CloseWindow();
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged as fatal and the list is refreshed; the in-progress
                // flag stays set, and AllOptionsOK reports and clears it on the next attempt.
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentErrorException"), false);
                ReCheckDocumentsInList();
            }
        }


        /// <summary>
        /// Removing the list from session ends this payment session; LoadDocuments would then fail
        /// on any further request.
        /// </summary>
        private void CloseWindow()
        {
            Session.Remove("DocumentPaymentDocumentsToPay");
            Window.Close();
        }

        /// <summary>
        /// Reloads each document header and, when its liquidated total changed, updates the row.
        /// Fully paid documents are hidden; others get the new open balance. Example: total 100,
        /// liquidated going from 40 to 70 leaves 30 open. The header is replaced, the row's amount
        /// reset to 0, and the table redrawn.
        /// </summary>
        private void ReCheckDocumentsInList()
        {
            foreach (DocumentPayment.cDocumentToPay d in documentsToPay)
            {
                DocumentHeader reCheck = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == d.DocumentHeaderID).SingleOrDefault();
                if ((reCheck != null) && (reCheck.TotalLiquidated != d.DocumentHeader.TotalLiquidated))
                {
                    if (reCheck.TotalLiquidated >= d.DocumentHeader.Total)
                        d.Visible = false;
                    else
                        d.DocumentTotalNotLiquidated = reCheck.Total - reCheck.TotalLiquidated;

                    d.DocumentHeader = reCheck;
                    d.SetValueToLiquidate(0);
                }
            }

            DrawDocumentsToPay();
        }

        #endregion

        /// <summary>
        /// Runs when the payment order window confirms. Expected payment date, print options and
        /// report come from the session info that window completed, and DocumentTypeID is left
        /// null. On success this window stays open and the in-progress flag is not touched.
        /// </summary>
        protected void lbConfirmPaymentOrder_Command(object sender, CommandEventArgs e)
        {
            try
            {
                // The info object is the one OpenPaymentOrderWindow stored; a missing entry leads
                // to the exception handler when its members are read.
                DocumentPaymentPaymentOrderPrint.cDocumentPaymentPaymentOrderPrintInfo info = (DocumentPaymentPaymentOrderPrint.cDocumentPaymentPaymentOrderPrintInfo)Session["cDocumentPaymentPaymentOrderPrint"];

                DateTime curTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                DateTime valueDate = Convert.ToDateTime(txtValueDate.Text);
                if (txtValueDate.Text == curTime.ToShortDateString())
                    valueDate = curTime;

                int? paymentTypeID = null;
                if (ddlPaymentType.SelectedValue != "0")
                    paymentTypeID = Convert.ToInt32(ddlPaymentType.SelectedValue);

                BFDocument.cPayDocuments pm = new BFDocument.cPayDocuments()
                {
                    CertificationCountry = CurrentSession.CompanyCertificationCountry,
                    Company = CurrentSession.Company,
                    Resource = Resource,
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    Path = CurrentSession.Path,
                    Entity = entity,
                    EntityType = selectedEntityType,
                    TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID,
                    UserAccountID = CurrentSession.UserAccount.ID,
                    DocumentTypeID = null,
                    CurrencyID = Convert.ToInt32(ddlCurrency.SelectedValue),
                    WarehouseID = CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID,
                    WorkingDateTime = curTime,                    
                    ListDocuments = documentsToPay.Where(dtp => dtp.Visible && dtp.cbPay.Checked).ToList(),
                    DocumentPaymentType = eDocumentPaymentType.Unique, //for the payment order it doesn't matter
                    InternalType = eDocumentInternalType.PaymentOrder,
                    Remarks = txtDocumentRemarks.Text,
                    ExpectedPaymentDate = info.SelectedPaymentOrderExpectedPaymentDate,
                    ValueDate = valueDate,
                    PayReceipt = false,
                    EntityCurrentAccountDocumentDescriptionFormat = Resource.GetString("EntityCurrentAccountDocumentDescriptionFormat"),
                    CompanyDatabaseConnectionString = DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company),
                    PaymentTypeID = paymentTypeID,
                    DocumentPrintOptions = info.SelectedPaymentOrderPrintOptions,
                    FullPathReportName = PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, CurrentSession.Company.Number, info.SelectedPaymentOrderReportName, false),
                    ReportName = ddlPrintReportName.SelectedValue,
                    Page = this,
                    CanSendDocumentsByEmail = cbSendDocumentsByEmail.Checked
                };

                BFDocument.cCreateReceiptOrPaymentOrderInfo result = bfDoc.PayDocuments(ref pm);

                if (result.Result != eReceiptOrPaymentOrderCreationResult.AllOk)
                {
                    MessageBox.Show(this,
                                        "DocumentPaymentPaymentOrderNotCreated",
                                        "",
                                        BFDocument.GetPaymentOrderCreationResult(Resource, result.Result),
                                        "",
                                        MessageBox.eButtons.OK,
                                        MessageBox.eIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentPaymentPaymentOrderErrorException"), false);
            }
        }

        #endregion       

        /// <summary>
        /// Adds 300 px of fixed form height to the table panel; at the default 8 lines, 300 + 220 =
        /// 520.
        /// </summary>
        public static int GetWindowHeight(DorneTia.VisualInterface VisualInterface)
        {
            return 300 + GetDocumentsToPayPanelHeight(VisualInterface);
        }

        /// <summary>
        /// Reserves two extra rows, such as the header, on top of the visible lines: 8 lines give
        /// (2 + 8) * 22 = 220 px.
        /// </summary>
        public static int GetDocumentsToPayPanelHeight(DorneTia.VisualInterface VisualInterface)
        {
            int lines = DefaultLinesPerPage;
            if (VisualInterface != null)
            {
                lines = VisualInterface.DocumentPaymentVisibleLines;
            }

            return ((2 + lines) * DocumentToPayLineHeight);
        }

        /// <summary>
        /// Tab strip is the panel plus 50 px; at 8 lines, 270 px.
        /// </summary>
        public static int GetTabStripHeight(DorneTia.VisualInterface VisualInterface)
        {
            return 50 + GetDocumentsToPayPanelHeight(VisualInterface);
        }

        /// <summary>
        /// The remarks box matches the table panel so both tabs are the same height.
        /// </summary>
        public static int GetDocumentRemarksHeight(DorneTia.VisualInterface VisualInterface)
        {
            return GetDocumentsToPayPanelHeight(VisualInterface);
        }
    }
}
