/*
 * Edit page for one visual-interface record, covering back-office list and line counts plus POS
 * button grids. OnInit wires the Confirm handler and loads the record by PageOperationID, or
 * prepares a new one with defaults, before Page_Load runs. Page_Load builds the tab views on every
 * request, but fills the dropdowns and binds the form only on the first request. On Confirm, the
 * handler copies every form value back onto the same field, inserts the record if new, submits,
 * refreshes the session's terminal copy when it matches, and closes the window. Duplicate-key SQL
 * errors are reported as a designation clash without a fatal log entry.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class VisualInterfaceEdit : WebUIBasePage
    {
        /// <summary>
        /// Shared by BindForm and the Confirm handler; LoadVisualInterface replaces it with the
        /// database row when one matches PageOperationID.
        /// </summary>
        private VisualInterface VisualInterface = new VisualInterface();

        public override string PageOptionID
        {
            get
            {
                return "fileVisualInterface";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The handler is attached on every request, postbacks included, because event
            // subscriptions are not kept between requests; without it the Confirm click would do
            // nothing.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // Loading here, before Page_Load and before postback events fire, means the handler
            // always edits a freshly loaded row and overwrites it with the submitted values.
            LoadVisualInterface();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucTVMain.multiview = MVMain;
            // Tab strips are rebuilt on every request since they sit outside the IsPostBack guard;
            // the leading "|" in each entry is passed through as it stands.
            wucTVMain.AddTabs(new string[] {
                    "|VisualInterfaceBackoffice",
                    "|VisualInterfacePOS"});

            wucTVBackoffice.multiview = MVBackOffice;
            wucTVBackoffice.AddTabs(new string[] {
                    "|VisualInterfaceGeneral",
                    "|VisualInterfaceArticles",
                    "|VisualInterfaceTransactions",
                    "|VisualInterfaceReports"});

            wucTVPOS.multiview = MVPOS;
            wucTVPOS.AddTabs(new string[] {
                        "|VisualInterfacPOSGeneric",
                        "|VisualInterfacPOSArticles",
                        "|VisualInterfacPOSFamilies",
                        "|VisualInterfacPOSPaymentTypes",
                        "|VisualInterfacPOSPaymentValues",
                        "|VisualInterfacPOSTables"});

            // Dropdown items and form values are set only on the first request, so a postback
            // keeps what the user entered for the Confirm handler to read.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights can still view the form, but Confirm is hidden and
                // Cancel is relabelled Exit.
                if (PageOptionAccess.CanEdit == false)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Each item value is the enum cast to byte as text, which is the form
                // Convert.ToByte expects when saving.
                ddlMobileUse.Items.Add(new ListItem(Resource.GetString("VisualInterfacMobileUseAutomatic"), ((byte)VisualInterface.eMobileUse.Automatic).ToString()));
                ddlMobileUse.Items.Add(new ListItem(Resource.GetString("VisualInterfacMobileUseYes"), ((byte)VisualInterface.eMobileUse.Yes).ToString()));
                ddlMobileUse.Items.Add(new ListItem(Resource.GetString("VisualInterfacMobileUseNo"), ((byte)VisualInterface.eMobileUse.No).ToString()));

                // The "0" entry means use the default; the numeric choices run from 5 to 20.
                ddlFileListNumberOfRows.Items.Add(new ListItem(Resource.GetString("VisualInterfaceUseDefault"), "0"));
                for(int i = 5; i <= 20; i++)
                {
                    ddlFileListNumberOfRows.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                ddlArticleVisibleSalePrices.Items.Add(new ListItem(Resource.GetString("VisualInterfaceVisibleSalePricesDefault"), "0"));
                // Choices go from 1 up to the configured count; if that count is 0, only the
                // default entry exists.
                for (int i = 1; i <= generalConfiguration.VisibleSalePrices; i++)
                {
                    ddlArticleVisibleSalePrices.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                // Saving "0" here stores 8, so after a reload the list shows "8" rather than the
                // default entry.
                ddlDocumentIssueVisibleLines.Items.Add(new ListItem(Resource.GetString("VisualInterfaceUseDefault"), "0"));
                for (int i = 1; i <= 15; i++)
                {
                    ddlDocumentIssueVisibleLines.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                ddlDocumentPaymentVisibleLines.Items.Add(new ListItem(Resource.GetString("VisualInterfaceUseDefault"), "0"));
                for (int i = 1; i <= 15; i++)
                {
                    ddlDocumentPaymentVisibleLines.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                // Unlike the two document lists, "0" here is saved as null, and BindForm maps null
                // back to 0, so the default entry is re-selected.
                ddlInventoryVisibleLines.Items.Add(new ListItem(Resource.GetString("VisualInterfaceUseDefault"), "0"));
                for (int i = 1; i <= 15; i++)
                {
                    ddlInventoryVisibleLines.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                BindForm();
            }

            // Built on every request from a resource key plus "|3" and handed to
            // ResourceTools.UpdateTooltip for the label.
            lblDocumentIssueVisibleLines.ToolTip = "VisualInterfaceDocumentIssueVisibleLines|" + 3.ToString();
            ResourceTools.UpdateTooltip(lblDocumentIssueVisibleLines);

            // Pressing Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// A non-null PageOperationID that matches no row leaves the field as a bare new instance
        /// without the defaults below; those defaults are set only when there is no ID.
        /// </summary>
        private void LoadVisualInterface()
        {
            if (PageOperationID != null)
            {
                // The query is deferred, so Any() and First() each execute it against the
                // database.
                var visualInterfaces = from vi in CompanyDatabase.VisualInterfaces
                                       where vi.ID == PageOperationID
                                       select vi;

                if (visualInterfaces.Any())
                {
                    VisualInterface = visualInterfaces.First();
                }
            }
            else
            {
                VisualInterface.IsActive = true;
                VisualInterface.ArticleVisibleSalePrices = 0;
                // 8 matches the value the Confirm handler stores when "use default" is chosen for
                // the document line lists.
                VisualInterface.DocumentIssueVisibleLines = 8;
                VisualInterface.DocumentPaymentVisibleLines = 8;
                VisualInterface.MaximumReportQueryWindowHeight = 0;
                VisualInterface.POSScrollbarWidth = 10;
                VisualInterface.POSScrollbarOpacity = 25;
            }
        }

        private void BindForm()
        {
            txtDesignation.Focus();

            txtDesignation.Text = VisualInterface.Designation;
            cbIsActive.Checked = VisualInterface.IsActive;
            Global.SetSafeDropdownDecimalValue(ref ddlMobileUse, VisualInterface.MobileUse);
            Global.SetSafeDropdownValue(ref ddlFileListNumberOfRows, VisualInterface.FileListNumberOfRows);
            Global.SetSafeDropdownValue(ref ddlArticleVisibleSalePrices, VisualInterface.ArticleVisibleSalePrices);
            Global.SetSafeDropdownValue(ref ddlDocumentIssueVisibleLines, VisualInterface.DocumentIssueVisibleLines);
            Global.SetSafeDropdownValue(ref ddlDocumentPaymentVisibleLines, VisualInterface.DocumentPaymentVisibleLines);
            // InventoryVisibleLines is nullable; null is bound as 0, the "use default" entry.
            Global.SetSafeDropdownValue(ref ddlInventoryVisibleLines, VisualInterface.InventoryVisibleLines ?? 0);

            // Text boxes hold plain numbers; the handler parses them back, and any text that does
            // not parse makes the save fail with the generic error.
            txtMaximumReportQueryWindowHeight.Text = VisualInterface.MaximumReportQueryWindowHeight.ToString();
            cbOpenReportWindowExternally.Checked = VisualInterface.OpenReportWindowExternally;

            //Configuração da interface visual de POS
            txtVisualInterfacePOSScrollbarWidth.Text = VisualInterface.POSScrollbarWidth.ToString();
            txtVisualInterfacePOSScrollbarOpacity.Text = VisualInterface.POSScrollbarOpacity.ToString();
            
            txtVisualInterfacePOSNumberOfVisibleArticleColumns.Text = VisualInterface.POSNumberOfVisibleArticleColumns.ToString();
            txtVisualInterfacePOSNumberOfVisibleArticleRows.Text = VisualInterface.POSNumberOfVisibleArticleRows.ToString();
            txtVisualInterfacePOSFontSizeForArticlesButtons.Text = VisualInterface.POSFontSizeForArticlesButtons.ToString();
            
            txtVisualInterfacePOSNumberOfVisibleFamilyColumns.Text = VisualInterface.POSNumberOfVisibleFamilyColumns.ToString();
            txtVisualInterfacePOSNumberOfVisibleFamilyRows.Text = VisualInterface.POSNumberOfVisibleFamilyRows.ToString();
            txtVisualInterfacePOSFontSizeForFamiliesButtons.Text = VisualInterface.POSFontSizeForFamiliesButtons.ToString();
            txtVisualInterfacePOSFamilyPanelHeight.Text = VisualInterface.POSFamilyPanelHeight.ToString();
            
            txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns.Text = VisualInterface.POSNumberOfVisiblePaymentTypesColumns.ToString();
            txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows.Text = VisualInterface.POSNumberOfVisiblePaymentTypesRows.ToString();
            txtVisualInterfacePOSFontSizeForPaymentTypesButtons.Text = VisualInterface.POSFontSizeForPaymentTypesButtons.ToString();
            
            txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns.Text = VisualInterface.POSNumberOfVisiblePaymentValuesColumns.ToString();
            txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows.Text = VisualInterface.POSNumberOfVisiblePaymentValuesRows.ToString();
            txtVisualInterfacePOSFontSizeForPaymentValuesButtons.Text = VisualInterface.POSFontSizeForPaymentValuesButtons.ToString();
            
            txtVisualInterfacePOSNumberOfVisibleTablesColumns.Text = VisualInterface.POSNumberOfVisibleTablesColumns.ToString();
            txtVisualInterfacePOSFontSizeForTablesButtons.Text = VisualInterface.POSFontSizeForTablesButtons.ToString();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command is acted on; other commands reaching this handler are
            // ignored.
            if (command == "Confirm")
            {
                try
                {
                    // For a clone, a new object replaces the loaded row so that row is left
                    // unchanged; every field below is then copied onto the new object, and the ID
                    // check further down decides whether it is inserted.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        VisualInterface = new VisualInterface();
                    }

                    VisualInterface.Designation = txtDesignation.Text;
                    VisualInterface.IsActive = cbIsActive.Checked;
                    // Dropdown values are always numeric strings built in Page_Load, so these
                    // conversions succeed unless the posted value was altered.
                    VisualInterface.MobileUse = Convert.ToByte(ddlMobileUse.SelectedValue);
                    VisualInterface.FileListNumberOfRows = Convert.ToByte(ddlFileListNumberOfRows.SelectedValue);
                    VisualInterface.ArticleVisibleSalePrices = Convert.ToByte(ddlArticleVisibleSalePrices.SelectedValue);
                    
                    // "0" (use default) is turned into a stored 8 rather than 0.
                    if (ddlDocumentIssueVisibleLines.SelectedValue != "0")
                    {
                        VisualInterface.DocumentIssueVisibleLines = Convert.ToByte(ddlDocumentIssueVisibleLines.SelectedValue);
                    }
                    else
                    {
                        VisualInterface.DocumentIssueVisibleLines = 8;
                    }

                    if (ddlDocumentPaymentVisibleLines.SelectedValue != "0")
                    {
                        VisualInterface.DocumentPaymentVisibleLines = Convert.ToByte(ddlDocumentPaymentVisibleLines.SelectedValue);
                    }
                    else
                    {
                        VisualInterface.DocumentPaymentVisibleLines = 8;
                    }

                    if (ddlInventoryVisibleLines.SelectedValue != "0")
                    {
                        VisualInterface.InventoryVisibleLines = Convert.ToByte(ddlInventoryVisibleLines.SelectedValue);
                    }
                    else
                    {
                        // Here "use default" is stored as null instead of a fixed number.
                        VisualInterface.InventoryVisibleLines = null;
                    }
                    
                    // Empty or non-numeric text throws, and the catch block then shows the generic
                    // update error and logs it as fatal.
                    VisualInterface.MaximumReportQueryWindowHeight = Convert.ToInt32(txtMaximumReportQueryWindowHeight.Text);
                    VisualInterface.OpenReportWindowExternally = cbOpenReportWindowExternally.Checked;

                    //Atualizar interface de visual de POS
                    VisualInterface.POSScrollbarWidth = Convert.ToByte(txtVisualInterfacePOSScrollbarWidth.Text);
                    VisualInterface.POSScrollbarOpacity = Convert.ToByte(txtVisualInterfacePOSScrollbarOpacity.Text);

                    VisualInterface.POSNumberOfVisibleArticleColumns = Convert.ToByte(txtVisualInterfacePOSNumberOfVisibleArticleColumns.Text);
                    VisualInterface.POSNumberOfVisibleArticleRows = Convert.ToByte(txtVisualInterfacePOSNumberOfVisibleArticleRows.Text);
                    VisualInterface.POSFontSizeForArticlesButtons = Convert.ToByte(txtVisualInterfacePOSFontSizeForArticlesButtons.Text);

                    VisualInterface.POSNumberOfVisibleFamilyColumns = Convert.ToByte(txtVisualInterfacePOSNumberOfVisibleFamilyColumns.Text);
                    VisualInterface.POSNumberOfVisibleFamilyRows = Convert.ToByte(txtVisualInterfacePOSNumberOfVisibleFamilyRows.Text);
                    VisualInterface.POSFontSizeForFamiliesButtons = Convert.ToByte(txtVisualInterfacePOSFontSizeForFamiliesButtons.Text);
                    // The panel height goes through the shared float converter, and its value type
                    // is set to RemainingPct on every save whatever was stored before.
                    VisualInterface.POSFamilyPanelHeight = WebUIBaseDefinitions.ConvertToFloat(txtVisualInterfacePOSFamilyPanelHeight.Text);
                    VisualInterface.POSFamilyPanelHeightValueType = (byte)WebUIBaseDefinitions.ePOSFamilyPanelHeightValueType.RemainingPct;

                    VisualInterface.POSNumberOfVisiblePaymentTypesColumns = Convert.ToByte(txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns.Text);
                    VisualInterface.POSNumberOfVisiblePaymentTypesRows = Convert.ToByte(txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows.Text);
                    VisualInterface.POSFontSizeForPaymentTypesButtons = Convert.ToByte(txtVisualInterfacePOSFontSizeForPaymentTypesButtons.Text);

                    VisualInterface.POSNumberOfVisiblePaymentValuesColumns = Convert.ToByte(txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns.Text);
                    VisualInterface.POSNumberOfVisiblePaymentValuesRows = Convert.ToByte(txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows.Text);
                    VisualInterface.POSFontSizeForPaymentValuesButtons = Convert.ToByte(txtVisualInterfacePOSFontSizeForPaymentValuesButtons.Text);

                    VisualInterface.POSNumberOfVisibleTablesColumns = Convert.ToByte(txtVisualInterfacePOSNumberOfVisibleTablesColumns.Text);
                    VisualInterface.POSFontSizeForTablesButtons = Convert.ToByte(txtVisualInterfacePOSFontSizeForTablesButtons.Text);

                    // A row loaded from CompanyDatabase is already tracked, so SubmitChanges
                    // persists its edits; only objects with a non-positive ID are queued for
                    // insertion.
                    if (VisualInterface.ID <= 0)
                    {
                        CompanyDatabase.VisualInterfaces.InsertOnSubmit(VisualInterface);
                    }

                    // All changes are written here; an exception skips the session refresh and the
                    // window close below.
                    CompanyDatabase.SubmitChanges();

                    // When the current terminal uses this interface, its cached copy is replaced
                    // so the new settings apply in this session without reloading.
                    if (CurrentSession.TerminalConfiguration.VisualInterfaceID != null && CurrentSession.TerminalConfiguration.VisualInterfaceID == VisualInterface.ID)
                    {
                        CurrentSession.TerminalConfiguration.VisualInterface = VisualInterface;
                    }

                    // The flag passed tells the helper whether this was an Edit operation.
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    // Decides whether the failure is logged as fatal; set to false only for the
                    // duplicate-key case.
                    bool FEL = true;
                    string message = Resource.GetString("VisualInterfaceUpdateError");

                    if (ex is System.Data.SqlClient.SqlException)
                    {
                        int SQLError = ((System.Data.SqlClient.SqlException)ex).Number;

                        // SQL Server numbers 2601 and 2627 are unique index and unique constraint
                        // violations, shown here as the designation already being in use.
                        if (SQLError == 2601 || SQLError == 2627)
                        {
                            message = Resource.GetString("VisualInterfaceUpdateErrorDesignationInUse");
                            FEL = false;
                        }
                    }

                    if (FEL)
                    {
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                    }

                    // The window stays open with the message so the user can correct the form and
                    // confirm again.
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
                }
            }
        }
    }
}
