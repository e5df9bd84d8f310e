/*
 * Runs the PrismCmd program in-process, with its console redirected, to test the dump, verify and
 * diff commands on copies of the C/AL test workspace. Each test instance gets its own temp folder
 * for the workspace copy, every dump and the log, and Dispose deletes it. The class belongs to the
 * "Console" collection because Run swaps the process-wide Console.Out and Console.Error, so tests
 * in that collection don't run in parallel. Dump takes dumps and fails the test on a nonzero exit,
 * and Edit alters a workspace or dump to create the differences the commands must detect.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Vallavan.PrismCmd;
using Xunit;

namespace Vallavan.Tests;

[Collection("Console")]
public class PrismCmdDumpTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder.
    /// </summary>
    readonly string root = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(root, true);

    /// <summary>Runs PrismCmd in-process; gives the exit code, stdout and stderr.</summary>
    static (int Code, string Out, string Err) Run(params string[] args)
    {
        // The original writers are put back in finally, so a throwing main can't leave later code
        // writing into these StringWriters.
        TextWriter oldOut = Console.Out, oldErr = Console.Error;
        var output = new StringWriter();
        var error = new StringWriter();
        Console.SetOut(output);
        Console.SetError(error);
        try { return (Program.main(args), output.ToString(), error.ToString()); }
        finally { Console.SetOut(oldOut); Console.SetError(oldErr); }
    }

    /// <summary>A copy of the test C/AL workspace under the temp folder.</summary>
    string Workspace(string name)
    {
        string ws = Path.Combine(root, name);
        // Only the first level of subfolders, such as codeunit, is copied together with its files;
        // files sitting directly in the workspace root are not copied.
        foreach (string dir in Directory.GetDirectories(ObjectStoreTests.CalWorkspace))
        {
            Directory.CreateDirectory(Path.Combine(ws, Path.GetFileName(dir)));
            foreach (string f in Directory.GetFiles(dir)) File.Copy(f, Path.Combine(ws, Path.GetFileName(dir), Path.GetFileName(f)));
        }
        return ws;
    }

    string Dump(string ws, string name, params string[] extra)
    {
        string dir = Path.Combine(root, name);
        // The dump goes to root/name, and the extra options are appended after the log-file
        // option.
        var r = Run(new[] { "dump", ws, dir, "--log-file", Path.Combine(root, "log.txt") }.Concat(extra).ToArray());
        Assert.True(r.Code == 0, r.Err);
        return dir;
    }

    /// <summary>
    /// Takes the one line containing "rootSha256:" and returns the text after its first colon;
    /// Single fails if there are none or several.
    /// </summary>
    static string RootSha(string output) =>
        output.Split('\n').Single(l => l.Contains("rootSha256:")).Split(':')[1].Trim();

    /// <summary>
    /// Replace changes every occurrence, so renaming "Rounded" changes both its declaration and its
    /// call.
    /// </summary>
    static void Edit(string file, string from, string to) => File.WriteAllText(file, File.ReadAllText(file).Replace(from, to));

    [Fact]
    public void Dump_writes_manifest_and_streams_the_same_each_time_and_scope_limits_the_sections()
    {
        string ws = Workspace("ws");
        var log = new[] { "--log-file", Path.Combine(root, "log.txt") };
        var first = Run(new[] { "dump", ws, Path.Combine(root, "a") }.Concat(log).ToArray());
        var second = Run(new[] { "dump", ws, Path.Combine(root, "b") }.Concat(log).ToArray());
        Assert.Equal(0, first.Code);
        Assert.Contains(Path.Combine(root, "a"), first.Out);
        // The root hash must be 64 lowercase hex digits, the hex form of a SHA-256.
        Assert.Matches("^[0-9a-f]{64}$", RootSha(first.Out));
        // Two dumps of the same workspace into different folders give the same root hash, so the
        // output path doesn't affect it.
        Assert.Equal(RootSha(first.Out), RootSha(second.Out));
        Assert.True(File.Exists(Path.Combine(root, "a", "manifest.json")));
        Assert.Contains("AddBalance", File.ReadAllText(Path.Combine(root, "a", "symbolIndex", "objects", "objectMembers.ndjson")));
        Assert.Contains("\"@count\":3", File.ReadAllText(Path.Combine(root, "a", "objectGraph", "edges.ndjson")));

        string scoped = Dump(ws, "s", "--scope", "symbol-index");
        // With scope symbol-index, only that section's folder is written.
        Assert.Equal(new[] { "symbolIndex" }, Directory.GetDirectories(scoped).Select(Path.GetFileName).ToArray());
    }

    [Fact]
    public void Dump_refuses_a_bad_scope_and_dumps_a_workspace_with_a_broken_object_with_its_parse_failure()
    {
        string ws = Workspace("ws");
        var bad = Run("dump", ws, Path.Combine(root, "x"), "--scope", "everything");
        Assert.NotEqual(0, bad.Code);
        Assert.Contains("Unknown scope (use: all, symbol-index", bad.Err);
        // A refused scope creates no output folder.
        Assert.False(Directory.Exists(Path.Combine(root, "x")));

        Edit(Path.Combine(ws, "codeunit", "50001.txt"), "Cust.MODIFY;", "Cust.MODIFY(;");
        string dump = Dump(ws, "broken");
        // Checks the second line of the parse-failure stream.
        Assert.Contains("Codeunit", File.ReadAllText(Path.Combine(dump, "diagnostics", "parseFailures.ndjson")).Split('\n')[1]);
        Assert.Contains("\"failedCount\":1", File.ReadAllText(Path.Combine(dump, "diagnostics", "workspaceDiagnostics.ndjson")));
        // The broken codeunit is still listed in objectInfo, flagged with parseError rather than
        // dropped.
        Assert.Contains(File.ReadAllLines(Path.Combine(dump, "symbolIndex", "objects", "objectInfo.ndjson")), l => l.Contains("Codeunit") && l.Contains("\"parseError\":true"));
    }

    [Fact]
    public void Dump_names_each_input_file_from_the_workspace_root_however_the_workspace_path_is_written()
    {
        Workspace("ws");
        // The workspace path goes through "ws/../ws", yet relPath must still be relative to the
        // workspace root and use forward slashes.
        string dump = Dump(Path.Combine(root, "ws", "..", "ws"), "d");
        Assert.Contains("{\"relPath\":\"codeunit/50001.txt\",", File.ReadAllText(Path.Combine(dump, "provenance", "inputs.ndjson")));
    }

    [Fact]
    public void Verify_admits_a_dump_in_text_and_json_and_refuses_it_after_a_stream_byte_changes()
    {
        string dump = Dump(Workspace("ws"), "d");
        var text = Run("verify", dump);
        Assert.Equal(0, text.Code);
        Assert.Contains("RESULT: ok", text.Out);
        var json = Run("verify", dump, "--format", "json");
        Assert.True(JsonDocument.Parse(json.Out).RootElement.GetProperty("allOk").GetBoolean());

        string edges = Path.Combine(dump, "objectGraph", "edges.ndjson");
        byte[] bytes = File.ReadAllBytes(edges);
        // Flipping the lowest bit of the fifth-to-last byte changes the stream's SHA-256 without
        // changing its length.
        bytes[bytes.Length - 5] ^= 1;
        File.WriteAllBytes(edges, bytes);
        // Even with --quiet, the mismatch line is printed.
        var refused = Run("verify", dump, "--quiet");
        Assert.NotEqual(0, refused.Code);
        Assert.Contains("objectGraph/edges.ndjson -- SHA MISMATCH", refused.Out);
    }

    [Fact]
    public void Diff_reports_the_codeunit_whose_procedure_changed_in_text_and_json()
    {
        string ws = Workspace("ws");
        string before = Dump(ws, "before");
        Edit(Path.Combine(ws, "codeunit", "50001.txt"), "Rounded", "RoundTo");
        string after = Dump(ws, "after");

        var text = Run("diff", before, after);
        // diff exits with 1 when the dumps differ and 0 when they are equal, as the identical-dump
        // check below shows.
        Assert.Equal(1, text.Code);
        Assert.Contains("+ Codeunit Test Mgt. (", text.Out);
        Assert.Contains("| Procedure | RoundTo", text.Out);
        var json = Run("diff", before, after, "--format", "json");
        Assert.Equal(1, json.Code);
        var members = JsonDocument.Parse(json.Out).RootElement.GetProperty("streams").EnumerateArray()
            .Single(s => s.GetProperty("relativePath").GetString() == "symbolIndex/objects/objectMembers.ndjson");
        Assert.Equal(1, members.GetProperty("added").GetInt32());
    }

    [Fact]
    public void Diff_in_json_names_the_schema_versions_of_the_manifests_as_its_schema_version_mismatch()
    {
        string ws = Workspace("ws");
        // The before dump is limited to symbol-index, while the after dump is complete.
        string before = Dump(ws, "before", "--scope", "symbol-index");
        string after = Dump(ws, "after");
        // The manifest is edited directly, so one schemaVersion reads 1 and the other 2; the match
        // depends on the exact spacing of the JSON text.
        Edit(Path.Combine(after, "manifest.json"), "\"schemaVersion\": 1", "\"schemaVersion\": 2");

        var json = JsonDocument.Parse(Run("diff", before, after, "--format", "json").Out).RootElement;
        Assert.Equal(new[] { 1, 2 }, json.GetProperty("schemaVersionMismatch").EnumerateArray().Select(e => e.GetInt32()));
    }

    [Fact]
    public void Diff_leaves_out_the_fields_named_and_finds_identical_dumps_equal()
    {
        string ws = Workspace("ws");
        string before = Dump(ws, "before");
        // Changing the rounding precision changes the file's size and its hash.
        Edit(Path.Combine(ws, "codeunit", "50001.txt"), "ROUND(Value,0.01)", "ROUND(Value,0.1)");
        string after = Dump(ws, "after");

        var all = Run("diff", before, after);
        Assert.Contains("~ sizeBytes", all.Out);
        // --fields names the fields to leave out. With sizeBytes dropped, fileSha256 still
        // differs, so the exit code stays 1.
        var some = Run("diff", before, after, "--fields", "sizeBytes");
        Assert.Equal(1, some.Code);
        Assert.DoesNotContain("sizeBytes", some.Out);
        Assert.Contains("~ fileSha256", some.Out);

        var same = Run("diff", before, before);
        Assert.Equal(0, same.Code);
        Assert.Contains("RESULT: equal", same.Out);
    }

    [Fact]
    public void Diff_shows_only_the_streams_its_search_file_names_and_refuses_a_missing_search_file()
    {
        string ws = Workspace("ws");
        string before = Dump(ws, "before");
        Edit(Path.Combine(ws, "codeunit", "50001.txt"), "Rounded", "RoundTo");
        string after = Dump(ws, "after");
        string selectors = Path.Combine(root, "selectors.txt");
        // The selector file holds a # comment line, a blank line and one stream path written
        // without its .ndjson extension.
        File.WriteAllText(selectors, "# members only\n\nsymbolIndex/objects/objectMembers\n");

        var picked = Run("diff", before, after, "--search-file", selectors);
        // "(+1 -1 ~0)": the renamed procedure counts as one added and one removed member, not as a
        // changed one.
        Assert.Contains("~ symbolIndex/objects/objectMembers.ndjson (+1 -1 ~0)", picked.Out);
        Assert.DoesNotContain("~ provenance/inputs.ndjson (+", picked.Out);
        var missing = Run("diff", before, before, "--search-file", Path.Combine(root, "none.txt"));
        // A missing search file also gives exit 1, the same code as a found difference, so the
        // message on stderr is what tells them apart.
        Assert.Equal(1, missing.Code);
        Assert.Contains("Diff failed:", missing.Err);
    }

    [Fact]
    public void Diff_reports_the_same_changes_when_a_stream_holds_its_records_in_another_order()
    {
        string ws = Workspace("ws");
        string before = Dump(ws, "before");
        Edit(Path.Combine(ws, "codeunit", "50001.txt"), "Rounded", "RoundTo");
        string after = Dump(ws, "after");
        string members = Path.Combine(after, "symbolIndex", "objects", "objectMembers.ndjson");
        (int, int) Counts() => JsonDocument.Parse(Run("diff", before, after, "--format", "json").Out).RootElement.GetProperty("streams").EnumerateArray()
            .Where(s => s.GetProperty("relativePath").GetString() == "symbolIndex/objects/objectMembers.ndjson")
            .Select(s => (s.GetProperty("added").GetInt32(), s.GetProperty("removed").GetInt32())).Single();
        var inOrder = Counts();

        var lines = File.ReadAllLines(members);
        // The first line stays in place and the rest are reversed. The counts must not change, so
        // records are matched by content rather than by position.
        File.WriteAllLines(members, lines.Take(1).Concat(lines.Skip(1).Reverse()));
        Assert.Equal(inOrder, Counts());
    }
}
