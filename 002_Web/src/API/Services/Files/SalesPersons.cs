/*
 * Builds a deferred query of sales persons joined to their country, with contact fields decrypted
 * in the projection, then narrowed by the set filter fields and passed through Apply.
 */
using System.Linq;

namespace Web.API.Services.Files
{
    public class SalesPersons
    {
        public static IQueryable<Model.Files.SalesPerson> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.SalesPersonsFilter filter)
        {
            // Join is an inner join, so a sales person whose CountryID has no matching country row
            // is left out of the results.
            var query = CompanyDatabase.SalesPersons.Join(CompanyDatabase.Countries, sp => sp.CountryID, c => c.ID, (sp, c) => new Web.API.Model.Files.SalesPerson
            {
                ID = sp.ID,
                Code = sp.SalesPersonCode,
                Name = sp.Name,
                IsActive = sp.IsActive,
                Address = Encryption.GenericDecryptWithKey(sp.Address),
                ZipCode = Encryption.GenericDecryptWithKey(sp.ZipCode),
                Phone = Encryption.GenericDecryptWithKey(sp.Phone),
                Fax = Encryption.GenericDecryptWithKey(sp.Fax),
                MobilePhone = Encryption.GenericDecryptWithKey(sp.Mobile),
                Email = Encryption.GenericDecryptWithKey(sp.Email),
                CountryCode = c.Code
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(c => c.ID == filter.ID);
                // Code must match exactly, while Name below matches when it contains the filter
                // text.
                if (filter.Code.HasContent())
                    query = query.Where(c => c.Code == filter.Code);
                if (filter.Name.HasContent())
                    query = query.Where(c => c.Name.IndexOf(filter.Name) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(c => c.IsActive == filter.IsActive);
            }
            else
            {
                // A null filter becomes a default one so that Apply always gets an object.
                filter = new Model.Files.SalesPersonsFilter();
            }

            query = query.Apply(filter);

            return query;
        }
    }
}
