using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Web.UI;
using DorneTia;
using static Web.ResourceTools;
using System.Web;
using static Web.CertificationTools;
using System.Data.Common;
using System.Web.UI.WebControls;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Builds the client script and the option lists for the report filter dropdowns, and reads
    /// back what the user selected. All text comes from the resource passed in, so labels follow
    /// its language.
    /// </summary>
    public class BFReports
    {
        public enum eOrderByCriteria
        {
            Code = 0,
            Designation = 1,
            TaxPayerID = 2
        }

        DorneTiaDataContext companyDatabase;
        private ResourceTools.cResource resource;

        /// <summary>
        /// Construtor para o BFReports criado com o parâmetro da base de dados
        /// </summary>
        public BFReports(DorneTiaDataContext database, ResourceTools.cResource resource)
        {
            companyDatabase = database;
            this.resource = resource;
        }

        #region other_methods
        /// <summary>
        /// Método ver o Script que vai despolotar o multi dropdown do select multiple
        /// </summary>
        /// <param name="ddlController">colunm HTML a utilizar</param>
        /// <returns>script como string</returns>
        public string GetDropdownListClientScript(System.Web.UI.HtmlControls.HtmlSelect ddlController)
        {
            // The generated jQuery multiselect call targets the control by its ClientID, so it
            // must be emitted after the control has its final naming container. Resource texts are
            // inserted inside single-quoted JavaScript strings.
            return
            "$('#" + ddlController.ClientID + "').multiselect({" +
            "   columns: 1," +
            " search: false," +
            "selectAll: true," +
            " texts:" +
            "   {" +
            "       placeholder: '" + resource.GetString("ReportDropdownSelect") + "'," +
            "       selectAll: '" + resource.GetString("ReportDropdownSelectAll") + "'," +
            "       unselectAll: '" + resource.GetString("ReportDropdownUnselectAll") + "'," +
            "       selectedOptions: ' " + resource.GetString("ReportDropdownSelected") + "'" +
            "   }," +
            "   maxPlaceholderWidth: 150," +
            "   maxWidth: 250" +
            "});";
        }

        /// <summary>
        /// Metodo quepreenche os "selects" com as moedas existentes na empresa
        /// </summary>
        /// <param name="ddlController">coluna HTML a ser preenchida</param>
        public void FillCurrencySelectOptions(System.Web.UI.HtmlControls.HtmlSelect ddlController)
        {
            // Every currency is listed, with no filter and no ordering, and each starts selected.
            // By default, then, the report covers all currencies.
            IQueryable<Currency> currencies = from currency in companyDatabase.Currencies select currency;
            foreach (Currency currency in currencies)
            {
                ListItem item = new ListItem(currency.CurrencyCode + " - " + currency.Designation, currency.CurrencyCode);
                item.Selected = true;
                ddlController.Items.Add(item);
            }
        }

        /// <summary>
        /// Preenche os "selects" com os tipos de envios da empresa
        /// </summary>
        /// <param name="ddlController">coluna HTML a ser preenchida</param>
        public void FillShippingTypesSelectOptions(System.Web.UI.HtmlControls.HtmlSelect ddlController)
        {
            IQueryable<ShippingType> shippingTypes = from shippingType in companyDatabase.ShippingTypes select shippingType;
            // The leading "None" entry has the empty value. It lets records with no shipping type
            // be chosen, and the leading space tends to sort it first.
            // GetDropdownListSelectionString turns the empty value back into the "None" label.
            ListItem item = new ListItem(" " + resource.GetString("ReportNone"), "");
            item.Selected = true;
            ddlController.Items.Add(item);

            foreach (ShippingType shippingType in shippingTypes)
            {
                item = new ListItem(shippingType.ShippingTypeCode + " - " + shippingType.Designation, shippingType.ShippingTypeCode);
                item.Selected = true;
                ddlController.Items.Add(item);
            }
        }

        /// <summary>
        /// Serve para preencher o "selects" de condição de pagamento
        /// </summary>
        /// <param name="ddlController">coluna a preenchar</param>
        public void FillPaymentConditionSelectOptions(System.Web.UI.HtmlControls.HtmlSelect ddlController)
        {
            IQueryable<PaymentCondition> paymentConditions = from paymentCondition in companyDatabase.PaymentConditions select paymentCondition;
            // Same as the shipping types: an empty-valued "None" entry, selected, comes before the
            // real conditions.
            ListItem item = new ListItem(" " + resource.GetString("ReportNone"), "");
            item.Selected = true;
            ddlController.Items.Add(item);
            foreach (PaymentCondition paymentCondition in paymentConditions)
            {
                item = new ListItem(paymentCondition.PaymentConditionCode + " - " + paymentCondition.Designation, paymentCondition.PaymentConditionCode);
                item.Selected = true;
                ddlController.Items.Add(item);
            }
        }

        /// <summary>
        /// Esta função preenche o dropdown dos tipos de documentos que nos é pedido para os tipos de entidade selecionados.
        /// </summary>
        /// <param name="ddlController">Referencia para o controlo que vai ser preeenchido com os tipos de documento.</param>
        /// <param name="companyCertificationCountry">País em que a empresa está certificada.</param>
        /// <param name="entityTypes">Lista dos tipos de entidade que pretendemos.</param>
        /// <param name="isCommercialDocument">Este bool indica se o documento é um documento comercial ou não. Para documentos comerciais só pretendemos os que fazem parte do grupo 1 do ficheiro SAF-T.</param>
        /// <param name="onlyTransactionalDocs">Indica se pretendemos que o dropdown seja preenchido apenas com documentos transacionais.</param>
        public void FillDocumentTypesSelectOptions(System.Web.UI.HtmlControls.HtmlSelect ddlController, eCertificationCountry companyCertificationCountry, List<eEntityType> entityTypes, bool isCommercialDocument = false, bool onlyTransactionalDocs = true)
        {
            // All is widened to Customer, Supplier and Other. The list is replaced, so the
            // caller's list is not changed.
            if (entityTypes.Contains(eEntityType.All))
            {
                entityTypes = new List<eEntityType>() { eEntityType.Customer, eEntityType.Supplier, eEntityType.Other };
            }

            // Only active types whose entity type is in the list. The Contains runs inside the
            // database query.
            IQueryable<DocumentType> docTypes = companyDatabase.DocumentTypes.Where(dt => dt.IsActive && entityTypes.Contains((eEntityType)dt.EntityType));

            if (onlyTransactionalDocs)
            {
                // By default only Normal transaction types are kept. Pass false to include the
                // others.
                docTypes = docTypes.Where(dt => dt.TransactionType == (byte)eTransactionType.Normal);
            }

            docTypes = docTypes.OrderBy(dt => dt.Designation);

            // Starts empty, so the Contains check below matches nothing when the group codes are
            // not loaded.
            string[] ComercialDocsCodes = Array.Empty<string>();

            if (isCommercialDocument)
            {
                ComercialDocsCodes = CertificationTools.GetSAFTDocumentsCodeFromGroup(companyCertificationCountry, eDocumentTypeSAFTGroup.ComercialDocument);
            }

            foreach (DocumentType dt in docTypes)
            {
                ListItem item = new ListItem(dt.Code + " - " + dt.Designation, dt.Code);
                item.Selected = true;

                //Se for um documento comercial e estiver certificado, apenas vão aparecer selecionados as opções que estejam no grupo associadas a certificação
                if(isCommercialDocument)
                {
                    // When the country has no SAF-T, every type stays selected. Otherwise only
                    // types whose SAFTCode is in the commercial group start selected. The rest are
                    // still listed, only unselected.
                    item.Selected = !CertificationTools.HasSAFT(companyCertificationCountry) || ComercialDocsCodes.Contains(dt.SAFTCode);
                }

                ddlController.Items.Add(item);
            }
        }

        /// <summary>
        /// Devolve do dropdown controller pedido os elementos selecionados e um boleano que indica se tudo foi selecionado ou não
        /// </summary>
        /// <param name="ddlController">dropdown a ler</param>
        public (List<string>, bool) GetSelectedOptions(System.Web.UI.HtmlControls.HtmlSelect ddlController, bool inAlphabeticalOrder = false)
        {
            // Turns false as soon as any item is unselected. An empty dropdown therefore reports
            // true.
            bool allOptionsSelected = true;
            List<string> selectedCodes = new List<string>();
            foreach (var item in ddlController.Items)
            {
                if (((ListItem)item).Selected)
                {
                    selectedCodes.Add(((ListItem)item).Value);
                }
                else
                {
                    allOptionsSelected = false;
                }
            }

            // With nothing selected the list holds a single "", the same value as the "None"
            // option. Callers always get at least one code.
            if (selectedCodes.Count == 0)
            {
                selectedCodes.Add("");
            }

            if (inAlphabeticalOrder)
            {
                // Sorts the returned codes, not the items in the dropdown.
                selectedCodes.Sort();
            }

            return (selectedCodes, allOptionsSelected);
        }

        /// <summary>
        /// Faz a string de seleção dada uma lista de strings selecionadas
        /// </summary>
        /// <param name="selectedElements">lista </param>
        public string GetDropdownListSelectionString(List<string> selectedElements)
        {
            // Only the first "" is replaced, and it is replaced inside the caller's list, so the
            // list is changed after this call.
            if (selectedElements.Contains(""))
            {
                selectedElements[selectedElements.IndexOf("")] = resource.GetString("ReportNone");
            }

            string selection;

            // Up to 9 items are joined in full. From 10 on, the count comes first and only the
            // first 10 are shown. For example, 12 codes A..L give "12 <Selected> (A, B, ...,
            // J,...)".
            if (selectedElements.Count < 10)
            {
                selection = string.Join(", ", selectedElements);
            }
            else
            {
                selection = $"{selectedElements.Count} {resource.GetString("ReportDropdownSelected")} (";
                selection += string.Join(", ", selectedElements.Take(10));
                selection += ",...)";
            }

            return selection;
        }

        /// <summary>
        /// Verifica se a opção selecionada é válida
        /// </summary>
        /// <param name="ddlController">Referencia para o controlo que vai ser preeenchido com os tipos de documento.</param>
        /// <param name="ddlCustomValidator">validador para passar para false caso esteja uma opção válida no dropdown</param>
        /// <returns></returns>
        public bool SelectionIsValid(System.Web.UI.HtmlControls.HtmlSelect ddlController, CustomValidator ddlCustomValidator)
        {
            // Valid once any item is selected. The validator is only ever set to false here and
            // never reset to true.
            foreach (var item in ddlController.Items)
            {
                if (((ListItem)item).Selected)
                {
                    return true;
                }
            }
            ddlCustomValidator.IsValid = false;
            return false;
        }

        #endregion other_methods
    }
}
