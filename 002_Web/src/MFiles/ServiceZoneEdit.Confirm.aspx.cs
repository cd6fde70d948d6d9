/*
 * Validates the service-zone form and writes it to the database, updating the loaded zone on edit
 * or building a new zone on clone. ConfirmForm first keeps the stored end-of-day type, then checks
 * the warehouse, the required document types, the certification fields and the table ranges,
 * returning with a message at the first failure. On edit it builds an HTML list of old and new
 * values and logs it before the form is copied into the serviceZone field. The zone is submitted
 * first, then its taxes, articles, custom buttons, tables, meal schedules and button order,
 * several of them read from Session lists. Any exception ends in one catch block that shows an
 * error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using static Web.ResourceTools;
using static Web.LogTools;
using Web.BusinessFunctions;
using Web;
using System.Text;
using System.Data.SqlClient;
using System.Web.Services;

namespace Web.MFiles
{
    /// <summary>
    /// Página de edição de uma zona de serviço
    /// </summary>
    public partial class ServiceZoneEdit : WebUIBasePage
    {
        #region Métodos

        /// <summary>
        /// Efectua a validação dos dados e actualiza a zona de serviço
        /// </summary>
        private void ConfirmForm()
        {
            // Captured before any field is overwritten: the later comparison against the saved
            // value decides whether WorkingDate is reset and end-of-day sessions are restarted, so
            // it must hold the value loaded from the database, not the form value.
            eServiceZoneEndOfDayType oldServiceZoneEndOfDayType = (eServiceZoneEndOfDayType)serviceZone.EndOfDayType;

            // The try covers the validations as well as the save, so a failed number conversion
            // anywhere, such as in the zone code, the warehouse code or a copies field, ends in
            // the catch block with the general update error instead of a field message.
            try
            {
                // Created once and reused further down: the table check reads a zone's table
                // configuration through it, the audit turns a table's price type into a resource
                // key with it, and the clone path reads the source zone's tables with it.
                BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

                #region Validação do armazém de abastecimento
                // Stays null unless a warehouse with the typed code is found; otherwise the method
                // returns before the save, so serviceZone.Warehouse is only ever assigned a
                // warehouse found here.
                Warehouse selectedWarehouse = null;
                // Convert.ToInt32 throws on empty or non-numeric warehouse code text; that case
                // goes to the catch block and not to the invalid-warehouse message.
                var warehouse = (from w in CompanyDatabase.Warehouses
                                 where w.WarehouseCode == Convert.ToInt32(txtWarehouseCode.Text)
                                 select w);

                // Any and First run as two separate queries; if several warehouses shared one
                // code, the first row returned is the one used.
                if (warehouse.Any())
                {
                    selectedWarehouse = warehouse.First();
                }
                else
                {
                    // Marking the required-field validator as invalid makes the warehouse field
                    // show as failed on the returned page, next to the warning in the message
                    // panel.
                    rfvWarehouseCode.IsValid = false;
                    // The typed code is left in the textbox so the user can correct it rather than
                    // retype it.
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidWarehouseCode"));

                    // Clearing the label keeps a designation from an earlier lookup from staying
                    // next to a code that no longer matches any warehouse.
                    lblWarehouseDesignation.Text = "";

                    // Returning here writes nothing, neither to the database nor to the session
                    // lists, so the user can correct the code and confirm again.
                    return;
                }

                #region Tipos de documentos

                // Obter os IDs dos tipos de documentos seleccionados
                int? retailSaleDocumentTypeID = null;
                // Every optional list below follows this pattern: SelectedIndex of at least 0
                // guards an empty list, a selected value above zero becomes the ID, and a value of
                // 0 or less leaves null, saved as no type. For example, value "0" gives null and
                // "15" gives 15; a non-numeric value throws and ends in the catch block.
                if (ddlRetailSaleDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlRetailSaleDocumentType.SelectedValue) > 0)
                {
                    retailSaleDocumentTypeID = Convert.ToInt32(ddlRetailSaleDocumentType.SelectedValue);
                }

                // Starts at 0 instead of null, so zero means no receipt type selected; it is
                // required and later cast to int with no null check.
                int? retailReceiptDocumentTypeID = 0;
                // Same pattern as the optional lists, but the result is compared with 0 rather
                // than null, because this type is mandatory for every zone.
                if (ddlRetailReceiptDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlRetailReceiptDocumentType.SelectedValue) > 0)
                {
                    retailReceiptDocumentTypeID = Convert.ToInt32(ddlRetailReceiptDocumentType.SelectedValue);
                }

                // Zero here covers an empty list, no selection and a selected value of 0 or less
                // alike.
                if (retailReceiptDocumentTypeID == 0)
                {
                    // Only the message panel reports this failure; no validator is marked, so the
                    // tab switch below is what leads the user to the list.
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidRetailReceiptDocumentTypeCode"));

                    // Ir para o separador geral do ecrã
                    MVMain.ActiveViewIndex = 0;
                    // Setting both MultiView indexes opens the main tab and, inside it, the
                    // document-type view that holds the missing list.
                    MVDocumentType.ActiveViewIndex = 0;

                    // All validation returns come before the audit and save sections, so a
                    // rejected confirm writes no partial change and no log entry.
                    return;
                }

                // Like the retail receipt type this starts at 0, but it is checked only for
                // Portugal; for other countries a 0 passes validation and is saved as null.
                int? defaultReceiptDocumentTypeID = 0;

                if (ddlRetailCashAccountingSchemeDefaultReceiptDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlRetailCashAccountingSchemeDefaultReceiptDocumentType.SelectedValue) > 0)
                {
                    defaultReceiptDocumentTypeID = Convert.ToInt32(ddlRetailCashAccountingSchemeDefaultReceiptDocumentType.SelectedValue);
                }

                // The default cash-accounting receipt type is required only when the company is
                // certified for Portugal; elsewhere 0 is saved as null.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && defaultReceiptDocumentTypeID == 0)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidCashAccountingSchemeDefaultReceiptDocumentTypeCode"));

                    // Ir para o separador geral do ecrã
                    MVMain.ActiveViewIndex = 0;
                    // The same view index, 0, is used here as for the retail receipt check.
                    MVDocumentType.ActiveViewIndex = 0;

                    return;
                }

                // A plain int rather than int?: the POS sale type has no empty state on a saved
                // zone, so 0 serves only as the missing marker tested next.
                int posSaleDocumentTypeID = 0;
                if (ddlPOSSaleDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlPOSSaleDocumentType.SelectedValue) > 0)
                {
                    posSaleDocumentTypeID = Convert.ToInt32(ddlPOSSaleDocumentType.SelectedValue);
                }

                if (posSaleDocumentTypeID == 0)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidPOSSaleDocumentTypeCode"));

                    // Ir para o separador de vendas de balcão do ecrã
                    MVMain.ActiveViewIndex = 0;
                    // View index 1 of the document-type MultiView is the one both POS checks open.
                    MVDocumentType.ActiveViewIndex = 1;

                    return;
                }

                // The POS receipt type is required in the same way as the POS sale type, with the
                // same 0 marker and the same view.
                int posReceiptDocumentTypeID = 0;
                if (ddlPOSReceiptDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlPOSReceiptDocumentType.SelectedValue) > 0)
                {
                    posReceiptDocumentTypeID = Convert.ToInt32(ddlPOSReceiptDocumentType.SelectedValue);
                }

                if (posReceiptDocumentTypeID == 0)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidPOSReceiptDocumentTypeCode"));

                    // Ir para o separador de vendas de balcão do ecrã
                    MVMain.ActiveViewIndex = 0;
                    MVDocumentType.ActiveViewIndex = 1;

                    return;
                }

                // Optional: a null here is written straight to BillDocumentTypeID and shown as an
                // empty code in the audit line.
                int? billDocumentTypeID = null;
                if (ddlBillDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlBillDocumentType.SelectedValue) > 0)
                {
                    billDocumentTypeID = Convert.ToInt32(ddlBillDocumentType.SelectedValue);
                }

                // Optional; null when the list is empty, has no selection or shows 0.
                int? internalConsumptionDocumentTypeID = null;
                if (ddlInternalConsumptionDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlInternalConsumptionDocumentType.SelectedValue) > 0)
                {
                    internalConsumptionDocumentTypeID = Convert.ToInt32(ddlInternalConsumptionDocumentType.SelectedValue);
                }

                // The stock break, canceled, credit and PMS credit types that follow use the same
                // optional pattern and are copied unchanged into the zone further down.
                int? stockBreakDocumentTypeID = null;
                if (ddlStockBreakDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlStockBreakDocumentType.SelectedValue) > 0)
                {
                    stockBreakDocumentTypeID = Convert.ToInt32(ddlStockBreakDocumentType.SelectedValue);
                }

                int? canceledDocumentTypeID = null;
                if (ddlCanceledDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlCanceledDocumentType.SelectedValue) > 0)
                {
                    canceledDocumentTypeID = Convert.ToInt32(ddlCanceledDocumentType.SelectedValue);
                }

                int? creditDocumentTypeID = null;
                if (ddlCreditDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlCreditDocumentType.SelectedValue) > 0)
                {
                    creditDocumentTypeID = Convert.ToInt32(ddlCreditDocumentType.SelectedValue);
                }

                int? PMSCreditDocumentTypeID = null;
                if (ddlPMSCreditDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlPMSCreditDocumentType.SelectedValue) > 0)
                {
                    PMSCreditDocumentTypeID = Convert.ToInt32(ddlPMSCreditDocumentType.SelectedValue);
                }

                // An empty gift report selection is stored as null, not as an empty string.
                string giftReportName = ddlGiftReport.SelectedValue == "" ? null : ddlGiftReport.SelectedValue;

                // The supplier purchase and payment-order types are optional; in the audit both
                // sides are looked up with First.
                int? supplierPurchaseDocumentTypeID = null;
                if (ddlSupplierPurchaseDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlSupplierPurchaseDocumentType.SelectedValue) > 0)
                {
                    supplierPurchaseDocumentTypeID = Convert.ToInt32(ddlSupplierPurchaseDocumentType.SelectedValue);
                }

                int? supplierPaymentOrderDocumentTypeID = null;
                if (ddlSupplierPaymentOrderDocumentTypeCode.SelectedIndex >= 0 && Convert.ToInt32(ddlSupplierPaymentOrderDocumentTypeCode.SelectedValue) > 0)
                {
                    supplierPaymentOrderDocumentTypeID = Convert.ToInt32(ddlSupplierPaymentOrderDocumentTypeCode.SelectedValue);
                }

                // The supplier receipt type is required on every save; a missing one sends the
                // user to the suppliers tab.
                int supplierReceiptDocumentTypeID = 0;
                if (ddlSupplierReceiptDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlSupplierReceiptDocumentType.SelectedValue) > 0)
                {
                    supplierReceiptDocumentTypeID = Convert.ToInt32(ddlSupplierReceiptDocumentType.SelectedValue);
                }

                if (supplierReceiptDocumentTypeID == 0)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneInvalidSupplierReceiptDocumentTypeCode"));

                    // Ir para o separador de fornecedores do ecrã
                    MVMain.ActiveViewIndex = 0;
                    MVDocumentType.ActiveViewIndex = 2;

                    return;
                }

                // Retail order, supplier order, internal requisition conversion, fabrication and
                // budgeting types are all optional and end as null when not chosen.
                int? retailOrderDocumentTypeID = null;
                if (ddlRetailOrderDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlRetailOrderDocumentType.SelectedValue) > 0)
                {
                    retailOrderDocumentTypeID = Convert.ToInt32(ddlRetailOrderDocumentType.SelectedValue);
                }

                int? supplierOrderDocumentTypeID = null;
                if (ddlSupplierOrderDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlSupplierOrderDocumentType.SelectedValue) > 0)
                {
                    supplierOrderDocumentTypeID = Convert.ToInt32(ddlSupplierOrderDocumentType.SelectedValue);
                }

                int? internalRequisitionConvertionDocumentTypeID = null;
                if (ddlInternalRequisitionConvertionDocumentTypeCode.SelectedIndex >= 0 && Convert.ToInt32(ddlInternalRequisitionConvertionDocumentTypeCode.SelectedValue) > 0)
                {
                    internalRequisitionConvertionDocumentTypeID = Convert.ToInt32(ddlInternalRequisitionConvertionDocumentTypeCode.SelectedValue);
                }

                int? fabricationDocumentTypeID = null;
                if (ddlFabricationDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlFabricationDocumentType.SelectedValue) > 0)
                {
                    fabricationDocumentTypeID = Convert.ToInt32(ddlFabricationDocumentType.SelectedValue);
                }

                int? budgetingDocumentTypeID = null;
                if (ddlBudgetingDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlBudgetingDocumentType.SelectedValue) > 0)
                {
                    budgetingDocumentTypeID = Convert.ToInt32(ddlBudgetingDocumentType.SelectedValue);
                }

                #endregion

                // The payment condition is optional; a null here is saved as no condition through
                // the greater-than-zero test before the assignment.
                int? paymentConditionID = null;
                if (ddlPaymentCondition.SelectedIndex >= 0 && Convert.ToInt32(ddlPaymentCondition.SelectedValue) > 0)
                {
                    paymentConditionID = Convert.ToInt32(ddlPaymentCondition.SelectedValue);
                }

                #region Validações específicas para certas certificações

                // Validar o códido EAC
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && (String.IsNullOrEmpty(txtEACCode.Text)))
                {
                    // The EAC code is required whenever HasSAFT returns true for the company's
                    // certification country; this rule is separate from the Portugal-only rule for
                    // the default receipt type above.
                    rfvEACCode.IsValid = false;
                    // Marks the validator and shows the general validation text, so the field is
                    // identified by its validator and the tab switch, not by the message.
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));

                    // Ir para o separador PT do ecrã
                    MVMain.ActiveViewIndex = 1;
                    // MVMain index 1 is the tab that holds the EAC field, and Focus puts the
                    // cursor in that field once the page is rendered.
                    txtEACCode.Focus();

                    return;
                }

                // Validar o endereço e o código da rua
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    // For Cape Verde the address detail must be at least 10 characters and the
                    // address code must not be empty.
                    if (String.IsNullOrEmpty(txtCVAddressDetail.Text) || txtCVAddressDetail.Text.Length < 10)
                    {
                        // Example: an address detail of 9 characters fails here and one of exactly
                        // 10 characters passes; an empty text fails through the null-or-empty
                        // test.
                        rfvCVAddressDetail.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));

                        // Ir para o separador CV do ecrã
                        MVMain.ActiveViewIndex = 2;
                        txtCVAddressDetail.Focus();

                        return;
                    }
                    // Checked only after the address detail passes, so at most one Cape Verde
                    // field is flagged on each confirm.
                    if (String.IsNullOrEmpty(txtCVAddressCode.Text))
                    {
                        rfvCVAddressCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ValidationGeneralMessage"));

                        // Ir para o separador CV do ecrã
                        MVMain.ActiveViewIndex = 2;
                        txtCVAddressCode.Focus();

                        return;
                    }
                }

                #endregion

                #region Validação das mesas

                // Se o trabalho com mesas na zona de serviço estiver activo, verificar se foram definidas mesas na mesma
                if (cbWorkWithTables.Checked)
                {
                    // Null means neither the session nor the database has been read yet.
                    List<ServiceZoneTable> tablesToCheck = null;
                    // The table list edited in session takes priority; only if there is none is
                    // the stored configuration used to check that at least one table range exists.
                    if (Session["ServiceZoneTableList"] != null)
                    {
                        // The cast expects the session entry to hold a List<ServiceZoneTable>; any
                        // other content throws and ends in the catch block.
                        tablesToCheck = (List<ServiceZoneTable>)Session["ServiceZoneTableList"];
                    }

                    // Se não existir uma lista de mesas na session, obtê-la da base de dados
                    if (tablesToCheck == null)
                    {
                        // For a clone, serviceZone.ID at this point is still that of the source
                        // zone, so the check reads the source's tables.
                        tablesToCheck = bfDocument.GetTablesConfiguration(serviceZone.ID).ToList();
                    }

                    // Se a lista de mesas estiver vazia apresentar uma mensagem e sair
                    if (tablesToCheck == null || !tablesToCheck.Any())
                    {
                        // A zone that works with tables cannot be saved without at least one table
                        // range, whichever source the list came from; a zone without tables skips
                        // this whole check.
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneNoTablesIntervalDefined"));

                        return;
                    }
                }

                #endregion

                #endregion

                #region Backup da zona de serviço para resgitar alterações

                // The audit text is built only on edit and before any field of serviceZone is
                // assigned, because each line compares the stored value with the form value; moved
                // below the assignments, every comparison would find no change.
                if (PageOperation == ePageOperation.Edit)
                {
                    // Collects one line per changed setting in the form label, old value, arrow,
                    // new value, ending in a line break tag; free text is HTML-encoded before it
                    // is added, while codes, numbers and resource texts are added as they are.
                    var stringBuilder = new StringBuilder();

                    // Example: a stored designation of Bar and a typed Bar 2 append the
                    // designation label followed by Bar -> Bar 2.
                    if (txtDesignation.Text != serviceZone.Designation)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneDesignation"), HttpUtility.HtmlEncode(serviceZone.Designation), HttpUtility.HtmlEncode(txtDesignation.Text));
                    }
                    // Flags are logged as the localized Yes and No texts rather than True and
                    // False, the same on every flag line below.
                    if (cbIsActive.Checked != serviceZone.IsActive)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneIsActive"), (serviceZone.IsActive ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbIsActive.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    // serviceZone.Warehouse is still the stored warehouse here; it is replaced by
                    // selectedWarehouse only further down.
                    if (txtWarehouseCode.Text != serviceZone.Warehouse.WarehouseCode.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWarehouseCode"), serviceZone.Warehouse.WarehouseCode, txtWarehouseCode.Text);
                    }

                    #region Documentos

                    // Each document type is logged by its Code rather than its ID, and a missing
                    // type is shown as an empty string, so turning a type on or off appears as "->
                    // CODE" or "CODE ->".
                    var oldRetailSaleDocumentTypeCode = (serviceZone.RetailSaleDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.RetailSaleDocumentTypeID).Code);
                    // The new code is looked up from the ID chosen in the list, so both sides of
                    // the line show the same Code column and not raw IDs.
                    var RetailSaleDocumentTypeCode = (retailSaleDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == retailSaleDocumentTypeID).Code);
                    // An unchanged selection yields equal codes and appends nothing.
                    if (RetailSaleDocumentTypeCode != oldRetailSaleDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRetailSaleDocumentTypeCode"), oldRetailSaleDocumentTypeCode, RetailSaleDocumentTypeCode);
                    }

                    // RetailReceiptDocumentTypeID is read with First and no null check, so the
                    // stored zone is expected to always have a retail receipt type; the validation
                    // above requires one on every save.
                    var oldRetailReceiptDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.RetailReceiptDocumentTypeID).Code;
                    // The guard reads the index of the retail sale list but the value of the
                    // retail receipt list; the receipt list was already validated above as having
                    // a positive value.
                    var retailReceiptDocumentTypeCode = (ddlRetailSaleDocumentType.SelectedIndex >= 0 && Convert.ToInt32(ddlRetailReceiptDocumentType.SelectedValue) > 0 ? CompanyDatabase.DocumentTypes.First(dt => dt.ID == Convert.ToInt32(ddlRetailReceiptDocumentType.SelectedValue)).Code : "");
                    if (retailReceiptDocumentTypeCode != oldRetailReceiptDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRetailReceiptDocumentTypeCode"), oldRetailReceiptDocumentTypeCode, retailReceiptDocumentTypeCode);
                    }

                    // A null stored default receipt type and a form value of 0 both become an
                    // empty string, so a zone that has none before and after logs nothing.
                    var oldDefaultReceiptDocumentTypeCode = (serviceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID).Code);
                    var DefaultReceiptDocumentTypeCode = (defaultReceiptDocumentTypeID == 0 ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == defaultReceiptDocumentTypeID).Code);
                    if (DefaultReceiptDocumentTypeCode != oldDefaultReceiptDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode"), oldDefaultReceiptDocumentTypeCode, DefaultReceiptDocumentTypeCode);
                    }

                    // Uploading a file while also ticking remove is logged as "updated", an upload
                    // without remove as "assigned"; the save below applies the same rule, clearing
                    // the logo first and then writing the uploaded one.
                    if (fuRetailCompanyLogo.HasFile)
                    {
                        // The logo content itself is never compared; only the upload control and
                        // the remove checkbox decide which line, if any, is written.
                        stringBuilder.AppendFormat("{0}: {1}<br />", Resource.GetString("ServiceZoneRetailCompanyLogo"), (cbRetailCompanyLogoRemove.Checked ? Resource.GetString("CompanyLogoUpdated") : Resource.GetString("CompanyLogoAssigned")));
                    }
                    else if (cbRetailCompanyLogoRemove.Checked)
                    {
                        // Remove without an upload is logged as removed, and the save below sets
                        // the stored logo to null in that case.
                        stringBuilder.AppendFormat("{0}: {1}<br />", Resource.GetString("ServiceZoneRetailCompanyLogo"), Resource.GetString("CompanyLogoRemoved"));
                    }

                    // Electronic document types are optional; a stored ID of zero or null and a
                    // list value of "0" both mean none and are logged as an empty code.
                    var oldRetailElectronicDocumentType = String.Empty;
                    if (serviceZone.RetailElectronicDocumentTypeID > 0)
                    {
                        oldRetailElectronicDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.RetailElectronicDocumentTypeID).Code;
                    }
                    var retailElectronicDocumentType = String.Empty;
                    // Any value other than the literal "0" is parsed as an ID; an empty value
                    // would fail to parse and end in the catch block.
                    if (ddlRetailElectronicDocumentType.SelectedValue != "0")
                    {
                        retailElectronicDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == Convert.ToInt32(ddlRetailElectronicDocumentType.SelectedValue)).Code;
                    }
                    if (retailElectronicDocumentType != oldRetailElectronicDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRetailElectronicDocumentType"), oldRetailElectronicDocumentType, retailElectronicDocumentType);
                    }

                    // No null guard here: the POS sale and receipt types are required by the
                    // validation above, so both the stored and the new IDs are expected to exist
                    // in DocumentTypes.
                    var oldPOSSaleDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.POSSaleDocumentTypeID).Code;
                    // posSaleDocumentTypeID is at least 1 here, because a value of zero returned
                    // from the method during validation.
                    var POSSaleDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == posSaleDocumentTypeID).Code;
                    if (POSSaleDocumentTypeCode != oldPOSSaleDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSSaleDocumentTypeCode"), oldPOSSaleDocumentTypeCode, POSSaleDocumentTypeCode);
                    }

                    var oldPOSReceiptDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.POSReceiptDocumentTypeID).Code;
                    var POSReceiptDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == posReceiptDocumentTypeID).Code;
                    if (POSReceiptDocumentTypeCode != oldPOSReceiptDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSReceiptDocumentTypeCode"), oldPOSReceiptDocumentTypeCode, POSReceiptDocumentTypeCode);
                    }

                    // Single throws if the ID is missing or duplicated, while the neighbouring
                    // lookups use First; both throw when no row matches, which ends in the catch
                    // block's generic error.
                    var oldBillDocumentTypeCode = (serviceZone.BillDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.BillDocumentTypeID).Code);
                    var BillDocumentTypeCode = (billDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == billDocumentTypeID).Code);
                    if (BillDocumentTypeCode != oldBillDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneBillDocumentTypeCode"), oldBillDocumentTypeCode, BillDocumentTypeCode);
                    }

                    // Internal consumption, stock break, canceled, credit and PMS credit types use
                    // the same rule, null to empty string, with Single lookups on both sides.
                    var oldInternalConsumptionDocumentTypeCode = (serviceZone.InternalConsumptionDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.InternalConsumptionDocumentTypeID).Code);
                    var InternalConsumptionDocumentTypeCode = (internalConsumptionDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == internalConsumptionDocumentTypeID).Code);
                    if (InternalConsumptionDocumentTypeCode != oldInternalConsumptionDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneInternalConsumptionDocumentTypeCode"), oldInternalConsumptionDocumentTypeCode, InternalConsumptionDocumentTypeCode);
                    }

                    var oldStockBreakDocumentTypeCode = (serviceZone.StockBreakDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.StockBreakDocumentTypeID).Code);
                    var StockBreakDocumentTypeCode = (stockBreakDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == stockBreakDocumentTypeID).Code);
                    if (StockBreakDocumentTypeCode != oldStockBreakDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneStockBreakDocumentTypeCode"), oldStockBreakDocumentTypeCode, StockBreakDocumentTypeCode);
                    }

                    var oldCanceledDocumentTypeCode = (serviceZone.CanceledDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.CanceledDocumentTypeID).Code);
                    var canceledDocumentTypeCode = (canceledDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == canceledDocumentTypeID).Code);
                    if (canceledDocumentTypeCode != oldCanceledDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneCanceledDocumentTypeCode"), oldCanceledDocumentTypeCode, canceledDocumentTypeCode);
                    }

                    var oldCreditDocumentTypeCode = (serviceZone.CreditDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.CreditDocumentTypeID).Code);
                    var creditDocumentTypeCode = (creditDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == creditDocumentTypeID).Code);
                    if (creditDocumentTypeCode != oldCreditDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneCreditDocumentTypeCode"), oldCreditDocumentTypeCode, creditDocumentTypeCode);
                    }

                    var oldPMSCreditDocumentTypeCode = (serviceZone.PMSCreditDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == serviceZone.PMSCreditDocumentTypeID).Code);
                    var pmsCreditDocumentTypeCode = (PMSCreditDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.Single(dt => dt.ID == PMSCreditDocumentTypeID).Code);
                    if (pmsCreditDocumentTypeCode != oldPMSCreditDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePMSCreditDocumentTypeCode"), oldPMSCreditDocumentTypeCode, pmsCreditDocumentTypeCode);
                    }

                    // Both names can be null: an empty selection was turned into null above, so a
                    // stored null and an empty list compare equal and log nothing.
                    var oldGiftReportName = serviceZone.GiftReportName;
                    var newGiftReportName = giftReportName;
                    if (newGiftReportName != oldGiftReportName)
                    {
                        // HttpUtility.HtmlEncode returns null for null input, and AppendFormat
                        // writes a null argument as empty text, so a missing name shows as nothing
                        // beside the arrow.
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneGiftReportName"), HttpUtility.HtmlEncode(oldGiftReportName), HttpUtility.HtmlEncode(newGiftReportName));
                    }

                    // POS logo lines follow the retail logo rule: upload with remove logs updated,
                    // upload alone logs assigned, remove alone logs removed.
                    if (fuPOSCompanyLogo.HasFile)
                    {
                        stringBuilder.AppendFormat("{0}: {1}<br />", Resource.GetString("ServiceZonePOSCompanyLogo"), (cbPOSCompanyLogoRemove.Checked ? Resource.GetString("CompanyLogoUpdated") : Resource.GetString("CompanyLogoAssigned")));
                    }
                    else if (cbPOSCompanyLogoRemove.Checked)
                    {
                        stringBuilder.AppendFormat("{0}: {1}<br />", Resource.GetString("ServiceZonePOSCompanyLogo"), Resource.GetString("CompanyLogoRemoved"));
                    }

                    // The POS electronic and POS electronic credit types follow the retail
                    // electronic rule: a stored null or zero and a list value of "0" are both an
                    // empty code.
                    var oldPOSElectronicDocumentType = String.Empty;
                    if (serviceZone.POSElectronicDocumentTypeID > 0)
                    {
                        oldPOSElectronicDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.POSElectronicDocumentTypeID).Code;
                    }
                    var posElectronicDocumentType = String.Empty;
                    if (ddlPOSElectronicDocumentType.SelectedValue != "0")
                    {
                        posElectronicDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == Convert.ToInt32(ddlPOSElectronicDocumentType.SelectedValue)).Code;
                    }
                    if (posElectronicDocumentType != oldPOSElectronicDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSElectronicDocumentType"), oldPOSElectronicDocumentType, posElectronicDocumentType);
                    }

                    var oldPOSElectronicCreditDocumentType = String.Empty;
                    if (serviceZone.POSElectronicCreditDocumentTypeID > 0)
                    {
                        oldPOSElectronicCreditDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.POSElectronicCreditDocumentTypeID).Code;
                    }
                    var posElectronicCreditDocumentType = String.Empty;
                    if (ddlPOSElectronicCreditDocumentType.SelectedValue != "0")
                    {
                        posElectronicCreditDocumentType = CompanyDatabase.DocumentTypes.First(dt => dt.ID == Convert.ToInt32(ddlPOSElectronicCreditDocumentType.SelectedValue)).Code;
                    }
                    if (posElectronicCreditDocumentType != oldPOSElectronicCreditDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSElectronicCreditDocumentType"), oldPOSElectronicCreditDocumentType, posElectronicCreditDocumentType);
                    }

                    // Optional supplier purchase type; First is used on both sides, so an ID no
                    // longer present in DocumentTypes throws into the catch block.
                    var oldSupplierPurchaseDocumentTypeCode = (serviceZone.SupplierPurchaseDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.SupplierPurchaseDocumentTypeID).Code);
                    var supplierPurchaseDocumentTypeCode = (supplierPurchaseDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == supplierPurchaseDocumentTypeID).Code);
                    if (supplierPurchaseDocumentTypeCode != oldSupplierPurchaseDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneSupplierPurchaseDocumentTypeCode"), oldSupplierPurchaseDocumentTypeCode, supplierPurchaseDocumentTypeCode);
                    }

                    // The supplier receipt type is required by the validation above, so a zero ID
                    // cannot reach this lookup.
                    var oldSupplierReceiptDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.SupplierReceiptDocumentTypeID).Code;
                    var supplierReceiptDocumentTypeCode = CompanyDatabase.DocumentTypes.First(dt => dt.ID == supplierReceiptDocumentTypeID).Code;
                    if (supplierReceiptDocumentTypeCode != oldSupplierReceiptDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneSupplierReceiptDocumentTypeCode"), oldSupplierReceiptDocumentTypeCode, supplierReceiptDocumentTypeCode);
                    }

                    var oldSupplierPaymentOrderDocumentTypeCode = (serviceZone.SupplierPaymentOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.SupplierPaymentOrderDocumentTypeID).Code);
                    var supplierPaymentOrderDocumentTypeCode = (supplierPaymentOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == supplierPaymentOrderDocumentTypeID).Code);
                    if (supplierPaymentOrderDocumentTypeCode != oldSupplierPaymentOrderDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneSupplierPaymentOrderDocumentTypeCode"), oldSupplierPaymentOrderDocumentTypeCode, supplierPaymentOrderDocumentTypeCode);
                    }

                    var oldRetailOrderDocumentTypeCode = (serviceZone.RetailOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.RetailOrderDocumentTypeID).Code);
                    var retailOrderDocumentTypeCode = (retailOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == retailOrderDocumentTypeID).Code);
                    if (retailOrderDocumentTypeCode != oldRetailOrderDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} - {2}<br />", Resource.GetString("ServiceZoneRetailOrderDocumentTypeCode"), oldRetailOrderDocumentTypeCode, retailOrderDocumentTypeCode);
                    }

                    var oldSupplierOrderDocumentTypeCode = (serviceZone.SupplierOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.SupplierOrderDocumentTypeID).Code);
                    var supplierOrderDocumentTypeCode = (supplierOrderDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == supplierOrderDocumentTypeID).Code);
                    if (supplierOrderDocumentTypeCode != oldSupplierOrderDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneSupplierOrderDocumentTypeCode"), oldSupplierOrderDocumentTypeCode, supplierOrderDocumentTypeCode);
                    }

                    // Internal requisition conversion, fabrication and budgeting follow the same
                    // optional pattern, with First lookups on both sides.
                    var oldInternalRequisitionConvertionDocumentTypeCode = (serviceZone.InternalRequisitionConvertionDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.InternalRequisitionConvertionDocumentTypeID).Code);
                    var internalRequisitionConvertionDocumentTypeCode = (internalRequisitionConvertionDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == internalRequisitionConvertionDocumentTypeID).Code);
                    if (internalRequisitionConvertionDocumentTypeCode != oldInternalRequisitionConvertionDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneInternalRequisitionConvertionDocumentTypeCode"), oldInternalRequisitionConvertionDocumentTypeCode, internalRequisitionConvertionDocumentTypeCode);
                    }

                    var oldFabricationDocumentTypeCode = (serviceZone.FabricationDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.FabricationDocumentTypeID).Code);
                    var fabricationDocumentTypeCode = (fabricationDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == fabricationDocumentTypeID).Code);
                    if (fabricationDocumentTypeCode != oldFabricationDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneFabricationDocumentTypeCode"), oldFabricationDocumentTypeCode, fabricationDocumentTypeCode);
                    }

                    var oldBudgetingDocumentTypeCode = (serviceZone.BudgetingDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == serviceZone.BudgetingDocumentTypeID).Code);
                    var budgetingDocumentTypeCode = (budgetingDocumentTypeID == null ? "" : CompanyDatabase.DocumentTypes.First(dt => dt.ID == budgetingDocumentTypeID).Code);
                    if (budgetingDocumentTypeCode != oldBudgetingDocumentTypeCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneBudgetingDocumentTypeCode"), oldBudgetingDocumentTypeCode, budgetingDocumentTypeCode);
                    }

                    // Free-text fields from here on are compared as whole strings, so a change
                    // only in letter case or spacing is also logged.
                    if (txtEACCode.Text != serviceZone.EACCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEACCode"), HttpUtility.HtmlEncode(serviceZone.EACCode), HttpUtility.HtmlEncode(txtEACCode.Text));
                    }
                    // The comparison uses the full typed text, while the save below cuts headers
                    // and footers to 255 characters.
                    if (txtDocumentsHeader.Text != serviceZone.DocumentsHeader)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneDocumentsHeader"), HttpUtility.HtmlEncode(serviceZone.DocumentsHeader), HttpUtility.HtmlEncode(txtDocumentsHeader.Text));
                    }
                    if (txtDocumentsFooter.Text != serviceZone.DocumentsFooter)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneDocumentsFooter"), HttpUtility.HtmlEncode(serviceZone.DocumentsFooter), HttpUtility.HtmlEncode(txtDocumentsFooter.Text));
                    }
                    if (txtReportsHeader.Text != serviceZone.ReportsHeader)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneReportsHeader"), HttpUtility.HtmlEncode(serviceZone.ReportsHeader), HttpUtility.HtmlEncode(txtReportsHeader.Text));
                    }
                    if (txtReportsFooter.Text != serviceZone.ReportsFooter)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneReportsFooter"), HttpUtility.HtmlEncode(serviceZone.ReportsFooter), HttpUtility.HtmlEncode(txtReportsFooter.Text));
                    }
                    if (txtLegalInformationOnCreditDocuments.Text != serviceZone.LegalInformationOnCreditDocuments)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneLegalInformationOnCreditDocuments"), HttpUtility.HtmlEncode(serviceZone.LegalInformationOnCreditDocuments), HttpUtility.HtmlEncode(txtLegalInformationOnCreditDocuments.Text));
                    }
                    if (txtLegalInformationOnStandardDocuments.Text != serviceZone.LegalInformationOnStandardDocuments)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneLegalInformationOnStandardDocuments"), HttpUtility.HtmlEncode(serviceZone.LegalInformationOnStandardDocuments), HttpUtility.HtmlEncode(txtLegalInformationOnStandardDocuments.Text));
                    }
                    // Cape Verde fields are labelled with the Cape Verde tab name and the field
                    // name joined by a slash.
                    if (txtCVOfflineDocumentsFooter.Text != serviceZone.CVOfflineDocumentsFooter)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneCVOfflineDocumentsFooter"), HttpUtility.HtmlEncode(serviceZone.CVOfflineDocumentsFooter), HttpUtility.HtmlEncode(txtCVOfflineDocumentsFooter.Text));
                    }
                    if (txtCVAddressDetail.Text != serviceZone.CVAddressDetail)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneTabCapeVerde") + "/" + Resource.GetString("ServiceZoneCVAddressDetail"), HttpUtility.HtmlEncode(serviceZone.CVAddressDetail), HttpUtility.HtmlEncode(txtCVAddressDetail.Text));
                    }
                    if (txtCVAddressCode.Text != serviceZone.CVAddressCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneTabCapeVerde") + "/" + Resource.GetString("ServiceZoneCVAddressCode"), HttpUtility.HtmlEncode(serviceZone.CVAddressCode), HttpUtility.HtmlEncode(txtCVAddressCode.Text));
                    }
                    // The three return-to-default flags are logged separately for retail, POS and
                    // supplier documents, each with its own resource label.
                    if (cbRetailReturnToDefaultDocumentType.Checked != serviceZone.RetailReturnToDefaultDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRetailReturnToDefaultDocumentType"), (serviceZone.RetailReturnToDefaultDocumentType ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbRetailReturnToDefaultDocumentType.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (cbPOSResturnToDefaultDocumentType.Checked != serviceZone.POSResturnToDefaultDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSResturnToDefaultDocumentType"), (serviceZone.POSResturnToDefaultDocumentType ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbPOSResturnToDefaultDocumentType.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (cbSupplierReturnToDefaultDocumentType.Checked != serviceZone.SupplierReturnToDefaultDocumentType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneSupplierReturnToDefaultDocumentType"), (serviceZone.SupplierReturnToDefaultDocumentType ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbSupplierReturnToDefaultDocumentType.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    if (cbForceEntityIntroductionOnDocuments.Checked != serviceZone.ForceEntityIntroductionOnDocuments)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneForceEntityIntroductionOnDocuments"),
                            serviceZone.ForceEntityIntroductionOnDocuments ? Resource.GetString("TextYes") : Resource.GetString("TextNo"),
                            cbForceEntityIntroductionOnDocuments.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }

                    // The payment condition is logged by its PaymentConditionCode; a null ID on
                    // either side is shown as an empty string.
                    var oldPaymentConditionCode = String.Empty;
                    if (serviceZone.PaymentConditionID != null)
                    {
                        oldPaymentConditionCode = CompanyDatabase.PaymentConditions.First(pc => pc.ID == serviceZone.PaymentConditionID).PaymentConditionCode;
                    }
                    var paymentConditionCode = String.Empty;
                    if (paymentConditionID != null)
                    {
                        paymentConditionCode = CompanyDatabase.PaymentConditions.First(pc => pc.ID == paymentConditionID).PaymentConditionCode;
                    }
                    if (paymentConditionCode != oldPaymentConditionCode)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePaymentConditionCode"), oldPaymentConditionCode, paymentConditionCode);
                    }

                    #endregion

                    // The old side is shown through a resource key built from
                    // ServiceZoneArticleListType plus the enum name of the stored byte, while the
                    // new side is the visible text of the selected list item.
                    if (ddlArticleListType.SelectedValue != serviceZone.ArticleListType.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneArticleListType"), Resource.GetString("ServiceZoneArticleListType" + ((eServiceZoneArticleListType)serviceZone.ArticleListType)), ddlArticleListType.SelectedItem.Text);
                    }

                    // Sort-order changes are detected by comparing the list value with the stored
                    // byte printed as a decimal string, for example stored 2 against list value
                    // "2", which counts as unchanged.
                    if (ddlPOSArticlesSortOrder.SelectedValue != serviceZone.POSArticlesSortOrder.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSArticlesSortOrder"), Resource.GetString("POSArticlesSortOrder" + ((ePOSArticlesSortOrder)serviceZone.POSArticlesSortOrder)), ddlPOSArticlesSortOrder.SelectedItem.Text);
                    }

                    if (ddlPOSFamiliesSortOrder.SelectedValue != serviceZone.POSFamiliesSortOrder.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSFamiliesSortOrder"), Resource.GetString("POSFamiliesSortOrder" + ((ePOSFamiliesSortOrder)serviceZone.POSFamiliesSortOrder)), ddlPOSFamiliesSortOrder.SelectedItem.Text);
                    }

                    if (ddlPOSArticleExtrasSortOrder.SelectedValue != serviceZone.POSArticleExtrasSortOrder.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSArticleExtrasSortOrder"), Resource.GetString("POSArticleExtrasSortOrder" + ((ePOSFamiliesSortOrder)serviceZone.POSArticleExtrasSortOrder)), ddlPOSArticleExtrasSortOrder.SelectedItem.Text);
                    }

                    if (ddlPOSArticleHoldsSortOrder.SelectedValue != serviceZone.POSArticleHoldsSortOrder.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSArticleHoldsSortOrder"), Resource.GetString("POSArticleHoldsSortOrder" + ((ePOSFamiliesSortOrder)serviceZone.POSArticleHoldsSortOrder)), ddlPOSArticleHoldsSortOrder.SelectedItem.Text);
                    }

                    if (ddlPOSArticleDescriptivesSortOrder.SelectedValue != serviceZone.POSArticleDescriptivesSortOrder.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSArticleDescriptivesSortOrder"), Resource.GetString("POSArticleDescriptivesSortOrder" + ((ePOSFamiliesSortOrder)serviceZone.POSArticleDescriptivesSortOrder)), ddlPOSArticleDescriptivesSortOrder.SelectedItem.Text);
                    }

                    if (cbPOSAllowArticlesWithoutCategory.Checked != serviceZone.POSAllowArticlesWithoutCategory)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSAllowArticlesWithoutCategory"), (serviceZone.POSAllowArticlesWithoutCategory ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbPOSAllowArticlesWithoutCategory.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    if (cbPOSUseCustomButtons.Checked != serviceZone.POSUseCustomButtons)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePOSUseCustomButtons"), (serviceZone.POSUseCustomButtons ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbPOSUseCustomButtons.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    // The change of end-of-day type is only logged here; the working-date reset
                    // and the session restart run after the save, driven by
                    // oldServiceZoneEndOfDayType.
                    if (ddlEndOfDayType.SelectedValue != serviceZone.EndOfDayType.ToString())
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayType"), Resource.GetString("ServiceZoneEndOfDayType" + ((eServiceZoneEndOfDayType)serviceZone.EndOfDayType)), ddlEndOfDayType.SelectedItem.Text);
                    }

                    if (cbIgnorePMSCreditLimit.Checked != serviceZone.IgnorePMSCreditLimit)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneIgnorePMSCreditLimit"), (serviceZone.IgnorePMSCreditLimit ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbIgnorePMSCreditLimit.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    if (cbGroupArticlesBeforePayment.Checked != serviceZone.GroupArticlesBeforePayment)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneGroupArticlesBeforePayment"), (serviceZone.GroupArticlesBeforePayment ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbGroupArticlesBeforePayment.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    if (cbPOSShowIngredientsWindowAfterArticleClickInArticlesList.Checked != serviceZone.POSShowIngredientsWindowAfterArticleClickInArticlesList)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("POSShowIngredientsWindowAfterArticleClickInArticlesList"),
                            serviceZone.POSShowIngredientsWindowAfterArticleClickInArticlesList ? Resource.GetString("TextYes") : Resource.GetString("TextNo"),
                            cbPOSShowIngredientsWindowAfterArticleClickInArticlesList.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }

                    if (cbPOSShowDetailsQuantityTotal.Checked != serviceZone.POSShowDetailsQuantityTotal)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModeShowDetailsQuantityTotal"),
                            serviceZone.POSShowDetailsQuantityTotal ? Resource.GetString("TextYes") : Resource.GetString("TextNo"),
                            cbPOSShowDetailsQuantityTotal.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }

                    if (cbPOSUseSubFamiliesOrSubCategories.Checked != serviceZone.POSUseSubFamiliesOrSubCategories)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModeShowDetailsQuantityTotal"),
                            serviceZone.POSUseSubFamiliesOrSubCategories ? Resource.GetString("TextYes") : Resource.GetString("TextNo"),
                            cbPOSUseSubFamiliesOrSubCategories.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }

                    if (cbPOSTipSuggestion.Checked != serviceZone.POSUseTipSuggestion)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModeShowDetailsQuantityTotal"),
                            serviceZone.POSUseTipSuggestion ? Resource.GetString("TextYes") : Resource.GetString("TextNo"),
                            cbPOSTipSuggestion.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"));
                    }

                    // The stored percentage is formatted with the application's percentage format
                    // before comparing, so the textbox counts as unchanged only when it holds
                    // exactly that formatted text.
                    if (txtTipSuggestionPercentage.Text != serviceZone.POSTipSuggestionPercentage.ToString(Global.GetPercentageStringFormat()))
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModePOSTipSuggestion"), serviceZone.POSTipSuggestionPercentage.ToString(Global.GetPercentageStringFormat()), HttpUtility.HtmlEncode(txtTipSuggestionPercentage.Text));
                    }

                    if (txtTipSuggestionMinimumTotalValueToApply.Text != serviceZone.POSTipSuggestionMinimumTotalValueToApply.ToString(Global.GetPercentageStringFormat()))
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionMinimumTotalValueToApply"), serviceZone.POSTipSuggestionMinimumTotalValueToApply.ToString(Global.GetValueStringFormat(LocalCurrencyDocumentDecimals)), HttpUtility.HtmlEncode(txtTipSuggestionMinimumTotalValueToApply.Text));
                    }

                    // Tip texts are compared raw and HTML-encoded only when written into the log
                    // line.
                    if (txtPOSTipText.Text != serviceZone.POSTipText)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipText"), HttpUtility.HtmlEncode(serviceZone.POSTipText), HttpUtility.HtmlEncode(txtPOSTipText.Text));
                    }

                    if (txtPOSTipSuggestionText.Text != serviceZone.POSTipSuggestionText)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipSuggestionText"), HttpUtility.HtmlEncode(serviceZone.POSTipSuggestionText), HttpUtility.HtmlEncode(txtPOSTipSuggestionText.Text));
                    }

                    if (txtPOSTipTotalWithSugestionText.Text != serviceZone.POSTipTotalWithSugestionText)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkingModePOSTipSuggestionTipTotalWithSugestionText"), HttpUtility.HtmlEncode(serviceZone.POSTipTotalWithSugestionText), HttpUtility.HtmlEncode(txtPOSTipTotalWithSugestionText.Text));
                    }

                    #region Taxas

                    // Regista a alteração na lista de taxas da taxa de serviço
                    var currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

                    // The old and new tax lists are rendered in the same format, "CODE 10%" or
                    // "CODE 2.50" joined by ", ", and compared as whole strings, so a change in
                    // order alone is also logged as a change.
                    string oldTaxFeeList = "";
                    // The old list reads the stored tax rows of this zone in the order the query
                    // returns them, following each row to its rate and that rate's tax fee.
                    foreach (var szt in CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(sztl => sztl.ServiceZoneID == serviceZone.ID))
                    {
                        // A separator goes before every entry except the first, so three rows give
                        // three entries joined by two ", " separators.
                        if (!String.IsNullOrEmpty(oldTaxFeeList))
                        {
                            oldTaxFeeList += ", ";
                        }
                        oldTaxFeeList += szt.TaxFeeRate.TaxFee.Code + " ";
                        // A tax fee whose type is neither percentage nor fixed amount contributes
                        // only its code and a trailing space.
                        if (szt.TaxFeeRate.TaxFee.Type == (byte)eTaxFeeType.Percentage)
                        {
                            oldTaxFeeList += String.Format("{0}%", szt.TaxFeeRate.Percentage.ToString(Global.GetPercentageStringFormat()));
                        }
                        else if (szt.TaxFeeRate.TaxFee.Type == (byte)eTaxFeeType.FixedAmount)
                        {
                            // Fixed amounts use the local currency's document decimals, the same
                            // format as the new list below, so equal rates render as equal text.
                            oldTaxFeeList += szt.TaxFeeRate.FixedAmount.ToString(Global.GetValueStringFormat(currency.DocumentDecimals));
                        }
                    }

                    string taxFeeList = "";
                    // Rows with no selected rate are left out of the new list, matching the save
                    // loop, which deletes those rows.
                    foreach (var esztl in EditingServiceZoneTaxList.Where(esztl => esztl.ddlTaxFeeRate.SelectedIndex >= 0))
                    {
                        // The rate is read from the database by the selected value, so both lists
                        // describe rates by their tax fee code and value as stored now.
                        var taxFeeRate = CompanyDatabase.TaxFeeRates.First(tfr => tfr.ID == Convert.ToInt32(esztl.ddlTaxFeeRate.SelectedItem.Value));
                        if (!String.IsNullOrEmpty(taxFeeList))
                        {
                            taxFeeList += ", ";
                        }
                        taxFeeList += taxFeeRate.TaxFee.Code + " ";
                        if (taxFeeRate.TaxFee.Type == (byte)eTaxFeeType.Percentage)
                        {
                            taxFeeList += String.Format("{0}%", taxFeeRate.Percentage.ToString(Global.GetPercentageStringFormat()));
                        }
                        else if (taxFeeRate.TaxFee.Type == (byte)eTaxFeeType.FixedAmount)
                        {
                            taxFeeList += taxFeeRate.FixedAmount.ToString(Global.GetValueStringFormat(currency.DocumentDecimals));
                        }
                    }

                    // Example: a page row that keeps the same rate in the same position renders
                    // identically, so an unchanged tax list logs nothing.
                    if (taxFeeList != oldTaxFeeList)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneTabTaxes"), oldTaxFeeList, taxFeeList);
                    }

                    #endregion

                    // Cópias dos relatórios de fim de dia
                    if (Convert.ToByte(txtEndOfDayReportArticlePrinterCopies.Text) != serviceZone.EndOfDayReportArticlePrinterCopies)
                    {
                        // Convert.ToByte throws for text above 255, below 0 or not numeric, for
                        // example "300"; on edit that happens here, before anything is saved, and
                        // ends in the catch block.
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportArticlePrinterCopies"), serviceZone.EndOfDayReportArticlePrinterCopies, Convert.ToByte(txtEndOfDayReportArticlePrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportFamilyPrinterCopies.Text) != serviceZone.EndOfDayReportFamilyPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportFamilyPrinterCopies"), serviceZone.EndOfDayReportFamilyPrinterCopies, Convert.ToByte(txtEndOfDayReportFamilyPrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportTerminalCashFlowPrinterCopies.Text) != serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies"), serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies, Convert.ToByte(txtEndOfDayReportTerminalCashFlowPrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportTotalsByDayPrinterCopies.Text) != serviceZone.EndOfDayReportTotalsByDayPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportTotalsByDayPrinterCopies"), serviceZone.EndOfDayReportTotalsByDayPrinterCopies, Convert.ToByte(txtEndOfDayReportTotalsByDayPrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportTotalsByPaymentTypesPrinterCopies.Text) != serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies"), serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies, Convert.ToByte(txtEndOfDayReportTotalsByPaymentTypesPrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportTotalsByHoursPrinterCopies.Text) != serviceZone.EndOfDayReportTotalsByHoursPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies"), serviceZone.EndOfDayReportTotalsByHoursPrinterCopies, Convert.ToByte(txtEndOfDayReportTotalsByHoursPrinterCopies.Text));
                    }
                    if (Convert.ToByte(txtEndOfDayReportTotalsBySalesPersonsPrinterCopies.Text) != serviceZone.EndOfDayReportSalesPersonPrinterCopies)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies"), serviceZone.EndOfDayReportSalesPersonPrinterCopies, Convert.ToByte(txtEndOfDayReportTotalsBySalesPersonsPrinterCopies.Text));
                    }

                    if (cbWorkWithTables.Checked != serviceZone.WorkWithTables)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneWorkWithTables"), (serviceZone.WorkWithTables ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbWorkWithTables.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    // The backup is the table list as it was when editing started, and the current
                    // session list is what will be saved; printed one after the other with "->"
                    // between them, they show the before and after tables.
                    if (Session["ServiceZoneTableListBackup"] != null)
                    {
                        var tableList = (List<ServiceZoneTable>)Session["ServiceZoneTableListBackup"];
                        stringBuilder.AppendFormat("{0}<br />", "Mesas da zona de serviço");
                        stringBuilder.Append("<table>");
                        // The header row has eight columns: lower bound, upper bound, price type,
                        // type, promotions, preparation centre printing, tip suggestion and tax
                        // use.
                        stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>", Resource.GetString("ServiceZoneTableLowerBound"), Resource.GetString("ServiceZoneTableUpperBound"), Resource.GetString("ServiceZoneTablePriceType"), Resource.GetString("ServiceZoneTableWorkAsBalcony"), Resource.GetString("ServiceZoneTableAffectedByPromotions"), Resource.GetString("ServiceZoneTablePrintOnPreparationCenter"), Resource.GetString("ServiceZoneTableUseTipSuggestion"), Resource.GetString("ServiceZoneTableTaxUse"));
                        foreach (var tabelListDelivery in tableList)
                        {
                            // The type column shows the balcony text for Balcony, the table text
                            // for Table and the delivery text for any other value; tax use shows
                            // internal only for Internal and external otherwise.
                            stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>", tabelListDelivery.LowerBound, tabelListDelivery.UpperBound, Resource.GetString(bfDocument.GetPriceTypeResourceID((ePriceType)tabelListDelivery.PriceType)), (tabelListDelivery.Type == (byte)eTableType.Balcony ? Resource.GetString("ServiceZoneTableWorkAsBalcony") : (tabelListDelivery.Type == (byte)eTableType.Table ? Resource.GetString("ServiceZoneTableType") : Resource.GetString("TableTypeDelivery"))), (tabelListDelivery.AffectedByPromotions ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.PrintOnPreparationCenter ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.UseTipSuggestion ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.TaxUse == (byte)eTaxUse.Internal ? Resource.GetString("TaxUseInternal") : Resource.GetString("TaxUseExternal")));
                        }
                        stringBuilder.Append("</table>");

                        stringBuilder.Append("-><br />");

                    }
                    // Printed whenever the session list exists, even when it matches the backup,
                    // so opening the tables dialog during an edit adds the table blocks to the
                    // log.
                    if (Session["ServiceZoneTableList"] != null)
                    {
                        var tableList = (List<ServiceZoneTable>)Session["ServiceZoneTableList"];
                        stringBuilder.AppendFormat("{0}<br />", "Mesas da zona de serviço");
                        stringBuilder.Append("<table>");
                        stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>", Resource.GetString("ServiceZoneTableLowerBound"), Resource.GetString("ServiceZoneTableUpperBound"), Resource.GetString("ServiceZoneTablePriceType"), Resource.GetString("ServiceZoneTableWorkAsBalcony"), Resource.GetString("ServiceZoneTableAffectedByPromotions"), Resource.GetString("ServiceZoneTablePrintOnPreparationCenter"), Resource.GetString("ServiceZoneTableUseTipSuggestion"), Resource.GetString("ServiceZoneTableTaxUse"));
                        foreach (var tabelListDelivery in tableList)
                        {
                            stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>", tabelListDelivery.LowerBound, tabelListDelivery.UpperBound, Resource.GetString(bfDocument.GetPriceTypeResourceID((ePriceType)tabelListDelivery.PriceType)), (tabelListDelivery.Type == (byte)eTableType.Balcony ? Resource.GetString("ServiceZoneTableWorkAsBalcony") : (tabelListDelivery.Type == (byte)eTableType.Table ? Resource.GetString("ServiceZoneTableType") : Resource.GetString("TableTypeDelivery"))), (tabelListDelivery.AffectedByPromotions ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.PrintOnPreparationCenter ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.UseTipSuggestion ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (tabelListDelivery.TaxUse == (byte)eTaxUse.Internal ? Resource.GetString("TaxUseInternal") : Resource.GetString("TaxUseExternal")));
                        }
                        stringBuilder.Append("</table>");
                    }
                    // A PMS interface value of zero in the list means none and compares equal to a
                    // null stored ID through GetValueOrDefault.
                    if (Convert.ToInt32(ddlPMSInterface.SelectedValue) != serviceZone.PMSInterfaceID.GetValueOrDefault())
                    {
                        // Stays empty when no interface was stored, so a change from none shows
                        // only the new interface's list text after the arrow.
                        var oldPMSinterface = "";
                        if (serviceZone.PMSInterfaceID != null)
                        {
                            // Single throws if the stored interface ID no longer exists, ending in
                            // the catch block before any save.
                            oldPMSinterface = CompanyDatabase.PMSInterfaces.Single(pms => pms.ID == serviceZone.PMSInterfaceID).Designation;
                        }

                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePMSInterfaceID"), oldPMSinterface, ddlPMSInterface.SelectedItem.Text);
                    }
                    if (cbCanUseTableSplits.Checked != serviceZone.CanUseTableSplits)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneCanUseTableSplits"), (serviceZone.CanUseTableSplits ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbCanUseTableSplits.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (cbLockTablesToUsersThatOpened.Checked != serviceZone.LockTablesToUsersThatOpened)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneLockTablesToUsersThatOpened"), (serviceZone.LockTablesToUsersThatOpened ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbLockTablesToUsersThatOpened.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (cbAlwaysAskForGuestCard.Checked != serviceZone.AlwaysAskForGuestCard)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneAlwaysAskForGuestCard"), (serviceZone.AlwaysAskForGuestCard ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbAlwaysAskForGuestCard.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    // Byte dropdown settings are compared numerically; the old side is shown
                    // through a resource key made from the setting name and the enum name of the
                    // stored value, the new side through the list item's text.
                    if (Convert.ToByte(ddlRequestPax.SelectedValue) != serviceZone.RequestPax)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRequestPax"), Resource.GetString("ServiceZoneRequestPax" + ((eRequestPax)serviceZone.RequestPax).ToString()), ddlRequestPax.SelectedItem.Text);
                    }
                    if (Convert.ToByte(ddlRequestBeeperNumber.SelectedValue) != serviceZone.RequestBeeperNumber)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRequestBeeperNumber"), Resource.GetString("ServiceZoneRequestBeeperNumber" + ((eRequestBeeperNumber)serviceZone.RequestBeeperNumber).ToString()), ddlRequestBeeperNumber.SelectedItem.Text);
                    }
                    if (Convert.ToByte(txtNumberOfSeats.Text) != serviceZone.NumberOfSeats)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneNumberOfSeats"), serviceZone.NumberOfSeats, Convert.ToByte(txtNumberOfSeats.Text));
                    }
                    if (cbPrintRequestCancelTicket.Checked != serviceZone.PrintRequestCancelTicket)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePrintRequestCancelTicket"), (serviceZone.PrintRequestCancelTicket ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbPrintRequestCancelTicket.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (cbPrintRequestTransferTicket.Checked != serviceZone.PrintRequestTransferTicket)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZonePrintRequestTransferTicket"), (serviceZone.PrintRequestTransferTicket ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbPrintRequestTransferTicket.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }
                    if (Convert.ToByte(ddlAfterRequestPrinting.SelectedValue) != serviceZone.AfterRequestPrinting)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneAfterRequestPrinting"), Resource.GetString("ServiceZoneAfterRequestPrinting" + ((eAfterRequestPrinting)serviceZone.AfterRequestPrinting).ToString()), ddlAfterRequestPrinting.SelectedItem.Text);
                    }
                    if (cbEndOfDayWithOpenTables.Checked != serviceZone.EndOfDayWithOpenTables)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneEndOfDayWithOpenTables"), (serviceZone.EndOfDayWithOpenTables ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbEndOfDayWithOpenTables.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    if (Convert.ToByte(ddlRequestPrintType.SelectedValue) != serviceZone.RequestPrintType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneRequestPrintType"), Resource.GetString("ServiceZoneRequestPrintType" + ((eRequestPrintType)serviceZone.RequestPrintType).ToString()), ddlRequestPrintType.SelectedItem.Text);
                    }
                    if (Convert.ToByte(ddlBillAndDocumentsPrintType.SelectedValue) != serviceZone.BillAndDocumentsPrintType)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneBillAndDocumentsPrintType"), Resource.GetString("ServiceZoneBillAndDocumentsPrintType" + ((eBillAndDocumentsPrintType)serviceZone.BillAndDocumentsPrintType).ToString()), ddlBillAndDocumentsPrintType.SelectedItem.Text);
                    }
                    if (ddlTransfersReportName.SelectedValue != serviceZone.TransfersReportName)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneTransfersReportName"), HttpUtility.HtmlEncode(serviceZone.TransfersReportName), HttpUtility.HtmlEncode(ddlTransfersReportName.SelectedValue));
                    }
                    if (cbShowLastEntityDeliveryOrder.Checked != serviceZone.POSShowLastEntityDeliveryOrder)
                    {
                        stringBuilder.AppendFormat("{0}: {1} -> {2}<br />", Resource.GetString("ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder"), (serviceZone.POSShowLastEntityDeliveryOrder ? Resource.GetString("TextYes") : Resource.GetString("TextNo")), (cbShowLastEntityDeliveryOrder.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo")));
                    }

                    // Article selection is kept in session keyed by article ID; OriginalID greater
                    // than zero means the row came from the database, zero means it was added on
                    // this page.
                    if (Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES] != null)
                    {
                        var articles = (Dictionary<Int32, ArticleSelection.cArticle>)Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES];
                        var unselectedArticlesInfo = new StringBuilder();
                        foreach (var article in articles.Values)
                        {
                            // Unselected articles that came from the database are the links the
                            // save below deletes on edit; unselected articles added on this page
                            // had no link and are not logged.
                            if (!article.Selected && article.OriginalID > 0)
                            {
                                var unselectedArticle = CompanyDatabase.Articles.First(a => a.ID == article.ArticleID);
                                unselectedArticlesInfo.AppendFormat("{0} - {1}<br />", HttpUtility.HtmlEncode(unselectedArticle.ArticleCode), HttpUtility.HtmlEncode(unselectedArticle.Designation));
                            }
                        }

                        var selectedArticlesInfo = new StringBuilder();
                        foreach (var article in articles.Values)
                        {
                            // Only articles ticked on this page are candidates for the
                            // new-selection list.
                            if (article.Selected && article.OriginalID == 0)
                            {
                                // A newly ticked article that already has a Normal row for this
                                // zone is not logged, matching the insert loop below, which skips
                                // existing rows.
                                if (CompanyDatabase.ServiceZoneArticles.FirstOrDefault(sza => sza.ArticleID == article.ArticleID && sza.ServiceZoneID == serviceZone.ID && sza.Type == 0) == null)
                                {
                                    var selectedArticle = CompanyDatabase.Articles.First(a => a.ID == article.ArticleID);
                                    selectedArticlesInfo.AppendFormat("{0} - {1}<br />", HttpUtility.HtmlEncode(selectedArticle.ArticleCode), HttpUtility.HtmlEncode(selectedArticle.Designation));
                                }
                            }
                        }

                        // Both headings are appended whenever the article selection is in session,
                        // even when one or both lists are empty.
                        stringBuilder.AppendFormat("{0}: <br /> {1} ", Resource.GetString("ServiceZoneNewUnselectedArticles"), unselectedArticlesInfo);
                        stringBuilder.AppendFormat("{0}: <br /> {1} ", Resource.GetString("ServiceZoneNewSelectedArticles"), selectedArticlesInfo);
                    }

                    // An edit that changes nothing writes no audit entry.
                    if (stringBuilder.Length > 0)
                    {
                        // The entry is written as a Warning with the zone code in its title and
                        // the user's name and login before the change list; it is written before
                        // the save, so a later failure still leaves this entry in the log.
                        LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("ServiceZoneChangeLog", serviceZone.Code), Resource.GetFormatedString("ServiceZoneChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + stringBuilder.ToString());
                    }
                }

                #endregion

                #region Actualizar a zona de serviço consoante a página estiver no modo de edição ou clonagem

                // In a clone the loaded zone is swapped for a new, unsaved entity: every field
                // below is copied from the form, and ID stays at or below zero until the insert,
                // which sends it down the InsertOnSubmit path.
                if (PageOperation == ePageOperation.Clone)
                {
                    // Se a página deve criar uma nova zona de serviço devido à operação com que foi invocada
                    serviceZone = new DorneTia.ServiceZone();
                }

                // A non-numeric code throws here; a code rejected by a unique key fails only at
                // SubmitChanges and is reported by the catch block with its own message.
                serviceZone.Code = Convert.ToInt32(txtCode.Text);
                serviceZone.Designation = txtDesignation.Text;
                serviceZone.IsActive = cbIsActive.Checked;

                // Assigning the warehouse entity rather than an ID lets the association set the
                // zone's warehouse key when changes are submitted.
                serviceZone.Warehouse = selectedWarehouse;

                serviceZone.RetailSaleDocumentTypeID = retailSaleDocumentTypeID;
                // The cast cannot meet null: the variable started at 0 and only ever takes a
                // positive value, and validation returned on 0.
                serviceZone.RetailReceiptDocumentTypeID = (int)retailReceiptDocumentTypeID;
                // Example: for a company outside Portugal with no default receipt type chosen, 0
                // reaches here and the column is set to null.
                if (defaultReceiptDocumentTypeID != 0)
                {
                    serviceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID = defaultReceiptDocumentTypeID;
                }
                else
                {
                    serviceZone.CashAccountingSchemeDefaultReceiptDocumentTypeID = null;
                }

                // The electronic document type lists use the literal "0" for none, matching the
                // audit checks above.
                if (ddlRetailElectronicDocumentType.SelectedValue != "0")
                {
                    serviceZone.RetailElectronicDocumentTypeID = Convert.ToInt32(ddlRetailElectronicDocumentType.SelectedValue);
                }
                else
                {
                    serviceZone.RetailElectronicDocumentTypeID = null;
                }
                // Remove runs before upload, so ticking remove and uploading a file stores the new
                // file, while ticking remove alone leaves the logo null.
                if (cbRetailCompanyLogoRemove.Checked)
                {
                    serviceZone.RetailCompanyLogo = null;
                }
                if (fuRetailCompanyLogo.HasFile)
                {
                    serviceZone.RetailCompanyLogo = Global.GetUploadedFileContent(fuRetailCompanyLogo);
                }

                serviceZone.POSSaleDocumentTypeID = posSaleDocumentTypeID;
                serviceZone.POSReceiptDocumentTypeID = posReceiptDocumentTypeID;
                // Optional IDs are copied as they are, null included, so a type the user cleared
                // is removed from the zone.
                serviceZone.BillDocumentTypeID = billDocumentTypeID;
                serviceZone.InternalConsumptionDocumentTypeID = internalConsumptionDocumentTypeID;
                serviceZone.StockBreakDocumentTypeID = stockBreakDocumentTypeID;
                serviceZone.CanceledDocumentTypeID = canceledDocumentTypeID;
                serviceZone.CreditDocumentTypeID = creditDocumentTypeID;
                // A list value of "0" clears the POS electronic type; any other value is parsed as
                // its ID.
                if (ddlPOSElectronicDocumentType.SelectedValue != "0")
                {
                    serviceZone.POSElectronicDocumentTypeID = Convert.ToInt32(ddlPOSElectronicDocumentType.SelectedValue);
                }
                else
                {
                    serviceZone.POSElectronicDocumentTypeID = null;
                }
                serviceZone.PMSCreditDocumentTypeID = PMSCreditDocumentTypeID;
                if (ddlPOSElectronicCreditDocumentType.SelectedValue != "0")
                {
                    serviceZone.POSElectronicCreditDocumentTypeID = Convert.ToInt32(ddlPOSElectronicCreditDocumentType.SelectedValue);
                }
                else
                {
                    serviceZone.POSElectronicCreditDocumentTypeID = null;
                }
                serviceZone.GiftReportName = giftReportName;
                // The POS logo follows the same order as the retail logo: clear first, then an
                // upload overwrites.
                if (cbPOSCompanyLogoRemove.Checked)
                {
                    serviceZone.POSCompanyLogo = null;
                }
                if (fuPOSCompanyLogo.HasFile)
                {
                    serviceZone.POSCompanyLogo = Global.GetUploadedFileContent(fuPOSCompanyLogo);
                }

                serviceZone.SupplierPurchaseDocumentTypeID = supplierPurchaseDocumentTypeID;
                // supplierReceiptDocumentTypeID is non-zero here, because validation returned on
                // zero.
                serviceZone.SupplierReceiptDocumentTypeID = supplierReceiptDocumentTypeID;
                serviceZone.SupplierPaymentOrderDocumentTypeID = supplierPaymentOrderDocumentTypeID;
                serviceZone.RetailOrderDocumentTypeID = retailOrderDocumentTypeID;
                // The remaining supplier and production types are copied as chosen, with null
                // meaning none.
                serviceZone.SupplierOrderDocumentTypeID = supplierOrderDocumentTypeID;
                serviceZone.InternalRequisitionConvertionDocumentTypeID = internalRequisitionConvertionDocumentTypeID;
                serviceZone.FabricationDocumentTypeID = fabricationDocumentTypeID;
                serviceZone.BudgetingDocumentTypeID = budgetingDocumentTypeID;

                // The EAC code is saved with no length limit, unlike the headers and footers
                // below.
                serviceZone.EACCode = txtEACCode.Text;
                // Free-text fields are cut to 255, 200 or 450 characters before saving, so longer
                // input is silently truncated; for example, 300 typed characters keep only the
                // first 255.
                serviceZone.DocumentsHeader = txtDocumentsHeader.Text.Length > 255 ? txtDocumentsHeader.Text.Substring(0, 255) : txtDocumentsHeader.Text;
                serviceZone.DocumentsFooter = txtDocumentsFooter.Text.Length > 255 ? txtDocumentsFooter.Text.Substring(0, 255) : txtDocumentsFooter.Text;
                serviceZone.ReportsHeader = txtReportsHeader.Text.Length > 255 ? txtReportsHeader.Text.Substring(0, 255) : txtReportsHeader.Text;
                serviceZone.ReportsFooter = txtReportsFooter.Text.Length > 255 ? txtReportsFooter.Text.Substring(0, 255) : txtReportsFooter.Text;
                // Legal information limits differ from the headers: 200 characters for credit
                // documents and 450 for standard documents.
                serviceZone.LegalInformationOnCreditDocuments = txtLegalInformationOnCreditDocuments.Text.Length > 200 ? txtLegalInformationOnCreditDocuments.Text.Substring(0, 200) : txtLegalInformationOnCreditDocuments.Text;
                serviceZone.LegalInformationOnStandardDocuments = txtLegalInformationOnStandardDocuments.Text.Length > 450 ? txtLegalInformationOnStandardDocuments.Text.Substring(0, 450) : txtLegalInformationOnStandardDocuments.Text;
                serviceZone.CVOfflineDocumentsFooter = txtCVOfflineDocumentsFooter.Text.Length > 255 ? txtCVOfflineDocumentsFooter.Text.Substring(0, 255) : txtCVOfflineDocumentsFooter.Text;
                // Cape Verde address fields are saved uncut; their content is checked only when
                // the company is certified for Cape Verde.
                serviceZone.CVAddressDetail = txtCVAddressDetail.Text;
                serviceZone.CVAddressCode = txtCVAddressCode.Text;
                serviceZone.RetailReturnToDefaultDocumentType = cbRetailReturnToDefaultDocumentType.Checked;
                serviceZone.POSResturnToDefaultDocumentType = cbPOSResturnToDefaultDocumentType.Checked;
                serviceZone.SupplierReturnToDefaultDocumentType = cbSupplierReturnToDefaultDocumentType.Checked;

                serviceZone.ForceEntityIntroductionOnDocuments = cbForceEntityIntroductionOnDocuments.Checked;

                // A null paymentConditionID makes the greater-than-zero test false, so the zone
                // gets null; an ID of 8 is stored as 8.
                if (paymentConditionID > 0)
                {
                    serviceZone.PaymentConditionID = (int)paymentConditionID;
                }
                else
                {
                    serviceZone.PaymentConditionID = null;
                }

                // Dropdown values are stored as bytes; a value above 255 or not numeric throws
                // into the catch block.
                serviceZone.ArticleListType = Convert.ToByte(ddlArticleListType.SelectedValue);
                serviceZone.POSArticlesSortOrder = Convert.ToByte(ddlPOSArticlesSortOrder.SelectedValue);
                serviceZone.POSFamiliesSortOrder = Convert.ToByte(ddlPOSFamiliesSortOrder.SelectedValue);
                serviceZone.POSArticleExtrasSortOrder = Convert.ToByte(ddlPOSArticleExtrasSortOrder.SelectedValue);
                serviceZone.POSArticleHoldsSortOrder = Convert.ToByte(ddlPOSArticleHoldsSortOrder.SelectedValue);
                serviceZone.POSArticleDescriptivesSortOrder = Convert.ToByte(ddlPOSArticleDescriptivesSortOrder.SelectedValue);

                // Flags are copied straight from their checkboxes; each was compared with its
                // stored value in the audit before being overwritten here.
                serviceZone.POSAllowArticlesWithoutCategory = cbPOSAllowArticlesWithoutCategory.Checked;
                serviceZone.POSUseCustomButtons = cbPOSUseCustomButtons.Checked;

                serviceZone.EndOfDayType = Convert.ToByte(ddlEndOfDayType.SelectedValue);
                // A change of end-of-day mode moves the zone's working date to today; the same
                // comparison later triggers the session restart, so both must use the same old
                // value.
                if (oldServiceZoneEndOfDayType != (eServiceZoneEndOfDayType)serviceZone.EndOfDayType)
                {
                    // DateTime.Today is the server's local date with no time part, so the working
                    // date restarts at midnight of the day of the change.
                    serviceZone.WorkingDate = DateTime.Today;
                }

                // The PMS credit limit flag is stored as shown, whether or not a PMS interface is
                // chosen below.
                serviceZone.IgnorePMSCreditLimit = cbIgnorePMSCreditLimit.Checked;

                serviceZone.GroupArticlesBeforePayment = cbGroupArticlesBeforePayment.Checked;
                serviceZone.POSShowIngredientsWindowAfterArticleClickInArticlesList = cbPOSShowIngredientsWindowAfterArticleClickInArticlesList.Checked;

                serviceZone.POSShowDetailsQuantityTotal = cbPOSShowDetailsQuantityTotal.Checked;

                serviceZone.POSUseSubFamiliesOrSubCategories = cbPOSUseSubFamiliesOrSubCategories.Checked;

                serviceZone.POSUseTipSuggestion = cbPOSTipSuggestion.Checked;
                // The tip percentage is clamped to 0 to 100, so 150 is saved as 100 and a negative
                // value as 0.
                serviceZone.POSTipSuggestionPercentage = Limit(ConvertToFloat(txtTipSuggestionPercentage.Text), 0, 100);
                // Unlike the tip percentage, the minimum total is stored with no range limit.
                serviceZone.POSTipSuggestionMinimumTotalValueToApply = ConvertToDecimal(txtTipSuggestionMinimumTotalValueToApply.Text);
                // The three tip texts are saved exactly as typed, with no truncation.
                serviceZone.POSTipText = txtPOSTipText.Text;
                serviceZone.POSTipSuggestionText = txtPOSTipSuggestionText.Text;
                serviceZone.POSTipTotalWithSugestionText = txtPOSTipTotalWithSugestionText.Text;

                // Copy counts are bytes, 0 to 255, parsed the same way as in the audit.
                serviceZone.EndOfDayReportArticlePrinterCopies = Convert.ToByte(txtEndOfDayReportArticlePrinterCopies.Text);
                serviceZone.EndOfDayReportFamilyPrinterCopies = Convert.ToByte(txtEndOfDayReportFamilyPrinterCopies.Text);
                serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies = Convert.ToByte(txtEndOfDayReportTerminalCashFlowPrinterCopies.Text);
                serviceZone.EndOfDayReportTotalsByDayPrinterCopies = Convert.ToByte(txtEndOfDayReportTotalsByDayPrinterCopies.Text);
                serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies = Convert.ToByte(txtEndOfDayReportTotalsByPaymentTypesPrinterCopies.Text);
                serviceZone.EndOfDayReportTotalsByHoursPrinterCopies = Convert.ToByte(txtEndOfDayReportTotalsByHoursPrinterCopies.Text);
                serviceZone.EndOfDayReportSalesPersonPrinterCopies = Convert.ToByte(txtEndOfDayReportTotalsBySalesPersonsPrinterCopies.Text);
                // On edit the checkbox was already guarded when toggled:
                // cbWorkWithTables_CheckedChanged reverts and disables it while the zone has open
                // POS documents.
                serviceZone.WorkWithTables = cbWorkWithTables.Checked;
                // No selection or a value of 0 or less is stored as null, matching the
                // GetValueOrDefault comparison in the audit.
                if (ddlPMSInterface.SelectedIndex >= 0 && Convert.ToInt32(ddlPMSInterface.SelectedValue) > 0)
                {
                    serviceZone.PMSInterfaceID = Convert.ToInt32(ddlPMSInterface.SelectedValue);
                }
                else
                {
                    serviceZone.PMSInterfaceID = null;
                }

                // Table behaviour flags are saved even when the zone does not work with tables.
                serviceZone.CanUseTableSplits = cbCanUseTableSplits.Checked;
                serviceZone.LockTablesToUsersThatOpened = cbLockTablesToUsersThatOpened.Checked;
                serviceZone.AlwaysAskForGuestCard = cbAlwaysAskForGuestCard.Checked;

                // Request and print settings are stored as the byte values of their lists.
                serviceZone.RequestPax = Convert.ToByte(ddlRequestPax.SelectedValue);
                serviceZone.NumberOfSeats = Convert.ToInt32(txtNumberOfSeats.Text);
                serviceZone.PrintRequestCancelTicket = cbPrintRequestCancelTicket.Checked;
                serviceZone.PrintRequestTransferTicket = cbPrintRequestTransferTicket.Checked;
                serviceZone.AfterRequestPrinting = Convert.ToByte(ddlAfterRequestPrinting.SelectedValue);
                serviceZone.EndOfDayWithOpenTables = cbEndOfDayWithOpenTables.Checked;
                serviceZone.RequestPrintType = Convert.ToByte(ddlRequestPrintType.SelectedValue);
                serviceZone.BillAndDocumentsPrintType = Convert.ToByte(ddlBillAndDocumentsPrintType.SelectedValue);
                // The transfers report name is stored as the list value, including an empty string
                // if that is what is selected.
                serviceZone.TransfersReportName = ddlTransfersReportName.SelectedValue;

                serviceZone.RequestBeeperNumber = Convert.ToByte(ddlRequestBeeperNumber.SelectedValue);

                // Last field copied before the entity is inserted or submitted.
                serviceZone.POSShowLastEntityDeliveryOrder = cbShowLastEntityDeliveryOrder.Checked;

                // A new entity has no database ID yet; only edited zones already belong to the
                // data context and are saved by SubmitChanges alone.
                if (serviceZone.ID <= 0)
                {
                    CompanyDatabase.ServiceZones.InsertOnSubmit(serviceZone);
                }

                // Must run before taxes, articles, tables, meal schedules and button orders are
                // written, because those rows copy serviceZone.ID, which a cloned zone receives
                // only on this submit.
                CompanyDatabase.SubmitChanges();

                #region Actualizar a lista de taxas da taxa de serviço (ServiceZoneHandlingShippingTaxRate)

                // Each tax row on the page is matched to its stored row by ID: a selected rate
                // updates or creates the row, and no selection deletes an existing row. A new row
                // takes serviceZone.ID, which is valid only after the submit above.
                foreach (var esztl in EditingServiceZoneTaxList)
                {
                    // Null means no stored row matches this page row; a page row with an ID of 0
                    // or less never has one.
                    ServiceZoneHandlingShippingTaxRate serviceZoneTaxSelected = null;

                    if (esztl.ID > 0)
                    {
                        // Looked up by the row's own ID alone, without a filter on the zone.
                        var serviceZoneTaxSelectedList = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(hstr => hstr.ID == esztl.ID);
                        if (serviceZoneTaxSelectedList.Any())
                        {
                            serviceZoneTaxSelected = serviceZoneTaxSelectedList.First();
                        }
                    }

                    // A row with a selected rate is kept or created; a row with no selection is
                    // deleted if it was stored and ignored if it was new.
                    if (esztl.ddlTaxFeeRate.SelectedIndex >= 0)
                    {
                        if (serviceZoneTaxSelected == null)
                        {
                            serviceZoneTaxSelected = new ServiceZoneHandlingShippingTaxRate();
                            // serviceZone.ID is the real database key here, because the zone was
                            // submitted above.
                            serviceZoneTaxSelected.ServiceZoneID = serviceZone.ID;
                        }

                        // Assigning the TaxFeeRate entity sets the row's rate through the
                        // association, for new and existing rows alike.
                        serviceZoneTaxSelected.TaxFeeRate = CompanyDatabase.TaxFeeRates.First(tfr => tfr.ID == Convert.ToInt32(esztl.ddlTaxFeeRate.SelectedValue));
                        // Only rows not yet in the database are queued for insert; a loaded row is
                        // updated by the next submit.
                        if (serviceZoneTaxSelected.ID <= 0)
                        {
                            CompanyDatabase.ServiceZoneHandlingShippingTaxRates.InsertOnSubmit(serviceZoneTaxSelected);
                        }
                    }
                    else
                    {
                        if (serviceZoneTaxSelected != null)
                        {
                            CompanyDatabase.ServiceZoneHandlingShippingTaxRates.DeleteOnSubmit(serviceZoneTaxSelected);
                        }
                    }
                }

                // One submit applies all tax inserts, updates and deletes together.
                CompanyDatabase.SubmitChanges();

                #endregion

                #region Actualização da selecção dos artigos da zona de serviço

                // Se existir informação na variável de session para a actualização dos artigos da zona de serviço
                if (Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES] != null)
                {
                    var articles = (Dictionary<Int32, ArticleSelection.cArticle>)Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES];

                    // Deletions apply only on edit; in a clone the source zone's rows must stay,
                    // and the clone gets its own inserts below.
                    if (PageOperation == ePageOperation.Edit)
                    {
                        #region Eliminar os artigos para os quais a selecção foi desactivada

                        foreach (var article in articles.Values)
                        {
                            // Se o artigo não estiver seleccionado e o artigo foi originado da base de dados (artigo activado para a zona de serviço)
                            if (!article.Selected && article.OriginalID > 0)
                            {
                                // Vai buscar o artigo da zona de serviço à base de dados
                                var serviceZoneArticle = CompanyDatabase.ServiceZoneArticles.FirstOrDefault(sza => sza.ID == article.OriginalID);
                                // A missing link row is skipped without error.
                                if (serviceZoneArticle != null)
                                {
                                    // Touching the article's change date and user marks it as
                                    // changed when it leaves or joins the zone.
                                    var a = serviceZoneArticle.Article;
                                    a.LastChangeDate = DateTime.Now;
                                    a.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                                    // DeleteOnSubmit only queues the delete; it runs at the
                                    // SubmitChanges after the insert loop.
                                    CompanyDatabase.ServiceZoneArticles.DeleteOnSubmit(serviceZoneArticle);
                                }
                            }
                        }

                        #endregion
                    }

                    #region Inserir os artigos para os quais a selecção foi activada

                    foreach (var article in articles.Values)
                    {
                        if (article.Selected)
                        {
                            // Se o artigo não foi originado na base de dados (artigo desactivado para a zona de serviço)
                            // ou se é para inserir um novo artigo (operação clonar)
                            if (article.OriginalID == 0 || PageOperation == ePageOperation.Clone)
                            {
                                ServiceZoneArticle serviceZoneArticle = null;

                                // Vai buscar o artigo da zona de serviço à base de dados
                                serviceZoneArticle = CompanyDatabase.ServiceZoneArticles.FirstOrDefault(sza => sza.ArticleID == article.ArticleID && sza.ServiceZoneID == serviceZone.ID && sza.Type == (byte)ServiceZoneArticle.eType.ServiceZone);
                                // The existence check means a repeated confirm cannot link the
                                // same article to the zone twice as a Normal row.
                                if (serviceZoneArticle == null)
                                {
                                    // Associa o artigo à zona de serviço
                                    CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle { ArticleID = article.ArticleID, ServiceZoneID = serviceZone.ID, Type = (byte)ServiceZoneArticle.eType.ServiceZone });
                                    // Single throws if the article ID no longer exists, ending in
                                    // the catch block after the zone itself has already been
                                    // submitted.
                                    var changedArticle = CompanyDatabase.Articles.Single(a => a.ID == article.ArticleID);
                                    changedArticle.LastChangeDate = DateTime.Now;
                                    changedArticle.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                                }
                            }
                        }
                    }

                    #endregion

                    // Deletes and inserts of article links are applied together by this submit.
                    CompanyDatabase.SubmitChanges();

                    // The selection is removed only after it has been applied; an exception skips
                    // this line and leaves it in session.
                    Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES);
                }

                #endregion

                #region Clonagem dos artigos

                // Se foi indicada para criar uma zona de serviço por clonagem
                else if (PageOperation == ePageOperation.Clone)
                {
                    #region Copiar os artigos

                    // Runs only on clone when no article selection exists in session, copying the
                    // source zone's Normal links with their preparation centre and category.
                    foreach (var serviceZoneArticle in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (byte)ServiceZoneArticle.eType.ServiceZone && sza.ServiceZoneID == PageOperationID))
                    {
                        // Associa o artigo à zona de serviço
                        CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle { ArticleID = serviceZoneArticle.ArticleID, ServiceZoneID = serviceZone.ID, PreparationCenterID = serviceZoneArticle.PreparationCenterID, CategoryID = serviceZoneArticle.CategoryID, Type = serviceZoneArticle.Type });
                        // Each copied article gets the current time and user as its last change,
                        // as when a link is added through the selection.
                        var clonedArticle = CompanyDatabase.Articles.Single(a => a.ID == serviceZoneArticle.ArticleID);
                        clonedArticle.LastChangeDate = DateTime.Now;
                        clonedArticle.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                    }

                    #endregion

                    CompanyDatabase.SubmitChanges();
                }

                #endregion

                #region Clonagem dos restantes artigos (tipos diferentes do normal, com os botões personalizados)

                // Non-Normal rows, the custom buttons with their grid position and size, are
                // always copied on clone, whether or not articles were reselected, since the
                // selection above handles only Normal rows.
                if (PageOperation == ePageOperation.Clone)
                {
                    // Copies every non-Normal link of the source zone, including the button
                    // template and its grid position and size.
                    foreach (var serviceZoneArticle in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type != (byte)ServiceZoneArticle.eType.ServiceZone && sza.ServiceZoneID == PageOperationID))
                    {
                        CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle
                        {
                            ArticleID = serviceZoneArticle.ArticleID,
                            ServiceZoneID = serviceZone.ID,
                            PreparationCenterID = serviceZoneArticle.PreparationCenterID,
                            CategoryID = serviceZoneArticle.CategoryID,
                            Type = serviceZoneArticle.Type,
                            POSCustomButtonTemplate = serviceZoneArticle.POSCustomButtonTemplate,
                            POSCustomButtonGridCoordX = serviceZoneArticle.POSCustomButtonGridCoordX,
                            POSCustomButtonGridCoordY = serviceZoneArticle.POSCustomButtonGridCoordY,
                            POSCustomButtonGridWidth = serviceZoneArticle.POSCustomButtonGridWidth,
                            POSCustomButtonGridHeigth = serviceZoneArticle.POSCustomButtonGridHeigth
                        });
                    }

                    CompanyDatabase.SubmitChanges();
                }

                #endregion

                #region Mesas da zona de serviço

                // Stays null when there is nothing to write, which skips the insert loop and
                // leaves the stored tables unchanged.
                List<ServiceZoneTable> tablesList = null;
                // Null means the shared table set; otherwise it holds this zone's ID, used both
                // for deleting and for the new rows.
                int? serviceZoneIDForQuery = null;

                // When table numbers are shared by all zones, tables are stored with a null
                // ServiceZoneID, so replacing the list here replaces the shared set used by every
                // zone.
                if (!generalConfiguration.TableNumbersSharedInAllServiceZones)
                {
                    serviceZoneIDForQuery = serviceZone.ID;
                }

                if (Session["ServiceZoneTableList"] != null)
                {
                    tablesList = (List<ServiceZoneTable>)Session["ServiceZoneTableList"];
                    // On edit, and whenever the tables are shared by all zones, the stored tables
                    // are deleted and submitted before the session list is inserted again, so the
                    // saved set is exactly the edited list; in a clone of a zone's own tables
                    // nothing of the source is deleted.
                    if (PageOperation == ePageOperation.Edit || serviceZoneIDForQuery == null)
                    {
                        // The delete query follows serviceZoneIDForQuery: this zone's rows, or
                        // every row with a null zone when tables are shared.
                        if (serviceZoneIDForQuery != null)
                            CompanyDatabase.ServiceZoneTables.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneTables.Where(szt => szt.ServiceZoneID == serviceZoneIDForQuery));
                        else
                            CompanyDatabase.ServiceZoneTables.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneTables.Where(szt => szt.ServiceZoneID == null));
                        // The old rows are deleted in their own submit before any replacement row
                        // is inserted.
                        CompanyDatabase.SubmitChanges();
                    }
                }
                else if (PageOperation == ePageOperation.Clone && !generalConfiguration.TableNumbersSharedInAllServiceZones)
                {
                    // With no session list on a clone, the source zone's stored tables are copied
                    // for the new zone; when tables are shared, nothing is copied.
                    tablesList = bfDocument.GetTablesConfiguration(PageOperationID.Value).ToList();
                }
                // Null when the session had no list and the page is not a per-zone clone, leaving
                // the stored tables as they are.
                if (tablesList != null)
                {
                    foreach (var table in tablesList)
                    {
                        // New rows are built instead of reinserting the session objects, so
                        // entities loaded from another context or from the source zone are never
                        // attached twice.
                        CompanyDatabase.ServiceZoneTables.InsertOnSubmit(new ServiceZoneTable
                        {
                            ServiceZoneID = serviceZoneIDForQuery,
                            LowerBound = table.LowerBound,
                            UpperBound = table.UpperBound,
                            PriceType = table.PriceType,
                            Type = table.Type,
                            AffectedByPromotions = table.AffectedByPromotions,
                            PrintOnPreparationCenter = table.PrintOnPreparationCenter,
                            UseTipSuggestion = table.UseTipSuggestion,
                            TaxUse = table.TaxUse
                        });
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // Session lists are cleared only after a successful save; on an exception they
                // remain, so a retry still has the user's edits.
                Session.Remove("ServiceZoneTableListBackup");
                Session.Remove("ServiceZoneTableList");

                #endregion

                #region Mealschedules da zona de serviço
                // Null unless the session holds an edited list or the page clones a zone.
                List<ServiceZoneMealSchedule> mealScheduleList = null;
                if (Session["ServiceZoneMealScheduleList"] != null)
                {
                    mealScheduleList = (List<ServiceZoneMealSchedule>)Session["ServiceZoneMealScheduleList"];
                    // On clone the source zone's schedules are left in place; the list is only
                    // inserted for the new zone.
                    if (PageOperation == ePageOperation.Edit)
                    {
                        // Meal schedules are replaced the same way as tables, delete then insert,
                        // but always per zone.
                        CompanyDatabase.ServiceZoneMealSchedules.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneMealSchedules.Where(szms => szms.ServiceZoneID == serviceZone.ID));
                        CompanyDatabase.SubmitChanges();
                    }
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // ToList fixes the source rows before new rows are queued, so the insert loop
                    // reads a list rather than a live query.
                    mealScheduleList = CompanyDatabase.ServiceZoneMealSchedules.Where(szms => szms.ServiceZoneID == PageOperationID).ToList();
                }
                if (mealScheduleList != null)
                {
                    foreach (var mealSchedule in mealScheduleList)
                    {
                        CompanyDatabase.ServiceZoneMealSchedules.InsertOnSubmit(new ServiceZoneMealSchedule
                        {
                            ServiceZoneID = serviceZone.ID,
                            Designation = mealSchedule.Designation,
                            FromHour = mealSchedule.FromHour,
                            FromMinute = mealSchedule.FromMinute,
                            ToHour = mealSchedule.ToHour,
                            ToMinute = mealSchedule.ToMinute
                        });
                    }
                    CompanyDatabase.SubmitChanges();
                }
                // Reached only when no exception occurred above, so a failed save keeps the edited
                // schedules in session.
                Session.Remove("ServiceZoneMealScheduleList");

                #endregion

                #region Melhor ordem do sistema dos botões da série NEW

                if (PageOperation == ePageOperation.Clone)
                {
                    // Se foi escolhida a clonagem da zona de serviço, associar a melhor ordem da mesma zona de serviço à nova zona de serviço
                    var systemButtonsSortOrder = CompanyDatabase.POSSystemButtonsSortOrders.Where(b => b.ServiceZoneID == PageOperationID);
                    // Button order rows are copied in SortOrder order with the same SortOrder
                    // values, so the new zone shows the buttons in the source zone's order.
                    foreach (var b in systemButtonsSortOrder.OrderBy(b => b.SortOrder))
                    {
                        // Only ServiceZoneID changes; SortOrder and OperationID are copied from
                        // each source row.
                        CompanyDatabase.POSSystemButtonsSortOrders.InsertOnSubmit(new POSSystemButtonsSortOrder { ServiceZoneID = serviceZone.ID, SortOrder = b.SortOrder, OperationID = b.OperationID });
                    }

                    CompanyDatabase.SubmitChanges();
                }

                #endregion

                #region Refrescar o nome da zona de serviço do terminal

                // The cached terminal configuration is reloaded so that the changes to its own
                // zone, such as the name, show up in this session.
                if (serviceZone.ID == CurrentSession.TerminalConfiguration.ServiceZoneID)
                {
                    // The terminal configuration kept in the session is replaced by the row read
                    // again through CompanyDatabase.
                    CurrentSession.TerminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == CurrentSession.TerminalConfiguration.ID);
                }

                #endregion

                #region Processamento do tipo fim de dia diferente do anterior (os documentos sem processar vão para várias sessões)
                // Runs only after every SubmitChanges above, so the restart works on the zone,
                // tables and articles as they now stand in the database, including the ID a clone
                // just received.
                if (oldServiceZoneEndOfDayType != (eServiceZoneEndOfDayType)serviceZone.EndOfDayType)
                {
                    // Built with the session's resources, company, terminal, user, paths and
                    // application info, plus the client IP address taken from the request.
                    BFEndOfDay bfEndOfDay = new BFEndOfDay(
                        Resource,
                        CompanyDatabase,
                        CurrentSession.CompanyCertificationCountry,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.UserAccount,
                        CurrentSession.Company,
                        CurrentSession.Path,
                        CurrentSession.ApplicationInfo,
                        Global.GetCurrentIPAddress(Request));

                    // Sessions are restarted for the whole zone whenever the end-of-day mode
                    // differs from the stored one, in both edit and clone; for a clone the stored
                    // mode is the one read from the source zone before it was replaced.
                    bfEndOfDay.RestartSessionsFromServiceZone(serviceZone.ID, CurrentSession.TerminalConfiguration.ID);

                    // The menu text and the desktop session panel are refreshed only when the
                    // terminal in use belongs to the edited zone; a cloned zone is new, so no
                    // terminal can point at it yet.
                    if (PageOperation == ePageOperation.Edit && serviceZone.ID == CurrentSession.TerminalConfiguration.ServiceZoneID)
                    {
                        // Its PageOptionID is the name passed to GetItemByName in the script
                        // below.
                        var mb = new Web.LanriVik.EndOfMonth();

                        string menuOption = "";
                        // The end-of-day or end-of-month menu entry is chosen from the processing
                        // mode reported after the restart, so this call has to come after
                        // RestartSessionsFromServiceZone.
                        if (bfEndOfDay.IsProcessingManual())
                        {
                            menuOption = Resource.GetString("MenuUtilsEndOfDay");
                        }
                        else
                        {
                            menuOption = Resource.GetString("MenuUtilsEndOfMonth");
                        }
                        // Runs a script in this window that sets the menu item's text to the
                        // end-of-day or end-of-month entry chosen above.
                        Window.ExecuteJavascript(String.Empty, String.Format("ASPxMenu1.GetItemByName('{0}').SetText('{1}');", mb.PageOptionID, menuOption), Window.ID);
                        // Refrescar a informação da sessão no ambiente de trabalho
                        Window.ExecuteJavascriptSetInnerHTML(String.Empty, new[] { new[] { CurrentSession.MainPageDIVDesktopSessionInformation, CurrentSession.GetInformation() } });
                    }
                }
                #endregion

                // Closing the window is the last step of a successful save; every validation
                // failure returns earlier and leaves the window open.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);

                #endregion
            }
            catch (Exception exception)
            {
                // By default the exception is logged and the general update error message is
                // shown.
                bool logError = true;
                string errorMessage = Resource.GetString("ServiceZoneUpdateError");

                // SQL errors 2601 and 2627 are unique-key violations; they are treated as a zone
                // code already in use, shown with their own message and not logged as errors.
                if (exception is SqlException)
                {
                    int sqlErrorNumber = ((SqlException)exception).Number;

                    // Violação de chave única: o código da zona de serviço já está a ser utilizado
                    if (sqlErrorNumber == 2601 || sqlErrorNumber == 2627)
                    {
                        errorMessage = Resource.GetString("ServiceZoneUpdateErrorCodeInUse");
                        logError = false;
                    }
                }

                if (logError)
                {
                    // The log entry's title is the exception message and its body the exception
                    // formatted together with the current request.
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, Request));
                }

                // The window stays open after any exception, so the user can change the form and
                // confirm again; changes already submitted before the failure are not undone here.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

        #endregion
    }
}
