/*
 * Maps one row of dbo.ArticleRemarkHistory: an article, an optional user account, a change time,
 * and internal and external remark texts. Scalar setters skip equal values and otherwise run hook,
 * PropertyChanging, store, PropertyChanged, hook in that order. The Article and UserAccount
 * association setters keep the key fields and the ArticleRemarkHistories collections on both
 * parent types in step. Each raw key setter throws once its reference has been loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleRemarkHistory")]
	public partial class ArticleRemarkHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		/// <summary>
		/// A nullable key where null means no account is linked. The UserAccount setter writes null
		/// here when it is given null.
		/// </summary>
		private System.Nullable<int> _ChangedUserAccountID;
		
		private System.DateTime _ChangedDateTime;
		
		private string _InternalRemarks;
		
		private string _ExternalRemarks;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<UserAccount> _UserAccount;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnChangedUserAccountIDChanging(System.Nullable<int> value);
	partial void OnChangedUserAccountIDChanged();
	partial void OnChangedDateTimeChanging(System.DateTime value);
	partial void OnChangedDateTimeChanged();
	partial void OnInternalRemarksChanging(string value);
	partial void OnInternalRemarksChanged();
	partial void OnExternalRemarksChanging(string value);
	partial void OnExternalRemarksChanged();
	#endregion
		
		public ArticleRemarkHistory()
		{
			this._Article = default(EntityRef<Article>);
			this._UserAccount = default(EntityRef<UserAccount>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL")]
		public int ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					// Once Article is loaded or assigned, only the Article property may move this
					// key. This keeps the cached entity and the key from pointing at different
					// rows.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedUserAccountID", DbType="Int")]
		public System.Nullable<int> ChangedUserAccountID
		{
			get
			{
				return this._ChangedUserAccountID;
			}
			set
			{
				// The comparison uses lifted Nullable semantics. Null against null counts as equal
				// and returns with no events, while null against 5 counts as a change.
				if ((this._ChangedUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._ChangedUserAccountID = value;
					this.SendPropertyChanged("ChangedUserAccountID");
					this.OnChangedUserAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime ChangedDateTime
		{
			get
			{
				return this._ChangedDateTime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind is
				// treated as unchanged and is not stored.
				if ((this._ChangedDateTime != value))
				{
					this.OnChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._ChangedDateTime = value;
					this.SendPropertyChanged("ChangedDateTime");
					this.OnChangedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check on update,
		/// so a concurrent edit to the remarks alone is not reported as a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalRemarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string InternalRemarks
		{
			get
			{
				return this._InternalRemarks;
			}
			set
			{
				// Strings compare by value, and null and an empty string count as different
				// values.
				if ((this._InternalRemarks != value))
				{
					this.OnInternalRemarksChanging(value);
					this.SendPropertyChanging();
					this._InternalRemarks = value;
					this.SendPropertyChanged("InternalRemarks");
					this.OnInternalRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalRemarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalRemarks
		{
			get
			{
				return this._ExternalRemarks;
			}
			set
			{
				if ((this._ExternalRemarks != value))
				{
					this.OnExternalRemarksChanging(value);
					this.SendPropertyChanging();
					this._ExternalRemarks = value;
					this.SendPropertyChanged("ExternalRemarks");
					this.OnExternalRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRemarkHistory", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// If the same account object is assigned again after it has loaded, both tests are
				// false and nothing happens, not even notifications.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						// The old parent's collection drops this row before the new value is
						// attached, so this row sits in at most one Article's
						// ArticleRemarkHistories.
						previousValue.ArticleRemarkHistories.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleRemarkHistories.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ArticleRemarkHistory", Storage="_UserAccount", ThisKey="ChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.ArticleRemarkHistories.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.ArticleRemarkHistories.Add(this);
						// The key is written without its own change notification. Listeners see
						// only UserAccount change, not ChangedUserAccountID.
						this._ChangedUserAccountID = value.ID;
					}
					else
					{
						// Clearing the account sets the key to null. The Article setter instead
						// falls back to 0, because ArticleID is not nullable.
						this._ChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before storing. LINQ to SQL's change tracking listens for this
		/// event to record original values before the first modification.
		/// </summary>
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
				// A new args object is built for each call, carrying the name of the property that
				// changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
