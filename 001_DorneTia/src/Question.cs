/*
 * Maps a row of dbo.Question with an identity key, a 50-character name and an active flag. It also
 * holds two sets of dependent rows, the DocumentDetail and ArticleQuestion entries whose
 * QuestionID equals this ID. Both sets are built in the constructor with callbacks that set or
 * clear each member's Question reference as it is added or removed. Scalar setters skip unchanged
 * values and otherwise run the changing hook, SendPropertyChanging, the write, SendPropertyChanged
 * and the changed hook, in that order.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Question")]
	public partial class Question : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<ArticleQuestion> _ArticleQuestions;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public Question()
		{
			// Each set gets its own attach and detach pair, and both are created before OnCreated
			// so a hook body can use them.
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._ArticleQuestions = new EntitySet<ArticleQuestion>(new Action<ArticleQuestion>(this.attach_ArticleQuestions), new Action<ArticleQuestion>(this.detach_ArticleQuestions));
			OnCreated();
		}
		
		/// <summary>
		/// Identity key read back after insert, so a Question made in code holds 0 here until it is
		/// submitted or set.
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
		
		/// <summary>
		/// Maps to NVarChar(50) NOT NULL; CanBeNull=false marks the column as non-null for LINQ to
		/// SQL.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				// Setting IsActive to its current value raises no events, while a change from
				// false to true runs both hooks and both notifications once.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="QuestionID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				// Assign replaces the contents of the set, so the detach and attach callbacks run
				// for each removed and each added DocumentDetail.
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_ArticleQuestion", Storage="_ArticleQuestions", ThisKey="ID", OtherKey="QuestionID")]
		public EntitySet<ArticleQuestion> ArticleQuestions
		{
			get
			{
				return this._ArticleQuestions;
			}
			set
			{
				// Assign replaces the contents, so detach_ArticleQuestions runs for entries
				// removed and attach_ArticleQuestions for entries added.
				this._ArticleQuestions.Assign(value);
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
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			// Points the added detail's Question here, after the changing event, so reference and
			// collection agree.
			entity.Question = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Question = null;
		}
		
		private void attach_ArticleQuestions(ArticleQuestion entity)
		{
			this.SendPropertyChanging();
			// Points the added entry's Question here; what its setter does with QuestionID is
			// defined on ArticleQuestion.
			entity.Question = this;
		}
		
		private void detach_ArticleQuestions(ArticleQuestion entity)
		{
			this.SendPropertyChanging();
			// Clears the removed entry's Question, so it no longer refers to this object.
			entity.Question = null;
		}
	}
}
