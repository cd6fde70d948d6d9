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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailDescriptive")]
	public class DocumentDetailDescriptive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailID;
		
		private int _DescriptiveID;
		
		private EntityRef<Descriptive> _Descriptive;
		
		private EntityRef<DocumentDetail> _DocumentDetail;
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;
		
		public DocumentDetailDescriptive()
		{
			this._Descriptive = default(EntityRef<Descriptive>);
			this._DocumentDetail = default(EntityRef<DocumentDetail>);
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
					if (this._DocumentDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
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
					this.SendPropertyChanging();
					this._DescriptiveID = value;
					this.SendPropertyChanged("DescriptiveID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_DocumentDetailDescriptive", Storage="_Descriptive", ThisKey="DescriptiveID", OtherKey="ID", IsForeignKey=true)]
		public Descriptive Descriptive
		{
			get
			{
				return this._Descriptive.Entity;
			}
			set
			{
				Descriptive previousValue = this._Descriptive.Entity;
				if (((previousValue != value) 
							|| (this._Descriptive.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Descriptive.Entity = null;
						previousValue.DocumentDetailDescriptives.Remove(this);
					}
					this._Descriptive.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailDescriptives.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailDescriptive", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.DocumentDetailDescriptives.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailDescriptives.Add(this);
						this._DocumentDetailID = value.ID;
					}
					else
					{
						this._DocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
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
