/*
 * Maps the dbo.TaxExemptionReason table to an object that LINQ to SQL can read, track and save.
 * Each column setter does nothing when the value is unchanged; otherwise it runs its partial hook,
 * raises PropertyChanging, stores the field, raises PropertyChanged with the property name and
 * runs the after-change hook. Five one-to-many child collections are held in EntitySets, and their
 * attach and detach callbacks set or clear each child's TaxExemptionReason reference so both sides
 * stay in step. The constructor must create these sets before anything adds children to them.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace DorneTia
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxExemptionReason")]
	public partial class TaxExemptionReason : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name serves every PropertyChanging
		/// notification, so listeners learn that something is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// Holds the rowversion value that the database sets on every insert and update; it is the
		/// concurrency token declared on DBTimeStamp below.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private string _SAFTCode;
		
		/// <summary>
		/// Nullable because the column is declared as plain Int, without NOT NULL.
		/// </summary>
		private System.Nullable<int> _CVCode;

		private string _ExtraInformation;

		private EntitySet<Article> _Articles;

		private EntitySet<DocumentDetail> _DocumentDetails;

		private EntitySet<DocumentHeaderTotalTaxesFee> _DocumentHeaderTotalTaxesFees;

		private EntitySet<Entity> _Entities;

		private EntitySet<TaxFee> _TaxFees;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks that another part of this class may implement; if none does, the compiler
		/// drops the calls entirely.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnDesignationChanging(string value);
		partial void OnDesignationChanged();
		partial void OnIsActiveChanging(bool value);
		partial void OnIsActiveChanged();
		partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
		partial void OnDBTimeStampChanged();
		partial void OnSAFTCodeChanging(string value);
		partial void OnSAFTCodeChanged();
		partial void OnCVCodeChanging(System.Nullable<int> value);
		partial void OnCVCodeChanged();
		partial void OnExtraInformationChanging(string value);
		partial void OnExtraInformationChanged();
		#endregion

		public TaxExemptionReason()
		{
            // The first callback runs when an item is added to the set and the second runs when
            // one is removed, which keeps each child's back-reference in step with the collection.
            this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentHeaderTotalTaxesFees = new EntitySet<DocumentHeaderTotalTaxesFee>(new Action<DocumentHeaderTotalTaxesFee>(this.attach_DocumentHeaderTotalTaxesFees), new Action<DocumentHeaderTotalTaxesFee>(this.detach_DocumentHeaderTotalTaxesFees));
			this._Entities = new EntitySet<Entity>(new Action<Entity>(this.attach_Entities), new Action<Entity>(this.detach_Entities));
			this._TaxFees = new EntitySet<TaxFee>(new Action<TaxFee>(this.attach_TaxFees), new Action<TaxFee>(this.detach_TaxFees));
			// Called last so that an OnCreated implementation can already use the child
			// collections.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the identity value the database assigns is
		/// copied back into _ID after the row is inserted; before that, a new object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value the property already holds raises no events, so the change
				// tracker does not see a modification.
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
		
		/// <summary>
		/// The NOT NULL and 200-character limits are enforced by the database when changes are
		/// submitted, not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// IsVersion makes LINQ to SQL compare this value in the WHERE clause of updates and
		/// deletes, so a row changed elsewhere causes a change conflict; AutoSync.Always reloads
		/// the new value after each insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable column of at most three characters; as with the other strings, the length is
		/// checked only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTCode", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string SAFTCode
		{
			get
			{
				return this._SAFTCode;
			}
			set
			{
				if ((this._SAFTCode != value))
				{
					this.OnSAFTCodeChanging(value);
					this.SendPropertyChanging();
					this._SAFTCode = value;
					this.SendPropertyChanged("SAFTCode");
					this.OnSAFTCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVCode", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CVCode
		{
			get
			{
				return this._CVCode;
			}
			set
			{
				if ((this._CVCode != value))
				{
					this.OnCVCodeChanging(value);
					this.SendPropertyChanging();
					this._CVCode = value;
					this.SendPropertyChanged("CVCode");
					this.OnCVCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtraInformation", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string ExtraInformation
		{
			get
			{
				return this._ExtraInformation;
			}
			set
			{
				if ((this._ExtraInformation != value))
				{
					this.OnExtraInformationChanging(value);
					this.SendPropertyChanging();
					this._ExtraInformation = value;
					this.SendPropertyChanged("ExtraInformation");
					this.OnExtraInformationChanged();
				}
			}
		}

        /// <summary>
        /// Joins this row's ID to Article.TaxExemptionReasonID; the context fills the set from the
        /// database when it is first read, unless loading has been configured differently.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_Article", Storage="_Articles", ThisKey="ID", OtherKey="TaxExemptionReasonID")]
		public EntitySet<Article> Articles
		{
			get
			{
				return this._Articles;
			}
			set
			{
				// Assign refills the existing EntitySet instead of replacing the field, so the
				// attach and detach callbacks wired in the constructor stay in effect.
				this._Articles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="TaxExemptionReasonID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_DocumentHeaderTotalTaxesFee", Storage="_DocumentHeaderTotalTaxesFees", ThisKey="ID", OtherKey="TaxExemptionReasonID")]
		public EntitySet<DocumentHeaderTotalTaxesFee> DocumentHeaderTotalTaxesFees
		{
			get
			{
				return this._DocumentHeaderTotalTaxesFees;
			}
			set
			{
				this._DocumentHeaderTotalTaxesFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_Entity", Storage="_Entities", ThisKey="ID", OtherKey="TaxExemptionReasonID")]
		public EntitySet<Entity> Entities
		{
			get
			{
				return this._Entities;
			}
			set
			{
				this._Entities.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other four collections, this one matches TaxFee rows on
		/// TaxExemptionReasonIDWhenRevertToEntities rather than on TaxExemptionReasonID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_TaxFee", Storage="_TaxFees", ThisKey="ID", OtherKey="TaxExemptionReasonIDWhenRevertToEntities")]
		public EntitySet<TaxFee> TaxFees
		{
			get
			{
				return this._TaxFees;
			}
			set
			{
				this._TaxFees.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before a field is modified so that the change tracker can record original
		/// values; the null check covers the case where nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object carrying the property name is created for each notification,
		/// unlike the shared one used for PropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
        /// <summary>
        /// Marks this parent as changing and then points the new child at it; the child's own
        /// setter then updates the child's side of the link.
        /// </summary>
        private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = this;
		}
		
        /// <summary>
        /// Clears the removed child's reference to this reason, so the link is gone on both sides.
        /// </summary>
        private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = null;
		}
		
		private void attach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = this;
		}
		
		private void detach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = null;
		}
		
		private void attach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = this;
		}
		
		private void detach_Entities(Entity entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = null;
		}
		
		/// <summary>
		/// Uses the same pattern as the other collections, but the key this link affects is the one
		/// named in the TaxFees association above.
		/// </summary>
		private void attach_TaxFees(TaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = this;
		}
		
		private void detach_TaxFees(TaxFee entity)
		{
			this.SendPropertyChanging();
			entity.TaxExemptionReason = null;
		}
	}
}
