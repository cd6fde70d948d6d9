/*
 * Maps rows of dbo.DocumentDetailBatch as a LINQ to SQL entity that links a document detail to an
 * article batch and stores a quantity plus three more quantity columns. Each column setter does
 * nothing when the value is unchanged, and otherwise raises PropertyChanging before the write and
 * PropertyChanged after it, so a tracking DataContext sees every edit. The two association setters
 * keep both sides in step: they move this object between the parents' DocumentDetailBatches
 * collections and copy the parent's ID into the matching foreign-key field. Once a reference is
 * loaded or assigned, its ID can no longer be set directly and must be changed through the
 * reference property.
 */
namespace DorneTia {
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentDetailBatch")]
	public class DocumentDetailBatch : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so handlers learn only that some property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _DocumentDetailID;
		
		private int _ArticleBatchID;
		
		private double _Quantity;
		
		private double _QuantityX;
		
		private double _QuantityY;
		
		private double _QuantityZ;
		
		private System.Data.Linq.EntityRef<ArticleBatch> _ArticleBatch;
		
		private System.Data.Linq.EntityRef<DocumentDetail> _DocumentDetail;
		
		public DocumentDetailBatch() {
			// A default EntityRef is neither loaded nor assigned, which the association setters
			// treat as a change even when null is assigned.
			this._ArticleBatch = default(System.Data.Linq.EntityRef<ArticleBatch>);
			this._DocumentDetail = default(System.Data.Linq.EntityRef<DocumentDetail>);
		}
		
		/// <summary>
		/// The database generates this identity key and AutoSync.OnInsert reads it back after
		/// insert, so a new object keeps 0 here until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int NOT NULL")]
		public int DocumentDetailID {
			get {
				return this._DocumentDetailID;
			}
			set {
				if ((this._DocumentDetailID != value)) {
					// Changing the ID while DocumentDetail is loaded or assigned would contradict
					// the reference, so it throws; assigning the current value passes because the
					// equality test runs first.
					if (this._DocumentDetail.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentDetailID = value;
					this.SendPropertyChanged("DocumentDetailID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleBatchID", DbType="Int NOT NULL")]
		public int ArticleBatchID {
			get {
				return this._ArticleBatchID;
			}
			set {
				if ((this._ArticleBatchID != value)) {
					// Same guard as DocumentDetailID, against the loaded or assigned ArticleBatch
					// reference.
					if (this._ArticleBatch.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ArticleBatchID = value;
					this.SendPropertyChanged("ArticleBatchID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Float NOT NULL")]
		public double Quantity {
			get {
				return this._Quantity;
			}
			set {
				// Exact double comparison: a NaN never equals itself, so assigning NaN raises both
				// events every time.
				if ((this._Quantity != value)) {
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityX", DbType="Float NOT NULL")]
		public double QuantityX {
			get {
				return this._QuantityX;
			}
			set {
				if ((this._QuantityX != value)) {
					this.SendPropertyChanging();
					this._QuantityX = value;
					this.SendPropertyChanged("QuantityX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityY", DbType="Float NOT NULL")]
		public double QuantityY {
			get {
				return this._QuantityY;
			}
			set {
				if ((this._QuantityY != value)) {
					this.SendPropertyChanging();
					this._QuantityY = value;
					this.SendPropertyChanged("QuantityY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityZ", DbType="Float NOT NULL")]
		public double QuantityZ {
			get {
				return this._QuantityZ;
			}
			set {
				if ((this._QuantityZ != value)) {
					this.SendPropertyChanging();
					this._QuantityZ = value;
					this.SendPropertyChanged("QuantityZ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_DocumentDetailBatch", Storage="_ArticleBatch", ThisKey="ArticleBatchID", OtherKey="ID", IsForeignKey=true)]
		public ArticleBatch ArticleBatch {
			get {
				return this._ArticleBatch.Entity;
			}
			set {
				ArticleBatch previousValue = this._ArticleBatch.Entity;
				// The body also runs when the reference was never loaded or assigned, so a first
				// assignment of null still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._ArticleBatch.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._ArticleBatch.Entity = null;
						// Takes this object out of the old batch's DocumentDetailBatches so the
						// old parent no longer lists it.
						previousValue.DocumentDetailBatches.Remove(this);
					}
					this._ArticleBatch.Entity = value;
					if ((value != null)) {
						value.DocumentDetailBatches.Add(this);
						// Writes the field directly because the ArticleBatchID setter would throw
						// now that the reference is assigned; a batch with ID 7 gives
						// ArticleBatchID 7, and null resets it to 0.
						this._ArticleBatchID = value.ID;
					}
					else {
						this._ArticleBatchID = default(int);
					}
					this.SendPropertyChanged("ArticleBatch");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when DocumentDetail is set to
		/// null, in line with the cascade delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentDetail_DocumentDetailBatch", Storage="_DocumentDetail", ThisKey="DocumentDetailID", OtherKey="ID", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public DocumentDetail DocumentDetail {
			get {
				return this._DocumentDetail.Entity;
			}
			set {
				DocumentDetail previousValue = this._DocumentDetail.Entity;
				if (((previousValue != value) 
							|| (this._DocumentDetail.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._DocumentDetail.Entity = null;
						previousValue.DocumentDetailBatches.Remove(this);
					}
					this._DocumentDetail.Entity = value;
					if ((value != null)) {
						value.DocumentDetailBatches.Add(this);
						// Copies the parent's ID past the guarded setter; assigning null below
						// resets the ID to 0.
						this._DocumentDetailID = value.ID;
					}
					else {
						this._DocumentDetailID = default(int);
					}
					this.SendPropertyChanged("DocumentDetail");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a handler is attached; virtual, so subclasses can change how
		/// notifications are sent.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new args that carry the property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
