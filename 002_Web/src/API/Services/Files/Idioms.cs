/*
 * Builds a deferred query of idioms projected to the API model, narrowed by whichever filter
 * fields are set, then passed through Apply with the filter.
 */
using System.Linq;

namespace Web.API.Services.Files
{
    public class Idioms
    {
        public static IQueryable<Model.Files.Idiom> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.IdiomsFilter filter)
        {
            var query = CompanyDatabase.Idioms.Select(i => new Model.Files.Idiom
            {
                ID = i.ID,
                Designation = i.Designation,
                IsActive = i.IsActive
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(c => c.ID == filter.ID);
                // Designation is a substring match, so any row whose designation contains the
                // filter text at any position is kept.
                if (filter.Designation.HasContent())
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(c => c.IsActive == filter.IsActive);
            }
            else
            {
                // A default filter replaces null so that Apply always receives an object.
                filter = new Model.Files.IdiomsFilter();
            }

            query = query.Apply(filter);

            return query;
        }
    }
}
