/*
 * Implements a popup page that imports article lines into the document held in the session, from
 * an uploaded XML or CSV file. The confirm handler saves the upload to a timestamped temporary
 * file, shows a progress box and starts ImportFile on a new thread, so the request returns while
 * the import runs. CSV input is first turned into the same XML shape as an XML upload and
 * validated against the same schema. Both paths fill the settings of BFImportExport and run its
 * import on another thread, polling it every 100 ms for progress. At the end the parent document
 * window gets a script that recalculates and refreshes its content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.UI.WebControls;
using System.Xml;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportFile : WebUIBasePage
    {
        /// <summary>
        /// Document taken from Session["Document"] on every request in LoadDocument; both import
        /// paths read its ID and InternalType.
        /// </summary>
        DocumentHeader DocumentHeader;
        /// <summary>
        /// Disk path of the saved upload, set in the confirm handler before the import thread
        /// starts and read by both import paths.
        /// </summary>
        private string importFullFileName;

        /// <summary>
        /// Parent window ID captured on the request thread so the worker thread can send the
        /// closing script to the document window.
        /// </summary>
        private string DocumentWindowID;

        protected override void OnInit(EventArgs e)
        {
            // Subscribed before base.OnInit so the confirm button's command reaches
            // wucButton_OnCommand on postbacks.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);

            // Runs on every request, postbacks included, so DocumentHeader is set before Page_Load
            // and the import methods read it.
            LoadDocument();
        }

        private void LoadDocument()
        {
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            // With no document in the session the popup is closed, since there is nothing to
            // import into.
            if (DocumentHeader == null) { Window.Close(); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Client-side click only shows the centred overlay panels; the actual import is
                // started by the server command handler.
                wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";

                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Both options start checked on first load; their values are passed as
                // AddQuantities and CanAffectStock in the import settings.
                cbAddQuantities.Checked = true;
                cbAffectStock.Checked = true;

                FillGlobalOrderEntitySelectionOptions();

                // The entity-selection row is shown only for documents whose InternalType is 4,
                // the same test that adds GlobalOrdersEntitySelectionOrder to the import settings.
                TRGlobalOrderEntities.Visible = (DocumentHeader.InternalType == 4);

                fuImportFile.Focus();
            }

            // Runs on every request so the Escape key closes the popup after postbacks as well.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Rebuilds the four priority dropdowns as a cascade: each one lists only the options not
        /// already selected in the dropdowns before it. For example, if the first holds BestPrice,
        /// the second offers Prefered, LastPurchase and FromSource; once the first three have
        /// selections, the fourth has a single option left.
        /// </summary>
        private void FillGlobalOrderEntitySelectionOptions()
        {
            DropDownList[] ddls = new DropDownList[] { ddlGlobalOrderEntitySelectionOrder1, ddlGlobalOrderEntitySelectionOrder2, ddlGlobalOrderEntitySelectionOrder3, ddlGlobalOrderEntitySelectionOrder4 };

            List<eEntitySelectionOrder> selectedItems = new List<eEntitySelectionOrder>();

            for (int i = 0; i < ddls.Length; i++)
            {
                DropDownList ddl = ddls[i];

                // Stays -1 when the dropdown has no selection yet, such as on first load.
                int? selectedValue = -1;

                if (ddl.SelectedIndex >= 0)
                    selectedValue = Convert.ToByte(ddl.SelectedValue);

                // The list is rebuilt each time, so an option picked above is removed from every
                // dropdown below it.
                ddl.Items.Clear();

                if (!selectedItems.Contains(eEntitySelectionOrder.Prefered))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionPrefered"), ((byte)eEntitySelectionOrder.Prefered).ToString()));

                if (!selectedItems.Contains(eEntitySelectionOrder.BestPrice))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionBestPrice"), ((byte)eEntitySelectionOrder.BestPrice).ToString()));

                if (!selectedItems.Contains(eEntitySelectionOrder.LastPurchase))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionLastPurchase"), ((byte)eEntitySelectionOrder.LastPurchase).ToString()));

                if (!selectedItems.Contains(eEntitySelectionOrder.FromSource))
                    ddl.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionFromSource"), ((byte)eEntitySelectionOrder.FromSource).ToString()));

                // Passes the previous value back so an existing choice is kept when it is still
                // offered.
                Global.SetSafeDropdownValue(ref ddl, selectedValue);

                // Records whatever ended up selected so the later dropdowns leave it out.
                if (ddl.SelectedIndex >= 0) { selectedItems.Add((eEntitySelectionOrder)Convert.ToByte(ddl.Items[ddl.SelectedIndex].Value)); }
            }
        }

        /// <summary>
        /// Each of the four dropdowns rebuilds the whole cascade, because changing one can remove
        /// options from those after it.
        /// </summary>
        protected void ddlGlobalOrderEntitySelectionOrder1_SelectedIndexChanged(object sender, EventArgs e) { FillGlobalOrderEntitySelectionOptions(); }

        protected void ddlGlobalOrderEntitySelectionOrder2_SelectedIndexChanged(object sender, EventArgs e) { FillGlobalOrderEntitySelectionOptions(); }

        protected void ddlGlobalOrderEntitySelectionOrder3_SelectedIndexChanged(object sender, EventArgs e) { FillGlobalOrderEntitySelectionOptions(); }

        protected void ddlGlobalOrderEntitySelectionOrder4_SelectedIndexChanged(object sender, EventArgs e) { FillGlobalOrderEntitySelectionOptions(); }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // Only the file type derived from the file name is checked here; the XML content
                // is checked against the schema later.
                bool isValidFile = (fuImportFile.HasFile) && ((Global.GetFileType(fuImportFile.FileName) == eFileType.XML) || (Global.GetFileType(fuImportFile.FileName) == eFileType.CSV));

                if (!isValidFile)
                {
                    // Marks the validator invalid so the page shows the field as wrong, and the
                    // import is not started.
                    cvImportFile.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);

                    return;
                }

                // A yyyyMMddHHmmss prefix is put before the uploaded name, so repeated uploads of
                // the same file get separate temporary files.
                string fileNameExtended = String.Format("{0:yyyyMMddHHmmss}_{1}", DateTime.Now, fuImportFile.FileName);
                string temporaryFile = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, fileNameExtended);
                fuImportFile.SaveAs(temporaryFile);

                importFullFileName = temporaryFile;

                // Registers the client script that opens the progress box, which then shows what
                // ProgressBox.SetInfo reports from the worker thread.
                ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);

                DocumentWindowID = Window.ParentID;

                // The import runs on its own thread and this handler returns at once; the page
                // fields set above are what the thread reads.
                Global.CallMethodInANewThread(new ThreadStart(ImportFile));
            }
        }

        /// <summary>
        /// Runs on the worker thread: calls the import method matching the file type, then closes
        /// the progress box with the document refresh script, or shows a warning with the error
        /// text.
        /// </summary>
        private void ImportFile()
        {
            string errorMessage = "";
            bool logError = true;
            string errorMessageExtended = "";

            ProgressBox.cInfo ProgressBoxInfo = null;

            // Each import method fills ProgressBoxInfo before any other step, so it is set by the
            // time the result is reported below.
            if (Global.GetFileType(fuImportFile.FileName) == eFileType.XML) { ImportXMLFile(ref ProgressBoxInfo, out errorMessage, out logError, out errorMessageExtended); }

            if (Global.GetFileType(fuImportFile.FileName) == eFileType.CSV) { ImportCSVFile(ref ProgressBoxInfo, out errorMessage, out logError, out errorMessageExtended); }

            if (String.IsNullOrEmpty(errorMessage))
            {
                // Targets the parent document window so RecalculateAndRefreshDocumentContent runs
                // there and not in this popup.
                ProgressBoxInfo.WindowIDToExecuteJavascript = DocumentWindowID;

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "", false, true, "RecalculateAndRefreshDocumentContent();");
            }
            else
            {
                // LogError is cleared only for a partial import, so skipped lines are reported to
                // the user without being written to the log.
                if (logError)
                    this.LogTools.Add(LogTools.eType.Warning, errorMessage, errorMessageExtended);

                ProgressBoxInfo.WindowIDToExecuteJavascript = DocumentWindowID;

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, -1, -1, errorMessage, errorMessageExtended, false, true, "RecalculateAndRefreshDocumentContent();");
            }
        }

        /// <summary>
        /// Validates the saved file against the document schema, loads it, and runs the import of
        /// its details, reporting progress; any failure, or a partial import, comes back in the out
        /// parameters.
        /// </summary>
        private void ImportXMLFile(ref ProgressBox.cInfo ProgressBoxInfo, out string ErrorMessage, out bool LogError, out string ErrorMessageExtended)
        {
            ErrorMessage = "";
            LogError = true;
            ErrorMessageExtended = "";

            XMLTools xmlTools = new XMLTools();
            XmlDocument xmlToImport = new XmlDocument();
            // With no resolver, loading the document does not fetch external resources it
            // references.
            xmlToImport.XmlResolver = null;

            ProgressBoxInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportXMLValidatingContent"), false, false);

            if (xmlTools.Validate(eXMLValidationContentType.XMLFilename, importFullFileName, Global.Path.Disk.XSD.Document))
            {
                try { xmlToImport.Load(importFullFileName); }
                catch (Exception ex) { ErrorMessage = Resource.GetFormatedString("ErrorOpeningXML", fuImportFile.FileName); ErrorMessageExtended = Global.GetFormatedException(ex); }
            }
            else
            {
                ErrorMessage = Resource.GetFormatedString("ErrorValidatingXML", fuImportFile.FileName);
                // Extended text holds the schema errors, one per line; when there are none, the
                // last exception of the validation is formatted instead.
                if (xmlTools.listLastValidationErrors.Count > 0) { ErrorMessageExtended = String.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray()); }
                else if (xmlTools.LastException != null) { ErrorMessageExtended = Global.GetFormatedException(xmlTools.LastException); }
            }

            if (String.IsNullOrEmpty(ErrorMessage))
            {
                BFImportExport bfi = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportXMLImportingContent"), false, false);

                bfi.ImportDocumentDetailsSettings = new BFImportExport.cImportDocumentDetailsSettings()
                {
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,
                    DocumentHeader = DocumentHeader,
                    XMLWinmax4Document = xmlToImport,
                    CanAffectStock = cbAffectStock.Checked,
                    AddQuantities = cbAddQuantities.Checked,
                    ServiceZone = CurrentSession.TerminalConfiguration.ServiceZone,
                    WorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)
                };

                // Only the first three priority dropdowns are passed, in order, as the entity
                // selection order for documents of InternalType 4.
                if (DocumentHeader.InternalType == 4)
                    bfi.ImportDocumentDetailsSettings.GlobalOrdersEntitySelectionOrder = new eEntitySelectionOrder[] { (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder1.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder2.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder3.SelectedValue) };

                if (cbAddReference.Checked)
                {
                    //if user indicates reference while importing xml, the xml is validated, and should have these nodes already
                    if (xmlToImport.DocumentElement.HasChildElement("Header/DocumentTypeCode") && xmlToImport.DocumentElement.HasChildElement("Header/DocumentNumber") && xmlToImport.DocumentElement.HasChildElement("Header/DocumentDate"))
                    {
                        bfi.ImportDocumentDetailsSettings.CustomReference = xmlToImport.DocumentElement.GetInnerText("Header/DocumentTypeCode", null) + " " + xmlToImport.DocumentElement.GetInnerText("Header/DocumentNumber", null) + " " + xmlToImport.DocumentElement.GetDateTime("Header/DocumentDate", null).Value.ToShortDateString();
                    }
                    else
                    {
                        // Without those header nodes, the reference goes into the stored
                        // document's remarks instead; Single throws unless exactly one header has
                        // this ID.
                        DocumentHeader dh = CompanyDatabase.DocumentHeaders.Where(dht => dht.ID == DocumentHeader.ID).Single();

                        // Existing remarks get a line break before the new entry; otherwise the
                        // remarks start as an empty string.
                        if (dh.Remarks.HasContent()) { dh.Remarks += Environment.NewLine; }
                        else dh.Remarks = "";

                        // The file name used here is the temporary one, so it carries the
                        // timestamp prefix added on upload.
                        dh.Remarks += Resource.GetFormatedString("DocumentIssueImportFileReference", Path.GetFileName(importFullFileName)) + Environment.NewLine;

                        CompanyDatabase.SubmitChanges();
                    }
                }

                // The import runs on another thread so this one can keep pushing its progress to
                // the progress box.
                Thread t = Global.CallMethodInANewThread(new ThreadStart(bfi.ProcessImportDocumentDetailsFromXMLDocument));

                while (t.IsAlive)
                {
                    // ProgressMaximum and ProgressCurrent are read from the settings object while
                    // the import thread is still working.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, bfi.ImportDocumentDetailsSettings.ProgressMaximum, bfi.ImportDocumentDetailsSettings.ProgressCurrent, Resource.GetString("DocumentIssueImportXMLImportingContent"), false, false);

                    Thread.Sleep(100);
                }

                // A partial import is reported as a warning listing why some details were skipped,
                // not as a failure.
                if (bfi.ImportDocumentDetailsSettings.Result == eImportExportResult.ImportedPartially)
                {
                    ErrorMessage = Resource.GetString("DocumentIssueDetailNotImported");
                    ErrorMessageExtended = DocumentIssue.GetFormatedReasonWhySomeDetailsWerentImported(Resource, bfi.ImportDocumentDetailsSettings.ReasonsNotProcessed);
                    LogError = false;
                }
            }
        }

        /// <summary>
        /// Turns each CSV line into a Detail element of an in-memory XML document, validates it
        /// against the same schema as XML uploads, then imports it the same way as ImportXMLFile.
        /// </summary>
        private void ImportCSVFile(ref ProgressBox.cInfo ProgressBoxInfo, out string ErrorMessage, out bool LogError, out string ErrorMessageExtended)
        {
            StringBuilder xmlToValidate = new StringBuilder();
            XMLTools xmlTools = new XMLTools();
            XmlDocument xmlToImport = new XmlDocument();

            ErrorMessage = "";
            LogError = true;
            ErrorMessageExtended = "";

            ProgressBoxInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportCSVValidatingContent"), false, false);

            // The generated document has an empty Header, so a CSV import never yields the
            // header-based reference used for XML.
            xmlToValidate.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><x:Winmax4Document xmlns:x=\"urn:Winmax4Document\"><Header></Header><Details>");
            String[] fileLines = File.ReadAllLines(importFullFileName);

            char separatorChar = ',';

            if (fileLines.Length > 0)
            {
                // The separator is taken from the first line only: semicolon is used when it
                // appears before any comma. For example, "A1;2,5" gives ';' while "A1,2;5" gives
                // ','.
                int firstLineCommaPosition = fileLines[0].IndexOf(",");
                int firstLineSemiColonPosition = fileLines[0].IndexOf(";");

                if (firstLineSemiColonPosition >= 0)
                    if (firstLineCommaPosition == -1 || firstLineCommaPosition > firstLineSemiColonPosition)
                        separatorChar = ';';
            }

            foreach (String line in fileLines)
            {
                String[] lineParts = line.Split(separatorChar);

                // Lines with an empty first field, blank lines included, are skipped.
                if (lineParts.Length > 0 && !String.IsNullOrEmpty(lineParts[0]))
                {
                    xmlToValidate.Append("<Detail>");
                    xmlToValidate.Append("<ArticleCode>" + lineParts[0].Trim() + "</ArticleCode>");

                    // The unit is read only from a four-field line (code, ?, quantity, unit).
                    if (lineParts.Length == 4 && !String.IsNullOrEmpty(lineParts[3]))
                        xmlToValidate.Append("<UnitCode>" + lineParts[3].Trim() + "</UnitCode>");

                    // Quantity field index: 1 for a two-field line, 2 for a four-field line; any
                    // other field count gives no Quantity element.
                    int j = -1;

                    if (lineParts.Length == 2)
                        j = 1;
                    else if (lineParts.Length == 4)
                        j = 2;

                    if (j >= 0)
                    {
                        double number;

                        // Commas are first read as decimal points with invariant culture, so "3,5"
                        // gives 3.5; if that fails, the current culture is tried.
                        if (double.TryParse(lineParts[j].Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out number) || double.TryParse(lineParts[j].Trim(), out number))
                        {
                            // ToString uses the current culture, so a comma decimal separator is
                            // turned back into a point, writing "3.5" and not "3,5".
                            xmlToValidate.Append("<Quantity>" + number.ToString().Replace(",", ".") + "</Quantity>");
                        }
                    }

                    xmlToValidate.Append("</Detail>");
                }

            }

            xmlToValidate.Append("</Details></x:Winmax4Document>");

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportXMLValidatingContent"), false, false);

            String xmlToValidateAsString = xmlToValidate.ToString();

            // Validation runs on the built string itself, since a CSV upload has no XML file on
            // disk.
            if (xmlTools.Validate(eXMLValidationContentType.XMLContent, xmlToValidateAsString, Global.Path.Disk.XSD.Document, false))
            {
                try { xmlToImport.LoadXml(xmlToValidateAsString); }
                catch (Exception ex) { ErrorMessage = Resource.GetFormatedString("ErrorOpeningXML", fuImportFile.FileName); ErrorMessageExtended = Global.GetFormatedException(ex); }
            }
            else
            {
                ErrorMessage = Resource.GetFormatedString("ErrorValidatingXML", fuImportFile.FileName);
                if (xmlTools.listLastValidationErrors.Count > 0) { ErrorMessageExtended = String.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray()); }
                else if (xmlTools.LastException != null) { ErrorMessageExtended = Global.GetFormatedException(xmlTools.LastException); }
            }

            if (String.IsNullOrEmpty(ErrorMessage))
            {
                BFImportExport bfi = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportCSVImportingContent"), false, false);

                bfi.ImportDocumentDetailsSettings = new BFImportExport.cImportDocumentDetailsSettings()
                {
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,
                    DocumentHeader = DocumentHeader,
                    XMLWinmax4Document = xmlToImport,
                    CanAffectStock = cbAffectStock.Checked,
                    AddQuantities = cbAddQuantities.Checked,
                    ServiceZone = CurrentSession.TerminalConfiguration.ServiceZone,
                    WorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)
                };

                // Same entity selection order rule as in ImportXMLFile: the first three dropdowns,
                // for InternalType 4 only.
                if (DocumentHeader.InternalType == 4)
                    bfi.ImportDocumentDetailsSettings.GlobalOrdersEntitySelectionOrder = new eEntitySelectionOrder[] { (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder1.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder2.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(ddlGlobalOrderEntitySelectionOrder3.SelectedValue) };

                // With no header data in a CSV, the reference always goes into the stored
                // document's remarks, named after the temporary file.
                if (cbAddReference.Checked)
                {
                    DocumentHeader dh = CompanyDatabase.DocumentHeaders.Where(dht => dht.ID == DocumentHeader.ID).Single();

                    if (dh.Remarks.HasContent()) { dh.Remarks += Environment.NewLine; }
                    else dh.Remarks = "";

                    dh.Remarks += Resource.GetFormatedString("DocumentIssueImportFileReference", Path.GetFileName(importFullFileName)) + Environment.NewLine;

                    CompanyDatabase.SubmitChanges();
                }

                // Same worker thread and 100 ms progress loop as in ImportXMLFile.
                Thread t = Global.CallMethodInANewThread(new ThreadStart(bfi.ProcessImportDocumentDetailsFromXMLDocument));

                while (t.IsAlive)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, bfi.ImportDocumentDetailsSettings.ProgressMaximum, bfi.ImportDocumentDetailsSettings.ProgressCurrent, Resource.GetString("DocumentIssueImportCSVImportingContent"), false, false);

                    Thread.Sleep(100);
                }

                // A partial import becomes a warning listing the skipped details, with logging
                // turned off.
                if (bfi.ImportDocumentDetailsSettings.Result == eImportExportResult.ImportedPartially)
                {
                    ErrorMessage = Resource.GetString("DocumentIssueDetailNotImported");
                    ErrorMessageExtended = DocumentIssue.GetFormatedReasonWhySomeDetailsWerentImported(Resource, bfi.ImportDocumentDetailsSettings.ReasonsNotProcessed);
                    LogError = false;
                }
            }
        }
    }
}
