/*
 * Migrates the company database through a series of upgrade steps, each in its own method marked
 * with UpgradeMethodAttribute. Every step edits rows through CompanyDatabase and commits them with
 * SubmitChanges. The steps backfill SAFTCode on document types, seed menu templates, encrypt
 * personal contact fields and set GDPR defaults. They also split document removal permissions into
 * per-day options through CopyAccess and fill new configuration columns from existing data. Most
 * steps select only rows whose target column is still empty or null, so a repeated step leaves
 * migrated rows alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

namespace Web
{
    public partial class DatabaseTools
    {
        // 18.6249 - US - Saft (North America) 2.11.2021

        [UpgradeMethodAttribute(1, 18, 6249)]
        public void Upgrade_1_18_6249(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Runs only when the company's certification country uses SAFT codes. Each block
            // commits before the next one queries, so later selections see the codes that earlier
            // blocks wrote.
            if (CertificationTools.HasSAFT(CompanyCertificationCountry))
            {
                // Customer order document types with an empty code get "NE". Once they are no
                // longer empty, the service zone step below will not recode them, even if a zone
                // bills with them.
                IEnumerable<DocumentType> DocumentTypeDefs = CompanyDatabase.DocumentTypes.Where(dc => dc.EntityType == (byte)eEntityType.Customer &&
                    dc.TransactionType == (byte)eTransactionType.Order && dc.SAFTCode == "");
                foreach (DocumentType Def in DocumentTypeDefs)
                {
                    Def.SAFTCode = "NE";
                }
                CompanyDatabase.SubmitChanges();

                // Customer budgeting types with an empty code get "OR", under the same ordering
                // rule as the order types above.
                DocumentTypeDefs = CompanyDatabase.DocumentTypes.Where(dc => dc.EntityType == (byte)eEntityType.Customer && dc.TransactionType == (byte)eTransactionType.Budgeting && dc.SAFTCode == "");
                foreach (DocumentType Def in DocumentTypeDefs)
                {
                    Def.SAFTCode = "OR";
                }
                CompanyDatabase.SubmitChanges();

                // Joins document types to the service zones that bill with them, keeping types
                // whose code is still empty or "DC". A type used by several zones appears once per
                // zone, which only repeats the same assignment.
                var DocumentTypeServiceZones = from dc in CompanyDatabase.DocumentTypes
                                               join sz in CompanyDatabase.ServiceZones on dc.ID equals sz.BillDocumentTypeID
                                               where dc.SAFTCode == "" || dc.SAFTCode == "DC"
                                               select new { dc, sz };
                // This step runs before the "DC" step below, so a "DC" type used for billing ends
                // as "CM" rather than "OU".
                foreach (DocumentType Def in (from ddtsz in DocumentTypeServiceZones select ddtsz.dc))
                {
                    Def.SAFTCode = "CM";
                }
                CompanyDatabase.SubmitChanges();

                // Any "DC" code still left at this point belongs to a type that no service zone
                // bills with, and it becomes "OU".
                DocumentTypeDefs = CompanyDatabase.DocumentTypes.Where(dt => dt.SAFTCode == "DC");
                foreach (DocumentType Def in DocumentTypeDefs)
                {
                    Def.SAFTCode = "OU";
                }
                CompanyDatabase.SubmitChanges();
            }
        }

        // 21.6653 - US - 1150DEV-113 - ÁREA CONFIGURAÇÕES - CRIAÇÃO DE SUB MÓDULO CARDÁPIOS DE VENDAS / Menu_Templates - 26.08.2022

        [UpgradeMethodAttribute(1, 21, 6653)]
        public void Upgrade_1_21_6653(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Seeds the three templates only when the table is empty, so a rerun adds no
            // duplicates. Designations come from Resource, and the inserts stay queued on the
            // context until it is next submitted.
            if (!CompanyDatabase.MenuTemplates.Any())
            {
                CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate() { Designation = Resource.GetString("MenuTemplateA4DailyMenuForBlankPaper"), Filename = "A4DailyMenuForBlankPaper.rpx", IsActive = true, UsableOnDaily = true, UsableOnWeekly = false });
                CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate() { Designation = Resource.GetString("MenuTemplateA4WeeklyMenuForBlankPaper"), Filename = "A4WeeklyMenuForBlankPaper.rpx", IsActive = true, UsableOnDaily = false, UsableOnWeekly = true });
                CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate() { Designation = Resource.GetString("MenuTemplateA4DailyMenuWithPricesForBlankPaper"), Filename = "A4DailyMenuWithPricesForBlankPaper.rpx", IsActive = true, UsableOnDaily = true, UsableOnWeekly = false });
            }
        }

        // 22.6703 - US - 1150DEV-125: Implementar GDPR - 18.11.2022

        [UpgradeMethodAttribute(1, 22, 6703)]
        public void Upgrade_1_22_6703(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Set only when at least one user account is converted in this run. The IP encryption
            // and access rules further down depend on it, so a rerun that finds no plain-text
            // accounts does not encrypt log rows a second time.
            bool CompanyAccountsChanged = false;
            // Counts entities so changes are committed in batches. The modulo test is true at 0,
            // 1000, 2000 and so on, so with 2,500 rows commits happen after rows 1, 1001 and 2001,
            // and the SubmitChanges after the loop writes the rest.
            int CommitMaxIndex = 0;

            // An empty PhoneSearch marks an entity whose personal fields are still plain text.
            // Each such row gets its address, contact and web fields encrypted with
            // GenericEncryptWithKey.
            IEnumerable<Entity> EntityDefs = CompanyDatabase.Entities.Where(e => e.PhoneSearch == "");
            foreach (Entity EntityDef in EntityDefs)
            {
                EntityDef.Address = Encryption.GenericEncryptWithKey(EntityDef.Address);
                EntityDef.ZipCode = Encryption.GenericEncryptWithKey(EntityDef.ZipCode);
                EntityDef.Location = Encryption.GenericEncryptWithKey(EntityDef.Location);
                // PhoneSearch is the one-way value of the plain phone number. It must be computed
                // before Phone is overwritten with its encrypted form; swapping these two lines
                // would hash the ciphertext instead.
                EntityDef.PhoneSearch = Encryption.SimpleEncryptOneWay(EntityDef.Phone);
                EntityDef.Phone = Encryption.GenericEncryptWithKey(EntityDef.Phone);
                EntityDef.Fax = Encryption.GenericEncryptWithKey(EntityDef.Fax);
                EntityDef.MobilePhone = Encryption.GenericEncryptWithKey(EntityDef.MobilePhone);
                EntityDef.Email = Encryption.GenericEncryptWithKey(EntityDef.Email);
                EntityDef.WebPage = Encryption.GenericEncryptWithKey(EntityDef.WebPage);
                // Converted entities get personal-data access that expires 365 days after the day
                // the upgrade runs.
                EntityDef.GDPRAllowAccessToPersonalInformation = true;
                EntityDef.GDPRPersonalInformationAccessExpirationDate = DateTime.Today.AddDays(365);

                if ((CommitMaxIndex % 1000) == 0)
                {
                    CompanyDatabase.SubmitChanges();
                }
                CommitMaxIndex++;
            }
            CompanyDatabase.SubmitChanges();

            // Addresses, contacts, sales persons and user accounts follow the same pattern as
            // entities: PhoneSearch is taken from the plain phone before the phone is encrypted.
            // Each of these loops commits only once, at its end.
            IEnumerable<EntityAddress> EntityAddressDefs = CompanyDatabase.EntityAddresses.Where(ea => ea.PhoneSearch == "");
            foreach (EntityAddress EntityAddressDef in EntityAddressDefs)
            {
                EntityAddressDef.Address = Encryption.GenericEncryptWithKey(EntityAddressDef.Address);
                EntityAddressDef.ZipCode = Encryption.GenericEncryptWithKey(EntityAddressDef.ZipCode);
                EntityAddressDef.PhoneSearch = Encryption.SimpleEncryptOneWay(EntityAddressDef.Phone);
                EntityAddressDef.Phone = Encryption.GenericEncryptWithKey(EntityAddressDef.Phone);
                EntityAddressDef.Fax = Encryption.GenericEncryptWithKey(EntityAddressDef.Fax);
                EntityAddressDef.Location = Encryption.GenericEncryptWithKey(EntityAddressDef.Location);
            }
            CompanyDatabase.SubmitChanges();

            IEnumerable<EntityContact> EntityContactDefs = CompanyDatabase.EntityContacts.Where(ec => ec.PhoneSearch == "");
            foreach (EntityContact EntityContactDef in EntityContactDefs)
            {
                EntityContactDef.Address = Encryption.GenericEncryptWithKey(EntityContactDef.Address);
                EntityContactDef.ZipCode = Encryption.GenericEncryptWithKey(EntityContactDef.ZipCode);
                EntityContactDef.PhoneSearch = Encryption.SimpleEncryptOneWay(EntityContactDef.Phone);
                EntityContactDef.Phone = Encryption.GenericEncryptWithKey(EntityContactDef.Phone);
                EntityContactDef.Fax = Encryption.GenericEncryptWithKey(EntityContactDef.Fax);
                EntityContactDef.MobilePhone = Encryption.GenericEncryptWithKey(EntityContactDef.MobilePhone);
                EntityContactDef.Email = Encryption.GenericEncryptWithKey(EntityContactDef.Email);
                EntityContactDef.Location = Encryption.GenericEncryptWithKey(EntityContactDef.Location);
                // Contacts, like entities, get GDPR access for 365 days. Addresses and sales
                // persons get no GDPR fields.
                EntityContactDef.GDPRAllowAccessToPersonalInformation = true;
                EntityContactDef.GDPRPersonalInformationAccessExpirationDate = DateTime.Today.AddDays(365);
            }
            CompanyDatabase.SubmitChanges();

            IEnumerable<SalesPerson> SalesPersonDefs = CompanyDatabase.SalesPersons.Where(e => e.PhoneSearch == "");
            foreach (SalesPerson SalesPersonDef in SalesPersonDefs)
            {
                SalesPersonDef.Address = Encryption.GenericEncryptWithKey(SalesPersonDef.Address);
                SalesPersonDef.ZipCode = Encryption.GenericEncryptWithKey(SalesPersonDef.ZipCode);
                SalesPersonDef.PhoneSearch = Encryption.SimpleEncryptOneWay(SalesPersonDef.Phone);
                SalesPersonDef.Phone = Encryption.GenericEncryptWithKey(SalesPersonDef.Phone);
                SalesPersonDef.Fax = Encryption.GenericEncryptWithKey(SalesPersonDef.Fax);
                SalesPersonDef.Mobile = Encryption.GenericEncryptWithKey(SalesPersonDef.Mobile);
                SalesPersonDef.Email = Encryption.GenericEncryptWithKey(SalesPersonDef.Email);
            }
            CompanyDatabase.SubmitChanges();

            IEnumerable<UserAccount> UserAccountDefs = CompanyDatabase.UserAccounts.Where(e => e.PhoneSearch == "");
            foreach (UserAccount UserAccountDef in UserAccountDefs)
            {
                UserAccountDef.Email = Encryption.GenericEncryptWithKey(UserAccountDef.Email);
                UserAccountDef.PhoneSearch = Encryption.SimpleEncryptOneWay(UserAccountDef.Phone);
                UserAccountDef.Phone = Encryption.GenericEncryptWithKey(UserAccountDef.Phone);
                UserAccountDef.LastLoginIP = Encryption.GenericEncryptWithKey(UserAccountDef.LastLoginIP);
                // Set inside the loop, so it becomes true only if the filter returned at least one
                // account.
                CompanyAccountsChanged = true;
            }
            CompanyDatabase.SubmitChanges();

            if (CompanyAccountsChanged)
            {
                // Every active login and access log IP is encrypted with no filter, which is why
                // this block runs only under the accounts flag.
                foreach (ActiveLogin ActiveLoginDef in CompanyDatabase.ActiveLogins)
                {
                    ActiveLoginDef.IPAddress = Encryption.GenericEncryptWithKey(ActiveLoginDef.IPAddress);
                }
                CompanyDatabase.SubmitChanges();

                foreach (UserAccountAccessLog AccessLogDef in CompanyDatabase.UserAccountAccessLogs)
                {
                    AccessLogDef.IPAddress = Encryption.GenericEncryptWithKey(AccessLogDef.IPAddress);
                }
                CompanyDatabase.SubmitChanges();

                // Groups with a moduleMain/fileEntity access row whose CanRead is false lose
                // personal-information access. A group with several such rows is returned more
                // than once, which just sets the same value again.
                var UserGroupAccessDefs = from uga in CompanyDatabase.UserGroupAccesses
                                          join ug in CompanyDatabase.UserGroups on uga.UserGroupID equals ug.ID
                                          where uga.ModuleID == "moduleMain" && uga.OptionID == "fileEntity" && !uga.CanRead
                                          select ug;
                foreach (UserGroup UserGroupDef in UserGroupAccessDefs)
                {
                    UserGroupDef.GDPRCanAccessPersonalInformation = false;
                }
                CompanyDatabase.SubmitChanges();

                // Active accounts with no password expiration get one 90 days from today. Inactive
                // accounts and those already dated are left unchanged.
                IEnumerable<UserAccount> UserAccountDefs2 = CompanyDatabase.UserAccounts.Where(ua => ua.IsActive && ua.PasswordExpirationDate == null);
                foreach (UserAccount UserAccountDef in UserAccountDefs2)
                {
                    UserAccountDef.PasswordExpirationDate = DateTime.Today.AddDays(90);
                }
                CompanyDatabase.SubmitChanges();

                // Outside Portugal, GDPR is switched off in the first general configuration row,
                // if one exists. This happens after the data above has already been encrypted.
                if (CompanyCertificationCountry != CertificationTools.eCertificationCountry.Portugal)
                {
                    GeneralConfiguration GeneralConfigurationDef = CompanyDatabase.GeneralConfigurations.FirstOrDefault();
                    if (GeneralConfigurationDef != null)
                    {
                        GeneralConfigurationDef.ApplyGDPR = false;
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            // SingleOrDefault yields null when there is no accounting interface and throws if
            // there is more than one. With exactly one, document types lacking a daily code get
            // the purchases code for supplier types and the sales code for every other entity
            // type.
            AccountingInterface AccountingInterfaceDef = CompanyDatabase.AccountingInterfaces.SingleOrDefault();
            if (AccountingInterfaceDef != null)
            {
                IEnumerable<DocumentType> DocumentTypeDefs = CompanyDatabase.DocumentTypes.Where(dt => dt.AccountingDailyCode == null);
                foreach (DocumentType Def in DocumentTypeDefs)
                {
                    if (Def.EntityType == (byte)eEntityType.Supplier)
                    {
                        Def.AccountingDailyCode = AccountingInterfaceDef.DailyCodePurchases;
                    }
                    else
                    {
                        Def.AccountingDailyCode = AccountingInterfaceDef.DailyCodeSales;
                    }
                }
                CompanyDatabase.SubmitChanges();
            }
        }

        // 23.7067 US 1150DEV-144: IMPLEMENTAR GESTOR MULTIBANCO ADYEN (2) 24.3.2023

        [UpgradeMethodAttribute(1, 23, 7067)]
        public void Upgrade_1_23_7067(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Returns early when there is no company database or no general configuration row.
            // SingleOrDefault here throws if the configuration table holds more than one row.
            if (CompanyDatabase == null) return;

            GeneralConfiguration GeneralConfigurationDef = CompanyDatabase.GeneralConfigurations.SingleOrDefault();

            if (GeneralConfigurationDef == null) return;

            // Password and blocking defaults are written only while GDPR is on. Groups without an
            // expiration period get 90 days, and accounts without a blocking date are blocked 365
            // days from today.
            if (GeneralConfigurationDef.ApplyGDPR)
            {
                // 1150DEV-127: ÁREA CONFIGURAÇÕES – PASSWORD UTILIZADORES – 18.4.2023

                IEnumerable<UserGroup> UserGroupDefs = CompanyDatabase.UserGroups.Where(ug => ug.PasswordExpirationDays == null);
                foreach (UserGroup Def in UserGroupDefs)
                {
                    Def.PasswordExpirationDays = 90;
                }
                CompanyDatabase.SubmitChanges();

                // 1150DEV-131: ÁREA CONFIGURAÇÕES – BLOQUEIO A ACESSO A PESSOAS SEM ACESSO – 18.4.2023

                IEnumerable<UserAccount> UserAccountDefs = CompanyDatabase.UserAccounts.Where(ua => ua.AccessBlockingDate == null);
                foreach (UserAccount Def in UserAccountDefs)
                {
                    Def.AccessBlockingDate = DateTime.Today.AddDays(365);
                }
                CompanyDatabase.SubmitChanges();
            }

            // 1150DEV-133: ÁREA CONFIGURAÇÕES – RECONSOLIDAÇÃO ACESSOS – 19.4.2023

            GeneralConfigurationDef.StartupOperationFlags |= (int)eStartupOperation.ReconsolidateUserAccesses;
            // Commits the ReconsolidateUserAccesses bit OR-ed into StartupOperationFlags just
            // above. The bitwise OR keeps any other pending startup flags set and changes nothing
            // if this bit was already set.
            CompanyDatabase.SubmitChanges();

            // 1150DEV-145: ÁREA CONFIGURAÇÕES – DESDOBRAMENTO DO ACESSO "REMOVER DOCUMENTOS EMITIDOS APENAS DO DIA" – 24.4.2023

            CopyAccess("transactionDocumentsIssueCustomerStandardDocumentRemove", "transactionDocumentsIssueCustomerStandardDocumentRemoveCurrentDay", "transactionDocumentsIssueCustomerStandardDocumentRemovePreviousDays");
            // Like the call above, each call gives both per-day options the permissions of the
            // single remove or cancel option. CopyAccess skips any pair that already exists, so a
            // rerun adds nothing.
            CopyAccess("transactionDocumentsIssueSupplierStandardDocumentRemove", "transactionDocumentsIssueSupplierStandardDocumentRemoveCurrentDay", "transactionDocumentsIssueSupplierStandardDocumentRemovePreviousDays");
            CopyAccess("transactionDocumentsIssueCustomerOrderDocumentRemove", "transactionDocumentsIssueCustomerOrderDocumentRemoveCurrentDay", "transactionDocumentsIssueCustomerOrderDocumentRemovePreviousDays");
            CopyAccess("transactionDocumentsIssueSupplierOrderDocumentRemove", "transactionDocumentsIssueSupplierOrderDocumentRemoveCurrentDay", "transactionDocumentsIssueSupplierOrderDocumentRemovePreviousDays");
            CopyAccess("transactionDocumentsIssueOtherFabricationDocumentRemove", "transactionDocumentsIssueOtherFabricationDocumentRemoveCurrentDay", "transactionDocumentsIssueOtherFabricationDocumentRemovePreviousDays");
            CopyAccess("transactionDocumentsIssueOtherBudgetingDocumentRemove", "transactionDocumentsIssueOtherBudgetingDocumentRemoveCurrentDay", "transactionDocumentsIssueOtherBudgetingDocumentRemovePreviousDays");
            CopyAccess("POStransactionDocumentsIssueCancelDocument", "POStransactionDocumentsIssueCancelDocumentCurrentDay", "POStransactionDocumentsIssueCancelDocumentPreviousDays");

            // 1150DEV-165: ÁREA CONFIGURAÇÕES – DEFAULT MB CARD GATEWAY ADYEN – 22.6.2023

            IEnumerable<TerminalConfiguration> TerminalConfigurationDefs = CompanyDatabase.TerminalConfigurations.Where(tc => tc.CashPaymentManagementSystemAddress == null);
            // Terminals with a null address get Global.CashPaymentManagementSystemDefaultAddress.
            // A terminal that already has an address, even an empty string, keeps it.
            foreach (TerminalConfiguration Def in TerminalConfigurationDefs)
            {
                Def.CashPaymentManagementSystemAddress = Global.CashPaymentManagementSystemDefaultAddress;
            }
            CompanyDatabase.SubmitChanges();

            // 1150DEV-168: ÁREA CONFIGURAÇÕES – NOVO CAMPO DOSES COMPOSIÇÃO DE FATOS – 30.6.2023

            IEnumerable<DorneTia.Article> ArticleDefs = CompanyDatabase.Articles.Where(a => a.ArticleType == (byte)eArticleType.Composition && a.CompositionDoses == null);
            foreach (DorneTia.Article Def in ArticleDefs)
            {
                // Only composition articles without a doses value are filled, by copying
                // MinimumDoses converted to double.
                Def.CompositionDoses = (double)Def.MinimumDoses;
            }
            CompanyDatabase.SubmitChanges();

            // 1150DEV-171: ÁREA CONFIGURAÇÕES – NÍVEIS MÁXIMOS PARA SUB FAMÍLIAS – 11.7.2023

            if (!GeneralConfigurationDef.MaximumSubFamilyLevel.HasValue)
            {
                // Reached only when no level is configured, so a set value is never overwritten.
                // The level starts at 2 and drops by one per missing tier: sub-sub-families
                // present gives 2, only sub-families gives 1, neither gives 0. Sub-families are
                // checked only when there are no sub-sub-families.
                byte MaximumSubFamilyLevel = 2;

                if (!CompanyDatabase.SubSubFamilies.Any())
                {
                    MaximumSubFamilyLevel--;
                    if (!CompanyDatabase.SubFamilies.Any())
                    {
                        MaximumSubFamilyLevel--;
                    }
                }

                GeneralConfigurationDef.MaximumSubFamilyLevel = MaximumSubFamilyLevel;
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Gives every access row for optionName two copies, one with OptionID newOption1 and one
        /// with newOption2. Each copy keeps the group, document type, module, option type, payment
        /// type, service zone and all four permission flags. If any row already uses either new
        /// option, nothing is copied, so repeated calls add no duplicates.
        /// </summary>
        private void CopyAccess(string optionName, string newOption1, string newOption2)
        {
            if (!CompanyDatabase.UserGroupAccesses.Any(uga => uga.OptionID == newOption1 || uga.OptionID == newOption2))
            {
                IEnumerable<UserGroupAccess> UserGroupAccessDefs = CompanyDatabase.UserGroupAccesses.Where(uga => uga.OptionID == optionName);
                foreach (UserGroupAccess Def in UserGroupAccessDefs)
                {
                    // Both inserts are queued on the context and written together by the
                    // SubmitChanges after the loop.
                    CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new UserGroupAccess() { UserGroupID = Def.UserGroupID, DocumentTypeID = Def.DocumentTypeID, ModuleID = Def.ModuleID, OptionID = newOption1, OptionType = Def.OptionType, PaymentTypeID = Def.PaymentTypeID, ServiceZoneID = Def.ServiceZoneID, CanRead = Def.CanRead, CanEdit = Def.CanEdit, CanInsert = Def.CanInsert, CanDelete = Def.CanDelete });
                    CompanyDatabase.UserGroupAccesses.InsertOnSubmit(new UserGroupAccess() { UserGroupID = Def.UserGroupID, DocumentTypeID = Def.DocumentTypeID, ModuleID = Def.ModuleID, OptionID = newOption2, OptionType = Def.OptionType, PaymentTypeID = Def.PaymentTypeID, ServiceZoneID = Def.ServiceZoneID, CanRead = Def.CanRead, CanEdit = Def.CanEdit, CanInsert = Def.CanInsert, CanDelete = Def.CanDelete });
                }
                CompanyDatabase.SubmitChanges();
            }
        }

        // 25.7410: 22.7.2023 - 1150DEV-169: ÁREA CONFIGURAÇÕES – "ACTUALIZAÇÃO PREÇO PRODUTOS NRºCONSOLIDAÇÃO" ALTERAÇÃO DE TEXTO E DE TIPOLOGIA

        [UpgradeMethodAttribute(1, 25, 7410)]
        public void Upgrade_1_25_7410(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Fills the new price update type once from the older boolean: true becomes 1 and
            // false becomes 0. A value that is already set is never changed, and a missing
            // database or configuration row skips the step.
            if (CompanyDatabase == null) return;

            GeneralConfiguration GeneralConfigurationDef = CompanyDatabase.GeneralConfigurations.SingleOrDefault();
            if (GeneralConfigurationDef != null)
            {
                if (!GeneralConfigurationDef.CompositionUpdateProductPricesType.HasValue)
                {
                    GeneralConfigurationDef.CompositionUpdateProductPricesType = (byte)(GeneralConfigurationDef.CompositionUpdateProductPrices ? 1 : 0);
                    CompanyDatabase.SubmitChanges();
                }
            }
        }

        // 27.7626: 7.9.2023 - 1150DEV-176: IMPLEMENTAR LEGISLAÇÃO BGAPP

        [UpgradeMethodAttribute(1, 27, 7626)]
        public void Upgrade_1_27_7626(cUpgradeMethod UpgradeMethod, ResourceTools.cResource Resource)
        {
            // Turns off value printing on every document type whose SAFTCode is "GT", with no
            // certification country check. Returns early when there is no company database.
            if (CompanyDatabase == null) return;

            IEnumerable<DocumentType> DocumentTypeDefs = CompanyDatabase.DocumentTypes.Where(dt => dt.SAFTCode == "GT");
            foreach (DocumentType Def in DocumentTypeDefs)
            {
                Def.PrintsValues = false;
            }
            CompanyDatabase.SubmitChanges();
        }
    }
}
