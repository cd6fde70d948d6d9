/*
 * Edits the reason code and description of one DocumentHeaderCVQueues row, whose ID comes from the
 * ID query string. On the first request the dropdown gets six fixed reasons and BindForm loads the
 * stored values, and the description row is shown only for Other. Confirm validates, saves and
 * calls parent.HideInfo(true). Cancel calls it with false, and a failed check keeps the page open.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using static Web.CV.Middleware;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class CapeVerdeDocumentsCommunicationInfo : WebUIBasePage
    {
        /* Atributos globais */
        private int documentHeaderCVQueuesID;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonCancel.OnButtonClick += wucButton_OnCommand;

            // base
            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);

            // A missing or non-numeric ID leaves documentHeaderCVQueuesID at 0, and the lookups
            // then use that value.
            int.TryParse(Request.QueryString["ID"], out documentHeaderCVQueuesID);
        }

        public void BindForm()
        {
            var documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.SingleOrDefault(dhcvq => dhcvq.ID == documentHeaderCVQueuesID);
            if (documentHeaderCVQueue != null)
            {
                Global.SetSafeDropdownValue(ref ddlReasonTypeCode, documentHeaderCVQueue.ReasonTypeCode);
                txtReasonTypeDescription.Text = documentHeaderCVQueue.ReasonTypeDescription;
            }
            // Called with null arguments to match the description row's visibility to the
            // dropdown's value, even when no row was found.
            ddlReasonTypeCode_SelectedIndexChanged(null, null);
        }

        /* Eventos */
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()), eCVReasonTypeCode.AuthorizationServiceUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.EnergyFailure.AsValuedString()), eCVReasonTypeCode.EnergyFailure.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.SystemUnavailable.AsValuedString()), eCVReasonTypeCode.SystemUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.InternetUnavailable.AsValuedString()), eCVReasonTypeCode.InternetUnavailable.AsValuedString()));
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()), eCVReasonTypeCode.TimeStampServiceUnavailable.AsValuedString()));
                // Option values are the codes' valued strings, which ConfirmReasonType converts
                // straight to a byte for ReasonTypeCode.
                ddlReasonTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReasonTypeDescription" + eCVReasonTypeCode.Other.AsValuedString()), eCVReasonTypeCode.Other.AsValuedString()));

                BindForm();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        protected void ddlReasonTypeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRReasonTypeDescription.Visible = ddlReasonTypeCode.SelectedValue == eCVReasonTypeCode.Other.AsValuedString();
        }

        /// <summary>
        /// Confirm returns without closing here. ConfirmReasonType closes on success and leaves the
        /// page open when validation fails. Cancel falls through to Close(false), and unknown
        /// commands do nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    ConfirmReasonType();
                    return;

                case "Cancel":
                    break;

                default:
                    return;
            }
            Close(false);
        }

        private void ConfirmReasonType()
        {
            // Other needs at least 10 characters of description. For example, a 9-character text
            // marks rfvReasonTypeDescription invalid and returns before any save.
            if (ddlReasonTypeCode.SelectedValue == eCVReasonTypeCode.Other.AsValuedString() && txtReasonTypeDescription.Text.Length < 10)
            {
                rfvReasonTypeDescription.IsValid = false;
                return;
            }

            var documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.SingleOrDefault(dhcvq => dhcvq.ID == documentHeaderCVQueuesID);
            if (documentHeaderCVQueue != null)
            {
                documentHeaderCVQueue.ReasonTypeCode = Convert.ToByte(ddlReasonTypeCode.SelectedValue);
                // Stores whatever the textbox holds, whatever reason code was chosen.
                documentHeaderCVQueue.ReasonTypeDescription = txtReasonTypeDescription.Text;
                CompanyDatabase.SubmitChanges();
            }

            // The refresh and close run even when no row matched the ID.
            RefreshNotifications(true);
            Close(true);
        }

        /// <summary>
        /// Writes a script into the response that calls HideInfo on the parent window, passing
        /// refreshList as true or false.
        /// </summary>
        private void Close(bool refreshList)
        {
            // esconde o window
            Response.Write("<script>parent.HideInfo(" + (refreshList ? "true" : "false") + ");</script>");
        }
    }
}
