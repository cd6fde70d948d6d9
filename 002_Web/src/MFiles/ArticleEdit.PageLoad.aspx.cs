/*
 * Sets up the article edit page and steps through its remark history. On the first request
 * Page_Load initialises the buttons, fills the lists, hides the rows that the configuration and
 * licence leave out, binds the article and applies its type and serial number settings. On
 * postbacks it filters the family lists again and rebuilds the tabs. On every request it links the
 * help lists, redraws the controls built in code and registers the client scripts. FillLists reads
 * the article field, so the article must be loaded before Page_Load runs. btnRemarksHistory_Click
 * stores the entry being viewed in session, and LoadArticleRemarkHistory reads it back on the next
 * postback.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        /// <summary>
        /// On the first request the buttons, the lists, the rows the configuration and licence
        /// leave out, the article's values and the tabs; on every request the help lists and the
        /// controls built in code (tabs, tax rows, stock dimension lists).
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // These run before the first-request branch, so every request, postbacks included,
            // links each code text box to its help list.
            RegisterTextboxHelp(txtFamilyCode, wucHLFamilyCode);
            RegisterTextboxHelp(txtSubFamilyCode, wucHLSubFamilyCode);
            RegisterTextboxHelp(txtSubSubFamilyCode, wucHLSubSubFamilyCode);
            RegisterTextboxHelp(txtSubSubSubFamilyCode, wucHLSubSubSubFamilyCode);
            RegisterTextboxHelp(txtReturnArticleCode, WucHLLReturnArticleCode);

            if (!IsPostBack)
            {
                wucButtonTypeConfigure.InitButton("ArticleTypeConfigure", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonTaxesInformative.InitButton("TaxesInformative", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonScaleInfo.InitButton("ScaleInfo", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonShowDetailedStock.InitButton("DetailedStock", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonAnalyticsInformation.InitButton("AnalyticsInformation", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonDescriptives.InitButton("Descriptives", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExtrasAndHolds.InitButton("ExtrasAndHolds", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonIdioms.InitButton("Idioms", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonQuestions.InitButton("Questions", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonEducationSchool.InitButton("BookstoreEducationSchool", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonValues.InitButton("Values", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonSuppliers.InitButton("Suppliers", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCustomers.InitButton("Customers", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonBatches.InitButton("Batches", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonPricesGroup.InitButton("PricesGroup", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonComissions.InitButton("Comissions", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonAllergenics.InitButton("Allergenics", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonHistory.InitButton("History", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the same window close script that the Escape key gets at the end of
                // this method.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights the Confirm button is hidden and Cancel is relabelled Exit,
                // so the user can only leave the page.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // FillLists checks article.TaxExemptionReasonID, so the article must already be
                // set when this runs.
                FillLists();

                // One sale price row per visible price; the extra and hold prices need the Food
                // and Beverage licence. One family row per configured sub-family level.
                HtmlTableRow[] salePriceRows = { TRSalePrice1, TRSalePrice2, TRSalePrice3, TRSalePrice4, TRSalePrice5, TRSalePrice6, TRSalePrice7, TRSalePrice8, TRSalePrice9 };
                for (int i = 0; i < salePriceRows.Length; i++)
                {
                    // With VisibleSalePrices of 4, rows 1 to 4 (i = 0 to 3) are shown and rows 5
                    // to 9 are hidden. Any value of 9 or more shows all nine rows, and 0 hides
                    // them all.
                    salePriceRows[i].Visible = i < generalConfiguration.VisibleSalePrices;
                }
                TRSalePriceExtra.Visible = isFBLicensed;
                TRSalePriceHold.Visible = isFBLicensed;
                // MaximumSubFamilyLevel is nullable (GetTabStripHeight falls back to 2), and a
                // null value makes every comparison false, which hides all three rows. A level of
                // 2 shows the sub-family and sub-sub-family rows.
                TRSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 3;
                TRCurrency.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);

                // The stock control list is filled before the article's value is bound to it, and
                // filled again for the serial number type the article has.
                UpdateSerialNumberProperties();
                BindForm();
                UpdateSerialNumberProperties();
                UpdateArticleTypeProperties();
            }
            else
            {
                // The family filters run on postbacks only, from the first sub-family level down,
                // before the tabs are rebuilt.
                ApplySubFamilyFilter();
                ApplySubSubFamilyFilter();
                ApplySubSubSubFamilyFilter();
                RefreshTabs();
            }

            // Tax rows and stock dimension cells are controls created in code, which ASP.NET does
            // not recreate between requests, so they are drawn again on every request.
            DrawArticleTaxesList();
            DrawArticleStockDimensionAttributes(ref listStockDimension, ref TRStockDimensions, ref TRStockAttributes);

            // The composition window calls this when it changes the article's cost.
            ClientScript.RegisterStartupScript(GetType(), "JSCompositionPriceChange",
                string.Format("function CompositionPriceChange()\n{{\n{0};\n}}\n", ClientScript.GetPostBackEventReference(lnkUpdateCompositionPrice, "")), true);

            // The Escape key runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The lists read from the company's files. A blank item valued "0" stands for none where
        /// the article may have none.
        /// </summary>
        private void FillLists()
        {
            // The currency list has no blank item, so some currency is always selected.
            foreach (Currency currency in CompanyDatabase.Currencies.OrderBy(c => c.Designation))
            {
                ddlCurrency.Items.Add(new ListItem(currency.Designation, currency.ID.ToString()));
            }

            // Adds 26 items, A to Z, each using the letter as both its text and its value.
            for (char groupPrice = 'A'; groupPrice <= 'Z'; groupPrice++)
            {
                ddlGroupPrice.Items.Add(new ListItem(groupPrice.ToString(), groupPrice.ToString()));
            }

            ddlTaxExemptionReason.Items.Add(new ListItem("", "0"));
            foreach (TaxExemptionReason taxExemptionReason in CompanyDatabase.TaxExemptionReasons.OrderBy(t => t.SAFTCode).ThenBy(t => t.Designation))
            {
                // Inactive reasons are skipped unless the article already uses one, so an existing
                // assignment can still be shown and kept.
                if (!taxExemptionReason.IsActive && article.TaxExemptionReasonID != taxExemptionReason.ID)
                {
                    continue;
                }
                // A reason with code "C1" and designation "Exempt" reads "(C1) Exempt", and one
                // without a code shows only its designation.
                string text = string.IsNullOrEmpty(taxExemptionReason.SAFTCode) ? taxExemptionReason.Designation : string.Format("({0}) {1}", taxExemptionReason.SAFTCode, taxExemptionReason.Designation);
                ddlTaxExemptionReason.Items.Add(new ListItem(text, taxExemptionReason.ID.ToString()));
            }

            foreach (Warehouse warehouse in CompanyDatabase.Warehouses.OrderBy(w => w.WarehouseCode))
            {
                ddlStockViewWarehouse.Items.Add(new ListItem(string.Format("{0} - {1}", warehouse.WarehouseCode, warehouse.Designation), warehouse.ID.ToString()));
            }

            ddlPeridiocity.Items.Add(new ListItem("", "0"));
            foreach (Periodicity periodicity in CompanyDatabase.Periodicities.OrderBy(p => p.Designation))
            {
                ddlPeridiocity.Items.Add(new ListItem(periodicity.Designation, periodicity.ID.ToString()));
            }

            ddlTheme.Items.Add(new ListItem("", "0"));
            foreach (Theme theme in CompanyDatabase.Themes.OrderBy(t => t.Designation))
            {
                ddlTheme.Items.Add(new ListItem(theme.Designation, theme.ID.ToString()));
            }

            ddlPublisher.Items.Add(new ListItem("", "0"));
            foreach (Publisher publisher in CompanyDatabase.Publishers.OrderBy(p => p.Designation))
            {
                ddlPublisher.Items.Add(new ListItem(publisher.Designation, publisher.ID.ToString()));
            }
        }

        /// <summary>
        /// Steps through the article's remark history: first and previous go to older entries
        /// (from the current remarks, previous is the newest entry), next to a newer one or back
        /// to the current remarks, last back to the current remarks.
        /// </summary>
        protected void btnRemarksHistory_Click(object sender, ImageClickEventArgs e)
        {
            IQueryable<ArticleRemarkHistory> history = CompanyDatabase.ArticleRemarkHistories.Where(arh => arh.ArticleID == PageOperationID);
            DateTime? viewed = articleRemarkHistory != null ? (DateTime?)articleRemarkHistory.ChangedDateTime : null;

            // Each button's CommandArgument selects its step, and any other value, including the
            // one for Last, goes back to the current remarks.
            switch (((ImageButton)sender).CommandArgument)
            {
                case "First":
                    articleRemarkHistory = history.OrderBy(arh => arh.ChangedDateTime).FirstOrDefault();
                    break;
                case "Prev":
                    // From the current remarks this takes the newest entry; from an entry, it
                    // takes the closest older one. With entries at 10:00, 11:00 and 12:00, viewing
                    // 11:00 moves to 10:00. Viewing 10:00 finds nothing older, so the ?? keeps
                    // 10:00 on screen.
                    articleRemarkHistory = (viewed.HasValue ? history.Where(arh => arh.ChangedDateTime < viewed.Value) : history).OrderByDescending(arh => arh.ChangedDateTime).FirstOrDefault() ?? articleRemarkHistory;
                    break;
                case "Next":
                    // From the 12:00 entry nothing is newer, so the result is null and the current
                    // remarks are shown again. From the current remarks, Next stays there.
                    articleRemarkHistory = viewed.HasValue ? history.Where(arh => arh.ChangedDateTime > viewed.Value).OrderBy(arh => arh.ChangedDateTime).FirstOrDefault() : null;
                    break;
                default:
                    articleRemarkHistory = null;
                    break;
            }

            // Saved so the next postback restores the viewed entry through
            // LoadArticleRemarkHistory. A null value means the current remarks are being edited.
            Session[SESSION_NAME_REMARK_HISTORY] = articleRemarkHistory;
        }
    }
}
