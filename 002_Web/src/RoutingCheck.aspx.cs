/*
 * Turns a routed request into a redirect to Default.aspx, passing the optional CompanyCode and
 * TerminalNumber route values on as query-string parameters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web
{
    public class RoutingCheck : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string QueryString = "";
            string backstep = "";

            if (Page.RouteData.Values["CompanyCode"] != null)
            {
                QueryString += string.Format("{0}CompanyCode={1}", !string.IsNullOrEmpty(QueryString) ? "&" : "", Page.RouteData.Values["CompanyCode"]);
                // Each route value occupies one URL segment, so each adds one '../' to climb back
                // to the level of Default.aspx.
                backstep += "../";
            }

            if (Page.RouteData.Values["TerminalNumber"] != null)
            {
                QueryString += string.Format("{0}TerminalNumber={1}", !string.IsNullOrEmpty(QueryString) ? "&" : "", Page.RouteData.Values["TerminalNumber"]);
                backstep += "../";
            }

            // With both values, 12 and 3, the target is
            // '../../Default.aspx?CompanyCode=12&TerminalNumber=3'; with neither it is plain
            // 'Default.aspx' with no '?'.
            Response.Redirect(string.Format("{0}Default.aspx{1}{2}", backstep, !string.IsNullOrEmpty(QueryString) ? "?" : "", QueryString));
        }
    }
}
