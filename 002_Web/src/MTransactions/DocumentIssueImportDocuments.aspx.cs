/*
 * Lets the user pick earlier closed documents to import into the document being issued, which it
 * takes from session. The import type dropdown switches between individual, group and period
 * modes: ShowFields shows the criteria rows for the chosen mode and resizes the window, and each
 * text-change handler runs the matching validator to flag its field. The validators also fill
 * per-request fields (entity, type, serial, warehouse, terminal, year) that ConfirmForm then reads
 * to build a query of closed documents, so ValidateFields must run first within the same postback.
 * Matches are wrapped as import records and stored in session, and then a preview window or a
 * group selection window opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFImportExport;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using Global = Web.Global;
using System.Linq.Dynamic.Core;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportDocuments : WebUIBasePage
    {
        #region Variáveis e Constantes

        /// <summary>
        /// Session key under which ConfirmForm stores the documents it found; being public, other
        /// pages can read the same entry by this name.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_IMPORT_DOCUMENTS = "DocumentImportDocuments";

        /// <summary>
        /// Created in OnInit only once the target document has loaded; ConfirmForm uses it to
        /// format each found document's number for display.
        /// </summary>
        private BFDocument bfDoc = null;

        //Parâmetros recebidos pelo formulário
        private DocumentHeader DocumentHeader = null;

        //parâmetros locais
        private int? EntityID = null;
        /// <summary>
        /// Raw bounds of the document type code interval for a period import, copied by
        /// ValidateDocumentType; an empty bound adds no filter in ConfirmForm.
        /// </summary>
        private string DocumentTypeFromCode = null;
        private string DocumentTypeToCode = null;
        /// <summary>
        /// Like the other fields here, these last for one request only, because the page object is
        /// rebuilt on every postback. The validators set them again before ConfirmForm reads them.
        /// </summary>
        private DocumentType DocumentType = null;
        private DocumentSerial DocumentSerial = null;
        /// <summary>
        /// ConfirmForm replaces this with a fresh instance, so this initial value never reaches
        /// session.
        /// </summary>
        private BFImportExport.cImportDocuments ImportDocuments = new BFImportExport.cImportDocuments();
        private Warehouse selectedWarehouse = null;
        private TerminalConfiguration selectedTerminalConfiguration = null;
        /// <summary>
        /// Set only when an individual import uses a yearly serial; it stays null otherwise, which
        /// turns off the year filter in ConfirmForm.
        /// </summary>
        private int? DocumentYear = null;

        #endregion Variáveis e Constantes

        #region OnInit

        protected override void OnInit(EventArgs e)
        {

            // Confirm clicks go to wucButton_OnCommand. Cancel needs no server handler, because
            // Page_Load gives it a client-side close script.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);

            // Without a document in session there is nothing to import into, so the window is
            // closed and the method returns before bfDoc is created.
            if (!LoadDocument())
            {
                Window.Close();
                return;
            }

            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
        }

        #endregion OnInit

        #region Load Document

        /// <summary>
        /// Carregar documento da sessão
        /// </summary>
        private bool LoadDocument()
        {
            // A missing "Document" entry leaves DocumentHeader null, which makes the method return
            // false.
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            return DocumentHeader != null;
        }

        #endregion Load Document

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears the previous postback's message, so a warning reflects only the current
            // request's validation.
            wucMessagePanel1.ClearMessage();

            // Each code box is paired with its lookup control; this runs on every request,
            // postbacks included.
            RegisterTextboxHelp(txtDocumentEntityCode, wucHLDocumentEntityCode);
            RegisterTextboxHelp(txtEntityFromCode, wucHLEntityFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucHLEntityToCode);
            RegisterTextboxHelp(txtDocumentType, WucHLDocumentType);
            RegisterTextboxHelp(txtDocumentTypeFromCode, wucHLDocumentTypeFromCode);
            RegisterTextboxHelp(txtDocumentTypeToCode, wucHLDocumentTypeToCode);

            // Lists and defaults are built only on the first load; on postback the controls keep
            // their items and values from view state.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", String.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", String.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                //SAFT Documents included
                ddlSAFTDocumentsToInclude.Items.Add(new ListItem(Resource.GetString("DocumentTypeSAFTGroup" + ((byte)0).ToString()), ((byte)0).ToString()));
                ddlSAFTDocumentsToInclude.Items.Add(new ListItem(Resource.GetString("DocumentTypeSAFTGroup" + ((byte)1).ToString()), ((byte)1).ToString()));
                ddlSAFTDocumentsToInclude.Items.Add(new ListItem(Resource.GetString("DocumentTypeSAFTGroup" + ((byte)2).ToString()), ((byte)2).ToString()));
                ddlSAFTDocumentsToInclude.Items.Add(new ListItem(Resource.GetString("DocumentTypeSAFTGroup" + ((byte)3).ToString()), ((byte)3).ToString()));
                ddlSAFTDocumentsToInclude.Items.Add(new ListItem(Resource.GetString("DocumentTypeSAFTGroup" + ((byte)4).ToString()), ((byte)4).ToString()));

                //Armazém
                var warehouses = CompanyDatabase.Warehouses.Where(w => w.IsActive).OrderBy(w => w.Designation);
                // Only active warehouses and terminals are offered, ordered by designation. Each
                // item's value is the ID that ValidateWarehouse and ValidateTerminalConfiguration
                // later look up.
                foreach (var itemWarehouse in warehouses)
                    ddlWarehouse.Items.Add(new ListItem(itemWarehouse.Designation, itemWarehouse.ID.ToString()));

                //Terminal
                var terminalConfigurations = CompanyDatabase.TerminalConfigurations.Where(tc => tc.IsActive).OrderBy(tc => tc.Designation);
                foreach (TerminalConfiguration itemTerminalConfiguration in terminalConfigurations)
                    ddlTerminalConfiguration.Items.Add(new ListItem(itemTerminalConfiguration.Designation, itemTerminalConfiguration.ID.ToString()));

                //Importing entity selection parameters
                FillGlobalOrderEntitySelectionOptions();

                // The progress image path comes from the session style; the null check skips the
                // change when no control with that ID is found.
                var div = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (div != null)
                    div.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // FormDefaults runs after ShowFields, so its SAF-T group default and its serial
                // refresh (which resets the year row) are the settings that remain.
                ShowFields();
                FormDefaults();
            }

            // Escape runs the same close script as Cancel, on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region FormDefaults

        /// <summary>
        /// Both dates default to the working date from Global.GetCurrentWorkingDateTime, and the
        /// year defaults to that date's year. In a SAF-T country the SAF-T group defaults to
        /// transport documents; elsewhere it defaults to all.
        /// </summary>
        private void FormDefaults()
        {
            DateTime serverDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            txtDocumentDateFrom.Text = serverDateTime.ToShortDateString();
            txtDocumentDateTo.Text = serverDateTime.ToShortDateString();
            txtDocumentYear.Text = serverDateTime.Year.ToString();
            Global.SetSafeDropdownValue(ref ddlSAFTDocumentsToInclude, CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) ? (int?)eDocumentTypeSAFTGroup.TransportDocument : (int?)eDocumentTypeSAFTGroup.All);
            cbExcludeImported.Checked = true;
            cbExcludeDeleted.Checked = true;
            // The keep-relation option appears only in a SAF-T country, when the target document
            // has a SAF-T type code and both its entity type and transaction type are customer.
            // ConfirmForm ignores this checkbox while its row is hidden.
            TRKeepDetailsRelation.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && !String.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode) && DocumentHeader.EntityType == (byte)eEntityType.Customer && DocumentHeader.TransactionType == (byte)eTransactionType.Customer;

            cbAffectStock.Checked = true;
            cbKeepDetailsRelation.Checked = true;
            Global.SetSafeDropdownValue(ref ddlImportingPromotionsProcedure, generalConfiguration.ImportingPromotionsProcedure);
            Global.SetSafeDropdownValue(ref ddlImportingTaxFeesProcedure, (int)generalConfiguration.ImportingTaxFees);
            // The show-document option is offered only when a descriptive article is configured.
            TRShowDocument.Visible = generalConfiguration.DescriptiveArticleID != null;

            // A null sender marks this as an internal call, so the handler fills the type label,
            // the default numbers and the serial list without moving focus.
            txtDocumentType_TextChanged(null, null);
        }

        #endregion FormDefaults

        /// <summary>
        /// Rebuilds the four order dropdowns from top to bottom so that no criterion can be picked
        /// twice. Each list drops the values chosen in the lists above it and then tries to restore
        /// its own previous choice. For example, if BestPrice is chosen first, the second list
        /// offers Prefered, LastPurchase, FromSource and None, and a third list also loses whatever
        /// the second one kept.
        /// </summary>
        private void FillGlobalOrderEntitySelectionOptions()
        {
            DropDownList[] OrderDDLs = new DropDownList[] { ddlGlobalOrderEntitySelectionOrder1, ddlGlobalOrderEntitySelectionOrder2, ddlGlobalOrderEntitySelectionOrder3, ddlGlobalOrderEntitySelectionOrder4 };
            List<eEntitySelectionOrder> SelectedValues = new List<eEntitySelectionOrder>();

            for (int i = 0; i < OrderDDLs.Length; i++)
            {
                var ddl = OrderDDLs[i];
                // -1 stands for no previous selection, since no list value is negative.
                var lastValue = -1;

                if (ddl.SelectedIndex >= 0)
                    lastValue = Convert.ToByte(ddl.SelectedValue);

                // The old selection is read above, before this clear, because clearing the items
                // discards it.
                ddl.Items.Clear();

                if (!SelectedValues.Contains(eEntitySelectionOrder.Prefered))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionPrefered"), ((byte)eEntitySelectionOrder.Prefered).ToString()));
                if (!SelectedValues.Contains(eEntitySelectionOrder.BestPrice))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionBestPrice"), ((byte)eEntitySelectionOrder.BestPrice).ToString()));
                if (!SelectedValues.Contains(eEntitySelectionOrder.LastPurchase))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionLastPurchase"), ((byte)eEntitySelectionOrder.LastPurchase).ToString()));
                if (!SelectedValues.Contains(eEntitySelectionOrder.FromSource))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionFromSource"), ((byte)eEntitySelectionOrder.FromSource).ToString()));
                if (!SelectedValues.Contains(eEntitySelectionOrder.None))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionNone"), ((byte)eEntitySelectionOrder.None).ToString()));

                Global.SetSafeDropdownValue(ref ddl, lastValue);

                // Records the value the list actually kept after the restore, so every list below
                // excludes it.
                if (ddl.SelectedIndex >= 0)
                    SelectedValues.Add((eEntitySelectionOrder)Convert.ToByte(ddl.Items[ddl.SelectedIndex].Value));
            }
        }

        #endregion Page_Load

        #region Events

        #region ddlImportType_SelectedIndexChanged

        protected void ddlImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowFields();
        }

        #endregion ddlImportType_SelectedIndexChanged

        #region ShowFields

        /// <summary>
        /// Individual mode asks for one number, a year and an entity. Group mode asks for a type, a
        /// serial, a number range, and date and entity ranges. Period mode asks for a type code
        /// range plus date and entity ranges. SAF-T, exclude-imported and exclude-deleted rows
        /// appear only for group and period.
        /// </summary>
        private void ShowFields()
        {
            var width = 0;
            var height = 0;

            //Document Number ou Document Numbers
            TRDocumentNumber.Visible = DocumentImportType() == eDocumentImportType.Individual;

            //Document Year
            TRDocumentYear.Visible = DocumentImportType() == eDocumentImportType.Individual;

            //EntityCode
            TRDocumentEntityCode.Visible = DocumentImportType() == eDocumentImportType.Individual;

            //DocumentType
            TRDocumentType.Visible = (DocumentImportType() == eDocumentImportType.Individual || DocumentImportType() == eDocumentImportType.Group);

            //DocumentTypeInterval (DocumentTypeFromCode and DocumentTypeToCode)
            TRDocumentTypeInterval.Visible = (DocumentImportType() == eDocumentImportType.Period);

            //DocumentSerial (DocumentSerialDesignation)
            TRDocumentSerial.Visible = (DocumentImportType() == eDocumentImportType.Individual || DocumentImportType() == eDocumentImportType.Group);

            //DocumentNumberInterval (DocumentNumberFrom and DocumentNumberTo)
            TRDocumentNumberInterval.Visible = (DocumentImportType() == eDocumentImportType.Group);

            //DocumentDateInterval (DocumentDateFrom and DocumentDateTo)
            TRDocumentDateInterval.Visible = (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period);

            //DocumentEntityCodeInterval (DocumentEntityCodeFrom and DocumentEntityCodeTo)
            TRDocumentEntityCodeInterval.Visible = (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period);

            //DocumentSAFTCodes
            TRSAFTDocumentsToInclude.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period);

            //Exclude Imported
            TRExcludeImported.Visible = (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period);

            //Exclude Deleted
            TRExcludeDeleted.Visible = (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period);

            //Global Order Entities
            TRGlobalOrderEntities.Visible = DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder;


            // A global order target adds the entity selection row and grows the window. For
            // example, an individual import then opens at 670 by 375 and a group or period import
            // at 670 by 440.
            if (DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder)
            {
                height += 20;
                width += 120;
            }

            if (DocumentImportType() == eDocumentImportType.Individual)
            {
                // An individual import always uses the All SAF-T group (its row is hidden). The
                // other modes go back to the country default set in FormDefaults.
                Global.SetSafeDropdownValue(ref ddlSAFTDocumentsToInclude, (int)eDocumentTypeSAFTGroup.All);
                Window.Resize(550 + width, 355 + height);
                txtDocumentEntityCode.Focus();
            }
            else if (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period)
            {
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                    Global.SetSafeDropdownValue(ref ddlSAFTDocumentsToInclude, (int)eDocumentTypeSAFTGroup.TransportDocument);
                else
                    Global.SetSafeDropdownValue(ref ddlSAFTDocumentsToInclude, (int)eDocumentTypeSAFTGroup.All);

                Window.Resize(550 + width, 420 + height);
                txtEntityFromCode.Focus();
            }
        }

        #endregion ShowFields

        #region SetDefaultDocumentNumbers

        /// <summary>
        /// Numeric numbering defaults to the range from 1 to eighteen nines. long.MaxValue has 19
        /// digits, so one fewer always parses as Int64 and still covers every shorter number. Types
        /// whose entity type is Other are numbered by text, so their range runs from the empty
        /// string up to a run of 'Z' letters. ConfirmForm compares that range as text, and the
        /// labels switch to the other resource texts.
        /// </summary>
        private void SetDefaultDocumentNumbers()
        {
            txtDocumentNumberFrom.Text = "1";
            txtDocumentNumberTo.Text = new string('9', long.MaxValue.ToString().Length - 1);
            lblDocumentNumberFrom.Text = Resource.GetString("TransactionDocumentPrintDocumentFromNumberWithoutSerial");
            lblDocumentNumberTo.Text = Resource.GetString("TransactionDocumentPrintDocumentToNumberWithoutSerial");

            if (DocumentType != null && DocumentType.EntityType == (byte)eEntityType.Other)
            {
                txtDocumentNumberFrom.Text = "";
                txtDocumentNumberTo.Text = new string('Z', 30);
                lblDocumentNumberFrom.Text = Resource.GetString("TransactionDocumentPrintDocumentFromNumber");
                lblDocumentNumberTo.Text = Resource.GetString("TransactionDocumentPrintDocumentToNumber");
            }
        }

        #endregion SetDefaultDocumentNumbers

        #region RefreshActiveDocumentSerials

        /// <summary>
        /// The serial list stays empty when no valid type was found. The serial handler is called
        /// afterwards, so the warehouse, terminal and year rows follow the new, possibly empty,
        /// selection.
        /// </summary>
        private void RefreshActiveDocumentSerials()
        {
            DocumentSerial = null;
            ddlDocumentSerial.Items.Clear();

            if (DocumentType != null)
                new BFDocumentType(CompanyDatabase).FillWithActiveSerials(CurrentSession.ApplicationInfo, ref ddlDocumentSerial, DocumentType.ID, Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

            ddlDocumentSerial_SelectedIndexChanged(null, null);
        }

        #endregion RefreshActiveDocumentSerials

        #region txtEntityCode_TextChanged

        /// <summary>
        /// The three entity handlers share one validator that checks the current mode's entity
        /// fields; focus returns to the edited box when validation fails.
        /// </summary>
        protected void txtEntityCode_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateEntityOrEntities())
                txtDocumentEntityCode.Focus();
        }

        #endregion txtEntityCode_TextChanged

        #region txtEntityFromCode_TextChanged

        protected void txtEntityFromCode_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateEntityOrEntities())
                txtEntityFromCode.Focus();
        }

        #endregion txtEntityFromCode_TextChanged

        #region txtEntityToCode_TextChanged

        protected void txtEntityToCode_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateEntityOrEntities())
                txtEntityToCode.Focus();
        }

        #endregion txtEntityToCode_TextChanged

        #region txtDocumentDateFrom_TextChanged

        /// <summary>
        /// Both date handlers run the shared year-or-dates validator, which in individual mode
        /// checks the year instead.
        /// </summary>
        protected void txtDocumentDateFrom_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateDocumentYearOrDates())
                txtDocumentDateFrom.Focus();
        }

        #endregion txtDocumentDateFrom_TextChanged

        #region txtDocumentDateTo_TextChanged

        protected void txtDocumentDateTo_TextChanged(Object sender, EventArgs e)
        {
            if (!ValidateDocumentYearOrDates())
                txtDocumentDateTo.Focus();
        }

        #endregion txtDocumentDateTo_TextChanged

        #region txtDocumentType_TextChanged

        /// <summary>
        /// In period mode ValidateDocumentType looks up no type, so DocumentType stays null for
        /// this request; the label keeps its last text and the serial list ends up empty.
        /// </summary>
        protected void txtDocumentType_TextChanged(object sender, EventArgs e)
        {
            ValidateDocumentType();

            if (DocumentType == null)
            {
                if (sender != null)
                    txtDocumentType.Focus();
            }
            else
                lblDocumentTypeDesignation.Text = DocumentType.Designation;

            SetDefaultDocumentNumbers();
            RefreshActiveDocumentSerials();

            // After the serial refresh, focus goes to the year when the year row is visible and to
            // the number otherwise. A null sender, as in the call from FormDefaults, leaves focus
            // where ShowFields put it.
            if (sender != null)
            {
                if (TRDocumentYear.Visible)
                    txtDocumentYear.Focus();
                else
                    txtDocumentNumber.Focus();
            }
        }

        #endregion txtDocumentType_TextChanged

        #region ddlDocumentSerial_SelectedIndexChanged

        /// <summary>
        /// Both rows are hidden first, so an invalid type or serial leaves them hidden, and
        /// ValidateWarehouse and ValidateTerminalConfiguration then skip their checks. A row is
        /// shown only when the serial format holds the warehouse suffix or terminal number macro.
        /// It defaults to the session terminal's service zone warehouse or to the session terminal
        /// itself.
        /// </summary>
        protected void ddlDocumentSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Warehouse
            TRWarehouse.Visible = false;
            //Terminal in Code
            TRTerminalConfiguration.Visible = false;

            if (!ValidateDocumentSerial()) return;

            //Warehouse
            if (BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
            {
                TRWarehouse.Visible = true;
                Global.SetSafeDropdownValue(ref ddlWarehouse, CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID);
            }
            //Terminal in Code
            if (BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber))
            {
                TRTerminalConfiguration.Visible = true;
                Global.SetSafeDropdownValue(ref ddlTerminalConfiguration, CurrentSession.TerminalConfiguration.ID);
            }
        }

        #endregion ddlDocumentSerial_SelectedIndexChanged

        #region txtDocumentYear_TextChanged

        /// <summary>
        /// A valid year moves focus on to the document number.
        /// </summary>
        protected void txtDocumentYear_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentYearOrDates())
            {
                txtDocumentYear.Focus();
                return;
            }

            txtDocumentNumber.Focus();
        }

        #endregion txtDocumentYear_TextChanged

        #region txtDocumentNumber_TextChanged

        /// <summary>
        /// The three number handlers share one validator, which picks the single number or the
        /// range according to the mode.
        /// </summary>
        protected void txtDocumentNumber_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentNumberOrDocumentNumbers())
            {
                txtDocumentNumber.Focus();
                return;
            }
        }

        #endregion txtDocumentNumber_TextChanged

        #region txtDocumentNumberFrom_TextChanged

        protected void txtDocumentNumberFrom_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentNumberOrDocumentNumbers())
            {
                txtDocumentNumberFrom.Focus();
                return;
            }
        }

        #endregion txtDocumentNumberFrom_TextChanged

        #region txtDocumentNumberTo_TextChanged

        protected void txtDocumentNumberTo_TextChanged(object sender, EventArgs e)
        {
            if (!ValidateDocumentNumberOrDocumentNumbers())
            {
                txtDocumentNumberTo.Focus();
                return;
            }
        }

        #endregion txtDocumentNumberTo_TextChanged

        #region ddlGlobalOrderEntitySelectionOrder_SelectedIndexChanged

        /// <summary>
        /// A change in any of the four order lists rebuilds all four, because a new choice higher
        /// up changes what the lists below may offer.
        /// </summary>
        protected void ddlGlobalOrderEntitySelectionOrder1_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder2_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder3_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder4_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }


        #endregion ddlGlobalOrderEntitySelectionOrder_SelectedIndexChanged

        #endregion Events

        #region Validate Methods

        #region ValidateEntityOrEntities

        /// <summary>
        /// Starts EntityID at -1. In individual mode an empty box keeps -1 and "0" gives 0;
        /// ConfirmForm filters by entity only when EntityID is above zero, so both mean any entity.
        /// In group and period modes only the numeric form of the bounds is checked here, and
        /// ConfirmForm applies them.
        /// </summary>
        private bool ValidateEntityOrEntities()
        {
            EntityID = -1; //inválido
            cvDocumentEntityCode.IsValid = true;

            if (DocumentImportType() == eDocumentImportType.Individual)
            {
                if (txtDocumentEntityCode.Text.Length > 0)
                {
                    EntityID = 0;

                    if (txtDocumentEntityCode.Text != "0")
                    {
                        var entCode = 0;
                        // Text that does not parse leaves entCode at 0, so the lookup searches for
                        // code 0.
                        Int32.TryParse(txtDocumentEntityCode.Text, out entCode);
                        var find = CompanyDatabase.Entities.Where(ent => ent.Code == entCode);

                        // The lookup's custom query is applied as a Dynamic LINQ string, so the
                        // typed code must also satisfy the lookup's own restriction.
                        if (!String.IsNullOrEmpty(wucHLDocumentEntityCode.CustomQuery))
                            find = find.Where(wucHLDocumentEntityCode.CustomQuery);

                        if (find.Any())
                            EntityID = find.First().ID;
                        else
                        {
                            cvDocumentEntityCode.IsValid = false;
                            return false;
                        }
                    }
                }
            }
            else if (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period)
            {
                var outInt = 0;

                if (txtEntityFromCode.Text.Length > 0)
                    if (!Int32.TryParse(txtEntityFromCode.Text, out outInt))
                        cvEntityFromCode.IsValid = false;

                if (txtEntityToCode.Text.Length > 0)
                    if (!Int32.TryParse(txtEntityToCode.Text, out outInt))
                        cvEntityToCode.IsValid = false;

                if (!cvEntityFromCode.IsValid || !cvEntityToCode.IsValid)
                    return false;
            }

            return true;
        }

        #endregion ValidateEntityOrEntities

        #region ValidateDocumentType

        /// <summary>
        /// In individual and group modes, finds the type by exact code, narrowed by the lookup's
        /// custom query and by excluding each ID returned by GetListDocumentTypeIDsAccess. For
        /// example, custom query "X" with returned IDs 3 and 8 becomes "X &amp;&amp; ID&lt;&gt;3
        /// &amp;&amp; ID&lt;&gt;8". SingleOrDefault gives null when nothing matches and throws when
        /// more than one type matches. Period mode only copies the raw bounds and always succeeds.
        /// </summary>
        private bool ValidateDocumentType()
        {
            if (DocumentImportType() == eDocumentImportType.Individual || DocumentImportType() == eDocumentImportType.Group)
            {
                string customQuery = "";

                if (!string.IsNullOrEmpty(WucHLDocumentType.CustomQuery))
                    customQuery = WucHLDocumentType.CustomQuery;

                var userDocumentTypes = new BFDocumentType(CompanyDatabase).GetListDocumentTypeIDsAccess(CurrentSession.UserAccount.UserGroupID, CurrentSession.AccessType, false, null, null, null);
                foreach (var docTypeID in userDocumentTypes)
                {
                    if (!string.IsNullOrEmpty(customQuery)) customQuery += " && ";
                    customQuery += "ID<>" + docTypeID;
                }

                var docTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == txtDocumentType.Text);
                if (!string.IsNullOrEmpty(customQuery))
                    docTypes = docTypes.Where(customQuery);
                DocumentType = docTypes.SingleOrDefault();
                cvDocumentTypeCode.IsValid = DocumentType != null;
                return DocumentType != null;
            }

            if (DocumentImportType() == eDocumentImportType.Period)
            {
                DocumentTypeFromCode = txtDocumentTypeFromCode.Text;
                DocumentTypeToCode = txtDocumentTypeToCode.Text;
            }

            return true;
        }

        #endregion ValidateDocumentType

        #region ValidateDocumentSerial

        /// <summary>
        /// Also rechecks the type, because DocumentType must be set in this request before the
        /// serial can count as valid. Period imports have no serial and always pass.
        /// </summary>
        private bool ValidateDocumentSerial()
        {

            TRDocumentYear.Visible = false;
            DocumentSerial = null;

            if (DocumentImportType() == eDocumentImportType.Individual || DocumentImportType() == eDocumentImportType.Group)
            {
                if (!ValidateDocumentType()) return false;

                //DocumentSerial

                if (this.ddlDocumentSerial.SelectedIndex >= 0)
                {
                    int DocumentSerialID;
                    if (Int32.TryParse(this.ddlDocumentSerial.SelectedValue, out DocumentSerialID))
                    {
                        // Single throws if no serial has the selected ID.
                        this.DocumentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == DocumentSerialID).Single();

                        // The year row appears in individual mode only, when the serial restarts
                        // yearly or, in a SAF-T country, when the type's SAF-T utilization is not
                        // Regular.
                        if (DocumentImportType() == eDocumentImportType.Individual)
                            TRDocumentYear.Visible = DocumentSerial.Yearly ||
                                (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && DocumentType != null && DocumentType.SAFTUtilizationType != (int)eSAFTDocumentUtilizationType.Regular);//SAF-T Support Document Types
                    }
                }

                return DocumentSerial != null;
            }

            //Não existem séries associadas ao importar documentos em intervalo
            return true;
        }

        #endregion ValidateDocumentSerial

        #region ValidateWarehouse

        /// <summary>
        /// Checked only while the warehouse row is visible, as last set by the serial handler.
        /// Otherwise selectedWarehouse stays null and ConfirmForm adds no warehouse filter.
        /// </summary>
        private bool ValidateWarehouse()
        {
            selectedWarehouse = null;
            cvWarehouse.IsValid = true;

            if (TRWarehouse.Visible)
            {
                selectedWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == ddlWarehouse.SelectedValue.ConvertToIntNull()).SingleOrDefault();
                cvWarehouse.IsValid = selectedWarehouse != null;
                return selectedWarehouse != null;
            }

            return true;
        }

        #endregion ValidateWarehouse

        #region ValidateTerminalConfiguration

        /// <summary>
        /// Same pattern as ValidateWarehouse, for the terminal row and
        /// selectedTerminalConfiguration.
        /// </summary>
        private bool ValidateTerminalConfiguration()
        {
            selectedTerminalConfiguration = null;
            cvTerminalConfiguration.IsValid = true;

            if (TRTerminalConfiguration.Visible)
            {
                selectedTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == ddlTerminalConfiguration.SelectedValue.ConvertToIntNull()).SingleOrDefault();
                cvTerminalConfiguration.IsValid = selectedTerminalConfiguration != null;
                return selectedTerminalConfiguration != null;
            }

            return true;
        }

        #endregion ValidateTerminalConfiguration

        #region ValidateDocumentYearOrDates

        /// <summary>
        /// The individual check reads DocumentSerial, so it relies on ValidateDocumentSerial having
        /// run earlier in the request. With a serial that does not restart yearly, the year is not
        /// read, so DocumentYear stays null even if the year row is visible.
        /// </summary>
        private bool ValidateDocumentYearOrDates()
        {
            cvDocumentYear.IsValid = true;
            cvDocumentDateFrom.IsValid = true;
            cvDocumentDateTo.IsValid = true;

            if (DocumentImportType() == eDocumentImportType.Individual)
            {
                //DocumentNumberYear: Obrigatório se a série for anual
                if (DocumentSerial != null && DocumentSerial.Yearly)
                {
                    DocumentYear = txtDocumentYear.Text.ConvertToIntNull();
                    cvDocumentYear.IsValid = DocumentYear != null;
                    return cvDocumentYear.IsValid;
                }
            }
            else if (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period)
            {
                if (!Global.IsValidDate(this.txtDocumentDateFrom.Text))
                    cvDocumentDateFrom.IsValid = false;

                if (!Global.IsValidDate(this.txtDocumentDateTo.Text))
                    cvDocumentDateTo.IsValid = false;

                if (!cvDocumentDateFrom.IsValid || !cvDocumentDateTo.IsValid)
                    return false;
            }

            return true;
        }

        #endregion ValidateDocumentYearOrDates

        #region ValidateDocumentNumberOrDocumentNumbers

        /// <summary>
        /// Individual mode trims and uppercases the number in place and requires it to be
        /// non-empty. Any mode other than the three known ones returns false.
        /// </summary>
        private bool ValidateDocumentNumberOrDocumentNumbers()
        {
            cvDocumentNumber.IsValid = true;
            cvDocumentNumberFrom.IsValid = true;
            cvDocumentNumberTo.IsValid = true;

            if (DocumentImportType() == eDocumentImportType.Individual)
            {
                txtDocumentNumber.Text = txtDocumentNumber.Text.Trim().ToUpper();

                if (txtDocumentNumber.Text.Length == 0)
                    cvDocumentNumber.IsValid = false;

                return cvDocumentNumber.IsValid;
            }

            if (DocumentImportType() == eDocumentImportType.Group || DocumentImportType() == eDocumentImportType.Period)
            {
                ValidateDocumentType();//Necessário para apanhar o valor inicial da designação do DocumentType

                // In period mode DocumentType stays null, so range bounds are not checked; for
                // text-numbered types any text is accepted.
                if (DocumentType != null && DocumentType.EntityType != (byte)eEntityType.Other)
                {
                    if (!IsValidInt64(txtDocumentNumberFrom.Text))
                        cvDocumentNumberFrom.IsValid = false;

                    if (!IsValidInt64(txtDocumentNumberTo.Text))
                        cvDocumentNumberTo.IsValid = false;

                    if (!cvDocumentNumberFrom.IsValid || !cvDocumentNumberTo.IsValid)
                        return false;
                }

                return true;
            }

            return false;
        }

        #endregion ValidateDocumentNumberOrDocumentNumbers

        #region ValidateFields

        /// <summary>
        /// Runs every validator without stopping at the first failure, so every invalid field is
        /// flagged at once. The order matters: ValidateDocumentYearOrDates reads the DocumentSerial
        /// set by ValidateDocumentSerial, and ConfirmForm reads the fields that all of them set.
        /// </summary>
        private bool ValidateFields()
        {
            bool isValid = true;

            if (!ValidateEntityOrEntities()) isValid = false;
            if (!ValidateDocumentType()) isValid = false;
            if (!ValidateDocumentSerial()) isValid = false;
            if (!ValidateWarehouse()) isValid = false;
            if (!ValidateTerminalConfiguration()) isValid = false;
            if (!ValidateDocumentYearOrDates()) isValid = false;
            if (!ValidateDocumentNumberOrDocumentNumbers()) isValid = false;

            if (!isValid)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

            return isValid;
        }

        #endregion ValidateFields

        #endregion Validate Methods

        #region Métodos Auxiliares

        /// <summary>
        /// Reads the mode from the dropdown on each call; a non-numeric value makes Convert.ToByte
        /// throw.
        /// </summary>
        private eDocumentImportType DocumentImportType()
        {
            return (eDocumentImportType)Convert.ToByte(ddlImportType.SelectedValue);
        }

        #endregion Métodos Auxiliares

        #region ConfirmForm

        /// <summary>
        /// Looks up the closed documents that match the criteria and keeps them in session for
        /// the next window: the preview of the one document on an individual import, the
        /// selection list on a group or period import. The issuing window reads the same session
        /// entry when the import is confirmed.
        /// </summary>
        private void ConfirmForm()
        {
            if (!ValidateFields())
                return;

            eDocumentImportType importType = DocumentImportType();

            // Show-document and keep-relation take effect only while their rows are visible, so a
            // checked box in a hidden row is ignored.
            ImportDocuments = new BFImportExport.cImportDocuments()
            {
                ShowDocument = TRShowDocument.Visible && cbShowDocument.Checked,
                AffectStock = cbAffectStock.Checked,
                KeepDetailsRelation = TRKeepDetailsRelation.Visible && cbKeepDetailsRelation.Checked,
                ImportPromotions = (eDocumentImportingPromotionsProcedure)Convert.ToByte(ddlImportingPromotionsProcedure.SelectedValue),
                ImportingTaxFees = (eDocumentImportingTaxFeesProcedure)Convert.ToByte(ddlImportingTaxFeesProcedure.SelectedValue),
                DocumentImportType = importType
            };

            if (TRGlobalOrderEntities.Visible)
            {
                // Keeps the chosen criteria in dropdown order 1 to 4, skipping any list without a
                // selection.
                ImportDocuments.GlobalOrdersEntitySelectionOrder = new DropDownList[] { ddlGlobalOrderEntitySelectionOrder1, ddlGlobalOrderEntitySelectionOrder2, ddlGlobalOrderEntitySelectionOrder3, ddlGlobalOrderEntitySelectionOrder4 }
                    .Where(ddl => ddl.SelectedIndex >= 0).Select(ddl => (eEntitySelectionOrder)Convert.ToByte(ddl.SelectedValue)).ToArray();
            }

            int currentDocumentHeaderID = DocumentHeader.ID;
            // Candidates are closed documents other than the target itself, so the document being
            // issued can never import itself.
            IQueryable<DocumentHeader> query = CompanyDatabase.DocumentHeaders.Where(dh => dh.IsClosed && dh.ID != currentDocumentHeaderID);

            if (importType == eDocumentImportType.Individual)
            {
                int documentTypeID = DocumentType.ID;
                int documentSerialID = DocumentSerial.ID;
                string documentNumber = txtDocumentNumber.Text;
                long documentNumberPart;
                // Matches by exact text or by numeric part. For example, typed "12" matches the
                // number text "12" or any document whose numeric part is 12, while "A12" does not
                // parse and can only match as text.
                bool isNumber = long.TryParse(documentNumber, out documentNumberPart);

                query = query.Where(dh => dh.DocumentTypeID == documentTypeID && dh.DocumentSerialID == documentSerialID
                    && (dh.DocumentNumber == documentNumber || (isNumber && dh.DocumentNumberPartNumber == documentNumberPart)));

                // A null EntityID makes this comparison false, so no entity filter is added.
                if (EntityID > 0)
                    query = query.Where(dh => dh.EntityID == EntityID);
                if (TRDocumentYear.Visible && DocumentYear != null)
                    query = query.Where(dh => dh.DocumentDate.Year == DocumentYear);
            }
            else
            {
                DateTime dateFrom = Convert.ToDateTime(txtDocumentDateFrom.Text).Date;
                // Adding a day and using a strict less-than keeps every time on the last day. For
                // example, a range ending on the 5th keeps all documents dated before midnight
                // starting the 6th.
                DateTime dateTo = Convert.ToDateTime(txtDocumentDateTo.Text).Date.AddDays(1);
                query = query.Where(dh => dh.DocumentDate >= dateFrom && dh.DocumentDate < dateTo);

                if (txtEntityFromCode.Text.Length > 0)
                {
                    // Entity bounds are inclusive and each one applies on its own; giving only
                    // From keeps that code and higher.
                    int entityFromCode = Convert.ToInt32(txtEntityFromCode.Text);
                    query = query.Where(dh => dh.Entity.Code >= entityFromCode);
                }
                if (txtEntityToCode.Text.Length > 0)
                {
                    int entityToCode = Convert.ToInt32(txtEntityToCode.Text);
                    query = query.Where(dh => dh.Entity.Code <= entityToCode);
                }

                if (importType == eDocumentImportType.Group)
                {
                    int documentTypeID = DocumentType.ID;
                    int documentSerialID = DocumentSerial.ID;
                    query = query.Where(dh => dh.DocumentTypeID == documentTypeID && dh.DocumentSerialID == documentSerialID);

                    // Numeric types compare the numeric part. Text-numbered types compare the
                    // uppercased bounds as text, matching how individual numbers are uppercased.
                    if (DocumentType.EntityType != (byte)eEntityType.Other)
                    {
                        long numberFrom = Convert.ToInt64(txtDocumentNumberFrom.Text);
                        long numberTo = Convert.ToInt64(txtDocumentNumberTo.Text);
                        query = query.Where(dh => dh.DocumentNumberPartNumber >= numberFrom && dh.DocumentNumberPartNumber <= numberTo);
                    }
                    else
                    {
                        string numberFrom = txtDocumentNumberFrom.Text.ToUpper();
                        string numberTo = txtDocumentNumberTo.Text.ToUpper();
                        query = query.Where(dh => dh.DocumentNumber.CompareTo(numberFrom) >= 0 && dh.DocumentNumber.CompareTo(numberTo) <= 0);
                    }
                }
                else
                {
                    // Period type codes are an inclusive text range; an empty bound leaves that
                    // side open.
                    if (!string.IsNullOrEmpty(DocumentTypeFromCode))
                        query = query.Where(dh => dh.DocumentType.Code.CompareTo(DocumentTypeFromCode) >= 0);
                    if (!string.IsNullOrEmpty(DocumentTypeToCode))
                        query = query.Where(dh => dh.DocumentType.Code.CompareTo(DocumentTypeToCode) <= 0);
                }

                if (cbExcludeDeleted.Checked)
                    query = query.Where(dh => !dh.IsDeleted);
                // A document counts as imported when any document relation names it as the source.
                if (cbExcludeImported.Checked)
                    query = query.Where(dh => !CompanyDatabase.DocumentRelations.Any(dr => dr.SourceDocumentHeaderID == dh.ID));
            }

            // These filters apply only when the serial's format contains the warehouse or terminal
            // macro, because only then are the rows shown and validated.
            if (selectedWarehouse != null)
                query = query.Where(dh => dh.SourceWarehouseID == selectedWarehouse.ID);
            if (selectedTerminalConfiguration != null)
                query = query.Where(dh => dh.TerminalConfigurationID == selectedTerminalConfiguration.ID);

            // A SAF-T group other than All keeps only the documents whose type belongs to it.
            eDocumentTypeSAFTGroup saftGroup = TRSAFTDocumentsToInclude.Visible ? (eDocumentTypeSAFTGroup)Convert.ToByte(ddlSAFTDocumentsToInclude.SelectedValue) : eDocumentTypeSAFTGroup.All;

            // Sorting by date and then by ID gives a stable order even when dates are equal.
            // uniqueID counts only the documents kept, so they are numbered 0, 1, 2 in list order.
            int uniqueID = 0;
            foreach (DocumentHeader documentHeader in query.OrderBy(dh => dh.DocumentDate).ThenBy(dh => dh.ID).ToList())
            {
                if (saftGroup != eDocumentTypeSAFTGroup.All)
                {
                    // The SAF-T group test runs in memory after ToList because it calls
                    // CertificationTools for each document. A document with no SAF-T code, or with
                    // an unknown one, counts as group None.
                    CertificationTools.cSAFTDocument saftDocument = string.IsNullOrEmpty(documentHeader.DocumentTypeSAFTCode) ? null : CertificationTools.GetSAFTDocumentFromCode(CurrentSession.CompanyCertificationCountry, documentHeader.DocumentTypeSAFTCode);
                    eDocumentTypeSAFTGroup documentSAFTGroup = saftDocument == null ? eDocumentTypeSAFTGroup.None : saftDocument.Group;
                    if (documentSAFTGroup != saftGroup)
                        continue;
                }

                // Imported is worked out for every document here, including the ones
                // exclude-imported would have removed. The currency lookup uses Single, so a
                // missing currency row throws.
                BFImportExport.cDocument importDocument = new BFImportExport.cDocument(uniqueID++)
                {
                    DocumentHeaderID = documentHeader.ID,
                    DocumentSerialID = documentHeader.DocumentSerialID,
                    DocumentHeader = documentHeader,
                    DocumentTypeCode = documentHeader.DocumentType.Code,
                    DocumentTypeDesignation = documentHeader.DocumentType.Designation,
                    DocumentNumber = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader),
                    DocumentYear = documentHeader.DocumentDate.Year,
                    EntityID = documentHeader.EntityID,
                    EntityCode = documentHeader.Entity != null ? (int?)documentHeader.Entity.Code : null,
                    EntityName = documentHeader.EntityName,
                    DocumentCurrency = CompanyDatabase.Currencies.Where(c => c.ID == documentHeader.DocumentCurrencyID).Single(),
                    DocumentDate = documentHeader.DocumentDate,
                    Imported = CompanyDatabase.DocumentRelations.Any(dr => dr.SourceDocumentHeaderID == documentHeader.ID),
                    DocumentTotal = documentHeader.Total,
                    DocumentTypeSAFTCode = documentHeader.DocumentTypeSAFTCode
                };
                // A single document is already chosen by its number.
                importDocument.cbImport.Checked = importType == eDocumentImportType.Individual;
                ImportDocuments.Documents.Add(importDocument);
            }

            // When nothing matches, a warning is shown and session is not written, so any earlier
            // entry under the key stays as it was.
            if (!ImportDocuments.Documents.Any())
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(importType == eDocumentImportType.Individual ? "DocumentIssueImportDocumentsIndividualNotFound" : "DocumentIssueImportDocumentsGroupNotFound"), false);
                return;
            }

            Session[SESSION_NAME_DOCUMENT_IMPORT_DOCUMENTS] = ImportDocuments;

            // An individual import previews the first document found. If several match, for
            // example the same number in two years with no year filter, that is the earliest by
            // date and then by ID. The group window receives the import type, and both windows get
            // the parent window's ID.
            if (importType == eDocumentImportType.Individual)
            {
                Window.Open("DocumentIssueImportDocumentsPreview", "|DocumentIssueImportDocumentsPreview",
                    string.Format("{0}DocumentIssueImportDocumentsPreview.aspx?id={1}&OnConfirmFunction=ImportDocuments&ParentWindowID={2}", CurrentSession.Path.HTTP.MTransactions, ImportDocuments.Documents.First().DocumentHeaderID, Window.ParentID),
                    980, DocumentIssueImportDocumentsPreview.GetDocumentPreviewWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface), cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
            else
            {
                Window.Open("DocumentIssueImportDocumentsGroup", "|DocumentsIssueTransactionsImportDocuments",
                    string.Format("{0}DocumentIssueImportDocumentsGroup.aspx?ImportType={1}&DocumentWindowID={2}", CurrentSession.Path.HTTP.MTransactions, (byte)importType, Window.ParentID),
                    980, DocumentIssueImportDocumentsPreview.GetDocumentPreviewWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface), cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            }
        }

        #endregion ConfirmForm

        /// <summary>
        /// Only the Confirm command is handled; Cancel closes the window on the client side.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
                ConfirmForm();
        }
    }
}
