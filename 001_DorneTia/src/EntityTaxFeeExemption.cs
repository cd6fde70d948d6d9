/*
 * Maps one row of dbo.EntityTaxFeeExemption to a LINQ to SQL object pairing an entity ID with a
 * tax fee ID. Both keys are non-nullable ints backed by EntityRef references. Each association
 * setter updates the parent's EntityTaxFeeExemptions collection and copies the parent's ID into
 * the key field. A raw key setter throws once its reference is loaded or assigned, so after that
 * the pair can change only through the Entity and TaxFee properties.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EntityTaxFeeExemption")]
	public partial class EntityTaxFeeExemption : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed with every PropertyChanging
		/// raised here.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _EntityID;
		
		private int _TaxFeeID;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<TaxFee> _TaxFee;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Partial hooks without an implementation are dropped with their calls. LINQ to SQL calls
	/// OnLoaded after reading and OnValidate on submit.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnEntityIDChanging(int value);
	partial void OnEntityIDChanged();
	partial void OnTaxFeeIDChanging(int value);
	partial void OnTaxFeeIDChanged();
	#endregion
		
		public EntityTaxFeeExemption()
		{
			this._Entity = default(EntityRef<Entity>);
			this._TaxFee = default(EntityRef<TaxFee>);
			OnCreated();
		}
		
		/// <summary>
		/// This identity value is assigned by the database and read back into _ID after insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					// A direct write throws while the Entity reference is set, keeping the key and
					// the reference from disagreeing.
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEntityIDChanging(value);
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
					this.OnEntityIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeID", DbType="Int NOT NULL")]
		public int TaxFeeID
		{
			get
			{
				return this._TaxFeeID;
			}
			set
			{
				if ((this._TaxFeeID != value))
				{
					// The same rule applies to the TaxFee reference: once it is loaded or
					// assigned, only the TaxFee property may change this key.
					if (this._TaxFee.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxFeeIDChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeID = value;
					this.SendPropertyChanged("TaxFeeID");
					this.OnTaxFeeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityTaxFeeExemption", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				// The second condition lets the first assignment run even when it equals the
				// current value, such as null, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old parent's
						// collection, so a callback setting null meets the guard and stops.
						this._Entity.Entity = null;
						previousValue.EntityTaxFeeExemptions.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.EntityTaxFeeExemptions.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						// The key is a non-nullable int, so detaching the entity leaves EntityID
						// at 0. The same holds for TaxFeeID when TaxFee is set to null.
						this._EntityID = default(int);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxFee_EntityTaxFeeExemption", Storage="_TaxFee", ThisKey="TaxFeeID", OtherKey="ID", IsForeignKey=true)]
		public TaxFee TaxFee
		{
			get
			{
				return this._TaxFee.Entity;
			}
			set
			{
				TaxFee previousValue = this._TaxFee.Entity;
				if (((previousValue != value) 
							|| (this._TaxFee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxFee.Entity = null;
						previousValue.EntityTaxFeeExemptions.Remove(this);
					}
					this._TaxFee.Entity = value;
					if ((value != null))
					{
						value.EntityTaxFeeExemptions.Add(this);
						this._TaxFeeID = value.ID;
					}
					else
					{
						this._TaxFeeID = default(int);
					}
					this.SendPropertyChanged("TaxFee");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing without subscribers; otherwise it passes the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds a new args object with the given name. Association setters pass
		/// "Entity" or "TaxFee", not the key names.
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
