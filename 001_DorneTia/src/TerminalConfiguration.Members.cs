namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of TerminalConfiguration.
	/// </summary>
	public partial class TerminalConfiguration
	{
		public enum CashPaymentManagementModel : byte
		{
			None = 0,
			Cashlogy = 1,
			VNE = 2
		}
		
		/// <summary>
		/// Values of the CardPaymentTerminalModelType column, compared with it directly.
		/// </summary>
		public static class eCardPaymentTerminalModelType
		{
			public const byte None = 0;
		}
		
		/// <summary>
		/// Values of the CashPaymentManagementSystemModelType column, compared with it directly.
		/// </summary>
		public static class eCashPaymentManagementSystemModelType
		{
			public const byte None = 0;
		}
		
		private System.Nullable<int> _MonitorPreparationCenterID;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorPreparationCenterID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MonitorPreparationCenterID
		{
			get
			{
				return this._MonitorPreparationCenterID;
			}
			set
			{
				if ((this._MonitorPreparationCenterID != value))
				{
					this.SendPropertyChanging();
					this._MonitorPreparationCenterID = value;
					this.SendPropertyChanged("MonitorPreparationCenterID");
				}
			}
		}
	}
}
