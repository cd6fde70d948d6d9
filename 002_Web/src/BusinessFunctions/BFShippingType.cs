/*
 * Finds a shipping type by its code in the company database given to the constructor.
 */
using DevExpress.Web;
using PdfSharp.Pdf;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.BusinessFunctions
{
    public class BFShippingType
    {
        private DorneTiaDataContext CompanyDatabase;

        public BFShippingType(DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        /// <summary>
        /// Returns the first shipping type whose code matches, or null when none does; Any and
        /// First each run their own query, so a match costs two database round trips.
        /// </summary>
        public ShippingType GetShippingTypeFromCode(string ShippingTypeCode)
        {
            var ShippingTypes = from st in CompanyDatabase.ShippingTypes
                                where st.ShippingTypeCode == ShippingTypeCode
                                select st;
            if (ShippingTypes.Any())
            {
                return ShippingTypes.First();
            }

            return null;
        }
    }
    
}
