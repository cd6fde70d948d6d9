/*
 * Field-only data holders with no behaviour: one carries an entity's contact and tax details next
 * to an Entity object, the other pairs a document header with a new document type ID.
 */
using System.Web;


namespace Web.MTransactions
{
    public class cPOSDocumentNewEntity
    {
        /// <summary>
        /// Nullable, unlike EntityCountryID, so an unset ID stays null while an unset country
        /// defaults to 0.
        /// </summary>
        public int? EntityID;
        public string EntityAddress;
        public int? EntityAreaID;
        public int EntityCountryID;
        public string EntityLocation;
        public string EntityMobilePhone;
        public string EntityPhone;
        public string EntityName;
        public string EntityTaxPayerID;
        public string EntityZipCode;
        public DorneTia.Entity Entity;
    }
    public class cPOSDocumentEntity
    {
        public DorneTia.DocumentHeader DocumentHeader;
        public int NewDocumentTypeID;
    }
}
