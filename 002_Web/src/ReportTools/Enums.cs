namespace Web.ReportTools
{
	/// <summary>
	/// Value of ddlArticlesOfTypeMenu: menus themselves, or their components.
	/// </summary>
	public enum eArticlesOfTypeMenu
	{
		ShowMenu = 0,
		Menu = 0,
		Menus = 0,
		ShowComponents = 1,
		ShowComponent = 1,
		Component = 1,
		Components = 1,
		Ingredients = 1
	}

	/// <summary>
	/// Value of ddlArticlesShow: the articles as sold, or compositions broken into their components.
	/// </summary>
	public enum eArticlesShow
	{
		Articles = 0,
		All = 0,
		ArticlesMenu = 0,
		ArticlesNormally = 0,
		ArticlesOnly = 0,
		ArticlesShowAll = 0,
		SelectedArticles = 0,
		ShowArticles = 0,
		Simple = 0,
		Composition = 1,
		ArticlesAndComponents = 1,
		ArticlesComponents = 1,
		ArticlesOfCompositionWithComponents = 1,
		ArticlesShowMenu = 1,
		CompositionComponent = 1,
		Compositions = 1,
		OnlyBaseElements = 1
	}

	/// <summary>
	/// Value of ddlCurrencyToUse: the local currency, or another currency chosen in txtCurrencyCode.
	/// </summary>
	public enum eCurrencyToUse
	{
		Local = 0,
		LocalCurrency = 0,
		localCurrency = 0,
		CompanyLocalCurrency = 0,
		InstallationValues = 0,
		Other = 1,
		OtherCurrency = 1,
		AnotherCurrency = 1,
		ActiveCurrency = 1,
		AllCurrencies = 1,
		ConvertCurrency = 1,
		Current = 1,
		CurrencyDocument = 1,
		CurrencyFromTheDocument = 1,
		Custom = 1,
		Default = 1,
		DefaulCompanyCurrency = 1,
		DefaultCurrency = 1,
		Defined = 1,
		DefinedInTransaction = 1,
		Document = 1,
		DocumentCurrency = 1,
		EntitledCurrency = 1,
		Entity = 1,
		OnSpecifiedCurrency = 1,
		Origin = 1,
		SelectManually = 1,
		ShowedCurrency = 1,
		SingleCurrency = 1,
		Specific = 1,
		SPECIFIC_CURRENCY = 1
	}

	/// <summary>
	/// Value of ddlCustomReport: 1 uses the custom version of the report.
	/// </summary>
	public enum eCustomReport
	{
		Custom = 1
	}

	public enum eDateToUse
	{
		DocumentDate = 0
	}

	/// <summary>
	/// The order of ReportMethods.FillExportTypes.
	/// </summary>
	public enum eDocumentFormat
	{
		Pdf = 0,
		PDF = 0,
		Xls = 1,
		XLS = 1,
		Excel = 1,
		Rtf = 2,
		RTF = 2,
		CSV = 3
	}

	/// <summary>
	/// Value of ddlDocumentShow: each document with its totals, or only the totals.
	/// </summary>
	public enum eDocumentShow
	{
		Documents = 0,
		OnlyTotals = 1
	}

	/// <summary>
	/// Value of ddlDocumentSituation: all documents, those paid in full, or those with an amount to pay.
	/// </summary>
	public enum eDocumentSituation
	{
		All = 0,
		Paid = 1,
		ToPay = 2
	}

	public enum eOrderBy
	{
		Code = 0,
		Number = 0,
		Designation = 1,
		Name = 1,
		Date = 2,
		Top = 3,
		ArticleNDateArticle = 4,
		ArticleNDateDeliveredNArticle = 5,
		DeliveredDate = 6
	}

	public enum ePercentageAlterationType
	{
	}

	/// <summary>
	/// Value of ddlCustomReport: 0 the report of the application, 1 its custom version.
	/// </summary>
	public enum eReportSource
	{
		Application = 0,
		Custom = 1
	}

	public enum eReportType
	{
		Document = 0,
		Invoice = 1,
		Financial = 2,
		Surveys = 3,
		Request = 4,
		RequestCancelation = 5,
		RequestTransfer = 6,
		// The documents of the back office and of the point of sale are the printing's names
		// for the document and invoice reports, whose template is the document type's.
		POSDocuments = Invoice,
		RetailDocuments = Document,
		Report = 9
	}

	public enum eShow
	{
		Active = 0,
		Inactive = 1,
		Both = 2
	}

	/// <summary>
	/// Value of ddlPricesToShow: the price the report shows for each article.
	/// </summary>
	public enum eArticlePriceDocumentToShow
	{
		SalePrice = 0,
		CostPrice = 1,
		SupplierBuyPrice = 2
	}

	/// <summary>
	/// Value of ddlValorization: the price the inventory is valued at.
	/// </summary>
	public enum eArticleTotalIn
	{
		NetCostPrice = 0
	}

	/// <summary>
	/// Value of ddlDocumentDueType.
	/// </summary>
	public enum eDocumentDueType
	{
		All = 0,
		Due = 1,
		NotDue = 2
	}

	/// <summary>
	/// Value of ddlStockType: Global is the stock of all warehouses together.
	/// </summary>
	public enum eStockType
	{
		Global = 0
	}
}
