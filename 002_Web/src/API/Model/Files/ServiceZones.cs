/*
 * Data shapes for service zones. A list response pairs the zones with the filter it was built
 * from, and a single response wraps one zone. Each zone carries its table ranges and its meal
 * schedules.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Files
{
    public class ServiceZonesRS
    {
        public List<ServiceZone> ServiceZones;

        public ServiceZonesFilter Filter;
    }

    public class ServiceZoneRS
    {
        public ServiceZone ServiceZone;
    }

    public class ServiceZoneTable
    {
        public int LowerBound;

        public int UpperBound;

        public eTablePriceType PriceType;

        public eTableType Type;
    }

    public class ServiceZoneMealSchedule
    {
        public string Designation;

        public string From;

        public string To;
    }

    /// <summary>
    /// Null members, such as an unset Tables or MealSchedules list, are left out of the JSON
    /// instead of being written as null.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ServiceZone
    {
        /// <summary>
        /// Newtonsoft.Json neither reads nor writes this field, so only Code identifies a zone in
        /// the JSON.
        /// </summary>
        [JsonIgnore]
        public int ID;

        public int Code;

        public string Designation;

        public bool IsActive;

        public int WarehouseCode;

        public bool AllowArticlesWithoutCategory;

        public bool UseSubFamiliesOrSubCategories;

        public bool WorkWithTables;

        public bool CanUseTableSplits;

        public List<ServiceZoneTable> Tables;

        public List<ServiceZoneMealSchedule> MealSchedules;
    }
}
