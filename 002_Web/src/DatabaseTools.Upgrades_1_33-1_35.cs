/*
 * Holds version-tagged database upgrade steps and the reflection lookup that finds the step for a
 * given version. Each upgrade method carries an UpgradeMethodAttribute, and cUpgradeMethod matches
 * a parsed version string to one of them, so the order of the methods in this file does not
 * matter. The steps change the general database (Database) and the company database
 * (CompanyDatabase). The file-size backfills run on a separate thread with their own data context
 * built from the company connection string, and any exception there is swallowed.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Signature for upgrade progress reports: the current step, the total number of steps, and
        /// the text of the operation in progress.
        /// </summary>
        public delegate void UpgradeProgressionDelegate(int CurrentStep, int MaximumSteps, string CurrentOperation);

        #region Version 1.35.8801

        /// <summary>Upgrade the database to version 1.35, release 8801.
        /// 
        /// Initialize the digital archive settings and refresh the stored files' sizes.
        /// </summary>
        /// <param name="UpgradeMethod">Method to upgrade to version 1.35.8801.</param>
        /// <param name="Resource">Resources.</param>
        [UpgradeMethod(1, 35, 8801)]
        public void Upgrade_1_35_8801(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Winmax4Instalation
            if (Database != null)
            {
                // SingleOrDefault gives null when there is no configuration row and throws if
                // there is more than one.
                ValleBex.GeneralConfiguration GeneralConfiguration = Database.GeneralConfigurations.SingleOrDefault();
                if (GeneralConfiguration != null)
                {
                    // Defaults are written only when all five digital archive settings are still
                    // null, so a configuration already set, even in part, is left untouched.
                    if (GeneralConfiguration.DigitalArchiveValidateUsedSpace == null &&
                        GeneralConfiguration.DigitalArchiveEachLincensedSpaceInGB == null &&
                        GeneralConfiguration.DigitalArchiveBlockDate == null &&
                        GeneralConfiguration.DigitalArchiveUnlincensedMaximumSpaceInGB == null &&
                        GeneralConfiguration.DigitalArchiveUnlincensedWarningPercentage == null)
                    {
                        // Defaults: the used-space check is on, 0.5 GB per licence, a 0.5 GB
                        // unlicensed maximum and a warning at 80%.
                        GeneralConfiguration.DigitalArchiveValidateUsedSpace = true;
                        GeneralConfiguration.DigitalArchiveEachLincensedSpaceInGB = 0.5M;
                        GeneralConfiguration.DigitalArchiveBlockDate = Global.DigitalArchiveDateToBlockIfNotLicensed;
                        GeneralConfiguration.DigitalArchiveUnlincensedMaximumSpaceInGB = 0.5M;
                        GeneralConfiguration.DigitalArchiveUnlincensedWarningPercentage = 80F;
                        // Submitted only inside the branch, so nothing is written when the
                        // settings already had values.
                        Database.SubmitChanges();
                    }
                }
            }
            // DorneTia
            if (CompanyDatabase != null && Company != null)
            {
                // The per-company DigitalArchive summary row is created only in SaaS mode, but the
                // size backfill below runs in every working model.
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    DorneTia.DigitalArchive DigitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
                    if (DigitalArchive == null)
                    {
                        // The new summary row starts with every size counter at zero and the
                        // warning type AfterLogin stored as a byte.
                        CompanyDatabase.DigitalArchives.InsertOnSubmit(new DorneTia.DigitalArchive()
                        {
                            EntityDigitalArchiveSize = 0,
                            DocumentHeaderDigitalArchiveSize = 0,
                            ElectronicDocumentsDigitalArchiveSize = 0,
                            SAFTExportLogSize = 0,
                            InventoryExportLogSize = 0,
                            ReportTemplateSize = 0,
                            LabelTemplateSize = 0,
                            MenuTemplateSize = 0,
                            RequestTemplateSize = 0,
                            AccountingExportLogSize = 0,
                            TotalSize = 0,
                            LastCalculationDate = new DateTime(2020, 1, 1),
                            WarningType = ((eDigitalArchiveWarningType)eDigitalArchiveWarningType.AfterLogin).AsByte(),
                            WarningPercentage = 80F,
                            WarningEmailAddress = null,
                            WarningLastDate = null,
                        });
                        CompanyDatabase.SubmitChanges();
                    }
                }
                // The connection string is captured on this thread so that the background work can
                // open its own data context instead of using CompanyDatabase.
                string CompanyConnectionString = GetCompanyDatabaseConnectionString(Company);
                // The worker is started without being awaited, so the upgrade returns at once. Any
                // exception is discarded, and rows that were not reached keep null sizes.
                Global.CallMethodInANewThread(() =>
                {
                    try { UpdateDigitalArchive_1_35_8801(CompanyConnectionString); }
                    catch
                    {
                        //OK
                    }
                });
            }
        }

        /// <summary>Update digital archive.</summary>
        /// <param name="CompanyConnectionString">Company database's connection string.</param>
        private void UpdateDigitalArchive_1_35_8801(string CompanyConnectionString)
        {
            // A new data context is used for the background thread. All the SubmitChanges calls
            // below go through it.
            DorneTia.DorneTiaDataContext cdb = new DorneTia.DorneTiaDataContext(CompanyConnectionString);
            // SAFT
            foreach (DorneTia.SAFTExportLog SAFTExportLog in cdb.SAFTExportLogs.Where(sel => sel.FileSizeInBytes == null))
            {
                // The subfolder is the start year padded to four digits, e.g. 2019 gives "2019"
                // and 987 gives "0987", followed by the log's file name.
                string Filename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, Company.Number, new string[] { String.Format("{0:0000}", SAFTExportLog.StartDate.Year) }, SAFTExportLog.Filename, true);
                // The log must be flagged available and the file must exist. Otherwise the log is
                // marked unavailable with size 0, so it is not picked up again.
                if (SAFTExportLog.IsFileAvailable && System.IO.File.Exists(Filename))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Filename);
                    SAFTExportLog.FileSizeInBytes = fi.Length;
                    // CreationDate is replaced by the file's last write time.
                    SAFTExportLog.CreationDate = System.IO.File.GetLastWriteTime(Filename);
                }
                else
                {
                    SAFTExportLog.IsFileAvailable = false;
                    SAFTExportLog.FileSizeInBytes = 0;
                }
                // Each row is submitted on its own, so rows already measured are kept if a later
                // row throws.
                cdb.SubmitChanges();
            }
            // Stock
            foreach (DorneTia.InventoryExportLog InventoryExportLog in cdb.InventoryExportLogs.Where(sel => sel.FileSizeInBytes == null))
            {
                // Same pattern as the SAFT logs, but the year folder comes from FiscalYear rather
                // than from a date.
                string Filename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, Company.Number, new string[] { String.Format("{0:0000}", InventoryExportLog.FiscalYear) }, InventoryExportLog.Filename, true);
                if (InventoryExportLog.IsFileAvailable && System.IO.File.Exists(Filename))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Filename);
                    InventoryExportLog.FileSizeInBytes = fi.Length;
                    InventoryExportLog.CreationDate = System.IO.File.GetLastWriteTime(Filename);
                }
                else
                {
                    InventoryExportLog.IsFileAvailable = false;
                    InventoryExportLog.FileSizeInBytes = 0;
                }
                cdb.SubmitChanges();
            }
            // Accountings
            foreach (DorneTia.AccountingExportLog AccountingExportLog in cdb.AccountingExportLogs.Where(sel => sel.ContentSizeInBytes == null))
            {
                // Accounting exports keep their content in the database, so the size is the byte
                // length of FileContent, and no file on disk is read.
                if (AccountingExportLog.FileContent != null)
                {
                    AccountingExportLog.ContentSizeInBytes = AccountingExportLog.FileContent.Length;
                    // Doesn't update creation date!
                }
                else
                {
                    AccountingExportLog.ContentSizeInBytes = 0;
                }
                cdb.SubmitChanges();
            }
            // The totals are refreshed in SaaS mode only, after the three backfills above, and on
            // the same context.
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                Web.BusinessFunctions.BFDigitalArchive BFDigitalArchive = new BusinessFunctions.BFDigitalArchive(cdb);
                BFDigitalArchive.RefreshContentSize(true);
            }
        }

        #endregion

        #region Version 1.33.8423

        /// <summary>Upgrade the database to version 1.33, release 8423.
        /// 
        /// Update the digital archive files' sizes.
        /// </summary>
        /// <param name="UpgradeMethod">Method to upgrade to version 1.33.8423.</param>
        /// <param name="Resource">Resources.</param>
        [UpgradeMethod(1, 33, 8423)]
        public void Upgrade_1_33_8423(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // DorneTia
            if (CompanyDatabase != null && Company != null)
            {
                // Same background pattern as version 1.35: capture the connection string, run the
                // work on a new thread, and ignore failures.
                string CompanyConnectionString = GetCompanyDatabaseConnectionString(Company);
                Global.CallMethodInANewThread(() =>
                {
                    try { UpdateDigitalArchive_1_33_8423(CompanyConnectionString); }
                    catch
                    {
                        //OK
                    }
                });
            }
        }

        /// <summary>
        /// Fills in the missing file sizes and creation dates for entity and document digital
        /// archive entries. It reads the files from disk and submits after each row.
        /// </summary>
        private void UpdateDigitalArchive_1_33_8423(string CompanyConnectionString)
        {
            DorneTia.DorneTiaDataContext cdb = new DorneTia.DorneTiaDataContext(CompanyConnectionString);
            // Only entries of type File with a null size are selected; entries of other types are
            // never measured. The subfolder is the entity ID.
            foreach (DorneTia.EntityDigitalArchive EntityDigitalArchive in cdb.EntityDigitalArchives.Where(eda => eda.Type == eEntityDigitalArchiveType.File.AsByte() && eda.FileSizeInBytes == null))
            {
                string Filename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, Company.Number, new string[] { String.Format("{0}", EntityDigitalArchive.EntityID) }, EntityDigitalArchive.Filename, true);
                // Unlike the 1.35 logs, there is no availability flag here. A missing file just
                // gets size 0, which keeps it out of the null filter.
                if (System.IO.File.Exists(Filename))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Filename);
                    EntityDigitalArchive.FileSizeInBytes = fi.Length;
                    EntityDigitalArchive.CreationDate = System.IO.File.GetLastWriteTime(Filename);
                }
                else
                {
                    EntityDigitalArchive.FileSizeInBytes = 0;
                }
                cdb.SubmitChanges();
            }
            foreach (DorneTia.DocumentHeaderDigitalArchive DocumentHeaderDigitalArchive in cdb.DocumentHeaderDigitalArchives.Where(dhda => dhda.FileSizeInBytes == null))
            {
                // Single throws when the referenced document header does not exist. That exception
                // ends this method, and the caller swallows it, so the remaining rows keep null
                // sizes.
                DateTime DocumentDate = cdb.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderDigitalArchive.DocumentHeaderID).Select(dh => dh.DocumentDate).Single();
                // The path uses two subfolders: the document year padded to four digits, then the
                // document header ID.
                string Filename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, Company.Number, new string[] { String.Format("{0:0000}", DocumentDate.Year), String.Format("{0}", DocumentHeaderDigitalArchive.DocumentHeaderID) }, DocumentHeaderDigitalArchive.Filename, true);
                if (System.IO.File.Exists(Filename))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Filename);
                    DocumentHeaderDigitalArchive.FileSizeInBytes = fi.Length;
                    DocumentHeaderDigitalArchive.CreationDate = System.IO.File.GetLastWriteTime(Filename);
                }
                else
                {
                    DocumentHeaderDigitalArchive.FileSizeInBytes = 0;
                }
                cdb.SubmitChanges();
            }
        }

        #endregion

        #region Version 1.34.8586

        /// <summary>Upgrade the database to version 1.34, release 8586.
        /// 
        /// Update UserGroupAccess.
        /// </summary>
        /// <param name="UpgradeMethod">Method to upgrade to version 1.34.8586.</param>
        /// <param name="Resource">Resources.</param>
        [UpgradeMethod(1, 34, 8586)]
        public void Upgrade_1_34_8586(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Only the company database is touched. The option IDs ending in TransactionsImportXML
            // or TransactionsImportCSV are matched by suffix.
            if (CompanyDatabase != null)
            {
                // ToList materializes the matches before the loop, so the inserts below do not run
                // while the query is still being enumerated.
                foreach (DorneTia.UserGroupAccess UserGroupAccess in CompanyDatabase.UserGroupAccesses.Where(uga => uga.OptionID.EndsWith("TransactionsImportXML") || uga.OptionID.EndsWith("TransactionsImportCSV")).ToList())
                {
                    // Both suffixes map to the same ID, e.g. "XTransactionsImportXML" and
                    // "XTransactionsImportCSV" both become "XTransactionsImportFile". The old rows
                    // are kept.
                    String NewOptionID = UserGroupAccess.OptionID.Replace("ImportXML", "ImportFile").Replace("ImportCSV", "ImportFile");
                    // Checks for an existing row with the same group, module and new option. When
                    // a group has both XML and CSV rows, the first one processed supplies the
                    // permissions.
                    if (!CompanyDatabase.UserGroupAccesses.Where(uga => uga.UserGroupID == UserGroupAccess.UserGroupID && uga.ModuleID == UserGroupAccess.ModuleID && uga.OptionID == NewOptionID).Any())
                    {
                        CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new DorneTia.UserGroupAccess()
                        {
                            UserGroupID = UserGroupAccess.UserGroupID,
                            ModuleID = UserGroupAccess.ModuleID,
                            OptionID = NewOptionID,
                            CanRead = UserGroupAccess.CanRead,
                            CanEdit = UserGroupAccess.CanEdit,
                            CanInsert = UserGroupAccess.CanInsert,
                            CanDelete = UserGroupAccess.CanDelete,
                            DocumentTypeID = UserGroupAccess.DocumentTypeID,
                            OptionType = UserGroupAccess.OptionType,
                            ServiceZoneID = UserGroupAccess.ServiceZoneID,
                            PaymentTypeID = UserGroupAccess.PaymentTypeID
                        });
                        // Submitting inside the loop is needed so that the next iteration's Any()
                        // query sees this insert. Without it, a group with both XML and CSV rows
                        // would get duplicate rows.
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }
        }

        #endregion

        #region DERIVED

        #region Auxiliary

        private enum eDocumentNumberingType { YearlyNoSuffix = 0, Yearly1CharacterSuffix = 1, Yearly2CharactersSuffix = 2, Yearly3CharactersSuffix = 3, Yearly4CharactersSuffix = 4, YearlyTerminalNumberAsSuffix = 5, ContinuousNoSuffix = 10, Continuous1CharacterSuffix = 11, Continuous2CharactersSuffix = 12, Continuous3CharactersSuffix = 13, Continuous4CharactersSuffix = 14, ContinuousTerminalNumberAsSuffix = 15,
                                             YearlyGeneral = 20, YearlyByWarehouse = 21, YearlyByWarehouseTerminal = 22, YearlyWarehouse = 23, YearlyWarehouseAsSuffix = 24,
                                             ContinuousByWarehouse = 30, ContinuousByWarehouseTerminal = 31, ContinuousWarehouse = 32, ContinuousWarehouseAsSuffix = 33 }

        private enum eDocumentNumberFormatType { NumberPlusSerial = 0, SerialSlashNumber = 1, SerialNumber = 2, OnlyNumber = 3 }

        /// <summary>
        /// Bits of GeneralConfiguration.StartupOperationFlags; bit 1 is the Angola tax check that
        /// the main page runs.
        /// </summary>
        [Flags]
        private enum eStartupOperation { ReconsolidateUserAccesses = 2 }

        /// <summary>
        /// Stored as a byte in the ServerAuthenticationType settings and columns.
        /// </summary>
        public enum eServerAuthenticationType : byte { Windows = 0, SQLServer = 1 }

        /// <summary>
        /// Outcome of a version check and upgrade. Only CouldntDoUpgrade signals a failure, and in
        /// that case LastException holds the cause.
        /// </summary>
        public enum eCheckVersionAndUpgradeResult { NotDefined = 0, UpgradeNotRequired = 1, UpgradeDoneSucessfully = 2, CouldntDoUpgrade = 3 }

        /// <summary>Provides a method for methods to declare it's change.</summary>
        [AttributeUsage(AttributeTargets.Method)]
        private class UpgradeMethodAttribute : Attribute
        {
            /// <summary>Version's major number.</summary>
            public int VersionMajor;
            /// <summary>Version's minor number.</summary>
            public int VersionMinor;
            /// <summary>Methods' build number.</summary>
            public int VersionBuild;

            /// <summary>Default constructor.</summary>
            /// <param name="VersionMajor">Version's major number.</param>
            /// <param name="VersionMinor">Version's minor number.</param>
            /// <param name="VersionBuild">Methods' build number.</param>
            public UpgradeMethodAttribute(int VersionMajor, int VersionMinor, int VersionBuild)
            {
                this.VersionMajor = VersionMajor;
                this.VersionMinor = VersionMinor;
                this.VersionBuild = VersionBuild;
            }
        }

        /// <summary>
        /// Pairs a version string and script file name with the public DatabaseTools method whose
        /// UpgradeMethodAttribute matches that version. MethodInfo stays null when no method
        /// matches.
        /// </summary>
        public class cUpgradeMethod
        {
            public string Version;
            public int VersionMajor;
            public int VersionMinor;
            public int VersionBuild;
            public string ScriptFilename;
            public bool Skip;
            public System.Reflection.MethodInfo MethodInfo;

            public cUpgradeMethod(string Version, string ScriptFilename)
            {
                this.Version = Version;
                this.ScriptFilename = ScriptFilename;
                // The version string is split into the three numbers that are compared with each
                // attribute's major, minor and build values.
                Global.ParseVersion(Version, out VersionMajor, out VersionMinor, out VersionBuild);
                // GetMethods() returns only public methods, so an upgrade method has to be public
                // to be found.
                foreach (System.Reflection.MethodInfo methodInfo in typeof(DatabaseTools).GetMethods())
                {
                    foreach (var CustomAttribute in methodInfo.GetCustomAttributes(true))
                    {
                        // All three numbers must be equal. The first matching method found is
                        // taken.
                        if (CustomAttribute is DatabaseTools.UpgradeMethodAttribute && ((DatabaseTools.UpgradeMethodAttribute)CustomAttribute).VersionMajor == VersionMajor && ((DatabaseTools.UpgradeMethodAttribute)CustomAttribute).VersionMinor == VersionMinor && ((DatabaseTools.UpgradeMethodAttribute)CustomAttribute).VersionBuild == VersionBuild)
                        {
                            MethodInfo = methodInfo;
                            break;
                        }
                    }
                    // Stops the outer loop as soon as a match is found, so later methods with the
                    // same version are ignored.
                    if (MethodInfo != null)
                    {
                        break;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
