/*
 * Web Forms page where a POS user picks a day, terminal or service-zone scope, SAFT filter,
 * template and destination for the totals-by-payment-types report. The first load writes localized
 * calendar texts into a client object named RC and sets the form's defaults; later requests only
 * add styles and scripts. lnkPrint_Click turns the form into a TotalsByPaymentTypesReport and runs
 * GenerateAndPrint. It then either hands printing to the browser or calls
 * parent.PaymentTypeReportClose with the first export URL. When browser-side printing fails, its
 * script posts back through lbErrorPrintingFromClient, whose handler logs the result and shows an
 * error.
 */
using static Web.InternalReports;
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.ReportTools;
using DorneTia;
using System.Data.SqlClient;
using System.Text;
using Web.WebUserControls;
using static Web.BusinessFunctions.BFEndOfDay;

namespace Web.MReports.POS
{
public partial class TotalsByPaymentTypes : Web.WebUIBasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Panel panelFormFields;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Label lblDate;
    protected System.Web.UI.WebControls.TextBox txtDate;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlReportType;
    protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
    protected System.Web.UI.WebControls.Label lblCustomReport;
    protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TROnlySAFTDocuments;
    protected System.Web.UI.WebControls.Label lblOnlySAFTDocuments;
    protected System.Web.UI.WebControls.CheckBox cbOnlySAFTDocuments;
    protected System.Web.UI.WebControls.Label lblSendTo;
    protected System.Web.UI.WebControls.DropDownList ddlSendTo;
    protected System.Web.UI.WebControls.TextBox txtDatePickerFormat;
    protected System.Web.UI.WebControls.LinkButton lnkPrint;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ButtonConfirm;
    protected System.Web.UI.WebControls.HiddenField hfPrintingFromClientResult;
    protected System.Web.UI.WebControls.LinkButton lbErrorPrintingFromClient;
    protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

    public override string PageOptionID { get { return "reportPOSPaymentTypes"; } }

    /// <summary>
    /// Default template name taken from the report class, used to look for a company-specific
    /// custom version of that file.
    /// </summary>
    private string report = TotalsByPaymentTypesReport.ReportFileName;
    private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

    #region Protected methods

    /// <summary>
    /// Attaches a keyboard button to the date field after the base initialization, pairing the
    /// label's client ID with the text box's.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AddKeyboardButton(new string[] { lblDate.ClientID }, new string[] { txtDate.ClientID });
    }

    /// <summary>
    /// Styles and scripts are added on every request, postbacks included. The resource script and
    /// form defaults are set only on the first load, after which view state keeps the control
    /// values.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        AddCSS(CurrentSession.Style.POS);
        AddCSS(CurrentSession.Style.POSNano);
        AddCSS(CurrentSession.Style.POSOverlay);
        AddJS(CurrentSession.Script.POSJQuery);
        AddJS(CurrentSession.Script.POSJQueryManoscroller);
        AddJS(CurrentSession.Script.POSOverthrow);
        AddJS(CurrentSession.Script.POSUtils);

        AddCSS(CurrentSession.Style.POSModal);
        AddJS(CurrentSession.Script.POSABModal);

        AddCSS(CurrentSession.Style.POSjQueryUI);
        AddJS(CurrentSession.Script.JQueryUI);

        if (!IsPostBack)
        {
            // Builds a JavaScript object literal named RC that holds localized calendar and button
            // texts for the client scripts; each entry ends with a comma.
            string resScript = "";

            resScript += "RC = {";

            //Calendar
            resScript += "POSCalendarClose: '" + Resource.GetString("POSCalendarClose") + "',";
            resScript += "POSCalendarPrevious: '" + Resource.GetString("POSCalendarPrevious") + "',";
            resScript += "POSCalendarNext: '" + Resource.GetString("POSCalendarNext") + "',";
            resScript += "POSCalendarToday: '" + Resource.GetString("POSCalendarToday") + "',";
            resScript += "POSCalendarJanuary: '" + Resource.GetString("POSCalendarJanuary") + "',";
            resScript += "POSCalendarFebruary: '" + Resource.GetString("POSCalendarFebruary") + "',";
            resScript += "POSCalendarMarch: '" + Resource.GetString("POSCalendarMarch") + "',";
            resScript += "POSCalendarApril: '" + Resource.GetString("POSCalendarApril") + "',";
            resScript += "POSCalendarMay: '" + Resource.GetString("POSCalendarMay") + "',";
            resScript += "POSCalendarJune: '" + Resource.GetString("POSCalendarJune") + "',";
            resScript += "POSCalendarJuly: '" + Resource.GetString("POSCalendarJuly") + "',";
            resScript += "POSCalendarAugust: '" + Resource.GetString("POSCalendarAugust") + "',";
            resScript += "POSCalendarSetember: '" + Resource.GetString("POSCalendarSetember") + "',";
            resScript += "POSCalendarOctober: '" + Resource.GetString("POSCalendarOctober") + "',";
            resScript += "POSCalendarNovember: '" + Resource.GetString("POSCalendarNovember") + "',";
            resScript += "POSCalendarDecember: '" + Resource.GetString("POSCalendarDecember") + "',";
            resScript += "POSCalendarSmallJanuary: '" + Resource.GetString("POSCalendarSmallJanuary") + "',";
            resScript += "POSCalendarSmallFebruary: '" + Resource.GetString("POSCalendarSmallFebruary") + "',";
            resScript += "POSCalendarSmallMarch: '" + Resource.GetString("POSCalendarSmallMarch") + "',";
            resScript += "POSCalendarSmallApril: '" + Resource.GetString("POSCalendarSmallApril") + "',";
            resScript += "POSCalendarSmallMay: '" + Resource.GetString("POSCalendarSmallMay") + "',";
            resScript += "POSCalendarSmallJune: '" + Resource.GetString("POSCalendarSmallJune") + "',";
            resScript += "POSCalendarSmallJuly: '" + Resource.GetString("POSCalendarSmallJuly") + "',";
            resScript += "POSCalendarSmallAugust: '" + Resource.GetString("POSCalendarSmallAugust") + "',";
            resScript += "POSCalendarSmallSetember: '" + Resource.GetString("POSCalendarSmallSetember") + "',";
            resScript += "POSCalendarSmallOctober: '" + Resource.GetString("POSCalendarSmallOctober") + "',";
            resScript += "POSCalendarSmallNovember: '" + Resource.GetString("POSCalendarSmallNovember") + "',";
            resScript += "POSCalendarSmallDecember: '" + Resource.GetString("POSCalendarSmallDecember") + "',";
            resScript += "POSCalendarSunday: '" + Resource.GetString("POSCalendarSunday") + "',";
            resScript += "POSCalendarMonday: '" + Resource.GetString("POSCalendarMonday") + "',";
            resScript += "POSCalendarTuesday: '" + Resource.GetString("POSCalendarTuesday") + "',";
            resScript += "POSCalendarWednesday: '" + Resource.GetString("POSCalendarWednesday") + "',";
            resScript += "POSCalendarThursday: '" + Resource.GetString("POSCalendarThursday") + "',";
            resScript += "POSCalendarFriday: '" + Resource.GetString("POSCalendarFriday") + "',";
            resScript += "POSCalendarSaturday: '" + Resource.GetString("POSCalendarSaturday") + "',";
            resScript += "POSCalendarSmallSunday: '" + Resource.GetString("POSCalendarSmallSunday") + "',";
            resScript += "POSCalendarSmallMonday: '" + Resource.GetString("POSCalendarSmallMonday") + "',";
            resScript += "POSCalendarSmallTuesday: '" + Resource.GetString("POSCalendarSmallTuesday") + "',";
            resScript += "POSCalendarSmallWednesday: '" + Resource.GetString("POSCalendarSmallWednesday") + "',";
            resScript += "POSCalendarSmallThursday: '" + Resource.GetString("POSCalendarSmallThursday") + "',";
            resScript += "POSCalendarSmallFriday: '" + Resource.GetString("POSCalendarSmallFriday") + "',";
            resScript += "POSCalendarSmallSaturday: '" + Resource.GetString("POSCalendarSmallSaturday") + "',";
            resScript += "POSCalendarSmallWeek: '" + Resource.GetString("POSCalendarSmallWeek") + "',";
            // The current culture's short date pattern, the same pattern ToShortDateString uses to
            // fill txtDate and Convert.ToDateTime uses to read it back, so the picker's text and
            // the server's parse agree.
            resScript += "POSCalendarDateFormat: '" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "',";
            resScript += "POSPrintGiftTicket: '" + Resource.GetString("POSPrintGiftTicket") + "',";

            // A last entry with no comma follows the comma-terminated entries, so the literal ends
            // without a trailing comma.
            resScript += "ar: 'Arabic'";

            resScript += "};";

            // Registered under the key resources with script tags added, on the first load only.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "resources", resScript, true);

            //Actualizar o panel de mensagens
            ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
            ButtonConfirm.InnerText = Resource.GetString("POSMessageBoxOK");

			// The SAFT filter row is shown only for a company whose certification country has
			// SAFT.
			TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
			cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

			txtDate.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();

            // The configured default decides the initial check state, whatever the country.
            cbOnlySAFTDocuments.Checked = this.generalConfiguration.POSReportsDefaultOnlySAFTDocuments;

            this.ViewState["POSPaymentTypeWindowID"] = 0;


            // Check if there is a custom version of the report.
            if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, CurrentSession.Company.Number, report))
            {
                // When a custom template exists for this company, the choice row is shown and the
                // second item is preselected. Otherwise the row is hidden and the first item stays
                // selected. The click handler converts the selected value into the report source.
                customReportRow.Visible = true;
                ddlCustomReport.SelectedIndex = 1;
            }
            else
            {
                customReportRow.Visible = false;
                ddlCustomReport.SelectedIndex = 0;
            }

            // Item values are the byte values of eReportSendTo, which lnkPrint_Click converts back
            // with Convert.ToByte; the screen option maps to File, which exports the report.
            ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.File).ToString()));
            ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
            ddlSendTo.SelectedValue = ((byte)eReportSendTo.File).ToString();

            // "1" stands for service zone and "0" for terminal, the same mapping the click handler
            // reverses.
            ddlReportType.SelectedValue = generalConfiguration.EndOfDayReportType == (byte)eEndOfDayReportType.ServiceZone ? "1" : "0";

			// Passes the date picker's format string from Global to the client through a text box.
			txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
		}
    }

    #endregion

    /// <summary>
    /// Runs the report synchronously for the posted form. When RefusesUnreadableDate returns true,
    /// the click stops before anything is built.
    /// </summary>
    protected void lnkPrint_Click(object sender, EventArgs e)
    {
        if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
            return;

        // The same object is handed to the report through cShared and checked after the run;
        // content in it means printing must be completed by the browser.
        cContentToBeProcessedByClient clientContent = new cContentToBeProcessedByClient();

        // FromDate uses the working date when the box is empty and otherwise Convert.ToDateTime
        // with the current culture. The format is always PDF, and the report type maps "0" to
        // Terminal and any other value to ServiceZone.
        TotalsByPaymentTypesReport TPTReport = new TotalsByPaymentTypesReport(new cShared()
        {
            Resource = this.Resource,
            CompanyDatabase = this.CompanyDatabase,
            Company = this.CurrentSession.Company,
            TerminalConfiguration = this.CurrentSession.TerminalConfiguration,
            Path = this.CurrentSession.Path,
            ApplicationInfo = this.CurrentSession.ApplicationInfo,

            ContentToBeProcessedByClient = clientContent,
            CurrentIP = Global.GetCurrentIPAddress(Request)
        },
        new TotalsByPaymentTypesReport.cFormFields()
        {
            FromDate = string.IsNullOrEmpty(txtDate.Text) ? Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) : Convert.ToDateTime(txtDate.Text),
            ReportSource = (eReportSource)Convert.ToByte(ddlCustomReport.SelectedValue),
            ReportSendTo = (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
            DocumentFormat = eDocumentFormat.Pdf,
            OnlySAFTDocuments = cbOnlySAFTDocuments.Checked,
            ReportType = (eEndOfDayReportType)(ddlReportType.SelectedValue == "0" ? (byte)eEndOfDayReportType.Terminal : (byte)eEndOfDayReportType.ServiceZone)
        });

        // Success is read from ProgressInfo afterwards, and the cause of a failure from
        // LastException.
        TPTReport.GenerateAndPrint();

        // An unfinished or failed run is logged as a fatal error with the report's last exception
        // and shown as a printing error, and the handler stops.
        if (!TPTReport.ProgressInfo.FinishedWithSuccess())
        {
            this.LogTools.Add(LogTools.eType.FatalError, this.Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(TPTReport.LastException, this.Request));
            this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
            return;
        }

        // Client content is handed to Process together with a start script, the hidden field that
        // receives the browser's result, a success script that calls
        // parent.PaymentTypeReportClose, and an error script that posts back through
        // lbErrorPrintingFromClient. The first export URL is passed when there is one, otherwise
        // an empty string, as when printing.
        if (clientContent.HasContent())
        {
            clientContent.Process(this.Page, this.CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", this.hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.PaymentTypeReportClose('" + (TPTReport.FullHTTPExportFilename.Count() > 0 ? TPTReport.FullHTTPExportFilename[0] : "") + "');", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(this.lbErrorPrintingFromClient, "") + ";");
        }
        else
        {
            // Without client content the run is complete on the server, so the parent is called at
            // once through the ScriptManager, which also delivers the script during an
            // asynchronous postback of the update panel.
            ScriptManager.RegisterClientScriptBlock(this, GetType(), "PaymentTypeReportClose", "parent.PaymentTypeReportClose('" + (TPTReport.FullHTTPExportFilename.Count() > 0 ? TPTReport.FullHTTPExportFilename[0] : "") + "');", true);
        }
    }

    /// <summary>
    /// Postback raised by the client error script. The hidden field holds the browser's
    /// HTML-encoded result, which is decoded and parsed into an exception that is logged as a print
    /// error before the generic message is shown.
    /// </summary>
    protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
    {
        cPeripheralTools.cClientResponse response = cPeripheralTools.ParseClientResponse(this.Resource, Server.HtmlDecode(hfPrintingFromClientResult.Value));
        LogTools.Add(LogTools.eType.PrintError, response.Exception.Message, Global.GetFormatedException(response.Exception, this.Page.Request));
        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
    }
}
}
