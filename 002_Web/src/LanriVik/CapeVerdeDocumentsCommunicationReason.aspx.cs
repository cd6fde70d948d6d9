/*
 * Lets the user pick a communication reason and apply it to queued Cape Verde document records
 * whose IDs are read from the session. On first load, Page_Load fills the reason list and sets the
 * description row's visibility through the same handler the dropdown uses. The Confirm button is
 * routed through wucButton_OnCommand to ConfirmForm. ConfirmForm writes the chosen code and text
 * to each matching queue row, then refreshes notifications and the parent list before closing the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.LanriVik
{
    public class CapeVerdeDocumentsCommunicationReason : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;

        protected System.Web.UI.WebControls.Label lblReasonTypeCode;
        protected System.Web.UI.WebControls.DropDownList ddlReasonTypeCode;

        protected System.Web.UI.HtmlControls.HtmlTableRow TRReasonTypeDescription;
        protected System.Web.UI.WebControls.Label lblReasonTypeDescription;
        protected System.Web.UI.WebControls.TextBox txtReasonTypeDescription;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvReasonTypeDescription;

        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected override void OnInit(EventArgs e)
        {
            // Only Confirm gets a server handler; Cancel closes the window on the client through
            // the OnClick script set in Page_Load.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a message from an earlier postback does not stay on
            // screen.
            this.wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                //Adicionar os motivos de comunicação sempre pela seguinte ordem que reflete os valores do domínio eCVReasonTypeCode
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()), eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()));
                // Each item's text comes from a resource key made of the prefix plus the reason's
                // value string, and its value is that same string, which ConfirmForm later
                // converts to a byte.
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.EnergyFailure.AsValuedString()), eCVReasonTypeCode.EnergyFailure.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.SystemUnavailable.AsValuedString()), eCVReasonTypeCode.SystemUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.InternetUnavailable.AsValuedString()), eCVReasonTypeCode.InternetUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()), eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.Other.AsValuedString()), eCVReasonTypeCode.Other.AsValuedString()));

                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Called directly with null arguments to apply the visibility rule to the first
                // item, which is selected by default without a selection-changed event.
                this.ddlReasonTypeCode_SelectedIndexChanged(null, null);

                ddlReasonTypeCode.Focus();
            }
		    // Sits outside the IsPostBack check so Escape closes the window on postbacks as well.
		    OverrideFormKeyEscape(Window.GetCloseScript());
        }

        protected void ddlReasonTypeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The description row is shown only while Other is selected.
            this.TRReasonTypeDescription.Visible = ddlReasonTypeCode.SelectedValue == eCVReasonTypeCode.Other.AsValuedString();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // The session entry is expected to hold a HashSet<int> of queue IDs; an ID with no
            // matching row is skipped.
            foreach (int documentHeaderCVQueuesID in (HashSet<int>)Session["SessionCapeVerdeDocumentsCommunicationSelected"])
            {
                DocumentHeaderCVQueue documentHeaderCVQueue = this.CompanyDatabase.DocumentHeaderCVQueues.SingleOrDefault(dhcvq => dhcvq.ID == documentHeaderCVQueuesID);
                if (documentHeaderCVQueue != null)
                {
                    // The selected value is one of the value strings added in Page_Load and is
                    // stored as a byte code.
                    documentHeaderCVQueue.ReasonTypeCode = Convert.ToByte(ddlReasonTypeCode.SelectedValue);
                    documentHeaderCVQueue.ReasonTypeDescription = txtReasonTypeDescription.Text;
                    // Changes are submitted once per row, so each row is saved before the next one
                    // is read.
                    this.CompanyDatabase.SubmitChanges();
                }
            }

            // Runs after the loop, so the parent list is refreshed once, whatever the number of
            // rows.
            RefreshNotifications(true);
            Window.RefreshParentListAndCloseCurrentWindow(true);
        }
    }
}
