/*
 * Looks up a company by country code and tax payer ID, both taken from the query string, and fills
 * read-out fields with the result. The lookup goes to ETPH first. If that returns nothing, the
 * company is certified for Cape Verde, the looked-up country is Cape Verde and CV.Communication is
 * available, it falls back to that service, which supplies only the name. When nothing is found,
 * Import is hidden and a warning shows whether the servers could not be reached or the tax payer
 * was not found. Import trims the fields to fixed lengths and calls ImportEntityInformation in the
 * parent window with JavaScript-encoded values.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static Web.WebUIBaseDefinitions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityCheckTaxPayerID : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // Only Import is routed to server code; Cancel closes the window on the client.
            wucButtonImport.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonImport.InitButton("Import", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Both parameters are required, or the window closes. The lookup runs only on the
                // first request; on postback the text boxes keep the values that Import reads.
                if (Request.QueryString["CountryCode"] != null && Request.QueryString["TaxPayerID"] != null)
                {
                    GetTaxPayerIDInformation(Server.UrlDecode(Request.QueryString["CountryCode"]), Server.UrlDecode(Request.QueryString["TaxPayerID"]));
                }
                else { Window.Close(); }    
 
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void GetTaxPayerIDInformation(string CountryCode, string TaxPayerID)
        {
            ETPH.cCompanyInformation cInfo;
            // Kept in a local variable so that LastException can be checked after the lookup.
            var ETPH = new ETPH(null);
            // cInfo stays null both when the company is not found and when the call fails;
            // LastException tells the two cases apart later.
            ETPH.GetCompanyInformation(CurrentSession.ApplicationInfo.Registration.SerialNumber, CountryCode, TaxPayerID, out cInfo);

            // The fallback applies only when ETPH found nothing, the company and the looked-up
            // country are both Cape Verde, and the service reports it is available.
            if (cInfo == null && CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde
                && CertificationTools.GetCertificationCountry(CountryCode) == CertificationTools.eCertificationCountry.CapeVerde 
                && CV.Communication.IsAvailable(CompanyDatabase))
            {
                var communication = new CV.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.Company, null, null, true, false);
                var taxPayers = communication.GetTaxPayerInfo(TaxPayerID);
                // Null when the service returns null or an empty list; SingleOrDefault throws if
                // more than one tax payer comes back.
                var taxPayer = taxPayers?.SingleOrDefault();

                if (taxPayer != null)
                {
                    // Only Name and CountryCode are set, so address, ZIP code and location stay
                    // blank.
                    cInfo = new ETPH.cCompanyInformation() { Name = taxPayer.Name, CountryCode = CountryCode };
                }
            }
            
            if (cInfo != null)
            {
                txtName.Text = cInfo.Name;
                txtAddress.Text = cInfo.Address;
                txtZipCode.Text = cInfo.ZIPCode;
                txtLocation.Text = cInfo.Location;
                txtCountryCode.Text = cInfo.CountryCode;

                // The country name label is filled only when the code exists in the database;
                // SingleOrDefault throws if two countries share the code.
                DorneTia.Country country = CompanyDatabase.Countries.SingleOrDefault(c => c.Code == cInfo.CountryCode);
                if (country != null)
                {
                    lblCountryDesignation.Text = country.Designation;
                }
            }
            else
            {
                // With no result, nothing can be imported, so Import is hidden and Cancel becomes
                // Close.
                wucButtonImport.Visible = false;
                wucButtonCancel.Text = Resource.GetString("ButtonClose");
                // LastException comes from the ETPH call, even when the Cape Verde fallback also
                // ran and found nothing.
                if (ETPH.LastException != null)
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityCheckTaxPayerIDErrorAccessingServers"), false);
                else
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityCheckTaxPayerIDNotFound"), false);
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case ("Import"):
                    ImportEntityInformation();
                    break;
            }
        }

        private void ImportEntityInformation()
        {
            // Fit text length to field maximum length
            if (txtName.Text.Length > 150) { txtName.Text = txtName.Text.Substring(0, 150); }
            // Each field is cut to a fixed maximum length: for example, a 180-character name keeps
            // only its first 150 characters, and the country code keeps 2.
            if (txtAddress.Text.Length > 100) { txtAddress.Text = txtAddress.Text.Substring(0, 100); }
            if (txtZipCode.Text.Length > 40) { txtZipCode.Text = txtZipCode.Text.Substring(0, 40); }
            if (txtLocation.Text.Length > 60) { txtLocation.Text = txtLocation.Text.Substring(0, 60); }
            if (txtCountryCode.Text.Length > 2) { txtCountryCode.Text = txtCountryCode.Text.Substring(0, 2); }

            // JavaScriptStringEncode escapes quotes and backslashes so each value stays inside its
            // single-quoted literal. The call runs in the parent window, with this window's ID as
            // the last argument.
            Window.ExecuteJavascript(Window.ParentID,
                string.Format("ImportEntityInformation('{0}','{1}','{2}','{3}','{4}')",
                    HttpUtility.JavaScriptStringEncode(txtName.Text),
                    HttpUtility.JavaScriptStringEncode(txtAddress.Text),
                    HttpUtility.JavaScriptStringEncode(txtZipCode.Text),
                    HttpUtility.JavaScriptStringEncode(txtLocation.Text),
                    HttpUtility.JavaScriptStringEncode(txtCountryCode.Text)
                ),
                Window.ID
            );
        }
    }
}
