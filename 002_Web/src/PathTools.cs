/*
 * Maps each kind of stored content (archives, exports, logs, templates, reports) to a folder on
 * disk, optionally for one company, and creates those folders. Initialize stores the root once and
 * builds the company-independent log folders, and a separate public
 * CheckDefaultDirectories(companyNumber) builds the rest for one company. Every path comes from
 * the five-argument GetDynamicContentDiskPath, which picks one of two layouts. The older layout
 * sits under the stored root, with the content kind before the company number. The newer one sits
 * under the "DynamicContentPath" app setting, with the company number first. Report and template
 * lookups combine that per-company path with a built-in folder under the root, and TemplateFile
 * pairs a found file with the name it would be saved back under.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Web
{
    public class PathTools
    {
        /// <summary>
        /// Root folder for the older layout and for built-in templates, shared by every caller.
        /// Initialize sets it at most once. Any older-layout path built while it is unset
        /// interpolates as empty, so it starts with a bare separator, e.g.
        /// "{sep}Exports{sep}0007{sep}".
        /// </summary>
        private static string DiskRoot;
        /// <summary>
        /// Each member has its own case in GetDynamicContentDiskPath, and only the template and
        /// report members also resolve in GetInternalTemplatePath. A member with no switch case
        /// leaves the result empty, so the path becomes just the separator plus the file name.
        /// </summary>
        public enum eContentType
        {
            /// <summary>
            /// Of these, only the two archives and the SAFT and Stock exports append the caller's
            /// subfolders.
            /// </summary>
            EntityDigitalArchive,
            DocumentsDigitalArchive,
            Exports,
            ExportsSAFT,
            ExportsStock,
            ExternalFiles,
            Temporary,

            /// <summary>
            /// The three main logs force a fixed file name; the backup kinds keep the file name the
            /// caller passes.
            /// </summary>
            GenericLog,
            GenericLogBackup,
            DebugLog,
            DebugLogBackup,
            OperationsLog,
            OperationsLogBackup,

            /// <summary>
            /// In the older layout, per-company copies sit directly below the built-in folder, or
            /// below a Custom folder for articles and letters.
            /// </summary>
            DocumentTemplates,
            LabelTemplates,
            RequestTemplates,
            MenuTemplates,
            ArticleTemplates,
            LettersTemplates,

            /// <summary>
            /// In the older layout, per-company report copies sit in a Custom folder below the
            /// built-in report folder returned by GetInternalTemplatePath.
            /// </summary>
            ReportsFiles,
            ReportsTransactions,
            ReportsEntityCurrentAccount,
            ReportsPOS,
            ReportsAnalyticMaps,
            ReportsMWI
        }

        /// <summary>
        /// Only the first call with a non-empty root takes effect, and later calls are ignored, so
        /// the root cannot be switched while running. A call with null or empty leaves DiskRoot
        /// unset, and a later call can still set it. Folders are built right after the root is
        /// stored because the older-layout log paths are derived from it.
        /// </summary>
        public static void Initialize(string diskRoot)
        {
            if (String.IsNullOrEmpty(DiskRoot))
            {
                DiskRoot = diskRoot;
                CheckDefaultDirectories();
            }
        }

        /// <summary>
        /// Ensures a folder exists and swallows any failure. Only when logError is true is the
        /// failure appended to the log. That log path is computed with canUseNewPath false, so it
        /// is always DiskRoot plus log.txt, whatever new path is configured. An error while writing
        /// that entry propagates to the caller.
        /// </summary>
        private static void CreateDirectoryIfNotExists(string directory, bool logError = false)
        {
            // Records the step under way, so the log line tells whether the existence check or the
            // creation failed.
            string operationString = "";
            try
            {
                operationString = "Checking if directory exists (" + directory + ")";
                if (!Directory.Exists(directory))
                {
                    operationString = "Creating directory (" + directory + ")";
                    // CreateDirectory also builds missing parent folders, so a nested path such as
                    // Logs plus Backup needs no separate call for Logs.
                    Directory.CreateDirectory(directory);
                }
            }
            catch (Exception e)
            {
                if (logError)
                {
                    using (StreamWriter writer = new StreamWriter(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLog, 0, null, "", false), true))
                    {
                        writer.WriteLine(string.Format("[{0:yyyy-MM-dd HH:mm:ss}] Exception  - {1}: {2}", DateTime.Now, operationString, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the company-independent log folders. Each path ends either in a separator or in a
        /// fixed log file name, and Path.GetDirectoryName trims that back to the folder itself:
        /// "/srv/Logs/Backup/" gives "/srv/Logs/Backup", and "/srv/log.txt" gives "/srv". Only the
        /// main log's failure is recorded.
        /// </summary>
        private static void CheckDefaultDirectories()
        {
            // With no new path configured, GenericLog resolves to DiskRoot plus log.txt, so the
            // folder ensured here is DiskRoot itself. In the older layout, only GenericLogBackup
            // on the next line adds a Logs subfolder.
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLog)), true);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLogBackup)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLog)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLogBackup)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLog)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLogBackup)), false);
        }

        /// <summary>
        /// Builds every per-company folder for one company. ExportsSAFT and ExportsStock are not in
        /// this list, so their folders are not created here. With company 0 the number segment is
        /// empty, so the shared folders are built instead.
        /// </summary>
        public static void CheckDefaultDirectories(int companyNumber)
        {
            // The archive paths are requested without subfolders, so only the company-level
            // archive folder is created, not any subfolder below it.
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Exports, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExternalFiles, companyNumber)), false);
            // In the older layout the log kinds ignore the company number, so these repeat the
            // root-level folders. In the new layout they go under the configured path, then the
            // padded number, then Logs.
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLog, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLogBackup, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLog, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLogBackup, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLog, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLogBackup, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.LabelTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.RequestTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.MenuTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ArticleTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.LettersTemplates, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsFiles, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsTransactions, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsEntityCurrentAccount, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsPOS, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsAnalyticMaps, companyNumber)), false);
            CreateDirectoryIfNotExists(Path.GetDirectoryName(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ReportsMWI, companyNumber)), false);
        }

        /// <summary>
        /// True once Initialize has stored a non-empty root.
        /// </summary>
        public static bool HasPathDefined()
        {
            return !String.IsNullOrEmpty(DiskRoot);
        }

        /// <summary>
        /// True for any non-null setting, including an empty one. GetDynamicContentDiskPath
        /// separately requires a non-empty value before it switches layouts.
        /// </summary>
        public static bool HasDynamicContentPathDefined()
        {
            return Global.GetConfigAppSettings("DynamicContentPath", null) != null;
        }

        /// <summary>
        /// These overloads funnel into the five-argument version with company 0, no subfolders and
        /// an empty file name unless given, and all of them allow the new layout.
        /// </summary>
        public static string GetDynamicContentDiskPath(PathTools.eContentType option)
        {
            return PathTools.GetDynamicContentDiskPath(option, 0, null, "");
        }

        public static string GetDynamicContentDiskPath(PathTools.eContentType option, int companyNumber)
        {
            return PathTools.GetDynamicContentDiskPath(option, companyNumber, null, "");
        }

        public static string GetDynamicContentDiskPath(PathTools.eContentType option, int companyNumber, string filename)
        {
            return PathTools.GetDynamicContentDiskPath(option, companyNumber, null, filename);
        }

        /// <summary>
        /// Returns a folder for option followed by filename. The folder always ends with one
        /// separator, so an empty filename yields the folder itself with a trailing separator.
        /// Passing canUseNewPath false forces the older layout, as the error logging above does.
        /// </summary>
        public static string GetDynamicContentDiskPath(PathTools.eContentType option, int companyNumber, string[] arrSubFolders, string filename, bool canUseNewPath = true)
        {
            string result = "";
            string path = "";
            bool isNewDynamicContentPath;
            char directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;
            // The company number is padded to four digits: 7 gives "0007", 123 gives "0123", and
            // 12345 stays "12345". Company 0 gives an empty segment, so number-first paths in the
            // new layout (other than logs) get two adjacent separators, e.g. "/data//Exports".
            string text = ((companyNumber == 0) ? "" : $"{companyNumber:0000}");
            string text2 = "";
            string text3;
            string text4;
            // Joins the subfolders with the separator, skipping null and empty entries, so {"A",
            // null, "B"} becomes "A{sep}B". A separator is added only before entries after the
            // first one kept.
            if (arrSubFolders != null)
            {
                foreach (string subFolder in arrSubFolders)
                {
                    if (!String.IsNullOrEmpty(subFolder))
                    {
                        if (text2.HasContent()) text2 += $"{directorySeparatorChar}";
                        text2 += subFolder;
                    }
                }
            }
            // Both hold the same joined string. text3 feeds the entity archive, and text4 feeds
            // the document archive and the SAFT and Stock exports, the only kinds that use
            // subfolders.
            text3 = text2;
            text4 = text2;
            // The new layout needs both canUseNewPath and a non-empty setting. An empty setting
            // falls back to DiskRoot.
            if (canUseNewPath && HasDynamicContentPathDefined())
            {
                path = Global.GetConfigAppSettings("DynamicContentPath", null);
            }
            isNewDynamicContentPath = !String.IsNullOrEmpty(path);
            // The older layout puts the kind before the company, and the new one puts the company
            // first. Example with '/' as separator, company 7, subfolders {"A","B"}, DiskRoot
            // "/srv" and new path "/data": EntityDigitalArchive gives
            // "/srv/DigitalArchive/0007/A/B/" in the older layout and
            // "/data/0007/DigitalArchive/A/B/" in the new one.
            switch (option)
            {
                case PathTools.eContentType.EntityDigitalArchive:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}DigitalArchive{directorySeparatorChar}{text}{directorySeparatorChar}{text3}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}DigitalArchive{directorySeparatorChar}{text3}"; }
                    break;
                case PathTools.eContentType.DocumentsDigitalArchive:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}DocumentsArchive{directorySeparatorChar}{text}{directorySeparatorChar}{text4}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}DocumentsArchive{directorySeparatorChar}{text4}"; }
                    break;
                case PathTools.eContentType.Exports:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Exports{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Exports"; }
                    break;
                case PathTools.eContentType.ExportsSAFT:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Exports{directorySeparatorChar}{text}{directorySeparatorChar}SAFT{directorySeparatorChar}{text4}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Exports{directorySeparatorChar}SAFT{directorySeparatorChar}{text4}"; }
                    break;
                case PathTools.eContentType.ExportsStock:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Exports{directorySeparatorChar}{text}{directorySeparatorChar}Stock{directorySeparatorChar}{text4}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Exports{directorySeparatorChar}Stock{directorySeparatorChar}{text4}"; }
                    break;
                case PathTools.eContentType.ExternalFiles:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}ExternalFiles{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}ExternalFiles"; }
                    break;
                case PathTools.eContentType.Temporary:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Temporary{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Temporary"; }
                    break;
                case PathTools.eContentType.GenericLog:
                    // The caller's filename is replaced. In the older layout log.txt sits directly
                    // in DiskRoot, and a null root becomes "", so the path reduces to the
                    // separator plus log.txt.
                    filename = "log.txt";
                    if (!isNewDynamicContentPath) { result = DiskRoot ?? ""; }
                    else
                    {
                        // Company 0 skips the empty number segment and uses the configured path
                        // plus Logs directly, unlike the other kinds.
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs"; }
                        else { result = $"{path}{directorySeparatorChar}Logs"; }
                    }
                    break;
                // This is the only log kind that uses a Logs subfolder in the older layout; the
                // other backups resolve to DiskRoot itself.
                case PathTools.eContentType.GenericLogBackup:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Logs"; }
                    else
                    {
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                        else { result = $"{path}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                    }
                    break;
                case PathTools.eContentType.DebugLog:
                    // The caller's filename is replaced by the fixed debug file name.
                    filename = "debug.txt";
                    if (!isNewDynamicContentPath) { result = DiskRoot ?? ""; }
                    else
                    {
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs"; }
                        else { result = $"{path}{directorySeparatorChar}Logs"; }
                    }
                    break;
                // In the older layout this is the same folder as DebugLog, so only the caller's
                // file name tells the backup apart.
                case PathTools.eContentType.DebugLogBackup:
                    if (!isNewDynamicContentPath) { result = DiskRoot ?? ""; }
                    else
                    {
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                        else { result = $"{path}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                    }
                    break;
                case PathTools.eContentType.OperationsLog:
                    // The caller's filename is replaced by the fixed operations file name.
                    filename = "operations.txt";
                    if (!isNewDynamicContentPath) { result = DiskRoot ?? ""; }
                    else
                    {
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs"; }
                        else { result = $"{path}{directorySeparatorChar}Logs"; }
                    }
                    break;
                case PathTools.eContentType.OperationsLogBackup:
                    // In the older layout this shares DiskRoot with OperationsLog; the backup file
                    // name comes from the caller.
                    if (!isNewDynamicContentPath) { result = DiskRoot ?? ""; }
                    else
                    {
                        if (companyNumber != 0) { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                        else { result = $"{path}{directorySeparatorChar}Logs{directorySeparatorChar}Backup"; }
                    }
                    break;
                case PathTools.eContentType.DocumentTemplates:
                    // In the older layout the company folder sits directly below the built-in
                    // folder, e.g. "/srv/Templates/Documents/0007/". In the new layout it is
                    // "/data/0007/Templates/Documents/".
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Documents{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Documents"; }
                    break;
                case PathTools.eContentType.LabelTemplates:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Labels{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Labels"; }
                    break;
                case PathTools.eContentType.RequestTemplates:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Requests{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Requests"; }
                    break;
                case PathTools.eContentType.MenuTemplates:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Menus{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Menus"; }
                    break;
                case PathTools.eContentType.ArticleTemplates:
                    // The folder names differ between layouts: Article plus Custom in the older
                    // layout, Articles in the new one.
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Article{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Articles"; }
                    break;
                case PathTools.eContentType.LettersTemplates:
                    // In the older layout letters live under Entity plus Custom, and in the new
                    // layout under Letters.
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Entity{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Templates{directorySeparatorChar}Letters"; }
                    break;
                case PathTools.eContentType.ReportsFiles:
                    // Reports in the older layout add a Custom folder before the company, e.g.
                    // "/srv/Reports/Files/Custom/0007/", while the new layout gives
                    // "/data/0007/Reports/Files/".
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}Files{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}Files"; }
                    break;
                case PathTools.eContentType.ReportsTransactions:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}Transactions{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}Transactions"; }
                    break;
                case PathTools.eContentType.ReportsEntityCurrentAccount:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}EntityCurrentAccount{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}EntityCurrentAccount"; }
                    break;
                case PathTools.eContentType.ReportsPOS:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}POS{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}POS"; }
                    break;
                case PathTools.eContentType.ReportsAnalyticMaps:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}AnalyticMaps{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}AnalyticMaps"; }
                    break;
                case PathTools.eContentType.ReportsMWI:
                    if (!isNewDynamicContentPath) { result = $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}MWI{directorySeparatorChar}Custom{directorySeparatorChar}{text}"; }
                    else { result = $"{path}{directorySeparatorChar}{text}{directorySeparatorChar}Reports{directorySeparatorChar}MWI"; }
                    break;
            }
            // Adds the separator only when it is missing, so a root that already ends in one is
            // not doubled. For example, DiskRoot "/srv/" with GenericLog gives "/srv/log.txt".
            if (!result.EndsWith(directorySeparatorChar.ToString()))
            {
                result += directorySeparatorChar.ToString();
            }
            return result + filename;
        }

        /// <summary>
        /// Returns the folder of the built-in templates and reports under DiskRoot, shared by all
        /// companies and never placed under the new path. Every other kind gets "".
        /// GetFullReportName then returns just the file name, and GetTemplates gets an exception
        /// from Directory.GetFiles("") that its catch turns into an empty list.
        /// </summary>
        private static string GetInternalTemplatePath(PathTools.eContentType option)
        {
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            switch (option)
            {
                case PathTools.eContentType.DocumentTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Documents{directorySeparatorChar}";
                case PathTools.eContentType.LabelTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Labels{directorySeparatorChar}";
                case PathTools.eContentType.RequestTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Requests{directorySeparatorChar}";
                case PathTools.eContentType.MenuTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Menus{directorySeparatorChar}";
                case PathTools.eContentType.ArticleTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Article{directorySeparatorChar}";
                case PathTools.eContentType.LettersTemplates:
                    return $"{DiskRoot}{directorySeparatorChar}Templates{directorySeparatorChar}Entity{directorySeparatorChar}";
                case PathTools.eContentType.ReportsFiles:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}Files{directorySeparatorChar}";
                case PathTools.eContentType.ReportsTransactions:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}Transactions{directorySeparatorChar}";
                case PathTools.eContentType.ReportsEntityCurrentAccount:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}EntityCurrentAccount{directorySeparatorChar}";
                case PathTools.eContentType.ReportsPOS:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}POS{directorySeparatorChar}";
                case PathTools.eContentType.ReportsAnalyticMaps:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}AnalyticMaps{directorySeparatorChar}";
                case PathTools.eContentType.ReportsMWI:
                    return $"{DiskRoot}{directorySeparatorChar}Reports{directorySeparatorChar}MWI{directorySeparatorChar}";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Appends ".rpx" unless the name already ends in .rpx or .w4r, in any letter case:
        /// "Invoice" gives "Invoice.rpx", "Invoice.W4R" stays as is, and "notes.txt" gives
        /// "notes.txt.rpx".
        /// </summary>
        private static string AddReportExtension(string filename)
        {
            if (!filename.ToLower().EndsWith(".rpx") && !filename.ToLower().EndsWith(".w4r"))
            {
                return filename + ".rpx";
            }
            return filename;
        }

        /// <summary>
        /// Looks up a built-in file for company 0, unless the name contains a separator, which
        /// switches it to the company-0 custom folder.
        /// </summary>
        public static string GetFullReportName(PathTools.eContentType option, string filename)
        {
            return PathTools.GetFullReportName(option, 0, filename, false);
        }

        /// <summary>
        /// Built-in files resolve under GetInternalTemplatePath, and custom ones under the
        /// per-company folder from GetDynamicContentDiskPath, which may be in the new layout.
        /// </summary>
        public static string GetFullReportName(PathTools.eContentType option, int companyNumber, string filename, bool isCustom = false)
        {
            string result = "";
            string text = PathTools.AddReportExtension(filename);
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            // A name containing the separator, such as "0007{sep}Invoice.rpx" from
            // TemplateFile.FilenameForSaving, is cut to its last segment and treated as custom.
            // The number in the name is dropped, and the companyNumber argument alone picks the
            // company folder.
            if (text.IndexOf(directorySeparatorChar) >= 0)
            {
                text = text.Substring(text.LastIndexOf(directorySeparatorChar) + 1);
                isCustom = true;
            }
            if (!isCustom)
            {
                result = PathTools.GetInternalTemplatePath(option) + text;
            }
            else
            {
                result = PathTools.GetDynamicContentDiskPath(option, companyNumber, text);
            }
            return result;
        }

        /// <summary>
        /// Lists files in a fixed order: built-in .rpx, built-in .w4r, custom .rpx, then custom
        /// .w4r. Any exception, such as a missing folder, ends the scan and keeps what was found so
        /// far. A missing built-in folder therefore hides the custom files too, while a missing
        /// custom folder still returns the built-ins.
        /// </summary>
        public static List<PathTools.TemplateFile> GetTemplates(PathTools.eContentType option, int companyNumber)
        {
            List<PathTools.TemplateFile> list = new List<PathTools.TemplateFile>();
            string internalTemplatePath = PathTools.GetInternalTemplatePath(option);
            string dynamicContentDiskPath = PathTools.GetDynamicContentDiskPath(option, companyNumber);
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            try
            {
                // Directory.GetFiles returns paths that already include the searched folder.
                // TemplateFile keeps only the last segment as Filename.
                string[] files = Directory.GetFiles(internalTemplatePath, "*.rpx");
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    string filename = Path.Combine(internalTemplatePath, file);
                    list.Add(new PathTools.TemplateFile(companyNumber, directorySeparatorChar, file, filename, false));
                }
                string[] files2 = Directory.GetFiles(internalTemplatePath, "*.w4r");
                for (int j = 0; j < files2.Length; j++)
                {
                    string file2 = files2[j];
                    string filename2 = Path.Combine(internalTemplatePath, file2);
                    list.Add(new PathTools.TemplateFile(companyNumber, directorySeparatorChar, file2, filename2, false));
                }
                // Files from the per-company folder are flagged custom, so they get the
                // company-prefixed saving name.
                string[] files3 = Directory.GetFiles(dynamicContentDiskPath, "*.rpx");
                for (int k = 0; k < files3.Length; k++)
                {
                    string file3 = files3[k];
                    string filename3 = Path.Combine(dynamicContentDiskPath, file3);
                    list.Add(new PathTools.TemplateFile(companyNumber, directorySeparatorChar, file3, filename3, true));
                }
                string[] files4 = Directory.GetFiles(dynamicContentDiskPath, "*.w4r");
                for (int l = 0; l < files4.Length; l++)
                {
                    string file4 = files4[l];
                    string filename4 = Path.Combine(dynamicContentDiskPath, file4);
                    list.Add(new PathTools.TemplateFile(companyNumber, directorySeparatorChar, file4, filename4, true));
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Checks for a per-company copy, using the same extension rule as GetFullReportName.
        /// Unlike that method, it does not strip a folder from filename, so a name containing a
        /// separator is looked up as a nested path.
        /// </summary>
        public static bool HasCustomVersionOfFile(PathTools.eContentType option, int companyNumber, string filename)
        {
            return new FileInfo(PathTools.GetDynamicContentDiskPath(option, companyNumber, PathTools.AddReportExtension(filename))).Exists;
        }

        /// <summary>
        /// Describes one listed file: its bare name, its full path, whether it came from the
        /// per-company folder, and the name to pass back when saving or resolving it.
        /// </summary>
        public class TemplateFile
        {
            public string Filename;

            public bool IsCustom;

            public string FilenameForSaving;

            public string FullFilename;

            /// <summary>
            /// For custom files, FilenameForSaving gets the padded company number and the separator
            /// as a prefix. Company 7 with "Invoice.rpx" gives "0007{sep}Invoice.rpx", which
            /// GetFullReportName recognises as custom. Built-in files keep the bare name. Company 0
            /// yields "0000" here, whereas path building uses an empty segment for 0.
            /// </summary>
            public TemplateFile(int companyNumber, char sep, string filename, string fullFilename, bool isCustom)
            {
                this.Filename = Path.GetFileName(filename);
                this.FilenameForSaving = this.Filename;
                this.FullFilename = fullFilename;
                this.IsCustom = isCustom;
                if (isCustom)
                {
                    this.FilenameForSaving = $"{companyNumber:0000}{sep}{this.Filename}";
                }
            }
        }
    }
}
