/*
 * Adds articles to the open point-of-sale document, toggles group separators on its lines, and
 * sums line totals together with menu sub-lines. ArticleClick is the main path: it checks the demo
 * limit, the document state and the customer entity, and saves a new document first if needed. It
 * then turns the packed text in txtArticleValue into cRequest objects and passes them to
 * BFPOS.AddArticles. On success it reloads the document, refreshes its stored hash, and binds the
 * created lines and totals to the page. The methods share DocumentHeader, CompanyDatabase and the
 * txtArticleValue field, which carries the client's input for both the article and separator
 * actions.
 */
using Web.BusinessFunctions;
using DorneTia;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq;
using System.Web;
using Web.ReportTools;
using System.Web.Script.Serialization;
using static Web.BusinessFunctions.BFPOS;

namespace Web.MTransactions {
    public partial class POS : WebUIBasePage {
        /// <summary>
        /// Runs when the client posts one or more articles to add. Every failure either returns
        /// early after showing a message, or throws into the catch at the end, which logs the error
        /// and shows it.
        /// </summary>
        private void ArticleClick() {
            if (!SessionLost && CheckDemoLicense()) {
                // In demo mode, only 20 documents of the current issue type may exist; at 20 or
                // more, adding is refused before anything is saved.
                if (CompanyDatabase.DocumentHeaders.Select(dh => dh).Where(GetFilterForCurrentDocumentIssueType()).Count() >= 20) {
                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueListLimitNumberOfDocumentsReachedInDemoMode"));
                    return;
                }
            }
            // A document changed elsewhere or already closed is refreshed instead of edited, so
            // the posted articles are dropped.
            if (DocumentChanged || DocumentHeader.IsClosed) {
                RefreshDocument();
                return;
            }
            try {
                if (DocumentHeader.Entity == null) {
                    // Without an entity, transaction types "C" and "D" are refused.
                    if (DocumentHeader.CurrentAccountTransactionType == "C" || DocumentHeader.CurrentAccountTransactionType == "D") {
                        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidEntity0DocumentType"));
                        return;
                    }
                } else {
                    if (DocumentHeader.Entity.IsBlocked) {
                        // A blocked entity only blocks document types that bfDoc does not allow
                        // for its entity type.
                        if (!bfDoc.AllowedDocumentTypeForBlockedEntity((eEntityType)DocumentHeader.Entity.EntityType, DocumentHeader.CurrentAccountTransactionType)) {
                            ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorEntityIsBlockedForSelectedDocumentType"));
                            return;
                        }
                    }
                }
                if (!IsDocumentSaved()) {
                    // Before the first save, an inventory for the source warehouse dated at or
                    // after the current working date aborts through the exception. The catch below
                    // turns it into a message.
                    if (CompanyDatabase.InventoryHeaders.Where(i => ((i.WarehouseID == DocumentHeader.SourceWarehouseID) && i.InventoryDate >= Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))).Any()) {
                        throw new Exception(Resource.GetString("POSDocumentIssueErrorInventoryForTheSameWarehouseAfter"));
                    }
                    // The number is assigned before saving, and the saved ID is kept in Session so
                    // later postbacks find this document again.
                    SetDocumentNumber();
                    UpdateDocumentPanelInfo();
                    if (!SaveDocument()) {
                        return;
                    }
                    Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = DocumentHeader.ID;
                }

                // Covers are taken from the client only for the first article of a
                // food-and-beverage document.
                if ((!DocumentHeader.DocumentDetails.Any()) && bFoodAndBeverageMode) {
                    DocumentHeader.Pax = jsonObject.P.AsInt32();
                }
                ClearEditDocumentDetail();
                JavaScriptSerializer j = new JavaScriptSerializer();
                List<cRequest> listRequests = new List<cRequest>();
                // Each entry is one JSON object, and entries are joined by "|||". For example,
                // "{...}|||{...}" yields two requests in the same order.
                foreach (var aD in txtArticleValue.Text.Split(new string[] { "|||" }, StringSplitOptions.None)) {
                    cProcessMessage aCopyDetails = j.Deserialize<cProcessMessage>(aD);
                    // An ERID of -1 means no exemption reason (null). A missing or zero hs means
                    // no separator, and any other value sets it.
                    cRequest Material = new cRequest() { ArticleID = aCopyDetails.aid, Quantity = aCopyDetails.aqt, Price = aCopyDetails.ap, ParentDocumentDetailID = aCopyDetails.idp, InternalType = (eDocumentDetailInternalType)aCopyDetails.aT, IDAnswer = aCopyDetails.isAnswer, TaxExemptionReasonID = (aCopyDetails.ERID == -1 ? null : aCopyDetails.ERID), HasSeparator = aCopyDetails.hs == null || aCopyDetails.hs == 0 ? false : true, SelectedSortOrder = aCopyDetails.so.GetValueOrDefault(), IssueNumber = aCopyDetails.iN, DiscountPercentage = aCopyDetails.d };
                    // The client may send the literal text "null", so it is excluded as well as
                    // empty text.
                    if (aCopyDetails.b.HasContent() && aCopyDetails.b != "null") {
                        Material.Batches.AddRange(j.Deserialize<List<cPOSBatch>>(aCopyDetails.b));
                    }
                    // Overrides the issue number set in the initializer with its upper-case form.
                    if (aCopyDetails.iN.HasContent() && aCopyDetails.iN != "null") {
                        Material.IssueNumber = aCopyDetails.iN.ToUpper();
                    }

                    #region Serial Numbers
                    // SN is '|'-separated, and its first token is the control type. For
                    // Registration, the next two tokens are a prefix and a starting number, e.g.
                    // prefix "A" and 100. With fewer than two, the type falls back to None. For
                    // other types, all remaining tokens are taken as individual serial numbers.
                    if (aCopyDetails.SN.HasContent()) {
                        List<string> lstSN = aCopyDetails.SN.Split('|').ToList();
                        if (lstSN.Any()) {
                            Material.SerialNumberType = (eTypeOfControlOfSerialNumber)Convert.ToByte(lstSN[0]);
                            lstSN.RemoveAt(0);
                            if (Material.SerialNumberType == eTypeOfControlOfSerialNumber.Registration) {
                                if (lstSN.Count >= 2) {
                                    Material.SerialNumberPrefix = lstSN[0];
                                    Material.SerialNumberFirstNumber = Convert.ToInt64(lstSN[1]);
                                } else {
                                    Material.SerialNumberType = eTypeOfControlOfSerialNumber.None;
                                }
                            } else {
                                Material.SerialNumbers.AddRange(lstSN);
                            }
                        }
                    }
                    #endregion Serial Numbers
                    Material.AddAttributes(aCopyDetails.ad1, aCopyDetails.ad2, aCopyDetails.ad3, aCopyDetails.ad4, aCopyDetails.ad5, aCopyDetails.ad6, aCopyDetails.ad7, aCopyDetails.ad8, aCopyDetails.ad9);
                    listRequests.Add(Material);
                }

                BFPOS bPOS = new BFPOS(CompanyDatabase, CurrentSession.CompanyCertificationCountry, generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.UserAccount);
                // The two license flags tell AddArticles whether serial/batch and stock-existence
                // features apply. The split number is null when the box is empty or not numeric.
                BFPOS.AddArticlesResult results = bPOS.AddArticles(CurrentSession.TerminalConfiguration, CurrentSession.UserAccount.ID, DocumentHeader, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), bFoodAndBeverageMode, CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches), CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory), txtSplitNumber.Text.AsNullableInt32(), listRequests, false);
                // Any status other than AllOk ends the method here, except StockBelowMinimum,
                // which only warns and then continues to show the added lines. A status not listed
                // in the switch also returns, without any message.
                if (results.Status != BFPOS.eAddRequestsStatus.AllOk) {
                    bool OnlyWarning = false;
                    switch (results.Status) {
                        case BFPOS.eAddRequestsStatus.ArticleWithPromotionOfferCheapestNeedUnitaryQuantity: {
                            ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSArticleWithPromotionOfferCheapestNeedUnitaryQuantity"));
                            break;
                        }
                        case BFPOS.eAddRequestsStatus.CantHaveQuantityZero: {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailErrorCantHaveQuantityZero"));
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.ArticleDoesNotExist: {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSArticleDoesNotExist"));
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.QuestionAlreadyAnswered: {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSQuestionAlreadyAnswered"));
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.InvalidArticleCode: {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidArticleCode"));
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.InvalidDiscountPercentage: {
                                // Uses its own title and puts StatusInfo into the maximum-discount
                                // text.
                                ShowReturnMessage(Resource.GetString("InvalidDiscountPercentage"), Resource.GetFormatedString("DocumentIssueInformMaximumDiscountPercentage", results.StatusInfo));
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.StockBelowMinimum: {
                                ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString(SESSION_NAME_SHOW_MESSAGE_OF_STOCK_BELOW_MINIMUM));
                                OnlyWarning = true;
                                break;
                            }
                        case BFPOS.eAddRequestsStatus.RequiresMoreInformation: {
                                // A message is shown only if bfDoc can build one from the
                                // missing-information result.
                                if (bfDoc.GetHasAllInformationStatusMessage(Resource, results.HasAllInformationResult, out string message)) {
                                    ShowReturnMessage(Resource.GetString("MessageTitleAttention"), message);
                                }
                                break;
                            }
                    }
                    if (!OnlyWarning) {
                        return;
                    }
                }
                // Reloads the header and stores a new hash, so the hash matches the document as it
                // now stands after the additions.
                ReloadCurrentDocument(DocumentHeader.ID);
                DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
                // Cleared so the same entries are not processed again on a later postback.
                txtArticleValue.Text = "";
                // Standard and menu-article lines are bound as new "+" rows. For any other
                // internal type, the parent line is re-bound instead with the "=" marker and the
                // first argument set to true, and the pole display is given the child's ID.
                foreach (BFPOS.cRequest req in listRequests) {
                    foreach (var d in req.ListDocumentDetails) {
                        if (d != null) {
                            if (req.InternalType == eDocumentDetailInternalType.Standard || req.InternalType == eDocumentDetailInternalType.MenuArticle) {
                                //All shortdesignation from the offer should be the same, get any
                                var bdesignation = string.IsNullOrEmpty(d.ShortDesignation) ? d.Designation : d.ShortDesignation;
                                BindDocumentDetail(false, "+", d.SortOrder, d.ID, bdesignation, d.UnitaryPriceWithTaxesBeforeDiscounts, d.UnitaryPriceWithoutTaxesBeforeDiscounts, d.Quantity, d.Unit.UnitCode, d.TotalWithTaxes, d.TotalWithoutTaxes, d.IsDescriptive, d.IsRequested, d.ArticleID, d.Article.ArticleCode);
                                //New Pole Display
                                ShowPoleDisplayDocumentDetail(d);
                            } else {
                                var bdesignation = string.IsNullOrEmpty(req.ParentDocumentDetail.ShortDesignation) ? req.ParentDocumentDetail.Designation : req.ParentDocumentDetail.ShortDesignation;
                                BindDocumentDetail(true, "=", req.ParentDocumentDetail.SortOrder, req.ParentDocumentDetail.ID, bdesignation, req.ParentDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, req.ParentDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, req.ParentDocumentDetail.Quantity, req.ParentDocumentDetail.Unit.UnitCode, req.ParentDocumentDetail.TotalWithTaxes, req.ParentDocumentDetail.TotalWithoutTaxes, req.ParentDocumentDetail.IsDescriptive, req.ParentDocumentDetail.IsRequested, req.ParentDocumentDetail.ArticleID, req.ParentArticle.ArticleCode);
                                //New Pole Display
                                ShowPoleDisplayDocumentDetail(d.ID);
                            }
                        }
                    }
                    // A return line produced by the request is bound as an extra "+" row.
                    if (req.ReturndocumentDetail != null) {
                        //All shortdesignation from the offer should be the same, get any
                        var bdesignation = string.IsNullOrEmpty(req.ReturndocumentDetail.ShortDesignation) ? req.ReturndocumentDetail.Designation : req.ReturndocumentDetail.ShortDesignation;
                        BindDocumentDetail(false, "+", req.ReturndocumentDetail.SortOrder, req.ReturndocumentDetail.ID, bdesignation, req.ReturndocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, req.ReturndocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, req.ReturndocumentDetail.Quantity, req.ReturndocumentDetail.Unit.UnitCode, req.ReturndocumentDetail.TotalWithTaxes, req.ReturndocumentDetail.TotalWithoutTaxes, req.ReturndocumentDetail.IsDescriptive, req.ReturndocumentDetail.IsRequested, req.ReturndocumentDetail.ArticleID, req.ReturndocumentDetail.Article.ArticleCode);
                    }
                }
                UpdateTotalPanelInfo();
            } catch (Exception ex) {
                // Logging is skipped when no log is available, but the message is still shown.
                if (this.LogTools != null) {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                }
                ShowReturnMessage(Resource.GetString("POSAttention"), ex.Message);
            }
        }

        #region SEPARATOR
        /// <summary>
        /// Toggles whether a line starts a new group. txtArticleValue holds the line ID here, and
        /// text that is not numeric parses to 0 and does nothing.
        /// </summary>
        private void SeparatorClick() {
            Int32 detailID = 0;
            Int32.TryParse(txtArticleValue.Text, out detailID);
            if (detailID > 0) {
                DocumentDetail _detail = null;
                var d = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == detailID);
                if (d.Any()) {
                    _detail = d.First();
                }
                // Ignores IDs that do not exist or belong to another document.
                if (_detail == null || !DocumentHeader.DocumentDetails.Any(dd => dd.ID == _detail.ID)) {
                    return;
                }
                if (_detail.StartGroup) {
                    _detail.StartGroup = false;
                } else {
                    _detail.StartGroup = true;
                }
                // The flag is committed before SaveDocument, and the rows are re-bound with the
                // new flag value.
                CompanyDatabase.SubmitChanges();
                SaveDocument();
                BindDocumentDetails(detailID, _detail.StartGroup);
                // The "=" prefix is put before the detail JSON after binding.
                txtDocumentDetailsJson.Text = "=" + txtDocumentDetailsJson.Text.Trim();
                txtArticleValue.Text = "";
            }
        }
        #endregion SEPARATOR

        #region Only select the values of the maindetail. Dont split the entire menu.
        /// <summary>
        /// Wraps the single ID in a list and delegates to the list overload.
        /// </summary>
        public decimal GetSelectedDocumentDetailsTotalOnlyRoundedIfRoundedByLine(int selectedDocumentDetailID) {
            //#doctotal 
            var detailsList = new List<int>();
            detailsList.Add(selectedDocumentDetailID);
            return GetSelectedDocumentDetailsTotalOnlyRoundedIfRoundedByLine(detailsList);
        }
        /// <summary>
        /// Collects each given line that is not cancelled, plus its non-cancelled children and
        /// grandchildren, then totals them through bfDocCalc. For example, with menu 10, its salad
        /// 11 and 11's extra 12, the list is 10, 11, 12. Levels below grandchildren are not
        /// included. Children of a cancelled line are skipped because its loop never runs, and an
        /// ID given twice is added twice.
        /// </summary>
        private decimal GetDocumentDetailAndChilsTotal(List<int> fulldetailsList) {
            var onlyMainIncludingChilds = new List<int>();
            foreach (var id in fulldetailsList) {
                foreach (var maindetail in CompanyDatabase.DocumentDetails.Where(c => c.ID == id && c.IsCanceled == false)) {
                    onlyMainIncludingChilds.Add(maindetail.ID);

                    //Submenu
                    var submenuitemsQuery = CompanyDatabase.DocumentDetails.Where(c => c.ParentDocumentDetailID == maindetail.ID && c.IsCanceled == false);
                    if (submenuitemsQuery.Any()) {
                        foreach (var detail in submenuitemsQuery) {

                            //This is the submenu itends, like salada
                            onlyMainIncludingChilds.Add(detail.ID);
                            //Submenu from submenu
                            var subsubmenuitemsQuery = CompanyDatabase.DocumentDetails.Where(c => c.ParentDocumentDetailID == detail.ID && c.IsCanceled == false);
                            if (subsubmenuitemsQuery.Any()) {
                                foreach (var subitems in subsubmenuitemsQuery) {
                                    onlyMainIncludingChilds.Add(subitems.ID);
                                }
                            }
                        }
                    }
                }
            }
            //#doctotal  
            return this.bfDocCalc.GetSelectedDocumentDetailsTotal(onlyMainIncludingChilds);
        }
        #endregion

        /// <summary>
        /// Overload for callers that do not need the resulting split groups, which are discarded.
        /// </summary>
        private bool SplitDocumentDetails(List<int> detailIDslist, double value, string splittype) {
            List<int>[] splitDetails;
            return SplitDocumentDetails(detailIDslist, value, splittype, out splitDetails);
        }
    }
}
