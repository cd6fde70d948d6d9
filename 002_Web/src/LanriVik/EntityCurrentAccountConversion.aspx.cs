/*
 * Converts the company's leftover entity current account rows into closed documents on a
 * background thread, started from a confirm dialog with Confirm and Skip buttons. OnInit and
 * Page_Load set up both buttons, and the shared command handler either refreshes the main window
 * or shows a progress box and starts ConvertEntityCurrentAccounts. That method registers the run
 * with Global.CompanyProcessing and calls CreateDocumentTypes so dicDocumentTypes holds six
 * document types. It then turns each unlinked row into a one-line closed document and deletes the
 * row. Only when no row causes a problem is the company configuration marked as checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.UI;

using DorneTia;

namespace Web.LanriVik
{
    public partial class EntityCurrentAccountConversion : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            // The base initialisation runs first, before the buttons and the progress box are
            // wired.
            base.OnInit(e);

            // Both buttons report to the same handler, which tells them apart by the command
            // string set in InitButton.
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            this.wucButtonSkip.OnButtonClick += wucButton_OnCommand;

            // Registers the client-side progress box function on every request, so the startup
            // script issued by the Confirm branch can call it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Button setup and the warning image URL only happen on the first load; later
            // postbacks keep them.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonSkip.InitButton("Skip", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                this.imgMessageWarning.ImageUrl = string.Format("{0}warning.png", this.CurrentSession.Style.ImagesPath);
            }

            // Runs on every request, including postbacks, and ties the form's escape key handling
            // to the Skip button.
            this.OverrideFormKeyEscape(wucButtonSkip);
        }
        /// <summary>
        /// The command strings compared here are the ones passed to InitButton in Page_Load. Any
        /// other command does nothing.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // A non-null result means a conversion is already registered for this company, so
                // no second thread is started and the main window is just refreshed.
                if (Global.CompanyProcessing.EntityCurrentAccountConversion.GetCurrent(CurrentSession.Company.ID) != null)
                {
                    this.Window.RefreshMain(false);
                }
                else
                {
                    // The progress box script is registered before the worker thread starts, so
                    // the browser shows progress while ConvertEntityCurrentAccounts reports
                    // through ProgressBox.SetInfo.
                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

                    // The conversion runs outside the request thread, so the page response returns
                    // while documents are still being created.
                    Global.CallMethodInANewThread(new ThreadStart(this.ConvertEntityCurrentAccounts));
                }
            }
            else if (command == "Skip")
            {
                this.Window.RefreshMain(false);
            }
        }
        /// <summary>
        /// Returns without doing anything or updating the progress box when Start reports false.
        /// After Start succeeds, the finally block always calls End, even if an exception leaves
        /// the loop early. The problems flag decides whether the configuration flag is set and
        /// which final progress state is shown.
        /// </summary>
        void ConvertEntityCurrentAccounts()
        {
            bool problems = false;
            if (Global.CompanyProcessing.EntityCurrentAccountConversion.Start(CurrentSession.Company.ID, CurrentSession.UserAccount.UserLogin, CurrentSession.TerminalConfiguration.Code))
            {
                try
                {
                    // A total of 1 at position 0 shows an indeterminate first step while the
                    // document types are checked or created.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, Resource.GetString("UtilsEntityCurrentAccountConversionProgressBoxCheckingDocumentTypes"));

                    // These helpers and lookups are built once and reused for every converted row.
                    BusinessFunctions.BFDocument bfDocument = new BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);
                    BusinessFunctions.BFDocumentCalculation bfDocumentCalculation = new BusinessFunctions.BFDocumentCalculation(this.CompanyDatabase, this.generalConfiguration);
                    BusinessFunctions.BFDocumentType bfDcumentType = new BusinessFunctions.BFDocumentType(this.CompanyDatabase);
                    Currency local = new BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
                    // First throws if no article with this literal code exists, which aborts the
                    // whole conversion before any row is touched. Every generated document line
                    // uses this article.
                    Article article = (from a in CompanyDatabase.Articles where a.ArticleCode == "999999" select a).First();
                    // Looked up once and passed to InsertDocumentDetail for every detail line.
                    bool stockControlLicenseAvailable = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    // Must run before the loop, because the loop indexes dicDocumentTypes and
                    // throws on a missing key.
                    this.CreateDocumentTypes();

                    // Only rows not yet linked to a document header are picked, oldest first, so
                    // document numbers follow the rows' creation order.
                    var entityCurrentAccounts = from ecc in CompanyDatabase.EntityCurrentAccounts
                                                join e in CompanyDatabase.Entities on ecc.EntityID equals e.ID
                                                where ecc.DocumentHeaderID == null
                                                orderby ecc.CreatedDate
                                                select new { entityCurrentAccount = ecc, entity = e };

                    int n = 0;
                    // Count runs the query once, and the foreach below runs it again.
                    int nTotal = entityCurrentAccounts.Count();

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, nTotal, 0, Resource.GetString("UtilsEntityCurrentAccountConversionProgressBoxConverting"));

                    foreach (var ecc in entityCurrentAccounts)
                    {
                        // n is reported before it is incremented, so the progress shows how many
                        // rows were handled before this one. For example, the third row reports 2
                        // of nTotal.
                        Global.CompanyProcessing.EntityCurrentAccountConversion.Update(this.CurrentSession.Company.ID, n, nTotal);
                        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, n);
                        n++;

                        eEntityType entityType = (eEntityType)ecc.entity.EntityType;

                        // Entities that are neither customers nor suppliers are treated as
                        // customers, unless the row's remarks carry the "[F]" marker, in which
                        // case they are treated as suppliers.
                        if (entityType != eEntityType.Customer && entityType != eEntityType.Supplier)
                        {
                            entityType = eEntityType.Customer;

                            if (ecc.entityCurrentAccount.Remarks.IndexOf("[F]") >= 0)
                            {
                                entityType = eEntityType.Supplier;
                            }
                        }

                        // "B" is the fallback for every case not caught below: both values zero,
                        // both equal, or a negative credit. For example, Credit 30 and Debit 30
                        // gives "B", and Credit -10 and Debit 5 also gives "B".
                        string currentAccountTransactionType = "B";

                        // Credit 50 with Debit 0 gives "C". Credit 0 with Debit 120 gives "D".
                        if (ecc.entityCurrentAccount.Credit != 0 && ecc.entityCurrentAccount.Debit == 0)
                        {
                            currentAccountTransactionType = "C";
                        }
                        else if (ecc.entityCurrentAccount.Credit == 0 && ecc.entityCurrentAccount.Debit != 0)
                        {
                            currentAccountTransactionType = "D";
                        }
                        else if ((ecc.entityCurrentAccount.Credit > 0) && (ecc.entityCurrentAccount.Debit > 0) && (ecc.entityCurrentAccount.Credit != ecc.entityCurrentAccount.Debit))
                        {
                            problems = true;
                            continue;
                        }

                        // entityType is now always Customer or Supplier and the letter is C, D or
                        // B. CreateDocumentTypes registered all six combinations under the same
                        // key format, the entity type's numeric value followed by the letter, so
                        // this lookup finds a match.
                        DocumentType documentType = this.dicDocumentTypes[((byte)entityType) + currentAccountTransactionType];

                        DocumentSerial documentSerial;
                        eUniqueDocumentSerialResult uniqueDocumentSerialResult = bfDcumentType.GetUniqueDocumentSerial(CurrentSession.ApplicationInfo,
                                                                                                                       documentType.ID,
                                                                                                                       ecc.entityCurrentAccount.CreatedDate,
                                                                                                                       eEntityElectronicDocumentsType.None,
                                                                                                                       CurrentSession.UserAccount.ID,
                                                                                                                       out documentSerial);

                        // With no active serial, or more than one, no row can be numbered. The
                        // loop stops at the first such row and leaves it and all later rows
                        // unconverted.
                        if (uniqueDocumentSerialResult == eUniqueDocumentSerialResult.NoDocumentSerialActive)
                        {
                            problems = true;
                            this.LogTools.Add(LogTools.eType.Warning, Resource.GetString("EntityCurrentAccountConversionError"), Resource.GetString("DocumentIssueErrorNoDocumentSerialActive"));
                            break;
                        }
                        else if (uniqueDocumentSerialResult == eUniqueDocumentSerialResult.MultipleDocumentSerialsActive)
                        {
                            problems = true;
                            this.LogTools.Add(LogTools.eType.Warning, Resource.GetString("EntityCurrentAccountConversionError"), Resource.GetString("DocumentIssueErrorMultipleDocumentSerialsActive"));
                            break;
                        }

                        long documentNumberPartNumber;
                        string documentNumberPartSerial, documentNumber;
                        int nSales;

                        // Uses temporary numbering and the year of the row's CreatedDate. The
                        // number parts and nSales come back through the out parameters.
                        documentNumber = bfDocument.GetNextDocumentNumber(documentSerial,
                                                                          documentType, 
                                                                          this.CurrentSession.CompanyCertificationCountry,
                                                                          ecc.entityCurrentAccount.CreatedDate.Year,
                                                                          this.CurrentSession.TerminalConfiguration.ServiceZone.Warehouse,
                                                                          this.CurrentSession.TerminalConfiguration,
                                                                          eDocumentNumberingProcessingType.Temporary,
                                                                          eDocumentSerialFormatType.Database,
                                                                          out documentNumberPartNumber,
                                                                          out documentNumberPartSerial,
                                                                          out nSales);

                        // The document date, closed date and value date all take the original
                        // row's CreatedDate, so the document keeps the row's place in time. The
                        // "[C]" and "[F]" markers are removed from the remarks, and the row's
                        // description is placed above them. Suppliers use the local currency
                        // purchase price and customers use the sale price.
                        DocumentHeader documentHeader = new DocumentHeader()
                        {
                            DocumentTypeID = documentType.ID,
                            DocumentNumber = documentNumber,
                            DocumentNumberPartNumber = documentNumberPartNumber,
                            DocumentNumberPartSerial = documentNumberPartSerial,
                            DocumentYear = ecc.entityCurrentAccount.CreatedDate.Year,
                            TransactionType = documentType.TransactionType,
                            EntityType = documentType.EntityType,
                            CurrentAccountTransactionType = documentType.CurrentAccountTransactionType,

                            DocumentDate = ecc.entityCurrentAccount.CreatedDate,

                            SourceWarehouseID = CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID,

                            Remarks = ecc.entityCurrentAccount.Description + Environment.NewLine + ecc.entityCurrentAccount.Remarks.Replace("[C]", "").Replace("[F]", ""),

                            ChangeDate = DateTime.Now,
                            ClosedDate = ecc.entityCurrentAccount.CreatedDate,

                            ValueDate = ecc.entityCurrentAccount.CreatedDate,

                            DocumentCurrencyID = this.generalConfiguration.LocalCurrencyID,

                            DocumentTypeSAFTCode = documentType.SAFTCode,

                            EntityID = ecc.entityCurrentAccount.EntityID,
                            EntityAddress = ecc.entity.Address,
                            EntityCountryID = ecc.entity.CountryID,
                            EntityName = ecc.entity.Name,
                            EntityTaxPayerID = ecc.entity.TaxPayerID,
                            EntityZipCode = ecc.entity.ZipCode,
                            EntityLocation = ecc.entity.Location,
                            
                            IsDeleted = false,
                            IsPOS = false,
                            IsReceipt = false,
                            InternalType = 0,

                            LocalCurrencyID = this.generalConfiguration.LocalCurrencyID,
                            LocalCurrencyPrice = ((entityType == eEntityType.Supplier) ? local.PurchasePrice : local.SalePrice),

                            PricesIncludeTax = documentType.PricesIncludeTax,

                            StockTransactionType = documentType.StockTransactionType,

                            SystemDate = DateTime.Now,

                            TerminalConfigurationID = this.CurrentSession.TerminalConfiguration.ID,

                            TriangulationCurrencyID = local.ID,
                            TriangulationCurrencyPrice = ((entityType == eEntityType.Supplier) ? local.PurchasePrice : local.SalePrice),

                            UserAccountID = CurrentSession.UserAccount.ID,

                            DocumentDiscountPercentage = 0.0F,
                            DocumentSerialID = documentSerial.ID
                        };

                        // The header is saved here, before its detail line is built, recalculated
                        // and closed by documentHeader.ID.
                        this.CompanyDatabase.DocumentHeaders.InsertOnSubmit(documentHeader);
                        this.CompanyDatabase.SubmitChanges();

                        // Every converted row gets exactly one detail line.
                        Web.MTransactions.cEditingDocumentDetail documentDetail = new Web.MTransactions.cEditingDocumentDetail();

                        // The row's amount becomes the line's unit price with taxes: Credit when
                        // it is non-zero, otherwise Debit. For example, Credit 0 and Debit 120
                        // gives 120, and a "B" row with 30 and 30 gives 30.
                        bfDocument.SetDocumentDetailWithArticleInformation(CurrentSession.CompanyCertificationCountry,
                                                                           ref documentHeader,
                                                                           local,
                                                                           ref documentDetail,
                                                                           article,
                                                                           new BusinessFunctions.BFDocument.cSetDocumentDetailOverwriteInformation()
                                                                           {
                                                                               UnitaryPriceWithTaxesBeforeDiscounts = ((ecc.entityCurrentAccount.Credit != 0) ? ecc.entityCurrentAccount.Credit : ecc.entityCurrentAccount.Debit),
                                                                               DiscountPercentage1 = 0.0,
                                                                               DiscountPercentage2 = 0.0,
                                                                               PromotionID = null,
                                                                               PromotionType = ePromotionType.None,
                                                                               UserAccountID = CurrentSession.UserAccount.ID
                                                                           }
                                                                           );
                        // Inserts the line using the current working date and the stock control
                        // license result read before the loop.
                        bfDocument.InsertDocumentDetail(stockControlLicenseAvailable, documentHeader, ref documentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                        // ** Fechar o documento
                        bfDocumentCalculation.RecalculateDocumentValues(documentHeader);

                        // The close date is the row's CreatedDate, not today, which matches the
                        // header dates.
                        BusinessFunctions.BFDocument.cCloseDocumentProperties closeDocumentProperties = new BusinessFunctions.BFDocument.cCloseDocumentProperties()
                        {
                            ApplicationInfo = this.CurrentSession.ApplicationInfo,
                            Path = this.CurrentSession.Path,
                            Company = this.CurrentSession.Company,
                            Resource = this.CompanyResource,
                            ApplicationSerialNumber = this.CurrentSession.ApplicationInfo.Registration.SerialNumber,
                            CompanyCertificationCountry = this.CurrentSession.CompanyCertificationCountry,
                            UserAccount = this.CurrentSession.UserAccount,
                            TerminalConfiguration = this.CurrentSession.TerminalConfiguration,
                            DocumentHeaderID = documentHeader.ID,
                            Date = ecc.entityCurrentAccount.CreatedDate
                        };

                        bfDocument.CloseDocument(closeDocumentProperties);

                        // Marks the whole total as settled. The change is saved by the
                        // SubmitChanges call below, together with the row deletion.
                        documentHeader.TotalLiquidated = documentHeader.Total;

                        // Deleting the source row means a later run will not convert it again.
                        this.CompanyDatabase.EntityCurrentAccounts.DeleteOnSubmit(ecc.entityCurrentAccount);
                        this.CompanyDatabase.SubmitChanges();
                    }

                    // The flag is set only when no row was skipped and the loop was not stopped by
                    // a serial error.
                    if (!problems)
                    {
                        this.generalConfiguration.DataConvertionCheckedCurrentAccounts = true;
                        this.CompanyDatabase.SubmitChanges();
                    }
                }
                finally
                {
                    // Releases the company's conversion registration even when an exception ends
                    // the try block, so GetCurrent no longer reports a run in progress.
                    Global.CompanyProcessing.EntityCurrentAccountConversion.End(CurrentSession.Company.ID);
                }

                // Reached only when the try block completes without throwing. Both final states
                // pass the refresh-main script so the page reloads after the box closes.
                if (!problems)
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, -1, -1, Resource.GetString("UtilsEntityCurrentAccountConversionProgressBoxEnded"), false, true, Window.GetRefreshMainScript(false));
                }
                else
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Resource.GetString("UtilsEntityCurrentAccountConversionProgressBoxEndedWithWarning"), false, true, Window.GetRefreshMainScript(false));
                }
            }
        }
        /// <summary>
        /// Registers six document types, one for each pairing of Customer or Supplier with D, C or
        /// B. Codes and designations come from company resources. Customer debit, customer both,
        /// supplier credit and supplier both use the "+" report sign, while customer credit and
        /// supplier debit use "-". The last argument is passed through unchanged as the stored
        /// Hash.
        /// </summary>
        void CreateDocumentTypes()
        {
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerDebitCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerDebitDesignation"),
                                    eEntityType.Customer,
                                    "D",
                                    "+",
                                    "AbXTJT1WuBqpzGNv0VI6tgEkH44RUWpwtH1h/f98GovYSnB//z5q+vg8oiWFabIoExK9QxMtFm1+F6ri9o3KutHnq0YYGA1T3J82NDXyKNQ9b0xPcoCdT/WxYQkF+GfAOy1PITRqt42QcOr5OJBoT19680sJ7TmNmhx6pqe/BMI=");
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerCreditCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerCreditDesignation"),
                                    eEntityType.Customer,
                                    "C",
                                    "-",
                                    "LHuqZRzxjDN4444TuXZIuOmAz70Yh1ayXJ5yUA+olfwIILe2IbTTueFPtWLJc0qRUGITLycSxZXI7tjEgyI+ow0T8T8xkullOnXDC2yz3m4vwRKVTNHJ18udQY0JFqfrzF//waaBw2V60zq/xfZcraCYfv1XQ181JQqxTp18dWE=");
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerBothCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeCustomerBothDesignation"),
                                    eEntityType.Customer,
                                    "B",
                                    "+",
                                    "DZ7vZ3UueV8mlznidPeW0RkFkNL80Xadky7tw69G9n/RTPHwAyCGTIzQhVfQZ2fX8RT2Ggw/AOUeXEG14uCjrjMyxrgPbRCRGq+Xt9Zvf8B+jLVy5zSzAOicjSVsGkwOwsMqm+dtxXFa3Lkru+En4jXbpphj23KNLkbguTAE/GM=");
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierDebitCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierDebitDesignation"),
                                    eEntityType.Supplier,
                                    "D",
                                    "-",
                                    "T+SNPod2vcK3mUBuwUvvpLqPdOyZkA/ccUUKWNzaN5iJ8cAvcOIJIQI5kzpSvU89reguGz+/GllH4Hg1UZRjowKD1ggz1me3XfeasocykMj5JZbnCsM1kn+2UNNVVY4OyGigcFWftkRfMJ+9safLewu8nERyLJkxlVWZ8MAQckk=");
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierCreditCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierCreditDesignation"),
                                    eEntityType.Supplier,
                                    "C",
                                    "+",
                                    "iuz3aGQG/W4peP5knjvC2AqW325CvH63eMUGSfbjtRC2cnwVrDkIBCynqK8aZNw5etkfzbathJbPVJ9U7aWZVohDkJnpe6Mg+RuhhhljeMA9q2dduY22wZ6R8VXECn2eQzXmID570wIqDJdioOS7TfhUyLVMfkYcxjraNqz5Spc=");
            this.CreateDocumentType(this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierBothCode"),
                                    this.CompanyResource.GetString("EntityCurrentAccountDocumentTypeSupplierBothDesignation"),
                                    eEntityType.Supplier,
                                    "B",
                                    "+",
                                    "EVTv3gZPa0YK5/p4Gco99ssqbj7BpayQAn19PTYWsNOKMSKE8Dl+B52gbF9qR4ovizfRrW80OFsQ6UExeWmbpuMMfFBG6UxZvCqDEl7yr+jaPQDe29/L4ZPenLrPzXQvhqoiRYj1JvgkDPMVvWLD0lnOUeOUdVaMnG/t1vi/ojY=");
        }
        /// <summary>
        /// Reuses an existing type with the same code and leaves its settings unchanged. Otherwise
        /// it creates one with fixed defaults, including no stock movement, prices with tax and
        /// temporary numbering. Either way the type is added to dicDocumentTypes under the key the
        /// conversion loop builds.
        /// </summary>
        void CreateDocumentType(string code, string designation, eEntityType entityType, string currentAccountTransactionType, string reportOperationType, string hash)
        {
            // SingleOrDefault returns null when no type has this code and throws when more than
            // one does.
            DocumentType documentType = (from dt in this.CompanyDatabase.DocumentTypes where dt.Code == code select dt).SingleOrDefault();

            if (documentType == null)
            {
                documentType = new DocumentType()
                {
                    Code = code,
                    Designation = designation,

                    EntityType = (byte)entityType,
                    CurrentAccountTransactionType = currentAccountTransactionType,
                    StockTransactionType = "=",
                    ReportOperationType = reportOperationType,

                    HasDueDate = false,
                    AffectsArticleAveragePrices = false,
                    AffectsArticleTransactionTotals = false,
                    GeneratesReceipt = false,
                    PrinterCopies = 1,
                    AffectsSalesPersonSales = false,
                    ReportName = "A4GenericDocumentForBlankPaper.rpx",
                    TransactionType = 0,
                    PrintPreview = false,
                    PricesIncludeTax = true,
                    SalePriceCalculationType = 0,
                    PriceType = 0,
                    InternalConsumption = false,
                    PrintLogo_POS = false,
                    PrintLogo_Retail = true,
                    PrinterCopiesForeignCurrency = 0,
                    IsActive = true,
                    SAFTCode = "",
                    ArchivePrintedDocument = false,
                    UseTemporaryNumbering = true,
                    Hash = hash
                };

                this.CompanyDatabase.DocumentTypes.InsertOnSubmit(documentType);
                // Saving here comes before the serial link below, which refers to documentType.ID.
                this.CompanyDatabase.SubmitChanges();

                Web.BusinessFunctions.BFDocumentNumbering bfDocumentNumbering = new BusinessFunctions.BFDocumentNumbering(this.CompanyDatabase);

                // Only a new type is linked, and only to the serial active today. If none is
                // active, the type is left without a serial link.
                DocumentSerial documentSerial = bfDocumentNumbering.GetActiveDocumentSerial(DateTime.Today);

                if (documentSerial != null)
                {
                    this.CompanyDatabase.DocumentTypeSerials.InsertOnSubmit(new DocumentTypeSerial() { DocumentSerialID = documentSerial.ID, DocumentTypeID = documentType.ID });
                    this.CompanyDatabase.SubmitChanges();
                }
            }

            // Dictionary.Add throws on a duplicate key, so each entity type and letter pair can be
            // registered only once per page instance.
            this.dicDocumentTypes.Add(((byte)entityType) + currentAccountTransactionType, documentType);
        }

        #region Dictionary
        /// <summary>
        /// Filled by CreateDocumentType and read by the conversion loop. Keys are the entity type's
        /// numeric value followed by C, D or B.
        /// </summary>
        Dictionary<string, DocumentType> dicDocumentTypes = new Dictionary<string, DocumentType>();
        #endregion
    }
}
