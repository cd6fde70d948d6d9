/*
 * Maps one row of dbo.ArticleStockByBatch: the current quantity of one article batch within one
 * stock row. Only the batch side is an object reference, which its setter keeps in step with
 * ArticleBatch.ArticleStockByBatches. ArticleStockID is a plain integer with no reference and no
 * guard. No column opts out of update checks and there is no version column, so LINQ to SQL
 * compares every column's original value when it updates.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorneTia
{
	[Table(Name="dbo.ArticleStockByBatch")]
	public class ArticleStockByBatch : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// No reference setter rewrites this key, so it can be set freely at any time.
		/// </summary>
		private int _ArticleStockID;
		
		private int _ArticleBatchID;
		
		private double _Current;
		
		private EntityRef<ArticleBatch> _ArticleBatch;

		public ArticleStockByBatch()
		{
			this._ArticleBatch = default(EntityRef<ArticleBatch>);
		}

		/// <summary>
		/// Database identity read back after insert; it stays 0 on a new object until submit.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[Column(Storage="_ArticleStockID", DbType="Int NOT NULL")]
		public int ArticleStockID
		{
			get
			{
				return this._ArticleStockID;
			}
			set
			{
				if ((this._ArticleStockID != value))
				{
					this.SendPropertyChanging();
					this._ArticleStockID = value;
					this.SendPropertyChanged("ArticleStockID");
				}
			}
		}
		
		[Column(Storage="_ArticleBatchID", DbType="Int NOT NULL")]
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
					// Blocked once the ArticleBatch reference is loaded or assigned; change the
					// reference instead, which rewrites this key.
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
		
		/// <summary>
		/// Bracketed because CURRENT is a reserved word in T-SQL.
		/// </summary>
		[Column(Name="[Current]", Storage="_Current", DbType="Float NOT NULL")]
		public double Current
		{
			get
			{
				return this._Current;
			}
			set
			{
				if ((this._Current != value))
				{
					this.SendPropertyChanging();
					this._Current = value;
					this.SendPropertyChanged("Current");
				}
			}
		}
		
		[Association(Name="ArticleBatch_ArticleStockByBatch", Storage="_ArticleBatch", ThisKey="ArticleBatchID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ArticleBatch ArticleBatch
		{
			get
			{
				return this._ArticleBatch.Entity;
			}
			set
			{
				ArticleBatch previousValue = this._ArticleBatch.Entity;
				// Runs on a real change and on the first assignment, so afterwards the reference
				// counts as assigned.
				if (((previousValue != value) 
							|| (this._ArticleBatch.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first, so a call back into this setter from the old batch's
						// collection finds nothing left to do.
						this._ArticleBatch.Entity = null;
						previousValue.ArticleStockByBatches.Remove(this);
					}
					this._ArticleBatch.Entity = value;
					if ((value != null))
					{
						value.ArticleStockByBatches.Add(this);
						this._ArticleBatchID = value.ID;
					}
					else
					{
						// With DeleteOnNull, a null batch makes LINQ to SQL delete this row at the
						// next submit; until then the key reads 0.
						this._ArticleBatchID = default(int);
					}
					this.SendPropertyChanged("ArticleBatch");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write so the tracker can keep the original values.
		/// </summary>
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
