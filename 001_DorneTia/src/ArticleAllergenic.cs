/*
 * Maps a dbo.ArticleAllergenic link row, holding one article ID and one allergen ID, for LINQ to
 * SQL. Each ID column is mirrored by an EntityRef: Article and Allergenic. The reference setters
 * keep each ID and the parent's ArticleAllergenics collection in step. The ID setters refuse
 * changes once the matching reference is loaded or assigned, so after that the link can only move
 * by assigning the reference. Allergenic's attach and detach callbacks call the Allergenic setter
 * here, and its previous-value check ends that round trip.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleAllergenic")]
	public partial class ArticleAllergenic : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _AllergenicID;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Allergenic> _Allergenic;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnAllergenicIDChanging(int value);
	partial void OnAllergenicIDChanged();
	#endregion
		
		public ArticleAllergenic()
		{
			this._Article = default(EntityRef<Article>);
			this._Allergenic = default(EntityRef<Allergenic>);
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
					// Throws while the Article reference is loaded or set, so a row reached
					// through its article must be moved by changing Article, not the ID.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllergenicID", DbType="Int NOT NULL")]
		public int AllergenicID
		{
			get
			{
				return this._AllergenicID;
			}
			set
			{
				if ((this._AllergenicID != value))
				{
					if (this._Allergenic.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAllergenicIDChanging(value);
					this.SendPropertyChanging();
					this._AllergenicID = value;
					this.SendPropertyChanged("AllergenicID");
					this.OnAllergenicIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleAllergenic", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticleAllergenics.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleAllergenics.Add(this);
						this._ArticleID = value.ID;
					}
					else
					{
						this._ArticleID = default(int);
					}
					// Only the Article notice is raised; ArticleID changes without its own event
					// or hooks.
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Allergenic_ArticleAllergenic", Storage="_Allergenic", ThisKey="AllergenicID", OtherKey="ID", IsForeignKey=true)]
		public Allergenic Allergenic
		{
			get
			{
				return this._Allergenic.Entity;
			}
			set
			{
				Allergenic previousValue = this._Allergenic.Entity;
				if (((previousValue != value) 
							|| (this._Allergenic.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Allergenic.Entity = null;
						// Removal runs Allergenic's detach callback, which assigns null to this
						// property. The reference was cleared just above and is marked assigned,
						// so that nested call sees previous null equal to the new null and does
						// nothing.
						previousValue.ArticleAllergenics.Remove(this);
					}
					this._Allergenic.Entity = value;
					if ((value != null))
					{
						// Adding runs Allergenic's attach callback, which assigns this same
						// allergen back. The reference already holds it, so the nested call
						// returns at the check.
						value.ArticleAllergenics.Add(this);
						// The key takes the allergen's ID at this moment: 7 for an allergen with
						// ID 7, or 0 for one not yet inserted.
						this._AllergenicID = value.ID;
					}
					else
					{
						// Unlinking sets the non-nullable key to 0.
						this._AllergenicID = default(int);
					}
					this.SendPropertyChanged("Allergenic");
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
