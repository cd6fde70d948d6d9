/*
 * Maps a terminal code to its ID, or builds a deferred query of terminals joined to their service
 * zone. That query is narrowed by the filter fields that are set and passed through the shared
 * Filter.Apply step.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.API.Services.Files
{
    public class Terminals
    {
        public static int? GetTerminalIDFromCode(DorneTiaDataContext CompanyDatabase, int code)
        {
            // SingleOrDefault yields 0 when no terminal has this code and throws if more than one
            // does; the check below turns 0 or any negative ID into null.
            var TerminalID = CompanyDatabase.TerminalConfigurations
                .Where(tc => tc.Code == code)
                .Select(tc => tc.ID)
                .SingleOrDefault();

            if (TerminalID <= 0) { return null; }

            return TerminalID;
        }

        public static IQueryable<Model.Files.Terminal> Get(DorneTiaDataContext CompanyDatabase, Model.Files.TerminalsFilter filter)
        {

            
            // This is an inner join, so a terminal whose ServiceZoneID matches no service zone is
            // left out of the results.
            IQueryable<Model.Files.Terminal> query = (from z in CompanyDatabase.TerminalConfigurations
                    join szz in CompanyDatabase.ServiceZones on z.ServiceZoneID equals szz.ID
                    select new Model.Files.Terminal
                    {
                        ID = z.ID,
                        Code = z.Code,
                        Designation = z.Designation,
                        IsActive = z.IsActive,
                        ServiceZoneCode = szz.Code
                    });

             
            if (filter != null)
            {
                if (filter.ID.HasValue) { query = query.Where(c => c.ID == filter.ID); }
                // Unlike the other lookups, Code here is a nullable number, compared exactly.
                if (filter.Code.HasValue) { query = query.Where(c => c.Code == filter.Code); }
                if (filter.Designation.HasContent()) { query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0); }
                if (filter.IsActive.HasValue) { query = query.Where(c => c.IsActive == filter.IsActive); }
            }
            else
            {
                filter = new Model.Files.TerminalsFilter();
            }
            query = Filter.Apply(query, filter);

            return query;
        }

    }
}
