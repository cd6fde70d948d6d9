#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Idiom")]
	public partial class Idiom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private System.Data.Linq.Binary _Picture;
		
		private System.Data.Linq.Binary _DBStimeStamp;
		
		private string _Monday;
		
		private string _Tuesday;
		
		private string _Wednesday;
		
		private string _Thursday;
		
		private string _Friday;
		
		private string _Saturday;
		
		private string _Sunday;
		
		private EntitySet<ArticleIdiom> _ArticleIdioms;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<MenuArticleGroupIdiom> _MenuArticleGroupIdioms;
		
		private EntitySet<MenuIdiom> _MenuIdioms;
		
		public Idiom()
		{
			this._ArticleIdioms = new EntitySet<ArticleIdiom>(new Action<ArticleIdiom>(this.attach_ArticleIdioms), new Action<ArticleIdiom>(this.detach_ArticleIdioms));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._MenuArticleGroupIdioms = new EntitySet<MenuArticleGroupIdiom>(new Action<MenuArticleGroupIdiom>(this.attach_MenuArticleGroupIdioms), new Action<MenuArticleGroupIdiom>(this.detach_MenuArticleGroupIdioms));
			this._MenuIdioms = new EntitySet<MenuIdiom>(new Action<MenuIdiom>(this.attach_MenuIdioms), new Action<MenuIdiom>(this.detach_MenuIdioms));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(3) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(25) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Picture", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBStimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBStimeStamp
		{
			get
			{
				return this._DBStimeStamp;
			}
			set
			{
				if ((this._DBStimeStamp != value))
				{
					this.SendPropertyChanging();
					this._DBStimeStamp = value;
					this.SendPropertyChanged("DBStimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Monday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Monday
		{
			get
			{
				return this._Monday;
			}
			set
			{
				if ((this._Monday != value))
				{
					this.SendPropertyChanging();
					this._Monday = value;
					this.SendPropertyChanged("Monday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tuesday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Tuesday
		{
			get
			{
				return this._Tuesday;
			}
			set
			{
				if ((this._Tuesday != value))
				{
					this.SendPropertyChanging();
					this._Tuesday = value;
					this.SendPropertyChanged("Tuesday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Wednesday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Wednesday
		{
			get
			{
				return this._Wednesday;
			}
			set
			{
				if ((this._Wednesday != value))
				{
					this.SendPropertyChanging();
					this._Wednesday = value;
					this.SendPropertyChanged("Wednesday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Thursday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Thursday
		{
			get
			{
				return this._Thursday;
			}
			set
			{
				if ((this._Thursday != value))
				{
					this.SendPropertyChanging();
					this._Thursday = value;
					this.SendPropertyChanged("Thursday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Friday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Friday
		{
			get
			{
				return this._Friday;
			}
			set
			{
				if ((this._Friday != value))
				{
					this.SendPropertyChanging();
					this._Friday = value;
					this.SendPropertyChanged("Friday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Saturday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Saturday
		{
			get
			{
				return this._Saturday;
			}
			set
			{
				if ((this._Saturday != value))
				{
					this.SendPropertyChanging();
					this._Saturday = value;
					this.SendPropertyChanged("Saturday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sunday", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Sunday
		{
			get
			{
				return this._Sunday;
			}
			set
			{
				if ((this._Sunday != value))
				{
					this.SendPropertyChanging();
					this._Sunday = value;
					this.SendPropertyChanged("Sunday");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_ArticleIdiom", Storage="_ArticleIdioms", ThisKey="ID", OtherKey="IdiomID")]
		public EntitySet<ArticleIdiom> ArticleIdioms
		{
			get
			{
				return this._ArticleIdioms;
			}
			set
			{
				this._ArticleIdioms.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="IdiomID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_MenuArticleGroupIdiom", Storage="_MenuArticleGroupIdioms", ThisKey="ID", OtherKey="IdiomID")]
		public EntitySet<MenuArticleGroupIdiom> MenuArticleGroupIdioms
		{
			get
			{
				return this._MenuArticleGroupIdioms;
			}
			set
			{
				this._MenuArticleGroupIdioms.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_MenuIdiom", Storage="_MenuIdioms", ThisKey="ID", OtherKey="IdiomID")]
		public EntitySet<MenuIdiom> MenuIdioms
		{
			get
			{
				return this._MenuIdioms;
			}
			set
			{
				this._MenuIdioms.Assign(value);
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
		
		private void attach_ArticleIdioms(ArticleIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = this;
		}
		
		private void detach_ArticleIdioms(ArticleIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = null;
		}
		
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = null;
		}
		
		private void attach_MenuArticleGroupIdioms(MenuArticleGroupIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = this;
		}
		
		private void detach_MenuArticleGroupIdioms(MenuArticleGroupIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = null;
		}
		
		private void attach_MenuIdioms(MenuIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = this;
		}
		
		private void detach_MenuIdioms(MenuIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Idiom = null;
		}
	}
}
#pragma warning restore 1591
