/*
 * Builds the document-issue page's menu and client scripts, works out the issue type and
 * everything that depends on it, copies document headers, and checks header fields. The issue type
 * comes from the "IssueType" query-string value, or from a transaction type and entity type pair.
 * That type then picks the window-title resource ID, the prefix of the menu option IDs used to
 * find the XML menu node, and the window size. OnPreRender registers the client ConfirmDetails
 * function, restores focus, validates the page and reports saved documents that can no longer be
 * edited. CreateNewDocumentHeaderFrom copies a header field by field, can refresh its currency
 * rates, and then rebuilds its tax exemption and reversion lists.
 */
using System;
using System.Linq;
using System.Web.UI;
using DevExpress.Web;
using System.Xml;
using System.Data.Linq;
using System.IO;
using DorneTia;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using Web.WebUserControls;

using ExtensionsExtensionMethods = Web.ExtensionsExtensionMethods;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        #region Page Events

        #region OnPreRender
        /// <summary>
        /// The ConfirmDetails body holds at most one postback call. IsEditingDetail needs a
        /// non-zero detail ID and IsInsertingDetail needs a zero ID, so the two cannot both be
        /// true. When neither is true, the client function is registered with an empty body and
        /// does nothing.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            SetHelpFiltersForCurrentDocumentIssueType();

            // Funcao Javascript que pode ser chamada por codigo ConfirmDetails
            CustomRegisterClientScriptBlock("ConfirmDetails", 
                                       "function ConfirmDetails()\n" +
                                       "{\n" +
                                       (IsEditingDetail() ? 
                                          this.Page.ClientScript.GetPostBackEventReference(wucButtonConfirmDocumentDetail.Linkbutton,  "") : "") +
                                       (IsInsertingDetail() ?
                                          this.Page.ClientScript.GetPostBackEventReference(wucButtonInsertDocumentDetail.Linkbutton,  "") : "") +
                                       "}\n"
                                        );

            // The focus target is used only when a client ID has been set. On the first request
            // the standard SetFocus is used. On postbacks the ID is instead written into the
            // client variable pbf_activeElementID through ScriptManager, which emits the block on
            // full and asynchronous postbacks alike.
            if (!String.IsNullOrEmpty(FocusFieldClientID))
            {
                if (!IsPostBack)
                    SetFocus(FocusFieldClientID);
                else
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "SetFocus",
                        "pbf_activeElementID='" + FocusFieldClientID + "';", true);
            }

            base.OnPreRender(e);

            // Validation runs after the base pre-render on every request, including the first
            // load, so the validators' state is known before the page is rendered.
            Page.Validate();

            // The message appears only for a document that is already saved and whose editable
            // check returned NoHasInventoryAfter. The two resource texts are joined with a single
            // space to form the message body.
            if (IsDocumentSaved() && ExtraInformation.Editable == eDocumentIsEditableResult.NoHasInventoryAfter)
            {
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Error,
                    Resource.GetString("MessageTitleAttention"), string.Format("{0} {1}", 
                    Resource.GetString("DocumentIssueErrorCantEditDocument"), Resource.GetString("DocumentIssueErrorInventoryForTheSameWarehouseAfter")), false);
            }
        }
        #endregion

        #endregion

        #region DrawMenu
        /// <summary>
        /// Rebuilds the menu from the XML menu file for the current issue type, then wires keyboard
        /// shortcuts to menu options.
        /// </summary>
        private void DrawMenu()
        {
            // With no issue type there is no option ID to look up, so the menu is left exactly as
            // it was and is not cleared.
            if (DocumentIssueType == eDocumentIssueType.NotDefined) return;

            MenuTools MenuTools = new MenuTools(ASPxMenu1, this, listMenuDisabledOptions, listMenuHiddenOptions);
            // Each shortcut that MenuTools registers overrides that key on the page. Pressing it
            // fires the "SelectMenuOption" custom postback with the option's ID as its only
            // argument.
            MenuTools.ShortcutRegister=(keyCode, shiftKey, altKey, ctrlKey, optionID) =>
            {
                OverrideFormKey(this.Page, (int)keyCode, shiftKey, altKey, ctrlKey, GetCustomEventPostbackScript("SelectMenuOption", new String[] { optionID }));
            };

            XmlDocument xmlDocument = new XmlDocument();

            // The whole menu file is read from disk again on every call.
            xmlDocument.Load(Global.Path.Disk.MenuFile);
            
            // The XPath looks for the option whose id is the bare prefix for the type, built with
            // an empty suffix. For example, CustomerOrder gives
            // "transactionDocumentsIssueCustomerOrder". If no option matches, SelectSingleNode
            // returns null and that null is passed on to AddOption.
            XmlNode xmlNodeMenuOption = xmlDocument.DocumentElement.SelectSingleNode(String.Format("//option[@id='{0}']",
                GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "")));

            // The old items are removed before rebuilding, so calling this again does not leave
            // the previous entries in place.
            ASPxMenu1.Items.Clear();

            // The sort-order option ID is, for example,
            // "transactionDocumentsIssueSupplierStandardTransactionsEditSortOrder". It is marked
            // as a check option with the current IsEditingSortOrder state, and this must happen
            // before AddOption builds the items.
            MenuTools.dicCheckOptions.Add(GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "TransactionsEditSortOrder"), ExtraInformation.IsEditingSortOrder);

            // The user group's access is cached only for the duration of AddOption and removed
            // right after it. The second argument is true when GDPR is not applied, or when the
            // user's group may see personal information.
            KeepUserGroupAccessInCache();
            MenuTools.AddOption(xmlNodeMenuOption, !generalConfiguration.ApplyGDPR || CurrentSession.UserAccount.UserGroup.GDPRCanAccessPersonalInformation);
            RemoveUserGroupAccessInCache();
        }
        #endregion

        #region ShowGenericMessageAfterLoad
        /// <summary>
        /// Only stores the message in the session under the shared key, replacing any message
        /// stored earlier. Nothing is displayed by this call.
        /// </summary>
        public static void ShowGenericMessageAfterLoad(Page page, cGenericMessage message)
        {
            page.Session[SESSION_NAME_DOCUMENT_GENERIC_MESSAGE_AFTER_LOAD] = message;
        }
        #endregion

        #region CreateNewDocumentHeaderFrom
        /// <summary>
        /// Returns a new header carrying the source's field values. Its ID is not assigned and its
        /// detail lines are not copied. Null Remarks, EntityName, EntityAddress, EntityZipCode,
        /// EntityLocation and EntityTaxPayerID become "", while the other text fields keep null.
        /// SystemDate is set to the current time, and the tax exemption and reversion lists are
        /// rebuilt last.
        /// </summary>
        public static DocumentHeader CreateNewDocumentHeaderFrom(DorneTiaDataContext companyDatabase, DocumentHeader SourceDocumentHeader, bool useCurrentCurrencyPrices)
        {
            DocumentHeader TargetDocumentHeader = new DocumentHeader();
            // By default the source document's own exchange rates are kept. They are replaced only
            // when useCurrentCurrencyPrices is true.
            decimal localCurrencyPrice = SourceDocumentHeader.LocalCurrencyPrice;
            decimal triangulationCurrencyPrice = SourceDocumentHeader.TriangulationCurrencyPrice;
            if (useCurrentCurrencyPrices)
            {
                // Single throws unless exactly one currency has the document's currency ID.
                var doccurrency = companyDatabase.Currencies.Single(c => c.ID == SourceDocumentHeader.DocumentCurrencyID);
                // Supplier documents take the currency's purchase rates. Every other entity type,
                // customer or other, takes the sale rates.
                if (SourceDocumentHeader.EntityType == ExtensionsExtensionMethods.AsByte(eEntityType.Supplier))
                {
                    localCurrencyPrice = doccurrency.PurchasePrice;
                    triangulationCurrencyPrice = doccurrency.TriangulationPurchasePrice;
                }
                else
                {
                    localCurrencyPrice = doccurrency.SalePrice;
                    triangulationCurrencyPrice = doccurrency.TriangulationSalePrice;
                }
            }
            TargetDocumentHeader.DocumentTypeID = SourceDocumentHeader.DocumentTypeID;
            TargetDocumentHeader.DocumentNumber = SourceDocumentHeader.DocumentNumber;
            TargetDocumentHeader.DocumentNumberPartNumber = SourceDocumentHeader.DocumentNumberPartNumber;
            TargetDocumentHeader.DocumentNumberPartSerial = SourceDocumentHeader.DocumentNumberPartSerial;
            TargetDocumentHeader.DocumentYear = SourceDocumentHeader.DocumentYear;
            TargetDocumentHeader.ChangeDate = SourceDocumentHeader.ChangeDate;
            TargetDocumentHeader.UserAccountID = SourceDocumentHeader.UserAccountID;
            TargetDocumentHeader.TerminalConfigurationID = SourceDocumentHeader.TerminalConfigurationID;
            TargetDocumentHeader.DocumentDate = SourceDocumentHeader.DocumentDate;
            TargetDocumentHeader.ClosedDate = SourceDocumentHeader.ClosedDate;
            TargetDocumentHeader.ValueDate = SourceDocumentHeader.ValueDate;
            TargetDocumentHeader.DueDate = SourceDocumentHeader.DueDate;
            TargetDocumentHeader.DeliveryDate = SourceDocumentHeader.DeliveryDate;
            TargetDocumentHeader.CurrentAccountTransactionType = SourceDocumentHeader.CurrentAccountTransactionType;
            TargetDocumentHeader.StockTransactionType = SourceDocumentHeader.StockTransactionType;
            TargetDocumentHeader.TransactionType = SourceDocumentHeader.TransactionType;
            TargetDocumentHeader.PricesIncludeTax = SourceDocumentHeader.PricesIncludeTax;
            TargetDocumentHeader.PaymentConditionID = SourceDocumentHeader.PaymentConditionID;
            TargetDocumentHeader.SalesPersonID = SourceDocumentHeader.SalesPersonID;
            TargetDocumentHeader.ShippingTypeID = SourceDocumentHeader.ShippingTypeID;
            TargetDocumentHeader.DocumentCurrencyID = SourceDocumentHeader.DocumentCurrencyID;
            TargetDocumentHeader.LocalCurrencyID = SourceDocumentHeader.LocalCurrencyID;
            TargetDocumentHeader.TriangulationCurrencyID = SourceDocumentHeader.TriangulationCurrencyID;
            TargetDocumentHeader.LocalCurrencyPrice = localCurrencyPrice;
            TargetDocumentHeader.TriangulationCurrencyPrice = triangulationCurrencyPrice;
            TargetDocumentHeader.IsClosed = SourceDocumentHeader.IsClosed;
            TargetDocumentHeader.IsDeleted = SourceDocumentHeader.IsDeleted;
            TargetDocumentHeader.IsOrderLiquidated = SourceDocumentHeader.IsOrderLiquidated;
            TargetDocumentHeader.IsImportedInAnotherDocument = SourceDocumentHeader.IsImportedInAnotherDocument;
            TargetDocumentHeader.Remarks = SourceDocumentHeader.Remarks ?? "";
            TargetDocumentHeader.SourceWarehouseID = SourceDocumentHeader.SourceWarehouseID;
            TargetDocumentHeader.TargetWarehouseID = SourceDocumentHeader.TargetWarehouseID;
            TargetDocumentHeader.EntityID = SourceDocumentHeader.EntityID;
            TargetDocumentHeader.EntityType = SourceDocumentHeader.EntityType;
            TargetDocumentHeader.EntityName = SourceDocumentHeader.EntityName ?? "";
            TargetDocumentHeader.EntityAddress = SourceDocumentHeader.EntityAddress ?? "";
            TargetDocumentHeader.EntityZipCode = SourceDocumentHeader.EntityZipCode ?? "";
            TargetDocumentHeader.EntityLocation = SourceDocumentHeader.EntityLocation ?? "";
            TargetDocumentHeader.EntityAreaID = SourceDocumentHeader.EntityAreaID;
            TargetDocumentHeader.EntityCountryID = SourceDocumentHeader.EntityCountryID;
            TargetDocumentHeader.EntityTaxPayerID = SourceDocumentHeader.EntityTaxPayerID ?? "";
            TargetDocumentHeader.EntityCVAddressCode = SourceDocumentHeader.EntityCVAddressCode;
            TargetDocumentHeader.EntityPhone = SourceDocumentHeader.EntityPhone;
            TargetDocumentHeader.EntityFax = SourceDocumentHeader.EntityFax;
            TargetDocumentHeader.EntityMobilePhone = SourceDocumentHeader.EntityMobilePhone;
            TargetDocumentHeader.EntityEmail = SourceDocumentHeader.EntityEmail;
            TargetDocumentHeader.EntityWebPage = SourceDocumentHeader.EntityWebPage;
            TargetDocumentHeader.LoadDateTime = SourceDocumentHeader.LoadDateTime;
            TargetDocumentHeader.LoadAddress = SourceDocumentHeader.LoadAddress;
            TargetDocumentHeader.LoadLocation = SourceDocumentHeader.LoadLocation;
            TargetDocumentHeader.LoadZipCode = SourceDocumentHeader.LoadZipCode;
            TargetDocumentHeader.LoadCountryID = SourceDocumentHeader.LoadCountryID;
            TargetDocumentHeader.LoadVehicleLicensePlate = SourceDocumentHeader.LoadVehicleLicensePlate;
            TargetDocumentHeader.UnloadAddressDesignation = SourceDocumentHeader.UnloadAddressDesignation;
            TargetDocumentHeader.UnloadAddress = SourceDocumentHeader.UnloadAddress;
            TargetDocumentHeader.UnloadZipCode = SourceDocumentHeader.UnloadZipCode;
            TargetDocumentHeader.UnloadLocation = SourceDocumentHeader.UnloadLocation;
            TargetDocumentHeader.UnloadCountryID = SourceDocumentHeader.UnloadCountryID;
            TargetDocumentHeader.DocumentDiscountPercentage = SourceDocumentHeader.DocumentDiscountPercentage;
            TargetDocumentHeader.RetemptionAtSourcePercentage = SourceDocumentHeader.RetemptionAtSourcePercentage;
            TargetDocumentHeader.TotalWithoutTaxesBeforeDiscounts = SourceDocumentHeader.TotalWithoutTaxesBeforeDiscounts;
            TargetDocumentHeader.TotalWithTaxesBeforeDiscounts = SourceDocumentHeader.TotalWithTaxesBeforeDiscounts;
            TargetDocumentHeader.TotalDiscountsWithoutTaxes = SourceDocumentHeader.TotalDiscountsWithoutTaxes;
            TargetDocumentHeader.TotalDiscountsWithTaxes = SourceDocumentHeader.TotalDiscountsWithTaxes;
            TargetDocumentHeader.TotalDocumentDiscountValueWithoutTaxes = SourceDocumentHeader.TotalDocumentDiscountValueWithoutTaxes;
            TargetDocumentHeader.TotalRetemptionAtSourceWithoutTaxes = SourceDocumentHeader.TotalRetemptionAtSourceWithoutTaxes;
            TargetDocumentHeader.TotalWithoutTaxesAfterDiscounts = SourceDocumentHeader.TotalWithoutTaxesAfterDiscounts;
            TargetDocumentHeader.TotalWithTaxesAfterDiscounts = SourceDocumentHeader.TotalWithTaxesAfterDiscounts;
            TargetDocumentHeader.TotalHandlingShippingWithoutTaxes = SourceDocumentHeader.TotalHandlingShippingWithoutTaxes;
            TargetDocumentHeader.TotalHandlingShippingWithTaxes = SourceDocumentHeader.TotalHandlingShippingWithTaxes;
            TargetDocumentHeader.TotalTaxesApplied = SourceDocumentHeader.TotalTaxesApplied;
            TargetDocumentHeader.TotalTaxesExempted = SourceDocumentHeader.TotalTaxesExempted;
            TargetDocumentHeader.TotalTaxesReverted = SourceDocumentHeader.TotalTaxesReverted;
            TargetDocumentHeader.Total = SourceDocumentHeader.Total;
            TargetDocumentHeader.TotalLiquidated = SourceDocumentHeader.TotalLiquidated;
            TargetDocumentHeader.TotalCorrection = SourceDocumentHeader.TotalCorrection;
            TargetDocumentHeader.AuthorizationStatus = SourceDocumentHeader.AuthorizationStatus;
            TargetDocumentHeader.AuthorizationChangeUserAccountID = SourceDocumentHeader.AuthorizationChangeUserAccountID;
            TargetDocumentHeader.AuthorizationChangeDate = SourceDocumentHeader.AuthorizationChangeDate;
            TargetDocumentHeader.AuthorizationDescription = SourceDocumentHeader.AuthorizationDescription;
            TargetDocumentHeader.IsPOS = SourceDocumentHeader.IsPOS;
            TargetDocumentHeader.Hash = SourceDocumentHeader.Hash;
            TargetDocumentHeader.HashControl = SourceDocumentHeader.HashControl;
            TargetDocumentHeader.Hash2 = SourceDocumentHeader.Hash2;
            TargetDocumentHeader.ApplicationSerialNumber = SourceDocumentHeader.ApplicationSerialNumber;
            TargetDocumentHeader.DocumentTypeSAFTCode = SourceDocumentHeader.DocumentTypeSAFTCode;
            TargetDocumentHeader.IsReceipt = SourceDocumentHeader.IsReceipt;
            TargetDocumentHeader.InternalType = SourceDocumentHeader.InternalType;
            TargetDocumentHeader.SettlementID = SourceDocumentHeader.SettlementID;
            TargetDocumentHeader.SettlementProcessDate = SourceDocumentHeader.SettlementProcessDate;
            TargetDocumentHeader.PriceType = SourceDocumentHeader.PriceType;
            TargetDocumentHeader.ManualDocumentIdentification = SourceDocumentHeader.ManualDocumentIdentification;
            TargetDocumentHeader.ExpectedPaymentDate = SourceDocumentHeader.ExpectedPaymentDate;
            TargetDocumentHeader.RetemptionAtSourceTaxType = SourceDocumentHeader.RetemptionAtSourceTaxType;
            TargetDocumentHeader.RetemptionAtSourceTaxDescription = SourceDocumentHeader.RetemptionAtSourceTaxDescription;
            TargetDocumentHeader.UseCashAccountingScheme = SourceDocumentHeader.UseCashAccountingScheme;
            TargetDocumentHeader.DocumentSerialID = SourceDocumentHeader.DocumentSerialID;
            TargetDocumentHeader.LiquidatedDate = SourceDocumentHeader.LiquidatedDate;
            TargetDocumentHeader.IsCanceled = SourceDocumentHeader.IsCanceled;
            TargetDocumentHeader.TableNumber = SourceDocumentHeader.TableNumber;
            TargetDocumentHeader.TableSplitNumber = SourceDocumentHeader.TableSplitNumber;
            TargetDocumentHeader.ParentDocumentHeaderID = SourceDocumentHeader.ParentDocumentHeaderID;
            TargetDocumentHeader.IsCanceled = SourceDocumentHeader.IsCanceled;
            TargetDocumentHeader.Pax = SourceDocumentHeader.Pax;
            TargetDocumentHeader.PMSInterfaceID = SourceDocumentHeader.PMSInterfaceID;
            TargetDocumentHeader.FolioNumber = SourceDocumentHeader.FolioNumber;
            TargetDocumentHeader.FieldToAddPercentage = SourceDocumentHeader.FieldToAddPercentage;
            TargetDocumentHeader.PercentageToAdd = SourceDocumentHeader.PercentageToAdd;
            TargetDocumentHeader.ReservationName = SourceDocumentHeader.ReservationName;
            TargetDocumentHeader.RoomID = SourceDocumentHeader.RoomID;
            TargetDocumentHeader.RequestCancelReasonID = SourceDocumentHeader.RequestCancelReasonID;
            TargetDocumentHeader.IdiomID = SourceDocumentHeader.IdiomID;
            TargetDocumentHeader.StateID = SourceDocumentHeader.StateID;
            TargetDocumentHeader.StateUserAccountID = SourceDocumentHeader.StateUserAccountID;
            TargetDocumentHeader.StateDateTime = SourceDocumentHeader.StateDateTime;
            // DateTime.Now is local time; only its date, hour, minute and second are kept.
            var now = DateTime.Now;

            // Rebuilding the value drops the sub-second part. For example, 14:05:09.873 is stored
            // as 14:05:09.
            TargetDocumentHeader.SystemDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            CopyDocumentHeaderTaxFeeExemptions(SourceDocumentHeader, ref TargetDocumentHeader);
            CopyDocumentHeaderTaxFeeReversions(SourceDocumentHeader, ref TargetDocumentHeader);

            return TargetDocumentHeader;
        }
        #endregion

        #region CopyDocumentHeaderTaxFeeExemptions
        /// <summary>
        /// Empties the target's exemption list, then adds one new row per source row, each holding
        /// only the source's TaxFeeID. Other columns of the source rows are not carried over.
        /// Duplicate TaxFeeIDs in the source are reproduced as they are. An empty source leaves the
        /// target empty.
        /// </summary>
        public static void CopyDocumentHeaderTaxFeeExemptions(DocumentHeader SourceDocumentHeader, ref DocumentHeader TargetDocumentHeader)
        {
            TargetDocumentHeader.DocumentHeaderTaxFeeExemptions.Clear();

            foreach (DocumentHeaderTaxFeeExemption SourceDocumentHeaderTaxFeeExemption in SourceDocumentHeader.DocumentHeaderTaxFeeExemptions)
            {
                TargetDocumentHeader.DocumentHeaderTaxFeeExemptions.Add(new DocumentHeaderTaxFeeExemption()
                {
                    TaxFeeID = SourceDocumentHeaderTaxFeeExemption.TaxFeeID
                });
            }
        }
        #endregion

        #region CopyDocumentHeaderTaxFeeReversions
        /// <summary>
        /// Works like the exemption copy: the target's reversion list is emptied and refilled with
        /// one new row per source row, each holding only its TaxFeeID.
        /// </summary>
        public static void CopyDocumentHeaderTaxFeeReversions(DocumentHeader SourceDocumentHeader, ref DocumentHeader TargetDocumentHeader)
        {
            TargetDocumentHeader.DocumentHeaderTaxFeeReversions.Clear();

            foreach (DocumentHeaderTaxFeeReversion SourceDocumentHeaderTaxFeeReversion in SourceDocumentHeader.DocumentHeaderTaxFeeReversions)
            {
                TargetDocumentHeader.DocumentHeaderTaxFeeReversions.Add(new DocumentHeaderTaxFeeReversion()
                {
                    TaxFeeID = SourceDocumentHeaderTaxFeeReversion.TaxFeeID
                });
            }
        }
        #endregion

        #region GetDocumentIssueType
        /// <summary>
        /// Obtém o tipo de emissão do documento do queryString da página
        /// </summary>
        /// <param name="Page">Página corrente</param>
        /// <returns>Tipo de emissão do documento</returns>
        public static eDocumentIssueType GetDocumentIssueType(WebUIBasePage Page)
        {
            // Verficar se tem o tipo de página no QueryString
            if (Page.Request.QueryString["IssueType"] != null)
            {
                // Tentar converter
                try
                {
                    // A value such as "3" becomes byte 3 and is cast to the enum. Text that is not
                    // numeric, or a number outside 0–255 such as "300", makes Convert throw. The
                    // exception is swallowed and NotDefined is returned. A number in range that
                    // matches no enum member is still cast and returned as it is.
                    return (eDocumentIssueType)Convert.ToByte(Page.Request.QueryString["IssueType"]);
                }
                catch { }
            }

            // Não foi possível obter o tipo de issue do QueryString
            return eDocumentIssueType.NotDefined;
        }

        /// <summary>
        /// Obtém o tipo de emissão do documento a partir do tipo da transação e do tipo da entidade
        /// </summary>
        /// <param name="TransactionType">Tipo da transação</param>
        /// <param name="EntityType">Tipo da entidade</param>
        /// <returns>Tipo de emissão do documento</returns>
        public static eDocumentIssueType GetDocumentIssueType(eTransactionType TransactionType, eEntityType EntityType)
        {
            // Customer with Standard or StockTransfer gives CustomerStandard, and with Order gives
            // CustomerOrder. Supplier with Standard or Order gives the matching supplier type.
            // Other with Fabrication or Budgeting gives that type. Any other pair, such as
            // Supplier with StockTransfer, ends in NotDefined.
            switch (EntityType)
            {
                case eEntityType.Customer:
                    if (TransactionType == eTransactionType.Standard || TransactionType == eTransactionType.StockTransfer)
                    {
                        return eDocumentIssueType.CustomerStandard;
                    }
                    else if (TransactionType == eTransactionType.Order)
                    {
                        return eDocumentIssueType.CustomerOrder;
                    }
                    break;

                case eEntityType.Supplier:
                    if (TransactionType == eTransactionType.Standard)
                    {
                        return eDocumentIssueType.SupplierStandard;
                    }
                    else if (TransactionType == eTransactionType.Order)
                    {
                        return eDocumentIssueType.SupplierOrder;
                    }
                    break;

                case eEntityType.Other:
                    if (TransactionType == eTransactionType.Fabrication)
                    {
                        return eDocumentIssueType.Fabrication;
                    }
                    else if (TransactionType == eTransactionType.Budgeting)
                    {
                        return eDocumentIssueType.Budgeting;
                    }
                    break;

                default:
                    break;
            }

            // Não foi possível obter o tipo de issue
            return eDocumentIssueType.NotDefined;
        }
        #endregion

        #region GetDocumentIssueTypeParameter
        /// <summary>
        /// Devolve o parâmetro do QueryString do tipo de emissão de documento
        /// </summary>
        /// <param name="Page">Página corrente</param>
        /// <returns>Queryst</returns>
        public static string GetDocumentIssueTypeParameter(WebUIBasePage Page)
        {
            // Verficar se tem o tipo de página no QueryString
            if (Page.Request.QueryString["IssueType"] != null)
            {
                // Returns the raw query-string value without converting or checking it. For
                // example, "abc" gives "IssueType=abc". A missing parameter gives "".
                try
                {
                    return "IssueType=" + Page.Request.QueryString["IssueType"];
                }
                catch { }
            }

            // Não foi possível obter o tipo de issue do QueryString
            return "";
        }
        #endregion

        #region GetWindowTitleForCurrentDocumentIssueType
        /// <summary>
        /// Devolve o título de página apropriado para o tipo de emissão corrente
        /// </summary>
        /// <param name="Page">Página corrente</param>
        /// <returns>Resource do título</returns>
        public static string GetWindowTitleForCurrentDocumentIssueType(WebUIBasePage Page)
        {
            // The issue type is read from the query string. Each known type maps back to one fixed
            // transaction and entity pair, so CustomerStandard always uses Standard, never
            // StockTransfer. NotDefined, or any value not listed, gives an empty title.
            switch (GetDocumentIssueType(Page))
            {
                case eDocumentIssueType.CustomerStandard:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Standard, eEntityType.Customer));

                case eDocumentIssueType.CustomerOrder:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Order, eEntityType.Customer));

                case eDocumentIssueType.SupplierStandard:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Standard, eEntityType.Supplier));

                case eDocumentIssueType.SupplierOrder:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Order, eEntityType.Supplier));

                case eDocumentIssueType.Fabrication:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Fabrication, eEntityType.Other));
                case eDocumentIssueType.Budgeting:
                    return Page.Resource.GetString(GetWindowTitleResourceIDForSelectedTypes(eTransactionType.Budgeting, eEntityType.Other));

                default:
                    return "";
            }
        }
        #endregion

        #region GetWindowTitleResourceIDForSelectedTypes
        /// <summary>
        /// Obtém o RESID do título da janela apropriado para os tipos de emissão selecionados
        /// </summary>
        /// <param name="TransactionType">Tipo da transação</param>
        /// <param name="EntityType">Tipo da entidade</param>
        /// <returns>Resource ID</returns>
        public static string GetWindowTitleResourceIDForSelectedTypes(eTransactionType TransactionType, eEntityType EntityType)
        {
            // The resource ID is built by appending the entity name and then the transaction name.
            // For example, Supplier with Order gives "MenuTransactionDocumentsIssueSupplierOrder".
            // A value with no case appends nothing, so Customer with StockTransfer gives
            // "MenuTransactionDocumentsIssueCustomer".
            string ResourceID = "MenuTransactionDocumentsIssue";

            switch (EntityType)
            {
                case eEntityType.Customer:
                    ResourceID += "Customer";
                    break;

                case eEntityType.Supplier:
                    ResourceID += "Supplier";
                    break;

                case eEntityType.Other:
                    ResourceID += "Other";
                    break;
            }

            switch (TransactionType)
            {
                case eTransactionType.Standard:
                    ResourceID += "Standard";
                    break;

                case eTransactionType.Order:
                    ResourceID += "Order";
                    break;

                case eTransactionType.Fabrication:
                    ResourceID += "Fabrication";
                    break;

                case eTransactionType.Budgeting:
                    ResourceID += "Budgeting";
                    break;

                default:
                    break;
            }

            return ResourceID;
        }
        #endregion

        #region GetMenuOptionIDForDocumentIssueType
        /// <summary>
        /// Devolve o MenuOptionID apropriado para o tipo de emissão corrente
        /// </summary>
        /// <param name="DocumentIssueType">Tipo de emissão</param>
        /// <param name="Option">Opção</param>
        /// <returns>MenuOptionID</returns>
        public static string GetMenuOptionIDForDocumentIssueType(eDocumentIssueType DocumentIssueType, string Option)
        {
            // Prepends the type's prefix to Option. Fabrication and Budgeting use an "Other"
            // prefix, so Fabrication with "Print" gives
            // "transactionDocumentsIssueOtherFabricationPrint". NotDefined returns Option
            // unchanged.
            switch (DocumentIssueType)
            {
                case eDocumentIssueType.CustomerStandard:
                    return string.Format("transactionDocumentsIssueCustomerStandard{0}", Option);

                case eDocumentIssueType.CustomerOrder:
                    return string.Format("transactionDocumentsIssueCustomerOrder{0}", Option);

                case eDocumentIssueType.SupplierStandard:
                    return string.Format("transactionDocumentsIssueSupplierStandard{0}", Option);

                case eDocumentIssueType.SupplierOrder:
                    return string.Format("transactionDocumentsIssueSupplierOrder{0}", Option);

                case eDocumentIssueType.Fabrication:
                    return string.Format("transactionDocumentsIssueOtherFabrication{0}", Option);
                case eDocumentIssueType.Budgeting:
                    return string.Format("transactionDocumentsIssueOtherBudgeting{0}", Option);

                default:
                    return Option;
            }
        }

        /// <summary>
        /// Devolve o MenuOptionID sem o prefixo apropriado para o tipo de emissão corrente
        /// </summary>
        /// <param name="DocumentIssueType">Tipo de emissão</param>
        /// <param name="Option">Opção</param>
        /// <returns>MenuOptionID</returns>
        public static string GetMenuOptionIDWithoutDocumentIssueType(eDocumentIssueType DocumentIssueType, string Option)
        {
            // Reverses GetMenuOptionIDForDocumentIssueType. For example, CustomerOrder with
            // "transactionDocumentsIssueCustomerOrderPrint" gives "Print". For NotDefined the
            // prefix is "", which every string starts with, so Substring(0) returns Option
            // unchanged. A null Option throws.
            string ID = GetMenuOptionIDForDocumentIssueType(DocumentIssueType, "");

            if (Option.StartsWith(ID))
            {
                return Option.Substring(ID.Length);
            }
            else
            {
                return Option;
            }
        }
        #endregion

        #region GetDocumentWindowWidth
        /// <summary>
        /// Only the fabrication type gets its own width. The VisualInterface argument is not read.
        /// </summary>
        private static int GetDocumentWindowWidth(eDocumentIssueType DocumentIssueType, VisualInterface VisualInterface)
        {
            if (DocumentIssueType == eDocumentIssueType.Fabrication)
            {
                return WINDOW_FABRICATION_SIZE_WIDTH;
            }
            else
            {
                return WINDOW_SIZE_WIDTH;
            }
        }
        #endregion

        #region GetDocumentWindowHeight
        /// <summary>
        /// Starts from the base height for the type and subtracts the height of the 8 default
        /// lines. It then adds the height for the configured number of visible lines. With 12
        /// configured lines the result grows by about four line heights. With no VisualInterface
        /// the two steps cancel out and the base height is returned.
        /// </summary>
        private static int GetDocumentWindowHeight(eDocumentIssueType DocumentIssueType, VisualInterface VisualInterface)
        {
            int Height = WINDOW_SIZE_HEIGHT;

            // Verificar se é ordem de fabrico
            if (DocumentIssueType == eDocumentIssueType.Fabrication)
            {
                // Tamanho da ordem de fabrico
                Height = WINDOW_FABRICATION_SIZE_HEIGHT;
            }

            // Remover as linhas padrões da altura
            Height -= GetDocumentDetailsHeightForLines(8);

            // Verifica se as configurações visuais foram carregadas
            int DocumentIssueVisibleLines = 8;
            if (VisualInterface != null)
            {
                DocumentIssueVisibleLines = VisualInterface.DocumentIssueVisibleLines;
            }

            // Adicionar a altura do tamanho de linhas carregado
            Height += GetDocumentDetailsHeightForLines(DocumentIssueVisibleLines);
            
            return Height;
        }
        #endregion

        #region GetDocumentDetailsHeightForLines
        /// <summary>
        /// Devolve a altura correspondente ao número de lihas especificado
        /// </summary>
        /// <param name="LinesPerPage">Número de linhas</param>
        /// <returns>Altura em pixels</returns>
        public static int GetDocumentDetailsHeightForLines(int LinesPerPage)
        {
            // The cast truncates any fractional part toward zero. For example, a product of 157.5
            // becomes 157.
            return (Int32)(LinesPerPage * DOCUMENT_DETAILS_LINE_HEIGHT);
        }
        #endregion

        #region IsEditingDetail
        /// <summary>
        /// A detail counts as being edited when it is already saved (non-zero ID) and refers to an
        /// article by ID.
        /// </summary>
        private bool IsEditingDetail()
        {
            return EditingDocumentDetail.ID != 0 && EditingDocumentDetail.ArticleID != 0;
        }
        #endregion

        #region IsInsertingDetail
        /// <summary>
        /// A detail counts as being inserted when it is not saved yet (zero ID) and an Article
        /// object is attached. This checks the object reference, while the editing check reads
        /// ArticleID.
        /// </summary>
        private bool IsInsertingDetail()
        {
            return EditingDocumentDetail.ID == 0 && EditingDocumentDetail.Article != null;
        }
        #endregion

        #region HasValidEntity
        /// <summary>
        /// A closed document always passes. When the entity code is filled in, "0" passes if the
        /// service zone does not force an entity; otherwise a set EntityID is needed. Fabrication
        /// and Budgeting pass without an entity. For example, code "0" with forcing on, no EntityID
        /// and CustomerStandard gives false. An empty code with EntityID set also gives false for
        /// customer and supplier types.
        /// </summary>
        private bool HasValidEntity()
        {
            if (DocumentHeader.IsClosed)
                return true;

            if (!String.IsNullOrEmpty(txtEntityCode.Text))
            {
                if ((txtEntityCode.Text == "0" && !CurrentSession.TerminalConfiguration.ServiceZone.ForceEntityIntroductionOnDocuments) || DocumentHeader.EntityID != null)
                    return true;
            }

            if (DocumentIssueType == eDocumentIssueType.Fabrication || DocumentIssueType == eDocumentIssueType.Budgeting)
                return true;

            return false;
        }
        #endregion

        #region HasValidDocumentType
        /// <summary>
        /// Passes only when the header's DocumentType reference is loaded.
        /// </summary>
        private bool HasValidDocumentType()
        {
            return DocumentHeader.DocumentType != null;
        }
        #endregion

        #region HasValidDocumentNumber
        /// <summary>
        /// A null or empty document number fails.
        /// </summary>
        private bool HasValidDocumentNumber()
        {
            return !String.IsNullOrEmpty(DocumentHeader.DocumentNumber);
        }
        #endregion

        #region HasValidSourceWarehouse
        /// <summary>
        /// Checks the loaded SourceWarehouse object on DocumentForeign, not the header's
        /// SourceWarehouseID.
        /// </summary>
        private bool HasValidSourceWarehouse()
        {
            if (DocumentForeign.SourceWarehouse == null)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region HasValidTargetWarehouse
        private bool HasValidTargetWarehouse()
        {
            // Only stock transfers are checked. There the target warehouse must be set and must
            // differ from the source. For example, source 5 with target 5 gives false. A null
            // source with a set target counts as different and passes. Every other transaction
            // type passes.
            if (DocumentHeader.TransactionType == (byte)eTransactionType.StockTransfer)
            {
                if (!DocumentHeader.TargetWarehouseID.HasValue
                    || DocumentHeader.TargetWarehouseID == DocumentHeader.SourceWarehouseID )
                    return false;
            }

            return true;
        }
        #endregion
    }
}
