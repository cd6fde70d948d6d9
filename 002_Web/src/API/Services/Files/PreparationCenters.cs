/*
 * Builds an unexecuted query of preparation centers with their ID, designation and active flag. It
 * is narrowed by whichever of ID, Designation and IsActive the PreparationCentersFilter sets, then
 * passed through Filter.Apply, and the caller runs it by enumerating.
 */
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
    public class PreparationCenters
    {
        public static IQueryable<Web.API.Model.Files.PreparationCenter> Get(DorneTiaDataContext CompanyDatabase, PreparationCentersFilter filter)
        {
            var query = from ter in CompanyDatabase.PreparationCenters
                        select new Web.API.Model.Files.PreparationCenter
                        {
                            ID = ter.ID,
                            Designation = ter.Designation,
                            IsActive = ter.IsActive
                        };

            if (filter != null)
            {
                if (filter.ID.HasValue)
                {
                    query = query.Where(c => c.ID == filter.ID);
                }

                if (filter.Designation.HasContent())
                {
                    // Containment match: a filter of "Kit" keeps a center designated "Main
                    // Kitchen".
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                }

                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => c.IsActive == filter.IsActive);
                }
            }
            else
            {
                // A null filter is swapped for a default one, so Filter.Apply always receives an
                // object and no field conditions are added.
                filter = new PreparationCentersFilter();
            }

            query = Filter.Apply(query, filter);

            return query;
        }
    }
}
