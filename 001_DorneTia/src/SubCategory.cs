/*
 * Maps one row of dbo.SubCategory, a coded, named entry that belongs to one Category and owns a
 * set of ServiceZoneArticle rows. CategoryID is locked once Category is loaded or assigned, and
 * the Category setter moves this row between the parents' SubCategories collections. The
 * ServiceZoneArticles set calls attach_ServiceZoneArticles and detach_ServiceZoneArticles as items
 * enter and leave it, and these point each child's SubCategory at this row or clear it. Every
 * column turns off update checks, which leaves the rowversion DBTimeStamp as the only concurrency
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DorneTia
{
    [Table(Name = "dbo.SubCategory")]
    public class SubCategory : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _ID;
        private int _CategoryID;
        private int _Code;
        private string _Designation;
        private Binary _DBTimeStamp;
        private int? _SortOrder;
        private EntitySet<ServiceZoneArticle> _ServiceZoneArticles;
        private EntityRef<Category> _Category;

        public SubCategory()
        {
            // Builds the child set with its attach and detach callbacks. Without them, adding a
            // ServiceZoneArticle here would not set that article's SubCategory.
            _ServiceZoneArticles = new EntitySet<ServiceZoneArticle>(new Action<ServiceZoneArticle>(attach_ServiceZoneArticles), new Action<ServiceZoneArticle>(detach_ServiceZoneArticles));
            _Category = default(EntityRef<Category>);
        }

        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    SendPropertyChanging();
                    _ID = value;
                    SendPropertyChanged("ID");
                }
            }
        }

        [Column(Storage = "_CategoryID", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int CategoryID
        {
            get { return _CategoryID; }
            set
            {
                if (_CategoryID != value)
                {
                    // Once Category has been loaded or assigned, the key can only change through
                    // the Category property, so that the key and the reference name the same row.
                    if (_Category.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _CategoryID = value;
                    SendPropertyChanged("CategoryID");
                }
            }
        }

        [Column(Storage = "_Code", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int Code
        {
            get { return _Code; }
            set
            {
                if (_Code != value)
                {
                    SendPropertyChanging();
                    _Code = value;
                    SendPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// The column holds at most 50 characters and may not be null, but this setter checks
        /// neither.
        /// </summary>
        [Column(Storage = "_Designation", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string Designation
        {
            get { return _Designation; }
            set
            {
                if (_Designation != value)
                {
                    SendPropertyChanging();
                    _Designation = value;
                    SendPropertyChanged("Designation");
                }
            }
        }

        /// <summary>
        /// A rowversion that the database stamps on every insert and update. AutoSync.Always reads
        /// it back after each one, and IsVersion makes it the value LINQ to SQL compares to detect
        /// that another writer changed the row since it was read.
        /// </summary>
        [Column(Storage = "_DBTimeStamp", AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false, IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary DBTimeStamp
        {
            get { return _DBTimeStamp; }
            set
            {
                if (_DBTimeStamp != value)
                {
                    SendPropertyChanging();
                    _DBTimeStamp = value;
                    SendPropertyChanged("DBTimeStamp");
                }
            }
        }

        [Column(Storage = "_SortOrder", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? SortOrder
        {
            get { return _SortOrder; }
            set
            {
                if (_SortOrder != value)
                {
                    SendPropertyChanging();
                    _SortOrder = value;
                    SendPropertyChanged("SortOrder");
                }
            }
        }

        [Association(Name = "SubCategory_ServiceZoneArticle", Storage = "_ServiceZoneArticles", ThisKey = "ID", OtherKey = "SubCategoryID")]
        public EntitySet<ServiceZoneArticle> ServiceZoneArticles
        {
            get { return _ServiceZoneArticles; }
            // Assign copies the given items into the existing set rather than replacing the set
            // object, so the attach and detach callbacks run for the items that come and go.
            set { _ServiceZoneArticles.Assign(value); }
        }

        /// <summary>
        /// DeleteOnNull means that setting Category to null marks this SubCategory for deletion on
        /// the next submit, rather than saving the row without a parent.
        /// </summary>
        [Association(Name = "Category_SubCategory", Storage = "_Category", ThisKey = "CategoryID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public Category Category
        {
            get { return _Category.Entity; }
            set
            {
                Category previousValue = _Category.Entity;
                if (previousValue != value || !_Category.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Category.Entity = null;
                        // The reference is cleared before removal from the old category's
                        // SubCategories, so a detach handler there that sets this property to null
                        // finds nothing left to change.
                        previousValue.SubCategories.Remove(this);
                    }
                    _Category.Entity = value;
                    if (value != null)
                    {
                        value.SubCategories.Add(this);
                        _CategoryID = value.ID;
                    }
                    else
                    {
                        // The key drops to 0 when Category is cleared; because of DeleteOnNull,
                        // the row is then deleted rather than saved with that key.
                        _CategoryID = 0;
                    }
                    SendPropertyChanged("Category");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called by the set when an article is added. It raises this row's PropertyChanging, then
        /// points the article's SubCategory at this row so that both sides agree.
        /// </summary>
        private void attach_ServiceZoneArticles(ServiceZoneArticle entity)
        {
            SendPropertyChanging();
            entity.SubCategory = this;
        }

        /// <summary>
        /// The counterpart for removal: after the same notification, the article's SubCategory
        /// becomes null.
        /// </summary>
        private void detach_ServiceZoneArticles(ServiceZoneArticle entity)
        {
            SendPropertyChanging();
            entity.SubCategory = null;
        }
    }
}
