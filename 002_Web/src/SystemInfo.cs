/*
 * Reports facts about the host server and the requesting client for the web application. Server
 * members read the clock, installed printers, the operating system and the process account, and
 * the free space on the drive holding the installation path. Disk.GetAvailableSpace gets that
 * drive from Installation.GetDrive, which takes the root of Installation.GetPath. Client members
 * work only from the HttpRequest passed in: the raw user agent, an operating system name found by
 * a first-match regex table, and the browser name and version from the request's capabilities.
 * When no operating system name is found, both GetName methods return the same localized resource
 * text.
 */
using System;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Web
{
    public static class SystemInfo
    {
        public static class Server
        {
            /// <summary>
            /// Returns local server time, so the value depends on the server's time zone setting
            /// and is not UTC.
            /// </summary>
            public static DateTime GetDateTime()
            {
                return DateTime.Now;
            }

            /// <summary>
            /// Copies each name from PrinterSettings.InstalledPrinters into a new list on every
            /// call, so the result reflects the printers present at that moment. It is an empty
            /// list when none are installed.
            /// </summary>
            public static List<string> GetInstalledPrinters()
            {
                //Pegar a lista da impressoras disponíveis
                List<string> installedPrinters = new List<string>();

                foreach (string Printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    installedPrinters.Add(Printer);
                }

                return installedPrinters;
            }

            public static class Disk
            {
                /// <summary>
                /// Returns bytes free to the current account on the drive that holds the
                /// installation path. DriveInfo is built from Installation.GetDrive, so that path
                /// must be rooted for the constructor to accept it.
                /// </summary>
                public static Int64 GetAvailableSpace()
                {
                    DriveInfo DriveInfo = new DriveInfo(Server.Installation.GetDrive());

                    return DriveInfo.AvailableFreeSpace;
                }
            }
            public static class OperativeSystem
            {
                /// <summary>
                /// Unlike GetName, this returns the runtime's own composed version string with no
                /// mapping and no resource fallback.
                /// </summary>
                public static string GetFullName()
                {
                    return Environment.OSVersion.VersionString;
                }


                /// <summary>
                /// Maps platform, major and minor version to a display name, then appends the
                /// service pack. Example: Win32NT, Major 6, Minor 1, service pack "Service Pack 1"
                /// gives "Windows 7 / 2008 R2 (Service Pack 1)". Any other platform, or a version
                /// with no matching case, leaves the name empty and the resource text is returned
                /// instead.
                /// </summary>
                public static string GetName()
                {
                    //variável de sistema operativo
                    var OSVersion = Environment.OSVersion;
                    //variável que guardará  o nome do sistema operativo
                    string OSName = "";

                    // Analise da plataforma  "Win32Windows são um família de sistemas Microsoft Windows 
                    switch (OSVersion.Platform)
                    {
                        case System.PlatformID.Win32Windows:
                            switch (OSVersion.Version.Minor)
                            {
                                case 0: OSName = "Windows 95"; break;
                                case 10:
                                    if (OSVersion.Version.Revision.ToString() == "2222A")
                                        OSName = "Windows 98 SE";
                                    else
                                        OSName = "Windows 98";
                                    break;
                                case 90: OSName = "Windows Me"; break;
                            }
                            break;


                        // NT-family names come from Major first, then Minor inside major 5, 6 and
                        // 10; major 3 and 4 ignore Minor entirely.
                        case System.PlatformID.Win32NT:

                            switch (OSVersion.Version.Major)
                            {
                                case 3: OSName = "Windows NT 3.51"; break;
                                case 4: OSName = "Windows NT 4.0"; break;
                                case 5:
                                    switch (OSVersion.Version.Minor)
                                    {
                                        case 0: OSName = "Windows 2000"; break;
                                        case 1: OSName = "Windows XP"; break;
                                        case 2: OSName = "Windows 2003"; break;
                                        default: break;
                                    }
                                    break;
                                case 6:
                                    switch (OSVersion.Version.Minor)
                                    {
                                        case 0: OSName = "Windows Vista / 2008"; break;
                                        case 1: OSName = "Windows 7 / 2008 R2"; break;
                                        case 2: OSName = "Windows 8 /  Server 2012"; break;
                                        case 3: OSName = "Windows 8.1 / Server 2012 R2"; break;
                                        default: break;
                                    }
                                    break;
                                case 10:
                                    switch (OSVersion.Version.Minor)
                                    {
                                        case 0: OSName = "Windows 10"; break;
                                    }
                                    break;
                            }
                            break;
                    }

                    //Verifica se existe algum service pack Instalado
                    if (!String.IsNullOrEmpty(OSName))
                    {
                        if (!String.IsNullOrEmpty(OSVersion.ServicePack))
                        {
                            OSName = OSName + " (" + OSVersion.ServicePack + ")";

                        }
                    }
                    else
                    {
                        OSName = ResourceTools.DefaultResource.GetString("SystemInfoOperativeSystemUnableToDetermineName");
                    }


                    return OSName;
                }

                public static System.Version GetVersion()
                {
                    return Environment.OSVersion.Version;
                }

            }

            public static class User
            {
                public static string GetName()
                {
                    // The site is reached with anonymous access, so the request's identity is the
                    // account the site runs as (Mono has no LogonUserIdentity).
                    return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                }
            }

            public static class Installation
            {
                /// <summary>
                /// Takes the root of the installation path; for example "C:\inetpub\site" gives
                /// "C:\", which Disk.GetAvailableSpace passes to DriveInfo.
                /// </summary>
                public static string GetDrive()
                {
                    return Path.GetPathRoot(Server.Installation.GetPath());
                }

                /// <summary>
                /// Passes Global.Path.Disk.Root through unchanged, so GetDrive and
                /// GetAvailableSpace both depend on that value.
                /// </summary>
                public static string GetPath()
                {
                    return Global.Path.Disk.Root;
                }
            }
        }


        public static class Client
        {

            /// <summary>
            /// Returns the header as received; it is null when the client sent no User-Agent.
            /// </summary>
            public static string GetUserAgent(HttpRequest Request)
            {
                return Request.UserAgent;
            }

            public static class OperativeSystem
            {

                /// <summary>
                /// Starts from the fallback text and tests each pattern/name pair in table order
                /// against the user agent. Matching is case-sensitive because no RegexOptions are
                /// given, and the parentheses are regex groups, not literal brackets. Example:
                /// "Mozilla/5.0 (Windows NT 10.0; Win64)" fails every row up to "(Windows NT 10.0)"
                /// and yields "Windows 10". An agent naming both OpenBSD and X11 yields "Open BSD"
                /// because that row comes first, and a crawler agent that also carries "Linux" is
                /// reported as Linux, not Search Bot.
                /// </summary>
                public static string GetName(HttpRequest Request)
                {
                    string OSName = ResourceTools.DefaultResource.GetString("SystemInfoOperativeSystemUnableToDetermineName");

                    foreach (string[] String in new string[][] { new string[] { "Win16", "Windows 3.11", },
                                                                 new string[] { "(Windows 95)|(Win95)|(Windows_95)", "Windows 95", },
                                                                 new string[] { "(Windows 98)|(Win98)", "Windows 98", },
                                                                 new string[] { "(Windows NT 5.0)|(Windows 2000)", "Windows 2000", },
                                                                 new string[] { "(Windows NT 5.1)|(Windows XP)", "Windows XP", },
                                                                 new string[] { "(Windows NT 5.2)", "Windows 2003", },
                                                                 new string[] { "(Windows NT 6.0)", "Windows Vista", },
                                                                 new string[] { "(Windows NT 7.0)|(Windows NT 6.1)", "Windows 7", },
                                                                 new string[] { "(Windows NT 6.2)", "Windows 8 /  Windows Server 2012", },
                                                                 new string[] { "(Windows NT 6.3)", "Windows 8.1 / Windows Server 2012 R2", },
                                                                 new string[] { "(Windows NT 10.0)", "Windows 10", },
                                                                 new string[] { "(Windows NT 4.0)|(WinNT4.0)|(WinNT)|(Windows NT)", "Windows NT 4.0", },
                                                                 new string[] { "Windows ME", "Windows Me", },
                                                                 new string[] { "OpenBSD", "Open BSD", },
                                                                 new string[] { "SunOS", "Sun OS", },
                                                                 new string[] { "(Linux)|(X11)", "Linux", },
                                                                 new string[] { "(Mac_PowerPC)|(Macintosh)", "MacOS", },
                                                                 new string[] { "QNX", "QNX", },
                                                                 new string[] { "BeOS", "BeOS", },
                                                                 new string[] { "OS/2", "OS2", },
                                                                 new string[] { "(nuhk)|(Googlebot)|(Yammybot)|(Openbot)|(Slurp)|(MSNBot)|(Ask Jeeves/Teoma)|(ia_archiver)", "Search Bot", }
                                                               })
                    {
                        // The first pattern that matches wins, so the list order matters. The
                        // "Windows NT x.y" rows must stay ahead of the broad "(Windows NT)" row,
                        // or every NT-based agent would be reported as NT 4.0. Request.UserAgent
                        // can be null, so it is matched as an empty string.
                        if (new Regex(String[0]).IsMatch(Request.UserAgent ?? string.Empty))
                        {
                            // The name stored in the second slot of the first matching row
                            // replaces the fallback text.
                            OSName = String[1];
                            // Stops at the first match so later, broader rows cannot overwrite it.
                            break;
                        }
                    }

                    return OSName;
                }
            }

            public static class Browser
            {
                /// <summary>
                /// Joins the capabilities' Browser and Version with a single space, so an
                /// unrecognised agent yields whatever those two properties report.
                /// </summary>
                public static string GetName(HttpRequest Request)
                {
                    // The request's own capabilities, read from its user agent: Mono's System.Web
                    // has no BrowserCapabilitiesFactory for GetBrowserCapabilities to run.
                    HttpBrowserCapabilities BrowserCapabilities = Request.Browser;

                    return string.Format("{0} {1}", BrowserCapabilities.Browser, BrowserCapabilities.Version);
                }

                private static HttpBrowserCapabilities GetBrowserCapabilities(string userAgent, System.Collections.Specialized.NameValueCollection headers)
                {
                    HttpBrowserCapabilities browserCapabilities = new HttpBrowserCapabilities();

                    var results = new System.Collections.Hashtable(180, StringComparer.OrdinalIgnoreCase);
                    results[string.Empty] = userAgent;
                    browserCapabilities.Capabilities = results;

                    var factory = new System.Web.Configuration.BrowserCapabilitiesFactory();
                    factory.ConfigureBrowserCapabilities(headers, browserCapabilities);
                    factory.ConfigureCustomCapabilities(headers, browserCapabilities);

                    return browserCapabilities;
                }
            }
        }
    }
}
