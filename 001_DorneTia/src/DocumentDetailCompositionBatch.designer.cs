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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailCompositionBatches")]
	public class DocumentDetailCompositionBatch : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailCompositionID;
		
		private int _ArticleBatchID;
		
		private double _Quantity;
		
		private double _QuantityX;
		
		private double _QuantityY;
		
		private double _QuantityZ;
		
		private EntityRef<ArticleBatch> _ArticleBatch;
		
		private EntityRef<DocumentDetailComposition> _DocumentDetailComposition;
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;
		
		public DocumentDetailCompositionBatch()
		{
			this._ArticleBatch = default(EntityRef<ArticleBatch>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleBatchID", DbType="Int NOT NULL")]
		public int ArticleBatchID
		{
			get
			{
				return this._ArticleBatchID;
			}
			set
			{
				if ((this._ArticleBatchID != value))
				{
					if (this._ArticleBatch.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleBatchID = value;
					this.SendPropertyChanged("ArticleBatchID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Float NOT NULL")]
		public double Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityX", DbType="Float NOT NULL")]
		public double QuantityX
		{
			get
			{
				return this._QuantityX;
			}
			set
			{
				if ((this._QuantityX != value))
				{
					this.SendPropertyChanging();
					this._QuantityX = value;
					this.SendPropertyChanged("QuantityX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityY", DbType="Float NOT NULL")]
		public double QuantityY
		{
			get
			{
				return this._QuantityY;
			}
			set
			{
				if ((this._QuantityY != value))
				{
					this.SendPropertyChanging();
					this._QuantityY = value;
					this.SendPropertyChanged("QuantityY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityZ", DbType="Float NOT NULL")]
		public double QuantityZ
		{
			get
			{
				return this._QuantityZ;
			}
			set
			{
				if ((this._QuantityZ != value))
				{
					this.SendPropertyChanging();
					this._QuantityZ = value;
					this.SendPropertyChanged("QuantityZ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_DocumentDetailCompositionBatch", Storage="_ArticleBatch", ThisKey="ArticleBatchID", OtherKey="ID", IsForeignKey=true)]
		public ArticleBatch ArticleBatch
		{
			get
			{
				return this._ArticleBatch.Entity;
			}
			set
			{
				ArticleBatch previousValue = this._ArticleBatch.Entity;
				if (((previousValue != value) 
							|| (this._ArticleBatch.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleBatch.Entity = null;
						previousValue.DocumentDetailCompositionBatches.Remove(this);
					}
					this._ArticleBatch.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositionBatches.Add(this);
						this._ArticleBatchID = value.ID;
					}
					else
					{
						this._ArticleBatchID = default(int);
					}
					this.SendPropertyChanged("ArticleBatch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetailComposition_DocumentDetailCompositionBatch", Storage="_DocumentDetailComposition", ThisKey="DocumentDetailCompositionID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.DocumentDetailCompositionBatches.Remove(this);
					}
					this._DocumentDetailComposition.Entity = value;
					if ((value != null))
					{
						value.DocumentDetailCompositionBatches.Add(this);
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
