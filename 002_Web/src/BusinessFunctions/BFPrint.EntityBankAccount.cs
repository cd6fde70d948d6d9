/*
 * Builds the list of report changes for a letter about a document paid to an entity's bank
 * account. It sets the letter date, an optional subject header, and a body taken from
 * configuration with its macros filled in. When the body can be split at the payment-table macro,
 * the text before it becomes the message and the text after it becomes the footer. Otherwise the
 * table and footer sections are hidden.
 */
namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {
        #region GetPrintReportChangesFromEntityBankAccount

        public cPrintReportChanges GetPrintReportChangesFromEntityBankAccount
            (ResourceTools.cResource Resource, WebUIBasePage Page, DorneTia.DocumentHeader DocumentHeader,
             MTransactions.DocumentPaymentPrintLetterEntityInfo.cEntityBankDetail entityBankAccount)
        {
            var PrintReportChanges = new cPrintReportChanges();

            // The currency is only used by the macro parsing below.
            var Currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);

            PrintReportChanges.Add("txtLetterDate", Global.GetLongFormattedDate(DocumentHeader.DocumentDate));

            // With no configured subject, both header boxes are hidden, so no title is shown
            // without its text.
            if (!string.IsNullOrEmpty(generalConfiguration.LetterLiquidateDocumentsSubject))
            {
                PrintReportChanges.Add("txtHeaderTitle", Resource.GetString("DocumentPaymentPrintLetterEntityBankDetailHeaderTitle"));
                PrintReportChanges.Add("txtHeaderText", generalConfiguration.LetterLiquidateDocumentsSubject);
            }
            else
            {
                PrintReportChanges.Add(ePrintReportChangeType.HideTextBox, "txtHeaderTitle");
                PrintReportChanges.Add(ePrintReportChangeType.HideTextBox, "txtHeaderText");
            }

            // With no configured body, every table-related section and the message box are hidden,
            // leaving only the date and the header.
            if (string.IsNullOrEmpty(generalConfiguration.LetterLiquidateDocumentsBody))
            {
                PrintReportChanges.Add(ePrintReportChangeType.HideSection, "groupHeader3");
                PrintReportChanges.Add(ePrintReportChangeType.HideSection, "detail");
                PrintReportChanges.Add(ePrintReportChangeType.HideSection, "groupFooter3");
                PrintReportChanges.Add(ePrintReportChangeType.HideSection, "pageFooter");
                PrintReportChanges.Add(ePrintReportChangeType.HideSection, "ReportFooter1");
                PrintReportChanges.Add(ePrintReportChangeType.HideTextBox, "txtMessage");
            }
            else
            {
                var txtMessage = generalConfiguration.LetterLiquidateDocumentsBody;
                var txtFooterText = "";

                // Macros are replaced first, so the split below works on the already substituted
                // text.
                txtMessage = Macros.ParseMacrosForLiquidatedDocuments(DocumentHeader, Currency, entityBankAccount, txtMessage);

                // A false result hides the table sections. Both out values are still assigned, and
                // txtMessage and txtFooterText take whatever the split returns.
                if (!Macros.SplitTextInMacro(Macros.GetMacro(eTextMacro.PaymentTable, Macros.GetLetterLiquidateDocumentsMacros()).Code, txtMessage, out txtMessage, out txtFooterText))
                {
                    PrintReportChanges.Add(ePrintReportChangeType.HideSection, "groupHeader3");
                    PrintReportChanges.Add(ePrintReportChangeType.HideSection, "detail");
                    PrintReportChanges.Add(ePrintReportChangeType.HideSection, "groupFooter3");
                    PrintReportChanges.Add(ePrintReportChangeType.HideSection, "pageFooter");
                    PrintReportChanges.Add(ePrintReportChangeType.HideSection, "ReportFooter1");
                }

                PrintReportChanges.Add("txtMessage", txtMessage);

                // An empty footer, for example when nothing follows the table macro, hides its box
                // instead of printing a blank one.
                if (txtFooterText != "")
                {
                    PrintReportChanges.Add("txtFooterText", txtFooterText);
                }
                else
                {
                    PrintReportChanges.Add(ePrintReportChangeType.HideTextBox, "txtFooterText");
                }
            }

            return PrintReportChanges;
        }
        #endregion

    }
}
