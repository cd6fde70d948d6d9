/*
 * Maps one row of dbo.DocumentRelationTotalTaxesFee for LINQ to SQL. Each row belongs to one
 * DocumentRelation and points at one DocumentHeaderTotalTaxesFee, and it holds an affected amount
 * and a total in both the source and target document currencies, plus two optional TotalRetemption
 * amounts. Setters follow the same order as in DocumentRelation: skip if equal, run the hook,
 * raise PropertyChanging, write, raise PropertyChanged, run the hook. DocumentRelation's attach
 * and detach callbacks assign this class's DocumentRelation property, so adding a fee to or
 * removing it from that collection updates DocumentRelationID here, and removal also marks the fee
 * for deletion.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentRelationTotalTaxesFee")]
	public partial class DocumentRelationTotalTaxesFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object and reused for every changing notification,
		/// whichever property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key; 0 until the database assigns it on insert and AutoSync.OnInsert
		/// reads it back.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Required key of the owning DocumentRelation; it reads 0 while no relation is set or
		/// after the reference is cleared.
		/// </summary>
		private int _DocumentRelationID;
		
		/// <summary>
		/// Key of the linked DocumentHeaderTotalTaxesFee, written by the
		/// DocumentHeaderTotalTaxesFee setter whenever that reference changes.
		/// </summary>
		private int _TargetDocumentHeaderTotalTaxesFeeID;
		
		/// <summary>
		/// The four amount columns are NOT NULL, so a new object starts each of them at 0 rather
		/// than null.
		/// </summary>
		private decimal _TotalAffectedInSourceDocumentCurrency;
		
		private decimal _TotalInSourceDocumentCurrency;
		
		private decimal _TotalAffectedInTargetDocumentCurrency;
		
		private decimal _TotalInTargetDocumentCurrency;
		
		/// <summary>
		/// Nullable amounts, where null is kept distinct from 0.
		/// </summary>
		private System.Nullable<decimal> _TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency;
		
		private System.Nullable<decimal> _TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency;
		
		/// <summary>
		/// While this reference has been neither loaded nor assigned,
		/// TargetDocumentHeaderTotalTaxesFeeID can still be set directly.
		/// </summary>
		private EntityRef<DocumentHeaderTotalTaxesFee> _DocumentHeaderTotalTaxesFee;
		
		/// <summary>
		/// While this reference has been neither loaded nor assigned, DocumentRelationID can still
		/// be set directly.
		/// </summary>
		private EntityRef<DocumentRelation> _DocumentRelation;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A call to a hook with no body in any part of the partial class is dropped. Each Changing
    /// hook runs before the write, so an exception there leaves the old value in place.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentRelationIDChanging(int value);
    partial void OnDocumentRelationIDChanged();
    partial void OnTargetDocumentHeaderTotalTaxesFeeIDChanging(int value);
    partial void OnTargetDocumentHeaderTotalTaxesFeeIDChanged();
    partial void OnTotalAffectedInSourceDocumentCurrencyChanging(decimal value);
    partial void OnTotalAffectedInSourceDocumentCurrencyChanged();
    partial void OnTotalInSourceDocumentCurrencyChanging(decimal value);
    partial void OnTotalInSourceDocumentCurrencyChanged();
    partial void OnTotalAffectedInTargetDocumentCurrencyChanging(decimal value);
    partial void OnTotalAffectedInTargetDocumentCurrencyChanged();
    partial void OnTotalInTargetDocumentCurrencyChanging(decimal value);
    partial void OnTotalInTargetDocumentCurrencyChanged();
    partial void OnTotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrencyChanging(System.Nullable<decimal> value);
    partial void OnTotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrencyChanged();
    partial void OnTotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrencyChanging(System.Nullable<decimal> value);
    partial void OnTotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrencyChanged();
    #endregion
		
		/// <summary>
		/// No child collection here, so only the two references are initialized, both starting
		/// unloaded and unassigned, before OnCreated runs.
		/// </summary>
		public DocumentRelationTotalTaxesFee()
		{
			this._DocumentHeaderTotalTaxesFee = default(EntityRef<DocumentHeaderTotalTaxesFee>);
			this._DocumentRelation = default(EntityRef<DocumentRelation>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentRelationID", DbType="Int NOT NULL")]
		public int DocumentRelationID
		{
			get
			{
				return this._DocumentRelationID;
			}
			set
			{
				if ((this._DocumentRelationID != value))
				{
					// After DocumentRelation is loaded or assigned, changing this key directly
					// throws. Move the fee by assigning DocumentRelation instead: assigning a
					// relation whose ID is 12 writes 12 here.
					if (this._DocumentRelation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentRelationIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentRelationID = value;
					this.SendPropertyChanged("DocumentRelationID");
					this.OnDocumentRelationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetDocumentHeaderTotalTaxesFeeID", DbType="Int NOT NULL")]
		public int TargetDocumentHeaderTotalTaxesFeeID
		{
			get
			{
				return this._TargetDocumentHeaderTotalTaxesFeeID;
			}
			set
			{
				if ((this._TargetDocumentHeaderTotalTaxesFeeID != value))
				{
					// Same rule for the header fee key, checked against
					// DocumentHeaderTotalTaxesFee.
					if (this._DocumentHeaderTotalTaxesFee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTargetDocumentHeaderTotalTaxesFeeIDChanging(value);
					this.SendPropertyChanging();
					this._TargetDocumentHeaderTotalTaxesFeeID = value;
					this.SendPropertyChanged("TargetDocumentHeaderTotalTaxesFeeID");
					this.OnTargetDocumentHeaderTotalTaxesFeeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) allows up to 12 integer digits and six fractional ones; the other amount
		/// columns use the same precision.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAffectedInSourceDocumentCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalAffectedInSourceDocumentCurrency
		{
			get
			{
				return this._TotalAffectedInSourceDocumentCurrency;
			}
			set
			{
				if ((this._TotalAffectedInSourceDocumentCurrency != value))
				{
					this.OnTotalAffectedInSourceDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalAffectedInSourceDocumentCurrency = value;
					this.SendPropertyChanged("TotalAffectedInSourceDocumentCurrency");
					this.OnTotalAffectedInSourceDocumentCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalInSourceDocumentCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalInSourceDocumentCurrency
		{
			get
			{
				return this._TotalInSourceDocumentCurrency;
			}
			set
			{
				if ((this._TotalInSourceDocumentCurrency != value))
				{
					this.OnTotalInSourceDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalInSourceDocumentCurrency = value;
					this.SendPropertyChanged("TotalInSourceDocumentCurrency");
					this.OnTotalInSourceDocumentCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAffectedInTargetDocumentCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalAffectedInTargetDocumentCurrency
		{
			get
			{
				return this._TotalAffectedInTargetDocumentCurrency;
			}
			set
			{
				if ((this._TotalAffectedInTargetDocumentCurrency != value))
				{
					this.OnTotalAffectedInTargetDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalAffectedInTargetDocumentCurrency = value;
					this.SendPropertyChanged("TotalAffectedInTargetDocumentCurrency");
					this.OnTotalAffectedInTargetDocumentCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalInTargetDocumentCurrency", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalInTargetDocumentCurrency
		{
			get
			{
				return this._TotalInTargetDocumentCurrency;
			}
			set
			{
				if ((this._TotalInTargetDocumentCurrency != value))
				{
					this.OnTotalInTargetDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalInTargetDocumentCurrency = value;
					this.SendPropertyChanged("TotalInTargetDocumentCurrency");
					this.OnTotalInTargetDocumentCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency
		{
			get
			{
				return this._TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency;
			}
			set
			{
				// The lifted comparison means changing null to 0 raises notifications, while
				// assigning null over null does nothing.
				if ((this._TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency != value))
				{
					this.OnTotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency = value;
					this.SendPropertyChanged("TotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrency");
					this.OnTotalRetemptionAtSourceWithoutTaxesInSourceDocumentCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency
		{
			get
			{
				return this._TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency;
			}
			set
			{
				if ((this._TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency != value))
				{
					this.OnTotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrencyChanging(value);
					this.SendPropertyChanging();
					this._TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency = value;
					this.SendPropertyChanged("TotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrency");
					this.OnTotalRetemptionAtSourceWithoutTaxesInTargetDocumentCurrencyChanged();
				}
			}
		}
		
		/// <summary>
		/// No DeleteOnNull on this association, so clearing the reference only sets
		/// TargetDocumentHeaderTotalTaxesFeeID to 0 and the row stays.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeaderTotalTaxesFee_DocumentRelationTotalTaxesFee", Storage="_DocumentHeaderTotalTaxesFee", ThisKey="TargetDocumentHeaderTotalTaxesFeeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeaderTotalTaxesFee DocumentHeaderTotalTaxesFee
		{
			get
			{
				return this._DocumentHeaderTotalTaxesFee.Entity;
			}
			set
			{
				DocumentHeaderTotalTaxesFee previousValue = this._DocumentHeaderTotalTaxesFee.Entity;
				// Also runs when the reference was never loaded or assigned, so even a first
				// assignment of null marks it as assigned and locks the scalar key.
				if (((previousValue != value) 
							|| (this._DocumentHeaderTotalTaxesFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before the Remove means that any call back into this setter
						// with null finds nothing left to change.
						this._DocumentHeaderTotalTaxesFee.Entity = null;
						previousValue.DocumentRelationTotalTaxesFees.Remove(this);
					}
					this._DocumentHeaderTotalTaxesFee.Entity = value;
					if ((value != null))
					{
						value.DocumentRelationTotalTaxesFees.Add(this);
						// Copies the parent's current ID, which is still 0 if that parent has not
						// been inserted yet.
						this._TargetDocumentHeaderTotalTaxesFeeID = value.ID;
					}
					else
					{
						this._TargetDocumentHeaderTotalTaxesFeeID = default(int);
					}
					this.SendPropertyChanged("DocumentHeaderTotalTaxesFee");
				}
			}
		}
		
		/// <summary>
		/// Through DeleteOnNull, setting this to null, for instance through DocumentRelation's
		/// detach callback, deletes the fee at SubmitChanges instead of leaving it with key 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentRelation_DocumentRelationTotalTaxesFee", Storage="_DocumentRelation", ThisKey="DocumentRelationID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentRelation DocumentRelation
		{
			get
			{
				return this._DocumentRelation.Entity;
			}
			set
			{
				DocumentRelation previousValue = this._DocumentRelation.Entity;
				if (((previousValue != value) 
							|| (this._DocumentRelation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Removing this fee makes the relation's detach callback set
						// DocumentRelation to null. Because the stored reference is already null,
						// that inner call sees no change and returns.
						this._DocumentRelation.Entity = null;
						previousValue.DocumentRelationTotalTaxesFees.Remove(this);
					}
					this._DocumentRelation.Entity = value;
					if ((value != null))
					{
						// Adding this fee makes the relation's attach callback assign the same
						// relation back; the stored reference already equals it, so that inner
						// call changes nothing.
						value.DocumentRelationTotalTaxesFees.Add(this);
						this._DocumentRelationID = value.ID;
					}
					else
					{
						this._DocumentRelationID = default(int);
					}
					this.SendPropertyChanged("DocumentRelation");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field is written so change tracking can capture the original values;
		/// skipped when nothing is subscribed.
		/// </summary>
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
				// A new args object per call carries the name of the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
