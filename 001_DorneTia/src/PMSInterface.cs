/*
 * Maps one row of the dbo.PMSInterface table for LINQ to SQL, exposing its scalar columns as
 * change-notifying properties and its eight one-to-many child collections as EntitySets keyed by
 * ID. Every scalar setter does nothing when the value is unchanged; otherwise it raises
 * PropertyChanging before writing the field and PropertyChanged after, so a change tracker
 * listening on INotifyPropertyChanging can record the original value first. The constructor wires
 * each EntitySet to an attach/detach callback pair, and those callbacks set or clear the
 * back-reference on the child, which keeps both ends of each relation consistent.
 * DocumentHeaderPayment appears twice because it links here through two different foreign-key
 * columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

namespace DorneTia
{
	[Table(Name="dbo.PMSInterface")]
	public class PMSInterface : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every changing notification reuses this one instance with an empty property name, so a
		/// listener learns that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private byte _Type;
		
		private string _WebserviceURL;
		
		private string _WebserviceLogin;
		
		private string _WebservicePassword;
		
		private string _UserLogin;
		
		private int _TerminalNumber;
		
		private bool _RegisterWalkByTransactions;
		
		private bool _ShowGuestList;
		
		private string _RevenuesSubDepartmentCode;
		
		private string _PaymentsSubDepartmentCode;
		
		private bool _RegisterConsumptionClassification;
		
		private byte _FolioSelectType;
		
		private string _HotelName;
		
		/// <summary>
		/// Filled through the relation whose child key is PMSInterfaceID, and kept in step with
		/// DocumentHeader.PMSInterface by the attach/detach callbacks below.
		/// </summary>
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments;
		
		/// <summary>
		/// Second set of the same child type, reached through the payment's PMSInterfaceID column,
		/// whereas _DocumentHeaderPayments uses ConsumptionClassificationPMSInterfaceID.
		/// </summary>
		private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments1;
		
		private EntitySet<GeneralConfiguration> _GeneralConfigurations;

		private EntitySet<PaymentType> _PaymentTypes;

		private EntitySet<PMSInterfaceCacheSubDepartment> _PMSInterfaceCacheSubDepartments;
		
		private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;

		private EntitySet<ServiceZone> _ServiceZones;
		
		/// <summary>
		/// Each set is created here with its callback pair so that adding or removing a child also
		/// updates the child's reference; without the callbacks, the child's foreign key would stay
		/// stale until changed by hand.
		/// </summary>
		public PMSInterface()
		{
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentHeaderPayments = new EntitySet<DocumentHeaderPayment>(new Action<DocumentHeaderPayment>(this.attach_DocumentHeaderPayments), new Action<DocumentHeaderPayment>(this.detach_DocumentHeaderPayments));
			this._DocumentHeaderPayments1 = new EntitySet<DocumentHeaderPayment>(new Action<DocumentHeaderPayment>(this.attach_DocumentHeaderPayments1), new Action<DocumentHeaderPayment>(this.detach_DocumentHeaderPayments1));
			this._GeneralConfigurations = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations));
			this._PaymentTypes = new EntitySet<PaymentType>(new Action<PaymentType>(this.attach_PaymentTypes), new Action<PaymentType>(this.detach_PaymentTypes));
			this._PMSInterfaceCacheSubDepartments = new EntitySet<PMSInterfaceCacheSubDepartment>(new Action<PMSInterfaceCacheSubDepartment>(this.attach_PMSInterfaceCacheSubDepartments), new Action<PMSInterfaceCacheSubDepartment>(this.detach_PMSInterfaceCacheSubDepartments));
			this._PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(this.attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(this.detach_PMSInterfaceSubDepartmentRelations));
			this._ServiceZones = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones), new Action<ServiceZone>(this.detach_ServiceZones));
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert has LINQ to SQL read it
		/// back after the insert, so a new object holds 0 until it is submitted.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Strings are compared by value here, so assigning an equal string raises no notification;
		/// the 200-character limit is enforced only by the database when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		/// Stored as TinyInt, so the byte range 0 to 255 covers every value the column can hold.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebserviceURL", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string WebserviceURL
		{
			get
			{
				return this._WebserviceURL;
			}
			set
			{
				if ((this._WebserviceURL != value))
				{
					this.SendPropertyChanging();
					this._WebserviceURL = value;
					this.SendPropertyChanged("WebserviceURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebserviceLogin", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string WebserviceLogin
		{
			get
			{
				return this._WebserviceLogin;
			}
			set
			{
				if ((this._WebserviceLogin != value))
				{
					this.SendPropertyChanging();
					this._WebserviceLogin = value;
					this.SendPropertyChanged("WebserviceLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebservicePassword", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string WebservicePassword
		{
			get
			{
				return this._WebservicePassword;
			}
			set
			{
				if ((this._WebservicePassword != value))
				{
					this.SendPropertyChanging();
					this._WebservicePassword = value;
					this.SendPropertyChanged("WebservicePassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._UserLogin = value;
					this.SendPropertyChanged("UserLogin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalNumber", DbType="Int NOT NULL")]
		public int TerminalNumber
		{
			get
			{
				return this._TerminalNumber;
			}
			set
			{
				if ((this._TerminalNumber != value))
				{
					this.SendPropertyChanging();
					this._TerminalNumber = value;
					this.SendPropertyChanged("TerminalNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterWalkByTransactions", DbType="Bit NOT NULL")]
		public bool RegisterWalkByTransactions
		{
			get
			{
				return this._RegisterWalkByTransactions;
			}
			set
			{
				if ((this._RegisterWalkByTransactions != value))
				{
					this.SendPropertyChanging();
					this._RegisterWalkByTransactions = value;
					this.SendPropertyChanged("RegisterWalkByTransactions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowGuestList", DbType="Bit NOT NULL")]
		public bool ShowGuestList
		{
			get
			{
				return this._ShowGuestList;
			}
			set
			{
				if ((this._ShowGuestList != value))
				{
					this.SendPropertyChanging();
					this._ShowGuestList = value;
					this.SendPropertyChanged("ShowGuestList");
				}
			}
		}
		
		/// <summary>
		/// Limited to two characters by the column type; the setter does not check length, so a
		/// longer value fails only on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RevenuesSubDepartmentCode", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string RevenuesSubDepartmentCode
		{
			get
			{
				return this._RevenuesSubDepartmentCode;
			}
			set
			{
				if ((this._RevenuesSubDepartmentCode != value))
				{
					this.SendPropertyChanging();
					this._RevenuesSubDepartmentCode = value;
					this.SendPropertyChanged("RevenuesSubDepartmentCode");
				}
			}
		}
		
		/// <summary>
		/// Same two-character limit as RevenuesSubDepartmentCode, and likewise checked only by the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentsSubDepartmentCode", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string PaymentsSubDepartmentCode
		{
			get
			{
				return this._PaymentsSubDepartmentCode;
			}
			set
			{
				if ((this._PaymentsSubDepartmentCode != value))
				{
					this.SendPropertyChanging();
					this._PaymentsSubDepartmentCode = value;
					this.SendPropertyChanged("PaymentsSubDepartmentCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterConsumptionClassification", DbType="Bit NOT NULL")]
		public bool RegisterConsumptionClassification
		{
			get
			{
				return this._RegisterConsumptionClassification;
			}
			set
			{
				if ((this._RegisterConsumptionClassification != value))
				{
					this.SendPropertyChanging();
					this._RegisterConsumptionClassification = value;
					this.SendPropertyChanged("RegisterConsumptionClassification");
				}
			}
		}
		
		/// <summary>
		/// TinyInt column held as a byte, so its values are 0 to 255, the same as for Type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolioSelectType", DbType="TinyInt NOT NULL")]
		public byte FolioSelectType
		{
			get
			{
				return this._FolioSelectType;
			}
			set
			{
				if ((this._FolioSelectType != value))
				{
					this.SendPropertyChanging();
					this._FolioSelectType = value;
					this.SendPropertyChanged("FolioSelectType");
				}
			}
		}

		/// <summary>
		/// This is the only string column mapped without NOT NULL and CanBeNull=false, so null is a
		/// valid stored value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HotelName", DbType="NVarChar(50)")]
		public string HotelName
		{
			get
			{
				return this._HotelName;
			}
			set
			{
				if ((this._HotelName != value))
				{
					this.SendPropertyChanging();
					this._HotelName = value;
					this.SendPropertyChanged("HotelName");
				}
			}
		}
		
		/// <summary>
		/// Relation keyed by this row's ID matched against DocumentHeader.PMSInterfaceID; reading
		/// it may trigger a deferred load by the owning context.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="PMSInterfaceID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach/detach callbacks wired in the constructor stay in effect.
				this._DocumentHeaders.Assign(value);
			}
		}
		
		/// <summary>
		/// Children here are matched on their ConsumptionClassificationPMSInterfaceID column, and
		/// the attach callback writes their PMSInterface property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_DocumentHeaderPayment", Storage="_DocumentHeaderPayments", ThisKey="ID", OtherKey="ConsumptionClassificationPMSInterfaceID")]
		public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments
		{
			get
			{
				return this._DocumentHeaderPayments;
			}
			set
			{
				this._DocumentHeaderPayments.Assign(value);
			}
		}
		
		/// <summary>
		/// Children here are matched on their PMSInterfaceID column, and the attach callback writes
		/// their PMSInterface1 property instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_DocumentHeaderPayment1", Storage="_DocumentHeaderPayments1", ThisKey="ID", OtherKey="PMSInterfaceID")]
		public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments1
		{
			get
			{
				return this._DocumentHeaderPayments1;
			}
			set
			{
				this._DocumentHeaderPayments1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_GeneralConfiguration", Storage="_GeneralConfigurations", ThisKey="ID", OtherKey="PMSInterfaceID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations
		{
			get
			{
				return this._GeneralConfigurations;
			}
			set
			{
				this._GeneralConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PaymentType", Storage="_PaymentTypes", ThisKey="ID", OtherKey="PMSInterfaceID")]
		public EntitySet<PaymentType> PaymentTypes
		{
			get
			{
				return this._PaymentTypes;
			}
			set
			{
				this._PaymentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PMSInterfaceCacheSubDepartment", Storage="_PMSInterfaceCacheSubDepartments", ThisKey="ID", OtherKey="PMSInterfaceID")]
		public EntitySet<PMSInterfaceCacheSubDepartment> PMSInterfaceCacheSubDepartments
		{
			get
			{
				return this._PMSInterfaceCacheSubDepartments;
			}
			set
			{
				this._PMSInterfaceCacheSubDepartments.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterfaceSubDepartmentRelations", ThisKey="ID", OtherKey="PMSInterfaceID")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_ServiceZone", Storage="_ServiceZones", ThisKey="ID", OtherKey="PMSInterfaceID")]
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
		
		/// <summary>
		/// Raised with the shared empty-name arguments before any mapped value or child set
		/// changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check covers the case where nothing has subscribed, such as an object created
		/// outside any data context.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this one allocates fresh arguments carrying the
		/// property name on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the set when a header is added: the parent announces its change first, then
		/// points the child at this object.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		/// <summary>
		/// Called by the set when a header is removed; clearing the child's reference also clears
		/// its foreign key, as the child setter in PMSInterfaceCacheSubDepartment shows for that
		/// type.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}
		
		private void attach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		private void detach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}
		
		/// <summary>
		/// Writes PMSInterface1, not PMSInterface, because this set belongs to the second relation
		/// to DocumentHeaderPayment.
		/// </summary>
		private void attach_DocumentHeaderPayments1(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface1 = this;
		}
		
		private void detach_DocumentHeaderPayments1(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface1 = null;
		}
		
		private void attach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		private void detach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}

		private void attach_PaymentTypes(PaymentType entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		private void detach_PaymentTypes(PaymentType entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}
		
		/// <summary>
		/// Setting the child's reference here re-enters that child's PMSInterface setter, which
		/// finds the same parent already assigned and stops, so the add does not loop back into
		/// this set.
		/// </summary>
		private void attach_PMSInterfaceCacheSubDepartments(PMSInterfaceCacheSubDepartment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		/// <summary>
		/// The child setter clears its stored reference before removing itself from this set, so
		/// when this callback assigns null, the setter sees nothing to change.
		/// </summary>
		private void detach_PMSInterfaceCacheSubDepartments(PMSInterfaceCacheSubDepartment entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}
		
		private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}

		/// <summary>
		/// Follows the same pattern as the other attach callbacks: notify on the parent, then set
		/// the zone's back-reference.
		/// </summary>
		private void attach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = this;
		}
		
		private void detach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.PMSInterface = null;
		}
	}
}
