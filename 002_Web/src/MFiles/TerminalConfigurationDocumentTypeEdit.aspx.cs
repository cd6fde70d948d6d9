/*
 * Edits one document type's report and logo-printing overrides for a terminal configuration in a
 * popup, keeping the values in a session list rather than writing them to the database. OnInit
 * wires the Confirm button, gets or creates the session list and calls LoadDocumentType.
 * LoadDocumentType reuses the session entry for the requested document type ID, or builds one from
 * the company database and appends it. Page_Load fills the dropdowns on first load and shows the
 * entry's values. ConfirmForm writes the selections back onto that entry and closes the window,
 * with a blank selection meaning the document type's own default applies.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class TerminalConfigurationDocumentTypeEdit : WebUIBasePage
    {

        /// <summary>
        /// Entry edited by this page, found in or appended to the session list by LoadDocumentType;
        /// it stays a new, unlisted entry when no document type matches PageOperationID.
        /// </summary>
        TerminalConfigurationEdit.cDocumentType terminalConfigurationDocumentType;
        /// <summary>
        /// List held in session under the key TerminalConfigurationDocumentTypes, so entries edited
        /// in earlier popups are found again.
        /// </summary>
        List<TerminalConfigurationEdit.cDocumentType> listTerminalConfigurationDocumentTypes;

        #region Property Overrides

        public override string PageOptionID
        {
            get { return "fileTerminalConfiguration"; }
        }

        #endregion

        #region Form Events

        protected override void OnInit(EventArgs e)
        {

            // Wired in OnInit so the handler is attached before postback events are raised.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (Session["TerminalConfigurationDocumentTypes"] == null)
                Session["TerminalConfigurationDocumentTypes"] = new List<TerminalConfigurationEdit.cDocumentType>();
            listTerminalConfigurationDocumentTypes = (List<TerminalConfigurationEdit.cDocumentType>)Session["TerminalConfigurationDocumentTypes"];

            // Runs on every request, postbacks included, so ConfirmForm always has an entry to
            // write into.
            LoadDocumentType();

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (listTerminalConfigurationDocumentTypes == null)
            {
                Window.Close();
                return;
            }

            if (!IsPostBack)
            {

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without posting back.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users who cannot edit see only an Exit button and cannot confirm.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BFPrint printBF = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);

                // The trailing arguments add a leading "use default" choice ahead of the available
                // report templates.
                printBF.FillAvailableDocumentReportTemplates(CurrentSession.Company.Number, ref ddlReportName, true, Resource.GetString("TerminalConfigurationDocumentTypeUseDefaultFromDocumentType"));

                // Empty value stands for "use the document type's default". The other two values
                // are bool.ToString() output ("True"/"False"), which Convert.ToBoolean in
                // ConfirmForm parses back.
                ddlPrintLogo_POS.Items.Add(new ListItem(Resource.GetString("TerminalConfigurationDocumentTypeUseDefaultFromDocumentType"), ""));
                ddlPrintLogo_POS.Items.Add(new ListItem(Resource.GetString("TextYes"), true.ToString()));
                ddlPrintLogo_POS.Items.Add(new ListItem(Resource.GetString("TextNo"), false.ToString()));

                ddlPrintLogo_Retail.Items.Add(new ListItem(Resource.GetString("TerminalConfigurationDocumentTypeUseDefaultFromDocumentType"), ""));
                ddlPrintLogo_Retail.Items.Add(new ListItem(Resource.GetString("TextYes"), true.ToString()));
                ddlPrintLogo_Retail.Items.Add(new ListItem(Resource.GetString("TextNo"), false.ToString()));

                // Bound only on first load, so a postback keeps the user's current selections.
                BindForm();

            }

            // Escape closes the window, like Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());

        }

        #endregion

        #region Private Functions

        private void LoadDocumentType()
        {

            // An entry already in the session list wins over the database, so reopening the popup
            // shows edits made earlier in this session.
            var tcdtList = from dt in listTerminalConfigurationDocumentTypes where dt.DocumentType.ID == PageOperationID select dt;
            if (tcdtList.Any())
                terminalConfigurationDocumentType = tcdtList.First();
            else
            {

                terminalConfigurationDocumentType = new TerminalConfigurationEdit.cDocumentType();

                // Not yet in session: load the document type itself from the company database.
                var dtList = from dt in CompanyDatabase.DocumentTypes where dt.ID == PageOperationID select dt;
                if (dtList.Any())
                {

                    terminalConfigurationDocumentType.DocumentType = dtList.First();

                    int terminalConfigurationID;
                    // A missing or non-numeric terminalConfigurationID skips the lookup. Otherwise
                    // any saved row for this terminal configuration and document type seeds the
                    // entry's ID, report name and logo flags.
                    if (int.TryParse(Request.QueryString["terminalConfigurationID"], out terminalConfigurationID))
                    {

                        var tcdtList2 = from tcdt in CompanyDatabase.TerminalConfigurationDocumentTypes
                                        where tcdt.TerminalConfigurationID == terminalConfigurationID && tcdt.DocumentTypeID == terminalConfigurationDocumentType.DocumentType.ID
                                        select tcdt;

                        if (tcdtList2.Any())
                        {
                            var tcdt = tcdtList2.First();
                            terminalConfigurationDocumentType.ID = tcdt.ID;
                            terminalConfigurationDocumentType.ReportName = tcdt.ReportName;
                            terminalConfigurationDocumentType.PrintLogo_POS = tcdt.PrintLogo_POS;
                            terminalConfigurationDocumentType.PrintLogo_Retail = tcdt.PrintLogo_Retail;
                        }

                    }

                    // Added whether or not a saved row existed, so the next open of this document
                    // type finds it in the session list.
                    listTerminalConfigurationDocumentTypes.Add(terminalConfigurationDocumentType);
                    Session["TerminalConfigurationDocumentTypes"] = listTerminalConfigurationDocumentTypes;

                }

            }

        }

        private void BindForm()
        {

            ddlReportName.Focus();

            // Shows the document type as "Code - Designation".
            lblDocumentTypeInfo.Text = string.Format("{0} - {1}", terminalConfigurationDocumentType.DocumentType.Code, terminalConfigurationDocumentType.DocumentType.Designation);

            Global.SetSafeDropdownValue(ref ddlReportName, terminalConfigurationDocumentType.ReportName);

            Global.SetSafeDropdownValue(ref ddlPrintLogo_POS, terminalConfigurationDocumentType.PrintLogo_POS);

            Global.SetSafeDropdownValue(ref ddlPrintLogo_Retail, terminalConfigurationDocumentType.PrintLogo_Retail);

        }

        #endregion

        private void wucButton_OnCommand(string command, string argument)
        {

            // Only the Confirm command is handled; other commands are ignored.
            if (command == "Confirm")
                ConfirmForm();

        }

        private void ConfirmForm()
        {

            // A blank selection, the "use default" option, is stored as null. For example, "True"
            // becomes true and "" becomes null.
            terminalConfigurationDocumentType.ReportName = (!string.IsNullOrEmpty(ddlReportName.SelectedValue)) ? ddlReportName.SelectedValue : null;
            terminalConfigurationDocumentType.PrintLogo_POS = (!string.IsNullOrEmpty(ddlPrintLogo_POS.SelectedValue)) ? (bool?)Convert.ToBoolean(ddlPrintLogo_POS.SelectedValue) : null;
            terminalConfigurationDocumentType.PrintLogo_Retail = (!string.IsNullOrEmpty(ddlPrintLogo_Retail.SelectedValue)) ? (bool?)Convert.ToBoolean(ddlPrintLogo_Retail.SelectedValue) : null;

            // The shown code stores the values only on the session entry before closing.
            Window.Close();

        }

    }
}
