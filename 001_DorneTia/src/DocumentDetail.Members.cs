namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of DocumentDetail.
	/// </summary>
	public partial class DocumentDetail
	{
		public enum eInternalType : byte
		{
			Standard = 0,
			Extra = 1,
			Hold = 2,
			MenuArticle = 3,
			MenuComponent = 4,
			Payment = 5
		}
	}
}
