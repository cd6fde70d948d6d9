/*
 * Maps rows of dbo.DocumentDetailRelation, which link two DocumentDetail rows with a flag and four
 * quantities, onto a LINQ to SQL entity. Each column setter ignores an equal value; otherwise it
 * calls its partial Changing hook, raises PropertyChanging, stores the field, raises
 * PropertyChanged and calls its Changed hook. The two association properties share the key fields
 * with the key properties. Once an association is loaded or assigned, setting its key throws, and
 * assigning the association rewrites the key field and keeps the parent's collection in step.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailRelation")]
	public partial class DocumentDetailRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event of
		/// every object, so listeners learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Nullable key behind DocumentDetail1; it becomes null when that association is cleared.
		/// </summary>
		private System.Nullable<int> _DocumentDetailID;
		
		/// <summary>
		/// Key behind the DocumentDetail association, not behind DocumentDetail1.
		/// </summary>
		private int _SourceDocumentDetailID;
		
		private bool _SourceIsFromOrder;
		
		private double _QuantityX;
		
		private double _QuantityY;
		
		private double _QuantityZ;
		
		private double _Quantity;
		
		private EntityRef<DocumentDetail> _DocumentDetail;
		
		private EntityRef<DocumentDetail> _DocumentDetail1;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks another part of the class may implement; calls to any left unimplemented are
    /// dropped by the language.
    /// </summary>
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentDetailIDChanging(System.Nullable<int> value);
    partial void OnDocumentDetailIDChanged();
    partial void OnSourceDocumentDetailIDChanging(int value);
    partial void OnSourceDocumentDetailIDChanged();
    partial void OnSourceIsFromOrderChanging(bool value);
    partial void OnSourceIsFromOrderChanged();
    partial void OnQuantityXChanging(double value);
    partial void OnQuantityXChanged();
    partial void OnQuantityYChanging(double value);
    partial void OnQuantityYChanged();
    partial void OnQuantityZChanging(double value);
    partial void OnQuantityZChanged();
    partial void OnQuantityChanging(double value);
    partial void OnQuantityChanged();
    #endregion
		/// <summary>
		/// Starts both references neither loaded nor assigned, so the key setters may change IDs
		/// freely until an association is touched.
		/// </summary>
		public DocumentDetailRelation()
		{
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
			this._DocumentDetail1 = default(EntityRef<DocumentDetail>);
		}
		
		/// <summary>
		/// The database fills this identity value, and AutoSync.OnInsert reads it back into _ID
		/// after an insert.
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
				// Equal values return at once with no hooks or events, as in every column setter
				// here: QuantityX going 2.0 to 2.0 does nothing, 2.0 to 3.0 raises both events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int")]
		public System.Nullable<int> DocumentDetailID
		{
			get
			{
				return this._DocumentDetailID;
			}
			set
			{
				if ((this._DocumentDetailID != value))
				{
					// Once DocumentDetail1 is loaded or assigned, the key may change only through
					// that property, so the raw ID and the referenced entity cannot disagree.
					if (this._DocumentDetail1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentDetailIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
					this.OnDocumentDetailIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceDocumentDetailID", DbType="Int NOT NULL")]
		public int SourceDocumentDetailID
		{
			get
			{
				return this._SourceDocumentDetailID;
			}
			set
			{
				if ((this._SourceDocumentDetailID != value))
				{
					// Guarded by the DocumentDetail association, which is joined on this key.
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSourceDocumentDetailIDChanging(value);
					this.SendPropertyChanging();
					this._SourceDocumentDetailID = value;
					this.SendPropertyChanged("SourceDocumentDetailID");
					this.OnSourceDocumentDetailIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceIsFromOrder", DbType="Bit NOT NULL")]
		public bool SourceIsFromOrder
		{
			get
			{
				return this._SourceIsFromOrder;
			}
			set
			{
				if ((this._SourceIsFromOrder != value))
				{
					this.OnSourceIsFromOrderChanging(value);
					this.SendPropertyChanging();
					this._SourceIsFromOrder = value;
					this.SendPropertyChanged("SourceIsFromOrder");
					this.OnSourceIsFromOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// Float NOT NULL maps to double; != treats NaN as unequal to itself, so assigning NaN over
		/// NaN still raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityX", DbType="Float NOT NULL")]
		public double QuantityX
		{
			get
			{
				return this._QuantityX;
			}
			set
			{
				if ((this._QuantityX != value))
				{
					this.OnQuantityXChanging(value);
					this.SendPropertyChanging();
					this._QuantityX = value;
					this.SendPropertyChanged("QuantityX");
					this.OnQuantityXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityY", DbType="Float NOT NULL")]
		public double QuantityY
		{
			get
			{
				return this._QuantityY;
			}
			set
			{
				if ((this._QuantityY != value))
				{
					this.OnQuantityYChanging(value);
					this.SendPropertyChanging();
					this._QuantityY = value;
					this.SendPropertyChanged("QuantityY");
					this.OnQuantityYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityZ", DbType="Float NOT NULL")]
		public double QuantityZ
		{
			get
			{
				return this._QuantityZ;
			}
			set
			{
				if ((this._QuantityZ != value))
				{
					this.OnQuantityZChanging(value);
					this.SendPropertyChanging();
					this._QuantityZ = value;
					this.SendPropertyChanged("QuantityZ");
					this.OnQuantityZChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Float NOT NULL")]
		public double Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.OnQuantityChanging(value);
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
					this.OnQuantityChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins SourceDocumentDetailID to the parent's ID; the parent lists this object in
		/// DocumentDetailRelations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailRelation", Storage="_DocumentDetail", ThisKey="SourceDocumentDetailID", OtherKey="ID", IsForeignKey=true)]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				// Proceeds when the entity differs or nothing is loaded or assigned yet, so a
				// first assignment of null still marks the reference assigned and clears the key.
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection, so a call back into this setter with null during that
						// removal finds nothing to change.
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailRelations.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailRelations.Add(this);
						// Writes the field, not SourceDocumentDetailID, whose setter would throw
						// now that the reference is assigned.
						this._SourceDocumentDetailID = value.ID;
					}
					else
					{
						// With no parent the non-nullable key falls back to 0.
						this._SourceDocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
				}
			}
		}
		
		/// <summary>
		/// Joins DocumentDetailID to the parent's ID; the parent lists this object in
		/// DocumentDetailRelations1, apart from DocumentDetailRelations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailRelation1", Storage="_DocumentDetail1", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true)]
		public DocumentDetail DocumentDetail1
		{
			get
			{
				return this._DocumentDetail1.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetail1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetail1.Entity = null;
						previousValue.DocumentDetailRelations1.Remove(this);
					}
					this._DocumentDetail1.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailRelations1.Add(this);
						this._DocumentDetailID = value.ID;
					}
					else
					{
						// Clearing sets the nullable key to null rather than 0.
						this._DocumentDetailID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentDetail1");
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
		
		/// <summary>
		/// Association setters pass the association name here, not the key name, though they change
		/// the key field too.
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
