/*
 * Looks up countries in a company database by code or ID, and resolves the default country code.
 * That code comes from the DefaultCountry app setting, with Portugal's certification code as the
 * fallback. Lookups return null for a blank code, a null ID or no match. GetCountryCodeFromID
 * turns that null into the caller's default code, and UsesCertification turns it into false.
 */
namespace Web.BusinessFunctions
{
    using System.Linq;
    using static Web.CertificationTools;
    using DorneTia;
    using System.Data.Linq;

    public class BFCountry
    {
        private DorneTiaDataContext CompanyDatabase;

        public BFCountry(DorneTiaDataContext Database)
        {
            this.CompanyDatabase = Database;
        }

        public DorneTia.Country GetCountryFromCode(string countryCode)
        {
            if (!string.IsNullOrWhiteSpace(countryCode))
            {
                return CompanyDatabase.Countries.Where(c => c.Code == countryCode).FirstOrDefault();
            }
            return null;
        }
        public DorneTia.Country GetCountryFromID(int? CountryID)
        {
            if (CountryID != null)
            {
                return CompanyDatabase.Countries.Where(c => c.ID == CountryID).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// This is static, so it needs no database; CreateCompany calls it before any company
        /// database exists. A blank or whitespace setting falls back to Portugal.
        /// </summary>
        public static string GetDefaultCountryCode()
        {
            string countryCode = Global.GetConfigAppSettings("DefaultCountry");
            if (string.IsNullOrWhiteSpace(countryCode))
            {
                countryCode = CertificationTools.GetCountryCode(CertificationTools.eCertificationCountry.Portugal);
            }
            return countryCode;
        }

        /// <summary>
        /// Returns null when the default code has no row in this company's Countries table.
        /// </summary>
        public DorneTia.Country GetDefaultCountry()
        {
            return GetCountryFromCode(GetDefaultCountryCode());
        }

        /// <summary>
        /// For example, a null ID, or an ID with no row, returns the DefaultCountryCode argument,
        /// which is an empty string unless given.
        /// </summary>
        public string GetCountryCodeFromID(int? CountryID, string DefaultCountryCode = "")
        {
            if (CountryID != null)
            {
                DorneTia.Country country = GetCountryFromID(CountryID);
                if (country != null)
                {
                    return country.Code;
                }
            }
            return DefaultCountryCode;
        }

        /// <summary>
        /// A country ID with no row gives false, as does a country whose code CertificationTools
        /// reports as not certified.
        /// </summary>
        public bool UsesCertification(int countryID)
        {
            DorneTia.Country country = GetCountryFromID(countryID);
            return (country != null && CertificationTools.CountryUsesCertification(country.Code));
        }
    }
}
