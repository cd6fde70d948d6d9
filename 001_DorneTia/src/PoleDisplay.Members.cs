namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of PoleDisplay.
	/// </summary>
	public partial class PoleDisplay
	{
		public enum eCharacterMapping : byte
		{
			None = 0,
			ASCII = 1,
			CP850 = 2
		}
	}
}
