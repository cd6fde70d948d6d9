/*
 * Maps a dbo.Area row for LINQ to SQL: an area code, designation, delivery time in minutes,
 * optional delivery article and active flag. It is the referenced side of two collections.
 * DocumentHeaders joins on their EntityAreaID and Entities joins on their AreaID. Each is an
 * EntitySet whose attach and detach callbacks repoint the child's Area reference. It is also the
 * referencing side of one optional link. DeliveryArticleID names an Article, mirrored by the
 * Article reference, whose setter keeps the nullable ID and the article's Areas collection in
 * step.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Area")]
	public partial class Area : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _AreaCode;
		
		private string _Designation;
		
		private int _DeliveryTimeInMinutes;
		
		/// <summary>
		/// Null when no delivery article is set.
		/// </summary>
		private System.Nullable<int> _DeliveryArticleID;
		
		private bool _IsActive;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<Entity> _Entities;
		
		/// <summary>
		/// The optional article reference stays at its default until loaded or assigned, unlike the
		/// two collections, which are built in the constructor.
		/// </summary>
		private EntityRef<Article> _Article;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnAreaCodeChanging(string value);
	partial void OnAreaCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnDeliveryTimeInMinutesChanging(int value);
	partial void OnDeliveryTimeInMinutesChanged();
	partial void OnDeliveryArticleIDChanging(System.Nullable<int> value);
	partial void OnDeliveryArticleIDChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public Area()
		{
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._Article = default(EntityRef<Article>);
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
		
		/// <summary>
		/// Limited to 10 characters by the column type; the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaCode", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string AreaCode
		{
			get
			{
				return this._AreaCode;
			}
			set
			{
				if ((this._AreaCode != value))
				{
					this.OnAreaCodeChanging(value);
					this.SendPropertyChanging();
					this._AreaCode = value;
					this.SendPropertyChanged("AreaCode");
					this.OnAreaCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryTimeInMinutes", DbType="Int NOT NULL")]
		public int DeliveryTimeInMinutes
		{
			get
			{
				return this._DeliveryTimeInMinutes;
			}
			set
			{
				if ((this._DeliveryTimeInMinutes != value))
				{
					this.OnDeliveryTimeInMinutesChanging(value);
					this.SendPropertyChanging();
					this._DeliveryTimeInMinutes = value;
					this.SendPropertyChanged("DeliveryTimeInMinutes");
					this.OnDeliveryTimeInMinutesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryArticleID", DbType="Int")]
		public System.Nullable<int> DeliveryArticleID
		{
			get
			{
				return this._DeliveryArticleID;
			}
			set
			{
				// The lifted comparison treats null to null as no change. Any real change,
				// including a change to null, throws while the Article reference is loaded or set.
				if ((this._DeliveryArticleID != value))
				{
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDeliveryArticleIDChanging(value);
					this.SendPropertyChanging();
					this._DeliveryArticleID = value;
					this.SendPropertyChanged("DeliveryArticleID");
					this.OnDeliveryArticleIDChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Area_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="EntityAreaID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				// Assign swaps the whole collection, routing each removed and added header through
				// the detach and attach callbacks.
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Area_Entity", Storage="_Entities", ThisKey="ID", OtherKey="AreaID")]
		public EntitySet<Entity> Entities
		{
			get
			{
				return this._Entities;
			}
			set
			{
				this._Entities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_Area", Storage="_Article", ThisKey="DeliveryArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Runs for a different article or for a reference never loaded or assigned, so a
				// first assignment of null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						// The reference is cleared before leaving the old article's Areas
						// collection, so any reentry through this setter stops at the check above.
						previousValue.Areas.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.Areas.Add(this);
						// A direct field write, so no DeliveryArticleID hooks or events run; only
						// the Article notice below is raised.
						this._DeliveryArticleID = value.ID;
					}
					else
					{
						// Clearing the article leaves the key null rather than 0, since the column
						// is nullable.
						this._DeliveryArticleID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Article");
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
		
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			// The changing notice is raised on this area before the header is repointed at it
			// through its Area property.
			entity.Area = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Area = null;
		}
		
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.Area = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			// Called when an entity leaves the Entities set; its Area reference is cleared to
			// match.
			entity.Area = null;
		}
	}
}
