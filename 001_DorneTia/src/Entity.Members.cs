namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of Entity.
	/// </summary>
	public partial class Entity
	{
		public enum eEntityType : byte
		{
			Customer = 0,
			Supplier = 1,
			CustomerAndSupplier = 2,
			Other = 3
		}
	}
}
