using System.Linq;
using DorneTia;

namespace Web.API.Services.Files
{
    public partial class FireReasons
    {
        /// <summary>
        /// Keeps the fire reasons linked (through their preparation centers) to the service zone with the given code.
        /// </summary>
        private static IQueryable<Web.API.Model.Files.FireReason> FilterServiceZone(DorneTiaDataContext CompanyDatabase, IQueryable<Web.API.Model.Files.FireReason> query, int serviceZoneCode)
        {
            return query.Where(fr => (from frpc in CompanyDatabase.FireReasonPreparationCenters
                                      join sz in CompanyDatabase.ServiceZones on frpc.ServiceZoneID equals sz.ID
                                      where frpc.FireReasonID == fr.ID && sz.Code == serviceZoneCode
                                      select frpc.ID).Any());
        }
    }
}
