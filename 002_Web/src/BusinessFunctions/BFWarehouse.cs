/*
 * Looks up warehouses, by code through LINQ (the first match, or null) and by ID through
 * procGetWarehouse, copying its output values into a new Warehouse, or returning null when nothing
 * is found.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using DorneTia;

namespace Web.BusinessFunctions
{
	public class BFWarehouse
	{
		private DorneTiaDataContext CompanyDatabase;

		public BFWarehouse(DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public Warehouse GetWarehouseFromCode(int Code)
		{
			IQueryable<Warehouse> WarehouseThisCode = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Code);
			if (WarehouseThisCode.Any())
			{
				return WarehouseThisCode.First();
			}
			else
			{
				return null;
			}
		}

		public Warehouse GetWarehouseInfo(int WarehouseID)
		{
			Warehouse warehouse = null;

			short? warehouseCode = null;
			string suffix = null;
			string designation = null;
			bool? isActive = null;
			// A positive return means the warehouse exists. The code and active flag are then
			// unwrapped with .Value.
			if (CompanyDatabase.procGetWarehouse(WarehouseID, ref warehouseCode, ref suffix, ref designation, ref isActive) > 0)
			{
				warehouse = new Warehouse
				{
					ID = WarehouseID,
					WarehouseCode = warehouseCode.Value,
					Suffix = suffix,
					Designation = designation,
					IsActive = isActive.Value
				};
			}
			return warehouse;
		}
	}
}
