namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of DocumentHeaderTotalTaxesFee.
	/// </summary>
	public partial class DocumentHeaderTotalTaxesFee
	{
		public enum TaxBehaviorEnum : byte
		{
			Include = 0,
			Exclude = 1
		}
	}
}
