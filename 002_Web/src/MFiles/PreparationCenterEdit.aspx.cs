/*
 * Edits one preparation center record. It either loads the stored record or fills defaults for a
 * new one, shows its printer, request-printing and monitor settings in the form, and writes the
 * form back to the database on Confirm. OnInit wires the button commands and loads the entity on
 * every request, so Page_Load, the dropdown handlers and ConfirmForm all work on the same
 * preparationCenter field. On the first request Page_Load fills the dropdowns and calls BindForm,
 * which copies entity values into controls and puts the printer driver ID in session. ConfirmForm
 * reads the controls and that session entry back and saves them. It then adds or removes the
 * service zone article links found in session, and for a clone it copies the source record's
 * links.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Web;
    using Web.BusinessFunctions;
    using Web.WebUserControls;

    using DorneTia;
    using Unit = System.Web.UI.WebControls.Unit;

    public partial class PreparationCenterEdit : WebUIBasePage
    {
        #region Atributtes

        /// <summary>
        /// Session key under which BindForm stores a cPrinterConfig and ConfirmForm reads it back;
        /// the same string is also used as the window name in ibPrinterConfigurations_Click.
        /// </summary>
        public const string SESSION_NAME_PREPARATION_CENTER_PRINTER_CONFIG = "PreparationCenterPrinterConfig";
        /// <summary>
        /// Carries the printer driver choice through session, because no control on this page holds
        /// it, so it survives postbacks until ConfirmForm copies it onto the entity.
        /// </summary>
        public class cPrinterConfig
        {
            /// <summary>
            /// Null means no driver is set; copied from PreparationCenter.PrinterDriverID in
            /// BindForm and written back to it in ConfirmForm.
            /// </summary>
            public int? PrinterDriverID = null;
        }

        /// <summary>
        /// Starts as a blank entity. LoadPreparationCenter replaces it with the stored row when an
        /// operation ID is present, so for a new record this very instance gets the defaults and is
        /// later inserted.
        /// </summary>
        private PreparationCenter preparationCenter = new PreparationCenter();

        #endregion

        #region Override Properties

        public override string PageOptionID { get { return "filePreparationCenter"; } }

        #endregion

        #region Override Methods

        /// <summary>
        /// The handlers are attached before base.OnInit. The entity is loaded here rather than in
        /// Page_Load so that on postbacks it is already in place before any control event handler,
        /// such as the Confirm command, runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonArticles.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonRemovePrinterRedirection.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
            LoadPreparationCenter();
        }

        #endregion

        #region Page Events

        /// <summary>
        /// Tabs are rebuilt on every request, while dropdown contents and BindForm run only on the
        /// first request; on postbacks the controls keep their posted values, which is what
        /// ConfirmForm reads.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset message
            wucMessagePanel1.ClearMessage();

            wucTVMain.multiview = this.MVMain;
            List<wucTabView.cTab> tabs = new List<wucTabView.cTab>();
            tabs.Add(new wucTabView.cTab("|PreparationCenterTabRequestsPrinting", 0));
            // The monitor tab and its sub-tabs appear only when the license includes the
            // preparation center monitor option, but BindForm and ConfirmForm still bind and save
            // the monitor fields either way.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.PreparationCenterMonitor))
            {
                tabs.Add(new wucTabView.cTab("|PreparationCenterTabMonitor", 1));
            }
            wucTVMain.AddTabs(tabs.ToArray());

            wucMonitor.multiview = this.MVMonitor;
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.PreparationCenterMonitor))
            {
                List<wucTabView.cTab> tabsMonitor = new List<wucTabView.cTab>();
                tabsMonitor.Add(new wucTabView.cTab("|PreparationCenterMonitorMain", 0));
                tabsMonitor.Add(new wucTabView.cTab("|PreparationCenterMonitorIntervals", 1));
                tabsMonitor.Add(new wucTabView.cTab("|PreparationCenterMonitorButtons", 2));
                wucMonitor.AddTabs(tabsMonitor.ToArray());
            }

            if (!IsPostBack)
            {
                // Drops any article selection left in session from an earlier visit, so
                // ConfirmForm only applies selections made after this page was opened.
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES);

                wucButtonArticles.InitButton("Articles", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonRemovePrinterRedirection.InitButton("RemovePrinterRedirection", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel gets only the close script and is not wired to wucButton_OnCommand in
                // OnInit, so it never reaches ConfirmForm.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Local connection is offered only outside the SaaS working model, so in SaaS the
                // list starts with Remote.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlPrinterConnectionType.Items.Add(new ListItem(Resource.GetString("PeripheralConnectionTypeLocal"), ((byte)ePeripheralConnectionType.Local).ToString()));
                }
                ddlPrinterConnectionType.Items.Add(new ListItem(Resource.GetString("PeripheralConnectionTypeRemote"), ((byte)ePeripheralConnectionType.Remote).ToString()));
                ddlPrinterConnectionType.Items.Add(new ListItem(Resource.GetString("PeripheralConnectionTypeRemoteXML"), ((byte)ePeripheralConnectionType.RemoteXML).ToString()));

                ddlPrinterProcessedBy.Items.Add(new ListItem(Resource.GetString("PeripheralProcessedByServer"), ((byte)ePeripheralProcessedBy.Server).ToString()));
                ddlPrinterProcessedBy.Items.Add(new ListItem(Resource.GetString("PeripheralProcessedByClient"), ((byte)ePeripheralProcessedBy.Client).ToString()));

                // The blank first item stands for no printer; ddlPrinter_SelectedIndexChanged
                // hides the configuration icon while it is selected.
                ddlPrinter.Items.Add(new ListItem("", ""));
                foreach (string installedPrinter in SystemInfo.Server.GetInstalledPrinters().OrderBy(p => p))
                {
                    ddlPrinter.Items.Add(new ListItem(installedPrinter));
                }

                // "-1" stands for using the print type defined on each service zone; ConfirmForm
                // stores it as a null RequestPrintType.
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("PreparationCenterRequestPrintTypeDefinedOnServicezone"), "-1"));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingDefaultOrder"), ((byte)eRequestPrintType.TotalGroupedUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingDefaultOrder"), ((byte)eRequestPrintType.OneTicketPerArticleUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingDefaultOrder"), ((byte)eRequestPrintType.TotalNotGroupedUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingFamilyOrder"), ((byte)eRequestPrintType.TotalGroupedUsingFamilyOrder).ToString()));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingFamilyOrder"), ((byte)eRequestPrintType.OneTicketPerArticleUsingFamilyOrder).ToString()));
                ddlRequestPrintType.Items.Add(new ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingFamilyOrder"), ((byte)eRequestPrintType.TotalNotGroupedUsingFamilyOrder).ToString()));

                // Column choices run from 2 to 10, and BindForm maps any stored value below 2 to
                // "2" so that its selection exists in the list.
                for (int i = 2; i <= 10; i++) // Note: Minimum=2 - if set this value lower than 2 check limitation on different  fonts/sizes web page!
                {
                    ddlMonitorColumnsNumber.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }
                ddlMonitorSortType.Items.Add(new ListItem(Resource.GetString("PreparationCenterMonitorSortTypeAscending"), ((byte)ePreparationCenterMonitorSortType.Ascending).ToString()));
                ddlMonitorSortType.Items.Add(new ListItem(Resource.GetString("PreparationCenterMonitorSortTypeDescending"), ((byte)ePreparationCenterMonitorSortType.Descending).ToString()));
                ddlMonitorSoundType.Items.Add(new ListItem(Resource.GetString("PreparationCenterMonitorSoundTypeNone"), ((byte)ePreparationCenterMonitorSoundType.None).ToString()));
                ddlMonitorSoundType.Items.Add(new ListItem(Resource.GetString("PreparationCenterMonitorSoundTypeVoices"), ((byte)ePreparationCenterMonitorSoundType.Voices).ToString()));
                ddlMonitorSoundType.Items.Add(new ListItem(Resource.GetString("PreparationCenterMonitorSoundTypeBell"), ((byte)ePreparationCenterMonitorSoundType.Bell).ToString()));

                // Both template lists come from the same method and differ only in which of the
                // two flag arguments is passed as true.
                BFPrint BeBFPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                BeBFPrint.FillAvailableRequestsTemplates(CurrentSession.Company.Number, ref ddlRequestsReportName, true, null, null, null);
                BeBFPrint.FillAvailableRequestsTemplates(CurrentSession.Company.Number, ref ddlCancelationsReportName, null, true, null, null);

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null) AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                ibRefreshPrinters.ImageUrl = String.Format("{0}refreshPrinters.png", CurrentSession.Style.ImagesPath);
                ibPrinterConfigurations.ImageUrl = String.Format("{0}printerConfigurations.png", CurrentSession.Style.ImagesPath);
                ibPrinterCheckRemote.ImageUrl = String.Format("{0}testRemote.png", CurrentSession.Style.ImagesPath);

                // BindForm has to run after every dropdown above is filled, since it selects
                // stored values in them.
                BindForm();
            }

            // Runs on every request so the tooltips follow the connection type currently selected,
            // including after a postback that changed it.
            if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                // Tooltip Printer
                lblPrinter.ToolTip = String.Format("PreparationCenterPrinterForRemoteConnection{0}{1}refreshPrinters.png", '|', "IMG:");
            }
            else
            {
                lblPrinter.ToolTip = "PreparationCenterPrinter";
            }
            ResourceTools.UpdateTooltip(lblPrinter);

            // For Local the address row is hidden, so its tooltip key is left unchanged before
            // UpdateTooltip runs.
            if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                // Tooltip Printer Address
                lblPrinterAddress.ToolTip = String.Format("PreparationCenterPrinterRemoteAddress{0}{1}testRemote.png", '|', "IMG:");
            }
            else if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML)
            {
                // Tooltip Printer RemoteXML ePOS address hints
                lblPrinterAddress.ToolTip = "PreparationCenterPrinterRemoteXMLAddress";
            }
            ResourceTools.UpdateTooltip(lblPrinterAddress);

            // The Escape key runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Methods

        /// <summary>
        /// With an operation ID, used by both edit and clone, the stored row is loaded;
        /// SingleOrDefault throws if more than one row matches and yields null if none does.
        /// Without an ID the blank entity gets these defaults, which BindForm then shows.
        /// </summary>
        private void LoadPreparationCenter()
        {
            if (PageOperationID != null)
            {
                preparationCenter = CompanyDatabase.PreparationCenters.Where(pc => pc.ID == PageOperationID).SingleOrDefault();
            }
            else
            {
                preparationCenter.IsActive = true;
                preparationCenter.PrintInRawMode = false;
                preparationCenter.PrinterSkipLines = 0;
                preparationCenter.PrinterPaperCutSequence = "";
                preparationCenter.RequestsReportName = "Requests40columns.w4r";
                preparationCenter.RequestsPrinterCopies = 1;
                preparationCenter.CancelationsReportName = "Requests40columns.w4r";
                preparationCenter.CancelationsPrinterCopies = 1;
            }
        }

        /// <summary>
        /// Copies entity values into controls. The connection type comes first because its handler
        /// sets row visibility and replaces the printer list; the address and the printer are set
        /// only after that, so the handler does not overwrite them.
        /// </summary>
        private void BindForm()
        {
            cRemoteTools remote = new cRemoteTools();

            // Presentation
            txtDesignation.Focus();

            txtDesignation.Text = preparationCenter.Designation;
            cbIsActive.Checked = preparationCenter.IsActive;

            // Called with null arguments on the first request, where IsPostBack is false, so the
            // handler leaves the address boxes alone.
            Global.SetSafeDropdownValue(ref ddlPrinterConnectionType, preparationCenter.PrinterConnectionType);
            ddlPrinterConnectionType_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref ddlPrinterProcessedBy, preparationCenter.PrinterProcessedBy);
            // RemoteXML keeps the whole address as stored. The other types store "address:port" as
            // built by ConfirmForm, which is split here into two boxes, with port 3000 when none
            // can be read back.
            if (preparationCenter.PrinterConnectionType == (byte)ePeripheralConnectionType.RemoteXML) {
                txtPrinterAddress.Text = preparationCenter.PrinterAddress;
            } else {
                txtPrinterAddress.Text = remote.GetAddressFromURL(preparationCenter.PrinterAddress);
                txtPrinterAddressPort.Text = remote.GetPortFromURL(preparationCenter.PrinterAddress);
                if (String.IsNullOrEmpty(txtPrinterAddressPort.Text)) txtPrinterAddressPort.Text = 3000.ToString();
            }

            // For Remote the printers installed on this server do not apply, so the list is cut to
            // a blank item before the stored name is added below.
            if (preparationCenter.PrinterConnectionType == (byte)ePeripheralConnectionType.Remote)
            {
                ddlPrinter.Items.Clear();
                ddlPrinter.Items.Add(new ListItem(""));
            }

            // When the stored printer is not among the items, it is appended and then selected, so
            // a saved name still shows even if the current list does not contain it.
            if (!Global.SetSafeDropdownValue(ref ddlPrinter, preparationCenter.Printer))
            {
                ddlPrinter.Items.Add(new ListItem(preparationCenter.Printer));
                Global.SetSafeDropdownValue(ref ddlPrinter, preparationCenter.Printer);
            }
            // Sets the configuration icon's visibility for the printer just selected.
            ddlPrinter_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref ddlRequestsReportName, preparationCenter.RequestsReportName);
            txtRequestsPrinterCopies.Text = preparationCenter.RequestsPrinterCopies.ToString();
            Global.SetSafeDropdownValue(ref ddlCancelationsReportName, preparationCenter.CancelationsReportName);
            txtCancelationsPrinterCopies.Text = preparationCenter.CancelationsPrinterCopies.ToString();

            // Null table bounds are shown as 0 and 99999, and ConfirmForm turns those two values,
            // or empty text, back into null, so an unbounded range round-trips unchanged.
            txtFromTableNumber.Text = preparationCenter.FromTableNumber == null ? "0" : preparationCenter.FromTableNumber.Value.ToString();
            txtToTableNumber.Text = preparationCenter.ToTableNumber == null ? "99999" : preparationCenter.ToTableNumber.Value.ToString();
            Global.SetSafeDropdownValue(ref ddlRequestPrintType, preparationCenter.RequestPrintType);

            // The row's visibility doubles as the flag for whether a redirection exists;
            // ConfirmForm clears every redirection field when the row is hidden.
            if (preparationCenter.RedirectedPrinter != null)
            {
                TRPrinterRedirected.Visible = true;
                txtPrinterRedirectedTo.Text = preparationCenter.RedirectedPrinter.ToString();
            }
            else
            {
                TRPrinterRedirected.Visible = false;
                txtPrinterRedirectedTo.Text = "";
            }

            // Monitor
            ddlMonitorColumnsNumber.SelectedValue = (preparationCenter.MonitorColumnsNumber >= 2 ? preparationCenter.MonitorColumnsNumber.ToString() : "2");
            cbMonitorShowTotals.Checked = preparationCenter.MonitorShowTotals;
            ddlMonitorSoundType.SelectedValue = preparationCenter.MonitorSoundType.ToString();
            ddlMonitorSortType.SelectedValue = preparationCenter.MonitorSortType.ToString();
            cbMonitorShowOrdersTimer.Checked = preparationCenter.MonitorShowOrdersTimer;
            cbMonitorShowPax.Checked = preparationCenter.MonitorShowPax;
            // Intervals
            TimeSpan timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorSameOrderSeconds);
            txtMonitorSameOrderSeconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorInterval1Seconds);
            txtMonitorInterval1Seconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorInterval2Seconds);
            txtMonitorInterval2Seconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorInterval3Seconds);
            txtMonitorInterval3Seconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
            timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorInterval4Seconds);
            txtMonitorInterval4Seconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Hours, timeSpan.Minutes);
            timeSpan = TimeSpan.FromSeconds(preparationCenter.MonitorShowCancelledSeconds);
            txtMonitorIntervalCancelledSeconds.Text = String.Format("{0:D2}:{1:D2}", timeSpan.Hours, timeSpan.Minutes);
            // Buttons
            cbMonitorShowExitButton.Checked = preparationCenter.MonitorShowExitButton;
            cbMonitorShowMaximizeMinimizeButton.Checked = preparationCenter.MonitorShowMaximizeMinimizeButton;
            cbMonitorShowUndoButton.Checked = preparationCenter.MonitorShowUndoButton;
            cbMonitorShowCleanButton.Checked = preparationCenter.MonitorShowCleanButton;
            cbMonitorShowPrepareButton.Checked = preparationCenter.MonitorShowPrepareButton;
            cbMonitorShowReadyButton.Checked = preparationCenter.MonitorShowReadyButton;
            cbMonitorShowDoneButton.Checked = preparationCenter.MonitorShowDoneButton;

            // The driver ID lives in session rather than in a control, and ConfirmForm casts the
            // entry back, so this must have run in the same session before Confirm; each first
            // load overwrites it.
            cPrinterConfig printerConfig = new cPrinterConfig();
            printerConfig.PrinterDriverID = preparationCenter.PrinterDriverID;
            Session[SESSION_NAME_PREPARATION_CENTER_PRINTER_CONFIG] = printerConfig;
        }

        #endregion

        #region Refresh printer
        /// <summary>
        /// Asks the given address for its installed printers. The port falls back to 3000 when its
        /// text is not an integer, and the address falls back to Global.GetCurrentIPAddress for
        /// this request when the box is empty. On failure a warning is shown and the list is left
        /// unchanged.
        /// </summary>
        protected void ibRefreshPrinters_Click(object sender, ImageClickEventArgs e)
        {
            int port;
            if (!Int32.TryParse(txtPrinterAddressPort.Text, out port)) port = 3000;

            string serverIpAddress = txtPrinterAddress.Text;
            if (String.IsNullOrEmpty(serverIpAddress)) serverIpAddress = Global.GetCurrentIPAddress(Request);

            cPeripheralTools preTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, serverIpAddress);
            string[] installedPrinters;
            if (preTools.GetInstalledPrinters((ePeripheralConnectionType)Convert.ToByte(ddlPrinterConnectionType.SelectedValue), serverIpAddress, port, out installedPrinters))
            {
                RefreshPrinter(installedPrinters);
            }
            else
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("PreparationCenterErrorReadingInstalledPrinters"), false);
            }
        }
        /// <summary>
        /// Rebuilds the list with a blank item first, then the given names, and reselects the
        /// previous value. For example, with "B" selected and new names "A" and "B", the items
        /// become "", "A", "B" and "B" stays selected.
        /// </summary>
        private void RefreshPrinter(string[] Printers)
        {
            string selectedPrinter = ddlPrinter.SelectedValue;
            ddlPrinter.Items.Clear();
            ddlPrinter.Items.Add(new ListItem("", ""));
            foreach (string printer in Printers) ddlPrinter.Items.Add(new ListItem(printer));
            Global.SetSafeDropdownValue(ref ddlPrinter, selectedPrinter);
        }
        #endregion

        #region Printer Handlers
        /// <summary>
        /// Shows the address row for Remote and RemoteXML, the port row and refresh icon only for
        /// Remote, and the processed-by row only for RemoteXML. It runs both on a user change,
        /// which is a postback, and from BindForm on the first load; the IsPostBack checks below
        /// tell the two apart.
        /// </summary>
        protected void ddlPrinterConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRPrinterAddress.Visible = ((Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote) || (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML));
            TRPrinterAddressPort.Visible = (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote);
            TRPrinterProcessedBy.Visible = (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML);
            ibRefreshPrinters.Visible = (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote);

            if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Local)
            {
                // Local prints through printers installed on this web server, so the list
                // comes from the server itself.
                RefreshPrinter(SystemInfo.Server.GetInstalledPrinters().ToArray());
            }
            else if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.Remote)
            {
                // Only a user switch clears the address and sets the default port 3000; on the
                // first load BindForm fills both right after this call.
                if (IsPostBack)
                {
                    txtPrinterAddress.Text = "";
                    txtPrinterAddressPort.Text = 3000.ToString();
                }
                txtPrinterAddress.Width = new Unit(200, UnitType.Pixel);
                // The Remote list keeps only the current selection until the refresh icon loads
                // the remote printer list.
                RefreshPrinter(new[] { ddlPrinter.SelectedValue });
            }
            else if (Convert.ToByte(ddlPrinterConnectionType.SelectedValue) == (byte)ePeripheralConnectionType.RemoteXML)
            {
                // Switching to RemoteXML fills in a template address for the user to adjust.
                if (IsPostBack)
                {
                    txtPrinterAddress.Text = "http://192.168.192.168/cgi-bin/epos/service.cgi?devid=local_printer&timeout=100000";
                }
                txtPrinterAddress.Width = new Unit(400, UnitType.Pixel);
                // RemoteXML offers a single fixed printer model entry.
                RefreshPrinter(new[] { "Epson TM-T88V-i" });
            }
            // Runs after the list is replaced so the configuration icon reflects the new
            // selection.
            ddlPrinter_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Opens a modal, draggable 380x180 window on the printer configuration page, passing the
        /// selected connection type and this page's operation parameters.
        /// </summary>
        protected void ibPrinterConfigurations_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open(SESSION_NAME_PREPARATION_CENTER_PRINTER_CONFIG,
                "|PreparationCenterPrinterConfigTitle",
                String.Format("{0}PreparationCenterPrinterConfig.aspx?PrinterConnectionType={1}{2}", CurrentSession.Path.HTTP.MFiles, ddlPrinterConnectionType.SelectedValue, GetPageOperationURLParameters("&")),
                380,
                180,
                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
        }

        protected void ddlPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            ibPrinterConfigurations.Visible = (ddlPrinter.SelectedValue != "");
        }

        /// <summary>
        /// When the port text is not an integer the click does nothing, and no message is shown.
        /// </summary>
        protected void ibPrinterCheckRemote_Click(object sender, ImageClickEventArgs e)
        {
            int port;
            if (Int32.TryParse(txtPrinterAddressPort.Text, out port)) PingRemote(txtPrinterAddress.Text, port);
        }

        /// <summary>
        /// Address is passed by ref, so both messages show the address as PingRemote left it; the
        /// failure message also includes the error text it returned.
        /// </summary>
        private void PingRemote(string Address, int Port)
        {
            cPeripheralTools preTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(Request));
            string sErrorMessage;
            if (preTools.PingRemote(ref Address, Port, out sErrorMessage))
            {
                MessageBox.Show(this, "PeripheralToolsPingRemote", "", Resource.GetFormatedString("PeripheralToolsPingRemoteSuccessful", Address, Port), "",
                    MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "", false, true);
            }
            else
            {
                MessageBox.Show(this, "PeripheralToolsPingRemote", "", Resource.GetFormatedString("PeripheralToolsCouldntPingRemote", Address, Port, sErrorMessage), "",
                    MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true);
            }
        }
        #endregion

        #region wucButton_OnCommand
        /// <summary>
        /// Dispatches the three buttons wired in OnInit; any other command string is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Articles":
                    // A new record sends 0 as its ID, and the designation is URL-encoded so that
                    // spaces or "&" in it cannot break the query string.
                    Window.Open("PreparationCenterServiceZones", Resource.GetString("PreparationCenterArticlesServiceZones"),
                        String.Format("{0}ServiceZoneSelection.aspx?editType={1}&preparationCenterID={2}&preparationCenterDesignation={3}{4}",
                            CurrentSession.Path.HTTP.MFiles,
                            (byte)ServiceZoneSelection.eEditType.PreparationCenter,
                            PageOperationID ?? 0,
                            Server.UrlEncode(txtDesignation.Text),
                            GetPageOperationURLParameters("&")),
                            650,
                            330);
                    break;
                case "RemovePrinterRedirection":
                    // Only hides the row; the redirection fields are cleared in ConfirmForm, so
                    // closing the window without confirming keeps the redirection.
                    TRPrinterRedirected.Visible = false;
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }
        #endregion

        #region Confirm
        /// <summary>
        /// Copies the form into the entity, saves it, then saves the article links. Any exception,
        /// including text that fails to parse, goes to the catch below, which shows a message and
        /// leaves the window open for correction.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                // A clone gets a fresh entity with ID 0 so it is inserted instead of updating the
                // source. Raw-mode fields that are not on the form get new-record defaults, while
                // every other field comes from the form. PageOperationID still holds the source ID
                // and is used below.
                if (PageOperation == ePageOperation.Clone)
                {
                    preparationCenter = new PreparationCenter();
                    preparationCenter.PrintInRawMode = false;
                    preparationCenter.PrinterSkipLines = 0;
                    preparationCenter.PrinterPaperCutSequence = "";
                }
                preparationCenter.Designation = txtDesignation.Text;
                preparationCenter.IsActive = cbIsActive.Checked;
                preparationCenter.PrinterConnectionType = Convert.ToByte(ddlPrinterConnectionType.SelectedValue);
                preparationCenter.PrinterProcessedBy = Convert.ToByte(ddlPrinterProcessedBy.SelectedValue);
                preparationCenter.PrinterAddress = txtPrinterAddress.Text;
                // Remote stores "address:port". For example, "printhost" with port "9100" becomes
                // "printhost:9100", and with an empty port it becomes "printhost:3000"; BindForm
                // splits it again.
                if (preparationCenter.PrinterConnectionType == (byte)ePeripheralConnectionType.Remote)
                {
                    if (!String.IsNullOrEmpty(txtPrinterAddressPort.Text)) preparationCenter.PrinterAddress += ":" + txtPrinterAddressPort.Text;
                    else preparationCenter.PrinterAddress += ":" + 3000;
                }
                preparationCenter.Printer = ddlPrinter.SelectedValue;
                preparationCenter.RequestsReportName = ddlRequestsReportName.SelectedValue;
                // Copy counts must be whole numbers from 0 to 255, otherwise Convert.ToByte throws
                // and the catch reports a general update error.
                preparationCenter.RequestsPrinterCopies = Convert.ToByte(txtRequestsPrinterCopies.Text);
                preparationCenter.CancelationsReportName = ddlCancelationsReportName.SelectedValue;
                preparationCenter.CancelationsPrinterCopies = Convert.ToByte(txtCancelationsPrinterCopies.Text);
                // "0" and "99999" are BindForm's placeholders for no bound and are stored as null;
                // any other text has to parse as Int32.
                if (String.IsNullOrEmpty(txtFromTableNumber.Text) || txtFromTableNumber.Text == "0")
                {
                    preparationCenter.FromTableNumber = null;
                }
                else
                {
                    preparationCenter.FromTableNumber = Convert.ToInt32(txtFromTableNumber.Text);
                }
                if (String.IsNullOrEmpty(txtToTableNumber.Text) || txtToTableNumber.Text == "99999")
                {
                    preparationCenter.ToTableNumber = null;
                }
                else
                {
                    preparationCenter.ToTableNumber = Convert.ToInt32(txtToTableNumber.Text);
                }
                // Needs the cPrinterConfig that BindForm stored in this session.
                preparationCenter.PrinterDriverID = ((cPrinterConfig)Session[SESSION_NAME_PREPARATION_CENTER_PRINTER_CONFIG]).PrinterDriverID;

                // "-1" becomes null, meaning each service zone's own print type applies.
                if (ddlRequestPrintType.SelectedValue == "-1")
                {
                    preparationCenter.RequestPrintType = null;
                }
                else
                {
                    preparationCenter.RequestPrintType = Convert.ToByte(ddlRequestPrintType.SelectedValue);
                }
                Global.SetSafeDropdownValue(ref ddlRequestPrintType, preparationCenter.RequestPrintType);

                // A hidden row, either because no redirection existed or because the remove button
                // was used, clears all redirection fields together so that no partial redirection
                // is left.
                if (!TRPrinterRedirected.Visible)
                {
                    preparationCenter.RedirectedPrinter = null;
                    preparationCenter.RedirectedPrinterAddress = null;
                    preparationCenter.RedirectedPrinterConnectionType = null;
                    preparationCenter.RedirectedPrinterDriverID = null;
                    preparationCenter.RedirectedPrinterPaperCutSequence = null;
                    preparationCenter.RedirectedPrinterProcessedBy = null;
                    preparationCenter.RedirectedPrinterSkipLines = null;
                    preparationCenter.RedirectedPrintInRawMode = null;
                }

                // Monitor
                preparationCenter.MonitorColumnsNumber = Convert.ToByte(ddlMonitorColumnsNumber.SelectedValue);
                preparationCenter.MonitorShowTotals = cbMonitorShowTotals.Checked;
                preparationCenter.MonitorSoundType = Convert.ToByte(ddlMonitorSoundType.SelectedValue);
                preparationCenter.MonitorSortType = Convert.ToByte(ddlMonitorSortType.SelectedValue);
                preparationCenter.MonitorShowOrdersTimer = cbMonitorShowOrdersTimer.Checked;
                preparationCenter.MonitorShowPax = cbMonitorShowPax.Checked;
                // Intervals
                TimeSpan timeSpan = TimeSpan.ParseExact(txtMonitorSameOrderSeconds.Text, @"mm\:ss", CultureInfo.InvariantCulture);
                preparationCenter.MonitorSameOrderSeconds = Convert.ToInt32(timeSpan.TotalSeconds);
                timeSpan = TimeSpan.ParseExact(txtMonitorInterval1Seconds.Text, @"mm\:ss", CultureInfo.InvariantCulture);
                preparationCenter.MonitorInterval1Seconds = Convert.ToInt32(timeSpan.TotalSeconds);
                timeSpan = TimeSpan.ParseExact(txtMonitorInterval2Seconds.Text, @"mm\:ss", CultureInfo.InvariantCulture);
                preparationCenter.MonitorInterval2Seconds = Convert.ToInt32(timeSpan.TotalSeconds);
                timeSpan = TimeSpan.ParseExact(txtMonitorInterval3Seconds.Text, @"mm\:ss", CultureInfo.InvariantCulture);
                preparationCenter.MonitorInterval3Seconds = Convert.ToInt32(timeSpan.TotalSeconds);
                timeSpan = TimeSpan.ParseExact(txtMonitorInterval4Seconds.Text, @"hh\:mm", CultureInfo.InvariantCulture);
                preparationCenter.MonitorInterval4Seconds = Convert.ToInt32(timeSpan.TotalSeconds);
                timeSpan = TimeSpan.ParseExact(txtMonitorIntervalCancelledSeconds.Text, @"hh\:mm", CultureInfo.InvariantCulture);
                preparationCenter.MonitorShowCancelledSeconds = Convert.ToInt32(timeSpan.TotalSeconds);
                // Buttons
                preparationCenter.MonitorShowExitButton = cbMonitorShowExitButton.Checked;
                preparationCenter.MonitorShowMaximizeMinimizeButton = cbMonitorShowMaximizeMinimizeButton.Checked;
                preparationCenter.MonitorShowUndoButton = cbMonitorShowUndoButton.Checked;
                preparationCenter.MonitorShowCleanButton = cbMonitorShowCleanButton.Checked;
                preparationCenter.MonitorShowPrepareButton = cbMonitorShowPrepareButton.Checked;
                preparationCenter.MonitorShowReadyButton = cbMonitorShowReadyButton.Checked;
                preparationCenter.MonitorShowDoneButton = cbMonitorShowDoneButton.Checked;

                // New and cloned entities have ID 0 and are queued for insert; an edited entity
                // loaded by LoadPreparationCenter is already tracked by the context and is simply
                // updated.
                if (preparationCenter.ID <= 0) CompanyDatabase.PreparationCenters.InsertOnSubmit(preparationCenter);

                // Saved before the article links are built so that preparationCenter.ID holds the
                // key of a newly inserted row.
                CompanyDatabase.SubmitChanges();

                if (Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES] != null)
                {
                    // Outer keys are service zone IDs; each inner value is an article carrying a
                    // Selected flag and the OriginalID of its existing link row, which is 0 when
                    // there is none.
                    Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> serviceZoneArticles = (Dictionary<int, Dictionary<int, ArticleSelection.cArticle>>)Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES];

                    // Deletes happen only when editing: a deselected article that has a link row
                    // loses it. First() throws if that row no longer exists.
                    if (PageOperation == ePageOperation.Edit)
                    {
                        foreach (int serviceZoneID in serviceZoneArticles.Keys)
                        {
                            foreach (ArticleSelection.cArticle article in serviceZoneArticles[serviceZoneID].Values)
                            {
                                if (!article.Selected && article.OriginalID > 0)
                                {
                                    CompanyDatabase.ServiceZoneArticles.DeleteOnSubmit(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (byte)ServiceZoneArticle.eType.PreparationCenter && sza.PreparationCenterID == PageOperationID && sza.ID == article.OriginalID).First());
                                }
                            }
                        }
                    }

                    foreach (int serviceZoneID in serviceZoneArticles.Keys)
                    {
                        foreach (ArticleSelection.cArticle article in serviceZoneArticles[serviceZoneID].Values)
                        {
                            // Inserts links for newly selected articles (OriginalID 0). In a clone
                            // every selected article is inserted, since any OriginalID belongs to
                            // the source's rows. For example, when editing, a selected article
                            // with OriginalID 17 is left alone, a selected one with 0 is inserted,
                            // and an unselected one with 17 is deleted above.
                            if (article.Selected && (article.OriginalID == 0 || PageOperation == ePageOperation.Clone))
                            {
                                CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle { ArticleID = article.ArticleID, ServiceZoneID = serviceZoneID, PreparationCenterID = preparationCenter.ID, Type = (byte)ServiceZoneArticle.eType.PreparationCenter });
                            }
                        }
                    }
                    CompanyDatabase.SubmitChanges();
                    // Removed only after saving, so a later Confirm cannot apply the same
                    // selection twice.
                    Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES);
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // A clone whose Articles window was never used copies every link of the source
                    // record, found through PageOperationID, to the new record's ID.
                    foreach (ServiceZoneArticle sza in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (byte)ServiceZoneArticle.eType.PreparationCenter && sza.PreparationCenterID == PageOperationID))
                    {
                        CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle { ArticleID = sza.ArticleID, PreparationCenterID = preparationCenter.ID, ServiceZoneID = sza.ServiceZoneID, Type = (byte)ServiceZoneArticle.eType.PreparationCenter });
                    }
                    CompanyDatabase.SubmitChanges();
                }

                // The stored printer config is no longer needed once the save has succeeded.
                Session.Remove(SESSION_NAME_PREPARATION_CENTER_PRINTER_CONFIG);

                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // SQL Server duplicate key errors 2601 and 2627 are reported as the designation
                // being in use and are not logged; every other exception is logged as a fatal
                // error and shown with the generic update message.
                bool LogInToEventTools = true;
                string MessageToShow = Resource.GetString("PreparationCenterUpdateError");
                if (ex is SqlException)
                {
                    int error = ((SqlException)ex).Number;
                    if (error == 2601 || error == 2627)
                    {
                        MessageToShow = Resource.GetString("PreparationCenterUpdateErrorDesignationInUse");
                        LogInToEventTools = false;
                    }
                }
                if (LogInToEventTools) this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShow, false);
            }
        }
        #endregion
    }
}
