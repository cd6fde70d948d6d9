/*
 * Base class for the API controllers. Each action records its outcome with one of the SetResult
 * overloads into three instance fields (result list, data object, HTTP status), then calls
 * Response(), which hands those fields to ResponseInfo.GetReturn to build the reply. Each overload
 * decides which of the three fields it overwrites, so the last call before Response() determines
 * the reply. The reflection helpers read LicenseAttr, RequiresLoggedUserAttr and the HTTP verb
 * attributes or method names of a controller type. From these they produce the license, the login
 * flag and the access option that derived actions pass to APISession.Get.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Web.Http;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Services;

namespace Web.API.Controller
{
    [VisibilityAttr(eVisibility.Hidden)]
    public class APIController : ApiController
    {
        /// <summary>
        /// With these defaults, an action that reaches Response() without any SetResult call gets
        /// an empty result list, null data and status 200.
        /// </summary>
        private List<ResultInfo> results = new List<ResultInfo>();
        private object? dataInfo = null;
        private HttpStatusCode statusCode = HttpStatusCode.OK;

        /// <summary>
        /// Must be called after the SetResult calls; it only reads the fields and changes nothing.
        /// </summary>
        protected HttpResponseMessage Response()
        {
            return ResponseInfo.GetReturn(results, dataInfo, statusCode);
        }

        protected void SetResult(ServiceResult serviceResult)
        {
            // Copies code, message, fields and values from the service result into a single
            // ResultInfo, and also takes over the service result's data and status, replacing all
            // three fields.
            results = new List<ResultInfo> { new ResultInfo() { ReturnCode = serviceResult.ReturnCode, Message = serviceResult.ReturnMessage, Fields = serviceResult.ResultFields, Values = serviceResult.ResultValues } };
            dataInfo = serviceResult.DataInfo;
            statusCode = serviceResult.StatusCode;
        }

        protected void SetResult(List<(ReturnCode returnCode, string[] resultFields)> results, object? dataInfo = null, HttpStatusCode statusCode = HttpStatusCode.OK)
        {
            // One ResultInfo is built per tuple, carrying only code and fields, with no message or
            // values; an empty input list leaves the result list empty. The parameters shadow the
            // fields, hence the explicit this.
            this.results = new List<ResultInfo>();
            foreach (var item in results)
                this.results.Add(new ResultInfo() { ReturnCode = item.returnCode, Fields = item.resultFields });
            this.dataInfo = dataInfo;
            this.statusCode = statusCode;
        }

        protected void SetResult(ReturnCode returnCode = ReturnCode.NotDefined, string? returnMessage = null, string[]? resultFields = null, string[]? resultValues = null, object? dataInfo = null, HttpStatusCode statusCode = HttpStatusCode.OK)
        {
            // Every argument is optional, so SetResult(statusCode: HttpStatusCode.NotFound) gives
            // one result with ReturnCode.NotDefined, no message, null data and status 404; any
            // data set earlier is reset to null.
            results = new List<ResultInfo> { new ResultInfo() { ReturnCode = returnCode, Message = returnMessage, Fields = resultFields, Values = resultValues } };
            this.dataInfo = dataInfo;
            this.statusCode = statusCode;
        }

        /// <summary>
        /// Only the result list is replaced here. Data and status code keep whatever was set
        /// before, so with nothing set earlier the reply stays 200. A status that the code throws
        /// (ResponseInfo.GetReturn of a result with no code, a refused session or schedule) stays
        /// that status, with no code, as Response() then answers it.
        /// </summary>
        protected void SetResult(Exception exception)
        {
            if (exception is HttpResponseException httpResponseException)
            {
                // This branch goes through the full overload above, so the result list, data and
                // status are all replaced: code NotDefined, data null, and the status carried by
                // the exception's response.
                SetResult(ReturnCode.NotDefined, statusCode: httpResponseException.Response.StatusCode);
                return;
            }
            // Any other exception becomes one result with ReturnCode.Exception and the exception's
            // message text.
            results = new List<ResultInfo> { new ResultInfo() { ReturnCode = ReturnCode.Exception, Message = exception.Message } };
        }

        protected void SetResult((ReturnCode returnCode, HttpStatusCode statusCode) @params)
        {
            // Replaces the result list and status but leaves dataInfo as it was.
            results = new List<ResultInfo> { new ResultInfo() { ReturnCode = @params.returnCode } };
            statusCode = @params.statusCode;
        }

        protected APISession.eAPILicense GetLicense(Type controllerType)
        {
            // The false argument means only a LicenseAttr declared on controllerType itself is
            // seen, not one on a base class; with none, NotDefined is returned.
            var licenseAttribute = controllerType.GetCustomAttributes(typeof(LicenseAttr), false).FirstOrDefault() as LicenseAttr;
            if (licenseAttribute != null)
                return licenseAttribute.License;
            return APISession.eAPILicense.NotDefined;
        }

        protected bool GetRequiresUserLoggedIn(Type controllerType, MethodBase method)
        {
            // True when the attribute is declared directly on the controller class or on the
            // action method; inherited declarations are ignored because of the false argument.
            if (controllerType.GetCustomAttributes(typeof(RequiresLoggedUserAttr), false).Any())
                return true;
            if (method.GetCustomAttributes(typeof(RequiresLoggedUserAttr), false).Any())
                return true;
            return false;
        }

        /// <summary>
        /// For a subclass of APIController, the group is the last namespace segment and the name is
        /// group plus "." plus the class name with every "Controller" removed. For example,
        /// Web.API.Controller.Transactions.BillController gives ("Transactions",
        /// "Transactions.Bill"). For any other type, both parts are empty strings.
        /// </summary>
        public static (string groupName, string controllerName) GetControllerAccessOption(Type controllerType)
        {
            string namespaceGroup = "";
            string controllerName = "";
            if (controllerType.IsSubclassOf(typeof(APIController)))
            {
                int separator = controllerType.Namespace!.LastIndexOf(".");
                // A namespace without a dot leaves the group empty, so the name starts with a bare
                // ".".
                if (separator >= 0)
                    namespaceGroup = controllerType.Namespace.Substring(separator + 1);

                string idName = controllerType.Name.Replace("Controller", "");
                controllerName = namespaceGroup + "." + idName;
            }
            return (namespaceGroup, controllerName);
        }

        protected static APISession.AccessOption GetAccessOption(Type controllerType, MethodBase method)
        {
            var (groupName, controllerName) = GetControllerAccessOption(controllerType);
            // The checks below run in order and each match overwrites the previous one. A method
            // named Get that also carries HttpPost therefore ends up with Post. If nothing
            // matches, Verb is not assigned here.
            var option = new APISession.AccessOption() { ID = controllerName };
            // Method?
            if (method.Name.ToLower() == "get" || method.GetCustomAttributes(typeof(HttpGetAttribute), false).Length > 0)
                option.Verb = MethodFlag.Get;
            if (method.Name.ToLower() == "post" || method.GetCustomAttributes(typeof(HttpPostAttribute), false).Length > 0)
                option.Verb = MethodFlag.Post;
            if (method.Name.ToLower() == "put" || method.GetCustomAttributes(typeof(HttpPutAttribute), false).Length > 0)
                option.Verb = MethodFlag.Put;
            if (method.Name.ToLower() == "delete" || method.GetCustomAttributes(typeof(HttpDeleteAttribute), false).Length > 0)
                option.Verb = MethodFlag.Delete;
            return option;
        }

        /// <summary>
        /// ORs together the verb of every public method found by GetMethods, matching by
        /// lower-cased name or verb attribute. A controller with Get, Post, Put and Delete actions
        /// yields all four flags; a type that is not an APIController subclass yields None.
        /// </summary>
        public static MethodFlag GetAccessOptionVerbs(Type controllerType)
        {
            MethodFlag verbs = MethodFlag.None;
            // Check Controller
            if (controllerType.IsSubclassOf(typeof(APIController)))
            {
                // Check Custom attributes
                foreach (var method in controllerType.GetMethods())
                {
                    // Method?
                    if (method.Name.ToLower() == "get" || method.GetCustomAttributes(typeof(HttpGetAttribute), false).Length > 0)
                        verbs |= MethodFlag.Get;
                    if (method.Name.ToLower() == "post" || method.GetCustomAttributes(typeof(HttpPostAttribute), false).Length > 0)
                        verbs |= MethodFlag.Post;
                    if (method.Name.ToLower() == "put" || method.GetCustomAttributes(typeof(HttpPutAttribute), false).Length > 0)
                        verbs |= MethodFlag.Put;
                    if (method.Name.ToLower() == "delete" || method.GetCustomAttributes(typeof(HttpDeleteAttribute), false).Length > 0)
                        verbs |= MethodFlag.Delete;
                }
            }
            return verbs;
        }
    }
}
