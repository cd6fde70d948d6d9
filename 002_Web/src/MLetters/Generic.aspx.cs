/*
 * Generates a generic letter for each customer or supplier in a chosen code range, optionally
 * limited to entities whose balance reaches a credit-limit percentage. OnInit reads the entity
 * type from the query string and closes the window when the user lacks read permission for that
 * letter type. Page_Load sets the help-list filters and the report name, and sizes the window
 * depending on whether the company has its own template. The Confirm button shows a progress box
 * and runs ProcessLetters on a new thread. ProcessLetters selects the entities, fills each
 * letter's fields through SetPrintReportChangesForEntity, prints or previews it, and reports
 * progress and the final state through ProgressBox.
 */
namespace Web.MLetters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using System.Web.UI;
    using Web.BusinessFunctions;
    using Web.ReportTools;
    using Web.WebUserControls;
    using DorneTia;

    public class Generic : WebUIBasePage
    {
        /// <summary>
        /// Base report name, chosen again on every request in Page_Load from EntityType. Page_Load
        /// uses it to look for a company-specific template, and ProcessLetters uses it to resolve
        /// the template path.
        /// </summary>
        private string report = "";
        /// <summary>
        /// Left at its default value when the EntityType query parameter is missing or cannot be
        /// converted to a byte, because the conversion error is swallowed. Any value other than
        /// Supplier is handled as customers.
        /// </summary>
        private eEntityType EntityType;
        private ReportMethods ReportMethod = new ReportMethods();
        private HttpRequest PageRequest;

        #region Controls
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityFromCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEntityFromCode;
        protected global::System.Web.UI.WebControls.Label lblToEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityToCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEntityToCode;
        protected global::System.Web.UI.WebControls.Label lblCreditLimitPercentage;
        protected global::System.Web.UI.WebControls.TextBox txtCreditLimitPercentage;
        protected global::System.Web.UI.WebControls.Label lblCreditLimitPercentageSymbol;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDCreditLimitPercentage;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCreditLimitPercentage;
        protected global::System.Web.UI.WebControls.RangeValidator rvCreditLimitPercentage;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblPrintPreview;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintPreview;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected global::System.Web.UI.WebControls.Label lblCustomReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion Controls

        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            // Attached on every request, postbacks included, so the Confirm click is routed to
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            // Parâmetros da Querystring 
            if (Page.Request.QueryString["EntityType"] != null)
                try { EntityType = (eEntityType)Convert.ToByte(Page.Request.QueryString["EntityType"]); }
                catch { }

            // Only the Supplier and Customer types are checked, each against its own menu option.
            // The window is closed and initialisation stops when read access is denied.
            if ((EntityType == eEntityType.Supplier && !IsMenuOptionAvailable("mainLettersSuppliersGeneric", null, eOptionCheck.CanRead)) ||
                (EntityType == eEntityType.Customer && !IsMenuOptionAvailable("mainLettersCustomersGeneric", null, eOptionCheck.CanRead)))
            {
                Window.Close();
                return;
            }
        }
        #endregion OnInit

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (EntityType == eEntityType.Supplier)
            {
                // Both range lookups use the same type filter, so the from and to codes are picked
                // from the same set of entities.
                wucHLEntityFromCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)1, (byte)2);
                wucHLEntityToCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)1, (byte)2);
            }
            else
            {
                wucHLEntityFromCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)0, (byte)2);
                wucHLEntityToCode.CustomQuery = string.Format("(EntityType={0} || EntityType={1})", (byte)0, (byte)2);
            }

            //Initialize the reports types
            if (EntityType == eEntityType.Supplier) report = "LetterGenericForSuppliers"; else report = "LetterGenericForCustomers";

            // Links each code textbox to its help list so the user can look up entity codes.
            RegisterTextboxHelp(txtEntityFromCode, wucHLEntityFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucHLEntityToCode);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs only a client-side close script and never reaches
                // wucButton_OnCommand.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Hidden in SaaS mode, where ProcessLetters always previews and never prints
                // directly.
                TRPrintPreview.Visible = Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS;
                //Insere a imagem de loading
                System.Web.UI.HtmlControls.HtmlImage img = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }



                // When a company-specific letter template exists, the custom-report row is shown
                // with the second entry preselected, and the window is made taller to fit it. The
                // height is also kept in ViewState.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.LettersTemplates, CurrentSession.Company.Number, report))
                {
                    ViewState["windowHeight"] = 200;
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(350, 200, false);
                }
                else
                {
                    ViewState["windowHeight"] = 180;
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(350, 180, false);
                }

                txtEntityFromCode.Focus();
            }

            // Re-registered on every request, so Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion Page_Load

        #region wucButton_OnCommand
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only "Confirm" is handled. The progress-box startup script is registered before the
            // worker thread starts, so the client shows the box when the postback returns.
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessLetters));
            }
        }
        #endregion wucButton_OnCommand

        #region ProcessLetters
        /// <summary>
        /// Runs on a separate thread started by wucButton_OnCommand. It reads the control values
        /// captured from the postback and reports every step through ProgressBox.SetInfo on this
        /// page.
        /// </summary>
        private void ProcessLetters()
        {
            int EntityFromCode, EntityToCode;
            ProgressBox.cInfo pInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("LettersProgressBoxPreparing"), true);

            BFEntity entity = new BFEntity(CompanyDatabase, generalConfiguration);
            BFPrint Print = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

            // TryParse leaves 0 for an empty or invalid code, and 0 means that end of the range is
            // open. For example, an empty "from" with "to" = 50 selects every matching entity with
            // code up to 50.
            int.TryParse(txtEntityFromCode.Text, out EntityFromCode);
            int.TryParse(txtEntityToCode.Text, out EntityToCode);

            decimal CreditLimitPercentage;
            // An empty or invalid percentage becomes 0, which turns off the balance check below.
            decimal.TryParse(txtCreditLimitPercentage.Text, out CreditLimitPercentage);

            eDocumentPrintOptions printOption;
            int documentIndex = 0, documentCount = 0, printCount = 0;

            //OBTER O TEMPLATE
            printOption = cbPrintPreview.Checked || Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS ? eDocumentPrintOptions.Preview : eDocumentPrintOptions.Print;

            String template;
            // The custom template is used only when the dropdown's selected value converts to 1.
            template = PathTools.GetFullReportName(PathTools.eContentType.LettersTemplates, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1);

            // Keeps active entities that are on the mailing list. A customer run also includes
            // customer-and-supplier entities, and a supplier run does the same. The optional code
            // bounds are inclusive.
            var entities = CompanyDatabase.Entities.Where(e => e.IsActive && e.InMailingList &&
                ((EntityType == eEntityType.Customer && (e.EntityType == (int)eEntityType.Customer || e.EntityType == (int)eEntityType.CustomerAndSupplier))
                 || (EntityType == eEntityType.Supplier && (e.EntityType == (int)eEntityType.Supplier || e.EntityType == (int)eEntityType.CustomerAndSupplier)))
                && (EntityFromCode == 0 || e.Code >= EntityFromCode) && (EntityToCode == 0 || e.Code <= EntityToCode));

            // Contabilizar documentos
            documentCount = entities.Count();
            
            if (entities.Any())
            {
                // Processar os documentos
                foreach (Entity entity_ in entities)
                {
                    // documentCount counts every entity in the range, including those later
                    // skipped by the balance check. The index is post-incremented, so the first
                    // entity reports 0 done.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, documentCount, documentIndex++, Resource.GetString("LettersProgressBoxPrinting"), true);


                    // Only entities whose balance percentage is at least the requested value get a
                    // letter. For example, with 80 entered, an entity at 75 is skipped and one at
                    // 80 is printed.
                    if (CreditLimitPercentage == 0 || entity.GetEntityBalancePercentage(entity_) >= CreditLimitPercentage)
                    {
                        // A new set of field values is built per entity, so one entity's data
                        // cannot carry over into the next letter.
                        BFPrint.cPrintReportChanges PrintReportChanges = new BFPrint.cPrintReportChanges();
                        SetPrintReportChangesForEntity(entity_, ref PrintReportChanges);


                        // The entity code is passed as the unique identifier for each generated
                        // report.
                        Print.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions { Page = this, Template = new BFPrint.cReportTemplate(template), DocumentPrintOptions = printOption, wucMessagePanel1 = wucMessagePanel1, PrintReportChanges = PrintReportChanges, UniqueID = entity_.Code, IsLetter = true });
                        printCount++;
                    }



                    // Atende a cancelação do progress
                    if (pInfo.State == ProgressBox.eStates.Canceled) return;
                }
            }
            else
            {
                // No entity matched the type, mailing-list and range filters, so the run ends with
                // an error state before anything is generated.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("LettersGenericEntitiesNotfound"), false);
                return;
            }

            // printCount stays 0 when the balance check excluded every entity, and that case
            // reports the same not-found message below.
            if (printCount > 0)
            {
                // Direct printing ends with a "printed" message. Preview collects the open-report
                // scripts gathered by BFPrint for each letter and sends them as one script to run
                // before the box closes.
                if (!cbPrintPreview.Checked && Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Ended, documentCount, documentCount, Resource.GetString("LettersPrinted"), false, false, "");
                else
                {
                    string result = "";
                    foreach (string item in Print.listOpenReportScript)
                    {
                        result += item;
                    }
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, documentCount, documentCount, "", false, false, result);
                }
            }
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("LettersGenericEntitiesNotfound"), false);
        }
        #endregion ProcessLetters

        /// <summary>
        /// Fills the template's named text fields for one entity. The address, zip code and
        /// location are decrypted before use. The date is the current working date for the
        /// session's terminal and company. Subject and body come from the configuration for the
        /// letter type, and any non-supplier type gets the customer texts.
        /// </summary>
        private void SetPrintReportChangesForEntity(Entity entity, ref BFPrint.cPrintReportChanges PrintReportChanges)
        {
            PrintReportChanges.Add("txtEntityName", entity.Name);
            PrintReportChanges.Add("txtEntityAddress", Encryption.GenericDecryptWithKey(entity.Address));
            PrintReportChanges.Add("txtEntityZipCode", Encryption.GenericDecryptWithKey(entity.ZipCode));
            PrintReportChanges.Add("txtEntityLocation", Encryption.GenericDecryptWithKey(entity.Location));
            PrintReportChanges.Add("txtEntityCountry", entity.Country.Designation);
            PrintReportChanges.Add("txtDocumentDate", Global.GetLongFormattedDate(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)));
            PrintReportChanges.Add("txtHeaderTitle", Resource.GetString("DocumentPaymentPrintLetterEntityBankDetailHeaderTitle"));
            if(EntityType == eEntityType.Supplier)
            {
                PrintReportChanges.Add("txtHeaderText", generalConfiguration.LetterGenericForSuppliersSubject);
                PrintReportChanges.Add("txtMessage", generalConfiguration.LetterGenericForSuppliersBody);
            }
            else
            {
                PrintReportChanges.Add("txtHeaderText", generalConfiguration.LetterGenericForCustomersSubject);
                PrintReportChanges.Add("txtMessage", generalConfiguration.LetterGenericForCustomersBody);
            }

        }
    }
}
