/*
 * Serves the table request actions: GET lists current requests for a table, POST adds requests,
 * PUT updates one request by id, and DELETE cancels requests. Each action obtains a session under
 * the Transactions license with login required and the access option for its own verb. On a valid
 * session it optionally validates input, calls the matching Requests service method with the
 * session context and the FoodAndBeverage flag, and stores the outcome through SetResult.
 * Response() then returns it. GET and POST validate their input with the private HasRequiredFields
 * overloads, PUT only checks for a null body, and DELETE forwards its body unchecked.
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
    [DescriptionAttr("Requests related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(APISession.eAPILicense.Transactions)]
    [RequiresLoggedUserAttr]
    public class RequestsController : APIController
    {
        [DescriptionAttr("Get current requests from table")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(RequestsRS))]
        public HttpResponseMessage Get([FromUri] RequestsFilter filter)
        {
            try
            {
                // GET passes null instead of the incoming request to the session lookup, unlike
                // POST.
                APISession session = APISession.Get(GetLicense(GetType()), null, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    if (!HasRequiredFields(filter, out List<string> requiredFields))
                        SetResult(ReturnCode.RequiredFieldsAreMissing, resultFields: requiredFields.ToArray(), statusCode: HttpStatusCode.BadRequest);
                    else
                    {
                        var serviceResult = Web.API.Services.Transactions.Requests.Get(session.CompanyDatabase!, filter, session.TerminalID, session.LoggedUserAccountID!.Value, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage));
                        // On Ok, the service's DataInfo is expected to be a List<Request>; any
                        // other outcome is passed through unchanged with its own code and status.
                        if (serviceResult.ReturnCode == ReturnCode.Ok)
                        {
                            List<Request> requests = (List<Request>)serviceResult.DataInfo;
                            // An empty list answers 404 with code NotDefined and no data. A
                            // non-empty one answers 200 and echoes the filter back alongside the
                            // requests.
                            if (requests.Any())
                                SetResult(ReturnCode.Ok, statusCode: HttpStatusCode.OK, dataInfo: new RequestsRS() { Requests = requests, Filter = filter });
                            else
                                SetResult(statusCode: HttpStatusCode.NotFound);
                        }
                        else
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

        [DescriptionAttr("Add table requests")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(RequestsRQ))]
        public HttpResponseMessage Post([FromBody] RequestsRQ requests)
        {
            try
            {
                // POST passes the incoming Request to the session lookup, as the bill and payment
                // actions do.
                APISession session = APISession.Get(GetLicense(GetType()), Request, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    if (!HasRequiredFields(requests, out List<string> requiredFields))
                        SetResult(ReturnCode.RequiredFieldsAreMissing, resultFields: requiredFields.ToArray(), statusCode: HttpStatusCode.BadRequest);
                    else
                    {
                        var serviceResult = Web.API.Services.Transactions.Requests.Create(session.CompanyDatabase!, session.Company!, session.TerminalID, session.LoggedUserAccountID!.Value, session.GetResource()!, session.ApplicationInfo!, session.Path, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), requests);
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

        [DescriptionAttr("Update an existing request")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(RequestsRQ))]
        public HttpResponseMessage Put(int id, [FromBody] RequestUpdateRQ request)
        {
            try
            {
                // The id comes from the route or query. PUT is mapped by its method name, so the
                // access option gets the Put verb.
                APISession session = APISession.Get(GetLicense(GetType()), null, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    // A null body skips the service and answers 400 with code NotDefined and null
                    // data.
                    if (request != null)
                    {
                        var serviceResult = Web.API.Services.Transactions.Requests.Update(session.CompanyDatabase!, session.Company!, id, session.TerminalID, session.LoggedUserAccountID!.Value, session.GetResource()!, session.ApplicationInfo!, session.Path, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), request);
                        SetResult(serviceResult);
                    }
                    else
                        SetResult(statusCode: HttpStatusCode.BadRequest);
                }
            }
            catch (Exception exception)
            {
                SetResult(exception);
            }
            return Response();
        }

        [DescriptionAttr("Delete requests with a specific IDs")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", null)]
        public HttpResponseMessage Delete([FromBody] RequestsCancelRQ requests)
        {
            try
            {
                // DELETE takes its ids from the body and runs no validation; the body is passed to
                // Requests.Cancel even when null.
                APISession session = APISession.Get(GetLicense(GetType()), null, GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()!), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()!));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var serviceResult = Web.API.Services.Transactions.Requests.Cancel(session.CompanyDatabase!, session.Company!, session.TerminalID, session.LoggedUserAccountID!.Value, session.GetResource()!, session.ApplicationInfo!, session.Path, session.ApplicationInfo!.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), requests);
                    SetResult(serviceResult);
                }
            }
            catch (Exception exception)
            {
                SetResult(exception);
            }
            return Response();
        }

        /// <summary>
        /// Only TableNumber is checked, and zero or a negative number counts as missing.
        /// </summary>
        private static bool HasRequiredFields(RequestsFilter filter, out List<string> requiredFields)
        {
            requiredFields = new List<string>();
            if (filter.TableNumber <= 0)
                requiredFields.Add("TableNumber");
            return requiredFields.Any() == false;
        }

        /// <summary>
        /// Builds a list of missing field names; a null body reports only "requests". The same name
        /// can appear many times, once per offending item, so the list may hold duplicates.
        /// </summary>
        private static bool HasRequiredFields(RequestsRQ requests, out List<string> requiredFields)
        {
            requiredFields = new List<string>();
            if (requests == null)
                requiredFields.Add("requests");
            else
            {
                // Only exactly 0 is treated as missing here; a negative TableNumber passes this
                // check.
                if (requests.TableNumber == 0)
                    requiredFields.Add("TableNumber");
                if (requests.Requests == null || requests.Requests.Count == 0)
                    requiredFields.Add("Requests");
                else
                {
                    // Validate Article Code, when necesary
                    foreach (var request in requests.Requests)
                    {
                        if (string.IsNullOrEmpty(request.ArticleCode))
                            requiredFields.Add("ArticleCode");
                        // When a request has answers, only the answers and their extras, holds and
                        // descriptives are checked. The request's own extras, holds and
                        // descriptives are checked only in the else branch, when there are no
                        // answers.
                        if (request.Answers != null && request.Answers.Count > 0)
                        {
                            foreach (var answer in request.Answers!)
                            {
                                if (string.IsNullOrEmpty(answer.ArticleCode))
                                    requiredFields.Add("ArticleCode");
                                if (answer.Extras != null && answer.Extras.Count > 0)
                                    foreach (var answerExtra in answer.Extras!)
                                    {
                                        if (string.IsNullOrEmpty(answerExtra.ArticleCode))
                                            requiredFields.Add("ArticleCode");
                                    }
                                if (answer.Holds != null && answer.Holds.Count > 0)
                                    foreach (var answerHold in answer.Holds!)
                                    {
                                        if (string.IsNullOrEmpty(answerHold.ArticleCode))
                                            requiredFields.Add("ArticleCode");
                                    }
                                if (answer.Descriptives != null && answer.Descriptives.Count > 0)
                                    foreach (var answerDescriptive in answer.Descriptives!)
                                    {
                                        // A descriptive counts as missing when its code is zero or
                                        // negative.
                                        if (answerDescriptive.DescriptiveCode <= 0)
                                            requiredFields.Add("DescriptiveCode");
                                    }
                            }
                        }
                        else
                        {
                            if (request.Extras != null && request.Extras.Count > 0)
                                foreach (var requestExtra in request.Extras!)
                                {
                                    if (string.IsNullOrEmpty(requestExtra.ArticleCode))
                                        requiredFields.Add("ArticleCode");
                                }
                            if (request.Holds != null && request.Holds.Count > 0)
                                foreach (var requestHold in request.Holds!)
                                {
                                    if (string.IsNullOrEmpty(requestHold.ArticleCode))
                                        requiredFields.Add("ArticleCode");
                                }
                            if (request.Descriptives != null && request.Descriptives.Count > 0)
                                foreach (var requestDescriptive in request.Descriptives!)
                                {
                                    if (requestDescriptive.DescriptiveCode <= 0)
                                        requiredFields.Add("DescriptiveCode");
                                }
                        }
                    }
                }
            }
            return requiredFields.Any() == false;
        }
    }
}
