/*
 * Maps one row of dbo.DocumentHeaderHandlingShippingTaxFee for LINQ to SQL, linking a document
 * header to a TaxFee row and storing numeric and flag columns alongside. Every column setter
 * follows one pattern: it ignores an equal value, otherwise raises PropertyChanging, writes the
 * field, then raises PropertyChanged. The DocumentHeader and TaxFee properties keep each
 * reference, its foreign key field and the parent's DocumentHeaderHandlingShippingTaxFees
 * collection in step. Once a reference has been loaded or assigned, the matching key setter throws
 * on a different value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderHandlingShippingTaxFee")]
	public class DocumentHeaderHandlingShippingTaxFee : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A shared empty-name argument is reused for every PropertyChanging call, so handlers
		/// cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private int _TaxFeeID;
		
		private byte _Type;
		
		/// <summary>
		/// Single precision, matching the Real column type.
		/// </summary>
		private float _TaxablePercentageOfPrice;
		
		/// <summary>
		/// Stored as a byte, so the value is limited to 0 through 255.
		/// </summary>
		private byte _ApplyOrder;
		
		private bool _IncludePreviousTaxesFees;
		
		private float _Percentage;
		
		/// <summary>
		/// Decimal(18,6): up to 12 digits before the point and 6 after.
		/// </summary>
		private decimal _FixedAmount;
		
		private byte _SAFTDesignationID;
		
		/// <summary>
		/// Nullable, unlike SAFTDesignationID; null is saved as NULL.
		/// </summary>
		private System.Nullable<byte> _SAFTLocation;

        private EntityRef<DocumentHeader> _DocumentHeader;

        private EntityRef<TaxFee> _TaxFee;

        /// <summary>
        /// References start unassigned, so DocumentHeaderID and TaxFeeID can be set directly on a
        /// new instance.
        /// </summary>
        public DocumentHeaderHandlingShippingTaxFee()
        {
            this._DocumentHeader = default(EntityRef<DocumentHeader>);
            this._TaxFee = default(EntityRef<TaxFee>);
        }

        /// <summary>
        /// The database assigns this identity on insert, and AutoSync.OnInsert copies it back into
        /// _ID.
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
					// A loaded or assigned header reference fixes the key; a different value
					// throws rather than let the two disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeID", DbType="Int NOT NULL")]
		public int TaxFeeID
		{
			get
			{
                return this._TaxFeeID;
			}
			set
			{
                if ((this._TaxFeeID != value))
				{
					// The same rule applies to TaxFee: once the reference is loaded or assigned,
					// only the TaxFee property may change this key.
					if (this._TaxFee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.SendPropertyChanging();
                    this._TaxFeeID = value;
                    this.SendPropertyChanged("TaxFeeID");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxablePercentageOfPrice", DbType="Real NOT NULL")]
		public float TaxablePercentageOfPrice
		{
			get
			{
                return this._TaxablePercentageOfPrice;
			}
			set
			{
                // != on float is an exact comparison, and NaN never equals itself, so assigning
                // NaN always counts as a change and raises both events.
                if ((this._TaxablePercentageOfPrice != value))
				{
                    this.SendPropertyChanging();
                    this._TaxablePercentageOfPrice = value;
                    this.SendPropertyChanged("TaxablePercentageOfPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyOrder", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludePreviousTaxesFees", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL")]
		public float Percentage
		{
			get
			{
                return this._Percentage;
			}
			set
			{
                if ((this._Percentage != value))
				{
                    this.SendPropertyChanging();
                    this._Percentage = value;
                    this.SendPropertyChanged("Percentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FixedAmount", DbType="Decimal(18,6) NOT NULL")]
		public decimal FixedAmount
		{
			get
			{
                return this._FixedAmount;
			}
			set
			{
                if ((this._FixedAmount != value))
				{
                    this.SendPropertyChanging();
                    this._FixedAmount = value;
                    this.SendPropertyChanged("FixedAmount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTDesignationID", DbType="TinyInt NOT NULL")]
		public byte SAFTDesignationID
		{
			get
			{
                return this._SAFTDesignationID;
			}
			set
			{
                if ((this._SAFTDesignationID != value))
				{
                    this.SendPropertyChanging();
                    this._SAFTDesignationID = value;
                    this.SendPropertyChanged("SAFTDesignationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTLocation", DbType="TinyInt")]
		public System.Nullable<byte> SAFTLocation
		{
			get
			{
                return this._SAFTLocation;
			}
			set
			{
                if ((this._SAFTLocation != value))
				{
                    this.SendPropertyChanging();
                    this._SAFTLocation = value;
                    this.SendPropertyChanged("SAFTLocation");
				}
			}
		}
		
		/// <summary>
		/// This association has no DeleteOnNull, so setting DocumentHeader to null sets the key to
		/// 0 and keeps the row rather than marking it for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderHandlingShippingTaxFee", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader
		{
			get
			{
                return this._DocumentHeader.Entity;
			}
			set
			{
                DocumentHeader previousValue = this._DocumentHeader.Entity;
                // On a new instance, assigning null still enters here because nothing is assigned
                // yet. That marks the reference assigned and locks DocumentHeaderID against direct
                // changes.
                if (((previousValue != value) 
                            || (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference before Remove means a callback from the
                        // collection that sets null finds nothing to change.
                        this._DocumentHeader.Entity = null;
                        previousValue.DocumentHeaderHandlingShippingTaxFees.Remove(this);
                    }
                    this._DocumentHeader.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderHandlingShippingTaxFees.Add(this);
                        // Written to the field directly, since the DocumentHeaderID setter would
                        // now throw.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderHandlingShippingTaxFee", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public TaxFee TaxFee
		{
			get
			{
                return this._TaxFee.Entity;
			}
			set
			{
                TaxFee previousValue = this._TaxFee.Entity;
                // Mirrors the DocumentHeader setter: detach from the old TaxFee's collection,
                // attach to the new one, then copy its ID into the key.
                if (((previousValue != value) 
                            || (this._TaxFee.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TaxFee.Entity = null;
                        previousValue.DocumentHeaderHandlingShippingTaxFees.Remove(this);
                    }
                    this._TaxFee.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentHeaderHandlingShippingTaxFees.Add(this);
                        this._TaxFeeID = value.ID;
                    }
                    else
                    {
                        // A null TaxFee leaves the non-nullable key at 0.
                        this._TaxFeeID = default(int);
                    }
                    this.SendPropertyChanged("TaxFee");
                }
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Association setters report the reference name, such as TaxFee, even though the key field
        /// changes as well.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
