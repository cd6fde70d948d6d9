/*
 * Lists payment types projected to the API model, filtered by whichever of ID, designation text
 * and active flag are set, then run through Apply and materialized. Image URLs are left null by
 * the query and filled in afterwards, in memory, only when both a company number and a path are
 * given, so the query itself never builds URLs.
 */
using System.Collections.Generic;
using System.Linq;
using static Web.WebUIBaseDefinitions.cCurrentSession;

namespace Web.API.Services.Files
{
    public class PaymentTypes
    {
        public static List<Model.Files.PaymentType> Get(DorneTia.DorneTiaDataContext CompanyDatabase, int? companyNumber, Model.Files.PaymentTypesFilter filter, cPath path)
        {
            var query = CompanyDatabase.PaymentTypes.Select(pt => new Model.Files.PaymentType
            {
                ID = pt.ID,
                Designation = pt.Designation,
                IsActive = pt.IsActive,
                Picture = pt.Picture,
                ImageURL = null,
                AllowExchange = pt.AllowExchange,
                AskRemarks = pt.AskRemarks,
                ElectronicPaymentType = GetElectronicPaymentType((ePaymentTypeElectronicPaymentType?)pt.ElectronicPaymentType)
            });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(c => c.ID == filter.ID);
                if (filter.Designation.HasContent())
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                if (filter.IsActive.HasValue)
                    query = query.Where(c => c.IsActive == filter.IsActive);
            }
            else
            {
                filter = new Model.Files.PaymentTypesFilter();
            }

            // The list must exist before UpdateImageURL runs, because the URLs are set on the
            // materialized objects rather than in the query.
            var list = query.Apply(filter).ToList();
            if (companyNumber.HasValue && path != null)
                UpdateImageURL(companyNumber.Value, ref list, path);
            return list;
        }

        private static void UpdateImageURL(int companyNumber, ref List<Model.Files.PaymentType> paymentTypesList, cPath path)
        {
            // Only entries with a picture get a URL: the download page followed by a query string,
            // so company 3 and ID 7 give companyNumber=3 and id=7 alongside the type value.
            foreach (var pt in paymentTypesList.Where(pt => pt.Picture != null))
                pt.ImageURL = string.Format("{0}?companyNumber={1}&type={2}&id={3}", path.HTTP.DownloadPage, companyNumber, eDownloadType.PaymentTypeImage.AsValuedString(), pt.ID);
        }

        private static Model.Files.eElectronicPaymentType GetElectronicPaymentType(ePaymentTypeElectronicPaymentType? electronicPaymentType)
        {
            // Only MBWay maps to its model value; null and every other stored value become None.
            if (electronicPaymentType.HasValue && electronicPaymentType.Value == ePaymentTypeElectronicPaymentType.MBWay)
                return Model.Files.eElectronicPaymentType.MBWay;
            return Model.Files.eElectronicPaymentType.None;
        }
    }
}
