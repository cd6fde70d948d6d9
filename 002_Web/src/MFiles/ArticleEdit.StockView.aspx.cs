/*
 * Saves and redraws the stock settings shown for an article, one record per warehouse and
 * attribute combination. Most dropdown handlers first call SetCurrentArticleStock, which writes
 * the location, minimum, maximum and reposition text boxes into the record named by the warehouse,
 * view unit and attribute key held in session. They then call ShowStock. Handlers for batch, issue
 * number and serial number skip the save. A static helper rebuilds one attribute dropdown per
 * article dimension from the company database and attaches a shared change handler to each.
 */
using System;
using System.Collections.Generic;
using System.Linq; // for queries
using System.Data.Linq;
using System.Web;
using System.Web.UI; // for Control
using System.Web.UI.WebControls;
//
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        /// <summary>
        /// Only the stock area and the tabs are redrawn here, so the typed stock values are not
        /// written back first.
        /// </summary>
        protected void ddlShouldDoStockControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStock();
            RefreshTabs();
        }

        /// <summary>
        /// The view unit is kept equal to the stock unit, and the view unit handler is then reused,
        /// so the typed values are saved before the redraw.
        /// </summary>
        protected void ddlStockUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlStockViewUnit.SelectedValue = ddlStockUnit.SelectedValue;
            ddlStockViewUnit_SelectedIndexChanged(sender, e);
        }

        protected void ddlStockViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The save uses the session values, not the new selection, so the text boxes go into
            // the combination they were showing.
            SetCurrentArticleStock();

            ShowStock();
        }

        protected void ddlStockViewWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous warehouse comes from session, so the values typed for it are stored
            // before the new warehouse is shown.
            SetCurrentArticleStock();

            ShowStock();
        }

        protected void ddlStockDimensionAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old attribute key in session picks the record that receives the typed values,
            // not the combination just chosen.
            SetCurrentArticleStock();

            ShowStock();
        }

        protected void ddlStockViewBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The batch, issue number and serial number handlers only redraw, so any typed
            // location or limits are not saved by them.
            ShowStock();
        }

        protected void ddlStockViewIssueNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStock();
        }

        protected void ddlStockViewSerialNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStock();
        }

        /// <summary>
        /// Builds the key for an attribute combination by joining each dimension's selected
        /// attribute ID with "_", in dimension order; attributes 3 and 7 give "3_7". Articles that
        /// are not matrix articles always get an empty key.
        /// </summary>
        private string GetCurrentDimensionAttributesGeneratedID()
        {
            string generatedID = "";
            
            if (Convert.ToByte(ddlType.SelectedValue) == (byte)eArticleType.Matrix)
            {
                foreach (cStockDimension stockDimension in listStockDimension)
                {
                    // The separator goes in only after the first segment, so no key starts with
                    // "_". If the first dimension shows the all-attributes item "0" and the second
                    // shows 7, the key is "0_7".
                    if (!String.IsNullOrEmpty(generatedID))
                    {
                        generatedID += "_";
                    }

                    generatedID += stockDimension.ddlAttributes.SelectedValue;
                }
            }

            return generatedID;
        }

        private cArticleStock GetArticleStock()
        {
            // This reads the warehouse and attribute key from the current dropdown selection,
            // while SetCurrentArticleStock reads them from session.
            int nWarehouseID = Convert.ToInt32(ddlStockViewWarehouse.SelectedValue);
            string generatedID = GetCurrentDimensionAttributesGeneratedID();

            return GetArticleStock(nWarehouseID, generatedID);
        }

        private void SetCurrentArticleStock()
        {
            int nWarehouseID = Convert.ToInt32(Session["ArticleEdit.WarehouseID"]);

            // A missing session value converts to 0, so nothing is saved when no warehouse is
            // recorded.
            if (nWarehouseID > 0)
            {
                // The text boxes hold quantities in the view unit. With a multiplier of 12, a
                // minimum of 2 is stored as 24.
                double dStockViewMultiplier = GetAbsoluteValueFromUnitID(Convert.ToInt32(Session["ArticleEdit.StockViewUnitID"]));

                cArticleStock articleStock = GetArticleStock(nWarehouseID, Session["ArticleEdit.DimensionAttributesGeneratedID"].ToString());

                // Location is stored as typed; only the three quantities are scaled.
                articleStock.Location = txtStockLocation.Text;
                articleStock.Minimum = WebUIBaseDefinitions.ConvertToDouble(txtStockMinimum.Text) * dStockViewMultiplier;
                articleStock.Maximum = WebUIBaseDefinitions.ConvertToDouble(txtStockMaximum.Text) * dStockViewMultiplier;
                articleStock.Reposition = WebUIBaseDefinitions.ConvertToDouble(txtStockReposition.Text) * dStockViewMultiplier;
            }
        }

        public static void  UpdateArticleStockDimensionsAndAttributes(WebUIBasePage page, ref List<cStockDimension> listStockDimension, EventHandler ddl_SelectedIndexChange)
        {
            // The list is cleared and refilled only when an existing article is being edited. In
            // other modes it stays as passed in, but handlers are still attached.
            if (page.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                listStockDimension.Clear(); // Just in case, do not allow to add the same dimension more than once.
                
                int nTableWidth = 0;
                
                var linqQueryArticleDimensions = (from ad in page.CompanyDatabase.ArticleDimensions
                                              join d in page.CompanyDatabase.Dimensions on ad.DimensionID equals d.ID
                                              where ad.ArticleID == Convert.ToInt32(page.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? page.PageOperationID : 0)
                                              orderby ad.ExibitionOrder
                                              select new { ID = d.ID, Designation = d.Designation }); // filter by article (if an article already exists), order by exibition order

                // The count is of the article's dimensions. With six or more, every attribute
                // dropdown gets a fixed width of 80 pixels.
                if (linqQueryArticleDimensions.Count() > 5) // At 5 attributes we have scrollbars (to the dropdownlist), and at 6 we get a space before this scrollbar, so we referred at 5.
                {
                    nTableWidth = 80;
                }

                // Loop for every Dimension
                foreach (var articleDimension in linqQueryArticleDimensions)
                {
                    // listStockDimension created here.
                    cStockDimension articleStockDimension = new cStockDimension(articleDimension.ID, articleDimension.Designation);
                    
                    if (nTableWidth != 0)
                    {
                        articleStockDimension.ddlAttributes.Width = new Unit(nTableWidth, UnitType.Pixel); // not UI-friendly but needed for scrollbars at every place.
                    }

                    // Loop for every Attribute
                    articleStockDimension.ddlAttributes.Items.Add(new ListItem(page.Resource.GetString("ArticleStockDimensionAllAttributes"), "0")); // General option to apply to all attributes

                    // Only attributes linked to this article and belonging to this dimension are
                    // listed, ordered by designation.
                    var linqQueryArticleDimensionAttributes = (from ada in page.CompanyDatabase.ArticleDimensionAttributes  // Attributes for this article 
                                                                join da in page.CompanyDatabase.DimensionAttributes  // qryDimensionAttributesForArticleandDimension
                                                                on ada.DimensionAttributeID equals da.ID
                                                                where ada.ArticleID == Convert.ToInt32(page.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? page.PageOperationID : 0)
                                                                 && da.DimensionID == articleDimension.ID
                                                                orderby da.Designation
                                                                select new { ID = da.ID, Designation = da.Designation });

                    foreach (var articleDimensionAttribute in linqQueryArticleDimensionAttributes)
                    {
                        articleStockDimension.ddlAttributes.Items.Add(new ListItem(articleDimensionAttribute.Designation, articleDimensionAttribute.ID.ToString()));
                    }
                    
                    listStockDimension.Add(articleStockDimension);
                }
            }

            // With a null handler no wiring is done at all.
            if (ddl_SelectedIndexChange != null)
            {
                AddEventHandlersForStockDimensionAttributeChange(ref listStockDimension, ddl_SelectedIndexChange);
            }
        }

        // This will allow the dynamically created controls to raise the same event for every dimension.
        public static void AddEventHandlersForStockDimensionAttributeChange(ref List<cStockDimension> listStockDimension, EventHandler ddl_SelectedIndexChange)
        {
            foreach (cStockDimension csd in listStockDimension)
            {
                // Each call adds the handler again, so calling this twice on the same list runs
                // the handler twice per change.
                csd.ddlAttributes.SelectedIndexChanged += ddl_SelectedIndexChange; // in case is null, won't add anything
            }
        }
    }
}
