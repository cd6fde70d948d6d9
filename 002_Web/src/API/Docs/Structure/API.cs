/*
 * Builds a reflection model of the web API for the documentation page. API scans the assembly that
 * defines APIController for concrete subclasses and files each one as a Controller under a
 * Category keyed by the group name from GetControllerAccessOption. Each Controller turns its
 * public instance methods that map to an HTTP verb into Method objects, and each Method turns its
 * parameters into Parameter objects that carry a binding source. All attributes are read once
 * during construction; Serialize then renders the tree as a script object, and GetJSChanges
 * supplies the changelog text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Http;
using Web.API.Controller;
using Web.API.Helper;

namespace Web.API.Docs.Structure
{
    /// <summary>
    /// Declaration order matters: Controller sorts its methods by this value, giving Get, Post,
    /// Put, Delete, and the name fallback in GetMethodType tries the verbs in this order.
    /// </summary>
    public enum MethodType
    {
        Get,
        Post,
        Put,
        Delete
    }

    /// <summary>
    /// Where Web API takes a parameter's value from: the URL (route or query string) or the request
    /// body.
    /// </summary>
    public enum ParameterSource
    {
        FromUri,
        FromBody
    }

    /// <summary>
    /// Description of the API read from its controllers by reflection, for the documentation page.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Categories by name; a category is the last part of the controllers' namespace (Files, Transactions, ...).
        /// </summary>
        public Dictionary<string, Category> Categories = new Dictionary<string, Category>();

        /// <summary>
        /// The whole reflection scan runs in the constructor, so every new API repeats it.
        /// </summary>
        public API()
        {
            // Only the assembly of APIController is scanned; abstract bases are skipped, and
            // IsSubclassOf also accepts indirect subclasses.
            foreach (Type type in typeof(APIController).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(APIController))))
            {
                var (groupName, controllerName) = APIController.GetControllerAccessOption(type);
                Category category;
                // The first controller of a group creates its category; later ones join it, in the
                // order GetTypes yields them.
                if (!Categories.TryGetValue(groupName, out category))
                {
                    category = new Category() { Name = groupName };
                    Categories.Add(groupName, category);
                }
                category.Controllers.Add(new Controller(type));
            }
        }

        public string GetJSObject()
        {
            return new Serialize(this).GetJSObject();
        }

        /// <summary>
        /// The API changelog (docs/changelog.json under the given folder) as a script value; null when there is none.
        /// </summary>
        public string GetJSChanges(string path)
        {
            // For example, path C:\site gives C:\site\docs\changelog.json.
            string fileName = System.IO.Path.Combine(path, "docs", "changelog.json");
            if (!File.Exists(fileName)) return null;
            // The file text is inserted unchanged after the property name, so content [ ... ]
            // gives changes:[ ... ]; it must already be valid script for the page.
            return "changes:" + File.ReadAllText(fileName);
        }
    }

    public class Category
    {
        /// <summary>
        /// Matches the dictionary key in API.Categories.
        /// </summary>
        public string Name;
        public List<Controller> Controllers = new List<Controller>();
    }

    public class Controller
    {
        public Type Type;
        public string Name;
        public bool RequiresAuthentication;
        public DescriptionAttr DescriptionAttr;
        public VisibilityAttr VisibilityAttr;
        public HeaderAttr HeaderAttr;
        public RequiresLoggedUserAttr RequiresLoggedUserAttr;
        public List<Method> Methods = new List<Method>();

        public Controller(Type type)
        {
            this.Type = type;
            // Replace removes every occurrence, not only a suffix: OrderController gives Order,
            // and ControllerLogController gives Log.
            this.Name = type.Name.Replace("Controller", "");
            // Authentication is looked up with inherit true, so the attribute on a base controller
            // counts; the other attributes are read from this class only.
            this.RequiresAuthentication = type.GetCustomAttributes(typeof(JwtAuthenticationAttribute), true).Any();
            this.DescriptionAttr = type.GetCustomAttributes(typeof(DescriptionAttr), false).FirstOrDefault() as DescriptionAttr;
            this.VisibilityAttr = type.GetCustomAttributes(typeof(VisibilityAttr), false).FirstOrDefault() as VisibilityAttr;
            this.HeaderAttr = type.GetCustomAttributes(typeof(HeaderAttr), false).FirstOrDefault() as HeaderAttr;
            this.RequiresLoggedUserAttr = type.GetCustomAttributes(typeof(RequiresLoggedUserAttr), false).FirstOrDefault() as RequiresLoggedUserAttr;

            // DeclaredOnly leaves out methods inherited from APIController and its bases; methods
            // with no verb are dropped.
            foreach (MethodInfo info in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                MethodType? methodType = Method.GetMethodType(info);
                if (methodType.HasValue)
                {
                    this.Methods.Add(new Method(this, info, methodType.Value));
                }
            }
            // OrderBy is stable, so methods with the same verb keep the order reflection returned
            // them in.
            this.Methods = this.Methods.OrderBy(m => m.Type).ToList();
        }
    }

    public class Method
    {
        public MethodInfo Info;
        public MethodType Type;
        public bool RequiresAuthentication;
        public DescriptionAttr DescriptionAttr;
        public HeaderAttr HeaderAttr;
        public RequiresLoggedUserAttr RequiresLoggedUserAttr;
        public ResponseCopyAttr ResponseCopyAttr;
        public ReturnCodesAttr ReturnCodesAttr;
        public ResponseCodesAttr ResponseHTTPStatusCodesAttr;
        public ReturnTypeAttr ReturnTypeAttr;
        public Type ReturnType;
        public List<Parameter> Parameters;

        public Method(Controller controller, MethodInfo info, MethodType type)
        {
            this.Info = info;
            this.Type = type;
            // Either the controller or the method can require authentication, and AllowAnonymous
            // on the method overrides both: a method marked AllowAnonymous in a JwtAuthentication
            // controller gives false.
            this.RequiresAuthentication = (controller.RequiresAuthentication || info.GetCustomAttributes(typeof(JwtAuthenticationAttribute), true).Any())
                && !info.GetCustomAttributes(typeof(AllowAnonymousAttribute), true).Any();
            // GetCustomAttribute returns null when the attribute is absent, so each of these
            // fields may be null.
            this.DescriptionAttr = info.GetCustomAttribute<DescriptionAttr>(false);
            this.HeaderAttr = info.GetCustomAttribute<HeaderAttr>(false);
            this.RequiresLoggedUserAttr = info.GetCustomAttribute<RequiresLoggedUserAttr>(false);
            this.ResponseCopyAttr = info.GetCustomAttribute<ResponseCopyAttr>(false);
            this.ReturnCodesAttr = info.GetCustomAttribute<ReturnCodesAttr>(false);
            this.ResponseHTTPStatusCodesAttr = info.GetCustomAttribute<ResponseCodesAttr>(false);
            this.ReturnTypeAttr = info.GetCustomAttribute<ReturnTypeAttr>(false);
            // The declared CLR return type; the documented shape, when given, is in
            // ReturnTypeAttr.
            this.ReturnType = info.ReturnType;
            this.Parameters = info.GetParameters().Select(p => new Parameter(p)).ToList();
        }

        /// <summary>
        /// The verb of an action, as Web API picks it: the Http* attribute or the method name; null when it is no action.
        /// </summary>
        public static MethodType? GetMethodType(MethodInfo info)
        {
            // Explicit attributes are checked first, in Get, Post, Put, Delete order, so a method
            // carrying several takes the earliest.
            if (info.GetCustomAttributes(typeof(HttpGetAttribute), false).Any()) return MethodType.Get;
            if (info.GetCustomAttributes(typeof(HttpPostAttribute), false).Any()) return MethodType.Post;
            if (info.GetCustomAttributes(typeof(HttpPutAttribute), false).Any()) return MethodType.Put;
            if (info.GetCustomAttributes(typeof(HttpDeleteAttribute), false).Any()) return MethodType.Delete;
            // Otherwise the name prefix decides, ignoring case: getItems gives Get, Deletion gives
            // Delete, and Remove gives null.
            foreach (MethodType methodType in Enum.GetValues(typeof(MethodType)))
            {
                if (info.Name.StartsWith(methodType.ToString(), StringComparison.OrdinalIgnoreCase)) return methodType;
            }
            return null;
        }
    }

    public class Parameter
    {
        public ParameterInfo Info;
        public string Name;
        public ParameterSource Source;

        public Parameter(ParameterInfo info)
        {
            this.Info = info;
            this.Name = info.Name;
            // An explicit FromBody wins, then FromUri; only when neither is present does the type
            // decide.
            if (info.GetCustomAttributes(typeof(FromBodyAttribute), false).Any())
                this.Source = ParameterSource.FromBody;
            else if (info.GetCustomAttributes(typeof(FromUriAttribute), false).Any())
                this.Source = ParameterSource.FromUri;
            else
            {
                // Web API's default binding: simple types come from the URI, the others from the body
                Type type = Nullable.GetUnderlyingType(info.ParameterType) ?? info.ParameterType;
                // For example, int? unwraps to int, a primitive, so it comes from the URI, as do
                // string and DateTime, while a class or a List<int> comes from the body.
                this.Source = type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid) ? ParameterSource.FromUri : ParameterSource.FromBody;
            }
        }
    }
}
