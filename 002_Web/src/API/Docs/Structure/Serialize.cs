/*
 * Walks the API model's categories, controllers and methods and builds a JavaScript object-literal
 * fragment describing them for a documentation page: a categories array followed by an empty
 * clipboard object, with no enclosing braces. GetJSObject drives the walk. For each method
 * parameter and return type it calls getFieldJS, which together with getFieldsJS recurses through
 * the public fields and properties found by getFields, carrying the type names on the current path
 * to stop cycles. getSimpleType, getDefaultValue, getTypeDetails and the IsAvailable/IsRequired
 * helpers turn CLR types and attributes into each field's display type, starting value, enum list
 * and required flag. The only state is the API model passed to the constructor, which the shown
 * code reads but never changes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Net;

namespace Web.API.Docs.Structure
{
    /// <summary>
    /// Holds one API model, and each GetJSObject call rebuilds the whole string from it, so the
    /// output reflects the model at the moment of the call.
    /// </summary>
    public class Serialize
    {
        private API API;

        public Serialize(API API)
        {
            this.API = API;
        }

        /// <summary>
        /// Returns text such as categories:[{id:'1',name:'Users',visible:
        /// true,controllers:[...]}],clipboard: {}. No outer braces are written, so the text only
        /// forms an object once wrapped in braces. Ids are 1-based strings that restart at each
        /// nesting level. Each level writes a comma before every element but the first, using its
        /// counter to tell which element is first.
        /// </summary>
        public string GetJSObject()
        {
            var str = new StringBuilder();

            str.Append("categories:[");
            int cnt = 1;

            // Categories are sorted by name. Within a category, a controller is kept unless its
            // visibility attribute is Hidden. Controllers not requiring authentication come first,
            // because false sorts before true, and then they are ordered by name.
            foreach (var cat in from c in API.Categories.Values orderby c.Name select c)
            {
                var ctrls = from c in cat.Controllers where c.VisibilityAttr == null || c.VisibilityAttr.Value != eVisibility.Hidden orderby c.RequiresAuthentication, c.Name ascending select c;
                // A category with no visible controllers is skipped before cnt is used, so ids
                // stay consecutive: with categories A (empty) and B, B gets id '1'.
                if (!ctrls.Any()) continue;
                
                if (cnt != 1) str.Append(",");
                str.Append("{");
                str.Append(string.Format("id:'{0}'", cnt++));
                // Names are inserted raw between single quotes, with no escaping.
                // The output is a JS literal, not strict JSON, with unquoted keys.
                str.Append(",name: '" + cat.Name + "'");
                str.Append(",visible: true");
                str.Append(",controllers:[");

                int ctrlCnt = 1;
                foreach (var ctrl in ctrls)
                {
                    if (ctrlCnt != 1) str.Append(",");
                    str.Append("{");
                    str.Append(string.Format("id:'{0}'", ctrlCnt++));
                    str.Append(",name:'" + ctrl.Name + "'");
                    // The key is written only when true, as the lowercase literal true, so it is
                    // absent rather than false for controllers without authentication.
                    if (ctrl.RequiresAuthentication) str.Append(",requiresAuthentication:" + ctrl.RequiresAuthentication.ToString().ToLower()); 
                    // Backslashes are doubled before single quotes are escaped. In the reverse
                    // order, the backslash added for each quote would itself be doubled. For
                    // example, a\b's becomes a\\b\'s.
                    if (!string.IsNullOrEmpty(ctrl.DescriptionAttr?.Text)) str.Append(",description:'" + ctrl.DescriptionAttr.Text.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
                    
                    str.Append(",methods: [");

                    int mcnt = 1;
                    // Methods keep the order of ctrl.Methods and are not filtered by visibility
                    // here.
                    foreach (var method in ctrl.Methods)
                    {
                        if (mcnt != 1) str.Append(",");
                        str.Append("{");
                        str.Append(string.Format("id:'{0}'", mcnt++));
                        // The method type's enum name is upper-cased, so Get is emitted as 'GET'.
                        str.Append(",type:'" + method.Type.ToString().ToUpper() + "'");

                        if (method.RequiresAuthentication) str.Append(",requiresAuthentication:" + method.RequiresAuthentication.ToString().ToLower()); 
                        if (!string.IsNullOrEmpty(method.DescriptionAttr?.Text)) str.Append(",description:'" + method.DescriptionAttr.Text.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
                        

                        //RequiresLoggedUser
                        if (method.RequiresLoggedUserAttr != null || ctrl.RequiresLoggedUserAttr != null)
                        {
                            // Set when either the method or its controller carries the logged-user
                            // attribute, so a controller-level attribute marks every one of its
                            // methods.
                            str.Append(",requiresLoggedUser: true");
                        }

                        //ReturnCopyTo
                        if (method.ResponseCopyAttr != null)
                        {
                            str.Append(",responseCopy:");
                            str.Append("{");
                            str.Append(string.Format("statusCode: {0}", method.ResponseCopyAttr.StatusCode.AsByte()));
                            str.Append(",field: '" + method.ResponseCopyAttr.Field + "'");
                            // statusCode is written unquoted, as a number. format is added only
                            // when it is non-empty.
                            if (!string.IsNullOrEmpty(method.ResponseCopyAttr.Format))
                            {
                                str.Append(",format: '" + method.ResponseCopyAttr.Format + "'");
                            }
                            str.Append("}");
                        }

                        //HeadersAttr
                        List<(string, string, string)> req_headers = new List<(string, string, string)>();
                        // The controller's header is added before the method's, so when both exist
                        // the controller header is listed first.
                        if (!string.IsNullOrEmpty(ctrl.HeaderAttr?.Name))
                        {
                            req_headers.Add((ctrl.HeaderAttr.Name, ctrl.HeaderAttr.Value, ctrl.HeaderAttr.Field));
                        }

                        if (!string.IsNullOrEmpty(method.HeaderAttr?.Name))
                        {
                            req_headers.Add((method.HeaderAttr.Name, method.HeaderAttr.Value, method.HeaderAttr.Field));
                        }

                        if (req_headers.Any())
                        {
                            var ss = new StringBuilder();
                            int h_cnt = 0;
                            foreach ((string, string, string) valueTuple in req_headers)
                            {
                                // An entry needs both a name and a value to be written; field is
                                // written even when empty. If no entry qualifies, ss stays empty
                                // and no headers key appears at all.
                                if (valueTuple.Item1.HasContent() && valueTuple.Item2.HasContent())
                                {
                                    if (h_cnt != 0) ss.Append(",");
                                    ss.Append("{");
                                    ss.Append("name:'" + valueTuple.Item1 + "'");
                                    ss.Append(",value:'" + valueTuple.Item2 + "'");
                                    ss.Append(",field:'" + valueTuple.Item3 + "'");
                                    ss.Append("}");
                                    h_cnt++;
                                }
                            }
                            if (ss.Length > 0) str.Append(string.Format(",headers:[{0}]", ss));
                        }

                        //URI Parameters
                        var uriParams = method.Parameters.Where(mp => mp.Source == ParameterSource.FromUri);
                        // URI parameters are named from the reflected parameter and use the
                        // parameter's own attributes. They pass requiredIfSimple true, so
                        // getFieldJS marks every one of them required:true.
                        if (uriParams.Any())
                        {
                            str.Append(",uriParameters:[");
                            int p_cnt = 0;
                            foreach (var param in uriParams)
                            {
                                if (p_cnt != 0) str.Append(",");
                                str.Append(getFieldJS(method.Type, param.Info.Name, param.Info.ParameterType, new string[] { }, true, true, null, param.Info.GetCustomAttributes()));
                                p_cnt++;
                            }
                            str.Append("]");
                        }
                       
                        //BODY Parameters
                        var bodyParams = method.Parameters.Where(mp => mp.Source == ParameterSource.FromBody);
                        if (bodyParams.Any())
                        {
                            str.Append(",bodyParameters:[");
                            int p_cnt = 0;

                            foreach (var param in bodyParams)
                            {
                                // Availability and requiredness come from attributes on the
                                // parameter's type, not on the parameter itself. A type not
                                // available for this method type is left out, and p_cnt counts
                                // only written parameters so the comma logic stays correct.
                                var availAttr = (AvailableForAttr)param.Info.ParameterType.GetCustomAttributes(typeof(AvailableForAttr), false).FirstOrDefault();
                                var requiredAttr = (RequiredForAttr)param.Info.ParameterType.GetCustomAttributes(typeof(RequiredForAttr), false).FirstOrDefault();
                                if (IsAvailable(availAttr, method.Type))
                                {
                                    if (p_cnt != 0) str.Append(",");
                                    // IsRequired yields null when the type has no RequiredFor
                                    // attribute, which leaves getFieldJS to apply its default
                                    // rules. A true result forces required. A false result turns
                                    // off required flags for this parameter and, passed on through
                                    // getFieldsJS, for all of its nested fields.
                                    str.Append(getFieldJS(method.Type, param.Name, param.Info.ParameterType, new string[] { }, true, false, IsRequired(requiredAttr, method.Type), param.Info.ParameterType.GetCustomAttributes()));
                                    p_cnt++;
                                }
                            }

                            str.Append("]");
                        }
                    

                        //ReturnCodes
                        if (method.ReturnCodesAttr != null)
                        {
                            str.Append(",returnCodes:");
                            str.Append("{");
                            // Return codes are written as the field name plus the upper-cased enum
                            // names of the listed codes, in the attribute's order.
                            str.Append(string.Format("field: '{0}'", method.ReturnCodesAttr.FieldName));
                            str.Append(",values: [");
                            int v_cnt = 0;
                            foreach (Web.API.Model.ReturnCode value in method.ReturnCodesAttr.Codes)
                            {
                                if (v_cnt != 0) str.Append(",");
                                str.Append("'" + value.ToString().ToUpper() + "'");
                                v_cnt++;
                            }
                            str.Append("]");
                            str.Append("}");
                        }

                        //ReturnHTTPStatusCodes
                        if (method.ResponseHTTPStatusCodesAttr != null && method.ResponseHTTPStatusCodesAttr.Values.Any())
                        {
                            str.Append(",responseHTTPStatusCodes: [");
                            int v_cnt = 0;

                            // Status codes are sorted by numeric value and written as plain
                            // integers, so NotFound and OK become [200,404].
                            foreach (HttpStatusCode value in from rc in method.ResponseHTTPStatusCodesAttr.Values orderby rc select rc)
                            {
                                if (v_cnt != 0) str.Append(",");
                                str.Append(((int)value).ToString());
                                v_cnt++;
                            }
                            str.Append("]");
                        }


                        //ReturnType
                        var returnType = method.ReturnType;
                        // A ReturnTypeAttr with a non-null ReturnType replaces the method's
                        // declared return type.
                        if (method.ReturnTypeAttr?.ReturnType != null)
                        {
                            returnType = method.ReturnTypeAttr != null ? method.ReturnTypeAttr.ReturnType : null;
                        }
                        // getFields unwraps arrays and generic enumerables, so a method returning
                        // List<Order> documents Order's members. A System type such as string
                        // yields no fields, so no return key is written.
                        var returnFields = getFields(returnType);
                        if (returnFields.Any())
                        {
                            // When a ReturnTypeAttr is present, the closure matches the field
                            // named in it without regard to case. If the attribute's Type is null,
                            // that field is dropped from the output; otherwise its type is
                            // replaced. Other fields pass through unchanged.
                            Func<string, (bool, Type)> getType = null;
                            if (method.ReturnTypeAttr != null)
                            {
                                getType = (field) =>
                                {
                                    if (field.ToLower() != method.ReturnTypeAttr.Field.ToLower()) return (false, null);
                                    return (method.ReturnTypeAttr.Type == null, method.ReturnTypeAttr.Type); //if type is not specified, it should be ignored
                                };
                            }

                            str.Append(",return: {");
                            str.Append("fields:[");
                            // Passing forceRequired false means no return field, at any depth,
                            // gets required:true. Passing onlyEditable false keeps read-only
                            // properties.
                            str.Append(getFieldsJS(method.Type, returnFields,new string[] { }, false,false,getType));
                            str.Append("]}");
                        }

                        str.Append("}");
                    }
                    str.Append("]");

                    str.Append("}");

                }
                str.Append("]");

                str.Append("}");

            }
            str.Append("]");

            // An empty clipboard object follows the categories array.
            str.Append(",clipboard: {}");

            return str.ToString();
        }

        /// <summary>
        /// Returns true in three cases: there is no attribute, its value shares any bit with
        /// MethodFlag.All, or it has the flag for this method type. A method type outside the four
        /// handled cases also falls through to true.
        /// </summary>
        private bool IsAvailable(AvailableForAttr availableForAttr, MethodType methodType)
        {
            if (availableForAttr != null)
            {
                if ((availableForAttr.Value & Web.API.Model.MethodFlag.All) != 0)
                {
                    return true;
                }
                else
                {
                    switch (methodType)
                    {
                        case MethodType.Get:
                            return (availableForAttr.Value & Web.API.Model.MethodFlag.Get) != 0;
                        case MethodType.Post:
                            return (availableForAttr.Value & Web.API.Model.MethodFlag.Post) != 0;
                        case MethodType.Put:
                            return (availableForAttr.Value & Web.API.Model.MethodFlag.Put) != 0;
                        case MethodType.Delete:
                            return (availableForAttr.Value & Web.API.Model.MethodFlag.Delete) != 0;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gives one of three results. It returns null when there is no attribute or the method
        /// type is not one of the four handled. Otherwise it returns whether the attribute has this
        /// method type's flag. getFieldJS treats only a true result as required, and GetJSObject
        /// passes the null case on as no decision.
        /// </summary>
        private bool? IsRequired(RequiredForAttr requiredForAttr, MethodType methodType)
        {
            if (requiredForAttr != null)
            {
                switch (methodType)
                {
                    case MethodType.Get:
                        return (requiredForAttr.Value & Web.API.Model.MethodFlag.Get) != 0;
                    case MethodType.Post:
                        return (requiredForAttr.Value & Web.API.Model.MethodFlag.Post) != 0;
                    case MethodType.Put:
                        return (requiredForAttr.Value & Web.API.Model.MethodFlag.Put) != 0;
                    case MethodType.Delete:
                        return (requiredForAttr.Value & Web.API.Model.MethodFlag.Delete) != 0;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a short display name from Type.ToString(). Nullable&lt;T&gt; is unwrapped first,
        /// so int? and int both give Int32. A bracketed name is split into the generic name before
        /// any backtick and the last dotted segment inside the brackets. List&lt;string&gt; gives
        /// String[], and other generics give Name&lt;Arg&gt;. An array like System.String[] has
        /// nothing inside its brackets and gives String[]. Plain types keep only the segment after
        /// the last dot.
        /// </summary>
        private string getSimpleType(Type type, IEnumerable<Attribute> attributes = null)
        {
            string ret = type.ToString();
            if (ret.StartsWith("System.Nullable"))
            {
                ret = ret.Substring(ret.IndexOf("[") + 1).TrimEnd(new[] { ']' });
            }

            if (ret.IndexOf("[") > 0)
            {
                var typeName = ret.Substring(0, ret.IndexOf("["));
                typeName = typeName.Substring(typeName.LastIndexOf(".") + 1);
                if (typeName.IndexOf("`") > 0)
                {
                    typeName = typeName.Substring(0, typeName.IndexOf("`"));
                }

                var assName = ret.Substring(ret.IndexOf("[") + 1).TrimEnd(new[] { ']' });
                assName = assName.Substring(assName.LastIndexOf(".") + 1);
                if (!string.IsNullOrEmpty(assName))
                {
                    if (typeName.ToLower() == "list")
                    {
                        ret = assName + "[]";
                    }
                    else
                    {
                        ret = typeName + "<" + assName + ">";
                    }
                }
                else
                {
                    ret = typeName + "[]";
                }

            }
            else
            {
                int sep_i = ret.LastIndexOf(".");
                if (sep_i >= 0)
                {
                    ret = ret.Substring(sep_i + 1);
                }
            }

            // Only a DateTime, or a DateTime? unwrapped above, is shown as Date, and only when its
            // attributes include a JsonConverterAttribute whose converter type is named
            // DateFormatConverter. getDefaultValue applies the same check to choose a date-only
            // default.
            if (ret == "DateTime")
            {
                //special treatment for json attribute with converter
                var jca = (attributes.FirstOrDefault(a => a is JsonConverterAttribute)) as JsonConverterAttribute;
                if (jca != null)
                {
                    if (jca.ConverterType.Name == "DateFormatConverter")
                    {
                        ret = "Date";
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts every struct, including enums and Nullable&lt;T&gt;, plus string and DateTime as
        /// simple values. getFieldJS writes such types as a value rather than as nested fields.
        /// </summary>
        private bool isValueType(Type type)
        {
            if (type.IsValueType || type == typeof(string) || type == typeof(string) || type.IsPrimitive || type == typeof(DateTime))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the members to document for a type. Arrays are reduced to their element type, and
        /// a generic type implementing IEnumerable&lt;T&gt; to its first generic argument, so
        /// List&lt;Order&gt; lists Order's members. Types whose full name starts with System. yield
        /// an empty list, which makes primitives, string, DateTime and collections of them into
        /// leaves.
        /// </summary>
        private List<MemberInfo> getFields(Type type, bool onlyEditable = false)
        {
            if (type.IsArray)
            {
                type = type.GetElementType();
            }

            if (type.IsGenericType)
            {
                bool isGenericEnumerator = type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
                if (isGenericEnumerator)
                {
                    type = type.GetGenericArguments()[0];
                }
            }


            List<MemberInfo> ret = new List<MemberInfo>();

            if (!type.FullName.StartsWith("System."))
            {
                // Public instance fields come first, then properties, and this order is kept in
                // the output.
                foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).ToList())
                {
                    ret.Add(f);
                }

                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToList())
                {
                    // With onlyEditable, read-only properties are dropped here, and the query
                    // below also drops any member whose EditableAttr is false. Members whose
                    // VisibilityAttr is Hidden are dropped whatever onlyEditable is.
                    if (onlyEditable && !p.CanWrite) continue;
                    ret.Add(p);
                }

                ret = (from f in ret
                       where !(((VisibilityAttr)f.GetCustomAttributes(typeof(VisibilityAttr), false).FirstOrDefault())?.Value == eVisibility.Hidden)
                       where (!onlyEditable || ((EditableAttr)f.GetCustomAttributes(typeof(EditableAttr), false).FirstOrDefault())?.Value != false)
                       select f).ToList();
            }

            return ret;

        }

        /// <summary>
        /// Nullable&lt;T&gt; is unwrapped first. Type.GetTypeCode reports an enum's underlying
        /// integer code, so enums also count as numeric and get a default of 0.
        /// </summary>
        private bool isNumeric(Type fieldType)
        {
            if (Nullable.GetUnderlyingType(fieldType) != null)
            {
                fieldType = Nullable.GetUnderlyingType(fieldType);
            }

            switch (Type.GetTypeCode(fieldType))
            {

                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Produces a JS array of the enum's visible members, such as [{name:'Active',value:1}],
        /// for enums and nullable enums. Any other type returns an empty string.
        /// </summary>
        private string getTypeDetails(Type type)
        {
            var ret = new StringBuilder();
            if (Nullable.GetUnderlyingType(type) != null)
            {
                type = Nullable.GetUnderlyingType(type);
            }

            if (type.IsEnum)
            {
                ret.Append("[");

                var i = 0;
                foreach (Enum enumValue in GetEnums(type))
                {
                    if (i > 0) ret.Append(",");
                    ret.Append("{");
                    ret.Append(string.Format("name:'{0}'", enumValue));
                    // Values are converted with Convert.ToInt32, so they appear as bare numbers
                    // while names appear quoted.
                    ret.Append(string.Format(",value:{0}", Convert.ToInt32(enumValue)));
                    ret.Append("}");
                    i++;
                }

                ret.Append("]");
            }

            return ret.ToString();
        }

        /// <summary>
        /// Yields the enum's values in Enum.GetValues order, skipping any whose field carries a
        /// VisibilityAttr with a nonzero value. Members without the attribute are kept.
        /// </summary>
        private IEnumerable<Enum> GetEnums(Type type)
        {
            foreach (Enum enumValue in Enum.GetValues(type).Cast<Enum>())
            {
                var vattr = enumValue.GetType().GetMember(enumValue.ToString()).Where(member => member.MemberType == MemberTypes.Field).FirstOrDefault().GetCustomAttributes(typeof(VisibilityAttr), false).Cast<VisibilityAttr>().SingleOrDefault();
                if (vattr == null || vattr.Value == 0)
                {
                    yield return enumValue;
                }
            }
        }

        /// <summary>
        /// Starts from the JS empty-string literal ''. Simple types get a typed value only when the
        /// field is required or the method is POST, PUT or DELETE: numerics get 0, and a
        /// non-nullable DateTime gets the current local time. Strings, bools, nullable DateTime and
        /// optional GET fields keep ''. For example, an optional int gives '' on a GET and 0 on a
        /// POST.
        /// </summary>
        private string getDefaultValue(MethodType methodType, Type fieldType, bool required, bool isArray, IEnumerable<Attribute> attributes = null)
        {
            string ret = "''";
            if (required || methodType == MethodType.Post || methodType == MethodType.Put || methodType == MethodType.Delete)
            {
                if (isValueType(fieldType))
                {
                    if (isNumeric(fieldType))
                    {
                        ret = "0";
                    }
                    else if (fieldType == typeof(DateTime))
                    {
                        //special treatment for json attribute with converter
                        var jca = (attributes.FirstOrDefault(a => a is JsonConverterAttribute)) as JsonConverterAttribute;


                        bool onlyDate = jca != null && jca.ConverterType.Name == "DateFormatConverter";

                        // The default is the time at serialization, formatted either date-only or
                        // with seconds. In these .NET custom formats, / is replaced by the current
                        // culture's date separator.
                        ret = "'" + DateTime.Now.ToString(GetDateTimeFormat(onlyDate)) + "'";
                    }

                }
            }


            return ret;
        }

        /// <summary>
        /// Shared by defaults and placeholders so both use the same date pattern.
        /// </summary>
        private string GetDateTimeFormat(bool onlyDate)
        {
            if (onlyDate)
            {
                return "yyyy/MM/dd";
            }
            else
            {
                return "yyyy/MM/dd HH:mm:ss";
            }
        }

        /// <summary>
        /// DateTime and DateTime? fields both get the date-only pattern as placeholder, even when
        /// their default includes a time; other types get none.
        /// </summary>
        private string getPlaceholderForType(Type fieldType)
        {
            if (fieldType == typeof(DateTime) || Nullable.GetUnderlyingType(fieldType) == typeof(DateTime))
            {
                return GetDateTimeFormat(true);
            }

            return "";
        }

        /// <summary>
        /// Writes the comma-separated field objects for a list of members. Each member's type comes
        /// from FieldInfo or, failing that, from PropertyInfo, after the optional override has had
        /// the chance to skip it or replace its type. The separator is written only after the skip
        /// check, so skipped members leave no stray comma.
        /// </summary>
        private string getFieldsJS(MethodType methodType, List<MemberInfo> fields, string[] processedTypes, bool onlyEditable = false, bool? forceRequired = null, Func<string, (bool, Type)> overrideType = null)

        {
            var str = new StringBuilder();
            int fc = 0;
            foreach (var field in fields)
            {
                Type fieldType = (field as FieldInfo)?.FieldType;
                if (overrideType != null)
                {
                    var os = overrideType(field.Name);
                    if (os.Item1)
                    {
                        continue;
                    }

                    // A null Item2 keeps the FieldType read above, or leaves fieldType null for a
                    // property, which the PropertyInfo fallback below then fills in.
                    if (os.Item2 != null) fieldType = os.Item2;

                }

                if (fc != 0) str.Append(",");
                if (fieldType == null)
                {
                    fieldType = (field as PropertyInfo)?.PropertyType;
                }


                // requiredIfSimple is false for members, so requiredness comes from forceRequired,
                // from RequiredFor on the member, or from the default rule in getFieldJS.
                str.Append(getFieldJS(methodType, field.Name, fieldType, processedTypes, onlyEditable, false, forceRequired, field.GetCustomAttributes()));

                fc++;
            }
            return str.ToString();
        }

        /// <summary>
        /// Writes one field object. It contains the name and display type, then a required or
        /// requiresAtLeastOne flag, then either nested fields or a default value with an optional
        /// placeholder, and finally enum details when the type is an enum.
        /// </summary>
        private string getFieldJS(MethodType methodType, string name, Type type, string[] processedTypes, bool onlyEditable = false, bool requiredIfSimple = false, bool? forceRequired = null, IEnumerable<Attribute> attributes = null)
        {
            var str = new StringBuilder();
            var baseType = getSimpleType(type, attributes);

            var isArray = baseType.EndsWith("[]");
            //check to avoid (infinite) cycles
            List<string> types = processedTypes.ToList();
            // processedTypes holds the type names on the path from the root to this field. It is
            // copied, so sibling fields never see each other's additions. If this type is already
            // on the path, such as an Order member inside Order, its fields key is written empty
            // and recursion stops.
            bool skipTypes = types.Contains(baseType.Replace("[]", ""));
            if (!skipTypes)
            {
                types.Add(baseType.Replace("[]", ""));
            }

            str.Append("{"); //field start
            str.Append("name:'" + name + "'");
            str.Append(",type:'" + baseType + "'");
            bool isFieldRequired = false;


            //when  forceRequired true, it means that we are dealing with method parameters, not the type fields.
            if (!forceRequired.HasValue || forceRequired.Value)
            {
                // forceRequired false skips this whole block, so the field stays optional.
                // Otherwise, requiredIfSimple or a forceRequired of true marks it required.
                isFieldRequired = requiredIfSimple || (forceRequired.HasValue && forceRequired.Value);
                if (!isFieldRequired)
                {
                    var requiredAttr = attributes.FirstOrDefault(a => a is RequiredForAttr);
                    bool couldBeMandatory = IsRequired(requiredAttr as RequiredForAttr, methodType) == true;
                    //So by default, if the parameter is not nullable and is not a string and is not an array, then the field is mandatory
                    if (couldBeMandatory || type != typeof(string) && Nullable.GetUnderlyingType(type) == null && !isArray)
                    {
                        // Worked cases with no RequiredFor: int Age is required, while int?,
                        // string and List<int> (display Int32[]) are not. A class-typed member is
                        // required because it is not string, nullable or an array.
                        isFieldRequired = true;
                    }

                }
            }

            if (isFieldRequired)
            {
                str.Append(",required:true");
            }
            else if (attributes.FirstOrDefault(a => a is RequiresAtLeasOneAttr) is RequiresAtLeasOneAttr)
            {
                // requiresAtLeastOne is written only for fields that are not already required.
                str.Append(",requiresAtLeastOne:true");
            }

            var fields = getFields(type, onlyEditable);
            // A type gets nested fields only if it is not a simple value and has members to
            // document; otherwise it is a leaf. A List<int> on POST therefore yields values:[''],
            // because getFields finds no members for Int32 and the list itself is not a value
            // type.
            if (!isValueType(type) && fields.Any())
            {
                str.Append(",fields: [");
                if (!skipTypes)
                {
                    //subfields
                    str.Append(getFieldsJS(methodType, fields, types.ToArray(), onlyEditable, forceRequired));
                }
                str.Append("]");
            }
            else
            {
                //default value
                string val = getDefaultValue(methodType, type, isFieldRequired, isArray, attributes);
                if (!isArray)
                {
                    str.Append(",value: " + val);
                }
                else
                {
                    str.Append(",values:[" + val + "]");
                }

                var pholder = getPlaceholderForType(type);
                if (!string.IsNullOrEmpty(pholder))
                {
                    str.Append(",placeholder:'" + pholder + "'");
                }

            }

            // For an enum, the field carries both a numeric default and the typeEnumDetails list
            // of allowed names and values.
            var details = getTypeDetails(type);
            if (details.HasContent())
            {
                str.Append(",typeEnumDetails:" + details + "");
            }

            str.Append("}"); //field end
            return str.ToString();
        }



    }

}
