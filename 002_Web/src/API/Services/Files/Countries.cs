using System;
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
	public class Countries
	{
		/// <summary>
		/// Method to return all Countries structures for the intended company database. It is possible to choose different filtering options, with a CountriesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static IQueryable<Web.API.Model.Files.Country> Get( DorneTiaDataContext CompanyDatabase, CountriesFilter filter )
		{
			// Filters are added to a deferred query, and the result is returned unexecuted so the
			// caller decides when it runs.
			var values = CompanyDatabase.Countries.Select( c => new Web.API.Model.Files.Country
			{
				ID = c.ID,
				Code = c.Code,
				Designation = c.Designation,
				IsActive = c.IsActive,
			} );
			
			if( filter != null )
			{
				if( filter.ID.HasValue )
				{
					values = values.Where( c => c.ID == filter.ID );
				}
				// Code is text here, so it is tested for content rather than HasValue, and the
				// match is exact.
				if( filter.Code.HasContent() )
				{
					values = values.Where( c => c.Code == filter.Code );
				}
				if ( filter.Designation.HasContent() )
				{
					// Designation is matched as a substring, so "port" finds any designation
					// containing it.
					values = values.Where( c => c.Designation.IndexOf(filter.Designation) >= 0 );
				}
				if ( filter.IsActive.HasValue )
				{
					values = values.Where( c => c.IsActive == filter.IsActive );
				}
			}
			else
			{
				// A default filter keeps Apply from receiving null.
				filter = new Web.API.Model.Files.CountriesFilter();
			}

			return values.Apply( filter );
		}
	}
}
