/*
 * Lets the user pick a CSV file, saves it in the company's temporary content folder under a
 * timestamped name, and then calls the parent window's ImportCSV script with that name. The label
 * text comes from the resource key in the query string, and clicking Confirm shows a centred
 * overlay on the client while the upload posts back.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class SelectFile : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Shows both overlay elements as soon as Confirm is clicked, so the loading image
                // is visible while the file uploads.
                wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript(); 
                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                fuImportFile.Focus();               
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
            // Set on every request from the resource query parameter; the raw key is kept as the
            // tooltip, which UpdateTooltip then processes.
            lblImportFile.Text = Resource.GetString(Request.QueryString["resource"]);
            lblImportFile.ToolTip = Request.QueryString["resource"];
            ResourceTools.UpdateTooltip(lblImportFile);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // A missing file or any type other than CSV, as judged by Global.GetFileType,
                // marks the validator invalid and returns before anything is saved.
                if (!fuImportFile.HasFile || Global.GetFileType(fuImportFile.FileName) != eFileType.CSV)
                {
                    cvImportFile.IsValid = false;
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                // The stored name is a 14-digit local timestamp, an underscore and the uploaded
                // name without any directory part, so uploads of the same name in different
                // seconds get different files.
                string fileName = string.Format("{0:yyyyMMddHHmmss}_{1}", DateTime.Now, Path.GetFileName(fuImportFile.FileName));
                string saveasFile = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, fileName);
                fuImportFile.SaveAs(saveasFile);

                // The name is JavaScript-string encoded before it goes inside the single-quoted
                // ImportCSV call run in the parent window.
                Window.ExecuteJavascript(Window.ParentID, "ImportCSV('" + HttpUtility.JavaScriptStringEncode(fileName) + "');", Window.ID);              
            }
        }
    }
}
