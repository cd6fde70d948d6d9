/*
 * Maps one row of dbo.MenuIdiom for LINQ to SQL, linking a Menu row and an Idiom row with an
 * active flag, a designation, a sort position and two text values. Each link is held twice: as a
 * raw foreign key (MenuID, IdiomID) and as an EntityRef to the related object, and the setters
 * keep the two in step. Once a related object has been loaded or assigned, the raw key setter
 * throws on any change. From then on the key can only move by assigning the Menu or Idiom
 * property, which also moves this row between the old and new parent's MenuIdioms collections.
 */
namespace DorneTia
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MenuIdiom")]
	public partial class MenuIdiom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _MenuID;
		
		private int _IdiomID;
		
		private bool _IsActive;
		
		private string _Designation;
		
		private byte _SortOrder;
		
		private string _Text1;
		
		private string _Text2;
		
		/// <summary>
		/// These hold the related Idiom and Menu objects. Their HasLoadedOrAssignedValue decides
		/// whether the raw key setters may still be used.
		/// </summary>
		private EntityRef<Idiom> _Idiom;
		
		private EntityRef<Menu> _Menu;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnMenuIDChanging(int value);
    partial void OnMenuIDChanged();
    partial void OnIdiomIDChanging(int value);
    partial void OnIdiomIDChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnSortOrderChanging(byte value);
    partial void OnSortOrderChanged();
    partial void OnText1Changing(string value);
    partial void OnText1Changed();
    partial void OnText2Changing(string value);
    partial void OnText2Changed();
    #endregion
		
		public MenuIdiom()
		{
			// default(EntityRef<T>) holds no object and reports nothing loaded or assigned, so a
			// new MenuIdiom can still have MenuID and IdiomID set directly.
			this._Idiom = default(EntityRef<Idiom>);
			this._Menu = default(EntityRef<Menu>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MenuID", DbType="Int NOT NULL")]
		public int MenuID
		{
			get
			{
				return this._MenuID;
			}
			set
			{
				if ((this._MenuID != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once Menu is loaded or
					// assigned, since changing only the key would leave it disagreeing with the
					// Menu object. Assigning the same value never reaches this check, because the
					// equality test comes first.
					if (this._Menu.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMenuIDChanging(value);
					this.SendPropertyChanging();
					this._MenuID = value;
					this.SendPropertyChanged("MenuID");
					this.OnMenuIDChanged();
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
					// Same guard as MenuID, tied to the Idiom reference.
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
		
		/// <summary>
		/// CanBeNull=false marks the column as non-nullable, but the setter itself accepts null and
		/// does not check the 50-character length.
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
		
		/// <summary>
		/// Backed by a TinyInt column, so sort positions run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="TinyInt NOT NULL")]
		public byte SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text1", DbType="NVarChar(255)")]
		public string Text1
		{
			get
			{
				return this._Text1;
			}
			set
			{
				if ((this._Text1 != value))
				{
					this.OnText1Changing(value);
					this.SendPropertyChanging();
					this._Text1 = value;
					this.SendPropertyChanged("Text1");
					this.OnText1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text2", DbType="NVarChar(255)")]
		public string Text2
		{
			get
			{
				return this._Text2;
			}
			set
			{
				if ((this._Text2 != value))
				{
					this.OnText2Changing(value);
					this.SendPropertyChanging();
					this._Text2 = value;
					this.SendPropertyChanged("Text2");
					this.OnText2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Idiom_MenuIdiom", Storage="_Idiom", ThisKey="IdiomID", OtherKey="ID", IsForeignKey=true)]
		public Idiom Idiom
		{
			get
			{
				return this._Idiom.Entity;
			}
			set
			{
				Idiom previousValue = this._Idiom.Entity;
				// Proceeds when the object differs, or when nothing has been loaded or assigned
				// yet. The second case lets a first assignment of null still mark the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Idiom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old Idiom's
						// collection. If that removal assigns null back to this property, the
						// check above sees no change and returns instead of repeating the work.
						this._Idiom.Entity = null;
						previousValue.MenuIdioms.Remove(this);
					}
					this._Idiom.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new Idiom's collection, then copies the key into
						// the backing field directly. Going through IdiomID would throw, because
						// the reference now counts as assigned. An Idiom that is not yet saved
						// still has ID 0, and 0 is what gets copied.
						value.MenuIdioms.Add(this);
						this._IdiomID = value.ID;
					}
					else
					{
						// With no Idiom the key falls back to 0. PropertyChanged is raised only
						// for Idiom, not for IdiomID.
						this._IdiomID = default(int);
					}
					this.SendPropertyChanged("Idiom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Menu_MenuIdiom", Storage="_Menu", ThisKey="MenuID", OtherKey="ID", IsForeignKey=true)]
		public Menu Menu
		{
			get
			{
				return this._Menu.Entity;
			}
			set
			{
				Menu previousValue = this._Menu.Entity;
				// Follows the same steps as the Idiom setter, applied to the Menu reference, the
				// old and new Menu's MenuIdioms collections, and MenuID.
				if (((previousValue != value) 
							|| (this._Menu.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Menu.Entity = null;
						previousValue.MenuIdioms.Remove(this);
					}
					this._Menu.Entity = value;
					if ((value != null))
					{
						value.MenuIdioms.Add(this);
						this._MenuID = value.ID;
					}
					else
					{
						this._MenuID = default(int);
					}
					this.SendPropertyChanged("Menu");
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
