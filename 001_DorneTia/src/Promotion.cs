/*
 * Maps one row of the dbo.Promotion table for LINQ to SQL, with one property per column and two
 * collections of the rows that refer to it. Each column setter compares the new value with the
 * stored one. Only on a change does it run, in order, the matching OnXChanging hook,
 * SendPropertyChanging, the field write, SendPropertyChanged and the OnXChanged hook. The
 * constructor builds the DocumentDetails and PromotionArticles sets with attach and detach
 * callbacks, so adding an entity to either set points its Promotion back at this object and
 * removing it clears that reference.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Promotion")]
	public partial class Promotion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name goes with every PropertyChanging event
		/// this class raises, so handlers learn that the entity is about to change but not which
		/// property; it also avoids a new allocation per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key filled by the database on insert, so a Promotion created in code holds 0
		/// here until it is inserted or set.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Backing fields such as this one are named as Storage in the column mappings, so LINQ to
		/// SQL writes them directly when loading rows and no hook or notification runs then.
		/// </summary>
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// DateBegin and DateEnd are nullable to match DateTime columns that allow NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _DateBegin;
		
		private System.Nullable<System.DateTime> _DateEnd;
		
		/// <summary>
		/// Nullable bytes matching nullable TinyInt columns, so each is null or 0 to 255; no range
		/// of days is checked in this class.
		/// </summary>
		private System.Nullable<byte> _DayOfMonthBegin;
		
		private System.Nullable<byte> _DayOfMonthEnd;
		
		/// <summary>
		/// HourBegin and HourEnd map to VarChar(5) columns that allow NULL; nothing in this class
		/// limits the string length.
		/// </summary>
		private string _HourBegin;
		
		private string _HourEnd;
		
		/// <summary>
		/// Type and PriceType are TinyInt NOT NULL columns; their byte codes are stored as given,
		/// with no set of allowed values checked here.
		/// </summary>
		private byte _Type;
		
		private byte _PriceType;
		
		/// <summary>
		/// Maps to a Real column, a 4-byte single-precision value on both the database and .NET
		/// sides.
		/// </summary>
		private float _DiscountPercentage;
		
		/// <summary>
		/// TakeX and PayY are TinyInt NOT NULL columns, 0 to 255, and no relation between the two
		/// is checked in this class.
		/// </summary>
		private byte _TakeX;
		
		private byte _PayY;
		
		/// <summary>
		/// Seven Bit NOT NULL flags, one per weekday, each set independently of the others.
		/// </summary>
		private bool _WeekDayMonday;
		
		private bool _WeekDayTuesday;
		
		private bool _WeekDayWednesday;
		
		private bool _WeekDayThursday;
		
		private bool _WeekDayFriday;
		
		private bool _WeekDaySaturday;
		
		private bool _WeekDaySunday;
		
		/// <summary>
		/// DiscountFixedAmount and Price map to Decimal(18,6): up to 12 digits before the point and
		/// 6 after it.
		/// </summary>
		private decimal _DiscountFixedAmount;
		
		private decimal _Price;
		
		private bool _PriceIncludeTax;
		
		/// <summary>
		/// Nullable int codes for ServiceZoneFromCode and ServiceZoneToCode; they are plain columns
		/// with no association declared in this class.
		/// </summary>
		private System.Nullable<int> _ServiceZoneFromCode;
		
		private System.Nullable<int> _ServiceZoneToCode;
		
		/// <summary>
		/// Deferred collection of DocumentDetail rows whose PromotionID equals this ID; it is built
		/// in the constructor, and the property setter refills it with Assign instead of replacing
		/// the object.
		/// </summary>
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		/// <summary>
		/// Collection of PromotionArticle rows keyed by PromotionID; PromotionArticle's Promotion
		/// setter adds itself here and removes itself from the old set, so both ends stay in step.
		/// </summary>
		private EntitySet<PromotionArticle> _PromotionArticles;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// A partial hook with no body in another part of the class does nothing when called, so these
	/// are the points for adding validation or side effects without editing the setters.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	partial void OnDateBeginChanging(System.Nullable<System.DateTime> value);
	partial void OnDateBeginChanged();
	partial void OnDateEndChanging(System.Nullable<System.DateTime> value);
	partial void OnDateEndChanged();
	partial void OnDayOfMonthBeginChanging(System.Nullable<byte> value);
	partial void OnDayOfMonthBeginChanged();
	partial void OnDayOfMonthEndChanging(System.Nullable<byte> value);
	partial void OnDayOfMonthEndChanged();
	partial void OnHourBeginChanging(string value);
	partial void OnHourBeginChanged();
	partial void OnHourEndChanging(string value);
	partial void OnHourEndChanged();
	partial void OnTypeChanging(byte value);
	partial void OnTypeChanged();
	partial void OnPriceTypeChanging(byte value);
	partial void OnPriceTypeChanged();
	partial void OnDiscountPercentageChanging(float value);
	partial void OnDiscountPercentageChanged();
	partial void OnTakeXChanging(byte value);
	partial void OnTakeXChanged();
	partial void OnPayYChanging(byte value);
	partial void OnPayYChanged();
	partial void OnWeekDayMondayChanging(bool value);
	partial void OnWeekDayMondayChanged();
	partial void OnWeekDayTuesdayChanging(bool value);
	partial void OnWeekDayTuesdayChanged();
	partial void OnWeekDayWednesdayChanging(bool value);
	partial void OnWeekDayWednesdayChanged();
	partial void OnWeekDayThursdayChanging(bool value);
	partial void OnWeekDayThursdayChanged();
	partial void OnWeekDayFridayChanging(bool value);
	partial void OnWeekDayFridayChanged();
	partial void OnWeekDaySaturdayChanging(bool value);
	partial void OnWeekDaySaturdayChanged();
	partial void OnWeekDaySundayChanging(bool value);
	partial void OnWeekDaySundayChanged();
	partial void OnDiscountFixedAmountChanging(decimal value);
	partial void OnDiscountFixedAmountChanged();
	partial void OnPriceChanging(decimal value);
	partial void OnPriceChanged();
	partial void OnPriceIncludeTaxChanging(bool value);
	partial void OnPriceIncludeTaxChanged();
	partial void OnServiceZoneFromCodeChanging(System.Nullable<int> value);
	partial void OnServiceZoneFromCodeChanged();
	partial void OnServiceZoneToCodeChanging(System.Nullable<int> value);
	partial void OnServiceZoneToCodeChanged();
	#endregion
		
		/// <summary>
		/// Creates both entity sets before OnCreated runs, so a hook body can already use
		/// DocumentDetails and PromotionArticles.
		/// </summary>
		public Promotion()
		{
			// The attach callback runs when a DocumentDetail enters this set and the detach
			// callback when one leaves it, which is how each item's Promotion reference follows
			// the collection.
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._PromotionArticles = new EntitySet<PromotionArticle>(new Action<PromotionArticle>(this.attach_PromotionArticles), new Action<PromotionArticle>(this.detach_PromotionArticles));
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the identity value back into
		/// _ID after the insert, so ID only holds the database key once the row is submitted.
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
				// Assigning the value already held returns without any hook or notification; for
				// example, setting ID to 5 when it is already 5 does nothing.
				if ((this._ID != value))
				{
					// The changing hook sees the new value while the field still holds the old
					// one. SendPropertyChanging must also come before the write, because the
					// DataContext's change tracker uses that event to record original values
					// before the first modification.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					// Raised after the write, so handlers read the new value.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Maps to a 20-character NVarChar column that allows no NULL, which CanBeNull=false also
		/// marks for LINQ to SQL; the setter itself accepts any string, null included.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				// The string != operator compares text, so assigning an equal string held in
				// another instance is not treated as a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBegin", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateBegin
		{
			get
			{
				return this._DateBegin;
			}
			set
			{
				// In this nullable comparison, null against a date counts as a change, while null
				// against null or two equal dates does not.
				if ((this._DateBegin != value))
				{
					this.OnDateBeginChanging(value);
					this.SendPropertyChanging();
					this._DateBegin = value;
					this.SendPropertyChanged("DateBegin");
					this.OnDateBeginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEnd", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateEnd
		{
			get
			{
				return this._DateEnd;
			}
			set
			{
				if ((this._DateEnd != value))
				{
					this.OnDateEndChanging(value);
					this.SendPropertyChanging();
					this._DateEnd = value;
					this.SendPropertyChanged("DateEnd");
					this.OnDateEndChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DayOfMonthBegin", DbType="TinyInt")]
		public System.Nullable<byte> DayOfMonthBegin
		{
			get
			{
				return this._DayOfMonthBegin;
			}
			set
			{
				if ((this._DayOfMonthBegin != value))
				{
					this.OnDayOfMonthBeginChanging(value);
					this.SendPropertyChanging();
					this._DayOfMonthBegin = value;
					this.SendPropertyChanged("DayOfMonthBegin");
					this.OnDayOfMonthBeginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DayOfMonthEnd", DbType="TinyInt")]
		public System.Nullable<byte> DayOfMonthEnd
		{
			get
			{
				return this._DayOfMonthEnd;
			}
			set
			{
				if ((this._DayOfMonthEnd != value))
				{
					this.OnDayOfMonthEndChanging(value);
					this.SendPropertyChanging();
					this._DayOfMonthEnd = value;
					this.SendPropertyChanged("DayOfMonthEnd");
					this.OnDayOfMonthEndChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourBegin", DbType="VarChar(5)")]
		public string HourBegin
		{
			get
			{
				return this._HourBegin;
			}
			set
			{
				if ((this._HourBegin != value))
				{
					this.OnHourBeginChanging(value);
					this.SendPropertyChanging();
					this._HourBegin = value;
					this.SendPropertyChanged("HourBegin");
					this.OnHourBeginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourEnd", DbType="VarChar(5)")]
		public string HourEnd
		{
			get
			{
				return this._HourEnd;
			}
			set
			{
				if ((this._HourEnd != value))
				{
					this.OnHourEndChanging(value);
					this.SendPropertyChanging();
					this._HourEnd = value;
					this.SendPropertyChanged("HourEnd");
					this.OnHourEndChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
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
					this.OnPriceTypeChanging(value);
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
					this.OnPriceTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Single precision holds 12.5 exactly, but a value such as 0.1 is kept as its nearest
		/// float.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage", DbType="Real NOT NULL")]
		public float DiscountPercentage
		{
			get
			{
				return this._DiscountPercentage;
			}
			set
			{
				if ((this._DiscountPercentage != value))
				{
					this.OnDiscountPercentageChanging(value);
					this.SendPropertyChanging();
					this._DiscountPercentage = value;
					this.SendPropertyChanged("DiscountPercentage");
					this.OnDiscountPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TakeX", DbType="TinyInt NOT NULL")]
		public byte TakeX
		{
			get
			{
				return this._TakeX;
			}
			set
			{
				if ((this._TakeX != value))
				{
					this.OnTakeXChanging(value);
					this.SendPropertyChanging();
					this._TakeX = value;
					this.SendPropertyChanged("TakeX");
					this.OnTakeXChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayY", DbType="TinyInt NOT NULL")]
		public byte PayY
		{
			get
			{
				return this._PayY;
			}
			set
			{
				if ((this._PayY != value))
				{
					this.OnPayYChanging(value);
					this.SendPropertyChanging();
					this._PayY = value;
					this.SendPropertyChanged("PayY");
					this.OnPayYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayMonday", DbType="Bit NOT NULL")]
		public bool WeekDayMonday
		{
			get
			{
				return this._WeekDayMonday;
			}
			set
			{
				if ((this._WeekDayMonday != value))
				{
					this.OnWeekDayMondayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayMonday = value;
					this.SendPropertyChanged("WeekDayMonday");
					this.OnWeekDayMondayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayTuesday", DbType="Bit NOT NULL")]
		public bool WeekDayTuesday
		{
			get
			{
				return this._WeekDayTuesday;
			}
			set
			{
				if ((this._WeekDayTuesday != value))
				{
					this.OnWeekDayTuesdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayTuesday = value;
					this.SendPropertyChanged("WeekDayTuesday");
					this.OnWeekDayTuesdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayWednesday", DbType="Bit NOT NULL")]
		public bool WeekDayWednesday
		{
			get
			{
				return this._WeekDayWednesday;
			}
			set
			{
				if ((this._WeekDayWednesday != value))
				{
					this.OnWeekDayWednesdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayWednesday = value;
					this.SendPropertyChanged("WeekDayWednesday");
					this.OnWeekDayWednesdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayThursday", DbType="Bit NOT NULL")]
		public bool WeekDayThursday
		{
			get
			{
				return this._WeekDayThursday;
			}
			set
			{
				if ((this._WeekDayThursday != value))
				{
					this.OnWeekDayThursdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayThursday = value;
					this.SendPropertyChanged("WeekDayThursday");
					this.OnWeekDayThursdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDayFriday", DbType="Bit NOT NULL")]
		public bool WeekDayFriday
		{
			get
			{
				return this._WeekDayFriday;
			}
			set
			{
				if ((this._WeekDayFriday != value))
				{
					this.OnWeekDayFridayChanging(value);
					this.SendPropertyChanging();
					this._WeekDayFriday = value;
					this.SendPropertyChanged("WeekDayFriday");
					this.OnWeekDayFridayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDaySaturday", DbType="Bit NOT NULL")]
		public bool WeekDaySaturday
		{
			get
			{
				return this._WeekDaySaturday;
			}
			set
			{
				if ((this._WeekDaySaturday != value))
				{
					this.OnWeekDaySaturdayChanging(value);
					this.SendPropertyChanging();
					this._WeekDaySaturday = value;
					this.SendPropertyChanged("WeekDaySaturday");
					this.OnWeekDaySaturdayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeekDaySunday", DbType="Bit NOT NULL")]
		public bool WeekDaySunday
		{
			get
			{
				return this._WeekDaySunday;
			}
			set
			{
				if ((this._WeekDaySunday != value))
				{
					this.OnWeekDaySundayChanging(value);
					this.SendPropertyChanging();
					this._WeekDaySunday = value;
					this.SendPropertyChanged("WeekDaySunday");
					this.OnWeekDaySundayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountFixedAmount", DbType="Decimal(18,6) NOT NULL")]
		public decimal DiscountFixedAmount
		{
			get
			{
				return this._DiscountFixedAmount;
			}
			set
			{
				// Decimal != compares by value, ignoring scale, so 1.50m and 1.5m are equal and
				// writing one over the other is not a change.
				if ((this._DiscountFixedAmount != value))
				{
					this.OnDiscountFixedAmountChanging(value);
					this.SendPropertyChanging();
					this._DiscountFixedAmount = value;
					this.SendPropertyChanged("DiscountFixedAmount");
					this.OnDiscountFixedAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(18,6) NOT NULL")]
		public decimal Price
		{
			get
			{
				return this._Price;
			}
			set
			{
				if ((this._Price != value))
				{
					this.OnPriceChanging(value);
					this.SendPropertyChanging();
					this._Price = value;
					this.SendPropertyChanged("Price");
					this.OnPriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceIncludeTax", DbType="Bit NOT NULL")]
		public bool PriceIncludeTax
		{
			get
			{
				return this._PriceIncludeTax;
			}
			set
			{
				if ((this._PriceIncludeTax != value))
				{
					this.OnPriceIncludeTaxChanging(value);
					this.SendPropertyChanging();
					this._PriceIncludeTax = value;
					this.SendPropertyChanged("PriceIncludeTax");
					this.OnPriceIncludeTaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneFromCode", DbType="Int")]
		public System.Nullable<int> ServiceZoneFromCode
		{
			get
			{
				return this._ServiceZoneFromCode;
			}
			set
			{
				// Moving from null to 0 counts as a change, because a null Nullable<int> differs
				// from 0.
				if ((this._ServiceZoneFromCode != value))
				{
					this.OnServiceZoneFromCodeChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneFromCode = value;
					this.SendPropertyChanged("ServiceZoneFromCode");
					this.OnServiceZoneFromCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneToCode", DbType="Int")]
		public System.Nullable<int> ServiceZoneToCode
		{
			get
			{
				return this._ServiceZoneToCode;
			}
			set
			{
				if ((this._ServiceZoneToCode != value))
				{
					this.OnServiceZoneToCodeChanging(value);
					this.SendPropertyChanging();
					this._ServiceZoneToCode = value;
					this.SendPropertyChanged("ServiceZoneToCode");
					this.OnServiceZoneToCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Rows of DocumentDetail whose PromotionID column equals this ID; this side carries no
		/// IsForeignKey flag, which marks Promotion as the parent end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Promotion_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="PromotionID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				// Assign swaps the set's contents for the given entities, so
				// detach_DocumentDetails runs for those removed and attach_DocumentDetails for
				// those added, while the set object stays the same.
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Promotion_PromotionArticle", Storage="_PromotionArticles", ThisKey="ID", OtherKey="PromotionID")]
		public EntitySet<PromotionArticle> PromotionArticles
		{
			get
			{
				return this._PromotionArticles;
			}
			set
			{
				this._PromotionArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name arguments before a write; a DataContext tracking this
		/// entity listens here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises nothing when no handler is attached; it is virtual, so a subclass can change how
		/// notifications are sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this passes the property name and builds a new arguments
		/// object on each call; each setter passes its own property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a DocumentDetail is added to DocumentDetails: this object raises its changing
		/// event and the detail's Promotion is pointed here, so the reference and the collection
		/// agree.
		/// </summary>
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Promotion = this;
		}
		
		/// <summary>
		/// Runs on removal from DocumentDetails and clears the detail's Promotion; what that does
		/// to the detail's key is up to DocumentDetail's setter.
		/// </summary>
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Promotion = null;
		}
		
		/// <summary>
		/// Runs when a PromotionArticle enters PromotionArticles. Its Promotion setter then copies
		/// this ID into PromotionID and adds itself to this same set, so a caller can make the link
		/// from either side.
		/// </summary>
		private void attach_PromotionArticles(PromotionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Promotion = this;
		}
		
		/// <summary>
		/// On removal, the article's Promotion is set to null, which resets its PromotionID to 0.
		/// When the removal comes from that article's own setter, the setter has already cleared
		/// its reference, so this repeat assignment finds null equal to null and does nothing.
		/// </summary>
		private void detach_PromotionArticles(PromotionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Promotion = null;
		}
	}
}
