/*
 * Builds a dashboard from the active Dashboards rows, in SortOrder order. Each row is added
 * through DashboardWS.AddChart with its stored size and refresh interval, unless the license lacks
 * the option its chart type needs. The chart list is rebuilt on every request, postbacks included,
 * while the buttons are set up only on first load. Reset sets every stored chart to 500 by 300 and
 * tells the browser to resize the charts already shown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.LanriVik
{
    public class Dashboard : WebUIBasePage
    {
        public override string PageOptionID => "utilsDashboard";

        #region "Form Controls"

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ULDashboard;
        protected System.Web.UI.UpdatePanel UpdatePanel1;

        protected Web.WebUserControls.wucButton wucButtonReset;
        protected Web.WebUserControls.wucButton wucButtonClose;

        #endregion

        protected override void OnInit(EventArgs e)
        {
            #region "Page Events"

            // Only Reset gets a server handler; Close closes the window through its client OnClick
            // script.
            this.wucButtonReset.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            #endregion

            // Incluir os scripts necessários
            AddJS(CurrentSession.Script.POSJQuery);
            // The script libraries are registered before base.OnInit runs, jQuery first and then
            // the libraries listed after it.
            AddJS(CurrentSession.Script.JQueryUI);
            AddJS(CurrentSession.Script.JQueryUITouch);
            AddJS(CurrentSession.Script.HighCharts);
            AddJS(CurrentSession.Script.HighChartsMore);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonReset.InitButton("Reset", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                wucButtonClose.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();
                // Focus starts on the Close button.
                wucButtonClose.Linkbutton.Focus();
            }

            // Runs on every request, postbacks included; inactive rows are left out.
            foreach (DorneTia.Dashboard row in this.CompanyDatabase.Dashboards.Where(db => db.IsActive).OrderBy(db => db.SortOrder))
            {
                // The stored number is cast straight to the chart enum.
                DashboardWS.eChart ChartType = (DashboardWS.eChart)row.ChartType;

                // Chart types with no case below keep this value and are always added.
                bool Add = true;

                switch (ChartType)
                {
                    case DashboardWS.eChart.TopCustomerDebt:

                        Add = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesCustomers);

                        break;

                    case DashboardWS.eChart.TopSupplierDebt:

                        Add = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);

                        break;

                    case DashboardWS.eChart.EntityBalanceAntiquity:

                        // Shown when either customer or supplier current accounts are licensed.
                        Add = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsCustomers)
                            || CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers);

                        break;
                }

                if (Add)
                {
                    // Each chart gets its row's width, height and refresh interval in minutes.
                    DashboardWS.AddChart(this, ULDashboard, ChartType, row.Width, row.Height, row.RefreshIntervalInMinutes);
                }
            }

            // Calls updateDivHeight for the chart list when the document is ready and again on
            // every window resize.
            string Script = "$(document).ready(function ()\n{\n    updateDivHeight('" + ULDashboard.ClientID + "');\n});\n\n$(window).resize(function (){\n    updateDivHeight('" + ULDashboard.ClientID + "');\n});\n";

            this.ClientScript.RegisterStartupScript(GetType(), "DIVHeightUpdate", Script, true);
		    OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Reset")
            {
                // Every row is reset, inactive ones included, not only the charts shown.
                foreach (DorneTia.Dashboard Row in this.CompanyDatabase.Dashboards)
                {
                    Row.Width = 500;
                    Row.Height = 300;
                }

                this.CompanyDatabase.SubmitChanges();

                // Passes the same 500 and 300 so the charts on the page match the saved sizes. The
                // ScriptManager variant of RegisterStartupScript also emits its script on
                // partial-page postbacks.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "DashboardResetChartsSize"
                                                                    , string.Format("DashboardResetChartsSize({0}, {1})", 500, 300), true);
            }
        }
    }
}
