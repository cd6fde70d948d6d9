/*
 * Lets a popup edit the serial numbers for the quantity of one document line, a composition
 * component, or an article being imported from orders or stock. OnInit picks the source from the
 * type query value and loads the header and line from session or the database. It then builds a
 * cSerialNumbers list, or on postback takes it back from session, where every change to it is
 * stored again. Page_Load restores the unit count from view state and the edit mode from the
 * hidden txtEditMode box, then re-adds the list's controls to the table. Confirm validates,
 * rewrites the line's serial numbers and stock, copies fabricated components' numbers and notifies
 * the parent window.
 */
namespace Web.MTransactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DorneTia;
    using Unit = System.Web.UI.WebControls.Unit;

    public partial class DocumentIssueDocumentDetailSerialnumbers : WebUIBasePage
    {
        #region Constants

        /// <summary>
        /// Session key for the cSerialNumbers list, web controls included, between requests.
        /// LoadSerialNumbers reads it back on postback, and every method that rebuilds the list
        /// stores it again under this key.
        /// </summary>
        private const string SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS = "DocumentDetailSerialNumbers";

        #endregion

        #region Properties

        /// <summary>
        /// Set from session in LoadDocument. A missing header makes LoadDocument return false, and
        /// OnInit then closes the window before any serial number is loaded.
        /// </summary>
        private DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// The article whose numbers are edited, taken from the line, the component or the import
        /// item that LoadDocument resolved. Its TypeOfSerialNumber, SerialNumberDigits and
        /// ShouldDoStockControl drive the offered modes, the input lengths and the stock checks.
        /// </summary>
        private DorneTia.Article Article;
        /// <summary>
        /// Line being edited. It is loaded by ID when PageOperationID is set, otherwise taken from
        /// session or from the import item. For component editing it stays null unless
        /// PageOperationID loads it, which turns the stock test in ValidSerialNumbers off.
        /// </summary>
        private cEditingDocumentDetail EditingDocumentDetail;
        /// <summary>
        /// Component being edited when EditingType is DocumentDetailCompositionSerialNumbers. Its
        /// editingDocumentDetailComponent holds the quantities used for the unit count and the
        /// serial list that is read and rewritten.
        /// </summary>
        private Web.MFiles.ArticleCompositionList.cArticleComponent articleComponent;
        /// <summary>
        /// Import item from the orders import page. Its cbImport tick decides CanEdit, and its
        /// EditingOrderDocumentDetail becomes the edited line.
        /// </summary>
        private DocumentIssueImportOrders.cImportArticle orderImportArticle;
        /// <summary>
        /// Import item from the stock import page. Its cbImport tick decides CanEdit, and its
        /// EditingDocumentDetail becomes the edited line.
        /// </summary>
        private DocumentIssueImportStock.cImportArticle stockImportArticle;
        /// <summary>
        /// Number of serial numbers the line needs. LoadSerialNumbers computes it only when it
        /// builds the list, and Page_Load carries it across postbacks in view state.
        /// </summary>
        private int SerialNumberCount;

        /// <summary>
        /// Read from the type query value in OnInit on every request, so it stays the same for the
        /// life of the popup.
        /// </summary>
        private eEditingType EditingType;

        /// <summary>
        /// One row of the list: the stored number plus, outside Registration, the checkbox, text
        /// box, label and validators that show it. The object and its controls live in session
        /// between requests, so the same control instances are re-added to the page each time.
        /// </summary>
        private class cSerialNumber
        {
            /// <summary>
            /// Position in the list when the row was created. It suffixes every control ID, for
            /// example 3 gives txtSerialNumber3 and cbMark3, and ConfirmForm uses it as the ID of
            /// the saved serial record.
            /// </summary>
            public int ID;

            /// <summary>
            /// Value given at creation. Nothing assigns it afterwards, so typed numbers live only
            /// in txtSerialNumber.Text.
            /// </summary>
            public string SerialNumber;

            public TextBox txtSerialNumber;

            public Label lblSerialNumber;

            public RequiredFieldValidator rfvSerialNumber;

            public Label lblCustomValidation;

            /// <summary>
            /// Tick used in FromStock mode. cbMark_CheckedChanged mirrors it into txtSerialNumber,
            /// which validation and saving read.
            /// </summary>
            public CheckBox cbMark;

            public bool InStock;

            /// <summary>
            /// Registration rows get no controls at all; every control field stays null. Code that
            /// touches cbMark, txtSerialNumber or lblCustomValidation therefore first checks that
            /// the type is not Registration.
            /// </summary>
            public cSerialNumber(int ID, string SerialNumber, eTypeOfControlOfSerialNumber ArticleTypeOfSerialNumberForEditing)
            {
                this.ID = ID;
                this.SerialNumber = SerialNumber;

                if (ArticleTypeOfSerialNumberForEditing != eTypeOfControlOfSerialNumber.Registration)
                {
                    this.cbMark = new CheckBox();
                    this.cbMark.ID = "cbMark" + ID.ToString();
                    this.cbMark.CssClass = "cFormGenericCheckBox";
                    // AutoPostBack makes each tick post back at once, which raises
                    // cbMark_CheckedChanged on the page.
                    this.cbMark.AutoPostBack = true;

                    this.txtSerialNumber = new TextBox();
                    this.txtSerialNumber.ID = "txtSerialNumber" + ID.ToString();
                    // Both the text box and the label are built. Add later shows one of them
                    // depending on CanEdit, so read-only lists show the label.
                    this.txtSerialNumber.CssClass = "cFormGenericTextBox cUpperCase";
                    this.txtSerialNumber.Text = SerialNumber;
                    this.txtSerialNumber.MaxLength = 50;
                    this.txtSerialNumber.Width = new Unit(320, UnitType.Pixel);

                    this.lblSerialNumber = new Label();
                    this.lblSerialNumber.ID = "lblSerialNumber" + ID.ToString();
                    this.lblSerialNumber.CssClass = "cFormLabel cUpperCase";
                    this.lblSerialNumber.Text = SerialNumber;
                    this.lblSerialNumber.Width = new Unit(320, UnitType.Pixel);

                    this.rfvSerialNumber = new RequiredFieldValidator();
                    this.rfvSerialNumber.ID = "rfvSerialNumber" + ID.ToString();
                    this.rfvSerialNumber.CssClass = "cValidators";
                    this.rfvSerialNumber.ErrorMessage = "*";
                    // The validator points at the text box by ID, so both must sit in the same
                    // naming container. DrawTable puts them in one cell of the same table.
                    this.rfvSerialNumber.ControlToValidate = this.txtSerialNumber.ID;
                    this.rfvSerialNumber.Display = ValidatorDisplay.Dynamic;
                    this.rfvSerialNumber.SetFocusOnError = true;

                    // Shown by ValidSerialNumbers next to rows whose number is repeated in the
                    // list or already used in the document. ResetErrors hides it again on every
                    // request.
                    this.lblCustomValidation = new Label();
                    this.lblCustomValidation.ID = "lblCustomValidation" + ID.ToString();
                    this.lblCustomValidation.CssClass = "cValidators";
                    this.lblCustomValidation.Text = "*";
                    this.lblCustomValidation.Visible = false;
                }
            }

            /// <summary>
            /// Prefers the stored value and falls back to the typed text. An empty row with
            /// controls returns what the user entered, and a row without controls returns an empty
            /// string.
            /// </summary>
            public string GetSerialNumber()
            {
                if (!String.IsNullOrEmpty(SerialNumber))
                {
                    return SerialNumber;
                }

                if (this.txtSerialNumber != null)
                {
                    return this.txtSerialNumber.Text;
                }

                return "";
            }
        }

        /// <summary>
        /// The list of rows plus the settings that shape new rows. The whole object is kept in
        /// session, so both the values and the page controls survive postbacks.
        /// </summary>
        private class cSerialNumbers
        {
            private List<cSerialNumber> listSerialNumbers = new List<cSerialNumber>();

            /// <summary>
            /// Decides whether new rows show an enabled text box or a read-only label. It must be
            /// set before rows are added, because Add applies it only at creation.
            /// </summary>
            public bool CanEdit;
            /// <summary>
            /// Copied from the query string when the list is built; ConfirmForm reads the query
            /// string directly instead.
            /// </summary>
            public string CallDetailConfirmation;
            public string OnConfirmFunction;
            /// <summary>
            /// Chooses between Registration rows without controls and editable rows.
            /// LoadSerialNumbers sets it before adding any row, because rows are built to match it.
            /// </summary>
            public eTypeOfControlOfSerialNumber ArticleTypeOfSerialNumberForEditing = eTypeOfControlOfSerialNumber.FullRegisterExternal;

            /// <summary>
            /// Empty rows are never deduplicated, so the list can hold any number of blanks, one
            /// for each unit still without a number.
            /// </summary>
            public cSerialNumber AddEmpty()
            {
                return Add("", false);
            }

            /// <summary>
            /// Non-empty values are added only once, compared without regard to case. Adding X and
            /// then x gives one row, and the second call returns the first row.
            /// </summary>
            public cSerialNumber Add(string serialNumber)
            {
                return Add(serialNumber, true);
            }

            /// <summary>
            /// New rows take the current count as ID, so after ClearList the IDs restart at 0 and
            /// rebuilt rows reuse the same control IDs. Returns the new row, or the existing one
            /// when a match was found.
            /// </summary>
            private cSerialNumber Add(string serialNumber, bool skipIfExists)
            {
                cSerialNumber existingSerialNumber = null;

                if (skipIfExists)
                {
                    existingSerialNumber = GetExisting(serialNumber);
                }

                if (!skipIfExists || existingSerialNumber == null)
                {
                    existingSerialNumber = new cSerialNumber(listSerialNumbers.Count, serialNumber, ArticleTypeOfSerialNumberForEditing);

                    if (ArticleTypeOfSerialNumberForEditing != eTypeOfControlOfSerialNumber.Registration)
                    {
                        // A read-only list disables and hides the text box and shows the label in
                        // its place.
                        existingSerialNumber.txtSerialNumber.Enabled = this.CanEdit;
                        existingSerialNumber.txtSerialNumber.Visible = this.CanEdit;
                        existingSerialNumber.lblSerialNumber.Visible = !this.CanEdit;
                    }

                    listSerialNumbers.Add(existingSerialNumber);
                }

                return existingSerialNumber;
            }

            public cSerialNumber GetExisting(string serialNumber)
            {
                // Both sides are upper-cased, so ab12 matches AB12. The match looks only at the
                // stored SerialNumber, not at typed text.
                serialNumber = serialNumber.ToUpper();

                return listSerialNumbers.Where(sn => sn.SerialNumber.ToUpper() == serialNumber).FirstOrDefault();
            }

            /// <summary>
            /// Replaces the whole list. Duplicates in the input collapse through Add, so the list
            /// may end up shorter than the input.
            /// </summary>
            public void AssignList(List<string> listNewSerialNumbers)
            {
                ClearList();
                foreach (string serialNumber in listNewSerialNumbers)
                {
                    Add(serialNumber);
                }
            }

            /// <summary>
            /// Returns the live list, not a copy, so callers that change it change the session
            /// object.
            /// </summary>
            public List<cSerialNumber> GetList()
            {
                return listSerialNumbers;
            }

            /// <summary>
            /// First and Last throw on an empty list. The refresh methods check ListNotEmpty before
            /// calling them.
            /// </summary>
            public string GetFirstInList()
            {
                return listSerialNumbers.First().SerialNumber;
            }

            public string GetLastInList()
            {
                return GetList().Last().SerialNumber;
            }

            public void ClearList()
            {
                listSerialNumbers.Clear();
            }

            public bool ListNotEmpty()
            {
                return listSerialNumbers.Any();
            }

            /// <summary>
            /// What counts as chosen depends on the type and mode. In Registration it is any row
            /// with a stored number; in FromStock, a ticked row whose label shows a number;
            /// otherwise, any row whose text box is not empty. The result is a lazy query, so it
            /// reflects control values at the moment it is enumerated.
            /// </summary>
            public IEnumerable<cSerialNumber> GetSelected(eEditMode EditMode)
            {
                if (ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                {
                    return listSerialNumbers.Where(sn => !String.IsNullOrEmpty(sn.SerialNumber));
                }
                else
                {
                    if (EditMode == eEditMode.FromStock)
                    {
                        return listSerialNumbers.Where(sn => sn.cbMark.Checked && !String.IsNullOrEmpty(sn.lblSerialNumber.Text));
                    }
                    else
                    {
                        return listSerialNumbers.Where(sn => sn.txtSerialNumber != null && !String.IsNullOrEmpty(sn.txtSerialNumber.Text));
                    }
                }
            }
        }

        /// <summary>
        /// Replaced by the session instance on postback in LoadSerialNumbers, so this fresh object
        /// is used only while the list is first built.
        /// </summary>
        private cSerialNumbers SerialNumbers = new cSerialNumbers();

        #endregion

        #region Available EditModes

        /// <summary>
        /// Threshold that LoadSerialNumbers applies to both lines and components of customer
        /// documents.
        /// </summary>
        private const int MinimumQuantityForRegistrationTypeOnCustomerDocuments = 10;

        #region eAvailableEditModes

        /// <summary>
        /// Defaults to Manual. Page_Load restores it from the hidden txtEditMode box, which
        /// wucButton_OnCommand writes after each switch.
        /// </summary>
        private eEditMode EditMode;

        /// <summary>
        /// Values arrive as bytes in the type query value. The member decides which session object
        /// LoadDocument reads and where ConfirmForm saves the numbers.
        /// </summary>
        private enum eEditingType
        {
            DocumentDetailSerialNumbers = 0,
            DocumentDetailCompositionSerialNumbers = 1,
            OrderImportArticle = 2,
            StockImportArticle = 3,
            DocumentImportArticle = 4
        }

        /// <summary>
        /// The numeric values are what txtEditMode holds between requests.
        /// </summary>
        private enum eEditMode
        {
            Manual = 0,
            FromStock = 1,
            FromSequence = 2
        }

        #endregion

        #endregion

        /// <summary>
        /// Button handlers are attached before base.OnInit. Loading runs here, so the header, line
        /// and list already exist when Page_Load and the button events use them. When loading fails
        /// the window is closed and no list is built.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonChangeEditingType.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonEditMode.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.DocumentIssue);
            this.AddCSS(CurrentSession.Style.FileList);

            if (Request.QueryString["type"] != null)
            {
                // Without the type value the field keeps its default, DocumentDetailSerialNumbers.
                this.EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }

            if (!this.LoadDocument())
            {
                // Returning here skips LoadSerialNumbers, so nothing is stored in session for a
                // missing document or line.
                this.Window.Close();
                return;
            }

            this.LoadSerialNumbers();
        }

        #region TabPage_1 - Atribuição automática de N.ºs Série

        /// <summary>
        /// Resolves the header, the edited line and the article for the editing type. Returns false
        /// when the object that the type depends on is missing, which makes OnInit close the
        /// window. Any other editing type returns true with no line or article loaded.
        /// </summary>
        private bool LoadDocument()
        {
            // Load DocumentHeader
            if (this.Session["Document"] != null)
            {
                DocumentHeader = ((DocumentHeader)(this.Session["Document"]));
            }

            if (DocumentHeader == null)
            {
                return false;
            }

            if (this.EditingType == eEditingType.DocumentDetailSerialNumbers ||
                this.EditingType == eEditingType.DocumentImportArticle)
            {

                // Load DocumentDetail
                // CurrentEditing with possible changes
                if (this.PageOperationID != null && this.PageOperationID != 0)
                {
                    // A saved line is reloaded from the database by ID. A failed load leaves the
                    // line null, so the method returns false.
                    if (!new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID((int)this.PageOperationID, out this.EditingDocumentDetail))
                    {
                        this.EditingDocumentDetail = null;
                    }
                }
                else
                {
                    // An unsaved line comes from the session copy under DocumentDetail.
                    this.EditingDocumentDetail = ((cEditingDocumentDetail)(this.Session["DocumentDetail"]));
                }

                if (this.EditingDocumentDetail != null)
                {
                    this.Article = this.EditingDocumentDetail.Article;
                }

                return (this.EditingDocumentDetail != null);
            }
            else if (this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers)
            {
                // The component comes from session. The line is optional here and is loaded only
                // when PageOperationID is set; the result depends on the component alone.
                this.articleComponent = (Web.MFiles.ArticleCompositionList.cArticleComponent)this.Session["DocumentDetailComponentEditing"];

                if (this.PageOperationID != null && this.PageOperationID != 0)
                {
                    if (!new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID((int)this.PageOperationID, out this.EditingDocumentDetail))
                    {
                        this.EditingDocumentDetail = null;
                    }
                }

                if (this.articleComponent != null)
                {
                    this.Article = this.articleComponent.Article;
                }

                return (this.articleComponent != null);
            }
            else if (this.EditingType == eEditingType.OrderImportArticle)
            {
                // The import item from session supplies the line; without the item the method
                // returns false.
                this.orderImportArticle = (DocumentIssueImportOrders.cImportArticle)this.Session["DocumentImportOrdersDetail"];

                if (this.orderImportArticle != null)
                {
                    this.EditingDocumentDetail = this.orderImportArticle.EditingOrderDocumentDetail;
                }

                if (this.EditingDocumentDetail != null)
                {
                    this.Article = this.EditingDocumentDetail.Article;
                }

                return (this.EditingDocumentDetail != null);
            }
            else if (this.EditingType == eEditingType.StockImportArticle)
            {
                // Same as for orders, using the stock import item and its EditingDocumentDetail.
                this.stockImportArticle = (DocumentIssueImportStock.cImportArticle)this.Session["DocumentImportStockDetail"];

                if (this.stockImportArticle != null)
                {
                    this.EditingDocumentDetail = this.stockImportArticle.EditingDocumentDetail;
                }

                if (this.EditingDocumentDetail != null)
                {
                    this.Article = this.EditingDocumentDetail.Article;
                }

                return (this.EditingDocumentDetail != null);
            }

            return true;
        }

        /// <summary>
        /// Builds the list only on the first request or when the session copy is gone; otherwise it
        /// takes the session copy, keeping typed values and controls. CanEdit and the serial type
        /// are set before any row is added, because Add and the cSerialNumber constructor use them.
        /// </summary>
        private void LoadSerialNumbers()
        {
            if (!this.IsPostBack || this.Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS] == null)
            {
                this.SerialNumbers.CallDetailConfirmation = Request.QueryString["CallDetailConfirmation"];
                this.SerialNumbers.OnConfirmFunction = Request.QueryString["OnConfirmFunction"];
                // A closed document is read-only.
                this.SerialNumbers.CanEdit = !DocumentHeader.IsClosed;

                // Supplier withdrawals that add stock for FullRegisterInternal articles become
                // read-only when the serial-number and batch license option is available.
                if (this.SerialNumbers.CanEdit && DocumentHeader.TransactionType == Convert.ToByte(eTransactionType.Withdraw) && DocumentHeader.EntityType == Convert.ToByte(eEntityType.Supplier) && DocumentHeader.StockTransactionType == "+" && Article.TypeOfSerialNumber == Convert.ToByte(eTypeOfControlOfSerialNumber.FullRegisterInternal) && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                {
                    this.SerialNumbers.CanEdit = false;
                }

                if (this.SerialNumbers.CanEdit)
                {
                    // Import items stay editable only while they are ticked for import.
                    if (this.EditingType == eEditingType.OrderImportArticle)
                    {
                        this.SerialNumbers.CanEdit = this.orderImportArticle.cbImport.Checked;
                    }
                    else if (this.EditingType == eEditingType.StockImportArticle)
                    {
                        this.SerialNumbers.CanEdit = this.stockImportArticle.cbImport.Checked;
                    }

                }

                if (Request.QueryString["TypeOfSerialNumber"] != null)
                {
                    // A query value, such as the one the ChangeEditingType redirect adds,
                    // overrides the article's own type.
                    this.SerialNumbers.ArticleTypeOfSerialNumberForEditing = (eTypeOfControlOfSerialNumber)Convert.ToByte(Request.QueryString["TypeOfSerialNumber"]);
                }
                else
                {
                    this.SerialNumbers.ArticleTypeOfSerialNumberForEditing = (eTypeOfControlOfSerialNumber)this.Article.TypeOfSerialNumber;
                }

                // A UI mantém-se, mas é preenchida com dados vazios
                if (this.EditingType == eEditingType.DocumentDetailSerialNumbers || this.EditingType == eEditingType.OrderImportArticle ||
                    this.EditingType == eEditingType.StockImportArticle || this.EditingType == eEditingType.DocumentImportArticle)
                {
                    // Quantity is cast to int, which drops fractions: 2.7 units give 2 rows.
                    this.SerialNumberCount = (int)this.EditingDocumentDetail.Quantity;

                    if (this.EditingType == eEditingType.OrderImportArticle)
                    {
                        this.SerialNumberCount = (int)this.orderImportArticle.EditingOrderDocumentDetail.Quantity;
                    }

                    // Sales / Simplified Invoices: Under 10 units, set mode to Manual
                    if (this.Request.QueryString["TypeOfSerialNumber"] == null &&
                        this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration &&
                        DocumentHeader.EntityType == Convert.ToByte(eEntityType.Customer) &&
                        this.SerialNumberCount < MinimumQuantityForRegistrationTypeOnCustomerDocuments)
                    {
                        // Customer lines under the threshold get typed numbers instead of a
                        // generated range: 9 units switch, 10 stay Registration. A type fixed in
                        // the query string is kept.
                        this.SerialNumbers.ArticleTypeOfSerialNumberForEditing = eTypeOfControlOfSerialNumber.FullRegisterExternal;
                    }

                    // Rows are filled in order from the line's saved numbers and padded with empty
                    // rows up to the count. For example, count 4 with saved A1 and A2 gives A1,
                    // A2, blank, blank. Saved numbers that are equal without regard to case
                    // collapse into one row, so the list can be shorter than the count.
                    for (int currentSerialNumber = 1; currentSerialNumber <= this.SerialNumberCount; currentSerialNumber++)
                    {
                        if (currentSerialNumber <= this.EditingDocumentDetail.DocumentDetailSerialNumbers.Count)
                        {
                            this.SerialNumbers.Add(this.EditingDocumentDetail.DocumentDetailSerialNumbers[currentSerialNumber - 1].SerialNumber);
                        }
                        else
                        {
                            this.SerialNumbers.AddEmpty();
                        }
                    }
                }
                else if (this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers)
                {
                    // Component units are the per-unit quantity times the unit factor times the
                    // parent's total quantity, truncated. For example, 2 × 1 × 3 gives 6 rows.
                    this.SerialNumberCount = (int)(this.articleComponent.editingDocumentDetailComponent.Quantity * this.articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue * this.articleComponent.editingDocumentDetailComponent.ParentTotalQuantity);

                    // Sales / Simplified Invoices: Under 10 units, set mode to Manual
                    if (this.Request.QueryString["TypeOfSerialNumber"] == null &&
                        this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration &&
                        DocumentHeader.EntityType == Convert.ToByte(eEntityType.Customer) &&
                        this.SerialNumberCount < MinimumQuantityForRegistrationTypeOnCustomerDocuments)
                    {
                        this.SerialNumbers.ArticleTypeOfSerialNumberForEditing = eTypeOfControlOfSerialNumber.FullRegisterExternal;
                    }

                    // Same fill-and-pad as for lines, using the component's saved numbers.
                    for (int currentSerialNumber = 1; currentSerialNumber <= this.SerialNumberCount; currentSerialNumber++)
                    {
                        if (currentSerialNumber <= this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Count)
                        {
                            this.SerialNumbers.Add(this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers[currentSerialNumber - 1].SerialNumber);
                        }
                        else
                        {
                            this.SerialNumbers.AddEmpty();
                        }
                    }
                }

                // Stored so that the next postback restores this exact object.
                Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS] = this.SerialNumbers;
            }
            else
            {
                this.SerialNumbers = ((cSerialNumbers)(this.Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS]));
            }
        }

        /// <summary>
        /// Runs after OnInit has built or restored the list. On the first request it sets up
        /// buttons, visibility and focus, and may switch the edit mode at once. On every request it
        /// re-adds the rows to the table, so their posted values and events are handled.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On the first request view state is empty, so the count computed in LoadSerialNumbers
            // is saved. Postbacks read it back, since LoadSerialNumbers does not recompute it
            // then.
            if (this.ViewState["SerialNumberCount"] != null)
            {
                SerialNumberCount = (int)this.ViewState["SerialNumberCount"];
            }
            else
            {
                this.ViewState["SerialNumberCount"] = SerialNumberCount;
            }

            // An empty box leaves EditMode at Manual.
            if (!String.IsNullOrEmpty(txtEditMode.Text))
            {
                EditMode = (eEditMode)Convert.ToByte(txtEditMode.Text);
            }

            // Atribuição automática de N.ºs Série
            if (!this.IsPostBack)
            {
                this.wucButtonChangeEditingType.InitButton("ChangeEditingType", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonEditMode.InitButton("EditMode", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                this.wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = this.Window.GetCloseScript();

                this.wucButtonConfirm.Visible = this.SerialNumbers.CanEdit;
                this.wucButtonCancel.Visible = this.SerialNumbers.CanEdit;
                this.wucButtonClose.Visible = !this.SerialNumbers.CanEdit;

                // Switching between Registration and typed numbers is offered only on editable
                // customer lines of Registration articles with 1 to 49 units.
                this.wucButtonChangeEditingType.Visible = this.SerialNumbers.CanEdit &&
                    DocumentHeader.EntityType == Convert.ToByte(eEntityType.Customer) &&
                    (this.Article.TypeOfSerialNumber == Convert.ToByte(eTypeOfControlOfSerialNumber.Registration)) &&
                    this.SerialNumberCount > 0 && this.SerialNumberCount < 50;

                // The mode button shows on editable lines in these cases: customer withdrawals or
                // regulations of stock-controlled articles; supplier withdrawals of
                // non-Registration articles; and transfers of stock-controlled articles when a
                // component is edited or the header's stock sign is '-'.
                this.wucButtonEditMode.Visible = this.SerialNumbers.CanEdit &&
                    ((DocumentHeader.TransactionType == Convert.ToByte(eTransactionType.Withdraw) &&
                    ((DocumentHeader.EntityType == Convert.ToByte(eEntityType.Customer) && Article.ShouldDoStockControl == Convert.ToByte(eShouldDoStockControl.Yes)) ||
                    (DocumentHeader.EntityType == Convert.ToByte(eEntityType.Supplier) && Article.TypeOfSerialNumber != Convert.ToByte(eTypeOfControlOfSerialNumber.Registration)))) ||
                    (DocumentHeader.TransactionType == Convert.ToByte(eTransactionType.Regulation) && DocumentHeader.EntityType == Convert.ToByte(eEntityType.Customer) && Article.ShouldDoStockControl == Convert.ToByte(eShouldDoStockControl.Yes)) ||
                    (DocumentHeader.TransactionType == Convert.ToByte(eTransactionType.Transference) && Article.ShouldDoStockControl == Convert.ToByte(eShouldDoStockControl.Yes) && (this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers || DocumentHeader.StockTransactionType == "-"))
                    );

                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                // The full-register table and panel show for both full-register types, and
                // Registration has its own table. The sequence table shows only in FromSequence
                // for FullRegisterExternal.
                this.TABLEFullRegister.Visible = this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterInternal ||
                    this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterExternal;

                this.panelFullRegister.Visible = this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterInternal ||
                    this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterExternal;

                this.TABLERegistration.Visible = this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration;

                this.TABLESequence.Visible = this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterExternal &&
                    this.EditMode == eEditMode.FromSequence;

                this.TABLEQuantitiesNotAssigned.Visible = (this.EditMode == eEditMode.FromStock);

                // BindForm fills only the Registration inputs; the other types use the rows drawn
                // below.
                this.BindForm();
            }

            // Atribuição automática de N.ºs Série
            if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing != eTypeOfControlOfSerialNumber.Registration)
            {
                // The table is rebuilt from scratch on every request, and only the controls kept
                // in the session list carry the values, so the rows must be added each time.
                this.DrawTable();
            }

            // Atribuição automática de N.ºs Série
            if (!this.IsPostBack)
            {
                bool ArticleIsComponentOfFabrication = this.ArticleIsComponentOfFabrication();

                // On first load an available mode switch is pressed in code, which moves customer
                // lines from Manual to FromStock. Supplier lines switch, to FromSequence, only
                // when the configured supplier default equals the FromStock value. Components
                // fabricated under another production stay Manual.
                if (this.wucButtonEditMode.Visible && !ArticleIsComponentOfFabrication &&
                    (this.DocumentHeader.EntityType != Convert.ToByte(eEntityType.Supplier) || this.generalConfiguration.SupplierDocumentsDefaultSerialNumbersEditMode == Convert.ToByte(eEditMode.FromStock)))
                {
                    // Calling the handler directly runs the same switch, list rebuild and redraw
                    // as a click, so DrawTable runs a second time in this request.
                    this.wucButton_OnCommand("EditMode", null);
                }
                else
                {
                    if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                    {
                        // Without the switch, the window is sized for the Registration form or for
                        // the row list.
                        this.Window.Resize(450, 200, true);
                    }
                    else
                    {
                        this.Window.Resize(450, 350, true);
                    }
                }

                // Focus goes to the first input of the visible form, or to the confirm or close
                // button when there is nothing to type.
                if (this.SerialNumbers.CanEdit)
                {
                    if (SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                    {
                        this.txtRegistrationPrefix.Focus();
                    }
                    else if (SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterExternal &&
                        EditMode == eEditMode.FromSequence)
                    {
                        this.txtSequenceFirstNumber.Focus();
                    }
                    else
                    {
                        if (SerialNumbers.ListNotEmpty())
                        {
                            if (EditMode == eEditMode.FromStock)
                            {
                                SerialNumbers.GetList()[0].cbMark.Focus();
                            }
                            else
                            {
                                SerialNumbers.GetList()[0].txtSerialNumber.Focus();
                            }
                        }
                        else
                        {
                            this.wucButtonConfirm.Linkbutton.Focus();
                        }
                    }
                }
                else
                {
                    this.wucButtonClose.Linkbutton.Focus();
                }

                // The button text names the type the button will switch to.
                if (SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                {
                    this.wucButtonChangeEditingType.Text = Resource.GetString("DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToExternal");
                }
                else
                {
                    this.wucButtonChangeEditingType.Text = Resource.GetString("DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToRegistration");
                }
            }

            // Atribuição automática de N.ºs Série
            this.ResetErrors();

            this.lblSequenceFormat.ToolTip = string.Format("DocumentIssueDocumentDetailSerialNumberSequenceFormat{0}{1}", '|', '?');
            ResourceTools.UpdateTooltip(this.lblSequenceFormat);

            if (this.SerialNumbers.CanEdit)
            {
                this.OverrideFormKeyEscape(this.Window.GetCloseScript());
            }
            else
            {
                this.OverrideFormKeyEscape(this.Window.GetCloseScript());
            }
        }

        /// <summary>
        /// True only when a component is edited outside a Fabrication document and the caller
        /// passes mainProductionType equal to Fabrication. Page_Load then keeps the mode Manual.
        /// </summary>
        private bool ArticleIsComponentOfFabrication()
        {
            if (DocumentHeader.TransactionType != (byte)eTransactionType.Fabrication && this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers && Request.QueryString["mainProductionType"] != null && Convert.ToByte(Request.QueryString["mainProductionType"]) == (byte)eArticleProductionType.Fabrication)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For Registration, the prefix and first number are split from the first stored row, and
        /// that split regenerates the whole list. The inputs are locked when CanEdit is false, and
        /// the first-number box is limited to the article's digit count.
        /// </summary>
        private void BindForm()
        {
            if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
            {
                this.RefreshPrefixAndFirstNumberForSerialNumber(this.SerialNumbers.GetFirstInList());

                this.txtRegistrationPrefix.Enabled = this.SerialNumbers.CanEdit;
                this.txtRegistrationFirstNumber.Enabled = this.SerialNumbers.CanEdit;
                this.txtRegistrationFirstNumber.MaxLength = Article.SerialNumberDigits;
            }
        }

        /// <summary>
        /// Splitting and regeneration both go through BFArticle. The regeneration runs even when
        /// nothing changed, so each first load rebuilds the list from the two boxes.
        /// </summary>
        private void RefreshPrefixAndFirstNumberForSerialNumber(string firstSerialnumber)
        {
            string registrationPrefix;
            long registrationFirstNumber;

            new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration).ExtractSerialNumberPrefixAndFirstNumber(firstSerialnumber, out registrationPrefix, out registrationFirstNumber);

            this.txtRegistrationPrefix.Text = registrationPrefix;
            this.txtRegistrationFirstNumber.Text = registrationFirstNumber.ToString();

            this.RefreshSerialNumberOfRegistrationType();
        }

        /// <summary>
        /// Runs on every request, so marks left by a failed confirm disappear. Registration rows
        /// have no marks to hide.
        /// </summary>
        private void ResetErrors()
        {
            this.wucMessagePanel1.ClearMessage();

            if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing != eTypeOfControlOfSerialNumber.Registration)
            {
                foreach (cSerialNumber serialNumber in this.SerialNumbers.GetList())
                {
                    serialNumber.lblCustomValidation.Visible = false;
                }
            }
        }

        /// <summary>
        /// The not-assigned count is computed at PreRender, so it reflects ticks and typing handled
        /// earlier in the request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            this.UpdateQuantityNotAssigned();

            base.OnPreRender(e);
        }

        protected override void OnUnload(EventArgs e)
        {
            // The serial number controls live in session, so this page's handlers are detached
            // when the request ends. DrawTable attaches them again on the next request.
            if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing != eTypeOfControlOfSerialNumber.Registration)
            {
                foreach (cSerialNumber serialNumber in this.SerialNumbers.GetList())
                {
                    serialNumber.cbMark.CheckedChanged -= new EventHandler(this.cbMark_CheckedChanged);
                }
            }

            base.OnUnload(e);
        }

        #endregion

        #region TabPage_1 - Atribuição automática de N.ºs Série

        /// <summary>
        /// Rebuilds the visible table from the list on each call. FromStock shows only rows with a
        /// number in the label, sorted by that label, with a tick column. The other modes show
        /// every row in list order with a running number from 1. The header cells follow the mode.
        /// </summary>
        private void DrawTable()
        {
            bool AlternateRow = true;

            this.TABLEDocumentDetailSerialNumber.Rows.Clear();

            this.TDMark.Visible = (this.EditMode == eEditMode.FromStock);
            this.TDNumber.Visible = (this.EditMode == eEditMode.Manual);

            IEnumerable<cSerialNumber> OrderedSerialNumbers;

            if (this.EditMode == eEditMode.FromStock)
            {
                // Blank rows have no label text and are left out, so in FromStock only real
                // numbers are listed.
                OrderedSerialNumbers = SerialNumbers.GetList().Where(sn => sn.lblSerialNumber.Text != "").OrderBy(sn => sn.lblSerialNumber.Text);
            }
            else
            {
                OrderedSerialNumbers = SerialNumbers.GetList();
            }

            int number = 1;

            foreach (cSerialNumber serialNumber in OrderedSerialNumbers)
            {
                HtmlTableRow Row = HTMLTools.CreateNewRow(AlternateRow, false, "");
                AlternateRow = !AlternateRow;

                if (this.EditMode == eEditMode.FromStock)
                {
                    HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailSerialNumbersMark", "center", serialNumber.cbMark);
                    HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailSerialNumberSerialNumber", "left", serialNumber.lblSerialNumber);
                }
                else
                {
                    HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailSerialNumberNumber", (number++).ToString(), "right");
                    // Text box, label, required validator and repeat mark share one cell. Add has
                    // already hidden whichever of the text box and label does not apply.
                    HTMLTools.AddCell(Row, "cDocumentIssueDocumentDetailSerialNumberSerialNumber", "left", serialNumber.txtSerialNumber, serialNumber.lblSerialNumber, serialNumber.rfvSerialNumber, serialNumber.lblCustomValidation);
                }

                this.TABLEDocumentDetailSerialNumber.Rows.Add(Row);

                // Atribuição manual de N.ºs Série - Pesquisar e Atribuir
                serialNumber.cbMark.CheckedChanged -= new EventHandler(this.cbMark_CheckedChanged);
                // Detaching first keeps a single subscription when DrawTable runs twice in one
                // request, as on first load when the mode switch redraws.
                serialNumber.cbMark.CheckedChanged += new EventHandler(this.cbMark_CheckedChanged);
            }
        }

        #region Registration Mode Edit Methods

        protected void txtRegistrationPrefix_TextChanged(object sender, EventArgs e)
        {
            // Trimmed before validation, so a prefix of only spaces counts as empty.
            txtRegistrationPrefix.Text = txtRegistrationPrefix.Text.Trim();

            // The list is regenerated only for a valid prefix; an invalid one leaves the previous
            // list in place.
            if (this.ValidateRegistrationPrefix())
            {
                this.RefreshSerialNumberOfRegistrationType();
            }
        }

        protected void txtRegistrationFirstNumber_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateRegistrationFirstNumber())
            {
                this.RefreshSerialNumberOfRegistrationType();
            }
        }

        /// <summary>
        /// Sets the custom validator's state by hand rather than through a server validate event. A
        /// failure also moves focus to the box.
        /// </summary>
        private bool ValidateRegistrationPrefix()
        {
            cvRegistrationPrefix.IsValid = false;

            if (!String.IsNullOrEmpty(txtRegistrationPrefix.Text))
            {
                cvRegistrationPrefix.IsValid = true;
            }
            else
            {
                txtRegistrationPrefix.Focus();
            }

            return cvRegistrationPrefix.IsValid;
        }

        private bool ValidateRegistrationFirstNumber()
        {
            cvRegistrationFirstNumber.IsValid = false;

            long n;

            // Any text that Int64.TryParse accepts passes, including a leading sign or surrounding
            // spaces.
            if (Int64.TryParse(txtRegistrationFirstNumber.Text, out n))
            {
                cvRegistrationFirstNumber.IsValid = true;
            }
            else
            {
                txtRegistrationFirstNumber.Focus();
            }

            return cvRegistrationFirstNumber.IsValid;
        }

        /// <summary>
        /// Generates SerialNumberCount numbers from the upper-cased prefix and the first number,
        /// using the article's digit count. It replaces the list, stores it and shows the first and
        /// last numbers. The labels are cleared first, so an unparsable first number leaves them
        /// blank and the list as it was.
        /// </summary>
        private void RefreshSerialNumberOfRegistrationType()
        {
            lblRegistrationFirstNumberInfoValue.Text = "";
            lblRegistrationLastNumberInfoValue.Text = "";

            long firstNumber;

            if (Int64.TryParse(this.txtRegistrationFirstNumber.Text, out firstNumber))
            {
                List<string> Ret = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, generalConfiguration).GenerateSerialNumbers(this.txtRegistrationPrefix.Text.ToUpper(), firstNumber, this.SerialNumberCount, Article.SerialNumberDigits);

                this.SerialNumbers.AssignList(Ret);

                this.Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS] = this.SerialNumbers;

                if (this.SerialNumbers.ListNotEmpty())
                {
                    this.lblRegistrationFirstNumberInfoValue.Text = this.SerialNumbers.GetFirstInList();
                    this.lblRegistrationLastNumberInfoValue.Text = this.SerialNumbers.GetLastInList();
                }
            }
        }

        #endregion

        #region Sequence Mode Edit Methods

        protected void txtSequenceFirstNumber_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateSequenceFirstNumber())
            {
                this.RefreshSerialNumberOfSequenceType();
            }
        }

        protected void txtSequenceFormat_TextChanged(object sender, EventArgs e)
        {
            // The pattern is normalised before validation, so the check and the generator see the
            // same text.
            this.txtSequenceFormat.Text = this.FixSequenceFormat(this.txtSequenceFormat.Text);

            if (this.ValidateSequenceFormat())
            {
                this.RefreshSerialNumberOfSequenceType();
            }
        }

        /// <summary>
        /// Trims and upper-cases the pattern, then turns everything between the first and last
        /// question mark into question marks, making one block of placeholders: ab?x?9 becomes
        /// AB???9. With fewer than two question marks, only the trimming and upper-casing apply.
        /// </summary>
        private string FixSequenceFormat(string format)
        {
            char[] ArrayChars = format.Trim().ToUpper().ToArray();
            int IndexOfFirstQ = format.IndexOf('?');
            int IndexOfLastQ = format.LastIndexOf('?');

            if (IndexOfFirstQ >= 0 && IndexOfFirstQ != IndexOfLastQ)
            {
                for (int i = (IndexOfFirstQ + 1); i < IndexOfLastQ; i++)
                {
                    ArrayChars[i] = '?';
                }
            }
            return string.Join("", ArrayChars);
        }

        private bool ValidateSequenceFirstNumber()
        {
            cvSequenceFirstNumber.IsValid = false;

            long n;

            if (Int64.TryParse(this.txtSequenceFirstNumber.Text, out n))
            {
                cvSequenceFirstNumber.IsValid = true;
            }
            else
            {
                txtSequenceFirstNumber.Focus();
            }

            return cvSequenceFirstNumber.IsValid;
        }

        private bool ValidateSequenceFormat()
        {
            cvSequenceFormat.IsValid = false;

            // An empty pattern or one with a question mark passes; anything else shows a warning
            // that names the required character.
            if (String.IsNullOrEmpty(this.txtSequenceFormat.Text) || this.txtSequenceFormat.Text.IndexOf('?') >= 0)
            {
                cvSequenceFormat.IsValid = true;
            }

            if (!cvSequenceFormat.IsValid)
            {
                this.txtSequenceFormat.Focus();
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueSerialNumberInvalidFormat", '?'), false);
            }

            return cvSequenceFormat.IsValid;
        }

        /// <summary>
        /// Uses the generator overload that takes the first number, the pattern and the count. Like
        /// the Registration refresh, it replaces and stores the list, and leaves it untouched when
        /// the first number does not parse.
        /// </summary>
        private void RefreshSerialNumberOfSequenceType()
        {
            lblSequenceFirstNumberInfoValue.Text = "";
            lblSequenceLastNumberInfoValue.Text = "";

            long firstNumber;

            if (Int64.TryParse(this.txtSequenceFirstNumber.Text, out firstNumber))
            {
                List<string> Ret = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration).GenerateSerialNumbers(firstNumber, this.txtSequenceFormat.Text.ToUpper(), this.SerialNumberCount);

                this.SerialNumbers.AssignList(Ret);

                this.Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS] = this.SerialNumbers;

                if (this.SerialNumbers.ListNotEmpty())
                {
                    this.lblSequenceFirstNumberInfoValue.Text = this.SerialNumbers.GetFirstInList();
                    this.lblSequenceLastNumberInfoValue.Text = this.SerialNumbers.GetLastInList();
                }
            }
        }

        #endregion

        #region cbMark Edit Methods

        /// <summary>
        /// Finds the row by control reference and mirrors the tick into its hidden text box: a tick
        /// copies the stored number, and an untick clears it. Validation and saving read
        /// txtSerialNumber.Text, so a tick counts there only through this copy.
        /// </summary>
        private void cbMark_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbMark = (CheckBox)sender;

            // Single throws when the control is not in exactly one row, so the handler must be
            // attached only to controls of the current list.
            cSerialNumber sn = this.SerialNumbers.GetList().Where(sn2 => sn2.cbMark == cbMark).Single();

            if (cbMark.Checked)
            {
                sn.txtSerialNumber.Text = sn.SerialNumber;
            }
            else
            {
                sn.txtSerialNumber.Text = "";
            }
        }

        #endregion

        /// <summary>
        /// Handles the three wired buttons by command name. Cancel and Close only run client close
        /// script.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            #region Buttons Actions

            switch (command)
            {
                case "ChangeEditingType":
                    {
                        // Reopens the page with the other type. The new request is not a postback,
                        // so LoadSerialNumbers builds a fresh list of that type from the line's
                        // saved numbers.
                        var dictionary = new Dictionary<string, string>();
                        if (SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                        {
                            // LoadSerialNumbers looks this value up as TypeOfSerialNumber;
                            // query-string keys match without regard to case.
                            dictionary.Add("typeofserialnumber", ((byte)eTypeOfControlOfSerialNumber.FullRegisterExternal).ToString());
                        }
                        else
                        {
                            dictionary.Add("typeofserialnumber", ((byte)eTypeOfControlOfSerialNumber.Registration).ToString());
                        }

                        this.Response.Redirect(string.Format("DocumentIssueDocumentDetailSerialnumbers.aspx{0}", GetPageURLParameters(dictionary)));
                    }
                    break;

                case "EditMode":
                    {
                        // The old mode is kept because UpdateList must read the chosen numbers the
                        // way that mode stores them.
                        eEditMode CurrentEditMode = EditMode;

                        // Modes cycle: Manual goes to FromSequence for suppliers and to FromStock
                        // for everyone else, while FromStock and FromSequence both go back to
                        // Manual.
                        if (this.EditMode == eEditMode.Manual)
                        {
                            if (DocumentHeader.EntityType == Convert.ToByte(eEntityType.Supplier))
                            {
                                this.EditMode = eEditMode.FromSequence;

                                this.TABLEFullRegister.Visible = false;
                                this.panelFullRegister.Visible = false;
                                this.TABLESequence.Visible = true;

                                this.Window.Resize(450, 190, true);

                                this.txtSequenceFirstNumber.Focus();
                            }
                            else
                            {
                                this.EditMode = eEditMode.FromStock;

                                this.panelFullRegister.CssClass = "cDocumentDetailPanelSerialNumberEditModeFromStock";
                            }
                        }
                        else if (this.EditMode == eEditMode.FromStock)
                        {
                            // Leaving FromStock is refused when more numbers are ticked than there
                            // are units, for example 6 ticks for 5 units. The mode stays, and the
                            // list is rebuilt with the same ticks.
                            if (this.SerialNumbers.GetSelected(CurrentEditMode).Count() <= this.SerialNumberCount)
                            {
                                this.EditMode = eEditMode.Manual;

                                this.panelFullRegister.CssClass = "cDocumentDetailPanelSerialNumberEditModeManual";
                            }
                            else
                            {
                                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailSerialNumbersSelectedQuantityIsGreaterThanTheDefinedFromDetail"), false);
                            }
                        }
                        else if (this.EditMode == eEditMode.FromSequence)
                        {
                            this.EditMode = eEditMode.Manual;

                            this.panelFullRegister.CssClass = "cDocumentDetailPanelSerialNumberEditModeManual";

                            this.TABLEFullRegister.Visible = true;
                            this.panelFullRegister.Visible = true;
                            this.TABLESequence.Visible = false;

                            this.Window.Resize(450, 350, true);
                        }

                        // The hidden box carries the new mode to the next request, where Page_Load
                        // reads it.
                        this.txtEditMode.Text = Convert.ToByte(this.EditMode).ToString();
                        this.txtScrollPosition.Text = "";

                        this.TABLEQuantitiesNotAssigned.Visible = (this.EditMode == eEditMode.FromStock);

                        // The rebuild and redraw must follow the mode change, since both read
                        // EditMode.
                        this.UpdateList(CurrentEditMode);

                        this.DrawTable();
                    }
                    break;

                case "Confirm":
                    this.ConfirmForm();
                    break;
            }

            #endregion
        }

        #region Summary Methods

        /// <summary>
        /// Rebuilds the rows for the edit mode just chosen, keeping the numbers chosen in the
        /// previous mode. FromStock lists the numbers in stock in the source warehouse, ticking
        /// the chosen ones; the other modes hold one row per unit, the chosen numbers first.
        /// </summary>
        private void UpdateList(eEditMode previousEditMode)
        {
            // Registration rows have no controls; they are regenerated from the prefix instead.
            if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
            {
                return;
            }

            // Chosen numbers are trimmed, upper-cased and deduplicated, read from the label in
            // FromStock and from the text box otherwise. For example, ' a1 ', 'A1' and 'b2' give
            // A1 and B2.
            List<string> chosenSerialNumbers = this.SerialNumbers.GetSelected(previousEditMode)
                .Select(sn => (previousEditMode == eEditMode.FromStock ? sn.lblSerialNumber.Text : sn.txtSerialNumber.Text).Trim().ToUpper())
                .Distinct().ToList();

            // Clearing before adding restarts the row IDs at 0.
            this.SerialNumbers.ClearList();

            if (this.EditMode == eEditMode.FromStock)
            {
                // Stock numbers are those with a positive current quantity for this article in the
                // header's source warehouse, upper-cased, distinct and sorted.
                List<string> serialNumbersInStock = this.CompanyDatabase.ArticleStockBySerialNumbers
                    .Where(s => s.ArticleStock.ArticleID == this.Article.ID && s.ArticleStock.WarehouseID == this.DocumentHeader.SourceWarehouseID && s.Current > 0)
                    .Select(s => s.ArticleSerialNumber.SerialNumber.ToUpper()).Distinct().OrderBy(s => s).ToList();

                // Chosen numbers come first, then stock numbers not already chosen; chosen rows
                // are ticked with the text box filled. For example, chosen A2 with stock A1, A2,
                // A3 gives A2 ticked and A1 and A3 unticked. A chosen number that is not in stock
                // stays in the list, ticked.
                foreach (string serialNumber in chosenSerialNumbers.Union(serialNumbersInStock))
                {
                    cSerialNumber sn = this.SerialNumbers.Add(serialNumber);
                    sn.cbMark.Checked = chosenSerialNumbers.Contains(serialNumber);
                    sn.txtSerialNumber.Text = sn.cbMark.Checked ? serialNumber : "";
                }
            }
            else
            {
                // Builds exactly SerialNumberCount rows: chosen numbers first, then blanks, with
                // chosen numbers beyond the count dropped. For example, 4 units with A1 and A3
                // give A1, A3, blank, blank.
                for (int currentSerialNumber = 0; currentSerialNumber < this.SerialNumberCount; currentSerialNumber++)
                {
                    if (currentSerialNumber < chosenSerialNumbers.Count)
                    {
                        this.SerialNumbers.Add(chosenSerialNumbers[currentSerialNumber]);
                    }
                    else
                    {
                        this.SerialNumbers.AddEmpty();
                    }
                }
            }

            this.Session[SESSION_NAME_DOCUMENT_DETAIL_SERIALNUMBERS] = this.SerialNumbers;
        }

        private void UpdateQuantityNotAssigned()
        {
            // Units minus chosen rows for the current mode. For 5 units, 7 chosen shows -2 in the
            // over-assigned style, 3 chosen shows 2 in the under-assigned style, and 5 chosen
            // shows 0 plainly.
            int QuantityNotAssigned = this.SerialNumberCount - this.SerialNumbers.GetSelected(this.EditMode).Count();

            this.lblQuantityWithoutSerialNumbersAssignedValue.Text = QuantityNotAssigned.ToString();

            if (QuantityNotAssigned < 0)
            {
                this.lblQuantityWithoutSerialNumbersAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesMoreQuantityAssigned";
            }
            else if (QuantityNotAssigned > 0)
            {
                this.lblQuantityWithoutSerialNumbersAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesLessQuantityAssigned";
            }
            else
            {
                this.lblQuantityWithoutSerialNumbersAssignedValue.CssClass = "cFormLabelInfo";
            }
        }

        #endregion

        /// <summary>
        /// Runs the checks in order and stops at the first kind of error: Registration inputs,
        /// sequence inputs, repeats within the list, numbers already used in the document, the
        /// chosen count against the units, and stock that would go negative. It shows a message and
        /// returns false; the repeat checks also mark the rows involved.
        /// </summary>
        private bool ValidSerialNumbers()
        {
            string errorString = "";

            if (SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
            {
                // Registration checks only its two inputs; the generated numbers are not checked
                // further here.
                if (!ValidateRegistrationPrefix() || !ValidateRegistrationFirstNumber())
                {
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return false;
                }
            }
            else
            {
                if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.FullRegisterExternal &&
                    this.EditMode == eEditMode.FromSequence)
                {
                    if (!ValidateSequenceFirstNumber())
                    {
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                        return false;
                    }

                    // ValidateSequenceFormat shows its own message, so none is added here.
                    if (!ValidateSequenceFormat())
                    {
                        return false;
                    }
                }

                // Validar se existem dentro da propria lista nºs de série repetidos
                foreach (cSerialNumber serialNumber1 in this.SerialNumbers.GetList().Where(sn => !String.IsNullOrEmpty(sn.txtSerialNumber.Text)))
                {
                    // Each row is compared with every row, itself included, so a count above one
                    // means a repeat. For example, a1, A1 and b2 mark the first two rows.
                    if (this.SerialNumbers.GetList().Where(sn => sn.txtSerialNumber.Text.ToUpper() == serialNumber1.txtSerialNumber.Text.ToUpper()).Count() > 1)
                    {
                        serialNumber1.lblCustomValidation.Visible = true;

                        errorString = Resource.GetString("DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInCurrentList");
                    }
                }

                // The document check runs only when the list has no repeats and the article's
                // stock control is not No.
                if (String.IsNullOrEmpty(errorString) && this.Article.ShouldDoStockControl != Convert.ToByte(eShouldDoStockControl.No))
                {
                    string[] anyList = new string[0];
                    int articleIdForEmptyConditionOnFabrication = 0;

                    if (this.EditingType == eEditingType.DocumentDetailSerialNumbers || this.EditingType == eEditingType.DocumentImportArticle ||
                        this.EditingType == eEditingType.StockImportArticle || this.EditingType == eEditingType.OrderImportArticle)
                    {
                        // Validar se os n.ºs de série já existem no documento
                        articleIdForEmptyConditionOnFabrication = this.Article.ID;
                    }
                    else if (this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers)
                    {
                        // Validar se os n.ºs de série dos componentes da fabrica já existem no documento
                        // Se o artigo da fabrica esta a ser editado, este também terá que ser considerado na validação
                        articleIdForEmptyConditionOnFabrication = this.articleComponent.editingDocumentDetailComponent.ArticleComponentID;
                    }

                    if (articleIdForEmptyConditionOnFabrication != 0)
                    {
                        // Asks BFDocument which of the upper-cased numbers are invalid in this
                        // document for the article or component article, passing the operation ID
                        // and the edited line's ID, each 0 when missing.
                        anyList = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).GetInvalidSerialNumbersForDocument(DocumentHeader.ID, articleIdForEmptyConditionOnFabrication, this.SerialNumbers.GetList().Where(sn => !String.IsNullOrEmpty(sn.txtSerialNumber.Text)).Select(sn => sn.txtSerialNumber.Text.ToUpper()).ToArray(), new int[] { this.PageOperationID ?? 0, this.EditingDocumentDetail != null ? this.EditingDocumentDetail.ID : 0 }).ToArray();

                        if (anyList.Any())
                        {
                            foreach (cSerialNumber serialNumber1 in this.SerialNumbers.GetList().Where(sn => !String.IsNullOrEmpty(sn.txtSerialNumber.Text)))
                            {
                                // Returned numbers are compared, upper-cased, with each row to
                                // mark the rows involved.
                                if (anyList.Contains(serialNumber1.txtSerialNumber.Text.ToUpper()))
                                {
                                    serialNumber1.lblCustomValidation.Visible = true;
                                }
                            }

                            errorString = Resource.GetString("DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInDocument");
                        }
                    }
                }

                if (String.IsNullOrEmpty(errorString))
                {
                    // Validar as quantidades selecionadas
                    int QuantitySelected = this.SerialNumbers.GetSelected(EditMode).Count();

                    if (QuantitySelected > this.SerialNumberCount)
                    {
                        errorString = Resource.GetString("DocumentIssueDocumentDetailSerialNumbersSelectedQuantityIsGreaterThanTheDefinedFromDetail");
                    }
                    else if (QuantitySelected < this.SerialNumberCount)
                    {
                        errorString = Resource.GetString("DocumentIssueSelectedSerialNumbersQuantityIsDifferentFromDetail");
                    }
                }

                if (String.IsNullOrEmpty(errorString))
                {
                    // Validar se algum dos nºs de série gerados ficaria em stock negativo
                    if ((this.EditingType == eEditingType.DocumentDetailSerialNumbers || this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers) && Article.ShouldDoStockControl == Convert.ToByte(eShouldDoStockControl.Yes))
                    {
                        if (this.EditingType == eEditingType.DocumentDetailSerialNumbers)
                        {
                            // Limpar os nºs de série gerados automáticamente/manualmente na alteração
                            this.EditingDocumentDetail.DocumentDetailSerialNumbers.Clear();
                        }
                        else if (this.EditingType == eEditingType.DocumentDetailCompositionSerialNumbers)
                        {
                            // Limpar os nºs de série gerados automáticamente/manualmente na alteração
                            this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Clear();
                        }

                        Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration);

                        foreach (cSerialNumber sn in this.SerialNumbers.GetList().Where(sn => !String.IsNullOrEmpty(sn.txtSerialNumber.Text)))
                        {
                            ArticleSerialNumber serialNumber = bfArticle.GetArticleSerialNumber(this.Article.ID, sn.txtSerialNumber.Text.ToUpper(), true);

                            if (this.EditingType == eEditingType.DocumentDetailSerialNumbers)
                            {
                                this.EditingDocumentDetail.DocumentDetailSerialNumbers.Add(new DocumentDetailSerialNumber() { ArticleSerialNumberID = serialNumber.ID, SerialNumber = sn.SerialNumber });
                            }
                            else
                            {
                                this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { ArticleSerialNumberID = serialNumber.ID, SerialNumber = sn.SerialNumber });
                            }
                        }

                        // Verificar os constrangimentos de stock
                        if (this.EditingDocumentDetail != null)
                        {
                            Web.BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);

                            // A saved line is checked as a replacement of its stored version, an
                            // unsaved one as an insertion. For components this runs only when a
                            // saved line was loaded.
                            if ((this.PageOperationID ?? 0) > 0 ? bfDocument.HasEnoughStockForReplacingDocumentDetail(this.DocumentHeader, (int)this.PageOperationID, this.EditingDocumentDetail) : bfDocument.HasEnoughStockForInsertingDocumentDetail(this.DocumentHeader, this.EditingDocumentDetail))
                            {
                                // Todos os elementos têm stock. Pode confirmar
                            }
                            else
                            {
                                // Error message with detailed article
                                var firstArticleWithoutEnoughStock = bfDocument.listArticleWithoutEnoughStockForOperation.First();

                                // The message names the article when the shortage is not tied to a
                                // serial number; otherwise it names the serial number, looked up
                                // by ID.
                                if (firstArticleWithoutEnoughStock.ArticleSerialNumberID == null)
                                {
                                    errorString = Resource.GetFormatedString("DocumentIssueCantUpdateArticleStockWillBeNegative", firstArticleWithoutEnoughStock.ArticleCode);
                                }
                                else
                                {
                                    var serialNumber = this.CompanyDatabase.ArticleSerialNumbers.Where(asn => asn.ID == firstArticleWithoutEnoughStock.ArticleSerialNumberID).SingleOrDefault();

                                    errorString = Resource.GetFormatedString("DocumentIssueCantUpdateSerialNumberStockWillBeNegative", serialNumber.SerialNumber);
                                }
                            }
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(errorString))
            {
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), errorString, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops on any validation failure. It then clears the target serial list, adds the chosen
        /// numbers, copies fabricated components' numbers when needed, and finally tells the parent
        /// window. For a saved line, old numbers are deleted and new ones inserted directly in the
        /// database, each with its stock movement.
        /// </summary>
        private void ConfirmForm()
        {
            // Atribuição automática de N.ºs Série
            if (!this.ValidSerialNumbers())
            {
                return;
            }

            Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);

            // Passed to every SetStock call below.
            bool stockControlConfiguration = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            switch (this.EditingType)
            {
                case eEditingType.DocumentDetailSerialNumbers:
                case eEditingType.OrderImportArticle:
                case eEditingType.StockImportArticle:
                case eEditingType.DocumentImportArticle:
                    if ((PageOperationID ?? 0) > 0)
                    {
                        // Each stored number of the saved line has its stock movement reversed
                        // before its row is deleted: one unit with the opposite sign, where '+'
                        // becomes '-' and anything else becomes '+'. This applies only to
                        // stock-controlled articles with a linked serial record, and '=' on the
                        // line or the header means no movement. Changes are submitted row by row.
                        foreach (DocumentDetailSerialNumber ddb in CompanyDatabase.DocumentDetailSerialNumbers.Where(ddb => ddb.DocumentDetailID == PageOperationID))
                        {
                            if (this.EditingDocumentDetail.StockTransactionType != "=" && this.DocumentHeader.StockTransactionType != "=" && ddb.ArticleSerialNumberID != null && this.EditingDocumentDetail.Article.ShouldDoStockControl == (byte)eShouldDoStockControl.Yes)
                            {
                                bfArticle.SetStock(stockControlConfiguration, Article.ID, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID, 1, null, null, null, ddb.ArticleSerialNumberID, (this.EditingDocumentDetail.StockTransactionType == "+" ? "-" : "+"), (eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);
                            }
                            CompanyDatabase.DocumentDetailSerialNumbers.DeleteOnSubmit(ddb);
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                    else
                    {
                        // An unsaved line is cleared in memory only.
                        this.EditingDocumentDetail.DocumentDetailSerialNumbers.Clear();
                    }
                    break;

                case eEditingType.DocumentDetailCompositionSerialNumbers:
                    // Component numbers are replaced in the in-memory component only; nothing is
                    // written to the database for them here.
                    this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Clear();
                    break;
            }

            // Collects the article serial-number IDs used to find the fabrication of each unit. It
            // is filled only for stock-controlled articles.
            List<int> componentsArticleSerialNumbersIDs = new List<int>();

            // Guardar na classe
            foreach (cSerialNumber serialNumber in this.SerialNumbers.GetSelected(this.EditMode))
            {
                string auxSerialNumberString;

                // Registration rows keep their number only in SerialNumber. Other rows are read
                // from the text box, which FromStock fills through cbMark_CheckedChanged.
                if (this.SerialNumbers.ArticleTypeOfSerialNumberForEditing == eTypeOfControlOfSerialNumber.Registration)
                {
                    auxSerialNumberString = serialNumber.SerialNumber.ToUpper();
                }
                else
                {
                    auxSerialNumberString = serialNumber.txtSerialNumber.Text.ToUpper();
                }

                int? ArticleSerialnumberID = null;

                if (Article.ShouldDoStockControl == (byte)eShouldDoStockControl.Yes)
                {
                    // Stock-controlled articles link each number to its article serial-number
                    // record, and that record's ID is saved with the row.
                    ArticleSerialNumber auxSerialNumber = bfArticle.GetArticleSerialNumber(this.Article.ID, auxSerialNumberString, true);

                    ArticleSerialnumberID = auxSerialNumber.ID;

                    componentsArticleSerialNumbersIDs.Add(ArticleSerialnumberID.Value);
                }

                switch (this.EditingType)
                {
                    case eEditingType.DocumentDetailSerialNumbers:
                    case eEditingType.OrderImportArticle:
                    case eEditingType.StockImportArticle:
                    case eEditingType.DocumentImportArticle:
                        // The row ID reuses the list position of the row.
                        DocumentDetailSerialNumber dds = new DocumentDetailSerialNumber() { ID = serialNumber.ID, ArticleSerialNumberID = ArticleSerialnumberID, SerialNumber = auxSerialNumberString };

                        if ((PageOperationID ?? 0) > 0)
                        {
                            //StockChanges
                            if (this.EditingDocumentDetail.StockTransactionType != "=" && this.DocumentHeader.StockTransactionType != "=" && ArticleSerialnumberID != null)
                            {
                                // New numbers move stock with the line's own sign, the reverse of
                                // the removal above.
                                bfArticle.SetStock(stockControlConfiguration, Article.ID, DocumentHeader.SourceWarehouseID, DocumentHeader.TargetWarehouseID, 1, null, null, null, ArticleSerialnumberID, this.EditingDocumentDetail.StockTransactionType, (eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);
                            }

                            // Saved lines get the row inserted and submitted at once; unsaved
                            // lines keep it in memory.
                            dds.DocumentDetailID = this.PageOperationID ?? 0;

                            CompanyDatabase.DocumentDetailSerialNumbers.InsertOnSubmit(dds);
                            CompanyDatabase.SubmitChanges();
                        }
                        else
                        {
                            this.EditingDocumentDetail.DocumentDetailSerialNumbers.Add(dds);
                        }
                        break;

                    case eEditingType.DocumentDetailCompositionSerialNumbers:
                        this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { ID = serialNumber.ID, ArticleSerialNumberID = ArticleSerialnumberID, SerialNumber = auxSerialNumberString });
                        break;
                }
            }

            // Produção Produtos Compostos e Kits (Fabricação):
            if (this.EditingDocumentDetail != null && this.DocumentHeader.TransactionType != (byte)eTransactionType.Fabrication && this.EditingDocumentDetail.Article.ArticleType == (byte)eArticleType.Composition && this.EditingDocumentDetail.ProductionType == eArticleProductionType.Fabrication)
            {
                // Only fabricated composition articles outside a Fabrication document take
                // component numbers from their fabrication. Component editing has no case here, so
                // it takes nothing.
                switch (this.EditingType)
                {
                    case eEditingType.DocumentDetailSerialNumbers:
                    case eEditingType.OrderImportArticle:
                    case eEditingType.StockImportArticle:
                    case eEditingType.DocumentImportArticle:
                        if ((PageOperationID ?? 0) > 0)
                        {
                            // Saved lines are updated in the database, unsaved ones in the editing
                            // object.
                            SetComponentsSerials((int)PageOperationID, componentsArticleSerialNumbersIDs, this.EditingDocumentDetail.ArticleID);
                        }
                        else
                        {
                            SetComponentsSerials(ref this.EditingDocumentDetail, componentsArticleSerialNumbersIDs, this.EditingDocumentDetail.ArticleID);
                        }
                        break;
                }
            }

            // The parent is told in one of three ways: ConfirmDetails() when
            // CallDetailConfirmation is 1, or the named function when OnConfirmFunction is given.
            // With neither, the window closes, but only for plain line and document-import
            // editing.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                this.Window.ExecuteJavascript(this.Window.ParentID, "ConfirmDetails()", this.Window.ID);
            }
            else
            {
                if (Request.QueryString["OnConfirmFunction"] == null)
                {
                    if (this.EditingType == eEditingType.DocumentDetailSerialNumbers || this.EditingType == eEditingType.DocumentImportArticle)
                    {
                        this.Window.Close();
                    }
                }
                else if (Regex.IsMatch(Request.QueryString["OnConfirmFunction"], @"^[A-Za-z_$][\w$.]*$"))
                {
                    // Only a name made of letters, digits, underscores, dollar signs and dots, not
                    // starting with a digit or dot, is called, for example Grid.Refresh; the page
                    // appends the call parentheses. A value that fails the match calls nothing and
                    // leaves the window open.
                    this.Window.ExecuteJavascript(this.Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), this.Window.ID);
                }
            }
        }

        /// <summary>
        /// The fabrication line that produced the serial number of the article, and the position
        /// of that unit among the numbers the line produced.
        /// </summary>
        private DocumentDetail GetFabricationDetailOfSerialNumber(int articleSerialNumberID, int articleID, out int unitIndex)
        {
            unitIndex = 0;

            // Picks the newest non-deleted Fabrication document line, by document date, of the
            // same article that holds this serial number.
            DocumentDetailSerialNumber producedSerialNumber = CompanyDatabase.DocumentDetailSerialNumbers
                .Where(ddsn => ddsn.ArticleSerialNumberID == articleSerialNumberID && ddsn.DocumentDetail.ArticleID == articleID && ddsn.DocumentDetail.DocumentHeader.TransactionType == (byte)eTransactionType.Fabrication && !ddsn.DocumentDetail.DocumentHeader.IsDeleted)
                .OrderByDescending(ddsn => ddsn.DocumentDetail.DocumentHeader.DocumentDate).FirstOrDefault();

            if (producedSerialNumber == null)
            {
                return null;
            }

            // The unit position counts the line's serial rows with a smaller ID: rows 10, 11 and
            // 12 give position 2 for the number in row 12. When no such line exists, the method
            // returns null with position 0.
            unitIndex = CompanyDatabase.DocumentDetailSerialNumbers.Count(ddsn => ddsn.DocumentDetailID == producedSerialNumber.DocumentDetailID && ddsn.ID < producedSerialNumber.ID);

            return producedSerialNumber.DocumentDetail;
        }

        /// <summary>
        /// Gives the components of the saved detail the serial numbers they were fabricated with.
        /// </summary>
        private void SetComponentsSerials(int documentDetailID, List<int> articleSerialNumbersIDs, int articleID)
        {
            // All component numbers of the saved line are removed first, then refilled unit by
            // unit from each fabrication.
            ClearComponentsSerialnumbers(documentDetailID, null);

            foreach (int articleSerialNumberID in articleSerialNumbersIDs)
            {
                int unitIndex;
                DocumentDetail fabricationDetail = GetFabricationDetailOfSerialNumber(articleSerialNumberID, articleID, out unitIndex);

                if (fabricationDetail != null)
                {
                    // Starts at the fabrication line's top-level compositions, skipping as many
                    // component numbers as the unit's position.
                    CopySerialnumbers(unitIndex, this.CompanyDatabase.DocumentDetailCompositions.Where(ddc => ddc.DocumentDetailID == fabricationDetail.ID && ddc.ParentDocumentDetailCompositionID == null), documentDetailID, null);
                }
            }
        }

        /// <summary>
        /// Gives the components of the detail being edited the serial numbers they were fabricated
        /// with.
        /// </summary>
        private void SetComponentsSerials(ref cEditingDocumentDetail editingDocumentDetail, List<int> articleSerialNumbersIDs, int articleID)
        {
            // Same clearing and refilling, applied to the in-memory component tree.
            ClearComponentsSerialnumbers(ref editingDocumentDetail.DocumentDetailCompositions);

            foreach (int articleSerialNumberID in articleSerialNumbersIDs)
            {
                int unitIndex;
                DocumentDetail fabricationDetail = GetFabricationDetailOfSerialNumber(articleSerialNumberID, articleID, out unitIndex);

                if (fabricationDetail != null)
                {
                    CopySerialnumbers(unitIndex, this.CompanyDatabase.DocumentDetailCompositions.Where(ddc => ddc.DocumentDetailID == fabricationDetail.ID && ddc.ParentDocumentDetailCompositionID == null), ref editingDocumentDetail.DocumentDetailCompositions);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, clearing the numbers at every level of nested compositions.
        /// </summary>
        private void ClearComponentsSerialnumbers(ref List<cEditingDocumentDetailComponent> documentDetailCompositions)
        {
            foreach (cEditingDocumentDetailComponent documentDetailComposition in documentDetailCompositions)
            {
                documentDetailComposition.DocumentDetailCompositionSerialNumbers.Clear();

                if (documentDetailComposition.ArticleType == eArticleType.Composition)
                {
                    ClearComponentsSerialnumbers(ref documentDetailComposition.DocumentDetailCompositionComponents);
                }
            }
        }

        /// <summary>
        /// Matches each source composition that has numbers to the first target of the same
        /// component article at this level. It copies the source numbers from position
        /// quantityToSkip on, so skipping 2 of five copies the last three, then recurses into
        /// nested compositions with no skip. Sources without numbers or without a matching target
        /// are passed over, together with their subtree.
        /// </summary>
        private void CopySerialnumbers(int quantityToSkip, IQueryable<DocumentDetailComposition> sourceDocumentDetailCompositions, ref List<cEditingDocumentDetailComponent> targetDocumentDetailCompositions)
        {
            foreach (DocumentDetailComposition sourceDocumentDetailComposition in sourceDocumentDetailCompositions)
            {
                if (sourceDocumentDetailComposition.DocumentDetailCompositionSerialNumbers.Any())
                {
                    // Article wanted by the source into the targets
                    cEditingDocumentDetailComponent targetEditingDocumentDetailComponent = targetDocumentDetailCompositions.FirstOrDefault(ddc => ddc.ArticleComponentID == sourceDocumentDetailComposition.ArticleComponentID);

                    if (targetEditingDocumentDetailComponent != null)
                    {
                        int currentIndex = 0;

                        foreach(var source in sourceDocumentDetailComposition.DocumentDetailCompositionSerialNumbers)
                        {
                            if (currentIndex >= quantityToSkip)
                            {
                                targetEditingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { ArticleSerialNumberID = source.ArticleSerialNumberID, SerialNumber = source.SerialNumber });
                            }

                            currentIndex++;
                        }

                        // Article component wanted by the source into the targets
                        if (sourceDocumentDetailComposition.ArticleType == (byte)eArticleType.Composition)
                        {
                            IQueryable<DocumentDetailComposition> queryNewSourceDocumentDetailCompositions = this.CompanyDatabase.DocumentDetailCompositions.Where(ddc => ddc.ParentDocumentDetailCompositionID == sourceDocumentDetailComposition.ID);

                            CopySerialnumbers(0, queryNewSourceDocumentDetailCompositions, ref targetEditingDocumentDetailComponent.DocumentDetailCompositionComponents);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes composition serial rows level by level, submitting after each composition: the
        /// top level when the parent is null, then the children of each nested composition.
        /// </summary>
        private void ClearComponentsSerialnumbers(int documentDetailID, int? parentDocumentDetailCompositionID)
        {
            foreach (DocumentDetailComposition documentDetailComposition in this.CompanyDatabase.DocumentDetailCompositions.Where(ddc => ddc.DocumentDetailID == documentDetailID && ((parentDocumentDetailCompositionID == null && ddc.ParentDocumentDetailCompositionID == null) || (ddc.ParentDocumentDetailCompositionID == parentDocumentDetailCompositionID))))
            {
                CompanyDatabase.DocumentDetailCompositionSerialNumbers.DeleteAllOnSubmit(this.CompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(ddc => ddc.DocumentDetailCompositionID == documentDetailComposition.ID));
                CompanyDatabase.SubmitChanges();

                if (documentDetailComposition.ArticleType == (byte)eArticleType.Composition)
                {
                    ClearComponentsSerialnumbers(documentDetailID, documentDetailComposition.ID);
                }
            }
        }

        /// <summary>
        /// Database counterpart of the in-memory copy. The target is found by line, parent filter
        /// and component article; numbers are inserted from position quantityToSkip on and
        /// submitted once per target.
        /// </summary>
        private void CopySerialnumbers(int quantityToSkip, IQueryable<DocumentDetailComposition> sourceDocumentDetailCompositions, int documentDetailID, int? parentDocumentDetailCompositionID)
        {
            foreach (DocumentDetailComposition sourceDocumentDetailComposition in sourceDocumentDetailCompositions)
            {
                if (CompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(ddsn => ddsn.DocumentDetailCompositionID == sourceDocumentDetailComposition.ID).Any())
                {
                    DocumentDetailComposition targetEditingDocumentDetailComponent = this.CompanyDatabase.DocumentDetailCompositions.FirstOrDefault(ddc => ddc.DocumentDetailID == documentDetailID && ((parentDocumentDetailCompositionID == null && ddc.ParentDocumentDetailCompositionID == null) || (ddc.ParentDocumentDetailCompositionID == parentDocumentDetailCompositionID)) && ddc.ArticleComponentID == sourceDocumentDetailComposition.ArticleComponentID);

                    if (targetEditingDocumentDetailComponent != null)
                    {
                        int currentIndex = 0;
                        int articleSerialNumberCopied = 0;

                        foreach (var source in sourceDocumentDetailComposition.DocumentDetailCompositionSerialNumbers)
                        {
                            if (currentIndex >= quantityToSkip)
                            {
                                this.CompanyDatabase.DocumentDetailCompositionSerialNumbers.InsertOnSubmit(new DocumentDetailCompositionSerialNumber() { DocumentDetailCompositionID = targetEditingDocumentDetailComponent.ID, ArticleSerialNumberID = source.ArticleSerialNumberID, SerialNumber = source.SerialNumber });

                                articleSerialNumberCopied++;
                                // Copying stops at the target's required count, its quantity times
                                // the parent's total quantity. For example, 2 × 3 stops after six
                                // numbers even if the source has more.
                                if (articleSerialNumberCopied == (targetEditingDocumentDetailComponent.Quantity * targetEditingDocumentDetailComponent.ParentTotalQuantity))
                                {
                                    // The total quantity defined is the obligatory for the article. The others (if avaible) are ignored.
                                    break;
                                }
                            }

                            currentIndex++;
                        }

                        CompanyDatabase.SubmitChanges();
                            
                        // Article component wanted by the source into the target
                        if (sourceDocumentDetailComposition.ArticleType == (byte)eArticleType.Composition)
                        {
                            IQueryable<DocumentDetailComposition> queryNewSourceDocumentDetailCompositions = this.CompanyDatabase.DocumentDetailCompositions.Where(ddc => ddc.ParentDocumentDetailCompositionID == sourceDocumentDetailComposition.ID);

                            // Nested compositions are copied with no skip, passing the source
                            // composition's ID as the parent filter for the target lookup.
                            CopySerialnumbers(0, queryNewSourceDocumentDetailCompositions, documentDetailID, sourceDocumentDetailComposition.ID);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
