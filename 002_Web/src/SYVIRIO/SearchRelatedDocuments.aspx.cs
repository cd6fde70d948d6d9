/*
 * Lists the documents related to one transaction, taken from the address, and opens a preview of
 * whichever one the user clicks. Page_Load rebuilds the table of links on every request, postbacks
 * included. That lets each link's ServerClick reach GeneratePDFAndOpenWindow, which turns the
 * clicked link's ID back into a document header. That handler then either opens the signed content
 * or has BFPrint generate a preview. The close button and the Escape key both hide the page
 * through client script.
 */
using DorneTia;
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
    public partial class DocumentSelectionSearchRelatedDocuments : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // The handler is wired during init so it is in place before the button's postback
            // event is raised.
            wucButtonClose.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region '--- wucButtonClose ---'

                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.Linkbutton.Focus();

                #endregion

                #region '--- UpdateProgress ---'

                // FindControl returns null when the progress template has no AjaxProgress image,
                // so the source is set only when the image exists.
                HtmlImage ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (ajaxImage != null)
                    ajaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                #endregion

            }

            // Runs on postbacks too. The anchors are created dynamically, and a click event can
            // only be raised on an anchor recreated with the same ID before events are processed.
            DrawRelatedDocuments();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// One row per document issued from the search's transaction (transactionID and source in
        /// the address, as DocumentSelectionSearch opens this panel): its type and number as a link
        /// to its preview (the anchor's ID ends in the relation's ID), its date and its total.
        /// </summary>
        private void DrawRelatedDocuments()
        {
            // A missing parameter converts to 0 instead of throwing, while a non-numeric one
            // throws, and so does a source above 255.
            long transactionID = Convert.ToInt64(Request.QueryString["transactionID"]);
            byte source = Convert.ToByte(Request.QueryString["source"]);
            var bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // Rows alternate styles starting from the even style: row one even, row two odd, and
            // so on.
            bool even = true;

            lblDocNumber.Text = transactionID.ToString();

            // Ordering by relation ID gives the same rows, and so the same anchor IDs, on every
            // request.
            foreach (DorneTia.MWIPeltetorDocumentRelation relation in CompanyDatabase.MWIPeltetorDocumentRelations.Where(r => r.TransactionID == transactionID && r.Source == source).OrderBy(r => r.ID))
            {
                DocumentHeader document = relation.DocumentHeader;
                HtmlTableRow row = HTMLTools.CreateNewRow(even);
                even = !even;

                // The ID embeds the relation ID, for example aRelatedDocument_42, which the click
                // handler parses back out.
                var anchor = new HtmlAnchor { ID = "aRelatedDocument_" + relation.ID, HRef = "#" };
                anchor.InnerText = string.Format("{0} {1}", document.DocumentType.Code, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, document));
                anchor.ServerClick += GeneratePDFAndOpenWindow;
                var cell = new HtmlTableCell();
                cell.Controls.Add(anchor);
                row.Cells.Add(cell);

                HTMLTools.AddCell(row, "", document.DocumentDate.ToShortDateString(), "center");
                // Single throws if the document's currency is missing or duplicated; its
                // DocumentDecimals sets how many decimals the total shows.
                Currency currency = CompanyDatabase.Currencies.Single(c => c.ID == document.DocumentCurrencyID);
                HTMLTools.AddCell(row, "", Global.GetFormatedValue(document.Total, currency.DocumentDecimals, true), "right");

                TABLERelatedDocuments.Rows.Add(row);
            }
        }

        protected void GeneratePDFAndOpenWindow(object sender,EventArgs e)
        {
            var anchor = (HtmlAnchor)sender;
            // For "aRelatedDocument_42" the second piece is "42"; this relies on the prefix
            // containing no underscore.
            var sDocRelationID = anchor.ID.Split(new char[] { '_' })[1];

            var mwMWIPeltetorDocumentRelations = CompanyDatabase.MWIPeltetorDocumentRelations;
            var documentHeaders = CompanyDatabase.DocumentHeaders;

            // Single throws if no relation has that ID or its header is missing from the join.
            var tmpGetHeaderInfo = (from mwdr in mwMWIPeltetorDocumentRelations
                                    join dh in documentHeaders on mwdr.DocumentHeaderID equals dh.ID
                                    select new
                                    {
                                        mwdr,
                                        dh
                                    }).Where(h => h.mwdr.ID == Convert.ToInt32(sDocRelationID)).Select(h => h.dh).Single();


            var bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            string sViewerPath, sErrorMessageTag;
            var result = bfDocument.ValidatePrintingElectronicDocuments(CurrentSession.ApplicationInfo, Resource, CurrentSession.Company,
                tmpGetHeaderInfo.ID, tmpGetHeaderInfo.UserAccountID,
                tmpGetHeaderInfo.EntityID, tmpGetHeaderInfo.DocumentSerialID, CurrentSession.Path.HTTP.DownloadPage, true, false,
                out sErrorMessageTag, out sViewerPath);

            // A non-empty error tag means the document cannot be printed; the user is warned and
            // nothing opens.
            if (!string.IsNullOrEmpty(sErrorMessageTag))
            {
                MessageBox.Show(this, "DocumentIssueCantPrintEletronicDocuments", "",
                    Resource.GetString(sErrorMessageTag), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                return;
            }

            // Signed content is shown from the viewer path directly, and the tick count gives each
            // click a distinct window name.
            if (result == eCanPrintDocumentResult.YesUsingSignedContent)
            {
                var reportMethods = new Web.ReportTools.ReportMethods();

                reportMethods.OpenReportWindow(this, string.Format("ViewReport{0}",
                        DateTime.Now.Ticks), Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"),
                        sViewerPath, false, true);
            }
            else
            {
                // Otherwise a preview is generated with the document's own terminal configuration
                // and issuing user account; Single throws if that account is missing.
                var bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

                bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions

                {
                    Company = CurrentSession.Company,
                    TerminalConfiguration = tmpGetHeaderInfo.TerminalConfiguration,
                    UserAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == tmpGetHeaderInfo.UserAccountID),
                    Path = CurrentSession.Path,
                    Resource = CompanyResource,

                    DocumentHeader = tmpGetHeaderInfo,
                    Archive = false,
                    DocumentPrintOptions = eDocumentPrintOptions.GeneratePreviewScript
                });

                // Only the first exported file is opened; if the export produced none, no window
                // opens.
                if (bfPrint.listFullHTTPExportFilename.Any())
                {
                    var reportMethods = new Web.ReportTools.ReportMethods();

                    reportMethods.OpenReportWindow(this, "DocumentPreview" + DateTime.Now.Ticks.ToString(),
                            Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), bfPrint.listFullHTTPExportFilename.First(), false,
                            true);
                }
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {

            if (command == "Close")
            {
                // The parent prefix runs the call in the containing window, so this page expects
                // to be hosted inside a page that defines HideRelatedDocuments.
                ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "HideWindow", "parent.HideRelatedDocuments();", true);
            }

        }   

    }
}
