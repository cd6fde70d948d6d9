using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.Routing;
using Web.API.Controller;

namespace Web.API.Helper
{
    /// <summary>
    /// Picks the API controller by category and name ("Files.Articles", "Reports.CashFlow"), as the controllers of different
    /// categories may have the same name (CashFlow); the default selector of Web API refuses those and leaves their attribute routes out.
    /// Route: api/{category}/{controller}/{id}.
    /// </summary>
    public class ControllerSelector : DefaultHttpControllerSelector
    {
        private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> controllers;

        public ControllerSelector(HttpConfiguration configuration) : base(configuration)
        {
            controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(() =>
            {
                var types = configuration.Services.GetHttpControllerTypeResolver().GetControllerTypes(configuration.Services.GetAssembliesResolver());
                var mapping = new Dictionary<string, HttpControllerDescriptor>(StringComparer.OrdinalIgnoreCase);
                foreach (Type type in types)
                {
                    string name = type.Name.Substring(0, type.Name.Length - ControllerSuffix.Length);
                    string key = APIController.GetControllerAccessOption(type).controllerName;
                    mapping[string.IsNullOrEmpty(key) ? name : key] = new HttpControllerDescriptor(configuration, name, type);
                }
                return mapping;
            });
        }

        public override IDictionary<string, HttpControllerDescriptor> GetControllerMapping()
        {
            return controllers.Value;
        }

        public override HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            IHttpRouteData routeData = request.GetRouteData();
            object category, controller;
            // Attribute routes carry their controller (MS_SubRoutes); the base selector takes it from there
            if (routeData != null && !routeData.Values.ContainsKey("MS_SubRoutes") && routeData.Values.TryGetValue("category", out category) && routeData.Values.TryGetValue("controller", out controller))
            {
                HttpControllerDescriptor descriptor;
                if (controllers.Value.TryGetValue(category + "." + controller, out descriptor))
                    return descriptor;
                throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound, "No API controller " + category + "/" + controller));
            }
            return base.SelectController(request);
        }
    }
}
