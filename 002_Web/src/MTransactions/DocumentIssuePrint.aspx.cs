/*
 * Lets the user pick a report template for one stored document and print or preview it. Afterwards
 * it either closes the popup or calls a JavaScript function of the parent window named in the
 * query string. OnInit wires the buttons and loads the document header by PageOperationID, closing
 * the window when none exists. Page_Load fills the template list and defaults on the first
 * request, and ConfirmForm hands the choice to BFPrint. When BFPrint leaves content for the
 * browser to print, a failure comes back through a hidden field and a postback of
 * lbErrorPrintingFromClient, which logs the client's error.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.BusinessFunctions;
using Web.ReportTools;
using static Web.LogTools;

namespace Web.MTransactions
{
    public partial class DocumentIssuePrint : WebUIBasePage
    {
        /// <summary>
        /// Loaded in OnInit and left null when no header matches, in which case Page_Load skips its
        /// first-request setup.
        /// </summary>
        private DocumentHeader DocumentHeader;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // The server-side Cancel handler is wired only when a valid OnCancelFunction is given;
            // otherwise Page_Load gives the Cancel button a client-side close script instead.
            if (GetQueryStringFunction("OnCancelFunction") != null)
            {
                wucButtonCancel.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            }

            base.OnInit(e);

            if (!LoadDocument())
            {
                Window.Close();
                return;
            }
        }

        /// <summary>
        /// Any and then First run as two queries; with no match the field stays null and false is
        /// returned.
        /// </summary>
        private bool LoadDocument()
        {
            var documentQuery = from dh in CompanyDatabase.DocumentHeaders where dh.ID == this.PageOperationID select dh;
            if (documentQuery.Any()) DocumentHeader = documentQuery.First();

            return DocumentHeader != null;
        }

        /// <summary>
        /// Returns the value only if it is a dotted chain of identifiers such as
        /// parent.RefreshList, made of word characters and dollar signs and not starting with a
        /// digit. Anything else, such as Refresh() or a missing key, yields null. The result is
        /// later turned into the call text "name();".
        /// </summary>
        private string GetQueryStringFunction(string key)
        {
            string value = this.Request.QueryString[key];
            return (value != null && Regex.IsMatch(value, @"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$")) ? value : null;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && DocumentHeader != null)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                BFPrint BFPrint = new BFPrint(this.CompanyDatabase, CurrentSession.ApplicationInfo);
                BFPrint.FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref this.ddlPrintReportName, DocumentHeader, true, "");

                // The preview row is hidden under the SaaS model because ConfirmForm forces
                // preview there whatever the checkbox says.
                this.TRPrintPreview.Visible = (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS);

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null) AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                BindForm();

                if (this.TRPrintPreview.Visible)
                {
                    this.cbPrintPreview.Focus();
                }
                else
                {
                    this.ddlPrintReportName.Focus();
                }
            }

            // Runs on every request, postbacks included, so the client-side close stays on the
            // Cancel button whenever no valid OnCancelFunction was passed.
            if (GetQueryStringFunction("OnCancelFunction") == null) wucButtonCancel.OnClick = Window.GetCloseScript();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // SingleOrDefault throws if this terminal configuration has more than one row for the
            // document type, and gives null when it has none.
            var terminalConfigurationDocumentTypeQuery = from tcdt in CompanyDatabase.TerminalConfigurationDocumentTypes where tcdt.TerminalConfigurationID == CurrentSession.TerminalConfiguration.ID && tcdt.DocumentTypeID == DocumentHeader.DocumentTypeID select tcdt;
            TerminalConfigurationDocumentType terminalConfigurationDocumentType = terminalConfigurationDocumentTypeQuery.SingleOrDefault();

            this.cbPrintPreview.Checked = DocumentHeader.DocumentType.PrintPreview;
            // A report name set for this terminal and document type wins over the document type's
            // own. For example, a terminal row with ReportName "A" selects A, while a missing row
            // or an empty name falls back to DocumentType.ReportName.
            if ((terminalConfigurationDocumentType != null) && !String.IsNullOrEmpty(terminalConfigurationDocumentType.ReportName))
            {
                Global.SetSafeDropdownValue(ref this.ddlPrintReportName, terminalConfigurationDocumentType.ReportName);
            }
            else
            {
                Global.SetSafeDropdownValue(ref this.ddlPrintReportName, DocumentHeader.DocumentType.ReportName);
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                case "Cancel":
                    // The value is checked again here: with no valid function the window just
                    // closes, otherwise "name();" runs in the parent window.
                    string onCancelFunction = GetQueryStringFunction("OnCancelFunction");
                    if (onCancelFunction == null)
                    {
                        Window.Close();
                        return;
                    }
                    Window.ExecuteJavascript(Window.ParentID, String.Format("{0}();", onCancelFunction), Window.ID);
                    break;
            }
        }

        private void ConfirmForm()
        {
            ReportMethods ReportMethods = new ReportMethods();

            if (String.IsNullOrEmpty(this.ddlPrintReportName.SelectedValue))
            {
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueMustSelectAReport"), false);
                this.ddlPrintReportName.Focus();
                return;
            }

            BFPrint BFPrint = new BFPrint(this.CompanyDatabase, CurrentSession.ApplicationInfo);

            // The dropdown value is a template file name; the first template with that Filename is
            // used, which is null when none matches.
            var reportTemplateQuery = (from rt in this.CompanyDatabase.ReportTemplates where rt.Filename == this.ddlPrintReportName.SelectedItem.Value select rt);
            ReportTemplate reportTemplate = reportTemplateQuery.FirstOrDefault();

            BFPrint.cGenerateAndPrintReportOptions GenerateReportOptions = new BFPrint.cGenerateAndPrintReportOptions();
            GenerateReportOptions.Page = this;
            GenerateReportOptions.DocumentHeader = this.DocumentHeader;
            GenerateReportOptions.Template = new BFPrint.cReportTemplate(reportTemplate, "");
            // Preview is used when the box is checked or under SaaS, so SaaS with the box
            // unchecked still previews.
            GenerateReportOptions.DocumentPrintOptions = (cbPrintPreview.Checked || (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)) ? eDocumentPrintOptions.Preview : eDocumentPrintOptions.Print;

            if (BFPrint.GenerateAndPrintReport(GenerateReportOptions) != eDocumentPrintResult.Success)
            {
                // A PrintException is shown in a message box and the window closes, but only when
                // no OnConfirmFunction is set. Every other failure keeps the window open with a
                // generic message so the user can retry.
                if ((BFPrint.LastException != null) && (BFPrint.LastException is BFPrint.PrintException) && (GetQueryStringFunction("OnConfirmFunction") == null))
                {
                    MessageBox.Show(this, "DocumentIssuePrintingError", "", BFPrint.LastException.Message, ((BFPrint.PrintException)BFPrint.LastException).ExtendedMessage, MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                    Window.Close();
                    return;
                }

                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"), false);
                return;
            }

            // When output must be printed by the browser, closing or calling OnConfirmFunction is
            // left to the client. The first script runs on success, and the second posts back
            // lbErrorPrintingFromClient on failure, with the client's result written into
            // hfPrintingFromClientResult.
            if (BFPrint.ContentToBeProcessedByClient.HasContent())
            {
                BFPrint.ContentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, UpdateProgress1, this.hfPrintingFromClientResult.ClientID,
                    (GetQueryStringFunction("OnConfirmFunction") == null) ? Window.GetCloseScript() :
                    Window.GetExecuteJavascript(Window.ParentID, String.Format("{0}();", GetQueryStringFunction("OnConfirmFunction")), Window.ID),
                    ClientScript.GetPostBackEventReference(lbErrorPrintingFromClient, "") + ";");
            }
            else
            {
                // Printing finished on the server, so the window closes or the parent's
                // OnConfirmFunction is called right away.
                string onConfirmFunction = GetQueryStringFunction("OnConfirmFunction");
                if (onConfirmFunction == null)
                {
                    Window.Close();
                    return;
                }
                Window.ExecuteJavascript(Window.ParentID, String.Format("{0}();", onConfirmFunction), Window.ID);
            }
        }

        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            // The hidden field holds the client's HTML-encoded response, which is decoded before
            // parsing. Its exception is logged as a print error, and the window stays open with a
            // generic message.
            cPeripheralTools.cClientResponse ClientResponse = cPeripheralTools.ParseClientResponse(this.Resource, Server.HtmlDecode(this.hfPrintingFromClientResult.Value));
            this.LogTools.Add(eType.PrintError, ClientResponse.Exception.Message, Global.GetFormatedException(ClientResponse.Exception, this.Page.Request), null);

            this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"), false);
        }
    }
}
