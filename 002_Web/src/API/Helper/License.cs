/*
 * Decides licence coverage by mapping API licence values to registration licence options through
 * APISession.GetLicenseType and asking the registration whether that option is available; a
 * licence with no mapped option counts as unavailable.
 */
using System;
using System.Linq;

namespace Web.API.Helper
{
    /// <summary>
    /// Whether the API (or one controller of it) is covered by the company's licence.
    /// </summary>
    public static class License
    {
        public static bool IsAvailable(cApplicationInfo.cRegistration registration)
        {
            // True when any value of eAPILicense is available.
            return Enum.GetValues(typeof(APISession.eAPILicense)).Cast<APISession.eAPILicense>().Any(license => IsAvailable(registration, license));
        }

        public static bool IsAvailable(cApplicationInfo.cRegistration registration, Type controllerType)
        {
            // Only an attribute declared on the controller class itself is read (inherit false); a
            // controller without one is checked as NotDefined.
            var licenseAttribute = controllerType.GetCustomAttributes(typeof(LicenseAttr), false).FirstOrDefault() as LicenseAttr;
            return IsAvailable(registration, licenseAttribute?.License ?? APISession.eAPILicense.NotDefined);
        }

        private static bool IsAvailable(cApplicationInfo.cRegistration registration, APISession.eAPILicense license)
        {
            cApplicationInfo.eLicenseOptionType? licenseOptionType = APISession.GetLicenseType(license);
            return licenseOptionType.HasValue && registration.IsLicenseOptionAvailable(licenseOptionType.Value);
        }
    }
}
