using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tax authority settings of company 1 are saved only once the tax authority's series
    /// service, here its stand-in (stubs/TaxAuthority), has listed the company's series for the
    /// user and password entered; a password that the service refuses refuses the save.
    /// </summary>
    public class ServicesTaxAuthorityTests
    {
        private const string SerialsTab = "wucTabView1$butTab_MultiView1_2$linkButton1";

        /// <summary>
        /// Runs openssl with the arguments in the folder and waits for it.
        /// </summary>
        public static void OpenSsl(string folder, string arguments)
        {
            var openssl = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, WorkingDirectory = folder, RedirectStandardError = true });
            openssl.StandardError.ReadToEnd();
            openssl.WaitForExit();
        }

        /// <summary>
        /// The site's certificates for the tax authority, as an installation gets them (files in
        /// its Certificates folder, read when the certificates are reloaded): the authority's public
        /// key certificate, whose private key the stand-in holds (returned: its PEM file), and the
        /// test and production client certificates, each with the password the site opens it with.
        /// </summary>
        private static string InstallCertificates()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "production.txt"), Web.Encryption.GenericDecryptWithKey("ENCRYPTED_PFX_PASSWORD_PLACEHOLDER"));
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out certificate.pem -days 30 -subj /CN=TaxAuthorityStandIn");
            OpenSsl(folder, "x509 -in certificate.pem -outform DER -out TACommunicationPublicKeyCertificate.w4c");
            OpenSsl(folder, "pkcs12 -export -legacy -in certificate.pem -inkey key.pem -out TesteWebservices.pfx -passout pass:TEST_PFX_PASSWORD_PLACEHOLDER");
            OpenSsl(folder, "pkcs12 -export -legacy -in certificate.pem -inkey key.pem -out ProductionTACommunicationPFXCertificate.w4c -passout file:production.txt");
            string certificates = Path.Combine(Environment.GetEnvironmentVariable("TEST_SITE_DIR"), "Certificates");
            Directory.CreateDirectory(certificates);
            foreach (string file in new[] { "TACommunicationPublicKeyCertificate.w4c", "TesteWebservices.pfx", "ProductionTACommunicationPFXCertificate.w4c" })
            {
                File.Copy(Path.Combine(folder, file), Path.Combine(certificates, file), true);
            }
            new SiteClient().Get("Default.aspx?ReloadCertificates=1");
            return Path.Combine(folder, "key.pem");
        }

        [Fact]
        public void SettingsAreSavedOnceTheSeriesServiceListsTheSeriesAndARefusedPasswordIsNotSaved()
        {
            string taxPayer = ReportTests.Company1().TaxPayerID;
            var output = new StringBuilder();
            int port;
            Process server = ServicesEmailTests.StartStandIn("TaxAuthority", out port, output, "--key \"" + InstallCertificates() + "\" --account " + taxPayer + "/27=secret");
            try
            {
                var site = new SiteClient();
                ReportTests.OpenFromMenu(site, StartPathTests.LogIn(site), "fileTributaryAuthorityConfiguration");
                var fields = FilesTerminalConfigurationTests.FormFields(site.PostBack(SerialsTab, FilesTerminalConfigurationTests.FormFields(site.Html)));
                fields.Remove("cbTASerialsExemptedFromCommunication");
                fields["txtTransportUser"] = "27";
                fields["txtTASerialsURL"] = "http://127.0.0.1:" + port + "/SeriesWSService";

                // A password that the service refuses: the save is refused with the service's answer.
                fields["txtTransportPassword"] = "wrong";
                Assert.Contains("WindowOpen('TaxAuthorityCheckCommunicationError'", site.PostBack("wucButtonConfirm$linkButton1", fields));
                Assert.Contains("fault: Authentication failed for " + taxPayer + "/27", output.ToString());

                // The right one: the service lists the company's series, and the settings are saved.
                fields["txtTransportPassword"] = "secret";
                Assert.DoesNotContain("WindowOpen('TaxAuthorityCheckCommunicationError'", site.PostBack("wucButtonConfirm$linkButton1", fields));
                Assert.Contains("consultarSeries " + taxPayer + "/27 -> 2002", output.ToString());
                using (var database = ReportTests.OpenCompany1())
                {
                    DorneTia.GeneralConfiguration configuration = database.GeneralConfigurations.Single();
                    Assert.True(configuration.ValidatedTaxAuthoritySeriesCommunication);
                    Assert.Equal(fields["txtTASerialsURL"], configuration.TASerialsURL);

                    // The company keeps no password for the tax authority after the test.
                    configuration.TATransportPassword = "";
                    database.SubmitChanges();
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
