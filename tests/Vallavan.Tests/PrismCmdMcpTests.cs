/*
 * Exercises the program's MCP server end to end: mcp and stdio run the built program as a child
 * dotnet process, while schema runs in-process through Program.main. Each instance copies the test
 * workspace into its own temporary folder, so tests may edit source files, and it starts a vendor
 * site on a free loopback port that the children reach through PRISM_SITE_URL. Start launches a
 * child with redirected streams, a log file and every XDG profile variable pointed into that
 * folder, and it records the process so Dispose can kill it if it is still running, then stop the
 * site and delete the folder. WaitForStderr and Call bound every read and request by the
 * sixty-second Timeout, so a hung child fails the test instead of blocking it. ToolNames is the
 * expected tool list for the HTTP, stdio and schema paths alike.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol.Client;
using ModelContextProtocol.Protocol;
using Vallavan.PrismCmd;
using Xunit;

namespace Vallavan.Tests;

/// <summary>
/// PrismCmd's MCP commands as a user runs them: `mcp` and `stdio` start the built program as a child process,
/// `schema` runs through Program.main. The vendor site is the site stand-in (stubs/VendorSite) on 127.0.0.1 (PRISM_SITE_URL).
/// </summary>
[Collection("Console")]
public class PrismCmdMcpTests : IDisposable
{
    static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
    /// <summary>
    /// The names are in ordinal order, so the list compares directly with names sorted by
    /// StringComparer.Ordinal and with the order the schema document uses.
    /// </summary>
    static readonly string[] ToolNames = { "check_object_source", "find_callees", "find_dependency_paths", "find_object_dependencies", "find_references", "find_symbols", "get_source_code", "list_resources", "read_resource", "reload_workspace", "submit_mcp_feedback" };

    readonly string root = Path.Combine(Path.GetTempPath(), "prismcmd_mcp_" + Guid.NewGuid().ToString("N"));
    readonly string ws;
    readonly VendorSite.Site site;
    /// <summary>
    /// The port is chosen once per instance, and both the site and every child process use this
    /// same URL.
    /// </summary>
    readonly string siteUrl = $"http://127.0.0.1:{FreePort()}/";
    /// <summary>
    /// Holds every process that Start creates, so Dispose can end each one even when a test fails
    /// partway through.
    /// </summary>
    readonly List<System.Diagnostics.Process> children = new();

    public PrismCmdMcpTests()
    {
        ws = Path.Combine(root, "ws");
        foreach (var file in Directory.GetFiles(ObjectStoreTests.CalWorkspace, "*", SearchOption.AllDirectories))
        {
            // Keeps each file's path relative to the source workspace, so the type folders
            // reappear under ws.
            var target = Path.Combine(ws, Path.GetRelativePath(ObjectStoreTests.CalWorkspace, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target);
        }
        // Reads release.xml from the test output folder and writes submitted feedback to a log
        // under root.
        site = new VendorSite.Site(new Uri(siteUrl), Path.Combine(AppContext.BaseDirectory, "release.xml"), Path.Combine(root, "feedback.log"));
        site.Start();
    }

    public void Dispose()
    {
        foreach (var p in children)
        {
            // Kill(true) ends the whole process tree, and the wait is capped at ten seconds so
            // cleanup cannot hang.
            if (!p.HasExited) { p.Kill(true); p.WaitForExit(10000); }
            p.Dispose();
        }
        site.Dispose();
        Directory.Delete(root, true);
    }

    internal static int FreePort()
    {
        // Port 0 lets the operating system pick an unused loopback port; the listener is stopped
        // at once, so only the number is handed on and the server binds the port itself.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    System.Diagnostics.Process Start(params string[] args)
    {
        // Runs the built dll through the dotnet host with shell execution off, which .NET requires
        // for redirected streams.
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "PrismCmd.dll"));
        // Every child gets the same extra arguments, so all of them log to prism.log inside root.
        foreach (var a in args.Append("--log-file").Append(Path.Combine(root, "prism.log")))
            psi.ArgumentList.Add(a);
        psi.Environment["PRISM_SITE_URL"] = siteUrl;
        psi.Environment["PRISM_MCP_ALLOW_REDIRECTED_IO"] = "1";
        // The licence file and any other profile data of the child stay in the test's folder.
        foreach (var v in new[] { "XDG_CONFIG_HOME", "XDG_DATA_HOME", "XDG_CACHE_HOME", "XDG_STATE_HOME" })
            psi.Environment[v] = Path.Combine(root, v);
        var p = System.Diagnostics.Process.Start(psi)!;
        children.Add(p);
        return p;
    }

    static async Task<string> WaitForStderr(System.Diagnostics.Process p, string text)
    {
        while (true)
        {
            // Each line may take at most Timeout; a null line means stderr closed, so the child
            // ended before printing the text, and the exception names the text that was awaited.
            var line = await p.StandardError.ReadLineAsync().WaitAsync(Timeout) ?? throw new EndOfStreamException($"exited before \"{text}\"");
            if (line.Contains(text)) return line;
        }
    }

    /// The tool's answer: the result body of a success, the failure object of a refused call.
    static async Task<JsonNode> Call(McpClient client, string tool, object request)
    {
        // The tool arguments are wrapped in a single "request" object.
        var result = await client.CallToolAsync(tool, new Dictionary<string, object?> { ["request"] = request }).AsTask().WaitAsync(Timeout);
        var body = JsonNode.Parse(((TextContentBlock)result.Content[0]).Text)!;
        // A successful body carries its payload under "result"; a refused call has no such key, so
        // the whole body, which holds the error code, is returned.
        return body["result"] ?? body;
    }

    [Fact]
    public async Task Mcp_serves_the_workspace_over_http_on_loopback()
    {
        int port = FreePort();
        // --no-license-check lets the server run without a licence; gated tools then answer as for
        // an unlicensed user, which the end of the test checks.
        var server = Start("mcp", ws, "--port", port.ToString(), "--log-level", "Information", "--no-color", "--no-license-check");
        await WaitForStderr(server, $"MCP server is running on http://localhost:{port}");
        var transport = new HttpClientTransport(new HttpClientTransportOptions { Endpoint = new Uri($"http://127.0.0.1:{port}/"), TransportMode = HttpTransportMode.StreamableHttp });
        await using var client = await McpClient.CreateAsync(transport).WaitAsync(Timeout);
        Assert.Equal("Prism for C/AL", client.ServerInfo.Name);
        Assert.Equal(ToolNames, (await client.ListToolsAsync().AsTask().WaitAsync(Timeout)).Select(t => t.Name).OrderBy(n => n, StringComparer.Ordinal));
        Assert.Contains(await client.ListResourcesAsync().AsTask().WaitAsync(Timeout), r => r.Uri == "mcp://workspace/info");

        // Only the query is given: the optional filters may be left out.
        var found = await Call(client, "find_symbols", new { queryRegex = "AddBalance" });
        // The symbol is addressed by a URI in which the space in the object name is
        // percent-encoded as %20.
        Assert.Equal("prism:codeunit/Test%20Mgt./procedure/AddBalance", (string?)found["data"]!["results"]![0]!["prismPathUri"]);

        // The resource content is a JSON string in its own right, so it is parsed a second time to
        // read path and objectCount.
        var info = JsonNode.Parse((string)(await Call(client, "read_resource", new { uri = "mcp://workspace/info" }))["data"]!["content"]!)!;
        Assert.Equal(ws, (string?)info["path"]);
        Assert.Equal(3, (int?)info["objectCount"]);

        var unit = Path.Combine(ws, "codeunit", "50001.txt");
        // Renames the procedure on disk; the reload must pick up the edit, keeping the object
        // count at three while the new name is found exactly once.
        File.WriteAllText(unit, File.ReadAllText(unit).Replace("AddBalance", "AddCredit"));
        Assert.Equal(3, (int?)(await Call(client, "reload_workspace", new { }))["data"]!["objectCount"]);
        Assert.Equal(1, (int?)(await Call(client, "find_symbols", new { queryRegex = "AddCredit" }))["data"]!["pagination"]!["totalCount"]);

        var sent = await Call(client, "submit_mcp_feedback", new { subjectKind = "tool", subjectName = "find_symbols", outcome = "success", intent = "find a procedure", comment = "found it" });
        Assert.True((bool?)sent["isSuccess"], sent.ToJsonString());
        // The submitted comment must appear in the site's feedback file.
        Assert.Contains("found it", File.ReadAllText(site.FeedbackFile));

        // Gated tool, --no-license-check given: it answers as for an unlicensed user.
        var gated = await Call(client, "find_references", new { prismPathUri = "prism:codeunit/Test%20Mgt./procedure/AddBalance" });
        Assert.Equal("feature_not_licensed", (string?)gated["code"]);
    }

    [Fact]
    public async Task Mcp_refuses_a_busy_port_and_non_loopback_hosts_and_port_search_finds_a_free_port()
    {
        // Holding a loopback port from this test process makes that port busy, and the refusal
        // message is expected to name this process's id.
        var holder = new TcpListener(IPAddress.Loopback, 0);
        holder.Start();
        try
        {
            int busy = ((IPEndPoint)holder.LocalEndpoint).Port;
            var refused = Start("mcp", ws, "--port", busy.ToString());
            // Reading stderr to the end completes only when the child closes the stream, so the
            // full refusal text is available.
            var err = await refused.StandardError.ReadToEndAsync().WaitAsync(Timeout);
            await refused.WaitForExitAsync().WaitAsync(Timeout);
            Assert.NotEqual(0, refused.ExitCode);
            Assert.Contains($"Port {busy} is held by process {Environment.ProcessId}", err);

            // The busy port is still held, so the search must skip it and settle on one of the
            // next twenty ports.
            var server = Start("mcp", ws, "--port-search", $"{busy}..{busy + 20}");
            var line = await WaitForStderr(server, "MCP server is running on http://localhost:");
            // The port number is the text after the last colon of the announced URL.
            int port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
            Assert.InRange(port, busy + 1, busy + 20);

            using var http = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, $"http://127.0.0.1:{port}/") { Content = new StringContent("{}", Encoding.UTF8, "application/json") };
            request.Headers.Host = "example.com";
            var response = await http.SendAsync(request).WaitAsync(Timeout);
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            Assert.Contains("loopback", await response.Content.ReadAsStringAsync());
        }
        finally
        {
            // The port is released only after the whole test, so it stays busy throughout the port
            // search.
            holder.Stop();
        }
    }

    [Fact]
    public async Task Stdio_answers_json_rpc_on_stdout_and_nothing_else()
    {
        var p = Start("stdio", ws);
        // Stderr is drained in the background from the start, so the child never blocks on a full
        // pipe, and the text is ready for failure messages and the final check.
        var err = p.StandardError.ReadToEndAsync();
        async Task<JsonNode> Rpc(int? id, string method, object prms)
        {
            // A request carries an id; a notification omits it and gets no answer, so the loop
            // below is skipped and null is returned.
            await p.StandardInput.WriteLineAsync(id == null
                ? JsonSerializer.Serialize(new { jsonrpc = "2.0", method, @params = prms })
                : JsonSerializer.Serialize(new { jsonrpc = "2.0", id, method, @params = prms }));
            await p.StandardInput.FlushAsync();
            while (id != null)
            {
                var line = await p.StandardOutput.ReadLineAsync().WaitAsync(Timeout) ?? throw new EndOfStreamException(await err);
                var message = JsonNode.Parse(line)!;
                Assert.Equal("2.0", (string?)message["jsonrpc"]);
                // Messages with other ids are skipped, but every stdout line must still be
                // JSON-RPC 2.0.
                if ((int?)message["id"] == id) return message;
            }
            return null!;
        }

        var init = await Rpc(1, "initialize", new { protocolVersion = "2025-06-18", capabilities = new { }, clientInfo = new { name = "test", version = "1" } });
        Assert.Equal("Prism for C/AL", (string?)init["result"]!["serverInfo"]!["name"]);
        await Rpc(null, "notifications/initialized", new { });
        var tools = await Rpc(2, "tools/list", new { });
        Assert.Equal(ToolNames, tools["result"]!["tools"]!.AsArray().Select(t => (string)t!["name"]!).OrderBy(n => n, StringComparer.Ordinal));
        var found = await Rpc(3, "tools/call", new { name = "find_symbols", arguments = new { request = new { queryRegex = "Rounded" } } });
        // Over raw JSON-RPC the tool answer sits in structuredContent, inside the same "result"
        // wrapper that Call unwraps on the client side.
        Assert.Equal("prism:codeunit/Test%20Mgt./procedure/Rounded", (string?)found["result"]!["structuredContent"]!["result"]!["data"]!["results"]![0]!["prismPathUri"]);
        // The build instant the program is stamped with (not 0001-01-01).
        var server = await Rpc(4, "resources/read", new { uri = "mcp://server/information" });
        // The text of the information resource is itself JSON, so it is parsed again before
        // buildDateTimeUtc is read.
        Assert.True(DateTime.Parse((string)JsonNode.Parse((string)server["result"]!["contents"]![0]!["text"]!)!["buildDateTimeUtc"]!) > new DateTime(2020, 1, 1));

        // Closing stdin ends the session; anything the server still writes to stdout must consist
        // only of JSON-RPC lines.
        p.StandardInput.Close();
        foreach (var rest in (await p.StandardOutput.ReadToEndAsync().WaitAsync(Timeout)).Split('\n', StringSplitOptions.RemoveEmptyEntries))
            Assert.Equal("2.0", (string?)JsonNode.Parse(rest)!["jsonrpc"]);
        await p.WaitForExitAsync().WaitAsync(Timeout);
        // The startup notice goes to stderr, which keeps stdout for protocol messages only.
        Assert.Contains("MCP stdio server is running", await err);
    }

    [Fact]
    public void Schema_writes_the_schemas_to_a_file_and_one_file_per_item_to_a_folder()
    {
        var file = Path.Combine(root, "schema.json");
        var dir = Path.Combine(root, "schema");
        // --output writes one combined document, while --output-dir writes a tools and a resources
        // subfolder with one file per item.
        Assert.Equal(0, Program.main(new[] { "schema", "--output", file }));
        Assert.Equal(0, Program.main(new[] { "schema", "--output-dir", dir }));

        var doc = JsonNode.Parse(File.ReadAllText(file))!;
        // There is no sort here, so the combined document must already list the tools in ordinal
        // order.
        Assert.Equal(ToolNames, doc["tools"]!.AsArray().Select(t => (string)t!["name"]!));
        Assert.Equal(ToolNames, Directory.GetFiles(Path.Combine(dir, "tools")).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal));
        // Each resource file is expected to be named after the resource's name plus ".json".
        var resources = doc["resources"]!.AsArray().Select(r => (string)r!["name"]! + ".json").OrderBy(n => n, StringComparer.Ordinal);
        Assert.Equal(resources, Directory.GetFiles(Path.Combine(dir, "resources")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        Assert.Contains("workspace_info.json", resources);

        // The query of find_symbols is required, its optional filters are not.
        var findSymbols = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "tools", "find_symbols.json")))!;
        // Exactly one property is required, so none of the filters may appear in the required
        // list.
        Assert.Equal(new[] { "queryRegex" }, findSymbols["inputSchema"]!["required"]!.AsArray().Select(n => (string)n!));
    }

    [Fact]
    public void Schema_gives_enum_inputs_as_the_strings_the_server_takes()
    {
        var file = Path.Combine(root, "schema.json");
        Assert.Equal(0, Program.main(new[] { "schema", "--output", file }));
        var feedback = JsonNode.Parse(File.ReadAllText(file))!["tools"]!.AsArray().Single(t => (string)t!["name"]! == "submit_mcp_feedback")!;
        // The values are compared in order, so the schema must list tool, resource and server
        // exactly as given.
        Assert.Equal(new[] { "tool", "resource", "server" }, feedback["inputSchema"]!["properties"]!["subjectKind"]!["enum"]!.AsArray().Select(n => (string)n!));
    }
}
