/*
 * Maps one row of the dbo.ReportHistory table for LINQ to SQL, with scalar columns plus links to a
 * UserAccount and a TerminalConfiguration. Every scalar setter follows one sequence: return if the
 * value is unchanged, call the partial Changing hook, raise PropertyChanging, store the field,
 * raise PropertyChanged with the property name, then call the Changed hook. Each link is held
 * twice, as an integer key and as an EntityRef. The reference setters write the key field directly
 * and keep the parent's ReportHistories collection in step, while the key setters throw once the
 * reference has been loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportHistory")]
	public partial class ReportHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared args object with an empty property name serves every PropertyChanging
		/// raise, so nothing is allocated per change; listeners learn that the entity is about to
		/// change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private System.DateTime _ReportDate;
		
		private string _Designation;
		
		private bool _InProgress;
		
		private string _TemporaryFilename;
		
		private byte _FileLocation;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These are partial hooks. One that no other part of this partial class implements is dropped
	/// along with every call to it, so the setters pay nothing for it. LINQ to SQL calls OnLoaded
	/// after reading a row and OnValidate during SubmitChanges.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnUserAccountIDChanging(int value);
	partial void OnUserAccountIDChanged();
	partial void OnTerminalConfigurationIDChanging(int value);
	partial void OnTerminalConfigurationIDChanged();
	partial void OnReportDateChanging(System.DateTime value);
	partial void OnReportDateChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnInProgressChanging(bool value);
	partial void OnInProgressChanged();
	partial void OnTemporaryFilenameChanging(string value);
	partial void OnTemporaryFilenameChanged();
	partial void OnFileLocationChanging(byte value);
	partial void OnFileLocationChanged();
	#endregion
		
		public ReportHistory()
		{
			// Both references start empty and unloaded, which is what lets a new object take raw
			// key values before any related object is set.
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity column: the database assigns the value on insert and AutoSync.OnInsert copies
		/// it back into _ID, so a new object reads 0 until its first submit.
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
				// An equal value makes this a no-op with no events or hooks. In the steps below,
				// listeners see the old value during PropertyChanging and the new one during
				// PropertyChanged; if OnIDChanging throws, nothing has been stored or raised yet.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
		public int UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					// Once UserAccount has been loaded or assigned, changing the key here would
					// make it disagree with the referenced object, so the setter throws and the
					// link must change through the UserAccount property. Setting the same key
					// passes the check above and never reaches this throw.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
					this.OnUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportDate", DbType="DateTime NOT NULL")]
		public System.DateTime ReportDate
		{
			get
			{
				return this._ReportDate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value with equal ticks but a
				// different Kind counts as unchanged and raises nothing.
				if ((this._ReportDate != value))
				{
					this.OnReportDateChanging(value);
					this.SendPropertyChanging();
					this._ReportDate = value;
					this.SendPropertyChanged("ReportDate");
					this.OnReportDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InProgress", DbType="Bit NOT NULL")]
		public bool InProgress
		{
			get
			{
				return this._InProgress;
			}
			set
			{
				if ((this._InProgress != value))
				{
					this.OnInProgressChanging(value);
					this.SendPropertyChanging();
					this._InProgress = value;
					this.SendPropertyChanged("InProgress");
					this.OnInProgressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemporaryFilename", DbType="NVarChar(300)")]
		public string TemporaryFilename
		{
			get
			{
				return this._TemporaryFilename;
			}
			set
			{
				if ((this._TemporaryFilename != value))
				{
					this.OnTemporaryFilenameChanging(value);
					this.SendPropertyChanging();
					this._TemporaryFilename = value;
					this.SendPropertyChanged("TemporaryFilename");
					this.OnTemporaryFilenameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileLocation", DbType="TinyInt NOT NULL")]
		public byte FileLocation
		{
			get
			{
				return this._FileLocation;
			}
			set
			{
				if ((this._FileLocation != value))
				{
					this.OnFileLocationChanging(value);
					this.SendPropertyChanging();
					this._FileLocation = value;
					this.SendPropertyChanged("FileLocation");
					this.OnFileLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_ReportHistory", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				// The second condition lets the body run even when the reference was never loaded
				// or assigned, so assigning null to a fresh object still marks the reference as
				// assigned and zeroes the key. Example: a new row with TerminalConfigurationID 5,
				// then TerminalConfiguration = null, ends with the key at 0 and the key setter
				// locked.
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal so that, if removing from
						// the old parent's collection leads back into this setter with null, the
						// check above sees no change and returns.
						this._TerminalConfiguration.Entity = null;
						previousValue.ReportHistories.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.ReportHistories.Add(this);
						// The key field is written directly, which bypasses the
						// TerminalConfigurationID setter, its throw and its hooks, and only the
						// TerminalConfiguration change event is raised. The ID is read at this
						// moment, so a configuration whose ID is 7 sets the key to 7, while an
						// unsaved one still reading 0 sets 0.
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ReportHistory", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				// This setter follows the same sequence as TerminalConfiguration: it unlinks from
				// the old account's ReportHistories, links to the new account, and copies its ID
				// into the key, or 0 when the new value is null.
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.ReportHistories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.ReportHistories.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount");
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
	}
}
