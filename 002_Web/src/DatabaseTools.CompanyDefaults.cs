/*
 * Fills an empty company database with default rows: report, request and menu templates, a
 * currency chosen by certification country, a payment type, a warehouse, payment conditions, units
 * and the general configuration. Most methods insert only when their table has no rows at all.
 * AddReportTemplate instead skips a filename that is already present, and the payment type step
 * also fills missing SAFT codes on every call. Designations and codes come from Resource entries,
 * while certification and EDI codes come from CertificationTools and EDI.Codes. The general
 * configuration reads an existing currency and payment type, so those two tables must be seeded
 * before it runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Web;
using DorneTia;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Inserts one active report template unless a row with the same filename already exists,
        /// so repeated calls with one filename add it only once. Every usable-on flag, print option
        /// and grouping flag defaults to false, and printComponents defaults to DefinedByArticle.
        /// The designation is read from Resource by resourceName, or by a key derived from the
        /// filename when resourceName is empty.
        /// </summary>
        void AddReportTemplate(string filename, string resourceName = "", bool usableOnCustomerDocuments = false, bool usableOnSupplierDocuments = false, bool usableOnRetailDocuments = false, bool usableOnPOSDocuments = false, bool usableOnFabricationDocuments = false, bool usableOnOrderDocuments = false, bool usableOnRetailReceiptDocuments = false, bool usableOnPOSReceiptDocuments = false, bool printBackgroundColor = false, bool printDocumentDetailRemarks = false, bool printDocumentDetailSerialNumbers = false, bool printDocumentDetailBatches = false, bool groupedByFamilies = false, bool usableOnBudgetingDocuments = false, eReportTemplatePrintComponents printComponents = eReportTemplatePrintComponents.DefinedByArticle)
        {
            // The filename alone is the identity check. An existing row keeps its current columns
            // even when the arguments passed in differ from them.
            if (!CompanyDatabase.ReportTemplates.Any(rt => rt.Filename == filename))
            {
                // The key is built from the text before the first dot: "Invoice.rpx" gives
                // "ReportTemplateInvoice", and "A.B.rpx" gives "ReportTemplateA". When
                // resourceName is empty, the filename must contain a dot, because IndexOf returns
                // -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
                if (string.IsNullOrEmpty(resourceName))
                    resourceName = "ReportTemplate" + filename.Substring(0, filename.IndexOf("."));

                // The print-components enum is stored as its byte value, so its values must fit in
                // a byte.
                CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate() { IsActive = true, Designation = Resource.GetString(resourceName), Filename = filename, UsableOnCustomerDocuments = usableOnCustomerDocuments, UsableOnSupplierDocuments = usableOnSupplierDocuments, UsableOnRetailDocuments = usableOnRetailDocuments, UsableOnPOSDocuments = usableOnPOSDocuments, UsableOnFabricationDocuments = usableOnFabricationDocuments, UsableOnOrderDocuments = usableOnOrderDocuments, UsableOnRetailReceiptDocuments = usableOnRetailReceiptDocuments, UsableOnPOSReceiptDocuments = usableOnPOSReceiptDocuments, PrintBackgroundColor = printBackgroundColor, PrintDocumentDetailRemarks = printDocumentDetailRemarks, PrintDocumentDetailSerialNumbers = printDocumentDetailSerialNumbers, PrintDocumentDetailBatches = printDocumentDetailBatches, GroupedByFamilies = groupedByFamilies, UsableOnBudgetingDocuments = usableOnBudgetingDocuments, PrintComponents = (byte)printComponents });
                // Committing at once matters because the Any check on the next call queries the
                // database, and a pending uncommitted insert would not be seen by it.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds six request templates when the table is empty. If even one template already
        /// exists, none of these is added, so a single missing default is not restored.
        /// </summary>
        void RequestTemplatesDefaults()
        {
            if (!CompanyDatabase.RequestTemplates.Any())
            {
                // Logging is optional. With LogTools null the seeding still runs, and only the
                // notice naming the table is skipped.
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "RequestTemplate"));

                // The first four rows are flagged for requests and cancelations and not for
                // transfers. The last two are flagged only for transfers, so each template is
                // offered for one kind of operation.
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplate35columns"), Filename = "Requests35columns.w4r", UsableOnRequests = true, UsableOnCancelations = true, UsableOnTransfers = false });
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplate35columnsDoubleWidth"), Filename = "Requests35columnsDoubleWidth.w4r", UsableOnRequests = true, UsableOnCancelations = true, UsableOnTransfers = false });
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplate40columns"), Filename = "Requests40columns.w4r", UsableOnRequests = true, UsableOnCancelations = true, UsableOnTransfers = false });
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplate40columnsDoubleWidth"), Filename = "Requests40columnsDoubleWidth.w4r", UsableOnRequests = true, UsableOnCancelations = true, UsableOnTransfers = false });
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplateTransfers40columns"), Filename = "Transfers40columns.w4r", UsableOnRequests = false, UsableOnCancelations = false, UsableOnTransfers = true });
                CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate() { IsActive = true, Designation = Resource.GetString("RequestTemplateTransfers35columns"), Filename = "Transfers35columns.w4r", UsableOnRequests = false, UsableOnCancelations = false, UsableOnTransfers = true });
                // All six rows go through one SubmitChanges, which LINQ to SQL wraps in a
                // transaction, so they are written together or not at all.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds one daily and one weekly menu template when the table is empty. Each template is
        /// flagged only for its own period.
        /// </summary>
        void MenuTemplatesDefaults()
        {
            if (!CompanyDatabase.MenuTemplates.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "MenuTemplate"));

                CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate() { IsActive = true, Designation = Resource.GetString("MenuTemplateA4DailyMenuForBlankPaper"), Filename = "A4DailyMenuForBlankPaper.rpx", UsableOnDaily = true, UsableOnWeekly = false });
                CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate() { IsActive = true, Designation = Resource.GetString("MenuTemplateA4WeeklyMenuForBlankPaper"), Filename = "A4WeeklyMenuForBlankPaper.rpx", UsableOnDaily = false, UsableOnWeekly = true });
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds a single active currency when the table is empty. The resource keys are picked by
        /// CompanyCertificationCountry: the AO keys for Angola, the CV keys for Cape Verde and the
        /// DefaultCurrency1 keys for any other country.
        /// </summary>
        void CurrencyDefaults()
        {
            if (!CompanyDatabase.Currencies.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Currency"));

                // The three branches differ only in their resource keys. Sale, purchase and both
                // triangulation prices are 1 in all of them, and article rounding 0.0001 is a
                // finer step than document rounding 0.01, although both use 2 decimals.
                if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola)
                    CompanyDatabase.Currencies.InsertOnSubmit(new Currency()
                    {
                        CurrencyCode = Resource.GetString("DefaultCurrencyAOCurrencyCode"),
                        Designation = Resource.GetString("DefaultCurrencyAODesignation"),
                        IntegerSingular = Resource.GetString("DefaultCurrencyAOIntegerSingular"),
                        IntegerPlural = Resource.GetString("DefaultCurrencyAOIntegerPlural"),
                        DecimalSingular = Resource.GetString("DefaultCurrencyAODecimalSingular"),
                        DecimalPlural = Resource.GetString("DefaultCurrencyAODecimalPlural"),
                        SalePrice = 1M,
                        PurchasePrice = 1M,
                        TriangulationSalePrice = 1M,
                        TriangulationPurchasePrice = 1M,
                        ArticleRounding = 0.0001M,
                        DocumentRounding = 0.01M,
                        ArticleDecimals = 2,
                        DocumentDecimals = 2,
                        IsActive = true,
                        NumberFormatDecimalSeparator = "",
                        NumberFormatGroupSeparator = ""
                    });
                else
                  if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    CompanyDatabase.Currencies.InsertOnSubmit(new Currency()
                    {
                        CurrencyCode = Resource.GetString("DefaultCurrencyCVCurrencyCode"),
                        Designation = Resource.GetString("DefaultCurrencyCVDesignation"),
                        IntegerSingular = Resource.GetString("DefaultCurrencyCVIntegerSingular"),
                        IntegerPlural = Resource.GetString("DefaultCurrencyCVIntegerPlural"),
                        DecimalSingular = Resource.GetString("DefaultCurrencyCVDecimalSingular"),
                        DecimalPlural = Resource.GetString("DefaultCurrencyCVDecimalPlural"),
                        SalePrice = 1M,
                        PurchasePrice = 1M,
                        TriangulationSalePrice = 1M,
                        TriangulationPurchasePrice = 1M,
                        ArticleRounding = 0.0001M,
                        DocumentRounding = 0.01M,
                        ArticleDecimals = 2,
                        DocumentDecimals = 2,
                        IsActive = true,
                        NumberFormatDecimalSeparator = "",
                        NumberFormatGroupSeparator = ""
                    });
                else
                    CompanyDatabase.Currencies.InsertOnSubmit(new Currency()
                    {
                        CurrencyCode = Resource.GetString("DefaultCurrency1CurrencyCode"),
                        Designation = Resource.GetString("DefaultCurrency1Designation"),
                        IntegerSingular = Resource.GetString("DefaultCurrency1IntegerSingular"),
                        IntegerPlural = Resource.GetString("DefaultCurrency1IntegerPlural"),
                        DecimalSingular = Resource.GetString("DefaultCurrency1DecimalSingular"),
                        DecimalPlural = Resource.GetString("DefaultCurrency1DecimalPlural"),
                        SalePrice = 1M,
                        PurchasePrice = 1M,
                        TriangulationSalePrice = 1M,
                        TriangulationPurchasePrice = 1M,
                        ArticleRounding = 0.0001M,
                        DocumentRounding = 0.01M,
                        ArticleDecimals = 2,
                        DocumentDecimals = 2,
                        IsActive = true,
                        NumberFormatDecimalSeparator = "",
                        NumberFormatGroupSeparator = ""
                    });

                // The CurrencyCode committed here is what
                // CompanyDatabaseGeneralConfigurationDefaults later searches for, using the code
                // from CertificationTools.GetLocalCurrencyCode. If the resource text differs from
                // that code, the lookup there finds no match.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Runs two independent steps. First it seeds one default payment type when the table is
        /// empty. Then, on every call, it gives a SAFTCode to each payment type whose code is null.
        /// </summary>
        void PaymentTypeDefaults()
        {
            if (!CompanyDatabase.PaymentTypes.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "PaymentType"));

                // The default row has no commission and a Limit of 0, allows exchange, does not
                // cash out and asks for no remarks. Its CVCode is looked up from the same resource
                // designation, and LastChangeDate records the local time of seeding.
                PaymentType paymentType = new PaymentType()
                {
                    Designation = Resource.GetString("DefaultPaymentType1Designation"),
                    AfectTurnover = true,
                    IsActive = true,
                    AskRemarks = false,
                    CurrentAccountTransferType = 0,
                    CurrentAccountTransactionType = "N",
                    Limit = 0M,
                    CommissionPercentage = 0,
                    PrintCheque = false,
                    AllowExchange = true,
                    CashOut = false,
                    SAFTCode = "NU",
                    LastChangeDate = DateTime.Now,
                    CVCode = CertificationTools.GetPaymentTypeCVCodeFromDesignation(Resource, Resource.GetString("DefaultPaymentType1Designation"))
                };

                // The new row is committed before the SAFT repair below runs. Because its SAFTCode
                // is already set, the null-code query does not match it.
                CompanyDatabase.PaymentTypes.InsertOnSubmit(paymentType);
                CompanyDatabase.SubmitChanges();
            }

            // The query is deferred: Any runs it once to test for rows, and the foreach runs it
            // again to load them. The null test matches only NULL, so a row set to an empty string
            // below is not selected on later calls, and each row is repaired only once.
            var paymentTypesWithNoSAFTCode = CompanyDatabase.PaymentTypes.Where(pt => pt.SAFTCode == null);
            if (paymentTypesWithNoSAFTCode.Any())
            {
                foreach (PaymentType paymentType in paymentTypesWithNoSAFTCode)
                {
                    // A row whose designation equals the resource text for the default designation
                    // key gets the same code as the seeded default. Every other null-code row gets
                    // an empty string, including a renamed default.
                    if (paymentType.Designation == Resource.GetString("DefaultPaymentType1Designation"))
                        paymentType.SAFTCode = "NU";   //Numerário
                    else
                        paymentType.SAFTCode = "";
                }
                // A single SubmitChanges saves every change tracked during the loop.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds one active warehouse when the warehouse table is empty. Its code, designation and
        /// suffix all come from resource entries, and the code is read through Resource.GetByte.
        /// </summary>
        void WarehouseDefaults()
        {
            if (!CompanyDatabase.Warehouses.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Warehouse"));

                Warehouse warehouse = new Warehouse();

                warehouse.WarehouseCode = Resource.GetByte("DefaultWarehouseWarehouseCode");
                warehouse.Designation = Resource.GetString("DefaultWarehouseDesignation");
                warehouse.Suffix = Resource.GetString("DefaultWarehouseSuffix");
                warehouse.IsActive = true;

                CompanyDatabase.Warehouses.InsertOnSubmit(warehouse);
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds three active payment conditions when the table is empty. For each condition, the
        /// code, designation, credit days and commercial discount percentage come from numbered
        /// resource keys, read as string, Int32 and float.
        /// </summary>
        void PaymentConditionDefaults()
        {
            if (!CompanyDatabase.PaymentConditions.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "PaymentCondition"));

                PaymentCondition paymentCondition = new PaymentCondition();
                paymentCondition.PaymentConditionCode = Resource.GetString("DefaultPaymentCondition1PaymentConditionCode");
                paymentCondition.Designation = Resource.GetString("DefaultPaymentCondition1Designation");
                paymentCondition.CreditDays = Resource.GetInt32("DefaultPaymentCondition1CreditDays");
                paymentCondition.CommercialDiscountPercentage = Resource.GetFloat("DefaultPaymentCondition1CommercialDiscountPercentage");
                paymentCondition.IsActive = true;

                CompanyDatabase.PaymentConditions.InsertOnSubmit(paymentCondition);

                // Reassigning the variable does not touch the condition already queued, because
                // InsertOnSubmit keeps its own reference to that object. All three objects are
                // therefore inserted.
                paymentCondition = new PaymentCondition();
                paymentCondition.PaymentConditionCode = Resource.GetString("DefaultPaymentCondition2PaymentConditionCode");
                paymentCondition.Designation = Resource.GetString("DefaultPaymentCondition2Designation");
                paymentCondition.CreditDays = Resource.GetInt32("DefaultPaymentCondition2CreditDays");
                paymentCondition.CommercialDiscountPercentage = Resource.GetFloat("DefaultPaymentCondition2CommercialDiscountPercentage");
                paymentCondition.IsActive = true;

                CompanyDatabase.PaymentConditions.InsertOnSubmit(paymentCondition);

                paymentCondition = new PaymentCondition();
                paymentCondition.PaymentConditionCode = Resource.GetString("DefaultPaymentCondition3PaymentConditionCode");
                paymentCondition.Designation = Resource.GetString("DefaultPaymentCondition3Designation");
                paymentCondition.CreditDays = Resource.GetInt32("DefaultPaymentCondition3CreditDays");
                paymentCondition.CommercialDiscountPercentage = Resource.GetFloat("DefaultPaymentCondition3CommercialDiscountPercentage");
                paymentCondition.IsActive = true;

                CompanyDatabase.PaymentConditions.InsertOnSubmit(paymentCondition);
                
                // This single SubmitChanges writes all three conditions together.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Seeds six active units when the table is empty, one per unit type: Amount, Volume,
        /// Weight, Time, Length and Space. Each unit starts with ConversionFactor and AbsoluteValue
        /// of 1. Its EDICode and CVCode are derived from the unit code, an empty second argument
        /// and the unit type.
        /// </summary>
        void UnitDefaults()
        {
            if (!CompanyDatabase.Units.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Unit"));

                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit1UnitCode"), Designation = Resource.GetString("DefaultUnit1Designation"), UnitType = (byte)eUnitType.Amount, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = false, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit1UnitCode"), "", eUnitType.Amount), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit1UnitCode"), "", eUnitType.Amount )});
                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit2UnitCode"), Designation = Resource.GetString("DefaultUnit2Designation"), UnitType = (byte)eUnitType.Volume, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = false, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit2UnitCode"), "", eUnitType.Volume), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit2UnitCode"), "", eUnitType.Volume) });
                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit3UnitCode"), Designation = Resource.GetString("DefaultUnit3Designation"), UnitType = (byte)eUnitType.Weight, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = false, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit3UnitCode"), "", eUnitType.Weight), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit3UnitCode"), "", eUnitType.Weight) });
                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit4UnitCode"), Designation = Resource.GetString("DefaultUnit4Designation"), UnitType = (byte)eUnitType.Time, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = false, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit4UnitCode"), "", eUnitType.Time), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit4UnitCode"), "", eUnitType.Time) });
                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit5UnitCode"), Designation = Resource.GetString("DefaultUnit5Designation"), UnitType = (byte)eUnitType.Length, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = false, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit5UnitCode"), "", eUnitType.Length), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit5UnitCode"), "", eUnitType.Length) });
                // Only the Space unit sets UseXYZQuantity to true. The other five units leave it
                // false.
                CompanyDatabase.Units.InsertOnSubmit(new Unit() { UnitCode = Resource.GetString("DefaultUnit6UnitCode"), Designation = Resource.GetString("DefaultUnit6Designation"), UnitType = (byte)eUnitType.Space, ConversionFactor = 1, AbsoluteValue = 1, IsActive = true, UseXYZQuantity = true, EDICode = EDI.Codes.GetUnitCode(Resource, Resource.GetString("DefaultUnit6UnitCode"), "", eUnitType.Space), CVCode = CertificationTools.GetUnitCVCode(Resource, Resource.GetString("DefaultUnit6UnitCode"), "", eUnitType.Space) });

                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Creates the general configuration row when the table is empty, so an existing
        /// configuration is never overwritten. It relies on rows already in the database: a
        /// currency with the local code, which CurrencyDefaults can provide, and optionally the
        /// default payment type.
        /// </summary>
        void CompanyDatabaseGeneralConfigurationDefaults()
        {
            if (!CompanyDatabase.GeneralConfigurations.Any())
            {
                if (LogTools != null)
                    LogTools.Add(Web.LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "GeneralConfiguration"));

                // The local currency is chosen by the code CertificationTools returns for the
                // certification country, not by whichever currency happens to exist.
                string localCurrencyCode = CertificationTools.GetLocalCurrencyCode(CompanyCertificationCountry);
                // First throws InvalidOperationException when no currency has that code, which
                // stops the method before anything is inserted. The row it finds becomes both the
                // local and the triangulation currency below.
                Currency localCurrency = CompanyDatabase.Currencies.First(currency => currency.CurrencyCode == localCurrencyCode);

                // The payment type is matched by the resource text of the default designation. If
                // that row was renamed or deleted, FirstOrDefault yields null, and the ?. operator
                // stores DefaultPaymentTypeID as null instead of failing.
                PaymentType paymentType = CompanyDatabase.PaymentTypes.Where(pt => pt.Designation == Resource.GetString("DefaultPaymentType1Designation")).FirstOrDefault();

                decimal defaultPOSPayment1, defaultPOSPayment2, defaultPOSPayment3, defaultPOSPayment4, defaultPOSPayment5, defaultPOSPayment6, defaultPOSPayment7;
                // The certification country supplies seven preset POS payment amounts through out
                // parameters. They fill POSPaymentValue1 to POSPaymentValue7 in that order.
                CertificationTools.SetDefaultPOSPaymentValues(CompanyCertificationCountry, out defaultPOSPayment1, out defaultPOSPayment2, out defaultPOSPayment3, out defaultPOSPayment4, out defaultPOSPayment5, out defaultPOSPayment6, out defaultPOSPayment7);

                GeneralConfiguration generalConfiguration = new GeneralConfiguration()
                {
                    RetailCanLeaveDocumentsOpen = true,
                    SalePriceCalculationRule = (byte)eSalePriceCalculationRule.NetCostPriceWeak,
                    AverageCostPriceCalculationRule = (byte)eAverageCostPriceCalculationRule.Total,
                    MonthsToKeepDocuments = 120,
                    MonthsToKeepEmailLog = 120,
                    AutomaticCustomerBlocking = true,
                    AutomaticCustomerUnblock = false,
                    PriceType = (byte)eDefaultPriceType.Price1,
                    TransactionatedWithNegativeStock = true,
                    AccountStock = true,
                    WarnOnMinimumStock = false,
                    BalanceAntiquity0 = 7,
                    BalanceAntiquity1 = 14,
                    BalanceAntiquity2 = 24,
                    BalanceAntiquity3 = 44,
                    BalanceAntiquity4 = 54,
                    CustomerLimitPercentage = 50,
                    SupplierLimitPercentage = 50,
                    LocalCurrencyID = localCurrency.ID,
                    TriangulationCurrencyID = localCurrency.ID,
                    CustomerOrderWarningType = (byte)eOrderWarningType.NoWarning,
                    SupplierOrderWarningType = (byte)eOrderWarningType.NoWarning,
                    DocumentNumberingType = (byte)eDocumentNumberingType.YearlyNoSuffix,
                    DefaultPaymentTypeID = paymentType?.ID,
                    OutdatedBatchWarningLevel = (byte)eOutdatedBatchWarningLevel.WarnAndLimit,
                    WorksWithRetemptionAtSource = false,
                    DecimalDigitsOnCalculations = (byte)3,
                    RoundingModeOnDocumentsWithPricesWithTaxesExcluded = (byte)eTaxesApplicationRoundingMode.Nearest,
                    RoundingModeOnDocumentsWithPricesWithTaxesIncluded = (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess,
                    WorkingDate = System.DateTime.Today,
                    EndOfDayType = (byte)eGeneralConfigurationEndOfDayType.Automatic,
                    UseHandlingShipCosts = false,
                    UseTaxIncludedHandlingShipCosts = false,
                    HandlingShipCostsAffectCostPrices = false,
                    HandlingShipCostsAffectSalePrices = false,
                    UseEANCodes = false,
                    UseSupplierArticleCodes = false,
                    AskTareQuantity = false,
                    SyncCurrencyArticlePrices = true,
                    POSCanLeaveDocumentsOpen = false,
                    InventoryListOrder = (byte)eInventoryListOrder.ArticleDesignation,
                    CompositionDefaultStockType = (byte)eArticleProductionType.Online,
                    CompositionPriceCostCalculationType = (byte)BusinessFunctions.BFArticle.ePriceCostCalculationType.ComponentsWithVariablePrices,
                    CompositionSalePriceType = (byte)ePriceTypeOnComposition.SalesPrice1,
                    CompositionUpdateProductPrices = true,
                    CompositionUpdateProductPricesType = (byte)eCompositionUpdateProductPricesType.CostAndSalePrices,
                    EmailPreview = false,
                    EmailSMTPServer = "",
                    EmailFromAddress = "",
                    EmailServerTimeout = 60,
                    EmailSMTPServerPort = 25,
                    EmailSMTPRequiresAuthentication = false,
                    EmailSMTPAuthenticationUserName = "",
                    EmailSMTPAuthenticationPassword = "",
                    EmailMessageType = (byte)eEmailMessageType.HTML,
                    DatabaseVersion = string.Format("{0}.{1} ({2})", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build),
                    MaximumEntityDiscountLevel = (byte)15,
                    MaximumArticleDiscountLevel = (byte)15,
                    QuantityNumberOfDecimals = 2,
                    TaxFeeRateChangeArticleUpdateType = (byte)eTaxFeeRateChangeArticleUpdateType.Manual,
                    SendDocumentEmailSubject = Resource.GetString("DefaultSendDocumentEmailSubject"),
                    SendDocumentEmailBody = Resource.GetString("DefaultSendDocumentEmailBody"),
                    LetterLiquidateDocumentsSubject = Resource.GetString("DefaultLetterLiquidateDocumentsSubject"),
                    LetterLiquidateDocumentsBody = Resource.GetString("DefaultLetterLiquidateDocumentsBody"),
                    LetterDocumentsNotLiquidatedSubject = Resource.GetString("DefaultLetterDocumentsNotLiquidatedSubject"),
                    LetterDocumentsNotLiquidatedBody = Resource.GetString("DefaultLetterDocumentsNotLiquidatedBody"),
                    LetterGenericForCustomersSubject = Resource.GetString("DefaultLetterGenericForCustomersSubject"),
                    LetterGenericForCustomersBody = Resource.GetString("DefaultLetterGenericForCustomersBody"),
                    LetterGenericForSuppliersSubject = Resource.GetString("DefaultLetterGenericForSuppliersSubject"),
                    LetterGenericForSuppliersBody = Resource.GetString("DefaultLetterGenericForSuppliersBody"),
                    UndefinedTerminalConfigurationAccess = (byte)eUndefinedTerminalConfigurationAccess.AllowAndCreateAutomatically,
                    EmailDocumentsToEntityContentType = (byte)eEmailDocumentsToEntityContentType.AllCopies,
                    DaysToKeepTemporaryFiles = 15,
                    EntityMustHaveTaxPayerID = true,
                    PrintInformationAboutDocumentSecondPrint = true,
                    EntityIdentificationLegalLimitationsWarningLevel = (byte)eEntityIdentificationLegalLimitationsWarningLevel.Warn,
                    DocumentNumberFormatType = (byte)eDocumentNumberFormatType.OnlyNumber,
                    TATransportURL = CertificationTools.TransportDocumentsDefaultURL,
                    TATransportSendDocuments = false,
                    TAComercialURL = CertificationTools.ComercialDocumentsDefaultURL,
                    TAComercialEmailToReportWarnings = "",
                    TAComercialHoursDelayToSend = 0,
                    TAComercialNumberOfTriesToSend = 10,
                    TAComercialSendDocuments = false,
                    TATransportNumberOfTriesToSend = 3,
                    WarnChangeOnCostPrice = false,
                    WarnChangeOnCostPricePercentage = 1f/100f,
                    UseNotificationSystem = true,
                    WarningTypeForTAComercialEmailToReportWarningsNotWorking = (byte)eWarningType.DangerAlert,
                    WarningTypeForTAAutomaticCommunicationStopped = (byte)eWarningType.DangerAlert,
                    WarningTypeForSettlementsToProcess = (byte)eWarningType.InformationAlert,
                    WarningTypeForSAFTFileToSend = (byte)eWarningType.DangerAlert,
                    WarningTypeForWorkingDateDifferentFromSystemDate = (byte)eWarningType.DangerAlert,
                    DigitsOfDimensionAttributes = (byte)eDimensionAttributesDigitsType.DoubleDigits,
                    CustomContentUsedInCustomerDocuments = Resource.GetString("GeneralConfigurationCustomContentDefaultTitle"),
                    CustomContentUsedInCustomerOrders = Resource.GetString("GeneralConfigurationCustomContentDefaultTitle"),
                    CustomContentUsedInSupplierDocuments = Resource.GetString("GeneralConfigurationCustomContentDefaultTitle"),
                    CustomContentUsedInSupplierOrders = Resource.GetString("GeneralConfigurationCustomContentDefaultTitle"),
                    OnlySendCustomerOrdersByEmailIfAuthorized = false,
                    OnlySendSupplierOrdersByEmailIfAuthorized = false,
                    ShowOnlyAuthorizedCustomerOrdersOnDocuments = false,
                    ShowOnlyAuthorizedSupplierOrdersOnDocuments = false,

                    TradeAgreementWarnUserForCurrentAgreements = true,
                    TradeAgreementWarnUserForPastAgreements = (byte)eWarningType.InformationAlert,
                    TradeAgreementLogVisualizationByUser = true,
                    POSAskForDiscountBeforeBill = false,
                    POSReportsDefaultOnlySAFTDocuments = false,
                    InventoryEditMode = (byte)eInventoryEditMode.Regular,
                    DocumentTotalsRoundingType = (byte)eDocumentTotalsRoundingType.WhenClosingDocument,
                    EndOfDayReportType = (byte)eEndOfDayReportType.Terminal,
                    EndOfDayPrintIndividualReports = false,
                    VisibleSalePrices = (byte)3,
                    ApplyGDPR = CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal,
                    GDPRDaysValidityConsent = 365,
                    POSPaymentValue1 = defaultPOSPayment1,
                    POSPaymentValue2 = defaultPOSPayment2,
                    POSPaymentValue3 = defaultPOSPayment3,
                    POSPaymentValue4 = defaultPOSPayment4,
                    POSPaymentValue5 = defaultPOSPayment5,
                    POSPaymentValue6 = defaultPOSPayment6,
                    POSPaymentValue7 = defaultPOSPayment7,
                    ApplyDiscountOn = (byte)(CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola ? 1 : 0),
                    AdjustQuantitiesBasedOnDoses = true,
                    MaximumSubFamilyLevel = (byte)2,
                    WarningTypeForCertificatesExpiring = (byte)eWarningType.DangerAlert,
                    POSTipDesignationText = Resource.GetString("GeneralConfigurationPOSTipTextDefault"),
                    TASerialsURL = CertificationTools.SerialsDefaultURL,
                    TAComercialv2URL = CertificationTools.ComercialDocumentsv2DefaultURL,
                    TAComercialv2SendDocuments = false,
                    ArticleUpdateSalesPricesWhenChangingCost = true,
                    ImportingTaxFees = (byte)eDocumentImportingTaxFeesProcedure.UseCurrent,
                    ImportingPromotionsProcedure = (byte)eDocumentImportingPromotionsProcedure.UseCurrentPromotions
                };

                // The row is inserted and committed on its own, so it exists only if the currency
                // lookup and the other reads above succeeded.
                CompanyDatabase.GeneralConfigurations.InsertOnSubmit(generalConfiguration);

                CompanyDatabase.SubmitChanges();
            }
        }
    }
}
