/*
 * Handles the filter form of a sales report by customer and article: the cascading family,
 * sub-family and sub-sub-family code ranges, the send-to choice, and default range values. Typing
 * a "from" code copies it into the matching "to" box. When both boxes name one existing family,
 * the sub-family boxes and help lists are enabled, and their query and title are stored in Session
 * and then pushed into the help list controls. The same chain repeats one level down for
 * sub-sub-families. A change at a higher level clears and disables the levels below it, so users
 * must choose from the top level down.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using DorneTia;

#endregion

namespace Web.MReports.Transactions
{
	public partial class SalesCustomerArticles : WebUIBasePage
	{
		#region Protected Methods

		#region Family

		/*****************************************************************************************/

		protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
		{
			// Copying "from" into "to" makes a single-family selection, which is the condition
			// ChangedFamilyFilter tests before it enables sub-family filtering.
			txtToFamilyCode.Text = txtFromFamilyCode.Text;
			ChangedFamilyFilter();
			txtToFamilyCode.Focus();
		}

		/*****************************************************************************************/

		protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
		{
			// If only the "to" box is changed to a different code, the two codes no longer match,
			// so the sub-family boxes are disabled again.
			ChangedFamilyFilter();
			if (txtFromSubFamilyCode.Enabled)
			{
				txtToFamilyCode.Focus();
			}
		}

		/*****************************************************************************************/

		private void ChangedFamilyFilter()
		{
			Family family = null;

			// A family is resolved only for a single code. For example, from "12" and to "12"
			// looks up family 12, while from "12" and to "15" leaves family null. The match
			// compares FamilyCode.ToString() as text, so "012" does not match family 12.
			if ((txtFromFamilyCode.Text.Length > 0) && (txtFromFamilyCode.Text == txtToFamilyCode.Text))
			{
				var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

				if (families.Any())
				{
					// If more than one family has the code, the first one returned is used.
					family = families.First();
				}
			}

			txtFromSubFamilyCode.Enabled = family != null;
			wucHelpListFromSubFamilyCode.Visible = family != null;

			txtToSubFamilyCode.Enabled = family != null;
			wucHelpListToSubFamilyCode.Visible = family != null;

			// The levels below are reset on every family change. Sub-sub-family filtering is
			// always disabled here, because no sub-family has been chosen yet.
			txtFromSubFamilyCode.Text = "";
			txtToSubFamilyCode.Text = "";

			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";
			txtFromSubSubFamilyCode.Enabled = false;
			wucHelpListFromSubSubFamilyCode.Visible = false;
			txtToSubSubFamilyCode.Enabled = false;
			wucHelpListToSubSubFamilyCode.Visible = false;

			if (family != null)
			{
				// The query "FamilyID=<id>" limits both help lists to this family's sub-families.
				// It is kept in Session so ApplySubFamilyFilter can read it back later.
				Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", new object[] { family.Designation });
				Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", new object[] { family.Designation });

				ApplySubFamilyFilter();
			}
		}

		#endregion //Family

		#region SubFamily

		/*****************************************************************************************/

		private void ApplySubFamilyFilter()
		{
			// With no stored query, no family has been resolved in this session, and the help
			// lists are left as they are. The title keys are read without a null check, so they
			// must always be written together with the query key, as ChangedFamilyFilter does.
			if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
			{
				return;
			}

			wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubFamilyCode.Update();

			wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubFamilyCode.Update();
		}

		/*****************************************************************************************/

		protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
			ChangedSubFamilyFilter();
			txtToSubFamilyCode.Focus();
		}

		/*****************************************************************************************/

		protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			// Same behaviour as txtToFamilyCode_TextChanged, one level down.
			ChangedSubFamilyFilter();
			if (txtFromSubFamilyCode.Enabled)
			{
				txtToFamilyCode.Focus();
			}
		}

		/*****************************************************************************************/

		private void ChangedSubFamilyFilter()
		{
			Family family = null;
			SubFamily subFamily = null;

			// The family is looked up from the "from" box alone. A null family here keeps the
			// sub-family unresolved.
			var families = CompanyDatabase.Families.Where(f => (f.FamilyCode.ToString() == txtFromFamilyCode.Text));
			if (families.Any())
			{
				family = families.First();
			}

			if ((family != null) && (txtFromSubFamilyCode.Text.Length > 0) && (txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text))
			{
				// The sub-family code is matched within the resolved family, so the same
				// sub-family code under different families cannot be confused.
				var subFamilies = CompanyDatabase.SubFamilies.Where(sf => (sf.Code.ToString() == txtFromSubFamilyCode.Text) && (sf.FamilyID == family.ID));

				if (subFamilies.Any())
				{
					subFamily = subFamilies.First();
				}
			}

			txtFromSubSubFamilyCode.Enabled = subFamily != null;
			wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;

			txtToSubSubFamilyCode.Enabled = subFamily != null;
			wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";

			if (subFamily != null)
			{
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
				// The help title is formatted with both the family and the sub-family
				// designations.
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", new object[] { family.Designation, subFamily.Designation });
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", new object[] { family.Designation, subFamily.Designation });

				ApplySubSubFamilyFilter();
			}
		}

		#endregion //SubFamily

		#region SubSubFamily

		/*****************************************************************************************/

		private void ApplySubSubFamilyFilter()
		{
			// The same guard as ApplySubFamilyFilter, using the sub-sub-family Session keys.
			if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
			{
				return;
			}

			wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubSubFamilyCode.Update();

			wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubSubFamilyCode.Update();
		}

		/*****************************************************************************************/

		protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			// This is the lowest level, so there is nothing further to enable, only the copy into
			// "to" and the focus move.
			txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
			txtToSubSubFamilyCode.Focus();
		}

		#endregion //SubSubFamily

		/*****************************************************************************************/
		// Send To / ReportMethod

		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected value is converted to a byte and cast to eReportSendTo, so the list
			// values must be numbers from 0 to 255. The window size is fixed at 640 by 540, and
			// exportRow and ddlDocType are passed by ref.
			ReportTools.ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);

		}

		#endregion //Protected Methods

		#region Private Methods

		/// <summary>
		/// Sets the default bounds so every range is as wide as possible: numeric ranges run from 0
		/// to all nines, and text ranges run from an empty string to a run of Z letters.
		/// </summary>
		private void BindReport()
		{
			txtFromFamilyCode.Text = "0";
			// Because "0" and "999999" differ, the defaults never resolve a single family.
			txtToFamilyCode.Text = "999999";

			txtFromSubFamilyCode.Text = "0";
			txtToSubFamilyCode.Text = "999999";

			txtFromSubSubFamilyCode.Text = "0";
			txtToSubSubFamilyCode.Text = "999999";

			txtArticleFromCode.Text = "";
			txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

			txtWarehouseFromCode.Text = "0";
			txtWarehouseToCode.Text = "9999";

			txtCustomerFromCode.Text = "0";
			txtCustomerToCode.Text = "9999999";

			txtTerminalFromCode.Text = "0";
			txtTerminalToCode.Text = "9999";

			txtUserFrom.Text = "";
			txtUserTo.Text = "ZZZZZZZZZZ";

			txtSalesPersonFromCode.Text = "";
			txtSalesPersonToCode.Text = "ZZZ";
		}

		/*****************************************************************************************/

		#endregion //Private Methods

		#region Variables

		DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		ReportMethods ReportMethod = new ReportTools.ReportMethods();

		/// <summary>
		/// This report name is passed to SetReportsFormWindowSize.
		/// </summary>
		private string report = "SalesCustomerArticles";

		private string familyFromCode = "";
		private string familyToCode = "";

		private string subFamilyFromCode = "";
		private string subFamilyToCode = "";

		private string subSubFamilyFromCode = "";
		private string subSubFamilyToCode = "";

		private string articleFromCode = "";
		private string articleToCode = "";
		private string warehouseFromCode = "";
		private string warehouseToCode = "";
		private string terminalFromCode = "";
		private string terminalToCode = "";
		private string customerFromCode = "";
		private string customerToCode = "";
		private string userFromCode = "";
		private string userToCode = "";
		private string salesPersonFromCode = "";
		private string salesPersonToCode = "";
		private string currencyCode = "";

		/// <summary>
		/// Holds one report row: the article, its family hierarchy, the base unit, quantities, the
		/// total, and the customer entity.
		/// </summary>
		private class cArticleMovement
		{
			public int ID;
			public eArticleType ArticleType;
			public string ArticleCode { get; set; }
			public string ArticleDesignation { get; set; }

			public int FamilyCode { get; set; }
			public string FamilyDesignation { get; set; }
			/// <summary>
			/// Nullable, so a row can have no sub-family or sub-sub-family code.
			/// </summary>
			public int? SubFamilyCode { get; set; }
			public string SubFamilyDesignation { get; set; }
			public int? SubSubFamilyCode { get; set; }
			public string SubSubFamilyDesignation { get; set; }

			public string BaseUnitCode { get; set; }
			public string BaseUnitDesignation { get; set; }

			public double Quantity { get; set; }
			public double BaseQuantity { get; set; }
			/// <summary>
			/// The total is a decimal, while the quantities are doubles.
			/// </summary>
			public decimal Total { get; set; }

			public int EntityCode { get; set; }
			public string EntityName { get; set; }
			public string EntityTaxPayerID { get; set; }
		}

		/// <summary>
		/// Starts empty for each page instance.
		/// </summary>
		private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
		#endregion //Variables
	}
}
