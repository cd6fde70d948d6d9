/*
 * Builds a month's SAF-T audit file for the company and records the export in its log. Page_Load
 * fills the year and month lists and defaults them to the month before the working date. Confirm
 * copies the user and terminal IDs, shows the progress box and starts ExportSAFTThread on a new
 * thread. That thread names the file and calls GetSAFT to build the XML from the month's closed
 * commercial documents. It saves the file under the year's SAF-T folder, stamps the exported
 * documents and inserts the log row in one SubmitChanges, whatever the outcome. The progress box
 * then ends with success or a warning, depending on IsFileAvailable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.LanriVik
{
    /// <summary>
    /// The SAF-T file of a month (utilsExportSAFTFile): the company's header, the customers,
    /// products and taxes of the month's closed commercial documents and the documents with their
    /// lines, written to the SAF-T exports folder of the year under the monthly file name and
    /// recorded in the SAF-T export log (utilsExportSAFTLog), from where it is downloaded.
    /// </summary>
    public partial class ExportSAFT : WebUIBasePage
    {
        /// <summary>
        /// Set on every request in Page_Load. The export thread reads it as the log's application
        /// date and as the file's DateCreated, not the clock.
        /// </summary>
        private DateTime currentWorkingDateTime;
        /// <summary>
        /// These two are copied from the session in the Confirm handler just before the thread
        /// starts, and the thread writes the copies into the log row.
        /// </summary>
        private int userAccountID;
        private int terminalConfigurationID;

        public override string PageOptionID { get { return "utilsExportSAFTFile"; } }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            // Registered in OnInit, before any handler runs, with the same ButtonYes name that the
            // Confirm handler's startup script passes.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on postbacks too, because the export thread uses the value taken during the
            // Confirm postback.
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Lists years newest first, from the working year down to the earlier of the
                // company's year and the year before the working year, so there are at least two.
                // With working year Y and company year Y-3 the list is Y to Y-3; with company year
                // Y it is Y and Y-1.
                for (int year = currentWorkingDateTime.Year; year >= Math.Min(CurrentSession.Company.Year, currentWorkingDateTime.Year - 1); year--)
                {
                    ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
                }
                for (int month = 1; month <= 12; month++)
                {
                    // The text is the current culture's month name; the value is the month number
                    // 1 to 12, which the thread converts back.
                    ddlMonth.Items.Add(new ListItem(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month), month.ToString()));
                }
                // The month that is due: the one before the working date's.
                DateTime previousMonth = currentWorkingDateTime.AddMonths(-1);
                // With a working date in January the previous month falls in the year before,
                // which the year list holds in every case.
                Global.SetSafeDropdownValue(ref ddlYear, previousMonth.Year);
                Global.SetSafeDropdownValue(ref ddlMonth, previousMonth.Month);
                ddlYear.Focus();
            }
            // Escape closes the window, as Cancel does.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                userAccountID = CurrentSession.UserAccount.ID;
                terminalConfigurationID = CurrentSession.TerminalConfiguration.ID;
                // Opens the progress box when the postback's page reaches the browser; the thread
                // then reports through ProgressBox.SetInfo and finishes with End or
                // EndWithWarning.
                ClientScript.RegisterStartupScript(GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);
                // The handler returns without waiting, so the export keeps running after this
                // request ends.
                Global.CallMethodInANewThread(new ThreadStart(ExportSAFTThread));
            }
        }

        /// <summary>
        /// Runs on its own thread: writes the month's file and records the export, with its result,
        /// in the log; the exported documents keep the date of their export.
        /// </summary>
        private void ExportSAFTThread()
        {
            // The lists still hold the values posted with the Confirm click, read here on the
            // export thread.
            int year = Convert.ToInt32(ddlYear.SelectedValue);
            int month = Convert.ToInt32(ddlMonth.SelectedValue);
            // The row starts with an undefined result and is completed by whichever branch of the
            // try runs. EndDate is the month's last day: the first of the next month less one day,
            // so month 2 of a leap year ends on day 29.
            SAFTExportLog saftExportLog = new SAFTExportLog
            {
                OSDateTime = DateTime.Now,
                ApplicationDate = currentWorkingDateTime,
                UserAccountID = userAccountID,
                TerminalConfigurationID = terminalConfigurationID,
                ExportPeriod = (byte)SAFTExportLog.ePeriod.Monthly,
                StartDate = new DateTime(year, month, 1),
                EndDate = new DateTime(year, month, 1).AddMonths(1).AddDays(-1),
                // The monthly name is a format that the month fills, as the list and the download read it.
                Filename = CertificationTools.GetSAFTFilenameMonthlyFormat(CurrentSession.CompanyCertificationCountry, null, year),
                ExportResult = (byte)SAFTExportLog.eResult.Undefined
            };
            // Shows the running state with no counts while the file is built.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("ExportSAFTProgressBoxExportMonthly"), false, false);
            try
            {
                // The path is the company's SAF-T exports folder, a subfolder named by the year in
                // four digits, and the monthly name with the month number placed into the format
                // kept in the log.
                string filename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, CurrentSession.Company.Number, new string[] { string.Format("{0:0000}", year) }, string.Format(saftExportLog.Filename, month), true);
                // Creates the year folder when missing; an existing folder is left as it is.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                List<DocumentHeader> documents;
                // GetSAFT hands back, through its out parameter, the documents it wrote, so the
                // stamps below go to exactly those documents.
                GetSAFT(saftExportLog.StartDate, saftExportLog.EndDate, out documents).Save(filename);
                // Every exported document gets its own DateTime.Now stamp. The stamps are saved by
                // the SubmitChanges after the try, together with the log row.
                documents.ForEach(dh => dh.LastExportToSAFT = DateTime.Now);
                // Reached only when both the build and the save did not throw; the file size is
                // read back from disk.
                saftExportLog.ExportResult = (byte)SAFTExportLog.eResult.AllOk;
                saftExportLog.IsFileAvailable = true;
                saftExportLog.FileSizeInBytes = new FileInfo(filename).Length;
                saftExportLog.CreationDate = DateTime.Now;
            }
            catch (Exception ex)
            {
                // On any failure IsFileAvailable is not set here, so the warning path below runs
                // and the digital archive is not updated.
                saftExportLog.ExportResult = (byte)SAFTExportLog.eResult.Exception;
                EventLog eventLog = LogTools.Add(LogTools.eType.FatalError, Resource.GetString("ExportSAFTErrorSubject"), Global.GetFormatedException(ex));
                // The log row gets no event link when LogTools.Add returns null.
                saftExportLog.EventLogID = eventLog != null ? (int?)eventLog.ID : null;
            }
            // The log row is inserted on success and on failure alike.
            CompanyDatabase.SAFTExportLogs.InsertOnSubmit(saftExportLog);
            CompanyDatabase.SubmitChanges();

            if (saftExportLog.IsFileAvailable)
            {
                // Only a saved file counts toward the digital archive, by its size in bytes.
                new BFDigitalArchive(CompanyDatabase).UpdateSAFTExportLogDigitalArchive(saftExportLog.FileSizeInBytes.Value);
                ProgressBox.End(Page, Resource.GetString("ExportSAFTFileExportedSucessfully"));
            }
            else
            {
                ProgressBox.EndWithWarning(Page, Resource.GetString("ExportSAFTErrorException"));
            }
        }

        /// <summary>
        /// The audit file (SAF-T PT) of the period: header, master files (customers, products, tax
        /// table) and the sales invoices of the closed commercial documents dated in it.
        /// </summary>
        private XDocument GetSAFT(DateTime startDate, DateTime endDate, out List<DocumentHeader> documents)
        {
            // Every element of the file is created in this namespace.
            XNamespace ns = "urn:OECD:StandardAuditFile-Tax:PT_1.04_01";
            XMLTools xmlTools = new XMLTools();
            ValleBex.Company company = CurrentSession.Company;
            CertificationTools.eCertificationCountry country = CurrentSession.CompanyCertificationCountry;
            SoftwareCompany softwareCompany = CertificationTools.GetSoftwareCompany(country);
            // A missing or zero location falls back to the company's SAF-T location. The number is
            // appended to SAFTTaxCountryRegion to pick the resource.
            Func<int?, string> region = location => Resource.GetString(string.Format("SAFTTaxCountryRegion{0}", location.GetValueOrDefault() == 0 ? company.SAFTLocation : location.Value));

            string[] invoiceCodes = CertificationTools.GetSAFTDocumentsCodeFromGroup(country, eDocumentTypeSAFTGroup.ComercialDocument);
            // The end bound is the day after the end date and is excluded, so documents at any
            // time of the last day still count; an end date of the 30th gives a bound of the 31st
            // at midnight.
            DateTime endDateExclusive = endDate.Date.AddDays(1);
            // Only closed documents of the commercial document group dated in the period are read.
            // They are sorted by SAF-T type code, then by number, which fixes the invoice order
            // and which document supplies each customer's data.
            documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.IsClosed && dh.DocumentDate >= startDate && dh.DocumentDate < endDateExclusive && invoiceCodes.Contains(dh.DocumentTypeSAFTCode))
                .OrderBy(dh => dh.DocumentTypeSAFTCode).ThenBy(dh => dh.DocumentNumber).ToList();
            List<int> documentIDs = documents.Select(dh => dh.ID).ToList();
            // The inner joins to articles and units drop lines that lack either. Descriptive and
            // cancelled lines are left out, and SortOrder sets the line numbering.
            var details = (from dd in CompanyDatabase.DocumentDetails
                           join a in CompanyDatabase.Articles on dd.ArticleID equals a.ID
                           join u in CompanyDatabase.Units on dd.UnitID equals u.ID
                           where documentIDs.Contains(dd.DocumentHeaderID) && !dd.IsDescriptive && !dd.IsCanceled
                           orderby dd.SortOrder
                           select new { Detail = dd, a.ArticleCode, ArticleDesignation = a.Designation, u.UnitCode }).ToList();
            // Reads only the tax rows with Type 0, for the same documents.
            var detailTaxes = (from ddtf in CompanyDatabase.DocumentDetailTaxFees
                               join dd in CompanyDatabase.DocumentDetails on ddtf.DocumentDetailID equals dd.ID
                               join tf in CompanyDatabase.TaxFees on ddtf.TaxFeeID equals tf.ID
                               where documentIDs.Contains(dd.DocumentHeaderID) && ddtf.Type == 0
                               select new { ddtf.DocumentDetailID, tf.SAFTCode, ddtf.SAFTDesignationID, ddtf.SAFTLocation, ddtf.Percentage }).ToList();
            // Maps entity IDs to their codes. A document without an entity, or whose entity is not
            // found, is written with customer ID 0.
            List<int> entityIDs = documents.Where(dh => dh.EntityID.HasValue).Select(dh => dh.EntityID.Value).Distinct().ToList();
            Dictionary<int, int> entityCodes = CompanyDatabase.Entities.Where(e => entityIDs.Contains(e.ID)).ToDictionary(e => e.ID, e => e.Code);

            // Each line's tax: its first percentage rate, or exempt when it has none.
            var lineTaxes = details.ToDictionary(d => d.Detail.ID, d =>
            {
                // Both branches build the same anonymous type, which is why the exempt percentage
                // is written 0f. A line whose only tax rows are exempt is treated like a line with
                // none.
                var tax = detailTaxes.FirstOrDefault(t => t.DocumentDetailID == d.Detail.ID && t.SAFTDesignationID != (byte)eTaxFeeRateSAFTDesignation.Exempt);
                return tax == null
                    ? new { Type = "IVA", Region = region(null), Code = Resource.GetString(string.Format("TaxFeeRateSAFTSmallDesignation{0}", (byte)eTaxFeeRateSAFTDesignation.Exempt)), Percentage = 0f }
                    : new { Type = tax.SAFTCode ?? "IVA", Region = region(tax.SAFTLocation), Code = Resource.GetString(string.Format("TaxFeeRateSAFTSmallDesignation{0}", tax.SAFTDesignationID)), Percentage = tax.Percentage };
            });
            // Null or empty texts become the localized unknown text, so these elements are never
            // written empty.
            string unknown = Resource.GetString("ExportSAFTUnknown");
            Func<string, string> nonEmpty = text => string.IsNullOrEmpty(text) ? unknown : text;

            // CompanyID is the commercial registration, or the tax payer ID when there is none.
            // The fiscal year is the start date's year.
            XElement header = new XElement(ns + "Header",
                new XElement(ns + "AuditFileVersion", "1.04_01"),
                new XElement(ns + "CompanyID", string.IsNullOrEmpty(company.ComercialRegistration) ? company.TaxPayerID : company.ComercialRegistration),
                new XElement(ns + "TaxRegistrationNumber", company.TaxPayerID),
                new XElement(ns + "TaxAccountingBasis", CertificationTools.GetTaxAccountingBasis(country, eSAFTExportPeriod.Monthly, eEntityType.Customer)),
                new XElement(ns + "CompanyName", xmlTools.GetSafeContent(company.RegisterDesignation, 100)),
                new XElement(ns + "BusinessName", xmlTools.GetSafeContent(company.ComercialDesignation, 60)),
                new XElement(ns + "CompanyAddress",
                    new XElement(ns + "AddressDetail", nonEmpty(company.Address)),
                    new XElement(ns + "City", nonEmpty(company.Location)),
                    new XElement(ns + "PostalCode", nonEmpty(company.ZipCode)),
                    new XElement(ns + "Country", new BFCountry(CompanyDatabase).GetCountryCodeFromID(company.CountryID, unknown))),
                new XElement(ns + "FiscalYear", startDate.Year),
                new XElement(ns + "StartDate", xmlTools.ConvertDateToXML(startDate)),
                new XElement(ns + "EndDate", xmlTools.ConvertDateToXML(endDate)),
                new XElement(ns + "CurrencyCode", "EUR"),
                new XElement(ns + "DateCreated", xmlTools.ConvertDateToXML(currentWorkingDateTime)),
                new XElement(ns + "TaxEntity", nonEmpty(company.SAFTaxEntity)),
                new XElement(ns + "ProductCompanyTaxID", softwareCompany.TaxPayerID),
                new XElement(ns + "SoftwareCertificateNumber", CertificationTools.GetApplicationCertificationNumberOnly(country)),
                new XElement(ns + "ProductID", Resource.GetFormatedString("ExportSAFTProductIDFormat", Resource.GetString("ApplicationName"))),
                new XElement(ns + "ProductVersion", Resource.GetFormatedString("ExportSAFTProductVersionFormat", CurrentSession.ApplicationInfo.Version.Major, CurrentSession.ApplicationInfo.Version.Minor, CurrentSession.ApplicationInfo.Version.Build)));

            // Each distinct entity ID gives one customer, taken from its first document in sort
            // order, so the name and address are that document's copy; documents without an entity
            // share one customer with ID 0. Each article code gives one product from its first
            // line. Each distinct mix of type, region, code and percentage gives one tax table
            // entry, so two lines at the same rate give one entry.
            XElement masterFiles = new XElement(ns + "MasterFiles",
                documents.GroupBy(dh => dh.EntityID).Select(g => g.First()).Select(dh => new XElement(ns + "Customer",
                    new XElement(ns + "CustomerID", dh.EntityID.HasValue && entityCodes.ContainsKey(dh.EntityID.Value) ? entityCodes[dh.EntityID.Value].ToString() : "0"),
                    new XElement(ns + "AccountID", unknown),
                    new XElement(ns + "CustomerTaxID", nonEmpty(CertificationTools.GetExportSAFTCustomerTaxPayerID(country, dh.EntityTaxPayerID))),
                    new XElement(ns + "CompanyName", nonEmpty(dh.EntityName)),
                    new XElement(ns + "BillingAddress",
                        new XElement(ns + "AddressDetail", nonEmpty(dh.EntityAddress)),
                        new XElement(ns + "City", nonEmpty(dh.EntityLocation)),
                        new XElement(ns + "PostalCode", nonEmpty(dh.EntityZipCode)),
                        new XElement(ns + "Country", new BFCountry(CompanyDatabase).GetCountryCodeFromID(dh.EntityCountryID, unknown))),
                    new XElement(ns + "SelfBillingIndicator", 0))),
                details.GroupBy(d => d.ArticleCode).Select(g => g.First()).Select(d => new XElement(ns + "Product",
                    new XElement(ns + "ProductType", "P"),
                    new XElement(ns + "ProductCode", d.ArticleCode),
                    new XElement(ns + "ProductDescription", nonEmpty(d.ArticleDesignation)),
                    new XElement(ns + "ProductNumberCode", d.ArticleCode))),
                new XElement(ns + "TaxTable", lineTaxes.Values.GroupBy(t => t.Type + t.Region + t.Code + t.Percentage).Select(g => g.First()).Select(t => new XElement(ns + "TaxTableEntry",
                    new XElement(ns + "TaxType", t.Type),
                    new XElement(ns + "TaxCountryRegion", t.Region),
                    new XElement(ns + "TaxCode", t.Code),
                    new XElement(ns + "Description", t.Code),
                    new XElement(ns + "TaxPercentage", xmlTools.ConvertDecimalToXML((decimal)t.Percentage))))));

            // Credit notes are debits; every other commercial document is a credit.
            Func<DocumentHeader, string> amountSide = dh => dh.DocumentTypeSAFTCode == "NC" ? "DebitAmount" : "CreditAmount";
            // NumberOfEntries counts deleted documents too, while both totals skip them and add
            // each document's net total after discounts. A deleted document has status A, others
            // N, dated by the deletion or system date; a missing hash is written as 0. Lines are
            // numbered from 1 within each document. Quantity and amount are absolute values, with
            // the amount on the side that amountSide picks. TaxExemptionCode appears only for a
            // zero percentage, because the null alternative adds no element. Every lineTaxes
            // lookup finds its line, as that dictionary was built from the same details.
            XElement salesInvoices = new XElement(ns + "SalesInvoices",
                new XElement(ns + "NumberOfEntries", documents.Count),
                new XElement(ns + "TotalDebit", xmlTools.ConvertDecimalToXML(documents.Where(dh => !dh.IsDeleted && amountSide(dh) == "DebitAmount").Sum(dh => dh.TotalWithoutTaxesAfterDiscounts))),
                new XElement(ns + "TotalCredit", xmlTools.ConvertDecimalToXML(documents.Where(dh => !dh.IsDeleted && amountSide(dh) == "CreditAmount").Sum(dh => dh.TotalWithoutTaxesAfterDiscounts))),
                documents.Select(dh => new XElement(ns + "Invoice",
                    new XElement(ns + "InvoiceNo", dh.DocumentNumber),
                    new XElement(ns + "DocumentStatus",
                        new XElement(ns + "InvoiceStatus", dh.IsDeleted ? "A" : "N"),
                        new XElement(ns + "InvoiceStatusDate", xmlTools.ConvertDateTimeToXML(dh.DeletedDate ?? dh.SystemDate)),
                        new XElement(ns + "SourceID", dh.UserAccountID),
                        new XElement(ns + "SourceBilling", "P")),
                    new XElement(ns + "Hash", dh.Hash ?? "0"),
                    new XElement(ns + "HashControl", dh.HashControl ?? "0"),
                    new XElement(ns + "Period", dh.DocumentDate.Month),
                    new XElement(ns + "InvoiceDate", xmlTools.ConvertDateToXML(dh.DocumentDate)),
                    new XElement(ns + "InvoiceType", CertificationTools.GetSAFTDocumentExportCode(country, dh.DocumentDate, dh.DocumentTypeSAFTCode)),
                    new XElement(ns + "SpecialRegimes",
                        new XElement(ns + "SelfBillingIndicator", 0),
                        new XElement(ns + "CashVATSchemeIndicator", dh.UseCashAccountingScheme ? 1 : 0),
                        new XElement(ns + "ThirdPartiesBillingIndicator", 0)),
                    new XElement(ns + "SourceID", dh.UserAccountID),
                    new XElement(ns + "SystemEntryDate", xmlTools.ConvertDateTimeToXML(dh.SystemDate)),
                    new XElement(ns + "CustomerID", dh.EntityID.HasValue && entityCodes.ContainsKey(dh.EntityID.Value) ? entityCodes[dh.EntityID.Value].ToString() : "0"),
                    details.Where(d => d.Detail.DocumentHeaderID == dh.ID).Select((d, index) => new XElement(ns + "Line",
                        new XElement(ns + "LineNumber", index + 1),
                        new XElement(ns + "ProductCode", d.ArticleCode),
                        new XElement(ns + "ProductDescription", nonEmpty(d.Detail.Designation)),
                        new XElement(ns + "Quantity", xmlTools.ConvertDecimalToXML((decimal)Math.Abs(d.Detail.Quantity))),
                        new XElement(ns + "UnitOfMeasure", nonEmpty(d.UnitCode)),
                        new XElement(ns + "UnitPrice", xmlTools.ConvertDecimalToXML(d.Detail.UnitaryPriceWithoutTaxesAfterDiscounts)),
                        new XElement(ns + "TaxPointDate", xmlTools.ConvertDateToXML(dh.TaxPointDate ?? dh.DocumentDate)),
                        new XElement(ns + "Description", nonEmpty(d.Detail.Designation)),
                        new XElement(ns + amountSide(dh), xmlTools.ConvertDecimalToXML(Math.Abs(d.Detail.TotalWithoutTaxes))),
                        new XElement(ns + "Tax",
                            new XElement(ns + "TaxType", lineTaxes[d.Detail.ID].Type),
                            new XElement(ns + "TaxCountryRegion", lineTaxes[d.Detail.ID].Region),
                            new XElement(ns + "TaxCode", lineTaxes[d.Detail.ID].Code),
                            new XElement(ns + "TaxPercentage", xmlTools.ConvertDecimalToXML((decimal)lineTaxes[d.Detail.ID].Percentage))),
                        lineTaxes[d.Detail.ID].Percentage == 0 ? new XElement(ns + "TaxExemptionCode", "M99") : null)),
                    new XElement(ns + "DocumentTotals",
                        new XElement(ns + "TaxPayable", xmlTools.ConvertDecimalToXML(dh.TotalTaxesApplied)),
                        new XElement(ns + "NetTotal", xmlTools.ConvertDecimalToXML(dh.TotalWithoutTaxesAfterDiscounts)),
                        new XElement(ns + "GrossTotal", xmlTools.ConvertDecimalToXML(dh.Total))))));

            // The file is the XML declaration followed by AuditFile, which holds the header, the
            // master files and SourceDocuments with the sales invoices.
            return new XDocument(new XDeclaration("1.0", "UTF-8", null),
                new XElement(ns + "AuditFile", header, masterFiles, new XElement(ns + "SourceDocuments", salesInvoices)));
        }
    }
}
