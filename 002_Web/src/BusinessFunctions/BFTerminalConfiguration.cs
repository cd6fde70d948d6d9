/*
 * Reads terminal configuration records, by code through a LINQ query or by ID through
 * procGetTerminalConfiguration, and returns null when no record matches.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using DorneTia;

namespace Web.BusinessFunctions
{
	public class BFTerminalConfiguration
	{
		private DorneTiaDataContext CompanyDatabase;

		public BFTerminalConfiguration(DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public TerminalConfiguration GetTerminalConfigurationFromCode(int TerminalConfigurationCode)
		{
			// SingleOrDefault gives null when no row has this code and throws when more than one
			// does.
			return CompanyDatabase.TerminalConfigurations.Where(tc => tc.Code == TerminalConfigurationCode).SingleOrDefault();
		}

		public TerminalConfiguration GetTerminalConfigurationInfo(int TerminalConfigurationID)
		{
			TerminalConfiguration terminalConfiguration = null;

			int? code = null;
			string designation = null;
			bool? isActive = null;
			int? serviceZoneID = null;
			// A positive return means the record was found. The output values are then unwrapped
			// with .Value, which throws if the procedure left one of them null.
			if (CompanyDatabase.procGetTerminalConfiguration(TerminalConfigurationID, ref code, ref designation, ref isActive, ref serviceZoneID) > 0)
			{
				terminalConfiguration = new TerminalConfiguration
				{
					ID = TerminalConfigurationID,
					Code = code.Value,
					Designation = designation,
					ServiceZoneID = serviceZoneID.Value,
					IsActive = isActive.Value
				};
			}
			return terminalConfiguration;
		}
	}
}
