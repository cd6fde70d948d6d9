/*
 * Builds a deferred query of tax exemption reasons with their SAFT code and extra information,
 * narrowed by whichever filter fields are set and passed through Apply.
 */
using System.Linq;

namespace Web.API.Services.Files
{
    public class TaxExemptionReasons
    {
        public static IQueryable<Model.Files.TaxExemptionReason> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.TaxExemptionReasonsFilter filter)
        {
            var query = CompanyDatabase.TaxExemptionReasons.Select(ter => new Model.Files.TaxExemptionReason
            {
                ID = ter.ID,
                Designation = ter.Designation,
                IsActive = ter.IsActive,
                SAFTCode = ter.SAFTCode,
                ExtraInformation = ter.ExtraInformation
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(c => c.ID == filter.ID);
                // Designation matches by containment, while SAFTCode below must equal the filter
                // value exactly.
                if (filter.Designation.HasContent())
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(c => c.IsActive == filter.IsActive);
                if (filter.SAFTCode.HasContent())
                    query = query.Where(c => c.SAFTCode == filter.SAFTCode);
            }
            else
            {
                // A null filter is swapped for a default one so that Apply always receives an
                // object; with no filter, no Where clause is added.
                filter = new Model.Files.TaxExemptionReasonsFilter();
            }

            query = query.Apply(filter);

            return query;
        }
    }
}
