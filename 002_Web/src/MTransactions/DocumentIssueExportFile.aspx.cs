/*
 * Lets the user export the document held in session to a downloadable file in internal XML, CSV or
 * CIUS-PT XML format. OnInit wires the confirm button and loads the document from session on every
 * request, and Page_Load fills the format dropdown only on the first request. Confirm then builds
 * a filename, writes the file to the company's temporary content folder through one of three
 * exporters, and on success swaps the format table for a download panel. The remaining classes are
 * plain data holders for document editing, taxes, stock transactions and totals.
 * cDocumentHeaderTotalTaxesFee copies a saved tax total row from either a header-level or a
 * detail-level source.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Web.MTransactions
{
	public class DocumentIssueExportFile : WebUIBasePage
	{
		/// <summary>
		/// These numeric values are the dropdown item values that Confirm parses back with
		/// Convert.ToByte, so renumbering a member changes which exporter a posted value selects.
		/// </summary>
		private enum eFormat
		{
			XMLInternal = 0,
			CSV = 1,
			XMLCIUSPT = 2
		}

        XMLTools xmlTools = new XMLTools();
		/// <summary>
		/// Document being exported, read from the "Document" session entry in LoadDocument; the
		/// filename builder and all three exporters read it.
		/// </summary>
		DorneTia.DocumentHeader DocumentHeader;
		/// <summary>
		/// Companion data read from the "DocumentForeign" session entry, only when the "Document"
		/// entry is present.
		/// </summary>
		cDocumentForeign DocumentForeign;
		protected new System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.HtmlControls.HtmlTable TableFormat;
		protected System.Web.UI.WebControls.Label lblFormat;
		protected System.Web.UI.WebControls.DropDownList ddlFormat;
		protected System.Web.UI.HtmlControls.HtmlTable TableExportedFile;
		protected System.Web.UI.WebControls.Label lblExportedFile;
		protected System.Web.UI.HtmlControls.HtmlAnchor linkExportedFile;
		protected System.Web.UI.WebControls.Image imgExportedFilename;
		protected System.Web.UI.WebControls.Label lblExportedFileName;
		protected System.Web.UI.WebControls.Label lblExportedFileFormat;
		protected System.Web.UI.WebControls.Label lblExportedFileFormatInfo;
		protected System.Web.UI.WebControls.Label lblExportedFileSize;
		protected System.Web.UI.WebControls.Label lblExportedFileSizeInfo;
		protected Web.WebUserControls.wucButton wucButtonConfirm;
		protected Web.WebUserControls.wucButton wucButtonClose;
		protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

		#region Events

		/// <summary>
		/// The document loads here rather than inside the first-request branch, so the header field
		/// is set on postbacks too, where Confirm needs it.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Confirm clicks arrive as a command name and are routed through wucButton_OnCommand.
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			base.OnInit(e);

			AddCSS(CurrentSession.Style.DocumentIssue);

			// Runs on every request because the header is kept only in session, not in the page
			// fields between requests.
			LoadDocument();
		}

		/// <summary>
		/// If the "Document" session entry is absent, both fields stay null and the window is asked
		/// to close. The companion cast runs only when the header entry exists.
		/// </summary>
		private void LoadDocument()
		{
			if (Session["Document"] != null)
			{
				DocumentHeader = (DorneTia.DocumentHeader)Session["Document"];
				DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];
			}

			if (DocumentHeader == null)
				Window.Close();
		}

		/// <summary>
		/// Buttons and dropdown are set up only on the first request, so on the Confirm postback
		/// the dropdown still holds the user's choice. The escape-key override is reapplied on
		/// every request.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Close runs the client-side window close script rather than posting back.
                wucButtonClose.OnClick = Window.GetCloseScript();

                // Internal XML and CSV are always offered. Each item value is the enum member
                // written as a byte string; for example, CSV becomes "1".
                ddlFormat.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueExportFormatXMLInternal"), ((byte)eFormat.XMLInternal).ToString()));
				ddlFormat.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueExportFormatCSV"), ((byte)eFormat.CSV).ToString()));

				// The CIUS-PT entry is added only when all four conditions hold: the document is
				// closed, the entity is a customer, the transaction is a sale, and the EDI licence
				// option is available. An open customer sale, for example, gets only the first two
				// entries.
				if (DocumentHeader.IsClosed
					&& DocumentHeader.EntityType == (byte)eEntityType.Customer
					&& DocumentHeader.TransactionType == (byte)eTransactionType.Sale
                    && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI)
                    )
                {
                    ddlFormat.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueExportFormatXMLCIUSPT"), ((byte)eFormat.XMLCIUSPT).ToString()));
                }

				// Preselects internal XML as the default format.
				Global.SetSafeDropdownValue(ref ddlFormat, (byte)eFormat.XMLInternal);

				// The result table stays hidden until Confirm succeeds and swaps the two tables.
				TableFormat.Visible = true;
				TableExportedFile.Visible = false;

				// Before an export the close button reads Cancel; a successful Confirm relabels it
				// Close.
				wucButtonClose.Text = Resource.GetString("ButtonCancel");

                ddlFormat.Focus();
            }

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		/// <summary>
		/// Writes the document as XML to the given path, passing the certification country,
		/// application name and version. Any result other than AllOk is logged as a warning and
		/// shown in an error box, with FileData as the detail text. The method then returns false,
		/// so Confirm leaves the format table showing.
		/// </summary>
		private bool ExportToXMLInternal(string FullPathFilename)
		{
			string FileData;
			// A fresh business-functions object is built for each export from the page's company
			// database, configuration and session info; the other two exporters do the same.
			Web.BusinessFunctions.BFImportExport BFImportExport = new Web.BusinessFunctions.BFImportExport(CompanyDatabase, generalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
			if (BFImportExport.ExportDocumentToXML(
				CurrentSession.CompanyCertificationCountry,
				Resource.GetString("ApplicationName"),
				CurrentSession.ApplicationInfo.FormattedVersion,
				DocumentHeader,
				FullPathFilename,
				out FileData) != eExportDocumentToXMLDocumentResult.AllOk)
			{
				// The message names only the file, not the temporary directory it was written to.
				string message = Resource.GetFormatedString("ErrorValidatingXML", Path.GetFileName(FullPathFilename));
				LogTools.Add(LogTools.eType.Warning, message, FileData);
				MessageBox.Show(this, "ApplicationError", Resource.GetString("MessageTitleError"), message, FileData, MessageBox.eButtons.OK, MessageBox.eIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Exports the document details to CSV. Failure handling matches the XML exporter but uses
		/// its own resource key and the ErrorMessage output as the detail text.
		/// </summary>
		private bool ExportToCSV(string FullPathFilename)
		{
			string ErrorMessage;
			Web.BusinessFunctions.BFImportExport BFImportExport = new Web.BusinessFunctions.BFImportExport(CompanyDatabase, generalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
			if (BFImportExport.ExportDetailsToCSV(
				DocumentHeader,
				FullPathFilename,
				out ErrorMessage
				) != eExportDetailsToCSVResult.AllOk)
			{
				string message = Resource.GetFormatedString("ErrorExportingToCSV", Path.GetFileName(FullPathFilename));
				LogTools.Add(LogTools.eType.Warning, message, ErrorMessage);
				MessageBox.Show(this, "ApplicationError", Resource.GetString("MessageTitleError"), message, ErrorMessage, MessageBox.eButtons.OK, MessageBox.eIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Exports to CIUS-PT XML, which also needs the resource object and the current company. It
		/// shares the "ErrorValidatingXML" message key and the result enum with the internal XML
		/// exporter.
		/// </summary>
		private bool ExportToXMLCIUSPT(string FullPathFilename)
		{
			string ErrorMessage;
			Web.BusinessFunctions.BFImportExport BFImportExport = new Web.BusinessFunctions.BFImportExport(CompanyDatabase, generalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
			if (BFImportExport.ExportDocumentToXMLFile_CIUS_PT(
				Resource,
				CurrentSession.Company,
				DocumentHeader,
				FullPathFilename,
				out ErrorMessage
				) != eExportDocumentToXMLDocumentResult.AllOk)
			{
				string message = Resource.GetFormatedString("ErrorValidatingXML", Path.GetFileName(FullPathFilename));
				LogTools.Add(LogTools.eType.Warning, message, ErrorMessage);
				MessageBox.Show(this, "ApplicationError", Resource.GetString("MessageTitleError"), message, ErrorMessage, MessageBox.eButtons.OK, MessageBox.eIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only the "Confirm" command is acted on; any other command name is ignored.
		/// </summary>
		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Confirm":
					Confirm();
					break;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Parses the chosen format, builds the filename and the full path, and dispatches to the
		/// matching exporter. The success branch fills the download panel; on failure the exporter
		/// has already shown its message box, and the page stays on format selection.
		/// </summary>
		void Confirm()
		{
			bool succeeded = false;

			// SelectedValue is the byte string set in Page_Load; for example, "2" maps to
			// XMLCIUSPT.
			eFormat Format = (eFormat)Convert.ToByte(ddlFormat.SelectedValue);

			// Used here only to turn the document number into a form usable in a filename.
			Web.BusinessFunctions.BFDocument BFDocument = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

            // get the filename
			string Filename = GetFilenameWithExtension(Resource.GetFormatedString(
				"DocumentIssueExportFileNameWithoutExtension",
				DocumentHeader.DocumentType.Code,
				BFDocument.GetSafeDocumentNumberForFilename(DocumentHeader.DocumentNumber),
				DocumentHeader.DocumentDate,
				CurrentSession.TerminalConfiguration.Code),
				Format);
			// Places the file under the temporary content type for the current company number. The
			// download link later passes the same content type.
			string FullPathFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, Filename);

			// A value matching none of the three cases leaves succeeded false, so no download
			// panel is shown.
			switch (Format)
			{
				case eFormat.XMLInternal:
					succeeded = ExportToXMLInternal(FullPathFilename);
					break;
				case eFormat.CSV:
					succeeded = ExportToCSV(FullPathFilename);
					break;
				case eFormat.XMLCIUSPT:
					succeeded = ExportToXMLCIUSPT(FullPathFilename);
					break;
			}

			// Hiding the confirm button leaves Close as the only action once the file exists.
			if (succeeded == true)
			{
				TableFormat.Visible = false;
				TableExportedFile.Visible = true;
				wucButtonConfirm.Visible = false;
				wucButtonClose.Text = Resource.GetString("ButtonClose");

				// The download icon comes from the current style's image folder.
				imgExportedFilename.ImageUrl = String.Format("{0}download.png", CurrentSession.Style.ImagesPath);
				// The link carries the content type as a byte and the bare filename, not the disk
				// path. UrlEncode keeps characters such as spaces or '&' in the name from breaking
				// the query string.
				linkExportedFile.HRef = String.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)PathTools.eContentType.Temporary, Server.UrlEncode(Filename));
				lblExportedFileName.Text = Filename;
				// Shows the display text of the chosen dropdown entry, not its numeric value.
				lblExportedFileFormatInfo.Text = ddlFormat.SelectedItem.Text;

				// The size is read from the file actually written to disk by the exporter, then
				// formatted for display.
				FileInfo FI = new FileInfo(FullPathFilename);
				lblExportedFileSizeInfo.Text = Global.GetFormatedMemorySize(Resource, FI.Length, eMemorySizeUnit.Default);
			}
		}

		/// <summary>
		/// Both XML formats use the .xml extension; for example, "abc" with CSV gives "abc.csv" and
		/// with either XML format gives "abc.xml". Any other value returns an empty string.
		/// </summary>
		string GetFilenameWithExtension(string filename, eFormat format)
		{
			switch (format)
			{
				case eFormat.XMLInternal:
					return filename + ".xml";
				case eFormat.CSV:
					return filename + ".csv";
				case eFormat.XMLCIUSPT:
					return filename + ".xml";
				default:
					return "";
			}
		}
		#endregion
	}

	/// <summary>
	/// Currency and source and target warehouses that accompany a document header; an instance is
	/// stored in session next to the header.
	/// </summary>
	public class cDocumentForeign
	{
		public DorneTia.Currency DocumentCurrency;
		public DorneTia.Warehouse SourceWarehouse;
		public DorneTia.Warehouse TargetWarehouse;
    }

	/// <summary>
	/// Options gathered when closing a document. CanCommunicateDocumentToTA starts true and
	/// ReportName starts as an empty string rather than null.
	/// </summary>
	public class cDocumentClose
	{
		public eDocumentPrintOptions DocumentPrintOptions;
		public bool SendDocumentByEmail;
		public CustomContentTools.cCustomContents CustomContents;
		public string IssueReasonCode;
		public string IssueReasonDescription;
		public bool CanCommunicateDocumentToTA = true;
		public byte? EntityCVReceiverTypeCode;
		public string ReportName = "";
		public DorneTia.DocumentSerialRegistration DocumentSerialRegistration;
	}

	/// <summary>
	/// The constructor sets the page size; page number and page count both start at 1. The totals
	/// object is created up front, so it is not null on a new instance.
	/// </summary>
	public class cExtraInformation
	{
		public cExtraInformation(int RowsPerPage)
		{
			LinesPerPage = RowsPerPage;
		}

		public int LinesPerPage;
		public int PageNumber = 1;
		public int PageCount = 1;
		public eDocumentIsEditableResult Editable;
		public bool IsEditingSortOrder;
		public cDocumentTotals DocumentTotals = new cDocumentTotals();
	}

	/// <summary>
	/// Batch quantity for a detail line, with the X, Y and Z quantities stored alongside the main
	/// quantity.
	/// </summary>
	public class cEditingDocumentDetailBatch
	{
		public int ArticleBatchID;
		public DorneTia.ArticleBatch ArticleBatch;
		public double Quantity;
        public double QuantityX;
        public double QuantityY;
        public double QuantityZ;
    }

    /// <summary>
    /// Same shape as the detail batch, plus its own ID, for batches of a composed component.
    /// </summary>
    public class cEditingDocumentDetailComponentBatch
    {
        public int ID;
        public int ArticleBatchID;
        public DorneTia.ArticleBatch ArticleBatch;
        public double Quantity;
        public double QuantityX;
        public double QuantityY;
        public double QuantityZ;
    }

    /// <summary>
    /// Component of a composed detail line. DocumentDetailCompositionComponents holds the same
    /// type, so components can nest to any depth. All three lists start empty.
    /// </summary>
    public class cEditingDocumentDetailComponent
    {
        public int ID;
        public int ArticleID;
        public int ArticleComponentID;
        public eArticleType ArticleType;
        public eArticleProductionType ProductionType;
        public string Designation;
        public int FamilyID;
        public int? SubFamilyID;
        public int? SubSubFamilyID;
        public int? SubSubSubFamilyID;
        public int UnitID;
        public double UnitAbsoluteValue;
        public double Quantity;
        public double QuantityX;
        public double QuantityY;
        public double QuantityZ;
        public double ParentTotalQuantity;
        public decimal UnitaryPriceWithoutTaxes;
        public decimal TotalWithoutTaxes;

        public int SortOrder;
        public int SourceWarehouseID;
        public bool Print;
        public double? QuantityInStock;

        public List<cEditingDocumentDetailComponentBatch> DocumentDetailCompositionBatches = new List<cEditingDocumentDetailComponentBatch>();
        public List<DorneTia.DocumentDetailCompositionSerialNumber> DocumentDetailCompositionSerialNumbers = new List<DorneTia.DocumentDetailCompositionSerialNumber>();
        public List<cEditingDocumentDetailComponent> DocumentDetailCompositionComponents = new List<cEditingDocumentDetailComponent>();                
    }

    /// <summary>
    /// Tax or fee on a detail line, carrying rate, fixed amount, apply order, validity dates and
    /// EDI code. TaxesOnTax holds further taxes of the same type, so a tax can itself carry taxes.
    /// </summary>
    public class cEditingDocumentDetailTax
	{
        public int TaxFeeID;
		public eTaxFeeType Type;
		public float TaxablePercentageOfPrice;
		public byte ApplyOrder;
        public bool IncludePreviousTaxesFees;
        public float Percentage;
		public decimal FixedAmount;
		public byte SAFTDesignationID;
        public byte? SAFTLocation;
        public string Designation;
        public string UnitDesignation;
        public DateTime? DateBegin;
        public DateTime? DateEnd;
        public eTaxFeeRateCalculationType CalculationType;
        public eTaxFeeRateEDICodeType? TaxFeeRateEDICodeType;

        public List<cEditingDocumentDetailTax> TaxesOnTax = new List<cEditingDocumentDetailTax>();
	}

    /// <summary>
    /// Computed tax amounts for a line, with the affected base and the resulting total;
    /// AccountTotalAffected starts true.
    /// </summary>
    public class cEditingTaxValues
    {
        public int OriginalID;
		public int TaxFeeID;
        public eTaxBehavior Behavior;
        public decimal TotalAffected;
        public eTaxFeeType Type;
        public float Percentage;
        public decimal FixedAmount;
        public decimal Total;
        public byte SAFTDesignationID;
        public byte? SAFTLocation;
        public string Designation;
        public string UnitDesignation;
        public bool AccountTotalAffected = true;
        public eTaxFeeRateCalculationType CalculationType;
        public eTaxFeeRateEDICodeType? EDICodeType;
        public double? QuantityInBaseUnit;
    }

	/// <summary>
	/// Links a detail line to a source document line; SourceDocumentDetailID is nullable, and the
	/// quantities mirror the line's X, Y and Z fields.
	/// </summary>
	public class cEditingDocumentDetailRelation
	{
		public int? SourceDocumentDetailID;
		public double Quantity;
        public double QuantityX;
        public double QuantityY;
        public double QuantityZ;
        public bool SourceIsFromOrder;
		public string SourceDocumentReference;
	}

	public class cEditingDocumentDetailDescriptive
	{
		public int DescriptiveID;
    }

    /// <summary>
    /// Quantity tied to one sale record, with its balance transaction type.
    /// </summary>
    public class cEditingMWISaleRelation
    {
        public int MWISaleID;
        public double Quantity;
        public string BalanceTransactionType;
    }

    /// <summary>
    /// Editable state of one document line. Several references are stored both as an ID and as the
    /// loaded object, such as ArticleID and Article, or UnitID and Unit.
    /// </summary>
    public class cEditingDocumentDetail
	{
		public int ID;
		public int ArticleID;
		public DorneTia.Article Article;
		public string TypedArticleCode;
		public string Designation;
		public int? ArticleMatrixID;
        public DorneTia.ArticleMatrix ArticleMatrix;
        public int? ArticleIssueNumberID;
        public DorneTia.ArticleIssueNumber ArticleIssueNumber;
        public eArticleProductionType ProductionType;
        public string Remarks;
		public int UnitID;
        public DorneTia.Unit Unit;
		public double UnitAbsoluteValue;
		public decimal UnitaryPriceWithoutTaxesBeforeDiscounts;
		public decimal UnitaryPriceWithTaxesBeforeDiscounts;
		public float MaximumDiscountPercentage;
		public float DiscountPercentage1;
		public float DiscountPercentage2;
		public float DocumentDiscountPercentage;
		public decimal DocumentDiscountValueWithoutTaxes;
		public byte PriceType;
        public decimal UnitaryPriceWithoutTaxesAfterDiscounts;
		public decimal UnitaryPriceWithTaxesAfterDiscounts;
        public decimal UnitaryRetemptionAtSourceWithoutTaxes;
        public double QuantityX;
        public double QuantityY;
        public double QuantityZ;
        public double Quantity;
        public double QuantityForTotal;
        public decimal TotalWithoutTaxesBeforeDiscounts;
		public decimal TotalWithTaxesBeforeDiscounts;
		public decimal TotalWithoutTaxes;
		public decimal TotalAppliedTaxes;
        public decimal TotaRetemptionAtSourceWithoutTaxes;
        public decimal TotalWithTaxes;
		public double DeliveredQuantity;
		public bool IsTare;
		public bool IsDescriptive;
		public string StockTransactionType;
		public int SortOrder;
		public int? PromotionID;
		public ePromotionType PromotionType;
		public byte PromotionPriceType;
		public byte PromotionTakeX;
		public byte PromotionPayY;
		public float PromotionDiscountPercentage;
		public decimal PromotionDiscountFixedAmount;
		public int? TaxExemptionReasonID;
		public bool IsCanceled;
		public int? RequestCancelReasonID;
		public bool IsRequested;
        public int? TableSplitNumber;
        public double? QuantityInStock;
        public int? ParentDocumentDetailID;
        public eDocumentDetailInternalType InternalType;
        public bool StartGroup;
        public int? SourceWarehouseID;
        public int? EntityID;
        public int? QuestionID;

        public System.Web.UI.WebControls.Label lblValidator;
        /// <summary>
        /// Builds a hidden "*" validator label whose control ID embeds the line ID; for example, ID
        /// 15 gives "lblValidator15". lblValidator stays null until this runs.
        /// </summary>
        public void InitalizeValidator()
        {
            lblValidator = new System.Web.UI.WebControls.Label();
            lblValidator.ID = String.Format("lblValidator{0}", this.ID);
            lblValidator.CssClass = "cValidators";
            lblValidator.Text = "*";
            lblValidator.Visible = false;
        }

        /// <summary>
        /// Every child collection starts as an empty list, so callers can add items without a null
        /// check.
        /// </summary>
        public List<cEditingDocumentDetailTax> DocumentDetailTaxFees = new List<cEditingDocumentDetailTax>();
        public List<cEditingTaxValues> DocumentDetailTotalTaxesFees = new List<cEditingTaxValues>();
        public List<cEditingDocumentDetailBatch> DocumentDetailBatches = new List<cEditingDocumentDetailBatch>();
        public List<DorneTia.DocumentDetailSerialNumber> DocumentDetailSerialNumbers = new List<DorneTia.DocumentDetailSerialNumber>();
        public List<cEditingDocumentDetailRelation> DocumentDetailRelations = new List<cEditingDocumentDetailRelation>();
        public List<cEditingDocumentDetailComponent> DocumentDetailCompositions = new List<cEditingDocumentDetailComponent>();
        public List<cEditingDocumentDetailDescriptive> DocumentDetailDescriptives = new List<cEditingDocumentDetailDescriptive>();
        public List<cEditingMWISaleRelation> MWISaleRelations = new List<cEditingMWISaleRelation>();
    }

    /// <summary>
    /// Trade agreement bounds; each range end and discount is nullable, and two flags record the
    /// date and price checks.
    /// </summary>
    public class cEditingTradeAgreement
    {
        public DateTime? StartDate;
        public DateTime? EndDate;
        public bool IsActiveOnDocumentDate;
        public decimal? FromGrossCostPrice;
        public decimal? ToGrossCostPrice;
        public bool IsPriceInRange;
        public float? DiscountPercentage1;
        public float? DiscountPercentage2;
        public decimal? FromSalesPriceWithoutTaxesFees;
        public decimal? ToSalesPriceWithoutTaxesFees;
        public decimal? FromSalesPriceWithTaxesFees;
        public decimal? ToSalesPriceWithTaxesFees;
    }

    /// <summary>
    /// Filter for listing article transactions. IncludeInventory starts true, while
    /// ListWarehouseIDs and ArticleIDsInTransactions start null rather than empty.
    /// </summary>
    public class cListOfArticleTransactionsFilter
    {
        public bool? IsDeleted;
        public bool? IsClosed;
        public bool? OnlyIfAffectedStock;
        public DateTime? StartDate;
        public DateTime? EndDate;
        public List<int> ListWarehouseIDs = null;
        public int? ArticleID;
        public int? ArticleMatrixID;
        public int? ArticleIssueNumberID;
        public eTransactionType[] AllowedDocumentTransactionTypes;
        public eDocumentDetailInternalType[] DocumentDetailInternalTypes;
        public int? IgnoreInventoryHeaderID;
        public bool IncludeInventory = true;
        public ArticleIDsInTransactions ArticleIDsInTransactions = null;
    }

    /// <summary>
    /// Three separate ID lists for regular, component and inventory transactions, each starting
    /// empty.
    /// </summary>
    public class ArticleIDsInTransactions
    {
        public List<int> TransactionList = new List<int>();
        public List<int> ComponentTransactionsList = new List<int>();
        public List<int> InventoryTransactionsList = new List<int>();
    }

    public class cArticleTransactionBatch
    {
        public int ArticleBatchID;
        public double QuantityInBaseUnit;
    }

    public class cArticleTransactionSerialNumber
    {
        public int? ArticleSerialNumberID;
        public string SerialNumber;
        public double QuantityInBaseUnit;
    }

    /// <summary>
    /// One stock movement. Unlike most holders here, Batches and SerialNumbers are not initialised
    /// and stay null until assigned.
    /// </summary>
    public class cArticleTransaction
    {
        public eArticleTransactionType Type;
        public DateTime Date;
        public int ArticleID;
        public eArticleProductionType? ProductionType;
        public List<cArticleTransactionBatch> Batches;
        public List<cArticleTransactionSerialNumber> SerialNumbers;
        public int SourceWarehouseID;
        public int? TargetWarehouseID;
        public eTransactionType? TransactionType;
        public eEntityType? EntityType;
        public string StockTransactionType;
        public double? PreviousQuantityInBaseUnit;
        public double QuantityInBaseUnit;
        public double? PreviousQuantity;
        public double Quantity;
        public DorneTia.Unit Unit;
        public decimal UnitaryPriceWithoutTaxesAfterDiscountsInBaseUnit;
        public int? CurrencyID;
        public int? DocumentTypeID;
        public eDocumentDetailInternalType InternalType;
        public int MainArticleID;
        public int DocumentDetailID;
        public int? ParentDocumentDetailCompositionID;
    }

	/// <summary>
	/// Document-level totals before and after discounts, taxes and shipping; the TotalTaxesFees
	/// list starts empty.
	/// </summary>
	public class cDocumentTotals
	{
		public bool PricesIncludeTax;
		public decimal TotalWithoutTaxesBeforeDiscounts;
		public decimal TotalWithTaxesBeforeDiscounts;
		public decimal TotalDiscountsWithoutTaxes;
		public decimal TotalDiscountsWithTaxes;
		public decimal TotalDocumentDiscountValueWithoutTaxes;
		public decimal TotalRetemptionAtSourceWithoutTaxes;
		public decimal TotalWithoutTaxesAfterDiscounts;
		public decimal TotalWithTaxesAfterDiscounts;
		public decimal TotalHandlingShippingWithoutTaxes;
		public decimal TotalHandlingShippingWithTaxes;
		public decimal DirectDiscountAmount;
		public decimal TotalTaxesApplied;
		public decimal TotalTaxesExempted;
        public decimal TotalTaxesReverted;
		public decimal Total;
		public decimal TotalCorrection;
		public List<cDocumentHeaderTotalTaxesFee> TotalTaxesFees = new List<cDocumentHeaderTotalTaxesFee>();
	}

    /// <summary>
    /// Header-level tax total, built either from a saved header row or from a detail-level row.
    /// </summary>
    public class cDocumentHeaderTotalTaxesFee
    {
        public int ID;
        public int DocumentHeaderID;
        public byte TaxBehavior;
        public int TaxFeeID;
        public byte Type;
        public float Percentage;
        public decimal FixedAmount;
        public decimal TotalAffected;
        public decimal Total;
        public byte SAFTDesignationID;
        public byte? SAFTLocation;
        public decimal? TotalAffectedLiquidated;
        public decimal? TotalLiquidated;
        public decimal? TotalRetemptionAtSourceWithoutTaxes;
        public decimal? TaxExemptionReasonID;
        public decimal? TotalRetemptionAtSourceWithoutTaxesLiquidated;
        public bool AccountTotalAffected;
        public DorneTia.TaxFee TaxFee;
        public string Designation;
        public string UnitDesignation;
        public byte CalculationType;
        public double? TotalQuantityInBaseUnit;
        public byte? EDICodeType;

        /// <summary>
        /// Copies every field of a saved header tax row and attaches the given TaxFee object.
        /// </summary>
        public cDocumentHeaderTotalTaxesFee(DorneTia.DocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee, DorneTia.TaxFee taxFee)
        {
            ID = documentHeaderTotalTaxesFee.ID;
            DocumentHeaderID = documentHeaderTotalTaxesFee.DocumentHeaderID;
            TaxBehavior = documentHeaderTotalTaxesFee.TaxBehavior;
            TaxFeeID = documentHeaderTotalTaxesFee.TaxFeeID;
            Type = documentHeaderTotalTaxesFee.Type;
            Percentage = documentHeaderTotalTaxesFee.Percentage;
            FixedAmount = documentHeaderTotalTaxesFee.FixedAmount;
            TotalAffected = documentHeaderTotalTaxesFee.TotalAffected;
            Total = documentHeaderTotalTaxesFee.Total;
            SAFTDesignationID = documentHeaderTotalTaxesFee.SAFTDesignationID;
            SAFTLocation = documentHeaderTotalTaxesFee.SAFTLocation;
            TotalAffectedLiquidated = documentHeaderTotalTaxesFee.TotalAffectedLiquidated;
            TotalLiquidated = documentHeaderTotalTaxesFee.TotalLiquidated;
            TotalRetemptionAtSourceWithoutTaxes = documentHeaderTotalTaxesFee.TotalRetemptionAtSourceWithoutTaxes;
            // A null exemption reason stays null; any other value is widened to decimal.
            TaxExemptionReasonID = (documentHeaderTotalTaxesFee.TaxExemptionReasonID != null) ? (decimal?)documentHeaderTotalTaxesFee.TaxExemptionReasonID : null;
            TotalRetemptionAtSourceWithoutTaxesLiquidated = documentHeaderTotalTaxesFee.TotalRetemptionAtSourceWithoutTaxesLiquidated;
            AccountTotalAffected = documentHeaderTotalTaxesFee.AccountTotalAffected;
            TaxFee = taxFee;
            Designation = documentHeaderTotalTaxesFee.Designation;
            UnitDesignation = documentHeaderTotalTaxesFee.UnitDesignation;
            CalculationType = documentHeaderTotalTaxesFee.CalculationType;
            TotalQuantityInBaseUnit = documentHeaderTotalTaxesFee.TotalQuantityInBaseUnit;
            EDICodeType = documentHeaderTotalTaxesFee.EDICodeType;
        }

        /// <summary>
        /// Builds a header-level total from a detail-level row. Both IDs are zeroed, the liquidated
        /// and retention amounts are set to 0 rather than null, and the exemption reason is null.
        /// The detail's QuantityInBaseUnit fills TotalQuantityInBaseUnit.
        /// </summary>
        public cDocumentHeaderTotalTaxesFee(DorneTia.DocumentDetailTotalTaxesFee documentDetailTotalTaxesFee, DorneTia.TaxFee taxFee)
        {
            ID = 0;
            DocumentHeaderID = 0;
            TaxBehavior = documentDetailTotalTaxesFee.TaxBehavior;
            TaxFeeID = documentDetailTotalTaxesFee.TaxFeeID;
            Type = documentDetailTotalTaxesFee.Type;
            Percentage = documentDetailTotalTaxesFee.Percentage;
            FixedAmount = documentDetailTotalTaxesFee.FixedAmount;
            TotalAffected = documentDetailTotalTaxesFee.TotalAffected;
            Total = documentDetailTotalTaxesFee.Total;
            SAFTDesignationID = documentDetailTotalTaxesFee.SAFTDesignationID;
            SAFTLocation = documentDetailTotalTaxesFee.SAFTLocation;
            TotalAffectedLiquidated = 0;
            TotalLiquidated = 0;
            TotalRetemptionAtSourceWithoutTaxes = 0;
            TaxExemptionReasonID = null;
            TotalRetemptionAtSourceWithoutTaxesLiquidated = 0;
            AccountTotalAffected = documentDetailTotalTaxesFee.AccountTotalAffected;
            TaxFee = taxFee;
            Designation = documentDetailTotalTaxesFee.Designation;
            UnitDesignation = documentDetailTotalTaxesFee.UnitDesignation;
            CalculationType = documentDetailTotalTaxesFee.CalculationType;
            TotalQuantityInBaseUnit = documentDetailTotalTaxesFee.QuantityInBaseUnit;
            EDICodeType = documentDetailTotalTaxesFee.EDICodeType;
        }
    }
}
