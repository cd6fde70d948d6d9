using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
	public class Descriptives
	{
		/// <summary>
		/// Method to return all Descriptives structures for the intended company database. It is possible to choose different filtering options, with a DescriptivesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static IQueryable<Web.API.Model.Files.Descriptive> Get( DorneTiaDataContext CompanyDatabase, DescriptivesFilter filter )
		{
			// The query is returned unexecuted, so each filter below narrows the same database
			// query.
			var values = CompanyDatabase.Descriptives.Select( d => new Web.API.Model.Files.Descriptive
			{
				ID = d.ID,
				Code = d.Code,
				Designation = d.Designation,
				IsActive = d.IsActive,
			} );

			if( filter != null )
			{
				if( filter.ID.HasValue )
				{
					values = values.Where( c => c.ID == filter.ID );
				}
				// Code is numeric here, so only a supplied value filters; zero still filters for
				// code 0.
				if( filter.Code.HasValue )
				{
					values = values.Where( c => c.Code == filter.Code );
				}
				if ( filter.Designation.HasContent() )
				{
					// Substring match on the designation.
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
				filter = new Web.API.Model.Files.DescriptivesFilter();
			}

			return values.Apply( filter );
		}
	}
}
