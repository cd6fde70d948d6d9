/*
 * Maps each row of the dbo.PrinterDriver table to an object that LINQ to SQL can query, track and
 * save, holding a designation, many nullable string columns in on/off pairs, a width, a raw-mode
 * flag, a skip count and an active flag. Every scalar setter follows one pattern: compare, raise
 * PropertyChanging, store, raise PropertyChanged with the property name. Four EntitySet
 * collections link this driver to PreparationCenter and TerminalConfiguration rows through two
 * foreign keys each, PrinterDriverID and RedirectedPrinterDriverID. The attach and detach
 * callbacks wired in the constructor set or clear the matching back-reference on the child
 * whenever one is added to or removed from a set.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PrinterDriver")]
	public partial class PrinterDriver : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so listeners learn only that some property of this entity is about to
		/// change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key; it stays 0 on a new object until the database
		/// assigns a value on insert.
		/// </summary>
		private int _ID;
		
		private string _Designation;
		
		/// <summary>
		/// This and the following string fields up to _PaperCut back nullable VarChar(300) columns,
		/// so null is a legal stored value, unlike _Designation.
		/// </summary>
		private string _BoldOn;
		
		private string _BoldOff;
		
		private string _ItalicOn;
		
		private string _ItalicOff;
		
		private string _UnderlineOn;
		
		private string _UnderlineOff;
		
		private string _DoubleWidthOn;
		
		private string _DoubleWidthOff;
		
		private string _DoubleHeightOn;
		
		private string _DoubleHeightOff;
		
		private string _CustomFormatOn;
		
		private string _CustomFormatOff;
		
		private string _StrikeoutOn;
		
		private string _StrikeoutOff;
		
		private string _SmoothOn;
		
		private string _SmoothOff;
		
		private string _ReverseOn;
		
		private string _ReverseOff;
		
		private string _PaperCut;
		
		/// <summary>
		/// Backing field for a NOT NULL int column; a new object holds 0 until it is set.
		/// </summary>
		private int _ReportTemplateWidth;
		
		private bool _PrintInRawMode;
		
		/// <summary>
		/// Stored as byte to match the TinyInt column, which limits the value to the range 0 to
		/// 255.
		/// </summary>
		private byte _SkipLines;
		
		private bool _IsActive;

		/// <summary>
		/// Children whose PrinterDriverID points at this driver; _PreparationCenters1 holds those
		/// whose RedirectedPrinterDriverID does.
		/// </summary>
		private EntitySet<PreparationCenter> _PreparationCenters;

		private EntitySet<PreparationCenter> _PreparationCenters1;

		/// <summary>
		/// Same split as the preparation-center sets: this one follows PrinterDriverID,
		/// _TerminalConfigurations1 follows RedirectedPrinterDriverID.
		/// </summary>
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;

		private EntitySet<TerminalConfiguration> _TerminalConfigurations1;

		/// <summary>
		/// The sets must exist before any association getter runs, because those getters return the
		/// fields directly; each set is given this object's attach and detach callbacks.
		/// </summary>
		public PrinterDriver()
		{
			_PreparationCenters = new EntitySet<PreparationCenter>(new Action<PreparationCenter>(this.attach_PreparationCenters), new Action<PreparationCenter>(this.detach_PreparationCenters));
			_PreparationCenters1 = new EntitySet<PreparationCenter>(new Action<PreparationCenter>(this.attach_PreparationCenters1), new Action<PreparationCenter>(this.detach_PreparationCenters1));
			_TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
			_TerminalConfigurations1 = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations1), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations1));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database supplies the key and its value
		/// is read back into _ID after the insert is submitted.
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
				// Assigning the current value raises no events: setting ID from 5 to 5 leaves the
				// entity unmarked.
				if ((this._ID != value))
				{
					// PropertyChanging is raised before the field is overwritten so a change
					// tracker can still see the old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column; null here is not caught by the setter and
		/// only fails when the row is written.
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
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// Nullable column; unlike Designation, null is accepted by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BoldOn", DbType="VarChar(300)")]
		public string BoldOn
		{
			get
			{
				return this._BoldOn;
			}
			set
			{
				if ((this._BoldOn != value))
				{
					this.SendPropertyChanging();
					this._BoldOn = value;
					this.SendPropertyChanged("BoldOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BoldOff", DbType="VarChar(300)")]
		public string BoldOff
		{
			get
			{
				return this._BoldOff;
			}
			set
			{
				if ((this._BoldOff != value))
				{
					this.SendPropertyChanging();
					this._BoldOff = value;
					this.SendPropertyChanged("BoldOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItalicOn", DbType="VarChar(300)")]
		public string ItalicOn
		{
			get
			{
				return this._ItalicOn;
			}
			set
			{
				if ((this._ItalicOn != value))
				{
					this.SendPropertyChanging();
					this._ItalicOn = value;
					this.SendPropertyChanged("ItalicOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItalicOff", DbType="VarChar(300)")]
		public string ItalicOff
		{
			get
			{
				return this._ItalicOff;
			}
			set
			{
				if ((this._ItalicOff != value))
				{
					this.SendPropertyChanging();
					this._ItalicOff = value;
					this.SendPropertyChanged("ItalicOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnderlineOn", DbType="VarChar(300)")]
		public string UnderlineOn
		{
			get
			{
				return this._UnderlineOn;
			}
			set
			{
				if ((this._UnderlineOn != value))
				{
					this.SendPropertyChanging();
					this._UnderlineOn = value;
					this.SendPropertyChanged("UnderlineOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnderlineOff", DbType="VarChar(300)")]
		public string UnderlineOff
		{
			get
			{
				return this._UnderlineOff;
			}
			set
			{
				if ((this._UnderlineOff != value))
				{
					this.SendPropertyChanging();
					this._UnderlineOff = value;
					this.SendPropertyChanged("UnderlineOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleWidthOn", DbType="VarChar(300)")]
		public string DoubleWidthOn
		{
			get
			{
				return this._DoubleWidthOn;
			}
			set
			{
				if ((this._DoubleWidthOn != value))
				{
					this.SendPropertyChanging();
					this._DoubleWidthOn = value;
					this.SendPropertyChanged("DoubleWidthOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleWidthOff", DbType="VarChar(300)")]
		public string DoubleWidthOff
		{
			get
			{
				return this._DoubleWidthOff;
			}
			set
			{
				if ((this._DoubleWidthOff != value))
				{
					this.SendPropertyChanging();
					this._DoubleWidthOff = value;
					this.SendPropertyChanged("DoubleWidthOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleHeightOn", DbType="VarChar(300)")]
		public string DoubleHeightOn
		{
			get
			{
				return this._DoubleHeightOn;
			}
			set
			{
				if ((this._DoubleHeightOn != value))
				{
					this.SendPropertyChanging();
					this._DoubleHeightOn = value;
					this.SendPropertyChanged("DoubleHeightOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleHeightOff", DbType="VarChar(300)")]
		public string DoubleHeightOff
		{
			get
			{
				return this._DoubleHeightOff;
			}
			set
			{
				if ((this._DoubleHeightOff != value))
				{
					this.SendPropertyChanging();
					this._DoubleHeightOff = value;
					this.SendPropertyChanged("DoubleHeightOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomFormatOn", DbType="VarChar(300)")]
		public string CustomFormatOn
		{
			get
			{
				return this._CustomFormatOn;
			}
			set
			{
				if ((this._CustomFormatOn != value))
				{
					this.SendPropertyChanging();
					this._CustomFormatOn = value;
					this.SendPropertyChanged("CustomFormatOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomFormatOff", DbType="VarChar(300)")]
		public string CustomFormatOff
		{
			get
			{
				return this._CustomFormatOff;
			}
			set
			{
				if ((this._CustomFormatOff != value))
				{
					this.SendPropertyChanging();
					this._CustomFormatOff = value;
					this.SendPropertyChanged("CustomFormatOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StrikeoutOn", DbType="VarChar(300)")]
		public string StrikeoutOn
		{
			get
			{
				return this._StrikeoutOn;
			}
			set
			{
				if ((this._StrikeoutOn != value))
				{
					this.SendPropertyChanging();
					this._StrikeoutOn = value;
					this.SendPropertyChanged("StrikeoutOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StrikeoutOff", DbType="VarChar(300)")]
		public string StrikeoutOff
		{
			get
			{
				return this._StrikeoutOff;
			}
			set
			{
				if ((this._StrikeoutOff != value))
				{
					this.SendPropertyChanging();
					this._StrikeoutOff = value;
					this.SendPropertyChanged("StrikeoutOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SmoothOn", DbType="VarChar(300)")]
		public string SmoothOn
		{
			get
			{
				return this._SmoothOn;
			}
			set
			{
				if ((this._SmoothOn != value))
				{
					this.SendPropertyChanging();
					this._SmoothOn = value;
					this.SendPropertyChanged("SmoothOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SmoothOff", DbType="VarChar(300)")]
		public string SmoothOff
		{
			get
			{
				return this._SmoothOff;
			}
			set
			{
				if ((this._SmoothOff != value))
				{
					this.SendPropertyChanging();
					this._SmoothOff = value;
					this.SendPropertyChanged("SmoothOff");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReverseOn", DbType="VarChar(300)")]
		public string ReverseOn
		{
			get
			{
				return this._ReverseOn;
			}
			set
			{
				if ((this._ReverseOn != value))
				{
					this.SendPropertyChanging();
					this._ReverseOn = value;
					this.SendPropertyChanged("ReverseOn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReverseOff", DbType="VarChar(300)")]
		public string ReverseOff
		{
			get
			{
				return this._ReverseOff;
			}
			set
			{
				if ((this._ReverseOff != value))
				{
					this.SendPropertyChanging();
					this._ReverseOff = value;
					this.SendPropertyChanged("ReverseOff");
				}
			}
		}
		
		/// <summary>
		/// Same nullable VarChar(300) mapping and change pattern as the on/off pairs above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaperCut", DbType="VarChar(300)")]
		public string PaperCut
		{
			get
			{
				return this._PaperCut;
			}
			set
			{
				if ((this._PaperCut != value))
				{
					this.SendPropertyChanging();
					this._PaperCut = value;
					this.SendPropertyChanged("PaperCut");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL column, so an unset value is written as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportTemplateWidth", DbType="Int NOT NULL")]
		public int ReportTemplateWidth
		{
			get
			{
				return this._ReportTemplateWidth;
			}
			set
			{
				if ((this._ReportTemplateWidth != value))
				{
					this.SendPropertyChanging();
					this._ReportTemplateWidth = value;
					this.SendPropertyChanged("ReportTemplateWidth");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL column; false is written when the flag is never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintInRawMode", DbType="Bit NOT NULL")]
		public bool PrintInRawMode
		{
			get
			{
				return this._PrintInRawMode;
			}
			set
			{
				if ((this._PrintInRawMode != value))
				{
					this.SendPropertyChanging();
					this._PrintInRawMode = value;
					this.SendPropertyChanged("PrintInRawMode");
				}
			}
		}
		
		/// <summary>
		/// A byte cannot be negative or above 255, so TinyInt range errors cannot arise from this
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SkipLines", DbType="TinyInt NOT NULL")]
		public byte SkipLines
		{
			get
			{
				return this._SkipLines;
			}
			set
			{
				if ((this._SkipLines != value))
				{
					this.SendPropertyChanging();
					this._SkipLines = value;
					this.SendPropertyChanged("SkipLines");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL column mapped to bool; the setter follows the same compare-then-notify
		/// pattern.
		/// </summary>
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		/// <summary>
		/// ThisKey ID is matched against PrinterDriverID on PreparationCenter to fill this set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_PreparationCenter", Storage="_PreparationCenters", ThisKey="ID", OtherKey="PrinterDriverID")]
		public EntitySet<PreparationCenter> PreparationCenters
		{
			get
			{
				return this._PreparationCenters;
			}
			set
			{
				// Assign fills the existing set instead of replacing the field, so the callbacks
				// registered in the constructor stay attached.
				this._PreparationCenters.Assign(value);
			}
		}

		/// <summary>
		/// Second association to the same type, keyed on RedirectedPrinterDriverID; its callbacks
		/// set PrinterDriver1 on the child instead of PrinterDriver.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_PreparationCenter1", Storage="_PreparationCenters1", ThisKey="ID", OtherKey="RedirectedPrinterDriverID")]
		public EntitySet<PreparationCenter> PreparationCenters1
		{
			get
			{
				return this._PreparationCenters1;
			}
			set
			{
				this._PreparationCenters1.Assign(value);
			}
		}

		/// <summary>
		/// ThisKey ID is matched against PrinterDriverID on TerminalConfiguration.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="PrinterDriverID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this._TerminalConfigurations;
			}
			set
			{
				this._TerminalConfigurations.Assign(value);
			}
		}

		/// <summary>
		/// Keyed on RedirectedPrinterDriverID; kept apart from TerminalConfigurations so one
		/// configuration can point at two different drivers.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrinterDriver_TerminalConfiguration1", Storage="_TerminalConfigurations1", ThisKey="ID", OtherKey="RedirectedPrinterDriverID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations1
		{
			get
			{
				return this._TerminalConfigurations1;
			}
			set
			{
				this._TerminalConfigurations1.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached, always with the shared
		/// empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built on each call because it carries the specific property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Raises PropertyChanging on this driver before setting the child's PrinterDriver to this,
		/// keeping both sides of the association in step.
		/// </summary>
		private void attach_PreparationCenters(PreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver = this;
		}

		/// <summary>
		/// Clears the child's PrinterDriver reference when it leaves the set, after first raising
		/// PropertyChanging on this driver.
		/// </summary>
		private void detach_PreparationCenters(PreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver = null;
		}

		/// <summary>
		/// Handles the redirected link, so it sets PrinterDriver1 rather than PrinterDriver on the
		/// child.
		/// </summary>
		private void attach_PreparationCenters1(PreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver1 = this;
		}

		/// <summary>
		/// Clears PrinterDriver1 on a child removed from PreparationCenters1.
		/// </summary>
		private void detach_PreparationCenters1(PreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver1 = null;
		}

		/// <summary>
		/// Sets the child's PrinterDriver to this driver when it is added to
		/// TerminalConfigurations.
		/// </summary>
		private void attach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver = this;
		}

		/// <summary>
		/// Clears PrinterDriver on a configuration removed from TerminalConfigurations.
		/// </summary>
		private void detach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver = null;
		}

		/// <summary>
		/// Sets PrinterDriver1 on a configuration added to TerminalConfigurations1.
		/// </summary>
		private void attach_TerminalConfigurations1(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver1 = this;
		}

		/// <summary>
		/// Clears PrinterDriver1 on a configuration removed from TerminalConfigurations1.
		/// </summary>
		private void detach_TerminalConfigurations1(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.PrinterDriver1 = null;
		}
	}
}
#pragma warning restore 1591
