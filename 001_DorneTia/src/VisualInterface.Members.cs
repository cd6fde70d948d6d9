namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of VisualInterface.
	/// </summary>
	public partial class VisualInterface
	{
		public enum eMobileUse : byte
		{
			Automatic = 0,
			Yes = 1,
			No = 2
		}
	}
}
