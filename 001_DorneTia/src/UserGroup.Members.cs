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
		/// <summary>
		/// The type of the seeded group. The site reads a group's type as eUserGroupType
		/// (Standard = 0, WebServices = 1): the admin group, whose users work through the menu, is
		/// a standard group.
		/// </summary>
		public enum eType : byte
		{
			Admin = 0
		}
	}
}
