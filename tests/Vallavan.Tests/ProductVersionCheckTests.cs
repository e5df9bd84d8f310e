/*
 * Runs the update check end to end against a local HTTP site. A copy of the bundled release.xml in
 * a temporary folder is served by VendorSite.Site, and PRISM_SITE_URL is set to that site's
 * address before VallavanSite.Current.ProductVersionService is read. The local Check function
 * downloads the document and passes it to ProductVersionClient.Check. The copied file is edited
 * between two checks, so one test sees both the up-to-date and the out-of-date result. The Console
 * collection makes xUnit run this test one at a time with the other tests in that collection,
 * which matters because the environment variable is process-wide.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using IxdaRio;
using Vallavan.License;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// The update check as the desktop app runs it (017 PrismApplication.VersionCheck): the release document is read from
/// the site (VallavanSite.ProductVersionService, here the site stand-in on 127.0.0.1) and ProductVersionClient.Check
/// compares its version with the installed one.
/// </summary>
[Collection("Console")]
public class ProductVersionCheckTests
{
    [Fact]
    public async Task The_release_document_of_the_site_reads_up_to_date_and_with_a_higher_version_out_of_date()
    {
        // A fresh folder per run, named with a GUID, so the edit to the release copy touches no
        // shared file.
        var root = Path.Combine(Path.GetTempPath(), "vallavan_version_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        var release = Path.Combine(root, "release.xml");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "release.xml"), release);
        var siteUrl = $"http://127.0.0.1:{PrismCmdMcpTests.FreePort()}/";
        var savedSite = Environment.GetEnvironmentVariable("PRISM_SITE_URL");
        Environment.SetEnvironmentVariable("PRISM_SITE_URL", siteUrl);
        using var site = new VendorSite.Site(new Uri(siteUrl), release, Path.Combine(root, "feedback.log"));
        site.Start();
        try
        {
            var service = VallavanSite.Current.ProductVersionService;
            var client = new ProductVersionClient(Serilog.Log.Logger);
            // Each call builds and disposes its own HttpClient and downloads the document again,
            // so it sees the file as it stands at that moment.
            async Task<ProductVersionStatus> Check()
            {
                using var http = client.tryCreateHttpClient().ResultValue;
                return client.Check(XDocument.Parse(await http.GetStringAsync(service)), service);
            }

            var current = await Check();
            Assert.True(current.IsUpToDate, current.ToString());
            Assert.Equal("Current release", ((ProductVersionStatus.UpToDate)current).Item.Status);

            // Only the version element changes. If the copied text lacks the exact string
            // <Version>1.0.0</Version>, Replace leaves it as it was. The first check passes at
            // 1.0.0 and this one fails at 1.2.0, so the installed version lies in between.
            File.WriteAllText(release, File.ReadAllText(release).Replace("<Version>1.0.0</Version>", "<Version>1.2.0</Version>"));
            var newer = await Check();
            Assert.True(newer.IsOutOfDate, newer.ToString());
            Assert.Equal("1.2.0", ((ProductVersionStatus.OutOfDate)newer).Item.Version);
        }
        finally
        {
            // Restores the variable even when an assert fails, so later tests in the process don't
            // inherit this site's address.
            Environment.SetEnvironmentVariable("PRISM_SITE_URL", savedSite);
            Directory.Delete(root, true);
        }
    }
}
