/*
 * Tests MInstallUser in two ways. One runs it as a process under mono, with HOME redirected and
 * its StatsUrl pointed at a local StatsServer.exe, and parses the report lines that server prints
 * back into field maps. The other calls InstallHelper in-process, using its registry methods and
 * ID lookup directly. The checks cover what a report carries, which registry record a lookup
 * picks, that licence files without an ID produce nothing, and which file's ID line wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using MInstallUser;
using Xunit;

namespace MInstall.Tests
{
    public class MInstallUserTests
    {
        readonly string root = MonoProcess.NewTempFolder();

        string Home { get { return Path.Combine(root, "home"); } }

        string WriteLicence(string relativePath, string text)
        {
            return MonoProcess.WriteFile(root, relativePath, text);
        }

        /// <summary>
        /// Runs MInstallUser with each argument list, its StatsUrl pointing at the stand-in, and
        /// returns the reports that the stand-in printed, as field maps.
        /// </summary>
        List<Dictionary<string, string>> RunWithStatsServer(params string[][] runs)
        {
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";

            string exe = MonoProcess.CopyProgram("MInstallUser.exe", Path.Combine(root, "app"));
            // The .config beside the copied exe supplies its appSettings, so StatsUrl targets this
            // run's server.
            File.WriteAllText(exe + ".config", "<configuration><appSettings><add key=\"StatsUrl\" value=\"" + prefix + "customer_stat/receive\" /></appSettings></configuration>");

            ProcessStartInfo serverInfo = MonoProcess.StartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StatsServer.exe"), prefix);
            serverInfo.RedirectStandardOutput = true;
            string output;
            using (Process server = Process.Start(serverInfo))
            {
                // Waiting for the server's first line makes sure it is listening before any
                // MInstallUser run posts to it.
                Assert.Equal("Listening on " + prefix, server.StandardOutput.ReadLine());
                foreach (string[] args in runs)
                {
                    ProcessStartInfo info = MonoProcess.StartInfo(exe, args);
                    // Mono keeps the registry under HOME/.mono/registry, so each run's records
                    // stay inside the temp folder. All runs share that folder, which lets uninst
                    // find install's record.
                    info.EnvironmentVariables["HOME"] = Home;
                    MonoProcess.Run(info);
                }
                server.Kill();
                // Reading after the kill still collects everything the server wrote to the
                // redirected pipe, one line per report.
                output = server.StandardOutput.ReadToEnd();
            }
            // Each field is split at its first '=', so a value that itself holds '=' (as
            // LicenseData does) stays whole. The server escapes newlines in values as backslash-n.
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split('\t').ToDictionary(field => field.Substring(0, field.IndexOf('=')), field => field.Substring(field.IndexOf('=') + 1)))
                .ToList();
        }

        [Fact]
        public void InstallAndUninstAreReportedWithTheInstalledVersion()
        {
            WriteLicence("product/lic/prod.trial", "[AlnoDex]\nLicense.ProductName=Demo\nLicense.UserID=u42\nLicense.Key=KEY=123\nOther=zzz\n");
            string folder = Path.Combine(root, "product");

            List<Dictionary<string, string>> reports = RunWithStatsServer(
                new[] { "install", "DemoProd", "1.2.3", folder },
                new[] { "uninst", "DemoProd", "9.9", folder });

            Assert.Equal(2, reports.Count);
            // Only the section line and the License.* lines are expected, with Other=zzz dropped
            // and a blank line added at the end.
            string licenceData = "[AlnoDex]\\nLicense.ProductName=Demo\\nLicense.UserID=u42\\nLicense.Key=KEY=123\\n\\n";
            foreach (var report in reports)
            {
                Assert.Equal("u42", report["UserID"]);
                Assert.Equal("DemoProd", report["ProductID"]);
                // Both reports carry 1.2.3: the uninst run passes 9.9, yet its version is taken
                // from the install record.
                Assert.Equal("1.2.3", report["Version"]);
                Assert.Equal(licenceData, report["LicenseData"]);
            }
            Assert.Equal("install", reports[0]["Action"]);
            Assert.Equal("uninst", reports[1]["Action"]);
        }

        [Fact]
        public void TheInstallLookupSkipsANewerUninstallRecord()
        {
            string product = "DemoProd" + Guid.NewGuid().ToString("N");
            string productKey = "Software\\Alnodex\\Install\\" + product;
            InstallHelper helper = new InstallHelper();
            try
            {
                helper.SaveInstallInfoToRegistry("u42", "", "install", "lic", "", product, "1.2.3", "");
                // This uninstall subkey is named with a much later time; the lookup for install
                // must pass over it and still return the install record.
                Registry.CurrentUser.CreateSubKey(productKey + "\\2099.01.01_00:00:00 uninstall").Close();
                string userId, companyId, licData, hardwareId, version, additionalInfo;

                helper.GetLastActionFromRegistry(out userId, out companyId, "install", out licData, out hardwareId, product, out version, out additionalInfo);

                Assert.Equal("u42", userId);
                Assert.Equal("1.2.3", version);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(productKey);
            }
        }

        [Fact]
        public void LicenceFilesWithoutAnIdAreNeitherLoggedNorReported()
        {
            WriteLicence("product/lic/prod.trial", "[AlnoDex]\nLicense.ProductName=Demo\n");

            List<Dictionary<string, string>> reports = RunWithStatsServer(
                new[] { "install", "DemoProd", "1.2.3", Path.Combine(root, "product") });

            Assert.Empty(reports);
            // Neither a report nor a registry folder for the product may appear under HOME's .mono
            // tree.
            Assert.False(Directory.Exists(Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "alnodex")));
        }

        [Fact]
        public void TheFirstIdLineInListOrderWins()
        {
            string none = WriteLicence("a.trial", "License.ProductName=Demo\n");
            string company = WriteLicence("b.trial", "License.CompanyID=c7=extra\nLicense.UserID=u1\n");
            string user = WriteLicence("c.trial", "License.UserID=u2\n");
            InstallHelper helper = new InstallHelper();
            string userId, companyId;

            // b.trial is the first file with an ID line, and its first such line is CompanyID. So
            // the company ID wins and the UserID after it is ignored; the value stops at the next
            // '=', giving c7.
            helper.GetUserAndCompanyId(new List<string> { none, company, user }, out userId, out companyId);
            Assert.Equal("", userId);
            Assert.Equal("c7", companyId);

            helper.GetUserAndCompanyId(new List<string> { user, company }, out userId, out companyId);
            Assert.Equal("u2", userId);
            Assert.Equal("", companyId);
        }
    }
}
