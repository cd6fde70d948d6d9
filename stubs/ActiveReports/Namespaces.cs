// Stand-in for the ActiveReports API the site uses: namespaces some pages import without using a type of them.
namespace DataDynamics.ActiveReports.Data { internal static class Namespace { } }
namespace DataDynamics.ActiveReports.Toc { internal static class Namespace { } }
namespace DataDynamics.ActiveReports.Viewer { internal static class Namespace { } }
namespace DataDynamics.ActiveReports.XlsExport { internal static class Namespace { } }
