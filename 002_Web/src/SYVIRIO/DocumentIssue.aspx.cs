/*
 * Issues a credit note, invoice or transport document from detail lines chosen in a session-held
 * list, with client, load and unload data entered across three tabs. OnInit reads the store and
 * document kind from the query string. Page_Load builds the tabs, fills defaults on the first load
 * and re-resolves country designations on every request. Confirm runs IssueDocument, which checks
 * zip codes and quantities, creates missing articles, finds or creates the customer through entity
 * XML, picks a configured document type and calls ProcessDocumentCreation. That method builds the
 * document XML, creates the header and details, then closes, prints, archives, emails or sends the
 * document electronically, and removes the header when detail import or closing fails.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Collections.Generic;
using System.Xml;

using System.Diagnostics;

using DorneTia;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFMWI;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
   public partial class DocumentIssue : WebUIBasePage
   {
      #region Private Types

      /// <summary>
      /// Tab identifiers. The same integers are used as MVMain.ActiveViewIndex values when a
      /// validation jumps to a tab, so they must match both the order of the tab list built in
      /// Page_Load and the order of MVMain's views.
      /// </summary>
      private enum eTab
      {
         ClientIdentification = 0,
         Load                 = 1,
         Unload               = 2,
      }

      #endregion


      #region Private Variables

      /// <summary>
      /// Store whose document types, family and terminal configuration are used. OnInit reads it
      /// again on every request, because a new page instance is built for each postback.
      /// </summary>
      private string storeCode;
      /// <summary>
      /// Kind of document to issue. It sets the button text and decides whether the required-field
      /// validators are on (Transport only). It also chooses the quantity limit checked per line,
      /// the document type looked up and how usage counters change after issuing.
      /// </summary>
      private eMWIDocumentIssueType docType;

      #endregion


      protected override void OnInit(EventArgs e)
      {
         // The handler is attached before base.OnInit and on every request, because event
         // subscriptions on a page instance do not survive postbacks.
         wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

         base.OnInit(e);

         // A missing docType converts to 0, because Convert.ToByte returns 0 for a null string.
         // Non-numeric text throws a FormatException here, before any handler runs.
         storeCode = Request.QueryString["storeCode"];
         docType = (eMWIDocumentIssueType)Convert.ToByte(Request.QueryString["docType"]);
      }

      protected void Page_Load(object sender, EventArgs e)
      {
         // Clears any earlier message, so only warnings raised during this request are shown.
         wucMessagePanel1.ClearMessage();
         wucTVMain.multiview = MVMain;
         // The tabs are rebuilt on every request, postbacks included, and each tab carries its
         // eTab value as its ID.
         List<Web.WebUserControls.wucTabView.cTab> tabs = new List<Web.WebUserControls.wucTabView.cTab>();

         tabs.Add(new Web.WebUserControls.wucTabView.cTab(Resource.GetString("MWIDocumentIssueClientIdentificationTab"), (int)eTab.ClientIdentification));
         tabs.Add(new Web.WebUserControls.wucTabView.cTab(Resource.GetString("DocumentIssueCloseTabLoad"), (int)eTab.Load));
         tabs.Add(new Web.WebUserControls.wucTabView.cTab(Resource.GetString("DocumentIssueCloseTabUnload"), (int)eTab.Unload));
         wucTVMain.AddTabs(tabs.ToArray());

         WebServiceCall.UpdateOnChange(ScriptManager1, txtClientCountryCode, lblClientCountryDesignation, "GetCountryDesignationFromCode", cvClientCountryCode);
         WebServiceCall.UpdateOnChange(ScriptManager1, txtLoadCountryCode, lblLoadCountryDesignation, "GetCountryDesignationFromCode", cvLoadCountryCode);
         WebServiceCall.UpdateOnChange(ScriptManager1, txtUnloadCountryCode, lblUnloadCountryDesignation, "GetCountryDesignationFromCode", cvUnloadCountryCode);

         RegisterTextboxHelp(txtClientCountryCode, wucHLClientCountryCode);
         RegisterTextboxHelp(txtLoadCountryCode, wucHLLoadCountryCode);
         RegisterTextboxHelp(txtUnloadCountryCode, wucHLUnloadCountryCode);

         // Runs only on the first load, so later postbacks do not reset the user's edits, focus or
         // button state.
         if (!IsPostBack)
         {
            // A docType outside these three cases leaves the button text unchanged.
            switch (docType)
            {
               case eMWIDocumentIssueType.Credit:
                  wucButtonConfirm.Text = Resource.GetString("MWIDocumentIssueIssueCreditNote");
                  break;
               case eMWIDocumentIssueType.Invoice:
                  wucButtonConfirm.Text = Resource.GetString("MWIDocumentIssueIssueInvoice");
                  break;
               case eMWIDocumentIssueType.Transport:
                  wucButtonConfirm.Text = Resource.GetString("MWIDocumentIssueIssueTransportDoc");
                  break;
            }

            // FillFormDefaults may fire the taxpayer lookup, which moves focus to the name box.
            // The Focus call right after it wins, so the taxpayer box has focus on first load.
            FillFormDefaults();

            txtClientTaxPayerID.Focus();

            // wucButton_OnCommand acts only on the command string "Confirm", which is the same
            // string given here.
            wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
            wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
            // Cancel runs the window close script. Escape is mapped to the same script at the end
            // of Page_Load.
            wucButtonCancel.OnClick = Window.GetCloseScript();

            // The progress image is looked up by ID inside UpdateProgress1. If it is not found,
            // the style's image path is not applied.
            HtmlImage ctlUpdateImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

            if (ctlUpdateImage != null)
            {
               ctlUpdateImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }
         }

         // Runs on every request after the first-load block, so each country label and validator
         // matches the code text posted with this request.
         UpdateDesignationsFromCode();

         OverrideFormKeyEscape(Window.GetCloseScript());
      }

      /// <summary>
      /// Prefills the load and unload data and the related-documents text from the selected session
      /// lines, and may pick a client taxpayer ID from them. Session["MWIDocumentDetails"] must
      /// hold a cDocumentDetails. If the entry is missing, the cast gives null and the Get call
      /// throws a NullReferenceException.
      /// </summary>
      private void FillFormDefaults()
      {
         // Stays empty until the first selected document with a non-empty taxpayer ID is reached.
         // Taxpayer IDs on later documents are ignored.
         string EntityTaxPayerIDToUse = "";

         string CountryCode = new BFCountry(CompanyDatabase).GetCountryCodeFromID(CurrentSession.Company.CountryID, "");

         // Load defaults to ten minutes after the current working time, and unload to one hour
         // after it. For a working time of 14:00 the load shows 14:10 and the unload 15:00. Both
         // use the current culture's short date and time patterns.
         DateTime CountsFromWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddMinutes(10);

         txtLoadLocation.Text = Resource.GetString("MWIDocumentIssueLoadLocationDefaultValue");
         txtLoadDate.Text = CountsFromWorkingDateTime.ToShortDateString();
         txtLoadTime.Text = CountsFromWorkingDateTime.ToShortTimeString();
         txtLoadCountryCode.Text = CountryCode;

         DateTime UnloadWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddHours(1);

         txtUnloadDate.Text = UnloadWorkingDateTime.ToShortDateString();
         txtUnloadTime.Text = UnloadWorkingDateTime.ToShortTimeString();

         // Required-field validators are enabled only for transport documents. Credit notes and
         // invoices can be confirmed with those fields empty.
         ChangeValidatorStatus(docType == eMWIDocumentIssueType.Transport);

         // Keeps only checked lines and projects each one to an anonymous record. Distinct
         // compares all five projected values, so several lines from the same source document
         // collapse into one record. Reading .Value on the nullable workstation, sequence or begin
         // date throws if a selected line lacks one of them.
         var docResult = ((cDocumentDetails)Session["MWIDocumentDetails"]).Get().Where(d => d.cbSelected.Checked).Select(d => new { WorkStationID = d.WorkStationID.Value, SequenceNumber = d.SequenceNumber.Value, BeginDateTime = d.BeginDateTime.Value, InvoiceNumber = d.Document.CalypsoDocumentID, EntityTaxPayerID = d.Document.EntityTaxPayerID }).Distinct();

         foreach (var docRes in docResult)
         {
            // A document without an invoice number is referenced by workstation and sequence, for
            // example "RG:3 TR:125 de" followed by its short date. Otherwise the invoice number
            // and date are used. Every entry ends with "; ", and entries are appended to any text
            // the box already holds.
            if (string.IsNullOrEmpty(docRes.InvoiceNumber))
            {
               this.txtRefSAFTDocs.Text += string.Format("RG:{0} TR:{1} de {2}; ", docRes.WorkStationID, docRes.SequenceNumber, docRes.BeginDateTime.ToShortDateString());
            }
            else
            {
               this.txtRefSAFTDocs.Text += docRes.InvoiceNumber + " de " + docRes.BeginDateTime.ToShortDateString() + "; ";
            }
            if (!string.IsNullOrEmpty(docRes.EntityTaxPayerID) && string.IsNullOrWhiteSpace(EntityTaxPayerIDToUse))
            {
               EntityTaxPayerIDToUse = docRes.EntityTaxPayerID;
            }
         }

         // Calling the handler directly, with null sender and arguments, reuses its lookup and
         // field filling as if the user had typed the ID.
         if (!string.IsNullOrWhiteSpace(EntityTaxPayerIDToUse))
         {
            txtClientTaxPayerID.Text = EntityTaxPayerIDToUse;
            txtClientTaxPayerID_TextChanged(null, null);
         }
      }


      /// <summary>
      /// For each non-empty country code box, clears the label and marks the validator valid. It
      /// then shows the first matching designation from Countries, or marks the validator invalid
      /// if there is no match. Empty boxes keep their label and validator as they were.
      /// </summary>
      private void UpdateDesignationsFromCode()
      {
         if (!String.IsNullOrEmpty(txtClientCountryCode.Text))
         {
            lblClientCountryDesignation.Text = string.Empty;
            cvClientCountryCode.IsValid = true;
            IQueryable<Country> HelpCodeResultRows = CompanyDatabase.Countries.Where(c => c.Code == txtClientCountryCode.Text);
            if (HelpCodeResultRows.Any())
            {
               lblClientCountryDesignation.Text = HelpCodeResultRows.First().Designation;
            }
            else
            {
               cvClientCountryCode.IsValid = false;
            }
         }
         if (!String.IsNullOrEmpty(txtLoadCountryCode.Text))
         {
            lblLoadCountryDesignation.Text = string.Empty;
            cvLoadCountryCode.IsValid = true;
            IQueryable<Country> HelpCodeResultRows = CompanyDatabase.Countries.Where(c => c.Code == txtLoadCountryCode.Text);
            if (HelpCodeResultRows.Any())
            {
               lblLoadCountryDesignation.Text = HelpCodeResultRows.First().Designation;
            }
            else
            {
               cvLoadCountryCode.IsValid = false;
            }
         }
         if (!String.IsNullOrEmpty(txtUnloadCountryCode.Text))
         {
            lblUnloadCountryDesignation.Text = string.Empty;
            cvUnloadCountryCode.IsValid = true;
            IQueryable<Country> HelpCodeResultRows = CompanyDatabase.Countries.Where(c => c.Code == txtUnloadCountryCode.Text);
            if (HelpCodeResultRows.Any())
            {
               lblUnloadCountryDesignation.Text = HelpCodeResultRows.First().Designation;
            }
            else
            {
               cvUnloadCountryCode.IsValid = false;
            }
         }
      }

      /// <summary>
      /// Turns the required-field validators for the client, load and unload fields on or off
      /// together.
      /// </summary>
      private void ChangeValidatorStatus(bool Enable)
      {
         rfvClientTaxPayerID.Enabled = Enable;

         rfvClientName.Enabled = Enable;

         rfvClientAddress.Enabled = Enable;

         rfvClientZipCode.Enabled = Enable;

         rfvClientLocation.Enabled = Enable;

         rfvLoadLocation.Enabled = Enable;

         rfvLoadDate.Enabled = Enable;

         rfvLoadTime.Enabled = Enable;

         rfvLoadLocation.Enabled = Enable;

         rfvUnloadLocation.Enabled = Enable;

         rfvUnloadAddress.Enabled = Enable;

         rfvUnloadZipCode.Enabled = Enable;

         rfvUnloadDate.Enabled = Enable;

         rfvUnloadTime.Enabled = Enable;

         rfvUnloadLocation.Enabled = Enable;
      }

      protected void txtClientCountryCode_TextChanged(object sender, EventArgs e)
      {
         var tmp = txtClientCountryCode.Text;
         ValidateCountry(tmp, ref cvClientCountryCode, ref lblClientCountryDesignation, eTab.ClientIdentification);
      }

      protected void txtLoadCountryCode_TextChanged(object sender, EventArgs e)
      {
         ValidateCountry(txtLoadCountryCode.Text, ref cvLoadCountryCode, ref lblLoadCountryDesignation, eTab.Load);
      }

      protected void txtUnloadCountryCode_TextChanged(object sender, EventArgs e)
      {
         ValidateCountry(txtUnloadCountryCode.Text, ref cvUnloadCountryCode, ref lblUnloadCountryDesignation, eTab.Unload);
      }

      /// <summary>
      /// Looks up the country whose code equals the input upper-cased, so "pt" finds "PT". A found
      /// country is returned and the validator and label are left as they are. An empty or unknown
      /// code marks the validator invalid, shows a warning, switches MVMain to the view for the
      /// given tab, clears the label and returns null. Only members of the ref parameters are
      /// changed, not the references themselves.
      /// </summary>
      private Country ValidateCountry(string countryCode, ref CustomValidator cvCountryCode, ref Label lblCountryDesignation, eTab tab)
      {
         if (!string.IsNullOrEmpty(countryCode))
         {
            var country = CompanyDatabase.Countries.FirstOrDefault(c => c.Code == countryCode.ToUpper());

            if (country != null)
            {
               return country;
            }
         }

         cvCountryCode.IsValid = false;
         wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentIssueInvalidCountryCode"), false);
         MVMain.ActiveViewIndex = (int)tab;
         lblCountryDesignation.Text = string.Empty;
         return null;
      }

      /// <summary>
      /// Fills the client and unload fields from the active entity that has this taxpayer ID. The
      /// lookup is skipped when HasSAFT is true for the certification country and the ID equals
      /// that country's default taxpayer ID. That case is then handled like an unknown ID.
      /// </summary>
      protected void txtClientTaxPayerID_TextChanged(object sender, EventArgs e)
      {
         Entity entity = null;
         // Cleared first, so an entity code from an earlier lookup is never left paired with a
         // different taxpayer.
         txtEntityCode.Text = string.Empty;

         if (!CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) ||
             !String.Equals(txtClientTaxPayerID.Text, CertificationTools.GetDefaultTaxPayerID(CurrentSession.CompanyCertificationCountry)))
         {
            entity = CompanyDatabase.Entities.FirstOrDefault(en => en.IsActive && en.TaxPayerID == txtClientTaxPayerID.Text);
            if (entity != null)
            {
               // Single throws if the entity's CountryID matches no country row. Address, zip
               // code, location and email are stored encrypted and are decrypted for display. The
               // same values prefill the unload address, so unloading defaults to the client's
               // address.
               var country = CompanyDatabase.Countries.Single(c => c.ID == entity.CountryID);
               txtEntityCode.Text = entity.Code.ToString();
               txtClientName.Text = entity.Name;
               txtClientAddress.Text = Encryption.GenericDecryptWithKey(entity.Address);
               txtClientZipCode.Text = Encryption.GenericDecryptWithKey(entity.ZipCode);
               txtClientLocation.Text = Encryption.GenericDecryptWithKey(entity.Location);
               txtClientCountryCode.Text = country.Code;
               lblClientCountryDesignation.Text = country.Designation;
               txtClientEmail.Text = Encryption.GenericDecryptWithKey(entity.Email);
               txtUnloadAddress.Text = Encryption.GenericDecryptWithKey(entity.Address);
               txtUnloadZipCode.Text = Encryption.GenericDecryptWithKey(entity.ZipCode);
               txtUnloadLocation.Text = Encryption.GenericDecryptWithKey(entity.Location);
               txtUnloadCountryCode.Text = country.Code;
               lblUnloadCountryDesignation.Text = country.Designation;
            }
         }

         // Also clears any fields filled by an earlier lookup, and resets both the client and
         // unload country to the company's own country.
         if (entity == null) // default tax payer ID or entity not found
         {
            var country = CompanyDatabase.Countries.Single(c => c.ID == CurrentSession.Company.CountryID);
            txtClientName.Text = "";
            txtClientAddress.Text = "";
            txtClientZipCode.Text = "";
            txtClientLocation.Text = "";
            txtClientCountryCode.Text = country.Code;
            lblClientCountryDesignation.Text = country.Designation;
            txtClientEmail.Text = "";
            txtUnloadAddress.Text = "";
            txtUnloadZipCode.Text = "";
            txtUnloadLocation.Text = "";
            txtUnloadCountryCode.Text = country.Code;
            lblUnloadCountryDesignation.Text = country.Designation;
         }

         // Focus moves on to the name box. On the first load, Page_Load's later focus on the
         // taxpayer box replaces this.
         txtClientName.Focus();
      }

      /// <summary>
      /// Runs only when no taxpayer ID is typed. It looks for an entity whose name equals the text
      /// exactly, without the active-only filter the taxpayer lookup uses, and fills the same
      /// fields plus the taxpayer ID. With no match, only the entity code is cleared and the other
      /// fields stay as typed.
      /// </summary>
      protected void txtClientName_TextChanged(object sender, EventArgs e)
      {
         if (txtClientTaxPayerID.Text.Length == 0) // se nao foi preenchido o nº contribuinte, vai procurar pelo nome
         {
            var entity = CompanyDatabase.Entities.FirstOrDefault(en => en.Name == txtClientName.Text);
            if (entity != null)
            {
               var country = CompanyDatabase.Countries.Single(c => c.ID == entity.CountryID);
               txtClientTaxPayerID.Text = entity.TaxPayerID;
               txtEntityCode.Text = entity.Code.ToString();
               txtClientName.Text = entity.Name;
               txtClientAddress.Text = Encryption.GenericDecryptWithKey(entity.Address);
               txtClientZipCode.Text = Encryption.GenericDecryptWithKey(entity.ZipCode);
               txtClientLocation.Text = Encryption.GenericDecryptWithKey(entity.Location);
               txtClientCountryCode.Text = country.Code;
               lblClientCountryDesignation.Text = country.Designation;
               txtClientEmail.Text = Encryption.GenericDecryptWithKey(entity.Email);
               txtUnloadAddress.Text = Encryption.GenericDecryptWithKey(entity.Address);
               txtUnloadZipCode.Text = Encryption.GenericDecryptWithKey(entity.ZipCode);
               txtUnloadLocation.Text = Encryption.GenericDecryptWithKey(entity.Location);
               txtUnloadCountryCode.Text = country.Code;
               lblUnloadCountryDesignation.Text = country.Designation;
            }
            else
            {
               txtEntityCode.Text = string.Empty;
            }
         }

         txtClientAddress.Focus();
      }

      /// <summary>
      /// Keeps the unload time no earlier than the load time. When the load date and time parse,
      /// and the unload values either do not parse or are earlier, the unload takes the load
      /// values. For example, load 14:10 and unload 13:00 on the same day set the unload to 14:10.
      /// A load that does not parse changes nothing.
      /// </summary>
      protected void txtLoadDate_TextChanged(object sender, EventArgs e)
      {
         DateTime? loadDateTime = WebUIBaseDefinitions.ConvertToDateTime(txtLoadDate.Text + " " + txtLoadTime.Text);
         DateTime? unloadDateTime = WebUIBaseDefinitions.ConvertToDateTime(txtUnloadDate.Text + " " + txtUnloadTime.Text);

         if (loadDateTime.HasValue)
         {
            if ((unloadDateTime.HasValue == false) || (loadDateTime > unloadDateTime))
            {
               txtUnloadDate.Text = loadDateTime.Value.ToShortDateString();
               txtUnloadTime.Text = loadDateTime.Value.ToShortTimeString();
            }
         }
      }

      /// <summary>
      /// A change of load time re-checks the same rule as a change of load date.
      /// </summary>
      protected void txtLoadTime_TextChanged(object sender, EventArgs e)
      {
         txtLoadDate_TextChanged(null, null);
      }

      void wucButton_OnCommand(string command, string argument)
      {
         if (command == "Confirm")
         {
            IssueDocument();
         }
      }

      /// <summary>
      /// Checks zip codes first, then each line's quantity, and stops with a warning at the first
      /// failure. Only after every check passes does it create missing articles, resolve the
      /// entity, choose a document type and create the document. On success it updates the usage
      /// counters of the selected lines, then refreshes the parent list and closes this window.
      /// </summary>
      private void IssueDocument()
      {
         // Reads the lines again from the session at confirm time, so the checkbox states at this
         // postback decide which lines are issued.
         List<cDocumentDetail> selectedDetails = ((cDocumentDetails)Session["MWIDocumentDetails"]).Get().Where(d => d.cbSelected.Checked).ToList();


         // verificação de zipcode PT
         Regex regxPT = new Regex(@"^\d{4}(-\d{3})?$", RegexOptions.Multiline);
         // A zip code is rejected only when its country box is exactly "PT", the code is not empty
         // and the pattern finds no match. For example, "1000-001" and "1000" pass, while "10000"
         // and "1000-01" fail. With RegexOptions.Multiline, ^ and $ also match at line breaks.
         MatchCollection matches = regxPT.Matches(txtClientZipCode.Text);
         if ((txtClientCountryCode.Text == "PT") && (matches.Count == 0) && (txtClientZipCode.Text.Length > 0))
         {
            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentIssueInvalidClientZipCode"), false);
            MVMain.ActiveViewIndex = (int)eTab.ClientIdentification;
            return;
         }

         // Load and unload zip codes use the same pattern, and each failure opens its own tab.
         MatchCollection loadmatches = regxPT.Matches(txtLoadZipCode.Text);
         if ((txtLoadCountryCode.Text == "PT") && (loadmatches.Count == 0) && (txtLoadZipCode.Text.Length > 0))
         {
            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentIssueInvalidLoadZipCode"), false);
            MVMain.ActiveViewIndex = (int)eTab.Load;
            return;
         }

         MatchCollection unloadmatches = regxPT.Matches(txtUnloadZipCode.Text);
         if ((txtUnloadCountryCode.Text == "PT") && (unloadmatches.Count == 0) && (txtUnloadZipCode.Text.Length > 0))
         {
            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentIssueInvalidUnloadZipCode"), false);
            MVMain.ActiveViewIndex = (int)eTab.Unload;
            return;
         }

         // arquivar os artigos que não existam na empresa

         List<cDocumentDetail> missingArticles = new List<cDocumentDetail>();
         // One pass collects lines whose article code is missing from the company and checks each
         // line against the limit for this kind. Transport uses the original quantity, credit
         // notes the credit maximum and invoices the invoice maximum. The first line over its
         // limit stops the issue before anything is written.
         foreach (cDocumentDetail detail in selectedDetails)
         {
            if (!(CompanyDatabase.Articles.Any(a => a.ArticleCode == detail.ArticleCode)))
            {
               missingArticles.Add(detail);
            }
            if (docType == eMWIDocumentIssueType.Transport && detail.Quantity > detail.OriginalQuantity)
            {
               wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), string.Format(Resource.GetString("MWIDocumentIssueQuantityExceedsOriginalQuantityMessage"), detail.ArticleDescription, detail.OriginalDocument, detail.OriginalQuantity), false);
               return;
            }
            if (docType == eMWIDocumentIssueType.Credit && detail.Quantity > detail.MaxQuantityCanCredit)
            {
               wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), string.Format(Resource.GetString("MWIDocumentIssueQuantityExceedsMaximumQuantityToCredit"), detail.ArticleDescription, detail.OriginalDocument, detail.MaxQuantityCanCredit), false);
               return;
            }
            if (docType == eMWIDocumentIssueType.Invoice && detail.Quantity > detail.MaxQuantityCanInvoice)
            {
               wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), string.Format(Resource.GetString("MWIDocumentIssueQuantityExceedsMaximumQuantityToInvoice"), detail.ArticleDescription, detail.OriginalDocument, detail.MaxQuantityCanInvoice), false);
               return;
            }
         }

         // Missing articles are created before the entity and document type are resolved, so they
         // remain even if a later step fails.
         if (missingArticles.Any())
         {
            CreateMissingArticles(missingArticles, storeCode);
         }

         int entityCode = 0;
         Entity CreatedOrUpdatedEntity = null;
         string ResultMessage = "";

         // An empty entity code means neither lookup matched an entity, so GetEntity creates or
         // updates one from the form. Otherwise the code is parsed and fetched, and
         // SingleOrDefault returns null if no entity has that code.
         if (txtEntityCode.Text.Length == 0)
         {
            CreatedOrUpdatedEntity = GetEntity(out ResultMessage);
            entityCode = (CreatedOrUpdatedEntity != null ? CreatedOrUpdatedEntity.Code : 0);
         }
         else
         {
            entityCode = Convert.ToInt32(txtEntityCode.Text);
            CreatedOrUpdatedEntity = CompanyDatabase.Entities.SingleOrDefault(e => e.Code == entityCode);
         }

         if (CreatedOrUpdatedEntity != null)
         {
            // A null electronic documents type on the entity is treated as 0.
            eEntityElectronicDocumentsType entityElectronicDocumentsType = (eEntityElectronicDocumentsType)(CreatedOrUpdatedEntity.ElectronicDocumentsType ?? 0);

            // For EDI entities, and only when EDI communication is available, an unload address is
            // required, and the Unload tab opens with focus on it.
            if ((entityElectronicDocumentsType == eEntityElectronicDocumentsType.EDI) && EDI.Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EDI))
            {
               if (string.IsNullOrEmpty(txtUnloadAddress.Text))
               {
                  wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueCloseEletronicDocumentsRequiresUnloadAddress"), false);
                  MVMain.ActiveViewIndex = (int)eTab.Unload;
                  txtUnloadAddress.Focus();
                  return;
               }

            }

            // A value of 0 means no document type is configured for this kind, store and terminal.
            int DocTypeID = GetDocumentTypeID(docType, storeCode, entityElectronicDocumentsType);

            if (DocTypeID != 0)
            {
               string ProcessErrorMessage;
               string sDocumentHTTPPath;

               // ProcessDocumentCreation returns the new header ID, or 0 with an error message
               // set.
               if (ProcessDocumentCreation(docType, DocTypeID, entityCode, selectedDetails, out ProcessErrorMessage, out sDocumentHTTPPath, entityElectronicDocumentsType) > 0)
               {
                  // Transport documents leave the usage counters alone. For credit notes, a
                  // non-credit line's used quantity rises and a credit line's falls; invoices do
                  // the reverse. Example: original 5, used 0, crediting 2 of a non-credit line
                  // gives used 2 and 3 left, so the line stays selected. Crediting all 5 leaves 0
                  // and unchecks the line.
                  if (docType != eMWIDocumentIssueType.Transport) // Se não é guia de transporte, atualiza a quantidade dos motivos de devolução aos artigos das faturas
                  {
                     foreach (cDocumentDetail detail in selectedDetails)
                     {
                        if (docType == eMWIDocumentIssueType.Credit)
                        {
                           if (detail.IsCredit)
                           {
                              detail.QuantityUsed -= detail.Quantity;
                           }
                           else
                           {
                              detail.QuantityUsed += detail.Quantity;
                           }
                        }
                        else if (docType == eMWIDocumentIssueType.Invoice)
                        {
                           if (detail.IsCredit)
                           {
                              detail.QuantityUsed += detail.Quantity;
                           }
                           else
                           {
                              detail.QuantityUsed -= detail.Quantity;
                           }
                        }

                        detail.QuantityToUse = detail.OriginalQuantity - detail.QuantityUsed;
                        // The remaining quantity becomes the new value in the line's quantity box,
                        // formatted with the configured number of quantity decimals.
                        detail.txtQuantity.Text = detail.QuantityToUse.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                        detail.cbSelected.Checked = (detail.QuantityToUse != 0); // desselecciona se a quantidade para utilizar for 0
                     }
                  }

                  // When closing was requested, a preview opens if the archived copy has an HTTP
                  // path. Otherwise the session gets an information message for an externally
                  // communicated document, or a warning that no copy can be shown. Messages are
                  // left in the session because this window is closed next.
                  if (cbCloseDocument.Checked)
                  {
                      if (!string.IsNullOrEmpty(sDocumentHTTPPath))
                      {
                          Web.ReportTools.ReportMethods reportMethods = new Web.ReportTools.ReportMethods();
                          // The tick count makes the preview window name unique for each issue.
                          string strScript = cWindow.CleanOpenWindowScript(reportMethods.GetOpenReportWindowScript(this, "DocumentPreview" + DateTime.Now.Ticks.ToString(), Resource.GetString("MWIDocumentIssueDocumentPreviewWindowTitle"), sDocumentHTTPPath, false, null));

                          ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "DocumentPreview", strScript, true);
                      }
                      else if (Web.EDI.Communication.IsExternal(entityElectronicDocumentsType))
                      {
                          Session["MWIInformationMessage"] = Resource.GetString("MWIDocumentIssueDocumentCreatedAndCommunicatedElectronically");
                      }
                      else
                      {
                          Session["MWIWarningMessage"] = Resource.GetString("MWIDocumentIssueDocumentCreatedButCannotAccessCopy");
                      }
                  }
                  else
                  {
                     Session["MWIInformationMessage"] = Resource.GetString("MWIDocumentIssueDocumentCreatedWithOpenState");
                  }

                  Window.RefreshParentListAndCloseCurrentWindow(false);
               }
               else
               {
                  wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), ProcessErrorMessage, false);
               }
            }
            else
            {
               // The resource text is followed by the store code and a closing "'.".
               wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("MWIDocumentIssueNeedToConfigureDocumentTypesMessage") + " " + storeCode + "'.", false);
            }
         }
         else
         {
            // Reached when no entity was resolved. ResultMessage holds GetEntity's error text, or
            // is empty when an existing entity code was not found.
            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), ResultMessage, false);
         }
      }


      /// <summary>
      /// Arquiva os artigos que não estão na empresa
      /// </summary>
      /// <param name="missingArticles"></param>
      private void CreateMissingArticles(List<cDocumentDetail> missingArticles, string storeCode)
      {
        // Builds one XML document with an Article element for each missing line. Each article goes
        // in the store's family and uses the line's actual unit price as its first sales price.
        // The articles are then imported one by one, with Skip for codes that already exist.
        // Single throws if the store or its family is not found.
        StringBuilder allArticles = new StringBuilder();

        var store = CompanyDatabase.Stores.Single(s => s.Code == storeCode);
        var family = CompanyDatabase.Families.Single(f => f.ID == store.FamilyID);

        allArticles.AppendLine("<x:Winmax4Articles xmlns:x='urn:Winmax4Articles'>");
        foreach (cDocumentDetail detail in missingArticles)
        {
          // The description has markup characters removed and is cut to 50 characters. Commas in
          // the price become dots, so a culture with a decimal comma still writes a dot-separated
          // number.
          string oneArticle = "<Article>" + 
                          "  <ArticleCode>" + detail.ArticleCode + "</ArticleCode>" +
                          "  <Designation>" + CleanXMLText(detail.ArticleDescription, 50) + "</Designation>" +
                          $"  <FamilyCode>{family.FamilyCode}</FamilyCode>" +
                          "  <UseExternalRemarks>true</UseExternalRemarks>" +
                          "  <Prices>" +
                          "    <Price>" +
                          "      <SalesPrice1WithTaxesFees>" + detail.ActualSalesUnitPrice.ToString().Replace(",", ".") + "</SalesPrice1WithTaxesFees>" +
                          "    </Price>" +
                          "  </Prices>" +
                          "</Article>";

          allArticles.AppendLine(oneArticle);
        }
        allArticles.AppendLine("</x:Winmax4Articles>");


        XmlDocument xmlDoc = new XmlDocument();
        // Nothing here catches errors, so an XmlException from LoadXml propagates out of
        // IssueDocument.
        xmlDoc.LoadXml(allArticles.ToString());

        BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
        foreach (XmlElement storeNode in xmlDoc.DocumentElement.SelectNodes("Article"))
        {
          Article createdOrUpdatedArticle;
          // Each Article element is imported separately, recorded under the current user's ID.
          bfImportExport.ImportArticleFromXMLDocument(storeNode, CurrentSession.UserAccount.ID, eImportIfExists.Skip, out createdOrUpdatedArticle);
        }
      }

      /// <summary>
      /// Removes '&lt;', '&gt;' and '&amp;' and truncates to MaximumSize characters, so "A&amp;B
      /// &lt;x&gt;" becomes "AB x". A null Text throws.
      /// </summary>
      private string CleanXMLText(string Text, int MaximumSize)
      {
        Text = Text.Replace("<", "").Replace(">", "").Replace("&", "");
        if (Text.Length > MaximumSize)
        {
          Text = Text.Substring(0, MaximumSize);
        }
        return Text;
      }

      /// <summary>
      /// Resolves the document type ID for the requested kind. The current terminal's
      /// store-terminal configuration takes priority over the store's own setting. Credit notes and
      /// invoices use the electronic variants when the entity's electronic type is set and not
      /// None. Transport has a single setting. Returns 0 when neither level is configured.
      /// </summary>
      private int GetDocumentTypeID(eMWIDocumentIssueType docType, string storeCode, eEntityElectronicDocumentsType? entityElectronicDocumentsType)
      {
         int docTypeID = 0;

         var store = CompanyDatabase.Stores.Single(s => s.Code == storeCode);

         // SingleOrDefault returns null when there is no row, which falls back to the store's
         // settings. More than one row throws.
         var storeTerminalConfiguration = CompanyDatabase.StoreTerminalConfigurations.SingleOrDefault(stc => stc.StoreID == store.ID && stc.TerminalConfigurationID == CurrentSession.TerminalConfiguration.ID);

         switch (docType)
         {
            case eMWIDocumentIssueType.Credit:
               if ((entityElectronicDocumentsType != null) && (entityElectronicDocumentsType != eEntityElectronicDocumentsType.None))
               {
                  if (storeTerminalConfiguration != null && storeTerminalConfiguration.CreditNoteElectronicDocumentTypeID != null)
                  {
                     docTypeID = storeTerminalConfiguration.CreditNoteElectronicDocumentTypeID.Value;
                  }
                  else if (store.CreditNoteElectronicDocumentTypeID != null)
                  {
                     docTypeID = store.CreditNoteElectronicDocumentTypeID.Value;
                  }
               }
               else
               {
                  if (storeTerminalConfiguration != null && storeTerminalConfiguration.CreditNoteDocumentTypeID != null)
                  {
                     docTypeID = storeTerminalConfiguration.CreditNoteDocumentTypeID.Value;
                  }
                  else if (store.CreditNoteDocumentTypeID != null)
                  {
                     docTypeID = store.CreditNoteDocumentTypeID.Value;
                  }
               }
               break;

            case eMWIDocumentIssueType.Invoice:
               if ((entityElectronicDocumentsType != null) && (entityElectronicDocumentsType != eEntityElectronicDocumentsType.None))
               {
                  if (storeTerminalConfiguration != null && storeTerminalConfiguration.InvoiceElectronicDocumentTypeID != null)
                  {
                     docTypeID = storeTerminalConfiguration.InvoiceElectronicDocumentTypeID.Value;
                  }
                  else if (store.InvoiceElectronicDocumentTypeID != null)
                  {
                     docTypeID = store.InvoiceElectronicDocumentTypeID.Value;
                  }
               }
               else
               {
                  if (storeTerminalConfiguration != null && storeTerminalConfiguration.InvoiceDocumentTypeID != null)
                  {
                     docTypeID = storeTerminalConfiguration.InvoiceDocumentTypeID.Value;
                  }
                  else if (store.InvoiceDocumentTypeID != null)
                  {
                     docTypeID = store.InvoiceDocumentTypeID.Value;
                  }
               }
               
               break;

            case eMWIDocumentIssueType.Transport:
               if (storeTerminalConfiguration != null && storeTerminalConfiguration.TransportDocumentTypeID != null)
               {
                  docTypeID = storeTerminalConfiguration.TransportDocumentTypeID.Value;
               }
               else if (store.TransportDocumentTypeID != null)
               {
                  docTypeID = store.TransportDocumentTypeID.Value;
               }
               break;
         }

         return docTypeID;
      }

      /// <summary>
      /// Returns the created header ID, or 0 with ErrorMessage set. It builds and XSD-validates the
      /// document XML, creates the header, imports the details and closes the document if asked. A
      /// closed document is then printed, archived, emailed or sent electronically. A header left
      /// by a failed detail import or a failed close is removed. Any exception inside the try
      /// becomes ErrorMessage, with the inner exception's message on a new line.
      /// </summary>
      private int ProcessDocumentCreation(eMWIDocumentIssueType docType, int documentTypeID, int entityCode, List<cDocumentDetail> selectedDetails, out string ErrorMessage, out string archivedDocumentHTTPPath, eEntityElectronicDocumentsType entityElectronicDocumentsType)
      {
         Stopwatch watch = new Stopwatch();
         watch.Start();
         Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - Started - docType: {0}, documentTypeID: {1}, entityCode: {2} ", docType, documentTypeID, entityCode));

         int DocumentHeaderID = 0;

         XMLTools xmlTools = new XMLTools();

         ErrorMessage = string.Empty;
         archivedDocumentHTTPPath = "";
         DateTime WorkingDateTime = DateTime.Now;
         BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

         // This licence flag is passed only to document removal.
         bool canAffectStock = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

         // Single throws if the ID is not a document type. This runs before the try, so that
         // exception is not turned into ErrorMessage.
         string DocumentTypeCode = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentTypeID).Select(dt => dt.Code).Single();

         string sXMLDocumentContent = GetDocumentXML(docType, DocumentTypeCode, entityCode, selectedDetails);

         if (xmlTools.Validate(eXMLValidationContentType.XMLContent, sXMLDocumentContent, Global.Path.Disk.XSD.Document, false))
         {
            try
            {
               XmlDocument xmlWinmax4Document = new XmlDocument();
               xmlWinmax4Document.LoadXml(sXMLDocumentContent);

               DocumentHeader documentHeader;

               eCreateDocumentHeaderFromXMLDocumentResult result;
               result = bfImportExport.CreateDocumentHeaderFromXMLDocument(Resource, xmlWinmax4Document, CurrentSession.Company, CurrentSession.UserAccount.ID, out documentHeader);

               if (result != eCreateDocumentHeaderFromXMLDocumentResult.AllOk)
               {
                  throw new Exception(bfImportExport.GetCreateDocumentHeaderFromXMLDocumentResultString(Resource, result));
               }

               // The working date comes from the first general configuration row and the header's
               // terminal configuration. Its date part feeds detail import, and the value is used
               // for any removal.
               WorkingDateTime = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), documentHeader.TerminalConfiguration, CurrentSession.Company);

               bfImportExport.ImportDocumentDetailsSettings = new BFImportExport.cImportDocumentDetailsSettings();

               bfImportExport.ImportDocumentDetailsSettings.ApplicationInfo = CurrentSession.ApplicationInfo;
               bfImportExport.ImportDocumentDetailsSettings.CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry;

               bfImportExport.ImportDocumentDetailsSettings.DocumentHeader = documentHeader;
               bfImportExport.ImportDocumentDetailsSettings.XMLWinmax4Document = xmlWinmax4Document;
               bfImportExport.ImportDocumentDetailsSettings.CanAffectStock = true;
               bfImportExport.ImportDocumentDetailsSettings.AddQuantities = false;
               bfImportExport.ImportDocumentDetailsSettings.ServiceZone = null;
               bfImportExport.ImportDocumentDetailsSettings.WorkingDateTime = WorkingDateTime.Date;
               bfImportExport.ImportDocumentDetailsSettings.MWIDocumentIssueType = docType;

               bfImportExport.ProcessImportDocumentDetailsFromXMLDocument();
               // Any result other than AllOk removes the header if it was saved, then throws so
               // the catch below turns it into ErrorMessage. InvalidCurrency has its own text.
               // ImportedPartially attaches the formatted reasons as an inner exception, which
               // appears on a second line.
               if (bfImportExport.ImportDocumentDetailsSettings.Result != eImportExportResult.AllOk)
               {
                  if (documentHeader.ID > 0)
                  {
                     new BFDocument(CompanyDatabase, null).RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, canAffectStock, Resource, documentHeader.ID, WorkingDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration);
                  }

                  Exception ImportDetailException = null;
                  if (bfImportExport.ImportDocumentDetailsSettings.Result == eImportExportResult.InvalidCurrency)
                  {
                     ImportDetailException = new Exception(Resource.GetString("WSCreateDocumentDocumentCurrencyNotFound"));
                  }
                  else if (bfImportExport.ImportDocumentDetailsSettings.Result == eImportExportResult.ImportedPartially)
                  {
                     string strReasons = Web.MTransactions.DocumentIssue.GetFormatedReasonWhySomeDetailsWerentImported(Resource, bfImportExport.ImportDocumentDetailsSettings.ReasonsNotProcessed);
                     if (!string.IsNullOrEmpty(strReasons))
                     {
                        ImportDetailException = new Exception(Resource.GetString("WSCreateDocumentCouldntImportAll"), new Exception(strReasons));
                     }
                     else
                     {
                        ImportDetailException = new Exception(Resource.GetString("WSCreateDocumentCouldntImportAll"));
                     }
                  }

                  // Results other than InvalidCurrency and ImportedPartially use the general
                  // import message, since the header has already been removed.
                  if (ImportDetailException == null)
                  {
                     ImportDetailException = new Exception(Resource.GetString("WSCreateDocumentCouldntImportAll"));
                  }
                  throw ImportDetailException;
               }

               // Reads back the CloseDocument flag that GetDocumentXML wrote from the close
               // checkbox.
               bool bCloseDocument = xmlTools.GetBoolean(xmlWinmax4Document.DocumentElement, "Header/CloseDocument", true).Value;
               bool bDocumentClosed = false;

               if (bCloseDocument)
               {
                  // Closing uses the header's terminal configuration and date and may update the
                  // entity balance. The outcome comes back through Closed and ErrorMessage on the
                  // properties object.
                  BFDocument.cCloseDocumentProperties closeDocumentProperties = new BFDocument.cCloseDocumentProperties();

                  closeDocumentProperties.ApplicationInfo = CurrentSession.ApplicationInfo;
                  closeDocumentProperties.Path = CurrentSession.Path;
                  closeDocumentProperties.Company = CurrentSession.Company;
                  closeDocumentProperties.Resource = Resource;
                  closeDocumentProperties.ApplicationSerialNumber = CurrentSession.ApplicationInfo.Registration.SerialNumber;
                  closeDocumentProperties.CompanyCertificationCountry = CurrentSession.CompanyCertificationCountry;
                  closeDocumentProperties.UserAccount = CurrentSession.UserAccount;
                  closeDocumentProperties.TerminalConfiguration = documentHeader.TerminalConfiguration;
                  closeDocumentProperties.DocumentHeaderID = documentHeader.ID;
                  closeDocumentProperties.Date = documentHeader.DocumentDate;
                  closeDocumentProperties.CanUpdateEntityBalance = true;

                  new BFDocument(CompanyDatabase, null).CloseDocument(closeDocumentProperties);
                  ErrorMessage = closeDocumentProperties.ErrorMessage;
                  bDocumentClosed = closeDocumentProperties.Closed;
               }

               // Imprime / Arquiva / Comunica Documento (Se tiver fechado) assim como EDI Communication
               if (bDocumentClosed)
               {
                  // bPrint decides whether the document is emailed. The archive and signing flags
                  // start from the document type and from true.
                  bool bPrint = true;
                  string sDocumentFullDiskFilenameToSend = "";

                  bool bRequiresPDF = false;

                  bool bCanSignDocuments = true;

                  bool bArchiveDocument = documentHeader.DocumentType.ArchivePrintedDocument;

                  eDocumentPrintOptions documentPrintOptions = eDocumentPrintOptions.DontPrintDontPreview;

                  // For a document whose entity has an electronic type, the type is reset to None
                  // when the document serial does not sign documents, which skips the
                  // communication step further down. An external electronic type turns off
                  // emailing, archiving and signing. If that type requires a PDF, the report is
                  // only generated.
                  if (documentHeader.Entity != null && documentHeader.Entity.ElectronicDocumentsType != null)
                  {
                     if (entityElectronicDocumentsType != eEntityElectronicDocumentsType.None)
                     {
                        if (CompanyDatabase.DocumentSerials.Single(ds => ds.ID == documentHeader.DocumentSerialID).SignDocumentsType == (byte)eSignDocumentsType.None)
                        {
                           entityElectronicDocumentsType = eEntityElectronicDocumentsType.None;
                        }
                     }

                     if (Web.EDI.Communication.IsExternal(entityElectronicDocumentsType))
                     {
                        bRequiresPDF = Web.EDI.Communication.RequiresPDF(entityElectronicDocumentsType);

                        bPrint = false;
                        bArchiveDocument = false;
                        bCanSignDocuments = false;
                        if (bRequiresPDF)
                        {
                           documentPrintOptions = eDocumentPrintOptions.GenerateOnly;
                        }
                     }
                  }

                  string DocumentEMailsToSend = "";

                  // Email is sent only if the document type allows it and an SMTP server and
                  // sender address are configured. Orders that are not authorised are also held
                  // back when the matching customer or supplier setting is on.
                  if (bPrint && !documentHeader.DocumentType.SendDocumentsByEmail) { bPrint = false; }
                  if (bPrint && string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer)) { bPrint = false; }
                  if (bPrint && string.IsNullOrEmpty(generalConfiguration.EmailFromAddress)) { bPrint = false; }

                  if (bPrint && documentHeader.TransactionType == (byte)eTransactionType.Order && (eDocumentAuthorizationStatus)documentHeader.AuthorizationStatus != eDocumentAuthorizationStatus.Authorized)
                  {
                     if (bPrint && documentHeader.EntityType == (byte)eEntityType.Customer && generalConfiguration.OnlySendCustomerOrdersByEmailIfAuthorized) { bPrint = false; }
                     if (bPrint && documentHeader.EntityType == (byte)eEntityType.Supplier && generalConfiguration.OnlySendSupplierOrdersByEmailIfAuthorized) { bPrint = false; }
                  }


                  if (bPrint)
                  {
                     DocumentEMailsToSend = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(documentHeader.Entity);
                  }

                  // A report is generated when the type archives printed documents, there are
                  // recipient addresses, or a PDF is needed for electronic sending. Whether it is
                  // archived still depends on bArchiveDocument, which external sending turns off.
                  if (documentHeader.DocumentType.ArchivePrintedDocument || (!string.IsNullOrEmpty(DocumentEMailsToSend)) || bRequiresPDF)
                  {
                     long operationElapsedMilliseconds = watch.ElapsedMilliseconds;
                     Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - GenerateReport - Started - docType: {0}, documentTypeID: {1}, entityCode: {2} ", docType, documentTypeID, entityCode));

                     // Stays null when there are no addresses, and then no email is sent.
                     BFPrint.cEmailToSendPrintDocument emailToSendPrintDocument = null;
                     if (!string.IsNullOrEmpty(DocumentEMailsToSend))
                     {
                        emailToSendPrintDocument = new BFPrint.cEmailToSendPrintDocument(DocumentEMailsToSend);
                     }

                     BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                     bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions
                     {
                        Company = CurrentSession.Company,
                        TerminalConfiguration = documentHeader.TerminalConfiguration,
                        UserAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == documentHeader.UserAccountID),
                        Path = CurrentSession.Path,
                        Resource = CompanyResource,
                        DocumentHeader = documentHeader,
                        Archive = bArchiveDocument,
                        DocumentPrintOptions = documentPrintOptions,
                        EmailToSendPrintDocument = emailToSendPrintDocument,
                        CanUseDifferentThread = false,
                        CanSignDocuments = bCanSignDocuments
                     });                    

                     // The first archived HTTP path is returned for the preview. The file for
                     // electronic sending prefers the exported file over the archived one, and
                     // stays empty when no report was made.
                     if (bfPrint.listFullHTTPArchivedFilename.Any())
                     {
                        archivedDocumentHTTPPath = bfPrint.listFullHTTPArchivedFilename.First();
                     }

                     if (bfPrint.listFullDiskExportFilename.Any())
                     {
                        sDocumentFullDiskFilenameToSend = bfPrint.listFullDiskExportFilename.First();
                     }
                     else if (bfPrint.listFullDiskArchivedFilename.Any())
                     {
                        sDocumentFullDiskFilenameToSend = bfPrint.listFullDiskArchivedFilename.First();
                     }

                     Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - GenerateReport - Ended - docType: {0}, documentTypeID: {1}, entityCode: {2} - Total time: {3}ms", docType, documentTypeID, entityCode, watch.ElapsedMilliseconds - operationElapsedMilliseconds));
                  }

                  // Runs electronic communication for any type other than None, then polls every
                  // 100 ms until it finishes, so the request waits for the whole exchange. Its
                  // status is only logged. The header ID is returned whatever the status.
                  if (entityElectronicDocumentsType != eEntityElectronicDocumentsType.None)
                  {
                     Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - EDI Communication ({0}) - Started - docType: {1}, documentTypeID: {2}, entityCode: {3} ", entityElectronicDocumentsType, docType, documentTypeID, entityCode));

                     // Detailed communication logging is passed in only when electronic
                     // communication logging is enabled.
                     Action<string> logAction = null;
                     if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
                     {
                        logAction = (string content) =>
                        {
                           BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
                        };
                     }

                     Web.EDI.Communication c = new Web.EDI.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo,
                                                         CurrentSession.CompanyCertificationCountry, CurrentSession.Company,
                                                         new Web.EDI.Communication.cDocument()
                                                         {
                                                            DocumentHeaderID = documentHeader.ID,
                                                            UserAccountID = documentHeader.UserAccountID
                                                         },
                                                         Web.EDI.Communication.GetSerializedFileContent(sDocumentFullDiskFilenameToSend),
                                                         false, logAction);
                     c.ParallelProcessDocument();

                     while (!c.Finished())
                     {
                        Thread.Sleep(100);
                     }

                     Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - EDI Communication ({0}) - Ended - docType: {1}, documentTypeID: {2}, entityCode: {3} - status: {4} ", entityElectronicDocumentsType, docType, documentTypeID, entityCode, c.Status));
                  }
               }

               // A closed document, or one that was not meant to be closed, is kept and its ID
               // returned. A failed close removes the header and returns 0, with ErrorMessage set
               // from the close.
               if (bDocumentClosed || (!bCloseDocument))
               {
                  DocumentHeaderID = documentHeader.ID;
               }
               else
               {
                  if (documentHeader.ID > 0)
                  {
                     new BFDocument(CompanyDatabase, generalConfiguration).RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, canAffectStock, Resource, documentHeader.ID, WorkingDateTime, CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration);
                  }
               }
            }
            catch (Exception ex)
            {
               ErrorMessage = ex.Message;
               if (ex.InnerException != null)
               {
                  ErrorMessage = ErrorMessage + Environment.NewLine + ex.InnerException.Message;
               }
            }
         }
         else
         {
            // A validation failure returns 0 with the formatted validation error, before anything
            // is written.
            ErrorMessage = xmlTools.GetFormattedError();
         }

         // Total time is logged on both success and failure.
         Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, string.Format("DocumentIssue - ProcessDocumentCreation - Ended - docType: {0}, documentTypeID: {1}, entityCode: {2}, documentHeaderID: {3} - Total time: {4}ms ", docType, documentTypeID, entityCode, DocumentHeaderID, watch.ElapsedMilliseconds));

         return DocumentHeaderID;
      }

      /// <summary>
      /// Builds the document XML from the form and the selected lines as a single string with no
      /// line breaks. Text values are HTML-encoded, which also escapes '&lt;', '&gt;', '&amp;' and
      /// quotes. Optional load and unload elements are written only when their box is not empty,
      /// and a date and time that Convert.ToDateTime cannot parse is left out.
      /// </summary>
      private string GetDocumentXML(eMWIDocumentIssueType DocTypeID, string DocumentTypeCodeToUse, int entityCode, List<cDocumentDetail> selectedDetails)
      {
         StringBuilder documentXML = new StringBuilder();

         documentXML.AppendFormat("<?xml version='1.0' encoding='utf-8'?>");
         documentXML.AppendFormat("<x:Winmax4Document xmlns:x='urn:Winmax4Document'>");
         documentXML.AppendFormat("    <Header>");
         documentXML.AppendFormat("        <ApplicationName>Winmax4 - MWI Module</ApplicationName>");
         documentXML.AppendFormat("        <ApplicationVersion>{0}</ApplicationVersion>", CurrentSession.ApplicationInfo.FormattedVersion);
         documentXML.AppendFormat("        <TerminalConfigurationCode>{0}</TerminalConfigurationCode>", CurrentSession.TerminalConfiguration.Code);
         documentXML.AppendFormat("        <DocumentTypeCode>{0}</DocumentTypeCode>", DocumentTypeCodeToUse);
         documentXML.AppendFormat("        <EntityCode>{0}</EntityCode>", entityCode);
         documentXML.AppendFormat("        <EntityCountryCode>{0}</EntityCountryCode>", HttpUtility.HtmlEncode(txtClientCountryCode.Text));
         documentXML.AppendFormat("        <EntityName>{0}</EntityName>", HttpUtility.HtmlEncode(txtClientName.Text));
         documentXML.AppendFormat("        <EntityTaxPayerID>{0}</EntityTaxPayerID>", HttpUtility.HtmlEncode(txtClientTaxPayerID.Text));
         documentXML.AppendFormat("        <EntityAddress>{0}</EntityAddress>", HttpUtility.HtmlEncode(txtClientAddress.Text));
         documentXML.AppendFormat("        <EntityZipCode>{0}</EntityZipCode>", HttpUtility.HtmlEncode(txtClientZipCode.Text));
         documentXML.AppendFormat("        <EntityLocation>{0}</EntityLocation>", HttpUtility.HtmlEncode(txtClientLocation.Text));
         if (txtLoadAddress.Text.Length > 0)
            documentXML.AppendFormat("        <LoadAddress>{0}</LoadAddress>", HttpUtility.HtmlEncode(txtLoadAddress.Text));
         if (txtLoadLocation.Text.Length > 0)
            documentXML.AppendFormat("        <LoadLocation>{0}</LoadLocation>", HttpUtility.HtmlEncode(txtLoadLocation.Text));
         if (txtLoadZipCode.Text.Length > 0)
            documentXML.AppendFormat("        <LoadZipCode>{0}</LoadZipCode>", HttpUtility.HtmlEncode(txtLoadZipCode.Text));
         if (txtLoadCountryCode.Text.Length > 0)
            documentXML.AppendFormat("        <LoadCountryCode>{0}</LoadCountryCode>", HttpUtility.HtmlEncode(txtLoadCountryCode.Text));
         try
         {
            // Date and time are joined with a space, parsed with the current culture and rewritten
            // as "yyyy-MM-ddTHH:mm:ss", so 2:10 PM ends in "T14:10:00".
            if (txtLoadDate.Text.Length > 0)
               documentXML.AppendFormat("        <LoadDateTime>{0}</LoadDateTime>", Convert.ToDateTime(txtLoadDate.Text + " " + txtLoadTime.Text).ToString("yyyy-MM-ddTHH:mm:ss"));
         }
         catch { }
         if (txtLoadVehicleLicensePlate.Text.Length > 0)
            documentXML.AppendFormat("        <LoadVehicleLicensePlate>{0}</LoadVehicleLicensePlate>", HttpUtility.HtmlEncode(txtLoadVehicleLicensePlate.Text));
         if (txtUnloadAddress.Text.Length > 0)
            documentXML.AppendFormat("        <UnloadAddress>{0}</UnloadAddress>", HttpUtility.HtmlEncode(txtUnloadAddress.Text));
         if (txtUnloadCountryCode.Text.Length > 0)
            documentXML.AppendFormat("        <UnloadCountryCode>{0}</UnloadCountryCode>", HttpUtility.HtmlEncode(txtUnloadCountryCode.Text));
         if (txtUnloadZipCode.Text.Length > 0)
            documentXML.AppendFormat("        <UnloadZipCode>{0}</UnloadZipCode>", HttpUtility.HtmlEncode(txtUnloadZipCode.Text));
         if (txtUnloadLocation.Text.Length > 0)
            documentXML.AppendFormat("        <UnloadLocation>{0}</UnloadLocation>", HttpUtility.HtmlEncode(txtUnloadLocation.Text));
         try
         {
            if (txtUnloadDate.Text.Length > 0)
               documentXML.AppendFormat("        <UnloadDateTime>{0}</UnloadDateTime>", Convert.ToDateTime(txtUnloadDate.Text + " " + txtUnloadTime.Text).ToString("yyyy-MM-ddTHH:mm:ss"));
         }
         catch { }
         documentXML.AppendFormat("        <Remarks>{0}</Remarks>", HttpUtility.HtmlEncode("Documento criado por " + CurrentSession.UserAccount.ID.ToString() + "-" + CurrentSession.UserAccount.UserName));
         documentXML.AppendFormat("        <ArchivedDocumentHTTPPath>true</ArchivedDocumentHTTPPath>");

         documentXML.AppendFormat("        <ExternalDocumentsRelation>" + HttpUtility.HtmlEncode(this.txtRefSAFTDocs.Text) + "</ExternalDocumentsRelation>");

         // This is the flag ProcessDocumentCreation reads back to decide whether to close the
         // document.
         documentXML.AppendFormat("        <CloseDocument>" + (cbCloseDocument.Checked ? "true" : "false") + "</CloseDocument>");
         documentXML.AppendFormat("    </Header>");
         documentXML.AppendFormat("    <Details>");
         foreach (cDocumentDetail selectedDetail in selectedDetails)
         {
            documentXML.AppendFormat("        <Detail>");
            // Article codes are left-padded with zeros to eight characters, so "123" becomes
            // "00000123". Longer codes are unchanged.
            documentXML.AppendFormat("            <ArticleCode>{0}</ArticleCode>", HttpUtility.HtmlEncode(selectedDetail.ArticleCode.PadLeft(8, '0')));
            
            // Credit notes carry an explicit IVA tax element. Its rate comes from the line's first
            // tax detail, or is 0 when there is no tax detail or it has no percent.
            if (DocTypeID == eMWIDocumentIssueType.Credit)
            {
               decimal CDIVAPercent = 0;
               if ((DocTypeID == eMWIDocumentIssueType.Credit) && (selectedDetail.TaxDetailList.Any()))
               {
                  if (selectedDetail.TaxDetailList.First().TaxDetailTypePercent.HasValue)
                  {
                     CDIVAPercent = selectedDetail.TaxDetailList.First().TaxDetailTypePercent.Value;
                  }
               }

               documentXML.AppendFormat("            <Taxes>");
               documentXML.AppendFormat("                <Tax>");
               documentXML.AppendFormat("                    <TaxFeeCode>IVA</TaxFeeCode>");
               documentXML.AppendFormat("                    <TaxFeeRatePercentage>{0}</TaxFeeRatePercentage>", CDIVAPercent.ToString().Replace(',','.'));
               documentXML.AppendFormat("                    <TaxFeeRateFixedAmount>0</TaxFeeRateFixedAmount>");
               documentXML.AppendFormat("                </Tax>");
               documentXML.AppendFormat("            </Taxes>");
            }

            // Decimals go through ToString with commas replaced by dots, so a comma-decimal
            // culture still writes "12.50".
            documentXML.AppendFormat("            <UnitaryPriceBeforeDiscounts>{0}</UnitaryPriceBeforeDiscounts>", selectedDetail.RegularSalesUnitPrice.ToString().Replace(',', '.'));
            // Employee-discount lines get a fixed 15. Credit lines with a voucher discount get no
            // discount element at all. Other lines use their own discount rate if set, otherwise a
            // rate derived from the two prices: regular 20 and actual 15 give (1 - 15/20) * 100 =
            // 25. Equal prices or a zero regular price give 0.
            if (selectedDetail.HasEmployeeDiscount)
            {
               documentXML.AppendFormat("            <DiscountPercentage1>{0}</DiscountPercentage1>", 15);
            }
            else if (DocTypeID != eMWIDocumentIssueType.Credit || !selectedDetail.HasVoucherDiscount)
            {
               decimal discountRate = 0;
               if (selectedDetail.SGFDiscountRate != null)
               {
                  discountRate = selectedDetail.SGFDiscountRate.Value;
               }
               else if (selectedDetail.RegularSalesUnitPrice != selectedDetail.ActualSalesUnitPrice && selectedDetail.RegularSalesUnitPrice != 0)
               {
                  discountRate = (1 - (selectedDetail.ActualSalesUnitPrice / selectedDetail.RegularSalesUnitPrice)) * 100;
               }
               
               documentXML.AppendFormat("            <DiscountPercentage1>{0}</DiscountPercentage1>", discountRate.ToString().Replace(',', '.'));
            }
            // The quantity is taken as typed in the line's text box, with commas turned into dots.
            documentXML.AppendFormat("            <Quantity>{0}</Quantity>", selectedDetail.txtQuantity.Text.Replace(',', '.'));
            documentXML.AppendFormat("            <MWITransactionID>{0}</MWITransactionID>", selectedDetail.TransactionID);
            documentXML.AppendFormat("            <MWISaleID>{0}</MWISaleID>", selectedDetail.SaleID);
            documentXML.AppendFormat("            <MWIDocumentSource>{0}</MWIDocumentSource>", (byte)selectedDetail.Document.Source);
            documentXML.AppendFormat("        </Detail>");
         }
         documentXML.AppendFormat("    </Details>");
         documentXML.AppendFormat("</x:Winmax4Document>");

         return documentXML.ToString();
      }

      /// <summary>
      /// Creates or updates a customer from the form through entity XML and returns it, or null.
      /// Created and updated results set an information message. The listed failure results throw
      /// and are caught into ResultMessage, while any other result leaves the message empty. If XSD
      /// validation fails, it returns null with the formatted validation error.
      /// </summary>
      private Entity GetEntity(out string ResultMessage)
      {
         Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, "DocumentIssue - GetEntity - Started - TaxPayerID: " + txtClientTaxPayerID.Text);

         Entity createdOrUpdatedEntity = null;
         ResultMessage = "";
         string sXMLEntityContent = GetEntityXML();

         XMLTools xmlTools = new XMLTools();
         if (xmlTools.Validate(eXMLValidationContentType.XMLContent, sXMLEntityContent, Global.Path.Disk.XSD.Entity, false))
         {
            try
            {
               XmlDocument xmlWinmax4Entity = new XmlDocument();
               xmlWinmax4Entity.LoadXml(sXMLEntityContent);

               BFImportExport bfImportExport = new BFImportExport(CompanyDatabase, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);

               eImportEntityFromXMLDocumentResult result;
               result = bfImportExport.ImportEntityFromXMLDocument(xmlWinmax4Entity.DocumentElement, CurrentSession.Company, eImportIfExists.Skip, out createdOrUpdatedEntity);

               switch (result)
               {
                  case eImportEntityFromXMLDocumentResult.EntityCreated:
                     ResultMessage = Resource.GetFormatedString("WebServiceCreatedEntityInfo", createdOrUpdatedEntity.Code, createdOrUpdatedEntity.Name);
                     break;
                  case eImportEntityFromXMLDocumentResult.EntityUpdated:
                     ResultMessage = Resource.GetFormatedString("WebServiceUpdatedEntityInfo", createdOrUpdatedEntity.Code, createdOrUpdatedEntity.Name);
                     break;
                  case eImportEntityFromXMLDocumentResult.CreateEntityNameNotDefined:
                     throw new Exception(Resource.GetString("WSCreateEntityNameNotDefined"));
                  case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotDefined:
                     throw new Exception(Resource.GetString("WSCreateEntityTaxPayerIDNotDefined"));
                  case eImportEntityFromXMLDocumentResult.CreateEntityCodeInUse:
                     throw new Exception(Resource.GetString("WSCreateEntityCodeInUse"));
                  case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDInUse:
                     throw new Exception(Resource.GetString("WSCreateEntityTaxPayerIDInUse"));
                  case eImportEntityFromXMLDocumentResult.CreateEntityTaxPayerIDNotValid:
                     throw new Exception(Resource.GetString("WSCreateEntityTaxPayerIDNotValid"));
                  case eImportEntityFromXMLDocumentResult.MustDefineAtLeastOneCashAccountingSchemeDate:
                     throw new Exception(Resource.GetString("WSCreateEntityMustDefineAtLeastOneCashAccountingSchemeDate"));
                  case eImportEntityFromXMLDocumentResult.CantHaveTaxReversionWhenUsingCashAccountingScheme:
                     throw new Exception(Resource.GetString("WSCreateEntityCantHaveTaxReversionWhenUsingCashAccountingScheme"));
                  case eImportEntityFromXMLDocumentResult.MustDefineAnEmailToSendDocuments:
                     throw new Exception(Resource.GetString("WSCreateEntityMustDefineAnEmailToSendDocuments"));
               }
            }
            catch (Exception ex)
            {
               ResultMessage = ex.Message;
               if (ex.InnerException != null)
               {
                  ResultMessage = ResultMessage + Environment.NewLine + ex.InnerException.Message;
               }
            }
         }
         else
         {
            ResultMessage = xmlTools.GetFormattedError();
         }

         Global.LogOperation(CurrentSession, generalConfiguration.LogOperations, eOperationLogType.MWI, "DocumentIssue - GetEntity - Ended - TaxPayerID: " + txtClientTaxPayerID.Text + " - EntityCode: " + (createdOrUpdatedEntity != null ? createdOrUpdatedEntity.Code : 0));

         return createdOrUpdatedEntity;
      }

      /// <summary>
      /// Writes the customer's name, taxpayer ID, main address, country, email and a remark built
      /// from the user's login and name. An Addresses block is added when the client or unload
      /// address is not empty, with one entry for each non-empty address. This lets the entity get
      /// both a main address and an unload address.
      /// </summary>
      private string GetEntityXML()
      {
         StringBuilder entityXML = new StringBuilder();

         entityXML.AppendFormat("<?xml version='1.0' encoding='utf-8'?>");
         entityXML.AppendFormat("<x:Winmax4Entity xmlns:x='urn:Winmax4Entity'>");
         entityXML.AppendFormat("   <IfExists>Update</IfExists>");
         entityXML.AppendFormat("   <Name>{0}</Name>", HttpUtility.HtmlEncode(txtClientName.Text));
         entityXML.AppendFormat("   <EntityType>Customer</EntityType>");
         entityXML.AppendFormat("   <TaxPayerID>{0}</TaxPayerID>", HttpUtility.HtmlEncode(txtClientTaxPayerID.Text));
         entityXML.AppendFormat("   <Address>{0}</Address>", HttpUtility.HtmlEncode(txtClientAddress.Text));
         entityXML.AppendFormat("   <ZipCode>{0}</ZipCode>", HttpUtility.HtmlEncode(txtClientZipCode.Text));
         entityXML.AppendFormat("   <Location>{0}</Location>", HttpUtility.HtmlEncode(txtClientLocation.Text));
         entityXML.AppendFormat("   <CountryCode>{0}</CountryCode>", HttpUtility.HtmlEncode(txtClientCountryCode.Text));
         entityXML.AppendFormat("   <Email>{0}</Email>", HttpUtility.HtmlEncode(txtClientEmail.Text));
         entityXML.AppendFormat("   <Remarks>{0}</Remarks>", HttpUtility.HtmlEncode(Resource.GetFormatedString("MWICreateEntityRemarks", CurrentSession.UserAccount.UserLogin, CurrentSession.UserAccount.UserName)));

         if (!string.IsNullOrEmpty(txtClientAddress.Text) || !string.IsNullOrEmpty(txtUnloadAddress.Text))
         {
            entityXML.AppendFormat("   <Addresses>");
            if (!string.IsNullOrEmpty(txtClientAddress.Text))
            {
               entityXML.AppendFormat("      <Address>");
               entityXML.AppendFormat("          <Designation>{0}</Designation>", HttpUtility.HtmlEncode(Resource.GetString("MWICreateEntityMainAddressDesignation")));
               entityXML.AppendFormat("          <Address>{0}</Address>", HttpUtility.HtmlEncode(txtClientAddress.Text));
               entityXML.AppendFormat("          <ZipCode>{0}</ZipCode>", HttpUtility.HtmlEncode(txtClientZipCode.Text));
               entityXML.AppendFormat("          <Location>{0}</Location>", HttpUtility.HtmlEncode(txtClientLocation.Text));
               entityXML.AppendFormat("          <CountryCode>{0}</CountryCode>", HttpUtility.HtmlEncode(txtClientCountryCode.Text));
               entityXML.AppendFormat("      </Address>");
            }

            if (!string.IsNullOrEmpty(txtUnloadAddress.Text))
            {
               entityXML.AppendFormat("      <Address>");
               entityXML.AppendFormat("          <Designation>{0}</Designation>", HttpUtility.HtmlEncode(Resource.GetString("MWICreateEntityUnloadAddressDesignation")));
               entityXML.AppendFormat("          <Address>{0}</Address>", HttpUtility.HtmlEncode(txtUnloadAddress.Text));
               entityXML.AppendFormat("          <ZipCode>{0}</ZipCode>", HttpUtility.HtmlEncode(txtUnloadZipCode.Text));
               entityXML.AppendFormat("          <Location>{0}</Location>", HttpUtility.HtmlEncode(txtUnloadLocation.Text));
               entityXML.AppendFormat("          <CountryCode>{0}</CountryCode>", HttpUtility.HtmlEncode(txtUnloadCountryCode.Text));
               entityXML.AppendFormat("      </Address>");
            }

            entityXML.AppendFormat("   </Addresses>");
         }


         entityXML.AppendFormat("</x:Winmax4Entity>");

         return entityXML.ToString();
      }
   }
}
