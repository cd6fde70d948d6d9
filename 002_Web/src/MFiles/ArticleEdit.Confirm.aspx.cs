/*
 * Validates the article edit form and, once every check passes, saves the article and its
 * dependent rows on insert, edit or clone. Each failed check marks a validator, switches the
 * MultiView tab or shows a message, and nothing is saved. Saving reads page controls and editing
 * objects held in Session; when such an entry is absent on Clone, rows are copied from the source
 * article named by PageOperationID. The article is submitted before its children, which take
 * article.ID, and each SubmitChanges call commits on its own. Duplicate-key SQL errors become a
 * code-in-use message; other exceptions are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Web.MFiles;
using Web.ReportTools;
using System.Web.Hosting;

namespace Web.MFiles {
    public partial class ArticleEdit : WebUIBasePage {
        /// <summary>
        /// Nothing is written until every validation branch has been passed, because the first
        /// SubmitChanges comes after the last early return. The tax and barcode checks sit in an
        /// if/else chain, so a failure there also stops the save even though those branches do not
        /// use return. Everything after the working date/time is read runs inside the try, so a
        /// failing Convert call anywhere below ends in the catch at the end.
        /// </summary>
        private void ConfirmForm()
        {
            // Read once, outside the try, and reused for every date that must follow the working
            // date rather than the clock: the article's CreationDate, DateLastPriceUpdate on
            // entity prices, SaveArticlePrices and ProcessArticleAfterPriceChange. LastChangeDate
            // and RemarksChangedDateTime take DateTime.Now instead. An exception thrown by this
            // call is not handled by the catch below.
            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            try
            {
            // The cleaned text is written back into the textbox, so the SAFT length test below and
            // the value later stored in article.Designation both see the result of
            // RemoveExtraSpaces rather than the raw input.
            txtDesignation.Text = txtDesignation.Text.RemoveExtraSpaces();

            // The minimum-length rule applies only for companies whose certification country has
            // SAFT, and only when a new article row will be created (Insert or Clone); editing an
            // existing article with a one-character designation passes. Example: a designation "X"
            // has length 1 after cleaning, so the insert is refused with the SAFT message.
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
            {
                if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
                {
                    if (txtDesignation.Text.Length < 2)
                    {
                        // Marking the validator invalid flags the designation field on the page;
                        // focus and selection move there so the user can retype, and the return
                        // stops before any family lookup or save.
                        rfvDesignation.IsValid = false;
                        SetFocusAndSelect(txtDesignation);
                        wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleDesignationInvalidForSAFT"), false);
                        return;
                    }
                }
            }

            // The family is mandatory: FamilyID stays 0 both when the code box is empty and when
            // no family has that code, and either case is refused below. A code that cannot be
            // converted to an integer raises an exception instead, which ends in the catch block
            // with the generic update error.
            int FamilyID = 0;
            if (!string.IsNullOrEmpty(txtFamilyCode.Text))
            {
                // If several families shared a code, the first row returned would be used; only
                // its ID is kept, and the levels below are filtered by that ID.
                IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode == Convert.ToInt32(txtFamilyCode.Text));
                if (families.Any())
                    FamilyID = families.First().ID;
            }
            if (FamilyID == 0)
            {
                // The family designation label is cleared so it no longer shows the name of a
                // family that did not resolve; returning here means none of the lower levels are
                // checked.
                rfvFamilyCode.IsValid = false;
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleInvalidFamilyCode"), false);
                lblFamilyDesignation.Text = "";
                return;
            }
            // The sub-family is optional: an empty box leaves SubFamilyID at 0, which is stored as
            // null further down. A non-empty code must exist under the resolved family. The
            // FamilyID > 0 test always holds here, because a zero family has already returned
            // above.
            int SubFamilyID = 0;
            if (FamilyID > 0 && !string.IsNullOrEmpty(txtSubFamilyCode.Text))
            {
                // Filtered by both code and parent, so the same sub-family code may exist under
                // different families and only the one under this family matches.
                IQueryable<DorneTia.SubFamily> subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code == Convert.ToInt32(txtSubFamilyCode.Text) && sf.FamilyID == FamilyID);
                if (subFamilies.Any())
                    SubFamilyID = subFamilies.First().ID;
                else
                {
                    cvSubFamilyCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleInvalidSubFamilyCode"), false);
                    lblSubFamilyDesignation.Text = "";
                    return;
                }
            }
            // Each lower level is read only when the level above resolved. With the sub-family box
            // empty, any sub-sub-family code typed is ignored rather than refused, leaving
            // SubSubFamilyID at 0 and the column null. A code that exists only under a different
            // sub-family is refused.
            int SubSubFamilyID = 0;
            if (SubFamilyID > 0 && !string.IsNullOrEmpty(txtSubSubFamilyCode.Text))
            {
                IQueryable<DorneTia.SubSubFamily> subSubFamilies = CompanyDatabase.SubSubFamilies.Where(ssf => ssf.Code == Convert.ToInt32(txtSubSubFamilyCode.Text) && ssf.SubFamilyID == SubFamilyID);
                if (subSubFamilies.Any())
                    SubSubFamilyID = subSubFamilies.First().ID;
                else
                {
                    cvSubSubFamilyCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleInvalidSubSubFamilyCode"), false);
                    lblSubSubFamilyDesignation.Text = "";
                    return;
                }
            }
            // Same rule one level deeper: the code must belong to the resolved sub-sub-family, and
            // it is ignored when that level is 0.
            int SubSubSubFamilyID = 0;
            if (SubSubFamilyID > 0 && !string.IsNullOrEmpty(txtSubSubSubFamilyCode.Text))
            {
                IQueryable<DorneTia.SubSubSubFamily> subSubSubFamilies = CompanyDatabase.SubSubSubFamilies.Where(sssf => sssf.Code == Convert.ToInt32(txtSubSubSubFamilyCode.Text) && sssf.SubSubFamilyID == SubSubFamilyID);
                if (subSubSubFamilies.Any())
                    SubSubSubFamilyID = subSubSubFamilies.First().ID;
                else
                {
                    cvSubSubSubFamilyCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleInvalidSubSubSubFamilyCode"), false);
                    lblSubSubFamilyDesignation.Text = "";
                    return;
                }
            }

            //---

            if (EditingArticlePurchaseTaxList.Where(eapt => !eapt.Deleted).Where(eapt => eapt.ddlTaxFeeRate.SelectedIndex >= 0).GroupBy(eapt => eapt.ddlTaxFee.SelectedValue).Select(geapt => new { geapt.Key, Count = geapt.Count() }).Where(dpt => dpt.Count > 1).Any())
            {
                // Reached when two or more purchase tax rows that are not deleted and have a rate
                // selected share the same ddlTaxFee value. Example: rows choosing fee 7 twice
                // group into {Key 7, Count 2}, so Any is true. There is no return, but the else
                // chain below is skipped, so nothing is saved; tab 1 is the view that both tax
                // errors switch to.
                MultiView1.ActiveViewIndex = 1;
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleUpdateErrorDuplicatePurchaseTaxes"), false);
            }
            else
            {
                // Sell taxes are grouped by the pair of fee and use, so the same fee may appear
                // once per use. Example: fee 7 with use 1 and fee 7 with use 2 form two groups of
                // one and pass; fee 7 with use 1 twice forms one group of two and is refused.
                if (EditingArticleSellTaxList.Where(east => !east.Deleted).Where(east => east.ddlTaxFeeRate.SelectedIndex >= 0).GroupBy(east => new { TaxFeeID = east.ddlTaxFee.SelectedValue, TaxFeeUse = east.ddlTaxFeeUse.SelectedValue }).Select(geast => new { geast.Key, Count = geast.Count() }).Where(dst => dst.Count > 1).Any())
                {
                    MultiView1.ActiveViewIndex = 1;
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleUpdateErrorDuplicateSellTaxes"), false);
                }
                else
                {
                    // Serial-number rules are enforced only when the license includes the serial
                    // numbers and batches option; otherwise these fields are still saved below but
                    // are not cross-checked.
                    if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
                    {
                        // For Registration serial numbers with a non-zero digit count, the current
                        // counter must fit in that many characters. Example: counter 12345 has 5
                        // characters, so a digit count of 4 is refused and 5 passes. The length is
                        // that of the decimal text, so a negative counter counts its sign.
                        // Convert.ToByte throws for a digit count above 255 or for non-numeric
                        // text, which ends in the catch.
                        if (Convert.ToByte(ddlTypeOfSerialNumber.SelectedValue) == (byte)eTypeOfControlOfSerialNumber.Registration && Convert.ToByte(txtSerialNumberDigits.Text) > 0)
                        {
                            int iSerialNumberCounter = Convert.ToInt32(txtSerialNumberCounter.Text);
                            if (iSerialNumberCounter.ToString().Length > Convert.ToByte(txtSerialNumberDigits.Text))
                            {
                                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleInvalidSerialNumberDigits"), false);
                                // Tab 5 is the view both serial-number errors switch to; the label
                                // next to the digit count is made visible before focus moves to
                                // that box.
                                MultiView1.ActiveViewIndex = 5;
                                lblSerialNumberDigitsValidator.Visible = true;
                                txtSerialNumberDigits.Focus();
                                return;
                            }
                        }
                        // Stock control by serial number needs a serial-number type; choosing
                        // YesBySerialNumber while the type is None is refused, and focus goes to
                        // the type list.
                        if (Convert.ToByte(ddlShouldDoStockControl.SelectedValue) == (byte)eShouldDoStockControl.YesBySerialNumber && Convert.ToByte(ddlTypeOfSerialNumber.SelectedValue) == (byte)eTypeOfControlOfSerialNumber.None)
                        {
                            wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleControlsStockBySerialNumberButSerialNumberTypeNotDefined"), false);
                            MultiView1.ActiveViewIndex = 5;
                            ddlTypeOfSerialNumber.Focus();
                            return;
                        }
                    }
                    // Left null when the return article box is empty, so ReturnArticleID is
                    // cleared on save. A non-empty code must name a different article that is
                    // marked as a return type; entering the article's own code skips the lookup,
                    // leaves the value null, and is refused below.
                    int? returnArticleID = new int?();
                    if (!string.IsNullOrEmpty(txtReturnArticleCode.Text))
                    {
                        if (txtReturnArticleCode.Text != txtCode.Text)
                        {
                            IQueryable<DorneTia.Article> returnArticles = CompanyDatabase.Articles.Where(a => a.ArticleCode == txtReturnArticleCode.Text && a.IsReturnType == true);
                            if (returnArticles.Any())
                                returnArticleID = returnArticles.First().ID;
                        }
                        if (!returnArticleID.HasValue)
                        {
                            cvReturnArticleCode.IsValid = false;
                            // Tab 7 is shared with the barcode errors below.
                            MultiView1.ActiveViewIndex = 7;
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleUpdateErrorInvalidReturnArticle"), false);
                            return;
                        }
                    }

                    //---

                    Web.BusinessFunctions.BFCalculation bfCalculation = new Web.BusinessFunctions.BFCalculation(CompanyDatabase, generalConfiguration);

                    // The two flags accumulate over the whole loop, so every offending barcode row
                    // gets its validator label shown before one message is chosen; the out values
                    // from CodeInUse are read only in the extra-code case.
                    bool articleCodeInUse = false, invalidEAN = false;
                    DorneTia.Article alreadyDefinedArticle;
                    DorneTia.Descriptive alreadyDefinedDescriptive;
                    Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);

                    // Each barcode row is checked against other articles and descriptives through
                    // CodeInUse and against the other rows on this form. Empty rows are skipped
                    // here; in the barcode save further down they are deleted if stored and
                    // ignored if new.
                    foreach (cArticleBarCode articlecode in ArticleBarCodes.List.Values)
                    {
                        // Reset first, so a label shown by an earlier confirm does not stay
                        // visible once the row is corrected.
                        articlecode.lblCodeValidator.Visible = false;
                        if (!string.IsNullOrEmpty(articlecode.codeTextBox.Text))
                        {
                            Web.BusinessFunctions.BFArticle.eCodeInUseResult articleFileCodeInUse = bfArticle.CodeInUse(articlecode.codeTextBox.Text, out alreadyDefinedArticle, out alreadyDefinedDescriptive);
                            // A code held by an article's main code or by a descriptive is refused
                            // whatever article owns it; only the extra-code case below compares
                            // the owner with PageOperationID.
                            if (articleFileCodeInUse == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByArticle)
                            {
                                articleCodeInUse = true;
                                articlecode.lblCodeValidator.Visible = true;
                            }
                            if (articleFileCodeInUse == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByArticleExtraCode)
                            {
                                // A barcode already stored as an extra code of the article
                                // identified by PageOperationID is accepted, so re-confirming an
                                // edit with its own barcodes passes; the same code on any other
                                // article is refused. alreadyDefinedArticle is read only in this
                                // branch.
                                if (alreadyDefinedArticle.ID != PageOperationID)
                                {
                                    articleCodeInUse = true;
                                    articlecode.lblCodeValidator.Visible = true;
                                }
                            }
                            if (articleFileCodeInUse == Web.BusinessFunctions.BFArticle.eCodeInUseResult.InUseByDescriptive)
                            {
                                articleCodeInUse = true;
                                articlecode.lblCodeValidator.Visible = true;
                            }
                            // Duplicates within the form are found by exact text and a different
                            // row ID, so "abc" and "ABC" count as different here. Both rows get
                            // their labels shown, and the return leaves at once without showing
                            // the message panel and without checking the remaining rows.
                            IEnumerable<cArticleBarCode> duplicatedArticleBarCodes = ArticleBarCodes.List.Values.Where(ar => ar.codeTextBox.Text == articlecode.codeTextBox.Text && ar.ID != articlecode.ID);
                            if (duplicatedArticleBarCodes.Any())
                            {
                                articleCodeInUse = true;
                                articlecode.lblCodeValidator.Visible = true;
                                foreach (var duplicatedArticleBarCode in duplicatedArticleBarCodes)
                                    duplicatedArticleBarCode.lblCodeValidator.Visible = true;
                                return;
                            }

                            // The EAN check applies only when the configuration enables EAN codes;
                            // an invalid code marks its row, but the loop continues so every
                            // invalid row is marked.
                            if (generalConfiguration.UseEANCodes)
                                if (!bfCalculation.IsValidEANCode(articlecode.codeTextBox.Text))
                                {
                                    articlecode.lblCodeValidator.Visible = true;
                                    invalidEAN = true;
                                }
                        }
                    }
                    // When both problems occur, the in-use message wins and the EAN message is not
                    // shown; either one switches to tab 7 and skips the save.
                    if (articleCodeInUse)
                    {
                        MultiView1.ActiveViewIndex = 7;
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleUpdateErrorBarCodeInUse"), false);
                    }
                    else
                    {
                        if (invalidEAN)
                        {
                            MultiView1.ActiveViewIndex = 7;
                            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleUpdateErrorBarCodeInvalidEAN"), false);
                        }
                        else
                        {
                            // Questions cannot be combined with extras, holds or descriptives.
                            // Each side is taken from the editing list in Session when one exists
                            // and from the stored rows of article otherwise, so changes not yet
                            // saved in the sub-lists count. A question counts only when its active
                            // box is checked.
                            bool hasQuestions = false;
                            if (Session["ArticleQuestions"] != null)
                                hasQuestions = ((List<ArticleQuestions.cArticleQuestion>)Session["ArticleQuestions"]).Where(q => q.cbIsActive.Checked).Any();
                            else
                                hasQuestions = article.ArticleQuestions.Any();
                            if (hasQuestions)
                            {
                                // Relations count in either direction: this article using others
                                // as extra or hold, or being usable as extra or hold in another.
                                // Without a session list, any stored ArticleRelations row whose
                                // ArticleID is this article counts.
                                bool hasHolds = false;
                                if (Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS] != null)
                                    hasHolds = ((Dictionary<int, ArticleExtrasAndHoldsSelection.cArticle>)Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS]).Values.Where(aeh => aeh.CanBeUsedAsExtra || aeh.CanBeUsedAsHold || aeh.CanBeExtraIn || aeh.CanBeHoldIn).Any();
                                else
                                    hasHolds = CompanyDatabase.ArticleRelations.Where(ar => ar.ArticleID == article.ID).Any();
                                bool hasDescriptives = false;
                                if (Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION] != null)
                                    hasDescriptives = ((Dictionary<int, DescriptiveSelection.cDescriptive>)Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION]).Values.Where(d => d.Selected).Any();
                                else
                                    hasDescriptives = article.ArticleDescriptives.Any();
                                // Refused with a modal message; nothing has been written yet.
                                if ((hasHolds || hasDescriptives))
                                {
                                    MessageBox.Show(this, "ArticleEditCantConfigureQuestionsWhenUsingExtrasHoldsDescriptives", "", Resource.GetString("ArticleEditCantConfigureQuestionsWhenUsingExtrasHoldsDescriptives"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "", false, true);
                                    return;
                                }
                            }

                            // Captured on Edit before anything is saved, so the composition cost
                            // check near the end can compare the stored local-currency group "A"
                            // price with the edited one. It stays null on Insert and Clone, which
                            // never reach that check.
                            DorneTia.ArticlePrice originalArticlePrice = null;
                            if (PageOperation == ePageOperation.Edit)
                                originalArticlePrice = bfArticle.GetArticlePriceInfo(PageOperationID.Value, generalConfiguration.LocalCurrencyID, "A");

                            // Called only after every check has passed and before any article
                            // field is assigned; the price and stock sections further down read
                            // dicPrices and dicStock.
                            SetCurrentArticlePrice();
                            SetCurrentArticleStock();

                            // Clone builds a fresh entity, so the source article is not modified;
                            // its ID is not positive, so it takes the insert branch further down
                            // and gets a new CreationDate. Only the fields assigned below come
                            // from the form; child rows are copied separately.
                            if (PageOperation == ePageOperation.Clone)
                                article = new DorneTia.Article();

                            // The code is stored upper-cased. When the labels barcode list is at
                            // "0", the raw code text (not upper-cased) is stored as
                            // LabelsArticleBarCode; otherwise the selected item's text is stored.
                            article.ArticleCode = txtCode.Text.ToUpper();
                            article.Designation = txtDesignation.Text;
                            article.ArticleType = Convert.ToByte(ddlType.SelectedValue);
                            article.UnitType = Convert.ToByte(ddlUnitType.SelectedValue);
                            article.IsActive = cbIsActive.Checked;
                            article.LabelsArticleBarCode = ddlLabelsArticleBarCode.SelectedValue == "0" ? txtCode.Text : ddlLabelsArticleBarCode.SelectedItem.Text;

                            // Composition settings come from the composition editor in Session
                            // when it was opened; otherwise Clone copies them from the source
                            // article and Edit leaves the stored values untouched.
                            if (article.ArticleType == (byte)eArticleType.Composition)
                            {
                                if (Session[ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION] != null)
                                {
                                    ArticleCompositionList.cArticleComponents editingArticleComposition = (ArticleCompositionList.cArticleComponents)Session[ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION];

                                    article.ProductionType = (byte)editingArticleComposition.ArticleProductionType;
                                    article.MinimumDoses = editingArticleComposition.MinimumDoses;
                                    article.CompositionDoses = editingArticleComposition.CompositionDoses;

                                    article.CompositionDosesUnitID = editingArticleComposition.CompositionDosesUnitID;
                                    article.ConfectionTimeInSeconds = editingArticleComposition.ConfectionTimeInSeconds;
                                    article.HowToPrepare = editingArticleComposition.HowToPrepare;
                                    article.HowToServe = editingArticleComposition.HowToServe;
                                }
                                else
                                {
                                    if (PageOperation == ePageOperation.Clone)
                                    {
                                        // Single requires exactly one row with the source ID; a
                                        // missing source article raises an exception, and the
                                        // catch shows the generic error.
                                        var originalArticle = CompanyDatabase.Articles.Where(a => a.ID == PageOperationID).Single();

                                        article.ProductionType = originalArticle.ProductionType;
                                        article.MinimumDoses = originalArticle.MinimumDoses;
                                        article.CompositionDoses = originalArticle.CompositionDoses;

                                        article.CompositionDosesUnitID = originalArticle.CompositionDosesUnitID;
                                        article.ConfectionTimeInSeconds = originalArticle.ConfectionTimeInSeconds;
                                        article.HowToPrepare = originalArticle.HowToPrepare;
                                        article.HowToServe = originalArticle.HowToServe;
                                    }
                                }
                            }

                            // FamilyID is always positive here; each lower level is stored as null
                            // when it was left at 0, so clearing a sub-family also clears every
                            // level below it.
                            article.FamilyID = FamilyID;
                            if (SubFamilyID > 0)
                                article.SubFamilyID = SubFamilyID;
                            else
                                article.SubFamilyID = null;
                            if (SubSubFamilyID > 0)
                                article.SubSubFamilyID = SubSubFamilyID;
                            else
                                article.SubSubFamilyID = null;
                            if (SubSubSubFamilyID > 0)
                                article.SubSubSubFamilyID = SubSubSubFamilyID;
                            else
                                article.SubSubSubFamilyID = null;
                            // An empty or non-numeric selected value makes Convert.ToInt32 throw,
                            // ending in the catch before anything is written.
                            article.PurchaseUnitID = Convert.ToInt32(ddlPurchaseUnit.SelectedValue);
                            article.SellUnitID = Convert.ToInt32(ddlSellUnit.SelectedValue);
                            // Nine numbered levels plus Extra and Hold each get their own margin
                            // and maximum discount percentage; how empty or malformed text is
                            // converted is decided by WebUIBaseDefinitions.ConvertToFloat.
                            article.ProfitMarginPercentage1 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage1.Text);
                            article.ProfitMarginPercentage2 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage2.Text);
                            article.ProfitMarginPercentage3 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage3.Text);
                            article.ProfitMarginPercentage4 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage4.Text);
                            article.ProfitMarginPercentage5 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage5.Text);
                            article.ProfitMarginPercentage6 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage6.Text);
                            article.ProfitMarginPercentage7 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage7.Text);
                            article.ProfitMarginPercentage8 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage8.Text);
                            article.ProfitMarginPercentage9 = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentage9.Text);
                            article.ProfitMarginPercentageExtra = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentageExtra.Text);
                            article.ProfitMarginPercentageHold = WebUIBaseDefinitions.ConvertToFloat(txtProfitMarginPercentageHold.Text);
                            article.MaximumDiscountPercentage1 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage1.Text);
                            article.MaximumDiscountPercentage2 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage2.Text);
                            article.MaximumDiscountPercentage3 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage3.Text);
                            article.MaximumDiscountPercentage4 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage4.Text);
                            article.MaximumDiscountPercentage5 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage5.Text);
                            article.MaximumDiscountPercentage6 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage6.Text);
                            article.MaximumDiscountPercentage7 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage7.Text);
                            article.MaximumDiscountPercentage8 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage8.Text);
                            article.MaximumDiscountPercentage9 = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentage9.Text);
                            article.MaximumDiscountPercentageExtra = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentageExtra.Text);
                            article.MaximumDiscountPercentageHold = WebUIBaseDefinitions.ConvertToFloat(txtMaximumDiscountPercentageHold.Text);
                            // The stock control mode is saved as the byte of the selected list
                            // value; its pairing with a serial type was checked above only when
                            // the serial-number license option is present.
                            article.ShouldDoStockControl = Convert.ToByte(ddlShouldDoStockControl.SelectedValue);
                            article.TransactionatelWithNegativeStock = cbTransactionatelWithNegativeStock.Checked;
                            article.StockUnitID = Convert.ToInt32(ddlStockUnit.SelectedValue);
                            // The scale unit is set only when the scale editor was used and chose
                            // a unit above 0; otherwise the stored ScaleInfoUnitID is left as it
                            // was. The same Session object drives the scale rows saved further
                            // down.
                            if (Session["cScaleInfo"] != null)
                            {
                                ArticleScaleInfo.cScalesInfo scalesInfo = (ArticleScaleInfo.cScalesInfo)Session["cScaleInfo"];
                                if (scalesInfo.UnitID > 0)
                                    article.ScaleInfoUnitID = scalesInfo.UnitID;
                            }
                            // Supply period and safety margin change only when the stock analytics
                            // editor has put its object in Session.
                            if (Session["cStockAnalyticsInfo"] != null)
                            {
                                ArticleStockAnalyticsInformation.cStockAnalyticsInfo stockInfo = (ArticleStockAnalyticsInformation.cStockAnalyticsInfo)Session["cStockAnalyticsInfo"];
                                article.StockSupplyPeriod = stockInfo.StockSupplyPeriod;
                                article.StockSafetyMargin = stockInfo.StockSafetyMargin;
                            }
                            article.ShortDesignation = txtShortDesignation.Text;
                            article.POSAskArticlePrice = chkPOSAskArticlePrice.Checked;
                            article.POSReadLabelHasCheckDigit = chkPOSReadLabelHasCheckDigit.Checked;
                            // Matrix articles skip the POS label reading fields, so their stored
                            // values (or the new entity's defaults on Insert and Clone) are kept.
                            // For other types, the digit counts go through Convert.ToByte, which
                            // throws above 255.
                            if (article.ArticleType != (byte)eArticleType.Matrix)
                            {
                                article.POSReadLabelDecimalPartDigits = Convert.ToByte(txtPOSReadLabelDecimalPartDigits.Text);
                                article.POSRealLabelIntegerPartDigits = Convert.ToByte(txtPOSRealLabelIntegerPartDigits.Text);
                                article.POSReadQuantityFromScale = chkPOSReadQuantityFromScale.Checked;
                                article.POSReadLabelWithPriceQuantity = Convert.ToByte(ddlPOSReadLabelWithPriceQuantity.SelectedValue);
                            }
                            // Colours are stored upper-cased, so the same colour typed in
                            // different case saves identically.
                            article.POSButtonTextColor = txtPOSButtonTextColor.Text.ToUpper();
                            article.POSButtonBackgroundColor = txtPOSButtonBackgroundColor.Text.ToUpper();
                            article.POSShowStock = Convert.ToByte(ddlPOSShowStock.SelectedValue);
                            article.ExcludeFromTipCalculation = cbExcludeFromTipCalculation.Checked;
                            // Minimum and maximum counts are bytes; text outside 0 to 255 throws
                            // and ends in the catch.
                            article.MinimumOfDescriptives = Convert.ToByte(txtMinimumOfDescriptives.Text);
                            article.MaximumOfDescriptives = Convert.ToByte(txtMaximumOfDescriptives.Text);
                            article.MinimumOfExtras = Convert.ToByte(txtMinimumOfExtras.Text);
                            article.MaximumOfExtras = Convert.ToByte(txtMaximumOfExtras.Text);
                            article.MinimumOfHolds = Convert.ToByte(txtMinimumOfHolds.Text);
                            article.MaximumOfHolds = Convert.ToByte(txtMaximumOfHolds.Text);
                            article.AskForDescriptives = cbAskForDescriptives.Checked;
                            article.AskForExtras = cbAskForExtras.Checked;
                            article.AskForHolds = cbAskForHolds.Checked;
                            article.UseUnitaryQuantitiesOfExtrasAndHolds = cbUseUseUnitaryQuantitiesOfExtrasAndHolds.Checked;

                            // First write. For an Edit it stores every field assigned so far. An
                            // article that has not been queued with InsertOnSubmit is not written
                            // by this call; that happens where its ID is checked further down.
                            CompanyDatabase.SubmitChanges();

                            // On Edit, when either remark box differs from the stored remark, the
                            // remarks being replaced are archived with the date and user of their
                            // own last change. Nothing is archived if the stored remarks never had
                            // a change date and user. This must read article.InternalRemarks and
                            // ExternalRemarks before they are overwritten below.
                            if (PageOperation == ePageOperation.Edit)
                            {
                                if (txtInternalRemarks.Text != article.InternalRemarks || txtExternalRemarks.Text != article.ExternalRemarks)
                                    if (article.RemarksChangedDateTime != null && article.RemarksChangedUserAccountID != null)
                                        CompanyDatabase.ArticleRemarkHistories.InsertOnSubmit(new DorneTia.ArticleRemarkHistory() { ArticleID = article.ID, InternalRemarks = article.InternalRemarks, ExternalRemarks = article.ExternalRemarks, ChangedDateTime = article.RemarksChangedDateTime.Value, ChangedUserAccountID = article.RemarksChangedUserAccountID.Value });
                            }
                            // The change stamp moves to now and the current user whenever a remark
                            // changed, and always on Insert and Clone, so a new article starts
                            // with a stamp. Example: on Edit with both boxes equal to the stored
                            // text, the stamp is left alone.
                            if (txtInternalRemarks.Text != article.InternalRemarks || txtExternalRemarks.Text != article.ExternalRemarks || PageOperation != ePageOperation.Edit)
                            {
                                article.RemarksChangedDateTime = DateTime.Now;
                                article.RemarksChangedUserAccountID = CurrentSession.UserAccount.ID;
                            }

                            article.InternalRemarks = txtInternalRemarks.Text;
                            article.ExternalRemarks = txtExternalRemarks.Text;
                            article.UseExternalRemarks = cbUseExternalRemarks.Checked;
                            article.RetailAskForRemarks = cbRetailAskForRemarks.Checked;
                            article.TypeOfSerialNumber = Convert.ToByte(ddlTypeOfSerialNumber.SelectedValue);
                            article.SerialNumberDigits = Convert.ToByte(txtSerialNumberDigits.Text);
                            // Registration serial numbers are capped at 15 digits; a typed 18 is
                            // stored as 15.
                            if (article.TypeOfSerialNumber == (byte)eTypeOfControlOfSerialNumber.Registration && article.SerialNumberDigits > 15)
                                article.SerialNumberDigits = 15;

                            article.SerialNumberPrefix = txtSerialNumberPrefix.Text.ToUpper();
                            article.SerialNumberCounter = Convert.ToInt32(txtSerialNumberCounter.Text);
                            article.Ingredients = txtIngredients.Text;
                            article.CanAffectTaxRetemptionAtSource = cbCanAffectRetemptionAtSource.Checked;
                            article.CanAffectTaxReversion = cbCanAffectTaxReversion.Checked;
                            // Reset first, so choosing "0" or any non-positive value in the
                            // exemption list clears a previously stored reason.
                            article.TaxExemptionReasonID = null;
                            if (Convert.ToInt32(ddlTaxExemptionReason.SelectedValue) > 0)
                                article.TaxExemptionReasonID = Convert.ToInt32(ddlTaxExemptionReason.SelectedValue);
                            article.IsReturnType = cbIsReturnType.Checked;
                            article.SAFTType = Convert.ToByte(ddlSAFTType.SelectedValue);
                            article.Category = Convert.ToByte(ddlCategory.SelectedValue);
                            article.ArticleDiscountLevel = Convert.ToByte(txtArticleDiscountLevel.Text);
                            // Null when the return article box was empty, so emptying the box
                            // clears the link.
                            article.ReturnArticleID = returnArticleID;
                            // Removal runs before the upload, so when both are requested the new
                            // file wins; with neither, the stored picture is kept.
                            if (cbRemovePicture.Checked)
                                article.Picture = null;
                            if (fuPicture.HasFile)
                                article.Picture = Global.GetUploadedFileContent(fuPicture);
                            article.LabelsArticlePrintBasePrice = cbLabelsArticlePrintBasePrice.Checked;
                            article.IssueNumberOfDigits = Convert.ToByte(txtIssueNumberOfDigits.Text);

                            // "0" is the no-selection entry in each of these lists and is stored
                            // as null.
                            if (ddlPeridiocity.SelectedValue != "0")
                                article.PeridiocityID = Convert.ToInt32(ddlPeridiocity.SelectedValue);
                            else
                                article.PeridiocityID = null;
                            if (ddlTheme.SelectedValue != "0")
                                article.ThemeID = Convert.ToInt32(ddlTheme.SelectedValue);
                            else
                                article.ThemeID = null;
                            if (ddlPublisher.SelectedValue != "0")
                                article.PublisherID = Convert.ToInt32(ddlPublisher.SelectedValue);
                            else
                                article.PublisherID = null;
                            article.Collection = txtCollection.Text;
                            article.Author = txtAuthor.Text;
                            article.ISBN = txtISBN.Text;
                            article.EditionYear = txtEditionYear.Text;

                            // Schools are kept in step with the rows on the form. A row with a
                            // stored ID is loaded; a row whose designation list is at "0" deletes
                            // its stored school, or is ignored if new; any other row is filled in.
                            // New schools are added to article.ArticleSchools, so their article
                            // key comes from the relation when the article is submitted.
                            foreach (cArticleEditSchool articleEditSchool in ArticleEditSchools.List)
                            {
                                DorneTia.ArticleSchool existingArticleSchool = null;
                                if (articleEditSchool.ID > 0)
                                {
                                    IQueryable<DorneTia.ArticleSchool> existingArticleSchools = CompanyDatabase.ArticleSchools.Where(asc => asc.ID == articleEditSchool.ID);
                                    if (existingArticleSchools.Any())
                                        existingArticleSchool = existingArticleSchools.First();
                                }
                                if (articleEditSchool.ddlDesignation.SelectedValue != "0")
                                {
                                    if (existingArticleSchool == null)
                                        existingArticleSchool = new DorneTia.ArticleSchool();
                                    existingArticleSchool.SchoolID = Convert.ToInt32(articleEditSchool.ddlDesignation.SelectedValue);
                                    existingArticleSchool.TeachingYear = articleEditSchool.txtTeachingYear.Text;
                                    if (articleEditSchool.ddlEducationalArea.SelectedValue != "0")
                                        existingArticleSchool.EducationalAreaID = Convert.ToInt32(articleEditSchool.ddlEducationalArea.SelectedValue);
                                    else
                                        existingArticleSchool.EducationalAreaID = null;
                                    existingArticleSchool.Remarks = articleEditSchool.txtRemarks.Text;
                                    // Only new rows are added to the collection; an existing row
                                    // is already tracked by CompanyDatabase, so changing its
                                    // fields is enough.
                                    if (existingArticleSchool.ID <= 0)
                                        article.ArticleSchools.Add(existingArticleSchool);
                                }
                                else if (existingArticleSchool != null)
                                    CompanyDatabase.ArticleSchools.DeleteOnSubmit(existingArticleSchool);
                            }

                            // Entity links are merged from the entity editor in Session. Stored
                            // rows are looked up only on Edit, so on Clone every entry, even one
                            // carrying an OriginalID, becomes a new row of the cloned article. A
                            // deleted entry removes its stored row and is ignored if it was never
                            // stored.
                            if (Session[ArticleEntityList.SESSION_NAME_ARTICLE_ENTITIES] != null)
                            {
                                foreach (ArticleEntityList.cArticleEntity tmpArticleEntity in ((ArticleEntityList.cArticleEntities)Session[ArticleEntityList.SESSION_NAME_ARTICLE_ENTITIES]).List.Values)
                                {
                                    DorneTia.ArticleEntity existingArticleEntity = null;
                                    if (tmpArticleEntity.OriginalID > 0 && PageOperation == ePageOperation.Edit)
                                    {
                                        IQueryable<DorneTia.ArticleEntity> existingArticleEntities = CompanyDatabase.ArticleEntities.Where(ae => ae.ID == (int)tmpArticleEntity.OriginalID);
                                        if (existingArticleEntities.Any())
                                            existingArticleEntity = existingArticleEntities.First();
                                    }
                                    if (!tmpArticleEntity.Deleted)
                                    {
                                        if (existingArticleEntity == null)
                                            existingArticleEntity = new DorneTia.ArticleEntity();
                                        // Every field is overwritten from the editing object,
                                        // whether or not the user changed it.
                                        existingArticleEntity.EntityID = tmpArticleEntity.EntityID;
                                        existingArticleEntity.Type = tmpArticleEntity.ArticleEntityType;
                                        existingArticleEntity.IsPreferedEntity = tmpArticleEntity.IsPreferedEntity;
                                        existingArticleEntity.EntityArticleCode = tmpArticleEntity.EntityArticleCode;
                                        existingArticleEntity.CurrencyID = tmpArticleEntity.CurrencyID;
                                        existingArticleEntity.GroupPrice = tmpArticleEntity.GroupPrice;

                                        // Purchase trade agreement: a validity window and five
                                        // bands, each with lower and upper bounds and two
                                        // discounts. The sell agreement below repeats the same
                                        // layout with its own unit.
                                        existingArticleEntity.PurchaseUnitID = tmpArticleEntity.PurchaseUnitID;
                                        existingArticleEntity.TradeAgreementStartDate = tmpArticleEntity.TradeAgreementStartDate;
                                        existingArticleEntity.TradeAgreementEndDate = tmpArticleEntity.TradeAgreementEndDate;
                                        existingArticleEntity.TradeAgreement1LowerBound = tmpArticleEntity.TradeAgreement1LowerBound;
                                        existingArticleEntity.TradeAgreement1UpperBound = tmpArticleEntity.TradeAgreement1UpperBound;
                                        existingArticleEntity.TradeAgreement1Discount1 = tmpArticleEntity.TradeAgreement1Discount1;
                                        existingArticleEntity.TradeAgreement1Discount2 = tmpArticleEntity.TradeAgreement1Discount2;
                                        existingArticleEntity.TradeAgreement2UpperBound = tmpArticleEntity.TradeAgreement2UpperBound;
                                        existingArticleEntity.TradeAgreement2LowerBound = tmpArticleEntity.TradeAgreement2LowerBound;
                                        existingArticleEntity.TradeAgreement2Discount1 = tmpArticleEntity.TradeAgreement2Discount1;
                                        existingArticleEntity.TradeAgreement2Discount2 = tmpArticleEntity.TradeAgreement2Discount2;
                                        existingArticleEntity.TradeAgreement3LowerBound = tmpArticleEntity.TradeAgreement3LowerBound;
                                        existingArticleEntity.TradeAgreement3UpperBound = tmpArticleEntity.TradeAgreement3UpperBound;
                                        existingArticleEntity.TradeAgreement3Discount1 = tmpArticleEntity.TradeAgreement3Discount1;
                                        existingArticleEntity.TradeAgreement3Discount2 = tmpArticleEntity.TradeAgreement3Discount2;
                                        existingArticleEntity.TradeAgreement4LowerBound = tmpArticleEntity.TradeAgreement4LowerBound;
                                        existingArticleEntity.TradeAgreement4UpperBound = tmpArticleEntity.TradeAgreement4UpperBound;
                                        existingArticleEntity.TradeAgreement4Discount1 = tmpArticleEntity.TradeAgreement4Discount1;
                                        existingArticleEntity.TradeAgreement4Discount2 = tmpArticleEntity.TradeAgreement4Discount2;
                                        existingArticleEntity.TradeAgreement5LowerBound = tmpArticleEntity.TradeAgreement5LowerBound;
                                        existingArticleEntity.TradeAgreement5UpperBound = tmpArticleEntity.TradeAgreement5UpperBound;
                                        existingArticleEntity.TradeAgreement5Discount2 = tmpArticleEntity.TradeAgreement5Discount2;

                                        existingArticleEntity.TradeAgreement5Discount1 = tmpArticleEntity.TradeAgreement5Discount1;

                                        existingArticleEntity.SellTradeAgreementUnitID = tmpArticleEntity.SellTradeAgreementUnitID;
                                        existingArticleEntity.SellTradeAgreementStartDate = tmpArticleEntity.SellTradeAgreementStartDate;
                                        existingArticleEntity.SellTradeAgreementEndDate = tmpArticleEntity.SellTradeAgreementEndDate;
                                        existingArticleEntity.SellTradeAgreement1LowerBound = tmpArticleEntity.SellTradeAgreement1LowerBound;
                                        existingArticleEntity.SellTradeAgreement1UpperBound = tmpArticleEntity.SellTradeAgreement1UpperBound;
                                        existingArticleEntity.SellTradeAgreement1Discount1 = tmpArticleEntity.SellTradeAgreement1Discount1;
                                        existingArticleEntity.SellTradeAgreement1Discount2 = tmpArticleEntity.SellTradeAgreement1Discount2;
                                        existingArticleEntity.SellTradeAgreement2UpperBound = tmpArticleEntity.SellTradeAgreement2UpperBound;
                                        existingArticleEntity.SellTradeAgreement2LowerBound = tmpArticleEntity.SellTradeAgreement2LowerBound;
                                        existingArticleEntity.SellTradeAgreement2Discount1 = tmpArticleEntity.SellTradeAgreement2Discount1;
                                        existingArticleEntity.SellTradeAgreement2Discount2 = tmpArticleEntity.SellTradeAgreement2Discount2;
                                        existingArticleEntity.SellTradeAgreement3LowerBound = tmpArticleEntity.SellTradeAgreement3LowerBound;
                                        existingArticleEntity.SellTradeAgreement3UpperBound = tmpArticleEntity.SellTradeAgreement3UpperBound;
                                        existingArticleEntity.SellTradeAgreement3Discount1 = tmpArticleEntity.SellTradeAgreement3Discount1;
                                        existingArticleEntity.SellTradeAgreement3Discount2 = tmpArticleEntity.SellTradeAgreement3Discount2;
                                        existingArticleEntity.SellTradeAgreement4LowerBound = tmpArticleEntity.SellTradeAgreement4LowerBound;
                                        existingArticleEntity.SellTradeAgreement4UpperBound = tmpArticleEntity.SellTradeAgreement4UpperBound;
                                        existingArticleEntity.SellTradeAgreement4Discount1 = tmpArticleEntity.SellTradeAgreement4Discount1;
                                        existingArticleEntity.SellTradeAgreement4Discount2 = tmpArticleEntity.SellTradeAgreement4Discount2;
                                        existingArticleEntity.SellTradeAgreement5LowerBound = tmpArticleEntity.SellTradeAgreement5LowerBound;
                                        existingArticleEntity.SellTradeAgreement5UpperBound = tmpArticleEntity.SellTradeAgreement5UpperBound;
                                        existingArticleEntity.SellTradeAgreement5Discount2 = tmpArticleEntity.SellTradeAgreement5Discount2;

                                        existingArticleEntity.SellTradeAgreement5Discount1 = tmpArticleEntity.SellTradeAgreement5Discount1;

                                        // Entity prices are nested under an outer and an inner key
                                        // and saved one entry at a time: a stored ID is loaded,
                                        // and anything else becomes a new price.
                                        // DateLastPriceUpdate is set to the working date for every
                                        // price of a non-deleted entity, changed or not.
                                        foreach (Dictionary<string, ArticleEntityList.cArticleEntityPrice> entityPricesPerPriceGroup in tmpArticleEntity.dicPrices.Values)
                                            foreach (ArticleEntityList.cArticleEntityPrice tmpArticleEntityPrice in entityPricesPerPriceGroup.Values)
                                            {
                                                DorneTia.ArticleEntityPrice existingArticleEntityPrice = null;
                                                if (tmpArticleEntityPrice.ID > 0)
                                                {
                                                    IQueryable<DorneTia.ArticleEntityPrice> existingEntityPrices = CompanyDatabase.ArticleEntityPrices.Where(aep => aep.ID == tmpArticleEntityPrice.ID);
                                                    if (existingEntityPrices.Any())
                                                        existingArticleEntityPrice = existingEntityPrices.First();
                                                }
                                                if (existingArticleEntityPrice == null)
                                                    existingArticleEntityPrice = new DorneTia.ArticleEntityPrice();

                                                existingArticleEntityPrice.CurrencyID = tmpArticleEntityPrice.CurrencyID;
                                                existingArticleEntityPrice.GroupPrice = tmpArticleEntityPrice.GroupPrice;
                                                existingArticleEntityPrice.GrossCostPrice = tmpArticleEntityPrice.GrossCostPrice;
                                                existingArticleEntityPrice.NetCostPrice = tmpArticleEntityPrice.NetCostPrice;

                                                existingArticleEntityPrice.DateLastPriceUpdate = currentWorkingDateTime;

                                                existingArticleEntityPrice.TradeAgreementFromGrossCostPrice = tmpArticleEntityPrice.TradeAgreementFromGrossCostPrice;

                                                existingArticleEntityPrice.TradeAgreementToGrossCostPrice = tmpArticleEntityPrice.TradeAgreementToGrossCostPrice;

                                                existingArticleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees = tmpArticleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees;

                                                existingArticleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees = tmpArticleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees;

                                                existingArticleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees = tmpArticleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees;

                                                existingArticleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees = tmpArticleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees;

                                                // New prices are attached through the entity's
                                                // collection, so they reach the database with the
                                                // entity at the next submit, even when the entity
                                                // itself is new.
                                                if (existingArticleEntityPrice.ID <= 0)
                                                    existingArticleEntity.ArticleEntityPrices.Add(existingArticleEntityPrice);
                                            }
                                        // A new entity is attached to the article's collection, so
                                        // its article key is set on submit; with a new article,
                                        // both are inserted by the submit below.
                                        if (existingArticleEntity.ID <= 0)
                                            article.ArticleEntities.Add(existingArticleEntity);
                                    }
                                    else if (existingArticleEntity != null)
                                        CompanyDatabase.ArticleEntities.DeleteOnSubmit(existingArticleEntity);
                                }
                            }
                            // The last change is stamped with the clock on every save, while
                            // CreationDate below uses the working date and is set only when the
                            // row is new.
                            article.LastChangeDate = DateTime.Now;
                            article.LastChangeUserAccountID = CurrentSession.UserAccount.ID;

                            // A non-positive ID means the row is not yet in the database (Insert
                            // or Clone), so it is queued here; Edit skips this.
                            if (article.ID <= 0)
                            {
                                article.CreationDate = currentWorkingDateTime;
                                CompanyDatabase.Articles.InsertOnSubmit(article);
                            }
                            // Second write, which stores the article together with the schools and
                            // entities attached to it. From here on, child rows are built with
                            // ArticleID = article.ID, so this submit must come before them.
                            CompanyDatabase.SubmitChanges();

                            //--- Taxes

                            foreach (cEditingArticleTax editingTax in EditingArticlePurchaseTaxList)
                                if (editingTax.ID > 0 && (editingTax.Deleted || editingTax.ddlTaxFee.SelectedIndex <= 0))
                                    CompanyDatabase.ArticlePurchaseTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticlePurchaseTaxFees.Where(aptf => aptf.ID == editingTax.ID));
                            // The loop above queues deletion of stored purchase tax rows that were
                            // removed or whose fee list is back at its first entry; submitting
                            // here removes them before the upsert pass below looks rows up by ID.
                            CompanyDatabase.SubmitChanges();
                            // Upsert pass: each row that is not deleted and has a rate selected is
                            // saved; a stored ID is reloaded, and otherwise a new row is created
                            // for article.ID. Only TaxFeeRateID is written on purchase rows.
                            foreach (cEditingArticleTax editingTax in EditingArticlePurchaseTaxList)
                                if (!editingTax.Deleted && editingTax.ddlTaxFeeRate.SelectedIndex >= 0)
                                {
                                    DorneTia.ArticlePurchaseTaxFee articlePurchaseTaxFee = null;
                                    if (editingTax.ID > 0)
                                    {
                                        IQueryable<DorneTia.ArticlePurchaseTaxFee> articlePurchaseTaxes = CompanyDatabase.ArticlePurchaseTaxFees.Where(aptf => aptf.ID == editingTax.ID);
                                        if (articlePurchaseTaxes.Any())
                                            articlePurchaseTaxFee = articlePurchaseTaxes.First();
                                    }
                                    if (articlePurchaseTaxFee == null)
                                    {
                                        articlePurchaseTaxFee = new DorneTia.ArticlePurchaseTaxFee();
                                        // ArticleID is set only for a new row; a reloaded row
                                        // keeps its stored article.
                                        articlePurchaseTaxFee.ArticleID = article.ID;
                                    }
                                    articlePurchaseTaxFee.TaxFeeRateID = Convert.ToInt32(editingTax.ddlTaxFeeRate.SelectedValue);
                                    if (articlePurchaseTaxFee.ID <= 0)
                                        CompanyDatabase.ArticlePurchaseTaxFees.InsertOnSubmit(articlePurchaseTaxFee);
                                }
                            // Purchase taxes are committed before the sell taxes go through the
                            // same delete-then-upsert order.
                            CompanyDatabase.SubmitChanges();
                            // Sell taxes use the same delete criteria as purchase taxes.
                            foreach (cEditingArticleTax editingTax in EditingArticleSellTaxList)
                                if (editingTax.ID > 0 && (editingTax.Deleted || editingTax.ddlTaxFee.SelectedIndex <= 0))
                                    CompanyDatabase.ArticleSaleTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticleSaleTaxFees.Where(aptf => aptf.ID == editingTax.ID));
                            CompanyDatabase.SubmitChanges();
                            // Same upsert as for purchase taxes, plus the TaxUse byte taken from
                            // the use list.
                            foreach (cEditingArticleTax editingTax in EditingArticleSellTaxList)
                                if (!editingTax.Deleted && editingTax.ddlTaxFeeRate.SelectedIndex >= 0)
                                {
                                    DorneTia.ArticleSaleTaxFee articleSaleTaxFee = null;
                                    if (editingTax.ID > 0)
                                    {
                                        IQueryable<DorneTia.ArticleSaleTaxFee> articleSaleTaxes = CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.ID == editingTax.ID);
                                        if (articleSaleTaxes.Any())
                                            articleSaleTaxFee = articleSaleTaxes.First();
                                    }
                                    if (articleSaleTaxFee == null)
                                    {
                                        articleSaleTaxFee = new DorneTia.ArticleSaleTaxFee();
                                        articleSaleTaxFee.ArticleID = article.ID;
                                    }
                                    articleSaleTaxFee.TaxFeeRateID = Convert.ToInt32(editingTax.ddlTaxFeeRate.SelectedValue);
                                    articleSaleTaxFee.TaxUse = Convert.ToByte(editingTax.ddlTaxFeeUse.SelectedValue);
                                    if (articleSaleTaxFee.ID <= 0)
                                        CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(articleSaleTaxFee);
                                }
                            CompanyDatabase.SubmitChanges();

                            //--- Taxes Informative

                            if (Session["ArticleInformativeTaxes"] != null)
                            {
                                // Informative taxes are stored as sale tax rows with TaxUse
                                // InformativeOnly. On Edit, an entry with an OriginalID is deleted
                                // when unselected and left as is when still selected; every other
                                // entry (new on Edit, or any entry on Insert and Clone) inserts a
                                // row when selected, using the entry's ID as the rate.
                                foreach (ArticleTaxesInformative.cArticleInformativeTax articleInformativeTax in (List<ArticleTaxesInformative.cArticleInformativeTax>)Session["ArticleInformativeTaxes"])
                                {
                                    if (PageOperation == ePageOperation.Edit && articleInformativeTax.OriginalID != null)
                                    {
                                        if (!articleInformativeTax.IsSelected)
                                        {
                                            DorneTia.ArticleSaleTaxFee articleSaleTaxFeeToDelete = CompanyDatabase.ArticleSaleTaxFees.Where(ast => ast.ID == articleInformativeTax.OriginalID.Value).FirstOrDefault();
                                            CompanyDatabase.ArticleSaleTaxFees.DeleteOnSubmit(articleSaleTaxFeeToDelete);
                                        }
                                    }
                                    else
                                    {
                                        if (articleInformativeTax.IsSelected)
                                            CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(new DorneTia.ArticleSaleTaxFee() { ArticleID = article.ID, TaxFeeRateID = articleInformativeTax.ID, TaxUse = (byte)eTaxUse.InformativeOnly });
                                    }
                                }
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Without the informative tax editor, Clone copies the source
                                // article's InformativeOnly sale tax rows; regular sale taxes were
                                // already handled through EditingArticleSellTaxList above.
                                foreach (DorneTia.ArticleSaleTaxFee articleSaleTaxFee in CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.ArticleID == PageOperationID && astf.TaxUse == (byte)eTaxUse.InformativeOnly))
                                    CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(new DorneTia.ArticleSaleTaxFee() { ArticleID = article.ID, TaxFeeRateID = articleSaleTaxFee.TaxFeeRateID, TaxUse = articleSaleTaxFee.TaxUse });
                                CompanyDatabase.SubmitChanges();
                            }

                            //--- Stock

                            foreach (Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice> articlePriceGroups in dicPrices.Values)
                                foreach (Web.BusinessFunctions.BFArticle.cArticlePrice articlePriceGroup in articlePriceGroups.Values)
                                {
                                    // dicPrices is keyed by currency and then by price group; the
                                    // cost check near the end reads LocalCurrencyID and then "A".
                                    // Each entry is stamped with the saved article's ID before
                                    // SaveArticlePrices, so Insert and Clone write prices for the
                                    // new row.
                                    articlePriceGroup.ArticleID = article.ID;
                                    bfArticle.SaveArticlePrices(currentWorkingDateTime, CurrentSession.UserAccount.ID, articlePriceGroup, Web.BusinessFunctions.BFArticle.eArticlePriceChangeLocation.ArticleFile);
                                }

                            // Stock rows are saved for each entry in dicStock; grouped entries are
                            // skipped entirely. A stored ID is reloaded; otherwise a new row is
                            // created for article.ID and the entry's warehouse.
                            foreach (Dictionary<string, cArticleStock> stocksPerDimension in dicStock.Values)
                                foreach (cArticleStock stock in stocksPerDimension.Values)
                                {
                                    if (!stock.IsGrouped)
                                    {
                                        DorneTia.ArticleStock existingStock = null;
                                        if (stock.ID > 0)
                                        {
                                            IQueryable<DorneTia.ArticleStock> existingStocks = CompanyDatabase.ArticleStocks.Where(s => s.ID == stock.ID);
                                            if (existingStocks.Any())
                                                existingStock = existingStocks.First();
                                        }
                                        if (existingStock == null)
                                        {
                                            existingStock = new DorneTia.ArticleStock();
                                            existingStock.ArticleID = article.ID;
                                            existingStock.WarehouseID = stock.WarehouseID;

                                            // For matrix stock, DimensionAttributesGeneratedID
                                            // lists attribute IDs joined by underscores. Example:
                                            // "12_40" becomes ["12", "40"], and on Edit the query
                                            // is narrowed to DimensionAttribute1ID = 12 and
                                            // DimensionAttribute2ID = 40 through
                                            // System.Linq.Dynamic.Core. A non-numeric part makes
                                            // Convert.ToInt32 throw.
                                            if (!string.IsNullOrEmpty(stock.DimensionAttributesGeneratedID))
                                            {
                                                string[] attributes = stock.DimensionAttributesGeneratedID.Split(new char[] { '_' });
                                                if (attributes.Length > 0)
                                                {
                                                    if (PageOperation == ePageOperation.Edit)
                                                    {
                                                        IQueryable<DorneTia.ArticleMatrix> articleMatrixes = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID);
                                                        for (byte i = 0; i < attributes.Length; i++)
                                                            articleMatrixes = articleMatrixes.Where("DimensionAttribute" + (i + 1).ToString() + "ID=@0", Convert.ToInt32(attributes[i]));
                                                        if (articleMatrixes.Any())
                                                            existingStock.ArticleMatrixID = articleMatrixes.First().ID;
                                                    }
                                                    // Without a matching matrix row (always on Insert
                                                    // and Clone, since the lookup runs only on Edit), a
                                                    // new one is built with price group "A" and up to
                                                    // nine attributes. It is attached to the stock row,
                                                    // so both are inserted together.
                                                    if (existingStock.ArticleMatrixID == null)
                                                    {
                                                        DorneTia.ArticleMatrix articleMatrix = new DorneTia.ArticleMatrix();
                                                        articleMatrix.ArticleID = article.ID;
                                                        articleMatrix.PriceGroup = "A";
                                                        if (attributes.Length > 0)
                                                            articleMatrix.DimensionAttribute1ID = Convert.ToInt32(attributes[0]);
                                                        if (attributes.Length > 1)
                                                            articleMatrix.DimensionAttribute2ID = Convert.ToInt32(attributes[1]);
                                                        if (attributes.Length > 2)
                                                            articleMatrix.DimensionAttribute3ID = Convert.ToInt32(attributes[2]);
                                                        if (attributes.Length > 3)
                                                            articleMatrix.DimensionAttribute4ID = Convert.ToInt32(attributes[3]);
                                                        if (attributes.Length > 4)
                                                            articleMatrix.DimensionAttribute5ID = Convert.ToInt32(attributes[4]);
                                                        if (attributes.Length > 5)
                                                            articleMatrix.DimensionAttribute6ID = Convert.ToInt32(attributes[5]);
                                                        if (attributes.Length > 6)
                                                            articleMatrix.DimensionAttribute7ID = Convert.ToInt32(attributes[6]);
                                                        if (attributes.Length > 7)
                                                            articleMatrix.DimensionAttribute8ID = Convert.ToInt32(attributes[7]);
                                                        if (attributes.Length > 8)
                                                            articleMatrix.DimensionAttribute9ID = Convert.ToInt32(attributes[8]);
                                                        existingStock.ArticleMatrix = articleMatrix;
                                                    }
                                                }
                                            }
                                        }
                                        // Location and the minimum, maximum and reposition levels
                                        // are copied for both new and existing rows; warehouse and
                                        // matrix are set only when the row is new.
                                        existingStock.Location = stock.Location;
                                        existingStock.Minimum = stock.Minimum;
                                        existingStock.Maximum = stock.Maximum;
                                        existingStock.Reposition = stock.Reposition;

                                        if (existingStock.ID <= 0)
                                            CompanyDatabase.ArticleStocks.InsertOnSubmit(existingStock);
                                    }
                                }
                            CompanyDatabase.SubmitChanges();

                            //--- Scales Info

                            if (Session["cScaleInfo"] != null)
                            {
                                // Scale rows: an entry with both Size and Quantity at 0 deletes
                                // its stored row, or is dropped if new; any other entry is
                                // upserted for article.ID. Example: Size 5 with Quantity 0 is
                                // kept.
                                ArticleScaleInfo.cScalesInfo scalesInfo = (ArticleScaleInfo.cScalesInfo)Session["cScaleInfo"];
                                foreach (ArticleScaleInfo.cScaleInfo scaleInfo in scalesInfo.List)
                                {
                                    DorneTia.ArticleScaleInfo existingArticleScaleInfo = null;
                                    if (scaleInfo.ID > 0)
                                    {
                                        IQueryable<DorneTia.ArticleScaleInfo> existingArticleScaleInfos = CompanyDatabase.ArticleScaleInfos.Where(asi => asi.ID == scaleInfo.ID);
                                        if (existingArticleScaleInfos.Any())
                                            existingArticleScaleInfo = existingArticleScaleInfos.First();
                                    }
                                    if (scaleInfo.Size != 0 || scaleInfo.Quantity != 0)
                                    {
                                        if (existingArticleScaleInfo == null)
                                        {
                                            existingArticleScaleInfo = new DorneTia.ArticleScaleInfo();
                                            existingArticleScaleInfo.ArticleID = article.ID;
                                        }
                                        existingArticleScaleInfo.Size = scaleInfo.Size;
                                        existingArticleScaleInfo.Quantity = scaleInfo.Quantity;
                                        if (existingArticleScaleInfo.ID <= 0)
                                            CompanyDatabase.ArticleScaleInfos.InsertOnSubmit(existingArticleScaleInfo);
                                    }
                                    else if (existingArticleScaleInfo != null)
                                        CompanyDatabase.ArticleScaleInfos.DeleteOnSubmit(existingArticleScaleInfo);
                                }
                                CompanyDatabase.SubmitChanges();
                            }

                            //---

                            if (article.ArticleType == (byte)eArticleType.Matrix)
                            {
                                // Matrix price groups from the price group editor. Updated entries
                                // change the PriceGroup of their stored row (First throws if that
                                // row is gone). Inserted entries are written only when their group
                                // is not "A", the group the stock section gives to matrix rows it
                                // creates. Unchanged entries are skipped.
                                if (Session[ArticlePricesGroupList.SESSION_NAME_ARTICLEMATRIXGROUPPRICES] != null)
                                {
                                    foreach (ArticlePricesGroupList.cArticleMatrix articlematrix in ((ArticlePricesGroupList.cArticleMatrixes)Session[ArticlePricesGroupList.SESSION_NAME_ARTICLEMATRIXGROUPPRICES]).List.Values)
                                        if (articlematrix.Status != eObjectStatus.Unchanged)
                                        {
                                            if (articlematrix.Status == eObjectStatus.Updated)
                                                CompanyDatabase.ArticleMatrixes.Where(existingarticlematrix => existingarticlematrix.ID == articlematrix.OriginalID).First().PriceGroup = articlematrix.ddlPriceGroup.SelectedValue;
                                            else
                                                if (articlematrix.Status == eObjectStatus.Inserted && articlematrix.ddlPriceGroup.SelectedValue != "A")
                                                CompanyDatabase.ArticleMatrixes.InsertOnSubmit(new DorneTia.ArticleMatrix() { ArticleID = article.ID, DimensionAttribute1ID = articlematrix.AttributeDimension1ID, DimensionAttribute2ID = articlematrix.AttributeDimension2ID, DimensionAttribute3ID = articlematrix.AttributeDimension3ID, DimensionAttribute4ID = articlematrix.AttributeDimension4ID, DimensionAttribute5ID = articlematrix.AttributeDimension5ID, DimensionAttribute6ID = articlematrix.AttributeDimension6ID, DimensionAttribute7ID = articlematrix.AttributeDimension7ID, DimensionAttribute8ID = articlematrix.AttributeDimension8ID, DimensionAttribute9ID = articlematrix.AttributeDimension9ID, PriceGroup = articlematrix.ddlPriceGroup.SelectedValue });
                                        }
                                    CompanyDatabase.SubmitChanges();
                                }
                                else
                                    if (PageOperation == ePageOperation.Clone && PageOperationID != null)
                                {
                                    // Clone without the price group editor copies every matrix row
                                    // of the source article, with its attributes and price group.
                                    foreach (DorneTia.ArticleMatrix articleMatrix in CompanyDatabase.ArticleMatrixes.Where(ad => ad.ArticleID == PageOperationID))
                                        CompanyDatabase.ArticleMatrixes.InsertOnSubmit(new DorneTia.ArticleMatrix() { ArticleID = article.ID, DimensionAttribute1ID = articleMatrix.DimensionAttribute1ID, DimensionAttribute2ID = articleMatrix.DimensionAttribute2ID, DimensionAttribute3ID = articleMatrix.DimensionAttribute3ID, DimensionAttribute4ID = articleMatrix.DimensionAttribute4ID, DimensionAttribute5ID = articleMatrix.DimensionAttribute5ID, DimensionAttribute6ID = articleMatrix.DimensionAttribute6ID, DimensionAttribute7ID = articleMatrix.DimensionAttribute7ID, DimensionAttribute8ID = articleMatrix.DimensionAttribute8ID, DimensionAttribute9ID = articleMatrix.DimensionAttribute9ID, PriceGroup = articleMatrix.PriceGroup });
                                    CompanyDatabase.SubmitChanges();
                                }
                            }

                            if (article.ArticleType == (byte)eArticleType.Matrix)
                            {
                                // Dimension changes from the matrix editor: Inserted adds a row
                                // with its display order, Deleted removes the stored row, and
                                // Updated changes only ExibitionOrder. Dimensions that are not
                                // inserted are loaded by OriginalArticleDimensionID with First,
                                // which throws if that row no longer exists.
                                if (Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] != null)
                                {
                                    foreach (ArticleMatrixEdit.cDimension dimension in ((ArticleMatrixEdit.cDimensions)Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS]).List.Values)
                                    {
                                        if (dimension.FinalStatus != eObjectStatus.Unchanged)
                                        {
                                            if (dimension.FinalStatus == eObjectStatus.Inserted)
                                                CompanyDatabase.ArticleDimensions.InsertOnSubmit(new DorneTia.ArticleDimension() { ArticleID = article.ID, DimensionID = dimension.ID, ExibitionOrder = dimension.FinalExibitionOrder });
                                            else
                                            {
                                                DorneTia.ArticleDimension existingarticledimension = CompanyDatabase.ArticleDimensions.Where(ead => ead.ID == dimension.OriginalArticleDimensionID).First();

                                                if (dimension.FinalStatus == eObjectStatus.Deleted)
                                                    CompanyDatabase.ArticleDimensions.DeleteOnSubmit(existingarticledimension);
                                                else
                                                    if (dimension.FinalStatus == eObjectStatus.Updated)
                                                    existingarticledimension.ExibitionOrder = dimension.FinalExibitionOrder;
                                            }
                                        }

                                        // Attributes are handled for every dimension, whatever its
                                        // own status. A deleted dimension takes all its stored
                                        // attributes with it; otherwise each attribute is inserted
                                        // or deleted according to its own status. Example: a kept
                                        // dimension with one stored attribute marked Deleted
                                        // removes just that attribute row.
                                        foreach (ArticleMatrixEdit.cAttribute attribute in dimension.Attributes.List.Values)
                                        {
                                            if (dimension.FinalStatus == eObjectStatus.Deleted && attribute.OriginalID > 0)
                                            {
                                                DorneTia.ArticleDimensionAttribute existingarticledimensionattribute = CompanyDatabase.ArticleDimensionAttributes.Where(eada => eada.ID == attribute.OriginalID).First();
                                                CompanyDatabase.ArticleDimensionAttributes.DeleteOnSubmit(existingarticledimensionattribute);
                                            }
                                            else
                                                if (attribute.FinalStatus == eObjectStatus.Inserted)
                                                CompanyDatabase.ArticleDimensionAttributes.InsertOnSubmit(new DorneTia.ArticleDimensionAttribute() { ArticleID = article.ID, DimensionAttributeID = attribute.ID });
                                            else
                                                    if (attribute.FinalStatus == eObjectStatus.Deleted && attribute.OriginalID > 0)
                                            {
                                                DorneTia.ArticleDimensionAttribute existingarticledimensionattribute = CompanyDatabase.ArticleDimensionAttributes.Where(eada => eada.ID == attribute.OriginalID).First();
                                                CompanyDatabase.ArticleDimensionAttributes.DeleteOnSubmit(existingarticledimensionattribute);
                                            }
                                        }
                                    }
                                    CompanyDatabase.SubmitChanges();
                                }
                                else
                                    if (PageOperation == ePageOperation.Clone && PageOperationID != null)
                                {
                                    // Clone without the matrix editor copies the source's
                                    // dimensions, with their order, and every stored attribute.
                                    foreach (DorneTia.ArticleDimension articleDimension in CompanyDatabase.ArticleDimensions.Where(ad => ad.ArticleID == PageOperationID))
                                        CompanyDatabase.ArticleDimensions.InsertOnSubmit(new DorneTia.ArticleDimension() { ArticleID = article.ID, DimensionID = articleDimension.DimensionID, ExibitionOrder = articleDimension.ExibitionOrder });

                                    foreach (DorneTia.ArticleDimensionAttribute articleDimensionAttribute in CompanyDatabase.ArticleDimensionAttributes.Where(ad => ad.ArticleID == PageOperationID))
                                        CompanyDatabase.ArticleDimensionAttributes.InsertOnSubmit(new DorneTia.ArticleDimensionAttribute() { ArticleID = article.ID, DimensionAttributeID = articleDimensionAttribute.DimensionAttributeID });

                                    CompanyDatabase.SubmitChanges();
                                }
                            }

                            // Batches from the batch editor. Entries with ArticleID 0 are treated
                            // as not stored and are skipped when also Deleted. Any other entry is
                            // loaded by ID (First throws if missing) or created new, and is then
                            // either deleted, or filled and inserted when its status is Inserted.
                            if (Session[ArticleBatchesList.SESSION_NAME_ARTICLEBATCHES] != null)
                            {
                                foreach (ArticleBatchesList.cBatch batch in ((ArticleBatchesList.cBatches)Session[ArticleBatchesList.SESSION_NAME_ARTICLEBATCHES]).List.Values)
                                    if (batch.ArticleID != 0 || batch.Status != eObjectStatus.Deleted)
                                    {
                                        DorneTia.ArticleBatch articleBatch;
                                        if (batch.ArticleID == 0)
                                            articleBatch = new DorneTia.ArticleBatch();
                                        else
                                            articleBatch = CompanyDatabase.ArticleBatches.Where(existingbatch => existingbatch.ID == batch.ID).First();
                                        if (batch.Status == eObjectStatus.Deleted)
                                        {
                                            if (batch.Status != eObjectStatus.Inserted)
                                                CompanyDatabase.ArticleBatches.DeleteOnSubmit(articleBatch);
                                        }
                                        else
                                        {
                                            // Nullable dates are copied as they are, so clearing a
                                            // date in the editor clears it in the database.
                                            if (batch.StockReturnDate.HasValue)
                                                articleBatch.StockReturnDate = Convert.ToDateTime(batch.StockReturnDate);
                                            else
                                                articleBatch.StockReturnDate = null;
                                            if (batch.Validity.HasValue)
                                                articleBatch.Validity = Convert.ToDateTime(batch.Validity);
                                            else
                                                articleBatch.Validity = null;
                                            if (batch.ProductionDate.HasValue)
                                                articleBatch.ProductionDate = Convert.ToDateTime(batch.ProductionDate);
                                            else
                                                articleBatch.ProductionDate = null;
                                            if (batch.PackingDate.HasValue)
                                                articleBatch.PackingDate = Convert.ToDateTime(batch.PackingDate);
                                            else
                                                articleBatch.PackingDate = null;

                                            articleBatch.Remarks = batch.Remarks;
                                            articleBatch.Designation = batch.Designation;
                                            // ArticleID is reassigned on every save, so new
                                            // batches of an inserted or cloned article point at
                                            // the new row.
                                            articleBatch.ArticleID = article.ID;
                                            articleBatch.IsActive = batch.IsActive;
                                            if (batch.Status == eObjectStatus.Inserted)
                                                CompanyDatabase.ArticleBatches.InsertOnSubmit(articleBatch);
                                        }
                                    }
                            }
                            else
                                if (PageOperation == ePageOperation.Clone && PageOperationID != null)
                                foreach (DorneTia.ArticleBatch articleBatch in CompanyDatabase.ArticleBatches.Where(ba => ba.ArticleID == PageOperationID))
                                CompanyDatabase.ArticleBatches.InsertOnSubmit(new DorneTia.ArticleBatch() { ArticleID = article.ID, Designation = articleBatch.Designation, Remarks = articleBatch.Remarks, Validity = articleBatch.Validity, StockReturnDate = articleBatch.StockReturnDate, PackingDate = articleBatch.PackingDate, ProductionDate = articleBatch.ProductionDate, IsActive = articleBatch.IsActive });

                            // One submit covers both the batch editor branch and the Clone copy
                            // above, neither of which submits on its own.
                            CompanyDatabase.SubmitChanges();

                            if (article.ArticleType == (byte)eArticleType.Composition)
                            {
                                // Components from the composition editor: stored rows are loaded
                                // only on Edit, so Clone turns every component into a new row.
                                // Kept components are upserted; deleted ones remove their stored
                                // row, and that deletion is submitted at once.
                                if (Session[ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION] != null)
                                {
                                    ArticleCompositionList.cArticleComponents editingArticleComponents = (ArticleCompositionList.cArticleComponents)Session[ArticleCompositionList.SESSION_NAME_ARTICLECOMPOSITION];

                                    foreach (ArticleCompositionList.cArticleComponent tmpArticleComponent in editingArticleComponents.List.Values)
                                    {
                                        DorneTia.ArticleComposition articleComposition = null;
                                        if (tmpArticleComponent.OriginalID > 0 && PageOperation == ePageOperation.Edit)
                                        {
                                            IQueryable<DorneTia.ArticleComposition> existingArticleCompositions = CompanyDatabase.ArticleCompositions.Where(ac => ac.ID == tmpArticleComponent.OriginalID);
                                            if (existingArticleCompositions.Any())
                                                articleComposition = existingArticleCompositions.First();
                                        }
                                        if (!tmpArticleComponent.Deleted)
                                        {
                                            if (articleComposition == null)
                                            {
                                                articleComposition = new DorneTia.ArticleComposition();
                                                articleComposition.ArticleID = article.ID;
                                            }
                                            articleComposition.ArticleComponentID = tmpArticleComponent.Article.ID;
                                            articleComposition.Quantity = tmpArticleComponent.editingDocumentDetailComponent.Quantity;
                                            articleComposition.QuantityX = tmpArticleComponent.editingDocumentDetailComponent.QuantityX;
                                            articleComposition.QuantityY = tmpArticleComponent.editingDocumentDetailComponent.QuantityY;
                                            articleComposition.QuantityZ = tmpArticleComponent.editingDocumentDetailComponent.QuantityZ;
                                            articleComposition.UnitID = tmpArticleComponent.editingDocumentDetailComponent.UnitID;
                                            if (tmpArticleComponent.WarehouseID.HasValue)
                                                articleComposition.WarehouseID = tmpArticleComponent.WarehouseID;
                                            else
                                                articleComposition.WarehouseID = null;
                                            articleComposition.Print = tmpArticleComponent.editingDocumentDetailComponent.Print;
                                            articleComposition.SortOrder = tmpArticleComponent.editingDocumentDetailComponent.SortOrder;

                                            // Queued for insert unless the entry has a positive
                                            // OriginalID on Edit, the same condition under which a
                                            // stored row is loaded above.
                                            if (tmpArticleComponent.OriginalID <= 0 || PageOperation != ePageOperation.Edit)
                                                CompanyDatabase.ArticleCompositions.InsertOnSubmit(articleComposition);
                                        }
                                        else if (articleComposition != null)
                                        {
                                            CompanyDatabase.ArticleCompositions.DeleteOnSubmit(articleComposition);
                                            CompanyDatabase.SubmitChanges();
                                        }
                                    }
                                    CompanyDatabase.SubmitChanges();

                                    // Images are applied after the components are committed. New
                                    // images that are not deleted are inserted for article.ID,
                                    // stored images marked deleted are removed, and new images
                                    // deleted before saving are ignored. InsertIntoDatabase and
                                    // DeleteFromDatabase receive CompanyDatabase directly.
                                    foreach (ArticleCompositionList.cArticleCompositionImage articleCompositionImage in editingArticleComponents.Images)
                                        if (articleCompositionImage.IsNew)
                                        {
                                            if (!articleCompositionImage.IsDeleted)
                                                articleCompositionImage.InsertIntoDatabase(CompanyDatabase, article.ID);
                                        }
                                        else if (articleCompositionImage.IsDeleted)
                                            articleCompositionImage.DeleteFromDatabase(CompanyDatabase);
                                }
                                else
                                    if (PageOperation == ePageOperation.Clone && PageOperationID != null)
                                {
                                    // Clone without the composition editor copies the source's
                                    // component rows, with quantities, unit, warehouse and sort
                                    // order, to the new article.
                                    foreach (DorneTia.ArticleComposition articleComposition in CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == PageOperationID))
                                        CompanyDatabase.ArticleCompositions.InsertOnSubmit(new DorneTia.ArticleComposition() { ArticleID = article.ID, ArticleComponentID = articleComposition.ArticleComponentID, Quantity = articleComposition.Quantity, QuantityX = articleComposition.QuantityX, QuantityY = articleComposition.QuantityY, QuantityZ = articleComposition.QuantityZ, SortOrder = articleComposition.SortOrder, WarehouseID = articleComposition.WarehouseID, UnitID = articleComposition.UnitID });
                                    CompanyDatabase.SubmitChanges();
                                }
                            }
                            // Barcodes: a stored row whose text was emptied is deleted, a changed
                            // text is saved upper-cased, and new non-empty rows are inserted
                            // upper-cased. The change test is case-sensitive, so a stored "ABC"
                            // against a typed "abc" rewrites "ABC".
                            foreach (cArticleBarCode barcode in ArticleBarCodes.List.Values)
                            {
                                if (barcode.OriginalID > 0)
                                {
                                    IQueryable<DorneTia.ArticleBarCode> existingBarcodes = CompanyDatabase.ArticleBarCodes.Where(bc => bc.ID == barcode.OriginalID);
                                    if (existingBarcodes.Any())
                                    {
                                        DorneTia.ArticleBarCode existingBarcode = existingBarcodes.First();
                                        if (barcode.codeTextBox.Text == "")
                                            CompanyDatabase.ArticleBarCodes.DeleteOnSubmit(existingBarcode);
                                        else
                                            if (existingBarcode.BarcodeID != barcode.codeTextBox.Text)
                                            existingBarcode.BarcodeID = barcode.codeTextBox.Text.ToUpper();
                                    }
                                }
                                else
                                    if (barcode.codeTextBox.Text != "")
                                {
                                    DorneTia.ArticleBarCode articleBarCode = new DorneTia.ArticleBarCode();
                                    articleBarCode.BarcodeID = barcode.codeTextBox.Text.ToUpper();
                                    articleBarCode.ArticleID = article.ID;
                                    CompanyDatabase.ArticleBarCodes.InsertOnSubmit(articleBarCode);
                                }
                            }

                            CompanyDatabase.SubmitChanges();

                            // Commissions are replaced wholesale: on Edit, every stored row for
                            // the article is deleted and each editor entry is inserted again, with
                            // both queued for the same submit.
                            if (Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS] != null)
                            {
                                if (PageOperation == ePageOperation.Edit)
                                    CompanyDatabase.ArticleComissions.DeleteAllOnSubmit(CompanyDatabase.ArticleComissions.Where(ac => ac.ArticleID == PageOperationID));
                                foreach (ArticleComissionsEdit.cArticleComission articleComission in (List<ArticleComissionsEdit.cArticleComission>)Session[ArticleComissionsEdit.SESSION_NAME_ARTICLE_COMISSIONS])
                                    CompanyDatabase.ArticleComissions.InsertOnSubmit(new DorneTia.ArticleComission() { ArticleID = article.ID, ComissionType = articleComission.ComissionType, LowerBound = articleComission.LowerBound, UpperBound = articleComission.UpperBound, Percentage = articleComission.Percentage });
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Clone without the commission editor copies the source's bands
                                // and percentages to the new article.
                                foreach (DorneTia.ArticleComission articleComission in CompanyDatabase.ArticleComissions.Where(ac => ac.ArticleID == PageOperationID))
                                    CompanyDatabase.ArticleComissions.InsertOnSubmit(new DorneTia.ArticleComission() { ArticleID = article.ID, ComissionType = articleComission.ComissionType, LowerBound = articleComission.LowerBound, UpperBound = articleComission.UpperBound, Percentage = articleComission.Percentage });
                                CompanyDatabase.SubmitChanges();
                            }

                            //---

                            if (Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION] != null)
                            {
                                // Descriptives: on Edit, unchecked entries that have a stored row
                                // are removed first. Checked entries are then inserted or updated.
                                // New ones (and all of them on Clone) look for an existing row
                                // with the same article and descriptive before inserting; stored
                                // ones on Edit update Print only when Changed.
                                Dictionary<int, DescriptiveSelection.cDescriptive> dicEditingDescriptives = (Dictionary<int, DescriptiveSelection.cDescriptive>)Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION];
                                if (PageOperation == ePageOperation.Edit)
                                {
                                    foreach (DescriptiveSelection.cDescriptive descriptive in dicEditingDescriptives.Values.Where(d => d.Selected == false && d.ArticleDescriptiveID > 0))
                                    {
                                        DorneTia.ArticleDescriptive descriptiveToRemove = CompanyDatabase.ArticleDescriptives.FirstOrDefault(ad => ad.ID == descriptive.ArticleDescriptiveID);
                                        if (descriptiveToRemove != null)
                                            CompanyDatabase.ArticleDescriptives.DeleteOnSubmit(descriptiveToRemove);
                                    }
                                }
                                foreach (DescriptiveSelection.cDescriptive descriptive in dicEditingDescriptives.Values.Where(d => d.Selected))
                                    if (descriptive.ArticleDescriptiveID == 0 || PageOperation == ePageOperation.Clone)
                                    {
                                        // Checking the article and descriptive pair keeps one row
                                        // per descriptive; an existing pair just takes the new
                                        // Print flag.
                                        DorneTia.ArticleDescriptive articleDescriptive = CompanyDatabase.ArticleDescriptives.FirstOrDefault(ad => ad.ArticleID == article.ID && ad.DescriptiveID == descriptive.ID);
                                        if (articleDescriptive == null)
                                            CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new DorneTia.ArticleDescriptive() { ArticleID = article.ID, DescriptiveID = descriptive.ID, Print = descriptive.Print });
                                        else
                                            articleDescriptive.Print = descriptive.Print;
                                    }
                                    else if (descriptive.ArticleDescriptiveID > 0 && PageOperation == ePageOperation.Edit && descriptive.Changed)
                                    {
                                        // If the stored row has disappeared in the meantime, it is
                                        // inserted again instead of updated.
                                        DorneTia.ArticleDescriptive articleDescriptive = CompanyDatabase.ArticleDescriptives.SingleOrDefault(ad => ad.ID == descriptive.ArticleDescriptiveID);
                                        if (articleDescriptive != null)
                                            articleDescriptive.Print = descriptive.Print;
                                        else
                                            CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new DorneTia.ArticleDescriptive() { ArticleID = article.ID, DescriptiveID = descriptive.ID, Print = descriptive.Print });
                                    }
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Clone without the editor copies each descriptive with its Print
                                // flag.
                                foreach (DorneTia.ArticleDescriptive articleDescriptive in CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == PageOperationID))
                                    CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new DorneTia.ArticleDescriptive() { ArticleID = article.ID, DescriptiveID = articleDescriptive.DescriptiveID, Print = articleDescriptive.Print });
                                CompanyDatabase.SubmitChanges();
                            }

                            //---

                            if (Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS] != null)
                            {
                                // Relations are stored in both directions. The UsedAs flags live
                                // on rows where this article is ArticleID and the entry's article
                                // is RelatedArticleID. The In flags live on rows with the two
                                // reversed, and are written into the same CanBeUsedAsExtra and
                                // CanBeUsedAsHold columns.
                                Dictionary<int, ArticleExtrasAndHoldsSelection.cArticle> dicEditingArticleExtrasAndHolds = (Dictionary<int, ArticleExtrasAndHoldsSelection.cArticle>)Session[ArticleExtrasAndHoldsSelection.SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS];
                                if (PageOperation == ePageOperation.Edit)
                                {
                                    // On Edit, a stored relation whose two flags for that
                                    // direction are both cleared is deleted; the row is checked
                                    // with FirstOrDefault, so a row already gone is skipped.
                                    foreach (ArticleExtrasAndHoldsSelection.cArticle articleExtraAndHoldToRemove in dicEditingArticleExtrasAndHolds.Values.Where(aeh => aeh.OriginalUsedAsID > 0 && !aeh.CanBeUsedAsExtra && !aeh.CanBeUsedAsHold))
                                    {
                                        if (CompanyDatabase.ArticleRelations.FirstOrDefault(ad => ad.ID == articleExtraAndHoldToRemove.OriginalUsedAsID) != null)
                                            CompanyDatabase.ArticleRelations.DeleteOnSubmit(CompanyDatabase.ArticleRelations.Where(ar => ar.ID == articleExtraAndHoldToRemove.OriginalUsedAsID).First());
                                    }
                                    foreach (ArticleExtrasAndHoldsSelection.cArticle articleExtraAndHoldToRemove in dicEditingArticleExtrasAndHolds.Values.Where(aeh => aeh.OriginalUsedInID > 0 && !aeh.CanBeExtraIn && !aeh.CanBeHoldIn))
                                    {
                                        if (CompanyDatabase.ArticleRelations.FirstOrDefault(ad => ad.ID == articleExtraAndHoldToRemove.OriginalUsedInID) != null)
                                            CompanyDatabase.ArticleRelations.DeleteOnSubmit(CompanyDatabase.ArticleRelations.Where(ar => ar.ID == articleExtraAndHoldToRemove.OriginalUsedInID).First());
                                    }
                                    // Deletions are committed before the upsert pass, so the
                                    // existence lookups below no longer see them.
                                    CompanyDatabase.SubmitChanges();
                                }
                                foreach (ArticleExtrasAndHoldsSelection.cArticle articleExtraAndHold in dicEditingArticleExtrasAndHolds.Values.Where(aeh => aeh.CanBeUsedAsExtra || aeh.CanBeUsedAsHold || aeh.CanBeExtraIn || aeh.CanBeHoldIn))
                                {
                                    if (articleExtraAndHold.CanBeUsedAsExtra || articleExtraAndHold.CanBeUsedAsHold)
                                    {
                                        // New relations (and all of them on Clone) reuse an
                                        // existing row for the same pair when one is found, and
                                        // are inserted otherwise. Stored ones on Edit are updated
                                        // only when Changed, and inserted again if the row has
                                        // gone.
                                        if (articleExtraAndHold.OriginalUsedAsID == 0 || PageOperation == ePageOperation.Clone)
                                        {
                                            DorneTia.ArticleRelation existingArticleRelation = CompanyDatabase.ArticleRelations.FirstOrDefault(ad => ad.ArticleID == article.ID && ad.RelatedArticleID == articleExtraAndHold.RelatedArticleID);
                                            if (existingArticleRelation == null)
                                                CompanyDatabase.ArticleRelations.InsertOnSubmit(new DorneTia.ArticleRelation() { ArticleID = article.ID, RelatedArticleID = articleExtraAndHold.RelatedArticleID, CanBeUsedAsExtra = articleExtraAndHold.CanBeUsedAsExtra, CanBeUsedAsHold = articleExtraAndHold.CanBeUsedAsHold });
                                            else
                                            {
                                                existingArticleRelation.CanBeUsedAsExtra = articleExtraAndHold.CanBeUsedAsExtra;
                                                existingArticleRelation.CanBeUsedAsHold = articleExtraAndHold.CanBeUsedAsHold;
                                            }
                                        }
                                        else if (articleExtraAndHold.OriginalUsedAsID > 0 && PageOperation == ePageOperation.Edit && articleExtraAndHold.Changed)
                                        {
                                            DorneTia.ArticleRelation articleRelation = CompanyDatabase.ArticleRelations.SingleOrDefault(ar => ar.ID == articleExtraAndHold.OriginalUsedAsID);
                                            if (articleRelation != null)
                                            {
                                                articleRelation.CanBeUsedAsExtra = articleExtraAndHold.CanBeUsedAsExtra;
                                                articleRelation.CanBeUsedAsHold = articleExtraAndHold.CanBeUsedAsHold;
                                            }
                                            else
                                                CompanyDatabase.ArticleRelations.InsertOnSubmit(new DorneTia.ArticleRelation() { ArticleID = article.ID, RelatedArticleID = articleExtraAndHold.RelatedArticleID, CanBeUsedAsExtra = articleExtraAndHold.CanBeUsedAsExtra, CanBeUsedAsHold = articleExtraAndHold.CanBeUsedAsHold });
                                        }
                                    }
                                    if (articleExtraAndHold.CanBeExtraIn || articleExtraAndHold.CanBeHoldIn)
                                    {
                                        if (articleExtraAndHold.OriginalUsedInID == 0 || PageOperation == ePageOperation.Clone)
                                        {
                                            // Reversed pair: the entry's article holds this
                                            // article as its related article.
                                            DorneTia.ArticleRelation existingArticleRelation = CompanyDatabase.ArticleRelations.FirstOrDefault(ad => ad.RelatedArticleID == article.ID && ad.ArticleID == articleExtraAndHold.RelatedArticleID);
                                            if (existingArticleRelation == null)
                                                CompanyDatabase.ArticleRelations.InsertOnSubmit(new DorneTia.ArticleRelation() { ArticleID = articleExtraAndHold.RelatedArticleID, RelatedArticleID = article.ID, CanBeUsedAsExtra = articleExtraAndHold.CanBeExtraIn, CanBeUsedAsHold = articleExtraAndHold.CanBeHoldIn });
                                            else
                                            {
                                                existingArticleRelation.CanBeUsedAsExtra = articleExtraAndHold.CanBeExtraIn;
                                                existingArticleRelation.CanBeUsedAsHold = articleExtraAndHold.CanBeHoldIn;
                                            }
                                        }
                                        else if (articleExtraAndHold.OriginalUsedInID > 0 && PageOperation == ePageOperation.Edit && articleExtraAndHold.Changed)
                                        {
                                            DorneTia.ArticleRelation articleRelation = CompanyDatabase.ArticleRelations.SingleOrDefault(ar => ar.ID == articleExtraAndHold.OriginalUsedInID);
                                            if (articleRelation != null)
                                            {
                                                articleRelation.CanBeUsedAsExtra = articleExtraAndHold.CanBeExtraIn;
                                                articleRelation.CanBeUsedAsHold = articleExtraAndHold.CanBeHoldIn;
                                            }
                                            else
                                                CompanyDatabase.ArticleRelations.InsertOnSubmit(new DorneTia.ArticleRelation() { ArticleID = articleExtraAndHold.RelatedArticleID, RelatedArticleID = article.ID, CanBeUsedAsExtra = articleExtraAndHold.CanBeExtraIn, CanBeUsedAsHold = articleExtraAndHold.CanBeHoldIn });
                                        }

                                        // Because a row owned by the related article changed, that
                                        // article's last change date and user are stamped too.
                                        // This runs for every entry with an In flag, changed or
                                        // not.
                                        DorneTia.Article relatedArticle = CompanyDatabase.Articles.FirstOrDefault(ad => ad.ID == articleExtraAndHold.RelatedArticleID);
                                        if (relatedArticle != null)
                                        {
                                            relatedArticle.LastChangeDate = DateTime.Now;
                                            relatedArticle.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                                        }
                                    }
                                }
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Clone without the editor copies only rows where the source is
                                // ArticleID; rows in which the source appears as RelatedArticleID
                                // are not copied.
                                foreach (DorneTia.ArticleRelation articleRelation in CompanyDatabase.ArticleRelations.Where(ar => ar.ArticleID == PageOperationID))
                                    CompanyDatabase.ArticleRelations.InsertOnSubmit(new DorneTia.ArticleRelation() { ArticleID = article.ID, RelatedArticleID = articleRelation.RelatedArticleID, CanBeUsedAsExtra = articleRelation.CanBeUsedAsExtra, CanBeUsedAsHold = articleRelation.CanBeUsedAsHold });
                                CompanyDatabase.SubmitChanges();
                            }

                            //--- Idiomas

                            if (Session[ArticleIdiomsEdit.SESSION_NAME_EDITING_IDIOMS] != null)
                            {
                                // Idioms: an entry with either designation filled is upserted
                                // (Single throws if a stored ID no longer exists); an entry with
                                // both empty deletes its stored row, or is ignored if new.
                                ArticleIdiomsEdit.cArticleEditIdioms editingIdioms = (ArticleIdiomsEdit.cArticleEditIdioms)Session[ArticleIdiomsEdit.SESSION_NAME_EDITING_IDIOMS];
                                foreach (ArticleIdiomsEdit.cArticleEditIdiom articleEditIdiom in editingIdioms.List)
                                {
                                    if (!string.IsNullOrEmpty(articleEditIdiom.txtDesignation.Text) || !string.IsNullOrEmpty(articleEditIdiom.txtShortDesignation.Text))
                                    {
                                        DorneTia.ArticleIdiom rowArticleIdiom = null;
                                        // A non-zero ID is loaded; a new row is created with the
                                        // entry's IdiomID, which is set only at creation.
                                        if (articleEditIdiom.ID != 0)
                                            rowArticleIdiom = CompanyDatabase.ArticleIdioms.Where(ai => ai.ID == articleEditIdiom.ID).Single();
                                        else
                                            rowArticleIdiom = new DorneTia.ArticleIdiom() { IdiomID = articleEditIdiom.IdiomID };
                                        rowArticleIdiom.ArticleID = article.ID;
                                        rowArticleIdiom.Designation = articleEditIdiom.txtDesignation.Text;
                                        rowArticleIdiom.ShortDesignation = articleEditIdiom.txtShortDesignation.Text;
                                        if (rowArticleIdiom.ID == 0)
                                            CompanyDatabase.ArticleIdioms.InsertOnSubmit(rowArticleIdiom);
                                    }
                                    else
                                        if (articleEditIdiom.ID != 0)
                                        CompanyDatabase.ArticleIdioms.DeleteOnSubmit(CompanyDatabase.ArticleIdioms.Where(ai => ai.ID == articleEditIdiom.ID).First());
                                }
                                CompanyDatabase.SubmitChanges();
                                // The editing idioms are dropped from Session right after saving,
                                // separately from RemoveAllArticleSessions below.
                                Session.Remove(ArticleIdiomsEdit.SESSION_NAME_EDITING_IDIOMS);
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                foreach (DorneTia.ArticleIdiom articleIdiom in CompanyDatabase.ArticleIdioms.Where(ai => ai.ArticleID == PageOperationID))
                                    CompanyDatabase.ArticleIdioms.InsertOnSubmit(new DorneTia.ArticleIdiom() { ArticleID = article.ID, IdiomID = articleIdiom.IdiomID, Designation = articleIdiom.Designation, ShortDesignation = articleIdiom.ShortDesignation });
                                CompanyDatabase.SubmitChanges();
                            }

                            //---

                            if (Session["ArticleQuestions"] != null)
                            {
                                // Each question is submitted on its own before its article list is
                                // saved, because new ArticleQuestionArticle rows take
                                // existingArticleQuestion.ID. Stored IDs are ignored on Clone, so
                                // every question becomes a new row.
                                foreach (ArticleQuestions.cArticleQuestion articleQuestion in (List<ArticleQuestions.cArticleQuestion>)Session["ArticleQuestions"])
                                {
                                    DorneTia.ArticleQuestion existingArticleQuestion = null;
                                    if (articleQuestion.ID > 0 && PageOperation != ePageOperation.Clone)
                                        existingArticleQuestion = CompanyDatabase.ArticleQuestions.FirstOrDefault(aq => aq.ID == articleQuestion.ID);
                                    else
                                        existingArticleQuestion = new DorneTia.ArticleQuestion() { ArticleID = article.ID };
                                    existingArticleQuestion.IsActive = articleQuestion.cbIsActive.Checked;
                                    existingArticleQuestion.QuestionID = articleQuestion.QuestionID;
                                    existingArticleQuestion.SortOrder = articleQuestion.SortOrder;
                                    // A row with ID 0 is new and is queued; on Clone that is every
                                    // question.
                                    if (existingArticleQuestion.ID == 0)
                                        CompanyDatabase.ArticleQuestions.InsertOnSubmit(existingArticleQuestion);
                                    CompanyDatabase.SubmitChanges();

                                    foreach (ArticleQuestions.cArticleQuestionArticle articleQuestionArticle in articleQuestion.ListArticleQuestionArticles)
                                    {
                                        DorneTia.ArticleQuestionArticle rowArticleQuestionArticle = null;
                                        // A kept link that is already stored is left unchanged;
                                        // only missing links are inserted, and deleted ones are
                                        // removed. On Clone the stored link is never loaded, so
                                        // every kept link is inserted for the new question.
                                        if (articleQuestionArticle.OriginalID > 0 && PageOperation != ePageOperation.Clone)
                                            rowArticleQuestionArticle = CompanyDatabase.ArticleQuestionArticles.SingleOrDefault(aqa => aqa.ID == articleQuestionArticle.OriginalID);

                                        if (!articleQuestionArticle.IsDeleted)
                                        {
                                            if (rowArticleQuestionArticle == null)
                                            {
                                                rowArticleQuestionArticle = new DorneTia.ArticleQuestionArticle() { ArticleQuestionID = existingArticleQuestion.ID, ArticleID = articleQuestionArticle.ArticleID };
                                                CompanyDatabase.ArticleQuestionArticles.InsertOnSubmit(rowArticleQuestionArticle);
                                            }
                                        }
                                        else if (rowArticleQuestionArticle != null)
                                            CompanyDatabase.ArticleQuestionArticles.DeleteOnSubmit(rowArticleQuestionArticle);
                                    }
                                    CompanyDatabase.SubmitChanges();
                                }
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Clone without the editor copies each source question and then
                                // its linked articles, submitting after the question so
                                // newArticleQuestion.ID is set before the links use it.
                                foreach (DorneTia.ArticleQuestion articleQuestion in CompanyDatabase.ArticleQuestions.Where(aq => aq.ArticleID == PageOperationID))
                                {
                                    DorneTia.ArticleQuestion newArticleQuestion = new DorneTia.ArticleQuestion() { ArticleID = article.ID, QuestionID = articleQuestion.QuestionID, SortOrder = articleQuestion.SortOrder, IsActive = articleQuestion.IsActive };
                                    CompanyDatabase.ArticleQuestions.InsertOnSubmit(newArticleQuestion);
                                    CompanyDatabase.SubmitChanges();

                                    foreach (DorneTia.ArticleQuestionArticle articleQuestionArticle in CompanyDatabase.ArticleQuestionArticles.Where(aqa => aqa.ArticleQuestionID == articleQuestion.ID))
                                        CompanyDatabase.ArticleQuestionArticles.InsertOnSubmit(new DorneTia.ArticleQuestionArticle() { ArticleID = articleQuestionArticle.ArticleID, ArticleQuestionID = newArticleQuestion.ID });

                                    CompanyDatabase.SubmitChanges();
                                }
                            }

                            //---

                            if (Session["ArticleAllergenics"] != null)
                            {
                                // Allergenics follow the informative tax rule: on Edit, a stored
                                // entry is deleted when unselected; any other selected entry
                                // inserts a row with the entry's ID as AllergenicID.
                                foreach (ArticleAllergenics.cArticleAllergenic articleAllergenic in (List<ArticleAllergenics.cArticleAllergenic>)Session["ArticleAllergenics"])
                                {
                                    if (PageOperation == ePageOperation.Edit && articleAllergenic.OriginalID != null)
                                    {
                                        if (!articleAllergenic.IsSelected)
                                        {
                                            DorneTia.ArticleAllergenic articleAllergenicToDelete = CompanyDatabase.ArticleAllergenics.Where(aal => aal.ID == articleAllergenic.OriginalID.Value).FirstOrDefault();
                                            CompanyDatabase.ArticleAllergenics.DeleteOnSubmit(articleAllergenicToDelete);
                                        }
                                    }
                                    else
                                    {
                                        if (articleAllergenic.IsSelected)
                                            CompanyDatabase.ArticleAllergenics.InsertOnSubmit(new DorneTia.ArticleAllergenic() { ArticleID = article.ID, AllergenicID = articleAllergenic.ID });
                                    }
                                }
                                CompanyDatabase.SubmitChanges();
                            }
                            else
                                if (PageOperation == ePageOperation.Clone)
                            {
                                // Clone without the allergenic editor copies the source's
                                // allergenic links to the new article.
                                foreach (DorneTia.ArticleAllergenic articleAllergenic in CompanyDatabase.ArticleAllergenics.Where(aal => aal.ArticleID == PageOperationID))
                                    CompanyDatabase.ArticleAllergenics.InsertOnSubmit(new DorneTia.ArticleAllergenic() { ArticleID = article.ID, AllergenicID = articleAllergenic.AllergenicID });
                                CompanyDatabase.SubmitChanges();
                            }

                            //---
                            if (PageOperation == ePageOperation.Edit)
                                if ((generalConfiguration.CompositionPriceCostCalculationType == (byte)Web.BusinessFunctions.BFArticle.ePriceCostCalculationType.ComponentsWithVariablePrices || generalConfiguration.CompositionPriceCostCalculationType == (byte)Web.BusinessFunctions.BFArticle.ePriceCostCalculationType.ComponentsWithVariableCosts))
                            {
                                // Runs only on Edit, and only when composition costs follow
                                // component prices or costs. The edited local-currency group "A"
                                // price is compared with originalArticlePrice, a missing side
                                // counting as 0. Example: with ComponentsWithVariableCosts, a net
                                // cost of 2.50 before and 2.75 after calls
                                // ProcessArticleAfterPriceChange, while 2.50 on both sides skips
                                // it. Prices mode compares GrossCostPrice the same way.
                                Web.BusinessFunctions.BFArticle.cArticlePrice articlePrice = null;
                                Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice> dicCurrencyPrices;
                                // Either lookup may miss, which leaves articlePrice null and its
                                // side counted as 0.
                                if (dicPrices.TryGetValue(generalConfiguration.LocalCurrencyID, out dicCurrencyPrices))
                                    dicCurrencyPrices.TryGetValue("A", out articlePrice);
                                if ((generalConfiguration.CompositionPriceCostCalculationType == (byte)Web.BusinessFunctions.BFArticle.ePriceCostCalculationType.ComponentsWithVariablePrices && (originalArticlePrice != null ? originalArticlePrice.GrossCostPrice : 0) != (articlePrice != null ? articlePrice.GrossCostPrice : 0)) || (generalConfiguration.CompositionPriceCostCalculationType == (byte)Web.BusinessFunctions.BFArticle.ePriceCostCalculationType.ComponentsWithVariableCosts && (originalArticlePrice != null ? originalArticlePrice.NetCostPrice : 0) != (articlePrice != null ? articlePrice.NetCostPrice : 0)))
                                    bfArticle.ProcessArticleAfterPriceChange(currentWorkingDateTime, Convert.ToInt32(PageOperationID.Value), CurrentSession.UserAccount.ID, generalConfiguration.LocalCurrencyID, "A", false, Web.BusinessFunctions.BFArticle.eArticlePriceChangeLocation.ArticleFile);
                            }

                            // Session editing objects are cleared only after every section has
                            // saved; if an exception interrupts the save, they stay in Session.
                            RemoveAllArticleSessions();

                            //---

                            if (Session[ArticleFileList.SESSION_NAME_ARTICLES_HELP_LIST] != null)
                            {
                                // Keeps the cached help list entries in Session in step with the
                                // saved article. Edit reuses the entry for article.ID when one is
                                // present; Insert and Clone always add a new entry under the new
                                // ID.
                                Dictionary<int, ArticleFileList.ArticleHelpList> dicArticleHelpLists = (Dictionary<int, ArticleFileList.ArticleHelpList>)Session[ArticleFileList.SESSION_NAME_ARTICLES_HELP_LIST];
                                ArticleFileList.ArticleHelpList articleHelpList = null;
                                if (PageOperation == ePageOperation.Edit)
                                    dicArticleHelpLists.TryGetValue(article.ID, out articleHelpList);
                                if (articleHelpList == null)
                                {
                                    articleHelpList = new ArticleFileList.ArticleHelpList { ID = article.ID, IsActive = article.IsActive, ArticleCode = article.ArticleCode, Designation = article.Designation, ArticleType = article.ArticleType, ProductionType = article.ProductionType, Author = article.Author, ISBN = article.ISBN
                                    , OtherCodes = "[" + article.ArticleCode + "]"};
                                    dicArticleHelpLists.Add(article.ID, articleHelpList);
                                }
                                else
                                {
                                    articleHelpList.ID = article.ID;
                                    articleHelpList.IsActive = article.IsActive;
                                    articleHelpList.ArticleCode = article.ArticleCode;
                                    articleHelpList.Designation = article.Designation;
                                    articleHelpList.ArticleType = article.ArticleType;
                                    articleHelpList.ProductionType = article.ProductionType;
                                    articleHelpList.Author = article.Author;
                                    articleHelpList.ISBN = article.ISBN;
                                    articleHelpList.OtherCodes = "[" + article.ArticleCode + "]";
                                }
                                // OtherCodes is rebuilt as the article code followed by each
                                // barcode on the form, each in brackets and upper-cased. Example:
                                // code ABC with barcodes 123 and x9 gives "[ABC][123][X9]".
                                foreach (cArticleBarCode articleBarCode in ArticleBarCodes.List.Values)
                                    articleHelpList.OtherCodes += "[" + articleBarCode.codeTextBox.Text.ToUpper() + "]";
                            }

                            //---

                            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // Each SubmitChanges above commits separately, so an exception after the first one
                // leaves the sections already submitted in the database. Duplicate-key SQL errors
                // are shown as code in use and are not logged; anything else is logged as a fatal
                // error and shown with the generic message.
                bool registerError = true;
                string errorMessage = Resource.GetString("ArticleUpdateError");
                if (ex is SqlException)
                {
                    int sqlErrorCode = ((SqlException)ex).Number;

                    //--- 2601 - Cannot insert duplicate key row in object
                    //--- 2627 - Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object

                    if (sqlErrorCode == 2601 || sqlErrorCode == 2627)
                    {
                        // The code field is focused and its validator marked, pointing the user at
                        // the article code.
                        errorMessage = Resource.GetString("ArticleUpdateErrorCodeInUse");
                        registerError = false;

                        txtCode.Focus();
                        rfvCode.IsValid = false;
                    }
                }
                // Only unexpected errors reach the log, with the exception formatted together with
                // the request.
                if (registerError)
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                // Both paths end with the same attention panel, and the page stays open so the
                // user can try again.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }
    }
}
