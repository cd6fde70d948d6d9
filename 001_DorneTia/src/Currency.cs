/*
 * Maps one row of the dbo.Currency table to an object for LINQ to SQL. The row holds the
 * currency's code, names, sale and purchase prices, rounding steps, decimal counts and
 * number-format settings. Every table that points at a currency through a foreign key is exposed
 * as a child collection. Each scalar setter acts only when the value differs, raising
 * PropertyChanging before writing its field and PropertyChanged after. Each child collection is
 * built in the constructor with callbacks that set or clear the child's back-reference.
 * Concurrency checks rest on the rowversion column alone.
 */
namespace DorneTia
{

using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

/// <summary>
/// The column and association attributes below complete the mapping; their Storage strings name the
/// private fields, so renaming a field without editing the matching Storage string breaks loading
/// of that column.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Currency")]
public class Currency : INotifyPropertyChanging, INotifyPropertyChanged
{
	/// <summary>
	/// One shared instance with an empty property name is passed on every PropertyChanging raise,
	/// so listeners learn that this object is about to change but not which property, and no
	/// arguments object is allocated per setter call.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// Because each column names its field through Storage, LINQ to SQL writes these fields
	/// directly when materializing a row, bypassing the setters, so loading raises no change
	/// events.
	/// </summary>
	private int _ID;
	
	private string _CurrencyCode;
	
	private string _Designation;
	
	/// <summary>
	/// Both prices are stored as Decimal(19,9): at most ten digits before the point and nine after,
	/// so 1234567890.123456789 fits but 12345678901 does not.
	/// </summary>
	private decimal _SalePrice;
	
	private decimal _PurchasePrice;
	
	/// <summary>
	/// Triangulation prices use the same Decimal(19,9) range and the same setter rules as the
	/// direct prices above.
	/// </summary>
	private decimal _TriangulationSalePrice;
	
	private decimal _TriangulationPurchasePrice;
	
	private string _IntegerSingular;
	
	private string _IntegerPlural;
	
	private string _DecimalSingular;
	
	private string _DecimalPlural;
	
	/// <summary>
	/// Rounding steps are Decimal(18,6): twelve integer digits and six after the point, so the
	/// finest non-zero step that can be stored is 0.000001.
	/// </summary>
	private decimal _ArticleRounding;
	
	private decimal _DocumentRounding;
	
	/// <summary>
	/// Decimal counts map to TinyInt, whose range 0 to 255 matches byte exactly, so any value the
	/// property accepts can be stored.
	/// </summary>
	private byte _ArticleDecimals;
	
	private byte _DocumentDecimals;
	
	private bool _IsActive;
	
	private Binary _DBTimeStamp;
	
	private byte _NumberFormatType;
	
	private string _NumberFormatDecimalSeparator;
	
	private string _NumberFormatGroupSeparator;
	
	/// <summary>
	/// One collection exists for each foreign key elsewhere that references Currency.ID. A child
	/// type that references a currency through several keys gets one set per key, told apart by a
	/// numeric suffix. Each set's attach and detach pair writes the matching suffixed property on
	/// the child.
	/// </summary>
	private EntitySet<ArticleEntity> _ArticleEntities;
	
	private EntitySet<ArticleEntityPrice> _ArticleEntityPrices;
	
	private EntitySet<ArticleEntityPrice> _ArticleEntityPrices1;
	
	private EntitySet<ArticleHistory> _ArticleHistories;
	
	private EntitySet<ArticlePrice> _ArticlePrices;
	
	private EntitySet<DocumentHeader> _DocumentHeaders;
	
	private EntitySet<DocumentHeader> _DocumentHeaders1;
	
	private EntitySet<DocumentHeader> _DocumentHeaders2;
	
	private EntitySet<DocumentHeader> _DocumentHeaders3;
	
	private EntitySet<DocumentHeader> _DocumentHeaders4;
	
	private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments;
	
	private EntitySet<Entity> _Entities;
	
	private EntitySet<GeneralConfiguration> _GeneralConfigurations;
	
	private EntitySet<GeneralConfiguration> _GeneralConfigurations1;
	
	private EntitySet<GeneralConfiguration> _GeneralConfigurations2;
	
	private EntitySet<GeneralConfiguration> _GeneralConfigurations3;
	
    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Each child set is created once here, with its attach and detach callbacks. The collection
	/// setters pass incoming items to Assign instead of replacing the field, so these instances and
	/// their callbacks stay in place for the object's life.
	/// </summary>
	public Currency()
	{
		this._ArticleEntities = new EntitySet<ArticleEntity>(attach_ArticleEntities, detach_ArticleEntities);
		this._ArticleEntityPrices = new EntitySet<ArticleEntityPrice>(attach_ArticleEntityPrices, detach_ArticleEntityPrices);
		this._ArticleEntityPrices1 = new EntitySet<ArticleEntityPrice>(attach_ArticleEntityPrices1, detach_ArticleEntityPrices1);
		this._ArticleHistories = new EntitySet<ArticleHistory>(attach_ArticleHistories, detach_ArticleHistories);
		this._ArticlePrices = new EntitySet<ArticlePrice>(attach_ArticlePrices, detach_ArticlePrices);
		this._DocumentHeaders = new EntitySet<DocumentHeader>(attach_DocumentHeaders, detach_DocumentHeaders);
		this._DocumentHeaders1 = new EntitySet<DocumentHeader>(attach_DocumentHeaders1, detach_DocumentHeaders1);
		this._DocumentHeaders2 = new EntitySet<DocumentHeader>(attach_DocumentHeaders2, detach_DocumentHeaders2);
		this._DocumentHeaders3 = new EntitySet<DocumentHeader>(attach_DocumentHeaders3, detach_DocumentHeaders3);
		this._DocumentHeaders4 = new EntitySet<DocumentHeader>(attach_DocumentHeaders4, detach_DocumentHeaders4);
		this._DocumentHeaderPayments = new EntitySet<DocumentHeaderPayment>(attach_DocumentHeaderPayments, detach_DocumentHeaderPayments);
		this._Entities = new EntitySet<Entity>(attach_Entities, detach_Entities);
		this._GeneralConfigurations = new EntitySet<GeneralConfiguration>(attach_GeneralConfigurations, detach_GeneralConfigurations);
		this._GeneralConfigurations1 = new EntitySet<GeneralConfiguration>(attach_GeneralConfigurations1, detach_GeneralConfigurations1);
		this._GeneralConfigurations2 = new EntitySet<GeneralConfiguration>(attach_GeneralConfigurations2, detach_GeneralConfigurations2);
		this._GeneralConfigurations3 = new EntitySet<GeneralConfiguration>(attach_GeneralConfigurations3, detach_GeneralConfigurations3);
	}
	
	/// <summary>
	/// Identity primary key: the database assigns the value on insert, and AutoSync.OnInsert copies
	/// it back into _ID after SubmitChanges, so a new Currency that was never given an ID reads 0
	/// until then.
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
			// PropertyChanging fires before the write so a DataContext listening to it can
			// snapshot the original values while they still exist; the equality guard keeps
			// assigning the current value from raising any event.
			if ((this._ID != value))
			{
				this.SendPropertyChanging();
				this._ID = value;
				this.SendPropertyChanged("ID");
			}
		}
	}
	
	/// <summary>
	/// The table limits the code to three characters and forbids null, but the setter accepts any
	/// string, so length and null rules are enforced outside this class.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string CurrencyCode
	{
		get
		{
			return this._CurrencyCode;
		}
		set
		{
			if ((this._CurrencyCode != value))
			{
				this.SendPropertyChanging();
				this._CurrencyCode = value;
				this.SendPropertyChanged("CurrencyCode");
			}
		}
	}
	
	/// <summary>
	/// Same pattern as the code, with a 25-character non-null column.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(25) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal SalePrice
	{
		get
		{
			return this._SalePrice;
		}
		set
		{
			// Decimal equality ignores trailing zeros, so assigning 1.00m when the field holds
			// 1.0m counts as no change: no events fire and the field keeps the scale 1.0m.
			if ((this._SalePrice != value))
			{
				this.SendPropertyChanging();
				this._SalePrice = value;
				this.SendPropertyChanged("SalePrice");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchasePrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal PurchasePrice
	{
		get
		{
			return this._PurchasePrice;
		}
		set
		{
			if ((this._PurchasePrice != value))
			{
				this.SendPropertyChanging();
				this._PurchasePrice = value;
				this.SendPropertyChanged("PurchasePrice");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriangulationSalePrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal TriangulationSalePrice
	{
		get
		{
			return this._TriangulationSalePrice;
		}
		set
		{
			if ((this._TriangulationSalePrice != value))
			{
				this.SendPropertyChanging();
				this._TriangulationSalePrice = value;
				this.SendPropertyChanged("TriangulationSalePrice");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriangulationPurchasePrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal TriangulationPurchasePrice
	{
		get
		{
			return this._TriangulationPurchasePrice;
		}
		set
		{
			if ((this._TriangulationPurchasePrice != value))
			{
				this.SendPropertyChanging();
				this._TriangulationPurchasePrice = value;
				this.SendPropertyChanged("TriangulationPurchasePrice");
			}
		}
	}
	
	/// <summary>
	/// The four name columns (IntegerSingular, IntegerPlural, DecimalSingular and DecimalPlural)
	/// are each NVarChar(20) and non-null, and none of their setters checks length or null.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegerSingular", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string IntegerSingular
	{
		get
		{
			return this._IntegerSingular;
		}
		set
		{
			if ((this._IntegerSingular != value))
			{
				this.SendPropertyChanging();
				this._IntegerSingular = value;
				this.SendPropertyChanged("IntegerSingular");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegerPlural", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string IntegerPlural
	{
		get
		{
			return this._IntegerPlural;
		}
		set
		{
			if ((this._IntegerPlural != value))
			{
				this.SendPropertyChanging();
				this._IntegerPlural = value;
				this.SendPropertyChanged("IntegerPlural");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecimalSingular", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string DecimalSingular
	{
		get
		{
			return this._DecimalSingular;
		}
		set
		{
			if ((this._DecimalSingular != value))
			{
				this.SendPropertyChanging();
				this._DecimalSingular = value;
				this.SendPropertyChanged("DecimalSingular");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecimalPlural", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string DecimalPlural
	{
		get
		{
			return this._DecimalPlural;
		}
		set
		{
			if ((this._DecimalPlural != value))
			{
				this.SendPropertyChanging();
				this._DecimalPlural = value;
				this.SendPropertyChanged("DecimalPlural");
			}
		}
	}
	
	/// <summary>
	/// Uses the Decimal(18,6) range described on the field, as does DocumentRounding.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleRounding", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal ArticleRounding
	{
		get
		{
			return this._ArticleRounding;
		}
		set
		{
			if ((this._ArticleRounding != value))
			{
				this.SendPropertyChanging();
				this._ArticleRounding = value;
				this.SendPropertyChanged("ArticleRounding");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentRounding", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public decimal DocumentRounding
	{
		get
		{
			return this._DocumentRounding;
		}
		set
		{
			if ((this._DocumentRounding != value))
			{
				this.SendPropertyChanging();
				this._DocumentRounding = value;
				this.SendPropertyChanged("DocumentRounding");
			}
		}
	}
	
	/// <summary>
	/// ArticleDecimals and DocumentDecimals share the TinyInt-to-byte mapping, so values above 255
	/// cannot reach the property at all.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleDecimals", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public byte ArticleDecimals
	{
		get
		{
			return this._ArticleDecimals;
		}
		set
		{
			if ((this._ArticleDecimals != value))
			{
				this.SendPropertyChanging();
				this._ArticleDecimals = value;
				this.SendPropertyChanged("ArticleDecimals");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDecimals", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public byte DocumentDecimals
	{
		get
		{
			return this._DocumentDecimals;
		}
		set
		{
			if ((this._DocumentDecimals != value))
			{
				this.SendPropertyChanging();
				this._DocumentDecimals = value;
				this.SendPropertyChanged("DocumentDecimals");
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
	/// IsVersion makes this rowversion the concurrency token: updates and deletes match the row by
	/// key and this value, and AutoSync.Always reloads it after every insert and update. Since
	/// every other column uses UpdateCheck.Never, two edits to different columns still conflict if
	/// the row version moved in between.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
	public global::System.Data.Linq.Binary DBTimeStamp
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberFormatType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public byte NumberFormatType
	{
		get
		{
			return this._NumberFormatType;
		}
		set
		{
			if ((this._NumberFormatType != value))
			{
				this.SendPropertyChanging();
				this._NumberFormatType = value;
				this.SendPropertyChanged("NumberFormatType");
			}
		}
	}
	
	/// <summary>
	/// Each separator column holds exactly one character but is typed as string; the setter does
	/// not stop longer values, so the one-character limit is not checked here.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberFormatDecimalSeparator", DbType="NVarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string NumberFormatDecimalSeparator
	{
		get
		{
			return this._NumberFormatDecimalSeparator;
		}
		set
		{
			if ((this._NumberFormatDecimalSeparator != value))
			{
				this.SendPropertyChanging();
				this._NumberFormatDecimalSeparator = value;
				this.SendPropertyChanged("NumberFormatDecimalSeparator");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberFormatGroupSeparator", DbType="NVarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
	public string NumberFormatGroupSeparator
	{
		get
		{
			return this._NumberFormatGroupSeparator;
		}
		set
		{
			if ((this._NumberFormatGroupSeparator != value))
			{
				this.SendPropertyChanging();
				this._NumberFormatGroupSeparator = value;
				this.SendPropertyChanged("NumberFormatGroupSeparator");
			}
		}
	}
	
	/// <summary>
	/// ThisKey and OtherKey join this ID to ArticleEntity.CurrencyID; assigning the property hands
	/// the incoming items to Assign on the existing set rather than replacing it.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntity", Storage="_ArticleEntities", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<ArticleEntity> ArticleEntities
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
	
	/// <summary>
	/// ArticleEntityPrice is reached through two keys: this set follows SellCurrencyID and links
	/// back through the child's Currency property, while ArticleEntityPrices1 follows CurrencyID
	/// and links back through Currency1.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntityPrice", Storage="_ArticleEntityPrices", ThisKey="ID", OtherKey="SellCurrencyID")]
	public EntitySet<ArticleEntityPrice> ArticleEntityPrices
	{
		get
		{
			return this._ArticleEntityPrices;
		}
		set
		{
			this._ArticleEntityPrices.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleEntityPrice1", Storage="_ArticleEntityPrices1", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<ArticleEntityPrice> ArticleEntityPrices1
	{
		get
		{
			return this._ArticleEntityPrices1;
		}
		set
		{
			this._ArticleEntityPrices1.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticleHistory", Storage="_ArticleHistories", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<ArticleHistory> ArticleHistories
	{
		get
		{
			return this._ArticleHistories;
		}
		set
		{
			this._ArticleHistories.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_ArticlePrice", Storage="_ArticlePrices", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<ArticlePrice> ArticlePrices
	{
		get
		{
			return this._ArticlePrices;
		}
		set
		{
			this._ArticlePrices.Assign(value);
		}
	}
	
	/// <summary>
	/// DocumentHeader references a currency through five keys. DocumentCurrencyID maps to Currency,
	/// LocalCurrencyID to Currency1, TriangulationCurrencyID to Currency2, Totals1CurrencyID to
	/// Currency3, and Totals2CurrencyID to Currency4. A header can therefore sit in several of
	/// these sets of the same Currency at once.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="DocumentCurrencyID")]
	public EntitySet<DocumentHeader> DocumentHeaders
	{
		get
		{
			return this._DocumentHeaders;
		}
		set
		{
			this._DocumentHeaders.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeader1", Storage="_DocumentHeaders1", ThisKey="ID", OtherKey="LocalCurrencyID")]
	public EntitySet<DocumentHeader> DocumentHeaders1
	{
		get
		{
			return this._DocumentHeaders1;
		}
		set
		{
			this._DocumentHeaders1.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeader2", Storage="_DocumentHeaders2", ThisKey="ID", OtherKey="TriangulationCurrencyID")]
	public EntitySet<DocumentHeader> DocumentHeaders2
	{
		get
		{
			return this._DocumentHeaders2;
		}
		set
		{
			this._DocumentHeaders2.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeader3", Storage="_DocumentHeaders3", ThisKey="ID", OtherKey="Totals1CurrencyID")]
	public EntitySet<DocumentHeader> DocumentHeaders3
	{
		get
		{
			return this._DocumentHeaders3;
		}
		set
		{
			this._DocumentHeaders3.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeader4", Storage="_DocumentHeaders4", ThisKey="ID", OtherKey="Totals2CurrencyID")]
	public EntitySet<DocumentHeader> DocumentHeaders4
	{
		get
		{
			return this._DocumentHeaders4;
		}
		set
		{
			this._DocumentHeaders4.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_DocumentHeaderPayment", Storage="_DocumentHeaderPayments", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments
	{
		get
		{
			return this._DocumentHeaderPayments;
		}
		set
		{
			this._DocumentHeaderPayments.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_Entity", Storage="_Entities", ThisKey="ID", OtherKey="CurrencyID")]
	public EntitySet<Entity> Entities
	{
		get
		{
			return this._Entities;
		}
		set
		{
			this._Entities.Assign(value);
		}
	}
	
	/// <summary>
	/// GeneralConfiguration has four keys and the suffixes shift by one relative to DocumentHeader:
	/// LocalCurrencyID maps to Currency, TriangulationCurrencyID to Currency1, Totals1CurrencyID to
	/// Currency2 and Totals2CurrencyID to Currency3.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration", Storage="_GeneralConfigurations", ThisKey="ID", OtherKey="LocalCurrencyID")]
	public EntitySet<GeneralConfiguration> GeneralConfigurations
	{
		get
		{
			return this._GeneralConfigurations;
		}
		set
		{
			this._GeneralConfigurations.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration1", Storage="_GeneralConfigurations1", ThisKey="ID", OtherKey="TriangulationCurrencyID")]
	public EntitySet<GeneralConfiguration> GeneralConfigurations1
	{
		get
		{
			return this._GeneralConfigurations1;
		}
		set
		{
			this._GeneralConfigurations1.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration2", Storage="_GeneralConfigurations2", ThisKey="ID", OtherKey="Totals1CurrencyID")]
	public EntitySet<GeneralConfiguration> GeneralConfigurations2
	{
		get
		{
			return this._GeneralConfigurations2;
		}
		set
		{
			this._GeneralConfigurations2.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration3", Storage="_GeneralConfigurations3", ThisKey="ID", OtherKey="Totals2CurrencyID")]
	public EntitySet<GeneralConfiguration> GeneralConfigurations3
	{
		get
		{
			return this._GeneralConfigurations3;
		}
		set
		{
			this._GeneralConfigurations3.Assign(value);
		}
	}
    
    /// <summary>
    /// Does nothing when no listener is attached; otherwise passes the shared empty-name arguments.
    /// The method is virtual, so an override that skips the base call hides every pending edit from
    /// listeners.
    /// </summary>
    protected virtual void SendPropertyChanging() 
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
    
    /// <summary>
    /// A new arguments object is built per raise; the name is the literal passed by each setter, so
    /// renaming a property requires editing its literal too.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName) 
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// The EntitySet calls this when an ArticleEntity is added. It first announces a change on this
	/// Currency, then points the child's Currency at this object, so adding to the collection and
	/// setting the child's property end in the same link.
	/// </summary>
	private void attach_ArticleEntities(ArticleEntity entity)
	{
		this.SendPropertyChanging();
		entity.Currency = this;
	}
	
	/// <summary>
	/// The EntitySet calls this on removal; the child's Currency is set to null, so it no longer
	/// points at this object.
	/// </summary>
	private void detach_ArticleEntities(ArticleEntity entity)
	{
		this.SendPropertyChanging();
		entity.Currency = null;
	}

    private void attach_ArticleEntityPrices(ArticleEntityPrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency = this;
    }

    private void detach_ArticleEntityPrices(ArticleEntityPrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency = null;
    }

    /// <summary>
    /// Writes Currency1, not Currency, because this set follows the CurrencyID key; swapping the
    /// two properties would link children through the wrong column.
    /// </summary>
    private void attach_ArticleEntityPrices1(ArticleEntityPrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency1 = this;
    }

    private void detach_ArticleEntityPrices1(ArticleEntityPrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency1 = null;
    }

    private void attach_ArticleHistories(ArticleHistory entity)
    {
        this.SendPropertyChanging();
        entity.Currency = this;
    }

    private void detach_ArticleHistories(ArticleHistory entity)
    {
        this.SendPropertyChanging();
        entity.Currency = null;
    }

    private void attach_ArticlePrices(ArticlePrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency = this;
    }

    private void detach_ArticlePrices(ArticlePrice entity)
    {
        this.SendPropertyChanging();
        entity.Currency = null;
    }
	
	/// <summary>
	/// Pairs with the DocumentCurrencyID association, so only the child's Currency property changes
	/// here.
	/// </summary>
	private void attach_DocumentHeaders(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency = this;
	}
	
	private void detach_DocumentHeaders(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency = null;
	}
	
	/// <summary>
	/// Pairs with the LocalCurrencyID association; each suffixed callback below must keep writing
	/// the same suffix as its set.
	/// </summary>
	private void attach_DocumentHeaders1(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency1 = this;
	}
	
	private void detach_DocumentHeaders1(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency1 = null;
	}
	
	/// <summary>
	/// Pairs with TriangulationCurrencyID through the child's Currency2 property.
	/// </summary>
	private void attach_DocumentHeaders2(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency2 = this;
	}
	
	private void detach_DocumentHeaders2(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency2 = null;
	}
	
	/// <summary>
	/// Pairs with Totals1CurrencyID through the child's Currency3 property.
	/// </summary>
	private void attach_DocumentHeaders3(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency3 = this;
	}
	
	private void detach_DocumentHeaders3(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency3 = null;
	}
	
	/// <summary>
	/// Pairs with Totals2CurrencyID through the child's Currency4 property.
	/// </summary>
	private void attach_DocumentHeaders4(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency4 = this;
	}
	
	private void detach_DocumentHeaders4(DocumentHeader entity)
	{
		this.SendPropertyChanging();
		entity.Currency4 = null;
	}
	
	/// <summary>
	/// Links a payment back through its single Currency reference, matched on CurrencyID.
	/// </summary>
	private void attach_DocumentHeaderPayments(DocumentHeaderPayment entity)
	{
		this.SendPropertyChanging();
		entity.Currency = this;
	}
	
	private void detach_DocumentHeaderPayments(DocumentHeaderPayment entity)
	{
		this.SendPropertyChanging();
		entity.Currency = null;
	}
	
	/// <summary>
	/// Links an Entity back through its Currency reference, matched on CurrencyID.
	/// </summary>
	private void attach_Entities(Entity entity)
	{
		this.SendPropertyChanging();
		entity.Currency = this;
	}
	
	private void detach_Entities(Entity entity)
	{
		this.SendPropertyChanging();
		entity.Currency = null;
	}
	
	/// <summary>
	/// Pairs with the LocalCurrencyID association on GeneralConfiguration.
	/// </summary>
	private void attach_GeneralConfigurations(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency = this;
	}
	
	private void detach_GeneralConfigurations(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency = null;
	}
	
	/// <summary>
	/// Pairs with TriangulationCurrencyID, writing Currency1 on the configuration.
	/// </summary>
	private void attach_GeneralConfigurations1(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency1 = this;
	}
	
	private void detach_GeneralConfigurations1(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency1 = null;
	}
	
	/// <summary>
	/// Pairs with Totals1CurrencyID, writing Currency2; on DocumentHeader the same key uses
	/// Currency3.
	/// </summary>
	private void attach_GeneralConfigurations2(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency2 = this;
	}
	
	private void detach_GeneralConfigurations2(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency2 = null;
	}
	
	/// <summary>
	/// Pairs with Totals2CurrencyID, writing Currency3, the last suffixed reference on
	/// GeneralConfiguration.
	/// </summary>
	private void attach_GeneralConfigurations3(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency3 = this;
	}
	
	private void detach_GeneralConfigurations3(GeneralConfiguration entity)
	{
		this.SendPropertyChanging();
		entity.Currency3 = null;
	}
}
}
