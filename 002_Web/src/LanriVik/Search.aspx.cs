using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Transactions;

using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class Search : WebUIBasePage
    {
        /// <summary>
        /// Session key under which ProcessSearch stores the result list just before opening
        /// SearchResults.aspx; it is public and static, so other code can reach the same entry.
        /// </summary>
        public static string SESSION_NAME_SEARCH_RESULT = "UtilsSearchResult";
        /// <summary>
        /// Session key for the formatted title of that same search; it is written together with the
        /// result list, and only when there are results.
        /// </summary>
        public static string SESSION_NAME_SEARCH_RESULT_TITLE = "UtilsSearchResultTitle";

        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Identifier this page hands to WebUIBasePage through the PageOptionID override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "utilsSearch"; }
        }

        #region "Eventos de página"

        protected override void OnInit(EventArgs e)
        {
            // The confirm button's command is routed to wucButton_OnCommand; OnInit runs on every
            // request, postbacks included, so the handler is attached before any click is
            // processed.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            // Registers the progress box script under the "Confirm" name; the same command name is
            // formatted into the startup script that wucButton_OnCommand registers.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, including postbacks, so a message from an earlier round
            // trip is not shown again.
            wucMessagePanel1.ClearMessage();

            // Buttons, search type list, progress image and start date are set up only on the
            // first request; on postbacks the controls keep their items and values through view
            // state.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel gets the client-side window close script as its OnClick, the same script
                // the Escape key is bound to at the end of Page_Load.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // apresentação do tipo de pesquisa (só os tipos de pesquisa disponíveis)
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                    this.ddlSearchType.Items.Add(new ListItem(Resource.GetString("SearchTypeSerialNumber"), ((byte)eSearchType.SerialNumber).ToString()));
                // The order of the Add calls sets the default search type: with the serial numbers
                // and batches license the first item, and so the selected one, is SerialNumber;
                // without it the list starts at Text.
                this.ddlSearchType.Items.Add(new ListItem(Resource.GetString("SearchTypeText"), ((byte)eSearchType.Text).ToString()));
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                    this.ddlSearchType.Items.Add(new ListItem(Resource.GetString("SearchTypeBatch"), ((byte)eSearchType.Batch).ToString()));
                // The custom content search is offered only when at least one custom content is
                // active.
                if (CompanyDatabase.CustomContents.Where(cc => cc.IsActive).Any())
                    this.ddlSearchType.Items.Add(new ListItem(Resource.GetString("SearchTypeCustomContent"), ((byte)eSearchType.CustomContent).ToString()));

                // conforme a opção pesquisa, os campos de pesquisa aparecem ou não
                this.SetFieldsVisibility();

                // The progress image sits inside UpdateProgress1 and is looked up by ID; if it is
                // missing nothing is set, otherwise its source comes from the session style's
                // images path.
                System.Web.UI.HtmlControls.HtmlImage imgAjaxProgress = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imgAjaxProgress != null) { imgAjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath); }

                // Runs after SetFieldsVisibility, so the dropdowns already hold their items when
                // the focus and the start date are set.
                this.BindForm();
            }

            // neste caso temos que bloquear o esc aqui para que a janela de pesquisa resultados tenha acesso
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Called on the first load and on every search type change; it clears and refills the
        /// transaction and entity dropdowns, so any earlier choice in them is lost each time.
        /// </summary>
        private void SetFieldsVisibility()
        {
            // The list values are the byte values of eSearchType written at load time, so
            // converting the selected value back gives the enum.
            eSearchType ENUMsearchType = (eSearchType)Convert.ToByte(this.ddlSearchType.SelectedValue);

            // serial number
            this.TRSerialNumber.Visible = (ENUMsearchType == eSearchType.SerialNumber);

            // text
            this.TRText.Visible = (ENUMsearchType == eSearchType.Text);

            // batch
            this.TRBatch.Visible = (ENUMsearchType == eSearchType.Batch);

            // custom content
            this.TRCustomContentField.Visible = (ENUMsearchType == eSearchType.CustomContent);
            // Custom content uses two rows, one to choose the field and one for the value editor;
            // both are shown or hidden together.
            this.TRCustomContentValue.Visible = (ENUMsearchType == eSearchType.CustomContent);

            // tipo de transação

            this.ddlTransactionType.Items.Clear();
            // Standard is always the first item; Order is added only for text and custom content
            // searches, and stock transfer only when both stock licenses are present.
            this.ddlTransactionType.Items.Add(new ListItem(Resource.GetString("TransactionTypeStandard"), ((byte)eTransactionType.Standard).ToString()));
            if (ENUMsearchType == eSearchType.Text || ENUMsearchType == eSearchType.CustomContent)
            {
                // Either order license suffices here, whereas the stock transfer check below needs
                // both of its options.
                if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders,
                                                                                            cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders))
                    this.ddlTransactionType.Items.Add(new ListItem(Resource.GetString("TransactionTypeOrder"), ((byte)eTransactionType.Order).ToString()));
            }
            // existências / inventário / armazéns
            if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory,
                                                                                        cApplicationInfo.eLicenseOptionType.StockControlWarehouses))
                this.ddlTransactionType.Items.Add(new ListItem(Resource.GetString("TransactionTypeStockTransfer"), ((byte)eTransactionType.StockTransfer).ToString()));
            // Custom content searches get no catch-all item and start at value 0, so they always
            // filter on one transaction type; other searches get an item with value 99 and start
            // on it, which GetSearchDocuments reads as no transaction filter.
            if (ENUMsearchType != eSearchType.CustomContent)
            {
                this.ddlTransactionType.Items.Add(new ListItem(Resource.GetString("TransactionTypeAll"), "99"));
                Global.SetSafeDropdownValue(ref ddlTransactionType, 99);
            }
            else
            {
                Global.SetSafeDropdownValue(ref ddlTransactionType, 0);
            }

            // tipo de entidade

            this.ddlEntityType.Items.Clear();
            // Customer and Other are always offered; Supplier only with the suppliers license.
            this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
            this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));
            // Same rule as for transactions: only non custom content searches get the catch-all
            // item, value 4, selected by default; custom content selects value 0 instead.
            if (ENUMsearchType != eSearchType.CustomContent)
            {
                this.ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeAll"), "4"));
                Global.SetSafeDropdownValue(ref ddlEntityType, 4);
            }
            else
            {
                Global.SetSafeDropdownValue(ref ddlEntityType, 0);
            }

            if (ENUMsearchType == eSearchType.CustomContent)
            {
                // Runs only after both dropdowns are refilled, because SetCustomContentFields
                // reads their selected values to choose which fields to list.
                this.SetCustomContentFields();
            }
        }

        /// <summary>
        /// The start date defaults to 1 January of the year of the working date from
        /// Global.GetCurrentWorkingDateTime, written in the current culture's short date format;
        /// First() needs at least one general configuration row.
        /// </summary>
        private void BindForm()
        {
            // iniciar campo FROM DATE com o primeiro dia do ano
            this.txtFromDate.Text = new DateTime(Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company).Year, 1, 1).ToShortDateString();

            // posicionar o cursor logo no tipo de pesquisa
            this.ddlSearchType.Focus();
        }

        /// <summary>
        /// Lists the custom contents that belong to the chosen entity and transaction type, then
        /// refreshes the value editor for the first of them.
        /// </summary>
        private void SetCustomContentFields()
        {
            eTransactionType ENUMtransactionType = (eTransactionType)Convert.ToByte(this.ddlTransactionType.SelectedValue);
            eEntityType ENUMentityType = (eEntityType)Convert.ToByte(this.ddlEntityType.SelectedValue);

            // podem ser escolhidos todos os campos (ou de documentos ou de entidades) 
            // ou apenas os campos que fazem match o tipo e a entidade da pesquisa
            IQueryable<CustomContent> qryCustomContent = null;
            // Customer and Other map to the customer sets and every other entity value to the
            // supplier sets; Order picks the order set and every other transaction type the
            // document set, e.g. Supplier with Standard gives SupplierDocuments.
            if (ENUMentityType == eEntityType.Customer || ENUMentityType == eEntityType.Other)
            {
                if (ENUMtransactionType == eTransactionType.Order)
                {
                    qryCustomContent = CompanyDatabase.CustomContents.Where(cc => cc.UsedIn == (byte)eCustomContentUsedIn.CustomerOrders);
                }
                else
                {
                    qryCustomContent = CompanyDatabase.CustomContents.Where(cc => cc.UsedIn == (byte)eCustomContentUsedIn.CustomerDocuments);
                }
            }
            else
            {
                if (ENUMtransactionType == eTransactionType.Order)
                {
                    qryCustomContent = CompanyDatabase.CustomContents.Where(cc => cc.UsedIn == (byte)eCustomContentUsedIn.SupplierOrders);
                }
                else
                {
                    qryCustomContent = CompanyDatabase.CustomContents.Where(cc => cc.UsedIn == (byte)eCustomContentUsedIn.SupplierDocuments);
                }
            }

            if (qryCustomContent != null)
            {
                this.ddlCustomContentField.Items.Clear();
                // Items follow SortOrder, and each item's value is the ID as text, which the value
                // handler and ProcessSearch convert back with Convert.ToInt32.
                foreach (CustomContent customContent in qryCustomContent.OrderBy(cc => cc.SortOrder))
                {
                    this.ddlCustomContentField.Items.Add(new ListItem(customContent.Designation, customContent.ID.ToString()));
                }
            }
            // With no matching fields a single placeholder with an empty value is added; that
            // empty value is what the value handler and IsValidForm treat as no field chosen.
            if (this.ddlCustomContentField.Items.Count == 0)
            {
                this.ddlCustomContentField.Items.Add(new ListItem(Resource.GetString("|SearchCustomContentNoFields"), ""));
            }
            this.ddlCustomContentField.SelectedIndex = 0;

            // Setting SelectedIndex in code raises no SelectedIndexChanged event, so the handler
            // is called directly to keep the value editor in step with the new first item; it does
            // not use its null arguments.
            this.ddlCustomContentField_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Every change of search type resets the transaction and entity choices, since
        /// SetFieldsVisibility clears and refills both lists.
        /// </summary>
        protected void ddlSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // conforme a opção pesquisa, os campos de pesquisa aparecem ou não
            this.SetFieldsVisibility();
        }

        /// <summary>
        /// A transaction type change only matters for custom content, where it changes which fields
        /// are eligible.
        /// </summary>
        protected void ddlTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // conforme a opção pesquisa, os campos de pesquisa aparecem ou não
            if (Convert.ToByte(this.ddlSearchType.SelectedValue) == (byte)eSearchType.CustomContent)
                SetCustomContentFields();
        }

        /// <summary>
        /// Same as for the transaction type: the entity decides between the customer and supplier
        /// custom content sets.
        /// </summary>
        protected void ddlEntityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // conforme a opção pesquisa, os campos de pesquisa aparecem ou não
            if (Convert.ToByte(this.ddlSearchType.SelectedValue) == (byte)eSearchType.CustomContent)
                SetCustomContentFields();
        }
        /// <summary>
        /// Shows the one editor that matches the field's value type and points the shared
        /// validators at it; with the empty placeholder value it clears and disables all the
        /// editors instead.
        /// </summary>
        protected void ddlCustomContentField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // painel de valor do "campo"
            if (ddlCustomContentField.SelectedValue != "")
            {
                // Single requires exactly one custom content with that ID and throws otherwise.
                CustomContent customContent = CompanyDatabase.CustomContents.Where(cc => cc.ID == Convert.ToInt32(ddlCustomContentField.SelectedValue)).Single();

                this.lblCustomContentValue.Text = customContent.Designation;
                // só aceita loads de moeda local neste utilitário
                byte byteDocumentDecimals = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).DocumentDecimals;
                // Each case hides the editors of the other types, so only one value control is
                // visible after a type change.
                switch ((eCustomContentValueType)customContent.ValueType)
                {
                    case eCustomContentValueType.Text:
                        this.txtCustomContentDecimal.Visible = false;
                        this.txtCustomContentDate.Visible = false;
                        this.wucCalendarCustomContentDate.Visible = false;
                        this.cbCustomContentBoolean.Visible = false;
                        // rfvCustomContent is one validator shared by the text, decimal and date
                        // editors, so each case must retarget ControlToValidate before showing it.
                        this.rfvCustomContent.ControlToValidate = this.txtCustomContentText.ID;
                        this.rfvCustomContent.Visible = true;
                        this.cvCustomContent.Visible = false;
                        this.revCustomContent.Visible = false;
                        this.txtCustomContentText.Visible = true;
                        this.txtCustomContentText.Enabled = true;
                        break;

                    case eCustomContentValueType.Decimal:
                        this.txtCustomContentText.Visible = false;
                        this.txtCustomContentDate.Visible = false;
                        this.wucCalendarCustomContentDate.Visible = false;
                        this.cbCustomContentBoolean.Visible = false;
                        this.rfvCustomContent.ControlToValidate = this.txtCustomContentDecimal.ID;
                        this.rfvCustomContent.Visible = true;
                        this.cvCustomContent.Visible = false;
                        this.revCustomContent.Visible = true;
                        revCustomContent.ControlToValidate = this.txtCustomContentDecimal.ID;
                        // The pattern is built from the current thread and the local currency's
                        // DocumentDecimals, so the decimal places accepted follow that currency.
                        revCustomContent.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, byteDocumentDecimals, true);
                        this.txtCustomContentDecimal.Visible = true;
                        this.txtCustomContentDecimal.Enabled = true;
                        break;

                    // Date is the only case that shows the calendar control next to its text box;
                    // every other case hides it.
                    case eCustomContentValueType.Date:
                        this.txtCustomContentText.Visible = false;
                        this.txtCustomContentDecimal.Visible = false;
                        this.cbCustomContentBoolean.Visible = false;
                        this.rfvCustomContent.ControlToValidate = this.txtCustomContentDate.ID;
                        this.rfvCustomContent.Visible = true;
                        // The compare validator only checks that the text parses as a date
                        // (DataTypeCheck); there is no second value to compare against.
                        this.cvCustomContent.Visible = true;
                        this.cvCustomContent.ControlToValidate = this.txtCustomContentDate.ID;
                        this.cvCustomContent.Type = ValidationDataType.Date;
                        this.cvCustomContent.Operator = ValidationCompareOperator.DataTypeCheck;
                        this.revCustomContent.Visible = false;
                        this.txtCustomContentDate.Visible = true;
                        this.wucCalendarCustomContentDate.Visible = true;
                        this.txtCustomContentDate.Enabled = true;
                        break;

                    // Boolean shows only the checkbox; none of the three validators applies to it.
                    case eCustomContentValueType.Boolean:
                        this.txtCustomContentText.Visible = false;
                        this.txtCustomContentDecimal.Visible = false;
                        this.txtCustomContentDate.Visible = false;
                        this.wucCalendarCustomContentDate.Visible = false;
                        this.rfvCustomContent.Visible = false;  // neste caso não é preciso pois só escolhe entre true e false
                        this.cvCustomContent.Visible = false;
                        this.revCustomContent.Visible = false;
                        this.cbCustomContentBoolean.Visible = true;
                        this.cbCustomContentBoolean.Enabled = true;
                        break;
                }
            }
            else 
            {
                // Old values are cleared so that an entry made for a previous field is not carried
                // into the next search; the calendar is hidden while the other editors are only
                // disabled.
                this.txtCustomContentText.Text = "";
                this.txtCustomContentDecimal.Text = "";
                this.txtCustomContentDate.Text = "";
                this.cbCustomContentBoolean.Checked = false;
                this.txtCustomContentText.Enabled = false;
                this.txtCustomContentDecimal.Enabled = false;
                this.txtCustomContentDate.Enabled = false;
                this.wucCalendarCustomContentDate.Visible = false;
                this.cbCustomContentBoolean.Enabled = false;
            }
        }

        // campo do custom content não estão preenchidos - inválido neste caso
        private bool IsValidForm()
        {
            // apenas aqui é que se pode definir que o formulário é inválido
            if (Convert.ToByte(this.ddlSearchType.SelectedValue) == (byte)eSearchType.CustomContent && this.ddlCustomContentField.SelectedValue == "")
                return false;

            // Every other combination of search type and field passes this check.
            return true;
        }

        /// <summary>
        /// Handles the command raised by the confirm button wired in OnInit; only "Confirm" does
        /// anything, and only when IsValidForm passes.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (this.IsValidForm())
                {
                    // Registered as a startup script, so the progress box opens when the response
                    // reaches the browser, with the command name formatted into the script.
                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    this.PageRequest = Page.Request;
                    // ProcessSearch is handed to Global.CallMethodInANewThread; it reads the
                    // control values itself and reports progress and the outcome through
                    // ProgressBox.
                    Global.CallMethodInANewThread(new ThreadStart(this.ProcessSearch));
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads the filters from the controls, runs the chosen search, and ends the progress box
        /// either with a script that opens the results window or with a no-match warning.
        /// </summary>
        private void ProcessSearch()
        {
            // Convert.ToDateTime parses with the current culture, the culture whose short date
            // format BindForm used to fill this box.
            DateTime dtFromDate = Convert.ToDateTime(txtFromDate.Text);
            eTransactionType transactionType = (eTransactionType)Convert.ToByte(ddlTransactionType.SelectedValue);
            eEntityType entityType = (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue);

            eSearchType searchType = (eSearchType)Convert.ToByte(ddlSearchType.SelectedValue);

            List<cSearchResult> lstSearchResult = null;
            string strSearchResultTitle = "";
            switch (searchType)
            {
                case eSearchType.Text:
                    lstSearchResult = this.SearchText(dtFromDate, transactionType, entityType, this.txtText.Text);
                    strSearchResultTitle = Resource.GetFormatedString("UtilsSearchResultsText", this.txtText.Text);
                    break;

                case eSearchType.SerialNumber:
                    // Serial numbers and batches are upper-cased here and compared with stored
                    // values that the queries also upper-case, so case is ignored; the text search
                    // passes the text as typed.
                    lstSearchResult = this.SearchSerialNumber(dtFromDate, transactionType, entityType, this.txtSerialNumber.Text.ToUpper());
                    strSearchResultTitle = Resource.GetFormatedString("UtilsSearchResultsSerialNumber", this.txtSerialNumber.Text.ToUpper());
                    break;

                case eSearchType.Batch:
                    lstSearchResult = this.SearchBatch(dtFromDate, transactionType, entityType, this.txtBatch.Text.ToUpper());
                    strSearchResultTitle = Resource.GetFormatedString("UtilsSearchResultsBatch", this.txtBatch.Text.ToUpper());
                    break;

                case eSearchType.CustomContent:
                    // IsValidForm has already rejected the empty placeholder, so the selected
                    // value converts to an ID; Single throws unless exactly one custom content has
                    // it.
                    CustomContent customContent = CompanyDatabase.CustomContents.Where(cc => cc.ID == Convert.ToInt32(this.ddlCustomContentField.SelectedValue)).Single();
                    string textValue = this.txtCustomContentText.Text;
                    decimal decimalValue;
                    // A failed TryParse leaves 0 for the decimal and DateTime.MinValue for the
                    // date, so unused editors do not stop the search; SearchCustomContent uses
                    // only the value that matches the field's type.
                    decimal.TryParse(this.txtCustomContentDecimal.Text, out decimalValue);
                    DateTime dateValue;
                    DateTime.TryParse(this.txtCustomContentDate.Text, out dateValue);
                    // strValue only feeds the results title; the search itself uses the parsed
                    // values passed below.
                    string strValue = "";
                    switch ((eCustomContentValueType)customContent.ValueType)
                    {
                        case eCustomContentValueType.Text:
                            strValue = this.txtCustomContentText.Text;
                            break;
                        case eCustomContentValueType.Decimal:
                            strValue = this.txtCustomContentDecimal.Text;
                            break;
                        case  eCustomContentValueType.Date:
                            strValue = this.txtCustomContentDate.Text;
                            break;
                        case eCustomContentValueType.Boolean:
                            strValue = (this.cbCustomContentBoolean.Checked ? "" : "");
                            break;
                    }
                    // All four values are passed, and SearchCustomContent chooses the one matching
                    // the value type.
                    lstSearchResult = this.SearchCustomContent(dtFromDate, transactionType, entityType,
                                                               customContent.ID, (eCustomContentValueType)customContent.ValueType,
                                                               textValue, decimalValue, dateValue, this.cbCustomContentBoolean.Checked);
                    // The title combines the chosen field's display text with strValue.
                    strSearchResultTitle = Resource.GetFormatedString("UtilsSearchResultsCustomContent", this.ddlCustomContentField.SelectedItem.Text, strValue);
                    break;
            }

            // The list stays null only for a search type outside the switch; null and empty both
            // end with the warning.
            if (lstSearchResult != null && lstSearchResult.Any())
            {
                // resultados da pesquisa vão ser mostrados em outra janela
                // como não vai ser preenchida nehuma variável, tem que existir sempre um espaçamento após a função JS
                this.Session[Search.SESSION_NAME_SEARCH_RESULT] = lstSearchResult;
                this.Session[Search.SESSION_NAME_SEARCH_RESULT_TITLE] = strSearchResultTitle;

                // The results window is 850 wide, or 650 for custom content searches, and 380 high
                // in both cases.
                int width = 850;
                if (Convert.ToByte(this.ddlSearchType.SelectedValue) == (byte)eSearchType.CustomContent)
                    width = 650;

                // The URL carries the current tick count as unique, giving each opening a
                // different address, and the selected search type value.
                string strCleanProcessScript = cWindow.CleanOpenWindowScript(
                                                    Window.GetOpenScript("SearchResults",
                                                                    strSearchResultTitle,
                                                                    CurrentSession.Path.HTTP.LanriVik + "SearchResults.aspx?unique=" + DateTime.Now.Ticks + "&searchtype=" + this.ddlSearchType.SelectedValue,
                                                                    width, 380,
                                                                    cWindow.eWindowProperties.ShowScrollBars | cWindow.eWindowProperties.ShowResize | cWindow.eWindowProperties.ShowClose,
                                                                    cWindow.eWindowNotification.Nothing));

                // indicar na progressbox que o processo terminou com sucesso e na função passada como parâmetro faz o que bem o programador entender
                ProgressBox.SetInfo(this, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, strCleanProcessScript);
            }
            else
            {
                // indicar na progressbox que o processo terminou, mas com aviso por não terem sido encontrados documentos nenhuns
                ProgressBox.EndWithWarning(this, Resource.GetString("SearchResultsNoMatch"));
            }
        }

        /// <summary>
        /// One row of the results: the document, its date and entity, plus either the line's
        /// article (serial, batch and text searches) or the custom content value (custom content
        /// searches); the other group stays null.
        /// </summary>
        public class cSearchResult
        {
            /// <summary>
            /// Sequential number from 1 within the list, not a database key; DocumentHeaderID
            /// carries the document's key.
            /// </summary>
            public int ID;
            public int DocumentHeaderID;
            /// <summary>
            /// Document type code and number joined by a space, e.g. code "A" and number "12" give
            /// "A 12".
            /// </summary>
            public string DocumentInformation;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public string DocumentNumber;
            public DateTime DocumentDate;
            public string ArticleCode;
            public string ArticleDesignation;
            /// <summary>
            /// Nullable because the queries cast dh.Entity.Code to int?, so a document without an
            /// entity gives null.
            /// </summary>
            public int? EntityCode;
            public string EntityName;
            public string ValueText;
            public decimal? ValueDecimal;
            public DateTime? ValueDate;
            public Boolean? ValueBit;
        }

        #region "Pesquisas"

        /// <summary>
        /// Runs four queries in turn into one list, moving the progress box from step 0 to step 4
        /// of 4.
        /// </summary>
        private List<cSearchResult> SearchSerialNumber(DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            BFDocument BFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            // The list is passed by ref to each step; a line matched by more than one of the
            // queries is added once per query.
            List<cSearchResult> lstSearchResult = new List<cSearchResult>();

            // pesquisa em DocumentDetail
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 0, 4, Resource.GetString("UtilsSearchingSerialNumber"), false, false);
            this.SearchDirectSerialNumberOnDocumentDetails(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            // pesquisa em DocumentDetailComponent/DocumentDetailMovementComponent
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 1, 4, Resource.GetString("UtilsSearchingSerialNumber"), false, false);
            this.SearchDirectSerialNumberOnDocumentDetailsComponents(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            // DocumentDetailRegistration
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 2, 4, Resource.GetString("UtilsSearchingSerialNumber"), false, false);
            this.SearchRegistrationSerialNumberOnDocumentDetails(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            // DocumentDetailRegistrationComponent/DocumentDetailRegistrationMovementComponent
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 3, 4, Resource.GetString("UtilsSearchingSerialNumber"), false, false);
            this.SearchRegistrationSerialNumberOnDocumentDetailsComponents(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 4, 4, Resource.GetString("UtilsSearchingSerialNumber"), false, false);

            return lstSearchResult;
        }

        /// <summary>
        /// Two queries into one list, the lines and then their components, with progress from 0 to
        /// 2 of 2.
        /// </summary>
        private List<cSearchResult> SearchBatch(DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            BFDocument BFDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);
            List<cSearchResult> lstSearchResult = new List<cSearchResult>();

            // pesquisa em DocumentDetail
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 0, 2, Resource.GetString("UtilsSearchingBatch"), false, false);
            this.SearchBatchOnDocumentDetails(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            // pesquisa em DocumentDetailComponent/DocumentDetailMovementComponent
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 1, 2, Resource.GetString("UtilsSearchingBatch"), false, false);
            this.SearchBatchOnDocumentDetailsComponents(BFDocument, ref lstSearchResult, dtFromDate, transactionType, entityType, searchContent);

            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 2, 2, Resource.GetString("UtilsSearchingBatch"), false, false);

            return lstSearchResult;
        }


        /// <summary>
        /// Searches the given text in the line designations and remarks and in the document
        /// remarks, one result per matching line.
        /// </summary>
        private List<cSearchResult> SearchText(DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // The list starts empty, so the IDs given by AddSearchResults start at 1.
            List<cSearchResult> lstSearchResult = new List<cSearchResult>();

            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 0, 1, Resource.GetString("UtilsSearchingText"), false, false);
            // A line matches when the text appears in its designation, its remarks or its
            // document's remarks; progress goes from 0 to 1 of 1 around this one query.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => dd.Designation.Contains(searchContent) || dd.Remarks.Contains(searchContent) || dd.DocumentHeader.Remarks.Contains(searchContent)),
                                  dtFromDate, transactionType, entityType);
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 1, 1, Resource.GetString("UtilsSearchingText"), false, false);

            return lstSearchResult;
        }

        /// <summary>
        /// The documents whose value of the custom content field matches: text containing it, the
        /// same decimal, the same day or the same yes/no, one result per document with the value.
        /// </summary>
        private List<cSearchResult> SearchCustomContent(DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, int customContentID, eCustomContentValueType valueType,
                                                        string textValue, decimal decimalValue, DateTime dateValue, bool boolValue)
        {
            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 0, 1, Resource.GetString("UtilsSearchingCustomContent"), false, false);

            // Starts from every value stored for the chosen field and narrows by the one value
            // matching its type; a type outside the four cases keeps only the field filter.
            var values = CompanyDatabase.DocumentHeaderCustomContents.Where(dhcc => dhcc.CustomContentID == customContentID);
            switch (valueType)
            {
                case eCustomContentValueType.Text:
                    values = values.Where(dhcc => dhcc.ValueText.Contains(textValue));
                    break;
                case eCustomContentValueType.Decimal:
                    // The decimal must be equal; an entry that failed to parse became 0 and so
                    // matches stored zeros.
                    values = values.Where(dhcc => dhcc.ValueDecimal == decimalValue);
                    break;
                case eCustomContentValueType.Date:
                    // Date compares a half-open day range so that stored values with a time of day
                    // still match: for a day D, values from D at 00:00 up to, but not including,
                    // the next day at 00:00.
                    DateTime nextDay = dateValue.Date.AddDays(1);
                    values = values.Where(dhcc => dhcc.ValueDate >= dateValue.Date && dhcc.ValueDate < nextDay);
                    break;
                case eCustomContentValueType.Boolean:
                    values = values.Where(dhcc => dhcc.ValueBit == boolValue);
                    break;
            }

            // The join with GetSearchDocuments applies the start date, transaction and entity
            // filters; rows are ordered by document date and read in one round trip by ToList
            // before numbering.
            var rows = (from dhcc in values
                        join dh in this.GetSearchDocuments(dtFromDate, transactionType, entityType) on dhcc.DocumentHeaderID equals dh.ID
                        orderby dh.DocumentDate
                        select new { dh.ID, dh.DocumentType.Code, dh.DocumentType.Designation, dh.DocumentNumber, dh.DocumentDate, EntityCode = (int?)dh.Entity.Code, dh.EntityName,
                                     dhcc.ValueText, dhcc.ValueDecimal, dhcc.ValueDate, dhcc.ValueBit }).ToList();

            ProgressBox.SetInfo(this, ProgressBox.eStates.Running, 1, 1, Resource.GetString("UtilsSearchingCustomContent"), false, false);

            // Select with index numbers the rows from 1 in date order, e.g. the third row gets ID
            // 3.
            return rows.Select((row, index) => new cSearchResult
            {
                ID = index + 1,
                DocumentHeaderID = row.ID,
                DocumentInformation = string.Format("{0} {1}", row.Code, row.DocumentNumber),
                DocumentTypeCode = row.Code,
                DocumentTypeDesignation = row.Designation,
                DocumentNumber = row.DocumentNumber,
                DocumentDate = row.DocumentDate,
                EntityCode = row.EntityCode,
                EntityName = row.EntityName,
                ValueText = row.ValueText,
                ValueDecimal = row.ValueDecimal,
                ValueDate = row.ValueDate,
                ValueBit = row.ValueBit
            }).ToList();
        }

        /// <summary>
        /// Lines whose serial number, controlled in stock (the article's registered serial), is the one searched.
        /// </summary>
        private void SearchDirectSerialNumberOnDocumentDetails(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // The nested Any calls are translated into subqueries: a line matches when one of its
            // serial number rows points at an ArticleSerialNumber whose upper-cased SerialNumber
            // equals searchContent.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailSerialNumbers.Any(ddsn => ddsn.DocumentDetailID == dd.ID
                                      && CompanyDatabase.ArticleSerialNumbers.Any(asn => asn.ID == ddsn.ArticleSerialNumberID && asn.SerialNumber.ToUpper() == searchContent))),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// Lines with a component whose stock-controlled serial number is the one searched.
        /// </summary>
        private void SearchDirectSerialNumberOnDocumentDetailsComponents(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // The same test one level down: line, then its composition rows, then their serial
            // rows, then the article serial.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailCompositions.Any(ddc => ddc.DocumentDetailID == dd.ID
                                      && CompanyDatabase.DocumentDetailCompositionSerialNumbers.Any(ddcsn => ddcsn.DocumentDetailCompositionID == ddc.ID
                                          && CompanyDatabase.ArticleSerialNumbers.Any(asn => asn.ID == ddcsn.ArticleSerialNumberID && asn.SerialNumber.ToUpper() == searchContent)))),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// Lines whose serial number, only registered on the line (no stock serial), is the one
        /// searched.
        /// </summary>
        private void SearchRegistrationSerialNumberOnDocumentDetails(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // Registered-only rows have a null ArticleSerialNumberID and keep the serial text on
            // the row itself, so ddsn.SerialNumber is compared instead.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailSerialNumbers.Any(ddsn => ddsn.DocumentDetailID == dd.ID
                                      && ddsn.ArticleSerialNumberID == null && ddsn.SerialNumber.ToUpper() == searchContent)),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// Lines with a component whose registered-only serial number is the one searched.
        /// </summary>
        private void SearchRegistrationSerialNumberOnDocumentDetailsComponents(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // The component version of the registered-only test, through the composition serial
            // rows with a null ArticleSerialNumberID.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailCompositions.Any(ddc => ddc.DocumentDetailID == dd.ID
                                      && CompanyDatabase.DocumentDetailCompositionSerialNumbers.Any(ddcsn => ddcsn.DocumentDetailCompositionID == ddc.ID
                                          && ddcsn.ArticleSerialNumberID == null && ddcsn.SerialNumber.ToUpper() == searchContent))),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// Lines of the batch searched.
        /// </summary>
        private void SearchBatchOnDocumentDetails(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // Batches match on the ArticleBatch Designation, upper-cased on both sides.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailBatches.Any(ddb => ddb.DocumentDetailID == dd.ID
                                      && CompanyDatabase.ArticleBatches.Any(ab => ab.ID == ddb.ArticleBatchID && ab.Designation.ToUpper() == searchContent))),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// Lines with a component of the batch searched.
        /// </summary>
        private void SearchBatchOnDocumentDetailsComponents(BFDocument BFDocument, ref List<cSearchResult> lstSearchResult, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType, string searchContent)
        {
            // The component version: line, then its compositions, then their batch rows, then the
            // article batch.
            this.AddSearchResults(ref lstSearchResult, CompanyDatabase.DocumentDetails.Where(dd => CompanyDatabase.DocumentDetailCompositions.Any(ddc => ddc.DocumentDetailID == dd.ID
                                      && CompanyDatabase.DocumentDetailCompositionBatches.Any(ddcb => ddcb.DocumentDetailCompositionID == ddc.ID
                                          && CompanyDatabase.ArticleBatches.Any(ab => ab.ID == ddcb.ArticleBatchID && ab.Designation.ToUpper() == searchContent)))),
                                  dtFromDate, transactionType, entityType);
        }

        /// <summary>
        /// The documents dated from dtFromDate of the transaction type and entity type chosen; 99
        /// and All take every type.
        /// </summary>
        private IQueryable<DocumentHeader> GetSearchDocuments(DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType)
        {
            // The start date is inclusive; the result is still a query that callers compose into
            // their joins, not run here.
            IQueryable<DocumentHeader> documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentDate >= dtFromDate);
            // The catch-all transaction item carries 99; any other value filters on the header's
            // TransactionType byte.
            if ((byte)transactionType != 99)
            {
                documents = documents.Where(dh => dh.TransactionType == (byte)transactionType);
            }
            // Any other entity value filters on the header's EntityType byte.
            if (entityType != eEntityType.All)
            {
                documents = documents.Where(dh => dh.EntityType == (byte)entityType);
            }
            return documents;
        }

        /// <summary>
        /// Adds one result per line found in the documents searched, in date order; the IDs go on
        /// numbering the whole list.
        /// </summary>
        private void AddSearchResults(ref List<cSearchResult> lstSearchResult, IQueryable<DocumentDetail> documentDetails, DateTime dtFromDate, eTransactionType transactionType, eEntityType entityType)
        {
            // Joins the lines to the filtered documents and orders by document date, then by line
            // SortOrder within a document.
            var rows = (from dd in documentDetails
                        join dh in this.GetSearchDocuments(dtFromDate, transactionType, entityType) on dd.DocumentHeaderID equals dh.ID
                        orderby dh.DocumentDate, dd.SortOrder
                        select new { dh.ID, dh.DocumentType.Code, dh.DocumentType.Designation, dh.DocumentNumber, dh.DocumentDate, dd.TypedArticleCode, ArticleDesignation = dd.Designation,
                                     EntityCode = (int?)dh.Entity.Code, dh.EntityName }).ToList();

            foreach (var row in rows)
            {
                // The ID uses the count before adding, so when a later query appends to a list of
                // 5 its first row gets 6.
                lstSearchResult.Add(new cSearchResult
                {
                    ID = lstSearchResult.Count + 1,
                    DocumentHeaderID = row.ID,
                    DocumentInformation = string.Format("{0} {1}", row.Code, row.DocumentNumber),
                    DocumentTypeCode = row.Code,
                    DocumentTypeDesignation = row.Designation,
                    DocumentNumber = row.DocumentNumber,
                    DocumentDate = row.DocumentDate,
                    ArticleCode = row.TypedArticleCode,
                    ArticleDesignation = row.ArticleDesignation,
                    EntityCode = row.EntityCode,
                    EntityName = row.EntityName
                });
            }
        }
        
        #endregion
    }
}
