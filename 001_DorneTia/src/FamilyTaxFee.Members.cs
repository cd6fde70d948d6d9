namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of FamilyTaxFee.
	/// </summary>
	public partial class FamilyTaxFee
	{
		public enum eAppliesTo : byte
		{
			SalesAndPurchases = 0,
			SalesOnly = 1,
			PurchasesOnly = 2
		}
		
		public enum eUseIn : byte
		{
			Internal = 0,
			External = 1
		}
	}
}
