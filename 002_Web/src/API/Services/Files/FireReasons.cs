/*
 * Reads fire reasons into API models and narrows them by the optional fields of a
 * FireReasonsFilter, including a service zone code. The query then goes through Filter.Apply and
 * is materialised. When IncludePreparationCenters is true, AddPreparationCenters attaches to each
 * fire reason the active service zones it is linked to. Under each zone it lists the IDs of the
 * linked preparation centers, all taken from the FireReasonPreparationCenters link table. Empty
 * lists at either level are replaced by null.
 */
using System.Collections.Generic;
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
    public partial class FireReasons
    {
        public static List<Web.API.Model.Files.FireReason> Get(DorneTiaDataContext CompanyDatabase, FireReasonsFilter filter)
        {
            var query = from ter in CompanyDatabase.FireReasons
                        select new Web.API.Model.Files.FireReason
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
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                }

                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => c.IsActive == filter.IsActive);
                }

                if (filter.ServiceZoneCode.HasValue)
                {
                    // Narrowing by service zone code is handed to FilterServiceZone, which takes
                    // the current query and returns the one that later steps keep composing on; it
                    // runs only when ServiceZoneCode has a value.
                    query = FilterServiceZone(CompanyDatabase, query, filter.ServiceZoneCode.Value);
                }
            }
            else
            {
                // A default filter keeps both Filter.Apply and the IncludePreparationCenters check
                // below from receiving null.
                filter = new FireReasonsFilter();
            }

            var result = Filter.Apply(query, filter).ToList();

            if (filter.IncludePreparationCenters.HasValue)
            {
                if (filter.IncludePreparationCenters.Value)
                {
                    AddPreparationCenters(CompanyDatabase, ref result);
                }
            }

            return result;
        }

        private static void AddPreparationCenters(DorneTiaDataContext CompanyDatabase, ref List<Web.API.Model.Files.FireReason> fireReasonsList)
        {
            foreach (var fireReason in fireReasonsList)
            {
                // Link rows are joined to ServiceZones so only active zones appear. Distinct runs
                // inside the query, so if fire reason 5 reaches zone 2 through preparation centers
                // 7 and 9, zone 2 is listed once.
                var serviceZones = (from frpc in CompanyDatabase.FireReasonPreparationCenters
                                    join sz in CompanyDatabase.ServiceZones on frpc.ServiceZoneID equals sz.ID
                                    where frpc.FireReasonID == fireReason.ID && sz.IsActive == true
                                    select new FireReasonServiceZone
                                    {
                                        FireReasonID = frpc.FireReasonID,
                                        ServiceZoneID = sz.ID,
                                        Code = sz.Code
                                    })
                                   .Distinct();

                fireReason.ServiceZones = serviceZones.ToList();

                if (fireReason.ServiceZones.Any())
                {
                    foreach (var serviceZone in fireReason.ServiceZones)
                    {
                        // This query does not recheck zone activity; it runs only for the zones
                        // kept above. In the example it yields centers 7 and 9, each carrying only
                        // its ID.
                        var preparationCenters = from frpc in CompanyDatabase.FireReasonPreparationCenters
                                                 where frpc.FireReasonID == serviceZone.FireReasonID && frpc.ServiceZoneID == serviceZone.ServiceZoneID
                                                 select new Web.API.Model.Files.FireReasonPreparationCenter
                                                 {
                                                     ID = frpc.PreparationCenterID
                                                 };

                        serviceZone.PreparationCenters = preparationCenters.ToList();

                        if (!serviceZone.PreparationCenters.Any())
                        {
                            serviceZone.PreparationCenters = null;
                        }
                    }
                }
                else
                {
                    // A fire reason with no active linked zone ends with ServiceZones set to null,
                    // not an empty list.
                    fireReason.ServiceZones = null;
                }
            }
        }
    }
}
