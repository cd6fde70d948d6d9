/*
 * Maps one row of the dbo.APIToken table to an object for LINQ to SQL. Each column is kept in a
 * private field behind a property. A setter does nothing when the value is unchanged. Otherwise it
 * calls an optional Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and calls an optional Changed hook. The ID columns here are plain integers with
 * no reference object and no foreign-key guard, so any of them can be set at any time.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.APIToken")]
	public partial class APIToken : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// raise. Listeners learn that the object is about to change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private System.Nullable<int> _LoggedUserAccountID;
		
		private string _Version;
		
		private System.DateTime _CreationDate;
		
		private string _AccessToken;
		
		private string _RefreshToken;
		
		private bool _IsActive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// A call to one of these partial hooks is removed when no part of the class gives it a body,
	/// so it costs nothing unless implemented. The Changing hooks see the new value before it is
	/// stored.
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
	partial void OnLoggedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnLoggedUserAccountIDChanged();
	partial void OnVersionChanging(string value);
	partial void OnVersionChanged();
	partial void OnCreationDateChanging(System.DateTime value);
	partial void OnCreationDateChanged();
	partial void OnAccessTokenChanging(string value);
	partial void OnAccessTokenChanged();
	partial void OnRefreshTokenChanging(string value);
	partial void OnRefreshTokenChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public APIToken()
		{
			// Runs after the fields hold their type defaults: 0 for the IDs, null for the strings
			// and LoggedUserAccountID, false for IsActive, DateTime.MinValue for CreationDate.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value. AutoSync.OnInsert has LINQ to SQL copy it back
		/// after the insert, so a new token reads 0 until then.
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
				// Assigning the current value returns here, so no hooks or events run.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					// The changing notice comes before the store, so a change tracker listening to
					// it can record the row before the field is overwritten.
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
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoggedUserAccountID", DbType="Int")]
		public System.Nullable<int> LoggedUserAccountID
		{
			get
			{
				return this._LoggedUserAccountID;
			}
			set
			{
				// The nullable comparison is lifted: null against null counts as equal and null
				// against 5 as different, so clearing an already-null value raises nothing.
				if ((this._LoggedUserAccountID != value))
				{
					this.OnLoggedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._LoggedUserAccountID = value;
					this.SendPropertyChanged("LoggedUserAccountID");
					this.OnLoggedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", DbType="NVarChar(50)")]
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				// String != compares text, not references, so an equal string from another source
				// counts as unchanged.
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// (local versus UTC) counts as unchanged and is not stored.
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessToken", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string AccessToken
		{
			get
			{
				return this._AccessToken;
			}
			set
			{
				// CanBeNull=false and the 200-character limit are declared for the column only;
				// this setter checks neither and stores whatever it is given.
				if ((this._AccessToken != value))
				{
					this.OnAccessTokenChanging(value);
					this.SendPropertyChanging();
					this._AccessToken = value;
					this.SendPropertyChanged("AccessToken");
					this.OnAccessTokenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RefreshToken", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string RefreshToken
		{
			get
			{
				return this._RefreshToken;
			}
			set
			{
				if ((this._RefreshToken != value))
				{
					this.OnRefreshTokenChanging(value);
					this.SendPropertyChanging();
					this._RefreshToken = value;
					this.SendPropertyChanged("RefreshToken");
					this.OnRefreshTokenChanged();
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
				// A fresh args object carries the property name, so listeners can tell which
				// property changed, unlike with the changing notice.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
