using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Web
{
    public class SplashScreen : WebUIBaseDefinitions
    {
        protected HtmlForm form1;
        protected HtmlGenericControl panelRegistrationInfo;
        protected HtmlGenericControl panelApplicationVersion;
        protected HtmlGenericControl panelApplicationCopyright;

        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.Main);

            AddApplicationVersion(
                "SplashApplicationVersion"
                , CurrentSession.ApplicationInfo.Version.Major, CurrentSession.ApplicationInfo.Version.Minor, CurrentSession.ApplicationInfo.Version.Build);

            AddApplicationCopyright("SplashApplicationCopyright");

            int timeToWait = 3;
            // A missing setting keeps 3. A value that does not parse also resets to 3, because
            // TryParse sets the out value to 0 on failure.
            if (Global.GetConfigAppSettings("SplashScreenTimeout", null) != null)
            {
                if (!Int32.TryParse(Global.GetConfigAppSettings("SplashScreenTimeout", null), out timeToWait))
                {
                    timeToWait = 3;
                }
            }

            string RedirectUrl = CurrentSession.Path.HTTP.MainPage;

            //Se a cookie de teste da sessão não foi detetada é porque o utilizador não aceitou cookies obrigatórios
            if (Session[COOKIE_TEST_SESSION_NAME] == null)
            {
                // The error code is sent as its byte value in the Error parameter.
                RedirectUrl = string.Format("{0}?Error={1}",
                    CurrentSession.Path.HTTP.FatalErrorPage,
                    (byte)WebUIBasePage.eError.CookiesDisabled
                    );
            }

            if (timeToWait > 0)
            {
                // Seconds become milliseconds, and the URL sits inside escaped single quotes
                // within the script string, giving for a 3-second wait
                // setTimeout('document.location.href=\'...\'', 3000);.
                Page.ClientScript.RegisterStartupScript(GetType(), "RedirectAfterSplash"
                    , string.Format("setTimeout('document.location.href=\\'{0}\\'', {1});", Global.GetNewPageWithCurrentParameters(this, RedirectUrl), (timeToWait * 1000)), true);
            }
            else
            {
                Response.Redirect(RedirectUrl);
            }
        }

        private void AddRegistrationInfo(string Content, params object[] Params)
        {
            panelRegistrationInfo.Controls.Add(new LiteralControl(string.Format(Resource.GetString(Content), Params) + "<br />"));
        }

        /// <summary>
        /// The resource string serves as the format for the given values and is followed by a line
        /// break, so each call adds one line to its panel; version parts 4, 1 and 250 fill the
        /// placeholders of 'SplashApplicationVersion'.
        /// </summary>
        private void AddApplicationVersion(string Content, params object[] Params)
        {
            panelApplicationVersion.Controls.Add(new LiteralControl(string.Format(Resource.GetString(Content), Params) + "<br />"));
        }

        private void AddApplicationCopyright(string Content, params object[] Params)
        {
            panelApplicationCopyright.Controls.Add(new LiteralControl(string.Format(Resource.GetString(Content), Params) + "<br />"));
        }
    }
}
