/*
 * Runs a POS pop-up page that splits the quantity of one article on a document line across article
 * batches. OnInit reads the article and the total quantity from the query string, takes the
 * document header and any line being edited from session, and builds or restores a session-held
 * list of cBatch rows. Page_Load then merges and refreshes that list and redraws the table. In
 * FromStock mode the rows are active batches with stock in the document's source warehouse, picked
 * with check boxes; in Manual mode the user types batch designations into blank rows. Control
 * events change a row's quantities and redraw, and every draw writes the used batches and their
 * total into text boxes as JSON.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using DorneTia;
using System.Web.Script.Serialization;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    using Image = System.Web.UI.WebControls.Image;
    public class POSArticleBatch : WebUIBasePage
    {
        /// <summary>
        /// One row of the batch editor. It holds the batch, the numeric quantities and the web
        /// controls that show them. Instances live in the session-held list, so the same control
        /// objects are placed into a new table on each request.
        /// </summary>
        public class cBatch
        {
            #region Controls

            /// <summary>
            /// Suffix for every control ID in the row and the secondary sort key in Manual mode;
            /// the designation handler can later renumber it.
            /// </summary>
            public int ID;
            /// <summary>
            /// Null for a blank row. DrawTable, UpdateList, BuildJSONString and the Priority rule
            /// all treat a null here as an empty row.
            /// </summary>
            public ArticleBatch ArticleBatch;
            /// <summary>
            /// Keeps a row listed in Manual mode after a designation has been typed into it; Clear
            /// and unchecking the mark reset it.
            /// </summary>
            public bool VisibleInManualMode;
            public int ArticleID;
            /// <summary>
            /// .NET numeric format string applied to every quantity the row shows.
            /// </summary>
            public String QuantityFormat;

            public Label lblDesignation;
            public TextBox txtDesignation;
            public Label lblDesignationValidator;
            public TextBox lblValidity;
            public Image imgValidity;
            public TextBox lblStockReturnDate;
            public TextBox lblRemarks;

            /// <summary>
            /// The assigned quantity that BuildJSONString reports; txtQuantity only shows it after
            /// UpdateQuantityEditingFields runs.
            /// </summary>
            public double Quantity;
            public TextBox txtQuantity;
            public Label lblQuantityValidator;

            public double QuantityX;
            public TextBox txtQuantityX;
            public Label lblQuantityXValidator;
            public double QuantityY;
            public TextBox txtQuantityY;
            public Label lblQuantityYValidator;
            public double QuantityZ;
            public TextBox txtQuantityZ;
            public Label lblQuantityZValidator;

            /// <summary>
            /// Only placed on the page in FromStock mode, where checking it assigns stock to the
            /// row.
            /// </summary>
            public CheckBox cbMark;

            /// <summary>
            /// Last stock value set by SetQuantityInStock; cbMark_CheckedChanged uses it to cap the
            /// quantity it assigns.
            /// </summary>
            public double QuantityInStock;
            public TextBox lblQuantityInStock;
#endregion

            /// <summary>
            /// Sort key for DrawTable, ascending: rows with a batch get 0 and blank rows 1, so real
            /// batches are listed first.
            /// </summary>
            public int Priority;
            #region Constructors

            /// <summary>
            /// Builds the controls but does not add them to any page; DrawTable places them in
            /// table cells. uniqueID becomes the suffix of every control ID, so uniqueID 3 gives
            /// "cbMark3", "txtQuantity3" and so on, and each row in one list needs a distinct
            /// value. enabled sets whether the inputs can be edited at all.
            /// </summary>
            public cBatch(int articleID, int uniqueID, ArticleBatch articleBatch, double quantity, double quantityX, double quantityY, double quantityZ,String quantityFormat, bool enabled,String imagesPath)
            {
                this.ID = uniqueID;
                this.ArticleID = articleID;
                this.ArticleBatch = articleBatch;
                // Must be set before SetQuantityInStock and UpdateQuantityEditingFields, since
                // both format numbers with it.
                this.QuantityFormat = quantityFormat;

                #region Mark
                this.cbMark = new CheckBox();
                this.cbMark.ID = "cbMark" + ID.ToString();
                this.cbMark.CssClass = "cFormGenericCheckBox";
                this.cbMark.Checked = Quantity > 0;
                this.cbMark.Enabled = enabled;
                this.cbMark.AutoPostBack = true;
                #endregion

                #region Designation
                lblDesignation = new Label();
                lblDesignation.ID = "lblDesignation" + ID.ToString();
                lblDesignation.CssClass = "abModalLabel";
                if (articleBatch != null)
                    lblDesignation.Text = articleBatch.Designation;
                lblDesignation.Width = new Unit(165, UnitType.Pixel);

                this.txtDesignation = new TextBox();
                this.txtDesignation.ID = "txtDesignation" + ID.ToString();
                this.txtDesignation.CssClass = "abModalTextbox cUpperCase txtDesignation";
                if (articleBatch != null)
                    this.txtDesignation.Text = articleBatch.Designation;
                this.txtDesignation.MaxLength = 15;
                this.txtDesignation.Width = new Unit(165, UnitType.Pixel);
                this.txtDesignation.Enabled = enabled;
                this.txtDesignation.AutoPostBack = true;

                this.txtDesignation.Attributes.Add("onkeydown", "return PreventEnter(event);");

                this.lblDesignationValidator = new Label();
                this.lblDesignationValidator.ID = "lblDesignationValidator" + ID.ToString();
                this.lblDesignationValidator.CssClass = "cValidators";
                this.lblDesignationValidator.Text = "*";
                // Starts the designation box in the valid colour; a failed lookup in
                // txtDesignation_TextChanged switches it to invalid.
                ValidationBGColorAdjustor.ManualValidate(this.txtDesignation, true);
                this.lblDesignationValidator.Visible = false;
                #endregion

                #region Validity
                // Read-only text boxes are used for display instead of labels, and each is filled
                // with an empty string when the batch or its date is missing.
                this.lblValidity = new TextBox();
                this.lblValidity.ID = "lblValidity" + ID.ToString();
                this.lblValidity.CssClass = "abModalTextbox";
                this.lblValidity.Enabled = false;
                if (articleBatch != null)
                {
                    if (articleBatch.Validity.HasValue)
                    {
                        this.lblValidity.Text = articleBatch.Validity.Value.ToShortDateString();
                    }
                    else
                    {
                        this.lblValidity.Text = "";
                    }
                }
                else
                {
                    this.lblValidity.Text = "";
                }
                this.lblValidity.Width = new Unit(100, UnitType.Percentage);

                this.imgValidity = new Image();
                this.imgValidity.ID = "imgValidity" + ID.ToString();
                // The warning icon stays hidden until ValidateEditingBatch finds the batch
                // expired.
                this.imgValidity.ImageUrl = String.Format("{0}warningSmall.png", imagesPath);
                this.imgValidity.Visible = false;
                this.imgValidity.ImageAlign = ImageAlign.AbsMiddle;
                #endregion

                #region StockReturnDate
                this.lblStockReturnDate = new TextBox();
                this.lblStockReturnDate.ID = "lblStockReturnDate" + ID.ToString();
                this.lblStockReturnDate.CssClass = "abModalTextbox";
                this.lblStockReturnDate.Enabled = false;
                if (articleBatch != null)
                {
                    if (articleBatch.StockReturnDate.HasValue)
                    {
                        this.lblStockReturnDate.Text = Convert.ToDateTime(articleBatch.StockReturnDate).ToShortDateString();
                    }
                    else
                    {
                        this.lblStockReturnDate.Text = "";
                    }
                }
                else
                {
                    this.lblStockReturnDate.Text = "";
                }

                this.lblStockReturnDate.Width = new Unit(100, UnitType.Percentage);
                #endregion

                #region Remarks
                this.lblRemarks = new TextBox();
                this.lblRemarks.ID = "lblRemarks" + ID.ToString();
                this.lblRemarks.CssClass = "abModalTextbox";
                this.lblRemarks.Enabled = false;
                // Remarks are shown only when there is a batch and its remarks are not empty.
                if (articleBatch != null && articleBatch.Remarks != "")
                {
                    this.lblRemarks.Text = articleBatch.Remarks;
                }
                else
                {
                    this.lblRemarks.Text = "";
                }
                this.lblRemarks.Width = new Unit(100, UnitType.Percentage);
                #endregion
                #region QuantityInStock

                this.lblQuantityInStock = new TextBox();
                this.lblQuantityInStock.CssClass = "abModalTextboxQuantity";
                this.lblQuantityInStock.ID = "lblQuantityInStock" + ID.ToString();
                this.lblQuantityInStock.Width = new Unit(134, UnitType.Pixel);
                this.lblQuantityInStock.Enabled = false;
                // Stock starts at 0 and UpdateList fills it in from the warehouse stock.
                SetQuantityInStock(0);
                #endregion
                #region Quantity

                this.Quantity = quantity;
                this.txtQuantity = new TextBox();
                this.txtQuantity.ID = "txtQuantity" + ID.ToString();
                this.txtQuantity.CssClass = "abModalTextboxQuantity txtQuantity";
                this.txtQuantity.Width = new Unit(134, UnitType.Pixel);
                // A quantity box can be edited only when the row already has a positive quantity
                // and the row is enabled.
                this.txtQuantity.Enabled = (Quantity > 0) & enabled;
                this.txtQuantity.AutoPostBack = true;
                this.txtQuantity.Attributes.Add("onkeydown", " return PreventEnter(event);");
                this.lblQuantityValidator = new Label();
                this.lblQuantityValidator.ID = "lblQuantityValidator" + ID.ToString();
                this.lblQuantityValidator.CssClass = "cValidators";
                this.lblQuantityValidator.Text = "*";
                // The quantity box also starts in the valid colour; txtQuantity_TextChanged
                // switches it to invalid on bad input.
                ValidationBGColorAdjustor.ManualValidate(this.txtQuantity, true);
                this.lblQuantityValidator.Visible = false;
                #endregion
                #region QuantityX
                this.QuantityX = quantityX;
                this.txtQuantityX = new TextBox();
                this.txtQuantityX.ID = "txtQuantityX" + ID.ToString();
                this.txtQuantityX.CssClass = "cFormNumericTextBox";
                this.txtQuantityX.Width = new Unit(100, UnitType.Percentage);
                this.txtQuantityX.Enabled = (QuantityX > 0) & enabled;
                this.txtQuantityX.AutoPostBack = true;

                this.lblQuantityXValidator = new Label();
                this.lblQuantityXValidator.ID = "lblQuantityXValidator" + ID.ToString();
                this.lblQuantityXValidator.CssClass = "cValidators";
                this.lblQuantityXValidator.Text = "*";
                this.lblQuantityXValidator.Visible = false;
                #endregion
                #region QuantityY
                this.QuantityY = quantityY;
                this.txtQuantityY = new TextBox();
                this.txtQuantityY.ID = "txtQuantityY" + ID.ToString();
                this.txtQuantityY.CssClass = "cFormNumericTextBox";
                this.txtQuantityY.Width = new Unit(50, UnitType.Pixel);
                this.txtQuantityY.Enabled = (QuantityY > 0) & enabled;
                this.txtQuantityY.AutoPostBack = true;

                this.lblQuantityYValidator = new Label();
                this.lblQuantityYValidator.ID = "lblQuantityYValidator" + ID.ToString();
                this.lblQuantityYValidator.CssClass = "cValidators";
                this.lblQuantityYValidator.Text = "*";
                this.lblQuantityYValidator.Visible = false;
                #endregion
                #region QuantityZ
                this.QuantityZ = quantityZ;
                this.txtQuantityZ = new TextBox();
                this.txtQuantityZ.ID = "txtQuantityZ" + ID.ToString();
                this.txtQuantityZ.CssClass = "cFormNumericTextBox";
                this.txtQuantityZ.Width = new Unit(50, UnitType.Pixel);
                this.txtQuantityZ.Enabled = (QuantityZ > 0) & enabled;
                this.txtQuantityZ.AutoPostBack = true;

                this.lblQuantityZValidator = new Label();
                this.lblQuantityZValidator.ID = "lblQuantityZValidator" + ID.ToString();
                this.lblQuantityZValidator.CssClass = "cValidators";
                this.lblQuantityZValidator.Text = "*";
                this.lblQuantityZValidator.Visible = false;
                #endregion

                this.Priority = (this.ArticleBatch == null) ? 1 : 0;
                // Writes the four starting quantities into their boxes with QuantityFormat.
                UpdateQuantityEditingFields();
            }
            /// <summary>
            /// Resets the row to blank: batch, display texts, quantities, manual visibility, edit
            /// boxes and validator marks. clearEditedDesignation = false keeps the text the user
            /// just typed, which the designation handler needs for its lookup. changePriority =
            /// false keeps the row's place in the sort order; otherwise it drops to the blank-row
            /// priority 1.
            /// </summary>
            public void Clear(bool clearEditedDesignation, bool changePriority = true)
            {
                this.ArticleBatch = null;
                if (clearEditedDesignation)
                {
                    this.txtDesignation.Text = "";
                }
                this.lblDesignation.Text = "";
                this.lblValidity.Text = "";
                this.imgValidity.Visible = false;
                this.lblStockReturnDate.Text = "";
                this.lblRemarks.Text = "";

                this.Quantity = 0;
                this.QuantityX = 0;
                this.QuantityY = 0;
                this.QuantityZ = 0;
                if (changePriority)
                {
                    this.Priority = 1;
                }


                this.VisibleInManualMode = false;
                // Disabling the quantity boxes also stops GetQuantityNotAssigned from counting
                // this row.
                this.txtQuantity.Enabled = false;
                this.txtQuantityX.Enabled = false;
                this.txtQuantityY.Enabled = false;
                this.txtQuantityZ.Enabled = false;

                ValidationBGColorAdjustor.ManualValidate(this.txtDesignation, true);
                this.lblDesignationValidator.Visible = false;

                ValidationBGColorAdjustor.ManualValidate(this.txtQuantity, true);
                this.lblQuantityValidator.Visible = false;
                this.lblQuantityXValidator.Visible = false;
                this.lblQuantityYValidator.Visible = false;
                this.lblQuantityZValidator.Visible = false;

                // Refreshes the boxes so they show the zeroed quantities.
                UpdateQuantityEditingFields();
            }
            /// <summary>
            /// Copies the numeric fields into their text boxes. Call it after changing Quantity or
            /// QuantityX/Y/Z, or the boxes keep showing the old values.
            /// </summary>
            public void UpdateQuantityEditingFields()
            {
                this.txtQuantity.Text = (this.Quantity).ToString(this.QuantityFormat);
                this.txtQuantityX.Text = this.QuantityX.ToString(this.QuantityFormat);
                this.txtQuantityY.Text = this.QuantityY.ToString(this.QuantityFormat);
                this.txtQuantityZ.Text = this.QuantityZ.ToString(this.QuantityFormat);
            }
            /// <summary>
            /// Keeps the numeric stock and its display in step; the value is formatted with
            /// QuantityFormat, so 12.5 with a two-decimal format shows as 12.50 in a culture that
            /// uses a point.
            /// </summary>
            public void SetQuantityInStock(double quantityInStock)
            {
                this.QuantityInStock = quantityInStock;
                this.lblQuantityInStock.Text = quantityInStock.ToString(this.QuantityFormat);
            }
            #endregion
        }

        /// <summary>
        /// Session keys; the batch list and the edit mode are kept under the first two so they
        /// carry over between postbacks.
        /// </summary>
        public const String SESSION_NAME_DOCUMENT_DETAIL_BATCHES = "DocumentDetailBatches";
        public const String SESSION_NAME_DOCUMENT_DETAIL_BATCHES_EDITMODE = "DocumentDetailBatchesEditMode";
        public const String SESSION_NAME_DOCUMENT_DETAIL_BATCHES_NEW_BATCH_ID = "DocumentDetailBatchesNewBatchID";
        public const String SESSION_NAME_DOCUMENT_DETAIL_BATCHES_QUANTITY_NOT_ASSIGNED = "DocumentDetailBatchesQuantityNotAssigned";
        public const String SESSION_NAME_DOCUMENT_DETAIL_BATCHES_IN_STOCK = "DocumentDetailBatchesInStock";

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected HtmlTable TableModalBatchEditHeader;
        protected HtmlTableCell TDMark;
        protected Label lblMark;
        protected Label lblBatchEditDesignation;
        protected Label lblBatchEditValidity;
        protected Label lblBatchEditStockReturnDate;
        protected Label lblBatchEditRemarks;
        protected HtmlTableCell TDQuantityInStock;
        protected Label lblQuantityinStock;
        protected Label lblBatchEditQuantity;
        protected HtmlTable TABLEDocumentDetailBatches;
        protected Label lblQuantityWithoutBatchAssignedValue;
        protected CheckBox chkShowStockOnBatch;
        protected TextBox txtTotalQuantity;
        protected TextBox txtBatchesJSON;
        protected TextBox txtChangedIndex;
        protected TextBox txtInvalidValues;
        protected TextBox txtMessage;
        protected TextBox txtMessageTitle;
        protected TextBox txtScrollPosition;

        /// <summary>
        /// Filled by LoadBatches, which stores it in session on first load and reads it back from
        /// there on later requests.
        /// </summary>
        List<cBatch> listBatches = new List<cBatch>();

        /// <summary>
        /// The document line being edited, taken from session; null when the query string has
        /// edit=0.
        /// </summary>
        cEditingDocumentDetail EditingDocumentDetail;
        DocumentHeader DocumentHeader;
        private eEditMode EditMode = eEditMode.FromStock;
        /// <summary>
        /// Article taken from the query-string id. UpdateList, LoadBatches and the designation
        /// lookup all read its ID.
        /// </summary>
        public Article ArticleToAdd = null;
        public ArticleBatch ArticleBatchToAdd = null;
        /// <summary>
        /// Total quantity of the document line that the batches have to cover;
        /// GetQuantityNotAssigned subtracts the assigned quantities from it.
        /// </summary>
        public Double ArticleQuantity = 0;
        #region Controls
        TextBox[] BatchEditDesignation = new TextBox[10];
        TextBox[] BatchEditID = new TextBox[10];
        TextBox[] BatchEditQuantity = new TextBox[10];
        #endregion

        Label[] BatchEditValidity = new Label[10];
        Label[] BatchEditStockReturnDate = new Label[10];
        Label[] BatchEditRemarks = new Label[10];
        RegularExpressionValidator[] BatchEditRangeQuantityValidators = new RegularExpressionValidator[10];
        RequiredFieldValidator[] BatchQuantityRequiredValidators = new RequiredFieldValidator[10];

        #region Designation Validators

        Label[] BatchEditDesignationValidator = new Label[10];

        #endregion

        /// <summary>
        /// Includes the styles and scripts, reads the query string, settles the edit mode, then
        /// loads the document and the batches. All of this runs before base.OnInit, so the list is
        /// ready before Page_Load and the control events use it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.AddCSS(CurrentSession.Style.POS);
            this.AddCSS(CurrentSession.Style.POSNano);
            this.AddCSS(CurrentSession.Style.POSOverlay);

            this.AddJS(CurrentSession.Script.POSJQuery, null);
            this.AddJS(CurrentSession.Script.POSJQueryManoscroller, null);
            this.AddJS(CurrentSession.Script.POSOverthrow, null);
            this.AddJS(CurrentSession.Script.POSUtils, null);

            // Add modal js
            this.AddCSS(CurrentSession.Style.POSModal);
            this.AddJS(CurrentSession.Script.POSABModal, null);

            // Add header custom style
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // The scrollbar opacity is stored as a percentage and turned into a CSS alpha, for
                // example 35 becomes 0.35. The comma is swapped for a point because cultures with
                // a decimal comma would otherwise write "0,35", which CSS does not accept.
                this.Page.Header.Controls.Add(
                    new LiteralControl(
                        @"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (((double)CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100).ToString()).Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            // Both id and quantity must be present; otherwise ArticleToAdd stays null and
            // ArticleQuantity stays 0.
            if (Request.QueryString["id"] != null && Request.QueryString["quantity"] != null)
            {
                var check = (from a in CompanyDatabase.Articles where a.ID == Convert.ToInt32(Request.QueryString["id"]) select a);
                // ArticleToAdd stays null when no article has the requested ID.
                if (check.Any())
                    ArticleToAdd = check.First();

                string quantityString = Request.QueryString["quantity"];

                // nasty, but necessary - parse fails if decimal is set as "," but string contains "."" or vice-versa - this guarantees that we use the current culture, even if string is in the incorrect culture
                quantityString = quantityString.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                // For example, "1.5" becomes "1,5" in a culture whose decimal separator is a
                // comma, and then parses as 1.5.
                quantityString = quantityString.Replace(",", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                ArticleQuantity = Convert.ToDouble(quantityString);
            }


            // Only the first GET for an article forces FromStock mode and checks the stock box;
            // later requests keep whatever mode is in session.
            if (!IsPostBack && ArticleToAdd != null)
            {
                EditMode = eEditMode.FromStock;
                chkShowStockOnBatch.Checked = true;
                Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_EDITMODE] = EditMode;
            }

            // Unboxes the mode from session on every request, so the entry has to be set either
            // just above or by SetEditMode.
            EditMode = (eEditMode)Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_EDITMODE];

            // Must run before LoadBatches, which reads EditingDocumentDetail to rebuild the rows
            // of a line being edited.
            LoadDocument();

            LoadBatches();

            base.OnInit(e);
        }

        /// <summary>
        /// Clears the per-request error markers, then merges and refreshes the rows, redraws them
        /// and validates the page. An exception in these steps is shown through ShowReturnMessage
        /// instead of failing the request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These two boxes report which control failed in this request only, so they are
            // emptied before any handler runs.
            txtChangedIndex.Text = "";
            txtInvalidValues.Text = "";

            try
            {
                this.UpdateList();

                this.DrawTable();

                this.Page.Validate();
            }
            catch (Exception e2)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), e2.Message);
            }
        }

        /// <summary>
        /// Picks up the document header kept in session under "POS" and returns false when there is
        /// none. edit=0 in the query string means a new line with no stored batches; any other
        /// value, or no value, takes the line being edited from session. Convert.ToInt16 throws on
        /// a non-numeric edit value.
        /// </summary>
        bool LoadDocument()
        {
            if (this.Session["POS"] != null)
            {
                this.DocumentHeader = (DocumentHeader)this.Session["POS"];
            }

            if (this.DocumentHeader == null)
            {
                return false;
            }

            if (Request.QueryString["edit"] != null && Convert.ToInt16(Request.QueryString["edit"]) == 0)
            {
                this.EditingDocumentDetail = null;
            }
            else
            {
                EditingDocumentDetail = (cEditingDocumentDetail)Session["POSDocumentdetailEditing"];
            }

            return true;
        }
        /// <summary>
        /// Rebuilds the rows on a first load or when the session has none, and otherwise reuses the
        /// session list. A rebuild adds one row for each stored batch of the edited line that still
        /// exists in the database, then ten blank rows. Each row's ID is the list count at the time
        /// it is added, so two stored batches get IDs 0 and 1 and the blank rows get 2 to 11.
        /// </summary>
        void LoadBatches()
        {
            if (!IsPostBack || Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES] == null)
            {
                if (EditingDocumentDetail != null)
                {
                    foreach (cEditingDocumentDetailBatch documentDetailBatch in EditingDocumentDetail.DocumentDetailBatches)
                    {
                        // A stored batch whose record is no longer in the database is skipped and
                        // gets no row.
                        var check = (from ab in CompanyDatabase.ArticleBatches where ab.ID == documentDetailBatch.ArticleBatchID select ab);
                        if (check.Any())
                        {
                            documentDetailBatch.ArticleBatch = check.First();

                            this.listBatches.Add(
                                new cBatch(
                                    this.EditingDocumentDetail.ArticleID,
                                    this.listBatches.Count(),
                                    documentDetailBatch.ArticleBatch,
                                    documentDetailBatch.Quantity,
                                    documentDetailBatch.QuantityX,
                                    documentDetailBatch.QuantityY,
                                    documentDetailBatch.QuantityZ,
                                    Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                                    true,
                                    CurrentSession.Style.ImagesPath));
                        }
                    }
                }

                // The ten blank rows are what Manual mode offers for typing designations, and they
                // use ArticleToAdd.ID, not the edited line's article.
                for (int i = 0; i < 10; i++)
                {
                    this.listBatches.Add(
                        new cBatch(
                            this.ArticleToAdd.ID,
                            this.listBatches.Count(),
                            null,
                            0.0, 0.0, 0.0, 0.0,
                            Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals),
                        true,
                        CurrentSession.Style.ImagesPath));
                }

                Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES] = this.listBatches;
            }
            else
            {
                this.listBatches = (List<cBatch>)Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES];
            }
        }

        /// <summary>
        /// Does work only in FromStock mode. It first merges rows that point to the same batch,
        /// then adds or refreshes one row for each active batch of the article, so the stock table
        /// lists each batch once with its current warehouse stock.
        /// </summary>
        void UpdateList()
        {
            if (EditMode == eEditMode.FromStock)
            {
                //First, if stock exists with same batch multiple times, that already has been implemented
                // just update the total one and erase all multiple ones
                for (int i = 0; i < listBatches.Count; i++)
                {
                    cBatch batch1 = listBatches[i];

                    if (batch1.ArticleBatch != null)
                    {
                        // Later duplicates are added into the first row and then cleared. For
                        // example, two rows for batch 7 with quantities 3 and 2 leave the first at
                        // 5 and turn the second into a blank row with priority 1, which FromStock
                        // mode hides.
                        for (int j = i + 1; j < listBatches.Count; j++)
                        {
                            cBatch batch2 = listBatches[j];
                            if (batch2.ArticleBatch != null && batch2.ArticleBatch.ID == batch1.ArticleBatch.ID)
                            {
                                batch1.Quantity += batch2.Quantity;
                                batch1.QuantityX += batch2.QuantityX;
                                batch1.QuantityY += batch2.QuantityY;
                                batch1.QuantityZ += batch2.QuantityZ;

                                batch2.Clear(true);
                            }
                        }
                        batch1.UpdateQuantityEditingFields();
                    }
                }

                //Check all batches that have stock in the selected warehouse
                //if stock <= 0 && !ArticleToAdd.TransactionatelWithNegativeStock
                //    don't add the batch
                foreach (ArticleBatch articleBatch in CompanyDatabase.ArticleBatches.Where(ab => ab.IsActive && ab.ArticleID == ArticleToAdd.ID))
                {
                    // Stock of this batch in the document's source warehouse, found through the
                    // article stock row joined to its per-batch rows. SingleOrDefault gives null
                    // when there is none and throws when the join returns more than one row.
                    var check = (from ast in CompanyDatabase.ArticleStocks join asb in CompanyDatabase.ArticleStockByBatches on ast.ID equals asb.ArticleStockID where ast.ArticleID == ArticleToAdd.ID && ast.WarehouseID == DocumentHeader.SourceWarehouseID && asb.ArticleBatchID == articleBatch.ID select asb).SingleOrDefault();

                    // Only a batch with no row yet can be skipped or added; an existing row is
                    // always refreshed.
                    cBatch currentBatch = listBatches.Where(b => b.ArticleBatch != null && b.ArticleBatch.ID == articleBatch.ID).FirstOrDefault();
                    if (currentBatch == null)
                    {
                        // At warning level 2, a batch that expired before the current working date
                        // gets no new row.
                        if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                        {
                            if (articleBatch.Validity != null)
                            {
                                if (articleBatch.Validity.Value < Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                                {
                                    continue;
                                }
                            }
                        }

                        // Unless the article allows negative stock, a batch with no stock row or
                        // with stock at or below zero gets no row.
                        if (!ArticleToAdd.TransactionatelWithNegativeStock && (check == null || check.Current <= 0))
                        {
                            continue;
                        }
                        else
                        {
                            // New rows take the list count as their ID, which keeps IDs unique as
                            // long as every row was numbered the same way.
                            currentBatch = new cBatch(this.ArticleToAdd.ID, this.listBatches.Count(), articleBatch, 0.0, 0.0, 0.0, 0.0, Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals), true, CurrentSession.Style.ImagesPath);
                            listBatches.Add(currentBatch);
                        }
                    }
                    // With no stock row the displayed stock keeps its last value, which is 0 for a
                    // new row.
                    if (check != null)
                        currentBatch.SetQuantityInStock(check.Current);
                    // The mark follows the quantity, and the quantity boxes follow the mark, so
                    // only rows with a positive quantity count in GetQuantityNotAssigned.
                    currentBatch.cbMark.Checked = currentBatch.Quantity > 0;
                    currentBatch.txtQuantity.Enabled = currentBatch.cbMark.Checked;
                    currentBatch.txtQuantityX.Enabled = currentBatch.cbMark.Checked;
                    currentBatch.txtQuantityY.Enabled = currentBatch.cbMark.Checked;
                    currentBatch.txtQuantityZ.Enabled = currentBatch.cbMark.Checked;
                }
            }
        }
        /// <summary>
        /// Empties the table and refills it from listBatches, filtered and ordered by mode, reusing
        /// each row's session-held controls. The seven cells of each row follow the column order of
        /// TableModalBatchEditHeader. It ends by rebuilding the JSON result.
        /// </summary>
        void DrawTable()
        {
            HtmlTableRow tr;
            IEnumerable<cBatch> listToShow;
            bool colorRow = true;

            this.TABLEDocumentDetailBatches.Rows.Clear();

            if (EditMode == eEditMode.FromStock)
            {
                // FromStock lists only rows with a batch, real batches first and then by
                // designation text.
                listToShow = this.listBatches.Where(b => b.ArticleBatch != null).OrderBy(b => b.Priority).ThenBy(b => b.lblDesignation.Text);
            }
            else
            {
                // Manual lists blank rows, rows marked for manual display and rows with a
                // quantity, ordered by priority and then by ID, so a row renumbered by the
                // designation handler moves to the end of its priority group.
                listToShow = this.listBatches.Where(b => b.ArticleBatch == null || b.VisibleInManualMode || b.Quantity > 0).OrderBy(b => b.Priority).ThenBy(b => b.ID);
            }

            if (EditMode == eEditMode.FromStock)
            {
                // The same class is put on the header table and on the body table so their column
                // layouts match for each mode.
                TableModalBatchEditHeader.Attributes["class"] = "cTableModalBatchEditBatchMode";
                TABLEDocumentDetailBatches.Attributes["class"] = "cTableModalBatchEditBatchMode";
                lblQuantityinStock.Text = Resource.GetString("DocumentIssueDocumentDetailBatchesQuantityInStock");

            }
            else
            {
                TableModalBatchEditHeader.Attributes["class"] = "cTableModalBatchEdit";
                TABLEDocumentDetailBatches.Attributes["class"] = "cTableModalBatchEdit";
                lblQuantityinStock.Text = "";
            }

            foreach (cBatch batch in listToShow)
            {
                tr = HTMLTools.CreateNewRow(colorRow, false, "");
                // Rows alternate their colour flag starting with true.
                colorRow = !colorRow;

                #region Checkbox
                // Manual mode leaves this cell empty, since rows there are chosen by designation
                // rather than by check box.
                if (EditMode == eEditMode.FromStock)
                {
                    System.Web.UI.HtmlControls.HtmlGenericControl span = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
                    span.Attributes["class"] = "cFormGenericCheckBox largerCheckboxGrid"; //customized from the one without "largerCheckboxGrid";
                    span.Controls.Add(batch.cbMark);

                    HTMLTools.AddCell(tr, "", "", span);
                }
                else
                {
                    HTMLTools.AddCell(tr, "", "", "");
                }

                #endregion

                #region Designation
                // The designation is read-only in FromStock, where rows come from stock, and
                // editable in Manual, where typing it picks the batch.
                if (EditMode == eEditMode.FromStock)
                {
                    batch.txtDesignation.Enabled = false;
                    HTMLTools.AddCell(tr, "", "left", batch.txtDesignation);
                }
                else
                {
                    batch.txtDesignation.Enabled = true;
                    HTMLTools.AddCell(tr, "", "left", batch.txtDesignation);
                }
                #endregion

                #region Validity

                // The expiry warning icon shares the validity cell with the date.
                HTMLTools.AddCell(tr, "cDocumentIssueDocumentDetailBatchesValidity", "center", batch.lblValidity, batch.imgValidity);
                #endregion
                #region StockReturnDate
                HTMLTools.AddCell(tr, "", "center", batch.lblStockReturnDate);
                #endregion
                #region Remarks
                HTMLTools.AddCell(tr, "", "left", batch.lblRemarks);
                #endregion
                #region QuantityInStock
                if (EditMode == eEditMode.FromStock)
                {
                    HTMLTools.AddCell(tr, "", "right", batch.lblQuantityInStock);
                }
                else
                {
                    HTMLTools.AddCell(tr, "", "", "");
                }
                #endregion
                #region Quantity
                HTMLTools.AddCell(tr, "", "right", batch.txtQuantity);
                #endregion

                this.TABLEDocumentDetailBatches.Rows.Add(tr);

                // Handlers are attached on every draw, and detached at unload, because the cBatch
                // controls are kept in session and re-added to a fresh table on each request.
                DetachHandlers(batch);
                batch.cbMark.CheckedChanged += cbMark_CheckedChanged;
                batch.txtDesignation.TextChanged += txtDesignation_TextChanged;
                batch.txtDesignation.AutoPostBack = true;
                batch.txtQuantity.TextChanged += txtQuantity_TextChanged;
            }

            // Runs on every draw, so the JSON and the total always match the rows just drawn.
            this.BuildJSONString();
        }

        /// <summary>
        /// Finds the row by the sender's reference and parses the text with the current culture. A
        /// positive value becomes the quantity, with QuantityX equal to it and Y and Z set to 1;
        /// for example "2.5" gives 2.5, 2.5, 1, 1. Zero, a negative value or text that does not
        /// parse marks the box invalid and records its ID in txtChangedIndex without changing the
        /// stored quantity.
        /// </summary>
        protected void txtQuantity_TextChanged(Object sender, EventArgs e)
        {
            cBatch changedBatch = this.listBatches.Where(b => b.txtQuantity == sender).First();
            double tmpQuantity;
            if (Double.TryParse(changedBatch.txtQuantity.Text, out tmpQuantity) && tmpQuantity > 0.0d)
            {   //not null and not 0
                ValidationBGColorAdjustor.ManualValidate(changedBatch.txtQuantity, true);
                changedBatch.lblQuantityValidator.Visible = false;
                changedBatch.Quantity = tmpQuantity;
                changedBatch.QuantityX = changedBatch.Quantity;
                changedBatch.QuantityY = 1.0d;
                changedBatch.QuantityZ = 1.0d;
                changedBatch.UpdateQuantityEditingFields();
            }
            else
            {
                //shows error
                ValidationBGColorAdjustor.ManualValidate(changedBatch.txtQuantity, false);
                changedBatch.lblQuantityValidator.Visible = true;

                txtChangedIndex.Text = changedBatch.txtQuantity.ID;
                txtInvalidValues.Text = "Error";
            }
            DrawTable();
            BuildJSONString();
        }

        /// <summary>
        /// Single finds the row that owns the clicked box and throws if none or several match. The
        /// quantity is zeroed before GetQuantityNotAssigned runs so this row's old amount does not
        /// count against itself. Checking a valid batch, or any batch at warning level 1, assigns
        /// the smaller of the unassigned remainder and the stock, each floored at 0. For example, a
        /// line of 10 with 6 assigned elsewhere and stock 3 gets 3, and with 12 assigned elsewhere
        /// it gets 0.
        /// </summary>
        void cbMark_CheckedChanged(object sender, EventArgs e)
        {
            cBatch changedBatch = this.listBatches.Where(b => b.cbMark == sender).Single();
            changedBatch.Quantity = 0;
            if (changedBatch.cbMark.Checked)
            {
                if (this.ValidateEditingBatch(ref changedBatch) || generalConfiguration.OutdatedBatchWarningLevel == 1)
                {
                    //only assigns stock of the selected (checked) batches
                    changedBatch.Quantity = Math.Min(Math.Max(this.GetQuantityNotAssigned(), 0), Math.Max(changedBatch.QuantityInStock, 0));
                }
            }
            else
            {
                changedBatch.imgValidity.Visible = false;
                // Unchecking also drops the manual-display flag and hides the expiry icon.
                changedBatch.VisibleInManualMode = false;
            }

            // Enabling the box is what lets GetQuantityNotAssigned count this row from now on.
            changedBatch.txtQuantity.Enabled = changedBatch.cbMark.Checked;
            if (changedBatch.cbMark.Checked)
            {
                SetFocusAndSelect(changedBatch.txtQuantity);
            }

            changedBatch.UpdateQuantityEditingFields();

            if (changedBatch.lblQuantityValidator.Visible)
            {
                SetFocusAndSelect(changedBatch.txtQuantity);
            }

            this.DrawTable();
        }
        /// <summary>
        /// Looks up the typed designation, upper-cased, among this article's batches, after
        /// clearing the row but keeping the typed text and the row's priority. A found, active
        /// batch that passes the expiry check, or any active one at warning level 1, fills the row
        /// and takes the whole unassigned remainder. An inactive batch only shows a not-found
        /// message, and a designation with no match marks the box invalid and disables the quantity
        /// boxes.
        /// </summary>
        protected void txtDesignation_TextChanged(Object sender, EventArgs e)
        {

            cBatch changedBatch = this.listBatches.Where(b => b.txtDesignation == sender).First();

            changedBatch.Clear(false, false);

            if (!String.IsNullOrEmpty(changedBatch.txtDesignation.Text))
            {
                var quantity = GetQuantityNotAssigned();
                //verifica o batch e atualiza todos os campos ou erro caso n exista

                var check = (from a in CompanyDatabase.ArticleBatches where a.ArticleID == ArticleToAdd.ID && a.Designation == changedBatch.txtDesignation.Text.ToUpper() select a);

                ArticleBatch articleBatch = check.FirstOrDefault();
                if (articleBatch != null)
                {
                    bool error = false;
                    // deal with outdated batches - START
                    if (!this.ValidateEditingBatch(ref changedBatch, articleBatch))
                    {
                        error = true;
                    }
                    // deal with outdated batches - END
                    if (!articleBatch.IsActive)
                    {
                        this.txtChangedIndex.Text = changedBatch.txtDesignation.ID;
                        this.ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchNotFound"));
                    }
                    else if (!error || generalConfiguration.OutdatedBatchWarningLevel == 1)
                    {

                        // The row gets the next ID after the current highest, so with IDs 0 to 11
                        // it becomes 12 and sorts after the other priority-0 rows in Manual mode;
                        // its control IDs keep their original suffix.
                        var maxID = (from b in this.listBatches orderby b.ID descending select b.ID).FirstOrDefault();
                        if (maxID != null)
                        {
                            changedBatch.ID = maxID + 1;
                        }
                        else
                        {
                            changedBatch.ID = 0;
                        }


                        // Keeps the row listed in Manual mode from now on.
                        changedBatch.VisibleInManualMode = true;

                        changedBatch.ArticleBatch = articleBatch;
                        changedBatch.lblDesignation.Text = articleBatch.Designation;

                        if (articleBatch.Validity.HasValue)
                        {
                            changedBatch.lblValidity.Text = Convert.ToDateTime(articleBatch.Validity).ToShortDateString();
                        }
                        else
                        {
                            changedBatch.lblValidity.Text = "";
                        }

                        if (articleBatch.StockReturnDate.HasValue)
                        {
                            changedBatch.lblStockReturnDate.Text = Convert.ToDateTime(articleBatch.StockReturnDate).ToShortDateString();
                        }
                        else
                        {
                            changedBatch.lblStockReturnDate.Text = "";
                        }

                        if (articleBatch.Remarks != "")
                        {
                            changedBatch.lblRemarks.Text = articleBatch.Remarks;
                        }
                        else
                        {
                            changedBatch.lblRemarks.Text = "";
                        }

                        // Clear has already zeroed this row and disabled its box, so the remainder
                        // excludes the row's old amount; for example, 10 on the line with 4 on
                        // other enabled rows gives 6. The value is not floored and can be 0 or
                        // negative.
                        changedBatch.Quantity = this.GetQuantityNotAssigned();
                        changedBatch.QuantityX = changedBatch.Quantity;
                        changedBatch.QuantityY = 1.0d;
                        changedBatch.QuantityZ = 1.0d;

                        changedBatch.txtQuantity.Enabled = true;
                        changedBatch.txtQuantity.Focus();

                        // Priority 0 moves the filled row ahead of the blank ones.
                        changedBatch.Priority = 0;
                    }
                }
                else
                {
                    ValidationBGColorAdjustor.ManualValidate(changedBatch.txtDesignation, false);
                    changedBatch.lblDesignationValidator.Visible = true;

                    txtChangedIndex.Text = changedBatch.txtDesignation.ID;
                    txtInvalidValues.Text = "Error";

                    changedBatch.txtQuantity.Enabled = false;
                    changedBatch.txtQuantityX.Enabled = false;
                    changedBatch.txtQuantityY.Enabled = false;
                    changedBatch.txtQuantityZ.Enabled = false;

                    changedBatch.txtDesignation.Focus();

                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchNotFound"));
                }
            }

            //atualiza batch
            changedBatch.UpdateQuantityEditingFields();
            this.DrawTable();
        }

        /// <summary>
        /// Returns false only when warning level is not 0, the batch has a validity date and that
        /// date is before the current working date-time. In that case it shows the expiry icon and
        /// date and a message: level 2 uses the cannot-be-used text and any other level uses the
        /// outdated text. The caller decides whether to proceed; the handlers here still accept the
        /// batch at level 1. With no batch to test, or at level 0, it returns true. The icon is
        /// hidden first so an earlier warning does not remain.
        /// </summary>
        private bool ValidateEditingBatch(ref cBatch batch, ArticleBatch articleBatchToTest = null)
        {
            batch.imgValidity.Visible = false;
            if (articleBatchToTest == null)
            {
                articleBatchToTest = batch.ArticleBatch;
            }
            if (articleBatchToTest != null)
            {
                if (generalConfiguration.OutdatedBatchWarningLevel != 0)
                {
                    if (articleBatchToTest.Validity != null)
                    {
                        if (articleBatchToTest.Validity < Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                        {
                            batch.imgValidity.Visible = true;
                            batch.lblValidity.Text = ((DateTime)articleBatchToTest.Validity).ToShortDateString();
                            if (generalConfiguration.OutdatedBatchWarningLevel == 2)
                            {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdatedAndCantBeUsed"));
                                return false;

                            }
                            else
                            {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdated"));
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Writes the remainder into the summary label and picks its style by sign: negative means
        /// more than the line quantity has been assigned, positive means some is still unassigned,
        /// and zero is neutral. For example, a line of 10 with 12 assigned shows -2 in the
        /// more-assigned style.
        /// </summary>
        void UpdateQuantityNotAssigned()
        {
            double quantityNotAssigned = GetQuantityNotAssigned();
            lblQuantityWithoutBatchAssignedValue.Text = Resource.GetString("DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned") + "  " + quantityNotAssigned.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            if (quantityNotAssigned < 0)
            {
                lblQuantityWithoutBatchAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesMoreQuantityAssigned cFormLabel";
            }
            else if (quantityNotAssigned > 0)
            {
                lblQuantityWithoutBatchAssignedValue.CssClass = "cDocumentIssueDocumentDetailBatchesLessQuantityAssigned cFormLabel";
            }
            else
            {
                lblQuantityWithoutBatchAssignedValue.CssClass = "cFormLabelInfo cFormLabel";
            }
        }

        /// <summary>
        /// Returns ArticleQuantity minus the quantities of rows whose quantity box is enabled and
        /// whose quantity is positive. The enabled state is what counts here, so a row with a
        /// quantity but a disabled box is left out.
        /// </summary>
        private double GetQuantityNotAssigned()
        {
            double quantityNotAssigned = 0;

            quantityNotAssigned += this.listBatches.Where(b => b.txtQuantity.Enabled && b.Quantity > 0).Select(b => b.Quantity).Sum();

            return this.ArticleQuantity - quantityNotAssigned;
        }

        public void ShowReturnMessage(String title, String body)
        {
            this.txtMessage.Text = body;
            this.txtMessageTitle.Text = title;
        }



        /// <summary>
        /// Collects every row that has a batch and a positive quantity, whether or not its box is
        /// enabled, into cPOSBatch entries with the batch ID and the quantity as formatted strings.
        /// It serializes them as a JSON array into txtBatchesJSON and writes their sum into
        /// txtTotalQuantity. Any exception turns into a message instead of failing the draw.
        /// </summary>
        public void BuildJSONString()
        {
            Double totalQuantityUsed = 0;
            try
            {
                List<cPOSBatch> listUsedBatches = new List<cPOSBatch>();
                for (int i = 0; i < this.listBatches.Count; i++)
                {
                    cBatch currentBatch = listBatches[i];

                    if (currentBatch.ArticleBatch != null && currentBatch.Quantity > 0)
                    {
                        totalQuantityUsed += currentBatch.Quantity;
                        cPOSBatch cBatch = new cPOSBatch();
                        cBatch.ID = (currentBatch.ArticleBatch.ID).ToString();
                        cBatch.quantity = currentBatch.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

                        listUsedBatches.Add(cBatch);
                    }
                }
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                this.txtBatchesJSON.Text = serializer.Serialize(listUsedBatches);
                this.txtTotalQuantity.Text = totalQuantityUsed.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            }
            catch (Exception e2)
            {
                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), e2.Message);
            }

        }



        /// <summary>
        /// Runs after every event handler has finished, so the summary label and the validation
        /// colours reflect the final state of this request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            this.UpdateQuantityNotAssigned();

            // Applies the background colours set by the ManualValidate calls made during this
            // request.
            ValidationBGColorAdjustor.SetBGColor(this);

            base.OnPreRender(e);
        }

        /// <summary>
        /// The rows and their controls stay in session after the page is gone, so removing the
        /// handlers keeps them from holding on to this page instance.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            foreach (cBatch batch in this.listBatches)
            {
                DetachHandlers(batch);
            }

            base.OnUnload(e);
        }

        private void DetachHandlers(cBatch batch)
        {
            batch.cbMark.CheckedChanged -= cbMark_CheckedChanged;
            batch.txtDesignation.TextChanged -= txtDesignation_TextChanged;
            batch.txtQuantity.TextChanged -= txtQuantity_TextChanged;
        }

        /// <summary>
        /// Runs after Page_Load has already drawn the table with the old mode. It saves the new
        /// mode, takes the list back from session, refreshes it from stock when the new mode is
        /// FromStock, and redraws.
        /// </summary>
        protected void chkShowStockOnBatch_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEditMode();
            LoadBatches();
            UpdateList();
            DrawTable();
        }

        /// <summary>
        /// Turns the check box into the mode and stores it in session, which OnInit reads on every
        /// later request.
        /// </summary>
        private void SetEditMode()
        {
            if (chkShowStockOnBatch.Checked == true)
            {
                EditMode = eEditMode.FromStock;
            }
            else
            {
                EditMode = eEditMode.Manual;
            }

            Session[SESSION_NAME_DOCUMENT_DETAIL_BATCHES_EDITMODE] = EditMode;
        }

        /// <summary>
        /// The two ways of choosing batches, kept in session under
        /// SESSION_NAME_DOCUMENT_DETAIL_BATCHES_EDITMODE.
        /// </summary>
        private enum eEditMode
        {
            Manual,
            FromStock
        }



    }
}
