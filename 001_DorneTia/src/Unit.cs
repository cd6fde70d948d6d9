/*
 * Maps rows of the dbo.Unit table to objects for LINQ to SQL and reports every column edit through
 * INotifyPropertyChanging and INotifyPropertyChanged, so a DataContext can track what to write
 * back. Child rows in other tables that point at a unit are exposed as EntitySet collections. Each
 * collection is built in the constructor with attach and detach callbacks that set the matching
 * back-reference on the child, so the two sides of an association stay in step. A Unit can also
 * point at another Unit as its base through BaseUnitID and Unit1. The reverse list of units that
 * use it as their base is Units. Once Unit1 has been loaded or assigned, the base unit can only be
 * changed through Unit1, not through BaseUnitID.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Unit")]
	public partial class Unit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging
		/// notification, so no allocation is made per edit; listeners learn only that this entity
		/// is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Filled by the database on insert (IDENTITY with AutoSync.OnInsert), so a Unit that has
		/// not been submitted holds 0 here.
		/// </summary>
		private int _ID;
		
		private string _UnitCode;
		
		private string _Designation;
		
		private byte _UnitType;

        /// <summary>
        /// Null means no base unit. The Unit1 setter writes this field directly so it always
        /// matches the ID of the unit held in _Unit1.
        /// </summary>
        private Nullable<int> _BaseUnitID;
        
        private double _ConversionFactor;
		
		private double _AbsoluteValue;
		
		private bool _UseXYZQuantity;
		
		private bool _IsActive;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private string _EDICode;
		
		private string _CVCode;
		
		/// <summary>
		/// The five Article sets each follow a different Article foreign key column:
		/// CompositionDosesUnitID, ScaleInfoUnitID, StockUnitID, SellUnitID and PurchaseUnitID, as
		/// named in the association attributes below.
		/// </summary>
		private EntitySet<Article> _Articles;
		
		private EntitySet<Article> _Articles1;
		
		private EntitySet<Article> _Articles2;
		
		private EntitySet<Article> _Articles3;
		
		private EntitySet<Article> _Articles4;
		
		private EntitySet<ArticleComposition> _ArticleCompositions;
		
		private EntitySet<ArticleEntity> _ArticleEntities;
		
		private EntitySet<ArticleEntity> _ArticleEntities1;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		/// <summary>
		/// Units whose BaseUnitID equals this ID; the reverse side of _Unit1.
		/// </summary>
		private EntitySet<Unit> _Units;

        /// <summary>
        /// The base unit this unit points at through BaseUnitID; starts empty and is filled by
        /// loading or by the Unit1 setter.
        /// </summary>
        private EntityRef<Unit> _Unit1;

        /// <summary>
        /// Each EntitySet gets an add and a remove callback from the region below. Without them,
        /// adding a child to a collection would leave the child's own reference to this unit unset.
        /// </summary>
        public Unit()
        {
            this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
            this._Articles1 = new EntitySet<Article>(new Action<Article>(this.attach_Articles1), new Action<Article>(this.detach_Articles1));
            this._Articles2 = new EntitySet<Article>(new Action<Article>(this.attach_Articles2), new Action<Article>(this.detach_Articles2));
            this._Articles3 = new EntitySet<Article>(new Action<Article>(this.attach_Articles3), new Action<Article>(this.detach_Articles3));
            this._Articles4 = new EntitySet<Article>(new Action<Article>(this.attach_Articles4), new Action<Article>(this.detach_Articles4));
            this._ArticleCompositions = new EntitySet<ArticleComposition>(new Action<ArticleComposition>(this.attach_ArticleCompositions), new Action<ArticleComposition>(this.detach_ArticleCompositions));
            this._ArticleEntities = new EntitySet<ArticleEntity>(new Action<ArticleEntity>(this.attach_ArticleEntities), new Action<ArticleEntity>(this.detach_ArticleEntities));
            this._ArticleEntities1 = new EntitySet<ArticleEntity>(new Action<ArticleEntity>(this.attach_ArticleEntities1), new Action<ArticleEntity>(this.detach_ArticleEntities1));
            this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
            this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
            this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
            this._Units = new EntitySet<Unit>(new Action<Unit>(this.attach_Units), new Action<Unit>(this.detach_Units));
            // A default EntityRef has no loaded or assigned value, so BaseUnitID can be set freely
            // until Unit1 is first read from the database or assigned.
            this._Unit1 = default(EntityRef<Unit>);
        }
		
		/// <summary>
		/// UpdateCheck.Never here and on every other column keeps ordinary columns out of the
		/// update's concurrency comparison; the DBTimeStamp row version is the column marked for
		/// that role.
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
				// Every column setter follows this pattern. Assigning an equal value raises
				// nothing. Otherwise PropertyChanging fires before the field changes, so a tracker
				// can capture the old state, and PropertyChanged fires after it with the property
				// name.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the NVarChar(5) length; the limit is only declared in the
		/// mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitCode", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string UnitCode
		{
			get
			{
				return this._UnitCode;
			}
			set
			{
				if ((this._UnitCode != value))
				{
					this.SendPropertyChanging();
					this._UnitCode = value;
					this.SendPropertyChanged("UnitCode");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares the column NOT NULL, but the setter itself accepts null without
		/// complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(30) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		/// Stored as TinyInt, so the value is limited to 0 through 255 by the byte type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte UnitType
		{
			get
			{
				return this._UnitType;
			}
			set
			{
				if ((this._UnitType != value))
				{
					this.SendPropertyChanging();
					this._UnitType = value;
					this.SendPropertyChanged("UnitType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public Nullable<int> BaseUnitID
		{
			get
			{
				return this._BaseUnitID;
			}
			set
			{
				// Nullable comparison: null to 3 and 3 to null both count as a change, while null
				// to null does not.
				if ((this._BaseUnitID != value))
				{
					// Once the base Unit has been loaded or assigned, the key may not be edited on
					// its own because it would disagree with the reference. For example, after
					// u.Unit1 = k, the assignment u.BaseUnitID = 5 throws, and the base has to be
					// changed through u.Unit1 instead.
					if (this._Unit1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BaseUnitID = value;
					this.SendPropertyChanged("BaseUnitID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionFactor", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double ConversionFactor
		{
			get
			{
				return this._ConversionFactor;
			}
			set
			{
				if ((this._ConversionFactor != value))
				{
					this.SendPropertyChanging();
					this._ConversionFactor = value;
					this.SendPropertyChanged("ConversionFactor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbsoluteValue", DbType="Float NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public double AbsoluteValue
		{
			get
			{
				return this._AbsoluteValue;
			}
			set
			{
				if ((this._AbsoluteValue != value))
				{
					this.SendPropertyChanging();
					this._AbsoluteValue = value;
					this.SendPropertyChanged("AbsoluteValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseXYZQuantity", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseXYZQuantity
		{
			get
			{
				return this._UseXYZQuantity;
			}
			set
			{
				if ((this._UseXYZQuantity != value))
				{
					this.SendPropertyChanging();
					this._UseXYZQuantity = value;
					this.SendPropertyChanged("UseXYZQuantity");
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
		/// Row version produced by the database; with IsVersion and AutoSync.Always it is read back
		/// after each insert and update and is the column used to detect concurrent edits.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVCode", DbType="NVarChar(10)", UpdateCheck=UpdateCheck.Never)]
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
		/// Articles whose CompositionDosesUnitID equals this ID. The setter calls Assign on the
		/// existing set instead of replacing the field, so the callbacks wired in the constructor
		/// stay attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article", Storage="_Articles", ThisKey="ID", OtherKey="CompositionDosesUnitID")]
        public EntitySet<DorneTia.Article> Articles
        {
            get
            {
                return this._Articles;
            }
            set
            {
                this._Articles.Assign(value);
            }
        }

        /// <summary>
        /// Articles whose ScaleInfoUnitID equals this ID; their back-reference is Article.Unit1.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article1", Storage="_Articles1", ThisKey="ID", OtherKey="ScaleInfoUnitID")]
        public EntitySet<DorneTia.Article> Articles1
        {
            get
            {
                return this._Articles1;
            }
            set
            {
                this._Articles1.Assign(value);
            }
        }

        /// <summary>
        /// Articles whose StockUnitID equals this ID; their back-reference is Article.Unit2.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article2", Storage="_Articles2", ThisKey="ID", OtherKey="StockUnitID")]
        public EntitySet<DorneTia.Article> Articles2
        {
            get
            {
                return this._Articles2;
            }
            set
            {
                this._Articles2.Assign(value);
            }
        }

        /// <summary>
        /// Articles whose SellUnitID equals this ID; their back-reference is Article.Unit3.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article3", Storage="_Articles3", ThisKey="ID", OtherKey="SellUnitID")]
        public EntitySet<DorneTia.Article> Articles3
        {
            get
            {
                return this._Articles3;
            }
            set
            {
                this._Articles3.Assign(value);
            }
        }

        /// <summary>
        /// Articles whose PurchaseUnitID equals this ID; their back-reference is Article.Unit4.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article4", Storage="_Articles4", ThisKey="ID", OtherKey="PurchaseUnitID")]
        public EntitySet<DorneTia.Article> Articles4
        {
            get
            {
                return this._Articles4;
            }
            set
            {
                this._Articles4.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleComposition", Storage="_ArticleCompositions", ThisKey="ID", OtherKey="UnitID")]
        public EntitySet<DorneTia.ArticleComposition> ArticleCompositions
        {
            get
            {
                return this._ArticleCompositions;
            }
            set
            {
                this._ArticleCompositions.Assign(value);
            }
        }

        /// <summary>
        /// ArticleEntity rows keyed by SellTradeAgreementUnitID; ArticleEntities1 below follows
        /// PurchaseUnitID on the same type.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleEntity", Storage="_ArticleEntities", ThisKey="ID", OtherKey="SellTradeAgreementUnitID")]
        public EntitySet<DorneTia.ArticleEntity> ArticleEntities
        {
            get
            {
                return this._ArticleEntities;
            }
            set
            {
                this._ArticleEntities.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_ArticleEntity1", Storage="_ArticleEntities1", ThisKey="ID", OtherKey="PurchaseUnitID")]
        public EntitySet<DorneTia.ArticleEntity> ArticleEntities1
        {
            get
            {
                return this._ArticleEntities1;
            }
            set
            {
                this._ArticleEntities1.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="UnitID")]
        public EntitySet<DorneTia.DocumentDetail> DocumentDetails
        {
            get
            {
                return this._DocumentDetails;
            }
            set
            {
                this._DocumentDetails.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="UnitID")]
        public EntitySet<DorneTia.DocumentDetailComposition> DocumentDetailCompositions
        {
            get
            {
                return this._DocumentDetailCompositions;
            }
            set
            {
                this._DocumentDetailCompositions.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="UnitID")]
        public EntitySet<DorneTia.InventoryDetail> InventoryDetails
        {
            get
            {
                return this._InventoryDetails;
            }
            set
            {
                this._InventoryDetails.Assign(value);
            }
        }

        /// <summary>
        /// Shares the association name Unit_Unit with Unit1, which pairs the two as opposite ends
        /// of the same self-reference.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Unit", Storage="_Units", ThisKey="ID", OtherKey="BaseUnitID")]
        public EntitySet<Unit> Units
        {
            get
            {
                return this._Units;
            }
            set
            {
                this._Units.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Unit", Storage="_Unit1", ThisKey="BaseUnitID", OtherKey="ID", IsForeignKey=true)]
        public DorneTia.Unit Unit1
        {
            get
            {
                return this._Unit1.Entity;
            }
            set
            {
                DorneTia.Unit previousValue = this._Unit1.Entity;
                // The second test lets the first assignment go through even when the value equals
                // the unloaded default, for example assigning null to a fresh Unit, so the
                // reference becomes marked as assigned.
                if (((previousValue != value) 
                            || (this._Unit1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old parent's list is touched. Remove
                        // runs detach_Units, which sets this.Unit1 to null again. That nested call
                        // sees the previous value null, the new value null and the reference
                        // already assigned, so it does nothing and no recursion follows.
                        this._Unit1.Entity = null;
                        previousValue.Units.Remove(this);
                    }
                    this._Unit1.Entity = value;
                    if ((value != null))
                    {
                        // Add runs attach_Units, which sets this.Unit1 to value again. Because
                        // _Unit1 already holds value, that nested call falls through the guard and
                        // does nothing.
                        value.Units.Add(this);
                        // The field is written directly because the BaseUnitID setter would throw
                        // now that _Unit1 has an assigned value. If value has not been submitted
                        // yet, this copies its ID of 0.
                        this._BaseUnitID = value.ID;
                    }
                    else
                    {
                        // Clearing the reference also clears the key, so a Unit with no base unit
                        // has BaseUnitID null.
                        this._BaseUnitID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Unit1");
                }
            }
        }
        #region INotifyPropertyChanging and INotifyPropertyChanged implementations
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires before a field changes, always with the shared empty-name args; each column
        /// setter, the Unit1 setter and every attach and detach callback call it.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike SendPropertyChanging, this builds new args on each call so listeners receive the
        /// name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an Article is added to Articles and points the article's Unit property at this
        /// unit. Notice is raised first because the contents of this unit's collection are
        /// changing.
        /// </summary>
        private void attach_Articles(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        /// <summary>
        /// Runs when an Article is removed from Articles and clears the article's Unit property, so
        /// the child no longer refers to this unit.
        /// </summary>
        private void detach_Articles(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        /// <summary>
        /// The Articles1 through Articles4 callbacks below follow the same pattern, each writing
        /// its own back-reference, Unit1 to Unit4, on Article.
        /// </summary>
        private void attach_Articles1(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = this;
        }

        private void detach_Articles1(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = null;
        }

        private void attach_Articles2(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit2 = this;
        }

        private void detach_Articles2(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit2 = null;
        }

        private void attach_Articles3(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit3 = this;
        }

        private void detach_Articles3(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit3 = null;
        }

        private void attach_Articles4(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit4 = this;
        }

        private void detach_Articles4(DorneTia.Article entity)
        {
            this.SendPropertyChanging();
            entity.Unit4 = null;
        }

        /// <summary>
        /// ArticleComposition, DocumentDetail, DocumentDetailComposition, InventoryDetail and the
        /// first ArticleEntity set all use a back-reference named Unit; the second ArticleEntity
        /// set uses Unit1.
        /// </summary>
        private void attach_ArticleCompositions(DorneTia.ArticleComposition entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        private void detach_ArticleCompositions(DorneTia.ArticleComposition entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        private void attach_ArticleEntities(DorneTia.ArticleEntity entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        private void detach_ArticleEntities(DorneTia.ArticleEntity entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        private void attach_ArticleEntities1(DorneTia.ArticleEntity entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = this;
        }

        private void detach_ArticleEntities1(DorneTia.ArticleEntity entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = null;
        }

        private void attach_DocumentDetails(DorneTia.DocumentDetail entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        private void detach_DocumentDetails(DorneTia.DocumentDetail entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        private void attach_DocumentDetailCompositions(DorneTia.DocumentDetailComposition entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        private void detach_DocumentDetailCompositions(DorneTia.DocumentDetailComposition entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        private void attach_InventoryDetails(DorneTia.InventoryDetail entity)
        {
            this.SendPropertyChanging();
            entity.Unit = this;
        }

        private void detach_InventoryDetails(DorneTia.InventoryDetail entity)
        {
            this.SendPropertyChanging();
            entity.Unit = null;
        }

        /// <summary>
        /// Sets the child's Unit1, entering the Unit1 setter on that child. When the Add comes from
        /// that same setter, the child already holds this unit, so the nested call changes nothing.
        /// </summary>
        private void attach_Units(Unit entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = this;
        }

        /// <summary>
        /// Clears the child's Unit1, which also sets the child's BaseUnitID to null through the
        /// Unit1 setter. When the removal comes from that setter, the reference is already null and
        /// the call does nothing.
        /// </summary>
        private void detach_Units(Unit entity)
        {
            this.SendPropertyChanging();
            entity.Unit1 = null;
        }
        #endregion
    }
}
