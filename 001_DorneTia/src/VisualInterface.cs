/*
 * Maps one row of the dbo.VisualInterface table to an object for LINQ to SQL and reports every
 * change to its columns so the data context can track edits. Each column property stores its value
 * in a private field named in its Storage mapping, and the setter is the only place that raises
 * change events. When a setter gets a new value, it raises PropertyChanging, then assigns, then
 * raises PropertyChanged. The TerminalConfigurations set holds the rows that point back to this
 * one through VisualInterfaceID. Two callbacks passed to that set keep each child's
 * VisualInterface property pointing at this object.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VisualInterface")]
	public partial class VisualInterface : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is sent with every PropertyChanging event, so a handler cannot learn
		/// from it which property is about to change. Only PropertyChanged carries the real name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key that the database generates. It stays 0 on a new object until an insert is
		/// submitted and the value is read back.
		/// </summary>
		private int _ID;

		/// <summary>
		/// Declared NOT NULL and limited to 50 characters in the database. The class itself
		/// enforces neither rule.
		/// </summary>
		private string _Designation;

		private bool _IsActive;

		/// <summary>
		/// Byte fields map to TinyInt columns, so they can only hold 0 to 255 and a wider value
		/// cannot be stored without a cast.
		/// </summary>
		private byte _ArticleVisibleSalePrices;

		private byte _DocumentIssueVisibleLines;

		private byte _DocumentPaymentVisibleLines;

		/// <summary>
		/// Int columns such as this one take the full signed 32-bit range. No setter checks for
		/// negative or zero values.
		/// </summary>
		private int _MaximumReportQueryWindowHeight;

		private bool _OpenReportWindowExternally;

		/// <summary>
		/// InventoryVisibleLines is the only column here that may be NULL, so it is the only value
		/// field declared as a nullable type.
		/// </summary>
		private System.Nullable<byte> _InventoryVisibleLines;

		private byte _POSNumberOfVisibleArticleColumns;

		private byte _POSNumberOfVisibleArticleRows;

		private byte _POSNumberOfVisibleFamilyColumns;

		private byte _POSNumberOfVisibleFamilyRows;

		private byte _POSNumberOfVisiblePaymentValuesColumns;

		private byte _POSNumberOfVisiblePaymentValuesRows;

		private byte _POSNumberOfVisiblePaymentTypesColumns;

		private byte _POSNumberOfVisiblePaymentTypesRows;

		private byte _POSNumberOfVisibleTablesColumns;

		/// <summary>
		/// Stored as a 4-byte Real, matching float. It is paired with the byte column that follows,
		/// which is kept separately and never checked against it.
		/// </summary>
		private float _POSFamilyPanelHeight;

		private byte _POSFamilyPanelHeightValueType;

		private int _POSFontSizeForArticlesButtons;

		private int _POSFontSizeForFamiliesButtons;

		private int _POSFontSizeForPaymentValuesButtons;

		private int _POSFontSizeForPaymentTypesButtons;

		private int _POSFontSizeForTablesButtons;

		/// <summary>
		/// Mapped to TinyInt like the other byte settings. No code here gives meaning to its
		/// values.
		/// </summary>
		private byte _MobileUse;

		private byte _POSScrollbarWidth;

		private byte _POSScrollbarOpacity;

		private byte _FileListNumberOfRows;

		/// <summary>
		/// Child rows whose VisualInterfaceID equals this ID. The set is created once in the
		/// constructor and is never replaced.
		/// </summary>
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;

		#region Constructors
		public VisualInterface()
		{
			// Passes the attach and detach callbacks to the set. Because of this, adding a
			// TerminalConfiguration to the set also sets its VisualInterface to this object, and
			// removing one clears it. Without them the child's foreign key side would not follow
			// changes made through this collection.
			this._TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
		}
		#endregion
		
		/// <summary>
		/// AutoSync.OnInsert together with IsDbGenerated tells LINQ to SQL to copy the generated
		/// identity into _ID after an insert. Since Storage names the field, loading from the
		/// database writes _ID directly and raises no events.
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
				// The inequality guard means that assigning the current value raises no events.
				// The object is then not flagged as changed, so no needless UPDATE is issued for
				// it.
				if ((this._ID != value))
				{
					// PropertyChanging must fire before the field is written. A change tracker
					// listening to it can then copy the original values while they are still
					// intact. Raising it after the write would lose the old value.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false records the NOT NULL rule in the mapping, but the setter below accepts
		/// null without complaint.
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
				// String != compares contents, not references. Assigning a different string object
				// with the same characters, such as "Main" built at run time, raises no events.
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleVisibleSalePrices", DbType="TinyInt NOT NULL")]
		public byte ArticleVisibleSalePrices
		{
			get
			{
				return this._ArticleVisibleSalePrices;
			}
			set
			{
				if ((this._ArticleVisibleSalePrices != value))
				{
					this.SendPropertyChanging();
					this._ArticleVisibleSalePrices = value;
					this.SendPropertyChanged("ArticleVisibleSalePrices");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentIssueVisibleLines", DbType="TinyInt NOT NULL")]
		public byte DocumentIssueVisibleLines
		{
			get
			{
				return this._DocumentIssueVisibleLines;
			}
			set
			{
				if ((this._DocumentIssueVisibleLines != value))
				{
					this.SendPropertyChanging();
					this._DocumentIssueVisibleLines = value;
					this.SendPropertyChanged("DocumentIssueVisibleLines");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentPaymentVisibleLines", DbType="TinyInt NOT NULL")]
		public byte DocumentPaymentVisibleLines
		{
			get
			{
				return this._DocumentPaymentVisibleLines;
			}
			set
			{
				if ((this._DocumentPaymentVisibleLines != value))
				{
					this.SendPropertyChanging();
					this._DocumentPaymentVisibleLines = value;
					this.SendPropertyChanged("DocumentPaymentVisibleLines");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumReportQueryWindowHeight", DbType="Int NOT NULL")]
		public int MaximumReportQueryWindowHeight
		{
			get
			{
				return this._MaximumReportQueryWindowHeight;
			}
			set
			{
				if ((this._MaximumReportQueryWindowHeight != value))
				{
					this.SendPropertyChanging();
					this._MaximumReportQueryWindowHeight = value;
					this.SendPropertyChanged("MaximumReportQueryWindowHeight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenReportWindowExternally", DbType="Bit NOT NULL")]
		public bool OpenReportWindowExternally
		{
			get
			{
				return this._OpenReportWindowExternally;
			}
			set
			{
				if ((this._OpenReportWindowExternally != value))
				{
					this.SendPropertyChanging();
					this._OpenReportWindowExternally = value;
					this.SendPropertyChanged("OpenReportWindowExternally");
				}
			}
		}
		
		/// <summary>
		/// Maps to a TinyInt column that allows NULL, so the property uses byte? and a database
		/// NULL arrives here as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryVisibleLines", DbType="TinyInt")]
		public byte? InventoryVisibleLines
		{
			get
			{
				return this._InventoryVisibleLines;
			}
			set
			{
				// The lifted != on byte? treats null and null as equal but null and 0 as
				// different. Going from null to 0 raises both events, while setting null twice
				// raises none.
				if ((this._InventoryVisibleLines != value))
				{
					this.SendPropertyChanging();
					this._InventoryVisibleLines = value;
					this.SendPropertyChanged("InventoryVisibleLines");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisibleArticleColumns", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisibleArticleColumns
		{
			get
			{
				return this._POSNumberOfVisibleArticleColumns;
			}
			set
			{
				if ((this._POSNumberOfVisibleArticleColumns != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisibleArticleColumns = value;
					this.SendPropertyChanged("POSNumberOfVisibleArticleColumns");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisibleArticleRows", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisibleArticleRows
		{
			get
			{
				return this._POSNumberOfVisibleArticleRows;
			}
			set
			{
				if ((this._POSNumberOfVisibleArticleRows != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisibleArticleRows = value;
					this.SendPropertyChanged("POSNumberOfVisibleArticleRows");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisibleFamilyColumns", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisibleFamilyColumns
		{
			get
			{
				return this._POSNumberOfVisibleFamilyColumns;
			}
			set
			{
				if ((this._POSNumberOfVisibleFamilyColumns != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisibleFamilyColumns = value;
					this.SendPropertyChanged("POSNumberOfVisibleFamilyColumns");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisibleFamilyRows", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisibleFamilyRows
		{
			get
			{
				return this._POSNumberOfVisibleFamilyRows;
			}
			set
			{
				if ((this._POSNumberOfVisibleFamilyRows != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisibleFamilyRows = value;
					this.SendPropertyChanged("POSNumberOfVisibleFamilyRows");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisiblePaymentValuesColumns", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisiblePaymentValuesColumns
		{
			get
			{
				return this._POSNumberOfVisiblePaymentValuesColumns;
			}
			set
			{
				if ((this._POSNumberOfVisiblePaymentValuesColumns != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisiblePaymentValuesColumns = value;
					this.SendPropertyChanged("POSNumberOfVisiblePaymentValuesColumns");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisiblePaymentValuesRows", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisiblePaymentValuesRows
		{
			get
			{
				return this._POSNumberOfVisiblePaymentValuesRows;
			}
			set
			{
				if ((this._POSNumberOfVisiblePaymentValuesRows != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisiblePaymentValuesRows = value;
					this.SendPropertyChanged("POSNumberOfVisiblePaymentValuesRows");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisiblePaymentTypesColumns", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisiblePaymentTypesColumns
		{
			get
			{
				return this._POSNumberOfVisiblePaymentTypesColumns;
			}
			set
			{
				if ((this._POSNumberOfVisiblePaymentTypesColumns != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisiblePaymentTypesColumns = value;
					this.SendPropertyChanged("POSNumberOfVisiblePaymentTypesColumns");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisiblePaymentTypesRows", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisiblePaymentTypesRows
		{
			get
			{
				return this._POSNumberOfVisiblePaymentTypesRows;
			}
			set
			{
				if ((this._POSNumberOfVisiblePaymentTypesRows != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisiblePaymentTypesRows = value;
					this.SendPropertyChanged("POSNumberOfVisiblePaymentTypesRows");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSNumberOfVisibleTablesColumns", DbType="TinyInt NOT NULL")]
		public byte POSNumberOfVisibleTablesColumns
		{
			get
			{
				return this._POSNumberOfVisibleTablesColumns;
			}
			set
			{
				if ((this._POSNumberOfVisibleTablesColumns != value))
				{
					this.SendPropertyChanging();
					this._POSNumberOfVisibleTablesColumns = value;
					this.SendPropertyChanged("POSNumberOfVisibleTablesColumns");
				}
			}
		}
		
		/// <summary>
		/// The value is a float, so the equality check in the setter follows floating-point rules
		/// rather than exact bit matching.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFamilyPanelHeight", DbType="Real NOT NULL")]
		public float POSFamilyPanelHeight
		{
			get
			{
				return this._POSFamilyPanelHeight;
			}
			set
			{
				// NaN never equals itself, so NaN != NaN is true. Assigning NaN when the field
				// already holds NaN still raises both events each time. Positive and negative zero
				// compare equal, so swapping one for the other raises nothing.
				if ((this._POSFamilyPanelHeight != value))
				{
					this.SendPropertyChanging();
					this._POSFamilyPanelHeight = value;
					this.SendPropertyChanged("POSFamilyPanelHeight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFamilyPanelHeightValueType", DbType="TinyInt NOT NULL")]
		public byte POSFamilyPanelHeightValueType
		{
			get
			{
				return this._POSFamilyPanelHeightValueType;
			}
			set
			{
				if ((this._POSFamilyPanelHeightValueType != value))
				{
					this.SendPropertyChanging();
					this._POSFamilyPanelHeightValueType = value;
					this.SendPropertyChanged("POSFamilyPanelHeightValueType");
				}
			}
		}
		
		/// <summary>
		/// Font sizes are stored as plain int columns, and no range or minimum is checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFontSizeForArticlesButtons", DbType="Int NOT NULL")]
		public int POSFontSizeForArticlesButtons
		{
			get
			{
				return this._POSFontSizeForArticlesButtons;
			}
			set
			{
				if ((this._POSFontSizeForArticlesButtons != value))
				{
					this.SendPropertyChanging();
					this._POSFontSizeForArticlesButtons = value;
					this.SendPropertyChanged("POSFontSizeForArticlesButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFontSizeForFamiliesButtons", DbType="Int NOT NULL")]
		public int POSFontSizeForFamiliesButtons
		{
			get
			{
				return this._POSFontSizeForFamiliesButtons;
			}
			set
			{
				if ((this._POSFontSizeForFamiliesButtons != value))
				{
					this.SendPropertyChanging();
					this._POSFontSizeForFamiliesButtons = value;
					this.SendPropertyChanged("POSFontSizeForFamiliesButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFontSizeForPaymentValuesButtons", DbType="Int NOT NULL")]
		public int POSFontSizeForPaymentValuesButtons
		{
			get
			{
				return this._POSFontSizeForPaymentValuesButtons;
			}
			set
			{
				if ((this._POSFontSizeForPaymentValuesButtons != value))
				{
					this.SendPropertyChanging();
					this._POSFontSizeForPaymentValuesButtons = value;
					this.SendPropertyChanged("POSFontSizeForPaymentValuesButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFontSizeForPaymentTypesButtons", DbType="Int NOT NULL")]
		public int POSFontSizeForPaymentTypesButtons
		{
			get
			{
				return this._POSFontSizeForPaymentTypesButtons;
			}
			set
			{
				if ((this._POSFontSizeForPaymentTypesButtons != value))
				{
					this.SendPropertyChanging();
					this._POSFontSizeForPaymentTypesButtons = value;
					this.SendPropertyChanged("POSFontSizeForPaymentTypesButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFontSizeForTablesButtons", DbType="Int NOT NULL")]
		public int POSFontSizeForTablesButtons
		{
			get
			{
				return this._POSFontSizeForTablesButtons;
			}
			set
			{
				if ((this._POSFontSizeForTablesButtons != value))
				{
					this.SendPropertyChanging();
					this._POSFontSizeForTablesButtons = value;
					this.SendPropertyChanged("POSFontSizeForTablesButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobileUse", DbType="TinyInt NOT NULL")]
		public byte MobileUse
		{
			get
			{
				return this._MobileUse;
			}
			set
			{
				if ((this._MobileUse != value))
				{
					this.SendPropertyChanging();
					this._MobileUse = value;
					this.SendPropertyChanged("MobileUse");
				}
			}
		}
		
		/// <summary>
		/// Like the other byte settings, it is limited to 0 to 255 by its type, with nothing
		/// further checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSScrollbarWidth", DbType="TinyInt NOT NULL")]
		public byte POSScrollbarWidth
		{
			get
			{
				return this._POSScrollbarWidth;
			}
			set
			{
				if ((this._POSScrollbarWidth != value))
				{
					this.SendPropertyChanging();
					this._POSScrollbarWidth = value;
					this.SendPropertyChanged("POSScrollbarWidth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSScrollbarOpacity", DbType="TinyInt NOT NULL")]
		public byte POSScrollbarOpacity
		{
			get
			{
				return this._POSScrollbarOpacity;
			}
			set
			{
				if ((this._POSScrollbarOpacity != value))
				{
					this.SendPropertyChanging();
					this._POSScrollbarOpacity = value;
					this.SendPropertyChanged("POSScrollbarOpacity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileListNumberOfRows", DbType="TinyInt NOT NULL")]
		public byte FileListNumberOfRows
		{
			get
			{
				return this._FileListNumberOfRows;
			}
			set
			{
				if ((this._FileListNumberOfRows != value))
				{
					this.SendPropertyChanging();
					this._FileListNumberOfRows = value;
					this.SendPropertyChanged("FileListNumberOfRows");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: this row's ID is matched against VisualInterfaceID on
		/// TerminalConfiguration. The association name is the one the child side uses for the same
		/// relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VisualInterface_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="VisualInterfaceID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this._TerminalConfigurations;
			}
			set
			{
				// Assign replaces the set's contents instead of swapping in a new set object. The
				// callbacks wired in the constructor therefore stay in force for the new items.
				this._TerminalConfigurations.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised before any mapped column changes, and before a child is attached or detached.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column's field has been updated, carrying that column's property name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so that a derived class can change how notifications go out. With no subscriber
		/// the method does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every caller gets the same shared argument object instead of a new one per call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Only the column setters call this, each passing its own property name as a literal. A
		/// misspelled name would still be sent as is.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is made for each notification because each one carries a
				// different property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when a child is added. Raising PropertyChanging first marks this
		/// parent as modified before the child's back-reference is changed.
		/// </summary>
		private void attach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			// Setting the child's VisualInterface to this object lets the relationship and its
			// foreign key be resolved from the child's side when changes are submitted.
			entity.VisualInterface = this;
		}

		/// <summary>
		/// Called by the EntitySet when a child is removed, mirroring attach: first the changing
		/// notification, then the back-reference is cleared.
		/// </summary>
		private void detach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			// Clearing the back-reference leaves the child without a parent. What happens to it on
			// submit is decided by how the child side handles a null reference.
			entity.VisualInterface = null;
		}
	}
}
