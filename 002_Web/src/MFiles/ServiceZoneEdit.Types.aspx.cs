/*
 * Holds the editing state for the service zone edit page: the zone being edited, the taxes
 * available to it, and the rows of tax dropdowns. Each tax row is a cEditingServiceZoneTax. Its
 * constructor fills and wires the row's dropdowns and registers the row in a shared dictionary,
 * keyed by the tax dropdown's control ID, so the row can be found from that control later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.Web.UI.HtmlControls;

namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        private ServiceZone serviceZone = new ServiceZone();
        /// <summary>
        /// Taxes keyed by ID; every tax row's dropdown is filled from this, and it is passed by ref
        /// into each cEditingServiceZoneTax.
        /// </summary>
        private Dictionary<int, TaxFee> dicAvailableTaxes = new Dictionary<int, TaxFee>();
        /// <summary>
        /// Maps a tax dropdown's control ID to the row that owns it; entries are added only by the
        /// cEditingServiceZoneTax constructor.
        /// </summary>
        private Dictionary<string, cEditingServiceZoneTax> dicServiceZoneTaxesReferences = new Dictionary<string, cEditingServiceZoneTax>();
        List<cEditingServiceZoneTax> EditingServiceZoneTaxList = new List<cEditingServiceZoneTax>();

        /// <summary>
        /// Values run from 0 in declaration order, so Taxes is 4 and FoodAndBeverage is 6;
        /// inserting a member shifts every value after it, and the same holds for the enums below.
        /// </summary>
        private enum eMainTab : int
        {
            DocumentType = 0,
            Identification,
            CapeVerde,
            WayOfWorking,
            Taxes,
            EndOfDayReports,
            FoodAndBeverage
        };

        private enum eFoodAndBeverage : int
        {
            General = 0,
            Delivery,
            Print
        };

        private enum eDocumentsTypeTab : int
        {
            Retail = 0,
            POS,
            Purchases,
            Orders,
            Fabrication,
            Budgeting
        };

        private enum eDocumentsTypePOSTab : int
        {
            DocumentTypes = 0,
            Printing
        };

        private enum eWorkingMode : int
        {
            General = 0,
            POS
        };

        private enum eWorkingModePOS : int
        {
            General = 0,
            SortOrder,
            Tip
        };

        /// <summary>
        /// One editable tax line, pairing a tax dropdown with a rate dropdown and carrying the
        /// line's ID.
        /// </summary>
        public class cEditingServiceZoneTax
        {
            public int ID;
            public DropDownList ddlTaxFee = new DropDownList();
            public DropDownList ddlTaxFeeRate = new DropDownList();

            public cEditingServiceZoneTax(int ID, int TaxFeeID, int TaxFeeRateID, int Count,
                ref Dictionary<int, TaxFee> AvailableTaxes, System.EventHandler EventH,
                ref Dictionary<string, cEditingServiceZoneTax> dicServiceZoneTaxesReferences)
            {
                // Init must run first because it sets ddlTaxFee.ID, which is used below as the
                // dictionary key; a null key would make Add throw.
                Init(Count);

                // The blank entry with value "0" stands for no tax and stays selected unless
                // TaxFeeID is above 0.
                ddlTaxFee.Items.Add(new ListItem("", "0"));
                foreach (TaxFee tf in AvailableTaxes.Values.OrderBy(
                    delegate(TaxFee tf)
                    {
                        return tf.ApplyOrder;
                    }))
                {
                    // Inactive taxes are left out unless this row already uses one, so an existing
                    // selection can still be shown and kept.
                    if (tf.IsActive || tf.ID == TaxFeeID)
                        ddlTaxFee.Items.Add(new ListItem(tf.Designation, tf.ID.ToString()));
                }
                if (TaxFeeID > 0)
                    ddlTaxFee.SelectedValue = TaxFeeID.ToString();
                ddlTaxFee.SelectedIndexChanged += EventH;
                // Dictionary.Add throws on a repeated key, so Count must be unique per dictionary;
                // Count 3 gives the key "ddlTaxFee3".
                dicServiceZoneTaxesReferences.Add(ddlTaxFee.ID, this);

                this.ID = ID;
            }

            private void Init(int Count)
            {
                ddlTaxFee.ID = string.Format("ddlTaxFee{0}", Count);
                ddlTaxFee.CssClass = "cFormDropDown cServiceZoneTaxFeeDropDown";
                ddlTaxFee.AutoPostBack = true;

                ddlTaxFeeRate.ID = string.Format("ddlTaxFeeRate{0}", Count);
                ddlTaxFeeRate.CssClass = "cFormDropDown cServiceZoneTaxFeeRateDropDown";
                // The rate dropdown is disabled and gets no items in this class.
                ddlTaxFeeRate.Enabled = false;
            }
        }
    }
}
