#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailComposition")]
	public partial class DocumentDetailComposition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailID;
		
		private System.Nullable<int> _ParentDocumentDetailCompositionID;
		
		private int _ArticleID;
		
		private int _ArticleComponentID;
		
		private byte _ArticleType;
		
		private byte _ProductionType;

		private string _Designation;

		private int _FamilyID;

		private System.Nullable<int> _SubFamilyID;

		private System.Nullable<int> _SubSubFamilyID;
		
		private int _UnitID;
		
		private double _UnitAbsoluteValue;
		
		private double _Quantity;

		private double _QuantityX;

		private double _QuantityY;

		private double _QuantityZ;

		private double _ParentTotalQuantity;

		private int _SortOrder;
		
		private int _SourceWarehouseID;
		
		private bool _Print;
		
		private decimal _UnitaryPriceWithoutTaxes;
		
		private decimal _TotalWithoutTaxes;
		
		private System.Nullable<double> _QuantityInStock;
		
		private System.Nullable<int> _SubSubSubFamilyID;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<DocumentDetailCompositionBatch> _DocumentDetailCompositionBatches;
		
		private EntitySet<DocumentDetailCompositionSerialNumber> _DocumentDetailCompositionSerialNumbers;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Article> _Article1;
		
		private EntityRef<DocumentDetail> _DocumentDetail;
		
		private EntityRef<DocumentDetailComposition> _DocumentDetailComposition1;
		
		private EntityRef<Family> _Family;
		
		private EntityRef<SubFamily> _SubFamily;
		
		private EntityRef<SubSubFamily> _SubSubFamily;
		
		private EntityRef<SubSubSubFamily> _SubSubSubFamily;
		
		private EntityRef<Unit> _Unit;
		
		private EntityRef<Warehouse> _Warehouse;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentDetailIDChanging(int value);
    partial void OnDocumentDetailIDChanged();
    partial void OnParentDocumentDetailCompositionIDChanging(System.Nullable<int> value);
    partial void OnParentDocumentDetailCompositionIDChanged();
    partial void OnArticleIDChanging(int value);
    partial void OnArticleIDChanged();
    partial void OnArticleComponentIDChanging(int value);
    partial void OnArticleComponentIDChanged();
    partial void OnArticleTypeChanging(byte value);
    partial void OnArticleTypeChanged();
    partial void OnProductionTypeChanging(byte value);
    partial void OnProductionTypeChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnFamilyIDChanging(int value);
    partial void OnFamilyIDChanged();
    partial void OnSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubFamilyIDChanged();
    partial void OnSubSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubSubFamilyIDChanged();
    partial void OnUnitIDChanging(int value);
    partial void OnUnitIDChanged();
    partial void OnUnitAbsoluteValueChanging(double value);
    partial void OnUnitAbsoluteValueChanged();
    partial void OnQuantityChanging(double value);
    partial void OnQuantityChanged();
    partial void OnQuantityXChanging(double value);
    partial void OnQuantityXChanged();
    partial void OnQuantityYChanging(double value);
    partial void OnQuantityYChanged();
    partial void OnQuantityZChanging(double value);
    partial void OnQuantityZChanged();
    partial void OnParentTotalQuantityChanging(double value);
    partial void OnParentTotalQuantityChanged();
    partial void OnSortOrderChanging(int value);
    partial void OnSortOrderChanged();
    partial void OnSourceWarehouseIDChanging(int value);
    partial void OnSourceWarehouseIDChanged();
    partial void OnPrintChanging(bool value);
    partial void OnPrintChanged();
    partial void OnUnitaryPriceWithoutTaxesChanging(decimal value);
    partial void OnUnitaryPriceWithoutTaxesChanged();
    partial void OnTotalWithoutTaxesChanging(decimal value);
    partial void OnTotalWithoutTaxesChanged();
    partial void OnQuantityInStockChanging(System.Nullable<double> value);
    partial void OnQuantityInStockChanged();
    partial void OnSubSubSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubSubSubFamilyIDChanged();
    #endregion
		
		public DocumentDetailComposition()
		{
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._DocumentDetailCompositionBatches = new EntitySet<DocumentDetailCompositionBatch>(new Action<DocumentDetailCompositionBatch>(this.attach_DocumentDetailCompositionBatches), new Action<DocumentDetailCompositionBatch>(this.detach_DocumentDetailCompositionBatches));
			this._DocumentDetailCompositionSerialNumbers = new EntitySet<DocumentDetailCompositionSerialNumber>(new Action<DocumentDetailCompositionSerialNumber>(this.attach_DocumentDetailCompositionSerialNumbers), new Action<DocumentDetailCompositionSerialNumber>(this.detach_DocumentDetailCompositionSerialNumbers));
			this._Article = default(EntityRef<Article>);
			this._Article1 = default(EntityRef<Article>);
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
			this._DocumentDetailComposition1 = default(EntityRef<DocumentDetailComposition>);
			this._Family = default(EntityRef<Family>);
			this._SubFamily = default(EntityRef<SubFamily>);
			this._SubSubFamily = default(EntityRef<SubSubFamily>);
			this._SubSubSubFamily = default(EntityRef<SubSubSubFamily>);
			this._Unit = default(EntityRef<Unit>);
			this._Warehouse = default(EntityRef<Warehouse>);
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
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentDocumentDetailCompositionID", DbType="Int")]
		public System.Nullable<int> ParentDocumentDetailCompositionID
		{
			get
			{
				return this._ParentDocumentDetailCompositionID;
			}
			set
			{
				if ((this._ParentDocumentDetailCompositionID != value))
				{
					if (this._DocumentDetailComposition1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnParentDocumentDetailCompositionIDChanging(value);
					this.SendPropertyChanging();
					this._ParentDocumentDetailCompositionID = value;
					this.SendPropertyChanged("ParentDocumentDetailCompositionID");
					this.OnParentDocumentDetailCompositionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL")]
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
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleComponentID", DbType="Int NOT NULL")]
		public int ArticleComponentID
		{
			get
			{
				return this._ArticleComponentID;
			}
			set
			{
				if ((this._ArticleComponentID != value))
				{
					if (this._Article1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleComponentIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleComponentID = value;
					this.SendPropertyChanged("ArticleComponentID");
					this.OnArticleComponentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleType", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionType", DbType="TinyInt NOT NULL")]
		public byte ProductionType
		{
			get
			{
				return this._ProductionType;
			}
			set
			{
				if ((this._ProductionType != value))
				{
					this.OnProductionTypeChanging(value);
					this.SendPropertyChanging();
					this._ProductionType = value;
					this.SendPropertyChanged("ProductionType");
					this.OnProductionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int NOT NULL")]
		public int FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				if ((this._FamilyID != value))
				{
					if (this._Family.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
					this.OnFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyID", DbType="Int")]
		public System.Nullable<int> SubFamilyID
		{
			get
			{
				return this._SubFamilyID;
			}
			set
			{
				if ((this._SubFamilyID != value))
				{
					if (this._SubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubFamilyID = value;
					this.SendPropertyChanged("SubFamilyID");
					this.OnSubFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyID", DbType="Int")]
		public System.Nullable<int> SubSubFamilyID
		{
			get
			{
				return this._SubSubFamilyID;
			}
			set
			{
				if ((this._SubSubFamilyID != value))
				{
					if (this._SubSubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubSubFamilyID = value;
					this.SendPropertyChanged("SubSubFamilyID");
					this.OnSubSubFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitID", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitAbsoluteValue", DbType="Float NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentTotalQuantity", DbType="Float NOT NULL")]
		public double ParentTotalQuantity
		{
			get
			{
				return this._ParentTotalQuantity;
			}
			set
			{
				if ((this._ParentTotalQuantity != value))
				{
					this.OnParentTotalQuantityChanging(value);
					this.SendPropertyChanging();
					this._ParentTotalQuantity = value;
					this.SendPropertyChanged("ParentTotalQuantity");
					this.OnParentTotalQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int NOT NULL")]
		public int SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int NOT NULL")]
		public int SourceWarehouseID
		{
			get
			{
				return this._SourceWarehouseID;
			}
			set
			{
				if ((this._SourceWarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSourceWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._SourceWarehouseID = value;
					this.SendPropertyChanged("SourceWarehouseID");
					this.OnSourceWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Print]", Storage="_Print", DbType="Bit NOT NULL")]
		public bool Print
		{
			get
			{
				return this._Print;
			}
			set
			{
				if ((this._Print != value))
				{
					this.OnPrintChanging(value);
					this.SendPropertyChanging();
					this._Print = value;
					this.SendPropertyChanged("Print");
					this.OnPrintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxes
		{
			get
			{
				return this._UnitaryPriceWithoutTaxes;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxes != value))
				{
					this.OnUnitaryPriceWithoutTaxesChanging(value);
					this.SendPropertyChanging();
					this._UnitaryPriceWithoutTaxes = value;
					this.SendPropertyChanged("UnitaryPriceWithoutTaxes");
					this.OnUnitaryPriceWithoutTaxesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithoutTaxes
		{
			get
			{
				return this._TotalWithoutTaxes;
			}
			set
			{
				if ((this._TotalWithoutTaxes != value))
				{
					this.OnTotalWithoutTaxesChanging(value);
					this.SendPropertyChanging();
					this._TotalWithoutTaxes = value;
					this.SendPropertyChanged("TotalWithoutTaxes");
					this.OnTotalWithoutTaxesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityInStock", DbType="Float")]
		public System.Nullable<double> QuantityInStock
		{
			get
			{
				return this._QuantityInStock;
			}
			set
			{
				if ((this._QuantityInStock != value))
				{
					this.OnQuantityInStockChanging(value);
					this.SendPropertyChanging();
					this._QuantityInStock = value;
					this.SendPropertyChanged("QuantityInStock");
					this.OnQuantityInStockChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyID", DbType="Int")]
		public System.Nullable<int> SubSubSubFamilyID
		{
			get
			{
				return this._SubSubSubFamilyID;
			}
			set
			{
				if ((this._SubSubSubFamilyID != value))
				{
					if (this._SubSubSubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubSubSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubSubSubFamilyID = value;
					this.SendPropertyChanged("SubSubSubFamilyID");
					this.OnSubSubSubFamilyIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="ParentDocumentDetailCompositionID")]
		public EntitySet<DocumentDetailComposition> DocumentDetailCompositions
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailCompositionBatch", Storage="_DocumentDetailCompositionBatches", ThisKey="ID", OtherKey="DocumentDetailCompositionID")]
		public EntitySet<DocumentDetailCompositionBatch> DocumentDetailCompositionBatches
		{
			get
			{
				return this._DocumentDetailCompositionBatches;
			}
			set
			{
				this._DocumentDetailCompositionBatches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailCompositionSerialNumber", Storage="_DocumentDetailCompositionSerialNumbers", ThisKey="ID", OtherKey="DocumentDetailCompositionID")]
		public EntitySet<DocumentDetailCompositionSerialNumber> DocumentDetailCompositionSerialNumbers
		{
			get
			{
				return this._DocumentDetailCompositionSerialNumbers;
			}
			set
			{
				this._DocumentDetailCompositionSerialNumbers.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetailComposition", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetailComposition1", Storage="_Article1", ThisKey="ArticleComponentID", OtherKey="ID", IsForeignKey=true)]
		public Article Article1
		{
			get
			{
				return this._Article1.Entity;
			}
			set
			{
				Article previousValue = this._Article1.Entity;
				if (((previousValue != value) 
							|| (this._Article1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article1.Entity = null;
						previousValue.DocumentDetailCompositions1.Remove(this);
					}
					this._Article1.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions1.Add(this);
						this._ArticleComponentID = value.ID;
					}
					else
					{
						this._ArticleComponentID = default(int);
					}
					this.SendPropertyChanged("Article1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailComposition", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailComposition", Storage="_DocumentDetailComposition1", ThisKey="ParentDocumentDetailCompositionID", OtherKey="ID", IsForeignKey=true)]
		public DocumentDetailComposition DocumentDetailComposition1
		{
			get
			{
				return this._DocumentDetailComposition1.Entity;
			}
			set
			{
				DocumentDetailComposition previousValue = this._DocumentDetailComposition1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetailComposition1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetailComposition1.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._DocumentDetailComposition1.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._ParentDocumentDetailCompositionID = value.ID;
					}
					else
					{
						this._ParentDocumentDetailCompositionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentDetailComposition1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_DocumentDetailComposition", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true)]
		public Family Family
		{
			get
			{
				return this._Family.Entity;
			}
			set
			{
				Family previousValue = this._Family.Entity;
				if (((previousValue != value) 
							|| (this._Family.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Family.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._Family.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._FamilyID = value.ID;
					}
					else
					{
						this._FamilyID = default(int);
					}
					this.SendPropertyChanged("Family");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubFamily_DocumentDetailComposition", Storage="_SubFamily", ThisKey="SubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubFamily SubFamily
		{
			get
			{
				return this._SubFamily.Entity;
			}
			set
			{
				SubFamily previousValue = this._SubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubFamily.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._SubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._SubFamilyID = value.ID;
					}
					else
					{
						this._SubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubFamily");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_DocumentDetailComposition", Storage="_SubSubFamily", ThisKey="SubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubSubFamily SubSubFamily
		{
			get
			{
				return this._SubSubFamily.Entity;
			}
			set
			{
				SubSubFamily previousValue = this._SubSubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubSubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubFamily.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._SubSubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._SubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubSubFamily");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_DocumentDetailComposition", Storage="_SubSubSubFamily", ThisKey="SubSubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubSubSubFamily SubSubSubFamily
		{
			get
			{
				return this._SubSubSubFamily.Entity;
			}
			set
			{
				SubSubSubFamily previousValue = this._SubSubSubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubSubSubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubSubFamily.Entity = null;
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._SubSubSubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._SubSubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubSubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubSubSubFamily");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_DocumentDetailComposition", Storage="_Unit", ThisKey="UnitID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentDetailComposition", Storage="_Warehouse", ThisKey="SourceWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetailCompositions.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositions.Add(this);
						this._SourceWarehouseID = value.ID;
					}
					else
					{
						this._SourceWarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition1 = this;
		}
		
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition1 = null;
		}
		
		private void attach_DocumentDetailCompositionBatches(DocumentDetailCompositionBatch entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition = this;
		}
		
		private void detach_DocumentDetailCompositionBatches(DocumentDetailCompositionBatch entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition = null;
		}
		
		private void attach_DocumentDetailCompositionSerialNumbers(DocumentDetailCompositionSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition = this;
		}
		
		private void detach_DocumentDetailCompositionSerialNumbers(DocumentDetailCompositionSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetailComposition = null;
		}
	}
}
#pragma warning restore 1591
