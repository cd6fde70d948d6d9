/*
 * Maps one row of dbo.ArticleStock for LINQ to SQL. A row holds the minimum, maximum, reposition,
 * current and ordered quantities and the location of one article in one warehouse, optionally tied
 * to an article matrix, and it owns child rows per issue number and per serial number. Every
 * setter raises PropertyChanging before it writes and PropertyChanged after, which is how the
 * DataContext change tracker learns of edits. The reference setters and the child collections'
 * attach/detach callbacks keep both sides of each relationship and the integer foreign keys in
 * step, so a relationship should be changed through either the reference or the key, not both.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorneTia
{
	[Table(Name="dbo.ArticleStock")]
	public class ArticleStock : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every PropertyChanging raise. The empty property name only signals that the
		/// object is about to change, which is all the tracker needs before it copies the original
		/// values.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _WarehouseID;
		
		private int _ArticleID;
		
		/// <summary>
		/// Null means the stock row has no matrix; clearing the ArticleMatrix reference writes null
		/// here, not 0.
		/// </summary>
		private System.Nullable<int> _ArticleMatrixID;
		
		private double _Minimum;
		
		private double _Maximum;
		
		private double _Reposition;
		
		private double _Current;
		
		private string _Location;
		
		private double _OrderedFromCustomers;
		
		private double _OrderedToSuppliers;
		
		/// <summary>
		/// Row version that SQL Server sets on every insert and update.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		/// <summary>
		/// Children keyed by their ArticleStockID; every add or remove runs the attach/detach
		/// callbacks at the end of the class.
		/// </summary>
		private EntitySet<ArticleStockByIssueNumber> _ArticleStockByIssueNumbers;
		
		private EntitySet<ArticleStockBySerialNumber> _ArticleStockBySerialNumbers;

		/// <summary>
		/// A default EntityRef holds no loaded or assigned value, so the matching key setter, such
		/// as ArticleID, works until the reference is set or loaded.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<ArticleMatrix> _ArticleMatrix;
		
		private EntityRef<Warehouse> _Warehouse;

		public ArticleStock()
		{
			// The callbacks make adding a child to either collection point that child back at this
			// row, and removing it clears that link.
			this._ArticleStockByIssueNumbers = new EntitySet<ArticleStockByIssueNumber>(new Action<ArticleStockByIssueNumber>(this.attach_ArticleStockByIssueNumbers), new Action<ArticleStockByIssueNumber>(this.detach_ArticleStockByIssueNumbers));
			this._ArticleStockBySerialNumbers = new EntitySet<ArticleStockBySerialNumber>(new Action<ArticleStockBySerialNumber>(this.attach_ArticleStockBySerialNumbers), new Action<ArticleStockBySerialNumber>(this.detach_ArticleStockBySerialNumbers));
			this._Article = default(EntityRef<Article>);
			this._ArticleMatrix = default(EntityRef<ArticleMatrix>);
			this._Warehouse = default(EntityRef<Warehouse>);
		}

		/// <summary>
		/// Identity key generated by the database. AutoSync.OnInsert reads it back after insert, so
		/// a new object reports 0 until SubmitChanges.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_WarehouseID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					// Once the Warehouse reference is loaded or assigned, the key can no longer be
					// set directly; set Warehouse instead, which rewrites this key itself.
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
				}
			}
		}
		
		[Column(Storage="_ArticleID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
				}
			}
		}
		
		[Column(Storage="_ArticleMatrixID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ArticleMatrixID
		{
			get
			{
				return this._ArticleMatrixID;
			}
			set
			{
				if ((this._ArticleMatrixID != value))
				{
					if (this._ArticleMatrix.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleMatrixID = value;
					this.SendPropertyChanged("ArticleMatrixID");
				}
			}
		}
		
		[Column(Storage="_Minimum", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double Minimum
		{
			get
			{
				return this._Minimum;
			}
			set
			{
				if ((this._Minimum != value))
				{
					this.SendPropertyChanging();
					this._Minimum = value;
					this.SendPropertyChanged("Minimum");
				}
			}
		}
		
		[Column(Storage="_Maximum", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double Maximum
		{
			get
			{
				return this._Maximum;
			}
			set
			{
				if ((this._Maximum != value))
				{
					this.SendPropertyChanging();
					this._Maximum = value;
					this.SendPropertyChanged("Maximum");
				}
			}
		}
		
		[Column(Storage="_Reposition", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double Reposition
		{
			get
			{
				return this._Reposition;
			}
			set
			{
				if ((this._Reposition != value))
				{
					this.SendPropertyChanging();
					this._Reposition = value;
					this.SendPropertyChanged("Reposition");
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because CURRENT is a reserved word in T-SQL.
		/// </summary>
		[Column(Name="[Current]", Storage="_Current", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double Current
		{
			get
			{
				return this._Current;
			}
			set
			{
				if ((this._Current != value))
				{
					this.SendPropertyChanging();
					this._Current = value;
					this.SendPropertyChanged("Current");
				}
			}
		}
		
		[Column(Storage="_Location", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}
		
		[Column(Storage="_OrderedFromCustomers", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double OrderedFromCustomers
		{
			get
			{
				return this._OrderedFromCustomers;
			}
			set
			{
				if ((this._OrderedFromCustomers != value))
				{
					this.SendPropertyChanging();
					this._OrderedFromCustomers = value;
					this.SendPropertyChanged("OrderedFromCustomers");
				}
			}
		}
		
		[Column(Storage="_OrderedToSuppliers", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double OrderedToSuppliers
		{
			get
			{
				return this._OrderedToSuppliers;
			}
			set
			{
				if ((this._OrderedToSuppliers != value))
				{
					this.SendPropertyChanging();
					this._OrderedToSuppliers = value;
					this.SendPropertyChanged("OrderedToSuppliers");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this the concurrency check for updates, which is why every other column
		/// says UpdateCheck.Never; AutoSync.Always reads the new value back after each insert and
		/// update.
		/// </summary>
		[Column(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Association(Name="ArticleStock_ArticleStockByIssueNumber", Storage="_ArticleStockByIssueNumbers", ThisKey="ID", OtherKey="ArticleStockID")]
		public EntitySet<ArticleStockByIssueNumber> ArticleStockByIssueNumbers
		{
			get
			{
				return this._ArticleStockByIssueNumbers;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet rather than the object,
				// so the attach/detach callbacks still fire for each element.
				this._ArticleStockByIssueNumbers.Assign(value);
			}
		}
		
		[Association(Name="ArticleStock_ArticleStockBySerialNumber", Storage="_ArticleStockBySerialNumbers", ThisKey="ID", OtherKey="ArticleStockID")]
		public EntitySet<ArticleStockBySerialNumber> ArticleStockBySerialNumbers
		{
			get
			{
				return this._ArticleStockBySerialNumbers;
			}
			set
			{
				this._ArticleStockBySerialNumbers.Assign(value);
			}
		}
		
		[Association(Name="Article_ArticleStock", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Runs on a real change, and also on the first assignment even of null or the same
				// object, so the reference counts as assigned afterwards and the ArticleID guard
				// takes effect.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before leaving the old parent's list, so that if the removal
						// calls back into this setter with null, the setter finds null on both
						// sides and does nothing.
						this._Article.Entity = null;
						previousValue.ArticleStocks.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleStocks.Add(this);
						// The key is copied at assignment time, so it holds whatever ID the
						// article has at that moment.
						this._ArticleID = value.ID;
					}
					else
					{
						// Clearing the reference resets the key to 0, which matches no generated
						// identity.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[Association(Name="ArticleMatrix_ArticleStock", Storage="_ArticleMatrix", ThisKey="ArticleMatrixID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE")]
		public ArticleMatrix ArticleMatrix
		{
			get
			{
				return this._ArticleMatrix.Entity;
			}
			set
			{
				ArticleMatrix previousValue = this._ArticleMatrix.Entity;
				if (((previousValue != value) 
							|| (this._ArticleMatrix.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleMatrix.Entity = null;
						previousValue.ArticleStocks.Remove(this);
					}
					this._ArticleMatrix.Entity = value;
					if ((value != null))
					{
						value.ArticleStocks.Add(this);
						this._ArticleMatrixID = value.ID;
					}
					else
					{
						// The key is nullable here, so a cleared matrix is stored as null rather
						// than 0.
						this._ArticleMatrixID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleMatrix");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting Warehouse to null makes LINQ to SQL delete this stock
		/// row at the next submit rather than save it with key 0.
		/// </summary>
		[Association(Name="Warehouse_ArticleStock", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.ArticleStocks.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.ArticleStocks.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						this._WarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field changes so the tracker can record the original values first.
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
		/// Called by the EntitySet when an issue-number row joins the collection. Setting the
		/// child's ArticleStock reference runs its setter, which also copies this row's ID into the
		/// child's ArticleStockID.
		/// </summary>
		private void attach_ArticleStockByIssueNumbers(ArticleStockByIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleStock = this;
		}
		
		/// <summary>
		/// Called when an issue-number row leaves the collection. Its ArticleStock association has
		/// DeleteOnNull, so nulling the reference schedules that child's deletion at the next
		/// submit.
		/// </summary>
		private void detach_ArticleStockByIssueNumbers(ArticleStockByIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleStock = null;
		}
		
		private void attach_ArticleStockBySerialNumbers(ArticleStockBySerialNumber entity)
		{
			this.SendPropertyChanging();
			// The child's setter copies this row's ID, which is still 0 for a new stock row before
			// submit.
			entity.ArticleStock = this;
		}
		
		private void detach_ArticleStockBySerialNumbers(ArticleStockBySerialNumber entity)
		{
			this.SendPropertyChanging();
			// Serial-number rows have no DeleteOnNull, so a detached child is not deleted
			// automatically; it is left with ArticleStockID 0.
			entity.ArticleStock = null;
		}
	}
}
