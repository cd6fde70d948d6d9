/*
 * Maps one row of dbo.FireReason, with an identity key, a required designation of up to 60
 * characters and an active flag. It also holds the collection of FireReasonPreparationCenter rows
 * that point at it. That collection is an EntitySet wired to attach and detach callbacks, so
 * adding or removing a child here also sets or clears the child's FireReason reference and,
 * through it, its FireReasonID.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FireReason")]
	public class FireReason : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _Designation;
		
		private bool _IsActive;
		
		private EntitySet<FireReasonPreparationCenter> _FireReasonPreparationCenters;
		
		public FireReason()
		{
			// The callbacks are given at construction; without them, adding to this set would
			// leave the child's foreign key untouched.
			this._FireReasonPreparationCenters = new EntitySet<FireReasonPreparationCenter>(new Action<FireReasonPreparationCenter>(this.attach_FireReasonPreparationCenters), new Action<FireReasonPreparationCenter>(this.detach_FireReasonPreparationCenters));
		}
		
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FireReason_FireReasonPreparationCenter", Storage="_FireReasonPreparationCenters", ThisKey="ID", OtherKey="FireReasonID")]
		public EntitySet<FireReasonPreparationCenter> FireReasonPreparationCenters
		{
			get
			{
				return this._FireReasonPreparationCenters;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the
				// instance, so the attach and detach callbacks stay in force.
				this._FireReasonPreparationCenters.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			// Raising PropertyChanging on the parent lets change tracking see the parent as
			// changing before the child moves.
			this.SendPropertyChanging();
			// Setting the child's reference also updates its FireReasonID and, if the child
			// belonged to another FireReason, removes it from that one's set.
			entity.FireReason = this;
		}
		
		private void detach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			this.SendPropertyChanging();
			// Clearing the reference sets the child's FireReasonID to 0.
			entity.FireReason = null;
		}
	}
}
