/*
 * Maps rows of dbo.DigitalArchive to a LINQ to SQL entity with no associations. Each row holds
 * size counters for several kinds of stored material, a total, a last-calculation time and
 * optional warning settings. Every size, the total and the calculation date are independent NOT
 * NULL columns, and nothing in this class computes one from another, so TotalSize changes only
 * when assigned. Each setter skips equal values and otherwise runs the Changing hook,
 * PropertyChanging, the store, PropertyChanged and the Changed hook. With no child collections,
 * the constructor only runs the creation hook.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DigitalArchive")]
	public partial class DigitalArchive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Nested byte enum whose explicit values fix what each member becomes when cast to a byte:
		/// File is 0, URL is 1, Remarks is 2.
		/// </summary>
		public enum eType : byte
		{
			File = 0,
			URL = 1,
			Remarks = 2
		}
		
		/// <summary>
		/// Shared empty-name argument reused by every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Each size is a long mapped to BigInt, so it can exceed the int limit of about 2.1
		/// billion.
		/// </summary>
		private long _EntityDigitalArchiveSize;
		
		private long _DocumentHeaderDigitalArchiveSize;
		
		private long _ElectronicDocumentsDigitalArchiveSize;
		
		private long _SAFTExportLogSize;
		
		private long _InventoryExportLogSize;
		
		private long _ReportTemplateSize;
		
		private long _LabelTemplateSize;
		
		private long _MenuTemplateSize;
		
		private long _RequestTemplateSize;
		
		private long _AccountingExportLogSize;
		
		/// <summary>
		/// Stored as given; nothing in this class keeps it equal to the sum of the other sizes.
		/// </summary>
		private long _TotalSize;
		
		private System.DateTime _LastCalculationDate;
		
		/// <summary>
		/// Nullable byte over a TinyInt column; an absent value is stored as NULL.
		/// </summary>
		private System.Nullable<byte> _WarningType;
		
		/// <summary>
		/// Real column mapped to a nullable float.
		/// </summary>
		private System.Nullable<float> _WarningPercentage;
		
		private string _WarningEmailAddress;
		
		private System.Nullable<System.DateTime> _WarningLastDate;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hooks: OnLoaded runs after a query materializes the object and OnValidate before its
	/// change is submitted; unimplemented ones do nothing.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityDigitalArchiveSizeChanging(long value);
	partial void OnEntityDigitalArchiveSizeChanged();
	partial void OnDocumentHeaderDigitalArchiveSizeChanging(long value);
	partial void OnDocumentHeaderDigitalArchiveSizeChanged();
	partial void OnElectronicDocumentsDigitalArchiveSizeChanging(long value);
	partial void OnElectronicDocumentsDigitalArchiveSizeChanged();
	partial void OnSAFTExportLogSizeChanging(long value);
	partial void OnSAFTExportLogSizeChanged();
	partial void OnInventoryExportLogSizeChanging(long value);
	partial void OnInventoryExportLogSizeChanged();
	partial void OnReportTemplateSizeChanging(long value);
	partial void OnReportTemplateSizeChanged();
	partial void OnLabelTemplateSizeChanging(long value);
	partial void OnLabelTemplateSizeChanged();
	partial void OnMenuTemplateSizeChanging(long value);
	partial void OnMenuTemplateSizeChanged();
	partial void OnRequestTemplateSizeChanging(long value);
	partial void OnRequestTemplateSizeChanged();
	partial void OnAccountingExportLogSizeChanging(long value);
	partial void OnAccountingExportLogSizeChanged();
	partial void OnTotalSizeChanging(long value);
	partial void OnTotalSizeChanged();
	partial void OnLastCalculationDateChanging(System.DateTime value);
	partial void OnLastCalculationDateChanged();
	partial void OnWarningTypeChanging(System.Nullable<byte> value);
	partial void OnWarningTypeChanged();
	partial void OnWarningPercentageChanging(System.Nullable<float> value);
	partial void OnWarningPercentageChanged();
	partial void OnWarningEmailAddressChanging(string value);
	partial void OnWarningEmailAddressChanged();
	partial void OnWarningLastDateChanging(System.Nullable<System.DateTime> value);
	partial void OnWarningLastDateChanged();
	#endregion
		
		public DigitalArchive()
		{
			// No child collections exist, so creation only runs the hook.
			OnCreated();
		}
		
		/// <summary>
		/// Identity key supplied by the database on insert and copied back by AutoSync.OnInsert; a
		/// new instance reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityDigitalArchiveSize", DbType="BigInt NOT NULL")]
		public long EntityDigitalArchiveSize
		{
			get
			{
				return this._EntityDigitalArchiveSize;
			}
			set
			{
				// Long comparison: writing 1048576 over 1048576 raises no events, while 1048576 to
				// 1048577 raises both.
				if ((this._EntityDigitalArchiveSize != value))
				{
					this.OnEntityDigitalArchiveSizeChanging(value);
					this.SendPropertyChanging();
					this._EntityDigitalArchiveSize = value;
					// The name passed must match the property name exactly for listeners bound to
					// EntityDigitalArchiveSize to refresh.
					this.SendPropertyChanged("EntityDigitalArchiveSize");
					this.OnEntityDigitalArchiveSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderDigitalArchiveSize", DbType="BigInt NOT NULL")]
		public long DocumentHeaderDigitalArchiveSize
		{
			get
			{
				return this._DocumentHeaderDigitalArchiveSize;
			}
			set
			{
				if ((this._DocumentHeaderDigitalArchiveSize != value))
				{
					this.OnDocumentHeaderDigitalArchiveSizeChanging(value);
					this.SendPropertyChanging();
					this._DocumentHeaderDigitalArchiveSize = value;
					this.SendPropertyChanged("DocumentHeaderDigitalArchiveSize");
					this.OnDocumentHeaderDigitalArchiveSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicDocumentsDigitalArchiveSize", DbType="BigInt NOT NULL")]
		public long ElectronicDocumentsDigitalArchiveSize
		{
			get
			{
				return this._ElectronicDocumentsDigitalArchiveSize;
			}
			set
			{
				if ((this._ElectronicDocumentsDigitalArchiveSize != value))
				{
					this.OnElectronicDocumentsDigitalArchiveSizeChanging(value);
					this.SendPropertyChanging();
					this._ElectronicDocumentsDigitalArchiveSize = value;
					this.SendPropertyChanged("ElectronicDocumentsDigitalArchiveSize");
					this.OnElectronicDocumentsDigitalArchiveSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTExportLogSize", DbType="BigInt NOT NULL")]
		public long SAFTExportLogSize
		{
			get
			{
				return this._SAFTExportLogSize;
			}
			set
			{
				if ((this._SAFTExportLogSize != value))
				{
					this.OnSAFTExportLogSizeChanging(value);
					this.SendPropertyChanging();
					this._SAFTExportLogSize = value;
					this.SendPropertyChanged("SAFTExportLogSize");
					this.OnSAFTExportLogSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryExportLogSize", DbType="BigInt NOT NULL")]
		public long InventoryExportLogSize
		{
			get
			{
				return this._InventoryExportLogSize;
			}
			set
			{
				if ((this._InventoryExportLogSize != value))
				{
					this.OnInventoryExportLogSizeChanging(value);
					this.SendPropertyChanging();
					this._InventoryExportLogSize = value;
					this.SendPropertyChanged("InventoryExportLogSize");
					this.OnInventoryExportLogSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportTemplateSize", DbType="BigInt NOT NULL")]
		public long ReportTemplateSize
		{
			get
			{
				return this._ReportTemplateSize;
			}
			set
			{
				if ((this._ReportTemplateSize != value))
				{
					this.OnReportTemplateSizeChanging(value);
					this.SendPropertyChanging();
					this._ReportTemplateSize = value;
					this.SendPropertyChanged("ReportTemplateSize");
					this.OnReportTemplateSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LabelTemplateSize", DbType="BigInt NOT NULL")]
		public long LabelTemplateSize
		{
			get
			{
				return this._LabelTemplateSize;
			}
			set
			{
				if ((this._LabelTemplateSize != value))
				{
					this.OnLabelTemplateSizeChanging(value);
					this.SendPropertyChanging();
					this._LabelTemplateSize = value;
					this.SendPropertyChanged("LabelTemplateSize");
					this.OnLabelTemplateSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuTemplateSize", DbType="BigInt NOT NULL")]
		public long MenuTemplateSize
		{
			get
			{
				return this._MenuTemplateSize;
			}
			set
			{
				if ((this._MenuTemplateSize != value))
				{
					this.OnMenuTemplateSizeChanging(value);
					this.SendPropertyChanging();
					this._MenuTemplateSize = value;
					this.SendPropertyChanged("MenuTemplateSize");
					this.OnMenuTemplateSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestTemplateSize", DbType="BigInt NOT NULL")]
		public long RequestTemplateSize
		{
			get
			{
				return this._RequestTemplateSize;
			}
			set
			{
				if ((this._RequestTemplateSize != value))
				{
					this.OnRequestTemplateSizeChanging(value);
					this.SendPropertyChanging();
					this._RequestTemplateSize = value;
					this.SendPropertyChanged("RequestTemplateSize");
					this.OnRequestTemplateSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingExportLogSize", DbType="BigInt NOT NULL")]
		public long AccountingExportLogSize
		{
			get
			{
				return this._AccountingExportLogSize;
			}
			set
			{
				if ((this._AccountingExportLogSize != value))
				{
					this.OnAccountingExportLogSizeChanging(value);
					this.SendPropertyChanging();
					this._AccountingExportLogSize = value;
					this.SendPropertyChanged("AccountingExportLogSize");
					this.OnAccountingExportLogSizeChanged();
				}
			}
		}
		
		/// <summary>
		/// No consistency check: parts of 100 and 200 with a TotalSize of 0 are stored exactly as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSize", DbType="BigInt NOT NULL")]
		public long TotalSize
		{
			get
			{
				return this._TotalSize;
			}
			set
			{
				if ((this._TotalSize != value))
				{
					this.OnTotalSizeChanging(value);
					this.SendPropertyChanging();
					this._TotalSize = value;
					this.SendPropertyChanged("TotalSize");
					this.OnTotalSizeChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL DateTime; a new instance holds DateTime.MinValue, below the earliest value SQL
		/// Server datetime stores, so it needs a real date before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCalculationDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastCalculationDate
		{
			get
			{
				return this._LastCalculationDate;
			}
			set
			{
				if ((this._LastCalculationDate != value))
				{
					// The hook sees the proposed date before anything is stored; throwing from it
					// leaves the old date and raises no events.
					this.OnLastCalculationDateChanging(value);
					this.SendPropertyChanging();
					this._LastCalculationDate = value;
					this.SendPropertyChanged("LastCalculationDate");
					this.OnLastCalculationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningType", DbType="TinyInt")]
		public System.Nullable<byte> WarningType
		{
			get
			{
				return this._WarningType;
			}
			set
			{
				// Nullable comparison: null to null is no change, while null to 0 is a change.
				if ((this._WarningType != value))
				{
					this.OnWarningTypeChanging(value);
					this.SendPropertyChanging();
					this._WarningType = value;
					this.SendPropertyChanged("WarningType");
					this.OnWarningTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningPercentage", DbType="Real")]
		public System.Nullable<float> WarningPercentage
		{
			get
			{
				return this._WarningPercentage;
			}
			set
			{
				// Lifted float inequality treats NaN as unequal to itself, so assigning NaN when
				// NaN is already stored still raises both events; null to null raises none.
				if ((this._WarningPercentage != value))
				{
					this.OnWarningPercentageChanging(value);
					this.SendPropertyChanging();
					this._WarningPercentage = value;
					this.SendPropertyChanged("WarningPercentage");
					this.OnWarningPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 400 characters and nullable, since the mapping omits CanBeNull=false; the setter
		/// checks neither length nor format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningEmailAddress", DbType="NVarChar(400)")]
		public string WarningEmailAddress
		{
			get
			{
				return this._WarningEmailAddress;
			}
			set
			{
				if ((this._WarningEmailAddress != value))
				{
					// A replacement address with the same characters as the stored one counts as
					// unchanged.
					this.OnWarningEmailAddressChanging(value);
					this.SendPropertyChanging();
					this._WarningEmailAddress = value;
					this.SendPropertyChanged("WarningEmailAddress");
					this.OnWarningEmailAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, so a row with no recorded date stores NULL here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningLastDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> WarningLastDate
		{
			get
			{
				return this._WarningLastDate;
			}
			set
			{
				// A change between null and a date, or between two dates with different ticks,
				// runs the full notification sequence.
				if ((this._WarningLastDate != value))
				{
					this.OnWarningLastDateChanging(value);
					this.SendPropertyChanging();
					this._WarningLastDate = value;
					this.SendPropertyChanged("WarningLastDate");
					this.OnWarningLastDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Listeners receive an empty property name before a change and the specific name after it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each store, so a change tracker can copy the original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the store with the property's name; skipped when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
