/*
 * Extends the SAFTExportLog entity with two byte-backed enums and two nullable mapped columns, a
 * DateTime and a BigInt. Each setter does nothing when the value is unchanged. Otherwise it calls
 * SendPropertyChanging before storing and SendPropertyChanged with the property name after, so
 * LINQ to SQL change tracking records the edit.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of SAFTExportLog.
	/// </summary>
	public partial class SAFTExportLog
	{
		/// <summary>
		/// Each member has an explicit byte value, so adding a member in the middle does not
		/// renumber the others.
		/// </summary>
		public enum ePeriod : byte
		{
			Yearly = 0,
			Monthly = 1,
			Defined = 2
		}
		
		public enum eResult : byte
		{
			Undefined = 0,
			AllOk = 1,
			ErrorCreatingExportDirectory = 2,
			ErrorCreatingSAFTFile = 3,
			ErrorValidatingAgainstSchema = 4,
			CanceledByUser = 5,
			Exception = 6
		}
		
		private System.Nullable<System.DateTime> _CreationDate;
		
		private System.Nullable<long> _FileSizeInBytes;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSizeInBytes", DbType="BigInt")]
		public System.Nullable<long> FileSizeInBytes
		{
			get
			{
				return this._FileSizeInBytes;
			}
			set
			{
				if ((this._FileSizeInBytes != value))
				{
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
				}
			}
		}
	}
}
