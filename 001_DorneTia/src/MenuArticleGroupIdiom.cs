/*
 * Maps dbo.MenuArticleGroupIdiom through LINQ to SQL: a Designation text that links one menu
 * article group to one Idiom row. Both foreign keys are non-nullable ints, and each is mirrored by
 * an EntityRef. A key setter throws once its reference is loaded or assigned, so after that, links
 * change only through the reference setters. Those setters take this row out of the previous
 * parent's MenuArticleGroupIdioms set, add it to the new parent's set and copy the parent's ID
 * into the key. Scalar setters run the OnXChanging hook, PropertyChanging, the field write,
 * PropertyChanged and OnXChanged, in that order.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuArticleGroupIdiom")]
	public partial class MenuArticleGroupIdiom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Non-nullable key: a row always names a group, and 0 stands for having none.
		/// </summary>
		private int _MenuArticleGroupID;
		
		/// <summary>
		/// Non-nullable key to the Idiom row; it stays 0 until it is set directly or through Idiom.
		/// </summary>
		private int _IdiomID;
		
		private string _Designation;
		
		private EntityRef<Idiom> _Idiom;
		
		private EntityRef<MenuArticleGroup> _MenuArticleGroup;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnMenuArticleGroupIDChanging(int value);
	partial void OnMenuArticleGroupIDChanged();
	partial void OnIdiomIDChanging(int value);
	partial void OnIdiomIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	#endregion
		
		/// <summary>
		/// The EntityRef fields start empty. The OnCreated hook runs after they are initialised.
		/// </summary>
		public MenuArticleGroupIdiom()
		{
			this._Idiom = default(EntityRef<Idiom>);
			this._MenuArticleGroup = default(EntityRef<MenuArticleGroup>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity value, and LINQ to SQL copies it into _ID once the
		/// row is inserted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuArticleGroupID", DbType="Int NOT NULL")]
		public int MenuArticleGroupID
		{
			get
			{
				return this._MenuArticleGroupID;
			}
			set
			{
				if ((this._MenuArticleGroupID != value))
				{
					// Changing the key while the MenuArticleGroup reference is loaded or assigned
					// throws ForeignKeyReferenceAlreadyHasValueException. Reassign the reference
					// instead.
					if (this._MenuArticleGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMenuArticleGroupIDChanging(value);
					this.SendPropertyChanging();
					this._MenuArticleGroupID = value;
					this.SendPropertyChanged("MenuArticleGroupID");
					this.OnMenuArticleGroupIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdiomID", DbType="Int NOT NULL")]
		public int IdiomID
		{
			get
			{
				return this._IdiomID;
			}
			set
			{
				if ((this._IdiomID != value))
				{
					// The same guard applies to the Idiom link: once _Idiom holds a value, IdiomID
					// can change only through Idiom.
					if (this._Idiom.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdiomIDChanging(value);
					this.SendPropertyChanging();
					this._IdiomID = value;
					this.SendPropertyChanged("IdiomID");
					this.OnIdiomIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with a limit of 50 characters. The setter enforces neither limit, so violations
		/// surface only when the row is written to the database.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_MenuArticleGroupIdiom", Storage="_Idiom", ThisKey="IdiomID", OtherKey="ID", IsForeignKey=true)]
		public Idiom Idiom
		{
			get
			{
				return this._Idiom.Entity;
			}
			set
			{
				Idiom previousValue = this._Idiom.Entity;
				// The second test admits a first assignment of an unchanged value, for example
				// null on a new row, so that the reference becomes assigned and IdiomID is reset
				// to 0.
				if (((previousValue != value) 
							|| (this._Idiom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before the old Idiom's set drops this row, so a
						// re-entrant call during the removal finds nothing left to undo.
						this._Idiom.Entity = null;
						previousValue.MenuArticleGroupIdioms.Remove(this);
					}
					this._Idiom.Entity = value;
					if ((value != null))
					{
						value.MenuArticleGroupIdioms.Add(this);
						// The key is copied from the new parent after the row has joined its set.
						// Example: assigning an Idiom whose ID is 3 leaves IdiomID at 3.
						this._IdiomID = value.ID;
					}
					else
					{
						this._IdiomID = default(int);
					}
					this.SendPropertyChanged("Idiom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MenuArticleGroup_MenuArticleGroupIdiom", Storage="_MenuArticleGroup", ThisKey="MenuArticleGroupID", OtherKey="ID", IsForeignKey=true)]
		public MenuArticleGroup MenuArticleGroup
		{
			get
			{
				return this._MenuArticleGroup.Entity;
			}
			set
			{
				MenuArticleGroup previousValue = this._MenuArticleGroup.Entity;
				if (((previousValue != value) 
							|| (this._MenuArticleGroup.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MenuArticleGroup.Entity = null;
						previousValue.MenuArticleGroupIdioms.Remove(this);
					}
					// Stored before the Add on the next lines, so
					// MenuArticleGroup.attach_MenuArticleGroupIdioms, which assigns this property
					// back, finds the same group and returns at once.
					this._MenuArticleGroup.Entity = value;
					if ((value != null))
					{
						value.MenuArticleGroupIdioms.Add(this);
						this._MenuArticleGroupID = value.ID;
					}
					else
					{
						// With no group, the key falls back to 0, because the column does not
						// accept null.
						this._MenuArticleGroupID = default(int);
					}
					this.SendPropertyChanged("MenuArticleGroup");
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
		
		/// <summary>
		/// Raises PropertyChanged with the property's name, creating the arguments object only when
		/// someone is subscribed.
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
