/*
 * Maps one row of dbo.ArticleSchool, which links an article to an optional school and an optional
 * education area with a teaching year and remarks. Scalar setters skip equal values and otherwise
 * call the Changing hook, raise PropertyChanging, store, raise PropertyChanged and call the
 * Changed hook. The three association setters each keep one key field and one parent's
 * ArticleSchools collection aligned with the cached entity. Each raw key setter throws once its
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleSchool")]
	public partial class ArticleSchool : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		/// <summary>
		/// A nullable key: null means no school is linked, and the School setter writes null here
		/// when given null.
		/// </summary>
		private System.Nullable<int> _SchoolID;
		
		/// <summary>
		/// The key is named EducationalAreaID, while the entity and property it pairs with are
		/// named EducationArea.
		/// </summary>
		private System.Nullable<int> _EducationalAreaID;
		
		private string _TeachingYear;
		
		private string _Remarks;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<EducationArea> _EducationArea;
		
		private EntityRef<School> _School;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnSchoolIDChanging(System.Nullable<int> value);
	partial void OnSchoolIDChanged();
	partial void OnEducationalAreaIDChanging(System.Nullable<int> value);
	partial void OnEducationalAreaIDChanged();
	partial void OnTeachingYearChanging(string value);
	partial void OnTeachingYearChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	#endregion
		
		public ArticleSchool()
		{
			this._Article = default(EntityRef<Article>);
			this._EducationArea = default(EntityRef<EducationArea>);
			this._School = default(EntityRef<School>);
			// Runs after all three references are reset to their unloaded default, so a partial
			// implementation sees no parent attached yet.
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
					// Once Article is loaded or assigned, the key must change through the Article
					// property so the two cannot point at different rows.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SchoolID", DbType="Int")]
		public System.Nullable<int> SchoolID
		{
			get
			{
				return this._SchoolID;
			}
			set
			{
				// Lifted comparison: assigning null over null is no change, while null over 3 is a
				// change and reaches the School check below.
				if ((this._SchoolID != value))
				{
					if (this._School.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSchoolIDChanging(value);
					this.SendPropertyChanging();
					this._SchoolID = value;
					this.SendPropertyChanged("SchoolID");
					this.OnSchoolIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EducationalAreaID", DbType="Int")]
		public System.Nullable<int> EducationalAreaID
		{
			get
			{
				return this._EducationalAreaID;
			}
			set
			{
				if ((this._EducationalAreaID != value))
				{
					if (this._EducationArea.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEducationalAreaIDChanging(value);
					this.SendPropertyChanging();
					this._EducationalAreaID = value;
					this.SendPropertyChanged("EducationalAreaID");
					this.OnEducationalAreaIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column holds up to 50 characters, and the setter itself does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TeachingYear", DbType="NVarChar(50)")]
		public string TeachingYear
		{
			get
			{
				return this._TeachingYear;
			}
			set
			{
				if ((this._TeachingYear != value))
				{
					this.OnTeachingYearChanging(value);
					this.SendPropertyChanging();
					this._TeachingYear = value;
					this.SendPropertyChanged("TeachingYear");
					this.OnTeachingYearChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this text out of the optimistic concurrency comparison on
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSchool", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The first assignment always goes through, even with null, because the reference
				// has not yet been loaded or assigned. For example, setting School to null on a
				// new row marks it as assigned, and after that SchoolID's setter throws on change.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticleSchools.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleSchools.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EducationArea_ArticleSchool", Storage="_EducationArea", ThisKey="EducationalAreaID", OtherKey="ID", IsForeignKey=true)]
		public EducationArea EducationArea
		{
			get
			{
				return this._EducationArea.Entity;
			}
			set
			{
				EducationArea previousValue = this._EducationArea.Entity;
				if (((previousValue != value) 
							|| (this._EducationArea.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before the old area's collection removes this row.
						// A callback into this setter with null then finds nothing to change and
						// returns.
						this._EducationArea.Entity = null;
						previousValue.ArticleSchools.Remove(this);
					}
					this._EducationArea.Entity = value;
					if ((value != null))
					{
						// Article, EducationArea and School each expose an ArticleSchools
						// collection, and each association setter updates only its own parent's.
						value.ArticleSchools.Add(this);
						this._EducationalAreaID = value.ID;
					}
					else
					{
						// Clearing the area sets the key to null. The Article setter falls back to
						// 0 instead, because ArticleID is not nullable.
						this._EducationalAreaID = default(Nullable<int>);
					}
					this.SendPropertyChanged("EducationArea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="School_ArticleSchool", Storage="_School", ThisKey="SchoolID", OtherKey="ID", IsForeignKey=true)]
		public School School
		{
			get
			{
				return this._School.Entity;
			}
			set
			{
				School previousValue = this._School.Entity;
				if (((previousValue != value) 
							|| (this._School.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._School.Entity = null;
						previousValue.ArticleSchools.Remove(this);
					}
					this._School.Entity = value;
					if ((value != null))
					{
						value.ArticleSchools.Add(this);
						this._SchoolID = value.ID;
					}
					else
					{
						this._SchoolID = default(Nullable<int>);
					}
					// Only School is reported as changed. The SchoolID field written above raises
					// no notification of its own.
					this.SendPropertyChanged("School");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The same shared empty-name args go out for every property, so a listener that
				// needs the name must wait for PropertyChanged.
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
