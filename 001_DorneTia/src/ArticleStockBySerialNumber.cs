/*
 * Maps one row of dbo.ArticleStockBySerialNumber: the current quantity of one serial number in one
 * ArticleStock row. Its two reference setters keep ArticleSerialNumber.ArticleStockBySerialNumbers
 * and ArticleStock.ArticleStockBySerialNumbers in step with this row and copy each new parent's ID
 * into the matching key. Neither association has DeleteOnNull, so clearing a parent leaves the row
 * with key 0 instead of scheduling its deletion. No column opts out of update checks and there is
 * no version column, so every column's original value is compared on update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorneTia
{
	[Table(Name="dbo.ArticleStockBySerialNumber")]
	public class ArticleStockBySerialNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleStockID;
		
		private int _ArticleSerialNumberID;
		
		private double _Current;

		private EntityRef<ArticleSerialNumber> _ArticleSerialNumber;
		
		private EntityRef<ArticleStock> _ArticleStock;

		public ArticleStockBySerialNumber()
		{
			this._ArticleSerialNumber = default(EntityRef<ArticleSerialNumber>);
			this._ArticleStock = default(EntityRef<ArticleStock>);
		}

		/// <summary>
		/// Database identity read back on insert; 0 on a new object before submit.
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
					// Throws once the ArticleStock reference is loaded or assigned; move the row
					// by setting ArticleStock, which rewrites this key.
					if (this._ArticleStock.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleStockID = value;
					this.SendPropertyChanged("ArticleStockID");
				}
			}
		}
		
		[Column(Storage="_ArticleSerialNumberID", DbType="Int NOT NULL")]
		public int ArticleSerialNumberID
		{
			get
			{
				return this._ArticleSerialNumberID;
			}
			set
			{
				if ((this._ArticleSerialNumberID != value))
				{
					// The same rule for the serial number: once its reference is present, only
					// ArticleSerialNumber may change this key.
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
		
		[Association(Name="ArticleSerialNumber_ArticleStockBySerialNumber", Storage="_ArticleSerialNumber", ThisKey="ArticleSerialNumberID", OtherKey="ID", IsForeignKey=true)]
		public ArticleSerialNumber ArticleSerialNumber
		{
			get
			{
				return this._ArticleSerialNumber.Entity;
			}
			set
			{
				ArticleSerialNumber previousValue = this._ArticleSerialNumber.Entity;
				// Runs on a real change and also on the first assignment, even of null, so the
				// reference counts as assigned afterwards.
				if (((previousValue != value) 
							|| (this._ArticleSerialNumber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the removal, so a call back into this setter from the old
						// parent's collection finds nothing to change.
						this._ArticleSerialNumber.Entity = null;
						previousValue.ArticleStockBySerialNumbers.Remove(this);
					}
					this._ArticleSerialNumber.Entity = value;
					if ((value != null))
					{
						value.ArticleStockBySerialNumbers.Add(this);
						this._ArticleSerialNumberID = value.ID;
					}
					else
					{
						// No DeleteOnNull on this association, so the row survives the next submit
						// with key 0.
						this._ArticleSerialNumberID = default(int);
					}
					this.SendPropertyChanged("ArticleSerialNumber");
				}
			}
		}
		
		[Association(Name="ArticleStock_ArticleStockBySerialNumber", Storage="_ArticleStock", ThisKey="ArticleStockID", OtherKey="ID", IsForeignKey=true)]
		public ArticleStock ArticleStock
		{
			get
			{
				return this._ArticleStock.Entity;
			}
			set
			{
				ArticleStock previousValue = this._ArticleStock.Entity;
				// ArticleStock's attach callback reaches this setter when the row is added to
				// ArticleStock.ArticleStockBySerialNumbers; the first assignment passes this check
				// and copies the key.
				if (((previousValue != value) 
							|| (this._ArticleStock.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ArticleStock.Entity = null;
						previousValue.ArticleStockBySerialNumbers.Remove(this);
					}
					this._ArticleStock.Entity = value;
					if ((value != null))
					{
						value.ArticleStockBySerialNumbers.Add(this);
						// Copied at assignment time, so it holds 0 while the parent is a new stock
						// row that has not been submitted.
						this._ArticleStockID = value.ID;
					}
					else
					{
						// Detaching through ArticleStock's detach callback lands here; the row is
						// not deleted, only left with key 0.
						this._ArticleStockID = default(int);
					}
					this.SendPropertyChanged("ArticleStock");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so the tracker can record original values; the shared arguments
		/// name no property.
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
