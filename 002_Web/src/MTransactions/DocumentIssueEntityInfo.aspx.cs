/*
 * Edits the entity name, address, zip code, location, country and tax payer ID held on the
 * document header from Session["Document"]. Page_Load fills the fields on first load and resolves
 * the country designation on every request. While the tax payer ID box is enabled, it also
 * registers a client function that imports entity data and posts back. The image button opens an
 * EntityCheckTaxPayerID dialog. Confirm runs ConfirmForm, which checks name, tax payer ID and
 * country in turn. It writes the values onto the header only when all pass, then asks the parent
 * to refresh.
 */
using DorneTia;
using static Web.CertificationTools;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MTransactions
{
    public partial class DocumentIssueEntityInfo : WebUIBasePage
    {
        #region Private Variables
        private DocumentHeader DocumentHeader;
        #endregion

        #region Base
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            LoadDocument();
        }
        /// <summary>
        /// Returns nothing: a missing header closes the window, and Page_Load skips first-load
        /// binding while DocumentHeader is null.
        /// </summary>
        private void LoadDocument()
        {
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            if (DocumentHeader == null)
                Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wires the country code box to the GetCountryDesignationFromCode service so the
            // designation label and its validator follow code changes.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityCountryCode, lblEntityCountryDesignation, "GetCountryDesignationFromCode", cvEntityCountryCode);
            RegisterTextboxHelp(txtEntityCountryCode, wucHLEntityCountryCode);

            if (!IsPostBack && DocumentHeader != null)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The tax payer ID check is offered only on documents that are neither closed nor
                // deleted and have no linked Entity.
                ibCheckTaxPayerID.Visible = !DocumentHeader.IsClosed && !DocumentHeader.IsDeleted && DocumentHeader.Entity == null;
                ibCheckTaxPayerID.ImageUrl = string.Format("{0}checkTaxPayerID.png", CurrentSession.Style.ImagesPath);

                BindForm();
            }

            // Runs on every request, including the postback from ImportEntityInformation, so the
            // label matches the current country code.
            UpdateDesignationsFromCode();

            if(txtEntityTaxPayerID.Enabled)
            {
                // ImportEntityInformation always sets the name. Address, zip code, location and
                // country code are overwritten unless the country is 'CV' and the imported address
                // is empty, which keeps the typed values. It then posts back with empty arguments.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "ImportEntityInformation",
                    "function ImportEntityInformation(EntityName, EntityAddress, EntityZipCode, EntityLocation, EntityCountryCode)\n" +
                    "{\n" +
                    "   document.getElementById('" + txtEntityName.ClientID + "').value=EntityName;\n" +
                    "   if(EntityCountryCode!='CV' || (EntityAddress && EntityAddress.length>0))\n" +
                    "   {\n" +
                    "   document.getElementById('" + txtEntityAddress.ClientID + "').value=EntityAddress;\n" +
                    "   document.getElementById('" + txtEntityZipCode.ClientID + "').value=EntityZipCode;\n" +
                    "   document.getElementById('" + txtEntityLocation.ClientID + "').value=EntityLocation;\n" +
                    "   document.getElementById('" + txtEntityCountryCode.ClientID + "').value=EntityCountryCode;\n" +
                    "   }\n" +
                    "   __doPostBack('','');\n" +
                    "}\n", true);

                // The tooltip is built from a resource key, a '|' separator and an image
                // reference, then resolved by ResourceTools.UpdateTooltip.
                lblEntityTaxPayerID.ToolTip = string.Format("{0}{1}{2}{3}{4}", "DocumentIssueEntityInfoEntityTaxPayerIDWithExtraInformation", '|', "IMG:", "checkTaxPayerID", ".png");
                ResourceTools.UpdateTooltip(lblEntityTaxPayerID);
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void UpdateDesignationsFromCode()
        {
            // An empty code leaves label and validator untouched. A code is first cleared and
            // marked valid, then either gets its designation or, with no matching Country, flags
            // the validator.
            if (!string.IsNullOrEmpty(txtEntityCountryCode.Text))
            {
                lblEntityCountryDesignation.Text = "";
                cvEntityCountryCode.IsValid = true;

                IQueryable<Country> countries = CompanyDatabase.Countries.Where(c => c.Code == txtEntityCountryCode.Text);
                if (countries.Any())
                    lblEntityCountryDesignation.Text = countries.First().Designation;
                else
                    cvEntityCountryCode.IsValid = false;
            }
        }
        private void BindForm()
        {
            txtEntityName.Text = DocumentHeader.EntityName;
            txtEntityAddress.Text = DocumentHeader.EntityAddress;
            txtEntityZipCode.Text = DocumentHeader.EntityZipCode;
            txtEntityLocation.Text = DocumentHeader.EntityLocation;
            txtEntityTaxPayerID.Text = DocumentHeader.EntityTaxPayerID;
            Country countryEntity = null;
            // The country code box is filled only when EntityCountryID is positive; First expects
            // that ID to exist in Countries.
            if (DocumentHeader.EntityCountryID > 0)
                countryEntity = CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).First();

            if (countryEntity != null)
                txtEntityCountryCode.Text = countryEntity.Code;

            txtEntityTaxPayerID.Focus();
        }

        protected void ibCheckTaxPayerID_Click(object sender, ImageClickEventArgs e)
        {
            wucButton_OnCommand("CheckTaxPayerID", "");
        }
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "CheckTaxPayerID":
                    CheckTaxPayerID();
                    break;

                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }
        #endregion

        #region User Inputs Events / Methods
        private void CheckTaxPayerID()
        {
            string countryCode = "";
            string taxPayerID = "";
            if (!string.IsNullOrEmpty(txtEntityTaxPayerID.Text))
            {
                // ParseVATNumber splits the typed value into a country code and a tax payer ID.
                // When no country code comes out, the country code box is used, and failing that
                // the company's own country.
                Global.ParseVATNumber(txtEntityTaxPayerID.Text, out countryCode, out taxPayerID);

                if (string.IsNullOrEmpty(countryCode))
                    countryCode = txtEntityCountryCode.Text;

                if (string.IsNullOrEmpty(countryCode))
                {
                    IQueryable<Country> countries = CompanyDatabase.Countries.Where(c => c.ID == CurrentSession.Company.CountryID);
                    if (countries.Any())
                        countryCode = countries.First().Code;
                }


                // Opens EntityCheckTaxPayerID.aspx as a 480 by 210 dialog with both values
                // URL-encoded plus the page operation parameters. An empty parsed ID shows the
                // invalid tax payer ID warning instead.
                if(!string.IsNullOrEmpty(taxPayerID))
                    Window.Open("EntityCheckTaxPayerID", Resource.GetString("EntityCheckTaxPayerIDWindowTitle"), string.Format("{0}EntityCheckTaxPayerID.aspx?CountryCode={1}&TaxPayerID={2}{3}",
                        CurrentSession.Path.HTTP.MFiles,
                        Server.UrlEncode(countryCode),
                        Server.UrlEncode(taxPayerID),
                        GetPageOperationURLParameters("&")),
                        480,
                        210,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                else
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerID"), false);
            }
            else
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityTaxPayerIDNotDefined"), false);
        }
        private void ConfirmForm()
        {
            // Each check below shows a warning and returns on failure, so the header changes only
            // after every check passes. The name is required only when the country has SAFT and
            // RequiresEntityName holds for the working date, entity type and transaction type.
            DateTime currentWorkingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if (string.IsNullOrEmpty(txtEntityName.Text) && CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && CertificationTools.RequiresEntityName(currentWorkingDate, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityNameRequired"), false);
                return;
            }

            // Trimmed in place so the emptiness test, the format check and the stored value all
            // use the trimmed text; whitespace alone counts as empty.
            txtEntityTaxPayerID.Text = txtEntityTaxPayerID.Text.Trim();

            // A missing tax payer ID is refused only when the configuration demands one and the
            // certification rules require it for this entity and transaction type. The message
            // shows the country's default tax payer ID.
            if (string.IsNullOrEmpty(txtEntityTaxPayerID.Text) && generalConfiguration.EntityMustHaveTaxPayerID && CertificationTools.RequiresEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, (eEntityType)DocumentHeader.EntityType, (eTransactionType)DocumentHeader.TransactionType))
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("DocumentIssueEntityTaxPayerIDRequired", CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry)), false);
                return;
            }

            Country countryEntity = null;
            // The typed code is upper-cased before the lookup. An empty or unmatched code flags
            // the country validator, clears the label and stops.
            if (!string.IsNullOrEmpty(txtEntityCountryCode.Text))
            {
                IQueryable<Country> countries = CompanyDatabase.Countries.Where(c => c.Code == txtEntityCountryCode.Text.ToUpper());
                if (countries.Any())
                    countryEntity = countries.First();
            }
            if (countryEntity == null)
            {
                cvEntityCountryCode.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueEntityInvalidCountryCode"), false);
                lblEntityCountryDesignation.Text = "";
                return;
            }

            // Format validation runs only for a non-empty ID with ValidateTaxPayerID on, against
            // the resolved country's code rather than the typed text.
            if (!string.IsNullOrEmpty(txtEntityTaxPayerID.Text) && generalConfiguration.ValidateTaxPayerID && !CertificationTools.IsValidTaxPayerID(CurrentSession.CompanyCertificationCountry, countryEntity.Code, txtEntityTaxPayerID.Text))
            {
                cvTaxPayerID.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerIDFormat"), false);
                txtEntityTaxPayerID.Focus();
                return;
            }

            // The country is stored by ID from the resolved record. The parent window then runs
            // RefreshDocumentContent() to show the new data.
            DocumentHeader.EntityName = txtEntityName.Text;
            DocumentHeader.EntityAddress = txtEntityAddress.Text;
            DocumentHeader.EntityZipCode = txtEntityZipCode.Text;
            DocumentHeader.EntityLocation = txtEntityLocation.Text;
            DocumentHeader.EntityCountryID = countryEntity.ID;
            DocumentHeader.EntityTaxPayerID = txtEntityTaxPayerID.Text;

            Window.ExecuteJavascript(Window.ParentID, "RefreshDocumentContent();", Window.ID);
        }
        #endregion
    }
}
