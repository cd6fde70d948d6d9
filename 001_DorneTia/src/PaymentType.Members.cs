namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of PaymentType.
	/// </summary>
	public partial class PaymentType
	{
		public enum eCurrentAccountTransferType : byte
		{
			None = 0,
			Entity = 1,
			PMS = 2
		}
	}
}
