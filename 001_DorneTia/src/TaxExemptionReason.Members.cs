/*
 * Adds a mapped Code column to TaxExemptionReason, raising change notifications only when the
 * assigned value differs.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of TaxExemptionReason.
	/// </summary>
	public partial class TaxExemptionReason
	{
		private string _Code;
		
		/// <summary>
		/// UpdateCheck.Never keeps Code out of the optimistic concurrency comparison LINQ to SQL
		/// makes on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
	}
}
