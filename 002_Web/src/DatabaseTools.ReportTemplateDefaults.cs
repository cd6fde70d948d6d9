/*
 * Seeds the company database's ReportTemplates table with the built-in print layouts, each
 * identified by its layout file name. When the table has no rows at all, three base A4 layouts are
 * queued and written together in one SubmitChanges. After that, each inline block looks up its own
 * Filename and inserts the layout only when no row with that name exists, and most of these blocks
 * commit their single row straight away. The closing calls pass the remaining POS and A4 layouts
 * to AddReportTemplate as positional arguments instead of object initializers.
 */
using DorneTia;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Management;
using System.Security.Cryptography;
using System.Web.Hosting;
using System.Linq;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Works as a chain of separate existence checks rather than one batch, so an exception
        /// from any SubmitChanges stops the method with every earlier block already committed;
        /// nothing here catches it, so it reaches the caller. Each Designation is the string
        /// Resource returns at the moment of insert and is stored as is. A row that already exists
        /// is never rewritten, so a later change in the resource text does not rename it.
        /// </summary>
        private void ReportTemplateDefaults()
        {
            // Any() over the whole table means this block runs only on a database with no
            // templates at all. If even one row exists, for example a single user-made template,
            // this method never adds these three base layouts, because unlike every later block
            // they are not looked up by file name.
            if (!CompanyDatabase.ReportTemplates.Any())
            {
                // The log entry is written only for this empty-table case, and it is skipped when
                // LogTools is null. The format argument names the table being defaulted. The
                // inline per-file blocks below write no log entries.
                if (LogTools != null) LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "ReportTemplate"));
                ///documents templates
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentForBlankPaper"),
                    Filename = "A4GenericDocumentForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                // Receipt layout: customer and supplier flags on, both the retail and POS receipt
                // flags on, and every other document kind off. Detail remarks, serial numbers and
                // batches are off. PrintTransportInformation is not assigned, so the new row keeps
                // whatever default the ReportTemplate entity gives that property.
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericReceiptForBlankPaper"),
                    Filename = "A4GenericReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                // Combined document-and-receipt layout. Its usage flags match the generic document
                // above except that fabrication documents are off, so it is offered for customer,
                // supplier, retail, POS and order documents but not for either receipt kind. All
                // detail print flags and transport information are on.
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithReceiptForBlankPaper"),
                    Filename = "A4GenericDocumentWithReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });

                // One submit for the three inserts staged above. InsertOnSubmit only queues rows
                // in the DataContext, so without this call none of them reaches the database. LINQ
                // to SQL wraps SubmitChanges in a transaction when none is open, so a failure here
                // writes none of the three.
                CompanyDatabase.SubmitChanges();
            }
            // From here on, each layout is guarded by its own Filename lookup, which LINQ to SQL
            // runs as an existence query against the database. Because each block submits before
            // the next check runs, each query sees every row added earlier in this method. A
            // matching row is left as it is even when its flags differ from the values below, so
            // editing these initializers does not change databases that already hold the row.
            // Trace: on an empty database the first block adds three rows and this check finds no
            // transport row and adds it. On a second run the check at the top and every Filename
            // check find rows, so nothing is inserted.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4TransportDocumentForBlankPaper.rpx").Any())
            {
                // A4 transport layout: offered for customer, retail and POS documents only.
                // Supplier, order, fabrication and both receipt kinds are off. All detail print
                // flags are on, and PrintTransportInformation is set explicitly to true.
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4TransportDocumentForBlankPaper"),
                    Filename = "A4TransportDocumentForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });

                // Commits this one row at once, so a failure further down cannot undo it, and a
                // rerun skips this layout through the Filename check above.
                CompanyDatabase.SubmitChanges();
            }
            // Stock transfer layout: customer and retail documents only. POS is off, and that
            // single usage flag is what separates it from the A4 transport layout.
            // PrintTransportInformation is not assigned here, so the entity default applies.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4StockTransferDocumentForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4StockTransferDocumentForBlankPaper"),
                    Filename = "A4StockTransferDocumentForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                // Committed on its own, like every other per-file block in this chain that
                // submits.
                CompanyDatabase.SubmitChanges();
            }
            // Double receipt layout. Its usage and print flags are exactly those of the single A4
            // receipt in the empty-table block; only the file name and designation key differ. On
            // a database that already has templates but lacks this file, it is added the next time
            // this method runs.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4DoubleReceiptForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4DoubleReceiptForBlankPaper"),
                    Filename = "A4DoubleReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // File names ending in .w4r belong to the POS layouts in this method, while the A4, A5
            // and Ticket layouts end in .rpx. The code treats both kinds the same way and stores
            // only the name. This layout is offered for customer and POS documents only, with
            // every detail print flag on and transport information left unassigned.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericDocument40columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericDocument40ColumnsW4R"),
                    Filename = "POSGenericDocument40columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Same flags as the 40-column POS layout above. The two rows differ only in Filename
            // and Designation key.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericDocument35columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericDocument35ColumnsW4R"),
                    Filename = "POSGenericDocument35columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Full-usage A4 layout: every document kind except budgeting and the two receipt
            // kinds, with all detail print flags and transport information on. The same flag set
            // is used by the first generic A4 document and, below, by the A5, XYZ quantities,
            // without-logo, A5 vertical and phytopharmaceutical layouts.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentWithBatchesForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithBatchesForBlankPaper"),
                    Filename = "A4GenericDocumentWithBatchesForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                // Committed before the next lookup, so the following Filename checks see this row.
                CompanyDatabase.SubmitChanges();
            }

            // Ticket layout: customer, supplier, retail, fabrication and order documents, with POS
            // off. The full-usage A4 layouts, by contrast, include POS. PrintTransportInformation
            // is left unassigned here.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "TicketGenericDocument.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateTicketGenericDocument"),
                    Filename = "TicketGenericDocument.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Same usage flags as the plain ticket layout above. The one print difference is that
            // PrintTransportInformation is set to true.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "TicketGenericDocumentTransport.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateTicketGenericDocumentTransport"),
                    Filename = "TicketGenericDocumentTransport.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // A5 counterpart of the generic A4 document, with the identical full-usage flag set:
            // six document kinds on, receipts and budgeting off, and every print flag on.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5GenericDocumentForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5GenericDocumentForBlankPaper"),
                    Filename = "A5GenericDocumentForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Cash accounting scheme receipt. It carries the same usage and print flags as the A4
            // generic receipt: customer, supplier and both receipt kinds on, and detail remarks,
            // serial numbers and batches off.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4CashAccountingSchemeReceiptForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("A4CashAccountingSchemeReceiptForBlankPaper"),
                    Filename = "A4CashAccountingSchemeReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Double-receipt variant of the cash accounting scheme layout, with flags identical to
            // the single one above.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4CashAccountingSchemeDoubleReceiptForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("A4CashAccountingSchemeDoubleReceiptForBlankPaper"),
                    Filename = "A4CashAccountingSchemeDoubleReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // XYZ quantities layout, again with the full-usage flag set shared by the generic A4
            // and A5 documents.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentWithXYZQuantitiesForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithXYZQuantitiesForBlankPaper"),
                    Filename = "A4GenericDocumentWithXYZQuantitiesForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // A5 transport layout, flag for flag the same as the A4 transport layout: customer,
            // retail and POS documents, with transport information on.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5TransportDocumentForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5TransportDocumentForBlankPaper"),
                    Filename = "A5TransportDocumentForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // A5 receipt with the same flags as the A4 generic receipt.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5GenericReceiptForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5GenericReceiptForBlankPaper"),
                    Filename = "A5GenericReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // POS layout with totals, 40 columns. Its flags match the plain 40-column POS layout:
            // customer and POS documents only, detail print flags on, transport information
            // unassigned.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericDocumentWithTotals40columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericDocumentWithTotals40ColumnsW4R"),
                    Filename = "POSGenericDocumentWithTotals40columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // 35-column counterpart of the totals layout above, with the same flags.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericDocumentWithTotals35columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericDocumentWithTotals35ColumnsW4R"),
                    Filename = "POSGenericDocumentWithTotals35columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Without-logo A4 document, using the full-usage flag set.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentWithoutLogoForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithoutLogoForBlankPaper"),
                    Filename = "A4GenericDocumentWithoutLogoForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Vertical A5 document, using the full-usage flag set.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5GenericDocumentForBlankPaperVertical.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5GenericDocumentForBlankPaperVertical"),
                    Filename = "A5GenericDocumentForBlankPaperVertical.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Vertical A5 transport layout, with the same flags as the other transport layouts:
            // customer, retail and POS only.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5TransportDocumentForBlankPaperVertical.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5TransportDocumentForBlankPaperVertical"),
                    Filename = "A5TransportDocumentForBlankPaperVertical.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Vertical A5 receipt with the standard receipt flags.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A5GenericReceiptForBlankPaperVertical.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA5GenericReceiptForBlankPaperVertical"),
                    Filename = "A5GenericReceiptForBlankPaperVertical.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Receipt layout whose flags are identical to the A4 generic receipt, including
            // PrintDocumentDetailRemarks set to false.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericReceiptForBlankPaperWithRemarks.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericReceiptForBlankPaperWithRemarks"),
                    Filename = "A4GenericReceiptForBlankPaperWithRemarks.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = true,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Wider-designation variant of the document-with-receipt layout. It keeps that
            // layout's flags: fabrication and both receipt kinds off, and every other document
            // kind on apart from budgeting.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentWithReceiptForBlankPaperWithWiderDesignation.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithReceiptForBlankPaperWithWiderDesignation"),
                    Filename = "A4GenericDocumentWithReceiptForBlankPaperWithWiderDesignation.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Document with A4 receipt, using the same flags as the two document-with-receipt
            // layouts above.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentWithA4ReceiptForBlankPaper.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentWithA4ReceiptForBlankPaper"),
                    Filename = "A4GenericDocumentWithA4ReceiptForBlankPaper.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Among the POS layouts, the bill layouts are the first inline ones to set every print
            // flag to false, with PrintTransportInformation assigned explicitly. This block and
            // the 35-column bill are also the only inline blocks that assign
            // RelatedDocumentsShowDocumentTypeDesignation; every other block leaves it at the
            // entity default.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericBillDocument40columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericBillDocument40columnsW4R"),
                    Filename = "POSGenericBillDocument40columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers =false,
                    PrintDocumentDetailBatches=false,
                    PrintTransportInformation = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    RelatedDocumentsShowDocumentTypeDesignation = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // 35-column bill, identical to the 40-column bill in every assigned property except
            // Filename and Designation.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericBillDocument35columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericBillDocument35columnsW4R"),
                    Filename = "POSGenericBillDocument35columns.w4r",                    
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    PrintTransportInformation = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    RelatedDocumentsShowDocumentTypeDesignation = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Payment order layout: offered only for supplier and retail documents. Customer is
            // off here, and among the inline blocks only the budgeting layout also sets it off.
            // All print flags are false.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericPaymentOrder.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericPaymentOrder"),
                    Filename = "A4GenericPaymentOrder.rpx",
                    UsableOnCustomerDocuments = false,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers =false,
                    PrintDocumentDetailBatches = false,
                    PrintTransportInformation = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // Budgeting layout. It is the only inline block where UsableOnBudgetingDocuments is
            // true and every other UsableOn flag is false, so it is offered only for budgeting
            // documents. It is also the only inline block stored with PrintComponents Never; every
            // other inline block uses Always. The enum is cast to byte to match the property type.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentForBlankPaperBudgeting.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentForBlankPaperBudgeting"),
                    Filename = "A4GenericDocumentForBlankPaperBudgeting.rpx",
                    UsableOnCustomerDocuments = false,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers =false,
                    PrintDocumentDetailBatches = false,
                    PrintTransportInformation = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = true,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Never
                });
                CompanyDatabase.SubmitChanges();
            }

            // Phytopharmaceutical A4 document, again with the full-usage flag set.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericDocumentForBlankPaperPhytopharmaceutical.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericDocumentForBlankPaperPhytopharmaceutical"),
                    Filename = "A4GenericDocumentForBlankPaperPhytopharmaceutical.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = true,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = true,
                    UsableOnOrderDocuments = true,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    PrintTransportInformation = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // POS check layout, 40 columns. It has the same flags as the plain POS document
            // layouts, so the detail print flags are on, unlike the bill layouts.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericCheckDocument40columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericCheckDocument40ColumnsW4R"),
                    Filename = "POSGenericCheckDocument40columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }
            // 35-column check layout, identical in flags to the 40-column one.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "POSGenericCheckDocument35columns.w4r").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplatePOSGenericCheckDocument35ColumnsW4R"),
                    Filename = "POSGenericCheckDocument35columns.w4r",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = false,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = true,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = false,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = true,
                    PrintDocumentDetailSerialNumbers = true,
                    PrintDocumentDetailBatches = true,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
                CompanyDatabase.SubmitChanges();
            }

            // Receipt with tax totals. It is the one receipt layout offered for retail receipts
            // but not for POS receipts; every other receipt layout here turns on both.
            if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == "A4GenericReceiptForBlankPaperWithTaxTotals.rpx").Any())
            {
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate()
                {
                    IsActive = true,
                    Designation = Resource.GetString("ReportTemplateA4GenericReceiptForBlankPaperWithTaxTotals"),
                    Filename = "A4GenericReceiptForBlankPaperWithTaxTotals.rpx",
                    UsableOnCustomerDocuments = true,
                    UsableOnSupplierDocuments = true,
                    UsableOnRetailDocuments = false,
                    UsableOnPOSDocuments = false,
                    UsableOnFabricationDocuments = false,
                    UsableOnOrderDocuments = false,
                    UsableOnRetailReceiptDocuments = true,
                    UsableOnPOSReceiptDocuments = false,
                    PrintBackgroundColor = true,
                    PrintDocumentDetailRemarks = false,
                    PrintDocumentDetailSerialNumbers = false,
                    PrintDocumentDetailBatches = false,
                    GroupedByFamilies = false,
                    UsableOnBudgetingDocuments = false,
                    PrintComponents = (byte)eReportTemplatePrintComponents.Always
                });
            }

            // The remaining layouts go through AddReportTemplate. Each call passes the file name,
            // an empty string, fourteen booleans in a fixed order, and DefinedByArticle as the
            // print-components value instead of the Always that almost every inline block uses.
            // The two bill calls pass false in the tenth to twelfth boolean positions.
            AddReportTemplate("POSGenericBillDocument42columns.w4r", "", true, false, false, true, false, false, false, false, false
           , false, false, false, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // 48-column bill, with the same arguments as the 42-column bill apart from the file
            // name.
            AddReportTemplate("POSGenericBillDocument48columns.w4r", "", true, false, false, true, false, false, false, false, false
           , false, false, false, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // The check calls differ from the bill calls above only in the tenth to twelfth
            // booleans, which are true here.
            AddReportTemplate("POSGenericCheckDocument42columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // 48-column check, with the same arguments as the 42-column check.
            AddReportTemplate("POSGenericCheckDocument48columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // Totals layouts use the same argument pattern as the check calls: true in the first
            // and fourth positions and in the tenth to twelfth.
            AddReportTemplate("POSGenericDocumentWithTotals42columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // 48-column totals layout, with the same arguments as the 42-column one.
            AddReportTemplate("POSGenericDocumentWithTotals48columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // Totals-with-line-discounts layouts repeat the check and totals argument pattern.
            // Only the file name differs.
            AddReportTemplate("POSGenericDocumentWithTotalsAndLineDiscounts42columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // 48-column line-discounts variant, with the same arguments as the 42-column one.
            AddReportTemplate("POSGenericDocumentWithTotalsAndLineDiscounts48columns.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
            // 40-column layout with informative taxes. It uses the same argument pattern as the
            // other POS calls that pass true in the tenth to twelfth positions.
            AddReportTemplate("POSGenericDocument40columnsWithInformativeTaxes.w4r", "", true, false, false, true, false, false, false, false, false
           , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);

            // The only AddReportTemplate call whose leading booleans differ from the POS pattern.
            // It passes true in positions one to six and nine, whereas every POS call above passes
            // true only in positions one and four. Its remaining arguments match the check and
            // totals calls.
            AddReportTemplate("A4GenericDocumentForBlankPaperWithElectronicPayment.rpx", "", true, true, true, true, true, true, false, false, true
            , true, true, true, false, false, eReportTemplatePrintComponents.DefinedByArticle);
        }
    }
}
