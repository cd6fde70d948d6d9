/*
 * Maps one row of the dbo.DocumentHeaderTAInformation table for LINQ to SQL. The row holds TA code
 * fields and links to a required DocumentHeader and an optional DocumentSerialRegistration. Each
 * scalar setter raises PropertyChanging before it writes the field and PropertyChanged after, and
 * only when the value differs, so listeners see every real edit and nothing for no-op assignments.
 * Each foreign key is held twice, once as an ID field and once as an EntityRef. The association
 * setters keep the two in step and update the parent's DocumentHeaderTAInformations collection,
 * while the raw ID setters refuse changes once the reference is loaded or assigned.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentHeaderTAInformation")]
	public class DocumentHeaderTAInformation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging call,
		/// so that event never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private string _TADocCodeID;
		
		private System.Nullable<System.DateTime> _TADocCodeLastTryDateTime;
		
		private System.Nullable<int> _TADocCodeNumberOfRetries;
		
		private System.Nullable<int> _TADocCodeReturnCode;
		
		private bool _TADocCodeIsManual;
		
		private System.Nullable<bool> _WasDeletedStatusCommunicated;
		
		private System.Nullable<int> _DocumentSerialRegistrationID;
		
		/// <summary>
		/// Carries the same link as _DocumentHeaderID, but as an entity; the DocumentHeader setter
		/// is what keeps the two agreeing.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader;
		
		private EntityRef<DocumentSerialRegistration> _DocumentSerialRegistration;
		
		public DocumentHeaderTAInformation()
		{
			// Both references start empty, with HasLoadedOrAssignedValue false, so the raw ID
			// setters accept keys until an entity is loaded or assigned.
			this._DocumentHeader = default(EntityRef<DocumentHeader>);
			this._DocumentSerialRegistration = default(EntityRef<DocumentSerialRegistration>);
		}
		
		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert reads it back into _ID
		/// after the row is inserted; a new object holds 0 until then.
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
				// Equal values skip the block, so no change events fire for a no-op assignment;
				// every setter here uses the same guard.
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
					// Once the header reference has been loaded or assigned, the key may only
					// change through the DocumentHeader property, so a direct change throws rather
					// than letting key and reference disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeID", DbType="VarChar(200)")]
		public string TADocCodeID
		{
			get
			{
				return this._TADocCodeID;
			}
			set
			{
				// String != compares text, so assigning an equal but separate string raises no
				// events, while null against any string counts as a change.
				if ((this._TADocCodeID != value))
				{
					this.SendPropertyChanging();
					this._TADocCodeID = value;
					this.SendPropertyChanged("TADocCodeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeLastTryDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> TADocCodeLastTryDateTime
		{
			get
			{
				return this._TADocCodeLastTryDateTime;
			}
			set
			{
				// Lifted != on a nullable treats two nulls as equal and null against any date as
				// different.
				if ((this._TADocCodeLastTryDateTime != value))
				{
					this.SendPropertyChanging();
					this._TADocCodeLastTryDateTime = value;
					this.SendPropertyChanged("TADocCodeLastTryDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeNumberOfRetries", DbType="Int")]
		public System.Nullable<int> TADocCodeNumberOfRetries
		{
			get
			{
				return this._TADocCodeNumberOfRetries;
			}
			set
			{
				if ((this._TADocCodeNumberOfRetries != value))
				{
					this.SendPropertyChanging();
					this._TADocCodeNumberOfRetries = value;
					this.SendPropertyChanged("TADocCodeNumberOfRetries");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeReturnCode", DbType="Int")]
		public System.Nullable<int> TADocCodeReturnCode
		{
			get
			{
				return this._TADocCodeReturnCode;
			}
			set
			{
				if ((this._TADocCodeReturnCode != value))
				{
					this.SendPropertyChanging();
					this._TADocCodeReturnCode = value;
					this.SendPropertyChanged("TADocCodeReturnCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TADocCodeIsManual", DbType="Bit NOT NULL")]
		public bool TADocCodeIsManual
		{
			get
			{
				return this._TADocCodeIsManual;
			}
			set
			{
				if ((this._TADocCodeIsManual != value))
				{
					this.SendPropertyChanging();
					this._TADocCodeIsManual = value;
					this.SendPropertyChanged("TADocCodeIsManual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WasDeletedStatusCommunicated", DbType="Bit")]
		public System.Nullable<bool> WasDeletedStatusCommunicated
		{
			get
			{
				return this._WasDeletedStatusCommunicated;
			}
			set
			{
				if ((this._WasDeletedStatusCommunicated != value))
				{
					this.SendPropertyChanging();
					this._WasDeletedStatusCommunicated = value;
					this.SendPropertyChanged("WasDeletedStatusCommunicated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialRegistrationID", DbType="Int")]
		public System.Nullable<int> DocumentSerialRegistrationID
		{
			get
			{
				return this._DocumentSerialRegistrationID;
			}
			set
			{
				if ((this._DocumentSerialRegistrationID != value))
				{
					if (this._DocumentSerialRegistration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentSerialRegistrationID = value;
					this.SendPropertyChanged("DocumentSerialRegistrationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentHeader_DocumentHeaderTAInformation", Storage="_DocumentHeader", ThisKey="DocumentHeaderID", OtherKey="ID", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public DocumentHeader DocumentHeader
		{
			get
			{
				return this._DocumentHeader.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader.Entity;
				// The body runs when a different header is assigned, or when the reference has
				// never been loaded or assigned, so even a first assignment of null marks it as
				// assigned.
				if (((previousValue != value) 
							|| (this._DocumentHeader.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old link is cleared and the row leaves the old header's collection
					// before the new link is set and the row joins the new header's collection, so
					// both sides end up pointing at the same parent.
					if ((previousValue != null))
					{
						this._DocumentHeader.Entity = null;
						previousValue.DocumentHeaderTAInformations.Remove(this);
					}
					this._DocumentHeader.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTAInformations.Add(this);
						// The key is copied from value.ID at this moment; for example, a header
						// with ID 42 sets _DocumentHeaderID to 42.
						this._DocumentHeaderID = value.ID;
					}
					else
					{
						// Null writes 0 to the non-nullable key, and with DeleteOnNull=true LINQ
						// to SQL deletes this row on submit instead of keeping it without a
						// header.
						this._DocumentHeaderID = default(int);
					}
					this.SendPropertyChanged("DocumentHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentSerialRegistration_DocumentHeaderTAInformation", Storage="_DocumentSerialRegistration", ThisKey="DocumentSerialRegistrationID", OtherKey="ID", IsForeignKey=true)]
		public DocumentSerialRegistration DocumentSerialRegistration
		{
			get
			{
				return this._DocumentSerialRegistration.Entity;
			}
			set
			{
				DocumentSerialRegistration previousValue = this._DocumentSerialRegistration.Entity;
				// This setter follows the same steps as DocumentHeader, but the association has no
				// DeleteOnNull, so detaching only clears the link.
				if (((previousValue != value) 
							|| (this._DocumentSerialRegistration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentSerialRegistration.Entity = null;
						previousValue.DocumentHeaderTAInformations.Remove(this);
					}
					this._DocumentSerialRegistration.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaderTAInformations.Add(this);
						this._DocumentSerialRegistrationID = value.ID;
					}
					else
					{
						// The key is nullable, so removing the registration stores null rather
						// than 0, and the row stays.
						this._DocumentSerialRegistrationID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentSerialRegistration");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write with an empty name; the null check skips the call when
		/// nobody subscribes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call gets a new args object with the changed name; the association setters report
		/// the association's name, not the key they also rewrite.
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
