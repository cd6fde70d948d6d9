/*
 * Maps one row of the dbo.FamilyGroup table onto an object for LINQ to SQL. The row holds a
 * database-generated identity key, a required designation of up to 30 characters, two required
 * integer codes and two nullable ones. Every setter compares the new value with the stored one,
 * and only when they differ does it raise PropertyChanging, store the value and raise
 * PropertyChanged. A change tracker subscribed to these events therefore sees the object before
 * and after each real change. The class has no associations to other entities.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FamilyGroup")]
	public class FamilyGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the object is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private int _FromFamilyCode;
		
		private int _ToFamilyCode;
		
		private System.Nullable<int> _FromSubFamilyCode;
		
		private System.Nullable<int> _ToSubFamilyCode;
		
		public FamilyGroup()
		{
		}
		
		/// <summary>
		/// AutoSync.OnInsert makes LINQ to SQL read the identity value back after an insert, which
		/// is how a new object gets its key.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held in
				// another instance raises no events.
				if ((this._Designation != value))
				{
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromFamilyCode", DbType="Int NOT NULL")]
		public int FromFamilyCode
		{
			get
			{
				return this._FromFamilyCode;
			}
			set
			{
				if ((this._FromFamilyCode != value))
				{
					this.SendPropertyChanging();
					this._FromFamilyCode = value;
					this.SendPropertyChanged("FromFamilyCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToFamilyCode", DbType="Int NOT NULL")]
		public int ToFamilyCode
		{
			get
			{
				return this._ToFamilyCode;
			}
			set
			{
				if ((this._ToFamilyCode != value))
				{
					this.SendPropertyChanging();
					this._ToFamilyCode = value;
					this.SendPropertyChanged("ToFamilyCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FromSubFamilyCode", DbType="Int")]
		public System.Nullable<int> FromSubFamilyCode
		{
			get
			{
				return this._FromSubFamilyCode;
			}
			set
			{
				// This is a lifted comparison on nullable ints: null against null counts as equal
				// and raises nothing, while null against 5 counts as a change.
				if ((this._FromSubFamilyCode != value))
				{
					this.SendPropertyChanging();
					this._FromSubFamilyCode = value;
					this.SendPropertyChanged("FromSubFamilyCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToSubFamilyCode", DbType="Int")]
		public System.Nullable<int> ToSubFamilyCode
		{
			get
			{
				return this._ToSubFamilyCode;
			}
			set
			{
				if ((this._ToSubFamilyCode != value))
				{
					this.SendPropertyChanging();
					this._ToSubFamilyCode = value;
					this.SendPropertyChanged("ToSubFamilyCode");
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
