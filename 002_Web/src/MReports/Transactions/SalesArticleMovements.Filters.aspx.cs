/*
 * Filter state and filter-form behaviour for the sales article movements report page, with each
 * report row held as a cArticleMovement item. The family, sub-family and sub-sub-family range
 * boxes form a cascade. A single family code (From equal to To) unlocks the sub-family boxes and
 * scopes their help lists to that family through Session values. A single sub-family unlocks the
 * sub-sub-family boxes in the same way. The Apply methods copy those Session values into the
 * help-list controls, so the scope survives later requests, while BindReport fills every range box
 * with its widest default.
 */
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using DataDynamics.ActiveReports.Export.Xls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.UI.HtmlControls;

namespace Web.MReports.Transactions
{
    public partial class SalesArticleMovements : WebUIBasePage
    {

        private ActiveReport rpt = new ActiveReport();
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        #region class cArticleMovement
        /// <summary>
        /// A flat record for one report line: the article and its family levels, quantities, prices
        /// and totals, batch and serial number data, tax, and deletion details.
        /// </summary>
        private class cArticleMovement
        {
            public int DocumentDetailCompositionID;
            public int DocumentDetailID;
            
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            /// <summary>
            /// Nullable, so code reading these must handle a row that has no sub-family or
            /// sub-sub-family value.
            /// </summary>
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }

            public decimal UnitaryPriceWithoutTaxesAfterDiscounts { get; set; }

            public int EntityCode { get; set; }          
            public string Document { get; set; }
            public string DocumentDate { get; set; }
            public bool IsComponent { get; set; }
            public int IsBatch { get; set; }
            public string ArticleBatchDesignation { get; set; }
            public double DocumentDetailBatchQuantity { get; set; }
            public double DocumentDetailBatchQuantityX { get; set; }
            public double DocumentDetailBatchQuantityY { get; set; }
            public double DocumentDetailBatchQuantityZ { get; set; }

            public int ArticleSerialNumberID { get; set; }
            public int IsSerialNumber { get; set; }
            public string ArticleSerialNumber { get; set; }

            public bool IsDeleted { get; set; }
            public string DeletedByUserLogin { get; set; }
            public string DeletedDocumentDate { get; set; }
            public DateTime? DeletedDocumentDateTime { get; set; }
            public string RequestCancelReasonDescription { get; set; }
            public string Remarks { get; set; }

            public eArticleType ArticleType;
            public string TaxFeeCode { get; set; }
            public float TaxFeeRatePercentage { get; set; }
        }
        #endregion

        #region Filter

        /// <summary>
        /// The From/To bounds of each filter range are kept as text, even for numeric codes, and
        /// start out empty.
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
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";

        /// <summary>
        /// Starts as true, so grouping by family is on unless it is changed.
        /// </summary>
        private bool groupedByFamily = true;

        #endregion

        private string currencyCode = "";

        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Only when From and To hold the same non-empty code is a family looked up. A range such
        /// as "12" to "15", or a code that matches no family, leaves specificFamily null, which
        /// disables the sub-family boxes and hides their help lists. Sub-family and sub-sub-family
        /// text is cleared on every call, and the sub-sub-family level is locked, because a new
        /// family choice voids both.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family specificFamily = null;

            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // The match is on the code's string form, so "012" does not find family 12.
                var fFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

                if (fFamily.Any())
                {
                    specificFamily = fFamily.First();
                    
                }

            }

            txtFromSubFamilyCode.Enabled = specificFamily?.ID != null;
            wucHelpListFromSubFamilyCode.Visible = specificFamily?.ID != null;
            txtToSubFamilyCode.Enabled = specificFamily?.ID != null;
            wucHelpListToSubFamilyCode.Visible = specificFamily?.ID != null;

            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;


            // The help-list scope is stored in Session under "FamilyReport." keys, so
            // ApplySubFamilyFilter can restore it without looking up the family again.
            if (specificFamily?.ID != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", specificFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", new object[] { specificFamily.Designation });

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", specificFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", new object[] { specificFamily.Designation });
                ApplySubFamilyFilter();

            }
        }

        /// <summary>
        /// This returns early until a family scope has been stored. Only the From query key is
        /// checked, because ChangedFamilyFilter always writes all four keys together. Update is
        /// called after each list's query and title are set, so the list is refreshed with its new
        /// scope.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();

        }



        /// <summary>
        /// Copying From into To gives a one-value range, so when the sub-family re-check runs, a
        /// valid code at once unlocks the sub-sub-family level.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();

        }


        /// <summary>
        /// The family comes from the From box alone here, with no check against To. The sub-family
        /// must match both its code and that family's ID, so the same code under another family is
        /// not picked. The help titles name both the family and the sub-family.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family specificFamily = null;
            DorneTia.SubFamily specificSubFamily = null;

            var fFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

            if (fFamily.Any())
            {
                specificFamily = fFamily.First();
            }

            // The null check on specificFamily matters because its ID is used inside the query and
            // its Designation in the titles.
            if (specificFamily != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var fSubFamily = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == specificFamily.ID);

                if (fSubFamily.Any())
                {
                    specificSubFamily = fSubFamily.First();
                }

            }

            txtFromSubSubFamilyCode.Enabled = specificSubFamily?.ID != null;
            wucHelpListFromSubSubFamilyCode.Visible = specificSubFamily?.ID != null;
            txtToSubSubFamilyCode.Enabled = specificSubFamily?.ID != null;
            wucHelpListToSubSubFamilyCode.Visible = specificSubFamily?.ID != null;

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";


            if (specificSubFamily?.ID != null)
            {
                // These are the same Session pattern as the family level, but scoped by
                // SubFamilyID and read back by ApplySubSubFamilyFilter.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", specificSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", new object[] { specificFamily.Designation, specificSubFamily.Designation });

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", specificSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", new object[] { specificFamily.Designation, specificSubFamily.Designation });
                ApplySubSubFamilyFilter();

            }
        }


        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();

        }

        /// <summary>
        /// This only mirrors the value into To and moves focus, because no deeper level depends on
        /// the sub-sub-family.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }


        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The base height is 620, and a Cape Verde certified company gets 640 for the same
            // window.
            int height = 620;
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                height += 20;

            // The report name is not kept between requests; it is worked out again here.
            UpdateReportName();

            // The selected value is parsed as a byte before it is cast to eReportSendTo, so a
            // non-numeric value or one above 255 throws. The export row and the document type list
            // are passed by ref so the helper can change them.
            ReportTools.ReportMethods.SetReportsFormWindowSize(640, height, this, PathTools.eContentType.ReportsTransactions,
                CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow,
                ref ddlDocType, ReportMethod, panelFormFields);
        }


        /// <summary>
        /// Every range is set to its widest span: numeric bounds from "0" up to all nines, and text
        /// bounds from empty up to a run of "Z". Because each pair differs, no single family or
        /// sub-family is selected. The sub-level boxes get values here, but nothing in this method
        /// enables or disables them.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = "0";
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

    }


}
