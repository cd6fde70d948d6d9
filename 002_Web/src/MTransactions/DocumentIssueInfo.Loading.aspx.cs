/*
 * Loads what the document issue info page shows, starting from the document objects kept in
 * session. LoadDocument reads the header, foreign data and extra information from session, then
 * fetches related settlement, TA and electronic records. LoadTaxesDefinition and LoadCustomContent
 * read the DocumentHeader and DocumentForeign that LoadDocument fills. On the first request, or
 * when their session entry is missing, they build tax dropdown sets and a custom content list and
 * store them in session; on later postbacks they restore them from there. FillAvailableTaxes
 * builds one dropdown per call and appends it to the list passed by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.WebUserControls;
using System.Data;

namespace Web.MTransactions
{
    #region DocumentIssueInfo
    public partial class DocumentIssueInfo : WebUIBasePage
    {
        #region Instance Methods
        /// <summary>
        /// Only Session["Document"] is checked; the foreign data and extra information entries are
        /// cast without their own null checks.
        /// </summary>
        private void LoadDocument()
        {
            if (Session["Document"] != null)
            {
                this.DocumentHeader = (DorneTia.DocumentHeader)Session["Document"];
                this.DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
                this.ExtraInformation = (cExtraInformation)Session["DocumentExtraInformation"];

                if (this.DocumentHeader.SettlementID.HasValue)
                {
                    // First() throws InvalidOperationException when no settlement has the header's
                    // SettlementID.
                    this.Settlement = this.CompanyDatabase.Settlements.Where(s => s.ID == this.DocumentHeader.SettlementID).First();
                }

                // A header ID of 0 skips the lookups keyed by that ID. SingleOrDefault returns
                // null when no row matches and throws when more than one matches.
                if (this.DocumentHeader.ID != 0)
                {
                    this.DocumentHeaderTAInformation = this.CompanyDatabase.DocumentHeaderTAInformations.SingleOrDefault(dhtai => dhtai.DocumentHeaderID == this.DocumentHeader.ID);
                    this.DocumentHeaderTAQueue = this.CompanyDatabase.DocumentHeaderTAQueues.SingleOrDefault(dhtaq => dhtaq.DocumentHeaderID == this.DocumentHeader.ID);
                }

                // When EDI communication is not valid, no electronic document information is
                // loaded and the button that refreshes it is hidden.
                if (Web.EDI.Communication.IsValid(this.CurrentSession.ApplicationInfo, this.CompanyDatabase) == true)
                {
                    this.ReloadElectronicDocumentInformation();
                }
                else
                {
                    this.wucButtonEntityRefreshElectronicDocumentStatusInfo.Visible = false;
                }

                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    // Runs only when the company's certification country is Cape Verde.
                    ReloadCapeVerdeInformation();
                }

                if (DocumentHeader.ID != 0)
                {
                    // Electronic payments need a saved header with an entity that is a customer,
                    // and a standard transaction type and internal type. The license option must
                    // also be available. The showElectronicPayments flag is set before the payment
                    // information is reloaded.
                    if (this.DocumentHeader.EntityID.HasValue == true && this.DocumentHeader.EntityType == ((byte)eEntityType.Customer) && this.DocumentHeader.TransactionType == ((byte)eTransactionType.Standard)
                        && this.DocumentHeader.InternalType == ((byte)eDocumentInternalType.Standard))
                    {
                        if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments))
                        {
                            showElectronicPayments = true;
                            ReloadElectronicPaymentInformation();
                        }
                    }
                }
            }
            else
            {
                // With no document in session there is nothing to show, so the window is closed.
                this.Window.Close();
            }
        }

        private void LoadTaxesDefinition()
        {
            if (this.IsPostBack == false || Session[SESSION_NAME_DOCUMENT_INFO_TAX_DEFINITIONS] == null)
            {
                // Taxes are editable only on a header that is neither closed nor deleted and has
                // no detail lines yet.
                bool bTaxListCanChange = this.DocumentHeader.IsClosed == false && this.DocumentHeader.IsDeleted == false && this.DocumentHeader.DocumentDetails.Any() == false;
                // Reversions also require a country without SAF-T, or a document that does not use
                // the cash accounting scheme.
                bool bTaxListCanChangeFromSAFT = (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) == false || this.DocumentHeader.UseCashAccountingScheme == false);

                foreach (DocumentHeaderTaxFeeExemption documentHeaderTaxFeeExemption in this.DocumentHeader.DocumentHeaderTaxFeeExemptions)
                {
                    // Each exemption already on the header gets its own dropdown, preselected with
                    // its TaxFeeID.
                    this.FillAvailableTaxes("ddlTaxFeeExemption", ref TaxDefinitions.listTaxFeeExemption, bTaxListCanChange, documentHeaderTaxFeeExemption.TaxFeeID);
                }

                foreach (DorneTia.DocumentHeaderTaxFeeReversion documentHeaderTaxFeeReversion in this.DocumentHeader.DocumentHeaderTaxFeeReversions)
                {
                    this.FillAvailableTaxes("ddlTaxFeeReversion", ref TaxDefinitions.listTaxFeeReversion, bTaxListCanChange && bTaxListCanChangeFromSAFT, documentHeaderTaxFeeReversion.TaxFeeID);
                }

                if (bTaxListCanChange == true)
                {
                    // Por defeito criam-se 3 ddlTaxFeeExemption, mas só se inserem dependendo do utilizador
                    for (byte i = 0; i < 3 || TaxDefinitions.listTaxFeeExemption.Count() < 10; i++)
                    {
                        // Because the condition is "i < 3 OR count < 10", at least 3 blank
                        // dropdowns are added and the loop goes on until the list holds at least
                        // 10. For example, 2 existing rows lead to 8 added (count 10), while 12
                        // existing rows lead to 3 added (count 15).
                        this.FillAvailableTaxes("ddlTaxFeeExemption", ref TaxDefinitions.listTaxFeeExemption, bTaxListCanChange);
                    }

                    if (bTaxListCanChangeFromSAFT == true)
                    {
                        // Por defeito criam-se 3 ddlTaxReversion, mas só se inserem dependendo do utilizador
                        for (byte i = 0; i < 3 || TaxDefinitions.listTaxFeeReversion.Count() < 10; i++)
                        {
                            // The same rule of at least 3 and up to a total of 10 applies to
                            // reversions. bTaxListCanChange is always true here.
                            this.FillAvailableTaxes("ddlTaxFeeReversion", ref TaxDefinitions.listTaxFeeReversion, bTaxListCanChange);
                        }
                    }
                }

                // The filled definitions are cached so that postbacks reuse the same dropdown set
                // instead of rebuilding it.
                this.Session[SESSION_NAME_DOCUMENT_INFO_TAX_DEFINITIONS] = TaxDefinitions;
            }
            else
            {
                // On a postback with a cached set, the set is restored as is and nothing is
                // queried.
                TaxDefinitions = (cTaxDefinitions)Session[SESSION_NAME_DOCUMENT_INFO_TAX_DEFINITIONS];
            }
        }

        /// <summary>
        /// Overload for a blank dropdown with no preselected tax.
        /// </summary>
        private void FillAvailableTaxes(string DropDownListMainName, ref List<cTaxDefinition> listTaxFee, bool CanChange)
        {
            this.FillAvailableTaxes(DropDownListMainName, ref listTaxFee, CanChange, null);
        }

        private void FillAvailableTaxes(string DropDownListMainName, ref List<cTaxDefinition> listTaxFee, bool CanChange, int? defaultTaxFeeID)
        {
            System.Web.UI.WebControls.ListItem listItem;
            // Builds one tax dropdown and appends it to listTaxFee. Its position in the list sets
            // both its ID and its control ID.
            cTaxDefinition taxFeeExemption = new cTaxDefinition();

            // The ID is the count before the append. The third entry added to an empty list gets
            // ID 2 and control ID "ddlTaxFeeExemption2", so IDs stay unique while entries are only
            // appended.
            taxFeeExemption.ID = listTaxFee.Count;

            taxFeeExemption.ddlTax.ID = String.Format("{0}{1}", DropDownListMainName, listTaxFee.Count);
            taxFeeExemption.ddlTax.CssClass = "cFormDropDown cTaxFeeDropDown";
            // The first item is blank with value "0", so a dropdown can stand for no tax.
            taxFeeExemption.ddlTax.Items.Add(new System.Web.UI.WebControls.ListItem("", "0"));

            // Each dropdown, whether exemption or reversion, lists both tax fee types, ordered by
            // ApplyOrder and then by ID.
            foreach (var taxFee in CompanyDatabase.TaxFees.Where<TaxFee>(tf => tf.Type == (byte)eTaxFeeType.TaxFeeExemption || tf.Type == (byte)eTaxFeeType.TaxFeeReversion).OrderBy<DorneTia.TaxFee, byte>(tf => tf.ApplyOrder).ThenBy<DorneTia.TaxFee, int>(tf => tf.ID))
            {
                // Só é carregado se o taxFee estiver ativo, e não se encontrar na lista ou se tiver sido passado como Default
                if (taxFee.IsActive == false)
                {
                    // O taxFee não está propriamente ativo... mas pode ser o que está a ser carregado como Default
                    if (defaultTaxFeeID.HasValue == false || taxFee.ID != defaultTaxFeeID.Value)
                    {
                        continue;
                    }
                }

                listItem = new System.Web.UI.WebControls.ListItem(taxFee.Designation, taxFee.ID.ToString());
                taxFeeExemption.ddlTax.Items.Add(listItem);
            }

            if (defaultTaxFeeID.HasValue)
            {
                Global.SetSafeDropdownValue(ref taxFeeExemption.ddlTax, defaultTaxFeeID);
            }

            // A non-editable document shows its values in disabled dropdowns.
            taxFeeExemption.ddlTax.Enabled = CanChange;

            // Because the list is passed by ref, the appended entry is visible in the caller's
            // TaxDefinitions list.
            listTaxFee.Add(taxFeeExemption);
        }

        private void LoadCustomContent()
        {
            if (this.IsPostBack == false || Session[SESSION_NAME_DOCUMENT_INFO_CUSTOM_CONTENT] == null)
            {
                try
                {
                    // The container is built from the company's external files disk path, the
                    // terminal's service zone code and the user's login.
                    this.CustomContents = new CustomContentTools.cCustomContents(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExternalFiles, this.CurrentSession.Company.Number), this.CurrentSession.TerminalConfiguration.ServiceZone.Code, this.CurrentSession.UserAccount.UserLogin);

                    // Preenche o Title de acordo com os parâmetros da empresa
                    if (this.DocumentHeader.EntityType == ((byte)eEntityType.Customer) && this.DocumentHeader.TransactionType == ((byte)eTransactionType.Standard))
                    {
                        // Venda de Documentos para Clientes
                        this.CustomContents.UsedIn = eCustomContentUsedIn.CustomerDocuments;
                        this.CustomContents.Title = generalConfiguration.CustomContentUsedInCustomerDocuments;
                    }
                    else if (this.DocumentHeader.EntityType == ((byte)eEntityType.Customer) && this.DocumentHeader.TransactionType == ((byte)eTransactionType.Order))
                    {
                        // Venda de Encomendas aos Clientes
                        this.CustomContents.UsedIn = eCustomContentUsedIn.CustomerOrders;
                        this.CustomContents.Title = generalConfiguration.CustomContentUsedInCustomerOrders;
                    }
                    else if (this.DocumentHeader.EntityType == ((byte)eEntityType.Supplier) && this.DocumentHeader.TransactionType == ((byte)eTransactionType.Standard))
                    {
                        // Compra de Documentos a Fornecedores
                        this.CustomContents.UsedIn = eCustomContentUsedIn.SupplierDocuments;
                        this.CustomContents.Title = generalConfiguration.CustomContentUsedInSupplierDocuments;
                    }
                    else if (this.DocumentHeader.EntityType == ((byte)eEntityType.Supplier) && this.DocumentHeader.TransactionType == ((byte)eTransactionType.Order))
                    {
                        // Compra de Encomendas aos Fornecedores
                        this.CustomContents.UsedIn = eCustomContentUsedIn.SupplierOrders;
                        this.CustomContents.Title = generalConfiguration.CustomContentUsedInSupplierOrders;
                    }

                    // Apenas faz alguma coisa se tiver tipo determinado!
                    if (this.CustomContents.UsedIn.HasValue)
                    {
                        // UsedIn is set only by the four branches above, for a customer or
                        // supplier with a standard or order transaction. The title falls back to
                        // the company resource text when the configured one is empty.
                        if (string.IsNullOrEmpty(this.CustomContents.Title))
                        {
                            this.CustomContents.Title = this.CompanyResource.GetString("GeneralConfigurationCustomContentDefaultTitle");
                        }
                        // Assegura que não temos um título maior que o permitido pelo campo que o contém!
                        if (this.CustomContents.Title.Length > 20)
                        {
                            // For example, a 25-character title keeps only its first 20
                            // characters.
                            this.CustomContents.Title = this.CustomContents.Title.Substring(0, 20);
                        }

                        // Joins this header's stored custom content rows to their definitions, so
                        // each value comes with its definition.
                        var custom_contents = from dhcc in CompanyDatabase.DocumentHeaderCustomContents
                                              join cc in CompanyDatabase.CustomContents on dhcc.CustomContentID equals cc.ID
                                              where dhcc.DocumentHeaderID == this.DocumentHeader.ID
                                              select new { CustomContent = cc, DocumentHeaderCustomContent = dhcc };

                        foreach (var custom_content in custom_contents)
                        {
                            CustomContentTools.cCustomContent cc = new CustomContentTools.cCustomContent(custom_content.CustomContent);
                            // Each entry is built from its definition and filled with the stored
                            // document values. The document currency's decimals are used to format
                            // them.
                            cc.SetDefaultsFromDocument(custom_content.DocumentHeaderCustomContent, this.DocumentForeign.DocumentCurrency.DocumentDecimals);
                            // Both field controls are disabled, so the entries are shown
                            // read-only.
                            cc.cbField.Enabled = false;
                            cc.txtField.Enabled = false;
                            this.CustomContents.List.Add(cc);
                        }
                    }
                }
                catch
                {
                    // Nada a fazer!
                }

                // This is stored even when the block above threw, because the catch swallows the
                // exception. The session then holds CustomContents in whatever state it reached,
                // possibly a partly filled list.
                this.Session[SESSION_NAME_DOCUMENT_INFO_CUSTOM_CONTENT] = CustomContents;
            }
            else
            {
                // On a postback with a cached entry, the list is restored without rereading the
                // database.
                CustomContents = (CustomContentTools.cCustomContents)Session[SESSION_NAME_DOCUMENT_INFO_CUSTOM_CONTENT];
            }
        }
        #endregion
    }
    #endregion
}
