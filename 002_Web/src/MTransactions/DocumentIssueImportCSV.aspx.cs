/*
 * Imports article lines from an uploaded CSV file into the document kept in session. OnInit wires
 * the Confirm handler and reads the document header from Session["Document"]. Page_Load sets up
 * the buttons, the default check boxes and the entity-order dropdowns, which are shown only for
 * global orders. Confirm saves the upload to a temporary path, records the parent window ID and
 * starts ImportCSV on a new thread. ImportCSV turns each CSV line into a Detail element of an XML
 * document, validates and loads it, runs the business import on a further thread while polling its
 * progress, and reports the outcome through the progress box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.IO;
using System.Text;
using System.Threading;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssueImportCSV : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Read from session on every request in LoadDocument; Page_Load and the import both use
        /// it, so both depend on OnInit having run first.
        /// </summary>
        DocumentHeader DocumentHeader = null;
        HttpRequest PageRequest;
        /// <summary>
        /// Full temporary path of the saved upload, written by the Confirm handler before ImportCSV
        /// starts and read by that worker.
        /// </summary>
        String importCSVFullFileName;
        /// <summary>
        /// Parent window that receives the refresh script when the import ends; captured on the
        /// request thread and attached to the progress box by the worker.
        /// </summary>
        String DocumentWindowID;

        #endregion

        #region Events treatment
        protected override void OnInit(EventArgs e)
        {
            // Subscribed in OnInit so the handler is attached on every request, including the
            // postback that raises the Confirm click.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");
            base.OnInit(e);
            AddCSS(CurrentSession.Style.DocumentIssue);
            LoadDocument();
        }
        private void LoadDocument()
        {
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            //If the document is not valid, close the window.
            if (DocumentHeader == null)
                Window.Close();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //Init components
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Shows the overlay panels on the client as soon as Confirm is clicked, before the
                // postback returns.
                wucButtonConfirm.OnClick = "document.getElementById('DIVPanelCenteredInWindowOpacy').style.display='block';document.getElementById('DIVPanelCenteredInWindow').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                AjaxProgress.Src = String.Format("{0}{1}", CurrentSession.Style.ImagesPath, "ajaxload2.gif");

                // Both options start checked; ImportCSV copies their values into the import
                // settings as AddQuantities and CanAffectStock.
                cbAddQuantities.Checked = true;
                cbAffectStock.Checked = true;
                FillGlobalOrderEntitySelectionOptions();

                // The entity-order row applies only to global orders, the only case where
                // ImportCSV passes the selected order to the import.
                TRGlobalOrderEntities.Visible = DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder;
                fuImportFile.Focus();
            }

            // Runs on every request, not just the first, so Escape keeps closing the window after
            // postbacks.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        /// <summary>
        /// Rebuilds the four order dropdowns as a cascade: each lists only the options not yet
        /// chosen in the dropdowns before it. For example, if the first holds BestPrice, the second
        /// offers Prefered, LastPurchase and FromSource; once three distinct choices are made, the
        /// fourth has a single option left.
        /// </summary>
        private void FillGlobalOrderEntitySelectionOptions()
        {
            DropDownList[] ddlArray = new DropDownList[] { ddlGlobalOrderEntitySelectionOrder1, ddlGlobalOrderEntitySelectionOrder2, ddlGlobalOrderEntitySelectionOrder3, ddlGlobalOrderEntitySelectionOrder4 };
            List<eEntitySelectionOrder> listSelectedOrders = new List<eEntitySelectionOrder>();
            for (int i = 0; i < ddlArray.Length; i++)
            {
                DropDownList ddlCurrent = ddlArray[i];
                // -1 stands for no previous selection; otherwise the old value is remembered so it
                // can be reselected after the list is cleared and refilled.
                int? currentSelectedValue = -1;
                if (ddlCurrent.SelectedIndex >= 0)
                    currentSelectedValue = Convert.ToByte(ddlCurrent.SelectedValue);

                ddlCurrent.Items.Clear();
                if (!listSelectedOrders.Contains(eEntitySelectionOrder.Prefered))
                    ddlCurrent.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionPrefered"), ((byte)eEntitySelectionOrder.Prefered).ToString()));

                if (!listSelectedOrders.Contains(eEntitySelectionOrder.BestPrice))
                    ddlCurrent.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionBestPrice"), ((byte)eEntitySelectionOrder.BestPrice).ToString()));

                if (!listSelectedOrders.Contains(eEntitySelectionOrder.LastPurchase))
                    ddlCurrent.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionLastPurchase"), ((byte)eEntitySelectionOrder.LastPurchase).ToString()));

                if (!listSelectedOrders.Contains(eEntitySelectionOrder.FromSource))
                    ddlCurrent.Items.Add(new ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionFromSource"), ((byte)eEntitySelectionOrder.FromSource).ToString()));

                // Hands the earlier choice back to the rebuilt list; a value already taken by an
                // earlier dropdown is no longer among its items.
                Global.SetSafeDropdownValue(ref ddlCurrent, currentSelectedValue);

                // Whatever ends up selected here is excluded from every later dropdown in this
                // pass.
                if (ddlCurrent.SelectedIndex >= 0)
                    listSelectedOrders.Add((eEntitySelectionOrder)Convert.ToByte(ddlCurrent.Items[ddlCurrent.SelectedIndex].Value));
            }
        }

        /// <summary>
        /// Every dropdown change refills all four lists, so the later dropdowns drop the newly
        /// chosen option.
        /// </summary>
        protected void ddlGlobalOrderEntitySelectionOrder1_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder2_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder3_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }

        protected void ddlGlobalOrderEntitySelectionOrder4_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGlobalOrderEntitySelectionOptions();
        }
        #endregion

        #region Buttons treatment

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // A missing upload, or one whose name is not of CSV type, marks the validator
                // invalid and shows a warning instead of importing.
                if (!fuImportFile.HasFile || Global.GetFileType(fuImportFile.FileName) != eFileType.CSV)
                {
                    cvImportFile.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"), false);
                    return;
                }

                // Prefixes the upload name with a 14-digit local timestamp so repeated uploads of
                // the same file get distinct temporary names.
                String importFileName = String.Format("{0:yyyyMMddHHmmss}_{1}", DateTime.Now, fuImportFile.FileName);
                importCSVFullFileName = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, importFileName);
                fuImportFile.SaveAs(importCSVFullFileName);

                // Makes the client open the progress box when the response loads; the worker
                // thread then feeds it through ProgressBox.SetInfo.
                ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "ButtonYes"), true);

                // Request-bound values are copied into fields here because the worker keeps
                // running after this handler returns.
                PageRequest = Page.Request;
                DocumentWindowID = Window.ParentID;

                // Returns without waiting for the import to finish.
                Global.CallMethodInANewThread(new ThreadStart(ImportCSV));
                return;
            }
        }

        /// <summary>
        /// Runs on a worker thread. Builds XML from the CSV, validates it against the schema, loads
        /// it into an XmlDocument and hands it to BFImportExport, updating the progress box at each
        /// stage. An error title set at any stage skips the later stages and ends in a warning
        /// report.
        /// </summary>
        private void ImportCSV()
        {
            XMLTools xmlTools = new XMLTools();
            XmlDocument xmlWinmax4Document = new XmlDocument();

            String messageErrorTitle = "";
            Boolean messageErrorIsWarning = true;
            String messageErrorInfo = "";

            // The returned info is kept so the parent window ID can be attached to it when the
            // import ends.
            ProgressBox.cInfo progressBoxInfo = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportCSVValidatingContent"), false, false);

            // Comma is the default separator; the first-line check below may switch it to a
            // semicolon.
            Char csvSeparatorChar = ',';

            StringBuilder XmlContent = new StringBuilder();
            XmlContent.Append(@"<?xml version=""1.0"" encoding=""utf-8""?><x:Winmax4Document xmlns:x=""urn:Winmax4Document""><Header></Header><Details>");

            String[] csvForDetailsContent = File.ReadAllLines(importCSVFullFileName);
            // The separator is chosen from the first line only: semicolon wins when it appears and
            // there is either no comma or the comma comes later. For example, 'A1;2,5' has the
            // semicolon at 2 and the comma at 4, so ';' is used and '2,5' stays one field; 'A1,2'
            // keeps ','.
            if (csvForDetailsContent.Length > 0)
            {
                int firstElementCommaSeparatorPosition = csvForDetailsContent[0].IndexOf(",");
                int firstElementSemiColonSeparatorPosition = csvForDetailsContent[0].IndexOf(";");
                if (firstElementSemiColonSeparatorPosition >= 0)
                {
                    if (firstElementCommaSeparatorPosition == -1 || firstElementCommaSeparatorPosition > firstElementSemiColonSeparatorPosition)
                        csvSeparatorChar = ';';
                }
            }

            foreach (String detailLine in csvForDetailsContent)
            {
                String[] detailFields = detailLine.Split(csvSeparatorChar);
                if (detailFields.Length == 0)
                    continue;
                // Blank lines and lines whose first field is empty produce no Detail element.
                if (String.IsNullOrEmpty(detailFields[0]))
                    continue;

                XmlContent.Append(@"<Detail>");
                // Escape turns XML special characters into entities, so a code such as 'A&B' does
                // not break the generated XML.
                XmlContent.Append(@"<ArticleCode>" + System.Security.SecurityElement.Escape(detailFields[0].Trim()) + "</ArticleCode>");
                // A unit code is taken only from four-field lines, from their fourth field.
                if (detailFields.Length == 4 && !String.IsNullOrEmpty(detailFields[3]))
                    XmlContent.Append(@"<UnitCode>" + System.Security.SecurityElement.Escape(detailFields[3].Trim()) + "</UnitCode>");

                // Two fields mean code and quantity; four mean code, a second field not read here,
                // quantity and unit. Any other count gives no Quantity element. For example,
                // 'ABC;x;3;UN' yields ArticleCode ABC, UnitCode UN and Quantity 3.
                int quantityIndex = -1;
                if (detailFields.Length == 2)
                    quantityIndex = 1;
                else if (detailFields.Length == 4)
                    quantityIndex = 2;

                double quantityToImport;
                // TryParse and ToString follow the current culture, and commas are then replaced
                // by dots, so 2,5 under a comma-decimal culture is written as 2.5. A quantity that
                // does not parse is left out.
                if (quantityIndex >= 0 && Double.TryParse(detailFields[quantityIndex].Trim(), out quantityToImport))
                    XmlContent.Append(@"<Quantity>" + quantityToImport.ToString().Replace(",", ".") + "</Quantity>");

                XmlContent.Append(@"</Detail>");
            }
            XmlContent.Append(@"</Details></x:Winmax4Document>");

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportXMLValidatingContent"), false, false);
            String xmlToImport = XmlContent.ToString();
            // Validates the generated text against the document schema before loading it; on
            // failure the collected validation messages, or failing those the last exception,
            // become the error details.
            if (xmlTools.Validate(eXMLValidationContentType.XMLContent, xmlToImport, Global.Path.Disk.XSD.Document))
            {
                try
                {
                    xmlWinmax4Document.LoadXml(xmlToImport);
                }
                catch (Exception ex)
                {
                    messageErrorTitle = Resource.GetFormatedString("ErrorOpeningXML", fuImportFile.FileName);
                    messageErrorInfo = Global.GetFormatedException(ex);
                }                
            }
            else //XML Invalid
            {
                messageErrorTitle = Resource.GetFormatedString("ErrorValidatingXML", fuImportFile.FileName);
                if (xmlTools.listLastValidationErrors.Count > 0)
                    messageErrorInfo = String.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray());
                else if (xmlTools.LastException != null)
                    messageErrorInfo = Global.GetFormatedException(xmlTools.LastException);
            }

            if (String.IsNullOrEmpty(messageErrorTitle))
            {
                BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 0, 0, Resource.GetString("DocumentIssueImportCSVImportingContent"), false, false);
                bfImportExport.ImportDocumentDetailsSettings = new BFImportExport.cImportDocumentDetailsSettings()
                {
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry,
                    DocumentHeader = DocumentHeader,
                    XMLWinmax4Document = xmlWinmax4Document,
                    CanAffectStock = cbAffectStock.Checked,
                    AddQuantities = cbAddQuantities.Checked,
                    ServiceZone = CurrentSession.TerminalConfiguration.ServiceZone,
                    WorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)
                };

                // Global orders also receive the entity selection order, built from the first
                // three dropdowns in their screen order.
                if (DocumentHeader.InternalType == (byte)eDocumentInternalType.GlobalOrder)
                {
                    bfImportExport.ImportDocumentDetailsSettings.GlobalOrdersEntitySelectionOrder = new eEntitySelectionOrder[] {
                        (eEntitySelectionOrder) Convert.ToByte(ddlGlobalOrderEntitySelectionOrder1.SelectedValue),
                        (eEntitySelectionOrder) Convert.ToByte(ddlGlobalOrderEntitySelectionOrder2.SelectedValue),
                        (eEntitySelectionOrder) Convert.ToByte(ddlGlobalOrderEntitySelectionOrder3.SelectedValue) };
                }

                // The import runs on a further thread so this one can read its ProgressMaximum and
                // ProgressCurrent every 100 ms and push them to the progress box until it
                // finishes.
                Thread ImportThread = Global.CallMethodInANewThread(new ThreadStart(bfImportExport.ProcessImportDocumentDetailsFromXMLDocument));
                while (ImportThread.IsAlive)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, bfImportExport.ImportDocumentDetailsSettings.ProgressMaximum, bfImportExport.ImportDocumentDetailsSettings.ProgressCurrent, Resource.GetString("DocumentIssueImportCSVImportingContent"), false, false);
                    System.Threading.Thread.Sleep(100);
                }

                // A partial import is shown to the user but, with messageErrorIsWarning cleared,
                // is not written to the log.
                if (bfImportExport.ImportDocumentDetailsSettings.Result == eImportExportResult.ImportedPartially)
                {
                    messageErrorTitle = Resource.GetString("DocumentIssueDetailNotImported");
                    messageErrorInfo = DocumentIssue.GetFormatedReasonWhySomeDetailsWerentImported(Resource, bfImportExport.ImportDocumentDetailsSettings.ReasonsNotProcessed);
                    messageErrorIsWarning = false;
                }
            }

            // On success the progress box runs the refresh script in the parent document window
            // and closes; otherwise it ends with a warning showing the title and details, and the
            // same script still runs.
            if (String.IsNullOrEmpty(messageErrorTitle))
            {
                progressBoxInfo.WindowIDToExecuteJavascript = DocumentWindowID;
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 0, 0, "", false, true, "RecalculateAndRefreshDocumentContent();");
            }
            else
            {
                if (messageErrorIsWarning)
                    LogTools.Add(LogTools.eType.Warning, messageErrorTitle, messageErrorInfo);

                progressBoxInfo.WindowIDToExecuteJavascript = DocumentWindowID;
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, -1, -1,
                        messageErrorTitle, messageErrorInfo, false, true, "RecalculateAndRefreshDocumentContent();");
            }
        }

        #endregion
    }
}
