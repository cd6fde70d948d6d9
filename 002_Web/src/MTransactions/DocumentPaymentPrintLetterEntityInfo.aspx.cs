/*
 * Lets the user pick one of an entity's saved bank accounts, or type a new one, plus a check
 * number, and prints a letter for a receipt document from a fixed letter template. The entity
 * comes from the EntityID query value and the receipt from receiptDocumentHeaderID. The account
 * dropdown starts with an insert-new entry valued 0, followed by the entity's saved accounts.
 * Picking a saved account fills and locks the text boxes, and any other pick clears and unlocks
 * them and checks the insert box. Confirm builds the bank detail, saves it if asked, maps the
 * send-to choice to a print option, and if the letter returns 0, prints any queued documents from
 * session and closes; Cancel prints the queue and closes.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.WebUserControls;
using System.Drawing.Imaging;
using Web.BusinessFunctions;
using System.Web.Services;
using System.Web.Script.Serialization;
using DataDynamics.ActiveReports.XlsExport;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Document;
using System.Text;
using WebResource = System.Web.UI.WebResourceAttribute;
using MessageBox = Web.MessageBox;

namespace Web.MTransactions
{
    public partial class DocumentPaymentPrintLetterEntityInfo : WebUIBasePage
    {
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// Loaded from the query string in BindForm and again on Confirm, because a new page
        /// instance is created for each request and the field is not kept.
        /// </summary>
        private Entity entity = null;

        /// <summary>
        /// Bundles the chosen or typed bank account with the check number so both reach
        /// GetPrintReportChangesFromEntityBankAccount together.
        /// </summary>
        public class cEntityBankDetail
        {
            public EntityBankDetail entityBankDetail;
            /// <summary>
            /// Empty unless Confirm copies txtCheckNumber into it.
            /// </summary>
            public string CheckNumber = "";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                 wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);

                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);

                // Screen is always offered; Printer only outside the SaaS model.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                 }

                ddlCodeDesignation.Focus();

                // Initial window height of 350 is kept in view state so later requests can resize
                // from it.
                this.ViewState["PrintEntityAccountInfoWindowID"] = 0;
                this.ViewState["windowHeight"] = 350;
                Window.Resize(450, 350, false);

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                this.ViewState["windowHeightHasChanged"] = false;



                this.BindForm();
            }

            // When the flag is set, the stored height shrinks by 20 before resizing (350 becomes
            // 330); the flag is then cleared, so each setting shrinks it only once.
            if ((Boolean)this.ViewState["windowHeightHasChanged"])
                this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;

            // Resizing on every request keeps the window at the stored height after postbacks.
            this.Window.Resize(450, (int)this.ViewState["windowHeight"], false);
            this.ViewState["windowHeightHasChanged"] = false;

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which switches on the command name given in
            // InitButton.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        private void BindForm()
        {
            IQueryable<Entity> entities = CompanyDatabase.Entities.Where(e => e.ID == Convert.ToInt32(Request.QueryString["EntityID"]));
            if (entities.Any())
            {
                entity = entities.First();
            }

            // The 0 entry stands for typing a new account; ddlCodeDesignation_SelectedIndexChanged
            // unlocks the fields when the selected ID matches no stored account.
            this.ddlCodeDesignation.Items.Add(new ListItem(Resource.GetString("BankAccountDetailsInsertNew"), "0"));
            foreach (EntityBankDetail ebd in entity.EntityBankDetails)
            {
                this.ddlCodeDesignation.Items.Add(new ListItem(string.Format("{0} - {1}", ebd.Code, ebd.Designation), ebd.ID.ToString()));
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    #region Confirm

                    // Identifies the receipt document the letter is printed for.
                    int receiptDocumentHeaderID = Convert.ToInt32(Request.QueryString["receiptDocumentHeaderID"]);

                    IQueryable<Entity> entities = CompanyDatabase.Entities.Where(e => e.ID == Convert.ToInt32(Request.QueryString["EntityID"]));
                    if (entities.Any())
                    {
                        entity = entities.First();
                    }

                    cEntityBankDetail entityInfoConfirmationForLetter = new cEntityBankDetail();
                    // When no stored account has the selected ID, as with the 0 entry, a new
                    // detail is built from the text boxes and tied to the entity.
                    IQueryable<EntityBankDetail> entitiesBankDetail = CompanyDatabase.EntityBankDetails.Where(eb => eb.ID == Convert.ToInt32(ddlCodeDesignation.SelectedValue));
                    if (entitiesBankDetail.Any())
                        entityInfoConfirmationForLetter.entityBankDetail = entitiesBankDetail.First();
                    else
                    {
                        entityInfoConfirmationForLetter.entityBankDetail = new EntityBankDetail();
                        entityInfoConfirmationForLetter.entityBankDetail.Code = this.txtCode.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.Designation = this.txtDesignation.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.AccountNumber = this.txtAccountNumber.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.Balcony = this.txtBalcony.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.BIN = this.txtBIN.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.IBAN = this.txtIBAN.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.SWIFT = this.txtSWIFT.Text;
                        entityInfoConfirmationForLetter.entityBankDetail.EntityID = entity.ID;
                    }
                    entityInfoConfirmationForLetter.CheckNumber = txtCheckNumber.Text;

                    // Only when the box is checked is the account saved to the database; otherwise
                    // it is used for this letter only.
                    if (cbInsertNewAccount.Checked)
                    {
                        this.CompanyDatabase.EntityBankDetails.InsertOnSubmit(entityInfoConfirmationForLetter.entityBankDetail);
                        this.CompanyDatabase.SubmitChanges();
                    }

                    IQueryable<DorneTia.DocumentHeader> receiptDocumentHeaders = from dh in this.CompanyDatabase.DocumentHeaders where dh.ID == receiptDocumentHeaderID select dh;
                    DocumentHeader receiptDocumentHeader = receiptDocumentHeaders.First();

                    // Any send-to value not listed below also leaves the default of neither
                    // printing nor previewing.
                    eDocumentPrintOptions documentPrintOption = eDocumentPrintOptions.DontPrintDontPreview;
                    switch ((eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue))
                    {
                        case eReportSendTo.Printer:
                            documentPrintOption = eDocumentPrintOptions.Print;
                            break;
                        case eReportSendTo.Screen:
                            documentPrintOption = eDocumentPrintOptions.Preview;
                            break;
                        case eReportSendTo.File:
                            documentPrintOption = eDocumentPrintOptions.DontPrintDontPreview;
                            break;
                    }

                    BFPrint bfPrint = new BFPrint(this.CompanyDatabase, CurrentSession.ApplicationInfo);
                    // Turns the receipt header and the chosen bank details into changes that are
                    // applied to the letter template.
                    BFPrint.cPrintReportChanges printReportChanges = bfPrint.GetPrintReportChangesFromEntityBankAccount(this.CompanyResource, this, receiptDocumentHeader, entityInfoConfirmationForLetter);
                    // A result of 0 counts as success; any other result leaves the window open and
                    // the queue in session, and the message panel is passed in for the generator's
                    // messages.
                    if (bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
                    {
                        Page = this,
                        DocumentHeader = receiptDocumentHeader,
                        Template = new BFPrint.cReportTemplate(PathTools.GetFullReportName(PathTools.eContentType.LettersTemplates, CurrentSession.Company.Number, "LetterLiquidatedDocuments.rpx", false)),
                        DocumentPrintOptions = documentPrintOption,
                        wucMessagePanel1 = this.wucMessagePanel1,
                        PrintReportChanges = printReportChanges,
                        IsLetter = true,
                    }) == 0)
                    {
                        // Queued documents are printed before the window closes.
                        this.CheckAndPrintQueue();
                        this.Window.Close();
                    }
                    break;
                #endregion

                case "Cancel":

                    // Cancel skips only the letter; queued documents are still printed.
                    CheckAndPrintQueue();
                    this.Window.Close();
                    break;
            }
        }

        /// <summary>
        /// A saved account fills the fields and locks them, hides the insert row and clears the
        /// checkbox, so Confirm will not insert it again; any other pick clears and unlocks the
        /// fields and checks the insert box.
        /// </summary>
        protected void ddlCodeDesignation_SelectedIndexChanged(object sender, EventArgs e)
        {
            IQueryable<EntityBankDetail> entityBankDetails = CompanyDatabase.EntityBankDetails.Where(eb => eb.ID == Convert.ToInt32(ddlCodeDesignation.SelectedValue));
            if (entityBankDetails.Any())
            {
                this.txtCode.Enabled = false;
                this.txtCode.Text = entityBankDetails.First().Code;
                this.txtDesignation.Enabled = false;
                this.txtDesignation.Text = entityBankDetails.First().Designation;
                this.txtAccountNumber.Enabled = false;
                this.txtAccountNumber.Text = entityBankDetails.First().AccountNumber;
                this.txtBalcony.Enabled = false;
                this.txtBalcony.Text = entityBankDetails.First().Balcony;
                this.txtBIN.Enabled = false;
                this.txtBIN.Text = entityBankDetails.First().BIN;
                this.txtIBAN.Enabled = false;
                this.txtIBAN.Text = entityBankDetails.First().IBAN;
                this.txtSWIFT.Enabled = false;
                this.txtSWIFT.Text = entityBankDetails.First().SWIFT;
                this.TRInsertBankAccountInfo.Visible = false;
                this.cbInsertNewAccount.Checked = false;
            }
            else
            {
                this.txtCode.Enabled = true;
                this.txtCode.Text = "";
                this.txtDesignation.Enabled = true;
                this.txtDesignation.Text = "";
                this.txtAccountNumber.Enabled = true;
                this.txtAccountNumber.Text = "";
                this.txtBalcony.Enabled = true;
                this.txtBalcony.Text = "";
                this.txtBIN.Enabled = true;
                this.txtBIN.Text = "";
                this.txtIBAN.Enabled = true;
                this.txtIBAN.Text = "";
                this.txtSWIFT.Enabled = true;
                this.txtSWIFT.Text = "";
                this.TRInsertBankAccountInfo.Visible = true;
                this.cbInsertNewAccount.Checked = true;
            }
        }

        #region Print Queue

        /// <summary>
        /// looks if there are any report in the queue and generates them.
        /// after printing all reports, the queue is removed.
        /// </summary>
        private void CheckAndPrintQueue()
        {
            // Nothing happens when no queue is in session.
            if (Session["DocumentPaymentDocumentsPrintingQueue"] != null)
            {
                List<BFPrint.cQueue> printQueue = (List<BFPrint.cQueue>)Session["DocumentPaymentDocumentsPrintingQueue"];

                BFPrint manager = new BFPrint(this.CompanyDatabase, CurrentSession.ApplicationInfo);

                foreach (BFPrint.cQueue item in printQueue)
                {
                    // Each item prints with its own template, archive, print options, email and
                    // report changes; the return value is not checked, so a nonzero result for one
                    // item does not stop the loop.
                    manager.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
                    {
                        Page = this,
                        DocumentHeader = item.DocumentHeader,
                        Template = new BFPrint.cReportTemplate(item.Template),
                        Archive = item.Archive,
                        DocumentPrintOptions = item.DocumentPrintOptions,
                        EmailToSendPrintDocument = item.EmailToSendPrintDocument,
                        wucMessagePanel1 = this.wucMessagePanel1,
                        PrintReportChanges = item.PrintReportChanges,
                        UniqueID = 0,
                        PrinterName = "",
                        IsLetter = item.IsLetter,
                    });
                }

                // The queue is removed only after the loop, so its items are printed once; a later
                // call finds no queue.
                Session.Remove("DocumentPaymentDocumentsPrintingQueue");
            }
        }

        #endregion
    }
}
