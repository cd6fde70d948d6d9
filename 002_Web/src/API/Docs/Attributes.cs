using System;
using System.Net;
using Web.API.Model;

namespace Web.API.Docs
{
    /// <summary>
    /// Whether a controller, member or enum value is shown in the API documentation.
    /// </summary>
    public enum eVisibility
    {
        Visible = 0,
        Hidden = 1
    }

    /// <summary>
    /// Text shown for a controller or method in the API documentation.
    /// </summary>
    public class DescriptionAttr : Attribute
    {
        public string Text;

        public DescriptionAttr(string text)
        {
            this.Text = text;
        }
    }

    /// <summary>
    /// The documented return type of a method, with the type of one of its fields (null type: the field is left out).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ReturnTypeAttr : Attribute
    {
        public Type ReturnType;
        public string Field;
        public Type Type;

        public ReturnTypeAttr(Type returnType, string field, Type type)
        {
            this.ReturnType = returnType;
            this.Field = field;
            this.Type = type;
        }
    }

    /// <summary>
    /// The HTTP status codes a method can answer with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ResponseCodesAttr : Attribute
    {
        public HttpStatusCode[] Values;

        public ResponseCodesAttr(params HttpStatusCode[] values)
        {
            this.Values = values;
        }
    }

    /// <summary>
    /// The return codes a method can give in one field of its answer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ReturnCodesAttr : Attribute
    {
        public string FieldName;
        public ReturnCode[] Codes;

        public ReturnCodesAttr(string fieldName, params ReturnCode[] codes)
        {
            this.FieldName = fieldName;
            this.Codes = codes;
        }
    }

    /// <summary>
    /// A request header the documentation sends, its value prefix and the answer field it is filled from.
    /// </summary>
    public class HeaderAttr : Attribute
    {
        public string Name;
        public string Value;
        public string Field;

        public HeaderAttr(string name, string value, string field)
        {
            this.Name = name;
            this.Value = value;
            this.Field = field;
        }
    }

    /// <summary>
    /// Answer field that the documentation copies (with Format) when the answer has StatusCode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ResponseCopyAttr : Attribute
    {
        public HttpStatusCode StatusCode;
        public string Field;
        public string Format;

        public ResponseCopyAttr(HttpStatusCode statusCode, string field, string format)
        {
            this.StatusCode = statusCode;
            this.Field = field;
            this.Format = format;
        }
    }

    public class VisibilityAttr : Attribute
    {
        public eVisibility Value;

        public VisibilityAttr(eVisibility value)
        {
            this.Value = value;
        }
    }

    /// <summary>
    /// The methods (verbs) for which a field or type is required.
    /// </summary>
    public class RequiredForAttr : Attribute
    {
        public MethodFlag Value;

        public RequiredForAttr(MethodFlag value)
        {
            this.Value = value;
        }
    }

    /// <summary>
    /// The methods (verbs) for which a field or type is available.
    /// </summary>
    public class AvailableForAttr : Attribute
    {
        public MethodFlag Value;

        public AvailableForAttr(MethodFlag value)
        {
            this.Value = value;
        }
    }

    /// <summary>
    /// Whether a member can be given by the caller.
    /// </summary>
    public class EditableAttr : Attribute
    {
        public bool Value;

        public EditableAttr(bool value)
        {
            this.Value = value;
        }
    }

    /// <summary>
    /// At least one of the members marked with it must be given.
    /// </summary>
    public class RequiresAtLeasOneAttr : Attribute
    {
    }
}
