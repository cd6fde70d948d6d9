/*
 * Handles two server-side events of the service zone edit page: switching whether the zone works
 * with tables, and the commands raised by its buttons. When editing, a switch is refused and
 * reverted if any open POS document belongs to a terminal configuration of this zone, and a
 * warning is shown. Otherwise the table section's visibility follows the checkbox. The button
 * handler opens modal, draggable windows for articles, tables and meal schedules, passing the page
 * operation in their URLs, or confirms the form.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;
using System.Data;
using System.Text;
using System.Data.Linq;
using Web.WebUserControls;


namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        protected void cbWorkWithTables_CheckedChanged(Object sender, EventArgs e)
        {
            // The open-document check runs only on a postback while editing an existing zone; in
            // other cases the code goes straight to setting visibility.
            if (IsPostBack && PageOperation == ePageOperation.Edit)
            {
                Table<DocumentHeader> DocumentHeaders = CompanyDatabase.DocumentHeaders;
                Table<TerminalConfiguration> TerminalConfigurations = CompanyDatabase.TerminalConfigurations;

                //Query que verifica se, nos talhões POS existe algum que está aberto, que pertençam a esta zona de serviço
                if (DocumentHeaders
                    .Join(TerminalConfigurations, dh => dh.TerminalConfigurationID, tc => tc.ID, (dh, tc) => new { dh, tc })
                    .Where(qr => qr.dh.IsPOS && !qr.dh.IsClosed && qr.tc.ServiceZoneID == PageOperationID)
                    .Select(qr => qr.dh)
                    .Any())
                {// Se existir apresenta mensagem e nao permite alterar
                    // Reverts the change, since the checkbox has already flipped when the event
                    // runs, and then disables it.
                    cbWorkWithTables.Checked = !cbWorkWithTables.Checked;
                    cbWorkWithTables.Enabled = false;

                    string s;
                    // After the revert, Checked holds the earlier value. For example, if the user
                    // unchecked the box, it is checked again and the open-tables message is
                    // chosen.
                    if (cbWorkWithTables.Checked)
                        s = Resource.GetString("ServiceZoneCantChangeWorkWithTablesHavingOpenTables");
                    else
                        s = Resource.GetString("ServiceZoneCantChangeWorkWithTablesHavingOpenDocuments");
                    MessageBox.Show(this, "CategoriesAskIfShouldImportFromFamilies", "|MessageTitleAttention", s, "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                    // Returning here leaves the table section's visibility as it was.
                    return;
                }
            }
            TABLEFB.Visible = cbWorkWithTables.Checked;
        }
        
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {                
                case "Articles":
                    string Title = "";
                    // A list type of 0 gives the blocked-articles title, and any other value gives
                    // the available-articles title. The article URL already carries a query
                    // string, so the page operation parameters are appended with "&".
                    if (Convert.ToByte(ddlArticleListType.SelectedValue) == 0)
                        Title = String.Format(Resource.GetString("ServiceZoneBlockedArticlesEdit"), txtDesignation.Text);
                    else
                        Title = String.Format(Resource.GetString("ServiceZoneAvailableArticlesEdit"), txtDesignation.Text);

                    //Apresenta a janela para o utilizador selecionar os artigos
                    Window.Open("ServiceZoneArticles", Title,
                                 CurrentSession.Path.HTTP.MFiles + "ArticleSelection.aspx?EditType=" + (byte)ArticleSelection.eEditType.ServiceZoneArticles + GetPageOperationURLParameters("&")
                                 , 650, 430, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "Tables":
                    // This URL has no query string of its own, so GetPageOperationURLParameters is
                    // called without the "&" argument.
                    Window.Open("ServiceZoneTableList",
                                    String.Format(Resource.GetString("ServiceZoneTableList"), txtDesignation.Text),
                                    CurrentSession.Path.HTTP.MFiles + "ServiceZoneTableList.aspx" + GetPageOperationURLParameters(), 835, 400,
                                    cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);        
                    break;

                case "MealSchedule":
                    Window.Open("ServiceZoneMealScheduleList",
                                String.Format(Resource.GetString("ServiceZoneMealScheduleList"), txtDesignation.Text),
                                CurrentSession.Path.HTTP.MFiles + "ServiceZoneMealScheduleList.aspx" + GetPageOperationURLParameters(), 450, 310,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);      
                    break;

                case "Confirm":
                    // Confirming is handed to ConfirmForm; unknown commands fall through the
                    // switch without any action.
                    ConfirmForm();
                    break;
            }
        }
    }
}
