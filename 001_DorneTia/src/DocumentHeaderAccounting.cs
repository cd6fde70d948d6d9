/*
 * Maps each row of dbo.DocumentHeaderAccounting to an object that LINQ to SQL can track, with an
 * identity key, an integer Number and a required link to one DocumentHeader. Every column setter
 * ignores an assignment of the current value. Otherwise it runs a partial Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the property name and runs a
 * partial Changed hook. The DocumentHeader property keeps the foreign key field and the header's
 * DocumentHeaderAccountings collection in step with the reference. Once that reference is loaded
 * or assigned, the key can only change through it.
 */
namespace DorneTia
{
	using Microsoft.SqlServer.Server;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.SqlTypes;
	using System.Collections.Generic;
	using System;
	using System.ComponentModel;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderAccounting")]
	public partial class DocumentHeaderAccounting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging notification of this class; it carries an empty
		/// property name, so listeners learn that the entity is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private int _Number;
		
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		public DocumentHeaderAccounting()
		{
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			OnCreated();
		}

		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns this key on insert and
		/// LINQ to SQL writes it back here; until then a new object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync= AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					// Once the DocumentHeader reference has been loaded or assigned, setting a
					// different number here throws instead of letting key and reference disagree;
					// the same number is caught by the outer equality check and never reaches this
					// throw.
					if (this._DocumentHeader.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentHeaderIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentHeaderID = value;
					this.SendPropertyChanged("DocumentHeaderID");
					this.OnDocumentHeaderIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Number", DbType="Int NOT NULL")]
		public int Number
		{
			get
			{
				return this._Number;
			}
			set
			{
				if ((this._Number != value))
				{
					this.OnNumberChanging(value);
					this.SendPropertyChanging();
					this._Number = value;
					this.SendPropertyChanged("Number");
					this.OnNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Assigning a header detaches this row from the previous header's collection, attaches it
		/// to the new one and copies the header's current ID straight into the key field, bypassing
		/// the DocumentHeaderID setter and its exception. A header whose identity is not yet
		/// generated gives 0. Assigning null stores 0 and, with DeleteOnNull, marks the row for
		/// deletion on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderAccounting", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderAccountings.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderAccountings.Add(this);
						this._DocumentHeaderID = value.ID;
					}
					else
					{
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

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		partial void OnCreated();
		
		partial void OnIDChanging(int value);
		
		partial void OnIDChanged();
		
		partial void OnDocumentHeaderIDChanging(int value);
		
		partial void OnDocumentHeaderIDChanged();
		
		partial void OnNumberChanging(int value);
		
		partial void OnNumberChanged();
	}
}
