/*
 * Maps one row of the dbo.Article table to an object that LINQ to SQL can load, track and save.
 * Each column lives in a private field. Its property setter ignores unchanged values, refuses a
 * key change while the matching reference already holds an entity, raises PropertyChanging before
 * the write and PropertyChanged after it, and calls a pair of partial hooks. Related rows are
 * reached through EntitySet collections, for tables whose key points at this article's ID, and
 * through EntityRef references, for rows this article's own key columns point at. The collection
 * callbacks and the reference setters call into each other so that both ends of a relation, and
 * the key field, agree after any change from either end.
 */
#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Article")]
	public partial class Article : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every Article and passed on every PropertyChanging raise,
		/// whichever property is about to change, so setting a property allocates no event
		/// arguments. Handlers cannot learn the property from these args and must treat the notice
		/// as covering the whole object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. Like every field named as Storage in the mappings
		/// below, it is what LINQ to SQL reads and writes when it fills an object from a row or
		/// syncs generated values. Those writes skip the property setter, its partial hooks and
		/// both change events.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// The mapped column is NVarChar(21) NOT NULL, but nothing in this class checks length or
		/// null; only the column definition bounds the value.
		/// </summary>
		private string _ArticleCode;
		
		private string _Designation;
		
		private bool _IsActive;
		
		/// <summary>
		/// TinyInt column held as a byte, so the type limits values to 0 through 255. This class
		/// gives no meaning to the individual numbers.
		/// </summary>
		private byte _ArticleType;
		
		private byte _UnitType;
		
		private string _ShortDesignation;
		
		/// <summary>
		/// Required key into Family. An int cannot be null, so a new Article holds 0 here until a
		/// key or a Family is assigned.
		/// </summary>
		private int _FamilyID;
		
		/// <summary>
		/// Optional key into SubFamily, where null means no row is referenced. The state of
		/// _SubFamily decides whether the SubFamilyID setter may change it.
		/// </summary>
		private System.Nullable<int> _SubFamilyID;
		
		private System.Nullable<int> _SubSubFamilyID;
		
		/// <summary>
		/// Mapped to TinyInt rather than Bit, so this setting can hold any of 256 values, not just
		/// two.
		/// </summary>
		private byte _ShouldDoStockControl;
		
		private bool _TransactionatelWithNegativeStock;
		
		/// <summary>
		/// First of nine numbered profit margin slots (1 to 5 here, 6 to 9 further down), with
		/// separate Extra and Hold variants. All are Real columns held as float, so they carry
		/// single precision.
		/// </summary>
		private float _ProfitMarginPercentage1;
		
		private float _ProfitMarginPercentage2;
		
		private float _ProfitMarginPercentage3;
		
		private float _ProfitMarginPercentage4;
		
		private float _ProfitMarginPercentage5;
		
		/// <summary>
		/// The numbered maximum discount slots follow the same layout as the profit margins: 1 to 5
		/// here, 6 to 9 later, plus Extra and Hold values.
		/// </summary>
		private float _MaximumDiscountPercentage1;
		
		private float _MaximumDiscountPercentage2;
		
		private float _MaximumDiscountPercentage3;
		
		private float _MaximumDiscountPercentage4;
		
		private float _MaximumDiscountPercentage5;
		
		private bool _POSReadQuantityFromScale;
		
		private byte _POSReadLabelWithPriceQuantity;
		
		private bool _POSReadLabelHasCheckDigit;
		
		private byte _POSReadLabelDecimalPartDigits;
		
		private byte _POSRealLabelIntegerPartDigits;
		
		/// <summary>
		/// Optional key of another Article row, resolved through _Article1. It is the one key in
		/// this class that points back into the same table.
		/// </summary>
		private System.Nullable<int> _ReturnArticleID;
		
		/// <summary>
		/// Image column held as System.Data.Linq.Binary, with null meaning no picture. The bytes
		/// are wrapped as a whole, so changing the picture means assigning a new Binary.
		/// </summary>
		private System.Data.Linq.Binary _Picture;
		
		private bool _CanAffectTaxRetemptionAtSource;
		
		private bool _CanAffectTaxReversion;
		
		private byte _ProductionType;
		
		private byte _ArticleDiscountLevel;
		
		private byte _TypeOfSerialNumber;
		
		private byte _SerialNumberDigits;
		
		private string _SerialNumberPrefix;
		
		/// <summary>
		/// Plain int stored with the article. No code in this class increments it; it changes only
		/// when SerialNumberCounter is assigned.
		/// </summary>
		private int _SerialNumberCounter;
		
		/// <summary>
		/// The three required unit keys and the optional scale key each pair with a numbered Unit
		/// reference: StockUnitID with _Unit2, SellUnitID with _Unit3, PurchaseUnitID with _Unit4
		/// and ScaleInfoUnitID with _Unit1.
		/// </summary>
		private int _StockUnitID;
		
		private int _SellUnitID;
		
		private int _PurchaseUnitID;
		
		private System.Nullable<int> _ScaleInfoUnitID;
		
		private System.Nullable<System.DateTime> _LastPurchaseDate;
		
		private System.Nullable<System.DateTime> _LastSellDate;
		
		private string _InternalRemarks;
		
		private string _ExternalRemarks;
		
		private bool _UseExternalRemarks;
		
		/// <summary>
		/// Optional key of the user who last changed the remarks, resolved through _UserAccount1.
		/// The LastChangeUserAccountID key further down uses _UserAccount instead.
		/// </summary>
		private System.Nullable<int> _RemarksChangedUserAccountID;
		
		private System.Nullable<System.DateTime> _RemarksChangedDateTime;
		
		private byte _IssueNumberOfDigits;
		
		/// <summary>
		/// A year kept as text in an NVarChar(4) column, so no numeric or date check applies when
		/// it is set.
		/// </summary>
		private string _EditionYear;
		
		private string _Collection;
		
		private System.Nullable<int> _PeridiocityID;
		
		private string _Author;
		
		private System.Nullable<int> _ThemeID;
		
		private string _ISBN;
		
		private System.Nullable<int> _PublisherID;
		
		private byte _SAFTType;
		
		/// <summary>
		/// Non-nullable DateTime, so a newly constructed Article holds DateTime.MinValue here until
		/// a creation date is assigned.
		/// </summary>
		private System.DateTime _CreationDate;
		
		/// <summary>
		/// Bytes of a rowversion column. The mapping marks it as the version member, so LINQ to SQL
		/// refreshes it after inserts and updates and compares it to detect concurrent edits of the
		/// same row.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private bool _IsReturnType;
		
		private System.Nullable<int> _TaxExemptionReasonID;
		
		private string _POSButtonTextColor;
		
		private string _POSButtonBackgroundColor;
		
		private string _LabelsArticleBarCode;
		
		private bool _LabelsArticlePrintBasePrice;
		
		private bool _POSAskArticlePrice;
		
		/// <summary>
		/// Nullable bool mapped to a nullable Bit, giving three states: true, false and null.
		/// </summary>
		private System.Nullable<bool> _UsedInDocuments;
		
		private byte _Category;
		
		private byte _POSShowStock;
		
		private int _MinimumDoses;
		
		private int _ConfectionTimeInSeconds;
		
		private string _HowToPrepare;
		
		private string _HowToServe;
		
		private string _Ingredients;
		
		private int _StockSupplyPeriod;
		
		private float _StockSafetyMargin;
		
		private byte _MaximumOfExtras;
		
		private byte _MaximumOfHolds;
		
		private bool _AskForExtras;
		
		private bool _AskForHolds;
		
		private float _MaximumDiscountPercentageExtra;
		
		private float _MaximumDiscountPercentageHold;
		
		private float _ProfitMarginPercentageExtra;
		
		private float _ProfitMarginPercentageHold;
		
		private System.DateTime _LastChangeDate;
		
		private float _MaximumDiscountPercentage6;
		
		private float _MaximumDiscountPercentage7;
		
		private float _MaximumDiscountPercentage8;
		
		private float _MaximumDiscountPercentage9;
		
		private float _ProfitMarginPercentage6;
		
		private float _ProfitMarginPercentage7;
		
		private float _ProfitMarginPercentage8;
		
		private float _ProfitMarginPercentage9;
		
		/// <summary>
		/// The only double-precision column in the class (SQL Float). The margin and discount
		/// values are single-precision Real.
		/// </summary>
		private System.Nullable<double> _CompositionDoses;
		
		/// <summary>
		/// Optional unit key for CompositionDoses, resolved through the unnumbered _Unit reference.
		/// </summary>
		private System.Nullable<int> _CompositionDosesUnitID;
		
		private System.Nullable<int> _SubSubSubFamilyID;
		
		private byte _MinimumOfDescriptives;
		
		private byte _MaximumOfDescriptives;
		
		private bool _AskForDescriptives;
		
		private byte _MinimumOfExtras;
		
		private byte _MinimumOfHolds;
		
		private bool _UseUnitaryQuantitiesOfExtrasAndHolds;
		
		private System.Nullable<int> _LastChangeUserAccountID;
		
		private bool _ExcludeFromTipCalculation;
		
		private bool _RetailAskForRemarks;
		
		/// <summary>
		/// Area rows whose DeliveryArticleID equals this article's ID. The constructor wires add
		/// and remove callbacks that keep each Area's back-reference in step with its membership
		/// here.
		/// </summary>
		private EntitySet<Area> _Areas;
		
		/// <summary>
		/// Other articles whose ReturnArticleID equals this ID. This is the collection end of the
		/// self-relation whose single end is _Article1.
		/// </summary>
		private EntitySet<Article> _Articles;
		
		private EntitySet<ArticleAllergenic> _ArticleAllergenics;
		
		private EntitySet<ArticleBarCode> _ArticleBarCodes;
		
		private EntitySet<ArticleBatch> _ArticleBatches;
		
		private EntitySet<ArticleComission> _ArticleComissions;
		
		/// <summary>
		/// Two sets hold the same ArticleComposition type. This one holds rows whose ArticleID is
		/// this article, and the next holds rows whose ArticleComponentID is this article, so one
		/// article can be both a composed item and a component.
		/// </summary>
		private EntitySet<ArticleComposition> _ArticleCompositions;
		
		private EntitySet<ArticleComposition> _ArticleCompositions1;
		
		private EntitySet<ArticleCompositionImage> _ArticleCompositionImages;
		
		private EntitySet<ArticleDescriptive> _ArticleDescriptives;
		
		private EntitySet<ArticleDimension> _ArticleDimensions;
		
		private EntitySet<ArticleDimensionAttribute> _ArticleDimensionAttributes;
		
		private EntitySet<ArticleEntity> _ArticleEntities;
		
		private EntitySet<ArticleHistory> _ArticleHistories;
		
		private EntitySet<ArticleIdiom> _ArticleIdioms;
		
		private EntitySet<ArticleIssueNumber> _ArticleIssueNumbers;
		
		private EntitySet<ArticleMatrix> _ArticleMatrixes;
		
		private EntitySet<ArticlePrice> _ArticlePrices;
		
		private EntitySet<ArticlePurchaseTaxFee> _ArticlePurchaseTaxFees;
		
		private EntitySet<ArticleQuestion> _ArticleQuestions;
		
		private EntitySet<ArticleQuestionArticle> _ArticleQuestionArticles;
		
		/// <summary>
		/// ArticleRelation rows appear twice: by ArticleID here and by RelatedArticleID in the next
		/// set. Their callbacks set Article and Article1 on the row, respectively.
		/// </summary>
		private EntitySet<ArticleRelation> _ArticleRelations;
		
		private EntitySet<ArticleRelation> _ArticleRelations1;
		
		private EntitySet<ArticleRemarkHistory> _ArticleRemarkHistories;
		
		private EntitySet<ArticleSaleTaxFee> _ArticleSaleTaxFees;
		
		private EntitySet<ArticleScaleInfo> _ArticleScaleInfos;
		
		private EntitySet<ArticleSchool> _ArticleSchools;
		
		private EntitySet<ArticleSerialNumber> _ArticleSerialNumbers;
		
		private EntitySet<ArticleStock> _ArticleStocks;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		/// <summary>
		/// DocumentDetailComposition rows are also split by role: by ArticleID here and by
		/// ArticleComponentID in the next set.
		/// </summary>
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions;
		
		private EntitySet<DocumentDetailComposition> _DocumentDetailCompositions1;
		
		/// <summary>
		/// GeneralConfiguration rows can point at an article through two different keys:
		/// DescriptiveArticleID here and POSTipExportArticleID in the next set.
		/// </summary>
		private EntitySet<GeneralConfiguration> _GeneralConfigurations;
		
		private EntitySet<GeneralConfiguration> _GeneralConfigurations1;
		
		private EntitySet<InventoryDetail> _InventoryDetails;
		
		private EntitySet<PromotionArticle> _PromotionArticles;
		
		private EntitySet<ServiceZoneArticle> _ServiceZoneArticles;
		
		/// <summary>
		/// Single end of the self-relation: the Article whose ID equals ReturnArticleID. A default
		/// EntityRef holds no entity and reports no loaded or assigned value.
		/// </summary>
		private EntityRef<Article> _Article1;
		
		/// <summary>
		/// References from this article's key columns to parent rows. Each pairs with a key field
		/// above and is kept consistent with it by both the key setter and the reference setter.
		/// </summary>
		private EntityRef<Family> _Family;
		
		private EntityRef<Periodicity> _Periodicity;
		
		private EntityRef<Publisher> _Publisher;
		
		private EntityRef<SubFamily> _SubFamily;
		
		private EntityRef<SubSubFamily> _SubSubFamily;
		
		private EntityRef<SubSubSubFamily> _SubSubSubFamily;
		
		private EntityRef<TaxExemptionReason> _TaxExemptionReason;
		
		private EntityRef<Theme> _Theme;
		
		/// <summary>
		/// Five references share the Unit type and differ only in their key column. The names are
		/// numbered, so check each association attribute to see which key a given reference
		/// follows.
		/// </summary>
		private EntityRef<Unit> _Unit;
		
		private EntityRef<Unit> _Unit1;
		
		private EntityRef<Unit> _Unit2;
		
		private EntityRef<Unit> _Unit3;
		
		private EntityRef<Unit> _Unit4;
		
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<UserAccount> _UserAccount1;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor, after every EntitySet and EntityRef is initialized, so
    /// an implementation may use the relation members. Like every hook in this region it is a
    /// partial method: with no implementing declaration, the call and the evaluation of its
    /// arguments are dropped.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Receives the proposed value before any event or write. Throwing from here leaves _ID
    /// untouched and raises neither change event, which makes the Changing hooks the place to
    /// reject a value.
    /// </summary>
    partial void OnIDChanging(int value);
    /// <summary>
    /// Runs after the write and after PropertyChanged, so an implementation sees the new value
    /// already stored and already announced.
    /// </summary>
    partial void OnIDChanged();
    partial void OnArticleCodeChanging(string value);
    partial void OnArticleCodeChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnArticleTypeChanging(byte value);
    partial void OnArticleTypeChanged();
    partial void OnUnitTypeChanging(byte value);
    partial void OnUnitTypeChanged();
    partial void OnShortDesignationChanging(string value);
    partial void OnShortDesignationChanged();
    /// <summary>
    /// For key columns such as FamilyID, these hooks run only after the setter's foreign-key check
    /// has passed. They do not run when the matching reference setter rewrites the key field
    /// directly.
    /// </summary>
    partial void OnFamilyIDChanging(int value);
    partial void OnFamilyIDChanged();
    partial void OnSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubFamilyIDChanged();
    partial void OnSubSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubSubFamilyIDChanged();
    partial void OnShouldDoStockControlChanging(byte value);
    partial void OnShouldDoStockControlChanged();
    partial void OnTransactionatelWithNegativeStockChanging(bool value);
    partial void OnTransactionatelWithNegativeStockChanged();
    partial void OnProfitMarginPercentage1Changing(float value);
    partial void OnProfitMarginPercentage1Changed();
    partial void OnProfitMarginPercentage2Changing(float value);
    partial void OnProfitMarginPercentage2Changed();
    partial void OnProfitMarginPercentage3Changing(float value);
    partial void OnProfitMarginPercentage3Changed();
    partial void OnProfitMarginPercentage4Changing(float value);
    partial void OnProfitMarginPercentage4Changed();
    partial void OnProfitMarginPercentage5Changing(float value);
    partial void OnProfitMarginPercentage5Changed();
    partial void OnMaximumDiscountPercentage1Changing(float value);
    partial void OnMaximumDiscountPercentage1Changed();
    partial void OnMaximumDiscountPercentage2Changing(float value);
    partial void OnMaximumDiscountPercentage2Changed();
    partial void OnMaximumDiscountPercentage3Changing(float value);
    partial void OnMaximumDiscountPercentage3Changed();
    partial void OnMaximumDiscountPercentage4Changing(float value);
    partial void OnMaximumDiscountPercentage4Changed();
    partial void OnMaximumDiscountPercentage5Changing(float value);
    partial void OnMaximumDiscountPercentage5Changed();
    partial void OnPOSReadQuantityFromScaleChanging(bool value);
    partial void OnPOSReadQuantityFromScaleChanged();
    partial void OnPOSReadLabelWithPriceQuantityChanging(byte value);
    partial void OnPOSReadLabelWithPriceQuantityChanged();
    partial void OnPOSReadLabelHasCheckDigitChanging(bool value);
    partial void OnPOSReadLabelHasCheckDigitChanged();
    partial void OnPOSReadLabelDecimalPartDigitsChanging(byte value);
    partial void OnPOSReadLabelDecimalPartDigitsChanged();
    partial void OnPOSRealLabelIntegerPartDigitsChanging(byte value);
    partial void OnPOSRealLabelIntegerPartDigitsChanged();
    partial void OnReturnArticleIDChanging(System.Nullable<int> value);
    partial void OnReturnArticleIDChanged();
    /// <summary>
    /// Receives a Binary, whose equality compares content. The hook is therefore not called when a
    /// new Binary with the same bytes is assigned.
    /// </summary>
    partial void OnPictureChanging(System.Data.Linq.Binary value);
    partial void OnPictureChanged();
    partial void OnCanAffectTaxRetemptionAtSourceChanging(bool value);
    partial void OnCanAffectTaxRetemptionAtSourceChanged();
    partial void OnCanAffectTaxReversionChanging(bool value);
    partial void OnCanAffectTaxReversionChanged();
    partial void OnProductionTypeChanging(byte value);
    partial void OnProductionTypeChanged();
    partial void OnArticleDiscountLevelChanging(byte value);
    partial void OnArticleDiscountLevelChanged();
    partial void OnTypeOfSerialNumberChanging(byte value);
    partial void OnTypeOfSerialNumberChanged();
    partial void OnSerialNumberDigitsChanging(byte value);
    partial void OnSerialNumberDigitsChanged();
    partial void OnSerialNumberPrefixChanging(string value);
    partial void OnSerialNumberPrefixChanged();
    partial void OnSerialNumberCounterChanging(int value);
    partial void OnSerialNumberCounterChanged();
    partial void OnStockUnitIDChanging(int value);
    partial void OnStockUnitIDChanged();
    partial void OnSellUnitIDChanging(int value);
    partial void OnSellUnitIDChanged();
    partial void OnPurchaseUnitIDChanging(int value);
    partial void OnPurchaseUnitIDChanged();
    partial void OnScaleInfoUnitIDChanging(System.Nullable<int> value);
    partial void OnScaleInfoUnitIDChanged();
    partial void OnLastPurchaseDateChanging(System.Nullable<System.DateTime> value);
    partial void OnLastPurchaseDateChanged();
    partial void OnLastSellDateChanging(System.Nullable<System.DateTime> value);
    partial void OnLastSellDateChanged();
    partial void OnInternalRemarksChanging(string value);
    partial void OnInternalRemarksChanged();
    partial void OnExternalRemarksChanging(string value);
    partial void OnExternalRemarksChanged();
    partial void OnUseExternalRemarksChanging(bool value);
    partial void OnUseExternalRemarksChanged();
    partial void OnRemarksChangedUserAccountIDChanging(System.Nullable<int> value);
    partial void OnRemarksChangedUserAccountIDChanged();
    partial void OnRemarksChangedDateTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnRemarksChangedDateTimeChanged();
    partial void OnIssueNumberOfDigitsChanging(byte value);
    partial void OnIssueNumberOfDigitsChanged();
    partial void OnEditionYearChanging(string value);
    partial void OnEditionYearChanged();
    partial void OnCollectionChanging(string value);
    partial void OnCollectionChanged();
    partial void OnPeridiocityIDChanging(System.Nullable<int> value);
    partial void OnPeridiocityIDChanged();
    partial void OnAuthorChanging(string value);
    partial void OnAuthorChanged();
    partial void OnThemeIDChanging(System.Nullable<int> value);
    partial void OnThemeIDChanged();
    partial void OnISBNChanging(string value);
    partial void OnISBNChanged();
    partial void OnPublisherIDChanging(System.Nullable<int> value);
    partial void OnPublisherIDChanged();
    partial void OnSAFTTypeChanging(byte value);
    partial void OnSAFTTypeChanged();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    /// <summary>
    /// Values that LINQ to SQL refreshes into the DBTimeStamp field go through Storage, not the
    /// property. This hook fires only for explicit assignments through DBTimeStamp.
    /// </summary>
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnIsReturnTypeChanging(bool value);
    partial void OnIsReturnTypeChanged();
    partial void OnTaxExemptionReasonIDChanging(System.Nullable<int> value);
    partial void OnTaxExemptionReasonIDChanged();
    partial void OnPOSButtonTextColorChanging(string value);
    partial void OnPOSButtonTextColorChanged();
    partial void OnPOSButtonBackgroundColorChanging(string value);
    partial void OnPOSButtonBackgroundColorChanged();
    partial void OnLabelsArticleBarCodeChanging(string value);
    partial void OnLabelsArticleBarCodeChanged();
    partial void OnLabelsArticlePrintBasePriceChanging(bool value);
    partial void OnLabelsArticlePrintBasePriceChanged();
    partial void OnPOSAskArticlePriceChanging(bool value);
    partial void OnPOSAskArticlePriceChanged();
    partial void OnUsedInDocumentsChanging(System.Nullable<bool> value);
    partial void OnUsedInDocumentsChanged();
    partial void OnCategoryChanging(byte value);
    partial void OnCategoryChanged();
    partial void OnPOSShowStockChanging(byte value);
    partial void OnPOSShowStockChanged();
    partial void OnMinimumDosesChanging(int value);
    partial void OnMinimumDosesChanged();
    partial void OnConfectionTimeInSecondsChanging(int value);
    partial void OnConfectionTimeInSecondsChanged();
    partial void OnHowToPrepareChanging(string value);
    partial void OnHowToPrepareChanged();
    partial void OnHowToServeChanging(string value);
    partial void OnHowToServeChanged();
    partial void OnIngredientsChanging(string value);
    partial void OnIngredientsChanged();
    partial void OnStockSupplyPeriodChanging(int value);
    partial void OnStockSupplyPeriodChanged();
    partial void OnStockSafetyMarginChanging(float value);
    partial void OnStockSafetyMarginChanged();
    partial void OnMaximumOfExtrasChanging(byte value);
    partial void OnMaximumOfExtrasChanged();
    partial void OnMaximumOfHoldsChanging(byte value);
    partial void OnMaximumOfHoldsChanged();
    partial void OnAskForExtrasChanging(bool value);
    partial void OnAskForExtrasChanged();
    partial void OnAskForHoldsChanging(bool value);
    partial void OnAskForHoldsChanged();
    partial void OnMaximumDiscountPercentageExtraChanging(float value);
    partial void OnMaximumDiscountPercentageExtraChanged();
    partial void OnMaximumDiscountPercentageHoldChanging(float value);
    partial void OnMaximumDiscountPercentageHoldChanged();
    partial void OnProfitMarginPercentageExtraChanging(float value);
    partial void OnProfitMarginPercentageExtraChanged();
    partial void OnProfitMarginPercentageHoldChanging(float value);
    partial void OnProfitMarginPercentageHoldChanged();
    partial void OnLastChangeDateChanging(System.DateTime value);
    partial void OnLastChangeDateChanged();
    partial void OnMaximumDiscountPercentage6Changing(float value);
    partial void OnMaximumDiscountPercentage6Changed();
    partial void OnMaximumDiscountPercentage7Changing(float value);
    partial void OnMaximumDiscountPercentage7Changed();
    partial void OnMaximumDiscountPercentage8Changing(float value);
    partial void OnMaximumDiscountPercentage8Changed();
    partial void OnMaximumDiscountPercentage9Changing(float value);
    partial void OnMaximumDiscountPercentage9Changed();
    partial void OnProfitMarginPercentage6Changing(float value);
    partial void OnProfitMarginPercentage6Changed();
    partial void OnProfitMarginPercentage7Changing(float value);
    partial void OnProfitMarginPercentage7Changed();
    partial void OnProfitMarginPercentage8Changing(float value);
    partial void OnProfitMarginPercentage8Changed();
    partial void OnProfitMarginPercentage9Changing(float value);
    partial void OnProfitMarginPercentage9Changed();
    partial void OnCompositionDosesChanging(System.Nullable<double> value);
    partial void OnCompositionDosesChanged();
    partial void OnCompositionDosesUnitIDChanging(System.Nullable<int> value);
    partial void OnCompositionDosesUnitIDChanged();
    partial void OnSubSubSubFamilyIDChanging(System.Nullable<int> value);
    partial void OnSubSubSubFamilyIDChanged();
    partial void OnMinimumOfDescriptivesChanging(byte value);
    partial void OnMinimumOfDescriptivesChanged();
    partial void OnMaximumOfDescriptivesChanging(byte value);
    partial void OnMaximumOfDescriptivesChanged();
    partial void OnAskForDescriptivesChanging(bool value);
    partial void OnAskForDescriptivesChanged();
    partial void OnMinimumOfExtrasChanging(byte value);
    partial void OnMinimumOfExtrasChanged();
    partial void OnMinimumOfHoldsChanging(byte value);
    partial void OnMinimumOfHoldsChanged();
    partial void OnUseUnitaryQuantitiesOfExtrasAndHoldsChanging(bool value);
    partial void OnUseUnitaryQuantitiesOfExtrasAndHoldsChanged();
    partial void OnLastChangeUserAccountIDChanging(System.Nullable<int> value);
    partial void OnLastChangeUserAccountIDChanged();
    partial void OnExcludeFromTipCalculationChanging(bool value);
    partial void OnExcludeFromTipCalculationChanged();
    partial void OnRetailAskForRemarksChanging(bool value);
    partial void OnRetailAskForRemarksChanged();
    #endregion
		
		/// <summary>
		/// Builds an Article with empty relation sets and unassigned references. Scalar fields keep
		/// their type defaults (0, false, null or DateTime.MinValue) until set.
		/// </summary>
		public Article()
		{
			// Each EntitySet gets an onAdd and an onRemove callback. Adding a child runs attach_X,
			// which points the child back at this article, and removing runs detach_X, which
			// clears that back-reference.
			this._Areas = new EntitySet<Area>(new Action<Area>(this.attach_Areas), new Action<Area>(this.detach_Areas));
			// The self-referencing set. Its callbacks set and clear Article1 on other Article
			// instances, so adding B to A.Articles ends with B.ReturnArticleID equal to A's ID.
			this._Articles = new EntitySet<Article>(new Action<Article>(this.attach_Articles), new Action<Article>(this.detach_Articles));
			this._ArticleAllergenics = new EntitySet<ArticleAllergenic>(new Action<ArticleAllergenic>(this.attach_ArticleAllergenics), new Action<ArticleAllergenic>(this.detach_ArticleAllergenics));
			this._ArticleBarCodes = new EntitySet<ArticleBarCode>(new Action<ArticleBarCode>(this.attach_ArticleBarCodes), new Action<ArticleBarCode>(this.detach_ArticleBarCodes));
			this._ArticleBatches = new EntitySet<ArticleBatch>(new Action<ArticleBatch>(this.attach_ArticleBatches), new Action<ArticleBatch>(this.detach_ArticleBatches));
			this._ArticleComissions = new EntitySet<ArticleComission>(new Action<ArticleComission>(this.attach_ArticleComissions), new Action<ArticleComission>(this.detach_ArticleComissions));
			this._ArticleCompositions = new EntitySet<ArticleComposition>(new Action<ArticleComposition>(this.attach_ArticleCompositions), new Action<ArticleComposition>(this.detach_ArticleCompositions));
			this._ArticleCompositions1 = new EntitySet<ArticleComposition>(new Action<ArticleComposition>(this.attach_ArticleCompositions1), new Action<ArticleComposition>(this.detach_ArticleCompositions1));
			this._ArticleCompositionImages = new EntitySet<ArticleCompositionImage>(new Action<ArticleCompositionImage>(this.attach_ArticleCompositionImages), new Action<ArticleCompositionImage>(this.detach_ArticleCompositionImages));
			this._ArticleDescriptives = new EntitySet<ArticleDescriptive>(new Action<ArticleDescriptive>(this.attach_ArticleDescriptives), new Action<ArticleDescriptive>(this.detach_ArticleDescriptives));
			this._ArticleDimensions = new EntitySet<ArticleDimension>(new Action<ArticleDimension>(this.attach_ArticleDimensions), new Action<ArticleDimension>(this.detach_ArticleDimensions));
			this._ArticleDimensionAttributes = new EntitySet<ArticleDimensionAttribute>(new Action<ArticleDimensionAttribute>(this.attach_ArticleDimensionAttributes), new Action<ArticleDimensionAttribute>(this.detach_ArticleDimensionAttributes));
			this._ArticleEntities = new EntitySet<ArticleEntity>(new Action<ArticleEntity>(this.attach_ArticleEntities), new Action<ArticleEntity>(this.detach_ArticleEntities));
			this._ArticleHistories = new EntitySet<ArticleHistory>(new Action<ArticleHistory>(this.attach_ArticleHistories), new Action<ArticleHistory>(this.detach_ArticleHistories));
			this._ArticleIdioms = new EntitySet<ArticleIdiom>(new Action<ArticleIdiom>(this.attach_ArticleIdioms), new Action<ArticleIdiom>(this.detach_ArticleIdioms));
			this._ArticleIssueNumbers = new EntitySet<ArticleIssueNumber>(new Action<ArticleIssueNumber>(this.attach_ArticleIssueNumbers), new Action<ArticleIssueNumber>(this.detach_ArticleIssueNumbers));
			this._ArticleMatrixes = new EntitySet<ArticleMatrix>(new Action<ArticleMatrix>(this.attach_ArticleMatrixes), new Action<ArticleMatrix>(this.detach_ArticleMatrixes));
			this._ArticlePrices = new EntitySet<ArticlePrice>(new Action<ArticlePrice>(this.attach_ArticlePrices), new Action<ArticlePrice>(this.detach_ArticlePrices));
			this._ArticlePurchaseTaxFees = new EntitySet<ArticlePurchaseTaxFee>(new Action<ArticlePurchaseTaxFee>(this.attach_ArticlePurchaseTaxFees), new Action<ArticlePurchaseTaxFee>(this.detach_ArticlePurchaseTaxFees));
			this._ArticleQuestions = new EntitySet<ArticleQuestion>(new Action<ArticleQuestion>(this.attach_ArticleQuestions), new Action<ArticleQuestion>(this.detach_ArticleQuestions));
			this._ArticleQuestionArticles = new EntitySet<ArticleQuestionArticle>(new Action<ArticleQuestionArticle>(this.attach_ArticleQuestionArticles), new Action<ArticleQuestionArticle>(this.detach_ArticleQuestionArticles));
			this._ArticleRelations = new EntitySet<ArticleRelation>(new Action<ArticleRelation>(this.attach_ArticleRelations), new Action<ArticleRelation>(this.detach_ArticleRelations));
			this._ArticleRelations1 = new EntitySet<ArticleRelation>(new Action<ArticleRelation>(this.attach_ArticleRelations1), new Action<ArticleRelation>(this.detach_ArticleRelations1));
			this._ArticleRemarkHistories = new EntitySet<ArticleRemarkHistory>(new Action<ArticleRemarkHistory>(this.attach_ArticleRemarkHistories), new Action<ArticleRemarkHistory>(this.detach_ArticleRemarkHistories));
			this._ArticleSaleTaxFees = new EntitySet<ArticleSaleTaxFee>(new Action<ArticleSaleTaxFee>(this.attach_ArticleSaleTaxFees), new Action<ArticleSaleTaxFee>(this.detach_ArticleSaleTaxFees));
			this._ArticleScaleInfos = new EntitySet<ArticleScaleInfo>(new Action<ArticleScaleInfo>(this.attach_ArticleScaleInfos), new Action<ArticleScaleInfo>(this.detach_ArticleScaleInfos));
			this._ArticleSchools = new EntitySet<ArticleSchool>(new Action<ArticleSchool>(this.attach_ArticleSchools), new Action<ArticleSchool>(this.detach_ArticleSchools));
			this._ArticleSerialNumbers = new EntitySet<ArticleSerialNumber>(new Action<ArticleSerialNumber>(this.attach_ArticleSerialNumbers), new Action<ArticleSerialNumber>(this.detach_ArticleSerialNumbers));
			this._ArticleStocks = new EntitySet<ArticleStock>(new Action<ArticleStock>(this.attach_ArticleStocks), new Action<ArticleStock>(this.detach_ArticleStocks));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailCompositions = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions));
			this._DocumentDetailCompositions1 = new EntitySet<DocumentDetailComposition>(new Action<DocumentDetailComposition>(this.attach_DocumentDetailCompositions1), new Action<DocumentDetailComposition>(this.detach_DocumentDetailCompositions1));
			this._GeneralConfigurations = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations));
			this._GeneralConfigurations1 = new EntitySet<GeneralConfiguration>(new Action<GeneralConfiguration>(this.attach_GeneralConfigurations1), new Action<GeneralConfiguration>(this.detach_GeneralConfigurations1));
			this._InventoryDetails = new EntitySet<InventoryDetail>(new Action<InventoryDetail>(this.attach_InventoryDetails), new Action<InventoryDetail>(this.detach_InventoryDetails));
			this._PromotionArticles = new EntitySet<PromotionArticle>(new Action<PromotionArticle>(this.attach_PromotionArticles), new Action<PromotionArticle>(this.detach_PromotionArticles));
			this._ServiceZoneArticles = new EntitySet<ServiceZoneArticle>(new Action<ServiceZoneArticle>(this.attach_ServiceZoneArticles), new Action<ServiceZoneArticle>(this.detach_ServiceZoneArticles));
			// Explicit defaults for the references. A default EntityRef has no entity and
			// HasLoadedOrAssignedValue false, which is the state the key setters require before
			// they accept a change.
			this._Article1 = default(EntityRef<Article>);
			this._Family = default(EntityRef<Family>);
			this._Periodicity = default(EntityRef<Periodicity>);
			this._Publisher = default(EntityRef<Publisher>);
			this._SubFamily = default(EntityRef<SubFamily>);
			this._SubSubFamily = default(EntityRef<SubSubFamily>);
			this._SubSubSubFamily = default(EntityRef<SubSubSubFamily>);
			this._TaxExemptionReason = default(EntityRef<TaxExemptionReason>);
			this._Theme = default(EntityRef<Theme>);
			this._Unit = default(EntityRef<Unit>);
			this._Unit1 = default(EntityRef<Unit>);
			this._Unit2 = default(EntityRef<Unit>);
			this._Unit3 = default(EntityRef<Unit>);
			this._Unit4 = default(EntityRef<Unit>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserAccount1 = default(EntityRef<UserAccount>);
			// Called last so any partial implementation runs against a fully initialized object.
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key. IsDbGenerated with AutoSync.OnInsert means the database assigns
		/// the value at insert and it is read back into _ID, so a new Article shows 0 here until it
		/// has been inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Guard used by every column setter: assigning the current value does nothing. No
				// hook runs and no event is raised, so a change tracker sees no modification.
				if ((this._ID != value))
				{
					// PropertyChanging must be raised before the field write so listeners can
					// still read or capture the old value. Moving it after the write would hand
					// them the new value as if it were the original.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleCode", DbType="NVarChar(21) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ArticleCode
		{
			get
			{
				return this._ArticleCode;
			}
			set
			{
				// String inequality compares values ordinally, so a change of letter case alone
				// counts as a change and raises both events.
				if ((this._ArticleCode != value))
				{
					this.OnArticleCodeChanging(value);
					this.SendPropertyChanging();
					this._ArticleCode = value;
					this.SendPropertyChanged("ArticleCode");
					this.OnArticleCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The column allows 50 NVarChar characters; this setter does not check that limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL mapped to bool. Like every column in this class it is marked
		/// UpdateCheck.Never, so its old value is not used when LINQ to SQL checks for conflicting
		/// updates; the DBTimeStamp version member covers that.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		/// <summary>
		/// Any byte value from 0 to 255 is accepted; the setter does not narrow the range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ArticleType
		{
			get
			{
				return this._ArticleType;
			}
			set
			{
				if ((this._ArticleType != value))
				{
					this.OnArticleTypeChanging(value);
					this.SendPropertyChanging();
					this._ArticleType = value;
					this.SendPropertyChanged("ArticleType");
					this.OnArticleTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte UnitType
		{
			get
			{
				return this._UnitType;
			}
			set
			{
				if ((this._UnitType != value))
				{
					this.OnUnitTypeChanging(value);
					this.SendPropertyChanging();
					this._UnitType = value;
					this.SendPropertyChanged("UnitType");
					this.OnUnitTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Shorter companion to Designation, limited by its column to 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortDesignation", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ShortDesignation
		{
			get
			{
				return this._ShortDesignation;
			}
			set
			{
				if ((this._ShortDesignation != value))
				{
					this.OnShortDesignationChanging(value);
					this.SendPropertyChanging();
					this._ShortDesignation = value;
					this.SendPropertyChanged("ShortDesignation");
					this.OnShortDesignationChanged();
				}
			}
		}
		
		/// <summary>
		/// Required key to Family. Once the Family reference has been loaded or assigned, this
		/// setter refuses changes, so the way to move such an article is to assign a different
		/// Family.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				// The foreign-key check sits inside the equality guard, so assigning the same
				// FamilyID never throws, even when Family is already loaded.
				if ((this._FamilyID != value))
				{
					// Throws before any hook or event when _Family already holds a loaded or
					// assigned entity. Without this check, the key and the held Family could name
					// different rows.
					if (this._Family.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._FamilyID = value;
					this.SendPropertyChanged("FamilyID");
					this.OnFamilyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key to SubFamily, checked against _SubFamily the same way FamilyID is checked
		/// against _Family.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SubFamilyID
		{
			get
			{
				return this._SubFamilyID;
			}
			set
			{
				// This uses the lifted comparison on Nullable<int>. Null against null counts as
				// equal, and null against 5 counts as a change, so clearing an already-null key is
				// a no-op.
				if ((this._SubFamilyID != value))
				{
					if (this._SubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubFamilyID = value;
					this.SendPropertyChanged("SubFamilyID");
					this.OnSubFamilyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key to SubSubFamily, guarded by _SubSubFamily.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SubSubFamilyID
		{
			get
			{
				return this._SubSubFamilyID;
			}
			set
			{
				if ((this._SubSubFamilyID != value))
				{
					if (this._SubSubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubSubFamilyID = value;
					this.SendPropertyChanged("SubSubFamilyID");
					this.OnSubSubFamilyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A byte, not a bool. The setter only compares and stores it; reading it as a yes-or-no
		/// value is left to callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShouldDoStockControl", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ShouldDoStockControl
		{
			get
			{
				return this._ShouldDoStockControl;
			}
			set
			{
				if ((this._ShouldDoStockControl != value))
				{
					this.OnShouldDoStockControlChanging(value);
					this.SendPropertyChanging();
					this._ShouldDoStockControl = value;
					this.SendPropertyChanged("ShouldDoStockControl");
					this.OnShouldDoStockControlChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL stored as bool. It follows the plain column setter pattern with no
		/// foreign-key check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionatelWithNegativeStock", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TransactionatelWithNegativeStock
		{
			get
			{
				return this._TransactionatelWithNegativeStock;
			}
			set
			{
				if ((this._TransactionatelWithNegativeStock != value))
				{
					this.OnTransactionatelWithNegativeStockChanging(value);
					this.SendPropertyChanging();
					this._TransactionatelWithNegativeStock = value;
					this.SendPropertyChanged("TransactionatelWithNegativeStock");
					this.OnTransactionatelWithNegativeStockChanged();
				}
			}
		}
		
		/// <summary>
		/// Real NOT NULL mapped to float. The setter accepts any float, including negative values
		/// and values above 100.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage1
		{
			get
			{
				return this._ProfitMarginPercentage1;
			}
			set
			{
				// With float inequality, NaN never equals NaN. Assigning NaN when the field
				// already holds NaN therefore passes this guard and raises both events again.
				if ((this._ProfitMarginPercentage1 != value))
				{
					this.OnProfitMarginPercentage1Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage1 = value;
					this.SendPropertyChanged("ProfitMarginPercentage1");
					this.OnProfitMarginPercentage1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage2
		{
			get
			{
				return this._ProfitMarginPercentage2;
			}
			set
			{
				if ((this._ProfitMarginPercentage2 != value))
				{
					this.OnProfitMarginPercentage2Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage2 = value;
					this.SendPropertyChanged("ProfitMarginPercentage2");
					this.OnProfitMarginPercentage2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage3", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage3
		{
			get
			{
				return this._ProfitMarginPercentage3;
			}
			set
			{
				if ((this._ProfitMarginPercentage3 != value))
				{
					this.OnProfitMarginPercentage3Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage3 = value;
					this.SendPropertyChanged("ProfitMarginPercentage3");
					this.OnProfitMarginPercentage3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage4", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage4
		{
			get
			{
				return this._ProfitMarginPercentage4;
			}
			set
			{
				if ((this._ProfitMarginPercentage4 != value))
				{
					this.OnProfitMarginPercentage4Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage4 = value;
					this.SendPropertyChanged("ProfitMarginPercentage4");
					this.OnProfitMarginPercentage4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage5", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage5
		{
			get
			{
				return this._ProfitMarginPercentage5;
			}
			set
			{
				if ((this._ProfitMarginPercentage5 != value))
				{
					this.OnProfitMarginPercentage5Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage5 = value;
					this.SendPropertyChanged("ProfitMarginPercentage5");
					this.OnProfitMarginPercentage5Changed();
				}
			}
		}
		
		/// <summary>
		/// Single-precision cap for one numbered slot. Nothing here relates it to the profit margin
		/// with the same number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage1
		{
			get
			{
				return this._MaximumDiscountPercentage1;
			}
			set
			{
				if ((this._MaximumDiscountPercentage1 != value))
				{
					this.OnMaximumDiscountPercentage1Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage1 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage1");
					this.OnMaximumDiscountPercentage1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage2
		{
			get
			{
				return this._MaximumDiscountPercentage2;
			}
			set
			{
				if ((this._MaximumDiscountPercentage2 != value))
				{
					this.OnMaximumDiscountPercentage2Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage2 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage2");
					this.OnMaximumDiscountPercentage2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage3", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage3
		{
			get
			{
				return this._MaximumDiscountPercentage3;
			}
			set
			{
				if ((this._MaximumDiscountPercentage3 != value))
				{
					this.OnMaximumDiscountPercentage3Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage3 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage3");
					this.OnMaximumDiscountPercentage3Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage4", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage4
		{
			get
			{
				return this._MaximumDiscountPercentage4;
			}
			set
			{
				if ((this._MaximumDiscountPercentage4 != value))
				{
					this.OnMaximumDiscountPercentage4Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage4 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage4");
					this.OnMaximumDiscountPercentage4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage5", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage5
		{
			get
			{
				return this._MaximumDiscountPercentage5;
			}
			set
			{
				if ((this._MaximumDiscountPercentage5 != value))
				{
					this.OnMaximumDiscountPercentage5Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage5 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage5");
					this.OnMaximumDiscountPercentage5Changed();
				}
			}
		}
		
		/// <summary>
		/// Bit flag with the plain setter pattern. This class links it to no other property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReadQuantityFromScale", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSReadQuantityFromScale
		{
			get
			{
				return this._POSReadQuantityFromScale;
			}
			set
			{
				if ((this._POSReadQuantityFromScale != value))
				{
					this.OnPOSReadQuantityFromScaleChanging(value);
					this.SendPropertyChanging();
					this._POSReadQuantityFromScale = value;
					this.SendPropertyChanged("POSReadQuantityFromScale");
					this.OnPOSReadQuantityFromScaleChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt rather than Bit, so this setting can hold more than two states. The numbers are
		/// given meaning outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReadLabelWithPriceQuantity", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSReadLabelWithPriceQuantity
		{
			get
			{
				return this._POSReadLabelWithPriceQuantity;
			}
			set
			{
				if ((this._POSReadLabelWithPriceQuantity != value))
				{
					this.OnPOSReadLabelWithPriceQuantityChanging(value);
					this.SendPropertyChanging();
					this._POSReadLabelWithPriceQuantity = value;
					this.SendPropertyChanged("POSReadLabelWithPriceQuantity");
					this.OnPOSReadLabelWithPriceQuantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReadLabelHasCheckDigit", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSReadLabelHasCheckDigit
		{
			get
			{
				return this._POSReadLabelHasCheckDigit;
			}
			set
			{
				if ((this._POSReadLabelHasCheckDigit != value))
				{
					this.OnPOSReadLabelHasCheckDigitChanging(value);
					this.SendPropertyChanging();
					this._POSReadLabelHasCheckDigit = value;
					this.SendPropertyChanged("POSReadLabelHasCheckDigit");
					this.OnPOSReadLabelHasCheckDigitChanged();
				}
			}
		}
		
		/// <summary>
		/// Digit counts are bytes, so the type caps each at 255; the TinyInt column imposes no
		/// smaller limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReadLabelDecimalPartDigits", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSReadLabelDecimalPartDigits
		{
			get
			{
				return this._POSReadLabelDecimalPartDigits;
			}
			set
			{
				if ((this._POSReadLabelDecimalPartDigits != value))
				{
					this.OnPOSReadLabelDecimalPartDigitsChanging(value);
					this.SendPropertyChanging();
					this._POSReadLabelDecimalPartDigits = value;
					this.SendPropertyChanged("POSReadLabelDecimalPartDigits");
					this.OnPOSReadLabelDecimalPartDigitsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSRealLabelIntegerPartDigits", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSRealLabelIntegerPartDigits
		{
			get
			{
				return this._POSRealLabelIntegerPartDigits;
			}
			set
			{
				if ((this._POSRealLabelIntegerPartDigits != value))
				{
					this.OnPOSRealLabelIntegerPartDigitsChanging(value);
					this.SendPropertyChanging();
					this._POSRealLabelIntegerPartDigits = value;
					this.SendPropertyChanged("POSRealLabelIntegerPartDigits");
					this.OnPOSRealLabelIntegerPartDigitsChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key to another Article. It is guarded by _Article1 and is also written directly
		/// by the Article1 setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReturnArticleID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReturnArticleID
		{
			get
			{
				return this._ReturnArticleID;
			}
			set
			{
				if ((this._ReturnArticleID != value))
				{
					// Once Article1 has been loaded or assigned, change the return article by
					// assigning Article1 rather than this key; this key setter would throw.
					if (this._Article1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnReturnArticleIDChanging(value);
					this.SendPropertyChanging();
					this._ReturnArticleID = value;
					this.SendPropertyChanged("ReturnArticleID");
					this.OnReturnArticleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Image column. Assigning null removes the picture and counts as a change only if
		/// a picture was present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Picture", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				// Binary's inequality operator compares content, so assigning an equal byte
				// sequence in a new Binary is treated as unchanged.
				if ((this._Picture != value))
				{
					this.OnPictureChanging(value);
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
					this.OnPictureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAffectTaxRetemptionAtSource", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanAffectTaxRetemptionAtSource
		{
			get
			{
				return this._CanAffectTaxRetemptionAtSource;
			}
			set
			{
				if ((this._CanAffectTaxRetemptionAtSource != value))
				{
					this.OnCanAffectTaxRetemptionAtSourceChanging(value);
					this.SendPropertyChanging();
					this._CanAffectTaxRetemptionAtSource = value;
					this.SendPropertyChanged("CanAffectTaxRetemptionAtSource");
					this.OnCanAffectTaxRetemptionAtSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAffectTaxReversion", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanAffectTaxReversion
		{
			get
			{
				return this._CanAffectTaxReversion;
			}
			set
			{
				if ((this._CanAffectTaxReversion != value))
				{
					this.OnCanAffectTaxReversionChanging(value);
					this.SendPropertyChanging();
					this._CanAffectTaxReversion = value;
					this.SendPropertyChanged("CanAffectTaxReversion");
					this.OnCanAffectTaxReversionChanged();
				}
			}
		}
		
		/// <summary>
		/// ProductionType and ArticleDiscountLevel below are further TinyInt codes with the plain
		/// setter pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ProductionType
		{
			get
			{
				return this._ProductionType;
			}
			set
			{
				if ((this._ProductionType != value))
				{
					this.OnProductionTypeChanging(value);
					this.SendPropertyChanging();
					this._ProductionType = value;
					this.SendPropertyChanged("ProductionType");
					this.OnProductionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleDiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ArticleDiscountLevel
		{
			get
			{
				return this._ArticleDiscountLevel;
			}
			set
			{
				if ((this._ArticleDiscountLevel != value))
				{
					this.OnArticleDiscountLevelChanging(value);
					this.SendPropertyChanging();
					this._ArticleDiscountLevel = value;
					this.SendPropertyChanged("ArticleDiscountLevel");
					this.OnArticleDiscountLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// TypeOfSerialNumber, SerialNumberDigits, SerialNumberPrefix and SerialNumberCounter are
		/// stored side by side, but no rule here links them. For example, a digit count of 0
		/// alongside any prefix is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeOfSerialNumber", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TypeOfSerialNumber
		{
			get
			{
				return this._TypeOfSerialNumber;
			}
			set
			{
				if ((this._TypeOfSerialNumber != value))
				{
					this.OnTypeOfSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._TypeOfSerialNumber = value;
					this.SendPropertyChanged("TypeOfSerialNumber");
					this.OnTypeOfSerialNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumberDigits", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SerialNumberDigits
		{
			get
			{
				return this._SerialNumberDigits;
			}
			set
			{
				if ((this._SerialNumberDigits != value))
				{
					this.OnSerialNumberDigitsChanging(value);
					this.SendPropertyChanging();
					this._SerialNumberDigits = value;
					this.SendPropertyChanged("SerialNumberDigits");
					this.OnSerialNumberDigitsChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(15) NOT NULL: the column caps the prefix at 15 characters and forbids null, and
		/// the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumberPrefix", DbType="NVarChar(15) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string SerialNumberPrefix
		{
			get
			{
				return this._SerialNumberPrefix;
			}
			set
			{
				if ((this._SerialNumberPrefix != value))
				{
					this.OnSerialNumberPrefixChanging(value);
					this.SendPropertyChanging();
					this._SerialNumberPrefix = value;
					this.SendPropertyChanged("SerialNumberPrefix");
					this.OnSerialNumberPrefixChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL. The setter stores exactly what it is given and never adds to the previous
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumberCounter", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SerialNumberCounter
		{
			get
			{
				return this._SerialNumberCounter;
			}
			set
			{
				if ((this._SerialNumberCounter != value))
				{
					this.OnSerialNumberCounterChanging(value);
					this.SendPropertyChanging();
					this._SerialNumberCounter = value;
					this.SendPropertyChanged("SerialNumberCounter");
					this.OnSerialNumberCounterChanged();
				}
			}
		}
		
		/// <summary>
		/// Required unit key, guarded by _Unit2, which the Unit2 reference setter also fills.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockUnitID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int StockUnitID
		{
			get
			{
				return this._StockUnitID;
			}
			set
			{
				if ((this._StockUnitID != value))
				{
					// Note the numbered reference: StockUnitID is tied to _Unit2, not to the
					// unnumbered _Unit, which belongs to CompositionDosesUnitID.
					if (this._Unit2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnStockUnitIDChanging(value);
					this.SendPropertyChanging();
					this._StockUnitID = value;
					this.SendPropertyChanged("StockUnitID");
					this.OnStockUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Required unit key tied to _Unit3. Assigning Unit3 rewrites this field directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellUnitID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SellUnitID
		{
			get
			{
				return this._SellUnitID;
			}
			set
			{
				if ((this._SellUnitID != value))
				{
					if (this._Unit3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSellUnitIDChanging(value);
					this.SendPropertyChanging();
					this._SellUnitID = value;
					this.SendPropertyChanged("SellUnitID");
					this.OnSellUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Required unit key tied to _Unit4. Assigning Unit4 rewrites this field directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseUnitID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PurchaseUnitID
		{
			get
			{
				return this._PurchaseUnitID;
			}
			set
			{
				if ((this._PurchaseUnitID != value))
				{
					if (this._Unit4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPurchaseUnitIDChanging(value);
					this.SendPropertyChanging();
					this._PurchaseUnitID = value;
					this.SendPropertyChanged("PurchaseUnitID");
					this.OnPurchaseUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Among the stock, sell, purchase and scale unit keys, this is the only nullable one. It
		/// is tied to _Unit1, so clearing Unit1 sets it to null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleInfoUnitID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ScaleInfoUnitID
		{
			get
			{
				return this._ScaleInfoUnitID;
			}
			set
			{
				if ((this._ScaleInfoUnitID != value))
				{
					if (this._Unit1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnScaleInfoUnitIDChanging(value);
					this.SendPropertyChanging();
					this._ScaleInfoUnitID = value;
					this.SendPropertyChanged("ScaleInfoUnitID");
					this.OnScaleInfoUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable dates, where null means no date is recorded. The lifted comparison treats null
		/// and any date as different, so setting a first date raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastPurchaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastPurchaseDate
		{
			get
			{
				return this._LastPurchaseDate;
			}
			set
			{
				if ((this._LastPurchaseDate != value))
				{
					this.OnLastPurchaseDateChanging(value);
					this.SendPropertyChanging();
					this._LastPurchaseDate = value;
					this.SendPropertyChanged("LastPurchaseDate");
					this.OnLastPurchaseDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSellDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastSellDate
		{
			get
			{
				return this._LastSellDate;
			}
			set
			{
				if ((this._LastSellDate != value))
				{
					this.OnLastSellDateChanging(value);
					this.SendPropertyChanging();
					this._LastSellDate = value;
					this.SendPropertyChanged("LastSellDate");
					this.OnLastSellDateChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) text, so the column sets no practical length limit and null is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalRemarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string InternalRemarks
		{
			get
			{
				return this._InternalRemarks;
			}
			set
			{
				if ((this._InternalRemarks != value))
				{
					this.OnInternalRemarksChanging(value);
					this.SendPropertyChanging();
					this._InternalRemarks = value;
					this.SendPropertyChanged("InternalRemarks");
					this.OnInternalRemarksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalRemarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalRemarks
		{
			get
			{
				return this._ExternalRemarks;
			}
			set
			{
				if ((this._ExternalRemarks != value))
				{
					this.OnExternalRemarksChanging(value);
					this.SendPropertyChanging();
					this._ExternalRemarks = value;
					this.SendPropertyChanged("ExternalRemarks");
					this.OnExternalRemarksChanged();
				}
			}
		}
		
		/// <summary>
		/// A bool kept beside the two remark texts. Nothing in this class chooses between
		/// InternalRemarks and ExternalRemarks based on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseExternalRemarks", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseExternalRemarks
		{
			get
			{
				return this._UseExternalRemarks;
			}
			set
			{
				if ((this._UseExternalRemarks != value))
				{
					this.OnUseExternalRemarksChanging(value);
					this.SendPropertyChanging();
					this._UseExternalRemarks = value;
					this.SendPropertyChanged("UseExternalRemarks");
					this.OnUseExternalRemarksChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key tied to _UserAccount1. The UserAccount1 reference setter writes it
		/// directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RemarksChangedUserAccountID
		{
			get
			{
				return this._RemarksChangedUserAccountID;
			}
			set
			{
				if ((this._RemarksChangedUserAccountID != value))
				{
					if (this._UserAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRemarksChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedUserAccountID = value;
					this.SendPropertyChanged("RemarksChangedUserAccountID");
					this.OnRemarksChangedUserAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored independently of RemarksChangedUserAccountID. Setting one does not update the
		/// other or the remark texts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> RemarksChangedDateTime
		{
			get
			{
				return this._RemarksChangedDateTime;
			}
			set
			{
				if ((this._RemarksChangedDateTime != value))
				{
					this.OnRemarksChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedDateTime = value;
					this.SendPropertyChanged("RemarksChangedDateTime");
					this.OnRemarksChangedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// Byte digit count in a TinyInt NOT NULL column, so null is impossible and 255 is the
		/// upper bound.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumberOfDigits", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IssueNumberOfDigits
		{
			get
			{
				return this._IssueNumberOfDigits;
			}
			set
			{
				if ((this._IssueNumberOfDigits != value))
				{
					this.OnIssueNumberOfDigitsChanging(value);
					this.SendPropertyChanging();
					this._IssueNumberOfDigits = value;
					this.SendPropertyChanged("IssueNumberOfDigits");
					this.OnIssueNumberOfDigitsChanged();
				}
			}
		}
		
		/// <summary>
		/// A year of up to 4 characters held as text. Nothing here converts it to a number or
		/// validates it as one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditionYear", DbType="NVarChar(4)", UpdateCheck=UpdateCheck.Never)]
		public string EditionYear
		{
			get
			{
				return this._EditionYear;
			}
			set
			{
				if ((this._EditionYear != value))
				{
					this.OnEditionYearChanging(value);
					this.SendPropertyChanging();
					this._EditionYear = value;
					this.SendPropertyChanged("EditionYear");
					this.OnEditionYearChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Collection", DbType="NVarChar(35)", UpdateCheck=UpdateCheck.Never)]
		public string Collection
		{
			get
			{
				return this._Collection;
			}
			set
			{
				if ((this._Collection != value))
				{
					this.OnCollectionChanging(value);
					this.SendPropertyChanging();
					this._Collection = value;
					this.SendPropertyChanged("Collection");
					this.OnCollectionChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key guarded by _Periodicity and written directly by the Periodicity reference
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeridiocityID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PeridiocityID
		{
			get
			{
				return this._PeridiocityID;
			}
			set
			{
				if ((this._PeridiocityID != value))
				{
					if (this._Periodicity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPeridiocityIDChanging(value);
					this.SendPropertyChanging();
					this._PeridiocityID = value;
					this.SendPropertyChanged("PeridiocityID");
					this.OnPeridiocityIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Author", DbType="NVarChar(35)", UpdateCheck=UpdateCheck.Never)]
		public string Author
		{
			get
			{
				return this._Author;
			}
			set
			{
				if ((this._Author != value))
				{
					this.OnAuthorChanging(value);
					this.SendPropertyChanging();
					this._Author = value;
					this.SendPropertyChanged("Author");
					this.OnAuthorChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key guarded by _Theme and written directly by the Theme reference setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThemeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ThemeID
		{
			get
			{
				return this._ThemeID;
			}
			set
			{
				if ((this._ThemeID != value))
				{
					if (this._Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnThemeIDChanging(value);
					this.SendPropertyChanging();
					this._ThemeID = value;
					this.SendPropertyChanged("ThemeID");
					this.OnThemeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Text up to 30 characters. The setter does no ISBN format or check-digit validation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISBN", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string ISBN
		{
			get
			{
				return this._ISBN;
			}
			set
			{
				if ((this._ISBN != value))
				{
					this.OnISBNChanging(value);
					this.SendPropertyChanging();
					this._ISBN = value;
					this.SendPropertyChanged("ISBN");
					this.OnISBNChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key guarded by _Publisher and written directly by the Publisher reference
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PublisherID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PublisherID
		{
			get
			{
				return this._PublisherID;
			}
			set
			{
				if ((this._PublisherID != value))
				{
					if (this._Publisher.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPublisherIDChanging(value);
					this.SendPropertyChanging();
					this._PublisherID = value;
					this.SendPropertyChanged("PublisherID");
					this.OnPublisherIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code with the plain setter pattern. No lookup behind the number exists in this
		/// class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SAFTType
		{
			get
			{
				return this._SAFTType;
			}
			set
			{
				if ((this._SAFTType != value))
				{
					this.OnSAFTTypeChanging(value);
					this.SendPropertyChanging();
					this._SAFTType = value;
					this.SendPropertyChanged("SAFTType");
					this.OnSAFTTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Required DateTime that no code here stamps automatically. An Article that is never
		/// assigned one keeps DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Version member. IsVersion marks it for concurrency checks, and IsDbGenerated with
		/// AutoSync.Always means the database produces it and it is read back after each insert and
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				// Content comparison through Binary, as with Picture.
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsReturnType", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsReturnType
		{
			get
			{
				return this._IsReturnType;
			}
			set
			{
				if ((this._IsReturnType != value))
				{
					this.OnIsReturnTypeChanging(value);
					this.SendPropertyChanging();
					this._IsReturnType = value;
					this.SendPropertyChanged("IsReturnType");
					this.OnIsReturnTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key guarded by _TaxExemptionReason and written directly by the
		/// TaxExemptionReason reference setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxExemptionReasonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaxExemptionReasonID
		{
			get
			{
				return this._TaxExemptionReasonID;
			}
			set
			{
				if ((this._TaxExemptionReasonID != value))
				{
					if (this._TaxExemptionReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxExemptionReasonIDChanging(value);
					this.SendPropertyChanging();
					this._TaxExemptionReasonID = value;
					this.SendPropertyChanged("TaxExemptionReasonID");
					this.OnTaxExemptionReasonIDChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(6): a non-Unicode column of at most 6 characters, held as a plain string. No
		/// colour parsing happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSButtonTextColor", DbType="VarChar(6)", UpdateCheck=UpdateCheck.Never)]
		public string POSButtonTextColor
		{
			get
			{
				return this._POSButtonTextColor;
			}
			set
			{
				if ((this._POSButtonTextColor != value))
				{
					this.OnPOSButtonTextColorChanging(value);
					this.SendPropertyChanging();
					this._POSButtonTextColor = value;
					this.SendPropertyChanged("POSButtonTextColor");
					this.OnPOSButtonTextColorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSButtonBackgroundColor", DbType="VarChar(6)", UpdateCheck=UpdateCheck.Never)]
		public string POSButtonBackgroundColor
		{
			get
			{
				return this._POSButtonBackgroundColor;
			}
			set
			{
				if ((this._POSButtonBackgroundColor != value))
				{
					this.OnPOSButtonBackgroundColorChanging(value);
					this.SendPropertyChanging();
					this._POSButtonBackgroundColor = value;
					this.SendPropertyChanged("POSButtonBackgroundColor");
					this.OnPOSButtonBackgroundColorChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(100), nullable. It is a single text value, separate from the rows in the
		/// ArticleBarCodes collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LabelsArticleBarCode", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LabelsArticleBarCode
		{
			get
			{
				return this._LabelsArticleBarCode;
			}
			set
			{
				if ((this._LabelsArticleBarCode != value))
				{
					this.OnLabelsArticleBarCodeChanging(value);
					this.SendPropertyChanging();
					this._LabelsArticleBarCode = value;
					this.SendPropertyChanged("LabelsArticleBarCode");
					this.OnLabelsArticleBarCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LabelsArticlePrintBasePrice", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool LabelsArticlePrintBasePrice
		{
			get
			{
				return this._LabelsArticlePrintBasePrice;
			}
			set
			{
				if ((this._LabelsArticlePrintBasePrice != value))
				{
					this.OnLabelsArticlePrintBasePriceChanging(value);
					this.SendPropertyChanging();
					this._LabelsArticlePrintBasePrice = value;
					this.SendPropertyChanged("LabelsArticlePrintBasePrice");
					this.OnLabelsArticlePrintBasePriceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSAskArticlePrice", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSAskArticlePrice
		{
			get
			{
				return this._POSAskArticlePrice;
			}
			set
			{
				if ((this._POSAskArticlePrice != value))
				{
					this.OnPOSAskArticlePriceChanging(value);
					this.SendPropertyChanging();
					this._POSAskArticlePrice = value;
					this.SendPropertyChanged("POSAskArticlePrice");
					this.OnPOSAskArticlePriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; unlike most flags in this class, it can hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsedInDocuments", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> UsedInDocuments
		{
			get
			{
				return this._UsedInDocuments;
			}
			set
			{
				// Lifted comparison: a change from null to false counts as a change and raises
				// both events.
				if ((this._UsedInDocuments != value))
				{
					this.OnUsedInDocumentsChanging(value);
					this.SendPropertyChanging();
					this._UsedInDocuments = value;
					this.SendPropertyChanged("UsedInDocuments");
					this.OnUsedInDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code with the plain setter pattern; any byte value is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this.OnCategoryChanging(value);
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
					this.OnCategoryChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt rather than Bit, so more than two display choices can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSShowStock", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSShowStock
		{
			get
			{
				return this._POSShowStock;
			}
			set
			{
				if ((this._POSShowStock != value))
				{
					this.OnPOSShowStockChanging(value);
					this.SendPropertyChanging();
					this._POSShowStock = value;
					this.SendPropertyChanged("POSShowStock");
					this.OnPOSShowStockChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL count. The setter accepts zero and negative values alike.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumDoses", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int MinimumDoses
		{
			get
			{
				return this._MinimumDoses;
			}
			set
			{
				if ((this._MinimumDoses != value))
				{
					this.OnMinimumDosesChanging(value);
					this.SendPropertyChanging();
					this._MinimumDoses = value;
					this.SendPropertyChanged("MinimumDoses");
					this.OnMinimumDosesChanged();
				}
			}
		}
		
		/// <summary>
		/// Duration in whole seconds held in an int; for example, 90 stands for one and a half
		/// minutes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfectionTimeInSeconds", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ConfectionTimeInSeconds
		{
			get
			{
				return this._ConfectionTimeInSeconds;
			}
			set
			{
				if ((this._ConfectionTimeInSeconds != value))
				{
					this.OnConfectionTimeInSecondsChanging(value);
					this.SendPropertyChanging();
					this._ConfectionTimeInSeconds = value;
					this.SendPropertyChanged("ConfectionTimeInSeconds");
					this.OnConfectionTimeInSecondsChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text in NVarChar(MAX). HowToPrepare, HowToServe and Ingredients all follow this
		/// same nullable text pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HowToPrepare", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string HowToPrepare
		{
			get
			{
				return this._HowToPrepare;
			}
			set
			{
				if ((this._HowToPrepare != value))
				{
					this.OnHowToPrepareChanging(value);
					this.SendPropertyChanging();
					this._HowToPrepare = value;
					this.SendPropertyChanged("HowToPrepare");
					this.OnHowToPrepareChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HowToServe", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string HowToServe
		{
			get
			{
				return this._HowToServe;
			}
			set
			{
				if ((this._HowToServe != value))
				{
					this.OnHowToServeChanging(value);
					this.SendPropertyChanging();
					this._HowToServe = value;
					this.SendPropertyChanged("HowToServe");
					this.OnHowToServeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingredients", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Ingredients
		{
			get
			{
				return this._Ingredients;
			}
			set
			{
				if ((this._Ingredients != value))
				{
					this.OnIngredientsChanging(value);
					this.SendPropertyChanging();
					this._Ingredients = value;
					this.SendPropertyChanged("Ingredients");
					this.OnIngredientsChanged();
				}
			}
		}
		
		/// <summary>
		/// An int period and, below it, a float margin. This class only stores them and performs no
		/// stock calculation with them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockSupplyPeriod", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int StockSupplyPeriod
		{
			get
			{
				return this._StockSupplyPeriod;
			}
			set
			{
				if ((this._StockSupplyPeriod != value))
				{
					this.OnStockSupplyPeriodChanging(value);
					this.SendPropertyChanging();
					this._StockSupplyPeriod = value;
					this.SendPropertyChanged("StockSupplyPeriod");
					this.OnStockSupplyPeriodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockSafetyMargin", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float StockSafetyMargin
		{
			get
			{
				return this._StockSafetyMargin;
			}
			set
			{
				if ((this._StockSafetyMargin != value))
				{
					this.OnStockSafetyMarginChanging(value);
					this.SendPropertyChanging();
					this._StockSafetyMargin = value;
					this.SendPropertyChanged("StockSafetyMargin");
					this.OnStockSafetyMarginChanged();
				}
			}
		}
		
		/// <summary>
		/// Byte upper limits for extras and holds. MinimumOfExtras and MinimumOfHolds further down
		/// are stored separately, and no setter requires a minimum to be at most its maximum.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumOfExtras", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumOfExtras
		{
			get
			{
				return this._MaximumOfExtras;
			}
			set
			{
				if ((this._MaximumOfExtras != value))
				{
					this.OnMaximumOfExtrasChanging(value);
					this.SendPropertyChanging();
					this._MaximumOfExtras = value;
					this.SendPropertyChanged("MaximumOfExtras");
					this.OnMaximumOfExtrasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumOfHolds", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumOfHolds
		{
			get
			{
				return this._MaximumOfHolds;
			}
			set
			{
				if ((this._MaximumOfHolds != value))
				{
					this.OnMaximumOfHoldsChanging(value);
					this.SendPropertyChanging();
					this._MaximumOfHolds = value;
					this.SendPropertyChanged("MaximumOfHolds");
					this.OnMaximumOfHoldsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bool prompts for extras and holds. In this class they are independent of the numeric
		/// limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskForExtras", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskForExtras
		{
			get
			{
				return this._AskForExtras;
			}
			set
			{
				if ((this._AskForExtras != value))
				{
					this.OnAskForExtrasChanging(value);
					this.SendPropertyChanging();
					this._AskForExtras = value;
					this.SendPropertyChanged("AskForExtras");
					this.OnAskForExtrasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskForHolds", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskForHolds
		{
			get
			{
				return this._AskForHolds;
			}
			set
			{
				if ((this._AskForHolds != value))
				{
					this.OnAskForHoldsChanging(value);
					this.SendPropertyChanging();
					this._AskForHolds = value;
					this.SendPropertyChanged("AskForHolds");
					this.OnAskForHoldsChanged();
				}
			}
		}
		
		/// <summary>
		/// Extra and Hold variants of the discount cap and profit margin, all Real columns held as
		/// float.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentageExtra", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentageExtra
		{
			get
			{
				return this._MaximumDiscountPercentageExtra;
			}
			set
			{
				if ((this._MaximumDiscountPercentageExtra != value))
				{
					this.OnMaximumDiscountPercentageExtraChanging(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentageExtra = value;
					this.SendPropertyChanged("MaximumDiscountPercentageExtra");
					this.OnMaximumDiscountPercentageExtraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentageHold", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentageHold
		{
			get
			{
				return this._MaximumDiscountPercentageHold;
			}
			set
			{
				if ((this._MaximumDiscountPercentageHold != value))
				{
					this.OnMaximumDiscountPercentageHoldChanging(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentageHold = value;
					this.SendPropertyChanged("MaximumDiscountPercentageHold");
					this.OnMaximumDiscountPercentageHoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentageExtra", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentageExtra
		{
			get
			{
				return this._ProfitMarginPercentageExtra;
			}
			set
			{
				if ((this._ProfitMarginPercentageExtra != value))
				{
					this.OnProfitMarginPercentageExtraChanging(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentageExtra = value;
					this.SendPropertyChanged("ProfitMarginPercentageExtra");
					this.OnProfitMarginPercentageExtraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentageHold", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentageHold
		{
			get
			{
				return this._ProfitMarginPercentageHold;
			}
			set
			{
				if ((this._ProfitMarginPercentageHold != value))
				{
					this.OnProfitMarginPercentageHoldChanging(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentageHold = value;
					this.SendPropertyChanged("ProfitMarginPercentageHold");
					this.OnProfitMarginPercentageHoldChanged();
				}
			}
		}
		
		/// <summary>
		/// Required DateTime that this class never updates by itself; the property setters change
		/// fields without touching it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Slots 6 to 9 continue the numbered discount caps with the same float pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage6", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage6
		{
			get
			{
				return this._MaximumDiscountPercentage6;
			}
			set
			{
				if ((this._MaximumDiscountPercentage6 != value))
				{
					this.OnMaximumDiscountPercentage6Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage6 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage6");
					this.OnMaximumDiscountPercentage6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage7", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage7
		{
			get
			{
				return this._MaximumDiscountPercentage7;
			}
			set
			{
				if ((this._MaximumDiscountPercentage7 != value))
				{
					this.OnMaximumDiscountPercentage7Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage7 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage7");
					this.OnMaximumDiscountPercentage7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage8", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage8
		{
			get
			{
				return this._MaximumDiscountPercentage8;
			}
			set
			{
				if ((this._MaximumDiscountPercentage8 != value))
				{
					this.OnMaximumDiscountPercentage8Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage8 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage8");
					this.OnMaximumDiscountPercentage8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumDiscountPercentage9", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float MaximumDiscountPercentage9
		{
			get
			{
				return this._MaximumDiscountPercentage9;
			}
			set
			{
				if ((this._MaximumDiscountPercentage9 != value))
				{
					this.OnMaximumDiscountPercentage9Changing(value);
					this.SendPropertyChanging();
					this._MaximumDiscountPercentage9 = value;
					this.SendPropertyChanged("MaximumDiscountPercentage9");
					this.OnMaximumDiscountPercentage9Changed();
				}
			}
		}
		
		/// <summary>
		/// Slots 6 to 9 of the numbered profit margins.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage6", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage6
		{
			get
			{
				return this._ProfitMarginPercentage6;
			}
			set
			{
				if ((this._ProfitMarginPercentage6 != value))
				{
					this.OnProfitMarginPercentage6Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage6 = value;
					this.SendPropertyChanged("ProfitMarginPercentage6");
					this.OnProfitMarginPercentage6Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage7", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage7
		{
			get
			{
				return this._ProfitMarginPercentage7;
			}
			set
			{
				if ((this._ProfitMarginPercentage7 != value))
				{
					this.OnProfitMarginPercentage7Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage7 = value;
					this.SendPropertyChanged("ProfitMarginPercentage7");
					this.OnProfitMarginPercentage7Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage8", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage8
		{
			get
			{
				return this._ProfitMarginPercentage8;
			}
			set
			{
				if ((this._ProfitMarginPercentage8 != value))
				{
					this.OnProfitMarginPercentage8Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage8 = value;
					this.SendPropertyChanged("ProfitMarginPercentage8");
					this.OnProfitMarginPercentage8Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfitMarginPercentage9", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float ProfitMarginPercentage9
		{
			get
			{
				return this._ProfitMarginPercentage9;
			}
			set
			{
				if ((this._ProfitMarginPercentage9 != value))
				{
					this.OnProfitMarginPercentage9Changing(value);
					this.SendPropertyChanging();
					this._ProfitMarginPercentage9 = value;
					this.SendPropertyChanged("ProfitMarginPercentage9");
					this.OnProfitMarginPercentage9Changed();
				}
			}
		}
		
		/// <summary>
		/// Nullable double. Null means no dose is stored, and the lifted comparison treats null and
		/// 0 as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionDoses", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> CompositionDoses
		{
			get
			{
				return this._CompositionDoses;
			}
			set
			{
				if ((this._CompositionDoses != value))
				{
					this.OnCompositionDosesChanging(value);
					this.SendPropertyChanging();
					this._CompositionDoses = value;
					this.SendPropertyChanged("CompositionDoses");
					this.OnCompositionDosesChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key tied to the unnumbered _Unit reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionDosesUnitID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CompositionDosesUnitID
		{
			get
			{
				return this._CompositionDosesUnitID;
			}
			set
			{
				if ((this._CompositionDosesUnitID != value))
				{
					// Refuses a key change while _Unit holds an entity; assign Unit instead to
					// change the entity and the key together.
					if (this._Unit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCompositionDosesUnitIDChanging(value);
					this.SendPropertyChanging();
					this._CompositionDosesUnitID = value;
					this.SendPropertyChanged("CompositionDosesUnitID");
					this.OnCompositionDosesUnitIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key guarded by _SubSubSubFamily. No check here ties it to the chosen
		/// SubSubFamily.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SubSubSubFamilyID
		{
			get
			{
				return this._SubSubSubFamilyID;
			}
			set
			{
				if ((this._SubSubSubFamilyID != value))
				{
					if (this._SubSubSubFamily.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSubSubSubFamilyIDChanging(value);
					this.SendPropertyChanging();
					this._SubSubSubFamilyID = value;
					this.SendPropertyChanged("SubSubSubFamilyID");
					this.OnSubSubSubFamilyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Byte minimum and maximum for descriptives. The setters accept any pair, including a
		/// minimum above the maximum.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumOfDescriptives", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MinimumOfDescriptives
		{
			get
			{
				return this._MinimumOfDescriptives;
			}
			set
			{
				if ((this._MinimumOfDescriptives != value))
				{
					this.OnMinimumOfDescriptivesChanging(value);
					this.SendPropertyChanging();
					this._MinimumOfDescriptives = value;
					this.SendPropertyChanged("MinimumOfDescriptives");
					this.OnMinimumOfDescriptivesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumOfDescriptives", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumOfDescriptives
		{
			get
			{
				return this._MaximumOfDescriptives;
			}
			set
			{
				if ((this._MaximumOfDescriptives != value))
				{
					this.OnMaximumOfDescriptivesChanging(value);
					this.SendPropertyChanging();
					this._MaximumOfDescriptives = value;
					this.SendPropertyChanged("MaximumOfDescriptives");
					this.OnMaximumOfDescriptivesChanged();
				}
			}
		}
		
		/// <summary>
		/// A separate bool; nothing here ties it to the two descriptive limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskForDescriptives", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskForDescriptives
		{
			get
			{
				return this._AskForDescriptives;
			}
			set
			{
				if ((this._AskForDescriptives != value))
				{
					this.OnAskForDescriptivesChanging(value);
					this.SendPropertyChanging();
					this._AskForDescriptives = value;
					this.SendPropertyChanged("AskForDescriptives");
					this.OnAskForDescriptivesChanged();
				}
			}
		}
		
		/// <summary>
		/// Minimum counterparts of MaximumOfExtras and MaximumOfHolds, each stored independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumOfExtras", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MinimumOfExtras
		{
			get
			{
				return this._MinimumOfExtras;
			}
			set
			{
				if ((this._MinimumOfExtras != value))
				{
					this.OnMinimumOfExtrasChanging(value);
					this.SendPropertyChanging();
					this._MinimumOfExtras = value;
					this.SendPropertyChanged("MinimumOfExtras");
					this.OnMinimumOfExtrasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinimumOfHolds", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MinimumOfHolds
		{
			get
			{
				return this._MinimumOfHolds;
			}
			set
			{
				if ((this._MinimumOfHolds != value))
				{
					this.OnMinimumOfHoldsChanging(value);
					this.SendPropertyChanging();
					this._MinimumOfHolds = value;
					this.SendPropertyChanged("MinimumOfHolds");
					this.OnMinimumOfHoldsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseUnitaryQuantitiesOfExtrasAndHolds", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseUnitaryQuantitiesOfExtrasAndHolds
		{
			get
			{
				return this._UseUnitaryQuantitiesOfExtrasAndHolds;
			}
			set
			{
				if ((this._UseUnitaryQuantitiesOfExtrasAndHolds != value))
				{
					this.OnUseUnitaryQuantitiesOfExtrasAndHoldsChanging(value);
					this.SendPropertyChanging();
					this._UseUnitaryQuantitiesOfExtrasAndHolds = value;
					this.SendPropertyChanged("UseUnitaryQuantitiesOfExtrasAndHolds");
					this.OnUseUnitaryQuantitiesOfExtrasAndHoldsChanged();
				}
			}
		}
		
		/// <summary>
		/// Optional key tied to _UserAccount, the unnumbered user reference;
		/// RemarksChangedUserAccountID uses _UserAccount1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LastChangeUserAccountID
		{
			get
			{
				return this._LastChangeUserAccountID;
			}
			set
			{
				if ((this._LastChangeUserAccountID != value))
				{
					// Once UserAccount has been loaded or assigned, change the last-change user
					// through UserAccount, not this key.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLastChangeUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._LastChangeUserAccountID = value;
					this.SendPropertyChanged("LastChangeUserAccountID");
					this.OnLastChangeUserAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// ExcludeFromTipCalculation and RetailAskForRemarks are the last column mappings. Both are
		/// Bit NOT NULL with the plain setter pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExcludeFromTipCalculation", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExcludeFromTipCalculation
		{
			get
			{
				return this._ExcludeFromTipCalculation;
			}
			set
			{
				if ((this._ExcludeFromTipCalculation != value))
				{
					this.OnExcludeFromTipCalculationChanging(value);
					this.SendPropertyChanging();
					this._ExcludeFromTipCalculation = value;
					this.SendPropertyChanged("ExcludeFromTipCalculation");
					this.OnExcludeFromTipCalculationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailAskForRemarks", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailAskForRemarks
		{
			get
			{
				return this._RetailAskForRemarks;
			}
			set
			{
				if ((this._RetailAskForRemarks != value))
				{
					this.OnRetailAskForRemarksChanging(value);
					this.SendPropertyChanging();
					this._RetailAskForRemarks = value;
					this.SendPropertyChanged("RetailAskForRemarks");
					this.OnRetailAskForRemarksChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many from this article's ID to Area.DeliveryArticleID. The getter returns the
		/// live set, which LINQ to SQL can fill on first use when the article came from a
		/// DataContext.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_Area", Storage="_Areas", ThisKey="ID", OtherKey="DeliveryArticleID")]
		public EntitySet<Area> Areas
		{
			get
			{
				return this._Areas;
			}
			set
			{
				// Assign replaces the set's contents with the given items. It runs detach_Areas
				// for the rows that leave and attach_Areas for those that join, so each Area's
				// back-reference follows.
				this._Areas.Assign(value);
			}
		}
		
		/// <summary>
		/// Shares the name Article_Article with the Article1 association. Both describe one
		/// relation: this is the collection end, where ReturnArticleID equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_Article", Storage="_Articles", ThisKey="ID", OtherKey="ReturnArticleID")]
		public EntitySet<Article> Articles
		{
			get
			{
				return this._Articles;
			}
			set
			{
				// Assigning a sequence here runs attach_Articles for each new member, which sets
				// that member's Article1 and therefore its ReturnArticleID.
				this._Articles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleAllergenic", Storage="_ArticleAllergenics", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleAllergenic> ArticleAllergenics
		{
			get
			{
				return this._ArticleAllergenics;
			}
			set
			{
				this._ArticleAllergenics.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleBarCode", Storage="_ArticleBarCodes", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleBarCode> ArticleBarCodes
		{
			get
			{
				return this._ArticleBarCodes;
			}
			set
			{
				this._ArticleBarCodes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleBatch", Storage="_ArticleBatches", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleBatch> ArticleBatches
		{
			get
			{
				return this._ArticleBatches;
			}
			set
			{
				this._ArticleBatches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComission", Storage="_ArticleComissions", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleComission> ArticleComissions
		{
			get
			{
				return this._ArticleComissions;
			}
			set
			{
				this._ArticleComissions.Assign(value);
			}
		}
		
		/// <summary>
		/// Compositions where this article is the parent item, matched by ArticleID. The callbacks
		/// set each row's Article.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComposition", Storage="_ArticleCompositions", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleComposition> ArticleCompositions
		{
			get
			{
				return this._ArticleCompositions;
			}
			set
			{
				this._ArticleCompositions.Assign(value);
			}
		}
		
		/// <summary>
		/// Compositions where this article is the component, matched by ArticleComponentID. The
		/// callbacks set each row's Article1 instead of Article.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleComposition1", Storage="_ArticleCompositions1", ThisKey="ID", OtherKey="ArticleComponentID")]
		public EntitySet<ArticleComposition> ArticleCompositions1
		{
			get
			{
				return this._ArticleCompositions1;
			}
			set
			{
				this._ArticleCompositions1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleCompositionImage", Storage="_ArticleCompositionImages", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleCompositionImage> ArticleCompositionImages
		{
			get
			{
				return this._ArticleCompositionImages;
			}
			set
			{
				this._ArticleCompositionImages.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDescriptive", Storage="_ArticleDescriptives", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleDescriptive> ArticleDescriptives
		{
			get
			{
				return this._ArticleDescriptives;
			}
			set
			{
				this._ArticleDescriptives.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDimension", Storage="_ArticleDimensions", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleDimension> ArticleDimensions
		{
			get
			{
				return this._ArticleDimensions;
			}
			set
			{
				this._ArticleDimensions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleDimensionAttribute", Storage="_ArticleDimensionAttributes", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleDimensionAttribute> ArticleDimensionAttributes
		{
			get
			{
				return this._ArticleDimensionAttributes;
			}
			set
			{
				this._ArticleDimensionAttributes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleEntity", Storage="_ArticleEntities", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleEntity> ArticleEntities
		{
			get
			{
				return this._ArticleEntities;
			}
			set
			{
				this._ArticleEntities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleHistory", Storage="_ArticleHistories", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleHistory> ArticleHistories
		{
			get
			{
				return this._ArticleHistories;
			}
			set
			{
				this._ArticleHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleIdiom", Storage="_ArticleIdioms", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleIdiom> ArticleIdioms
		{
			get
			{
				return this._ArticleIdioms;
			}
			set
			{
				this._ArticleIdioms.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleIssueNumber", Storage="_ArticleIssueNumbers", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleIssueNumber> ArticleIssueNumbers
		{
			get
			{
				return this._ArticleIssueNumbers;
			}
			set
			{
				this._ArticleIssueNumbers.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleMatrix", Storage="_ArticleMatrixes", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleMatrix> ArticleMatrixes
		{
			get
			{
				return this._ArticleMatrixes;
			}
			set
			{
				this._ArticleMatrixes.Assign(value);
			}
		}
		
		/// <summary>
		/// Price rows matched by ArticleID. Adding a row here through the set also points the row
		/// at this article through the attach callback.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticlePrice", Storage="_ArticlePrices", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticlePrice> ArticlePrices
		{
			get
			{
				return this._ArticlePrices;
			}
			set
			{
				this._ArticlePrices.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticlePurchaseTaxFee", Storage="_ArticlePurchaseTaxFees", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticlePurchaseTaxFee> ArticlePurchaseTaxFees
		{
			get
			{
				return this._ArticlePurchaseTaxFees;
			}
			set
			{
				this._ArticlePurchaseTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleQuestion", Storage="_ArticleQuestions", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleQuestion> ArticleQuestions
		{
			get
			{
				return this._ArticleQuestions;
			}
			set
			{
				this._ArticleQuestions.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleQuestionArticle", Storage="_ArticleQuestionArticles", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleQuestionArticle> ArticleQuestionArticles
		{
			get
			{
				return this._ArticleQuestionArticles;
			}
			set
			{
				this._ArticleQuestionArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations where this article is the source, matched by ArticleID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRelation", Storage="_ArticleRelations", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleRelation> ArticleRelations
		{
			get
			{
				return this._ArticleRelations;
			}
			set
			{
				this._ArticleRelations.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations where this article is the target, matched by RelatedArticleID. The callbacks
		/// use Article1 on each row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRelation1", Storage="_ArticleRelations1", ThisKey="ID", OtherKey="RelatedArticleID")]
		public EntitySet<ArticleRelation> ArticleRelations1
		{
			get
			{
				return this._ArticleRelations1;
			}
			set
			{
				this._ArticleRelations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleRemarkHistory", Storage="_ArticleRemarkHistories", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleRemarkHistory> ArticleRemarkHistories
		{
			get
			{
				return this._ArticleRemarkHistories;
			}
			set
			{
				this._ArticleRemarkHistories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSaleTaxFee", Storage="_ArticleSaleTaxFees", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleSaleTaxFee> ArticleSaleTaxFees
		{
			get
			{
				return this._ArticleSaleTaxFees;
			}
			set
			{
				this._ArticleSaleTaxFees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleScaleInfo", Storage="_ArticleScaleInfos", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleScaleInfo> ArticleScaleInfos
		{
			get
			{
				return this._ArticleScaleInfos;
			}
			set
			{
				this._ArticleScaleInfos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSchool", Storage="_ArticleSchools", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleSchool> ArticleSchools
		{
			get
			{
				return this._ArticleSchools;
			}
			set
			{
				this._ArticleSchools.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleSerialNumber", Storage="_ArticleSerialNumbers", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleSerialNumber> ArticleSerialNumbers
		{
			get
			{
				return this._ArticleSerialNumbers;
			}
			set
			{
				this._ArticleSerialNumbers.Assign(value);
			}
		}
		
		/// <summary>
		/// Stock rows matched by ArticleID. Like every set here, the getter never returns a fresh
		/// collection; it returns the one built in the constructor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ArticleStock", Storage="_ArticleStocks", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ArticleStock> ArticleStocks
		{
			get
			{
				return this._ArticleStocks;
			}
			set
			{
				this._ArticleStocks.Assign(value);
			}
		}
		
		/// <summary>
		/// Document detail rows whose ArticleID equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				this._DocumentDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetailComposition", Storage="_DocumentDetailCompositions", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<DocumentDetailComposition> DocumentDetailCompositions
		{
			get
			{
				return this._DocumentDetailCompositions;
			}
			set
			{
				this._DocumentDetailCompositions.Assign(value);
			}
		}
		
		/// <summary>
		/// Same dual-role pattern as the compositions: ArticleComponentID here, ArticleID in the
		/// set above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_DocumentDetailComposition1", Storage="_DocumentDetailCompositions1", ThisKey="ID", OtherKey="ArticleComponentID")]
		public EntitySet<DocumentDetailComposition> DocumentDetailCompositions1
		{
			get
			{
				return this._DocumentDetailCompositions1;
			}
			set
			{
				this._DocumentDetailCompositions1.Assign(value);
			}
		}
		
		/// <summary>
		/// Configuration rows that refer to this article through DescriptiveArticleID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_GeneralConfiguration", Storage="_GeneralConfigurations", ThisKey="ID", OtherKey="DescriptiveArticleID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations
		{
			get
			{
				return this._GeneralConfigurations;
			}
			set
			{
				this._GeneralConfigurations.Assign(value);
			}
		}
		
		/// <summary>
		/// Configuration rows that refer to this article through POSTipExportArticleID. The
		/// callbacks set each row's Article1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_GeneralConfiguration1", Storage="_GeneralConfigurations1", ThisKey="ID", OtherKey="POSTipExportArticleID")]
		public EntitySet<GeneralConfiguration> GeneralConfigurations1
		{
			get
			{
				return this._GeneralConfigurations1;
			}
			set
			{
				this._GeneralConfigurations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_InventoryDetail", Storage="_InventoryDetails", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<InventoryDetail> InventoryDetails
		{
			get
			{
				return this._InventoryDetails;
			}
			set
			{
				this._InventoryDetails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_PromotionArticle", Storage="_PromotionArticles", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<PromotionArticle> PromotionArticles
		{
			get
			{
				return this._PromotionArticles;
			}
			set
			{
				this._PromotionArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Last collection. Like the others, it keys on this article's ID and replaces its contents
		/// through Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_ServiceZoneArticle", Storage="_ServiceZoneArticles", ThisKey="ID", OtherKey="ArticleID")]
		public EntitySet<ServiceZoneArticle> ServiceZoneArticles
		{
			get
			{
				return this._ServiceZoneArticles;
			}
			set
			{
				this._ServiceZoneArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Single end of the self-relation: ThisKey ReturnArticleID, OtherKey ID, IsForeignKey
		/// true. Reading it can load the row on demand when the article came from a DataContext; on
		/// a new Article it returns null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_Article", Storage="_Article1", ThisKey="ReturnArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article1
		{
			get
			{
				return this._Article1.Entity;
			}
			set
			{
				// Captures the current entity first so it can be unlinked after the reference is
				// cleared.
				Article previousValue = this._Article1.Entity;
				// Runs when the target changes, or when the reference has never been loaded or
				// assigned. In the second case, assigning null to a fresh reference still runs the
				// body, clearing ReturnArticleID and marking the reference as assigned.
				if (((previousValue != value) 
							|| (this._Article1.HasLoadedOrAssignedValue == false)))
				{
					// Raised before either end of the relation changes, so listeners see the prior
					// state.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before Remove matters. Remove runs the old parent's
						// detach_Articles, which sets this.Article1 to null and re-enters this
						// setter; with Entity already null and the reference marked assigned, the
						// re-entry sees no change and stops.
						this._Article1.Entity = null;
						// Takes this article out of the old return article's Articles, so that
						// collection no longer lists it.
						previousValue.Articles.Remove(this);
					}
					// Stored before Add for the same reason. Add runs attach_Articles, which
					// assigns this.Article1 to value again, and the re-entry finds the same entity
					// already assigned and does nothing.
					this._Article1.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						// Writes the field, not ReturnArticleID: the key setter would throw now
						// that _Article1 is assigned, and it would also run the key hooks. For
						// example, assigning an Article whose ID is 7 leaves ReturnArticleID at 7
						// with no ReturnArticleID event.
						this._ReturnArticleID = value.ID;
					}
					else
					{
						// Clearing the reference sets the key to null, since ReturnArticleID is
						// nullable.
						this._ReturnArticleID = default(Nullable<int>);
					}
					// Only Article1 is announced. Listeners bound to ReturnArticleID get no
					// PropertyChanged, although its value may have changed.
					this.SendPropertyChanged("Article1");
				}
			}
		}
		
		/// <summary>
		/// Family reference over the required FamilyID key, with Family.Articles as the parent
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Family_Article", Storage="_Family", ThisKey="FamilyID", OtherKey="ID", IsForeignKey=true)]
		public Family Family
		{
			get
			{
				return this._Family.Entity;
			}
			set
			{
				Family previousValue = this._Family.Entity;
				// Same guard as Article1: the target differs, or nothing has been loaded or
				// assigned yet.
				if (((previousValue != value) 
							|| (this._Family.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal, so a callback from Family.Articles that assigns
						// this.Family back to null finds nothing left to change.
						this._Family.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._Family.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						// The key takes the parent's ID as it is at this moment. A later change to
						// that ID is not copied by this setter.
						this._FamilyID = value.ID;
					}
					else
					{
						// FamilyID is a non-nullable int, so clearing Family writes 0 rather than
						// null. For example, an Article with FamilyID 5 whose Family is then set
						// to null ends with FamilyID 0.
						this._FamilyID = default(int);
					}
					this.SendPropertyChanged("Family");
				}
			}
		}
		
		/// <summary>
		/// Reference over PeridiocityID with Periodicity.Articles as the parent collection. It
		/// follows the same unlink, link and key-copy sequence as Family, and writes null when
		/// cleared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Periodicity_Article", Storage="_Periodicity", ThisKey="PeridiocityID", OtherKey="ID", IsForeignKey=true)]
		public Periodicity Periodicity
		{
			get
			{
				return this._Periodicity.Entity;
			}
			set
			{
				Periodicity previousValue = this._Periodicity.Entity;
				if (((previousValue != value) 
							|| (this._Periodicity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Periodicity.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._Periodicity.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._PeridiocityID = value.ID;
					}
					else
					{
						this._PeridiocityID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Periodicity");
				}
			}
		}
		
		/// <summary>
		/// Reference over PublisherID with Publisher.Articles as the parent collection. Clearing it
		/// writes null into the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Publisher_Article", Storage="_Publisher", ThisKey="PublisherID", OtherKey="ID", IsForeignKey=true)]
		public Publisher Publisher
		{
			get
			{
				return this._Publisher.Entity;
			}
			set
			{
				Publisher previousValue = this._Publisher.Entity;
				if (((previousValue != value) 
							|| (this._Publisher.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Publisher.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._Publisher.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._PublisherID = value.ID;
					}
					else
					{
						this._PublisherID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Publisher");
				}
			}
		}
		
		/// <summary>
		/// Reference over SubFamilyID. Assigning it changes neither Family nor the SubSubFamily and
		/// SubSubSubFamily references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubFamily_Article", Storage="_SubFamily", ThisKey="SubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubFamily SubFamily
		{
			get
			{
				return this._SubFamily.Entity;
			}
			set
			{
				SubFamily previousValue = this._SubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubFamily.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._SubFamily.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._SubFamilyID = value.ID;
					}
					else
					{
						this._SubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubFamily");
				}
			}
		}
		
		/// <summary>
		/// Reference over SubSubFamilyID with SubSubFamily.Articles as the parent collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubFamily_Article", Storage="_SubSubFamily", ThisKey="SubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubSubFamily SubSubFamily
		{
			get
			{
				return this._SubSubFamily.Entity;
			}
			set
			{
				SubSubFamily previousValue = this._SubSubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubSubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubFamily.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._SubSubFamily.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._SubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubSubFamily");
				}
			}
		}
		
		/// <summary>
		/// Reference over SubSubSubFamilyID with SubSubSubFamily.Articles as the parent collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SubSubSubFamily_Article", Storage="_SubSubSubFamily", ThisKey="SubSubSubFamilyID", OtherKey="ID", IsForeignKey=true)]
		public SubSubSubFamily SubSubSubFamily
		{
			get
			{
				return this._SubSubSubFamily.Entity;
			}
			set
			{
				SubSubSubFamily previousValue = this._SubSubSubFamily.Entity;
				if (((previousValue != value) 
							|| (this._SubSubSubFamily.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SubSubSubFamily.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._SubSubSubFamily.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._SubSubSubFamilyID = value.ID;
					}
					else
					{
						this._SubSubSubFamilyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SubSubSubFamily");
				}
			}
		}
		
		/// <summary>
		/// Reference over TaxExemptionReasonID. Clearing it writes null into the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_Article", Storage="_TaxExemptionReason", ThisKey="TaxExemptionReasonID", OtherKey="ID", IsForeignKey=true)]
		public TaxExemptionReason TaxExemptionReason
		{
			get
			{
				return this._TaxExemptionReason.Entity;
			}
			set
			{
				TaxExemptionReason previousValue = this._TaxExemptionReason.Entity;
				if (((previousValue != value) 
							|| (this._TaxExemptionReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxExemptionReason.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._TaxExemptionReason.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._TaxExemptionReasonID = value.ID;
					}
					else
					{
						this._TaxExemptionReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TaxExemptionReason");
				}
			}
		}
		
		/// <summary>
		/// Reference over ThemeID with Theme.Articles as the parent collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Theme_Article", Storage="_Theme", ThisKey="ThemeID", OtherKey="ID", IsForeignKey=true)]
		public Theme Theme
		{
			get
			{
				return this._Theme.Entity;
			}
			set
			{
				Theme previousValue = this._Theme.Entity;
				if (((previousValue != value) 
							|| (this._Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Theme.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._Theme.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._ThemeID = value.ID;
					}
					else
					{
						this._ThemeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Theme");
				}
			}
		}
		
		/// <summary>
		/// Unnumbered Unit reference over CompositionDosesUnitID, paired with Unit.Articles on the
		/// parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article", Storage="_Unit", ThisKey="CompositionDosesUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit
		{
			get
			{
				return this._Unit.Entity;
			}
			set
			{
				Unit previousValue = this._Unit.Entity;
				if (((previousValue != value) 
							|| (this._Unit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._Unit.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._CompositionDosesUnitID = value.ID;
					}
					else
					{
						this._CompositionDosesUnitID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Unit");
				}
			}
		}
		
		/// <summary>
		/// Unit1 follows ScaleInfoUnitID and uses the parent's Articles1 collection. Each numbered
		/// Unit reference in this class uses the matching numbered collection on Unit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article1", Storage="_Unit1", ThisKey="ScaleInfoUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit1
		{
			get
			{
				return this._Unit1.Entity;
			}
			set
			{
				Unit previousValue = this._Unit1.Entity;
				if (((previousValue != value) 
							|| (this._Unit1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit1.Entity = null;
						// Because each Unit reference uses its own collection on Unit (here
						// Articles1), an article tied to one unit through several keys is listed
						// in several of that unit's collections.
						previousValue.Articles1.Remove(this);
					}
					this._Unit1.Entity = value;
					if ((value != null))
					{
						value.Articles1.Add(this);
						this._ScaleInfoUnitID = value.ID;
					}
					else
					{
						this._ScaleInfoUnitID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Unit1");
				}
			}
		}
		
		/// <summary>
		/// Unit2 follows StockUnitID and pairs with the parent's Articles2 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article2", Storage="_Unit2", ThisKey="StockUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit2
		{
			get
			{
				return this._Unit2.Entity;
			}
			set
			{
				Unit previousValue = this._Unit2.Entity;
				if (((previousValue != value) 
							|| (this._Unit2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit2.Entity = null;
						previousValue.Articles2.Remove(this);
					}
					this._Unit2.Entity = value;
					if ((value != null))
					{
						value.Articles2.Add(this);
						this._StockUnitID = value.ID;
					}
					else
					{
						// StockUnitID is a required int, so clearing Unit2 writes 0.
						this._StockUnitID = default(int);
					}
					this.SendPropertyChanged("Unit2");
				}
			}
		}
		
		/// <summary>
		/// Unit3 follows SellUnitID and pairs with the parent's Articles3 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article3", Storage="_Unit3", ThisKey="SellUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit3
		{
			get
			{
				return this._Unit3.Entity;
			}
			set
			{
				Unit previousValue = this._Unit3.Entity;
				if (((previousValue != value) 
							|| (this._Unit3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit3.Entity = null;
						previousValue.Articles3.Remove(this);
					}
					this._Unit3.Entity = value;
					if ((value != null))
					{
						value.Articles3.Add(this);
						this._SellUnitID = value.ID;
					}
					else
					{
						// SellUnitID is a required int, so clearing Unit3 writes 0.
						this._SellUnitID = default(int);
					}
					this.SendPropertyChanged("Unit3");
				}
			}
		}
		
		/// <summary>
		/// Unit4 follows PurchaseUnitID and pairs with the parent's Articles4 collection. Clearing
		/// it writes 0 into the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Unit_Article4", Storage="_Unit4", ThisKey="PurchaseUnitID", OtherKey="ID", IsForeignKey=true)]
		public Unit Unit4
		{
			get
			{
				return this._Unit4.Entity;
			}
			set
			{
				Unit previousValue = this._Unit4.Entity;
				if (((previousValue != value) 
							|| (this._Unit4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Unit4.Entity = null;
						previousValue.Articles4.Remove(this);
					}
					this._Unit4.Entity = value;
					if ((value != null))
					{
						value.Articles4.Add(this);
						this._PurchaseUnitID = value.ID;
					}
					else
					{
						this._PurchaseUnitID = default(int);
					}
					this.SendPropertyChanged("Unit4");
				}
			}
		}
		
		/// <summary>
		/// Reference over LastChangeUserAccountID with UserAccount.Articles as the parent
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Article", Storage="_UserAccount", ThisKey="LastChangeUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.Articles.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.Articles.Add(this);
						this._LastChangeUserAccountID = value.ID;
					}
					else
					{
						this._LastChangeUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		/// <summary>
		/// Reference over RemarksChangedUserAccountID with UserAccount.Articles1 as the parent
		/// collection, kept apart from the last-change user above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Article1", Storage="_UserAccount1", ThisKey="RemarksChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount1
		{
			get
			{
				return this._UserAccount1.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount1.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount1.Entity = null;
						previousValue.Articles1.Remove(this);
					}
					this._UserAccount1.Entity = value;
					if ((value != null))
					{
						value.Articles1.Add(this);
						this._RemarksChangedUserAccountID = value.ID;
					}
					else
					{
						this._RemarksChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount1");
				}
			}
		}
		
		/// <summary>
		/// Raised through SendPropertyChanging before a tracked field changes, and also when a
		/// child joins or leaves one of this article's collections.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Raised after a change with the property's name. Association setters give the reference
		/// name, not the name of its key.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and every attach and detach callback goes through here. Because it is
		/// virtual, a subclass can override it to observe all pending changes in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Always passes the shared args instance, never a per-property one.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Counterpart raised after the write. Unlike SendPropertyChanging, it carries the name it
		/// is given.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Creates new args on each call, since the name differs. With no subscribers,
				// nothing is allocated.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// onAdd callback for Areas. It announces a pending change on this article, then points the
		/// added Area at this article through the Area's Article property.
		/// </summary>
		private void attach_Areas(Area entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		/// <summary>
		/// onRemove callback for Areas. It announces the change, then clears the removed Area's
		/// Article.
		/// </summary>
		private void detach_Areas(Area entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		/// <summary>
		/// onAdd for the self-relation. It sets entity.Article1 to this article, which runs the
		/// Article1 setter on the added article and writes its ReturnArticleID; for example,
		/// A.Articles.Add(B) with A.ID 7 gives B.ReturnArticleID 7.
		/// </summary>
		private void attach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = this;
		}
		
		/// <summary>
		/// onRemove for the self-relation. Setting entity.Article1 to null makes the removed
		/// article's ReturnArticleID null through the Article1 setter.
		/// </summary>
		private void detach_Articles(Article entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = null;
		}
		
		/// <summary>
		/// The attach and detach pairs from here on follow the Areas pattern, each setting or
		/// clearing the child's Article property, except the numbered sets, which use Article1.
		/// </summary>
		private void attach_ArticleAllergenics(ArticleAllergenic entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleAllergenics(ArticleAllergenic entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleBarCodes(ArticleBarCode entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleBarCodes(ArticleBarCode entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleBatches(ArticleBatch entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleBatches(ArticleBatch entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleComissions(ArticleComission entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleComissions(ArticleComission entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleCompositions(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleCompositions(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		/// <summary>
		/// The callbacks for the second composition set target Article1 on the row, matching the
		/// ArticleComponentID association, while the first set targets Article.
		/// </summary>
		private void attach_ArticleCompositions1(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = this;
		}
		
		private void detach_ArticleCompositions1(ArticleComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = null;
		}
		
		private void attach_ArticleCompositionImages(ArticleCompositionImage entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleCompositionImages(ArticleCompositionImage entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleDescriptives(ArticleDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleDescriptives(ArticleDescriptive entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleDimensions(ArticleDimension entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleDimensions(ArticleDimension entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleDimensionAttributes(ArticleDimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleDimensionAttributes(ArticleDimensionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleEntities(ArticleEntity entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleEntities(ArticleEntity entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleHistories(ArticleHistory entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleHistories(ArticleHistory entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleIdioms(ArticleIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleIdioms(ArticleIdiom entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleIssueNumbers(ArticleIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleIssueNumbers(ArticleIssueNumber entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleMatrixes(ArticleMatrix entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleMatrixes(ArticleMatrix entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticlePrices(ArticlePrice entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticlePrices(ArticlePrice entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticlePurchaseTaxFees(ArticlePurchaseTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticlePurchaseTaxFees(ArticlePurchaseTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleQuestions(ArticleQuestion entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleQuestions(ArticleQuestion entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleQuestionArticles(ArticleQuestionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleQuestionArticles(ArticleQuestionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleRelations(ArticleRelation entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleRelations(ArticleRelation entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		/// <summary>
		/// The RelatedArticleID end of ArticleRelation sets Article1 on each row.
		/// </summary>
		private void attach_ArticleRelations1(ArticleRelation entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = this;
		}
		
		private void detach_ArticleRelations1(ArticleRelation entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = null;
		}
		
		private void attach_ArticleRemarkHistories(ArticleRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleRemarkHistories(ArticleRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleSaleTaxFees(ArticleSaleTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleSaleTaxFees(ArticleSaleTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleScaleInfos(ArticleScaleInfo entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleScaleInfos(ArticleScaleInfo entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleSchools(ArticleSchool entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleSchools(ArticleSchool entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleSerialNumbers(ArticleSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleSerialNumbers(ArticleSerialNumber entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_ArticleStocks(ArticleStock entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_DocumentDetailCompositions(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		/// <summary>
		/// Component end of DocumentDetailComposition; it sets Article1 on the row.
		/// </summary>
		private void attach_DocumentDetailCompositions1(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = this;
		}
		
		private void detach_DocumentDetailCompositions1(DocumentDetailComposition entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = null;
		}
		
		private void attach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_GeneralConfigurations(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		/// <summary>
		/// POSTipExportArticleID end of GeneralConfiguration; it sets Article1 on the row.
		/// </summary>
		private void attach_GeneralConfigurations1(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = this;
		}
		
		private void detach_GeneralConfigurations1(GeneralConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.Article1 = null;
		}
		
		private void attach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_InventoryDetails(InventoryDetail entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_PromotionArticles(PromotionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		private void detach_PromotionArticles(PromotionArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
		
		private void attach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = this;
		}
		
		/// <summary>
		/// Last onRemove callback. Like every detach here, it announces a change on this article
		/// before clearing the child's reference.
		/// </summary>
		private void detach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.Article = null;
		}
	}
}
#pragma warning restore 1591
