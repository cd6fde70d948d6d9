/*
 * Page registered under option "analyticMapsSalesForecast". On every load it maps the Escape key
 * to the window's close script and does nothing else.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MAnalyticMaps
{
    public partial class SalesForecast : WebUIBasePage
    {

        public override string PageOptionID { get { return "analyticMapsSalesForecast"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {           
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
    }
}
