-- The company database, second part: it runs after DorneTia.DorneTiaDataContext.CreateDatabase(), which makes a table
-- for every class of the mapping (MCompanies/CompanyEdit, BusinessFunctions/BFCompany). The classes mapped to views get
-- their view in place of that table; then come the unique indexes that the screens rely on, the delete rules of the foreign
-- keys, and the stored procedures that the data context calls. Batches are separated by lines holding only GO.
-- The database is left without a GeneralConfiguration row: on the company's first selection the version check asks
-- for the upgrade, which writes the version and the default rows (DatabaseUpgrade, DatabaseTools.CheckDefaults).
DROP TABLE [dbo].[ViewAccountingInterfaceExportLog]
GO
CREATE VIEW [dbo].[ViewAccountingInterfaceExportLog] AS
SELECT ael.[ID], ael.[OSDateTime], ael.[ApplicationDate], ael.[UserAccountID], ael.[TerminalConfigurationID], ael.[StartDate], ael.[EndDate],
  ael.[ExportContent], ael.[ExportResult], ael.[Filename], ael.[EventLogID], ael.[EmailLogID], ael.[DocumentTypeFromCode], ael.[DocumentTypeToCode],
  ISNULL(ua.[UserLogin], N'') AS [UserLogin], ISNULL(ua.[UserName], N'') AS [UserName], ISNULL(tc.[Code], 0) AS [TerminalConfigurationCode]
FROM [dbo].[AccountingExportLog] ael
  LEFT JOIN [dbo].[UserAccount] ua ON ua.[ID] = ael.[UserAccountID]
  LEFT JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = ael.[TerminalConfigurationID]
GO
DROP TABLE [dbo].[ViewActiveLogin]
GO
CREATE VIEW [dbo].[ViewActiveLogin] AS
SELECT al.[ID], al.[LoginDate], al.[LastActivityDate], ua.[UserLogin], ua.[UserName], ISNULL(ug.[Designation], N'') AS [UserGroupDesignation],
  tc.[Code] AS [TerminalConfigurationCode], al.[IPAddress]
FROM [dbo].[ActiveLogin] al
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = al.[UserAccountID]
  LEFT JOIN [dbo].[UserGroup] ug ON ug.[ID] = ua.[UserGroupID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = al.[TerminalID]
GO
DROP TABLE [dbo].[ViewArticleReturnList]
GO
CREATE VIEW [dbo].[ViewArticleReturnList] AS
SELECT a.[ID] AS [ArticleID], a.[StockUnitID], ast.[WarehouseID], ast.[Current] AS [WarehouseCurrentStock], ae.[EntityID],
  asi.[ArticleIssueNumberID], ain.[ReturnWeek], ain.[ReturnYear], asi.[Current] AS [IssueNumberCurrentStock]
FROM [dbo].[ArticleStock] ast
  INNER JOIN [dbo].[Article] a ON a.[ID] = ast.[ArticleID]
  INNER JOIN [dbo].[ArticleStockByIssueNumber] asi ON asi.[ArticleStockID] = ast.[ID]
  INNER JOIN [dbo].[ArticleIssueNumber] ain ON ain.[ID] = asi.[ArticleIssueNumberID]
  INNER JOIN [dbo].[ArticleEntity] ae ON ae.[ArticleID] = a.[ID] AND ae.[IsPreferedEntity] = 1
GO
DROP TABLE [dbo].[ViewArticleStockList]
GO
CREATE VIEW [dbo].[ViewArticleStockList] AS
SELECT ast.[ArticleID], ast.[WarehouseID], w.[WarehouseCode], w.[Designation] AS [WarehouseDesignation], ast.[Current] AS [WarehouseCurrentStock],
  asi.[ArticleIssueNumberID], ain.[IssueNumber], ain.[ReturnWeek], ain.[ReturnYear], asi.[Current] AS [IssueNumberCurrentStock],
  asb.[ArticleBatchID], ab.[Designation] AS [BatchDesignation], asb.[Current] AS [BatchCurrentStock],
  ast.[ArticleMatrixID], am.[DimensionAttribute1ID], am.[DimensionAttribute2ID], am.[DimensionAttribute3ID], am.[DimensionAttribute4ID], am.[DimensionAttribute5ID],
  ast.[OrderedFromCustomers], ast.[OrderedToSuppliers], ast.[Minimum], ast.[Maximum]
FROM [dbo].[ArticleStock] ast
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = ast.[WarehouseID]
  LEFT JOIN [dbo].[ArticleStockByIssueNumber] asi ON asi.[ArticleStockID] = ast.[ID]
  LEFT JOIN [dbo].[ArticleIssueNumber] ain ON ain.[ID] = asi.[ArticleIssueNumberID]
  LEFT JOIN [dbo].[ArticleStockByBatch] asb ON asb.[ArticleStockID] = ast.[ID]
  LEFT JOIN [dbo].[ArticleBatch] ab ON ab.[ID] = asb.[ArticleBatchID]
  LEFT JOIN [dbo].[ArticleMatrix] am ON am.[ID] = ast.[ArticleMatrixID]
GO
DROP TABLE [dbo].[ViewAuthorizationWaitingOrder]
GO
-- Orders (TransactionType 1) that are not deleted and wait in standby (AuthorizationStatus 0) for authorization.
CREATE VIEW [dbo].[ViewAuthorizationWaitingOrder] AS
SELECT dh.[ID], dh.[DocumentTypeID], dh.[DocumentNumber], dh.[DocumentYear], dh.[DocumentDate], dh.[DocumentCurrencyID], dh.[Total],
  dh.[EntityName], dh.[EntityType], dh.[EntityTaxPayerID], dh.[TransactionType], dh.[AuthorizationStatus], dh.[SourceWarehouseID],
  dh.[TerminalConfigurationID], dh.[DocumentNumberPartNumber], dh.[DocumentNumberPartSerial], dh.[DocumentSerialID], dh.[DocumentTypeSAFTCode],
  dh.[EntityID], w.[WarehouseCode], w.[Designation] AS [WarehouseDesignation]
FROM [dbo].[DocumentHeader] dh
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
WHERE dh.[TransactionType] = 1 AND dh.[AuthorizationStatus] = 0 AND dh.[IsDeleted] = 0
GO
DROP TABLE [dbo].[ViewCVDocumentsCommunication]
GO
CREATE VIEW [dbo].[ViewCVDocumentsCommunication] AS
SELECT q.[ID], q.[DocumentHeaderID], dt.[Code] AS [DocumentTypeCode], dt.[Designation] AS [DocumentTypeDesignation], dh.[DocumentDate], dh.[IsDeleted],
  dh.[DocumentNumber], dh.[DocumentNumberPartNumber], dh.[DocumentNumberPartSerial], q.[CommunicationDate], q.[NumberOfRetries], q.[EventLogID],
  dh.[DocumentSerialID], q.[IssueMode] AS [QueueIssueMode], q.[ReasonTypeCode] AS [QueueReasonTypeCode], q.[ReasonTypeDescription] AS [QueueReasonTypeDescription],
  i.[IssueMode] AS [InfoIssueMode], i.[ReasonTypeCode] AS [InfoReasonTypeCode], i.[ReasonTypeDescription] AS [InfoReasonTypeDescription]
FROM [dbo].[DocumentHeaderCVQueue] q
  INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = q.[DocumentHeaderID]
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  LEFT JOIN [dbo].[DocumentHeaderCVInformation] i ON i.[DocumentHeaderID] = q.[DocumentHeaderID]
GO
DROP TABLE [dbo].[viewDigitalArchiveAccountingExports]
GO
-- The digital archive lists: Type is the list's kind (0 entities, 1 documents, 2 electronic documents, 3 SAF-T exports,
-- 4 inventory exports, 6 to 9 report, label, menu and request templates, 10 accounting exports) and ExtraID is "<Type>_<ID>".
CREATE VIEW [dbo].[viewDigitalArchiveAccountingExports] AS
SELECT ael.[ID], ael.[OSDateTime] AS [Date], CONVERT(tinyint, 10) AS [Type], N'10_' + CONVERT(nvarchar(20), ael.[ID]) AS [ExtraID],
  CONVERT(nvarchar(10), ael.[StartDate], 103) + N' - ' + CONVERT(nvarchar(10), ael.[EndDate], 103) AS [Information],
  ael.[Filename], ael.[ContentSizeInBytes] AS [SizeInBytes]
FROM [dbo].[AccountingExportLog] ael
WHERE ael.[FileContent] IS NOT NULL
GO
DROP TABLE [dbo].[viewDigitalArchiveCustomTemplates]
GO
CREATE VIEW [dbo].[viewDigitalArchiveCustomTemplates] AS
SELECT rt.[ID], ISNULL(rt.[LastChangeDate], GETDATE()) AS [Date], CONVERT(tinyint, 6) AS [Type], N'6_' + CONVERT(nvarchar(20), rt.[ID]) AS [ExtraID],
  rt.[Designation] AS [Information], rt.[Filename], rt.[FileSizeInBytes] AS [SizeInBytes]
FROM [dbo].[ReportTemplate] rt WHERE rt.[IsCustom] = 1
UNION ALL
SELECT lt.[ID], ISNULL(lt.[LastChangeDate], GETDATE()), CONVERT(tinyint, 7), N'7_' + CONVERT(nvarchar(20), lt.[ID]), lt.[Designation], lt.[Filename], lt.[FileSizeInBytes]
FROM [dbo].[LabelTemplate] lt WHERE lt.[IsCustom] = 1
UNION ALL
SELECT mt.[ID], ISNULL(mt.[LastChangeDate], GETDATE()), CONVERT(tinyint, 8), N'8_' + CONVERT(nvarchar(20), mt.[ID]), mt.[Designation], mt.[Filename], mt.[FileSizeInBytes]
FROM [dbo].[MenuTemplate] mt WHERE mt.[IsCustom] = 1
UNION ALL
SELECT qt.[ID], ISNULL(qt.[LastChangeDate], GETDATE()), CONVERT(tinyint, 9), N'9_' + CONVERT(nvarchar(20), qt.[ID]), qt.[Designation], qt.[Filename], qt.[FileSizeInBytes]
FROM [dbo].[RequestTemplate] qt WHERE qt.[IsCustom] = 1
GO
DROP TABLE [dbo].[viewDigitalArchiveDocuments]
GO
CREATE VIEW [dbo].[viewDigitalArchiveDocuments] AS
SELECT dhda.[ID], ISNULL(dhda.[CreationDate], dh.[DocumentDate]) AS [Date], CONVERT(tinyint, 1) AS [Type], N'1_' + CONVERT(nvarchar(20), dhda.[ID]) AS [ExtraID],
  ISNULL(dh.[DocumentNumber], N'') + N' - ' + dhda.[Designation] AS [Information], dhda.[Filename], dhda.[FileSizeInBytes] AS [SizeInBytes]
FROM [dbo].[DocumentHeaderDigitalArchive] dhda
  INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = dhda.[DocumentHeaderID]
GO
DROP TABLE [dbo].[viewDigitalArchiveElectronicDocuments]
GO
CREATE VIEW [dbo].[viewDigitalArchiveElectronicDocuments] AS
SELECT edda.[ID], edda.[CreationDate] AS [Date], CONVERT(tinyint, 2) AS [Type], N'2_' + CONVERT(nvarchar(20), edda.[ID]) AS [ExtraID],
  ISNULL(dh.[DocumentNumber], edda.[ExternalIdentification]) AS [Information], edda.[Filename], CONVERT(bigint, edda.[ContentSizeInBytes]) AS [SizeInBytes]
FROM [dbo].[ElectronicDocumentsDigitalArchive] edda
  LEFT JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = edda.[DocumentHeaderID]
GO
DROP TABLE [dbo].[viewDigitalArchiveEntities]
GO
CREATE VIEW [dbo].[viewDigitalArchiveEntities] AS
SELECT eda.[ID], eda.[CreationDate] AS [Date], CONVERT(tinyint, 0) AS [Type], N'0_' + CONVERT(nvarchar(20), eda.[ID]) AS [ExtraID],
  e.[Name] + N' - ' + eda.[Designation] AS [Information], eda.[Filename], eda.[FileSizeInBytes] AS [SizeInBytes]
FROM [dbo].[EntityDigitalArchive] eda
  INNER JOIN [dbo].[Entity] e ON e.[ID] = eda.[EntityID]
GO
DROP TABLE [dbo].[viewDigitalArchiveInventoryExports]
GO
CREATE VIEW [dbo].[viewDigitalArchiveInventoryExports] AS
SELECT iel.[ID], ISNULL(iel.[CreationDate], iel.[OSDateTime]) AS [Date], CONVERT(tinyint, 4) AS [Type], N'4_' + CONVERT(nvarchar(20), iel.[ID]) AS [ExtraID],
  CONVERT(nvarchar(10), iel.[EndDate], 103) AS [Information], iel.[Filename], iel.[FileSizeInBytes] AS [SizeInBytes]
FROM [dbo].[InventoryExportLog] iel
WHERE iel.[IsFileAvailable] = 1
GO
DROP TABLE [dbo].[viewDigitalArchiveSAFTExports]
GO
CREATE VIEW [dbo].[viewDigitalArchiveSAFTExports] AS
SELECT sel.[ID], ISNULL(sel.[CreationDate], sel.[OSDateTime]) AS [Date], CONVERT(tinyint, 3) AS [Type], N'3_' + CONVERT(nvarchar(20), sel.[ID]) AS [ExtraID],
  CONVERT(nvarchar(10), sel.[StartDate], 103) + N' - ' + CONVERT(nvarchar(10), sel.[EndDate], 103) AS [Information],
  sel.[Filename], sel.[FileSizeInBytes] AS [SizeInBytes]
FROM [dbo].[SAFTExportLog] sel
WHERE sel.[IsFileAvailable] = 1
GO
DROP TABLE [dbo].[ViewDocumentIssueList]
GO
-- DocumentStatus: 0 opened, 1 closed, 2 deleted.
CREATE VIEW [dbo].[ViewDocumentIssueList] AS
SELECT dh.[ID], dt.[ID] AS [DocumentTypeID], dt.[Code] AS [DocumenTypeCode], dt.[Designation] AS [DocumentTypeDesignation], dh.[DocumentNumber],
  dh.[DocumentYear], dh.[DocumentDate], c.[CurrencyCode], c.[Designation] AS [CurrencyDesignation], w.[WarehouseCode],
  w.[Designation] AS [WarehouseDesignation], dh.[Total], e.[Code] AS [EntityCode], dh.[EntityName], dh.[EntityType], dh.[EntityTaxPayerID],
  dh.[IsClosed], dh.[IsDeleted], CASE WHEN dh.[IsDeleted] = 1 THEN 2 WHEN dh.[IsClosed] = 1 THEN 1 ELSE 0 END AS [DocumentStatus],
  dh.[TransactionType], dh.[AuthorizationStatus], dh.[SourceWarehouseID], dh.[TerminalConfigurationID], dh.[DocumentNumberPartNumber],
  dh.[DocumentNumberPartSerial], dh.[DocumentSerialID], dh.[DocumentTypeSAFTCode], dh.[TotalWithoutTaxesAfterDiscounts], dh.[FieldToAddPercentage],
  dh.[PercentageToAdd], dh.[IsOrderLiquidated], dh.[EntityID], dh.[DocumentTypeID] AS [DocumentHeaderDocumentTypeID], dt.[IsActive] AS [DocumentTypeIsActive]
FROM [dbo].[DocumentHeader] dh
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  INNER JOIN [dbo].[Currency] c ON c.[ID] = dh.[DocumentCurrencyID]
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
  LEFT JOIN [dbo].[Entity] e ON e.[ID] = dh.[EntityID]
GO
DROP TABLE [dbo].[ViewElectronicTransaction]
GO
-- TransactionType: 0 internal document sent by EDI, 1 internal document sent as PDF, 2 external document, 3 pack acquired.
-- EDI and PDF: credits bought by a pack (positive) or used by a document (-1). LastRequestStatus: the document's last request (0 for the others).
CREATE VIEW [dbo].[ViewElectronicTransaction] AS
SELECT edt.[CreationDate] AS [TransactionDate], 3 AS [TransactionType], CONVERT(int, NULL) AS [DocumentHeaderID], edt.[UserAccountID],
  CONVERT(nvarchar(65), edt.[PackDesignation]) AS [Identification], CONVERT(tinyint, NULL) AS [ElectronicDocumentsType],
  CASE WHEN edt.[PackType] = 0 THEN edt.[Quantity] ELSE 0 END AS [EDI], CASE WHEN edt.[PackType] <> 0 THEN edt.[Quantity] ELSE 0 END AS [PDF], 0 AS [LastRequestStatus]
FROM [dbo].[ElectronicDocumentsTransaction] edt
UNION ALL
SELECT dhei.[LastRequestDate], CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN 0 ELSE 1 END, dh.[ID], dh.[UserAccountID],
  CONVERT(nvarchar(65), dh.[DocumentNumber]), dhei.[ElectronicDocumentsType],
  CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN -1 ELSE 0 END, CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN 0 ELSE -1 END, CONVERT(int, dhei.[LastRequestStatus])
FROM [dbo].[DocumentHeaderElectronicInformation] dhei
  INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = dhei.[DocumentHeaderID]
UNION ALL
SELECT edda.[CreationDate], 2, CONVERT(int, NULL), edda.[UserAccountID], CONVERT(nvarchar(65), edda.[ExternalIdentification]), CONVERT(tinyint, NULL), 0, -1, 0
FROM [dbo].[ElectronicDocumentsDigitalArchive] edda
WHERE edda.[DocumentHeaderID] IS NULL
GO
DROP TABLE [dbo].[ViewEntityAccountWithDocumentReferenceList]
GO
CREATE VIEW [dbo].[ViewEntityAccountWithDocumentReferenceList] AS
SELECT eca.[ID], eca.[EntityID], eca.[DocumentHeaderID], eca.[ValueDate], eca.[Description], eca.[Debit], eca.[Credit], dh.[DocumentNumber] AS [DocumentReference]
FROM [dbo].[EntityCurrentAccount] eca
  LEFT JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = eca.[DocumentHeaderID]
GO
DROP TABLE [dbo].[viewEntityList]
GO
CREATE VIEW [dbo].[viewEntityList] AS
SELECT e.[ID], e.[Code], e.[Name], e.[EntityType], e.[TaxPayerID], e.[PhoneSearch], e.[MobilePhone], e.[IsActive],
  COALESCE(e.[Winmax3CustomerCode], e.[Winmax3SupplierCode]) AS [Winmax3Code]
FROM [dbo].[Entity] e
GO
DROP TABLE [dbo].[ViewGlobalReportDocumentHeader]
GO
CREATE VIEW [dbo].[ViewGlobalReportDocumentHeader] AS
SELECT dh.[ID] AS [DocumentHeaderID], dh.[DocumentTypeID], dt.[Code] AS [DocumentTypeCode], dt.[Designation] AS [DocumentTypeDesignation],
  dh.[DocumentNumber], dh.[DocumentYear], dh.[DocumentDate], dh.[DueDate] AS [DocumentDueDate], dh.[ExpectedPaymentDate] AS [DocumentExpectedPaymentDate],
  ua.[UserLogin] AS [UserCode], dh.[IsClosed], dh.[IsDeleted], w.[WarehouseCode] AS [WarehouseSourceCode], tc.[Code] AS [TerminalCode],
  dh.[EntityID], e.[Code] AS [EntityCode], dh.[EntityName], dh.[EntityAddress], dh.[EntityZipCode], dh.[EntityTaxPayerID], dh.[EntityLocation],
  dh.[EntityPhone], dt.[ReportOperationType], dh.[TransactionType], dh.[EntityType], dh.[ChangeDate], dh.[ClosedDate], dh.[DeliveryDate],
  dh.[TriangulationCurrencyPrice], dh.[IsOrderLiquidated], dh.[Remarks] AS [DocumentHeaderRemarks], dh.[TotalWithoutTaxesBeforeDiscounts],
  dh.[TotalWithTaxesAfterDiscounts], dh.[TotalWithoutTaxesAfterDiscounts], dh.[TotalDiscountsWithoutTaxes], dh.[TotalTaxesApplied],
  dh.[TotalHandlingShippingWithoutTaxes], dh.[TotalLiquidated], dh.[Total], dh.[TotalDocumentDiscountValueWithoutTaxes],
  dh.[TotalRetemptionAtSourceWithoutTaxes], c.[CurrencyCode], c.[Designation] AS [CurrencyDesignation], dh.[DocumentCurrencyID],
  pc.[PaymentConditionCode], st.[ShippingTypeCode], ar.[Designation] AS [AreaDesignation], sp.[SalesPersonCode], sp.[Name] AS [SalesPersonName],
  dh.[InternalType], dh.[DocumentTypeSAFTCode], co.[Code] AS [EntityCountryCode], co.[Designation] AS [EntityCountryDesignation],
  e.[CreditLimit] AS [EntityCreditLimit], e.[TotalDebit] AS [EntityTotalDebit], e.[TotalCredit] AS [EntityTotalCredit],
  e.[DiscountPercentage2] AS [EntityDiscountPercentage2], pc.[Designation] AS [PaymentConditionDesignation], dh.[DocumentNumberPartNumber],
  dh.[DocumentNumberPartSerial], dh.[SourceWarehouseID], dh.[DocumentSerialID], dh.[TerminalConfigurationID], dh.[UnloadAddress],
  dh.[UnloadZipCode], dh.[UnloadLocation], w.[Designation] AS [WarehouseSourceDesignation], dh.[AuthorizationStatus], dh.[TargetWarehouseID],
  dh.[StockTransactionType], dh.[IsPOS], dh.[TotalDiscountsWithTaxes], c.[DocumentDecimals], ar.[AreaCode], dh.[DeletedByUserAccountID],
  dh.[DeletedDate], rcr.[Description] AS [RequestCancelReasonDescription], dh.[ValueDate], dh.[CurrentAccountTransactionType],
  e.[IsActive] AS [EntityIsActive], dh.[POSTipValue]
FROM [dbo].[DocumentHeader] dh
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  INNER JOIN [dbo].[Currency] c ON c.[ID] = dh.[DocumentCurrencyID]
  LEFT JOIN [dbo].[UserAccount] ua ON ua.[ID] = dh.[UserAccountID]
  LEFT JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
  LEFT JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = dh.[TerminalConfigurationID]
  LEFT JOIN [dbo].[Entity] e ON e.[ID] = dh.[EntityID]
  LEFT JOIN [dbo].[Country] co ON co.[ID] = dh.[EntityCountryID]
  LEFT JOIN [dbo].[PaymentCondition] pc ON pc.[ID] = dh.[PaymentConditionID]
  LEFT JOIN [dbo].[ShippingType] st ON st.[ID] = dh.[ShippingTypeID]
  LEFT JOIN [dbo].[Area] ar ON ar.[ID] = dh.[EntityAreaID]
  LEFT JOIN [dbo].[SalesPerson] sp ON sp.[ID] = dh.[SalesPersonID]
  LEFT JOIN [dbo].[RequestCancelReason] rcr ON rcr.[ID] = dh.[RequestCancelReasonID]
GO
DROP TABLE [dbo].[viewInventoryExportLog]
GO
CREATE VIEW [dbo].[viewInventoryExportLog] AS
SELECT iel.[ID], iel.[OSDateTime], iel.[ApplicationDate], iel.[EndDate], iel.[WarehouseFromCode], iel.[WarehouseToCode], iel.[Source], iel.[ExportFormat],
  ISNULL(iel.[Filename], N'') AS [Filename], iel.[IsFileAvailable], iel.[ExportResult], ua.[UserLogin], ua.[UserName], tc.[Code] AS [TerminalConfigurationCode],
  iel.[FiscalYear]
FROM [dbo].[InventoryExportLog] iel
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = iel.[UserAccountID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = iel.[TerminalConfigurationID]
GO
DROP TABLE [dbo].[ViewInventoryList]
GO
CREATE VIEW [dbo].[ViewInventoryList] AS
SELECT ih.[ID], ih.[InventoryDate], ih.[ValueDate], ih.[WarehouseID], w.[WarehouseCode], w.[Designation] AS [WarehouseDesignation]
FROM [dbo].[InventoryHeader] ih
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = ih.[WarehouseID]
GO
DROP TABLE [dbo].[ViewReportDocumentDetail]
GO
CREATE VIEW [dbo].[ViewReportDocumentDetail] AS
SELECT dd.[ID] AS [DocumentDetailID], dd.[DocumentHeaderID], dd.[ArticleID], dh.[EntityID], dd.[FamilyID], dd.[SubFamilyID], dd.[SubSubFamilyID], dd.[UnitID],
  dh.[DocumentTypeID], dt.[Code] AS [DocumenTypeCode], dt.[Designation] AS [DocumentTypeDesignation], dh.[DocumentNumber], dh.[DocumentYear],
  dh.[DocumentDate], c.[CurrencyCode], c.[Designation] AS [CurrencyDesignation], w.[WarehouseCode] AS [WarehouseSourceCode],
  w.[Designation] AS [WarehouseDesignation], dh.[Total], e.[Code] AS [EntityCode], dh.[EntityName], dh.[EntityType], dh.[EntityTaxPayerID],
  dh.[IsClosed], dh.[IsDeleted], dh.[TransactionType], dh.[SourceWarehouseID], dh.[TerminalConfigurationID], dh.[DocumentTypeSAFTCode],
  a.[ArticleCode], ua.[UserLogin], tc.[Code], dt.[ReportOperationType], dd.[IsTare], dh.[DocumentCurrencyID], st.[ShippingTypeCode],
  a.[Designation] AS [ArticleDesignation], dd.[ArticleType], a.[IsActive], f.[FamilyCode], f.[Designation] AS [FamilyDesignation],
  sf.[Code] AS [SubFamilyCode], sf.[Designation] AS [SubFamilyDesignation], ssf.[Code] AS [SubSubFamilyCode], ssf.[Designation] AS [SubSubFamilyDesignation],
  u.[UnitCode], u.[Designation] AS [UnitDesignation], dd.[DiscountPercentage1], dd.[DiscountPercentage2], dt.[Code] AS [DocumentTypeCode],
  dd.[Quantity], dd.[Quantity] * dd.[UnitAbsoluteValue] AS [BaseQuantity], dh.[TriangulationCurrencyPrice], dd.[UnitaryPriceWithoutTaxesAfterDiscounts],
  dd.[TotalWithoutTaxes], sp.[SalesPersonCode], dd.[ArticleIssueNumberID], dd.[ArticleMatrixID], tc.[Code] AS [TerminalCode], dd.[UnitAbsoluteValue],
  u.[BaseUnitID], dd.[TotalWithTaxes], bu.[UnitCode] AS [BaseUnitCode], bu.[Designation] AS [BaseUnitDesignation], ain.[IssueNumber],
  ain.[ReturnWeek] AS [IssueNumberWeek], ain.[ReturnYear] AS [IssueNumberYear], u.[ConversionFactor] AS [UnitConversionFactor],
  dh.[DocumentNumberPartNumber], dh.[DocumentNumberPartSerial], dh.[DocumentSerialID], dd.[ProductionType], dd.[StockTransactionType], dd.[SortOrder],
  dd.[UnitaryPriceWithoutTaxesBeforeDiscounts], dh.[AuthorizationStatus], dh.[DeliveryDate], dd.[DeliveredQuantity],
  dh.[TotalDocumentDiscountValueWithoutTaxes], dd.[DocumentDiscountValueWithoutTaxes], dd.[TotalAppliedTaxes], dh.[TargetWarehouseID],
  dh.[DeletedByUserAccountID], dh.[DeletedDate], rcd.[Description] AS [DocumentDetailRequestCancelReasonDescription],
  rch.[Description] AS [DocumentHeaderRequestCancelReasonDescription], dh.[IsOrderLiquidated], wd.[WarehouseCode] AS [DocumentDetailSourceWarehouseCode],
  dd.[InternalType] AS [DocumentDetailInternalType], dd.[SubSubSubFamilyID], sssf.[Code] AS [SubSubSubFamilyCode],
  sssf.[Designation] AS [SubSubSubFamilyDesignation], dd.[IsDescriptive]
FROM [dbo].[DocumentDetail] dd
  INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = dd.[DocumentHeaderID]
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  INNER JOIN [dbo].[Currency] c ON c.[ID] = dh.[DocumentCurrencyID]
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = dh.[UserAccountID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = dh.[TerminalConfigurationID]
  INNER JOIN [dbo].[Article] a ON a.[ID] = dd.[ArticleID]
  INNER JOIN [dbo].[Family] f ON f.[ID] = dd.[FamilyID]
  INNER JOIN [dbo].[Unit] u ON u.[ID] = dd.[UnitID]
  LEFT JOIN [dbo].[Unit] bu ON bu.[ID] = u.[BaseUnitID]
  LEFT JOIN [dbo].[SubFamily] sf ON sf.[ID] = dd.[SubFamilyID]
  LEFT JOIN [dbo].[SubSubFamily] ssf ON ssf.[ID] = dd.[SubSubFamilyID]
  LEFT JOIN [dbo].[SubSubSubFamily] sssf ON sssf.[ID] = dd.[SubSubSubFamilyID]
  LEFT JOIN [dbo].[Entity] e ON e.[ID] = dh.[EntityID]
  LEFT JOIN [dbo].[ShippingType] st ON st.[ID] = dh.[ShippingTypeID]
  LEFT JOIN [dbo].[SalesPerson] sp ON sp.[ID] = dh.[SalesPersonID]
  LEFT JOIN [dbo].[ArticleIssueNumber] ain ON ain.[ID] = dd.[ArticleIssueNumberID]
  LEFT JOIN [dbo].[Warehouse] wd ON wd.[ID] = dd.[SourceWarehouseID]
  LEFT JOIN [dbo].[RequestCancelReason] rcd ON rcd.[ID] = dd.[RequestCancelReasonID]
  LEFT JOIN [dbo].[RequestCancelReason] rch ON rch.[ID] = dh.[RequestCancelReasonID]
GO
DROP TABLE [dbo].[ViewReportDocumentDetailComposition]
GO
-- One row per component of a composed article on a document line; the article, family and unit columns are the component's.
CREATE VIEW [dbo].[ViewReportDocumentDetailComposition] AS
SELECT ddc.[ID], ddc.[ArticleID], ddc.[ArticleType], ddc.[Designation] AS [ArticleDesignation], a.[ArticleCode], f.[FamilyCode],
  f.[Designation] AS [FamilyDesignation], sf.[Code] AS [SubFamilyCode], sf.[Designation] AS [SubFamilyDesignation], ssf.[Code] AS [SubSubFamilyCode],
  ssf.[Designation] AS [SubSubFamilyDesignation], u.[UnitCode], ddc.[Quantity], ddc.[UnitAbsoluteValue], ddc.[ParentTotalQuantity], ddc.[TotalWithoutTaxes],
  ddc.[UnitaryPriceWithoutTaxes], ddc.[DocumentDetailID], ddc.[ParentDocumentDetailCompositionID], bu.[UnitCode] AS [BaseUnitCode],
  bu.[Designation] AS [BaseUnitDesignation], u.[Designation] AS [UnitDesignation], u.[BaseUnitID], ddc.[ArticleComponentID], ddc.[SourceWarehouseID],
  ddc.[UnitID], sssf.[Code] AS [SubSubSubFamilyCode], sssf.[Designation] AS [SubSubSubFamilyDesignation], ddc.[ProductionType],
  CONVERT(decimal(18,6), dd.[DiscountPercentage1]) AS [DiscountPercentage1], CONVERT(decimal(18,6), dd.[DiscountPercentage2]) AS [DiscountPercentage2]
FROM [dbo].[DocumentDetailComposition] ddc
  INNER JOIN [dbo].[DocumentDetail] dd ON dd.[ID] = ddc.[DocumentDetailID]
  INNER JOIN [dbo].[Article] a ON a.[ID] = ddc.[ArticleComponentID]
  INNER JOIN [dbo].[Family] f ON f.[ID] = ddc.[FamilyID]
  INNER JOIN [dbo].[Unit] u ON u.[ID] = ddc.[UnitID]
  LEFT JOIN [dbo].[Unit] bu ON bu.[ID] = u.[BaseUnitID]
  LEFT JOIN [dbo].[SubFamily] sf ON sf.[ID] = ddc.[SubFamilyID]
  LEFT JOIN [dbo].[SubSubFamily] ssf ON ssf.[ID] = ddc.[SubSubFamilyID]
  LEFT JOIN [dbo].[SubSubSubFamily] sssf ON sssf.[ID] = ddc.[SubSubSubFamilyID]
GO
DROP TABLE [dbo].[ViewReportDocumentHeader]
GO
-- One row per document and tax of its tax summary (a document without taxes gives one row with empty tax columns).
CREATE VIEW [dbo].[ViewReportDocumentHeader] AS
SELECT dh.[ID] AS [DocumentHeaderID], dt.[Code] AS [DocumentTypeCode], dt.[Designation] AS [DocumentTypeDesignation], dh.[DocumentNumber],
  dh.[DocumentYear], dh.[DocumentDate], dh.[DueDate] AS [DocumentDueDate], dh.[ExpectedPaymentDate] AS [DocumentExpectedPaymentDate],
  ua.[UserLogin] AS [UserCode], dh.[IsClosed], dh.[IsDeleted], w.[WarehouseCode] AS [WarehouseSourceCode], tc.[Code] AS [TerminalCode],
  dh.[EntityID], e.[Code] AS [EntityCode], dh.[EntityName], dh.[EntityAddress], dh.[EntityZipCode], dh.[EntityTaxPayerID], dh.[EntityLocation],
  dh.[EntityPhone], dt.[ReportOperationType], dh.[TransactionType], dh.[EntityType], dh.[ChangeDate], dh.[ClosedDate], dh.[DeliveryDate],
  dh.[TriangulationCurrencyPrice], dh.[IsOrderLiquidated], dh.[Remarks] AS [DocumentHeaderRemarks], dh.[TotalWithoutTaxesBeforeDiscounts],
  dh.[TotalWithTaxesAfterDiscounts], dh.[TotalWithoutTaxesAfterDiscounts], dh.[TotalDiscountsWithoutTaxes], dh.[TotalTaxesApplied],
  dh.[TotalHandlingShippingWithoutTaxes], dh.[TotalLiquidated], dh.[Total], dh.[TotalDocumentDiscountValueWithoutTaxes],
  dh.[TotalRetemptionAtSourceWithoutTaxes], c.[CurrencyCode], c.[Designation] AS [CurrencyDesignation], dh.[DocumentCurrencyID],
  pc.[PaymentConditionCode], st.[ShippingTypeCode], htf.[TaxBehavior] AS [DocumentTaxFeeBehavior], htf.[TaxFeeID] AS [DocumentTaxFeeID],
  htf.[FixedAmount] AS [DocumentTaxFeeFixedAmount], htf.[Type] AS [DocumentTaxFeeType], htf.[Percentage] AS [DocumentTaxFeePercentage],
  htf.[TotalAffected] AS [DocumentTaxFeeTotalAffected], htf.[Total] AS [DocumentTaxFeeTotal], tf.[Designation] AS [DocumentTaxFeeDesignation],
  dh.[DocumentTypeID], ar.[AreaCode], ar.[Designation] AS [AreaDesignation], sp.[SalesPersonCode], sp.[Name] AS [SalesPersonName], dh.[InternalType],
  dh.[DocumentTypeSAFTCode], co.[Code] AS [EntityCountryCode], co.[Designation] AS [EntityCountryDesignation], e.[CreditLimit] AS [EntityCreditLimit],
  e.[TotalDebit] AS [EntityTotalDebit], e.[TotalCredit] AS [EntityTotalCredit], htf.[TaxExemptionReasonID] AS [DocumentTaxFeeTaxExemptionReasonID],
  tf.[ApplyOrder] AS [TaxFeeApplyOrder], ter.[SAFTCode] AS [DocumentTaxFeeTaxExemptionReasonSAFTCode],
  ter.[Designation] AS [DocumentTaxFeeTaxExemptionReasonDesignation], dh.[UseCashAccountingScheme], e.[DiscountPercentage1] AS [EntityDiscountPercentage1],
  e.[DiscountPercentage2] AS [EntityDiscountPercentage2], pc.[Designation] AS [PaymentConditionDesignation], dh.[DocumentNumberPartNumber],
  dh.[DocumentNumberPartSerial], dh.[SourceWarehouseID], dh.[DocumentSerialID], dh.[TerminalConfigurationID], dh.[UnloadAddress], dh.[UnloadZipCode],
  dh.[UnloadLocation], w.[Designation] AS [WarehouseSourceDesignation], dh.[AuthorizationStatus], dh.[TargetWarehouseID], dh.[StockTransactionType],
  dh.[IsPOS], dh.[TotalDiscountsWithTaxes], c.[DocumentDecimals], dh.[TotalTaxesExempted], dh.[TotalTaxesReverted], dh.[DeletedByUserAccountID],
  dh.[DeletedDate], rcr.[Description] AS [RequestCancelReasonDescription]
FROM [dbo].[DocumentHeader] dh
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  INNER JOIN [dbo].[Currency] c ON c.[ID] = dh.[DocumentCurrencyID]
  LEFT JOIN [dbo].[UserAccount] ua ON ua.[ID] = dh.[UserAccountID]
  LEFT JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
  LEFT JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = dh.[TerminalConfigurationID]
  LEFT JOIN [dbo].[Entity] e ON e.[ID] = dh.[EntityID]
  LEFT JOIN [dbo].[Country] co ON co.[ID] = dh.[EntityCountryID]
  LEFT JOIN [dbo].[PaymentCondition] pc ON pc.[ID] = dh.[PaymentConditionID]
  LEFT JOIN [dbo].[ShippingType] st ON st.[ID] = dh.[ShippingTypeID]
  LEFT JOIN [dbo].[Area] ar ON ar.[ID] = dh.[EntityAreaID]
  LEFT JOIN [dbo].[SalesPerson] sp ON sp.[ID] = dh.[SalesPersonID]
  LEFT JOIN [dbo].[RequestCancelReason] rcr ON rcr.[ID] = dh.[RequestCancelReasonID]
  LEFT JOIN [dbo].[DocumentHeaderTotalTaxesFee] htf ON htf.[DocumentHeaderID] = dh.[ID]
  LEFT JOIN [dbo].[TaxFee] tf ON tf.[ID] = htf.[TaxFeeID]
  LEFT JOIN [dbo].[TaxExemptionReason] ter ON ter.[ID] = htf.[TaxExemptionReasonID]
GO
DROP TABLE [dbo].[viewReportHistory]
GO
CREATE VIEW [dbo].[viewReportHistory] AS
SELECT rh.[ID], rh.[ReportDate], rh.[Designation], ISNULL(rh.[TemporaryFilename], N'') AS [TemporaryFilename], rh.[InProgress], rh.[UserAccountID],
  rh.[TerminalConfigurationID], tc.[Code] AS [TerminalConfigurationCode], tc.[Designation] AS [TerminalConfigurationDesignation], ua.[UserLogin], ua.[UserName]
FROM [dbo].[ReportHistory] rh
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = rh.[UserAccountID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = rh.[TerminalConfigurationID]
GO
DROP TABLE [dbo].[ViewReportInventoryDetail]
GO
CREATE VIEW [dbo].[ViewReportInventoryDetail] AS
SELECT idt.[ID] AS [InventoryDetailID], idt.[ArticleID], a.[ArticleCode], a.[Designation] AS [ArticleDesignation], a.[IsActive], a.[ShortDesignation],
  a.[StockUnitID], u.[UnitCode], u.[ConversionFactor], idt.[ArticleType], idt.[ArticleMatrixID], f.[FamilyCode], f.[Designation] AS [FamilyDesignation],
  sf.[Code] AS [SubFamilyCode], sf.[Designation] AS [SubFamilyDesignation], ssf.[Code] AS [SubSubFamilyCode], ssf.[Designation] AS [SubSubFamilyDesignation],
  idt.[UnitAbsoluteValue], idt.[PreviousQuantity], idt.[NewQuantity], idt.[InventoryHeaderID], a.[ShouldDoStockControl], idt.[PreviousQuantityDate],
  idt.[NewQuantityDate]
FROM [dbo].[InventoryDetail] idt
  INNER JOIN [dbo].[Article] a ON a.[ID] = idt.[ArticleID]
  INNER JOIN [dbo].[Unit] u ON u.[ID] = a.[StockUnitID]
  INNER JOIN [dbo].[Family] f ON f.[ID] = a.[FamilyID]
  LEFT JOIN [dbo].[SubFamily] sf ON sf.[ID] = a.[SubFamilyID]
  LEFT JOIN [dbo].[SubSubFamily] ssf ON ssf.[ID] = a.[SubSubFamilyID]
GO
DROP TABLE [dbo].[viewSAFTExportLog]
GO
CREATE VIEW [dbo].[viewSAFTExportLog] AS
SELECT sel.[ID], sel.[OSDateTime], sel.[ApplicationDate], sel.[ExportPeriod], sel.[StartDate], sel.[EndDate], sel.[Filename], sel.[IsFileAvailable],
  sel.[ExportResult], ua.[UserLogin], ua.[UserName], tc.[Code] AS [TerminalConfigurationCode]
FROM [dbo].[SAFTExportLog] sel
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = sel.[UserAccountID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = sel.[TerminalConfigurationID]
GO
DROP TABLE [dbo].[viewSEPAExportLog]
GO
CREATE VIEW [dbo].[viewSEPAExportLog] AS
SELECT sel.[ID], sel.[OSDateTime], sel.[ApplicationDate], sel.[Filename], sel.[IsFileAvailable], sel.[ExportResult], ua.[UserLogin], ua.[UserName],
  tc.[Code] AS [TerminalConfigurationCode]
FROM [dbo].[SEPAExportLog] sel
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = sel.[UserAccountID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = sel.[TerminalConfigurationID]
GO
DROP TABLE [dbo].[ViewTADocumentsCommunicationQueue]
GO
CREATE VIEW [dbo].[ViewTADocumentsCommunicationQueue] AS
SELECT q.[ID], q.[DocumentHeaderID], dh.[DocumentTypeID], dt.[Code] AS [DocumentTypeCode], dt.[Designation] AS [DocumentTypeDesignation], dh.[DocumentNumber],
  dh.[DocumentDate], c.[CurrencyCode], c.[Designation] AS [CurrencyDesignation], w.[WarehouseCode], w.[Designation] AS [WarehouseDesignation], dh.[Total],
  e.[Code] AS [EntityCode], dh.[EntityName], dh.[EntityType], dh.[EntityTaxPayerID], dh.[IsClosed], dh.[IsDeleted],
  CASE WHEN dh.[IsDeleted] = 1 THEN 2 WHEN dh.[IsClosed] = 1 THEN 1 ELSE 0 END AS [DocumentStatus], dh.[TransactionType], dh.[SourceWarehouseID],
  dh.[TerminalConfigurationID], dh.[DocumentNumberPartNumber], dh.[DocumentNumberPartSerial], tai.[TADocCodeID], tai.[TADocCodeLastTryDateTime],
  tai.[TADocCodeNumberOfRetries], tai.[TADocCodeReturnCode], tai.[TADocCodeIsManual], q.[NextCommunicationDate], q.[NumberOfRetries], q.[EventLogID],
  dh.[DocumentSerialID], dh.[DocumentTypeSAFTCode]
FROM [dbo].[DocumentHeaderTAQueue] q
  INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = q.[DocumentHeaderID]
  INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  INNER JOIN [dbo].[Currency] c ON c.[ID] = dh.[DocumentCurrencyID]
  INNER JOIN [dbo].[Warehouse] w ON w.[ID] = dh.[SourceWarehouseID]
  LEFT JOIN [dbo].[Entity] e ON e.[ID] = dh.[EntityID]
  LEFT JOIN [dbo].[DocumentHeaderTAInformation] tai ON tai.[DocumentHeaderID] = dh.[ID]
GO
DROP TABLE [dbo].[viewUserAccountAccessLog]
GO
CREATE VIEW [dbo].[viewUserAccountAccessLog] AS
SELECT l.[ID], l.[AccessDateTime], ua.[UserLogin], ua.[UserName], ISNULL(ug.[Designation], N'') AS [UserGroupDesignation], tc.[Code] AS [TerminalConfigurationCode],
  l.[IPAddress], l.[IsSupervisor]
FROM [dbo].[UserAccountAccessLog] l
  INNER JOIN [dbo].[UserAccount] ua ON ua.[ID] = l.[UserAccountID]
  LEFT JOIN [dbo].[UserGroup] ug ON ug.[ID] = ua.[UserGroupID]
  INNER JOIN [dbo].[TerminalConfiguration] tc ON tc.[ID] = l.[TerminalConfigurationID]
GO
-- A code or designation already in use is refused by these indexes (CountryEdit, MFiles/UnitEdit, MFiles/ThemeEdit).
CREATE UNIQUE INDEX [IX_Country_Code] ON [dbo].[Country] ([Code])
GO
CREATE UNIQUE INDEX [IX_Unit_UnitCode] ON [dbo].[Unit] ([UnitCode]) WHERE [UnitCode] IS NOT NULL
GO
CREATE UNIQUE INDEX [IX_Theme_Designation] ON [dbo].[Theme] ([Designation])
GO
-- The same for the other file screens whose save code shows a code, designation, description or login in use on these errors
-- (the MFiles edit screens of each table, SYVIRIO/StoreEdit).
CREATE UNIQUE INDEX [IX_Allergenic_Code] ON [dbo].[Allergenic] ([Code])
GO
CREATE UNIQUE INDEX [IX_Area_AreaCode] ON [dbo].[Area] ([AreaCode])
GO
CREATE UNIQUE INDEX [IX_Article_ArticleCode] ON [dbo].[Article] ([ArticleCode])
GO
CREATE UNIQUE INDEX [IX_CashDrawer_Designation] ON [dbo].[CashDrawer] ([Designation])
GO
CREATE UNIQUE INDEX [IX_Currency_CurrencyCode] ON [dbo].[Currency] ([CurrencyCode])
GO
CREATE UNIQUE INDEX [IX_Descriptive_Code] ON [dbo].[Descriptive] ([Code])
GO
CREATE UNIQUE INDEX [IX_Dimension_Code] ON [dbo].[Dimension] ([Code])
GO
CREATE UNIQUE INDEX [IX_DocumentSerial_Designation] ON [dbo].[DocumentSerial] ([Designation])
GO
CREATE UNIQUE INDEX [IX_DocumentType_Code] ON [dbo].[DocumentType] ([Code])
GO
CREATE UNIQUE INDEX [IX_EducationArea_Designation] ON [dbo].[EducationArea] ([Designation])
GO
CREATE UNIQUE INDEX [IX_Entity_Code] ON [dbo].[Entity] ([Code])
GO
CREATE UNIQUE INDEX [IX_EntityDigitalArchive_Designation] ON [dbo].[EntityDigitalArchive] ([Designation])
GO
CREATE UNIQUE INDEX [IX_Family_FamilyCode] ON [dbo].[Family] ([FamilyCode])
GO
CREATE UNIQUE INDEX [IX_Idiom_Code] ON [dbo].[Idiom] ([Code])
GO
CREATE UNIQUE INDEX [IX_PaymentCondition_PaymentConditionCode] ON [dbo].[PaymentCondition] ([PaymentConditionCode])
GO
CREATE UNIQUE INDEX [IX_Periodicity_Designation] ON [dbo].[Periodicity] ([Designation])
GO
CREATE UNIQUE INDEX [IX_PMSInterface_Designation] ON [dbo].[PMSInterface] ([Designation])
GO
CREATE UNIQUE INDEX [IX_PoleDisplay_Designation] ON [dbo].[PoleDisplay] ([Designation])
GO
CREATE UNIQUE INDEX [IX_PreparationCenter_Designation] ON [dbo].[PreparationCenter] ([Designation])
GO
CREATE UNIQUE INDEX [IX_PrinterDriver_Designation] ON [dbo].[PrinterDriver] ([Designation])
GO
CREATE UNIQUE INDEX [IX_Promotion_Designation] ON [dbo].[Promotion] ([Designation])
GO
CREATE UNIQUE INDEX [IX_Publisher_Designation] ON [dbo].[Publisher] ([Designation])
GO
CREATE UNIQUE INDEX [IX_RequestCancelReason_Description] ON [dbo].[RequestCancelReason] ([Description])
GO
CREATE UNIQUE INDEX [IX_SalesPerson_SalesPersonCode] ON [dbo].[SalesPerson] ([SalesPersonCode])
GO
CREATE UNIQUE INDEX [IX_Scale_Designation] ON [dbo].[Scale] ([Designation])
GO
CREATE UNIQUE INDEX [IX_School_Designation] ON [dbo].[School] ([Designation])
GO
CREATE UNIQUE INDEX [IX_ServiceZone_Code] ON [dbo].[ServiceZone] ([Code])
GO
CREATE UNIQUE INDEX [IX_Settlement_Code] ON [dbo].[Settlement] ([Code])
GO
CREATE UNIQUE INDEX [IX_ShippingType_ShippingTypeCode] ON [dbo].[ShippingType] ([ShippingTypeCode])
GO
CREATE UNIQUE INDEX [IX_Store_Code] ON [dbo].[Store] ([Code])
GO
CREATE UNIQUE INDEX [IX_TaxFee_Code] ON [dbo].[TaxFee] ([Code])
GO
CREATE UNIQUE INDEX [IX_TerminalConfiguration_Code] ON [dbo].[TerminalConfiguration] ([Code])
GO
CREATE UNIQUE INDEX [IX_UserAccount_UserLogin] ON [dbo].[UserAccount] ([UserLogin])
GO
CREATE UNIQUE INDEX [IX_VisualInterface_Designation] ON [dbo].[VisualInterface] ([Designation])
GO
-- A warehouse code or suffix already in use is refused; MFiles/WarehouseEdit tells the two apart by these names in the message.
ALTER TABLE [dbo].[Warehouse] ADD CONSTRAINT [WarehouseCodeUniqueConstrain] UNIQUE ([WarehouseCode])
GO
ALTER TABLE [dbo].[Warehouse] ADD CONSTRAINT [WarehouseSuffixUniqueConstrain] UNIQUE ([Suffix])
GO
-- The delete rules of the mapping's foreign keys (Association DeleteRule), which CreateDatabase leaves out: each such key is
-- made again with its rule.
ALTER TABLE [dbo].[ArticleEntity] DROP CONSTRAINT [Article_ArticleEntity]
GO
ALTER TABLE [dbo].[ArticleEntity] ADD CONSTRAINT [Article_ArticleEntity] FOREIGN KEY ([ArticleID]) REFERENCES [dbo].[Article] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleEntity] DROP CONSTRAINT [Currency_ArticleEntity]
GO
ALTER TABLE [dbo].[ArticleEntity] ADD CONSTRAINT [Currency_ArticleEntity] FOREIGN KEY ([CurrencyID]) REFERENCES [dbo].[Currency] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleEntity] DROP CONSTRAINT [Entity_ArticleEntity]
GO
ALTER TABLE [dbo].[ArticleEntity] ADD CONSTRAINT [Entity_ArticleEntity] FOREIGN KEY ([EntityID]) REFERENCES [dbo].[Entity] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleEntity] DROP CONSTRAINT [Unit_ArticleEntity1]
GO
ALTER TABLE [dbo].[ArticleEntity] ADD CONSTRAINT [Unit_ArticleEntity1] FOREIGN KEY ([PurchaseUnitID]) REFERENCES [dbo].[Unit] ([ID]) ON DELETE SET NULL
GO
ALTER TABLE [dbo].[ArticleEntityPrice] DROP CONSTRAINT [ArticleEntity_ArticleEntityPrice]
GO
ALTER TABLE [dbo].[ArticleEntityPrice] ADD CONSTRAINT [ArticleEntity_ArticleEntityPrice] FOREIGN KEY ([ArticleEntityID]) REFERENCES [dbo].[ArticleEntity] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleHistory] DROP CONSTRAINT [Article_ArticleHistory]
GO
ALTER TABLE [dbo].[ArticleHistory] ADD CONSTRAINT [Article_ArticleHistory] FOREIGN KEY ([ArticleID]) REFERENCES [dbo].[Article] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleHistory] DROP CONSTRAINT [Currency_ArticleHistory]
GO
ALTER TABLE [dbo].[ArticleHistory] ADD CONSTRAINT [Currency_ArticleHistory] FOREIGN KEY ([CurrencyID]) REFERENCES [dbo].[Currency] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleHistory] DROP CONSTRAINT [UserAccount_ArticleHistory]
GO
ALTER TABLE [dbo].[ArticleHistory] ADD CONSTRAINT [UserAccount_ArticleHistory] FOREIGN KEY ([UserAccountID]) REFERENCES [dbo].[UserAccount] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleMatrix] DROP CONSTRAINT [Article_ArticleMatrix]
GO
ALTER TABLE [dbo].[ArticleMatrix] ADD CONSTRAINT [Article_ArticleMatrix] FOREIGN KEY ([ArticleID]) REFERENCES [dbo].[Article] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticlePrice] DROP CONSTRAINT [Article_ArticlePrice]
GO
ALTER TABLE [dbo].[ArticlePrice] ADD CONSTRAINT [Article_ArticlePrice] FOREIGN KEY ([ArticleID]) REFERENCES [dbo].[Article] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticlePurchaseTaxFee] DROP CONSTRAINT [Article_ArticlePurchaseTaxFee]
GO
ALTER TABLE [dbo].[ArticlePurchaseTaxFee] ADD CONSTRAINT [Article_ArticlePurchaseTaxFee] FOREIGN KEY ([ArticleID]) REFERENCES [dbo].[Article] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleStock] DROP CONSTRAINT [ArticleMatrix_ArticleStock]
GO
ALTER TABLE [dbo].[ArticleStock] ADD CONSTRAINT [ArticleMatrix_ArticleStock] FOREIGN KEY ([ArticleMatrixID]) REFERENCES [dbo].[ArticleMatrix] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleStock] DROP CONSTRAINT [Warehouse_ArticleStock]
GO
ALTER TABLE [dbo].[ArticleStock] ADD CONSTRAINT [Warehouse_ArticleStock] FOREIGN KEY ([WarehouseID]) REFERENCES [dbo].[Warehouse] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleStockByBatch] DROP CONSTRAINT [ArticleBatch_ArticleStockByBatch]
GO
ALTER TABLE [dbo].[ArticleStockByBatch] ADD CONSTRAINT [ArticleBatch_ArticleStockByBatch] FOREIGN KEY ([ArticleBatchID]) REFERENCES [dbo].[ArticleBatch] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleStockByIssueNumber] DROP CONSTRAINT [ArticleIssueNumber_ArticleStockByIssueNumber]
GO
ALTER TABLE [dbo].[ArticleStockByIssueNumber] ADD CONSTRAINT [ArticleIssueNumber_ArticleStockByIssueNumber] FOREIGN KEY ([ArticleIssueNumberID]) REFERENCES [dbo].[ArticleIssueNumber] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ArticleStockByIssueNumber] DROP CONSTRAINT [ArticleStock_ArticleStockByIssueNumber]
GO
ALTER TABLE [dbo].[ArticleStockByIssueNumber] ADD CONSTRAINT [ArticleStock_ArticleStockByIssueNumber] FOREIGN KEY ([ArticleStockID]) REFERENCES [dbo].[ArticleStock] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailBatch] DROP CONSTRAINT [DocumentDetail_DocumentDetailBatch]
GO
ALTER TABLE [dbo].[DocumentDetailBatch] ADD CONSTRAINT [DocumentDetail_DocumentDetailBatch] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailComposition] DROP CONSTRAINT [DocumentDetail_DocumentDetailComposition]
GO
ALTER TABLE [dbo].[DocumentDetailComposition] ADD CONSTRAINT [DocumentDetail_DocumentDetailComposition] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailCompositionBatches] DROP CONSTRAINT [DocumentDetailComposition_DocumentDetailCompositionBatch]
GO
ALTER TABLE [dbo].[DocumentDetailCompositionBatches] ADD CONSTRAINT [DocumentDetailComposition_DocumentDetailCompositionBatch] FOREIGN KEY ([DocumentDetailCompositionID]) REFERENCES [dbo].[DocumentDetailComposition] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailCompositionSerialNumber] DROP CONSTRAINT [DocumentDetailComposition_DocumentDetailCompositionSerialNumber]
GO
ALTER TABLE [dbo].[DocumentDetailCompositionSerialNumber] ADD CONSTRAINT [DocumentDetailComposition_DocumentDetailCompositionSerialNumber] FOREIGN KEY ([DocumentDetailCompositionID]) REFERENCES [dbo].[DocumentDetailComposition] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailDescriptive] DROP CONSTRAINT [DocumentDetail_DocumentDetailDescriptive]
GO
ALTER TABLE [dbo].[DocumentDetailDescriptive] ADD CONSTRAINT [DocumentDetail_DocumentDetailDescriptive] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailHistory] DROP CONSTRAINT [TerminalConfiguration_DocumentDetailHistory]
GO
ALTER TABLE [dbo].[DocumentDetailHistory] ADD CONSTRAINT [TerminalConfiguration_DocumentDetailHistory] FOREIGN KEY ([TerminalConfigurationID]) REFERENCES [dbo].[TerminalConfiguration] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailHistory] DROP CONSTRAINT [UserAccount_DocumentDetailHistory]
GO
ALTER TABLE [dbo].[DocumentDetailHistory] ADD CONSTRAINT [UserAccount_DocumentDetailHistory] FOREIGN KEY ([UserAccountID]) REFERENCES [dbo].[UserAccount] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailSerialNumber] DROP CONSTRAINT [DocumentDetail_DocumentDetailSerialNumber]
GO
ALTER TABLE [dbo].[DocumentDetailSerialNumber] ADD CONSTRAINT [DocumentDetail_DocumentDetailSerialNumber] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailTaxFee] DROP CONSTRAINT [DocumentDetail_DocumentDetailTaxFee]
GO
ALTER TABLE [dbo].[DocumentDetailTaxFee] ADD CONSTRAINT [DocumentDetail_DocumentDetailTaxFee] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentDetailTotalTaxesFee] DROP CONSTRAINT [DocumentDetail_DocumentDetailTotalTaxesFee]
GO
ALTER TABLE [dbo].[DocumentDetailTotalTaxesFee] ADD CONSTRAINT [DocumentDetail_DocumentDetailTotalTaxesFee] FOREIGN KEY ([DocumentDetailID]) REFERENCES [dbo].[DocumentDetail] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderAccounting] DROP CONSTRAINT [DocumentHeader_DocumentHeaderAccounting]
GO
ALTER TABLE [dbo].[DocumentHeaderAccounting] ADD CONSTRAINT [DocumentHeader_DocumentHeaderAccounting] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderCustomContent] DROP CONSTRAINT [DocumentHeader_DocumentHeaderCustomContent]
GO
ALTER TABLE [dbo].[DocumentHeaderCustomContent] ADD CONSTRAINT [DocumentHeader_DocumentHeaderCustomContent] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderCVInformation] DROP CONSTRAINT [DocumentHeader_DocumentHeaderCVInformation]
GO
ALTER TABLE [dbo].[DocumentHeaderCVInformation] ADD CONSTRAINT [DocumentHeader_DocumentHeaderCVInformation] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderCVQueue] DROP CONSTRAINT [DocumentHeader_DocumentHeaderCVQueue]
GO
ALTER TABLE [dbo].[DocumentHeaderCVQueue] ADD CONSTRAINT [DocumentHeader_DocumentHeaderCVQueue] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicInformation] DROP CONSTRAINT [DocumentHeader_DocumentHeaderElectronicInformation]
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicInformation] ADD CONSTRAINT [DocumentHeader_DocumentHeaderElectronicInformation] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPayment] DROP CONSTRAINT [DocumentHeader_DocumentHeaderElectronicPayment]
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPayment] ADD CONSTRAINT [DocumentHeader_DocumentHeaderElectronicPayment] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPaymentQueue] DROP CONSTRAINT [DocumentHeader_DocumentHeaderElectronicPaymentQueue]
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPaymentQueue] ADD CONSTRAINT [DocumentHeader_DocumentHeaderElectronicPaymentQueue] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPaymentQueue] DROP CONSTRAINT [EventLog_DocumentHeaderElectronicPaymentQueue]
GO
ALTER TABLE [dbo].[DocumentHeaderElectronicPaymentQueue] ADD CONSTRAINT [EventLog_DocumentHeaderElectronicPaymentQueue] FOREIGN KEY ([EventLogID]) REFERENCES [dbo].[EventLog] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderPayment] DROP CONSTRAINT [DocumentHeader_DocumentHeaderPayment]
GO
ALTER TABLE [dbo].[DocumentHeaderPayment] ADD CONSTRAINT [DocumentHeader_DocumentHeaderPayment] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderStateHistory] DROP CONSTRAINT [DocumentHeader_DocumentHeaderStateHistory]
GO
ALTER TABLE [dbo].[DocumentHeaderStateHistory] ADD CONSTRAINT [DocumentHeader_DocumentHeaderStateHistory] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderTAInformation] DROP CONSTRAINT [DocumentHeader_DocumentHeaderTAInformation]
GO
ALTER TABLE [dbo].[DocumentHeaderTAInformation] ADD CONSTRAINT [DocumentHeader_DocumentHeaderTAInformation] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderTAQueue] DROP CONSTRAINT [DocumentHeader_DocumentHeaderTAQueue]
GO
ALTER TABLE [dbo].[DocumentHeaderTAQueue] ADD CONSTRAINT [DocumentHeader_DocumentHeaderTAQueue] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderTaxFeeExemption] DROP CONSTRAINT [DocumentHeader_DocumentHeaderTaxFeeExemption]
GO
ALTER TABLE [dbo].[DocumentHeaderTaxFeeExemption] ADD CONSTRAINT [DocumentHeader_DocumentHeaderTaxFeeExemption] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderTaxFeeReversion] DROP CONSTRAINT [DocumentHeader_DocumentHeaderTaxFeeReversion]
GO
ALTER TABLE [dbo].[DocumentHeaderTaxFeeReversion] ADD CONSTRAINT [DocumentHeader_DocumentHeaderTaxFeeReversion] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentHeaderTotalTaxesFee] DROP CONSTRAINT [DocumentHeader_DocumentHeaderTotalTaxesFee]
GO
ALTER TABLE [dbo].[DocumentHeaderTotalTaxesFee] ADD CONSTRAINT [DocumentHeader_DocumentHeaderTotalTaxesFee] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentRelation] DROP CONSTRAINT [DocumentHeader_DocumentRelation]
GO
ALTER TABLE [dbo].[DocumentRelation] ADD CONSTRAINT [DocumentHeader_DocumentRelation] FOREIGN KEY ([SourceDocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentRelationTotalTaxesFee] DROP CONSTRAINT [DocumentRelation_DocumentRelationTotalTaxesFee]
GO
ALTER TABLE [dbo].[DocumentRelationTotalTaxesFee] ADD CONSTRAINT [DocumentRelation_DocumentRelationTotalTaxesFee] FOREIGN KEY ([DocumentRelationID]) REFERENCES [dbo].[DocumentRelation] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentTypeAccount] DROP CONSTRAINT [DocumentType_DocumentTypeAccount]
GO
ALTER TABLE [dbo].[DocumentTypeAccount] ADD CONSTRAINT [DocumentType_DocumentTypeAccount] FOREIGN KEY ([DocumentTypeID]) REFERENCES [dbo].[DocumentType] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentTypeAccount] DROP CONSTRAINT [TaxFeeRate_DocumentTypeAccount]
GO
ALTER TABLE [dbo].[DocumentTypeAccount] ADD CONSTRAINT [TaxFeeRate_DocumentTypeAccount] FOREIGN KEY ([TaxFeeRateID]) REFERENCES [dbo].[TaxFeeRate] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentTypeState] DROP CONSTRAINT [DocumentType_DocumentTypeState]
GO
ALTER TABLE [dbo].[DocumentTypeState] ADD CONSTRAINT [DocumentType_DocumentTypeState] FOREIGN KEY ([DocumentTypeID]) REFERENCES [dbo].[DocumentType] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[DocumentTypeState] DROP CONSTRAINT [State_DocumentTypeState]
GO
ALTER TABLE [dbo].[DocumentTypeState] ADD CONSTRAINT [State_DocumentTypeState] FOREIGN KEY ([StateID]) REFERENCES [dbo].[State] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ElectronicDocumentsDigitalArchive] DROP CONSTRAINT [DocumentHeader_ElectronicDocumentsDigitalArchive]
GO
ALTER TABLE [dbo].[ElectronicDocumentsDigitalArchive] ADD CONSTRAINT [DocumentHeader_ElectronicDocumentsDigitalArchive] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ElectronicDocumentsLog] DROP CONSTRAINT [DocumentHeader_ElectronicDocumentsLog]
GO
ALTER TABLE [dbo].[ElectronicDocumentsLog] ADD CONSTRAINT [DocumentHeader_ElectronicDocumentsLog] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ElectronicDocumentsQueue] DROP CONSTRAINT [DocumentHeader_ElectronicDocumentsQueue]
GO
ALTER TABLE [dbo].[ElectronicDocumentsQueue] ADD CONSTRAINT [DocumentHeader_ElectronicDocumentsQueue] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ElectronicDocumentsQueue] DROP CONSTRAINT [EventLog_ElectronicDocumentsQueue]
GO
ALTER TABLE [dbo].[ElectronicDocumentsQueue] ADD CONSTRAINT [EventLog_ElectronicDocumentsQueue] FOREIGN KEY ([EventLogID]) REFERENCES [dbo].[EventLog] ([ID]) ON DELETE SET NULL
GO
ALTER TABLE [dbo].[EmailLog] DROP CONSTRAINT [ElectronicDocumentsDigitalArchive_EmailLog]
GO
ALTER TABLE [dbo].[EmailLog] ADD CONSTRAINT [ElectronicDocumentsDigitalArchive_EmailLog] FOREIGN KEY ([ElectronicDocumentsDigitalArchiveID]) REFERENCES [dbo].[ElectronicDocumentsDigitalArchive] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[FamilyTaxFee] DROP CONSTRAINT [Family_FamilyTaxFee]
GO
ALTER TABLE [dbo].[FamilyTaxFee] ADD CONSTRAINT [Family_FamilyTaxFee] FOREIGN KEY ([FamilyID]) REFERENCES [dbo].[Family] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PMSInterfaceCacheSubDepartment] DROP CONSTRAINT [PMSInterface_PMSInterfaceCacheSubDepartment]
GO
ALTER TABLE [dbo].[PMSInterfaceCacheSubDepartment] ADD CONSTRAINT [PMSInterface_PMSInterfaceCacheSubDepartment] FOREIGN KEY ([PMSInterfaceID]) REFERENCES [dbo].[PMSInterface] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] DROP CONSTRAINT [Family_PMSInterfaceSubDepartmentRelation]
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] ADD CONSTRAINT [Family_PMSInterfaceSubDepartmentRelation] FOREIGN KEY ([FamilyID]) REFERENCES [dbo].[Family] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] DROP CONSTRAINT [PaymentType_PMSInterfaceSubDepartmentRelation]
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] ADD CONSTRAINT [PaymentType_PMSInterfaceSubDepartmentRelation] FOREIGN KEY ([PaymentTypeID]) REFERENCES [dbo].[PaymentType] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] DROP CONSTRAINT [PMSInterface_PMSInterfaceSubDepartmentRelation]
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] ADD CONSTRAINT [PMSInterface_PMSInterfaceSubDepartmentRelation] FOREIGN KEY ([PMSInterfaceID]) REFERENCES [dbo].[PMSInterface] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] DROP CONSTRAINT [ServiceZone_PMSInterfaceSubDepartmentRelation]
GO
ALTER TABLE [dbo].[PMSInterfaceSubDepartmentRelation] ADD CONSTRAINT [ServiceZone_PMSInterfaceSubDepartmentRelation] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[POSSystemButtonsSortOrder] DROP CONSTRAINT [ServiceZone_POSSystemButtonsSortOrder]
GO
ALTER TABLE [dbo].[POSSystemButtonsSortOrder] ADD CONSTRAINT [ServiceZone_POSSystemButtonsSortOrder] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[PreparationCenterCount] DROP CONSTRAINT [PreparationCenter_PreparationCenterCount]
GO
ALTER TABLE [dbo].[PreparationCenterCount] ADD CONSTRAINT [PreparationCenter_PreparationCenterCount] FOREIGN KEY ([PreparationCenterID]) REFERENCES [dbo].[PreparationCenter] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SAFTExportLog] DROP CONSTRAINT [EventLog_SAFTExportLog]
GO
ALTER TABLE [dbo].[SAFTExportLog] ADD CONSTRAINT [EventLog_SAFTExportLog] FOREIGN KEY ([EventLogID]) REFERENCES [dbo].[EventLog] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SEPAExportLog] DROP CONSTRAINT [EventLog_SEPAExportLog]
GO
ALTER TABLE [dbo].[SEPAExportLog] ADD CONSTRAINT [EventLog_SEPAExportLog] FOREIGN KEY ([EventLogID]) REFERENCES [dbo].[EventLog] ([ID]) ON DELETE SET NULL
GO
ALTER TABLE [dbo].[ServiceZoneArticle] DROP CONSTRAINT [Category_ServiceZoneArticle]
GO
ALTER TABLE [dbo].[ServiceZoneArticle] ADD CONSTRAINT [Category_ServiceZoneArticle] FOREIGN KEY ([CategoryID]) REFERENCES [dbo].[Category] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ServiceZoneArticle] DROP CONSTRAINT [PreparationCenter_ServiceZoneArticle]
GO
ALTER TABLE [dbo].[ServiceZoneArticle] ADD CONSTRAINT [PreparationCenter_ServiceZoneArticle] FOREIGN KEY ([PreparationCenterID]) REFERENCES [dbo].[PreparationCenter] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ServiceZoneArticle] DROP CONSTRAINT [ServiceZone_ServiceZoneArticle]
GO
ALTER TABLE [dbo].[ServiceZoneArticle] ADD CONSTRAINT [ServiceZone_ServiceZoneArticle] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ServiceZoneMealSchedule] DROP CONSTRAINT [ServiceZone_ServiceZoneMealSchedule]
GO
ALTER TABLE [dbo].[ServiceZoneMealSchedule] ADD CONSTRAINT [ServiceZone_ServiceZoneMealSchedule] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[ServiceZoneTable] DROP CONSTRAINT [ServiceZone_ServiceZoneTable]
GO
ALTER TABLE [dbo].[ServiceZoneTable] ADD CONSTRAINT [ServiceZone_ServiceZoneTable] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SettlementPostPone] DROP CONSTRAINT [SettlementEntity_SettlementPostPone]
GO
ALTER TABLE [dbo].[SettlementPostPone] ADD CONSTRAINT [SettlementEntity_SettlementPostPone] FOREIGN KEY ([SettlementEntityID]) REFERENCES [dbo].[SettlementEntity] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SubCategory] DROP CONSTRAINT [Category_SubCategory]
GO
ALTER TABLE [dbo].[SubCategory] ADD CONSTRAINT [Category_SubCategory] FOREIGN KEY ([CategoryID]) REFERENCES [dbo].[Category] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SubFamily] DROP CONSTRAINT [Family_SubFamily]
GO
ALTER TABLE [dbo].[SubFamily] ADD CONSTRAINT [Family_SubFamily] FOREIGN KEY ([FamilyID]) REFERENCES [dbo].[Family] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[SubSubFamily] DROP CONSTRAINT [SubFamily_SubSubFamily]
GO
ALTER TABLE [dbo].[SubSubFamily] ADD CONSTRAINT [SubFamily_SubSubFamily] FOREIGN KEY ([SubFamilyID]) REFERENCES [dbo].[SubFamily] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[TableRelation] DROP CONSTRAINT [DocumentHeader_TableRelation]
GO
ALTER TABLE [dbo].[TableRelation] ADD CONSTRAINT [DocumentHeader_TableRelation] FOREIGN KEY ([DocumentHeaderID]) REFERENCES [dbo].[DocumentHeader] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[TableRelation] DROP CONSTRAINT [ServiceZone_TableRelation]
GO
ALTER TABLE [dbo].[TableRelation] ADD CONSTRAINT [ServiceZone_TableRelation] FOREIGN KEY ([ServiceZoneID]) REFERENCES [dbo].[ServiceZone] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[TaxesOnFee] DROP CONSTRAINT [TaxFee_TaxesOnFee]
GO
ALTER TABLE [dbo].[TaxesOnFee] ADD CONSTRAINT [TaxFee_TaxesOnFee] FOREIGN KEY ([TaxFeeID]) REFERENCES [dbo].[TaxFee] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[TaxFee] DROP CONSTRAINT [TaxExemptionReason_TaxFee]
GO
ALTER TABLE [dbo].[TaxFee] ADD CONSTRAINT [TaxExemptionReason_TaxFee] FOREIGN KEY ([TaxExemptionReasonIDWhenRevertToEntities]) REFERENCES [dbo].[TaxExemptionReason] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[TaxFeeRate] DROP CONSTRAINT [TaxFee_TaxFeeRate]
GO
ALTER TABLE [dbo].[TaxFeeRate] ADD CONSTRAINT [TaxFee_TaxFeeRate] FOREIGN KEY ([TaxFeeID]) REFERENCES [dbo].[TaxFee] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[UserGroupAccess] DROP CONSTRAINT [DocumentType_UserGroupAccess]
GO
ALTER TABLE [dbo].[UserGroupAccess] ADD CONSTRAINT [DocumentType_UserGroupAccess] FOREIGN KEY ([DocumentTypeID]) REFERENCES [dbo].[DocumentType] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[UserGroupAccess] DROP CONSTRAINT [PaymentType_UserGroupAccess]
GO
ALTER TABLE [dbo].[UserGroupAccess] ADD CONSTRAINT [PaymentType_UserGroupAccess] FOREIGN KEY ([PaymentTypeID]) REFERENCES [dbo].[PaymentType] ([ID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[WarehouseVehicle] DROP CONSTRAINT [Warehouse_WarehouseVehicle]
GO
ALTER TABLE [dbo].[WarehouseVehicle] ADD CONSTRAINT [Warehouse_WarehouseVehicle] FOREIGN KEY ([WarehouseID]) REFERENCES [dbo].[Warehouse] ([ID]) ON DELETE CASCADE
GO
-- Stored procedures. The getters by ID fill their OUTPUT parameters from the row and return the number of rows found
-- (0 when there is none); the look-ups by code return the ID found, or 0.
CREATE PROCEDURE [dbo].[procDetailHasBatches] @DocumentDetailID int, @DocumentDetailCompositionID int, @HasBatches bit OUTPUT
AS
BEGIN
  IF @DocumentDetailCompositionID IS NOT NULL
    SET @HasBatches = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentDetailCompositionBatches] WHERE [DocumentDetailCompositionID] = @DocumentDetailCompositionID) THEN 1 ELSE 0 END
  ELSE
    SET @HasBatches = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentDetailBatch] WHERE [DocumentDetailID] = @DocumentDetailID) THEN 1 ELSE 0 END
END
GO
CREATE PROCEDURE [dbo].[procDetailHasSerialNumbers] @DocumentDetailID int, @DocumentDetailCompositionID int, @HasSerialNumbers bit OUTPUT
AS
BEGIN
  IF @DocumentDetailCompositionID IS NOT NULL
    SET @HasSerialNumbers = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentDetailCompositionSerialNumber] WHERE [DocumentDetailCompositionID] = @DocumentDetailCompositionID) THEN 1 ELSE 0 END
  ELSE
    SET @HasSerialNumbers = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentDetailSerialNumber] WHERE [DocumentDetailID] = @DocumentDetailID) THEN 1 ELSE 0 END
END
GO
CREATE PROCEDURE [dbo].[procDocumentHasDetails] @DocumentHeaderID int, @HasDetails bit OUTPUT
AS
BEGIN
  SET @HasDetails = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentDetail] WHERE [DocumentHeaderID] = @DocumentHeaderID) THEN 1 ELSE 0 END
END
GO
-- Saves a numbering: the row with the ID given, or a new one when there is none.
CREATE PROCEDURE [dbo].[procSetDocumentNumbering] @ID int, @DocumentTypeID int, @NextNumber int, @Year int, @TerminalID int, @WarehouseID int, @DocumentSerialID int
AS
BEGIN
  IF EXISTS (SELECT 1 FROM [dbo].[DocumentNumbering] WHERE [ID] = @ID)
    UPDATE [dbo].[DocumentNumbering] SET [DocumentTypeID] = @DocumentTypeID, [NextNumber] = @NextNumber, [Year] = @Year, [TerminalID] = @TerminalID,
      [WarehouseID] = @WarehouseID, [DocumentSerialID] = @DocumentSerialID
    WHERE [ID] = @ID
  ELSE
    INSERT INTO [dbo].[DocumentNumbering] ([DocumentTypeID], [Year], [WarehouseID], [TerminalID], [NextNumber], [DocumentSerialID])
    VALUES (@DocumentTypeID, @Year, @WarehouseID, @TerminalID, @NextNumber, @DocumentSerialID)
END
GO
CREATE PROCEDURE [dbo].[procGetArticle] @ID int, @ArticleCode nvarchar(21) OUTPUT, @Designation nvarchar(50) OUTPUT, @ArticleType tinyint OUTPUT,
  @ProductionType tinyint OUTPUT, @FamilyID int OUTPUT, @SubFamilyID int OUTPUT, @SubSubFamilyID int OUTPUT, @SubSubSubFamilyID int OUTPUT,
  @ShouldDoStockControl tinyint OUTPUT, @TransactionatelWithNegativeStock bit OUTPUT, @IssueNumberOfDigits tinyint OUTPUT, @CanAffectTaxReversion bit OUTPUT
AS
BEGIN
  SELECT @ArticleCode = [ArticleCode], @Designation = [Designation], @ArticleType = [ArticleType], @ProductionType = [ProductionType],
    @FamilyID = [FamilyID], @SubFamilyID = [SubFamilyID], @SubSubFamilyID = [SubSubFamilyID], @SubSubSubFamilyID = [SubSubSubFamilyID],
    @ShouldDoStockControl = [ShouldDoStockControl], @TransactionatelWithNegativeStock = [TransactionatelWithNegativeStock],
    @IssueNumberOfDigits = [IssueNumberOfDigits], @CanAffectTaxReversion = [CanAffectTaxReversion]
  FROM [dbo].[Article] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetArticleIDByArticleCode] @ArticleCode nvarchar(21)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Article] WHERE [ArticleCode] = @ArticleCode
  RETURN ISNULL(@ID, 0)
END
GO
-- The article that a code read or typed names: its own code, one of its bar codes, the code the entity gives it, the code
-- of a matrix article followed by the codes of its attributes (given back in @ArticleMatrixSelectedAttributes), or the
-- code of an article with issue numbers followed by the issue number (given back in @ArticleIssueNumber, with its ID when
-- it is known). Returns the article's ID, or 0.
CREATE PROCEDURE [dbo].[procGetArticleIDFromArticleCode] @ArticleCode nvarchar(50), @EntityID int, @ArticleTypeMatrix tinyint,
  @ArticleIssueNumberID int OUTPUT, @ArticleIssueNumber nvarchar(15) OUTPUT, @ArticleMatrixSelectedAttributes nvarchar(50) OUTPUT
AS
BEGIN
  DECLARE @ArticleID int
  SET @ArticleIssueNumberID = NULL
  SET @ArticleIssueNumber = NULL
  SET @ArticleMatrixSelectedAttributes = N''
  SELECT @ArticleID = [ID] FROM [dbo].[Article] WHERE [ArticleCode] = @ArticleCode
  IF @ArticleID IS NULL
    SELECT @ArticleID = [ArticleID] FROM [dbo].[ArticleBarCode] WHERE [BarcodeID] = @ArticleCode
  IF @ArticleID IS NULL AND @EntityID IS NOT NULL
    SELECT @ArticleID = [ArticleID] FROM [dbo].[ArticleEntity] WHERE [EntityID] = @EntityID AND [EntityArticleCode] = @ArticleCode
  IF @ArticleID IS NULL
    SELECT @ArticleID = [ID], @ArticleMatrixSelectedAttributes = SUBSTRING(@ArticleCode, LEN([ArticleCode]) + 1, 50)
    FROM [dbo].[Article]
    WHERE [ArticleType] = @ArticleTypeMatrix AND LEN(@ArticleCode) > LEN([ArticleCode]) AND LEFT(@ArticleCode, LEN([ArticleCode])) = [ArticleCode]
    ORDER BY LEN([ArticleCode])
  IF @ArticleID IS NULL
    SELECT @ArticleID = [ID], @ArticleIssueNumber = RIGHT(@ArticleCode, [IssueNumberOfDigits])
    FROM [dbo].[Article]
    WHERE [IssueNumberOfDigits] > 0 AND LEN(@ArticleCode) = LEN([ArticleCode]) + [IssueNumberOfDigits] AND LEFT(@ArticleCode, LEN([ArticleCode])) = [ArticleCode]
  IF @ArticleIssueNumber IS NOT NULL
    SELECT @ArticleIssueNumberID = [ID] FROM [dbo].[ArticleIssueNumber] WHERE [ArticleID] = @ArticleID AND [IssueNumber] = @ArticleIssueNumber
  RETURN ISNULL(@ArticleID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetArticleIssueNumber] @ID int, @ArticleID int OUTPUT, @IssueNumber nvarchar(15) OUTPUT, @ReturnWeek tinyint OUTPUT, @ReturnYear int OUTPUT
AS
BEGIN
  SELECT @ArticleID = [ArticleID], @IssueNumber = [IssueNumber], @ReturnWeek = [ReturnWeek], @ReturnYear = [ReturnYear]
  FROM [dbo].[ArticleIssueNumber] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetArticleIssueNumberIDByIssueNumber] @ArticleID int, @IssueNumber nvarchar(15)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[ArticleIssueNumber] WHERE [ArticleID] = @ArticleID AND [IssueNumber] = @IssueNumber
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetArticleMatrix] @ID int, @ArticleID int OUTPUT, @DimensionAttribute1ID int OUTPUT, @DimensionAttribute2ID int OUTPUT,
  @DimensionAttribute3ID int OUTPUT, @DimensionAttribute4ID int OUTPUT, @DimensionAttribute5ID int OUTPUT, @PriceGroup varchar(1) OUTPUT,
  @DimensionAttribute6ID int OUTPUT, @DimensionAttribute7ID int OUTPUT, @DimensionAttribute8ID int OUTPUT, @DimensionAttribute9ID int OUTPUT
AS
BEGIN
  SELECT @ArticleID = [ArticleID], @DimensionAttribute1ID = [DimensionAttribute1ID], @DimensionAttribute2ID = [DimensionAttribute2ID],
    @DimensionAttribute3ID = [DimensionAttribute3ID], @DimensionAttribute4ID = [DimensionAttribute4ID], @DimensionAttribute5ID = [DimensionAttribute5ID],
    @PriceGroup = [PriceGroup], @DimensionAttribute6ID = [DimensionAttribute6ID], @DimensionAttribute7ID = [DimensionAttribute7ID],
    @DimensionAttribute8ID = [DimensionAttribute8ID], @DimensionAttribute9ID = [DimensionAttribute9ID]
  FROM [dbo].[ArticleMatrix] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
-- The designations of a matrix's attributes joined by commas, and their codes each padded with zeros to the number of
-- digits of the general configuration (DigitsOfDimensionAttributes) and joined; attributes without a designation are left out.
CREATE PROCEDURE [dbo].[procGetArticleMatrixAttributesDesignation] @ArticleMatrixID int, @MatrixAttributesCodes nvarchar(30) OUTPUT,
  @MatrixAttributesDesignation nvarchar(100) OUTPUT
AS
BEGIN
  DECLARE @Digits int
  DECLARE @Codes nvarchar(500)
  DECLARE @Designations nvarchar(500)
  SELECT @Digits = [DigitsOfDimensionAttributes] FROM [dbo].[GeneralConfiguration]
  SELECT @Codes =
      ISNULL(CASE WHEN a1.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a1.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a2.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a2.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a3.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a3.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a4.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a4.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a5.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a5.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a6.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a6.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a7.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a7.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a8.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a8.[Code]), @Digits) END, N'')
    + ISNULL(CASE WHEN a9.[Designation] <> N'' THEN RIGHT(REPLICATE(N'0', @Digits) + CONVERT(nvarchar(10), a9.[Code]), @Digits) END, N''),
    @Designations =
      ISNULL(NULLIF(a1.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a2.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a3.[Designation], N'') + N',', N'')
    + ISNULL(NULLIF(a4.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a5.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a6.[Designation], N'') + N',', N'')
    + ISNULL(NULLIF(a7.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a8.[Designation], N'') + N',', N'') + ISNULL(NULLIF(a9.[Designation], N'') + N',', N'')
  FROM [dbo].[ArticleMatrix] am
    LEFT JOIN [dbo].[DimensionAttribute] a1 ON a1.[ID] = am.[DimensionAttribute1ID]
    LEFT JOIN [dbo].[DimensionAttribute] a2 ON a2.[ID] = am.[DimensionAttribute2ID]
    LEFT JOIN [dbo].[DimensionAttribute] a3 ON a3.[ID] = am.[DimensionAttribute3ID]
    LEFT JOIN [dbo].[DimensionAttribute] a4 ON a4.[ID] = am.[DimensionAttribute4ID]
    LEFT JOIN [dbo].[DimensionAttribute] a5 ON a5.[ID] = am.[DimensionAttribute5ID]
    LEFT JOIN [dbo].[DimensionAttribute] a6 ON a6.[ID] = am.[DimensionAttribute6ID]
    LEFT JOIN [dbo].[DimensionAttribute] a7 ON a7.[ID] = am.[DimensionAttribute7ID]
    LEFT JOIN [dbo].[DimensionAttribute] a8 ON a8.[ID] = am.[DimensionAttribute8ID]
    LEFT JOIN [dbo].[DimensionAttribute] a9 ON a9.[ID] = am.[DimensionAttribute9ID]
  WHERE am.[ID] = @ArticleMatrixID
  IF @@ROWCOUNT = 0
    RETURN 0
  IF RIGHT(@Designations, 1) = N','
    SET @Designations = LEFT(@Designations, LEN(@Designations) - 1)
  SET @MatrixAttributesCodes = @Codes
  SET @MatrixAttributesDesignation = @Designations
  RETURN 1
END
GO
-- The minimum stock of an article (of one matrix when it is given) in one warehouse, or in all of them when none is given.
CREATE PROCEDURE [dbo].[procGetArticleMinimumStock] @ArticleID int, @WarehouseID int, @ArticleMatrixID int, @Minimum float OUTPUT
AS
BEGIN
  SELECT @Minimum = SUM([Minimum]) FROM [dbo].[ArticleStock]
  WHERE [ArticleID] = @ArticleID AND (@WarehouseID IS NULL OR [WarehouseID] = @WarehouseID)
    AND (@ArticleMatrixID IS NULL OR [ArticleMatrixID] = @ArticleMatrixID)
END
GO
-- The prices and totals of an article in a currency and price group; returns the ID of the price row, or 0.
CREATE PROCEDURE [dbo].[procGetArticlePrice] @ArticleID int, @CurrencyID int, @GroupPrice nvarchar(1),
  @GrossCostPrice decimal(18,6) OUTPUT, @NetCostPrice decimal(18,6) OUTPUT,
  @SalesPrice1WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice2WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice3WithoutTaxesFees decimal(18,6) OUTPUT,
  @SalesPrice4WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice5WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice6WithoutTaxesFees decimal(18,6) OUTPUT,
  @SalesPrice7WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice8WithoutTaxesFees decimal(18,6) OUTPUT, @SalesPrice9WithoutTaxesFees decimal(18,6) OUTPUT,
  @SalesPrice1WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice2WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice3WithTaxesFees decimal(18,6) OUTPUT,
  @SalesPrice4WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice5WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice6WithTaxesFees decimal(18,6) OUTPUT,
  @SalesPrice7WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice8WithTaxesFees decimal(18,6) OUTPUT, @SalesPrice9WithTaxesFees decimal(18,6) OUTPUT,
  @TotalPurchasedQuantity float OUTPUT, @TotalSoldQuantity float OUTPUT, @TotalPurchasedValue decimal(18,6) OUTPUT, @TotalSoldValue decimal(18,6) OUTPUT,
  @AverageCostPrice decimal(18,6) OUTPUT, @AverageSalePrice decimal(18,6) OUTPUT,
  @SalesPriceExtraWithoutTaxesFees decimal(18,6) OUTPUT, @SalesPriceHoldWithoutTaxesFees decimal(18,6) OUTPUT,
  @SalesPriceExtraWithTaxesFees decimal(18,6) OUTPUT, @SalesPriceHoldWithTaxesFees decimal(18,6) OUTPUT
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID], @GrossCostPrice = [GrossCostPrice], @NetCostPrice = [NetCostPrice],
    @SalesPrice1WithoutTaxesFees = [SalesPrice1WithoutTaxesFees], @SalesPrice2WithoutTaxesFees = [SalesPrice2WithoutTaxesFees],
    @SalesPrice3WithoutTaxesFees = [SalesPrice3WithoutTaxesFees], @SalesPrice4WithoutTaxesFees = [SalesPrice4WithoutTaxesFees],
    @SalesPrice5WithoutTaxesFees = [SalesPrice5WithoutTaxesFees], @SalesPrice6WithoutTaxesFees = [SalesPrice6WithoutTaxesFees],
    @SalesPrice7WithoutTaxesFees = [SalesPrice7WithoutTaxesFees], @SalesPrice8WithoutTaxesFees = [SalesPrice8WithoutTaxesFees],
    @SalesPrice9WithoutTaxesFees = [SalesPrice9WithoutTaxesFees],
    @SalesPrice1WithTaxesFees = [SalesPrice1WithTaxesFees], @SalesPrice2WithTaxesFees = [SalesPrice2WithTaxesFees],
    @SalesPrice3WithTaxesFees = [SalesPrice3WithTaxesFees], @SalesPrice4WithTaxesFees = [SalesPrice4WithTaxesFees],
    @SalesPrice5WithTaxesFees = [SalesPrice5WithTaxesFees], @SalesPrice6WithTaxesFees = [SalesPrice6WithTaxesFees],
    @SalesPrice7WithTaxesFees = [SalesPrice7WithTaxesFees], @SalesPrice8WithTaxesFees = [SalesPrice8WithTaxesFees],
    @SalesPrice9WithTaxesFees = [SalesPrice9WithTaxesFees],
    @TotalPurchasedQuantity = [TotalPurchasedQuantity], @TotalSoldQuantity = [TotalSoldQuantity],
    @TotalPurchasedValue = [TotalPurchasedValue], @TotalSoldValue = [TotalSoldValue],
    @AverageCostPrice = [AverageCostPrice], @AverageSalePrice = [AverageSalePrice],
    @SalesPriceExtraWithoutTaxesFees = [SalesPriceExtraWithoutTaxesFees], @SalesPriceHoldWithoutTaxesFees = [SalesPriceHoldWithoutTaxesFees],
    @SalesPriceExtraWithTaxesFees = [SalesPriceExtraWithTaxesFees], @SalesPriceHoldWithTaxesFees = [SalesPriceHoldWithTaxesFees]
  FROM [dbo].[ArticlePrice]
  WHERE [ArticleID] = @ArticleID AND [CurrencyID] = @CurrencyID AND [GroupPrice] = @GroupPrice
  RETURN ISNULL(@ID, 0)
END
GO
-- The active promotion of an article at a date and time: within its dates, days of the month, hours (HH:MM) and days of
-- the week, and, when it names a range of service zones, for a terminal of one of them. @ID stays NULL when there is none.
CREATE PROCEDURE [dbo].[procGetArticlePromotion] @ArticleID int, @PromotionDateTime datetime, @TerminalConfigurationID int, @TableNumber int,
  @ID int OUTPUT, @Designation nvarchar(20) OUTPUT, @IsActive bit OUTPUT, @DateBegin datetime OUTPUT, @DateEnd datetime OUTPUT,
  @DayOfMonthBegin tinyint OUTPUT, @DayOfMonthEnd tinyint OUTPUT, @HourBegin varchar(5) OUTPUT, @HourEnd varchar(5) OUTPUT, @Type tinyint OUTPUT,
  @PriceType tinyint OUTPUT, @DiscountPercentage real OUTPUT, @TakeX tinyint OUTPUT, @PayY tinyint OUTPUT, @WeekDayMonday bit OUTPUT,
  @WeekDayTuesday bit OUTPUT, @WeekDayWednesday bit OUTPUT, @WeekDayThursday bit OUTPUT, @WeekDayFriday bit OUTPUT, @WeekDaySaturday bit OUTPUT,
  @WeekDaySunday bit OUTPUT, @DiscountFixedAmount decimal(18,6) OUTPUT, @Price decimal(18,6) OUTPUT, @PriceIncludeTax bit OUTPUT
AS
BEGIN
  DECLARE @Day date
  DECLARE @Hour varchar(5)
  DECLARE @ServiceZoneCode int
  SET @ID = NULL
  SET @Day = CONVERT(date, @PromotionDateTime)
  SET @Hour = LEFT(CONVERT(varchar(8), @PromotionDateTime, 108), 5)
  SELECT @ServiceZoneCode = sz.[Code] FROM [dbo].[TerminalConfiguration] tc INNER JOIN [dbo].[ServiceZone] sz ON sz.[ID] = tc.[ServiceZoneID]
  WHERE tc.[ID] = @TerminalConfigurationID
  SELECT @ID = p.[ID], @Designation = p.[Designation], @IsActive = p.[IsActive], @DateBegin = p.[DateBegin], @DateEnd = p.[DateEnd],
    @DayOfMonthBegin = p.[DayOfMonthBegin], @DayOfMonthEnd = p.[DayOfMonthEnd], @HourBegin = p.[HourBegin], @HourEnd = p.[HourEnd], @Type = p.[Type],
    @PriceType = p.[PriceType], @DiscountPercentage = p.[DiscountPercentage], @TakeX = p.[TakeX], @PayY = p.[PayY],
    @WeekDayMonday = p.[WeekDayMonday], @WeekDayTuesday = p.[WeekDayTuesday], @WeekDayWednesday = p.[WeekDayWednesday],
    @WeekDayThursday = p.[WeekDayThursday], @WeekDayFriday = p.[WeekDayFriday], @WeekDaySaturday = p.[WeekDaySaturday],
    @WeekDaySunday = p.[WeekDaySunday], @DiscountFixedAmount = p.[DiscountFixedAmount], @Price = p.[Price], @PriceIncludeTax = p.[PriceIncludeTax]
  FROM [dbo].[Promotion] p
    INNER JOIN [dbo].[PromotionArticle] pa ON pa.[PromotionID] = p.[ID]
  WHERE pa.[ArticleID] = @ArticleID AND p.[IsActive] = 1
    AND (p.[DateBegin] IS NULL OR CONVERT(date, p.[DateBegin]) <= @Day)
    AND (p.[DateEnd] IS NULL OR CONVERT(date, p.[DateEnd]) >= @Day)
    AND (p.[DayOfMonthBegin] IS NULL OR p.[DayOfMonthBegin] <= DAY(@PromotionDateTime))
    AND (p.[DayOfMonthEnd] IS NULL OR p.[DayOfMonthEnd] >= DAY(@PromotionDateTime))
    AND (ISNULL(p.[HourBegin], N'') = N'' OR p.[HourBegin] <= @Hour)
    AND (ISNULL(p.[HourEnd], N'') = N'' OR p.[HourEnd] >= @Hour)
    AND CASE DATEPART(weekday, @PromotionDateTime) WHEN 1 THEN p.[WeekDaySunday] WHEN 2 THEN p.[WeekDayMonday] WHEN 3 THEN p.[WeekDayTuesday]
      WHEN 4 THEN p.[WeekDayWednesday] WHEN 5 THEN p.[WeekDayThursday] WHEN 6 THEN p.[WeekDayFriday] ELSE p.[WeekDaySaturday] END = 1
    AND (p.[ServiceZoneFromCode] IS NULL OR p.[ServiceZoneFromCode] <= @ServiceZoneCode)
    AND (p.[ServiceZoneToCode] IS NULL OR p.[ServiceZoneToCode] >= @ServiceZoneCode)
  ORDER BY p.[ID]
  RETURN ISNULL(@ID, 0)
END
GO
-- The current stock of an article in one warehouse, or in all of them when none is given: of one issue number, batch or
-- serial number when one is given, else of the article (of one matrix when it is given).
CREATE PROCEDURE [dbo].[procGetArticleStock] @ArticleID int, @WarehouseID int, @ArticleMatrixID int, @ArticleBatchID int, @ArticleIssueNumberID int,
  @ArticleSerialNumberID int, @Current float OUTPUT
AS
BEGIN
  IF @ArticleIssueNumberID IS NOT NULL
    SELECT @Current = SUM(sb.[Current]) FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[ArticleStockByIssueNumber] sb ON sb.[ArticleStockID] = ast.[ID]
    WHERE ast.[ArticleID] = @ArticleID AND (@WarehouseID IS NULL OR ast.[WarehouseID] = @WarehouseID) AND sb.[ArticleIssueNumberID] = @ArticleIssueNumberID
  ELSE IF @ArticleBatchID IS NOT NULL
    SELECT @Current = SUM(sb.[Current]) FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[ArticleStockByBatch] sb ON sb.[ArticleStockID] = ast.[ID]
    WHERE ast.[ArticleID] = @ArticleID AND (@WarehouseID IS NULL OR ast.[WarehouseID] = @WarehouseID) AND sb.[ArticleBatchID] = @ArticleBatchID
  ELSE IF @ArticleSerialNumberID IS NOT NULL
    SELECT @Current = SUM(sb.[Current]) FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[ArticleStockBySerialNumber] sb ON sb.[ArticleStockID] = ast.[ID]
    WHERE ast.[ArticleID] = @ArticleID AND (@WarehouseID IS NULL OR ast.[WarehouseID] = @WarehouseID) AND sb.[ArticleSerialNumberID] = @ArticleSerialNumberID
  ELSE
    SELECT @Current = SUM(ast.[Current]) FROM [dbo].[ArticleStock] ast
    WHERE ast.[ArticleID] = @ArticleID AND (@WarehouseID IS NULL OR ast.[WarehouseID] = @WarehouseID)
      AND (@ArticleMatrixID IS NULL OR ast.[ArticleMatrixID] = @ArticleMatrixID)
END
GO
CREATE PROCEDURE [dbo].[procGetCountryIDByCode] @Code nvarchar(2)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Country] WHERE [Code] = @Code
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetCurrency] @ID int, @CurrencyCode nvarchar(3) OUTPUT, @Designation nvarchar(25) OUTPUT, @SalePrice decimal(19,9) OUTPUT,
  @PurchasePrice decimal(19,9) OUTPUT, @TriangulationSalePrice decimal(19,9) OUTPUT, @TriangulationPurchasePrice decimal(19,9) OUTPUT,
  @IntegerSingular nvarchar(20) OUTPUT, @IntegerPlural nvarchar(20) OUTPUT, @DecimalSingular nvarchar(20) OUTPUT, @DecimalPlural nvarchar(20) OUTPUT,
  @ArticleRounding decimal(18,6) OUTPUT, @DocumentRounding decimal(18,6) OUTPUT, @ArticleDecimals tinyint OUTPUT, @DocumentDecimals tinyint OUTPUT,
  @IsActive bit OUTPUT, @NumberFormatType tinyint OUTPUT, @NumberFormatDecimalSeparator nvarchar(1) OUTPUT, @NumberFormatGroupSeparator nvarchar(1) OUTPUT
AS
BEGIN
  SELECT @CurrencyCode = [CurrencyCode], @Designation = [Designation], @SalePrice = [SalePrice], @PurchasePrice = [PurchasePrice],
    @TriangulationSalePrice = [TriangulationSalePrice], @TriangulationPurchasePrice = [TriangulationPurchasePrice],
    @IntegerSingular = [IntegerSingular], @IntegerPlural = [IntegerPlural], @DecimalSingular = [DecimalSingular], @DecimalPlural = [DecimalPlural],
    @ArticleRounding = [ArticleRounding], @DocumentRounding = [DocumentRounding], @ArticleDecimals = [ArticleDecimals],
    @DocumentDecimals = [DocumentDecimals], @IsActive = [IsActive], @NumberFormatType = [NumberFormatType],
    @NumberFormatDecimalSeparator = [NumberFormatDecimalSeparator], @NumberFormatGroupSeparator = [NumberFormatGroupSeparator]
  FROM [dbo].[Currency] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetCurrencyIDByCode] @CurrencyCode nvarchar(3)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Currency] WHERE [CurrencyCode] = @CurrencyCode
  RETURN ISNULL(@ID, 0)
END
GO
-- The attribute of a dimension with the code given; when an article is given, only among the attributes it uses.
CREATE PROCEDURE [dbo].[procGetDimensionAttributeIDFromCode] @DimensionID int, @DimensionAttributeCode int, @ArticleID int
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = da.[ID] FROM [dbo].[DimensionAttribute] da
  WHERE da.[DimensionID] = @DimensionID AND da.[Code] = @DimensionAttributeCode
    AND (@ArticleID IS NULL OR EXISTS (SELECT 1 FROM [dbo].[ArticleDimensionAttribute] ada WHERE ada.[ArticleID] = @ArticleID AND ada.[DimensionAttributeID] = da.[ID]))
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetDocumentHeaderEntityType] @ID int
AS
BEGIN
  DECLARE @EntityType int
  SELECT @EntityType = [EntityType] FROM [dbo].[DocumentHeader] WHERE [ID] = @ID
  RETURN ISNULL(@EntityType, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetDocumentHeaderID] @DocumentNumber nvarchar(30), @DocumentYear int, @DocumentTypeCode nvarchar(2), @EntityID int
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = dh.[ID] FROM [dbo].[DocumentHeader] dh INNER JOIN [dbo].[DocumentType] dt ON dt.[ID] = dh.[DocumentTypeID]
  WHERE dh.[DocumentNumber] = @DocumentNumber AND dh.[DocumentYear] = @DocumentYear AND dt.[Code] = @DocumentTypeCode
    AND (@EntityID IS NULL OR dh.[EntityID] = @EntityID)
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetDocumentLastDocumentDetailSortOrder] @DocumentHeaderID int
AS
BEGIN
  DECLARE @SortOrder int
  SELECT @SortOrder = MAX([SortOrder]) FROM [dbo].[DocumentDetail] WHERE [DocumentHeaderID] = @DocumentHeaderID
  RETURN ISNULL(@SortOrder, 0)
END
GO
-- The tax point date of a document: its own when it has one, else the document's date.
CREATE PROCEDURE [dbo].[procGetDocumentTaxPointDate] @DocumentHeaderID int, @TaxPointDate date OUTPUT
AS
BEGIN
  SELECT @TaxPointDate = CONVERT(date, ISNULL([TaxPointDate], [DocumentDate])) FROM [dbo].[DocumentHeader] WHERE [ID] = @DocumentHeaderID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetDocumentType] @ID int, @Code nvarchar(3) OUTPUT, @Designation nvarchar(30) OUTPUT, @EntityType tinyint OUTPUT,
  @CurrentAccountTransactionType varchar(1) OUTPUT, @StockTransactionType varchar(1) OUTPUT, @ReportOperationType varchar(1) OUTPUT,
  @AffectsArticleAveragePrices bit OUTPUT, @AffectsArticleTransactionTotals bit OUTPUT, @GeneratesReceipt bit OUTPUT, @PrinterCopies tinyint OUTPUT,
  @AffectsSalesPersonSales bit OUTPUT, @ReportName nvarchar(90) OUTPUT, @TransactionType tinyint OUTPUT, @PrintPreview bit OUTPUT,
  @SourceWarehouseID int OUTPUT, @TargetWarehouseID int OUTPUT, @PricesIncludeTax bit OUTPUT, @SalePriceCalculationType tinyint OUTPUT,
  @PriceType tinyint OUTPUT, @ApplicationType tinyint OUTPUT, @PrintLogo_POS bit OUTPUT, @PrintLogo_Retail bit OUTPUT,
  @PrinterCopiesForeignCurrency tinyint OUTPUT, @IsActive bit OUTPUT, @SAFTCode varchar(2) OUTPUT, @ArchivePrintedDocument bit OUTPUT,
  @UseTemporaryNumbering bit OUTPUT, @AccountingGroupUp bit OUTPUT, @AlternativeDocumentTypeID int OUTPUT, @SendDocumentsByEmail bit OUTPUT,
  @SAFTUtilizationType tinyint OUTPUT, @UseCashAccountingScheme bit OUTPUT, @Hash varchar(200) OUTPUT, @CalculateArticleTotals tinyint OUTPUT,
  @EDICode varchar(3) OUTPUT, @CVCode tinyint OUTPUT, @CVReceiptTypeCode tinyint OUTPUT
AS
BEGIN
  SELECT @Code = [Code], @Designation = [Designation], @EntityType = [EntityType], @CurrentAccountTransactionType = [CurrentAccountTransactionType],
    @StockTransactionType = [StockTransactionType], @ReportOperationType = [ReportOperationType], @AffectsArticleAveragePrices = [AffectsArticleAveragePrices],
    @AffectsArticleTransactionTotals = [AffectsArticleTransactionTotals], @GeneratesReceipt = [GeneratesReceipt], @PrinterCopies = [PrinterCopies],
    @AffectsSalesPersonSales = [AffectsSalesPersonSales], @ReportName = [ReportName], @TransactionType = [TransactionType], @PrintPreview = [PrintPreview],
    @SourceWarehouseID = [SourceWarehouseID], @TargetWarehouseID = [TargetWarehouseID], @PricesIncludeTax = [PricesIncludeTax],
    @SalePriceCalculationType = [SalePriceCalculationType], @PriceType = [PriceType], @ApplicationType = [ApplicationType],
    @PrintLogo_POS = [PrintLogo_POS], @PrintLogo_Retail = [PrintLogo_Retail], @PrinterCopiesForeignCurrency = [PrinterCopiesForeignCurrency],
    @IsActive = [IsActive], @SAFTCode = [SAFTCode], @ArchivePrintedDocument = [ArchivePrintedDocument], @UseTemporaryNumbering = [UseTemporaryNumbering],
    @AccountingGroupUp = [AccountingGroupUp], @AlternativeDocumentTypeID = [AlternativeDocumentTypeID], @SendDocumentsByEmail = [SendDocumentsByEmail],
    @SAFTUtilizationType = [SAFTUtilizationType], @UseCashAccountingScheme = [UseCashAccountingScheme], @Hash = [Hash],
    @CalculateArticleTotals = [CalculateArticleTotals], @EDICode = [EDICode], @CVCode = [CVCode], @CVReceiptTypeCode = [CVReceiptTypeCode]
  FROM [dbo].[DocumentType] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetDocumentTypeIDByCode] @DocumentTypeCode nvarchar(2)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[DocumentType] WHERE [Code] = @DocumentTypeCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetEntity] @ID int, @Code int OUTPUT, @Name nvarchar(100) OUTPUT, @IsActive bit OUTPUT, @EntityType tinyint OUTPUT,
  @TaxPayerID nvarchar(20) OUTPUT, @Address nvarchar(150) OUTPUT, @ZipCode nvarchar(80) OUTPUT, @Location nvarchar(90) OUTPUT, @CountryID int OUTPUT,
  @DiscountPercentage1 real OUTPUT, @DiscountPercentage2 real OUTPUT, @DiscountLevel tinyint OUTPUT, @TaxExemptionReasonID int OUTPUT,
  @CanAffectRetemptionAtSource bit OUTPUT, @SendDocumentsByEmail bit OUTPUT, @ElectronicDocumentsType tinyint OUTPUT, @AreaID int OUTPUT
AS
BEGIN
  SELECT @Code = [Code], @Name = [Name], @IsActive = [IsActive], @EntityType = [EntityType], @TaxPayerID = [TaxPayerID], @Address = [Address],
    @ZipCode = [ZipCode], @Location = [Location], @CountryID = [CountryID], @DiscountPercentage1 = [DiscountPercentage1],
    @DiscountPercentage2 = [DiscountPercentage2], @DiscountLevel = [DiscountLevel], @TaxExemptionReasonID = [TaxExemptionReasonID],
    @CanAffectRetemptionAtSource = [CanAffectRetemptionAtSource], @SendDocumentsByEmail = [SendDocumentsByEmail],
    @ElectronicDocumentsType = [ElectronicDocumentsType], @AreaID = [AreaID]
  FROM [dbo].[Entity] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetEntityIDByCode] @EntityCode int
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Entity] WHERE [Code] = @EntityCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetFamilyIDByCode] @FamilyCode int
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Family] WHERE [FamilyCode] = @FamilyCode
  RETURN ISNULL(@ID, 0)
END
GO
-- The date of the last full backup of this database, from the server's backup history (msdb); NULL when the server keeps none.
CREATE PROCEDURE [dbo].[procGetLastBackupDate] @LastBackupDate datetime OUTPUT
AS
BEGIN
  SET @LastBackupDate = NULL
  IF DB_ID(N'msdb') IS NOT NULL
    SELECT @LastBackupDate = MAX([backup_finish_date]) FROM [msdb].[dbo].[backupset] WHERE [database_name] = DB_NAME() AND [type] = 'D'
END
GO
-- The date of the last restore of this database, from the server's restore history (msdb); NULL when the server keeps none.
CREATE PROCEDURE [dbo].[procGetLastRestoreDate] @LastRestoreDate datetime OUTPUT
AS
BEGIN
  SET @LastRestoreDate = NULL
  IF DB_ID(N'msdb') IS NOT NULL
    SELECT @LastRestoreDate = MAX([restore_date]) FROM [msdb].[dbo].[restorehistory] WHERE [destination_database_name] = DB_NAME()
END
GO
CREATE PROCEDURE [dbo].[procGetPaymentConditionIDByCode] @PaymentConditionCode nvarchar(2)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[PaymentCondition] WHERE [PaymentConditionCode] = @PaymentConditionCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetPaymentType] @ID int, @Designation nvarchar(20) OUTPUT, @AfectTurnover bit OUTPUT, @AllowExchange bit OUTPUT,
  @Limit decimal(18,6) OUTPUT, @CommissionPercentage real OUTPUT, @PrintCheque bit OUTPUT, @AskRemarks bit OUTPUT, @CashOut bit OUTPUT,
  @ForceDocumentTypeID int OUTPUT, @CurrentAccountTransferType tinyint OUTPUT, @CurrentAccountTransactionType varchar(1) OUTPUT, @IsActive bit OUTPUT,
  @SAFTCode varchar(2) OUTPUT, @PMSInterfaceID int OUTPUT, @RecalculateDetailsPriceWithForceDocumentTypePriceType bit OUTPUT,
  @PaymentPeripheralType tinyint OUTPUT, @AskForCreditDocument bit OUTPUT, @CreditDocumentUse tinyint OUTPUT, @ElectronicPaymentType tinyint OUTPUT
AS
BEGIN
  SELECT @Designation = [Designation], @AfectTurnover = [AfectTurnover], @AllowExchange = [AllowExchange], @Limit = [Limit],
    @CommissionPercentage = [CommissionPercentage], @PrintCheque = [PrintCheque], @AskRemarks = [AskRemarks], @CashOut = [CashOut],
    @ForceDocumentTypeID = [ForceDocumentTypeID], @CurrentAccountTransferType = [CurrentAccountTransferType],
    @CurrentAccountTransactionType = [CurrentAccountTransactionType], @IsActive = [IsActive], @SAFTCode = [SAFTCode], @PMSInterfaceID = [PMSInterfaceID],
    @RecalculateDetailsPriceWithForceDocumentTypePriceType = [RecalculateDetailsPriceWithForceDocumentTypePriceType],
    @PaymentPeripheralType = [PaymentPeripheralType], @AskForCreditDocument = [AskForCreditDocument], @CreditDocumentUse = [CreditDocumentUse],
    @ElectronicPaymentType = [ElectronicPaymentType]
  FROM [dbo].[PaymentType] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetPublisherIDByDesignation] @Designation nvarchar(40)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Publisher] WHERE [Designation] = @Designation
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetSalesPersonIDByCode] @SalesPersonCode nvarchar(3)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[SalesPerson] WHERE [SalesPersonCode] = @SalesPersonCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetServiceZone] @ID int, @code int OUTPUT, @designation nvarchar(25) OUTPUT, @isactive bit OUTPUT, @warehouseID int OUTPUT,
  @retailSaleDocumentTypeID int OUTPUT, @retailReceiptDocumentTypeID int OUTPUT, @retailOrderDocumentTypeID int OUTPUT, @POSSaleDocumentTypeID int OUTPUT,
  @POSReceiptDocumentTypeID int OUTPUT, @supplierPurchaseDocumentTypeID int OUTPUT, @supplierReceiptDocumentTypeID int OUTPUT,
  @supplierOrderDocumentTypeID int OUTPUT, @fabricationDocumentTypeID int OUTPUT, @billDocumentTypeID int OUTPUT,
  @internalConsumptionDocumentTypeID int OUTPUT, @stockBreakDocumentTypeID int OUTPUT, @printRequestCancelTicket bit OUTPUT,
  @printRequestTransferTicket bit OUTPUT, @afterRequestPrinting tinyint OUTPUT, @requestPrintType tinyint OUTPUT, @billAndDocumentsPrintType tinyint OUTPUT,
  @canceledDocumentTypeID int OUTPUT, @budgetingDocumentTypeID int OUTPUT, @articleListType tinyint OUTPUT, @creditDocumentTypeID int OUTPUT,
  @pmsCreditDocumentTypeID int OUTPUT, @retailElectronicDocumentTypeID int OUTPUT, @POSElectronicDocumentTypeID int OUTPUT
AS
BEGIN
  SELECT @code = [Code], @designation = [Designation], @isactive = [IsActive], @warehouseID = [WarehouseID],
    @retailSaleDocumentTypeID = [RetailSaleDocumentTypeID], @retailReceiptDocumentTypeID = [RetailReceiptDocumentTypeID],
    @retailOrderDocumentTypeID = [RetailOrderDocumentTypeID], @POSSaleDocumentTypeID = [POSSaleDocumentTypeID],
    @POSReceiptDocumentTypeID = [POSReceiptDocumentTypeID], @supplierPurchaseDocumentTypeID = [SupplierPurchaseDocumentTypeID],
    @supplierReceiptDocumentTypeID = [SupplierReceiptDocumentTypeID], @supplierOrderDocumentTypeID = [SupplierOrderDocumentTypeID],
    @fabricationDocumentTypeID = [FabricationDocumentTypeID], @billDocumentTypeID = [BillDocumentTypeID],
    @internalConsumptionDocumentTypeID = [InternalConsumptionDocumentTypeID], @stockBreakDocumentTypeID = [StockBreakDocumentTypeID],
    @printRequestCancelTicket = [PrintRequestCancelTicket], @printRequestTransferTicket = [PrintRequestTransferTicket],
    @afterRequestPrinting = [AfterRequestPrinting], @requestPrintType = [RequestPrintType], @billAndDocumentsPrintType = [BillAndDocumentsPrintType],
    @canceledDocumentTypeID = [CanceledDocumentTypeID], @budgetingDocumentTypeID = [BudgetingDocumentTypeID], @articleListType = [ArticleListType],
    @creditDocumentTypeID = [CreditDocumentTypeID], @pmsCreditDocumentTypeID = [PMSCreditDocumentTypeID],
    @retailElectronicDocumentTypeID = [RetailElectronicDocumentTypeID], @POSElectronicDocumentTypeID = [POSElectronicDocumentTypeID]
  FROM [dbo].[ServiceZone] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetShippingTypeIDByCode] @ShippingTypeCode nvarchar(3)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[ShippingType] WHERE [ShippingTypeCode] = @ShippingTypeCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetTaxExemptionReasonIDByDesignation] @Designation nvarchar(60)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[TaxExemptionReason] WHERE [Designation] = @Designation
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetTaxFeeRate] @ID int, @TaxFeeID int OUTPUT, @Percentage real OUTPUT, @FixedAmount decimal(18,6) OUTPUT,
  @SAFTDesignationID tinyint OUTPUT, @SAFTLocation tinyint OUTPUT, @DateBegin datetime OUTPUT, @DateEnd datetime OUTPUT, @TaxFeeCode nvarchar(3) OUTPUT,
  @TaxFeeDesignation nvarchar(20) OUTPUT, @TaxFeeType tinyint OUTPUT, @TaxFeeTaxablePercentageOfPrice real OUTPUT, @TaxFeeApplyOrder tinyint OUTPUT,
  @TaxFeeIncludePreviousTaxesFees bit OUTPUT, @TaxFeeIsActive bit OUTPUT, @TaxFeeTextWhenRevertToEntities nvarchar(255) OUTPUT,
  @TaxFeeIsDemandedAndDeductibleOnPayment bit OUTPUT, @TaxFeeTextWhenDemandedAndDeductibleOnPayment nvarchar(255) OUTPUT,
  @TaxFeeRateDesignation nvarchar(30) OUTPUT, @TaxFeeRateUnitDesignation nvarchar(10) OUTPUT, @TaxFeeRateCalculationType tinyint OUTPUT,
  @TaxFeeRateEDICodeType tinyint OUTPUT, @TaxFeeEDICode varchar(3) OUTPUT
AS
BEGIN
  SELECT @TaxFeeID = tfr.[TaxFeeID], @Percentage = tfr.[Percentage], @FixedAmount = tfr.[FixedAmount], @SAFTDesignationID = tfr.[SAFTDesignationID],
    @SAFTLocation = tfr.[SAFTLocation], @DateBegin = tfr.[DateBegin], @DateEnd = tfr.[DateEnd], @TaxFeeCode = tf.[Code],
    @TaxFeeDesignation = tf.[Designation], @TaxFeeType = tf.[Type], @TaxFeeTaxablePercentageOfPrice = tf.[TaxablePercentageOfPrice],
    @TaxFeeApplyOrder = tf.[ApplyOrder], @TaxFeeIncludePreviousTaxesFees = tf.[IncludePreviousTaxesFees], @TaxFeeIsActive = tf.[IsActive],
    @TaxFeeTextWhenRevertToEntities = tf.[TextWhenRevertToEntities], @TaxFeeIsDemandedAndDeductibleOnPayment = tf.[IsDemandedAndDeductibleOnPayment],
    @TaxFeeTextWhenDemandedAndDeductibleOnPayment = tf.[TextWhenDemandedAndDeductibleOnPayment], @TaxFeeRateDesignation = tfr.[Designation],
    @TaxFeeRateUnitDesignation = tfr.[UnitDesignation], @TaxFeeRateCalculationType = tfr.[CalculationType], @TaxFeeRateEDICodeType = tfr.[EDICodeType],
    @TaxFeeEDICode = tf.[EDICode]
  FROM [dbo].[TaxFeeRate] tfr INNER JOIN [dbo].[TaxFee] tf ON tf.[ID] = tfr.[TaxFeeID]
  WHERE tfr.[ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetTerminalConfiguration] @ID int, @code int OUTPUT, @designation nvarchar(35) OUTPUT, @isactive bit OUTPUT, @serviceZoneID int OUTPUT
AS
BEGIN
  SELECT @code = [Code], @designation = [Designation], @isactive = [IsActive], @serviceZoneID = [ServiceZoneID]
  FROM [dbo].[TerminalConfiguration] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetTerminalConfigurationIDByCode] @TerminalConfigurationCode int
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[TerminalConfiguration] WHERE [Code] = @TerminalConfigurationCode
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetUnit] @ID int, @UnitCode nvarchar(5) OUTPUT, @Designation nvarchar(30) OUTPUT, @UnitType tinyint OUTPUT, @BaseUnitID int OUTPUT,
  @ConversionFactor float OUTPUT, @AbsoluteValue float OUTPUT, @UseXYZQuantity bit OUTPUT, @IsActive bit OUTPUT, @EDICode varchar(3) OUTPUT
AS
BEGIN
  SELECT @UnitCode = [UnitCode], @Designation = [Designation], @UnitType = [UnitType], @BaseUnitID = [BaseUnitID], @ConversionFactor = [ConversionFactor],
    @AbsoluteValue = [AbsoluteValue], @UseXYZQuantity = [UseXYZQuantity], @IsActive = [IsActive], @EDICode = [EDICode]
  FROM [dbo].[Unit] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetUserAccount] @ID int, @userName nvarchar(40) OUTPUT, @userLogin nvarchar(10) OUTPUT
AS
BEGIN
  SELECT @userName = [UserName], @userLogin = [UserLogin] FROM [dbo].[UserAccount] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetUserAccountIDByUserLogin] @UserLogin nvarchar(10)
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[UserAccount] WHERE [UserLogin] = @UserLogin
  RETURN ISNULL(@ID, 0)
END
GO
-- The access of a user group to an option of a kind (menu option, document type, service zone, ...); returns its ID, or 0.
CREATE PROCEDURE [dbo].[procGetUserGroupAccess] @OptionType tinyint, @UserGroupID int, @OptionID varchar(100), @DocumentTypeID int, @ServiceZoneID int,
  @ModuleID nvarchar(100) OUTPUT, @CanRead bit OUTPUT, @CanEdit bit OUTPUT, @CanInsert bit OUTPUT, @CanDelete bit OUTPUT
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID], @ModuleID = [ModuleID], @CanRead = [CanRead], @CanEdit = [CanEdit], @CanInsert = [CanInsert], @CanDelete = [CanDelete]
  FROM [dbo].[UserGroupAccess]
  WHERE [UserGroupID] = @UserGroupID AND (@OptionType IS NULL OR [OptionType] = @OptionType) AND (@OptionID IS NULL OR [OptionID] = @OptionID)
    AND (@DocumentTypeID IS NULL OR [DocumentTypeID] = @DocumentTypeID) AND (@ServiceZoneID IS NULL OR [ServiceZoneID] = @ServiceZoneID)
  RETURN ISNULL(@ID, 0)
END
GO
CREATE PROCEDURE [dbo].[procGetWarehouse] @ID int, @warehouseCode smallint OUTPUT, @suffix nvarchar(4) OUTPUT, @designation nvarchar(30) OUTPUT, @isactive bit OUTPUT
AS
BEGIN
  SELECT @warehouseCode = [WarehouseCode], @suffix = [Suffix], @designation = [Designation], @isactive = [IsActive]
  FROM [dbo].[Warehouse] WHERE [ID] = @ID
  RETURN @@ROWCOUNT
END
GO
CREATE PROCEDURE [dbo].[procGetWarehouseIDByCode] @WarehouseCode smallint
AS
BEGIN
  DECLARE @ID int
  SELECT @ID = [ID] FROM [dbo].[Warehouse] WHERE [WarehouseCode] = @WarehouseCode
  RETURN ISNULL(@ID, 0)
END
GO
-- Whether documents of a type that is exported to SAF-T (it has a SAF-T code) were issued between the two dates.
CREATE PROCEDURE [dbo].[procHasDocumentsToExportToSAFT] @StartDate datetime, @EndDate datetime, @HasDocuments bit OUTPUT
AS
BEGIN
  SET @HasDocuments = CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentHeader]
    WHERE CONVERT(date, [DocumentDate]) BETWEEN CONVERT(date, @StartDate) AND CONVERT(date, @EndDate) AND [DocumentTypeSAFTCode] <> '') THEN 1 ELSE 0 END
END
GO
-- Recalculates the space used by the digital archive (files of entities and documents, electronic documents, SAF-T,
-- inventory and accounting exports, custom templates) and keeps it in the DigitalArchive row.
CREATE PROCEDURE [dbo].[procRefreshDigitalArchiveUsedSpace]
AS
BEGIN
  DECLARE @Entity bigint
  DECLARE @Document bigint
  DECLARE @ElectronicDocuments bigint
  DECLARE @SAFT bigint
  DECLARE @Inventory bigint
  DECLARE @ReportTemplate bigint
  DECLARE @LabelTemplate bigint
  DECLARE @MenuTemplate bigint
  DECLARE @RequestTemplate bigint
  DECLARE @Accounting bigint
  SELECT @Entity = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[EntityDigitalArchive]
  SELECT @Document = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[DocumentHeaderDigitalArchive]
  SELECT @ElectronicDocuments = ISNULL(SUM(CONVERT(bigint, [ContentSizeInBytes])), 0) FROM [dbo].[ElectronicDocumentsDigitalArchive]
  SELECT @SAFT = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[SAFTExportLog] WHERE [IsFileAvailable] = 1
  SELECT @Inventory = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[InventoryExportLog] WHERE [IsFileAvailable] = 1
  SELECT @ReportTemplate = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[ReportTemplate] WHERE [IsCustom] = 1
  SELECT @LabelTemplate = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[LabelTemplate] WHERE [IsCustom] = 1
  SELECT @MenuTemplate = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[MenuTemplate] WHERE [IsCustom] = 1
  SELECT @RequestTemplate = ISNULL(SUM([FileSizeInBytes]), 0) FROM [dbo].[RequestTemplate] WHERE [IsCustom] = 1
  SELECT @Accounting = ISNULL(SUM([ContentSizeInBytes]), 0) FROM [dbo].[AccountingExportLog] WHERE [FileContent] IS NOT NULL
  IF NOT EXISTS (SELECT 1 FROM [dbo].[DigitalArchive])
    INSERT INTO [dbo].[DigitalArchive] ([EntityDigitalArchiveSize], [DocumentHeaderDigitalArchiveSize], [ElectronicDocumentsDigitalArchiveSize],
      [SAFTExportLogSize], [InventoryExportLogSize], [ReportTemplateSize], [LabelTemplateSize], [MenuTemplateSize], [RequestTemplateSize],
      [AccountingExportLogSize], [TotalSize], [LastCalculationDate])
    VALUES (0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, GETDATE())
  UPDATE [dbo].[DigitalArchive] SET [EntityDigitalArchiveSize] = @Entity, [DocumentHeaderDigitalArchiveSize] = @Document,
    [ElectronicDocumentsDigitalArchiveSize] = @ElectronicDocuments, [SAFTExportLogSize] = @SAFT, [InventoryExportLogSize] = @Inventory,
    [ReportTemplateSize] = @ReportTemplate, [LabelTemplateSize] = @LabelTemplate, [MenuTemplateSize] = @MenuTemplate,
    [RequestTemplateSize] = @RequestTemplate, [AccountingExportLogSize] = @Accounting,
    [TotalSize] = @Entity + @Document + @ElectronicDocuments + @SAFT + @Inventory + @ReportTemplate + @LabelTemplate + @MenuTemplate + @RequestTemplate + @Accounting,
    [LastCalculationDate] = GETDATE()
END
GO
-- Sets to zero the stock of an article (with its issue numbers, batches and serial numbers) in the warehouses with codes
-- in the range given (all of them when none is given), and its ordered quantities when @affectOrdersContent is set.
CREATE PROCEDURE [dbo].[procResetArticleStock] @ArticleID int, @FromWarehouseCode int, @ToWarehouseCode int, @affectOrdersContent bit
AS
BEGIN
  UPDATE [dbo].[ArticleStockByIssueNumber] SET [Current] = 0
  WHERE [ArticleStockID] IN (SELECT ast.[ID] FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[Warehouse] w ON w.[ID] = ast.[WarehouseID]
    WHERE ast.[ArticleID] = @ArticleID AND (@FromWarehouseCode IS NULL OR w.[WarehouseCode] >= @FromWarehouseCode)
      AND (@ToWarehouseCode IS NULL OR w.[WarehouseCode] <= @ToWarehouseCode))
  UPDATE [dbo].[ArticleStockByBatch] SET [Current] = 0
  WHERE [ArticleStockID] IN (SELECT ast.[ID] FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[Warehouse] w ON w.[ID] = ast.[WarehouseID]
    WHERE ast.[ArticleID] = @ArticleID AND (@FromWarehouseCode IS NULL OR w.[WarehouseCode] >= @FromWarehouseCode)
      AND (@ToWarehouseCode IS NULL OR w.[WarehouseCode] <= @ToWarehouseCode))
  UPDATE [dbo].[ArticleStockBySerialNumber] SET [Current] = 0
  WHERE [ArticleStockID] IN (SELECT ast.[ID] FROM [dbo].[ArticleStock] ast INNER JOIN [dbo].[Warehouse] w ON w.[ID] = ast.[WarehouseID]
    WHERE ast.[ArticleID] = @ArticleID AND (@FromWarehouseCode IS NULL OR w.[WarehouseCode] >= @FromWarehouseCode)
      AND (@ToWarehouseCode IS NULL OR w.[WarehouseCode] <= @ToWarehouseCode))
  UPDATE [dbo].[ArticleStock] SET [Current] = 0,
    [OrderedFromCustomers] = CASE WHEN @affectOrdersContent = 1 THEN 0 ELSE [OrderedFromCustomers] END,
    [OrderedToSuppliers] = CASE WHEN @affectOrdersContent = 1 THEN 0 ELSE [OrderedToSuppliers] END
  WHERE [ArticleID] = @ArticleID
    AND [WarehouseID] IN (SELECT [ID] FROM [dbo].[Warehouse] WHERE (@FromWarehouseCode IS NULL OR [WarehouseCode] >= @FromWarehouseCode)
      AND (@ToWarehouseCode IS NULL OR [WarehouseCode] <= @ToWarehouseCode))
END
GO
-- Sets to zero the purchase and sale totals of an article (in every currency and price group), and its average prices
-- when @ResetAveragePrices is set.
CREATE PROCEDURE [dbo].[procResetArticleTotals] @ArticleID int, @ResetAveragePrices bit
AS
BEGIN
  UPDATE [dbo].[ArticlePrice] SET [TotalPurchasedQuantity] = 0, [TotalSoldQuantity] = 0, [TotalPurchasedValue] = 0, [TotalSoldValue] = 0,
    [AverageCostPrice] = CASE WHEN @ResetAveragePrices = 1 THEN 0 ELSE [AverageCostPrice] END,
    [AverageSalePrice] = CASE WHEN @ResetAveragePrices = 1 THEN 0 ELSE [AverageSalePrice] END
  WHERE [ArticleID] = @ArticleID
END
GO
-- Moves the stock of an article in a warehouse (of one matrix when it is given) by a quantity: up for '+', down for '-'.
-- Standard documents move the current stock, with the stock of the issue number, batch and serial number given; orders
-- move the quantities ordered by customers (a customer order takes stock out: '-') or to suppliers (brings it in: '+').
-- Rows that do not exist yet are made. Quantities are rounded to @QuantityNumberOfDecimals.
CREATE PROCEDURE [dbo].[procSetArticleStock] @ArticleID int, @WarehouseID int, @Quantity float, @ArticleMatrixID int, @ArticleIssueNumberID int,
  @ArticleBatchID int, @ArticleSerialNumberID int, @StockTransactionType varchar(1), @IsCustomer bit, @IsSupplier bit, @IsStandardDocument bit,
  @IsOrderDocument bit, @QuantityNumberOfDecimals tinyint
AS
BEGIN
  DECLARE @ArticleStockID int
  DECLARE @Movement float
  IF @StockTransactionType NOT IN ('+', '-')
    RETURN 0
  SET @Movement = CASE WHEN @StockTransactionType = '-' THEN -@Quantity ELSE @Quantity END
  SELECT @ArticleStockID = [ID] FROM [dbo].[ArticleStock]
  WHERE [ArticleID] = @ArticleID AND [WarehouseID] = @WarehouseID AND ISNULL([ArticleMatrixID], 0) = ISNULL(@ArticleMatrixID, 0)
  IF @ArticleStockID IS NULL
  BEGIN
    INSERT INTO [dbo].[ArticleStock] ([WarehouseID], [ArticleID], [ArticleMatrixID], [Minimum], [Maximum], [Reposition], [Current], [Location],
      [OrderedFromCustomers], [OrderedToSuppliers])
    VALUES (@WarehouseID, @ArticleID, @ArticleMatrixID, 0, 0, 0, 0, N'', 0, 0)
    SET @ArticleStockID = SCOPE_IDENTITY()
  END
  IF @IsOrderDocument = 1
  BEGIN
    IF @IsCustomer = 1
      UPDATE [dbo].[ArticleStock] SET [OrderedFromCustomers] = ROUND([OrderedFromCustomers] - @Movement, @QuantityNumberOfDecimals) WHERE [ID] = @ArticleStockID
    IF @IsSupplier = 1
      UPDATE [dbo].[ArticleStock] SET [OrderedToSuppliers] = ROUND([OrderedToSuppliers] + @Movement, @QuantityNumberOfDecimals) WHERE [ID] = @ArticleStockID
    RETURN 0
  END
  UPDATE [dbo].[ArticleStock] SET [Current] = ROUND([Current] + @Movement, @QuantityNumberOfDecimals) WHERE [ID] = @ArticleStockID
  IF @ArticleIssueNumberID IS NOT NULL
  BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[ArticleStockByIssueNumber] WHERE [ArticleStockID] = @ArticleStockID AND [ArticleIssueNumberID] = @ArticleIssueNumberID)
      INSERT INTO [dbo].[ArticleStockByIssueNumber] ([ArticleStockID], [ArticleIssueNumberID], [Current]) VALUES (@ArticleStockID, @ArticleIssueNumberID, 0)
    UPDATE [dbo].[ArticleStockByIssueNumber] SET [Current] = ROUND([Current] + @Movement, @QuantityNumberOfDecimals)
    WHERE [ArticleStockID] = @ArticleStockID AND [ArticleIssueNumberID] = @ArticleIssueNumberID
  END
  IF @ArticleBatchID IS NOT NULL
  BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[ArticleStockByBatch] WHERE [ArticleStockID] = @ArticleStockID AND [ArticleBatchID] = @ArticleBatchID)
      INSERT INTO [dbo].[ArticleStockByBatch] ([ArticleStockID], [ArticleBatchID], [Current]) VALUES (@ArticleStockID, @ArticleBatchID, 0)
    UPDATE [dbo].[ArticleStockByBatch] SET [Current] = ROUND([Current] + @Movement, @QuantityNumberOfDecimals)
    WHERE [ArticleStockID] = @ArticleStockID AND [ArticleBatchID] = @ArticleBatchID
  END
  IF @ArticleSerialNumberID IS NOT NULL
  BEGIN
    IF NOT EXISTS (SELECT 1 FROM [dbo].[ArticleStockBySerialNumber] WHERE [ArticleStockID] = @ArticleStockID AND [ArticleSerialNumberID] = @ArticleSerialNumberID)
      INSERT INTO [dbo].[ArticleStockBySerialNumber] ([ArticleStockID], [ArticleSerialNumberID], [Current]) VALUES (@ArticleStockID, @ArticleSerialNumberID, 0)
    UPDATE [dbo].[ArticleStockBySerialNumber] SET [Current] = ROUND([Current] + @Movement, @QuantityNumberOfDecimals)
    WHERE [ArticleStockID] = @ArticleStockID AND [ArticleSerialNumberID] = @ArticleSerialNumberID
  END
  RETURN 0
END
GO
-- Adds a document line to the purchase (supplier documents: '+' buys, '-' returns) or sale (customer documents: '-' sells,
-- '+' returns) totals of an article in a currency and price group, when the document type affects them; recalculates the
-- average cost and sale prices from those totals when the document type affects average prices; and keeps the date of
-- the last purchase or sale. A composed article counts the value of its components when it is given.
CREATE PROCEDURE [dbo].[procSetArticleTotals] @ArticleID int, @ArticleType tinyint, @ArticleProductionType tinyint, @CurrencyID int, @GroupPrice varchar(1),
  @Quantity float, @Value decimal(18,6), @StockTransactionType varchar(1), @IsCustomer bit, @IsSupplier bit, @AffectsArticleTransactionTotals bit,
  @AffectsArticleAveragePrices bit, @AverageCostPriceCalculationRule tinyint, @WorkingDate datetime, @ArticleValueFromComponents decimal(18,6)
AS
BEGIN
  DECLARE @Sign int
  IF @ArticleType = 4 AND @ArticleValueFromComponents IS NOT NULL
    SET @Value = @ArticleValueFromComponents
  SET @Sign = CASE WHEN (@IsSupplier = 1 AND @StockTransactionType = '-') OR (@IsCustomer = 1 AND @StockTransactionType = '+') THEN -1 ELSE 1 END
  IF NOT EXISTS (SELECT 1 FROM [dbo].[ArticlePrice] WHERE [ArticleID] = @ArticleID AND [CurrencyID] = @CurrencyID AND [GroupPrice] = @GroupPrice)
    INSERT INTO [dbo].[ArticlePrice] ([ArticleID], [CurrencyID], [GroupPrice], [GrossCostPrice], [NetCostPrice],
      [SalesPrice1WithoutTaxesFees], [SalesPrice2WithoutTaxesFees], [SalesPrice3WithoutTaxesFees], [SalesPrice4WithoutTaxesFees], [SalesPrice5WithoutTaxesFees],
      [SalesPrice6WithoutTaxesFees], [SalesPrice7WithoutTaxesFees], [SalesPrice8WithoutTaxesFees], [SalesPrice9WithoutTaxesFees],
      [SalesPrice1WithTaxesFees], [SalesPrice2WithTaxesFees], [SalesPrice3WithTaxesFees], [SalesPrice4WithTaxesFees], [SalesPrice5WithTaxesFees],
      [SalesPrice6WithTaxesFees], [SalesPrice7WithTaxesFees], [SalesPrice8WithTaxesFees], [SalesPrice9WithTaxesFees],
      [TotalPurchasedQuantity], [TotalSoldQuantity], [TotalPurchasedValue], [TotalSoldValue], [AverageCostPrice], [AverageSalePrice],
      [SalesPriceExtraWithoutTaxesFees], [SalesPriceHoldWithoutTaxesFees], [SalesPriceExtraWithTaxesFees], [SalesPriceHoldWithTaxesFees])
    VALUES (@ArticleID, @CurrencyID, @GroupPrice, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0)
  IF @AffectsArticleTransactionTotals = 1 AND @IsSupplier = 1
    UPDATE [dbo].[ArticlePrice] SET [TotalPurchasedQuantity] = [TotalPurchasedQuantity] + @Sign * @Quantity, [TotalPurchasedValue] = [TotalPurchasedValue] + @Sign * @Value
    WHERE [ArticleID] = @ArticleID AND [CurrencyID] = @CurrencyID AND [GroupPrice] = @GroupPrice
  IF @AffectsArticleTransactionTotals = 1 AND @IsCustomer = 1
    UPDATE [dbo].[ArticlePrice] SET [TotalSoldQuantity] = [TotalSoldQuantity] + @Sign * @Quantity, [TotalSoldValue] = [TotalSoldValue] + @Sign * @Value
    WHERE [ArticleID] = @ArticleID AND [CurrencyID] = @CurrencyID AND [GroupPrice] = @GroupPrice
  IF @AffectsArticleAveragePrices = 1
    UPDATE [dbo].[ArticlePrice]
    SET [AverageCostPrice] = CASE WHEN [TotalPurchasedQuantity] > 0 THEN [TotalPurchasedValue] / CONVERT(decimal(18,6), [TotalPurchasedQuantity]) ELSE [AverageCostPrice] END,
      [AverageSalePrice] = CASE WHEN [TotalSoldQuantity] > 0 THEN [TotalSoldValue] / CONVERT(decimal(18,6), [TotalSoldQuantity]) ELSE [AverageSalePrice] END
    WHERE [ArticleID] = @ArticleID AND [CurrencyID] = @CurrencyID AND [GroupPrice] = @GroupPrice
  IF @IsSupplier = 1 AND @Sign = 1
    UPDATE [dbo].[Article] SET [LastPurchaseDate] = @WorkingDate WHERE [ID] = @ArticleID
  IF @IsCustomer = 1 AND @Sign = 1
    UPDATE [dbo].[Article] SET [LastSellDate] = @WorkingDate WHERE [ID] = @ArticleID
  RETURN 0
END
GO
