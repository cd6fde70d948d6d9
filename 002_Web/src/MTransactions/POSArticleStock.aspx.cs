/*
 * Shows how much of one article is in stock in each warehouse on a POS page, converted to a chosen
 * unit and optionally split by batch or by issue number. The article ID travels in session: OnInit
 * reads it on every request, so the article field is set before Page_Load and before any postback
 * event handler runs. On the first request BindForm fills the header fields and the unit, batch
 * and issue number lists, then draws the table. Each checkbox or dropdown change redraws through
 * DrawArticleStockList, which picks one of three draw methods and shows their summed total.
 * lnkArticleStock_Click switches to another article by writing a new ID to session and reloading.
 */
#region Using Directives

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;

#endregion

namespace Web.MTransactions
{
    public partial class POSArticleStock : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Rebuilt on each request by LoadArticle, because fields do not survive postbacks. While
        /// it is null, BindForm and DrawArticleStockList return at once and leave the controls as
        /// they are.
        /// </summary>
        private Article article = null;

        #endregion

        /// <summary>
        /// Session key for the ID of the article to show. LoadArticle reads it and
        /// lnkArticleStock_Click writes it from txtArticleID.
        /// </summary>
        public const string SESSION_POSARTICLESTOCK_ID = "POSArticleStockID";

        #region Init

        /// <summary>
        /// Runs before Page_Load and the control events, so the event handlers can rely on the
        /// article field.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            LoadArticle();
        }

        /// <summary>
        /// The field is assigned only when a matching article is found. If nothing matches, or the
        /// ID cannot be converted and the empty catch swallows the exception, the field keeps its
        /// previous value. So when lnkArticleStock_Click passes an unknown ID, the article loaded
        /// during OnInit stays in place.
        /// </summary>
        private void LoadArticle()
        {
            if (Session[SESSION_POSARTICLESTOCK_ID] != null)
            {
                try
                {
                    // The session value may be a string typed by the user, such as "12". If it is
                    // not numeric, the query throws and the catch below absorbs the error.
                    var articles = from a in CompanyDatabase.Articles where a.ID == Convert.ToInt32(Session[SESSION_POSARTICLESTOCK_ID]) select a;

                    if (articles.Any())
                    {
                        article = articles.First();
                    }
                }
                catch { }
            }
        }

        #endregion

        #region Page load

        /// <summary>
        /// The styles and scripts are added on every request, postbacks included, so partial
        /// updates still have them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);

            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Opacity is stored as a percentage: 40 becomes 0.4. The comma is replaced because
                // a culture with a comma decimal separator would produce "0,4", which CSS rgba()
                // does not accept.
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

            // On postbacks the lists keep their items and selections between requests, so only the
            // event handlers redraw the table.
            if (!IsPostBack)
            {
                BindForm();
            }
        }

        /// <summary>
        /// Needs the article field. Fills the form once per article, here on first load and again
        /// from lnkArticleStock_Click.
        /// </summary>
        private void BindForm()
        {
            if (article == null)
            {
                return;
            }

            ddlStockViewUnit.Items.Clear();

            // Only units of the article's unit type are offered. Inactive units are skipped,
            // except the article's own stock unit, so the value selected below always has an item.
            var units = from u in CompanyDatabase.Units
                        where u.UnitType == article.UnitType && (u.IsActive || u.ID == article.StockUnitID)
                        orderby u.UnitCode
                        select u;

            foreach (var unit in units)
            {
                ddlStockViewUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
            }
            // The stock unit is the default display unit. DrawArticleStockList divides by its
            // absolute value.
            Global.SetSafeDropdownValue(ref ddlStockViewUnit, article.StockUnitID);

            // The batch row appears only for articles whose stock is controlled by batch. Its
            // dropdown stays disabled until cbShowByBatches_CheckedChanged enables it.
            TRShowByBatches.Visible = article.ShouldDoStockControl == (short)eShouldDoStockControl.YesByBatch;
            ddlStockViewBatch.Enabled = false;

            // The issue number row appears only for magazine articles. Its dropdown is likewise
            // enabled only by its checkbox handler.
            TRShowByIssueNumbers.Visible = article.ArticleType == (short)eArticleType.Magazine;
            ddlStockViewIssueNumber.Enabled = false;

            txtCode.Text = article.ArticleCode;
            txtDesignation.Text = article.Designation;
            Global.SetSafeDropdownValue(ref ddlType, (int)article.ArticleType);

            // Batches

            BindFormBatches();

            // Issue Numbers

            BindFormIssueNumbers();

            DrawArticleStockList();
        }

        #endregion

        #region Draw
        /// <summary>
        /// The batch filter: a blank "0" entry for every batch, then the article's batches.
        /// </summary>
        private void BindFormBatches()
        {
            ddlStockViewBatch.Items.Clear();
            // DrawArticleStockListByBatches treats the "0" value as no batch filter.
            ddlStockViewBatch.Items.Add(new ListItem("", "0"));

            foreach (ArticleBatch articleBatch in CompanyDatabase.ArticleBatches.Where(ab => ab.ArticleID == this.article.ID).OrderBy(ab => ab.Designation))
            {
                ddlStockViewBatch.Items.Add(new ListItem(articleBatch.Designation, articleBatch.ID.ToString()));
            }
        }

        /// <summary>
        /// The issue number filter: a blank "0" entry for every issue, then the article's issue
        /// numbers with their return week and year.
        /// </summary>
        private void BindFormIssueNumbers()
        {
            ddlStockViewIssueNumber.Items.Clear();
            // DrawArticleStockListByIssueNumbers treats the "0" value as no issue filter.
            ddlStockViewIssueNumber.Items.Add(new ListItem("", "0"));

            foreach (ArticleIssueNumber articleIssueNumber in CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ArticleID == this.article.ID).OrderBy(ain => ain.IssueNumber))
            {
                ddlStockViewIssueNumber.Items.Add(new ListItem(String.Format("{0} ({1} / {2})", articleIssueNumber.IssueNumber, articleIssueNumber.ReturnWeek, articleIssueNumber.ReturnYear), articleIssueNumber.ID.ToString()));
            }
        }


        /// <summary>
        /// Rebuilds the table from the current control state and writes the total. The stored stock
        /// is divided by the selected unit's absolute value: 24 in stock with a unit of value 12
        /// shows as 2.
        /// </summary>
        private void DrawArticleStockList()
        {
            if (article == null)
            {
                return;
            }

            double unitAbsoluteValue = new BusinessFunctions.BFUnit(CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlStockViewUnit.SelectedValue));

            // The header cells follow the checkboxes. When both are checked, the batch view is
            // drawn, because it is tested first.
            TDBatch.Visible = cbShowByBatches.Checked;
            TDIssuenumber.Visible = cbShowByIssueNumbers.Checked;
            TDIssuenumberWeekYear.Visible = cbShowByIssueNumbers.Checked;

            // Clearing first stops a redraw from appending to the previous rows.
            TABLEArticleStockList.Rows.Clear();

            double total = 0;

            if (cbShowByBatches.Checked)
            {
                total = DrawArticleStockListByBatches(unitAbsoluteValue);
            }
            else if (cbShowByIssueNumbers.Checked)
            {
                total = DrawArticleStockListByIssueNumbers(unitAbsoluteValue);
            }
            else
            {
                total = DrawArticleStockListSimple(unitAbsoluteValue);
            }

            lblTotalInfo.Text = total.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
        }

        /// <summary>
        /// Lists one row per warehouse and batch, ordered by warehouse code and then batch. A null
        /// batch stock counts as 0, both in its cell and in the total.
        /// </summary>
        private double DrawArticleStockListByBatches(double UnitAbsoluteValue)
        {
            bool odd = true;
            double total = 0;

            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignationBatch";

            // A batch value of "0" matches every batch. Rows with no positive batch stock are
            // hidden unless cbShowWarehouseWithoutStock is checked.
            var asls = from asl in CompanyDatabase.ViewArticleStockLists
                      where asl.ArticleID == article.ID &&
                            (ddlStockViewBatch.SelectedValue == "0" || asl.ArticleBatchID == Convert.ToInt32(ddlStockViewBatch.SelectedValue)) &&
                            (cbShowWarehouseWithoutStock.Checked || asl.BatchCurrentStock > 0)
                      orderby asl.WarehouseCode, asl.BatchDesignation
                      select asl;

            foreach (var asl in asls)
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                // Flipping odd after each row alternates the row style, and padding rows continue
                // the same pattern.
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", asl.WarehouseCode.ToString(), "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignationBatch", asl.WarehouseDesignation, "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockBatch", asl.BatchDesignation ?? "", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", ((asl.BatchCurrentStock ?? 0) / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                total += ((asl.BatchCurrentStock ?? 0) / UnitAbsoluteValue);

                TABLEArticleStockList.Rows.Add(TR);
            }

            // Count runs the query again. With one real row, two blank rows are added so the table
            // never has fewer than three rows.
            for (int i = asls.Count(); i < 3; i++) // Minimo 3 linhas na tabela 
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignationBatch", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockBatch", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", "&nbsp;", "");

                TABLEArticleStockList.Rows.Add(TR);
            }

            return total;
        }

        /// <summary>
        /// Lists one row per warehouse and issue number, ordered by warehouse code and then issue
        /// number. A null issue stock counts as 0.
        /// </summary>
        private double DrawArticleStockListByIssueNumbers(double UnitAbsoluteValue)
        {
            bool odd = true;
            double total = 0;

            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignationIssueNumber";

            var asls = from asl in CompanyDatabase.ViewArticleStockLists
                       where asl.ArticleID == article.ID &&
                             (ddlStockViewIssueNumber.SelectedValue == "0" || asl.ArticleIssueNumberID == Convert.ToInt32(ddlStockViewIssueNumber.SelectedValue)) &&
                             (cbShowWarehouseWithoutStock.Checked || asl.IssueNumberCurrentStock > 0)
                       orderby asl.WarehouseCode, asl.IssueNumber
                       select asl;

            foreach (var asl in asls)
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", asl.WarehouseCode.ToString(), "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignationIssueNumber", asl.WarehouseDesignation, "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockIssueNumber", asl.IssueNumber ?? "", "center");
                // Return week and year are shown only when the row has an issue number. Otherwise
                // the cell stays empty.
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockReturnWeekYear", !String.IsNullOrEmpty(asl.IssueNumber) ? string.Format("{0} / {1}", asl.ReturnWeek, asl.ReturnYear) : "", "center");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", ((asl.IssueNumberCurrentStock ?? 0) / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                total += ((asl.IssueNumberCurrentStock ?? 0) / UnitAbsoluteValue);

                TABLEArticleStockList.Rows.Add(TR);
            }

            // The grid starts at 9 rows and 330px. Each visible filter row removes 2 rows and
            // 50px: with both rows visible, 5 rows in 230px.
            int minRows = 9;
            int height = 330;

            if (TRShowByIssueNumbers.Visible)
            {
                minRows -= 2;
                height -= 50;
            }

            if (TRShowByBatches.Visible)
            {
                minRows -= 2;
                height -= 50;
            }

            // overflow:hidden clips any rows beyond the computed height.
            divGrid.Attributes["style"] = "height:" + height + "px; overflow:hidden;";

            for (int i = asls.Count(); i < minRows; i++)
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignationIssueNumber", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockIssueNumber", "&nbsp;", "center");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockReturnWeekYear", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", "&nbsp;", "");

                TABLEArticleStockList.Rows.Add(TR);
            }

            return total;
        }

        /// <summary>
        /// Lists one row per warehouse using the warehouse-level stock, ordered by warehouse code.
        /// Rows without positive stock are hidden unless the checkbox is set.
        /// </summary>
        private double DrawArticleStockListSimple(double UnitAbsoluteValue)
        {
            bool odd = true;
            double total = 0;

            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignation";

            var asls = from asl in CompanyDatabase.ViewArticleStockLists
                       where asl.ArticleID == article.ID &&
                             (cbShowWarehouseWithoutStock.Checked || asl.WarehouseCurrentStock > 0)
                       orderby asl.WarehouseCode
                       select asl;
            // Distinct collapses view rows that repeat the same code, designation and stock, so
            // each such warehouse appears and is summed once.
            var stocks = asls.Select(asl => new { asl.WarehouseCode, asl.WarehouseDesignation, asl.WarehouseCurrentStock }).Distinct();

            foreach (var stock in stocks)
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", stock.WarehouseCode.ToString(), "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignation", stock.WarehouseDesignation, "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", (stock.WarehouseCurrentStock / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                total += (stock.WarehouseCurrentStock / UnitAbsoluteValue);

                TABLEArticleStockList.Rows.Add(TR);
            }

            // Same row budget as the issue number view, but each visible filter row takes 80px
            // here: with both visible, 5 rows in 170px.
            int minRows = 9;
            int height = 330;

            if (TRShowByIssueNumbers.Visible)
            {
                minRows -= 2; 
                height -= 80;
            }

            if (TRShowByBatches.Visible)
            {
                minRows -= 2;
                height -= 80;
            }

            divGrid.Attributes["style"] = "height:" + height + "px; overflow:hidden;";

            // Count runs the distinct query again to decide how many blank rows to pad.
            for (int i = stocks.Count(); i < minRows; i++)
            {
                System.Web.UI.HtmlControls.HtmlTableRow TR = HTMLTools.CreateNewRow(odd, true, "");
                odd = !odd;
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseCode", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockWarehouseDesignation", "&nbsp;", "");
                HTMLTools.AddCell(TR, "cDocumentIssueArticleStockCurrent", "&nbsp;", "");

                TABLEArticleStockList.Rows.Add(TR);
            }

            return total;
        }

        #endregion

        #region Events

        protected void cbShowWarehouseWithoutStock_CheckedChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }

        protected void cbShowByBatches_CheckedChanged(object sender, EventArgs e)
        {
            // The filter dropdown is enabled only while its view is on. Otherwise its selection
            // would still narrow a view that is not shown.
            ddlStockViewBatch.Enabled = cbShowByBatches.Checked;
            DrawArticleStockList();
        }

        protected void cbShowByIssueNumbers_CheckedChanged(object sender, EventArgs e)
        {
            ddlStockViewIssueNumber.Enabled = cbShowByIssueNumbers.Checked;
            DrawArticleStockList();
        }

        protected void ddlStockViewBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }

        protected void ddlStockViewIssueNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }

        protected void ddlStockViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }

        /// <summary>
        /// Loads the article whose ID is in txtArticleID. LoadArticle must run again here, because
        /// OnInit already ran with the previous session value.
        /// </summary>
        protected void lnkArticleStock_Click(object sender, EventArgs e)
        {
            Session[SESSION_POSARTICLESTOCK_ID] = txtArticleID.Text;

            // Clearing the view checkboxes makes the redraw in BindForm use the simple warehouse
            // view.
            cbShowByBatches.Checked = false;
            cbShowByIssueNumbers.Checked = false;
            cbShowByIssueNumbers.Checked = false;

            LoadArticle();
            BindForm();
        }

        #endregion
    }
}
