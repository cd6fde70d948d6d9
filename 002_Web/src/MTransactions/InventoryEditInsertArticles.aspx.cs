/*
 * Collects an article-code range, four levels of family-code ranges and two check boxes, then
 * hands them to the parent inventory window as an insert-articles filter. OnInit builds a BFFamily
 * filter helper over the family text boxes and help lists, and closes the window when no inventory
 * is in session. Page_Load limits the article help lists to stock-controlled articles and, on
 * first load, fills in default ranges and hides sub-family rows above the configured level. The
 * family filter is re-applied on every request. On confirm, the typed values become a
 * BFInventory.cInsertArticlesFilter stored in session, and the parent window then runs
 * InsertArticles().
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DorneTia;
using Web.BusinessFunctions;
namespace Web.MTransactions
{
    public partial class InventoryEditInsertArticles : WebUIBasePage
    {
        /// <summary>
        /// Session key the confirm handler stores the filter under; it is public, so code outside
        /// this page can read the same key.
        /// </summary>
        public const string SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER = "InventoryInsertArticlesFilter";

        private InventoryHeader InventoryHeader;
        private BFFamily bfFamily;

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            // The helper is built on every request, because Page_Load and the text-changed
            // handlers call it on postbacks too; it also exists when LoadInformation then closes
            // the window.
            this.bfFamily = new BFFamily(this.CompanyDatabase).SetupFilter("FamilyReport", this, this.GetFamilyFilterfields(), true);

            if (!this.LoadInformation())
            {
                this.Window.Close();
            }

            
        }

        /// <summary>
        /// Pairs each family-level text box with its help list, from and to, for all four levels,
        /// so BFFamily can drive them as one filter.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BFFamily.FamilyFilterFields
            {
                txtFromFamilyCode = this.txtFromFamilyCode,
                wucHelpListFromFamilyCode = this.wucHLFromFamilyCode,
                txtToFamilyCode = this.txtToFamilyCode,
                wucHelpListToFamilyCode = this.wucHLToFamilyCode,
                txtFromSubFamilyCode = this.txtFromSubFamilyCode,
                wucHelpListFromSubFamilyCode = this.wucHelpListFromSubFamilyCode,
                txtToSubFamilyCode = this.txtToSubFamilyCode,
                wucHelpListToSubFamilyCode = this.wucHelpListToSubFamilyCode,
                txtFromSubSubFamilyCode = this.txtFromSubSubFamilyCode,
                wucHelpListFromSubSubFamilyCode = this.wucHelpListFromSubSubFamilyCode,
                txtToSubSubFamilyCode = this.txtToSubSubFamilyCode,
                wucHelpListToSubSubFamilyCode = this.wucHelpListToSubSubFamilyCode,
                txtFromSubSubSubFamilyCode = this.txtFromSubSubSubFamilyCode,
                wucHelpListFromSubSubSubFamilyCode = this.wucHelpListFromSubSubSubFamilyCode,
                txtToSubSubSubFamilyCode = this.txtToSubSubSubFamilyCode,
                wucHelpListToSubSubSubFamilyCode = this.wucHelpListToSubSubSubFamilyCode
            };
        }

        /// <summary>
        /// Returns false only when session key "Inventory" is empty; OnInit then closes the window.
        /// </summary>
        private bool LoadInformation()
        {
            if (Session["Inventory"] != null)
            {
                this.InventoryHeader = (InventoryHeader)Session["Inventory"];
            }

            if (this.InventoryHeader == null)
            {
                return false;
            }
            
            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The message panel is cleared on every request, so an earlier message does not stay
            // on screen.
            this.wucMessagePanel1.ClearMessage();
            this.RegisterTextboxHelp(this.txtFromArticleCode, this.wucHLFromArticleCode);
            this.RegisterTextboxHelp(this.txtToArticleCode, this.wucHLToArticleCode);
            // Both article help lists only offer articles whose ShouldDoStockControl is Stock,
            // SupplyChain or StockSupplyChain. The enum values are cast to byte and written into
            // the query text, and this is set on every request, not only the first.
            wucHLFromArticleCode.CustomQuery = string.Format(" (ShouldDoStockControl=={0} || ShouldDoStockControl=={1} || ShouldDoStockControl=={2}) ", (byte)eShouldDoStockControl.Stock, (byte)eShouldDoStockControl.SupplyChain, (byte)eShouldDoStockControl.StockSupplyChain);
            wucHLToArticleCode.CustomQuery = string.Format(" (ShouldDoStockControl=={0} || ShouldDoStockControl=={1} || ShouldDoStockControl=={2}) ", (byte)eShouldDoStockControl.Stock, (byte)eShouldDoStockControl.SupplyChain, (byte)eShouldDoStockControl.StockSupplyChain);

            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();


                // Family filter session state is cleared on first load and again after confirm, so
                // each opening of the window starts from BindForm's defaults.
                this.bfFamily.RemoveFilterSessions();

                // The image is found by ID inside UpdateProgress1 instead of through a designer
                // field; when it is not found, no source is set.
                HtmlImage AjaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // A null level counts as 2. Level 1 shows only the sub-family row, 2 adds
                // sub-sub-family, 3 shows all three rows, and 0 hides them all.
                byte maximumSubFamilyLevel = this.generalConfiguration.MaximumSubFamilyLevel ?? 2;
                TRSubFamily.Visible = maximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = maximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = maximumSubFamilyLevel >= 3;
                BindForm();
            }
            // Runs on every request. On first load it comes after BindForm, so the helper sees the
            // default values.
            this.bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        private void BindForm()
        {
            txtFromArticleCode.Text = "";
            // The defaults give the widest range: an empty start code and a run of Z for the
            // article end code, and 0 to 999999 for each family level.
            txtToArticleCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";

            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";

            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtFromSubSubSubFamilyCode.Text = "0";
            txtToSubSubSubFamilyCode.Text = "999999";

            this.txtFromArticleCode.Focus();
        }

        #region Actions

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // Article codes are passed on exactly as typed, with no parsing or trimming.
                var filter = new BFInventory.cInsertArticlesFilter
                {
                    FromArticleCode = this.txtFromArticleCode.Text,
                    ToArticleCode = this.txtToArticleCode.Text
                };

                // If the family codes fail to parse, they are left at whatever the filter class
                // starts with. Each sub level falls back to 0 or 999999 instead, so "abc" typed in
                // the sub-family from box becomes 0.
                int iValue;
                if (int.TryParse(this.txtFromFamilyCode.Text, out iValue))
                {
                    filter.FromFamilyCode = iValue;
                }
                if (int.TryParse(this.txtToFamilyCode.Text, out iValue))
                {
                    filter.ToFamilyCode = iValue;
                }

                if (int.TryParse(this.txtFromSubFamilyCode.Text, out iValue))
                {
                    filter.FromSubFamilyCode = iValue;
                }
                else
                {
                    filter.FromSubFamilyCode = Convert.ToInt32("0");
                }
                if (int.TryParse(this.txtToSubFamilyCode.Text, out iValue))
                {
                    filter.ToSubFamilyCode = iValue;
                }
                else
                {
                    filter.ToSubFamilyCode = Convert.ToInt32("999999");
                }

                if (int.TryParse(this.txtFromSubSubFamilyCode.Text, out iValue))
                {
                    filter.FromSubSubFamilyCode = iValue;
                }
                else
                {
                    filter.FromSubSubFamilyCode = Convert.ToInt32("0");
                }
                if (int.TryParse(this.txtToSubSubFamilyCode.Text, out iValue))
                {
                    filter.ToSubSubFamilyCode = iValue;
                }
                else
                {
                    filter.ToSubSubFamilyCode = Convert.ToInt32("999999");
                }

                if (int.TryParse(this.txtFromSubSubSubFamilyCode.Text, out iValue))
                {
                    filter.FromSubSubSubFamilyCode = iValue;
                }
                else
                {
                    filter.FromSubSubSubFamilyCode = Convert.ToInt32("0");
                }
                if (int.TryParse(this.txtToSubSubSubFamilyCode.Text, out iValue))
                {
                    filter.ToSubSubSubFamilyCode = iValue;
                }
                else
                {
                    filter.ToSubSubSubFamilyCode = Convert.ToInt32("999999");
                }

                filter.IncludeWarehouseArticlesOnly = this.chkIncludeWarehouseArticlesOnly.Checked;
                filter.IncludeInactiveArticles = this.chkIncludeInactiveArticles.Checked;

                // The filter must be in session before the parent is called, since that call is
                // the last step of the confirm.
                this.Session[InventoryEditInsertArticles.SESSION_NAME_INVENTORY_INSERT_ARTICLES_FILTER] = filter;

                this.bfFamily.RemoveFilterSessions();
                
                // Runs InsertArticles() in the parent window; this window's ID is passed along
                // with it.
                this.Window.ExecuteJavascript(this.Window.ParentID, "InsertArticles();", this.Window.ID);
            }
        }        

        #endregion        

        #region Family

        /// <summary>
        /// Typing a from code copies it into the to box, which makes a one-code range (12 gives 12
        /// to 12). The family filter is then refreshed and focus moves to the to box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.bfFamily.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves on to the next level only when its box is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtFromSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.bfFamily.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();

            if (this.txtFromSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubFamilyCode.Focus();
            }
        }
        
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.bfFamily.ChangedSubSubFamilyFilter();
            this.txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();

            if (this.txtFromSubSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The last level has no deeper filter to refresh, so only the copy into the to box and the
        /// focus change happen.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            this.txtToSubSubSubFamilyCode.Focus();
        }

        #endregion
    }
}
