/*
 * Adds two required decimal columns, DiscountPercentage1 and DiscountPercentage2, to the partial
 * ViewReportDocumentDetailComposition mapping, each backed by the private field named in its
 * Storage.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of ViewReportDocumentDetailComposition.
	/// </summary>
	public partial class ViewReportDocumentDetailComposition
	{
		private decimal _DiscountPercentage1;
		
		private decimal _DiscountPercentage2;
		
		/// <summary>
		/// Decimal(18,6) allows at most 12 digits before the decimal point and 6 after it, for
		/// example 12.500000; NOT NULL matches the non-nullable decimal type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage1", DbType="Decimal(18,6) NOT NULL")]
		public decimal DiscountPercentage1
		{
			get
			{
				return this._DiscountPercentage1;
			}
			set
			{
				// The value is stored only when it differs, and no change notification is raised.
				if ((this._DiscountPercentage1 != value))
				{
					this._DiscountPercentage1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage2", DbType="Decimal(18,6) NOT NULL")]
		public decimal DiscountPercentage2
		{
			get
			{
				return this._DiscountPercentage2;
			}
			set
			{
				if ((this._DiscountPercentage2 != value))
				{
					this._DiscountPercentage2 = value;
				}
			}
		}
	}
}
