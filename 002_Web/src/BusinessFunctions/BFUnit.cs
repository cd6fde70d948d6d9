/*
 * Looks up units of measure, by ID through procGetUnit and by code through LINQ, and follows
 * base-unit chains. GetUnitInfo is the shared lookup that GetAbsoluteValueFromUnitID and
 * GetBaseUnit call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using DorneTia;

namespace Web.BusinessFunctions
{
	public class BFUnit
	{
		private DorneTiaDataContext CompanyDatabase;

		public BFUnit(DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public double GetAbsoluteValueFromUnitID(int unitID)
		{
			Unit unit = GetUnitInfo(unitID);

			if (unit != null)
			{
				return unit.AbsoluteValue;
			}

			// An unknown unit ID yields 1, so scaling a quantity by this result leaves the
			// quantity unchanged.
			return 1;
		}

		public Unit GetUnitFromCode(string Code)
		{
			// There is no OrderBy, so if several units share a code, the database decides which
			// one First returns.
			IQueryable<Unit> UnitThisCode = CompanyDatabase.Units.Where(u => u.UnitCode == Code);
			if (UnitThisCode.Any())
			{
				return UnitThisCode.First();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Loads the base unit for the specified unit.
		/// </summary>
		/// <param name="Unit">The specified unit to get the base from.</param>
		/// <returns>Returns the base unit of the specified unit or null if any error occurs.</returns>
		public Unit GetBaseUnit(Unit Unit)
		{
			// Records each base ID already followed. Reaching one a second time means the chain
			// loops: for A→B→A, B and then A are recorded, and A's base B is found again, which
			// returns null.
			Dictionary<int, bool> BaseUnitReferences = new Dictionary<int, bool>();
			Unit BaseUnit = Unit;
			while (BaseUnit.BaseUnitID != null)
			{
				if (BaseUnitReferences.ContainsKey(BaseUnit.BaseUnitID.Value))
				{
					return null;
				}
				BaseUnitReferences.Add(BaseUnit.BaseUnitID.Value, true);
				BaseUnit = GetUnitInfo(BaseUnit.BaseUnitID.Value);
			}
			return BaseUnit;
		}

		public Unit GetUnitInfo(int UnitID)
		{
			Unit unit = null;

			string unitCode = null;
			string designation = null;
			byte? unitTypeID = null;
			int? baseUnitID = null;
			double? conversionFactor = null;
			double? absoluteValue = null;
			bool? useXYZQuantity = null;
			bool? isActive = null;
			string ediCode = null;

			// BaseUnitID stays nullable on the new Unit, because null marks a unit with no base
			// and ends the walk in GetBaseUnit.
			if (CompanyDatabase.procGetUnit(UnitID, ref unitCode, ref designation, ref unitTypeID, ref baseUnitID, ref conversionFactor, ref absoluteValue, ref useXYZQuantity, ref isActive, ref ediCode) > 0)
			{
				unit = new Unit
				{
					ID = UnitID,
					UnitCode = unitCode,
					Designation = designation,
					UnitType = unitTypeID.Value,
					BaseUnitID = baseUnitID,
					ConversionFactor = conversionFactor.Value,
					AbsoluteValue = absoluteValue.Value,
					UseXYZQuantity = useXYZQuantity.Value,
					IsActive = isActive.Value,
					EDICode = ediCode
				};
			}
			return unit;
		}

		public int? GetDefaultUnitID(eUnitType unitType)
		{
            Unit unit = null;

            // The default for a unit type is the active unit without a base that has the lowest
            // ID. When no unit qualifies, the method returns null.
            unit = CompanyDatabase.Units.Where(u => u.UnitType == (byte)unitType && u.IsActive && u.BaseUnitID == null).OrderBy(u => u.ID).FirstOrDefault();

            return unit?.ID;
        }
	}
}
