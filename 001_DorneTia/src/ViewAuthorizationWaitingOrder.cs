/*
 * Maps rows of the dbo.ViewAuthorizationWaitingOrder view for LINQ to SQL. Each row describes a
 * document by type, number and its parts, serial, year, date, currency and total. It also carries
 * the named entity, the transaction type, the authorization status, the source warehouse and the
 * terminal configuration. The DataContext writes the private fields through the Storage names when
 * loading, so the setters run only for assignments made in code. No column is a primary key, so
 * the objects serve as read-only query results.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewAuthorizationWaitingOrder")]
	public class ViewAuthorizationWaitingOrder
	{
		
		private int _ID;
		
		private int _DocumentTypeID;
		
		/// <summary>
		/// DocumentNumber has no NOT NULL and can be null, even though DocumentYear and
		/// DocumentSerialID are always set.
		/// </summary>
		private string _DocumentNumber;
		
		private int _DocumentYear;
		
		private System.DateTime _DocumentDate;
		
		private int _DocumentCurrencyID;
		
		/// <summary>
		/// Decimal(18,6) allows twelve integer digits and six decimals. A C# decimal can hold
		/// larger values, so a bigger total assigned in code fits in memory but exceeds that
		/// column's range.
		/// </summary>
		private decimal _Total;
		
		private string _EntityName;
		
		/// <summary>
		/// The TinyInt codes EntityType, TransactionType and AuthorizationStatus map to byte. This
		/// class gives them no meaning and keeps any value from 0 to 255 as read.
		/// </summary>
		private byte _EntityType;
		
		private string _EntityTaxPayerID;
		
		private byte _TransactionType;
		
		private byte _AuthorizationStatus;
		
		private int _SourceWarehouseID;
		
		private int _TerminalConfigurationID;
		
		/// <summary>
		/// Beside the full DocumentNumber, the number also comes split into a nullable BigInt part
		/// and a string serial part. Either part may be null independently.
		/// </summary>
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private int _DocumentSerialID;
		
		/// <summary>
		/// VarChar(2) is non-Unicode and holds at most two characters. CanBeNull=false declares it
		/// never null.
		/// </summary>
		private string _DocumentTypeSAFTCode;
		
		/// <summary>
		/// EntityID is nullable while EntityName is NOT NULL, so a row can carry an entity name
		/// with no entity ID.
		/// </summary>
		private System.Nullable<int> _EntityID;
		
		private short _WarehouseCode;
		
		private string _WarehouseDesignation;
		/// <summary>
		/// The DataContext calls this parameterless constructor before filling each row's fields.
		/// </summary>
		public ViewAuthorizationWaitingOrder()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
		public int DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					this._DocumentTypeID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumber", DbType="NVarChar(30)")]
		public string DocumentNumber
		{
			get
			{
				return this._DocumentNumber;
			}
			set
			{
				if ((this._DocumentNumber != value))
				{
					this._DocumentNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentYear", DbType="Int NOT NULL")]
		public int DocumentYear
		{
			get
			{
				return this._DocumentYear;
			}
			set
			{
				if ((this._DocumentYear != value))
				{
					this._DocumentYear = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDate", DbType="DateTime NOT NULL")]
		public System.DateTime DocumentDate
		{
			get
			{
				return this._DocumentDate;
			}
			set
			{
				if ((this._DocumentDate != value))
				{
					this._DocumentDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentCurrencyID", DbType="Int NOT NULL")]
		public int DocumentCurrencyID
		{
			get
			{
				return this._DocumentCurrencyID;
			}
			set
			{
				if ((this._DocumentCurrencyID != value))
				{
					this._DocumentCurrencyID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Decimal(18,6) NOT NULL")]
		public decimal Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				// decimal != compares numeric value, not scale, so 1.50m and 1.5m are equal and
				// the write is skipped.
				if ((this._Total != value))
				{
					this._Total = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string EntityName
		{
			get
			{
				return this._EntityName;
			}
			set
			{
				if ((this._EntityName != value))
				{
					this._EntityName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt NOT NULL")]
		public byte EntityType
		{
			get
			{
				return this._EntityType;
			}
			set
			{
				if ((this._EntityType != value))
				{
					this._EntityType = value;
				}
			}
		}
		
		/// <summary>
		/// The tax payer ID may be null and is limited to 20 characters in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityTaxPayerID", DbType="NVarChar(20)")]
		public string EntityTaxPayerID
		{
			get
			{
				return this._EntityTaxPayerID;
			}
			set
			{
				if ((this._EntityTaxPayerID != value))
				{
					this._EntityTaxPayerID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
					this._TransactionType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthorizationStatus", DbType="TinyInt NOT NULL")]
		public byte AuthorizationStatus
		{
			get
			{
				return this._AuthorizationStatus;
			}
			set
			{
				if ((this._AuthorizationStatus != value))
				{
					this._AuthorizationStatus = value;
				}
			}
		}
		
		/// <summary>
		/// SourceWarehouseID, WarehouseCode and WarehouseDesignation are all NOT NULL, so every row
		/// names its source warehouse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int NOT NULL")]
		public int SourceWarehouseID
		{
			get
			{
				return this._SourceWarehouseID;
			}
			set
			{
				if ((this._SourceWarehouseID != value))
				{
					this._SourceWarehouseID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					this._TerminalConfigurationID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartNumber", DbType="BigInt")]
		public System.Nullable<long> DocumentNumberPartNumber
		{
			get
			{
				return this._DocumentNumberPartNumber;
			}
			set
			{
				// The lifted comparison on Nullable<long> treats null against null as equal and
				// null against any number as a change.
				if ((this._DocumentNumberPartNumber != value))
				{
					this._DocumentNumberPartNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartSerial", DbType="NVarChar(20)")]
		public string DocumentNumberPartSerial
		{
			get
			{
				return this._DocumentNumberPartSerial;
			}
			set
			{
				if ((this._DocumentNumberPartSerial != value))
				{
					this._DocumentNumberPartSerial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int NOT NULL")]
		public int DocumentSerialID
		{
			get
			{
				return this._DocumentSerialID;
			}
			set
			{
				if ((this._DocumentSerialID != value))
				{
					this._DocumentSerialID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeSAFTCode", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string DocumentTypeSAFTCode
		{
			get
			{
				return this._DocumentTypeSAFTCode;
			}
			set
			{
				if ((this._DocumentTypeSAFTCode != value))
				{
					this._DocumentTypeSAFTCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int")]
		public System.Nullable<int> EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					this._EntityID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCode", DbType="SmallInt NOT NULL")]
		public short WarehouseCode
		{
			get
			{
				return this._WarehouseCode;
			}
			set
			{
				if ((this._WarehouseCode != value))
				{
					this._WarehouseCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseDesignation", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string WarehouseDesignation
		{
			get
			{
				return this._WarehouseDesignation;
			}
			set
			{
				if ((this._WarehouseDesignation != value))
				{
					this._WarehouseDesignation = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
