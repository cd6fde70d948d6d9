using System;
using System.Web;

namespace Web
{
    public partial class Global
    {
        /// <summary>
        /// Where the site's own data files are: the root of the site and, under it, one folder or
        /// file for each member.
        /// </summary>
        public static class Path
        {
            public static class Disk
            {
                /// <summary>
                /// Folder of the site, without a separator at its end.
                /// </summary>
                public static string Root;

                /// <summary>
                /// The menu of the main page: App_Data/Menu.xml.
                /// </summary>
                public static string MenuFile;

                /// <summary>
                /// Folder of the resource assemblies of the other cultures (culture.dll and
                /// culture.Tooltips.dll), with its separator.
                /// </summary>
                public static string Resources;

                static Disk()
                {
                    string root = null;
                    try
                    {
                        root = HttpRuntime.AppDomainAppPath;
                    }
                    catch
                    {
                        // Outside a web host the application domain's folder is the root.
                    }
                    Update(root ?? AppDomain.CurrentDomain.BaseDirectory);
                }

                /// <summary>
                /// Places every path under the given root of the site.
                /// </summary>
                public static void Update(string root)
                {
                    Root = (root ?? "").TrimEnd('\\', '/');
                    MenuFile = Combine("App_Data", "Menu.xml");
                    Resources = Combine("Resources") + Separator;
                    DatabaseScripts.Update();
                    XSD.Update();
                }

                private static string Separator
                {
                    get { return System.IO.Path.DirectorySeparatorChar.ToString(); }
                }

                private static string Combine(params string[] parts)
                {
                    return Root + Separator + string.Join(Separator, parts);
                }

                /// <summary>
                /// The scripts that create and upgrade the databases.
                /// </summary>
                public static class DatabaseScripts
                {
                    /// <summary>
                    /// Creates a company database: DatabaseScripts/Company.sql.
                    /// </summary>
                    public static string CompanyDatabaseScriptFile;

                    /// <summary>
                    /// Folder of the upgrade scripts ("Database version.sql", "CompanyDatabase
                    /// version.sql"), with its separator.
                    /// </summary>
                    public static string Upgrade;

                    internal static void Update()
                    {
                        CompanyDatabaseScriptFile = Combine("DatabaseScripts", "Company.sql");
                        Upgrade = Combine("DatabaseScripts", "Upgrade") + Separator;
                    }
                }

                /// <summary>
                /// The schemas that XML content is validated against: XSD/Name.xsd.
                /// </summary>
                public static class XSD
                {
                    public static string Articles;
                    public static string ArticlesRQ;
                    public static string Document;
                    public static string DocumentDeleteRQ;
                    public static string DocumentInfoRQ;
                    public static string DocumentPrintRQ;
                    public static string DocumentTypeSignature;
                    public static string Entity;
                    public static string EntityCurrentAccountRQ;
                    public static string GetDateOfFirstDocumentNotLiquidatedRQ;
                    public static string GetDocumentDetailsRQ;
                    public static string GetEntitiesRQ;
                    public static string GetFamiliesRQ;
                    public static string GetPaymentConditionsRQ;
                    public static string GetPaymentTypesRQ;
                    public static string GetSalesPersonsRQ;
                    public static string GetServiceZonesRQ;
                    public static string GetShippingTypesRQ;
                    public static string GetTerminalConfigurationsRQ;
                    public static string GetUserAccountsRQ;
                    public static string GetUserGroupsRQ;
                    public static string GetWarehousesRQ;
                    public static string Inventory;
                    public static string PayDocumentsRQ;
                    public static string SAFTCV;
                    public static string SEPA;
                    public static string SignAndStorePDFRQ;
                    public static string Stock;
                    public static string UpdateDocumentInfoRQ;

                    internal static void Update()
                    {
                        foreach (var field in typeof(XSD).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                        {
                            field.SetValue(null, Combine("XSD", field.Name + ".xsd"));
                        }
                    }
                }
            }
        }
    }
}
