/*
 * Holds one row read from dbo.ViewEntityAccountWithDocumentReferenceList: an ID, an entity ID, an
 * optional document header ID, a value date, a description, debit and credit amounts, and a
 * document reference. There are no hooks and no change events, and each setter just stores its
 * value. The Storage names let the mapper fill the fields directly when a query materialises a
 * row. No associations are mapped, so related data has to be fetched by its IDs.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System;
	
	/// <summary>
	/// Maps the view dbo.ViewEntityAccountWithDocumentReferenceList; with no primary key member, rows are read-only results.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewEntityAccountWithDocumentReferenceList")]
	public partial class ViewEntityAccountWithDocumentReferenceList
	{
		
		private int _ID;
		
		private int _EntityID;
		
		/// <summary>
		/// The Int column without NOT NULL maps to int?, which is null when the row has no document
		/// header.
		/// </summary>
		private System.Nullable<int> _DocumentHeaderID;
		
		private System.DateTime _ValueDate;
		
		private string _Description;
		
		private decimal _Debit;
		
		private decimal _Credit;
		
		private string _DocumentReference;
		
		/// <summary>
		/// The parameterless constructor gives the mapper an object to create before it fills the
		/// fields.
		/// </summary>
		public ViewEntityAccountWithDocumentReferenceList()
		{
		}
		
		/// <summary>
		/// This column is not marked IsPrimaryKey, so the mapping gives it no identity role.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The inequality test only skips a redundant store, and nothing else happens
				// either way.
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int NOT NULL")]
		public int EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					this._EntityID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int")]
		public System.Nullable<int> DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					this._DocumentHeaderID = value;
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, so this is a plain DateTime rather than a nullable one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueDate", DbType="DateTime NOT NULL")]
		public System.DateTime ValueDate
		{
			get
			{
				return this._ValueDate;
			}
			set
			{
				if ((this._ValueDate != value))
				{
					this._ValueDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this._Description = value;
				}
			}
		}
		
		/// <summary>
		/// Debit and Credit are NOT NULL and non-nullable in C#, so a row yields a number for each
		/// and never null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Debit", DbType="Decimal(18,6) NOT NULL")]
		public decimal Debit
		{
			get
			{
				return this._Debit;
			}
			set
			{
				if ((this._Debit != value))
				{
					this._Debit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Credit", DbType="Decimal(18,6) NOT NULL")]
		public decimal Credit
		{
			get
			{
				return this._Credit;
			}
			set
			{
				if ((this._Credit != value))
				{
					this._Credit = value;
				}
			}
		}
		
		/// <summary>
		/// The 30-character NVarChar limit exists only in the mapping, and this setter does not
		/// check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentReference", DbType="NVarChar(30)")]
		public string DocumentReference
		{
			get
			{
				return this._DocumentReference;
			}
			set
			{
				if ((this._DocumentReference != value))
				{
					this._DocumentReference = value;
				}
			}
		}
	}
}
