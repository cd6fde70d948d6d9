/*
 * Drives the document issue page: on the first load it prepares the form, and on postbacks it
 * refreshes the document details. On the first load, Page_Load filters inactive or unavailable
 * currencies, warehouses, document types, sales persons and payment conditions out of the
 * dropdowns. It then closes the window if a required list ends up empty, sets up buttons, images
 * and visibility, renders the document and shows any one-shot messages that were left in Session.
 * On every request it registers client-side JavaScript functions that post back through hidden
 * link buttons; some of them pass a payload in hfPostContent joined with '|'. LoadGenericContent
 * caches the local currency, service zone and tax fees in Session so later postbacks can restore
 * them without querying the database.
 */
#region Imports

using System;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Web;
using System.Collections.Generic;
using DorneTia;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Data.Linq.Mapping;

#endregion


namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        /// <summary>
        /// Fills localCurrency, ServiceZone and dicCachedTaxFees either from the database or from
        /// Session, and stores them under three session keys. Only the currency key decides which
        /// path runs, so the restore branch assumes the service zone and tax fee entries were
        /// written together with it.
        /// </summary>
        private void LoadGenericContent()
        {
            // Reloads from the database on the first request, and also on a postback whose cached
            // currency has disappeared from Session. This avoids casting a null below.
            if (!IsPostBack || Session[SESSION_NAME_GENERIC_CONFIGURATIONS_LOCALCURRENCY] == null)
            {
                #region Currency

                localCurrency = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                Session[SESSION_NAME_GENERIC_CONFIGURATIONS_LOCALCURRENCY] = localCurrency;

                #endregion

                #region Service Zone

                // First() throws InvalidOperationException when no service zone matches the
                // terminal's ServiceZoneID, so the terminal configuration must reference an
                // existing zone.
                ServiceZone = CompanyDatabase.ServiceZones.Where(sz => sz.ID == CurrentSession.TerminalConfiguration.ServiceZoneID).First();
                Session[SESSION_NAME_GENERIC_CONFIGURATIONS_SERVICEZONE] = ServiceZone;

                #endregion

                #region Tax Fees

                // Every tax fee is keyed by its ID. Dictionary.Add throws on a key that is already
                // present, so this relies on dicCachedTaxFees not already holding these IDs.
                foreach (DorneTia.TaxFee taxFee in CompanyDatabase.TaxFees)
                {
                    dicCachedTaxFees.Add(taxFee.ID, taxFee);
                }
                Session[SESSION_NAME_CACHED_CONTENT_TAXFEES] = dicCachedTaxFees;

                #endregion
            }
            else
            {
                // These casts expect the exact types stored in the load branch; a different object
                // under one of these keys would raise InvalidCastException.
                localCurrency = (DorneTia.Currency)Session[SESSION_NAME_GENERIC_CONFIGURATIONS_LOCALCURRENCY];
                ServiceZone = (DorneTia.ServiceZone)Session[SESSION_NAME_GENERIC_CONFIGURATIONS_SERVICEZONE];
                dicCachedTaxFees = (Dictionary<int, DorneTia.TaxFee>)Session[SESSION_NAME_CACHED_CONTENT_TAXFEES];
            }
        }


        #region Page Load

        /// <summary>
        /// On the first request this runs the full setup; on a postback it only calls
        /// ShowDocumentDetails. Both paths then re-register the client scripts and key overrides,
        /// because those are not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Close window if the document is null or doesn't match the page operation

            // The page needs a document in Session. In Update mode, that document's ID must also
            // equal PageOperationID; otherwise the window closes and nothing further runs,
            // including script registration. Example: PageOperationID 42 with a session document
            // whose ID is 17 closes the window.
            if (Session[SESSION_NAME_DOCUMENT] == null || DocumentHeader == null || (PageOperation == WebUIBaseDefinitions.ePageOperation.Update && DocumentHeader.ID != PageOperationID))
            {
                Window.Close();
                return;
            }

            #endregion

            // Clears the footer message on every request, so a message shown by one request does
            // not stay after the next postback.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                #region Clear labels print articles list

                Session.Remove("SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST");
                #endregion

                #region Set window title

                // Only the four customer and supplier issue types set a title here; any other
                // DocumentIssueType keeps whatever title the window already has.
                switch (DocumentIssueType)
                {
                    case eDocumentIssueType.CustomerStandard:
                        {
                            Window.SetTitle(Resource.GetString("MenuTransactionDocumentsIssueCustomerStandard"));
                            break;
                        }
                    case eDocumentIssueType.SupplierStandard:
                        {
                            Window.SetTitle(Resource.GetString("MenuTransactionDocumentsIssueSupplierStandard"));
                            break;
                        }
                    case eDocumentIssueType.CustomerOrder:
                        {
                            Window.SetTitle(Resource.GetString("MenuTransactionDocumentsIssueCustomerOrder"));
                            break;
                        }
                    case eDocumentIssueType.SupplierOrder:
                        {
                            Window.SetTitle(Resource.GetString("MenuTransactionDocumentsIssueSupplierOrder"));
                            break;
                        }
                }

                #endregion

                #region Content initialize validations

                // The currency, warehouse and document type lists are filtered only for documents
                // that are not yet saved. A saved document may still show values that have since
                // become inactive.
                if (!IsDocumentSaved())
                {
                    #region Filter by information available

                    //Currencies and warehouses
                    foreach (DorneTia.Currency item in CompanyDatabase.Currencies.Where(c => !c.IsActive))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlCurrency, item.ID);
                    }

                    // Each inactive warehouse is removed from both the source and the target
                    // lists, so the two lists are filtered the same way.
                    foreach (DorneTia.Warehouse item in CompanyDatabase.Warehouses.Where(w => !w.IsActive))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlSourceWarehouse, item.ID);
                        Global.RemoveItemFromDropdownValue(ref ddlTargetWarehouse, item.ID);
                    }

                    //Document Types
                    {
                        BFDocumentType bsDocumentType = new BFDocumentType(CompanyDatabase);
                        // Counted after the inactive warehouses were removed above, so that order
                        // matters. Example: three warehouses with one inactive leaves two, and the
                        // flag is true.
                        bool hasMoreThanOneWarehouse = (ddlSourceWarehouse.Items.Count >= 2);

                        // Receipt and payment order document types are never offered on this page,
                        // whatever their active state.
                        IEnumerable<int> receiptAndPaymentDocumentTypeIDs = bsDocumentType.GetReceiptDocumentTypeIDs().Union(bsDocumentType.GetPaymentOrderDocumentTypeIDs());

                        foreach (DorneTia.DocumentType item in CompanyDatabase.DocumentTypes)
                        {
                            // A type is removed if it is inactive, is a receipt or payment order
                            // type, or has TransactionType 2 while the source list has fewer than
                            // two warehouses.
                            if (!item.IsActive || receiptAndPaymentDocumentTypeIDs.Contains(item.ID) || (item.TransactionType == 2 && !hasMoreThanOneWarehouse))
                            {
                                Global.RemoveItemFromDropdownValue(ref ddlDocumentType, item.ID);
                            }
                        }
                    }

                    //SAFT
                    {
                        // Only runs when the company's certification country uses SAFT. Each
                        // document type that has a SAFT code is checked against the current
                        // working date, which comes from the general, terminal and company
                        // settings rather than the server clock.
                        if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                        {
                            DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                            foreach (DorneTia.DocumentType item in CompanyDatabase.DocumentTypes.Where(dt => dt.SAFTCode != ""))
                            {
                                if (!CertificationTools.IsSAFTDocumentAvailable(CurrentSession.CompanyCertificationCountry, currentDate, item.SAFTCode))
                                {
                                    Global.RemoveItemFromDropdownValue(ref ddlDocumentType, item.ID);
                                }
                            }
                        }
                    }

                    #endregion
                }

                // Inactive sales persons and payment conditions are removed only while the
                // document is open. A closed document can therefore still display a person or
                // condition that has since been deactivated.
                if (!DocumentHeader.IsClosed)
                {
                    #region Filter by information available

                    //People
                    foreach (DorneTia.SalesPerson item in CompanyDatabase.SalesPersons.Where(sp => !sp.IsActive))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlSalesPerson, item.ID);
                    }

                    //Payment condition
                    foreach (DorneTia.PaymentCondition item in CompanyDatabase.PaymentConditions.Where(pc => !pc.IsActive))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlPaymentCondition, item.ID);
                    }

                    #endregion
                }

                #region Not valid settings / page objects initialize

                // The checks run in a fixed order and the first failure wins. Example: with no
                // currencies and no warehouses left, only the currency message is shown.
                string errorMessageID = "";

                if (string.IsNullOrEmpty(errorMessageID) && ddlCurrency.Items.Count == 0)
                {
                    errorMessageID = "DocumentIssueNoValidCurrenciesFound";
                }
                if (string.IsNullOrEmpty(errorMessageID) && ddlSourceWarehouse.Items.Count == 0)
                {
                    errorMessageID = "DocumentIssueNoValidSourceWarehousesFound";
                }
                if (string.IsNullOrEmpty(errorMessageID) && ddlDocumentType.Items.Count == 0)
                {
                    errorMessageID = "DocumentIssueNoValidDocumentTypes";
                }

                // An invalid setup shows an error box and closes the window. The return skips the
                // rest of Page_Load, so no buttons, document or client scripts are set up.
                if (!string.IsNullOrEmpty(errorMessageID))
                {
                    //Show error
                    MessageBox.Show(this, "DocumentIssueInvalidDocumentSettings", "", Resource.GetString(errorMessageID), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "", false, true);

                    //Close window
                    Window.Close();
                    return;
                }

                #endregion

                #endregion

                #region Buttons Initialize
                //Buttons
                wucButtonInsertDocumentDetail.InitButton("InsertDocumentDetail", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Each button gets a resource key, a visual type and an enabled state. Document
                // info, stock update and value swap use the Orange type, the others use Normal.
                wucButtonConfirmDocumentDetail.InitButton("ConfirmDocumentDetail", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancelDocumentDetail.InitButton("CancelDocumentDetail", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonDocumentInfo.InitButton("DocumentInfo", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonUpdateCurrentAvailableStock.InitButton("UpdateCurrentAvailableStock", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonSwapPresentedValues.InitButton("SwapPresentedValues", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                // Unlike the other buttons, the type is passed as a plain integer: 1 when the
                // document has a digital archive and 0 otherwise.
                wucButtonDigitalArchive.InitButton("DigitalArchive", "", (DocumentHeader.HasDigitalArchive ? 1 : 0), Web.WebUserControls.wucButton.eState.Enable);

                // These four buttons close, print or exit the window, and all of them start
                // enabled.
                wucButtonCloseWithoutPrinting.InitButton("CloseWithoutPrinting", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonPrintDocument.InitButton("PrintDocument", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonExit.InitButton("Exit", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                //Images

                ibPreviousDocument.ImageUrl = String.Format("{0}down.png", CurrentSession.Style.ImagesPath);
                // ibPreviousDocument uses down.png and ibNextDocument uses up.png. They are the
                // same controls bound to the minus and plus keys for closed documents further
                // down.
                ibNextDocument.ImageUrl = String.Format("{0}up.png", CurrentSession.Style.ImagesPath);
                imgElectronicDocument.ImageUrl = String.Format("{0}electronicDocument.png", CurrentSession.Style.ImagesPath);
                imgElectronicDocumentWarningEmailNotConfigured.ImageUrl = String.Format("{0}warningSmall.png", CurrentSession.Style.ImagesPath);
                ibEditingDetailsEntityCode.ImageUrl = String.Format("{0}MagnifyingGlass16x16.gif", CurrentSession.Style.ImagesPath);
                imageEditOtherTaxes.Src = String.Format("{0}DocumentIssueExtraContent.png", CurrentSession.Style.ImagesPath);
                ibRetemptionAtSourcePercentageType.ImageUrl = String.Format("{0}more.png", CurrentSession.Style.ImagesPath);
                ibAuthorizationDescription.ImageUrl = String.Format("{0}more.png", CurrentSession.Style.ImagesPath);



                // Image paths are built by simple concatenation, so
                // CurrentSession.Style.ImagesPath must end with its own separator. The
                // String.Format calls above rely on the same thing.
                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";


                //UpdateProgress
                HtmlTable TABLEProgressImage = (HtmlTable)UpdateProgress1.FindControl("TABLEProgressImage");
                // FindControl returns null if the progress template has no control with that ID.
                // The size change is then skipped rather than throwing.
                if (TABLEProgressImage != null)
                {
                    // Makes the progress overlay the same size as the document window for this
                    // issue type and visual interface, so it covers the whole window.
                    TABLEProgressImage.Style["width"] = GetDocumentWindowWidth(DocumentIssueType, CurrentSession.TerminalConfiguration.VisualInterface).ToString() + "px";
                    TABLEProgressImage.Style["height"] = GetDocumentWindowHeight(DocumentIssueType, CurrentSession.TerminalConfiguration.VisualInterface).ToString() + "px";
                }

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                #endregion

                //If is a Fabrication Document show different styles on titles

                if (DocumentIssueType == eDocumentIssueType.Fabrication)
                {
                    panelDocumentIsDeleted.CssClass = "cDocumentDetailsPanelFabricationDocumentIsDeleted";
                    lblDocumentIsDeleted.CssClass = "cDocumentIssueFabricationDocumentIsDeleted";
                }
                else
                {
                    panelDocumentIsDeleted.CssClass = "cDocumentDetailsPanelDocumentIsDeleted";
                    lblDocumentIsDeleted.CssClass = "cDocumentIssueDocumentIsDeleted";
                }


                // An open document whose entity is blocked can be shown only if BFDocument allows
                // this entity type and current account transaction type. Otherwise the error box
                // closes the window with its close script, and the return skips ShowDocument and
                // all remaining setup.
                if (!DocumentHeader.IsClosed && DocumentHeader.Entity != null && DocumentHeader.Entity.IsBlocked &&
                     !new BFDocument(CompanyDatabase, generalConfiguration).AllowedDocumentTypeForBlockedEntity((eEntityType)DocumentHeader.EntityType, DocumentHeader.CurrentAccountTransactionType))
                {
                    MessageBox.Show(this, "DocumentIssueCantShowOpenedDocument", "", Resource.GetString("DocumentIssueCantShowOpenedDocumentEntityIsBlocked"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, Window.GetCleanCloseScript(Window.ID), false, true);
                    return;
                }

                // Each of these visibility settings depends on license options; the stock cells
                // also need AccountStock to be enabled in the general configuration.
                TRSourceWarehouse.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses);

                TDArticleExtraInformationArticleStock.Visible = (generalConfiguration.AccountStock && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory));
                // The stock cell for closed documents always has the same visibility as the main
                // stock cell.
                TDArticleExtraInformationArticleStockOnClosedDocuments.Visible = TDArticleExtraInformationArticleStock.Visible;

                // The digital archive button needs both the license option and read permission on
                // the archive menu option that matches this issue type.
                wucButtonDigitalArchive.Visible = (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive) && IsMenuOptionAvailable(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "DocumentDigitalArchive"), null, eOptionCheck.CanRead));

                // Renders the document before the session messages below are shown, so messages
                // and the detail edit work on the loaded content.
                ShowDocument();

                #region Set Focus to Entity Code Field
                // A new document starts on the entity code, an open one on the article
                // code, and a closed one on a button, because its fields cannot be edited.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
                {
                    FocusFieldClientID = txtEntityCode.ClientID;
                }
                else if (!DocumentHeader.IsClosed)
                {
                    FocusFieldClientID = txtArticleCode.ClientID;
                }
                else
                {
                    FocusFieldClientID = wucButtonDocumentInfo.Linkbutton.ClientID;
                }
                #endregion

                #region The stock of article can't be below minimum stock

                // Each block below reads a one-time flag or value from Session and removes it
                // after use, so the message appears on only one load.
                if (Session[SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM] != null)
                {
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM));

                    Session.Remove(SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM);
                }

                #endregion

                #region Document import details not processed

                if (Session[SESSION_NAME_SHOW_MESSAGE_WITH_INFORMATION_ABOUT_DETAILS_NOT_IMPORTED] != null)
                {
                    BFImportExport.ReasonsNotProcessed reasonsNotProcessed = (BFImportExport.ReasonsNotProcessed)Session[SESSION_NAME_SHOW_MESSAGE_WITH_INFORMATION_ABOUT_DETAILS_NOT_IMPORTED];
                    ShowMessageThatSomeDetailsWerentImported(reasonsNotProcessed);
                }
                // This removal sits outside the if, so the key is cleared whether or not a message
                // was shown.
                Session.Remove(SESSION_NAME_SHOW_MESSAGE_WITH_INFORMATION_ABOUT_DETAILS_NOT_IMPORTED);

                #endregion

                #region The document number was possibly changed, because the current document numbering series is of different document type

                // The message text is stored in Session already built, so it is shown as it is and
                // not looked up in the resources.
                if (Session[SESSION_NAME_DOCUMENT_NUMBER_CHANGED_MESSAGE] != null)
                {
                    MessageBox.Show(this, "DocumentIssueDocumentNumberChanged", "", Session[SESSION_NAME_DOCUMENT_NUMBER_CHANGED_MESSAGE].ToString(), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "", false, true);

                    Session.Remove(SESSION_NAME_DOCUMENT_NUMBER_CHANGED_MESSAGE);
                }

                #endregion

                #region The document was closed in another terminal

                // Shows a warning in the footer panel rather than a message box, so the document
                // still opens normally.
                if (Session[SESSION_NAME_DOCUMENT_WAS_CLOSED_IN_ANOTHER_TERMINAL] != null)
                {
                    wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentIsClosed"));

                    Session.Remove(SESSION_NAME_DOCUMENT_WAS_CLOSED_IN_ANOTHER_TERMINAL);
                }

                #endregion

                #region Trade information message

                if (Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_MESSAGE] != null)
                {
                    // The trade agreement message needs four session values together: the text,
                    // the article ID, the unit ID and whether prices include taxes. All four are
                    // removed afterwards so none of them carries over to a later load.
                    ShowTradeAgreementMessage(Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_MESSAGE].ToString(), Convert.ToInt32(Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_ARTICLEID]), Convert.ToInt32(Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_UNITID]), Convert.ToBoolean(Session[SESSION_NAME_TRADE_AGREEMENT_INFORMATION_PRICES_INCLUDE_TAXES]));

                    Session.Remove(SESSION_NAME_TRADE_AGREEMENT_INFORMATION_MESSAGE);
                    Session.Remove(SESSION_NAME_TRADE_AGREEMENT_INFORMATION_ARTICLEID);
                    Session.Remove(SESSION_NAME_TRADE_AGREEMENT_INFORMATION_UNITID);
                    Session.Remove(SESSION_NAME_TRADE_AGREEMENT_INFORMATION_PRICES_INCLUDE_TAXES);
                }

                #endregion

                #region Generic message

                if (Session[SESSION_NAME_DOCUMENT_GENERIC_MESSAGE_AFTER_LOAD] != null)
                {
                    cGenericMessage message = (cGenericMessage)Session[SESSION_NAME_DOCUMENT_GENERIC_MESSAGE_AFTER_LOAD];

                    // A generic message goes either to the footer panel or to a message box,
                    // depending on its type. With any other type nothing is shown, but the entry
                    // is still removed.
                    if (message.type == eGenericMessageType.Footer)
                    {
                        wucMessagePanel1.ShowMessage(message.Icon, message.Title, message.Message);
                    }
                    else if (message.type == eGenericMessageType.MessageBox)
                    {
                        MessageBox.Show(this, "DocumentIssueGenericMessage", message.Title, message.Message, message.Extended, MessageBox.eButtons.OK, message.GetMessageBoxIcon(), false, "", false, true);
                    }

                    Session.Remove(SESSION_NAME_DOCUMENT_GENERIC_MESSAGE_AFTER_LOAD);
                }

                #endregion

                #region Edit detail after document reloading

                if (Session[SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING] != null)
                {
                    // A detail saved before a reload is opened for editing again once the document
                    // is shown; the true flag tells StartEditingDetail that it comes from a
                    // reload.
                    StartEditingDetail((cEditingDocumentDetail)Session[SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING], true);
                    Session.Remove(SESSION_NAME_DETAIL_TO_BE_EDITED_AFTER_RELOADING);
                }

                #endregion

                #region Update prices after document reload

                // This session key is a literal string rather than a constant, so any code that
                // sets it must use exactly the same text.
                if (Session["DocumentIssueUpdateArticlePriceAfterReloading"] != null)
                {
                    ShowWindowToUpdatePrices();
                    Session.Remove("DocumentIssueUpdateArticlePriceAfterReloading");
                }

                #endregion

                #region Ask for remarks

                // Calls the detail events handler directly with a null sender and a
                // DetailPropertyRemarks command whose argument is the stored session value. It
                // behaves as if the user had clicked the remarks icon.
                if (Session[SESSION_NAME_RETAIL_ASK_FOR_REMARKS] != null)
                {
                    //Simulate clicking on remarks
                    DocumentDetailsEvents(null, new CommandEventArgs("DetailPropertyRemarks", Session[SESSION_NAME_RETAIL_ASK_FOR_REMARKS].ToString()));
                    Session.Remove(SESSION_NAME_RETAIL_ASK_FOR_REMARKS);
                }

                #endregion           

                // Removing this flag on the first load means the credit limit warning can appear
                // again when this document is closed.
                Session.Remove("DocumentCloseWarnedUserAboutEntityExceedingCreditLimit");
                // The patterns are built from the current thread, presumably for its culture's
                // number format, and from the configured number of percentage decimals, so the
                // client accepts the same input that the server can parse.
                revPercentageToAdd.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
                revDiscount1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
                revDiscount2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            }
            else
            {
                #region Reload editing detail and details panel

                //Show document details
                ShowDocumentDetails();

                #endregion

            }

            //Set attributes

            imageEditOtherTaxes.Attributes.Add("onclick", string.Format("event.cancelBubble = true; ShowTaxes({0},0, '{1}TaxFeeRateAdd.aspx'); return(false);", EditingDocumentDetail.ID, CurrentSession.Path.HTTP.MFiles));

            #region Register Client Scripts

            //Function with post back for Changed Taxes
            CustomRegisterClientScriptBlock("ChangedTaxes", string.Format("lbChangedTaxes_Command=function tmpChangedTaxes() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbChangedTaxes, "")));

            //Function to refresh document content
            CustomRegisterClientScriptBlock("RefreshDocumentContent", string.Format("RefreshDocumentContent=function tmpRefreshDocumentContent() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbRefreshDocumentContent, "")));

            //Function to confirm if the user wants to exit if the window is being closed
            CustomRegisterClientScriptBlock("ConfirmDocumentCloseWindow", string.Format("ConfirmDocumentCloseWindow=function tmpConfirmDocumentCloseWindow() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbConfirmOnCloseWindow, "")));

            //Function to confirm if the user wants to exit if the window is being closed and there are values that still need to be confirmed
            CustomRegisterClientScriptBlock("ConfirmDocumentCloseConfirmValuesWindow", string.Format("ConfirmDocumentCloseConfirmValuesWindow=function tmpConfirmDocumentCloseConfirmValuesWindow() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbConfirmOnCloseConfirmValuesWindow, "")));

            //Function to refresh the details stock
            CustomRegisterClientScriptBlock("RefreshDetailsStock", string.Format("RefreshDetailsStock=function tmpRefreshDetailsStock() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbRefreshDetailsStock, "")));

            //Function to add articles to return
            CustomRegisterClientScriptBlock("AddArticlesToReturn", string.Format("AddArticlesToReturn=function tmpAddArticlesToReturn() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbAddArticlesToReturn, "")));

            //Function to import documents
            CustomRegisterClientScriptBlock("ImportDocuments", string.Format("ImportDocuments=function tmpImportDocuments() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbImportDocuments, "")));

            //Function to import orders
            CustomRegisterClientScriptBlock("ImportOrders", string.Format("ImportOrders=function tmpImportOrders() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbImportOrders, "")));

            //Function to import stock
            CustomRegisterClientScriptBlock("ImportStock", string.Format("ImportStock=function tmpImportStock() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbImportStock, "")));

            //Function to open document
            CustomRegisterClientScriptBlock("OpenDocument", string.Format("OpenDocument=function tmpOpenDocument(documentHeaderID, issueType) {{ document.getElementById('{0}').value=documentHeaderID+'|'+issueType; {1}; }};\n", hfPostContent.ClientID, this.Page.ClientScript.GetPostBackEventReference((WebControl)lbViewDocument, "")));

            //Function to refresh editing detail
            CustomRegisterClientScriptBlock("RefreshEditingDetail", string.Format("RefreshEditingDetail=function tmpRefreshEditingDetail() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbRefreshEditingDetail, "")));

            //Function to process an action when clicking on the properties icons
            CustomRegisterClientScriptBlock("ProcessPropertyIconClick", string.Format("ProcessPropertyIconClick=function tmpProcessPropertyIconClick() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbProcessPropertyIconClick, "")));

            //Function to reload document
            CustomRegisterClientScriptBlock("ReloadDocument", string.Format("ReloadDocument=function tmpReloadDocument() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbReloadDocument, "")));

            //Function to check inventories before removing document
            CustomRegisterClientScriptBlock("CheckInventoriesBeforeRemovingDocument", string.Format("CheckInventoriesBeforeRemovingDocument=function tmpCheckInventoriesBeforeRemovingDocument(cancelReasonID) {{ document.getElementById('{0}').value='CheckInventoriesBeforeRemovingDocument{1}'+cancelReasonID; {2} }};\n", hfPostContent.ClientID, "|", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbCustomEvent, "")));

            //Function for automatic import
            CustomRegisterClientScriptBlock("ImportAutomatic", string.Format("ImportAutomatic=function tmpImportAutomatic() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbImportAutomatic, "")));

            //Function for continuous editing import
            CustomRegisterClientScriptBlock("ImportContinuousEditing", string.Format("ImportContinuousEditing=function tmpImportContinuousEditing() {{ document.getElementById('{0}').value='ImportContinuousEditing{1}'; {2} }};\n", hfPostContent.ClientID, "|", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbCustomEvent, "")));

            //Function for recalculate and refresh document callback
            CustomRegisterClientScriptBlock("RecalculateAndRefreshDocumentContent", string.Format("RecalculateAndRefreshDocumentContent=function tmpRecalculateAndRefreshDocumentContent() {{ {0} }};\n", GetCustomEventPostbackScript("RecalculateAndRefreshDocumentContent")));


            // Generates a CloneDocument(documentTypeID) function. For example, CloneDocument(5)
            // puts 'CloneDocument|5' into hfPostContent, shows the progress panel and posts back
            // through lbCustomEvent.
            RegisterCustomEvent("CloneDocument", true, "documentTypeID");

            #region Open help list
            //Entity code textbox event
            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);

            //Article code textbox event
            RegisterTextboxHelp(txtArticleCode, wucHLArticleCode);
            #endregion

            // Only an open document registers the insert and confirm detail functions and the
            // Enter and Escape overrides for detail editing. A closed document instead binds
            // Escape to closing the window, and minus and plus to previous and next document.
            if (!DocumentHeader.IsClosed)
            {
                // Declared as named functions instead of assignments, so client code can call them
                // by name. Each one posts back through its link button.
                CustomRegisterClientScriptBlock("ConfirmEditingDocumentDetailSkipCostPriceTest", string.Format("function ConfirmEditingDocumentDetailSkipCostPriceTest() {{ {0}; }}\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)lbConfirmOrInsertDocumentDetailSkipCostPriceTest, "")));
                CustomRegisterClientScriptBlock("InsertDocumentDetail", string.Format("function InsertDocumentDetail() {{ {0}; }}\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)wucButtonInsertDocumentDetail.Linkbutton, "")));
                CustomRegisterClientScriptBlock("ConfirmDocumentDetail", string.Format("function ConfirmDocumentDetail() {{ {0}; }}\n", this.Page.ClientScript.GetPostBackEventReference((WebControl)wucButtonConfirmDocumentDetail.Linkbutton, "")));

                #region Override global keys

                // Enter in the entity code box is routed to the magnifier image button, together
                // with a client condition that is true while the box is empty.
                OverrideFormKeyEnter(txtEditingDetailsEntityCode, ibEditingDetailsEntityCode, string.Format("document.getElementById('{0}').value==''", txtEditingDetailsEntityCode.ClientID), "break");
                // Escape cancels the detail currently being edited instead of closing the window.
                OverrideFormKeyEscape(wucButtonCancelDocumentDetail);

                #endregion
            }
            else
            {
                #region Override global keys

                // On a closed document Escape runs the window's close script.
                OverrideFormKeyEscape(Window.GetCloseScript());
            
                // Minus moves to the previous document and plus to the next one, using the same
                // image buttons that got the down and up icons.
                OverrideFormKeyMinus(this.ibPreviousDocument);
                OverrideFormKeyPlus(this.ibNextDocument);

                #endregion
            }
              

            #region Add fields to ignore when resetting input focus position

            // Builds a list of quoted client IDs, each preceded by a comma. Description and unit
            // are always listed, and each of the other fields is added only when the terminal does
            // not ask for that value.
            StringBuilder formElementsToIgnoreFocus = new StringBuilder();

            formElementsToIgnoreFocus.Append(",'" + txtDesignation.ClientID + "'");
            formElementsToIgnoreFocus.Append(",'" + ddlUnit.ClientID + "'");

            if (!CurrentSession.TerminalConfiguration.RetailAskForTaxesFees)
            {
                formElementsToIgnoreFocus.Append(",'" + ddlTaxFee.ClientID + "'");
                formElementsToIgnoreFocus.Append(",'" + ddlTaxFeeRates.ClientID + "'");
            }

            if (!CurrentSession.TerminalConfiguration.RetailAskForUnitPrice)
            {
                formElementsToIgnoreFocus.Append(",'" + txtUnitaryPrice.ClientID + "'");
            }

            if (!CurrentSession.TerminalConfiguration.RetailAskForQuantity)
            {
                formElementsToIgnoreFocus.Append(",'" + txtQuantity.ClientID + "'");
                formElementsToIgnoreFocus.Append(",'" + txtQuantityX.ClientID + "'");
                formElementsToIgnoreFocus.Append(",'" + txtQuantityY.ClientID + "'");
                formElementsToIgnoreFocus.Append(",'" + txtQuantityZ.ClientID + "'");
            }

            if (!CurrentSession.TerminalConfiguration.RetailAskForDiscounts)
            {
                formElementsToIgnoreFocus.Append(",'" + txtDiscount1.ClientID + "'");
                formElementsToIgnoreFocus.Append(",'" + txtDiscount2.ClientID + "'");
            }

            if (!CurrentSession.TerminalConfiguration.RetailAskForTotalPrice)
            {
                formElementsToIgnoreFocus.Append(",'" + txtTotal.ClientID + "'");
            }

            // The leading '' makes the comma-prefixed entries form valid array elements. Example:
            // two IDs give '','id1','id2'.
            ClientScript.RegisterArrayDeclaration(
            "arrFormElementsToIgnoreFocus", "''" + formElementsToIgnoreFocus.ToString());

            #endregion

            #endregion

            // ASP.NET creates a new page object for every request, so this handler must be
            // attached on every load, postbacks included, for menu clicks to reach
            // ProcessMenuOption.
            ASPxMenu1.ItemClick += (object sender2, MenuItemEventArgs args) =>
            {
                ProcessMenuOption(args.Item.Name);
            };
        }

        /// <summary>
        /// Registers a global JavaScript function named after the event. It puts the event name and
        /// its arguments, joined with '|', into hfPostContent and then posts back through
        /// lbCustomEvent. The server side must split hfPostContent on '|' in the same parameter
        /// order.
        /// </summary>
        private void RegisterCustomEvent(string eventName, bool showProgress, params string[] paramNames)
        {
            // defParam becomes the JavaScript parameter list and setFieldsValues the JavaScript
            // expression that is written into the hidden field.
            string defParam = "";
            string setFieldsValues = "'" + eventName + "'";
            // Example: eventName X with parameters a and b gives defParam "a,b" and
            // setFieldsValues 'X'+'|'+a+'|'+b. With no parameters the hidden field receives just
            // 'X'.
            foreach (string param in paramNames)
            {
                // A comma is added only once defParam already holds a name, so the list has no
                // leading comma.
                if (defParam.HasContent()) { defParam += ","; }
                defParam += param;

                // The parameter names are used both as JavaScript identifiers and as values at run
                // time, so they must be valid JavaScript names.
                setFieldsValues += "+'|'+" + param;
            }

            // Every event registered here shares lbCustomEvent, so the hidden field content is the
            // only thing that tells them apart on the server.
            string postbackReference = this.Page.ClientScript.GetPostBackEventReference(lbCustomEvent, "");
            if (showProgress)
            {
                // Clearing the display style makes the UpdateProgress1 element visible before the
                // postback starts, so the user sees the progress overlay at once.
                postbackReference = "document.getElementById('" + UpdateProgress1.ClientID + "').style.display='';" + postbackReference;
            }

            // eventName is joined into the format string itself, and {0}, {1} and {2} become the
            // hidden field ID, the value expression and the postback call. The doubled braces end
            // up as the function body's braces.
            CustomRegisterClientScriptBlock(eventName, string.Format(eventName + "=function tmp" + eventName + "(" + defParam + ") {{ document.getElementById('{0}').value={1}; {2} }};\n", hfPostContent.ClientID, setFieldsValues, postbackReference));
        }

        #endregion

    }
}
