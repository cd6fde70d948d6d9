/*
 * Lets the user review sale document lines gathered in session, pick lines and quantities, see
 * signed subtotals, and from there open the association search, the credit note, invoice or
 * transport document issue windows, or a PDF summary report. OnInit builds the business object and
 * calls LoadContent, which either adopts the header and detail lists held in session or resets the
 * session to fresh lists. Page_Load sets up buttons, the store list and grid columns on the first
 * request only. It then recomputes totals and button states and wires client scripts on every
 * request. A checkbox change or a quantity edit posts back through a hidden field and a hidden
 * link button, whose handlers update the session-held detail and redraw the grid.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;
using DorneTia;
using System.Web.UI.WebControls.Expressions;
using System.IO;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using Web.ReportTools;
using Web.BusinessFunctions;
using static Web.WebUIBaseDefinitions;
using static Web.Global;
using Label = System.Web.UI.WebControls.Label;

namespace Web.SYVIRIO
{
    public partial class DocumentSelection : WebUIBasePage
    {
        #region Constants

        /// <summary>
        /// Session keys shared by the page's handlers: the document headers, their line details,
        /// and two one-shot message texts that Page_Load shows once and then removes.
        /// </summary>
        public const string SESSION_NAME_MWI_DOCUMENTS = "MWIDocuments";
        public const string SESSION_NAME_MWI_DETAILS = "MWIDocumentDetails";
        public const string SESSION_NAME_MWI_WARNING_MESSAGE = "MWIWarningMessage";
        public const string SESSION_NAME_MWI_INFORMATION_MESSAGE = "MWIInformationMessage";

        #endregion

        #region Private Vars

        /// <summary>
        /// Report helper used by PrintSummary and runRpt to load layouts, fill labels, export and
        /// open the report window.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Built in OnInit, before LoadContent and Page_Load run; supplies the user's stores and
        /// the local currency's decimal settings used in all amount formatting.
        /// </summary>
        private Web.BusinessFunctions.BFMWI BFMWI;
        /// <summary>
        /// LoadContent either swaps this list for the one held in session or stores this empty list
        /// in session, so edits made through the field reach the session entry.
        /// </summary>
        private List<BusinessFunctions.BFMWI.cDocumentHeader> Documents = new List<BusinessFunctions.BFMWI.cDocumentHeader>();
        /// <summary>
        /// Same session handling as Documents. Each detail carries its own checkbox, quantity
        /// textbox and validator, which the grid cells reuse on every request.
        /// </summary>
        private BusinessFunctions.BFMWI.cDocumentDetails Details = new BusinessFunctions.BFMWI.cDocumentDetails();
        /// <summary>
        /// True only when the query string has fromCurrentAccountPrint=1. In that mode Page_Load
        /// hides the editing buttons, the store area and the subtotal row, and makes the Quantity
        /// and Select columns read-only.
        /// </summary>
        private bool fromCurrentAccountPrint;

        #endregion

        #region Read-Only Properties

        public override string PageOptionID
        {
            get { return "mwiDocumentSelection"; }
        }

        /// <summary>
        /// Data source named in InitList. It re-reads the session first without forcing a reset, so
        /// the grid always binds to the details currently kept in session.
        /// </summary>
        public List<BusinessFunctions.BFMWI.cDocumentDetail> GetDetails
        {
            get
            {
                LoadContent();
                return Details.Get();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Button handlers are attached before base.OnInit. The session lists are loaded here,
        /// before Page_Load and the postback events that read them. On a first GET the lists are
        /// reset unless the query string says otherwise: forceLoad=1 always resets, and any other
        /// forceLoad value keeps the session content even on the first request. For example,
        /// opening the page with forceLoad=0 shows the lines selected in an earlier visit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucAssociateDocuments.OnButtonClick += wucButton_OnCommand;
            wucCheckAll.OnButtonClick += wucButton_OnCommand;
            wucUncheckAll.OnButtonClick += wucButton_OnCommand;
            wucPrintSummary.OnButtonClick += wucButton_OnCommand;
            wucIssueCreditNote.OnButtonClick += wucButton_OnCommand;
            wucIssueInvoice.OnButtonClick += wucButton_OnCommand;
            wucIssueTransportDoc.OnButtonClick += wucButton_OnCommand;
            wucButtonClear.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            //
            // Objects Initialization
            //
            BFMWI = new BusinessFunctions.BFMWI(Database, CompanyDatabase, CurrentSession.ApplicationInfo, generalConfiguration);
            //
            // Query Strings
            //
            fromCurrentAccountPrint = (Request.QueryString["fromCurrentAccountPrint"] == "1");
            //
            // Session Content Load
            //
            bool forceLoad = !IsPostBack;
            if (Request.QueryString["forceLoad"] != null)
            {
                forceLoad = (Request.QueryString["forceLoad"] == "1");
            }
            LoadContent(forceLoad);
        }

        /// <summary>
        /// For each list, an existing session entry wins unless ForceLoad is set. Otherwise the
        /// page's current instance is written to session. After Clear that instance is the
        /// just-emptied list, and on a fresh page it is a new empty one.
        /// </summary>
        private void LoadContent(bool ForceLoad = false)
        {
            if (Session[SESSION_NAME_MWI_DETAILS] != null && !ForceLoad)
            {
                Details = (BusinessFunctions.BFMWI.cDocumentDetails)Session[SESSION_NAME_MWI_DETAILS];
            }
            else
            {
                Session[SESSION_NAME_MWI_DETAILS] = Details;
            }
            if (Session[SESSION_NAME_MWI_DOCUMENTS] != null && !ForceLoad)
            {
                Documents = (List<BusinessFunctions.BFMWI.cDocumentHeader>)Session[SESSION_NAME_MWI_DOCUMENTS];
            }
            else

            {
                Session[SESSION_NAME_MWI_DOCUMENTS] = Documents;
            }
        }

        /// <summary>
        /// Messages are cleared on every request so each one is shown only for the request that
        /// raised it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack == true)
            {
                //
                // Inicializar controles
                //
                txtDocumentsSubTotal.Text = "";
                txtSelectedDocumentsSubTotal.Text = "";

                wucAssociateDocuments.InitButton("AssociateDocuments", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucCheckAll.InitButton("CheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucPrintSummary.InitButton("PrintSummary", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucIssueCreditNote.InitButton("IssueCreditNote", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucIssueInvoice.InitButton("IssueInvoice", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucIssueTransportDoc.InitButton("IssueTransportDoc", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonClear.InitButton("Clear", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExit.InitButton("Exit", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExit.OnClick = Window.GetCloseScript();

                // Read-only mode keeps only Print Summary, Exit and the grid.
                if (fromCurrentAccountPrint == true)
                {
                    wucAssociateDocuments.Visible = false;
                    wucCheckAll.Visible = false;
                    wucUncheckAll.Visible = false;
                    wucIssueCreditNote.Visible = false;
                    wucIssueInvoice.Visible = false;
                    wucIssueTransportDoc.Visible = false;
                    wucButtonClear.Visible = false;
                    DIVStore.Visible = false;
                    TRSubTotal.Visible = false;
                }
                //
                // Store List
                //
                var AvailableStores = BFMWI.GetAvailableStores(CurrentSession.UserAccount.ID);

                // Each store appears as "code - designation" with the code as its value. With no
                // stores the dropdown is disabled.
                foreach (var Store in AvailableStores)
                {
                    ddlStoreFilter.Items.Add(new ListItem(Store.Code + " - " + Store.Designation, Store.Code.ToString()));
                }
                ddlStoreFilter.Enabled = (ddlStoreFilter.Items.Count > 0);
                //
                // Configurar a Lista
                //
                wucFileList1.AddField(new cListField() { DataField = "UniqueID", Visible = false, FieldType = typeof(long) });
                wucFileList1.AddField("TransactionID", Resource.GetString("DocumentSelectionSearchTransactionID"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", false, typeof(long));
                wucFileList1.AddField("StoreCode", Resource.GetString("DocumentSelectionSearchStore"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("OriginalDocument", Resource.GetString("DocumentSelectionSearchOriginalDocument"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField(new cListField("LineNumber", "", true));
                wucFileList1.AddField("ArticleCode", Resource.GetString("DocumentSelectionArticleCode"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("ArticleDescription", Resource.GetString("DocumentSelectionArticleDescription"), true, new Unit(250, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("QuantityToUse", Resource.GetString("DocumentSelectionQuantityToSell"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(decimal?));
                // The Quantity column is unbound and asks for a cell-draw event, so CellDataBound
                // can place the detail's own textbox and validator in the cell instead of a bound
                // value.
                var colQuantity = wucFileList1.AddField("Quantity", Resource.GetString("DocumentSelectionQuantity"), false, new Unit(90, UnitType.Pixel), HorizontalAlign.Left, "", "", !fromCurrentAccountPrint, typeof(string));
                colQuantity.ClickEvent = false;
                colQuantity.CellDrawEvent = true;
                colQuantity.Bounded = false;

                wucFileList1.AddField("RegularSalesUnitPrice", Resource.GetString("DocumentSelectionRegularSalesUnitPrice"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(decimal?));
                wucFileList1.AddField("SaleDiscountAmount", Resource.GetString("DocumentSelectionSaleDiscountAmount"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(decimal?));
                wucFileList1.AddField("ActualSalesUnitPrice", Resource.GetString("DocumentSelectionUnitaryPrice"), true, Unit.Empty, HorizontalAlign.Right, "", "", false, typeof(decimal?));
                wucFileList1.AddField("ExtendedAmount", Resource.GetString("DocumentSelectionTotalPrice"), true, Unit.Empty, HorizontalAlign.Right, "", "", false, typeof(decimal?));
                wucFileList1.AddField("SelectedTotal", Resource.GetString("DocumentSelectionTotalPrice"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(decimal?));

                // The Select column works the same way as Quantity, holding the detail's own
                // checkbox.
                var ColSelect = wucFileList1.AddField("Select", Resource.GetString("DocumentSelectionSearchSelect"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", !fromCurrentAccountPrint, typeof(string));
                ColSelect.ClickEvent = false;
                ColSelect.CellDrawEvent = true;
                ColSelect.Bounded = false;

                wucFileList1.AddField("CalypsoDocumentID", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(int?));
                wucFileList1.AddField("IsCredit", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(bool));
                wucFileList1.AddField("SaleID", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(long));
                // ASP.NET runs a generated subclass of this code-behind class, so BaseType gives
                // this class's full name. The grid needs it to find the GetDetails property.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.ForceFocusOnFilter = false;
               
                wucFileList1.OverrideEnterKey = false;

                // Binds to the GetDetails property, sorts by transaction and line, and keys rows
                // by UniqueID. CellDataBound matches that key back to a detail.
                wucFileList1.InitList("GetDetails", "TransactionID,LineNumber", "UniqueID", false, false, false, null, 10, new Unit(100, UnitType.Percentage));

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
            }

            // Runs on postbacks too. Totals and button states must follow the latest checkbox and
            // quantity changes, and the client handlers must be rendered again on every response.
            EnableOrDisable();
            SetGridEvents();

            //
            // Message
            //
            if (Session[SESSION_NAME_MWI_WARNING_MESSAGE] != null)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Session[SESSION_NAME_MWI_WARNING_MESSAGE].ToString());
                Session.Remove(SESSION_NAME_MWI_WARNING_MESSAGE);
            }
            else if (Session[SESSION_NAME_MWI_INFORMATION_MESSAGE] != null)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Information, Resource.GetString("MessageTitleAttention"), Session[SESSION_NAME_MWI_INFORMATION_MESSAGE].ToString());
                Session.Remove(SESSION_NAME_MWI_INFORMATION_MESSAGE);
            }
            //
            // KeyUp
            //
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Sums every loaded line into the documents subtotal, subtracting credit documents and
        /// adding the rest. It also sums the checked lines into the selected subtotal and sets
        /// which issue buttons are enabled. Example: an invoice line of 100 and a credit line of 30
        /// give 70, shown as "70.00+" with two document decimals. A credit line of 150 instead
        /// gives -50, shown as "50.00-".
        /// </summary>
        private void EnableOrDisable()
        {
            bool EnableExtractCredits = true;
            bool EnableIssueCredits = true;
            bool EnableIssueDocuments = true;
            bool EnableIssueTransportDoc = true;

            decimal DocumentsSubTotal = 0;
            decimal SelectedDocumentsSubTotal = 0;

            //
            // Subtotal dos Documentos Carregados
            //
            foreach (var Detail in Details.Get())
            {
                if (Detail.Document.IsCredit == true)
                {
                    DocumentsSubTotal -= Detail.ExtendedAmount;
                }
                else
                {
                    DocumentsSubTotal += Detail.ExtendedAmount;
                }
            }
            // The issue buttons are evaluated only when the store filter's value is not "0".
            // Otherwise all three are disabled, though Print Summary keeps its enabled state.
            if (this.ddlStoreFilter.SelectedValue != "0")
            {
                //
                // Subtotal dos Selecionados
                //
                foreach (var Detail in Details.Get().Where(s => s.cbSelected.Checked == true))
                {
                    // A checked line whose quantity converts to zero is unchecked here and left
                    // out of the selected subtotal and the limit checks.
                    if (ConvertToDecimal(Detail.txtQuantity.Text) == 0)
                    {
                        Detail.cbSelected.Checked = false;
                        continue;
                    }
                    if (Detail.IsCredit == true)
                    {
                        SelectedDocumentsSubTotal -= Detail.SelectedTotal;
                    }
                    else
                    {
                        SelectedDocumentsSubTotal += Detail.SelectedTotal;
                    }
                    //
                    // Verificar se é possivel Emitir Notas de Credito
                    //

                    if (Detail.Quantity > Detail.MaxQuantityCanCredit)
                    {
                        EnableExtractCredits = false;
                    }

                    //
                    // Verificar se é possivel Emitir Faturas e Recibos
                    //
                    if (Detail.Quantity > Detail.MaxQuantityCanInvoice)
                    {
                        EnableIssueCredits = false;
                    }
                }
                // With nothing checked, every issue button and Print Summary are disabled. This
                // check runs after the loop, so lines the loop just unchecked for a zero quantity
                // count as unchecked.
                if (Details.Get().Where(s => s.cbSelected.Checked).Any() == false)
                {
                    EnableExtractCredits = false;
                    EnableIssueCredits = false;
                    EnableIssueTransportDoc = false;
                    EnableIssueDocuments = false;

                }
                wucIssueCreditNote.State = EnableExtractCredits ? wucButton.eState.Enable : wucButton.eState.Disable;
                wucIssueInvoice.State = EnableIssueCredits ? wucButton.eState.Enable : wucButton.eState.Disable;
                wucIssueTransportDoc.State = EnableIssueTransportDoc ? wucButton.eState.Enable : wucButton.eState.Disable;
            }
            else
            {
                wucIssueCreditNote.State = wucButton.eState.Disable;
                wucIssueInvoice.State = wucButton.eState.Disable;
                wucIssueTransportDoc.State = wucButton.eState.Disable;
            }

            // Subtotals are shown as an absolute value with the sign as a suffix, formatted with
            // the currency's document decimals.
            txtDocumentsSubTotal.Text = Math.Abs(DocumentsSubTotal).ToString(GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals)) + (DocumentsSubTotal < 0 ? "-" : "+");
            txtSelectedDocumentsSubTotal.Text = Math.Abs(SelectedDocumentsSubTotal).ToString(GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals)) + (SelectedDocumentsSubTotal < 0 ? "-" : "+");
            wucPrintSummary.State = EnableIssueDocuments ? wucButton.eState.Enable : wucButton.eState.Disable;
            // Buttons validate only while enabled, so a disabled button never triggers page
            // validation.
            wucIssueCreditNote.CausesValidation = wucIssueCreditNote.State == wucButton.eState.Enable;
            wucIssueInvoice.CausesValidation = wucIssueInvoice.State == wucButton.eState.Enable;
            wucIssueTransportDoc.CausesValidation = wucIssueTransportDoc.State == wucButton.eState.Enable;
            wucPrintSummary.CausesValidation = wucPrintSummary.State == wucButton.eState.Enable;
            wucIssueCreditNote.Type = 1;
            wucIssueInvoice.Type = 1;
            wucIssueTransportDoc.Type = 1;
            wucPrintSummary.Type = 1;

            // Also disables the inner link button when the state is Disable. This method never
            // re-enables it.
            if (wucIssueCreditNote.State == wucButton.eState.Disable)
                wucIssueCreditNote.Linkbutton.Enabled = false;
            if (wucIssueInvoice.State == wucButton.eState.Disable)
                wucIssueInvoice.Linkbutton.Enabled = false;
            if (wucIssueTransportDoc.State == wucButton.eState.Disable)
                wucIssueTransportDoc.Linkbutton.Enabled = false;
        }

        /// <summary>
        /// A visible quantity validator marks a line whose typed quantity failed to parse in
        /// lbChangeQuantityText_Click. One such line, on any page of the grid, blocks paging and
        /// every command that checks this.
        /// </summary>
        private bool ValidateQuantities()
        {
            foreach (var Detail in Details.Get())
            {
                if (Detail.cvQuantity.Visible == true)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The checkbox script writes "UniqueID|1" or "UniqueID|0" into a hidden field and posts
        /// back through lbChangeSelectMark. The quantity script writes "UniqueID|typed text" on
        /// blur and posts back through lbChangeQuantityText. Grid events are attached again on
        /// every request because the grid control is rebuilt each time.
        /// </summary>
        private void SetGridEvents()
        {
            foreach (var detail in Details.Get())
            {
                detail.cbSelected.Attributes.Add("onchange", string.Format("document.getElementById('{0}').value='{1}|'+(document.getElementById('{2}').checked?'1':'0');{3};return(false);", this.hfSaleToSelectID.ClientID, detail.UniqueID, detail.cbSelected.ID, this.Page.ClientScript.GetPostBackEventReference(this.lbChangeSelectMark, "")));

                detail.txtQuantity.Attributes.Add("onblur", string.Format("document.getElementById('{0}').value='{1}|'+(document.getElementById('{2}').value);{3};", this.hfSaleIDAndQuantityValue.ClientID, detail.UniqueID, detail.txtQuantity.ID, this.Page.ClientScript.GetPostBackEventReference(this.lbChangeQuantityText, "")));
            }
            wucFileList1.OnCellDataBound += CellDataBound;
            wucFileList1.OnRowDataBound += RowDataBound;
            wucFileList1.OnPageChange += OnPageChange;
        }

        /// <summary>
        /// Rewrites the numeric cells with configured decimals: quantities use the quantity
        /// setting, and prices and amounts use the article decimals. Rows are left as bound when no
        /// local currency is loaded. Convert.ToDecimal turns a null field into 0, so empty nullable
        /// values show as zero.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (BFMWI.LocalCurrency != null)
            {
                bool Credit = Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsCredit"));
                decimal QuantityToUse = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "QuantityToUse"));
                e.Row.Cells[eColumn.QuantityToUse].Text = QuantityToUse.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));

                decimal RegularSalesUnitPrice = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "RegularSalesUnitPrice"));
                e.Row.Cells[eColumn.RegularSalesUnitPrice].Text = RegularSalesUnitPrice.ToString(GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals));

                decimal SaleDiscountAmount = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "SaleDiscountAmount"));
                e.Row.Cells[eColumn.SaleDiscountAmount].Text = SaleDiscountAmount.ToString(GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals));

                decimal ActualSalesUnitPrice = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "ActualSalesUnitPrice"));
                e.Row.Cells[eColumn.ActualSalesUnitPrice].Text = ActualSalesUnitPrice.ToString(GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals));

                decimal ExtendedAmount = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "ExtendedAmount"));
                e.Row.Cells[eColumn.ExtendedAmount].Text = ExtendedAmount.ToString(GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals));

                decimal SelectedTotal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "SelectedTotal"));
                // The selected total gets the same sign suffix as the subtotals, "-" for a credit
                // line and "+" otherwise.
                e.Row.Cells[eColumn.SelectedTotal].Text = SelectedTotal.ToString(GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals)) + (Credit == true ? "-" : "+");

            }
        }

        /// <summary>
        /// Hands the grid the result of ValidateQuantities, which also shows the warning when a
        /// line is flagged.
        /// </summary>
        private bool OnPageChange()
        {
            return ValidateQuantities(); ;
        }

        /// <summary>
        /// Reads the "UniqueID|flag" value left by the checkbox script. For example, "1234|1"
        /// checks the line with UniqueID 1234. The quantity is then filled or zeroed, totals and
        /// buttons are recomputed, and the grid is redrawn.
        /// </summary>
        protected void lbChangeSelectMark_Click(object sender, EventArgs e)
        {
            string[] arrParams = this.hfSaleToSelectID.Value.Split('|');
            var detail = Details.Get().Where(t => t.UniqueID == Convert.ToInt64(arrParams[0])).SingleOrDefault();

            detail.cbSelected.Checked = arrParams[1] == "1";

            ProcessCheckChange(detail);
            EnableOrDisable();

            //---refresh Grid---
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Acts only when the quantity text parses as a decimal; unparsable text is left as typed.
        /// Checking a line at zero fills its quantity. If nothing is set to use yet, the fill is
        /// the full original quantity. Otherwise it is the remaining quantity, e.g. original 5 and
        /// used 2 give 3. Unchecking always writes a formatted zero.
        /// </summary>
        private void ProcessCheckChange(BusinessFunctions.BFMWI.cDocumentDetail detail)
        {
            decimal valueText;
            if (decimal.TryParse(detail.txtQuantity.Text, out valueText))
            {
                if (detail.cbSelected.Checked)
                {
                    if (valueText == 0)
                    {
                        if (detail.QuantityToUse == 0)
                            detail.txtQuantity.Text = detail.OriginalQuantity.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                        else
                            detail.txtQuantity.Text = ((detail.OriginalQuantity - detail.QuantityUsed)).ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                    }
                }
                else
                    detail.txtQuantity.Text = ((0).ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false)));
            }
        }

        /// <summary>
        /// Reads the "UniqueID|text" value left by the blur script. A parsable value is clamped to
        /// the range from 0 to the line's original quantity, reformatted, and checks the line only
        /// when nonzero. With original 5, typing 7 stores 5 and checks the line, and typing -1
        /// stores 0 and unchecks it. Unparsable text stays in the box, shows the validator and
        /// unchecks the line. An unknown id changes nothing but still recomputes totals and
        /// redraws.
        /// </summary>
        protected void lbChangeQuantityText_Click(object sender, EventArgs e)
        {
            string[] arrParams = this.hfSaleIDAndQuantityValue.Value.Split('|');
            var detail = Details.Get().Where(t => t.UniqueID == Convert.ToInt64(arrParams[0])).SingleOrDefault();

            if (detail != null)
            {
                detail.txtQuantity.Text = (arrParams[1]);

                detail.cvQuantity.Visible = false;

                decimal valueText;
                if (decimal.TryParse(arrParams[1], out valueText))
                {
                    if (valueText < 0)
                        valueText = 0;
                    else if (valueText > detail.OriginalQuantity)
                        valueText = detail.OriginalQuantity;

                    detail.txtQuantity.Text = valueText.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                    detail.cbSelected.Checked = valueText == 0 ? false : true;
                }
                else
                {
                    detail.cvQuantity.Visible = true;
                    detail.cbSelected.Checked = false;
                }


            }
            EnableOrDisable();
            //---refresh Grid---
            wucFileList1.UpdateFileList(false);
        }



        /// <summary>
        /// Finds the detail for the row key and inserts that detail's own controls into the unbound
        /// cells. Checkbox and textbox state therefore lives in the session detail rather than in
        /// the grid.
        /// </summary>
        private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
        {
            BusinessFunctions.BFMWI.cDocumentDetail detail = Details.Get().Where(s => s.UniqueID.ToString() == rowID).Single();

            if (detail != null)
            {
                switch (columnID)
                {
                    // The "RGTR" case replaces the cell content with a label of the document type,
                    // with the document number as its tooltip when one is set.
                    case "RGTR":

                        cell.Controls.Clear();
                        Label labelRGTR = new Label();
                        labelRGTR.Text = detail.RGTR;
                        if (!String.IsNullOrEmpty(detail.CalypsoDocumentID))
                            labelRGTR.ToolTip = detail.CalypsoDocumentID;

                        cell.Controls.Add(labelRGTR);

                        break;

                    case "Select":
                        cell.Controls.Add(detail.cbSelected);
                        break;

                    case "Quantity":
                        cell.Controls.Add(detail.txtQuantity);
                        cell.Controls.Add(detail.cvQuantity);

                        break;
                }               
            }
        }

        /// <summary>
        /// Exit closes the window. The grid is refreshed after any command and true is always
        /// returned.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case wucFileList.eCommandType.ExtraButton:
                    break;
            }

            wucFileList1.UpdateFileList(false);
            return true;
        }

        /// <summary>
        /// Every button command ends with a grid refresh, including commands stopped by a failed
        /// quantity check.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "AssociateDocuments":

                    if (!ValidateQuantities())
                        break;  

                    // The association search receives copies of the headers, made with the copy
                    // constructor, under their own session key, together with the selected store
                    // code.
                    var docsToSendSearch = new List<BusinessFunctions.BFMWI.cDocumentHeader>();
                    foreach (var doc in Documents)
                    {
                        docsToSendSearch.Add(new BusinessFunctions.BFMWI.cDocumentHeader(doc));
                    }
                    Session["MWIDocumentsFromSearchResult"] = docsToSendSearch;
                    Window.Open("DocumentSelectionSearch", Resource.GetFormatedString("DocumentSelectionAssociateDocumentsTitle", ddlStoreFilter.SelectedItem.Text), "SYVIRIO/DocumentSelectionSearch.aspx?storeCode=" + ddlStoreFilter.SelectedValue, 920, 440, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "CheckAll":
                    CheckAll(true);
                    EnableOrDisable();
                    break;

                case "UncheckAll":
                    CheckAll(false);
                    EnableOrDisable();
                    break;

                case "PrintSummary":

                    if (!ValidateQuantities())
                        break;

                    PrintSummary();
                    break;

                case "IssueCreditNote":

                    if (!ValidateQuantities())
                        break;

                    // The three issue windows open the same page with the store code and the
                    // document type, as the byte value of the issue type enum.
                    Window.Open("DocumentIssue", Resource.GetFormatedString("MWIDocumentIssueCreditNoteTitle", ddlStoreFilter.SelectedItem.Text), string.Format("SYVIRIO/DocumentIssue.aspx?storeCode={0}&docType={1}", ddlStoreFilter.SelectedValue, (byte)eMWIDocumentIssueType.Credit), 500, 330, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "IssueInvoice":

                    if (!ValidateQuantities())
                        break;

                    Window.Open("DocumentIssue", Resource.GetFormatedString("MWIDocumentIssueInvoiceTitle", ddlStoreFilter.SelectedItem.Text), string.Format("SYVIRIO/DocumentIssue.aspx?storeCode={0}&docType={1}", ddlStoreFilter.SelectedValue, (byte)eMWIDocumentIssueType.Invoice), 500, 330, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "IssueTransportDoc":

                    if (!ValidateQuantities())
                        break;

                    Window.Open("DocumentIssue", Resource.GetFormatedString("MWIDocumentIssueTransportDocTitle", ddlStoreFilter.SelectedItem.Text), string.Format("SYVIRIO/DocumentIssue.aspx?storeCode={0}&docType={1}", ddlStoreFilter.SelectedValue, (byte)eMWIDocumentIssueType.Transport), 500, 330, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                // Empties both lists, then forces LoadContent to write the emptied instances to
                // session before totals are recomputed.
                case "Clear":
                    Documents.Clear();
                    Details.Clear();
                    LoadContent(true);
                    EnableOrDisable();
                    break;
            }

            wucFileList1.UpdateFileList(false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Logs the action, then sets each line's checkbox and runs ProcessCheckChange. Checking
        /// fills every zero quantity, and unchecking sets every quantity to zero.
        /// </summary>
        private void CheckAll(bool check)
        {
            LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                string.Format("DocumentSelection - CheckAll: {0}", check));

            foreach (var Detail in Details.Get())
            {
                Detail.cbSelected.Checked = check;
                ProcessCheckChange(Detail);
            }
        }

        /// <summary>
        /// Cell positions used by RowDataBound to reach the formatted columns in a grid row. They
        /// must stay in step with the column order built in Page_Load.
        /// </summary>
        private class eColumn
        {
            public const int QuantityToUse = 8;
            public const int Quantity = 9;
            public const int RegularSalesUnitPrice = 10;
            public const int SaleDiscountAmount = 11;
            public const int ActualSalesUnitPrice = 12;
            public const int ExtendedAmount = 13;
            public const int SelectedTotal = 14;
        }

        /// <summary>
        /// Builds the report, exports it as a PDF for screen display and opens it in a new window.
        /// An exception from building, or an error returned by the export, is logged as fatal and
        /// reported to the user. A null report, when no lines qualify, skips the export and error
        /// message because runRpt has already shown a message. The report is disposed on every
        /// path.
        /// </summary>
        private void PrintSummary()
        {
            Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI,
                "DocumentSelection - PrintSummary");

            ActiveReport Report = null;
            string ReportName = "DocumentDetailsSummary";

            Exception GeneratingError = null;
            try
            {
                Report = runRpt(ReportName);
            }
            catch (Exception e)
            {
                GeneratingError = e;
            }
            if (Report != null && GeneratingError == null)
            {
                GeneratingError = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, eReportSendTo.Screen, ReportTools.eDocumentFormat.Pdf, CurrentSession.TerminalConfiguration.DefaultZoomReports, Report, ReportName, CurrentSession.TerminalConfiguration.Code);
                if (GeneratingError == null)
                {
                    ReportMethod.OpenReportWindow(this, "ViewReport" + ReportName, Resource.GetString("MWIDocumentSelectionPrintSummaryReportTitle"), ReportMethod.FullHTTPExportFilename, false,
                        false);
                }
            }
            if (GeneratingError != null)
            {

                this.LogTools.Add(Web.LogTools.eType.FatalError, GeneratingError.Message, Global.GetFormatedException(GeneratingError, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"));
            }
            if (Report != null)
            {
                Report.Dispose();
                Report = null;
            }
            ReportMethod = null;
        }

        /// <summary>
        /// Loads the layout, binds the checked lines with a nonzero quantity sorted by store,
        /// transaction and line, and fills the header, format and search-range labels before
        /// running the report. It returns null when no line qualifies.
        /// </summary>
        private ActiveReport runRpt(string ReportName)
        {
            ActiveReport Report = new ActiveReport();


            var companyStores = CompanyDatabase.Stores;
            // Maps store code to designation for the report rows. A duplicate code makes
            // Dictionary.Add throw, and that exception reaches the catch in PrintSummary.
            var cacheStores = new Dictionary<string, string>();

            foreach (var store in companyStores)
                cacheStores.Add(store.Code, store.Designation);


            // The query is lazy, so the designation lookup runs during Any and ToList. A line
            // whose store code is not in the map throws KeyNotFoundException there, inside
            // PrintSummary's try.
            var details = Details.Get().
                //Filter Lines
                Where(d => d.cbSelected.Checked && d.Quantity != 0).
                OrderBy(d => d.StoreCode).ThenBy(d => d.TransactionID).ThenBy(d => d.LineNumber).
                Select(d => new
                {
                    StoreCode = d.StoreCode,
                    StoreDesignation = cacheStores[d.StoreCode],

                    TransactionDate = d.BeginDateTime,

                    DocumentTypeCode = d.RGTR,
                    DocumentNumber = d.CalypsoDocumentID,

                    OriginalDocumentNumber = d.OriginalDocument,

                    ArticleCode = d.ArticleCode,
                    ArticleDescription = d.ArticleDescription,
                    TaxPercentage = d.TaxPercentage,

                    Quantity = d.Quantity,
                    QuantityToUse = d.QuantityToUse,

                    RegularSalesUnitPrice = d.RegularSalesUnitPrice,
                    SalesUnitDiscountValue = d.SaleDiscountAmount,
                    ActualSalesUnitPrice = d.ActualSalesUnitPrice,
                    ExtendedAmount = d.ExtendedAmount,
                    DiscountItemPercentage = d.DiscountPercentage,

                    SelectedTotal = d.SelectedTotal
                }
                );

            if (details.Any() == false)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentSelectionPrintSummaryNoDetails"));
                return null;
            }

            ReportMethod.LoadLayout(Report, PathTools.GetFullReportName(PathTools.eContentType.ReportsMWI,
                CurrentSession.Company.Number, ReportName, PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsMWI, CurrentSession.Company.Number, ReportName)));
            Report.Document.Printer.PrinterName = "";


            Report.DataSource = details.ToList();


            Report.Restart();
            ResourceTools.SetResource(Resource, Report);
            ReportMethod.SetReportLabelContent(Report, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(Report, "lblDateTime", DateTime.Now.ToString());

            // Passes the format strings for quantities, prices, values and percentages to the
            // layout through hidden labels.
            ReportMethod.SetReportLabelContent(Report, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(Report, "lblPriceFormat", Global.GetValueStringFormat(BFMWI.LocalCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(Report, "lblValueFormat", Global.GetValueStringFormat(BFMWI.LocalCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(Report, "lblPercentageFormat", Global.GetPercentageStringFormat());

            //List of Search Params

            var searchFrom = Documents.
                OrderBy(d => d.BeginDateTime).
                Select(d => d.BeginDateTime).FirstOrDefault();

            var searchTo = Documents.
                OrderByDescending(d => d.BeginDateTime).
                Select(d => d.BeginDateTime).FirstOrDefault();

            ReportMethod.ClearDynamicQuery();
            if (searchFrom.HasValue)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("DocumentSelectionSearchFromDate") + " " + searchFrom.Value.Date.ToShortDateString());
                // The end date is added only when it differs from the start. The comparison uses
                // full date-times, so two times on the same day print that date twice.
                if (searchTo.HasValue && searchFrom != searchTo)
                    ReportMethod.AddDynamicQuery(Resource.GetString("DocumentSelectionSearchToDate") + " " + searchTo.Value.Date.ToShortDateString());
            }
            ReportMethod.ApplyDynamicQuery(Report);

            Report.Run();
            return Report;
        }

        #endregion
    }
}
