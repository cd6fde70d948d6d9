/*
 * Lets the user choose the taxes and tax rates of one document line, then writes the choice back
 * to that line. OnInit reads SourceInfo from the query string and loads the line. In
 * DocumentSession mode the line comes from the session and can be edited. In Database mode it is
 * read from the database on the first request, kept in its own session slot for later postbacks,
 * and shown read-only. Page_Load rebuilds the table of tax rows on every request. The rate-list
 * handlers and ConfirmTaxes find those rows through listTaxWebControls and listTaxRow.
 * ConfirmTaxes replaces the line's tax list, and a script then tells the parent window to hide the
 * panel.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using System.Web.UI;

#endregion

namespace Web.MTransactions
{
    using Image = System.Web.UI.WebControls.Image;
    /// <summary>
    /// Summary description for DocumentIssueDocumentDetailTaxes.
    /// </summary>
    public class DocumentIssueDocumentDetailTaxes : WebUIBasePage
    {
        /// <summary>
        /// Session key for the line loaded in Database mode, so postbacks reuse the edits kept in
        /// the session instead of reading the database again.
        /// </summary>
        private const string SESSION_NAME_TAXES_DOCUMENT_DETAIL = "TaxesDocumentDetail";

        /// <summary>
        /// Taken from Session["Document"]. Its DocumentDate, EntityType and DocumentCurrencyID
        /// drive the rate lookups and the fixed-amount conversion.
        /// </summary>
        private DocumentHeader DocumentHeader;

        /// <summary>
        /// The line whose DocumentDetailTaxFees are drawn as rows and replaced on Confirm. If it is
        /// still null after loading, OnInit closes the panel and ends the response.
        /// </summary>
        private cEditingDocumentDetail EditingDocumentDetail;

        /// <summary>
        /// Read from Session["DocumentForeign"]. It is the target currency when a rate's fixed
        /// amount is converted, and its ID goes into the add-rate window URL.
        /// </summary>
        private Currency DocumentCurrency;

        private eEntityType EntityType;

        /// <summary>
        /// Resolved in OnInit from the configured local currency ID. It is the source currency for
        /// fixed-amount conversion.
        /// </summary>
        private Currency localCurrency;

        //Usado para saber de que sitio esta a ser chamado a página (dados da DocumentDetail da Base de Dados ou da sessão)
        private enum eSourceInfo : int
        {
            /// <summary>
            /// Value 0 is also the field default, so a request without SourceInfo in the query
            /// string runs in this editable mode.
            /// </summary>
            DocumentSession = 0,
            Database
        }

        /// <summary>
        /// Chooses where the line is loaded from, whether the dropdowns are enabled, and which
        /// buttons are shown.
        /// </summary>
        private eSourceInfo SourceInfo;

        #region cTaxWebControls
        /// <summary>
        /// Holds the controls of one drawn row. The handlers find the row by comparing a sender's
        /// or posted dropdown ID with these controls.
        /// </summary>
        private class cTaxWebControls
        {
            public DropDownList ddlTaxFee;
            public DropDownList ddlTaxFeeRates;
            public Image imgTaxFeeRateAdd;
        }
        #endregion

        /// <summary>
        /// Rebuilt by AddNewTaxRow on every request, in the same order as listTaxRow.
        /// </summary>
        private List<cTaxWebControls> listTaxWebControls = new List<cTaxWebControls>();

        #region cTaxRow
        /// <summary>
        /// Pairs a row's index with its dropdowns. ConfirmTaxes walks these pairs in order.
        /// </summary>
        private class cTaxRow
        {
            public int ID;
            public DropDownList ddlTaxFee;
            public DropDownList ddlTaxFeeRates;

            /// <summary>
            /// The ref parameters only hand over the control references, so the row shares the same
            /// controls that were added to the table.
            /// </summary>
            public cTaxRow(int ID, ref DropDownList ddlTaxFee, ref DropDownList ddlTaxFeeRates)
            {
                this.ID = ID;
                this.ddlTaxFee = ddlTaxFee;
                this.ddlTaxFeeRates = ddlTaxFeeRates;
            }
        }

        #endregion

        /// <summary>
        /// Its Count supplies the next row's UniqueID, so rows are numbered 0, 1, 2 and so on, in
        /// drawing order.
        /// </summary>
        private List<cTaxRow> listTaxRow = new List<cTaxRow>();

        protected HtmlForm form1;
        protected HtmlTable TABLETaxes;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucButton wucButtonClose;
        protected LinkButton lbRefreshTaxList;
        protected HiddenField hfPostContent;

        /// <summary>
        /// The handlers are attached and SourceInfo is set before LoadDocument runs, because
        /// SourceInfo decides the data source. For example, "?SourceInfo=1" selects Database. A
        /// value that Convert.ToByte cannot parse throws here.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonCancel.OnButtonClick += wucButton_OnCommand;
            wucButtonClose.OnButtonClick += wucButton_OnCommand;

            if (Request.QueryString["SourceInfo"] != null)
            {
                SourceInfo = (eSourceInfo)Convert.ToByte(Request.QueryString["SourceInfo"]);
            }

            base.OnInit(e);

            // Load the Custom CSS Theme
            AddCSS(CurrentSession.Style.DocumentIssue);

            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            LoadDocument();

            // Close(false) writes the hide script without asking for a recalculation, and
            // Response.End stops further processing of the page.
            if (EditingDocumentDetail == null)
            {
                Close(false);
                Response.End();
            }
        }

        /// <summary>
        /// In DocumentSession mode every request reads Session["DocumentDetail"]. In Database mode
        /// only the first request reads the database; postbacks read the copy kept under
        /// SESSION_NAME_TAXES_DOCUMENT_DETAIL.
        /// </summary>
        private void LoadDocument()
        {
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            //Se a forma de chamada à página é do tipo de funcionamento normal (para as linhas da factura sem dados na Base de Dados - apenas dados da sessão)
            if (SourceInfo == eSourceInfo.DocumentSession)
            {
                //Ir buscar o 1º elemento de DocumentDetailAdd, a linha de factura a que irão ser associados os Impostos (EditingDocumentDetail.DocumentDetailTaxFees)
                EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];
            }
            //Forma de chamada com dados na Base de Dados
            else
            {
                //Apenas carregar os dados da linha de factura para a sessão da primeira vez que entramos no ASPX, 
                //pois a outra condição será verdade sempre depois de recarregar a página para manter os dados 
                if (!IsPostBack)
                {
                    //Apenas na primeira ocasião será possível fazer a busca na DocumentDetail da Base de Dados
                    //Carregar os dados da linha de factura a partir da Base de Dados
                    new BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID(PageOperationID.Value, out EditingDocumentDetail);

                    //Armazenar a linha carregada da Base de Dados na sessão para manter os dados da linha carregada
                    Session[SESSION_NAME_TAXES_DOCUMENT_DETAIL] = EditingDocumentDetail;
                }
                //Processar as seguintes vezes em que entramos no ASPX para manter os dados inseridos e editados pelo utilizador
                else
                {
                    EditingDocumentDetail = (cEditingDocumentDetail)Session[SESSION_NAME_TAXES_DOCUMENT_DETAIL];
                }
            }

            // Requires Session["Document"] and Session["DocumentForeign"] to be present, because
            // both are dereferenced without a null check. The entity type is cast from the
            // header's stored byte.
            EntityType = (eEntityType)DocumentHeader.EntityType;

            cDocumentForeign DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
            DocumentCurrency = DocumentForeign.DocumentCurrency;
        }

        /// <summary>
        /// Buttons are set up only on the first load. DrawTaxes runs on every request, because the
        /// rows are created in code and must exist again for their posted values and events to
        /// bind.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Do not reset the data in Postbacks -> Important
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Confirm and Cancel appear only in editable session mode. Close is the only
                // button in read-only Database mode.
                wucButtonConfirm.Visible = SourceInfo == eSourceInfo.DocumentSession;
                wucButtonCancel.Visible = SourceInfo == eSourceInfo.DocumentSession;
                wucButtonClose.Visible = SourceInfo == eSourceInfo.Database;
            }

            DrawTaxes();

            // If this isn't a PostBack (First load) then throw the focus into the text box
            if (!IsPostBack)
            {
                // Focus goes to the first tax dropdown when any row exists, otherwise to whichever
                // button is visible.
                if (listTaxRow.Any())
                {
                    listTaxRow[0].ddlTaxFee.Focus();
                }
                else if (wucButtonConfirm.Visible)
                {
                    wucButtonConfirm.Linkbutton.Focus();
                }
                else if (wucButtonClose.Visible)
                {
                    wucButtonClose.Linkbutton.Focus();
                }
            }

            // Both branches register the same close script for the Escape key.
            if (SourceInfo == eSourceInfo.DocumentSession)
            {
                //Ação só existe se chamada a esta página vier do modo de funcionamento normal, e não da alteração de linhas de venda
                OverrideFormKeyEscape(Window.GetCloseScript());
            }
            else
            {
                OverrideFormKeyEscape(Window.GetCloseScript());
            }
        }

        /// <summary>
        /// Draws one row per existing tax, then three blank rows in session mode. For example, a
        /// line with 2 taxes gets rows 0 and 1 filled and rows 2 to 4 blank. The IDs stay the same
        /// across postbacks only while the line's tax count is unchanged between requests.
        /// </summary>
        private void DrawTaxes()
        {
            // The add-rate permission is checked only in session mode, so Database mode never
            // shows the add image.
            bool HasMenuOptions4TaxesFile = (SourceInfo == eSourceInfo.DocumentSession &&
                                             AreMenuOptionsAvailable("fileTaxes", eOptionCheck.CanRead, eOptionCheck.CanInsert));

            foreach (cEditingDocumentDetailTax editingDocumentDetailTaxFee in EditingDocumentDetail.DocumentDetailTaxFees)
            {
                AddNewTaxRow(listTaxRow.Count, editingDocumentDetailTaxFee, HasMenuOptions4TaxesFile);
            }

            //Só existem 3 linhas devido a não haver espaço suficiente para colocar mais opções de IVA, no futuro isto terá de ser redefinido
            if (SourceInfo == eSourceInfo.DocumentSession)
            {
                for (byte i = 0; i < 3; i++)
                {
                    AddNewTaxRow(listTaxRow.Count, null, HasMenuOptions4TaxesFile);
                }
            }
        }

        /// <summary>
        /// Returns the query value as an invariant-culture number, or "0" when it is missing or
        /// does not parse. This keeps the injected script argument numeric. For example, "12.5"
        /// gives "12.5" and "abc" gives "0".
        /// </summary>
        private string GetQueryNumber(string key)
        {
            double value;
            return double.TryParse(Request.QueryString[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value.ToString(CultureInfo.InvariantCulture) : "0";
        }

        /// <summary>
        /// Builds one table row: the tax dropdown, the rate dropdown and the optional add-rate
        /// image. It registers the row in both lists. UniqueID becomes the suffix of each control
        /// ID.
        /// </summary>
        private void AddNewTaxRow(int UniqueID, cEditingDocumentDetailTax editingDocumentDetailTaxFee, bool CanInsertTaxRates)
        {
            TaxFee taxFee = null;

            if (editingDocumentDetailTaxFee != null)
            {
                // taxFee stays null for a blank row or when the line's TaxFeeID no longer matches
                // a stored tax.
                IQueryable<TaxFee> qTFees = CompanyDatabase.TaxFees.Where(tf => tf.ID == editingDocumentDetailTaxFee.TaxFeeID);

                if (qTFees.Any())
                {
                    taxFee = qTFees.First();
                }
            }

            HtmlTableRow htmlRow = new HtmlTableRow();

            DropDownList ddlTaxFee = new DropDownList();
            ddlTaxFee.ID = "ddlTaxFee" + UniqueID.ToString();
            ddlTaxFee.CssClass = "cFormDropDown cDocumentIssueTaxesTaxFeeDropdownList";
            ddlTaxFee.AutoPostBack = true;
            ddlTaxFee.SelectedIndexChanged += ddlTaxFee_SelectedIndexChanged;
            ddlTaxFee.Enabled = SourceInfo == eSourceInfo.DocumentSession;
            // The empty item with value "0" means "no tax". ConfirmTaxes skips rows left on it.
            ddlTaxFee.Items.Add(new ListItem("", "0"));
            
            // Only IVA and IRS taxes are offered, ordered by ApplyOrder and then by ID.
            foreach (TaxFee currentTaxFee in CompanyDatabase.TaxFees.Where(tf => tf.Type == (byte)eTaxFeeType.IVA || tf.Type == (byte)eTaxFeeType.IRS).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
            {
                // An inactive tax is listed only when it is the row's current tax, and its name is
                // prefixed with "*". An existing line can therefore keep showing a tax that is no
                // longer active.
                if (currentTaxFee.IsActive || (taxFee != null && currentTaxFee.ID == taxFee.ID))
                {
                    ddlTaxFee.Items.Add(new ListItem((currentTaxFee.IsActive ? "" : "*") + currentTaxFee.Designation, currentTaxFee.ID.ToString()));
                }
            }

            if (taxFee != null)
                Global.SetSafeDropdownValue(ref ddlTaxFee, taxFee.ID);

            HtmlTableCell htmlCellTaxFee = new HtmlTableCell();
            htmlCellTaxFee.Controls.Add(ddlTaxFee);
            htmlRow.Cells.Add(htmlCellTaxFee);

            DropDownList ddlTaxFeeRates = new DropDownList();
            ddlTaxFeeRates.ID = string.Format("ddlTaxFeeRates{0}", UniqueID);
            ddlTaxFeeRates.CssClass = "cFormDropDown cDocumentIssueTaxesTaxFeeRatesDropdownList";
            ddlTaxFeeRates.Enabled = SourceInfo == eSourceInfo.DocumentSession;

            // Rates are filled only when the row's tax was found. The line's stored percentage,
            // fixed amount, SAFT fields and EDI code type are passed along. Blank rows start with
            // an empty rate list until ddlTaxFee_SelectedIndexChanged fills it.
            if (taxFee != null)
            {
                new BFTax(CompanyDatabase, generalConfiguration).FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRates, taxFee, DocumentHeader.DocumentDate, EntityType, localCurrency, DocumentCurrency, null, editingDocumentDetailTaxFee.Percentage, editingDocumentDetailTaxFee.FixedAmount, editingDocumentDetailTaxFee.SAFTDesignationID, editingDocumentDetailTaxFee.SAFTLocation, editingDocumentDetailTaxFee.TaxFeeRateEDICodeType);
            }

            HtmlTableCell htmlCellTaxFeeRates = new HtmlTableCell();
            htmlCellTaxFeeRates.Controls.Add(ddlTaxFeeRates);

            // The image is always created, so cTaxWebControls always holds one that the change
            // handler can toggle. It is added to the page only when CanInsertTaxRates is true.
            Image imgTaxFeeRateAdd = new Image();

            if (CanInsertTaxRates)
            {
                imgTaxFeeRateAdd.ID = string.Format("imgTaxFeeRateAdd{0}", UniqueID);
                imgTaxFeeRateAdd.CssClass = "cImageWithLink";
                imgTaxFeeRateAdd.ImageUrl = string.Format("{0}addnew.png", CurrentSession.Style.ImagesPath);
                imgTaxFeeRateAdd.ImageAlign = ImageAlign.AbsMiddle;
                // Hidden on blank rows until a tax is chosen.
                imgTaxFeeRateAdd.Visible = taxFee != null;
                // The script receives the refresh link's client ID, the rate dropdown's server ID,
                // the add-rate page URL with the tax and currency IDs, and the mouse position from
                // the query string. The server ID is what lbRefreshTaxList_Command later matches
                // against. Returning false cancels the click's default action.
                imgTaxFeeRateAdd.Attributes["onclick"] = string.Format("event.cancelBubble = true; ShowAddTaxFeeRateWindow('{0}', '{1}', '{2}TaxFeeRateAdd.aspx?TaxFeeID={3}&CurrencyID={4}', {5}, {6}); return(false);", lbRefreshTaxList.ClientID, ddlTaxFeeRates.ID, CurrentSession.Path.HTTP.MFiles, taxFee != null ? taxFee.ID : 0, DocumentCurrency.ID, GetQueryNumber("MouseX"), GetQueryNumber("MouseY"));

                htmlCellTaxFeeRates.Controls.Add(new LiteralControl("&nbsp;"));
                htmlCellTaxFeeRates.Controls.Add(imgTaxFeeRateAdd);
            }

            htmlRow.Cells.Add(htmlCellTaxFeeRates);

            listTaxWebControls.Add(new cTaxWebControls
            {
                ddlTaxFee = ddlTaxFee,
                ddlTaxFeeRates = ddlTaxFeeRates,
                imgTaxFeeRateAdd = imgTaxFeeRateAdd
            });

            listTaxRow.Add(new cTaxRow(UniqueID, ref ddlTaxFee, ref ddlTaxFeeRates));

            TABLETaxes.Rows.Add(htmlRow);
        }

        /// <summary>
        /// Refills the rate list of the row whose tax dropdown changed. It shows the add image only
        /// when a real tax is selected and the permission allows it.
        /// </summary>
        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Matches rows by server ID, which is unique per row because of the UniqueID suffix.
            IEnumerable<cTaxWebControls> qDropdowns = listTaxWebControls.Where(ctrl => ctrl.ddlTaxFee.ID == ((DropDownList)sender).ID);

            if (qDropdowns.Any())
            {
                cTaxWebControls taxWebControls = qDropdowns.First();

                // Cleared first, so choosing the empty "0" item leaves the row with no rates and a
                // hidden image.
                taxWebControls.ddlTaxFeeRates.Items.Clear();

                IQueryable<TaxFee> qTFee = CompanyDatabase.TaxFees.Where(tf => tf.ID == Convert.ToInt32(((DropDownList)sender).SelectedValue));

                if (qTFee.Any())
                {
                    // No selected rate and no stored values are passed, so a newly chosen tax does
                    // not carry over the previous tax's rate.
                    new BFTax(CompanyDatabase, generalConfiguration).FillTaxFeeRatesForTaxFee(ref taxWebControls.ddlTaxFeeRates, qTFee.First(), DocumentHeader.DocumentDate, EntityType, localCurrency, DocumentCurrency, null, null, null, null, null);

                    bool HasMenuOptions4TaxesFile = SourceInfo == eSourceInfo.DocumentSession && AreMenuOptionsAvailable("fileTaxes", eOptionCheck.CanRead, eOptionCheck.CanInsert);

                    // The image only appears on the page when AddNewTaxRow added it. That used the
                    // same permission check, so showing it here stays consistent.
                    if (HasMenuOptions4TaxesFile)
                    {
                        taxWebControls.imgTaxFeeRateAdd.Visible = true;
                        taxWebControls.imgTaxFeeRateAdd.Attributes["onclick"] = string.Format("event.cancelBubble = true; ShowAddTaxFeeRateWindow('{0}', '{1}', '{2}TaxFeeRateAdd.aspx?TaxFeeID={3}&CurrencyID={4}', {5}, {6}); return(false);", lbRefreshTaxList.ClientID, taxWebControls.ddlTaxFeeRates.ID, CurrentSession.Path.HTTP.MFiles, qTFee.First().ID, DocumentCurrency.ID, GetQueryNumber("MouseX"), GetQueryNumber("MouseY"));
                    }
                    else
                    {
                        taxWebControls.imgTaxFeeRateAdd.Visible = false;
                    }
                }
                else
                {
                    taxWebControls.imgTaxFeeRateAdd.Visible = false;
                }
            }
        }

        /// <summary>
        /// hfPostContent must hold "rateDropdownID=rateID". For example, "ddlTaxFeeRates2=57"
        /// refills row 2 with rate 57 selected. Any value that does not split into exactly two
        /// parts is ignored. First() throws when no row or tax matches, and Convert.ToInt32 throws
        /// on a non-numeric rate ID.
        /// </summary>
        protected void lbRefreshTaxList_Command(object sender, CommandEventArgs e)
        {
            if (!string.IsNullOrEmpty(hfPostContent.Value))
            {
                string[] parameters = hfPostContent.Value.Split('=');

                if (parameters.Length == 2)
                {
                    BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);

                    cTaxWebControls taxWebControls = listTaxWebControls.Where(twc => twc.ddlTaxFeeRates.ID == parameters[0]).First();

                    TaxFee taxFee = CompanyDatabase.TaxFees.Where(tf => tf.ID == Convert.ToInt32(taxWebControls.ddlTaxFee.SelectedValue)).First();

                    bfTax.FillTaxFeeRatesForTaxFee(ref taxWebControls.ddlTaxFeeRates, taxFee, DocumentHeader.DocumentDate, EntityType, localCurrency, DocumentCurrency, Convert.ToInt32(parameters[1]), null, null, null, null);

                    // Every other row using the same tax is refilled too, so a newly added rate
                    // appears in its list. Each row keeps its current selection when that value is
                    // a positive ID.
                    foreach (cTaxWebControls currentTaxWebControls in listTaxWebControls.Where(twc => twc.ddlTaxFeeRates.ID != parameters[0] && twc.ddlTaxFee.SelectedValue == taxWebControls.ddlTaxFee.SelectedValue))
                    {
                        int? SelectedValue = null;

                        if ((currentTaxWebControls.ddlTaxFeeRates.SelectedIndex >= 0) && (Convert.ToInt32(currentTaxWebControls.ddlTaxFeeRates.SelectedValue) > 0))
                            SelectedValue = Convert.ToInt32(currentTaxWebControls.ddlTaxFeeRates.SelectedValue);

                        bfTax.FillTaxFeeRatesForTaxFee(ref currentTaxWebControls.ddlTaxFeeRates, taxFee, DocumentHeader.DocumentDate, EntityType, localCurrency, DocumentCurrency, SelectedValue, null, null, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Confirm saves and asks the parent to recalculate. Close and Cancel hide the panel
        /// without saving or recalculating.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    //Metodo para escrever na sessão e retornar sem exibir a alerta no documento.
                    ConfirmTaxes();
                    Close(true);
                    break;
                case "Close":
                case "Cancel":
                    Close(false);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the line's tax list from the rows in drawing order. Rows set to "0", or whose
        /// tax no longer exists, are dropped. Two rows choosing the same tax become two entries.
        /// </summary>
        private void ConfirmTaxes()
        {
            BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);

            EditingDocumentDetail.DocumentDetailTaxFees.Clear();

            foreach (cTaxRow taxRow in listTaxRow)
            {
                if (taxRow.ddlTaxFee.SelectedValue != "0")
                {
                    IQueryable<TaxFee> qTFee = CompanyDatabase.TaxFees.Where(tf => tf.ID == Convert.ToInt32(taxRow.ddlTaxFee.SelectedValue));

                    if (qTFee.Any())
                    {
                        TaxFee taxFee = qTFee.First();

                        // Tax-level fields are copied from the stored tax. The rate-level fields
                        // are filled below from the selected rate value.
                        cEditingDocumentDetailTax editingDocumentDetailTaxFee = new cEditingDocumentDetailTax
                        {
                            TaxFeeID = taxFee.ID,
                            ApplyOrder = taxFee.ApplyOrder,
                            Type = (eTaxFeeType)taxFee.Type,
                            IncludePreviousTaxesFees = taxFee.IncludePreviousTaxesFees,
                            TaxablePercentageOfPrice = taxFee.TaxablePercentageOfPrice
                        };

                        // Loads the taxes that apply on top of this tax for the new entry.
                        bfTax.LoadTaxesOnTax(ref editingDocumentDetailTaxFee.TaxesOnTax, taxFee.ID, null);

                        // HasUnboundedTaxFeeRate decides whether the selected value is an ordinary
                        // rate ID, looked up in TaxFeeRates, or a value that the BFTax Get helpers
                        // read from directly.
                        if (!bfTax.HasUnboundedTaxFeeRate(taxRow.ddlTaxFeeRates.SelectedValue))
                        {
                            // An empty rate selection leaves the entry with tax-level data only.
                            if (!string.IsNullOrEmpty(taxRow.ddlTaxFeeRates.SelectedValue))
                            {
                                IQueryable<TaxFeeRate> qTFRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == Convert.ToInt32(taxRow.ddlTaxFeeRates.SelectedValue));

                                if (qTFRates.Any())
                                {
                                    TaxFeeRate taxFeeRate = qTFRates.First();

                                    editingDocumentDetailTaxFee.Percentage = taxFeeRate.Percentage;
                                    editingDocumentDetailTaxFee.SAFTDesignationID = taxFeeRate.SAFTDesignationID;
                                    editingDocumentDetailTaxFee.SAFTLocation = taxFeeRate.SAFTLocation;
                                    editingDocumentDetailTaxFee.CalculationType = (eTaxFeeRateCalculationType)taxFeeRate.CalculationType;
                                    editingDocumentDetailTaxFee.Designation = taxFeeRate.Designation;
                                    editingDocumentDetailTaxFee.UnitDesignation = taxFeeRate.UnitDesignation;
                                    editingDocumentDetailTaxFee.TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)taxFeeRate.EDICodeType;

                                    // When the document currency differs from the local one, the
                                    // rate's fixed amount is converted from local to document
                                    // currency. Supplier documents use purchase pricing and all
                                    // other entity types use sale pricing, both with article
                                    // rounding.
                                    if (DocumentHeader.DocumentCurrencyID != generalConfiguration.LocalCurrencyID)
                                    {
                                        if (DocumentHeader.EntityType == (byte)eEntityType.Supplier)
                                        {
                                            editingDocumentDetailTaxFee.FixedAmount = bfCalculation.ConvertCurrency(localCurrency, taxFeeRate.FixedAmount, DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                                        }
                                        else
                                        {
                                            editingDocumentDetailTaxFee.FixedAmount = bfCalculation.ConvertCurrency(localCurrency, taxFeeRate.FixedAmount, DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                                        }
                                    }
                                    else
                                    {
                                        editingDocumentDetailTaxFee.FixedAmount = taxFeeRate.FixedAmount;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For an unbound value, IVA taxes take a percentage and the other tax
                            // types take a fixed amount. Both read their SAFT designation and
                            // location from the same value.
                            if (taxFee.Type == (byte)eTaxFeeType.IVA)
                            {
                                editingDocumentDetailTaxFee.Percentage = bfTax.GetUnboundTaxFeeRatePercentage(taxRow.ddlTaxFeeRates.SelectedValue);
                            }
                            else
                            {
                                editingDocumentDetailTaxFee.FixedAmount = bfTax.GetUnboundTaxFeeRateAmount(taxRow.ddlTaxFeeRates.SelectedValue);
                            }

                            editingDocumentDetailTaxFee.SAFTDesignationID = bfTax.GetUnboundTaxFeeRateSAFTDesignationID(taxRow.ddlTaxFeeRates.SelectedValue);
                            editingDocumentDetailTaxFee.SAFTLocation = bfTax.GetUnboundTaxFeeRateSAFTLocation(taxRow.ddlTaxFeeRates.SelectedValue);
                        }

                        EditingDocumentDetail.DocumentDetailTaxFees.Add(editingDocumentDetailTaxFee);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a script that calls parent.HideTaxes with true or false, telling the parent
        /// whether to recalculate. It does not end the response itself.
        /// </summary>
        private void Close(bool RecalculateValues)
        {
            Response.Write(string.Format("<script>parent.HideTaxes({0});</script>", RecalculateValues ? "true" : "false"));
        }
    }
}
