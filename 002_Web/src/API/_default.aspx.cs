/*
 * Prepares the API documentation page: the init step registers its stylesheet and scripts, and the
 * load step fills two public strings with script text, one holding an object named API with a
 * title, the page's folder address and the structure text, the other holding changelog text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

namespace Web.API
{
    public partial class _default : System.Web.UI.Page
    {
        public string APIObject;
        public string APIChanges;

        protected void Page_Init(object sender, EventArgs e)
        {
            Global.AddCSS(Page, "docs/style.css");
            Global.AddJS(Page, "docs/code.js");
            Global.AddJS(Page, "docs/changelog.js");
            Global.AddJS(Page, "docs/main.js");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // API Object
            string baseAddress = HttpContext.Current.Request.Url.AbsoluteUri.ToLower();
            // Cuts the lowercased address at its last slash, so a request for
            // host/API/default.aspx becomes host/api.
            baseAddress = baseAddress.Substring(0, baseAddress.LastIndexOf("/"));
            var api = new Web.API.Docs.Structure.API();
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("API: {");
            sb1.Append("title:'Winmax 4'");
            sb1.Append(",baseAddress:'" + HttpUtility.JavaScriptStringEncode(baseAddress) + "'");
            sb1.Append("," + api.GetJSObject());
            sb1.Append("}");
            this.APIObject = sb1.ToString();


            // API Changelog
            StringBuilder sb2 = new StringBuilder();
            // Passes the physical folder of this page; a null result becomes an empty string, so
            // APIChanges is never null after load.
            sb2.Append(api.GetJSChanges(Server.MapPath("")) ?? "");
            this.APIChanges = sb2.ToString();
        }
    }
}
