/*
 * Database upgrade steps for one company, each tagged with three version numbers, that change
 * records through the shared CompanyDatabase context and save them with SubmitChanges. The 1.12
 * step fills in the Hash of default document types, but only where a row still matches its default
 * attributes exactly. The 1.14 step does several things: it raises the document retention months
 * to the country minimum, links terminals and preparation centres to printer driver rows, adds
 * webservice access rows for user groups, and corrects application, internal and zone types.
 * CheckPrinterDriver finds or creates the driver row that the 1.14 linking loops store. The 1.16
 * step resets one sale-price visibility value and copies the daily code into separate sales and
 * purchases codes.
 */
using System;
using System.Data.Linq;
using System.Linq;
using static Web.ResourceTools;
using DorneTia;
using static Web.CertificationTools;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Each lookup below requires every listed attribute to match and the Hash to be null or
        /// empty. A default type whose fields were later changed, or that already has a hash, is
        /// left alone. Running the step a second time therefore changes nothing.
        /// </summary>
        [UpgradeMethod(1, 12, 5407)]
        public void Upgrade_1_12_5407(cUpgradeMethod UpgradeMethod, cResource Resource)
        {
            // Some aggregate documents had hash issues
            DocumentType cashAggregateDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType7Designation") && dt.TransactionType == (byte)eTransactionType.Cash && dt.EntityType == (byte)eEntityType.Customer && dt.CurrentAccountTransactionType == "C" && dt.StockTransactionType == "+" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            // FirstOrDefault returns null when no row matches, and that type is then skipped. When
            // several rows match, only the first one returned gets the hash.
            if (cashAggregateDocumentType != null)
                cashAggregateDocumentType.Hash = "jbMHdzKByjRCNEZS9V2kKJ+9MpJAo4F+VaFnWVycwdpAim5fxfu58ykNy0xQakGidKadvz3a55YvVmFOOAElPwqvw4SOa/yydqHYwj6OIeq/hnCM1phVfxWuXTPDA00ysZEgKRUzOvFjrbl/3EM/LdSXS85zxY2pMMkaYguEkPw=";

            // This differs from the previous lookup in its designation key, in
            // CurrentAccountTransactionType "D" and in StockTransactionType "-".
            DocumentType cashBankAggregateDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType8Designation") && dt.TransactionType == (byte)eTransactionType.Cash && dt.EntityType == (byte)eEntityType.Customer && dt.CurrentAccountTransactionType == "D" && dt.StockTransactionType == "-" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (cashBankAggregateDocumentType != null)
                cashBankAggregateDocumentType.Hash = "GENv0Tvv6ebIo+B+/njJQWM/kB4HP0KFwQqt+ENTktSkXfIL0PCLb+/LYEpdSD2RGJ3W0SqvwoXNCzx9s1rssW33wn8w28qgVbWfzUXvpi5+dhJpv/iV2WoR4T/BY/erFs7qmCgLRSopPYWcB7esCghLnGs+nbYCVT0CqtsZlkI=";

            // This is a Receipt transaction type with a Supplier entity. The next lookup matches
            // the same values with a Customer entity instead.
            DocumentType cashReceiptDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType9Designation") && dt.TransactionType == (byte)eTransactionType.Receipt && dt.EntityType == (byte)eEntityType.Supplier && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "+" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (cashReceiptDocumentType != null)
                cashReceiptDocumentType.Hash = "ub9zKQBsWNtJd2QBJSDKuMA6GE/xV4bnNGvo2Sni6ob3o0mmmdPp25BS8p++t/zGg8Yjpm22lnz7Qgax9gtFbuTRxlPmUm7dLDHPJIeN0yxDPWFeGRhHTIC/1dWHMFf0t/Z1MEenwHH5ECJBU5G5Ft968br+SY/i4c8L1CPufRM=";

            DocumentType expensePaymentDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType10Designation") && dt.TransactionType == (byte)eTransactionType.Receipt && dt.EntityType == (byte)eEntityType.Customer && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "+" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (expensePaymentDocumentType != null)
                expensePaymentDocumentType.Hash = "XTlKHI6VuEongP0mb8J36a9I7pmafI16Wcl7HYf3LxiJtABhIbNavZWEDbClugnbpz9nwlBGoGYo77pjCnjX3jXWb1bophufQv1LeA7GnS7DVsqkAdS6EsycK5CXO/jFIk3JHC6n7STNun4xCcuUCD5sBORwyi9FtaRr9NlMQcQ=";

            // The two StockTransactionIN supplier lookups share every value except the designation
            // key and the stock sign: "-" here, "+" in the next one.
            DocumentType billsDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType11Designation") && dt.TransactionType == (byte)eTransactionType.StockTransactionIN && dt.EntityType == (byte)eEntityType.Supplier && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "-" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (billsDocumentType != null)
                billsDocumentType.Hash = "oeiFh7LC+T0Y3f4eDvXaR2+/kei6IerL3AfDuvo3ZxwlwWXe/z3yWt+Ln/KZ32l91L8CMDYQ8CRgNL2Z2aZeMq6qKTYNeJu2lJ35pr9LLE0uB1Kx3zxD9eJ2nJl7YT/EFjbbHJBvyJXXztFTINACAypG5n7Ps2QNOEW+VDAQtBI=";

            DocumentType invoicesDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType12Designation") && dt.TransactionType == (byte)eTransactionType.StockTransactionIN && dt.EntityType == (byte)eEntityType.Supplier && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "+" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (invoicesDocumentType != null)
                invoicesDocumentType.Hash = "a6VbRTF6U8yzKx5fNvrZVlVUt52ZDP8wmyimSPYHSzojf5oY5pzx4z6lM7VRboRwRcn3fEMTU3nedEqZh7HCJPQu5dilZpsM10cLIZ7XWeaCziEsfI/8Wdnn3lC9W4bI/tknAgT0UbW/dqehiPfxZKRuHZsB9SobfJU9x+qVWSI=";

            // The working-document types use EntityType Other. They are told apart only by
            // StockTransactionType.
            DocumentType workSheetsDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType13Designation") && dt.TransactionType == (byte)eTransactionType.WorkingDocument && dt.EntityType == (byte)eEntityType.Other && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "+" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (workSheetsDocumentType != null)
                workSheetsDocumentType.Hash = "TdErAqHi5h/OqjsAYWKPdo0JaMhF/W/Ieky6fg80JQ93ekgmuApu8/C6vqcKMoQQ9uSwxWRAYwBIYmsUq/RCa5Y4A+KJMkgt0aP1UDWHI6fRxjmDXNxAkUnPXPdn7085EE/MSOOSsXKil5cFStSyeTN4YKJau6ZzWn5zZ9TaOEo=";

            DocumentType sheetsDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType14Designation") && dt.TransactionType == (byte)eTransactionType.WorkingDocument && dt.EntityType == (byte)eEntityType.Other && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "-" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (sheetsDocumentType != null)
                sheetsDocumentType.Hash = "nZQGF7e0L0qfDleahYdhGex6FmxdJWe8MsCoIu7CX+/XSiKMaJGC6a4TM5sqoj5BuPDlx+Yz9jrC2aMWvZGf/L6w44x0txgVRy6cB7V3w246PQQemw7eSTzgraNjV20Qw0Y0qSdGPE/z1PphevJbnDO6JHaMkMNDbuuQ0qyd4UA=";

            // This is the only lookup in the step that requires InternalConsumption to be true.
            DocumentType billOfLadingDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType15Designation") && dt.TransactionType == (byte)eTransactionType.Cash && dt.EntityType == (byte)eEntityType.Supplier && dt.CurrentAccountTransactionType == "N" && dt.StockTransactionType == "-" && dt.PricesIncludeTax == false && dt.InternalConsumption == true && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (billOfLadingDocumentType != null)
                billOfLadingDocumentType.Hash = "e1OqzbtfeQmXBxBj+d4lIXz570rgNht/m0PSed9ZcKftZRpC2LCDHkRWORE4PBVYk8tEOKs+9kAuDpfGBBa3w7U1nd9sDSCj236ssNuHUiHE+Ci6VM6GctRa8Q83qbsmvgRomYhhwJpBsJDl77zfUSbZCdOyv3liFawhAn84a3E=";

            // The stock sign "=" sets this lookup apart from the other Cash customer types above.
            DocumentType cancelCashTicketDocumentType = CompanyDatabase.DocumentTypes.Where(dt => dt.Designation == Resource.GetString("DefaultDocumentType16Designation") && dt.TransactionType == (byte)eTransactionType.Cash && dt.EntityType == (byte)eEntityType.Customer && dt.CurrentAccountTransactionType == "D" && dt.StockTransactionType == "=" && dt.PricesIncludeTax == false && dt.InternalConsumption == false && dt.UseTemporaryNumbering == true && dt.SAFTCode == "" && (dt.Hash == null || dt.Hash == "")).FirstOrDefault();
            if (cancelCashTicketDocumentType != null)
                cancelCashTicketDocumentType.Hash = "OWGtQJHdejZbpskd3/nIsV3idb4ZwgHJbXuNH97LrbOq62UePuoyjLMuKi71maROgIbEhFP+WQ6fnYgwJCv9fbnDs5SGGJI6LCg459pKhbYOr/aAHQAUoAXDPOP26Cn1ypCEBmOPagYlW4lK71yrj0ah6ANkCFCawELBgeInnhk=";

            // One SubmitChanges saves all hash assignments from this step together; nothing is
            // written before this call.
            CompanyDatabase.SubmitChanges();
        }

        [UpgradeMethod(1, 14, 5581)]
        public void Upgrade_1_14_5581(cUpgradeMethod UpgradeMethod, cResource Resource)
        {
            // SingleOrDefault gives null when the table is empty, which skips the retention check,
            // and throws if there is more than one row.
            GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.SingleOrDefault();

            // A value of 0 is not raised; only positive values below the minimum are. For example,
            // a minimum of 120 and a setting of 24 becomes 120, while a setting of 0 stays 0.
            if (generalConfiguration != null && CertificationTools.HasSAFT(this.CompanyCertificationCountry) && generalConfiguration.MonthsToKeepDocuments > 0)
            {
                short minimumMonths = CertificationTools.GetMinimumMonthsToKeepDocuments(this.CompanyCertificationCountry);

                if (generalConfiguration.MonthsToKeepDocuments < minimumMonths)
                {
                    generalConfiguration.MonthsToKeepDocuments = minimumMonths;
                    CompanyDatabase.SubmitChanges();
                }
            }

            // This runs before the linking loops, so any driver rows it has saved can already be
            // matched by CheckPrinterDriver.
            PrinterDriversDefaults();

            // The empty catch ends the loop at the first exception. Terminals linked before that
            // point keep their link, because each one is saved individually.
            try
            {
                int printerID = 0;

              //Link TerminalConfigurations with printers
              foreach (TerminalConfiguration terminal in CompanyDatabase.TerminalConfigurations.Where(tc => tc.PrinterDriverID == null && tc.PrinterPOS != null && tc.PrinterPOS.Length > 0))
                {
                    // Terminals pass their report template width, so width is part of the match.
                    // Terminals with identical settings end up sharing one driver row.
                    printerID = this.CheckPrinterDriver(terminal.PrinterPOS, terminal.POSPrintInRawMode, terminal.POSPrinterSkipLines, terminal.POSPrinterPaperCutSequence, terminal.POSReportTemplateWidth);
                    terminal.PrinterDriverID = printerID;
                    // CheckPrinterDriver has already saved any new driver; this call saves the
                    // terminal's PrinterDriverID link.
                    CompanyDatabase.SubmitChanges();
                }
            }
            catch { }

            try
            {
                int printerID = 0;

              //Link Preparations with printers
                foreach (PreparationCenter preparationCenter in CompanyDatabase.PreparationCenters.Where(pc => pc.PrinterDriverID == null && pc.Printer != null && pc.Printer.Length > 0))
                {
                    // No width is passed here, so the match ignores ReportTemplateWidth, and any
                    // driver created for a preparation centre gets a width of 0.
                    printerID = this.CheckPrinterDriver(preparationCenter.Printer, preparationCenter.PrintInRawMode, preparationCenter.PrinterSkipLines, preparationCenter.PrinterPaperCutSequence);
                    preparationCenter.PrinterDriverID = printerID;
                    CompanyDatabase.SubmitChanges();
                }

            }
            catch { }

            
            //Add user permissions for basic CRUD webservice methods permissions if missing
            foreach (UserGroup userGroup in CompanyDatabase.UserGroups.Where(ug => ug.Type == 1 && (!ug.WSCanCreateArticles || !ug.WSCanCreateDocuments || !ug.WSCanCreateEntities)))
            {
                // A group that already has any OptionType 1 access row is skipped completely, even
                // when some of its three flags are false. Otherwise, one row is added for each
                // flag that is false.
                if (!CompanyDatabase.UserGroupAccesses.Where(uga => uga.UserGroupID == userGroup.ID && uga.OptionType == 1).Any())
                {
                    if (!userGroup.WSCanCreateArticles)
                    {
                        // OptionID holds the enum's integer value as a string. Each added row
                        // denies read but allows edit, insert and delete.
                        CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new UserGroupAccess() { UserGroupID = userGroup.ID, OptionType = 1, OptionID = ((int)eWebserviceMethod.CreateArticles).ToString(), ModuleID = "moduleWebserviceMethods", CanRead = false, CanEdit=true, CanInsert=true, CanDelete=true });
                    }

                    if (!userGroup.WSCanCreateDocuments)
                    {
                        CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new UserGroupAccess() { UserGroupID = userGroup.ID, OptionType = 1, OptionID = ((int)eWebserviceMethod.CreateDocument).ToString(), ModuleID = "moduleWebserviceMethods", CanRead = false, CanEdit = true, CanInsert = true, CanDelete = true });
                    }

                    if (!userGroup.WSCanCreateEntities)
                    {
                        CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new UserGroupAccess() { UserGroupID = userGroup.ID, OptionType = 1, OptionID = ((int)eWebserviceMethod.CreateEntity).ToString(), ModuleID = "moduleWebserviceMethods" , CanRead = false, CanEdit = true, CanInsert = true, CanDelete = true });
                    }

                    // Saving once per group writes that group's new access rows together.
                    CompanyDatabase.SubmitChanges();
                }
            }

            IQueryable<DocumentType> documentTypes = CompanyDatabase.DocumentTypes.Where(dt => dt.InternalConsumption && dt.ApplicationType == (byte)eDocumentTypeApplicationType.Standard);

            // The Any check avoids a SubmitChanges call when nothing matches. The query then runs
            // again in the foreach.
            if(documentTypes.Any())
            {
                foreach(DocumentType documentType in documentTypes)
                {
                    documentType.ApplicationType = (byte)eDocumentTypeApplicationType.InternalConsumption;
                }

                CompanyDatabase.SubmitChanges();
            }

            // Headers flagged IsReceipt but carrying another InternalType are set to Receipt, so
            // the flag and the type agree afterwards.
            foreach (DocumentHeader documentHeader in CompanyDatabase.DocumentHeaders.Where(dh => dh.IsReceipt && dh.InternalType != (byte)eDocumentInternalType.Receipt))
            {
                documentHeader.InternalType = (byte)eDocumentInternalType.Receipt;
            }

            // This is called even when the loop changed nothing; SubmitChanges then has no pending
            // changes to write.
            CompanyDatabase.SubmitChanges();

            // Rows with no Type default to ServiceZone; rows that already have a value are not
            // touched.
            foreach (ServiceZoneArticle serviceZoneArticle in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == null))
            {
                serviceZoneArticle.Type = (byte)ServiceZoneArticle.eType.ServiceZone;
            }

            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Returns the ID of an active driver with the same raw mode, skip lines and paper cut
        /// sequence and with every on/off formatting sequence null or empty. If there is none, a
        /// new driver row is created under a unique designation.
        /// </summary>
        private int CheckPrinterDriver(string originalPrinterDriverDesignation, bool POSPrintInRawMode, byte POSPrinterSkipLines, string POSPrinterPaperCutSequence, int? POSReportTemplateWidth = null)
        {
            PrinterDriver printer;
            IQueryable<PrinterDriver> printers = this.CompanyDatabase.PrinterDrivers.Where(pd => pd.IsActive && pd.PrintInRawMode == POSPrintInRawMode && pd.SkipLines == POSPrinterSkipLines && pd.PaperCut == POSPrinterPaperCutSequence && (pd.BoldOff == null || pd.BoldOff == "")
                                                                                                     && (pd.BoldOn == null || pd.BoldOn == "") && (pd.CustomFormatOff == null || pd.CustomFormatOff == "") && (pd.CustomFormatOn == null || pd.CustomFormatOn == "") && (pd.DoubleHeightOff == null || pd.DoubleHeightOff == "") && (pd.DoubleHeightOn == null || pd.DoubleHeightOn == "") && (pd.DoubleWidthOff == null || pd.DoubleWidthOff == "")
                                                                                                     && (pd.DoubleWidthOn == null || pd.DoubleWidthOn == "") && (pd.ItalicOff == null || pd.ItalicOff == "") && (pd.ItalicOn == null || pd.ItalicOn == "") && (pd.ReverseOff == null || pd.ReverseOff == "") && (pd.ReverseOn == null || pd.ReverseOn == "") && (pd.SmoothOff == null || pd.SmoothOff == "") && (pd.SmoothOn == null || pd.SmoothOn == "")
                                                                                                     && (pd.StrikeoutOff == null || pd.StrikeoutOff == "") && (pd.StrikeoutOn == null || pd.StrikeoutOn == "") && (pd.UnderlineOff == null || pd.UnderlineOff == "") && (pd.UnderlineOn == null || pd.UnderlineOn == ""));

            // A null width adds no width filter, so a matching driver of any width is accepted.
            if (POSReportTemplateWidth != null)
            {
                printers = printers.Where(pd => pd.ReportTemplateWidth == POSReportTemplateWidth);
            }

            if (printers.Any())
            {
                // The query has no ordering, so when several drivers match, the one returned is
                // whichever row the database yields first.
                printer = printers.First();
            }
            else
            {
                // The cut happens before any suffix is added. A 45-character name that needs "
                // (1)" therefore becomes 49 characters.
                if (originalPrinterDriverDesignation.Length > 45)
                {
                    //If printer designation is too long crop it!
                    originalPrinterDriverDesignation = originalPrinterDriverDesignation.Substring(0, 45);
                }

                string printerDriverDesignation = originalPrinterDriverDesignation;
                int printerIndex = 0;

                // Each pass asks the database again, so only saved designations count. If "Bar"
                // and "Bar (1)" both exist, the result is "Bar (2)". The suffix is always added to
                // the cropped original, never stacked on an earlier suffix.
                while (this.CompanyDatabase.PrinterDrivers.Where(pd => pd.Designation == printerDriverDesignation).Any())
                {
                    printerIndex++;
                    printerDriverDesignation = string.Format("{0} ({1})", originalPrinterDriverDesignation, printerIndex);
                }
                // No formatting sequences are assigned here, and a null width is stored as 0.
                printer = new PrinterDriver()
                {
                    Designation = printerDriverDesignation,
                    IsActive = true,
                    PrintInRawMode = POSPrintInRawMode,
                    SkipLines = POSPrinterSkipLines,
                    PaperCut = POSPrinterPaperCutSequence,
                    ReportTemplateWidth = POSReportTemplateWidth == null ? (int)0 : (int)POSReportTemplateWidth
                };

                this.CompanyDatabase.PrinterDrivers.InsertOnSubmit(printer);

                // Saving before the return ensures the ID read below belongs to the newly stored
                // row. It also means later calls in the same loop will find this driver.
                CompanyDatabase.SubmitChanges();
            }

            return printer.ID;
        }

        [UpgradeMethod(1, 16, 5983)]
        public void Upgrade_1_16_5983(cUpgradeMethod UpgradeMethod, cResource Resource)
        {
            // Only the value 5 is reset to 0; every other ArticleVisibleSalePrices value is kept.
            IQueryable<VisualInterface> visualInterfaces = CompanyDatabase.VisualInterfaces.Where(vi => vi.ArticleVisibleSalePrices == 5);

            foreach (VisualInterface vi in visualInterfaces)
            {
                vi.ArticleVisibleSalePrices = 0;
            }

            CompanyDatabase.SubmitChanges();

            // SingleOrDefault gives null for an empty table, which skips the code copy, and throws
            // if there is more than one row.
            AccountingInterface ai = CompanyDatabase.AccountingInterfaces.SingleOrDefault();

            if (ai != null)
            {
                // Only empty codes are filled from DailyCode, so codes already set separately
                // survive the upgrade. For example, with DailyCode "10", an empty sales code and
                // purchases code "20", the result is sales "10" and purchases "20".
                if (string.IsNullOrEmpty(ai.DailyCodeSales))
                {
                    ai.DailyCodeSales = ai.DailyCode;
                }

                if (string.IsNullOrEmpty(ai.DailyCodePurchases))
                {
                    ai.DailyCodePurchases = ai.DailyCode;
                }

                CompanyDatabase.SubmitChanges();
            }
        }
    }
}
