using System;
using System.Data.Linq;
using System.Linq;
using Web.API.Model;
using Web.API.Model.Files;
using DorneTia;
using ValleBex;

namespace Web.API.Services.Files
{
	public class Companies
	{
		/// <summary>
		/// Returns null when no company matches, and in License mode also when the code is not an
		/// integer.
		/// </summary>
		public static ValleBex.Company Get( ValleBexDataContext Database, string companyCode )
		{
			// This application has in it's parameters the indication if it will be used for SaaS or not.
			eApplicationWorkingModel applicationWorkingModel = eApplicationWorkingModel.License;
			// A missing setting leaves the License default; an unparsable value also ends as
			// License, since TryParse sets the out value to the default on failure.
			if( Global.GetConfigAppSettings( "ApplicationWorkingModel", null ) != null )
			{
				Enum.TryParse( Global.GetConfigAppSettings( "ApplicationWorkingModel", null ), out applicationWorkingModel );
			}

			// Buscar a empresa...
			ValleBex.Company company = null;
			// Se estiver no modo SaaS, a busca é feita pelo código de empresa, caso contrário, a busca é feita pelo número de empresa
			if( applicationWorkingModel == eApplicationWorkingModel.SaaS )
			{
				// In SaaS mode the text is matched against Code as given, with no number parsing.
				company = Database.Companies.FirstOrDefault( c => c.Code == companyCode );
			}
			else
			{
				int companyNumber;
				// impossivel buscar por numero da empresa sem ser um numero.
				if( int.TryParse( companyCode, out companyNumber ) )
				{
					// Outside SaaS mode the text must parse as an integer, for example "12"
					// matches Number 12; anything else returns null without querying.
					company = Database.Companies.FirstOrDefault( c => c.Number == companyNumber );
				}
			}
			return company;
		}
	}
}
