/*
 * Maps one row of dbo.ArticleStockByIssueNumber: the current quantity of one issue number held in
 * one ArticleStock row. Each of the two keys has an object reference whose setter moves this row
 * between the old and new parent's child collections and copies the new parent's ID into the key.
 * ArticleStock's attach and detach callbacks call the ArticleStock setter here, so adding the row
 * to ArticleStock.ArticleStockByIssueNumbers and setting the reference lead to the same state.
 * Both associations carry DeleteOnNull, so clearing either parent deletes the row at the next
 * submit.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorneTia
{
	[Table(Name="dbo.ArticleStockByIssueNumber")]
	public class ArticleStockByIssueNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleStockID;
		
		private int _ArticleIssueNumberID;
		
		private double _Current;

		private EntityRef<ArticleIssueNumber> _ArticleIssueNumber;
		
		private EntityRef<ArticleStock> _ArticleStock;

		public ArticleStockByIssueNumber()
		{
			this._ArticleIssueNumber = default(EntityRef<ArticleIssueNumber>);
			this._ArticleStock = default(EntityRef<ArticleStock>);
		}

		/// <summary>
		/// Database identity; 0 on a new object until AutoSync.OnInsert reads it back.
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
					// Throws once ArticleStock is loaded or assigned, which is already the case
					// after the row was added through the parent's collection.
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
		
		[Column(Storage="_ArticleIssueNumberID", DbType="Int NOT NULL")]
		public int ArticleIssueNumberID
		{
			get
			{
				return this._ArticleIssueNumberID;
			}
			set
			{
				if ((this._ArticleIssueNumberID != value))
				{
					if (this._ArticleIssueNumber.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleIssueNumberID = value;
					this.SendPropertyChanged("ArticleIssueNumberID");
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
		
		[Association(Name="ArticleIssueNumber_ArticleStockByIssueNumber", Storage="_ArticleIssueNumber", ThisKey="ArticleIssueNumberID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ArticleIssueNumber ArticleIssueNumber
		{
			get
			{
				return this._ArticleIssueNumber.Entity;
			}
			set
			{
				ArticleIssueNumber previousValue = this._ArticleIssueNumber.Entity;
				// Runs on a real change and also on the first assignment even of null, which marks
				// the reference as assigned and arms the ArticleIssueNumberID guard.
				if (((previousValue != value) 
							|| (this._ArticleIssueNumber.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the removal, so a call back into this setter from the old
						// parent sees null on both sides and stops.
						this._ArticleIssueNumber.Entity = null;
						previousValue.ArticleStockByIssueNumbers.Remove(this);
					}
					this._ArticleIssueNumber.Entity = value;
					if ((value != null))
					{
						value.ArticleStockByIssueNumbers.Add(this);
						this._ArticleIssueNumberID = value.ID;
					}
					else
					{
						this._ArticleIssueNumberID = default(int);
					}
					this.SendPropertyChanged("ArticleIssueNumber");
				}
			}
		}
		
		[Association(Name="ArticleStock_ArticleStockByIssueNumber", Storage="_ArticleStock", ThisKey="ArticleStockID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ArticleStock ArticleStock
		{
			get
			{
				return this._ArticleStock.Entity;
			}
			set
			{
				ArticleStock previousValue = this._ArticleStock.Entity;
				// When the parent collection's attach callback sets this property to the parent
				// that already lists the row, this check still passes on the first assignment, so
				// the key is copied.
				if (((previousValue != value) 
							|| (this._ArticleStock.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first for the same reason as above: a call back from the old
						// stock row's detach callback finds nothing to do.
						this._ArticleStock.Entity = null;
						previousValue.ArticleStockByIssueNumbers.Remove(this);
					}
					this._ArticleStock.Entity = value;
					if ((value != null))
					{
						value.ArticleStockByIssueNumbers.Add(this);
						// The ID is copied now, so it is still 0 when the parent is a new
						// ArticleStock before submit.
						this._ArticleStockID = value.ID;
					}
					else
					{
						// Because of DeleteOnNull, a null stock row here means this row is deleted
						// at the next submit rather than saved with key 0.
						this._ArticleStockID = default(int);
					}
					this.SendPropertyChanged("ArticleStock");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so the tracker can snapshot original values; the shared
		/// arguments carry no property name.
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
