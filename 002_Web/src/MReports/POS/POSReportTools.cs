using System;
using System.Linq;
using DorneTia;
using Web.ReportTools;
using static Web.BusinessFunctions.BFEndOfDay;

namespace Web.MReports.POS
{
    /// <summary>
    /// What the point-of-sale reports share when they build themselves: the documents of the day
    /// in the report's scope, their values in the local currency, the scope's description, the
    /// layout and the printer's blank lines and paper cut.
    /// </summary>
    public static class POSReportTools
    {
        /// <summary>
        /// Shows the printing error in the page's message panel, and answers true, when the date
        /// box holds text that is no date; an empty box is left to the report.
        /// </summary>
        public static bool RefusesUnreadableDate(WebUIBaseDefinitions Page, System.Web.UI.WebControls.TextBox txtDate, WebUserControls.wucMessagePanel MessagePanel)
        {
            DateTime date;
            if (string.IsNullOrEmpty(txtDate.Text) || DateTime.TryParse(txtDate.Text, out date))
                return false;
            MessagePanel.ShowMessage(Page.Resource.GetString("MessageTitleAttention"), Page.Resource.GetString("ReportErrorPrinting"), false);
            return true;
        }

        /// <summary>
        /// The closed sales documents (of customer document types that add or subtract) dated from
        /// FromDate up to, not including, ToDate, neither deleted nor canceled: those of the
        /// terminal, of its service zone or of all terminals, as the report type says, and only
        /// those of certified document types when OnlySAFTDocuments is set.
        /// </summary>
        public static IQueryable<DocumentHeader> GetDocuments(DorneTiaDataContext CompanyDatabase, TerminalConfiguration TerminalConfiguration, eEndOfDayReportType ReportType, bool OnlySAFTDocuments, DateTime FromDate, DateTime ToDate)
        {
            byte customerEntityType = (byte)eEntityType.Customer;
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentDate >= FromDate && dh.DocumentDate < ToDate &&
                dh.IsClosed == true && dh.IsDeleted == false && dh.IsCanceled == false && dh.DocumentType.EntityType == customerEntityType &&
                (dh.DocumentType.ReportOperationType == eReportOperationType.Add || dh.DocumentType.ReportOperationType == eReportOperationType.Subtract));

            int terminalConfigurationID = TerminalConfiguration.ID, serviceZoneID = TerminalConfiguration.ServiceZoneID;
            if (ReportType == eEndOfDayReportType.Terminal)
                documents = documents.Where(dh => dh.TerminalConfigurationID == terminalConfigurationID);
            else if (ReportType == eEndOfDayReportType.ServiceZone)
                documents = documents.Where(dh => dh.TerminalConfiguration.ServiceZoneID == serviceZoneID);

            if (OnlySAFTDocuments)
                documents = documents.Where(dh => dh.DocumentType.SAFTCode != null && dh.DocumentType.SAFTCode != "");

            return documents;
        }

        /// <summary>
        /// What a document's value is multiplied by in a report: it turns the value into the local
        /// currency (a value in another currency is divided by the document's local currency
        /// price) and is negative when the document type subtracts (a credit note).
        /// </summary>
        public static decimal GetFactor(string ReportOperationType, int DocumentCurrencyID, decimal LocalCurrencyPrice, int LocalCurrencyID)
        {
            decimal sign = ReportOperationType == eReportOperationType.Subtract ? -1 : 1;
            return (DocumentCurrencyID != LocalCurrencyID && LocalCurrencyPrice != 0) ? sign / LocalCurrencyPrice : sign;
        }

        /// <summary>
        /// Whose documents a report holds: the terminal, its service zone or all terminals.
        /// </summary>
        public static string GetReportTypeDescription(cShared Shared, TerminalConfiguration TerminalConfiguration, eEndOfDayReportType ReportType)
        {
            switch (ReportType)
            {
                case eEndOfDayReportType.Terminal:
                    return Shared.Resource.GetString("POSReportTerminal") + " " + TerminalConfiguration.Code;
                case eEndOfDayReportType.ServiceZone:
                    ServiceZone serviceZone = Shared.CompanyDatabase.ServiceZones.Single(sz => sz.ID == TerminalConfiguration.ServiceZoneID);
                    return Shared.Resource.GetString("POSReportServiceZone") + " " + serviceZone.Code + " - " + serviceZone.Designation;
                default:
                    return Shared.Resource.GetString("POSReportTypeGeneral");
            }
        }

        /// <summary>
        /// Loads the layout: the company's custom copy when the caller asks for it, or, when the
        /// caller leaves the source open, when such a copy exists; the application's otherwise.
        /// </summary>
        public static InternalReports.cBaseReport LoadReport(cShared Shared, eReportSource? ReportSource, string ReportFileName)
        {
            bool useCustomVersion = ReportSource.HasValue ? ReportSource.Value == eReportSource.Custom : PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, Shared.Company.Number, ReportFileName);
            return InternalReports.LoadReport(PathTools.GetFullReportName(PathTools.eContentType.ReportsPOS, Shared.Company.Number, ReportFileName, useCustomVersion), Shared.Resource);
        }

        /// <summary>
        /// The company, title, scope and printer content every report shows: the blank lines fed
        /// before the paper is cut and the cut sequence come from the printer driver or, without
        /// one, from the terminal's POS printer settings.
        /// </summary>
        public static void SetCommonContent(cShared Shared, InternalReports.cBaseReport Report, PrinterDriver printerDriver, string TitleResourceID, TerminalConfiguration TerminalConfiguration, eEndOfDayReportType ReportType)
        {
            Report.SetTextBoxContent("txtCompanyComercialDesignation", Shared.Company.ComercialDesignation, false);
            Report.SetTextBoxContent("txtReportTitle", Shared.Resource.GetString(TitleResourceID), false);
            Report.SetTextBoxContent("txtTerminal", GetReportTypeDescription(Shared, TerminalConfiguration, ReportType), false);

            byte skipLines = printerDriver != null ? printerDriver.SkipLines : Shared.TerminalConfiguration.POSPrinterSkipLines;
            string paperCutSequence = printerDriver != null ? printerDriver.PaperCut : Shared.TerminalConfiguration.POSPrinterPaperCutSequence;

            Report.SetTextBoxContent("txtSkipLines", skipLines > 0 ? Global.ReplicateString(Environment.NewLine, skipLines) : "", false);
            if (!String.IsNullOrEmpty(paperCutSequence))
                Report.SetCutPaperASCIISequence(cPeripheralTools.ConvertSequenceToByteArray(paperCutSequence));
        }
    }
}
