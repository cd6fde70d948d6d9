using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Net;
using Web.API.Model;
using Web.API.Model.Files;
using DorneTia;
using ValleBex;

namespace Web.API.Services.Files
{
	public class Entities
	{
		/// <summary>
		/// Method to return all Entities structures for the intended company database. It is possible to choose different filtering options, with an EntititiesFilter object.
		/// Example: "filter": {"name": "Canetas", "code": "100", "type": "001"}
		/// </summary>
		/// <param name="CompanyDatabase">Database in which to search.</param>
		/// <param name="filter">Filtering options to search on the database.</param>
		/// <returns></returns>
		public static IQueryable<Web.API.Model.Files.Entity> Get( DorneTiaDataContext CompanyDatabase, EntitiesFilter filter )
		{
			// The inner join drops entities whose CountryID has no matching country, so such rows
			// are never listed, updated through Get or reported by Delete.
			var values = ( from e in CompanyDatabase.Entities
						   join c in CompanyDatabase.Countries on e.CountryID equals c.ID
						   select new Web.API.Model.Files.Entity
						  {
							  // Contact fields are stored encrypted and decrypted per row during
							  // projection, so they cannot be filtered on the database side; only
							  // unencrypted columns are used as filters.
							  ID = e.ID,
							  Code = e.Code,
							  Name = e.Name,
							  IsActive = e.IsActive,
							  EntityType = (eEntityType) e.EntityType,
							  TaxPayerID = e.TaxPayerID,
							  Address = Encryption.GenericDecryptWithKey( e.Address ),
							  ZipCode = Encryption.GenericDecryptWithKey( e.ZipCode ),
							  Phone = Encryption.GenericDecryptWithKey( e.Phone ),
							  Fax = Encryption.GenericDecryptWithKey( e.Fax ),
							  MobilePhone = Encryption.GenericDecryptWithKey( e.MobilePhone ),
							  Email = Encryption.GenericDecryptWithKey( e.Email ),
							  Location = Encryption.GenericDecryptWithKey( e.Location ),
							  CountryCode = c.Code,
							  LastChangeDate = e.LastChangeDate
						  } );

			if( filter != null )
			{
				if( filter.ID.HasValue )
				{
					values = values.Where( e => e.ID == filter.ID );
				}
				if( filter.Code.HasValue )
				{
					values = values.Where( e => e.Code == filter.Code );
				}
				if ( filter.Name.HasContent() )
				{
					values = values.Where( e => e.Name.IndexOf(filter.Name) >= 0 );
				}
				if ( filter.IsActive.HasValue )
				{
					values = values.Where( e => e.IsActive == filter.IsActive );
				}
				if ( filter.TaxPayerID.HasContent() )
				{
					values = values.Where( e => e.TaxPayerID == filter.TaxPayerID );
				}
				if( filter.LastChangeDateAfter.HasValue )
				{
					// The bound is inclusive, so an entity changed exactly at the given instant is
					// returned.
					values = values.Where( e => e.LastChangeDate >= filter.LastChangeDateAfter );
				}
			}
			else
			{
				filter = new Web.API.Model.Files.EntitiesFilter();
			}

			// A default filter keeps Apply from receiving null.
			return values.Apply( filter );
		}

		/// <summary>
		/// Method to create a new entity in the Entities table of the intended company database.
		/// </summary>
		/// <param name="companyDatabase">Database in which to create the new Entity.</param>
		/// <param name="company"></param>
		/// <param name="entity">Information of the entity.</param>
		/// <returns></returns>
		public static ServiceResult Create( DorneTiaDataContext companyDatabase, ValleBex.Company company, EntityRQ entityRQ )
		{
			// Only a missing Name is rejected before any database work; all other fields are
			// optional.
			var result = new ServiceResult();

			List<string> fields;
			if( !HasRequiredFields( entityRQ, out fields ) )
			{
				result.ReturnCode = ReturnCode.RequiredFieldsAreMissing;
				result.ResultFields = fields.ToArray();
				result.StatusCode = HttpStatusCode.BadRequest;
			}
			else
			{
				// Create
				DorneTia.Entity item = new DorneTia.Entity
				{
					IsActive = true,
					IsBlocked = false,
					BlockReason = "",
					Email = Encryption.GenericEncryptWithKey( "" ),  // information related to the database creation
					Address = Encryption.GenericEncryptWithKey( "" ),
					ZipCode = Encryption.GenericEncryptWithKey( "" ),
					Fax = Encryption.GenericEncryptWithKey( "" ),
					Location = Encryption.GenericEncryptWithKey( "" ),
					Phone = Encryption.GenericEncryptWithKey( "" ),
					PhoneSearch = Encryption.SimpleEncryptOneWay( "" ),
					MobilePhone = Encryption.GenericEncryptWithKey( "" ),
					LastChangeDate = DateTime.Now,
					WebPage = Encryption.GenericEncryptWithKey( "" ), // information currently only available in the webAdmin
					Account = "",
					AccountAdvance = "",
					AccountingTaxClass = "",
					AccountingTaxClassReverted = "",
					TotalCredit = 0,
					TotalDebit = 0
				};

				// Copying comes before validation because the country check needs the CountryID
				// the copy resolved.
				CopyEntityContent( companyDatabase, company, entityRQ, ref item );
				ServiceResult serviceResult = Validate( entityRQ, item );
				if( serviceResult.ReturnCode != ReturnCode.Ok )
				{
					return serviceResult;
				}

				// If the code isn't specified,...
				if( item.Code == 0 )
				{
					// get next available code on the Entities table.
					item.Code = GetNextFreeCode( companyDatabase );
				}

				// Insert the new entity in the Entities table
				companyDatabase.Entities.InsertOnSubmit( item );

				// Submitting fills item.ID, which the reread below needs.
				companyDatabase.SubmitChanges();

				// The new row is reread through Get so the response carries decrypted fields and
				// the country code; if its country has no match the join makes this null.
				Web.API.Model.Files.Entity newEntity = Entities.Get( companyDatabase, new EntitiesFilter() { ID = item.ID } ).SingleOrDefault();

				result.ReturnCode = ReturnCode.Ok;
				result.DataInfo = new EntityRS() { Entity = newEntity };
				result.StatusCode = HttpStatusCode.OK;
			}

			return result;
		}

		public static ServiceResult Update( DorneTiaDataContext companyDatabase, ValleBex.Company company, int id, EntityRQ entityRQ )
		{
			// An unknown id returns NotFound before anything is copied or saved.
			var item = companyDatabase.Entities.SingleOrDefault( e => e.ID == id );
			if( item == null )
			{
				// The entity doesn't exist, so it's no possible to modify it.
				return new ServiceResult { ReturnCode = ReturnCode.ThrowStausCode, StatusCode = HttpStatusCode.NotFound };
			}

			// Only fields sent as non-null overwrite stored values; Code is never changed on
			// update.
			CopyEntityContent( companyDatabase, company, entityRQ, ref item );
			ServiceResult serviceResult = Validate( entityRQ, item );
			// On a failed validation the tracked entity already holds the copied values but
			// nothing is submitted here.
			if( serviceResult.ReturnCode != ReturnCode.Ok )
			{
				return serviceResult;
			}

			companyDatabase.SubmitChanges();

			Web.API.Model.Files.Entity value = Entities.Get( companyDatabase, new EntitiesFilter() { ID = item.ID } ).SingleOrDefault();

			return new ServiceResult { ReturnCode = ReturnCode.Ok, DataInfo = new EntityRS() { Entity = value }, StatusCode = HttpStatusCode.OK };
		}

		public static ServiceResult Delete( DorneTiaDataContext companyDatabase, int id )
		{
			// Reading through Get first keeps the decrypted record to return after the row is
			// gone.
			var entityToDelete = Entities.Get( companyDatabase, new EntitiesFilter() { ID = id } );
			if( entityToDelete.Any() )
			{
				var value = entityToDelete.First();

				// The table row is loaded separately because DeleteOnSubmit needs the tracked
				// entity, not the projected model.
				var item = companyDatabase.Entities.SingleOrDefault( e => e.ID == id );
				if( item != null )
				{
					companyDatabase.Entities.DeleteOnSubmit( item );

					companyDatabase.SubmitChanges();

					return new ServiceResult { ReturnCode = ReturnCode.Ok, DataInfo = new EntityRS() { Entity = value }, StatusCode = HttpStatusCode.OK };
				}
			}

			// An id that is missing, or whose country has no match, gives NotFound.
			return new ServiceResult { ReturnCode = ReturnCode.NotDefined, StatusCode = HttpStatusCode.NotFound };
		}

		/// <summary>
		/// Maps the API entity type to the stored enum; unlisted values become Customer.
		/// </summary>
		private static eEntityType GetEntityType( Web.API.Model.Files.EntityType entityType )
		{
			switch( entityType )
			{
				case Web.API.Model.Files.EntityType.Customer:
					return eEntityType.Customer;

				case Web.API.Model.Files.EntityType.Supplier:
					return eEntityType.Supplier;

				case Web.API.Model.Files.EntityType.CustomerAndSupplier:
					return eEntityType.CustomerAndSupplier;

				case Web.API.Model.Files.EntityType.Other:
					return eEntityType.Other;

				default:
					return eEntityType.Customer;
			}
		}

		private static bool HasRequiredFields( EntityRQ entity, out List<string> fields )
		{
			fields = new List<string>();
			if( !entity.Name.HasContent() )
			{
				fields.Add( "Name" );
			}

			return !fields.Any();
		}

		private static void CopyEntityContent( DorneTiaDataContext companyDatabase, ValleBex.Company company, EntityRQ sourceEntity, ref DorneTia.Entity destinationEntity )
		{
			// Single throws unless the general configuration table holds exactly one row.
			DorneTia.GeneralConfiguration generalConfig = companyDatabase.GeneralConfigurations.Single();

			// An ID of zero means the row has not been inserted yet, which marks a create.
			bool isNewEntity = destinationEntity.ID == 0;

			// A supplied positive code is kept only on create; zero or negative leaves the code
			// for automatic assignment.
			if( sourceEntity.Code > 0 & isNewEntity ) // Allow Editing of the entity code (the entity code can't come from the EntityRQ already formed)
			{
				destinationEntity.Code = sourceEntity.Code;
			}

			if( sourceEntity.Name != null )
			{
				destinationEntity.Name = sourceEntity.Name;
			}

			if( sourceEntity.IsActive.HasValue )
			{
				destinationEntity.IsActive = sourceEntity.IsActive.Value;
			}

			// None means the type was not sent, so the stored type stays unchanged.
			if( sourceEntity.EntityType != Web.API.Model.Files.EntityType.None )
			{
				destinationEntity.EntityType = GetEntityType( sourceEntity.EntityType ).AsByte();
			}

			if( sourceEntity.TaxPayerID != null )
			{
				destinationEntity.TaxPayerID = sourceEntity.TaxPayerID;
			}

			if( sourceEntity.Address != null )
			{
				destinationEntity.Address = Encryption.GenericEncryptWithKey( sourceEntity.Address );
			}

			if( sourceEntity.ZipCode != null )
			{
				destinationEntity.ZipCode = Encryption.GenericEncryptWithKey( sourceEntity.ZipCode );
			}

			// The phone is stored twice: reversibly encrypted for reading and one-way encrypted
			// for searching, so both must change together.
			if( sourceEntity.Phone != null )
			{
				destinationEntity.Phone = Encryption.GenericEncryptWithKey( sourceEntity.Phone );
				destinationEntity.PhoneSearch = Encryption.SimpleEncryptOneWay( sourceEntity.Phone );
			}

			if( sourceEntity.Fax != null )
			{
				destinationEntity.Fax = Encryption.GenericEncryptWithKey( sourceEntity.Fax );
			}

			if( sourceEntity.MobilePhone != null )
			{
				destinationEntity.MobilePhone = Encryption.GenericEncryptWithKey( sourceEntity.MobilePhone );
			}

			if( sourceEntity.Email != null )
			{
				destinationEntity.Email = Encryption.GenericEncryptWithKey( sourceEntity.Email );
			}

			if( sourceEntity.Location != null )
			{
				destinationEntity.Location = Encryption.GenericEncryptWithKey( sourceEntity.Location );
			}

			if( sourceEntity.CountryCode != null )
			{
				// Zero marks an unknown code so Validate can reject it after the copy.
				destinationEntity.CountryID = 0; // Invalid Country ID
				// Get the nationality using the country code and copy the ID to the entity
				DorneTia.Country country = companyDatabase.Countries.SingleOrDefault( c => c.Code == sourceEntity.CountryCode );
				if( country != null )
				{
					destinationEntity.CountryID = country.ID;
				}
			}
			else if( isNewEntity )
			{
				// Copy the company nationality ID to the entity
				destinationEntity.CountryID = company.CountryID;
			}

			// The currency is set only on create, from the local currency in the general
			// configuration.
			if( isNewEntity )
			{
				destinationEntity.CurrencyID = generalConfig.LocalCurrencyID;
			}

			destinationEntity.LastChangeDate = DateTime.Now;
		}

		/// <summary>
		/// Validate the data that was updated in the sourceEntity or that resulted from the copy operation to the destinationEntity.
		/// </summary>
		/// <param name="sourceEntity">Entity used in the Create/Update call, before copy.</param>
		/// <param name="destinationEntity">Entity processed, after copy.</param>
		/// <returns>A ServiceResult with the ReturnCode.Ok if everything is ok. If not, it returns a value that indicates the error.</returns>
		private static ServiceResult Validate( EntityRQ sourceEntity, DorneTia.Entity destinationEntity )
		{
			// By default, there are no errors
			var result = new ServiceResult() { ReturnCode = ReturnCode.Ok, StatusCode = HttpStatusCode.OK };

			// Only a sent country code that found no match is an error; an omitted code never
			// fails here.
			if( sourceEntity.CountryCode != null && destinationEntity.CountryID == 0 )
			{
				result.ReturnCode = ReturnCode.InvalidCountryCode;
				result.ResultValues = new string[] { sourceEntity.CountryCode.ToString() };
				result.StatusCode = HttpStatusCode.BadRequest;
			}

			return result;
		}

		private static int GetNextFreeCode( DorneTiaDataContext companyDatabase )
		{
			return companyDatabase.Entities.OrderByDescending( e => e.Code ).Select( e => e.Code ).FirstOrDefault() + 1;
		}
	}
}
