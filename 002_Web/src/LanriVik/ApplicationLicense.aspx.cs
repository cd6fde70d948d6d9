/*
 * Fills the licence window's label pairs from the current session's registration on every load,
 * postbacks included. ShowRegistration gives each pair a caption from the tooltip resources and an
 * HTML-encoded value. The expiration date is read from the software key. The pack list is built
 * from two sources: the packs of the certification country whose options are all active, and then
 * each active option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace Web.LanriVik
{
    /// <summary>
    /// The application licence window: the current company's registration as the licence check
    /// leaves it, read-only. It is opened from the menu and by OpenLicenseWindow (the company
    /// selection); no key is entered here.
    /// </summary>
    public partial class ApplicationLicense : WebUIBasePage
    {
        #region Public Attributes

        public override string PageOptionID => "utilsApplicationLicense";

        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // The Ok button's close script and focus are set only on the first request.
            if (!IsPostBack)
            {
                wucButtonOk.OnClick = Window.GetCloseScript();
                wucButtonOk.Linkbutton.Focus();
            }

            cApplicationInfo.cRegistration registration = CurrentSession.ApplicationInfo.Registration;
            DateTime? expirationDate = Encryption.ExtractDateInKey(registration.SoftKey);

            // The labels' texts are the registration's tooltip resources; the values are encoded
            // because the labels render their text as it is.
            ShowRegistration(lblApplicationVersion, lblApplicationVersionInfo, "RegistrationApplicationVersion", CurrentSession.ApplicationInfo.FormattedVersion);
            ShowRegistration(lblCompanyNumber, lblCompanyNumberInfo, "RegistrationCompanyNumber", registration.CompanyNumber.ToString());
            ShowRegistration(lblComercialDesignation, lblComercialDesignationInfo, "RegistrationComercialDesignation", registration.ComercialDesignation);
            ShowRegistration(lblTaxPayerID, lblTaxPayerIDInfo, "RegistrationTaxPayerID", registration.TaxPayerID);
            ShowRegistration(lblSerialNumber, lblSerialNumberInfo, "RegistrationSerialNumber", registration.SerialNumber);
            ShowRegistration(lblTerminalCount, lblTerminalCountInfo, "RegistrationTerminalCount", registration.TerminalCount.ToString());
            ShowRegistration(lblPMSInterfaceCount, lblPMSInterfaceCountInfo, "RegistrationPMSInterfaceCount", registration.PMSInterfaceCount.ToString());
            // An empty value is shown when the key holds no date; otherwise the date uses the
            // current culture's short pattern.
            ShowRegistration(lblLicenseExpirationDate, lblLicenseExpirationDateInfo, "RegistrationLicenseExpirationDate", expirationDate == null ? "" : expirationDate.Value.ToShortDateString());
            ShowRegistration(lblHardwareKey, lblHardwareKeyInfo, "RegistrationHardwareKey", registration.HardKey);
            ShowRegistration(lblSoftwareKey, lblSoftwareKeyInfo, "RegistrationSoftwareKey", registration.SoftKey);

            // The packs of the company's certification country that the active options fill, then
            // each active option, with its quantity where it has one.
            List<cApplicationInfo.cLicenseOption> activeOptions = registration.RegisteredLicenseOptions.Where(o => o.IsActive).ToList();
            List<string> licensePacks = new List<string>();
            foreach (cApplicationInfo.eLicensePack pack in CertificationTools.GetAvailableLicencePacks(CurrentSession.CompanyCertificationCountry))
            {
                List<cApplicationInfo.cLicenseOption> packOptions = cApplicationInfo.GetAvailableLicenseOptions().Where(o => o.IsInPack(pack)).ToList();
                // A pack is listed only when it has options and every one of them matches an
                // active option by type. For example, a pack of options A and B with only A active
                // is left out. A pack with no options is never listed.
                if (packOptions.Count > 0 && packOptions.All(po => activeOptions.Any(o => o.Type == po.Type)))
                {
                    licensePacks.Add(HttpUtility.HtmlEncode(Resource.GetString("LicensePack" + pack)));
                }
            }
            foreach (cApplicationInfo.cLicenseOption option in activeOptions)
            {
                // An option that allows quantities shows its count, as in "Name (5)". Its name
                // also appears here when a listed pack already covers it.
                licensePacks.Add(HttpUtility.HtmlEncode(Resource.GetString(option.GetResourceID()) + (option.AllowsQuantities ? " (" + option.Quantity + ")" : "")));
            }
            lblLicensePacks.Text = Resource.Tooltip.GetString("RegistrationLicensePacks");
            // Each entry was encoded above, so the only markup in this label is the line breaks
            // joining the entries.
            lblLicensePacksInfo.Text = string.Join("<br />", licensePacks);

            OverrideFormKeyEscape(wucButtonOk);
        }

        #endregion

        #region Page Controls Methods

        /// <summary>
        /// Sets a caption label and its value label; the caption is taken from the resource
        /// unchanged.
        /// </summary>
        void ShowRegistration(Label label, Label info, string resourceID, string value)
        {
            label.Text = Resource.Tooltip.GetString(resourceID);
            info.Text = HttpUtility.HtmlEncode(value);
        }

        #endregion
    }
}
