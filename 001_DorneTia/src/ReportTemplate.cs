/*
 * Maps one row of dbo.ReportTemplate for LINQ to SQL. Each row holds a stored template file with
 * its name, binary content and optional size, plus flags for the document kinds that may use it
 * and for optional details it prints. It has no associations. Every property is a plain column
 * whose setter returns when the value is unchanged, then calls the partial Changing hook, raises
 * PropertyChanging, stores the field, raises PropertyChanged with the property name and calls the
 * Changed hook. No setter touches any other column, so keeping content, size and change date
 * consistent is left to the code that sets them.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportTemplate")]
	public partial class ReportTemplate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This object is shared by every PropertyChanging raise in this type; its empty name tells
		/// listeners only that some property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private string _Filename;
		
		private System.Data.Linq.Binary _Content;
		
		private System.Nullable<long> _FileSizeInBytes;
		
		private bool _IsCustom;
		
		private System.Nullable<System.DateTime> _LastChangeDate;
		
		private bool _IsActive;
		
		private bool _UsableOnCustomerDocuments;
		
		private bool _UsableOnSupplierDocuments;
		
		private bool _UsableOnRetailDocuments;
		
		private bool _UsableOnRetailReceiptDocuments;
		
		private bool _UsableOnPOSDocuments;
		
		private bool _UsableOnPOSReceiptDocuments;
		
		private bool _UsableOnOrderDocuments;
		
		private bool _UsableOnBudgetingDocuments;
		
		private bool _UsableOnFabricationDocuments;
		
		private bool _UsableOnMWIOriginalDocuments;
		
		private bool _PrintBackgroundColor;
		
		private bool _PrintDocumentDetailRemarks;
		
		private bool _PrintDocumentDetailSerialNumbers;
		
		private bool _PrintDocumentDetailBatches;
		
		private bool _PrintTransportInformation;
		
		private bool _GroupedByFamilies;
		
		private byte _PrintComponents;
		
		private bool _PrintComponentPrice;
		
		private bool _RelatedDocumentsShowDocumentTypeDesignation;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// There is one Changing/Changed pair per column, plus OnLoaded, OnValidate and OnCreated. Any
	/// hook left unimplemented elsewhere in the partial class is dropped together with its calls.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnFilenameChanging(string value);
	partial void OnFilenameChanged();
	partial void OnContentChanging(System.Data.Linq.Binary value);
	partial void OnContentChanged();
	partial void OnFileSizeInBytesChanging(System.Nullable<long> value);
	partial void OnFileSizeInBytesChanged();
	partial void OnIsCustomChanging(bool value);
	partial void OnIsCustomChanged();
	partial void OnLastChangeDateChanging(System.Nullable<System.DateTime> value);
	partial void OnLastChangeDateChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	partial void OnUsableOnCustomerDocumentsChanging(bool value);
	partial void OnUsableOnCustomerDocumentsChanged();
	partial void OnUsableOnSupplierDocumentsChanging(bool value);
	partial void OnUsableOnSupplierDocumentsChanged();
	partial void OnUsableOnRetailDocumentsChanging(bool value);
	partial void OnUsableOnRetailDocumentsChanged();
	partial void OnUsableOnRetailReceiptDocumentsChanging(bool value);
	partial void OnUsableOnRetailReceiptDocumentsChanged();
	partial void OnUsableOnPOSDocumentsChanging(bool value);
	partial void OnUsableOnPOSDocumentsChanged();
	partial void OnUsableOnPOSReceiptDocumentsChanging(bool value);
	partial void OnUsableOnPOSReceiptDocumentsChanged();
	partial void OnUsableOnOrderDocumentsChanging(bool value);
	partial void OnUsableOnOrderDocumentsChanged();
	partial void OnUsableOnBudgetingDocumentsChanging(bool value);
	partial void OnUsableOnBudgetingDocumentsChanged();
	partial void OnUsableOnFabricationDocumentsChanging(bool value);
	partial void OnUsableOnFabricationDocumentsChanged();
	partial void OnUsableOnMWIOriginalDocumentsChanging(bool value);
	partial void OnUsableOnMWIOriginalDocumentsChanged();
	partial void OnPrintBackgroundColorChanging(bool value);
	partial void OnPrintBackgroundColorChanged();
	partial void OnPrintDocumentDetailRemarksChanging(bool value);
	partial void OnPrintDocumentDetailRemarksChanged();
	partial void OnPrintDocumentDetailSerialNumbersChanging(bool value);
	partial void OnPrintDocumentDetailSerialNumbersChanged();
	partial void OnPrintDocumentDetailBatchesChanging(bool value);
	partial void OnPrintDocumentDetailBatchesChanged();
	partial void OnPrintTransportInformationChanging(bool value);
	partial void OnPrintTransportInformationChanged();
	partial void OnGroupedByFamiliesChanging(bool value);
	partial void OnGroupedByFamiliesChanged();
	partial void OnPrintComponentsChanging(byte value);
	partial void OnPrintComponentsChanged();
	partial void OnPrintComponentPriceChanging(bool value);
	partial void OnPrintComponentPriceChanged();
	partial void OnRelatedDocumentsShowDocumentTypeDesignationChanging(bool value);
	partial void OnRelatedDocumentsShowDocumentTypeDesignationChanged();
	#endregion
		
		/// <summary>
		/// Only the OnCreated hook runs here, so a new template starts with every flag false,
		/// PrintComponents at 0 and the nullable columns null. Designation and Filename also start
		/// null even though their columns are NOT NULL, so both need values before the row is
		/// inserted.
		/// </summary>
		public ReportTemplate()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database on insert; AutoSync.OnInsert reads the generated
		/// value back, so a new object reports 0 until it has been submitted.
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
				// An unchanged value returns here with no hooks or events. Otherwise OnIDChanging
				// runs before anything is raised or stored, so a throw from it leaves the object
				// untouched. PropertyChanging comes before the store so change tracking can still
				// see the old value.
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
		
		/// <summary>
		/// The column allows at most 50 characters and no null, but the setter enforces neither and
		/// accepts any string, null included.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// The column allows up to 300 characters and is NOT NULL; as with Designation, the setter
		/// accepts any string. String inequality compares text, so assigning an equal string from
		/// elsewhere raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of LINQ to SQL's optimistic concurrency check.
		/// An update therefore does not compare the stored bytes against the ones originally read,
		/// and a concurrent change to the content alone is not reported as a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				// Binary equality compares the wrapped bytes, so a new Binary holding identical
				// bytes counts as unchanged; null and an empty Binary are different values.
				if ((this._Content != value))
				{
					this.OnContentChanging(value);
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
					this.OnContentChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing here derives this value from Content, so replacing the content leaves the size
		/// as it was until it is set as well. Example: swapping 2048 bytes of content for 4096
		/// still reads 2048.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSizeInBytes", DbType="BigInt")]
		public System.Nullable<long> FileSizeInBytes
		{
			get
			{
				return this._FileSizeInBytes;
			}
			set
			{
				// This is a lifted comparison: null equals null, but null and 0 differ, so setting
				// 0 on a fresh object runs the hooks and raises both events.
				if ((this._FileSizeInBytes != value))
				{
					this.OnFileSizeInBytesChanging(value);
					this.SendPropertyChanging();
					this._FileSizeInBytes = value;
					this.SendPropertyChanged("FileSizeInBytes");
					this.OnFileSizeInBytesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCustom", DbType="Bit NOT NULL")]
		public bool IsCustom
		{
			get
			{
				return this._IsCustom;
			}
			set
			{
				if ((this._IsCustom != value))
				{
					this.OnIsCustomChanging(value);
					this.SendPropertyChanging();
					this._IsCustom = value;
					this.SendPropertyChanged("IsCustom");
					this.OnIsCustomChanged();
				}
			}
		}
		
		/// <summary>
		/// No setter stamps this date, so changing Content or any flag leaves it as it was. Null
		/// and a DateTime differ, so moving from null to any date counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain Bit column that nothing in this type reads, so whether an inactive template is
		/// hidden depends on the code that queries templates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		/// <summary>
		/// First of ten Usable flags, each a separate Bit column. No setter checks them against one
		/// another, so a template may be enabled for none, some or all of the kinds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnCustomerDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnCustomerDocuments
		{
			get
			{
				return this._UsableOnCustomerDocuments;
			}
			set
			{
				if ((this._UsableOnCustomerDocuments != value))
				{
					this.OnUsableOnCustomerDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnCustomerDocuments = value;
					this.SendPropertyChanged("UsableOnCustomerDocuments");
					this.OnUsableOnCustomerDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnSupplierDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnSupplierDocuments
		{
			get
			{
				return this._UsableOnSupplierDocuments;
			}
			set
			{
				if ((this._UsableOnSupplierDocuments != value))
				{
					this.OnUsableOnSupplierDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnSupplierDocuments = value;
					this.SendPropertyChanged("UsableOnSupplierDocuments");
					this.OnUsableOnSupplierDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnRetailDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnRetailDocuments
		{
			get
			{
				return this._UsableOnRetailDocuments;
			}
			set
			{
				if ((this._UsableOnRetailDocuments != value))
				{
					this.OnUsableOnRetailDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnRetailDocuments = value;
					this.SendPropertyChanged("UsableOnRetailDocuments");
					this.OnUsableOnRetailDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// This flag is independent of UsableOnRetailDocuments: setting one never changes the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnRetailReceiptDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnRetailReceiptDocuments
		{
			get
			{
				return this._UsableOnRetailReceiptDocuments;
			}
			set
			{
				if ((this._UsableOnRetailReceiptDocuments != value))
				{
					this.OnUsableOnRetailReceiptDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnRetailReceiptDocuments = value;
					this.SendPropertyChanged("UsableOnRetailReceiptDocuments");
					this.OnUsableOnRetailReceiptDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnPOSDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnPOSDocuments
		{
			get
			{
				return this._UsableOnPOSDocuments;
			}
			set
			{
				if ((this._UsableOnPOSDocuments != value))
				{
					this.OnUsableOnPOSDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnPOSDocuments = value;
					this.SendPropertyChanged("UsableOnPOSDocuments");
					this.OnUsableOnPOSDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of UsableOnPOSDocuments in the same way; each raises its own pair of events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnPOSReceiptDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnPOSReceiptDocuments
		{
			get
			{
				return this._UsableOnPOSReceiptDocuments;
			}
			set
			{
				if ((this._UsableOnPOSReceiptDocuments != value))
				{
					this.OnUsableOnPOSReceiptDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnPOSReceiptDocuments = value;
					this.SendPropertyChanged("UsableOnPOSReceiptDocuments");
					this.OnUsableOnPOSReceiptDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnOrderDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnOrderDocuments
		{
			get
			{
				return this._UsableOnOrderDocuments;
			}
			set
			{
				if ((this._UsableOnOrderDocuments != value))
				{
					this.OnUsableOnOrderDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnOrderDocuments = value;
					this.SendPropertyChanged("UsableOnOrderDocuments");
					this.OnUsableOnOrderDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnBudgetingDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnBudgetingDocuments
		{
			get
			{
				return this._UsableOnBudgetingDocuments;
			}
			set
			{
				if ((this._UsableOnBudgetingDocuments != value))
				{
					this.OnUsableOnBudgetingDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnBudgetingDocuments = value;
					this.SendPropertyChanged("UsableOnBudgetingDocuments");
					this.OnUsableOnBudgetingDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnFabricationDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnFabricationDocuments
		{
			get
			{
				return this._UsableOnFabricationDocuments;
			}
			set
			{
				if ((this._UsableOnFabricationDocuments != value))
				{
					this.OnUsableOnFabricationDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnFabricationDocuments = value;
					this.SendPropertyChanged("UsableOnFabricationDocuments");
					this.OnUsableOnFabricationDocumentsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsableOnMWIOriginalDocuments", DbType="Bit NOT NULL")]
		public bool UsableOnMWIOriginalDocuments
		{
			get
			{
				return this._UsableOnMWIOriginalDocuments;
			}
			set
			{
				if ((this._UsableOnMWIOriginalDocuments != value))
				{
					this.OnUsableOnMWIOriginalDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsableOnMWIOriginalDocuments = value;
					this.SendPropertyChanged("UsableOnMWIOriginalDocuments");
					this.OnUsableOnMWIOriginalDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// The print options start here. Each has its own column and setter, and changing one
		/// raises events only under its own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintBackgroundColor", DbType="Bit NOT NULL")]
		public bool PrintBackgroundColor
		{
			get
			{
				return this._PrintBackgroundColor;
			}
			set
			{
				if ((this._PrintBackgroundColor != value))
				{
					this.OnPrintBackgroundColorChanging(value);
					this.SendPropertyChanging();
					this._PrintBackgroundColor = value;
					this.SendPropertyChanged("PrintBackgroundColor");
					this.OnPrintBackgroundColorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintDocumentDetailRemarks", DbType="Bit NOT NULL")]
		public bool PrintDocumentDetailRemarks
		{
			get
			{
				return this._PrintDocumentDetailRemarks;
			}
			set
			{
				if ((this._PrintDocumentDetailRemarks != value))
				{
					this.OnPrintDocumentDetailRemarksChanging(value);
					this.SendPropertyChanging();
					this._PrintDocumentDetailRemarks = value;
					this.SendPropertyChanged("PrintDocumentDetailRemarks");
					this.OnPrintDocumentDetailRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintDocumentDetailSerialNumbers", DbType="Bit NOT NULL")]
		public bool PrintDocumentDetailSerialNumbers
		{
			get
			{
				return this._PrintDocumentDetailSerialNumbers;
			}
			set
			{
				if ((this._PrintDocumentDetailSerialNumbers != value))
				{
					this.OnPrintDocumentDetailSerialNumbersChanging(value);
					this.SendPropertyChanging();
					this._PrintDocumentDetailSerialNumbers = value;
					this.SendPropertyChanged("PrintDocumentDetailSerialNumbers");
					this.OnPrintDocumentDetailSerialNumbersChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintDocumentDetailBatches", DbType="Bit NOT NULL")]
		public bool PrintDocumentDetailBatches
		{
			get
			{
				return this._PrintDocumentDetailBatches;
			}
			set
			{
				if ((this._PrintDocumentDetailBatches != value))
				{
					this.OnPrintDocumentDetailBatchesChanging(value);
					this.SendPropertyChanging();
					this._PrintDocumentDetailBatches = value;
					this.SendPropertyChanged("PrintDocumentDetailBatches");
					this.OnPrintDocumentDetailBatchesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintTransportInformation", DbType="Bit NOT NULL")]
		public bool PrintTransportInformation
		{
			get
			{
				return this._PrintTransportInformation;
			}
			set
			{
				if ((this._PrintTransportInformation != value))
				{
					this.OnPrintTransportInformationChanging(value);
					this.SendPropertyChanging();
					this._PrintTransportInformation = value;
					this.SendPropertyChanged("PrintTransportInformation");
					this.OnPrintTransportInformationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupedByFamilies", DbType="Bit NOT NULL")]
		public bool GroupedByFamilies
		{
			get
			{
				return this._GroupedByFamilies;
			}
			set
			{
				if ((this._GroupedByFamilies != value))
				{
					this.OnGroupedByFamiliesChanging(value);
					this.SendPropertyChanging();
					this._GroupedByFamilies = value;
					this.SendPropertyChanged("GroupedByFamilies");
					this.OnGroupedByFamiliesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt stored as byte, so values run from 0 to 255. Unlike its neighbours it is a
		/// number rather than a flag, and the setter accepts any byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintComponents", DbType="TinyInt NOT NULL")]
		public byte PrintComponents
		{
			get
			{
				return this._PrintComponents;
			}
			set
			{
				if ((this._PrintComponents != value))
				{
					this.OnPrintComponentsChanging(value);
					this.SendPropertyChanging();
					this._PrintComponents = value;
					this.SendPropertyChanged("PrintComponents");
					this.OnPrintComponentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Separate from PrintComponents: this flag stays as it is whatever PrintComponents holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintComponentPrice", DbType="Bit NOT NULL")]
		public bool PrintComponentPrice
		{
			get
			{
				return this._PrintComponentPrice;
			}
			set
			{
				if ((this._PrintComponentPrice != value))
				{
					this.OnPrintComponentPriceChanging(value);
					this.SendPropertyChanging();
					this._PrintComponentPrice = value;
					this.SendPropertyChanged("PrintComponentPrice");
					this.OnPrintComponentPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the last mapped column. Another column would follow the same pattern, with its
		/// own Storage field, DbType and pair of partial hooks declared in the region above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelatedDocumentsShowDocumentTypeDesignation", DbType="Bit NOT NULL")]
		public bool RelatedDocumentsShowDocumentTypeDesignation
		{
			get
			{
				return this._RelatedDocumentsShowDocumentTypeDesignation;
			}
			set
			{
				if ((this._RelatedDocumentsShowDocumentTypeDesignation != value))
				{
					this.OnRelatedDocumentsShowDocumentTypeDesignationChanging(value);
					this.SendPropertyChanging();
					this._RelatedDocumentsShowDocumentTypeDesignation = value;
					this.SendPropertyChanged("RelatedDocumentsShowDocumentTypeDesignation");
					this.OnRelatedDocumentsShowDocumentTypeDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL change tracking listens to PropertyChanging to record an entity's original
		/// values before its first change. PropertyChanged serves other listeners, such as data
		/// binding.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the shared empty-name args and does nothing when no handler is attached. It is
		/// virtual, so a derived class can replace it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on each call because each carries the name of the changed property.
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
