/*
 * Maps a row of dbo.DimensionAttribute for LINQ to SQL, linking it to one parent Dimension and to
 * its own ArticleDimensionAttribute children. The parent is held twice, as the DimensionID column
 * and as the Dimension reference. The Dimension setter keeps both in step and moves this row
 * between the parents' DimensionAttributes sets. The DimensionID setter refuses any change once a
 * reference has been loaded or assigned. Scalar setters follow the same hook and notification
 * order as those of Dimension.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DimensionAttribute")]
	public partial class DimensionAttribute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DimensionID;
		
		private int _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private EntitySet<ArticleDimensionAttribute> _ArticleDimensionAttributes;
		
		/// <summary>
		/// HasLoadedOrAssignedValue on this holder turns true once the parent is loaded or any
		/// value is assigned, null included.
		/// </summary>
		private EntityRef<Dimension> _Dimension;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDimensionIDChanging(int value);
	partial void OnDimensionIDChanged();
	partial void OnCodeChanging(int value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public DimensionAttribute()
		{
			this._ArticleDimensionAttributes = new EntitySet<ArticleDimensionAttribute>(new Action<ArticleDimensionAttribute>(this.attach_ArticleDimensionAttributes), new Action<ArticleDimensionAttribute>(this.detach_ArticleDimensionAttributes));
			// The holder starts empty, so DimensionID can be changed freely until Dimension is set
			// or loaded.
			this._Dimension = default(EntityRef<Dimension>);
			OnCreated();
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DimensionID", DbType="Int NOT NULL")]
		public int DimensionID
		{
			get
			{
				return this._DimensionID;
			}
			set
			{
				if ((this._DimensionID != value))
				{
					// Once a parent object is loaded or assigned, the key can change only through
					// the Dimension property, so the key and the reference cannot name different
					// rows.
					if (this._Dimension.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDimensionIDChanging(value);
					this.SendPropertyChanging();
					this._DimensionID = value;
					this.SendPropertyChanged("DimensionID");
					this.OnDimensionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DimensionAttribute_ArticleDimensionAttribute", Storage="_ArticleDimensionAttributes", ThisKey="ID", OtherKey="DimensionAttributeID")]
		public EntitySet<ArticleDimensionAttribute> ArticleDimensionAttributes
		{
			get
			{
				return this._ArticleDimensionAttributes;
			}
			set
			{
				this._ArticleDimensionAttributes.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the holder of the key: DimensionID here matches ID on
		/// Dimension.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Dimension_DimensionAttribute", Storage="_Dimension", ThisKey="DimensionID", OtherKey="ID", IsForeignKey=true)]
		public Dimension Dimension
		{
			get
			{
				return this._Dimension.Entity;
			}
			set
			{
				Dimension previousValue = this._Dimension.Entity;
				// This branch is also entered when the value equals the current one but nothing
				// has been loaded or assigned yet, so assigning null to a fresh row still marks
				// the reference as assigned.
				if (((previousValue != value) 
							|| (this._Dimension.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. The detach callback that Remove
						// triggers sets Dimension to null, finds the value already null and
						// assigned, and returns without doing anything.
						this._Dimension.Entity = null;
						previousValue.DimensionAttributes.Remove(this);
					}
					this._Dimension.Entity = value;
					if ((value != null))
					{
						// Add runs the parent's attach callback, which sets Dimension to this same
						// parent; the equality check above ends that round trip.
						value.DimensionAttributes.Add(this);
						// This writes the field, not DimensionID, whose setter would throw now
						// that the reference is assigned. For example, a parent with ID 7 gives
						// DimensionID 7, while a parent not yet inserted still carries 0.
						this._DimensionID = value.ID;
					}
					else
					{
						// With no parent the key falls back to 0, and only the Dimension change
						// event is raised, not a DimensionID one.
						this._DimensionID = default(int);
					}
					this.SendPropertyChanged("Dimension");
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
		
		/// <summary>
		/// Runs when a row enters ArticleDimensionAttributes and points that row back at this
		/// attribute.
		/// </summary>
		private void attach_ArticleDimensionAttributes(ArticleDimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.DimensionAttribute = this;
		}
		
		/// <summary>
		/// Runs when a row leaves the set and clears the row's DimensionAttribute reference.
		/// </summary>
		private void detach_ArticleDimensionAttributes(ArticleDimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.DimensionAttribute = null;
		}
	}
}
