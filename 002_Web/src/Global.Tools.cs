using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web
{
    /// <summary>
    /// Shared helpers of the site: exceptions, threads, addresses, files, companies, menu access,
    /// operation logs and the processings running per company.
    /// </summary>
    public partial class Global
    {
        #region Exceptions

        /// <summary>
        /// The exception with its type, message and stack, each inner exception after it, and the
        /// request it happened in, one line each.
        /// </summary>
        public static string GetFormatedException(Exception exception, HttpRequest request = null)
        {
            StringBuilder result = new StringBuilder();
            if (request != null)
            {
                try
                {
                    result.AppendLine(string.Format("URL: {0} {1}", request.HttpMethod, request.Url));
                    result.AppendLine(string.Format("Client: {0} {1}", request.UserHostAddress, request.UserAgent));
                    if (request.UrlReferrer != null)
                    {
                        result.AppendLine(string.Format("Referrer: {0}", request.UrlReferrer));
                    }
                }
                catch (HttpException)
                {
                    // The request of a page whose response has ended can no longer be read.
                }
            }
            int level = 0;
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (level > 0)
                {
                    result.AppendLine(string.Format("Inner exception ({0}):", level));
                }
                result.AppendLine(string.Format("{0}: {1}", current.GetType().FullName, current.Message));
                if (!string.IsNullOrEmpty(current.StackTrace))
                {
                    result.AppendLine(current.StackTrace);
                }
                level++;
            }
            return result.ToString();
        }

        /// <summary>
        /// The messages of the exception and of its inner exceptions, separated by " - ".
        /// </summary>
        public static string GetExceptionMessagesOnly(Exception exception)
        {
            List<string> messages = new List<string>();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                messages.Add(current.Message);
            }
            return string.Join(" - ", messages);
        }

        #endregion

        #region Threads

        /// <summary>
        /// Runs the method on a thread of its own, with the request context and cultures of the
        /// caller, and returns that thread.
        /// </summary>
        public static Thread CallMethodInANewThread(ThreadStart method)
        {
            HttpContext context = HttpContext.Current;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

            Thread thread = new Thread(() =>
            {
                HttpContext.Current = context;
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                try
                {
                    method();
                }
                catch (Exception exception)
                {
                    BackgroundWork.DiskLog(false, "Error in a processing thread: {0}", exception.Message);
                    BackgroundWork.DiskLog(true, "{0}", GetFormatedException(exception));
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Name of a named mutex for the given parts, the same for the same parts in every process.
        /// </summary>
        public static string GetMutexName(params object[] parts)
        {
            string key = string.Join("|", (parts ?? new object[0]).Select(p => Convert.ToString(p, CultureInfo.InvariantCulture) ?? ""));
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(key));
                return "Web_" + string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        #endregion

        #region Requests, addresses and scripts

        /// <summary>
        /// Address of the client of the request; empty without a request.
        /// </summary>
        public static string GetCurrentIPAddress(HttpRequest request)
        {
            if (request == null)
            {
                return "";
            }
            return request.UserHostAddress ?? "";
        }

        public static string GetCurrentIPAddress(Page page)
        {
            return page == null ? "" : GetCurrentIPAddress(page.Request);
        }

        /// <summary>
        /// The text encoded for a URL, with the quote encoded too, so that the URL can go in a
        /// script string.
        /// </summary>
        public static string GetSafeURLEncode(Page page, string value)
        {
            string encoded = page != null ? page.Server.UrlEncode(value ?? "") : HttpUtility.UrlEncode(value ?? "");
            return encoded.Replace("'", "%27");
        }

        public static string GetSafeJavascriptString(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value ?? "");
        }

        /// <summary>
        /// The new page with the query string of the current request, without the named
        /// parameters.
        /// </summary>
        public static string GetNewPageWithCurrentParameters(Page page, string newPage, params string[] parametersToRemove)
        {
            var query = HttpUtility.ParseQueryString(page.Request.Url.Query);
            foreach (string parameter in parametersToRemove ?? new string[0])
            {
                query.Remove(parameter);
            }
            string queryString = query.ToString();
            if (string.IsNullOrEmpty(queryString))
            {
                return newPage;
            }
            return newPage + (newPage.Contains("?") ? "&" : "?") + queryString;
        }

        /// <summary>
        /// Last part of the URL's path, without the query string.
        /// </summary>
        public static string GetURLFilenameOnly(string url)
        {
            string path = (url ?? "").Split('?', '#')[0];
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// The parameters of the URL's query string, by name in any case.
        /// </summary>
        public static Dictionary<string, string> GetURLParameters(string url)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int queryStart = (url ?? "").IndexOf('?');
            if (queryStart >= 0)
            {
                var query = HttpUtility.ParseQueryString(url.Substring(queryStart + 1).Split('#')[0]);
                foreach (string name in query.AllKeys.Where(k => k != null))
                {
                    result[name] = query[name];
                }
            }
            return result;
        }

        /// <summary>
        /// Address and port of a device from "address:port": a missing address is the one the
        /// terminal uses (current address), a missing port the default one.
        /// </summary>
        public static void SplitAddressAndPort(string address, string currentAddress, int defaultPort, out string resultAddress, out int resultPort)
        {
            int port;
            SplitAddress(address, out resultAddress, out port);
            if (string.IsNullOrEmpty(resultAddress))
            {
                int currentPort;
                SplitAddress(currentAddress, out resultAddress, out currentPort);
            }
            resultPort = port > 0 ? port : defaultPort;
        }

        private static void SplitAddress(string address, out string host, out int port)
        {
            host = (address ?? "").Trim();
            port = 0;
            int separator = host.LastIndexOf(':');
            // One colon only: more of them are an IPv6 address without a port.
            if (separator >= 0 && separator == host.IndexOf(':') && int.TryParse(host.Substring(separator + 1), out port))
            {
                host = host.Substring(0, separator);
            }
            else if (host.StartsWith("[") && host.Contains("]:") && int.TryParse(host.Substring(host.LastIndexOf("]:") + 2), out port))
            {
                host = host.Substring(1, host.LastIndexOf("]:") - 1);
            }
            else
            {
                port = 0;
            }
        }

        public static void AddJS(Page page, string url)
        {
            HtmlGenericControl script = new HtmlGenericControl("script");
            script.Attributes["type"] = "text/javascript";
            script.Attributes["src"] = page.ResolveUrl(url);
            page.Header.Controls.Add(script);
        }

        public static void AddCSS(Page page, string url)
        {
            HtmlLink link = new HtmlLink();
            link.Href = page.ResolveUrl(url);
            link.Attributes["rel"] = "stylesheet";
            link.Attributes["type"] = "text/css";
            page.Header.Controls.Add(link);
        }

        /// <summary>
        /// Script that opens the image of the given kind and identifier in the image preview
        /// window.
        /// </summary>
        public static string GetImagePreviewScript(WebUIBaseDefinitions page, string title, string imageType, int id)
        {
            string url = string.Format("{0}UI/ImagePreview.aspx?type={1}&id={2}", page.CurrentSession.Path.HTTP.Root, HttpUtility.UrlEncode(imageType), id);
            return page.Window.GetOpenScript("ImagePreview", title, url, 520, 440, cWindow.eWindowProperties.Dialog | cWindow.eWindowProperties.Resizable);
        }

        /// <summary>
        /// Makes the button open the image preview instead of posting back.
        /// </summary>
        public static void SetImageButtonToPreviewImage(ImageButton imageButton, string title, string imageType, int id)
        {
            imageButton.OnClientClick = GetImagePreviewScript((WebUIBaseDefinitions)imageButton.Page, title, imageType, id) + " return false;";
        }

        #endregion

        #region Texts

        /// <summary>
        /// The text cut to the length; empty for no text.
        /// </summary>
        public static string SafeTrim(string value, int maximumLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            return value.Length > maximumLength ? value.Substring(0, maximumLength) : value;
        }

        public static string Capitalize(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }
            return char.ToUpper(value[0], CultureInfo.CurrentCulture) + value.Substring(1);
        }

        public static string ReplicateString(string value, int count)
        {
            return count > 0 ? string.Concat(Enumerable.Repeat(value ?? "", count)) : "";
        }

        /// <summary>
        /// The text without its accents ("ação" gives "acao").
        /// </summary>
        public static string RemoveAccent(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }
            StringBuilder result = new StringBuilder();
            foreach (char c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    result.Append(c);
                }
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Country prefix and number of a VAT number ("PT123456789" gives "PT" and "123456789"); no
        /// country when the number has no two letter prefix.
        /// </summary>
        public static void ParseVATNumber(string vatNumber, out string countryCode, out string taxPayerID)
        {
            string text = (vatNumber ?? "").Trim().Replace(" ", "");
            if (text.Length > 2 && char.IsLetter(text[0]) && char.IsLetter(text[1]) && char.IsLetterOrDigit(text[2]))
            {
                countryCode = text.Substring(0, 2).ToUpperInvariant();
                taxPayerID = text.Substring(2);
            }
            else
            {
                countryCode = "";
                taxPayerID = text;
            }
        }

        /// <summary>
        /// Splits a Portuguese postal code written with its place ("1000-001 Lisboa") into the code
        /// and the place; false when the country is another or the text is not of that form.
        /// </summary>
        public static bool SplitZipCode(string countryCode, string zipCodeAndLocation, out string zipCode, out string location)
        {
            zipCode = zipCodeAndLocation;
            location = "";
            if (string.IsNullOrWhiteSpace(zipCodeAndLocation) || !string.Equals(countryCode, "PT", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var match = System.Text.RegularExpressions.Regex.Match(zipCodeAndLocation.Trim(), @"^(\d{4}(-\d{3})?)\s+(.+)$");
            if (!match.Success)
            {
                return false;
            }
            zipCode = match.Groups[1].Value;
            location = match.Groups[3].Value.Trim();
            return true;
        }

        public static System.Drawing.Color GetColorFromHexRGB(string hexRGB)
        {
            string hex = (hexRGB ?? "").Trim().TrimStart('#');
            int rgb;
            if (hex.Length != 6 || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return System.Drawing.Color.Empty;
            }
            return System.Drawing.Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        public static List<eEncoding> GetAvailableEncodings()
        {
            return Enum.GetValues(typeof(eEncoding)).Cast<eEncoding>().ToList();
        }

        public static Encoding GetEncoding(eEncoding encoding)
        {
            switch (encoding)
            {
                case eEncoding.Unicode: return Encoding.Unicode;
#pragma warning disable SYSLIB0001
                case eEncoding.UTF7: return Encoding.UTF7;
#pragma warning restore SYSLIB0001
                case eEncoding.UTF8: return Encoding.UTF8;
                case eEncoding.UTF32: return Encoding.UTF32;
                case eEncoding.ASCII: return Encoding.ASCII;
                default: return Encoding.Default;
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// The name with every character a file name cannot hold replaced by "_".
        /// </summary>
        public static string GetSafeFilename(string filename)
        {
            char[] invalid = System.IO.Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            StringBuilder result = new StringBuilder();
            foreach (char c in filename ?? "")
            {
                result.Append(invalid.Contains(c) || char.IsControl(c) ? '_' : c);
            }
            return result.ToString();
        }

        /// <summary>
        /// A name in the folder for a log moved aside: name_yyyyMMddHHmmss.extension, with a
        /// counter when that one exists. The folder is created when missing.
        /// </summary>
        public static string GetUniqueDatedLogFilename(string folder, string name, string extension)
        {
            Directory.CreateDirectory(folder);
            string baseName = string.Format("{0}_{1:yyyyMMddHHmmss}", name, DateTime.Now);
            string result = System.IO.Path.Combine(folder, baseName + extension);
            for (int counter = 1; File.Exists(result); counter++)
            {
                result = System.IO.Path.Combine(folder, string.Format("{0}_{1}{2}", baseName, counter, extension));
            }
            return result;
        }

        /// <summary>
        /// Kind of file by its extension; an extension named like a kind (in any case) is that kind.
        /// </summary>
        public static eFileType GetFileType(string filename)
        {
            string extension = System.IO.Path.GetExtension(filename ?? "").TrimStart('.').ToLowerInvariant();
            switch (extension)
            {
                case "xml": return eFileType.XML;
                case "txt": return eFileType.Text;
                case "csv": return eFileType.CSV;
                case "zip": return eFileType.ZIP;
            }
            eFileType fileType;
            if (extension.Length > 0 && !char.IsDigit(extension[0]) && Enum.TryParse(extension, true, out fileType))
            {
                return fileType;
            }
            return eFileType.NotDefined;
        }

        /// <summary>
        /// Extension (without the dot) of an image by its first bytes; empty when not an image.
        /// </summary>
        public static string ExtractFileType(byte[] content)
        {
            if (content == null) return "";
            if (StartsWith(content, 0x42, 0x4D)) return "bmp";
            if (StartsWith(content, 0x47, 0x49, 0x46)) return "gif";
            if (StartsWith(content, 137, 80, 78, 71)) return "png";
            if (StartsWith(content, 0x49, 0x49, 42) || StartsWith(content, 0x4D, 0x4D, 42)) return "tif";
            if (StartsWith(content, 0xFF, 0xD8, 0xFF)) return "jpg";
            return "";
        }

        private static bool StartsWith(byte[] content, params byte[] start)
        {
            if (content.Length < start.Length) return false;
            for (int i = 0; i < start.Length; i++)
            {
                if (content[i] != start[i]) return false;
            }
            return true;
        }

        private static readonly string[] TemplateExtensions = { ".rpx", ".w4r" };
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private static readonly string[] ExportExtensions = { ".pdf", ".xls", ".xlsx", ".rtf", ".csv", ".txt", ".xml", ".html", ".zip" };
        private static readonly string[] ArchiveExtensions = { ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".odt", ".ods", ".rtf", ".txt", ".csv", ".xml",
                                                               ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".zip", ".rar", ".7z", ".msg", ".eml" };

        /// <summary>
        /// Extensions (with the dot) that the files of each kind may have.
        /// </summary>
        private static string[] GetValidExtensions(eDownloadType downloadType)
        {
            switch (downloadType)
            {
                case eDownloadType.ReportTemplates:
                case eDownloadType.LabelTemplates:
                case eDownloadType.RequestTemplates:
                case eDownloadType.LetterTemplates:
                case eDownloadType.MenuTemplates:
                    return TemplateExtensions;
                case eDownloadType.EntityDigitalArchive:
                case eDownloadType.DocumentsArchive:
                    return ArchiveExtensions;
                case eDownloadType.DocumentType:
                case eDownloadType.SEPA:
                    return new[] { ".xml" };
                case eDownloadType.SAFT:
                    return new[] { ".xml", ".zip" };
                case eDownloadType.Inventory:
                case eDownloadType.ExportedDocumentDetail:
                    return new[] { ".xml", ".csv", ".txt", ".zip" };
                case eDownloadType.Temporary:
                case eDownloadType.ExportedReport:
                case eDownloadType.Accounting:
                    return ExportExtensions;
                case eDownloadType.ElectronicDocumentsContent:
                    return new[] { ".pdf", ".xml" };
                case eDownloadType.Image:
                case eDownloadType.SAFELogo:
                case eDownloadType.ArticleImage:
                case eDownloadType.PaymentTypeImage:
                    return ImageExtensions.Concat(new[] { ".tif" }).ToArray();
                case eDownloadType.Certificates:
                    return new[] { ".pfx", ".p12" };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// The valid extensions of the kind, as "*.pdf, *.doc, ...".
        /// </summary>
        public static string GetValidExtensionsExtended(eDownloadType downloadType)
        {
            return string.Join(", ", GetValidExtensions(downloadType).Select(e => "*" + e));
        }

        public static bool FileHasValidExtension(eDownloadType downloadType, string filename)
        {
            string extension = System.IO.Path.GetExtension(filename ?? "").ToLowerInvariant();
            return extension.Length > 0 && GetValidExtensions(downloadType).Contains(extension);
        }

        public static byte[] GetUploadedFileContent(FileUpload fileUpload)
        {
            return fileUpload.HasFile ? fileUpload.FileBytes : new byte[0];
        }

        /// <summary>
        /// Element of the menu file with the identifier; null when there is none.
        /// </summary>
        public static XmlNode GetMenuOptionFromID(string optionID)
        {
            XmlDocument menuFile = new XmlDocument();
            menuFile.Load(Path.Disk.MenuFile);
            foreach (XmlNode node in menuFile.DocumentElement.SelectNodes("//*[@id]"))
            {
                if (node.Attributes["id"].Value == optionID)
                {
                    return node;
                }
            }
            return null;
        }

        #endregion

        #region Companies

        /// <summary>
        /// The company of the code: in SaaS by its code, otherwise by its number; null when none.
        /// </summary>
        public static ValleBex.Company GetCompanyFromCode(ValleBex.ValleBexDataContext database, string companyCode)
        {
            if (ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                return database.Companies.FirstOrDefault(c => c.Code == companyCode);
            }
            int companyNumber;
            if (!int.TryParse(companyCode, out companyNumber))
            {
                return null;
            }
            return database.Companies.FirstOrDefault(c => c.Number == companyNumber);
        }

        /// <summary>
        /// The database of the company of the code; null when there is no such company.
        /// </summary>
        public static DorneTia.DorneTiaDataContext GetDatabaseFromCompanyCode(ValleBex.ValleBexDataContext database, string companyCode)
        {
            return GetCompanyDatabase(GetCompanyFromCode(database, companyCode));
        }

        public static DorneTia.DorneTiaDataContext GetDatabaseFromCompanyNumber(ValleBex.ValleBexDataContext database, int companyNumber)
        {
            return GetCompanyDatabase(database.Companies.FirstOrDefault(c => c.Number == companyNumber));
        }

        private static DorneTia.DorneTiaDataContext GetCompanyDatabase(ValleBex.Company company)
        {
            return company == null ? null : new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
        }

        #endregion

        #region Menu options

        /// <summary>
        /// Whether the option is licensed and its access allows reading it to the user group.
        /// The group's rights come from the given access rows, or from the database without them;
        /// an option with no row for the group is allowed.
        /// </summary>
        public static bool IsMenuOptionAvailable(bool blockedByDigitalArchiveLicense, DorneTia.DorneTiaDataContext companyDatabase, int? companyNumber,
                                                 CertificationTools.eCertificationCountry certificationCountry, cApplicationInfo applicationInfo,
                                                 bool terminalDateChangeIsManual, WebUIBaseDefinitions.cCurrentSession currentSession, string optionID, int? userGroupID,
                                                 out WebUIBaseDefinitions.cPageOptionAccess pageOptionAccess, bool applyGDPR, bool communicateComercialDocumentsToTaxAuthority,
                                                 List<DorneTia.UserGroupAccess> userGroupAccesses = null)
        {
            return IsOptionAvailable(blockedByDigitalArchiveLicense, companyDatabase, companyNumber, certificationCountry, applicationInfo, terminalDateChangeIsManual,
                                     currentSession, eUserGroupAccessOptionType.Menu, optionID, userGroupID, out pageOptionAccess, applyGDPR,
                                     communicateComercialDocumentsToTaxAuthority, userGroupAccesses);
        }

        /// <summary>
        /// The same for the session's company and user.
        /// </summary>
        public static bool IsMenuOptionAvailable(DorneTia.DorneTiaDataContext companyDatabase, WebUIBaseDefinitions.cCurrentSession currentSession, cApplicationInfo applicationInfo,
                                                 bool terminalDateChangeIsManual, eUserGroupAccessOptionType optionType, string optionID, int? userGroupID,
                                                 out WebUIBaseDefinitions.cPageOptionAccess pageOptionAccess, bool applyGDPR, bool communicateComercialDocumentsToTaxAuthority)
        {
            return IsOptionAvailable(currentSession.BlockedByDigitalArchiveLicense, companyDatabase,
                                     currentSession.Company != null ? (int?)currentSession.Company.Number : null, currentSession.CompanyCertificationCountry,
                                     applicationInfo, terminalDateChangeIsManual, currentSession, optionType, optionID, userGroupID, out pageOptionAccess,
                                     applyGDPR, communicateComercialDocumentsToTaxAuthority, null);
        }

        private static bool IsOptionAvailable(bool blockedByDigitalArchiveLicense, DorneTia.DorneTiaDataContext companyDatabase, int? companyNumber,
                                              CertificationTools.eCertificationCountry certificationCountry, cApplicationInfo applicationInfo,
                                              bool terminalDateChangeIsManual, WebUIBaseDefinitions.cCurrentSession currentSession, eUserGroupAccessOptionType optionType,
                                              string optionID, int? userGroupID, out WebUIBaseDefinitions.cPageOptionAccess pageOptionAccess, bool applyGDPR,
                                              bool communicateComercialDocumentsToTaxAuthority, List<DorneTia.UserGroupAccess> userGroupAccesses)
        {
            pageOptionAccess = new WebUIBaseDefinitions.cPageOptionAccess(false, false);
            if (applicationInfo == null || applicationInfo.Registration == null
                || !applicationInfo.Registration.IsMenuOptionAvailable(blockedByDigitalArchiveLicense, optionID, companyNumber, certificationCountry, terminalDateChangeIsManual, applyGDPR, communicateComercialDocumentsToTaxAuthority))
            {
                return false;
            }

            eAccessType accessType = currentSession != null ? currentSession.AccessType : eAccessType.Normal;
            if (userGroupID == null && currentSession != null && currentSession.UserAccount != null)
            {
                userGroupID = currentSession.UserAccount.UserGroupID;
            }
            // Support and supervisor accesses, and no user at all, see every licensed option.
            if (userGroupID == null || accessType == eAccessType.Support || accessType == eAccessType.Supervisor)
            {
                pageOptionAccess = new WebUIBaseDefinitions.cPageOptionAccess(true, true);
                return true;
            }

            DorneTia.UserGroupAccess access = userGroupAccesses != null
                ? userGroupAccesses.FirstOrDefault(a => a.UserGroupID == userGroupID.Value && a.OptionType == (byte)optionType && a.OptionID == optionID)
                : new BFUser(companyDatabase).GetUserGroupAccessInfo(optionType, userGroupID.Value, optionID, null, null);
            pageOptionAccess = access == null
                ? new WebUIBaseDefinitions.cPageOptionAccess(true, true)
                : new WebUIBaseDefinitions.cPageOptionAccess(access.CanRead, access.CanEdit, access.CanInsert, access.CanDelete);
            return pageOptionAccess.CanRead;
        }

        #endregion

        #region Operation logs

        /// <summary>
        /// Whether the configured list of operation types (numbers or names separated by ";", ","
        /// or spaces) holds the type.
        /// </summary>
        public static bool ShouldLogOperation(string logOperations, eOperationLogType operationLogType)
        {
            if (string.IsNullOrWhiteSpace(logOperations))
            {
                return false;
            }
            foreach (string item in logOperations.Split(new[] { ';', ',', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                eOperationLogType configuredType;
                if (Enum.TryParse(item.Trim(), true, out configuredType) && configuredType == operationLogType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the operation to the operations log of the session's company, when the
        /// configuration logs that type.
        /// </summary>
        public static void LogOperation(WebUIBaseDefinitions.cCurrentSession currentSession, string logOperations, eOperationLogType operationLogType, string information)
        {
            if (!ShouldLogOperation(logOperations, operationLogType))
            {
                return;
            }
            int companyNumber = currentSession != null && currentSession.Company != null ? currentSession.Company.Number : 0;
            string user = currentSession != null && currentSession.UserAccount != null ? currentSession.UserAccount.UserLogin : "";
            string terminal = currentSession != null && currentSession.TerminalConfiguration != null ? currentSession.TerminalConfiguration.Code.ToString() : "";
            BackgroundWork.DiskLog(eDiskLogType.Operations, companyNumber, string.Format("[{0}] {1}@{2} - {3}", operationLogType, user, terminal, information));
        }

        #endregion

        #region Processings per company

        /// <summary>
        /// An operation running for a company: who started it, where, when, and how far it is.
        /// </summary>
        public class cOperationProcessing
        {
            public string UserAccountLogin;
            public int TerminalConfigurationCode;
            public DateTime StartDateTime;
            public int CurrentOperation;
            public int TotalOperations;
        }

        /// <summary>
        /// The operations of one kind running now, at most one per company.
        /// </summary>
        public class cCompanyOperations
        {
            private readonly ConcurrentDictionary<int, cOperationProcessing> operations = new ConcurrentDictionary<int, cOperationProcessing>();

            /// <summary>
            /// Registers the operation for the company; false when one is already running there.
            /// </summary>
            public bool Start(int companyID, string userAccountLogin, int terminalConfigurationCode)
            {
                return operations.TryAdd(companyID, new cOperationProcessing
                {
                    UserAccountLogin = userAccountLogin,
                    TerminalConfigurationCode = terminalConfigurationCode,
                    StartDateTime = DateTime.Now
                });
            }

            public cOperationProcessing GetCurrent(int companyID)
            {
                cOperationProcessing operation;
                return operations.TryGetValue(companyID, out operation) ? operation : null;
            }

            public void Update(int companyID, int currentOperation, int totalOperations)
            {
                cOperationProcessing operation = GetCurrent(companyID);
                if (operation != null)
                {
                    operation.CurrentOperation = currentOperation;
                    operation.TotalOperations = totalOperations;
                }
            }

            public void End(int companyID)
            {
                cOperationProcessing operation;
                operations.TryRemove(companyID, out operation);
            }
        }

        public static class CompanyProcessing
        {
            public static readonly cCompanyOperations EntityCurrentAccountConversion = new cCompanyOperations();
            public static readonly cCompanyOperations Settlements = new cCompanyOperations();
        }

        #endregion

        #region Values of other screens

        /// <summary>
        /// Custom report choice of the report lists (0 the application's report, 1 the company's).
        /// </summary>
        public enum eCustomReport
        {
            Yes = 1
        }

        /// <summary>
        /// Table states of the table map: a table with no document is 0.
        /// </summary>
        public enum eTableStatus
        {
            TableAvailable = 1,
            TableInUse = 2
        }

        #endregion
    }
}
