/*
 * Maps one row of dbo.TerminalConfigurationDocumentType, linking a terminal configuration to a
 * document type with a report name and two nullable logo flags. Each scalar setter acts only on a
 * real change: Changing hook, PropertyChanging, store, PropertyChanged, Changed hook. Each
 * foreign-key ID shares state with its EntityRef: assigning the association writes the ID and
 * updates the other side's collection, and setting an ID directly is refused once the association
 * holds a value.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TerminalConfigurationDocumentType")]
	public partial class TerminalConfigurationDocumentType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _TerminalConfigurationID;
		
		private int _DocumentTypeID;
		
		private string _ReportName;
		
		private System.Nullable<bool> _PrintLogo_POS;
		
		private System.Nullable<bool> _PrintLogo_Retail;
		
		/// <summary>
		/// Hold the related rows behind DocumentTypeID and TerminalConfigurationID; the association
		/// setters keep each one and its ID in step.
		/// </summary>
		private EntityRef<DocumentType> _DocumentType;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnTerminalConfigurationIDChanging(int value);
	partial void OnTerminalConfigurationIDChanged();
	partial void OnDocumentTypeIDChanging(int value);
	partial void OnDocumentTypeIDChanged();
	partial void OnReportNameChanging(string value);
	partial void OnReportNameChanged();
	partial void OnPrintLogo_POSChanging(System.Nullable<bool> value);
	partial void OnPrintLogo_POSChanged();
	partial void OnPrintLogo_RetailChanging(System.Nullable<bool> value);
	partial void OnPrintLogo_RetailChanged();
	#endregion
		
		/// <summary>
		/// Both references start as default EntityRef values, which count as neither loaded nor
		/// assigned, so the ID setters accept values until an association is set or loaded;
		/// OnCreated runs last.
		/// </summary>
		public TerminalConfigurationDocumentType()
		{
			this._DocumentType = default(EntityRef<DocumentType>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert copies it back into ID after the
		/// insert, so a new object reads 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					// Once the TerminalConfiguration reference is loaded or assigned, changing the
					// raw ID would leave the two out of step, so it throws; writing the same value
					// does not throw.
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTerminalConfigurationIDChanging(value);
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
					this.OnTerminalConfigurationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
		public int DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					// Same guard as TerminalConfigurationID: with DocumentType loaded or assigned,
					// only the DocumentType setter may change this key.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDocumentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentTypeID = value;
					this.SendPropertyChanged("DocumentTypeID");
					this.OnDocumentTypeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportName", DbType="NVarChar(300)")]
		public string ReportName
		{
			get
			{
				return this._ReportName;
			}
			set
			{
				if ((this._ReportName != value))
				{
					this.OnReportNameChanging(value);
					this.SendPropertyChanging();
					this._ReportName = value;
					this.SendPropertyChanged("ReportName");
					this.OnReportNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintLogo_POS", DbType="Bit")]
		public System.Nullable<bool> PrintLogo_POS
		{
			get
			{
				return this._PrintLogo_POS;
			}
			set
			{
				if ((this._PrintLogo_POS != value))
				{
					this.OnPrintLogo_POSChanging(value);
					this.SendPropertyChanging();
					this._PrintLogo_POS = value;
					this.SendPropertyChanged("PrintLogo_POS");
					this.OnPrintLogo_POSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintLogo_Retail", DbType="Bit")]
		public System.Nullable<bool> PrintLogo_Retail
		{
			get
			{
				return this._PrintLogo_Retail;
			}
			set
			{
				if ((this._PrintLogo_Retail != value))
				{
					this.OnPrintLogo_RetailChanging(value);
					this.SendPropertyChanging();
					this._PrintLogo_Retail = value;
					this.SendPropertyChanged("PrintLogo_Retail");
					this.OnPrintLogo_RetailChanged();
				}
			}
		}
		
		/// <summary>
		/// Keeps three things in step: the EntityRef, the DocumentTypeID key and the old and new
		/// DocumentType's TerminalConfigurationDocumentTypes collections. For example, assigning a
		/// DocumentType whose ID is 7 adds this row to its collection and sets the key to 7;
		/// assigning null removes it from the old collection and sets the key to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_TerminalConfigurationDocumentType", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				// The second test lets the first assignment through even when it equals the
				// current Entity, such as null on a fresh object, so the reference becomes marked
				// as assigned.
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old collection's Remove, so a
						// removal callback that sets this property to null finds no change left to
						// make and does not recurse.
						this._DocumentType.Entity = null;
						previousValue.TerminalConfigurationDocumentTypes.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurationDocumentTypes.Add(this);
						this._DocumentTypeID = value.ID;
					}
					else
					{
						this._DocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		/// <summary>
		/// Mirrors DocumentType for the terminal configuration side: the row moves between
		/// TerminalConfigurationDocumentTypes collections and TerminalConfigurationID follows
		/// value.ID, or 0 when set to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TerminalConfiguration_TerminalConfigurationDocumentType", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration.Entity = null;
						previousValue.TerminalConfigurationDocumentTypes.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.TerminalConfigurationDocumentTypes.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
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
		/// A new PropertyChangedEventArgs carries the name passed by each setter; nothing is raised
		/// when no handler is attached.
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
