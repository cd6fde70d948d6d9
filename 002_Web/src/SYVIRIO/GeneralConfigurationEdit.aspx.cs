/*
 * Edits the company's single general configuration record: a linked company, a report template,
 * and three connection groups (Datawarehouse, SGFTickets, OriginalMWI) that each hold a server, an
 * authentication type, a user, a password and a database name. OnInit loads the record into a
 * field on every request, so both Page_Load and ConfirmForm work on the current stored row. The
 * first request fills the dropdowns and binds the controls. The checkbox and dropdown handlers
 * then keep each group's inputs enabled or disabled to match. ConfirmForm copies the controls
 * back, inserts the record if it is new, submits it, and may synchronize stores before closing the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using Global = Web.Global;
using System.Transactions;
using ValleBex;
using System.Data.OleDb;
using System.Data;

namespace Web.SYVIRIO
{
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        /// <summary>
        /// The numeric values are the indexes given to the tab view, which Page_Load binds to
        /// MultiView1.
        /// </summary>
        private enum eTab
        {
            Generic = 0,
            DataWarehouse = 1,
            SGFTickets = 2,
            OriginalMWI = 3
        };

        /// <summary>
        /// Replaced by LoadConfiguration on every request. Nothing here is kept in view state, so
        /// each postback edits a freshly loaded copy.
        /// </summary>
        private DorneTia.MWIGeneralConfiguration MWIGeneralConfiguration = new DorneTia.MWIGeneralConfiguration();

        public override string PageOptionID { get { return "mwiGeneralConfiguration"; } }

        /// <summary>
        /// The handler is attached on every request because event subscriptions do not survive a
        /// postback, and the click is raised later in the page cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Clicks
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            // Loading runs after base initialization and before Page_Load, which reads
            // Peltetor4CompanyID while filtering companies.
            base.OnInit(e);

            // Initialize variables 
            LoadConfiguration();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so that a message from an earlier postback does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            // The tabs are rebuilt on every request, not just the first one.
            wucTabView1.multiview = MultiView1;
            List<wucTabView.cTab> Tabs = new List<wucTabView.cTab>();

            Tabs.Add(new wucTabView.cTab("|MWIConfigurationTabGeneric", (int)eTab.Generic));
            Tabs.Add(new wucTabView.cTab("|MWIConfigurationTabDataWarehouse", (int)eTab.DataWarehouse));
            Tabs.Add(new wucTabView.cTab("|MWIConfigurationTabSGFTickets", (int)eTab.SGFTickets));
            Tabs.Add(new wucTabView.cTab("|MWIConfigurationTabOriginalMWI", (int)eTab.OriginalMWI));

            wucTabView1.AddTabs(Tabs.ToArray());

            if (!IsPostBack)
            {
                // Set buttons
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window in the browser without a postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights get a read-only view: they cannot save, and Cancel is
                // relabeled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // DropDowns
                new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo).FillAvailableDocumentReportTemplates(
                    CurrentSession.Company.Number,
                    ref ddlReportName,
                    true,
                    string.Empty,
                    UsableOnMWIOriginalDocuments: true);

                // FindControl may return null, which is checked. A control of another type would
                // make the direct cast throw.
                var ajaxProgressCtrl = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if(ajaxProgressCtrl != null)
                {
                    ajaxProgressCtrl.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The "0" entry stands for no linked company; ConfirmForm maps it to a null
                // Peltetor4CompanyID.
                ddlCompany.Items.Add(new ListItem("", "0"));

                // In the SaaS working model only the blank entry is offered, so no company can be
                // linked.
                if (this.CurrentSession.ApplicationInfo.WorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // The current company is excluded. Inactive companies are listed only when
                    // they are the one already linked, so the saved link can still be shown.
                    foreach (var company in this.Database.Companies.Where(c => c.ID != CurrentSession.Company.ID
                                                                && (c.IsActive || c.ID == MWIGeneralConfiguration.Peltetor4CompanyID)).OrderBy(c => c.Number))
                    {
                        // "#0000" pads the number to at least four digits: 7 gives "0007 - name",
                        // while 12345 stays "12345".
                        ddlCompany.Items.Add(new ListItem(string.Format("{0:#0000} - {1}", company.Number, company.ComercialDesignation), company.ID.ToString()));
                    }
                }

                // Binding happens only on the first request. After that, the controls keep posted
                // or view-state values so the user's edits are not overwritten.
                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());

            // BindForm never puts a password back into the form. This script copies the typed text
            // into a hidden field, which ConfirmForm reads instead of the text box. An untouched
            // box leaves the hidden field empty and keeps the stored password.
            txtDatawarehousePassword.Attributes.Add("onchange", "document.getElementById('" + hfDatawarehousePassword.ClientID + "').value=this.value;");
            txtSGFTicketsPassword.Attributes.Add("onchange", "document.getElementById('" + hfSGFTicketsPassword.ClientID + "').value=this.value;");
            txtOriginalMWIPassword.Attributes.Add("onchange", "document.getElementById('" + hfOriginalMWIPassword.ClientID + "').value=this.value;");
        }

        private void LoadConfiguration()
        {
            // SingleOrDefault returns null when there is no row and throws when there is more than
            // one, so a single row per company database is assumed.
            MWIGeneralConfiguration = CompanyDatabase.MWIGeneralConfigurations.SingleOrDefault();
            if (MWIGeneralConfiguration == null)
            {
                // An unsaved instance. ConfirmForm inserts it when its ID is zero or less.
                MWIGeneralConfiguration = new DorneTia.MWIGeneralConfiguration();
            }
        }

        private void BindForm()
        {
            txtDatawarehouseServerName.Focus();

            Global.SetSafeDropdownValue(ref ddlCompany, MWIGeneralConfiguration.Peltetor4CompanyID);
            Global.SetSafeDropdownValue(ref ddlReportName, MWIGeneralConfiguration.ReportName);

            cbDatawarehouseUseDefaultServerConnection.Checked = MWIGeneralConfiguration.DatawarehouseUseDefaultServerConnection;
            txtDatawarehouseServerName.Text = MWIGeneralConfiguration.DatawarehouseServerName;
            // The stored authentication type is cast to int? so it can be matched against the
            // dropdown values.
            Global.SetSafeDropdownValue(ref ddlDatawarehouseServerAuthenticationType, (int?)MWIGeneralConfiguration.DatawarehouseServerAuthenticationType);
            txtDatawarehouseUserName.Text = MWIGeneralConfiguration.DatawarehouseUserName;
            // password;
            txtDatawarehouseDatabaseName.Text = MWIGeneralConfiguration.DatawarehouseDatabaseName;

            cbSGFTicketsUseDefaultServerConnection.Checked = MWIGeneralConfiguration.SGFTicketsUseDefaultServerConnection;
            txtSGFTicketsServerName.Text = MWIGeneralConfiguration.SGFTicketsServerName;
            Global.SetSafeDropdownValue(ref ddlSGFTicketsServerAuthenticationType, (int?)MWIGeneralConfiguration.SGFTicketsServerAuthenticationType);
            txtSGFTicketsUserName.Text = MWIGeneralConfiguration.SGFTicketsUserName;
            // password;
            txtSGFTicketsDatabaseName.Text = MWIGeneralConfiguration.SGFTicketsDatabaseName;

            cbOriginalMWIUseDefaultServerConnection.Checked = MWIGeneralConfiguration.OriginalMWIUseDefaultServerConnection;
            txtOriginalMWIServerName.Text = MWIGeneralConfiguration.OriginalMWIServerName;
            Global.SetSafeDropdownValue(ref ddlOriginalMWIServerAuthenticationType, (int?)MWIGeneralConfiguration.OriginalMWIServerAuthenticationType);
            txtOriginalMWIUserName.Text = MWIGeneralConfiguration.OriginalMWIUsername;
            // password;
            txtOriginalMWIDatabaseNameFormat.Text = MWIGeneralConfiguration.OriginalMWIDatabaseNameFormat;

            // Called directly with null arguments to apply the enabled states for the loaded
            // values. Each checkbox handler calls its authentication handler only when the group
            // is not using the default connection.
            cbDatawarehouseUseDefaultServerConnection_CheckedChanged(null, null);
            cbSGFTicketsUseDefaultServerConnection_CheckedChanged(null, null);
            cbOriginalMWIUseDefaultServerConnection_CheckedChanged(null, null);
        }

        /// <summary>
        /// A checked box disables the group's server, authentication, user and password inputs and
        /// the server and user validators. Unchecking enables them all, then lets the
        /// authentication type narrow user and password again.
        /// </summary>
        protected void cbDatawarehouseUseDefaultServerConnection_CheckedChanged(object sender, EventArgs e)
        {
            txtDatawarehouseServerName.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;
            rfvDatawarehouseServerName.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;
            ddlDatawarehouseServerAuthenticationType.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;
            txtDatawarehouseUserName.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;
            rfvDatawarehouseUserName.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;
            txtDatawarehousePassword.Enabled = !cbDatawarehouseUseDefaultServerConnection.Checked;

            if (!cbDatawarehouseUseDefaultServerConnection.Checked)
            {
                // Example: unchecked, with authentication value 0. The server name and dropdown
                // stay enabled, while the user name and password end up disabled.
                ddlDatawarehouseServerAuthenticationType_SelectedIndexChanged(null, null);
            }
        }

        protected void ddlDatawarehouseServerAuthenticationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only value 1 enables user name and password; any other value disables them.
            // Convert.ToByte throws if the selected value is empty or not a byte.
            txtDatawarehouseUserName.Enabled = Convert.ToByte(ddlDatawarehouseServerAuthenticationType.SelectedValue) == 1;
            txtDatawarehousePassword.Enabled = Convert.ToByte(ddlDatawarehouseServerAuthenticationType.SelectedValue) == 1;
        }

        /// <summary>
        /// Same rule as the Datawarehouse group, applied to the SGFTickets controls.
        /// </summary>
        protected void cbSGFTicketsUseDefaultServerConnection_CheckedChanged(object sender, EventArgs e)
        {
            txtSGFTicketsServerName.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;
            rfvSGFTicketsServerName.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;
            ddlSGFTicketsServerAuthenticationType.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;
            txtSGFTicketsUserName.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;
            rfvSGFTicketsUserName.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;
            txtSGFTicketsPassword.Enabled = !cbSGFTicketsUseDefaultServerConnection.Checked;

            if (!cbSGFTicketsUseDefaultServerConnection.Checked)
            {
                ddlSGFTicketsServerAuthenticationType_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Same value-1 rule as the Datawarehouse authentication handler.
        /// </summary>
        protected void ddlSGFTicketsServerAuthenticationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtSGFTicketsUserName.Enabled = Convert.ToByte(ddlSGFTicketsServerAuthenticationType.SelectedValue) == 1;
            txtSGFTicketsPassword.Enabled = Convert.ToByte(ddlSGFTicketsServerAuthenticationType.SelectedValue) == 1;
        }

        /// <summary>
        /// Same rule as the Datawarehouse group, applied to the OriginalMWI controls.
        /// </summary>
        protected void cbOriginalMWIUseDefaultServerConnection_CheckedChanged(object sender, EventArgs e)
        {
            txtOriginalMWIServerName.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;
            rfvOriginalMWIServerName.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;
            ddlOriginalMWIServerAuthenticationType.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;
            txtOriginalMWIUserName.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;
            rfvOriginalMWIUserName.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;
            txtOriginalMWIPassword.Enabled = !cbOriginalMWIUseDefaultServerConnection.Checked;

            if (!cbOriginalMWIUseDefaultServerConnection.Checked)
            {
                ddlOriginalMWIServerAuthenticationType_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Same value-1 rule as the Datawarehouse authentication handler.
        /// </summary>
        protected void ddlOriginalMWIServerAuthenticationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtOriginalMWIUserName.Enabled = Convert.ToByte(ddlOriginalMWIServerAuthenticationType.SelectedValue) == 1;
            txtOriginalMWIPassword.Enabled = Convert.ToByte(ddlOriginalMWIServerAuthenticationType.SelectedValue) == 1;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Any other command is ignored.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            try
            {
                // The blank "0" entry clears the link; any other value is parsed as a company ID.
                if (ddlCompany.SelectedValue != "0")
                {
                    MWIGeneralConfiguration.Peltetor4CompanyID = Convert.ToInt32(ddlCompany.SelectedValue);
                }
                else
                {
                    MWIGeneralConfiguration.Peltetor4CompanyID = null;
                }

                MWIGeneralConfiguration.ReportName = ddlReportName.SelectedValue;

                MWIGeneralConfiguration.DatawarehouseUseDefaultServerConnection = cbDatawarehouseUseDefaultServerConnection.Checked;
                MWIGeneralConfiguration.DatawarehouseServerName = txtDatawarehouseServerName.Text;
                // Convert.ToByte throws on a non-numeric value. The exception is caught below and
                // reported as an update error.
                MWIGeneralConfiguration.DatawarehouseServerAuthenticationType = Convert.ToByte(ddlDatawarehouseServerAuthenticationType.SelectedValue);
                MWIGeneralConfiguration.DatawarehouseUserName = txtDatawarehouseUserName.Text;
                // A password is encrypted and replaced only when new text was typed, so leaving
                // the box blank keeps the current password.
                if (!string.IsNullOrEmpty(hfDatawarehousePassword.Value))
                {
                    MWIGeneralConfiguration.DatawarehousePassword = Encryption.GenericEncryptWithKey(hfDatawarehousePassword.Value);
                }
                // Database names are trimmed, but server and user names are stored as entered.
                MWIGeneralConfiguration.DatawarehouseDatabaseName = txtDatawarehouseDatabaseName.Text.Trim();

                MWIGeneralConfiguration.SGFTicketsUseDefaultServerConnection = cbSGFTicketsUseDefaultServerConnection.Checked;
                MWIGeneralConfiguration.SGFTicketsServerName = txtSGFTicketsServerName.Text;
                MWIGeneralConfiguration.SGFTicketsServerAuthenticationType = Convert.ToByte(ddlSGFTicketsServerAuthenticationType.SelectedValue);
                MWIGeneralConfiguration.SGFTicketsUserName = txtSGFTicketsUserName.Text;
                if (!string.IsNullOrEmpty(hfSGFTicketsPassword.Value))
                {
                    MWIGeneralConfiguration.SGFTicketsPassword = Encryption.GenericEncryptWithKey(hfSGFTicketsPassword.Value);
                }
                MWIGeneralConfiguration.SGFTicketsDatabaseName = txtSGFTicketsDatabaseName.Text.Trim();

                MWIGeneralConfiguration.OriginalMWIUseDefaultServerConnection = cbOriginalMWIUseDefaultServerConnection.Checked;
                MWIGeneralConfiguration.OriginalMWIServerName = txtOriginalMWIServerName.Text;
                MWIGeneralConfiguration.OriginalMWIServerAuthenticationType = Convert.ToByte(ddlOriginalMWIServerAuthenticationType.SelectedValue);
                MWIGeneralConfiguration.OriginalMWIUsername = txtOriginalMWIUserName.Text;
                if (!string.IsNullOrEmpty(hfOriginalMWIPassword.Value))
                {
                    MWIGeneralConfiguration.OriginalMWIPassword = Encryption.GenericEncryptWithKey(hfOriginalMWIPassword.Value);
                }
                MWIGeneralConfiguration.OriginalMWIDatabaseNameFormat = txtOriginalMWIDatabaseNameFormat.Text.Trim();

                // A record loaded from CompanyDatabase is already tracked, so SubmitChanges writes
                // its edits. Only a new instance needs InsertOnSubmit first.
                if (MWIGeneralConfiguration.ID <= 0)
                {
                    CompanyDatabase.MWIGeneralConfigurations.InsertOnSubmit(MWIGeneralConfiguration);
                }

                CompanyDatabase.SubmitChanges();

                // Store synchronization runs only when a Datawarehouse server name is stored. It
                // runs after the save, so a failure leaves the new configuration committed and
                // just keeps the window open with a warning.
                if (!string.IsNullOrEmpty(MWIGeneralConfiguration.DatawarehouseServerName)
                    && !(new BFMWI(Database, CompanyDatabase, CurrentSession.ApplicationInfo, generalConfiguration).SynchronizeStores()))
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MWICouldntSynchronizeStores"), false);
                    return;
                }

                // The window closes only after a save with no synchronization failure.
                Window.Close();
            }
            catch (Exception ex)
            {
                // Any exception is logged as a fatal error and reported as a generic update
                // failure. This includes exceptions thrown by synchronization after SubmitChanges
                // has already committed.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIGeneralConfigurationUpdateError"), false);
            }
        }

    }
}
