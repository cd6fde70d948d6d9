/*
 * Seeds a company database with default rows when a target table is empty or a fixed key is
 * missing, and also carries one upgrade that splits a combined zip code into zip code and location
 * on existing records. Texts, codes and lookup keys come from Resource, and log entries are
 * written only when LogTools is set. Rows are queued with InsertOnSubmit and written with
 * SubmitChanges, so most methods leave an already seeded table alone. Tax exemption reasons
 * outside Angola and Cape Verde are the exception: on every call they are matched, updated and
 * passed to BFTax. ArticleDefaults looks up the family with code 9999, a unit and a tax fee rate,
 * so it can only link rows that already exist when it runs. The upgrade touches only records tied
 * to Portugal's country row and submits its edits in batches.
 */
using System;
using System.Linq;
using Web.BusinessFunctions;
using static Web.LogTools;
using TaxExemptionReason = DorneTia.TaxExemptionReason;

namespace Web
{
    /// <summary>
    /// Database tools
    /// </summary>

    public partial class DatabaseTools
    {
        /// <summary>
        /// Default TaxExemptionReasons
        /// </summary>

        void TaxExemptionReasonDefaults()
        {
            // Angola and Cape Verde get their defaults from BFTax, and only when the table is
            // empty, so an existing table for those countries is left untouched. Every other
            // certification country seeds from numbered resources here and also revisits a table
            // that already has rows.
            if (CompanyCertificationCountry == CertificationTools.eCertificationCountry.Angola ||
                    CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                // add only if TaxExemptionReason table is empty
                if (!CompanyDatabase.TaxExemptionReasons.Any())
                {
                    // The null check means a missing LogTools only skips the log entry, never the
                    // seeding; the same guarded call, with the table name as format argument,
                    // opens each seeding method below.
                    if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "TaxExemptionReason"));
                    // The false argument differs from the true passed at the end of the other
                    // branch; in this branch nothing else runs after the log entry.
                    new BFTax(CompanyDatabase).UpdateTaxExemptionReasons(CompanyCertificationCountry, Resource, false);
                }
            }
            else
            {
                // add only if TaxExemptionReason table is empty
                if (!CompanyDatabase.TaxExemptionReasons.Any())
                {
                    if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "TaxExemptionReason"));

                    // Resource keys are numbered 1 to 27 and the loop stops at the first index
                    // whose designation has no content. For example, a resource set with 14
                    // designations inserts 14 rows, stops at index 15 and never reads 16 to 27.
                    for (int i = 1; i <= 27; i++)
                    {
                        string taxExemptionReason = Resource.GetString($"DefaultTaxExemptionReason{i}");
                        if (!(taxExemptionReason.HasContent())) break;
                        CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(new TaxExemptionReason
                        {
                            Designation = taxExemptionReason,
                            SAFTCode = Resource.GetString($"DefaultTaxExemptionReasonSAFTCode{i}"),
                            ExtraInformation = Resource.GetString($"DefaultTaxExemptionReasonExtraInformation{i}"),
                            IsActive = true
                        });
                        // Each row is submitted inside the loop, so rows inserted before a failing
                        // SubmitChanges are already stored when the exception leaves the method.
                        CompanyDatabase.SubmitChanges();
                    }
                } 
                else
                {
                    // With rows already present, only indexes 11 to 27 are reconciled and indexes
                    // 1 to 10 are not read on this path. Like the insert loop, it stops at the
                    // first index whose designation is null or empty.
                    for (int i = 11; i <= 27; i++)
                    {
                        string ResourceTaxExemptionReason = Resource.GetString($"DefaultTaxExemptionReason{i}");
                        if (string.IsNullOrEmpty(ResourceTaxExemptionReason)) break;

                        TaxExemptionReason DefaultTaxExemptionReason = null;
                        string SAFTCode = Resource.GetString($"DefaultTaxExemptionReasonSAFTCode{i}");
                        // An existing row is matched by SAFT code when the resource gives one,
                        // else by designation, with en dashes in the stored text replaced by
                        // hyphens before comparing. For example, index 12 with a SAFT code matches
                        // the row holding that code whatever its wording, while without a code a
                        // stored designation that differs only by an en dash still matches. When
                        // several rows match, FirstOrDefault takes one.
                        if (SAFTCode.HasContent()) DefaultTaxExemptionReason = CompanyDatabase.TaxExemptionReasons.Where(ter => ter.SAFTCode == SAFTCode).FirstOrDefault();
                        else DefaultTaxExemptionReason = CompanyDatabase.TaxExemptionReasons.Where(ter => ter.Designation.Replace("–", "-") == ResourceTaxExemptionReason).FirstOrDefault();

                        // No match means the default is missing, so it is inserted with the same
                        // fields as the empty-table loop and submitted at once.
                        if (DefaultTaxExemptionReason == null)
                        {
                            CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(new TaxExemptionReason
                            {
                                Designation = ResourceTaxExemptionReason,
                                SAFTCode = Resource.GetString($"DefaultTaxExemptionReasonSAFTCode{i}"),
                                ExtraInformation = Resource.GetString($"DefaultTaxExemptionReasonExtraInformation{i}"),
                                IsActive = true
                            });
                            CompanyDatabase.SubmitChanges();
                        }
                        else
                        {
                            // Existing extra information is kept; the resource text fills it only
                            // when the stored value has no content and the resource value has
                            // content.
                            if (!DefaultTaxExemptionReason.ExtraInformation.HasContent())
                            {
                                string ResourceExtraInformation = Resource.GetString($"DefaultTaxExemptionReasonExtraInformation{i}");
                                if (ResourceExtraInformation.HasContent()) DefaultTaxExemptionReason.ExtraInformation = ResourceExtraInformation;
                            }
                            // The designation is overwritten in every matched case, so a row found
                            // by SAFT code takes the resource wording, and a row found by
                            // designation loses any en dash the comparison ignored.
                            DefaultTaxExemptionReason.Designation = ResourceTaxExemptionReason;
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }

                // Runs whether the table started empty or not, after the resource indexes are
                // handled; 28 is one past the last index, 27, read by the loops above.
                new BFTax(CompanyDatabase).UpdateTaxExemptionReasons(CompanyCertificationCountry, Resource, true, initialTaxExemptionReasonNumber: 28);
            }
        }

        /// <summary>
        /// Default family item
        /// </summary>

        void FamilyDefaults()
        {
            // add only if defaults item isn't already present
            if (!CompanyDatabase.Families.Where(f => f.FamilyCode == 9999).Any())
            {
                // The family is keyed by code 9999, the same code ArticleDefaults looks up, so
                // this method must run before ArticleDefaults for the default article to get a
                // family.
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Family"));

                // Every maximum discount percentage is set to 100 and every profit percentage to
                // 0, and ArticleDefaults copies these eleven pairs onto the default article.
                CompanyDatabase.Families.InsertOnSubmit(new DorneTia.Family
                {
                    // inserir familia "Sem Familia"

                    FamilyCode = 9999,
                    Designation = Resource.GetString("DefaultFamilyDesignation"),
                    MaximumDiscountPercentage1 = 100.0f,
                    MaximumDiscountPercentage2 = 100.0f,
                    MaximumDiscountPercentage3 = 100.0f,
                    MaximumDiscountPercentage4 = 100.0f,
                    MaximumDiscountPercentage5 = 100.0f,
                    MaximumDiscountPercentage6 = 100.0f,
                    MaximumDiscountPercentage7 = 100.0f,
                    MaximumDiscountPercentage8 = 100.0f,
                    MaximumDiscountPercentage9 = 100.0f,
                    MaximumDiscountPercentageExtra = 100.0f,
                    MaximumDiscountPercentageHold = 100.0f,
                    ProfitPercentage1 = 0.0f,
                    ProfitPercentage2 = 0.0f,
                    ProfitPercentage3 = 0.0f,
                    ProfitPercentage4 = 0.0f,
                    ProfitPercentage5 = 0.0f,
                    ProfitPercentage6 = 0.0f,
                    ProfitPercentage7 = 0.0f,
                    ProfitPercentage8 = 0.0f,
                    ProfitPercentage9 = 0.0f,
                    ProfitPercentageExtra = 0.0f,
                    ProfitPercentageHold = 0.0f,
                    IsActive = true,
                    LastChangeDate = DateTime.Now
                });
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Default article item
        /// </summary>

        void ArticleDefaults()
        {
            // add only if defaults item isn't already present
            if (!CompanyDatabase.Articles.Where(a => a.ArticleCode == "999999").Any())
            {
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Article"));

                // The article is built in memory and inserted only after the family, unit and tax
                // lookups below have filled what they can; a lookup that finds nothing leaves its
                // fields unset instead of failing.
                DorneTia.Article ArticleDefault = new DorneTia.Article();
                ArticleDefault.ArticleCode = "999999";
                ArticleDefault.Designation = Resource.GetString("DefaultArticleDesignation");
                ArticleDefault.ShortDesignation = "";
                ArticleDefault.IsActive = true;
                // Enum values are stored as bytes, so these columns hold the numeric values of
                // eArticleType and eUnitType.
                ArticleDefault.ArticleType = (byte)eArticleType.Regular;
                ArticleDefault.UnitType = (byte)eUnitType.Parcel;
                ArticleDefault.SerialNumberPrefix = "";
                ArticleDefault.UseExternalRemarks = true;
                ArticleDefault.CreationDate = DateTime.Now;
                ArticleDefault.LastChangeDate = DateTime.Now;

                // When no family with code 9999 exists, the article is stored with no family and
                // its discount and profit fields are not set here.
                DorneTia.Family Family = CompanyDatabase.Families.Where(f => f.FamilyCode == 9999).FirstOrDefault();
                if (Family != null)
                {
                    ArticleDefault.FamilyID = Family.ID;
                    // The family's values are copied once, at insert time; each ProfitPercentage
                    // field on the family feeds the ProfitMarginPercentage field with the same
                    // suffix on the article.
                    ArticleDefault.MaximumDiscountPercentage1 = Family.MaximumDiscountPercentage1;
                    ArticleDefault.MaximumDiscountPercentage2 = Family.MaximumDiscountPercentage2;
                    ArticleDefault.MaximumDiscountPercentage3 = Family.MaximumDiscountPercentage3;
                    ArticleDefault.MaximumDiscountPercentage4 = Family.MaximumDiscountPercentage4;
                    ArticleDefault.MaximumDiscountPercentage5 = Family.MaximumDiscountPercentage5;
                    ArticleDefault.MaximumDiscountPercentage6 = Family.MaximumDiscountPercentage6;
                    ArticleDefault.MaximumDiscountPercentage7 = Family.MaximumDiscountPercentage7;
                    ArticleDefault.MaximumDiscountPercentage8 = Family.MaximumDiscountPercentage8;
                    ArticleDefault.MaximumDiscountPercentage9 = Family.MaximumDiscountPercentage9;
                    ArticleDefault.MaximumDiscountPercentageExtra = Family.MaximumDiscountPercentageExtra;
                    ArticleDefault.MaximumDiscountPercentageHold = Family.MaximumDiscountPercentageHold;
                    ArticleDefault.ProfitMarginPercentage1 = Family.ProfitPercentage1;
                    ArticleDefault.ProfitMarginPercentage2 = Family.ProfitPercentage2;
                    ArticleDefault.ProfitMarginPercentage3 = Family.ProfitPercentage3;
                    ArticleDefault.ProfitMarginPercentage4 = Family.ProfitPercentage4;
                    ArticleDefault.ProfitMarginPercentage5 = Family.ProfitPercentage5;
                    ArticleDefault.ProfitMarginPercentage6 = Family.ProfitPercentage6;
                    ArticleDefault.ProfitMarginPercentage7 = Family.ProfitPercentage7;
                    ArticleDefault.ProfitMarginPercentage8 = Family.ProfitPercentage8;
                    ArticleDefault.ProfitMarginPercentage9 = Family.ProfitPercentage9;
                    ArticleDefault.ProfitMarginPercentageExtra = Family.ProfitPercentageExtra;
                    ArticleDefault.ProfitMarginPercentageHold = Family.ProfitPercentageHold;
                }
                // The unit is found by the code in the DefaultUnit1UnitCode resource; one unit
                // serves stock, purchase, sale and scale information, and if none matches, all
                // four unit IDs stay unset.
                DorneTia.Unit Unit = CompanyDatabase.Units.Where(u => u.UnitCode == Resource.GetString("DefaultUnit1UnitCode")).FirstOrDefault();
                if (Unit != null)
                {
                    ArticleDefault.StockUnitID = Unit.ID;
                    ArticleDefault.PurchaseUnitID = Unit.ID;
                    ArticleDefault.SellUnitID = Unit.ID;
                    ArticleDefault.ScaleInfoUnitID = Unit.ID;
                }
                // The tax fee is found by the DefaultTaxFeeCode resource and then narrowed to its
                // rate whose SAFT designation is Normal; both lookups must succeed for any tax
                // rate to be attached.
                DorneTia.TaxFee taxFee = CompanyDatabase.TaxFees.Where(t => t.Code == Resource.GetString("DefaultTaxFeeCode")).FirstOrDefault();
                if (taxFee != null)
                {
                    DorneTia.TaxFeeRate taxFeeObj = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == taxFee.ID && tfr.SAFTDesignationID == (int)eTaxFeeRateSAFTDesignation.Normal).FirstOrDefault();
                    if (taxFeeObj != null)
                    {
                        // The same rate goes into both the purchase and the sale tax list; these
                        // child rows are attached to the new article, so LINQ to SQL inserts them
                        // along with it at the SubmitChanges below.
                        ArticleDefault.ArticlePurchaseTaxFees.Add(new DorneTia.ArticlePurchaseTaxFee { TaxFeeRateID = taxFeeObj.ID });
                        ArticleDefault.ArticleSaleTaxFees.Add(new DorneTia.ArticleSaleTaxFee { TaxFeeRateID = taxFeeObj.ID });
                    }
                }
                CompanyDatabase.Articles.InsertOnSubmit(ArticleDefault);
                CompanyDatabase.SubmitChanges();
            }
        }
        
        /// <summary>
        /// Default accounting interface item
        /// </summary>

        void AccountingInterface()
        {
            // add only if accounting interface table is empty
            if (!CompanyDatabase.AccountingInterfaces.Any())
            {
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "AccountingInterface"));

                // Starts from fixed settings, with two decimals, the date in file names and empty
                // daily codes; only the local currency code is read from the database.
                DorneTia.AccountingInterface AccountingInterface = new DorneTia.AccountingInterface
                {
                    ApplicationType = 0,
                    DecimalCount = 2,
                    FilenameIncludesDate = true,
                    DailyCode = "",
                    DailyCodePurchases = "",
                    DailyCodeSales = "",
                    InternalDocument = "",
                    AffectsTaxClass = true,
                    DocumentNumberingType = 1
                };

                // Both reads use First, so the method needs at least one general configuration row
                // and a currency whose ID equals its LocalCurrencyID; otherwise First throws
                // InvalidOperationException before anything is inserted. With several
                // configuration rows, only the first returned is used.
                DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
                DorneTia.Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).First();
                AccountingInterface.LocalCurrencyCode = currency.CurrencyCode;

                CompanyDatabase.AccountingInterfaces.InsertOnSubmit(AccountingInterface);
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Default dashboard
        /// </summary>

        void DashboardDefaults()
        {
            // add only if empty
            if (!CompanyDatabase.Dashboards.Any())
            {
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Dashboard"));

                // One dashboard is created per value of eChart, so a value added to that enum only
                // gets a row when the table is seeded while empty; an existing table gets no new
                // rows.
                foreach (LanriVik.DashboardWS.eChart enumValue in Enum.GetValues(typeof(LanriVik.DashboardWS.eChart)))
                {
                    // ChartType and SortOrder both take the enum value cast to byte, so charts
                    // sort by their numeric enum value; all are 500 by 300 with a 15 minute
                    // refresh interval.
                    CompanyDatabase.Dashboards.InsertOnSubmit(new DorneTia.Dashboard
                    {
                        IsActive = true,
                        ChartType = (byte)enumValue,
                        Width = 500,
                        Height = 300,
                        RefreshIntervalInMinutes = 15,
                        SortOrder = (byte)enumValue
                    });
                }

                // One SubmitChanges stores all the dashboards together.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Default printer drivers
        /// </summary>

        void PrinterDriversDefaults()
        {
            // add only if printer drivers table is empty
            if (!CompanyDatabase.PrinterDrivers.Any())
            {
                // Eight printer drivers are queued and written by one SubmitChanges at the end,
                // each active, printing in raw mode and with a report template width of 0.
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "PrinterDriver"));

                // Control sequences are kept as comma-separated lists of decimal numbers, and an
                // empty string marks a feature the driver has no sequence for. This first driver
                // is the only one with formatting sequences and the only one whose SkipLines is
                // above 0, at 7.
                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "Epson",
                    BoldOn = "27, 33, 8",
                    BoldOff = "27, 33, 0",
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "27, 45, 49",
                    UnderlineOff = "27, 45, 48",
                    DoubleWidthOn = "27, 33, 32",
                    DoubleWidthOff = "27, 33, 0",
                    DoubleHeightOn = "27, 33, 16",
                    DoubleHeightOff = "27, 33, 0",
                    CustomFormatOn = "27, 33, 48",
                    CustomFormatOff = "27, 33, 0",
                    StrikeoutOn = "",     /*Nao tem*/
                    StrikeoutOff = "",    /*Nao tem*/
                    SmoothOn = "",        /*Nao tem*/
                    SmoothOff = "",       /*Nao tem*/
                    ReverseOn = "",       /*Nao tem*/
                    ReverseOff = "",      /*Nao tem*/
                    PaperCut = "27, 109",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 7
                });

                // From here on, each driver differs only by designation and paper cut sequence;
                // all of its formatting fields are empty and SkipLines is 0.
                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "Star",
                    BoldOn = "",
                    BoldOff = "",
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",
                    UnderlineOff = "",
                    DoubleWidthOn = "",
                    DoubleWidthOff = "",
                    DoubleHeightOn = "",
                    DoubleHeightOff = "",
                    CustomFormatOn = "",
                    CustomFormatOff = "",
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 100, 48",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "IBM",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 12",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                // Its paper cut list is the same as the first driver's, though its formatting
                // fields stay empty.
                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "Ithaca",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 109",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "Oki",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 118",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                // Its paper cut list begins with the same two values as the third driver's and
                // adds three more.
                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "Olivetti",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 12, 0, 25, 250",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "NCR",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 112, 1, 55",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });

                CompanyDatabase.PrinterDrivers.InsertOnSubmit(new DorneTia.PrinterDriver
                {
                    IsActive = true,
                    Designation = "POS-X",
                    BoldOn = "",            /*Nao tem*/
                    BoldOff = "",           /*Nao tem*/
                    ItalicOn = "",          /*Nao tem*/
                    ItalicOff = "",         /*Nao tem*/
                    UnderlineOn = "",       /*Nao tem*/
                    UnderlineOff = "",      /*Nao tem*/
                    DoubleWidthOn = "",     /*Nao tem*/
                    DoubleWidthOff = "",    /*Nao tem*/
                    DoubleHeightOn = "",    /*Nao tem*/
                    DoubleHeightOff = "",   /*Nao tem*/
                    CustomFormatOn = "",    /*Nao tem*/
                    CustomFormatOff = "",   /*Nao tem*/
                    StrikeoutOn = "",       /*Nao tem*/
                    StrikeoutOff = "",      /*Nao tem*/
                    SmoothOn = "",          /*Nao tem*/
                    SmoothOff = "",         /*Nao tem*/
                    ReverseOn = "",         /*Nao tem*/
                    ReverseOff = "",        /*Nao tem*/
                    PaperCut = "27, 105",
                    ReportTemplateWidth = 0,
                    PrintInRawMode = true,
                    SkipLines = 0
                });
                // The single submit means the emptiness check above still finds the table empty on
                // a later call if this submit throws, and the drivers are then queued again.
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Default request cancel motives
        /// </summary>

        void RequestCancelReasonsDefaults()
        {
            // add only if request cancel reason table is empty
            if (!CompanyDatabase.RequestCancelReasons.Any())
            {
                // Four reasons are queued and submitted together, with descriptions taken from
                // resources.
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "RequestCancelReason"));

                // The first three reasons use Type 1 and the last uses Type 2; the values are
                // stored as given.
                CompanyDatabase.RequestCancelReasons.InsertOnSubmit(new DorneTia.RequestCancelReason
                {
                    Description = Resource.GetString("DefaultCancelReasonRuined"),
                    IsActive = true,
                    Type = 1
                });
                CompanyDatabase.RequestCancelReasons.InsertOnSubmit(new DorneTia.RequestCancelReason
                {
                    Description = Resource.GetString("DefaultCancelReasonNoMoney"),
                    IsActive = true,
                    Type = 1
                });
                CompanyDatabase.RequestCancelReasons.InsertOnSubmit(new DorneTia.RequestCancelReason
                {
                    Description = Resource.GetString("DefaultCancelReasonChangedMind"),
                    IsActive = true,
                    Type = 1
                });
                CompanyDatabase.RequestCancelReasons.InsertOnSubmit(new DorneTia.RequestCancelReason
                {
                    Description = Resource.GetString("DefaultCancelReasonErrorIssuing"),
                    IsActive = true,
                    Type = 2
                });
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Default allergenics
        /// </summary>
        void AllergenicDefaults()
        {
            // add only if allergenic table is empty
            if (!CompanyDatabase.Allergenics.Any())
            {
                if (LogTools != null) LogTools.Add(eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", "Allergenic"));

                // Codes follow the loop index, so allergens are numbered 1, 2, 3 and so on, until
                // the first index whose designation resource equals the empty string. For example,
                // designations 1 to 14 insert 14 rows with codes 1 to 14.
                for (int i = 1; Resource.GetString($"Allergenic{i}Designation") != ""; i++)
                {
                    CompanyDatabase.Allergenics.InsertOnSubmit(new DorneTia.Allergenic
                    {
                        Code = i,
                        Designation = Resource.GetString($"Allergenic{i}Designation"),
                        IsActive = true,
                        LastChangeDate = DateTime.Now
                    });
                }
                // All allergens are stored by one SubmitChanges after the loop.
                CompanyDatabase.SubmitChanges();
            }
        }
        #region UPGRADE

        /// <summary>
        /// Split the zip code and location on the entity address, entity contact and entity tables.
        /// </summary>

        [UpgradeMethod(1, 6, 4932)]
        public void Upgrade_1_6_4932(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Holds the ID of the country row whose code matches Portugal's; it stays null when no
            // such row exists.
            int? countryID;
            // Counts rows changed since the last submit, and is reset to 0 before each of the
            // three table passes.
            int changesMade = 0;
          
            /* check if country portugal exists */

            string countryCodePT = CertificationTools.GetCountryCode(CertificationTools.eCertificationCountry.Portugal);
            countryID = null;

            // The country is looked up by the code CertificationTools returns for Portugal; if
            // several rows share that code, the first one's ID is used.
            IQueryable<DorneTia.Country> countryPT = CompanyDatabase.Countries.Where(c => c.Code == countryCodePT);
            if (countryPT.Any())
            {
                countryID = countryPT.First().ID;
            }
            
            // Returning here skips all three passes, so a database without that country keeps its
            // zip codes and locations as they are.
            if (!countryID.HasValue)
            {
                /* no portugal country defined - ignore antil defined */

                return;
            }

            /* update ZipCodes in EntityAddress*/

            string zipCode = "", location = "";
            // The three passes below repeat one pattern for EntityAddresses, EntityContacts and
            // Entities, each filtered to Portugal's country ID.
            foreach (var entityAddress in CompanyDatabase.EntityAddresses.Where( e => e.CountryID == countryID))
            {
                // A row is changed only when its Location is null or empty and SplitZipCode
                // succeeds on its zip code. Rows that already have a location keep their values,
                // and once a split has filled Location, a later run skips that row.
                if (String.IsNullOrEmpty(entityAddress.Location) && Global.SplitZipCode(countryCodePT, entityAddress.ZipCode, out zipCode, out location))
                {
                    entityAddress.ZipCode = zipCode;
                    entityAddress.Location = location;

                    changesMade++;
                    // Changes are flushed in batches: a submit happens when the counter reaches
                    // 1001, and the counter then restarts at 0. For example, 2,500 changed rows
                    // are written as 1,001, 1,001 and a final 498.
                    if (changesMade > 1000)
                    {
                        CompanyDatabase.SubmitChanges();
                        changesMade = 0;
                    }
                }
            }

            // Writes the rest of the last batch, and is skipped when the count is 0, as when no
            // row qualified or the last change triggered a batch submit.
            if (changesMade > 0)
            {
                CompanyDatabase.SubmitChanges();
            }

            /* update ZipCodes in EntityContact */

            zipCode = ""; location = "";
            changesMade = 0;
            // Same rule and batching as the address pass, applied to EntityContacts; the counter
            // was reset, so batches never carry over between tables.
            foreach (var entityContact in CompanyDatabase.EntityContacts.Where(e => e.CountryID == countryID))
            {
                if (String.IsNullOrEmpty(entityContact.Location) && Global.SplitZipCode(countryCodePT, entityContact.ZipCode, out zipCode, out location))
                {
                    entityContact.ZipCode = zipCode;
                    entityContact.Location = location;

                    changesMade++;
                    if (changesMade > 1000)
                    {
                        CompanyDatabase.SubmitChanges();
                        changesMade = 0;
                    }
                }
            }

            if (changesMade > 0)
            {
                CompanyDatabase.SubmitChanges();
            }

            /* update ZipCodes in Entity */

            zipCode = ""; location = "";
            changesMade = 0;
            // Same pass for Entities; each earlier table's changes are already submitted before
            // these rows are read.
            foreach (var entity in CompanyDatabase.Entities.Where(e => e.CountryID == countryID))
            {
                if (String.IsNullOrEmpty(entity.Location) && Global.SplitZipCode(countryCodePT, entity.ZipCode, out zipCode, out location))
                {
                    entity.ZipCode = zipCode;
                    entity.Location = location;

                    changesMade++;
                    if (changesMade > 1000)
                    {
                        CompanyDatabase.SubmitChanges();
                        changesMade = 0;
                    }
                }
            }

            if (changesMade > 0)
            {
                CompanyDatabase.SubmitChanges();
            }

        }
        #endregion

    }

}
