/*
 * Lets the user type a batch designation for the inventory detail held in session, then finds or
 * creates that batch for the detail's article and stores it back into the detail. The query value
 * "type" picks the editing type; InventoryDetail is the only one defined. ConfirmForm runs the
 * page validators and looks up the batch for the article without regard to case, turning down an
 * inactive match. Otherwise it inserts a new upper-cased batch and copies the batch and its ID
 * into the detail. Finally it tells the parent window through the first query flag that applies,
 * or closes the window.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

using DorneTia;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class InventoryEditInventoryDetailBatch : WebUIBasePage
    {
        public enum eEditingType
        {
            InventoryDetail
        }

        private cEditingInventoryDetail EditingInventoryDetail;
        private Article article;
        private ArticleBatch articleBatch;
        private eEditingType EditingType = eEditingType.InventoryDetail;

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            if (Request.QueryString["type"] != null)
            {
                // Convert.ToByte throws when the value is not a number from 0 to 255; any byte is
                // then cast to the enum.
                this.EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }

            if (!this.LoadInformation())
            {
                this.Window.Close();
            }
        }

        /// <summary>
        /// Returns false only for InventoryDetail when session "InventoryDetail" is empty; any
        /// other type returns true without loading anything.
        /// </summary>
        private bool LoadInformation()
        {
            if (this.EditingType == eEditingType.InventoryDetail)
            {
                this.EditingInventoryDetail = (cEditingInventoryDetail)Session["InventoryDetail"];
                if (this.EditingInventoryDetail != null)
                {
                    this.article = this.EditingInventoryDetail.Article;
                    this.articleBatch = this.EditingInventoryDetail.ArticleBatch;
                }

                return this.EditingInventoryDetail != null;
            }
            else
            {
                return true;
            }
        }

        #region Page
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                this.BindForm();
            }
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        #endregion

        #region Bind Form

        /// <summary>
        /// When the detail already has a batch, its designation is filled in so it can be edited.
        /// </summary>
        private void BindForm()
        {
            if (this.articleBatch != null)
            {
                this.txtDesignation.Text = this.articleBatch.Designation;
            }
           
            this.txtDesignation.Focus();
        }

        #endregion

        #region Actions

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // The page validators run first; while any of them fails, nothing is looked up or
            // saved.
            this.Page.Validate();
            if (!this.Page.IsValid)
            {
                return;
            }

            int articleID = 0;

            if (this.EditingType == eEditingType.InventoryDetail)
            {
                articleID = this.EditingInventoryDetail.ArticleID;
            }
            
            // Both sides are upper-cased, so "lot1" matches an existing "LOT1" for the same
            // article.
            var found = this.CompanyDatabase.ArticleBatches.Where(ab => ab.ArticleID == articleID && ab.Designation.ToUpper() == this.txtDesignation.Text.ToUpper()).FirstOrDefault();
            if (found != null)
            {
                // An inactive match only shows a message; the detail keeps its current batch.
                if (!found.IsActive)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryEditSelectedBatchIsNotAvailable"), false);
                    return;                    
                }
                if (this.EditingType == eEditingType.InventoryDetail)
                {
                    this.EditingInventoryDetail.ArticleBatch = found;
                }
            }
            else
            {
                // A new batch gets the upper-cased designation and empty remarks, and is saved at
                // once, before its ID is read below.
                found = new ArticleBatch();
                if (this.EditingType == eEditingType.InventoryDetail)
                {                    
                    found.ArticleID = EditingInventoryDetail.ArticleID;                    
                }
                found.Designation = this.txtDesignation.Text.ToUpper();
                found.Remarks = "";
                this.CompanyDatabase.ArticleBatches.InsertOnSubmit(found);
                this.CompanyDatabase.SubmitChanges();
                if (this.EditingType == eEditingType.InventoryDetail)
                {
                    this.EditingInventoryDetail.ArticleBatch = found;
                }
            }

            // Keeps ArticleBatchID in step with the batch just chosen or created.
            if (this.EditingType == eEditingType.InventoryDetail)
            {
                this.EditingInventoryDetail.ArticleBatchID = this.EditingInventoryDetail.ArticleBatch.ID;
            }
            
            // The flags are checked in order and the first match returns, so with
            // CallDetailConfirmation=1 and CallDetailRefreshStock=1 only ConfirmDetails() runs.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
                return;
            }

            if (Request.QueryString["CallDetailRefreshStock"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshDetailsStock()", Window.ID);
                return;
            }
            

            if (Request.QueryString["CallRefreshEditingDetail"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", Window.ID);
                return;
            }

            // OnConfirmFunction is used only when it is a dotted chain of identifiers, so
            // "Grid.Refresh" becomes "Grid.Refresh();". Any other value falls through and the
            // window closes.
            if (Request.QueryString["OnConfirmFunction"] != null && Regex.IsMatch(Request.QueryString["OnConfirmFunction"], @"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$"))
            {   
                Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
                return;
            }

            Window.Close();
        }
        #endregion
        #endregion
    }
}
