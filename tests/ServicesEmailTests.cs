using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// An e-mail that the program sends (the about box's application report) reaches the e-mail
    /// server that the company's general configuration names, here the e-mail stand-in
    /// (stubs/SmtpServer), and the e-mail log lists it as sent.
    /// </summary>
    public class ServicesEmailTests
    {
        private const string EmailTab = "wucTVMain$butTab_MVMain_7$linkButton1";

        /// <summary>
        /// Builds and starts the stand-in of stubs/ named (its project's folder) on a free port
        /// below 32768 (the settings keep some ports in a smallint); what it writes out is gathered
        /// in output. Arguments are added to its own.
        /// </summary>
        public static Process StartStandIn(string name, out int port, StringBuilder output, string arguments = "")
        {
            var random = new Random();
            while (true)
            {
                port = random.Next(10000, 30000);
                try
                {
                    var probe = new TcpListener(IPAddress.Loopback, port);
                    probe.Start();
                    probe.Stop();
                    break;
                }
                catch (SocketException)
                {
                }
            }
            string project = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ServicesEmailTests).Assembly.Location), "..", "..", "stubs", name));
            var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -nologo -v q -o \"" + Path.Combine(project, "bin", "run") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            build.StandardOutput.ReadToEnd();
            build.WaitForExit();
            var server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(project, "bin", "run", name + ".dll") + "\" --port " + port + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            server.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            server.BeginOutputReadLine();
            for (int i = 0; i < 600 && !output.ToString().Contains("listening"); i++) Thread.Sleep(100);
            Assert.Contains("listening", output.ToString());
            return server;
        }

        [Fact]
        public void ApplicationReportSentFromTheAboutBoxReachesTheEmailServerAndIsLogged()
        {
            var received = new StringBuilder();
            int port;
            Process server = StartStandIn("SmtpServer", out port, received);
            try
            {
                // The company's e-mail server and sender, on the general configuration's e-mail tab.
                var site = new SiteClient();
                ReportTests.OpenScreen(site, "fileGeneralConfiguration");
                var fields = FilesTerminalConfigurationTests.FormFields(site.PostBack(EmailTab, FilesTerminalConfigurationTests.FormFields(site.Html)));
                fields["txtEmailSMTPServer"] = "127.0.0.1";
                fields["txtEmailSMTPServerPort"] = port.ToString();
                fields["txtEmailFromAddress"] = "backoffice@internal-mail.example";
                Assert.Contains("WindowClose", site.PostBack("wucButtonConfirm$linkButton1", fields));

                // The about box sends its application report, and says so.
                ReportTests.OpenFromMenu(site, site.Get("MainPage.aspx"), "utilsAbout");
                Assert.Contains("WindowOpen('AboutBoxEmailSent'", site.PostBack("wucButtonSendToitBase$linkButton1"));
                for (int i = 0; i < 100 && !received.ToString().Contains("\n.\n"); i++) Thread.Sleep(100);
                string mail = received.ToString();
                Assert.Contains("MAIL FROM:<backoffice@internal-mail.example>", mail);

                // The e-mail log lists it, sent, with the report's file that the message carries.
                using (var database = ReportTests.OpenCompany1())
                {
                    DorneTia.EmailLog log = database.EmailLogs.OrderByDescending(l => l.ID).First();
                    Assert.Contains("content-disposition: attachment; filename=" + Path.GetFileName(log.PathAttachedFile), mail);
                    Assert.Equal(1, log.SendResult);
                    // The list's filter, on the sending's result, is set to the e-mails sent.
                    ReportTests.OpenFromMenu(site, site.Get("MainPage.aspx"), "utilsEmailLog");
                    site.PostBack("wucFileList1$wucButtonFilter$linkButton1", new Dictionary<string, string> { { "wucFileList1$NewFilter_ddlFields1", "1_1" }, { "wucFileList1$FilterContent_ddlEnumItems1_1", "1" } });
                    Assert.Contains(">" + log.OSDateTime.ToString("dd/MM/yyyy HH:mm:ss") + "<", site.Html);

                    // The company goes back to having no e-mail server.
                    database.GeneralConfigurations.Single().EmailSMTPServer = "";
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
