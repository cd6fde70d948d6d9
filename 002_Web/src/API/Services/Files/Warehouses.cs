/*
 * Builds a deferred query of warehouse projections, narrowed by whichever filter fields are set.
 * The query is then passed through Filter.Apply and returned unexecuted, so the caller's
 * enumeration runs the SQL.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using DorneTia;
using Web.API.Model;
using Web.API.Model.Files;

namespace Web.API.Services.Files
{
    public class Warehouses
    {
        public static IQueryable<Model.Files.Warehouse> Get(DorneTiaDataContext CompanyDatabase, WarehousesFilter filter)
        {
            var _result = from w in CompanyDatabase.Warehouses
                          select new Model.Files.Warehouse
                          {
                              ID = w.ID,
                              Code = w.WarehouseCode,
                              Designation = w.Designation,
                              IsActive = w.IsActive,
                              Suffix = w.Suffix
                          };

            if (filter != null)
            {
                if (filter.ID.HasValue) _result = _result.Where(w => w.ID == filter.ID);
                if (filter.Code.HasValue) _result = _result.Where(w => w.Code == filter.Code);
                // Designation is a substring match through IndexOf, while Code and Suffix need
                // exact equality.
                if (filter.Designation.HasContent()) _result = _result.Where(w => w.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.Suffix.HasContent()) _result = _result.Where(w => w.Suffix == filter.Suffix);
                if (filter.IsActive != null) _result = _result.Where(w => w.IsActive == filter.IsActive);
            }
            else
            {
                // A null filter becomes a default one, so Filter.Apply always receives an object.
                filter = new WarehousesFilter();
            }

            // The result is still an IQueryable, so the caller can compose further operators
            // before execution.
            _result = Filter.Apply(_result, filter);
            return _result;
        }
    }
}
