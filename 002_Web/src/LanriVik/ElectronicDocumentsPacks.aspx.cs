/*
 * Lists the electronic-document packs available for purchase and buys the one the user confirms.
 * The pack list comes from session, where this page only reads it. The grid binds to it by name
 * through PacksListValues. Selecting a row stores the pack in session and shows a confirmation
 * box. Confirming posts back through lbConfirmBuyingPack, which closes the window and runs
 * BuyPackThread on a new thread. That thread sends the purchase through one of two provider
 * routines. Each routine numbers a local transaction after the highest existing one and records it
 * only when the purchase succeeds. On success the thread sends an optional notification email and
 * reloads the parent window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;
using System.Collections.Generic;
using DorneTia;
using System.Linq;
using static Web.ETPH;
using Web.EDI;

namespace Web.LanriVik
{
    public class ElectronicDocumentsPacks : WebUIBasePage
    {
        /// <summary>
        /// Holds the pack list that PacksListValues reads. This page never writes it.
        /// </summary>
        public static string SESSION_NAME_ELECTRONIC_DOCUMENTS_PACKS = "ElectronicDocumentsPacks";
        /// <summary>
        /// Set only after a successful purchase, to the pack that was bought.
        /// </summary>
        public static string SESSION_NAME_ELECTRONIC_DOCUMENTS_BOUGHT_PACK = "ElectronicDocumentsBoughtPack";
        /// <summary>
        /// Written when the user selects a pack and read by BuyPackThread. It is cleared on the
        /// first load so that a choice left from an earlier visit cannot be bought by mistake.
        /// </summary>
        private static string SESSION_NAME_ELECTRONIC_DOCUMENTS_SELECTED_PACK = "ElectronicDocumentsSelectedPack";
        /// <summary>
        /// Cell index of the Type column in the rendered row. It depends on the order of the
        /// AddField calls in Page_Load.
        /// </summary>
        private enum eColumn
        {
            Type = 3
        }
        /// <summary>
        /// Captured in OnInit because BuyPackThread runs after this window has closed. On success
        /// it still needs the parent window's ID to run the reload script there.
        /// </summary>
        private string WindowParentID = "";

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;
        protected LinkButton lbConfirmBuyingPack;

        #region Fields
        /// <summary>
        /// The fallback list that PacksListValues returns when the session holds no packs. By
        /// default it is empty, which gives an empty grid.
        /// </summary>
        public List<cElectronicDocumentsPack> Packs = new List<cElectronicDocumentsPack>();
        #endregion

        #region Properties

        /// <summary>
        /// The grid binds to this property by its name, given as the first argument of InitList.
        /// </summary>
        public List<cElectronicDocumentsPack> PacksListValues
        {
            get
            {
                if (Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_PACKS] != null)
                {
                    Packs = (List<cElectronicDocumentsPack>)Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_PACKS];
                }

                return Packs;
            }
        }

        #endregion

        public override string PageOptionID
        {
            get { return "utilsElectronicDocuments"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Registers the progress box script tied to the confirm button. The confirmation box
            // then opens the progress display while the purchase runs.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmBuyingPack.ID, "ButtonConfirm");

            this.WindowParentID = Window.ParentID;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Remove(SESSION_NAME_ELECTRONIC_DOCUMENTS_SELECTED_PACK);

                wucFileList1.AddField("Code", Resource.GetString("ElectronicDocumentsPackCode"), true, Unit.Pixel(130), HorizontalAlign.Left, "", "", false, typeof(string));
                wucFileList1.AddField("Designation", Resource.GetString("ElectronicDocumentsPackDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string));
                wucFileList1.AddField("Type", Resource.GetString("ElectronicDocumentsPackType"), false, Unit.Pixel(80), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("Quantity", Resource.GetString("ElectronicDocumentsPackQuantity"), true, Unit.Pixel(70), HorizontalAlign.Right, "", "", true, typeof(string));
                wucFileList1.AddField("CurrencyCode", Resource.GetString("ElectronicDocumentsPackCurrencyCode"), false, Unit.Pixel(60), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("Value", Resource.GetString("ElectronicDocumentsPackValue"), true, Unit.Pixel(70), HorizontalAlign.Right, "{0:" + Global.GetValueStringFormat(2) + "}", "", true, typeof(decimal));

                // At run time an ASP.NET page is a generated class that derives from its
                // code-behind class. BaseType therefore names this class, which is the type the
                // list looks up PacksListValues on.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.InitList("PacksListValues", "Quantity", "Code", false, false, false, "", 10, Unit.Percentage(100), false, true);
            }

            // Attached on every request, because event subscriptions do not persist across
            // postbacks.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Finds the row's pack by Code and replaces the raw Type with a localized label.
            // Example: Type "A" looks up the resource key ElectronicDocumentsPackTypeA.
            // SingleOrDefault throws if two packs share a code.
            cElectronicDocumentsPack pack = this.PacksListValues.SingleOrDefault(p => p.Code == DataBinder.Eval(e.Row.DataItem, "Code").ToString());
            if (pack != null)
            {
                e.Row.Cells[(int)eColumn.Type].Text = Resource.GetString(string.Format("ElectronicDocumentsPackType{0}", pack.Type));
            }
        }

        #region Event Handlers

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            cElectronicDocumentsPack pack;

            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                case wucFileList.eCommandType.Select:
                    // Single throws when no pack or more than one pack has the code passed in
                    // ItemID.
                    pack = this.PacksListValues.Single(p => p.Code == ItemID);
                    if (pack != null)
                    {
                        Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_SELECTED_PACK] = pack;
                        // The pack is kept in session so the later confirmation postback and the
                        // background thread can find it. Confirming runs the progress script bound
                        // to lbConfirmBuyingPack's client ID, which posts back to
                        // lbConfirmBuyingPack_Command.
                        MessageBox.Show(this, "ElectronicDocumentsBuyPackConfirmationMessage", "", Resource.GetFormatedString("ElectronicDocumentsBuyPackConfirmationMessage", pack.AsString(Resource)), Resource.GetFormatedString("ElectronicDocumentsBuyPackConfirmationExtendedMessage", pack.AsString(Resource)) + "<br /><br />" + Resource.GetFormatedString("ElectronicDocumentsFooterMessage", pack.AsString(Resource)), MessageBox.eButtons.ConfirmCancel, MessageBox.eIcon.Question, false, ProgressBox.GetMessageBoxProgressScript(this.Page, this.lbConfirmBuyingPack.ClientID));
                    }

                    // Refreshes the grid after the selection.
                    wucFileList1.UpdateFileList(false);
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        protected void lbConfirmBuyingPack_Command(object sender, CommandEventArgs e)
        {
            // The window is closed first, and the purchase then runs on a new thread. Progress and
            // results are reported through ProgressBox, not through this page's response.
            Window.Close();
            Global.CallMethodInANewThread(BuyPackThread);
        }
        #endregion
        #region - BuyPack -
        private void BuyPackThread()
        {
            ProgressBox.cInfo progressInfo;
            // The progress display has three steps. Step 1 is set here, step 2 after the provider
            // request, and step 3 on success.
            progressInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 3, Resource.GetFormatedString("ElectronicDocumentsBuyingPack"), false, true);

            cElectronicDocumentsPack selectedPack = (cElectronicDocumentsPack)Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_SELECTED_PACK];
            if (selectedPack != null)
            {
                // Single throws unless exactly one configuration row exists.
                eElectronicDocumentsProvider provider = (eElectronicDocumentsProvider)CompanyDatabase.ElectronicDocumentsConfigurations.Single().Provider;
                Exception innerLastException = null;
                // When the provider matches neither branch, result stays NotDefined and the
                // warning branch below reports that code.
                int result = ((int)eBuyPackResultCode.NotDefined);
                if (provider == eElectronicDocumentsProvider.Saphety)
                {
                    result = this.BuyPackSaphety(selectedPack, out innerLastException);
                }
                else if (provider == eElectronicDocumentsProvider.SAFE)
                {
                    result = this.BuyPackSAFE(selectedPack, out innerLastException);
                }

                // Only a full success sends the email and reloads the parent window.
                if (result == (int)eBuyPackResultCode.OK)
                {
                    //Notifica por e-mail
                    SendEmailAboutBoughtPack(selectedPack);
                    
                    //Atualizar a janela inicial
                    progressInfo.WindowIDToExecuteJavascript = this.WindowParentID;
                    // Sets the target window ID on the progress info before this call. The
                    // reloadPage() script then runs in the parent window, and the progress display
                    // closes.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 3, 3, "", false, true, "reloadPage();");
                }
                else
                {
                    // For the Exception code the exception text and details are logged as a fatal
                    // error, and the user sees a generic warning.
                    if (result == (int)eBuyPackResultCode.Exception)
                    {
                        LogTools.Add(LogTools.eType.FatalError, innerLastException.Message, Global.GetFormatedException(innerLastException));
                        ProgressBox.EndWithWarning(this.Page, Resource.GetFormatedString("ElectronicDocumentsErrorBuyingPackException"), "", false, true);
                    }
                    else
                    {
                        // Any other non-OK code, including NotDefined, is formatted into the
                        // warning text as a number.
                        ProgressBox.EndWithWarning(this.Page, Resource.GetFormatedString("ElectronicDocumentsErrorBuyingPack", result), "", false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the purchase to a web service and chains it to the last local transaction through
        /// that transaction's hash. It returns OK only when the service answers with code 0.
        /// Otherwise the result stays NotDefined and lastException carries the service's
        /// LastException.
        /// </summary>
        private int BuyPackSaphety(cElectronicDocumentsPack selectedPack, out Exception lastException)
        {
            int result = ((int)eBuyPackResultCode.NotDefined);

            lastException = null;

            //Gets next transaction to communicate
            int transactionNumber = 1;
            string lastTransactionHash = "";
            // Example: if the highest stored Number is 41, this request uses 42 and sends
            // transaction 41's hash. With no transactions yet, the number is 1 and the previous
            // hash is an empty string.
            ElectronicDocumentsTransaction transaction = CompanyDatabase.ElectronicDocumentsTransactions
                                                                        .OrderByDescending(edt => edt.Number)
                                                                        .FirstOrDefault();
            if (transaction != null)
            {
                transactionNumber = transaction.Number + 1;
                lastTransactionHash = transaction.Hash;
            }

            //Makes request
            ETPH webService = new ETPH(null);
            // The service gets the serial number, the user, the new transaction number, the pack
            // code and the previous hash.
            ETPH.cBuyPackResult buyPackResult = webService.ElectronicDocumentsBuyPack(CurrentSession.ApplicationInfo.Registration.SerialNumber,
                                                                                      CurrentSession.UserAccount.ID,
                                                                                      CurrentSession.UserAccount.UserLogin,
                                                                                      transactionNumber,
                                                                                      selectedPack.Code,
                                                                                      lastTransactionHash);

            lastException = webService.LastException;

            //Atualizar a janela de progresso
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 3, Resource.GetFormatedString("ElectronicDocumentsBuyingPack"), false, true);

            // Code 0 means success. Only then is the local transaction recorded with the creation
            // date and hash that the service returned.
            if (buyPackResult.Code == 0)
            {
                Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_BOUGHT_PACK] = selectedPack;

                Communication communication = new Communication(CompanyDatabase);
                communication.AddTransaction(CurrentSession.ApplicationInfo.Registration.SerialNumber,
                                             CurrentSession.UserAccount.ID,
                                             transactionNumber,
                                             selectedPack.Code,
                                             selectedPack.Designation,
                                             selectedPack.Type,
                                             selectedPack.Quantity,
                                             buyPackResult.TransactionCreationDate,
                                             buyPackResult.TransactionHash,
                                             true);

                result = ((int)eBuyPackResultCode.OK);

                // Reports the current balance after the new transaction has been recorded.
                communication.CommunicateCurrentBalance(CurrentSession.ApplicationInfo.Registration.SerialNumber);
            }

            return result;
        }

        /// <summary>
        /// Purchases the pack through the configured package service. Its transaction numbering is
        /// the same as the other routine, but it sends no previous hash. On success the local
        /// transaction is recorded without a creation date or hash.
        /// </summary>
        private int BuyPackSAFE(cElectronicDocumentsPack selectedPack, out Exception lastException)
        {
            int result = ((int)eBuyPackResultCode.NotDefined);

            lastException = null;

            //Gets next transaction to communicate
            int transactionNumber = 1;
            // The next number is one more than the highest stored Number, or 1 when no
            // transactions exist.
            ElectronicDocumentsTransaction transaction = CompanyDatabase.ElectronicDocumentsTransactions
                                                                        .OrderByDescending(edt => edt.Number)
                                                                        .FirstOrDefault();
            if (transaction != null)
            {
                transactionNumber = transaction.Number + 1;
                string _ = transaction.Hash;
            }

            //Makes request
            (global::Web.SAFE.ErrorResponseDto errorResponse, bool success) = global::Web.SAFE.Communication.Get(this.CompanyDatabase, this.CurrentSession.Company, this.CurrentSession.ApplicationInfo.Registration.SerialNumber).PurchasePackage(selectedPack.Code);

            // The result is OK only when the service call reports success.
            if (success)
            {
                Session[SESSION_NAME_ELECTRONIC_DOCUMENTS_BOUGHT_PACK] = selectedPack;

                Communication communication = new Communication(CompanyDatabase);
                // The creation date and hash arguments are null because this route gets neither
                // back from the service.
                communication.AddTransaction(CurrentSession.ApplicationInfo.Registration.SerialNumber,
                                             CurrentSession.UserAccount.ID,
                                             transactionNumber,
                                             selectedPack.Code,
                                             selectedPack.Designation,
                                             selectedPack.Type,
                                             selectedPack.Quantity,
                                             null,
                                             null,
                                             true);

                result = ((int)eBuyPackResultCode.OK);
            }
            else if (errorResponse != null) 
            {
                // When the service returns an error response, the errors are gathered into
                // lastException so BuyPackThread can log them. A failure with no error response
                // leaves the result at NotDefined.
                result = ((int)eBuyPackResultCode.Exception);
                string messageError = "";
                // The error entries are joined with no separator. Example: errors E1 "Bad code"
                // and E2 "Limit" give "E1 - Bad codeE2 - Limit".
                foreach(var error in errorResponse.Errors)
                {
                    messageError += error.ID + " - " +error.Description;
                }
                lastException = new Exception(messageError);
            }

            return result;
        }

        private void SendEmailAboutBoughtPack(cElectronicDocumentsPack pack)
        {
            // The email is sent only when an SMTP server and a sender address are configured and
            // the configuration has a balance information address.
            if ((!string.IsNullOrEmpty(this.generalConfiguration.EmailSMTPServer)) && (!string.IsNullOrEmpty(this.generalConfiguration.EmailFromAddress)))
            {
                ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();

                if (electronicDocumentsConfiguration.BalanceInformationEmail.HasContent())
                {
                    LogTools logTools = new LogTools(this.CompanyDatabase);
                    try
                    {
                        string subject = Resource.GetFormatedString("ElectronicDocumentsBoughPackEmailSubject", CurrentSession.Company.ComercialDesignation);
                        string body = Resource.GetFormatedString("ElectronicDocumentsBoughPackEmailBody", CurrentSession.Company.ComercialDesignation, CurrentSession.UserAccount.UserLogin, pack.AsString(Resource)) + Environment.NewLine +
                                      Resource.GetString("ElectronicDocumentsFooterMessage") + Environment.NewLine +
                                      Resource.GetString("GenericEmailFooter");

                        // The body is built as plain text with line breaks. It is converted with
                        // AsHTML only when the configured message type is HTML, and IsHTML below
                        // follows the same setting.
                        if (this.generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML)
                        {
                            body = body.AsHTML();
                        }

                        EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage
                        {
                            From = this.generalConfiguration.EmailFromAddress,
                            To = electronicDocumentsConfiguration.BalanceInformationEmail,
                            Subject = subject,
                            Body = body,
                            IsHTML = this.generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML,
                        };
                        // Passes this company's database and the session company, and returns the
                        // resulting EmailLog through an out parameter.
                        EmailTools.SendEmail(logTools,
                                             this.CompanyDatabase,
                                             null,
                                             null,
                                             emailMessage,
                                             this.CurrentSession.Company,
                                             out EmailLog emailLog);
                    }
                    catch (Exception ex)
                    {
                        // Mail failures are logged with request details and not rethrown, so
                        // BuyPackThread still goes on to reload the parent window after a purchase
                        // that succeeded.
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    }
                }

            }
        }
        #endregion
    }
}
