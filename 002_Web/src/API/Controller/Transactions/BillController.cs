/*
 * Serves POST for bill requests on a table. The action first obtains a session checked against the
 * class's Transactions license, its logged-user requirement and the Bill/Post access option. Only
 * a valid session leads to body validation, and only a valid body reaches Bill.Create with the
 * session's database, company, terminal, user, resource, application info and path. Every outcome,
 * including a thrown exception, is stored through SetResult and returned by Response().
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
using Web.API.Services;
using Web.API.Services.Transactions;

namespace Web.API.Controller.Transactions
{
    [JwtAuthentication()]
    [DescriptionAttr("Bill Requests related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(APISession.eAPILicense.Transactions)]
    [RequiresLoggedUserAttr]
    public class BillController : APIController
    {
        [DescriptionAttr("Bill table requests")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(BillRS))]
        public HttpResponseMessage Post([FromBody] BillRQ billRQ)
        {
            try
            {
                // GetCurrentMethod here returns Post, so the access option becomes ID
                // "Transactions.Bill" with the Post verb; the incoming Request is passed to the
                // session lookup.
                APISession session = APISession.Get(GetLicense(GetType()), Request, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    if (!HasRequiredFields(billRQ, out List<string> requiredFields))
                        SetResult(ReturnCode.AtLeastOneFieldIsRequired, resultFields: requiredFields.ToArray(), statusCode: HttpStatusCode.BadRequest);
                    else
                    {
                        // The last flag tells the service whether the FoodAndBeverage license
                        // option is available.
                        var serviceResult = Bill.Create(session.CompanyDatabase!, session.Company!, session.TerminalID, session.LoggedUserAccountID!.Value, session.GetResource()!, session.ApplicationInfo!, session.Path, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), billRQ);
                        SetResult(serviceResult);
                    }
                }
            }
            catch (Exception exception)
            {
                SetResult(exception);
            }
            return Response();
        }

        /// <summary>
        /// Fails only when TableNumber is null and Requests is null or empty, and then reports both
        /// names together. A TableNumber alone, or a non-empty Requests alone, is enough. A null
        /// body throws on the first check, and Post's catch turns that into an Exception result.
        /// </summary>
        private static bool HasRequiredFields(BillRQ billRQ, out List<string> requiredFields)
        {
            requiredFields = new List<string>();
            if (billRQ.TableNumber == null)
            {
                if (billRQ.Requests == null || billRQ.Requests.Count() == 0)
                {
                    requiredFields.Add("TableNumber");
                    requiredFields.Add("Requests");
                }
            }
            return requiredFields.Any() == false;
        }
    }
}
