namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PaymentCondition")]
	public class PaymentCondition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _PaymentConditionCode;
		
		private string _Designation;
		
		private int _CreditDays;
		
		private float _CommercialDiscountPercentage;
		
		private bool _IsActive;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<Entity> _Entities;
		
		private EntitySet<GeneralConfiguration> _GeneralConfigurations;
		
		private EntitySet<GeneralConfiguration> _GeneralConfigurations1;
		
		private EntityRef<PaymentCondition> _PaymentCondition2;
		
		private EntitySet<ServiceZone> _ServiceZones;
		
		private EntityRef<PaymentCondition> _PaymentCondition1;
		
		public PaymentCondition() {
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._GeneralConfigurations = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations));
			this._GeneralConfigurations1 = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations1), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations1));
			this._PaymentCondition2 = default(EntityRef<PaymentCondition>);
			this._ServiceZones = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones), new Action<ServiceZone>(this.detach_ServiceZones));
			this._PaymentCondition1 = default(EntityRef<PaymentCondition>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					if (this._PaymentCondition1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentConditionCode", DbType="NVarChar(2) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string PaymentConditionCode {
			get {
				return this._PaymentConditionCode;
			}
			set {
				if ((this._PaymentConditionCode != value)) {
					this.SendPropertyChanging();
					this._PaymentConditionCode = value;
					this.SendPropertyChanged("PaymentConditionCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(35) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation {
			get {
				return this._Designation;
			}
			set {
				if ((this._Designation != value)) {
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditDays", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int CreditDays {
			get {
				return this._CreditDays;
			}
			set {
				if ((this._CreditDays != value)) {
					this.SendPropertyChanging();
					this._CreditDays = value;
					this.SendPropertyChanged("CreditDays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommercialDiscountPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float CommercialDiscountPercentage {
			get {
				return this._CommercialDiscountPercentage;
			}
			set {
				if ((this._CommercialDiscountPercentage != value)) {
					this.SendPropertyChanging();
					this._CommercialDiscountPercentage = value;
					this.SendPropertyChanged("CommercialDiscountPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsActive {
			get {
				return this._IsActive;
			}
			set {
				if ((this._IsActive != value)) {
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp {
			get {
				return this._DBTimeStamp;
			}
			set {
				if ((this._DBTimeStamp != value)) {
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="PaymentConditionID")]
		public EntitySet<DocumentHeader> DocumentHeaders {
			get {
				return this._DocumentHeaders;
			}
			set {
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_Entity", Storage="_Entities", ThisKey="ID", OtherKey="PaymentConditionID")]
		public EntitySet<Entity> Entities {
			get {
				return this._Entities;
			}
			set {
				this._Entities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_GeneralConfiguration", Storage="_GeneralConfigurations", ThisKey="ID", OtherKey="CustomerPaymentConditionID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations {
			get {
				return this._GeneralConfigurations;
			}
			set {
				this._GeneralConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_GeneralConfiguration1", Storage="_GeneralConfigurations1", ThisKey="ID", OtherKey="SupplierPaymentConditionID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations1 {
			get {
				return this._GeneralConfigurations1;
			}
			set {
				this._GeneralConfigurations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_PaymentCondition", Storage="_PaymentCondition2", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public PaymentCondition PaymentCondition2 {
			get {
				return this._PaymentCondition2.Entity;
			}
			set {
				PaymentCondition previousValue = this._PaymentCondition2.Entity;
				if (((previousValue != value) 
							|| (this._PaymentCondition2.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PaymentCondition2.Entity = null;
						previousValue.PaymentCondition1 = null;
					}
					this._PaymentCondition2.Entity = value;
					if ((value != null)) {
						value.PaymentCondition1 = this;
					}
					this.SendPropertyChanged("PaymentCondition2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_ServiceZone", Storage="_ServiceZones", ThisKey="ID", OtherKey="PaymentConditionID")]
		public EntitySet<ServiceZone> ServiceZones {
			get {
				return this._ServiceZones;
			}
			set {
				this._ServiceZones.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_PaymentCondition", Storage="_PaymentCondition1", ThisKey="ID", OtherKey="ID", IsForeignKey=true)]
		public PaymentCondition PaymentCondition1 {
			get {
				return this._PaymentCondition1.Entity;
			}
			set {
				PaymentCondition previousValue = this._PaymentCondition1.Entity;
				if (((previousValue != value) 
							|| (this._PaymentCondition1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._PaymentCondition1.Entity = null;
						previousValue.PaymentCondition2 = null;
					}
					this._PaymentCondition1.Entity = value;
					if ((value != null)) {
						value.PaymentCondition2 = this;
						this._ID = value.ID;
					}
					else {
						this._ID = default(int);
					}
					this.SendPropertyChanged("PaymentCondition1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_DocumentHeaders(DocumentHeader entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = null;
		}
		
		private void attach_Entities(Entity entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = this;
		}
		
		private void detach_Entities(Entity entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = null;
		}
		
		private void attach_GeneralConfigurations(GeneralConfiguration entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = this;
		}
		
		private void detach_GeneralConfigurations(GeneralConfiguration entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = null;
		}
		
		private void attach_GeneralConfigurations1(GeneralConfiguration entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition1 = this;
		}
		
		private void detach_GeneralConfigurations1(GeneralConfiguration entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition1 = null;
		}
		
		private void attach_ServiceZones(ServiceZone entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = this;
		}
		
		private void detach_ServiceZones(ServiceZone entity) {
			this.SendPropertyChanging();
			entity.PaymentCondition = null;
		}
	}
}
#pragma warning restore 1591
