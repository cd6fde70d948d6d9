/*
 * Removes a range of issued documents of one document type and serial, in the customer or
 * supplier, standard or order flow chosen by the IssueType query value. A confirm click runs every
 * field validator and checks the user's delete right on the document type. It then queries the
 * matching document headers and keeps them in session, while a yes/no box lists them with warnings
 * about SAFT export or TA communication. Answering yes posts back through a hidden link button
 * that checks for later inventories and may ask a second question. The chosen link removes each
 * stored document, logs failures and reports the outcome in a message that closes the window.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Text;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{

    /// <summary>
    /// Page state lives in plain fields that are rebuilt on every request. OnInit and Page_Load set
    /// the issue type, flow and entity kind, and the validators refill the selected type, serial,
    /// filters and number range before they are read. Only the list of documents to remove survives
    /// between postbacks, through session.
    /// </summary>
    public class DocumentsRemove : Web.WebUIBasePage
    {
        /// <summary>
        /// Stays empty when IssueType is missing, unparsable or not one of the four handled values,
        /// and the read permission check then runs against that empty option.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }


        #region Constant and Enum Definitions

        /// <summary>
        /// Session key for the document headers found by ConfirmForm. It is set only when at least
        /// one header is found, read by the inventory check and the removal, and removed once
        /// removal ends.
        /// </summary>
        private const string SESSION_NAME_DOCUMENTS_TO_DELETE = "DocumentsRemoveList";

        #endregion

        #region Private properties

        /// <summary>
        /// Created in OnInit only after the read check passes; used to normalise typed numbers and
        /// to format document numbers for the confirm list.
        /// </summary>
        private BFDocument bfDoc = null;

        private eDocumentIssueType DocumentIssueType;
        private eTransactionType transactionType;
        private eEntityType entityType;

        /// <summary>
        /// Entity filter set by ValidateEntity: -1 when the code box is empty (any entity), 0 when
        /// the code is "0" (only documents with no entity), otherwise the ID of the found entity.
        /// </summary>
        private int? EntityID = null;
        private DocumentType DocumentType = null;
        private DocumentSerial DocumentSerial = null;

        private Warehouse selectedWarehouse = null;
        private TerminalConfiguration selectedTerminalConfiguration = null;
        private int? selectedYear = null;
        /// <summary>
        /// Lower and upper bounds of the range, uppercased; for non-supplier types they hold
        /// normalised integer text that RefreshDocumentsToDelete converts to long.
        /// </summary>
        private string documentFromNumber = null;
        private string documentToNumber = null;
        /// <summary>
        /// Headers matched by RefreshDocumentsToDelete, or reloaded from session by
        /// ConfirmDocumentRemove.
        /// </summary>
        private List<DocumentHeader> listDocumentsToDelete = null;

        /// <summary>
        /// HTML text of the matches, one formatted line per document ending in &lt;br&gt;, shown as
        /// the detail of the confirm box.
        /// </summary>
        private StringBuilder sbDocumentsToDelete;
        private int TotalDocumentsFound;

        #endregion

        #region Controls

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected UpdatePanel UpdatePanel1;
        protected Label lblEntityCode;
        protected TextBox txtEntityCode;
        protected WebUserControls.wucHelpList wucHLEntityCode;
        protected CustomValidator cvEntityCode;
        protected Label lblEntityName;
        protected Label lblDocumentType;
        protected TextBox txtDocumentTypeCode;
        protected WebUserControls.wucHelpList wucHLDocumentType;
        protected CustomValidator cvDocumentType;
        protected Label lblDocumentTypeDesignation;
        protected Label lblDocumentSerial;
        protected DropDownList ddlDocumentSerial;
        protected CustomValidator cvDocumentSerial;
        protected HtmlTableRow TRYear;
        protected Label lblDocumentYear;
        protected TextBox txtDocumentYear;
        protected CustomValidator cvDocumentYear;
        protected HtmlTableRow TRWarehouse;
        protected Label lblWarehouse;
        protected DropDownList ddlWarehouse;
        protected CustomValidator cvWarehouse;
        protected HtmlTableRow TRTerminalConfiguration;
        protected Label lblTerminalConfiguration;
        protected DropDownList ddlTerminalConfiguration;
        protected CustomValidator cvTerminalConfiguration;
        protected Label lblDocumentFromNumber;
        protected TextBox txtDocumentFromNumber;
        protected CustomValidator cvDocumentFromNumber;
        protected Label lblDocumentToNumber;
        protected TextBox txtDocumentToNumber;
        protected CustomValidator cvDocumentToNumber;
        protected HtmlTableRow TRCancelReason;
        protected Label lblCancelReason;
        protected DropDownList ddlCancelReason;
        protected Label lblRequiredCancelReason;
        protected WebUserControls.wucButton wucButtonConfirm;
        protected WebUserControls.wucButton wucButtonCancel;
        protected LinkButton lbCheckInventoriesAfterDocuments;
        protected LinkButton lbConfirmDocumentRemoveAndUpdateInventories;
        protected LinkButton lbConfirmDocumentRemoveDontUpdateInventories;
        protected WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Form Events

        /// <summary>
        /// The Confirm handler is attached before the base init so the command raised on postback
        /// is caught. An IssueType that Convert.ToByte rejects, such as "abc" or "300", is ignored
        /// and leaves DocumentIssueType at its default value.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            //======================================
            //OPENING PARAMETERS
            //======================================
            if (Page.Request.QueryString["IssueType"] != null)
            {
                try
                {
                    this.DocumentIssueType = (eDocumentIssueType)Convert.ToByte(Page.Request.QueryString["IssueType"]);
                }
                catch { }
            }

            //Define PageID
            switch (this.DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard: pageOptionID = "utilsDocumentsSaleRemove"; break;
                case eDocumentIssueType.SupplierStandard: pageOptionID = "utilsDocumentsPurchaseRemove"; break;
                case eDocumentIssueType.CustomerOrder: pageOptionID = "utilsOrdersCustomersRemove"; break;
                case eDocumentIssueType.SupplierOrder: pageOptionID = "utilsOrdersSuppliersRemove"; break;
            }

            // Without read access the window is closed and init stops, so no BFDocument is created
            // for that request.
            if (!this.IsMenuOptionAvailable(this.PageOptionID, null, eOptionCheck.CanRead))
            {
                Window.Close();
                return;
            }

            this.bfDoc = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
        }

        /// <summary>
        /// The flow switch runs on every request, postbacks included, because transactionType,
        /// entityType and the help list filters are plain fields not kept between requests. Each
        /// filter is a Dynamic LINQ expression text with the enum byte values filled in: entities
        /// of the flow's kind or customer-and-supplier, and for document types also the flow's
        /// transaction type.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            //======================================
            //PAGE SETUP
            //======================================
            switch (this.DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    this.transactionType = eTransactionType.Standard;
                    this.entityType = eEntityType.Customer;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)transactionType);
                    break;

                case eDocumentIssueType.SupplierStandard:
                    this.transactionType = eTransactionType.Standard;
                    this.entityType = eEntityType.Supplier;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)transactionType);
                    break;

                case eDocumentIssueType.CustomerOrder:
                    this.transactionType = eTransactionType.Order;
                    this.entityType = eEntityType.Customer;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Customer, (byte)eEntityType.CustomerAndSupplier, (byte)transactionType);
                    break;

                case eDocumentIssueType.SupplierOrder:
                    this.transactionType = eTransactionType.Order;
                    this.entityType = eEntityType.Supplier;
                    this.wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier);
                    this.wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (byte)eEntityType.Supplier, (byte)eEntityType.CustomerAndSupplier, (byte)transactionType);
                    break;
            }

            // The help lists are refreshed after their filters change, and the entity name lookup
            // reuses the same entity filter so the name label agrees with what the help list
            // offers.
            this.wucHLEntityCode.Update();
            this.wucHLDocumentType.Update();

            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtEntityCode, this.lblEntityName, "GetEntityNameFromCode", this.cvEntityCode, false, this.wucHLEntityCode.CustomQuery);
            this.RegisterTextboxHelp(this.txtEntityCode, this.wucHLEntityCode);
            this.RegisterTextboxHelp(this.txtDocumentTypeCode, this.wucHLDocumentType);

            // Lists, labels and defaults are filled only on first load; later postbacks rely on
            // ASP.NET to keep the items and posted values.
            if (!IsPostBack)
            {
                //Starting wucButtons
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Setting Progress
                HtmlImage img1 = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                // The progress image path comes from the session style's images folder; a template
                // without an AjaxProgress image is left as it is.
                if (img1 != null) img1.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                //Filling Warehouses
                foreach (Warehouse warehouse in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                {
                    this.ddlWarehouse.Items.Add(new ListItem(warehouse.Designation, warehouse.ID.ToString()));
                }

                //Filling TerminalConfigurations
                foreach (TerminalConfiguration terminalConfiguration in CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Designation))
                {
                    this.ddlTerminalConfiguration.Items.Add(new ListItem(terminalConfiguration.Designation, terminalConfiguration.ID.ToString()));
                }

                // Labels default to the wording without serial; only the two order flows switch to
                // the wording with serial.
                this.lblDocumentFromNumber.Text = Resource.GetString("UtilsDocumentsRemoveDocumentFromNumberWithoutSerial");
                this.lblDocumentToNumber.Text = Resource.GetString("UtilsDocumentsRemoveDocumentToNumberWithoutSerial");
                switch (this.DocumentIssueType)
                {
                    case eDocumentIssueType.CustomerOrder:
                    case eDocumentIssueType.SupplierOrder:
                        lblDocumentFromNumber.Text = Resource.GetString("UtilsDocumentsRemoveDocumentFromNumber");
                        lblDocumentToNumber.Text = Resource.GetString("UtilsDocumentsRemoveDocumentToNumber");
                        break;
                }

                //Financial OR Retail cancel reasons
                if (this.DocumentIssueType == eDocumentIssueType.CustomerStandard || this.DocumentIssueType == eDocumentIssueType.CustomerOrder)
                {
                    var listCancelReasons = CompanyDatabase.RequestCancelReasons
                        .Where(cr => cr.IsActive && (cr.Type == (byte)eCancelReasonType.Document || cr.Type == (byte)eCancelReasonType.All))
                        .OrderBy(cr => cr.Description);
                    this.ddlCancelReason.Items.Add(new ListItem("", "0"));//Empty value
                    foreach (RequestCancelReason requestCancelReason in listCancelReasons)
                    {
                        this.ddlCancelReason.Items.Add(new ListItem(requestCancelReason.Description, requestCancelReason.ID.ToString()));
                    }
                }
                this.TRCancelReason.Visible = (ddlCancelReason.Items.Count > 1);

                // BindForm runs last so the year default and the initial serial state are set once
                // the lists exist.
                this.BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Sets the year to the current working date's year. It then runs the document type handler
        /// directly so DocumentType, the serial list and the warehouse and terminal rows start from
        /// the empty type code.
        /// </summary>
        private void BindForm()
        {
            this.txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

            this.txtDocumentTypeCode_TextChanged(null, null);
            this.txtEntityCode.Focus();
        }

        /// <summary>
        /// Clears the serial before refilling so a serial of the previous type can never stay
        /// selected; with no valid type the list stays empty. The serial change handler is then
        /// called directly, since filling the list from code raises no selection event, to reset
        /// the warehouse and terminal rows for the first serial.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            this.DocumentSerial = null;
            this.ddlDocumentSerial.Items.Clear();

            if (this.DocumentType != null)
            {
                BFDocumentType bfDocumentType = new BFDocumentType(this.CompanyDatabase);
                bfDocumentType.FillWithActiveSerials(this.CurrentSession.ApplicationInfo, ref this.ddlDocumentSerial, this.DocumentType.ID, Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company), null);
            }

            this.ddlDocumentSerial_SelectedIndexChanged(null, null);
        }

        #endregion

        #region txt

        /// <summary>
        /// On an unknown code the focus returns to the box; the validator, warning and cleared name
        /// are already set by ValidateEntity.
        /// </summary>
        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            if (!this.ValidateEntity())
            {
                txtEntityCode.Focus();
            }
        }

        /// <summary>
        /// The serial list is rebuilt even when the type is invalid, which empties it and hides the
        /// warehouse and terminal rows.
        /// </summary>
        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            this.ValidateDocumentType(); //refreshes DocumentType
            if (this.DocumentType == null)
            {
                this.txtDocumentTypeCode.Focus();
            }
            this.RefreshActiveDocumentSerials();
        }

        #endregion

        #region dll

        /// <summary>
        /// Both optional rows are hidden first and shown again only when the selected serial's
        /// format holds the matching macro. Without a valid serial they stay hidden, so
        /// ValidateWarehouse and ValidateTerminalConfiguration later add no filter. Each shown list
        /// is preset to the session terminal's service zone warehouse or to the terminal itself.
        /// </summary>
        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRWarehouse.Visible = false;
            this.TRTerminalConfiguration.Visible = false;
            
            if (!this.ValidateDocumentSerial()) { return; }

            if (BFDocumentNumbering.DocumentSerialHasMacro(this.DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
            {
                this.TRWarehouse.Visible = true;
                Global.SetSafeDropdownValue(ref this.ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);
            }

            if (BFDocumentNumbering.DocumentSerialHasMacro(this.DocumentSerial, eTextMacro.SerialFormatTerminalNumber))
            {
                this.TRTerminalConfiguration.Visible = true;
                Global.SetSafeDropdownValue(ref this.ddlTerminalConfiguration, CurrentSession.TerminalConfiguration.ID);
            }
        }

        #endregion

        #region Validate

        /// <summary>
        /// An empty box means any entity and "0" means no entity; neither is looked up. Text that
        /// is not an integer is searched as code 0, since TryParse leaves 0 on failure. The help
        /// list's entity filter is added, so only entities of the flow's kind count. A miss flags
        /// the validator, shows the general warning, clears the name label and returns false.
        /// </summary>
        private bool ValidateEntity()
        {
            this.EntityID = -1;
            if (this.txtEntityCode.Text.Length > 0)
            {
                this.EntityID = 0;
                if (this.txtEntityCode.Text != "0")
                {
                    int EntityCode = 0;
                    int.TryParse(this.txtEntityCode.Text, out EntityCode);
                    var query = CompanyDatabase.Entities.Where(ent => ent.Code == EntityCode);

                    if (!string.IsNullOrEmpty(this.wucHLDocumentType.CustomQuery))
                    {
                        query = query.Where(this.wucHLEntityCode.CustomQuery);
                    }

                    if (query.Any())
                    {
                        this.EntityID = query.First().ID;
                    }
                    else
                    {
                        this.cvEntityCode.IsValid = false;
                        this.wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                        this.lblEntityName.Text = "";
                        return (false);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Matches the typed code exactly and narrows it with the document type filter, so a type
        /// from another flow counts as not found. SingleOrDefault gives null on no match and throws
        /// when more than one type matches. The designation label is cleared first so it never
        /// shows a stale name.
        /// </summary>
        private bool ValidateDocumentType()
        {
            this.lblDocumentTypeDesignation.Text = "";

            var query = this.CompanyDatabase.DocumentTypes.Where(dt => dt.Code == this.txtDocumentTypeCode.Text);

            if (!string.IsNullOrEmpty(this.wucHLDocumentType.CustomQuery))
            {
                query = query.Where(this.wucHLDocumentType.CustomQuery);
            }
            this.DocumentType = query.SingleOrDefault();
            this.cvDocumentType.IsValid = (this.DocumentType != null);

            if (this.DocumentType != null)
            {
                this.lblDocumentTypeDesignation.Text = this.DocumentType.Designation;
            }
            return (this.DocumentType != null);
        }

        /// <summary>
        /// Re-runs the type lookup so the serial is always read against the current type, then
        /// loads the selected serial by ID; Single requires that ID to exist. No selection or a
        /// non-numeric value leaves the serial null and flags the validator.
        /// </summary>
        private bool ValidateDocumentSerial()
        {
            this.DocumentSerial = null;

            if (!this.ValidateDocumentType())
            {
                return (false);
            }
            
            if (this.ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;
                if (int.TryParse(this.ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                {
                    this.DocumentSerial = this.CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
                }
            }

            this.cvDocumentSerial.IsValid = (this.DocumentSerial != null);
            return (this.DocumentSerial != null);
        }

        /// <summary>
        /// When the year row is hidden no year filter applies and selectedYear stays null, so
        /// documents of every year match. A visible row needs text that ConvertToIntNull turns into
        /// a value.
        /// </summary>
        private bool ValidateYear()
        {
            this.selectedYear = null;
            this.cvDocumentYear.IsValid = true;
            if (this.TRYear.Visible)
            {
                this.selectedYear = WebUIBaseDefinitions.ConvertToIntNull(this.txtDocumentYear.Text);
                this.cvDocumentYear.IsValid = this.selectedYear.HasValue;
                return (this.selectedYear.HasValue);
            }

            //Not visible
            return (true);
        }

        /// <summary>
        /// Only a visible row, that is a serial with the warehouse suffix macro, yields a warehouse
        /// filter, and its value must match an existing warehouse ID.
        /// </summary>
        private bool ValidateWarehouse()
        {
            this.selectedWarehouse = null;
            this.cvWarehouse.IsValid = true;
            if (this.TRWarehouse.Visible)
            {
                this.selectedWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == WebUIBaseDefinitions.ConvertToIntNull(this.ddlWarehouse.SelectedValue)).SingleOrDefault();
                this.cvWarehouse.IsValid = (this.selectedWarehouse != null);
                return (this.selectedWarehouse != null);
            }

            //Not visible
            return (true);
        }

        /// <summary>
        /// Only a visible row, that is a serial with the terminal number macro, yields a terminal
        /// filter, and its value must match an existing terminal configuration ID.
        /// </summary>
        private bool ValidateTerminalConfiguration()
        {
            this.selectedTerminalConfiguration = null;
            this.cvTerminalConfiguration.IsValid = true;
            if (this.TRTerminalConfiguration.Visible)
            {
                this.selectedTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == WebUIBaseDefinitions.ConvertToIntNull(this.ddlTerminalConfiguration.SelectedValue)).SingleOrDefault();
                this.cvTerminalConfiguration.IsValid = (this.selectedTerminalConfiguration != null);
                return (this.selectedTerminalConfiguration != null);
            }

            //Not visible
            return (true);
        }

        /// <summary>
        /// Both bounds are required, and both validators are flagged together when both are empty.
        /// For any type whose entity kind is not supplier, each bound must pass IsValidInt64 and is
        /// then normalised by bfDoc for the selected serial; supplier types keep the uppercased
        /// text, because their numbers are compared as strings. DocumentSerial must already be set
        /// by ValidateDocumentSerial.
        /// </summary>
        private bool ValidateDocumentsNumbers()
        {
            // A missing type returns false without flagging the number validators; the type
            // validator already carries that error.
            if (this.DocumentType == null)
            {
                return false;
            }

            this.cvDocumentFromNumber.IsValid = true;
            this.cvDocumentToNumber.IsValid = true;
            if (this.txtDocumentFromNumber.Text.Length == 0 || this.txtDocumentToNumber.Text.Length == 0)
            {
                if (this.txtDocumentFromNumber.Text.Length == 0) { this.cvDocumentFromNumber.IsValid = false; }
                if (this.txtDocumentToNumber.Text.Length == 0) { this.cvDocumentToNumber.IsValid = false; }
                return false;
            }

            if (this.DocumentType.EntityType != (byte)eEntityType.Supplier)
            {
                //Must be integers
                if (!WebUIBaseDefinitions.IsValidInt64(this.txtDocumentFromNumber.Text))
                {
                    this.cvDocumentFromNumber.IsValid = false;
                }

                if (!WebUIBaseDefinitions.IsValidInt64(this.txtDocumentToNumber.Text))
                {
                    this.cvDocumentToNumber.IsValid = false;
                }

                if (this.cvDocumentFromNumber.IsValid == false || this.cvDocumentToNumber.IsValid == false)
                {
                    return false;
                }

                this.documentFromNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, this.DocumentSerial, this.txtDocumentFromNumber.Text.ToUpper());
                this.documentToNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, this.DocumentSerial, this.txtDocumentToNumber.Text.ToUpper());
            }
            else
            {
                this.documentFromNumber = this.txtDocumentFromNumber.Text.ToUpper();
                this.documentToNumber = this.txtDocumentToNumber.Text.ToUpper();
            }

            return true;
        }

        /// <summary>
        /// A reason is required only when the list holds reasons, the empty entry is still
        /// selected, a type is known and the certification rules ask for one. Those rules take the
        /// country, the entity kind, the transaction type, the SAFT code and the retail setting. A
        /// missing required reason shows the required label rather than flagging a validator.
        /// </summary>
        private bool ValidateCancelReason()
        {
            this.lblRequiredCancelReason.Visible = false;
            if (this.ddlCancelReason.Items.Count > 1
                && this.ddlCancelReason.SelectedValue == "0"
                && this.DocumentType != null
                && CertificationTools.RequiresCancelReason(CurrentSession.CompanyCertificationCountry,
                    (eEntityType)this.DocumentType.EntityType,
                    (eTransactionType)this.DocumentType.TransactionType,
                    this.DocumentType.SAFTCode,
                    this.generalConfiguration.RequiresRetailDocumentCancelReason))
            {
                this.lblRequiredCancelReason.Visible = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every validator runs without stopping at the first failure, so all bad fields are
        /// flagged in one pass. The order matters: the type and serial are set before the numbers
        /// are normalised against the serial. The warehouse and terminal checks read the row
        /// visibility set when the serial changed.
        /// </summary>
        private bool ValidateFields()
        {
            bool success = true;
            if (!this.ValidateEntity()) { success = false; }
            if (!this.ValidateDocumentType()) { success = false; }
            if (!this.ValidateDocumentSerial()) { success = false; }
            if (!this.ValidateYear()) { success = false; }
            if (!this.ValidateWarehouse()) { success = false; }
            if (!this.ValidateTerminalConfiguration()) { success = false; }
            if (!this.ValidateDocumentsNumbers()) { success = false; }
            if (!this.ValidateCancelReason()) { success = false; }

            if (!success)
            {
                this.wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }
            return success;
        }

        #endregion

        /// <summary>
        /// Builds one query on the document type, serial, entity kind and transaction type of the
        /// flow. EntityID -1 matches any entity, 0 only documents without one, and a positive value
        /// only that entity; a null year matches every year. Warehouse and terminal filters are
        /// added only when those rows produced a selection.
        /// </summary>
        private void RefreshDocumentsToDelete()
        {
            sbDocumentsToDelete = new StringBuilder();

            var query = CompanyDatabase.DocumentHeaders
                .Where(dh => dh.DocumentSerialID == this.DocumentSerial.ID && dh.DocumentTypeID == this.DocumentType.ID
                && dh.EntityType == (byte)entityType && dh.TransactionType == (byte)transactionType
                && (this.EntityID < 0 || (this.EntityID == 0 && dh.EntityID == null) || (this.EntityID > 0 && dh.EntityID == this.EntityID))
                && (this.selectedYear == null || dh.DocumentYear == this.selectedYear));
            if (this.selectedWarehouse != null)
            {
                query = query.Where(dtd => dtd.SourceWarehouseID == this.selectedWarehouse.ID);
            }
            if (this.selectedTerminalConfiguration != null)
            {
                query = query.Where(dtd => dtd.TerminalConfigurationID == this.selectedTerminalConfiguration.ID);
            }
            // Supplier numbers are compared as text, so a range from "A1" to "A2" also takes
            // "A10", which sorts between them. Other types compare the numeric part of the number,
            // both ends inclusive: a range 5 to 12 takes part numbers 5 through 12.
            if(this.DocumentType.EntityType == (byte)eEntityType.Supplier)
            {
                query = query.Where(dtd => dtd.DocumentNumber.CompareTo(this.documentFromNumber) >= 0 && dtd.DocumentNumber.CompareTo(this.documentToNumber) <= 0);
            }
            else
            {
                long lDocumentFromNumber = Convert.ToInt64(this.documentFromNumber);
                long lDocumentToNumber = Convert.ToInt64(this.documentToNumber);
                query = query.Where(dtd => dtd.DocumentNumberPartNumber >= lDocumentFromNumber && dtd.DocumentNumberPartNumber <= lDocumentToNumber);
            }
            // The query runs once here; the same list is shown in the confirm box and stored in
            // session for removal.
            this.listDocumentsToDelete = query.ToList();

            foreach (DocumentHeader documentHeaderToDelete in this.listDocumentsToDelete)
            {
                // Each line fills the resource format with the type designation, the visual
                // document number and the date, then adds <br>, so the detail shows one document
                // per line.
                this.sbDocumentsToDelete.AppendFormat(this.Resource.GetString("UtilsDocumentsRemoveDocumentFormat") + "<br>",
                    documentHeaderToDelete.DocumentType.Designation,
                    this.bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeaderToDelete),
                    documentHeaderToDelete.DocumentDate);
            }
        }

        #region Buttons

        /// <summary>
        /// Only the Confirm command is handled; other commands do nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm": ConfirmForm(); break;
            }
        }

        /// <summary>
        /// Validation must pass and the user's group must have delete access to the document type
        /// before any documents are searched. With no match an error message is shown and nothing
        /// is stored in session.
        /// </summary>
        private void ConfirmForm()
        {
            if (!this.ValidateFields())
            {
                return;
            }

            //Checking if the user has permission to TransactionType Remove
            BFUser bfUser = new BFUser(this.CompanyDatabase);
            if (!bfUser.HasAccessToDocumentType(CurrentSession.UserAccount.UserGroupID, this.DocumentType.ID, CurrentSession.AccessType, eOptionCheck.CanDelete))
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsRemoveUserWithoutAccess"), false);
                return;
            }

            //Refresh Documents
            this.RefreshDocumentsToDelete();

            this.TotalDocumentsFound = this.listDocumentsToDelete.Count();
            if (this.TotalDocumentsFound > 0)
            {
                //Keep the list in session
                Session[SESSION_NAME_DOCUMENTS_TO_DELETE] = listDocumentsToDelete;

                //Are there any documents that have already been communicated to TA?
                bool AnyDocumentTransmittedToTA = false;

                //Has the SAFT module?
                bool anyDocumentExportedToSAFT = false;
                // The export and TA checks run only for countries with SAFT. The TA check is
                // skipped once any document was exported, because that warning takes precedence in
                // the message choice below. A document counts as communicated when it has a SAFT
                // code and its TA record holds return code 0; the first such document ends the
                // loop.
                if(CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    //Any document already exported to SAFT?
                    anyDocumentExportedToSAFT = this.listDocumentsToDelete.Where(dh => dh.LastExportToSAFT != null).Any();
                    if (!anyDocumentExportedToSAFT)
                    {
                        foreach (DocumentHeader documentHeaderToDelete in this.listDocumentsToDelete)
                        {
                            if (string.IsNullOrEmpty(documentHeaderToDelete.DocumentTypeSAFTCode)) { continue; }

                            DocumentHeaderTAInformation DocumentHeaderTAInformation = CompanyDatabase.DocumentHeaderTAInformations.Where(dhtai => dhtai.DocumentHeaderID == documentHeaderToDelete.ID).SingleOrDefault();
                            if (DocumentHeaderTAInformation != null)
                            {
                                if (DocumentHeaderTAInformation.TADocCodeReturnCode != null && DocumentHeaderTAInformation.TADocCodeReturnCode.Value == 0)
                                {
                                    AnyDocumentTransmittedToTA = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                //Create confirm message
                string Message = "";
                // The wording depends on the count and the warning. For 3 found documents with one
                // exported, the multiple already-exported text is formatted with 3; for a single
                // document with no warning, the plain one-document text is used.
                if (this.TotalDocumentsFound == 1)
                {
                    if (anyDocumentExportedToSAFT)
                    {
                        Message = Resource.GetString("UtilsDocumentsRemoveConfirmRemoveOneAlreadyExportedToSAFT");
                    }
                    else if (AnyDocumentTransmittedToTA)
                    {
                        Message = Resource.GetString("UtilsDocumentsRemoveConfirmRemoveOneAlreadyCommunicatedToTA");
                    }
                    else
                    {
                        Message = Resource.GetString("UtilsDocumentsRemoveConfirmRemoveOne");
                    }
                }
                else
                {
                    if (anyDocumentExportedToSAFT)
                    {
                        Message = Resource.GetFormatedString("UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyExportedToSAFT", this.TotalDocumentsFound);
                    }
                    else if (AnyDocumentTransmittedToTA)
                    {
                        Message = Resource.GetFormatedString("UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyCommunicatedToTA", this.TotalDocumentsFound);
                    }
                    else
                    {
                        Message = Resource.GetFormatedString("UtilsDocumentsRemoveConfirmRemoveMultiple", this.TotalDocumentsFound);
                    }
                }

                //Ask if user really wants to remove
                MessageBox.Show(this, "UtilsDocumentsRemoveConfirmation", "", Message, this.sbDocumentsToDelete.ToString(), MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() {
                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbCheckInventoriesAfterDocuments)
                });
            }
            else
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsRemoveDocumentsNotFound"), false);
            }
        }

        /// <summary>
        /// Returns without action when session holds no list, so a stale or repeated click removes
        /// nothing. Documents with stock transaction type "=" and order documents are skipped. The
        /// first other document with an inventory after its date, for its source or target
        /// warehouse, decides the answer.
        /// </summary>
        protected void lbCheckInventoriesAfterDocuments_Click(object sender, EventArgs e)
        {
            if (Session[SESSION_NAME_DOCUMENTS_TO_DELETE] == null)
            {
                return;
            }
            
            BFInventory bfInventory = new BFInventory(this.CompanyDatabase, this.generalConfiguration);
            //Any inventory after the documents?
            bool anyInventoryAfter = false;
            foreach (DocumentHeader documentHeader in ((List<DocumentHeader>)Session[SESSION_NAME_DOCUMENTS_TO_DELETE]))
            {
                if (documentHeader.StockTransactionType != "=" && documentHeader.TransactionType != (byte)eTransactionType.Order && bfInventory.IsThereAnInventoryAfter(documentHeader.DocumentDate, documentHeader.SourceWarehouseID, documentHeader.TargetWarehouseID))
                {
                    anyInventoryAfter = true;
                    break;
                }
            }

            // With a later inventory the user picks: Yes removes and updates inventories, No
            // removes without updating, and Cancel has no bound action. Otherwise removal runs at
            // once without updating inventories.
            if (anyInventoryAfter)
            {
                MessageBox.Show(this, "AskConfirmationToUpdateInventoriesWhenRemovingDocuments", "", Resource.GetString("DocumentIssueAskConfirmationToUpdateInventoriesWhenRemovingSelectedDocuments"), "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() {
                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbConfirmDocumentRemoveAndUpdateInventories),
                    new MessageBox.cResponseAction(MessageBox.eButton.No, this.lbConfirmDocumentRemoveDontUpdateInventories)
                });
            }
            else
            {
                this.ConfirmDocumentRemove(false);
            }
        }
        #endregion

        #region Inventories

        /// <summary>
        /// Yes answer of the inventory question: remove and update later inventories.
        /// </summary>
        protected void lbConfirmDocumentRemoveAndUpdateInventories_Click(object sender, EventArgs e)
        {
            this.ConfirmDocumentRemove(true);
        }

        /// <summary>
        /// No answer of the inventory question, also used directly when no later inventory exists.
        /// </summary>
        protected void lbConfirmDocumentRemoveDontUpdateInventories_Click(object sender, EventArgs e)
        {
            this.ConfirmDocumentRemove(false);
        }

        #endregion End Inventories

        #region Remove

        /// <summary>
        /// Reloads the list from session and returns if it is gone. The working date, user,
        /// terminal, inventory license and cancel reason are read once and passed to each removal.
        /// The cancel reason is null when nothing is selected or the empty entry "0" is chosen, as
        /// in supplier flows where the list has no items.
        /// </summary>
        private void ConfirmDocumentRemove(bool updateInventoriesAfter)
        {
            int TotalRemovedDocumentHeaders = 0;

            if (Session[SESSION_NAME_DOCUMENTS_TO_DELETE] != null)
            {
                this.listDocumentsToDelete = (List<DocumentHeader>)Session[SESSION_NAME_DOCUMENTS_TO_DELETE];
                this.TotalDocumentsFound = this.listDocumentsToDelete.Count();
            }
            else
            {
                return;
            }

            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company);

            BFDocument.cRemoveDocumentInfo removeDocumentInfo = new BFDocument.cRemoveDocumentInfo();
            removeDocumentInfo.Result = eDocumentRemoveResult.Success;

            bool hasExistencesAndInventoryLicense = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            int? selectedCancelReasonID = null;
            if (this.ddlCancelReason.SelectedIndex >= 0 && Convert.ToInt32(this.ddlCancelReason.SelectedValue) > 0)
            {
                selectedCancelReasonID = Convert.ToInt32(this.ddlCancelReason.SelectedValue);
            }

            // Each document is removed on its own with a fresh BFDocument, so one failure does not
            // stop the rest. Exceptions are logged with the exception details, and other failed
            // results with the type code, number, date and the result's text.
            foreach (DocumentHeader documentHeader in this.listDocumentsToDelete)
            {
                BFDocument bfDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);

                removeDocumentInfo = bfDocument.RemoveDocument(this.CurrentSession.ApplicationInfo, this.CurrentSession.Company, CurrentSession.CompanyCertificationCountry,
                    hasExistencesAndInventoryLicense, this.Resource, documentHeader.ID, currentWorkingDateTime, this.CurrentSession.UserAccount.ID,
                    this.CurrentSession.TerminalConfiguration, updateInventoriesAfter, selectedCancelReasonID, eOperationSource.Utils);

                if (removeDocumentInfo.Success())
                {
                    TotalRemovedDocumentHeaders++;
                }
                else
                {
                    if (removeDocumentInfo.Result == eDocumentRemoveResult.Exception)
                    {
                        this.LogTools.Add(Web.LogTools.eType.Warning, bfDocument.LastException.Message, Global.GetFormatedException(bfDocument.LastException, Request), null);
                    }
                    else
                    {
                        //Grava no log os documentos que não eliminou
                        this.LogTools.Add(Web.LogTools.eType.Warning,
                            this.Resource.GetFormatedString("UtilsDocumentsRemoveCouldntRemove",
                            documentHeader.DocumentType.Code, documentHeader.DocumentNumber, documentHeader.DocumentDate),
                            this.Resource.GetString(BFDocument.GetRemoveDocumentResultResourceID(removeDocumentInfo.Result)), null);
                    }
                }
            }

            // The session list is cleared whatever the outcome, so a repeated confirmation
            // postback cannot run the removal again.
            this.Session.Remove(SESSION_NAME_DOCUMENTS_TO_DELETE);

            //Apresenta a mensagem de resultado
            if (TotalRemovedDocumentHeaders == this.TotalDocumentsFound)
            {
                MessageBox.Show(this, "UtilsDocumentsRemoveFinished", "", Resource.GetString("UtilsDocumentsRemoveFinished"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information,
                    false, this.Window.GetCleanCloseScript(), null, false, cWindow.eRegisterScriptType.ScriptManagerRegisterStartupScript, false);
            }
            else if (TotalRemovedDocumentHeaders > 0)
            {
                MessageBox.Show(this, "UtilsDocumentsRemoveFinishedPartially", "", Resource.GetString("UtilsDocumentsRemoveFinishedPartially"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning,
                    false, this.Window.GetCleanCloseScript(), null, false, cWindow.eRegisterScriptType.ScriptManagerRegisterStartupScript, false);
            }
            else if (TotalRemovedDocumentHeaders == 0)
            {
                // With several documents the general failure text is shown. With one document,
                // removeDocumentInfo still holds that document's result, so its specific reason is
                // shown instead.
                if (this.TotalDocumentsFound > 1)
                {
                    MessageBox.Show(this, "UtilsDocumentsRemoveFinishedUnsuccessfully", "", Resource.GetString("UtilsDocumentsRemoveFinishedUnsuccessfully"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error,
                        false, this.Window.GetCleanCloseScript(), null, false, cWindow.eRegisterScriptType.ScriptManagerRegisterStartupScript, false);
                }
                else
                {
                    MessageBox.Show(this, "UtilsDocumentsRemoveFinishedUnsuccessfully", "", Resource.GetString(BFDocument.GetRemoveDocumentResultResourceID(removeDocumentInfo.Result)), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error,
                        false, this.Window.GetCleanCloseScript(), null, false, cWindow.eRegisterScriptType.ScriptManagerRegisterStartupScript, false);
                }
            }
        }

        #endregion

    }

}
