/*
 * Builds the service zone edit page: the tab structure, warehouse lookup wiring, tooltips,
 * validators and tax list are set up on every request, while session cleanup, buttons, row
 * visibility, dropdown items and the form's data load happen only on the first request. Licence
 * options from CurrentSession.ApplicationInfo.Registration, the company's certification country
 * and generalConfiguration decide which tabs, sub-tabs and table rows exist or show. Dropdowns are
 * filled from enum values and from CompanyDatabase, using serviceZone to keep its current choices
 * listed, and only then does BindForm run. The POS tip designation text from generalConfiguration
 * is woven into one tab caption, several labels and their tooltips.
 */
using System;
using System.Linq;




using Web.WebUserControls;
using Web.BusinessFunctions;

using DorneTia;
using System.Collections.Generic;
using System.Web.UI;

namespace Web.MFiles
{
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        #region Events

        /// <summary>
        /// Runs on every request. Everything outside the IsPostBack check, including all tab lists,
        /// is rebuilt each time, so a tab shown on the first request is only shown again if the
        /// same licence checks still pass.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Remove any message there might be in the message panel
            wucMessagePanel1.ClearMessage();

            #region Tab Setup

            // Each main tab carries its eMainTab value rather than its position in the list. A tab
            // that is left out therefore leaves a gap in the numbers instead of shifting the tabs
            // after it.
            List<wucTabView.cTab> tabs = new List<wucTabView.cTab>();

            tabs.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsType", (int)eMainTab.DocumentType));

            tabs.Add(new wucTabView.cTab("|ServiceZoneTabIdentification", (int)eMainTab.Identification));

            // The Cape Verde tab is only added for companies certified for Cape Verde, and it sits
            // between Identification and Way of Working in the tab order.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                tabs.Add(new wucTabView.cTab("|ServiceZoneTabCapeVerde", (int)eMainTab.CapeVerde));
            }

            tabs.Add(new wucTabView.cTab("|ServiceZoneTabWayOfWorking", (int)eMainTab.WayOfWorking));

            tabs.Add(new wucTabView.cTab("|ServiceZoneTabTaxes", (int)eMainTab.Taxes));
            // The end-of-day reports tab needs both the POS document-issue licence and an
            // end-of-day mode other than Automatic. If either is missing, the tab is left out.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                if (generalConfiguration.EndOfDayType != (byte)eGeneralConfigurationEndOfDayType.Automatic)
                {
                    tabs.Add(new wucTabView.cTab("|ServiceZoneTabEndOfDayReports", (int)eMainTab.EndOfDayReports));
                }
            }

            // The Food and Beverage tab depends only on its own licence option; its sub-tabs are
            // built further down whether or not this tab is added.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
            {
                tabs.Add(new wucTabView.cTab("|ServiceZoneTabFoodAndBeverage", (int)eMainTab.FoodAndBeverage));
            }


            // The tab view is paired with its multiview and then given its tabs. Every nested tab
            // view below follows the same pairing.
            wucTVMain.multiview = MVMain;
            wucTVMain.AddTabs(tabs.ToArray());

            #endregion

            #region DocumentType

            // Sub-tab numbers here are fixed constants, not list positions. For example, with
            // neither the POS licence nor the suppliers licence, the tabs added carry 0, 3, 4 and
            // 5 (if the orders and fabrication checks pass), and 1 and 2 are skipped.
            List<wucTabView.cTab> tabsDocumentType = new List<wucTabView.cTab>();

            tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabRetail", 0));

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabPOS", 1));
            }

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
            {
                tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabPurchases", 2));
            }

            // The Orders sub-tab needs only one of the two order licence options: customer orders
            // or supplier orders.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders, cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders))
            {
                tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabOrders", 3));
            }

            // The Fabrication sub-tab needs both licence options at once, article composition and
            // stock existences and inventory.
            if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition, cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory))
            {
                tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabFabrication", 4));
            }

            // Retail and Budgeting are the only document type sub-tabs added without a licence
            // check.
            tabsDocumentType.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypeTabBudgeting", 5));

            wucTVDocumentType.multiview = MVDocumentType;
            wucTVDocumentType.AddTabs(tabsDocumentType.ToArray());

            #endregion

            #region Documents POS

            // The POS documents sub-tabs are added without any licence check here, even though the
            // POS sub-tab of document types above depends on the POS licence.
            List<wucTabView.cTab> tabsDocumentPOS = new List<wucTabView.cTab>();

            tabsDocumentPOS.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypePOSTabDocumentTypes", 0));
            tabsDocumentPOS.Add(new wucTabView.cTab("|ServiceZoneTabDocumentsTypePOSTabPrinting", 1));

            wucTVPOSDocuments.multiview = MVPOSDocuments;
            wucTVPOSDocuments.AddTabs(tabsDocumentPOS.ToArray());

            #endregion

            #region Food and Beverage

            List<wucTabView.cTab> tabsFoodAndBeverage = new List<wucTabView.cTab>();

            tabsFoodAndBeverage.Add(new wucTabView.cTab("|ServiceZoneTabFoodAndBeverageGeneral", 0));
            // Without the delivery licence only numbers 0 and 2 are used, so Print keeps number 2
            // either way.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery))
            {
                tabsFoodAndBeverage.Add(new wucTabView.cTab("|ServiceZoneTabFoodAndBeverageDelivery", 1));
            }
            tabsFoodAndBeverage.Add(new wucTabView.cTab("|ServiceZoneTabFoodAndBeveragePrint", 2));

            wucTVFoodAndBeverage.multiview = MVFoodAndBeverage;
            wucTVFoodAndBeverage.AddTabs(tabsFoodAndBeverage.ToArray());

            #endregion

            #region WorkingMode

            List<wucTabView.cTab> tabsWorkingMode = new List<wucTabView.cTab>();

            tabsWorkingMode.Add(new wucTabView.cTab("|ServiceZoneTabWorkingModeGeneral", 0));
            // The POS working mode sub-tab follows the same licence option as the POS document
            // type sub-tab and the end-of-day reports tab.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                tabsWorkingMode.Add(new wucTabView.cTab("|ServiceZoneTabWorkingModePOS", 1));
            }

            wucTVWorkingMode.multiview = MVWorkingMode;
            wucTVWorkingMode.AddTabs(tabsWorkingMode.ToArray());

            #endregion

            #region WorkingModePOS

            List<wucTabView.cTab> tabsWorkingModePOS = new List<wucTabView.cTab>();

            tabsWorkingModePOS.Add(new wucTabView.cTab("|ServiceZoneTabWorkingModePOSGeneral", 0));
            tabsWorkingModePOS.Add(new wucTabView.cTab("|ServiceZoneTabWorkingModePOSSortOrder", 1));
            // This caption is not a "|"-prefixed string like the others. It is the configured tip
            // designation wrapped in guillemets, so a designation of "Tip" gives the caption
            // «Tip».
            tabsWorkingModePOS.Add(new wucTabView.cTab(string.Format("«{0}»", generalConfiguration.POSTipDesignationText), 2));

            wucTVWorkingModePOS.multiview = MVWorkingModePOS;
            wucTVWorkingModePOS.AddTabs(tabsWorkingModePOS.ToArray());

            #endregion

            #region Web Service Call

            // Connects the warehouse code box to the designation label through the named server
            // call, with the required-field validator passed along. It is registered on every
            // request, not only the first.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtWarehouseCode, lblWarehouseDesignation, "GetWarehouseDesignationFromCode", rfvWarehouseCode);

            #region Help Utility

            // Ties the warehouse code box to its help control. When the warehouses licence is
            // missing, this help control is hidden on the first request.
            RegisterTextboxHelp(txtWarehouseCode, wucHLWarehouseCode);

            #endregion

            #endregion

            // Everything in this block runs only on the first request. Control state such as
            // dropdown items and visibility must then carry over to postbacks without being
            // rebuilt here.
            if (!IsPostBack)
            {
                // Clears the article selection, table lists and meal schedule list held in session
                // under these keys. The page then starts without lists left over from an earlier
                // edit in the same session.
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES);
                Session.Remove("ServiceZoneTableListBackup");
                Session.Remove("ServiceZoneTableList");
                Session.Remove("ServiceZoneMealScheduleList");

                // Preview Images
                ibRetailCompanyLogoPreview.ImageUrl = string.Format("{0}imagepreview.png", CurrentSession.Style.ImagesPath);
                // Both logo preview buttons, retail and POS, use the same preview image from the
                // current style's image path.
                ibPOSCompanyLogoImagePreview.ImageUrl = string.Format("{0}imagepreview.png", CurrentSession.Style.ImagesPath);

                // Articles, Tables and Meal Schedule use the Orange button type, while Confirm and
                // Cancel below use Normal.
                wucButtonArticles.InitButton("Articles", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonTables.InitButton("Tables", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonMealSchedule.InitButton("MealSchedule", "", wucButton.eType.Orange, wucButton.eState.Enable);

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel runs the window close script on the client instead of posting back.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users who cannot edit lose the Confirm button, and Cancel is relabelled Exit,
                // leaving a read-only page with one way out.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Without the warehouses licence, the warehouse code box stays on the page but
                // cannot be edited, and its help is hidden.
                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses))
                {
                    txtWarehouseCode.Enabled = false;
                    wucHLWarehouseCode.Visible = false;
                }

                #region Disable Unavailable Features

                // Each row below is shown or hidden from licence options, the certification
                // country or configuration. The rows stay in the page markup either way.
                TRRetailOrderDocumentTypeCode.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders);
                // Supplier orders need both the suppliers entity licence and the supplier orders
                // licence.
                TRSupplierOrderDocumentTypeCode.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers, cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders);
                // Internal requisition conversion needs both stock existences and inventory and
                // customer orders.
                TRInternalRequisitionConvertionDocumentTypeCode.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory, cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders);

                TRPOSReturnToDefaultDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                // Bill, internal consumption, stock break and cancelled document types all need
                // both the POS licence and the Food and Beverage licence.
                TRBillDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS, cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
                TRInternalConsumptionDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS, cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
                TRStockBreakDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS, cApplicationInfo.eLicenseOptionType.FoodAndBeverage);
                TRCanceledDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS, cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

                TRSupplierReturnToDefaultDocumentType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);

                // Credit and PMS credit document type rows are always shown, with no licence
                // check.
                TRCreditDocumentType.Visible = true;
                TRPMSCreditDocumentType.Visible = true;

                // Only one option is passed to AreLicenseOptionsAvailable here, so the gift report
                // row depends on the POS licence alone.
                TRGiftReport.Visible = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                    cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                // The EAC code row follows whether the certification country has SAF-T, not a
                // licence option.
                TREACCode.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                // All five POS sort order rows, and the row allowing articles without a category,
                // share the single POS licence check.
                TRPOSArticlesSortOrder.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                TRPOSFamiliesSortOrder.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                TRPOSArticleExtrasSortOrder.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                TRPOSArticleHoldsSortOrder.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);
                TRPOSArticleDescriptivesSortOrder.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);

                TRPOSAllowArticlesWithoutCategory.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS);

                // The EDI communication check is made separately for each of the three electronic
                // document type rows, with the same arguments each time.
                TRRetailElectronicDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
                TRPOSElectronicDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
                TRPOSElectronicCreditDocumentType.Visible = Web.EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
                // The end-of-day type row only appears when the general configuration leaves the
                // end-of-day type to each service zone.
                TREndOfDayType.Visible = (generalConfiguration.EndOfDayType == (byte)eGeneralConfigurationEndOfDayType.DefinedByServiceZone);
                // The Meal Schedule button depends on the analytic maps licence, not on Food and
                // Beverage.
                wucButtonMealSchedule.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.AnalyticMaps);

                // The cash accounting scheme receipt document type row is only shown for companies
                // certified for Portugal.
                TRRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal);

                // Needs both the POS licence and at least one licensed PMS interface. A PMS
                // interface count of zero hides the row even when the POS licence is present.
                TRServiceZoneIgnorePMSCreditLimit.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS) &&
                    CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0;
                #endregion

                #region Payment Conditions
                // An empty entry with value "0" is added first, so the list can show "no payment
                // condition".
                ddlPaymentCondition.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));
                // Lists active payment conditions, plus the one the zone already uses even if it
                // is inactive, so an existing choice stays selectable. Items are sorted by
                // designation, show "code - designation" and carry the ID as their value.
                foreach (PaymentCondition pc in
                    from pc in CompanyDatabase.PaymentConditions
                    where pc.IsActive || pc.ID == serviceZone.PaymentConditionID
                    orderby pc.Designation
                    select pc)
                {
                    ddlPaymentCondition.Items.Add(new System.Web.UI.WebControls.ListItem(string.Format("{0} - {1}", pc.PaymentConditionCode, pc.Designation), pc.ID.ToString()));
                }
                #endregion

                #region Request Pax

                // Each option's value is the enum member cast to byte and written as decimal text,
                // and its text is the matching resource string. The enum dropdowns below follow
                // the same pattern.
                ddlRequestPax.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPaxNo"), ((byte)eRequestPax.No).ToString()));
                ddlRequestPax.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPaxWhenOpeningTable"), ((byte)eRequestPax.WhenOpeningTable).ToString()));
                ddlRequestPax.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPaxWhenOpeningTableAndPartialPayments"), ((byte)eRequestPax.WhenOpeningTableAndPartialPayments).ToString()));
                ddlRequestPax.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPaxAlways"), ((byte)eRequestPax.Always).ToString()));

                #endregion

                #region Request Beeper Number

                ddlRequestBeeperNumber.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestBeeperNumberNo"), ((byte)eRequestBeeperNumber.No).ToString()));
                ddlRequestBeeperNumber.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestBeeperNumberWhenSendingOrder"), ((byte)eRequestBeeperNumber.WhenSendingOrder).ToString()));
                ddlRequestBeeperNumber.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestBeeperNumberWhenEnterPayment"), ((byte)eRequestBeeperNumber.WhenEnteringPayment).ToString()));
                ddlRequestBeeperNumber.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestBeeperNumberBoth"), ((byte)eRequestBeeperNumber.Both).ToString()));

                #endregion

                #region After Request Printing

                // Eight options: doing nothing, requesting the bill, requesting payment with or
                // without a payment type and with or without printing a report, and combinations
                // of the bill with payment requests.
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingDoNothing"), ((byte)eAfterRequestPrinting.DoNothing).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestBill"), ((byte)eAfterRequestPrinting.RequestBill).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport"), ((byte)eAfterRequestPrinting.RequestPaymentWithoutPaymentTypeAndWithoutPrintingReport).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyWithoutPrintingReport"), ((byte)eAfterRequestPrinting.RequestPaymentUsingMoneyWithoutPrintingReport).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndPrintReport"), ((byte)eAfterRequestPrinting.RequestPaymentWithoutPaymentTypeAndPrintReport).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyAndPrintReport"), ((byte)eAfterRequestPrinting.RequestPaymentUsingMoneyAndPrintReport).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport"), ((byte)eAfterRequestPrinting.RequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport).ToString()));
                ddlAfterRequestPrinting.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport"), ((byte)eAfterRequestPrinting.RequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport).ToString()));

                #endregion

                #region Request Print Type

                // Six options, from grouped or not grouped totals or one ticket per article, each
                // in default order or in family order.
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingDefaultOrder"), ((byte)eRequestPrintType.TotalGroupedUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingDefaultOrder"), ((byte)eRequestPrintType.OneTicketPerArticleUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingDefaultOrder"), ((byte)eRequestPrintType.TotalNotGroupedUsingDefaultOrder).ToString()));
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingFamilyOrder"), ((byte)eRequestPrintType.TotalGroupedUsingFamilyOrder).ToString()));
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingFamilyOrder"), ((byte)eRequestPrintType.OneTicketPerArticleUsingFamilyOrder).ToString()));
                ddlRequestPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingFamilyOrder"), ((byte)eRequestPrintType.TotalNotGroupedUsingFamilyOrder).ToString()));

                #endregion

                #region Bill & Documents Print Type

                // Four options: default order or sorted by family, each either plain or grouped by
                // quantities and prices.
                ddlBillAndDocumentsPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneBillAndDocumentsPrintTypeDefaultOrder"), ((byte)eBillAndDocumentsPrintType.DefaultOrder).ToString()));
                ddlBillAndDocumentsPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneBillAndDocumentsPrintTypeSortedByFamily"), ((byte)eBillAndDocumentsPrintType.SortedByFamily).ToString()));
                ddlBillAndDocumentsPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesUsingDefaultOrder"), ((byte)eBillAndDocumentsPrintType.GroupedByQuantitiesAndPricesUsingDefaultOrder).ToString()));
                ddlBillAndDocumentsPrintType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesSortedByFamily"), ((byte)eBillAndDocumentsPrintType.GroupedByQuantitiesAndPricesSortedByFamily).ToString()));

                #endregion

                #region Request Templates

                // BFPrint fills the transfers report dropdown, passed by ref, with the request
                // templates available for the current company's number.
                BFPrint bfPrint = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
                bfPrint.FillAvailableRequestsTemplates(CurrentSession.Company.Number, ref ddlTransfersReportName, null, null, true, null);

                #endregion

                // Only Automatic and Manual are offered here. The row holding this list is shown
                // only when the general configuration defers the end-of-day type to service zones.
                ddlEndOfDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneEndOfDayTypeAutomatic"), ((byte)eServiceZoneEndOfDayType.Automatic).ToString()));
                ddlEndOfDayType.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ServiceZoneEndOfDayTypeManual"), ((byte)eServiceZoneEndOfDayType.Manual).ToString()));

                #region PMS Interface

                // The empty "0" entry is always added. Real interfaces are only read from the
                // database when at least one PMS interface is licensed, and they include the
                // zone's current interface even if it is inactive.
                ddlPMSInterface.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));
                if (CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0)
                {
                    foreach (PMSInterface pmsi in
                        from pmsi in CompanyDatabase.PMSInterfaces
                        where pmsi.IsActive || pmsi.ID == serviceZone.PMSInterfaceID
                        orderby pmsi.Designation
                        select pmsi)
                    {
                        ddlPMSInterface.Items.Add(new System.Web.UI.WebControls.ListItem(pmsi.Designation, pmsi.ID.ToString()));
                    }
                }
                // The row is shown only when at least one interface was added after the empty
                // entry. For example, with no licence, or with a licence but no active or assigned
                // interface, the count is 1 and the row is hidden.
                TRPMSInterface.Visible = ddlPMSInterface.Items.Count > 1;

                #endregion

                // BindForm runs only after every dropdown above has its items.
                BindForm();

                // Properties

                txtDocumentsHeader.Attributes.Add("maxlength", "255");
                // Along with the documents header above, these set client-side maxlength
                // attributes: 255 for the document and report headers and footers, 200 for credit
                // document legal text, and 450 for standard document legal text and the Cape Verde
                // offline footer.
                txtDocumentsFooter.Attributes.Add("maxlength", "255");
                txtReportsHeader.Attributes.Add("maxlength", "255");
                txtReportsFooter.Attributes.Add("maxlength", "255");
                txtLegalInformationOnCreditDocuments.Attributes.Add("maxlength", "200");
                txtLegalInformationOnStandardDocuments.Attributes.Add("maxlength", "450");
                txtCVOfflineDocumentsFooter.Attributes.Add("maxlength", "450");

                // The Cape Verde address code link and its icon are set for every company, while
                // the offline footer row below is shown only for Cape Verde.
                hlCVAddressCode.NavigateUrl = CertificationTools.GetCVAddressURL("..");
                imgCVAddressCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";

                // Shown only for Cape Verde, matching the condition used for the Cape Verde main
                // tab.
                TRCVOfflineDocumentsFooter.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                // Each tip label text comes from a resource format string filled with the
                // configured tip designation text. The tooltips after this block are set from the
                // same text.
                lblPOSTipSuggestion.Text = string.Format(Resource.GetString("ServiceZonePOSTipSuggestion"), generalConfiguration.POSTipDesignationText);
                lblPOSTipSuggestionPercentage.Text = string.Format(Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionPercentage"), generalConfiguration.POSTipDesignationText);
                lblPOSTipText.Text = string.Format(Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipText"), generalConfiguration.POSTipDesignationText);
                lblPOSTipSuggestionText.Text = string.Format(Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipSuggestionText"), generalConfiguration.POSTipDesignationText);
                lblPOSTipTotalWithSugestionText.Text = string.Format(Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipTotalWithSugestionText"), generalConfiguration.POSTipDesignationText);
            }

            // Tool Tip

            this.lblPOSTipSuggestion.ToolTip = string.Format("ServiceZonePOSTipSuggestion{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            // Each tooltip is built as the resource key, a '|' separator and the tip designation,
            // and is then passed to UpdateTooltip. With a designation of "Tip", the first one
            // becomes "ServiceZonePOSTipSuggestion|Tip". This runs on every request, not only the
            // first.
            ResourceTools.UpdateTooltip(this.lblPOSTipSuggestion);
            this.lblPOSTipSuggestionPercentage.ToolTip = string.Format("ServiceZoneWorkingModePOSTipSuggestionPercentage{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            ResourceTools.UpdateTooltip(this.lblPOSTipSuggestionPercentage);
            this.lblTipSuggestionMinimumTotalValueToApply.ToolTip = string.Format("ServiceZoneWorkingModePOSTipSuggestionMinimumTotalValueToApply{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            ResourceTools.UpdateTooltip(this.lblTipSuggestionMinimumTotalValueToApply);
            this.lblPOSTipText.ToolTip = string.Format("ServiceZoneWorkingModePOSTipSuggestionTipText{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            ResourceTools.UpdateTooltip(this.lblPOSTipText);
            this.lblPOSTipSuggestionText.ToolTip = string.Format("ServiceZoneWorkingModePOSTipSuggestionTipSuggestionText{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            ResourceTools.UpdateTooltip(this.lblPOSTipSuggestionText);
            this.lblPOSTipTotalWithSugestionText.ToolTip = string.Format("ServiceZoneWorkingModePOSTipSuggestionTipTotalWithSugestionText{0}{1}", '|', generalConfiguration.POSTipDesignationText);
            ResourceTools.UpdateTooltip(this.lblPOSTipTotalWithSugestionText);

            // Validators

            revTipSuggestionPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            // The percentage validator uses the percentage decimal count and the minimum total
            // validator uses the local currency document decimals. Both patterns are rebuilt for
            // the current thread on every request.
            revtxtTipSuggestionMinimumTotalValueToApply.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, LocalCurrencyDocumentDecimals, true);

            // The tax list is redrawn and the code-based designations are refreshed on every
            // request, after all first-request setup and BindForm have run.
            DrawServiceZoneTaxList();
            UpdateDesignationsFromCode();

            // The Escape key is given the same close script as the Cancel button, so both leave
            // the page the same way.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
    }
}
