/*
 * Builds a deferred query of shipping types projected to the API model, narrowed by whichever
 * filter fields are set and passed through Apply; the caller enumerates it.
 */
using System.Linq;

namespace Web.API.Services.Files
{
    public class ShippingTypes
    {
        public static IQueryable<Model.Files.ShippingType> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.ShippingTypesFilter filter)
        {
            // A missing handling shipping value is reported as 0, so Value is never null.
            var query = CompanyDatabase.ShippingTypes.Select(st => new Model.Files.ShippingType
            {
                ID = st.ID,
                Code = st.ShippingTypeCode,
                Designation = st.Designation,
                IsActive = st.IsActive,
                Value = st.HandlingShippingValue ?? 0
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(c => c.ID == filter.ID);
                // Code is an exact match, while Designation below is a contains match.
                if (filter.Code.HasContent())
                    query = query.Where(c => c.Code == filter.Code);
                if (filter.Designation.HasContent())
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(c => c.IsActive == filter.IsActive);
            }
            else
            {
                // A default filter stands in for null so that Apply gets an object.
                filter = new Model.Files.ShippingTypesFilter();
            }

            query = query.Apply(filter);

            return query;
        }
    }
}
