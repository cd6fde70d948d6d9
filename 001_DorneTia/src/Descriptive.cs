/*
 * Maps rows of dbo.Descriptive to a LINQ to SQL entity: an integer code, a designation, an active
 * flag and a last-change timestamp. Three EntitySet collections hold the rows of other tables
 * whose DescriptiveID matches this ID. Each set's attach and detach callbacks set or clear that
 * row's Descriptive reference. Scalar setters skip equal values and otherwise run the Changing
 * hook, PropertyChanging, the store, PropertyChanged and the Changed hook, in that order.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Descriptive")]
	public partial class Descriptive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Unlike the string codes of the other coded tables in this document, this code is an Int
		/// column.
		/// </summary>
		private int _Code;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// A new instance holds DateTime.MinValue here, which is earlier than the SQL Server
		/// datetime type can store, so it needs a real value before the row is inserted.
		/// </summary>
		private System.DateTime _LastChangeDate;
		
		private EntitySet<DocumentDetailDescriptive> _DocumentDetailDescriptives;
		
		private EntitySet<FamilyDescriptive> _FamilyDescriptives;
		
		private EntitySet<ArticleDescriptive> _ArticleDescriptives;
		
	#region Extensibility Method Definitions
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
	partial void OnLastChangeDateChanging(System.DateTime value);
	partial void OnLastChangeDateChanged();
	#endregion
		
		public Descriptive()
		{
			// The collections are created before OnCreated so the hook sees them ready; each gets
			// its own attach and detach pair.
			this._DocumentDetailDescriptives = new EntitySet<DocumentDetailDescriptive>(new Action<DocumentDetailDescriptive>(this.attach_DocumentDetailDescriptives), new Action<DocumentDetailDescriptive>(this.detach_DocumentDetailDescriptives));
			this._FamilyDescriptives = new EntitySet<FamilyDescriptive>(new Action<FamilyDescriptive>(this.attach_FamilyDescriptives), new Action<FamilyDescriptive>(this.detach_FamilyDescriptives));
			this._ArticleDescriptives = new EntitySet<ArticleDescriptive>(new Action<ArticleDescriptive>(this.attach_ArticleDescriptives), new Action<ArticleDescriptive>(this.detach_ArticleDescriptives));
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back once
		/// the insert is submitted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Int comparison: assigning 7 when the code is already 7 raises nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value with the same ticks but a
				// different Kind counts as unchanged and is not stored.
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Rows whose DescriptiveID equals this ID; the two sets below join on a column of the same
		/// name in their own tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_DocumentDetailDescriptive", Storage="_DocumentDetailDescriptives", ThisKey="ID", OtherKey="DescriptiveID")]
		public EntitySet<DocumentDetailDescriptive> DocumentDetailDescriptives
		{
			get
			{
				return this._DocumentDetailDescriptives;
			}
			set
			{
				// Assign fills the same set rather than replacing it, keeping the callbacks from
				// the constructor.
				this._DocumentDetailDescriptives.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_FamilyDescriptive", Storage="_FamilyDescriptives", ThisKey="ID", OtherKey="DescriptiveID")]
		public EntitySet<FamilyDescriptive> FamilyDescriptives
		{
			get
			{
				return this._FamilyDescriptives;
			}
			set
			{
				this._FamilyDescriptives.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Descriptive_ArticleDescriptive", Storage="_ArticleDescriptives", ThisKey="ID", OtherKey="DescriptiveID")]
		public EntitySet<ArticleDescriptive> ArticleDescriptives
		{
			get
			{
				return this._ArticleDescriptives;
			}
			set
			{
				this._ArticleDescriptives.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before the store and by every attach or detach callback, so the
		/// change is announced before any state moves.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the store with a fresh argument naming the property, and only when someone
		/// listens.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Marks this descriptive as changing, then sets the added detail's Descriptive reference
		/// to it.
		/// </summary>
		private void attach_DocumentDetailDescriptives(DocumentDetailDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = this;
		}
		
		/// <summary>
		/// Reverse of attach: the removed detail's reference becomes null.
		/// </summary>
		private void detach_DocumentDetailDescriptives(DocumentDetailDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = null;
		}
		
		/// <summary>
		/// Same pattern for family descriptives.
		/// </summary>
		private void attach_FamilyDescriptives(FamilyDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = this;
		}
		
		private void detach_FamilyDescriptives(FamilyDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = null;
		}
		
		/// <summary>
		/// Same pattern for article descriptives; its detach counterpart clears the reference.
		/// </summary>
		private void attach_ArticleDescriptives(ArticleDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = this;
		}
		
		private void detach_ArticleDescriptives(ArticleDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Descriptive = null;
		}
	}
}
