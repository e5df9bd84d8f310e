using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical;

/// <summary>
/// Human-readable and JSON rendering for the canonical dump verify report.
///
/// Both renderers consume the same <see cref="Verify.VerifyResult"/> record; there is no second
/// pass of byte comparison logic. Failures are surfaced in a stable order — issues for each
/// <see cref="Verify.StreamReport"/> in result order, followed by every extra file.
/// </summary>
public static class VerifyReport
{
    /// <summary>
    /// Per-run rendering options. <c>quiet = true</c> suppresses the "Verified streams"
    /// section in the text output.
    /// </summary>
    public sealed record RenderOptions
    {
        public RenderOptions(bool quiet)
        {
            Quiet = quiet;
        }

        public bool Quiet { get; }

        /// <summary>
        /// Default is not cached: each read returns a new instance with quiet off. Being a record,
        /// equality is by value, so callers cannot tell the difference.
        /// </summary>
        public static RenderOptions Default => new(quiet: false);
    }

    /// <summary>
    /// Human-readable report: a header, a <c>RESULT: ok (N streams verified, ...)</c> or
    /// <c>RESULT: integrity check failed</c> line that scripts can match on, then optional
    /// "Stream issues", "Extra .ndjson files" and "Verified streams" sections.
    /// </summary>
    public static string renderText(RenderOptions opts, Verify.VerifyResult result)
    {
        var sb = new StringBuilder();
        sb.Append("# Canonical Dump Verify Report").Append('\n');
        sb.Append(string.Format("schemaVersion:        {0}", result.schemaVersionNumber)).Append('\n');
        sb.Append(string.Format("manifest rootSha256:  {0}", result.manifestRootSha)).Append('\n');
        sb.Append(string.Format("recomputed rootSha256: {0}", result.recomputedRootSha)).Append('\n');

        // For an FSharpOption, null stands for None, so this keeps only the streams that carry an
        // issue.
        var failing = Array.FindAll(result.streamReports, r => !(r.reportIssue is null));
        // Streams without an issue. This can be nonzero even when allOkFlag is false, for example
        // when only extra files were found.
        var ok = result.streamReports.Length - failing.Length;

        // Headline: whether the dump is intact, and on success how many streams were verified.
        if (result.allOkFlag)
        {
            sb.Append(string.Format(
                    "RESULT: ok ({0} streams verified, manifest matches files)",
                    result.streamReports.Length))
                .Append('\n');
        }
        else
        {
            sb.Append("RESULT: integrity check failed").Append('\n');
        }

        if (failing.Length > 0)
        {
            // Each optional section starts with a blank line, so sections stay separated whichever
            // of them appear.
            sb.Append("").Append('\n');
            sb.Append("## Stream issues").Append('\n');

            for (var i = 0; i < failing.Length; i++)
            {
                var r = failing[i];
                // failing holds only reports with an issue, so this check never skips anything; it
                // guards the Value read on the next line.
                if (r.reportIssue is null) continue;
                var issue = r.reportIssue.Value;
                var label = describeIssue(issue);
                sb.Append(string.Format("  ! {0} -- {1}", r.reportRelativePath, label)).Append('\n');
            }
        }

        if (result.extraFilePaths.Length > 0)
        {
            sb.Append("").Append('\n');
            sb.Append("## Extra .ndjson files (not in manifest)").Append('\n');
            foreach (var rel in result.extraFilePaths)
            {
                sb.Append(string.Format("  + {0}", rel)).Append('\n');
            }
        }

        // The section is skipped when quiet is on or when no stream passed, so an empty heading is
        // never printed.
        if (!opts.Quiet && ok > 0)
        {
            sb.Append("").Append('\n');
            sb.Append(string.Format("## Verified streams ({0})", ok)).Append('\n');
            // The loop walks the full report list in result order rather than a filtered copy, so
            // verified streams keep the same relative order as in the JSON.
            foreach (var r in result.streamReports)
            {
                if (r.reportIssue is null)
                {
                    sb.Append(string.Format("  ok {0}", r.reportRelativePath)).Append('\n');
                }
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// JSON shape of the whole verify result, serialized through
    /// <c>RecordContracts.manifestJsonOptions</c>.
    /// </summary>
    public sealed record VerifyPayload(
        [property: JsonPropertyName("schemaVersion"), JsonPropertyOrder(0)] int schemaVersion,
        [property: JsonPropertyName("manifestRootSha256"), JsonPropertyOrder(1)] string manifestRootSha256,
        [property: JsonPropertyName("recomputedRootSha256"), JsonPropertyOrder(2)] string recomputedRootSha256,
        [property: JsonPropertyName("allOk"), JsonPropertyOrder(3)] bool allOk,
        [property: JsonPropertyName("streams"), JsonPropertyOrder(4)] StreamPayload[] streams,
        [property: JsonPropertyName("extraFiles"), JsonPropertyOrder(5)] string[] extraFiles);

    /// <summary>
    /// Flat per-stream verify result. The issue kind is carried as a label plus the expected /
    /// actual hash and count fields rather than as a discriminated union, so tools can read each
    /// entry's diagnostic via simple property reads.
    /// </summary>
    public sealed record StreamPayload(
        [property: JsonPropertyName("section"), JsonPropertyOrder(0)] string section,
        [property: JsonPropertyName("stream"), JsonPropertyOrder(1)] string stream,
        [property: JsonPropertyName("relativePath"), JsonPropertyOrder(2)] string relativePath,
        [property: JsonPropertyName("ok"), JsonPropertyOrder(3)] bool ok,
        [property: JsonPropertyName("issue"), JsonPropertyOrder(4)] string? issue,
        [property: JsonPropertyName("expectedSha256"), JsonPropertyOrder(5)] string? expectedSha256,
        [property: JsonPropertyName("actualSha256"), JsonPropertyOrder(6)] string? actualSha256,
        [property: JsonPropertyName("expectedCount"), JsonPropertyOrder(7)] int? expectedCount,
        [property: JsonPropertyName("actualCount"), JsonPropertyOrder(8)] int? actualCount);

    /// <summary>
    /// JSON payload that mirrors <see cref="Verify.VerifyResult"/>, with line endings normalized
    /// to <c>\n</c>. <c>allOk</c> is a top-level boolean and each stream carries its own
    /// <c>issue</c> label.
    /// </summary>
    public static string renderJson(Verify.VerifyResult result)
    {
        // Stream entries keep the index order of streamReports, with passing and failing streams
        // interleaved, unlike the text report, which groups them.
        var streams = new StreamPayload[result.streamReports.Length];
        for (var i = 0; i < streams.Length; i++)
        {
            streams[i] = toPayload(result.streamReports[i]);
        }

        var payload = new VerifyPayload(
            schemaVersion: result.schemaVersionNumber,
            manifestRootSha256: result.manifestRootSha,
            recomputedRootSha256: result.recomputedRootSha,
            allOk: result.allOkFlag,
            streams: streams,
            extraFiles: result.extraFilePaths);

        // Serializer output may use the platform newline when indentation is on, so "\r\n" is
        // folded to "\n" to keep the JSON byte-identical across operating systems.
        return JsonSerializer.Serialize(payload, RecordContracts.manifestJsonOptions).Replace("\r\n", "\n");
    }

    internal static StreamPayload toPayload(Verify.StreamReport r)
    {
        // The option's Value is read only after the null check below; reading Value on a null
        // option would throw.
        FSharpOption<Verify.StreamIssue>? issue = r.reportIssue;
        string? issueLabel = null;
        string? expectedSha = null;
        string? actualSha = null;
        int? expectedCount = default;
        int? actualCount = default;

        // A null FSharpOption is how F# represents None, so a stream with no issue becomes an ok
        // entry whose issue, hash and count fields are all null.
        if (issue is null) return new StreamPayload(
            section: r.sectionName,
            stream: r.streamName,
            relativePath: r.reportRelativePath,
            ok: true,
            issue: issueLabel,
            expectedSha256: expectedSha,
            actualSha256: actualSha,
            expectedCount: expectedCount,
            actualCount: actualCount);

        switch (issue.Value)
        {
            case Verify.StreamIssue.StreamShaMismatch dex:
            {
                issueLabel = "shaMismatch";
                expectedSha = dex._expected;
                actualSha = dex._actual;
                break;
            }
            case Verify.StreamIssue.StreamCountMismatch cex:
            {
                issueLabel = "countMismatch";
                expectedCount = cex._expected;
                actualCount = cex._actual;
                break;
            }
            // The combined case fills both hash and count pairs, so a consumer can check either
            // pair without knowing which of the mismatch labels it got.
            case Verify.StreamIssue.StreamCountAndShaMismatch cps:
            {
                issueLabel = "countAndShaMismatch";
                expectedSha = cps._expectedSha;
                expectedCount = cps._expectedCount;
                actualSha = cps._actualSha;
                actualCount = cps._actualCount;
                break;
            }
            // Any case not matched above is reported as "missing", with every expected/actual
            // field left null. A new StreamIssue case added later would be labelled "missing" here
            // until it gets its own arm.
            default:
                issueLabel = "missing";
                break;
        }

        return new StreamPayload(
            section: r.sectionName,
            stream: r.streamName,
            relativePath: r.reportRelativePath,
            ok: false,
            issue: issueLabel,
            expectedSha256: expectedSha,
            actualSha256: actualSha,
            expectedCount: expectedCount,
            actualCount: actualCount);
    }

    internal static string describeIssue(Verify.StreamIssue issue)
    {
        switch (issue)
        {
            case Verify.StreamIssue.StreamShaMismatch dex:
            {
                var expected = dex._expected;
                var actual = dex._actual;
                return string.Format("SHA MISMATCH (expected={0} actual={1})", expected, actual);
            }
            case Verify.StreamIssue.StreamCountMismatch cex:
            {
                var expected = cex._expected;
                var actual = cex._actual;
                return string.Format("COUNT MISMATCH (expected={0} actual={1})", expected, actual);
            }
            case Verify.StreamIssue.StreamCountAndShaMismatch cps:
            {
                var eSha = cps._expectedSha;
                var eCount = cps._expectedCount;
                var aSha = cps._actualSha;
                var aCount = cps._actualCount;
                return string.Format(
                    "COUNT+SHA MISMATCH (count {0} -> {1}; sha {2} -> {3})",
                    eCount,
                    aCount,
                    eSha,
                    aSha);
            }
            // Same fallback as toPayload: any case that is not one of the three mismatch kinds
            // renders as MISSING, so the text and JSON labels stay in step only while both
            // switches list the same cases.
            default:
                return "MISSING";
        }
    }
}
