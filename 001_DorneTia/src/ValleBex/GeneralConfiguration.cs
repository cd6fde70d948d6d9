/*
 * Maps rows of dbo.GeneralConfiguration: an identity key, a DatabaseVersion string and six
 * nullable columns, with no associations to other tables. Every setter compares old and new values
 * with != and acts only on a difference. On a difference it runs the Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and runs the Changed hook. For the
 * nullable columns the comparison is lifted: null against null counts as equal, and null against
 * any value counts as different. A listener therefore hears about a change from null to false, but
 * not about repeating null.
 */
namespace ValleBex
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralConfiguration")]
	public partial class GeneralConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-named PropertyChanging args object is shared by all instances, so that event
		/// never says which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// This is a plain reference-type column that may be null, since the mapping lacks NOT
		/// NULL.
		/// </summary>
		private string _DatabaseVersion;
		
		private System.Nullable<bool> _DigitalArchiveValidateUsedSpace;
		
		private System.Nullable<decimal> _DigitalArchiveEachLincensedSpaceInGB;
		
		private System.Nullable<System.DateTime> _DigitalArchiveBlockDate;
		
		private System.Nullable<decimal> _DigitalArchiveUnlincensedMaximumSpaceInGB;
		
		private System.Nullable<float> _DigitalArchiveUnlincensedWarningPercentage;
		
		private System.Nullable<System.DateTime> _LastWarnAboutExpiringCertificates;
		
	#region Extensibility Method Definitions
	partial void OnLoaded();
	partial void OnValidate(System.Data.Linq.ChangeAction action);
	partial void OnCreated();
	partial void OnIDChanging(int value);
	partial void OnIDChanged();
	partial void OnDatabaseVersionChanging(string value);
	partial void OnDatabaseVersionChanged();
	partial void OnDigitalArchiveValidateUsedSpaceChanging(System.Nullable<bool> value);
	partial void OnDigitalArchiveValidateUsedSpaceChanged();
	partial void OnDigitalArchiveEachLincensedSpaceInGBChanging(System.Nullable<decimal> value);
	partial void OnDigitalArchiveEachLincensedSpaceInGBChanged();
	partial void OnDigitalArchiveBlockDateChanging(System.Nullable<System.DateTime> value);
	partial void OnDigitalArchiveBlockDateChanged();
	partial void OnDigitalArchiveUnlincensedMaximumSpaceInGBChanging(System.Nullable<decimal> value);
	partial void OnDigitalArchiveUnlincensedMaximumSpaceInGBChanged();
	partial void OnDigitalArchiveUnlincensedWarningPercentageChanging(System.Nullable<float> value);
	partial void OnDigitalArchiveUnlincensedWarningPercentageChanged();
	partial void OnLastWarnAboutExpiringCertificatesChanging(System.Nullable<System.DateTime> value);
	partial void OnLastWarnAboutExpiringCertificatesChanged();
	#endregion
		
		/// <summary>
		/// The constructor only calls OnCreated, because there is no EntityRef to reset.
		/// </summary>
		public GeneralConfiguration()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the value, and AutoSync.OnInsert copies it into _ID after an
		/// insert.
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
					// The hook runs before PropertyChanging, so a hook that throws stops the
					// change before any listener is told.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatabaseVersion", DbType="NVarChar(50)")]
		public string DatabaseVersion
		{
			get
			{
				return this._DatabaseVersion;
			}
			set
			{
				// String != is an ordinal, case-sensitive value comparison. "V1" to "v1" counts as
				// a change, and null to "" counts as a change as well.
				if ((this._DatabaseVersion != value))
				{
					this.OnDatabaseVersionChanging(value);
					this.SendPropertyChanging();
					this._DatabaseVersion = value;
					this.SendPropertyChanged("DatabaseVersion");
					this.OnDatabaseVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitalArchiveValidateUsedSpace", DbType="Bit")]
		public System.Nullable<bool> DigitalArchiveValidateUsedSpace
		{
			get
			{
				return this._DigitalArchiveValidateUsedSpace;
			}
			set
			{
				// There are three states, null, false and true, and a move between any two of them
				// raises both events.
				if ((this._DigitalArchiveValidateUsedSpace != value))
				{
					this.OnDigitalArchiveValidateUsedSpaceChanging(value);
					this.SendPropertyChanging();
					this._DigitalArchiveValidateUsedSpace = value;
					this.SendPropertyChanged("DigitalArchiveValidateUsedSpace");
					this.OnDigitalArchiveValidateUsedSpaceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitalArchiveEachLincensedSpaceInGB", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> DigitalArchiveEachLincensedSpaceInGB
		{
			get
			{
				return this._DigitalArchiveEachLincensedSpaceInGB;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 2.50m over 2.5m counts as no
				// change. No event fires and the stored value keeps its old scale.
				if ((this._DigitalArchiveEachLincensedSpaceInGB != value))
				{
					this.OnDigitalArchiveEachLincensedSpaceInGBChanging(value);
					this.SendPropertyChanging();
					this._DigitalArchiveEachLincensedSpaceInGB = value;
					this.SendPropertyChanged("DigitalArchiveEachLincensedSpaceInGB");
					this.OnDigitalArchiveEachLincensedSpaceInGBChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitalArchiveBlockDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DigitalArchiveBlockDate
		{
			get
			{
				return this._DigitalArchiveBlockDate;
			}
			set
			{
				// Lifted DateTime comparison uses ticks only. Two values for the same instant with
				// different Kind count as equal, and the old Kind stays.
				if ((this._DigitalArchiveBlockDate != value))
				{
					this.OnDigitalArchiveBlockDateChanging(value);
					this.SendPropertyChanging();
					this._DigitalArchiveBlockDate = value;
					this.SendPropertyChanged("DigitalArchiveBlockDate");
					this.OnDigitalArchiveBlockDateChanged();
				}
			}
		}
		
		/// <summary>
		/// The column type is Decimal(18,6), the same as DigitalArchiveEachLincensedSpaceInGB, and
		/// its setter follows the same scale-blind equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitalArchiveUnlincensedMaximumSpaceInGB", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> DigitalArchiveUnlincensedMaximumSpaceInGB
		{
			get
			{
				return this._DigitalArchiveUnlincensedMaximumSpaceInGB;
			}
			set
			{
				if ((this._DigitalArchiveUnlincensedMaximumSpaceInGB != value))
				{
					this.OnDigitalArchiveUnlincensedMaximumSpaceInGBChanging(value);
					this.SendPropertyChanging();
					this._DigitalArchiveUnlincensedMaximumSpaceInGB = value;
					this.SendPropertyChanged("DigitalArchiveUnlincensedMaximumSpaceInGB");
					this.OnDigitalArchiveUnlincensedMaximumSpaceInGBChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitalArchiveUnlincensedWarningPercentage", DbType="Real")]
		public System.Nullable<float> DigitalArchiveUnlincensedWarningPercentage
		{
			get
			{
				return this._DigitalArchiveUnlincensedWarningPercentage;
			}
			set
			{
				// For float, NaN != NaN is true, so assigning NaN over a stored NaN still counts
				// as a change and raises both events each time.
				if ((this._DigitalArchiveUnlincensedWarningPercentage != value))
				{
					this.OnDigitalArchiveUnlincensedWarningPercentageChanging(value);
					this.SendPropertyChanging();
					this._DigitalArchiveUnlincensedWarningPercentage = value;
					this.SendPropertyChanged("DigitalArchiveUnlincensedWarningPercentage");
					this.OnDigitalArchiveUnlincensedWarningPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastWarnAboutExpiringCertificates", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastWarnAboutExpiringCertificates
		{
			get
			{
				return this._LastWarnAboutExpiringCertificates;
			}
			set
			{
				// Like DigitalArchiveBlockDate, this is a nullable DateTime. Clearing it to null
				// from any date is a change, and a repeated null is not.
				if ((this._LastWarnAboutExpiringCertificates != value))
				{
					this.OnLastWarnAboutExpiringCertificatesChanging(value);
					this.SendPropertyChanging();
					this._LastWarnAboutExpiringCertificates = value;
					this.SendPropertyChanged("LastWarnAboutExpiringCertificates");
					this.OnLastWarnAboutExpiringCertificatesChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called first in every setter's change branch, before the field is written.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the field is written, so handlers read the new value through the property.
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
