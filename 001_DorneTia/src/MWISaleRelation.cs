/*
 * Maps a LINQ to SQL row linking an MWISale to a DocumentDetail, with a floating-point quantity
 * and a one-character balance transaction type. Each link appears both as an int ID column and as
 * an entity reference. The reference setters update the ID and the related object's
 * MWISaleRelations collection together, while the ID setters throw once their reference holds a
 * loaded or assigned value. Every setter ignores unchanged values and otherwise raises
 * PropertyChanging, writes the field, then raises PropertyChanged.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MWISaleRelation")]
	public class MWISaleRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging event; its empty name does not tell listeners which
		/// property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _MWISaleID;
		
		private int _DocumentDetailID;
		
		private double _Quantity;
		
		private string _BalanceTransactionType;

		private EntityRef<DocumentDetail> _DocumentDetail;

		private EntityRef<MWISale> _MWISale;
		
		public MWISaleRelation()
		{
			// Both references start with no loaded or assigned value, so MWISaleID and
			// DocumentDetailID can be set directly until a reference is filled.
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
			this._MWISale = default(EntityRef<MWISale>);
		}
		
		/// <summary>
		/// The database generates this identity and AutoSync.OnInsert copies it back after insert;
		/// it reads 0 before that.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MWISaleID", DbType="Int NOT NULL")]
		public int MWISaleID
		{
			get
			{
				return this._MWISaleID;
			}
			set
			{
				if ((this._MWISaleID != value))
				{
					// After MWISale holds a value, the key can only change through the MWISale
					// property.
					if (this._MWISale.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MWISaleID = value;
					this.SendPropertyChanged("MWISaleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int NOT NULL")]
		public int DocumentDetailID
		{
			get
			{
				return this._DocumentDetailID;
			}
			set
			{
				if ((this._DocumentDetailID != value))
				{
					// The same rule applies to DocumentDetail: a direct key change would leave the
					// reference pointing at a different row.
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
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
				// This is an exact double comparison, so 0.1 + 0.2 counts as a change from 0.3,
				// and assigning NaN raises both events every time because NaN never equals itself.
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		/// <summary>
		/// The VarChar(1) NOT NULL column holds at most one character; the setter itself checks
		/// neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string BalanceTransactionType
		{
			get
			{
				return this._BalanceTransactionType;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held in a
				// separate object raises no events.
				if ((this._BalanceTransactionType != value))
				{
					this.SendPropertyChanging();
					this._BalanceTransactionType = value;
					this.SendPropertyChanged("BalanceTransactionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_MWISaleRelation", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true)]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				// Also proceeds when the reference was never loaded or assigned, so even assigning
				// null marks it as assigned.
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before Remove, so a re-entrant set back to null
						// during Remove finds nothing to change.
						this._DocumentDetail.Entity = null;
						previousValue.MWISaleRelations.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.MWISaleRelations.Add(this);
						// For example, a detail with ID 7 sets DocumentDetailID to 7 right after
						// this row joins its MWISaleRelations.
						this._DocumentDetailID = value.ID;
					}
					else
					{
						this._DocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MWISale_MWISaleRelation", Storage="_MWISale", ThisKey="MWISaleID", OtherKey="ID", IsForeignKey=true)]
		public MWISale MWISale
		{
			get
			{
				return this._MWISale.Entity;
			}
			set
			{
				MWISale previousValue = this._MWISale.Entity;
				// Uses the same test as DocumentDetail: it acts on a real change, or on the first
				// assignment even if the value is null.
				if (((previousValue != value) 
							|| (this._MWISale.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MWISale.Entity = null;
						previousValue.MWISaleRelations.Remove(this);
					}
					this._MWISale.Entity = value;
					if ((value != null))
					{
						value.MWISaleRelations.Add(this);
						this._MWISaleID = value.ID;
					}
					else
					{
						// MWISaleID is NOT NULL, so clearing the sale leaves 0 rather than null.
						this._MWISaleID = default(int);
					}
					this.SendPropertyChanged("MWISale");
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
				// New args carry the property name, so listeners can tell which value changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
