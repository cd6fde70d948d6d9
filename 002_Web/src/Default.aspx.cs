/*
 * Resets the stored session state, sets a cookie-test marker, and, when the query flags ask for
 * it, reloads certificates or clears the resource cache. It then redirects to the splash screen
 * without those flags.
 */
using System;
using System.Web;
using static Web.ResourceTools;

namespace Web
{
    public class Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region PRIVATE METHODS

        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove("CurrentSession");
            Session["CookieTestSession"] = "true";
            if (Request.QueryString["ReloadCertificates"] == "1")
            {
                BackgroundWork.ReloadCertificates(AppDomain.CurrentDomain.BaseDirectory);
            }

            // reload all resourcefiles
            if (Request.QueryString["ReloadResources"] == "1")
            {
                // The lock is needed because the resource cache is shared by concurrent requests.
                lock (ResourceAssemblyCache)
                {
                    ResourceAssemblyCache.Clear();
                }
            }

            Response.Redirect(Global.GetNewPageWithCurrentParameters(this, "SplashScreen.aspx", "ReloadCertificates", "ReloadResources"), false);
            // The redirect passes false for endResponse, so CompleteRequest ends the request
            // without aborting the thread.
            Context.ApplicationInstance.CompleteRequest();
        }

        #endregion
    }
}
