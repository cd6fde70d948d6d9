namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns of viewEntityList: the entity's code in the data it was converted from,
	/// which the entity lists show when asked to.
	/// </summary>
	public partial class viewEntityList
	{
		private System.Nullable<int> _Winmax3Code;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Winmax3Code", DbType="Int")]
		public System.Nullable<int> Winmax3Code
		{
			get
			{
				return this._Winmax3Code;
			}
			set
			{
				if ((this._Winmax3Code != value))
				{
					this._Winmax3Code = value;
				}
			}
		}
	}
}
