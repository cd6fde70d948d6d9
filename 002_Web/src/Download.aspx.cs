/*
 * Serves a single file to the browser, chosen by the query-string "type", "ID", "filename",
 * "year", "month", "documentHeaderID" and "companyNumber" values. Page_Load decodes the download
 * type and settles which company the request applies to, taking it from the logged-in session or,
 * for a few types only, from the query string. DownloadContent then either finds a disk path or
 * loads bytes stored in a database row, and one shared tail checks the extension and writes the
 * bytes. Every failure along the way is swallowed, so a bad request gets no file content.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Linq;
using System.Web;

namespace Web
{
    public partial class Download : WebUIBaseDefinitions
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Zero means "no company"; it stays zero unless the session or a parseable query value
            // supplies one.
            int companyNumberInContext = 0;
            // A session only counts when it also has a user account; a session without one is
            // treated like an anonymous request.
            bool isInSession = CurrentSession != null && CurrentSession.UserAccount != null;

            // Stays NotDefined when "type" is missing, so no download case in DownloadContent
            // matches.
            eDownloadType downloadType = eDownloadType.NotDefined;
            if (Request.QueryString["type"] != null)
            {
                // Convert.ToByte throws on non-numeric text or on values above 255 (for example
                // "300"), and the catch leaves the type as NotDefined.
                try { downloadType = (eDownloadType)Convert.ToByte(Request.QueryString["type"]); }
                catch { }
            }

            if (isInSession)
            {
                // A logged-in user always downloads within the session's company, and any
                // "companyNumber" in the query is ignored.
                companyNumberInContext = CurrentSession.Company.Number;
            }
            else if (Request.QueryString["companyNumber"] != null && (downloadType == eDownloadType.DocumentsArchive || downloadType == eDownloadType.ElectronicDocumentsContent || downloadType == eDownloadType.Temporary || downloadType == eDownloadType.Accounting || downloadType == eDownloadType.ArticleImage || downloadType == eDownloadType.PaymentTypeImage))
            {
                // Without a session, only these six download types may name the company in the
                // query; a value that fails to parse leaves the number at zero.
                int.TryParse(Request.QueryString["companyNumber"], out companyNumberInContext);
            }

            // Proceeds when a company was resolved or a user is logged in; an anonymous request
            // whose company stayed zero gets nothing.
            if (companyNumberInContext != 0 || (CurrentSession != null && CurrentSession.UserAccount != null))
            {
                // Any exception from DownloadContent, including one from SingleOrDefault finding
                // more than one row, is discarded here.
                try { DownloadContent(downloadType, isInSession, companyNumberInContext); }
                catch { }
            }
        }

        /// <summary>
        /// Each case fills one of two shapes: a full disk path in fileAndPath with content left
        /// null, or the bytes in content with fileAndPath holding only a file name. The code after
        /// the switch handles both.
        /// </summary>
        private void DownloadContent(eDownloadType downloadType, bool isInSession, int companyNumber)
        {
            // Stays empty when no case matches or a lookup fails, so File.Exists("") is false and
            // nothing is read from disk.
            string fileAndPath = "";
            byte[] content = null;
            switch (downloadType)
            {
                case eDownloadType.EntityDigitalArchive:
                    int entityDigitalArchiveID;
                    if (int.TryParse(Request.QueryString["ID"], out entityDigitalArchiveID))
                    {
                        // SingleOrDefault gives null when no row has the ID, and the case then
                        // leaves fileAndPath empty.
                        var entityDigitalArchive = CompanyDatabase.EntityDigitalArchives.Where(eda => eda.ID == entityDigitalArchiveID).SingleOrDefault();
                        if (entityDigitalArchive != null)
                        {
                            // The folder is built from the company number plus the entity ID as a
                            // subfolder, and the stored row filename is the leaf.
                            fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, companyNumber, new string[] { string.Format("{0}", entityDigitalArchive.EntityID) }, entityDigitalArchive.Filename, true);
                        }
                    }

                    break;

                case eDownloadType.DocumentType:
                // Both types read from the company's Temporary content area, and the name must be
                // a bare file name without folder parts.
                case eDownloadType.Temporary:
                    if (Request.QueryString["filename"] != null && IsFileNameOnly(Request.QueryString["filename"]))
                    {
                        fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, companyNumber, Request.QueryString["filename"]);
                    }

                    break;

                case eDownloadType.Inventory:
                    int inventoryExportLogID;
                    if (int.TryParse(Request.QueryString["ID"], out inventoryExportLogID))
                    {
                        var inventoryExportLog = CompanyDatabase.InventoryExportLogs.Where(iel => iel.ID == inventoryExportLogID)
                            .SingleOrDefault();
                        if (inventoryExportLog != null)
                        {
                            // "{0:0000}" pads the fiscal year to four digits, so 7 becomes "0007",
                            // and that string names the subfolder.
                            fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, companyNumber, new string[] { string.Format("{0:0000}", inventoryExportLog.FiscalYear) }, inventoryExportLog.Filename, true);
                        }
                    }

                    break;

                case eDownloadType.ExportedDocumentDetail:
                case eDownloadType.ExportedReport:
                    if (Request.QueryString["filename"] != null && IsFileNameOnly(Request.QueryString["filename"]))
                    {
                        fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Exports, companyNumber, Request.QueryString["filename"]);
                    }

                    break;

                case eDownloadType.SAFT:
                    int SAFTExportLogID;
                    if (int.TryParse(Request.QueryString["ID"], out SAFTExportLogID))
                    {
                        var SAFTExportLog = CompanyDatabase.SAFTExportLogs.Where(sel => sel.ID == SAFTExportLogID).SingleOrDefault();
                        if (SAFTExportLog != null)
                        {
                            // A log whose ExportPeriod is not 1 names one file directly; with a
                            // period of 1 the stored Filename is used as a format pattern and
                            // needs a "month" value.
                            if (SAFTExportLog.ExportPeriod != 1)
                            {
                                fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, companyNumber, new string[] { string.Format("{0:0000}", SAFTExportLog.StartDate.Year) }, SAFTExportLog.Filename, true);
                            }
                            else
                            {
                                int month;
                                if (int.TryParse(Request.QueryString["month"], out month))
                                {
                                    // If the stored name holds a {0} placeholder, month=3 fills it
                                    // with "3"; without a parseable month, no path is set.
                                    fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, companyNumber, new string[] { string.Format("{0:0000}", SAFTExportLog.StartDate.Year) }, string.Format(SAFTExportLog.Filename, month), true);
                                }
                            }
                        }
                    }

                    break;

                case eDownloadType.ReportTemplates:
                    int reportTemplateID;
                    if (int.TryParse(Request.QueryString["ID"], out reportTemplateID))
                    {
                        var reportTemplate = CompanyDatabase.ReportTemplates.Where(rt => rt.ID == reportTemplateID).SingleOrDefault();
                        if (reportTemplate != null)
                        {
                            // Template bytes come from the row, and the name is the text after the
                            // last directory separator. For "dir\a.rpt" on Windows this gives
                            // "a.rpt"; with no separator, LastIndexOf gives -1 and the +1 keeps
                            // the whole name.
                            content = reportTemplate.Content.ToArray();
                            fileAndPath = reportTemplate.Filename.Substring(reportTemplate.Filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        }
                    }

                    break;

                case eDownloadType.LabelTemplates:
                    int labelTemplateID;
                    if (int.TryParse(Request.QueryString["ID"], out labelTemplateID))
                    {
                        var labelTemplate = CompanyDatabase.LabelTemplates.Where(lt => lt.ID == labelTemplateID).SingleOrDefault();
                        if (labelTemplate != null)
                        {
                            content = labelTemplate.Content.ToArray();
                            fileAndPath = labelTemplate.Filename.Substring(labelTemplate.Filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        }
                    }

                    break;

                case eDownloadType.RequestTemplates:
                    int requestTemplateID;
                    if (int.TryParse(Request.QueryString["ID"], out requestTemplateID))
                    {
                        var requestTemplate = CompanyDatabase.RequestTemplates.Where(rt => rt.ID == requestTemplateID).SingleOrDefault();
                        if (requestTemplate != null)
                        {
                            content = requestTemplate.Content.ToArray();
                            fileAndPath = requestTemplate.Filename.Substring(requestTemplate.Filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        }
                    }

                    break;

                case eDownloadType.MenuTemplates:
                    int menuTemplateID;
                    if (int.TryParse(Request.QueryString["ID"], out menuTemplateID))
                    {
                        var menuTemplate = CompanyDatabase.MenuTemplates.Where(rt => rt.ID == menuTemplateID).SingleOrDefault();
                        if (menuTemplate != null)
                        {
                            content = menuTemplate.Content.ToArray();
                            fileAndPath = menuTemplate.Filename.Substring(menuTemplate.Filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        }
                    }

                    break;
                // Reuses the Exports content area, the same one as exported reports.
                case eDownloadType.SEPA:
                    if (Request.QueryString["filename"] != null && IsFileNameOnly(Request.QueryString["filename"]))
                    {
                        fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Exports, companyNumber, Request.QueryString["filename"]);
                    }

                    break;

                // With a "filename" the path is built straight from query values. Without one, the
                // archive row is looked up by ID and its document header supplies the year and
                // folder.
                case eDownloadType.DocumentsArchive:
                    if (Request.QueryString["filename"] != null)
                    {
                        int year;
                        // A missing or bad "year" leaves 0, which formats as "0000".
                        int.TryParse(Request.QueryString["year"], out year);
                        // An absent header ID becomes "", which IsFileNameOnly accepts, so only
                        // the year subfolder is filled.
                        string documentHeaderID = Request.QueryString["documentHeaderID"] ?? "";
                        if (IsFileNameOnly(Request.QueryString["filename"]) && IsFileNameOnly(documentHeaderID))
                        {
                            fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber, new string[] { string.Format("{0:0000}", year), documentHeaderID }, Request.QueryString["filename"], true);
                        }
                    }
                    else if (CompanyDatabase != null)
                    {
                        int documentHeaderDigitalArchiveID;
                        if (int.TryParse(Request.QueryString["ID"], out documentHeaderDigitalArchiveID))
                        {
                            var dhda = CompanyDatabase.DocumentHeaderDigitalArchives.Where(da => da.ID == documentHeaderDigitalArchiveID).SingleOrDefault();
                            if (dhda != null)
                            {
                                var dh = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh2 => dh2.ID == dhda.DocumentHeaderID);
                                if (dh != null)
                                {
                                    fileAndPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber, new string[] { string.Format("{0:0000}", dh.DocumentDate.Year), string.Format("{0}", dh.ID) }, dhda.Filename, true);
                                }
                            }
                        }
                    }
                    break;

                case eDownloadType.ElectronicDocumentsContent:
                    int electronicDocumentsDigitalArchiveID;
                    if (int.TryParse(Request.QueryString["ID"], out electronicDocumentsDigitalArchiveID))
                    {
                        // A local copy is used so a database opened here for the query company
                        // does not replace the page's CompanyDatabase.
                        var innerCompanyDatabase = CompanyDatabase;
                        // The query filename is HTML-decoded before it is compared with the stored
                        // name.
                        var filename = Server.HtmlDecode(Request.QueryString["filename"]);

                        // A database is opened by company number only when none is in scope, a
                        // company is known, and a "filename" was sent.
                        if (innerCompanyDatabase == null && companyNumber > 0 && filename != null)
                        {
                            if (innerCompanyDatabase == null)
                            {
                                innerCompanyDatabase = Global.GetDatabaseFromCompanyNumber(new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString()), companyNumber);
                            }
                        }

                        if (innerCompanyDatabase != null)
                        {
                            var edda = innerCompanyDatabase.ElectronicDocumentsDigitalArchives.SingleOrDefault(da => da.ID == electronicDocumentsDigitalArchiveID);
                            if (edda != null)
                            {
                                // An empty or decoded-empty filename skips the name check;
                                // otherwise it must equal the stored name exactly.
                                if (string.IsNullOrEmpty(filename) || edda.Filename == filename)
                                {
                                    content = edda.Content.ToArray();
                                    fileAndPath = edda.Filename;
                                }
                            }
                        }
                    }
                    break;

                case eDownloadType.Accounting:
                    int accountingInterfaceLogID;
                    if (int.TryParse(Request.QueryString["ID"], out accountingInterfaceLogID))
                    {
                        // With no company database in scope, one is looked up by passing the
                        // company number as a code string and is stored in CompanyDatabase for the
                        // rest of the request.
                        if (CompanyDatabase == null)
                        {
                            var db = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                            CompanyDatabase = Global.GetDatabaseFromCompanyCode(db, companyNumber.ToString());
                        }

                        if (CompanyDatabase != null)
                        {
                            var al = CompanyDatabase.AccountingExportLogs.SingleOrDefault(ael => ael.ID == accountingInterfaceLogID);
                            // A row without stored file content yields nothing.
                            if (al != null && al.FileContent != null)
                            {
                                content = al.FileContent.ToArray();
                                fileAndPath = al.Filename;
                            }
                        }
                    }
                    break;

                case eDownloadType.ArticleImage:
                    int articleID;
                    if (int.TryParse(Request.QueryString["ID"], out articleID))
                    {
                        if (CompanyDatabase == null)
                        {
                            var db = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                            CompanyDatabase = Global.GetDatabaseFromCompanyCode(db, companyNumber.ToString());
                        }

                        if (CompanyDatabase != null)
                        {
                            var article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == articleID);
                            if (article != null && article.Picture != null)
                            {
                                content = article.Picture.ToArray();
                                // The image format is taken from the bytes themselves. When it
                                // cannot be found, fileAndPath stays empty and
                                // FileHasValidExtension decides the outcome.
                                string fileType = Global.ExtractFileType(content);
                                if (!string.IsNullOrEmpty(fileType))
                                {
                                    // The article code, passed through GetSafeFilename, becomes
                                    // the name, and the extension later gives the "image/..."
                                    // content type.
                                    fileAndPath = Global.GetSafeFilename(article.ArticleCode) + "." + fileType;
                                }
                            }
                        }
                    }
                    break;

                case eDownloadType.PaymentTypeImage:
                    int paymentTypeID;
                    if (int.TryParse(Request.QueryString["ID"], out paymentTypeID))
                    {
                        if (CompanyDatabase == null)
                        {
                            var db = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                            CompanyDatabase = Global.GetDatabaseFromCompanyCode(db, companyNumber.ToString());
                        }

                        if (CompanyDatabase != null)
                        {
                            var pt = CompanyDatabase.PaymentTypes.SingleOrDefault(p => p.ID == paymentTypeID);
                            if (pt != null && pt.Picture != null)
                            {
                                content = pt.Picture.ToArray();
                                string fileType = Global.ExtractFileType(content);
                                if (!string.IsNullOrEmpty(fileType))
                                {
                                    // Same as the article image, but the name comes from the
                                    // payment type's designation.
                                    fileAndPath = Global.GetSafeFilename(pt.Designation) + "." + fileType;
                                }
                            }
                        }
                    }
                    break;
            }

            // Both result shapes pass the per-type extension check before anything is written.
            if (Global.FileHasValidExtension(downloadType, fileAndPath))
            {
                // Stored bytes skip the disk check; otherwise the built path must point to an
                // existing file.
                if (content != null || File.Exists(fileAndPath))
                {
                    try
                    {
                        string fileName = fileAndPath;
                        // Only the disk shape reads a file; stored bytes keep fileAndPath as their
                        // name.
                        if (content == null)
                        {
                            FileInfo fileInfo = new FileInfo(fileAndPath);

                            using (FileStream fileStream = new FileStream(fileAndPath, FileMode.Open, FileAccess.Read))
                            {
                                // The buffer is sized from FileInfo.Length and filled by one Read
                                // call.
                                content = new byte[fileInfo.Length];
                                fileStream.Read(content, 0, content.Length);
                            }

                            // FileInfo.Name drops the directory, so the header never carries the
                            // server path.
                            fileName = fileInfo.Name;
                        }

                        // "inline" lets the browser display the file rather than only save it, and
                        // the quoted filename is what it shows or suggests.
                        Response.AddHeader("Content-Disposition", "inline;filename=\"" + fileName + "\"");

                        // The extension is taken from fileAndPath, so it works for both a full
                        // path and a bare name.
                        Response.ContentType = GetResponseContentType(downloadType, Path.GetExtension(fileAndPath));
                        Response.BinaryWrite(content);
                        Response.End();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// True for "" or for a name that has none of the characters Path.GetInvalidFileNameChars
        /// reports, which include '/' on every platform, and is not "." or "..". For example
        /// "a.pdf" passes, while "x/a.pdf" and ".." fail.
        /// </summary>
        private static bool IsFileNameOnly(string name)
        {
            return name.Length == 0 || (name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..");
        }

        /// <summary>
        /// Images map to "image/" plus the lowercased extension without its dot, so ".PNG" gives
        /// "image/png". Other types give "application/pdf" for a ".pdf" extension in any case, and
        /// "application/octet-stream" for anything else.
        /// </summary>
        private string GetResponseContentType(eDownloadType downloadType, string fileExtension)
        {
            if (downloadType == eDownloadType.ArticleImage || downloadType == eDownloadType.PaymentTypeImage)
            {
                return "image/" + fileExtension.TrimStart('.').ToLower();
            }
            else if (fileExtension.ToLower() == ".pdf")
            {
                return "application/pdf";
            }

            return "application/octet-stream";
        }
    }
}
