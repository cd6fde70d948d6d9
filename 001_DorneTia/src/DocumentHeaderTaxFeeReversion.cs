/*
 * Maps one row of dbo.DocumentHeaderTaxFeeReversion for LINQ to SQL, linking a DocumentHeader to a
 * TaxFee through two required keys. Its shape matches the exemption entity: guarded setters raise
 * change events only on real changes, and association setters keep each EntityRef, its int key and
 * the parents' DocumentHeaderTaxFeeReversions collections consistent. The raw key setters throw
 * once the matching reference has been loaded or assigned.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderTaxFeeReversion")]
	public class DocumentHeaderTaxFeeReversion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging call, so that event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private int _TaxFeeID;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<TaxFee> _TaxFee;
		
		public DocumentHeaderTaxFeeReversion()
		{
			// Empty references mean raw TaxFeeID and DocumentHeaderID values can be set before any
			// entity is attached.
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._TaxFee = default(EntityRef<TaxFee>);
		}
		
		/// <summary>
		/// Generated by the database on insert and synced back into _ID; a new object holds 0 until
		/// then.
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
					// Once a header is loaded or assigned, changing the key directly throws;
					// reassign DocumentHeader instead.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderTaxFeeReversion", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// A first assignment always runs, even of null, because the reference is not yet
				// loaded or assigned; later the same header reassigned is a no-op.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderTaxFeeReversions.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTaxFeeReversions.Add(this);
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// The key becomes 0 and DeleteOnNull=true removes the reversion row on
						// submit.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_DocumentHeaderTaxFeeReversion", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				// Detaches from the old fee's collection, attaches to the new one and copies its
				// ID, so a fee with ID 5 sets _TaxFeeID to 5.
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFee.Entity = null;
						previousValue.DocumentHeaderTaxFeeReversions.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTaxFeeReversions.Add(this);
						this._TaxFeeID = value.ID;
					}
					else
					{
						// Without DeleteOnNull here, clearing TaxFee only sets the key to 0.
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skipped when nobody subscribes; always sends the shared empty-named args.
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
	}
}
#pragma warning restore 1591
