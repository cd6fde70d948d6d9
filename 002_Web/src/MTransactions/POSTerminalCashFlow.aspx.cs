using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using static Web.LogTools;
using Web.ReportTools;
using DorneTia;

namespace Web.MTransactions
{
    public partial class POSTerminalCashFlow : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // Without a session there is nothing to build the page from, so the request ends
            // before base init runs.
            if (CurrentSession == null) { Response.Redirect("../MainPage.aspx", true); }
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // CSS
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            // Javascript
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);
            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            // The opacity is a percentage turned into a fraction, for example 25 becomes 0.25. Any
            // comma from the culture is changed to a dot so the CSS value stays valid.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null) { this.Page.Header.Controls.Add(new LiteralControl("<style type='text/css'>\r\n" +
                        "                            .nano > .pane {\r\n" +
                        "                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString().Replace(',', '.') + ");\r\n" +
                        "                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + "px;\r\n" +
                        "                        }\r\n" +
                        "                        .nano > .pane > .slider {\r\n" +
                        "                          background: rgba(0,0,0,.10);\r\n" +
                        "                        }\r\n" +
                        "                    </style>\r\n" +
                        "                        ")); }

            if (!IsPostBack)
            {
                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");                

                BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(CompanyDatabase);
                // The pattern and the initial "0" both follow the local currency's document
                // decimals, so typed amounts keep the same precision as the stored amounts.
                revTerminalCashFlowValue.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).DocumentDecimals, true);
                txtTerminalCashFlowValue.Text = 0.ToString(Global.GetValueStringFormat(bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).DocumentDecimals));

                //Cashlogy

                if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType != (int)eCashPaymentManagementSystemModelType.None   
                    && IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogy", default, eOptionCheck.CanRead))
                {
                  
                    lblCashMachine.Text = Resource.GetString(string.Format("CashPaymentManagementSystemModelType{0}", (int)CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType));
                    DIVCashMachine.InnerText = Resource.GetString(string.Format("CashPaymentManagementSystemModelType{0}", (int)CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType));

                    // When the Cashlogy connector screens are configured, only the back-office
                    // cell is shown and the checkbox panel is hidden; other machine models get the
                    // checkbox panel instead.
                    if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType == (int)eCashPaymentManagementSystemModelType.CashlogyPOS1500 && CurrentSession.TerminalConfiguration.CashPaymentManagementSystemCashlogyConnectorScreens)
                    {
                        TDCashlogy.Attributes.Add("class", "");
                        panelCashPaymentManagementSystem.CssClass = "HiddenControl";
                    }
                    else
                    {
                        TDCashlogy.Attributes.Add("class", "HiddenControl");
                        panelCashPaymentManagementSystem.CssClass = "";
                    }
                }
                else
                {
                   TDCashlogy.Attributes.Add("class", "HiddenControl");
                   panelCashPaymentManagementSystem.CssClass = "HiddenControl";
                }
            }
        }

        /// <summary>
        /// Reformats a valid amount to the local currency's document decimals, for example "5"
        /// becomes "5.00" with 2 decimals. An invalid amount shows the value message, and a
        /// description shorter than 3 characters also shows the description message.
        /// </summary>
        protected void txtTerminalCashFlowValue_TextChanged(object sender, EventArgs e)
        {
            decimal value = 0.0m;
            wucMessagePanel1.ClearMessage();
            revTerminalCashFlowValue.Validate();
            if (!revTerminalCashFlowValue.IsValid)
            {
                if (txtTerminalCashFlowDescription.Text.Length < 3) { revTerminalCashFlowDescription.IsValid = false; }
                if (!revTerminalCashFlowValue.IsValid) { wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidValue")); }
                if (txtTerminalCashFlowDescription.Text.Length < 3)
                {
                    wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidDescription"));
                    revTerminalCashFlowDescription.IsValid = false;
                }
                return;
            }

            if (decimal.TryParse(txtTerminalCashFlowValue.Text, out value))
            {                
                BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(CompanyDatabase);
                txtTerminalCashFlowValue.Text = value.ToString(Global.GetValueStringFormat(bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).DocumentDecimals));
            }
            else { revTerminalCashFlowValue.IsValid = true; }
        }

        /// <summary>
        /// Adds cash. When the machine checkbox is checked, the input is checked first and the cash
        /// is taken through the machine within this request, then the parent page shows its
        /// machine view; otherwise the movement is saved directly.
        /// </summary>
        protected void lnkAddValue_Click(object sender, EventArgs e)
        {
            // The HTML checkbox is read by its "checked" attribute, so any value, even an empty
            // string, counts as checked.
            if (chkCashPaymentManagementSystem.Attributes["checked"] != null)
            {
                Validate();

                wucMessagePanel1.ClearMessage();
                if (!revTerminalCashFlowValue.IsValid) { wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidValue")); }
                if (txtTerminalCashFlowDescription.Text.Length < 3)
                {
                    wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidDescription"));
                    revTerminalCashFlowDescription.IsValid = false;
                }
                if (!revTerminalCashFlowValue.IsValid || !revTerminalCashFlowDescription.IsValid) { return; }




                NewGetValue(Request);
                this.ClientScript.RegisterStartupScript(this.GetType(), "ShowParentMessage", "parent.ShowCPMS();", true);


            }
            else
            {
                ProcessValue('+', Request);
            }
        }

        /// <summary>
        /// Takes cash in through the machine. It runs within the request of lnkAddValue_Click,
        /// so the page it touches is still rendered.
        /// </summary>
        private void NewGetValue(HttpRequest Request)
        {
            decimal value = 0.0m;

            if (!decimal.TryParse(txtTerminalCashFlowValue.Text, out value)) { return; }

            decimal ValueChange = 0.0m;
            CashPaymentManagementSystem cashPaymentManagementSystem = new CashPaymentManagementSystem(this.Page, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, null, null);
            CashPaymentManagementSystem.OperationResult Result = cashPaymentManagementSystem.Debit(value, out ValueChange);

            // The machine can report a different amount than the one requested; the field is set
            // to the returned amount and reformatted so ProcessValue records what was actually
            // received. For example, with 50.00 requested and 45.00 returned, 45.00 is saved.
            if (ValueChange != value)
            {
                value = ValueChange;
                txtTerminalCashFlowValue.Text = ValueChange.ToString();
                // Passing null for the event args is fine because the handler does not read them.
                this.txtTerminalCashFlowValue_TextChanged(this, null);
            }

            if (Result == CashPaymentManagementSystem.OperationResult.OK)
            {
                ProcessValue('+', Request);
            }
            else
            {
                if (cashPaymentManagementSystem.LastException != null)
                {
                    LogTools.Add(eType.FatalError, cashPaymentManagementSystem.LastException.Message, Global.GetFormatedException(cashPaymentManagementSystem.LastException));
                }
            }
        }

        /// <summary>
        /// Opens the Cashlogy connector back-office screens. Any exception is logged, but a
        /// failure here leaves no message on the page.
        /// </summary>
        private void CashlogyBackofice(HttpRequest Request)
        {
            try
            {
                if (CurrentSession.TerminalConfiguration.CashPaymentManagementSystemModelType == (int)eCashPaymentManagementSystemModelType.CashlogyPOS1500)
                {
                    CashPaymentManagementSystem cashPaymentManagementSystem = new CashPaymentManagementSystem(this.Page, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, null, null);
                    // Each {n} becomes "1" or "0" depending on whether the user may read the
                    // matching menu option. The third slot is always "0" and a fixed "1" comes
                    // before the last flag; the order of the arguments is what places each flag,
                    // so keep it unchanged.
                    string Instruction = string.Format("#G#{0}#{1}#{2}#{3}#{4}#{5}#{6}#{7}#{8}#{9}#{10}#1#{11}#",
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyStatus", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyAddChange", default, eOptionCheck.CanRead) ? "1" : "0"),
                    "0",
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveCash", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveStacker", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyCompleteEmpty", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyGiveChange", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyCloseTill", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogySeeLog", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogySetCoinsTo0", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyStatistics", default, eOptionCheck.CanRead) ? "1" : "0"),
                    (IsMenuOptionAvailable("POStransactionDocumentsIssueCashDrawerMovementCashlogyMaintenance", default, eOptionCheck.CanRead) ? "1" : "0")
                    );

                    decimal value = 0.0m;

                    CashPaymentManagementSystem.OperationResult Result = cashPaymentManagementSystem.Cashlogy_ConnectorBackoffice(Instruction, generalConfiguration, CurrentSession.Company, out value);

                    if (Result == CashPaymentManagementSystem.OperationResult.OK)
                    {
                        // A zero amount means no cash was moved through the screens, so no
                        // movement is recorded.
                        if (value != 0.0m)
                        {
                            ProcessCMSValue(value, "Cashlogy", Request);
                        }
                    }
                    else
                    {
                        if (cashPaymentManagementSystem.LastException != null)
                        {
                            LogTools.Add(eType.FatalError, cashPaymentManagementSystem.LastException.Message, Global.GetFormatedException(cashPaymentManagementSystem.LastException));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogTools.Add(eType.FatalError, ex.Message, Global.GetFormatedException(ex));
            }
        }

        /// <summary>
        /// Removes cash. With the machine, the payout must succeed before the negative movement is
        /// saved; on failure nothing is saved and the error is shown.
        /// </summary>
        protected void lnkSubValue_Click(object sender, EventArgs e)
        {
            if (chkCashPaymentManagementSystem.Attributes["checked"] != null)
            {
                decimal value = 0.0m;

                Validate();

                wucMessagePanel1.ClearMessage();
                if (!revTerminalCashFlowValue.IsValid) { wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidValue")); }
                if (txtTerminalCashFlowDescription.Text.Length < 3)
                {
                    wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidDescription"));
                    revTerminalCashFlowDescription.IsValid = false;
                }
                if (!revTerminalCashFlowValue.IsValid || !revTerminalCashFlowDescription.IsValid) { return; }
                if (!decimal.TryParse(txtTerminalCashFlowValue.Text, out value)) { return; }

                CashPaymentManagementSystem cashPaymentManagementSystem = new CashPaymentManagementSystem(this, Resource, CompanyDatabase, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, null, null);
                CashPaymentManagementSystem.OperationResult Result = cashPaymentManagementSystem.Credit(value);

                if (Result == CashPaymentManagementSystem.OperationResult.OK)
                {
                    ProcessValue('-', Request);
                }
                else
                {
                    if (cashPaymentManagementSystem.LastException != null)
                    {
                        LogTools.Add(eType.FatalError, cashPaymentManagementSystem.LastException.Message, Global.GetFormatedException(cashPaymentManagementSystem.LastException));
                    }
                    // Aggregate without a seed throws on an empty sequence, so this line relies on
                    // listCommandHistory having at least one entry.
                    LogTools.Add(eType.FatalError, cashPaymentManagementSystem.GetErrorMessage(Result), cashPaymentManagementSystem.listCommandHistory.Aggregate((a, b) => a + ", " + b));
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "TerminalCashFlowTransactionReportHideOverlay", "HideOverlay();", true);
                    wucMessagePanel1.ShowMessage(Resource.GetString("POSAttention"), cashPaymentManagementSystem.GetErrorMessage(Result), false);

                }
            }
            else
            {
                ProcessValue('-', Request);
            }
        }

        /// <summary>
        /// Saves an amount reported by the cash machine's back-office screens. Unlike ProcessValue
        /// it does no validation, uses the given value as it comes with its sign, stores the given
        /// text as the description, and opens no cash drawer.
        /// </summary>
        private void ProcessCMSValue(decimal value, string description, HttpRequest Request)
        {
            Exception lastException = null;
            TerminalCashFlow terminalCashFlow = new TerminalCashFlow();
            terminalCashFlow.Date = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            terminalCashFlow.TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID;
            terminalCashFlow.UserAccountID = CurrentSession.UserAccount.ID;
            terminalCashFlow.Value = value;
            terminalCashFlow.Description = description;
            CompanyDatabase.TerminalCashFlows.InsertOnSubmit(terminalCashFlow);

            var bfTerminalConfiguration = new BusinessFunctions.BFTerminalConfiguration(CompanyDatabase);
            var DBterminalConfiguration = bfTerminalConfiguration.GetTerminalConfigurationFromCode(CurrentSession.TerminalConfiguration.Code);
            // The same read-modify-write of TurnoverTotal as in ProcessValue; both are saved by
            // the SubmitChanges below.
            DBterminalConfiguration.TurnoverTotal += value;

            CompanyDatabase.SubmitChanges();

            InternalReports.cContentToBeProcessedByClient contentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();

            MReports.POS.TerminalCashFlowTransactionReport terminalCashFlowReport = new MReports.POS.TerminalCashFlowTransactionReport(
                new BusinessFunctions.BFEndOfDay.cShared()
                {
                    Resource = Resource,
                    CompanyDatabase = CompanyDatabase,
                    Company = CurrentSession.Company,
                    TerminalConfiguration = CurrentSession.TerminalConfiguration,
                    Path = CurrentSession.Path,
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    ContentToBeProcessedByClient = contentToBeProcessedByClient,
                    CurrentIP = Global.GetCurrentIPAddress(Request)
                },
                new MReports.POS.TerminalCashFlowTransactionReport.cFormFields()
                {
                    ReportSource = eReportSource.Application,
                    ReportSendTo = eReportSendTo.Printer,
                    DocumentFormat = eDocumentFormat.Pdf
                },
                terminalCashFlow.ID
                );

            terminalCashFlowReport.GenerateAndPrint();
            if (!terminalCashFlowReport.ProgressInfo.FinishedWithSuccess()) { lastException = terminalCashFlowReport.LastException; }

            #region Print error
            if (lastException != null)
            {
                LogTools.Add(eType.FatalError, Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(lastException, Request));
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "TerminalCashFlowTransactionReportHideOverlay", "HideOverlay();", true);
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
                return;
            }
            #endregion

            #region Print content to be processed by client

            if (contentToBeProcessedByClient.HasContent())
            {
                contentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.TerminalCashFlowTransactionReportClose();", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(lbErrorPrintingFromClient, "") + ";");
                return;
            }

            #endregion

            ScriptManager.RegisterClientScriptBlock(this, GetType(), "TerminalCashFlowTransactionReportClose", "HideOverlay();parent.TerminalCashFlowTransactionReportClose();", true);
        }

        /// <summary>
        /// Saves one manual till movement: '-' stores the entered amount negated, any other signal
        /// stores it as entered. The movement row and the terminal's TurnoverTotal change go to the
        /// database in one SubmitChanges, so both are written or neither is.
        /// </summary>
        private void ProcessValue(char signal, HttpRequest Request)
        {
            Exception lastException = null;
            decimal value = 0.0m;

            Validate();

            wucMessagePanel1.ClearMessage();
            if (!revTerminalCashFlowValue.IsValid) { wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidValue")); }
            if (txtTerminalCashFlowDescription.Text.Length < 3)
            {
                wucMessagePanel1.AddMessage(Resource.GetString("POSTerminalCashFlowInvalidDescription"));
                revTerminalCashFlowDescription.IsValid = false;
            }
            if (!revTerminalCashFlowValue.IsValid || !revTerminalCashFlowDescription.IsValid) { return; }
            if (!decimal.TryParse(txtTerminalCashFlowValue.Text, out value)) { return; }

            #region POS Document Close
            // Only the stored value is negated; the text box keeps the positive amount the user
            // typed, so a withdrawal of 20.00 is saved as -20.00 and lowers TurnoverTotal by
            // 20.00.
            if (signal == '-') { value = -value; }
            TerminalCashFlow terminalCashFlow = new TerminalCashFlow();
            terminalCashFlow.Date = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            terminalCashFlow.TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID;
            terminalCashFlow.UserAccountID = CurrentSession.UserAccount.ID;
            terminalCashFlow.Value = value;
            terminalCashFlow.Description = txtTerminalCashFlowDescription.Text;
            CompanyDatabase.TerminalCashFlows.InsertOnSubmit(terminalCashFlow);

            BusinessFunctions.BFTerminalConfiguration bfTerminalConfiguration = new BusinessFunctions.BFTerminalConfiguration(CompanyDatabase);
            // The terminal row is read again through CompanyDatabase by its code, so the turnover
            // change is tracked by the same context that SubmitChanges writes;
            // CurrentSession.TerminalConfiguration is only used for its ID and code here.
            DorneTia.TerminalConfiguration terminalConfiguration = bfTerminalConfiguration.GetTerminalConfigurationFromCode(CurrentSession.TerminalConfiguration.Code);
            terminalConfiguration.TurnoverTotal += value;

            // terminalCashFlow.ID is read after this call for the report, so the report must stay
            // after SubmitChanges or it would be built for an unsaved row.
            CompanyDatabase.SubmitChanges();
            #endregion

            #region Cash drawer open
            InternalReports.cContentToBeProcessedByClient contentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();
            cPeripheralTools peripheralTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(Request));
            // The drawer output is collected with the receipt content so the client handles both
            // together; if the drawer fails the receipt is not printed, but the movement is
            // already saved.
            if (peripheralTools.CashDrawer.Open(CurrentSession.Company.Number))
            {
                contentToBeProcessedByClient.Add(peripheralTools.CashDrawer.GetContentForClient());
            }
            else
            {
                lastException = peripheralTools.LastException;
            }
            #endregion

            #region POS Document Report
            // The receipt is skipped when the drawer failed, so one error path below covers both
            // failures.
            if (lastException == null)
            {
                MReports.POS.TerminalCashFlowTransactionReport report = new MReports.POS.TerminalCashFlowTransactionReport(
                    new BusinessFunctions.BFEndOfDay.cShared()
                    {
                        Resource = Resource,
                        CompanyDatabase = CompanyDatabase,
                        Company = CurrentSession.Company,
                        TerminalConfiguration = CurrentSession.TerminalConfiguration,
                        Path = CurrentSession.Path,
                        ApplicationInfo = CurrentSession.ApplicationInfo,
                        ContentToBeProcessedByClient = contentToBeProcessedByClient,
                        CurrentIP = Global.GetCurrentIPAddress(Request)
                    },
                    new MReports.POS.TerminalCashFlowTransactionReport.cFormFields()
                    {
                        ReportSource = eReportSource.Application,
                        ReportSendTo = eReportSendTo.Printer,
                        DocumentFormat = eDocumentFormat.Pdf
                    },
                    terminalCashFlow.ID
                    );

                report.GenerateAndPrint();
                if (!report.ProgressInfo.FinishedWithSuccess()) { lastException = report.LastException; }
            }
            #endregion

            #region Print error
            // On a drawer or print error the saved movement is not rolled back; the overlay is
            // hidden and the dialog stays open so the message can be read.
            if (lastException != null)
            {
                LogTools.Add(eType.FatalError, Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(lastException, Request));
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "TerminalCashFlowTransactionReportHideOverlay", "HideOverlay();", true);
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
                return;
            }
            #endregion

            #region Print content to be processed by client

            // When the printer or drawer is driven by the browser, the dialog closes only from the
            // client success callback; on failure the client posts back through
            // lbErrorPrintingFromClient.
            if (contentToBeProcessedByClient.HasContent())
            {
                contentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.TerminalCashFlowTransactionReportClose();", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(lbErrorPrintingFromClient, "") + ";");
                return;
            }

            #endregion

            // Reached only when nothing is left for the client to process, so the dialog can close
            // at once.
            ScriptManager.RegisterClientScriptBlock(this, GetType(), "TerminalCashFlowTransactionReportClose", "HideOverlay();parent.TerminalCashFlowTransactionReportClose();", true);
        }

        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            cPeripheralTools.cClientResponse result = cPeripheralTools.ParseClientResponse(Resource, Server.HtmlDecode(hfPrintingFromClientResult.Value));

            LogTools.Add(eType.PrintError, result.Exception.Message, Global.GetFormatedException(result.Exception, Page.Request));
            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
        }

        protected override void OnPreRender(EventArgs e)
        {
            ValidationBGColorAdjustor.SetBGColor(this);
            base.OnPreRender(e);
        }

        protected void lnkCashlogy_Click(object sender, EventArgs e)
        {
            Global.CallMethodInANewThread(new System.Threading.ThreadStart(delegate{CashlogyBackofice(Request);}));
        }
    }
}
