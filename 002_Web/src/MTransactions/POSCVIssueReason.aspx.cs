/*
 * A point-of-sale page lets the operator pick an issue reason code for the document held in
 * session under "POS". OnInit sends the user to the main page when the POSFBMODE session key is
 * missing. Page_Load then adds styles and scripts, requires a document via LoadDocument, and on
 * first load fills the reason dropdown and clears three session keys. The custom reason text box
 * is enabled only while code "0" is selected. On Confirm or Cancel, lnkCommand_Click stores or
 * clears the chosen code and custom text in session and resets POSENTITYINFO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.Linq;
using DorneTia;

namespace Web.MTransactions
{
    public partial class POSCVIssueReason : WebUIBasePage
    {
        /// <summary>
        /// Filled from session by LoadDocument on every request and null until then; Page_Load
        /// reads its document type when building the reason list.
        /// </summary>
        private DocumentHeader DocumentHeader;

        protected override void OnInit(EventArgs e)
        {
            // The redirect ends the response, so base.OnInit runs only when the session flag is
            // present.
            if (Session["POSFBMODE"] == null)
            {
               //Invalid Session.
               Response.Redirect("../MainPage.aspx", true);
            }

            base.OnInit(e);
        }

        /// <summary>
        /// PAGE LOAD EVENT
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region CSS

            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);

            #endregion

            #region JS

            AddJS(CurrentSession.Script.POSJQuery, null);
            AddJS(CurrentSession.Script.POSJQueryManoscroller, null);
            AddJS(CurrentSession.Script.POSOverthrow, null);
            AddJS(CurrentSession.Script.POSUtils, null);

            #region Modal
            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal, null);
            #endregion

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Opacity is a percentage divided by 100, so 40 gives 0.4. Commas are replaced
                // with dots so that cultures using a decimal comma still produce valid CSS.
                Page.Header.Controls.Add(new LiteralControl(
                    @"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.00).ToString().Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }
            #endregion

            // This must run before the list is built, because that step dereferences
            // DocumentHeader.DocumentType.
            if (!LoadDocument())
            {
                Response.Redirect("../MainPage.aspx", true);
            }

            if (!IsPostBack)
            {
                //Add issue reason list items.
                ddlCapeVerdeReason.Items.Add(new ListItem("", ""));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode2"), "2"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode3"), "3"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode4"), "4"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode6"), "6"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode7"), "7"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode8"), "8"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode9"), "9"));
                ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCodeDD"), "DD"));
                // Code "0" is offered only when the certification tools allow it for the company's
                // certification country and this document type. A missing CV code is cast from its
                // default value.
                if (CertificationTools.CanUseIssueReasonCodeOthers(CurrentSession.CompanyCertificationCountry, (eDocumentTypeCVCode)DocumentHeader.DocumentType.CVCode.GetValueOrDefault()))
                {
                    ddlCapeVerdeReason.Items.Add(new ListItem(Resource.GetString("CVIssueReasonCode0"), "0"));
                }

                // The blank item is selected so that no reason is chosen in advance.
                Global.SetSafeDropdownValue(ref ddlCapeVerdeReason, "");
                txtCustomReason.Text = "";
                txtCustomReason.Enabled = false;

                // Clearing these keys on first load keeps a reason from an earlier document from
                // carrying over.
                Session["POSCapeVerdeDocumentReasonCode"] = null;
                Session["POSCapeVerdeDocumentReasonCode0Text"] = null;
                Session["POSENTITYINFO"] = null;
            }

            // This runs on every request, including postbacks, so the text box follows the current
            // selection and its text is dropped when another code is chosen.
            if (ddlCapeVerdeReason.SelectedValue == "0")
            {
                txtCustomReason.Enabled = true;
            }
            else
            {
                txtCustomReason.Text = "";
                txtCustomReason.Enabled = false;
            }
        }
        
        /// <summary>
        /// Returns false when session holds no document, which makes Page_Load redirect.
        /// </summary>
        private bool LoadDocument()
        {
            if (Session["POS"] != null)
                DocumentHeader = (DocumentHeader)Session["POS"];

            if (DocumentHeader == null)
                return false;  

            return true;
        }

        protected void lnkCommand_Click(object sender, EventArgs e)
        {
            // The value comes from the posted field named by postEventArgumentID. Any value other
            // than Confirm or Cancel leaves session unchanged.
            string eventArgument = Request[postEventArgumentID];

            switch (eventArgument)
            {
                case "Confirm":
                    Session["POSCapeVerdeDocumentReasonCode"] = ddlCapeVerdeReason.SelectedValue;
                    // Page_Load runs before this handler and empties the text unless code "0" is
                    // selected, so the stored text is blank for other codes.
                    Session["POSCapeVerdeDocumentReasonCode0Text"] = txtCustomReason.Text;
                    Session["POSENTITYINFO"] = null; //Null in order to get latest entity info (for default reason code)...
                    break;

                case "Cancel":
                    // Cancel clears the same keys so that no reason is recorded.
                    Session["POSCapeVerdeDocumentReasonCode"] = null;
                    Session["POSCapeVerdeDocumentReasonCode0Text"] = null;
                    Session["POSENTITYINFO"] = null;
                    break;
            }
        }
    }
}
