namespace Web.Resources
{
    internal partial class PT_pt
    {
        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyCloseTill
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyCloseTill", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyCompleteEmpty
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyCompleteEmpty", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyGiveChange
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyGiveChange", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyMaintenance
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyMaintenance", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveCash
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveCash", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveStacker
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyRemoveStacker", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogySeeLog
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogySeeLog", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogySetCoinsTo0
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogySetCoinsTo0", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyStatistics
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyStatistics", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyStatus
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCashDrawerMovementCashlogyStatus", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueChangeUser
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueChangeUser", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCheckArticleListStock
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCheckArticleListStock", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCloseAndPrint
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCloseAndPrint", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueClosedDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueClosedDocuments", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueClosedDocumentsAllServicezones
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueClosedDocumentsAllServicezones", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCloseTheDay
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCloseTheDay", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCloseWithoutPrinting
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCloseWithoutPrinting", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueConfiguration
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueConfiguration", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueCreditDocument
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueCreditDocument", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueDescriptives
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueDescriptives", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueDocumentsOnHold
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueDocumentsOnHold", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueEditButtons
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueEditButtons", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueEditSystem
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueEditSystem", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueExtras
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueExtras", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueFamiliesReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueFamiliesReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueFire
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueFire", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueGuest
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueGuest", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueGuestsList
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueGuestsList", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueHolds
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueHolds", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueHoursTotalsReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueHoursTotalsReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueIdiom
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueIdiom", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueLogin
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueLogin", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueLogout
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueLogout", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueOpenCashDrawer
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueOpenCashDrawer", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssuePax
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssuePax", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssuePaymentTypesReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssuePaymentTypesReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssuePreviewDocument
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssuePreviewDocument", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssuePrintersRedirect
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssuePrintersRedirect", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssuePutDocumentOnHold
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssuePutDocumentOnHold", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueReprintDocument
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueReprintDocument", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueSendDOcumentToPMS
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueSendDOcumentToPMS", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueSendOrder
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueSendOrder", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueSeparator
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueSeparator", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueTerminalCashFlowReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueTerminalCashFlowReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueTerminalExit
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueTerminalExit", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueTotalsByDayReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueTotalsByDayReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueTransferOrder
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueTransferOrder", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsIssueUserTotalsReport
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsIssueUserTotalsReport", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsReturnOfGoods
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsReturnOfGoods", resourceCulture);
            }
        }

        internal static string MenuPOStransactionDocumentsReturnOfGoodsWithoutNumberOfDaysLimit
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionDocumentsReturnOfGoodsWithoutNumberOfDaysLimit", resourceCulture);
            }
        }

        internal static string MenuPOStransactionImportDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuPOStransactionImportDocuments", resourceCulture);
            }
        }

        internal static string MenuPriceType
        {
            get
            {
                return ResourceManager.GetString("MenuPriceType", resourceCulture);
            }
        }

        internal static string MenuReportFileEntitiesGDPRConsent
        {
            get
            {
                return ResourceManager.GetString("MenuReportFileEntitiesGDPRConsent", resourceCulture);
            }
        }

        internal static string MenuReportName
        {
            get
            {
                return ResourceManager.GetString("MenuReportName", resourceCulture);
            }
        }

        internal static string MenuReports
        {
            get
            {
                return ResourceManager.GetString("MenuReports", resourceCulture);
            }
        }

        internal static string MenuReportsFileAreas
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileAreas", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlePrices
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlePrices", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlePromotions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlePromotions", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticles
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticles", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesBatchDevolutions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesBatchDevolutions", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesCostPriceVariation
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesCostPriceVariation", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesIssueNumberDevolutions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesIssueNumberDevolutions", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesIssueNumberExistences
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesIssueNumberExistences", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesMonos
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesMonos", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesMovementsHistory
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesMovementsHistory", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesOrderPoint
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesOrderPoint", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesPurchasesSales
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesPurchasesSales", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesStockForecast
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesStockForecast", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesStockRupture
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesStockRupture", resourceCulture);
            }
        }

        internal static string MenuReportsFileArticlesWarehouseLocation
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileArticlesWarehouseLocation", resourceCulture);
            }
        }

        internal static string MenuReportsFileCurrencies
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileCurrencies", resourceCulture);
            }
        }

        internal static string MenuReportsFileDimensions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileDimensions", resourceCulture);
            }
        }

        internal static string MenuReportsFileDiscountPolicies
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileDiscountPolicies", resourceCulture);
            }
        }

        internal static string MenuReportsFileDocumentsType
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileDocumentsType", resourceCulture);
            }
        }

        internal static string MenuReportsFileEntities
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileEntities", resourceCulture);
            }
        }

        internal static string MenuReportsFileEntitiesBalance
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileEntitiesBalance", resourceCulture);
            }
        }

        internal static string MenuReportsFileEntitiesDetailed
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileEntitiesDetailed", resourceCulture);
            }
        }

        internal static string MenuReportsFileEntitiesResumed
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileEntitiesResumed", resourceCulture);
            }
        }

        internal static string MenuReportsFileEntityCurrentAccountReport
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileEntityCurrentAccountReport", resourceCulture);
            }
        }

        internal static string MenuReportsFileExistences
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileExistences", resourceCulture);
            }
        }

        internal static string MenuReportsFileExistencesIn
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileExistencesIn", resourceCulture);
            }
        }

        internal static string MenuReportsFileFamilies
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileFamilies", resourceCulture);
            }
        }

        internal static string MenuReportsFileIdioms
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileIdioms", resourceCulture);
            }
        }

        internal static string MenuReportsFileInventory
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileInventory", resourceCulture);
            }
        }

        internal static string MenuReportsFilePaymentConditions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFilePaymentConditions", resourceCulture);
            }
        }

        internal static string MenuReportsFilePreparationCenter
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFilePreparationCenter", resourceCulture);
            }
        }

        internal static string MenuReportsFilePromotions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFilePromotions", resourceCulture);
            }
        }

        internal static string MenuReportsFileSalesPerson
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileSalesPerson", resourceCulture);
            }
        }

        internal static string MenuReportsFileSalesPersonComissions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileSalesPersonComissions", resourceCulture);
            }
        }

        internal static string MenuReportsFileSalesPersonFile
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileSalesPersonFile", resourceCulture);
            }
        }

        internal static string MenuReportsFileServiceZones
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileServiceZones", resourceCulture);
            }
        }

        internal static string MenuReportsFileShippingTypes
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileShippingTypes", resourceCulture);
            }
        }

        internal static string MenuReportsFileTaxes
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileTaxes", resourceCulture);
            }
        }

        internal static string MenuReportsFileUnits
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileUnits", resourceCulture);
            }
        }

        internal static string MenuReportsFileWarehouses
        {
            get
            {
                return ResourceManager.GetString("MenuReportsFileWarehouses", resourceCulture);
            }
        }

        internal static string MenuReportsReportHistory
        {
            get
            {
                return ResourceManager.GetString("MenuReportsReportHistory", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsElectronicPayments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsElectronicPayments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsInventories
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsInventories", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsInventoryInventory
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsInventoryInventory", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsInventoryInventoryDates
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsInventoryInventoryDates", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrders
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrders", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomers
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomers", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersArticleExtracts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersArticleExtracts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersArticleMovements
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersArticleMovements", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersArticleTotals
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersArticleTotals", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersCustomerExtracts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersCustomerExtracts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersIssuedDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersIssuedDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersCustomersTotalsByMonth
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersCustomersTotalsByMonth", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliers
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliers", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersArticleExtracts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersArticleExtracts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersArticleMovements
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersArticleMovements", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersArticleTotals
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersArticleTotals", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersIssuedDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersIssuedDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersSupplierExtracts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersSupplierExtracts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsOrdersSuppliersTotalsByMonth
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsOrdersSuppliersTotalsByMonth", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsProductionControl
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsProductionControl", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsProductionControlComponents
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsProductionControlComponents", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsProductionControlFabrication
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsProductionControlFabrication", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsProductionControlProducts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsProductionControlProducts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchases
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchases", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesArticleMovements
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesArticleMovements", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesArticles
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesArticles", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesArticleTotals
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesArticleTotals", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesBalanceAntiquity
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesBalanceAntiquity", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesDocumentDevolutions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesDocumentDevolutions", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesDocumentRelation
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesDocumentRelation", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesDocumentTaxesMap
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesDocumentTaxesMap", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesIssuedDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesIssuedDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesIssuedReceipts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesIssuedReceipts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesTotalsByDay
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesTotalsByDay", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesTotalsByMonth
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesTotalsByMonth", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesTotalsBySupplier
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesTotalsBySupplier", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsPurchasesTotalsByWarehouse
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsPurchasesTotalsByWarehouse", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSales
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSales", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticleMovements
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticleMovements", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticles
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticles", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticleSalesEvolution
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticleSalesEvolution", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticleTopProfit
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticleTopProfit", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticleTopSales
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticleTopSales", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesArticleTotals
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesArticleTotals", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesAverageDaysByCustomer
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesAverageDaysByCustomer", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesBalanceAntiquity
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesBalanceAntiquity", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCostSales
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCostSales", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerArticles
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerArticles", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerArticlesDimensions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerArticlesDimensions", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerBalance
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerBalance", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerDispatch
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerDispatch", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerFamilies
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerFamilies", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomers
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomers", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesCustomerTopProfit
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesCustomerTopProfit", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesDiscounts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesDiscounts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesDocumentDevolutions
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesDocumentDevolutions", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesDocumentRelation
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesDocumentRelation", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesDocumentTaxesMap
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesDocumentTaxesMap", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesIssuedDocuments
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesIssuedDocuments", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesIssuedReceipts
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesIssuedReceipts", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesPaymentTypes
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesPaymentTypes", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesTopSalesbyFamily
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesTopSalesbyFamily", resourceCulture);
            }
        }

        internal static string MenuReportsTransactionsSalesTotalsByCustomer
        {
            get
            {
                return ResourceManager.GetString("MenuReportsTransactionsSalesTotalsByCustomer", resourceCulture);
            }
        }
    }
}
