/*
 * Finds document headers that match a document type, serial, optional entity, year, warehouse,
 * terminal and number range, then runs an order-resolution step on each of them. OnInit reads the
 * IssueType query value to choose the menu option and closes the window when that option is
 * unavailable. Page_Load turns the issue type into a transaction type, an entity type and filters
 * for the help lists. Confirm runs every validator, builds the query in
 * RefreshDocumentsToResolveOrder, saves the result in Session and asks for confirmation. The Yes
 * answer posts back through lbConfirmDocumentResolveOrder, which reads that Session list and calls
 * BFDocument.ResolveOrder for each header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DorneTia;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    public partial class DocumentsResolveOrder : WebUIBasePage
    {
        /// <summary>
        /// Set in OnInit only for the two order issue types; for the standard issue types it stays
        /// an empty string.
        /// </summary>
        private string pageOptionID = "";
        public override string PageOptionID { get { return pageOptionID; } }

        /// <summary>
        /// Session key under which the found headers wait between the confirmation prompt and the
        /// postback from its Yes button.
        /// </summary>
        private const string SESSION_NAME_DOCUMENTS_TO_RESOLVE = "DocumentsResolveOrdersList";

        /// <summary>
        /// Parsed from the IssueType query value; when the value is missing or not a valid byte,
        /// the enum keeps its default value.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;

        /// <summary>
        /// Set in Page_Load from the issue type and used as exact filters on
        /// DocumentHeaders.EntityType and TransactionType.
        /// </summary>
        private eTransactionType transactionType;
        private eEntityType entityType;

        private BFDocument bfDoc;
        /// <summary>
        /// Set by ValidateEntity: -1 means an empty code box and no entity filter, 0 means the code
        /// "0" and only documents with no entity, and a positive value means that one entity.
        /// </summary>
        private int? EntityID;
        private DocumentType DocumentType;         
        private DocumentSerial DocumentSerial;
        private Warehouse selectedWarehouse;
        private TerminalConfiguration selectedTerminalConfiguration;
        /// <summary>
        /// Stays null when the year row is hidden, which drops the year filter from the query.
        /// </summary>
        private int? selectedYear;
        /// <summary>
        /// Number typed by the user, normalised by GetCorrectDocumentNumberForDatabaseQuery;
        /// supplier types compare it as text and other types convert it to Int64.
        /// </summary>
        private string documentFromNumber;
        private string documentToNumber;

        /// <summary>
        /// Result of the last query; ConfirmForm stores it in Session and the confirm click reloads
        /// it from there.
        /// </summary>
        private List<DocumentHeader> listDocumentsToResolveOrders;
        /// <summary>
        /// HTML list of the found documents, one per line, shown as details in the confirmation
        /// box.
        /// </summary>
        private StringBuilder sbDocumentsToResolveOrders;

        private int TotalDocumentsFound;

        protected override void OnInit(EventArgs e)
        {
            // Clicks on the Confirm user-control button reach ConfirmForm through
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);            
            base.OnInit(e);
            // Convert.ToByte throws on text that is not a number or that lies outside 0-255; the
            // empty catch then leaves DocumentIssueType at its default.
            if (this.Page.Request.QueryString["IssueType"] != null)
                try
                {
                    DocumentIssueType = (eDocumentIssueType)Convert.ToByte(this.Page.Request.QueryString["IssueType"]);
                }
                catch
                {
                }
            // Only the order issue types get a menu option ID here; the permission check below
            // uses whatever value is left.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerOrder:
                    pageOptionID = "utilsOrdersCustomersResolveOrder";
                    break;
                case eDocumentIssueType.SupplierOrder:
                    pageOptionID = "utilsOrdersSuppliersResolveOrder";
                    break;
            }
            // Returning here skips creating bfDoc, so later handlers must not run on a page whose
            // option is unavailable.
            if (!IsMenuOptionAvailable(PageOptionID))
            {
                Window.Close();
                return;
            }
            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            // Each case fixes the transaction and entity type and limits both help lists to that
            // side; CustomerAndSupplier entities and types are allowed on both sides. For example,
            // CustomerOrder gives Order plus Customer and filters document types by Customer or
            // CustomerAndSupplier together with the Order transaction type.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Customer;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (int)eEntityType.Customer, (int)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (int)eEntityType.Customer, (int)eEntityType.CustomerAndSupplier, (int)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.SupplierStandard:
                    transactionType = eTransactionType.Standard;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (int)eEntityType.Supplier, (int)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (int)eEntityType.Supplier, (int)eEntityType.CustomerAndSupplier, (int)eTransactionType.Standard);
                    break;
                case eDocumentIssueType.CustomerOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Customer;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (int)eEntityType.Customer, (int)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (int)eEntityType.Customer, (int)eEntityType.CustomerAndSupplier, (int)eTransactionType.Order);
                    break;
                case eDocumentIssueType.SupplierOrder:
                    transactionType = eTransactionType.Order;
                    entityType = eEntityType.Supplier;
                    wucHLEntityCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (int)eEntityType.Supplier, (int)eEntityType.CustomerAndSupplier);
                    wucHLDocumentType.CustomQuery = string.Format("(EntityType={0} || EntityType={1}) && TransactionType={2}", (int)eEntityType.Supplier, (int)eEntityType.CustomerAndSupplier, (int)eTransactionType.Order);
                    break;
            }
            // Update runs after the CustomQuery strings are set, so the help lists and the
            // entity-name web service call all use the same filter on every request.
            wucHLEntityCode.Update();
            wucHLDocumentType.Update();
            WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityCode, lblEntityName, "GetEntityNameFromCode", cvEntityCode, false, wucHLEntityCode.CustomQuery);
            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);
            RegisterTextboxHelp(txtDocumentTypeCode, wucHLDocumentType);
            // Buttons, dropdown items and labels are set up only on the first load, not on
            // postbacks.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);                
                wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();                                
                // Only active warehouses, sorted by designation; each item's value is the ID as
                // text, which ValidateWarehouse converts back with ConvertToIntNull.
                foreach (Warehouse w in CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation))
                    ddlWarehouse.Items.Add(new System.Web.UI.WebControls.ListItem(w.Designation, w.ID.ToString()));
                foreach (TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Designation))
                    ddlTerminalConfiguration.Items.Add(new System.Web.UI.WebControls.ListItem(tc.Designation, tc.ID.ToString()));
                // Labels default to the text without a serial; the two order issue types switch to
                // the text that includes the serial.
                this.lblDocumentFromNumber.Text = Resource.GetString("UtilsDocumentsResolveOrderDocumentFromNumberWithoutSerial");
                this.lblDocumentToNumber.Text = Resource.GetString("UtilsDocumentsResolveOrderDocumentToNumberWithoutSerial");
                switch (DocumentIssueType)
                {
                    case eDocumentIssueType.CustomerOrder:
                    case eDocumentIssueType.SupplierOrder:
                        this.lblDocumentFromNumber.Text = Resource.GetString("UtilsDocumentsResolveOrderDocumentFromNumber");
                        this.lblDocumentToNumber.Text = Resource.GetString("UtilsDocumentsResolveOrderDocumentToNumber");
                        break;
                }
                BindForm();
            }
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Runs when Yes is chosen in the confirmation box; with no list in Session it returns and
        /// resolves nothing.
        /// </summary>
        protected void lbConfirmDocumentResolveOrder_Click(object sender, EventArgs e)
        {
            if (Session[SESSION_NAME_DOCUMENTS_TO_RESOLVE] != null)
            {
                listDocumentsToResolveOrders = (List<DocumentHeader>)Session[SESSION_NAME_DOCUMENTS_TO_RESOLVE];
                int totalDocuments = listDocumentsToResolveOrders.Count();
            }
            else
            {
                return;
            }

            // The stock-control license flag is read once and passed to every ResolveOrder call.
            bool hasStockControlOption = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            //Executa os NR correspondentes aos documentos encontrados
            foreach (DocumentHeader dh in listDocumentsToResolveOrders)
                bfDoc.ResolveOrder(hasStockControlOption, dh);

            // On OK the message box runs the window's clean-close script.
            MessageBox.Show((WebUIBaseDefinitions)this, "UtilsDocumentsResolveOrderFinished", "", Resource.GetString("UtilsDocumentsResolveOrderFinished"), string.Empty, 
                MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, Window.GetCleanCloseScript(), null, false, cWindow.eRegisterScriptType.ScriptManagerRegisterStartupScript);
        }

        /// <summary>
        /// Year defaults to the year of the current working date; the change handler is called with
        /// null arguments to validate the still-empty type code and fill the serial list.
        /// </summary>
        private void BindForm()
        {
            //Inicializa o ano com o ano do período atual
            txtDocumentYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();
            txtDocumentTypeCode_TextChanged(null, null);
            txtEntityCode.Focus();
        }

        /// <summary>
        /// Clears the serial selection and list, adds only serials active on the current working
        /// date, and only when a document type was found. It then re-runs the serial handler so the
        /// warehouse and terminal rows match the new selection.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();

            if (this.DocumentType != null)
                new BFDocumentType(CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref this.ddlDocumentSerial, this.DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            ddlDocumentSerial_SelectedIndexChanged(null, null);
        }

        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateEntity())
                txtEntityCode.Focus();
        }

        /// <summary>
        /// An unknown code leaves DocumentType null, so the serial list is refilled empty.
        /// </summary>
        protected void txtDocumentTypeCode_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();
            if (DocumentType == null)
                txtDocumentTypeCode.Focus();
            RefreshActiveDocumentSerials();
        }

        /// <summary>
        /// Both rows are hidden first and shown again only when the serial's number format contains
        /// the matching macro. Their visibility decides whether ValidateWarehouse and
        /// ValidateTerminalConfiguration filter anything. Defaults are the warehouse of the current
        /// terminal's service zone and the current terminal.
        /// </summary>
        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRWarehouse.Visible = false;
            TRTerminalConfiguration.Visible = false;
            if (!ValidateDocumentSerial())
                return;
            if (BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
            {
                TRWarehouse.Visible = true;
                Global.SetSafeDropdownValue(ref ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);
            }
            if (BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber))
            {
                TRTerminalConfiguration.Visible = true;
                Global.SetSafeDropdownValue(ref ddlTerminalConfiguration, CurrentSession.TerminalConfiguration.ID);
            }
        }

        /// <summary>
        /// Trace: "" gives -1 and passes; "0" gives 0 and passes; "15" searches Code 15 within the
        /// entity filter and stores that entity's ID, or marks the field invalid. Text that is not
        /// a number leaves TryParse at 0, so it searches for Code 0.
        /// </summary>
        private bool ValidateEntity()
        {
            EntityID = -1;
            if (txtEntityCode.Text.Length > 0)
            {
                EntityID = 0;
                if (txtEntityCode.Text != "0")
                {
                    int EntityCode = 0;
                    int.TryParse(txtEntityCode.Text, out EntityCode);
                    //pesquisa a entidade
                    var vEntity = from ent in CompanyDatabase.Entities
                        where ent.Code == EntityCode
                        select ent;

                    // The filter string is applied as a System.Linq.Dynamic.Core expression,
                    // limiting the match to entities of this page's side.
                    if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                        vEntity = vEntity.Where(wucHLEntityCode.CustomQuery);
                    //caso encontre uma entidade correspondente ao código atribui o seu id à variável EntityID
                    //caso não encontre a entidade apresenta um erro
                    if (vEntity.Any())
                        EntityID = vEntity.First().ID;
                    else
                    {
                        cvEntityCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                        lblEntityName.Text = "";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks up the type by exact code inside the help-list filter; SingleOrDefault throws if
        /// more than one type matches and returns null if none does.
        /// </summary>
        private bool ValidateDocumentType()
        {
            lblDocumentTypeDesignation.Text = "";
            var vdocType = from dt in CompanyDatabase.DocumentTypes
                           where dt.Code == txtDocumentTypeCode.Text
                           select dt;

            if (!string.IsNullOrEmpty(wucHLDocumentType.CustomQuery))
                vdocType = vdocType.Where(wucHLDocumentType.CustomQuery);

            DocumentType = vdocType.SingleOrDefault();
            cvDocumentType.IsValid = (DocumentType != null);
            if (DocumentType != null)
                lblDocumentTypeDesignation.Text = DocumentType.Designation;
            return (DocumentType != null);
        }

        /// <summary>
        /// ValidateDocumentType runs again because DocumentType is a page field and must be set
        /// before the serial is read on this request.
        /// </summary>
        private bool ValidateDocumentSerial()
        {
            DocumentSerial = null;
            if (!ValidateDocumentType())
                return false;
            if (ddlDocumentSerial.SelectedIndex >= 0)
            {
                int DocumentSerialID;
                // Single throws if no serial has the selected ID; a value that is not a number
                // leaves DocumentSerial null and the field invalid.
                if (int.TryParse(ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                    DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();
            }
            cvDocumentSerial.IsValid = (DocumentSerial != null);
            return (DocumentSerial != null);
        }

        /// <summary>
        /// When the year row is visible, the year must convert to an int; an empty or non-numeric
        /// entry marks it invalid.
        /// </summary>
        private bool ValidateYear()
        {
            selectedYear = null;
            cvDocumentYear.IsValid = true;

            if (TRYear.Visible)
            {

                selectedYear = txtDocumentYear.Text.ConvertToIntNull();
                cvDocumentYear.IsValid = selectedYear.HasValue;
                return selectedYear.HasValue;
            }
            else
                return true;
        }

        private bool ValidateWarehouse()
        {
            selectedWarehouse = null;
            cvWarehouse.IsValid = true;

            if (TRWarehouse.Visible)
            {
                // The selected value is converted inside the predicate; a value that converts to
                // null matches no warehouse and marks the field invalid.
                selectedWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == ddlWarehouse.SelectedValue.ConvertToIntNull()).SingleOrDefault();
                cvWarehouse.IsValid = (selectedWarehouse != null);
                return (selectedWarehouse != null);
            }
            else
                return true;
        }

        private bool ValidateTerminalConfiguration()
        {
            selectedTerminalConfiguration = null;
            cvTerminalConfiguration.IsValid = true;

            if (TRTerminalConfiguration.Visible)
            {
                selectedTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == ddlTerminalConfiguration.SelectedValue.ConvertToIntNull()).SingleOrDefault();
                cvTerminalConfiguration.IsValid = (selectedTerminalConfiguration != null);
                return (selectedTerminalConfiguration != null);
            }
            else
                return true;
        }

        /// <summary>
        /// Both number boxes are required, and each empty box is flagged on its own. Types whose
        /// entity type is not Supplier also need both values to pass IsValidInt64, while supplier
        /// numbers may be any text. Upper-cased input is then normalised against the selected
        /// serial for the query.
        /// </summary>
        private bool ValidateDocumentsNumbers()
        {
            if (DocumentType == null)
                return false;

            cvDocumentFromNumber.IsValid = true;
            cvDocumentToNumber.IsValid = true;

            if (txtDocumentFromNumber.Text.Length == 0 || txtDocumentToNumber.Text.Length == 0)
            {
                if (txtDocumentFromNumber.Text.Length == 0)
                    cvDocumentFromNumber.IsValid = false;
                if (txtDocumentToNumber.Text.Length == 0)
                    cvDocumentToNumber.IsValid = false;
                return false;                
            } 
            if (DocumentType.EntityType != (int)eEntityType.Supplier)
            {
                if (!IsValidInt64(txtDocumentFromNumber.Text))
                    cvDocumentFromNumber.IsValid = false;
                if (!IsValidInt64(txtDocumentToNumber.Text))
                    cvDocumentToNumber.IsValid = false;
                if (!cvDocumentFromNumber.IsValid || !cvDocumentToNumber.IsValid)
                    return false;
            }

            documentFromNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, txtDocumentFromNumber.Text.ToUpper());
            documentToNumber = bfDoc.GetCorrectDocumentNumberForDatabaseQuery(CurrentSession.CompanyCertificationCountry, DocumentSerial, txtDocumentToNumber.Text.ToUpper());

            return true;
        }

        /// <summary>
        /// Every validator runs even after one fails, so each invalid field is flagged, and the
        /// warning appears only once. The order matters: the number check needs the DocumentType
        /// and DocumentSerial that the earlier calls set.
        /// </summary>
        private bool ValidateFields()
        {
            bool onlyDocumentFound = true;
            if (!ValidateEntity())
                onlyDocumentFound = false;
            if (!ValidateDocumentType())
                onlyDocumentFound = false;
            if (!ValidateDocumentSerial())
                onlyDocumentFound = false;
            if (!ValidateYear())
                onlyDocumentFound = false;            
            if (!ValidateWarehouse())
                onlyDocumentFound = false;
            if (!ValidateTerminalConfiguration())
                onlyDocumentFound = false;
            if (!ValidateDocumentsNumbers())
                onlyDocumentFound = false; 
            if (!onlyDocumentFound)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            return onlyDocumentFound;
        }

        /// <summary>
        /// Builds the query from the validated fields. Serial, type, entity type and transaction
        /// type must match exactly. With EntityID -1 any entity passes, with 0 only headers whose
        /// EntityID is null pass, and with a positive value only that entity passes.
        /// </summary>
        private void RefreshDocumentsToResolveOrder()
        {
            this.sbDocumentsToResolveOrders = new StringBuilder();

            var vDocumentsToResolveOrders = (from dh in CompanyDatabase.DocumentHeaders
                                             where dh.DocumentSerialID == DocumentSerial.ID
                                                && dh.DocumentTypeID == DocumentType.ID
                                                && dh.EntityType == (byte)entityType
                                                && dh.TransactionType == (byte)transactionType
                                                && (EntityID < 0 ||
                                                    (EntityID == 0 && dh.EntityID == null) ||
                                                    (EntityID > 0 && dh.EntityID == EntityID)
                                                    )
                                                && (selectedYear == null || dh.DocumentYear == selectedYear)
                                             select dh);

            // Warehouse and terminal filters apply only when their rows were visible and a valid
            // item was found.
            if (this.selectedWarehouse != null)
                vDocumentsToResolveOrders = vDocumentsToResolveOrders.Where(dtd => dtd.SourceWarehouseID == selectedWarehouse.ID);

            if (this.selectedTerminalConfiguration != null)
                vDocumentsToResolveOrders = vDocumentsToResolveOrders.Where(dtd => dtd.TerminalConfigurationID == selectedTerminalConfiguration.ID);

            // Supplier numbers are compared as text, so ordering goes character by character: with
            // From "A1" and To "A2", "A10" falls inside the range.
            if (DocumentType.EntityType == (int)eEntityType.Supplier)
            {
                vDocumentsToResolveOrders = vDocumentsToResolveOrders.Where(dtd => dtd.DocumentNumber.CompareTo(documentFromNumber) >= 0
                                                && dtd.DocumentNumber.CompareTo(documentToNumber) <= 0);
            }
            else
            {
                // Other types compare the numeric part as Int64, inclusive at both ends: From 5
                // and To 12 include 10, which a text comparison would leave out.
                Int64 lDocumentFromNumber = Convert.ToInt64(documentFromNumber);
                Int64 lDocumentToNumber = Convert.ToInt64(documentToNumber);
                vDocumentsToResolveOrders = vDocumentsToResolveOrders.Where(dtd => (dtd.DocumentNumberPartNumber >= lDocumentFromNumber
                                                                                    && dtd.DocumentNumberPartNumber <= lDocumentToNumber));
            }

            // ToList runs the query once; the same list is shown for confirmation and stored for
            // resolving.
            this.listDocumentsToResolveOrders = vDocumentsToResolveOrders.ToList();
            // Each line is the resource format filled with type designation, visual document
            // number and date, followed by an HTML line break.
            foreach (DocumentHeader dh in this.listDocumentsToResolveOrders)
                sbDocumentsToResolveOrders.AppendFormat(Resource.GetString("UtilsDocumentsResolveOrderDocumentFormat") + "<br>", dh.DocumentType.Designation, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, dh), dh.DocumentDate);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the "Confirm" command is handled; other commands are ignored.
            if (command == "Confirm")
                ConfirmForm();
        }

        /// <summary>
        /// Validates, queries and counts the documents. The list is stored in Session before the
        /// prompt opens, so the Yes postback can find it. One document gets the singular message,
        /// and more get the formatted plural one. Yes is bound to lbConfirmDocumentResolveOrder,
        /// and a count of zero shows an error instead.
        /// </summary>
        private void ConfirmForm()
        {
            if (!ValidateFields())
                return;

            RefreshDocumentsToResolveOrder();

            TotalDocumentsFound = listDocumentsToResolveOrders.Count();
            if (TotalDocumentsFound > 0)
            {
                this.Session[SESSION_NAME_DOCUMENTS_TO_RESOLVE] = listDocumentsToResolveOrders;

                string confirmResolveOrdersMessage = string.Empty;
                if (TotalDocumentsFound == 1)
                    confirmResolveOrdersMessage = Resource.GetString("UtilsDocumentsResolveOrderConfirmResolveOne");
                else
                    confirmResolveOrdersMessage = Resource.GetFormatedString("UtilsDocumentsResolveOrderConfirmResolveMultiple", TotalDocumentsFound);

                MessageBox.Show((WebUIBaseDefinitions)this, "UtilsDocumentsResolveOrderConfirmation", "", confirmResolveOrdersMessage, sbDocumentsToResolveOrders.ToString(),
                    MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbConfirmDocumentResolveOrder) },false,true);
            }
            else
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("UtilsDocumentsResolveOrderDocumentsNotFound"), false);
        }
    }
}
