/*
 * Builds a deferred query of tax records, each carrying its own rate rows, and narrows it by
 * whichever filter fields are set. It then passes the query through the shared Filter.Apply step.
 * Nothing runs against the database until the caller enumerates the result.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.API.Services.Files
{
    public class Taxes
    {
        public static IQueryable<Model.Files.Tax> Get(DorneTiaDataContext CompanyDatabase, Model.Files.TaxesFilter filter)
        {
            IQueryable<Model.Files.Tax> query = CompanyDatabase.TaxFees
                .Select(tf => new Model.Files.Tax
                {
                    ID = tf.ID,
                    Code = tf.Code,
                    Designation = tf.Designation,
                    IsActive = tf.IsActive,
                    Type = (eTaxFeeType)tf.Type,
                    Rates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == tf.ID)
                                .Select(tfr => new Model.Files.Rate
                                {
                                    Percentage = tfr.Percentage,
                                    FixedAmount = tfr.FixedAmount
                                })
                });

            if (filter != null)
            {
                if (filter.ID.HasValue) { query = query.Where(c => c.ID == filter.ID); }
                if (filter.Code.HasContent()) { query = query.Where(c => c.Code == filter.Code); }
                // Designation matches as a substring, so "VAT" keeps a tax named "Reduced VAT".
                if (filter.Designation.HasContent()) { query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0); }
                if (filter.IsActive.HasValue) { query = query.Where(c => c.IsActive == filter.IsActive); }
            }
            else
            {
                // With no filter given, every tax is kept here, and Filter.Apply still receives a
                // filter object rather than null.
                filter = new Model.Files.TaxesFilter();
            }


            query = Filter.Apply(query, filter);
            return query;
        }

    }
}
