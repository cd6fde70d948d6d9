/*
 * Looks up a single area record by its code, querying through a data context that the caller
 * supplies and that is shared by every lookup.
 */
using System;
using System.Linq;
using System.Web;

namespace Web.BusinessFunctions
{
    public class BFArea
    {
        DorneTia.DorneTiaDataContext CompanyDatabase;

        public BFArea(DorneTia.DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        public DorneTia.Area GetAreaFromCode(String AreaCode)
        {
            var Result = CompanyDatabase.Areas.Where(a => a.AreaCode == AreaCode);
            // Any and First each evaluate the deferred query; if several areas share the code,
            // only one of them is returned, and null is returned when none match.
            if (Result.Any())
            {
                return Result.First();
            }

            return null;
        }
    }
}
