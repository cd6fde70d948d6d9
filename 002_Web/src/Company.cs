using System.Web;
using System.Web.UI;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using System.Web.Services;
using Web.WebUserControls;

using DorneTia;

namespace Web
{
    /// <summary>
    /// Contact details of the software vendor or partner. Every field defaults to an empty string
    /// rather than null, so fields a subclass leaves unset, such as ZipCode and Fax in ZaltaRio,
    /// read as empty.
    /// </summary>
    public class SoftwareCompany
    {
        public string EmailAddressTo = "";
        public string SimpleDesignation = "";
        public string ComercialDesignation = "";
        public string RegisterDesignation = "";  //Matricula
        public string ComercialRegistration = "";  //Matricula
        public string TaxPayerID = "";
        public string Address = "";
        public string Location = "";
        public string ZipCode = "";
        public string CountryCode = "";
        public string Phone = "";
        public string Fax = "";
        public string Email = "";
        public string Website = "";
    }

    public class belriTo : SoftwareCompany
    {
        public belriTo()
        {
            EmailAddressTo = "product.report@softwarevendor.example";
            SimpleDesignation = "SOFTWARE VENDOR S.A.";
            ComercialDesignation = "SOFTWARE VENDOR\u00A0- Soluções Informáticas, SA";
            RegisterDesignation = "SOFTWARE VENDOR\u00A0- Soluções Informáticas, SA";
            ComercialRegistration = "500000000";
            TaxPayerID = "500000000";
            Address = "Rua Exemplo, 1";
            // Location keeps its trailing space, and the phone in ZaltaRio has spaces on both
            // ends, so callers printing these values see that spacing unless they trim it.
            Location = "Sampletown ";
            ZipCode = "1000-000";
            CountryCode = "Portugal";
            Phone = "+351 200 000 000";
            Fax = "+351 200 000 001";
            Email = "info@softwarevendor.example";
            Website = "http://www.softwarevendor.example";
        }
    }

    public class ZaltaRio : SoftwareCompany
    {
        public ZaltaRio()
        {
            EmailAddressTo = "product.report@softwarevendor.example";
            SimpleDesignation = "SAMPLE PARTNER LDA";
            ComercialDesignation = "SAMPLE PARTNER-Sample Solutions,LDA";
            RegisterDesignation = "SAMPLE PARTNER-Sample Solutions,LDA";
            ComercialRegistration = "0.000-00/000000";
            TaxPayerID = "5000000000";
            Address = "Rua Exemplo, n.º 2";
            Location = "Luanda";
            // CountryCode holds a country name here, not a code.
            CountryCode = "Angola";
            Phone = " +244 900 000 000 ";
            Email = "info@samplepartner.example";
            Website = "http://www.softwarevendor.example";
        }
    }
}
