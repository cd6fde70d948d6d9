/*
 * A popup page that creates a new article batch for one batch entry that a parent window keeps in
 * session, then hands the result back to that window. OnInit finds the entry, and Page_Load fills
 * the form on first load. The Confirm button inserts an ArticleBatch row into the company database
 * and copies its values onto the entry's controls. It then stores the new batch in session and
 * calls Reload() in the parent window. Cancel and Escape only close the window through client
 * script.
 */
namespace Web.MTransactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Web.WebUserControls;
    using DorneTia;

    public class DocumentIssueDocumentDetailBatchesEdit : WebUIBasePage
    {
        /// <summary>
        /// The batch entries read from Session["DocumentDetailBatches"]; used only to find Batch.
        /// </summary>
        List<DocumentIssueDocumentDetailBatches.cBatch> listBatches;
        /// <summary>
        /// The entry whose ID equals Session["DocumentDetailBatchesNewBatchID"]; ConfirmForm writes
        /// the new batch's values onto this entry's controls and quantity fields.
        /// </summary>
        DocumentIssueDocumentDetailBatches.cBatch Batch;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.WebControls.Label lblValidity;
        protected System.Web.UI.WebControls.TextBox txtValidity;
        protected Web.WebUserControls.wucCalendar wucCalendar1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Label lblStockReturnDate;
        protected System.Web.UI.WebControls.TextBox txtStockReturnDate;
        protected Web.WebUserControls.wucCalendar wucCalendar2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRArticleBatchProductionDate;
        protected System.Web.UI.WebControls.Label lblProductionDate;
        protected System.Web.UI.WebControls.TextBox txtProductionDate;
        protected Web.WebUserControls.wucCalendar wucCalendar3;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator3;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRArticleBatchPackingDate;
        protected System.Web.UI.WebControls.Label lblPackingDate;
        protected System.Web.UI.WebControls.TextBox txtPackingDate;
        protected Web.WebUserControls.wucCalendar wucCalendar4;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator4;
        protected System.Web.UI.WebControls.Label lblRemarks;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected override void OnInit(EventArgs e)
        {
            // The Confirm handler is attached before base.OnInit, so it is in place before any
            // postback event is raised.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            // If the list is missing, the ID key is missing (the int cast of null throws), or no
            // entry matches (First throws), the catch closes the window.
            try
            {
                listBatches = (List<DocumentIssueDocumentDetailBatches.cBatch>)Session["DocumentDetailBatches"];
                Batch = listBatches.Where(b => b.ID == (int)Session["DocumentDetailBatchesNewBatchID"]).First();
            }
            catch
            {
                Window.Close();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Clears any batch left from an earlier use of the page, so after this the key
                // only holds a batch made by ConfirmForm.
                Session.Remove("DocumentDetailBatchesNewCreatedBatch");

                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                // Cancel runs the close script in the browser and posts nothing back, so
                // wucButton_OnCommand never sees it.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The progress image sits inside the UpdateProgress template, so it is looked up
                // by ID, and its source is set only when it exists.
                System.Web.UI.HtmlControls.HtmlImage imgButtonProgress = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imgButtonProgress != null)
                {
                    imgButtonProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                BindForm();
                // The production and packing date rows show only with the Labels license option,
                // and the window is then enlarged to 550 by 235 to fit them.
                TRArticleBatchProductionDate.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);
                TRArticleBatchPackingDate.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels))
                {
                    Window.Resize(550, 235);
                }
            }

            // Runs on postbacks too, so Escape closes the window on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Only the designation is prefilled from the entry; dates and remarks start empty for
            // every new batch.
            txtDesignation.Text = Batch.txtDesignation.Text;
            txtRemarks.Text = "";
            txtStockReturnDate.Text = "";
            txtValidity.Text = "";
            txtProductionDate.Text = "";
            txtPackingDate.Text = "";
            txtValidity.Focus();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // This local Batch hides the field; this.Batch below means the session entry.
            DorneTia.ArticleBatch Batch = new DorneTia.ArticleBatch();

            Batch.ArticleID = this.Batch.ArticleID;
            Batch.IsActive = true;

            // Designation and remarks are stored upper-cased.
            Batch.Designation = txtDesignation.Text.ToUpper();

            // Empty date text leaves the property unset; Convert.ToDateTime uses the current
            // culture and throws on text it cannot parse.
            if (!string.IsNullOrEmpty(txtStockReturnDate.Text))
            {
                Batch.StockReturnDate = Convert.ToDateTime(txtStockReturnDate.Text);
            }
            if (!string.IsNullOrEmpty(txtValidity.Text))
            {
                Batch.Validity = Convert.ToDateTime(txtValidity.Text);
            }

            Batch.Remarks = txtRemarks.Text.ToUpper();

            if (txtProductionDate.Text != "")
            {
                Batch.ProductionDate = Convert.ToDateTime(txtProductionDate.Text);
            }
            else
            {
                // Unlike the two dates above, empty production and packing dates are set to null
                // explicitly.
                Batch.ProductionDate = null;
            }

            if (txtPackingDate.Text != "")
            {
                Batch.PackingDate = Convert.ToDateTime(txtPackingDate.Text);
            }
            else
            {
                Batch.PackingDate = null;
            }

            CompanyDatabase.ArticleBatches.InsertOnSubmit(Batch);
            // The row is saved at once, so it exists before the parent window reloads.
            CompanyDatabase.SubmitChanges();

            this.Batch.ArticleBatch = Batch;
            this.Batch.txtDesignation.Text = Batch.Designation;
            this.Batch.lblRemarks.Text = Batch.Remarks;
            if (Batch.StockReturnDate != null)
            {
                this.Batch.lblStockReturnDate.Text = Batch.StockReturnDate.Value.ToShortDateString();
            }
            // When a date was left empty, its label keeps whatever text it had before.
            if (!string.IsNullOrEmpty(txtValidity.Text))
            {
                this.Batch.lblValidity.Text = Batch.Validity.Value.ToShortDateString();
            }

            // Any quantity not yet assigned goes to the new batch. For example, "12" gives
            // Quantity 12 and QuantityX 12, with QuantityY and QuantityZ both 1.
            if (Session["DocumentDetailBatchesQuantityNotAssigned"] != null)
            {
                this.Batch.txtQuantity.Text = Session["DocumentDetailBatchesQuantityNotAssigned"].ToString();
                this.Batch.Quantity = Convert.ToDouble(this.Batch.txtQuantity.Text);
                this.Batch.QuantityX = this.Batch.Quantity;
                this.Batch.QuantityY = 1;
                this.Batch.QuantityZ = 1;
            }

            // Hides the designation validator and enables the quantity box, since the entry now
            // has a saved batch.
            this.Batch.lblDesignationValidator.Visible = false;
            this.Batch.txtQuantity.Enabled = true;

            // The parent reads this key to pick up the created batch.
            Session["DocumentDetailBatchesNewCreatedBatch"] = Batch;

            Window.ExecuteJavascript(Window.ParentID, "Reload();", Window.ID);
        }
    }
}
