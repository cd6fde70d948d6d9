/*
 * Maps one row of dbo.PreparationCenter to an object that LINQ to SQL can read, track and write
 * back. Each scalar setter checks for equality, then raises PropertyChanging, stores the field and
 * raises PropertyChanged, which is how a DataContext learns the row is dirty. Two nullable foreign
 * keys point at PrinterDriver rows: one for the normal printer and one for the redirected printer.
 * Each key is paired with an EntityRef whose setter keeps the key field and the driver's
 * back-collection in step. Four EntitySet collections hold the child rows that reference this
 * center, and their attach and detach callbacks set each child's back-reference.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreparationCenter")]
	public partial class PreparationCenter : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance because the changing event here never names a property.
		/// Listeners receive String.Empty and can only learn that this object as a whole is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// Stored as TinyInt, so the value runs from 0 to 255; no value is interpreted anywhere in
		/// this class.
		/// </summary>
		private byte _PrinterConnectionType;
		
		private byte _PrinterProcessedBy;
		
		private string _PrinterAddress;
		
		private string _Printer;
		
		private bool _PrintInRawMode;
		
		private byte _PrinterSkipLines;
		
		private string _PrinterPaperCutSequence;
		
		private string _RequestsReportName;
		
		private byte _RequestsPrinterCopies;
		
		private string _CancelationsReportName;
		
		private byte _CancelationsPrinterCopies;
		
		/// <summary>
		/// Foreign key for _PrinterDriver. The PrinterDriver setter keeps it in step, and the
		/// PrinterDriverID setter refuses direct changes once that reference is loaded or assigned.
		/// </summary>
		private System.Nullable<int> _PrinterDriverID;
		
		private System.Nullable<int> _FromTableNumber;
		
		private System.Nullable<int> _ToTableNumber;
		
		private System.Nullable<byte> _RequestPrintType;
		
		/// <summary>
		/// Foreign key for _PrinterDriver1, guarded and synced the same way by the PrinterDriver1
		/// setter.
		/// </summary>
		private System.Nullable<int> _RedirectedPrinterDriverID;
		
		/// <summary>
		/// The redirected settings mirror the printer settings above, but every column here is
		/// nullable, so a center can leave them empty.
		/// </summary>
		private System.Nullable<byte> _RedirectedPrinterConnectionType;
		
		private System.Nullable<byte> _RedirectedPrinterProcessedBy;
		
		private string _RedirectedPrinterAddress;
		
		private string _RedirectedPrinter;
		
		private System.Nullable<bool> _RedirectedPrintInRawMode;
		
		private System.Nullable<byte> _RedirectedPrinterSkipLines;
		
		private string _RedirectedPrinterPaperCutSequence;
		
		/// <summary>
		/// Child collections. The constructor builds each one with callbacks that fix up the
		/// child's PreparationCenter reference.
		/// </summary>
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories;
		
		private EntitySet<FireReasonPreparationCenter> _FireReasonPreparationCenters;
		
		private EntitySet<PreparationCenterCount> _PreparationCenterCounts;
		
		private EntitySet<ServiceZoneArticle> _ServiceZoneArticles;
		
		/// <summary>
		/// Holds the driver linked through PrinterDriverID.
		/// </summary>
		private EntityRef<PrinterDriver> _PrinterDriver;
		
		/// <summary>
		/// Holds the driver linked through RedirectedPrinterDriverID. It is exposed as
		/// PrinterDriver1 and mirrored in the driver's PreparationCenters1 collection.
		/// </summary>
		private EntityRef<PrinterDriver> _PrinterDriver1;
		
		public PreparationCenter()
		{
			// The attach and detach callbacks keep both sides consistent without the caller
			// touching the child. Adding a child to the collection sets child.PreparationCenter to
			// this center, and removing it sets that reference to null.
			this._DocumentDetailHistories = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories));
			this._FireReasonPreparationCenters = new EntitySet<FireReasonPreparationCenter>(new Action<FireReasonPreparationCenter>(this.attach_FireReasonPreparationCenters), new Action<FireReasonPreparationCenter>(this.detach_FireReasonPreparationCenters));
			this._PreparationCenterCounts = new EntitySet<PreparationCenterCount>(new Action<PreparationCenterCount>(this.attach_PreparationCenterCounts), new Action<PreparationCenterCount>(this.detach_PreparationCenterCounts));
			this._ServiceZoneArticles = new EntitySet<ServiceZoneArticle>(new Action<ServiceZoneArticle>(this.attach_ServiceZoneArticles), new Action<ServiceZoneArticle>(this.detach_ServiceZoneArticles));
			// An empty EntityRef holds no driver and has no value loaded or assigned. Until that
			// changes, the key setters accept new values.
			this._PrinterDriver = default(EntityRef<PrinterDriver>);
			this._PrinterDriver1 = default(EntityRef<PrinterDriver>);
		}
		
		/// <summary>
		/// Identity key filled by the database. IsDbGenerated plus AutoSync.OnInsert make LINQ to
		/// SQL read the new value back after an insert, so a new center holds 0 until it has been
		/// submitted.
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
				// Assigning the same value again raises no events, so the DataContext does not
				// mark the row as changed. Every scalar setter below uses the same guard.
				if ((this._ID != value))
				{
					// Changing must fire before the field is overwritten, so a tracker can still
					// capture the original value; every setter keeps this order.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The column is limited to 50 characters and must not be null, but the setter checks
		/// neither length nor null.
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// TinyInt columns map to byte, so this and the other byte settings range from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterConnectionType", DbType="TinyInt NOT NULL")]
		public byte PrinterConnectionType
		{
			get
			{
				return this._PrinterConnectionType;
			}
			set
			{
				if ((this._PrinterConnectionType != value))
				{
					this.SendPropertyChanging();
					this._PrinterConnectionType = value;
					this.SendPropertyChanged("PrinterConnectionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterProcessedBy", DbType="TinyInt NOT NULL")]
		public byte PrinterProcessedBy
		{
			get
			{
				return this._PrinterProcessedBy;
			}
			set
			{
				if ((this._PrinterProcessedBy != value))
				{
					this.SendPropertyChanging();
					this._PrinterProcessedBy = value;
					this.SendPropertyChanged("PrinterProcessedBy");
				}
			}
		}
		
		/// <summary>
		/// PrinterAddress, Printer and PrinterPaperCutSequence are each limited to 100 characters
		/// and must not be null; the setters check neither limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterAddress", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PrinterAddress
		{
			get
			{
				return this._PrinterAddress;
			}
			set
			{
				if ((this._PrinterAddress != value))
				{
					this.SendPropertyChanging();
					this._PrinterAddress = value;
					this.SendPropertyChanged("PrinterAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Printer", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Printer
		{
			get
			{
				return this._Printer;
			}
			set
			{
				if ((this._Printer != value))
				{
					this.SendPropertyChanging();
					this._Printer = value;
					this.SendPropertyChanged("Printer");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool here, while RedirectedPrintInRawMode uses bool? so that it can
		/// stay empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintInRawMode", DbType="Bit NOT NULL")]
		public bool PrintInRawMode
		{
			get
			{
				return this._PrintInRawMode;
			}
			set
			{
				if ((this._PrintInRawMode != value))
				{
					this.SendPropertyChanging();
					this._PrintInRawMode = value;
					this.SendPropertyChanged("PrintInRawMode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterSkipLines", DbType="TinyInt NOT NULL")]
		public byte PrinterSkipLines
		{
			get
			{
				return this._PrinterSkipLines;
			}
			set
			{
				if ((this._PrinterSkipLines != value))
				{
					this.SendPropertyChanging();
					this._PrinterSkipLines = value;
					this.SendPropertyChanged("PrinterSkipLines");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterPaperCutSequence", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PrinterPaperCutSequence
		{
			get
			{
				return this._PrinterPaperCutSequence;
			}
			set
			{
				if ((this._PrinterPaperCutSequence != value))
				{
					this.SendPropertyChanging();
					this._PrinterPaperCutSequence = value;
					this.SendPropertyChanged("PrinterPaperCutSequence");
				}
			}
		}
		
		/// <summary>
		/// Up to 200 characters and non-null. Requests and cancelations each have their own report
		/// name and copy count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestsReportName", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string RequestsReportName
		{
			get
			{
				return this._RequestsReportName;
			}
			set
			{
				if ((this._RequestsReportName != value))
				{
					this.SendPropertyChanging();
					this._RequestsReportName = value;
					this.SendPropertyChanged("RequestsReportName");
				}
			}
		}
		
		/// <summary>
		/// Copy counts are bytes, so they can go up to 255; the setter also accepts 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestsPrinterCopies", DbType="TinyInt NOT NULL")]
		public byte RequestsPrinterCopies
		{
			get
			{
				return this._RequestsPrinterCopies;
			}
			set
			{
				if ((this._RequestsPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._RequestsPrinterCopies = value;
					this.SendPropertyChanged("RequestsPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CancelationsReportName", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string CancelationsReportName
		{
			get
			{
				return this._CancelationsReportName;
			}
			set
			{
				if ((this._CancelationsReportName != value))
				{
					this.SendPropertyChanging();
					this._CancelationsReportName = value;
					this.SendPropertyChanged("CancelationsReportName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CancelationsPrinterCopies", DbType="TinyInt NOT NULL")]
		public byte CancelationsPrinterCopies
		{
			get
			{
				return this._CancelationsPrinterCopies;
			}
			set
			{
				if ((this._CancelationsPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._CancelationsPrinterCopies = value;
					this.SendPropertyChanged("CancelationsPrinterCopies");
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key to PrinterDriver.ID; null means no driver is linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterDriverID", DbType="Int")]
		public System.Nullable<int> PrinterDriverID
		{
			get
			{
				return this._PrinterDriverID;
			}
			set
			{
				if ((this._PrinterDriverID != value))
				{
					// Once the PrinterDriver reference has been loaded or assigned, changing the
					// raw key would make it disagree with that entity, so this throws instead. To
					// change the link, assign PrinterDriver, which updates this field itself.
					if (this._PrinterDriver.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PrinterDriverID = value;
					this.SendPropertyChanged("PrinterDriverID");
				}
			}
		}
		
		/// <summary>
		/// FromTableNumber and ToTableNumber are each optional. The setters accept any pair,
		/// including null on either side.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromTableNumber", DbType="Int")]
		public System.Nullable<int> FromTableNumber
		{
			get
			{
				return this._FromTableNumber;
			}
			set
			{
				if ((this._FromTableNumber != value))
				{
					this.SendPropertyChanging();
					this._FromTableNumber = value;
					this.SendPropertyChanged("FromTableNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToTableNumber", DbType="Int")]
		public System.Nullable<int> ToTableNumber
		{
			get
			{
				return this._ToTableNumber;
			}
			set
			{
				if ((this._ToTableNumber != value))
				{
					this.SendPropertyChanging();
					this._ToTableNumber = value;
					this.SendPropertyChanged("ToTableNumber");
				}
			}
		}
		
		/// <summary>
		/// The != test on nullables treats null and null as equal but null and 0 as different. So
		/// changing from null to 0 raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestPrintType", DbType="TinyInt")]
		public System.Nullable<byte> RequestPrintType
		{
			get
			{
				return this._RequestPrintType;
			}
			set
			{
				if ((this._RequestPrintType != value))
				{
					this.SendPropertyChanging();
					this._RequestPrintType = value;
					this.SendPropertyChanged("RequestPrintType");
				}
			}
		}
		
		/// <summary>
		/// Second foreign key to PrinterDriver.ID, linked to PrinterDriver1 rather than to
		/// PrinterDriver.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterDriverID", DbType="Int")]
		public System.Nullable<int> RedirectedPrinterDriverID
		{
			get
			{
				return this._RedirectedPrinterDriverID;
			}
			set
			{
				if ((this._RedirectedPrinterDriverID != value))
				{
					// Same guard as in PrinterDriverID, but it checks _PrinterDriver1.
					if (this._PrinterDriver1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RedirectedPrinterDriverID = value;
					this.SendPropertyChanged("RedirectedPrinterDriverID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterConnectionType", DbType="TinyInt")]
		public System.Nullable<byte> RedirectedPrinterConnectionType
		{
			get
			{
				return this._RedirectedPrinterConnectionType;
			}
			set
			{
				if ((this._RedirectedPrinterConnectionType != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinterConnectionType = value;
					this.SendPropertyChanged("RedirectedPrinterConnectionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterProcessedBy", DbType="TinyInt")]
		public System.Nullable<byte> RedirectedPrinterProcessedBy
		{
			get
			{
				return this._RedirectedPrinterProcessedBy;
			}
			set
			{
				if ((this._RedirectedPrinterProcessedBy != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinterProcessedBy = value;
					this.SendPropertyChanged("RedirectedPrinterProcessedBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterAddress", DbType="NVarChar(100)")]
		public string RedirectedPrinterAddress
		{
			get
			{
				return this._RedirectedPrinterAddress;
			}
			set
			{
				if ((this._RedirectedPrinterAddress != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinterAddress = value;
					this.SendPropertyChanged("RedirectedPrinterAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinter", DbType="NVarChar(100)")]
		public string RedirectedPrinter
		{
			get
			{
				return this._RedirectedPrinter;
			}
			set
			{
				if ((this._RedirectedPrinter != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinter = value;
					this.SendPropertyChanged("RedirectedPrinter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrintInRawMode", DbType="Bit")]
		public System.Nullable<bool> RedirectedPrintInRawMode
		{
			get
			{
				return this._RedirectedPrintInRawMode;
			}
			set
			{
				if ((this._RedirectedPrintInRawMode != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrintInRawMode = value;
					this.SendPropertyChanged("RedirectedPrintInRawMode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterSkipLines", DbType="TinyInt")]
		public System.Nullable<byte> RedirectedPrinterSkipLines
		{
			get
			{
				return this._RedirectedPrinterSkipLines;
			}
			set
			{
				if ((this._RedirectedPrinterSkipLines != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinterSkipLines = value;
					this.SendPropertyChanged("RedirectedPrinterSkipLines");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedirectedPrinterPaperCutSequence", DbType="NVarChar(100)")]
		public string RedirectedPrinterPaperCutSequence
		{
			get
			{
				return this._RedirectedPrinterPaperCutSequence;
			}
			set
			{
				if ((this._RedirectedPrinterPaperCutSequence != value))
				{
					this.SendPropertyChanging();
					this._RedirectedPrinterPaperCutSequence = value;
					this.SendPropertyChanged("RedirectedPrinterPaperCutSequence");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: the child rows whose PreparationCenterID equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_DocumentDetailHistory", Storage="_DocumentDetailHistories", ThisKey="ID", OtherKey="PreparationCenterID")]
		public EntitySet<DocumentDetailHistory> DocumentDetailHistories
		{
			get
			{
				return this._DocumentDetailHistories;
			}
			set
			{
				// Assign swaps in the given children rather than replacing the EntitySet object,
				// so the attach and detach callbacks set in the constructor stay in place.
				this._DocumentDetailHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_FireReasonPreparationCenter", Storage="_FireReasonPreparationCenters", ThisKey="ID", OtherKey="PreparationCenterID")]
		public EntitySet<FireReasonPreparationCenter> FireReasonPreparationCenters
		{
			get
			{
				return this._FireReasonPreparationCenters;
			}
			set
			{
				this._FireReasonPreparationCenters.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_PreparationCenterCount", Storage="_PreparationCenterCounts", ThisKey="ID", OtherKey="PreparationCenterID")]
		public EntitySet<PreparationCenterCount> PreparationCenterCounts
		{
			get
			{
				return this._PreparationCenterCounts;
			}
			set
			{
				this._PreparationCenterCounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_ServiceZoneArticle", Storage="_ServiceZoneArticles", ThisKey="ID", OtherKey="PreparationCenterID")]
		public EntitySet<ServiceZoneArticle> ServiceZoneArticles
		{
			get
			{
				return this._ServiceZoneArticles;
			}
			set
			{
				this._ServiceZoneArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side of the PrinterDriver_PreparationCenter link, matching PrinterDriverID
		/// to PrinterDriver.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_PreparationCenter", Storage="_PrinterDriver", ThisKey="PrinterDriverID", OtherKey="ID", IsForeignKey=true)]
		public PrinterDriver PrinterDriver
		{
			get
			{
				return this._PrinterDriver.Entity;
			}
			set
			{
				PrinterDriver previousValue = this._PrinterDriver.Entity;
				// The second test lets an assignment through while the reference has never been
				// loaded or assigned, even when the value matches. That first assignment marks the
				// reference as assigned and syncs the key.
				if (((previousValue != value) 
							|| (this._PrinterDriver.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old driver's
						// PreparationCenters.Remove runs. Any call back into this setter then
						// finds no old driver left to detach.
						this._PrinterDriver.Entity = null;
						previousValue.PreparationCenters.Remove(this);
					}
					this._PrinterDriver.Entity = value;
					if ((value != null))
					{
						// Adding this center to the new driver's collection and copying value.ID
						// keeps both objects and the raw key consistent. The ID is read at this
						// moment.
						value.PreparationCenters.Add(this);
						this._PrinterDriverID = value.ID;
					}
					else
					{
						// Unlinking sets the key to null, which the nullable column allows.
						this._PrinterDriverID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PrinterDriver");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as PrinterDriver, but it works on RedirectedPrinterDriverID and the
		/// driver's PreparationCenters1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_PreparationCenter1", Storage="_PrinterDriver1", ThisKey="RedirectedPrinterDriverID", OtherKey="ID", IsForeignKey=true)]
		public PrinterDriver PrinterDriver1
		{
			get
			{
				return this._PrinterDriver1.Entity;
			}
			set
			{
				PrinterDriver previousValue = this._PrinterDriver1.Entity;
				if (((previousValue != value) 
							|| (this._PrinterDriver1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PrinterDriver1.Entity = null;
						previousValue.PreparationCenters1.Remove(this);
					}
					this._PrinterDriver1.Entity = value;
					if ((value != null))
					{
						value.PreparationCenters1.Add(this);
						this._RedirectedPrinterDriverID = value.ID;
					}
					else
					{
						this._RedirectedPrinterDriverID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PrinterDriver1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any change. Every setter calls it, and so do the attach and detach
		/// callbacks, so adding or removing a child also marks this center as about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call because the property name differs from call to call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by _DocumentDetailHistories when a child is added; it points the child's
		/// back-reference at this center. The other attach callbacks below have the same shape.
		/// </summary>
		private void attach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = this;
		}
		
		/// <summary>
		/// Called on removal. Clearing the child's reference unlinks it from this center, and the
		/// other detach callbacks do the same.
		/// </summary>
		private void detach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = null;
		}
		
		private void attach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = this;
		}
		
		private void detach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = null;
		}
		
		private void attach_PreparationCenterCounts(PreparationCenterCount entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = this;
		}
		
		private void detach_PreparationCenterCounts(PreparationCenterCount entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = null;
		}
		
		private void attach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = this;
		}
		
		private void detach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.PreparationCenter = null;
		}
	}
}
#pragma warning restore 1591
