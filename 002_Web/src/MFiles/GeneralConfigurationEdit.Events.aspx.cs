/*
 * Handles events for the general configuration edit page and supplies the helpers those events
 * use. Control changes toggle dependent rows and inputs, and rebuild dependent dropdowns while
 * restoring the previous selection. Typed article and payment condition codes are resolved into
 * designation labels, and the lookup result sets the matching custom validator. In SaaS mode,
 * confirming the form first asks about a tax payer ID change, and the Yes and No link buttons call
 * ConfirmForm with true or false. ValidateChangeOnVisibleSalePrices lists records that would point
 * at sale prices no longer visible after the count is reduced.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using System.ServiceModel;

    using DorneTia;
    using Menu = DorneTia.Menu;

    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        /// <summary>
        /// Clears the label, then shows the designation of the first payment condition whose code
        /// matches exactly. It returns false only when a non-empty code has no match. A null or
        /// empty code leaves the label blank and returns true, so an empty field counts as valid.
        /// UpdateDesignationsFromCode assigns the result straight to a custom validator's IsValid.
        /// </summary>
        private bool SetPaymentConditionDesignationFromCode(string Code, ref Label lblDesignation)
        {
            // The label is cleared before the lookup so an old designation never stays next to an
            // empty or unknown code.
            lblDesignation.Text = "";

            if (!string.IsNullOrEmpty(Code))
            {
                var paymentConditions = from pc in CompanyDatabase.PaymentConditions
                                        where pc.PaymentConditionCode == Code
                                        select pc;

                // Any and First each run the query. With duplicate codes, whichever row First
                // returns supplies the designation, since the query has no ordering.
                if (paymentConditions.Any())
                {
                    lblDesignation.Text = paymentConditions.First().Designation;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Works the same way as the payment condition lookup, but against articles. An empty code
        /// is valid, an unknown non-empty code returns false, and a match shows its designation.
        /// </summary>
        private bool SetArticleDesignationFromCode(string Code, ref Label lblDesignation)
        {
            lblDesignation.Text = "";

            if (!string.IsNullOrEmpty(Code))
            {
                var articles = from a in CompanyDatabase.Articles
                               where a.ArticleCode == Code
                               select a;

                if (articles.Any())
                {
                    lblDesignation.Text = articles.First().Designation;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Refreshes every designation label from the codes now in the text boxes, and marks each
        /// of the four custom validators valid or invalid from its lookup. In SaaS mode it first
        /// runs the country code change handler with null sender and arguments, so that handler
        /// must not rely on them.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
            {
                txtCountryCode_TextChanged(null, null);
            }

            cvDescriptiveArticleCode.IsValid = SetArticleDesignationFromCode(txtDescriptiveArticleCode.Text,
                                                                             ref lblDescriptiveArticleDesignation);

            cvPOSTipExportArticleCode.IsValid = SetArticleDesignationFromCode(txtPOSTipExportArticleCode.Text,
                                                                              ref lblPOSTipExportArticleDesignation);

            cvCustomerPaymentConditionCode.IsValid = SetPaymentConditionDesignationFromCode(txtCustomerPaymentConditionCode.Text,
                                                                                          ref lblCustomerPaymentConditionDesignation);

            cvSupplierPaymentConditionCode.IsValid = SetPaymentConditionDesignationFromCode(txtSupplierPaymentConditionCode.Text,
                                                                                          ref lblSupplierPaymentConditionDesignation);
        }

        /// <summary>
        /// Only the "Confirm" command does anything; other commands are ignored. In SaaS mode with
        /// a tax payer ID different from the registered one, a Yes/No/Cancel box maps Yes and No to
        /// the two link buttons whose click handlers below call ConfirmForm with true and false. No
        /// action is mapped to Cancel.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS &&
                    txtTaxPayerID.Text != CurrentSession.ApplicationInfo.Registration.TaxPayerID)
                {
                    MessageBox.Show(this, "CompanyConfirmChangingTaxPayerID", "", Resource.GetString("CompanyConfirmChangingTaxPayerID"),
                                    "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Warning,
                                    false, new List<MessageBox.cResponseAction>
                                           {
                                               new MessageBox.cResponseAction(MessageBox.eButton.Yes,
                                                                              lbConfirmAndChangeTaxPayerID),
                                               new MessageBox.cResponseAction(MessageBox.eButton.No,
                                                                              lbConfirmButDontChangeTaxPayerID)
                                           },
                                    false, true, 0, 0);
                }
                else
                {
                    // Outside SaaS, or when the ID is unchanged, the form is confirmed at once
                    // with the same argument the Yes answer uses.
                    ConfirmForm(true);
                }
            }
        }

        /// <summary>
        /// The percentage box is enabled and its up-down control shown only while the box is
        /// checked. Unchecking hides and disables it but does not clear the typed value.
        /// </summary>
        protected void cbWorksWithRetemptionAtSource_CheckedChanged(object sender, EventArgs e)
        {
            txtRetemptionAtSourcePercentage.Enabled = cbWorksWithRetemptionAtSource.Checked;
            wucNUDRetemptionAtSourcePercentage.Visible = cbWorksWithRetemptionAtSource.Checked;
        }

        protected void ddlDocumentTotalsRoundingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both rounding mode rows are shown only when rounding after each detail (the price
            // without taxes is rounded, then the VAT applied). They compare against the byte
            // value as text, because list values are stored as strings.
            TRRoundingModeOnDocumentsWithPricesWithTaxesExcluded.Visible = ddlDocumentTotalsRoundingType.SelectedValue == ((byte)eDocumentTotalsRoundingType.AfterEachDetail).ToString();
            TRRoundingModeOnDocumentsWithPricesWithTaxesIncluded.Visible = ddlDocumentTotalsRoundingType.SelectedValue == ((byte)eDocumentTotalsRoundingType.AfterEachDetail).ToString();
        }
        /// <summary>
        /// Rebuilds the report type list from the chosen end-of-day type. Terminal is always
        /// offered. ServiceZone is added for DefinedByServiceZone and ManualByServiceZone, and
        /// General only for ManualGeneral. For example, switching from ManualGeneral with General
        /// selected to DefinedByServiceZone leaves only Terminal and ServiceZone, so the old
        /// General value is no longer among the items when it is reapplied.
        /// </summary>
        protected void ddlEndOfDayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing was selected, because every real item value comes from a byte and
            // is never negative.
            int endOfDayReportSelectedValue = -1;

            // Convert.ToByte throws on an empty or non-numeric string, so this dropdown must hold
            // a numeric selection whenever the handler runs.
            eGeneralConfigurationEndOfDayType globalEndOfDayType = (eGeneralConfigurationEndOfDayType)(Convert.ToByte(ddlEndOfDayType.SelectedValue));

            if (ddlEndOfDayReportType.SelectedIndex >= 0)
            {
                // The old selection is read before the items are cleared, since clearing drops it.
                endOfDayReportSelectedValue = Convert.ToInt32(ddlEndOfDayReportType.SelectedValue);
            }

            ddlEndOfDayReportType.Items.Clear();

            ddlEndOfDayReportType.Items.Add(new ListItem(Resource.GetString("EndOfDayReportTypeTerminal"), ((byte)eEndOfDayReportType.Terminal).ToString()));
           
            if (globalEndOfDayType == eGeneralConfigurationEndOfDayType.DefinedByServiceZone ||
                globalEndOfDayType == eGeneralConfigurationEndOfDayType.ManualByServiceZone)
            {
                ddlEndOfDayReportType.Items.Add(new ListItem(Resource.GetString("EndOfDayReportTypeServiceZone"), ((byte)eEndOfDayReportType.ServiceZone).ToString()));
            }

            if (globalEndOfDayType == eGeneralConfigurationEndOfDayType.ManualGeneral)
            {
                ddlEndOfDayReportType.Items.Add(new ListItem(Resource.GetString("EndOfDayReportTypeGeneral"), ((byte)eEndOfDayReportType.General).ToString()));
            }

            if (endOfDayReportSelectedValue >= 0)
            {
                Global.SetSafeDropdownDecimalValue(ref ddlEndOfDayReportType, endOfDayReportSelectedValue);
            }

            // Called directly after the rebuild so the individual reports row follows the new
            // selection. The rebuilt list always holds at least the Terminal item.
            ddlEndOfDayReportType_SelectedIndexChanged(null, null);

            // The row is hidden for Automatic, but the report type list is still rebuilt above, so
            // its value stays consistent.
            TREndOfDayReportType.Visible = globalEndOfDayType != eGeneralConfigurationEndOfDayType.Automatic;
        }
        /// <summary>
        /// The individual reports row shows only when the end-of-day type is not Automatic and the
        /// report type is not Terminal, that is, when ServiceZone or General is chosen.
        /// </summary>
        protected void ddlEndOfDayReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TREndOfDayPrintIndividualReports.Visible = Convert.ToByte(ddlEndOfDayType.SelectedValue) != ((byte)eGeneralConfigurationEndOfDayType.Automatic) &&
                                                        Convert.ToByte(ddlEndOfDayReportType.SelectedValue) != ((byte)eEndOfDayReportType.Terminal);
        }
        /// <summary>
        /// Opens the custom content list in a 500 by 400 window, filtered by the numeric UsedIn
        /// value for customer documents. The page operation parameters are appended with a leading
        /// "&amp;", and the window title is formatted with the text box's current content.
        /// </summary>
        protected void ibCustomContentUsedInCustomerDocuments_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("CustomContentForCustomerDocuments",
                        string.Format(Resource.GetString("CustomContentForCustomerDocumentsEdit"), txtCustomContentUsedInCustomerDocuments.Text),
                        CurrentSession.Path.HTTP.MFiles + "CustomContentList.aspx?UsedIn=" + (byte)eCustomContentUsedIn.CustomerDocuments + GetPageOperationURLParameters("&"),
                        500, 400);
        }

        /// <summary>
        /// Does the same as the customer documents button, but with the customer orders UsedIn
        /// value, window name and title resource.
        /// </summary>
        protected void ibCustomContentUsedInCustomerOrders_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("CustomContentForCustomerOrders",
                        string.Format(Resource.GetString("CustomContentForCustomerOrdersEdit"), txtCustomContentUsedInCustomerOrders.Text),
                        CurrentSession.Path.HTTP.MFiles + "CustomContentList.aspx?UsedIn=" + (byte)eCustomContentUsedIn.CustomerOrders + GetPageOperationURLParameters("&"),
                        500, 400);
        }

        /// <summary>
        /// Does the same for supplier documents, with its own UsedIn value, window name and title.
        /// </summary>
        protected void ibCustomContentUsedInSupplierDocuments_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("CustomContentForSupplierDocuments",
                        string.Format(Resource.GetString("CustomContentForSupplierDocumentsEdit"), txtCustomContentUsedInSupplierDocuments.Text),
                        CurrentSession.Path.HTTP.MFiles + "CustomContentList.aspx?UsedIn=" + (byte)eCustomContentUsedIn.SupplierDocuments + GetPageOperationURLParameters("&"),
                        500, 400);
        }

        /// <summary>
        /// Does the same for supplier orders, with its own UsedIn value, window name and title.
        /// </summary>
        protected void ibCustomContentUsedInSupplierOrders_Click(object sender, ImageClickEventArgs e)
        {
            Window.Open("CustomContentForSupplierOrders",
                        string.Format(Resource.GetString("CustomContentForSupplierOrdersEdit"), txtCustomContentUsedInSupplierOrders.Text),
                        CurrentSession.Path.HTTP.MFiles + "CustomContentList.aspx?UsedIn=" + (byte)eCustomContentUsedIn.SupplierOrders + GetPageOperationURLParameters("&"),
                        500, 400);
        }

        /// <summary>
        /// The visible sale price count drives the three price type lists, so each is rebuilt to
        /// offer only the price types allowed by the new count.
        /// </summary>
        protected void ddlVisibleSalePrices_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCompositionPriceCostCalculationType();
            RefreshCompositionSalePriceType();
            RefreshPriceType();
        }
        /// <summary>
        /// Reads the current selection, clears the list, and passes the visible count and two
        /// format strings to FillWithPriceTypes. It then appends four fixed entries, average cost,
        /// average sale, gross cost and net cost, and reapplies the earlier selection if there was
        /// one.
        /// </summary>
        private void RefreshCompositionPriceCostCalculationType()
        {
            ePriceTypeOnComposition? selectedValue = null;
            if (ddlCompositionPriceCostCalculationType.SelectedIndex >= 0)
            {
                // The value is parsed before Items.Clear, which would lose the selection.
                selectedValue = (ePriceTypeOnComposition)(Convert.ToByte(ddlCompositionPriceCostCalculationType.SelectedValue));
            }

            ddlCompositionPriceCostCalculationType.Items.Clear();

            FillWithPriceTypes<ePriceTypeOnComposition>(Convert.ToByte(ddlVisibleSalePrices.SelectedValue), ref ddlCompositionPriceCostCalculationType, "SalesPrice{0}", "PriceTypeOnCompositionSalesPrice{0}");
            ddlCompositionPriceCostCalculationType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionAverageCostPrice"), ((byte)ePriceTypeOnComposition.AverageCostPrice).ToString()));
            ddlCompositionPriceCostCalculationType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionAverageSalePrice"), ((byte)ePriceTypeOnComposition.AverageSalePrice).ToString()));
            ddlCompositionPriceCostCalculationType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionGrossCostPrice"), ((byte)ePriceTypeOnComposition.GrossCostPrice).ToString()));
            ddlCompositionPriceCostCalculationType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionNetCostPrice"), ((byte)ePriceTypeOnComposition.NetCostPrice).ToString()));

            if (selectedValue != null)
            {
                // Casting the nullable enum to byte would throw on null, which the check above
                // prevents. The byte is widened to int for the helper's parameter.
                Global.SetSafeDropdownValue(ref ddlCompositionPriceCostCalculationType, (int)(byte)selectedValue);
            }
        }
        /// <summary>
        /// Rebuilds the composition sale price list with the same options and order as the cost
        /// calculation list, and keeps its previous selection when there was one.
        /// </summary>
        private void RefreshCompositionSalePriceType()
        {
            ePriceTypeOnComposition? selectedValue = null;
            if (ddlCompositionSalePriceType.SelectedIndex >= 0)
            {
                selectedValue = (ePriceTypeOnComposition)(Convert.ToByte(ddlCompositionSalePriceType.SelectedValue));
            }

            ddlCompositionSalePriceType.Items.Clear();

            FillWithPriceTypes<ePriceTypeOnComposition>(Convert.ToByte(ddlVisibleSalePrices.SelectedValue), ref ddlCompositionSalePriceType, "SalesPrice{0}", "PriceTypeOnCompositionSalesPrice{0}");
            ddlCompositionSalePriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionAverageCostPrice"), ((byte)ePriceTypeOnComposition.AverageCostPrice).ToString()));
            ddlCompositionSalePriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionAverageSalePrice"), ((byte)ePriceTypeOnComposition.AverageSalePrice).ToString()));
            ddlCompositionSalePriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionGrossCostPrice"), ((byte)ePriceTypeOnComposition.GrossCostPrice).ToString()));
            ddlCompositionSalePriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeOnCompositionNetCostPrice"), ((byte)ePriceTypeOnComposition.NetCostPrice).ToString()));

            if (selectedValue != null)
            {
                Global.SetSafeDropdownValue(ref ddlCompositionSalePriceType, (int)(byte)selectedValue);
            }
        }
        /// <summary>
        /// UseLast is added first, so it is the first item. The price types follow, built with the
        /// "Price{0}" formats. Unlike the composition lists, no cost based entries are added.
        /// </summary>
        private void RefreshPriceType()
        {
            eDefaultPriceType? selectedValue = null;
            if (ddlPriceType.SelectedIndex >= 0)
            {
                selectedValue = (eDefaultPriceType)(Convert.ToByte(ddlPriceType.SelectedValue));
            }

            ddlPriceType.Items.Clear();
            ddlPriceType.Items.Add(new ListItem(Resource.GetString("DefaultPriceTypeUseLast"), ((byte)eDefaultPriceType.UseLast).ToString()));
            FillWithPriceTypes<eDefaultPriceType>(Convert.ToByte(ddlVisibleSalePrices.SelectedValue), ref ddlPriceType, "Price{0}", "DefaultPriceTypePrice{0}");

            if (selectedValue != null)
            {
                Global.SetSafeDropdownValue(ref ddlPriceType, (int)(byte)selectedValue);
            }
        }
        /// <summary>
        /// The consent days box is enabled and its up-down control shown only while GDPR is
        /// applied. Unchecking keeps the typed value.
        /// </summary>
        protected void cbApplyGDPR_CheckedChanged(object sender, EventArgs e)
        {
            txtGDPRDaysValidityConsent.Enabled = cbApplyGDPR.Checked;
            wucNUDGDPRDaysValidityConsent.Visible = cbApplyGDPR.Checked;
        }
        /// <summary>
        /// Reached through the Yes answer of the tax payer ID box. ConfirmForm receives true.
        /// </summary>
        protected void lbConfirmAndChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            ConfirmForm(true);
        }
        /// <summary>
        /// Reached through the No answer. The form is still confirmed, but ConfirmForm receives
        /// false.
        /// </summary>
        protected void lbConfirmButDontChangeTaxPayerID_Click(object sender, EventArgs e)
        {
            ConfirmForm(false);
        }
        /// <summary>
        /// Copies the percentage in the generalConfiguration field to each entity flagged
        /// CanAffectRetemptionAtSource. Every change is written by the single SubmitChanges call
        /// after the loop, so one failure there leaves the batch unsaved.
        /// </summary>
        protected void lbConfirmApplyNewRetemptionAtSourcePercentageToEntities_Click(object sender, EventArgs e)
        {
            foreach (var entity in from entity in CompanyDatabase.Entities
                                   where entity.CanAffectRetemptionAtSource
                                   select entity)
            {
                entity.RetemptionAtSourcePercentage = generalConfiguration.RetemptionAtSourcePercentage;
            }
            CompanyDatabase.SubmitChanges();

            // When hfContent is "1" the main window is refreshed; any other value closes this
            // window. The decline handler below uses the same branch, so both answers end the page
            // the same way.
            if (hfContent.Value == "1")
            {
                Window.RefreshMain(false);
            }
            else
            {
                Window.Close();
            }
        }
        /// <summary>
        /// Leaves entities untouched and only refreshes the main window or closes this one, by the
        /// same hfContent rule as the apply handler.
        /// </summary>
        protected void lbDontApplyNewRetemptionAtSourcePercentageToEntities_Click(object sender, EventArgs e)
        {
            if (hfContent.Value == "1")
            {
                Window.RefreshMain(false);
            }
            else
            {
                Window.Close();
            }
        }

        /// <summary>
        /// Returns an empty string when the count stays the same or grows. Otherwise it returns an
        /// HTML fragment with one heading per affected table and an indented line per record. Code,
        /// designation and name are HTML-encoded, and the price type label comes from resources.
        /// For example, going from 5 to 3 keeps SalesPrice1 to 3 plus the five special types, so an
        /// entity on SalesPrice4 is listed as "code - name - label".
        /// </summary>
        private string ValidateChangeOnVisibleSalePrices(byte previousVisibleSalePrices, byte newVisibleSalePrices)
        {
            string strMessage = "";

            // if visible sale prices has been reduced we need to check Document Types, Entities, Promotions, Menus, Service Zones and Terminal Configurations for
            // price type references that are no longer available because of the visible sale price reduction
            if (newVisibleSalePrices < previousVisibleSalePrices)
            {
                // newVisibleSalePrices must be at most nine, the array length, or the loop below
                // indexes past the end.
                ePriceType[] priceTypes = new[]{ePriceType.SalesPrice1, ePriceType.SalesPrice2, ePriceType.SalesPrice3, ePriceType.SalesPrice4, ePriceType.SalesPrice5,
                                                ePriceType.SalesPrice6, ePriceType.SalesPrice7, ePriceType.SalesPrice8, ePriceType.SalesPrice9};

                List<int> availablePriceTypes = new List<int>();

                for (int i = 0; i < newVisibleSalePrices; i++)
                {
                    availablePriceTypes.Add((int)priceTypes[i]);
                }

                // These five price types do not depend on the visible count and stay allowed at
                // any reduction.
                availablePriceTypes.Add((int)ePriceType.DefinedOnDocumentType);
                availablePriceTypes.Add((int)ePriceType.Default);
                availablePriceTypes.Add((int)ePriceType.AverageCost);
                availablePriceTypes.Add((int)ePriceType.GrossCost);
                availablePriceTypes.Add((int)ePriceType.NetCost);

                // Contains on the local list is part of the query, so only records whose price
                // type is outside the allowed set are read.
                IQueryable<DocumentType> documentTypes = CompanyDatabase.DocumentTypes.Where(dt => !availablePriceTypes.Contains((int)dt.PriceType));

                if (documentTypes.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFileDocumentsType"));

                    // Any and this loop each run the query, so the database is queried twice for
                    // every table that has matches.
                    foreach (DocumentType documentType in documentTypes)
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1} - {2}<br />",
                                                    HttpUtility.HtmlEncode(documentType.Code), HttpUtility.HtmlEncode(documentType.Designation), GetPriceTypeResource((ePriceType)documentType.PriceType));
                    }

                    strMessage += "<br />";
                }

                IQueryable<Entity> entities = CompanyDatabase.Entities.Where(e => !availablePriceTypes.Contains((int)e.PriceType));

                if (entities.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFileEntities"));

                    // Only the first ten entities are listed, while the other tables list every
                    // match. A heading alone does not show how many entities are affected.
                    foreach (Entity entity in entities.Take(10))
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1} - {2}<br />",
                                                    HttpUtility.HtmlEncode(entity.Code), HttpUtility.HtmlEncode(entity.Name), GetPriceTypeResource((ePriceType)entity.PriceType));
                    }

                    strMessage += "<br />";
                }

                // Only price type promotions carry a meaningful price type, so other
                // promotion types are not checked even if their PriceType is out of range.
                IQueryable<Promotion> promotions = CompanyDatabase.Promotions.Where(p => p.Type == (byte)ePromotionType.PriceType &&
                                                                                         !availablePriceTypes.Contains((int)p.PriceType));

                if (promotions.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFilePromotions"));

                    foreach (Promotion promotion in promotions)
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1}<br />",
                                                    HttpUtility.HtmlEncode(promotion.Designation), GetPriceTypeResource((ePriceType)promotion.PriceType));
                    }

                    strMessage += "<br />";
                }

                IQueryable<Menu> menus = CompanyDatabase.Menus.Where(m => !availablePriceTypes.Contains((int)m.PriceType));

                if (menus.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFileMenus"));
                    foreach (Menu menu in menus)
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1}<br />",
                                                    HttpUtility.HtmlEncode(menu.Designation), GetPriceTypeResource((ePriceType)menu.PriceType));
                    }

                    strMessage += "<br />";
                }
                
                // The join yields one row per table of each zone that works with tables. Zones
                // without tables enabled are not checked.
                var serviceZones = (from sz in CompanyDatabase.ServiceZones
                                    join szt in CompanyDatabase.ServiceZoneTables on sz.ID equals szt.ServiceZoneID
                                    where sz.WorkWithTables && !availablePriceTypes.Contains((int)szt.PriceType)
                                    select new {sz.Code, sz.Designation, szt.PriceType});

                if (serviceZones.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFileServiceZones"));

                    // Distinct over code, designation and price type collapses several tables of
                    // one zone that share the same price type into one line. Different price types
                    // in one zone still give separate lines.
                    foreach (var serviceZone in serviceZones.Distinct())
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1} - {2}<br />",
                                                    HttpUtility.HtmlEncode(serviceZone.Code), HttpUtility.HtmlEncode(serviceZone.Designation), GetPriceTypeResource((ePriceType)serviceZone.PriceType));
                    }

                    strMessage += "<br />";
                }
                
                // Terminal configurations are checked like document types and are all listed.
                IQueryable<TerminalConfiguration> terminalConfigurations = CompanyDatabase.TerminalConfigurations.Where(tc => !availablePriceTypes.Contains((int)tc.PriceType));

                if(terminalConfigurations.Any())
                {
                    strMessage += string.Format("{0}<br />", Resource.GetString("MenuFileTerminalConfiguration"));

                    foreach(TerminalConfiguration terminalConfiguration in terminalConfigurations)
                    {
                        strMessage += string.Format("&nbsp;&nbsp;{0} - {1} - {2}<br />",
                                                    HttpUtility.HtmlEncode(terminalConfiguration.Code), HttpUtility.HtmlEncode(terminalConfiguration.Designation), GetPriceTypeResource((ePriceType)terminalConfiguration.PriceType));
                    }

                    strMessage += "<br />";
                }
            }

            return strMessage;
        }

        /// <summary>
        /// Maps a price type to its localized label. DefinedOnDocumentType, Default and any unknown
        /// value give an empty string. The first two are always allowed in the check above, so
        /// among its listed records only an unknown value would show a blank label.
        /// </summary>
        private string GetPriceTypeResource(ePriceType priceType)
        {
            switch (priceType)
            {
                case ePriceType.SalesPrice1:
                    return Resource.GetString("PriceTypeSalesPrice1");
                case ePriceType.SalesPrice2:
                    return Resource.GetString("PriceTypeSalesPrice2");
                case ePriceType.SalesPrice3:
                    return Resource.GetString("PriceTypeSalesPrice3");
                case ePriceType.SalesPrice4:
                    return Resource.GetString("PriceTypeSalesPrice4");
                case ePriceType.SalesPrice5:
                    return Resource.GetString("PriceTypeSalesPrice5");
                case ePriceType.AverageCost:
                    return Resource.GetString("PriceTypeAverageCostPrice");
                case ePriceType.NetCost:
                    return Resource.GetString("PriceTypeNetCostPrice");
                case ePriceType.GrossCost:
                    return Resource.GetString("PriceTypeGrossCostPrice");
                case ePriceType.SalesPrice6:
                    return Resource.GetString("PriceTypeSalesPrice6");
                case ePriceType.SalesPrice7:
                    return Resource.GetString("PriceTypeSalesPrice7");
                case ePriceType.SalesPrice8:
                    return Resource.GetString("PriceTypeSalesPrice8");
                case ePriceType.SalesPrice9:
                    return Resource.GetString("PriceTypeSalesPrice9");
                default:
                    return "";
            }
        }
    }
}
