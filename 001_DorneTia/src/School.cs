/*
 * Maps one row of dbo.School for LINQ to SQL: an identity key, a required designation and a
 * rowversion, plus the ArticleSchool rows whose SchoolID points at it. Setters skip equal values;
 * otherwise they run the Changing hook, PropertyChanging, the write, PropertyChanged and the
 * Changed hook. Adding to or removing from ArticleSchools calls back here to set or clear each
 * child's School reference.
 */
namespace DorneTia {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.School")]
	public partial class School : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Created once and reused for every changing notification, so handlers get String.Empty
		/// rather than a property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private string _Designation;

		private Binary _DBTimeStamp;

		private EntitySet<ArticleSchool> _ArticleSchools;

		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnIDChanged();
		partial void OnIDChanging(int value);
		partial void OnDesignationChanged();
		partial void OnDesignationChanging(string value);
		partial void OnDBTimeStampChanged();
		partial void OnDBTimeStampChanging(Binary value);
		#endregion

		public School() {
			// The set is built with its callbacks before OnLoaded runs, so the hook can already
			// use it.
			_ArticleSchools = new EntitySet<ArticleSchool>(new Action<ArticleSchool>(this.attach_ArticleSchools), new Action<ArticleSchool>(this.detach_ArticleSchools));
			OnLoaded();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				if ((this._ID != value)) {
					this.OnIDChanging(value);
					// Raised before the write so a change tracker can record the old value first.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation {
			get {
				return this._Designation;
			}
			set {
				if ((this._Designation != value)) {
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}

		/// <summary>
		/// Database-written row version. AutoSync.Always reloads it after each insert and update,
		/// and as the IsVersion column it is what an update is checked against.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary DBTimeStamp {
			get {
				return this._DBTimeStamp;
			}
			set {
				if ((this._DBTimeStamp != value)) {
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="School_ArticleSchool", Storage="_ArticleSchools", ThisKey="ID", OtherKey="SchoolID")]
		public EntitySet<ArticleSchool> ArticleSchools {
			get {
				return this._ArticleSchools;
			}
			set {
				// Copies the items into the existing set, keeping the attach and detach callbacks
				// in force for each change.
				this._ArticleSchools.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an ArticleSchool is added: marks this school as changing, then sets the
		/// child's School to this row.
		/// </summary>
		private void attach_ArticleSchools(ArticleSchool entity) {
			this.SendPropertyChanging();
			entity.School = this;
		}
		
		/// <summary>
		/// Runs when an ArticleSchool is removed and clears the child's School reference.
		/// </summary>
		private void detach_ArticleSchools(ArticleSchool entity) {
			this.SendPropertyChanging();
			entity.School = null;
		}
	}
}
