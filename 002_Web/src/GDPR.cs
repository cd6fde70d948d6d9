/*
 * Decides whether a menu option or a tax payer ID concerns personal data, and overwrites the
 * personal fields of entities, addresses and contacts with masked copies. Every mask comes from
 * Anonymise(string), which hides letters and digits. Fields kept encrypted are decrypted, masked
 * and encrypted again through Encryption, so the stored value stays encrypted. The three record
 * overloads change the object they are given in place and save nothing themselves.
 */
using System.Collections.Generic;
using System.Linq;

namespace Web
{
    /// <summary>
    /// Personal data rules: which menu options show personal data, which tax payer IDs are of
    /// collective persons (companies, whose data is not personal), and the anonymisation of the
    /// personal data kept of entities, their addresses and contacts.
    /// </summary>
    public static class GDPR
    {
        /// <summary>
        /// The mark that Anonymise puts in place of each letter or digit.
        /// </summary>
        private const char ANONYMOUS_CHARACTER = '*';

        private static readonly HashSet<string> MenuOptionsWithPersonalInformation = new HashSet<string>
        {
            "fileEntity", "fileSalesPerson", "reportFileEntities", "reportFileEntitieDetailed", "reportFileEntitieResumed",
            "reportFileEntitiesGDPRConsent", "reportFileSalesPerson", "mainLettersCustomers", "mainLettersSuppliers", "utilsImportExportEntities"
        };

        public static bool MenuOptionHasPersonalInformation(string OptionID)
        {
            // Options match exactly and case sensitively, by the default string comparer, so an
            // unlisted ID gives false.
            return MenuOptionsWithPersonalInformation.Contains(OptionID);
        }

        /// <summary>
        /// In Portugal a tax payer ID of a collective person starts with 5, 6, 8 or 9.
        /// </summary>
        public static bool TaxPayerIDFromCollectivePerson(string CountryCode, string TaxPayerID)
        {
            // A null country becomes "" and gives false, and the country is upper-cased, so "pt"
            // counts. Only the first character of the trimmed ID is checked: "PT" with "
            // 501234567" finds '5' in "5689" and gives true, while "123456789" gives false.
            return (CountryCode ?? "").ToUpper() == "PT" && !string.IsNullOrEmpty(TaxPayerID) && "5689".IndexOf(TaxPayerID.Trim()[0]) >= 0;
        }

        /// <summary>
        /// The text with every letter and digit hidden; its length and separators are kept.
        /// </summary>
        public static string Anonymise(string Text)
        {
            // Each character is mapped on its own: "Rua 5-A" becomes "*** *-*", and null stays
            // null.
            return Text == null ? null : new string(Text.Select(c => char.IsLetterOrDigit(c) ? ANONYMOUS_CHARACTER : c).ToArray());
        }

        private static string AnonymiseEncrypted(string EncryptedText)
        {
            // Decrypts first so the mask falls on the readable value, then encrypts the masked
            // text back.
            return Encryption.GenericEncryptWithKey(Anonymise(Encryption.GenericDecryptWithKey(EncryptedText)));
        }

        public static void Anonymise(DorneTia.Entity Entity)
        {
            // Name and TaxPayerID are masked as they are; the remaining fields go through their
            // encrypted form.
            Entity.Name = Anonymise(Entity.Name);
            Entity.TaxPayerID = Anonymise(Entity.TaxPayerID);
            Entity.WebPage = AnonymiseEncrypted(Entity.WebPage);
            Entity.Address = AnonymiseEncrypted(Entity.Address);
            Entity.ZipCode = AnonymiseEncrypted(Entity.ZipCode);
            Entity.Location = AnonymiseEncrypted(Entity.Location);
            Entity.Phone = AnonymiseEncrypted(Entity.Phone);
            Entity.Fax = AnonymiseEncrypted(Entity.Fax);
            Entity.MobilePhone = AnonymiseEncrypted(Entity.MobilePhone);
            Entity.Email = AnonymiseEncrypted(Entity.Email);
            // PhoneSearch is not masked but replaced by the one-way encryption of an empty text,
            // so it no longer comes from the old phone numbers.
            Entity.PhoneSearch = Encryption.SimpleEncryptOneWay("");
        }

        public static void Anonymise(DorneTia.EntityAddress EntityAddress)
        {
            // Same treatment as the entity's address fields, without name, mobile phone or email.
            EntityAddress.Address = AnonymiseEncrypted(EntityAddress.Address);
            EntityAddress.ZipCode = AnonymiseEncrypted(EntityAddress.ZipCode);
            EntityAddress.Location = AnonymiseEncrypted(EntityAddress.Location);
            EntityAddress.Phone = AnonymiseEncrypted(EntityAddress.Phone);
            EntityAddress.Fax = AnonymiseEncrypted(EntityAddress.Fax);
            EntityAddress.PhoneSearch = Encryption.SimpleEncryptOneWay("");
        }

        public static void Anonymise(DorneTia.EntityContact EntityContact)
        {
            // The contact's name is masked as it is, and the other fields through their encrypted
            // form.
            EntityContact.Name = Anonymise(EntityContact.Name);
            EntityContact.Address = AnonymiseEncrypted(EntityContact.Address);
            EntityContact.ZipCode = AnonymiseEncrypted(EntityContact.ZipCode);
            EntityContact.Location = AnonymiseEncrypted(EntityContact.Location);
            EntityContact.Phone = AnonymiseEncrypted(EntityContact.Phone);
            EntityContact.Fax = AnonymiseEncrypted(EntityContact.Fax);
            EntityContact.MobilePhone = AnonymiseEncrypted(EntityContact.MobilePhone);
            EntityContact.Email = AnonymiseEncrypted(EntityContact.Email);
            EntityContact.PhoneSearch = Encryption.SimpleEncryptOneWay("");
        }
    }
}
