/*
 * Maps one row of the dbo.Family table to an object for LINQ to SQL and links it to eight sets of
 * child rows whose FamilyID matches its ID. Each column property follows the same setter sequence:
 * return if the value is unchanged, call the partial Changing hook, raise PropertyChanging, store
 * the field, raise PropertyChanged with the property name, then call the partial Changed hook. The
 * child collections are EntitySet instances wired in the constructor to attach and detach
 * callbacks, which set or clear each child's Family reference so both ends of a relationship
 * agree. Concurrency checks rest on the rowversion column, since every column is marked to be
 * skipped in update checks.
 */
namespace DorneTia;

using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Linq.Expressions;


[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Family")]
public partial class Family : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared instance with an empty property name is sent for every PropertyChanging
	/// notification, so nothing is allocated per change, and listeners cannot tell from it which
	/// property is about to change.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// Writes made through the properties raise the notifications that LINQ to SQL change tracking
	/// relies on; assigning a backing field directly skips them, so the edit would not be seen as a
	/// change.
	/// </summary>
	private int _ID;
	
	private int _FamilyCode;
	
	private string _Designation;
	
	/// <summary>
	/// There are nine numbered maximum-discount columns, 1 to 5 here and 6 to 9 further down, plus
	/// Extra and Hold variants; each maps a non-null SQL Real, which matches a 32-bit float.
	/// </summary>
	private float _MaximumDiscountPercentage1;
	
	private float _MaximumDiscountPercentage2;
	
	private float _MaximumDiscountPercentage3;
	
	private float _MaximumDiscountPercentage4;
	
	private float _MaximumDiscountPercentage5;
	
	/// <summary>
	/// Profit percentages follow the same numbering, 1 to 9 plus Extra and Hold, each stored as a
	/// non-null Real.
	/// </summary>
	private float _ProfitPercentage1;
	
	private float _ProfitPercentage2;
	
	private float _ProfitPercentage3;
	
	private float _ProfitPercentage4;
	
	private float _ProfitPercentage5;
	
	private bool _IsActive;
	
	/// <summary>
	/// Holds the rowversion the database assigns; the mapping reads it back after every insert and
	/// update, and it is the value concurrency checks compare.
	/// </summary>
	private System.Data.Linq.Binary _DBTimeStamp;
	
	private byte _SAFTType;
	
	private string _POSButtonTextColor;
	
	private string _POSButtonBackgroundColor;
	
	private float _MaximumDiscountPercentageExtra;
	
	private float _MaximumDiscountPercentageHold;
	
	private float _ProfitPercentageExtra;
	
	private float _ProfitPercentageHold;
	
	/// <summary>
	/// Non-null SQL DateTime column; a default DateTime value lies below the range the SQL DateTime
	/// type accepts, so a real value has to be set before the row is inserted.
	/// </summary>
	private System.DateTime _LastChangeDate;
	
	private float _MaximumDiscountPercentage6;
	
	private float _MaximumDiscountPercentage7;
	
	private float _MaximumDiscountPercentage8;
	
	private float _MaximumDiscountPercentage9;
	
	private float _ProfitPercentage6;
	
	private float _ProfitPercentage7;
	
	private float _ProfitPercentage8;
	
	private float _ProfitPercentage9;
	
	/// <summary>
	/// The eight child collections are created once in the constructor and the fields are never
	/// reassigned; the association setters copy items into them instead.
	/// </summary>
	private EntitySet<Article> _Articles;
	
	private EntitySet<DocumentDetail> _DocumentDetails;
	
	private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
	
	private EntitySet<FamilyDescriptive> _FamilyDescriptives;
	
	private EntitySet<FamilyTaxFee> _FamilyTaxFees;
	
	private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;
	
	private EntitySet<Store> _Stores;
	
	private EntitySet<SubFamily> _SubFamilies;
	
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hook methods: any given a body in another part of this partial class run at the
	/// matching point in the constructor or setters, and any without a body are dropped together
	/// with their calls, so they cost nothing.
	/// </summary>
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnFamilyCodeChanging(int value);
	partial void OnFamilyCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnMaximumDiscountPercentage1Changing(float value);
	partial void OnMaximumDiscountPercentage1Changed();
	partial void OnMaximumDiscountPercentage2Changing(float value);
	partial void OnMaximumDiscountPercentage2Changed();
	partial void OnMaximumDiscountPercentage3Changing(float value);
	partial void OnMaximumDiscountPercentage3Changed();
	partial void OnMaximumDiscountPercentage4Changing(float value);
	partial void OnMaximumDiscountPercentage4Changed();
	partial void OnMaximumDiscountPercentage5Changing(float value);
	partial void OnMaximumDiscountPercentage5Changed();
	partial void OnProfitPercentage1Changing(float value);
	partial void OnProfitPercentage1Changed();
	partial void OnProfitPercentage2Changing(float value);
	partial void OnProfitPercentage2Changed();
	partial void OnProfitPercentage3Changing(float value);
	partial void OnProfitPercentage3Changed();
	partial void OnProfitPercentage4Changing(float value);
	partial void OnProfitPercentage4Changed();
	partial void OnProfitPercentage5Changing(float value);
	partial void OnProfitPercentage5Changed();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
	partial void OnDBTimeStampChanged();
	partial void OnSAFTTypeChanging(byte value);
	partial void OnSAFTTypeChanged();
	partial void OnPOSButtonTextColorChanging(string value);
	partial void OnPOSButtonTextColorChanged();
	partial void OnPOSButtonBackgroundColorChanging(string value);
	partial void OnPOSButtonBackgroundColorChanged();
	partial void OnMaximumDiscountPercentageExtraChanging(float value);
	partial void OnMaximumDiscountPercentageExtraChanged();
	partial void OnMaximumDiscountPercentageHoldChanging(float value);
	partial void OnMaximumDiscountPercentageHoldChanged();
	partial void OnProfitPercentageExtraChanging(float value);
	partial void OnProfitPercentageExtraChanged();
	partial void OnProfitPercentageHoldChanging(float value);
	partial void OnProfitPercentageHoldChanged();
	partial void OnLastChangeDateChanging(System.DateTime value);
	partial void OnLastChangeDateChanged();
	partial void OnMaximumDiscountPercentage6Changing(float value);
	partial void OnMaximumDiscountPercentage6Changed();
	partial void OnMaximumDiscountPercentage7Changing(float value);
	partial void OnMaximumDiscountPercentage7Changed();
	partial void OnMaximumDiscountPercentage8Changing(float value);
	partial void OnMaximumDiscountPercentage8Changed();
	partial void OnMaximumDiscountPercentage9Changing(float value);
	partial void OnMaximumDiscountPercentage9Changed();
	partial void OnProfitPercentage6Changing(float value);
	partial void OnProfitPercentage6Changed();
	partial void OnProfitPercentage7Changing(float value);
	partial void OnProfitPercentage7Changed();
	partial void OnProfitPercentage8Changing(float value);
	partial void OnProfitPercentage8Changed();
	partial void OnProfitPercentage9Changing(float value);
	partial void OnProfitPercentage9Changed();
	#endregion
	
	/// <summary>
	/// Builds every EntitySet with this object's attach and detach callbacks before calling
	/// OnCreated, so the hook and all later code find non-null collections; column fields keep
	/// their type defaults (zero, false, null) until assigned.
	/// </summary>
	public Family()
	{
		this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
		this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
		this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
		this._FamilyDescriptives = new EntitySet<FamilyDescriptive>(new Action<FamilyDescriptive>(this.attach_FamilyDescriptives), new Action<FamilyDescriptive>(this.detach_FamilyDescriptives));
		this._FamilyTaxFees = new EntitySet<FamilyTaxFee>(new Action<FamilyTaxFee>(this.attach_FamilyTaxFees), new Action<FamilyTaxFee>(this.detach_FamilyTaxFees));
		this._PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(this.attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(this.detach_PMSInterfaceSubDepartmentRelations));
		this._Stores = new EntitySet<Store>(new Action<Store>(this.attach_Stores), new Action<Store>(this.detach_Stores));
		this._SubFamilies = new EntitySet<SubFamily>(new Action<SubFamily>(this.attach_SubFamilies), new Action<SubFamily>(this.detach_SubFamilies));
		OnCreated();
	}
	
	/// <summary>
	/// Identity primary key: the database generates it and the mapping copies it back only on
	/// insert, so a new Family reads 0 until it has been inserted through SubmitChanges.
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
			// Equality short-circuit: assigning the current value raises no events and calls no
			// hooks, so a repeated write never marks the entity as modified.
			if ((this._ID != value))
			{
				// The Changing hook runs before anything is stored, so an implementation that
				// throws leaves the old value and fires no notifications.
				this.OnIDChanging(value);
				// PropertyChanging must fire before the field is written, because LINQ to SQL
				// takes its copy of the original values on that notification; swapping these lines
				// would record the new value as the original.
				this.SendPropertyChanging();
				this._ID = value;
				// The string passed here has to match the property name exactly, since
				// PropertyChanged listeners such as data binding match on it.
				this.SendPropertyChanged("ID");
				this.OnIDChanged();
			}
		}
	}
	
	/// <summary>
	/// Plain non-null integer column kept apart from the identity ID; nothing in this class keeps
	/// it unique.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyCode", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public int FamilyCode
	{
		get
		{
			return this._FamilyCode;
		}
		set
		{
			if ((this._FamilyCode != value))
			{
				this.OnFamilyCodeChanging(value);
				this.SendPropertyChanging();
				this._FamilyCode = value;
				this.SendPropertyChanged("FamilyCode");
				this.OnFamilyCodeChanged();
			}
		}
	}
	
	/// <summary>
	/// The mapping declares this column non-null and at most 50 characters, but the setter checks
	/// neither, so a null or longer value is refused only by the database on submit; string !=
	/// compares contents, so assigning an equal copy is a no-op.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage1
	{
		get
		{
			return this._MaximumDiscountPercentage1;
		}
		set
		{
			// For float fields the != test means assigning NaN always counts as a change, because
			// NaN never equals itself, while assigning 0.0 over -0.0 counts as no change and
			// raises nothing.
			if ((this._MaximumDiscountPercentage1 != value))
			{
				this.OnMaximumDiscountPercentage1Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage1 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage1");
				this.OnMaximumDiscountPercentage1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage2
	{
		get
		{
			return this._MaximumDiscountPercentage2;
		}
		set
		{
			if ((this._MaximumDiscountPercentage2 != value))
			{
				this.OnMaximumDiscountPercentage2Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage2 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage2");
				this.OnMaximumDiscountPercentage2Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage3", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage3
	{
		get
		{
			return this._MaximumDiscountPercentage3;
		}
		set
		{
			if ((this._MaximumDiscountPercentage3 != value))
			{
				this.OnMaximumDiscountPercentage3Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage3 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage3");
				this.OnMaximumDiscountPercentage3Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage4", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage4
	{
		get
		{
			return this._MaximumDiscountPercentage4;
		}
		set
		{
			if ((this._MaximumDiscountPercentage4 != value))
			{
				this.OnMaximumDiscountPercentage4Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage4 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage4");
				this.OnMaximumDiscountPercentage4Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage5", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage5
	{
		get
		{
			return this._MaximumDiscountPercentage5;
		}
		set
		{
			if ((this._MaximumDiscountPercentage5 != value))
			{
				this.OnMaximumDiscountPercentage5Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage5 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage5");
				this.OnMaximumDiscountPercentage5Changed();
			}
		}
	}
	
	/// <summary>
	/// Each numbered profit setter notifies under its own name only, so a listener watching
	/// ProfitPercentage1 hears nothing when ProfitPercentage2 changes.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage1
	{
		get
		{
			return this._ProfitPercentage1;
		}
		set
		{
			if ((this._ProfitPercentage1 != value))
			{
				this.OnProfitPercentage1Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage1 = value;
				this.SendPropertyChanged("ProfitPercentage1");
				this.OnProfitPercentage1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage2
	{
		get
		{
			return this._ProfitPercentage2;
		}
		set
		{
			if ((this._ProfitPercentage2 != value))
			{
				this.OnProfitPercentage2Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage2 = value;
				this.SendPropertyChanged("ProfitPercentage2");
				this.OnProfitPercentage2Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage3", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage3
	{
		get
		{
			return this._ProfitPercentage3;
		}
		set
		{
			if ((this._ProfitPercentage3 != value))
			{
				this.OnProfitPercentage3Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage3 = value;
				this.SendPropertyChanged("ProfitPercentage3");
				this.OnProfitPercentage3Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage4", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage4
	{
		get
		{
			return this._ProfitPercentage4;
		}
		set
		{
			if ((this._ProfitPercentage4 != value))
			{
				this.OnProfitPercentage4Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage4 = value;
				this.SendPropertyChanged("ProfitPercentage4");
				this.OnProfitPercentage4Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage5", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage5
	{
		get
		{
			return this._ProfitPercentage5;
		}
		set
		{
			if ((this._ProfitPercentage5 != value))
			{
				this.OnProfitPercentage5Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage5 = value;
				this.SendPropertyChanged("ProfitPercentage5");
				this.OnProfitPercentage5Changed();
			}
		}
	}
	
	/// <summary>
	/// Non-null Bit column; a new Family starts with false here until IsActive is assigned.
	/// </summary>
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
				this.OnIsActiveChanging(value);
				this.SendPropertyChanging();
				this._IsActive = value;
				this.SendPropertyChanged("IsActive");
				this.OnIsActiveChanged();
			}
		}
	}
	
	/// <summary>
	/// Version column: IsVersion makes updates and deletes compare this value with the stored one,
	/// and AutoSync.Always refreshes it from the database after each insert and update.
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
			// Binary defines value equality operators, so this compares the bytes rather than the
			// references.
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
	
	/// <summary>
	/// TinyInt maps to byte, so the stored range is 0 to 255; no narrower set of values is checked
	/// here.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public byte SAFTType
	{
		get
		{
			return this._SAFTType;
		}
		set
		{
			if ((this._SAFTType != value))
			{
				this.OnSAFTTypeChanging(value);
				this.SendPropertyChanging();
				this._SAFTType = value;
				this.SendPropertyChanged("SAFTType");
				this.OnSAFTTypeChanged();
			}
		}
	}
	
	/// <summary>
	/// Nullable six-character columns for the two button colors; null is accepted here, unlike
	/// Designation, and length is again left to the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSButtonTextColor", DbType="NVarChar(6)", UpdateCheck=UpdateCheck.Never)]
	public string POSButtonTextColor
	{
		get
		{
			return this._POSButtonTextColor;
		}
		set
		{
			if ((this._POSButtonTextColor != value))
			{
				this.OnPOSButtonTextColorChanging(value);
				this.SendPropertyChanging();
				this._POSButtonTextColor = value;
				this.SendPropertyChanged("POSButtonTextColor");
				this.OnPOSButtonTextColorChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSButtonBackgroundColor", DbType="NVarChar(6)", UpdateCheck=UpdateCheck.Never)]
	public string POSButtonBackgroundColor
	{
		get
		{
			return this._POSButtonBackgroundColor;
		}
		set
		{
			if ((this._POSButtonBackgroundColor != value))
			{
				this.OnPOSButtonBackgroundColorChanging(value);
				this.SendPropertyChanging();
				this._POSButtonBackgroundColor = value;
				this.SendPropertyChanged("POSButtonBackgroundColor");
				this.OnPOSButtonBackgroundColorChanged();
			}
		}
	}
	
	/// <summary>
	/// Extra and Hold columns are plain non-null Real values with the same equality test and
	/// notification order as the numbered ones.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentageExtra", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentageExtra
	{
		get
		{
			return this._MaximumDiscountPercentageExtra;
		}
		set
		{
			if ((this._MaximumDiscountPercentageExtra != value))
			{
				this.OnMaximumDiscountPercentageExtraChanging(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentageExtra = value;
				this.SendPropertyChanged("MaximumDiscountPercentageExtra");
				this.OnMaximumDiscountPercentageExtraChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentageHold", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentageHold
	{
		get
		{
			return this._MaximumDiscountPercentageHold;
		}
		set
		{
			if ((this._MaximumDiscountPercentageHold != value))
			{
				this.OnMaximumDiscountPercentageHoldChanging(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentageHold = value;
				this.SendPropertyChanged("MaximumDiscountPercentageHold");
				this.OnMaximumDiscountPercentageHoldChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentageExtra", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentageExtra
	{
		get
		{
			return this._ProfitPercentageExtra;
		}
		set
		{
			if ((this._ProfitPercentageExtra != value))
			{
				this.OnProfitPercentageExtraChanging(value);
				this.SendPropertyChanging();
				this._ProfitPercentageExtra = value;
				this.SendPropertyChanged("ProfitPercentageExtra");
				this.OnProfitPercentageExtraChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentageHold", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentageHold
	{
		get
		{
			return this._ProfitPercentageHold;
		}
		set
		{
			if ((this._ProfitPercentageHold != value))
			{
				this.OnProfitPercentageHoldChanging(value);
				this.SendPropertyChanging();
				this._ProfitPercentageHold = value;
				this.SendPropertyChanged("ProfitPercentageHold");
				this.OnProfitPercentageHoldChanged();
			}
		}
	}
	
	/// <summary>
	/// Set only by callers; no setter in this class touches it when other properties change.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public System.DateTime LastChangeDate
	{
		get
		{
			return this._LastChangeDate;
		}
		set
		{
			if ((this._LastChangeDate != value))
			{
				this.OnLastChangeDateChanging(value);
				this.SendPropertyChanging();
				this._LastChangeDate = value;
				this.SendPropertyChanged("LastChangeDate");
				this.OnLastChangeDateChanged();
			}
		}
	}
	
	/// <summary>
	/// Discount columns 6 to 9 come after LastChangeDate in the mapping but follow the same rules
	/// as 1 to 5.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage6", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage6
	{
		get
		{
			return this._MaximumDiscountPercentage6;
		}
		set
		{
			if ((this._MaximumDiscountPercentage6 != value))
			{
				this.OnMaximumDiscountPercentage6Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage6 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage6");
				this.OnMaximumDiscountPercentage6Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage7", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage7
	{
		get
		{
			return this._MaximumDiscountPercentage7;
		}
		set
		{
			if ((this._MaximumDiscountPercentage7 != value))
			{
				this.OnMaximumDiscountPercentage7Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage7 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage7");
				this.OnMaximumDiscountPercentage7Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage8", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage8
	{
		get
		{
			return this._MaximumDiscountPercentage8;
		}
		set
		{
			if ((this._MaximumDiscountPercentage8 != value))
			{
				this.OnMaximumDiscountPercentage8Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage8 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage8");
				this.OnMaximumDiscountPercentage8Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage9", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float MaximumDiscountPercentage9
	{
		get
		{
			return this._MaximumDiscountPercentage9;
		}
		set
		{
			if ((this._MaximumDiscountPercentage9 != value))
			{
				this.OnMaximumDiscountPercentage9Changing(value);
				this.SendPropertyChanging();
				this._MaximumDiscountPercentage9 = value;
				this.SendPropertyChanged("MaximumDiscountPercentage9");
				this.OnMaximumDiscountPercentage9Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage6", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage6
	{
		get
		{
			return this._ProfitPercentage6;
		}
		set
		{
			if ((this._ProfitPercentage6 != value))
			{
				this.OnProfitPercentage6Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage6 = value;
				this.SendPropertyChanged("ProfitPercentage6");
				this.OnProfitPercentage6Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage7", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage7
	{
		get
		{
			return this._ProfitPercentage7;
		}
		set
		{
			if ((this._ProfitPercentage7 != value))
			{
				this.OnProfitPercentage7Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage7 = value;
				this.SendPropertyChanged("ProfitPercentage7");
				this.OnProfitPercentage7Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage8", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage8
	{
		get
		{
			return this._ProfitPercentage8;
		}
		set
		{
			if ((this._ProfitPercentage8 != value))
			{
				this.OnProfitPercentage8Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage8 = value;
				this.SendPropertyChanged("ProfitPercentage8");
				this.OnProfitPercentage8Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitPercentage9", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
	public float ProfitPercentage9
	{
		get
		{
			return this._ProfitPercentage9;
		}
		set
		{
			if ((this._ProfitPercentage9 != value))
			{
				this.OnProfitPercentage9Changing(value);
				this.SendPropertyChanging();
				this._ProfitPercentage9 = value;
				this.SendPropertyChanged("ProfitPercentage9");
				this.OnProfitPercentage9Changed();
			}
		}
	}
	
	/// <summary>
	/// ThisKey ID with OtherKey FamilyID: the set holds the Article rows whose FamilyID equals this
	/// ID, loaded on first enumeration when the entity comes from a DataContext with deferred
	/// loading.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_Article", Storage="_Articles", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<Article> Articles
	{
		get
		{
			return this._Articles;
		}
		set
		{
			// Assign copies the given items into the existing set rather than replacing the field,
			// so the constructor's attach and detach callbacks still run for each item moved in or
			// out.
			this._Articles.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<DocumentDetail> DocumentDetails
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="FamilyID")]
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
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_FamilyDescriptive", Storage="_FamilyDescriptives", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<FamilyDescriptive> FamilyDescriptives
	{
		get
		{
			return this._FamilyDescriptives;
		}
		set
		{
			this._FamilyDescriptives.Assign(value);
		}
	}
	
	/// <summary>
	/// Tax fee rows are paired on the same keys, this ID against the child's FamilyID.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_FamilyTaxFee", Storage="_FamilyTaxFees", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<FamilyTaxFee> FamilyTaxFees
	{
		get
		{
			return this._FamilyTaxFees;
		}
		set
		{
			this._FamilyTaxFees.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterfaceSubDepartmentRelations", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
	{
		get
		{
			return this._PMSInterfaceSubDepartmentRelations;
		}
		set
		{
			this._PMSInterfaceSubDepartmentRelations.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_Store", Storage="_Stores", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<Store> Stores
	{
		get
		{
			return this._Stores;
		}
		set
		{
			this._Stores.Assign(value);
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_SubFamily", Storage="_SubFamilies", ThisKey="ID", OtherKey="FamilyID")]
	public EntitySet<SubFamily> SubFamilies
	{
		get
		{
			return this._SubFamilies;
		}
		set
		{
			this._SubFamilies.Assign(value);
		}
	}
	
	/// <summary>
	/// Raised with the shared empty-name args before any column change and before any child is
	/// attached or detached.
	/// </summary>
	public event PropertyChangingEventHandler PropertyChanging;
	
	/// <summary>
	/// Raised after a column value is stored; attach and detach raise only PropertyChanging, never
	/// this event.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Raises only when at least one handler is subscribed; derived classes may override it to
	/// intercept notifications.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// Allocates a new PropertyChangedEventArgs per call, unlike the shared changing args, because
	/// each one carries a property name; nothing is allocated when no handler is subscribed.
	/// </summary>
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	
	/// <summary>
	/// Called by the Articles EntitySet when an item is added: marks this Family as changing, then
	/// points the child's Family reference at this object so the child's side matches the set.
	/// </summary>
	private void attach_Articles(Article entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	/// <summary>
	/// Called when an item is removed from Articles; clears the child's Family reference after the
	/// same changing notification.
	/// </summary>
	private void detach_Articles(Article entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	private void attach_DocumentDetails(DocumentDetail entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_DocumentDetails(DocumentDetail entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	/// <summary>
	/// For FamilyDescriptive the Family setter in that class takes over from here: it stores this
	/// Family, calls Add on this set again with the same child and copies this ID into the child's
	/// FamilyID.
	/// </summary>
	private void attach_FamilyDescriptives(FamilyDescriptive entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	/// <summary>
	/// Setting the child's Family to null makes its setter reset FamilyID to 0; the child is not
	/// deleted and stays in memory with that key.
	/// </summary>
	private void detach_FamilyDescriptives(FamilyDescriptive entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	private void attach_FamilyTaxFees(FamilyTaxFee entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_FamilyTaxFees(FamilyTaxFee entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	private void attach_Stores(Store entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_Stores(Store entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
	
	/// <summary>
	/// Each attach callback differs only in the child type and set it serves; all first notify that
	/// this Family is changing.
	/// </summary>
	private void attach_SubFamilies(SubFamily entity)
	{
		this.SendPropertyChanging();
		entity.Family = this;
	}
	
	private void detach_SubFamilies(SubFamily entity)
	{
		this.SendPropertyChanging();
		entity.Family = null;
	}
}
