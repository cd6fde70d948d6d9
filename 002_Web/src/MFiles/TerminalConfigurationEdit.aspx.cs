/*
 * Edits one terminal configuration record in a web page. OnInit loads the record into the
 * terminalConfiguration field on every request, or builds defaults for a new terminal. Page_Load
 * builds the license-dependent tab strips each time. On first load only, it fills every dropdown
 * and then copies the record into the controls through BindForm. The connection-type handlers show
 * or hide address, port and serial rows and rebuild the printer and cash drawer lists. ConfirmForm
 * copies the controls back, saves the record and any document-type overrides held in session, and
 * handles a change of end-of-day type. Three session keys hold the printer driver ID, the
 * document-type overrides read on save, and the scale settings stored before the scale test window
 * opens.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
#endregion

namespace Web.MFiles
{
    public partial class TerminalConfigurationEdit : WebUIBasePage
    {
        /// <summary>
        /// Holds the POS printer driver ID in session under SESSION_NAME_POSPRINTER_CONFIG.
        /// BindForm stores the record's value on first load, and ConfirmForm reads it back into
        /// PrinterDriverID, so the value survives every postback between those two points. Null
        /// means no driver is set.
        /// </summary>
        public class cPOSPrinterConfig
        {
            public int? PrinterDriverID;
        }

        /// <summary>
        /// Session key for the cPOSPrinterConfig instance. It is removed on first load, so a new
        /// edit window does not inherit a previous one, and again after a successful save.
        /// </summary>
        public const string SESSION_NAME_POSPRINTER_CONFIG = "TerminalConfigurationPOSPrinterConfig";

        /// <summary>
        /// One per-terminal override of a document type, taken from the SESSION_NAME_DOCUMENT_TYPES
        /// list when the form is confirmed. An ID above zero marks an existing
        /// TerminalConfigurationDocumentType row that can be updated or deleted. Zero or less means
        /// no row exists yet, so a new one is inserted if the override has content.
        /// </summary>
        public class cDocumentType
        {
            public int ID;
            public DocumentType DocumentType;
            public string ReportName;
            public Nullable<bool> PrintLogo_POS;
            public Nullable<bool> PrintLogo_Retail;

            /// <summary>
            /// Decides whether the override deserves a database row. ConfirmForm updates or inserts
            /// it when this is true, and deletes an existing row when it is false. A logo flag
            /// counts even when it is false, because only null means not set. Example: ReportName
            /// empty, PrintLogo_POS false and PrintLogo_Retail null gives true. All three empty or
            /// null gives false.
            /// </summary>
            public bool HasCustomContent()
            {
                return !string.IsNullOrEmpty(ReportName) ||
                       PrintLogo_POS != null ||
                       PrintLogo_Retail != null;
            }
        }

        /// <summary>
        /// Session key for the List&lt;cDocumentType&gt; that ConfirmForm applies after saving the
        /// configuration, when the entry is present. Removed on first load and after a successful
        /// save.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_TYPES = "TerminalConfigurationDocumentTypes";

        /// <summary>
        /// Session key under which the TestScale command stores the configuration with the form's
        /// current scale settings before opening the test window. It is removed on first load but,
        /// unlike the other two keys, not after saving.
        /// </summary>
        public const string SESSION_NAME_TERMINAL_CONFIGURATION_SCALE = "TerminalConfigurationScale";


        #region Properties

        /// <summary>
        /// The record being edited. It starts as a new entity so that an insert has an object to
        /// fill, and LoadTerminalConfiguration replaces it with the stored row when the page has an
        /// operation ID. Because OnInit calls LoadTerminalConfiguration on every request, changes
        /// made to it by one postback are lost unless that postback submits them.
        /// </summary>
        private DorneTia.TerminalConfiguration terminalConfiguration = new DorneTia.TerminalConfiguration();

        /// <summary>
        /// Fixed identifier this page reports through the WebUIBasePage override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileTerminalConfiguration"; }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// All four buttons share wucButton_OnCommand, which switches on the command name given to
        /// InitButton. Handlers are attached before base.OnInit, and the record is loaded
        /// afterwards. This order means terminalConfiguration is filled before Page_Load and before
        /// any postback event handler reads it. Cancel gets no server handler; Page_Load gives it a
        /// client-side close script instead.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonDocumentTypes.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonTesteScale.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonRemovePrinterRedirection.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            this.LoadTerminalConfiguration();
        }

        /// <summary>
        /// Runs on every request. It clears the message panel, rebuilds the tab strips, wires the
        /// service-zone code lookup and refreshes the tooltips that depend on the connection types.
        /// Dropdown filling and BindForm happen only on first load. If they ran on a postback, the
        /// values the user had posted would be replaced by the stored record.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            this.wucTVMain.multiview = this.MVMain;
            // Each tab keeps its fixed number whether or not earlier tabs are added. Example:
            // without the POS license the main tabs carry 0, 1 and 3, and the peripheral tab keeps
            // number 3.
            List<wucTabView.cTab> MainTabs = new List<wucTabView.cTab>();
            MainTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabGeneric", 0));
            MainTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabRetail", 1));
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                MainTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPOS", 2));
            }
            // The peripheral tab is always shown outside SaaS. Under SaaS it appears only with the
            // POS or the labels license.
            if (
                (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) ||
                (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS)) ||
                (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels))
               )
            {
                MainTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeripheric", 3));
            }
            this.wucTVMain.AddTabs(MainTabs.ToArray());

            this.wucTVPeripheral.multiview = this.MVPeripheral;
            List<wucTabView.cTab> PeripheralTabs = new List<wucTabView.cTab>();
            PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPrinter", 0));
            // The pole display, cash drawer and scale tabs, the two payment-device tabs and the
            // pole display sub-tabs all need the POS license. The cash payment system and card
            // terminal tabs each also need their own license. Without the POS license the
            // peripheral strip holds only the printer tab.
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPoleDisplay", 1));
                PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericCashDrawer", 2));
                PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericScale", 3));
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CashPaymentManagementSystem))
                {
                    PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericCashPaymentManagementSystem", 4));
                }
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CardPaymentTerminal))
                {
                    PeripheralTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabCardPaymentTerminal", 5));
                }

                this.wucTVPoleDisplay.multiview = this.MVPoleDisplay;
                List<wucTabView.cTab> PoleDisplayTabs = new List<wucTabView.cTab>();
                PoleDisplayTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPoleDisplayConnection", 0));
                PoleDisplayTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPoleDisplayMessages", 1));
                this.wucTVPoleDisplay.AddTabs(PoleDisplayTabs.ToArray());
            }
            this.wucTVPeripheral.AddTabs(PeripheralTabs.ToArray());

            this.wucTVPrinters.multiview = this.MVPrinters;
            List<wucTabView.cTab> PrinterTabs = new List<wucTabView.cTab>();
            // Printer sub-tabs are added as follows: generic printers only outside SaaS, POS
            // printers with the POS license, and label printers with the labels license. Under
            // SaaS with neither license this strip receives an empty tab array.
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                PrinterTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPrintersGeneric", 0));
            }
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                PrinterTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPrintersPOS", 1));
            }
            if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels))
            {
                PrinterTabs.Add(new wucTabView.cTab("|TerminalConfigurationTabPeriphericPrintersLabels", 2));
            }
            this.wucTVPrinters.AddTabs(PrinterTabs.ToArray());

            // Ties the service-zone code box, its designation label and its validator to the
            // GetServiceZoneDesignationFromCode web method through WebServiceCall.UpdateOnChange.
            // On the server side, UpdateDesignationsFromCode below fills the same label on each
            // request.
            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtServiceZoneCode, 
                this.lblServiceZoneDesignation, 
                "GetServiceZoneDesignationFromCode", this.rfvServiceZoneCode);

            this.RegisterTextboxHelp(this.txtServiceZoneCode, this.wucHLServiceZoneCode);

            if (!this.IsPostBack)
            {
                // First load only. These calls drop session data left from an earlier edit, so the
                // new window starts from the stored record and not from another window's pending
                // choices.
                this.Session.Remove(SESSION_NAME_POSPRINTER_CONFIG);
                this.Session.Remove(SESSION_NAME_DOCUMENT_TYPES);
                this.Session.Remove(SESSION_NAME_TERMINAL_CONFIGURATION_SCALE);

                // Pole displays
                this.ddlPoleDisplay.Items.Add(new ListItem("", ""));
                // Inactive pole displays are listed only when this terminal already uses one,
                // prefixed with "* " so that the assignment still shows and can be saved back.
                // Example: an inactive display named Front appears as "* Front". Scales below
                // follow the same rule, and so do cash drawers in RefreshCashDrawers.
                foreach (PoleDisplay poleDisplay in this.CompanyDatabase.PoleDisplays.OrderBy(pd => pd.Designation))
                {
                    if (poleDisplay.IsActive || poleDisplay.ID == this.terminalConfiguration.PoleDisplayID)
                    {
                        this.ddlPoleDisplay.Items.Add(new ListItem((poleDisplay.IsActive ? "" : "* ") + poleDisplay.Designation, poleDisplay.ID.ToString()));
                    }
                }

                // Scales
                this.ddlScale.Items.Add(new ListItem("", ""));
                foreach (Scale scale in this.CompanyDatabase.Scales.OrderBy(s => s.Designation))
                {
                    if (scale.IsActive || scale.ID == this.terminalConfiguration.ScaleID)
                    {
                        this.ddlScale.Items.Add(new ListItem((scale.IsActive ? "" : "* ") + scale.Designation, scale.ID.ToString()));
                    }
                }

                // Printers
                this.ddlPrinterPOS.Items.Add(new ListItem("", ""));
                this.ddlPrinterLabels.Items.Add(new ListItem("", ""));
                this.ddlPrinterReports.Items.Add(new ListItem("", ""));
                this.ddlPrinterRetailDocuments.Items.Add(new ListItem("", ""));
                this.ddlPrinterSupplierDocuments.Items.Add(new ListItem("", ""));
                // Every printer installed on the web server fills all five printer lists, sorted
                // by name and placed after an empty first item. Item text and value are the same
                // printer name. The POS and labels lists are rebuilt afterwards by their
                // connection-type handlers when BindForm calls them.
                foreach (string printer in SystemInfo.Server.GetInstalledPrinters().OrderBy(p => p))
                {
                    this.ddlPrinterPOS.Items.Add(new ListItem(printer));
                    this.ddlPrinterLabels.Items.Add(new ListItem(printer));

                    this.ddlPrinterReports.Items.Add(new ListItem(printer));
                    this.ddlPrinterRetailDocuments.Items.Add(new ListItem(printer));
                    this.ddlPrinterSupplierDocuments.Items.Add(new ListItem(printer));
                }

                // Cash payment management systems
                this.ddlCashPaymentManagementSystemModelType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemModelType" + ((byte)eCashPaymentManagementSystemModelType.None).ToString()), ((byte)eCashPaymentManagementSystemModelType.None).ToString()));
                // Each item's value is the enum member's byte value as text, and its label comes
                // from a resource key built from the same number. This keeps the saved byte and
                // the displayed text paired. The card terminal models below are built the same
                // way.
                this.ddlCashPaymentManagementSystemModelType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemModelType" + ((byte)eCashPaymentManagementSystemModelType.CashlogyPOS1500).ToString()), ((byte)eCashPaymentManagementSystemModelType.CashlogyPOS1500).ToString()));
                this.ddlCashPaymentManagementSystemModelType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemModelType" + ((byte)eCashPaymentManagementSystemModelType.VNE).ToString()), ((byte)eCashPaymentManagementSystemModelType.VNE).ToString()));

                // Card payment terminals
                this.ddlCardPaymentTerminalModelType.Items.Add(new ListItem(this.Resource.GetString("CardPaymentTerminalModelType" + ((byte)eCardPaymentTerminalType.GAP).ToString()), ((byte)eCardPaymentTerminalType.GAP).ToString()));
                this.ddlCardPaymentTerminalModelType.Items.Add(new ListItem(this.Resource.GetString("CardPaymentTerminalModelType" + ((byte)eCardPaymentTerminalType.JCC).ToString()), ((byte)eCardPaymentTerminalType.JCC).ToString()));
                this.ddlCardPaymentTerminalModelType.Items.Add(new ListItem(this.Resource.GetString("CardPaymentTerminalModelType" + ((byte)eCardPaymentTerminalType.ECR).ToString()), ((byte)eCardPaymentTerminalType.ECR).ToString()));

                // The validators for the cash drawer fund, the turnover limit and the
                // payment-system fund value accept numbers with the local currency's article
                // decimals. BindForm formats the same fields with a string built from those
                // decimals, so a value shown on load passes validation unchanged.
                Currency CurrencyInfo = (new BFCurrency(CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID));
                this.revPOSCashDrawerFundValue.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, CurrencyInfo.ArticleDecimals, true);
                this.revPOSTurnOverLimit.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, CurrencyInfo.ArticleDecimals, true);
                this.revCashPaymentManagementSystemFundValue.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, CurrencyInfo.ArticleDecimals, true);

                // Price types are listed in this order: default first, then the sale prices
                // visible in the general configuration, then the three cost prices. BindForm
                // selects the stored PriceType among these values through SetSafeDropdownValue.
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeDefault"), ((int)ePriceType.Default).ToString()));
                this.FillWithPriceTypes<ePriceType>(this.generalConfiguration.VisibleSalePrices, ref this.ddlPriceType, "SalesPrice{0}", "PriceTypeSalesPrice{0}");
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeAverageCostPrice"), ((byte)ePriceType.AverageCost).ToString()));
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeNetCostPrice"), ((byte)ePriceType.NetCost).ToString()));
                this.ddlPriceType.Items.Add(new ListItem(this.Resource.GetString("PriceTypeGrossCostPrice"), ((byte)ePriceType.GrossCost).ToString()));
                // The login-start options depend on licenses. Main page and utils dashboard are
                // always listed; POS, MWI and the preparation center monitor are listed only with
                // their licenses. A stored option whose license is missing finds no item when
                // BindForm selects it.
                this.ddlDefaultOptionAfterLogin.Items.Add(new ListItem(this.Resource.GetString("DefaultOptionAfterLoginMainPage"), ((byte)eDefaultOptionAfterLogin.MainPage).ToString()));
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
                {
                    this.ddlDefaultOptionAfterLogin.Items.Add(new ListItem(this.Resource.GetString("DefaultOptionAfterLoginPOS"), ((byte)eDefaultOptionAfterLogin.POS).ToString()));
                }
                this.ddlDefaultOptionAfterLogin.Items.Add(new ListItem(this.Resource.GetString("DefaultOptionAfterLoginUtilsDashboard"), ((byte)eDefaultOptionAfterLogin.UtilsDashboard).ToString()));
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.MWI))
                {
                    this.ddlDefaultOptionAfterLogin.Items.Add(new ListItem(this.Resource.GetString("DefaultOptionAfterLoginMWIDocumentIssue"), ((byte)eDefaultOptionAfterLogin.MWIDocumentIssue).ToString()));
                }
                if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.PreparationCenterMonitor))
                {
                    this.ddlDefaultOptionAfterLogin.Items.Add(new ListItem(this.Resource.GetString("DefaultOptionAfterLoginPreparationCenterMonitor"), ((byte)eDefaultOptionAfterLogin.PreparationCenterMonitor).ToString()));
                }

                // The value "0" stands for all centers here and for no visual interface below.
                // ConfirmForm turns any value not above zero into a null ID. Only active centers
                // and interfaces are listed, so a stored inactive one finds no item in BindForm.
                this.ddlPreparationCenterMonitor.Items.Add(new ListItem(this.Resource.GetString("TerminalConfigurationPreparationCenterAll"), "0"));
                foreach (PreparationCenter PreparationCenter in this.CompanyDatabase.PreparationCenters.Where(vi => vi.IsActive))
                {
                    this.ddlPreparationCenterMonitor.Items.Add(new ListItem(PreparationCenter.Designation, PreparationCenter.ID.ToString()));
                }

                this.ddlVisualInterface.Items.Add(new ListItem(this.Resource.GetString("TerminalConfigurationVisualInterfaceNotDefined"), "0"));
                foreach (VisualInterface VisualInterface in this.CompanyDatabase.VisualInterfaces.Where(vi => vi.IsActive))
                {
                    this.ddlVisualInterface.Items.Add(new ListItem(VisualInterface.Designation, VisualInterface.ID.ToString()));
                }

                // Only Automatic and ManualGeneral are offered per terminal. A change between them
                // triggers the working-date reset and session handling at the end of ConfirmForm.
                this.ddlEndOfDayType.Items.Add(new ListItem(this.Resource.GetString("TerminalConfigurationEndOfDayTypeAutomatic"), ((int)eGeneralConfigurationEndOfDayType.Automatic).ToString()));
                this.ddlEndOfDayType.Items.Add(new ListItem(this.Resource.GetString("TerminalConfigurationEndOfDayTypeManual"), ((int)eGeneralConfigurationEndOfDayType.ManualGeneral).ToString()));

                // Local connection types appear only outside SaaS, so under SaaS each connection
                // dropdown starts at its first remote option. The POS printer also offers
                // RemoteXML, and the cash drawer also offers Printer. Labels, pole display and
                // scale offer only Local and Remote.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlPrinterPOSConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                    this.ddlPrinterLabelsConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                }
                this.ddlPrinterPOSConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));
                this.ddlPrinterPOSConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemoteXML"), ((byte)ePeripheralConnectionType.RemoteXML).ToString()));
                this.ddlPrinterLabelsConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlPoleDisplayConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                }
                this.ddlPoleDisplayConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlCashDrawerConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                }
                this.ddlCashDrawerConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));
                this.ddlCashDrawerConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypePrinter"), ((byte)ePeripheralConnectionType.Printer).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlScaleConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                }
                this.ddlScaleConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));

                this.ddlPrinterLabelsBarCodeType.Items.Add(new ListItem(this.Resource.GetString("PrinterLabelsBarCodeDefault"), ((byte)eLabelsBarCodeType.Default).ToString()));
                this.ddlPrinterLabelsBarCodeType.Items.Add(new ListItem(this.Resource.GetString("PrinterLabelsBarCodeCode39"), ((byte)eLabelsBarCodeType.Code39).ToString()));
                this.ddlPrinterLabelsBarCodeType.Items.Add(new ListItem(this.Resource.GetString("PrinterLabelsBarCodeEAN13"), ((byte)eLabelsBarCodeType.EAN13).ToString()));
                this.ddlPrinterLabelsBarCodeType.Items.Add(new ListItem(this.Resource.GetString("PrinterLabelsBarCodeEAN8"), ((byte)eLabelsBarCodeType.EAN8).ToString()));

                this.ddlPrinterPOSProcessedBy.Items.Add(new ListItem(this.Resource.GetString("PeripheralProcessedByServer"), ((byte)ePeripheralProcessedBy.Server).ToString()));
                this.ddlPrinterPOSProcessedBy.Items.Add(new ListItem(this.Resource.GetString("PeripheralProcessedByClient"), ((byte)ePeripheralProcessedBy.Client).ToString()));

                // BFPrint fills the default label template list with the templates available for
                // the session company's number.
                BFPrint bfPrint = new BFPrint(this.CompanyDatabase, this.CurrentSession.ApplicationInfo);
                bfPrint.FillAvailableLabelTemplates(this.CurrentSession.Company.Number, ref this.ddlPrinterLabelsDefaultTemplate);

                // The cash payment system and card terminal connection lists each hold the single
                // RemoteTCPIP item, so their check buttons take the device-ping branch.
                this.ddlCashPaymentManagementSystemConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemoteTCPIP"), ((byte)ePeripheralConnectionType.RemoteTCPIP).ToString()));

                this.ddlCashPaymentManagementSystemEndOfDayType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemEndOfDayTypeWithdrawAll"), ((byte)eCashPaymentManagementSystemEndOfDayType.WithdrawAll).ToString()));
                this.ddlCashPaymentManagementSystemEndOfDayType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemEndOfDayTypeKeepAll"), ((byte)eCashPaymentManagementSystemEndOfDayType.KeepAll).ToString()));
                this.ddlCashPaymentManagementSystemEndOfDayType.Items.Add(new ListItem(this.Resource.GetString("CashPaymentManagementSystemEndOfDayTypeWithdrawAllButKeepFundValue"), ((byte)eCashPaymentManagementSystemEndOfDayType.WithdrawAllButKeepFundValue).ToString()));

                this.ddlCardPaymentTerminalConnectionType.Items.Add(new ListItem(this.Resource.GetString("PeripheralConnectionTypeRemoteTCPIP"), ((byte)ePeripheralConnectionType.RemoteTCPIP).ToString()));

                // Controls initialization
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The command names given to InitButton are the strings wucButton_OnCommand
                // switches on, so renaming one here requires the same change there. Cancel runs
                // the window close script on the client and never posts a command.
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonDocumentTypes.InitButton("DocumentTypes", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonTesteScale.InitButton("TestScale", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonRemovePrinterRedirection.InitButton("RemovePrinterRedirection", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Users without edit rights see no Confirm button, and Cancel is relabelled Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The per-terminal day-closing choice appears only when the general setting leaves
                // the end of day to each terminal. Otherwise the stored value is still saved, but
                // it cannot be changed here.
                this.TREndOfDayType.Visible = (this.generalConfiguration.EndOfDayType == (byte)eGeneralConfigurationEndOfDayType.DefinedByTerminal);

                // FindControl can return null. In that case the progress image is left as it is,
                // while the image buttons below always get paths from the session style's images
                // folder.
                HtmlImage AjaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                this.ibRefreshPrinters.ImageUrl = string.Format("{0}refreshPrinters.png", CurrentSession.Style.ImagesPath);
                this.ibRefreshPrinterLabels.ImageUrl = string.Format("{0}refreshPrinters.png", CurrentSession.Style.ImagesPath);
                this.ibPrinterPOSConfigurations.ImageUrl = string.Format("{0}printerConfigurations.png", CurrentSession.Style.ImagesPath);
                this.ibPrinterPOSCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibPrinterLabelsCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibPoleDisplayCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibCashDrawerCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibCashPaymentManagementSystemCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibCardPaymentTerminalCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);
                this.ibScaleCheckRemote.ImageUrl = string.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);

                // Fills the cash drawer list before BindForm runs, while the connection-type
                // dropdown still shows its first item. Local and Remote do not filter drawers, so
                // every drawer passes here. BindForm later sets the stored type and calls its
                // handler, which rebuilds the list with the right filter and keeps the chosen
                // drawer when it still qualifies.
                this.RefreshCashDrawers();

                this.BindForm();
            }

            // Runs on every request, after BindForm on first load. The designation label therefore
            // reflects the code box, and an unknown code marks the validator before any postback
            // handler runs.
            this.UpdateDesignationsFromCode();

            // Tooltips are rebuilt on each request from the current connection type. Each value is
            // a resource key, optionally followed by '|' and "IMG:" with an image file name.
            // Example:
            // "TerminalConfigurationPrinterPOSForRemoteConnection|IMG:refreshPrinters.png".
            // ResourceTools.UpdateTooltip is then applied to the label.
            if (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblPrinterPOS.ToolTip = string.Format("TerminalConfigurationPrinterPOSForRemoteConnection{0}{1}refreshPrinters.png", '|', "IMG:");
            }
            else
            {
                this.lblPrinterPOS.ToolTip = "TerminalConfigurationPrinterPOS";
            }
            ResourceTools.UpdateTooltip(lblPrinterPOS);
            // Only Remote and RemoteXML set the address tooltip. For Local, the label keeps
            // whatever tooltip it already had before UpdateTooltip runs.
            if (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblPrinterPOSAddress.ToolTip = string.Format("TerminalConfigurationPrinterPOSRemoteAddress{0}{1}testRemote.png", '|', "IMG:");
            }
            else if (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML)
            {
                this.lblPrinterPOSAddress.ToolTip = "TerminalConfigurationPrinterPOSRemoteXMLAddress";
            }
            ResourceTools.UpdateTooltip(lblPrinterPOSAddress);

            if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblPrinterLabels.ToolTip = string.Format("TerminalConfigurationPrinterLabelsForRemoteConnection{0}{1}refreshPrinters.png", '|', "IMG:");
            }
            else
            {
                this.lblPrinterLabels.ToolTip = "TerminalConfigurationPrinterLabels";
            }
            ResourceTools.UpdateTooltip(lblPrinterLabels);
            if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblPrinterLabelsAddress.ToolTip = string.Format("TerminalConfigurationPrinterLabelsRemoteAddress{0}{1}testRemote.png", '|', "IMG:");
            }
            else if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML)
            {
                this.lblPrinterLabelsAddress.ToolTip = "TerminalConfigurationPrinterLabelsRemoteXMLAddress";
            }
            ResourceTools.UpdateTooltip(lblPrinterLabelsAddress);

            // The cash drawer, pole display, scale and cash payment system address labels get a
            // tooltip only for their remote type. For any other type, UpdateTooltip is not called
            // for them at all.
            if (System.Convert.ToByte(this.ddlCashDrawerConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblCashDrawerAddress.ToolTip = string.Format("TerminalConfigurationCashDrawerAddress{0}{1}testRemote.png", '|', "IMG:");
                ResourceTools.UpdateTooltip(lblCashDrawerAddress);
            }

            if (System.Convert.ToByte(this.ddlPoleDisplayConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblPoleDisplayAddress.ToolTip = string.Format("TerminalConfigurationPoleDisplayAddress{0}{1}testRemote.png", '|', "IMG:");
                ResourceTools.UpdateTooltip(lblPoleDisplayAddress);
            }

            if (System.Convert.ToByte(this.ddlScaleConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                this.lblScaleAddress.ToolTip = string.Format("TerminalConfigurationScaleAddress{0}{1}testRemote.png", '|', "IMG:");
                ResourceTools.UpdateTooltip(lblScaleAddress);
            }

            if (System.Convert.ToByte(this.ddlCashPaymentManagementSystemConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteTCPIP)
            {
                this.lblCashPaymentManagementSystemAddress.ToolTip = string.Format("TerminalConfigurationCashPaymentManagementSystemAddress{0}{1}testRemote.png", '|', "IMG:");
                ResourceTools.UpdateTooltip(lblCashPaymentManagementSystemAddress);
            }

            // The Escape key runs the same close script as the Cancel button.
            base.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        /// <summary>
        /// Rebuilds the cash drawer list for the current connection type while keeping the user's
        /// choice, which is looked up again by ID after the rebuild. Inactive drawers appear only
        /// when assigned to this terminal, marked "* ". The selection handler is then called so
        /// that the serial-port row matches the rebuilt list.
        /// </summary>
        private void RefreshCashDrawers()
        {
            string CashDrawerID = "";
            if (this.ddlCashDrawer.SelectedIndex >= 0)
            {
                CashDrawerID = this.ddlCashDrawer.SelectedValue;
            }

            // Example: with connection type Printer, IsRemote is false and a drawer whose OpenType
            // is ExternalFile is skipped. With Local or Remote the same drawer is listed.
            bool IsRemote = this.ddlCashDrawerConnectionType.SelectedValue != ((byte)ePeripheralConnectionType.Printer).ToString();
            this.ddlCashDrawer.Items.Clear();
            this.ddlCashDrawer.Items.Add(new ListItem("", ""));
            foreach (CashDrawer CashDrawer in this.CompanyDatabase.CashDrawers.OrderBy(cd => cd.Designation))
            {
                if ((CashDrawer.IsActive || CashDrawer.ID == this.terminalConfiguration.CashDrawerID) &&
                    (IsRemote || CashDrawer.OpenType != ((byte)eCashDrawerOpenType.ExternalFile)))
                {
                    this.ddlCashDrawer.Items.Add(new ListItem((CashDrawer.IsActive ? "" : "* ") + CashDrawer.Designation, CashDrawer.ID.ToString()));
                }
            }
            Global.SetSafeDropdownValue(ref this.ddlCashDrawer, CashDrawerID);

            // Called with null arguments, because the handler reads only the dropdowns.
            this.ddlCashDrawer_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Shows the serial-port row only when three things hold: a drawer is selected, its open
        /// type is not ExternalFile, and the connection type is Local or Remote. The open type is
        /// read from the database for the selected ID, and First throws if that drawer no longer
        /// exists. Example: any drawer with connection type Printer hides the row.
        /// </summary>
        protected void ddlCashDrawer_SelectedIndexChanged(object sender, EventArgs e)
        {
            eCashDrawerOpenType? OpenType = null;
            if (this.ddlCashDrawer.SelectedValue != "")
            {
                OpenType = (eCashDrawerOpenType)this.CompanyDatabase.CashDrawers
                    .Where(cd => cd.ID == System.Convert.ToInt32(this.ddlCashDrawer.SelectedValue))
                    .Select(cd => cd.OpenType).First();
            }

            this.TRCashDrawerSerialPort.Visible = ((OpenType != null) &&
                                                   (OpenType != eCashDrawerOpenType.ExternalFile) &&
                                                   ((System.Convert.ToByte(this.ddlCashDrawerConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Local) ||
                                                    (System.Convert.ToByte(this.ddlCashDrawerConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)));
        }

        /// <summary>
        /// Fills terminalConfiguration before Page_Load on each request. With an operation ID it
        /// reads that record; without one it builds defaults for a new terminal, copying the
        /// service zone and the four printers from the session's own terminal configuration. In
        /// both cases, empty serial-port settings get 9600 baud, no parity, 8 data bits and one
        /// stop bit, and empty pole display messages get company resource texts.
        /// </summary>
        private void LoadTerminalConfiguration()
        {
            if (this.PageOperationID != null)
            {
                this.terminalConfiguration = (from terminalconfiguration in this.CompanyDatabase.TerminalConfigurations
                                     where terminalconfiguration.ID == this.PageOperationID
                                     select terminalconfiguration).SingleOrDefault();
            }
            else
            {
                // Default values
                this.terminalConfiguration.IsActive = true;
                // A new terminal starts active and on the current working date, with the zone,
                // printers and defaults set below. Those defaults include asking for quantity in
                // retail, printing POS documents in raw mode and zoom 0 for all three document
                // kinds.
                this.terminalConfiguration.WorkingDate = Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                this.terminalConfiguration.RetailAskForQuantity = true;

                this.terminalConfiguration.ServiceZoneID = this.CurrentSession.TerminalConfiguration.ServiceZoneID;
                // First throws when no zone matches the session terminal's service zone ID, so the
                // page cannot open for a new record in that case.
                this.terminalConfiguration.ServiceZone = (from sz in this.CompanyDatabase.ServiceZones
                                             where sz.ID == this.CurrentSession.TerminalConfiguration.ServiceZoneID
                                             select sz).First();
                this.terminalConfiguration.PrinterPOS = this.CurrentSession.TerminalConfiguration.PrinterPOS;
                this.terminalConfiguration.PrinterReports = this.CurrentSession.TerminalConfiguration.PrinterReports;
                this.terminalConfiguration.PrinterRetailDocuments = this.CurrentSession.TerminalConfiguration.PrinterRetailDocuments;
                this.terminalConfiguration.PrinterSupplierDocuments = this.CurrentSession.TerminalConfiguration.PrinterSupplierDocuments;
                this.terminalConfiguration.POSPrintInRawMode = true;
                this.terminalConfiguration.DefaultZoomPOSDocuments = 0;
                this.terminalConfiguration.DefaultZoomReports = 0;
                this.terminalConfiguration.DefaultZoomRetailDocuments = 0;
            }

            if (this.terminalConfiguration.PoleDisplaySerialPortBaudRate == null)
            {
                this.terminalConfiguration.PoleDisplaySerialPortBaudRate = 9600;
            }
            if (this.terminalConfiguration.PoleDisplaySerialPortParity == null)
            {
                this.terminalConfiguration.PoleDisplaySerialPortParity = ((byte)System.IO.Ports.Parity.None);
            }
            if (this.terminalConfiguration.PoleDisplaySerialPortDataBits == null)
            {
                this.terminalConfiguration.PoleDisplaySerialPortDataBits = 8;
            }
            if (this.terminalConfiguration.PoleDisplaySerialPortStopBits == null)
            {
                this.terminalConfiguration.PoleDisplaySerialPortStopBits = ((byte)System.IO.Ports.StopBits.One);
            }
            // Message lines are filled as a pair, and only when both are null. A record with one
            // line stored keeps the other line as it is. The items and total messages below are
            // filled one at a time.
            if ((this.terminalConfiguration.PoleDisplayMessageClosedLine1 == null) && (this.terminalConfiguration.PoleDisplayMessageClosedLine2 == null))
            {
                this.terminalConfiguration.PoleDisplayMessageClosedLine1 = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine1");
                this.terminalConfiguration.PoleDisplayMessageClosedLine2 = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageClosedLine2");
            }
            if ((this.terminalConfiguration.PoleDisplayMessageNextCustomerLine1 == null) && (this.terminalConfiguration.PoleDisplayMessageNextCustomerLine2 == null))
            {
                this.terminalConfiguration.PoleDisplayMessageNextCustomerLine1 = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine1");
                this.terminalConfiguration.PoleDisplayMessageNextCustomerLine2 = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageNextCustomerLine2");
            }
            if (this.terminalConfiguration.PoleDisplayMessageItems == null)
            {
                this.terminalConfiguration.PoleDisplayMessageItems = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageItems");
            }
            if (this.terminalConfiguration.PoleDisplayMessageTotal == null)
            {
                this.terminalConfiguration.PoleDisplayMessageTotal = this.CompanyResource.GetString("DefaultTerminalConfigurationPoleDisplayMessageTotal");
            }
            if (this.terminalConfiguration.CashDrawerSerialPortBaudRate == null)
            {
                this.terminalConfiguration.CashDrawerSerialPortBaudRate = 9600;
            }
            if (this.terminalConfiguration.CashDrawerSerialPortParity == null)
            {
                this.terminalConfiguration.CashDrawerSerialPortParity = ((byte)System.IO.Ports.Parity.None);
            }
            if (this.terminalConfiguration.CashDrawerSerialPortDataBits == null)
            {
                this.terminalConfiguration.CashDrawerSerialPortDataBits = 8;
            }
            if (this.terminalConfiguration.CashDrawerSerialPortStopBits == null)
            {
                this.terminalConfiguration.CashDrawerSerialPortStopBits = ((byte)System.IO.Ports.StopBits.One);
            }

            if (this.terminalConfiguration.ScaleSerialPortBaudRate == null)
            {
                this.terminalConfiguration.ScaleSerialPortBaudRate = 9600;
            }
            if (this.terminalConfiguration.ScaleSerialPortParity == null)
            {
                this.terminalConfiguration.ScaleSerialPortParity = ((byte)System.IO.Ports.Parity.None);
            }
            if (this.terminalConfiguration.ScaleSerialPortDataBits == null)
            {
                this.terminalConfiguration.ScaleSerialPortDataBits = 8;
            }
            if (this.terminalConfiguration.ScaleSerialPortStopBits == null)
            {
                this.terminalConfiguration.ScaleSerialPortStopBits = ((byte)System.IO.Ports.StopBits.One);
            }
        }


        /// <summary>
        /// Copies terminalConfiguration into the controls on first load. Each connection-type
        /// handler is called right after its dropdown is set, so that visible rows and printer
        /// lists match the stored type. Those handlers clear address boxes only on postback, so
        /// calling them here leaves the stored addresses in place. Addresses stored as host and
        /// port are split into two boxes. The driver ID goes into session at the end for
        /// ConfirmForm.
        /// </summary>
        private void BindForm()
        {
            // cRemoteTools splits stored addresses into the host and port text boxes.
            cRemoteTools remoteTools = new cRemoteTools();
            // Format string for money fields, derived from the local currency's article decimals
            // so that shown values match what the validators accept.
            string ValueStringFormat = Global.GetValueStringFormat((new BFCurrency(this.CompanyDatabase)).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).ArticleDecimals);
            // A new or cloned record proposes the highest existing code plus one, or 1 when the
            // table is empty. Example: with codes 3, 7 and 5 the box shows 8. The box is disabled
            // only when editing, so here the user may change the code. If the chosen code is
            // already used, ConfirmForm reports it through its SQL error check.
            if (this.PageOperation == ePageOperation.Insert || this.PageOperation == ePageOperation.Clone)
            {
                this.txtCode.Text = "1";
                IQueryable<TerminalConfiguration> ExistentTerminalConfiguration = (from terminalconfiguration in this.CompanyDatabase.TerminalConfigurations
                                           orderby terminalconfiguration.Code descending
                                           select terminalconfiguration).Take(1);
                if (ExistentTerminalConfiguration.Any())
                {
                    this.txtCode.Text = (ExistentTerminalConfiguration.First().Code + 1).ToString();
                }
                this.txtCode.Focus();
            }
            else
            {
                // An existing record keeps its code: the box is disabled and focus moves to the
                // designation.
                this.txtCode.Text = this.terminalConfiguration.Code.ToString();
                this.txtCode.Enabled = false;
                this.txtDesignation.Focus();
            }

            this.txtDesignation.Text = this.terminalConfiguration.Designation;
            this.cbIsActive.Checked = this.terminalConfiguration.IsActive;

            if (this.terminalConfiguration.ServiceZone != null)
            {
                this.txtServiceZoneCode.Text = this.terminalConfiguration.ServiceZone.Code.ToString();
            }
            Global.SetSafeDropdownValue(ref this.ddlPriceType, (int)this.terminalConfiguration.PriceType);
            this.cbAskEntity0Data.Checked = this.terminalConfiguration.AskEntity0Data;

            this.txtDefaultZoomReports.Text = this.terminalConfiguration.DefaultZoomReports.ToString();
            this.cbOpenReportsMaximized.Checked = this.terminalConfiguration.OpenReportsMaximized;
            Global.SetSafeDropdownValue(ref this.ddlDefaultOptionAfterLogin, (int)this.terminalConfiguration.DefaultOptionAfterLogin);
            Global.SetSafeDropdownValue(ref this.ddlPreparationCenterMonitor, this.terminalConfiguration.MonitorPreparationCenterID);
            Global.SetSafeDropdownValue(ref this.ddlVisualInterface, this.terminalConfiguration.VisualInterfaceID);
            // Applied with null arguments so that the preparation center row matches the stored
            // login option.
            this.ddlDefaultOptionAfterLogin_SelectedIndexChanged(null, null);

            this.cbRetailAskForQuantity.Checked = this.terminalConfiguration.RetailAskForQuantity;
            this.cbRetailAskForUnitPrice.Checked = this.terminalConfiguration.RetailAskForUnitPrice;
            this.cbRetailAskForDiscounts.Checked = this.terminalConfiguration.RetailAskForDiscounts;
            this.cbRetailAskForTaxesFees.Checked = this.terminalConfiguration.RetailAskForTaxesFees;
            this.cbRetailAskForTotalPrice.Checked = this.terminalConfiguration.RetailAskForTotalPrice;
            this.txtDefaultZoomRetailDocuments.Text = this.terminalConfiguration.DefaultZoomRetailDocuments.ToString();
            Global.SetSafeDropdownValue(ref this.ddlEndOfDayType, (int)this.terminalConfiguration.EndOfDayType);

            this.txtDefaultZoomPOSDocuments.Text = this.terminalConfiguration.DefaultZoomPOSDocuments.ToString();
            this.cbPOSCursonOn.Checked = this.terminalConfiguration.POSCursonOn;
            this.cbPOSAskForLoginAfterTransaction.Checked = this.terminalConfiguration.POSAskForLoginAfterTransaction;
            this.ddlPOSCashdrawerFundType.SelectedValue = this.terminalConfiguration.POSCashdrawerFundType.ToString();
            this.txtPOSCashDrawerFundValue.Text = this.terminalConfiguration.POSCashDrawerFundValue.ToString(ValueStringFormat);
            this.txtPOSTurnOverLimit.Text = this.terminalConfiguration.POSTurnOverLimit.ToString(ValueStringFormat);

            Global.SetSafeDropdownValue(ref this.ddlPrinterRetailDocuments, this.terminalConfiguration.PrinterRetailDocuments);
            Global.SetSafeDropdownValue(ref this.ddlPrinterSupplierDocuments, this.terminalConfiguration.PrinterSupplierDocuments);
            Global.SetSafeDropdownValue(ref this.ddlPrinterReports, this.terminalConfiguration.PrinterReports);
            // The handler runs after the type is set, so the POS printer list is rebuilt for that
            // type. Local gives the server's printers, Remote gives the single current value, and
            // RemoteXML gives one fixed model entry.
            Global.SetSafeDropdownValue(ref this.ddlPrinterPOSConnectionType, this.terminalConfiguration.PrinterPOSConnectionType);
            this.ddlPrinterPOSConnectionType_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref this.ddlPrinterPOSProcessedBy, this.terminalConfiguration.PrinterPOSProcessedBy);
            // Type 3 stores the address as one string, shown whole. Any other type is split into
            // host and port, with 3000 in the port box when no port is stored. This mirrors
            // ConfirmForm, which appends the port for type 1.
            if (this.terminalConfiguration.PrinterPOSConnectionType == 3)
            {
                this.txtPrinterPOSAddress.Text = this.terminalConfiguration.PrinterPOSAddress;
            }
            else
            {
                this.txtPrinterPOSAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.PrinterPOSAddress);
                this.txtPrinterPOSAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.PrinterPOSAddress);
                if (string.IsNullOrEmpty(this.txtPrinterPOSAddressPort.Text))
                {
                    this.txtPrinterPOSAddressPort.Text = (3000).ToString();
                }
            }
            if (this.terminalConfiguration.PrinterPOSConnectionType == 1)
            {   
                // Remote - fill this dropdown with an empty value since these value will be available on client connection ... 
                this.ddlPrinterPOS.Items.Clear();
                this.ddlPrinterPOS.Items.Add(new ListItem(""));
            }
            // If the stored printer is missing from the list, it is added and selected. This
            // happens with a printer no longer installed on the server, or with a remote list that
            // holds only the empty item. Saving without changes then keeps the stored name.
            if (!Global.SetSafeDropdownValue(ref this.ddlPrinterPOS, this.terminalConfiguration.PrinterPOS))
            {
                this.ddlPrinterPOS.Items.Add(new ListItem(this.terminalConfiguration.PrinterPOS));
                Global.SetSafeDropdownValue(ref this.ddlPrinterPOS, this.terminalConfiguration.PrinterPOS);
            }
            this.ddlPrinterPOS_SelectedIndexChanged(null, null);

            // The label printer fields follow the same steps as the POS printer above: template
            // and barcode, then connection type with its handler, the address split, and the
            // stored printer kept even when not listed.
            Global.SetSafeDropdownValue(ref this.ddlPrinterLabelsDefaultTemplate, this.terminalConfiguration.PrinterLabelsDefaultTemplate);
            Global.SetSafeDropdownValue(ref this.ddlPrinterLabelsBarCodeType, this.terminalConfiguration.PrinterLabelsBarCodeType);

            Global.SetSafeDropdownValue(ref this.ddlPrinterLabelsConnectionType, this.terminalConfiguration.PrinterLabelsConnectionType);
            this.ddlPrinterLabelsConnectionType_SelectedIndexChanged(null, null);
            if (this.terminalConfiguration.PrinterLabelsConnectionType == 3)
            {
                this.txtPrinterLabelsAddress.Text = this.terminalConfiguration.PrinterLabelsAddress;
            }
            else
            {
                this.txtPrinterLabelsAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.PrinterLabelsAddress);
                this.txtPrinterLabelsAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.PrinterLabelsAddress);
                if (string.IsNullOrEmpty(this.txtPrinterLabelsAddressPort.Text))
                {
                    this.txtPrinterLabelsAddressPort.Text = (3000).ToString();
                }
            }
            if (this.terminalConfiguration.PrinterLabelsConnectionType == 1)
            {   
                // Remote - fill this dropdown with an empty value since these value will be available on client connection ... 
                this.ddlPrinterLabels.Items.Clear();
                this.ddlPrinterLabels.Items.Add(new ListItem(""));
            }
            if (!Global.SetSafeDropdownValue(ref this.ddlPrinterLabels, this.terminalConfiguration.PrinterLabels))
            {
                this.ddlPrinterLabels.Items.Add(new ListItem(this.terminalConfiguration.PrinterLabels));
                Global.SetSafeDropdownValue(ref this.ddlPrinterLabels, this.terminalConfiguration.PrinterLabels);
            }
            this.ddlPrinterLabels_SelectedIndexChanged(null, null);

            // Pole display, cash drawer and scale addresses are always split into host and port,
            // whatever the connection type, because ConfirmForm always stores them with a port.
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplay, this.terminalConfiguration.PoleDisplayID);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplayConnectionType, this.terminalConfiguration.PoleDisplayConnectionType);
            this.ddlPoleDisplayConnectionType_SelectedIndexChanged(null, null);
            this.txtPoleDisplayAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.PoleDisplayAddress);
            this.txtPoleDisplayAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.PoleDisplayAddress);
            if (string.IsNullOrEmpty(this.txtPoleDisplayAddressPort.Text))
            {
                this.txtPoleDisplayAddressPort.Text = (3000).ToString();
            }
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplaySerialPortName, this.terminalConfiguration.PoleDisplaySerialPortName);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplaySerialPortBaudRate, this.terminalConfiguration.PoleDisplaySerialPortBaudRate);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplaySerialPortParity, (int?)this.terminalConfiguration.PoleDisplaySerialPortParity);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplaySerialPortDataBits, this.terminalConfiguration.PoleDisplaySerialPortDataBits);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplaySerialPortStopBits, (int?)this.terminalConfiguration.PoleDisplaySerialPortStopBits);
            Global.SetSafeDropdownValue(ref this.ddlPoleDisplayMessageArticleValueType, this.terminalConfiguration.PoleDisplayMessageArticleValueType);
            this.txtPoleDisplayMessageClosedLine1.Text = this.terminalConfiguration.PoleDisplayMessageClosedLine1;
            this.txtPoleDisplayMessageClosedLine2.Text = this.terminalConfiguration.PoleDisplayMessageClosedLine2;
            this.txtPoleDisplayMessageNextCustomerLine1.Text = this.terminalConfiguration.PoleDisplayMessageNextCustomerLine1;
            this.txtPoleDisplayMessageNextCustomerLine2.Text = this.terminalConfiguration.PoleDisplayMessageNextCustomerLine2;
            this.txtPoleDisplayMessageItems.Text = this.terminalConfiguration.PoleDisplayMessageItems;
            this.txtPoleDisplayMessageTotal.Text = this.terminalConfiguration.PoleDisplayMessageTotal;
            this.txtPOSTimeToDisplayExchange.Text = this.terminalConfiguration.POSTimeToDisplayExchange.ToString();

            // The drawer is selected before the connection type. The connection-type handler then
            // rebuilds the drawer list through RefreshCashDrawers, which keeps this selection when
            // the drawer still passes the filter for the stored type.
            Global.SetSafeDropdownValue(ref this.ddlCashDrawer, this.terminalConfiguration.CashDrawerID);
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerConnectionType, this.terminalConfiguration.CashDrawerConnectionType);
            this.ddlCashDrawerConnectionType_SelectedIndexChanged(null, null);
            this.txtCashDrawerAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.CashDrawerAddress);
            this.txtCashDrawerAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.CashDrawerAddress);
            if (string.IsNullOrEmpty(this.txtCashDrawerAddressPort.Text))
            {
                this.txtCashDrawerAddressPort.Text = (3000).ToString();
            }
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerSerialPortName, this.terminalConfiguration.CashDrawerSerialPortName);
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerSerialPortBaudRate, this.terminalConfiguration.CashDrawerSerialPortBaudRate);
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerSerialPortParity, (int?)this.terminalConfiguration.CashDrawerSerialPortParity);
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerSerialPortDataBits, this.terminalConfiguration.CashDrawerSerialPortDataBits);
            Global.SetSafeDropdownValue(ref this.ddlCashDrawerSerialPortStopBits, (int?)this.terminalConfiguration.CashDrawerSerialPortStopBits);

            Global.SetSafeDropdownValue(ref this.ddlScale, this.terminalConfiguration.ScaleID);
            Global.SetSafeDropdownValue(ref this.ddlScaleConnectionType, this.terminalConfiguration.ScaleConnectionType);
            this.ddlScaleConnectionType_SelectedIndexChanged(null, null);
            this.txtScaleAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.ScaleAddress);
            this.txtScaleAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.ScaleAddress);
            if (string.IsNullOrEmpty(this.txtScaleAddressPort.Text))
            {
                this.txtScaleAddressPort.Text = (3000).ToString();
            }
            Global.SetSafeDropdownValue(ref this.ddlScaleSerialPortName, this.terminalConfiguration.ScaleSerialPortName);
            Global.SetSafeDropdownValue(ref this.ddlScaleSerialPortBaudRate, this.terminalConfiguration.ScaleSerialPortBaudRate);
            Global.SetSafeDropdownValue(ref this.ddlScaleSerialPortParity, (int?)this.terminalConfiguration.ScaleSerialPortParity);
            Global.SetSafeDropdownValue(ref this.ddlScaleSerialPortDataBits, this.terminalConfiguration.ScaleSerialPortDataBits);
            Global.SetSafeDropdownValue(ref this.ddlScaleSerialPortStopBits, (int?)this.terminalConfiguration.ScaleSerialPortStopBits);

            // No default port is shown for the cash payment system. ConfirmForm adds one on save
            // when the port box is empty.
            Global.SetSafeDropdownValue(ref this.ddlCashPaymentManagementSystemModelType, this.terminalConfiguration.CashPaymentManagementSystemModelType);
            Global.SetSafeDropdownValue(ref this.ddlCashPaymentManagementSystemConnectionType, this.terminalConfiguration.CashPaymentManagementSystemConnectionType);
            this.txtCashPaymentManagementSystemAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.CashPaymentManagementSystemAddress);
            this.txtCashPaymentManagementSystemAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.CashPaymentManagementSystemAddress);
            Global.SetSafeDropdownValue(ref this.ddlCashPaymentManagementSystemEndOfDayType, this.terminalConfiguration.CashPaymentManagementSystemEndOfDayType);
            this.txtCashPaymentManagementSystemFundValue.Text = this.terminalConfiguration.CashPaymentManagementSystemFundValue.ToString(ValueStringFormat);
            this.cbCashPaymentManagementSystemCashlogyUseConnectorScreens.Checked = this.terminalConfiguration.CashPaymentManagementSystemCashlogyConnectorScreens;
            // Sets the visibility of the payment-system rows for the stored values.
            this.ddlCashPaymentManagementSystemEndOfDayType_SelectedIndexChanged(null, null);
            this.ddlCashPaymentManagementSystemModelType_SelectedIndexChanged(null, null);      // Applies business rules ... 

            // The card terminal address is split the same way. On save it gets a port only when
            // one is typed.
            Global.SetSafeDropdownValue(ref this.ddlCardPaymentTerminalModelType, this.terminalConfiguration.CardPaymentTerminalModelType);
            Global.SetSafeDropdownValue(ref this.ddlCardPaymentTerminalConnectionType, this.terminalConfiguration.CardPaymentTerminalConnectionType);
            this.txtCardPaymentTerminalAddress.Text = remoteTools.GetAddressFromURL(this.terminalConfiguration.CardPaymentTerminalAddress);
            this.txtCardPaymentTerminalAddressPort.Text = remoteTools.GetPortFromURL(this.terminalConfiguration.CardPaymentTerminalAddress);

            // When editing the configuration that the current session runs on, the active checkbox
            // is locked. The terminal in use therefore cannot be deactivated from here.
            if (this.PageOperation == ePageOperation.Edit && this.PageOperationID == this.CurrentSession.TerminalConfiguration.ID)
            {
                this.cbIsActive.Enabled = false;
            }

            // A redirected POS printer shows a row with its value. The Remove button only hides
            // this row; ConfirmForm clears all redirect fields when it finds the row hidden.
            if (this.terminalConfiguration.RedirectedPrinterPOS != null)
            {
                this.TRPrinterRedirected.Visible = true;
                this.txtPrinterRedirectedTo.Text = this.terminalConfiguration.RedirectedPrinterPOS.ToString();
            }
            else
            {
                this.TRPrinterRedirected.Visible = false;
                this.txtPrinterRedirectedTo.Text = "";
            }

            // Stores the driver ID for ConfirmForm, which casts this entry back. It is set only
            // here, on first load.
            this.Session[TerminalConfigurationEdit.SESSION_NAME_POSPRINTER_CONFIG] = new TerminalConfigurationEdit.cPOSPrinterConfig() { PrinterDriverID = this.terminalConfiguration.PrinterDriverID };
        }

        /// <summary>
        /// Shows the zone designation for the typed code and marks the validator invalid when no
        /// zone has that code or the text is not a number.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!string.IsNullOrEmpty(this.txtServiceZoneCode.Text))
            {
                // The label and validator are reset first, so that a previous request's result
                // does not remain. An empty box changes neither of them here.
                this.lblServiceZoneDesignation.Text = "";
                this.rfvServiceZoneCode.IsValid = true;
                int ServiceZoneCode;
                if (!int.TryParse(this.txtServiceZoneCode.Text, out ServiceZoneCode))
                {
                    this.rfvServiceZoneCode.IsValid = false;
                    return;
                }
                IQueryable<ServiceZone> ServiceZones = (from sz in this.CompanyDatabase.ServiceZones
                               where sz.Code == ServiceZoneCode
                               select sz);
                // Any matching code counts here, and with several zones sharing a code the first
                // one's designation is shown. ConfirmForm instead uses SingleOrDefault, which
                // throws in that case and lands in its catch.
                if (ServiceZones.Any())
                {
                    this.lblServiceZoneDesignation.Text = ServiceZones.First().Designation;
                }
                else
                {
                    this.rfvServiceZoneCode.IsValid = false;
                }
            }
        }

        #region Commands

        /// <summary>
        /// Single handler for the four buttons wired in OnInit, keyed by the command name given in
        /// InitButton. A command not listed here falls through with no effect.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    this.ConfirmForm();
                    break;

                // Opens the document-type list in a window whose title contains the current
                // designation. The designation is URL-encoded into the query string, and the
                // page-operation parameters are appended with '&'.
                case "DocumentTypes":
                    Window.Open("DocumentTypes", string.Format(Resource.GetString("TerminalConfigurationDocumentTypeList"), this.txtDesignation.Text),
                                string.Format("{0}TerminalConfigurationDocumentTypeList.aspx?Designation={1}{2}", CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(this.txtDesignation.Text), GetPageOperationURLParameters("&")),
                                570, 370);
                    break;

                // Copies the scale settings from the form into the loaded configuration, which TC
                // refers to, then places it in session and opens the test window as a modal. The
                // port defaults to 3000 when empty, and an empty scale selection sets ScaleID to
                // null. Nothing is submitted to the database in this branch.
                case "TestScale":
                    TerminalConfiguration TC = this.terminalConfiguration;
                    TC.ScaleConnectionType = System.Convert.ToByte(this.ddlScaleConnectionType.SelectedValue);
                    TC.ScaleAddress = this.txtScaleAddress.Text;
                    if (!string.IsNullOrEmpty(this.txtScaleAddressPort.Text))
                    {
                        TC.ScaleAddress = TC.ScaleAddress + ":" + this.txtScaleAddressPort.Text;
                    }
                    else
                    {
                        TC.ScaleAddress = TC.ScaleAddress + ":" + (3000).ToString();
                    }
                    if (this.ddlScale.SelectedValue.Length > 0)
                    {
                        TC.ScaleID = System.Convert.ToInt32(this.ddlScale.SelectedValue);
                    }
                    else
                    {
                        TC.ScaleID = null;
                    }
                    TC.ScaleSerialPortName = this.ddlScaleSerialPortName.SelectedValue;
                    TC.ScaleSerialPortBaudRate = System.Convert.ToInt32(this.ddlScaleSerialPortBaudRate.SelectedValue);
                    TC.ScaleSerialPortParity = System.Convert.ToByte(this.ddlScaleSerialPortParity.SelectedValue);
                    TC.ScaleSerialPortDataBits = System.Convert.ToInt32(this.ddlScaleSerialPortDataBits.SelectedValue);
                    TC.ScaleSerialPortStopBits = System.Convert.ToByte(this.ddlScaleSerialPortStopBits.SelectedValue);
                    
                    this.Session[SESSION_NAME_TERMINAL_CONFIGURATION_SCALE] = TC;
                    Window.OpenModal("TerminalConfigurationTestScale", string.Format(Resource.GetString("TerminalConfigurationTestScale"), this.txtDesignation.Text),
                                     string.Format("{0}TerminalConfigurationTestScale.aspx{1}", CurrentSession.Path.HTTP.MFiles, GetPageOperationURLParameters("?")), 500, 300);
                    break;

                // Only hides the redirect row. The stored redirect is cleared when Confirm is
                // pressed afterwards, and closing without confirming leaves it stored.
                case "RemovePrinterRedirection":
                    this.TRPrinterRedirected.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Validates the service zone, copies every control into terminalConfiguration and inserts
        /// or updates it. It then applies the document-type overrides from session in a second
        /// submit. When the end-of-day type changed, it resets the working date and either updates
        /// the menu for the session's own terminal or removes sessions on another terminal. On
        /// success the parent list is refreshed and the window closed.
        /// </summary>
        private void ConfirmForm()
        {
            // Captured before any change, so that the end-of-day check at the end can compare the
            // old and new types. For a clone it holds the source record's type.
            byte OriginalEndOfDayType = this.terminalConfiguration.EndOfDayType;

            ServiceZone ServiceZone;
            try
            {
                // The zone is matched on its code as text. Example: "007" finds no zone with code
                // 7 here, although UpdateDesignationsFromCode's int parse would match it.
                // SingleOrDefault throws when two zones share the code, and that exception is
                // handled by the catch below.
                ServiceZone = (from sz in this.CompanyDatabase.ServiceZones
                               where sz.Code.ToString() == this.txtServiceZoneCode.Text
                               select sz).SingleOrDefault();
                // No match returns before anything has been changed. The validator is marked, a
                // warning is shown, and the first main view is brought forward so that the code
                // box is visible.
                if (ServiceZone == null)
                {
                    this.rfvServiceZoneCode.IsValid = false;

                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                                                      Resource.GetString("MessageTitleAttention"),
                                                      Resource.GetString("TerminalConfigurationInvalidServiceZoneCode"), false);
                    this.MVMain.ActiveViewIndex = 0;
                    this.lblServiceZoneDesignation.Text = "";

                    return;
                }

                // A clone is saved as a new entity. Its ID is not above zero, so it is inserted
                // below, and only the fields set from the form here are filled on it.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    this.terminalConfiguration = new TerminalConfiguration();
                }

                // Convert.ToInt32 throws on a non-numeric code. That exception reaches the catch
                // and is shown as the generic update error.
                this.terminalConfiguration.Code = System.Convert.ToInt32(this.txtCode.Text);
                this.terminalConfiguration.Designation = this.txtDesignation.Text;
                this.terminalConfiguration.IsActive = this.cbIsActive.Checked;

                this.terminalConfiguration.ServiceZone = ServiceZone;
                this.terminalConfiguration.PriceType = System.Convert.ToByte(this.ddlPriceType.SelectedValue);
                this.terminalConfiguration.AskEntity0Data = this.cbAskEntity0Data.Checked;
                this.terminalConfiguration.DefaultZoomReports = System.Convert.ToInt16(this.txtDefaultZoomReports.Text);
                this.terminalConfiguration.OpenReportsMaximized = this.cbOpenReportsMaximized.Checked;
                // A dropdown value of 0 means none and is stored as null; any positive value is
                // the selected ID. The visual interface below follows the same rule. The value is
                // saved even when the preparation center row is hidden.
                if (System.Convert.ToInt32(this.ddlPreparationCenterMonitor.SelectedValue) > 0)
                {
                    this.terminalConfiguration.MonitorPreparationCenterID = System.Convert.ToInt32(this.ddlPreparationCenterMonitor.SelectedValue);
                }
                else
                {
                    this.terminalConfiguration.MonitorPreparationCenterID = null;
                }
                this.terminalConfiguration.DefaultOptionAfterLogin = System.Convert.ToByte(this.ddlDefaultOptionAfterLogin.SelectedValue);
                if (System.Convert.ToInt32(this.ddlVisualInterface.SelectedValue) > 0)
                {
                    this.terminalConfiguration.VisualInterfaceID = System.Convert.ToInt32(this.ddlVisualInterface.SelectedValue);
                }
                else
                {
                    this.terminalConfiguration.VisualInterfaceID = null;
                }
                this.terminalConfiguration.EndOfDayType = System.Convert.ToByte(this.ddlEndOfDayType.SelectedValue);

                this.terminalConfiguration.RetailAskForQuantity = this.cbRetailAskForQuantity.Checked;
                this.terminalConfiguration.RetailAskForUnitPrice = this.cbRetailAskForUnitPrice.Checked;
                this.terminalConfiguration.RetailAskForDiscounts = this.cbRetailAskForDiscounts.Checked;
                this.terminalConfiguration.RetailAskForTaxesFees = this.cbRetailAskForTaxesFees.Checked;
                this.terminalConfiguration.RetailAskForTotalPrice = this.cbRetailAskForTotalPrice.Checked;
                this.terminalConfiguration.DefaultZoomRetailDocuments = System.Convert.ToInt16(this.txtDefaultZoomRetailDocuments.Text);

                this.terminalConfiguration.DefaultZoomPOSDocuments = System.Convert.ToInt16(this.txtDefaultZoomPOSDocuments.Text);
                this.terminalConfiguration.POSCursonOn = this.cbPOSCursonOn.Checked;
                this.terminalConfiguration.POSAskForLoginAfterTransaction = this.cbPOSAskForLoginAfterTransaction.Checked;
                this.terminalConfiguration.POSCashdrawerFundType = System.Convert.ToByte(this.ddlPOSCashdrawerFundType.SelectedValue);
                this.terminalConfiguration.POSCashDrawerFundValue = ConvertToDecimal(this.txtPOSCashDrawerFundValue.Text);
                this.terminalConfiguration.POSTurnOverLimit = ConvertToDecimal(this.txtPOSTurnOverLimit.Text);

                this.terminalConfiguration.PrinterRetailDocuments = this.ddlPrinterRetailDocuments.SelectedValue;
                this.terminalConfiguration.PrinterSupplierDocuments = this.ddlPrinterSupplierDocuments.SelectedValue;
                this.terminalConfiguration.PrinterReports = this.ddlPrinterReports.SelectedValue;
                // The POS printer address is the typed text. For connection type 1 a port is
                // appended, defaulting to 3000: host "shop" with an empty port box gives
                // "shop:3000". For other types the text is saved as typed, which is why BindForm
                // shows type 3 addresses whole.
                this.terminalConfiguration.PrinterPOSConnectionType = System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue);
                this.terminalConfiguration.PrinterPOSProcessedBy = System.Convert.ToByte(this.ddlPrinterPOSProcessedBy.SelectedValue);
                this.terminalConfiguration.PrinterPOSAddress = this.txtPrinterPOSAddress.Text;
                if (this.terminalConfiguration.PrinterPOSConnectionType == 1)
                {
                    if (!string.IsNullOrEmpty(this.txtPrinterPOSAddressPort.Text))
                    {
                        this.terminalConfiguration.PrinterPOSAddress = this.terminalConfiguration.PrinterPOSAddress + ":" + this.txtPrinterPOSAddressPort.Text;
                    }
                    else
                    {
                        this.terminalConfiguration.PrinterPOSAddress = this.terminalConfiguration.PrinterPOSAddress + ":" + (3000).ToString();
                    }
                }
                this.terminalConfiguration.PrinterPOS = this.ddlPrinterPOS.SelectedValue;
                // Reads the driver ID held in session since first load. If the entry is missing,
                // the member access throws and the catch reports the generic update error.
                this.terminalConfiguration.PrinterDriverID = ((cPOSPrinterConfig)this.Session[TerminalConfigurationEdit.SESSION_NAME_POSPRINTER_CONFIG]).PrinterDriverID;

                // The label printer fields follow the same rule as the POS printer: for connection
                // type 1 a port is appended, 3000 when the box is empty.
                this.terminalConfiguration.PrinterLabelsDefaultTemplate = this.ddlPrinterLabelsDefaultTemplate.SelectedValue;
                this.terminalConfiguration.PrinterLabelsBarCodeType = System.Convert.ToByte(this.ddlPrinterLabelsBarCodeType.SelectedValue);
                this.terminalConfiguration.PrinterLabelsConnectionType = System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue);
                this.terminalConfiguration.PrinterLabelsAddress = this.txtPrinterLabelsAddress.Text;
                if (this.terminalConfiguration.PrinterLabelsConnectionType == 1)
                {
                    if (!string.IsNullOrEmpty(this.txtPrinterLabelsAddressPort.Text))
                    {
                        this.terminalConfiguration.PrinterLabelsAddress = this.terminalConfiguration.PrinterLabelsAddress + ":" + this.txtPrinterLabelsAddressPort.Text;
                    }
                    else
                    {
                        this.terminalConfiguration.PrinterLabelsAddress = this.terminalConfiguration.PrinterLabelsAddress + ":" + (3000).ToString();
                    }
                }
                this.terminalConfiguration.PrinterLabels = this.ddlPrinterLabels.SelectedValue;

                // Pole display, cash drawer and scale addresses always get a port appended,
                // whatever the connection type, with 3000 when the box is empty. With no host
                // typed, the stored value is just ":3000".
                this.terminalConfiguration.PoleDisplayConnectionType = System.Convert.ToByte(this.ddlPoleDisplayConnectionType.SelectedValue);
                this.terminalConfiguration.PoleDisplayAddress = this.txtPoleDisplayAddress.Text;
                if (!string.IsNullOrEmpty(this.txtPoleDisplayAddressPort.Text))
                {
                    this.terminalConfiguration.PoleDisplayAddress = this.terminalConfiguration.PoleDisplayAddress + ":" + this.txtPoleDisplayAddressPort.Text;
                }
                else
                {
                    this.terminalConfiguration.PoleDisplayAddress = this.terminalConfiguration.PoleDisplayAddress + ":" + (3000).ToString();
                }
                // An empty selection stores no pole display. The cash drawer and scale selections
                // below use the same rule.
                if (this.ddlPoleDisplay.SelectedValue.Length > 0)
                {
                    this.terminalConfiguration.PoleDisplayID = System.Convert.ToInt32(this.ddlPoleDisplay.SelectedValue);
                }
                else
                {
                    this.terminalConfiguration.PoleDisplayID = null;
                }
                this.terminalConfiguration.PoleDisplaySerialPortName = this.ddlPoleDisplaySerialPortName.SelectedValue;
                this.terminalConfiguration.PoleDisplaySerialPortBaudRate = System.Convert.ToInt32(this.ddlPoleDisplaySerialPortBaudRate.SelectedValue);
                this.terminalConfiguration.PoleDisplaySerialPortParity = System.Convert.ToByte(this.ddlPoleDisplaySerialPortParity.SelectedValue);
                this.terminalConfiguration.PoleDisplaySerialPortDataBits = System.Convert.ToInt32(this.ddlPoleDisplaySerialPortDataBits.SelectedValue);
                this.terminalConfiguration.PoleDisplaySerialPortStopBits = System.Convert.ToByte(this.ddlPoleDisplaySerialPortStopBits.SelectedValue);
                this.terminalConfiguration.PoleDisplayMessageArticleValueType = System.Convert.ToByte(this.ddlPoleDisplayMessageArticleValueType.SelectedValue);
                this.terminalConfiguration.PoleDisplayMessageClosedLine1 = this.txtPoleDisplayMessageClosedLine1.Text;
                this.terminalConfiguration.PoleDisplayMessageClosedLine2 = this.txtPoleDisplayMessageClosedLine2.Text;
                this.terminalConfiguration.PoleDisplayMessageNextCustomerLine1 = this.txtPoleDisplayMessageNextCustomerLine1.Text;
                this.terminalConfiguration.PoleDisplayMessageNextCustomerLine2 = this.txtPoleDisplayMessageNextCustomerLine2.Text;
                this.terminalConfiguration.PoleDisplayMessageItems = this.txtPoleDisplayMessageItems.Text;
                this.terminalConfiguration.PoleDisplayMessageTotal = this.txtPoleDisplayMessageTotal.Text;
                this.terminalConfiguration.POSTimeToDisplayExchange = System.Convert.ToInt16(this.txtPOSTimeToDisplayExchange.Text);

                this.terminalConfiguration.CashDrawerConnectionType = System.Convert.ToByte(this.ddlCashDrawerConnectionType.SelectedValue);
                this.terminalConfiguration.CashDrawerAddress = this.txtCashDrawerAddress.Text;
                if (!string.IsNullOrEmpty(this.txtCashDrawerAddressPort.Text))
                {
                    this.terminalConfiguration.CashDrawerAddress = this.terminalConfiguration.CashDrawerAddress + ":" + this.txtCashDrawerAddressPort.Text;
                }
                else
                {
                    this.terminalConfiguration.CashDrawerAddress = this.terminalConfiguration.CashDrawerAddress + ":" + (3000).ToString();
                }
                if (this.ddlCashDrawer.SelectedValue.Length > 0)
                {
                    this.terminalConfiguration.CashDrawerID = System.Convert.ToInt32(this.ddlCashDrawer.SelectedValue);
                }
                else
                {
                    this.terminalConfiguration.CashDrawerID = null;
                }
                this.terminalConfiguration.CashDrawerSerialPortName = this.ddlCashDrawerSerialPortName.SelectedValue;
                this.terminalConfiguration.CashDrawerSerialPortBaudRate = System.Convert.ToInt32(this.ddlCashDrawerSerialPortBaudRate.SelectedValue);
                this.terminalConfiguration.CashDrawerSerialPortParity = System.Convert.ToByte(this.ddlCashDrawerSerialPortParity.SelectedValue);
                this.terminalConfiguration.CashDrawerSerialPortDataBits = System.Convert.ToInt32(this.ddlCashDrawerSerialPortDataBits.SelectedValue);
                this.terminalConfiguration.CashDrawerSerialPortStopBits = System.Convert.ToByte(this.ddlCashDrawerSerialPortStopBits.SelectedValue);

                this.terminalConfiguration.ScaleConnectionType = System.Convert.ToByte(this.ddlScaleConnectionType.SelectedValue);
                this.terminalConfiguration.ScaleAddress = this.txtScaleAddress.Text;
                if (!string.IsNullOrEmpty(this.txtScaleAddressPort.Text))
                {
                    this.terminalConfiguration.ScaleAddress = this.terminalConfiguration.ScaleAddress + ":" + this.txtScaleAddressPort.Text;
                }
                else
                {
                    this.terminalConfiguration.ScaleAddress = this.terminalConfiguration.ScaleAddress + ":" + (3000).ToString();
                }
                if (this.ddlScale.SelectedValue.Length > 0)
                {
                    this.terminalConfiguration.ScaleID = System.Convert.ToInt32(this.ddlScale.SelectedValue);
                }
                else
                {
                    this.terminalConfiguration.ScaleID = null;
                }
                this.terminalConfiguration.ScaleSerialPortName = this.ddlScaleSerialPortName.SelectedValue;
                this.terminalConfiguration.ScaleSerialPortBaudRate = System.Convert.ToInt32(this.ddlScaleSerialPortBaudRate.SelectedValue);
                this.terminalConfiguration.ScaleSerialPortParity = System.Convert.ToByte(this.ddlScaleSerialPortParity.SelectedValue);
                this.terminalConfiguration.ScaleSerialPortDataBits = System.Convert.ToInt32(this.ddlScaleSerialPortDataBits.SelectedValue);
                this.terminalConfiguration.ScaleSerialPortStopBits = System.Convert.ToByte(this.ddlScaleSerialPortStopBits.SelectedValue);

                this.terminalConfiguration.CashPaymentManagementSystemModelType = System.Convert.ToByte(this.ddlCashPaymentManagementSystemModelType.SelectedValue);
                this.terminalConfiguration.CashPaymentManagementSystemConnectionType = System.Convert.ToByte(this.ddlCardPaymentTerminalConnectionType.SelectedValue);
                this.terminalConfiguration.CashPaymentManagementSystemAddress = this.txtCashPaymentManagementSystemAddress.Text;
                if (!string.IsNullOrEmpty(this.txtCashPaymentManagementSystemAddressPort.Text))
                {
                    this.terminalConfiguration.CashPaymentManagementSystemAddress = this.terminalConfiguration.CashPaymentManagementSystemAddress + ":" + this.txtCashPaymentManagementSystemAddressPort.Text;
                }
                else
                {
                    // With no port typed, the default depends on the model: 443 for VNE,
                    // 8092 for every other model. Example: address "cash1" with model Cashlogy is
                    // stored as "cash1:8092".
                    this.terminalConfiguration.CashPaymentManagementSystemAddress = this.terminalConfiguration.CashPaymentManagementSystemAddress + ":" + ((this.terminalConfiguration.CashPaymentManagementSystemModelType != (byte)eCashPaymentManagementSystemModelType.VNE) ? (8092).ToString() : "443");
                }
                // Convert.ToDecimal parses with the current culture. A value it cannot parse
                // throws into the catch.
                this.terminalConfiguration.CashPaymentManagementSystemEndOfDayType = System.Convert.ToByte(this.ddlCashPaymentManagementSystemEndOfDayType.SelectedValue);
                this.terminalConfiguration.CashPaymentManagementSystemFundValue = System.Convert.ToDecimal(this.txtCashPaymentManagementSystemFundValue.Text);
                this.terminalConfiguration.CashPaymentManagementSystemCashlogyConnectorScreens = this.cbCashPaymentManagementSystemCashlogyUseConnectorScreens.Checked;

                // The card terminal address gets a port only when one is typed. Unlike the other
                // devices, it has no default port on save.
                this.terminalConfiguration.CardPaymentTerminalModelType = System.Convert.ToByte(this.ddlCardPaymentTerminalModelType.SelectedValue);
                this.terminalConfiguration.CardPaymentTerminalConnectionType = System.Convert.ToByte(this.ddlCardPaymentTerminalConnectionType.SelectedValue);
                this.terminalConfiguration.CardPaymentTerminalAddress = this.txtCardPaymentTerminalAddress.Text;
                if (!string.IsNullOrEmpty(this.txtCardPaymentTerminalAddressPort.Text))
                {
                    this.terminalConfiguration.CardPaymentTerminalAddress = this.terminalConfiguration.CardPaymentTerminalAddress + ":" + this.txtCardPaymentTerminalAddressPort.Text;
                }

                // A hidden row means no redirect is kept, and all eight redirect fields are set to
                // null. BindForm hides the row whenever RedirectedPrinterPOS is null, so a record
                // with only other redirect fields set is cleared here too.
                if (!this.TRPrinterRedirected.Visible)
                {
                    this.terminalConfiguration.RedirectedPrinterPOS = null;
                    this.terminalConfiguration.RedirectedPrinterPOSAddress = null;
                    this.terminalConfiguration.RedirectedPrinterPOSConnectionType = null;
                    this.terminalConfiguration.RedirectedPrinterDriverID = null;
                    this.terminalConfiguration.RedirectedPOSPrinterPaperCutSequence = null;
                    this.terminalConfiguration.RedirectedPrinterPOSProcessedBy = null;
                    this.terminalConfiguration.RedirectedPOSPrinterSkipLines = null;
                    this.terminalConfiguration.RedirectedPOSPrintInRawMode = null;
                }

                // A new record, including a clone, has an ID not above zero and is queued for
                // insert. An edited record was loaded from the same context and only needs
                // SubmitChanges.
                if (this.terminalConfiguration.ID <= 0)
                {
                    this.CompanyDatabase.TerminalConfigurations.InsertOnSubmit(this.terminalConfiguration);
                }

                // Submitted before the document types, so that a new configuration has its ID
                // available for their TerminalConfigurationID.
                this.CompanyDatabase.SubmitChanges();

                // Runs only when a document-type list is in session. Without one, the existing
                // overrides stay as they are.
                if (this.Session[TerminalConfigurationEdit.SESSION_NAME_DOCUMENT_TYPES] != null)
                {
                    foreach (cDocumentType terminalConfigurationDocumentType in (List<cDocumentType>)(this.Session[TerminalConfigurationEdit.SESSION_NAME_DOCUMENT_TYPES]))
                    {
                        if (terminalConfigurationDocumentType.HasCustomContent())
                        {
                            // Existing overrides are updated in place when they are still found by
                            // ID; a row deleted in the meantime is skipped. New overrides are
                            // inserted for this configuration.
                            if (terminalConfigurationDocumentType.ID > 0)
                            {
                                TerminalConfigurationDocumentType tcdt = (from tcdt1 in this.CompanyDatabase.TerminalConfigurationDocumentTypes
                                                                          where tcdt1.ID == terminalConfigurationDocumentType.ID
                                                                          select tcdt1).SingleOrDefault();
                                if (tcdt != null)
                                {
                                    tcdt.ReportName = terminalConfigurationDocumentType.ReportName;
                                    tcdt.PrintLogo_POS = terminalConfigurationDocumentType.PrintLogo_POS;
                                    tcdt.PrintLogo_Retail = terminalConfigurationDocumentType.PrintLogo_Retail;
                                }
                            }
                            else
                            {
                                this.CompanyDatabase.TerminalConfigurationDocumentTypes.InsertOnSubmit(
                                    new TerminalConfigurationDocumentType()
                                    {
                                        TerminalConfigurationID = this.terminalConfiguration.ID,
                                        DocumentTypeID = terminalConfigurationDocumentType.DocumentType.ID,
                                        ReportName = terminalConfigurationDocumentType.ReportName,
                                        PrintLogo_POS = terminalConfigurationDocumentType.PrintLogo_POS,
                                        PrintLogo_Retail = terminalConfigurationDocumentType.PrintLogo_Retail
                                    });
                            }
                        }
                        else
                        {
                            // An override emptied of content is deleted when it has a row. One
                            // that never had a row needs nothing.
                            if (terminalConfigurationDocumentType.ID > 0)
                            {
                                this.CompanyDatabase.TerminalConfigurationDocumentTypes.DeleteAllOnSubmit<TerminalConfigurationDocumentType>(
                                    (from tcdt in CompanyDatabase.TerminalConfigurationDocumentTypes
                                     where tcdt.ID == terminalConfigurationDocumentType.ID
                                     select tcdt));
                            }
                        }
                    }
                    // Second submit, for the override changes. If it fails, the configuration
                    // itself was already saved by the first submit.
                    this.CompanyDatabase.SubmitChanges();
                }

                // Editing the configuration that the current session runs on replaces the
                // session's copy, so the session holds the saved settings.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && this.terminalConfiguration.ID == this.CurrentSession.TerminalConfiguration.ID)
                {
                    this.CurrentSession.TerminalConfiguration = this.terminalConfiguration;
                }

                // A change of end-of-day type restarts the working date at today and saves again
                // before BFEndOfDay is built, so that it works from the updated record.
                if ((OriginalEndOfDayType != this.terminalConfiguration.EndOfDayType))
                {
                    // Set working date to today
                    this.terminalConfiguration.WorkingDate = DateTime.Today;
                    this.CompanyDatabase.SubmitChanges();
                    BFEndOfDay BFEndOfDay = new BFEndOfDay(this.Resource, this.CompanyDatabase, this.CurrentSession.CompanyCertificationCountry, this.terminalConfiguration, this.CurrentSession.UserAccount,
                                                           this.CurrentSession.Company, this.CurrentSession.Path, this.CurrentSession.ApplicationInfo, Global.GetCurrentIPAddress(Request));

                    // For the session's own terminal, the end-of-month menu item is relabelled for
                    // the new mode: end of day when processing is manual, end of month otherwise.
                    // The session information block is also refreshed on the client. For any other
                    // terminal, the sessions on that terminal are removed.
                    if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && this.terminalConfiguration.ID == this.CurrentSession.TerminalConfiguration.ID)
                    {
                        Web.LanriVik.EndOfMonth EndOfMonth = new Web.LanriVik.EndOfMonth();
                        string Text = "";
                        if (BFEndOfDay.IsProcessingManual())
                        {
                            Text = this.Resource.GetString("MenuUtilsEndOfDay");
                        }
                        else
                        {
                            Text = this.Resource.GetString("MenuUtilsEndOfMonth");
                        }

                        
                        // The menu item is found by EndOfMonth's PageOptionID. The resource text
                        // is placed between single quotes in the script exactly as it is read.
                        Window.ExecuteJavascript("", "ASPxMenu1.GetItemByName('" + EndOfMonth.PageOptionID + "').SetText('" + Text + "');", "");
                        Window.ExecuteJavascriptSetInnerHTML("", new string[][] { new string[] { CurrentSession.MainPageDIVDesktopSessionInformation, this.CurrentSession.GetInformation(null) } }, "");
                    }
                    else
                    {
                        BFEndOfDay.RemoveSessionsFromTerminal();
                    }
                }

                // The POS printer and document-type entries are removed only after a successful
                // save. The scale entry stays until the next first load.
                this.Session.Remove(TerminalConfigurationEdit.SESSION_NAME_POSPRINTER_CONFIG);
                this.Session.Remove(TerminalConfigurationEdit.SESSION_NAME_DOCUMENT_TYPES);

                // Whether this was an edit is passed to RefreshParentListAndCloseCurrentWindow.
                Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception e)
            {
                // LogError starts true, so every exception is logged unless it is one of the two
                // SQL errors handled below.
                bool LogError = true;

                string Message = Resource.GetString("TerminalConfigurationUpdateError");

                // SQL error numbers 2601 and 2627 are reported as the code already in use, and are
                // not logged. Any other SqlException, and every other exception, keeps the generic
                // message and is logged.
                if (e is SqlException)
                {
                    int ErrorNumber = ((SqlException)e).Number;
                    if (ErrorNumber == 2601 || ErrorNumber == 2627)
                    {
                        Message = Resource.GetString("TerminalConfigurationUpdateErrorCodeInUse");
                        LogError = false;
                    }
                }
                
                if (LogError)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                }
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
            }
        }

        #endregion

        #region Peripheral

        /// <summary>
        /// Shows the rows that apply to the chosen POS printer connection. The address row appears
        /// for Remote and RemoteXML, the port row only for Remote, the processed-by row only for
        /// RemoteXML, and the refresh button only for Remote. The printer list is then rebuilt for
        /// the type. Address boxes are reset only on postback, so BindForm's call on first load
        /// keeps the stored address.
        /// </summary>
        protected void ddlPrinterPOSConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRPrinterPOSAddress.Visible = ((System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote)) || 
                                                (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.RemoteXML)));
            this.TRPrinterPOSAddressPort.Visible = (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
            this.TRPrinterPOSProcessedBy.Visible = (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.RemoteXML));
            this.ibRefreshPrinters.Visible = (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
            if(System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Local))
            {
                // Local lists the printers installed on the web server, keeping the current
                // selection when it is among them.
                this.RefreshPrinterPOS(SystemInfo.Server.GetInstalledPrinters().ToArray());
            }
            else if (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote))
            {
                // Remote: when the user switches type, the host is cleared and the port set to
                // 3000. The list keeps only the current selection until the refresh button asks
                // the remote side for its printers.
                if (this.IsPostBack)
                {
                    this.txtPrinterPOSAddress.Text = "";
                    this.txtPrinterPOSAddressPort.Text = (3000).ToString();
                }
                this.txtPrinterPOSAddress.Width = System.Web.UI.WebControls.Unit.Pixel(200);
                this.RefreshPrinterPOS(new string[] { this.ddlPrinterPOS.SelectedValue });
            }
            else if (System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.RemoteXML))
            {
                // RemoteXML: when the user switches type, the address box is filled with a preset
                // service address and widened to 400 pixels. The list holds a single fixed printer
                // model.
                if (this.IsPostBack)
                {
                    this.txtPrinterPOSAddress.Text = "http://192.168.192.168/cgi-bin/epos/service.cgi?devid=local_printer&timeout=100000";
                }
                this.txtPrinterPOSAddress.Width = System.Web.UI.WebControls.Unit.Pixel(400);
                this.RefreshPrinterPOS(new string[] { "Epson TM-T88V-i" });
            }

            this.ddlPrinterPOS_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Writes the typed connection type and host:port into the loaded configuration, using 3000
        /// when the port is empty, because cPeripheralTools is built from that object. It then asks
        /// for the printers installed at that address. On success the list is rebuilt keeping the
        /// selection; on failure a warning is shown and the list stays as it was. Nothing is
        /// submitted here.
        /// </summary>
        protected void ibRefreshPrinters_Click(object sender, ImageClickEventArgs e)
        {
            this.terminalConfiguration.PrinterPOSConnectionType = System.Convert.ToByte(this.ddlPrinterPOSConnectionType.SelectedValue);
            this.terminalConfiguration.PrinterPOSAddress = this.txtPrinterPOSAddress.Text;
            if (!string.IsNullOrEmpty(this.txtPrinterPOSAddressPort.Text))
            {
                this.terminalConfiguration.PrinterPOSAddress = this.terminalConfiguration.PrinterPOSAddress + ":" + this.txtPrinterPOSAddressPort.Text;
            }
            else
            {
                this.terminalConfiguration.PrinterPOSAddress = this.terminalConfiguration.PrinterPOSAddress + ":" + (3000).ToString();
            }
            string[] InstalledPrinters;
            cPeripheralTools peripheralTools = new cPeripheralTools(this.CompanyDatabase, this.terminalConfiguration,
                                                                    Global.GetCurrentIPAddress(Request), ePeripheralPrinterType.POS,
                                                                    this.terminalConfiguration.POSPrintInRawMode);
            if (peripheralTools.Printer.GetInstalledPrinters(out InstalledPrinters))
            {
                this.RefreshPrinterPOS(InstalledPrinters);
            }
            else
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("TerminalConfigurationErrorReadingInstalledPrinters"), false);
            }
        }

        /// <summary>
        /// Replaces the POS printer list with an empty item followed by the given names, then
        /// selects the previous value again if it is still present. Example: previous "P1" with new
        /// names P1 and P2 keeps P1 selected. With new names P2 only, P1 is not found.
        /// </summary>
        private void RefreshPrinterPOS(string[] Printers)
        {
            string OriginalDevice = this.ddlPrinterPOS.SelectedValue;
            this.ddlPrinterPOS.Items.Clear();
            this.ddlPrinterPOS.Items.Add(new ListItem(""));
            foreach (string Printer in Printers)
            {
                this.ddlPrinterPOS.Items.Add(new ListItem(Printer));
            }
            Global.SetSafeDropdownValue(ref this.ddlPrinterPOS, OriginalDevice);
        }

        /// <summary>
        /// Same steps as the POS printer handler, applied to the label printer. There is no
        /// processed-by row, and the configuration button is not involved.
        /// </summary>
        protected void ddlPrinterLabelsConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRPrinterLabelsAddress.Visible = ((System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote)) ||
                                                   (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.RemoteXML)));
            this.TRPrinterLabelsAddressPort.Visible = (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
            this.ibRefreshPrinterLabels.Visible = (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
            if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Local))
            {
                this.RefreshPrinterLabels(SystemInfo.Server.GetInstalledPrinters().ToArray());
            }
            else if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote))
            {
                if (this.IsPostBack)
                {
                    this.txtPrinterLabelsAddress.Text = "";
                    this.txtPrinterLabelsAddressPort.Text = (3000).ToString();
                }
                this.txtPrinterLabelsAddress.Width = System.Web.UI.WebControls.Unit.Pixel(200);
                this.RefreshPrinterLabels(new string[] { this.ddlPrinterLabels.SelectedValue });
            }
            else if (System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.RemoteXML))
            {
                if (this.IsPostBack)
                {
                    this.txtPrinterLabelsAddress.Text = "http://192.168.192.168/cgi-bin/epos/service.cgi?devid=local_printer&timeout=100000";
                }
                this.txtPrinterLabelsAddress.Width = System.Web.UI.WebControls.Unit.Pixel(400);
                this.RefreshPrinterLabels(new string[] { "Epson TM-T88V-i" });
            }

            this.ddlPrinterLabels_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same as ibRefreshPrinters_Click for the label printer, with the Labels printer type
        /// passed to cPeripheralTools.
        /// </summary>
        protected void ibRefreshPrinterLabels_Click(object sender, ImageClickEventArgs e)
        {
            this.terminalConfiguration.PrinterLabelsConnectionType = System.Convert.ToByte(this.ddlPrinterLabelsConnectionType.SelectedValue);
            this.terminalConfiguration.PrinterLabelsAddress = this.txtPrinterLabelsAddress.Text;
            if (!string.IsNullOrEmpty(this.txtPrinterLabelsAddressPort.Text))
            {
                this.terminalConfiguration.PrinterLabelsAddress = this.terminalConfiguration.PrinterLabelsAddress + ":" + this.txtPrinterLabelsAddressPort.Text;
            }
            else
            {
                this.terminalConfiguration.PrinterLabelsAddress = this.terminalConfiguration.PrinterLabelsAddress + ":" + (3000).ToString();
            }
            string[] InstalledPrinters;
            cPeripheralTools peripheralTools = new cPeripheralTools(this.CompanyDatabase, this.terminalConfiguration,
                                                                    Global.GetCurrentIPAddress(Request), ePeripheralPrinterType.Labels,
                                                                    this.terminalConfiguration.POSPrintInRawMode);
            if (peripheralTools.Printer.GetInstalledPrinters(out InstalledPrinters))
            {
                this.RefreshPrinterLabels(InstalledPrinters);
            }
            else
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("TerminalConfigurationErrorReadingInstalledPrinters"), false);
            }
        }

        /// <summary>
        /// Same rebuild as RefreshPrinterPOS, applied to the label printer list.
        /// </summary>
        private void RefreshPrinterLabels(string[] Printers)
        {
            string OriginalDevice = this.ddlPrinterLabels.SelectedValue;
            this.ddlPrinterLabels.Items.Clear();
            this.ddlPrinterLabels.Items.Add(new ListItem(""));
            foreach (string Printer in Printers)
            {
                this.ddlPrinterLabels.Items.Add(new ListItem(Printer));
            }
            Global.SetSafeDropdownValue(ref this.ddlPrinterLabels, OriginalDevice);
        }

        /// <summary>
        /// Only the address row depends on the pole display connection type here.
        /// </summary>
        protected void ddlPoleDisplayConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRPoleDisplayAddress.Visible = (System.Convert.ToByte(this.ddlPoleDisplayConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
        }

        /// <summary>
        /// Besides toggling the address row, this rebuilds the drawer list, because the Printer
        /// type leaves out drawers opened through an external file.
        /// </summary>
        protected void ddlCashDrawerConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRCashDrawerAddress.Visible = (System.Convert.ToByte(this.ddlCashDrawerConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
            this.RefreshCashDrawers();
        }

        protected void ddlScaleConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRScaleAddress.Visible = (System.Convert.ToByte(this.ddlScaleConnectionType.SelectedValue) == ((byte)ePeripheralConnectionType.Remote));
        }

        /// <summary>
        /// Each check button acts only when its port box holds an integer. Otherwise the click does
        /// nothing and no message is shown: port "30a0" is silently ignored. The same rule holds
        /// for every device below.
        /// </summary>
        protected void ibPrinterLabelsCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtPrinterLabelsAddressPort.Text, out Port))
            {
                PingRemote(this.txtPrinterLabelsAddress.Text, Port);
            }
        }

        protected void ibPrinterPOSCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtPrinterPOSAddressPort.Text, out Port))
            {
                PingRemote(this.txtPrinterPOSAddress.Text, Port);
            }
        }

        protected void ibPoleDisplayCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtPoleDisplayAddressPort.Text, out Port))
            {
                PingRemote(this.txtPoleDisplayAddress.Text, Port);
            }
        }

        protected void ibCashDrawerCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtCashDrawerAddressPort.Text, out Port))
            {
                PingRemote(this.txtCashDrawerAddress.Text, Port);
            }
        }

        protected void ibScaleCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtScaleAddressPort.Text, out Port))
            {
                PingRemote(this.txtScaleAddress.Text, Port);
            }
        }

        /// <summary>
        /// Remote uses the generic ping, RemoteTCPIP asks the cash payment system itself, and any
        /// other type does nothing. The connection dropdown is filled with RemoteTCPIP alone, so
        /// the device ping is the branch the listed item leads to.
        /// </summary>
        protected void ibCashPaymentManagementSystemCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtCashPaymentManagementSystemAddressPort.Text, out Port))
            {
                switch ((ePeripheralConnectionType)(System.Convert.ToByte(this.ddlCashPaymentManagementSystemConnectionType.SelectedValue)))
                {
                    case ePeripheralConnectionType.Remote:
                        PingRemote(this.txtCashPaymentManagementSystemAddress.Text, Port);
                        break;

                    case ePeripheralConnectionType.RemoteTCPIP:
                        PingCashPaymentManagementSystem(
                            (eCashPaymentManagementSystemModelType)(System.Convert.ToByte(this.ddlCashPaymentManagementSystemModelType.SelectedValue)),
                            this.txtCashPaymentManagementSystemAddress.Text, Port);
                        break;
                }
            }
        }

        /// <summary>
        /// Same dispatch as the cash payment system check, with the selected card terminal model
        /// passed to the device ping.
        /// </summary>
        protected void ibCardPaymentTerminalCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int Port;
            if (int.TryParse(txtCardPaymentTerminalAddressPort.Text, out Port))
            {
                switch ((ePeripheralConnectionType)(System.Convert.ToByte(this.ddlCardPaymentTerminalConnectionType.SelectedValue)))
                {
                    case ePeripheralConnectionType.Remote:
                        PingRemote(this.txtCardPaymentTerminalAddress.Text, Port);
                        break;

                    case ePeripheralConnectionType.RemoteTCPIP:
                        PingCardPaymentTerminal(
                            (eCardPaymentTerminalType)(System.Convert.ToByte(this.ddlCardPaymentTerminalModelType.SelectedValue)),
                            this.txtCardPaymentTerminalAddress.Text, Port);
                        break;
                }
            }
        }

        /// <summary>
        /// Pings a remote peripheral with cPeripheralTools and shows an information or a warning
        /// box. Address is passed by ref, so both messages show whatever value the call leaves in
        /// it. The warning also includes the error text returned by the call.
        /// </summary>
        private void PingRemote(string Address, int Port)
        {
            cPeripheralTools peripheralTools = new cPeripheralTools(this.CompanyDatabase, this.terminalConfiguration, Global.GetCurrentIPAddress(Request));
            string ErrorMessage;
            if (peripheralTools.PingRemote(ref Address, Port, out ErrorMessage))
            {
                MessageBox.Show(this, "PeripheralToolsPingRemote",
                                "", this.Resource.GetFormatedString("PeripheralToolsPingRemoteSuccessful", new object[] { Address, Port }),
                                "",
                                MessageBox.eButtons.OK, MessageBox.eIcon.Information,
                                false, "", false, true, 0, 0);
            }
            else
            {
                MessageBox.Show(this, "PeripheralToolsPingRemote",
                                "", this.Resource.GetFormatedString("PeripheralToolsCouldntPingRemote", new object[] { Address, Port, ErrorMessage }),
                                "",
                                MessageBox.eButtons.OK, MessageBox.eIcon.Warning,
                                false, "", false, true, 0, 0);
            }
        }

        /// <summary>
        /// Builds the payment-system client from the session's own terminal configuration and user,
        /// not the record being edited, together with the typed address and port. The message
        /// reports whether Ping returned OK.
        /// </summary>
        private void PingCashPaymentManagementSystem(eCashPaymentManagementSystemModelType modelType, string Address, int Port)
        {
            CashPaymentManagementSystem cashPaymentManagementSystem = new CashPaymentManagementSystem(this.Page, this.Resource, 
                                                                                                       this.CompanyDatabase, 
                                                                                                       this.CurrentSession.TerminalConfiguration, 
                                                                                                       this.CurrentSession.UserAccount, 
                                                                                                       Address, Port);
            if (cashPaymentManagementSystem.Ping() == CashPaymentManagementSystem.OperationResult.OK)
            {
                MessageBox.Show(this, "PeripheralToolsPingCashPaymentManagementSystem",
                                "", this.Resource.GetFormatedString("PeripheralToolsPingCashPaymentManagementSystemSuccessful", new object[] { Address, Port }),
                                "",
                                MessageBox.eButtons.OK, MessageBox.eIcon.Information,
                                false, "", false, true, 0, 0);
            }
            else
            {
                    MessageBox.Show(this, "PeripheralToolsPingCashPaymentManagementSystem",
                                    "", this.Resource.GetFormatedString("PeripheralToolsCouldntPingCashPaymentManagementSystem", new object[] { Address, Port }),
                                    "",
                                    MessageBox.eButtons.OK, MessageBox.eIcon.Warning,
                                    false, "", false, true, 0, 0);
            }
        }

        /// <summary>
        /// Same as the cash payment system check, for a card terminal. The selected model type is
        /// passed to the client along with the typed address and port.
        /// </summary>
        private void PingCardPaymentTerminal(eCardPaymentTerminalType modelType, string Address, int Port)
        {
            CardPaymentTerminal cardPaymentTerminal = new CardPaymentTerminal(this.Page, this.Resource, 
                                                                              this.CompanyDatabase, 
                                                                              this.CurrentSession.TerminalConfiguration, 
                                                                              this.CurrentSession.UserAccount, 
                                                                              modelType, 
                                                                              Address, Port);
            if (cardPaymentTerminal.Ping() == CardPaymentTerminal.OperationResult.OK)
            {
                MessageBox.Show(this, "PeripheralToolsPingardPaymentTerminal",
                                "", this.Resource.GetFormatedString("PeripheralToolsPingCardPaymentTerminalSuccessful", new object[] { Address, Port }),
                                "",
                                MessageBox.eButtons.OK, MessageBox.eIcon.Information,
                                false, "", false, true, 0, 0);
            }
            else
            {
                MessageBox.Show(this, "PeripheralToolsPingardPaymentTerminal",
                                "", this.Resource.GetFormatedString("PeripheralToolsCouldntPingCardPaymentTerminal", new object[] { Address, Port }),
                                "",
                                MessageBox.eButtons.OK, MessageBox.eIcon.Warning,
                                false, "", false, true, 0, 0);
            }
        }

        /// <summary>
        /// Opens the POS printer configuration window as a draggable modal. The current connection
        /// type and the page-operation parameters are passed in the query string.
        /// </summary>
        protected void ibPrinterPOSConfigurations_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("TerminalConfigurationPrinterPOSConfig", "|TerminalConfigurationPrinterPOSConfigTitle",
                        string.Format("{0}TerminalConfigurationPrinterPOSConfig.aspx?PrinterPOSConnectionType={1}{2}", CurrentSession.Path.HTTP.MFiles, this.ddlPrinterPOSConnectionType.SelectedValue, GetPageOperationURLParameters("&")),
                        380, 100, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
        }

        /// <summary>
        /// The configuration button shows only when a POS printer is chosen and the POS license is
        /// present.
        /// </summary>
        protected void ddlPrinterPOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ibPrinterPOSConfigurations.Visible = (!string.IsNullOrEmpty(this.ddlPrinterPOS.SelectedValue)) && (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS));
        }

        protected void ddlPrinterLabels_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void ddlCashPaymentManagementSystemEndOfDayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRCashPaymentManagementSystemFundValue.Visible = false;
        }

        /// <summary>
        /// The model-specific options row is shown only when the selected value equals, as text,
        /// the byte value of the one model type compared here.
        /// </summary>
        protected void ddlCashPaymentManagementSystemModelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TRCashPaymentManagementSystemCashlogyOptions.Visible = (this.ddlCashPaymentManagementSystemModelType.SelectedValue ==
                                                                         ((byte)eCashPaymentManagementSystemModelType.CashlogyPOS1500).ToString());
        }

        #endregion

        /// <summary>
        /// The preparation center row shows only when the login option is the preparation center
        /// monitor. ConfirmForm still saves the center dropdown's value while the row is hidden.
        /// </summary>
        protected void ddlDefaultOptionAfterLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlDefaultOptionAfterLogin.SelectedValue == eDefaultOptionAfterLogin.PreparationCenterMonitor.AsValuedString())
            {
                this.TRPreparationCenterMonitor.Visible = true;
            }
            else
            {
                this.TRPreparationCenterMonitor.Visible = false;
            }
        }

    }
}
