/*
 * Maps a row of dbo.PMSInterfaceCacheSubDepartment, a child record owned by one PMSInterface
 * through PMSInterfaceID, holding a short code, designation, one-character department and a
 * payment flag. The parent is held in an EntityRef, and the PMSInterface setter keeps three things
 * aligned: the reference, the parent's PMSInterfaceCacheSubDepartments set and the foreign-key
 * field. Once a parent is loaded or assigned, the foreign key may no longer be written directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

namespace DorneTia
{
	[Table(Name="dbo.PMSInterfaceCacheSubDepartment")]
	public class PMSInterfaceCacheSubDepartment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _PMSInterfaceID;
		
		private string _Code;
		
		private string _Designation;
		
		private string _Department;
		
		private bool _IsPayment;
		
		private EntityRef<PMSInterface> _PMSInterface;
		
		public PMSInterfaceCacheSubDepartment()
		{
			// Starts with an empty reference that counts as neither loaded nor assigned, which
			// makes the first PMSInterface assignment run even if it sets null.
			this._PMSInterface = default(EntityRef<PMSInterface>);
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
		
		/// <summary>
		/// To move the row to another parent, set PMSInterface instead; writing a different value
		/// here after a parent has been loaded or assigned throws
		/// ForeignKeyReferenceAlreadyHasValueException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int NOT NULL")]
		public int PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				if ((this._PMSInterfaceID != value))
				{
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		/// <summary>
		/// The column holds a single character, and the setter does not enforce that length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Department", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string Department
		{
			get
			{
				return this._Department;
			}
			set
			{
				if ((this._Department != value))
				{
					this.SendPropertyChanging();
					this._Department = value;
					this.SendPropertyChanged("Department");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPayment", DbType="Bit NOT NULL")]
		public bool IsPayment
		{
			get
			{
				return this._IsPayment;
			}
			set
			{
				if ((this._IsPayment != value))
				{
					this.SendPropertyChanging();
					this._IsPayment = value;
					this.SendPropertyChanged("IsPayment");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null marks the row for deletion on
		/// submit rather than leaving an orphan.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_PMSInterfaceCacheSubDepartment", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public PMSInterface PMSInterface
		{
			get
			{
				return this._PMSInterface.Entity;
			}
			set
			{
				PMSInterface previousValue = this._PMSInterface.Entity;
				// Runs when the parent differs or has never been set; for example, assigning null
				// to a fresh object still proceeds and sets the foreign key to 0.
				if (((previousValue != value) 
							|| (this._PMSInterface.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so the parent's detach callback, which assigns
						// null back here, finds no change and returns.
						this._PMSInterface.Entity = null;
						previousValue.PMSInterfaceCacheSubDepartments.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						// Add fires the parent's attach callback, which assigns this same parent
						// here again and is ignored by the equality check.
						value.PMSInterfaceCacheSubDepartments.Add(this);
						this._PMSInterfaceID = value.ID;
					}
					else
					{
						this._PMSInterfaceID = default(int);
					}
					this.SendPropertyChanged("PMSInterface");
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
