/*
 * Serves POST to add a cash flow entry on the fixed route. The session is requested without the
 * incoming request and with the login requirement hard-coded to false. A valid session with a body
 * hands the body to CashFlow.Add together with the session's database, company, terminal and user
 * ID. When the session is valid but the body is null, no SetResult runs, so Response() sends the
 * defaults: empty results, null data, 200.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Reflection;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Transactions;
using Web.API.Services.Transactions;

namespace Web.API.Controller.Transactions
{
    /// <summary>
    /// Unlike the other transaction controllers, this one has no RequiresLoggedUserAttr. The route
    /// is fixed as api/Transactions/CashFlow.
    /// </summary>
    [JwtAuthentication()]
    [DescriptionAttr("Cash flow related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(APISession.eAPILicense.Transactions)]
    [Route("api/Transactions/CashFlow")]
    public class CashFlowController : APIController
    {
        [DescriptionAttr("Add new cash flow")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(Web.API.Model.Transactions.CashFlow))]
        public HttpResponseMessage Post([FromBody] CashFlowRQ cashFlow)
        {
            try
            {
                // Because login is not required here, the service gets session.UserID rather than
                // the logged user account ID used by the other transaction actions.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else if (cashFlow != null)
                {
                    var serviceResult = Web.API.Services.Transactions.CashFlow.Add(session.CompanyDatabase!, session.Company!, cashFlow, session.TerminalID, session.UserID);
                    SetResult(serviceResult);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are stored as results rather than propagated, so the reply still goes
                // through Response().
                SetResult(exception);
            }
            return Response();
        }
    }
}
