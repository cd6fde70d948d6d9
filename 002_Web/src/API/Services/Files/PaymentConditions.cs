/*
 * Builds a query of payment conditions, including discount percentage and credit days, narrowed by
 * the optional fields of a PaymentConditionsFilter and passed through Filter.Apply. The query is
 * returned unexecuted, so it runs only when the caller enumerates it, and the CompanyDatabase
 * context must still be usable at that point.
 */
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
    public class PaymentConditions
    {
        public static IQueryable<Web.API.Model.Files.PaymentCondition> Get(DorneTiaDataContext CompanyDatabase, PaymentConditionsFilter filter)
        {
            var query = from pc in CompanyDatabase.PaymentConditions
                        select new Web.API.Model.Files.PaymentCondition
                        {
                            ID = pc.ID,
                            Code = pc.PaymentConditionCode,
                            Designation = pc.Designation,
                            IsActive = pc.IsActive,
                            CommercialDiscountPercentage = pc.CommercialDiscountPercentage,
                            CreditDays = pc.CreditDays
                        };

            if (filter != null)
            {
                if (filter.ID.HasValue)
                {
                    query = query.Where(c => c.ID == filter.ID);
                }

                if (filter.Code.HasContent())
                {
                    // Code must match exactly, while Designation below keeps any designation that
                    // contains the filter text.
                    query = query.Where(c => c.Code == filter.Code);
                }

                if (filter.Designation.HasContent())
                {
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                }

                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => c.IsActive == filter.IsActive);
                }
            }
            else
            {
                // A default filter lets Filter.Apply run even when the caller passed null, and in
                // that case no field conditions are added.
                filter = new PaymentConditionsFilter();
            }

            query = Filter.Apply(query, filter);

            return query;
        }
    }
}
