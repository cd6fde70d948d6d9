/*
 * Runs a once-a-day accounting export from the company's single automatic-accounting settings row.
 * HasWork checks whether today's configured hour and minute have passed and whether the run has
 * already happened today; if it is due, it stamps ProcessDate on that row. Start reads that stamp
 * back, exports the day before it, records the run and clears the stamp, then may email the file,
 * a download link or a no-content notice. Start therefore depends on HasWork having saved
 * ProcessDate first, and the LastProcessingDate that Start writes is what stops HasWork from
 * flagging the same day twice.
 */
using System.Linq;
using DorneTia;

namespace Web.BackgroundWorks
{
    public class AccountingExport : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool hasWork = false;

            var automaticAccounting = CompanyDatabase.AutomaticAccountings.FirstOrDefault();
            if (automaticAccounting != null && automaticAccounting.IsActive)
            {
                var today = System.DateTime.Today;
                // This is today's trigger time, built from the configured hour and minute. With
                // ProcessHour 2 and ProcessMinutes 30 it is 02:30 today, so a check at 01:59 finds
                // no work and a check at 03:00 does. The constructor requires an hour of 0–23 and
                // a minute of 0–59.
                var processDate = new System.DateTime(today.Year, today.Month, today.Day, (int)automaticAccounting.ProcessHour, (int)automaticAccounting.ProcessMinutes, 0);

                if (System.DateTime.Now >= processDate)
                {
                    // check LastProcessingDate, if the process already ran today on another Activity Monitor
                    if (automaticAccounting.LastProcessingDate == null || automaticAccounting.LastProcessingDate.Value.Date != today)
                    {
                        hasWork = true;

                        // Update ProcessDate to calculate dates for DocEndDate and DocStartDate when starting to process
                        automaticAccounting.ProcessDate = processDate;
                        // Saving here, before Start runs, is what hands the trigger time to Start,
                        // because Start returns without exporting while ProcessDate is null.
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            return hasWork;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, System.Action<eCompanyBackgroundWorkStatus> updateStatus, System.Action<string> log)
        {
            var automaticAccounting = CompanyDatabase.AutomaticAccountings.FirstOrDefault();
            // A null ProcessDate means HasWork did not flag a run, or a finished run has already
            // cleared it, so nothing is exported.
            if (automaticAccounting != null && automaticAccounting.IsActive && automaticAccounting.ProcessDate != null)
            {
                var currentDate = automaticAccounting.ProcessDate.Value.Date;

                // Both bounds are the day before the trigger date, so each run exports exactly one
                // day: a ProcessDate on any day D at 02:30 gives a start and end of D-1.
                var startDate = currentDate.AddDays(-1);
                var endDate = currentDate.AddDays(-1);

                log("Started processing automatic accounting for day " + startDate.ToShortDateString());

                updateStatus(eCompanyBackgroundWorkStatus.ProcessingAutomaticAccounting);
                try
                {
                    // The document-type range and the export content come straight from the
                    // settings row, and ExportContent is cast to the export enum as it is stored.
                    BusinessFunctions.BFAccounting.cOptions accountingOptions = new BusinessFunctions.BFAccounting.cOptions
                    {
                        CompanyNumber = Company.Number,
                        WorkingDateTime = System.DateTime.Now,
                        UserAccountID = null,
                        TerminalConfigurationID = null,
                        ProcessingCompanyDatabase = CompanyDatabase,
                        ApplicationName = Resource.GetString("ApplicationName"),
                        SpreadsheetName = Resource.GetString("AccountingInterfaceExportSpreadsheetName"),
                        FamilyGroupTypeHandlingShipping = Resource.GetString("AccountingFamilyGroupTypeHandlingShipping"),
                        StartDate = startDate,
                        EndDate = endDate,
                        FromDocumentTypeCode = automaticAccounting.DocumentTypeFromCode,
                        ToDocumentTypeCode = automaticAccounting.DocumentTypeToCode,
                        Content = (eAccountingInterfaceExport)automaticAccounting.ExportContent
                    };

                    var accountingBF = new BusinessFunctions.BFAccounting(CompanyDatabase, accountingOptions);
                    accountingBF.Export();

                    // The result stays Undefined when the export produced no log row, and that
                    // keeps the email branch below from running. As a result, the later reads of
                    // AccountingExportLog only happen when it is non-null.
                    eAccountingInterfaceExportResult result = eAccountingInterfaceExportResult.Undefined;
                    if (accountingBF.AccountingExportLog != null)
                    {
                        result = (eAccountingInterfaceExportResult)accountingBF.AccountingExportLog.ExportResult;
                    }

                    // The run is recorded and ProcessDate cleared before any email is attempted,
                    // so a failed send does not trigger a second export today. If Export throws,
                    // these lines are skipped: ProcessDate stays set and LastProcessingDate is
                    // unchanged, so the next HasWork check flags the day again.
                    automaticAccounting.LastExportStartDate = startDate;
                    automaticAccounting.LastExportEndDate = endDate;
                    automaticAccounting.LastProcessingDate = automaticAccounting.ProcessDate;
                    automaticAccounting.ProcessDate = null;
                    CompanyDatabase.SubmitChanges();

                    if (result == eAccountingInterfaceExportResult.AllOk || result == eAccountingInterfaceExportResult.NoContent)
                    {
                        // Sending an email needs a recipient on the settings row plus a sender
                        // address and an SMTP server in the general configuration. If any of these
                        // is blank, the export still counts as done and only the email is skipped.
                        if (!string.IsNullOrWhiteSpace(automaticAccounting.Email) && (!string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) && !string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer)))
                        {
                            log($"Sending email to {automaticAccounting.Email}");

                            //Create Email
                            var email = new EmailTools.cEmailMessage();
                            email.From = generalConfiguration.EmailFromAddress;
                            email.To = automaticAccounting.Email;
                            email.Subject = Resource.GetFormatedString("AutomaticAccountingEmailSubject", Company.ComercialDesignation, accountingBF.AccountingExportLog.StartDate.ToShortDateString(), accountingBF.AccountingExportLog.EndDate.ToShortDateString());
                            email.IsHTML = generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML;

                            //Create Email Body
                            var url = automaticAccounting.ApplicationURL.Trim();
                            string body = "";
                            if (result == eAccountingInterfaceExportResult.AllOk)
                            {
                                // The file is attached when the settings ask for it, or when there
                                // is no application URL to build a download link from.
                                if (automaticAccounting.AttatchFileToEmail || string.IsNullOrWhiteSpace(url))
                                {
                                    body = Resource.GetFormatedString("AutomaticAccountingEmailBodyWithFileAttached", Company.ComercialDesignation, accountingBF.AccountingExportLog.StartDate.ToShortDateString(), accountingBF.AccountingExportLog.EndDate.ToShortDateString(), accountingBF.AccountingExportLog.Filename);

                                    System.IO.MemoryStream tempStream = new System.IO.MemoryStream(accountingBF.AccountingExportLog.FileContent.ToArray());
                                    email.Attachments.Add(accountingBF.AccountingExportLog.Filename, tempStream, PathTools.eContentType.Temporary);
                                }
                                else
                                {
                                    // A trailing slash is added so the page name joins the base
                                    // correctly; for example, a URL ending in "app" becomes
                                    // "app/download.aspx?...".
                                    if (!url.EndsWith("/")) url += "/";

                                    // The link identifies the file by company number, the
                                    // accounting download type and the export log ID.
                                    string downloadLink = $"{url}download.aspx?companyNumber={Company.Number}&type={(byte)eDownloadType.Accounting}&ID={accountingBF.AccountingExportLog.ID}";
                                    string htmlDownloadLink = string.Format("<a href='{0}'>{1}</a>", downloadLink, accountingBF.AccountingExportLog.Filename);

                                    // HTML messages get an anchor with the file name as its text,
                                    // while plain-text messages get the bare link.
                                    body = Resource.GetFormatedString("AutomaticAccountingEmailBodyWithLink", Company.ComercialDesignation, accountingBF.AccountingExportLog.StartDate.ToShortDateString(), accountingBF.AccountingExportLog.EndDate.ToShortDateString(), generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML ? htmlDownloadLink : downloadLink);
                                }
                            }
                            else if (result == eAccountingInterfaceExportResult.NoContent)
                            {
                                body = Resource.GetFormatedString("AutomaticAccountingEmailBodyNoContent", Company.ComercialDesignation, accountingBF.AccountingExportLog.StartDate.ToShortDateString(), accountingBF.AccountingExportLog.EndDate.ToShortDateString());
                            }

                            //add some information
                            body += System.Environment.NewLine + System.Environment.NewLine + Resource.GetString("DocumentIssueSendDocumentEmailFooter");

                            if (generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML)
                            {
                                // Carriage returns are removed first, so each CRLF pair becomes a
                                // single <br /> instead of leaving stray \r characters in the
                                // HTML.
                                body = body.Replace("\r", ""); //to improve performance
                                body = body.Replace("\n", "<br />");
                            }

                            email.Body = body;

                            // Send Email
                            EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, email, Company);
                        }
                    }

                    log($"Ended processing automatic accounting for day {startDate.ToShortDateString()}, result: {result}");
                }
                catch (System.Exception ex)
                {
                    // Only the exception message is logged, and the day is only retried once
                    // HasWork flags it again.
                    log("Processing automatic accounting error: " + ex.Message);
                }
            }
        }
    }
}
