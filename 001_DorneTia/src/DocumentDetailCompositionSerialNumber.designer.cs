#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailCompositionSerialNumber")]
	public class DocumentDetailCompositionSerialNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailCompositionID;
		
		private string _SerialNumber;
		
		private System.Nullable<int> _ArticleSerialNumberID;
		
		private EntityRef<ArticleSerialNumber> _ArticleSerialNumber;
		
		private EntityRef<DocumentDetailComposition> _DocumentDetailComposition;
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;
		
		public DocumentDetailCompositionSerialNumber()
		{
			this._ArticleSerialNumber = default(EntityRef<ArticleSerialNumber>);
			this._DocumentDetailComposition = default(EntityRef<DocumentDetailComposition>);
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailCompositionID", DbType="Int NOT NULL")]
		public int DocumentDetailCompositionID
		{
			get
			{
				return this._DocumentDetailCompositionID;
			}
			set
			{
				if ((this._DocumentDetailCompositionID != value))
				{
					if (this._DocumentDetailComposition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentDetailCompositionID = value;
					this.SendPropertyChanged("DocumentDetailCompositionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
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
					if (this._ArticleSerialNumber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleSerialNumberID = value;
					this.SendPropertyChanged("ArticleSerialNumberID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_DocumentDetailCompositionSerialNumber", Storage="_ArticleSerialNumber", ThisKey="ArticleSerialNumberID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentDetailCompositionSerialNumbers.Remove(this);
					}
					this._ArticleSerialNumber.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositionSerialNumbers.Add(this);
						this._ArticleSerialNumberID = value.ID;
					}
					else
					{
						this._ArticleSerialNumberID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ArticleSerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailCompositionSerialNumber", Storage="_DocumentDetailComposition", ThisKey="DocumentDetailCompositionID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentDetailComposition DocumentDetailComposition
		{
			get
			{
				return this._DocumentDetailComposition.Entity;
			}
			set
			{
				DocumentDetailComposition previousValue = this._DocumentDetailComposition.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetailComposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentDetailComposition.Entity = null;
						previousValue.DocumentDetailCompositionSerialNumbers.Remove(this);
					}
					this._DocumentDetailComposition.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositionSerialNumbers.Add(this);
						this._DocumentDetailCompositionID = value.ID;
					}
					else
					{
						this._DocumentDetailCompositionID = default(int);
					}
					this.SendPropertyChanged("DocumentDetailComposition");
				}
			}
		}
		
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
#pragma warning restore 1591
