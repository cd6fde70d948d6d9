namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of ServiceZoneArticle.
	/// </summary>
	public partial class ServiceZoneArticle
	{
		public enum eType : byte
		{
			ServiceZone = 0,
			PreparationCenter = 1,
			Category = 2
		}
		
		public enum eTypes : byte
		{
			POS = 2
		}
	}
}
