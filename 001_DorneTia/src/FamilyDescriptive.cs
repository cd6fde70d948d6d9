/*
 * Maps a row of dbo.FamilyDescriptive, a link between one Family and one Descriptive carrying a
 * Print flag, for LINQ to SQL. Each foreign key is held twice, as an int column and as an
 * EntityRef navigation, and the navigation setters keep the two in step while moving the row
 * between the parents' FamilyDescriptives sets. Once a navigation has been loaded or assigned, its
 * int key can no longer be set directly. With no version column and no UpdateCheck settings,
 * updates compare each column's original value.
 */
namespace DorneTia;

using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;


[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FamilyDescriptive")]
public partial class FamilyDescriptive : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _ID;
	
	private int _FamilyID;
	
	private int _DescriptiveID;
	
	private bool _Print;
	
	private EntityRef<Descriptive> _Descriptive;
	
	private EntityRef<Family> _Family;
	
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnFamilyIDChanging(int value);
	partial void OnFamilyIDChanged();
	partial void OnDescriptiveIDChanging(int value);
	partial void OnDescriptiveIDChanged();
	partial void OnPrintChanging(bool value);
	partial void OnPrintChanged();
	#endregion
	
	public FamilyDescriptive()
	{
		// A default EntityRef has no value loaded or assigned, which keeps the FamilyID and
		// DescriptiveID setters usable until a navigation is touched.
		this._Descriptive = default(EntityRef<Descriptive>);
		this._Family = default(EntityRef<Family>);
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
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int NOT NULL")]
	public int FamilyID
	{
		get
		{
			return this._FamilyID;
		}
		set
		{
			if ((this._FamilyID != value))
			{
				// Throws ForeignKeyReferenceAlreadyHasValueException once the Family reference has
				// been loaded or assigned; from then on the key changes only through the Family
				// property, which writes _FamilyID itself.
				if (this._Family.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.OnFamilyIDChanging(value);
				this.SendPropertyChanging();
				this._FamilyID = value;
				this.SendPropertyChanged("FamilyID");
				this.OnFamilyIDChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptiveID", DbType="Int NOT NULL")]
	public int DescriptiveID
	{
		get
		{
			return this._DescriptiveID;
		}
		set
		{
			if ((this._DescriptiveID != value))
			{
				// Same guard for the Descriptive reference: after it is loaded or assigned,
				// DescriptiveID changes only through the Descriptive property.
				if (this._Descriptive.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.OnDescriptiveIDChanging(value);
				this.SendPropertyChanging();
				this._DescriptiveID = value;
				this.SendPropertyChanged("DescriptiveID");
				this.OnDescriptiveIDChanged();
			}
		}
	}
	
	/// <summary>
	/// The column name is bracketed because PRINT is a T-SQL keyword.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Print]", Storage="_Print", DbType="Bit NOT NULL")]
	public bool Print
	{
		get
		{
			return this._Print;
		}
		set
		{
			if ((this._Print != value))
			{
				this.OnPrintChanging(value);
				this.SendPropertyChanging();
				this._Print = value;
				this.SendPropertyChanged("Print");
				this.OnPrintChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_FamilyDescriptive", Storage="_Descriptive", ThisKey="DescriptiveID", OtherKey="ID", IsForeignKey=true)]
	public Descriptive Descriptive
	{
		get
		{
			return this._Descriptive.Entity;
		}
		set
		{
			Descriptive previousValue = this._Descriptive.Entity;
			// Same steps as the Family setter below, applied to the Descriptive side's
			// FamilyDescriptives set and to DescriptiveID.
			if (((previousValue != value) 
						|| (this._Descriptive.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					this._Descriptive.Entity = null;
					previousValue.FamilyDescriptives.Remove(this);
				}
				this._Descriptive.Entity = value;
				if ((value != null))
				{
					value.FamilyDescriptives.Add(this);
					this._DescriptiveID = value.ID;
				}
				else
				{
					this._DescriptiveID = default(int);
				}
				this.SendPropertyChanged("Descriptive");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_FamilyDescriptive", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true)]
	public Family Family
	{
		get
		{
			return this._Family.Entity;
		}
		set
		{
			Family previousValue = this._Family.Entity;
			// Enters when the target differs or when nothing has been loaded or assigned yet, so
			// even a first assignment of null records the reference as assigned.
			if (((previousValue != value) 
						|| (this._Family.HasLoadedOrAssignedValue == false)))
			{
				this.SendPropertyChanging();
				if ((previousValue != null))
				{
					// The reference is cleared before Remove so that, when Family's detach
					// callback sets this Family to null again, previousValue is already null and
					// the re-entered setter does nothing.
					this._Family.Entity = null;
					previousValue.FamilyDescriptives.Remove(this);
				}
				// Stored before Add for the same reason: attach_FamilyDescriptives sets this
				// Family to value again, which now equals previousValue, so the re-entry stops.
				this._Family.Entity = value;
				if ((value != null))
				{
					value.FamilyDescriptives.Add(this);
					// Writes the field directly because the FamilyID setter would now throw; for a
					// Family with ID 7 this sets FamilyID to 7, and for a Family not yet inserted
					// it copies 0.
					this._FamilyID = value.ID;
				}
				else
				{
					// Clearing the reference resets the key to 0, and only "Family" is announced,
					// with no PropertyChanged for FamilyID.
					this._FamilyID = default(int);
				}
				this.SendPropertyChanged("Family");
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
