using System;
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
	public class Currencies
	{
		/// <summary>
		/// Method to return all Currencies structures for the intended company database. It is possible to choose different filtering options, with a CurrenciesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static IQueryable<Web.API.Model.Files.Currency> Get( DorneTiaDataContext CompanyDatabase, CurrenciesFilter filter )
		{
			// The public Code field comes from the CurrencyCode column, so filtering on Code
			// compares against that column.
			var values = CompanyDatabase.Currencies.Select( c => new Web.API.Model.Files.Currency
			{
				ID = c.ID,
				Code = c.CurrencyCode,
				Designation = c.Designation,
				IsActive = c.IsActive,
				ArticleDecimals = c.ArticleDecimals,
				DocumentDecimals = c.DocumentDecimals
			} );

			if( filter != null )
			{
				if( filter.ID.HasValue )
				{
					values = values.Where( c => c.ID == filter.ID );
				}
				if( filter.Code.HasContent() )
				{
					// Exact match on the currency code text; an empty code adds no condition.
					values = values.Where( c => c.Code == filter.Code );
				}
				if ( filter.Designation.HasContent() )
				{
					// Substring match, so a partial designation returns every currency containing
					// it.
					values = values.Where( c => c.Designation.IndexOf( filter.Designation ) >= 0 );
				}
				if ( filter.IsActive.HasValue )
				{
					values = values.Where( c => c.IsActive == filter.IsActive );
				}
			}
			else
			{
				// A default filter keeps Apply from receiving null.
				filter = new Web.API.Model.Files.CurrenciesFilter();
			}

			return values.Apply( filter );
		}
	}
}
