/*
 * Emails a company's remaining electronic-document balance to a configured address on a daily,
 * weekly or monthly schedule. HasWork and Start share the same gate: an SMTP server and a sender
 * address are set, EDI communication is valid, and the single ElectronicDocumentsConfiguration row
 * is active and has a recipient. HasWork adds the schedule test against
 * LastBalanceInformationDate. Start does not repeat that test, so it depends on being called only
 * after HasWork returns true. Start picks a body template from the licensed options, stamps and
 * saves the send date, then sends the email and logs the result.
 */
using System;
using System.Linq;
using System.Text;

using Web.BusinessFunctions;

using DorneTia;
using Microsoft.IdentityModel.Tokens;
using static Web.ResourceTools;
using static Web.Global;
using static Web.cApplicationInfo;
using System.Web.UI.WebControls;

namespace Web.BackgroundWorks
{
    public class ElectronicDocumentsBalanceInformation : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) &&
                !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress) &&
                EDI.Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                // Single() throws when there is no configuration row or more than one. HasWork has
                // no catch, so that exception reaches the caller.
                ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                if (electronicDocumentsConfiguration.BalanceInformationIsActive && !string.IsNullOrEmpty(electronicDocumentsConfiguration.BalanceInformationEmail))
                {
                    if (electronicDocumentsConfiguration.LastBalanceInformationDate.HasValue)
                    {
                        // Each type adds its own interval to the last send time. For example, a
                        // weekly report last sent Monday at 09:00 becomes due only after the next
                        // Monday at 09:00. Monthly uses AddMonths, which clamps to the month's
                        // last day, so the 31st becomes the 30th in a 30-day month. A
                        // BalanceInformationType that matches none of the three values leaves
                        // result false.
                        if ((electronicDocumentsConfiguration.BalanceInformationType == (byte)eElectronicDocumentsBalanceInformationType.Daily && electronicDocumentsConfiguration.LastBalanceInformationDate.Value.AddDays(1) < DateTime.Now) ||
                            (electronicDocumentsConfiguration.BalanceInformationType == (byte)eElectronicDocumentsBalanceInformationType.Weekly && electronicDocumentsConfiguration.LastBalanceInformationDate.Value.AddDays(7) < DateTime.Now) ||
                            (electronicDocumentsConfiguration.BalanceInformationType == (byte)eElectronicDocumentsBalanceInformationType.Monthly && electronicDocumentsConfiguration.LastBalanceInformationDate.Value.AddMonths(1) < DateTime.Now))
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // A balance that has never been sent is due at once.
                        result = true;
                    }
                }
            }

            return result;
        }

        public void Start(cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log)
        {
            if (!string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) &&
                !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress) &&
                EDI.Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                if (electronicDocumentsConfiguration.BalanceInformationIsActive && !string.IsNullOrEmpty(electronicDocumentsConfiguration.BalanceInformationEmail))
                {
                    try
                    {
                        updateStatus(eCompanyBackgroundWorkStatus.ElectronicDocumentsInformingBalance);

                        // SingleOrDefault gives null when there is no balance row. The ?.
                        // operators then pass null counts to the templates instead of throwing.
                        ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();

                        string emailSubject = Resource.GetFormatedString("ElectronicDocumentsBalanceInformationEmailSubject", Company.ComercialDesignation);

                        string emailBody = "";

                        bool ediIsAvailable = EDI.Communication.IsAvailable(ApplicationInfo, CompanyDatabase, eLicenseOptionType.ElectronicDocumentsEDI);
                        bool pdfIsAvailable = EDI.Communication.IsAvailable(ApplicationInfo, CompanyDatabase, eLicenseOptionType.ElectronicDocumentsPDF);

                        // The template follows the license options. Both options give a body with
                        // EDI and PDF counts, a single option gives only its count, and neither
                        // leaves the body empty.
                        if (ediIsAvailable && pdfIsAvailable)
                        {
                            emailBody = Resource.GetFormatedString("ElectronicDocumentsBalanceInformationEmailBody", Company.ComercialDesignation, electronicDocumentsBalance?.EDI, electronicDocumentsBalance?.PDF);
                        }
                        else if (ediIsAvailable)
                        {
                            emailBody = Resource.GetFormatedString("ElectronicDocumentsBalanceInformationEmailBodyEDI", Company.ComercialDesignation, electronicDocumentsBalance?.EDI);
                        }
                        else if(pdfIsAvailable)
                        {
                            emailBody = Resource.GetFormatedString("ElectronicDocumentsBalanceInformationEmailBodyPDF", Company.ComercialDesignation, electronicDocumentsBalance?.PDF);
                        }

                        // The default result is what gets logged when neither option is available.
                        // In that case nothing is sent and LastBalanceInformationDate is not
                        // updated.
                        eEmailSendResult result = eEmailSendResult.IncorrectConfiguration;

                        if (emailBody.HasContent())
                        {
                            // The footer is appended before the HTML conversion, so it is
                            // converted along with the body.
                            emailBody += Resource.GetString("GenericEmailFooter");

                            if (generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML)
                            {
                                emailBody = emailBody.AsHTML();
                            }

                            EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage
                            {
                                From = generalConfiguration.EmailFromAddress,
                                To = electronicDocumentsConfiguration.BalanceInformationEmail,
                                Subject = emailSubject,
                                Body = emailBody,
                                IsHTML = generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML
                            };

                            // The date is saved before sending. A send that fails or throws
                            // therefore still counts as sent, and HasWork waits a full period
                            // before reporting work again.
                            electronicDocumentsConfiguration.LastBalanceInformationDate = DateTime.Now;

                            CompanyDatabase.SubmitChanges();

                            result = EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, emailMessage, Company, out EmailLog emailLog);
                        }

                        log($"Inform electronic documents balance result: {result}");

                    }
                    catch (Exception ex)
                    {
                        // A failure before the date is saved leaves it unchanged, so HasWork
                        // reports the same work on the next cycle.
                        log($"Inform electronic documents balance error: " + ex.Message);
                    }
                }
            }
        }
    }
}
