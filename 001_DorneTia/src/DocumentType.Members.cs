/*
 * Declares byte-backed value lists for DocumentType. In eEntityType, CUSTOMER and OWN are second
 * names for 0 and 3, so they compare equal to Customer and Other.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of DocumentType.
	/// </summary>
	public partial class DocumentType
	{
		public enum eEntityType : byte
		{
			Customer = 0,
			Supplier = 1,
			Other = 3,
			CUSTOMER = 0,
			OWN = 3
		}
		
		public enum eSAFTUtilizationType : byte
		{
			SALES = 0
		}
		
		public enum eSalePriceCalculationType : byte
		{
			None = 0,
			AveragePurchasePrice = 1
		}
		
		public enum eTransactionType : byte
		{
			SALES = 0
		}
	}
}
