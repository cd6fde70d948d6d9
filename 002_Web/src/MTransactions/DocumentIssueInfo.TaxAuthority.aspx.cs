/*
 * Builds and drives parts of the document issue page: the tax-authority transport tab, the HTML
 * tables of tax and custom-content values, the load and unload address pickers, and the dispatch
 * of page button commands. These members share the page's DocumentHeader,
 * DocumentHeaderTAInformation, CompanyDatabase and generalConfiguration state. Tax tables are
 * filled from BFTax summaries and written row by row through HTMLTools, alternating the row style.
 * Communicating a document runs in a fixed order. AskConfirmationToCommunicateDocument validates
 * and saves the transport data and then asks the user. A Yes answer makes
 * lbConfirmToCommunicateDocument_Click start CommunicateDocumentThread, which retries the
 * BFImportExport call, reports progress through ProgressBox and finally reloads the header into
 * the session.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using static Web.BusinessFunctions.BFTax;
using static Web.CustomContentTools;

namespace Web.MTransactions
{
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        #region TAInformation tab

        /// <summary>
        /// Fills the tax-authority tab from DocumentHeaderTAInformation and decides whether the
        /// communicate button is offered; lbRefreshTransportDocumentIdentification_Click calls it
        /// again after reloading that record.
        /// </summary>
        private void BindFormTransportTabTAInformation()
        {
            // Once a document code exists, or the document is deleted, the editable box is swapped
            // for the read-only label. This method only hides the box and never shows it again, so
            // the visible state otherwise comes from the controls' earlier state.
            if (this.DocumentHeader.IsDeleted || (this.DocumentHeaderTAInformation != null && !string.IsNullOrEmpty(this.DocumentHeaderTAInformation.TADocCodeID)))
            {
                this.txtTAInformationTADocCodeID.Visible = false;
                this.lblTAInformationTADocCodeIDInfo.Visible = true;
            }

            // With no tax-authority record, none of the labels or the button visibility below are
            // touched.
            if (this.DocumentHeaderTAInformation != null)
            {
                this.txtTAInformationTADocCodeID.Text = this.DocumentHeaderTAInformation.TADocCodeID;
                this.lblTAInformationTADocCodeIDInfo.Text = this.DocumentHeaderTAInformation.TADocCodeID;

                // Each label is written only when its nullable value is present; a missing value
                // leaves whatever text the label already had.
                if (this.DocumentHeaderTAInformation.TADocCodeLastTryDateTime.HasValue)
                {
                    // Date and time are joined with a space, each in the short format of the
                    // current culture.
                    this.lblTAInformationTADocCodeLastTryDateTimeInfo.Text = string.Format("{0} {1}", this.DocumentHeaderTAInformation.TADocCodeLastTryDateTime.Value.ToShortDateString(),
                                                                                                      this.DocumentHeaderTAInformation.TADocCodeLastTryDateTime.Value.ToShortTimeString());
                }
                if (this.DocumentHeaderTAInformation.TADocCodeNumberOfRetries.HasValue)
                {
                    this.lblTAInformationTADocCodeNumberOfRetriesInfo.Text = DocumentHeaderTAInformation.TADocCodeNumberOfRetries.ToString();
                }
                if (this.DocumentHeaderTAInformation.TADocCodeReturnCode.HasValue)
                {
                    this.lblTAInformationTADocCodeReturnCodeInfo.Text = DocumentHeaderTAInformation.TADocCodeReturnCode.ToString();
                }

                // The button shows only when the load date is later than the current working
                // date-time and one of two cases holds. Either no document code has been obtained
                // yet, or the document is deleted and its deleted status has not been
                // communicated. A null WasDeletedStatusCommunicated counts as not communicated
                // because GetValueOrDefault yields false.
                this.wucButtonTAInformationCommunicateDocument.Visible = (DocumentHeader.LoadDateTime.HasValue &&
                                                                          DocumentHeader.LoadDateTime.Value > Global.GetCurrentWorkingDateTime(generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company) &&
                                                                          (string.IsNullOrEmpty(this.DocumentHeaderTAInformation.TADocCodeID) ||
                                                                          (this.DocumentHeader.IsDeleted && !this.DocumentHeaderTAInformation.WasDeletedStatusCommunicated.GetValueOrDefault())));
            }
        }
        #endregion TAInformation tab

        private void BindFormOnClosedDocuments()
        {
            // Remarks are HTML-encoded before the newline replacement, so the inserted <br /> tags
            // survive while any markup in the remarks is shown as text.
            panelRemarks.Controls.Add(new LiteralControl(Server.HtmlEncode(DocumentHeader.Remarks).Replace(Environment.NewLine, "<br />")));
        }

        /// <summary>
        /// The image button reuses the same command path as the page's other buttons instead of
        /// calling CheckTaxPayerID directly.
        /// </summary>
        protected void ibCheckTaxPayerID_Click(object sender, ImageClickEventArgs e)
        {
            this.wucButton_OnCommand("CheckTaxPayerID", "");
        }

        /// <summary>
        /// Lists percentage and fixed-amount taxes in TABLETaxesValues, using the behaviour chosen
        /// in ddlTaxesValuesType, and writes their sum to the total label.
        /// </summary>
        private void DrawTableWithTaxValues()
        {
            List<cDocumentTaxSummary> listDocumentTaxes;

            // An open document whose rounding type setting is 1 gets its summary from the
            // in-memory ExtraInformation.DocumentTotals. Closed documents and other rounding types
            // are summarised from the stored document by its ID.
            if (!this.DocumentHeader.IsClosed && generalConfiguration.DocumentTotalsRoundingType == 1)
            {
                listDocumentTaxes = new Web.BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration).GetDocumentTaxesSummary(ExtraInformation.DocumentTotals,
                                                                                                                                   (eTaxBehavior)Convert.ToByte(ddlTaxesValuesType.SelectedValue),
                                                                                                                                   new List<eTaxFeeType>() { eTaxFeeType.Percentage, eTaxFeeType.FixedAmount });
            }
            else
            {
                // Required as a ref argument by this overload; the value it receives is not used
                // here.
                char? firstApplyOrderOfDirectTax = null;

                listDocumentTaxes = new Web.BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration).GetDocumentTaxesSummary(this.DocumentHeader.ID,
                                                                                                                                   false,
                                                                                                                                   (eTaxBehavior)Convert.ToByte(ddlTaxesValuesType.SelectedValue),
                                                                                                                                   new List<eTaxFeeType>() { eTaxFeeType.Percentage, eTaxFeeType.FixedAmount },
                                                                                                                                   ref firstApplyOrderOfDirectTax);
            }
            // Toggled after every row so HTMLTools.CreateNewRow alternates the row style, starting
            // with the even style.
            bool even = true;
            foreach (cDocumentTaxSummary tax in listDocumentTaxes)
            {
                HtmlTableRow newTaxRow = HTMLTools.CreateNewRow(even);
                even = !even;
                HTMLTools.AddCell(newTaxRow, "cDocumentIssueDocumentInfoTaxesValuesDetailsTaxFee", tax.DesignationWithTaxInformation, "center");
                // Amounts are formatted with the decimals of the document's currency, for example
                // 2 decimals turns 15.5 into the format for 15.50.
                HTMLTools.AddCell(newTaxRow, "cDocumentIssueDocumentInfoTaxesValuesDetailsTotalWithoutTaxesAffected", tax.TotalAffected.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals)), "right");
                HTMLTools.AddCell(newTaxRow, "cDocumentIssueDocumentInfoTaxesValuesDetailsTaxFeeTotal", tax.Total.ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals)), "right");

                TABLETaxesValues.Rows.Add(newTaxRow);
            }
            // An empty summary list sums to 0, so the label still shows a formatted zero.
            lblTaxesValuesTotalValue.Text = listDocumentTaxes.Sum(t => t.Total).ToString(Global.GetValueStringFormat(this.DocumentForeign.DocumentCurrency.DocumentDecimals));
        }

        /// <summary>
        /// Lists the informative taxes of the stored document in TABLEInformativeTaxes, with
        /// amounts shown in the local currency's decimals.
        /// </summary>
        private void DrawTableWithInformativeTaxes()
        {
            // Single throws unless exactly one currency matches the configured local currency ID.
            Currency localCurrency = this.CompanyDatabase.Currencies.Single(c => c.ID == generalConfiguration.LocalCurrencyID);
            char? firstApplyOrderOfDirectTax = null;
            bool even = true;
            List<cDocumentTaxSummary> DocumentTaxesSummary = new Web.BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration).GetDocumentTaxesSummary(this.DocumentHeader.ID,
                                                                                                                                                               false,
                                                                                                                                                               (eTaxBehavior)Convert.ToByte(ddlTaxesValuesType.SelectedValue),
                                                                                                                                                               new List<eTaxFeeType>() { eTaxFeeType.Informative },
                                                                                                                                                               ref firstApplyOrderOfDirectTax);
            // The inner join with TaxFees orders rows by the fee's ApplyOrder and then by summary
            // ID. A summary whose TaxFeeID has no matching TaxFee is left out of the table.
            foreach (var tax in (from ts in DocumentTaxesSummary
                                 join tf in CompanyDatabase.TaxFees on ts.TaxFeeID equals tf.ID
                                 orderby tf.ApplyOrder, ts.ID
                                 select ts))
            {
                HtmlTableRow newTaxRow = HTMLTools.CreateNewRow(even);
                even = !even;
                HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeDesignationCell", tax.TaxFeeDesignation, "left");
                HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateDesignationCell", tax.TaxFeeRateDesignation, "left");
                HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateUnitDesignationCell", tax.TaxFeeRateUnitDesignation, "center");

                // Quantity-based rates show the unit amount, the quantity and their product. Every
                // other calculation type shows only the fixed amount as the total.
                if (tax.TaxFeeRateCalculationType == eTaxFeeRateCalculationType.MultiplyQuantity)
                {
                    // The unit amount always uses 4 decimals, independent of the currency.
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateValueCell", tax.FixedAmount.ToString(Global.GetValueStringFormat(4)), "right");
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateQuantityCell", Global.GetFormatedValue(tax.TotalQuantityInBaseUnit, generalConfiguration.QuantityNumberOfDecimals, true), "right");

                    // TotalQuantityInBaseUnit must have a value here, or .Value throws. For
                    // example, a quantity of 12.5 and a fixed amount of 0.2000 give 2.5, shown as
                    // 2.50 for a currency with 2 decimals.
                    var rateTotal = (decimal)tax.TotalQuantityInBaseUnit.Value * tax.FixedAmount;
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateTotalCell", Global.GetFormatedValue(rateTotal, localCurrency.DocumentDecimals, true), "right");
                }
                else
                {
                    // Empty value and quantity cells keep the column count equal to the
                    // quantity-based rows.
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateValueCell", "", "right");
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateQuantityCell", "", "right");
                    HTMLTools.AddCell(newTaxRow, "cDocumentInformativeTaxFeeRateTotalCell", Global.GetFormatedValue(tax.FixedAmount, localCurrency.DocumentDecimals, true), "right");
                }

                TABLEInformativeTaxes.Rows.Add(newTaxRow);
            }
        }

        private void DrawTableTaxesDefinition()
        {
            // The exemption and reversion definition lists go to separate tables through the same
            // row builder.
            DrawTaxTable(TaxDefinitions.listTaxFeeExemption, ref TABLETaxFeeExemption);
            DrawTaxTable(TaxDefinitions.listTaxFeeReversion, ref TABLETaxReversion);
        }

        /// <summary>
        /// Adds one row per tax definition, each holding that definition's ddlTax control.
        /// </summary>
        private void DrawTaxTable(List<cTaxDefinition> listTax, ref HtmlTable Table)
        {
            bool even = true;
            foreach (cTaxDefinition tax in listTax)
            {
                HtmlTableRow newTaxRow = HTMLTools.CreateNewRow(even);
                even = !even;
                // The cell hosts the definition's own ddlTax control, and the object AddCell
                // returns gets the cTaxFeeHeader class.
                HTMLTools.AddCell(newTaxRow, "", "center", tax.ddlTax).Attributes.Add("class", "cTaxFeeHeader");
                Table.Rows.Add(newTaxRow);
            }
        }

        /// <summary>
        /// Places each custom content's existing label and input controls into TABLECustomContent,
        /// one row per content; with no contents nothing is added.
        /// </summary>
        private void DrawTableWithCustomContent()
        {
            if (CustomContents != null && CustomContents.List.Any())
            {
                foreach (cCustomContent content in CustomContents.List)
                {
                    HtmlTableRow row = new HtmlTableRow();
                    HtmlTableCell cellCaption = new HtmlTableCell();
                    cellCaption.Controls.Add(content.lblField);
                    row.Cells.Add(cellCaption);

                    HtmlTableCell cellField = new HtmlTableCell();
                    // Value type 3 gets the checkbox control, and every other value type gets the
                    // text box.
                    if (content.CustomContent.ValueType != 3)
                    {
                        cellField.Controls.Add(content.txtField);
                    }
                    else
                    {
                        cellField.Controls.Add(content.cbField);
                    }
                    row.Cells.Add(cellField);
                    TABLECustomContent.Rows.Add(row);
                }
            }
        }

        #region TAInformation tab events

        /// <summary>
        /// Re-reads the tax-authority record from the database and rebinds the tab.
        /// </summary>
        protected void lbRefreshTransportDocumentIdentification_Click(object sender, EventArgs e)
        {
            // Reset first so that, when no record exists for the document, the tab binds against
            // null instead of a stale record.
            this.DocumentHeaderTAInformation = null;
            var queryTAInfo = from dhtai in this.CompanyDatabase.DocumentHeaderTAInformations
                              where dhtai.DocumentHeaderID == this.DocumentHeader.ID
                              select dhtai;
            if (queryTAInfo.Any())
            {
                this.DocumentHeaderTAInformation = queryTAInfo.First();
            }
            this.BindFormTransportTabTAInformation();
        }

        /// <summary>
        /// Fills the load fields from the selected warehouse vehicle, or clears them for manual
        /// entry when the selected value is "0".
        /// </summary>
        protected void ddlLoadVehicleLicensePlate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int? loadCountryID = null;

            // All load fields and the country validator are reset up front, so a vehicle without
            // data, or the "0" choice, leaves them empty and valid.
            this.txtLoadAddress.Text = "";
            this.txtLoadLocation.Text = "";
            this.txtLoadZipCode.Text = "";
            this.cvLoadCountryCode.IsValid = true;
            this.txtLoadCountryCode.Text = "";
            this.lblLoadCountryDesignation.Text = "";
            if (ddlLoadVehicleLicensePlate.SelectedValue != "0")
            {
                // The selected plate text is copied into the text box, which is hidden for any
                // value other than "0" by the last statement.
                this.txtLoadVehicleLicensePlate.Text = ddlLoadVehicleLicensePlate.SelectedItem.Text;

                // SingleOrDefault gives null when no vehicle matches and throws if more than one
                // does.
                WarehouseVehicle warehouseVehicle = this.CompanyDatabase.WarehouseVehicles.Where(wv => wv.ID == Convert.ToInt32(ddlLoadVehicleLicensePlate.SelectedValue)).SingleOrDefault();

                if (warehouseVehicle != null)
                {
                    this.txtLoadAddress.Text = warehouseVehicle.LoadAddress;
                    this.txtLoadLocation.Text = warehouseVehicle.LoadLocation;
                    this.txtLoadZipCode.Text = warehouseVehicle.LoadZipCode;
                    loadCountryID = warehouseVehicle.LoadCountryID;
                }
            }

            // The country code and designation are filled only when the vehicle had a country and
            // that country still exists.
            if (loadCountryID.HasValue)
            {
                Country loadCountry = this.CompanyDatabase.Countries.Where(c => c.ID == loadCountryID).FirstOrDefault();

                if (loadCountry != null)
                {
                    txtLoadCountryCode.Text = loadCountry.Code;
                    lblLoadCountryDesignation.Text = loadCountry.Designation;
                }
            }


            // The free-text plate box is visible only for "0", the manual-entry choice.
            this.txtLoadVehicleLicensePlate.Visible = ddlLoadVehicleLicensePlate.SelectedValue == "0";
        }

        /// <summary>
        /// Fills the unload address fields from the selected entry, where "-1" and "0" both use the
        /// address stored on the document header and any other value is an EntityAddresses ID.
        /// </summary>
        protected void ddlUnloadEntityAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 stands for no country found, so the country lookup below is skipped.
            int UnloadCountryID = -1;
            cvUnloadCountryCode.IsValid = true;
            txtUnloadCountryCode.Text = "";
            lblUnloadCountryDesignation.Text = "";
            if (ddlUnloadEntityAddress.SelectedValue == "-1")
            {
                this.txtUnloadAddress.Text = DocumentHeader.EntityAddress;
                this.txtUnloadZipCode.Text = DocumentHeader.EntityZipCode;
                this.txtUnloadLocation.Text = DocumentHeader.EntityLocation;
                // The cast requires EntityCountryID to have a value; a null throws.
                UnloadCountryID = (int)DocumentHeader.EntityCountryID;
            }
            else if (ddlUnloadEntityAddress.SelectedValue == "0")
            {
                this.txtUnloadAddress.Text = DocumentHeader.EntityAddress;
                this.txtUnloadZipCode.Text = DocumentHeader.EntityZipCode;
                this.txtUnloadLocation.Text = DocumentHeader.EntityLocation;
                UnloadCountryID = (int)DocumentHeader.EntityCountryID;
            }
            else
            {
                // A missing address row leaves the address text boxes unchanged and skips the
                // country lookup.
                var entityAddress = this.CompanyDatabase.EntityAddresses.Where(ea => ea.ID == Convert.ToInt32(ddlUnloadEntityAddress.SelectedValue));

                if (entityAddress.Any())
                {
                    var entityAddressFirst = entityAddress.First();
                    this.txtUnloadAddress.Text = entityAddressFirst.Address;
                    this.txtUnloadZipCode.Text = entityAddressFirst.ZipCode;
                    this.txtUnloadLocation.Text = entityAddressFirst.Location;
                    UnloadCountryID = (int)entityAddressFirst.CountryID;
                }
            }

            if (UnloadCountryID != -1)
            {
                Country UnloadCountry = this.CompanyDatabase.Countries.Where(c => c.ID == UnloadCountryID).FirstOrDefault();

                if (UnloadCountry != null)
                {
                    txtUnloadCountryCode.Text = UnloadCountry.Code;
                    lblUnloadCountryDesignation.Text = UnloadCountry.Designation;
                }
            }
        }
        #endregion TAInformation tab events

        /// <summary>
        /// Routes button commands by name to their handlers; an unknown command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                default:
                    break;
                case "EntityViewFile":
                    // The entity window opens only when the document has an entity; it is sized
                    // 700 by 450 and opens as a dialog.
                    if (this.DocumentHeader.EntityID.HasValue)
                    {
                        this.Window.Open("EntityEdit",
                                         "|EntityEditTitle",
                                         string.Format("{0}EntityEdit.aspx?id={1}&calledFromDocumentIssue=1", CurrentSession.Path.HTTP.MFiles, this.DocumentHeader.EntityID),
                                         700,
                                         450,
                                         cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }
                    break;
                case "EntityViewCurrentAccount":
                    // The current-account window title is built from the entity name, and the URL
                    // asks that page not to open documents.
                    if (this.DocumentHeader.EntityID.HasValue)
                    {
                        this.Window.Open("EntityCurrentAccountEdit",
                                         Resource.GetFormatedString("EntityCurrentAccountEdit", this.DocumentHeader.EntityName),
                                         string.Format("{0}EntityCurrentAccountEdit.aspx?id={1}&preventOpeningDocs=1", CurrentSession.Path.HTTP.MTransactions, this.DocumentHeader.EntityID),
                                         900,
                                         430,
                                         cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }
                    break;
                case "EntityViewSendDocumentByEmail":
                    SendDocumentByEmail();
                    break;
                case "CheckTaxPayerID":
                    CheckTaxPayerID();
                    break;
                case "TAInformationCommunicateDocument":
                    AskConfirmationToCommunicateDocument();
                    break;
                case "EntityRefreshElectronicDocumentStatusInfo":
                    RefreshElectronicDocumentStatusInfo();
                    break;
                case "ElectronicPaymentNewReference":
                    ElectronicPaymentNewReference();
                    break;
                case "CVInformationUpdate":
                    UpdateCapeVerdeInformation();
                    break;
                case "Confirm":
                    ValidateTAInformationBeforeConfirming();
                    break;
            }
        }

        /// <summary>
        /// Opens the tax payer ID check window for the entity's tax ID, or shows a warning when the
        /// ID is empty or yields no code.
        /// </summary>
        private void CheckTaxPayerID()
        {
            string taxPayerCountryCode = "";
            string taxPayerCode = "";
            if (!string.IsNullOrEmpty(txtEntityTaxPayerID.Text))
            {
                // Splits the entered ID into a country prefix and a code. The country then falls
                // back first to the entity's country code box and second to the company's country.
                Global.ParseVATNumber(txtEntityTaxPayerID.Text, out taxPayerCountryCode, out taxPayerCode);
                if (string.IsNullOrEmpty(taxPayerCountryCode))
                {
                    taxPayerCountryCode = txtEntityCountryCode.Text;
                }
                if (string.IsNullOrEmpty(taxPayerCountryCode))
                {
                    var query = this.CompanyDatabase.Countries.Where(c => c.ID == this.CurrentSession.Company.CountryID);

                    if (query.Any())
                    {
                        taxPayerCountryCode = query.First().Code;
                    }
                }

                // Only a non-empty parsed code opens the window; both values are URL-encoded and
                // the page's operation parameters are appended.
                if (!string.IsNullOrEmpty(taxPayerCode))
                {
                    this.Window.Open("EntityCheckTaxPayerID",
                                     Resource.GetString("EntityCheckTaxPayerIDWindowTitle"),
                                     string.Format("{0}EntityCheckTaxPayerID.aspx?CountryCode={1}&TaxPayerID={2}{3}",
                                                   CurrentSession.Path.HTTP.MFiles,
                                                   Server.UrlEncode(taxPayerCountryCode),
                                                   Server.UrlEncode(taxPayerCode),
                                                   this.GetPageOperationURLParameters("&")),
                                     480,
                                     210,
                                     cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                }
                else
                {
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerID"), false);
                }
            }
            else
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityTaxPayerIDNotDefined"), false);
            }
        }

        /// <summary>
        /// Validates and saves the transport data, then asks the user to confirm the communication.
        /// </summary>
        private void AskConfirmationToCommunicateDocument()
        {
            // Without a configured transport user and password, the user only sees a configuration
            // error and nothing is saved.
            if (generalConfiguration.TATransportUser.HasValue && !string.IsNullOrEmpty(generalConfiguration.TATransportPassword))
            {
                Country loadCountry = null;
                Country unloadCountry = null;
                DateTime? loadDateTime = null;
                DateTime? unloadEstimatedArrivalDateTime = null;

                // Invalid load or unload data stops here, before anything is saved or asked.
                if (!ValidateLoadAndUnloadInformation(out loadCountry, out unloadCountry, out loadDateTime, out unloadEstimatedArrivalDateTime))
                {
                    return;
                }

                // Saving happens before the question, so the transport data stays saved even if
                // the user answers No.
                SaveTransportInformation(loadCountry, unloadCountry, loadDateTime, unloadEstimatedArrivalDateTime);

                string msgText;
                // The deleted-status wording applies only when a code already exists, the document
                // is deleted and the deletion has not yet been communicated; every other case uses
                // the general wording.
                if (this.DocumentHeaderTAInformation != null && !string.IsNullOrEmpty(this.DocumentHeaderTAInformation.TADocCodeID) && this.DocumentHeader.IsDeleted)
                {
                    if (!this.DocumentHeaderTAInformation.WasDeletedStatusCommunicated.GetValueOrDefault())
                    {
                        msgText = Resource.GetString("DocumentIssueInfoConfirmCommunicateDocumentDeletedStatus");
                    }
                    else
                    {
                        msgText = Resource.GetString("DocumentIssueInfoConfirmCommunicateDocument");
                    }
                }
                else
                {
                    msgText = Resource.GetString("DocumentIssueInfoConfirmCommunicateDocument");
                }

                // The Yes response is tied to the lbConfirmToCommunicateDocument control, whose
                // click handler starts the communication.
                MessageBox.Show(this,
                                "DocumentIssueInfoConfirmCommunicateDocument",
                                "",
                                msgText,
                                "",
                                MessageBox.eButtons.YesNo,
                                MessageBox.eIcon.Warning,
                                false,
                                new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmToCommunicateDocument) },
                                false);
            }
            else
            {
                MessageBox.Show(this,
                                "DocumentIssueInfoTransportConfigurationIsIncomplete",
                                "",
                                Resource.GetString("TributaryAuthorityDocumentCommunicationErrorConfigurationIsIncomplete"),
                                "",
                                MessageBox.eButtons.OK,
                                MessageBox.eIcon.Error);
            }
        }

        /// <summary>
        /// Shows the progress box on the client and runs the communication on a separate thread, so
        /// the request is not held for the whole retry loop.
        /// </summary>
        protected void lbConfirmToCommunicateDocument_Click(object sender, EventArgs e)
        {
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), "Confirm"), true);
            Global.CallMethodInANewThread(CommunicateDocumentThread);
        }

        /// <summary>
        /// Communicates the document to the tax authority with retries, reports each attempt
        /// through ProgressBox, and stores a freshly loaded header in the session.
        /// </summary>
        private void CommunicateDocumentThread()
        {
            string msgEnded = "";
            string msgRunning = "";
            // The messages are chosen by the same rule as the confirmation text in
            // AskConfirmationToCommunicateDocument.
            if (this.DocumentHeaderTAInformation != null && !string.IsNullOrEmpty(this.DocumentHeaderTAInformation.TADocCodeID) && this.DocumentHeader.IsDeleted)
            {
                if (!this.DocumentHeaderTAInformation.WasDeletedStatusCommunicated.GetValueOrDefault())
                {
                    msgRunning = Resource.GetString("CommunicatingDocumentDeletedStatus");
                    msgEnded = Resource.GetString("DocumentDeletedStatusCommunicatedSuccessfully");
                }
                else
                {
                    msgRunning = Resource.GetString("TransportDocumentGettingIdentification");
                    msgEnded = Resource.GetString("DocumentIdentificationCodeRetrievedSuccessfully");
                }
            }
            else
            {
                msgRunning = Resource.GetString("TransportDocumentGettingIdentification");
                msgEnded = Resource.GetString("DocumentIdentificationCodeRetrievedSuccessfully");
            }

            BFImportExport.cTACommunicationResult communicationResult = null;

            // The do-while always makes at least one attempt. With TATransportNumberOfTriesToSend
            // set to 3, attempts 1, 2 and 3 run, and the counter then reaches 4 and stops the
            // loop. It also stops as soon as a call succeeds or the result's CanTryAgain returns
            // false.
            int numberOfTries = 1;
            do
            {
                // Reports the current attempt against the configured maximum and passes the client
                // script to run when the box ends.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, generalConfiguration.TATransportNumberOfTriesToSend, numberOfTries, msgRunning, false, false, "RefreshTransportDocumentIdentification();");
                Action<string> LogAction = null;
                // A null LogAction means the communication is not logged; when operation logging
                // covers tax-authority communication, entries go to the disk log under the company
                // number.
                if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.TributaryAuthorityCommunication))
                {
                    LogAction = (content) => { BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content); };
                }
                communicationResult = bfImportExport.TACommunicateDocument(eTACommunicationType.Imediat, CurrentSession.Company, this.DocumentHeader, this.Resource, LogAction);
                numberOfTries++;
            } while (communicationResult.Success == false && (numberOfTries <= generalConfiguration.TATransportNumberOfTriesToSend && communicationResult.CanTryAgain()));

            if (communicationResult.Success)
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, -1, -1, msgEnded, "", false, false);
            }
            else
            {
                // On failure the extended error is attached to the progress box and shown without
                // the user asking. It is also written to LogTools when it has content.
                var progressBox = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Resource.GetString("TributaryAuthorityDocumentCommunicationError"), communicationResult.ErrorMessageExtended, false, false);
                progressBox.ShowExtendedAutomatically = true;

                if (communicationResult.ErrorMessageExtended.HasContent())
                {
                    this.LogTools.Add(LogTools.eType.Warning, Resource.GetString("TributaryAuthorityDocumentsCommunication"), Resource.GetString("TributaryAuthorityDocumentCommunicationError") + "<br /><br />" + communicationResult.ErrorMessageExtended);
                }
            }

            // Replaces Session["Document"] with the header as now stored, including any state the
            // communication changed; if no row is found, the session value is left as it was.
            var queryDocumentHeader = from dh in this.CompanyDatabase.DocumentHeaders
                                      where dh.ID == this.DocumentHeader.ID
                                      select dh;
            if (queryDocumentHeader.Any())
            {
                this.Session["Document"] = queryDocumentHeader.First();
            }
        }

        /// <summary>
        /// Asks for confirmation before emailing the document, tying Yes to lbSendDocumentByEmail;
        /// a document without an entity gets no prompt.
        /// </summary>
        private void SendDocumentByEmail()
        {
            if (this.DocumentHeader.Entity != null)
            {
                MessageBox.Show(this,
                                "DocumentIssueInfoConfirmSendingDocumentByEmail",
                                "",
                                Resource.GetString("DocumentIssueInfoConfirmSendingDocumentByEmail"),
                                "",
                                MessageBox.eButtons.YesNo,
                                MessageBox.eIcon.Question,
                                false,
                                new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbSendDocumentByEmail) },
                                false);
            }
        }
    }
}
