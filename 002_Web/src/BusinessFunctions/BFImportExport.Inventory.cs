/*
 * Loads inventory counts from an .xlsx workbook into an existing inventory header.
 * ProcessImportInventory works through the shared ImportInventorySettings object: it takes the
 * header ID, file name, user and cancel flag from it and writes back the result, progress, log and
 * any read exception. ReadInventorySpreadsheet opens the workbook as a zip archive, follows
 * workbook.xml and its relations to the first sheet, and resolves shared strings. LoadZipEntry
 * parses each XML part. Each returned row is then matched to an article and added through
 * BFInventory, with failures collected in the log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Inventory import

        /// <summary>
        /// Counts read from a spreadsheet go into the inventory: each row of the first sheet with
        /// an article code (its code, bar code or variant code) in the first column and the
        /// counted quantity, in the article's stock unit, in the second. Rows whose quantity is
        /// not a number (headings) are passed over; rows that can't be added are written to the
        /// log and make the import partial. Stops when canceled.
        /// </summary>
        public void ProcessImportInventory()
        {
            // The settings object is shared with the caller, which reads Result, the progress
            // counters and Log while or after this runs.
            cImportInventorySettings settings = ImportInventorySettings;
            // Result is reset first so a run that stops early never leaves the previous run's
            // outcome.
            settings.Result = eImportInventoryResult.NotDefined;

            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.SingleOrDefault(ih => ih.ID == settings.InventoryHeaderID);
            if (inventoryHeader == null)
            {
                settings.Result = eImportInventoryResult.InventoryHeaderNotFound;
                return;
            }
            settings.InventoryHeader = inventoryHeader;

            List<cImportArticle> importArticles;
            // Any exception while reading the workbook is stored in the settings and ends the
            // import before anything is added, including a missing file, a file that isn't a zip
            // archive, a missing part or a bad shared-string index.
            try
            {
                importArticles = ReadInventorySpreadsheet(settings.FileName);
            }
            catch (Exception ex)
            {
                settings.Exception = ex;
                settings.Result = eImportInventoryResult.ErrorOpeningTextFile;
                return;
            }

            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);
            Dictionary<int, Unit> units = CompanyDatabase.Units.ToDictionary(u => u.ID);
            bool partial = false;

            settings.ProgressCurrent = 0;
            // The maximum is the count of rows that passed the spreadsheet filter, so skipped
            // heading rows don't count toward progress.
            settings.ProgressMaximum = importArticles.Count;
            foreach (cImportArticle importArticle in importArticles)
            {
                // Cancellation is checked before each row; rows already added stay in the
                // inventory, and the result becomes PartiallyImported.
                if (settings.Canceled)
                {
                    partial = true;
                    break;
                }
                settings.ProgressCurrent++;

                Article article;
                ArticleMatrix articleMatrix;
                ArticleIssueNumber articleIssueNumber;
                string error = null;
                // A failed lookup and a lookup that succeeds with no article are both reported as
                // not found.
                if (!bfArticle.GetArticleFromCode(importArticle.Code, null, out article, out articleMatrix, out articleIssueNumber) || article == null)
                {
                    error = settings.Resource.GetString("InventoryImportErrorArticleNotFound");
                }
                else if (article.ShouldDoStockControl == 0)
                {
                    // Articles that don't control stock are logged and not added.
                    error = settings.Resource.GetString("InventoryImportErrorArticleDoesntControlStock");
                }
                else
                {
                    // The spreadsheet quantity is taken in the article's stock unit, and that
                    // unit's AbsoluteValue is passed with it as the conversion value.
                    Unit unit = units[article.StockUnitID];
                    eInventoryAddArticleResult result = bfInventory.AddInventoryDetail(settings.WorkingDateTime, settings.UserAccountID, inventoryHeader, article, articleMatrix, articleIssueNumber, null, null, unit, unit.AbsoluteValue, importArticle.Quantity, false, false);
                    // Every result other than AllOk becomes a logged message, including
                    // SkippedAlreadyExists, so a duplicate row also makes the import partial.
                    switch (result)
                    {
                        case eInventoryAddArticleResult.AllOk:
                            break;
                        case eInventoryAddArticleResult.RequiresIssueNumber:
                            error = settings.Resource.GetString("InventoryImportErrorRequiresIssueNumber");
                            break;
                        case eInventoryAddArticleResult.RequiresMatrix:
                            error = settings.Resource.GetString("InventoryImportErrorRequiresMatrix");
                            break;
                        case eInventoryAddArticleResult.RequiresBatch:
                            error = settings.Resource.GetString("InventoryImportErrorRequiresBatch");
                            break;
                        case eInventoryAddArticleResult.ErrorUpdating:
                            error = settings.Resource.GetString("InventoryImportErrorUpdating");
                            break;
                        case eInventoryAddArticleResult.ErrorInserting:
                            error = settings.Resource.GetString("InventoryImportErrorInserting");
                            break;
                        case eInventoryAddArticleResult.SkippedAlreadyExists:
                            error = settings.Resource.GetString("InventoryImportSkippedAlreadyExists");
                            break;
                        case eInventoryAddArticleResult.InvalidUnit:
                            error = settings.Resource.GetString("InventoryImportInvalidUnit");
                            break;
                        default:
                            error = settings.Resource.GetString("InventoryImportErrorNotDefined");
                            break;
                    }
                }

                if (error != null)
                {
                    partial = true;
                    // Each failure adds one log line of the form "A100: message", using the code
                    // as read from the sheet.
                    settings.Log += string.Format("{0}: {1}{2}", importArticle.Code, error, Environment.NewLine);
                }
            }

            // AllOk needs every row added and no cancel; otherwise PartiallyImported.
            settings.Result = partial ? eImportInventoryResult.PartiallyImported : eImportInventoryResult.AllOk;
        }

        /// <summary>
        /// The code and quantity rows of the first sheet of an .xlsx workbook.
        /// </summary>
        private List<cImportArticle> ReadInventorySpreadsheet(string FileName)
        {
            List<cImportArticle> rows = new List<cImportArticle>();
            // The archive is disposed when reading ends, on success or on an exception.
            using (ZipArchive workbook = ZipFile.OpenRead(FileName))
            {
                // Shared strings are optional; a workbook with only numeric or inline-string cells
                // has no such part and the list stays empty.
                List<string> sharedStrings = new List<string>();
                ZipArchiveEntry sharedStringsEntry = workbook.GetEntry("xl/sharedStrings.xml");
                if (sharedStringsEntry != null)
                {
                    XmlDocument sharedStringsXml = LoadZipEntry(sharedStringsEntry);
                    foreach (XmlNode si in sharedStringsXml.DocumentElement.ChildNodes)
                    {
                        // A shared string can be split into several rich-text runs, so all its t
                        // elements are joined; list positions match the indexes cells refer to.
                        sharedStrings.Add(string.Concat(si.SelectNodes(".//*[local-name()='t']").Cast<XmlNode>().Select(t => t.InnerText)));
                    }
                }

                XmlDocument workbookXml = LoadZipEntry(workbook.GetEntry("xl/workbook.xml"));
                // The first sheet element in document order is the first sheet in the workbook's
                // list, whatever its name.
                XmlNode firstSheet = workbookXml.SelectSingleNode("//*[local-name()='sheet']");
                // The relationship attribute is matched by local name, so its namespace prefix
                // doesn't matter.
                string relationID = firstSheet.Attributes.Cast<XmlAttribute>().First(a => a.LocalName == "id").Value;
                XmlDocument relationsXml = LoadZipEntry(workbook.GetEntry("xl/_rels/workbook.xml.rels"));
                string target = relationsXml.SelectSingleNode(string.Format("//*[local-name()='Relationship'][@Id='{0}']", relationID)).Attributes["Target"].Value;
                // Relative targets are resolved under xl/: "worksheets/sheet1.xml" becomes
                // "xl/worksheets/sheet1.xml", and "/xl/worksheets/sheet1.xml" loses its leading
                // slash.
                string sheetPath = target.StartsWith("/") ? target.TrimStart('/') : "xl/" + target;
                XmlDocument sheetXml = LoadZipEntry(workbook.GetEntry(sheetPath));

                foreach (XmlNode row in sheetXml.SelectNodes("//*[local-name()='sheetData']/*[local-name()='row']"))
                {
                    string code = null;
                    string quantityText = null;
                    foreach (XmlNode cell in row.SelectNodes("*[local-name()='c']"))
                    {
                        string reference = cell.Attributes["r"]?.Value ?? "";
                        // The column is the leading letters of the cell reference: "B12" gives
                        // "B"; a cell without a reference gives "" and is ignored.
                        string column = new string(reference.TakeWhile(char.IsLetter).ToArray());
                        string type = cell.Attributes["t"]?.Value ?? "";
                        // Inline strings keep their text inside the cell, while other cells keep
                        // it in v; an empty cell gives null.
                        string text = type == "inlineStr" ? cell.SelectSingleNode(".//*[local-name()='t']")?.InnerText : cell.SelectSingleNode("*[local-name()='v']")?.InnerText;
                        // For shared-string cells the value is an index: "3" becomes the fourth
                        // entry of sharedStrings.
                        if (type == "s" && text != null)
                            text = sharedStrings[int.Parse(text, CultureInfo.InvariantCulture)];
                        // Only columns A and B are read; other columns are ignored.
                        if (column == "A")
                            code = text;
                        else if (column == "B")
                            quantityText = text;
                    }

                    double quantity;
                    // Rows need a non-blank code and a quantity that parses in the invariant
                    // culture, so a heading such as "Quantity" fails the parse and the row is
                    // dropped.
                    if (!string.IsNullOrWhiteSpace(code) && quantityText != null && double.TryParse(quantityText, NumberStyles.Float, CultureInfo.InvariantCulture, out quantity))
                    {
                        rows.Add(new cImportArticle() { Code = code.Trim(), Quantity = quantity });
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// A missing part reaches here as a null entry and throws, which ProcessImportInventory
        /// reports as ErrorOpeningTextFile.
        /// </summary>
        private XmlDocument LoadZipEntry(ZipArchiveEntry Entry)
        {
            XmlDocument document = new XmlDocument();
            // The entry stream is disposed as soon as the XML is loaded, so parts can be opened
            // one after another from the same archive.
            using (Stream stream = Entry.Open())
            {
                document.Load(stream);
            }
            return document;
        }

        #endregion
    }
}
