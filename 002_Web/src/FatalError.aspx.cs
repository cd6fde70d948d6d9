using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Web
{
    /// <summary>
    /// The page shown when the application cannot go on: the error (Error=eFatalError) or the
    /// maintenance (Maintenance=eMaintenanceType) given in the query string, the details that
    /// RedirectToFatalErrorPage left in session, and a link to try again.
    /// </summary>
    public class FatalError : WebUIBasePage
    {
        protected HtmlForm form1;
        protected Label lblMessage;
        protected Label lblErrorField;
        protected Label lblDetails;
        protected HyperLink hlTryAgain;

        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.Main);

            byte value;
            if (byte.TryParse(Request.QueryString["Maintenance"], out value))
            {
                lblMessage.Text = Resource.GetString("MaintenanceType" + (eMaintenanceType)value);
            }
            else
            {
                byte.TryParse(Request.QueryString["Error"], out value);
                lblMessage.Text = Resource.GetString("FatalError" + (eFatalError)value);
            }

            cFatalErrorInfo info = Session[FATAL_ERROR_SESSION_NAME] as cFatalErrorInfo;
            Session.Remove(FATAL_ERROR_SESSION_NAME);
            lblErrorField.Text = info == null ? "" : info.ErrorField;
            lblDetails.Text = info == null ? "" : Server.HtmlEncode(info.ExceptionText).Replace(Environment.NewLine, "<br />");

            hlTryAgain.Text = Resource.GetString("FatalErrorTryAgain");
            hlTryAgain.NavigateUrl = info != null && !string.IsNullOrEmpty(info.TryAgainURL) ? info.TryAgainURL : CurrentSession.Path.HTTP.Root + "Default.aspx";
        }
    }
}
