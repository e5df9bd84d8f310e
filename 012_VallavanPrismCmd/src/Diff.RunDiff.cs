using System;
using System.IO;
using System.Linq;
using System.Threading;
using Vallavan.Services.Dump.Canonical.Diff;

namespace Vallavan.PrismCmd
{
    public static partial class Diff
    {
        /// <summary>A stream path without its ".ndjson" ending, e.g. "symbols/objects.ndjson" gives "symbols/objects".</summary>
        internal static string stripNdjson(string relativePath)
        {
            return relativePath.EndsWith(".ndjson", StringComparison.Ordinal)
                ? relativePath.Substring(0, relativePath.Length - ".ndjson".Length)
                : relativePath;
        }

        /// <summary>The dotted field path a field change names.</summary>
        internal static string fieldPath(FieldDiff.FieldChange change)
        {
            return change.Path;
        }

        /// <summary>Every comma-separated item of the repeated option values, trimmed, blanks dropped.</summary>
        internal static string[] splitList(string[] values)
        {
            return (values ?? Array.Empty<string>())
                .SelectMany(v => (v ?? "").Split(','))
                .Select(v => v.Trim())
                .Where(v => v.Length > 0)
                .ToArray();
        }

        /// <summary>
        /// The report without the field changes the --fields globs name; a changed record left with no field
        /// change, and a stream left with no record change, drop out too.
        /// </summary>
        internal static DiffReport.DiffResult withoutIgnoredFields(DiffReport.DiffResult report, string[] ignoredFields)
        {
            var globs = ignoredFields.Select(globToRegex).ToArray();
            var streams = report.ChangedStreams.Select(s =>
            {
                string stream = stripNdjson(s.RelativePath);
                var fields = s.FieldChanges
                    .Select(e => Tuple.Create(e.Item1, e.Item2.Where(fc => !qualifiedMatches(globs, stream, fieldPath(fc))).ToArray()))
                    .ToArray();
                var emptied = fields.Where(e => e.Item2.Length == 0).Select(e => e.Item1).ToArray();
                var records = s.RecordChanges
                    .Where(c => !(c is StreamDiff.RecordChange.RecordChanged rc && emptied.Any(k => k.SequenceEqual(rc.sortKey))))
                    .ToArray();
                return new DiffReport.StreamReport(s.RelativePath, s.ManifestFlagged, s.HeaderConsistency, records, fields.Where(e => e.Item2.Length > 0).ToArray());
            }).Where(s => s.RecordChanges.Length > 0).ToArray();
            return new DiffReport.DiffResult(report.Manifest, streams, report.Labels, report.Provenance, report.AllEqual);
        }

        /// <summary>
        /// Diffs two dump roots and writes the report (text or JSON) to the output file or stdout. Returns 0 when
        /// the dumps are equal or differ only in fields the --fields globs ignore, 1 when they differ or an
        /// integrity check asked for by --verify fails.
        /// </summary>
        internal static int runDiff(
            string beforeDir,
            string afterDir,
            string outputFile,
            string detail,
            string format,
            string verify,
            string[] includes,
            string[] extensions,
            string[] ignoredFields,
            string searchFile,
            CancellationToken ct)
        {
            var before = requireDumpRoot("before", beforeDir);
            var after = requireDumpRoot("after", afterDir);
            var detailLevel = parseDetail(detail);
            var outputFormat = parseFormat(format);
            var sides = parseVerify(verify);
            // --search-file selectors (one a line, `#` comments and blank lines skipped) join the --stream ones.
            var selectors = string.IsNullOrEmpty(searchFile) ? Array.Empty<string>()
                : File.ReadAllLines(searchFile).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith('#')).ToArray();
            bool checkBefore = sides == VerifySides.VerifyBefore || sides == VerifySides.VerifyBoth;
            bool checkAfter = sides == VerifySides.VerifyAfter || sides == VerifySides.VerifyBoth;
            if (checkBefore)
            {
                var r = verifySide("before", before);
                if (r.IsError) { Console.Error.WriteLine(r.ErrorValue); return 1; }
            }
            if (checkAfter)
            {
                var r = verifySide("after", after);
                if (r.IsError) { Console.Error.WriteLine(r.ErrorValue); return 1; }
            }
            ct.ThrowIfCancellationRequested();

            DiffReport.DiffResult report = DiffReport.diff(before, after);
            var exts = splitList(extensions).Select(stripNdjson).ToArray();
            if (exts.Length > 0)
            {
                // Extensions narrow the streams first; --stream selectors then apply in the renderer.
                var kept = report.ChangedStreams
                    .Where(s => exts.Any(e => stripNdjson(s.RelativePath).EndsWith(e, StringComparison.Ordinal)))
                    .ToArray();
                report = new DiffReport.DiffResult(report.Manifest, kept, report.Labels, report.Provenance, report.AllEqual);
            }
            ct.ThrowIfCancellationRequested();

            var ignored = splitList(ignoredFields);
            bool same = report.AllEqual || onlyIgnoredFieldsChanged(ignored, report);
            if (ignored.Length > 0)
                report = withoutIgnoredFields(report, ignored);
            var opts = new DiffReport.RenderOptions(detailLevel, splitList(includes).Concat(selectors).ToArray(), Array.Empty<string>(), outputFormat, checkBefore, checkAfter);
            var text = outputFormat.Equals(DiffReport.OutputFormat.Json)
                ? DiffReport.renderJson(opts, report)
                : DiffReport.renderText(opts, report);
            if (string.IsNullOrEmpty(outputFile))
            {
                Console.Out.Write(text);
            }
            else
            {
                var path = Path.GetFullPath(outputFile);
                var dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.WriteAllText(path, text);
            }

            return same ? 0 : 1;
        }
    }
}
