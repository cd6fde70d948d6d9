/*
 * Maps rows of dbo.ArticleSerialNumber for LINQ to SQL and keeps both sides of its relations in
 * step in memory. Each scalar setter ignores an unchanged value. Otherwise it runs, in order, the
 * partial Changing hook, PropertyChanging so a DataContext can snapshot the row, the field write,
 * PropertyChanged, and then the Changed hook. The Article reference owns the ArticleID foreign
 * key: setting Article writes _ArticleID directly and moves this object from the old article's
 * ArticleSerialNumbers set to the new one's. The four child EntitySets call attach and detach
 * callbacks that point each child's ArticleSerialNumber at this row or clear it.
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ArticleSerialNumber")]
	public partial class ArticleSerialNumber : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static args instance with an empty property name is reused for every
		/// PropertyChanging raise, on every object, so that event never says which member is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _ArticleID;
		
		private string _SerialNumber;
		
		/// <summary>
		/// This and the next three sets hold child rows whose ArticleSerialNumberID equals this ID;
		/// the constructor creates them with callbacks, so they are never null.
		/// </summary>
		private EntitySet<ArticleStockBySerialNumber> _ArticleStockBySerialNumbers;
		
		private EntitySet<DocumentDetailCompositionSerialNumber> _DocumentDetailCompositionSerialNumbers;
		
		private EntitySet<DocumentDetailSerialNumber> _DocumentDetailSerialNumbers;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		/// <summary>
		/// Holds the parent Article. HasLoadedOrAssignedValue turns true once the reference is
		/// loaded or set, and from then on the ArticleID setter refuses new values.
		/// </summary>
		private EntityRef<Article> _Article;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// C# drops every call to a partial method that has no implementing declaration, so these hooks
	/// cost nothing unless the class implements them somewhere.
	/// </summary>
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnArticleIDChanging(int value);
	partial void OnArticleIDChanged();
	partial void OnSerialNumberChanging(string value);
	partial void OnSerialNumberChanged();
	#endregion
		
		public ArticleSerialNumber()
		{
			// Adding a child to a set runs its attach_ callback, which points the child at this
			// row; removing one runs detach_, which clears the child's reference.
			this._ArticleStockBySerialNumbers = new EntitySet<ArticleStockBySerialNumber>(new Action<ArticleStockBySerialNumber>(this.attach_ArticleStockBySerialNumbers), new Action<ArticleStockBySerialNumber>(this.detach_ArticleStockBySerialNumbers));
			this._DocumentDetailCompositionSerialNumbers = new EntitySet<DocumentDetailCompositionSerialNumber>(new Action<DocumentDetailCompositionSerialNumber>(this.attach_DocumentDetailCompositionSerialNumbers), new Action<DocumentDetailCompositionSerialNumber>(this.detach_DocumentDetailCompositionSerialNumbers));
			this._DocumentDetailSerialNumbers = new EntitySet<DocumentDetailSerialNumber>(new Action<DocumentDetailSerialNumber>(this.attach_DocumentDetailSerialNumbers), new Action<DocumentDetailSerialNumber>(this.detach_DocumentDetailSerialNumbers));
			this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
			// A default EntityRef holds no loaded or assigned value, so ArticleID stays writable
			// until Article is set or loaded.
			this._Article = default(EntityRef<Article>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert: the database assigns the identity and LINQ to SQL
		/// reads it back after the insert, so a value set here beforehand is not the one stored.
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
				// Equal values skip the whole block, so reassigning the current ID raises no
				// events and calls no hooks.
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
					// Once Article is loaded or assigned, a direct key change would disagree with
					// the reference, so this throws; change Article instead. Example: after
					// Article is set to an article with ID 7, ArticleID = 8 throws, but ArticleID
					// = 7 passes because the equality check above skips the block.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// If the Changing hook throws, nothing after it runs: no event is raised and
					// the old value stays.
					this.OnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
					this.OnArticleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor the 50-character limit; the database enforces both
		/// when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SerialNumber
		{
			get
			{
				return this._SerialNumber;
			}
			set
			{
				if ((this._SerialNumber != value))
				{
					this.OnSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
					this.OnSerialNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_ArticleStockBySerialNumber", Storage="_ArticleStockBySerialNumbers", ThisKey="ID", OtherKey="ArticleSerialNumberID")]
		public EntitySet<ArticleStockBySerialNumber> ArticleStockBySerialNumbers
		{
			get
			{
				return this._ArticleStockBySerialNumbers;
			}
			set
			{
				// Assign replaces the set's contents with value, so detach runs for children that
				// are dropped and attach runs for those that are added.
				this._ArticleStockBySerialNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_DocumentDetailCompositionSerialNumber", Storage="_DocumentDetailCompositionSerialNumbers", ThisKey="ID", OtherKey="ArticleSerialNumberID")]
		public EntitySet<DocumentDetailCompositionSerialNumber> DocumentDetailCompositionSerialNumbers
		{
			get
			{
				return this._DocumentDetailCompositionSerialNumbers;
			}
			set
			{
				this._DocumentDetailCompositionSerialNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_DocumentDetailSerialNumber", Storage="_DocumentDetailSerialNumbers", ThisKey="ID", OtherKey="ArticleSerialNumberID")]
		public EntitySet<DocumentDetailSerialNumber> DocumentDetailSerialNumbers
		{
			get
			{
				return this._DocumentDetailSerialNumbers;
			}
			set
			{
				this._DocumentDetailSerialNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleSerialNumber_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="ArticleSerialNumberID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSerialNumber", Storage="_Article", ThisKey="ArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				// The second test lets a first assignment through even when value equals the
				// current Entity, for example null over null. This marks the reference as assigned
				// and locks ArticleID.
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the removal calls back into
						// this setter, the setter then finds no previous Article and does not
						// remove a second time.
						this._Article.Entity = null;
						previousValue.ArticleSerialNumbers.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						// The new reference is stored before the Add. If the Add calls back to set
						// Article to this again, that call sees an equal, already assigned value
						// and returns.
						value.ArticleSerialNumbers.Add(this);
						// The field is written directly because the ArticleID setter would throw
						// now that the reference is assigned; no ArticleID event or hook fires.
						// Example: a value whose ID is 7 leaves _ArticleID at 7.
						this._ArticleID = value.ID;
					}
					else
					{
						// Clearing Article resets the key to 0 rather than leaving the old
						// article's ID behind.
						this._ArticleID = default(int);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check makes this a no-op when nothing has subscribed, for example when no
		/// DataContext is tracking the object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, this passes the property name and allocates new args on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a stock row is added to ArticleStockBySerialNumbers and sets its reference to
		/// this row; the attach and detach pairs below work the same way for their own sets.
		/// </summary>
		private void attach_ArticleStockBySerialNumbers(ArticleStockBySerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = this;
		}
		
		private void detach_ArticleStockBySerialNumbers(ArticleStockBySerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = null;
		}
		
		private void attach_DocumentDetailCompositionSerialNumbers(DocumentDetailCompositionSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = this;
		}
		
		private void detach_DocumentDetailCompositionSerialNumbers(DocumentDetailCompositionSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = null;
		}
		
		private void attach_DocumentDetailSerialNumbers(DocumentDetailSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = this;
		}
		
		private void detach_DocumentDetailSerialNumbers(DocumentDetailSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = null;
		}
		
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = this;
		}
		
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.ArticleSerialNumber = null;
		}
	}
}
