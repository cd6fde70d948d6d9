/*
 * Lets the user pick or create a lot (issue) number for one article line and attach it to
 * whichever line is being edited: a document detail, an order, stock or automatic import article,
 * or an inventory detail. The query string "type" selects the mode. At init, LoadInformation pulls
 * the matching object from Session or the database and copies its article and current lot into
 * shared fields. BindForm then fills the form from those fields. On Confirm, ConfirmForm looks the
 * lot up by article, inserts it if it is new, and writes it back onto the loaded object. Finally
 * it calls a function in the parent window or closes the dialog.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailIssueNumber : WebUIBasePage
    {
        // Enumerado do tipo de edição de documentos
        public enum eEditingType
        {
            /// <summary>
            /// The numeric "type" query value is cast straight to these members, so for example
            /// type=5 selects InventoryDetail.
            /// </summary>
            DocumentDetail = 0,
            OrderImportArticle = 2,
            StockImportArticle = 3,
            DocumentImportArticle = 4,
            InventoryDetail = 5,
            AutomaticImportArticle = 6,
        }

        /// <summary>
        /// Accepts only identifiers or dotted identifier paths, such as "Parent.Refresh". Anything
        /// with parentheses or spaces, such as "alert(1)", fails to match.
        /// </summary>
        private static readonly Regex JavascriptFunctionNameRegex = new Regex(@"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$");

        /// <summary>
        /// These fields are rebuilt on every request by LoadInformation. Only the field for the
        /// current EditingType is set; the others stay null.
        /// </summary>
        private DocumentHeader DocumentHeader;
        private cEditingDocumentDetail EditingDocumentDetail;
        private DocumentIssueImportOrders.cImportArticle orderImportArticle;
        private DocumentIssueImportStock.cImportArticle stockImportArticle;
        private DocumentIssueImportAutomatic.cImportArticle automaticImportArticle;
        private cEditingInventoryDetail EditingInventoryDetail;
        /// <summary>
        /// The article and its current lot, copied from whichever source object was loaded.
        /// Page_Load, BindForm and both lookups read them.
        /// </summary>
        private Article article;
        private ArticleIssueNumber articleIssueNumber;
        /// <summary>
        /// Stays DocumentDetail when the request carries no "type" parameter.
        /// </summary>
        private eEditingType EditingType = eEditingType.DocumentDetail;


        protected override void OnInit(EventArgs e)
        {
            // The handler is attached during init so that a Confirm click raised later in the
            // postback reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            if (Request.QueryString["type"] != null)
            {
                // The value is parsed as a byte and then cast, so it must be a small non-negative
                // number.
                EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }
            // Runs on every request, postbacks included, because the page fields do not survive
            // between requests. If the required source object is missing, the dialog closes
            // instead of rendering.
            if (!LoadInformation())
            {
                Window.Close();
            }
        }

        private bool LoadInformation()
        {
            // Inventory mode works without a document header. Every other mode fails when Session
            // holds no "Document".
            if (EditingType != eEditingType.InventoryDetail)
            {
                if (Session["Document"] != null)
                {
                    DocumentHeader = (DocumentHeader)Session["Document"];
                }
                if (DocumentHeader == null)
                {
                    return false;
                }
            }

            if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle)
            {
                // A nonzero operation ID means a saved detail is loaded from the database by ID.
                // Otherwise the in-progress detail kept in Session is used.
                if (PageOperationID != null && PageOperationID != 0)
                {
                    if (!new Web.BusinessFunctions.BFDocument(CompanyDatabase, null).LoadFromDocumentDetailID(PageOperationID.Value, out EditingDocumentDetail))
                    {
                        // A failed load leaves the detail null, so the method returns false and
                        // OnInit closes the window.
                        EditingDocumentDetail = null;
                    }
                }
                else
                {
                    EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];
                }

                if (EditingDocumentDetail != null)
                {
                    article = EditingDocumentDetail.Article;
                    articleIssueNumber = EditingDocumentDetail.ArticleIssueNumber;
                }

                return EditingDocumentDetail != null;
            }
            else if (EditingType == eEditingType.OrderImportArticle)
            {
                orderImportArticle = (DocumentIssueImportOrders.cImportArticle)Session["DocumentImportOrdersDetail"];
                if (orderImportArticle != null)
                {
                    article = orderImportArticle.orderDocumentDetail.Article;
                    articleIssueNumber = orderImportArticle.orderDocumentDetail.ArticleIssueNumber;
                }

                return orderImportArticle != null;
            }
            else if (EditingType == eEditingType.StockImportArticle)
            {
                stockImportArticle = (DocumentIssueImportStock.cImportArticle)Session["DocumentImportStockDetail"];
                if (stockImportArticle != null)
                {
                    article = stockImportArticle.EditingDocumentDetail.Article;
                    articleIssueNumber = stockImportArticle.EditingDocumentDetail.ArticleIssueNumber;
                }

                return stockImportArticle != null;
            }
            else if (EditingType == eEditingType.InventoryDetail)
            {
                EditingInventoryDetail = (cEditingInventoryDetail)Session["InventoryDetail"];
                if (EditingInventoryDetail != null)
                {
                    article = EditingInventoryDetail.Article;
                    articleIssueNumber = EditingInventoryDetail.ArticleIssueNumber;
                }

                return EditingInventoryDetail != null;
            }
            else if (EditingType == eEditingType.AutomaticImportArticle)
            {
                automaticImportArticle = (DocumentIssueImportAutomatic.cImportArticle)Session["DocumentImportAutomaticDetail"];
                if (automaticImportArticle != null)
                {
                    article = automaticImportArticle.EditingDocumentDetail.Article;
                    articleIssueNumber = automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber;
                }

                return automaticImportArticle != null;
            }

            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                // Confirm and Cancel are always shown in inventory and automatic-import modes. In
                // other modes they appear only for an open document, with no saved detail ID,
                // outside order and stock imports. The short-circuit means DocumentHeader is never
                // read in inventory mode, where it is not loaded.
                wucButtonConfirm.Visible = EditingType == eEditingType.InventoryDetail || EditingType == eEditingType.AutomaticImportArticle || (!DocumentHeader.IsClosed && (PageOperationID == null || PageOperationID == 0) && EditingType != eEditingType.OrderImportArticle && EditingType != eEditingType.StockImportArticle);
                wucButtonCancel.Visible = EditingType == eEditingType.InventoryDetail || EditingType == eEditingType.AutomaticImportArticle || (!DocumentHeader.IsClosed && (PageOperationID == null || PageOperationID == 0) && EditingType != eEditingType.OrderImportArticle && EditingType != eEditingType.StockImportArticle);
                // Close is shown outside inventory and automatic import when the document is
                // closed, a positive detail ID was given, or the mode is an order or stock import.
                // For example, a closed document in DocumentDetail mode shows only Close.
                wucButtonClose.Visible = EditingType != eEditingType.InventoryDetail && EditingType != eEditingType.AutomaticImportArticle && (DocumentHeader.IsClosed || (PageOperationID != null && PageOperationID > 0) || EditingType == eEditingType.OrderImportArticle || EditingType == eEditingType.StockImportArticle);

                // The return week/year row appears only for documents whose entity type is 1.
                TRReturnWeekYear.Visible = (DocumentHeader != null && DocumentHeader.EntityType == 1);

                if (article.IssueNumberOfDigits > 0)
                {
                    // With IssueNumberOfDigits = 6 the pattern becomes ^\d{1,6}$, so between 1 and
                    // 6 digits are accepted. With no digit limit, any run of digits passes,
                    // including an empty one.
                    revIssueNumber.ValidationExpression = "^\\d{1," + article.IssueNumberOfDigits + "}$";
                }
                else
                {
                    revIssueNumber.ValidationExpression = "^\\d*$";
                }

                BindForm();
            }

            // Registered on every request, because a script block registered once is not
            // re-emitted on postbacks. Client code calls SetWeekYear to write a chosen week and
            // year into the two text boxes by their client IDs.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "SetWeekYear", "function SetWeekYear(day, month, year, weekNumber)\n" +
                                                                                  "{\n" +
                                                                                  "   document.getElementById('" + txtReturnWeek.ClientID + "').value=weekNumber;\n" +
                                                                                  "   document.getElementById('" + txtReturnYear.ClientID + "').value=year;\n" +
                                                                                  "}\n", true);

            // Cancel and Close both just close the dialog without saving.
            wucButtonCancel.OnClick = Window.GetCloseScript();
            wucButtonClose.OnClick = Window.GetCloseScript();
            if (wucButtonConfirm.Visible)
            {
                OverrideFormKeyEscape(Window.GetCloseScript());
            }
            else
            {
                OverrideFormKeyEscape(this.Window.GetCloseScript());
            }

        }

        private void BindForm()
        {
            // Número Lote
            if (articleIssueNumber != null)
            {
                txtIssueNumber.Text = articleIssueNumber.IssueNumber;
            }

            // Semana/Ano Devolução
            if (articleIssueNumber != null && (articleIssueNumber.ReturnWeek > 0 || articleIssueNumber.ReturnYear > 0))
            {
                txtReturnWeek.Text = articleIssueNumber.ReturnWeek.ToString();
                txtReturnYear.Text = articleIssueNumber.ReturnYear.ToString();
            }
            else if (DocumentHeader != null)
            {
                txtReturnWeek.Text = Global.GetNumberOfWeek(DocumentHeader.DocumentDate).ToString();
                txtReturnYear.Text = DocumentHeader.DocumentDate.Year.ToString();
            }

            // Controla os campos de acordo com o estado do documento
            if (DocumentHeader != null && 
                (DocumentHeader.IsClosed || PageOperationID != null && PageOperationID > 0 || EditingType == eEditingType.OrderImportArticle || EditingType == eEditingType.StockImportArticle))
            {
                // Read-only view for a closed document, a saved detail, or an order or stock
                // import. Inventory mode never has a header here, so it stays editable.
                txtIssueNumber.Enabled = false;
                wucNUDReturnWeek.Visible = false;
                txtReturnWeek.Enabled = false;
                txtReturnYear.Enabled = false;
                wucNUDReturnYear.Visible = false;
                wucCalendarReturnWeekYear.Visible = false;
                wucButtonClose.Linkbutton.Focus();
            }
            else
            {
                txtIssueNumber.Focus();
            }
        }

        protected void txtIssueNumber_TextChanged(object sender, EventArgs e)
        {
            // Validating first means only digit strings within the allowed length are padded and
            // looked up.
            Page.Validate();
            if (!Page.IsValid)
            {
                return;
            }

            txtIssueNumber.Text = txtIssueNumber.Text.Trim();
            // Left-pads with zeros to the article's digit count, so "42" with 6 digits becomes
            // "000042". With a count of 0 the text is unchanged. The padded text is written back,
            // so ConfirmForm later looks up this same value.
            txtIssueNumber.Text = txtIssueNumber.Text.PadLeft((int)article.IssueNumberOfDigits, '0');

            var articleIssueNumbers = from ain in CompanyDatabase.ArticleIssueNumbers
                                      where ain.ArticleID == article.ID && ain.IssueNumber == txtIssueNumber.Text
                                      select ain;

            // If the lot already exists for this article, its stored return week/year replace
            // whatever the user typed. The first match is used when there are several.
            if (articleIssueNumbers.Any())
            {
                // This is a local variable, so the articleIssueNumber field is left unchanged.
                var articleIssueNumber = articleIssueNumbers.First();
                txtReturnWeek.Text = articleIssueNumber.ReturnWeek.ToString();
                txtReturnYear.Text = articleIssueNumber.ReturnYear.ToString();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the "Confirm" command does anything; other commands raised through this handler
            // are ignored.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Validation is repeated here because the Confirm click can arrive without a preceding
            // TextChanged.
            Page.Validate();
            if (!Page.IsValid)
            {
                return;
            }

            // Pesquisa número de lote
            var articleIssueNumbers = from ain in CompanyDatabase.ArticleIssueNumbers
                                      where ain.ArticleID == article.ID && ain.IssueNumber == txtIssueNumber.Text.ToUpper()
                                      select ain;

            // An existing lot is only linked to the line. Its return week/year are left as stored
            // unless the entity-type block below overwrites them.
            if (articleIssueNumbers.Any())
            {
                // Já existe, apenas atualiza detalhe de documento com o registo da base de dados
                if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle) EditingDocumentDetail.ArticleIssueNumber = articleIssueNumbers.First();
                else if (EditingType == eEditingType.OrderImportArticle) orderImportArticle.orderDocumentDetail.ArticleIssueNumber = articleIssueNumbers.First();
                else if (EditingType == eEditingType.StockImportArticle) stockImportArticle.EditingDocumentDetail.ArticleIssueNumber = articleIssueNumbers.First();
                else if (EditingType == eEditingType.InventoryDetail) EditingInventoryDetail.ArticleIssueNumber = articleIssueNumbers.First();
                else if (EditingType == eEditingType.AutomaticImportArticle) automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber = articleIssueNumbers.First();
            }
            else
            {
                // Não existe, cria na base de dados
                articleIssueNumber = new ArticleIssueNumber();
                // A new lot takes its return week/year from the form's current text, converted
                // through the shared helpers.
                articleIssueNumber.ArticleID = article.ID;
                articleIssueNumber.IssueNumber = txtIssueNumber.Text.ToUpper();
                articleIssueNumber.ReturnWeek = Web.WebUIBaseDefinitions.ConvertToByte(txtReturnWeek.Text);
                articleIssueNumber.ReturnYear = Web.WebUIBaseDefinitions.ConvertToInt(txtReturnYear.Text);
                CompanyDatabase.ArticleIssueNumbers.InsertOnSubmit(articleIssueNumber);
                // The insert is submitted before the ID copy below, so the new record is written
                // before its ID is read.
                CompanyDatabase.SubmitChanges();

                if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle) EditingDocumentDetail.ArticleIssueNumber = articleIssueNumber;
                else if (EditingType == eEditingType.OrderImportArticle) orderImportArticle.orderDocumentDetail.ArticleIssueNumber = articleIssueNumber;
                else if (EditingType == eEditingType.StockImportArticle) stockImportArticle.EditingDocumentDetail.ArticleIssueNumber = articleIssueNumber;
                else if (EditingType == eEditingType.InventoryDetail) EditingInventoryDetail.ArticleIssueNumber = articleIssueNumber;
                else if (EditingType == eEditingType.AutomaticImportArticle) automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber = articleIssueNumber;
            }

            // Copies the linked lot's ID onto the line's foreign-key field, keeping the ID
            // consistent with the object reference set above.
            if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle) EditingDocumentDetail.ArticleIssueNumberID = EditingDocumentDetail.ArticleIssueNumber.ID;
            else if (EditingType == eEditingType.OrderImportArticle) orderImportArticle.orderDocumentDetail.ArticleIssueNumberID = orderImportArticle.orderDocumentDetail.ArticleIssueNumber.ID;
            else if (EditingType == eEditingType.StockImportArticle) stockImportArticle.EditingDocumentDetail.ArticleIssueNumberID = stockImportArticle.EditingDocumentDetail.ArticleIssueNumber.ID;
            else if (EditingType == eEditingType.InventoryDetail) EditingInventoryDetail.ArticleIssueNumberID = EditingInventoryDetail.ArticleIssueNumber.ID;
            else if (EditingType == eEditingType.AutomaticImportArticle) automaticImportArticle.EditingDocumentDetail.ArticleIssueNumberID = automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber.ID;

            // Atualiza a semana e ano do número de lote para documento tipo entidade = cliente
            if (DocumentHeader != null && DocumentHeader.EntityType == 1)
            {
                // These assignments change the linked lot object in memory. This method does not
                // call SubmitChanges again afterwards.
                if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle)
                {
                    EditingDocumentDetail.ArticleIssueNumber.ReturnWeek = Convert.ToByte(txtReturnWeek.Text);
                    EditingDocumentDetail.ArticleIssueNumber.ReturnYear = Convert.ToInt32(txtReturnYear.Text);
                }
                else if (EditingType == eEditingType.OrderImportArticle)
                {
                    orderImportArticle.orderDocumentDetail.ArticleIssueNumber.ReturnWeek = Convert.ToByte(txtReturnWeek.Text);
                    orderImportArticle.orderDocumentDetail.ArticleIssueNumber.ReturnYear = Convert.ToInt32(txtReturnYear.Text);
                }
                else if (EditingType == eEditingType.StockImportArticle)
                {
                    stockImportArticle.EditingDocumentDetail.ArticleIssueNumber.ReturnWeek = Convert.ToByte(txtReturnWeek.Text);
                    stockImportArticle.EditingDocumentDetail.ArticleIssueNumber.ReturnYear = Convert.ToInt32(txtReturnYear.Text);
                }
                else if (EditingType == eEditingType.InventoryDetail)
                {
                    EditingInventoryDetail.ArticleIssueNumber.ReturnWeek = Convert.ToByte(txtReturnWeek.Text);
                    EditingInventoryDetail.ArticleIssueNumber.ReturnYear = Convert.ToInt32(txtReturnYear.Text);
                }
                else if (EditingType == eEditingType.AutomaticImportArticle)
                {
                    automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber.ReturnWeek = Convert.ToByte(txtReturnWeek.Text);
                    automaticImportArticle.EditingDocumentDetail.ArticleIssueNumber.ReturnYear = Convert.ToInt32(txtReturnYear.Text);
                }
            }

            // Only one callback runs, checked in this order. If none is requested, the dialog
            // simply closes.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
            }
            else if (Request.QueryString["CallDetailRefreshStock"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshDetailsStock()", Window.ID);
            }
            else if (Request.QueryString["CallRefreshEditingDetail"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", Window.ID);
            }
            else if (Request.QueryString["OnConfirmFunction"] != null && JavascriptFunctionNameRegex.IsMatch(Request.QueryString["OnConfirmFunction"]))
            {
                Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
            }
            else
            {
                Window.Close();
            }
        }
    }
}
