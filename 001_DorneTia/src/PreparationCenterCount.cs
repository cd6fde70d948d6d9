/*
 * Maps one row of dbo.PreparationCenterCount, a dated request count that belongs to a single
 * PreparationCenter. Its setters raise change events for tracking. The PreparationCenterID key is
 * locked once the PreparationCenter reference is loaded or assigned. The PreparationCenter setter
 * keeps that key and the center's PreparationCenterCounts collection in step.
 */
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreparationCenterCount")]
	public class PreparationCenterCount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _PreparationCenterID;
		
		/// <summary>
		/// RequestCount and CountDateTime are both required columns. Their setters accept any int
		/// and any DateTime.
		/// </summary>
		private int _RequestCount;
		
		private System.DateTime _CountDateTime;
		
		private EntityRef<PreparationCenter> _PreparationCenter;
		
		public PreparationCenterCount()
		{
			this._PreparationCenter = default(EntityRef<PreparationCenter>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreparationCenterID", DbType="Int NOT NULL")]
		public int PreparationCenterID
		{
			get
			{
				return this._PreparationCenterID;
			}
			set
			{
				if ((this._PreparationCenterID != value))
				{
					// Throws once the reference is loaded or assigned. To move a count to another
					// center, assign PreparationCenter instead.
					if (this._PreparationCenter.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PreparationCenterID = value;
					this.SendPropertyChanged("PreparationCenterID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestCount", DbType="Int NOT NULL")]
		public int RequestCount
		{
			get
			{
				return this._RequestCount;
			}
			set
			{
				if ((this._RequestCount != value))
				{
					this.SendPropertyChanging();
					this._RequestCount = value;
					this.SendPropertyChanged("RequestCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime CountDateTime
		{
			get
			{
				return this._CountDateTime;
			}
			set
			{
				if ((this._CountDateTime != value))
				{
					this.SendPropertyChanging();
					this._CountDateTime = value;
					this.SendPropertyChanged("CountDateTime");
				}
			}
		}
		
		/// <summary>
		/// This key is not nullable, unlike the PrinterDriver links, and DeleteOnNull is set. So
		/// setting PreparationCenter to null sets PreparationCenterID to 0 and makes LINQ to SQL
		/// delete this row on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_PreparationCenterCount", Storage="_PreparationCenter", ThisKey="PreparationCenterID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public PreparationCenter PreparationCenter
		{
			get
			{
				return this._PreparationCenter.Entity;
			}
			set
			{
				PreparationCenter previousValue = this._PreparationCenter.Entity;
				if (((previousValue != value) 
							|| (this._PreparationCenter.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PreparationCenter.Entity = null;
						previousValue.PreparationCenterCounts.Remove(this);
					}
					this._PreparationCenter.Entity = value;
					if ((value != null))
					{
						// Add fires the center's attach_PreparationCenterCounts, which sets
						// PreparationCenter here again. At that point _PreparationCenter.Entity
						// already equals value and the reference counts as assigned, so the nested
						// call changes nothing and the recursion stops.
						value.PreparationCenterCounts.Add(this);
						this._PreparationCenterID = value.ID;
					}
					else
					{
						this._PreparationCenterID = default(int);
					}
					this.SendPropertyChanged("PreparationCenter");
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
	}
}
#pragma warning restore 1591
