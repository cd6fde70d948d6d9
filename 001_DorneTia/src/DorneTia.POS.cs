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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PMSInterfaceSubDepartmentRelation")]
	public partial class PMSInterfaceSubDepartmentRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name is sent for every PropertyChanging
		/// this class raises, so a change allocates nothing. Listeners learn that something is
		/// about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Key value for _PMSInterface. Both the PMSInterfaceID and PMSInterface setters write it,
		/// and they are kept in step with each other.
		/// </summary>
		private int _PMSInterfaceID;
		
		/// <summary>
		/// Holds the sub-department code. It is the only column in this row that is neither a key
		/// nor a link.
		/// </summary>
		private string _SubDepartmentCode;
		
		private int _ServiceZoneID;
		
		/// <summary>
		/// Nullable because the family link is optional. Null means no Family, and the Family
		/// setter writes null here when the link is cleared.
		/// </summary>
		private System.Nullable<int> _FamilyID;
		
		private System.Nullable<int> _PaymentTypeID;
		
		private System.Nullable<int> _SubFamilyID;
		
		private System.Nullable<int> _SubSubFamilyID;
		
		/// <summary>
		/// Once this reference has been loaded or assigned, HasLoadedOrAssignedValue is true, and
		/// from then on FamilyID can no longer be changed directly.
		/// </summary>
		private EntityRef<Family> _Family;
		
		private EntityRef<PaymentType> _PaymentType;
		
		private EntityRef<PMSInterface> _PMSInterface;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
		private EntityRef<SubFamily> _SubFamily;
		
		private EntityRef<SubSubFamily> _SubSubFamily;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks have no body here. Another part of the partial class may implement them; if none
    /// does, the calls are dropped and cost nothing. Each Changing hook receives the incoming value
    /// before the field is overwritten.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnPMSInterfaceIDChanging(int value);
    partial void OnPMSInterfaceIDChanged();
    partial void OnSubDepartmentCodeChanging(string value);
    partial void OnSubDepartmentCodeChanged();
    partial void OnServiceZoneIDChanging(int value);
    partial void OnServiceZoneIDChanged();
    partial void OnFamilyIDChanging(System.Nullable<int> value);
    partial void OnFamilyIDChanged();
    partial void OnPaymentTypeIDChanging(System.Nullable<int> value);
    partial void OnPaymentTypeIDChanged();
    partial void OnSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubFamilyIDChanged();
    partial void OnSubSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubSubFamilyIDChanged();
    partial void OnFamilyChanging(Family value);
    partial void OnFamilyChanged();
    partial void OnPaymentTypeChanging(PaymentType value);
    partial void OnPaymentTypeChanged();
    partial void OnPMSInterfaceChanging(PMSInterface value);
    partial void OnPMSInterfaceChanged();
    partial void OnServiceZoneChanging(ServiceZone value);
    partial void OnServiceZoneChanged();
    partial void OnSubFamilyChanging(SubFamily value);
    partial void OnSubFamilyChanged();
    partial void OnSubSubFamilyChanging(SubSubFamily value);
    partial void OnSubSubFamilyChanged();
    #endregion

		/// <summary>
		/// Starts every reference empty, so HasLoadedOrAssignedValue is false and the ID properties
		/// can be set directly until a reference is loaded or assigned. OnCreated runs last so a
		/// hook sees these fields ready.
		/// </summary>
		public PMSInterfaceSubDepartmentRelation()
		{
			this._Family = default(EntityRef<Family>);
			this._PaymentType = default(EntityRef<PaymentType>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
			this._SubFamily = default(EntityRef<SubFamily>);
			this._SubSubFamily = default(EntityRef<SubSubFamily>);
			OnCreated();
		}
		
		/// <summary>
		/// The database issues this key as an identity column. AutoSync.OnInsert makes LINQ to SQL
		/// read the new value back into _ID after an insert, replacing whatever was there before
		/// insertion.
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
				// Setting an equal value does nothing: no hooks run and no events fire, so change
				// tracking sees no edit.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int NOT NULL")]
		public int PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				if ((this._PMSInterfaceID != value))
				{
					// This check runs before any hook or event, so a rejected change leaves both
					// the object and its listeners untouched. Once PMSInterface is loaded or
					// assigned, change the link through that property instead.
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPMSInterfaceIDChanging(value);
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
					this.OnPMSInterfaceIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping declares a non-null value of at most two characters. The setter passes any
		/// string through unchecked, null included.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubDepartmentCode", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string SubDepartmentCode
		{
			get
			{
				return this._SubDepartmentCode;
			}
			set
			{
				// String != compares contents, so assigning an equal string that is a different
				// instance raises no events.
				if ((this._SubDepartmentCode != value))
				{
					this.OnSubDepartmentCodeChanging(value);
					this.SendPropertyChanging();
					this._SubDepartmentCode = value;
					this.SendPropertyChanged("SubDepartmentCode");
					this.OnSubDepartmentCodeChanged();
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
					// Same guard as PMSInterfaceID: this key is frozen once ServiceZone holds a
					// loaded or assigned value.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnServiceZoneIDChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
					this.OnServiceZoneIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int")]
		public System.Nullable<int> FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				// Nullable comparison treats null against null as equal and skips the update. Null
				// against 5 counts as different and goes through.
				if ((this._FamilyID != value))
				{
					if (this._Family.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
					this.OnFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeID", DbType="Int")]
		public System.Nullable<int> PaymentTypeID
		{
			get
			{
				return this._PaymentTypeID;
			}
			set
			{
				if ((this._PaymentTypeID != value))
				{
					if (this._PaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPaymentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._PaymentTypeID = value;
					this.SendPropertyChanged("PaymentTypeID");
					this.OnPaymentTypeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyID", DbType="Int")]
		public System.Nullable<int> SubFamilyID
		{
			get
			{
				return this._SubFamilyID;
			}
			set
			{
				if ((this._SubFamilyID != value))
				{
					// Assigning null through SubFamily still counts as an assignment. So after
					// SubFamily = null, any direct change to SubFamilyID throws here.
					if (this._SubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubFamilyID = value;
					this.SendPropertyChanged("SubFamilyID");
					this.OnSubFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyID", DbType="Int")]
		public System.Nullable<int> SubSubFamilyID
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
					this.OnSubSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubSubFamilyID = value;
					this.SendPropertyChanged("SubSubFamilyID");
					this.OnSubSubFamilyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey FamilyID joins to the Family's ID. IsForeignKey marks this side as the one
		/// holding the key, and DeleteRule records the cascade rule for the relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_PMSInterfaceSubDepartmentRelation", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public Family Family
		{
			get
			{
				return this._Family.Entity;
			}
			set
			{
				Family previousValue = this._Family.Entity;
				// The body also runs when the value is unchanged if the reference has never been
				// loaded or assigned. That way a first assignment of null still marks the
				// reference as assigned and writes FamilyID.
				if (((previousValue != value) 
							|| (this._Family.HasLoadedOrAssignedValue == false)))
				{
					this.OnFamilyChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal comes back into this setter with
						// null, previousValue and value are both null and the reference is already
						// assigned, so the setter returns at once instead of recursing.
						this._Family.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					// The reference is assigned before this row is added to the new parent's
					// collection for the same reason: a reentrant set of the same entity finds
					// previousValue equal to value and stops.
					this._Family.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						// Writes the field, not the FamilyID property, because that setter would
						// now throw with the reference assigned. No FamilyID change event is
						// raised. A Family with ID 7 leaves FamilyID at 7.
						this._FamilyID = value.ID;
					}
					else
					{
						// Clearing the link clears the key too, so FamilyID becomes null.
						this._FamilyID = default(Nullable<int>);
					}
					// PropertyChanged names the reference, not the key, even though both changed.
					this.SendPropertyChanged("Family");
					this.OnFamilyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_PMSInterfaceSubDepartmentRelation", Storage="_PaymentType", ThisKey="PaymentTypeID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public PaymentType PaymentType
		{
			get
			{
				return this._PaymentType.Entity;
			}
			set
			{
				PaymentType previousValue = this._PaymentType.Entity;
				if (((previousValue != value) 
							|| (this._PaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.OnPaymentTypeChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentType.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					this._PaymentType.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						// Same steps as Family: a PaymentType with ID 3 sets PaymentTypeID to 3,
						// and null sets it to null.
						this._PaymentTypeID = value.ID;
					}
					else
					{
						this._PaymentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentType");
					this.OnPaymentTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true makes LINQ to SQL delete this row on submit when the reference is set
		/// to null. This fits because PMSInterfaceID cannot hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public PMSInterface PMSInterface
		{
			get
			{
				return this._PMSInterface.Entity;
			}
			set
			{
				PMSInterface previousValue = this._PMSInterface.Entity;
				if (((previousValue != value) 
							|| (this._PMSInterface.HasLoadedOrAssignedValue == false)))
				{
					this.OnPMSInterfaceChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PMSInterface.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						this._PMSInterfaceID = value.ID;
					}
					else
					{
						// The key column is NOT NULL, so clearing the reference writes 0 rather
						// than null. Because DeleteOnNull is set, the row is deleted on submit.
						this._PMSInterfaceID = default(int);
					}
					this.SendPropertyChanged("PMSInterface");
					this.OnPMSInterfaceChanged();
				}
			}
		}
		
		/// <summary>
		/// Same rules as PMSInterface: a required key, delete-on-null and a cascade rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_PMSInterfaceSubDepartmentRelation", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
					this.OnServiceZoneChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						this._ServiceZoneID = value.ID;
					}
					else
					{
						// Non-nullable key, so a null reference leaves ServiceZoneID at 0.
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
					this.OnServiceZoneChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike Family, PaymentType, PMSInterface and ServiceZone, this link records no
		/// DeleteRule. The key is nullable, and clearing the link only sets SubFamilyID to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubFamily_PMSInterfaceSubDepartmentRelation", Storage="_SubFamily", ThisKey="SubFamilyID", OtherKey="ID", IsForeignKey=true)]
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
					this.OnSubFamilyChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubFamily.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					this._SubFamily.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						this._SubFamilyID = value.ID;
					}
					else
					{
						this._SubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubFamily");
					this.OnSubFamilyChanged();
				}
			}
		}
		
		/// <summary>
		/// Mirrors SubFamily: an optional key, no cascade rule recorded and no delete on null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_PMSInterfaceSubDepartmentRelation", Storage="_SubSubFamily", ThisKey="SubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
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
					this.OnSubSubFamilyChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubFamily.Entity = null;
						previousValue.PMSInterfaceSubDepartmentRelations.Remove(this);
					}
					this._SubSubFamily.Entity = value;
					if ((value != null))
					{
						value.PMSInterfaceSubDepartmentRelations.Add(this);
						this._SubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubSubFamily");
					this.OnSubSubFamilyChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised before a tracked value changes. LINQ to SQL listens to it to capture original
		/// values for change tracking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field write in the setters. It is virtual so a derived class can
		/// intercept it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, each call creates a new args object carrying the
		/// property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PoleDisplay")]
	public partial class PoleDisplay : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same shared empty-name changing args as the relation class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private string _InitEscapeSequence;
		
		private string _BeginEscapeSequence;
		
		private string _EndEscapeSequence;
		
		private string _BeginClearRow1EscapeSequence;
		
		private string _EndClearRow1EscapeSequence;
		
		private string _BeginClearRow2EscapeSequence;
		
		private string _EndClearRow2EscapeSequence;
		
		private string _BeginWriteRow1EscapeSequence;
		
		private string _EndWriteRow1EscapeSequence;
		
		private string _BeginWriteRow2EscapeSequence;
		
		private string _EndWriteRow2EscapeSequence;
		
		/// <summary>
		/// SmallInt column, so the value lies between -32768 and 32767. The setter does no range
		/// check.
		/// </summary>
		private short _Columns;
		
		/// <summary>
		/// TinyInt column holding a single byte, 0 to 255.
		/// </summary>
		private byte _CharacterMapping;
		
		/// <summary>
		/// Row version issued by the database and refreshed after every insert and update.
		/// </summary>
		private System.Data.Linq.Binary _DBTimStamp;
		
		private bool _IsActive;
		
		/// <summary>
		/// Child rows whose PoleDisplayID equals this row's ID. The set calls back into
		/// attach_TerminalConfigurations and detach_TerminalConfigurations as members are added and
		/// removed.
		/// </summary>
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnInitEscapeSequenceChanging(string value);
    partial void OnInitEscapeSequenceChanged();
    partial void OnBeginEscapeSequenceChanging(string value);
    partial void OnBeginEscapeSequenceChanged();
    partial void OnEndEscapeSequenceChanging(string value);
    partial void OnEndEscapeSequenceChanged();
    partial void OnBeginClearRow1EscapeSequenceChanging(string value);
    partial void OnBeginClearRow1EscapeSequenceChanged();
    partial void OnEndClearRow1EscapeSequenceChanging(string value);
    partial void OnEndClearRow1EscapeSequenceChanged();
    partial void OnBeginClearRow2EscapeSequenceChanging(string value);
    partial void OnBeginClearRow2EscapeSequenceChanged();
    partial void OnEndClearRow2EscapeSequenceChanging(string value);
    partial void OnEndClearRow2EscapeSequenceChanged();
    partial void OnBeginWriteRow1EscapeSequenceChanging(string value);
    partial void OnBeginWriteRow1EscapeSequenceChanged();
    partial void OnEndWriteRow1EscapeSequenceChanging(string value);
    partial void OnEndWriteRow1EscapeSequenceChanged();
    partial void OnBeginWriteRow2EscapeSequenceChanging(string value);
    partial void OnBeginWriteRow2EscapeSequenceChanged();
    partial void OnEndWriteRow2EscapeSequenceChanging(string value);
    partial void OnEndWriteRow2EscapeSequenceChanged();
    partial void OnColumnsChanging(short value);
    partial void OnColumnsChanged();
    partial void OnCharacterMappingChanging(byte value);
    partial void OnCharacterMappingChanged();
    partial void OnDBTimStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimStampChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    #endregion

		public PoleDisplay()
		{
			// These two callbacks are how additions to and removals from this collection update
			// each TerminalConfiguration's PoleDisplay reference.
			this._TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
			OnCreated();
		}
		
		/// <summary>
		/// Identity key read back on insert. Like every column in this table it uses
		/// UpdateCheck.Never, which keeps it out of the update's concurrency check and leaves
		/// DBTimStamp as the only column compared.
		/// </summary>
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
		
		/// <summary>
		/// Required label of at most 50 characters in the mapping. The setter does not check the
		/// length.
		/// </summary>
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
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// Each escape-sequence column in this class shares this mapping: nullable, up to 300
		/// non-Unicode characters, and stored as given with no check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string InitEscapeSequence
		{
			get
			{
				return this._InitEscapeSequence;
			}
			set
			{
				if ((this._InitEscapeSequence != value))
				{
					this.OnInitEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._InitEscapeSequence = value;
					this.SendPropertyChanged("InitEscapeSequence");
					this.OnInitEscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string BeginEscapeSequence
		{
			get
			{
				return this._BeginEscapeSequence;
			}
			set
			{
				if ((this._BeginEscapeSequence != value))
				{
					this.OnBeginEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._BeginEscapeSequence = value;
					this.SendPropertyChanged("BeginEscapeSequence");
					this.OnBeginEscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EndEscapeSequence
		{
			get
			{
				return this._EndEscapeSequence;
			}
			set
			{
				if ((this._EndEscapeSequence != value))
				{
					this.OnEndEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._EndEscapeSequence = value;
					this.SendPropertyChanged("EndEscapeSequence");
					this.OnEndEscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginClearRow1EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string BeginClearRow1EscapeSequence
		{
			get
			{
				return this._BeginClearRow1EscapeSequence;
			}
			set
			{
				if ((this._BeginClearRow1EscapeSequence != value))
				{
					this.OnBeginClearRow1EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._BeginClearRow1EscapeSequence = value;
					this.SendPropertyChanged("BeginClearRow1EscapeSequence");
					this.OnBeginClearRow1EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndClearRow1EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EndClearRow1EscapeSequence
		{
			get
			{
				return this._EndClearRow1EscapeSequence;
			}
			set
			{
				if ((this._EndClearRow1EscapeSequence != value))
				{
					this.OnEndClearRow1EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._EndClearRow1EscapeSequence = value;
					this.SendPropertyChanged("EndClearRow1EscapeSequence");
					this.OnEndClearRow1EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginClearRow2EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string BeginClearRow2EscapeSequence
		{
			get
			{
				return this._BeginClearRow2EscapeSequence;
			}
			set
			{
				if ((this._BeginClearRow2EscapeSequence != value))
				{
					this.OnBeginClearRow2EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._BeginClearRow2EscapeSequence = value;
					this.SendPropertyChanged("BeginClearRow2EscapeSequence");
					this.OnBeginClearRow2EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndClearRow2EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EndClearRow2EscapeSequence
		{
			get
			{
				return this._EndClearRow2EscapeSequence;
			}
			set
			{
				if ((this._EndClearRow2EscapeSequence != value))
				{
					this.OnEndClearRow2EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._EndClearRow2EscapeSequence = value;
					this.SendPropertyChanged("EndClearRow2EscapeSequence");
					this.OnEndClearRow2EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginWriteRow1EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string BeginWriteRow1EscapeSequence
		{
			get
			{
				return this._BeginWriteRow1EscapeSequence;
			}
			set
			{
				if ((this._BeginWriteRow1EscapeSequence != value))
				{
					this.OnBeginWriteRow1EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._BeginWriteRow1EscapeSequence = value;
					this.SendPropertyChanged("BeginWriteRow1EscapeSequence");
					this.OnBeginWriteRow1EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndWriteRow1EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EndWriteRow1EscapeSequence
		{
			get
			{
				return this._EndWriteRow1EscapeSequence;
			}
			set
			{
				if ((this._EndWriteRow1EscapeSequence != value))
				{
					this.OnEndWriteRow1EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._EndWriteRow1EscapeSequence = value;
					this.SendPropertyChanged("EndWriteRow1EscapeSequence");
					this.OnEndWriteRow1EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeginWriteRow2EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string BeginWriteRow2EscapeSequence
		{
			get
			{
				return this._BeginWriteRow2EscapeSequence;
			}
			set
			{
				if ((this._BeginWriteRow2EscapeSequence != value))
				{
					this.OnBeginWriteRow2EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._BeginWriteRow2EscapeSequence = value;
					this.SendPropertyChanged("BeginWriteRow2EscapeSequence");
					this.OnBeginWriteRow2EscapeSequenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndWriteRow2EscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EndWriteRow2EscapeSequence
		{
			get
			{
				return this._EndWriteRow2EscapeSequence;
			}
			set
			{
				if ((this._EndWriteRow2EscapeSequence != value))
				{
					this.OnEndWriteRow2EscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._EndWriteRow2EscapeSequence = value;
					this.SendPropertyChanged("EndWriteRow2EscapeSequence");
					this.OnEndWriteRow2EscapeSequenceChanged();
				}
			}
		}
		
		/// <summary>
		/// Column width of the display as stored. Nothing here ties it to the length of the escape
		/// sequences.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Columns", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short Columns
		{
			get
			{
				return this._Columns;
			}
			set
			{
				if ((this._Columns != value))
				{
					this.OnColumnsChanging(value);
					this.SendPropertyChanging();
					this._Columns = value;
					this.SendPropertyChanged("Columns");
					this.OnColumnsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CharacterMapping", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CharacterMapping
		{
			get
			{
				return this._CharacterMapping;
			}
			set
			{
				if ((this._CharacterMapping != value))
				{
					this.OnCharacterMappingChanging(value);
					this.SendPropertyChanging();
					this._CharacterMapping = value;
					this.SendPropertyChanged("CharacterMapping");
					this.OnCharacterMappingChanged();
				}
			}
		}
		
		/// <summary>
		/// IsVersion with AutoSync.Always means the database sets this rowversion and LINQ to SQL
		/// reads it back after each insert and update. On update it compares the stored version,
		/// and a mismatch raises ChangeConflictException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimStamp
		{
			get
			{
				return this._DBTimStamp;
			}
			set
			{
				if ((this._DBTimStamp != value))
				{
					this.OnDBTimStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimStamp = value;
					this.SendPropertyChanged("DBTimStamp");
					this.OnDBTimStampChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit column, so only true or false with no null.
		/// </summary>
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
		
		/// <summary>
		/// One-to-many link: ThisKey ID matches TerminalConfiguration.PoleDisplayID. There is no
		/// IsForeignKey, so the key lives on the child rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PoleDisplay_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="PoleDisplayID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this._TerminalConfigurations;
			}
			set
			{
				// Assign replaces the set's contents with the items of value instead of swapping
				// the field, so the attach and detach callbacks stay wired to the same set.
				this._TerminalConfigurations.Assign(value);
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
		
		/// <summary>
		/// Called when a TerminalConfiguration joins this set. PropertyChanging is raised first so
		/// change tracking records this object before the child's reference is pointed here.
		/// </summary>
		private void attach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PoleDisplay = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set. Setting the child's PoleDisplay to null ends the
		/// link from the child's side as well.
		/// </summary>
		private void detach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PoleDisplay = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.POSSystemButtonsSortOrder")]
	public partial class POSSystemButtonsSortOrder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Nullable, so a sort-order row may have no service zone.
		/// </summary>
		private System.Nullable<int> _ServiceZoneID;
		
		/// <summary>
		/// Plain int with no association in this class.
		/// </summary>
		private int _OperationID;
		
		/// <summary>
		/// Any int is accepted. The setter enforces no range and no uniqueness among rows.
		/// </summary>
		private int _SortOrder;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnServiceZoneIDChanging(System.Nullable<int> value);
    partial void OnServiceZoneIDChanged();
    partial void OnOperationIDChanging(int value);
    partial void OnOperationIDChanged();
    partial void OnSortOrderChanging(int value);
    partial void OnSortOrderChanged();
    partial void OnServiceZoneChanging(ServiceZone value);
    partial void OnServiceZoneChanged();
    #endregion

		/// <summary>
		/// ServiceZone is this class's only reference. Starting it empty lets ServiceZoneID be set
		/// directly until the reference is loaded or assigned.
		/// </summary>
		public POSSystemButtonsSortOrder()
		{
			this._ServiceZone = default(EntityRef<ServiceZone>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int")]
		public System.Nullable<int> ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					// Frozen once ServiceZone is loaded or assigned, as in the relation class.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnServiceZoneIDChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
					this.OnServiceZoneIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationID", DbType="Int NOT NULL")]
		public int OperationID
		{
			get
			{
				return this._OperationID;
			}
			set
			{
				if ((this._OperationID != value))
				{
					this.OnOperationIDChanging(value);
					this.SendPropertyChanging();
					this._OperationID = value;
					this.SendPropertyChanged("OperationID");
					this.OnOperationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int NOT NULL")]
		public int SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the relation class's ServiceZone, this link has no DeleteOnNull. Clearing it
		/// keeps the row and sets ServiceZoneID to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_POSSystemButtonsSortOrder", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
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
					this.OnServiceZoneChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Leaves the old zone's POSSystemButtonsSortOrders before joining the new
						// zone's. The reference is cleared first so a reentrant set with null
						// stops at once.
						this._ServiceZone.Entity = null;
						previousValue.POSSystemButtonsSortOrders.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.POSSystemButtonsSortOrders.Add(this);
						// The key is copied into the field directly, bypassing the guarded setter.
						// A zone with ID 12 gives ServiceZoneID 12.
						this._ServiceZoneID = value.ID;
					}
					else
					{
						// A null zone sets ServiceZoneID to null, not 0, because this key is
						// nullable.
						this._ServiceZoneID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ServiceZone");
					this.OnServiceZoneChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a handler is attached, with the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the changed property's name, so listeners here can tell ServiceZone from
		/// ServiceZoneID.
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
#pragma warning restore 1591
