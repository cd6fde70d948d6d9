/*
 * Declares the shared enumerations and constant-string classes of the Web namespace. They cover
 * result codes for document, inventory, import, export and payment operations, configuration
 * choices, and fixed codes such as SAF-T document and payment types. Many enums give several names
 * to one number, so two different names can compare equal and must be told apart by value. On such
 * a value, Enum.ToString returns one of the names, and which one is not guaranteed. The static
 * classes hold const strings, which the compiler copies into each caller, so a changed value
 * reaches another assembly only after that assembly is rebuilt.
 */
namespace Web
{
	/// <summary>
	/// The outcomes 0 to 15 are contiguous, and Processing (98) and Exception (99) stand apart from
	/// them. Success (0) and SuccessFromDatabase (1) are distinct values, so a test for equality
	/// with Success alone does not accept 1.
	/// </summary>
	public enum eDocumentRemoveResult
	{
		Success = 0,
		SuccessFromDatabase = 1,
		DocumentIsDeleted = 2,
		DocumentHasRelatedDocuments = 3,
		DocumentNotFound = 4,
		DocumentTransferedToPMSAndFromADifferentDate = 5,
		UserDoesntHaveAccess = 6,
		DocumentTransferedToPMSAndGuestExceededTheCreditLimit = 7,
		DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch = 8,
		CouldntRemoveSomeDocumentDetails = 9,
		OrderWasImportedToAnotherDocument = 10,
		PMSCantRemoveExternalDocument = 11,
		PMSTryToRemoveExternalDocumentAndDocumentNotFound = 12,
		DocumentIsInQueueForCommunicationWithCVDNRE = 13,
		CouldntRemoveFromCVDNRE = 14,
		CantRemoveElectronicDocuments = 15,
		Processing = 98,
		Exception = 99
	}

	/// <summary>
	/// Declares NoHasInventoryAfter as 8, while eInventoryIsEditableResult declares it as 2.
	/// Casting between the two enums therefore changes the meaning, so translate by name. Exception
	/// sits at 99, after the outcomes 0 to 10.
	/// </summary>
	public enum eDocumentReopenResult
	{
		Success = 0,
		DocumentIsOpened = 1,
		DocumentIsDeleted = 2,
		DocumentHasRelatedDocuments = 3,
		DocumentNotFound = 4,
		EntityIsBlocked = 5,
		NotAllowedByCertification = 6,
		DocumentIsReceipt = 7,
		NoHasInventoryAfter = 8,
		OrderWasImportedToAnotherDocument = 9,
		NotAllowedCommunicated = 10,
		Exception = 99
	}

	/// <summary>
	/// Opened is 0, so default(eDocumentStatus) and any field never assigned read as Opened rather
	/// than as an unknown status.
	/// </summary>
	public enum eDocumentStatus
	{
		Opened = 0,
		Closed = 1,
		Deleted = 2
	}

	public enum eDocumentTypeApplicationType
	{
		Standard = 0,
		InternalConsumption = 1,
		Waste = 2,
		InternalRequisition = 3
	}

	/// <summary>
	/// NotDefined is 0, so an unset value reads as NotDefined; the real document kinds run from 1
	/// to 9 with no gaps.
	/// </summary>
	public enum eDocumentTypeCVCode
	{
		NotDefined = 0,
		Invoice = 1,
		InvoiceReceipt = 2,
		SalesReceipt = 3,
		Receipt = 4,
		CreditNote = 5,
		DebitNote = 6,
		Transport = 7,
		ReturnNote = 8,
		RegistrationNote = 9
	}

	public enum eDocumentTypeDefaultUnit
	{
		Default = 0,
		Purchase = 1,
		Sale = 2,
		Stock = 3
	}

	/// <summary>
	/// Every member is a const string, so a reference to it is compiled as the literal text. The
	/// codes are two letters long, apart from NotDefined.
	/// </summary>
	public static class eDocumentTypeSAFTCode
	{
		public const string NotDefined = "";
		public const string Fatura = "FT";
		public const string NotaDebito = "ND";
		public const string NotaCredito = "NC";
		public const string VendaDinheiro = "VD";
		public const string TalaoVenda = "TV";
		public const string TalaoDevolucao = "TD";
		public const string DevolucaoAtivos = "DA";
		public const string AlienacaoAtivos = "AA";
		public const string FaturaSimplificada = "FS";
		public const string GuiaRemessa = "GR";
		public const string GuiaTransporte = "GT";
		public const string GuiaMovimentacaoAtivosProprios = "GA";
		public const string GuiaConsignacao = "GC";
		public const string GuiaNotaDevolucaoEfetuadaCliente = "GD";
		public const string DocumentoConferencia = "DC";
		public const string FaturaRecibo = "FR";
		public const string FaturaConsignacao = "FC";
		public const string ReciboEmitidoRegimeIVADeCaixa = "RC";
		public const string OutrosRecibosEmitidos = "RG";
		public const string ConsultaMesa = "CM";
		public const string CreditoDeConsignacao = "CC";
		public const string FolhaObra = "FO";
		public const string NotaEncomenda = "NE";
		public const string Outros = "OU";
		public const string Orcamento = "OR";
		public const string FaturaProForma = "PF";
		public const string FaturaGenerica = "GF";
		public const string FaturaGlobal = "FG";
		public const string AvisoCobranca = "AC";
		public const string AvisoCobrancaRecibo = "AR";
		public const string FaturaReciboAutoFaturacao = "AF";
		public const string TalaoServicosPrestados = "TS";
		public const string NotaRemessa = "NR";
		public const string ProForma = "PP";
		/// <summary>
		/// Holds the same "RC" as ReciboEmitidoRegimeIVADeCaixa, so comparing a code against either
		/// one matches the same documents. A switch also cannot use both as case labels, because C#
		/// rejects duplicate constant labels.
		/// </summary>
		public const string ReciboEmitido = "RC";
		public const string PremioOuReciboPremio = "RP";
		public const string EstornoOuReciboEstorno = "RE";
		public const string ImputacaoCoSeguradoras = "CS";
		public const string ImpotacaoCoseguradoraLider = "LD";
		public const string ResseguroAceite = "RA";
	}

	/// <summary>
	/// All is 0 and None is 1, so an unset group value reads as All, not as None.
	/// </summary>
	public enum eDocumentTypeSAFTGroup
	{
		All = 0,
		None = 1,
		ComercialDocument = 2,
		TransportDocument = 3,
		CheckDocument = 4,
		ReceiptDocument = 5
	}

	/// <summary>
	/// NotDefined is 0, and the download kinds run from 1 to 21 with no gaps.
	/// </summary>
	public enum eDownloadType
	{
		NotDefined = 0,
		ReportTemplates = 1,
		EntityDigitalArchive = 2,
		DocumentType = 3,
		Temporary = 4,
		SAFT = 5,
		Inventory = 6,
		ExportedDocumentDetail = 7,
		LabelTemplates = 8,
		RequestTemplates = 9,
		Accounting = 10,
		ExportedReport = 11,
		Image = 12,
		SEPA = 13,
		LetterTemplates = 14,
		Certificates = 15,
		MenuTemplates = 16,
		DocumentsArchive = 17,
		ElectronicDocumentsContent = 18,
		SAFELogo = 19,
		ArticleImage = 20,
		PaymentTypeImage = 21
	}

	public enum eElectronicDocumentsBalanceInformationType
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2
	}

	/// <summary>
	/// The first member is 1, so default(eElectronicDocumentsDigitalArchive) is 0, which has no
	/// name. Enum.IsDefined returns false for it, and ToString gives "0".
	/// </summary>
	public enum eElectronicDocumentsDigitalArchive
	{
		ExternalContent = 1,
		InternalDocument = 2
	}

	public enum eElectronicDocumentsLogType
	{
		NotDefined = 0,
		ReadToken = 1,
		GetRequestStatus = 2,
		ProcessDocumentEDI = 3,
		ProcessDocumentPDFWithQRCode = 4,
		ProcessDocumentPDFWithoutQRCode = 5,
		StorePDFWithQRCode = 6,
		StorePDFWithoutQRCode = 7,
		GetIntegrationStatus = 8,
		ResendPDFNotification = 9,
		GetDocumentFormats = 10,
		CreateClient = 11,
		DeleteClient = 12,
		SearchClients = 13,
		CountClients = 14,
		GetDocumentPermalinks = 15
	}

	public enum eElectronicDocumentsPackType
	{
		EDI = 0,
		PDF = 1,
		PDF_SAFE = 2
	}

	public enum eElectronicDocumentsProvider
	{
		None = 0,
		Saphety = 1,
		SAFE = 2
	}

	/// <summary>
	/// StoreLocalCopyAndEmail is 3 here and 7 in eEntityElectronicDocumentsType, so a cast between
	/// the two enums does not carry the same option across.
	/// </summary>
	public enum eElectronicDocumentsStorePDF
	{
		Default = 0,
		DontEmailStoreRemotely = 1,
		DontEmailStoreLocalCopy = 2,
		StoreLocalCopyAndEmail = 3
	}

	public enum eElectronicPaymentGenerateReferenceType
	{
		No = 0,
		Yes = 1,
		DefinedByEntity = 2,
		DefinedByDocumentType = 3
	}

	/// <summary>
	/// Initialized to Finished run from 0 to 3 in the order a payment moves through them, and Error
	/// is 99. A test such as status &gt;= Finished is therefore also true for Error.
	/// </summary>
	public enum eElectronicPaymentStatus
	{
		Initialized = 0,
		Processing = 1,
		WaitingPayment = 2,
		Finished = 3,
		Error = 99
	}

	/// <summary>
	/// None is 0, GenerateReferenceOnline is 1 and GenerateReferenceOffline is 2.
	/// </summary>
	public enum eElectronicPaymentType
	{
		None = 0,
		GenerateReferenceOnline = 1,
		GenerateReferenceOffline = 2,
		RequestMBWayPayment = 3
	}

	public enum eElectronicPaymentsProcedureAfterReferencePayment
	{
		None = 0,
		IssueReceipt = 1
	}

	public enum eElectronicPaymentsProvider
	{
		None = 0,
		IfThenPay = 1
	}

	/// <summary>
	/// Offline is 0 and Online is 1. Casting eElectronicPaymentType.GenerateReferenceOnline (1) to
	/// this type gives Online. Casting GenerateReferenceOffline (2) gives 2, which has no name
	/// here, so map the values by name.
	/// </summary>
	public enum eElectronicPaymentsReferenceType
	{
		Offline = 0,
		Online = 1
	}

	public enum eEmailDocumentsToEntityContentType
	{
		AllCopies = 0,
		OnlyOriginal = 1
	}

	public enum eEmailMessageType
	{
		HTML = 0,
		Text = 1
	}

	public enum eEmailSendResult
	{
		NotDefined = 0,
		Success = 1,
		IncorrectConfiguration = 2,
		Error = 3
	}

	/// <summary>
	/// The numbers belong to this enum only; for example, UTF8 is 3, which is not a code page
	/// number.
	/// </summary>
	public enum eEncoding
	{
		Default = 0,
		Unicode = 1,
		UTF7 = 2,
		UTF8 = 3,
		UTF32 = 4,
		ASCII = 5
	}

	public enum eEndOfDayReportType
	{
		Terminal = 0,
		ServiceZone = 1,
		General = 2
	}

	public enum eEntityDigitalArchiveType
	{
		File = 0,
		URL = 1,
		Remarks = 2
	}

	/// <summary>
	/// No member holds 1, so a stored 1 cast to this type has no name and Enum.IsDefined returns
	/// false for it.
	/// </summary>
	public enum eEntityElectronicDocumentsType
	{
		None = 0,
		EDI = 2,
		EmailPDFsWithAttachment = 3,
		EmailPDFsWithoutAttachment = 4,
		StoreRemotely = 5,
		StoreLocalCopy = 6,
		StoreLocalCopyAndEmail = 7
	}

	public enum eEntityIconColor
	{
		Green = 0,
		Yellow = 1,
		Red = 2,
		Black = 3
	}

	/// <summary>
	/// Has the same three names and values (0 to 2) as eOutdatedBatchWarningLevel, so a cast
	/// between the two keeps the meaning.
	/// </summary>
	public enum eEntityIdentificationLegalLimitationsWarningLevel
	{
		Disabled = 0,
		Warn = 1,
		WarnAndLimit = 2
	}

	public enum eEntityPricesWithTaxesFeesIncluded
	{
		UseDocumentDefault = 0,
		Yes = 1,
		No = 2
	}

	/// <summary>
	/// None is the last value (4), not 0, so an unset value reads as Prefered.
	/// </summary>
	public enum eEntitySelectionOrder
	{
		Prefered = 0,
		BestPrice = 1,
		LastPurchase = 2,
		FromSource = 3,
		None = 4
	}

	/// <summary>
	/// The values are not bit flags. CustomerAndSupplier is 2, whereas Customer | Supplier is 0 | 1
	/// = 1, which is Supplier. All (4) is a selection value beside the real entity kinds.
	/// </summary>
	public enum eEntityType
	{
		Customer = 0,
		Supplier = 1,
		CustomerAndSupplier = 2,
		Other = 3,
		All = 4
	}

	public enum eEntityWarnDueDocuments
	{
		None = 0,
		ShowWarning = 1,
		ShowWarningAndDontAllowToContinue = 2
	}

	public enum eEnvironmentContext
	{
		NotDefined = 0,
		Production = 1,
		Development = 2,
		QA = 3,
		Demo = 4
	}

	public enum eExportDetailsToCSVResult
	{
		NotDefined = 0,
		AllOk = 1,
		Exception = 2
	}

	/// <summary>
	/// No member holds 1: NotDefined is 0 and AllOk is 2. A 1 cast to this type has no name.
	/// </summary>
	public enum eExportDocumentToXMLDocumentResult
	{
		NotDefined = 0,
		AllOk = 2,
		ValidationError = 3
	}

	/// <summary>
	/// As in eExportDocumentToXMLDocumentResult, 1 is left without a name and AllOk is 2.
	/// </summary>
	public enum eExportUserGroupAccessMapResult
	{
		NotDefined = 0,
		AllOk = 2,
		Error = 3
	}

	/// <summary>
	/// None is 0, so any nonzero value names a fatal condition, from 1 to 9.
	/// </summary>
	public enum eFatalError
	{
		None = 0,
		NoCookies = 1,
		CreatingDefaultDatabase = 2,
		CompanyNotSelectedWithSaaSWorkingModel = 3,
		HashGenerationError = 4,
		ErrorSelectingCompany = 5,
		UpgradingDefaultDatabase = 6,
		CheckingDefaultDatabaseDefaults = 7,
		MainDatabaseError = 8,
		ErrorAccessingReadonlyDatabase = 9
	}

	public enum eFileType
	{
		NotDefined = 0,
		XML = 1,
		Text = 2,
		CSV = 3,
		ZIP = 4,
		XLS = 5,
		XLSX = 6
	}

	public enum eFolioSelectType
	{
		Both = 0,
		ByCard = 1,
		ByRoom = 2
	}

	public enum eGeneralConfigurationEndOfDayRemoveOpenDocumentsType
	{
		No = 0,
		OnlyPOS = 1
	}

	public enum eGeneralConfigurationEndOfDayType
	{
		Automatic = 0,
		ManualGeneral = 1,
		ManualByTerminal = 2,
		DefinedByTerminal = 3,
		ManualByServiceZone = 4,
		DefinedByServiceZone = 5
	}

	/// <summary>
	/// AllOk is 0 and the errors are 1 to 4, so a nonzero value always means the taxes were
	/// rejected.
	/// </summary>
	public enum eHasCorrectTaxesForDocumentResult
	{
		AllOk = 0,
		ErrorNoTaxesDefined = 1,
		ErrorOnlyOnePercentageTaxAllowed = 2,
		ErrorNotAllowedOtherTaxesOverPercentageTax = 3,
		ErrorTaxRateDoesntHaveSAFTDesignation = 4
	}

	public enum eIPFilterType
	{
		Allow = 0,
		Deny = 1
	}

	/// <summary>
	/// Values 1 to 3 report an article that was handled (created, updated or skipped). Values 4 to
	/// 12, each prefixed CreateArticle, give the reason a creation was refused.
	/// </summary>
	public enum eImportArticleFromXMLDocumentResult
	{
		NotDefined = 0,
		ArticleCreated = 1,
		ArticleUpdated = 2,
		ArticleSkipped = 3,
		CreateArticleCodeNotDefined = 4,
		CreateArticleDesignationNotDefined = 5,
		CreateArticleCodeInUse = 6,
		CreateArticleFamilyNotExists = 7,
		CreateArticleHasCodeInUseByOtherArticleBarCode = 8,
		CreateArticleHasBarCodeInUseByOtherArticle = 9,
		CreateArticleHasEntityArticleCodeInUseByOtherArticle = 10,
		CreateArticleHasCodeInUseByADescriptive = 11,
		CreateArticleHasBarCodeInUseByADescriptive = 12
	}

	/// <summary>
	/// Values 1 to 3 report an entity that was created, updated or skipped. Values 4 to 11 give the
	/// reasons an entity was not created, although 9 to 11 lack the CreateEntity prefix.
	/// </summary>
	public enum eImportEntityFromXMLDocumentResult
	{
		NotDefined = 0,
		EntityCreated = 1,
		EntityUpdated = 2,
		EntitySkipped = 3,
		CreateEntityNameNotDefined = 4,
		CreateEntityTaxPayerIDNotDefined = 5,
		CreateEntityCodeInUse = 6,
		CreateEntityTaxPayerIDInUse = 7,
		CreateEntityTaxPayerIDNotValid = 8,
		MustDefineAtLeastOneCashAccountingSchemeDate = 9,
		CantHaveTaxReversionWhenUsingCashAccountingScheme = 10,
		MustDefineAnEmailToSendDocuments = 11
	}

	public enum eImportExportResult
	{
		NotDefined = 0,
		AllOk = 1,
		InvalidCurrency = 2,
		ImportedPartially = 3,
		Exception = 4
	}

	/// <summary>
	/// Stop is 0, so an unset choice reads as Stop.
	/// </summary>
	public enum eImportIfExists
	{
		Stop = 0,
		Replace = 1,
		Skip = 2,
		Update = 3
	}

	public enum eImportInventoryResult
	{
		NotDefined = 0,
		AllOk = 1,
		InventoryHeaderNotFound = 2,
		PartiallyImported = 3,
		ErrorOpeningXML = 4,
		ErrorValidatingXML = 5,
		ErrorOpeningTextFile = 6
	}

	/// <summary>
	/// No member holds 8; RequiresSerialNumber is 9, after InvalidUnit (7).
	/// </summary>
	public enum eInventoryAddArticleResult
	{
		AllOk = 0,
		RequiresIssueNumber = 1,
		RequiresMatrix = 2,
		RequiresBatch = 3,
		ErrorUpdating = 4,
		ErrorInserting = 5,
		SkippedAlreadyExists = 6,
		InvalidUnit = 7,
		RequiresSerialNumber = 9
	}

	public enum eInventoryCreateStatus
	{
		NotDefined = 0,
		AllOk = 1,
		InventoryDateCantBeInTheFuture = 2,
		InventoryAlreadyExists = 3,
		CantBeCreatedHavingOpenDocuments = 4,
		CantBeCreatedHavingAnotherInventoryAfter = 5,
		InventoryQueueNotFound = 6,
		AutomaticInventoryNotActive = 7,
		CouldntGetAutomaticInventoryDateTime = 8
	}

	/// <summary>
	/// Exception is 1 here, while several other result enums in this namespace use 99 or other
	/// numbers for Exception, so a result must be read with its own type.
	/// </summary>
	public enum eInventoryDetailRemoveResult
	{
		Success = 0,
		Exception = 1,
		StockNegative = 2,
		InventoryDetailNotFound = 3
	}

	public enum eInventoryEditMode
	{
		Regular = 0,
		Continuous = 1
	}

	public enum eInventoryExportFormat
	{
		XML = 0,
		CSV = 1
	}

	/// <summary>
	/// Values 0 to 6 use the same numbers as eSAFTExportResult, although ErrorCreatingFile is named
	/// differently. NoContent (7) exists only here.
	/// </summary>
	public enum eInventoryExportResult
	{
		Undefined = 0,
		AllOk = 1,
		ErrorCreatingExportDirectory = 2,
		ErrorCreatingFile = 3,
		ErrorValidatingAgainstSchema = 4,
		CanceledByUser = 5,
		Exception = 6,
		NoContent = 7
	}

	/// <summary>
	/// Yes is 0 and each refusal is 1 to 4, so any nonzero value means the inventory cannot be
	/// edited.
	/// </summary>
	public enum eInventoryIsEditableResult
	{
		Yes = 0,
		NoHasOpenDocumentsBefore = 1,
		NoHasInventoryAfter = 2,
		NoCreatingAutomatically = 3,
		NoItsClosed = 4
	}

	public enum eInventoryListOrder
	{
		ArticleCode = 0,
		ArticleDesignation = 1
	}

	public enum eInventorySelectArticleResult
	{
		NotDefined = 0,
		Sucess = 1,
		ArticleNotFound = 2,
		InvalidArticleType = 3,
		ArticleDoesntControlStock = 4,
		NotAvailableForWarehouse = 5,
		Inactive = 6
	}

	public enum eInventorySource
	{
		Inventory = 0,
		Transactions = 1
	}

	/// <summary>
	/// Processing (6) comes after FinishedIncomplete (5), so the numbers do not follow the order of
	/// processing. Test the status by equality, not with &lt; or &gt;.
	/// </summary>
	public enum eInventoryStatus
	{
		Nothing = 0,
		Initialized = 1,
		GettingArticles = 2,
		FinishedProcessing = 3,
		Canceled = 4,
		FinishedIncomplete = 5,
		Processing = 6
	}

	/// <summary>
	/// Default is 99, apart from the barcode kinds 0 to 2, so an unset value reads as Code39, not
	/// as Default.
	/// </summary>
	public enum eLabelsBarCodeType
	{
		Code39 = 0,
		EAN13 = 1,
		EAN8 = 2,
		Default = 99
	}

	public enum eMWIDocumentIssueType
	{
		Credit = 0,
		Invoice = 1,
		Transport = 2
	}

	public enum eMWIDocumentSource
	{
		Datawarehouse = 0,
		SGFTickets = 1,
		OriginalMWI = 2
	}

	public enum eMaintenanceType
	{
		None = 0,
		Update = 1
	}

	/// <summary>
	/// Bytes to GBytes run from 1 to 4 in order of increasing size, and Default (0) comes before
	/// them.
	/// </summary>
	public enum eMemorySizeUnit
	{
		Default = 0,
		Bytes = 1,
		KBytes = 2,
		MBytes = 3,
		GBytes = 4
	}

	public enum eMenuType
	{
		Daily = 0,
		Weekly = 1
	}

	public enum eMessageType
	{
		NotDefined = 0,
		DigitalArchive = 1
	}

	public enum eMobileUse
	{
		Automatic = 0,
		Yes = 1,
		No = 2
	}

	/// <summary>
	/// NotEnoughStock is 0, so an unset reason reads as NotEnoughStock, not as "no reason".
	/// </summary>
	public enum eNotImportedReason
	{
		NotEnoughStock = 0,
		ArticleNotAvailableForCurrentServiceZone = 1,
		InvalidTaxes = 2,
		QuantityZero = 3,
		TotalIsNegative = 4,
		AlreadyInDocument = 5,
		OutdatedBatch = 6,
		ArticleWithSameSerialNumberInDocument = 7,
		InvalidArticleCode = 8,
		InvalidArticleType = 9,
		InvalidUnit = 10,
		InvalidBatch = 11,
		InvalidComposition = 12,
		InvalidEntityCode = 13,
		UnitRequiresEDICode = 14,
		TaxRequiresEDICode = 15,
		ArticleIsNotActive = 16
	}

	/// <summary>
	/// The first member is 1, so an unset value (0) has no name.
	/// </summary>
	public enum eNotificationType
	{
		TAComercialEmailToReportWarningsNotWorking = 1,
		TAAutomaticCommunicationStopped = 2,
		SettlementsToProcess = 3,
		SAFTFileToSend = 4,
		WorkingDateDifferentFromSystemDate = 5,
		LastDatabaseBackupDate = 6,
		CertificateExpiringSoonWithoutOtherToReplace = 7,
		UserAccountPasswordsExpiringSoon = 8,
		CapeVerdeCheckContingencyRequiringReason = 9
	}

	/// <summary>
	/// Unchanged is 0, so a new or unset status reads as Unchanged. Inserted is 3, after Deleted
	/// (2).
	/// </summary>
	public enum eObjectStatus
	{
		Unchanged = 0,
		Updated = 1,
		Deleted = 2,
		Inserted = 3
	}

	/// <summary>
	/// The first member is 1, so 0 has no name.
	/// </summary>
	public enum eOperationLogType
	{
		MWI = 1,
		POSClosingDocument = 2,
		ElectronicCommunication = 3,
		CapeVerdeCommunication = 4,
		TributaryAuthorityCommunication = 5,
		ElectronicPayments = 6,
		WebserviceCreateDocumentExtended = 7,
		WebserviceCreateDocumentException = 8
	}

	public enum eOperationSource
	{
		NotDefined = 0,
		DocumentIssue = 1,
		POS = 2,
		Utils = 3,
		WebService = 4,
		EndOfDay = 5,
		GlobalOrder = 6
	}

	public enum eOptionCheck
	{
		CanRead = 0,
		CanEdit = 1,
		CanInsert = 2,
		CanDelete = 3
	}

	public enum eOrderWarningType
	{
		NoWarning = 0,
		ShowWarningMessage = 1,
		ShowPendentOrdersForm = 2
	}

	public enum eOutdatedBatchWarningLevel
	{
		Disabled = 0,
		Warn = 1,
		WarnAndLimit = 2
	}

	public enum ePMSInterfaceType
	{
		InovGuest = 0,
		MicrosoftDynamicsBeLive = 1
	}

	/// <summary>
	/// This and the other four sort-order enums that follow all declare Code as 0 and Designation
	/// as 1, so a cast between any two of them keeps the chosen order.
	/// </summary>
	public enum ePOSArticleDescriptivesSortOrder
	{
		Code = 0,
		Designation = 1
	}

	public enum ePOSArticleExtrasSortOrder
	{
		Code = 0,
		Designation = 1
	}

	public enum ePOSArticleHoldsSortOrder
	{
		Code = 0,
		Designation = 1
	}

	public enum ePOSArticlesSortOrder
	{
		Code = 0,
		Designation = 1
	}

	public enum ePOSFamiliesSortOrder
	{
		Code = 0,
		Designation = 1
	}

	/// <summary>
	/// The numbers are not column counts: Forty is 0 and ThirtyFive is 1, so the width has to come
	/// from the member, not from its value.
	/// </summary>
	public enum ePOSReportTemplateColumns
	{
		Forty = 0,
		ThirtyFive = 1
	}

	/// <summary>
	/// Operations run from 1 to 46 with no gaps and no 0, so default(ePOSSystemButtonOperation) has
	/// no name.
	/// </summary>
	public enum ePOSSystemButtonOperation
	{
		PaymentWithPrint = 1,
		PaymentWithoutPrint = 2,
		ReprintDocument = 3,
		PreviewDocument = 4,
		CreditDocument = 5,
		SendDocumentToPMS = 6,
		SendOrder = 7,
		CancelOrder = 8,
		TransferOrder = 9,
		Bill = 10,
		Descriptives = 11,
		Separator = 12,
		Fire = 13,
		Extras = 14,
		Holds = 15,
		Pax = 16,
		Guest = 17,
		DocumentsOnHold = 18,
		ImportDocuments = 19,
		PutDocumentOnHold = 20,
		CheckArticleListStock = 21,
		OpenCashDrawer = 22,
		ChangeIdiom = 23,
		CashDrawerMovement = 24,
		ClosedDocuments = 25,
		CloseTheDay = 26,
		TotalsByDayReport = 27,
		ArticlesReport = 28,
		FamiliesReport = 29,
		UsersReport = 30,
		TerminalCashFlowReport = 31,
		PaymentTypesReport = 32,
		HoursTotalsReport = 33,
		Configuration = 34,
		Login = 35,
		Logout = 36,
		ChangeUser = 37,
		TerminalExit = 38,
		CancelDocument = 39,
		EditSystemButtons = 40,
		EditMode = 41,
		Delivery = 42,
		ArticleSearch = 43,
		ReturnOfGoods = 44,
		Reports = 45,
		PrinterRedirect = 46
	}

	public enum ePanelValueType
	{
		Pixels = 0,
		Percentage = 1
	}

	public enum ePaymentPeripheralType
	{
		None = 0,
		CashPaymentManagementSystem = 1,
		CardPaymentTerminal = 2
	}

	/// <summary>
	/// Several codes also appear in eDocumentTypeSAFTCode with another meaning, for example "CC",
	/// "CS" and "OU". A code string alone therefore does not say which class it comes from.
	/// </summary>
	public static class ePaymentSAFTCode
	{
		public const string NotDefined = "";
		public const string CartaoCredito = "CC";
		public const string CartaoDebito = "CD";
		public const string Cheque = "CH";
		public const string CreditoDocumentarioInternacional = "CI";
		public const string CheckOuCartaoOferta = "CO";
		public const string CompensacaoSaldosEmContaCorrente = "CS";
		public const string DinheiroElectronico = "DE";
		public const string LetraComercial = "LC";
		public const string Multibanco = "MB";
		public const string Numerario = "NU";
		public const string OutrosMeiosNaoAssinalados = "OU";
		public const string Permuta = "PR";
		public const string TransferenciaBancaria = "TB";
		public const string TicketRestaurante = "TR";
	}

	public enum ePaymentTypeCreditDocumentUse
	{
		OneTimeOnly = 0,
		UntilCreditValue = 1
	}

	public enum ePaymentTypeCurrentAccountTransferType
	{
		None = 0,
		Entity = 1,
		PMS = 2
	}

	public enum ePaymentTypeElectronicPaymentType
	{
		None = 0,
		MBWay = 1
	}

	public enum ePeripheralClientResponseType
	{
		None = 0,
		NetworkError = 1,
		XMLPrinter = 2
	}

	public enum ePeripheralConnectionType
	{
		Local = 0,
		Remote = 1,
		Printer = 2,
		RemoteXML = 3,
		RemoteTCPIP = 4
	}

	public enum ePeripheralPrinterType
	{
		NotDefined = 0,
		Retail = 1,
		POS = 2,
		Labels = 3
	}

	public enum ePeripheralProcessedBy
	{
		Server = 0,
		Client = 1
	}

	public enum ePoleDisplayCharacterMapping
	{
		None = 0,
		European = 1,
		PC858 = 2
	}

	public enum ePoleDisplayTextAlign
	{
		Left = 0,
		Center = 1,
		Right = 2
	}

	public enum ePoleDisplayValueType
	{
		DetailUnitaryPrice = 0,
		DetailTotalPrice = 1
	}

	public enum ePreparationCenterMonitorOperation
	{
		Started = 0,
		Prepare = 1,
		Ready = 2,
		Done = 3
	}

	public enum ePreparationCenterMonitorSortType
	{
		Descending = 0,
		Ascending = 1
	}

	public enum ePreparationCenterMonitorSoundType
	{
		None = 0,
		Voices = 1,
		Bell = 2
	}

	/// <summary>
	/// SalesPrice1 to SalesPrice5 are 1 to 5, but SalesPrice6 to SalesPrice9 are 12 to 15, after
	/// SalesPriceExtra (10) and SalesPriceHold (11). A range test of 1 to 5 therefore misses sales
	/// prices 6 to 9.
	/// </summary>
	public enum ePriceType
	{
		Default = 0,
		SalesPrice1 = 1,
		SalesPrice2 = 2,
		SalesPrice3 = 3,
		SalesPrice4 = 4,
		SalesPrice5 = 5,
		AverageCost = 6,
		NetCost = 7,
		GrossCost = 8,
		DefinedOnDocumentType = 9,
		SalesPriceExtra = 10,
		SalesPriceHold = 11,
		SalesPrice6 = 12,
		SalesPrice7 = 13,
		SalesPrice8 = 14,
		SalesPrice9 = 15
	}

	/// <summary>
	/// SalesPrice1 is 0 here but 1 in ePriceType, so a cast shifts the meaning. For example,
	/// ePriceType.SalesPrice3 (3) becomes SalesPrice4 here, and ePriceType.AverageCost (6) becomes
	/// AverageSalePrice.
	/// </summary>
	public enum ePriceTypeOnComposition
	{
		SalesPrice1 = 0,
		SalesPrice2 = 1,
		SalesPrice3 = 2,
		SalesPrice4 = 3,
		SalesPrice5 = 4,
		AverageCostPrice = 5,
		AverageSalePrice = 6,
		GrossCostPrice = 7,
		NetCostPrice = 8,
		SalesPrice6 = 9,
		SalesPrice7 = 10,
		SalesPrice8 = 11,
		SalesPrice9 = 12
	}

	public enum ePrinterDriverCharacterMapping
	{
		None = 0,
		Standard = 1
	}

	public enum eProfitCalculationType
	{
		Strong = 0,
		Weak = 1
	}

	/// <summary>
	/// All (99) stands apart from the promotion kinds 0 to 6.
	/// </summary>
	public enum ePromotionType
	{
		None = 0,
		PriceType = 1,
		DiscountPercentage = 2,
		TakeXPayY = 3,
		DiscountFixedAmount = 4,
		TakeXPayYOfferCheapest = 5,
		FixedPrice = 6,
		All = 99
	}

	public enum eQuantityInStockWarehouse
	{
		FromSelectedWarehouse = 0,
		FromAllWarehouses = 1
	}

	/// <summary>
	/// Exception is 1 here and AlreadyInCurrentAccount is 3.
	/// </summary>
	public enum eReceiptChangeValueResult
	{
		Success = 0,
		Exception = 1,
		ReceiptNotFound = 2,
		AlreadyInCurrentAccount = 3
	}

	/// <summary>
	/// AllOk is 1, and each value from 2 to 17 is a reason the receipt or payment order was not
	/// created.
	/// </summary>
	public enum eReceiptOrPaymentOrderCreationResult
	{
		NotDefined = 0,
		AllOk = 1,
		CantHaveNegativeTotal = 2,
		DocumentTypeNotFound = 3,
		PreviousReceiptOrPaymentOrderUsedCashAccountingScheme = 4,
		PreviousReceiptOrPaymentOrderDidntUsedCashAccountingScheme = 5,
		CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCashAccountingSchemeConfigurations = 6,
		InvalidEntityCountryForUsingCashAccountingScheme = 7,
		NoDocumentSerialActive = 8,
		MultipleDocumentSerialsActive = 9,
		SameDocumentKeyException = 10,
		CantCreateReceiptOrPaymentOrderHavingNegativeTaxTotal = 11,
		DocumentTypeRequiresDocumentsUsingCashAccountingSchema = 12,
		DocumentTypeCantBeUsedOnDocumentsUsingCashAccountingSchema = 13,
		CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCurrentAccountTransactions = 14,
		CantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentRetemptionAtSourcePercentages = 15,
		RequiresEntityInformation = 16,
		InvalidSerialRegistration = 17
	}

	public enum eRegisterConsumptionClassification
	{
		DefinedInPMSInterface = 0,
		Guest = 1,
		WalkBy = 2,
		Other = 3
	}

	/// <summary>
	/// Unknown is 0, and the pack kinds run from 1 to 9.
	/// </summary>
	public enum eRemotePackType
	{
		Unknown = 0,
		SendToPort = 1,
		SendToPrinter = 2,
		PrintReport = 3,
		ExecuteFile = 4,
		GetInstalledPrinters = 5,
		Ping = 6,
		SendToPrinterRAW = 7,
		SendToPortExtended = 8,
		GetVersion = 9
	}

	public enum eReportHistoryFileLocation
	{
		Temporary = 0,
		Exports = 1
	}

	/// <summary>
	/// Each constant is a single character, so the operation can be stored or compared as plain
	/// text.
	/// </summary>
	public static class eReportOperationType
	{
		public const string Add = "+";
		public const string Subtract = "-";
		public const string None = "=";
	}

	public enum eReportSendTo
	{
		Screen = 0,
		Printer = 1,
		File = 2,
		Email = 3
	}

	public enum eReportTemplatePrintComponents
	{
		DefinedByArticle = 0,
		Always = 1,
		Never = 2
	}

	/// <summary>
	/// Both is 3, the bitwise OR of WhenSendingOrder (1) and WhenEnteringPayment (2). For example,
	/// Both.HasFlag(WhenSendingOrder) is true, since 3 &amp; 1 = 1.
	/// </summary>
	public enum eRequestBeeperNumber
	{
		No = 0,
		WhenSendingOrder = 1,
		WhenEnteringPayment = 2,
		Both = 3
	}

	/// <summary>
	/// The values are not bit flags: WhenOpeningTableAndPartialPayments is 3, but Always is 2, so 3
	/// is not 1 | 2 in meaning.
	/// </summary>
	public enum eRequestPax
	{
		No = 0,
		WhenOpeningTable = 1,
		Always = 2,
		WhenOpeningTableAndPartialPayments = 3
	}

	/// <summary>
	/// Neither parity nor value range tells whether the default order or the family order is used.
	/// For example, 1 uses the default order while 2 and 5 use the family order, so test the member
	/// itself.
	/// </summary>
	public enum eRequestPrintType
	{
		TotalGroupedUsingDefaultOrder = 0,
		OneTicketPerArticleUsingDefaultOrder = 1,
		TotalGroupedUsingFamilyOrder = 2,
		OneTicketPerArticleUsingFamilyOrder = 3,
		TotalNotGroupedUsingDefaultOrder = 4,
		TotalNotGroupedUsingFamilyOrder = 5
	}

	public enum eRestusInterfacePeriodicityType
	{
		Diary = 0,
		Weekly = 1,
		Montly = 2,
		Variable = 3
	}

	public enum eRetemptionAtSourceTaxType
	{
		IRC = 0,
		IRS = 1,
		IS = 2,
		IRT = 3,
		II = 4,
		IVA = 5,
		IPU = 6,
		IAC = 7,
		OU = 8
	}

	public enum eRoundingMode
	{
		Nearest = 0,
		Up = 1,
		Down = 2
	}

	public enum eSAFTDocumentUtilizationType
	{
		Regular = 0,
		Manual = 1,
		Recovery = 2,
		Formation = 3
	}

	public enum eSAFTExportPeriod
	{
		Yearly = 0,
		Monthly = 1,
		Defined = 2
	}

	/// <summary>
	/// Shares its numbers 0 to 6 with eInventoryExportResult, but not with eSEPAExportResult.
	/// </summary>
	public enum eSAFTExportResult
	{
		Undefined = 0,
		AllOk = 1,
		ErrorCreatingExportDirectory = 2,
		ErrorCreatingSAFTFile = 3,
		ErrorValidatingAgainstSchema = 4,
		CanceledByUser = 5,
		Exception = 6
	}

	public enum eSAFTLocation
	{
		NotDefined = 0,
		PTContinente = 1,
		PTMadeira = 2,
		PTAcores = 3
	}

	public enum eSAFTTransactionType
	{
		Debit = 0,
		Credit = 1
	}

	public enum eSAFTType
	{
		Product = 0,
		Service = 1,
		Other = 2,
		SpecialConsumptionTax = 3,
		OtherTaxes = 4
	}

	/// <summary>
	/// Differs from eSAFTExportResult from 4 on: CanceledByUser is 4 (5 there), Exception is 5 (6
	/// there) and ErrorValidatingAgainstSchema is 6 (4 there), so casting between them changes the
	/// meaning.
	/// </summary>
	public enum eSEPAExportResult
	{
		Undefined = 0,
		AllOk = 1,
		ErrorCreatingExportDirectory = 2,
		ErrorCreatingSEPAFile = 3,
		CanceledByUser = 4,
		Exception = 5,
		ErrorValidatingAgainstSchema = 6
	}

	public enum eSEPAFileFormat
	{
		XML = 0,
		PS2 = 1
	}

	/// <summary>
	/// Weak rules are even (0, 2, 4) and Strong rules are odd, while eProfitCalculationType
	/// declares Strong as 0 and Weak as 1. Therefore value % 2 gives the opposite kind:
	/// GrossCostPriceWeak (0) % 2 = 0, which is Strong there.
	/// </summary>
	public enum eSalePriceCalculationRule
	{
		GrossCostPriceWeak = 0,
		GrossCostPriceStrong = 1,
		NetCostPriceWeak = 2,
		NetCostPriceStrong = 3,
		AverageCostPriceWeak = 4,
		AverageCostPriceStrong = 5
	}

	public enum eSalePriceCalculationType
	{
		None = 0,
		Automatic = 1,
		AskConfirmation = 2
	}

	public enum eSearchDocumentDirection
	{
		Previous = 0,
		Next = 1
	}

	/// <summary>
	/// Document serial format number position when generating Document Number
	/// </summary>
	public enum eDocumentSerialFormatNumberPosition
	{
		/// <summary>
		/// Without explicit numbers, BeforeSerial is 0, AfterSerial is 1 and None is 2, so an unset
		/// value reads as BeforeSerial, not as None.
		/// </summary>
		BeforeSerial,
		AfterSerial,
		None
	}

	/// <summary>
	/// Document Serial Format Type. Used to enumerate Format date to substitute around XXXX Document number format
	/// </summary>
	public enum eDocumentSerialFormatType
	{
		Database = 0,
		Visual = 1,
		SAFT = 2,
		ATCUD = 3
	}

	public enum eDocumentTotalsRoundingType
	{
		AfterEachDetail = 0,
		WhenClosingDocument = 1
	}

	/// <summary>
	/// Each value is a single letter. The member Inventários uses a non-ASCII letter, which C#
	/// accepts in identifiers.
	/// </summary>
	public static class eFileContentTypeSAFTCV
	{
		public const string Contabilidade = "C";
		public const string Inventários = "I";
		public const string FicheiroCompleto = "F";
		public const string Outros = "O";
	}

	/// <summary>
	/// Cell alignments that HTMLTools.AddCell takes as text.
	/// </summary>
	public static class eAlign
	{
		/// <summary>
		/// Each value equals its member name, in lower case.
		/// </summary>
		public const string center = "center";
		public const string left = "left";
		public const string right = "right";
	}

	/// <summary>
	/// Standard and DocumentDetail are both 0, and InventoryDetail and Inventory are both 2, so
	/// each pair compares equal and ToString may return either name.
	/// </summary>
	public enum eArticleTransactionType
	{
		Standard = 0,
		DocumentDetail = 0,
		DocumentDetailComposition = 1,
		InventoryDetail = 2,
		Inventory = 2
	}

	/// <summary>
	/// The command argument of a detail property is the document detail ID; 0 inserts a new one.
	/// </summary>
	public enum eDetailPropertiesDialogAction
	{
		Insert = 0
	}

	/// <summary>
	/// DontChange is 0, so an unset discount type leaves the discount as it is.
	/// </summary>
	public enum eDiscountType
	{
		DontChange = 0,
		Percentage = 1,
		FixedValue = 2,
		Remove = 3
	}

	/// <summary>
	/// All is 0, so an unset state lists deleted and undeleted items together.
	/// </summary>
	public enum eListState
	{
		All = 0,
		OnlyDeleted = 1,
		ExcludeDeleted = 2
	}

	public enum eSearchType
	{
		SerialNumber = 0,
		Text = 1,
		Batch = 2,
		CustomContent = 3
	}

	/// <summary>
	/// The only member is 1, so the default value 0 has no name.
	/// </summary>
	public enum eSelectDocumentsToPayResult
	{
		SomeNotSelectedHaveRetemptionAtSource = 1
	}

	/// <summary>
	/// Only the first three values equal a number of months: Every6Months is 4 and Anual is 5. A
	/// period length must therefore come from the member, not from its number.
	/// </summary>
	public enum eSettlementPeriodicity
	{
		Variable = 0,
		Monthly = 1,
		Every2Months = 2,
		Every3Months = 3,
		Every6Months = 4,
		Anual = 5
	}

	public enum eSettlementProcessStatus
	{
		DontProcess = 0,
		PostPone = 1,
		Process = 2
	}

	public enum eShippingTypeServiceProvider
	{
		Emitter = 0,
		Receiver = 1,
		Other = 2
	}

	/// <summary>
	/// Article.ShouldDoStockControl: 2 controls by batch, 3 by serial number. BySerialNumber is
	/// the by batch option of the article editor.
	/// </summary>
	public enum eShouldDoStockControl
	{
		/// <summary>
		/// Enum.Parse accepts any of the aliases, but ToString on 2 returns one of six names and on
		/// 3 one of four, so compare or store the number.
		/// </summary>
		No = 0,
		NoStockControl = 0,
		Yes = 1,
		Stock = 1,
		YesByBatch = 2,
		YesByLot = 2,
		BatchControl = 2,
		DoStockControlAndDoesControlByBatch = 2,
		BySerialNumber = 2,
		SupplyChain = 2,
		YesBySerialNumber = 3,
		BySerialNumber2 = 3,
		ByArticleSerialNumber = 3,
		StockSupplyChain = 3
	}

	/// <summary>
	/// Both is 3, EDI | PDF, so Both.HasFlag(EDI) and Both.HasFlag(PDF) are true even though the
	/// enum has no Flags attribute.
	/// </summary>
	public enum eSignDocumentsType
	{
		None = 0,
		EDI = 1,
		PDF = 2,
		Both = 3
	}

	public enum eTableType
	{
		Table = 0,
		Balcony = 1,
		Delivery = 2
	}

	/// <summary>
	/// ImediatAndQueue is 2, not Imediat | Queue (0 | 1 = 1, which is Queue), so the values are not
	/// bit flags.
	/// </summary>
	public enum eTACommunicationType
	{
		Imediat = 0,
		Queue = 1,
		ImediatAndQueue = 2
	}

	public enum eTaxAppliesTo
	{
		Both = 0,
		SalesOnly = 1,
		PurchasesOnly = 2
	}

	/// <summary>
	/// Applied and Normal are both 0, so either name matches an unset behaviour.
	/// </summary>
	public enum eTaxBehavior
	{
		Applied = 0,
		Normal = 0,
		Exempted = 1,
		Reverted = 2,
		Informative = 3
	}

	public enum eTaxesApplicationRoundingMode
	{
		Nearest = 0,
		ItemsByDefaultAndTaxesByExcess = 1
	}

	public enum eTaxFeeRateCalculationType
	{
		Fixed = 0,
		MultiplyQuantity = 1
	}

	/// <summary>
	/// Follows the order of eTaxFeeRateSAFTDesignation; S is the default rate code.
	/// </summary>
	public enum eTaxFeeRateEDICodeType
	{
		NotDefined = 0,
		ISE = 1,
		RED = 2,
		INT = 3,
		NOR = 4,
		NA = 5,
		OUT = 6,
		S = 7
	}

	/// <summary>
	/// The numbers are the keys TaxFeeRateSAFTDesignation0..6 and TaxFeeRateSAFTSmallDesignation1..6.
	/// </summary>
	public enum eTaxFeeRateSAFTDesignation
	{
		NotDefined = 0,
		Exempt = 1,
		ISE = 1,
		Reduced = 2,
		Middle = 3,
		Normal = 4,
		NotAffected = 5,
		Other = 6
	}

	/// <summary>
	/// TaxFee.Type, as DorneTia.TaxFee.eTaxFeeType.
	/// </summary>
	public enum eTaxFeeType
	{
		/// <summary>
		/// Eight names share 0 and six share 1, and Informative is 2. For example, eTaxFeeType.IVA
		/// == eTaxFeeType.Percentage is true, and IRS equals Fee.
		/// </summary>
		Percentage = 0,
		Tax = 0,
		TaxFee = 0,
		IVA = 0,
		IGV = 0,
		TaxFeeExemption = 0,
		PercentageByLineUnit = 0,
		PercentageRatio = 0,
		FixedAmount = 1,
		FixedValue = 1,
		Fixed = 1,
		Fee = 1,
		IRS = 1,
		TaxFeeReversion = 1,
		Informative = 2
	}

	/// <summary>
	/// The names come in pairs on 0, 1 and 2, for example Internal and AskUser. Code that tests one
	/// name also accepts its partner.
	/// </summary>
	public enum eTaxUse
	{
		Internal = 0,
		AskUser = 0,
		External = 1,
		FixToUse = 1,
		InformativeOnly = 2,
		Information = 2
	}

	/// <summary>
	/// Macros run from 0 to 14 with no gaps, and the five SerialFormat macros take 0 to 4.
	/// </summary>
	public enum eTextMacro
	{
		SerialFormatWarehouseSuffix = 0,
		SerialFormatTerminalNumber = 1,
		SerialFormatDocumentTypeCode = 2,
		SerialFormatYear = 3,
		SerialFormatDocumentTypeSAFTCode = 4,
		DocumentTypeDesignation = 5,
		DocumentNumber = 6,
		DocumentYear = 7,
		CompanyDesignation = 8,
		CheckNumber = 9,
		BankDesignation = 10,
		CurrencyName = 11,
		PaymentValue = 12,
		PaymentTable = 13,
		DocumentsNotLiquidatedTable = 14
	}

	/// <summary>
	/// Each value equals its number of months. For example, IfLessThan3Months is 3, and Never (0)
	/// means no warning.
	/// </summary>
	public enum eTradeAgreementWarnUserForPastAgreements
	{
		Never = 0,
		IfLessThan1Month = 1,
		IfLessThan2Months = 2,
		IfLessThan3Months = 3,
		IfLessThan4Months = 4,
		IfLessThan5Months = 5,
		IfLessThan6Months = 6
	}

	/// <summary>
	/// DocumentType.TransactionType and DocumentHeader.TransactionType: 2 is a transfer and 3 a
	/// production, as the reports compare them.
	/// </summary>
	public enum eTransactionType
	{
		/// <summary>
		/// Only five distinct values exist: 17 names share 0, 5 share 1, 10 share 2, 2 share 3 and
		/// 3 share 4. For example, eTransactionType.Sale == eTransactionType.Receipt and Inventory
		/// == Transfer are both true.
		/// </summary>
		Standard = 0,
		Normal = 0,
		Document = 0,
		DocumentTransaction = 0,
		Sale = 0,
		Sales = 0,
		Invoice = 0,
		InvoiceNotes = 0,
		InvoiceReceipt = 0,
		ConsignmentStockInvoice = 0,
		Cash = 0,
		Receipt = 0,
		WorkingDocument = 0,
		SupplierDocument = 0,
		Customer = 0,
		POS = 0,
		None = 0,
		Order = 1,
		OrderTransaction = 1,
		PurchaseOrder = 1,
		Request = 1,
		Draft = 1,
		StockTransfer = 2,
		Transfer = 2,
		Transference = 2,
		StockTransactionIN = 2,
		Inventory = 2,
		StockAdjustment = 2,
		AdjustmentTransaction = 2,
		Withdraw = 2,
		Regulation = 2,
		Exchange = 2,
		Fabrication = 3,
		IndustrialTransformation = 3,
		Budgeting = 4,
		Budget = 4,
		FromBudget = 4
	}

	/// <summary>
	/// Article.TypeOfSerialNumber.
	/// </summary>
	public enum eTypeOfControlOfSerialNumber
	{
		/// <summary>
		/// None, Ignore and DoesNotControl are all 0, and FullRegisterExternal and InEntrance are
		/// both 3, so ToString on 0 or 3 may return any of those names.
		/// </summary>
		None = 0,
		Ignore = 0,
		DoesNotControl = 0,
		Registration = 1,
		FullRegisterInternal = 2,
		FullRegisterExternal = 3,
		InEntrance = 3
	}

	/// <summary>
	/// NoDocumentSerialActive and MultipleDocumentSerialsActive are 1 and 2 here but 8 and 9 in
	/// eReceiptOrPaymentOrderCreationResult, so map between the two by name.
	/// </summary>
	public enum eUniqueDocumentSerialResult
	{
		AllOk = 0,
		NoDocumentSerialActive = 1,
		MultipleDocumentSerialsActive = 2
	}

	/// <summary>
	/// Unit.UnitType, as DorneTia.Unit.eType.
	/// </summary>
	public enum eUnitType
	{
		/// <summary>
		/// Amount, Units and Parcel are all 0, and the other kinds are 1 to 5.
		/// </summary>
		Amount = 0,
		Units = 0,
		Parcel = 0,
		Length = 1,
		Space = 2,
		Volume = 3,
		Weight = 4,
		Time = 5
	}

	/// <summary>
	/// Nine names share 0 for a successful validation, and each failure reason is 1 to 7, so any
	/// nonzero value is a rejection.
	/// </summary>
	public enum eUserAccountValidationResult
	{
		Valid = 0,
		IsValid = 0,
		ValidUser = 0,
		OK = 0,
		AllOK = 0,
		NoErrors = 0,
		Success = 0,
		UserAccountValidated = 0,
		UserAuthenticated = 0,
		NotFound = 1,
		NotActive = 2,
		InvalidPassword = 3,
		PasswordExpired = 4,
		InvalidGroupType = 5,
		CantAccessSchedule = 6,
		CantAccessSelectedWebservice = 7
	}

	/// <summary>
	/// UserGroupAccess.OptionType.
	/// </summary>
	public enum eUserGroupAccessOptionType
	{
		Menu = 0,
		WebserviceMethods = 1,
		DocumentType = 2,
		ServiceZone = 3,
		PaymentType = 4,
		StateByDocumentType = 5,
		App = 6,
		API = 7
	}

	public enum eUserGroupType
	{
		Standard = 0,
		WebServices = 1
	}

	/// <summary>
	/// 3 shows both the message box and the notification.
	/// </summary>
	public enum eWarningType
	{
		/// <summary>
		/// The combined value 3 equals MessageBox | UseNotificationSystem (1 | 2), and each value
		/// has two or three alias names.
		/// </summary>
		None = 0,
		MessageBox = 1,
		UseNotificationSystem = 2,
		NotificationSystem = 2,
		InformationAlert = 2,
		UseMessageBoxAndNotificationSystem = 3,
		MessageBoxAndNotificationSystem = 3,
		DangerAlert = 3
	}

	/// <summary>
	/// The number is the option ID of the method in UserGroupAccess.
	/// </summary>
	public enum eWebserviceMethod
	{
		/// <summary>
		/// The names run in alphabetical order from 1 to 33. Because each number is an option ID,
		/// placing a new name at its alphabetical position and renumbering would change the IDs of
		/// all the names after it.
		/// </summary>
		AuthenticateUser = 1,
		CreateArticles = 2,
		CreateDocument = 3,
		CreateEntity = 4,
		DocumentDelete = 5,
		DocumentInfo = 6,
		DocumentPrint = 7,
		GetArticles = 8,
		GetDateOfFirstDocumentNotLiquidated = 9,
		GetDocumentDetails = 10,
		GetDocumentHeaders = 11,
		GetEntities = 12,
		GetEntitiesByName = 13,
		GetEntityByCode = 14,
		GetEntityByTaxPayerID = 15,
		GetEntityCurrentAccount = 16,
		GetEntityDocuments = 17,
		GetFamilies = 18,
		GetPaymentConditions = 19,
		GetPaymentTypes = 20,
		GetSalesPersons = 21,
		GetServiceZones = 22,
		GetShippingTypes = 23,
		GetTaxes = 24,
		GetTerminalConfigurations = 25,
		GetTotalsPerTerminal = 26,
		GetUserAccounts = 27,
		GetUserGroups = 28,
		GetWarehouses = 29,
		MWIWayBill = 30,
		PayDocuments = 31,
		SignAndStorePDF = 32,
		UpdateDocumentInfo = 33
	}

	public enum eXMLValidationContentType
	{
		XMLContent = 0,
		XMLFilename = 1
	}

	/// <summary>
	/// The only member is 1, so default(eYesNo) is 0, which has no name, and ToString gives "0".
	/// </summary>
	public enum eYesNo
	{
		Yes = 1
	}

	/// <summary>
	/// System.IO.Ports.Parity, as the terminal configuration stores it; read back by name for the
	/// resource "SerialPortParity" + name.
	/// </summary>
	public enum eSerialPortParity
	{
		/// <summary>
		/// The numbers match System.IO.Ports.Parity member for member, so a direct cast between the
		/// two types keeps the setting.
		/// </summary>
		None = 0,
		Odd = 1,
		Even = 2,
		Mark = 3,
		Space = 4
	}

	/// <summary>
	/// System.IO.Ports.StopBits, as the terminal configuration stores it; read back by name for the
	/// resource "SerialPortStopBits" + name.
	/// </summary>
	public enum eSerialPortStopBits
	{
		/// <summary>
		/// The numbers match System.IO.Ports.StopBits member for member, so a direct cast between
		/// the two types keeps the setting.
		/// </summary>
		None = 0,
		One = 1,
		Two = 2,
		OnePointFive = 3
	}

	/// <summary>
	/// GeneralConfiguration.SupplierDocumentsDefaultSerialNumbersEditMode: serial numbers typed one
	/// by one, or taken in sequence (from stock).
	/// </summary>
	public enum eSerialNumberEditMode
	{
		/// <summary>
		/// Manual is 0, so an unset mode reads as Manual.
		/// </summary>
		Manual = 0,
		Sequence = 1
	}

	/// <summary>
	/// ServiceZone.ArticleListType: the zone's article list holds the blocked articles (0) or the
	/// only available ones (1). Read back by name for the resource "ServiceZoneArticleListType" +
	/// name, so each value keeps one name.
	/// </summary>
	public enum eServiceZoneArticleListType
	{
		AllAvailableExceptSelected = 0,
		AllBlockedExceptSelected = 1
	}

	/// <summary>
	/// ServiceZone.EndOfDayType; read back by name for the resource "ServiceZoneEndOfDayType" + name.
	/// </summary>
	public enum eServiceZoneEndOfDayType
	{
		Automatic = 0,
		Manual = 1
	}

	/// <summary>
	/// GeneralConfiguration.TaxFeeRateChangeArticleUpdateType: what a tax rate change does to the
	/// articles' prices.
	/// </summary>
	public enum eTaxFeeRateChangeArticleUpdateType
	{
		Manual = 0,
		AutomaticCalculateFromPricesWithoutTaxes = 1,
		AutomaticCalculateFromPricesWithTaxes = 2
	}

	/// <summary>
	/// GeneralConfiguration.UndefinedTerminalConfigurationAccess: a terminal number with no
	/// configuration is refused (0) or gets a new default configuration (1).
	/// </summary>
	public enum eUndefinedTerminalConfigurationAccess
	{
		DontAllow = 0,
		AllowAndCreateAutomatically = 1
	}

	/// <summary>
	/// GeneralConfiguration.DigitsOfDimensionAttributes: the value is the number of digits of a
	/// dimension attribute code (codes are padded to it and matrix codes split by it).
	/// </summary>
	public enum eDimensionAttributesDigitsType
	{
		/// <summary>
		/// The only member is 2, so (int)DoubleDigits gives a code length of 2, and
		/// default(eDimensionAttributesDigitsType) is 0, which has no name.
		/// </summary>
		DoubleDigits = 2
	}

	/// <summary>
	/// ViewElectronicTransaction.TransactionType of the uses of credits: a document sent by EDI
	/// (0), a document sent as PDF (1) and an external document archived (2); 3 is a pack
	/// acquired.
	/// </summary>
	public enum eGeneralConfigurationElectronicTransactionType
	{
		/// <summary>
		/// A 3 read into this type has no name, so ToString gives "3".
		/// </summary>
		EDI = 0,
		PDF = 1,
		REV = 2
	}

	/// <summary>
	/// TableRelation.Status as the API gives it: a table with no document is Free (0); 1 and 2
	/// are Global.eTableStatus.TableAvailable and TableInUse.
	/// </summary>
	public enum eTableStatus
	{
		/// <summary>
		/// A 1 or 2 cast to this type has no name here, so ToString gives the digit.
		/// </summary>
		Free = 0
	}
}
