/*
 * Shows a read-only preview of one document offered for import, with its header fields and a paged
 * grid of its detail lines, and validates those lines before the user confirms. OnInit takes the
 * issuing document header and the import set from session, picks the previewed document by
 * PageOperationID, loads its details once and checks the import quantities. Page_Load binds the
 * header fields on the first request, restores the page number from ViewState on postbacks and
 * redraws the grid on every request. Icon clicks open detail dialogs, some of which call back
 * through RefreshList to revalidate. Confirm validates again before calling the opener's function
 * or closing the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFImportExport;
using BF = Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportDocumentsPreview : WebUIBasePage
    {
        // internal vars / ************************
        private cImportDocuments ImportDocuments = new cImportDocuments();
        /// <summary>
        /// Header read from session under "Document"; line validation and the property icons check
        /// preview lines against this header, not against PreviewDocument's own header.
        /// </summary>
        private DocumentHeader DocumentHeader;
        private cDocumentForeign DocumentForeign;
        private BF.BFDocument bfDoc;
        /// <summary>
        /// Document from the import set whose DocumentHeaderID equals PageOperationID; it stays
        /// null when none matches, and Page_Load then stops early.
        /// </summary>
        private cDocument PreviewDocument;

        /// <summary>
        /// Detail rows per grid page: 11 unless the terminal has a visual interface, in which case
        /// that interface's visible line count plus 3 is used.
        /// </summary>
        private int LinesPerPage = 11;
        /// <summary>
        /// 1-based page shown in the grid, kept across postbacks in ViewState["CurrentPageNumber"].
        /// </summary>
        private int CurrentPageNumber = 1;
        /// <summary>
        /// Set by DrawDocumentDetailsTable on each draw; Paging_OnCommand reads it for the
        /// last-page button.
        /// </summary>
        private int PageCount = 0;
        /// <summary>
        /// Both warehouses are looked up in LoadDocument; the target stays null when the header has
        /// no target warehouse, and BindForm then leaves its label untouched.
        /// </summary>
        private Warehouse PreviewDocumentSourceWarehouse;
        private Warehouse PreviewDocumentTargetWarehouse;
        /// <summary>
        /// Local currency, from which AddCellTaxes converts fixed tax amounts into the document
        /// currency.
        /// </summary>
        private Currency localCurrency;

        /// <summary>
        /// LoadDocument runs first because every later step reads PreviewDocument; when it fails
        /// the window is asked to close and the rest is skipped, leaving PreviewDocument null for
        /// Page_Load to detect.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // add stylesheets
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            //Carrega documento e documentForeign
            if (LoadDocument() == false)
            {
                Window.Close();
                return;
            }
            // Shared by BindForm for the visual document number and by ValidateCurrentDocument for
            // the line-against-lines check.
            bfDoc = new BF.BFDocument(this.CompanyDatabase, this.generalConfiguration);
            localCurrency = new BF.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            if (CurrentSession.TerminalConfiguration.VisualInterfaceID.HasValue)
            {
                // For example, an interface with 8 visible lines gives 11 rows per page.
                LinesPerPage = CurrentSession.TerminalConfiguration.VisualInterface.DocumentIssueVisibleLines + 3;
            }
            // The panel is sized for one line more than LinesPerPage, so with 11 rows per page it
            // is sized for 12 lines.
            panelDocumentDetails.Style["height"] = DocumentIssue.GetDocumentDetailsHeightForLines(1 + LinesPerPage) + "px";

            // load document details
            if(PreviewDocument.EditingDocumentDetails == null)
            { 
                // Details are loaded and import quantities checked only while
                // EditingDocumentDetails is null; later requests find them already on
                // PreviewDocument and skip both steps.
                PreviewDocument.LoadDocumentDetails(bfDoc, this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage));
                BFImportExport bfImportExport = new BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
                bfImportExport.ValidateImportQuantities(this.DocumentHeader, this.ImportDocuments, PreviewDocument);
            }
        }

        /// <summary>
        /// Succeeds only when session holds a header and PageOperationID matches a document in the
        /// import set from session. The source warehouse lookup uses First, so a SourceWarehouseID
        /// with no matching warehouse throws InvalidOperationException rather than returning false.
        /// </summary>
        private bool LoadDocument()
        {
            //Obtem a sessão
            if (Session["Document"] != null)
            {
                this.DocumentHeader = (DocumentHeader)Session["Document"];
                this.DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
            }
            if (DocumentHeader != null && this.PageOperationID.HasValue)
            {
                // Only reached with a page operation ID; the import set from session replaces the
                // empty one the field starts with.
                ImportDocuments = (cImportDocuments)Session["DocumentImportDocuments"];
                //Obtem o documento a visualizar para saber o pais da certificação
                IEnumerable<cDocument> PreviewDocuments = this.ImportDocuments.Documents.Where(id => id.DocumentHeaderID == this.PageOperationID);
                if (PreviewDocuments.Any())
                {
                    // When several documents share the ID, the first in the set's order is
                    // previewed.
                    PreviewDocument = PreviewDocuments.First();
                }
                if (PreviewDocument != null)
                {
                    //informação a mostrar
                    PreviewDocumentSourceWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == PreviewDocument.DocumentHeader.SourceWarehouseID).First();
                    if (PreviewDocument.DocumentHeader.TargetWarehouseID != null)
                    {
                        PreviewDocumentTargetWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == PreviewDocument.DocumentHeader.TargetWarehouseID).First();
                    }
                }
            }
            // Both must be present; DocumentForeign may still be null here.
            return (DocumentHeader != null && PreviewDocument != null);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            // OnInit found no document to preview and has asked the window to close.
            if (PreviewDocument == null)
                return;
            // First request only: set up buttons, images and header fields, validate the lines and
            // warn about changed quantities.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel gets the window close script as its client action, so it does not reach
                // wucButton_OnCommand.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // init images
                this.btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                this.btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                this.imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                this.btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                this.btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                // init content
                this.BindForm();
                // Field visibility is set after binding, so rows hidden here keep their bound text
                // but do not render.
                this.SetFieldVisibility();
                // Validation runs before the grid is drawn below, so failing lines are marked and
                // the grid opens on the page of the first failing line.
                this.ValidateCurrentDocument();
                if(PreviewDocument.WarnQuantitiesChanged)
                {
                    // The flag is cleared before the message so the warning is shown once for this
                    // document.
                    PreviewDocument.WarnQuantitiesChanged = false;
                    MessageBox.Show(this, "DocumentIssueImportWarning", "", Resource.GetString("DocumentIssueImportWarningSomeDetailsWereAlreadyImported"), "", MessageBox.eButtons.OK ,MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                }
                // Focus goes to the confirm button's link so it is active when the page opens.
                wucButtonConfirm.Linkbutton.Focus();
            }
            else
            {
                // On postbacks the page saved by the last draw is restored before the grid is
                // redrawn, so paging handlers start from the page the user saw.
                this.CurrentPageNumber = ((int)ViewState["CurrentPageNumber"]);
            }

            // Drawn on every request, postbacks included, so the ImageButtons created per row
            // exist with the same IDs when ASP.NET raises their Command events later in the
            // request; paging and validation handlers then redraw with the new page.
            DrawDocumentDetailsTable();
            //Este script é usado em SetDocumentDetailInformationObtained() para simular o click no botão
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "RefreshList", string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(this.lbRefreshList, "")), true);
            // The Escape key gets the same close script that Cancel uses.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the header labels from PreviewDocument's header; salesperson, payment condition,
        /// target warehouse and delivery date are set only when present.
        /// </summary>
        private void BindForm()
        {
            // Names longer than 40 characters are cut to their first 40.
            lblEntityName.Text = (PreviewDocument.DocumentHeader.EntityName.Length > 40) ? PreviewDocument.DocumentHeader.EntityName.Substring(0, 40) : PreviewDocument.DocumentHeader.EntityName;
            lblCurrencyDesignation.Text = PreviewDocument.DocumentCurrency.Designation;
            lblDocumentTypeDesignation.Text = PreviewDocument.DocumentHeader.DocumentType.Designation;
            lblDocumentDate.Text = PreviewDocument.DocumentHeader.DocumentDate.ToShortDateString();
            lblSourceWarehouseDesignation.Text = PreviewDocumentSourceWarehouse.Designation;
            lblDocumentNumber.Text = bfDoc.GetDocumentNumberInVisualFormat
             (CurrentSession.CompanyCertificationCountry, PreviewDocument.DocumentHeader);
            if (PreviewDocument.DocumentHeader.SalesPersonID != null)
            {
                lblSalesPersonDesignation.Text = PreviewDocument.DocumentHeader.SalesPerson.Name;
            }
            if (PreviewDocument.DocumentHeader.PaymentConditionID != null)
            {
                lblPaymentConditionDesignation.Text = PreviewDocument.DocumentHeader.PaymentCondition.Designation;
            }
            if (PreviewDocumentTargetWarehouse != null)
            {
                lblTargetWarehouseDesignation.Text = PreviewDocumentTargetWarehouse.Designation;
            }
            if (PreviewDocument.DocumentHeader.DeliveryDate != null)
            {
                lblDeliveryDate.Text = PreviewDocument.DocumentHeader.DeliveryDate.Value.ToShortDateString();
            }

            // RetemptionAtSourcePercentage / DocumentDiscountPercentage
            bool showRetemptionAtSource = PreviewDocument.DocumentHeader.RetemptionAtSourcePercentage != 0 || ((generalConfiguration.WorksWithRetemptionAtSource) && PreviewDocument.DocumentHeader.Entity != null && PreviewDocument.DocumentHeader.Entity.CanAffectRetemptionAtSource);
            // The retention row shows when the header has a nonzero retention percentage, or when
            // the company works with retention and the entity can have it applied.
            this.TRRetemptionAtSourcePercentage.Visible = showRetemptionAtSource;

            // RetemptionAtSourcePercentage
            if (PreviewDocument.DocumentHeader.RetemptionAtSourceTaxType != null)
            {
                // With a tax type, the label appends the resource text whose key is
                // "RetemptionAtSourceTaxType" followed by the type's value.
                lblRetemptionAtSource.Text = string.Format("{0} ({1})", Resource.GetString("DocumentIssueRetemptionAtSource"), Resource.GetString(string.Format("RetemptionAtSourceTaxType{0}", PreviewDocument.DocumentHeader.RetemptionAtSourceTaxType.Value)));
            }
            else
            {
                lblRetemptionAtSource.Text = Resource.GetString("DocumentIssueRetemptionAtSource");
            }
            lblRetemptionAtSourcePercentage.Text = PreviewDocument.DocumentHeader.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());

            // DocumentDiscountPercentage
            this.TRDocumentDiscountPercentage.Visible = !showRetemptionAtSource && (PreviewDocument.DocumentHeader.DocumentDiscountPercentage != 0 || !generalConfiguration.WorksWithRetemptionAtSource);
            // The discount row above shows only when the retention row is hidden and either the
            // discount is nonzero or the company does not work with retention; for example, a 5%
            // discount on a document whose retention row is shown stays hidden.
            lblDiscountPercentage.Text = PreviewDocument.DocumentHeader.DocumentDiscountPercentage.ToString(Global.GetPercentageStringFormat());


            // AuthorizationStatus
            switch ((eDocumentAuthorizationStatus)PreviewDocument.DocumentHeader.AuthorizationStatus)
            {
                // Statuses other than these three leave the label unchanged.
                case eDocumentAuthorizationStatus.Authorized: lblAuthorizationStatus.Text = Resource.GetString("DocumentAuthorizationStatusAuthorized"); break;
                case eDocumentAuthorizationStatus.NotAuthorized: lblAuthorizationStatus.Text = Resource.GetString("DocumentAuthorizationStatusNotAuthorized"); break;
                case eDocumentAuthorizationStatus.Standby: lblAuthorizationStatus.Text = Resource.GetString("DocumentAuthorizationStatusStandby"); break;
            }

            // totals
            lblDocumentTotalWithoutTaxesValue.Text = PreviewDocument.DocumentHeader.TotalWithoutTaxesAfterDiscounts.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.DocumentDecimals));
            // Header totals use the document currency's DocumentDecimals, while grid prices and
            // line totals use ArticleDecimals.
            lblDocumentTotalTaxesValue.Text = PreviewDocument.DocumentHeader.TotalTaxesApplied.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.DocumentDecimals));
            lblDocumentTotalValue.Text = PreviewDocument.DocumentHeader.Total.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.DocumentDecimals));

            // The deleted notice shows only for documents whose header is flagged as deleted.
            panelDocumentIsDeleted.Visible = PreviewDocument.DocumentHeader.IsDeleted;
        }

        /// <summary>
        /// The source warehouse row depends only on the warehouses license option; the target
        /// warehouse row also needs transaction type 2, and the delivery date and authorization
        /// rows appear only for transaction type 1.
        /// </summary>
        private void SetFieldVisibility()
        {
            this.TRSourceWarehouse.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses);
            this.TRTargetWarehouse.Visible = (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses) && PreviewDocument.DocumentHeader.TransactionType == 2);
            this.TRDeliveryDate.Visible = (PreviewDocument.DocumentHeader.TransactionType == 1);
            this.TRAuthorizationStatus.Visible = (PreviewDocument.DocumentHeader.TransactionType == 1);
        }
        /// <summary>
        /// Rebuilds the whole grid: clears rows, adds the header row, computes the page count,
        /// clamps CurrentPageNumber, stores it in ViewState, sets the paging buttons and adds one
        /// row per detail on the current page.
        /// </summary>
        private void DrawDocumentDetailsTable()
        {
            // Toggled after each row and passed to CreateNewRow, so consecutive rows get
            // alternating values.
            var addRow = true;
            // create first table row (headers)
            this.TABLEDocumentDetails.Rows.Clear();
            var headerRow = new HtmlTableRow();
            headerRow.Attributes.Add("class", "FileListHeaderRow");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailNumber", Resource.GetString("DocumentIssueDetailsNumber"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailArticleCode", Resource.GetString("DocumentIssueDetailsArticleCode"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailArticleDesignation", Resource.GetString("DocumentIssueDetailsArticleDesignation"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailUnit", Resource.GetString("DocumentIssueDetailsUnit"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailTaxes", Resource.GetString("DocumentIssueDetailsTaxes"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailUnitaryPrice", Resource.GetString("DocumentIssueDetailsUnitaryPrice"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailQuantity", Resource.GetString("DocumentIssueDetailsQuantity"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailDiscount1", Resource.GetString("DocumentIssueDetailsDiscount1"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailDiscount2", Resource.GetString("DocumentIssueDetailsDiscount2"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailTotal", Resource.GetString("DocumentIssueDetailsTotal"), "center");
            HTMLTools.AddCell(headerRow, "cDocumentIssueDocumentDetailProperties", Resource.GetString("DocumentIssueDetailsProperties"), "center");
            this.TABLEDocumentDetails.Rows.Add(headerRow);

            // calculate page count
            double PageCountDouble = (1 + (PreviewDocument.EditingDocumentDetails.Count() - 1) / LinesPerPage);
            if (PageCountDouble != (int)PageCountDouble)
            {
                PageCountDouble++;
            }
            // Page count is 1 plus (lines - 1) divided by LinesPerPage in integer arithmetic: 23
            // lines at 11 per page give 1 + 22/11 = 3, 22 lines give 1 + 21/11 = 2, and no lines
            // give 1 + (-1)/11 = 1, so there is at least one page.
            PageCount = (int)PageCountDouble;

            // check current page limits
            if (this.CurrentPageNumber > PageCountDouble)
            {
                // Clamping covers Next past the end, Previous below 1 and a page set by
                // validation; for example, page 4 with 3 pages becomes 3, and page 0 becomes 1.
                this.CurrentPageNumber = PageCount;
            }
            if (this.CurrentPageNumber < 1)
            {
                this.CurrentPageNumber = 1;
            }
            // Stored after clamping so the next postback restarts from a page in range.
            ViewState["CurrentPageNumber"] = this.CurrentPageNumber;

            // show current page and page count
            this.lblPageCount.Text = string.Format("{0} / {1}", CurrentPageNumber, PageCountDouble);
            // First and Previous are enabled only past page 1, Next and Last only before the last
            // page, each with the matching On or Off CSS class.
            this.btnFirst.Enabled = (this.CurrentPageNumber > 1);
            this.btnFirst.CssClass = ((CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff");
            this.btnPrev.Enabled = (this.CurrentPageNumber > 1);
            this.btnPrev.CssClass = ((CurrentPageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff");
            this.btnNext.Enabled = (this.CurrentPageNumber < PageCountDouble);
            this.btnNext.CssClass = ((CurrentPageNumber < PageCountDouble) ? "FileListDivInlineOn" : "FileListDivInlineOff");
            this.btnLast.Enabled = (this.CurrentPageNumber < PageCountDouble);
            this.btnLast.CssClass = ((CurrentPageNumber < PageCountDouble) ? "FileListDivInlineOn" : "FileListDivInlineOff");

            // create rest of table...
            foreach (cEditingDocumentDetail editingDocumentDetail in (from dd in PreviewDocument.EditingDocumentDetails select dd).Skip(LinesPerPage * (this.CurrentPageNumber - 1)).Take(LinesPerPage))
            {
                // Rows come from Skip((page - 1) * LinesPerPage).Take(LinesPerPage); on page 2 at
                // 11 per page that is the 12th to 22nd detail.
                var newRow = HTMLTools.CreateNewRow(addRow);
                addRow = (addRow == false);
                DocumentIssue.SetRowAttributes(ref newRow, editingDocumentDetail.IsDescriptive, editingDocumentDetail.IsTare, editingDocumentDetail.InternalType,false);
                // Rows.Count includes the header row and the rows already added, so the first row
                // of page 2 at 11 per page is numbered (2 - 1) * 11 + 1 = 12.
                int Number = ((this.CurrentPageNumber - 1) * LinesPerPage) + this.TABLEDocumentDetails.Rows.Count;
                HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailNumber", Number.ToString(), "right");
                HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailArticleCode", editingDocumentDetail.Article.ArticleCode, "left");
                string Designation = editingDocumentDetail.Designation;
                switch(editingDocumentDetail.InternalType)
                {
                    // Extra lines are prefixed with "++" and Hold lines with "--"; other types
                    // keep the designation unchanged.
                    case eDocumentDetailInternalType.Extra: Designation = "++ " + Designation; break;
                    case eDocumentDetailInternalType.Hold: Designation = "-- " + Designation; break;
                }
                var cDocumentIssueDocumentDetailArticleDesignation = HTMLTools.AddCell(newRow, "", "cDocumentIssueDocumentDetailArticleDesignation", Designation, "left", 145);
                cDocumentIssueDocumentDetailArticleDesignation.Width = "150px";
                HtmlTableCell cellDocumentDetailUnit;
                if(!editingDocumentDetail.IsDescriptive)
                {
                    // Descriptive lines get empty cells for unit, taxes, price, quantity, both
                    // discounts and total, which keeps the columns aligned with the header row.
                    cellDocumentDetailUnit = HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailUnit", editingDocumentDetail.Unit.UnitCode, "center"); 
                }
                else
                {
                    cellDocumentDetailUnit = HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailUnit", "", "center");
                }
                cellDocumentDetailUnit.Attributes.Add("title", string.Format("{0} - {1}", editingDocumentDetail.Unit.UnitCode, editingDocumentDetail.Unit.Designation));
                if (!editingDocumentDetail.IsDescriptive)
                {
                    this.AddCellTaxes(newRow, "cDocumentIssueDocumentDetailTaxes", editingDocumentDetail, "center"); 
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailTaxes", "", "center");
                }
                if (!editingDocumentDetail.IsDescriptive)
                {
                    // Price and total columns follow PricesIncludeTax, showing values with taxes
                    // when prices include tax and without otherwise, formatted with
                    // ArticleDecimals.
                    if (PreviewDocument.DocumentHeader.PricesIncludeTax)
                    {
                        HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailUnitaryPrice", editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.ArticleDecimals)), "right"); 
                    }
                    else
                    {
                        HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailUnitaryPrice", editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.ArticleDecimals)), "right");
                    }
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailUnitaryPrice", "", "right");
                }
                if (!editingDocumentDetail.IsDescriptive)
                {
                    string sText = editingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                    double quantity;
                    // When the import set holds an original quantity for this detail ID, the cell
                    // shows it struck through before the current one, for example "<s>5</s> 3".
                    if (ImportDocuments.DicOriginalQuantities != null && ImportDocuments.DicOriginalQuantities.TryGetValue(editingDocumentDetail.ID, out quantity))
                    {
                        sText = "<s>" + quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals))
                            + "</s> " + editingDocumentDetail.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                    }
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailQuantity", sText, "right");
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailQuantity", "", "right");
                }
                if (!editingDocumentDetail.IsDescriptive)
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailDiscount1", editingDocumentDetail.DiscountPercentage1.ToString(Global.GetPercentageStringFormat()), "right"); 
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailDiscount1", "", "right"); 
                }
                if (!editingDocumentDetail.IsDescriptive)
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailDiscount2", editingDocumentDetail.DiscountPercentage2.ToString(Global.GetPercentageStringFormat()), "right"); 
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailDiscount2", "", "right");
                }
                if (!editingDocumentDetail.IsDescriptive)
                {
                    if (PreviewDocument.DocumentHeader.PricesIncludeTax)
                    {
                        HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailTotal", editingDocumentDetail.TotalWithTaxes.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.ArticleDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailTotal", editingDocumentDetail.TotalWithoutTaxes.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.ArticleDecimals)), "right");
                    }
                }
                else
                {
                    HTMLTools.AddCell(newRow, "cDocumentIssueDocumentDetailTotal", "", "right"); 
                }
                // The properties cell is added for every row, descriptive or not.
                this.AddCellProperties(newRow, "cDocumentIssueDocumentDetailProperties", editingDocumentDetail, "center");
                this.TABLEDocumentDetails.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Only Percentage and FixedAmount taxes are shown, ordered by ApplyOrder, then Percentage,
        /// then FixedAmount; the cell shows the first one and, when there are more, an icon calling
        /// the client ShowTaxes with the detail ID.
        /// </summary>
        private void AddCellTaxes(HtmlTableRow TR, string CSSClass, cEditingDocumentDetail editingDocumentDetail, string ContentAlignment)
        {
            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes.Add("align", ContentAlignment);
            cell.Attributes.Add("class", CSSClass);
            IOrderedEnumerable<cEditingDocumentDetailTax> EditingDocumentDetailTaxes = from ddtf in editingDocumentDetail.DocumentDetailTaxFees where (ddtf.Type == eTaxFeeType.Percentage || ddtf.Type == eTaxFeeType.FixedAmount) orderby ddtf.ApplyOrder, ddtf.Percentage, ddtf.FixedAmount select ddtf;
            if (EditingDocumentDetailTaxes.Any())
            {                
                string Label = "";
                cEditingDocumentDetailTax DocumentDetailTaxFee = (from ddtf in EditingDocumentDetailTaxes select ddtf).First();
                // The designation lookup uses First, so a TaxFeeID missing from the company's tax
                // list throws InvalidOperationException.
                Label = this.CompanyDatabase.TaxFees.Where(tf => tf.ID == DocumentDetailTaxFee.TaxFeeID).First().Designation;
                if (DocumentDetailTaxFee.Type == eTaxFeeType.Percentage)
                {
                    Label += string.Format(" {0}%", DocumentDetailTaxFee.Percentage.ToString(Global.GetPercentageStringFormat()));
                }
                else
                {
                    // The fixed amount is converted from the local currency to the document
                    // currency with article rounding, using purchase prices when EntityType is 1
                    // and sale prices otherwise.
                    BF.BFCalculation bfCalculation = new BF.BFCalculation(this.CompanyDatabase, generalConfiguration);
                    Decimal fixedValue = bfCalculation.ConvertCurrency(localCurrency, DocumentDetailTaxFee.FixedAmount, this.PreviewDocument.DocumentCurrency,
                        eCurrencyRoundType.Article, PreviewDocument.DocumentHeader.EntityType == 1 ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                    Label += string.Format(" {0}", fixedValue.ToString(Global.GetValueStringFormat(PreviewDocument.DocumentCurrency.ArticleDecimals)));
                }
                cell.Controls.Add(new LiteralControl(Label));
                if (EditingDocumentDetailTaxes.Count() > 1)
                {
                    // cancelBubble keeps the click from reaching the row, and returning false
                    // stops the image's default action.
                    cell.Controls.Add(new LiteralControl(string.Format("<img src='{0}DocumentIssueExtraContent.png' class='cDocumentIssueExtraContentImage' onclick='event.cancelBubble = true; ShowTaxes({1},1); return(false);' />", CurrentSession.Style.ImagesPath, editingDocumentDetail.ID)));
                }
            }
            else
            {
                // A non-breaking space keeps the empty cell rendered.
                cell.InnerHtml = "&nbsp;";
            }
            TR.Cells.Add(cell);
        }
        /// <summary>
        /// The Remarks icon is always added; the other icons depend on article type, license,
        /// transaction type, order links and promotion. The validator label goes last so
        /// ValidateCurrentDocument can show it in the row.
        /// </summary>
        private void AddCellProperties(HtmlTableRow TR, string CSSClass, cEditingDocumentDetail editingDocumentDetail, string ContentAlignment)
        {
            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes.Add("class", CSSClass);
            cell.Attributes.Add("align", ContentAlignment);
            this.AddDocumentDetailProperty("Remarks" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueRemarks.png", "DetailPropertyRemarks", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyRemarks");
            switch ((eArticleType)editingDocumentDetail.Article.ArticleType)
            {
                // Magazine, Composition and Matrix articles each get their own icon; other article
                // types get none here.
                case eArticleType.Magazine:
                    this.AddDocumentDetailProperty("Magazine" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueIssueNumber.png", "DetailPropertyMagazine", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyMagazine");
                    break;
                case eArticleType.Composition:
                    this.AddDocumentDetailProperty("Composition" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueComposition.png", "DetailPropertyComposition", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyComposition");
                    break;
                case eArticleType.Matrix:
                    this.AddDocumentDetailProperty("Matrix" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueMatrix.png", "DetailPropertyMatrix", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyMatrix");
                    break;
                default: break;
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // This checks the session header's transaction type, not the previewed document's.
                if (this.DocumentHeader.TransactionType != 1)
                {
                    // Adiciona propriedades para número de série e lote apenas se a licença o permitir e se não for documento de compra (pois é validado no momento da receção)
                    if (editingDocumentDetail.Article.TypeOfSerialNumber != 0)
                    {
                        this.AddDocumentDetailProperty("SerialNumber" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueSerialNumber.png", "DetailPropertySerialNumber", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertySerialNumber");
                    }
                    // The batches icon needs batch stock control on the document type and
                    // ShouldDoStockControl equal to 2 on the article.
                    if (this.DocumentHeader.DocumentType.StockControlByBatch && editingDocumentDetail.Article.ShouldDoStockControl == 2)
                    {
                        this.AddDocumentDetailProperty("Batches" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueBatches.png", "DetailPropertyBatches", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyBatches");
                    }
                }
            }
            if (this.DocumentHeader.TransactionType != 1)
            {
                // The order icon appears when any detail relation for this detail ID is flagged as
                // coming from an order.
                if (this.CompanyDatabase.DocumentDetailRelations.Where(ddor => ddor.SourceIsFromOrder && ddor.DocumentDetailID == editingDocumentDetail.ID).Any())
                {
                    this.AddDocumentDetailProperty("Order" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssueOrders.png", "DetailPropertyOrder", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyOrder");
                }
            }
            if (editingDocumentDetail.PromotionType != ePromotionType.None)
            {
                this.AddDocumentDetailProperty("Promotion" + editingDocumentDetail.ID.ToString(), cell, "DocumentIssuePromotion.png", "DetailPropertyPromotion", editingDocumentDetail.ID.ToString(), "DocumentIssuePropertyPromotion");
            }
            // The label belongs to the detail object, so visibility set during validation carries
            // into the redrawn cell.
            cell.Controls.Add(editingDocumentDetail.lblValidator);
            TR.Cells.Add(cell);
        }        
        /// <summary>
        /// IDs combine a property kind and the detail ID, for example "DetailPropertyRemarks17", so
        /// each button is unique in the grid and gets the same ID when the grid is rebuilt next
        /// request, letting its Command event reach DocumentDetailsEvents.
        /// </summary>
        private void AddDocumentDetailProperty(string UniqueID, HtmlTableCell Cell, string ImageName, string CommandName, string CommandArgument, string TooltipResourceID)
        {
            ImageButton ib = new ImageButton();
            ib.ID = "DetailProperty" + UniqueID.ToString();
            ib.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, ImageName);
            // cancelBubble keeps the click from reaching row handlers before the postback script
            // runs.
            ib.OnClientClick = string.Format("event.cancelBubble = true; {0};", Page.ClientScript.GetPostBackEventReference(ib, ""));
            ib.CommandName = CommandName;
            ib.CommandArgument = CommandArgument;
            ib.ToolTip = Resource.GetString(TooltipResourceID);
            // Turned off so page validators do not block the postback.
            ib.CausesValidation = false;
            ib.Command += new CommandEventHandler(this.DocumentDetailsEvents);
            Cell.Controls.Add(ib);
        }
        /// <summary>
        /// CommandArgument carries the detail ID; an ID not found among PreviewDocument's lines
        /// does nothing. The found detail is stored in Session["DocumentDetail"] before any dialog
        /// opens.
        /// </summary>
        protected void DocumentDetailsEvents(object sender, CommandEventArgs e)
        {
            cEditingDocumentDetail editingDocumentDetail = null;
            // Every caller of AddDocumentDetailProperty passes the detail ID as text, so
            // Convert.ToInt32 gets a numeric argument from these buttons.
            IEnumerable<cEditingDocumentDetail> editingDocumentDetails = from edd in this.PreviewDocument.EditingDocumentDetails where (edd.ID == Convert.ToInt32(e.CommandArgument)) select edd;
            if (editingDocumentDetails.Any())
            {
                editingDocumentDetail = editingDocumentDetails.First();
                Session["DocumentDetail"] = editingDocumentDetail;
            }
            if (editingDocumentDetail != null)
            {
                switch (e.CommandName)
                {
                    case "DetailPropertyMagazine":
                        Window.Open("DocumentIssueDocumentDetailIssueNumber",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailIssueNumber", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailIssueNumber.aspx?id={1}&type=4", CurrentSession.Path.HTTP.MTransactions, editingDocumentDetail.ID),
                            410, 165, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyComposition":
                        // The composition, batches and serial number URLs carry no detail ID; the
                        // detail selected here is the one left in Session["DocumentDetail"], and
                        // OnConfirmFunction=RefreshList has the dialog call back to revalidate.
                        Window.Open("DocumentIssueDocumentDetailComposition",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailComposition", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailComposition.aspx?type=4&OnConfirmFunction=RefreshList&DoValidation=1&mainProductionType={1}", CurrentSession.Path.HTTP.MTransactions, (byte)editingDocumentDetail.ProductionType),
                            970, 380, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyMatrix":
                        Window.Open("DocumentIssueDocumentDetailMatrix",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailMatrix", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailMatrix.aspx?id={1}&type=4", CurrentSession.Path.HTTP.MTransactions, editingDocumentDetail.ID),
                            230, 200, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyRemarks":
                        Window.Open("DocumentIssueDocumentDetailRemarks",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailRemarks", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailRemarks.aspx?id={1}&type=4", CurrentSession.Path.HTTP.MTransactions, editingDocumentDetail.ID),
                            425, 250, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyOrder":
                        Window.Open("DocumentIssueDocumentDetailOrder",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailOrder", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailOrder.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, editingDocumentDetail.ID),
                            350, 130, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyBatches":
                        // Batches left in session from an earlier dialog are removed before
                        // opening.
                        Session.Remove("DocumentDetailBatches");
                        Window.Open("DocumentIssueDocumentDetailBatches",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailBatches", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailBatches.aspx?type=4&OnConfirmFunction=RefreshList", CurrentSession.Path.HTTP.MTransactions),
                            700, 300, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertySerialNumber":
                        Window.Open("DocumentIssueDocumentDetailSerialNumber",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailSerialNumbers", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailSerialnumbers.aspx?type=4&OnConfirmFunction=RefreshList", CurrentSession.Path.HTTP.MTransactions),
                            450, 350, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    case "DetailPropertyPromotion":
                        Window.Open("DocumentIssueDocumentDetailPromotion",
                            Resource.GetFormatedString("DocumentIssueDocumentDetailPromotion", new object[] { editingDocumentDetail.Designation }),
                            string.Format("{0}DocumentIssueDocumentDetailPromotion.aspx?type=4&id={1}", CurrentSession.Path.HTTP.MTransactions, editingDocumentDetail.ID),
                            425, 100, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after Page_Load has drawn the grid and set PageCount; it changes the page and
        /// redraws, leaving DrawDocumentDetailsTable to clamp values out of range.
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "DocumentDetailsFirstPage":
                    this.CurrentPageNumber = 1;
                    DrawDocumentDetailsTable();
                    break;
                case "DocumentDetailsPreviousPage":
                    this.CurrentPageNumber--;
                    DrawDocumentDetailsTable();
                    break;
                case "DocumentDetailsNextPage":
                    this.CurrentPageNumber++;
                    DrawDocumentDetailsTable();
                    break;
                case "DocumentDetailsLastPage":
                    this.CurrentPageNumber = this.PageCount;
                    DrawDocumentDetailsTable();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Only the Confirm command is handled here.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }
        /// <summary>
        /// Invalid lines stop confirmation; ValidateCurrentDocument has then redrawn the grid at
        /// the first failing line and shown the error.
        /// </summary>
        private void ConfirmForm()
        {
            if (!this.ValidateCurrentDocument())
	        {
                return;   
	        }
            // OnConfirmFunction is called only when it is a plain script function name; any other
            // value closes the window, as when there is none.
            if (Request.QueryString["OnConfirmFunction"] != null && Regex.IsMatch(Request.QueryString["OnConfirmFunction"], @"^[A-Za-z_$][\w$.]*\z"))
            {
                // The call goes to the page's parent window unless ParentWindowID in the query
                // string names another.
                string ParentID = this.Window.ParentID;
                if (Request.QueryString["ParentWindowID"] != null)
                {
                    ParentID = Request.QueryString["ParentWindowID"];
                }
                // For example, OnConfirmFunction=RefreshList runs "RefreshList();" in that window.
                Window.ExecuteJavascript(ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), this.Window.ID);
            }
            else
            {
                this.Window.Close();
            }
        }
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            // The result is ignored; this postback only refreshes the validator labels, the page
            // shown and the message.
            ValidateCurrentDocument();//Para pintar campos como erro na grelha de documento de origem
        }        

        /// <summary>
        /// Checks every line against the other lines and against the session header at the current
        /// working date, shows each failing line's validator label and returns false when any line
        /// fails.
        /// </summary>
        bool ValidateCurrentDocument()
        {
            bool Valid = true;
            bool messageOnBatchSerialNumbers = false;
            int nLine = 1;
            BF.BFDocument bfDocument = new BF.BFDocument(CompanyDatabase, generalConfiguration);
            DateTime WorkingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
            
            // valida cada linha
            foreach (cEditingDocumentDetail editingDocumentDetail in this.PreviewDocument.EditingDocumentDetails)
            {
                // Hidden first so only failures found in this pass stay marked.
                editingDocumentDetail.lblValidator.Visible = false;
                // valida linha em relação as outras linhas
                if (!this.bfDoc.IsValidEditingDocumentDetailForOtherEditingDocumentDetails(editingDocumentDetail, this.PreviewDocument.EditingDocumentDetails))
                {
                    Valid = false;
                    editingDocumentDetail.lblValidator.Visible = true;
                }
                // valida linha em relação ao documento
                if (!bfDocument.IsValidEditingDocumentDetailForDocument(CurrentSession.ApplicationInfo, this.DocumentHeader, editingDocumentDetail, WorkingDate))
                {
                    Valid = false;
                    editingDocumentDetail.lblValidator.Visible = true;
                }
                // obtem página a mostrar atualmente
                if (!Valid && !messageOnBatchSerialNumbers)
                {
                    this.CurrentPageNumber = nLine / LinesPerPage;
                    if (((decimal)(nLine / LinesPerPage)) != (decimal)nLine / (decimal)LinesPerPage)
                    {
                        this.CurrentPageNumber++;
                    }
                    this.ViewState["CurrentPageNumber"] = this.CurrentPageNumber;
                    messageOnBatchSerialNumbers = true;
                }
                nLine++;
            }

            if (!Valid)
            {
                // mostra mensagem
                DrawDocumentDetailsTable();
                // The grid is redrawn before the message so the failing page and validator labels
                // appear with it.
                this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
            }
            return Valid;
        }

        /// <summary>
        /// Starts from a 520-pixel window sized for 11 lines, removes the details height for 11
        /// lines and adds it back for the interface's visible lines plus 3, matching OnInit's
        /// LinesPerPage; a null interface gives 520.
        /// </summary>
        public static int GetDocumentPreviewWindowHeight(VisualInterface VisualInterface)
        {
            int WindowMaxHeight = 520;
            int LinesPerPage = 11;
            int WindowHeightWithoutDetails = WindowMaxHeight - DocumentIssue.GetDocumentDetailsHeightForLines(LinesPerPage);
            if (VisualInterface != null)
            {
                LinesPerPage = VisualInterface.DocumentIssueVisibleLines + 3;
            }
            return WindowHeightWithoutDetails + DocumentIssue.GetDocumentDetailsHeightForLines(LinesPerPage);
        }
    }
}
