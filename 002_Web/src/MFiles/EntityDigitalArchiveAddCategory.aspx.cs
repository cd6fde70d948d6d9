/*
 * Small dialog that asks for a category name. On confirm, it writes the name into a control of the
 * parent window named by the ControlToUpdate query string. Both the control name and the typed
 * text go through GetSafeJavascriptString before they reach the generated script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;
using Web;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityDigitalArchiveAddCategory :  WebUIBasePage
    {
        #region Methods

        public override string PageOptionID
        {
            get { return "fileEntity"; }
        }

        protected override void OnInit(EventArgs e)
        {
            // Subscribed before base.OnInit, the same order as on the contact edit page.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Buttons
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel and the Escape key both use the window close script, so leaving sends
                // nothing to the parent.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                txtCategory.Focus();
            }

            base.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            Window.ExecuteJavascriptSetValue(Window.ParentID, Global.GetSafeJavascriptString(Server.UrlDecode(Request.QueryString["ControlToUpdate"])), Global.GetSafeJavascriptString(this.txtCategory.Text), true, Window.ID);
        }

        #endregion
    }
}
