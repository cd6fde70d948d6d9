/*
 * Builds Certificate entities from loaded raw certificates and finds which active certificate
 * covers a given moment in the company database. GetValidCertificate is the shared lookup.
 * HasCertificateExpiringSoonWithoutOtherToReplace calls it twice: first for the given date, then
 * for one minute past the found certificate's ValidTo, to see whether another certificate takes
 * over.
 */
namespace Web.BusinessFunctions
{
    using System;
    using System.Linq;
    using static Web.CertificationTools;
    using DorneTia;
    using System.Data.Linq;

    public class BFCertificate
    {
        /// <summary>
        /// This is the warning window in days, counted forward from the date being checked.
        /// </summary>
        private const int DaysToWarnAboutExpiringCertificates = 30;

        private DorneTiaDataContext CompanyDatabase;

        public BFCertificate(DorneTiaDataContext Database)
        {
            this.CompanyDatabase = Database;
        }

        /// <summary>
        /// Builds an unsaved Certificate entity from a loaded raw certificate; it is active and
        /// usable for signing PDFs (the one use a certificate has), and the caller must insert it.
        /// </summary>
        public Certificate GetFromRawCertificate(cRawCertificate rawCertificate)
        {
            Certificate certificate = new Certificate()
            {
                IsActive = true,
                Designation = rawCertificate.X509Certificate2.FriendlyName,
                Content = rawCertificate.Content,
                Password = rawCertificate.EncryptedPassword,
                Filename = rawCertificate.Filename,
                SubjectCommonName = rawCertificate.GetSubjectCN(),
                IssuerCommonName = rawCertificate.GetIssuerCN(),
                ValidFrom = rawCertificate.GetValidFrom(),
                ValidTo = rawCertificate.GetValidTo(),
                UsableOn = (byte)eCertificateUsableOn.SigningPDF
            };
            // When the X.509 FriendlyName is empty, the subject common name becomes the
            // designation.
            if (string.IsNullOrEmpty(certificate.Designation))
            {
                certificate.Designation = rawCertificate.GetSubjectCN();
            }
            return certificate;
        }

        public DorneTia.Certificate GetValidCertificate(DateTime date)
        {
            // Both ends of the validity window are inclusive. When several active certificates
            // overlap the date, the one with the earliest ValidFrom wins, and null comes back when
            // none matches.
            return CompanyDatabase.Certificates.Where(c => date >= c.ValidFrom && date <= c.ValidTo && c.IsActive).OrderBy(c => c.ValidFrom).FirstOrDefault();
        }

        public bool HasCertificateExpiringSoonWithoutOtherToReplace(cApplicationInfo ApplicationInfo, DateTime date)
        {
            bool result = false;
            Certificate certificate = GetValidCertificate(date);
            // For example, a certificate ending 20 days after the date gives 20 < 30 and goes on
            // to the successor check. One ending 40 days after gives false.
            if (certificate != null && certificate.ValidTo < date.AddDays(DaysToWarnAboutExpiringCertificates))
            {
                // One minute past ValidTo lies outside the current certificate's inclusive window,
                // so only a different active certificate can match there.
                if (GetValidCertificate(certificate.ValidTo.AddMinutes(1)) == null)
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
