/*
 * Maps one row of dbo.ArticleComission to an object LINQ to SQL can track: a byte type code, a
 * decimal lower and upper bound and a float percentage for one Article. When a value changes, each
 * column setter runs the partial Changing hook, PropertyChanging, the field write, PropertyChanged
 * and the partial Changed hook, in that order. The Article setter keeps the reference, the
 * Article's ArticleComissions collection and the ArticleID key in step. ArticleID can be set by
 * number only while no Article is loaded or assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleComission")]
	public partial class ArticleComission : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty name, so PropertyChanging never says which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private byte _ComissionType;
		
		private decimal _LowerBound;
		
		private decimal _UpperBound;
		
		private float _Percentage;
		
		private EntityRef<Article> _Article;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnComissionTypeChanging(byte value);
	partial void OnComissionTypeChanged();
	partial void OnLowerBoundChanging(decimal value);
	partial void OnLowerBoundChanged();
	partial void OnUpperBoundChanging(decimal value);
	partial void OnUpperBoundChanged();
	partial void OnPercentageChanging(float value);
	partial void OnPercentageChanged();
	#endregion
		
		/// <summary>
		/// The only association is the parent Article, so there are no child sets to wire, and the
		/// reference starts neither loaded nor assigned.
		/// </summary>
		public ArticleComission()
		{
			this._Article = default(EntityRef<Article>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key, read back from the database after an insert through AutoSync.OnInsert.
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
					// Throws once the Article reference is loaded or assigned. To change the key,
					// assign Article, which also updates ArticleID.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComissionType", DbType="TinyInt NOT NULL")]
		public byte ComissionType
		{
			get
			{
				return this._ComissionType;
			}
			set
			{
				if ((this._ComissionType != value))
				{
					this.OnComissionTypeChanging(value);
					this.SendPropertyChanging();
					this._ComissionType = value;
					this.SendPropertyChanged("ComissionType");
					this.OnComissionTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing here checks that LowerBound stays at or below UpperBound; each bound is set on
		/// its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerBound", DbType="Decimal(18,6) NOT NULL")]
		public decimal LowerBound
		{
			get
			{
				return this._LowerBound;
			}
			set
			{
				if ((this._LowerBound != value))
				{
					this.OnLowerBoundChanging(value);
					this.SendPropertyChanging();
					this._LowerBound = value;
					this.SendPropertyChanged("LowerBound");
					this.OnLowerBoundChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpperBound", DbType="Decimal(18,6) NOT NULL")]
		public decimal UpperBound
		{
			get
			{
				return this._UpperBound;
			}
			set
			{
				if ((this._UpperBound != value))
				{
					this.OnUpperBoundChanging(value);
					this.SendPropertyChanging();
					this._UpperBound = value;
					this.SendPropertyChanged("UpperBound");
					this.OnUpperBoundChanged();
				}
			}
		}
		
		/// <summary>
		/// Real maps to float. Because NaN != NaN is true, assigning NaN counts as a change and
		/// raises events every time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL")]
		public float Percentage
		{
			get
			{
				return this._Percentage;
			}
			set
			{
				if ((this._Percentage != value))
				{
					this.OnPercentageChanging(value);
					this.SendPropertyChanging();
					this._Percentage = value;
					this.SendPropertyChanged("Percentage");
					this.OnPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComission", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				// Runs on a real change or on the first assignment. The old Article loses this row
				// from ArticleComissions before the new one gains it, and the key follows the new
				// Article's ID, or becomes 0 for null.
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticleComissions.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleComissions.Add(this);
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every write with the shared empty-name args, and only when someone has
		/// subscribed.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
