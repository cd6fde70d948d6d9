/*
 * Loads, fills, exports and opens ActiveReports documents for the web pages. Layouts are read from
 * a file or from bytes, and the control helpers then find controls by name across every section to
 * set text, images, visibility or barcode style. exportRpt builds a timestamped temporary file
 * name, stores the disk path and the download URL in two public fields, and writes the document
 * with a library exporter, with the CSV exporter defined at the end, or with PDFTools. The
 * window-script methods record a report-history row and return the JavaScript that opens that URL.
 * The dynamic-query helpers pack search-parameter text into a run of numbered labels, and the
 * lists they use live on the instance between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Linq.Expressions;
using System.Data.Linq;

using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Html;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using DorneTia;
using ValleBex;
using Web.WebUserControls;

namespace Web.ReportTools
{
    public class ReportMethods
    {
        /// <summary>
        /// Reads the whole file into a string first and parses the layout from that string, so the
        /// file itself is closed before the report starts parsing.
        /// </summary>
        public void LoadLayout(ActiveReport report, string filename)
        {
            report.LoadLayout(XmlReader.Create(new StringReader(File.ReadAllText(filename))));
        }

        /// <summary>
        /// Parses the layout straight from the byte array; the MemoryStream and XmlReader created
        /// here are not disposed by this method.
        /// </summary>
        public void LoadLayout(ActiveReport report, byte[] content)
        {
            report.LoadLayout(XmlReader.Create(new MemoryStream(content)));
        }

        /// <summary>
        /// Written by exportRpt with the download-page URL for the exported file. When the session
        /// has no download page, the field keeps whatever value it already had, which is empty or
        /// the URL from an earlier call.
        /// </summary>
        public string FullHTTPExportFilename = "";
        /// <summary>
        /// Written by exportRpt with the full disk path of the export target; callers read it back
        /// after the call returns.
        /// </summary>
        public string FullDiskExportFilename = "";

        /// <summary>
        /// Wraps the library report in cActiveReport and turns uniqueID into text, so the default
        /// of 0 puts the character "0" into the file name.
        /// </summary>
        public Exception exportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, eDocumentFormat exportType, short previewZoom, ActiveReport Report, string reportName, int terminalCode, int uniqueID = 0)
        {
            return exportRpt(Company, TerminalConfiguration, SessionPath, SendTo, exportType, previewZoom, new InternalReports.cActiveReport(Report), reportName, terminalCode, uniqueID.ToString());
        }

        /// <summary>
        /// Reports failure by returning the exception rather than throwing it, and returns null on
        /// success. The one exception to this is an unsupported format for a non-cActiveReport
        /// report, which throws.
        /// </summary>
        public Exception exportRpt(ValleBex.Company Company, DorneTia.TerminalConfiguration TerminalConfiguration, WebUIBaseDefinitions.cCurrentSession.cPath SessionPath, eReportSendTo SendTo, eDocumentFormat exportType, short previewZoom, InternalReports.cBaseReport Report, string reportName, int terminalCode, string uniqueID)
        {
            string exportDocExtension = null;

            // Keeps only the bare name, so "Reports/Sales.rpx" becomes "Sales" before it goes into
            // the file name.
            reportName = Path.GetFileNameWithoutExtension(reportName);

            // A format outside these four leaves the extension null, and String.Format renders a
            // null argument as empty text, so the name gets no extension.
            switch (exportType)
            {
                case eDocumentFormat.Pdf:
                    exportDocExtension = ".pdf";
                    break;

                case eDocumentFormat.Xls:
                    exportDocExtension = ".xls";
                    break;

                case eDocumentFormat.Rtf:
                    exportDocExtension = ".rtf";
                    break;

                case eDocumentFormat.CSV:
                    exportDocExtension = ".csv";
                    break;
            }

            // Example: report "Sales", terminal 3 and uniqueID "0" give "<14-digit
            // timestamp>_Sales_30.pdf". Terminal code and uniqueID are joined with no separator
            // between them. The timestamp has one-second resolution.
            string exportReportFileName = String.Format("{0:yyyyMMddHHmmss}_{1}_{2}{3}{4}", DateTime.Now, reportName, terminalCode, uniqueID, exportDocExtension);

            // Montar o URL de acceso ao report:
            if (SendTo == eReportSendTo.File)
            {
                // The disk location is in the company's temporary dynamic-content area, and the
                // same location is used for both SendTo branches.
                FullDiskExportFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, Company.Number, exportReportFileName);

                // The null-conditional chain skips building the URL when the session path, its
                // HTTP part or the download page is missing. Only the bare file name goes into the
                // query string.
                if (SessionPath?.HTTP?.DownloadPage != null)
                {
                    // Mostrar apenas o nome do FICHEIRO e não a pasta onde estÃ¡ (problemas de acessos e utilizadores mal intencionados)
                    FullHTTPExportFilename =
                        $"{SessionPath.HTTP.DownloadPage}?type={(byte)eDownloadType.Temporary}&companyNumber={Company.Number}&filename={exportReportFileName}";
                }
            }
            else
            {
                // Same disk path as the File branch. The URL built below differs only in leaving
                // out the companyNumber parameter.
                FullDiskExportFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, Company.Number, exportReportFileName);

                if (SessionPath?.HTTP?.DownloadPage != null)
                {
                    // Mostrar apenas o nome do FICHEIRO e não a pasta onde estÃ¡ (problemas de acessos e utilizadores mal intencionados)
                    FullHTTPExportFilename =
                        $"{SessionPath.HTTP.DownloadPage}?type={(byte)eDownloadType.Temporary}&filename={exportReportFileName}";
                }
            }

            // Reports that wrap an ActiveReport go through an IDocumentExport. Every other
            // cBaseReport is handled by the PDF-only branch below.
            if (Report is InternalReports.cActiveReport)
            {
                // Chosen from exportType. The CSV exporter ignores the rendered Document and reads
                // the report's data source instead.
                DataDynamics.ActiveReports.Export.IDocumentExport export = null;

                if (exportType == eDocumentFormat.Pdf)
                {
                    export = new DataDynamics.ActiveReports.Export.Pdf.PdfExport();
                }
                else if (exportType == eDocumentFormat.Xls)
                {
                    export = new DataDynamics.ActiveReports.Export.Xls.XlsExport();
                }
                else if (exportType == eDocumentFormat.Rtf)
                {
                    export = new DataDynamics.ActiveReports.Export.Rtf.RtfExport();
                }
                else if (exportType == eDocumentFormat.CSV)
                {
                    // CSVExport receives the wrapper, not the Document, because it needs the
                    // report's DataSource to build rows.
                    export = new CSVExport(Report);
                }

                try
                {
                    // Writes the report's Document pages to FullDiskExportFilename, which was set
                    // above and is the same for both SendTo values.
                    export.Export(((InternalReports.cActiveReport)Report).GetReport().Document, FullDiskExportFilename);
                }
                catch (Exception e)
                {
                    // Exporter errors come back as the return value, so callers must test for
                    // non-null instead of catching.
                    return e;
                }
            }
            else
            {
                // This report type supports only PDF. Any other format throws here instead of
                // returning the exception the way the rest of the method does.
                if (exportType == eDocumentFormat.Pdf)
                {
                    // Winmax 4 Report means that it can only be exported to PDF

                    PDFTools PDFFile = new PDFTools();

                    // PDFTools signals failure by returning false and keeps the error in
                    // LastException, which is passed back the same way exporter errors are.
                    if (!PDFFile.Create(((InternalReports.cWinmax4Report)Report).GetReport().Document,
                        ((InternalReports.cWinmax4Report)Report).GetReport().DocumentProperties,
                        ((InternalReports.cWinmax4Report)Report).GetReport().Settings,
                        FullDiskExportFilename))
                        return PDFFile.LastException;
                }
                else
                    throw new Exception("Export type not supported for Winmax 4 Reports");
            }

            // Null means the file was written to FullDiskExportFilename.
            return null;
        }

        /// <summary>
        /// Sends the report's Document to the named printer. Any exception raised while setting the
        /// printer or printing is returned rather than thrown, and null means the print call
        /// completed.
        /// </summary>
        public Exception printRpt(ActiveReport rpt, string printerReports)
        {
            try
            {
                rpt.Document.Printer.PrinterName = printerReports; // Printer
                rpt.Document.Print(false, false, false);
            }
            catch (Exception e)
            {
                return e;
            }
            return null;
        }


        #region Controls Handle

        /// <summary>
        /// Linear search through the sections in order, returning the first control whose Name
        /// matches exactly (case-sensitive). It returns null when no control matches, and most
        /// helpers below turn that null into a false result.
        /// </summary>
        public DataDynamics.ActiveReports.ARControl GetControlByName(DataDynamics.ActiveReports.ActiveReport Report, string ControlName)
        {
            foreach (Section sections in Report.Sections)
                foreach (ARControl arControl in sections.Controls)
                    if (arControl.Name == ControlName)
                        return arControl;

            return null;
        }

        /// <summary>
        /// Verificar se existe label ou textbox que utilize um dado DataField
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="dataField"></param>
        /// <returns></returns>
        public bool HasControlWithDataField(DataDynamics.ActiveReports.ActiveReport Report, string dataField)
        {
            // The comparison is case-insensitive because both sides are lowered. dataField must
            // not be null. A control whose DataField is null never matches, because the ?. yields
            // null.
            dataField = dataField.ToLower();

            foreach (Section section in Report.Sections)
                foreach (object control in section.Controls)
                {
                    // Only labels and text boxes are checked; every other control type in the
                    // section is passed over.
                    if (control is DataDynamics.ActiveReports.Label)
                    {
                        if (((DataDynamics.ActiveReports.Label)control).DataField?.ToLower() != dataField)
                            continue;

                        return true;
                    }

                    if (control is DataDynamics.ActiveReports.TextBox)
                        if (((DataDynamics.ActiveReports.TextBox)control).DataField?.ToLower() == dataField)
                            return true;
                }

            return false;
        }

        /// <summary>
        /// Returns "" when no control has the name. The cast requires the named control to be a
        /// TextBox, and a control of another type with that name throws InvalidCastException.
        /// </summary>
        public string GetReportTextBoxContent(DataDynamics.ActiveReports.ActiveReport Report, string TextBoxName)
        {
            ARControl arControl = GetControlByName(Report, TextBoxName);

            if (arControl != null)
                return ((DataDynamics.ActiveReports.TextBox)arControl).Text;

            return "";
        }

        /// <summary>
        /// With changeVisibility set, the box's visibility follows Content.HasContent(), so the
        /// same call both fills the box and shows or hides it.
        /// </summary>
        public bool SetReportTextBoxContent(DataDynamics.ActiveReports.ActiveReport Report, string TextBoxName, string Content, bool changeVisibility = false)
        {
            ARControl arControl = GetControlByName(Report, TextBoxName);

            if (arControl != null)
            {
                ((DataDynamics.ActiveReports.TextBox)arControl).Text = Content;
                if (changeVisibility)
                    ((DataDynamics.ActiveReports.TextBox)arControl).Visible = Content.HasContent();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The label counterpart of SetReportTextBoxContent. The dynamic-query routines below use
        /// it to write each packed line.
        /// </summary>
        public bool SetReportLabelContent(DataDynamics.ActiveReports.ActiveReport Report, string LabelName, string Content)
        {
            ARControl arControl = GetControlByName(Report, LabelName);

            if (arControl != null)
            {
                ((DataDynamics.ActiveReports.Label)arControl).Text = Content;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The file-existence check comes before the control lookup, so a missing file returns
        /// false without changing the picture. Image.FromFile keeps the file locked for as long as
        /// the Image exists.
        /// </summary>
        public bool SetReportImageContent(DataDynamics.ActiveReports.ActiveReport Report, string PictureName, string PictureFullPath)
        {
            if (File.Exists(PictureFullPath))
            {
                ARControl arControl = GetControlByName(Report, PictureName);

                if (arControl != null)
                {
                    ((DataDynamics.ActiveReports.Picture)arControl).Image = System.Drawing.Image.FromFile(PictureFullPath);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the picture from a LINQ to SQL Binary value. Null content returns false without
        /// looking up the control.
        /// </summary>
        public bool SetReportImageContent(DataDynamics.ActiveReports.ActiveReport Report, string PictureName, Binary Content)
        {
            if (Content != null)
            {
                ARControl arControl = GetControlByName(Report, PictureName);

                if (arControl != null)
                {
                    // USE NEW INITIALIZER FOR EACH FILL 
                    // This resolves the error "cannot access a closed file"

                    MemoryStream ms = new MemoryStream(Content.ToArray());
                    ((DataDynamics.ActiveReports.Picture)arControl).Image = System.Drawing.Image.FromStream(ms);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same name search as GetControlByName, so the match is exact and covers every
        /// section.
        /// </summary>
        public bool ExistsControl(DataDynamics.ActiveReports.ActiveReport Report, string ControlName)
        {
            return GetControlByName(Report, ControlName) != null;
        }

        /// <summary>
        /// Works for any control type because Visible is defined on ARControl itself.
        /// </summary>
        public bool SetControlVisibility(DataDynamics.ActiveReports.ActiveReport Report, string ControlName, bool Visible)
        {
            ARControl arControl = GetControlByName(Report, ControlName);

            if (arControl != null)
            {
                arControl.Visible = Visible;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any exception raised while looking up or setting the named section is turned into false.
        /// No exception means the section was found and set.
        /// </summary>
        public bool SetReportSectionVisibility(DataDynamics.ActiveReports.ActiveReport Report, string SectionName, bool Visible)
        {
            try
            {
                Report.Sections[SectionName].Visible = Visible;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The cast requires the control to be a Barcode. A barcode type other than these three
        /// leaves the style unchanged but still returns true.
        /// </summary>
        public bool SetBarCodeStyle(DataDynamics.ActiveReports.ActiveReport Report, string BarCodeName, eLabelsBarCodeType BarCodeType)
        {
            ARControl arControl = GetControlByName(Report, BarCodeName);

            if (arControl != null)
            {
                if (BarCodeType == eLabelsBarCodeType.Code39)
                {
                    ((DataDynamics.ActiveReports.Barcode)arControl).Style = BarCodeStyle.Code39;
                }
                else if (BarCodeType == eLabelsBarCodeType.EAN13)
                {
                    ((DataDynamics.ActiveReports.Barcode)arControl).Style = BarCodeStyle.EAN_13;
                    // EAN-13 (GTIN13)
                }
                else if (BarCodeType == eLabelsBarCodeType.EAN8)
                {
                    ((DataDynamics.ActiveReports.Barcode)arControl).Style = BarCodeStyle.EAN_8;
                    // EAN-8 (GTIN 8)
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses each section's own name indexer instead of the loop in GetControlByName. Any
        /// exception, including a NullReferenceException when the indexer yields null, counts as
        /// "not in this section" and the search moves on.
        /// </summary>
        public bool HasControl(ActiveReport Report, string Name)
        {
            foreach (Section Section in Report.Sections)
            {
                try
                {
                    // The discard only forces the indexer lookup and the property read, so that a
                    // missing control throws inside the try block.
                    _ = Section.Controls[Name].Visible;
                    return true;
                }
                catch
                { }
            }

            return false;
        }

        #endregion


        /// <summary>
        /// Height starts at 480 and is lowered to MaximumReportQueryWindowHeight only when that
        /// value is positive and smaller; width is fixed at 640. Examples: a maximum of 400 gives
        /// 400, a maximum of 600 keeps 480, and a maximum of 0 keeps 480. History is always
        /// recorded.
        /// </summary>
        public string GetOpenReportWindowScript(WebUIBasePage Page, string id, string TitleOrResourceID, string url, bool modal = false, eReportSendTo? sendTo = null)
        {
            int height = 480;

            bool openWindowExternally = false;

            if (Page.CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                openWindowExternally = Page.CurrentSession.TerminalConfiguration.VisualInterface.OpenReportWindowExternally;
                if (Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight > 0 && Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight < height)
                    height = Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight;
            }
            else
            {
                // As we don't have a terminal configuration (no visual interface?) we define openWindowExternally using sendTo
                if (sendTo == eReportSendTo.File)
                {
                    openWindowExternally = true;
                }
            }

            return GetOpenReportWindowScript(Page, id, TitleOrResourceID, url, 640, height, true, openWindowExternally, modal);
        }

        /// <summary>
        /// All of the work is inside a try block, so a failure at any step returns "", and callers
        /// receive an empty script. The history row is written before the script is built.
        /// </summary>
        public string GetOpenReportWindowScript(WebUIBasePage page, string id, string titleOrResourceID, string url, int width, int height, bool keepHistory, bool openWindowExternally, bool modal)
        {
            string result = "";

            try
            {
                if (keepHistory)
                {
                    eReportHistoryFileLocation fileLocation = eReportHistoryFileLocation.Temporary;
                    // Defaults to the file-name part of the URL, which is used as-is for URLs
                    // under the exports path.
                    string temporaryFilename = Global.GetURLFilenameOnly(url);

                    if (url.StartsWith(page.CurrentSession.Path.HTTP.Exports))
                    {
                        // The filename name in the URL is directly in the correct format
                        fileLocation = eReportHistoryFileLocation.Exports;
                    }
                    else if (url.StartsWith(page.CurrentSession.Path.HTTP.DownloadPage))
                    {
                        // The filename name in the URL is prepended with the disk path
                        // which we don't want to remember.
                        Dictionary<string, string> urlParams = Global.GetURLParameters(url);

                        // Example: "...?type=1&companyNumber=5&filename=abc.pdf" records
                        // "abc.pdf". Without a filename parameter, the name from the URL path is
                        // kept.
                        if (urlParams.ContainsKey("filename"))
                        {
                            temporaryFilename = urlParams["filename"];
                        }

                        // The location becomes Exports only when type equals the PathTools Exports
                        // content-type value; any other number gives Temporary. A non-numeric type
                        // makes Convert.ToByte throw, which the outer catch turns into an empty
                        // script.
                        if (urlParams.ContainsKey("type"))
                        {
                            if (Convert.ToByte(urlParams["type"]) == (byte)PathTools.eContentType.Exports)
                            {
                                fileLocation = eReportHistoryFileLocation.Exports;
                            }
                            else
                            {
                                fileLocation = eReportHistoryFileLocation.Temporary;
                            }
                        }
                    }

                    // Designation is the resolved text of titleOrResourceID. SubmitChanges runs at
                    // once, so the row is saved even if building the script fails afterwards.
                    page.CompanyDatabase.ReportHistories.InsertOnSubmit(new DorneTia.ReportHistory()
                    {
                        ReportDate = DateTime.Now,
                        Designation = page.Resource.GetString(titleOrResourceID, true),
                        InProgress = false,
                        TemporaryFilename = temporaryFilename,
                        TerminalConfigurationID = page.CurrentSession.TerminalConfiguration.ID,
                        UserAccountID = page.CurrentSession.UserAccount.ID,
                        FileLocation = (byte)fileLocation
                    });
                    page.CompanyDatabase.SubmitChanges();
                }
                // An external open returns a javascript: URL that opens url in a new browser tab,
                // leaving width, height and modal unused.
                if (openWindowExternally)
                {
                    result = $"javascript: void(window.open('{url}','_blank'));";
                }
                else
                {
                    // The terminal's maximized setting takes precedence, and the modal flag only
                    // has an effect in the non-maximized branch below.
                    if (page.CurrentSession.TerminalConfiguration.OpenReportsMaximized)
                    {
                        result = page.Window.GetOpenScript(id, titleOrResourceID, url, width, height, cWindow.DefaultPropertiesMaximized,
                            cWindow.DefaultNotification);
                    }
                    else
                    {
                        // Non-maximized windows get maximize and minimize buttons, resizing and a
                        // loading page on top of the defaults, and Dialog is added when modal is
                        // true.
                        cWindow.eWindowProperties options = cWindow.DefaultProperties | cWindow.eWindowProperties.ButtonMaximize | cWindow.eWindowProperties.ButtonMinimize | cWindow.eWindowProperties.Resizable |
                            cWindow.eWindowProperties.LoadingPage;
                        if (modal) options |= cWindow.eWindowProperties.Dialog;

                        result = page.Window.GetOpenScript(id, titleOrResourceID, url, width, height, options, cWindow.DefaultNotification);
                    }
                }
            }
            catch
            {
                // Ignore errors, don't show a error while trying to open the report
            }

            return result;
        }

        /// <summary>
        /// Uses the same height rule as the first GetOpenReportWindowScript overload, but has no
        /// sendTo fallback, so a missing visual interface always gives an in-page window. The
        /// script is handed to OpenUsingScript even when it is empty.
        /// </summary>
        public void OpenReportWindow(WebUIBasePage Page, string id, string TitleOrResourceID, string url, bool KeepHistory = true, bool modal = false)
        {
            int height = 480;

            bool openWindowExternally = false;

            if (Page.CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                openWindowExternally = Page.CurrentSession.TerminalConfiguration.VisualInterface.OpenReportWindowExternally;
                if (Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight > 0 &&
                    Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight < height)
                    height = Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight;
            }

            Page.Window.OpenUsingScript(id, GetOpenReportWindowScript(Page, id, TitleOrResourceID, url, 640, height, KeepHistory, openWindowExternally, modal));
        }

        /// <summary>
        /// Adjusts the query form's window size to fit the export row and any custom-version row.
        /// Example: Width 500, Height 300, SendTo File and a custom version give 340; with a
        /// maximum of 320 the window becomes 320 and the panel 220px.
        /// </summary>
        public static void SetReportsFormWindowSize(int Width, int Height, WebUIBasePage Page, PathTools.eContentType contentType, int companyNumber, String report, eReportSendTo SendTo, ref HtmlTableRow TRExport, ref DropDownList ddlExportDocumentType, ReportMethods ReportMethod, Panel PanelContent)
        {
            // Hide se nao send to e show e mais 20px se nÃ£o
            if (SendTo != eReportSendTo.File)
            {
                TRExport.Visible = false;
                // Resets the selection to the first entry, which FillExportTypes makes PDF.
                ddlExportDocumentType.SelectedIndex = 0;
            }
            else
            {
                TRExport.Visible = true;
                Height += 20;
            }

            if (PathTools.HasCustomVersionOfFile(contentType, companyNumber, report))
                Height += 20;

            // restrict the window size porperties to the limits defined in visual interface params
            if (Page.CurrentSession.TerminalConfiguration.VisualInterface != null && Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight > 0 && Height > Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight)
            {
                Height = Page.CurrentSession.TerminalConfiguration.VisualInterface.MaximumReportQueryWindowHeight;
                // Keeps the content panel 100 px shorter than the capped window height.
                PanelContent.Style["height"] = (Height - 100).ToString() + "px";
            }

            // The last argument is true only on the first load of the page, not on postbacks.
            Page.Window.Resize(Width, Height, !Page.IsPostBack);
        }

        public string CreateFilter(string fieldName, int totalParameters)
        {
            String filter = "(";

            for (int i = 0; i < totalParameters; i++)
            {
                if (i != 0)
                    filter += " or ";

                filter += String.Format("{0}= @{1}", fieldName, i);
            }

            filter += ")";

            return filter;
        }

        #region New Report structure 4.6

        /// <summary>
        /// The signature is valid when the hash of the layout with its Hash element removed equals
        /// the stored hash text exactly.
        /// </summary>
        public bool HasValidSignature(string ReportLayout)
        {
            string ReportContent = null;
            string Hash = null;

            if (ExtractHashFromReportLayout(ReportLayout, out ReportContent, out Hash))
            {
                return (CertificationTools.GenerateHash(ReportContent) == Hash) ? true : false;
            }
            return false;
        }

        private bool ExtractHashFromReportLayout(string ReportLayout, out string ReportContent, out string Hash)
        {
            Hash = "";
            ReportContent = "";

            // The dot does not match newlines, so the Hash element must sit on one line. The
            // greedy .* makes a line with two elements match from the first opening tag to the
            // last closing tag.
            System.Text.RegularExpressions.Regex Reg = new System.Text.RegularExpressions.Regex(@"<Hash>(?<hash>.*)<\/Hash>");
            System.Text.RegularExpressions.Match Match = Reg.Match(ReportLayout);
            if (Match.Success)
            {
                Hash = Match.Groups["hash"].Value;
                // Replace removes every match, not only the first, before the remaining text is
                // hashed.
                ReportContent = Reg.Replace(ReportLayout, "");

                // An empty Hash element counts as no signature.
                return (Hash.Length > 0) ? true : false;
            }
            return false;
        }

        #endregion

        #region Dynamic Query

        // Para cada campo que será utilizado para construir as labels dinâmicas
        private class cQueryInformationField
        {
            // Caso utilize o formato label: value
            public string Label = "";
            public string Value = "";

            // Caso utilize o formato label1: value1, label2: value2
            public string LabelFrom = "";
            public string ValueFrom = "";
            public string LabelTo = "";
            public string ValueTo = "";

            /// <summary>
            /// The single form prints "Label: Value", or the Label alone when Value is empty. When
            /// Label is null or empty, the range form joins four parts with spaces, for example
            /// "From 1 To 9".
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Label))
                {
                    if (Value != "")
                        return $"{Label}: {Value}";
                    else
                        return Label;
                }
                else
                    return $"{LabelFrom} {ValueFrom} {LabelTo} {ValueTo}";
            }
        }

        // Guarda os parametros de uma query e possibilita a construção das labels dinâmicas.
        public class cQueryInformation
        {
            // Para parametros do tipo label: value
            public void Add(string label, string value)
            {
                // Fields are shown in the order they are added.
                fields.Add(new cQueryInformationField()
                {
                    Label = label,
                    Value = value
                });
            }

            // Para parametros dos tipo 'label1: value1, label2: value2'
            public void Add(string labelFrom, string valueFrom, string labelTo, string valueTo)
            {
                // Stores a range field, which ToString prints as the four parts joined by spaces.
                fields.Add(new cQueryInformationField()
                {
                    LabelFrom = labelFrom,
                    ValueFrom = valueFrom,
                    LabelTo = labelTo,
                    ValueTo = valueTo
                });
            }

            /// <summary>
            /// Filled only through the Add methods and never cleared, so each FillFormattedQuery
            /// call shows every field added so far.
            /// </summary>
            private List<cQueryInformationField> fields = new List<cQueryInformationField>();

            // Constroi e aplica a informacao nas labels dinâmicas.
            public void FillFormattedQuery(ActiveReport rpt, params string[] queryLabels)
            {
                // Uses a default line width of 140 characters.
                FillFormattedQuery(rpt, 140, queryLabels);
            }

            /// <summary>
            /// Packs fields into the given labels in order. Example with maxWidth 20 and fields
            /// "Store: 12" (9 characters) and "Family: Tools" (13 characters): 9 fits; 9+13=22 is
            /// 20 or more, so label 0 gets "Store: 12" and label 1 gets "Family: Tools", and any
            /// further labels are hidden.
            /// </summary>
            public void FillFormattedQuery(ActiveReport rpt, int maxWidth, params string[] queryLabels)
            {
                byte Label = 0;
                ReportMethods ReportMethod = new ReportMethods();
                string ExpressionQuery = "";

                foreach (cQueryInformationField field in fields)
                {
                    // Stops once every label has been used; fields that are left over are not
                    // shown.
                    if (queryLabels.Length <= Label) break;

                    // The check leaves out the 3-character separator, so a line can reach
                    // maxWidth+2 characters. A first field that is too long on its own writes
                    // empty text to the current label.
                    if ((ExpressionQuery + field.ToString()).Length >= maxWidth)
                    {
                        // Caso tenha excedido o numero de caracteres permitidos, mostra o que jÃ¡ estÃ¡ atribuido atÃ© agora antes de continuar
                        ReportMethod.SetReportLabelContent(rpt, queryLabels[Label], ExpressionQuery);

                        ExpressionQuery = "";
                        Label++;
                    }

                    // Caso jÃ¡ exista alguma informacao na respectiva label coloca a barra separadora para assinalar o inicio de um ou mais parametros da pesquisa
                    if (!string.IsNullOrEmpty(ExpressionQuery))
                        ExpressionQuery += dynamicQuerySeparator;

                    ExpressionQuery += field.ToString();
                }

                // This is to print the last bits
                if (!string.IsNullOrEmpty(ExpressionQuery) && queryLabels.Length > Label)
                {
                    ReportMethod.SetReportLabelContent(rpt, queryLabels[Label], ExpressionQuery);
                    ExpressionQuery = "";
                    Label++;
                }

                // Esconde as labels que nao estao a ser utilizadas
                while (Label < queryLabels.Length)
                    ReportMethod.SetControlVisibility(rpt, queryLabels[Label++], false);
            }
        }

        #endregion

        /// <summary>
        /// The separator used by both packing routines.
        /// </summary>
        private const string dynamicQuerySeparator = " - ";

        /// <summary>
        /// ApplyDynamicQuery picks one of these two limits from the report's print width when the
        /// caller gives no limit.
        /// </summary>
        public const int DefaultMaximumCharactersPerLineInDynamicQueryPortrait = 150; // for portrait reports
        public const int DefaultMaximumCharactersPerLineInDynamicQueryLandscape = 208; // for landscape reports

        /// <summary>
        /// Lines added by AddDynamicQuery, kept in order until ClearDynamicQuery. Reusing the
        /// instance without clearing repeats the earlier lines.
        /// </summary>
        private List<string> listDynamicQuery = new List<string>();

        /// <summary>
        /// Separate from listDynamicQuery and filled through its own FillFormattedQuery.
        /// </summary>
        public cQueryInformation QueryInformation = new cQueryInformation();

        public void ClearDynamicQuery()
        {
            listDynamicQuery.Clear();
        }

        public void AddDynamicQuery(string query)
        {
            listDynamicQuery.Add(query);
        }

        /// <summary>
        /// Label names default to "lblDynamicQuery{0}", numbered from 1.
        /// </summary>
        public void ApplyDynamicQuery(ActiveReport report, string labelFormat = null, int? maximumCharactersPerLine = null)
        {
            if (string.IsNullOrEmpty(labelFormat))
                labelFormat = "lblDynamicQuery{0}";

            if (maximumCharactersPerLine == null)
            {
                // A print width of 11 or more selects the landscape limit of 208; anything
                // narrower gets 150.
                if (report.PrintWidth >= 11)
                    maximumCharactersPerLine = DefaultMaximumCharactersPerLineInDynamicQueryLandscape;
                else
                    maximumCharactersPerLine = DefaultMaximumCharactersPerLineInDynamicQueryPortrait;
            }

            // Update the label's content with the query information.
            int fieldCounter = 1;
            string currentText = "";

            foreach (string query in listDynamicQuery)
            {
                // The separator is counted even when the line is empty. Example with a limit of
                // 150: current text of 140 plus a 7-character query gives 150 and fits, but an
                // 8-character query moves to the next label. A first query longer than 147
                // characters writes empty text to label 1.
                int expectedLength = currentText.Length + dynamicQuerySeparator.Length + query.Length;

                if (expectedLength <= maximumCharactersPerLine)
                {
                    if (currentText.Length > 0)
                        currentText += dynamicQuerySeparator;

                    currentText += query;
                }
                else
                {
                    SetReportLabelContent(report, string.Format(labelFormat, fieldCounter), currentText);
                    fieldCounter++;
                    currentText = query;
                }
            }

            // The last line is written only when it is non-empty.
            if (!string.IsNullOrEmpty(currentText))
                SetReportLabelContent(report, string.Format(labelFormat, fieldCounter), currentText);

            // Skipped when the format has no placeholder, because a fixed name would find the same
            // label on every pass and the loop would never end.
            if (labelFormat.IndexOf("{") >= 0)
            {
                // Check if there are extra lines that should be empty
                // Examples: Legacy Reports until Report version 4.6
                while (true)
                {
                    // Walks the labels numbered after the last filled one until a name is missing,
                    // hiding those with empty text; labels that still have layout text stay
                    // visible. The cast assumes each of them is a Label.
                    var label = GetControlByName(report, string.Format(labelFormat, fieldCounter));
                    if (label == null)
                        break;

                    if (string.IsNullOrEmpty(((DataDynamics.ActiveReports.Label)label).Text))
                    {
                        label.Visible = false;
                    }

                    fieldCounter++;
                }
            }
        }

        /// <summary>
        /// Each item's value is the format's byte value. Index 0 is PDF, which
        /// SetReportsFormWindowSize relies on when it resets the selection.
        /// </summary>
        public static void FillExportTypes(ResourceTools.cResource Resource, ref DropDownList ddl)
        {
            ddl.Items.Add(new ListItem(Resource.GetString("ReportDocumentFormatPdf"), ((byte)eDocumentFormat.Pdf).ToString()));
            ddl.Items.Add(new ListItem(Resource.GetString("ReportDocumentFormatXls"), ((byte)eDocumentFormat.Xls).ToString()));
            ddl.Items.Add(new ListItem(Resource.GetString("ReportDocumentFormatRtf"), ((byte)eDocumentFormat.Rtf).ToString()));
            ddl.Items.Add(new ListItem(Resource.GetString("ReportDocumentFormatCSV"), ((byte)eDocumentFormat.CSV).ToString()));

            ddl.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Only Export(Document, string) writes anything, and it ignores the Document, building rows
    /// from the wrapped report's DataSource instead. Every other overload throws
    /// NotSupportedException.
    /// </summary>
    public class CSVExport : DataDynamics.ActiveReports.Export.IDocumentExport
    {
        InternalReports.cBaseReport report;

        public CSVExport(InternalReports.cBaseReport report)
        {
            this.report = report;
        }

        public void Export(Document document, string filePath, string pageRange)
        {
            throw new NotSupportedException();
        }

        public void Export(Document document, string filePath)
        {
            // A report that is not a cActiveReport writes nothing and creates no file. The
            // DataSource must be enumerable for the cast to succeed.
            if (report is InternalReports.cActiveReport ar)
                Export((System.Collections.IEnumerable)ar.GetReport().DataSource, filePath);
        }

        /// <summary>
        /// Filters by the CLR type's short name, so System.Data.Linq.Binary and
        /// System.Drawing.Image are skipped, while nullable types, named "Nullable`1", are kept.
        /// </summary>
        private bool AllowedPropertyType(string propertyTypeName)
        {
            string[] disallowedTypes = { "Binary", "Image" };
            return !disallowedTypes.Contains(propertyTypeName);
        }

        /// <summary>
        /// Column headers come from the properties of the first item only. An empty sequence writes
        /// no lines but still saves the file.
        /// </summary>
        private void Export(System.Collections.IEnumerable dataSource, string filePath)
        {
            CSV csv = new CSV();
            bool first = true;

            foreach (var o in dataSource)
            {
                if (first)
                {
                    // Load column headers

                    foreach (var field in o.GetType().GetProperties())
                    {
                        if (AllowedPropertyType(field.PropertyType.Name))
                            csv.Append(field.Name);
                    }

                    csv.EndLine();
                    first = false;
                }

                // Load Row Items
                foreach (var field in o.GetType().GetProperties())
                {
                    if (AllowedPropertyType(field.PropertyType.Name))
                    {
                        object Item = field.GetValue(o, null);

                        // A null value still appends an empty cell, so each row keeps the same
                        // number of cells as the header.
                        if (Item != null)
                        {
                            // Booleans, decimals and DateTime values go to typed Append overloads,
                            // which leave the formatting to CSV; every other value is written as
                            // its ToString text.
                            switch (Type.GetTypeCode(Item.GetType()))
                            {
                                case TypeCode.Boolean:
                                    csv.Append((bool)Item);
                                    break;
                                case TypeCode.Decimal:
                                    csv.Append((decimal)Item);
                                    break;
                                case TypeCode.DateTime:
                                    csv.Append((DateTime)Item);
                                    break;
                                default:
                                    csv.Append(Item.ToString());
                                    break;
                            }
                        }
                        else
                            csv.Append("");
                    }
                }

                csv.EndLine();
            }

            // Encoding.Default is the system's ANSI code page on .NET Framework, so the bytes
            // written depend on the server's locale.
            csv.Save(filePath, Encoding.Default);
        }

        public void Export(Document document, Stream outputStream)
        {
            throw new NotSupportedException();
        }

        public void Export(Document document, Stream outputStream, string pageRange)
        {
            throw new NotSupportedException();
        }

        public void Export(Document document, IOutputHtml outputHandler, string pageRange)
        {
            throw new NotSupportedException();
        }


    }
}
