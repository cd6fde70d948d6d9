/*
 * Shows the electronic document credit balances (EDI and PDF) for the configured provider, and
 * lets the user open details, buy packs or reload the stats. OnInit reads the provider from the
 * company's single configuration row and wires the three command buttons to one handler. On the
 * first request, Page_Load calls BindForm, which shows the columns the licence allows, fetches the
 * balance through the provider's method, fills the labels and picks which buttons appear. Buying
 * first stores the pack list in the session and then opens the packs window. A pack left in the
 * session is reported on the next first load. Reload goes through a Yes/No box tied to
 * lbConfirmReload, whose handler starts ReloadThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.EDI;
using Web.WebUserControls;
using DorneTia;
using static Web.ETPH;

namespace Web.LanriVik
{
    /// <summary>
    /// Electronic documents
    /// </summary>
    public partial class ElectronicDocuments : WebUIBasePage
    {
        #region Constants

        /// <summary>
        /// Page option identifier in use in this page
        /// </summary>
        public new const string UsedPageOptionID = "utilsElectronicDocuments";

        #endregion
        #region Properties

        /// <summary>
        /// Copied from Window.ID in OnInit. ReloadThread hands it to the progress box as the window
        /// in which to run reloadPage() after a successful reload.
        /// </summary>
        private string WindowParentID = "";
        public override string PageOptionID { get { return UsedPageOptionID; } }
        /// <summary>
        /// Left unassigned when there is no configuration row. Every provider check below then sees
        /// the enum's default value. A value that matches neither Saphety nor SAFE gives an empty
        /// balance in BindForm and makes LoadPacks return false.
        /// </summary>
        private eElectronicDocumentsProvider provider;

        #endregion
        #region Form events

        protected override void OnInit(EventArgs e)
        {
            // One handler serves all three buttons and switches on the command name given in
            // InitButton ("Details", "BuyPacks", "Reload"). Close is not wired here because it
            // only runs client script.
            wucButtonBuyPacks.OnButtonClick += wucButton_OnCommand;
            wucButtonDetails.OnButtonClick += wucButton_OnCommand;
            wucButtonReload.OnButtonClick += wucButton_OnCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmReload.ID, "ButtonYes");

            WindowParentID = Window.ID;

            // SingleOrDefault throws if more than one configuration row exists. When there are
            // none, provider is not set.
            ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
            if (electronicDocumentsConfiguration != null)
            {
                provider = (eElectronicDocumentsProvider)electronicDocumentsConfiguration.Provider;
            }

            base.OnInit(e);
            AddCSS(CurrentSession.Style.FileList);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a message from an earlier postback disappears unless
            // BindForm or LoadPacks shows it again.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucButtonDetails.InitButton("Details", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonBuyPacks.InitButton("BuyPacks", "", wucButton.eType.Orange, wucButton.eState.Enable);
                // Shows the loading panel in the browser before the postback, so it stays visible
                // while LoadPacks contacts the provider.
                wucButtonBuyPacks.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();
                wucButtonReload.InitButton("Reload", "", wucButton.eType.Orange, wucButton.eState.Enable);

                //Eliminate HTTPS Warning of secure/non-secure content
                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);


                //Bind the form
                BindForm();

                //Check if something it is coming from the packages form
                cElectronicDocumentsPack electronicDocumentsBoughtPack = (cElectronicDocumentsPack)Session[ElectronicDocumentsPacks.SESSION_NAME_ELECTRONIC_DOCUMENTS_BOUGHT_PACK];
                // A pack stored under the packs page's session key is reported once and then
                // removed, so the success message does not come back on later loads.
                if (electronicDocumentsBoughtPack != null)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Information, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ElectronicDocumentsPackBuyingSuccessfully", new object[] { electronicDocumentsBoughtPack.AsString(Resource) }));
                    Session.Remove(ElectronicDocumentsPacks.SESSION_NAME_ELECTRONIC_DOCUMENTS_BOUGHT_PACK);
                }
            }
            // Runs on postbacks too, so the Escape key keeps closing the window after any server
            // round trip.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
        #region Bind form

        private void BindForm()
        {
            // These two flags only control whether the header and value cells are visible. All six
            // labels are filled below either way.
            bool isAvailableEDI = Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI);
            bool isAvailablePDF = Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);
            //Header
            TDHeaderEDI.Visible = isAvailableEDI;
            TDAcquiredEDI.Visible = isAvailableEDI;
            TDTotalEDI.Visible = isAvailableEDI;
            TDAvailableEDI.Visible = isAvailableEDI;

            TDHeaderPDF.Visible = isAvailablePDF;
            TDAcquiredPDF.Visible = isAvailablePDF;
            TDTotalPDF.Visible = isAvailablePDF;
            TDAvailablePDF.Visible = isAvailablePDF;

            // A fresh Balance has every count at zero and Updated false. A provider other than
            // Saphety or SAFE keeps it, which leads to the error branch at the end.
            Balance balance = new Balance();

            if (provider == eElectronicDocumentsProvider.Saphety)
            {
                balance = GetBalanceSaphety();
            }
            else if (provider == eElectronicDocumentsProvider.SAFE)
            {
                balance = GetBalanceSAFE();
            }

            lblAcquiredEDI.Text = balance.AcquiredEDI.ToString();
            lblAcquiredPDF.Text = balance.AcquiredPDF.ToString();
            lblAvailableEDI.Text = balance.AvailableEDI.ToString();
            lblAvailablePDF.Text = balance.AvailablePDF.ToString();
            lblTotalEDI.Text = balance.TotalEDI.ToString();
            lblTotalPDF.Text = balance.TotalPDF.ToString();

            //Paint in red if are no balance left
            if (balance.AvailableEDI <= 0)
            {
                lblAvailableEDI.CssClass = "cFormLabelError";

            }
            if (balance.AvailablePDF <= 0)
            {
                lblAvailablePDF.CssClass = "cFormLabelError";
            }

            // Updated is always true for Saphety. For SAFE it is true only when the remote account
            // statement came back. For SAFE no button visibility is set in this branch, so the
            // buttons keep their declared state.
            if (balance.Updated)
            {
                if (provider == eElectronicDocumentsProvider.Saphety)
                {
                    // Only Saphety data is checked for consistency. Any result other than AllOk
                    // hides Details and BuyPacks, shows Reload, and puts the result's numeric
                    // value into the warning text.
                    Communication.eConsistencyResult result = new Communication(CompanyDatabase).CheckInformationConsistency(CurrentSession.ApplicationInfo.Registration.SerialNumber);
                    if (result != Communication.eConsistencyResult.AllOk )
                    {
                        wucButtonDetails.Visible = false;
                        wucButtonBuyPacks.Visible = false;
                        wucButtonReload.Visible = true;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ElectronicDocumentsInformationConsistencyResult", new object[] { (byte)result }), false);
                        return;
                    }
                    else
                    {
                        wucButtonDetails.Visible = true;
                        wucButtonBuyPacks.Visible = true;
                        wucButtonReload.Visible = false;
                    }
                }
            }
            else
            {
                // Without a balance every action is hidden and only Close remains.
                wucButtonDetails.Visible = false;
                wucButtonBuyPacks.Visible = false;
                wucButtonReload.Visible = false;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsErrorGettingBalance"), false);
            }
        }

        /// <summary>
        /// Holds the figures for one rendering. Acquired comes from purchases. Total and Available
        /// are filled per provider as mapped in GetBalanceSaphety and GetBalanceSAFE.
        /// </summary>
        private class Balance
        {
            public int AcquiredEDI;
            public int AcquiredPDF;
            public int AvailableEDI;
            public int AvailablePDF;
            public int TotalEDI;
            public int TotalPDF;
            public bool Updated;
        }

        /// <summary>
        /// Reads everything from the local database and makes no remote call. Acquired counts are
        /// the summed Quantity of local transactions per pack type. Available and total come from
        /// the single balance row.
        /// </summary>
        private Balance GetBalanceSaphety()
        {
            Balance balance = new Balance();

            IQueryable<ElectronicDocumentsTransaction> ediElectronicDocumentsTransaction = CompanyDatabase.ElectronicDocumentsTransactions.Where(edt => edt.PackType == (byte)eElectronicDocumentsPackType.EDI);
            // Any() guards Sum because a database LINQ provider can fail when summing an empty set
            // (SQL SUM returns NULL). With no rows, Acquired stays 0.
            if (ediElectronicDocumentsTransaction.Any())
            {
                balance.AcquiredEDI = ediElectronicDocumentsTransaction.Sum(edt => edt.Quantity);
            }
            IQueryable<ElectronicDocumentsTransaction> pdfElectronicDocumentsTransaction = CompanyDatabase.ElectronicDocumentsTransactions.Where(edt => edt.PackType == (byte)eElectronicDocumentsPackType.PDF);
            if (pdfElectronicDocumentsTransaction.Any())
            {
                balance.AcquiredPDF = pdfElectronicDocumentsTransaction.Sum(edt => edt.Quantity);
            }

            // A missing balance row yields zeros through the ?? fallbacks. Updated is still set to
            // true, so the page shows zeros rather than an error.
            ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();

            balance.AvailableEDI = electronicDocumentsBalance?.EDI ?? 0;
            balance.AvailablePDF = electronicDocumentsBalance?.PDF ?? 0;
            balance.TotalEDI = electronicDocumentsBalance?.TotalEDI ?? 0;
            balance.TotalPDF = electronicDocumentsBalance?.TotalPDF ?? 0;
            balance.Updated = true;

            return balance;
        }

        /// <summary>
        /// Asks the SAFE service to update the balance and maps the statement onto the PDF fields
        /// only. TotalCreditLimit becomes Acquired, TotalCreditsUsed becomes Total and
        /// CreditBalance becomes Available, while the EDI fields stay 0. On success it imports the
        /// purchase history. On error it logs one "ID - Description" line per error and returns
        /// with Updated false. If neither part comes back, it returns the empty balance without
        /// logging.
        /// </summary>
        private Balance GetBalanceSAFE()
        {
            Balance balance = new Balance();

            SAFE.Communication communication = SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
            (SAFE.ErrorResponseDto error, SAFE.CompanyAccountStatementTotalResponseDto accountStatementTotal) = communication.UpdateBalance();
            if (accountStatementTotal != null)
            {
                balance.AcquiredPDF = accountStatementTotal.TotalCreditLimit;
                balance.TotalPDF = accountStatementTotal.TotalCreditsUsed;
                balance.AvailablePDF = accountStatementTotal.CreditBalance;
                balance.Updated = true;

                // Runs only after a successful balance read, reusing the same communication
                // object.
                CheckSAFETransactions(communication);
            }
            else if (error != null)
            {
                string errorMessage = "";
                foreach (SAFE.ErrorContent errorContent in error.Errors)
                {
                    errorMessage += $"{errorContent.ID} - {errorContent.Description}{Environment.NewLine}";
                }

                LogTools.Add(LogTools.eType.Warning, Resource.GetString("ElectronicDocumentsSAFECommunicationErrorSubject"), errorMessage);
            }

            return balance;
        }

        /// <summary>
        /// Imports the SAFE purchase history into local transactions, but only while no PDF_SAFE
        /// transaction exists locally. Once any exists, later loads skip the remote calls entirely.
        /// </summary>
        private void CheckSAFETransactions(SAFE.Communication SAFECommunication)
        {
            if (!CompanyDatabase.ElectronicDocumentsTransactions.Any(edt => edt.PackType == eElectronicDocumentsPackType.PDF_SAFE.AsByte()))
            {
                //Nunca comprou pacotes
                int currentPage = 0;
                // null lets the first request use the server's page size. Later requests reuse the
                // page size and page number reported back.
                int? currentPageSize = null;
                int totalItems = 0;
                while (true)
                {
                    (SAFE.ErrorResponseDto error, SAFE.PurchaseHistoryResponseDto purchaseHistory) purchaseHistoryResult = SAFECommunication.GetPackagePurchaseHistory(currentPage + 1, currentPageSize);
                    if (purchaseHistoryResult.purchaseHistory != null)
                    {
                        currentPage = purchaseHistoryResult.purchaseHistory.PagingInformation.PageNumber;
                        currentPageSize = purchaseHistoryResult.purchaseHistory.PagingInformation.PageSize;
                        totalItems = purchaseHistoryResult.purchaseHistory.PagingInformation.TotalItems;

                        int i = 1;
                        // Items are added in creation-date order within the page. The sequence
                        // number i starts at 1 again for each page.
                        foreach (SAFE.PackagePurchaseHistoryResponseDto packagePurchaseHistoryResponseDto in purchaseHistoryResult.purchaseHistory.PackagePurchaseHistoryResponseDto.OrderBy(d => d.CreationDate))
                        {
                            Communication electronicDocumentsEDI = new Communication(CompanyDatabase);
                            electronicDocumentsEDI.AddTransaction(CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.UserAccount.ID, i++, packagePurchaseHistoryResponseDto.PackageID, packagePurchaseHistoryResponseDto.Designation, eElectronicDocumentsPackType.PDF_SAFE, packagePurchaseHistoryResponseDto.NumberOfCredits, packagePurchaseHistoryResponseDto.CreationDate);
                        }

                        // Stops after the page that reaches the reported total. Example: page size
                        // 20 and 45 items give 20<45 and then 40<45, so a third page is fetched,
                        // and 60>=45 ends the loop. Because currentPageSize is nullable, a null
                        // size makes the comparison false.
                        if ((currentPage * currentPageSize) >= totalItems)
                        {
                            break;
                        }
                    }
                    else if (purchaseHistoryResult.error != null)
                    {
                        string errorMessage = "";
                        foreach (SAFE.ErrorContent errorContent in purchaseHistoryResult.error.Errors)
                        {
                            errorMessage += $"{errorContent.ID} - {errorContent.Description}{Environment.NewLine}";
                        }
                        LogTools.Add(LogTools.eType.Warning, Resource.GetString("ElectronicDocumentsSAFECommunicationErrorSubject"), errorMessage);

                        break;
                    }
                }
            }
        }

        #endregion
        #region Window events

        /// <summary>
        /// Details opens the details window directly. BuyPacks opens the packs window only after
        /// the pack list has been stored in the session. Reload only asks for confirmation here.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Details":
                    Window.Open("ElectronicDocumentsDetails", "|ElectronicDocumentsDetails", string.Format("{0}ElectronicDocumentsDetails.aspx{1}", CurrentSession.Path.HTTP.LanriVik, GetPageOperationURLParameters("?")), 800, 390, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "BuyPacks":
                    // When LoadPacks returns false no window opens. Any error message was already
                    // shown by LoadPacksSaphety.
                    if (LoadPacks())
                    {
                        Window.Open("ElectronicDocumentsPacks", "|ElectronicDocumentsPacks", string.Format("{0}ElectronicDocumentsPacks.aspx{1}", CurrentSession.Path.HTTP.LanriVik, GetPageOperationURLParameters("?")), 650, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }
                    break;

                case "Reload":
                    // The Yes button runs the progress script bound to lbConfirmReload, whose
                    // postback reaches lbConfirmReload_Command.
                    MessageBox.Show(this, "ElectronicDocumentsReloadConfirmationMessage", "", Resource.GetString("ElectronicDocumentsReloadConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, ProgressBox.GetMessageBoxProgressScript(Page, lbConfirmReload.ClientID));
                    break;
            }
        }


        /// <summary>
        /// Chooses the pack source by provider. A provider that is neither Saphety nor SAFE returns
        /// false, so no packs window opens.
        /// </summary>
        private bool LoadPacks()
        {
            bool loaded = false;
            if (provider == eElectronicDocumentsProvider.Saphety)
            {
                loaded = LoadPacksSaphety();
            }
            else if (provider == eElectronicDocumentsProvider.SAFE)
            {
                loaded = LoadPacksSAFE();
            }

            return loaded;
        }

        /// <summary>
        /// Fetches packs for the registration serial number and trims them to the licence options.
        /// Without the EDI option only PDF and PDF_SAFE packs remain. Without the PDF option only
        /// EDI packs remain. Without both the stored list is empty, but true is still returned. An
        /// empty fetch with no exception returns false and shows nothing.
        /// </summary>
        private bool LoadPacksSaphety()
        {
            ETPH electronicDocuments = new ETPH(null);

            List<cElectronicDocumentsPack> electronicDocumentsPacks = electronicDocuments.GetElectronicDocumentsPacks(CurrentSession.ApplicationInfo.Registration.SerialNumber);
            if (electronicDocumentsPacks.Any())
            {
                List<cElectronicDocumentsPack> accessiblePacks = electronicDocumentsPacks;
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI))
                {
                    accessiblePacks = accessiblePacks.Where(p => p.Type == eElectronicDocumentsPackType.PDF || p.Type == eElectronicDocumentsPackType.PDF_SAFE).ToList();
                }
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF))
                {
                    accessiblePacks = accessiblePacks.Where(p => p.Type == eElectronicDocumentsPackType.EDI).ToList();
                }

                Session[ElectronicDocumentsPacks.SESSION_NAME_ELECTRONIC_DOCUMENTS_PACKS] = accessiblePacks;

                return true;
            }
            else if (electronicDocuments.LastException != null)
            {
                // The exception is logged with the current request, and a generic load error is
                // shown to the user.
                LogTools.Add(LogTools.eType.FatalError, electronicDocuments.LastException.Message, Global.GetFormatedException(electronicDocuments.LastException, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsErrorLoadingPacks"));
            }
            return false;
        }

        /// <summary>
        /// Converts every package offered by SAFE into a PDF_SAFE pack with its credits, currency
        /// and price, with no licence filtering. When no package list comes back it returns false
        /// and shows no message.
        /// </summary>
        private bool LoadPacksSAFE()
        {
            (SAFE.ErrorResponseDto error, List<SAFE.PackageResponseDto> packageResponseDto) availablePackagesResult = SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber).GetAvailablePackages();
            if (availablePackagesResult.packageResponseDto != null)
            {
                List<cElectronicDocumentsPack> electronicDocumentsPacks = new List<cElectronicDocumentsPack>();
                foreach (SAFE.PackageResponseDto packageResponseDto in availablePackagesResult.packageResponseDto)
                {
                    electronicDocumentsPacks.Add(new cElectronicDocumentsPack
                    {
                        Code = packageResponseDto.PackageID,
                        Designation = packageResponseDto.Designation,
                        Type = eElectronicDocumentsPackType.PDF_SAFE,
                        Quantity = packageResponseDto.NumberOfCredits,
                        CurrencyCode = packageResponseDto.Currency,
                        Value = Convert.ToDecimal(packageResponseDto.Price)
                    });
                }

                Session[ElectronicDocumentsPacks.SESSION_NAME_ELECTRONIC_DOCUMENTS_PACKS] = electronicDocumentsPacks;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the reload on a new thread, so this postback returns while the progress box
        /// reports the work.
        /// </summary>
        protected void lbConfirmReload_Command(object sender, CommandEventArgs e)
        {
            Global.CallMethodInANewThread(new System.Threading.ThreadStart(ReloadThread));
        }

        /// <summary>
        /// Marks the progress box as running (step 1 of 3), then asks the server to reload the
        /// stats for this registration and user. On success it sets the parent window ID and tells
        /// the box to run reloadPage() and close after a delay. On failure it ends with a warning:
        /// the exception text when an exception was recorded (also logged), otherwise a plain
        /// not-successful message.
        /// </summary>
        private void ReloadThread()
        {
            ProgressBox.cInfo progressBoxInfo = ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 1, 3, Resource.GetFormatedString("ElectronicDocumentsReloading"));
            Communication electronicDocuments = new Communication(CompanyDatabase);
            if (electronicDocuments.ReloadStatsFromServer(CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.UserAccount.ID))
            {
                // Must be set before the closing call so the reloadPage() script runs in the
                // window that opened the reload.
                progressBoxInfo.WindowIDToExecuteJavascript = WindowParentID;
                ProgressBox.SetInfo(Page, ProgressBox.eStates.DelayExecuteScriptAndClose, -1, -1, Resource.GetString("ElectronicDocumentsReloadResultMessageSuccess"), false, false, "reloadPage();");
            }
            else
            {
                string message;
                if (electronicDocuments.LastException != null)
                {
                    message = Resource.GetString("ElectronicDocumentsReloadResultMessageException");
                    LogTools.Add(LogTools.eType.FatalError, electronicDocuments.LastException.Message, Global.GetFormatedException(electronicDocuments.LastException, null));
                }
                else
                {
                    message = Resource.GetString("ElectronicDocumentsReloadResultMessageNotSuccess");
                }

                ProgressBox.EndWithWarning(Page, message);
            }
        }
        #endregion
    }
}
