using System.Linq;
using System.Collections.Generic;
using Web.API.Model.Files;
using DorneTia;
using System;
using System.Data.Linq;

namespace Web.API.Services.Files
{
	public class Categories
	{
		/// <summary>
		/// Method to return all Categories structures for the intended company database. It is possible to choose different filtering options, with a CategoriesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static List<Web.API.Model.Files.Category> Get( DorneTiaDataContext CompanyDatabase, CategoriesFilter filter )
		{
			// The projection is built first so every filter below runs on the API model fields,
			// and all of it is composed into one query that only executes at ToList.
			IQueryable<Web.API.Model.Files.Category> values = CompanyDatabase.Categories.Select( c => new Web.API.Model.Files.Category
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
				if( filter.Code.HasValue )
				{
					values = values.Where( c => c.Code == filter.Code );
				}
				if ( filter.Designation.HasContent() )
				{
					values = values.Where( c => c.Designation.IndexOf( filter.Designation ) >= 0 );
				}
				if ( filter.IsActive.HasValue )
				{
					values = values.Where( c => c.IsActive == filter.IsActive );
				}
			}
			else
			{
				// A default filter is still passed to Apply so a missing filter gets the same
				// treatment as an empty one instead of a null argument.
				filter = new Web.API.Model.Files.CategoriesFilter();
			}

			var valuesApplyingFilters = values.Apply( filter ).ToList();

			// Subcategories are loaded after the list is materialized, one query per category, so
			// only the categories that survived the filters and Apply are visited.
			AddSubCategories( CompanyDatabase, ref valuesApplyingFilters );

			return valuesApplyingFilters;
		}
		private static void AddSubCategories( DorneTiaDataContext CompanyDatabase, ref List<Web.API.Model.Files.Category> categoriesList )
		{
			// adicionar as sub-categorias
			foreach( Web.API.Model.Files.Category category in categoriesList )
			{
				var subCats = CompanyDatabase.SubCategories.Where( sc => sc.CategoryID == category.ID ).Select( sc => new Web.API.Model.Files.SubCategory
				{
					ID = sc.ID,
					Code = sc.Code,
					Designation = sc.Designation
				} );

				category.SubCategories = subCats.ToList();

				// A category without subcategories gets null rather than an empty list.
				if ( !category.SubCategories.Any() )
				{
					category.SubCategories = null;
				}
			}
		}
	}
}
