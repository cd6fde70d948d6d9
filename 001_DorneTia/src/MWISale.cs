/*
 * Maps one row of dbo.MWISale to an object for LINQ to SQL. The row holds an identity key, two
 * BigInt identifiers, an optional decimal balance and a TinyInt source code. The object also
 * carries the set of MWISaleRelation rows whose MWISaleID equals this row's ID. Scalar setters
 * follow the usual order: return if equal, Changing hook, PropertyChanging, store,
 * PropertyChanged, Changed hook. The constructor wires the relation set to attach and detach
 * callbacks, so adding or removing a relation also updates that relation's MWISale reference.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MWISale")]
	public partial class MWISale : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private long _TransactionID;
		
		private long _SaleID;
		
		/// <summary>
		/// Nullable to match a Decimal(18,6) column that allows NULL. The column allows up to 12
		/// digits before the point and 6 after it.
		/// </summary>
		private decimal? _QuantityBalance;
		
		private byte _Source;
		
		/// <summary>
		/// Holds the child rows. It is created once in the constructor and never replaced, because
		/// the callbacks tied to it belong to this instance.
		/// </summary>
		private EntitySet<MWISaleRelation> _MWISaleRelations;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnTransactionIDChanging(long value);
    partial void OnTransactionIDChanged();
    partial void OnSaleIDChanging(long value);
    partial void OnSaleIDChanged();
    partial void OnQuantityBalanceChanging(System.Nullable<decimal> value);
    partial void OnQuantityBalanceChanged();
    partial void OnSourceChanging(byte value);
    partial void OnSourceChanged();
    #endregion
		
		public  MWISale()
		{
			// The set is created before OnCreated runs, so a hook implementation can already use
			// it. The two callbacks run when a MWISaleRelation is added to or removed from the
			// set.
			this._MWISaleRelations = new EntitySet<MWISaleRelation>(new Action<MWISaleRelation>(this.attach_MWISaleRelations), new Action<MWISaleRelation>(this.detach_MWISaleRelations));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionID", DbType="BigInt NOT NULL")]
		public long TransactionID
		{
			get
			{
				return this._TransactionID;
			}
			set
			{
				if ((this._TransactionID != value))
				{
					this.OnTransactionIDChanging(value);
					this.SendPropertyChanging();
					this._TransactionID = value;
					this.SendPropertyChanged("TransactionID");
					this.OnTransactionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleID", DbType="BigInt NOT NULL")]
		public long SaleID
		{
			get
			{
				return this._SaleID;
			}
			set
			{
				if ((this._SaleID != value))
				{
					this.OnSaleIDChanging(value);
					this.SendPropertyChanging();
					this._SaleID = value;
					this.SendPropertyChanged("SaleID");
					this.OnSaleIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityBalance", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> QuantityBalance
		{
			get
			{
				return this._QuantityBalance;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so setting 1.00 over a stored 1.0
				// counts as no change, and the old value with its scale stays.
				if ((this._QuantityBalance != value))
				{
					this.OnQuantityBalanceChanging(value);
					this.SendPropertyChanging();
					this._QuantityBalance = value;
					this.SendPropertyChanged("QuantityBalance");
					this.OnQuantityBalanceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="TinyInt NOT NULL")]
		public byte Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MWISale_MWISaleRelation", Storage="_MWISaleRelations", ThisKey="ID", OtherKey="MWISaleID")]
		public EntitySet<MWISaleRelation> MWISaleRelations
		{
			get
			{
				return this._MWISaleRelations;
			}
			set
			{
				// Copies the given relations into the existing set instead of swapping the field,
				// so the attach and detach callbacks set up in the constructor keep firing.
				this._MWISaleRelations.Assign(value);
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
		/// Runs for each relation added to the set. It marks this sale as changing, then points the
		/// relation back at this sale so both sides agree.
		/// </summary>
		private void attach_MWISaleRelations(MWISaleRelation entity)
		{
			this.SendPropertyChanging();
			entity.MWISale = this;
		}
		
		/// <summary>
		/// Runs for each relation removed from the set. It marks this sale as changing and clears
		/// the relation's MWISale reference, so the relation no longer points at this sale.
		/// </summary>
		private void detach_MWISaleRelations(MWISaleRelation entity)
		{
			this.SendPropertyChanging();
			entity.MWISale = null;
		}
	}
}
