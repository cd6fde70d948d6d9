/*
 * Adds nineteen monitor settings to PreparationCenter as columns mapped through LINQ to SQL: three
 * byte values, six int second counts and ten bool switches. Each property stores its value in a
 * private field named in its Storage attribute. Each setter ignores unchanged values, and
 * otherwise raises PropertyChanging, writes the field and raises PropertyChanged. These setters
 * call no partial hooks, so only event handlers observe the changes.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of PreparationCenter.
	/// </summary>
	public partial class PreparationCenter
	{
		/// <summary>
		/// Every field maps to a NOT NULL column and starts at the type default, 0 or false, on a
		/// new object until it is set or loaded.
		/// </summary>
		private byte _MonitorColumnsNumber;
		
		/// <summary>
		/// A plain byte. Its meaning depends on code that reads it; the setter accepts any value
		/// from 0 to 255.
		/// </summary>
		private byte _MonitorSortType;
		
		private byte _MonitorSoundType;
		
		/// <summary>
		/// Interpreted as a number of seconds. No range is checked, so negative values are stored
		/// as given.
		/// </summary>
		private int _MonitorSameOrderSeconds;
		
		/// <summary>
		/// This is the first of four interval settings, each held in a separate int column and set
		/// independently. No ordering between them is checked.
		/// </summary>
		private int _MonitorInterval1Seconds;
		
		private int _MonitorInterval2Seconds;
		
		private int _MonitorInterval3Seconds;
		
		private int _MonitorInterval4Seconds;
		
		/// <summary>
		/// Another count of seconds, stored as a NOT NULL Int and never range-checked here.
		/// </summary>
		private int _MonitorShowCancelledSeconds;
		
		/// <summary>
		/// The first of ten boolean switches, each mapped to a Bit NOT NULL column.
		/// </summary>
		private bool _MonitorShowTotals;
		
		private bool _MonitorShowOrdersTimer;
		
		private bool _MonitorShowPax;
		
		private bool _MonitorShowExitButton;
		
		private bool _MonitorShowMaximizeMinimizeButton;
		
		private bool _MonitorShowUndoButton;
		
		private bool _MonitorShowCleanButton;
		
		private bool _MonitorShowPrepareButton;
		
		private bool _MonitorShowReadyButton;
		
		private bool _MonitorShowDoneButton;
		
		/// <summary>
		/// Storage names the private field directly, so LINQ to SQL fills _MonitorColumnsNumber
		/// when loading and skips this setter and its notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorColumnsNumber", DbType="TinyInt NOT NULL")]
		public byte MonitorColumnsNumber
		{
			get
			{
				return this._MonitorColumnsNumber;
			}
			set
			{
				// Assigning the current value returns without any notification. Any other value
				// raises PropertyChanging before the write, so a subscribed change tracker sees
				// the object before it changes.
				if ((this._MonitorColumnsNumber != value))
				{
					this.SendPropertyChanging();
					this._MonitorColumnsNumber = value;
					this.SendPropertyChanged("MonitorColumnsNumber");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, limiting the stored value to 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorSortType", DbType="TinyInt NOT NULL")]
		public byte MonitorSortType
		{
			get
			{
				return this._MonitorSortType;
			}
			set
			{
				if ((this._MonitorSortType != value))
				{
					this.SendPropertyChanging();
					this._MonitorSortType = value;
					this.SendPropertyChanged("MonitorSortType");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the other byte columns. Values from 0 to 255 are accepted without
		/// validation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorSoundType", DbType="TinyInt NOT NULL")]
		public byte MonitorSoundType
		{
			get
			{
				return this._MonitorSoundType;
			}
			set
			{
				if ((this._MonitorSoundType != value))
				{
					this.SendPropertyChanging();
					this._MonitorSoundType = value;
					this.SendPropertyChanged("MonitorSoundType");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to a non-nullable int, so there is no "unset" value other than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorSameOrderSeconds", DbType="Int NOT NULL")]
		public int MonitorSameOrderSeconds
		{
			get
			{
				return this._MonitorSameOrderSeconds;
			}
			set
			{
				// Unlike the partial hooks elsewhere in this namespace, nothing here can inspect
				// or reject the new value before it is written.
				if ((this._MonitorSameOrderSeconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorSameOrderSeconds = value;
					this.SendPropertyChanged("MonitorSameOrderSeconds");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorInterval1Seconds", DbType="Int NOT NULL")]
		public int MonitorInterval1Seconds
		{
			get
			{
				return this._MonitorInterval1Seconds;
			}
			set
			{
				if ((this._MonitorInterval1Seconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorInterval1Seconds = value;
					this.SendPropertyChanged("MonitorInterval1Seconds");
				}
			}
		}
		
		/// <summary>
		/// The second interval in seconds, with the same write-and-notify steps as the first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorInterval2Seconds", DbType="Int NOT NULL")]
		public int MonitorInterval2Seconds
		{
			get
			{
				return this._MonitorInterval2Seconds;
			}
			set
			{
				if ((this._MonitorInterval2Seconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorInterval2Seconds = value;
					this.SendPropertyChanged("MonitorInterval2Seconds");
				}
			}
		}
		
		/// <summary>
		/// The third interval, also unvalidated, so it may be set below the second.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorInterval3Seconds", DbType="Int NOT NULL")]
		public int MonitorInterval3Seconds
		{
			get
			{
				return this._MonitorInterval3Seconds;
			}
			set
			{
				if ((this._MonitorInterval3Seconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorInterval3Seconds = value;
					this.SendPropertyChanged("MonitorInterval3Seconds");
				}
			}
		}
		
		/// <summary>
		/// The fourth interval. It is stored as given and compared against no other setting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorInterval4Seconds", DbType="Int NOT NULL")]
		public int MonitorInterval4Seconds
		{
			get
			{
				return this._MonitorInterval4Seconds;
			}
			set
			{
				if ((this._MonitorInterval4Seconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorInterval4Seconds = value;
					this.SendPropertyChanged("MonitorInterval4Seconds");
				}
			}
		}
		
		/// <summary>
		/// A count of seconds, kept as a separate int column from the boolean switches below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowCancelledSeconds", DbType="Int NOT NULL")]
		public int MonitorShowCancelledSeconds
		{
			get
			{
				return this._MonitorShowCancelledSeconds;
			}
			set
			{
				if ((this._MonitorShowCancelledSeconds != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowCancelledSeconds = value;
					this.SendPropertyChanged("MonitorShowCancelledSeconds");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so it reads false until it is set or loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowTotals", DbType="Bit NOT NULL")]
		public bool MonitorShowTotals
		{
			get
			{
				return this._MonitorShowTotals;
			}
			set
			{
				// The setter compares plain bools, so setting true twice raises events only on the
				// first assignment.
				if ((this._MonitorShowTotals != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowTotals = value;
					this.SendPropertyChanged("MonitorShowTotals");
				}
			}
		}
		
		/// <summary>
		/// Each switch has its own column, so toggling one sends a PropertyChanged for that
		/// property name alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowOrdersTimer", DbType="Bit NOT NULL")]
		public bool MonitorShowOrdersTimer
		{
			get
			{
				return this._MonitorShowOrdersTimer;
			}
			set
			{
				if ((this._MonitorShowOrdersTimer != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowOrdersTimer = value;
					this.SendPropertyChanged("MonitorShowOrdersTimer");
				}
			}
		}
		
		/// <summary>
		/// An independent boolean. It is not linked to any other switch.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowPax", DbType="Bit NOT NULL")]
		public bool MonitorShowPax
		{
			get
			{
				return this._MonitorShowPax;
			}
			set
			{
				if ((this._MonitorShowPax != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowPax = value;
					this.SendPropertyChanged("MonitorShowPax");
				}
			}
		}
		
		/// <summary>
		/// This and the button switches that follow are independent flags. Setting one never
		/// changes another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowExitButton", DbType="Bit NOT NULL")]
		public bool MonitorShowExitButton
		{
			get
			{
				return this._MonitorShowExitButton;
			}
			set
			{
				if ((this._MonitorShowExitButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowExitButton = value;
					this.SendPropertyChanged("MonitorShowExitButton");
				}
			}
		}
		
		/// <summary>
		/// The property name passed to SendPropertyChanged matches the property exactly, so
		/// handlers that filter by name must use the full string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowMaximizeMinimizeButton", DbType="Bit NOT NULL")]
		public bool MonitorShowMaximizeMinimizeButton
		{
			get
			{
				return this._MonitorShowMaximizeMinimizeButton;
			}
			set
			{
				if ((this._MonitorShowMaximizeMinimizeButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowMaximizeMinimizeButton = value;
					this.SendPropertyChanged("MonitorShowMaximizeMinimizeButton");
				}
			}
		}
		
		/// <summary>
		/// Same notify pattern: PropertyChanging, then the write, then PropertyChanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowUndoButton", DbType="Bit NOT NULL")]
		public bool MonitorShowUndoButton
		{
			get
			{
				return this._MonitorShowUndoButton;
			}
			set
			{
				if ((this._MonitorShowUndoButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowUndoButton = value;
					this.SendPropertyChanged("MonitorShowUndoButton");
				}
			}
		}
		
		/// <summary>
		/// An independent flag with its own Bit column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowCleanButton", DbType="Bit NOT NULL")]
		public bool MonitorShowCleanButton
		{
			get
			{
				return this._MonitorShowCleanButton;
			}
			set
			{
				if ((this._MonitorShowCleanButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowCleanButton = value;
					this.SendPropertyChanged("MonitorShowCleanButton");
				}
			}
		}
		
		/// <summary>
		/// An independent flag, stored without checks against the Ready or Done switches.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowPrepareButton", DbType="Bit NOT NULL")]
		public bool MonitorShowPrepareButton
		{
			get
			{
				return this._MonitorShowPrepareButton;
			}
			set
			{
				if ((this._MonitorShowPrepareButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowPrepareButton = value;
					this.SendPropertyChanged("MonitorShowPrepareButton");
				}
			}
		}
		
		/// <summary>
		/// No validation ties this flag to the others around it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowReadyButton", DbType="Bit NOT NULL")]
		public bool MonitorShowReadyButton
		{
			get
			{
				return this._MonitorShowReadyButton;
			}
			set
			{
				if ((this._MonitorShowReadyButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowReadyButton = value;
					this.SendPropertyChanged("MonitorShowReadyButton");
				}
			}
		}
		
		/// <summary>
		/// The last of the ten switches. Like the rest, a new object has it false until it is set
		/// or loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorShowDoneButton", DbType="Bit NOT NULL")]
		public bool MonitorShowDoneButton
		{
			get
			{
				return this._MonitorShowDoneButton;
			}
			set
			{
				if ((this._MonitorShowDoneButton != value))
				{
					this.SendPropertyChanging();
					this._MonitorShowDoneButton = value;
					this.SendPropertyChanged("MonitorShowDoneButton");
				}
			}
		}
	}
}
