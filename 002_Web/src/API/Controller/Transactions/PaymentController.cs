/*
 * Serves POST for payment requests on a table. It follows the same sequence as the bill action:
 * session lookup under the Transactions license with login required, body validation, then
 * Payment.Create with the session context and the FoodAndBeverage option flag. Session refusal,
 * validation failure, service outcome and exceptions are each stored through SetResult before the
 * single Response() at the end.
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
    [DescriptionAttr("Pay Requests related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(APISession.eAPILicense.Transactions)]
    [RequiresLoggedUserAttr]
    public class PaymentController : APIController
    {
        [DescriptionAttr("Pay table requests")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(PaymentRS))]
        public HttpResponseMessage Post([FromBody] PaymentRQ paymentRQ)
        {
            try
            {
                // The access option built here is ID "Transactions.Payment" with the Post verb,
                // and the incoming Request is handed to the session lookup.
                APISession session = APISession.Get(GetLicense(GetType()), Request, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    if (!HasRequiredFields(paymentRQ, out List<string> requiredFields))
                        SetResult(ReturnCode.AtLeastOneFieldIsRequired, resultFields: requiredFields.ToArray(), statusCode: HttpStatusCode.BadRequest);
                    else
                    {
                        // Services.Transactions is qualified to reach the Payment service type
                        // rather than the model type of the same name.
                        var serviceResult = Services.Transactions.Payment.Create(session.CompanyDatabase!, session.Company!, session.TerminalID, session.LoggedUserAccountID!.Value, session.GetResource()!, session.ApplicationInfo!, session.Path, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), paymentRQ);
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
        /// Reports TableNumber and Requests together only when both are absent, meaning TableNumber
        /// is null and Requests is null or empty. Either one on its own passes. A null body throws
        /// here and is caught in Post.
        /// </summary>
        private static bool HasRequiredFields(PaymentRQ paymentRQ, out List<string> requiredFields)
        {
            requiredFields = new List<string>();
            if (paymentRQ.TableNumber == null)
            {
                if (paymentRQ.Requests == null || paymentRQ.Requests.Count() == 0)
                {
                    requiredFields.Add("TableNumber");
                    requiredFields.Add("Requests");
                }
            }
            return requiredFields.Any() == false;
        }
    }
}
