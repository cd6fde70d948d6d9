/*
 * Maps one row of dbo.FireReasonPreparationCenter, which ties a FireReason, a ServiceZone and a
 * PreparationCenter together through three required foreign keys. Each key is paired with an
 * EntityRef, and the three reference setters share one pattern. Each leaves the old parent's
 * FireReasonPreparationCenters collection, joins the new parent's, and copies the new parent's ID
 * into the key field. The ID setters refuse a change once the matching reference has been loaded
 * or assigned, so after that point the reference properties are the only way to move the row.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FireReasonPreparationCenter")]
	public class FireReasonPreparationCenter : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one instance is shared by every PropertyChanging event; its empty name says only
		/// that the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _FireReasonID;
		
		private int _ServiceZoneID;
		
		private int _PreparationCenterID;
		
		private EntityRef<FireReason> _FireReason;
		
		private EntityRef<PreparationCenter> _PreparationCenter;
		
		private EntityRef<ServiceZone> _ServiceZone;
		
		public FireReasonPreparationCenter()
		{
			this._FireReason = default(EntityRef<FireReason>);
			this._PreparationCenter = default(EntityRef<PreparationCenter>);
			this._ServiceZone = default(EntityRef<ServiceZone>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FireReasonID", DbType="Int NOT NULL")]
		public int FireReasonID
		{
			get
			{
				return this._FireReasonID;
			}
			set
			{
				if ((this._FireReasonID != value))
				{
					// Throwing here keeps FireReasonID and the FireReason reference from
					// disagreeing. Before any reference is loaded or assigned, the ID can be set
					// freely.
					if (this._FireReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FireReasonID = value;
					this.SendPropertyChanged("FireReasonID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServiceZoneID", DbType="Int NOT NULL")]
		public int ServiceZoneID
		{
			get
			{
				return this._ServiceZoneID;
			}
			set
			{
				if ((this._ServiceZoneID != value))
				{
					// The same guard as for FireReasonID, here tying ServiceZoneID to the
					// ServiceZone reference.
					if (this._ServiceZone.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ServiceZoneID = value;
					this.SendPropertyChanged("ServiceZoneID");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FireReason_FireReasonPreparationCenter", Storage="_FireReason", ThisKey="FireReasonID", OtherKey="ID", IsForeignKey=true)]
		public FireReason FireReason
		{
			get
			{
				return this._FireReason.Entity;
			}
			set
			{
				FireReason previousValue = this._FireReason.Entity;
				// The second test lets a first assignment through even when old and new are both
				// null, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._FireReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference must be cleared before the row is removed from the old
						// set. FireReason's detach callback sets this property to null, and that
						// reentrant call then sees null against null on an assigned reference and
						// returns without doing anything.
						this._FireReason.Entity = null;
						previousValue.FireReasonPreparationCenters.Remove(this);
					}
					this._FireReason.Entity = value;
					if ((value != null))
					{
						// Likewise, the attach callback sets this property to the same FireReason,
						// which the reentrant call sees as no change.
						value.FireReasonPreparationCenters.Add(this);
						// Worked case: moving from reason A (ID 3) to reason B (ID 7) removes this
						// row from A's set, adds it to B's and leaves FireReasonID at 7. Assigning
						// null instead leaves it at 0.
						this._FireReasonID = value.ID;
					}
					else
					{
						this._FireReasonID = default(int);
					}
					this.SendPropertyChanged("FireReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreparationCenter_FireReasonPreparationCenter", Storage="_PreparationCenter", ThisKey="PreparationCenterID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.FireReasonPreparationCenters.Remove(this);
					}
					this._PreparationCenter.Entity = value;
					if ((value != null))
					{
						value.FireReasonPreparationCenters.Add(this);
						// The field is written directly because the PreparationCenterID setter
						// would throw now that the reference is assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_FireReasonPreparationCenter", Storage="_ServiceZone", ThisKey="ServiceZoneID", OtherKey="ID", IsForeignKey=true)]
		public ServiceZone ServiceZone
		{
			get
			{
				return this._ServiceZone.Entity;
			}
			set
			{
				ServiceZone previousValue = this._ServiceZone.Entity;
				if (((previousValue != value) 
							|| (this._ServiceZone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ServiceZone.Entity = null;
						previousValue.FireReasonPreparationCenters.Remove(this);
					}
					this._ServiceZone.Entity = value;
					if ((value != null))
					{
						value.FireReasonPreparationCenters.Add(this);
						// Only the service zone link changes; FireReasonID and PreparationCenterID
						// are left as they were.
						this._ServiceZoneID = value.ID;
					}
					else
					{
						this._ServiceZoneID = default(int);
					}
					this.SendPropertyChanged("ServiceZone");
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
