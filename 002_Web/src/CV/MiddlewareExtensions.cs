/*
 * Extension helpers that read a named field from a JSON token or a string-keyed dictionary and
 * return it as a typed value. When the field is absent, the caller's default is returned.
 * Conversion goes through the field's text, so a value that is present but cannot be converted
 * throws rather than yielding the default.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Routing;

namespace Web.CV
{
    public static class MiddlewareExtensions
    {
        public static string GetString(this JToken token, string name, string defaultValue = "")
        {
            // Only a missing property falls back to the default; a present value, even a JSON
            // null, is converted.
            if (token[name] != null)
            {
                return token[name].ToString();
            }
            return defaultValue;
        }

        public static bool GetBoolean(this JToken token, string name, bool defaultValue = false)
        {
            if (token[name] != null)
            {
                // Convert.ToBoolean accepts only 'true' or 'false' text, ignoring case; text such
                // as '1' throws FormatException.
                return Convert.ToBoolean(token[name].ToString());
            }
            return defaultValue;
        }

        public static int GetInt(this JToken token, string name, int defaultValue = 0)
        {
            if (token[name] != null)
            {
                // Text such as '12.5' or 'abc' throws FormatException instead of returning the
                // default.
                return Convert.ToInt32(token[name].ToString());
            }
            return defaultValue;
        }

        public static DateTime GetDateTime(this JToken token, string name, DateTime? defaultValue = null)
        {
            if (token[name] != null)
            {
                return Convert.ToDateTime(token[name].ToString());
            }
            // With no default given, the result is DateTime.MinValue, since a DateTime cannot be
            // null.
            return defaultValue ?? DateTime.MinValue;
        }

        public static string GetString(this Dictionary<string, object> dic, string name, string defaultValue = "")
        {
            if (dic.ContainsKey(name))
            {
                return dic[name].ToString();
            }
            return defaultValue;
        }

        public static bool GetBoolean(this Dictionary<string, object> dic, string name, bool defaultValue = false)
        {
            if (dic.ContainsKey(name))
            {
                // Converts the stored object itself rather than its text, so both a stored bool
                // and a 'true' string are accepted.
                return Convert.ToBoolean(dic[name]);
            }
            return defaultValue;
        }

    }
}
