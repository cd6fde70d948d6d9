/*
 * Lists the stock issues in the document's source warehouse that are due for return, lets the user
 * tick them and set how much of each to return, then hands off to the parent window. OnInit reads
 * the document header from session and builds or restores the row list, and each row carries its
 * own controls and quantities. Page_Load then redraws the table from that list and attaches the
 * change handlers, which update the row's quantities, checkbox and validator labels during the
 * postback. OnUnload detaches those handlers. Confirm refuses while any validator label is
 * visible, then either calls the parent's script or closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueArticleReturn : WebUIBasePage
    {
        #region Local Classes

        /// <summary>
        /// Session key for the row list. Restoring from it on postback keeps the same control
        /// objects, and with them the quantities typed earlier.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN = "listDocumentIssueArticleReturn";

        /// <summary>
        /// One row per issue in stock, holding both its quantities and the controls that edit them,
        /// so the controls travel with the row in session.
        /// </summary>
        public class cArticleToReturn
        {
            /// <summary>
            /// Sequential index from LoadArticlesToReturn, starting at 0. It suffixes every control
            /// ID so IDs stay unique across rows, e.g. row 3 gets "cbReturn3" and
            /// "txtQuantityToReturn3".
            /// </summary>
            public int ID;
            
            public CheckBox cbReturn;
            public Article Article;
            public DorneTia.Unit Unit;
            public ArticleIssueNumber ArticleIssueNumber;
            /// <summary>
            /// Stock quantity already converted to the article's stock unit. It is the upper bound
            /// every handler checks QuantityToReturn against.
            /// </summary>
            public double Quantity;

            /// <summary>
            /// Total to return. For units using XYZ quantities the handlers keep it as
            /// QuantityXToReturn * QuantityYToReturn * QuantityZToReturn.
            /// </summary>
            public double QuantityToReturn;
            public TextBox txtQuantityToReturn;
            public Label lblQuantityToReturnValidator;

            /// <summary>
            /// X starts at the whole quantity while Y and Z start at 1, so the product equals
            /// Quantity. For example 12 * 1 * 1 = 12.
            /// </summary>
            public double QuantityXToReturn;
            public TextBox txtQuantityXToReturn;
            public Label lblQuantityXToReturnValidator;
            
            public double QuantityYToReturn;
            public TextBox txtQuantityYToReturn;
            public Label lblQuantityYToReturnValidator;
           
            public double QuantityZToReturn;
            public TextBox txtQuantityZToReturn;
            public Label lblQuantityZToReturnValidator;

            /// <summary>
            /// QuantityNumberOfDecimals only formats the initial text. Later reformatting uses the
            /// page's generalConfiguration instead.
            /// </summary>
            public cArticleToReturn(int ID, Article Article, DorneTia.Unit Unit, ArticleIssueNumber ArticleIssueNumber, double Quantity, byte QuantityNumberOfDecimals)
            {
                this.ID = ID;
                this.Article = Article;
                this.Unit = Unit;
                this.ArticleIssueNumber = ArticleIssueNumber;
                this.Quantity = Quantity;
                                
                // A new row starts ticked for its whole quantity, matching cbReturn.Checked = true
                // below.
                QuantityToReturn = Quantity;
                QuantityXToReturn = Quantity;
                QuantityYToReturn = 1;
                QuantityZToReturn = 1;

                cbReturn = new CheckBox();
                cbReturn.ID = string.Format("cbReturn{0}", ID);
                cbReturn.CssClass = "cFormGenericCheckBox";
                cbReturn.Checked = true;
                // AutoPostBack on the checkbox and text boxes makes each change post back at once,
                // so the matching handler runs and the row is revalidated immediately.
                cbReturn.AutoPostBack = true;

                txtQuantityToReturn = new TextBox();
                txtQuantityToReturn.ID = string.Format("txtQuantityToReturn{0}", ID);
                txtQuantityToReturn.CssClass = "cFormNumericTextBox";
                txtQuantityToReturn.Width = new System.Web.UI.WebControls.Unit(80, UnitType.Pixel);
                txtQuantityToReturn.Text = QuantityToReturn.ToString(Global.GetQuantityStringFormat(QuantityNumberOfDecimals));
                txtQuantityToReturn.AutoPostBack = true;

                lblQuantityToReturnValidator = new Label();
                lblQuantityToReturnValidator.ID = string.Format("lblQuantityToReturnValidator{0}", ID);
                lblQuantityToReturnValidator.CssClass = "cValidators";
                lblQuantityToReturnValidator.Text = "*";
                // Validator labels start hidden. The handlers show one on bad input, and
                // ValidArticlesToReturn treats any visible label as the error flag.
                lblQuantityToReturnValidator.Visible = false;
                
                txtQuantityXToReturn = new TextBox();
                txtQuantityXToReturn.ID = string.Format("txtQuantityXToReturn{0}", ID);
                txtQuantityXToReturn.CssClass = "cFormNumericTextBox";
                txtQuantityXToReturn.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityXToReturn.Text = QuantityXToReturn.ToString(Global.GetQuantityStringFormat(QuantityNumberOfDecimals));
                txtQuantityXToReturn.AutoPostBack = true;

                lblQuantityXToReturnValidator = new Label();
                lblQuantityXToReturnValidator.ID = string.Format("lblQuantityXToReturnValidator{0}", ID);
                lblQuantityXToReturnValidator.CssClass = "cValidators";
                lblQuantityXToReturnValidator.Text = "*";
                lblQuantityXToReturnValidator.Visible = false;
                
                txtQuantityYToReturn = new TextBox();
                txtQuantityYToReturn.ID = string.Format("txtQuantityYToReturn{0}", ID);
                txtQuantityYToReturn.CssClass = "cFormNumericTextBox";
                txtQuantityYToReturn.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityYToReturn.Text = QuantityYToReturn.ToString(Global.GetQuantityStringFormat(QuantityNumberOfDecimals));
                txtQuantityYToReturn.AutoPostBack = true;
                
                lblQuantityYToReturnValidator = new Label();
                lblQuantityYToReturnValidator.ID = string.Format("lblQuantityYToReturnValidator{0}", ID);
                lblQuantityYToReturnValidator.CssClass = "cValidators";
                lblQuantityYToReturnValidator.Text = "*";
                lblQuantityYToReturnValidator.Visible = false;

                txtQuantityZToReturn = new TextBox();
                txtQuantityZToReturn.ID = string.Format("txtQuantityZToReturn{0}", ID);
                txtQuantityZToReturn.CssClass = "cFormNumericTextBox";
                txtQuantityZToReturn.Width = new System.Web.UI.WebControls.Unit(50, UnitType.Pixel);
                txtQuantityZToReturn.Text = QuantityZToReturn.ToString(Global.GetQuantityStringFormat(QuantityNumberOfDecimals));
                txtQuantityZToReturn.AutoPostBack = true;
                
                lblQuantityZToReturnValidator = new Label();
                lblQuantityZToReturnValidator.ID = string.Format("lblQuantityZToReturnValidator{0}", ID);
                lblQuantityZToReturnValidator.CssClass = "cValidators";
                lblQuantityZToReturnValidator.Text = "*";
                lblQuantityZToReturnValidator.Visible = false;
            }
        }

        #endregion Local Classes

        #region Variables

        /// <summary>
        /// Replaced by the session copy on postback, or by a freshly queried list on the first
        /// request.
        /// </summary>
        List<cArticleToReturn> listArticlesToReturn = new List<cArticleToReturn>();
        /// <summary>
        /// Stays null when the session holds no document. Loading then stops and the window is
        /// closed.
        /// </summary>
        DocumentHeader DocumentHeader;

        #endregion Variables

        #region Events

        #region Initialization

        protected override void OnInit(EventArgs e)
        {
            // The page object is new on each request, so the Confirm handler must be hooked every
            // time, not only on the first load.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);
            AddCSS(CurrentSession.Style.DocumentIssue);

            // Both loads run in OnInit so listArticlesToReturn is ready before Page_Load draws it
            // and attaches handlers. LoadArticlesToReturn depends on DocumentHeader, so
            // LoadDocument must come first.
            LoadDocument();
            LoadArticlesToReturn();
        }

        #endregion Initialization

        #region Load
        
        private void LoadDocument()
        {
            // Reads the header stored under "Document". A missing entry leaves DocumentHeader
            // null.
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
            }

            if (DocumentHeader == null)
            {
                // Closing the window does not stop this request. LoadArticlesToReturn checks for
                // the null header itself.
                Window.Close();
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Buttons are set up only on the first request. Cancel closes the window by client
            // script and raises no server event.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
            }

            // The table is rebuilt on every request, so the dynamic row controls exist again on
            // each postback and their values and events can be processed.
            DrawArticlesToReturnList();
            // Handlers are attached after drawing, on every request, because OnUnload removes them
            // when the previous request ended.
            SetEvents();

            // Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The issues in stock in the document's source warehouse whose return week has come, of
        /// the articles the document's supplier provides, each ticked for its whole quantity in
        /// the article's stock unit. The list lives in session so the rows and their controls
        /// survive the postbacks.
        /// </summary>
        private void LoadArticlesToReturn()
        {
            if (DocumentHeader == null)
            {
                return;
            }

            // On postback the session list is reused as is. On the first request the list is
            // always re-queried, which overwrites any list left from an earlier opening.
            if (IsPostBack && Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN] != null)
            {
                listArticlesToReturn = (List<cArticleToReturn>)Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN];
                return;
            }

            // The due test compares (ReturnYear, ReturnWeek) with the working date's year and week
            // in order. For a working date in week 10 of year Y, an issue due in week 9 of Y
            // qualifies, one due in week 11 does not, and any issue from an earlier year qualifies
            // whatever its week.
            DateTime workingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            int currentYear = workingDate.Year;
            // Weeks are counted from Monday, and week 1 is the first week with at least four days
            // in the new year.
            int currentWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(workingDate, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            int warehouseID = DocumentHeader.SourceWarehouseID;
            int? entityID = DocumentHeader.EntityID;

            // The query is only built here. It runs against the database when ToList is called
            // below, and it keeps only positive stock held by an article linked to the document's
            // entity.
            var issuesInStock = from stock in CompanyDatabase.ArticleStockByIssueNumbers
                                where stock.ArticleStock.WarehouseID == warehouseID && stock.Current > 0
                                      && (stock.ArticleIssueNumber.ReturnYear < currentYear || (stock.ArticleIssueNumber.ReturnYear == currentYear && stock.ArticleIssueNumber.ReturnWeek <= currentWeek))
                                      && CompanyDatabase.ArticleEntities.Any(ae => ae.ArticleID == stock.ArticleStock.ArticleID && ae.EntityID == entityID)
                                select stock;

            listArticlesToReturn = new List<cArticleToReturn>();
            int id = 0;
            foreach (ArticleStockByIssueNumber issueInStock in issuesInStock.ToList())
            {
                Article article = issueInStock.ArticleStock.Article;
                // Single throws unless exactly one unit matches the article's stock unit ID.
                DorneTia.Unit unit = CompanyDatabase.Units.Where(u => u.ID == article.StockUnitID).Single();

                // Current is divided by the unit's AbsoluteValue to give the displayed quantity.
                // For example, Current 24 with AbsoluteValue 12 gives Quantity 2.
                listArticlesToReturn.Add(new cArticleToReturn(id++, article, unit, issueInStock.ArticleIssueNumber, issueInStock.Current / unit.AbsoluteValue, generalConfiguration.QuantityNumberOfDecimals));
            }

            // Saved so later postbacks take the restore branch above.
            Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLERETURN] = listArticlesToReturn;
        }

        #endregion Load

        private void SetEvents()
        {
            foreach (cArticleToReturn atr in listArticlesToReturn)
            {
                atr.cbReturn.CheckedChanged += new EventHandler(cbReturn_CheckedChanged);
                atr.txtQuantityToReturn.TextChanged += new EventHandler(txtQuantityToReturn_TextChanged);
                atr.txtQuantityXToReturn.TextChanged += new EventHandler(txtQuantityXToReturn_TextChanged);
                atr.txtQuantityYToReturn.TextChanged += new EventHandler(txtQuantityYToReturn_TextChanged);
                atr.txtQuantityZToReturn.TextChanged += new EventHandler(txtQuantityZToReturn_TextChanged);
            }
        }

        /// <summary>
        /// The rows and their controls live in session, so this page's handlers are detached when
        /// the request ends. SetEvents attaches them again on the next request.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            foreach (cArticleToReturn atr in listArticlesToReturn)
            {
                atr.cbReturn.CheckedChanged -= new EventHandler(cbReturn_CheckedChanged);
                atr.txtQuantityToReturn.TextChanged -= new EventHandler(txtQuantityToReturn_TextChanged);
                atr.txtQuantityXToReturn.TextChanged -= new EventHandler(txtQuantityXToReturn_TextChanged);
                atr.txtQuantityYToReturn.TextChanged -= new EventHandler(txtQuantityYToReturn_TextChanged);
                atr.txtQuantityZToReturn.TextChanged -= new EventHandler(txtQuantityZToReturn_TextChanged);
            }

            base.OnUnload(e);
        }

        /// <summary>
        /// Display order is by designation, then issue number. The list itself keeps load order, so
        /// row IDs do not follow what is shown.
        /// </summary>
        private void DrawArticlesToReturnList()
        {
            // Row shading alternates, starting with the true shade on the first row.
            bool AlternateColor = true;
            HtmlTableRow row;

            // Clears any existing rows so the table holds only the rows added from the list below.
            TABLEArticleReturnList.Rows.Clear();

            foreach (cArticleToReturn atr in listArticlesToReturn.OrderBy(atr => atr.Article.Designation).ThenBy(atr => atr.ArticleIssueNumber.IssueNumber))
            {
                row = HTMLTools.CreateNewRow(AlternateColor, true);
                AlternateColor = !AlternateColor;

                HTMLTools.AddCell(row, "cArticleReturnMark", "center", atr.cbReturn);
                HTMLTools.AddCell(row, "cArticleReturnCode", atr.Article.ArticleCode, "");
                HTMLTools.AddCell(row, "cArticleReturnDesignation", atr.Article.Designation, "");
                HTMLTools.AddCell(row, "cArticleReturnIssueNumber", atr.ArticleIssueNumber.IssueNumber, "center");
                HTMLTools.AddCell(row, "cArticleReturnWeekYear", string.Format("{0} / {1}", atr.ArticleIssueNumber.ReturnWeek, atr.ArticleIssueNumber.ReturnYear), "center");
                HTMLTools.AddCell(row, "cArticleReturnQuantity", atr.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                //Editable Quantity
                if (!atr.Unit.UseXYZQuantity)
                {
                    // Units without XYZ show one editable box. Other units show X, Y and Z boxes
                    // separated by a literal "*", the product being the quantity to return.
                    HTMLTools.AddCell(row, "cArticleReturnQuantityToReturn", "right", new Control[] {atr.txtQuantityToReturn, atr.lblQuantityToReturnValidator});
                }
                else
                {
                    HTMLTools.AddCell(row, "cArticleReturnQuantityToReturn", "right", new Control[] { atr.txtQuantityXToReturn, atr.lblQuantityXToReturnValidator, new LiteralControl("*"),
                                                                                                      atr.txtQuantityYToReturn, atr.lblQuantityYToReturnValidator, new LiteralControl("*"),
                                                                                                      atr.txtQuantityZToReturn, atr.lblQuantityZToReturnValidator } );
                }

                TABLEArticleReturnList.Rows.Add(row);
            }
        }

        #endregion Events

        #region Buttons

        protected void txtQuantityToReturn_TextChanged(object sender, EventArgs e)
        {
            // The row is found by reference equality with the sending control. First throws if no
            // row owns it.
            cArticleToReturn atr = listArticlesToReturn.Where(ar => ar.txtQuantityToReturn == sender).First();
            // Unticked first, so rejected input leaves the row unticked while QuantityToReturn
            // keeps its previous value.
            atr.cbReturn.Checked = false;

            double quantity = 0;
            // Accepts values from 0 to the row's stock quantity, parsed in the current culture.
            // For example, with Quantity 5, "7" shows the validator and "0" is accepted but leaves
            // the row unticked.
            if (double.TryParse(atr.txtQuantityToReturn.Text, out quantity) && quantity >= 0 && quantity <= atr.Quantity)
            {
                atr.QuantityToReturn = quantity;
                atr.lblQuantityToReturnValidator.Visible = false;
                // Rewrites the text using the configured number of decimals, so the box shows the
                // value as it was stored.
                atr.txtQuantityToReturn.Text = atr.QuantityToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                atr.cbReturn.Checked = (atr.QuantityToReturn > 0);
            }
            else
            {
                atr.lblQuantityToReturnValidator.Visible = true;
            }

        }
        /// <summary>
        /// X is checked through the product with the stored Y and Z. QuantityToReturn is assigned
        /// before the range test, so a rejected value stays in it. For example, with Quantity 10, Y
        /// 2 and Z 1, typing X 6 leaves QuantityToReturn at 12 while QuantityXToReturn stays
        /// unchanged and the validator is shown.
        /// </summary>
        protected void txtQuantityXToReturn_TextChanged(object sender, EventArgs e)
        {
            cArticleToReturn atr = listArticlesToReturn.Where(ar => ar.txtQuantityXToReturn == sender).First();
            atr.cbReturn.Checked = false;
            
            double quantity = 0;
            bool flQuantity = double.TryParse(atr.txtQuantityXToReturn.Text, out quantity);

            if (flQuantity)
            {            
                //validate if the product of the quantities is less than or equal to atr.Quantity
                atr.QuantityToReturn = quantity * atr.QuantityYToReturn * atr.QuantityZToReturn;

                // The range test applies to the product, not to X alone.
                flQuantity = (atr.QuantityToReturn >= 0 && atr.QuantityToReturn <= atr.Quantity);
            }

            if (flQuantity)
            {            
                atr.QuantityXToReturn = quantity;
                atr.lblQuantityXToReturnValidator.Visible = false;
                atr.txtQuantityXToReturn.Text = atr.QuantityXToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                
                atr.cbReturn.Checked = (atr.QuantityToReturn > 0);
            }
            else
            {
                atr.lblQuantityXToReturnValidator.Visible = true;
            }
        }
        /// <summary>
        /// Same as the X handler, but the new Y is multiplied with the stored X and Z.
        /// </summary>
        protected void txtQuantityYToReturn_TextChanged(object sender, EventArgs e)
        {
            cArticleToReturn atr = listArticlesToReturn.Where(ar => ar.txtQuantityYToReturn == sender).First();
            atr.cbReturn.Checked = false;

            double quantity = 0;
            bool flQuantity = double.TryParse(atr.txtQuantityYToReturn.Text, out quantity);

            if (flQuantity)
            {            
                //validate if the product of the quantities is less than or equal to atr.Quantity
                atr.QuantityToReturn = atr.QuantityXToReturn * quantity * atr.QuantityZToReturn;

                flQuantity = (atr.QuantityToReturn >= 0 && atr.QuantityToReturn <= atr.Quantity);
            }

            if (flQuantity)
            {   
                atr.QuantityYToReturn = quantity;
                atr.lblQuantityYToReturnValidator.Visible = false;
                atr.txtQuantityYToReturn.Text = atr.QuantityYToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                
                atr.cbReturn.Checked = (atr.QuantityToReturn > 0);
            }
            else
            {
                atr.lblQuantityYToReturnValidator.Visible = true;
            }
        }
        /// <summary>
        /// Same as the X handler, but the new Z is multiplied with the stored X and Y.
        /// </summary>
        protected void txtQuantityZToReturn_TextChanged(object sender, EventArgs e)
        {
            cArticleToReturn atr = listArticlesToReturn.Where(ar => ar.txtQuantityZToReturn == sender).First();
            atr.cbReturn.Checked = false;

            double quantity = 0;
            bool flQuantity = double.TryParse(atr.txtQuantityZToReturn.Text, out quantity);

            if (flQuantity)
            {
                //validate if the product of the quantities is less than or equal to atr.Quantity
                atr.QuantityToReturn = atr.QuantityXToReturn * atr.QuantityYToReturn * quantity;

                flQuantity = (atr.QuantityToReturn >= 0 && atr.QuantityToReturn <= atr.Quantity);
            }

            if (flQuantity)
            {
                atr.QuantityZToReturn = quantity;
                atr.lblQuantityZToReturnValidator.Visible = false;
                atr.txtQuantityZToReturn.Text = atr.QuantityZToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                
                atr.cbReturn.Checked = (atr.QuantityToReturn > 0);
            }
            else
            {
                atr.lblQuantityZToReturnValidator.Visible = true;
            }
        }

        /// <summary>
        /// Overwrites all four quantities and clears every validator of the row, so ticking or
        /// unticking also discards invalid text in the boxes.
        /// </summary>
        protected void cbReturn_CheckedChanged(object sender, EventArgs e)
        {
            cArticleToReturn atr = listArticlesToReturn.Where(ar => ar.cbReturn == sender).First();
        
            //validators hide
            atr.lblQuantityToReturnValidator.Visible = false;
            atr.lblQuantityXToReturnValidator.Visible = false;
            atr.lblQuantityYToReturnValidator.Visible = false;
            atr.lblQuantityZToReturnValidator.Visible = false;

            if (atr.cbReturn.Checked)
            {
                //All Quantity
                atr.QuantityToReturn = atr.Quantity;
                // Ticking restores the whole quantity as X with Y and Z at 1, the same state the
                // constructor sets up.
                atr.QuantityXToReturn = atr.Quantity;
                atr.QuantityYToReturn = 1;
                atr.QuantityZToReturn = 1;
            }
            else
            {
                //0 Quantity
                atr.QuantityToReturn = 0;
                // Unticking zeroes Y and Z as well. Typing only X afterwards gives a product of 0:
                // X 3 gives 3 * 0 * 0 = 0, which is accepted and leaves the row unticked.
                atr.QuantityXToReturn = 0;
                atr.QuantityYToReturn = 0;
                atr.QuantityZToReturn = 0;
            }

            // All four boxes are rewritten from the values just set, in the configured decimals.
            atr.txtQuantityToReturn.Text = atr.QuantityToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            atr.txtQuantityXToReturn.Text = atr.QuantityXToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            atr.txtQuantityYToReturn.Text = atr.QuantityYToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            atr.txtQuantityZToReturn.Text = atr.QuantityZToReturn.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
        }

        #endregion Buttons

        #region Buttons
        
        /// <summary>
        /// Only "Confirm" is handled here. Cancel acts in the browser.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Stops here while any row shows a validator, after the warning message has been
            // displayed.
            if (!ValidArticlesToReturn())
            {
                return;
            }

            // Only rows that are ticked with a positive quantity count. If there is at least one,
            // the parent window runs AddArticlesToReturn(), with this window's ID passed along;
            // otherwise the window simply closes.
            if (listArticlesToReturn.Where(ar => ar.cbReturn.Checked && ar.QuantityToReturn > 0).Any())
            {
                Window.ExecuteJavascript(Window.ParentID, "AddArticlesToReturn();", Window.ID);
            }
            else
            {
                Window.Close();
            }
        }

        private bool ValidArticlesToReturn()
        {
            foreach (cArticleToReturn atr in listArticlesToReturn)
            {
                // Validity rests only on validator label visibility, which the change handlers set
                // during the postbacks.
                if (atr.lblQuantityToReturnValidator.Visible || atr.lblQuantityXToReturnValidator.Visible || atr.lblQuantityYToReturnValidator.Visible || atr.lblQuantityZToReturnValidator.Visible)
                {
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return false;
                }
            }

            return true;
        }
        #endregion Buttons

    }
}
