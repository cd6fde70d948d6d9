/*
 * Serves an edit window that inserts, edits or clones a settlement record: code, designation,
 * document type, periodicity with an optional day count, two update flags and a base customer
 * document found by type, serial, optional year and number. OnInit loads the record on every
 * request, and BindForm copies it into the controls only on the first load. Each base document
 * field change reruns the validators, which fill BaseDocumentType, BaseDocumentSerial and
 * BaseDocumentYear; CheckBaseDocument then uses them to look the header up. Confirm validates
 * again, copies the controls into the record and submits it, then writes entity assignments from
 * the session's cSettlementEntities or, when cloning without one, copies the source rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.UI.WebControls;
using DorneTia;
using static Web.LogTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Web.ReportTools;

namespace Web.MFiles
{
    public partial class SettlementEdit : WebUIBasePage
    {
        #region Private Fields

        /// <summary>
        /// Holds the record being edited; LoadSettlement replaces it with the stored row when one
        /// is found, and ConfirmForm replaces it with a new object when cloning so the copy is
        /// inserted rather than overwriting the source.
        /// </summary>
        private Settlement settlement = new Settlement();

        /// <summary>
        /// Converts base document numbers between the displayed form and the form used in database
        /// queries.
        /// </summary>
        private BFDocument bfDoc;


        /// <summary>
        /// Set by ValidateDocumentType during the current request; ConfirmForm reads its ID, so
        /// validation has to run before the record is filled.
        /// </summary>
        private DocumentType DocumentType;
        /// <summary>
        /// These three are filled by the base document validators during the current request and
        /// are the search keys CheckBaseDocument uses; BaseDocumentYear stays null while the year
        /// row is hidden, which lets any year match.
        /// </summary>
        private DocumentType BaseDocumentType;
        private DocumentSerial BaseDocumentSerial;
        private Int32? BaseDocumentYear;

        /// <summary>
        /// Periodicity codes used both as the dropdown item values and as Settlement.Periodicity;
        /// only Variable enables the day count.
        /// </summary>
        private const byte SettlementPeriodicityMonthly = 0;
        private const byte SettlementPeriodicityEvery2Months = 1;
        private const byte SettlementPeriodicityEvery3Months = 2;
        private const byte SettlementPeriodicityEvery6Months = 3;
        private const byte SettlementPeriodicityAnual = 4;
        private const byte SettlementPeriodicityVariable = 5;

        #endregion

        #region Public Fields

        /// <summary>
        /// Session key of the cSettlementEntities list that ConfirmForm writes to the database; it
        /// is removed on the page's first load so a list left from an earlier edit is not applied
        /// here.
        /// </summary>
        public static string SESSION_NAME_ENTITIES = "SettlementEntities";

        #endregion

        #region PageEvents

        public override string PageOptionID { get { return "fileSettlement"; } }

        /// <summary>
        /// Handlers are attached and the record is loaded here rather than in Page_Load, so
        /// settlement is set on every request, postbacks included, before any event handler reads
        /// it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonEntities.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            LoadSettlement();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Builds an exclusion suffix from the receipt document types named by the service
            // zones; for zones holding IDs 7, 8 and 7 the distinct loop yields " && ID!=7 &&
            // ID!=8".
            string SQLExpressionAux = "";

            var dbQueryAux = from sz in CompanyDatabase.ServiceZones
                             select new { sz.POSReceiptDocumentTypeID, sz.RetailReceiptDocumentTypeID, sz.SupplierReceiptDocumentTypeID };

            if (dbQueryAux.Any())
            {
                List<Int32> TransactionDocumentTypeIDAux = new List<Int32>();

                foreach (var DocumentTypeAux in dbQueryAux)
                {
                    TransactionDocumentTypeIDAux.Add(DocumentTypeAux.POSReceiptDocumentTypeID);
                    TransactionDocumentTypeIDAux.Add(DocumentTypeAux.RetailReceiptDocumentTypeID);
                    TransactionDocumentTypeIDAux.Add(DocumentTypeAux.SupplierReceiptDocumentTypeID);
                }

                foreach (Int32 TransactionDocumentTypeIDAux2 in TransactionDocumentTypeIDAux.Distinct())
                {
                    SQLExpressionAux = SQLExpressionAux + " && ID!=" + TransactionDocumentTypeIDAux2;
                }
            }

            // The filter is a System.Linq.Dynamic.Core expression string that the validators later
            // apply to DocumentTypes; it keeps customer or supplier types with receipt or standard
            // transactions, then appends the exclusion suffix.
            wucHLDocumentTypeCode.CustomQuery = string.Format("(EntityType=={0} || EntityType=={1}) && (TransactionType=={2} || TransactionType=={3}){4}",
            (byte)eEntityType.Customer, (byte)eEntityType.Supplier, (byte)eTransactionType.Receipt, (byte)eTransactionType.Standard, SQLExpressionAux);

            // The base document type lookup uses the same filter, so both fields offer and accept
            // the same set of types.
            wucHLBaseDocumentType.CustomQuery = wucHLDocumentTypeCode.CustomQuery;

            WebServiceCall.UpdateOnChange(ScriptManager1, txtDocumentTypeCode, lblDocumentTypeDesignation, "GetDocumentTypeDesignationFromCode", cvDocumentTypeCode, true, wucHLDocumentTypeCode.CustomQuery);

            RegisterTextboxHelp(txtDocumentTypeCode, wucHLDocumentTypeCode);
            RegisterTextboxHelp(txtBaseDocumentType, wucHLBaseDocumentType);

            // Buttons, periodicity items and the session list are set up once here; later
            // postbacks skip this block.
            if (!IsPostBack)
            {
                wucButtonEntities.InitButton("Entities", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the confirm button is hidden and the cancel button becomes
                // an exit button.
                if (PageOptionAccess.CanEdit == false)
                {
                    wucButtonConfirm.Visible = false; wucButtonCancel.Text = Resource.GetString("Exit");
                }

                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityMonthly"), SettlementPeriodicityMonthly.ToString()));
                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityEvery2Months"), SettlementPeriodicityEvery2Months.ToString()));
                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityEvery3Months"), SettlementPeriodicityEvery3Months.ToString()));
                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityEvery6Months"), SettlementPeriodicityEvery6Months.ToString()));
                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityAnual"), SettlementPeriodicityAnual.ToString()));
                ddlPeriodicity.Items.Add(new ListItem(Resource.GetString("SettlementPeriodicityVariable"), SettlementPeriodicityVariable.ToString()));

                Session.Remove(SESSION_NAME_ENTITIES);

                // The entity list button is shown only when editing, and the clone-entities option
                // only when cloning.
                wucButtonEntities.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Edit;
                TRCloneEntities.Visible = PageOperation == WebUIBaseDefinitions.ePageOperation.Clone;

                BindForm();
            }

            // Runs on every request so the designation label follows whatever code is in the text
            // box after a postback.
            new BFDocumentType(CompanyDatabase).SetDocumentTypeDesignationFromCode(txtDocumentTypeCode.Text, ref lblDocumentTypeDesignation, wucHLDocumentTypeCode.CustomQuery);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Load existing of a new instance (operation Insert)
        /// </summary>
        private void LoadSettlement()
        {
            // A null PageOperationID means insert; otherwise the stored row is loaded, and if no
            // row has that ID the new default object is kept.
            if (PageOperationID != null)
            {
                var dbQuery = from s in CompanyDatabase.Settlements where s.ID == PageOperationID select s;
                if (dbQuery.Any())
                {
                    settlement = dbQuery.First();
                }
            }
            else
            {
                // Defaults for a new record; Days starts at 0, and the form shows 15 instead once
                // Variable periodicity is chosen.
                settlement.IsActive = true;
                settlement.Days = 0;
                settlement.UpdateDocumentDetailsRemarks = false;
                settlement.UpdateDocumentHeaderPaymentCondition = false;
            }
        }

        private void BindForm()
        {
            // In edit the code is fixed; on insert a defaultCode query value can prefill it, cut
            // to 10 characters, e.g. "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtCode.Text = settlement.Code.ToString();
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    if (txtCode.Text.Length > 10) txtCode.Text = txtCode.Text.Substring(0, 10);
                }
                txtCode.Focus();
            }

            DocumentType documentType = null;
            // First throws if the stored DocumentTypeID has no row; an ID of zero or less skips
            // the lookup and leaves the code field empty.
            if (settlement.DocumentTypeID > 0)
                documentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == settlement.DocumentTypeID).First();

            DocumentHeader baseDocumentHeader = null;
            // When the base header cannot be found this matches nothing and the base document
            // fields stay empty.
            var dbQuery = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == settlement.BaseDocumentHeaderID);
            if (dbQuery.Any()) baseDocumentHeader = dbQuery.First();

            txtDesignation.Text = settlement.Designation;
            cbIsActive.Checked = settlement.IsActive;
            if (documentType != null)
            {
                txtDocumentTypeCode.Text = documentType.Code;
                lblDocumentTypeDesignation.Text = documentType.Designation;
            }
            Global.SetSafeDropdownValue(ref ddlPeriodicity, settlement.Periodicity);
            txtDays.Text = settlement.Days.ToString();
            cbUpdateDocumentDetailsRemarks.Checked = settlement.UpdateDocumentDetailsRemarks;
            cbUpdateDocumentHeaderPaymentCondition.Checked = settlement.UpdateDocumentHeaderPaymentCondition;
            if (baseDocumentHeader != null)
            {
                txtBaseDocumentType.Text = baseDocumentHeader.DocumentType.Code;
                lblBaseDocumentDesignation.Text = baseDocumentHeader.DocumentType.Designation;
                txtBaseDocumentYear.Text = baseDocumentHeader.DocumentYear.ToString();
                // The stored number is shown in the display form for the company's certification
                // country; CheckBaseDocument converts it back before querying.
                txtBaseDocumentNumber.Text = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, baseDocumentHeader);
                // Called with a null sender to refill the serial list for this type without
                // running the document search; the saved serial can only be selected once the list
                // is filled.
                txtBaseDocumentType_TextChanged(null, null);
                Global.SetSafeDropdownValue(ref ddlBaseDocumentSerial, baseDocumentHeader.DocumentSerialID);
                // Unlike CheckBaseDocument, the stored header is shown here without the receipt
                // test.
                ShowBaseDocumentInformation(baseDocumentHeader);
            }

            // Called directly so the days box, spinner and range validator match the bound
            // periodicity.
            ddlPeriodicity_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Check if base document header exists
        /// </summary>
        private DocumentHeader CheckBaseDocument()
        {
            // Returns the matching header, or null when any base field is invalid or nothing
            // matches; SingleOrDefault throws if more than one header matches.
            DocumentHeader baseDocumentHeader = null;

            if (ValidateBaseDocumentFields())
            {
                string baseDocumentNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, BaseDocumentSerial, txtBaseDocumentNumber.Text);
                // Only customer documents are searched; with the year row hidden BaseDocumentYear
                // is null, so a header with the given type, serial and converted number matches in
                // any year.
                baseDocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityType == (byte)eEntityType.Customer && dh.DocumentTypeID == BaseDocumentType.ID && dh.DocumentSerialID == BaseDocumentSerial.ID && (BaseDocumentYear == null || dh.DocumentYear == BaseDocumentYear) && dh.DocumentNumber == baseDocumentNumber).SingleOrDefault();
            }

            // Details are shown only for a found document that is not a receipt. Otherwise the
            // rows are hidden.
            ShowBaseDocumentInformation(baseDocumentHeader != null && baseDocumentHeader.InternalType != (byte)eDocumentInternalType.Receipt ? baseDocumentHeader : null);

            return baseDocumentHeader;
        }


        /// <summary>
        /// Shows or hides the three information rows and resizes the window to fit, taller when the
        /// rows are shown.
        /// </summary>
        private void ShowBaseDocumentInformation(DocumentHeader baseDocumentHeader)
        {
            if (baseDocumentHeader != null)
            {
                lblBaseDocumentEntityNameInfo.Text = baseDocumentHeader.EntityName;
                lblBaseDocumentDateInfo.Text = baseDocumentHeader.DocumentDate.ToShortDateString();
                // The total caption carries the currency code, and the value is formatted with
                // that currency's document decimals.
                lblBaseDocumentTotal.Text = Resource.GetString("SettlementBaseDocumentTotal") + " (" + baseDocumentHeader.Currency.CurrencyCode + ")";
                lblBaseDocumentTotalInfo.Text = Global.GetFormatedValue(baseDocumentHeader.Total, baseDocumentHeader.Currency.DocumentDecimals, true);
                TRBaseDocumentEntityName.Visible = true;
                TRBaseDocumentDate.Visible = true;
                TRBaseDocumentTotal.Visible = true;
                Window.Resize(550, 420);
            }
            else
            {
                TRBaseDocumentEntityName.Visible = false;
                TRBaseDocumentDate.Visible = false;
                TRBaseDocumentTotal.Visible = false;
                Window.Resize(550, 350);
            }

        }

        #endregion


        #region DataValidations


        /// <summary>
        /// Clears the serial and its list before filling, so a type change never keeps a serial
        /// from the previous type; with no valid type the list stays empty.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            BaseDocumentSerial = null;
            ddlBaseDocumentSerial.Items.Clear();

            if (BaseDocumentType == null) return;

            // Only serials active on the current working date are listed.
            new BFDocumentType(CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlBaseDocumentSerial, BaseDocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            // Validates whatever item the refilled list now selects, which also decides whether
            // the year row is shown.
            ValidateBaseDocumentSerial();
        }


        /// <summary>
        /// Event that occurs when base document type code changes
        /// </summary>
        protected void txtBaseDocumentType_TextChanged(object sender, EventArgs e)
        {
            // An invalid type returns focus to the type box and leaves the other base document
            // fields as they were.
            ValidateBaseDocumentType();

            if (BaseDocumentType == null)
            {
                txtBaseDocumentType.Focus();
                return;
            }


            RefreshActiveDocumentSerials();

            // The year check follows the serial refresh because the serial decides whether a year
            // is needed.
            if (!ValidateBaseDocumentYear()) return;
            lblBaseDocumentDesignation.Text = BaseDocumentType.Designation;
            // sender is null only when BindForm calls this method; the search, and the info rows
            // it would reset, are then skipped.
            if (sender != null) CheckBaseDocument();

            // Focus moves to the next visible field.
            if (TRBaseDocumentYear.Visible) txtBaseDocumentYear.Focus(); else txtBaseDocumentNumber.Focus();
        }


        /// <summary>
        /// Event that occurs when base document serial changes
        /// </summary>
        protected void ddlBaseDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each base field change validates its own field and then reruns the full search,
            // which revalidates all four fields and shows the warning message if any is still
            // invalid.
            ValidateBaseDocumentSerial();
            CheckBaseDocument();
        }

        /// <summary>
        /// Event that occurs when start base document year changes
        /// </summary>
        protected void txtBaseDocumentYear_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateBaseDocumentYear()) txtBaseDocumentYear.Focus(); else txtBaseDocumentNumber.Focus();
            CheckBaseDocument();
        }

        /// <summary>
        /// Event that occurs when start base document number changes
        /// </summary>
        protected void txtBaseDocumentNumber_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateBaseDocumentNumber()) txtBaseDocumentNumber.Focus();
            CheckBaseDocument();
        }

        protected void ddlPeriodicity_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Convert.ToByte throws if SelectedValue is not a byte; the list values are the
            // periodicity constants added on first load.
            txtDays.Enabled = Convert.ToByte(ddlPeriodicity.SelectedValue) == SettlementPeriodicityVariable;
            wucNUDDays.Visible = Convert.ToByte(ddlPeriodicity.SelectedValue) == SettlementPeriodicityVariable;
            rvDays.Enabled = Convert.ToByte(ddlPeriodicity.SelectedValue) == SettlementPeriodicityVariable;

            if (Convert.ToByte(ddlPeriodicity.SelectedValue) == SettlementPeriodicityVariable)
            {
                // An empty, zero or unparseable day count becomes 15 under Variable; e.g. "abc"
                // fails TryParse, leaves days at 0 and the box is set to 15.
                int days = 0;
                Int32.TryParse(txtDays.Text, out days);

                if (days == 0)
                {
                    txtDays.Text = "15";
                }

            }
        }

        /// <summary>
        /// This function validates document type code
        /// </summary>
        private bool ValidateDocumentType()
        {
            // Looks the code up under the same dynamic filter as the help list; SingleOrDefault
            // throws if two matching types share the code.
            var dbQuery = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentTypeCode.Text);

            if (!string.IsNullOrEmpty(wucHLDocumentTypeCode.CustomQuery))
            {
                dbQuery = dbQuery.Where(wucHLDocumentTypeCode.CustomQuery);
            }

            DocumentType = dbQuery.SingleOrDefault();

            if (DocumentType != null)
            {
                // Service zone receipt types are rejected here as well, which also covers the case
                // of an empty filter string.
                if (CompanyDatabase.ServiceZones.Where(sz => sz.POSReceiptDocumentTypeID == DocumentType.ID || sz.RetailReceiptDocumentTypeID == DocumentType.ID || sz.SupplierReceiptDocumentTypeID == DocumentType.ID).Any())
                {
                    DocumentType = null;
                }
            }
            // The custom validator mirrors the result so the field is flagged on the form.
            cvDocumentTypeCode.IsValid = (DocumentType != null);

            return (DocumentType != null);
        }


        /// <summary>
        /// This function validates base document type code
        /// </summary>
        private bool ValidateBaseDocumentType()
        {
            // Same lookup as ValidateDocumentType but without the service zone check; the shared
            // filter holds the exclusion suffix whenever a service zone exists.
            var dbQuery = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtBaseDocumentType.Text);

            if (!string.IsNullOrEmpty(wucHLBaseDocumentType.CustomQuery))
            {
                dbQuery = dbQuery.Where(wucHLBaseDocumentType.CustomQuery);
            }

            BaseDocumentType = dbQuery.SingleOrDefault();


            cvBaseDocumentType.IsValid = (BaseDocumentType != null);

            return (BaseDocumentType != null);
        }


        /// <summary>
        /// This function validates base document serial
        /// </summary>
        private bool ValidateBaseDocumentSerial()
        {
            // Resets year visibility and serial first, so an empty selection or a failed parse
            // leaves both cleared.
            TRBaseDocumentYear.Visible = false;
            BaseDocumentSerial = null;

            if (ddlBaseDocumentSerial.SelectedIndex >= 0)
            {
                int BaseDocumentSerialID;
                if (int.TryParse(ddlBaseDocumentSerial.SelectedValue, out BaseDocumentSerialID))
                {
                    // Single throws if the selected ID is not in DocumentSerials.
                    BaseDocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == BaseDocumentSerialID).Single();
                    // A year is required for yearly serials, or when the country uses SAF-T (every
                    // document type is in SAF-T).
                    TRBaseDocumentYear.Visible = (BaseDocumentSerial.Yearly || (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && BaseDocumentType != null));
                }
            }

            return (BaseDocumentSerial != null);
        }


        /// <summary>
        /// This function validates base document year start
        /// </summary>
        private bool ValidateBaseDocumentYear()
        {
            // Only enforced when the year row is shown; e.g. "2x" gives null and fails, while a
            // hidden row passes and leaves BaseDocumentYear unchanged.
            if (TRBaseDocumentYear.Visible)
            {
                BaseDocumentYear = WebUIBaseDefinitions.ConvertToIntNull(txtBaseDocumentYear.Text);
                cvBaseDocumentYear.IsValid = (BaseDocumentYear != null);
                return (BaseDocumentYear != null);
            }
            else
            {
                cvBaseDocumentYear.IsValid = true;
                return true;
            }
        }

        /// <summary>
        /// This function validates base document number start
        /// </summary>
        private bool ValidateBaseDocumentNumber()
        {
            cvBaseDocumentNumber.IsValid = true;
            // Normalises the box in place, so " ft 12 " becomes "FT 12" both on screen and for the
            // search.
            txtBaseDocumentNumber.Text = txtBaseDocumentNumber.Text.Trim().ToUpper();
            if (txtBaseDocumentNumber.Text.Length == 0) cvBaseDocumentNumber.IsValid = false;
            return cvBaseDocumentNumber.IsValid;
        }

        /// <summary>
        /// This function validates all fields
        /// </summary>
        private bool ValidateFields()
        {
            // Only the document type is checked here; the base document fields are checked by
            // ValidateBaseDocumentFields.
            bool valid = true;

            if (!ValidateDocumentType()) valid = false;

            if (!valid) wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return valid;
        }

        /// <summary>
        /// This function validates all base document fields
        /// </summary>
        private bool ValidateBaseDocumentFields()
        {
            // Every validator runs even after a failure so each field's validator shows its state;
            // the order matters because the serial check sets the year row visibility that the
            // year check reads.
            bool valid = true;

            if (!ValidateBaseDocumentType()) valid = false;
            if (!ValidateBaseDocumentSerial()) valid = false;
            if (!ValidateBaseDocumentYear()) valid = false;
            if (!ValidateBaseDocumentNumber()) valid = false;

            if (!valid) wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return valid;
        }


        #endregion

        #region wucButtonClickEvents

        /// <summary>
        /// Commands arrive from both wucButton handlers attached in OnInit.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Entities":
                    // Opens the entity list window for this settlement, passing the designation
                    // URL-encoded and the current page operation parameters.
                    Window.Open("SettlementEntities", String.Format(Resource.GetString("SettlementEntitiesList"), txtDesignation.Text), String.Format("{0}SettlementEntityList.aspx?SettlementDesignation={1}{2}",
                        CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, txtDesignation.Text), GetPageOperationURLParameters("&")), 740, 400);
                    break;

                case "Confirm":
                    if (ConfirmForm())
                    {
                        // The parent list is refreshed and this window closed only after a
                        // successful save; the flag passed tells whether the operation was an
                        // edit.
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                    }
                    break;
            }
        }


        #endregion

        #region Confirm

        private bool ConfirmForm()
        {
            try
            {

                // The short-circuit runs the base document checks only when the document type is
                // valid.
                if (!ValidateFields() || !ValidateBaseDocumentFields()) return false;

                // CheckBaseDocument revalidates the base fields and may throw on duplicate
                // matches, which the catch below reports.
                DocumentHeader baseDocumentHeader = CheckBaseDocument();

                if (baseDocumentHeader == null)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementBaseDocumentNotFound"), false);
                    return false;
                }

                // Receipts are refused as base documents even though the search itself can return
                // them.
                if (baseDocumentHeader.InternalType == (byte)eDocumentInternalType.Receipt)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementBaseDocumentCantBeReceipt"), false);
                    return false;
                }

                // Days is kept only for Variable periodicity and must then be at least 1; every
                // other periodicity stores 0.
                int days = 0;
                if (Convert.ToByte(ddlPeriodicity.SelectedValue) == SettlementPeriodicityVariable)
                {
                    if (!Int32.TryParse(txtDays.Text, out days) || days < 1)
                    {
                        return false;
                    }
                }

                // Cloning writes a new record, so the loaded source stays unchanged.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) settlement = new Settlement();

                settlement.Code = txtCode.Text.ToUpper();
                settlement.Designation = txtDesignation.Text;
                settlement.IsActive = cbIsActive.Checked;
                settlement.DocumentTypeID = DocumentType.ID;
                settlement.Periodicity = Convert.ToByte(ddlPeriodicity.SelectedValue);
                settlement.Days = days;
                settlement.UpdateDocumentDetailsRemarks = cbUpdateDocumentDetailsRemarks.Checked;
                settlement.UpdateDocumentHeaderPaymentCondition = cbUpdateDocumentHeaderPaymentCondition.Checked;
                settlement.BaseDocumentHeaderID = baseDocumentHeader.ID;

                // A record with no positive ID is inserted; a loaded one is already tracked and is
                // updated by SubmitChanges.
                if (settlement.ID <= 0) CompanyDatabase.Settlements.InsertOnSubmit(settlement);

                // The settlement is submitted before any entity row so that settlement.ID, used as
                // SettlementID for new rows, refers to the stored record.
                CompanyDatabase.SubmitChanges();

                // A session list takes precedence over copying the source rows on clone.
                if (Session[SESSION_NAME_ENTITIES] != null)
                {
                    cSettlementEntities sEntities = (cSettlementEntities)Session[SESSION_NAME_ENTITIES];

                    // First pass: entries marked deleted that came from the database lose their
                    // stored row, submitted before any update or insert; deleted entries with no
                    // OriginalID were never stored and are skipped.
                    foreach (cSettlementEntity SEntity in sEntities.List.Values)
                    {
                        if (SEntity.OriginalID > 0 && SEntity.Deleted)
                        {
                            var dbQuery = (from se in CompanyDatabase.SettlementEntities where se.ID == SEntity.OriginalID select se);
                            if (dbQuery.Any())
                                CompanyDatabase.SettlementEntities.DeleteOnSubmit(dbQuery.First());
                        }
                    }

                    CompanyDatabase.SubmitChanges();

                    // Second pass: inserted or updated entries are written one at a time, reusing
                    // the stored row when OriginalID still finds one and otherwise creating a row
                    // under this settlement.
                    foreach (cSettlementEntity SEntity in sEntities.List.Values)
                    {
                        if (SEntity.Status == eObjectStatus.Updated || SEntity.Status == eObjectStatus.Inserted)
                        {
                            SettlementEntity settlementEntity = null;
                            if (SEntity.OriginalID > 0)
                            {
                                var dbQuery = (from se in CompanyDatabase.SettlementEntities where se.ID == SEntity.OriginalID select se);
                                if (dbQuery.Any())
                                    settlementEntity = dbQuery.First();
                            }

                            if (settlementEntity == null)
                            {
                                settlementEntity = new SettlementEntity();
                                settlementEntity.SettlementID = settlement.ID;
                            }

                            settlementEntity.EntityID = SEntity.EntityID;
                            settlementEntity.DateBegin = SEntity.DateBegin;
                            settlementEntity.DateEnd = SEntity.DateEnd;
                            settlementEntity.DateNext = SEntity.DateNext;
                            settlementEntity.EntityAddressID = SEntity.EntityAddressID;
                            settlementEntity.EntityUnloadAddressID = SEntity.EntityUnloadAddressID;

                            if (settlementEntity.ID <= 0) CompanyDatabase.SettlementEntities.InsertOnSubmit(settlementEntity);

                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
                else
                {
                    // Without a session list, cloning copies the entity rows of the source
                    // settlement, whose ID is PageOperationID, to the new settlement only when the
                    // clone option is checked.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone && cbCloneEntities.Checked)
                    {
                        foreach (SettlementEntity settlementEntity in CompanyDatabase.SettlementEntities.Where(se => se.SettlementID == PageOperationID))
                        {
                            CompanyDatabase.SettlementEntities.InsertOnSubmit(new SettlementEntity()
                            {
                                SettlementID = settlement.ID,
                                DateBegin = settlementEntity.DateBegin,
                                DateEnd = settlementEntity.DateEnd,
                                DateNext = settlementEntity.DateNext,
                                EntityID = settlementEntity.EntityID,
                                EntityAddressID = settlementEntity.EntityAddressID,
                                EntityUnloadAddressID = settlementEntity.EntityUnloadAddressID
                            });
                        }
                        CompanyDatabase.SubmitChanges();
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                bool logError = true;
                string ErrorMessage = Resource.GetString("SettlementUpdateError");

                // SQL Server errors 2601 and 2627 report a duplicate key in a unique index or
                // constraint; they are shown as a code already in use and are not logged.
                if (ex is SqlException)
                {
                    int errorNumber = ((SqlException)ex).Number;
                    if (errorNumber == 2601 || errorNumber == 2627)
                    {
                        ErrorMessage = Resource.GetString("SettlementUpdateErrorCodeInUse");
                        logError = false;
                    }
                }

                // Any other failure is logged as a fatal error with the request details.
                if (logError) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
            // Reached only through the catch, so any exception ends in false.
            return false;
        }

        #endregion

        #region cDimensions

        /// <summary>
        /// In-memory copy of one entity assignment held in the session list; ID is its key in that
        /// list, and OriginalID is the database row ID, or 0 for entries not yet stored.
        /// </summary>
        public class cSettlementEntity
        {
            public cSettlementEntity()
            {
            }

            public cSettlementEntity(Int32 ID, Int32 EntityID, Int32 EntityCode, string EntityName, DateTime? DateBegin, DateTime? DateEnd, DateTime? DateNext, Int32? EntityAddressID, Int32? EntityUnloadAddressID, Boolean IsOriginalID, string EntityNameOnList)
            {
                this.ID = ID;
                this.EntityID = EntityID;
                this.EntityCode = EntityCode;
                this.EntityName = EntityName;
                this.EntityAddressID = EntityAddressID;
                this.EntityUnloadAddressID = EntityUnloadAddressID;
                this.EntityNameOnList = EntityNameOnList;
                this.DateBegin = DateBegin;
                this.DateEnd = DateEnd;
                this.DateNext = DateNext;

                // Only entries loaded from the database get an OriginalID; new ones keep 0, which
                // ConfirmForm reads as not yet stored.
                if (IsOriginalID) OriginalID = ID;
            }

            public Int32 OriginalID;
            public Int32 ID;
            public Int32 EntityID;
            public Int32 EntityCode;
            public string EntityName;
            public DateTime? DateBegin;
            public DateTime? DateEnd;
            public DateTime? DateNext;
            public Int32? EntityAddressID;
            public Int32? EntityUnloadAddressID;
            public string EntityNameOnList = "";
            /// <summary>
            /// Drives ConfirmForm: Inserted or Updated entries are written, Deleted ones remove the
            /// stored row.
            /// </summary>
            public eObjectStatus Status;

            public cSettlementEntities Entities;

            public Boolean Deleted
            {
                get
                {
                    return Status == eObjectStatus.Deleted;
                }
            }
        }


        /// <summary>
        /// Keyed list of entity assignments for one settlement, read from session under
        /// SESSION_NAME_ENTITIES by ConfirmForm.
        /// </summary>
        public class cSettlementEntities
        {
            public Dictionary<Int32, cSettlementEntity> List = new Dictionary<Int32, cSettlementEntity>();
            /// <summary>
            /// Highest key added so far; new entries take the next number so they follow every
            /// earlier key.
            /// </summary>
            public Int32 LastID;

            /// <summary>
            /// Adds a new, unsaved entry; e.g. after loading keys 5 and 9, LastID is 9 and this
            /// returns 10 with status Inserted.
            /// </summary>
            public Int32 Add(Int32 EntityID, Int32 EntityCode, string EntityName, DateTime? DateBegin, DateTime? DateEnd, DateTime? DateNext, Int32? EntityAddressID, Int32? EntityUnloadAddressID, string EntityNameOnList)
            {
                LastID++;
                cSettlementEntity newCSettlementEntity = new cSettlementEntity(LastID, EntityID, EntityCode, EntityName, DateBegin, DateEnd, DateNext, EntityAddressID, EntityUnloadAddressID, false, EntityNameOnList);
                newCSettlementEntity.Status = eObjectStatus.Inserted;
                List.Add(LastID, newCSettlementEntity);
                return LastID;
            }

            /// <summary>
            /// Adds an entry loaded from the database, keyed by its row ID with OriginalID set;
            /// Dictionary.Add throws if that key is already present.
            /// </summary>
            public Int32 Add(Int32 ID, Int32 EntityID, Int32 EntityCode, string EntityName, DateTime? DateBegin, DateTime? DateEnd, DateTime? DateNext, Int32? EntityAddressID, Int32? EntityUnloadAddressID, string EntityNameOnList)
            {
                List.Add(ID, new cSettlementEntity(ID, EntityID, EntityCode, EntityName, DateBegin, DateEnd, DateNext, EntityAddressID, EntityUnloadAddressID, true, EntityNameOnList));
                if (ID > LastID) LastID = ID;
                return ID;
            }

            /// <summary>
            /// Returns null when the key is absent.
            /// </summary>
            public cSettlementEntity GetFromID(Int32 ID)
            {
                cSettlementEntity CSettlementEntity;
                List.TryGetValue(ID, out CSettlementEntity);
                return CSettlementEntity;
            }

            /// <summary>
            /// Returns the first non-deleted entry for the entity, in dictionary enumeration order,
            /// or null.
            /// </summary>
            public cSettlementEntity GetFromEntityID(Int32 EntityID)
            {
                IEnumerable<cSettlementEntity> SContacts = List.Values.Where(delegate (cSettlementEntity se) { return se.EntityID == EntityID && !se.Deleted; });
                if (SContacts.Any())
                    return SContacts.First();
                else
                    return null;
            }

            /// <summary>
            /// Marks the entry deleted but keeps it, so ConfirmForm can still remove its stored
            /// row; returns false for an unknown key.
            /// </summary>
            public bool DeleteFromID(Int32 ID)
            {
                cSettlementEntity CSettlementEntity = GetFromID(ID);
                if (CSettlementEntity != null)
                {
                    CSettlementEntity.Status = eObjectStatus.Deleted;
                    return true;
                }
                return false;
            }
        }

        #endregion

    }
}
