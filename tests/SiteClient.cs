using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Tests
{
    /// <summary>
    /// A browser for the tests: keeps the session cookie, posts Web Forms back with their hidden
    /// fields, and reads the windows that the pages ask the main page to open.
    /// </summary>
    public class SiteClient
    {
        public static readonly string Site = Environment.GetEnvironmentVariable("TEST_SITE_URL") ?? "http://127.0.0.1:18080/";
        private readonly CookieContainer cookies = new CookieContainer();
        public string Html { get; private set; }
        public string Url { get; private set; }

        public string Get(string url)
        {
            return Send(url, null);
        }

        /// <summary>
        /// Posts the page last read back to itself, with its hidden fields and the fields given;
        /// target is the control whose event is raised (e.g. "wucButtonConfirm$linkButton1").
        /// </summary>
        public string PostBack(string target, Dictionary<string, string> fields = null)
        {
            return PostBack(target, fields, null, null, null);
        }

        /// <summary>
        /// Posts the page back as a browser posts a form that holds a file upload
        /// (multipart/form-data), the file's name and content given for the upload field.
        /// </summary>
        public string PostBack(string target, Dictionary<string, string> fields, string fileField, string fileName, byte[] file)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            }
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = "";
            foreach (var field in fields ?? new Dictionary<string, string>())
            {
                form[field.Key] = field.Value;
            }
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            string url = new Uri(new Uri(Url), action).ToString();
            if (fileField == null)
            {
                return Send(url, Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)))), "application/x-www-form-urlencoded");
            }
            string boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            Action<string> write = text => { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
            foreach (var field in form)
            {
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            }
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(file, 0, file.Length);
            write("\r\n--" + boundary + "--\r\n");
            return Send(url, body.ToArray(), "multipart/form-data; boundary=" + boundary);
        }

        private string Send(string url, byte[] data, string contentType = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(Site), url));
            request.CookieContainer = cookies;
            request.Timeout = 300000;
            if (data != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (Stream stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            // As a browser reads it: in the charset that the answer names (Latin-1 when it names none).
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(string.IsNullOrEmpty(response.CharacterSet) ? "ISO-8859-1" : response.CharacterSet)))
            {
                Url = response.ResponseUri.ToString();
                Html = reader.ReadToEnd();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("{0} {1}: {2}", (int)response.StatusCode, Url, Html));
                }
                return Html;
            }
        }

        /// <summary>
        /// The windows that the page asks the main page to open: id and URL (with the window's
        /// jOS parameter, as the main page's script gives it).
        /// </summary>
        public static Dictionary<string, string> OpenedWindows(string html)
        {
            var windows = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, @"WindowOpen\('((?:[^'\\]|\\.)*)', '(?:[^'\\]|\\.)*', '((?:[^'\\]|\\.)*)'"))
            {
                // As WindowAddParameters (Scripts/Window.js): a URL naming its window is kept.
                string url = Regex.Unescape(m.Groups[2].Value);
                if (!Regex.IsMatch(url, "[?&]jOS="))
                {
                    url = Regex.Replace(Regex.Replace(url, "([?&])jOSP=[^&]*&?", "$1"), "[?&]$", "");
                    url += (url.Contains("?") ? "&" : "?") + "jOS=" + m.Groups[1].Value + "&jOSP=";
                }
                windows[m.Groups[1].Value] = url;
            }
            return windows;
        }
    }
}
