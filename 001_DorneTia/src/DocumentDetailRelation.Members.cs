/*
 * Adds a nullable SourceDocumentReference column of up to 60 characters to DocumentDetailRelation.
 * Its setter skips unchanged values and raises the class's changing and changed notifications,
 * with no partial hooks.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	
	/// <summary>
	/// Further columns and value lists of DocumentDetailRelation.
	/// </summary>
	public partial class DocumentDetailRelation
	{
		private string _SourceDocumentReference;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceDocumentReference", DbType="NVarChar(60)")]
		public string SourceDocumentReference
		{
			get
			{
				return this._SourceDocumentReference;
			}
			set
			{
				if ((this._SourceDocumentReference != value))
				{
					this.SendPropertyChanging();
					this._SourceDocumentReference = value;
					this.SendPropertyChanged("SourceDocumentReference");
				}
			}
		}
	}
}
