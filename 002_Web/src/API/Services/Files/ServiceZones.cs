/*
 * Lists service zones joined to their warehouse, filtered by the set filter fields, run through
 * Apply and materialized. When the filter asks for food and beverage content, each zone that works
 * with tables is then enriched in memory with its table ranges and meal schedules. That step needs
 * the single general configuration row and runs one schedule query per zone.
 */
using System.Linq;

namespace Web.API.Services.Files
{
    public class ServiceZones
    {
        public static System.Collections.Generic.List<Model.Files.ServiceZone> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.ServiceZonesFilter filter)
        {
            // The inner join drops any zone whose WarehouseID has no warehouse row; WarehouseCode
            // comes from the joined warehouse, not the zone.
            var query = CompanyDatabase.ServiceZones.Join(CompanyDatabase.Warehouses, sz => sz.WarehouseID, w => w.ID, (sz, w) => new Model.Files.ServiceZone
            {
                ID = sz.ID,
                Code = sz.Code,
                Designation = sz.Designation,
                IsActive = sz.IsActive,
                WarehouseCode = w.WarehouseCode,
                AllowArticlesWithoutCategory = sz.POSAllowArticlesWithoutCategory,
                UseSubFamiliesOrSubCategories = sz.POSUseSubFamiliesOrSubCategories,
                WorkWithTables = sz.WorkWithTables,
                CanUseTableSplits = sz.CanUseTableSplits
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(sz => sz.ID == filter.ID);
                // Code and WarehouseCode are nullable values tested with HasValue and compared
                // exactly, while Designation is a contains match.
                if (filter.Code.HasValue)
                    query = query.Where(sz => sz.Code == filter.Code);
                if (filter.Designation.HasContent())
                    query = query.Where(sz => sz.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(sz => sz.IsActive == filter.IsActive);
                if (filter.WarehouseCode.HasValue)
                    query = query.Where(sz => sz.WarehouseCode == filter.WarehouseCode);
            }
            else
            {
                // Replacing a null filter keeps both Apply and the IncludeFoodAndBeverage check
                // below from seeing null.
                filter = new Model.Files.ServiceZonesFilter();
            }

            var list = query.Apply(filter).ToList();
            // The extra content is added only when the flag is explicitly true; null or false
            // return the plain list.
            if (filter.IncludeFoodAndBeverage.HasValue && filter.IncludeFoodAndBeverage.Value == true)
                GetFBContent(CompanyDatabase, ref list);
            return list;
        }

        private static void GetFBContent(DorneTia.DorneTiaDataContext CompanyDatabase, ref System.Collections.Generic.List<Model.Files.ServiceZone> serviceZonesList)
        {
            // Single throws when the table has no row or more than one, so the food and beverage
            // request fails unless exactly one configuration exists.
            var generalConfigurations = CompanyDatabase.GeneralConfigurations.Single();
            foreach (var serviceZone in serviceZonesList)
            {
                // Zones that do not work with tables get no tables or meal schedules set here.
                if (serviceZone.WorkWithTables)
                {
                    serviceZone.Tables = new System.Collections.Generic.List<Model.Files.ServiceZoneTable>();
                    // A new BFDocument is built for each zone from the same database and
                    // configuration.
                    foreach (var table in new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfigurations).GetTablesConfiguration(serviceZone.ID))
                    {
                        serviceZone.Tables.Add(new Model.Files.ServiceZoneTable
                        {
                            LowerBound = table.LowerBound,
                            UpperBound = table.UpperBound,
                            PriceType = GetTablePriceType((ePriceType)table.PriceType),
                            Type = (eTableType)table.Type
                        });
                    }
                    // An empty table list becomes null, as do empty meal schedules below, so
                    // clients get null rather than an empty list.
                    if (!serviceZone.Tables.Any())
                        serviceZone.Tables = null;

                    // Schedules are sorted by start hour, start minute, end hour and end minute;
                    // hours and minutes are zero-padded, so 9 and 5 give 09:05.
                    var serviceZoneMealSchedules = CompanyDatabase.ServiceZoneMealSchedules.Where(szms => szms.ServiceZoneID == serviceZone.ID).OrderBy(szms => szms.FromHour).ThenBy(szms => szms.FromMinute).ThenBy(szms => szms.ToHour).ThenBy(szms => szms.ToMinute).Select(szms => new Model.Files.ServiceZoneMealSchedule
                    {
                        Designation = szms.Designation,
                        From = string.Format("{0:00}:{1:00}", szms.FromHour, szms.FromMinute),
                        To = string.Format("{0:00}:{1:00}", szms.ToHour, szms.ToMinute)
                    });
                    serviceZone.MealSchedules = serviceZoneMealSchedules.ToList();
                    if (!serviceZone.MealSchedules.Any())
                        serviceZone.MealSchedules = null;
                }
            }
        }

        /// <summary>
        /// Maps each stored price type to the model value of the same name; any value not listed
        /// falls back to Default.
        /// </summary>
        private static Model.Files.eTablePriceType GetTablePriceType(ePriceType priceType)
        {
            switch (priceType)
            {
                case ePriceType.Default:
                    return Model.Files.eTablePriceType.Default;
                case ePriceType.SalesPrice1:
                    return Model.Files.eTablePriceType.SalesPrice1;
                case ePriceType.SalesPrice2:
                    return Model.Files.eTablePriceType.SalesPrice2;
                case ePriceType.SalesPrice3:
                    return Model.Files.eTablePriceType.SalesPrice3;
                case ePriceType.SalesPrice4:
                    return Model.Files.eTablePriceType.SalesPrice4;
                case ePriceType.SalesPrice5:
                    return Model.Files.eTablePriceType.SalesPrice5;
                case ePriceType.AverageCost:
                    return Model.Files.eTablePriceType.AverageCost;
                case ePriceType.NetCost:
                    return Model.Files.eTablePriceType.NetCost;
                case ePriceType.GrossCost:
                    return Model.Files.eTablePriceType.GrossCost;
                case ePriceType.SalesPrice6:
                    return Model.Files.eTablePriceType.SalesPrice6;
                case ePriceType.SalesPrice7:
                    return Model.Files.eTablePriceType.SalesPrice7;
                case ePriceType.SalesPrice8:
                    return Model.Files.eTablePriceType.SalesPrice8;
                case ePriceType.SalesPrice9:
                    return Model.Files.eTablePriceType.SalesPrice9;
                default:
                    return Model.Files.eTablePriceType.Default;
            }
        }
    }
}
