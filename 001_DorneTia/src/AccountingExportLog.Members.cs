/*
 * Maps one more nullable BigInt column onto AccountingExportLog, kept in its own field behind a
 * change-notifying property.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of AccountingExportLog.
	/// </summary>
	public partial class AccountingExportLog
	{
		private System.Nullable<long> _ContentSizeInBytes;
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency check that LINQ to
		/// SQL adds to UPDATE statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentSizeInBytes", DbType="BigInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<long> ContentSizeInBytes
		{
			get
			{
				return this._ContentSizeInBytes;
			}
			set
			{
				if ((this._ContentSizeInBytes != value))
				{
					this.SendPropertyChanging();
					this._ContentSizeInBytes = value;
					this.SendPropertyChanged("ContentSizeInBytes");
				}
			}
		}
	}
}
