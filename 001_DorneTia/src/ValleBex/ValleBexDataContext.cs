/*
 * Wraps a LINQ to SQL database with four mapped tables and a submit that retries on concurrency
 * conflicts. The first three constructors share one static attribute-based mapping source, and the
 * last two use the caller's.
 */
namespace ValleBex
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;


	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="default_Peltetor4")]
	public class ValleBexDataContext : System.Data.Linq.DataContext
	{
		
        public ValleBexDataContext() : 
				base(Databases.Properties.Settings.Default.default_Peltetor4, mappingSource)
		{
		}
		
		public ValleBexDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public ValleBexDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public ValleBexDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ValleBexDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Static, so the metadata read from the entity attributes is shared by every instance.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		public System.Data.Linq.Table<Company> Companies
		{
			get
			{
				return this.GetTable<Company>();
			}
		}
		
		public System.Data.Linq.Table<TerminalCompany> TerminalCompanies
		{
			get
			{
				return this.GetTable<TerminalCompany>();
			}
		}
		
		public System.Data.Linq.Table<CompanyLog> CompanyLogs
		{
			get
			{
				return this.GetTable<CompanyLog>();
			}
		}
		
		public System.Data.Linq.Table<GeneralConfiguration> GeneralConfigurations
		{
			get
			{
				return this.GetTable<GeneralConfiguration>();
			}
		}

		/// <summary>
		/// Submits the pending changes; rows that another writer changed meanwhile keep this
		/// context's values (RefreshMode.KeepChanges) and are submitted again.
		/// </summary>
		public void SubmitChangesResolveConflict()
		{
			// At most four submits: failures on attempts 0 to 2 are resolved and retried, and a
			// failure on attempt 3 is rethrown.
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					// ContinueOnConflict gathers every conflicting row into ChangeConflicts before
					// throwing, so one pass resolves them all.
					this.SubmitChanges(ConflictMode.ContinueOnConflict);
					return;
				}
				catch (ChangeConflictException)
				{
					if (attempt >= 3)
					{
						throw;
					}
					foreach (ObjectChangeConflict conflict in this.ChangeConflicts)
					{
						// Members this context changed keep its values, and other members take the
						// database's current values.
						conflict.Resolve(RefreshMode.KeepChanges);
					}
				}
			}
		}
	}
}
