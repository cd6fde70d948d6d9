/*
 * Maps one row of the dbo.ArticleDescriptive table for LINQ to SQL, pairing an Article with a
 * Descriptive and a Print flag. Scalar setters skip equal values, raise PropertyChanging before
 * the write and PropertyChanged after it. Each foreign key is held twice, as an int column and as
 * an EntityRef. The reference setters keep the int in step and move this row between the parents'
 * ArticleDescriptives collections, while the int setters throw once the reference is loaded or
 * assigned.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleDescriptive")]
	public partial class ArticleDescriptive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise,
		/// so listeners learn only that this object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _DescriptiveID;
		
		private bool _Print;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Descriptive> _Descriptive;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hooks; a hook with no implementing declaration in another part of the class is
	/// removed at compile time, together with its calls.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnDescriptiveIDChanging(int value);
	partial void OnDescriptiveIDChanged();
	partial void OnPrintChanging(bool value);
	partial void OnPrintChanged();
	#endregion
		
		public ArticleDescriptive()
		{
			this._Article = default(EntityRef<Article>);
			this._Descriptive = default(EntityRef<Descriptive>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database; AutoSync.OnInsert reads the value back after
		/// insert, so a new object reports 0 until then.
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
					// Changing is raised before the field is written, so a tracker can note the
					// object while it still holds the old value.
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
					// After Article is loaded or assigned, the int key cannot be set directly,
					// since it would then disagree with the reference; set Article instead.
					// Assigning the current value still passes, because the equality test runs
					// first.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptiveID", DbType="Int NOT NULL")]
		public int DescriptiveID
		{
			get
			{
				return this._DescriptiveID;
			}
			set
			{
				if ((this._DescriptiveID != value))
				{
					if (this._Descriptive.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDescriptiveIDChanging(value);
					this.SendPropertyChanging();
					this._DescriptiveID = value;
					this.SendPropertyChanged("DescriptiveID");
					this.OnDescriptiveIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because PRINT is a T-SQL keyword.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Print]", Storage="_Print", DbType="Bit NOT NULL")]
		public bool Print
		{
			get
			{
				return this._Print;
			}
			set
			{
				if ((this._Print != value))
				{
					this.OnPrintChanging(value);
					this.SendPropertyChanging();
					this._Print = value;
					this.SendPropertyChanged("Print");
					this.OnPrintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDescriptive", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The second test lets a first assignment of null, on a never-loaded reference,
				// still mark the reference as assigned.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any callback that assigns
						// null back into this setter finds previousValue already null and stops.
						this._Article.Entity = null;
						previousValue.ArticleDescriptives.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleDescriptives.Add(this);
						// Example: an Article with ID 7 sets ArticleID to 7 through the field,
						// bypassing the throwing ArticleID setter; an Article not yet inserted
						// gives 0.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_ArticleDescriptive", Storage="_Descriptive", ThisKey="DescriptiveID", OtherKey="ID", IsForeignKey=true)]
		public Descriptive Descriptive
		{
			get
			{
				return this._Descriptive.Entity;
			}
			set
			{
				Descriptive previousValue = this._Descriptive.Entity;
				// Same steps as the Article setter, applied to Descriptive, its
				// ArticleDescriptives collection and DescriptiveID.
				if (((previousValue != value) 
							|| (this._Descriptive.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Descriptive.Entity = null;
						previousValue.ArticleDescriptives.Remove(this);
					}
					this._Descriptive.Entity = value;
					if ((value != null))
					{
						value.ArticleDescriptives.Add(this);
						this._DescriptiveID = value.ID;
					}
					else
					{
						this._DescriptiveID = default(int);
					}
					this.SendPropertyChanged("Descriptive");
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
		
		/// <summary>
		/// Builds fresh args carrying the property name on each call; nothing is raised when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
