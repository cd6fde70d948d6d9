namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of DocumentHeader.
	/// </summary>
	public partial class DocumentHeader
	{
		public enum eEntityType : byte
		{
			CUSTOMERS = 0
		}
		
		public enum eInternalType : byte
		{
			NONE = 0,
			ESTIMATIONSORDERS = 1
		}
	}
}
