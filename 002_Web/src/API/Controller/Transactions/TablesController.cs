/*
 * Serves GET for current table information. A session is obtained under the Transactions license;
 * the class lacks RequiresLoggedUserAttr, so the login flag comes out false. The query filter,
 * terminal and Delivery license flag go to Tables.GetTables, and the returned list decides between
 * a 200 reply with the tables and the echoed filter, or a 404 with no data.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Web.Http;
using System.Linq;
using System.Reflection;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Transactions;
using Web.API.Services.Transactions;

namespace Web.API.Controller.Transactions
{
    [JwtAuthentication()]
    [DescriptionAttr("Tables related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(APISession.eAPILicense.Transactions)]
    public class TablesController : APIController
    {
        [DescriptionAttr("Get current tables information")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(TablesRS))]
        public HttpResponseMessage Get([FromUri] TablesFilter filter)
        {
            try
            {
                // The access option built here is ID "Transactions.Tables" with the Get verb; no
                // request object is passed.
                APISession session = APISession.Get(GetLicense(GetType()), null, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    // GetTables returns the list directly rather than a service result, so a
                    // failure can only reach the client as an exception caught below. The Delivery
                    // option is passed here, where the other transaction actions pass
                    // FoodAndBeverage.
                    List<Table> tables = Tables.GetTables(session.CompanyDatabase!, filter, session.TerminalID, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery));
                    if (tables.Any())
                        SetResult(ReturnCode.Ok, statusCode: HttpStatusCode.OK, dataInfo: new TablesRS() { Tables = tables, Filter = filter });
                    else
                        SetResult(statusCode: HttpStatusCode.NotFound);
                }
            }
            catch (Exception exception)
            {
                SetResult(exception);
            }
            return Response();
        }
    }
}
