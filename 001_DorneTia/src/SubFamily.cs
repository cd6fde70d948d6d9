/*
 * Maps one row of dbo.SubFamily, a coded, named level under a Family that five kinds of child rows
 * refer to: articles, document details, document detail compositions, PMS interface sub-department
 * relations and sub-sub-families. The Family reference and FamilyID are kept in step, with
 * FamilyID locked once Family is loaded or assigned. Each child set is created in the constructor
 * with an attach and a detach callback, which set or clear the child's SubFamily, so adding to or
 * removing from a set also updates the child's side. Concurrency rests on the DBTimeStamp
 * rowversion, since every column turns off update checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DorneTia
{
    [Table(Name = "dbo.SubFamily")]
    public class SubFamily : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _ID;
        private int _FamilyID;
        private int _Code;
        private string _Designation;
        private Binary _DBTimeStamp;
        private EntitySet<Article> _Articles;
        private EntitySet<DocumentDetail> _DocumentDetails;
        private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
        private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;
        private EntitySet<SubSubFamily> _SubSubFamilies;
        private EntityRef<Family> _Family;

        public SubFamily()
        {
            // All five sets get paired callbacks; a set built without them would accept children
            // without changing their SubFamily.
            _Articles = new EntitySet<Article>(new Action<Article>(attach_Articles), new Action<Article>(detach_Articles));
            _DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(attach_DocumentDetails), new Action<DocumentDetail>(detach_DocumentDetails));
            _DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(detach_DocumentDetailCompositions));
            _PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(detach_PMSInterfaceSubDepartmentRelations));
            _SubSubFamilies = new EntitySet<SubSubFamily>(new Action<SubSubFamily>(attach_SubSubFamilies), new Action<SubSubFamily>(detach_SubSubFamilies));
            _Family = default(EntityRef<Family>);
        }

        /// <summary>
        /// Identity key that is read back into _ID after an insert. Child rows refer to it through
        /// their SubFamilyID columns.
        /// </summary>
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

        [Column(Storage = "_FamilyID", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int FamilyID
        {
            get { return _FamilyID; }
            set
            {
                if (_FamilyID != value)
                {
                    // Throws once the Family reference has been loaded or assigned, so that the
                    // key and the reference cannot name different families; change Family instead.
                    if (_Family.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _FamilyID = value;
                    SendPropertyChanged("FamilyID");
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
        /// Limited to 50 characters and NOT NULL in the database; this setter enforces neither.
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
        /// A rowversion that is refreshed after every insert and update and compared on update to
        /// catch concurrent edits, taking the place of per-column checks.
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

        /// <summary>
        /// One-to-many from ID to Article.SubFamilyID. The setter's Assign sends each item that
        /// comes and goes through attach_Articles and detach_Articles.
        /// </summary>
        [Association(Name = "SubFamily_Article", Storage = "_Articles", ThisKey = "ID", OtherKey = "SubFamilyID")]
        public EntitySet<Article> Articles
        {
            get { return _Articles; }
            set { _Articles.Assign(value); }
        }

        /// <summary>
        /// Same pattern for DocumentDetail, handled by attach_DocumentDetails and
        /// detach_DocumentDetails.
        /// </summary>
        [Association(Name = "SubFamily_DocumentDetail", Storage = "_DocumentDetails", ThisKey = "ID", OtherKey = "SubFamilyID")]
        public EntitySet<DocumentDetail> DocumentDetails
        {
            get { return _DocumentDetails; }
            set { _DocumentDetails.Assign(value); }
        }

        /// <summary>
        /// Same pattern for DocumentDetailComposition rows.
        /// </summary>
        [Association(Name = "SubFamily_DocumentDetailComposition", Storage = "_DocumentDetailCompositions", ThisKey = "ID", OtherKey = "SubFamilyID")]
        public EntitySet<DocumentDetailComposition> DocumentDetailCompositions
        {
            get { return _DocumentDetailCompositions; }
            set { _DocumentDetailCompositions.Assign(value); }
        }

        /// <summary>
        /// Same pattern for PMSInterfaceSubDepartmentRelation rows.
        /// </summary>
        [Association(Name = "SubFamily_PMSInterfaceSubDepartmentRelation", Storage = "_PMSInterfaceSubDepartmentRelations", ThisKey = "ID", OtherKey = "SubFamilyID")]
        public EntitySet<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
        {
            get { return _PMSInterfaceSubDepartmentRelations; }
            set { _PMSInterfaceSubDepartmentRelations.Assign(value); }
        }

        /// <summary>
        /// Same pattern for the SubSubFamily level below this one.
        /// </summary>
        [Association(Name = "SubFamily_SubSubFamily", Storage = "_SubSubFamilies", ThisKey = "ID", OtherKey = "SubFamilyID")]
        public EntitySet<SubSubFamily> SubSubFamilies
        {
            get { return _SubSubFamilies; }
            set { _SubSubFamilies.Assign(value); }
        }

        /// <summary>
        /// DeleteOnNull means that setting Family to null marks this SubFamily for deletion on the
        /// next submit; DeleteRule records the cascade rule declared for the relationship.
        /// </summary>
        [Association(Name = "Family_SubFamily", Storage = "_Family", ThisKey = "FamilyID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public Family Family
        {
            get { return _Family.Entity; }
            set
            {
                Family previousValue = _Family.Entity;
                if (previousValue != value || !_Family.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        _Family.Entity = null;
                        // The reference is cleared before removal from the old family's
                        // SubFamilies, so a detach handler that sets this property to null sees no
                        // change and returns.
                        previousValue.SubFamilies.Remove(this);
                    }
                    _Family.Entity = value;
                    if (value != null)
                    {
                        value.SubFamilies.Add(this);
                        // The key field is written directly, because the FamilyID setter would
                        // throw now that the reference is assigned.
                        _FamilyID = value.ID;
                    }
                    else
                    {
                        // FamilyID is not nullable, so clearing Family leaves 0 in the key;
                        // together with DeleteOnNull, the row is deleted rather than saved with
                        // it.
                        _FamilyID = 0;
                    }
                    SendPropertyChanged("Family");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter and callback raises this before it writes, with no property name, so a
        /// listener can copy the old state first.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write; association setters report the navigation property's name, not
        /// the key's.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an article joins Articles. This row's PropertyChanging fires first, then the
        /// article's SubFamily is set to this row so that the child's reference matches the set.
        /// </summary>
        private void attach_Articles(Article entity)
        {
            SendPropertyChanging();
            entity.SubFamily = this;
        }

        /// <summary>
        /// Runs when an article leaves Articles and clears its SubFamily.
        /// </summary>
        private void detach_Articles(Article entity)
        {
            SendPropertyChanging();
            entity.SubFamily = null;
        }

        /// <summary>
        /// The same attach and detach pair for DocumentDetails.
        /// </summary>
        private void attach_DocumentDetails(DocumentDetail entity)
        {
            SendPropertyChanging();
            entity.SubFamily = this;
        }

        private void detach_DocumentDetails(DocumentDetail entity)
        {
            SendPropertyChanging();
            entity.SubFamily = null;
        }

        /// <summary>
        /// The same pair for DocumentDetailCompositions.
        /// </summary>
        private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
        {
            SendPropertyChanging();
            entity.SubFamily = this;
        }

        private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
        {
            SendPropertyChanging();
            entity.SubFamily = null;
        }

        /// <summary>
        /// The same pair for PMSInterfaceSubDepartmentRelations.
        /// </summary>
        private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
        {
            SendPropertyChanging();
            entity.SubFamily = this;
        }

        private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
        {
            SendPropertyChanging();
            entity.SubFamily = null;
        }

        /// <summary>
        /// The same pair for SubSubFamilies; each child's SubFamily follows its membership in the
        /// set.
        /// </summary>
        private void attach_SubSubFamilies(SubSubFamily entity)
        {
            SendPropertyChanging();
            entity.SubFamily = this;
        }

        private void detach_SubSubFamilies(SubSubFamily entity)
        {
            SendPropertyChanging();
            entity.SubFamily = null;
        }
    }
}
