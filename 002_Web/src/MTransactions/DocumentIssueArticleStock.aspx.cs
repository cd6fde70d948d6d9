/*
 * Shows a pop-up with the current stock of one article in each warehouse, converted into a chosen
 * unit, with a total below the table. Rows can instead be split by batch or by magazine issue
 * number. OnInit loads the article named by PageOperationID and closes the window if none matches.
 * The first Page_Load fills the unit, batch and issue-number dropdowns. That load and every later
 * checkbox or dropdown postback call DrawArticleStockList, which clears the table and has one of
 * three query methods rebuild it. All of them read the `article` field set in OnInit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

using DorneTia;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class DocumentIssueArticleStock : WebUIBasePage
    {
        /// <summary>
        /// Set only by LoadArticle. Null means no article matched PageOperationID, and every
        /// binding and drawing method below dereferences it.
        /// </summary>
        private Article article = null;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Loaded in OnInit so the article is ready before Page_Load and any postback event
            // handler run.
            LoadArticle();

            if (article == null)
            {
                // With no article there is nothing to list, so the pop-up is closed and the style
                // sheets are never added.
                Window.Close();
                return;
            }

            AddCSS(CurrentSession.Style.FileList);

            AddCSS(CurrentSession.Style.DocumentIssue);
        }

        private void LoadArticle()
        {
            if (PageOperationID != null)
            {
                // Any followed by First runs two queries. If PageOperationID is null or matches no
                // row, article stays null.
                System.Linq.IQueryable<Article> query = CompanyDatabase.Articles.Where(a => a.ID == PageOperationID);
                if (query.Any())
                {
                    this.article = query.First();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();

                // Fill Unit.
                IEnumerable<DorneTia.Unit> units = CompanyDatabase.Units
                    .Where(u => u.UnitType == this.article.UnitType && (u.IsActive || u.ID == this.article.StockUnitID))
                    .OrderBy(u => u.UnitCode);

                // The query keeps units of the article's unit type that are active, plus the
                // article's own stock unit even if it is inactive. That way the
                // SetSafeDropdownValue call below can preselect it. Each item's value is the unit
                // ID that DrawArticleStockList converts with.
                foreach (DorneTia.Unit unit in units)
                {
                    ddlStockViewUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref ddlStockViewUnit, this.article.StockUnitID);

                // The batch view is offered only when ShouldDoStockControl equals 2. The batch
                // filter row stays hidden until its checkbox is ticked.
                TRShowByBatches.Visible = (this.article.ShouldDoStockControl == 2);
                TRBatchFilter.Visible = false;

                // The issue-number view is offered only for Magazine articles, with its filter row
                // hidden the same way.
                TRShowByIssueNumbers.Visible = (this.article.ArticleType == (byte)eArticleType.Magazine);
                TRIssueNumberFilter.Visible = false;

                BindForm();
                BindFormBatches();
                BindFormIssueNumbers();

                DrawArticleStockList();
            }

            // Runs on every request, postbacks included, so Escape always closes the pop-up.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }


        #region Form

        private void BindForm()
        {
            txtCode.Text = this.article.ArticleCode;
            txtDesignation.Text = this.article.Designation;
            Global.SetSafeDropdownValue(ref ddlType, (int)article.ArticleType);
        }

        /// <summary>
        /// The batch filter: a blank "0" entry for every batch, then the article's batches.
        /// </summary>
        private void BindFormBatches()
        {
            // Cleared first so that binding again cannot duplicate entries.
            ddlStockViewBatch.Items.Clear();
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
            ddlStockViewIssueNumber.Items.Add(new ListItem("", "0"));

            foreach (ArticleIssueNumber articleIssueNumber in CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ArticleID == this.article.ID).OrderBy(ain => ain.IssueNumber))
            {
                ddlStockViewIssueNumber.Items.Add(new ListItem(String.Format("{0} ({1} / {2})", articleIssueNumber.IssueNumber, articleIssueNumber.ReturnWeek, articleIssueNumber.ReturnYear), articleIssueNumber.ID.ToString()));
            }
        }

        private void DrawArticleStockList()
        {
            // Every stock quantity is divided by this value. For example, if it is 12 for the
            // selected unit, a stored stock of 24 is shown as 2.
            double unitAbsoluteValue = new BFUnit(CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlStockViewUnit.SelectedValue));

            // Header cells are shown or hidden to match the columns the chosen drawing method adds
            // to each row.
            TDBatch.Visible = cbShowByBatches.Checked;
            TDIssuenumber.Visible = cbShowByIssueNumbers.Checked;
            TDIssuenumberWeekYear.Visible = cbShowByIssueNumbers.Checked;

            TABLEArticleStockList.Rows.Clear();

            double totalQuantity = 0;

            // If both boxes are ticked, the batch view is the one drawn.
            if (cbShowByBatches.Checked)
            {
                totalQuantity = DrawArticleStockListByBatches(unitAbsoluteValue);
            }
            else if (cbShowByIssueNumbers.Checked)
            {
                totalQuantity = DrawArticleStockListByIssueNumbers(unitAbsoluteValue);
            }
            else
            {
                totalQuantity = DrawArticleStockListSimple(unitAbsoluteValue);
            }

            // The total adds up the already converted row values, so it is in the selected unit
            // and uses the configured number of decimals.
            lblTotalInfo.Text = totalQuantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
        }

        private double DrawArticleStockListByBatches(double UnitAbsoluteValue)
        {
            // Flips after each row so that CreateNewRow alternates the row styling.
            bool odd = true;
            double totalQuantity = 0;

            // The header cell gets the same class as the designation cells of this view, so the
            // header and the column share one style.
            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignationBatch";

            // A batch value of "0" is the blank entry and means all batches. Unless warehouses
            // without stock are requested, only rows with positive batch stock are kept, and rows
            // with null batch stock drop out because the comparison is not true for null.
            foreach (ViewArticleStockList asl in CompanyDatabase.ViewArticleStockLists
                .Where(asl => asl.ArticleID == this.article.ID
                      && (ddlStockViewBatch.SelectedValue == "0" || asl.ArticleBatchID == Convert.ToInt32(ddlStockViewBatch.SelectedValue))
                      && (cbShowWarehouseWithoutStock.Checked || (asl.BatchCurrentStock > (int?)0)))
                .OrderBy(asl => asl.WarehouseCode)
                .ThenBy(asl => asl.BatchDesignation))
            {
                System.Web.UI.HtmlControls.HtmlTableRow row = HTMLTools.CreateNewRow(odd, true);
                odd = !odd;

                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseCode", asl.WarehouseCode.ToString());
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseDesignationBatch", asl.WarehouseDesignation);
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockBatch", asl.BatchDesignation ?? "");
                // A null batch stock is shown and summed as 0.
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockCurrent", ((asl.BatchCurrentStock ?? 0) / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                totalQuantity += (asl.BatchCurrentStock ?? 0) / UnitAbsoluteValue;

                TABLEArticleStockList.Rows.Add(row);
            }

            return totalQuantity;
        }

        private double DrawArticleStockListByIssueNumbers(double UnitAbsoluteValue)
        {
            bool odd = true;
            double totalQuantity = 0;

            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignationIssueNumber";

            // Same filtering as the batch view, but keyed on the issue-number ID and issue-number
            // stock. "0" means every issue.
            foreach (ViewArticleStockList asl in CompanyDatabase.ViewArticleStockLists
                .Where(asl => asl.ArticleID == this.article.ID
                      && (ddlStockViewIssueNumber.SelectedValue == "0" || asl.ArticleIssueNumberID == Convert.ToInt32(ddlStockViewIssueNumber.SelectedValue))
                      && (cbShowWarehouseWithoutStock.Checked || (asl.IssueNumberCurrentStock > (int?)0)))
                .OrderBy(asl => asl.WarehouseCode)
                .ThenBy(asl => asl.IssueNumber))
            {
                System.Web.UI.HtmlControls.HtmlTableRow row = HTMLTools.CreateNewRow(odd, true);
                odd = !odd;

                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseCode", asl.WarehouseCode.ToString());
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseDesignationIssueNumber", asl.WarehouseDesignation);
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockIssueNumber", asl.IssueNumber ?? "", "center");
                // Return week and year are printed only for rows that carry an issue number;
                // otherwise the cell is empty.
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockReturnWeekYear", !String.IsNullOrEmpty(asl.IssueNumber) ? String.Format("{0} / {1}", asl.ReturnWeek, asl.ReturnYear) : "", "center");
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockCurrent", ((asl.IssueNumberCurrentStock ?? 0) / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                totalQuantity += (asl.IssueNumberCurrentStock ?? 0) / UnitAbsoluteValue;

                TABLEArticleStockList.Rows.Add(row);
            }

            return totalQuantity;
        }

        private double DrawArticleStockListSimple(double UnitAbsoluteValue)
        {
            bool odd = true;
            double totalQuantity = 0;

            TDWarehouseDesignation.Attributes["class"] = "cDocumentIssueArticleStockWarehouseDesignation";

            // The projection drops the batch and issue columns. Distinct then merges rows that
            // repeat the same warehouse code, designation and stock, so the rows read as one per
            // warehouse.
            foreach (var asl in CompanyDatabase.ViewArticleStockLists
                .Where(asl => asl.ArticleID == this.article.ID
                      && (cbShowWarehouseWithoutStock.Checked || asl.WarehouseCurrentStock > 0))
                .OrderBy(asl => asl.WarehouseCode)
                .Select(asl => new { asl.WarehouseCode, asl.WarehouseDesignation, asl.WarehouseCurrentStock })
                .Distinct())
            {
                System.Web.UI.HtmlControls.HtmlTableRow row = HTMLTools.CreateNewRow(odd, true);
                odd = !odd;

                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseCode", asl.WarehouseCode.ToString());
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockWarehouseDesignation", asl.WarehouseDesignation);
                HTMLTools.AddCell(row, "cDocumentIssueArticleStockCurrent", (asl.WarehouseCurrentStock / UnitAbsoluteValue).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                // WarehouseCurrentStock is used without a null fallback here, unlike the batch and
                // issue views.
                totalQuantity += asl.WarehouseCurrentStock / UnitAbsoluteValue;

                TABLEArticleStockList.Rows.Add(row);
            }

            return totalQuantity;
        }

        #endregion


        /// <summary>
        /// This handler and those below redraw the whole table from the current control values.
        /// None of them keeps state of its own.
        /// </summary>
        protected void cbShowWarehouseWithoutStock_CheckedChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }

        protected void cbShowByBatches_CheckedChanged(object sender, EventArgs e)
        {
            // The filter row follows the checkbox. While the box is unticked the batch selection
            // is ignored, because only the batch view reads it.
            TRBatchFilter.Visible = cbShowByBatches.Checked;

            DrawArticleStockList();
        }

        protected void cbShowByIssueNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the batch filter: the issue-number selection is read only while this box is
            // ticked and the batch box is not.
            TRIssueNumberFilter.Visible = cbShowByIssueNumbers.Checked;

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

        /// <summary>
        /// Changing the unit only changes the divisor, so the rows stay the same and the shown
        /// quantities and total are rescaled.
        /// </summary>
        protected void ddlStockViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawArticleStockList();
        }
    }
}
