/*
 * Maps each row of dbo.ElectronicDocumentsTransaction to a tracked object linked to one required
 * UserAccount. Each column setter ignores an equal value. Otherwise it calls the partial Changing
 * hook, raises PropertyChanging, writes the field, raises PropertyChanged and calls the Changed
 * hook, in that order. The UserAccountID key may be written directly only until the UserAccount
 * reference is loaded or assigned. From then on, only the reference setter changes it, keeping the
 * key and the account's ElectronicDocumentsTransactions collection aligned. Number, Quantity,
 * PackType and Hash are stored as given, with no validation here.
 */
namespace DorneTia
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElectronicDocumentsTransaction")]
    public partial class ElectronicDocumentsTransaction : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name is reused for every PropertyChanging
        /// raise, so listeners get no property name from it.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Database identity key; 0 until the row has been inserted and synced back.
        /// </summary>
        private int _ID;
        
        /// <summary>
        /// Backs a NOT NULL DateTime column, so it must be given a real value before insert. The
        /// SQL DateTime type cannot store default(DateTime).
        /// </summary>
        private System.DateTime _CreationDate;
        
        /// <summary>
        /// Shared by UserAccountID and UserAccount; with no account linked it holds 0, since the
        /// column is not nullable.
        /// </summary>
        private int _UserAccountID;
        
        private int _Number;
        
        /// <summary>
        /// PackCode maps to NVarChar(50), which stores Unicode, while PackDesignation maps to
        /// VarChar(50), which does not.
        /// </summary>
        private string _PackCode;
        
        private string _PackDesignation;
        
        private byte _PackType;
        
        private int _Quantity;
        
        /// <summary>
        /// Stored as given in a VarChar(200) NOT NULL column; nothing here computes or checks it.
        /// </summary>
        private string _Hash;
        
        /// <summary>
        /// Starts neither loaded nor assigned, which is the only state in which UserAccountID may
        /// be written directly.
        /// </summary>
        private EntityRef<UserAccount> _UserAccount;
        
        #region Extensibility Method Definitions
        /// <summary>
        /// Partial hooks that do nothing unless given a body elsewhere in this partial class.
        /// Changing hooks run before the field write and Changed hooks after PropertyChanged.
        /// </summary>
        partial void OnCreated();
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
        partial void OnCreationDateChanging(System.DateTime value);
        partial void OnCreationDateChanged();
        partial void OnUserAccountIDChanging(int value);
        partial void OnUserAccountIDChanged();
        partial void OnNumberChanging(int value);
        partial void OnNumberChanged();
        partial void OnPackCodeChanging(string value);
        partial void OnPackCodeChanged();
        partial void OnPackDesignationChanging(string value);
        partial void OnPackDesignationChanged();
        partial void OnPackTypeChanging(byte value);
        partial void OnPackTypeChanged();
        partial void OnQuantityChanging(int value);
        partial void OnQuantityChanged();
        partial void OnHashChanging(string value);
        partial void OnHashChanged();
        #endregion
        
        /// <summary>
        /// The reference is reset before OnCreated, so any OnCreated body sees no account linked.
        /// </summary>
        public ElectronicDocumentsTransaction()
        {
            this._UserAccount = default(EntityRef<UserAccount>);
            OnCreated();
        }
        
        /// <summary>
        /// After submission of an insert, AutoSync.OnInsert copies the generated identity into _ID,
        /// replacing the 0 of a new object.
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
                // Equal values return early, so re-assigning the current ID raises nothing and
                // does not flag the row.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                if ((this._CreationDate != value))
                {
                    this.OnCreationDateChanging(value);
                    this.SendPropertyChanging();
                    this._CreationDate = value;
                    this.SendPropertyChanged("CreationDate");
                    this.OnCreationDateChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
        public int UserAccountID
        {
            get
            {
                return this._UserAccountID;
            }
            set
            {
                if ((this._UserAccountID != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException once the reference is
                    // loaded or assigned. Assign UserAccount instead, which updates this key
                    // itself.
                    if (this._UserAccount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnUserAccountIDChanging(value);
                    this.SendPropertyChanging();
                    this._UserAccountID = value;
                    this.SendPropertyChanged("UserAccountID");
                    this.OnUserAccountIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Any int is accepted. Nothing here makes Number unique or sequential.
        /// </summary>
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
        /// CanBeNull=false marks the column as not accepting null, matching NOT NULL in DbType. The
        /// setter itself accepts null and only notifies.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackCode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string PackCode
        {
            get
            {
                return this._PackCode;
            }
            set
            {
                if ((this._PackCode != value))
                {
                    this.OnPackCodeChanging(value);
                    this.SendPropertyChanging();
                    this._PackCode = value;
                    this.SendPropertyChanged("PackCode");
                    this.OnPackCodeChanged();
                }
            }
        }
        
        /// <summary>
        /// Non-Unicode VarChar(50). A value longer than 50 characters does not fit, and no length
        /// check happens here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackDesignation", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string PackDesignation
        {
            get
            {
                return this._PackDesignation;
            }
            set
            {
                if ((this._PackDesignation != value))
                {
                    this.OnPackDesignationChanging(value);
                    this.SendPropertyChanging();
                    this._PackDesignation = value;
                    this.SendPropertyChanged("PackDesignation");
                    this.OnPackDesignationChanged();
                }
            }
        }
        
        /// <summary>
        /// TinyInt column, so any byte from 0 to 255 is storable. The setter does not check the
        /// value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackType", DbType="TinyInt NOT NULL")]
        public byte PackType
        {
            get
            {
                return this._PackType;
            }
            set
            {
                if ((this._PackType != value))
                {
                    this.OnPackTypeChanging(value);
                    this.SendPropertyChanging();
                    this._PackType = value;
                    this.SendPropertyChanged("PackType");
                    this.OnPackTypeChanged();
                }
            }
        }
        
        /// <summary>
        /// No range check: zero or negative quantities are stored as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Int NOT NULL")]
        public int Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                if ((this._Quantity != value))
                {
                    this.OnQuantityChanging(value);
                    this.SendPropertyChanging();
                    this._Quantity = value;
                    this.SendPropertyChanged("Quantity");
                    this.OnQuantityChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hash", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
        public string Hash
        {
            get
            {
                return this._Hash;
            }
            set
            {
                // The ordinal != means a hash differing only in letter case still counts as a
                // change.
                if ((this._Hash != value))
                {
                    this.OnHashChanging(value);
                    this.SendPropertyChanging();
                    this._Hash = value;
                    this.SendPropertyChanged("Hash");
                    this.OnHashChanged();
                }
            }
        }
        
        /// <summary>
        /// Assigning an account moves this row into its ElectronicDocumentsTransactions and sets
        /// _UserAccountID to the account's ID. No delete rule is declared for this link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_ElectronicDocumentsTransaction", Storage="_UserAccount", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
        public UserAccount UserAccount
        {
            get
            {
                return this._UserAccount.Entity;
            }
            set
            {
                UserAccount previousValue = this._UserAccount.Entity;
                // Also runs for an unchanged value, null included, while the reference was never
                // loaded, so such an assignment marks it as assigned.
                if (((previousValue != value) 
                            || (this._UserAccount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove, so this row is already detached while the old
                        // account's collection changes.
                        this._UserAccount.Entity = null;
                        previousValue.ElectronicDocumentsTransactions.Remove(this);
                    }
                    this._UserAccount.Entity = value;
                    if ((value != null))
                    {
                        value.ElectronicDocumentsTransactions.Add(this);
                        // A field write that skips the guarded UserAccountID setter and its hooks.
                        // An account with ID 12 leaves the key at 12.
                        this._UserAccountID = value.ID;
                    }
                    else
                    {
                        // The key cannot be null, so removing the account sets it to 0.
                        this._UserAccountID = default(int);
                    }
                    this.SendPropertyChanged("UserAccount");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Every setter calls this before writing its field, always passing the shared empty-name
        /// args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike PropertyChanging, each call creates new args holding the property name, so
        /// listeners learn exactly what changed.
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
