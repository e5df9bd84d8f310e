using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using IxdaRio.BcService;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Xunit;

namespace Vallavan.Tests;

public class BcServiceTests
{
    [Fact]
    public void A_connection_string_gives_the_server_its_endpoints_and_the_credentials()
    {
        var onPrem = BcServiceInfo.ServiceInfo.TryParse("https://alice:secret@127.0.0.1:7046/BC?Tenant=default");
        Assert.True(onPrem.IsValueSome);
        var (service, credentials) = (onPrem.Item.Item1, onPrem.Item.Item2);
        Assert.Equal("OnPrem", service.ServiceType);
        Assert.Equal("127.0.0.1", service.Host);
        Assert.StartsWith("http://127.0.0.1:7049/BC/dev/packages", service.DevPackagesUrl.ToString());
        Assert.True(credentials.IsBasicCredentials);

        var cloud = BcServiceInfo.ServiceInfo.TryParse("https://businesscentral.dynamics.com/Production");
        Assert.Equal("Cloud", cloud.Item.Item1.ServiceType);
        Assert.True(BcServiceInfo.ServiceInfo.TryParse("ftp://server/x").IsValueNone);
    }

    [Fact]
    public void The_symbols_of_a_server_are_downloaded_with_the_user_and_password_of_its_connection_string()
    {
        var port = PrismCmdMcpTests.FreePort();
        var companyId = Guid.NewGuid().ToString();
        var appId = Guid.NewGuid().ToString();
        var package = "NAVX symbols of Sales"u8.ToArray();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // The server: answers only the Basic credentials of the connection string.
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var request = context.Request;
                var response = context.Response;
                var path = request.Url!.AbsolutePath;
                byte[] body = [];
                if (request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("alice:secret")))
                    response.StatusCode = 401;
                else if (path == "/BC/api/microsoft/automation/v2.0/companies/" && request.QueryString["$top"] == "1")
                    body = Encoding.UTF8.GetBytes($$"""{ "value": [ { "id": "{{companyId}}", "name": "CRONUS" } ] }""");
                else if (path == $"/BC/api/microsoft/automation/v2.0/companies({companyId})/extensions/")
                    body = Encoding.UTF8.GetBytes($$"""
                        { "value": [ { "packageId": "{{Guid.NewGuid()}}", "id": "{{appId}}", "displayName": "Sales", "publisher": "Acme",
                          "versionMajor": 1, "versionMinor": 2, "versionBuild": 3, "versionRevision": 4, "isInstalled": true, "publishedAs": "PTE" } ] }
                        """);
                else if (path == "/BC/dev/packages/" && request.QueryString["appId"] == appId && request.QueryString["appName"] == "Sales" && request.QueryString["publisher"] == "Acme")
                    body = package;
                else if (!(path == "/BC/dev/metadata/" || path == "/BC/dev/packages/" && request.QueryString["appId"] == null))
                    response.StatusCode = 404;
                response.OutputStream.Write(body);
                response.Close();
            }
        });

        var (parsed, _) = BcServiceInfo.ServiceInfo.TryParse($"http://alice:secret@127.0.0.1:{port}/BC").Item;
        var onPrem = ((BcServiceInfo.ServiceInfo.OnPrem)parsed).Item;
        // The OData and developer services of this server listen on the one port.
        var endPoint = new BcServiceInfo.EndPointInfo(false, FSharpValueOption<ushort>.NewValueSome((ushort)port));
        var server = new BcServiceInfo.OnPremServiceInfo(onPrem.HostName, onPrem.Instance, onPrem.Tenant, onPrem.Identifier, onPrem.ApplicationService, endPoint, endPoint);
        var client = new BcServiceClient.Context(Serilog.Core.Logger.None, new BcCredentialManager.CredentialManager(Serilog.Core.Logger.None));

        var authenticated = FSharpAsync.RunSynchronously(client.TryAuthenticateOnPremAsync(server, "secret"), 30_000, null);
        Assert.True(authenticated.IsOk, authenticated.IsError ? authenticated.ErrorValue.Item1 + " " + authenticated.ErrorValue.Item2 : "");
        Assert.True(FSharpAsync.RunSynchronously(client.TryAuthenticateOnPremAsync(server, "wrong"), 30_000, null).IsError);

        var dir = Directory.CreateTempSubdirectory().FullName;
        var retryDir = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // A folder that does not allow overwrite (the default of the options).
            var options = PhysicalFileProviderOptions.Create(FilePath.New(dir), Serilog.Core.Logger.None, AccessControl.All, null, null, null, null, null);
            using (IFileProvider folder = PhysicalFileProvider.New(options))
                FSharpAsync.RunSynchronously(client.DownloadSymbolFiles(BcServiceInfo.ServiceInfo.NewOnPrem(server), authenticated.ResultValue, folder, null), 30_000, null);
            Assert.Equal(package, File.ReadAllBytes(Path.Combine(dir, "Acme_Sales_1.2.3.4.app")));
            Assert.Equal(new[] { "Acme_Sales_1.2.3.4.app" }, Directory.GetFiles(dir).Select(Path.GetFileName));

            // A retry after a broken download, in a folder that opens files without emptying them: the stale
            // temporary file's bytes do not stay in front of the package.
            File.WriteAllText(Path.Combine(retryDir, "Acme_Sales_1.2.3.4.app.download"), "stale bytes of a broken download");
            var reopening = PhysicalFileProviderOptions.Create(FilePath.New(retryDir), Serilog.Core.Logger.None, AccessControl.All, null, null, null, null,
                FSharpOption<FileStreamOptions>.Some(new FileStreamOptions { Mode = FileMode.OpenOrCreate, Access = FileAccess.Write }));
            using (IFileProvider folder = PhysicalFileProvider.New(reopening))
                FSharpAsync.RunSynchronously(client.DownloadSymbolFiles(BcServiceInfo.ServiceInfo.NewOnPrem(server), authenticated.ResultValue, folder, null), 30_000, null);
            Assert.Equal(package, File.ReadAllBytes(Path.Combine(retryDir, "Acme_Sales_1.2.3.4.app")));
        }
        finally
        {
            listener.Stop();
            Directory.Delete(dir, true);
            Directory.Delete(retryDir, true);
        }
    }
}
