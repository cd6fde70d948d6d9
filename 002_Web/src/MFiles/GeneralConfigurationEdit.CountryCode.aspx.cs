using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MFiles
{
  public partial class GeneralConfigurationEdit : WebUIBasePage
  {
    /// <summary>
    /// Runs on each postback from the country code box; the row visibility below is recomputed even
    /// when the box is empty, so clearing the code also updates the tax and address rows.
    /// </summary>
    protected void txtCountryCode_TextChanged(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(txtCountryCode.Text))
      {
        //Converter o código do país para maíusculas
        txtCountryCode.Text = txtCountryCode.Text.ToUpper();

        // Limpar os dados
        lblCountryDesignation.Text = "";
        // Reset before the lookup so an earlier invalid code does not stay flagged.
        cvCountryCode.IsValid = true;

        //Ir buscar o país
        Country bCountry = CompanyDatabase.Countries.SingleOrDefault(c => c.Code == txtCountryCode.Text);

        //Se a consulta devolveu um país está ok, caso contrario está invalido
        if (bCountry != null)
        {
          lblCountryDesignation.Text = bCountry.Designation;
        }
        else
        {
          cvCountryCode.IsValid = false;
        }
      }

      // Shown only for Cape Verde codes.
      TRCVAddressCode.Visible = (CertificationTools.GetCertificationCountry(txtCountryCode.Text) == CertificationTools.eCertificationCountry.CapeVerde);

      TRSAFTlocation.Visible = CertificationTools.HasSAFT(CertificationTools.GetCertificationCountry(txtCountryCode.Text));

      TRSAFTaxEntity.Visible = CertificationTools.HasSAFT(CertificationTools.GetCertificationCountry(txtCountryCode.Text));
    }
  }
}
