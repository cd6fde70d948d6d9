/*
 * Maps one row of dbo.RequestCancelReason for LINQ to SQL: a description, a byte type and an
 * active flag, plus two child collections, document details and document headers, that point back
 * to it through their RequestCancelReasonID. Scalar setters follow the usual pattern of skip if
 * equal, Changing hook, PropertyChanging, store, PropertyChanged, Changed hook. Each collection is
 * an EntitySet created in the constructor with attach and detach callbacks. These set or clear the
 * child's RequestCancelReason as children are added or removed, keeping both sides of the link in
 * step.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RequestCancelReason")]
	public partial class RequestCancelReason : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Description;
		
		private byte _Type;
		
		private bool _IsActive;
		
		/// <summary>
		/// Holds the children whose RequestCancelReasonID equals this row's ID. The set is created
		/// once in the constructor and never replaced, since its property setter only reassigns its
		/// contents.
		/// </summary>
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDescriptionChanging(string value);
	partial void OnDescriptionChanged();
	partial void OnTypeChanging(byte value);
	partial void OnTypeChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		public RequestCancelReason()
		{
			// Passing the callbacks here ties them to each set for its whole life: every add runs
			// the matching attach method and every removal runs the detach method.
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt held as byte, with values from 0 to 255; no range check is applied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestCancelReason_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="RequestCancelReasonID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				// Assign replaces the set's contents rather than the set itself, so attach and
				// detach run for the items that enter and leave.
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestCancelReason_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="RequestCancelReasonID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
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
		/// Raises PropertyChanging on this reason before pointing the child at it, so the child's
		/// reference matches its membership in this set.
		/// </summary>
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.RequestCancelReason = this;
		}
		
		/// <summary>
		/// Clears the child's reference when it leaves the set; how the child's key reacts is up to
		/// the child's own setter.
		/// </summary>
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.RequestCancelReason = null;
		}
		
		/// <summary>
		/// Does for headers what attach_DocumentDetails does for details.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.RequestCancelReason = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.RequestCancelReason = null;
		}
	}
}
