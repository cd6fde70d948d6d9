namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of TaxFee.
	/// </summary>
	public partial class TaxFee
	{
		public enum TaxFeeType : byte
		{
			Handling = 3,
			Shipping = 4
		}
		
		public enum eTaxFeeType : byte
		{
			Percentage = 0,
			FixedAmount = 1,
			FixedValue = 1,
			Informative = 2,
			Handling = 3,
			Shipping = 4
		}
		
		public enum eType : byte
		{
			Normal = 0
		}
	}
}
