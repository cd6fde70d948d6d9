namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of UserGroup.
	/// </summary>
	public partial class UserGroup
	{
		public enum eType : byte
		{
			Normal = 0,
			Admin = 1
		}
	}
}
