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
-- EDI and PDF: credits bought by a pack (positive) or used by a document (-1).
CREATE VIEW [dbo].[ViewElectronicTransaction] AS
SELECT edt.[CreationDate] AS [TransactionDate], 3 AS [TransactionType], CONVERT(int, NULL) AS [DocumentHeaderID], edt.[UserAccountID],
	CONVERT(nvarchar(65), edt.[PackDesignation]) AS [Identification], CONVERT(tinyint, NULL) AS [ElectronicDocumentsType],
	CASE WHEN edt.[PackType] = 0 THEN edt.[Quantity] ELSE 0 END AS [EDI], CASE WHEN edt.[PackType] <> 0 THEN edt.[Quantity] ELSE 0 END AS [PDF]
FROM [dbo].[ElectronicDocumentsTransaction] edt
UNION ALL
SELECT dhei.[LastRequestDate], CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN 0 ELSE 1 END, dh.[ID], dh.[UserAccountID],
	CONVERT(nvarchar(65), dh.[DocumentNumber]), dhei.[ElectronicDocumentsType],
	CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN -1 ELSE 0 END, CASE WHEN dhei.[ElectronicDocumentsType] = 2 THEN 0 ELSE -1 END
FROM [dbo].[DocumentHeaderElectronicInformation] dhei
	INNER JOIN [dbo].[DocumentHeader] dh ON dh.[ID] = dhei.[DocumentHeaderID]
UNION ALL
SELECT edda.[CreationDate], 2, CONVERT(int, NULL), edda.[UserAccountID], CONVERT(nvarchar(65), edda.[ExternalIdentification]), CONVERT(tinyint, NULL), 0, -1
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
SELECT e.[ID], e.[Code], e.[Name], e.[EntityType], e.[TaxPayerID], e.[PhoneSearch], e.[MobilePhone], e.[IsActive]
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
