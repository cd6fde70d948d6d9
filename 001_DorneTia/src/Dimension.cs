/*
 * Maps a row of the dbo.Dimension table for LINQ to SQL and keeps its two child collections linked
 * back to it. Each scalar setter ignores an unchanged value. Otherwise it calls its partial
 * Changing hook, raises PropertyChanging before the field is written and PropertyChanged after,
 * then calls the Changed hook, so a listener on PropertyChanging still sees the old state. The two
 * EntitySet fields route every add and remove through the attach and detach methods, which set or
 * clear the child's Dimension reference.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Dimension")]
	public partial class Dimension : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent with every PropertyChanging
		/// event, so listeners learn that the object is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// Holds the ArticleDimension rows whose DimensionID equals this ID. It is created once in
		/// the constructor and is never replaced.
		/// </summary>
		private EntitySet<ArticleDimension> _ArticleDimensions;
		
		private EntitySet<DimensionAttribute> _DimensionAttributes;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// These are partial hooks that another part of the class may implement; a hook with no
	/// implementation is a no-op, and its call is dropped together with its arguments.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnCodeChanging(int value);
	partial void OnCodeChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public Dimension()
		{
			// The callbacks tie each set to this entity: adding a child runs its attach method and
			// removing one runs its detach method.
			this._ArticleDimensions = new EntitySet<ArticleDimension>(new Action<ArticleDimension>(this.attach_ArticleDimensions), new Action<ArticleDimension>(this.detach_ArticleDimensions));
			this._DimensionAttributes = new EntitySet<DimensionAttribute>(new Action<DimensionAttribute>(this.attach_DimensionAttributes), new Action<DimensionAttribute>(this.detach_DimensionAttributes));
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity key and AutoSync.OnInsert reads it back after insert,
		/// so a new, unsaved Dimension still has ID 0.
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
				// Writing the same value raises no events and calls no hooks.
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
		
		/// <summary>
		/// The setter makes no null check of its own; the NOT NULL rule lives in the column.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Dimension_ArticleDimension", Storage="_ArticleDimensions", ThisKey="ID", OtherKey="DimensionID")]
		public EntitySet<ArticleDimension> ArticleDimensions
		{
			get
			{
				return this._ArticleDimensions;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field, so the
				// attach and detach callbacks stay wired for the new children.
				this._ArticleDimensions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Dimension_DimensionAttribute", Storage="_DimensionAttributes", ThisKey="ID", OtherKey="DimensionID")]
		public EntitySet<DimensionAttribute> DimensionAttributes
		{
			get
			{
				return this._DimensionAttributes;
			}
			set
			{
				this._DimensionAttributes.Assign(value);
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
		/// Raises this entity's PropertyChanging, then points the entering child back here so both
		/// sides agree.
		/// </summary>
		private void attach_ArticleDimensions(ArticleDimension entity)
		{
			this.SendPropertyChanging();
			entity.Dimension = this;
		}
		
		private void detach_ArticleDimensions(ArticleDimension entity)
		{
			this.SendPropertyChanging();
			entity.Dimension = null;
		}
		
		/// <summary>
		/// In DimensionAttribute, setting Dimension to this also copies this ID into the child's
		/// DimensionID.
		/// </summary>
		private void attach_DimensionAttributes(DimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.Dimension = this;
		}
		
		/// <summary>
		/// Clearing the child's Dimension resets its DimensionID to 0 in DimensionAttribute.
		/// </summary>
		private void detach_DimensionAttributes(DimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.Dimension = null;
		}
	}
}
