namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of EventLog.
	/// </summary>
	public partial class EventLog
	{
		public enum eLogType : short
		{
			Ok = 0,
			Error = 1
		}
	}
}
