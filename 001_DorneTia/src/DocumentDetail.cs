/*
 * Maps each row of the dbo.DocumentDetail table to an object that LINQ to SQL can read, track and
 * write back. Each column is a property whose setter does nothing when the value is unchanged, and
 * otherwise raises PropertyChanging, stores the value and raises PropertyChanged with the property
 * name. Foreign-key columns are paired with reference properties: once the reference is loaded or
 * assigned, setting the raw ID throws, and setting the reference writes the ID itself. Collection
 * properties of child rows are EntitySets whose attach and detach callbacks point each child's
 * back reference at this row or clear it. Because of this, callers should set either the reference
 * or the ID of a relation, never the ID after the reference.
 */
namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetail")]
	public partial class DocumentDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object with an empty property name is passed by every
		/// SendPropertyChanging call. PropertyChanging subscribers therefore learn only that this
		/// row is about to change, never which property, and no new object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing value of the identity key. It starts at 0 on a new object unless set, and the
		/// mapping on ID reads the database value back after an insert.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to the document header. It is kept in step with _DocumentHeader: the
		/// DocumentHeader setter writes this field directly rather than through the
		/// DocumentHeaderID property.
		/// </summary>
		private int _DocumentHeaderID;
		
		private int _ArticleID;
		
		private string _TypedArticleCode;
		
		private string _Designation;
		
		private string _ShortDesignation;
		
		/// <summary>
		/// A nullable foreign key. Null means no matrix row is linked, and the ArticleMatrix setter
		/// stores null here when the reference is cleared.
		/// </summary>
		private System.Nullable<int> _ArticleMatrixID;
		
		private byte _ArticleType;
		
		private byte _ProductionType;
		
		private int _FamilyID;
		
		private System.Nullable<int> _SubFamilyID;
		
		private System.Nullable<int> _SubSubFamilyID;
		
		private string _Remarks;
		
		private int _UnitID;
		
		private double _UnitAbsoluteValue;
		
		private string _StockTransactionType;
		
		private decimal _UnitaryPriceWithoutTaxesBeforeDiscounts;
		
		private decimal _UnitaryPriceWithTaxesBeforeDiscounts;
		
		private float _DiscountPercentage1;
		
		private float _DiscountPercentage2;
		
		private float _DocumentDiscountPercentage;
		
		private decimal _DocumentDiscountValueWithoutTaxes;
		
		private byte _PriceType;
		
		private decimal _UnitaryPriceWithoutTaxesAfterDiscounts;
		
		private decimal _UnitaryPriceWithTaxesAfterDiscounts;
		
		private decimal _UnitaryRetemptionAtSourceWithoutTaxes;
		
		private double _QuantityX;
		
		private double _QuantityY;
		
		private double _QuantityZ;
		
		private double _Quantity;
		
		private double _QuantityForTotal;
		
		private decimal _TotalWithoutTaxes;
		
		private decimal _TotalAppliedTaxes;
		
		private decimal _TotaRetemptionAtSourceWithoutTaxes;
		
		private decimal _TotalWithTaxes;
		
		private double _DeliveredQuantity;
		
		private bool _IsTare;
		
		private System.Nullable<int> _ArticleIssueNumberID;
		
		private bool _IsDescriptive;
		
		private int _SortOrder;
		
		private byte _PromotionType;
		
		private byte _PromotionPriceType;
		
		private float _PromotionDiscountPercentage;
		
		private byte _PromotionTakeX;
		
		private byte _PromotionPayY;
		
		private System.Nullable<int> _TaxExemptionReasonID;
		
		private decimal _PromotionDiscountFixedAmount;
		
		private bool _IsCanceled;
		
		private System.Nullable<int> _RequestCancelReasonID;
		
		private bool _IsRequested;
		
		/// <summary>
		/// The only nullable int column in this class that has no paired EntityRef, so no reference
		/// guard applies to it.
		/// </summary>
		private System.Nullable<int> _TableSplitNumber;
		
		private decimal _TotalWithoutTaxesBeforeDiscounts;
		
		private decimal _TotalWithTaxesBeforeDiscounts;
		
		private System.Nullable<double> _QuantityInStock;
		
		/// <summary>
		/// Points at another row of this same table. Its guard and its writer use _DocumentDetail1,
		/// not a field named after the parent.
		/// </summary>
		private System.Nullable<int> _ParentDocumentDetailID;
		
		private byte _InternalType;
		
		private bool _StartGroup;
		
		/// <summary>
		/// The paired reference for this key is _Warehouse, and the Warehouse property both guards
		/// and writes it.
		/// </summary>
		private System.Nullable<int> _SourceWarehouseID;
		
		private System.Nullable<int> _EntityID;
		
		private System.Nullable<int> _QuestionID;
		
		private System.Nullable<int> _SubSubSubFamilyID;
		
		private System.Nullable<int> _PromotionID;
		
		/// <summary>
		/// Holds the rows whose ParentDocumentDetailID equals this row's ID, which is the other end
		/// of the DocumentDetail1 reference.
		/// </summary>
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentDetailBatch> _DocumentDetailBatches;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<DocumentDetailDescriptive> _DocumentDetailDescriptives;
		
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories;
		
		/// <summary>
		/// Two sets hold the same child type. This one is matched on the child's
		/// SourceDocumentDetailID, and the next one on the child's DocumentDetailID.
		/// </summary>
		private EntitySet<DocumentDetailRelation> _DocumentDetailRelations;
		
		private EntitySet<DocumentDetailRelation> _DocumentDetailRelations1;
		
		private EntitySet<DocumentDetailSerialNumber> _DocumentDetailSerialNumbers;
		
		private EntitySet<DocumentDetailTaxFee> _DocumentDetailTaxFees;
		
		private EntitySet<DocumentDetailTotalTaxesFee> _DocumentDetailTotalTaxesFees;
		
		private EntitySet<MWISaleRelation> _MWISaleRelations;
		
		/// <summary>
		/// Each EntityRef from here down caches one related object and pairs with a foreign-key
		/// field above it. Its HasLoadedOrAssignedValue flag decides whether the matching ID setter
		/// may still run.
		/// </summary>
		private EntityRef<Article> _Article;
		
		/// <summary>
		/// Holds the parent row in the self-relation. Its key is ParentDocumentDetailID and its
		/// other end is the parent's DocumentDetails set.
		/// </summary>
		private EntityRef<DocumentDetail> _DocumentDetail1;
		
		private EntityRef<ArticleIssueNumber> _ArticleIssueNumber;
		
		private EntityRef<ArticleMatrix> _ArticleMatrix;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<Family> _Family;
		
		private EntityRef<Promotion> _Promotion;
		
		private EntityRef<Question> _Question;
		
		private EntityRef<RequestCancelReason> _RequestCancelReason;
		
		private EntityRef<SubFamily> _SubFamily;
		
		private EntityRef<SubSubFamily> _SubSubFamily;
		
		private EntityRef<SubSubSubFamily> _SubSubSubFamily;
		
		private EntityRef<TaxExemptionReason> _TaxExemptionReason;
		
		private EntityRef<Unit> _Unit;
		
		private EntityRef<Warehouse> _Warehouse;
		
		/// <summary>
		/// Wires every child collection to a pair of callbacks and leaves every reference empty. A
		/// new object can therefore take raw foreign-key IDs until a reference is assigned or
		/// loaded.
		/// </summary>
		public DocumentDetail()
		{
			// The first callback runs when a row is added to the set and the second when one is
			// removed. This keeps each child's back reference in step with set membership
			// whichever side the caller edits.
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailBatches = new EntitySet<DocumentDetailBatch>(new Action<DocumentDetailBatch>(this.attach_DocumentDetailBatches), new Action<DocumentDetailBatch>(this.detach_DocumentDetailBatches));
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._DocumentDetailDescriptives = new EntitySet<DocumentDetailDescriptive>(new Action<DocumentDetailDescriptive>(this.attach_DocumentDetailDescriptives), new Action<DocumentDetailDescriptive>(this.detach_DocumentDetailDescriptives));
			this._DocumentDetailHistories = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories));
			this._DocumentDetailRelations = new EntitySet<DocumentDetailRelation>(new Action<DocumentDetailRelation>(this.attach_DocumentDetailRelations), new Action<DocumentDetailRelation>(this.detach_DocumentDetailRelations));
			this._DocumentDetailRelations1 = new EntitySet<DocumentDetailRelation>(new Action<DocumentDetailRelation>(this.attach_DocumentDetailRelations1), new Action<DocumentDetailRelation>(this.detach_DocumentDetailRelations1));
			this._DocumentDetailSerialNumbers = new EntitySet<DocumentDetailSerialNumber>(new Action<DocumentDetailSerialNumber>(this.attach_DocumentDetailSerialNumbers), new Action<DocumentDetailSerialNumber>(this.detach_DocumentDetailSerialNumbers));
			this._DocumentDetailTaxFees = new EntitySet<DocumentDetailTaxFee>(new Action<DocumentDetailTaxFee>(this.attach_DocumentDetailTaxFees), new Action<DocumentDetailTaxFee>(this.detach_DocumentDetailTaxFees));
			this._DocumentDetailTotalTaxesFees = new EntitySet<DocumentDetailTotalTaxesFee>(new Action<DocumentDetailTotalTaxesFee>(this.attach_DocumentDetailTotalTaxesFees), new Action<DocumentDetailTotalTaxesFee>(this.detach_DocumentDetailTotalTaxesFees));
			this._MWISaleRelations = new EntitySet<MWISaleRelation>(new Action<MWISaleRelation>(this.attach_MWISaleRelations), new Action<MWISaleRelation>(this.detach_MWISaleRelations));
			// A default EntityRef is neither loaded nor assigned, so HasLoadedOrAssignedValue is
			// false. That is why the matching ID setters do not throw on a fresh object.
			this._Article = default(EntityRef<Article>);
			this._DocumentDetail1 = default(EntityRef<DocumentDetail>);
			this._ArticleIssueNumber = default(EntityRef<ArticleIssueNumber>);
			this._ArticleMatrix = default(EntityRef<ArticleMatrix>);
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._Entity = default(EntityRef<Entity>);
			this._Family = default(EntityRef<Family>);
			this._Promotion = default(EntityRef<Promotion>);
			this._Question = default(EntityRef<Question>);
			this._RequestCancelReason = default(EntityRef<RequestCancelReason>);
			this._SubFamily = default(EntityRef<SubFamily>);
			this._SubSubFamily = default(EntityRef<SubSubFamily>);
			this._SubSubSubFamily = default(EntityRef<SubSubSubFamily>);
			this._TaxExemptionReason = default(EntityRef<TaxExemptionReason>);
			this._Unit = default(EntityRef<Unit>);
			this._Warehouse = default(EntityRef<Warehouse>);
		}
		
		/// <summary>
		/// The key is an identity column assigned by the database. With AutoSync.OnInsert the
		/// inserted value is copied back into _ID after submission, and children that copy ID
		/// before that see the value it had at that time.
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
				// The guard skips both events when the value is unchanged. For example, assigning
				// 5 twice raises events only on the first assignment.
				if ((this._ID != value))
				{
					// The order is fixed: the changing notice first, then the store, then the
					// changed notice. A change tracker listening to PropertyChanging can record
					// the old state before it is overwritten.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to the owning document header. It is required, because the column is NOT
		/// NULL and the type is a plain int.
		/// </summary>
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
					// Once DocumentHeader is loaded or assigned, changing the raw ID would make
					// the key disagree with the cached object, so the setter throws instead. To
					// move the line to another header, assign the DocumentHeader property, which
					// rewrites this ID itself.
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
		
		/// <summary>
		/// Required foreign key to Article, protected the same way by _Article.
		/// </summary>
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
					// This throws only when the ID actually differs, so re-assigning the current
					// ArticleID after the reference has loaded passes silently.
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
		
		/// <summary>
		/// The column holds at most 31 Unicode characters and is not nullable. The setter checks
		/// neither the length nor null, and stores whatever string it is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypedArticleCode", DbType="NVarChar(31) NOT NULL", CanBeNull=false)]
		public string TypedArticleCode
		{
			get
			{
				return this._TypedArticleCode;
			}
			set
			{
				// Strings are compared by value here, so assigning an equal but separate string
				// raises no events.
				if ((this._TypedArticleCode != value))
				{
					this.SendPropertyChanging();
					this._TypedArticleCode = value;
					this.SendPropertyChanged("TypedArticleCode");
				}
			}
		}
		
		/// <summary>
		/// Limited to 50 characters in the column. The property itself does not enforce this.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// Limited to 20 characters in the column. The property itself does not enforce this.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortDesignation", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string ShortDesignation
		{
			get
			{
				return this._ShortDesignation;
			}
			set
			{
				if ((this._ShortDesignation != value))
				{
					this.SendPropertyChanging();
					this._ShortDesignation = value;
					this.SendPropertyChanged("ShortDesignation");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key to ArticleMatrix. Null is a valid stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleMatrixID", DbType="Int")]
		public System.Nullable<int> ArticleMatrixID
		{
			get
			{
				return this._ArticleMatrixID;
			}
			set
			{
				// The comparison is lifted over Nullable<int>. Null to null counts as no change,
				// while null to 3 or 3 to null counts as a change and raises both events.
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
		
		/// <summary>
		/// A TinyInt column mapped to byte, so its range is 0 to 255. This class gives no meaning
		/// to the individual values.
		/// </summary>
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
					this.SendPropertyChanging();
					this._ArticleType = value;
					this.SendPropertyChanged("ArticleType");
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
					this.SendPropertyChanging();
					this._ProductionType = value;
					this.SendPropertyChanged("ProductionType");
				}
			}
		}
		
		/// <summary>
		/// A required foreign key to Family, guarded by _Family.
		/// </summary>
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
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key to SubFamily. When SubFamily is set to null, the reference
		/// setter clears it to null.
		/// </summary>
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
					this.SendPropertyChanging();
					this._SubFamilyID = value;
					this.SendPropertyChanged("SubFamilyID");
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
					this.SendPropertyChanging();
					this._SubSubFamilyID = value;
					this.SendPropertyChanged("SubSubFamilyID");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) NOT NULL, so the length is not limited by the column, but the column still
		/// does not accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
				}
			}
		}
		
		/// <summary>
		/// A required foreign key to Unit. After Unit is cleared to null, the Unit setter leaves 0
		/// here.
		/// </summary>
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
					this.SendPropertyChanging();
					this._UnitID = value;
					this.SendPropertyChanged("UnitID");
				}
			}
		}
		
		/// <summary>
		/// A Float column, which maps to double. If the field holds NaN, assigning NaN again counts
		/// as a change, because NaN != NaN is true.
		/// </summary>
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
					this.SendPropertyChanging();
					this._UnitAbsoluteValue = value;
					this.SendPropertyChanged("UnitAbsoluteValue");
				}
			}
		}
		
		/// <summary>
		/// VarChar(1): exactly one non-Unicode character fits the column, and the property type is
		/// still string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string StockTransactionType
		{
			get
			{
				return this._StockTransactionType;
			}
			set
			{
				if ((this._StockTransactionType != value))
				{
					this.SendPropertyChanging();
					this._StockTransactionType = value;
					this.SendPropertyChanged("StockTransactionType");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) allows 12 integer digits and 6 decimal places, while a C# decimal can
		/// carry more. The setter stores the value as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxesBeforeDiscounts
		{
			get
			{
				return this._UnitaryPriceWithoutTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxesBeforeDiscounts != value))
				{
					this.SendPropertyChanging();
					this._UnitaryPriceWithoutTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("UnitaryPriceWithoutTaxesBeforeDiscounts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithTaxesBeforeDiscounts
		{
			get
			{
				return this._UnitaryPriceWithTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithTaxesBeforeDiscounts != value))
				{
					this.SendPropertyChanging();
					this._UnitaryPriceWithTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("UnitaryPriceWithTaxesBeforeDiscounts");
				}
			}
		}
		
		/// <summary>
		/// A Real column maps to float, a single-precision value, unlike the decimal price columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage1", DbType="Real NOT NULL")]
		public float DiscountPercentage1
		{
			get
			{
				return this._DiscountPercentage1;
			}
			set
			{
				if ((this._DiscountPercentage1 != value))
				{
					this.SendPropertyChanging();
					this._DiscountPercentage1 = value;
					this.SendPropertyChanged("DiscountPercentage1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage2", DbType="Real NOT NULL")]
		public float DiscountPercentage2
		{
			get
			{
				return this._DiscountPercentage2;
			}
			set
			{
				if ((this._DiscountPercentage2 != value))
				{
					this.SendPropertyChanging();
					this._DiscountPercentage2 = value;
					this.SendPropertyChanged("DiscountPercentage2");
				}
			}
		}
		
		/// <summary>
		/// Stored as a float percentage, next to the decimal value in the following property.
		/// Nothing in this class keeps the two consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDiscountPercentage", DbType="Real NOT NULL")]
		public float DocumentDiscountPercentage
		{
			get
			{
				return this._DocumentDiscountPercentage;
			}
			set
			{
				if ((this._DocumentDiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._DocumentDiscountPercentage = value;
					this.SendPropertyChanged("DocumentDiscountPercentage");
				}
			}
		}
		
		/// <summary>
		/// Like every money amount here, this is Decimal(18,6) NOT NULL, so it defaults to 0 rather
		/// than null on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDiscountValueWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal DocumentDiscountValueWithoutTaxes
		{
			get
			{
				return this._DocumentDiscountValueWithoutTaxes;
			}
			set
			{
				if ((this._DocumentDiscountValueWithoutTaxes != value))
				{
					this.SendPropertyChanging();
					this._DocumentDiscountValueWithoutTaxes = value;
					this.SendPropertyChanged("DocumentDiscountValueWithoutTaxes");
				}
			}
		}
		
		/// <summary>
		/// A TinyInt code stored as byte. This class does not read it or act on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceType", DbType="TinyInt NOT NULL")]
		public byte PriceType
		{
			get
			{
				return this._PriceType;
			}
			set
			{
				if ((this._PriceType != value))
				{
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
				}
			}
		}
		
		/// <summary>
		/// The before-discount and after-discount unit prices are separate stored columns. Nothing
		/// in this class derives one from the other or from the discount percentages.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxesAfterDiscounts
		{
			get
			{
				return this._UnitaryPriceWithoutTaxesAfterDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxesAfterDiscounts != value))
				{
					this.SendPropertyChanging();
					this._UnitaryPriceWithoutTaxesAfterDiscounts = value;
					this.SendPropertyChanged("UnitaryPriceWithoutTaxesAfterDiscounts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithTaxesAfterDiscounts
		{
			get
			{
				return this._UnitaryPriceWithTaxesAfterDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithTaxesAfterDiscounts != value))
				{
					this.SendPropertyChanging();
					this._UnitaryPriceWithTaxesAfterDiscounts = value;
					this.SendPropertyChanged("UnitaryPriceWithTaxesAfterDiscounts");
				}
			}
		}
		
		/// <summary>
		/// The name is used as it stands. It is a plain decimal column with the same change guard
		/// as the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryRetemptionAtSourceWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryRetemptionAtSourceWithoutTaxes
		{
			get
			{
				return this._UnitaryRetemptionAtSourceWithoutTaxes;
			}
			set
			{
				if ((this._UnitaryRetemptionAtSourceWithoutTaxes != value))
				{
					this.SendPropertyChanging();
					this._UnitaryRetemptionAtSourceWithoutTaxes = value;
					this.SendPropertyChanged("UnitaryRetemptionAtSourceWithoutTaxes");
				}
			}
		}
		
		/// <summary>
		/// QuantityX, QuantityY and QuantityZ are three independent double columns. This class does
		/// not combine them into Quantity.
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
					this.SendPropertyChanging();
					this._QuantityX = value;
					this.SendPropertyChanged("QuantityX");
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
					this.SendPropertyChanging();
					this._QuantityY = value;
					this.SendPropertyChanged("QuantityY");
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
					this.SendPropertyChanging();
					this._QuantityZ = value;
					this.SendPropertyChanged("QuantityZ");
				}
			}
		}
		
		/// <summary>
		/// Quantity and QuantityForTotal are stored separately. No property here recomputes one
		/// from the other or from the totals.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityForTotal", DbType="Float NOT NULL")]
		public double QuantityForTotal
		{
			get
			{
				return this._QuantityForTotal;
			}
			set
			{
				if ((this._QuantityForTotal != value))
				{
					this.SendPropertyChanging();
					this._QuantityForTotal = value;
					this.SendPropertyChanged("QuantityForTotal");
				}
			}
		}
		
		/// <summary>
		/// Totals are stored values. Setting a price or quantity does not update them, so whoever
		/// changes those inputs must also set these columns.
		/// </summary>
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
					this.SendPropertyChanging();
					this._TotalWithoutTaxes = value;
					this.SendPropertyChanged("TotalWithoutTaxes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAppliedTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalAppliedTaxes
		{
			get
			{
				return this._TotalAppliedTaxes;
			}
			set
			{
				if ((this._TotalAppliedTaxes != value))
				{
					this.SendPropertyChanging();
					this._TotalAppliedTaxes = value;
					this.SendPropertyChanged("TotalAppliedTaxes");
				}
			}
		}
		
		/// <summary>
		/// This property name drops a letter compared with its siblings. Code must use it exactly
		/// as spelled, because the column mapping and the change notification both use this name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotaRetemptionAtSourceWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotaRetemptionAtSourceWithoutTaxes
		{
			get
			{
				return this._TotaRetemptionAtSourceWithoutTaxes;
			}
			set
			{
				if ((this._TotaRetemptionAtSourceWithoutTaxes != value))
				{
					this.SendPropertyChanging();
					this._TotaRetemptionAtSourceWithoutTaxes = value;
					this.SendPropertyChanged("TotaRetemptionAtSourceWithoutTaxes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithTaxes
		{
			get
			{
				return this._TotalWithTaxes;
			}
			set
			{
				if ((this._TotalWithTaxes != value))
				{
					this.SendPropertyChanging();
					this._TotalWithTaxes = value;
					this.SendPropertyChanged("TotalWithTaxes");
				}
			}
		}
		
		/// <summary>
		/// A non-null double, so a new object starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveredQuantity", DbType="Float NOT NULL")]
		public double DeliveredQuantity
		{
			get
			{
				return this._DeliveredQuantity;
			}
			set
			{
				if ((this._DeliveredQuantity != value))
				{
					this.SendPropertyChanging();
					this._DeliveredQuantity = value;
					this.SendPropertyChanged("DeliveredQuantity");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool. A new object starts as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTare", DbType="Bit NOT NULL")]
		public bool IsTare
		{
			get
			{
				return this._IsTare;
			}
			set
			{
				if ((this._IsTare != value))
				{
					this.SendPropertyChanging();
					this._IsTare = value;
					this.SendPropertyChanged("IsTare");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key. Once the ArticleIssueNumber reference is loaded or assigned,
		/// changing it here throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleIssueNumberID", DbType="Int")]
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
					this.SendPropertyChanging();
					this._ArticleIssueNumberID = value;
					this.SendPropertyChanged("ArticleIssueNumberID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDescriptive", DbType="Bit NOT NULL")]
		public bool IsDescriptive
		{
			get
			{
				return this._IsDescriptive;
			}
			set
			{
				if ((this._IsDescriptive != value))
				{
					this.SendPropertyChanging();
					this._IsDescriptive = value;
					this.SendPropertyChanged("IsDescriptive");
				}
			}
		}
		
		/// <summary>
		/// An int stored per row. Nothing in this class sorts by it.
		/// </summary>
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
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionType", DbType="TinyInt NOT NULL")]
		public byte PromotionType
		{
			get
			{
				return this._PromotionType;
			}
			set
			{
				if ((this._PromotionType != value))
				{
					this.SendPropertyChanging();
					this._PromotionType = value;
					this.SendPropertyChanged("PromotionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionPriceType", DbType="TinyInt NOT NULL")]
		public byte PromotionPriceType
		{
			get
			{
				return this._PromotionPriceType;
			}
			set
			{
				if ((this._PromotionPriceType != value))
				{
					this.SendPropertyChanging();
					this._PromotionPriceType = value;
					this.SendPropertyChanged("PromotionPriceType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionDiscountPercentage", DbType="Real NOT NULL")]
		public float PromotionDiscountPercentage
		{
			get
			{
				return this._PromotionDiscountPercentage;
			}
			set
			{
				if ((this._PromotionDiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._PromotionDiscountPercentage = value;
					this.SendPropertyChanged("PromotionDiscountPercentage");
				}
			}
		}
		
		/// <summary>
		/// PromotionTakeX and PromotionPayY are byte columns with a range of 0 to 255. This class
		/// does not relate them to each other or to any price.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionTakeX", DbType="TinyInt NOT NULL")]
		public byte PromotionTakeX
		{
			get
			{
				return this._PromotionTakeX;
			}
			set
			{
				if ((this._PromotionTakeX != value))
				{
					this.SendPropertyChanging();
					this._PromotionTakeX = value;
					this.SendPropertyChanged("PromotionTakeX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionPayY", DbType="TinyInt NOT NULL")]
		public byte PromotionPayY
		{
			get
			{
				return this._PromotionPayY;
			}
			set
			{
				if ((this._PromotionPayY != value))
				{
					this.SendPropertyChanging();
					this._PromotionPayY = value;
					this.SendPropertyChanged("PromotionPayY");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key guarded by _TaxExemptionReason. Null means no reason row is
		/// linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxExemptionReasonID", DbType="Int")]
		public System.Nullable<int> TaxExemptionReasonID
		{
			get
			{
				return this._TaxExemptionReasonID;
			}
			set
			{
				if ((this._TaxExemptionReasonID != value))
				{
					if (this._TaxExemptionReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TaxExemptionReasonID = value;
					this.SendPropertyChanged("TaxExemptionReasonID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionDiscountFixedAmount", DbType="Decimal(18,6) NOT NULL")]
		public decimal PromotionDiscountFixedAmount
		{
			get
			{
				return this._PromotionDiscountFixedAmount;
			}
			set
			{
				if ((this._PromotionDiscountFixedAmount != value))
				{
					this.SendPropertyChanging();
					this._PromotionDiscountFixedAmount = value;
					this.SendPropertyChanged("PromotionDiscountFixedAmount");
				}
			}
		}
		
		/// <summary>
		/// A flag column only. Setting it does not change any total or remove the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCanceled", DbType="Bit NOT NULL")]
		public bool IsCanceled
		{
			get
			{
				return this._IsCanceled;
			}
			set
			{
				if ((this._IsCanceled != value))
				{
					this.SendPropertyChanging();
					this._IsCanceled = value;
					this.SendPropertyChanged("IsCanceled");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key, cleared to null when RequestCancelReason is set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestCancelReasonID", DbType="Int")]
		public System.Nullable<int> RequestCancelReasonID
		{
			get
			{
				return this._RequestCancelReasonID;
			}
			set
			{
				if ((this._RequestCancelReasonID != value))
				{
					if (this._RequestCancelReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RequestCancelReasonID = value;
					this.SendPropertyChanged("RequestCancelReasonID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequested", DbType="Bit NOT NULL")]
		public bool IsRequested
		{
			get
			{
				return this._IsRequested;
			}
			set
			{
				if ((this._IsRequested != value))
				{
					this.SendPropertyChanging();
					this._IsRequested = value;
					this.SendPropertyChanged("IsRequested");
				}
			}
		}
		
		/// <summary>
		/// Has no paired reference, so unlike the other nullable ints it can be set at any time
		/// without a guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableSplitNumber", DbType="Int")]
		public System.Nullable<int> TableSplitNumber
		{
			get
			{
				return this._TableSplitNumber;
			}
			set
			{
				if ((this._TableSplitNumber != value))
				{
					this.SendPropertyChanging();
					this._TableSplitNumber = value;
					this.SendPropertyChanged("TableSplitNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithoutTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithoutTaxesBeforeDiscounts
		{
			get
			{
				return this._TotalWithoutTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._TotalWithoutTaxesBeforeDiscounts != value))
				{
					this.SendPropertyChanging();
					this._TotalWithoutTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("TotalWithoutTaxesBeforeDiscounts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithTaxesBeforeDiscounts
		{
			get
			{
				return this._TotalWithTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._TotalWithTaxesBeforeDiscounts != value))
				{
					this.SendPropertyChanging();
					this._TotalWithTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("TotalWithTaxesBeforeDiscounts");
				}
			}
		}
		
		/// <summary>
		/// A nullable double. As with the other lifted comparisons, null and a number differ, while
		/// two nulls are equal.
		/// </summary>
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
					this.SendPropertyChanging();
					this._QuantityInStock = value;
					this.SendPropertyChanged("QuantityInStock");
				}
			}
		}
		
		/// <summary>
		/// The self-relation key. It is guarded by the DocumentDetail1 reference, which is the
		/// property to use when moving a row under another parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentDocumentDetailID", DbType="Int")]
		public System.Nullable<int> ParentDocumentDetailID
		{
			get
			{
				return this._ParentDocumentDetailID;
			}
			set
			{
				if ((this._ParentDocumentDetailID != value))
				{
					// The check uses _DocumentDetail1 because that reference, not a field named
					// after the parent, holds the parent object.
					if (this._DocumentDetail1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentDocumentDetailID = value;
					this.SendPropertyChanged("ParentDocumentDetailID");
				}
			}
		}
		
		/// <summary>
		/// A TinyInt code with no behavior attached in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalType", DbType="TinyInt NOT NULL")]
		public byte InternalType
		{
			get
			{
				return this._InternalType;
			}
			set
			{
				if ((this._InternalType != value))
				{
					this.SendPropertyChanging();
					this._InternalType = value;
					this.SendPropertyChanged("InternalType");
				}
			}
		}
		
		/// <summary>
		/// A bool column. A new object starts at false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartGroup", DbType="Bit NOT NULL")]
		public bool StartGroup
		{
			get
			{
				return this._StartGroup;
			}
			set
			{
				if ((this._StartGroup != value))
				{
					this.SendPropertyChanging();
					this._StartGroup = value;
					this.SendPropertyChanged("StartGroup");
				}
			}
		}
		
		/// <summary>
		/// The key column is named SourceWarehouseID, but its reference property is Warehouse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int")]
		public System.Nullable<int> SourceWarehouseID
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
					this.SendPropertyChanging();
					this._SourceWarehouseID = value;
					this.SendPropertyChanged("SourceWarehouseID");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key to Entity, guarded by the Entity reference property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int")]
		public System.Nullable<int> EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key to Question, guarded by _Question.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuestionID", DbType="Int")]
		public System.Nullable<int> QuestionID
		{
			get
			{
				return this._QuestionID;
			}
			set
			{
				if ((this._QuestionID != value))
				{
					if (this._Question.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._QuestionID = value;
					this.SendPropertyChanged("QuestionID");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key, guarded by _SubSubSubFamily.
		/// </summary>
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
					this.SendPropertyChanging();
					this._SubSubSubFamilyID = value;
					this.SendPropertyChanged("SubSubSubFamilyID");
				}
			}
		}
		
		/// <summary>
		/// An optional foreign key to Promotion. It is separate from the promotion detail columns
		/// above, which stay as stored even when this is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromotionID", DbType="Int")]
		public System.Nullable<int> PromotionID
		{
			get
			{
				return this._PromotionID;
			}
			set
			{
				if ((this._PromotionID != value))
				{
					if (this._Promotion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PromotionID = value;
					this.SendPropertyChanged("PromotionID");
				}
			}
		}
		
		/// <summary>
		/// Rows that name this row as their parent. The association name is shared with
		/// DocumentDetail1, which pairs the two ends of one self-relation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="ParentDocumentDetailID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				// Assign replaces the set's contents with the given items, and the attach and
				// detach callbacks run for the items that enter or leave. The EntitySet object
				// itself is never swapped out.
				this._DocumentDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// Batch rows whose DocumentDetailID equals this ID. Adding or removing one fires the batch
		/// callbacks further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailBatch", Storage="_DocumentDetailBatches", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailBatch> DocumentDetailBatches
		{
			get
			{
				return this._DocumentDetailBatches;
			}
			set
			{
				this._DocumentDetailBatches.Assign(value);
			}
		}
		
		/// <summary>
		/// Composition rows keyed by DocumentDetailID. Membership changes reach each child through
		/// attach_DocumentDetailCompositions and detach_DocumentDetailCompositions.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="DocumentDetailID")]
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
		
		/// <summary>
		/// Descriptive rows keyed by DocumentDetailID, kept in step through their own attach and
		/// detach pair.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailDescriptive", Storage="_DocumentDetailDescriptives", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailDescriptive> DocumentDetailDescriptives
		{
			get
			{
				return this._DocumentDetailDescriptives;
			}
			set
			{
				this._DocumentDetailDescriptives.Assign(value);
			}
		}
		
		/// <summary>
		/// History rows keyed by DocumentDetailID. Each one added gets this row as its
		/// DocumentDetail.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailHistory", Storage="_DocumentDetailHistories", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailHistory> DocumentDetailHistories
		{
			get
			{
				return this._DocumentDetailHistories;
			}
			set
			{
				this._DocumentDetailHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations in which this row is the source: the child's SourceDocumentDetailID matches
		/// this ID, and attaching sets the child's DocumentDetail property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailRelation", Storage="_DocumentDetailRelations", ThisKey="ID", OtherKey="SourceDocumentDetailID")]
		public EntitySet<DocumentDetailRelation> DocumentDetailRelations
		{
			get
			{
				return this._DocumentDetailRelations;
			}
			set
			{
				this._DocumentDetailRelations.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations matched on the child's DocumentDetailID. Attaching sets the child's
		/// DocumentDetail1 property rather than DocumentDetail, so the two sets map to different
		/// properties on the relation row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailRelation1", Storage="_DocumentDetailRelations1", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailRelation> DocumentDetailRelations1
		{
			get
			{
				return this._DocumentDetailRelations1;
			}
			set
			{
				this._DocumentDetailRelations1.Assign(value);
			}
		}
		
		/// <summary>
		/// Serial number rows keyed by DocumentDetailID, wired through their own callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailSerialNumber", Storage="_DocumentDetailSerialNumbers", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailSerialNumber> DocumentDetailSerialNumbers
		{
			get
			{
				return this._DocumentDetailSerialNumbers;
			}
			set
			{
				this._DocumentDetailSerialNumbers.Assign(value);
			}
		}
		
		/// <summary>
		/// Per-line tax and fee rows keyed by DocumentDetailID. Changes to this set do not touch
		/// the stored totals above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailTaxFee", Storage="_DocumentDetailTaxFees", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailTaxFee> DocumentDetailTaxFees
		{
			get
			{
				return this._DocumentDetailTaxFees;
			}
			set
			{
				this._DocumentDetailTaxFees.Assign(value);
			}
		}
		
		/// <summary>
		/// Another child set keyed by DocumentDetailID, with its own attach and detach pair.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailTotalTaxesFee", Storage="_DocumentDetailTotalTaxesFees", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<DocumentDetailTotalTaxesFee> DocumentDetailTotalTaxesFees
		{
			get
			{
				return this._DocumentDetailTotalTaxesFees;
			}
			set
			{
				this._DocumentDetailTotalTaxesFees.Assign(value);
			}
		}
		
		/// <summary>
		/// Child rows of type MWISaleRelation keyed by DocumentDetailID. Membership changes set or
		/// clear their DocumentDetail reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_MWISaleRelation", Storage="_MWISaleRelations", ThisKey="ID", OtherKey="DocumentDetailID")]
		public EntitySet<MWISaleRelation> MWISaleRelations
		{
			get
			{
				return this._MWISaleRelations;
			}
			set
			{
				this._MWISaleRelations.Assign(value);
			}
		}
		
		/// <summary>
		/// The reference behind ArticleID. This setter is the supported way to change the article
		/// once a reference exists, because it rewrites _ArticleID itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetail", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				// Reading Entity on a deferred reference loads the related object first, so the
				// previous value is the real current article rather than a stale null.
				Article previousValue = this._Article.Entity;
				// The second test lets a first assignment go through even when both sides are
				// null. For example, on a new object with ArticleID set to 5, assigning null still
				// runs the body, marks the reference as assigned and resets ArticleID to 0.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					// Raised before either the old or the new article is touched, so a tracker
					// sees the row's state before the relation changes.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The cached reference is cleared before the remove call. Any callback
						// that sets this property back to null then finds null already there with
						// the reference marked assigned, and returns without recursing.
						this._Article.Entity = null;
						// Takes this row out of the old article's collection, so it does not stay
						// listed under two articles.
						previousValue.DocumentDetails.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new article's collection after the reference is
						// stored. Any callback that assigns the same article again then matches
						// previousValue and does nothing.
						value.DocumentDetails.Add(this);
						// Writes the backing field directly, skipping the ArticleID setter and its
						// guard, which would throw now that the reference is assigned. No separate
						// ArticleID change event is raised.
						this._ArticleID = value.ID;
					}
					else
					{
						// ArticleID is a plain int, so clearing the article leaves 0 in the key
						// rather than null.
						this._ArticleID = default(int);
					}
					// The changed event names the reference, Article, not ArticleID, even though
					// both changed.
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		/// <summary>
		/// The parent end of the self-relation. For example, with parent P whose ID is 7 and child
		/// C: C.DocumentDetail1 = P stores P, then P.DocumentDetails.Add(C) runs P's attach
		/// callback. That callback sets C.DocumentDetail1 = P again, but the nested call sees P
		/// already there and returns, after which ParentDocumentDetailID becomes 7.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetail", Storage="_DocumentDetail1", ThisKey="ParentDocumentDetailID", OtherKey="ID", IsForeignKey=true)]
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
						// Clearing first matters here too. P's detach callback sets this property
						// to null, and because the reference is already null and assigned, that
						// nested call does nothing.
						this._DocumentDetail1.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._DocumentDetail1.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						// Copies the parent's ID as it is at this moment. For a parent not yet
						// inserted, that is whatever its ID field holds, which is 0 unless set.
						this._ParentDocumentDetailID = value.ID;
					}
					else
					{
						// Unlike the required keys, this one clears to null, so a detached row has
						// no parent at all instead of pointing at ID 0.
						this._ParentDocumentDetailID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentDetail1");
				}
			}
		}
		
		/// <summary>
		/// The reference behind ArticleIssueNumberID. Clearing it stores null in the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleIssueNumber_DocumentDetail", Storage="_ArticleIssueNumber", ThisKey="ArticleIssueNumberID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._ArticleIssueNumber.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind ArticleMatrixID. It follows the same clear, remove, store, add and
		/// copy-key order as Article.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleMatrix_DocumentDetail", Storage="_ArticleMatrix", ThisKey="ArticleMatrixID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._ArticleMatrix.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		/// The reference behind DocumentHeaderID. Clearing it leaves 0, since that key is a plain
		/// int.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentDetail", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						// The header's ID is copied when the header is assigned. A header ID that
						// changes later is not seen here unless the reference is set again.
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
		
		/// <summary>
		/// The reference behind EntityID. The property and its type share one name, so inside this
		/// setter Entity refers to the type and this._Entity.Entity to the cached object.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_DocumentDetail", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Entity.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						this._EntityID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		/// <summary>
		/// The reference behind the required FamilyID. Clearing it leaves FamilyID at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_DocumentDetail", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._Family.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind PromotionID. Assigning or clearing it does not change any of the
		/// stored promotion columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Promotion_DocumentDetail", Storage="_Promotion", ThisKey="PromotionID", OtherKey="ID", IsForeignKey=true)]
		public Promotion Promotion
		{
			get
			{
				return this._Promotion.Entity;
			}
			set
			{
				Promotion previousValue = this._Promotion.Entity;
				if (((previousValue != value) 
							|| (this._Promotion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Promotion.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._Promotion.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._PromotionID = value.ID;
					}
					else
					{
						this._PromotionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Promotion");
				}
			}
		}
		
		/// <summary>
		/// The reference behind QuestionID, clearing to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_DocumentDetail", Storage="_Question", ThisKey="QuestionID", OtherKey="ID", IsForeignKey=true)]
		public Question Question
		{
			get
			{
				return this._Question.Entity;
			}
			set
			{
				Question previousValue = this._Question.Entity;
				if (((previousValue != value) 
							|| (this._Question.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Question.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._Question.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._QuestionID = value.ID;
					}
					else
					{
						this._QuestionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Question");
				}
			}
		}
		
		/// <summary>
		/// The reference behind RequestCancelReasonID. It does not read or set IsCanceled or
		/// IsRequested.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestCancelReason_DocumentDetail", Storage="_RequestCancelReason", ThisKey="RequestCancelReasonID", OtherKey="ID", IsForeignKey=true)]
		public RequestCancelReason RequestCancelReason
		{
			get
			{
				return this._RequestCancelReason.Entity;
			}
			set
			{
				RequestCancelReason previousValue = this._RequestCancelReason.Entity;
				if (((previousValue != value) 
							|| (this._RequestCancelReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RequestCancelReason.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._RequestCancelReason.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._RequestCancelReasonID = value.ID;
					}
					else
					{
						this._RequestCancelReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("RequestCancelReason");
				}
			}
		}
		
		/// <summary>
		/// The reference behind SubFamilyID, clearing to null. Nothing here checks that it belongs
		/// to the Family that is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubFamily_DocumentDetail", Storage="_SubFamily", ThisKey="SubFamilyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._SubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind SubSubFamilyID, clearing to null. It uses the same reentry-safe
		/// order as the other references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_DocumentDetail", Storage="_SubSubFamily", ThisKey="SubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._SubSubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind SubSubSubFamilyID, clearing to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_DocumentDetail", Storage="_SubSubSubFamily", ThisKey="SubSubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._SubSubSubFamily.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind TaxExemptionReasonID. Setting it does not recompute
		/// TotalAppliedTaxes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_DocumentDetail", Storage="_TaxExemptionReason", ThisKey="TaxExemptionReasonID", OtherKey="ID", IsForeignKey=true)]
		public TaxExemptionReason TaxExemptionReason
		{
			get
			{
				return this._TaxExemptionReason.Entity;
			}
			set
			{
				TaxExemptionReason previousValue = this._TaxExemptionReason.Entity;
				if (((previousValue != value) 
							|| (this._TaxExemptionReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxExemptionReason.Entity = null;
						previousValue.DocumentDetails.Remove(this);
					}
					this._TaxExemptionReason.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._TaxExemptionReasonID = value.ID;
					}
					else
					{
						this._TaxExemptionReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TaxExemptionReason");
				}
			}
		}
		
		/// <summary>
		/// The reference behind the required UnitID. Clearing it leaves 0. UnitAbsoluteValue is a
		/// separate stored column and is not refreshed from the unit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_DocumentDetail", Storage="_Unit", ThisKey="UnitID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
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
		
		/// <summary>
		/// The reference behind SourceWarehouseID, which is the one reference whose name does not
		/// match its key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentDetail", Storage="_Warehouse", ThisKey="SourceWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetails.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.DocumentDetails.Add(this);
						this._SourceWarehouseID = value.ID;
					}
					else
					{
						this._SourceWarehouseID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		/// <summary>
		/// Raised before any column or relation change, always with the shared empty-name argument.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change with the property's own name. For relation changes the name is the
		/// reference property, not the key column.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers before invoking, so with no listener attached a change costs only
		/// this null test. Being virtual, a derived class can replace how the notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new argument per call because, unlike the changing notice, it carries the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a row is added to DocumentDetails. It raises this parent's changing notice,
		/// then points the child at this row through the child's own DocumentDetail1 setter, which
		/// also sets ParentDocumentDetailID.
		/// </summary>
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail1 = this;
		}
		
		/// <summary>
		/// Runs when a row leaves DocumentDetails. Setting the child's parent to null also clears
		/// its ParentDocumentDetailID to null.
		/// </summary>
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail1 = null;
		}
		
		/// <summary>
		/// Runs on adding a batch row. This parent's changing notice is raised first, then the
		/// child's DocumentDetail reference is set to this row.
		/// </summary>
		private void attach_DocumentDetailBatches(DocumentDetailBatch entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a batch row. The child's DocumentDetail is cleared, and whatever that
		/// setter does to its key happens in the child's own code.
		/// </summary>
		private void detach_DocumentDetailBatches(DocumentDetailBatch entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding a composition row and points its DocumentDetail at this row after raising
		/// the parent's changing notice.
		/// </summary>
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a composition row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding a descriptive row and sets its DocumentDetail to this row.
		/// </summary>
		private void attach_DocumentDetailDescriptives(DocumentDetailDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a descriptive row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailDescriptives(DocumentDetailDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding a history row and sets its DocumentDetail to this row.
		/// </summary>
		private void attach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a history row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Used by DocumentDetailRelations, the set matched on SourceDocumentDetailID. It sets the
		/// child's DocumentDetail property.
		/// </summary>
		private void attach_DocumentDetailRelations(DocumentDetailRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Removing from that source set clears the child's DocumentDetail property only, leaving
		/// DocumentDetail1 as it was.
		/// </summary>
		private void detach_DocumentDetailRelations(DocumentDetailRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Used by DocumentDetailRelations1. It sets DocumentDetail1 on the child, so adding the
		/// same relation row to both sets fills both of its references.
		/// </summary>
		private void attach_DocumentDetailRelations1(DocumentDetailRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail1 = this;
		}
		
		/// <summary>
		/// Removing from DocumentDetailRelations1 clears only the child's DocumentDetail1.
		/// </summary>
		private void detach_DocumentDetailRelations1(DocumentDetailRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail1 = null;
		}
		
		/// <summary>
		/// Runs on adding a serial number row and sets its DocumentDetail to this row.
		/// </summary>
		private void attach_DocumentDetailSerialNumbers(DocumentDetailSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a serial number row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailSerialNumbers(DocumentDetailSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding a tax and fee row and sets its DocumentDetail to this row.
		/// </summary>
		private void attach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a tax and fee row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailTaxFees(DocumentDetailTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding a DocumentDetailTotalTaxesFee row and sets its DocumentDetail to this
		/// row.
		/// </summary>
		private void attach_DocumentDetailTotalTaxesFees(DocumentDetailTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing a DocumentDetailTotalTaxesFee row and clears its DocumentDetail.
		/// </summary>
		private void detach_DocumentDetailTotalTaxesFees(DocumentDetailTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
		
		/// <summary>
		/// Runs on adding an MWISaleRelation row and sets its DocumentDetail to this row, after the
		/// parent's changing notice.
		/// </summary>
		private void attach_MWISaleRelations(MWISaleRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = this;
		}
		
		/// <summary>
		/// Runs on removing an MWISaleRelation row and clears its DocumentDetail. This is the last
		/// of the callback pairs wired in the constructor.
		/// </summary>
		private void detach_MWISaleRelations(MWISaleRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentDetail = null;
		}
	}
}
#pragma warning restore 1591
