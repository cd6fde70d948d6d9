namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of Unit.
	/// </summary>
	public partial class Unit
	{
		public enum eType : byte
		{
			Amounts = 0,
			Length = 1,
			Space = 2,
			Volume = 3,
			Weight = 4,
			Time = 5
		}
	}
}
