/*
 * Adds a CharacterMapping column to PrinterDriver, stored as a non-null TinyInt, so its values
 * range from 0 to 255.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of PrinterDriver.
	/// </summary>
	public partial class PrinterDriver
	{
		private byte _CharacterMapping;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CharacterMapping", DbType="TinyInt NOT NULL")]
		public byte CharacterMapping
		{
			get
			{
				return this._CharacterMapping;
			}
			set
			{
				// Only a differing value is stored, with SendPropertyChanging called before the
				// write and SendPropertyChanged after it.
				if ((this._CharacterMapping != value))
				{
					this.SendPropertyChanging();
					this._CharacterMapping = value;
					this.SendPropertyChanged("CharacterMapping");
				}
			}
		}
	}
}
