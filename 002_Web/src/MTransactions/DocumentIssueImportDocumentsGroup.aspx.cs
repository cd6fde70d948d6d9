/*
 * Lets the user pick, page by page, which documents held in session are imported as a group into
 * the document currently being issued. OnInit reads the target document and the import list from
 * session and wires the button handlers. Page_Load then reattaches the checkbox handlers and
 * rebuilds the table, so the dynamic controls exist before postback events fire. Each handler
 * changes the checkbox state, the page number or the validation state and then redraws. The page
 * number travels between requests in ViewState. Confirm validates every checked document and then
 * calls ImportDocuments() in the opener window named by the DocumentWindowID query parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFImportExport;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportDocumentsGroup : WebUIBasePage
    {
        /// <summary>
        /// Shared with other pages through Session["DocumentImportDocuments"]; the checkboxes and
        /// validator labels inside it are the same control instances on every request.
        /// </summary>
        Web.BusinessFunctions.BFImportExport.cImportDocuments ImportDocuments = null;
        /// <summary>
        /// The document being issued, taken from Session["Document"]; it is the target passed to
        /// quantity and detail validation.
        /// </summary>
        DocumentHeader DocumentHeader = null;

        /// <summary>
        /// One-based page number; restored from ViewState on postback and clamped and saved again
        /// by every DrawTable call.
        /// </summary>
        int CurrentPageNumber = 1;
        const int RowsPerPage = 10;
        /// <summary>
        /// Computed by DrawTable; Paging_OnCommand's "last page" relies on the value from the
        /// DrawTable call in Page_Load.
        /// </summary>
        int PageCount = 0;
        /// <summary>
        /// Overwritten in OnInit from the ImportType query parameter and copied onto
        /// ImportDocuments only when the form is confirmed.
        /// </summary>
        eDocumentImportType DocumentImportType = eDocumentImportType.Group;

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached before base.OnInit so they are in place before the user
            // controls initialise and raise clicks.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCheckAll.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonUncheckAll.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(this.CurrentSession.Style.DocumentIssue);
            AddCSS(this.CurrentSession.Style.FileList);

            // Convert.ToByte returns 0 for a missing parameter and throws on text that is not a
            // byte.
            DocumentImportType = (eDocumentImportType)Convert.ToByte(this.Request.QueryString["ImportType"]);

            // Without a target document the window is closed and the import list is not loaded.
            if(!LoadDocument())
            {
                this.Window.Close();
                return;
            }

            LoadImportDocument();
        }

        bool LoadDocument()
        {
            // A missing or null session entry leaves DocumentHeader null, so the method returns
            // false.
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];
            }

            return DocumentHeader != null;
        }

        void LoadImportDocument()
        {
            if (Session["DocumentImportDocuments"] != null)
            {
                ImportDocuments = (Web.BusinessFunctions.BFImportExport.cImportDocuments)Session["DocumentImportDocuments"];
            }

            // Closes the window but does not stop the request; the later code that uses
            // ImportDocuments still runs.
            if (ImportDocuments == null)
                this.Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel only runs client script to close the window, so it has no server handler.
                wucButtonCancel.OnClick = this.Window.GetCloseScript();
                wucButtonCheckAll.InitButton("CheckAll", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonUncheckAll.InitButton("UncheckAll", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);

                btnFirst.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListLast.gif";

                HtmlImage AjaxProg1 = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProg1 != null)
                    AjaxProg1.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                wucButtonConfirm.Linkbutton.Focus();
            }
            else
            {
                // On postback this has to happen before DrawTable, or the table would jump back to
                // page 1.
                CurrentPageNumber = (int)ViewState["CurrentPageNumber"];
            }

            // Must run on every request, because the session checkboxes outlive this page instance
            // and OnUnload detaches the handlers again.
            SetEvents();
            DrawTable();

            // Defines a client RefreshList() that posts back through lbRefreshList. The preview
            // window gets this name as OnConfirmFunction, so confirming there revalidates this
            // list.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "RefreshList", string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference(lbRefreshList, "")), true);
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        void SetEvents()
        {
            foreach (cDocument importDocument in ImportDocuments.Documents)
                importDocument.cbImport.CheckedChanged += cbImport_CheckedChanged;
        }

        protected override void OnUnload(EventArgs e)
        {
            // The checkboxes live in session, so this page's handlers are detached at the end of the request.
            if (ImportDocuments != null)
                foreach (cDocument importDocument in ImportDocuments.Documents)
                    importDocument.cbImport.CheckedChanged -= cbImport_CheckedChanged;
            base.OnUnload(e);
        }

        /// <summary>
        /// Rebuilds the header and the current page of rows from ImportDocuments, clamps
        /// CurrentPageNumber and saves it to ViewState. Handlers call it again after changing
        /// state, so one request can draw the table twice.
        /// </summary>
        void DrawTable()
        {
            bool AlternateRow = true;

            TABLEImportDocuments.Rows.Clear();

            HtmlTableRow WORow1;

            WORow1 = new HtmlTableRow();
            WORow1.Attributes.Add("class", "FileListHeaderRow");

            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupImport", Resource.GetString("DocumentIssueDocumentImportGroupImport"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupImported", Resource.GetString("DocumentIssueDocumentImportGroupImported"), "center", new Unit(35, UnitType.Pixel));
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDocumentType", Resource.GetString("DocumentIssueDocumentImportGroupDocumentType"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDocumentNumber", Resource.GetString("DocumentIssueDocumentImportGroupDocumentNumber"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDocumentDate", Resource.GetString("DocumentIssueDocumentImportGroupDocumentDate"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDocumentCurrency", Resource.GetString("DocumentIssueDocumentImportGroupDocumentCurrency"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDocumentTotal", Resource.GetString("DocumentIssueDocumentImportGroupDocumentTotal"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupEntityCode", Resource.GetString("DocumentIssueDocumentImportGroupEntityCode"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupEntityName", Resource.GetString("DocumentIssueDocumentImportGroupEntityName"), "center");
            HTMLTools.AddCell(WORow1, "cDocumentIssueDocumentImportGroupDetails", Resource.GetString("DocumentIssueDocumentImportGroupDetails"), "center");

            TABLEImportDocuments.Rows.Add(WORow1);

            // Integer division gives the page count. For example, 25 documents give 1 + 24/10 = 3
            // and 20 give 1 + 19/10 = 2. An empty list gives 1 + (-1)/10 = 1, because C# truncates
            // toward zero.
            double TmpPageCount = 1 + (ImportDocuments.Documents.Count() - 1) / RowsPerPage;
            if (TmpPageCount != (int)TmpPageCount)
                TmpPageCount++;

            PageCount = (int)TmpPageCount;

            // Clamping covers a page number that went past either end through Previous/Next or a
            // shrunken list.
            if (CurrentPageNumber > TmpPageCount)
                CurrentPageNumber = PageCount;
            if (CurrentPageNumber < 1)
                CurrentPageNumber = 1;

            ViewState["CurrentPageNumber"] = CurrentPageNumber;

            lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, TmpPageCount);

            btnFirst.Enabled = (CurrentPageNumber > 1);
            btnFirst.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnPrev.Enabled = (CurrentPageNumber > 1);
            btnPrev.CssClass = (CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnNext.Enabled = (CurrentPageNumber < TmpPageCount);
            btnNext.CssClass = (CurrentPageNumber < TmpPageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnLast.Enabled = (CurrentPageNumber < TmpPageCount);
            btnLast.CssClass = (CurrentPageNumber < TmpPageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            // One instance serves every row's document-number formatting.
            BFDocument BFDocument = new BFDocument(CompanyDatabase, this.generalConfiguration);

            // Page 3 with 10 rows per page skips 20 documents and takes the next 10.
            foreach (cDocument oImportDocument in ImportDocuments.Documents.Select(d => d).Skip(RowsPerPage * (CurrentPageNumber - 1)).Take(RowsPerPage))
            {
                HtmlTableRow WORow2 = HTMLTools.CreateNewRow(AlternateRow, true);
                AlternateRow = !AlternateRow;

                // The "CellImport" id prefix marks the checkbox cell, so the row-click handler
                // below leaves it out and ticking a box does not open the preview.
                HTMLTools.AddCell(WORow2, "CellImport" + oImportDocument.DocumentHeaderID.ToString(), "cDocumentIssueDocumentImportGroupImport", "center", new Control[] {
                            oImportDocument.cbImport
                        });

                // The HTML entity &radic; renders a tick mark for documents already imported.
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupImported", (oImportDocument.Imported ? "&radic;" : ""), "center");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDocumentType", oImportDocument.DocumentTypeDesignation, "left");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDocumentNumber", BFDocument.GetDocumentNumberInVisualFormat(this.CurrentSession.CompanyCertificationCountry, oImportDocument.DocumentHeader), "right");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDocumentDate", string.Format("{0} {1}", oImportDocument.DocumentDate.ToShortDateString(), oImportDocument.DocumentDate.ToShortTimeString()), "center");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDocumentCurrency", oImportDocument.DocumentCurrency.CurrencyCode, "center");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDocumentTotal", oImportDocument.DocumentTotal.ToString(Global.GetValueStringFormat(oImportDocument.DocumentCurrency.DocumentDecimals)), "right");
                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupEntityCode", oImportDocument.EntityCode.ToString(), "right");
                HTMLTools.AddCell(WORow2, "", "cDocumentIssueDocumentImportGroupEntityNameCell", oImportDocument.EntityName.ToString(), "left", new Unit(150, UnitType.Pixel), Unit.Empty);

                ImageButton LkDetailsOpen = new ImageButton();
                // Declared inside the loop so that each row's delegate captures its own document
                // id.
                string CmmCommandArgument = oImportDocument.DocumentHeaderID.ToString();
                LkDetailsOpen.ID = "imgDetails" + oImportDocument.DocumentHeaderID.ToString();
                LkDetailsOpen.ImageUrl = string.Format("{0}details.png", this.CurrentSession.Style.ImagesPath);
                LkDetailsOpen.Command += new CommandEventHandler(delegate (object sender, CommandEventArgs args)
                {
                    wucButton_OnCommand("Select", CmmCommandArgument);
                });

                HTMLTools.AddCell(WORow2, "cDocumentIssueDocumentImportGroupDetails", "center", new Control[] {
                    LkDetailsOpen, oImportDocument.lblDetailsValidator});

                // A hidden postback target for the row click. Its id includes the document id, so
                // it stays the same across postbacks and the event reaches the right row.
                LinkButton lbSelect = new LinkButton();
                lbSelect.ID = "lbSelect" + oImportDocument.DocumentHeaderID.ToString();
                lbSelect.CommandName = "Select";
                lbSelect.CommandArgument = oImportDocument.DocumentHeaderID.ToString();
                lbSelect.Command += new CommandEventHandler(delegate(object sender, CommandEventArgs args)
                {
                    wucButton_OnCommand(lbSelect.CommandName, lbSelect.CommandArgument);
                });

                HtmlTableCell CellSelect = new HtmlTableCell();
                CellSelect.Attributes.Add("class", "HideComponent");
                CellSelect.Controls.Add(lbSelect);

                // Cells that already have an onclick keep it. CellSelect is added only after this
                // loop, so it gets no click handler itself.
                foreach (HtmlTableCell Cell in WORow2.Cells)
                    if (string.IsNullOrEmpty(Cell.Attributes["onclick"]) && (string.IsNullOrEmpty(Cell.ID) || !Cell.ID.StartsWith("CellImport")))
                        Cell.Attributes["onclick"] = this.Page.ClientScript.GetPostBackEventReference(lbSelect, "");

                WORow2.Cells.Add(CellSelect);

                TABLEImportDocuments.Rows.Add(WORow2);
            }
        }
        /// <summary>
        /// Only moves CurrentPageNumber; DrawTable clamps it, so Previous on page 1 stays on page
        /// 1.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    CurrentPageNumber = 1;
                    DrawTable();
                    break;
                case "DocumentDetailsPreviousPage":
                    CurrentPageNumber--;
                    DrawTable();
                    break;
                case "DocumentDetailsNextPage":
                    CurrentPageNumber++;
                    DrawTable();
                    break;
                case "DocumentDetailsLastPage":
                    CurrentPageNumber = PageCount;
                    DrawTable();
                    break;
            }
        }

        /// <summary>
        /// Shared by the buttons and the per-row Select actions; unknown commands are ignored.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                case "CheckAll":
                    CheckAll(true);
                    break;
                case "UncheckAll":
                    CheckAll(false);
                    break;
                case "Select":
                    // The argument is the DocumentHeaderID text set on the row controls.
                    IEnumerable<cDocument> selectedDocuments = ImportDocuments.Documents.Where(id => id.DocumentHeaderID == Convert.ToInt32(argument));
                    if (selectedDocuments.Any())
                    {
                        // Opening a document's details also marks it for import.
                        selectedDocuments.First().cbImport.Checked = true;
                        // The id and OnConfirmFunction=RefreshList let the preview call back into
                        // this page through lbRefreshList.
                        Window.Open("DocumentIssueImportDocumentsPreview", "|DocumentIssueImportDocumentsPreview", string.Format("{0}DocumentIssueImportDocumentsPreview.aspx?id={1}&OnConfirmFunction=RefreshList", this.CurrentSession.Path.HTTP.MTransactions, argument), 980, DocumentIssueImportDocumentsPreview.GetDocumentPreviewWindowHeight(this.CurrentSession.TerminalConfiguration.VisualInterface), cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }
                    break;
            }
        }

        protected void cbImport_CheckedChanged(object sender, EventArgs e)
        {
            // The session document is found by reference equality with the checkbox that raised
            // the event.
            cDocument importDocument = ImportDocuments.Documents.Where(id => id.cbImport == sender).First();

            ValidateSpecificDocument(importDocument);
            // The quantity warning is shown only when the box has just been ticked, not when it is
            // cleared.
            if(importDocument.cbImport.Checked && importDocument.WarnQuantitiesChanged)
            {
                WarnAboutChangedQuantiites(new List<cDocument> { importDocument });
            }
            DrawTable();
        }

        /// <summary>
        /// Clears each flag it reports, so a document triggers the warning at most once. Several
        /// flagged documents still produce one message.
        /// </summary>
        private void WarnAboutChangedQuantiites(List<cDocument> documents)
        {
            bool AtLeastOneWarning = false;
            foreach(cDocument Document in documents)
                if (Document.WarnQuantitiesChanged)
                {
                    Document.WarnQuantitiesChanged = false;
                    AtLeastOneWarning = true;
                }

            if(AtLeastOneWarning)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueImportWarningSomeDetailsWereAlreadyImported"), false);
            }
        }

        void CheckAll(bool check)
        {
            foreach (cDocument importDocument in ImportDocuments.Documents)
                importDocument.cbImport.Checked = check;


            // Passing false skips an extra redraw; DrawTable below shows the page of the first
            // invalid document, if any.
            ValidateSelectedDocuments(false);
            // Documents is passed straight in as the List that WarnAboutChangedQuantiites expects.
            if(check && ImportDocuments.Documents != null)
                WarnAboutChangedQuantiites(ImportDocuments.Documents);

            DrawTable();
        }

        void ConfirmForm()
        {
            // ValidateSelectedDocuments will move to the page of the invailid document and shows a warning.
            if (!ValidateSelectedDocuments(true))
            {
                return;
            }
            
            // Runs only after validation has passed; an empty selection is reported instead of
            // importing.
            if (!(from importDocument in ImportDocuments.Documents
                   where importDocument.cbImport.Checked == true
                   select importDocument).Any())
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueImportDocumentsGroupNoneSelected"), false);
            else
            {
                // Written onto the shared session object so the opener's import can read which
                // kind of import was chosen.
                ImportDocuments.DocumentImportType = DocumentImportType;

                // Runs ImportDocuments() in the window named by the DocumentWindowID query
                // parameter; this page does not close itself here.
                Window.ExecuteJavascript(Request.QueryString["DocumentWindowID"], "ImportDocuments();", Window.ID);
            }
        }

        /// <summary>
        /// Reached through the client RefreshList() after the preview confirms. The table is not
        /// redrawn here, but validator labels on the session controls update. Any new page number
        /// stored in ViewState applies from the next postback.
        /// </summary>
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            ValidateSelectedDocuments(false);
        }

        /// <summary>
        /// Checks every document rather than stopping at the first failure, so each invalid row
        /// shows its validator label. Only the first failure picks the page.
        /// </summary>
        private bool ValidateSelectedDocuments(bool RefreshListIfInvalid)
        {
            bool AllOk = true;
            int position = 1;

            foreach (cDocument importDocument in ImportDocuments.Documents)
            {
                if (!ValidateSpecificDocument(importDocument))
                {
                    if (AllOk)
                    {
                        // Position is one-based, so this is ceiling division. Position 23 gives
                        // 23/10 = 2 and 2.3 ≠ 2, so page 3. Position 20 gives 2, which equals 2.0,
                        // so page 2.
                        CurrentPageNumber = position / RowsPerPage;
                        if (CurrentPageNumber != ((decimal)position / RowsPerPage))
                        {
                            CurrentPageNumber++;
                        }
                        ViewState["CurrentPageNumber"] = CurrentPageNumber;
                        AllOk = false;
                    }
                }
                position++;
            }

            if (!AllOk)
            {
                if (RefreshListIfInvalid)
                {
                    DrawTable();
                }

                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }

            return AllOk;
        }

        /// <summary>
        /// Unchecked documents always count as valid. Each call first hides the validator label, so
        /// a fixed document loses its mark.
        /// </summary>
        private bool ValidateSpecificDocument(cDocument importDocument)
        {
            BFDocument BFDocument = new BFDocument(CompanyDatabase, this.generalConfiguration);
            importDocument.lblDetailsValidator.Visible = false;

            if (importDocument.cbImport.Checked)
            {
                // Details are loaded, and their quantities checked against the target document and
                // the whole import set, only the first time. Later calls reuse
                // EditingDocumentDetails.
                if (importDocument.EditingDocumentDetails == null)
                {
                    importDocument.LoadDocumentDetails(BFDocument, this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage));
                    BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, this.CurrentSession.ApplicationInfo, this.CurrentSession.CompanyCertificationCountry);
                    bfImportExport.ValidateImportQuantities(DocumentHeader, ImportDocuments, importDocument);
                }

                // The working date is read once and used for every detail check.
                DateTime CurrentWorkingDate = Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

                foreach (cEditingDocumentDetail editingDetail in importDocument.EditingDocumentDetails)
                {
                    if (!BFDocument.IsValidEditingDocumentDetailForDocument(this.CurrentSession.ApplicationInfo, DocumentHeader, editingDetail, CurrentWorkingDate))
                    {
                        importDocument.lblDetailsValidator.Visible = true;
                        // Stops at the first failing detail; the label marks the row as invalid.
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
