using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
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
        /// <summary>
        /// The name that the requests give for the browser; null sends none.
        /// </summary>
        public string UserAgent = "Mozilla/5.0 (X11; Linux x86_64; rv:128.0) Gecko/20100101 Firefox/128.0";

        public SiteClient()
        {
        }

        /// <summary>
        /// Another window of the same browser: the same session, a page of its own.
        /// </summary>
        public SiteClient(SiteClient browser)
        {
            cookies = browser.cookies;
        }

        public string Get(string url)
        {
            return Send(url, null, null);
        }

        /// <summary>
        /// Posts the page last read back to itself, with its hidden fields and the fields given;
        /// target is the control whose event is raised (e.g. "wucButtonConfirm$linkButton1").
        /// A file given for fileField is sent as a browser sends a form with a file (multipart).
        /// </summary>
        public string PostBack(string target, Dictionary<string, string> fields = null, string fileField = null, string fileName = null, byte[] file = null)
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
            string action = new Uri(new Uri(Url), HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value)).ToString();
            if (fileField == null)
            {
                return Send(action, Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)))), "application/x-www-form-urlencoded");
            }
            string boundary = "----SiteClient" + Guid.NewGuid().ToString("N");
            string head = string.Concat(form.Select(f => string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, f.Key, f.Value)))
                + string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, fileField, fileName);
            return Send(action, Encoding.UTF8.GetBytes(head).Concat(file).Concat(Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n")).ToArray(), "multipart/form-data; boundary=" + boundary);
        }

        /// <summary>
        /// Posts a JSON body to the address, as a page's script calls a page method or web service.
        /// </summary>
        public string PostJson(string url, string json)
        {
            return Send(url, Encoding.UTF8.GetBytes(json), "application/json; charset=utf-8");
        }

        /// <summary>
        /// Opens the progress window of the work that the page of window windowID started and
        /// refreshes it each second, as its page does, until it shows one of the ends given or the
        /// seconds given are up; returns its last page.
        /// </summary>
        public string WaitForProgress(string windowID, int seconds, params string[] ends)
        {
            Get("ProgressBox.aspx?jOS=" + windowID + "ProgressWindowID&jOSP=" + windowID);
            for (int i = 0; i < seconds && !ends.Any(Html.Contains); i++)
            {
                Thread.Sleep(1000);
                PostBack("lnkRefresh");
            }
            return Html;
        }

        private string Send(string url, byte[] body, string contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(Site), url));
            request.CookieContainer = cookies;
            // As a browser, it names itself (the about box tells the client's system and browser).
            if (UserAgent != null) request.UserAgent = UserAgent;
            request.Timeout = 300000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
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
