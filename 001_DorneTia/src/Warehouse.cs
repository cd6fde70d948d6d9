#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Classe que representa um armazém de uma empresa
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Warehouse")]
	public partial class Warehouse : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		private short _WarehouseCode;
		private string _Suffix;
		private string _Designation;
		private bool _IsActive;
		private System.Data.Linq.Binary _DBTimeStamp;
		private System.Nullable<short> _CodeForAccountingExport;
		private bool _AutomaticInventory;
		private bool _AutomaticInventorySetStockToZero;
		private bool _AutomaticInventoryIncludeWarehouseArticlesOnly;
		private bool _AutomaticInventoryIncludeInactiveArticles;
		
		private EntitySet<WarehouseVehicle> _WarehouseVehicles;
		
		private EntitySet<ArticleComposition> _ArticleCompositions;
		
		private EntitySet<ArticleStock> _ArticleStocks;
		
		private EntitySet<AutomaticInventoryQueue> _AutomaticInventoryQueues;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentHeader> _DocumentHeaders1;
		
		private EntitySet<DocumentNumbering> _DocumentNumberings;
		
		private EntitySet<DocumentType> _DocumentTypes;
		
		private EntitySet<DocumentType> _DocumentTypes1;
		
		private EntitySet<Entity> _Entities;
		
		private EntitySet<Entity> _Entities1;
		
		private EntitySet<InventoryHeader> _InventoryHeaders;
		
		private EntitySet<ServiceZone> _ServiceZones;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnWarehouseCodeChanging(short value);
    partial void OnWarehouseCodeChanged();
    partial void OnSuffixChanging(string value);
    partial void OnSuffixChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnCodeForAccountingExportChanging(short? value);
    partial void OnCodeForAccountingExportChanged();
    partial void OnAutomaticInventoryChanging(bool value);
    partial void OnAutomaticInventoryChanged();
    partial void OnAutomaticInventorySetStockToZeroChanging(bool value);
    partial void OnAutomaticInventorySetStockToZeroChanged();
    partial void OnAutomaticInventoryIncludeWarehouseArticlesOnlyChanging(bool value);
    partial void OnAutomaticInventoryIncludeWarehouseArticlesOnlyChanged();
    partial void OnAutomaticInventoryIncludeInactiveArticlesChanging(bool value);
    partial void OnAutomaticInventoryIncludeInactiveArticlesChanged();
    #endregion
		
		public Warehouse()
		{
			this._WarehouseVehicles = new EntitySet<WarehouseVehicle>(new Action<WarehouseVehicle>(this.attach_WarehouseVehicles), new Action<WarehouseVehicle>(this.detach_WarehouseVehicles));
			this._ArticleCompositions = new EntitySet<ArticleComposition>(new Action<ArticleComposition>(this.attach_ArticleCompositions), new Action<ArticleComposition>(this.detach_ArticleCompositions));
			this._ArticleStocks = new EntitySet<ArticleStock>(new Action<ArticleStock>(this.attach_ArticleStocks), new Action<ArticleStock>(this.detach_ArticleStocks));
			this._AutomaticInventoryQueues = new EntitySet<AutomaticInventoryQueue>(new Action<AutomaticInventoryQueue>(this.attach_AutomaticInventoryQueues), new Action<AutomaticInventoryQueue>(this.detach_AutomaticInventoryQueues));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentHeaders1 = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders1), new Action<DocumentHeader>(this.detach_DocumentHeaders1));
			this._DocumentNumberings = new EntitySet<DocumentNumbering>(new Action<DocumentNumbering>(this.attach_DocumentNumberings), new Action<DocumentNumbering>(this.detach_DocumentNumberings));
			this._DocumentTypes = new EntitySet<DocumentType>(new Action<DocumentType>(this.attach_DocumentTypes), new Action<DocumentType>(this.detach_DocumentTypes));
			this._DocumentTypes1 = new EntitySet<DocumentType>(new Action<DocumentType>(this.attach_DocumentTypes1), new Action<DocumentType>(this.detach_DocumentTypes1));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._Entities1 = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities1), new Action<Entity>(this.detach_Entities1));
			this._InventoryHeaders = new EntitySet<InventoryHeader>(new Action<InventoryHeader>(this.attach_InventoryHeaders), new Action<InventoryHeader>(this.detach_InventoryHeaders));
			this._ServiceZones = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones), new Action<ServiceZone>(this.detach_ServiceZones));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCode", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnWarehouseCodeChanging(value);
					this.SendPropertyChanging();
					this._WarehouseCode = value;
					this.SendPropertyChanged("WarehouseCode");
					this.OnWarehouseCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Suffix", DbType="NVarChar(4) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Suffix
		{
			get
			{
				return this._Suffix;
			}
			set
			{
				if ((this._Suffix != value))
				{
					this.OnSuffixChanging(value);
					this.SendPropertyChanging();
					this._Suffix = value;
					this.SendPropertyChanged("Suffix");
					this.OnSuffixChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(40) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeForAccountingExport", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> CodeForAccountingExport
		{
			get
			{
				return this._CodeForAccountingExport;
			}
			set
			{
				if ((this._CodeForAccountingExport != value))
				{
					this.OnCodeForAccountingExportChanging(value);
					this.SendPropertyChanging();
					this._CodeForAccountingExport = value;
					this.SendPropertyChanged("CodeForAccountingExport");
					this.OnCodeForAccountingExportChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticInventory", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticInventory
		{
			get
			{
				return this._AutomaticInventory;
			}
			set
			{
				if ((this._AutomaticInventory != value))
				{
					this.OnAutomaticInventoryChanging(value);
					this.SendPropertyChanging();
					this._AutomaticInventory = value;
					this.SendPropertyChanged("AutomaticInventory");
					this.OnAutomaticInventoryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticInventorySetStockToZero", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticInventorySetStockToZero
		{
			get
			{
				return this._AutomaticInventorySetStockToZero;
			}
			set
			{
				if ((this._AutomaticInventorySetStockToZero != value))
				{
					this.OnAutomaticInventorySetStockToZeroChanging(value);
					this.SendPropertyChanging();
					this._AutomaticInventorySetStockToZero = value;
					this.SendPropertyChanged("AutomaticInventorySetStockToZero");
					this.OnAutomaticInventorySetStockToZeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticInventoryIncludeWarehouseArticlesOnly", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticInventoryIncludeWarehouseArticlesOnly
		{
			get
			{
				return this._AutomaticInventoryIncludeWarehouseArticlesOnly;
			}
			set
			{
				if ((this._AutomaticInventoryIncludeWarehouseArticlesOnly != value))
				{
					this.OnAutomaticInventoryIncludeWarehouseArticlesOnlyChanging(value);
					this.SendPropertyChanging();
					this._AutomaticInventoryIncludeWarehouseArticlesOnly = value;
					this.SendPropertyChanged("AutomaticInventoryIncludeWarehouseArticlesOnly");
					this.OnAutomaticInventoryIncludeWarehouseArticlesOnlyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticInventoryIncludeInactiveArticles", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticInventoryIncludeInactiveArticles
		{
			get
			{
				return this._AutomaticInventoryIncludeInactiveArticles;
			}
			set
			{
				if ((this._AutomaticInventoryIncludeInactiveArticles != value))
				{
					this.OnAutomaticInventoryIncludeInactiveArticlesChanging(value);
					this.SendPropertyChanging();
					this._AutomaticInventoryIncludeInactiveArticles = value;
					this.SendPropertyChanged("AutomaticInventoryIncludeInactiveArticles");
					this.OnAutomaticInventoryIncludeInactiveArticlesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_WarehouseVehicle", Storage="_WarehouseVehicles", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<WarehouseVehicle> WarehouseVehicles
		{
			get
			{
				return this._WarehouseVehicles;
			}
			set
			{
				this._WarehouseVehicles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_ArticleComposition", Storage="_ArticleCompositions", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<ArticleComposition> ArticleCompositions
		{
			get
			{
				return this._ArticleCompositions;
			}
			set
			{
				this._ArticleCompositions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_ArticleStock", Storage="_ArticleStocks", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<ArticleStock> ArticleStocks
		{
			get
			{
				return this._ArticleStocks;
			}
			set
			{
				this._ArticleStocks.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_AutomaticInventoryQueue", Storage="_AutomaticInventoryQueues", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<AutomaticInventoryQueue> AutomaticInventoryQueues
		{
			get
			{
				return this._AutomaticInventoryQueues;
			}
			set
			{
				this._AutomaticInventoryQueues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="SourceWarehouseID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="SourceWarehouseID")]
		public EntitySet<DocumentDetailComposition> DocumentDetailCompositions
		{
			get
			{
				return this._DocumentDetailCompositions;
			}
			set
			{
				this._DocumentDetailCompositions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="SourceWarehouseID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentHeader1", Storage="_DocumentHeaders1", ThisKey="ID", OtherKey="TargetWarehouseID")]
		public EntitySet<DocumentHeader> DocumentHeaders1
		{
			get
			{
				return this._DocumentHeaders1;
			}
			set
			{
				this._DocumentHeaders1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentNumbering", Storage="_DocumentNumberings", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<DocumentNumbering> DocumentNumberings
		{
			get
			{
				return this._DocumentNumberings;
			}
			set
			{
				this._DocumentNumberings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentType", Storage="_DocumentTypes", ThisKey="ID", OtherKey="SourceWarehouseID")]
		public EntitySet<DocumentType> DocumentTypes
		{
			get
			{
				return this._DocumentTypes;
			}
			set
			{
				this._DocumentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentType1", Storage="_DocumentTypes1", ThisKey="ID", OtherKey="TargetWarehouseID")]
		public EntitySet<DocumentType> DocumentTypes1
		{
			get
			{
				return this._DocumentTypes1;
			}
			set
			{
				this._DocumentTypes1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_Entity", Storage="_Entities", ThisKey="ID", OtherKey="SourceWarehouseID")]
		public EntitySet<Entity> Entities
		{
			get
			{
				return this._Entities;
			}
			set
			{
				this._Entities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_Entity1", Storage="_Entities1", ThisKey="ID", OtherKey="TargetWarehouseID")]
		public EntitySet<Entity> Entities1
		{
			get
			{
				return this._Entities1;
			}
			set
			{
				this._Entities1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_InventoryHeader", Storage="_InventoryHeaders", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<InventoryHeader> InventoryHeaders
		{
			get
			{
				return this._InventoryHeaders;
			}
			set
			{
				this._InventoryHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_ServiceZone", Storage="_ServiceZones", ThisKey="ID", OtherKey="WarehouseID")]
		public EntitySet<ServiceZone> ServiceZones
		{
			get
			{
				return this._ServiceZones;
			}
			set
			{
				this._ServiceZones.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_WarehouseVehicles(WarehouseVehicle entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_WarehouseVehicles(WarehouseVehicle entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_ArticleCompositions(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_ArticleCompositions(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_AutomaticInventoryQueues(AutomaticInventoryQueue entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_AutomaticInventoryQueues(AutomaticInventoryQueue entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = this;
		}
		
		private void detach_DocumentHeaders1(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = null;
		}
		
		private void attach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentTypes(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_DocumentTypes(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_DocumentTypes1(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = this;
		}
		
		private void detach_DocumentTypes1(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = null;
		}
		
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_Entities1(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = this;
		}
		
		private void detach_Entities1(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse1 = null;
		}
		
		private void attach_InventoryHeaders(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_InventoryHeaders(InventoryHeader entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
		
		private void attach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = this;
		}
		
		private void detach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.Warehouse = null;
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewAccountingInterfaceExportLog")]
	public class ViewAccountingInterfaceExportLog
	{
		private int _ID;
		
		private System.DateTime _OSDateTime;
		
		private System.DateTime _ApplicationDate;
		
		private System.Nullable<int> _UserAccountID;
		
		private System.Nullable<int> _TerminalConfigurationID;
		
		private System.DateTime _StartDate;
		
		private System.DateTime _EndDate;
		
		private byte _ExportContent;
		
		private byte _ExportResult;
		
		private string _Filename;
		
		private System.Nullable<int> _EventLogID;
		
		private System.Nullable<int> _EmailLogID;
		
		private string _DocumentTypeFromCode;
		
		private string _DocumentTypeToCode;
		
		private string _UserLogin;
		
		private string _UserName;
		
		private int _TerminalConfigurationCode;
		
		public ViewAccountingInterfaceExportLog()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime OSDateTime
		{
			get
			{
				return this._OSDateTime;
			}
			set
			{
				if ((this._OSDateTime != value))
				{
					this._OSDateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationDate", DbType="DateTime NOT NULL")]
		public System.DateTime ApplicationDate
		{
			get
			{
				return this._ApplicationDate;
			}
			set
			{
				if ((this._ApplicationDate != value))
				{
					this._ApplicationDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int")]
		public System.Nullable<int> UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					this._UserAccountID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int")]
		public System.Nullable<int> TerminalConfigurationID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime NOT NULL")]
		public System.DateTime StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this._StartDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndDate", DbType="DateTime NOT NULL")]
		public System.DateTime EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this._EndDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportContent", DbType="TinyInt NOT NULL")]
		public byte ExportContent
		{
			get
			{
				return this._ExportContent;
			}
			set
			{
				if ((this._ExportContent != value))
				{
					this._ExportContent = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportResult", DbType="TinyInt NOT NULL")]
		public byte ExportResult
		{
			get
			{
				return this._ExportResult;
			}
			set
			{
				if ((this._ExportResult != value))
				{
					this._ExportResult = value;
				}
			}
		}
		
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
					this._Filename = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
		public System.Nullable<int> EventLogID
		{
			get
			{
				return this._EventLogID;
			}
			set
			{
				if ((this._EventLogID != value))
				{
					this._EventLogID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailLogID", DbType="Int")]
		public System.Nullable<int> EmailLogID
		{
			get
			{
				return this._EmailLogID;
			}
			set
			{
				if ((this._EmailLogID != value))
				{
					this._EmailLogID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeFromCode", DbType="NVarChar(3)")]
		public string DocumentTypeFromCode
		{
			get
			{
				return this._DocumentTypeFromCode;
			}
			set
			{
				if ((this._DocumentTypeFromCode != value))
				{
					this._DocumentTypeFromCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeToCode", DbType="NVarChar(3)")]
		public string DocumentTypeToCode
		{
			get
			{
				return this._DocumentTypeToCode;
			}
			set
			{
				if ((this._DocumentTypeToCode != value))
				{
					this._DocumentTypeToCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this._UserLogin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this._UserName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationCode", DbType="Int NOT NULL")]
		public int TerminalConfigurationCode
		{
			get
			{
				return this._TerminalConfigurationCode;
			}
			set
			{
				if ((this._TerminalConfigurationCode != value))
				{
					this._TerminalConfigurationCode = value;
				}
			}
		}
	}

}
#pragma warning restore 1591
