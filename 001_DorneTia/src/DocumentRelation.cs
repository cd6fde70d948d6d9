/*
 * Maps one row of dbo.DocumentRelation for LINQ to SQL. Each row links a source and a target
 * DocumentHeader, holds their totals in each document's currency, and may carry links to an
 * EntityCurrentAccount and a UserAccountCurrentAccount, along with a set of
 * DocumentRelationTotalTaxesFee rows. Every mapped setter first skips equal values, then runs the
 * Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged and runs the
 * Changed hook. Association setters keep both ends in step by moving this object between the
 * parents' collections and copying the parent's ID into the matching key. Scalar key setters
 * refuse changes once their reference is loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentRelation")]
	public partial class DocumentRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object and reused for each changing notification, so
		/// PropertyChanging listeners get the same name whichever property changes, while
		/// PropertyChanged gets a fresh args object naming the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key; it holds 0 until the database assigns a value on insert, which
		/// AutoSync.OnInsert reads back into this field.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Key of the source DocumentHeader, kept in step with _DocumentHeader by the
		/// DocumentHeader setter.
		/// </summary>
		private int _SourceDocumentHeaderID;
		
		/// <summary>
		/// Key of the target DocumentHeader, kept in step with _DocumentHeader1 by the
		/// DocumentHeader1 setter.
		/// </summary>
		private int _TargetDocumentHeaderID;
		
		private decimal _TotalInSourceDocumentCurrency;
		
		private decimal _TotalInTargetDocumentCurrency;
		
		/// <summary>
		/// Nullable key; null means no EntityCurrentAccount is linked, and the UserCurrentAccountID
		/// below works the same way.
		/// </summary>
		private System.Nullable<int> _EntityCurrentAccountID;
		
		private System.Nullable<int> _UserCurrentAccountID;
		
		/// <summary>
		/// Child fee rows whose DocumentRelationID matches this ID.
		/// </summary>
		private EntitySet<DocumentRelationTotalTaxesFee> _DocumentRelationTotalTaxesFees;
		
		/// <summary>
		/// While this reference has been neither loaded nor assigned, the SourceDocumentHeaderID
		/// setter still accepts new values.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<DocumentHeader> _DocumentHeader1;
		
		private EntityRef<EntityCurrentAccount> _EntityCurrentAccount;
		
		private EntityRef<UserAccountCurrentAccount> _UserAccountCurrentAccount;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A call to a hook that has no body in any part of the partial class is dropped. A Changing
    /// hook sees the proposed value before the field is written, so an exception there leaves the
    /// field as it was.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnSourceDocumentHeaderIDChanging(int value);
    partial void OnSourceDocumentHeaderIDChanged();
    partial void OnTargetDocumentHeaderIDChanging(int value);
    partial void OnTargetDocumentHeaderIDChanged();
    partial void OnTotalInSourceDocumentCurrencyChanging(decimal value);
    partial void OnTotalInSourceDocumentCurrencyChanged();
    partial void OnTotalInTargetDocumentCurrencyChanging(decimal value);
    partial void OnTotalInTargetDocumentCurrencyChanged();
    partial void OnEntityCurrentAccountIDChanging(System.Nullable<int> value);
    partial void OnEntityCurrentAccountIDChanged();
    partial void OnUserCurrentAccountIDChanging(System.Nullable<int> value);
    partial void OnUserCurrentAccountIDChanged();
    #endregion
		
		public DocumentRelation()
		{
			// The set is built around this object's attach and detach methods, so adding or
			// removing a fee also updates that fee's DocumentRelation and, through it, its
			// DocumentRelationID.
			this._DocumentRelationTotalTaxesFees = new EntitySet<DocumentRelationTotalTaxesFee>(new Action<DocumentRelationTotalTaxesFee>(this.attach_DocumentRelationTotalTaxesFees), new Action<DocumentRelationTotalTaxesFee>(this.detach_DocumentRelationTotalTaxesFees));
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._DocumentHeader1 = default(EntityRef<DocumentHeader>);
			this._EntityCurrentAccount = default(EntityRef<EntityCurrentAccount>);
			this._UserAccountCurrentAccount = default(EntityRef<UserAccountCurrentAccount>);
			// Runs last so an implementation sees the collection and references already set up.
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
				// The equality test means assigning the current value raises no events and runs no
				// hooks.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceDocumentHeaderID", DbType="Int NOT NULL")]
		public int SourceDocumentHeaderID
		{
			get
			{
				return this._SourceDocumentHeaderID;
			}
			set
			{
				if ((this._SourceDocumentHeaderID != value))
				{
					// Once the reference is loaded or assigned, the key can only change through
					// the DocumentHeader property. With a header of ID 7 attached, setting 8 here
					// throws, while setting 7 does nothing because the equality test runs first.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSourceDocumentHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._SourceDocumentHeaderID = value;
					this.SendPropertyChanged("SourceDocumentHeaderID");
					this.OnSourceDocumentHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetDocumentHeaderID", DbType="Int NOT NULL")]
		public int TargetDocumentHeaderID
		{
			get
			{
				return this._TargetDocumentHeaderID;
			}
			set
			{
				if ((this._TargetDocumentHeaderID != value))
				{
					// Same rule for the target key, checked against DocumentHeader1.
					if (this._DocumentHeader1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTargetDocumentHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._TargetDocumentHeaderID = value;
					this.SendPropertyChanged("TargetDocumentHeaderID");
					this.OnTargetDocumentHeaderIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) holds 18 digits with six after the point, leaving at most 12 before it;
		/// the target total uses the same type.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCurrentAccountID", DbType="Int")]
		public System.Nullable<int> EntityCurrentAccountID
		{
			get
			{
				return this._EntityCurrentAccountID;
			}
			set
			{
				// The lifted comparison treats null and null as equal but null and 0 as different,
				// so going from null to 0 raises notifications.
				if ((this._EntityCurrentAccountID != value))
				{
					// Blocked once EntityCurrentAccount is loaded or assigned, as with the header
					// keys.
					if (this._EntityCurrentAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntityCurrentAccountIDChanging(value);
					this.SendPropertyChanging();
					this._EntityCurrentAccountID = value;
					this.SendPropertyChanged("EntityCurrentAccountID");
					this.OnEntityCurrentAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCurrentAccountID", DbType="Int")]
		public System.Nullable<int> UserCurrentAccountID
		{
			get
			{
				return this._UserCurrentAccountID;
			}
			set
			{
				if ((this._UserCurrentAccountID != value))
				{
					// Blocked once UserAccountCurrentAccount is loaded or assigned.
					if (this._UserAccountCurrentAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserCurrentAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserCurrentAccountID = value;
					this.SendPropertyChanged("UserCurrentAccountID");
					this.OnUserCurrentAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentRelation_DocumentRelationTotalTaxesFee", Storage="_DocumentRelationTotalTaxesFees", ThisKey="ID", OtherKey="DocumentRelationID")]
		public EntitySet<DocumentRelationTotalTaxesFee> DocumentRelationTotalTaxesFees
		{
			get
			{
				return this._DocumentRelationTotalTaxesFees;
			}
			set
			{
				// Assign copies the given items into the existing set instead of replacing the set
				// object, so the attach and detach callbacks stay in force for the new contents.
				this._DocumentRelationTotalTaxesFees.Assign(value);
			}
		}
		
		/// <summary>
		/// DeleteOnNull marks this row for deletion at SubmitChanges when the reference is set to
		/// null, instead of leaving it without a source header; DeleteRule records the cascade for
		/// the database schema.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentRelation", Storage="_DocumentHeader", ThisKey="SourceDocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// Also runs when the reference was never loaded or assigned, so a first
				// assignment, even of null or of the header the key already names, marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this object from the old parent's
						// collection means that if the removal calls back into this setter with
						// null, the setter sees no change and stops.
						this._DocumentHeader.Entity = null;
						previousValue.DocumentRelations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentRelations.Add(this);
						// Copies the header's current ID, which is still 0 for a header not yet
						// inserted.
						this._SourceDocumentHeaderID = value.ID;
					}
					else
					{
						this._SourceDocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		/// <summary>
		/// Unlike the source link, clearing this reference does not mark the row for deletion;
		/// TargetDocumentHeaderID simply becomes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentRelation1", Storage="_DocumentHeader1", ThisKey="TargetDocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader1
		{
			get
			{
				return this._DocumentHeader1.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader1.Entity = null;
						// Target-side relations live in the header's DocumentRelations1
						// collection, separate from the DocumentRelations collection used for the
						// source side.
						previousValue.DocumentRelations1.Remove(this);
					}
					this._DocumentHeader1.Entity = value;
					if ((value != null))
					{
						value.DocumentRelations1.Add(this);
						this._TargetDocumentHeaderID = value.ID;
					}
					else
					{
						this._TargetDocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EntityCurrentAccount_DocumentRelation", Storage="_EntityCurrentAccount", ThisKey="EntityCurrentAccountID", OtherKey="ID", IsForeignKey=true)]
		public EntityCurrentAccount EntityCurrentAccount
		{
			get
			{
				return this._EntityCurrentAccount.Entity;
			}
			set
			{
				EntityCurrentAccount previousValue = this._EntityCurrentAccount.Entity;
				if (((previousValue != value) 
							|| (this._EntityCurrentAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EntityCurrentAccount.Entity = null;
						previousValue.DocumentRelations.Remove(this);
					}
					this._EntityCurrentAccount.Entity = value;
					if ((value != null))
					{
						value.DocumentRelations.Add(this);
						this._EntityCurrentAccountID = value.ID;
					}
					else
					{
						// A nullable key falls back to null here rather than to 0.
						this._EntityCurrentAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EntityCurrentAccount");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the user current account, keyed by UserCurrentAccountID, which also
		/// returns to null when the reference is cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccountCurrentAccount_DocumentRelation", Storage="_UserAccountCurrentAccount", ThisKey="UserCurrentAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccountCurrentAccount UserAccountCurrentAccount
		{
			get
			{
				return this._UserAccountCurrentAccount.Entity;
			}
			set
			{
				UserAccountCurrentAccount previousValue = this._UserAccountCurrentAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccountCurrentAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccountCurrentAccount.Entity = null;
						previousValue.DocumentRelations.Remove(this);
					}
					this._UserAccountCurrentAccount.Entity = value;
					if ((value != null))
					{
						value.DocumentRelations.Add(this);
						this._UserCurrentAccountID = value.ID;
					}
					else
					{
						this._UserCurrentAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccountCurrentAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field is written so change tracking can capture the original values;
		/// the null check covers objects with no subscribers.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a fee is added. Setting the fee's DocumentRelation runs
		/// the setter in DocumentRelationTotalTaxesFee, which copies this ID into the fee's
		/// DocumentRelationID.
		/// </summary>
		private void attach_DocumentRelationTotalTaxesFees(DocumentRelationTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentRelation = this;
		}
		
		/// <summary>
		/// Called when a fee is removed; nulling its reference resets its DocumentRelationID to 0
		/// and, because that association is DeleteOnNull, marks the fee for deletion at
		/// SubmitChanges.
		/// </summary>
		private void detach_DocumentRelationTotalTaxesFees(DocumentRelationTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentRelation = null;
		}
	}
}
#pragma warning restore 1591
