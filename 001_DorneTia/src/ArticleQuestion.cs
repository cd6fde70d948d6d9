/*
 * Maps a dbo.ArticleQuestion row for LINQ to SQL, tying a Question to an Article with a sort
 * position and an active flag. It is also a parent: its ArticleQuestionArticles set holds the
 * ArticleQuestionArticle rows whose ArticleQuestionID points to this ID. Adding to or removing
 * from that set runs callbacks that point each child back here or clear its link. The child's
 * ArticleQuestion setter then writes the key. As a child, its Article and Question references keep
 * ArticleID and QuestionID in step and update the ArticleQuestions collections of those parents.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleQuestion")]
	public partial class ArticleQuestion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static args instance with an empty name serves all PropertyChanging raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private int _QuestionID;
		
		private byte _SortOrder;
		
		private bool _IsActive;
		
		/// <summary>
		/// Child rows whose ArticleQuestionID equals this ID.
		/// </summary>
		private EntitySet<ArticleQuestionArticle> _ArticleQuestionArticles;
		
		private EntityRef<Article> _Article;
		
		private EntityRef<Question> _Question;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnQuestionIDChanging(int value);
	partial void OnQuestionIDChanged();
	partial void OnSortOrderChanging(byte value);
	partial void OnSortOrderChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public ArticleQuestion()
		{
			// The set is built with the attach and detach callbacks before OnCreated runs, so the
			// hook can already rely on the collection.
			this._ArticleQuestionArticles = new EntitySet<ArticleQuestionArticle>(new Action<ArticleQuestionArticle>(this.attach_ArticleQuestionArticles), new Action<ArticleQuestionArticle>(this.detach_ArticleQuestionArticles));
			this._Article = default(EntityRef<Article>);
			this._Question = default(EntityRef<Question>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity key produced by the database and read back after insert; the children's
		/// ArticleQuestionID copies this value when they are attached.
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
					// Refuses a direct key change once Article is loaded or assigned, because
					// reference and key would then disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuestionID", DbType="Int NOT NULL")]
		public int QuestionID
		{
			get
			{
				return this._QuestionID;
			}
			set
			{
				if ((this._QuestionID != value))
				{
					if (this._Question.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnQuestionIDChanging(value);
					this.SendPropertyChanging();
					this._QuestionID = value;
					this.SendPropertyChanged("QuestionID");
					this.OnQuestionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as TinyInt, so values run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="TinyInt NOT NULL")]
		public byte SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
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
		
		/// <summary>
		/// One-to-many: ThisKey is ID here and OtherKey is the child's ArticleQuestionID, the
		/// reverse of the foreign-key associations below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleQuestion_ArticleQuestionArticle", Storage="_ArticleQuestionArticles", ThisKey="ID", OtherKey="ArticleQuestionID")]
		public EntitySet<ArticleQuestionArticle> ArticleQuestionArticles
		{
			get
			{
				return this._ArticleQuestionArticles;
			}
			set
			{
				// Assign replaces the set's contents with the given rows rather than swapping the
				// collection object, so the attach and detach callbacks stay in force.
				this._ArticleQuestionArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleQuestion", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// Proceeds when the entity changes, or on the first assignment to an unloaded
				// reference, even if it is null.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old Article's
						// ArticleQuestions, so a callback assigning null here finds nothing left
						// to undo.
						this._Article.Entity = null;
						previousValue.ArticleQuestions.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleQuestions.Add(this);
						// Written to the field to avoid the ArticleID setter, which would now
						// throw; e.g. an Article with ID 12 gives ArticleID 12.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_ArticleQuestion", Storage="_Question", ThisKey="QuestionID", OtherKey="ID", IsForeignKey=true)]
		public Question Question
		{
			get
			{
				return this._Question.Entity;
			}
			set
			{
				Question previousValue = this._Question.Entity;
				// Same sequence for Question, its ArticleQuestions collection and QuestionID.
				if (((previousValue != value) 
							|| (this._Question.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Question.Entity = null;
						previousValue.ArticleQuestions.Remove(this);
					}
					this._Question.Entity = value;
					if ((value != null))
					{
						value.ArticleQuestions.Add(this);
						this._QuestionID = value.ID;
					}
					else
					{
						this._QuestionID = default(int);
					}
					this.SendPropertyChanged("Question");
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
		
		/// <summary>
		/// Run by the EntitySet when a row is added; setting the child's ArticleQuestion makes that
		/// setter copy this ID into the child's ArticleQuestionID.
		/// </summary>
		private void attach_ArticleQuestionArticles(ArticleQuestionArticle entity)
		{
			this.SendPropertyChanging();
			entity.ArticleQuestion = this;
		}
		
		/// <summary>
		/// Run when a row is removed; the child's reference is set to null and its
		/// ArticleQuestionID falls to 0.
		/// </summary>
		private void detach_ArticleQuestionArticles(ArticleQuestionArticle entity)
		{
			this.SendPropertyChanging();
			entity.ArticleQuestion = null;
		}
	}
}
