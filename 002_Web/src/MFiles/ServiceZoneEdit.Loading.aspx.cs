/*
 * Builds the editable tax settings of a service zone page and renders them as a table.
 * LoadAvailableTaxes collects the handling and shipping tax fees that have at least one rate and
 * keeps them in session across postbacks. LoadServiceZone reads the zone's stored tax rate
 * assignments into editing rows, handing each row dicAvailableTaxes, then adds blank rows.
 * DrawServiceZoneTaxList renders whatever rows EditingServiceZoneTaxList holds, one table row with
 * two drop-down lists each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Net.Mime;
using DorneTia;

namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        private void DrawServiceZoneTaxList()
        {
            // Flips after every row, so rows alternate FileListRow, FileListAlternateRow,
            // FileListRow and so on, starting with FileListRow.
            Boolean CleanCellColor = true;
            foreach (cEditingServiceZoneTax ezt in EditingServiceZoneTaxList)
            {
                HtmlTableRow RowTax = new HtmlTableRow();
                if (CleanCellColor) RowTax.Attributes["class"] = "FileListRow";
                else RowTax.Attributes["class"] = "FileListAlternateRow";
                CleanCellColor = !CleanCellColor;

                // The first cell holds the row's tax fee list and the second its rate list.
                HtmlTableCell DropDownListCell0 = new HtmlTableCell();
                DropDownListCell0.Attributes.Add("class", "cServiceZoneTaxFeeCell");
                DropDownListCell0.Controls.Add(ezt.ddlTaxFee);
                RowTax.Cells.Add(DropDownListCell0);
                HtmlTableCell DropDownListCell1 = new HtmlTableCell();
                DropDownListCell1.Attributes.Add("class", "cServiceZoneTaxFeeRateCell");
                DropDownListCell1.Controls.Add(ezt.ddlTaxFeeRate);
                RowTax.Cells.Add(DropDownListCell1);
                TABLETaxOnServiceZoneList.Rows.Add(RowTax);
            }

        }
        private void LoadAvailableTaxes()
        {
            // The dictionary is rebuilt on first load or when the session entry is missing;
            // otherwise later postbacks reuse the session copy instead of querying again.
            if (!IsPostBack || Session["ServiceZoneEditdicAvailableTaxes"] == null)
            {
                // obtengo la lista de los datos basicos de los shipping y handling taxes 
                foreach (TaxFee TaxF in CompanyDatabase.TaxFees.Where(tf => tf.Type == (byte)TaxFee.TaxFeeType.Handling || 
                                                                      tf.Type == (byte)TaxFee.TaxFeeType.Shipping).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
                {
                    // tengo que verificar que existe el tax fee rate, porque se puede haber tipiado el tax fee y no el valor del impuesto
                    if (TaxF.TaxFeeRates.Any())
                    {
                        dicAvailableTaxes.Add(TaxF.ID, TaxF);
                    }
                }
                // Stores the dictionary object itself, which the else branch reads back into
                // dicAvailableTaxes.
                Session["ServiceZoneEditdicAvailableTaxes"] = dicAvailableTaxes;
            }
            else
            {
                // This cast fails if the session key holds anything other than a Dictionary<int,
                // TaxFee>.
                dicAvailableTaxes = (Dictionary<int, TaxFee>)Session["ServiceZoneEditdicAvailableTaxes"];
            }
        }
        private void LoadServiceZone()
        {
            // A null PageOperationID means no existing zone is loaded, so defaults are applied to
            // serviceZone instead.
            if (PageOperationID != null)
            {
                IQueryable<ServiceZone> ServiceZoneQuery = CompanyDatabase.ServiceZones.Where(ServiceZone => ServiceZone.ID == PageOperationID);
                if (ServiceZoneQuery.Any())
                {
                    serviceZone = ServiceZoneQuery.First();
                    foreach (ServiceZoneHandlingShippingTaxRate serviceZoneTaxFee in serviceZone.ServiceZoneHandlingShippingTaxRates)
                    {
                        IQueryable<TaxFeeRate> taxFeeRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == serviceZoneTaxFee.TaxFeeRateID);
                        // Assignments whose rate ID matches no TaxFeeRate are skipped and get no
                        // editing row.
                        if (taxFeeRates.Any())
                        {
                            TaxFeeRate taxFeeRate = taxFeeRates.First();
                            // Only Edit mode keeps the stored assignment ID; any other operation
                            // passes 0, so the row does not carry that record's ID. The row's
                            // index is the current list count.
                            cEditingServiceZoneTax EditingServiceZoneTax = new cEditingServiceZoneTax(PageOperation==ePageOperation.Edit?serviceZoneTaxFee.ID:0, 
                                                                                                      taxFeeRate.TaxFeeID, serviceZoneTaxFee.TaxFeeRateID, EditingServiceZoneTaxList.Count, ref dicAvailableTaxes, 
                                                                                                      new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicServiceZoneTaxesReferences);
                            // Passes the stored rate ID along with the fee's ID so the rate list
                            // is filled for that fee.
                            FillWithTaxRates(taxFeeRate.TaxFeeID, ref EditingServiceZoneTax.ddlTaxFeeRate,serviceZoneTaxFee.TaxFeeRateID);
                            EditingServiceZoneTaxList.Add(EditingServiceZoneTax);
                        }
                    }
                }
            }
            else
            {
                DatabaseTools DataBaseTools = new DatabaseTools(this.CompanyResource, null, CurrentSession.Company, this.CompanyDatabase);
                DataBaseTools.SetServiceZoneDefault(serviceZone, "", CurrentSession.CompanyCertificationCountry);
            }
            // agrego un minimo de 5 filas para que el usuario pueda seleccionar mas datos
            for (Byte NewRow = 0; ((NewRow < 5) || (EditingServiceZoneTaxList.Count() < 10)); NewRow++)
            {
                // The loop runs while fewer than 5 blank rows were added or the list has under 10
                // rows. With 3 loaded rows it adds 7 to reach 10; with 12 loaded rows it adds
                // exactly 5, giving 17.
                EditingServiceZoneTaxList.Add(new cEditingServiceZoneTax(0, 0, 0, EditingServiceZoneTaxList.Count, ref dicAvailableTaxes,
                                                                         new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicServiceZoneTaxesReferences));
            }
        }
    }
}
