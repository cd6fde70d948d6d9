using System.Collections.Generic;
using System.Linq;

namespace Web.MFiles
{
    /// <summary>
    /// Accounting interface export page. The accounts of the document types, the family groups
    /// and the accounts of each document type and family group are edited in session copies
    /// ("AccountingInterfaceExportDocumentTypes", "AccountingInterfaceExportFamilyGroup" and
    /// "AccountingInterfaceExportDocumentTypesFamilyGroup"), shared with the account, family group
    /// and import windows.
    /// </summary>
    public partial class AccountingInterfaceExport : WebUIBasePage
    {
        /// <summary>
        /// What the import window copies: the accounts of a document type, or those of its family
        /// groups.
        /// </summary>
        public enum eImportType : byte
        {
            DocumentType = 0,
            DocumentTypeFamilyGroup = 1
        }

        /// <summary>
        /// True for the value types computed from one tax rate, which need the tax and rate of the
        /// account.
        /// </summary>
        public static bool IsTaxVisibleForValueType(eAccountingInterfaceValueType valueType)
        {
            switch (valueType)
            {
                case eAccountingInterfaceValueType.TotalWithoutTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.TotalTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateIncluded:
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateExcluded:
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalAppliedTaxesAndDetailsAppliedTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxesFromSpecifiedTaxRate:
                case eAccountingInterfaceValueType.TotalCalculatedTaxesFromSpecifiedTaxRate:
                    return true;
                default:
                    return false;
            }
        }

        #region Document types

        /// <summary>
        /// One account line of a document type. A deleted account stays in the list, marked, so
        /// the save can remove its stored row.
        /// </summary>
        public class cDocumentTypeAccount
        {
            public int ID;
            public string Account;
            public string AccountReflected;
            public string TransactionInformation;
            public string CurrentAccountTransactionType;
            public eAccountingInterfaceValueType ValueType;
            public int? TaxFeeRateID;
            public int? PaymentTypeID;
            public string TaxClass;
            public string TaxClassReverted;
            public byte DepartmentCode;
            public bool? ExportEntity;
            public bool? ExportEntityType;
            public bool Changed;
            public bool Deleted;

            /// <summary>
            /// True when both lines hold the same account definition.
            /// </summary>
            public bool SameAs(cDocumentTypeAccount other)
            {
                return Account == other.Account && AccountReflected == other.AccountReflected && TransactionInformation == other.TransactionInformation
                    && CurrentAccountTransactionType == other.CurrentAccountTransactionType && ValueType == other.ValueType && TaxFeeRateID == other.TaxFeeRateID
                    && PaymentTypeID == other.PaymentTypeID && TaxClass == other.TaxClass && TaxClassReverted == other.TaxClassReverted
                    && DepartmentCode == other.DepartmentCode && ExportEntity == other.ExportEntity && ExportEntityType == other.ExportEntityType;
            }
        }

        /// <summary>
        /// A document type and its account lines.
        /// </summary>
        public class cDocumentType
        {
            public int ID;
            public string Code;
            public string Designation;
            public bool Changed;
            public List<cDocumentTypeAccount> Accounts = new List<cDocumentTypeAccount>();

            public IEnumerable<cDocumentTypeAccount> GetVisible()
            {
                return Accounts.Where(a => !a.Deleted);
            }

            public bool ExistsAccount(cDocumentTypeAccount account)
            {
                return GetVisible().Any(a => a.SameAs(account));
            }

            /// <summary>
            /// Adds a copy of the account as a new line, with an ID above every line's ID.
            /// </summary>
            public void AddAccount(cDocumentTypeAccount account)
            {
                Accounts.Add(new cDocumentTypeAccount
                {
                    ID = Accounts.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                    Account = account.Account,
                    AccountReflected = account.AccountReflected,
                    TransactionInformation = account.TransactionInformation,
                    CurrentAccountTransactionType = account.CurrentAccountTransactionType,
                    ValueType = account.ValueType,
                    TaxFeeRateID = account.TaxFeeRateID,
                    PaymentTypeID = account.PaymentTypeID,
                    TaxClass = account.TaxClass,
                    TaxClassReverted = account.TaxClassReverted,
                    DepartmentCode = account.DepartmentCode,
                    ExportEntity = account.ExportEntity,
                    ExportEntityType = account.ExportEntityType,
                    Changed = true
                });
                Changed = true;
            }

            public void DeleteAll()
            {
                foreach (cDocumentTypeAccount account in Accounts)
                {
                    account.Deleted = true;
                    account.Changed = true;
                }
                Changed = true;
            }
        }

        public class cDocumentTypes
        {
            public List<cDocumentType> List = new List<cDocumentType>();
        }

        #endregion

        #region Family groups

        /// <summary>
        /// A family group: a range of family codes, optionally narrowed by a range of sub-family
        /// codes.
        /// </summary>
        public class cFamilyGroup
        {
            public int ID;
            public string Designation;
            public int FromFamilyCode;
            public int ToFamilyCode;
            public int? FromSubFamilyCode;
            public int? ToSubFamilyCode;
            public bool Changed;
            public bool Deleted;
        }

        public class cFamilyGroups
        {
            public List<cFamilyGroup> List = new List<cFamilyGroup>();

            public IEnumerable<cFamilyGroup> GetAvailable()
            {
                return List.Where(fg => !fg.Deleted);
            }

            /// <summary>
            /// Adds the group as a new one, with an ID above every group's ID.
            /// </summary>
            public void Add(cFamilyGroup familyGroup)
            {
                familyGroup.ID = List.Select(fg => fg.ID).DefaultIfEmpty(0).Max() + 1;
                familyGroup.Changed = true;
                List.Add(familyGroup);
            }
        }

        #endregion

        #region Document types by family group

        /// <summary>
        /// One account line of a document type and family group.
        /// </summary>
        public class cDocumentTypeFamilyGroupAccount
        {
            public int ID;
            public eAccountingInterfaceAccountType AccountType;
            public string Account;
            public string AccountReflected;
            public string TransactionInformation;
            public string CurrentAccountTransactionType;
            public eAccountingInterfaceValueType ValueType;
            public int? TaxFeeRateID;
            public string TaxClass;
            public string TaxClassReverted;
            public byte DepartmentCode;
            public bool? ExportEntity;
            public bool? ExportEntityType;
            public bool Changed;
            public bool Deleted;

            /// <summary>
            /// True when both lines hold the same account definition.
            /// </summary>
            public bool SameAs(cDocumentTypeFamilyGroupAccount other)
            {
                return AccountType == other.AccountType && Account == other.Account && AccountReflected == other.AccountReflected
                    && TransactionInformation == other.TransactionInformation && CurrentAccountTransactionType == other.CurrentAccountTransactionType
                    && ValueType == other.ValueType && TaxFeeRateID == other.TaxFeeRateID && TaxClass == other.TaxClass && TaxClassReverted == other.TaxClassReverted
                    && DepartmentCode == other.DepartmentCode && ExportEntity == other.ExportEntity && ExportEntityType == other.ExportEntityType;
            }
        }

        /// <summary>
        /// The account lines of one document type for one family group (or for the handling and
        /// shipping group, by FamilyGroupType).
        /// </summary>
        public class cDocumentTypeFamilyGroup
        {
            public int DocumentTypeID;
            public string DocumentTypeCode;
            public string DocumentTypeDesignation;
            public int FamilyGroupID;
            public string FamilyGroupDesignation;
            public bool Changed;
            public List<cDocumentTypeFamilyGroupAccount> Accounts = new List<cDocumentTypeFamilyGroupAccount>();

            private eAccountingFamilyGroupType familyGroupType;

            public eAccountingFamilyGroupType FamilyGroupType
            {
                get { return familyGroupType; }
            }

            public cDocumentTypeFamilyGroup(eAccountingFamilyGroupType familyGroupType)
            {
                this.familyGroupType = familyGroupType;
            }

            public IEnumerable<cDocumentTypeFamilyGroupAccount> GetVisible()
            {
                return Accounts.Where(a => !a.Deleted);
            }

            public bool ExistsAccount(cDocumentTypeFamilyGroupAccount account)
            {
                return GetVisible().Any(a => a.SameAs(account));
            }

            /// <summary>
            /// Adds a copy of the account as a new line, with an ID above every line's ID.
            /// </summary>
            public void AddAccount(cDocumentTypeFamilyGroupAccount account)
            {
                Accounts.Add(new cDocumentTypeFamilyGroupAccount
                {
                    ID = Accounts.Select(a => a.ID).DefaultIfEmpty(0).Max() + 1,
                    AccountType = account.AccountType,
                    Account = account.Account,
                    AccountReflected = account.AccountReflected,
                    TransactionInformation = account.TransactionInformation,
                    CurrentAccountTransactionType = account.CurrentAccountTransactionType,
                    ValueType = account.ValueType,
                    TaxFeeRateID = account.TaxFeeRateID,
                    TaxClass = account.TaxClass,
                    TaxClassReverted = account.TaxClassReverted,
                    DepartmentCode = account.DepartmentCode,
                    ExportEntity = account.ExportEntity,
                    ExportEntityType = account.ExportEntityType,
                    Changed = true
                });
                Changed = true;
            }

            public void DeleteAll()
            {
                foreach (cDocumentTypeFamilyGroupAccount account in Accounts)
                {
                    account.Deleted = true;
                    account.Changed = true;
                }
                Changed = true;
            }
        }

        public class cDocumentTypeFamilyGroups
        {
            public List<cDocumentTypeFamilyGroup> List = new List<cDocumentTypeFamilyGroup>();
        }

        #endregion
    }
}
