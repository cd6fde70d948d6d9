using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InventoryDetail")]
	public partial class InventoryDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so a set does not allocate new event args, but handlers cannot tell from the args
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key filled in by the database identity column and synced back after insert. The
		/// InventoryDetail1 setter also overwrites it with the other row's ID, or with 0 when that
		/// reference is cleared.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// NOT NULL foreign key value; the InventoryHeader setter writes this field directly so it
		/// always matches the assigned header, or becomes 0 when the header is set to null.
		/// </summary>
		private int _InventoryHeaderID;
		
		private int _ArticleID;
		
		/// <summary>
		/// A plain TinyInt column with no association, so unlike the key properties its setter has
		/// no guard against a loaded reference.
		/// </summary>
		private byte _ArticleType;
		
		private int _UnitID;
		
		private double _UnitAbsoluteValue;
		
		/// <summary>
		/// Nullable foreign keys: null means no related row. Clearing the matching association
		/// writes null here rather than 0.
		/// </summary>
		private System.Nullable<int> _ArticleBatchID;
		
		private System.Nullable<int> _ArticleMatrixID;
		
		private System.Nullable<int> _ArticleIssueNumberID;
		
		/// <summary>
		/// The quantity pair and its dates are all NOT NULL. The setters compare doubles with !=,
		/// so assigning NaN over NaN still counts as a change and raises events each time.
		/// </summary>
		private double _PreviousQuantity;
		
		private System.DateTime _PreviousQuantityDate;
		
		private double _NewQuantity;
		
		private System.DateTime _NewQuantityDate;
		
		/// <summary>
		/// Decimal(18,6) prices. Lifted != on nullable decimals treats null and null as equal, but
		/// null and 0 as different, so going from null to 0 raises change events.
		/// </summary>
		private System.Nullable<decimal> _GrossCostPrice;
		
		private System.Nullable<decimal> _NetCostPrice;
		
		private System.Nullable<decimal> _AverageCostPrice;
		
		/// <summary>
		/// Row version column: IsVersion with AutoSync.Always means the value is refreshed from the
		/// database after every insert and update. Since every other column is UpdateCheck.Never,
		/// conflict detection on update rests on this value alone.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private System.Nullable<int> _ArticleSerialNumberID;
		
		/// <summary>
		/// The two InventoryDetail references are the two ends of the same one-to-one
		/// self-association. _InventoryDetail2 is the non-key side and _InventoryDetail1 is the
		/// side whose key is this row's own ID.
		/// </summary>
		private EntityRef<InventoryDetail> _InventoryDetail2;
		
		/// <summary>
		/// Each EntityRef starts empty. Once it is loaded or assigned, even with null, its
		/// HasLoadedOrAssignedValue turns true, and that arms the guard in the matching key setter.
		/// </summary>
		private EntityRef<Article> _Article;
		
		private EntityRef<ArticleSerialNumber> _ArticleSerialNumber;
		
		private EntityRef<ArticleBatch> _ArticleBatch;
		
		private EntityRef<ArticleIssueNumber> _ArticleIssueNumber;
		
		private EntityRef<ArticleMatrix> _ArticleMatrix;
		
		private EntityRef<InventoryDetail> _InventoryDetail1;
		
		private EntityRef<InventoryHeader> _InventoryHeader;
		
		private EntityRef<Unit> _Unit;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks for other parts of this partial class. Where no part supplies a body, calling them has
    /// no effect; OnLoaded and OnValidate are declared but not called from the code here.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value before the field or any event changes. Each
    /// Changed hook runs last, after PropertyChanged.
    /// </summary>
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnInventoryHeaderIDChanging(int value);
    partial void OnInventoryHeaderIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnArticleTypeChanging(byte value);
    partial void OnArticleTypeChanged();
    partial void OnUnitIDChanging(int value);
    partial void OnUnitIDChanged();
    partial void OnUnitAbsoluteValueChanging(double value);
    partial void OnUnitAbsoluteValueChanged();
    partial void OnArticleBatchIDChanging(System.Nullable<int> value);
    partial void OnArticleBatchIDChanged();
    partial void OnArticleMatrixIDChanging(System.Nullable<int> value);
    partial void OnArticleMatrixIDChanged();
    partial void OnArticleIssueNumberIDChanging(System.Nullable<int> value);
    partial void OnArticleIssueNumberIDChanged();
    partial void OnPreviousQuantityChanging(double value);
    partial void OnPreviousQuantityChanged();
    partial void OnPreviousQuantityDateChanging(System.DateTime value);
    partial void OnPreviousQuantityDateChanged();
    partial void OnNewQuantityChanging(double value);
    partial void OnNewQuantityChanged();
    partial void OnNewQuantityDateChanging(System.DateTime value);
    partial void OnNewQuantityDateChanged();
    partial void OnGrossCostPriceChanging(System.Nullable<decimal> value);
    partial void OnGrossCostPriceChanged();
    partial void OnNetCostPriceChanging(System.Nullable<decimal> value);
    partial void OnNetCostPriceChanged();
    partial void OnAverageCostPriceChanging(System.Nullable<decimal> value);
    partial void OnAverageCostPriceChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnArticleSerialNumberIDChanging(System.Nullable<int> value);
    partial void OnArticleSerialNumberIDChanged();
    #endregion
		
		/// <summary>
		/// Resets every association reference to an empty EntityRef, so nothing counts as loaded or
		/// assigned, then gives the OnCreated hook a chance to run.
		/// </summary>
		public InventoryDetail()
		{
			this._InventoryDetail2 = default(EntityRef<InventoryDetail>);
			this._Article = default(EntityRef<Article>);
			this._ArticleSerialNumber = default(EntityRef<ArticleSerialNumber>);
			this._ArticleBatch = default(EntityRef<ArticleBatch>);
			this._ArticleIssueNumber = default(EntityRef<ArticleIssueNumber>);
			this._ArticleMatrix = default(EntityRef<ArticleMatrix>);
			this._InventoryDetail1 = default(EntityRef<InventoryDetail>);
			this._InventoryHeader = default(EntityRef<InventoryHeader>);
			this._Unit = default(EntityRef<Unit>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value again is a no-op: no hooks run and no events fire.
				if ((this._ID != value))
				{
					// Once the InventoryDetail1 reference holds a loaded or assigned value, the
					// key belongs to that association and a direct change throws. For example,
					// after InventoryDetail1 is set to a row with ID 17, setting ID to 18 fails.
					if (this._InventoryDetail1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The order matters. PropertyChanging fires before the field is written, so a
					// change tracker listening to it can capture the old value, and
					// PropertyChanged fires only after the new value is stored.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryHeaderID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int InventoryHeaderID
		{
			get
			{
				return this._InventoryHeaderID;
			}
			set
			{
				if ((this._InventoryHeaderID != value))
				{
					// Same guard as for ID: change the header through the InventoryHeader property
					// once that reference has been loaded or assigned.
					if (this._InventoryHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInventoryHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._InventoryHeaderID = value;
					this.SendPropertyChanged("InventoryHeaderID");
					this.OnInventoryHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Direct edits to ArticleID are refused once the Article reference is loaded
					// or assigned; assign Article instead.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ArticleType
		{
			get
			{
				return this._ArticleType;
			}
			set
			{
				if ((this._ArticleType != value))
				{
					this.OnArticleTypeChanging(value);
					this.SendPropertyChanging();
					this._ArticleType = value;
					this.SendPropertyChanged("ArticleType");
					this.OnArticleTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UnitID
		{
			get
			{
				return this._UnitID;
			}
			set
			{
				if ((this._UnitID != value))
				{
					// Direct edits to UnitID are refused once the Unit reference is loaded or
					// assigned.
					if (this._Unit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUnitIDChanging(value);
					this.SendPropertyChanging();
					this._UnitID = value;
					this.SendPropertyChanged("UnitID");
					this.OnUnitIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitAbsoluteValue", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double UnitAbsoluteValue
		{
			get
			{
				return this._UnitAbsoluteValue;
			}
			set
			{
				if ((this._UnitAbsoluteValue != value))
				{
					this.OnUnitAbsoluteValueChanging(value);
					this.SendPropertyChanging();
					this._UnitAbsoluteValue = value;
					this.SendPropertyChanged("UnitAbsoluteValue");
					this.OnUnitAbsoluteValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleBatchID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ArticleBatchID
		{
			get
			{
				return this._ArticleBatchID;
			}
			set
			{
				// The lifted comparison on nullable int treats null and 5 as different, so moving
				// between null and a value passes this check.
				if ((this._ArticleBatchID != value))
				{
					if (this._ArticleBatch.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleBatchIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleBatchID = value;
					this.SendPropertyChanged("ArticleBatchID");
					this.OnArticleBatchIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleMatrixID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					this.OnArticleMatrixIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleMatrixID = value;
					this.SendPropertyChanged("ArticleMatrixID");
					this.OnArticleMatrixIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleIssueNumberID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ArticleIssueNumberID
		{
			get
			{
				return this._ArticleIssueNumberID;
			}
			set
			{
				if ((this._ArticleIssueNumberID != value))
				{
					if (this._ArticleIssueNumber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIssueNumberIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleIssueNumberID = value;
					this.SendPropertyChanged("ArticleIssueNumberID");
					this.OnArticleIssueNumberIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousQuantity", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double PreviousQuantity
		{
			get
			{
				return this._PreviousQuantity;
			}
			set
			{
				if ((this._PreviousQuantity != value))
				{
					this.OnPreviousQuantityChanging(value);
					this.SendPropertyChanging();
					this._PreviousQuantity = value;
					this.SendPropertyChanged("PreviousQuantity");
					this.OnPreviousQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousQuantityDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime PreviousQuantityDate
		{
			get
			{
				return this._PreviousQuantityDate;
			}
			set
			{
				if ((this._PreviousQuantityDate != value))
				{
					this.OnPreviousQuantityDateChanging(value);
					this.SendPropertyChanging();
					this._PreviousQuantityDate = value;
					this.SendPropertyChanged("PreviousQuantityDate");
					this.OnPreviousQuantityDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewQuantity", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double NewQuantity
		{
			get
			{
				return this._NewQuantity;
			}
			set
			{
				if ((this._NewQuantity != value))
				{
					this.OnNewQuantityChanging(value);
					this.SendPropertyChanging();
					this._NewQuantity = value;
					this.SendPropertyChanged("NewQuantity");
					this.OnNewQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewQuantityDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime NewQuantityDate
		{
			get
			{
				return this._NewQuantityDate;
			}
			set
			{
				if ((this._NewQuantityDate != value))
				{
					this.OnNewQuantityDateChanging(value);
					this.SendPropertyChanging();
					this._NewQuantityDate = value;
					this.SendPropertyChanged("NewQuantityDate");
					this.OnNewQuantityDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrossCostPrice", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> GrossCostPrice
		{
			get
			{
				return this._GrossCostPrice;
			}
			set
			{
				if ((this._GrossCostPrice != value))
				{
					this.OnGrossCostPriceChanging(value);
					this.SendPropertyChanging();
					this._GrossCostPrice = value;
					this.SendPropertyChanged("GrossCostPrice");
					this.OnGrossCostPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetCostPrice", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> NetCostPrice
		{
			get
			{
				return this._NetCostPrice;
			}
			set
			{
				if ((this._NetCostPrice != value))
				{
					this.OnNetCostPriceChanging(value);
					this.SendPropertyChanging();
					this._NetCostPrice = value;
					this.SendPropertyChanged("NetCostPrice");
					this.OnNetCostPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageCostPrice", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AverageCostPrice
		{
			get
			{
				return this._AverageCostPrice;
			}
			set
			{
				if ((this._AverageCostPrice != value))
				{
					this.OnAverageCostPriceChanging(value);
					this.SendPropertyChanging();
					this._AverageCostPrice = value;
					this.SendPropertyChanged("AverageCostPrice");
					this.OnAverageCostPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter follows the same hook and event order as the other columns, but
		/// AutoSync.Always means any value written here is replaced by the database value after
		/// each save.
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
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleSerialNumberID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ArticleSerialNumberID
		{
			get
			{
				return this._ArticleSerialNumberID;
			}
			set
			{
				if ((this._ArticleSerialNumberID != value))
				{
					if (this._ArticleSerialNumber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleSerialNumberIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleSerialNumberID = value;
					this.SendPropertyChanged("ArticleSerialNumberID");
					this.OnArticleSerialNumberIDChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the non-key side of the self-association. Setting it keeps the other row's
		/// InventoryDetail1 pointing back at this row, and through that setter the other row's ID
		/// becomes this row's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryDetail_InventoryDetail", Storage="_InventoryDetail2", ThisKey="ID", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		public InventoryDetail InventoryDetail2
		{
			get
			{
				return this._InventoryDetail2.Entity;
			}
			set
			{
				InventoryDetail previousValue = this._InventoryDetail2.Entity;
				// The setter proceeds when the entity differs or when nothing has been loaded or
				// assigned yet, so even a first assignment of null runs and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._InventoryDetail2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing our own reference before telling the old partner stops endless
						// recursion. The partner's InventoryDetail1 setter calls back with
						// InventoryDetail2 = null, finds null already stored and assigned, and
						// returns. As part of that detach it also sets the old partner's ID to 0.
						this._InventoryDetail2.Entity = null;
						previousValue.InventoryDetail1 = null;
					}
					this._InventoryDetail2.Entity = value;
					if ((value != null))
					{
						value.InventoryDetail1 = this;
					}
					this.SendPropertyChanged("InventoryDetail2");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key side. The setter keeps Article.InventoryDetails in step,
		/// removing this row from the old article's collection and adding it to the new one's.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_InventoryDetail", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.InventoryDetails.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						// The key is written straight to the field, which bypasses the ArticleID
						// guard, hooks and events. For example, assigning an Article with ID 42
						// sets ArticleID to 42, but only "Article" is reported in PropertyChanged.
						this._ArticleID = value.ID;
					}
					else
					{
						// Clearing the article leaves the NOT NULL key at 0 rather than null.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_InventoryDetail", Storage="_ArticleSerialNumber", ThisKey="ArticleSerialNumberID", OtherKey="ID", IsForeignKey=true)]
		public ArticleSerialNumber ArticleSerialNumber
		{
			get
			{
				return this._ArticleSerialNumber.Entity;
			}
			set
			{
				ArticleSerialNumber previousValue = this._ArticleSerialNumber.Entity;
				if (((previousValue != value) 
							|| (this._ArticleSerialNumber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleSerialNumber.Entity = null;
						previousValue.InventoryDetails.Remove(this);
					}
					this._ArticleSerialNumber.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						// The serial number's ID is copied into the nullable key; clearing the
						// reference in the else branch sets that key back to null.
						this._ArticleSerialNumberID = value.ID;
					}
					else
					{
						this._ArticleSerialNumberID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleSerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_InventoryDetail", Storage="_ArticleBatch", ThisKey="ArticleBatchID", OtherKey="ID", IsForeignKey=true)]
		public ArticleBatch ArticleBatch
		{
			get
			{
				return this._ArticleBatch.Entity;
			}
			set
			{
				ArticleBatch previousValue = this._ArticleBatch.Entity;
				if (((previousValue != value) 
							|| (this._ArticleBatch.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleBatch.Entity = null;
						previousValue.InventoryDetails.Remove(this);
					}
					this._ArticleBatch.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						// The batch key tracks the assigned batch, and is null when none is
						// assigned.
						this._ArticleBatchID = value.ID;
					}
					else
					{
						this._ArticleBatchID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleBatch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleIssueNumber_InventoryDetail", Storage="_ArticleIssueNumber", ThisKey="ArticleIssueNumberID", OtherKey="ID", IsForeignKey=true)]
		public ArticleIssueNumber ArticleIssueNumber
		{
			get
			{
				return this._ArticleIssueNumber.Entity;
			}
			set
			{
				ArticleIssueNumber previousValue = this._ArticleIssueNumber.Entity;
				if (((previousValue != value) 
							|| (this._ArticleIssueNumber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleIssueNumber.Entity = null;
						previousValue.InventoryDetails.Remove(this);
					}
					this._ArticleIssueNumber.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						// The issue number key tracks the assigned issue number, and is null when
						// none is assigned.
						this._ArticleIssueNumberID = value.ID;
					}
					else
					{
						this._ArticleIssueNumberID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleIssueNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleMatrix_InventoryDetail", Storage="_ArticleMatrix", ThisKey="ArticleMatrixID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.InventoryDetails.Remove(this);
					}
					this._ArticleMatrix.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						// The matrix key tracks the assigned matrix, and is null when none is
						// assigned.
						this._ArticleMatrixID = value.ID;
					}
					else
					{
						this._ArticleMatrixID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleMatrix");
				}
			}
		}
		
		/// <summary>
		/// Here ThisKey is ID, so assigning another row makes this row adopt that row's ID. For
		/// example, assigning a row with ID 17 sets this ID to 17, and clearing the reference sets
		/// it to 0. Either way, the ID setter guard is armed afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryDetail_InventoryDetail", Storage="_InventoryDetail1", ThisKey="ID", OtherKey="ID", IsForeignKey=true)]
		public InventoryDetail InventoryDetail1
		{
			get
			{
				return this._InventoryDetail1.Entity;
			}
			set
			{
				InventoryDetail previousValue = this._InventoryDetail1.Entity;
				if (((previousValue != value) 
							|| (this._InventoryDetail1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._InventoryDetail1.Entity = null;
						// Detaching mirrors InventoryDetail2. Our own reference is cleared first,
						// so the callback from the old partner's InventoryDetail2 setter finds
						// nothing to do.
						previousValue.InventoryDetail2 = null;
					}
					this._InventoryDetail1.Entity = value;
					if ((value != null))
					{
						// The back-reference is set before the key is copied. Its callback into
						// this setter stops because the new entity is already stored.
						value.InventoryDetail2 = this;
						this._ID = value.ID;
					}
					else
					{
						this._ID = default(int);
					}
					this.SendPropertyChanged("InventoryDetail1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InventoryHeader_InventoryDetail", Storage="_InventoryHeader", ThisKey="InventoryHeaderID", OtherKey="ID", IsForeignKey=true)]
		public InventoryHeader InventoryHeader
		{
			get
			{
				return this._InventoryHeader.Entity;
			}
			set
			{
				InventoryHeader previousValue = this._InventoryHeader.Entity;
				if (((previousValue != value) 
							|| (this._InventoryHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._InventoryHeader.Entity = null;
						// The header's InventoryDetails collection is kept in step, and the NOT
						// NULL key becomes 0 when the header is cleared.
						previousValue.InventoryDetails.Remove(this);
					}
					this._InventoryHeader.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						this._InventoryHeaderID = value.ID;
					}
					else
					{
						this._InventoryHeaderID = default(int);
					}
					this.SendPropertyChanged("InventoryHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_InventoryDetail", Storage="_Unit", ThisKey="UnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit
		{
			get
			{
				return this._Unit.Entity;
			}
			set
			{
				Unit previousValue = this._Unit.Entity;
				if (((previousValue != value) 
							|| (this._Unit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit.Entity = null;
						// The unit's InventoryDetails collection is kept in step, and UnitID
						// follows the assigned unit, or becomes 0 when the unit is cleared.
						previousValue.InventoryDetails.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.InventoryDetails.Add(this);
						this._UnitID = value.ID;
					}
					else
					{
						this._UnitID = default(int);
					}
					this.SendPropertyChanged("Unit");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached. Handlers always receive the shared args with
		/// an empty property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args per call carrying the given name. Association setters report the
		/// association name, for example "Unit", and not the key field they also change.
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
