/*
 * Lets the operator choose quantities from the lines of a closed document and issue a credit
 * document for them. On first load, Page_Load reads the returnable lines once through
 * getDocumentDetails and keeps them in session as a list of cReturnDetail. On every request it
 * rebuilds a paged table of eight rows with BuildDocumentDetailsTable. Quantities change by typing
 * into a row textbox (txtQuantityChanged) or by scanning an article code (lnkSelectArticle_Click),
 * and the four paging handlers move the page index kept in session.
 * lnkModalReturnOfGoodsReturn_Click checks the day limit, the promotion groupings and the credit
 * document settings, then passes the chosen detail ids and quantities to
 * BFDocument.CreateCreditDocumentFromDocument.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Xml.Linq;
using DorneTia;
using DevExpress.Web;

using Web.BusinessFunctions;
using Web.MTransactions;

namespace Web.MTransactions {
    public partial class POSReturnOfGoods : WebUIBasePage {
        /// <summary>
        /// One returnable line of the source document, kept in the session list between postbacks.
        /// Its values are copied from the document detail when the list is built, and afterwards
        /// the handlers change only ReturnQuantity, in place.
        /// </summary>
        public class cReturnDetail {
            /// <summary>
            /// Id of the source document detail. It is the suffix of the row textbox id
            /// "txtQtd_&lt;id&gt;" and the dictionary key sent to credit document creation, so it
            /// must stay unique within the list.
            /// </summary>
            public int detailID;
            public int ArticleID;
            public string ArticleCode;
            public string ArticleDesignation;
            public double Quantity;
            /// <summary>
            /// Wherever this differs from Quantity, the code treats the line as bound to a
            /// promotion and refuses partial typed quantities or single scanned units for it.
            /// </summary>
            public double QuantityForTotal;
            /// <summary>
            /// Sum already returned through other documents, computed once when the dialog opens;
            /// when it reaches Quantity the row textbox is disabled.
            /// </summary>
            public double ReturnedQuantity;
            /// <summary>
            /// Quantity picked in this dialog, starting at 0; only values above 0 and not above
            /// Quantity are sent when the return is issued.
            /// </summary>
            public double ReturnQuantity;
            public int UnityID;
            public string UnityCode;
            public decimal TotalWithTaxes;
            public decimal UnitaryPriceWithTaxesAfterDiscounts;
            public double UnitAbsoluteValue; 
            /// <summary>
            /// Nullable promotion kind copied from the detail; the value 5 selects the grouped
            /// handling in the table icon, the scan handler and the return checks.
            /// </summary>
            public byte? PromotionType;
            /// <summary>
            /// Lines that share this id and have nothing returned yet form one promotion group for
            /// the scan and return checks.
            /// </summary>
            public int? PromotionID;
            public int SortOrder;
            /// <summary>
            /// Promotion entity whose TakeX and PayY drive the group arithmetic; it is read only on
            /// lines whose PromotionType is 5.
            /// </summary>
            public DorneTia.Promotion promotion;
        }

        /// <summary>
        /// These session keys hold the dialog state across postbacks: TOTALPAGES is the zero-based
        /// index of the last page, CURRENTPAGE the zero-based page shown, Details the cReturnDetail
        /// list and DOCUMENTSELECTED the source document id, where 0 means none.
        /// </summary>
        public const string SESSION_POS_RETURNOFGOODSTOTALPAGES = "POSReturnOfGoodsTotalPages";
        public const string SESSION_POS_RETURNOFGOODSCURRENTPAGE = "POSReturnOfGoodsCurrentPage";
        public const string SESSION_POS_RETURNOFGOODSDetails = "POSReturnOfGoodsDetails";
        public const string SESSION_POS_RETURNOFGOODSDOCUMENTSELECTED = "POSReturnOfGoodsDocumentSelected";

        /// <summary>
        /// Read from the POSFBMODE session value on each load; when true, only lines without a
        /// parent detail are listed, so child lines never appear as separate rows.
        /// </summary>
        private bool bFoodAndBeverageMode;
        /// <summary>
        /// Built anew on each request in Page_Load; the return handler uses it to create the credit
        /// document and to read LastException on failure.
        /// </summary>
        private Web.BusinessFunctions.BFDocument bfDoc;
        /// <summary>
        /// Taken from session on every request, so postback handlers work on the document chosen
        /// when the dialog opened.
        /// </summary>
        private Int64 documentID;
        /// <summary>
        /// ArticleDecimals of the source document currency, used to format the unit price and total
        /// columns.
        /// </summary>
        byte DocumentCurrencyDecimals = 0;
        /// <summary>
        /// Loaded from the database on first load and from session on postbacks; handlers change
        /// its items in place and write the list back to session.
        /// </summary>
        private List<cReturnDetail> documentdetails;
        /// <summary>
        /// Without the POSFBMODE session value the page cannot tell which lines to list. Passing
        /// true to Redirect ends the response, so processing stops before base.OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (Session["POSFBMODE"] == null)
                Response.Redirect("../MainPage.aspx", true);
            base.OnInit(e);
        }
        /// <summary>
        /// Adds the styles and scripts, reads the mode and the document, and rebuilds the table on
        /// every request, because the row textboxes are created in code and must exist again on
        /// each postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            AddCSS(CurrentSession.Style.POSjQueryUI);
            AddJS(CurrentSession.Script.JQueryUI);

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // The opacity setting is a percentage, so 35 becomes 0.35; Replace turns a culture
                // decimal comma such as "0,35" into the dot that CSS requires.
                Page.Header.Controls.Add(new LiteralControl(@"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString().Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            bFoodAndBeverageMode = Convert.ToBoolean(Session["POSFBMODE"]);

            bfDoc = new BFDocument(this.CompanyDatabase, this.generalConfiguration);

            if (!IsPostBack)
            {
                // On first load the closed-documents selection is consumed: copied under this
                // page's key and reset to 0, so it is taken only once; without it this page's key
                // stays 0.
                Session[SESSION_POS_RETURNOFGOODSDOCUMENTSELECTED] = 0;
                if (Session["POSClosedDocumentsDocumentSelected"] != null && Convert.ToInt32(Session["POSClosedDocumentsDocumentSelected"]) != 0)
                {
                    documentID = Convert.ToInt32(Session["POSClosedDocumentsDocumentSelected"]);
                    Session["POSClosedDocumentsDocumentSelected"] = 0;
                    Session[SESSION_POS_RETURNOFGOODSDOCUMENTSELECTED] = documentID;
                }
            }



            // Every request, postbacks included, reads the id from this page's key, since the
            // field itself does not survive between requests.
            documentID = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSDOCUMENTSELECTED]);
            // With no document selected, nothing further is loaded and no table is built.
            if (documentID!=0)
            { 
            // Joins the header with its currency to get ArticleDecimals; First requires the header
            // to exist.
            DocumentCurrencyDecimals = CompanyDatabase.DocumentHeaders.Join(CompanyDatabase.Currencies,
                                           d => d.DocumentCurrencyID,
                                           c => c.ID,
                                           (d, c) => new { d, c })
                          .Where(h => h.d.ID == documentID)
                          .Select(h => h.c.ArticleDecimals)
                          .First();
            if (!IsPostBack)
            {
                this.ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                this.ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                this.ButtonOK.InnerText = Resource.GetString("POSModalReturnOfGoodsButton");
                this.lnkSelectArticle.Text = Resource.GetString("POSModalReturnOfGoodsSearchButton");
                this.txtArticleCodeFilter.Text = "";

                // The list is stored before paging so that later postbacks and handlers work on
                // this same set of lines.
                documentdetails = getDocumentDetails();

                Session[SESSION_POS_RETURNOFGOODSDetails] = documentdetails;

                

                // This is the index of the last page rather than a count: 17 lines give (17 - 1) /
                // 8 = 2, shown as pages 1 to 3. With no lines, -1 / 8 truncates to 0, giving one
                // empty page.
                int numpages = (documentdetails.Count() - 1) / 8;

                Session[SESSION_POS_RETURNOFGOODSTOTALPAGES] = numpages;
                Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = 0;



                // Without the option, ButtonOK is hidden once the document is older than
                // POSDaysToReturnOfGoods days. The return handler repeats this check, because
                // hiding the button affects only the rendered page.
                if (!IsMenuOptionAvailable("POStransactionDocumentsIssueReturnOfGoodsWithoutNumberOfDaysLimit", null, eOptionCheck.CanRead))
                {
                    DorneTia.DocumentHeader _doc = CompanyDatabase.DocumentHeaders.Where(d => d.ID == documentID).FirstOrDefault();

                    if (_doc != null)
                    {
                        // TotalDays is fractional, so with a limit of 30 a document 30.5 days old
                        // is already over it.
                        double calc_return_days = (Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) - _doc.DocumentDate).TotalDays;
                        if (calc_return_days <= generalConfiguration.POSDaysToReturnOfGoods)
                            ButtonOK.Attributes.Add("style", "");
                        else
                            ButtonOK.Attributes.Add("style", "visibility:hidden !important; display: none!important; ");
                    }
                }


                }
            else
                {
                    // Handlers such as txtQuantityChanged run after Page_Load, so they read and
                    // change this restored list.
                    documentdetails = (List<cReturnDetail>)Session[SESSION_POS_RETURNOFGOODSDetails];
                }

                // The table is rebuilt here with the same control ids before events are raised, so
                // ASP.NET can restore the posted textbox values and fire TextChanged.
                BuildDocumentDetailsTable();

                // Focus goes back to the code box so the next scan can be typed at once.
                txtArticleCodeFilter.Focus();

            } 
        }

        /// <summary>
        /// The lines of the chosen closed document that can be returned (not canceled, not
        /// descriptive and, in food and beverage mode, main lines only), each with the quantity
        /// already returned through not deleted documents of the opposite current account sign.
        /// </summary>
        private List<cReturnDetail> getDocumentDetails()
        {
            // Single requires exactly one header for the id.
            DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentID).Single();
            // A later document that takes quantities from these lines counts as a return only when
            // its current account transaction type differs from this one.
            string currentAccountTransactionType = documentHeader.CurrentAccountTransactionType;
            List<cReturnDetail> returnDetails = new List<cReturnDetail>();

            // Canceled and descriptive lines are left out; in food and beverage mode only
            // top-level lines are listed, and SortOrder keeps the document's line order.
            foreach (DorneTia.DocumentDetail documentDetail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentID && !dd.IsCanceled && !dd.IsDescriptive && (!bFoodAndBeverageMode || dd.ParentDocumentDetailID == null)).OrderBy(dd => dd.SortOrder).ToList())
            {
                int documentDetailID = documentDetail.ID;
                // Sums the quantities that relations from this line carry into non-deleted
                // documents of the other transaction type. Casting to double? makes an empty Sum
                // give null, which becomes 0.
                double returnedQuantity = CompanyDatabase.DocumentDetailRelations
                    .Where(ddr => ddr.SourceDocumentDetailID == documentDetailID && ddr.DocumentDetail != null && !ddr.DocumentDetail.DocumentHeader.IsDeleted && ddr.DocumentDetail.DocumentHeader.CurrentAccountTransactionType != currentAccountTransactionType)
                    .Sum(ddr => (double?)ddr.Quantity) ?? 0;

                returnDetails.Add(new cReturnDetail()
                {
                    detailID = documentDetail.ID,
                    ArticleID = documentDetail.ArticleID,
                    ArticleCode = documentDetail.Article.ArticleCode,
                    ArticleDesignation = documentDetail.Designation,
                    Quantity = documentDetail.Quantity,
                    QuantityForTotal = documentDetail.QuantityForTotal,
                    ReturnedQuantity = returnedQuantity,
                    ReturnQuantity = 0,
                    UnityID = documentDetail.UnitID,
                    UnityCode = documentDetail.Unit.UnitCode,
                    TotalWithTaxes = documentDetail.TotalWithTaxes,
                    UnitaryPriceWithTaxesAfterDiscounts = documentDetail.UnitaryPriceWithTaxesAfterDiscounts,
                    UnitAbsoluteValue = documentDetail.UnitAbsoluteValue,
                    PromotionType = documentDetail.PromotionType,
                    PromotionID = documentDetail.PromotionID,
                    SortOrder = documentDetail.SortOrder,
                    promotion = documentDetail.Promotion
                });
            }

            return returnDetails;
        }

        /// <summary>
        /// Builds one page of eight rows, padding with blank rows, plus the "page / pages" label.
        /// Handlers pass clearall when Page_Load has already built the table in the same request,
        /// so the old table and label are removed first and duplicate control ids are avoided.
        /// </summary>
        private void BuildDocumentDetailsTable(bool clearall = false)
        {
            if (clearall)
            {
                phModalReturnOfGoodsTable.Controls.Clear();
                phModalReturnOfGoodsPages.Controls.Clear();
            }

            int totalpages = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSTOTALPAGES]);
            int currentpage = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE]);

            Table tbl = new Table();
            tbl.ID = "TableReturnOfGoods";

            //FIRST ROW - LINES HEADERS
            TableHeaderRow row = new TableHeaderRow();
            TableHeaderCell cell1 = new TableHeaderCell();
            TableHeaderCell cell2 = new TableHeaderCell();
            TableHeaderCell cell3 = new TableHeaderCell();
            TableHeaderCell cell4 = new TableHeaderCell();
            TableHeaderCell cell5 = new TableHeaderCell();
            TableHeaderCell cell6 = new TableHeaderCell();
            TableHeaderCell cell7 = new TableHeaderCell();
            cell1.Text = Resource.GetString("POSModalReturnOfGoodsArticleCode");
            cell2.Text = Resource.GetString("POSModalReturnOfGoodsArticleDesignation");
            cell3.Text = Resource.GetString("POSModalReturnOfGoodsArticleQuantity");
            cell4.Text = Resource.GetString("POSModalReturnOfGoodsArticleUnityPrice");
            cell5.Text = Resource.GetString("POSModalReturnOfGoodsArticleTotal");
            cell6.Text = Resource.GetString("POSModalReturnOfGoodsArticleReturned");
            cell7.Text = Resource.GetString("POSModalReturnOfGoodsArticleToReturn");
            // The row textboxes pass this id to the parent's SetFocusField on focus.
            cell7.ID = "lblReturn";
            row.Cells.Add(cell1);
            row.Cells.Add(cell2);
            row.Cells.Add(cell3);
            row.Cells.Add(cell4);
            row.Cells.Add(cell5);
            row.Cells.Add(cell6);
            row.Cells.Add(cell7);
            tbl.Rows.Add(row);

            int i = 0;
            IEnumerable<cReturnDetail> pageDocDetails = documentdetails.Skip(currentpage * 8).Take(8);
            foreach (cReturnDetail det in pageDocDetails)
            {
                TableRow rowdet = new TableRow();
                TableCell cd1 = new TableCell();
                TableCell cd2 = new TableCell();
                TableCell cd3 = new TableCell();
                TableCell cd4 = new TableCell();
                TableCell cd5 = new TableCell();
                TableCell cd6 = new TableCell();
                TableCell cd7 = new TableCell();

                // Code and designation come from stored data, so they are HTML-encoded; the
                // numeric columns use the configured quantity and currency decimals.
                cd1.Text = HttpUtility.HtmlEncode(det.ArticleCode);
                cd2.Text = HttpUtility.HtmlEncode(det.ArticleDesignation);
                cd3.Text = det.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)) + " " + det.UnityCode;
                cd4.Text = det.UnitaryPriceWithTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(DocumentCurrencyDecimals));
                cd5.Text = det.TotalWithTaxes.ToString(Global.GetValueStringFormat(DocumentCurrencyDecimals));
                cd6.Text = det.ReturnedQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));


                TextBox txtqtd = new TextBox();
                // A line already fully returned, for example Quantity 3 and ReturnedQuantity 3,
                // gets a disabled textbox.
                txtqtd.Enabled = det.ReturnedQuantity < det.Quantity;
                txtqtd.CssClass = "abModalTextboxQuantity abModalTextboxCell";
                txtqtd.Attributes["style"] = "width:60px;";
                txtqtd.Text = det.ReturnQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
                // txtQuantityChanged parses the detail id back from the part after '_', and
                // lnkSelectArticle_Click looks the control up by this id.
                txtqtd.ID = "txtQtd_" + det.detailID.ToString();
                // AutoPostBack with the TextChanged handler makes each edited quantity post back
                // and be validated at once.
                txtqtd.AutoPostBack = true;
                txtqtd.EnableViewState = true;
                txtqtd.TextChanged += txtQuantityChanged;
                txtqtd.Attributes.Add("onfocus", "parent.SetFocusField('" + txtqtd.ID + "','lblReturn',1,'IFRAMEReturnOfGoods')");
                // Promotion lines get an icon, tinted when the priced quantity differs from the
                // line quantity. When nothing has been returned yet, it goes next to the textbox.
                if (det.PromotionType == 5) /*Issue in Promotion X x Y*/
                {
                    System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();


                    if (det.Quantity != det.QuantityForTotal)
                        img.Attributes["style"] = "filter: hue-rotate(180deg)";

                    img.ImageUrl = string.Format("{0}DocumentIssuePromotion.png", CurrentSession.Style.ImagesPath);

                    if (det.ReturnedQuantity == 0)
                    {
                        cd7.Controls.Add(img);
                    }
                    else
                    {
                        // When some quantity has already been returned, the icon goes into the
                        // returned column instead, and the literal repeats that column's text
                        // beside the icon.
                        LiteralControl ltl = new LiteralControl(
                            @"<div style='float: right; width: 60px; '>" + cd6.Text + "</div>"
                        );
                        cd6.Controls.Add(img);
                        cd6.Controls.Add(ltl);
                    }
                }

                cd7.Controls.Add(txtqtd);

                rowdet.Cells.Add(cd1);
                rowdet.Cells.Add(cd2);
                rowdet.Cells.Add(cd3);
                rowdet.Cells.Add(cd4);
                rowdet.Cells.Add(cd5);
                rowdet.Cells.Add(cd6);

                rowdet.Cells.Add(cd7);

                // Clicking anywhere on the row focuses its quantity textbox.
                rowdet.Attributes["onclick"] = "$j('#" + txtqtd.ID + "').focus();";
                // i keeps counting through the blank rows below, so the alternating row style
                // continues down the whole table.
                rowdet.CssClass = (i % 2 != 0) ? "alt" : "";
                tbl.Rows.Add(rowdet);
                i++;
            }

            //Fill rest of the blank rows
            for (int j = pageDocDetails.Count(); j < 8; j++)
            {
                // Blank rows keep the table at eight rows on every page; their textboxes are
                // disabled and have no id or handler.
                TableRow rowdet = new TableRow();
                TableCell cd1 = new TableCell();
                TableCell cd2 = new TableCell();
                TableCell cd3 = new TableCell();
                TableCell cd4 = new TableCell();
                TableCell cd5 = new TableCell();
                TableCell cd6 = new TableCell();
                TableCell cd7 = new TableCell();

                cd1.Text = "&nbsp";
                cd2.Text = "&nbsp";
                cd3.Text = "&nbsp";
                cd4.Text = "&nbsp";

                cd4.Text = "&nbsp";
                cd5.Text = "&nbsp";
                cd6.Text = "&nbsp";
                cd7.Text = "&nbsp";


                TextBox txtqtd = new TextBox();
                txtqtd.CssClass = "abModalTextboxQuantity abModalTextboxCell";
                txtqtd.Attributes["style"] = "width:60px;";
                txtqtd.Text = "";
                txtqtd.Enabled = false;
                cd7.Controls.Add(txtqtd);


                rowdet.Cells.Add(cd1);
                rowdet.Cells.Add(cd2);
                rowdet.Cells.Add(cd3);
                rowdet.Cells.Add(cd4);
                rowdet.Cells.Add(cd5);
                rowdet.Cells.Add(cd6);
                rowdet.Cells.Add(cd7);

                rowdet.CssClass = (i % 2 != 0) ? "alt" : "";
                tbl.Rows.Add(rowdet);
                i++;
            }

            phModalReturnOfGoodsTable.Controls.Add(tbl);

            // Both indexes are zero-based, so page 0 of last index 2 shows as "1 / 3".
            phModalReturnOfGoodsPages.Controls.Add(new LiteralControl(
                                                        string.Format(@"{0} / {1}", 
                                                        currentpage  +  1,
                                                        totalpages + 1
                                                 )));
        }

        /// <summary>
        /// Validates a typed quantity for one row. If it is accepted, the row is stored; otherwise
        /// the previous value stays and a message points back to that textbox.
        /// </summary>
        protected void txtQuantityChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // The id comes from the "txtQtd_<id>" naming set in BuildDocumentDetailsTable.
            int detailid = Convert.ToInt32(txt.ID.Split('_')[1]);

            cReturnDetail det = documentdetails.Where(d => d.detailID == detailid).FirstOrDefault();
            if (det != null)
            {
                // TryParse uses the current culture and sets qtd to 0 on failure, so the starting
                // value never survives a failed parse.
                double qtd = det.ReturnQuantity;
                if (double.TryParse(txt.Text, out qtd))
                {
                    /*Issue in Promotion X x Y*/
                    if (qtd > 0 && det.QuantityForTotal != det.Quantity
                        && det.Quantity != qtd && det.PromotionType != 5)
                    {
                        // A promotion-bound line that is not of type 5 accepts only 0 or its full
                        // quantity: with Quantity 3 and QuantityForTotal 2, typing 1 is refused.
                        ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsArticlesWithPromotionInvalidQuantity"), "txtQtd_" + det.detailID.ToString());
                    }
                    else if (qtd <= det.Quantity - det.ReturnedQuantity)
                    {
                        // The amount must fit in what is left: Quantity 5 with ReturnedQuantity 2
                        // allows up to 3.
                        det.ReturnQuantity = qtd;
                        Session[SESSION_POS_RETURNOFGOODSDetails] = documentdetails;
                    }
                    else
                    {
                        ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsInvalidQuantity"), "txtQtd_" + det.detailID.ToString());
                    }
                }
                else
                {
                    ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsInvalidQuantity"), "txtQtd_" + det.detailID.ToString());
                }
            }

            // Page_Load already built the table with the old value in this request, so it is
            // cleared and rebuilt to show the result.
            BuildDocumentDetailsTable(true);
        }

        /// <summary>
        /// Each paging handler does nothing while a critical message is pending in session, and
        /// rebuilds the table after storing the new page index.
        /// </summary>
        protected void lnkModalReturnOfGoodsFirst_Click(Object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
                return;

            int initpage = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE]);
            int numpages = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSTOTALPAGES]);

            if (initpage > 0)
                initpage = 0;

            Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = initpage;

            BuildDocumentDetailsTable(true);
        }

        protected void lnkModalReturnOfGoodsPrev_Click(Object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
                return;

            int initpage = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE]);
            int numpages = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSTOTALPAGES]);

            // Stops at page 0.
            if (initpage > 0)
                initpage--;

            Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = initpage;

            BuildDocumentDetailsTable(true);
        }

        protected void lnkModalReturnOfGoodsNext_Click(Object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
                return;

            int initpage = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE]);
            int numpages = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSTOTALPAGES]);

            // Stops at numpages, which is the last page index.
            if (initpage < numpages)
                initpage++;

            Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = initpage;

            BuildDocumentDetailsTable(true);
        }

        protected void lnkModalReturnOfGoodsLast_Click(Object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null)
                return;

            int initpage = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE]);
            int numpages = Convert.ToInt32(Session[SESSION_POS_RETURNOFGOODSTOTALPAGES]);

            if (initpage < numpages)
                initpage = numpages;

            Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = initpage;

            BuildDocumentDetailsTable(true);
        }

        /// <summary>
        /// Adds one unit of a scanned article to the first eligible line that holds it, then shows
        /// the page containing that line. If nothing could be added, a message explains why.
        /// </summary>
        protected void lnkSelectArticle_Click(object sender, EventArgs e)
        {
            DorneTia.Article article;
            DorneTia.ArticleMatrix articlematrix;
            DorneTia.ArticleIssueNumber articleissuenumber;
            if (Session["POSCriticalMessage"] != null)
            return;

            //Here we have to decide wich detail will be updated

            cReturnDetail det = null;
            // det ends up as the last line seen with the scanned article, and detail as a fallback
            // untouched line in its promotion group; only one of the two is used when no line was
            // updated.
            cReturnDetail detail = null;

            //Flag set when a detail was updated
            bool CV = false;

            Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);
            string txtInput = txtArticleCodeFilter.Text;
            // An unknown code gives the not-in-document message and clears the filter.
            if (bfArticle.GetArticleFromCode(txtInput, null, out article, out articlematrix, out articleissuenumber))
            {
                // Lines are scanned in list order, so a unit goes to the earliest eligible line of
                // the article.
                foreach (cReturnDetail returndetail in (this.documentdetails))
                {
                    if (returndetail.ArticleID == article.ID)
                    {
                        det = returndetail;
                        if (returndetail.PromotionType == 5) //Issue in Promotion X x Y FT
                        { 
                            // A promotion line takes part only while nothing has been returned or
                            // picked on it yet.
                            if (returndetail.ReturnedQuantity == 0 && returndetail.ReturnQuantity == 0)
                            {
                                // The group query is deferred, so every use below sees the
                                // ReturnQuantity values as they are at that moment.
                                IEnumerable<cReturnDetail> returndetails = documentdetails.Where(d => returndetail.PromotionID == d.PromotionID
                                                                                                                   && d.ReturnedQuantity == 0);
                                if (returndetails.Any())
                                {
                                    if (detail == null)
                                    {
                                        // The first untouched line of this article in the group is
                                        // kept as a fallback target in case the loop ends without
                                        // adding a unit.
                                        detail = returndetails.Where(X => X.ReturnQuantity == 0 && X.ArticleID == article.ID).FirstOrDefault();
                                    }
                                    // res sums the units picked on promotion-bound lines of the
                                    // group, and ret_for_count those picked on lines whose priced
                                    // quantity equals their quantity.
                                    double res = returndetails.Where(X => X.QuantityForTotal != X.Quantity).Sum(X => X.ReturnQuantity);
                                    double ret_for_count = returndetails.Where(X => X.QuantityForTotal == X.Quantity).Sum(X => X.ReturnQuantity);

                                    // With TakeX 3 and PayY 2, counts 0 and 1 leave remainders
                                    // under 2, so promotion-bound lines are skipped and the unit
                                    // goes to a line whose priced quantity equals its quantity. At
                                    // count 2 the remainder is 2, so the next matching line of
                                    // either kind takes the unit.
                                    if ((ret_for_count + res) %  returndetail.promotion.TakeX < returndetail.promotion.PayY)
                                    {
                                        if (returndetail.QuantityForTotal != returndetail.Quantity)
                                            continue;
                                        returndetail.ReturnQuantity += 1;

                                        CV = true;
                                        break;
                                    }
                                    else
                                    {
                                        returndetail.ReturnQuantity += 1;
                                        CV = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (returndetail.ReturnedQuantity + 1 + returndetail.ReturnQuantity <= returndetail.Quantity
                            && returndetail.QuantityForTotal == returndetail.Quantity)
                        {
                            // A line that is not of type 5 takes a unit only while it has room and
                            // its priced quantity equals its quantity: with Quantity 2 and
                            // ReturnedQuantity 1, the first scan fits (1 + 1 + 0 = 2), and the
                            // next scan moves on to a later line of the same article.
                            returndetail.ReturnQuantity += 1;
                            CV = true;
                            break;
                        }
                    }
                }
                // With no unit added, the group fallback takes it. Otherwise the message says
                // whether the last matching line was blocked as promotion-bound with room left, or
                // had no room.
                if (!CV)
                {
                    if (detail != null)
                    {
                        det = detail;
                        det.ReturnQuantity = det.ReturnQuantity + 1;
                    }
                    else if (det != null)
                    {
                        if (det.ReturnedQuantity + 1 + det.ReturnQuantity <= det.Quantity
                                    && det.QuantityForTotal != det.Quantity)
                        {
                            ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsArticlesWithPromotionInvalidQuantity"), "txtQtd_" + det.detailID.ToString());
                        }
                        else
                            ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsInvalidQuantity"), "txtArticleCodeFilter");
                    }
                    else
                        ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsArticleCodeNotInDocument"), "txtArticleCodeFilter");
                }
            }
            else
            {
                ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsArticleCodeNotInDocument"), "txtArticleCodeFilter");
                txtArticleCodeFilter.Text = "";
            }

            // The list is written back even when nothing changed, keeping session and the field in
            // step.
            Session[SESSION_POS_RETURNOFGOODSDetails] = documentdetails;
            if (det != null)
            {
                // Moves to the page that holds the line: list index 11 lands on page 1.
                Session[SESSION_POS_RETURNOFGOODSCURRENTPAGE] = documentdetails.IndexOf(det) / 8;
                BuildDocumentDetailsTable(true);
                // When the line's textbox was rebuilt, the filter is cleared and refocused for the
                // next scan.
                if (this.Page.FindControl("txtQtd_" + det.detailID.ToString()) != null)
                {
                    txtArticleCodeFilter.Text = "";
                    txtArticleCodeFilter.Focus();
                }
            }
        }

        /// <summary>
        /// Issues the credit document for the picked quantities. Any failed check stops the request
        /// with a message, and a silent return is used when the day limit is exceeded.
        /// </summary>
        protected void lnkModalReturnOfGoodsReturn_Click(object sender, EventArgs e) {
            int? idDocumentTypeToUse = null;

            if (Session["POSCriticalMessage"] != null)
                return;

            // Repeats the day limit from Page_Load, because the hidden button does not stop a
            // postback.
            if (!IsMenuOptionAvailable("POStransactionDocumentsIssueReturnOfGoodsWithoutNumberOfDaysLimit", null, eOptionCheck.CanRead))
            {
                DorneTia.DocumentHeader _doc = CompanyDatabase.DocumentHeaders.Where(d => d.ID == documentID).FirstOrDefault();

                if (_doc != null)
                {
                    double calc_return_days = (Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) - _doc.DocumentDate).TotalDays;
                    if (calc_return_days > generalConfiguration.POSDaysToReturnOfGoods)
                        return;
                }
            }

            // The credit document type comes from the terminal's service zone; without it no
            // return can be issued.
            idDocumentTypeToUse = CurrentSession.TerminalConfiguration.ServiceZone.CreditDocumentTypeID;

            if (!CurrentSession.TerminalConfiguration.ServiceZone.CreditDocumentTypeID.HasValue)
            {
                ShowReturnMessage("ATTENTION", Resource.GetString("POSCreditDocumentNotDefined"), null);
            }
            else
            {
                // Maps each line's detail id to its picked quantity; ids come from distinct detail
                // rows, so Add never meets a duplicate key here.
                Dictionary<int, double> detailsandqtdstoReturn = new Dictionary<int, double>();
                foreach (cReturnDetail returndetail in (this.documentdetails))
                {
                    if (returndetail.ReturnQuantity > 0 && returndetail.ReturnQuantity <= returndetail.Quantity)
                    {
                        detailsandqtdstoReturn.Add(returndetail.detailID, returndetail.ReturnQuantity);
                    }
                }

                // Every picked line of type 5 must leave its promotion group in whole sets of free
                // and paid units, or the whole return is refused.
                foreach (cReturnDetail returndetail in (this.documentdetails))
                {
                    if (returndetail.ReturnQuantity > 0 && returndetail.ReturnQuantity <= returndetail.Quantity)
                    {
                        if (returndetail.PromotionType == 5)
                        {
                            // The group is lines with the same PromotionID and nothing returned
                            // before, mirroring the scan handler.
                            IEnumerable<cReturnDetail> returndetails = documentdetails.Where(d => returndetail.PromotionID == d.PromotionID
                                                                                                               && d.ReturnedQuantity == 0);
                            if (returndetails.Any())
                            {
                                // totalQ_qtd is the group's sold quantity, and totalQT_qtdnot the
                                // part on lines with QuantityForTotal 0, that is, units given
                                // free. totalQ is therefore the paid part.
                                double totalQ_qtd = returndetails.Sum(X => X.Quantity);
                                double totalQT_qtdnot = returndetails.Where(X => X.QuantityForTotal == 0).Sum(X => X.Quantity);

                                double totalQ = totalQ_qtd - totalQT_qtdnot;

                                // totalQT counts picked free units and totalNQT picked paid units.
                                double totalQT = returndetails.Where(X => X.QuantityForTotal == 0).Sum(X => X.ReturnQuantity);
                                double totalNQT = returndetails.Where(X => X.QuantityForTotal > 0).Sum(X => X.ReturnQuantity);

                                // TakeX - PayY is the number of free units per set. TakeXTaken is
                                // how many sets were sold; TakeXAccepted rounds picked free units
                                // up to whole sets.
                                int TakeXTaken = (int)(totalQT_qtdnot / (returndetail.promotion.TakeX - returndetail.promotion.PayY));
                                int TakeXAccepted = (int)Math.Ceiling(totalQT / (returndetail.promotion.TakeX - returndetail.promotion.PayY));

                                int ExpectedQuantityToReturn = TakeXAccepted * (returndetail.promotion.TakeX - returndetail.promotion.PayY);
                                int MoneyConsumedByPromotion = TakeXAccepted * returndetail.promotion.PayY;


                                double QuantityInTransactionPromotionIssueNot = totalNQT - TakeXAccepted * returndetail.promotion.PayY;

                                double NotPromoQuantityInTransaction = totalQ - TakeXTaken * returndetail.promotion.PayY;

                                // With TakeX 3 and PayY 2, sold as 2 paid and 1 free: picking 2
                                // paid and 1 free passes (one set, 1 == 1, 2 > 2 false, 0 > 0
                                // false). Picking only the free unit fails because 2 paid units
                                // are required against 0 picked. Picking 1 paid unit alone fails
                                // because 1 > 2 - 1 * 2 = 0.
                                if (ExpectedQuantityToReturn != totalQT || MoneyConsumedByPromotion > totalNQT
                                     || QuantityInTransactionPromotionIssueNot > NotPromoQuantityInTransaction)
                                {
                                    // The message names the promotion and its free and paid counts
                                    // per set, and return stops before any document is created.
                                    ShowReturnMessage("ATTENTION", string.Format(Resource.GetString("POSModalReturnOfGoodsNeedGroupOfPromotionArticles"),returndetail.promotion.Designation, (returndetail.promotion.TakeX - returndetail.promotion.PayY).ToString(),returndetail.promotion.PayY.ToString()), null);
                                    return;
                                }

                            }
                        }
                    }
                }
                // With no quantity picked, only the no-articles message is shown.
                if (detailsandqtdstoReturn.Count() > 0)
                {
                    var types_documenttypes = from dt in CompanyDatabase.DocumentTypes
                                             where dt.ID == idDocumentTypeToUse 
                                             select dt;
                    var FirstDT = types_documenttypes.FirstOrDefault();

                    // Some certification countries require an issue reason code for this document
                    // type. A request whose event argument is "CV" skips the prompt and goes on to
                    // create the document.
                    bool docRequiresCVCode = CertificationTools.RequiresIssueReasonCode(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode)FirstDT.CVCode.GetValueOrDefault())
                                            && Request[postEventArgumentID] != "CV";

                    if (docRequiresCVCode)
                    {
                        // Asks the parent window for the reason and ends this request without
                        // creating a document.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "askCVscript", "parent.ShowCVReasonModal(10," + documentID.ToString() + ");", true);
                    }
                    else
                    {
                        DorneTia.DocumentHeader docheader = null;
                        string message = "";

                        // The working date, not the clock, becomes the credit document date.
                        DateTime actualDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                        DorneTia.DocumentHeader doc = this.CompanyDatabase.DocumentHeaders.FirstOrDefault(d => d.ID == documentID);
                        if (doc != null)
                        {
                            // The service zone's PMS interface takes precedence, and the general
                            // one is used only when the zone has none.
                            int? intpms = CurrentSession.TerminalConfiguration.ServiceZone.PMSInterfaceID ?? generalConfiguration.PMSInterfaceID;

                            //no caso das devoluções, quando a interface do pms está configurada não é possível devolver nada.
                            if (intpms != null && CompanyDatabase.PMSInterfaces.Where(p => p.ID == intpms).First().IsActive == true)
                            {
                                ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsNotPossibleWhenPMSIsConfigured"), null);
                            }
                            else
                            {
                                // Creates the credit document from the source header, the chosen
                                // type and the detail-to-quantity map, passing the reason code
                                // values and the entity info kept in session. It returns the new
                                // header and any message through out parameters.
                                eCreateCreditDocumentFromDocumentResult result = bfDoc.CreateCreditDocumentFromDocument(
                                                   CurrentSession.ApplicationInfo, CurrentSession.Path,
                                                   CurrentSession.CompanyCertificationCountry,
                                                   CurrentSession.Company,
                                                   CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
                                                   Resource, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount,
                                                   doc,
                                                   actualDate,
                                                   idDocumentTypeToUse.Value,
                                                   out docheader, out message, detailsandqtdstoReturn, Convert.ToString(Session["POSCapeVerdeDocumentReasonCode"]), Convert.ToString(Session["POSCapeVerdeDocumentReasonCode0Text"]),
                                                   (cPOSDocumentNewEntity)Session["POSENTITYINFO"]);

                                // On success, the script closes both dialogs and posts back to
                                // print the new document by its id.
                                if (result == eCreateCreditDocumentFromDocumentResult.AllOk)
                                {
                                    Type cstype = this.GetType();
                                    String csname2 = "JavascriptCloseDialog";
                                    string script = "javascript:parent.ClosedDocumentsDialogClose();parent.myPostBack('PRINTCLOSEDDOCUMENT', true, 'lnkPrintDocument', '"+ docheader.ID.ToString() + "', null, null);parent.ClosedReturnOfGoodsDialogClose(); ";
                                    ScriptManager.RegisterClientScriptBlock(this, cstype, csname2, script, true);
                                }
                                else
                                {
                                    // A message from the business layer is kept as given; only
                                    // when it is empty does a fixed text for the result apply,
                                    // with the last exception appended in the default case when
                                    // one exists.
                                    if (string.IsNullOrEmpty(message))
                                    {
                                        switch (result)
                                        {
                                            case eCreateCreditDocumentFromDocumentResult.CouldntCreateDocument:
                                                if (message == "")
                                                    message = Resource.GetString("POSCreditDocumentErrorCouldntCreateDocument");
                                                break;
                                            case eCreateCreditDocumentFromDocumentResult.CouldntCopyDetails:
                                                if (message == "")
                                                    message = Resource.GetString("POSCreditDocumentErrorCouldntCopyDetails");
                                                break;
                                            case eCreateCreditDocumentFromDocumentResult.CouldntCloseDocument:
                                                if (message == "")
                                                    message = Resource.GetString("POSCreditDocumentErrorCouldntCloseDocument");
                                                break;
                                            default:
                                                Exception ex = bfDoc.LastException ?? Server.GetLastError();
                                                if (ex != null)
                                                    message = Resource.GetString("POSCreditDocumentErrorException") + " - " + Global.GetFormatedException(ex);
                                                else
                                                    message = Resource.GetString("POSCreditDocumentErrorException");
                                                break;
                                        }
                                    }
                                    // Each failure with a message is logged as a fatal error and
                                    // then shown to the operator.
                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        this.LogTools.Add(LogTools.eType.FatalError, Resource.GetString("POSCreditDocument"), message);
                                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), message);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    ShowReturnMessage("ATTENTION", Resource.GetString("POSModalReturnOfGoodsNoArticlesSelected"), null);
            }
        }

        #region Common Methods

        /// <summary>
        /// Shows a modal in the parent window whose title is the parent.RC entry named by
        /// titleRCID. Every call registers under the same key, and ScriptManager ignores a second
        /// registration with the same type and key, so only the first message of a request appears.
        /// </summary>
        private void ShowReturnMessage(string titleRCID, string message, string focus = null)
        {
            // Encoding keeps quotes and line breaks in the message from breaking the single-quoted
            // script literal.
            message = HttpUtility.JavaScriptStringEncode(message);
            if (String.IsNullOrEmpty(focus))
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "JavascriptMessage",
                    "javascript:parent.OpenMessageModal(parent.RC." + titleRCID + ", '" + message + "', BUTTONOK, function(retval, textval) {  }); ", true);
            }
            else
            {
                // After OK, focus moves to the control whose client id was passed, such as a row
                // textbox or the code filter.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "JavascriptMessage",
                    "javascript:parent.OpenMessageModal(parent.RC." + titleRCID + ", '" + message + "', BUTTONOK, function(retval, textval) { $j('#" + focus + "').focus(); }); ", true);
            }
        }

        #endregion

    }
}
