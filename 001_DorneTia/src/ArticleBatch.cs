/*
 * Maps one row of dbo.ArticleBatch to an object that LINQ to SQL can track, load and save. When a
 * column value really changes, its setter runs the same sequence: a partial Changing hook, a
 * PropertyChanging event, the field write, a PropertyChanged event and a partial Changed hook, so
 * a tracking DataContext can notice edits. The Article setter keeps the Article reference and the
 * ArticleID key in step. The four child EntitySets call back into the attach and detach methods,
 * so each child's ArticleBatch points at this batch while it sits in one of the sets.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleBatch")]
	public partial class ArticleBatch : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance. PropertyChanging is always raised with an empty property name,
		/// so listeners learn only that this object is about to change, not which member, and no
		/// new args object is built per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private string _Designation;
		
		private string _Remarks;
		
		private System.Nullable<System.DateTime> _Validity;
		
		private System.Nullable<System.DateTime> _ProductionDate;
		
		private System.Nullable<System.DateTime> _PackingDate;
		
		private System.Nullable<System.DateTime> _StockReturnDate;
		
		private bool _IsActive;
		
		private EntitySet<ArticleStockByBatch> _ArticleStockByBatches;
		
		private EntitySet<DocumentDetailCompositionBatch> _DocumentDetailCompositionBatches;
		
		private EntitySet<DocumentDetailBatch> _DocumentDetailBatches;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		/// <summary>
		/// Holds the parent Article. HasLoadedOrAssignedValue stays false until the reference is
		/// loaded or assigned, and both the ArticleID setter and the Article setter test it.
		/// </summary>
		private EntityRef<Article> _Article;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// A partial hook with no body elsewhere in the class does nothing. A body added in another
	/// part of the partial class runs inside the matching setter: the Changing hook before the
	/// field is written, the Changed hook after.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnDesignationChanging(string value);
	partial void OnDesignationChanged();
	partial void OnRemarksChanging(string value);
	partial void OnRemarksChanged();
	partial void OnValidityChanging(System.Nullable<System.DateTime> value);
	partial void OnValidityChanged();
	partial void OnProductionDateChanging(System.Nullable<System.DateTime> value);
	partial void OnProductionDateChanged();
	partial void OnPackingDateChanging(System.Nullable<System.DateTime> value);
	partial void OnPackingDateChanged();
	partial void OnStockReturnDateChanging(System.Nullable<System.DateTime> value);
	partial void OnStockReturnDateChanged();
	partial void OnIsActiveChanging(bool value);
	partial void OnIsActiveChanged();
	#endregion
		
		/// <summary>
		/// Each EntitySet gets this batch's attach and detach methods. Adding a child to a set sets
		/// the child's ArticleBatch to this batch, and removing it sets it to null. OnCreated runs
		/// last, after every set and the reference are ready.
		/// </summary>
		public ArticleBatch()
		{
			this._ArticleStockByBatches = new EntitySet<ArticleStockByBatch>(new Action<ArticleStockByBatch>(this.attach_ArticleStockByBatches), new Action<ArticleStockByBatch>(this.detach_ArticleStockByBatches));
			this._DocumentDetailCompositionBatches = new EntitySet<DocumentDetailCompositionBatch>(new Action<DocumentDetailCompositionBatch>(this.attach_DocumentDetailCompositionBatches), new Action<DocumentDetailCompositionBatch>(this.detach_DocumentDetailCompositionBatches));
			this._DocumentDetailBatches = new EntitySet<DocumentDetailBatch>(new Action<DocumentDetailBatch>(this.attach_DocumentDetailBatches), new Action<DocumentDetailBatch>(this.detach_DocumentDetailBatches));
			this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
			this._Article = default(EntityRef<Article>);
			OnCreated();
		}
		
		/// <summary>
		/// Primary key filled by the database identity. AutoSync.OnInsert makes LINQ to SQL read
		/// the new value back into this property after an insert, so a new batch reads its default
		/// 0 until then unless set.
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
				// Assigning the current value returns at once, so no hooks or events fire; the
				// same guard opens every setter below.
				if ((this._ID != value))
				{
					// Order matters here. The Changing hook runs first and can throw to refuse the
					// value before any event or write. SendPropertyChanging comes before the write
					// so a tracker can capture the old state.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL")]
		public int ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					// The key cannot be changed by number once the Article reference has been
					// loaded or assigned, since the two would then disagree. The exception is
					// thrown before any hook or event, so to change the key, assign the Article
					// property instead.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and the 50-character limit come from the mapping; the setter itself
		/// accepts null and any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check, so a
		/// concurrent edit of Remarks alone does not make an update of this row fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Validity", DbType="DateTime")]
		public System.Nullable<System.DateTime> Validity
		{
			get
			{
				return this._Validity;
			}
			set
			{
				// This is a lifted comparison on nullable dates: null against null counts as
				// equal, while null against any date counts as a change and raises both events.
				if ((this._Validity != value))
				{
					this.OnValidityChanging(value);
					this.SendPropertyChanging();
					this._Validity = value;
					this.SendPropertyChanged("Validity");
					this.OnValidityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProductionDate
		{
			get
			{
				return this._ProductionDate;
			}
			set
			{
				if ((this._ProductionDate != value))
				{
					this.OnProductionDateChanging(value);
					this.SendPropertyChanging();
					this._ProductionDate = value;
					this.SendPropertyChanged("ProductionDate");
					this.OnProductionDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackingDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PackingDate
		{
			get
			{
				return this._PackingDate;
			}
			set
			{
				if ((this._PackingDate != value))
				{
					this.OnPackingDateChanging(value);
					this.SendPropertyChanging();
					this._PackingDate = value;
					this.SendPropertyChanged("PackingDate");
					this.OnPackingDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockReturnDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StockReturnDate
		{
			get
			{
				return this._StockReturnDate;
			}
			set
			{
				if ((this._StockReturnDate != value))
				{
					this.OnStockReturnDateChanging(value);
					this.SendPropertyChanging();
					this._StockReturnDate = value;
					this.SendPropertyChanged("StockReturnDate");
					this.OnStockReturnDateChanged();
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
		
		/// <summary>
		/// Links child rows to this ID through their ArticleBatchID. The setter never swaps the set
		/// object; Assign replaces its contents, so every child removed or added passes through the
		/// detach or attach method.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_ArticleStockByBatch", Storage="_ArticleStockByBatches", ThisKey="ID", OtherKey="ArticleBatchID")]
		public EntitySet<ArticleStockByBatch> ArticleStockByBatches
		{
			get
			{
				return this._ArticleStockByBatches;
			}
			set
			{
				this._ArticleStockByBatches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_DocumentDetailCompositionBatch", Storage="_DocumentDetailCompositionBatches", ThisKey="ID", OtherKey="ArticleBatchID")]
		public EntitySet<DocumentDetailCompositionBatch> DocumentDetailCompositionBatches
		{
			get
			{
				return this._DocumentDetailCompositionBatches;
			}
			set
			{
				this._DocumentDetailCompositionBatches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_DocumentDetailBatch", Storage="_DocumentDetailBatches", ThisKey="ID", OtherKey="ArticleBatchID")]
		public EntitySet<DocumentDetailBatch> DocumentDetailBatches
		{
			get
			{
				return this._DocumentDetailBatches;
			}
			set
			{
				this._DocumentDetailBatches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleBatch_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="ArticleBatchID")]
		public EntitySet<InventoryDetail> InventoryDetails
		{
			get
			{
				return this._InventoryDetails;
			}
			set
			{
				this._InventoryDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the foreign-key side of the link, matching ArticleID here to the Article's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleBatch", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				// The body runs when the reference changes, or on the first assignment even of an
				// equal value (including null), so that HasLoadedOrAssignedValue becomes true.
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.ArticleBatches.Remove(this);
					}
					// The new reference is stored before Add for the same reason: a callback that
					// assigns this Article again meets an equal, assigned value and returns.
					this._Article.Entity = value;
					if ((value != null))
					{
						value.ArticleBatches.Add(this);
						// Writing the field rather than the ArticleID property skips that setter's
						// guard, which would throw now that the reference is assigned, and raises
						// no ArticleID events. The key copies the Article's ID at this moment,
						// e.g. an Article with ID 42 gives ArticleID 42.
						this._ArticleID = value.ID;
					}
					else
					{
						// Clearing the reference resets the key to 0, even though the column is
						// NOT NULL.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises only when there are subscribers, and the args never carry a property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new args carrying the changed property's name, e.g. "Validity" after
		/// the Validity setter writes.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The ArticleStockByBatches set calls this when a child is added: the batch first
		/// announces a change, then points the child at itself. The other three attach methods do
		/// the same for their sets.
		/// </summary>
		private void attach_ArticleStockByBatches(ArticleStockByBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = this;
		}
		
		/// <summary>
		/// The set calls this when a child is removed; the child's ArticleBatch becomes null after
		/// the change is announced.
		/// </summary>
		private void detach_ArticleStockByBatches(ArticleStockByBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = null;
		}
		
		private void attach_DocumentDetailCompositionBatches(DocumentDetailCompositionBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = this;
		}
		
		private void detach_DocumentDetailCompositionBatches(DocumentDetailCompositionBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = null;
		}
		
		private void attach_DocumentDetailBatches(DocumentDetailBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = this;
		}
		
		private void detach_DocumentDetailBatches(DocumentDetailBatch entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = null;
		}
		
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = this;
		}
		
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleBatch = null;
		}
	}
}
