/*
 * Defines a LINQ to SQL entity whose setters skip unchanged values and otherwise raise
 * PropertyChanging, write the field, then raise PropertyChanged, which a DataContext can use to
 * track edits. The DocumentHeaderID column and the DocumentHeader reference hold the same link.
 * The reference setter keeps the ID and the header's collection in step, and the ID setter throws
 * once the reference is loaded or assigned.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Maps one row of dbo.MWIPeltetorDocumentRelation, linking a DocumentHeader to a transaction
	/// number and a source code.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MWIPeltetorDocumentRelation")]
	public class MWIPeltetorDocumentRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private long _TransactionID;
		
		private byte _Source;

		/// <summary>
		/// Starts with HasLoadedOrAssignedValue false, which is what lets DocumentHeaderID be set
		/// directly on a new object.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		public MWIPeltetorDocumentRelation()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns the identity and LINQ to
		/// SQL copies it back after insert, so a new object reads 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					// Once a header is loaded or assigned, the key must change through
					// DocumentHeader, so the two cannot disagree.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionID", DbType="BigInt NOT NULL")]
		public long TransactionID
		{
			get
			{
				return this._TransactionID;
			}
			set
			{
				if ((this._TransactionID != value))
				{
					this.SendPropertyChanging();
					this._TransactionID = value;
					this.SendPropertyChanged("TransactionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="TinyInt NOT NULL")]
		public byte Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_MWIPeltetorDocumentRelation", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// Also runs when nothing was loaded or assigned yet, so assigning null to a fresh
				// object still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The entity is cleared before Remove, so if Remove sets this property
						// back to null, the check above finds no change and stops.
						this._DocumentHeader.Entity = null;
						previousValue.MWIPeltetorDocumentRelations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.MWIPeltetorDocumentRelations.Add(this);
						// For example, a header with ID 42 sets DocumentHeaderID to 42.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// The key is not nullable, so clearing the header stores 0.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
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
		/// Unlike the shared changing args, each call allocates new args that carry the property
		/// name.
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
#pragma warning restore 1591
