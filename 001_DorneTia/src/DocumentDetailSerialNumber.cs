/*
 * Maps rows of dbo.DocumentDetailSerialNumber, a serial number tied to a DocumentDetail and
 * optionally to an ArticleSerialNumber, onto a LINQ to SQL entity. Column setters skip equal
 * values, otherwise call the Changing hook, raise PropertyChanging, store, raise PropertyChanged
 * and call the Changed hook. Each key property refuses changes once its association is loaded or
 * assigned, and the association setters keep the key field and the parents'
 * DocumentDetailSerialNumbers collections in step.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailSerialNumber")]
	public partial class DocumentDetailSerialNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances, so PropertyChanging never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailID;
		
		private string _SerialNumber;
		
		/// <summary>
		/// Nullable key of the optional article link; null means none is linked.
		/// </summary>
		private System.Nullable<int> _ArticleSerialNumberID;
		
		private EntityRef<ArticleSerialNumber> _ArticleSerialNumber;
		
		private EntityRef<DocumentDetail> _DocumentDetail;
		
    #region Extensibility Method Definitions
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDocumentDetailIDChanging(int value);
    partial void OnDocumentDetailIDChanged();
    partial void OnSerialNumberChanging(string value);
    partial void OnSerialNumberChanged();
    partial void OnArticleSerialNumberIDChanging(System.Nullable<int> value);
    partial void OnArticleSerialNumberIDChanged();
    #endregion
		/// <summary>
		/// Leaves both references unloaded and unassigned, so DocumentDetailID and
		/// ArticleSerialNumberID can be set directly until an association is touched.
		/// </summary>
		public DocumentDetailSerialNumber()
		{
			this._ArticleSerialNumber = default(EntityRef<ArticleSerialNumber>);
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
		}
		
		/// <summary>
		/// Identity column: the database assigns it and AutoSync.OnInsert copies it back after an
		/// insert.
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
		/// Required key; unlike ArticleSerialNumberID it cannot hold null, so clearing
		/// DocumentDetail leaves 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int NOT NULL")]
		public int DocumentDetailID
		{
			get
			{
				return this._DocumentDetailID;
			}
			set
			{
				if ((this._DocumentDetailID != value))
				{
					// Throws once DocumentDetail is loaded or assigned, so the ID and the
					// referenced entity cannot disagree.
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentDetailIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
					this.OnDocumentDetailIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 50 characters and nullable; string != compares contents, so assigning an equal
		/// copy raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50)")]
		public string SerialNumber
		{
			get
			{
				return this._SerialNumber;
			}
			set
			{
				if ((this._SerialNumber != value))
				{
					this.OnSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
					this.OnSerialNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleSerialNumberID", DbType="Int")]
		public System.Nullable<int> ArticleSerialNumberID
		{
			get
			{
				return this._ArticleSerialNumberID;
			}
			set
			{
				if ((this._ArticleSerialNumberID != value))
				{
					// Same rule for the optional article link.
					if (this._ArticleSerialNumber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleSerialNumberIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleSerialNumberID = value;
					this.SendPropertyChanged("ArticleSerialNumberID");
					this.OnArticleSerialNumberIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_DocumentDetailSerialNumber", Storage="_ArticleSerialNumber", ThisKey="ArticleSerialNumberID", OtherKey="ID", IsForeignKey=true)]
		public ArticleSerialNumber ArticleSerialNumber
		{
			get
			{
				return this._ArticleSerialNumber.Entity;
			}
			set
			{
				ArticleSerialNumber previousValue = this._ArticleSerialNumber.Entity;
				if (((previousValue != value) 
							|| (this._ArticleSerialNumber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleSerialNumber.Entity = null;
						previousValue.DocumentDetailSerialNumbers.Remove(this);
					}
					this._ArticleSerialNumber.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailSerialNumbers.Add(this);
						// Written to the field directly because the ArticleSerialNumberID setter
						// would throw now that the reference is assigned.
						this._ArticleSerialNumberID = value.ID;
					}
					else
					{
						// Clearing the link sets the key to null.
						this._ArticleSerialNumberID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleSerialNumber");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes the DataContext delete this row on submit once DocumentDetail is set
		/// to null; the CASCADE rule makes deleting the parent row delete these rows in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailSerialNumber", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentDetail DocumentDetail
		{
			get
			{
				return this._DocumentDetail.Entity;
			}
			set
			{
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailSerialNumbers.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailSerialNumbers.Add(this);
						this._DocumentDetailID = value.ID;
					}
					else
					{
						// Falls back to 0; under DeleteOnNull the row is deleted on submit instead
						// of being saved with this key.
						this._DocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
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
		/// Association setters pass their own name, such as DocumentDetail, though the key field
		/// changed too.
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
