/*
 * Partial page code for the filter form of a sales-by-customer top-profit report. It keeps from/to
 * range bounds for the family levels, article, warehouse, terminal and customer, and a currency
 * code. It also drives a cascade over the family hierarchy. When one family code is chosen, the
 * sub family boxes and help lists are enabled, and each help list's query and title are stored in
 * Session and then copied onto the controls. The sub family level repeats this pattern one step
 * down. BindReport fills the widest default ranges, and cArticleMovement describes the rows
 * collected for the report.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports.Export.Pdf;

using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerTopProfit : WebUIBasePage
    {
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        /// <summary>
        /// Report name, passed to SetReportsFormWindowSize when the send-to choice changes.
        /// </summary>
        private string report = "SalesCustomerTopProfit";

        /// <summary>
        /// Range bounds, one from/to pair per filter, each starting empty.
        /// </summary>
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
        private string currencyCode = "";

        /// <summary>
        /// Preenche o filtro da Sub Família a partir da Família
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;

            // A single family is only chosen when both boxes hold the same non-empty code. For
            // example, From "3" and To "3" triggers the lookup, while From "3" and To "5", or an
            // empty From box, leaves family null and disables the lower levels.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // The code is compared as text against FamilyCode.ToString(), so the box must
                // match that string form exactly. For example, "03" does not match a code that
                // prints as "3".
                var iQuery = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
                // Any and then First run the query twice. If there is no match, family stays null.
                if (iQuery.Any())
                    family = iQuery.First();
            }

            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            // Both lower levels are cleared whatever the outcome, and the sub sub level is always
            // disabled, because its parent sub family has just been reset.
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
                // The help-list query and title go into Session so that ApplySubFamilyFilter can
                // set them on the controls from there. The query limits the list to this family's
                // ID.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }

        private void ApplySubFamilyFilter()
        {
            // Only the From query key is checked. All four keys are written together in
            // ChangedFamilyFilter, so without it nothing is applied and the help lists keep their
            // current settings.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying From into To makes a single-code selection, which is what
            // ChangedSubFamilyFilter needs to enable the sub sub level.
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Preenche o filtro da Sub Sub Família a partir da Sub Família
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;

            // The family is looked up again from the From family box. The sub family must also
            // carry that family's ID, so the same sub family code under another family is not
            // picked.
            var iQueryFamily = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
            if (iQueryFamily.Any())
                family = iQueryFamily.First();

            // As at the family level, only equal, non-empty From and To sub family codes select
            // one sub family.
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var iQuery =
                            from sf
                            in CompanyDatabase.SubFamilies
                            where
                                   sf.Code.ToString() == txtFromSubFamilyCode.Text
                            && sf.FamilyID == family.ID
                            select sf;

                if (iQuery.Any())
                    subFamily = iQuery.First();
            }

            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            // Sub sub family codes are cleared on every sub family change, so an earlier choice
            // cannot survive under a different parent.
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                // The help titles receive both the family and the sub family designations.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        private void ApplySubSubFamilyFilter()
        {
            // Same guard as ApplySubFamilyFilter: nothing is applied until ChangedSubFamilyFilter
            // has stored the keys.
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }


        protected void txtMinimumValue_TextChanged(object sender, EventArgs e)
        {
            // When the validator rejects the text, formatting is skipped, so Convert.ToDecimal is
            // never given that text.
            if (!cvMinimumValue.IsValid)
                return;

            // An empty box is treated as "0". The value is reformatted with 2 decimals, so "5"
            // would come back in the formatted two-decimal form.
            txtMinimumValue.Text = 
                Global.GetFormatedValue(
                        Convert.ToDecimal(string.IsNullOrEmpty(txtMinimumValue.Text) ? "0" : txtMinimumValue.Text), 2, true);
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // The sub sub level has no further cascade, so only the To box is copied and focused.
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is parsed as a byte and cast to eReportSendTo.
            // SetReportsFormWindowSize receives a 640 by 520 size, the company number, the report
            // name and the export controls by ref.
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(640, 520, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// REPORT CODE

        private void BindReport()
        {
            // Defaults span the widest ranges. Family From "0" and To "999999" differ, so the
            // family cascade's single-code rule would not select a family.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            // The article upper bound is a run of Z characters, so in a text comparison most codes
            // sort at or below it.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";

            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";

            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
        }

        #region Private Classes
        /// <summary>
        /// One report row: article, family hierarchy, entity, quantity, net total, several prices
        /// and profit figures. Sub family and sub sub family codes are nullable, so a row can lack
        /// them.
        /// </summary>
        class cArticleMovement
        {
            public int ID;
            public int ArticleID;
            /// <summary>
            /// ID, ArticleID and ArticleType are plain fields, unlike the properties below.
            /// </summary>
            public eArticleType ArticleType;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public double Quantity { get; set; }
            public decimal TotalLiq { get; set; }
            public decimal ArticlePrice { get; set; }
            public decimal ArticleAveragePrice { get; set; }
            public decimal ArticleNetCostPrice { get; set; }
            public decimal ArticleGrossCostPrice { get; set; }
            /// <summary>
            /// ProfitValue and the two profit percentages are stored as given on the row; nothing
            /// in this class computes them.
            /// </summary>
            public decimal ProfitValue { get; set; }
            public decimal ProfitPercentagePlus { get; set; }
            public decimal ProfitPercentageLess { get; set; }
        }
        #endregion

        /// <summary>
        /// Rows for the report, starting empty for each page instance.
        /// </summary>
        List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
    }
}
