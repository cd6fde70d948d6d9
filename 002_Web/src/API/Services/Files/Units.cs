/*
 * Builds a deferred query of units, exposing UnitCode as Code, and narrows it by the filter fields
 * that are set. It then passes the query through the shared Filter.Apply step.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.API.Services.Files
{
    public class Units
    {
        public static IQueryable<Model.Files.Unit> Get(DorneTiaDataContext CompanyDatabase, Model.Files.UnitsFilter filter)
        {
            IQueryable<Model.Files.Unit> query = CompanyDatabase.Units
                .Select(u => new Model.Files.Unit
                {
                    ID = u.ID,
                    Code = u.UnitCode,
                    Designation = u.Designation,
                    IsActive = u.IsActive
                });

            if (filter != null)
            {
                if (filter.ID.HasValue) { query = query.Where(u => u.ID == filter.ID); }
                if (filter.Code.HasContent()) { query = query.Where(u => u.Code == filter.Code); }
                // A designation filter keeps units whose name contains the given text anywhere.
                if (filter.Designation.HasContent()) { query = query.Where(u => u.Designation.IndexOf(filter.Designation) >= 0); }
                if (filter.IsActive.HasValue) { query = query.Where(u => u.IsActive == filter.IsActive); }
            }
            else
            {
                // With no filter given, every unit is kept here, and Filter.Apply still receives a
                // filter object.
                filter = new Model.Files.UnitsFilter();
            }

            query = Filter.Apply(query, filter);
            return query;
        }

    }
}
