/*
 * Builds printable reports from two kinds of layout files. LoadReport picks an engine by file
 * extension and returns it behind the common cBaseReport surface: .rpx files go to an
 * ActiveReports wrapper and .w4r files go to the XML-driven text engine Winmax4Report.
 * Winmax4Report parses the XML into a tree of controls. Run lays that tree out into fixed-width
 * text rows with one property cell per column, expanding details sections per data row and foreach
 * blocks per matching stored content. Document renders the rows, and Print hands them with their
 * properties to the peripheral layer. Callers load the layout first, then set texts, visibility,
 * printer driver and data source, then Run, then print or export; printer output that the browser
 * must send can be gathered in cContentToBeProcessedByClient and emitted as page scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;
using System.Web.UI;

namespace Web
{
    /// <summary>
    /// Holds no instance state; it groups the report wrappers, the layout model types, the engine
    /// and the LoadReport factory, plus the two macro constants shared by the engine.
    /// </summary>
    public class InternalReports
    {

        #region Public Classes

        /// <summary>
        /// Collects printer output strings that the browser has to deliver, together with the
        /// connection settings to use. Process turns them into script registrations on an ASP.NET
        /// page so the work starts on the client after the page loads.
        /// </summary>
        public class cContentToBeProcessedByClient
        {
            #region Getters/Setters

            /// <summary>
            /// Connection values are written only by SetConnectionProperties and are read back by
            /// Process when it builds the startup call; ConnectionType is emitted as its numeric
            /// byte value.
            /// </summary>
            public ePeripheralConnectionType ConnectionType { get; private set; }

            public string Address { get; private set; }

            public bool PrintInRawMode { get; private set; }

            public string ScriptToBeExecutedOnSuccess { get; private set; }

            public string ScriptToBeExecutedOnError { get; private set; }

            public string MessageToShowOnError { get; private set; }

            public string MessageToShowOnSuccess { get; private set; }

            /// <summary>
            /// Returns the live list rather than a copy, so items added through it bypass the
            /// empty-string filter in Add.
            /// </summary>
            public List<string> ListContent
            {
                get
                {
                    return listContent;
                }
            }

            #endregion


            #region Private Properties

            /// <summary>
            /// Ordered output strings; Process emits them in this order as elements of one
            /// client-side array.
            /// </summary>
            private List<string> listContent = new List<string>();

            #endregion


            #region API

            /// <summary>
            /// Each call overwrites the previous settings, so when several print jobs add content
            /// to one holder, the last caller's printer address and raw mode are the ones Process
            /// uses.
            /// </summary>
            public void SetConnectionProperties(ePeripheralConnectionType ConnectionType, string Address, bool PrintInRawMode)
            {
                this.ConnectionType = ConnectionType;
                this.Address = Address;
                this.PrintInRawMode = PrintInRawMode;
            }

            /// <summary>
            /// Stores texts and scripts only; Process takes its own script arguments and does not
            /// read these properties.
            /// </summary>
            public void SetMessagesAndScripts(string MessageToShowOnSuccess, string MessageToShowOnError, string ScriptToBeExecutedOnSuccess, string ScriptToBeExecutedOnError)
            {
                this.MessageToShowOnSuccess = MessageToShowOnSuccess;
                this.MessageToShowOnError = MessageToShowOnError;
                this.ScriptToBeExecutedOnSuccess = ScriptToBeExecutedOnSuccess;
                this.ScriptToBeExecutedOnError = ScriptToBeExecutedOnError;
            }

            /// <summary>
            /// Null or empty strings are dropped, so HasContent is true only when at least one real
            /// piece of output was queued.
            /// </summary>
            public void Add(string Content)
            {
                if (!string.IsNullOrEmpty(Content))
                {
                    listContent.Add(Content);
                }
            }

            /// <summary>
            /// True when at least one string was accepted by Add or put into ListContent directly.
            /// </summary>
            public bool HasContent()
            {
                return listContent.Any();
            }

            /// <summary>
            /// Uses DefineFinishedFunctions false, so no PeripheralFinishedExecuting or
            /// PeripheralErrorExecuting blocks are registered by this call; the page must supply
            /// them if they are needed. The given script is run before the processing call starts.
            /// </summary>
            public void Process(Page Page, string PathHTTPScrips, string ScriptToBeExecutedBeforeStarting)
            {
                Process(Page, PathHTTPScrips, null, "", ScriptToBeExecutedBeforeStarting, "", "", false);
            }

            /// <summary>
            /// Defines the finished and error functions and ties the UpdateProgress control into
            /// the startup call; no script runs before starting because an empty string is passed
            /// for it.
            /// </summary>
            public void Process(Page Page, string PathHTTPScrips, UpdateProgress UpdateProgress, string ControlIDForResult, string ScriptToBeExecutedOnSuccess, string ScriptToBeExecutedOnError)
            {
                Process(Page, PathHTTPScrips, UpdateProgress, ControlIDForResult, "", ScriptToBeExecutedOnSuccess, ScriptToBeExecutedOnError);
            }

            /// <summary>
            /// Same as the previous overload but without an UpdateProgress control, so an empty
            /// client id is passed in the startup call, and with a script that runs before
            /// processing starts.
            /// </summary>
            public void Process(Page Page, string PathHTTPScrips, string ScriptToBeExecutedBeforeStarting, string ControlIDForResult, string ScriptToBeExecutedOnSuccess, string ScriptToBeExecutedOnError)
            {
                Process(Page, PathHTTPScrips, null, ControlIDForResult, ScriptToBeExecutedBeforeStarting, ScriptToBeExecutedOnSuccess, ScriptToBeExecutedOnError);
            }

            /// <summary>
            /// Fixes DefineFinishedFunctions to true for the public overloads that take success and
            /// error scripts.
            /// </summary>
            private void Process(Page Page, string PathHTTPScrips, UpdateProgress UpdateProgress, string ControlIDForResult, string ScriptToBeExecutedBeforeStarting, string ScriptToBeExecutedOnSuccess, string ScriptToBeExecutedOnError)
            {
                Process(Page, PathHTTPScrips, UpdateProgress, ControlIDForResult, ScriptToBeExecutedBeforeStarting, ScriptToBeExecutedOnSuccess, ScriptToBeExecutedOnError, true);
            }

            /// <summary>
            /// Registers, in order: one array element per queued string, the Peripheral.js include,
            /// optionally the two result functions, and finally a startup script that calls
            /// PeripheralProcessContent. Registration keys are fixed, so calling Process twice on
            /// the same page keeps only the first include and blocks under each key, while array
            /// declarations accumulate.
            /// </summary>
            private void Process(Page Page, string PathHTTPScrips, UpdateProgress UpdateProgress, string ControlIDForResult, string ScriptToBeExecutedBeforeStarting, string ScriptToBeExecutedOnSuccess, string ScriptToBeExecutedOnError, bool DefineFinishedFunctions)
            {
                // The before-start script must not be null, because Trim is called on it directly;
                // the public overloads pass either a caller value or an empty string.
                ScriptToBeExecutedBeforeStarting = ScriptToBeExecutedBeforeStarting.Trim();

                // A semicolon is appended so the script can be placed straight in front of the
                // PeripheralProcessContent call; for example "showWait()" becomes "showWait();"
                // and the startup text becomes "showWait();PeripheralProcessContent(...);".
                if (!string.IsNullOrEmpty(ScriptToBeExecutedBeforeStarting) && !ScriptToBeExecutedBeforeStarting.EndsWith(";"))
                {
                    ScriptToBeExecutedBeforeStarting += ";";
                }

                // JavaScriptStringEncode with true adds the surrounding double quotes, so each
                // element arrives in the client array ContentToBeProcessedInClient as a quoted
                // string literal with escaped newlines and quotes.
                foreach (var s in listContent)
                {
                    ScriptManager.RegisterArrayDeclaration(Page, "ContentToBeProcessedInClient", HttpUtility.JavaScriptStringEncode(s, true));
                }

                // PathHTTPScrips is concatenated without a separator, so it must already end with
                // one: "/scripts/" gives "/scripts/Peripheral.js".
                ScriptManager.RegisterClientScriptInclude(Page, GetType(), "Peripheral", string.Format("{0}Peripheral.js", PathHTTPScrips));

                // Script blocks are rendered ahead of startup scripts in the page, so both
                // functions are defined before the startup call made at the end of this method.
                if (DefineFinishedFunctions)
                {
                    // When ControlIDForResult is set, the generated function first writes the
                    // response into that element's value and then runs the success script; the id
                    // is inserted between single quotes as given.
                    ScriptManager.RegisterClientScriptBlock(Page, GetType(), "PeripheralFinishedExecuting", @"function PeripheralFinishedExecuting(response)
{
" + (!string.IsNullOrEmpty(ControlIDForResult) ? @"   document.getElementById('" + ControlIDForResult + @"').value=response;
" : "") + ScriptToBeExecutedOnSuccess + @"
}
", true);

                    // Built exactly like the success function, but with the error script as its
                    // body tail.
                    ScriptManager.RegisterClientScriptBlock(Page, GetType(), "PeripheralErrorExecuting", @"function PeripheralErrorExecuting(response)
{
" + (!string.IsNullOrEmpty(ControlIDForResult) ? @"   document.getElementById('" + ControlIDForResult + @"').value=response;
" : "") + ScriptToBeExecutedOnError + @"
}
", true);
                }

                // Produces text such as "a();PeripheralProcessContent('', <connection type as
                // number>, 'PRN1', false);" when the before script is "a();", there is no
                // UpdateProgress control and the address is PRN1. The address is placed inside
                // single quotes as given.
                ScriptManager.RegisterStartupScript(Page, GetType(), "PeripheralProcessContent", string.Format("{0}PeripheralProcessContent('{1}', {2}, '{3}', {4});", ScriptToBeExecutedBeforeStarting, UpdateProgress != null ? UpdateProgress.ClientID : "", (byte)ConnectionType, Address, PrintInRawMode ? "true" : "false"), true);
            }

            #endregion

        }


        /// <summary>
        /// Common surface for both report engines. Every virtual member here is a harmless default
        /// that returns false, an empty string, null or does nothing, so callers can invoke any
        /// member on either engine; a false result means the engine does not support the call or
        /// did not find the control.
        /// </summary>
        public abstract class cBaseReport : IDisposable
        {
            protected DorneTia.DorneTiaDataContext CompanyDatabase;

            /// <summary>
            /// Created in the base constructor, which every subclass constructor runs implicitly,
            /// so all engines have it even when built around an existing report object.
            /// </summary>
            protected ReportTools.ReportMethods reportMethods;

            /// <summary>
            /// Raw layout text captured by LoadLayout; HasValidSignature checks this text, so a
            /// layout must be loaded before the signature check means anything.
            /// </summary>
            public string FileContent = "";
            /// <summary>
            /// Set by LoadReport to the filename that decided the engine type.
            /// </summary>
            public string ReportFilename = "";

            public cBaseReport()
            {
                reportMethods = new ReportTools.ReportMethods();
            }

            /// <summary>
            /// Text-box reads and writes share this name-based model across both engines; unknown
            /// names yield an empty string here and false in the setters.
            /// </summary>
            public virtual string GetTextBoxContent(string TextBoxName)
            {
                return "";
            }

            public virtual bool SetLabelContent(string Name, string Content)
            {
                return false;
            }

            public virtual bool SetLabelVisibility(string Name, bool Visible)
            {
                return false;
            }

            /// <summary>
            /// When changeVisibility is true, engines that support it also show or hide the control
            /// depending on whether Content has content.
            /// </summary>
            public virtual bool SetTextBoxContent(string Name, string Content, bool changeVisibility = false)
            {
                return false;
            }

            public virtual bool SetTextBoxVisibility(string Name, bool Visible)
            {
                return false;
            }

            public virtual bool SetImageContent(string Name, System.Data.Linq.Binary Content)
            {
                return false;
            }

            public virtual bool SetImageVisibility(string Name, bool Visible)
            {
                return false;
            }

            /// <summary>
            /// Only the text engine uses this; it stores the sequence on every paper-cut control in
            /// the layout.
            /// </summary>
            public virtual bool SetCutPaperASCIISequence(byte[] ASCIISequence)
            {
                return false;
            }

            public virtual bool SetCrossSectionBoxVisibility(string Name, bool Visible)
            {
                return false;
            }

            public virtual bool SetLineVisibility(string Name, bool Visible)
            {
                return false;
            }

            public virtual bool SetBarCodeStyle(string Name, eLabelsBarCodeType BarCodeType)
            {
                return false;
            }

            /// <summary>
            /// Overrides may replace the decimal and group separators used by sum and calc macros;
            /// the base and the ActiveReports engine ignore the call.
            /// </summary>
            public virtual void SetReportSettingsNumberFormat(string numberFormatDecimalSeparator, string numberFormatGroupSeparator)
            {
            }

            public virtual bool HasControl(string Name)
            {
                return false;
            }

            public virtual void Restart()
            {
            }

            public virtual void SetDataSource(Object DataSource)
            {
            }

            public virtual bool SetSectionVisibility(string Name, bool Visible)
            {
                return false;
            }

            public virtual void LoadLayout(byte[] content)
            {
            }

            public virtual void LoadLayout(string Filename)
            {
            }

            public virtual void Run()
            {
            }

            /// <summary>
            /// The print members report failure by returning the exception instead of throwing it;
            /// null means success or, in this base class, that nothing was attempted.
            /// </summary>
            public virtual Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, string PrinterName, string CurrentIP)
            {
                return null;
            }

            public virtual Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP)
            {
                return null;
            }

            /// <summary>
            /// The ref holder lets an engine queue output that the browser must send; engines that
            /// print directly leave it untouched.
            /// </summary>
            public virtual Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP, ref cContentToBeProcessedByClient ContentToBeProcessedByClient)
            {
                return null;
            }

            public virtual void SetPrinterName(string PrinterName)
            {
            }

            public virtual void SetPrinterDriver(DorneTia.PrinterDriver printerDriver)
            {
            }

            /// <summary>
            /// Export results are read afterwards through GetFullDiskExportFilename and
            /// GetFullHTTPExportFilename, so those getters only make sense after this call.
            /// </summary>
            public virtual Exception ExportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, ReportTools.eDocumentFormat exportType, short previewZoom, string reportName, int terminalCode, string uniqueID)
            {
                return null;
            }

            /// <summary>
            /// Neither engine in this file overrides this overload, so it always returns null for
            /// them.
            /// </summary>
            public virtual Exception ExportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, ReportTools.eDocumentFormat exportType, short previewZoom, string reportName, byte[] reportContent, int terminalCode, string uniqueID)
            {
                return null;
            }

            public virtual string GetFullDiskExportFilename()
            {
                return "";
            }

            public virtual string GetFullHTTPExportFilename()
            {
                return "";
            }

            public virtual void SetResource(ResourceTools.cResource Resource)
            {
            }

            public virtual void Dispose()
            {
            }

            /// <summary>
            /// Only the text engine can report client-side content; the default reports none.
            /// </summary>
            public virtual bool HasContentToBeProcessedByClient()
            {
                return false;
            }

            public virtual String GetContentToBeProcessedByClient()
            {
                return "";
            }

            /// <summary>
            /// Checks the raw text kept in FileContent, not the parsed report.
            /// </summary>
            public bool HasValidSignature()
            {
                return reportMethods.HasValidSignature(FileContent);
            }
        }


        /// <summary>
        /// Adapter over an ActiveReports report. Control operations go through the shared
        /// ReportTools helper, while number-format settings, paper-cut sequences and client-side
        /// content are not supported and return their neutral values.
        /// </summary>
        public class cActiveReport : cBaseReport
        {
            /// <summary>
            /// Set to null by Dispose, after which the other members must not be called.
            /// </summary>
            private DataDynamics.ActiveReports.ActiveReport Report;

            public cActiveReport()
            {
                Report = new DataDynamics.ActiveReports.ActiveReport();
            }

            /// <summary>
            /// Wraps a report built elsewhere; the base constructor still runs and creates
            /// reportMethods.
            /// </summary>
            public cActiveReport(DataDynamics.ActiveReports.ActiveReport Report)
            {
                this.Report = Report;
            }

            /// <summary>
            /// Exposes the wrapped report for callers that need engine-specific features.
            /// </summary>
            public DataDynamics.ActiveReports.ActiveReport GetReport()
            {
                return Report;
            }

            public override string GetTextBoxContent(string TextBoxName)
            {
                return reportMethods.GetReportTextBoxContent(Report, TextBoxName);
            }

            public override bool SetLabelContent(string Name, string Content)
            {
                return reportMethods.SetReportLabelContent(Report, Name, Content);
            }

            public override bool SetLabelVisibility(string Name, bool Visible)
            {
                return reportMethods.SetControlVisibility(Report, Name, Visible);
            }

            public override bool SetTextBoxContent(string Name, string Content, bool changeVisibility = false)
            {
                return reportMethods.SetReportTextBoxContent(Report, Name, Content, changeVisibility);
            }

            public override bool SetTextBoxVisibility(string Name, bool Visible)
            {
                return reportMethods.SetControlVisibility(Report, Name, Visible);
            }

            public override bool SetImageContent(string Name, System.Data.Linq.Binary Content)
            {
                return reportMethods.SetReportImageContent(Report, Name, Content);
            }

            public override bool SetImageVisibility(string Name, bool Visible)
            {
                return reportMethods.SetControlVisibility(Report, Name, Visible);
            }

            public override bool SetCutPaperASCIISequence(byte[] ASCIISequence)
            {
                return false;
            }

            public override bool SetCrossSectionBoxVisibility(string Name, bool Visible)
            {
                return reportMethods.SetControlVisibility(Report, Name, Visible);
            }

            public override bool SetLineVisibility(string Name, bool Visible)
            {
                return reportMethods.SetControlVisibility(Report, Name, Visible);
            }

            public override bool SetBarCodeStyle(string Name, eLabelsBarCodeType BarCodeType)
            {
                return reportMethods.SetBarCodeStyle(Report, Name, BarCodeType);
            }

            public override void SetReportSettingsNumberFormat(string numberFormatDecimalSeparator, string numberFormatGroupSeparator)
            {
            }

            public override bool HasControl(string Name)
            {
                return reportMethods.HasControl(Report, Name);
            }

            public override void Restart()
            {
                Report.Restart();
            }

            public override void SetDataSource(Object DataSource)
            {
                Report.DataSource = DataSource;
            }

            public override bool SetSectionVisibility(string Name, bool Visible)
            {
                return reportMethods.SetReportSectionVisibility(Report, Name, Visible);
            }

            /// <summary>
            /// The bytes are read twice through two separate MemoryStreams because the StreamReader
            /// disposes its stream when its using block ends. The first pass decodes the bytes to
            /// text for FileContent, and the second pass gives the XML reader a fresh stream
            /// positioned at the start.
            /// </summary>
            public override void LoadLayout(byte[] Content)
            {
                // StreamReader detects a byte order mark and otherwise decodes as UTF-8.
                using (StreamReader reader = new StreamReader(new MemoryStream(Content)))
                {
                    FileContent = reader.ReadToEnd();
                }

                Report.LoadLayout(System.Xml.XmlReader.Create(new MemoryStream(Content)));
            }

            /// <summary>
            /// The file is read once into FileContent and then parsed from that same string, so the
            /// text kept for signature checks and the loaded layout always come from one read.
            /// </summary>
            public override void LoadLayout(string Filename)
            {
                FileContent = System.IO.File.ReadAllText(Filename);
                Report.LoadLayout(System.Xml.XmlReader.Create(new StringReader(FileContent)));
            }

            public override void Run()
            {
                Report.Run(false);
            }

            /// <summary>
            /// All three print overloads ignore the database, terminal and connection arguments and
            /// print by printer name only, so this engine never fills a
            /// ContentToBeProcessedByClient holder.
            /// </summary>
            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, string PrinterName, string CurrentIP)
            {
                return reportMethods.printRpt(Report, PrinterName);
            }

            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP)
            {
                return reportMethods.printRpt(Report, PrinterName);
            }

            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP, ref cContentToBeProcessedByClient ContentToBeProcessedByClient)
            {
                return reportMethods.printRpt(Report, PrinterName);
            }

            /// <summary>
            /// LoadReport calls this with an empty name right after loading the layout.
            /// </summary>
            public override void SetPrinterName(string PrinterName)
            {
                Report.Document.Printer.PrinterName = PrinterName;
            }

            /// <summary>
            /// Passes this wrapper to the helper, which drives the export through the cBaseReport
            /// surface and then exposes the produced file names through its two properties.
            /// </summary>
            public override Exception ExportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, ReportTools.eDocumentFormat exportType, short previewZoom, string reportName, int terminalCode, string uniqueID)
            {
                return reportMethods.exportRpt(Company, TerminalConfiguration, SessionPath, SendTo, exportType, previewZoom, this, reportName, terminalCode, uniqueID);
            }

            public override string GetFullDiskExportFilename()
            {
                return reportMethods.FullDiskExportFilename;
            }

            public override string GetFullHTTPExportFilename()
            {
                return reportMethods.FullHTTPExportFilename;
            }

            public override void SetResource(ResourceTools.cResource Resource)
            {
                ResourceTools.SetResource(Resource, Report);
            }

            /// <summary>
            /// Disposes the report's Document before the report itself and then clears the
            /// reference, so a second Dispose call does nothing.
            /// </summary>
            public override void Dispose()
            {
                if (Report!=null)
                {
                    if (Report.Document!=null)
                    {
                        Report.Document.Dispose();
                    }

                    Report.Dispose();
                    Report = null;
                }
            }

            public override bool HasContentToBeProcessedByClient()
            {
                return false;
            }

            public override String GetContentToBeProcessedByClient()
            {
                return "";
            }

        }


        /// <summary>
        /// Thin adapter that forwards to Winmax4Report. In that engine labels and text boxes are
        /// the same kind of control and sections are ordinary controls, so every visibility setter
        /// maps to SetControlVisibility.
        /// </summary>
        public class cWinmax4Report : cBaseReport
        {
            /// <summary>
            /// The engine instance also holds the laid-out document after Run.
            /// </summary>
            private InternalReports.Winmax4Report Report;

            public cWinmax4Report()
            {
                Report = new InternalReports.Winmax4Report();
            }

            public cWinmax4Report(InternalReports.Winmax4Report Report)
            {
                this.Report = Report;
            }

            public InternalReports.Winmax4Report GetReport()
            {
                return Report;
            }

            /// <summary>
            /// Registers the driver's style on and off sequences and may supply the character
            /// mapping; this must happen before Run for the sequences to appear in the output.
            /// </summary>
            public override void SetPrinterDriver(DorneTia.PrinterDriver printerDriver)
            {
                Report.SetPrinterDriver(printerDriver);
            }

            public override string GetTextBoxContent(string TextBoxName)
            {
                // Returns the label's current Text, or an empty string when no label has that ID.
                return Report.GetLabelText(TextBoxName);
            }

            public override bool SetLabelContent(string Name, string Content)
            {
                // A false result does not mean the text was dropped: the engine keeps text for
                // unknown IDs so foreach blocks and labeltext macros can use it later.
                return Report.SetLabelText(Name, Content, false);
            }

            public override bool SetLabelVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            public override bool SetTextBoxContent(string Name, string Content, bool changeVisibility = false)
            {
                return Report.SetLabelText(Name, Content, changeVisibility);
            }

            public override bool SetTextBoxVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            public override bool SetImageContent(string Name, System.Data.Linq.Binary Content)
            {
                return Report.SetImageContent(Name, Content);
            }

            public override bool SetImageVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            public override bool SetCutPaperASCIISequence(byte[] ASCIISequence)
            {
                return Report.SetCutPaperASCIISequence(ASCIISequence);
            }

            public override bool SetCrossSectionBoxVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            public override bool SetLineVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            public override void SetReportSettingsNumberFormat(string numberFormatDecimalSeparator, string numberFormatGroupSeparator)
            {
                Report.SetReportSettingsNumberFormat(numberFormatDecimalSeparator, numberFormatGroupSeparator);
            }

            /// <summary>
            /// Found when any control in the tree, not just a label, has this ID.
            /// </summary>
            public override bool HasControl(string Name)
            {
                return Report.GetControlByID(Name) != null;
            }

            public override void SetDataSource(Object DataSource)
            {
                Report.DataSource = DataSource;
            }

            /// <summary>
            /// Sections are looked up by ID like every other control.
            /// </summary>
            public override bool SetSectionVisibility(string Name, bool Visible)
            {
                return Report.SetControlVisibility(Name, Visible);
            }

            /// <summary>
            /// The byte overload decodes the bytes into FileContent with a StreamReader and then
            /// hands the same bytes to the engine, which parses them as XML.
            /// </summary>
            public override void LoadLayout(byte[] Content)
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(Content)))
                {
                    FileContent = reader.ReadToEnd();
                }

                Report.LoadLayout(Content);
            }

            public override void LoadLayout(string Filename)
            {
                FileContent = System.IO.File.ReadAllText(Filename);
                Report.LoadLayout(Filename);
            }

            public override void Run()
            {
                Report.Run();
            }

            /// <summary>
            /// Prints with defaults: terminal configuration 0, a local connection processed by the
            /// server, no address and no raw mode.
            /// </summary>
            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, string PrinterName, string CurrentIP)
            {
                return PrintRpt(CompanyDatabase, 0, PrinterName, ePeripheralConnectionType.Local, ePeripheralProcessedBy.Server, "", false, CurrentIP);
            }

            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP)
            {
                return Report.Print(CompanyDatabase, TerminalConfigurationID, PrinterName, peripheralConnectionType, peripheralProcessedBy, PrinterAddress, printInRawMode, CurrentIP);
            }

            /// <summary>
            /// The ref holder is passed through so the engine can queue content when the job must
            /// be finished by the browser.
            /// </summary>
            public override Exception PrintRpt(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string PrinterName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string PrinterAddress, bool printInRawMode, string CurrentIP, ref cContentToBeProcessedByClient ContentToBeProcessedByClient)
            {
                return Report.Print(CompanyDatabase, TerminalConfigurationID, PrinterName, peripheralConnectionType, peripheralProcessedBy, PrinterAddress, printInRawMode, CurrentIP, ref ContentToBeProcessedByClient);
            }

            /// <summary>
            /// Export uses the same helper as the ActiveReports adapter; the engine is reached
            /// through this wrapper's cBaseReport members.
            /// </summary>
            public override Exception ExportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, ReportTools.eDocumentFormat exportType, short previewZoom, string reportName, int terminalCode, string uniqueID)
            {
                return reportMethods.exportRpt(Company, TerminalConfiguration, SessionPath, SendTo, exportType, previewZoom, this, reportName, terminalCode, uniqueID);
            }

            public override string GetFullDiskExportFilename()
            {
                return reportMethods.FullDiskExportFilename;
            }

            public override string GetFullHTTPExportFilename()
            {
                return reportMethods.FullHTTPExportFilename;
            }

            /// <summary>
            /// The resource is kept on the engine first so resource macros can look up strings
            /// during Run, and then applied to the layout through ResourceTools.
            /// </summary>
            public override void SetResource(ResourceTools.cResource Resource)
            {
                this.Report.Resource = Resource;
                ResourceTools.SetResource(Resource, this.Report);
            }

            /// <summary>
            /// Forwards to the engine, whose Dispose currently releases nothing.
            /// </summary>
            public override void Dispose()
            {
                Report.Dispose();
            }

            /// <summary>
            /// Both client-content members report the engine's own content string, which is
            /// separate from the cContentToBeProcessedByClient holder filled by Print.
            /// </summary>
            public override bool HasContentToBeProcessedByClient()
            {
                return Report.HasContentToBeProcessedByClient();
            }

            public override String GetContentToBeProcessedByClient()
            {
                return Report.GetContentToBeProcessedByClient();
            }
        }


        /// <summary>
        /// Per data-row flags computed in a first pass over a details section's data source before
        /// any row is drawn; RowNumber is the row's index in that pass and is used to reach the
        /// previous row's entry.
        /// </summary>
        class cWinmax4ReportDetailProperties
        {
            public int RowNumber;
            public string HeaderKey = "";
            public string FooterKey = "";
            public bool HeaderIsVisible = true;
            public bool FooterIsVisible = true;
            public bool IsFirstRow;
            public bool IsLastRow;
        }


        /// <summary>
        /// Base for control values that keep their raw text, so a value can hold a macro string
        /// until it is evaluated.
        /// </summary>
        public class cControlType
        {
            public string Content = "";
        }


        public class cBoolType : cControlType
        {
            public bool Value { get; private set; }

            /// <summary>
            /// Goes through Set(bool), so Content becomes "True" or "False".
            /// </summary>
            public cBoolType(bool value)
            {
                Set(value);
            }

            /// <summary>
            /// Copies both fields into a new instance, so later Set calls on the copy never change
            /// the source; the control copy constructor and snapshot restore rely on this.
            /// </summary>
            public cBoolType(cBoolType boolType)
            {
                this.Content = boolType.Content;
                this.Value = boolType.Value;
            }

            /// <summary>
            /// bool.TryParse accepts "true" or "false" in any letter case; anything else, including
            /// unresolved macros or null, leaves Value false while Content keeps the text.
            /// </summary>
            public void Set(string content)
            {
                this.Content = content;
                bool v;
                bool.TryParse(content, out v);
                this.Value = v;
            }

            /// <summary>
            /// Overwrites Content too, so any macro text previously held is lost.
            /// </summary>
            public void Set(bool value)
            {
                this.Content = value.ToString();
                this.Value = value;
            }
        }


        /// <summary>
        /// Text style for one character cell or for the whole report. Font name and color are empty
        /// and every flag is false when the style is unset.
        /// </summary>
        public class cWinmax4ReportPropertiesStyle
        {
            public string FontName = "";
            public int FontSize;
            public string Color = "";
            public bool Bold;
            public bool Italic;
            public bool Smooth;
            public bool DoubleWidth;
            public bool DoubleHeight;
            public bool CustomFormat;
            public bool Reverse;
            public bool Underlined;
            public bool Strikeout;

            /// <summary>
            /// True when any field differs from its default; a style with only FontSize 12 counts
            /// as defined.
            /// </summary>
            public bool IsDefined()
            {
                return !string.IsNullOrEmpty(FontName) || FontSize > 0 || !string.IsNullOrEmpty(Color) || Bold || Italic || Smooth || DoubleWidth || DoubleHeight || CustomFormat || Reverse || Underlined || Strikeout;
            }

            /// <summary>
            /// A null argument is compared as a default style, so an unset style equals null; Run
            /// relies on this when the first styled cell of a row is compared with no previous
            /// style.
            /// </summary>
            public bool IsEqual(cWinmax4ReportPropertiesStyle Style)
            {
                if (Style == null)
                {
                    Style = new cWinmax4ReportPropertiesStyle();
                }

                return FontName == Style.FontName && FontSize == Style.FontSize && Color == Style.Color && Bold == Style.Bold && Italic == Style.Italic && Smooth == Style.Smooth && DoubleWidth == Style.DoubleWidth && DoubleHeight == Style.DoubleHeight && CustomFormat == Style.CustomFormat && Reverse == Style.Reverse && Underlined == Style.Underlined && Strikeout == Style.Strikeout;
            }

            /// <summary>
            /// Merges rather than replaces: flags can only be switched on and are never turned off,
            /// and the font name and color are taken only when non-empty. For example, a cell
            /// already bold that receives a non-bold italic style ends up bold and italic.
            /// </summary>
            public void CopyFrom(cWinmax4ReportPropertiesStyle Style)
            {
                // Font size is copied only together with a non-empty font name, so a source with
                // size 12 but no font name leaves this size unchanged.
                if (!string.IsNullOrEmpty(Style.FontName))
                {
                    this.FontName = Style.FontName;
                    this.FontSize = Style.FontSize;
                }

                if (!string.IsNullOrEmpty(Style.Color))
                {
                    this.Color = Style.Color;
                }

                if (Style.Bold)
                {
                    this.Bold = true;
                }

                if (Style.Italic)
                {
                    this.Italic = true;
                }

                if (Style.Smooth)
                {
                    this.Smooth = true;
                }

                if (Style.DoubleWidth)
                {
                    this.DoubleWidth = true;
                }

                if (Style.DoubleHeight)
                {
                    this.DoubleHeight = true;
                }

                if (Style.CustomFormat)
                {
                    this.CustomFormat = true;
                }

                if (Style.Reverse)
                {
                    this.Reverse = true;
                }

                if (Style.Underlined)
                {
                    this.Underlined = true;
                }

                if (Style.Strikeout)
                {
                    this.Strikeout = true;
                }
            }
        }


        /// <summary>
        /// Properties attached to one character cell of a laid-out row; the printer layer receives
        /// an array of these per row along with the text.
        /// </summary>
        public class cWinmax4ReportProperties
        {
            public cWinmax4ReportPropertiesStyle Style = new cWinmax4ReportPropertiesStyle();
            public byte[] ImageContent = null;
            public eWinmax4ReportImageResize ImageResize = eWinmax4ReportImageResize.Automatic;
            public byte ImageResizeValue = 0;
            /// <summary>
            /// Four margins in the order top, right, bottom, left, matching
            /// cWinmax4ReportImage.Margins.
            /// </summary>
            public byte[] ImageMargins = new byte[4];
            public byte ImageMarginTop { get { return ImageMargins[0]; } }
            public byte ImageMarginRight { get { return ImageMargins[1]; } }
            public byte ImageMarginBottom { get { return ImageMargins[2]; } }
            public byte ImageMarginLeft { get { return ImageMargins[3]; } }
            /// <summary>
            /// Raw bytes sent for a paper cut; set together with CutPaper when a cut control is
            /// laid out.
            /// </summary>
            public byte[] ASCIISequence;
            public bool CutPaper;
            public string CustomContentBefore = "";
            public string CustomContentAfter = "";

            /// <summary>
            /// The custom content strings are not considered, so a cell holding only style change
            /// sequences but no defined style counts as empty.
            /// </summary>
            public bool HasContent()
            {
                return Style.IsDefined() || ImageContent != null || ASCIISequence != null || CutPaper;
            }

            /// <summary>
            /// The style is merged through the style's CopyFrom, while every other field is
            /// overwritten, including with null. Arrays are assigned by reference and not copied,
            /// and the custom content strings are left as they were.
            /// </summary>
            public void CopyFrom(cWinmax4ReportProperties Properties)
            {
                this.Style.CopyFrom(Properties.Style);
                this.ImageContent = Properties.ImageContent;
                this.ImageResize = Properties.ImageResize;
                this.ImageResizeValue = Properties.ImageResizeValue;
                this.ImageMargins = Properties.ImageMargins;
                this.ASCIISequence = Properties.ASCIISequence;
                this.CutPaper = Properties.CutPaper;
            }
        }


        /// <summary>
        /// Report-wide settings filled from the layout's settings node, with the defaults below for
        /// anything the layout omits.
        /// </summary>
        public class cWinmax4ReportSettings
        {
            /// <summary>
            /// PDF margins are only parsed and stored here.
            /// </summary>
            public int PDFMarginTop = 10;
            public int PDFMarginLeft = 0;
            /// <summary>
            /// Null means no version was declared, which selects the latest macro parser.
            /// </summary>
            public System.Version EngineVersion = null;
            /// <summary>
            /// Row width in characters; it sizes every row and property array and clips label
            /// widths during parsing.
            /// </summary>
            public int MaximumTextColumns = 40;
            public cWinmax4ReportPropertiesStyle Style = new cWinmax4ReportPropertiesStyle();
            /// <summary>
            /// Null means the layout did not choose a mapping, which lets SetPrinterDriver supply
            /// one; a mapping set by the layout is kept.
            /// </summary>
            public ePrinterDriverCharacterMapping? CharacterMapping = null;
            public string FormatCulture = "";
            /// <summary>
            /// Becomes false only through SetReportSettingsNumberFormat, after which the sum macros
            /// rewrite their separators with the two values below.
            /// </summary>
            public bool UsingDefaultNumberFormat = true;
            public string NumberFormatDecimalSeparator = "";
            public string NumberFormatGroupSeparator = "";

            /// <summary>
            /// Starts with the separators of the current thread's culture; a FormatCulture in the
            /// layout replaces them during parsing.
            /// </summary>
            public cWinmax4ReportSettings()
            {
                NumberFormatDecimalSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                NumberFormatGroupSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
            }
        }


        /// <summary>
        /// Snapshot of the fields that layout processing changes on a control, restored before each
        /// data row or foreach item.
        /// </summary>
        class cWinmax4ReportOriginalControl
        {
            public string ID;
            public cBoolType Visible;
            public string ControlID;
            public string Text;
            public string Format;
        }


        /// <summary>
        /// Node of the parsed layout tree. UniqueID is assigned in document order during parsing
        /// and stays fixed, so it keys the snapshots even when scripts or dynamic parameters change
        /// ID.
        /// </summary>
        public class cWinmax4ReportControl
        {
            public cWinmax4ReportControl ParentControl = null;
            public int UniqueID = 0;
            public string ID = "";
            public cBoolType Visible = new cBoolType(true);
            public int X = 0;
            public int Y = 0;
            public int Width = 0;
            public int Height = 0;
            public List<cWinmax4ReportControl> ChildControls = new List<cWinmax4ReportControl>();
            /// <summary>
            /// Snapshot of all descendants taken by KeepOriginalContent, keyed by UniqueID.
            /// </summary>
            private Dictionary<int, cWinmax4ReportOriginalControl> dicOriginal = new Dictionary<int, cWinmax4ReportOriginalControl>();

            /// <summary>
            /// Used for the root and for the generic node built for every XML element before it is
            /// converted to its typed class.
            /// </summary>
            public cWinmax4ReportControl(int uniqueID)
            {
                this.UniqueID = uniqueID;
            }

            /// <summary>
            /// Converts a generic parsed node into its typed subclass. Children are not copied, and
            /// the new instance gets an empty child list that LoadNodes fills afterwards.
            /// </summary>
            public cWinmax4ReportControl(cWinmax4ReportControl baseControl)
            {
                this.UniqueID = baseControl.UniqueID;
                this.ParentControl = baseControl.ParentControl;
                this.ID = baseControl.ID;
                this.Visible = new cBoolType(baseControl.Visible);
                this.X = baseControl.X;
                this.Y = baseControl.Y;
                this.Width = baseControl.Width;
                this.Height = baseControl.Height;
            }

            /// <summary>
            /// Keeps insertion order, which is the layout's document order and the order of
            /// processing.
            /// </summary>
            public void AddChild(cWinmax4ReportControl Control)
            {
                this.ChildControls.Add(Control);
            }

            /// <summary>
            /// Snapshots every descendant, not the control itself; Clear first means repeated calls
            /// replace the snapshot instead of failing on duplicate keys.
            /// </summary>
            public void KeepOriginalContent()
            {
                dicOriginal.Clear();

                if (ChildControls.Any())
                {
                    KeepOriginalContent(ChildControls);
                }
            }

            /// <summary>
            /// Dictionary.Add relies on UniqueIDs being distinct within the subtree, which the
            /// single counter used during parsing provides.
            /// </summary>
            private void KeepOriginalContent(List<cWinmax4ReportControl> controls)
            {
                foreach (var control in controls)
                {
                    // Visible is stored as the same instance; restore wraps it in a new cBoolType
                    // so later Set calls on the control do not alter the snapshot.
                    var originalControl = new cWinmax4ReportOriginalControl() { ID = control.ID, Visible = control.Visible };
                    dicOriginal.Add(control.UniqueID, originalControl);

                    // Only ID, visibility, label Text and Format, and foreach ControlID are saved.
                    // X, Y, Width and Height are not, so position changes made while laying out
                    // one row remain for the next.
                    if (control is cWinmax4ReportLabel)
                    {
                        originalControl.Text = ((cWinmax4ReportLabel)control).Text;
                        originalControl.Format = ((cWinmax4ReportLabel)control).Format;
                    }

                    if (control is cWinmax4ReportForeach)
                    {
                        originalControl.ControlID = ((cWinmax4ReportForeach)control).ControlID;
                    }

                    // Recursion covers the whole subtree, so nested foreach and header controls
                    // are included in this snapshot as well.
                    if (control.ChildControls.Any())
                    {
                        KeepOriginalContent(control.ChildControls);
                    }
                }
            }

            /// <summary>
            /// Puts back the values saved by the last KeepOriginalContent call; details sections
            /// call it before each data row and foreach controls before each item.
            /// </summary>
            public void RestoreOriginalContent()
            {
                if (ChildControls.Any())
                {
                    RestoreOriginalContent(ChildControls);
                }
            }

            /// <summary>
            /// Controls without a snapshot entry keep their current values, but the walk still
            /// descends into their children.
            /// </summary>
            private void RestoreOriginalContent(List<cWinmax4ReportControl> controls)
            {
                foreach (var control in controls)
                {
                    cWinmax4ReportOriginalControl originalControl;

                    // The snapshot is reused, not consumed, so it can be restored once per data
                    // row.
                    if (dicOriginal.TryGetValue(control.UniqueID, out originalControl))
                    {
                        control.ID = originalControl.ID;
                        // A new cBoolType is built from the saved one so Set calls made during
                        // this row stay off the snapshot.
                        control.Visible = new cBoolType(originalControl.Visible);

                        if (control is cWinmax4ReportLabel)
                        {
                            ((cWinmax4ReportLabel)control).Text = originalControl.Text;
                            ((cWinmax4ReportLabel)control).Format = originalControl.Format;
                        }

                        if (control is cWinmax4ReportForeach)
                        {
                            ((cWinmax4ReportForeach)control).ControlID = originalControl.ControlID;
                        }
                    }

                    // Children are restored even when the parent had no entry.
                    if (control.ChildControls.Any())
                    {
                        RestoreOriginalContent(control.ChildControls);
                    }
                }
            }
        }


        /// <summary>
        /// Horizontal rule drawn as Width dash characters on a single row.
        /// </summary>
        public class cWinmax4ReportLine : cWinmax4ReportControl
        {
            public eWinmax4ReportLineStyle Style;

            public cWinmax4ReportLine(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Text control. Wrapping, alignment, growth and shrinking are applied by ProcessControls,
        /// and the label's Properties are copied into every cell it writes.
        /// </summary>
        public class cWinmax4ReportLabel : cWinmax4ReportControl
        {
            public eWinmax4ReportLabelAlign Align;
            /// <summary>
            /// Internal labels are never drawn; they can still hold values read by macros such as
            /// labeltext, calc and sumvalue.
            /// </summary>
            public bool Internal = false;
            public eContentType Type = eContentType.Text;
            public string Text = "";
            public string DataField = "";
            /// <summary>
            /// CanGrow lets the label take more rows than Height when wrapped text needs them;
            /// CanShrink lets it take fewer and also drops trailing empty rows.
            /// </summary>
            public bool CanGrow = true;
            public bool CanShrink = true;
            public bool WordWrap = true;
            /// <summary>
            /// Sums created by sumdatafield on this label copy this flag, and flagged sums restart
            /// whenever a details row shows its header.
            /// </summary>
            public bool Reset = true;
            /// <summary>
            /// When false, spaces in the label's text leave the characters already in the row
            /// untouched.
            /// </summary>
            public bool OverWrite = true;
            public cWinmax4ReportProperties Properties = new cWinmax4ReportProperties();
            public string Format = "";

            public cWinmax4ReportLabel(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Plain container of controls; CanShrink removes trailing rows of spaces that the section
        /// produced.
        /// </summary>
        public class cWinmax4ReportSection : cWinmax4ReportControl
        {
            public bool CanShrink = true;

            public cWinmax4ReportSection(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Text stored under an ID that had no label when SetLabelText was called. Foreach controls
        /// select these entries by matching their ID against a pattern.
        /// </summary>
        public class cOtherContent
        {
            public string ID;
            public string Content;

            /// <summary>
            /// Treats the pattern as a regular expression searched anywhere in ID. Named groups of
            /// a successful match are added to Parameters; group "0", the whole match, is skipped,
            /// and a name already present keeps its first value. For example the pattern
            /// "item(?&lt;n&gt;\d+)" matches ID "item12" and stores n = "12".
            /// </summary>
            public bool Match(string pattern)
            {
                bool matched = false;

                // Regex.Match is not anchored, so the pattern also matches IDs that only contain a
                // matching part.
                Regex regex = new Regex(pattern);
                Match match = regex.Match(ID);

                if (match.Success)
                {
                    foreach (Group g in match.Groups)
                    {
                        foreach (Capture c in g.Captures)
                        {
                            // Parameters keeps values across calls, so a name captured by an
                            // earlier match is not overwritten by a later one.
                            if (g.Name != "0" && !Parameters.ContainsKey(g.Name))
                            {
                                Parameters.Add(g.Name, c.ToString());
                            }
                        }
                    }

                    matched = true;
                }

                return matched;
            }

            //Key = Parameter in curly brackets, Value = Parameter Value of RegEx
            public Dictionary<string, string> Parameters = new Dictionary<string, string>();
        }


        /// <summary>
        /// Repeats its children once for each stored content entry whose ID matches ControlID,
        /// which is a regular expression written with {name} in place of &lt;name&gt; for named
        /// groups.
        /// </summary>
        public class cWinmax4ReportForeach : cWinmax4ReportControl
        {
            /// <summary>
            /// Braces here can themselves be filled by an outer foreach's parameters before the
            /// pattern is used.
            /// </summary>
            public string ControlID;
            public bool CanShrink = true;

            public cWinmax4ReportForeach(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Section whose children are laid out once per data source row, optionally with a group
        /// header and a group footer.
        /// </summary>
        public class cWinmax4ReportSectionDetails : cWinmax4ReportSection
        {
            /// <summary>
            /// Each flag limits its section to one accepted header or one accepted footer; later
            /// header or footer elements are ignored.
            /// </summary>
            public bool HasHeader;
            public bool HasFooter;
            /// <summary>
            /// Comma-separated field names; the joined values of these fields form the grouping
            /// keys that decide when the header and footer are shown.
            /// </summary>
            public string HeaderDataField = "";
            public string FooterDataField = "";

            public cWinmax4ReportSectionDetails(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Group header inside a details section; it is drawn only on rows whose header key differs
        /// from the previous row's.
        /// </summary>
        public class cWinmax4ReportDetailHeader : cWinmax4ReportControl
        {
            public string DataField = "";

            public cWinmax4ReportDetailHeader(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        public class cWinmax4ReportDetailFooter : cWinmax4ReportControl
        {
            public string DataField = "";

            public cWinmax4ReportDetailFooter(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Image control; it takes one text row in the grid while its bytes and resize settings
        /// travel in the row's cell properties.
        /// </summary>
        public class cWinmax4ReportImage : cWinmax4ReportControl
        {
            public System.Data.Linq.Binary Content = null;
            public eWinmax4ReportImageResize Resize = eWinmax4ReportImageResize.Automatic;
            public byte ResizeValue = 0;
            public byte MarginTop = 0;
            public byte MarginBottom = 0;
            public byte MarginLeft = 0;
            public byte MarginRight = 0;
            /// <summary>
            /// Builds a new array on each read, in the order top, right, bottom, left.
            /// </summary>
            public byte[] Margins
            {
                get { return new byte[] { this.MarginTop, this.MarginRight, this.MarginBottom, this.MarginLeft }; }
            }

            public cWinmax4ReportImage(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Paper cut marker; the byte sequence comes from SetCutPaperASCIISequence, and without it
        /// nothing is emitted.
        /// </summary>
        public class cWinmax4ReportCutPaper : cWinmax4ReportControl
        {
            public byte[] ASCIISequence;

            public cWinmax4ReportCutPaper(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Lines of script text executed at the point where the control is reached during layout.
        /// </summary>
        public class cWinmax4ReportScript : cWinmax4ReportControl
        {
            public string Content;

            public cWinmax4ReportScript(cWinmax4ReportControl baseControl)
                : base(baseControl)
            { }
        }


        /// <summary>
        /// Running total and count for one label's sumdatafield macro, kept across rows in
        /// dicFormulasValues under that label's ID.
        /// </summary>
        class cWinmax4ReportFormulaValue
        {
            public int Count = 0;
            public decimal Value = 0;
            /// <summary>
            /// Copied from the label's reset attribute when the formula is created and not updated
            /// afterwards.
            /// </summary>
            public bool ResetAutomatically = true;

            public void SumValue(object value)
            {
                SumValue(value, 1);
            }

            /// <summary>
            /// Count grows by the given count, while Value grows only for double, int, float or
            /// decimal inputs. For example SumValue(2.5, 3) then SumValue(1, 1) gives Count 4 and
            /// Value 3.5, and a long or string input raises Count but leaves Value unchanged.
            /// </summary>
            public void SumValue(object value, int count)
            {
                Count += count;

                // Doubles and floats go through Convert.ToDecimal, which throws OverflowException
                // for values outside the decimal range.
                if (value is double)
                {
                    Value += Convert.ToDecimal((double)value);
                }
                else if (value is int)
                {
                    Value += Convert.ToDecimal((int)value);
                }
                else if (value is float)
                {
                    Value += Convert.ToDecimal((float)value);
                }
                else if (value is decimal)
                {
                    Value += (decimal)value;
                }
            }

            /// <summary>
            /// Clears both totals but keeps ResetAutomatically.
            /// </summary>
            public void ResetValue()
            {
                this.Count = 0;
                this.Value = 0;
            }
        }


        /// <summary>
        /// Parsed macro call: Name is the part before the first parenthesis, and Expression is the
        /// text without the prefix and closing parentheses, used to rebuild unresolved calls.
        /// </summary>
        class cWinmax4ReportFunction
        {
            public string Expression = "";
            public string Name = "";
            public List<string> Parameters = new List<string>();
        }


        /// <summary>
        /// Decimal makes a label's literal Text be parsed as a number before its Format is applied.
        /// </summary>
        public enum eContentType
        {
            Text,
            Decimal
        }


        /// <summary>
        /// Percentage is selected only by a resize attribute such as "50%" whose number fits in a
        /// byte.
        /// </summary>
        public enum eWinmax4ReportImageResize
        {
            None,
            Automatic,
            Crop,
            Percentage
        }


        /// <summary>
        /// NotDefined leaves text exactly as wrapped, without trimming or padding.
        /// </summary>
        public enum eWinmax4ReportLabelAlign
        {
            NotDefined,
            Left,
            Right,
            Center
        }


        /// <summary>
        /// Parsed from the style attribute with a case-sensitive match, so only the exact names
        /// Space and Dashed are recognised.
        /// </summary>
        public enum eWinmax4ReportLineStyle
        {
            Space,
            Dashed
        }


        /// <summary>
        /// Details makes the section repeat per data row; any other or unknown value yields
        /// Generic.
        /// </summary>
        public enum eWinmax4ReportSectionType
        {
            Generic,
            Details
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Marks the start of a macro call in visible, format and text attributes and in script
        /// values.
        /// </summary>
        const char FUNCTION_PREFIX = '@';

        const string FUNCTION_PARAMETER_COMMA = "[COMMA]";

        /// <summary>
        /// Loads the layout from the file named by ReportFilename.
        /// </summary>
        public static cBaseReport LoadReport(string ReportFilename, ResourceTools.cResource Resource)
        {
            return LoadReport(null, ReportFilename, Resource);
        }

        /// <summary>
        /// The extension comparison ignores case, so ".RPX" and ".rpx" both select ActiveReports;
        /// any other extension returns null without loading anything. When content is given,
        /// filename is still required because it decides the engine.
        /// </summary>
        public static cBaseReport LoadReport(byte[] content, string filename, ResourceTools.cResource Resource)
        {
            cBaseReport Report = null;

            switch (Path.GetExtension(filename).ToLower())
            {
                case ".rpx":
                    Report = new cActiveReport();
                    break;
                case ".w4r":
                    Report = new cWinmax4Report();
                    break;
            }
            // The layout is loaded first and the printer name and resource are applied afterwards,
            // on the loaded report.
            if (Report != null)
            {
                Report.ReportFilename = filename;
                // Bytes take precedence, and the filename is only used to read the file when no
                // bytes are given.
                if (content != null)
                {
                    Report.LoadLayout(content);
                }
                else
                {
                    Report.LoadLayout(filename);
                }
                // Clears the printer name; the text engine does nothing with this call.
                Report.SetPrinterName("");
                Report.SetResource(Resource);
            }

            // Null when the extension matched neither engine.
            return Report;
        }

        #endregion


        /// <summary>
        /// XML-driven text report engine. LoadLayout parses the XML into a tree under Root, the
        /// setters change that tree and the stored content, Run fills the row list and its parallel
        /// property arrays, and Document and Print read the result.
        /// </summary>
        public class Winmax4Report
        {

            /// <summary>
            /// Read by the resource macro, so it must be set before Run when the layout uses that
            /// macro.
            /// </summary>
            public ResourceTools.cResource Resource;

            /// <summary>
            /// Records, per Y threshold, how many rows have already been inserted for the current
            /// section or data row, so several labels growing from the same line shift the controls
            /// below only once.
            /// </summary>
            private Dictionary<int, int> dicAddedRowsForSelectedY;

            /// <summary>
            /// Kept only when the assigned object is enumerable; anything else is stored as null
            /// and details sections are then skipped.
            /// </summary>
            private System.Collections.IEnumerable _dataSource;

            /// <summary>
            /// Parsed layout, kept after the control tree has been built.
            /// </summary>
            public System.Xml.XmlDocument XMLDocument;

            /// <summary>
            /// Synthetic container with UniqueID 0 and an empty ID; the top-level XML elements
            /// become its children.
            /// </summary>
            public InternalReports.cWinmax4ReportControl Root;

            /// <summary>
            /// Each row is mapped character by character and then cut after the later of its last
            /// non-space character and its last cell that has properties. For example, with 5
            /// columns, the row "AB   " with properties only in column 3 is cut to 4 characters,
            /// "AB  ", so the styled cell survives.
            /// </summary>
            public string Document
            {
                get
                {
                    StringBuilder sb = new StringBuilder();

                    int i = 0;

                    foreach (var row in listDocument)
                    {
                        // Mapping replaces one character with one character, so column positions
                        // still match the property arrays.
                        string rowText = ApplyMapping(row, Settings.CharacterMapping);
                        int lastWordIndex = Math.Max(1, rowText.TrimEnd().Length); //At least 1 char because reference will crash sadly :(...

                        // Rows and property arrays are kept in step, so index i reaches the cells
                        // of this row.
                        var rowProperties = listDocumentProperties[i];

                        int rowUseUntil = rowProperties.Length;

                        // Walks back from the array's last slot over cells that are null or empty,
                        // leaving rowUseUntil as one past the last cell with content.
                        while (rowUseUntil > 0 && (rowProperties[rowUseUntil - 1] == null || !rowProperties[rowUseUntil - 1].HasContent()))
                        {
                            rowUseUntil--;
                        }

                        // When neither text nor properties remain, the minimum of one keeps a
                        // single space on the line.
                        sb.AppendLine(rowText.Substring(0, Math.Max(lastWordIndex, rowUseUntil)));

                        i++;
                    }

                    return sb.ToString();
                }
            }

            /// <summary>
            /// Live list shared with the printer layer; one array per row, each with one slot more
            /// than the row width.
            /// </summary>
            public List<InternalReports.cWinmax4ReportProperties[]> DocumentProperties
            {
                get
                {
                    return listDocumentProperties;
                }
            }
            /// <summary>
            /// Only enumerable values are kept, as the setter shows.
            /// </summary>
            public object DataSource
            {
                get
                {
                    return _dataSource;
                }
                set
                {
                    _dataSource = value as System.Collections.IEnumerable;
                }
            }
            #region Private Properties

            /// <summary>
            /// One string per output row, each created as MaximumTextColumns spaces; rows are added
            /// and removed together with listDocumentProperties.
            /// </summary>
            private List<string> listDocument = new List<string>();
            /// <summary>
            /// Parallel to listDocument; slot i of a row's array describes column i.
            /// </summary>
            private List<InternalReports.cWinmax4ReportProperties[]> listDocumentProperties = new List<InternalReports.cWinmax4ReportProperties[]>();
            /// <summary>
            /// Maps keys such as "bold_true" or "bold_false" to the control text that switches a
            /// style on or off. It is filled by SetPrinterDriver and by script lines of the form
            /// #attribute(value)=content, and later entries replace earlier ones.
            /// </summary>
            private Dictionary<string, string> dicAttributesCustomContent = new Dictionary<string, string>();
            /// <summary>
            /// Text set for IDs that had no label, keyed by ID. It is read by the labeltext macro,
            /// by foreach expansion and by dynamic labels whose ID is completed from foreach
            /// parameters.
            /// </summary>
            private Dictionary<string, InternalReports.cOtherContent> dicOtherContent = new Dictionary<string, InternalReports.cOtherContent>();
            /// <summary>
            /// Running sums keyed by the ID of the label that carries the sumdatafield macro;
            /// sumvalue, sumcount and sumavg read them by that ID.
            /// </summary>
            private Dictionary<string, InternalReports.cWinmax4ReportFormulaValue> dicFormulasValues = new Dictionary<string, InternalReports.cWinmax4ReportFormulaValue>();
            private string ContentToBeProcessedByClient = "";

            #endregion

            /// <summary>
            /// Kept across LoadLayout calls, so values from an earlier layout stay unless the new
            /// settings node overwrites them.
            /// </summary>
            public InternalReports.cWinmax4ReportSettings Settings = new InternalReports.cWinmax4ReportSettings();

            /// <summary>
            /// Replaces the XML document and rebuilds the control tree from it.
            /// </summary>
            public void LoadLayout(byte[] Content)
            {
                XMLDocument = new System.Xml.XmlDocument();
                XMLDocument.Load(new MemoryStream(Content));
                Init();
            }

            public void LoadLayout(string Filename)
            {
                XMLDocument = new System.Xml.XmlDocument();
                XMLDocument.Load(Filename);
                Init();
            }

            /// <summary>
            /// A single counter passed by reference through the recursive load gives every parsed
            /// element a distinct UniqueID in document order: Root gets 0 and the first element 1.
            /// </summary>
            private void Init()
            {
                int uniqueID = 0;

                // The post-increment hands out 0 and leaves the counter at 1 for the first
                // element.
                Root = new InternalReports.cWinmax4ReportControl(uniqueID++);
                LoadNodes(Root, XMLDocument.DocumentElement.ChildNodes, ref uniqueID);
            }

            /// <summary>
            /// Builds one generic control per element from the shared attributes and then converts
            /// it to a typed control by element name. Attribute names are matched exactly in lower
            /// case, except the image margin attributes.
            /// </summary>
            private void LoadNodes(InternalReports.cWinmax4ReportControl ParentControl, System.Xml.XmlNodeList XMLNodeList, ref int uniqueID)
            {
                foreach (System.Xml.XmlNode node in XMLNodeList)
                {
                    // Comments are skipped without taking an ID.
                    if (node.NodeType != System.Xml.XmlNodeType.Comment)
                    {
                        // Every other element takes an ID, even the settings element and unknown
                        // names, which are never added to the tree.
                        InternalReports.cWinmax4ReportControl baseControl = new InternalReports.cWinmax4ReportControl(uniqueID++);

                        baseControl.ParentControl = ParentControl;
                        // int.TryParse writes 0 when parsing fails, so an unparseable x, y, width
                        // or height becomes 0 rather than keeping its default.
                        if (node.Attributes["id"] != null)
                        {
                            baseControl.ID = node.Attributes["id"].Value;
                        }
                        if (node.Attributes["x"] != null)
                        {
                            int.TryParse(node.Attributes["x"].Value, out baseControl.X);
                        }
                        if (node.Attributes["y"] != null)
                        {
                            int.TryParse(node.Attributes["y"].Value, out baseControl.Y);
                        }
                        if (node.Attributes["width"] != null)
                        {
                            int.TryParse(node.Attributes["width"].Value, out baseControl.Width);
                        }
                        if (node.Attributes["height"] != null)
                        {
                            int.TryParse(node.Attributes["height"].Value, out baseControl.Height);
                        }
                        if (node.Attributes["visible"] != null)
                        {
                            // Stores the raw text, so the value may be a macro that is evaluated
                            // during layout.
                            baseControl.Visible.Set(node.Attributes["visible"].Value);
                        }
                        // A missing or zero width means "to the right edge", using the
                        // MaximumTextColumns in effect at this moment: with 40 columns and x 10
                        // the width becomes 30. A settings element must therefore come before the
                        // controls it should affect.
                        if (baseControl.Width == 0)
                        {
                            baseControl.Width = Settings.MaximumTextColumns - baseControl.X;
                        }
                        // Controls default to one row.
                        if (baseControl.Height == 0)
                        {
                            baseControl.Height = 1;
                        }

                        // Element names are compared without regard to case.
                        switch (node.Name.ToLower())
                        {
                            case "settings":
                                // MaximumTextColumns is required in the settings element, because
                                // InnerText is read from the selected node without a null check;
                                // an unparseable value sets it to 0.
                                int.TryParse(node.SelectSingleNode("MaximumTextColumns").InnerText, out Settings.MaximumTextColumns);

                                // Both PDF margins are optional and keep their defaults, 10 and 0,
                                // when absent.
                                if (node.SelectSingleNode("PDFMarginTop") != null)
                                {
                                    int.TryParse(node.SelectSingleNode("PDFMarginTop").InnerText, out Settings.PDFMarginTop);
                                }

                                if (node.SelectSingleNode("PDFMarginLeft") != null)
                                {
                                    int.TryParse(node.SelectSingleNode("PDFMarginLeft").InnerText, out Settings.PDFMarginLeft);
                                }

                                // Only fontname, fontsize and color are read for the report-wide
                                // style; style flags are not taken from the settings element.
                                System.Xml.XmlNode eStyle = node.SelectSingleNode("Style");

                                if (eStyle != null)
                                {
                                    if (eStyle.Attributes["fontname"] != null)
                                    {
                                        Settings.Style.FontName = eStyle.Attributes["fontname"].Value;
                                    }
                                    if (eStyle.Attributes["fontsize"] != null)
                                    {
                                        int.TryParse(eStyle.Attributes["fontsize"].Value, out Settings.Style.FontSize);
                                    }
                                    if (eStyle.Attributes["color"] != null)
                                    {
                                        Settings.Style.Color = eStyle.Attributes["color"].Value;
                                    }
                                }

                                // Changes the culture of the current thread for everything that
                                // runs on it afterwards, including number and date formatting and
                                // the parsing in GetDecimalFromString, and refreshes the stored
                                // separators from that culture. An unknown culture name makes the
                                // CultureInfo constructor throw, which is swallowed; FormatCulture
                                // has already been stored by then while the thread culture stays
                                // as it was.
                                if (node.SelectSingleNode("FormatCulture") != null)
                                {
                                    try
                                    {
                                        Settings.FormatCulture = node.SelectSingleNode("FormatCulture").InnerText;
                                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(this.Settings.FormatCulture);
                                        Settings.NumberFormatDecimalSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                                        Settings.NumberFormatGroupSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
                                    }
                                    catch
                                    {
                                    }
                                }

                                // The parsed version decides which macro parser is used.
                                if (node.SelectSingleNode("Version") != null)
                                {
                                    int Major, Minor, Build;
                                    Global.ParseVersion(node.SelectSingleNode("Version").InnerText, out Major, out Minor, out Build);

                                    Settings.EngineVersion = new System.Version(Major, Minor, Build);
                                }

                                // Enum.TryParse here is case-sensitive, and a value that does not
                                // parse leaves the mapping unset so a printer driver can still
                                // provide one.
                                if (node.SelectSingleNode("CharacterMapping") != null)
                                {
                                    try
                                    {
                                        ePrinterDriverCharacterMapping afterParse;
                                        if (Enum.TryParse(node.SelectSingleNode("CharacterMapping").InnerText, out afterParse))
                                        {
                                            Settings.CharacterMapping = afterParse;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                break;

                            // The type attribute is normalised to a capital first letter followed
                            // by lower case, so "DETAILS" and "details" both give Details; an
                            // unparseable value gives Generic, the enum's default.
                            case "section":
                                eWinmax4ReportSectionType sectionType = eWinmax4ReportSectionType.Generic;
                                if (node.Attributes["type"] != null)
                                {
                                    string s = node.Attributes["type"].Value;
                                    // Single-character values are left as they are.
                                    if (s.Length > 1)
                                    {
                                        s = s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
                                    }

                                    Enum.TryParse(s, out sectionType);
                                }

                                InternalReports.cWinmax4ReportSection section;
                                // Both section classes are built from the same generic control, so
                                // position, ID and visibility carry over.
                                if (sectionType == eWinmax4ReportSectionType.Generic)
                                {
                                    section = new InternalReports.cWinmax4ReportSection(baseControl);
                                }
                                else
                                {
                                    section = new InternalReports.cWinmax4ReportSectionDetails(baseControl);
                                }
                                // bool.TryParse writes false when parsing fails, so an unreadable
                                // canshrink switches shrinking off instead of keeping the default
                                // true.
                                if (node.Attributes["canshrink"] != null)
                                {
                                    bool.TryParse(node.Attributes["canshrink"].Value, out section.CanShrink);
                                }
                                // The section joins its parent before its children load; a details
                                // header checks the section's children, so it is accepted only
                                // while the section has none.
                                ParentControl.AddChild(section);
                                if (node.HasChildNodes)
                                {
                                    LoadNodes(section, node.ChildNodes, ref uniqueID);
                                }
                                break;

                            // Reads the label's attributes; each boolean attribute that fails to
                            // parse becomes false, not its default.
                            case "label":
                                InternalReports.cWinmax4ReportLabel label = new InternalReports.cWinmax4ReportLabel(baseControl);
                                if (node.Attributes["text"] != null)
                                {
                                    label.Text = node.Attributes["text"].Value;
                                }
                                if (node.Attributes["datafield"] != null)
                                {
                                    label.DataField = node.Attributes["datafield"].Value;
                                }
                                // For example cangrow="yes" fails to parse and disables growing.
                                if (node.Attributes["cangrow"] != null)
                                {
                                    bool.TryParse(node.Attributes["cangrow"].Value, out label.CanGrow);
                                }
                                if (node.Attributes["canshrink"] != null)
                                {
                                    bool.TryParse(node.Attributes["canshrink"].Value, out label.CanShrink);
                                }
                                if (node.Attributes["overwrite"] != null)
                                {
                                    bool.TryParse(node.Attributes["overwrite"].Value, out label.OverWrite);
                                }
                                if (node.Attributes["wordwrap"] != null)
                                {
                                    bool.TryParse(node.Attributes["wordwrap"].Value, out label.WordWrap);
                                }
                                if (node.Attributes["format"] != null)
                                {
                                    label.Format = node.Attributes["format"].Value;
                                }
                                // Style attributes go into the label's cell properties, which
                                // SetContentInDocument merges into every cell the label writes.
                                if (node.Attributes["bold"] != null)
                                {
                                    bool.TryParse(node.Attributes["bold"].Value, out label.Properties.Style.Bold);
                                }
                                if (node.Attributes["italic"] != null)
                                {
                                    bool.TryParse(node.Attributes["italic"].Value, out label.Properties.Style.Italic);
                                }
                                if (node.Attributes["smooth"] != null)
                                {
                                    bool.TryParse(node.Attributes["smooth"].Value, out label.Properties.Style.Smooth);
                                }
                                if (node.Attributes["doublewidth"] != null)
                                {
                                    bool.TryParse(node.Attributes["doublewidth"].Value, out label.Properties.Style.DoubleWidth);
                                }
                                if (node.Attributes["doubleheight"] != null)
                                {
                                    bool.TryParse(node.Attributes["doubleheight"].Value, out label.Properties.Style.DoubleHeight);
                                }
                                if (node.Attributes["customformat"] != null)
                                {
                                    bool.TryParse(node.Attributes["customformat"].Value, out label.Properties.Style.CustomFormat);
                                }
                                if (node.Attributes["reverse"] != null)
                                {
                                    bool.TryParse(node.Attributes["reverse"].Value, out label.Properties.Style.Reverse);
                                }
                                if (node.Attributes["underlined"] != null)
                                {
                                    bool.TryParse(node.Attributes["underlined"].Value, out label.Properties.Style.Underlined);
                                }
                                if (node.Attributes["strikeout"] != null)
                                {
                                    bool.TryParse(node.Attributes["strikeout"].Value, out label.Properties.Style.Strikeout);
                                }
                                // Font name and size belong to the cell style; the printer layer
                                // receives them through the property arrays.
                                if (node.Attributes["fontname"] != null)
                                {
                                    label.Properties.Style.FontName = node.Attributes["fontname"].Value;
                                }
                                if (node.Attributes["fontsize"] != null)
                                {
                                    int.TryParse(node.Attributes["fontsize"].Value, out label.Properties.Style.FontSize);
                                }
                                if (node.Attributes["color"] != null)
                                {
                                    label.Properties.Style.Color = node.Attributes["color"].Value;
                                }
                                // Copied into the label's sum when a sumdatafield macro first
                                // creates it.
                                if (node.Attributes["reset"] != null)
                                {
                                    bool.TryParse(node.Attributes["reset"].Value, out label.Reset);
                                }
                                // An explicit internal attribute wins. Otherwise a label whose
                                // visible text does not parse to true and that has neither x nor y
                                // is treated as a value holder; a macro in visible also parses to
                                // false at this point, so such a label becomes internal too.
                                if (node.Attributes["internal"] != null)
                                {
                                    bool.TryParse(node.Attributes["internal"].Value, out label.Internal);
                                }
                                else if (!label.Visible.Value && node.Attributes["x"] == null && node.Attributes["y"] == null)
                                {
                                    label.Internal = true;
                                }
                                // Normalised like the section type, so "RIGHT" gives Right; an
                                // unparseable value gives NotDefined.
                                if (node.Attributes["align"] != null)
                                {
                                    string s = node.Attributes["align"].Value;
                                    if (s.Length > 1)
                                    {
                                        s = s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
                                    }

                                    Enum.TryParse(s, out label.Align);
                                }
                                // "decimal" becomes Decimal; unparseable values give Text.
                                if (node.Attributes["type"] != null)
                                {
                                    string s = node.Attributes["type"].Value;
                                    if (s.Length > 1)
                                    {
                                        s = s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
                                    }

                                    Enum.TryParse(s, out label.Type);
                                }
                                // Clips labels that would pass the right edge: with 40 columns, x
                                // 35 and width 10, the width becomes 5.
                                if (label.X + label.Width > Settings.MaximumTextColumns)
                                {
                                    label.Width = Settings.MaximumTextColumns - label.X;
                                }
                                ParentControl.AddChild(label);
                                break;

                            // Lines keep the generic position and size, so a line without a width
                            // runs from x to the right edge.
                            case "line":
                                InternalReports.cWinmax4ReportLine line = new InternalReports.cWinmax4ReportLine(baseControl);
                                if (node.Attributes["style"] != null)
                                {
                                    // This parse is case-sensitive and has no capitalisation step;
                                    // a failed parse gives Space.
                                    Enum.TryParse(node.Attributes["style"].Value, out line.Style);
                                }
                                ParentControl.AddChild(line);
                                break;

                            // Resize accepts a mode name in any case or a percentage.
                            case "image":
                                InternalReports.cWinmax4ReportImage image = new InternalReports.cWinmax4ReportImage(baseControl);
                                if (node.Attributes["resize"] != null)
                                {
                                    string v = node.Attributes["resize"].Value;
                                    if (v.Length > 1)
                                    {
                                        //Only first Letter Capital
                                        v = v.Substring(0, 1).ToUpper() + v.Substring(1).ToLower();
                                    }
                                    // "50%" gives Percentage with ResizeValue 50. "300%" does not
                                    // fit a byte, so Resize stays Automatic and ResizeValue
                                    // becomes 0 from the failed TryParse.
                                    if (v.EndsWith("%"))
                                    {
                                        if (byte.TryParse(v.TrimEnd('%'), out image.ResizeValue))
                                        {
                                            image.Resize = InternalReports.eWinmax4ReportImageResize.Percentage;
                                        }
                                    }
                                    else
                                    {
                                        // An unrecognised name gives None, the enum's default, not
                                        // Automatic.
                                        Enum.TryParse(v, out image.Resize);
                                    }
                                }

                                // Margins accept an optional "px" suffix and are clamped to 0
                                // through 250 so the cast to byte cannot wrap; "12px" gives 12 and
                                // unparseable text gives 0.
                                if (node.Attributes["marginTop"] != null)
                                {
                                    image.MarginTop = (byte)GetPixelValue(node.Attributes["marginTop"].Value, 0, 250);
                                }
                                if (node.Attributes["marginBottom"] != null)
                                {
                                    image.MarginBottom = (byte)GetPixelValue(node.Attributes["marginBottom"].Value, 0, 250);
                                }
                                if (node.Attributes["marginLeft"] != null)
                                {
                                    image.MarginLeft = (byte)GetPixelValue(node.Attributes["marginLeft"].Value, 0, 250);
                                }
                                if (node.Attributes["marginRight"] != null)
                                {
                                    image.MarginRight = (byte)GetPixelValue(node.Attributes["marginRight"].Value, 0, 250);
                                }

                                ParentControl.AddChild(image);
                                break;

                            // The byte sequence is supplied later by SetCutPaperASCIISequence.
                            case "cut":
                                InternalReports.cWinmax4ReportCutPaper cut = new InternalReports.cWinmax4ReportCutPaper(baseControl);
                                ParentControl.AddChild(cut);
                                break;

                            // The text is stored raw; its lines run only when layout reaches this
                            // control.
                            case "script":
                                InternalReports.cWinmax4ReportScript script = new InternalReports.cWinmax4ReportScript(baseControl);
                                script.Content = node.InnerText;
                                ParentControl.AddChild(script);
                                break;

                            // A header is accepted only as the first child of a details section
                            // that has no header yet; otherwise the element and its children are
                            // silently ignored.
                            case "detailheader":
                                if (ParentControl is InternalReports.cWinmax4ReportSectionDetails && !((InternalReports.cWinmax4ReportSectionDetails)ParentControl).HasHeader && !((InternalReports.cWinmax4ReportSectionDetails)ParentControl).ChildControls.Any())
                                {
                                    InternalReports.cWinmax4ReportDetailHeader detailHeader = new InternalReports.cWinmax4ReportDetailHeader(baseControl);
                                    if (node.Attributes["datafield"] != null)
                                    {
                                        detailHeader.DataField = node.Attributes["datafield"].Value;

                                        ((InternalReports.cWinmax4ReportSectionDetails)ParentControl).HeaderDataField = detailHeader.DataField;
                                    }

                                    // Header children load before the header is added, so the
                                    // section's child list stays empty until the header itself is
                                    // added.
                                    if (node.HasChildNodes)
                                    {
                                        LoadNodes(detailHeader, node.ChildNodes, ref uniqueID);
                                    }

                                    // Adding the header here makes it the first child, which the
                                    // details loop relies on to adjust CurrentSectionY before the
                                    // item controls are laid out.
                                    ParentControl.AddChild(detailHeader);

                                    ((InternalReports.cWinmax4ReportSectionDetails)ParentControl).HasHeader = true;
                                }
                                break;

                            // Footers only need a details parent without a footer; unlike headers,
                            // they may appear after other children.
                            case "detailfooter":
                                if (ParentControl is InternalReports.cWinmax4ReportSectionDetails && !((InternalReports.cWinmax4ReportSectionDetails)ParentControl).HasFooter)
                                {
                                    InternalReports.cWinmax4ReportDetailFooter detailFooter = new InternalReports.cWinmax4ReportDetailFooter(baseControl);
                                    if (node.Attributes["datafield"] != null)
                                    {
                                        detailFooter.DataField = node.Attributes["datafield"].Value;

                                        ((InternalReports.cWinmax4ReportSectionDetails)ParentControl).FooterDataField = detailFooter.DataField;
                                    }

                                    if (node.HasChildNodes)
                                    {
                                        LoadNodes(detailFooter, node.ChildNodes, ref uniqueID);
                                    }

                                    ParentControl.AddChild(detailFooter);

                                    ((InternalReports.cWinmax4ReportSectionDetails)ParentControl).HasFooter = true;
                                }
                                break;

                            // The controlid attribute is kept as text; it becomes a regular
                            // expression only when layout expands the foreach.
                            case "foreach":
                                InternalReports.cWinmax4ReportForeach foreachCtrl = new InternalReports.cWinmax4ReportForeach(baseControl);
                                if (node.Attributes["controlid"] != null)
                                {
                                    foreachCtrl.ControlID = node.Attributes["controlid"].Value;
                                }
                                if (node.Attributes["canshrink"] != null)
                                {
                                    bool.TryParse(node.Attributes["canshrink"].Value, out foreachCtrl.CanShrink);
                                }
                                // The foreach joins its parent before its children load, the same
                                // order as sections.
                                ParentControl.AddChild(foreachCtrl);
                                if (node.HasChildNodes)
                                {
                                    LoadNodes(foreachCtrl, node.ChildNodes, ref uniqueID);
                                }
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Strips every "px", parses the rest (0 on failure) and clamps it into [min, max].
            /// </summary>
            private int GetPixelValue(string value, int min, int max)
            {
                int v;
                int.TryParse(value.Replace("px", ""), out v);

                return Math.Min(Math.Max(v, min), max);
            }

            /// <summary>
            /// Searches the whole tree, starting with Root. Root's ID is empty, so an empty ID
            /// returns Root itself.
            /// </summary>
            public InternalReports.cWinmax4ReportControl GetControlByID(string ID)
            {
                return GetControlByID(Root, ID);
            }

            /// <summary>
            /// Depth-first in document order; the first control with the ID wins, so duplicate IDs
            /// always resolve to the earliest one.
            /// </summary>
            private InternalReports.cWinmax4ReportControl GetControlByID(InternalReports.cWinmax4ReportControl ParentControl, string ID)
            {
                InternalReports.cWinmax4ReportControl control = null;

                // The container is checked before its children, which is why Root answers an empty
                // ID.
                if (ParentControl.ID == ID)
                {
                    control = ParentControl;
                    return control;
                }

                // Only children that have children of their own are searched recursively; a null
                // result lets the loop continue with the next sibling.
                foreach (var c in ParentControl.ChildControls)
                {
                    if (c.ID == ID)
                    {
                        control = c;
                        break;
                    }

                    if (c.ChildControls.Any())
                    {
                        control = GetControlByID(c, ID);

                        if (control != null)
                        {
                            break;
                        }
                    }
                }

                return control;
            }

            /// <summary>
            /// Returns the label's current Text, which after Run may already hold substituted
            /// values.
            /// </summary>
            public string GetLabelText(string ID)
            {
                string result = "";

                InternalReports.cWinmax4ReportLabel label = GetControlByID(ID) as InternalReports.cWinmax4ReportLabel;

                if (label != null)
                {
                    result = label.Text;
                }

                return result;
            }

            /// <summary>
            /// Updates the label when one exists. Otherwise the text is stored under the ID,
            /// replacing any earlier text stored there, and false is returned, so callers can feed
            /// foreach blocks and labeltext macros with IDs that no label has.
            /// </summary>
            public bool SetLabelText(string ID, string Content, bool changeVisibility = false)
            {
                InternalReports.cWinmax4ReportLabel label = GetControlByID(ID) as InternalReports.cWinmax4ReportLabel;
                if (label != null)
                {
                    label.Text = Content;
                    if (changeVisibility) // If parameter changeVisibility is true, the Content will be evaluated and the TextBox/Label Visible Property will be setted to true if there is Content or to false if there isn't
                    {
                        label.Visible.Set(Content.HasContent());
                    }

                    return true;
                }
                else
                {
                    //Add to dictionary so that this content can be added later
                    if (!dicOtherContent.ContainsKey(ID))
                    {
                        // First text for an ID that no label has.
                        dicOtherContent.Add(ID, new InternalReports.cOtherContent() { ID = ID, Content = Content });
                    }
                    else
                    {
                        // Later calls for the same ID replace the stored text but keep the entry
                        // and its captured Parameters.
                        dicOtherContent[ID].Content = Content;
                    }

                    return false;
                }
            }

            /// <summary>
            /// The new field is read only inside details rows during Run.
            /// </summary>
            public bool SetLabelDataField(string ID, string DataField)
            {
                InternalReports.cWinmax4ReportLabel label = GetControlByID(ID) as InternalReports.cWinmax4ReportLabel;
                if (label != null)
                {
                    label.DataField = DataField;

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Applies to any control type, including sections.
            /// </summary>
            public bool SetControlVisibility(string ID, bool Visible)
            {
                InternalReports.cWinmax4ReportControl control = GetControlByID(ID);

                if (control != null)
                {
                    // Set(bool) replaces Content with "True" or "False", discarding any visibility
                    // macro the control held.
                    control.Visible.Set(Visible);

                    return true;
                }

                return false;
            }

            public bool SetImageContent(string ID, System.Data.Linq.Binary Content)
            {
                InternalReports.cWinmax4ReportImage image = GetControlByID(ID) as InternalReports.cWinmax4ReportImage;
                if (image != null)
                {
                    image.Content = Content;

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Applies the sequence to every cut control in the tree; without a call here, cut
            /// controls print nothing.
            /// </summary>
            public bool SetCutPaperASCIISequence(byte[] ASCIISequence)
            {
                return SetCutPaperASCIISequence(Root, ASCIISequence);
            }

            /// <summary>
            /// Returns true even when no cut control exists. Cut controls themselves have no
            /// children, so recursion only enters other containers.
            /// </summary>
            public bool SetCutPaperASCIISequence(InternalReports.cWinmax4ReportControl ParentControl, byte[] ASCIISequence)
            {
                foreach (var c in ParentControl.ChildControls)
                {
                    if (c is InternalReports.cWinmax4ReportCutPaper)
                    {
                        ((InternalReports.cWinmax4ReportCutPaper)c).ASCIISequence = ASCIISequence;
                    }
                    else if (c.ChildControls.Any())
                    {
                        SetCutPaperASCIISequence(c, ASCIISequence);
                    }
                }

                return true;
            }

            /// <summary>
            /// Changes only the stored width; it takes effect on the next Run.
            /// </summary>
            public bool SetControlWidth(string ID, int Width)
            {
                InternalReports.cWinmax4ReportControl control = GetControlByID(ID);

                if (control != null)
                {
                    control.Width = Width;

                    return true;
                }

                return false;
            }

            public bool SetLineStyle(string ID, eWinmax4ReportLineStyle Style)
            {
                InternalReports.cWinmax4ReportLine line = GetControlByID(ID) as InternalReports.cWinmax4ReportLine;
                if (line != null)
                {
                    line.Style = Style;

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Switches the sum macros to these separators; calc always applies the stored
            /// separators, whatever this flag says.
            /// </summary>
            public void SetReportSettingsNumberFormat(string numberFormatDecimalSeparator, string numberFormatGroupSeparator)
            {
                Settings.NumberFormatDecimalSeparator = numberFormatDecimalSeparator;
                Settings.NumberFormatGroupSeparator = numberFormatGroupSeparator;
                Settings.UsingDefaultNumberFormat = false;
            }

            /// <summary>
            /// For each style with an on or off sequence on the driver, converts the driver's
            /// sequence text to bytes and decodes them as UTF-8, then stores the result under keys
            /// such as "bold_true" and "bold_false". Run later inserts these strings where a row's
            /// style changes. The keys are lower-case so they match GetCustomContent, which
            /// lower-cases the style names.
            /// </summary>
            public void SetPrinterDriver(DorneTia.PrinterDriver printerDriver)
            {
                if (!string.IsNullOrEmpty(printerDriver.BoldOn))
                {
                    // A sequence that decodes to an empty string is not stored, so an existing
                    // entry for the same key stays.
                    AddAttributesCustomContent("bold", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.BoldOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.BoldOff))
                {
                    AddAttributesCustomContent("bold", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.BoldOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.CustomFormatOn))
                {
                    AddAttributesCustomContent("customformat", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.CustomFormatOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.CustomFormatOff))
                {
                    AddAttributesCustomContent("customformat", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.CustomFormatOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.ItalicOn))
                {
                    AddAttributesCustomContent("italic", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.ItalicOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.ItalicOff))
                {
                    AddAttributesCustomContent("italic", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.ItalicOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.DoubleWidthOn))
                {
                    AddAttributesCustomContent("doublewidth", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.DoubleWidthOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.DoubleWidthOff))
                {
                    AddAttributesCustomContent("doublewidth", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.DoubleWidthOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.DoubleHeightOn))
                {
                    AddAttributesCustomContent("doubleheight", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.DoubleHeightOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.DoubleHeightOff))
                {
                    AddAttributesCustomContent("doubleheight", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.DoubleHeightOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.UnderlineOn))
                {
                    AddAttributesCustomContent("underlined", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.UnderlineOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.UnderlineOff))
                {
                    AddAttributesCustomContent("underlined", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.UnderlineOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.SmoothOn))
                {
                    AddAttributesCustomContent("smooth", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.SmoothOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.SmoothOff))
                {
                    AddAttributesCustomContent("smooth", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.SmoothOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.ReverseOn))
                {
                    AddAttributesCustomContent("reverse", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.ReverseOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.ReverseOff))
                {
                    AddAttributesCustomContent("reverse", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.ReverseOff)));
                }
                if (!string.IsNullOrEmpty(printerDriver.StrikeoutOn))
                {
                    AddAttributesCustomContent("strikeout", "true", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.StrikeoutOn)));
                }
                if (!string.IsNullOrEmpty(printerDriver.StrikeoutOff))
                {
                    AddAttributesCustomContent("strikeout", "false", new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(printerDriver.StrikeoutOff)));
                }

                // The layout's own mapping, set during parsing, takes precedence; the driver only
                // fills the gap.
                if (!Settings.CharacterMapping.HasValue)
                {
                    Settings.CharacterMapping = (ePrinterDriverCharacterMapping)printerDriver.CharacterMapping;
                }
            }

            /// <summary>
            /// Key format is "attribute_value", for example "bold_true"; an empty value is ignored,
            /// and a non-empty value replaces an existing entry.
            /// </summary>
            private void AddAttributesCustomContent(string attribute, string attributeValue, string value)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Script lines pass lower-cased attribute and value text, and SetPrinterDriver
                    // passes lower-case literals, so keys match what GetCustomContent builds.
                    string key = string.Format("{0}_{1}", attribute, attributeValue);

                    if (dicAttributesCustomContent.ContainsKey(key))
                    {
                        dicAttributesCustomContent[key] = value;
                    }
                    else
                    {
                        dicAttributesCustomContent.Add(key, value);
                    }
                }
            }

            /// <summary>
            /// Nothing is held that needs releasing.
            /// </summary>
            public void Dispose()
            {
            }

            #region Private Methods

            /// <summary>
            /// Lays out the top-level sections one after another, each starting where the previous
            /// one ended, and then converts style changes in each row into inline control text. For
            /// example, if the first section uses 3 rows, the second starts at row 3.
            /// </summary>
            public void Run()
            {
                // Only the row texts are cleared here.
                listDocument.Clear();

                int SectionY = 0;
                // Every top-level child is treated as a section start; its height is added to
                // SectionY.
                foreach (var section in Root.ChildControls)
                {
                    // The growth record starts empty for each top-level section.
                    dicAddedRowsForSelectedY = new Dictionary<int, int>();

                    int ControlUsedHeight;
                    // No data fields are passed at the top level, so data-field labels and macros
                    // resolve only inside details rows.
                    ProcessControls(section, SectionY, Root.Visible.Value, null, null, out ControlUsedHeight);

                    SectionY += ControlUsedHeight;
                }

                // The conversion runs only when some style sequences exist. Within each row, every
                // styled cell whose style differs from the previous styled cell gets the previous
                // style's "off" sequences followed by the new style's "on" sequences in
                // CustomContentBefore; empty cells are skipped and do not break a run of equal
                // styles.
                if (dicAttributesCustomContent.Any())
                {
                    //Convert hashtag attributes to control attributes
                    foreach (var DocumentProperties in listDocumentProperties)
                    {
                        // StyleBefore and Style carry the last two styled cells as the row is
                        // walked.
                        InternalReports.cWinmax4ReportPropertiesStyle StyleBefore = null;
                        InternalReports.cWinmax4ReportPropertiesStyle Style = null;

                        int i = 0;
                        int lastWithPropertiesIndex = -1;
                        foreach (var p in DocumentProperties)
                        {
                            // Only cells with properties take part; lastWithPropertiesIndex ends
                            // at the last one.
                            if (p != null)
                            {
                                lastWithPropertiesIndex = i;

                                StyleBefore = Style;
                                Style = p.Style;

                                // Comparing with a null StyleBefore treats it as the default
                                // style, so the first styled cell gets its "on" sequences unless
                                // its style is entirely default.
                                if (!Style.IsEqual(StyleBefore))
                                {
                                    if (StyleBefore != null)
                                    {
                                        // Assignment, not append, drops any before-content already
                                        // on the cell ahead of the "off" sequences.
                                        p.CustomContentBefore = GetCustomContentFromStyle(StyleBefore, false);
                                    }

                                    // Example: cells bold, bold, bold+italic give "bold on" before
                                    // cell 0, nothing before cell 1, and "bold off" then "bold on,
                                    // italic on" before cell 2.
                                    p.CustomContentBefore += GetCustomContentFromStyle(Style, true);
                                }
                            }

                            i++;
                        }

                        // Closing sequences are built from StyleBefore and attached after the last
                        // styled cell; StyleBefore stays null when a row has fewer than two styled
                        // cells, so such rows get no closing sequences. In the example above, cell
                        // 2 gets "bold off" after it.
                        if (StyleBefore != null && lastWithPropertiesIndex >= 0)
                        {
                            DocumentProperties[lastWithPropertiesIndex].CustomContentAfter = GetCustomContentFromStyle(StyleBefore, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Emits sequences in a fixed order (Bold, Italic, Smooth, DoubleWidth, DoubleHeight,
            /// CustomFormat, Reverse, Underlined, Strikeout), only for flags that are set; font
            /// name, size and color produce nothing.
            /// </summary>
            private string GetCustomContentFromStyle(InternalReports.cWinmax4ReportPropertiesStyle style, bool enable)
            {
                StringBuilder sb = new StringBuilder();

                if (style.Bold)
                {
                    sb.Append(GetCustomContent("Bold", enable));
                }
                if (style.Italic)
                {
                    sb.Append(GetCustomContent("Italic", enable));
                }
                if (style.Smooth)
                {
                    sb.Append(GetCustomContent("Smooth", enable));
                }
                if (style.DoubleWidth)
                {
                    sb.Append(GetCustomContent("DoubleWidth", enable));
                }
                if (style.DoubleHeight)
                {
                    sb.Append(GetCustomContent("DoubleHeight", enable));
                }
                if (style.CustomFormat)
                {
                    sb.Append(GetCustomContent("CustomFormat", enable));
                }
                if (style.Reverse)
                {
                    sb.Append(GetCustomContent("Reverse", enable));
                }
                if (style.Underlined)
                {
                    sb.Append(GetCustomContent("Underlined", enable));
                }
                if (style.Strikeout)
                {
                    sb.Append(GetCustomContent("Strikeout", enable));
                }

                return sb.ToString();
            }

            private string GetCustomContent(string attribute, bool value)
            {
                return GetCustomContent(attribute, value ? "true" : "false");
            }

            /// <summary>
            /// Looks up "attribute_value" in lower case and returns an empty string when no
            /// sequence was registered.
            /// </summary>
            private string GetCustomContent(string attribute, string value)
            {
                string key = string.Format("{0}_{1}", attribute.ToLower(), value.ToLower());

                if (dicAttributesCustomContent.ContainsKey(key))
                {
                    return dicAttributesCustomContent[key];
                }

                return "";
            }

            #region enum eProcessResult

            /// <summary>
            /// Lets a child tell its containing section that it consumed rows the following
            /// siblings must move below; only foreach returns UpdatePosition.
            /// </summary>
            private enum eProcessResult
            {
                Default,
                UpdatePosition
            }

            #endregion
            /// <summary>
            /// Lays out one control at SectionY and reports in ControlUsedHeight how many rows,
            /// counted from SectionY, it occupied. The type checks are independent ifs, and details
            /// sections are excluded from the plain section block so they reach only their own
            /// block.
            /// </summary>
            private eProcessResult ProcessControls(InternalReports.cWinmax4ReportControl control, int SectionY, bool ParentIsVisible, Dictionary<string, object> dicDataFields, Dictionary<string, string> dynamicControlsParameters, out int ControlUsedHeight)
            {
                eProcessResult result = eProcessResult.Default;

                // Controls that draw nothing, such as scripts, images and cuts, report 0.
                ControlUsedHeight = 0;

                // Only foreach expansion passes parameters, so IDs and texts with {name}
                // placeholders are completed only there.
                if (dynamicControlsParameters != null)
                {
                    ProcessDynamicControls(control, dynamicControlsParameters);
                }

                // Macros are resolved before any drawing, so visibility computed by a macro
                // applies to this control's layout below.
                ProcessControlMacros(control, dicDataFields);

                // A plain section lays all children out from the same SectionY, so each child's
                // own Y decides its row.
                if (control is InternalReports.cWinmax4ReportSection && !(control is InternalReports.cWinmax4ReportSectionDetails))
                {
                    int SectionUsedHeight = 0;

                    // Remembers where the section started, so shrinking never removes rows that
                    // existed before it.
                    int LastRowBeforeSectionProcessed = listDocument.Count;

                    foreach (var c in control.ChildControls)
                    {
                        int ControlHeight;
                        // Visibility is inherited: a hidden section makes every descendant behave
                        // as hidden, but each child still runs its layout logic.
                        eProcessResult cResult = ProcessControls(c, SectionY, ParentIsVisible && control.Visible.Value, dicDataFields, null, out ControlHeight);

                        // The section's height is the lowest bottom reached, measured from the
                        // section start including rows already passed by earlier foreach blocks.
                        if (SectionUsedHeight + ControlHeight > ControlUsedHeight)
                        {
                            ControlUsedHeight = SectionUsedHeight + ControlHeight;
                        }

                        // After a foreach, SectionY and the running offset move down by the
                        // foreach's height, and later siblings' Y values are added on top of that
                        // shift.
                        if (cResult == eProcessResult.UpdatePosition)
                        {
                            SectionY += ControlHeight;
                            SectionUsedHeight += ControlHeight;
                        }
                    }

                    // Removes trailing rows made only of spaces, together with their property
                    // arrays, lowering the reported height by one per row and stopping at the
                    // first row with text. For example, 4 rows with the last 2 blank become 2
                    // rows.
                    if (ControlUsedHeight > 0 && ((InternalReports.cWinmax4ReportSection)control).CanShrink)
                    {
                        while (ControlUsedHeight > 0 && listDocument.Count > LastRowBeforeSectionProcessed)
                        {
                            var row = listDocument.Last();

                            if (!string.IsNullOrEmpty(row.Trim()))
                            {
                                break;
                            }

                            listDocument.RemoveAt(listDocument.Count - 1);
                            listDocumentProperties.RemoveAt(listDocumentProperties.Count - 1);
                            ControlUsedHeight--;
                        }
                    }
                }

                // Lines are drawn only when they and all their ancestors are visible, and they
                // always overwrite.
                if (control is InternalReports.cWinmax4ReportLine)
                {
                    if (ParentIsVisible && control.Visible.Value)
                    {
                        InternalReports.cWinmax4ReportLine Line = (InternalReports.cWinmax4ReportLine)control;
                        // A line of width 5 writes "-----" at its X.
                        SetContentInDocument(new string('-', Line.Width), Line.X, SectionY + Line.Y, null, true);

                        // Height is measured from the section start to the line's row plus one.
                        if ((Line.Y + 1) > ControlUsedHeight)
                        {
                            ControlUsedHeight = (Line.Y + 1);
                        }
                    }
                }

                // Text is produced first, then split into rows, then the label is resized and
                // written.
                if (control is InternalReports.cWinmax4ReportLabel)
                {
                    InternalReports.cWinmax4ReportLabel Label = (InternalReports.cWinmax4ReportLabel)control;

                    // Inside a data row, DataField replaces Text with the field's value formatted
                    // by Format; a missing field gives an empty string.
                    if (!string.IsNullOrEmpty(Label.DataField) && dicDataFields != null)
                    {
                        Label.Text = GetFormattedDataField(dicDataFields, Label.DataField, Label.Format);
                    }
                    else if (string.IsNullOrEmpty(Label.DataField) && !string.IsNullOrEmpty(Label.Format))
                    {
                        // Outside data-field use, a Format re-formats the literal Text, and with
                        // Type Decimal the text is parsed as a number first.
                        Label.Text = GetFormattedContent(Label.Type, Label.Text, Label.Format);
                    }

                    // Internal labels and labels under a hidden ancestor are never drawn and never
                    // resized. A label that is itself hidden still runs the resize step with no
                    // rows, so it can shrink to 0 and pull the controls below it up.
                    if (ParentIsVisible && !Label.Internal)
                    {
                        List<string> listRows = new List<string>();

                        // For a hidden label listRows stays empty, which drives the shrink to 0
                        // rows below.
                        if (Label.Visible.Value)
                        {
                            string rowContent = Label.Text;

                            int lastUsefullRow = 0;

                            // Carriage returns are removed and explicit line breaks start new
                            // rows; a null Text is treated as empty.
                            string[] rows = (rowContent ?? "").Replace("\r", "").Split('\n');
                            if (rows.Length == 0)
                            {
                                rows = new string[] { rowContent };
                            }

                            foreach (string r in rows)
                            {
                                string Row = r;

                                // Cuts each overlong row into pieces of at most Width characters.
                                while (Row.Length > Label.Width)
                                {
                                    string s = Row.Substring(0, Label.Width);

                                    // Word wrapping moves the cut back only when the cut falls
                                    // inside a word, meaning the characters on both sides of the
                                    // cut are non-spaces, and more than Width+1 characters remain.
                                    if (Label.WordWrap && Row.Length > Label.Width + 1 && Row[Label.Width - 1] != ' ' && Row[Label.Width] != ' ')
                                    {
                                        // Example with Width 10: "hello wonderful world" is first
                                        // cut to "hello wond"; both sides are letters, so it backs
                                        // up to the space and gives "hello". Then "wonderful "
                                        // ends in a space and stays whole, and "world" is the
                                        // final row. With no space in the piece the hard cut is
                                        // kept.
                                        int sLastIndexOfSpace = s.LastIndexOf(' ');

                                        if (sLastIndexOfSpace >= 0)
                                        {
                                            s = s.Substring(0, sLastIndexOfSpace);
                                        }
                                    }

                                    // Each piece is aligned to the label width before being
                                    // stored.
                                    listRows.Add(AlignContent(s, Label.Width, Label.Align));

                                    // The remainder drops leading spaces so a new row never starts
                                    // with the space at the wrap point.
                                    Row = Row.Substring(s.Length).TrimStart();

                                    // lastUsefullRow tracks the last non-empty piece, so trailing
                                    // empty rows can be dropped below.
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        lastUsefullRow = listRows.Count - 1;
                                    }
                                }

                                // The final piece of each source line is always added, even when
                                // empty, so "A\n\nB" keeps its blank middle row.
                                listRows.Add(AlignContent(Row, Label.Width, Label.Align));

                                if (!string.IsNullOrEmpty(Row))
                                {
                                    lastUsefullRow = listRows.Count - 1;
                                }
                            }

                            // Drops trailing empty rows; for "A\n\n" only "A" is kept. Since
                            // lastUsefullRow starts at 0, an entirely empty text still keeps one
                            // blank row.
                            if (Label.CanShrink)
                            {
                                listRows = listRows.Take(lastUsefullRow + 1).ToList();
                            }
                        }

                        // Growth needs CanGrow and shrinking needs CanShrink. Either way, controls
                        // below the label's old bottom in the enclosing section move by the
                        // difference: a label at Y 1 with height 1 producing 3 rows moves controls
                        // with Y 2 or more down by 2. Without CanGrow, only Height rows are
                        // written and the rest are cut off.
                        if ((Label.Height < listRows.Count && Label.CanGrow) || (Label.Height > listRows.Count && Label.CanShrink))
                        {
                            // Root-level labels have no parent and shift nothing.
                            if (Label.ParentControl != null)
                            {
                                IncreasePositionInControlsBelow(Label.Y + Label.Height, Label.ParentControl, listRows.Count - Label.Height);
                            }

                            Label.Height = listRows.Count;
                        }

                        // Writes each row at the label's X with its cell properties; OverWrite
                        // false lets spaces show what is already underneath.
                        for (int i = 0; i < Label.Height && i < listRows.Count; i++)
                        {
                            SetContentInDocument(listRows[i], Label.X, SectionY + Label.Y + i, Label.Properties, Label.OverWrite);

                            if ((Label.Y + i + 1) > ControlUsedHeight)
                            {
                                ControlUsedHeight = (Label.Y + i + 1);
                            }
                        }
                    }
                }

                // Details sections draw nothing without a data source. Otherwise they may run a
                // grouping pass over the data first, and then draw the children once per row,
                // stacking rows vertically.
                if (control is InternalReports.cWinmax4ReportSectionDetails && _dataSource != null)
                {
                    InternalReports.cWinmax4ReportSectionDetails DetailsSection = (InternalReports.cWinmax4ReportSectionDetails)control;
                    List<cWinmax4ReportDetailProperties> listDetailsProperties = new List<cWinmax4ReportDetailProperties>();



                    // The grouping pass is needed only when a header or footer has data fields,
                    // because those keys decide where headers and footers appear.
                    if (!string.IsNullOrEmpty(DetailsSection.HeaderDataField) || !string.IsNullOrEmpty(DetailsSection.FooterDataField))
                    {
                        int RowNumber = 0;
                        // The data source is enumerated here and again in the drawing loop, so it
                        // must yield the same rows in the same order each time.
                        foreach (var DataSourceRow in _dataSource)
                        {
                            cWinmax4ReportDetailProperties DetailProperties = new cWinmax4ReportDetailProperties();

                            DetailProperties.RowNumber = RowNumber;

                            // Field values are read by reflection from each row object.
                            Dictionary<string, object> dicDataFieldsDuringPrefill = GetDataSourceRowFields(DataSourceRow);

                            if (!string.IsNullOrEmpty(DetailsSection.HeaderDataField))
                            {
                                DetailProperties.HeaderKey = GetDetailKey(DetailsSection.HeaderDataField, dicDataFieldsDuringPrefill);
                            }

                            if (!string.IsNullOrEmpty(DetailsSection.FooterDataField))
                            {
                                DetailProperties.FooterKey = GetDetailKey(DetailsSection.FooterDataField, dicDataFieldsDuringPrefill);
                            }

                            listDetailsProperties.Add(DetailProperties);

                            RowNumber++;
                        }

                        // The first and last flags are set only when the source had rows.
                        if (RowNumber > 0)
                        {
                            listDetailsProperties.First().IsFirstRow = true;
                            listDetailsProperties.Last().IsLastRow = true;
                        }

                        // Visibility pass. With header keys A, A, B, headers show on rows 0 and 2.
                        // With the same footer keys, footers are first hidden on every row but the
                        // last; when the key changes at row 2, row 1's footer is shown again, so
                        // footers close each group.
                        string LastHeaderKey = null;
                        string LastFooterKey = null;

                        foreach (var props in listDetailsProperties)
                        {
                            // The first row always shows its header, because LastHeaderKey is
                            // still null; an empty key never hides a header.
                            if (!string.IsNullOrEmpty(props.HeaderKey) && LastHeaderKey != null && props.HeaderKey == LastHeaderKey)
                            {
                                props.HeaderIsVisible = false;
                            }

                            // When a row's footer key is empty, its footer keeps the default
                            // visible flag.
                            if (!string.IsNullOrEmpty(props.FooterKey))
                            {
                                if (!props.IsLastRow)
                                {
                                    props.FooterIsVisible = false;
                                }

                                // Reaching back with RowNumber - 1 is valid because LastFooterKey
                                // is non-null only after the first row.
                                if (LastFooterKey != null && props.FooterKey != LastFooterKey)
                                {
                                    listDetailsProperties[props.RowNumber - 1].FooterIsVisible = true;
                                }
                            }

                            LastHeaderKey = props.HeaderKey;
                            LastFooterKey = props.FooterKey;
                        }
                    }

                    //Keep original child controls, header, foreach and footers, so content can be changed each time a new data source row has to be processes
                    DetailsSection.KeepOriginalContent();

                    // CurrentSectionY is where the next data row starts; hidden headers move it up
                    // and each row's height moves it down.
                    int CurrentSectionY = SectionY;

                    int RowNumbers = 0;
                    // Restoring before each row puts macros such as @datafield(...) back in place,
                    // so every row substitutes its own values instead of keeping the previous
                    // row's results.
                    foreach (var DataSourceRow in _dataSource)
                    {
                        //For each data source row, set original content, since content will change
                        DetailsSection.RestoreOriginalContent();

                        // A fresh dictionary of this row's fields is passed to every child below.
                        Dictionary<string, object> dicRowDataFields = GetDataSourceRowFields(DataSourceRow);

                        cWinmax4ReportDetailProperties DetailProperties = new cWinmax4ReportDetailProperties();

                        // Without grouping, default flags apply and every row shows its header and
                        // footer.
                        if (listDetailsProperties.Any())
                        {
                            DetailProperties = listDetailsProperties[RowNumbers];
                        }

                        // All automatically reset sums restart whenever a row shows its header.
                        // Without grouping every row shows it, so sums on labels with reset true
                        // hold only the current row; reset false keeps totalling across rows.
                        if (DetailProperties.HeaderIsVisible)
                        {
                            //Reset formulas if needed
                            foreach (var Formula in dicFormulasValues.Values)
                            {
                                if (Formula.ResetAutomatically)
                                {
                                    Formula.ResetValue();
                                }
                            }
                        }

                        // Growth records are kept per data row, since each row is laid out from a
                        // new start.
                        dicAddedRowsForSelectedY = new Dictionary<int, int>();

                        ControlUsedHeight = 0;
                        // Children are drawn at CurrentSectionY in document order, with the header
                        // first as the parser requires.
                        foreach (var c in control.ChildControls)
                        {
                            // When the header is hidden, the row's start moves up by the header's
                            // height, so item controls positioned below the header take its place.
                            // Example: a 2-row header and an item at Y 2 put the item on the row's
                            // first line, and the row advances by 3 - 2 = 1.
                            if (c is InternalReports.cWinmax4ReportDetailHeader && !DetailProperties.HeaderIsVisible)
                            {
                                // The header's height is the lowest Y plus Height among its direct
                                // children.
                                CurrentSectionY -= GetHeightFromControls(c.ChildControls);
                            }

                            else if (c is InternalReports.cWinmax4ReportDetailFooter && !DetailProperties.FooterIsVisible)
                            {
                                // A hidden footer is simply skipped, so the row's height ends at
                                // the tallest drawn child.
                                continue;
                            }

                            else
                            {
                                int ControlInstanceHeight;
                                // Each drawn child receives this row's data fields.
                                ProcessControls(c, CurrentSectionY, ParentIsVisible && control.Visible.Value, dicRowDataFields, null, out ControlInstanceHeight);

                                if (ControlInstanceHeight > ControlUsedHeight)
                                {
                                    ControlUsedHeight = ControlInstanceHeight;
                                }
                            }
                        }

                        // The next row starts below the tallest child of this one.
                        CurrentSectionY += ControlUsedHeight;

                        RowNumbers++;
                    }

                    // The section's height is the span of all data rows.
                    ControlUsedHeight = CurrentSectionY - SectionY;
                }

                // Headers and footers draw only through their details section's loop; elsewhere
                // they draw nothing.
                if (control is InternalReports.cWinmax4ReportDetailHeader || control is InternalReports.cWinmax4ReportDetailFooter)
                {
                    //They should be processed in their parent control (cWinmax4ReportSectionDetails)
                    if (control.ParentControl is InternalReports.cWinmax4ReportSectionDetails)
                    {
                        // Children share the header's or footer's SectionY, so their own Y values
                        // place them.
                        foreach (var c in control.ChildControls)
                        {
                            int ControlInstanceHeight;
                            ProcessControls(c, SectionY, ParentIsVisible && control.Visible.Value, dicDataFields, null, out ControlInstanceHeight);

                            if (ControlInstanceHeight > ControlUsedHeight)
                            {
                                ControlUsedHeight = ControlInstanceHeight;
                            }
                        }
                    }
                }

                // An image takes one text row: a space at column 0 of its row carries the image
                // bytes, resize mode and margins in the cell properties. Nothing is drawn when no
                // content was set.
                if (control is InternalReports.cWinmax4ReportImage)
                {
                    InternalReports.cWinmax4ReportImage Image = (InternalReports.cWinmax4ReportImage)control;

                    // Image content is set only through SetImageContent.
                    if (Image.Content != null)
                    {
                        // ToArray copies the bytes from the Binary into the cell properties.
                        SetContentInDocument(" ", 0, SectionY + Image.Y, new InternalReports.cWinmax4ReportProperties() { ImageContent = Image.Content.ToArray(), ImageResize = Image.Resize, ImageResizeValue = Image.ResizeValue, ImageMargins = Image.Margins }, true);

                        if (Image.ParentControl != null)
                        {
                            // Uses the image's own Y as the threshold so controls at the image's
                            // own row offset are also moved.
                            IncreasePositionInControlsBelow(Image.Y, Image.ParentControl, 1);
                        }
                    }
                }

                // A cut attaches to the last row produced so far, not to its own Y, and writes a
                // space over column 0 of that row while adding the cut properties.
                if (control is InternalReports.cWinmax4ReportCutPaper)
                {
                    InternalReports.cWinmax4ReportCutPaper CutPaper = (InternalReports.cWinmax4ReportCutPaper)control;

                    // Requires both its own visibility and a sequence; ancestor visibility is not
                    // checked here.
                    if (CutPaper.Visible.Value && CutPaper.ASCIISequence != null)
                    {
                        // CutPaper true makes the cell count as content, so Document keeps at
                        // least that column.
                        SetContentInDocument(" ", 0, listDocument.Count - 1, new InternalReports.cWinmax4ReportProperties() { ASCIISequence = CutPaper.ASCIISequence, CutPaper = true }, true);
                    }
                }

                // Script lines run when layout reaches this control, so they affect only controls
                // processed later, including later data rows and sections.
                if (control is InternalReports.cWinmax4ReportScript)
                {
                    InternalReports.cWinmax4ReportScript Script = (InternalReports.cWinmax4ReportScript)control;

                    if (!string.IsNullOrEmpty(Script.Content))
                    {
                        // Script lines are applied directly to the control tree and the style
                        // sequence table.
                        ProcessScriptContent(Script.Content);
                    }
                }

                // Repeats the children once per stored content whose ID matches ControlID.
                // Example: after SetLabelText("price1", "2.00") and SetLabelText("price2", "3.00")
                // with no such labels, a foreach with controlid "price(?{n}\d+)" and a child label
                // "price{n}" draws two rows, "2.00" and "3.00".
                if (control is InternalReports.cWinmax4ReportForeach)
                {
                    InternalReports.cWinmax4ReportForeach Foreach = (InternalReports.cWinmax4ReportForeach)control;

                    // Entries come in the order dicOtherContent enumerates them; none means the
                    // foreach only reports its own Y as height.
                    List<InternalReports.cOtherContent> listOtherContent = GetOtherContent(Foreach.ControlID);

                    // Items start at the foreach's own Y within the section.
                    int CurrentSectionY = SectionY + Foreach.Y;

                    // The snapshot is taken before expansion, so every item starts from the
                    // layout's texts and IDs.
                    Foreach.KeepOriginalContent();

                    foreach (var otherContent in listOtherContent)
                    {
                        // Restore undoes the previous item's ID and text substitutions before this
                        // item's parameters are applied.
                        Foreach.RestoreOriginalContent();

                        int ControlInstanceHeight = 0;

                        foreach (var c in Foreach.ChildControls)
                        {
                            int ControlHeight;

                            // Passing the item's captured parameters makes each child complete its
                            // {name} placeholders before drawing.
                            eProcessResult localResult = ProcessControls(c, CurrentSectionY, ParentIsVisible && Foreach.Visible.Value, dicDataFields, otherContent.Parameters, out ControlHeight);
                            if (ControlHeight > ControlInstanceHeight)
                            {
                                ControlInstanceHeight = ControlHeight;
                            }

                            // A nested foreach moves this item's cursor down by the height
                            // gathered so far, and the count restarts for the controls after it.
                            if (localResult == eProcessResult.UpdatePosition)
                            {
                                CurrentSectionY += ControlInstanceHeight;
                                ControlInstanceHeight = 0;
                            }
                        }

                        // Trailing rows of spaces produced by this item are removed from the
                        // document end, one per row of the item's remaining height.
                        if (ControlInstanceHeight > 0 && Foreach.CanShrink)
                        {
                            while (ControlInstanceHeight > 0)
                            {
                                var row = listDocument.Last();

                                if (!string.IsNullOrEmpty(row.Trim()))
                                {
                                    break;
                                }

                                listDocument.RemoveAt(listDocument.Count - 1);
                                listDocumentProperties.RemoveAt(listDocumentProperties.Count - 1);

                                ControlInstanceHeight--;
                            }
                        }

                        // The next item starts below the last, after shrinking.
                        CurrentSectionY += ControlInstanceHeight;
                    }

                    // Includes the foreach's own Y, because CurrentSectionY started at SectionY +
                    // Foreach.Y.
                    ControlUsedHeight = CurrentSectionY - SectionY;

                    // Tells the containing section to move its following siblings below the
                    // expanded rows.
                    result = eProcessResult.UpdatePosition;
                }

                return result;
            }

            /// <summary>
            /// Left and Right trim the text and pad it to Width on the opposite side; Center trims
            /// and splits the padding with any odd space on the right. NotDefined returns the text
            /// untouched. Text longer than Width is not truncated here.
            /// </summary>
            private string AlignContent(string Content, int Width, eWinmax4ReportLabelAlign Align)
            {
                switch (Align)
                {
                    // Left: "abc" at width 6 becomes "abc   ".
                    case eWinmax4ReportLabelAlign.Left:
                        Content = Content.Trim();
                        if (Content.Length < Width)
                        {
                            Content += new string(' ', (Width - Content.Length));
                        }
                        break;

                    case eWinmax4ReportLabelAlign.Right:
                        Content = Content.Trim();
                        if (Content.Length < Width)
                        {
                            Content = new string(' ', (Width - Content.Length)) + Content;
                        }
                        break;

                    // Center pads only when the trimmed text is shorter than Width - 1; a
                    // 9-character text at width 10 stays 9 characters with no padding.
                    case eWinmax4ReportLabelAlign.Center:
                        Content = Content.Trim();
                        // Example: "abc" at width 10 has 7 spare columns, giving 3 spaces left, 3
                        // right, and the remaining 1 added on the right.
                        if (Content.Length < (Width - 1))
                        {
                            int NumSpaces = (Width - Content.Length);
                            Content = new string(' ', (NumSpaces / 2)) + Content;
                            Content += new string(' ', (NumSpaces / 2));
                            if (Content.Length < Width)
                            {
                                Content += new string(' ', (Width - Content.Length));
                            }
                        }
                        break;
                }

                return Content;
            }

            /// <summary>
            /// Moves every control in the enclosing section whose Y is at or below the threshold by
            /// Amount rows; a negative Amount moves them up. The first call climbs from the given
            /// parent to the nearest section, which may be a details section; recursive calls keep
            /// the given container.
            /// </summary>
            private void IncreasePositionInControlsBelow(int Y, InternalReports.cWinmax4ReportControl ParentControl, int Amount, bool IsRecursiveCall = false)
            {
                // Recursive calls skip the climb, because they already walk inside the chosen
                // section.
                if (!IsRecursiveCall)
                {
                    while (!(ParentControl is InternalReports.cWinmax4ReportSection) && ParentControl != null)
                    {
                        ParentControl = ParentControl.ParentControl;
                    }
                }

                int AmountAdded;
                // A shift already recorded at the same threshold is not repeated. If an earlier
                // request covered at least this Amount nothing moves, and otherwise only the
                // difference is applied: two side-by-side labels growing by 2 and then 3 from the
                // same line move the controls below by 2 and then 1.
                if (dicAddedRowsForSelectedY.TryGetValue(Y, out AmountAdded))
                {
                    if (AmountAdded < Amount)
                    {
                        Amount -= AmountAdded;

                        dicAddedRowsForSelectedY[Y] = Amount;
                    }
                    else
                    {
                        //If added more or equal to amount now requested, no need to pass through other controls
                        return;
                    }
                }
                else
                {
                    // The first request at this threshold is applied in full.
                    dicAddedRowsForSelectedY.Add(Y, Amount);
                }

                // All descendants are compared with the same threshold, so nested controls at or
                // below Y move as well.
                foreach (var c in ParentControl.ChildControls)
                {
                    if (c.Y >= Y)
                    {
                        c.Y += Amount;
                    }

                    if (c.ChildControls.Any())
                    {
                        IncreasePositionInControlsBelow(Y, c, Amount, true);
                    }
                }
            }

            /// <summary>
            /// Writes text into row Y starting at column X, creating blank rows as needed, and
            /// copies non-empty properties into every cell the text covers.
            /// </summary>
            private void SetContentInDocument(string Content, int X, int Y, InternalReports.cWinmax4ReportProperties Properties, bool overwrite = true)
            {
                // New rows are MaximumTextColumns spaces, with a property array one slot wider;
                // when a report-wide style is defined, each of the first MaximumTextColumns slots
                // starts with a copy of it.
                while (listDocument.Count <= Y)
                {
                    listDocument.Add(new string(' ', Settings.MaximumTextColumns));

                    listDocumentProperties.Add(new InternalReports.cWinmax4ReportProperties[Settings.MaximumTextColumns + 1]); //1 extra bugfix to allow min width into content to end 

                    // Only the report style fills new cells; cells of existing rows keep whatever
                    // they had.
                    if (Settings.Style.IsDefined())
                    {
                        InternalReports.cWinmax4ReportProperties[] listProperties = listDocumentProperties[listDocumentProperties.Count - 1];

                        for (int i = 0; i < Settings.MaximumTextColumns; i++)
                        {
                            listProperties[i] = new InternalReports.cWinmax4ReportProperties();
                            listProperties[i].Style.CopyFrom(Settings.Style);
                        }
                    }
                }

                // The row text is replaced by building a new string, then stored back at the end.
                string Text = listDocument[Y];

                // Overwrite replaces the covered span with the content, spaces included.
                if (overwrite)
                {
                    Text = Text.Substring(0, X) + Content + Text.Substring(X + Content.Length);
                }
                else
                {
                    // Without overwrite, only non-space characters are written: writing " C" at
                    // column 0 over "AB   " gives "AC   ".
                    int index = X;

                    foreach (char letter in Content)
                    {
                        if (letter != ' ')
                        {
                            Text = Text.Substring(0, index) + letter.ToString() + Text.Substring(index + 1);
                        }

                        index++;
                    }
                }

                // Properties merge into existing cells through CopyFrom, so style flags accumulate
                // over earlier writes, while image and cut fields are overwritten.
                if (Properties != null && Properties.HasContent())
                {
                    for (int i = 0; i < Content.Length; i++)
                    {
                        if (listDocumentProperties[Y][X + i] == null)
                        {
                            listDocumentProperties[Y][X + i] = new InternalReports.cWinmax4ReportProperties();
                        }
                        if (Properties != null && Properties.HasContent())
                        {
                            listDocumentProperties[Y][X + i].CopyFrom(Properties);
                        }
                    }
                }

                listDocument[Y] = Text;
            }

            /// <summary>
            /// Resolves macros with no control, no format and no data fields, as used by script
            /// lines; data-field and sum macros therefore stay unresolved here.
            /// </summary>
            private string ReplaceMacros(string contentWithMacros)
            {
                return GetTextAfterReplacingMacros(null, contentWithMacros, "", null);
            }

            /// <summary>
            /// Resolves macros in a control's visibility, and for labels in the format and the
            /// text, in that order, so the text is formatted with the already-resolved format.
            /// </summary>
            private void ProcessControlMacros(InternalReports.cWinmax4ReportControl control, Dictionary<string, object> dicDataFields)
            {
                // A visibility text without the macro prefix is left alone, so a plain "false" is
                // not re-parsed.
                if (control.Visible.Content.IndexOf(FUNCTION_PREFIX) >= 0)
                {
                    //Process before processing other contents because it can define if a control is visible or not
                    string v = GetTextAfterReplacingMacros(control, control.Visible.Content, "", dicDataFields);
                    control.Visible.Set(v);
                }

                if (control is InternalReports.cWinmax4ReportLabel)
                {
                    InternalReports.cWinmax4ReportLabel label = (InternalReports.cWinmax4ReportLabel)control;

                    // The format is resolved first because the text's macros use it.
                    if (label.Format.IndexOf(FUNCTION_PREFIX) >= 0)
                    {
                        label.Format = GetTextAfterReplacingMacros(label, label.Format, "", dicDataFields);
                    }

                    // The null-conditional allows a label whose Text was set to null; that label
                    // then skips this step.
                    if (label.Text?.IndexOf(FUNCTION_PREFIX) >= 0)
                    {
                        label.Text = GetTextAfterReplacingMacros(label, label.Text, label.Format, dicDataFields);
                    }
                }
            }

            /// <summary>
            /// Layouts that declare no version or a version of at least 1.26 use the nested-call
            /// parser; older ones use the sequential character parser. For example Version 1.25.3
            /// selects the legacy parser.
            /// </summary>
            private string GetTextAfterReplacingMacros(InternalReports.cWinmax4ReportControl control, string Text, string Format, Dictionary<string, object> dicDataFields)
            {
                string result;

                // Version comparison treats 1.26.0 as greater than 1.26, so both select the latest
                // parser.
                if (Settings.EngineVersion == null || Settings.EngineVersion >= new Version(1, 26))
                {
                    result = GetTextAfterReplacingMacrosLatest(control, Text, Format, dicDataFields);
                }
                else
                {
                    result = GetTextAfterReplacingMacrosLegacy(control, Text, Format, dicDataFields);
                }

                return result;
            }

            private string GetTextAfterReplacingMacrosLatest(InternalReports.cWinmax4ReportControl control, string Text, string Format, Dictionary<string, object> dicDataFields)
            {
                // IgnoreCase affects only the name letters; function names are lower-cased again
                // in ProcessFunction.
                Regex r = new Regex("\\" + FUNCTION_PREFIX + "([a-zA-Z][a-zA-Z0-9]+\\([^@]*?\\))", RegexOptions.IgnoreCase);

                bool hasReplaced;
                do
                {
                    hasReplaced = false;

                    // The search always restarts from the beginning of the text, since replacement
                    // changes lengths.
                    Match m = r.Match(Text);
                    if (m.Success)
                    {
                        if (m.Groups.Count > 0)
                        {
                            Group g = m.Groups[0];

                            if (g.Captures.Count > 0)
                            {
                                Capture c = g.Captures[0];

                                string exp = c.ToString();

                                string result = ProcessFunction(control, ParseFunctionExpression(exp), Format, dicDataFields);

                                // Commas in results are masked so an enclosing call still sees one
                                // parameter; a null result becomes empty.
                                result = (result ?? "").Replace(",", FUNCTION_PARAMETER_COMMA);

                                // Example: "@iszero(@labeltext(total))" with total holding "0,00"
                                // becomes "@iszero(0[COMMA]00)" and then "True", since the
                                // parameter is restored to "0,00" and parses as zero.
                                Text = Text.Substring(0, c.Index) + result + Text.Substring(c.Index + c.Length);

                                hasReplaced = true;
                            }
                        }
                    }

                } while (hasReplaced);

                // Masks left in the final text are turned back into commas.
                Text = Text.Replace(FUNCTION_PARAMETER_COMMA, ",");

                return Text;
            }

            /// <summary>
            /// Sequential parser without nesting: text is copied until a prefix, the characters up
            /// to the next closing parenthesis form the call, and its result is inserted in place.
            /// A call left open at the end of the text is processed anyway.
            /// </summary>
            private string GetTextAfterReplacingMacrosLegacy(InternalReports.cWinmax4ReportControl control, string Text, string Format, Dictionary<string, object> dicDataFields)
            {
                string result = "";
                string exp = "";
                bool functionPrefixFound = false;

                // The prefix and the closing parenthesis are not added to exp, so exp looks like
                // "labeltext(x".
                foreach (char c in Text)
                {
                    if (!functionPrefixFound)
                    {
                        if (c == FUNCTION_PREFIX)
                        {
                            functionPrefixFound = true;
                        }
                        else
                        {
                            result += c.ToString();
                        }
                    }
                    else
                    {
                        // The first closing parenthesis ends the call, so a nested call such as
                        // "@a(@b(x))" is split at the inner parenthesis.
                        if (c == ')')
                        {
                            result += ProcessFunction(control, ParseFunctionExpression(exp), Format, dicDataFields);
                            if (c != ')')
                            {
                                result += c.ToString();
                            }
                            exp = "";
                            functionPrefixFound = false;
                        }
                        else
                        {
                            exp += c.ToString();
                        }
                    }
                }

                // Handles a trailing unterminated call such as "@resource(key".
                if (!string.IsNullOrEmpty(exp))
                {
                    result += ProcessFunction(control, ParseFunctionExpression(exp), Format, dicDataFields);
                }

                return result;
            }

            private InternalReports.cWinmax4ReportFunction ParseFunctionExpression(string FunctionExpression)
            {
                // Expression keeps everything else, so the fallback can rebuild the call text.
                FunctionExpression = FunctionExpression.TrimStart(FUNCTION_PREFIX).TrimEnd(')');

                InternalReports.cWinmax4ReportFunction function = new InternalReports.cWinmax4ReportFunction();
                function.Expression = FunctionExpression;

                // Only the text between the first and second "(" is used as parameters, so a
                // parameter containing "(" is cut there.
                string[] expParts = FunctionExpression.Split('(');

                function.Name = expParts[0];

                if (expParts.Length > 1)
                {
                    // Parameters are trimmed and empty ones dropped, so "@areequal(,x)" has one
                    // parameter.
                    string[] Parameters = expParts[1].Split(',');

                    foreach (var v in Parameters)
                    {
                        if (!string.IsNullOrEmpty(v.Trim()))
                        {
                            // Masked commas inside a parameter become real commas only after this
                            // split, so they never separate parameters.
                            function.Parameters.Add(v.Trim().Replace(FUNCTION_PARAMETER_COMMA, ","));
                        }
                    }
                }

                return function;
            }

            /// <summary>
            /// Evaluates one parsed call. Names compare without case; every function returns text,
            /// and calls that cannot be resolved fall through to the rebuilt call text at the end.
            /// </summary>
            private string ProcessFunction(InternalReports.cWinmax4ReportControl control, InternalReports.cWinmax4ReportFunction Function, string Format, Dictionary<string, object> dicDataFields)
            {
                // Boolean functions return "True" or "False" through bool.ToString, which
                // cBoolType.Set parses, so they can drive visible attributes directly.
                switch (Function.Name.ToLower())
                {
                    // Returns the label's current Text, or the stored text for an ID with no
                    // label; any other case falls through to the rebuilt call.
                    case "labeltext":
                        {
                            if (Function.Parameters.Any())
                            {
                                string LabelID = Function.Parameters.First();
                                // The label's text is taken as it stands at this moment, which may
                                // still be its unprocessed layout text if that label has not been
                                // laid out yet.
                                InternalReports.cWinmax4ReportLabel label = GetControlByID(LabelID) as InternalReports.cWinmax4ReportLabel;
                                if (label != null)
                                {
                                    return label.Text;
                                }
                                else if (dicOtherContent.TryGetValue(LabelID, out InternalReports.cOtherContent otherContent))
                                {
                                    return otherContent.Content;
                                }
                            }
                        }
                        break;

                    // Needs data fields, so it resolves only inside details rows; a missing or
                    // null field gives an empty string.
                    case "datafield":
                        {
                            if (Function.Parameters.Any() && dicDataFields != null)
                            {
                                object v;
                                dicDataFields.TryGetValue(Function.Parameters[0], out v);

                                if (v != null)
                                {
                                    return v.ToString();
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                        break;

                    // Uses the Resource set on the engine.
                    case "resource":
                        if (Function.Parameters.Any())
                        {
                            return Resource.GetString(Function.Parameters.First());
                        }
                        break;

                    // Adds the named field's value to a running sum kept under the ID of the label
                    // holding the macro, then shows the new total formatted with the label's
                    // format. For example, rows with Qty 2 and 3 show 2 and then 5 when the sum is
                    // not reset between them.
                    case "sumdatafield":
                        {
                            if (Function.Parameters.Any() && dicDataFields != null && control is InternalReports.cWinmax4ReportLabel)
                            {
                                InternalReports.cWinmax4ReportLabel label = (InternalReports.cWinmax4ReportLabel)control;

                                object v = null;
                                dicDataFields.TryGetValue(Function.Parameters[0], out v);

                                // An optional second parameter names a field whose value is added
                                // to the count instead of 1; a missing field keeps 1, and
                                // Convert.ToInt32 throws on values that are not numbers.
                                int count = 1;
                                if (Function.Parameters.Count() > 1)
                                {
                                    object c = null;
                                    if (dicDataFields.TryGetValue(Function.Parameters[1], out c))
                                    {
                                        count = Convert.ToInt32(c);
                                    }
                                }

                                // A missing or null field adds nothing and shows an empty string.
                                if (v != null)
                                {
                                    InternalReports.cWinmax4ReportFormulaValue Formula = null;
                                    // The sum is created the first time the macro runs for this
                                    // label and takes the label's reset flag then.
                                    if (!dicFormulasValues.TryGetValue(label.ID, out Formula))
                                    {
                                        Formula = new InternalReports.cWinmax4ReportFormulaValue() { ResetAutomatically = label.Reset };
                                        dicFormulasValues.Add(label.ID, Formula);
                                    }

                                    // The sum grows each time the macro is evaluated, which is
                                    // once per data row because the text is restored to the macro
                                    // before every row.
                                    Formula.SumValue(v, count);

                                    string Value = GetFormattedObject(Formula.Value, Format);

                                    // With custom separators, the formatted text has them
                                    // rewritten by Global.ApplyNumberFormat.
                                    if (!Settings.UsingDefaultNumberFormat)
                                    {
                                        Value = Global.ApplyNumberFormat(Settings.NumberFormatDecimalSeparator, Settings.NumberFormatGroupSeparator, Value);
                                    }

                                    return Value;
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                        break;

                    // sumvalue, sumcount and sumavg read the sum kept under the label ID given as
                    // their parameter, and return an empty string when that label has not summed
                    // anything yet.
                    case "sumvalue":
                        {
                            if (Function.Parameters.Any())
                            {
                                InternalReports.cWinmax4ReportFormulaValue Formula = null;

                                if (dicFormulasValues.TryGetValue(Function.Parameters.First(), out Formula))
                                {
                                    string Value = GetFormattedObject(Formula.Value, Format);

                                    if (!Settings.UsingDefaultNumberFormat)
                                    {
                                        Value = Global.ApplyNumberFormat(Settings.NumberFormatDecimalSeparator, Settings.NumberFormatGroupSeparator, Value);
                                    }

                                    return Value;
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                        break;

                    // Shows how many units were added, counting the second sumdatafield
                    // parameter's values where given.
                    case "sumcount":
                        {
                            if (Function.Parameters.Any())
                            {
                                InternalReports.cWinmax4ReportFormulaValue Formula = null;

                                if (dicFormulasValues.TryGetValue(Function.Parameters.First(), out Formula))
                                {
                                    string Value = GetFormattedObject(Formula.Count, Format);

                                    if (!Settings.UsingDefaultNumberFormat)
                                    {
                                        Value = Global.ApplyNumberFormat(Settings.NumberFormatDecimalSeparator, Settings.NumberFormatGroupSeparator, Value);
                                    }

                                    return Value;
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                        break;

                    // Average of Value over Count, with 0 when nothing was counted: Value 10 with
                    // Count 4 gives 2.5.
                    case "sumavg":
                        {
                            if (Function.Parameters.Any())
                            {
                                InternalReports.cWinmax4ReportFormulaValue Formula = null;

                                if (dicFormulasValues.TryGetValue(Function.Parameters.First(), out Formula))
                                {
                                    string Value = GetFormattedObject(Formula.Count == 0 ? 0 : Formula.Value / Formula.Count, Format);

                                    if (!Settings.UsingDefaultNumberFormat)
                                    {
                                        Value = Global.ApplyNumberFormat(Settings.NumberFormatDecimalSeparator, Settings.NumberFormatGroupSeparator, Value);
                                    }

                                    return Value;
                                }
                                else
                                {
                                    return "";
                                }
                            }
                        }
                        break;

                    // Joins all parameters back with commas and converts the sequence text to
                    // bytes, which are decoded as UTF-8 text.
                    case "asciisequence":
                        string sequence = "";
                        foreach (string s in Function.Parameters)
                        {
                            if (!string.IsNullOrEmpty(sequence))
                            {
                                sequence += ",";
                            }

                            sequence += s;
                        }

                        return new UTF8Encoding().GetString(cPeripheralTools.ConvertSequenceToByteArray(sequence));

                    // Arithmetic on exactly three parameters: operand, operator, operand. Each
                    // operand may be a label ID, whose Text is used, or a literal number; the
                    // operator may be wrapped in single quotes. Example: "@calc(net, '*', 2)" with
                    // label net holding "10" gives 20 before formatting.
                    case "calc":
                        if (Function.Parameters.Count() == 3)
                        {
                            string parameter1 = Function.Parameters[0];
                            // A parameter that names no label is parsed as a number; text that
                            // does not parse counts as 0.
                            InternalReports.cWinmax4ReportLabel label1 = GetControlByID(parameter1) as InternalReports.cWinmax4ReportLabel;
                            if (label1 != null)
                            {
                                parameter1 = label1.Text;
                            }

                            decimal value1 = GetDecimalFromString(parameter1);

                            string parameter2 = Function.Parameters[2];
                            InternalReports.cWinmax4ReportLabel label2 = GetControlByID(parameter2) as InternalReports.cWinmax4ReportLabel;
                            if (label2 != null)
                            {
                                parameter2 = label2.Text;
                            }

                            decimal value2 = GetDecimalFromString(parameter2);

                            decimal result = 0;

                            // An unknown operator leaves the result 0.
                            switch (Function.Parameters[1].TrimStart('\'').TrimEnd('\''))
                            {
                                case "+":
                                    result = value1 + value2;
                                    break;
                                case "-":
                                    result = value1 - value2;
                                    break;
                                case "*":
                                    result = value1 * value2;
                                    break;
                                // Division by zero throws DivideByZeroException, which is caught,
                                // leaving the result 0.
                                case "/":
                                    try
                                    {
                                        result = value1 / value2;
                                    }
                                    catch
                                    {
                                    }
                                    break;
                            }

                            string resultStr;
                            // The label format is used when present; otherwise
                            // Global.GetFormatedValue formats with 2 decimals.
                            if (!string.IsNullOrEmpty(Format))
                            {
                                resultStr = GetFormattedObject(result, Format);
                            }
                            else
                            {
                                resultStr = Global.GetFormatedValue(result, 2, true);
                            }

                            // Unlike the sum functions, calc always applies the stored separators,
                            // even when the defaults are in use.
                            resultStr = Global.ApplyNumberFormat(Settings.NumberFormatDecimalSeparator, Settings.NumberFormatGroupSeparator, resultStr);

                            return resultStr.ToString();
                        }
                        break;

                    // isempty and isnotempty look only at the first parameter; since empty
                    // parameters are dropped, "@isempty()" is "True".
                    case "isempty":
                        return isEmpty(Function.Parameters).ToString();

                    case "isnotempty":
                        return (!isEmpty(Function.Parameters)).ToString();

                    case "iszero":
                        return isZero(Function.Parameters).ToString();

                    case "isnotzero":
                        return (!isZero(Function.Parameters)).ToString();

                    // allTrue and allFalse with no parameters are both true, so anytrue and
                    // anyfalse with no parameters are both "False".
                    case "alltrue":
                        return allTrue(Function.Parameters).ToString();

                    case "anytrue":
                        return (!allFalse(Function.Parameters)).ToString();

                    case "allfalse":
                        return allFalse(Function.Parameters).ToString();

                    case "anyfalse":
                        return (!allTrue(Function.Parameters)).ToString();

                    // Reports the current Visible value of the control with that ID, so it depends
                    // on the layout order; an unknown ID gives "False".
                    case "isvisible":
                        return isVisible(Function.Parameters).ToString();

                    case "isnotvisible":
                        return (!isVisible(Function.Parameters)).ToString();

                    // Exactly two parameters compared as case-sensitive strings; any other count
                    // gives "False".
                    case "areequal":
                        return areEqual(Function.Parameters).ToString();

                    case "arenotequal":
                        return (!areEqual(Function.Parameters)).ToString();
                }

                // Rebuilds the call as prefix plus Expression. Expression lacks the closing
                // parenthesis, so the latest parser's pattern does not match the text again and
                // its replace loop ends.
                return string.Format("{0}{1}", FUNCTION_PREFIX, Function.Expression);
            }

            /// <summary>
            /// Empty when there are no parameters or the first one is only whitespace.
            /// </summary>
            private bool isEmpty(List<string> parameters)
            {
                return !(parameters.Any() && !string.IsNullOrWhiteSpace(parameters.First()));
            }

            /// <summary>
            /// No parameter, or a first parameter that does not parse as a number, counts as zero.
            /// </summary>
            private bool isZero(List<string> parameters)
            {
                return !parameters.Any() || GetDecimalFromString(parameters.First()) == 0;
            }

            /// <summary>
            /// Accepts either comma or dot as the decimal mark. When both occur, the one that
            /// appears first is treated as the thousands separator and removed: "1.234,56" and
            /// "1,234.56" both give 1234.56. A single mark is always read as decimal, so "1.234"
            /// gives 1.234.
            /// </summary>
            private decimal GetDecimalFromString(string value)
            {
                decimal decimalValue;
                int countDot = value.IndexOf(".");
                int countComma = value.IndexOf(",");
                // The two variables hold first positions from IndexOf, not counts.
                if (countDot >= 0 && countComma >= 0)
                {
                    if (countDot < countComma)
                    {
                        value = value.Replace(".", "");
                    }
                    else
                    {
                        value = value.Replace(",", "");
                    }
                }

                // Both marks are mapped to the current culture's currency decimal separator, so
                // the parse below uses the culture set by FormatCulture when one was given.
                value = value.Replace(",", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
                value = value.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

                // A failed parse leaves 0.
                decimal.TryParse(value, out decimalValue);

                return decimalValue;
            }

            /// <summary>
            /// Compares with "True" exactly, matching the text boolean functions produce; a literal
            /// "true" does not count.
            /// </summary>
            private bool allTrue(List<string> parameters)
            {
                foreach (var prm in parameters)
                {
                    // The first parameter that is not "True" ends the check.
                    if (prm != true.ToString())
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Compares with "False" exactly, the mirror of allTrue.
            /// </summary>
            private bool allFalse(List<string> parameters)
            {
                foreach (var prm in parameters)
                {
                    if (prm != false.ToString())
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// The control is found by ID anywhere in the tree, first match in document order.
            /// </summary>
            private bool isVisible(List<string> parameters)
            {
                if (parameters.Any())
                {
                    InternalReports.cWinmax4ReportControl control = GetControlByID(parameters.First());

                    if (control != null)
                    {
                        return control.Visible.Value;
                    }
                }

                return false;
            }

            /// <summary>
            /// Two parameters are required; the comparison is ordinal and case-sensitive.
            /// </summary>
            private bool areEqual(List<string> parameters)
            {
                return parameters.Count == 2 ? parameters[0] == parameters[1] : false;
            }

            /// <summary>
            /// Completes {name} placeholders with a foreach item's captured parameters in the IDs
            /// and visibility of labels and foreach controls, in label texts and in foreach
            /// patterns. Only labels and foreach controls are touched, and descent happens only
            /// into foreach children; the foreach restores its snapshot before each item, which
            /// undoes these changes.
            /// </summary>
            private void ProcessDynamicControls(InternalReports.cWinmax4ReportControl control, Dictionary<string, string> dynamicControlsParameters)
            {
                if (control is InternalReports.cWinmax4ReportLabel || control is InternalReports.cWinmax4ReportForeach)
                {
                    // Only IDs containing a brace are rewritten, which avoids touching fixed IDs.
                    if (control.ID.Contains("{"))
                    {
                        foreach (var param in dynamicControlsParameters)
                        {
                            control.ID = control.ID.Replace("{" + param.Key + "}", param.Value);
                        }

                        InternalReports.cOtherContent otherContent;

                        // A label whose completed ID has stored text takes that text, which is how
                        // foreach items show their values.
                        if (control is InternalReports.cWinmax4ReportLabel && dicOtherContent.TryGetValue(control.ID, out otherContent))
                        {
                            ((InternalReports.cWinmax4ReportLabel)control).Text = otherContent.Content;
                        }
                    }

                    // Visibility text is rewritten in Content only, and it is evaluated afterwards
                    // by the macro step in ProcessControls.
                    if (control.Visible.Content.Contains("{"))
                    {
                        foreach (var param in dynamicControlsParameters)
                        {
                            control.Visible.Content = control.Visible.Content.Replace("{" + param.Key + "}", param.Value);
                        }
                    }

                    if (control is InternalReports.cWinmax4ReportLabel)
                    {
                        InternalReports.cWinmax4ReportLabel label = (InternalReports.cWinmax4ReportLabel)control;

                        // Placeholders inside the text, including text just taken from stored
                        // content, are completed too.
                        if (label.Text.Contains("{"))
                        {
                            foreach (var param in dynamicControlsParameters)
                            {
                                label.Text = label.Text.Replace("{" + param.Key + "}", param.Value);
                            }
                        }
                    }

                    // A nested foreach's pattern is completed here, so it can select entries that
                    // depend on the outer item.
                    if (control is InternalReports.cWinmax4ReportForeach)
                    {
                        InternalReports.cWinmax4ReportForeach Foreach = (InternalReports.cWinmax4ReportForeach)control;

                        if (Foreach.ControlID.Contains("{"))
                        {
                            foreach (var param in dynamicControlsParameters)
                            {
                                Foreach.ControlID = Foreach.ControlID.Replace("{" + param.Key + "}", param.Value);
                            }
                        }

                        //Go into foreach controls, because they have attributes that may be dynamic
                        foreach (var subControl in control.ChildControls)
                        {
                            ProcessDynamicControls(subControl, dynamicControlsParameters);
                        }
                    }
                }
            }

            /// <summary>
            /// Numbers and dates are formatted with Format under the current culture, an empty
            /// format giving their general form; other types use plain ToString and ignore Format,
            /// and null gives an empty string. For example, decimal 3.5 with "0.00" gives "3.50"
            /// where the culture's decimal mark is a dot.
            /// </summary>
            private string GetFormattedObject(object Value, string Format)
            {
                string result = "";

                if (Value != null)
                {
                    if (Value is double)
                    {
                        result = ((double)Value).ToString(Format);
                    }
                    else if (Value is int)
                    {
                        result = ((int)Value).ToString(Format);
                    }
                    else if (Value is float)
                    {
                        result = ((float)Value).ToString(Format);
                    }
                    else if (Value is decimal)
                    {
                        result = ((decimal)Value).ToString(Format);
                    }
                    else if (Value is DateTime)
                    {
                        result = ((DateTime)Value).ToString(Format);
                    }
                    else
                    {
                        result = Value.ToString();
                    }
                }

                return result;
            }

            /// <summary>
            /// A missing field gives an empty string, and a present field is formatted by
            /// GetFormattedObject.
            /// </summary>
            private string GetFormattedDataField(Dictionary<string, object> dicDataFields, string DataField, string Format)
            {
                object v;
                if (dicDataFields.TryGetValue(DataField, out v))
                {
                    return GetFormattedObject(v, Format);
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Text-typed labels return their text unchanged; Decimal ones parse it and format the
            /// number.
            /// </summary>
            private string GetFormattedContent(eContentType type, string text, string format)
            {
                if (type == eContentType.Decimal)
                {
                    decimal value = GetDecimalFromString(text);

                    return GetFormattedObject(value, format);
                }

                return text;
            }

            /// <summary>
            /// Finds the row's type by the name returned from row.ToString() in the executing
            /// assembly, then reads every public property by name. Rows must therefore be instances
            /// of types declared in this assembly whose ToString returns the full type name.
            /// </summary>
            private Dictionary<string, object> GetDataSourceRowFields(object row)
            {
                Dictionary<string, object> dicDataFields = new Dictionary<string, object>();

                // object.ToString returns the full type name unless a type overrides it.
                Type t = System.Reflection.Assembly.GetExecutingAssembly().GetType(row.ToString());

                // Property values are read through reflection and stored as objects; formatting
                // happens when they are used.
                foreach (System.Reflection.PropertyInfo p in t.GetProperties())
                {
                    dicDataFields.Add(p.Name, p.GetValue(row, null));
                }

                return dicDataFields;
            }

            /// <summary>
            /// Builds a grouping key from comma-separated field names by joining their plain values
            /// with ", ": fields "Family,Sub" with values A and 1 give "A, 1". Empty names are
            /// skipped and missing fields contribute empty text.
            /// </summary>
            private string GetDetailKey(string dataFields, Dictionary<string, object> dicDataFields)
            {
                string result = "";

                if (!string.IsNullOrEmpty(dataFields))
                {
                    // Names are not trimmed, so "Family, Sub" looks up a field named " Sub".
                    string[] fields = dataFields.Split(new char[] { ',' });

                    foreach (var field in fields)
                    {
                        if (!string.IsNullOrEmpty(field))
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                result += ", ";
                            }

                            result += GetFormattedDataField(dicDataFields, field, "");
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// The lowest Y plus Height among direct children, or 0 when there are none.
            /// </summary>
            private int GetHeightFromControls(List<InternalReports.cWinmax4ReportControl> controls)
            {
                int h = 0;

                foreach (var c in controls)
                {
                    h = Math.Max(h, (c.Y + c.Height));
                }

                return h;
            }

            /// <summary>
            /// Runs each non-empty script line through two patterns: "control.attribute=value"
            /// changes a control, and "#attribute(value)=content" registers a style switch
            /// sequence. Both patterns are tried on every line, and values are passed through the
            /// macro resolver first.
            /// </summary>
            private void ProcessScriptContent(string content)
            {
                Match m;

                // Carriage returns are removed so lines split cleanly on line feeds.
                foreach (string l in content.Replace("\r", "").Split('\n'))
                {
                    if (!string.IsNullOrEmpty(l))
                    {
                        // The greedy groups split at the last "." that still has an "=" after it:
                        // "lblTotal.visible=@isnotzero(@labeltext(lblSum))" changes lblTotal's
                        // visibility to the result of the macro.
                        var regex = new Regex("(?<controlID>.*)\\.(?<controlAttribute>.*)=(?<value>.*)");
                        m = regex.Match(l);
                        if (m.Success)
                        {
                            try
                            {
                                string controlID = m.Groups["controlID"].Value.Trim();
                                string attribute = m.Groups["controlAttribute"].Value.Trim();
                                string value = m.Groups["value"].Value.Trim();

                                string newValue = ReplaceMacros(value);
                                // An unknown control ID yields null, and the exception raised by
                                // the assignment below is swallowed, so the line has no effect.
                                InternalReports.cWinmax4ReportControl control = GetControlByID(controlID);

                                // Only id, x, y, width, height and visible are recognised; other
                                // attribute names are ignored. Numbers that do not parse become 0.
                                switch (attribute.Trim().ToLower())
                                {
                                    case "id":
                                        control.ID = newValue;
                                        break;
                                    case "x":
                                        // Position changes alter the tree and apply to controls
                                        // laid out after this point.
                                        int.TryParse(newValue, out control.X);
                                        break;
                                    case "y":
                                        int.TryParse(newValue, out control.Y);
                                        break;
                                    case "width":
                                        int.TryParse(newValue, out control.Width);
                                        break;
                                    case "height":
                                        int.TryParse(newValue, out control.Height);
                                        break;
                                    case "visible":
                                        control.Visible.Set(newValue);
                                        break;
                                }
                            }
                            catch
                            {

                            }
                        }

                        // For example, a line "#bold(true)=@asciisequence(...)" stores the decoded
                        // sequence under "bold_true", replacing a driver sequence for the same
                        // key.
                        var regex2 = new Regex("#(?<attribute>.*)\\((?<attributeValue>.*)\\)=(?<value>.*)");
                        m = regex2.Match(l);
                        if (m.Success)
                        {
                            try
                            {
                                string attribute = m.Groups["attribute"].Value.Trim().ToLower();
                                string attributeValue = m.Groups["attributeValue"].Value.Trim().ToLower();
                                string value = m.Groups["value"].Value.Trim();

                                string newValue = ReplaceMacros(value);

                                // Empty results are ignored by AddAttributesCustomContent, so a
                                // macro that resolves to nothing leaves the existing sequence in
                                // place.
                                AddAttributesCustomContent(attribute, attributeValue, newValue);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Turns the foreach pattern's {name} into regular-expression named groups &lt;name&gt;
            /// and returns every stored content whose ID matches, capturing the group values as the
            /// item's parameters.
            /// </summary>
            private List<InternalReports.cOtherContent> GetOtherContent(string controlID)
            {
                List<InternalReports.cOtherContent> listToReturn = new List<InternalReports.cOtherContent>();

                // Example: "item(?{n}\d+)" becomes "item(?<n>\d+)".
                controlID = controlID.Replace("{", "<").Replace("}", ">");

                foreach (var c in dicOtherContent.Values)
                {
                    // Each match also adds the captured values to that content's Parameters.
                    if (c.Match(controlID))
                    {
                        listToReturn.Add(c);
                    }
                }

                return listToReturn;
            }

            #endregion



            #region Print Document

            /// <summary>
            /// Prints without collecting content for the browser.
            /// </summary>
            public Exception Print(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string printerName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string printerAddress, bool printInRawMode, string currentIP)
            {
                cContentToBeProcessedByClient dummy = null;

                return Print(CompanyDatabase, TerminalConfigurationID, printerName, peripheralConnectionType, peripheralProcessedBy, printerAddress, printInRawMode, currentIP, ref dummy);
            }

            /// <summary>
            /// Hands the rendered Document, the report style when defined, the full property arrays
            /// and the row width to the peripheral printer. Failure returns the printer layer's
            /// last exception; success returns null.
            /// </summary>
            public Exception Print(DorneTia.DorneTiaDataContext CompanyDatabase, int TerminalConfigurationID, string printerName, ePeripheralConnectionType peripheralConnectionType, ePeripheralProcessedBy peripheralProcessedBy, string printerAddress, bool printInRawMode, string currentIP, ref InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient)
            {
                // Only the ID is set on this terminal configuration object before it is passed to
                // the peripheral tools.
                DorneTia.TerminalConfiguration TC = new DorneTia.TerminalConfiguration();
                TC.ID = TerminalConfigurationID;

                // The peripheral tools get the connection type, address, raw mode and who
                // processes the output, all taken unchanged from the caller.
                cPeripheralTools PeripheralTools = new cPeripheralTools(CompanyDatabase, TC, currentIP, printerName, printerAddress, peripheralConnectionType, printInRawMode, peripheralProcessedBy);

                // Document is computed here, applying the character mapping and trimming each row,
                // so the text always matches the property arrays column by column.
                if (!PeripheralTools.Printer.PrintText(this.Document, Settings.Style.IsDefined() ? Settings.Style : null, listDocumentProperties, Settings.MaximumTextColumns))
                {
                    return PeripheralTools.LastException;
                }
                else
                {
                    // Content is queued for the browser only when a holder was supplied, the
                    // connection is RemoteXML processed by the client, and the printer produced
                    // styled output; the holder's connection settings are then overwritten with
                    // this job's.
                    if (ContentToBeProcessedByClient != null && peripheralConnectionType == ePeripheralConnectionType.RemoteXML && peripheralProcessedBy == ePeripheralProcessedBy.Client && PeripheralTools.Printer.GetLastContentWithAppliedStyle().Length > 0)
                    {
                        ContentToBeProcessedByClient.SetConnectionProperties(peripheralConnectionType, printerAddress, printInRawMode);
                        ContentToBeProcessedByClient.Add(PeripheralTools.Printer.GetLastContentWithAppliedStyle());
                    }
                }

                return null;
            }

            /// <summary>
            /// Checks the engine's own content string, which is separate from the holder filled by
            /// Print.
            /// </summary>
            public bool HasContentToBeProcessedByClient()
            {
                return ContentToBeProcessedByClient.Length > 0;
            }

            public String GetContentToBeProcessedByClient()
            {
                return ContentToBeProcessedByClient;
            }

            /// <summary>
            /// Replaces characters one for one, so row lengths and column positions stay unchanged;
            /// a null mapping, None, or a mapping without a table leaves the text as it is.
            /// </summary>
            private string ApplyMapping(string text, ePrinterDriverCharacterMapping? mapping)
            {
                // The nullable comparison is false for null, so both checks must pass before a
                // table is built.
                if (mapping.HasValue && mapping != ePrinterDriverCharacterMapping.None)
                {
                    var dict = GetMapping(mapping.Value);
                    if (dict != null)
                    {
                        StringBuilder sb = new StringBuilder();

                        // Characters missing from the table are kept unchanged.
                        foreach(char c in text)
                        {
                            char d;
                            if (dict.TryGetValue(c, out d))
                            {
                                sb.Append(d);
                            }
                            else
                            {
                                sb.Append(c);
                            }
                        }

                        return sb.ToString();
                    }
                }

                return text;
            }

            /// <summary>
            /// Standard maps accented Latin letters to their plain base letters, the ordinal
            /// indicators to a and o, and ß to B; any other mapping returns null. The table is
            /// built anew on each call, which means once per row in Document.
            /// </summary>
            private Dictionary<char, char> GetMapping(ePrinterDriverCharacterMapping mapping)
            {
                // Only Standard has a table here.
                if (mapping == ePrinterDriverCharacterMapping.Standard)
                {
                    return new Dictionary<char, char>()
                    {
                        { 'ã', 'a' },
                        { 'â', 'a' },
                        { 'á', 'a' },
                        { 'à', 'a' },
                        { 'ä', 'a' },
                        { 'å', 'a' },
                        { 'ê', 'e' },
                        { 'é', 'e' },
                        { 'è', 'e' },
                        { 'ë', 'e' },
                        { 'î', 'i' },
                        { 'í', 'i' },
                        { 'ì', 'i' },
                        { 'ï', 'i' },
                        { 'õ', 'o' },
                        { 'ô', 'o' },
                        { 'ó', 'o' },
                        { 'ò', 'o' },
                        { 'ö', 'o' },
                        { 'û', 'u' },
                        { 'ù', 'u' },
                        { 'ú', 'u' },
                        { 'ü', 'u' },
                        { 'Ã', 'A' },
                        { 'Â', 'A' },
                        { 'Á', 'A' },
                        { 'À', 'A' },
                        { 'Ä', 'A' },
                        { 'Å', 'A' },
                        { 'Ê', 'E' },
                        { 'É', 'E' },
                        { 'È', 'E' },
                        { 'Ë', 'E' },
                        { 'Î', 'I' },
                        { 'Í', 'I' },
                        { 'Ì', 'I' },
                        { 'Ï', 'I' },
                        { 'Õ', 'O' },
                        { 'Ô', 'O' },
                        { 'Ó', 'O' },
                        { 'Ò', 'O' },
                        { 'Ö', 'O' },
                        { 'Û', 'U' },
                        { 'Ú', 'U' },
                        { 'Ù', 'U' },
                        { 'Ü', 'U' },
                        { 'ç', 'c' },
                        { 'Ç', 'C' },
                        { 'ñ', 'n' },
                        { 'Ñ', 'N' },
                        { 'ª', 'a' },
                        { 'º', 'o' },
                        { 'ß', 'B' }
                    };
                }

                // Null tells ApplyMapping to return the text unchanged.
                return null;
            }

            #endregion

        }
    }
}
