/*
 * Maps dbo.SalesPersonComission for LINQ to SQL. Each row holds a lower and an upper decimal bound
 * and a percentage, and belongs to one SalesPerson through SalesPersonID. Scalar setters use the
 * usual steps: equality check, Changing hook, PropertyChanging, store, PropertyChanged and Changed
 * hook. The SalesPerson reference and SalesPersonID stay in step with SalesPerson's
 * SalesPersonComissions set, whose attach and detach callbacks assign this class's SalesPerson
 * property.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesPersonComission")]
	public partial class SalesPersonComission : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _SalesPersonID;
		
		/// <summary>
		/// Nothing in this class checks that LowerBound is at most UpperBound, or that the ranges
		/// of one sales person do not overlap.
		/// </summary>
		private decimal _LowerBound;
		
		private decimal _UpperBound;
		
		/// <summary>
		/// Stored as SQL Real, a single-precision float, while the bounds are Decimal(18,6) with
		/// six decimal places; for example, 1234.5 is stored as 1234.500000.
		/// </summary>
		private float _Percentage;
		
		private EntityRef<SalesPerson> _SalesPerson;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnSalesPersonIDChanging(int value);
	partial void OnSalesPersonIDChanged();
	partial void OnLowerBoundChanging(decimal value);
	partial void OnLowerBoundChanged();
	partial void OnUpperBoundChanging(decimal value);
	partial void OnUpperBoundChanged();
	partial void OnPercentageChanging(float value);
	partial void OnPercentageChanged();
	#endregion
		
		public SalesPersonComission()
		{
			this._SalesPerson = default(EntityRef<SalesPerson>);
			OnCreated();
		}
		
		/// <summary>
		/// Columns here keep the default UpdateCheck, and the table has no version column, so LINQ
		/// to SQL compares each column's original value when updating or deleting a row.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonID", DbType="Int NOT NULL")]
		public int SalesPersonID
		{
			get
			{
				return this._SalesPersonID;
			}
			set
			{
				if ((this._SalesPersonID != value))
				{
					// Once the SalesPerson reference is loaded or assigned, the key can only
					// change by assigning SalesPerson.
					if (this._SalesPerson.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesPersonIDChanging(value);
					this.SendPropertyChanging();
					this._SalesPersonID = value;
					this.SendPropertyChanged("SalesPersonID");
					this.OnSalesPersonIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerBound", DbType="Decimal(18,6) NOT NULL")]
		public decimal LowerBound
		{
			get
			{
				return this._LowerBound;
			}
			set
			{
				if ((this._LowerBound != value))
				{
					this.OnLowerBoundChanging(value);
					this.SendPropertyChanging();
					this._LowerBound = value;
					this.SendPropertyChanged("LowerBound");
					this.OnLowerBoundChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpperBound", DbType="Decimal(18,6) NOT NULL")]
		public decimal UpperBound
		{
			get
			{
				return this._UpperBound;
			}
			set
			{
				if ((this._UpperBound != value))
				{
					this.OnUpperBoundChanging(value);
					this.SendPropertyChanging();
					this._UpperBound = value;
					this.SendPropertyChanged("UpperBound");
					this.OnUpperBoundChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Percentage", DbType="Real NOT NULL")]
		public float Percentage
		{
			get
			{
				return this._Percentage;
			}
			set
			{
				if ((this._Percentage != value))
				{
					this.OnPercentageChanging(value);
					this.SendPropertyChanging();
					this._Percentage = value;
					this.SendPropertyChanged("Percentage");
					this.OnPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_SalesPersonComission", Storage="_SalesPerson", ThisKey="SalesPersonID", OtherKey="ID", IsForeignKey=true)]
		public SalesPerson SalesPerson
		{
			get
			{
				return this._SalesPerson.Entity;
			}
			// Moving commission c from person A to B first clears the reference. If c is in A's
			// set, A.SalesPersonComissions.Remove(c) runs A's detach callback, and its
			// c.SalesPerson = null returns at once because previous and value are both null and
			// the reference counts as assigned. Then the reference becomes B, and
			// B.SalesPersonComissions.Add(c) runs B's attach callback, whose c.SalesPerson = B
			// returns because B is already stored. Finally SalesPersonID becomes B.ID.
			set
			{
				SalesPerson previousValue = this._SalesPerson.Entity;
				if (((previousValue != value) 
							|| (this._SalesPerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesPerson.Entity = null;
						previousValue.SalesPersonComissions.Remove(this);
					}
					this._SalesPerson.Entity = value;
					if ((value != null))
					{
						value.SalesPersonComissions.Add(this);
						// A SalesPerson that has not been inserted still has ID 0, so 0 is the
						// value copied here.
						this._SalesPersonID = value.ID;
					}
					else
					{
						// SalesPersonID is not nullable, so removing the person leaves the key at
						// 0 rather than null.
						this._SalesPersonID = default(int);
					}
					this.SendPropertyChanged("SalesPerson");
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
