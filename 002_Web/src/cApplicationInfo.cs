/*
 * Keeps the license state of one company: a fixed catalog of license options with their pack
 * membership and dependencies, a text encoding of which options are active, and a registration
 * object that reads and writes the encrypted license fields of the company's database row. The
 * encoding is 50 'S'/'N' flags, one per option type, plus an optional tail of hex quantities;
 * before storage the flags are packed four per hex digit, and unpacked again when read.
 * Constructing cRegistration calls Load, which reads the row, decodes the options, derives a
 * status in Update and saves again unless the company is a demo company. Option checks all go
 * through IsOptionAvailable, which IsMenuOptionAvailable chains per menu ID, while
 * ValidateSoftwareKey rebuilds a key from the registration fields and compares it with the stored
 * soft key.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using ValleBex;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Web;
using static Web.CertificationTools;

namespace Web
{
    /// <summary>
    /// Owns a cRegistration for one company and holds the static license-option catalog and the
    /// encode/decode helpers that the registration uses when it loads and saves.
    /// </summary>
    public class cApplicationInfo
    {

        #region Constants
        /// <summary>
        /// Goes into the seed string that ValidateSoftwareKey feeds to the key generator, so
        /// changing it changes the expected key for every registration.
        /// </summary>
        private const string VERSION_KEY = "031";
        /// <summary>
        /// Width of the flag part of a serialized option string. Option type numbers are 1-based
        /// positions inside it, so every type must stay between 1 and 50. Anything after the first
        /// 50 characters of an uncompacted string is read as the quantity tail.
        /// </summary>
        public const int MAX_LICENSE_OPTIONS_COUNT = 50;
        /// <summary>
        /// Its digit is placed right after the leading space of the key seed in
        /// ValidateSoftwareKey, so it also changes every expected key.
        /// </summary>
        private const int KEY_GENERATION_ALGORITHM = 4;
        public const string Website = "http://www.vendor.example";

        #endregion

        /// <summary>
        /// Set only by the CompanyID constructor; after the parameterless constructor it stays
        /// null.
        /// </summary>
        public cRegistration Registration;
        public eApplicationWorkingModel WorkingModel;

        public cApplicationInfo()
        {
        }

        /// <summary>
        /// Building the registration here reads the company row at once and, unless IsDemoCompany
        /// is true, writes it back through Save, so this constructor touches the database twice.
        /// </summary>
        public cApplicationInfo(int CompanyID, bool IsDemoCompany = false)
        {
            Registration = new cRegistration(this, CompanyID, IsDemoCompany);
        }

        /// <summary>
        /// One catalog entry. The fields fixed by the constructor describe the option itself;
        /// IsActive and Quantity are per-instance state that DeSerializeRegisteredLicenseOptions
        /// fills in and GetSerializedLicenseOptions reads.
        /// </summary>
        public class cLicenseOption
        {
            public readonly eLicenseOptionType Type;
            /// <summary>
            /// The constructor always replaces this initial list with a copy of the includedInPacks
            /// array, so the empty list created here is not the one that is kept.
            /// </summary>
            public readonly List<eLicensePack> IncludedInPacks = new List<eLicensePack>();
            /// <summary>
            /// True only for the four base options at the head of the catalog (Main,
            /// ArticlesRegular, EntitiesCustomers, CurrentAccountsCustomers).
            /// </summary>
            public readonly bool Default;
            /// <summary>
            /// In demonstration status IsOptionAvailable grants any option marked visible;
            /// RestusInterface is the one catalog entry created with visible set to false.
            /// </summary>
            public readonly bool Visible;
            /// <summary>
            /// Only options with this flag add a two-digit hex quantity to the serialized tail; in
            /// the catalog that is DigitalArchive alone.
            /// </summary>
            public readonly bool AllowsQuantities;
            /// <summary>
            /// Names the option this one depends on, such as Menus on Idioms. The menu checks
            /// repeat such pairs explicitly, for example fileIdioms asks for both
            /// TransactionDocumentIssuePOS and Idioms.
            /// </summary>
            public readonly eLicenseOptionType? RequiresLicenseOption;
            /// <summary>
            /// Starts false and is set true only for options whose flag is 'S' in a deserialized
            /// string.
            /// </summary>
            public bool IsActive = false;
            /// <summary>
            /// Defaults to 1, which is also what an option keeps when no quantity tail is stored.
            /// The tail stores it as two hex digits, so only values from 0 to 255 (00 to FF) are
            /// read back as written.
            /// </summary>
            public int Quantity = 1;

            /// <summary>
            /// Because includedInPacks is a params array after the optional requiresLicenseOption,
            /// catalog entries that list packs pass null positionally for the dependency before
            /// naming the packs.
            /// </summary>
            public cLicenseOption(eLicenseOptionType type, 
                    bool @default = false,
                    bool visible = true,
                    bool allowsQuantities = false,
                    eLicenseOptionType? requiresLicenseOption = null,
                    params eLicensePack[] includedInPacks)
            {
                this.Type = type;
                this.Default = @default;
                this.Visible = visible;
                this.AllowsQuantities = allowsQuantities;
                this.RequiresLicenseOption = requiresLicenseOption;
                // ToList copies the params array, so a caller that later changes its array does
                // not change the option's pack list.
                this.IncludedInPacks = includedInPacks.ToList();
            }

            /// <summary>
            /// Builds the resource key from the enum member name, for example Type Labels gives
            /// "LicenseOptionLabels"; renaming an enum member therefore changes the key it looks
            /// up.
            /// </summary>
            public string GetResourceID()
            {
                return $"LicenseOption{this.Type}";
            }

            /// <summary>
            /// Returns false for every option when asked about eLicensePack.Custom, since no
            /// catalog entry lists that pack.
            /// </summary>
            public bool IsInPack(eLicensePack pack)
            {
                return this.IncludedInPacks.Contains(pack);
            }
        }

        /// <summary>
        /// Initialize a new LicenseOption for each new option inside this function.
        /// </summary>
        public static List<cLicenseOption> GetAvailableLicenseOptions()
        {
            // Each call builds fresh option objects, so callers get their own IsActive and
            // Quantity state; DeSerializeRegisteredLicenseOptions relies on this to set flags
            // without affecting other lists.
            List<cLicenseOption> options = new List<cLicenseOption>();

            // The four base options are marked default and listed in no pack, so IsInPack returns
            // false for them whichever pack is asked about.
            options.Add(new cLicenseOption(type: eLicenseOptionType.Main,
                                           @default: true,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticlesRegular,
                                           @default: true,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.EntitiesCustomers,
                                           @default: true,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.CurrentAccountsCustomers,
                                           @default: true,
                                           visible: true,
                                           allowsQuantities: false));

            // The positional null here is requiresLicenseOption; every argument after it goes into
            // the includedInPacks params array.
            options.Add(new cLicenseOption(type: eLicenseOptionType.EntitiesSuppliers,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            // Same pack list as EntitiesSuppliers except that BookStore is left out, so discount
            // policies come with BookStorePlus but not BookStore.
            options.Add(new cLicenseOption(type: eLicenseOptionType.EntitiesDiscountPolicies,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticlesComposition,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai));

            // Dimensions are listed only for the XYZ packs and CommercialManagementExtreme.
            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticlesDimensions,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagementXYZ,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticlesSerialNumbersAndBatches,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Cassai));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticlesBooksAndMagazines,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme));

            // Besides the commercial packs, this list also holds Luena, Cunene and Cubango, which
            // appear in few of the other entries.
            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionCurrencies,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.InvoicingPlus,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Luena,
                                           eLicensePack.Cunene,
                                           eLicensePack.Cubango,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai));

            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionCustomerOrders,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.InvoicingPlus,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZ,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionSupplierOrders,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            // TransactionDocumentIssue is the one entry that also lists the plain Invoicing pack
            // among the commercial ones; TransactionSettlements below lists it as well.
            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionDocumentIssue,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.Invoicing,
                                           eLicensePack.InvoicingPlus,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZ,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Luena,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            // The point-of-sale document option has its own pack list, separate from
            // TransactionDocumentIssue; several later options name it as their
            // requiresLicenseOption.
            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionDocumentIssuePOS,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.PointOfSale,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Cunene,
                                           eLicensePack.Cubango,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleFBControl,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionSettlements,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.Invoicing,
                                           eLicensePack.InvoicingPlus,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Luena,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.TransactionSalesPerson,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.InvoicingPlus,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Luena,
                                           eLicensePack.Cunene,
                                           eLicensePack.Cubango,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.CurrentAccountsSuppliers,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.StockControlExistencesAndInventory,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            options.Add(new cLicenseOption(type: eLicenseOptionType.StockControlWarehouses,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai));

            options.Add(new cLicenseOption(type: eLicenseOptionType.StockControlInventoryImport,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           null,
                                           eLicensePack.CommercialManagement,
                                           eLicensePack.CommercialManagementPlus,
                                           eLicensePack.CommercialManagementPremium,
                                           eLicensePack.CommercialManagementXYZPlus,
                                           eLicensePack.BookStore,
                                           eLicensePack.BookStorePlus,
                                           eLicensePack.CommercialManagementExtreme,
                                           eLicensePack.PointOfSaleManagementAndFBControl,
                                           eLicensePack.Zambeze,
                                           eLicensePack.Cuanza,
                                           eLicensePack.Cassai,
                                           eLicensePack.PointOfSaleManagement,
                                           eLicensePack.PointOfSaleManagementXYZ));

            // Entries with no pack arguments get an empty pack list, so IsInPack is false for them
            // in every pack.
            options.Add(new cLicenseOption(type: eLicenseOptionType.WebServicesEntities,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.WebServicesDocuments,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.WebServicesArticles,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            // The only catalog entry with visible set to false, so the demonstration branch of
            // IsOptionAvailable never grants it through Visible; that branch also refuses it by
            // name.
            options.Add(new cLicenseOption(type: eLicenseOptionType.RestusInterface,
                                           @default: false,
                                           visible: false,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.AccountingInterface,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.Labels,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));
                                          
            // The only entry with allowsQuantities true, so the quantity tail of a serialized
            // string holds at most one pair in the current catalog.
            options.Add(new cLicenseOption(type: eLicenseOptionType.DigitalArchive,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: true));

            // Passing includedInPacks by name with an explicit array is equivalent to listing the
            // packs positionally as in the entries above.
            options.Add(new cLicenseOption(type: eLicenseOptionType.FoodAndBeverage,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.TransactionDocumentIssuePOS,
                                           includedInPacks: new[] {
                                            eLicensePack.PointOfSaleManagementAndFBControl,
                                            eLicensePack.Cubango,
                                            eLicensePack.Cuanza,
                                            eLicensePack.Cassai,
                                            eLicensePack.PointOfSaleFBControl}));

            // AnalyticMaps is included only in the Cassai pack.
            options.Add(new cLicenseOption(type: eLicenseOptionType.AnalyticMaps,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: null,
                                           eLicensePack.Cassai));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ExportSEPA,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            // Dependencies chain here: Idioms requires TransactionDocumentIssuePOS and Menus
            // requires Idioms, which is why the fileMenus check asks for all three.
            options.Add(new cLicenseOption(type: eLicenseOptionType.Idioms,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.TransactionDocumentIssuePOS));

            options.Add(new cLicenseOption(type: eLicenseOptionType.Menus,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.Idioms));

            // ArticleQuestions, Delivery, WebServicesFB and PreparationCenterMonitor all name
            // FoodAndBeverage as their dependency.
            options.Add(new cLicenseOption(type: eLicenseOptionType.ArticleQuestions,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.FoodAndBeverage));

            options.Add(new cLicenseOption(type: eLicenseOptionType.MWI,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.CashPaymentManagementSystem,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.TransactionDocumentIssuePOS));

            options.Add(new cLicenseOption(type: eLicenseOptionType.CardPaymentTerminal,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.TransactionDocumentIssuePOS));

            options.Add(new cLicenseOption(type: eLicenseOptionType.Delivery,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.FoodAndBeverage));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ElectronicDocumentsEDI,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.ElectronicDocumentsPDF,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.CustomerScreen,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.TransactionDocumentIssuePOS));

            options.Add(new cLicenseOption(type: eLicenseOptionType.WebServicesFB,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.FoodAndBeverage));
                                           
            options.Add(new cLicenseOption(type: eLicenseOptionType.ElectronicPayments,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false));

            options.Add(new cLicenseOption(type: eLicenseOptionType.PreparationCenterMonitor,
                                           @default: false,
                                           visible: true,
                                           allowsQuantities: false,
                                           requiresLicenseOption: eLicenseOptionType.FoodAndBeverage));

            // Sorts by the enum's numeric value rather than insertion order, so RestusInterface
            // (24) comes before WebServicesArticles (25) even though it was added after it.
            return options.OrderBy(l => l.Type).ToList();
        }

        /// <summary>
        /// Produces 50 flags, one per type position, with 'S' for active options and 'N' otherwise,
        /// and then, only when some active quantity is above 1, a tail of two hex digits per active
        /// quantity-enabled option in type order. Example: with only DigitalArchive (28) active at
        /// quantity 3, index 27 becomes 'S' and "03" is appended. Inactive options, including ones
        /// missing from the list, stay 'N'.
        /// </summary>
        public static string GetSerializedLicenseOptions(List<cLicenseOption> selectedLicenseOptions, bool compactIfNeeded = true)
        {
            // Starting with all 50 positions 'N' means the unused positions 32 and 33, and any
            // position above the highest type, are always written as inactive.
            char[] serializedItems = new string('N', MAX_LICENSE_OPTIONS_COUNT).ToCharArray();

            var quantities = "";
            var hasQuantities = false;

            // Ordering by type makes the quantity pairs appear in the same order that the
            // deserializer walks the catalog when it consumes them.
            foreach (var licenseOption in selectedLicenseOptions.OrderBy(l => l.Type.AsInt()))
            {
                if (licenseOption.IsActive)
                {
                    var licenseItemIndex = licenseOption.Type.AsInt();

                    // Positions are 1-based, so type 1 lands at index 0; a type above
                    // MAX_LICENSE_OPTIONS_COUNT would fall outside the array.
                    serializedItems[licenseItemIndex - 1] = 'S';

                    if (licenseOption.AllowsQuantities)
                    {
                        // Uppercase hex padded to two digits: 10 gives "0A" and 255 gives "FF"; a
                        // value of 256 or more gives three digits and no longer fits the
                        // two-character pairs the deserializer reads.
                        quantities += string.Format("{0:X}", licenseOption.Quantity).PadLeft(2, '0');

                        // A quantity of 1 alone does not trigger the tail, because the
                        // deserializer leaves Quantity at its default of 1 when no tail is
                        // present.
                        if (licenseOption.Quantity > 1)
                        {
                            hasQuantities = true;
                        }
                    }
                }
            }

            string serializedSelectedLicenseOptions = string.Join("", serializedItems);

            if (hasQuantities)
            {
                // Once any quantity is above 1, the tail carries a pair for every active
                // quantity-enabled option, including those at 1, so the pairs keep their
                // positions.
                serializedSelectedLicenseOptions += quantities;
            }

            // Save relies on the default true, so stored strings are in compacted hex form;
            // passing false returns the raw 'S'/'N' form, which the deserializer also accepts.
            if (compactIfNeeded)
            {
                return CompactSerializedLicenseOptions(serializedSelectedLicenseOptions);
            }
            else
            {
                return serializedSelectedLicenseOptions;
            }
        }

        /// <summary>
        /// Accepts either the raw flag form or the compacted hex form and returns a full fresh
        /// catalog with IsActive and Quantity set from the string. An empty string returns the
        /// catalog with every option inactive.
        /// </summary>
        private static List<cLicenseOption> DeSerializeRegisteredLicenseOptions(string selectedLicenseOptions)
        {
            // Hex digits are never 'N' or 'S', so a first character other than those two marks a
            // compacted string, which is expanded back to the raw form first.
            if (selectedLicenseOptions.Length > 0 && selectedLicenseOptions[0] != 'N' && selectedLicenseOptions[0] != 'S')
            {
                selectedLicenseOptions = ExtractSerializedLicenseOptions(selectedLicenseOptions);
            }

            var allLicenseOptions = GetAvailableLicenseOptions();

            if (selectedLicenseOptions.Length > 0)
            {
                var quantities = "";

                // Splits off the quantity tail; a string of 50 characters or fewer has no tail, so
                // every quantity stays at 1.
                if (selectedLicenseOptions.Length > MAX_LICENSE_OPTIONS_COUNT)
                {
                    quantities = selectedLicenseOptions.Substring(MAX_LICENSE_OPTIONS_COUNT);

                    selectedLicenseOptions = selectedLicenseOptions.Substring(0, MAX_LICENSE_OPTIONS_COUNT);
                }

                // Walks options in type order so that each quantity-enabled active option consumes
                // the next pair of the tail, mirroring the order GetSerializedLicenseOptions wrote
                // them in.
                foreach (var licenseOption in allLicenseOptions.OrderBy(l => l.Type.AsInt()))
                {
                    var licenseItemIndex = licenseOption.Type.AsInt();

                    // A flag string shorter than 50 leaves options whose position lies past its
                    // end inactive instead of failing.
                    if (licenseItemIndex >= 1 && licenseItemIndex <= selectedLicenseOptions.Length)
                    {
                        var active = selectedLicenseOptions[licenseItemIndex - 1] == 'S';

                        if (active)
                        {
                            licenseOption.IsActive = true;

                            // Needs at least two characters left; with one stray character or
                            // none, the option keeps Quantity 1.
                            if (licenseOption.AllowsQuantities && quantities.Length >= 2)
                            {
                                // A pair that is not valid hex makes Convert.ToInt32 throw; the
                                // exception is swallowed, Quantity stays 1 and the pair is not
                                // consumed, because the Substring(2) line is skipped.
                                try
                                {
                                    var quantity = Convert.ToInt32(quantities.Substring(0, 2), 16);

                                    licenseOption.Quantity = quantity;
                                    quantities = quantities.Substring(2);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }

            return allLicenseOptions;
        }

        /// <summary>
        /// Packs the 50 flags into hex, four flags per digit with weights 8, 4, 2 and 1 for each
        /// 'S' in order, then appends the quantity tail unchanged. Example: "SSNN" gives 8+4 = 12,
        /// written "C"; "NSNS" gives 4+1 = 5. Fifty flags become 13 digits. An empty input returns
        /// an empty string.
        /// </summary>
        private static string CompactSerializedLicenseOptions(string serializedLicenseOptions)
        {
            var quantities = "";
            var hexString = "";

            if (serializedLicenseOptions.Length > 0)
            {
                // Only the first 50 characters are packed; anything after them is the hex quantity
                // tail, copied through as is.
                if (serializedLicenseOptions.Length > MAX_LICENSE_OPTIONS_COUNT)
                {
                    quantities = serializedLicenseOptions.Substring(MAX_LICENSE_OPTIONS_COUNT);

                    serializedLicenseOptions = serializedLicenseOptions.Substring(0, MAX_LICENSE_OPTIONS_COUNT);
                }

                var multiplier = 8;
                var temp = 0;

                // Pads the flags to a whole number of groups of four, so 50 flags become 52 and
                // the last digit covers flags 49 and 50 plus two padding 'N's.
                if (serializedLicenseOptions.Length % 4 != 0)
                {
                    serializedLicenseOptions += new String('N', 4 - (serializedLicenseOptions.Length % 4));
                }

                for (var i = 0; i < serializedLicenseOptions.Length; i++)
                {
                    if (serializedLicenseOptions[i] == 'S')
                    {
                        temp += multiplier;
                    }

                    // A digit is emitted once the weight has reached 1, that is after four flags,
                    // or at the last character; weight and sum then reset for the next group.
                    if (multiplier == 1 || i == serializedLicenseOptions.Length - 1)
                    {
                        // A group sum is between 0 and 15, so {0:X} always yields exactly one
                        // uppercase hex digit.
                        hexString += String.Format("{0:X}", temp);

                        multiplier = 8;
                        temp = 0;
                    }
                    else
                    {
                        multiplier /= 2;
                    }
                }

                // The tail is already hex, so it sits after the 13 flag digits and the extractor
                // tells it apart purely by position.
                if (!String.IsNullOrEmpty(quantities))
                {
                    hexString += quantities;
                }
            }

            return hexString;
        }

        /// <summary>
        /// Reverses CompactSerializedLicenseOptions: each character expands to four flags until 50
        /// flags exist, and every later character is kept as quantity tail. Example: after 12
        /// digits there are 48 flags, the 13th digit brings the count to 52, and the 14th character
        /// onward goes to the tail.
        /// </summary>
        private static string ExtractSerializedLicenseOptions(string compactedSerializedLicenseOptions)
        {
            var serializedLicenseOptions = "";
            var quantities = "";

            if (compactedSerializedLicenseOptions.Length > 0)
            {
                foreach (var c in compactedSerializedLicenseOptions)
                {
                    if (serializedLicenseOptions.Length < MAX_LICENSE_OPTIONS_COUNT)
                    {
                        // Converts one hex digit to a four-bit binary string, for example '5' to
                        // "0101"; a character that is not a hex digit makes Convert.ToInt32 throw,
                        // and nothing here catches it.
                        var bits = Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0');

                        // Each '1' bit becomes 'S' and each '0' becomes 'N', so "0101" becomes
                        // "NSNS".
                        serializedLicenseOptions += bits.Replace('1', 'S').Replace('0', 'N');
                    }
                    else
                    {
                        quantities += c.ToString();
                    }
                }
            }

            // Drops the two padding flags that the compactor added after position 50.
            if (serializedLicenseOptions.Length > MAX_LICENSE_OPTIONS_COUNT)
            {
                serializedLicenseOptions = serializedLicenseOptions.Substring(0, MAX_LICENSE_OPTIONS_COUNT);
            }

            // The result has the same layout as an uncompacted string: 50 flags followed by the
            // quantity tail.
            return serializedLicenseOptions + quantities;
        }

        #region Application Version

        /// <summary>
        /// Read from the executing assembly's name each time, so it reports the version of the
        /// assembly holding this class.
        /// </summary>
        public Version Version
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public string FormattedVersion
        {
            get
            {
                // Only Major, Minor and Build are passed on; the Revision part of the version is
                // left out of the formatted text.
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                return Global.GetFormattedVersion(version.Major, version.Minor, version.Build);
            }
        }

        #endregion

        #region Enumerations
        public enum eDefaultPageOption
        {
            fileCancelReasons
        }

        /// <summary>
        /// Save writes the numeric value of the status as text into LicenseStatus, so
        /// FullRegistered is stored as "4"; renumbering a member changes what is stored for the
        /// same status.
        /// </summary>
        public enum eStatus
        {
            NotDefined = 0,
            NotRegistered = 1,
            Demonstration = 2,
            FullRegistered = 4
        }

        /// <summary>
        /// Each value is the 1-based flag position used in serialized option strings and therefore
        /// in the key check. Changing a number moves that option's flag, so existing stored strings
        /// and soft keys would then describe different options. WebServicesArticles (25) is
        /// declared before RestusInterface (24), and 32 and 33 are not used. Every member here has
        /// a catalog entry in GetAvailableLicenseOptions.
        /// </summary>
        public enum eLicenseOptionType
        {
            Main = 1,
            EntitiesCustomers = 2,
            EntitiesSuppliers = 3,
            EntitiesDiscountPolicies = 4,
            ArticlesRegular = 5,
            ArticlesComposition = 6,
            ArticlesDimensions = 7,
            ArticlesSerialNumbersAndBatches = 8,
            ArticlesBooksAndMagazines = 9,
            TransactionCurrencies = 10,
            TransactionCustomerOrders = 11,
            TransactionSupplierOrders = 12,
            TransactionDocumentIssue = 13,
            TransactionDocumentIssuePOS = 14,
            TransactionSettlements = 15,
            TransactionSalesPerson = 16,
            CurrentAccountsCustomers = 17,
            CurrentAccountsSuppliers = 18,
            StockControlExistencesAndInventory = 19,
            StockControlWarehouses = 20,
            StockControlInventoryImport = 21,
            WebServicesEntities = 22,
            WebServicesDocuments = 23,
            WebServicesArticles = 25,
            RestusInterface = 24,
            AccountingInterface = 26,
            Labels = 27,
            DigitalArchive = 28,
            FoodAndBeverage = 29,
            AnalyticMaps = 30,
            ExportSEPA = 31,
            Idioms = 34,
            Menus = 35,
            ArticleQuestions = 36,
            MWI = 37,
            CashPaymentManagementSystem = 38,
            Delivery = 39,
            ElectronicDocumentsEDI = 40,
            ElectronicDocumentsPDF = 41,
            CardPaymentTerminal = 42,
            CustomerScreen = 43,
            WebServicesFB = 44,
            ElectronicPayments = 45,
            PreparationCenterMonitor = 46
        }
        /// <summary>
        /// Custom (0) is listed in no catalog entry, so IsInPack returns false for it with every
        /// option.
        /// </summary>
        public enum eLicensePack
        {
            Custom = 0,
            Invoicing = 1,
            InvoicingPlus = 2,
            CommercialManagement = 3,
            CommercialManagementPlus = 4,
            CommercialManagementPremium = 5,
            CommercialManagementXYZ = 6,
            CommercialManagementXYZPlus = 7,
            BookStore = 8,
            BookStorePlus = 9,
            CommercialManagementExtreme = 10,
            PointOfSale = 11,
            PointOfSaleManagementAndFBControl = 12,
            PointOfSaleFBControl = 13,
            PointOfSaleManagement = 14,
            PointOfSaleManagementXYZ = 15,
            Luena = 16,
            Cunene = 17,
            Cubango = 18,
            Zambeze = 19,
            Cuanza = 20,
            Cassai = 21
        }
        #endregion

        /// <summary>
        /// One company's registration. Fields are private with read-only properties and change only
        /// through Clear, Update (directly or via Load) and SetCompanyNameAsDemonstration; Update
        /// also writes them back to the database unless the instance was created for a demo
        /// company.
        /// </summary>
        public class cRegistration
        {
            #region Variables
            /// <summary>
            /// When true, Update keeps the new values in memory only and never calls Save.
            /// </summary>
            private bool _IsDemoCompany;
            /// <summary>
            /// Database key used to find the company row; it is distinct from _CompanyNumber, which
            /// comes from that row.
            /// </summary>
            private int _CompanyID;
            /// <summary>
            /// The company's Number from its row; it goes into the key seed and is checked against
            /// 0 elsewhere (Save links other rows only when it is not 0).
            /// </summary>
            private int _CompanyNumber;
            private string _ComercialDesignation;
            private string _TaxPayerID;
            private string _SerialNumber;
            private int _TerminalCount;
            private int _PMSInterfaceCount;
            private DateTime? _LicenseDate;
            /// <summary>
            /// Replaced by the list passed to Update when that list is not null, so this initial
            /// instance may not be the one in use later.
            /// </summary>
            private List<cLicenseOption> _RegisteredLicenseOptions = new List<cLicenseOption>();
            /// <summary>
            /// Filled from HardwareKey.Value() in Clear and not read from the database;
            /// ValidateSoftwareKey uses it as part of the key input.
            /// </summary>
            private string _HardKey;
            private string _SoftKey;
            /// <summary>
            /// Starts as NotRegistered in Clear and is set by Update; Save can still switch it to
            /// Demonstration on the first save of a row.
            /// </summary>
            private eStatus _Status;
            /// <summary>
            /// One of these two strings is stored, encrypted, in LicenseDemo. On load any decrypted
            /// value other than NOT_USING_DEMO_VERSION, including an empty one, counts as
            /// demonstration.
            /// </summary>
            private const string USING_DEMO_VERSION = "USINGADEMOVERSION";
            private const string NOT_USING_DEMO_VERSION = "NOTUSINGADEMOVERSION";
            /// <summary>
            /// Back reference to the owning cApplicationInfo, passed to
            /// EDI.Communication.IsLicensed by the menu checks.
            /// </summary>
            private cApplicationInfo ApplicationInfo;
            #endregion

            #region Constructors

            /// <summary>
            /// The ID and demo flag must be set before Load, because Load queries by _CompanyID and
            /// the Update it calls checks _IsDemoCompany before saving.
            /// </summary>
            public cRegistration(cApplicationInfo applicationInfo, int CompanyID, bool IsDemoCompany)
            {
                this.ApplicationInfo = applicationInfo;
                this._CompanyID = CompanyID;
                _IsDemoCompany = IsDemoCompany;

                Load();
            }

            #endregion
            #region General

            #region ApplicationStatus
            public eStatus Status
            {
                get
                {
                    return _Status;
                }
            }
            #endregion

            #region CompanyNumber
            public int CompanyNumber
            {
                get
                {
                    return _CompanyNumber;
                }
            }
            #endregion

            #region ComercialDesignation
            public string ComercialDesignation
            {
                get
                {
                    return _ComercialDesignation;
                }
            }

            /// <summary>
            /// Changes only the in-memory designation; nothing is saved here, and a later Update
            /// overwrites it with its own argument.
            /// </summary>
            public void SetCompanyNameAsDemonstration(string DemonstrationText)
            {
                _ComercialDesignation = DemonstrationText;
            }
            #endregion

            #region TaxPayerID
            public string TaxPayerID
            {
                get
                {
                    return _TaxPayerID;
                }
            }
            #endregion

            #region SerialNumber
            public string SerialNumber
            {
                get
                {
                    return _SerialNumber;
                }
            }
            #endregion

            #region TerminalCount
            public int TerminalCount
            {
                get
                {
                    return _TerminalCount;
                }
            }
            #endregion

            #region PMSInterfaceCount
            public int PMSInterfaceCount
            {
                get
                {
                    return _PMSInterfaceCount;
                }
            }
            #endregion

            #region LicenseDate
            public DateTime? LicenseDate
            {
                get
                {
                    return _LicenseDate;
                }
            }
            #endregion


            #region RegisteredLicenseOptions
            /// <summary>
            /// Returns the live list, not a copy, so changes made through it by callers show up in
            /// the next serialization in Save.
            /// </summary>
            public List<cLicenseOption> RegisteredLicenseOptions
            {
                get
                {
                    return _RegisteredLicenseOptions;
                }
            }
            #endregion

            #region SoftKey
            public string SoftKey
            {
                get
                {
                    return _SoftKey;
                }
            }
            #endregion

            #region HardKey
            public string HardKey
            {
                get
                {
                    return _HardKey;
                }
            }
            #endregion

            /// <summary>
            /// Public entry point for a single option; it gives the same answer as
            /// IsOptionAvailable, including the demonstration rules.
            /// </summary>
            public bool IsLicenseOptionAvailable(eLicenseOptionType LicenseOptionToCheck)
            {
                return IsOptionAvailable(LicenseOptionToCheck);
            }

            /// <summary>
            /// True only when every listed option is available; with no arguments the loop does
            /// nothing and the result is true.
            /// </summary>
            public bool AreLicenseOptionsAvailable(params eLicenseOptionType[] LicenseOptionsToCheck)
            {
                foreach (var LicenseOptionToCheck in LicenseOptionsToCheck)
                {
                    if (!IsOptionAvailable(LicenseOptionToCheck))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// True as soon as one listed option is available; with no arguments the result is
            /// false.
            /// </summary>
            public bool IsAnyLicenseOptionAvailable(params eLicenseOptionType[] LicenseOptionsToCheck)
            {
                foreach (var LicenseOptionToCheck in LicenseOptionsToCheck)
                {
                    if (IsOptionAvailable(LicenseOptionToCheck))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// In demonstration status, RestusInterface is refused and every other visible option
            /// is granted without looking at the registered list. Because that Visible test is an
            /// if rather than a return, a demonstration check for an invisible option still falls
            /// through to the registered list. Outside demonstration, only registered options
            /// marked active count.
            /// </summary>
            private bool IsOptionAvailable(eLicenseOptionType licenseOptionToCheck)
            {
                if (Status == eStatus.Demonstration)
                {
                    if (licenseOptionToCheck == eLicenseOptionType.RestusInterface)
                    {
                        return false;
                    }

                    // Rebuilds the whole catalog on each demonstration check; First finds a match
                    // for every defined enum member, since the catalog has an entry for each.
                    if (GetAvailableLicenseOptions().First(l => l.Type == licenseOptionToCheck).Visible)
                    {
                        return true;
                    }
                }

                // When Update was given null options the list is empty, so this returns false for
                // every option.
                return RegisteredLicenseOptions.Any(l => l.Type == licenseOptionToCheck && l.IsActive);
            }

            /// <summary>
            /// Returns the stored quantity of an active option and 0 for an inactive one;
            /// demonstration status is not considered here. If the registered list has no entry for
            /// the type, for instance after it was cleared because no license is stored, First
            /// throws InvalidOperationException.
            /// </summary>
            public int GetLicenseOptionQuantity(eLicenseOptionType licenseOptionToCheck)
            {
                var licenseOption = RegisteredLicenseOptions.First(l => l.Type == licenseOptionToCheck);

                if (licenseOption.IsActive)
                {
                    return licenseOption.Quantity;
                }

                return 0;
            }

            /// <summary>
            /// Runs a series of gates on a menu ID, each one evaluated only while the option is
            /// still allowed; an ID matched by no case stays allowed. Inside this method
            /// CompanyNumber is the int? parameter, which hides the property of the same name.
            /// </summary>
            public bool IsMenuOptionAvailable(bool blockedByDigitalArchiveLicense,
                                              String optionID,
                                              int? CompanyNumber,
                                              CertificationTools.eCertificationCountry CompanyCertificationCountry,
                                              bool TerminalDateChangeIsManual,
                                              bool applyGDPR,
                                              bool CommunicateComercialDocumentsToTaxAuthority)
            {
                var canUseMenuOption = true;

                // When the digital-archive license blocks the application, only the company,
                // session and a few utility entries stay available; every other ID is refused here
                // and all later gates are skipped.
                if (blockedByDigitalArchiveLicense)
                {
                    switch (optionID)
                    {
                        case "mainCompanies":
                        case "companyExit":
                            canUseMenuOption = true;
                            break;

                        case "mainSession":
                        case "sessionExit":
                            canUseMenuOption = true;
                            break;

                        case "mainUtils":
                        case "utilsDigitalArchive":
                        case "utilsApplicationLicense":
                        case "utilsAbout":
                            canUseMenuOption = true;
                            break;

                        default:
                            canUseMenuOption = false;
                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    // Company selection, company files and company exit are hidden when the
                    // application runs in the SaaS working model.
                    if (optionID == "mainCompanies" ||
                        optionID == "companyFiles" ||
                        optionID == "companyExit")
                    {
                        canUseMenuOption = !(Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS);
                    }
                }

                if (canUseMenuOption)
                {
                    // Session entries are the opposite case: they are shown only in the SaaS
                    // working model.
                    if (optionID == "mainSession" ||
                        optionID == "sessionExit")
                    {
                        canUseMenuOption = (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS);
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        case "fileArticles":
                        case "fileFamilies":
                        case "fileSubFamilies":
                        case "fileSubSubFamilies":
                        case "fileUnits":
                        case "filePromotions":
                            // Article-related files need at least one of the four article options;
                            // Any returns as soon as one is found.
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.ArticlesRegular,
                                                        eLicenseOptionType.ArticlesDimensions,
                                                        eLicenseOptionType.ArticlesComposition,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileAllergenics":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.Labels))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        // The entity file needs customers or suppliers; either one is enough.
                        case "fileEntity":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers,
                                                        eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileDimensions":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ArticlesDimensions))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileSalesPerson":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionSalesPerson))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileDiscountPolicies":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesDiscountPolicies))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        // Categories, payment types and production centers are tied to
                        // point-of-sale document issue.
                        case "fileCategories":
                        case "filePaymentTypes":
                        case "fileProductionCenters":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssuePOS))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileIdioms":
                            // Idioms is checked together with its own dependency, so both options
                            // must be available.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.TransactionDocumentIssuePOS, eLicenseOptionType.Idioms))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileMenus":
                        case "fileMenusTemplate":
                        case "fileMenuTemplate":
                            // Menus depends on Idioms, which depends on POS document issue, so all
                            // three are checked together.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.TransactionDocumentIssuePOS, eLicenseOptionType.Menus, eLicenseOptionType.Idioms))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileQuestions":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.ArticleQuestions))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        // The periodicity, theme, school, education area, bookstore and publisher
                        // files all depend on the books and magazines option.
                        case "filePeriodicity":
                        case "fileTheme":
                        case "fileSchool":
                        case "fileEducationArea":
                        case "fileBookstore":
                        case "filePublisher":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileSettlement":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionSettlements))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileRestusInterface":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.RestusInterface))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "fileAccountingInterface":
                        case "fileAccountingInterfaceExport":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.AccountingInterface))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "filePeripherals":
                        case "filePeripheralsScales":
                        case "filePeripheralsCashDrawers":
                        case "filePeripheralsPoleDisplays":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssuePOS))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileLabelTemplate":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.Labels))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "fileDescriptive":
                        case "fileFireReasons":
                        case "fileRequestsTemplate":
                        case "filePreparationCenter":
                            // These restaurant-type files all require the FoodAndBeverage option.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.FoodAndBeverage))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "filePMSInterface":
                            // The PMS interface needs FoodAndBeverage and a PMSInterfaceCount
                            // above zero; the count is decrypted from the row and is 0 when it
                            // could not be parsed.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.FoodAndBeverage) ||
                                PMSInterfaceCount <= 0)
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "fileTributaryAuthorityConfiguration":
                            // The flag is known to be true on entry to this switch, so assigning
                            // the comparison is the same as refusing the entry outside Portugal.
                            canUseMenuOption = (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal);
                            break;
                        case "fileAutomaticInventory":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "fileElectronicDocumentsConfiguration":
                            // Licensing for electronic documents is decided by
                            // EDI.Communication.IsLicensed rather than by a single option check
                            // here.
                            if (!EDI.Communication.IsLicensed(ApplicationInfo))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "fileElectronicPaymentsConfiguration":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ElectronicPayments))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "fileCapeVerdeConfiguration":
                            canUseMenuOption = (CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);
                            break;
                        case "fileDigitalArchive":
                            // The digital archive file needs both the SaaS working model and the
                            // DigitalArchive option.
                            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS ||
                                !IsLicenseOptionAvailable(eLicenseOptionType.DigitalArchive))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        case "transactionDocumentsIssueCustomerStandard":
                            // Standard customer documents need TransactionDocumentIssue;
                            // POStransactionDocumentsIssue below uses the separate POS option.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssue))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueCustomerStandardTransactionsArticleStock":
                        case "transactionDocumentsIssueSupplierStandardTransactionsArticleStock":
                        case "transactionDocumentsIssueCustomerStandardTransactionsImportStock":
                        case "transactionDocumentsIssueSupplierStandardTransactionsImportStock":
                        case "transactionDocumentsIssueCustomerOrderTransactionsArticleStock":
                        case "transactionDocumentsIssueSupplierOrderTransactionsArticleStock":
                        case "transactionDocumentsIssueCustomerOrderTransactionsImportStock":
                        case "transactionDocumentsIssueSupplierOrderTransactionsImportStock":
                            // Stock movements and stock imports on standard and order documents,
                            // for customers and suppliers alike, all need
                            // StockControlExistencesAndInventory.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueCustomerStandardTransactionsImportOrders":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionCustomerOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "POStransactionDocumentsIssue":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssuePOS))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "POSPreparationCenterMonitor":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.PreparationCenterMonitor))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionSettlementProcess":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionSettlements))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueSupplierStandard":
                            // Supplier documents are gated by the supplier entity option rather
                            // than a document-issue option.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueSupplierStandardTransactionsArticleReturn":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueSupplierStandardTransactionsImportOrders":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionReceiptPayment":
                        case "transactionDocumentPayment":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers,
                                                         eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueCustomerOrder":
                            // Customer orders need both the customer entity option and the
                            // customer orders option.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesCustomers,
                                                        eLicenseOptionType.TransactionCustomerOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueSupplierOrder":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionOrderDocumentsInStandby":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.TransactionCustomerOrders, eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "transactionInternalRequisitionsToProcess":
                            // Internal requisitions need stock control together with customer
                            // orders.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory, eLicenseOptionType.TransactionCustomerOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "transactionEntityCurrentAccount":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.CurrentAccountsCustomers,
                                                          eLicenseOptionType.CurrentAccountsSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueOtherFabrication":
                            // Fabrication documents combine article composition with stock
                            // control.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.ArticlesComposition,
                                                        eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionInventory":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionInventoryImport":
                        case "transactionInventoryImportFile":
                            // Inventory import needs the import option on top of stock control
                            // itself.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.StockControlInventoryImport))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "transactionDocumentsIssueCustomerStandardDocumentLabelsPrint":
                        case "transactionDocumentsIssueSupplierStandardDocumentLabelsPrint":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.Labels))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        case "reportTransactionsPurchases":
                        case "reportTransactionsPurchasesDocuments":
                        case "reportFileArticlesCostPriceVariation":
                        case "reportTransactionsSalesCostSales":
                        case "reportFileArticlesPurchasesSales":
                            // Purchase reports and purchase-related article reports need the
                            // supplier entity option.
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsPurchasesDocumentDevolutions":
                            // Purchase returns need suppliers, stock control and books and
                            // magazines all at once.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsSalesDocuments":
                        case "reportTransactionsSales":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsSalesCustomerArticlesDimensions":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ArticlesDimensions))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsSalesDocumentDevolutions":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsSalesPaymentTypes":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssuePOS))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsElectronicPayments":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ElectronicPayments))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsOrders":
                            // Order reports need at least one entity option and at least one
                            // orders option; failing either group refuses the entry.
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                         eLicenseOptionType.EntitiesCustomers) ||
                                !IsAnyLicenseOptionAvailable(eLicenseOptionType.TransactionCustomerOrders,
                                                         eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "reportFileArticlesOrderPoint":
                            // The order point report needs stock control and at least one of the
                            // two orders options.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory) ||
                                !IsAnyLicenseOptionAvailable(eLicenseOptionType.TransactionCustomerOrders,
                                                          eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "reportTransactionsOrdersCustomers":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesCustomers,
                                                        eLicenseOptionType.TransactionCustomerOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsOrdersSuppliers":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsTransferences":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.StockControlWarehouses))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticlesInventory":
                        case "reportTransactionsInventories":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportTransactionsProductionControl":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.ArticlesComposition,
                                                        eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticles":
                        case "reportFileFamilies":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.ArticlesRegular,
                                                        eLicenseOptionType.ArticlesDimensions,
                                                        eLicenseOptionType.ArticlesComposition,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticlesMonos":
                        case "reportFileArticlesExistences":
                        case "reportFileArticlesExistencesIn":
                        case "reportFileArticlesStockRupture":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticlesStockForecast":
                            // The stock forecast needs stock control and both orders options, not
                            // just one of them.
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.TransactionCustomerOrders,
                                                        eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticlesIssueNumberDevolutions":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileArticlesIssueNumberExistences":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.StockControlExistencesAndInventory,
                                                        eLicenseOptionType.ArticlesBooksAndMagazines))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileEntities":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers,
                                                        eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileEntitiesGDPRConsent":
                            // The GDPR consent report is refused outside Portugal; in Portugal it
                            // also needs applyGDPR and the customer entity option.
                            if (CompanyCertificationCountry != CertificationTools.eCertificationCountry.Portugal)
                            {
                                canUseMenuOption = false;
                            }
                            else if (!applyGDPR || !IsLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileWarehouses":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.StockControlWarehouses))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileProductionCenters":
                        case "reportFileIdioms":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionDocumentIssuePOS))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileDimensions":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ArticlesDimensions))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileSalesPerson":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionSalesPerson))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileCurrencies":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.TransactionCurrencies))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "reportFileDiscountPolicies":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesDiscountPolicies))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        // All analytic map entries need AnalyticMaps; menu engineering below needs
                        // FoodAndBeverage in addition.
                        case "mainAnalyticMaps":
                        case "analyticMapsTrendAnalysis":
                        case "analyticMapsIndicatorsByArticle":
                        case "analyticMapsInventoryReconciliation":
                        case "analyticMapsStatisticAnalysis":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.AnalyticMaps))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "analyticMapsMenuEngineering":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.AnalyticMaps, eLicenseOptionType.FoodAndBeverage))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        // Letters need customers or suppliers; the supplier and customer letter
                        // entries each check their own entity option.
                        case "mainLetters":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers, eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "mainLettersSuppliers":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "mainLettersCustomers":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                if (canUseMenuOption)
                {
                    if (optionID == "mainMWI" ||
                        optionID == "mwiDocumentSelection" ||
                        optionID == "mwiCurrentAccountPrint" ||
                        optionID == "mwiStores" ||
                        optionID == "mwiGeneralConfiguration")
                    {
                        // MWI entries are refused in demonstration status even though
                        // IsOptionAvailable would grant the visible MWI option there.
                        if (Status == eStatus.Demonstration ||
                            !IsLicenseOptionAvailable(eLicenseOptionType.MWI))
                        {
                            canUseMenuOption = false;
                        }
                    }
                }

                if (canUseMenuOption)
                {
                    switch (optionID)
                    {
                        case "utilsArticlesRecalculateTotals":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsArticlesRecalculateStock":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsDocumentsPurchase":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsOrders":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.TransactionCustomerOrders,
                                                         eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsOrdersSuppliers":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesSuppliers,
                                                        eLicenseOptionType.TransactionSupplierOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsOrdersCustomers":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.EntitiesCustomers,
                                                        eLicenseOptionType.TransactionCustomerOrders))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsDocumentsSaleChangeDate":
                            // Changing the date of sale documents is allowed only for
                            // certification countries for which HasSAFT returns false.
                            canUseMenuOption = !CertificationTools.HasSAFT(CompanyCertificationCountry);
                            break;

                        case "utilsEntityRecalculateBalance":
                            if (!IsAnyLicenseOptionAvailable(eLicenseOptionType.EntitiesCustomers, eLicenseOptionType.EntitiesSuppliers))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsPrintMenu":
                            if (!AreLicenseOptionsAvailable(eLicenseOptionType.TransactionDocumentIssuePOS, eLicenseOptionType.Menus, eLicenseOptionType.Idioms))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "utilsChangeWorkingDate":
                            // The working-date change is offered only when the terminal's date
                            // change is manual.
                            if (!TerminalDateChangeIsManual)
                            {
                                canUseMenuOption = false;
                            }
                            break;
                        case "utilsTributaryAuthority":
                        case "utilsExportSAFT":
                        case "utilsExportSAFTFile":
                        case "utilsExportSAFTLog":
                            // Tax-authority and SAF-T export entries follow HasSAFT for the
                            // company's certification country.
                            canUseMenuOption = CertificationTools.HasSAFT(CompanyCertificationCountry);
                            break;
                        case "utilsTributaryAuthorityDocumentsCommunication":
                            // The non-short-circuit & evaluates HasSAFT even when the flag is
                            // false; with two bools the result equals that of &&.
                            canUseMenuOption = CertificationTools.HasSAFT(CompanyCertificationCountry) & CommunicateComercialDocumentsToTaxAuthority;
                            break;
                        case "utilsCapeVerde":
                        case "utilsCapeVerdeDocumentsCommunication":
                            canUseMenuOption = CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;
                            break;
                        case "fileTATransportConfiguration":
                        case "utilsTributaryAuthorityDocumentsCommunicationQueue":
                            // The transport configuration and the communication queue are shown
                            // only for Portugal.
                            canUseMenuOption = CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal;
                            break;
                        case "utilsExportInventory":
                        case "utilsExportInventoryLog":
                        case "utilsExportInventoryFile":
                            // Inventory exports need both the matching country and stock control;
                            // the CV variants below do the same for Cape Verde.
                            canUseMenuOption = CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && IsLicenseOptionAvailable(eLicenseOptionType.StockControlExistencesAndInventory);
                            break;
                        case "utilsExportInventoryCV":
                        case "utilsExportInventoryFileCV":
                        case "utilsExportInventoryLogCV":
                            canUseMenuOption = CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && IsLicenseOptionAvailable(eLicenseOptionType.StockControlExistencesAndInventory);
                            break;

                        case "utilsGenerateSEPAFile":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.ExportSEPA))
                            {
                                canUseMenuOption = false;
                            }
                            break;

                        case "utilsRestusInterface":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.RestusInterface))
                            {
                                canUseMenuOption = false;
                            }

                            break;


                        case "utilsAccountingInterfaceMain":
                        case "utilsAccountingInterface":
                        case "utilsAccountingInterfaceLog":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.AccountingInterface))
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsArticlesLabels":
                            if (!IsLicenseOptionAvailable(eLicenseOptionType.Labels))
                            {
                                canUseMenuOption = false;
                            }

                            break;
                        case "utilsElectronicDocuments":
                            if (!EDI.Communication.IsLicensed(ApplicationInfo))
                            {
                                canUseMenuOption = false;
                            }
                            break;
                        case "utilsDigitalArchive":
                            // The digital archive utility checks only the SaaS working model,
                            // while the fileDigitalArchive entry also checks the DigitalArchive
                            // option.
                            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                            {
                                canUseMenuOption = false;
                            }

                            break;

                        case "utilsApplicationLicense":
                            // The license screen is hidden in demonstration status or when the
                            // passed company number equals 0; a null argument does not equal 0, so
                            // it does not hide the entry.
                            if (Status == eStatus.Demonstration ||
                            CompanyNumber == 0)
                            {
                                canUseMenuOption = false;
                            }

                            break;
                    }
                }

                return canUseMenuOption;
            }
            #endregion

            #region Load, Save, Update and Clear

            /// <summary>
            /// Resets every field to the unregistered state. The hardware key is recomputed here,
            /// so it always reflects the current machine rather than any stored value.
            /// </summary>
            private void Clear()
            {
                _CompanyNumber = 0;
                _ComercialDesignation = "";
                _TaxPayerID = "";
                _SerialNumber = "";
                _TerminalCount = 0;
                _PMSInterfaceCount = 0;
                // Clears the current list in place, so a list obtained earlier from
                // RegisteredLicenseOptions is emptied as well.
                RegisteredLicenseOptions.Clear();
                _LicenseDate = null;
                _HardKey = HardwareKey.Value();
                _SoftKey = "";
                _Status = eStatus.NotRegistered;
            }

            /// <summary>
            /// A non-empty LicenseDate marks a row whose license fields have been written before;
            /// in that case the fields are decrypted, otherwise the row's basics are used with an
            /// empty serial and no options.
            /// </summary>
            private void Load()
            {
                Clear();

                ValleBexDataContext db = new ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                // First throws InvalidOperationException when no company row has _CompanyID.
                Company company = db.Companies.Where(c => c.ID == _CompanyID).First();

                if (!string.IsNullOrEmpty(company.LicenseDate))
                {
                    Update(company);
                }
                else
                {
                    // Empty serial and soft key with Demo false give NotRegistered, one terminal
                    // and no PMS interfaces; the Save that follows stamps LicenseDate, and may
                    // switch the status to Demonstration through the GenerateDemoLicense setting.
                    Update(company.Number, company.ComercialDesignation, company.TaxPayerID, "", 1, 0, null, null, "", false);
                }
            }

            /// <summary>
            /// Decrypts each license column and passes the values to the main Update, which saves
            /// them back, so loading a licensed row also rewrites it.
            /// </summary>
            public void Update(Company company)
            {
                int LicensePMSInterfaceCount = 0;
                // A PMS count that does not parse leaves the value at 0, whereas the terminal
                // count on the next line goes through Convert.ToInt32, which throws on non-numeric
                // text.
                Int32.TryParse(Encryption.GenericDecryptWithKey(company.LicensePMSInterfaceCount), out LicensePMSInterfaceCount);
                Update(company.Number, company.ComercialDesignation, company.TaxPayerID, Encryption.GenericDecryptWithKey(company.LicenseSerialNumber), Convert.ToInt32(Encryption.GenericDecryptWithKey(company.LicenseTerminalCount)), LicensePMSInterfaceCount, cApplicationInfo.DeSerializeRegisteredLicenseOptions(Encryption.GenericDecryptWithKey(company.LicenseOptions)), Encryption.DecryptDate(company.LicenseDate), Encryption.GenericDecryptWithKey(company.LicenseSoftkey), (Encryption.GenericDecryptWithKey(company.LicenseDemo) != NOT_USING_DEMO_VERSION));
            }

            /// <summary>
            /// Stores the values and derives the status: Demo gives Demonstration; otherwise an
            /// empty serial or empty soft key gives NotRegistered and anything else gives
            /// FullRegistered. The soft key itself is not validated here; that is IsValid's job.
            /// SoftKey.Length is read when SerialNumber is non-empty, so SoftKey must not be null
            /// then.
            /// </summary>
            public void Update(int CompanyNumber, string ComercialDesignation, string TaxPayerID, string SerialNumber, int TerminalCount, int PMSInterfaceCount, List<cLicenseOption> RegisteredLicenseOptions, DateTime? LicenseDate, string SoftKey, bool Demo)
            {
                _CompanyNumber = CompanyNumber;
                _ComercialDesignation = ComercialDesignation;
                _TaxPayerID = TaxPayerID;
                _SerialNumber = SerialNumber;
                _TerminalCount = TerminalCount;
                _PMSInterfaceCount = PMSInterfaceCount;

                if (RegisteredLicenseOptions != null)
                {
                    // Keeps the caller's list itself rather than a copy, so later changes to that
                    // list affect what Save serializes.
                    _RegisteredLicenseOptions = RegisteredLicenseOptions;
                }
                else
                {
                    // A null list empties the existing one rather than replacing it, so the field
                    // is never null.
                    _RegisteredLicenseOptions.Clear();
                }

                _LicenseDate = LicenseDate;
                _SoftKey = SoftKey;

                if (Demo)
                {
                    _Status = eStatus.Demonstration;
                }
                else
                {
                    if (String.IsNullOrEmpty(SerialNumber) || SoftKey.Length == 0)
                    {
                        _Status = eStatus.NotRegistered;
                    }
                    else
                    {

                        _Status = eStatus.FullRegistered;
                    }
                }

                if (!_IsDemoCompany)
                {
                    Save();
                }
            }

            /// <summary>
            /// Writes the registration to the company row, encrypting each license field, and
            /// returns the row, or null when no row has _CompanyID. On the first save of a row,
            /// marked by an empty LicenseDate, it first takes the designation and taxpayer ID from
            /// the row, stamps the current date and may switch the status to Demonstration. It then
            /// links the company numbered 0 to this license.
            /// </summary>
            private Company Save()
            {
                ValleBexDataContext db = new ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                Company company = null;

                var query = from c in db.Companies
                            where c.ID == _CompanyID
                            select c;

                // Any and then First query the table twice; company stays null when no row
                // matches.
                if (query.Any())
                {
                    company = query.First();
                }

                if (company == null)
                {
                    return null;
                }
                else
                {
                    if (string.IsNullOrEmpty(company.LicenseDate))
                    {
                        // Overwrites the values Update just set with those already in the row, so
                        // the row's own designation and taxpayer ID are the ones written below on
                        // a first save.
                        _ComercialDesignation = company.ComercialDesignation;
                        _TaxPayerID = company.TaxPayerID;
                        company.LicenseDate =
                            Encryption.EncryptDate(DateTime.Now);

                        // Only the exact setting value "1" switches a newly licensed company to
                        // demonstration.
                        if (Global.GetConfigAppSettings("GenerateDemoLicense", null) != null && Global.GetConfigAppSettings("GenerateDemoLicense", null) == "1")
                        {
                            _Status = eStatus.Demonstration;
                        }
                    }

                    company.ComercialDesignation = ComercialDesignation;
                    company.TaxPayerID = TaxPayerID;
                    company.LicenseSerialNumber = Encryption.GenericEncryptWithKey(SerialNumber);
                    company.LicenseTerminalCount = Encryption.GenericEncryptWithKey(TerminalCount.ToString());
                    company.LicensePMSInterfaceCount = Encryption.GenericEncryptWithKey(PMSInterfaceCount.ToString());
                    // Serialized in compacted form (the default of GetSerializedLicenseOptions)
                    // and then encrypted, which is the form DeSerializeRegisteredLicenseOptions
                    // expects on the next load.
                    company.LicenseOptions = Encryption.GenericEncryptWithKey(cApplicationInfo.GetSerializedLicenseOptions(RegisteredLicenseOptions));
                    company.LicenseSoftkey = Encryption.GenericEncryptWithKey(SoftKey);
                    // Derived from Status after the possible switch above, so a company put into
                    // demonstration here reloads as demonstration.
                    company.LicenseDemo = Encryption.GenericEncryptWithKey(Status == eStatus.Demonstration ? USING_DEMO_VERSION : NOT_USING_DEMO_VERSION);
                    // Stores the numeric status as text, for example "4" for FullRegistered.
                    company.LicenseStatus = Encryption.GenericEncryptWithKey(((byte)_Status).ToString());
                    db.SubmitChanges();

                    // Only a company with a non-zero number and a demonstration or full
                    // registration links the company numbered 0 to itself, and only if that row
                    // has no link yet; an existing link is never overwritten here.
                    if (company.Number != 0)
                    {
                        if (_Status == eStatus.Demonstration || _Status == eStatus.FullRegistered)
                        {
                            var relatedCompanyQuery = from c in db.Companies
                                                      where c.Number == 0
                                                      select c;

                            if (relatedCompanyQuery.Any())
                            {
                                Company RelatedCompany = relatedCompanyQuery.First();

                                if (RelatedCompany.LicenseCompanyID == null)
                                {
                                    RelatedCompany.LicenseCompanyID = company.ID;
                                    // A second SubmitChanges is needed because this change is made
                                    // after the license fields were already submitted.
                                    db.SubmitChanges();
                                }
                            }
                        }
                    }

                    return company;
                }
            }
            #endregion

            #region IsValid
            /// <summary>
            /// Checks the stored registration against the current hardware key with the one-second
            /// delay on failure enabled.
            /// </summary>
            public bool IsValid(DateTime CurrentDate)
            {
                return IsValid(CurrentDate, false);
            }

            public bool IsValid(DateTime CurrentDate, bool isInternalTest)
            {
                return ValidateSoftwareKey(CompanyNumber, TaxPayerID, SerialNumber, TerminalCount, PMSInterfaceCount, RegisteredLicenseOptions, HardKey, SoftKey, CurrentDate, isInternalTest);
            }

            /// <summary>
            /// Rebuilds the expected key from the registration fields, the hardware key and the
            /// serialized options, and returns true only when the expiry date in FullSoftKey is
            /// today or later and the key part of FullSoftKey matches. An empty serial or hardware
            /// key returns false at once, without the delay.
            /// </summary>
            public bool ValidateSoftwareKey(int CompanyNumber, string TaxPayerID, string SerialNumber, int TerminalCount, int PMSInterfaceCount, List<cLicenseOption> RegisteredModules, string Hardkey, string FullSoftKey, DateTime CurrentDate, bool isInternalTest = false)
            {
                bool Result = false;

                if (!string.IsNullOrEmpty(SerialNumber) && !string.IsNullOrEmpty(Hardkey))
                {
                    // A 19-character hardware key is reduced to 14 characters: dashes are removed
                    // and the first and last remaining characters dropped, so
                    // "AAAA-BBBB-CCCC-DDDD" becomes "AAABBBBCCCCDDD".
                    if (Hardkey.Length == 19)
                    {
                        Hardkey = Hardkey.Replace("-", "").Substring(1, 14);
                    }

                    // "#00" pads to at least two digits, so a count of 5 gives "|05" and 123 gives
                    // "|123".
                    var pmsInterfaceString = "|" + PMSInterfaceCount.ToString("#00");
                    // Three KeyGenerator calls of length 21 are combined: one from the serial
                    // number and a seed made of a space, the algorithm digit, VERSION_KEY, the
                    // taxpayer ID and the PMS string, cut to 21 characters and right-trimmed; one
                    // from the terminal count, company number and hardware key with the compacted
                    // option flags; and the outer one joining both. With 3 terminals and company
                    // 12 the second input starts with "030012". A long taxpayer ID can push the
                    // PMS string out of the 21-character seed, and any change to an active flag or
                    // quantity changes the key.
                    var bruteKey = Encryption.KeyGenerator(Encryption.KeyGenerator(SerialNumber, (" " + KEY_GENERATION_ALGORITHM.ToString() + VERSION_KEY + TaxPayerID + pmsInterfaceString).PadRight(21).Substring(0, 21).TrimEnd(), 21), Encryption.KeyGenerator(TerminalCount.ToString("#00") + CompanyNumber.ToString("#0000") + Hardkey, GetSerializedLicenseOptions(RegisteredModules), 21), 21);

                    // A soft key with no extractable date yields null, and then the result stays
                    // false.
                    DateTime? ExpirationDate = Encryption.ExtractDateInKey(FullSoftKey);

                    // Compares against midnight of CurrentDate, so a key whose expiry date is
                    // today is still accepted for the whole day.
                    if (ExpirationDate != null && ExpirationDate >= new DateTime(CurrentDate.Year, CurrentDate.Month, CurrentDate.Day))
                    {
                        Result = (bruteKey == Encryption.ExtractKeyInKey(FullSoftKey));
                    }

                    // Every failed check outside internal tests waits one second before returning,
                    // so repeated failing calls take at least that long each.
                    if (!Result && !isInternalTest)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                return Result;
            }
            #endregion
        }
    }
}
