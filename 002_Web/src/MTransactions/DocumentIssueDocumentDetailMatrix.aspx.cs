/*
 * Lets the user choose one attribute per dimension of a matrix article and writes the resulting
 * article matrix back to the line being edited. That line may be a document line, an imported
 * order, stock or automatic article, or an inventory line. OnInit reads the editing type from the
 * "type" query string, and LoadInformation takes the edited object and its article from session or
 * from the database. LoadMatrix then builds one label and dropdown pair per article dimension and
 * caches the list in session for postbacks. Page_Load preselects the current matrix and draws the
 * rows, and Confirm resolves the selections into an ArticleMatrix and notifies the parent window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailMatrix : WebUIBasePage
    {
        /// <summary>
        /// Session key prefix, combined with the article ID, for the dimension list built on first
        /// load. Postbacks reuse this list so that the dropdowns keep their items and the posted
        /// selections.
        /// </summary>
        private const string SESSION_NAME_DOCUMENT_DETAIL_DIMENSIONATTRIBUTES = "DocumentDetailDimensionAttributes";

        private DocumentHeader DocumentHeader;
        private Currency DocumentCurrency;
        private cEditingDocumentDetail EditingDocumentDetail;
        /// <summary>
        /// Holds one entry per article dimension, in exhibition order. BindForm, DrawList and
        /// ConfirmForm all rely on this order, and on postback the list is the one restored from
        /// session.
        /// </summary>
        private List<DocumentIssueDocumentDetailMatrix.cDimension> listDimensions = new List<cDimension>();
        private DocumentIssueImportOrders.cImportArticle orderImportArticle;
        private DocumentIssueImportStock.cImportArticle stockImportArticle;
        private DocumentIssueImportAutomatic.cImportArticle automaticImportArticle;
        private cEditingInventoryDetail EditingInventoryDetail;
        private Article article;
        private ArticleMatrix articleMatrix;
        /// <summary>
        /// Stays DocumentDetail (0) when the query string has no "type".
        /// </summary>
        private eEditingType EditingType;

        public enum eEditingType
        {
            DocumentDetail = 0,
            OrderImportArticle = 2,
            StockImportArticle = 3,
            DocumentImportArticle = 4,
            InventoryDetail = 5,
            AutomaticImportArticle = 6,
        }

        /// <summary>
        /// Holds the label and dropdown of one dimension. Both control IDs end with the
        /// DimensionID, so with dimensions 3 and 7 the dropdowns are ddlDimensionAttributes3 and
        /// ddlDimensionAttributes7 and their IDs do not collide.
        /// </summary>
        private class cDimension
        {
            public int Number;
            public int DimensionID;
            public System.Web.UI.WebControls.Label lblDimensionDesignation;
            public System.Web.UI.WebControls.DropDownList ddlDimensionAttributes;

            public cDimension(int Number, int DimensionID, string DimensionDesignation)
            {
                this.Number = Number;
                this.DimensionID = DimensionID;

                lblDimensionDesignation = new System.Web.UI.WebControls.Label();
                lblDimensionDesignation.ID = "lblDimensionDesignation" + DimensionID.ToString();
                lblDimensionDesignation.CssClass = "cFormLabel";
                lblDimensionDesignation.Text = DimensionDesignation;

                ddlDimensionAttributes = new System.Web.UI.WebControls.DropDownList();
                ddlDimensionAttributes.ID = "ddlDimensionAttributes" + DimensionID.ToString();
                ddlDimensionAttributes.CssClass = "cFormDropDown";
                ddlDimensionAttributes.Text = DimensionDesignation;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Clicks on Confirm are routed to wucButton_OnCommand, which acts only on the
            // "Confirm" command.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
            this.AddCSS(CurrentSession.Style.DocumentIssue);

            // The query value is read as a byte and then cast, so "5" selects InventoryDetail.
            if (Request.QueryString["type"] != null)
            {
                //Tipo de edicao
                this.EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }

            // Without the edited object there is nothing to apply a matrix to, so the popup closes
            // and LoadMatrix is skipped.
            if (!LoadInformation())
            {
                Window.Close();
                return;
            }

            // Runs during init so listDimensions exists before Page_Load binds and draws it and
            // before the Confirm handler reads the selections.
            LoadMatrix();
        }

        /// <summary>
        /// Fills article and articleMatrix from whichever object the editing type points to.
        /// Returns false when that object is missing, and for every type except InventoryDetail
        /// also when the document header is missing.
        /// </summary>
        private bool LoadInformation()
        {
            //Carregar cabecalho
            if (EditingType != eEditingType.InventoryDetail)
            {
                // The header and its currency come from the document being issued in session.
                // Inventory editing skips this block, so DocumentHeader stays null for that type.
                if (Session["Document"] != null)
                {
                    this.DocumentHeader = (DocumentHeader)Session["Document"];
                    cDocumentForeign documentForeign = (cDocumentForeign)Session["DocumentForeign"];
                    this.DocumentCurrency = documentForeign.DocumentCurrency;
                }
                if (DocumentHeader == null)
                    return false;
            }

            if (this.EditingType == eEditingType.DocumentDetail || this.EditingType == eEditingType.DocumentImportArticle)
            {
                //Carregar linha do documento
                if (this.PageOperationID.HasValue && this.PageOperationID != 0)
                {
                    // A non-zero PageOperationID marks a saved line, which is loaded from the
                    // database. Otherwise the line being edited is taken from session.
                    if (new Web.BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration).LoadFromDocumentDetailID((int)this.PageOperationID, out this.EditingDocumentDetail) == false)
                        this.EditingDocumentDetail = null;
                }
                else
                    this.EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];

                if (EditingDocumentDetail != null)
                {
                    article = EditingDocumentDetail.Article;
                    articleMatrix = EditingDocumentDetail.ArticleMatrix;
                }

                if (this.EditingDocumentDetail == null)
                    return false;
            }
            else if (this.EditingType == eEditingType.OrderImportArticle)
            {
                //Artigo de importacao vindo de ordem de compra
                orderImportArticle = (DocumentIssueImportOrders.cImportArticle)Session["DocumentImportOrdersDetail"];
                if (orderImportArticle != null)
                {
                    article = orderImportArticle.orderDocumentDetail.Article;
                    articleMatrix = orderImportArticle.orderDocumentDetail.ArticleMatrix;
                }

                if (orderImportArticle == null)
                    return false;
            }
            else if (this.EditingType == eEditingType.StockImportArticle)
            {
                //Artigo de importacao stock
                stockImportArticle = (DocumentIssueImportStock.cImportArticle)Session["DocumentImportStockDetail"];
                if (stockImportArticle != null)
                {
                    article = stockImportArticle.EditingDocumentDetail.Article;
                    articleMatrix = stockImportArticle.EditingDocumentDetail.ArticleMatrix;
                }

                if (stockImportArticle == null)
                    return false;
            }
            else if (EditingType == eEditingType.InventoryDetail)
            {
                //Inventario
                EditingInventoryDetail = (cEditingInventoryDetail)Session["InventoryDetail"];
                if (EditingInventoryDetail != null)
                {
                    article = EditingInventoryDetail.Article;
                    articleMatrix = EditingInventoryDetail.ArticleMatrix;
                }

                if (EditingInventoryDetail == null)
                    return false;
            }
            else if (EditingType == eEditingType.AutomaticImportArticle)
            {
                //Artigo de importacao automatica
                automaticImportArticle = (DocumentIssueImportAutomatic.cImportArticle)Session["DocumentImportAutomaticDetail"];
                if (automaticImportArticle != null)
                {
                    article = automaticImportArticle.EditingDocumentDetail.Article;
                    articleMatrix = automaticImportArticle.EditingDocumentDetail.ArticleMatrix;
                }

                if (automaticImportArticle == null)
                    return false;
            }
            return true;
        }

        private void LoadMatrix()
        {
            // The key is built per article, e.g. "DocumentDetailDimensionAttributes_42", so popups
            // for different articles keep separate lists.
            string sessionKey = SESSION_NAME_DOCUMENT_DETAIL_DIMENSIONATTRIBUTES + "_" + this.article?.ID;
            // On postback the cached list is reused as it is. A first load always rebuilds it and
            // overwrites the session entry.
            if (Page.IsPostBack && Session[sessionKey] != null)
            {
                listDimensions = (List<cDimension>)Session[sessionKey];
                return;
            }

            // Dimensions are listed by ExibitionOrder. Each dropdown holds only the attributes
            // linked to this article for that dimension, sorted by designation, with the attribute
            // ID as item value.
            foreach (ArticleDimension articleDimension in CompanyDatabase.ArticleDimensions.Where(ad => ad.ArticleID == this.article.ID).OrderBy(ad => ad.ExibitionOrder))
            {
                cDimension Dimension = new cDimension(articleDimension.ExibitionOrder, articleDimension.DimensionID, articleDimension.Dimension.Designation);
                foreach (ArticleDimensionAttribute articleDimensionAttribute in CompanyDatabase.ArticleDimensionAttributes.Where(ada => ada.ArticleID == articleDimension.ArticleID && ada.DimensionAttribute.DimensionID == articleDimension.DimensionID).OrderBy(ada => ada.DimensionAttribute.Designation))
                {
                    Dimension.ddlDimensionAttributes.Items.Add(new System.Web.UI.WebControls.ListItem(articleDimensionAttribute.DimensionAttribute.Designation, articleDimensionAttribute.DimensionAttributeID.ToString()));
                }

                // The order of the terms matters. For InventoryDetail and AutomaticImportArticle
                // the first terms already give true, so DocumentHeader.IsClosed is not read, and
                // for InventoryDetail that header is never loaded. Otherwise editing is allowed
                // only on an open document, for a line without a PageOperationID or with zero, and
                // not for order or stock imports. For example, a DocumentDetail opened with
                // PageOperationID 15 gets disabled dropdowns.
                Dimension.ddlDimensionAttributes.Enabled = EditingType == eEditingType.InventoryDetail || EditingType == eEditingType.AutomaticImportArticle || (!DocumentHeader.IsClosed && (PageOperationID.HasValue == false || PageOperationID == 0) && EditingType != eEditingType.OrderImportArticle && EditingType != eEditingType.StockImportArticle);

                listDimensions.Add(Dimension);
            }

            Session[sessionKey] = listDimensions;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();

                // Uses the same rule as the dropdowns' Enabled state in LoadMatrix, so Confirm and
                // Cancel appear exactly when the selections can be changed.
                wucButtonConfirm.Visible = EditingType == eEditingType.InventoryDetail || EditingType == eEditingType.AutomaticImportArticle || (!DocumentHeader.IsClosed && (PageOperationID.HasValue == false || PageOperationID == 0) && EditingType != eEditingType.OrderImportArticle && EditingType != eEditingType.StockImportArticle);
                wucButtonCancel.Visible = EditingType == eEditingType.InventoryDetail || EditingType == eEditingType.AutomaticImportArticle || (!DocumentHeader.IsClosed && (PageOperationID.HasValue == false || PageOperationID == 0) && EditingType != eEditingType.OrderImportArticle && EditingType != eEditingType.StockImportArticle);
                // Close is the read-only counterpart. For any PageOperationID that is null or
                // non-negative, exactly one of Confirm or Close is visible.
                wucButtonClose.Visible = EditingType != eEditingType.InventoryDetail && EditingType != eEditingType.AutomaticImportArticle && (DocumentHeader.IsClosed || PageOperationID > 0 || EditingType == eEditingType.OrderImportArticle || EditingType == eEditingType.StockImportArticle);

                BindForm();
                // The height grows by 20 per dimension, e.g. 3 dimensions give 400 by 140.
                Window.Resize(400, 80 + listDimensions.Count * 20);
            }

            // Table rows built in code are not kept between requests, so the rows are added again
            // on every request, postbacks included.
            DrawList();

            // Both branches install the same script, so Escape closes the popup whenever Confirm
            // or Close is shown.
            if (wucButtonConfirm.Visible)
                OverrideFormKeyEscape(Window.GetCloseScript());
            else if (wucButtonClose.Visible)
                OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Selects the current matrix's attributes by position. The nine attribute IDs of
        /// articleMatrix are matched to listDimensions by index, so DimensionAttribute1ID goes to
        /// the first dimension in exhibition order. Empty slots and slots beyond the number of
        /// dimensions are skipped; with two dimensions, for example, only the first two IDs are
        /// used.
        /// </summary>
        private void BindForm()
        {
            if (articleMatrix != null)
            {
                //Preencher as matrizes
                int?[] DimensionAttributes = new int?[] { articleMatrix.DimensionAttribute1ID, articleMatrix.DimensionAttribute2ID, articleMatrix.DimensionAttribute3ID, articleMatrix.DimensionAttribute4ID, articleMatrix.DimensionAttribute5ID, articleMatrix.DimensionAttribute6ID, articleMatrix.DimensionAttribute7ID, articleMatrix.DimensionAttribute8ID, articleMatrix.DimensionAttribute9ID };
                for (int i = 0; i < 9; i++)
                {
                    if (DimensionAttributes[i].HasValue)
                    {
                        if (listDimensions.Count > i)
                            Global.SetSafeDropdownValue(ref listDimensions[i].ddlDimensionAttributes, DimensionAttributes[i]);
                    }
                }
            }
        }

        private void DrawList()
        {
            foreach (cDimension Dimension in listDimensions)
            {
                System.Web.UI.HtmlControls.HtmlTableRow Row = new System.Web.UI.HtmlControls.HtmlTableRow();
                System.Web.UI.HtmlControls.HtmlTableCell Cell = new System.Web.UI.HtmlControls.HtmlTableCell();

                Cell.Controls.Add(Dimension.lblDimensionDesignation);
                Row.Cells.Add(Cell);

                Cell = new System.Web.UI.HtmlControls.HtmlTableCell();
                Cell.Controls.Add(Dimension.ddlDimensionAttributes);
                Row.Cells.Add(Cell);

                this.TABLEDimensions.Rows.Add(Row);
            }

            // Focus is set only on the first request, so a postback leaves the cursor where it is.
            // When editing is allowed, focus goes to the first dropdown, or to Confirm if the
            // article has no dimensions.
            if (!Page.IsPostBack)
            {
                if (wucButtonConfirm.Visible == true)
                {
                    if (listDimensions.Any())
                        listDimensions.First().ddlDimensionAttributes.Focus();
                    else
                        wucButtonConfirm.Linkbutton.Focus();
                }
                else if (wucButtonClose.Visible == true)
                {
                    wucButtonClose.Linkbutton.Focus();
                }
            }
        }

        private void wucButton_OnCommand(string command, string argument)

        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Turns the selected attribute IDs, taken in the order of listDimensions, into an
        /// ArticleMatrix of the article. It stores that matrix on the edited object and then
        /// notifies the parent window or closes.
        /// </summary>
        private void ConfirmForm()
        {
            BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);
            ArticleMatrix articleMatrix = bfArticle.GetArticleMatrixFromAttributesCode(this.article.ID, listDimensions.Select(d => Convert.ToInt32(d.ddlDimensionAttributes.SelectedValue)).ToList(), true);

            // For every type except inventory, the matrix is applied through a document line. An
            // order import uses its EditingOrderDocumentDetail here, while its article came from
            // orderDocumentDetail in LoadInformation.
            if (EditingType != eEditingType.InventoryDetail)
            {
                //Obter detalhe de documento
                cEditingDocumentDetail editingDocumentDetail = null;
                if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle)
                    editingDocumentDetail = EditingDocumentDetail;
                else if (EditingType == eEditingType.OrderImportArticle)
                    editingDocumentDetail = orderImportArticle.EditingOrderDocumentDetail;
                else if (EditingType == eEditingType.StockImportArticle)
                    editingDocumentDetail = stockImportArticle.EditingDocumentDetail;
                else if (EditingType == eEditingType.AutomaticImportArticle)
                    editingDocumentDetail = automaticImportArticle.EditingDocumentDetail;

                BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
                // Every overwrite value except ArticleMatrix is copied from the line itself.
                // Designation, taxes, quantities, discounts and price type are therefore carried
                // through, and only the matrix changes.
                bfDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry, ref DocumentHeader, DocumentCurrency, ref editingDocumentDetail, editingDocumentDetail.Article, new BusinessFunctions.BFDocument.cSetDocumentDetailOverwriteInformation()
                {
                    Designation = editingDocumentDetail.Designation,
                    ArticleMatrix = articleMatrix,
                    Taxes = editingDocumentDetail.DocumentDetailTaxFees,
                    Quantity = editingDocumentDetail.Quantity,
                    QuantityX = editingDocumentDetail.QuantityX,
                    QuantityY = editingDocumentDetail.QuantityY,
                    QuantityZ = editingDocumentDetail.QuantityZ,
                    DiscountPercentage1 = (double?)editingDocumentDetail.DiscountPercentage1,
                    DiscountPercentage2 = (double?)editingDocumentDetail.DiscountPercentage2,
                    PriceType = (ePriceType?)editingDocumentDetail.PriceType,
                    UserAccountID = CurrentSession.UserAccount.ID
                });
            }
            else
            {
                // Inventory lines are updated directly, setting both the matrix and its ID so the
                // two agree.
                EditingInventoryDetail.ArticleMatrix = articleMatrix;
                EditingInventoryDetail.ArticleMatrixID = articleMatrix.ID;
            }

            // The query-string flags are checked in this order and only the first match runs; each
            // one calls a function in the parent window. OnConfirmFunction is used only when
            // IsFunctionName accepts it, with "();" appended to call it. With no flag set, the
            // popup just closes.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
                Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", this.Window.ID);
            else if (Request.QueryString["CallDetailRefreshStock"] == "1")
                Window.ExecuteJavascript(Window.ParentID, "RefreshDetailsStock()", this.Window.ID);
            else if (Request.QueryString["CallRefreshEditingDetail"] == "1")
                Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", this.Window.ID);
            else if (Request.QueryString["OnConfirmFunction"] != null && IsFunctionName(Request.QueryString["OnConfirmFunction"]))
                Window.ExecuteJavascript(Window.ParentID, $"{Request.QueryString["OnConfirmFunction"]}();", this.Window.ID);
            else
                Window.Close();
        }

        /// <summary>
        /// Accepts a plain identifier or a dotted path of identifiers made of letters, digits, '_'
        /// and '$' that do not start with a digit. "RefreshGrid" and "parent.Refresh" pass, while
        /// "Refresh()" and "1abc" fail.
        /// </summary>
        private static bool IsFunctionName(string name)
        {
            return Regex.IsMatch(name, @"^[A-Za-z_$][A-Za-z0-9_$]*(\.[A-Za-z_$][A-Za-z0-9_$]*)*$");
        }
    }
}
