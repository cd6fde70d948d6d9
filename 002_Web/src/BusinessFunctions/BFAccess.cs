/*
 * Decides whether a caller's IPv4 address may proceed by walking the active IP filters from the
 * company database in SortOrder and letting the first matching filter decide. Each stored filter
 * address is decrypted and then compared octet by octet with the caller's address. An octet
 * pattern may be a number, an inclusive range such as 10-20, or *.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.BusinessFunctions
{
    public class BFAccess
    {
        /// <summary>
        /// Data context supplied by the constructor; the filter query in ValidateIPAccess runs
        /// against it.
        /// </summary>
        DorneTiaDataContext CompanyDatabase = null;

        public BFAccess(DorneTiaDataContext Database)
        {
            this.CompanyDatabase = Database;
        }

        public bool ValidateIPAccess(string IP)
        {
            // Access is allowed when no filter matches.
            var IPAccessAllowed = true;
            var CompanyIPFilters = CompanyDatabase.IPFilters.Where(ipf => ipf.IsActive).OrderBy(ipf => ipf.SortOrder);
            string ip = IP;
            ip = ip.Replace(" ", "");
            // An empty address becomes four empty octets, which never parse as numbers, so it can
            // only match a filter whose decrypted address is empty.
            if (string.IsNullOrEmpty(ip))
                ip = "...";            
            foreach (var ipfilter in CompanyIPFilters)
            {
                var matches = Matches(ip, Encryption.GenericDecryptWithKey(ipfilter.IPAddress).Trim());
                if (matches == true)
                {
                    // FilterType 0 allows and any other value denies; because the loop stops at
                    // the first match, SortOrder sets precedence.
                    IPAccessAllowed = ipfilter.FilterType == 0 ? true : false;
                    break;
                }
            }
            return IPAccessAllowed;
        }

        private bool Matches(string IP, string IPFilter)
        {
            var match = false;
            // An empty filter matches every address, even a malformed one.
            if (string.IsNullOrEmpty(IPFilter))
                return true;
            var ipvals = IP.Split('.');
            var filterVals = IPFilter.Split('.');
            // Both sides need exactly four dot-separated parts; anything else never matches a
            // non-empty filter.
            if (ipvals.Length == 4 && filterVals.Length == 4)
            {
                match = true;
                for (byte i = 0; i < 4; i++)
                {
                    if (!MatchesValue(ipvals[i], filterVals[i]))
                    {
                        match = false;
                        break;
                    }
                }
            }
            return match;
        }

        private bool MatchesValue(string IPValue, string IPFilterValue)
        {
            int low = 0;
            int high = 255;
            int value;
            // A non-numeric octet never matches, not even *.
            if (int.TryParse(IPValue, out value))
            {
                if (IPFilterValue == "*")
                    return true;
                var range = IPFilterValue.Split('-');
                if (range.Length == 2)
                {
                    // A failed parse leaves the bound at 0, so 'x-20' behaves as 0-20.
                    int.TryParse(range[0], out low);
                    int.TryParse(range[1], out high);
                }
                else
                {
                    // A single value sets both bounds: octet 15 matches only 15, while against
                    // 10-20 it passes 15 >= 10 and 15 <= 20.
                    int.TryParse(IPFilterValue, out low);
                    int.TryParse(IPFilterValue, out high);
                }
                return value >= low && value <= high;
            }
            return false;
        }
    }
}
