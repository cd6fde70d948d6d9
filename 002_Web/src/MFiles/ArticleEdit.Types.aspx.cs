/*
 * Declares nested helpers for the article edit page: a stock holder keeping batch, issue-number
 * and serial-number stock in int-keyed dictionaries, a stock dimension that builds its own label
 * and drop-down pair, and enums naming tabs and tax operations.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {

        public partial class cArticleStock
        {
            public string DimensionAttributesGeneratedID = "";
            public string Location = "";
            /// <summary>
            /// The dictionaries start empty, not null, so callers can add or enumerate at once; Add
            /// with a duplicate key throws.
            /// </summary>
            public Dictionary<int, cArticleStockByBatch> ByBatch = new Dictionary<int, cArticleStockByBatch>();
            public Dictionary<int, cArticleStockByIssueNumber> ByIssueNumber = new Dictionary<int, cArticleStockByIssueNumber>();
            public Dictionary<int, cArticleStockBySerialNumber> BySerialnumber = new Dictionary<int, cArticleStockBySerialNumber>();
        }
        public class cStockDimension
        {
            private int _ID;
            public Label lblDesignation;
            public DropDownList ddlAttributes;

            /// <summary>
            /// Read-only; set only by the constructor.
            /// </summary>
            public int ID
            {
                get { return _ID; }
            }
            /// <summary>
            /// Control IDs embed the dimension ID, so ID 7 gives "lblStockDimensionDesignation7"
            /// and "ddlStockDimensionAttributes7"; two dimensions with one ID would clash on the
            /// page.
            /// </summary>
            public cStockDimension(int ID, string Designation)
            {
                _ID = ID;

                lblDesignation = new Label();
                lblDesignation.ID = string.Format("lblStockDimensionDesignation{0}", ID);
                lblDesignation.CssClass = "cFormLabel";
                lblDesignation.Text = Designation;

                ddlAttributes = new DropDownList();
                ddlAttributes.ID = string.Format("ddlStockDimensionAttributes{0}", ID);
                ddlAttributes.CssClass = "cFormDropDown cArticleStockDimensionAttributeDropDown";
                // Each selection change posts the page back to the server.
                ddlAttributes.AutoPostBack = true;
            }
        }

        private enum eTab
        {
            General, Taxes, Stocks, POS, Remarks, SerialNumber, Ingredients, Misc, Bookstore
        }
        private enum eTabPOS
        {
            General, ExtrasHoldsDescriptives
        }
        private enum eTaxOperation
        {
            Add, Remove
        }
    }
}
