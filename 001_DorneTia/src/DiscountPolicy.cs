/*
 * Maps one row of the dbo.DiscountPolicy table to an object that LINQ to SQL can load, track and
 * save. Each column has a private field and a public property whose setter does nothing on an
 * equal value; otherwise it raises PropertyChanging, stores the value, then raises PropertyChanged
 * with the property's name. The database generates the ID and DBTimeStamp values and writes them
 * back. The five "Rappel" tiers each pair a float percentage with a decimal lower and upper bound.
 */
namespace DorneTia
{
	using global::System;
	using global::System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.ComponentModel;

	/// <summary>
	/// The table name given here must match the database table exactly, because LINQ to SQL builds
	/// its SELECT, INSERT and UPDATE statements from it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DiscountPolicy")]
	public class DiscountPolicy : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every setter, so raising
		/// PropertyChanging allocates nothing. Listeners to that event are never told which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new object until an insert returns the identity value from the database.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Byte-backed TinyInt column, so only values 0 to 255 fit; the meaning of each level is
		/// not defined in this class.
		/// </summary>
		private byte _EntityDiscountLevel;
		
		private byte _ArticleDiscountLevel;
		
		private bool _IsActive;
		
		/// <summary>
		/// The policy type is stored as a raw byte; nothing here restricts which values are
		/// accepted.
		/// </summary>
		private byte _DiscountPolicyType;
		
		/// <summary>
		/// A single-precision value matching the SQL Real column, so percentages like 12.5 are
		/// stored exactly but values like 0.1 are approximated.
		/// </summary>
		private float _FixedDiscountPercentage;
		
		/// <summary>
		/// Percentage for the first of five tiers; tier N uses this value with RappelLowerBoundN
		/// and RappelUpperBoundN.
		/// </summary>
		private float _RappelDiscountPercentage1;
		
		private float _RappelDiscountPercentage2;
		
		private float _RappelDiscountPercentage3;
		
		private float _RappelDiscountPercentage4;
		
		private float _RappelDiscountPercentage5;
		
		/// <summary>
		/// Decimal(18,6) allows up to twelve integer digits and six fractional digits, so a bound
		/// such as 1500.125 fits without loss.
		/// </summary>
		private decimal _RappelLowerBound1;
		
		private decimal _RappelLowerBound2;
		
		private decimal _RappelLowerBound3;
		
		private decimal _RappelLowerBound4;
		
		private decimal _RappelLowerBound5;
		
		private decimal _RappelUpperBound1;
		
		private decimal _RappelUpperBound2;
		
		private decimal _RappelUpperBound3;
		
		private decimal _RappelUpperBound4;
		
		private decimal _RappelUpperBound5;
		
		/// <summary>
		/// Stays null on a new object until the database assigns a row version on insert.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		/// <summary>
		/// Fields keep their defaults: numbers are 0, IsActive is false and DBTimeStamp is null
		/// until set or loaded.
		/// </summary>
		public DiscountPolicy()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps this value out of the INSERT, and AutoSync.OnInsert reads the
		/// generated identity back into _ID afterward. UpdateCheck.Never on this and every other
		/// column leaves DBTimeStamp as the only concurrency check.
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
				// Assigning the value already held raises no event, so a redundant assignment does
				// not mark the row as changed.
				if ((this._ID != value))
				{
					// PropertyChanging must fire before the field is overwritten, so a listener
					// still sees the old value at that moment.
					this.SendPropertyChanging();
					this._ID = value;
					// The string has to match the property name exactly, because listeners such as
					// data binding look the property up by this name.
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityDiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EntityDiscountLevel
		{
			get
			{
				return this._EntityDiscountLevel;
			}
			set
			{
				if ((this._EntityDiscountLevel != value))
				{
					this.SendPropertyChanging();
					this._EntityDiscountLevel = value;
					this.SendPropertyChanged("EntityDiscountLevel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleDiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ArticleDiscountLevel
		{
			get
			{
				return this._ArticleDiscountLevel;
			}
			set
			{
				if ((this._ArticleDiscountLevel != value))
				{
					this.SendPropertyChanging();
					this._ArticleDiscountLevel = value;
					this.SendPropertyChanged("ArticleDiscountLevel");
				}
			}
		}
		
		/// <summary>
		/// Bit column; a new object is inactive (false) until set.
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPolicyType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DiscountPolicyType
		{
			get
			{
				return this._DiscountPolicyType;
			}
			set
			{
				if ((this._DiscountPolicyType != value))
				{
					this.SendPropertyChanging();
					this._DiscountPolicyType = value;
					this.SendPropertyChanged("DiscountPolicyType");
				}
			}
		}
		
		/// <summary>
		/// Float comparison with != means assigning NaN raises both events every time, even when
		/// the field already holds NaN.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FixedDiscountPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float FixedDiscountPercentage
		{
			get
			{
				return this._FixedDiscountPercentage;
			}
			set
			{
				if ((this._FixedDiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._FixedDiscountPercentage = value;
					this.SendPropertyChanged("FixedDiscountPercentage");
				}
			}
		}
		
		/// <summary>
		/// The bounds alone do not stop tiers from overlapping or leaving gaps; this class stores
		/// whatever values it is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelDiscountPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RappelDiscountPercentage1
		{
			get
			{
				return this._RappelDiscountPercentage1;
			}
			set
			{
				if ((this._RappelDiscountPercentage1 != value))
				{
					this.SendPropertyChanging();
					this._RappelDiscountPercentage1 = value;
					this.SendPropertyChanged("RappelDiscountPercentage1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelDiscountPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RappelDiscountPercentage2
		{
			get
			{
				return this._RappelDiscountPercentage2;
			}
			set
			{
				if ((this._RappelDiscountPercentage2 != value))
				{
					this.SendPropertyChanging();
					this._RappelDiscountPercentage2 = value;
					this.SendPropertyChanged("RappelDiscountPercentage2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelDiscountPercentage3", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RappelDiscountPercentage3
		{
			get
			{
				return this._RappelDiscountPercentage3;
			}
			set
			{
				if ((this._RappelDiscountPercentage3 != value))
				{
					this.SendPropertyChanging();
					this._RappelDiscountPercentage3 = value;
					this.SendPropertyChanged("RappelDiscountPercentage3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelDiscountPercentage4", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RappelDiscountPercentage4
		{
			get
			{
				return this._RappelDiscountPercentage4;
			}
			set
			{
				if ((this._RappelDiscountPercentage4 != value))
				{
					this.SendPropertyChanging();
					this._RappelDiscountPercentage4 = value;
					this.SendPropertyChanged("RappelDiscountPercentage4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelDiscountPercentage5", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RappelDiscountPercentage5
		{
			get
			{
				return this._RappelDiscountPercentage5;
			}
			set
			{
				if ((this._RappelDiscountPercentage5 != value))
				{
					this.SendPropertyChanging();
					this._RappelDiscountPercentage5 = value;
					this.SendPropertyChanged("RappelDiscountPercentage5");
				}
			}
		}
		
		/// <summary>
		/// Lower edge of tier 1. Nothing here checks that it is not greater than RappelUpperBound1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelLowerBound1", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelLowerBound1
		{
			get
			{
				return this._RappelLowerBound1;
			}
			set
			{
				if ((this._RappelLowerBound1 != value))
				{
					this.SendPropertyChanging();
					this._RappelLowerBound1 = value;
					this.SendPropertyChanged("RappelLowerBound1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelLowerBound2", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelLowerBound2
		{
			get
			{
				return this._RappelLowerBound2;
			}
			set
			{
				if ((this._RappelLowerBound2 != value))
				{
					this.SendPropertyChanging();
					this._RappelLowerBound2 = value;
					this.SendPropertyChanged("RappelLowerBound2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelLowerBound3", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelLowerBound3
		{
			get
			{
				return this._RappelLowerBound3;
			}
			set
			{
				if ((this._RappelLowerBound3 != value))
				{
					this.SendPropertyChanging();
					this._RappelLowerBound3 = value;
					this.SendPropertyChanged("RappelLowerBound3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelLowerBound4", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelLowerBound4
		{
			get
			{
				return this._RappelLowerBound4;
			}
			set
			{
				if ((this._RappelLowerBound4 != value))
				{
					this.SendPropertyChanging();
					this._RappelLowerBound4 = value;
					this.SendPropertyChanged("RappelLowerBound4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelLowerBound5", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelLowerBound5
		{
			get
			{
				return this._RappelLowerBound5;
			}
			set
			{
				if ((this._RappelLowerBound5 != value))
				{
					this.SendPropertyChanging();
					this._RappelLowerBound5 = value;
					this.SendPropertyChanged("RappelLowerBound5");
				}
			}
		}
		
		/// <summary>
		/// Upper edge of tier 1, stored with the same Decimal(18,6) precision as the lower bound.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelUpperBound1", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelUpperBound1
		{
			get
			{
				return this._RappelUpperBound1;
			}
			set
			{
				if ((this._RappelUpperBound1 != value))
				{
					this.SendPropertyChanging();
					this._RappelUpperBound1 = value;
					this.SendPropertyChanged("RappelUpperBound1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelUpperBound2", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelUpperBound2
		{
			get
			{
				return this._RappelUpperBound2;
			}
			set
			{
				if ((this._RappelUpperBound2 != value))
				{
					this.SendPropertyChanging();
					this._RappelUpperBound2 = value;
					this.SendPropertyChanged("RappelUpperBound2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelUpperBound3", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelUpperBound3
		{
			get
			{
				return this._RappelUpperBound3;
			}
			set
			{
				if ((this._RappelUpperBound3 != value))
				{
					this.SendPropertyChanging();
					this._RappelUpperBound3 = value;
					this.SendPropertyChanged("RappelUpperBound3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelUpperBound4", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelUpperBound4
		{
			get
			{
				return this._RappelUpperBound4;
			}
			set
			{
				if ((this._RappelUpperBound4 != value))
				{
					this.SendPropertyChanging();
					this._RappelUpperBound4 = value;
					this.SendPropertyChanged("RappelUpperBound4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RappelUpperBound5", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal RappelUpperBound5
		{
			get
			{
				return this._RappelUpperBound5;
			}
			set
			{
				if ((this._RappelUpperBound5 != value))
				{
					this.SendPropertyChanging();
					this._RappelUpperBound5 = value;
					this.SendPropertyChanged("RappelUpperBound5");
				}
			}
		}
		
		/// <summary>
		/// IsVersion marks this rowversion column as the concurrency token: an update succeeds only
		/// if the stored value still matches. AutoSync.Always refreshes it after every insert and
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				// A freshly loaded value and null compare as unequal, so the first assignment to a
				// new object always raises both events.
				if ((this._DBTimeStamp != value))
				{
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		/// <summary>
		/// Raised from SendPropertyChanging before any column value changes, always with the shared
		/// empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes, carrying the name of that property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can add work around the notification; with no subscribers it
		/// does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes the shared static arguments rather than a new object, so every
				// PropertyChanging call reports an empty property name.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new argument object is built on every call,
				// carrying the given property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
