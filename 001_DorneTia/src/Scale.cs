/*
 * Maps one row of dbo.Scale for LINQ to SQL. The row holds a designation, four escape-sequence
 * strings, the position, length and decimal count of a weight value, an active flag, a response
 * timeout and a wait flag, plus the terminal configurations that refer to it. Each scalar setter
 * does nothing when the value is unchanged; otherwise it runs the Changing hook, PropertyChanging,
 * the write, PropertyChanged and the Changed hook in that order. Every column is marked
 * UpdateCheck.Never, so update conflict checks rest on the DBTimeStamp rowversion alone. Adding to
 * or removing from TerminalConfigurations calls back into this class to fix each child's Scale
 * reference.
 */
namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Scale")]
	public partial class Scale : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Created once and shared, so raising PropertyChanging never allocates; handlers receive
		/// String.Empty rather than the property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _Designation;

		/// <summary>
		/// The four escape-sequence columns are nullable VarChar(300). Nothing in this class checks
		/// their content or their length against that limit.
		/// </summary>
		private string _InitEscapeSequence;

		private string _AskWeightEscapeSequence;

		private string _WeightStartEscapeSequence;

		private string _WeightEndEscapeSequence;

		/// <summary>
		/// Stored as TinyInt, so WeightStartPosition and WeightLength each range 0–255. The setters
		/// accept any byte and never check the two against each other.
		/// </summary>
		private byte _WeightStartPosition;

		private byte _WeightLength;

		/// <summary>
		/// Maps to SmallInt; the setter passes a negative count through unchecked.
		/// </summary>
		private short _WeightDecimalsCount;

		/// <summary>
		/// Row version that the database writes; see DBTimeStamp for how it is kept current.
		/// </summary>
		private Binary _DBTimeStamp;

		private bool _IsActive;

		/// <summary>
		/// A plain int with no unit or range check in this class.
		/// </summary>
		private int _WaitResponseTimeout;

		private bool _WaitForStartEscapeSequence;

		/// <summary>
		/// Children whose ScaleID refers to this row. The constructor creates the set with the
		/// attach and detach callbacks below, and the field is never replaced.
		/// </summary>
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;

		#region Extensibility Method Definitions
		/// <summary>
		/// The constructor calls OnLoaded. Every other hook pairs a Changing call that sees the new
		/// value with a Changed call after the write.
		/// </summary>
		partial void OnLoaded();
		partial void OnIDChanged();
		partial void OnIDChanging(int value);
		partial void OnDesignationChanged();
		partial void OnDesignationChanging(string value);
		partial void OnInitEscapeSequenceChanged();
		partial void OnInitEscapeSequenceChanging(string value);
		partial void OnAskWeightEscapeSequenceChanged();
		partial void OnAskWeightEscapeSequenceChanging(string value);
		partial void OnWeightStartEscapeSequenceChanged();
		partial void OnWeightStartEscapeSequenceChanging(string value);
		partial void OnWeightEndEscapeSequenceChanged();
		partial void OnWeightEndEscapeSequenceChanging(string value);
		partial void OnWeightStartPositionChanged();
		partial void OnWeightStartPositionChanging(byte value);
		partial void OnWeightLengthChanged();
		partial void OnWeightLengthChanging(byte value);
		partial void OnWeightDecimalsCountChanged();
		partial void OnWeightDecimalsCountChanging(short value);
		partial void OnDBTimeStampChanged();
		partial void OnDBTimeStampChanging(Binary value);
		partial void OnIsActiveChanged();
		partial void OnIsActiveChanging(bool value);
		partial void OnWaitResponseTimeoutChanged();
		partial void OnWaitResponseTimeoutChanging(int value);
		partial void OnWaitForStartEscapeSequenceChanged();
		partial void OnWaitForStartEscapeSequenceChanging(bool value);
		#endregion

		/// <summary>
		/// The EntitySet must exist before anything can be added to it, so it is built first;
		/// OnLoaded runs last, once the set is ready.
		/// </summary>
		public Scale() {
			_TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
			OnLoaded();
		}

		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies it back into _ID after
		/// the insert, so it reads 0 before then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				// An equal value triggers no hooks or events, so the row is not marked changed.
				if ((this._ID != value)) {
					this.OnIDChanging(value);
					// Fired before the write so a change tracker can snapshot the original values.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		/// <summary>
		/// Required NVarChar(50) column; CanBeNull=false matches NOT NULL, though the setter itself
		/// does not reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation {
			get {
				return this._Designation;
			}
			set {
				if ((this._Designation != value)) {
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string InitEscapeSequence {
			get {
				return this._InitEscapeSequence;
			}
			set {
				if ((this._InitEscapeSequence != value)) {
					this.OnInitEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._InitEscapeSequence = value;
					this.SendPropertyChanged("InitEscapeSequence");
					this.OnInitEscapeSequenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskWeightEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string AskWeightEscapeSequence {
			get {
				return this._AskWeightEscapeSequence;
			}
			set {
				if ((this._AskWeightEscapeSequence != value)) {
					this.OnAskWeightEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._AskWeightEscapeSequence = value;
					this.SendPropertyChanged("AskWeightEscapeSequence");
					this.OnAskWeightEscapeSequenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightStartEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string WeightStartEscapeSequence {
			get {
				return this._WeightStartEscapeSequence;
			}
			set {
				if ((this._WeightStartEscapeSequence != value)) {
					this.OnWeightStartEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._WeightStartEscapeSequence = value;
					this.SendPropertyChanged("WeightStartEscapeSequence");
					this.OnWeightStartEscapeSequenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightEndEscapeSequence", DbType="VarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string WeightEndEscapeSequence {
			get {
				return this._WeightEndEscapeSequence;
			}
			set {
				if ((this._WeightEndEscapeSequence != value)) {
					this.OnWeightEndEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._WeightEndEscapeSequence = value;
					this.SendPropertyChanged("WeightEndEscapeSequence");
					this.OnWeightEndEscapeSequenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightStartPosition", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WeightStartPosition {
			get {
				return this._WeightStartPosition;
			}
			set {
				if ((this._WeightStartPosition != value)) {
					this.OnWeightStartPositionChanging(value);
					this.SendPropertyChanging();
					this._WeightStartPosition = value;
					this.SendPropertyChanged("WeightStartPosition");
					this.OnWeightStartPositionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightLength", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WeightLength {
			get {
				return this._WeightLength;
			}
			set {
				if ((this._WeightLength != value)) {
					this.OnWeightLengthChanging(value);
					this.SendPropertyChanging();
					this._WeightLength = value;
					this.SendPropertyChanged("WeightLength");
					this.OnWeightLengthChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightDecimalsCount", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short WeightDecimalsCount {
			get {
				return this._WeightDecimalsCount;
			}
			set {
				if ((this._WeightDecimalsCount != value)) {
					this.OnWeightDecimalsCountChanging(value);
					this.SendPropertyChanging();
					this._WeightDecimalsCount = value;
					this.SendPropertyChanged("WeightDecimalsCount");
					this.OnWeightDecimalsCountChanged();
				}
			}
		}

		/// <summary>
		/// IsVersion makes this the column compared on update and delete, and AutoSync.Always
		/// reloads it after every insert and update. An edit made on a stale copy therefore ends in
		/// a change conflict at submit time instead of silently overwriting a newer row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary DBTimeStamp {
			get {
				return this._DBTimeStamp;
			}
			set {
				if ((this._DBTimeStamp != value)) {
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsActive {
			get {
				return this._IsActive;
			}
			set {
				if ((this._IsActive != value)) {
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WaitResponseTimeout", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WaitResponseTimeout {
			get {
				return this._WaitResponseTimeout;
			}
			set {
				if ((this._WaitResponseTimeout != value)) {
					this.OnWaitResponseTimeoutChanging(value);
					this.SendPropertyChanging();
					this._WaitResponseTimeout = value;
					this.SendPropertyChanged("WaitResponseTimeout");
					this.OnWaitResponseTimeoutChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WaitForStartEscapeSequence", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WaitForStartEscapeSequence {
			get {
				return this._WaitForStartEscapeSequence;
			}
			set {
				if ((this._WaitForStartEscapeSequence != value)) {
					this.OnWaitForStartEscapeSequenceChanging(value);
					this.SendPropertyChanging();
					this._WaitForStartEscapeSequence = value;
					this.SendPropertyChanged("WaitForStartEscapeSequence");
					this.OnWaitForStartEscapeSequenceChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link from this row's ID to TerminalConfiguration.ScaleID; the foreign key
		/// lives on the child side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Scale_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="ScaleID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations {
			get {
				return this._TerminalConfigurations;
			}
			set {
				// Assign copies the given items into the existing set instead of swapping the
				// field, so the constructor's attach and detach callbacks still run for each item
				// added or removed.
				this._TerminalConfigurations.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter and both collection callbacks; it does nothing when no handler is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args on each call because, unlike the changing event, it names the
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a configuration is added. It raises this scale's changing
		/// event, then points the child's Scale at this row so both sides agree.
		/// </summary>
		private void attach_TerminalConfigurations(TerminalConfiguration entity) {
			this.SendPropertyChanging();
			entity.Scale = this;
		}
		
		/// <summary>
		/// Called when a configuration is removed; it clears the child's Scale reference so the
		/// child no longer points here.
		/// </summary>
		private void detach_TerminalConfigurations(TerminalConfiguration entity) {
			this.SendPropertyChanging();
			entity.Scale = null;
		}
	}
}
