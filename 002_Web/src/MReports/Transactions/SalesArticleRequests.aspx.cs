/*
 * A bare page class for sales article requests, with a form field and an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MReports.Transactions
{
	public class SalesArticleRequests : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, EventArgs e)
		{

		}
	}
}
