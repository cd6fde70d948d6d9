/*
 * Maps one row of the dbo.TaxFee table to an object that LINQ to SQL can load, track and save, and
 * turns off the missing XML documentation warning until the end of the file. Each column property
 * writes its backing field only when the new value differs, raising PropertyChanging before the
 * write and PropertyChanged after it; this is how a DataContext learns that the row has changed.
 * Nine EntitySet collections hold child rows that point back through a TaxFeeID column, and their
 * attach and detach callbacks keep each child's TaxFee reference in step with membership. One
 * EntityRef holds the optional exemption reason whose key is mirrored in
 * TaxExemptionReasonIDWhenRevertToEntities, and the setters of those two members coordinate so the
 * key and the object stay consistent.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxFee")]
	public partial class TaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private byte _Type;
		
		private float _TaxablePercentageOfPrice;
		
		private byte _ApplyOrder;
		
		private bool _IncludePreviousTaxesFees;
		
		private bool _IsActive;
		
		private string _TextWhenRevertToEntities;
		
		/// <summary>
		/// Holds the SQL rowversion of the row; the database assigns it, and LINQ to SQL compares
		/// it when saving to detect concurrent updates.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private bool _IsDemandedAndDeductibleOnPayment;
		
		private string _TextWhenDemandedAndDeductibleOnPayment;
		
		private string _SAFTCode;
		
		private string _TextWhenCashAccountingScheme;
		
		/// <summary>
		/// Foreign key column behind the TaxExemptionReason reference; null means no exemption
		/// reason is linked.
		/// </summary>
		private System.Nullable<int> _TaxExemptionReasonIDWhenRevertToEntities;
		
		private string _UniqueTextForDocumentFooter;
		
		private string _EDICode;
		
		private string _CVCode;
		
		private System.Nullable<byte> _CVStampTaxCode;
		
		/// <summary>
		/// Child rows whose TaxFeeID equals this ID; the collection is created once in the
		/// constructor and later replaced only in content, never as an instance.
		/// </summary>
		private EntitySet<DocumentDetailTaxFee> _DocumentDetailTaxFees;
		
		private EntitySet<DocumentHeaderHandlingShippingTaxFee> _DocumentHeaderHandlingShippingTaxFees;
		
		private EntitySet<DocumentHeaderTaxFeeExemption> _DocumentHeaderTaxFeeExemptions;
		
		private EntitySet<DocumentHeaderTaxFeeReversion> _DocumentHeaderTaxFeeReversions;
		
		private EntitySet<DocumentHeaderTotalTaxesFee> _DocumentHeaderTotalTaxesFees;
		
		private EntitySet<EntityTaxFeeExemption> _EntityTaxFeeExemptions;
		
		private EntitySet<EntityTaxFeeReversion> _EntityTaxFeeReversions;
		
		private EntitySet<TaxesOnFee> _TaxesOnFees;
		
		private EntitySet<TaxFeeRate> _TaxFeeRates;
		
		/// <summary>
		/// Lazily loaded or explicitly assigned parent reason; starts empty and unloaded, so
		/// HasLoadedOrAssignedValue is false until it is read from the database or set.
		/// </summary>
		private EntityRef<TaxExemptionReason> _TaxExemptionReason;
		
		/// <summary>
		/// Wires every child collection to its attach and detach callbacks so that adding or
		/// removing a child also updates that child's TaxFee reference.
		/// </summary>
		public TaxFee()
		{
			this._DocumentDetailTaxFees = new EntitySet<DocumentDetailTaxFee>(new Action<DocumentDetailTaxFee>(this.attach_DocumentDetailTaxFees), new Action<DocumentDetailTaxFee>(this.detach_DocumentDetailTaxFees));
			this._DocumentHeaderHandlingShippingTaxFees = new EntitySet<DocumentHeaderHandlingShippingTaxFee>(new Action<DocumentHeaderHandlingShippingTaxFee>(this.attach_DocumentHeaderHandlingShippingTaxFees), new Action<DocumentHeaderHandlingShippingTaxFee>(this.detach_DocumentHeaderHandlingShippingTaxFees));
			this._DocumentHeaderTaxFeeExemptions = new EntitySet<DocumentHeaderTaxFeeExemption>(new Action<DocumentHeaderTaxFeeExemption>(this.attach_DocumentHeaderTaxFeeExemptions), new Action<DocumentHeaderTaxFeeExemption>(this.detach_DocumentHeaderTaxFeeExemptions));
			this._DocumentHeaderTaxFeeReversions = new EntitySet<DocumentHeaderTaxFeeReversion>(new Action<DocumentHeaderTaxFeeReversion>(this.attach_DocumentHeaderTaxFeeReversions), new Action<DocumentHeaderTaxFeeReversion>(this.detach_DocumentHeaderTaxFeeReversions));
			this._DocumentHeaderTotalTaxesFees = new EntitySet<DocumentHeaderTotalTaxesFee>(new Action<DocumentHeaderTotalTaxesFee>(this.attach_DocumentHeaderTotalTaxesFees), new Action<DocumentHeaderTotalTaxesFee>(this.detach_DocumentHeaderTotalTaxesFees));
			this._EntityTaxFeeExemptions = new EntitySet<EntityTaxFeeExemption>(new Action<EntityTaxFeeExemption>(this.attach_EntityTaxFeeExemptions), new Action<EntityTaxFeeExemption>(this.detach_EntityTaxFeeExemptions));
			this._EntityTaxFeeReversions = new EntitySet<EntityTaxFeeReversion>(new Action<EntityTaxFeeReversion>(this.attach_EntityTaxFeeReversions), new Action<EntityTaxFeeReversion>(this.detach_EntityTaxFeeReversions));
			this._TaxesOnFees = new EntitySet<TaxesOnFee>(new Action<TaxesOnFee>(this.attach_TaxesOnFees), new Action<TaxesOnFee>(this.detach_TaxesOnFees));
			this._TaxFeeRates = new EntitySet<TaxFeeRate>(new Action<TaxFeeRate>(this.attach_TaxFeeRates), new Action<TaxFeeRate>(this.detach_TaxFeeRates));
			// The default EntityRef has no entity and no loaded flag, which lets the foreign key
			// setter below be used freely until the reference is touched.
			this._TaxExemptionReason = default(EntityRef<TaxExemptionReason>);
		}
		
		/// <summary>
		/// The identity column is produced by the database, so a new object keeps 0 until insert,
		/// when AutoSync.OnInsert copies the generated value back.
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
				// The equality guard means assigning the current value raises no events and does
				// not mark the row as changed.
				if ((this._ID != value))
				{
					// The change notice must come before the write so a tracking DataContext can
					// capture the original values first.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The column allows three characters and no null, but this setter checks neither; a longer
		/// or null value is only rejected by the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(3) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Code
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// Stored as a tinyint, so the property accepts 0 to 255; what each number means is not
		/// defined in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// SQL real maps to a 4-byte float, so values are held with single precision, and the
		/// change check is an exact float comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxablePercentageOfPrice", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float TaxablePercentageOfPrice
		{
			get
			{
				return this._TaxablePercentageOfPrice;
			}
			set
			{
				if ((this._TaxablePercentageOfPrice != value))
				{
					this.SendPropertyChanging();
					this._TaxablePercentageOfPrice = value;
					this.SendPropertyChanged("TaxablePercentageOfPrice");
				}
			}
		}
		
		/// <summary>
		/// Also a tinyint (0 to 255); the class only stores it and does not sort or validate
		/// against other rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ApplyOrder
		{
			get
			{
				return this._ApplyOrder;
			}
			set
			{
				if ((this._ApplyOrder != value))
				{
					this.SendPropertyChanging();
					this._ApplyOrder = value;
					this.SendPropertyChanged("ApplyOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludePreviousTaxesFees", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IncludePreviousTaxesFees
		{
			get
			{
				return this._IncludePreviousTaxesFees;
			}
			set
			{
				if ((this._IncludePreviousTaxesFees != value))
				{
					this.SendPropertyChanging();
					this._IncludePreviousTaxesFees = value;
					this.SendPropertyChanged("IncludePreviousTaxesFees");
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// String comparison in the guard is ordinal and case-sensitive, so changing only the
		/// letter case still counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextWhenRevertToEntities", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TextWhenRevertToEntities
		{
			get
			{
				return this._TextWhenRevertToEntities;
			}
			set
			{
				if ((this._TextWhenRevertToEntities != value))
				{
					this.SendPropertyChanging();
					this._TextWhenRevertToEntities = value;
					this.SendPropertyChanged("TextWhenRevertToEntities");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always refreshes this value after both insert and update, and IsVersion makes
		/// it the column used for conflict detection, which is why every other column has
		/// UpdateCheck.Never.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDemandedAndDeductibleOnPayment", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsDemandedAndDeductibleOnPayment
		{
			get
			{
				return this._IsDemandedAndDeductibleOnPayment;
			}
			set
			{
				if ((this._IsDemandedAndDeductibleOnPayment != value))
				{
					this.SendPropertyChanging();
					this._IsDemandedAndDeductibleOnPayment = value;
					this.SendPropertyChanged("IsDemandedAndDeductibleOnPayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextWhenDemandedAndDeductibleOnPayment", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TextWhenDemandedAndDeductibleOnPayment
		{
			get
			{
				return this._TextWhenDemandedAndDeductibleOnPayment;
			}
			set
			{
				if ((this._TextWhenDemandedAndDeductibleOnPayment != value))
				{
					this.SendPropertyChanging();
					this._TextWhenDemandedAndDeductibleOnPayment = value;
					this.SendPropertyChanged("TextWhenDemandedAndDeductibleOnPayment");
				}
			}
		}
		
		/// <summary>
		/// Unlike Code, this column is nullable, so null is a valid value meaning no code is
		/// stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTCode", DbType="VarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string SAFTCode
		{
			get
			{
				return this._SAFTCode;
			}
			set
			{
				if ((this._SAFTCode != value))
				{
					this.SendPropertyChanging();
					this._SAFTCode = value;
					this.SendPropertyChanged("SAFTCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextWhenCashAccountingScheme", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TextWhenCashAccountingScheme
		{
			get
			{
				return this._TextWhenCashAccountingScheme;
			}
			set
			{
				if ((this._TextWhenCashAccountingScheme != value))
				{
					this.SendPropertyChanging();
					this._TextWhenCashAccountingScheme = value;
					this.SendPropertyChanged("TextWhenCashAccountingScheme");
				}
			}
		}
		
		/// <summary>
		/// Changing the raw key is allowed only while the related TaxExemptionReason has not been
		/// loaded or assigned; after that, the link has to be changed through the
		/// TaxExemptionReason property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxExemptionReasonIDWhenRevertToEntities", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaxExemptionReasonIDWhenRevertToEntities
		{
			get
			{
				return this._TaxExemptionReasonIDWhenRevertToEntities;
			}
			set
			{
				// Nullable comparison treats two nulls as equal, so setting null when already null
				// exits before the exception check.
				if ((this._TaxExemptionReasonIDWhenRevertToEntities != value))
				{
					// Example: after reading TaxExemptionReason once, assigning 7 here throws
					// ForeignKeyReferenceAlreadyHasValueException even if the loaded reason is
					// null, because the reference counts as loaded.
					if (this._TaxExemptionReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaxExemptionReasonIDWhenRevertToEntities = value;
					this.SendPropertyChanged("TaxExemptionReasonIDWhenRevertToEntities");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniqueTextForDocumentFooter", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string UniqueTextForDocumentFooter
		{
			get
			{
				return this._UniqueTextForDocumentFooter;
			}
			set
			{
				if ((this._UniqueTextForDocumentFooter != value))
				{
					this.SendPropertyChanging();
					this._UniqueTextForDocumentFooter = value;
					this.SendPropertyChanged("UniqueTextForDocumentFooter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDICode", DbType="VarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string EDICode
		{
			get
			{
				return this._EDICode;
			}
			set
			{
				if ((this._EDICode != value))
				{
					this.SendPropertyChanging();
					this._EDICode = value;
					this.SendPropertyChanged("EDICode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVCode", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string CVCode
		{
			get
			{
				return this._CVCode;
			}
			set
			{
				if ((this._CVCode != value))
				{
					this.SendPropertyChanging();
					this._CVCode = value;
					this.SendPropertyChanged("CVCode");
				}
			}
		}
		
		/// <summary>
		/// A nullable tinyint, so the property accepts null or a value from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVStampTaxCode", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CVStampTaxCode
		{
			get
			{
				return this._CVStampTaxCode;
			}
			set
			{
				if ((this._CVStampTaxCode != value))
				{
					this.SendPropertyChanging();
					this._CVStampTaxCode = value;
					this.SendPropertyChanged("CVStampTaxCode");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey join this row's ID to each child's TaxFeeID, so the set holds every
		/// child row pointing at this tax or fee.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentDetailTaxFee", Storage="_DocumentDetailTaxFees", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<DocumentDetailTaxFee> DocumentDetailTaxFees
		{
			get
			{
				return this._DocumentDetailTaxFees;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the field,
				// so the attach and detach callbacks from the constructor remain attached.
				this._DocumentDetailTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderHandlingShippingTaxFee", Storage="_DocumentHeaderHandlingShippingTaxFees", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<DocumentHeaderHandlingShippingTaxFee> DocumentHeaderHandlingShippingTaxFees
		{
			get
			{
				return this._DocumentHeaderHandlingShippingTaxFees;
			}
			set
			{
				this._DocumentHeaderHandlingShippingTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderTaxFeeExemption", Storage="_DocumentHeaderTaxFeeExemptions", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<DocumentHeaderTaxFeeExemption> DocumentHeaderTaxFeeExemptions
		{
			get
			{
				return this._DocumentHeaderTaxFeeExemptions;
			}
			set
			{
				this._DocumentHeaderTaxFeeExemptions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderTaxFeeReversion", Storage="_DocumentHeaderTaxFeeReversions", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<DocumentHeaderTaxFeeReversion> DocumentHeaderTaxFeeReversions
		{
			get
			{
				return this._DocumentHeaderTaxFeeReversions;
			}
			set
			{
				this._DocumentHeaderTaxFeeReversions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderTotalTaxesFee", Storage="_DocumentHeaderTotalTaxesFees", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<DocumentHeaderTotalTaxesFee> DocumentHeaderTotalTaxesFees
		{
			get
			{
				return this._DocumentHeaderTotalTaxesFees;
			}
			set
			{
				this._DocumentHeaderTotalTaxesFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_EntityTaxFeeExemption", Storage="_EntityTaxFeeExemptions", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<EntityTaxFeeExemption> EntityTaxFeeExemptions
		{
			get
			{
				return this._EntityTaxFeeExemptions;
			}
			set
			{
				this._EntityTaxFeeExemptions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_EntityTaxFeeReversion", Storage="_EntityTaxFeeReversions", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<EntityTaxFeeReversion> EntityTaxFeeReversions
		{
			get
			{
				return this._EntityTaxFeeReversions;
			}
			set
			{
				this._EntityTaxFeeReversions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_TaxesOnFee", Storage="_TaxesOnFees", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<TaxesOnFee> TaxesOnFees
		{
			get
			{
				return this._TaxesOnFees;
			}
			set
			{
				this._TaxesOnFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_TaxFeeRate", Storage="_TaxFeeRates", ThisKey="ID", OtherKey="TaxFeeID")]
		public EntitySet<TaxFeeRate> TaxFeeRates
		{
			get
			{
				return this._TaxFeeRates;
			}
			set
			{
				this._TaxFeeRates.Assign(value);
			}
		}
		
		/// <summary>
		/// The foreign key lives on this side: this row's TaxExemptionReasonIDWhenRevertToEntities
		/// refers to the reason's ID, and the attribute records a cascade delete rule for the
		/// relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_TaxFee", Storage="_TaxExemptionReason", ThisKey="TaxExemptionReasonIDWhenRevertToEntities", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public TaxExemptionReason TaxExemptionReason
		{
			get
			{
				return this._TaxExemptionReason.Entity;
			}
			set
			{
				TaxExemptionReason previousValue = this._TaxExemptionReason.Entity;
				// The second condition forces the body to run on the first assignment even when
				// the value equals the current unloaded entity, so the reference becomes marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._TaxExemptionReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before removing this row from the old reason's
					// TaxFees, so this row no longer points at the old reason while that
					// collection changes.
					if ((previousValue != null))
					{
						this._TaxExemptionReason.Entity = null;
						previousValue.TaxFees.Remove(this);
					}
					// The new entity is stored before it is added to value.TaxFees, so this row
					// already points at its new parent when that collection changes.
					this._TaxExemptionReason.Entity = value;
					if ((value != null))
					{
						value.TaxFees.Add(this);
						// The key field is written directly, bypassing its property, so the
						// loaded-reference exception does not fire and no separate change event is
						// raised for the key. Example: moving from a reason with ID 4 to one with
						// ID 7 removes this row from 4's TaxFees, adds it to 7's, and sets the key
						// to 7.
						this._TaxExemptionReasonIDWhenRevertToEntities = value.ID;
					}
					else
					{
						// Assigning null unlinks the reason and clears the foreign key to null as
						// well.
						this._TaxExemptionReasonIDWhenRevertToEntities = default(Nullable<int>);
					}
					// Only the reference property is named in the change event, although the key
					// field changed too.
					this.SendPropertyChanged("TaxExemptionReason");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how the change notice is raised; every setter and
		/// every attach or detach callback goes through here.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Subscribers get the shared empty-name arguments, never the name of the property
				// about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this one names the property and allocates new arguments for
		/// each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a DocumentDetailTaxFee is added to DocumentDetailTaxFees, including through
		/// Assign.
		/// </summary>
		private void attach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			// This row is announced as changing because its child collection is about to change.
			this.SendPropertyChanging();
			// Setting the child's back-reference makes the child point at this tax or fee,
			// matching the membership just recorded in the set.
			entity.TaxFee = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set; clearing the child's reference leaves it
		/// without a parent tax or fee rather than deleting it.
		/// </summary>
		private void detach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for handling and shipping tax rows: notify, then point the child at
		/// this row.
		/// </summary>
		private void attach_DocumentHeaderHandlingShippingTaxFees(DocumentHeaderHandlingShippingTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_DocumentHeaderHandlingShippingTaxFees(DocumentHeaderHandlingShippingTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for document header exemption rows.
		/// </summary>
		private void attach_DocumentHeaderTaxFeeExemptions(DocumentHeaderTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_DocumentHeaderTaxFeeExemptions(DocumentHeaderTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for document header reversion rows.
		/// </summary>
		private void attach_DocumentHeaderTaxFeeReversions(DocumentHeaderTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_DocumentHeaderTaxFeeReversions(DocumentHeaderTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for document header total rows.
		/// </summary>
		private void attach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for per-entity exemption rows.
		/// </summary>
		private void attach_EntityTaxFeeExemptions(EntityTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_EntityTaxFeeExemptions(EntityTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for per-entity reversion rows.
		/// </summary>
		private void attach_EntityTaxFeeReversions(EntityTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_EntityTaxFeeReversions(EntityTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for TaxesOnFee rows linked through TaxFeeID.
		/// </summary>
		private void attach_TaxesOnFees(TaxesOnFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		private void detach_TaxesOnFees(TaxesOnFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
		
		/// <summary>
		/// Same attach pattern for rate rows; adding a TaxFeeRate to TaxFeeRates points that rate
		/// at this tax or fee.
		/// </summary>
		private void attach_TaxFeeRates(TaxFeeRate entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = this;
		}
		
		/// <summary>
		/// Removing a rate from TaxFeeRates clears its TaxFee reference, the last of the nine
		/// detach callbacks wired in the constructor.
		/// </summary>
		private void detach_TaxFeeRates(TaxFeeRate entity)
		{
			this.SendPropertyChanging();
			entity.TaxFee = null;
		}
	}
}
#pragma warning restore 1591
