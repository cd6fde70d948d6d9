namespace Web.API.Model.Reports
{
    /// <summary>
    /// How a report is returned: its data as JSON, or a generated PDF file (PDF: to view, Print: exported for printing).
    /// </summary>
    public enum ReportFormat
    {
        JSON,
        PDF,
        Print
    }
}
