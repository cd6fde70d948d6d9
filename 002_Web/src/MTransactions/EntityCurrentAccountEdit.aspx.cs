/*
 * Shows one entity's current-account movements in a paged grid with a running balance, filtered by
 * payment state, document entity type and an optional start date, and lets the user open the
 * linked document or a print dialog. OnInit builds the currency and document helpers and wires the
 * grid and button events. On the first request it also clears the cached movement list and fills
 * the filter dropdowns, then it loads the movements. LoadEntityMovements queries the database and
 * stores the result in session under a key tied to PageOperationID. Later reads come from that
 * cache until the date-filter button forces a reload. Page_Load defines the grid columns, and the
 * row and cell callbacks then add balance colouring, a payment-state icon and the related document
 * reference to each bound row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Web.BusinessFunctions;

using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    using Image = System.Web.UI.WebControls.Image;
    public partial class EntityCurrentAccountEdit : WebUIBasePage
    {
        #region Constants

        // Session
        public static string SESSION_NAME_ENTITYMOVEMENTS  = "EntityMovements";
        #endregion

        #region Main Properties

        public override string PageOptionID // override para a optionID
        {
            get { return "transactionEntityCurrentAccount"; }
        }

        #endregion

        #region Private Vars

        /// <summary>
        /// Number of decimals the local currency uses on documents. It is set in OnInit from
        /// session or the currency record, and every amount format string and the balance cell text
        /// use it.
        /// </summary>
        private byte LocalCurrencyDocumentDecimals;

        /// <summary>
        /// Used only to format the related document number in the DocumentReference cell.
        /// </summary>
        private BFDocument bfDoc;

        /// <summary>
        /// Converts partly paid document totals into the local currency for the ViewMark tooltip.
        /// </summary>
        private BFCalculation bfCalculation;

        private BFCurrency bfCurrency;

        /// <summary>
        /// Local currency record, loaded once per request in OnInit. CellDataBound compares each
        /// document's currency ID with it to decide whether conversion is needed.
        /// </summary>
        private Currency localCurrency;

        /// <summary>
        /// Session key for the cached movement list, suffixed with PageOperationID so that pages
        /// for different entities in one session keep separate lists. For example, operation 42
        /// gives "EntityMovements_42", and a null operation gives "EntityMovements_".
        /// </summary>
        private string EntityMovementsSessionKey
        {
            get { return SESSION_NAME_ENTITYMOVEMENTS + "_" + this.PageOperationID; }
        }

        #endregion

        #region entityMovements API

        /// <summary>
        /// One grid row: a movement plus its document's totals and entity type, which
        /// LoadEntityMovements filters on. Balance starts as the row's Debit minus Credit and
        /// becomes a running total after loading.
        /// </summary>
        public class EntityCurrentAccountView
        {
            public int ID;
            public DateTime ValueDate;
            public String Description;
            public decimal Debit;
            public decimal Credit;
            public decimal Balance;
            public int? DocumentHeaderID;
            public decimal DocumentHeaderTotal;
            public decimal DocumentHeaderTotalLiquidated;
            public eEntityType DocumentHeaderEntityType;
        }

        /// <summary>
        /// Backing list set by LoadEntityMovements, either freshly queried or taken from session.
        /// </summary>
        public List<EntityCurrentAccountView> EntityCurrentAccountListValue;

        /// <summary>
        /// The grid is initialised with this property's name. Each read goes through
        /// LoadEntityMovements, which returns the session copy unless nothing is cached.
        /// </summary>
        public List<EntityCurrentAccountView> EntityCurrentAccountListValues
        {
            get
            {
                LoadEntityMovements();
                return EntityCurrentAccountListValue;
            }
        }
        #endregion

        #region EVENTS

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            bfCurrency = new BFCurrency(CompanyDatabase);

            localCurrency = this.bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // Must run before Page_Load, whose column format strings read
            // LocalCurrencyDocumentDecimals.
            GetLocalCurrencyDocumentDecimals();

            // Handlers are attached on every request, including postbacks, because event
            // subscriptions are not kept between requests.
            this.wucFileList1.OnCommand += this.wucFileList1_ControlCommand;
            wucFileList1.OnRowDataBound += this.wucFileList1_RowDataBound;
            this.wucButtonDateFilter.OnButtonClick += this.wucButton_OnCommand;

            this.wucFileList1.OnCellDataBound += CellDataBound;

            if (!IsPostBack)
            {
                // A fresh visit discards any list cached for this entity, so the first load always
                // queries the database.
                Session.Remove(this.EntityMovementsSessionKey);

                // The mere presence of the preventOpeningDocs query parameter, whatever its value,
                // hides the print button here. It also blocks opening documents and printing in
                // the command handlers.
                if (Request.QueryString["preventOpeningDocs"] == null)
                {
                    this.wucFileList1.AddExtraButton(Resource.GetString("EntityCurrentAccountEditPrintButton"), "PrintEntityCurrentAccount", new Unit(160, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                }

                // Item values are the string constants of eEntityCurrentAccoutDocumentStateView,
                // which LoadEntityMovements compares against SelectedValue.
                this.ddlDocumentsToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsPayedStatusAll"), eEntityCurrentAccoutDocumentStateView.All));
                this.ddlDocumentsToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsPayedStatusNotPayed"), eEntityCurrentAccoutDocumentStateView.NotPayed));
                this.ddlDocumentsToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsPayedStatusPayed"), eEntityCurrentAccoutDocumentStateView.Payed));
                this.ddlDocumentsToShow.SelectedValue = eEntityCurrentAccoutDocumentStateView.All;

                // Values are the numeric eEntityType codes as text. LoadEntityMovements compares
                // them with eEntityType.AsValuedString(), so both must yield the same text.
                this.ddlDocumentsEntityToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsEntityAll"), ((byte)eEntityType.All).ToString()));
                this.ddlDocumentsEntityToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsEntityCustomers"), ((byte)eEntityType.Customer).ToString()));
                this.ddlDocumentsEntityToShow.Items.Add(new ListItem(Resource.GetString("EntityCurrentAccountEditDocumentsEntitySuppliers"), ((byte)eEntityType.Supplier).ToString()));
                this.ddlDocumentsEntityToShow.SelectedValue = ((byte)eEntityType.All).ToString();
            }


            // Runs on every request. OnInit runs before posted control values are applied, and on
            // postbacks this call normally returns the session copy built with the filters of its
            // own load.
            this.LoadEntityMovements();

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request. The rest of the method runs only on the first request.
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonDateFilter.InitButton("DateFilter", "", wucButton.eType.Search, wucButton.eState.Enable);

                // SingleOrDefault gives null when PageOperationID is null or matches no entity,
                // and throws if more than one entity has that ID.
                Entity entity = CompanyDatabase.Entities.Where(en => en.ID == PageOperationID).SingleOrDefault();

                if (entity != null)
                {
                    // titulo da página
                    Window.SetTitle(Resource.GetFormatedString("EntityCurrentAccountEdit", entity.Name));
                }

                // Columns are defined only when an entity ID was passed. Without one, the grid is
                // never initialised.
                if (PageOperationID.HasValue)
                {
                    if (entity != null)
                    {
                        this.txtEntityCode.Text = entity.Code.ToString();
                        // Names longer than 60 characters are cut to their first 60 for the label.
                        this.lblEntityName.Text = (entity.Name.Length > 60) ? entity.Name.Substring(0, 60) : entity.Name;

                        // The customer/supplier filter row is shown only for supplier entities.
                        // For other entities the dropdown keeps its default All value.
                        if (entity.EntityType == (byte)eEntityType.Supplier)
                        {
                            EntityCurrentAccountEditDocumentsEntityRow.Visible = true;
                        }
                    }

                    #region wucFile header

                    // Hidden column, but it still counts in the cell positions that the row and
                    // cell callbacks use.
                    cListField fMark = new cListField
                    {
                        HeaderText = Resource.GetString("EntityCurrentAccountEditHeaderMark"),
                        DataField = "Mark",
                        Sortable = false,
                        Visible = false,
                        CellDrawEvent = false,
                        FieldType = typeof(int),
                        Bounded = false,
                        InFilter = false,
                        HAlign = HorizontalAlign.Center,
                        Width = new Unit(20, UnitType.Pixel),
                    };

                    // This column and DocumentReference both set CellDrawEvent, and they are the
                    // two column IDs that CellDataBound handles.
                    cListField fViewMark = new cListField
                      {
                          HeaderText = Resource.GetString("EntityCurrentAccountEditHeaderMark"),
                          DataField = "ViewMark",
                          Sortable = false,
                          Visible = true,
                          CellDrawEvent = true,
                          FieldType = typeof(int),
                          Bounded = false,
                          InFilter = false,
                          HAlign = HorizontalAlign.Center,
                          Width = new Unit(20, UnitType.Pixel),
                      };

                    cListField fDocumentReference = new cListField
                         {
                             HeaderText = Resource.GetString("EntityCurrentAccountEditHeaderDocument"),
                             DataField = "DocumentReference",
                             Sortable = false,
                             CellDrawEvent = true,
                             FieldType = typeof(int),
                             Bounded = false,
                             InFilter = false,
                             HAlign = HorizontalAlign.Left,
                             Width = new Unit(150, UnitType.Pixel),
                         };

                    // The AddField order below fixes the hard-coded cell indices in the callbacks.
                    // Each index is one above the field's position in this sequence: ViewMark is 2
                    // and uses cell 3, DocumentReference is 5 and uses cell 6, Balance is 8 and
                    // uses cell 9. Reordering fields means updating those indices.
                    this.wucFileList1.AddField(new cListField
                    {
                        DataField = "ID",
                        Visible = false,
                        FieldType = typeof(int),
                    });

                    this.wucFileList1.AddField(fMark);
                    this.wucFileList1.AddField(fViewMark);

                    // The date format follows the current thread culture's short date pattern.
                    this.wucFileList1.AddField("ValueDate", Resource.GetString("EntityCurrentAccountEditHeaderDate"), false, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), false);
                    this.wucFileList1.AddField("Description", Resource.GetString("EntityCurrentAccountEditHeaderDescription"), false, new Unit(250, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(int), false);
                    this.wucFileList1.AddField(fDocumentReference);
                    // Amount columns use the local currency's document decimals. The Balance text
                    // is later replaced in wucFileList1_RowDataBound.
                    this.wucFileList1.AddField("Debit", Resource.GetString("EntityCurrentAccountEditHeaderDebit"), false, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "{0:" + Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals) + "}", "", true, typeof(decimal), false);
                    this.wucFileList1.AddField("Credit", Resource.GetString("EntityCurrentAccountEditHeaderCredit"), false, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "{0:" + Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals) + "}", "", true, typeof(decimal), false);
                    this.wucFileList1.AddField("Balance", Resource.GetString("EntityCurrentAccountEditHeaderBalance"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Right, "{0:" + Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals) + "}", "", true, typeof(decimal), false);

                    this.wucFileList1.AddField(new cListField
                    {
                        DataField = "DocumentHeaderID",
                        Visible = false,
                        FieldType = typeof(int),
                    });

                    // ASP.NET compiles the .aspx into a class derived from this code-behind, so
                    // BaseType.FullName names EntityCurrentAccountEdit itself.
                    wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

                    // The first argument is the name of the EntityCurrentAccountListValues
                    // property, so renaming that property means changing this string.
                    this.wucFileList1.InitList("EntityCurrentAccountListValues", "ValueDate", "ID", false, false, true, null, 10, new Unit(100, UnitType.Percentage), false, true);

                    wucFileList1.StartFromLastPage = true;

                    #endregion
                }

                if (entity != null)
                {
                    BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                    eEntityIconColor entityStatusColor = bfEntity.GetEntityStatusColor(entity);
                    // The icon file and the tooltip key both come from the entity's status colour
                    // name.
                    this.imgEntityIcon.ImageUrl = string.Format("{0}Entity{1}Small.png", CurrentSession.Style.ImagesPath, bfEntity.GetColorName(entityStatusColor));
                    this.imgEntityIcon.ToolTip = string.Format("EntityIcon{0}", bfEntity.GetColorName(entityStatusColor));

                    ResourceTools.UpdateTooltip(imgEntityIcon);
                }
                this.txtFromDate.Focus();
            }
        }

        /// <summary>
        /// Date-filter button: forces a fresh query with the current from-date and dropdown values,
        /// replaces the session copy, then refreshes the grid.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "DateFilter")
            {
                this.LoadEntityMovements(true);

                this.wucFileList1.UpdateFileList(true);
            }
        }

        private void wucFileList1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Balance is already a running total here, set by LoadEntityMovements.
            decimal balance = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "Balance"));

            // Zero counts as positive. For example, 0 gets the positive class and -0.01 the
            // negative one.
            if(balance >= 0)
            {
                // Cell 9 is the Balance column. The bound text is overwritten with a span carrying
                // the colour class.
                e.Row.Cells[9].Text = "<span class='cEntityCurrentAccountEditPositiveBalance'>" + Global.GetFormatedValue(balance, this.LocalCurrencyDocumentDecimals, true) + "</span>";
            }
            else
            {
                e.Row.Cells[9].Text = "<span class='cEntityCurrentAccountEditNegativeBalance'>" + Global.GetFormatedValue(balance, this.LocalCurrencyDocumentDecimals, true) + "</span>";
            }
        }

        /// <summary>
        /// Returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:

                    this.wucFileList1.UpdateFileList();

                    if (Request.QueryString["preventOpeningDocs"] == null)
                    {
                        // ItemID is the row's ID key. Convert.ToInt32 throws FormatException if it
                        // is not numeric.
                        IQueryable<EntityCurrentAccount> entityCurrentAccount = CompanyDatabase.EntityCurrentAccounts.Where(ca => ca.ID == Convert.ToInt32(ItemID));
                        if (entityCurrentAccount.Any())
                        {
                            // Hides any related-documents popup, whether or not the movement has a
                            // document.
                            ScriptManager.RegisterStartupScript(this.Page, typeof(String), "TryToClose", "HideRelatedDocuments();", true);
                            EntityCurrentAccount entityAccoumt = entityCurrentAccount.First();

                            // Movements without a DocumentHeaderID open nothing.
                            if (entityAccoumt.DocumentHeaderID.HasValue)
                            {
                                DocumentIssue.OpenDocumentWindow(this, entityAccoumt.DocumentHeaderID, eDocumentIssueType.NotDefined, false);
                            }
                        }
                    }

                    break;

                case wucFileList.eCommandType.Exit:

                    this.Window.Close();

                    break;

                case wucFileList.eCommandType.ExtraButton: 

                        // Sends the from-date text and both dropdown values as they are now, plus
                        // the operation parameters, to the print page. These may differ from the
                        // filters the cached list was built with if the filter button was not
                        // pressed.
                        if (ItemID == "PrintEntityCurrentAccount" && Request.QueryString["preventOpeningDocs"] == null)
                        {
                            this.Window.Open("EntityCurrentAccountPrint", "|EntityCurrentAccountPrintWindowTitle", String.Format("{0}EntityCurrentAccountPrint.aspx?FromDate={1}&DocumentsEntityToShow={2}&DocumentsToShow={3}{4}", this.CurrentSession.Path.HTTP.MTransactions, this.txtFromDate.Text, this.ddlDocumentsEntityToShow.SelectedValue, this.ddlDocumentsToShow.SelectedValue, this.GetPageOperationURLParameters("&")), 350, 160, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);                        
                        }

                        this.wucFileList1.UpdateFileList();

                    break;

                      default:

                            // Any other command only clears the message panel.
                            this.wucMessagePanel1.ClearMessage();

                    break;
                }

            return true;
        }

        /// <summary>
        /// Rows with a null DocumentHeaderID get no icon or reference. This includes the
        /// opening-balance row.
        /// </summary>
        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            object obj = DataBinder.Eval(e.Row.DataItem, "DocumentHeaderID");

            if (obj == null)
            {
                return;
            }

            // DocumentHeaderID is int?, so a non-null boxed value unboxes directly to int.
            int documentHeaderID = (int)obj;

            switch (columnID)
            {
                case "ViewMark":

                    // Reads the document again for each row, so the icon reflects current database
                    // totals rather than those held in the cached view.
                    IQueryable<DocumentHeader> documetHeaders = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID);

                    Image img = new Image();

                    if (documetHeaders.Any())
                    {
                        DocumentHeader documentHeader = documetHeaders.First();

                        // Checked first, so a document with total 0 and nothing liquidated shows
                        // as fully paid, not unpaid.
                        if (documentHeader.Total == documentHeader.TotalLiquidated)
                        {
                            img.ImageUrl = ((WebUIBasePage)this.Page).CurrentSession.Style.ImagesPath + "BallFull.png";
                            img.ToolTip = "EntityCurrentAccountMarkGreen";
                        }
                        else if (documentHeader.TotalLiquidated == 0)
                        {
                            img.ImageUrl = ((WebUIBasePage)this.Page).CurrentSession.Style.ImagesPath + "BallEmpty.png";
                            img.ToolTip = "EntityCurrentAccountMarkRed";
                        }
                        else
                        {
                            img.ImageUrl = ((WebUIBasePage)this.Page).CurrentSession.Style.ImagesPath + "BallHalf.png";

                            // Totals are in the document currency. They are converted only when
                            // that currency is not the local one, using the sale price type for
                            // customer documents and purchase otherwise.
                            decimal documentHeaderTotal = documentHeader.Total;
                            decimal docuementHeaderTotalLiquidated = documentHeader.TotalLiquidated;

                            if (documentHeader.DocumentCurrencyID != this.localCurrency.ID)
                            {
                                Currency docCurrency = bfCurrency.GetCurrencyInfo(documentHeader.DocumentCurrencyID);

                                documentHeaderTotal = bfCalculation.ConvertCurrency(docCurrency, documentHeader.Total, this.localCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (byte)eEntityType.Customer ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase, documentHeader.TriangulationCurrencyPrice, documentHeader.TriangulationCurrencyPrice);

                                docuementHeaderTotalLiquidated = bfCalculation.ConvertCurrency(docCurrency, documentHeader.TotalLiquidated, this.localCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (byte)eEntityType.Customer ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase, documentHeader.TriangulationCurrencyPrice, documentHeader.TriangulationCurrencyPrice);
                            }

                            decimal documentBalance = documentHeaderTotal - docuementHeaderTotalLiquidated;

                            // The tooltip is the resource key followed by the total, liquidated
                            // and remaining amounts, separated by pipes. For example, a total of
                            // 1000 with 400 liquidated gives 1000, 400 and 600, each formatted
                            // with the local document decimals.
                            img.ToolTip = "EntityCurrentAccountMarkYellow|" + documentHeaderTotal.ToString(Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals)) + "|" + docuementHeaderTotalLiquidated.ToString(Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals)) + "|" + documentBalance.ToString(Global.GetValueStringFormat(this.LocalCurrencyDocumentDecimals));
                        }
                    }
                    else
                    {
                        // não tem documento, é um movimento de reconciliação
                        img.ImageUrl = ((WebUIBasePage)this.Page).CurrentSession.Style.ImagesPath + "BallFull.png";
                        img.ToolTip = "EntityCurrentAccountMarkGreen";
                    }

                    if (!string.IsNullOrEmpty(img.ImageUrl))
                    {
                        ResourceTools.UpdateTooltip(img, this);
                        // Cell 3 is the ViewMark column.
                        e.Row.Cells[3].Controls.Add(img);
                    }

                    break;


                case "DocumentReference":

                    HtmlGenericControl gcDocumentReference = new HtmlGenericControl();

                    e.Row.Cells[6].Controls.Add(gcDocumentReference);

                    // Relations where this document is the source. Only the first target the query
                    // returns is shown as text.
                    IQueryable<DocumentRelation> relatedDocuments = CompanyDatabase.DocumentRelations.Where(d => d.SourceDocumentHeaderID == documentHeaderID);
                    if (relatedDocuments.Any())
                    {
                        // First() throws if no document header exists for that target ID.
                        DocumentHeader relatedDocument = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == relatedDocuments.First().TargetDocumentHeaderID).First();

                        Label lDocumentReference = new Label();

                        lDocumentReference.CssClass = "cFormLabel";
                        lDocumentReference.Text = string.Format(Resource.GetString("EntityCurrentAccountEditDocumentsNumberText"), relatedDocument.DocumentType.Designation, bfDoc.GetDocumentNumberInVisualFormat(this.CurrentSession.CompanyCertificationCountry, relatedDocument), relatedDocument.DocumentYear);

                        // Texts over 30 characters are cut to 30 plus "(...)", and the full text
                        // goes to the tooltip. A 45-character reference therefore shows its first
                        // 30 characters.
                        if (lDocumentReference.Text.Length > 30)
                        {
                            lDocumentReference.ToolTip = lDocumentReference.Text;
                            lDocumentReference.Text = lDocumentReference.Text.Substring(0, 30) + "(...)";
                        }

                        gcDocumentReference.Controls.Add(lDocumentReference);

                        // With more than one relation, an icon is added whose onclick script calls
                        // StopEvent and ShowRelatedDocuments with the window ID and this
                        // document's ID. The Select handler hides that popup again.
                        if (relatedDocuments.Count() > 1)
                        {
                            Image imgExtraContent = new Image();

                            imgExtraContent.ImageUrl = ((WebUIBasePage)this.Page).CurrentSession.Style.ImagesPath + "DocumentIssueExtraContent.png";
                            imgExtraContent.Attributes["onclick"] = string.Format("StopEvent(event);ShowRelatedDocuments('{0}',{1});return(false);", this.Window.ID, documentHeaderID);
                            imgExtraContent.CssClass = "cDynamicEntityListDocsImage";

                            gcDocumentReference.Controls.Add(imgExtraContent);
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// On the first request, reads the decimals from the local currency and stores them in
        /// session. Postbacks reuse the stored value. The session key does not include the
        /// operation ID, so every page using it shares one value.
        /// </summary>
        private void GetLocalCurrencyDocumentDecimals()
        {
            if (!this.IsPostBack || Session["LocalCurrencyDocumentDecimals"] == null)
            {
                byte localCurrencyDecimals = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).DocumentDecimals;
                this.LocalCurrencyDocumentDecimals = localCurrencyDecimals;
                Session["LocalCurrencyDocumentDecimals"] = localCurrencyDecimals;
            }
            else
            {
                this.LocalCurrencyDocumentDecimals = (byte)Session["LocalCurrencyDocumentDecimals"];
            }
        }

        /// <summary>
        /// Builds the list unless a cached list exists and force is false. The Join is an inner
        /// join, so only movements whose DocumentHeaderID matches a document header are included.
        /// Rows are ordered by value date, then ID, and the running balance follows that order.
        /// </summary>
        private void LoadEntityMovements(bool force = false)
        {
            if (force || Session[this.EntityMovementsSessionKey] == null)
            {
                var query = CompanyDatabase.EntityCurrentAccounts
                .Join(CompanyDatabase.DocumentHeaders, eca => eca.DocumentHeaderID, dh => dh.ID, (eca, dh) => new { eca, dh })
                .Where(h => h.eca.EntityID == this.PageOperationID)
                .OrderBy(h => h.eca.ValueDate)
                .ThenBy(h => h.eca.ID)
                .Select(h => new EntityCurrentAccountView()
                {
                    ID = h.eca.ID,
                    ValueDate = h.eca.ValueDate,
                    Description = h.eca.Description,
                    DocumentHeaderID = h.eca.DocumentHeaderID,
                    DocumentHeaderEntityType = (eEntityType)h.dh.EntityType,
                    DocumentHeaderTotal = h.dh.Total, 
                    DocumentHeaderTotalLiquidated = h.dh.TotalLiquidated,
                    Credit = h.eca.Credit,
                    Debit = h.eca.Debit,
                    Balance = h.eca.Debit - h.eca.Credit

                });

                // Paid state compares the document's Total with TotalLiquidated. All adds no
                // condition.
                if (this.ddlDocumentsToShow.SelectedValue == eEntityCurrentAccoutDocumentStateView.NotPayed)
                {
                    query = query.Where(ds => ds.DocumentHeaderTotal != ds.DocumentHeaderTotalLiquidated);
                }
                else if (this.ddlDocumentsToShow.SelectedValue == eEntityCurrentAccoutDocumentStateView.Payed)
                {
                    query = query.Where(ds => ds.DocumentHeaderTotal == ds.DocumentHeaderTotalLiquidated);
                }

                // Filters on the document's entity type, not the type of the entity whose account
                // is shown.
                if (this.ddlDocumentsEntityToShow.SelectedValue == eEntityType.Customer.AsValuedString())
                {
                    query = query.Where(ds => ds.DocumentHeaderEntityType == eEntityType.Customer);
                }
                else if (this.ddlDocumentsEntityToShow.SelectedValue == eEntityType.Supplier.AsValuedString())
                {
                    query = query.Where(ds => ds.DocumentHeaderEntityType == eEntityType.Supplier);
                }

                // With a valid from-date, movements before it are collapsed into one opening row
                // dated the day before, and only movements on or after that date are listed.
                if (Global.IsValidDate(this.txtFromDate.Text))
                {
                    DateTime fromDate = Convert.ToDateTime(this.txtFromDate.Text);
                    // The opening row has ID 0 and no document, so CellDataBound skips it. It
                    // keeps zero amounts when no earlier movement exists.
                    EntityCurrentAccountView firstRows = new EntityCurrentAccountView() { ID = 0, ValueDate = Convert.ToDateTime(txtFromDate.Text).AddDays(-1), Credit = 0, Debit = 0, Description = Resource.GetString("EntityCurrentAccountEditSum") };
                    // Grouping on a constant puts every earlier row in one group, so both sums
                    // come from one query. FirstOrDefault gives null when no row is earlier. The
                    // sums respect the paid-state and entity-type filters above. For example,
                    // earlier debits of 500 and credits of 200 give an opening balance of 300.
                    var group = query.Where(ds => ds.ValueDate < fromDate)
                        .GroupBy(ds => 1)
                        .Select(g => new { credit = g.Sum(m => m.Credit), debit = g.Sum(m => m.Debit) })
                        .FirstOrDefault();

                    if (group != null)
                    {
                        firstRows.Credit = group.credit;
                        firstRows.Debit = group.debit;
                        firstRows.Balance = firstRows.Debit - firstRows.Credit;
                    }

                    query = query.Where(ds => ds.ValueDate >= fromDate);

                    this.EntityCurrentAccountListValue = new List<EntityCurrentAccountView>() { firstRows };

                    this.EntityCurrentAccountListValue.AddRange(query);
                }
                else
                {
                    this.EntityCurrentAccountListValue = new List<EntityCurrentAccountView>();
                    this.EntityCurrentAccountListValue.AddRange(query);
                }

                // Turns each row's Debit minus Credit into a running balance from the second row
                // on. For example, 300, -50 and 120 become 300, 250 and 370. This runs once,
                // before caching: the cached objects are reused, and running it again would add
                // the previous balances a second time.
                for (int i = 1; i < EntityCurrentAccountListValue.Count; i++ )
                {
                    this.EntityCurrentAccountListValue[i].Balance = this.EntityCurrentAccountListValue[i].Balance + this.EntityCurrentAccountListValue[i - 1].Balance;
                }

                // Stores the list object itself, so later reads share these same instances.
                Session[this.EntityMovementsSessionKey] = this.EntityCurrentAccountListValue;
            }
            else
            {
                // Reuses the list from an earlier request. Filters changed since then are not
                // applied.
                this.EntityCurrentAccountListValue = (List<EntityCurrentAccountView>)Session[this.EntityMovementsSessionKey];
            }
        }

        #endregion

        /// <summary>
        /// Opens the document whose ID the client put in hfPostContent. Convert.ToInt32 throws
        /// FormatException on an empty or non-numeric value. The grid is refreshed even when
        /// preventOpeningDocs blocks opening.
        /// </summary>
        protected void lbOpenDocument_Command(object sender, CommandEventArgs e)
        {
            if (Request.QueryString["preventOpeningDocs"] == null)
            {
                DocumentIssue.OpenDocumentWindow(this, Convert.ToInt32(this.hfPostContent.Value), eDocumentIssueType.NotDefined, false);
            }

            wucFileList1.UpdateFileList();

        }

        /// <summary>
        /// String values shared by the ddlDocumentsToShow items and the paid-state checks in
        /// LoadEntityMovements.
        /// </summary>
        public static class eEntityCurrentAccoutDocumentStateView
        {
            public const string All = "0";
            public const string NotPayed = "1";
            public const string Payed = "2";
        }
    }
}
