namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SubSubFamily")]
	public class SubSubFamily : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _SubFamilyID;
		
		private int _Code;
		
		private string _Designation;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private EntitySet<Article> _Articles;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;
		
		private EntitySet<SubSubSubFamily> _SubSubSubFamilies;
		
		private EntityRef<SubFamily> _SubFamily;
		
		public SubSubFamily()
		{
			this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(this.attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(this.detach_PMSInterfaceSubDepartmentRelations));
			this._SubSubSubFamilies = new EntitySet<SubSubSubFamily>(new Action<SubSubSubFamily>(this.attach_SubSubSubFamilies), new Action<SubSubSubFamily>(this.detach_SubSubSubFamilies));
			this._SubFamily = default(EntityRef<SubFamily>);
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SubFamilyID
		{
			get
			{
				return this._SubFamilyID;
			}
			set
			{
				if ((this._SubFamilyID != value))
				{
					if (this._SubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SubFamilyID = value;
					this.SendPropertyChanged("SubFamilyID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Code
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_Article", Storage="_Articles", ThisKey="ID", OtherKey="SubSubFamilyID")]
		public EntitySet<Article> Articles
		{
			get
			{
				return this._Articles;
			}
			set
			{
				this._Articles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="SubSubFamilyID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="SubSubFamilyID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterfaceSubDepartmentRelations", ThisKey="ID", OtherKey="SubSubFamilyID")]
		public EntitySet<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
		{
			get
			{
				return this._PMSInterfaceSubDepartmentRelations;
			}
			set
			{
				this._PMSInterfaceSubDepartmentRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_SubSubSubFamily", Storage="_SubSubSubFamilies", ThisKey="ID", OtherKey="SubSubFamilyID")]
		public EntitySet<SubSubSubFamily> SubSubSubFamilies
		{
			get
			{
				return this._SubSubSubFamilies;
			}
			set
			{
				this._SubSubSubFamilies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubFamily_SubSubFamily", Storage="_SubFamily", ThisKey="SubFamilyID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public SubFamily SubFamily
		{
			get
			{
				return this._SubFamily.Entity;
			}
			set
			{
				SubFamily previousValue = this._SubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubFamily.Entity = null;
						previousValue.SubSubFamilies.Remove(this);
					}
					this._SubFamily.Entity = value;
					if ((value != null))
					{
						value.SubSubFamilies.Add(this);
						this._SubFamilyID = value.ID;
					}
					else
					{
						this._SubFamilyID = default(int);
					}
					this.SendPropertyChanged("SubFamily");
				}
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
		
		private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = this;
		}
		
		private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = null;
		}
		
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = this;
		}
		
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = null;
		}
		
		private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = this;
		}
		
		private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = null;
		}
		
		private void attach_SubSubSubFamilies(SubSubSubFamily entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = this;
		}
		
		private void detach_SubSubSubFamilies(SubSubSubFamily entity)
		{
			this.SendPropertyChanging();
			entity.SubSubFamily = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SubSubSubFamily")]
	public class SubSubSubFamily : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _SubSubFamilyID;
		
		private int _Code;
		
		private string _Designation;
		
		private EntitySet<Article> _Articles;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntityRef<SubSubFamily> _SubSubFamily;
		
		public SubSubSubFamily()
		{
			this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._SubSubFamily = default(EntityRef<SubSubFamily>);
		}
		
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyID", DbType="Int NOT NULL")]
		public int SubSubFamilyID
		{
			get
			{
				return this._SubSubFamilyID;
			}
			set
			{
				if ((this._SubSubFamilyID != value))
				{
					if (this._SubSubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SubSubFamilyID = value;
					this.SendPropertyChanged("SubSubFamilyID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_Article", Storage="_Articles", ThisKey="ID", OtherKey="SubSubSubFamilyID")]
		public EntitySet<Article> Articles
		{
			get
			{
				return this._Articles;
			}
			set
			{
				this._Articles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="SubSubSubFamilyID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="SubSubSubFamilyID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_SubSubSubFamily", Storage="_SubSubFamily", ThisKey="SubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubSubFamily SubSubFamily
		{
			get
			{
				return this._SubSubFamily.Entity;
			}
			set
			{
				SubSubFamily previousValue = this._SubSubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubSubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubFamily.Entity = null;
						previousValue.SubSubSubFamilies.Remove(this);
					}
					this._SubSubFamily.Entity = value;
					if ((value != null))
					{
						value.SubSubSubFamilies.Add(this);
						this._SubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubFamilyID = default(int);
					}
					this.SendPropertyChanged("SubSubFamily");
				}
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
		
		private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = this;
		}
		
		private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = null;
		}
		
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = this;
		}
		
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.SubSubSubFamily = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableRelation")]
	public class TableRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TableNumber;
		
		private int _ServiceZoneID;
		
		private int _DocumentHeaderID;
		
		private System.DateTime _CreateDateTime;
		
		private int _CreateUserAccountID;
		
		private int _CreateTerminalConfigurationID;
		
		private byte _Status;
		
		private System.DateTime _StatusDateTime;
		
		private int _StatusUserAccountID;
		
		private int _StatusTerminalConfigurationID;
		
		private string _TableAlias;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration1;
		
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<UserAccount> _UserAccount1;
		
		public TableRelation()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._TerminalConfiguration1 = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserAccount1 = default(EntityRef<UserAccount>);
		}
		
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableNumber", DbType="Int NOT NULL")]
		public int TableNumber
		{
			get
			{
				return this._TableNumber;
			}
			set
			{
				if ((this._TableNumber != value))
				{
					this.SendPropertyChanging();
					this._TableNumber = value;
					this.SendPropertyChanged("TableNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL")]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDateTime
		{
			get
			{
				return this._CreateDateTime;
			}
			set
			{
				if ((this._CreateDateTime != value))
				{
					this.SendPropertyChanging();
					this._CreateDateTime = value;
					this.SendPropertyChanged("CreateDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateUserAccountID", DbType="Int NOT NULL")]
		public int CreateUserAccountID
		{
			get
			{
				return this._CreateUserAccountID;
			}
			set
			{
				if ((this._CreateUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreateUserAccountID = value;
					this.SendPropertyChanged("CreateUserAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateTerminalConfigurationID", DbType="Int NOT NULL")]
		public int CreateTerminalConfigurationID
		{
			get
			{
				return this._CreateTerminalConfigurationID;
			}
			set
			{
				if ((this._CreateTerminalConfigurationID != value))
				{
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreateTerminalConfigurationID = value;
					this.SendPropertyChanged("CreateTerminalConfigurationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime StatusDateTime
		{
			get
			{
				return this._StatusDateTime;
			}
			set
			{
				if ((this._StatusDateTime != value))
				{
					this.SendPropertyChanging();
					this._StatusDateTime = value;
					this.SendPropertyChanged("StatusDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusUserAccountID", DbType="Int NOT NULL")]
		public int StatusUserAccountID
		{
			get
			{
				return this._StatusUserAccountID;
			}
			set
			{
				if ((this._StatusUserAccountID != value))
				{
					if (this._UserAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StatusUserAccountID = value;
					this.SendPropertyChanged("StatusUserAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatusTerminalConfigurationID", DbType="Int NOT NULL")]
		public int StatusTerminalConfigurationID
		{
			get
			{
				return this._StatusTerminalConfigurationID;
			}
			set
			{
				if ((this._StatusTerminalConfigurationID != value))
				{
					if (this._TerminalConfiguration1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StatusTerminalConfigurationID = value;
					this.SendPropertyChanged("StatusTerminalConfigurationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableAlias", DbType="NVarChar(25)")]
		public string TableAlias
		{
			get
			{
				return this._TableAlias;
			}
			set
			{
				if ((this._TableAlias != value))
				{
					this.SendPropertyChanging();
					this._TableAlias = value;
					this.SendPropertyChanged("TableAlias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_TableRelation", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.TableRelations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.TableRelations.Add(this);
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_TableRelation", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.TableRelations.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.TableRelations.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TableRelation", Storage="_TerminalConfiguration", ThisKey="CreateTerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration.Entity = null;
						previousValue.TableRelations.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.TableRelations.Add(this);
						this._CreateTerminalConfigurationID = value.ID;
					}
					else
					{
						this._CreateTerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TableRelation1", Storage="_TerminalConfiguration1", ThisKey="StatusTerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration1
		{
			get
			{
				return this._TerminalConfiguration1.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration1.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration1.Entity = null;
						previousValue.TableRelations1.Remove(this);
					}
					this._TerminalConfiguration1.Entity = value;
					if ((value != null))
					{
						value.TableRelations1.Add(this);
						this._StatusTerminalConfigurationID = value.ID;
					}
					else
					{
						this._StatusTerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TableRelation", Storage="_UserAccount", ThisKey="CreateUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.TableRelations.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.TableRelations.Add(this);
						this._CreateUserAccountID = value.ID;
					}
					else
					{
						this._CreateUserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_TableRelation1", Storage="_UserAccount1", ThisKey="StatusUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount1
		{
			get
			{
				return this._UserAccount1.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount1.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount1.Entity = null;
						previousValue.TableRelations1.Remove(this);
					}
					this._UserAccount1.Entity = value;
					if ((value != null))
					{
						value.TableRelations1.Add(this);
						this._StatusUserAccountID = value.ID;
					}
					else
					{
						this._StatusUserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount1");
				}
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
	}
}
