using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The certificates file, opened from the main menu: the new certificate window refuses a
    /// confirm without a file with its message; a certificate file (PKCS#12, made here with
    /// openssl) is read, saved under the designation given, listed, and its designation edited.
    /// </summary>
    public class FilesCertificatesTests
    {
        /// <summary>
        /// A self-signed certificate with its key as a .pfx file protected by the password, in the
        /// older encryption that Mono reads. It is valid for a year: from the next day on, one that
        /// ends within 30 days makes the main page warn at each log in and stop before its menu.
        /// </summary>
        private static byte[] NewCertificateFile(string commonName, string password)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            ServicesTaxAuthorityTests.OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out certificate.pem -days 365 -subj \"/CN=" + commonName + "\"");
            ServicesTaxAuthorityTests.OpenSsl(folder, "pkcs12 -export -legacy -in certificate.pem -inkey key.pem -out certificate.pfx -passout pass:" + password);
            byte[] file = File.ReadAllBytes(Path.Combine(folder, "certificate.pfx"));
            Directory.Delete(folder, true);
            return file;
        }

        [Fact]
        public void ConfirmWithoutAFileIsRefusedAndACertificateFileIsSavedListedAndEdited()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileCertificates");
            string list = site.Url;
            string edit = SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["CertificateEdit"];
            site.Get(edit);

            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtPassword", "quiz" } });
            Assert.Contains("CertificateRequiresUploadCertificateFile", site.Html);

            // The file is read and shown; the second confirm saves it under the designation given.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtPassword", "quiz" } }, "fuCertificate", "signer.pfx", NewCertificateFile("Quiz Signer", "quiz"));
            Assert.Contains("Quiz Signer", site.Html);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", "Quiz signing certificate" }, { "cbIsActive", "on" } });
            Assert.Contains("ReloadList", site.Html);
            Assert.Contains("Quiz signing certificate", site.Get(list));

            int id;
            using (var database = ReportTests.OpenCompany1())
            {
                var certificate = database.Certificates.Single(c => c.Designation == "Quiz signing certificate");
                Assert.Equal("Quiz Signer", certificate.SubjectCommonName);
                id = certificate.ID;
            }

            // The list's row opens the edit window, whose designation is saved.
            site.PostBack(System.Text.RegularExpressions.Regex.Match(site.Html, @"wucFileList1\$fileList\$ctl\d+\$lnkSelect").Value);
            site.Get(SiteClient.OpenedWindows(site.Html)["CertificateEdit"]);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", "Quiz signer renamed" }, { "cbIsActive", "on" } });
            Assert.Contains("RefreshListKeepPage", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal("Quiz signer renamed", database.Certificates.Single(c => c.ID == id).Designation);
            }
        }
    }
}
