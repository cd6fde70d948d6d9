using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
	public class DocumentTypes
	{
		/// <summary>
		/// Method to return all DocumentTypes structures for the intended company database. It is possible to choose different filtering options, with a DocumentTypesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static IQueryable<Web.API.Model.Files.DocumentType> Get( DorneTiaDataContext CompanyDatabase, DocumentTypesFilter filter )
		{
			// The enum mapping helpers are called inside the projection, so they run when the
			// results are read rather than on the database side.
			var values = CompanyDatabase.DocumentTypes.Select( dt => new Web.API.Model.Files.DocumentType
			{
				ID = dt.ID,
				Code = dt.Code,
				Designation = dt.Designation,
				IsActive = dt.IsActive,
				TransactionType = GetTransactionType( (eTransactionType) dt.TransactionType ),
				EntityType = GetEntityType( (eEntityType) dt.EntityType ),
			} );

			// Only ID, Designation and IsActive filter here; no other filter field is used in this
			// method.
			if( filter != null )
			{
				if( filter.ID.HasValue )
				{
					values = values.Where( dt => dt.ID == filter.ID );
				}
				if ( filter.Designation.HasContent() )
				{
					values = values.Where( dt => dt.Designation.IndexOf( filter.Designation ) >= 0 );
				}
				if ( filter.IsActive.HasValue )
				{
					values = values.Where( dt => dt.IsActive == filter.IsActive );
				}
			}
			else
			{
				filter = new Web.API.Model.Files.DocumentTypesFilter();
			}

			return values.Apply( filter );
		}

		/// <summary>
		/// Maps the database transaction type to the API type; any value not listed falls back to
		/// Standard.
		/// </summary>
		private static Web.API.Model.Files.TransactionType GetTransactionType( eTransactionType transactionType )
		{
			switch( transactionType )
			{
				case eTransactionType.Standard:
					return Web.API.Model.Files.TransactionType.Standard;

				case eTransactionType.Order:
					return Web.API.Model.Files.TransactionType.Order;

				case eTransactionType.StockTransfer:
					return Web.API.Model.Files.TransactionType.StockTransfer;

				case eTransactionType.Fabrication:
					return Web.API.Model.Files.TransactionType.Fabrication;

				case eTransactionType.Budgeting:
					return Web.API.Model.Files.TransactionType.Budgeting;

				default:
					return Web.API.Model.Files.TransactionType.Standard;
			}
		}

		/// <summary>
		/// Maps the database entity type to the API type; any value not listed comes back as
		/// Customer.
		/// </summary>
		private static Web.API.Model.Files.EntityType GetEntityType( eEntityType entityType )
		{
			switch( entityType )
			{
				case eEntityType.Customer:
					return Web.API.Model.Files.EntityType.Customer;

				case eEntityType.Supplier:
					return Web.API.Model.Files.EntityType.Supplier;

				case eEntityType.CustomerAndSupplier:
					return Web.API.Model.Files.EntityType.CustomerAndSupplier;

				case eEntityType.Other:
					return Web.API.Model.Files.EntityType.Other;

				default:
					return Web.API.Model.Files.EntityType.Customer;
			}
		}
	}
}
