/*
 * Builds the "diff" command, which compares two canonical dump root directories and passes the
 * parsed values to runDiff. The command action reads the shared static options and its own local
 * options, then calls runAsync. runAsync wraps runDiff so that cancellation gives exit code 130
 * and any other exception gives exit code 1, with the message on stderr. Helpers turn the
 * --detail, --format and --verify text into enum values and check that a directory holds
 * manifest.json. Other helpers run an integrity check on one side and decide, through glob
 * patterns, whether a diff report holds only changes to fields the user asked to ignore.
 */
using System;
using System.CommandLine;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Vallavan.Services.Dump.Canonical.Diff;
using VerifyReportNs = Vallavan.Services.Dump.Canonical.VerifyReport;

namespace Vallavan.PrismCmd
{
    public static partial class Diff
    {
        /// <summary>
        /// Resolves dir against the current directory and returns the absolute form, so later paths
        /// and error messages name the full location. It throws ArgumentException, with label as
        /// the parameter name, when the directory or its manifest.json is absent.
        /// </summary>
        internal static string requireDumpRoot(string label, string dir)
        {
            string abs = System.IO.Path.GetFullPath(dir);
            if (!System.IO.Directory.Exists(abs))
                throw new ArgumentException($"{label} directory not found: {abs}", label);
            // The manifest check is the only test that the directory is a dump root, so any folder
            // that contains a file with this name passes.
            string manifest = System.IO.Path.Combine(abs, "manifest.json");
            if (!System.IO.File.Exists(manifest))
                throw new ArgumentException(
                    $"{label} is not a canonical dump root (missing manifest.json): {abs}", label);
            return abs;
        }

        /// <summary>
        /// Which sides get the integrity check before diffing; parseVerify produces these values
        /// from the --verify text.
        /// </summary>
        internal enum VerifySides
        {
            VerifyNone,
            VerifyBefore,
            VerifyAfter,
            VerifyBoth
        }

        /// <summary>
        /// Accepts the value case-insensitively and ignores surrounding whitespace, so " Full "
        /// gives Full.
        /// </summary>
        internal static DiffReport.DetailLevel parseDetail(string text)
        {
            // A null value is treated as empty, and empty falls through to the default Changes
            // level below. The error message quotes the normalized text, not the raw input.
            string k = (text ?? "").Trim().ToLowerInvariant();
            if (k == "summary") return DiffReport.DetailLevel.Summary;
            if (k == "full") return DiffReport.DetailLevel.Full;
            if (k == "" || k == "changes") return DiffReport.DetailLevel.Changes;
            throw new ArgumentException(
                $"Unknown --detail '{k}' (use: summary | changes | full)", "detail");
        }

        /// <summary>
        /// Uses the same normalization as parseDetail: null, empty or "text" give Text, "json"
        /// gives Json, and anything else throws.
        /// </summary>
        internal static DiffReport.OutputFormat parseFormat(string text)
        {
            string k = (text ?? "").Trim().ToLowerInvariant();
            if (k == "json") return DiffReport.OutputFormat.Json;
            if (k == "" || k == "text") return DiffReport.OutputFormat.Text;
            throw new ArgumentException(
                $"Unknown --format '{k}' (use: text | json)", "format");
        }

        /// <summary>
        /// Null, empty and "none" all give VerifyNone, which matches the option's default of
        /// "none".
        /// </summary>
        internal static VerifySides parseVerify(string text)
        {
            string k = (text ?? "").Trim().ToLowerInvariant();
            if (k == "none" || k == "") return VerifySides.VerifyNone;
            if (k == "before") return VerifySides.VerifyBefore;
            if (k == "after") return VerifySides.VerifyAfter;
            if (k == "both") return VerifySides.VerifyBoth;
            throw new ArgumentException(
                $"Unknown --verify '{k}' (use: none | before | after | both)", "verify");
        }

        /// <summary>
        /// Returns an F# Result so callers can branch on Ok or Error. The Ok case carries null,
        /// which is how F# unit appears from C#.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string> verifySide(string label, string root)
        {
            Vallavan.Services.Dump.Canonical.Verify.VerifyResult r = Vallavan.Services.Dump.Canonical.Verify.verify(root);
            if (r.AllOk)
                return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string>.NewOk(null);
            // Only a failing verify result is rendered. Its text report follows a line that names
            // the side label and root, e.g. "before-side integrity check failed for /abs/root".
            string report = VerifyReportNs.renderText(new VerifyReportNs.RenderOptions(false), r);
            return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string>.NewError(
                $"{label}-side integrity check failed for {root}\n{report}");
        }

        // ---- `fields` selector ------------------------------------------

        // Compile a shell-style glob (`*`, `?`) into an anchored .NET regex.
        internal static Regex globToRegex(string glob)
        {
            // Example: "*.Find" becomes "^.*\.Find$" and "Root.F?nd" becomes "^Root\.F.nd$".
            var sb = new StringBuilder();
            sb.Append('^');
            for (int i = 0; i < glob.Length; i++)
            {
                char c = glob[i];
                switch (c)
                {
                    case '*': sb.Append(".*"); break;
                    case '?': sb.Append('.'); break;
                    default:
                        // Escapes regex metacharacters so that a dot in a field path matches only
                        // a literal dot; all other characters are copied as they are.
                        if (Regex.IsMatch(c.ToString(), @"[\.\+\(\)\[\]\{\}\^\$\|\\]"))
                            sb.Append('\\').Append(c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            // Anchoring at both ends makes a glob match whole strings only, so "Find" does not
            // match "Root.Find". An empty glob gives "^$", which matches only an empty string. No
            // RegexOptions are set, so matching is case-sensitive.
            sb.Append('$');
            return new Regex(sb.ToString());
        }

        // True when any pattern matches `stream:field` or the bare field path.
        internal static bool qualifiedMatches(Regex[] patterns, string stream, string field)
        {
            string qualified = stream + ":" + field;
            if (patterns == null)
                throw new ArgumentNullException(nameof(patterns));
            bool hit = false;
            // Stops at the first pattern that matches; an empty pattern array yields false.
            for (int i = 0; i < patterns.Length && !hit; i++)
                hit = patterns[i].IsMatch(qualified) || patterns[i].IsMatch(field);
            return hit;
        }

        // True when every remaining change in the report is covered by the
        // `--fields` globs: no added or removed records, no input or schema
        // changes, and every changed field matches one of the globs.
        internal static bool onlyIgnoredFieldsChanged(string[] ignoredFields, DiffReport.DiffResult report)
        {
            // With no globs the answer is false, so omitting --fields never marks a report as
            // ignorable.
            if (ignoredFields == null || ignoredFields.Length == 0)
                return false;
            // The globs are compiled once here and reused for every stream, field and provenance
            // delta below.
            Regex[] regexes = new Regex[ignoredFields.Length];
            for (int i = 0; i < regexes.Length; i++)
                regexes[i] = globToRegex(ignoredFields[i]);

            // An empty ChangedStreams list counts as clean.
            bool streamsClean = report.ChangedStreams.All(s =>
            {
                string stream = stripNdjson(s.RelativePath);
                // Any record change other than RecordChanged, such as a record present on one side
                // only, makes the stream unclean.
                bool recordsClean = s.RecordChanges.All(change => change is StreamDiff.RecordChange.RecordChanged);
                // Each FieldChanges entry pairs a key with its list of field changes, and every
                // change in every list must match a glob.
                bool fieldsClean = s.FieldChanges.All(entry =>
                    entry.Item2.All(fc => qualifiedMatches(regexes, stream, fieldPath(fc))));
                return recordsClean && fieldsClean;
            });
            bool provenanceClean;
            var prov = report.Provenance;
            // Provenance present on only one side cannot be explained by ignored fields.
            if (prov.IsOnlyBefore || prov.IsOnlyAfter)
            {
                provenanceClean = false;
            }
            else if (prov is ProvenanceDiff.ProvenanceComparison.Both bv)
            {
                ProvenanceDiff.ScalarDelta[] wsDeltas = bv.workspaceDeltas;
                ProvenanceDiff.ScalarDelta[] toolingDeltas = bv.toolingDeltas;
                ProvenanceDiff.InputDelta[] inputDeltas = bv.inputDeltas;
                ProvenanceDiff.ScalarDelta[] envDeltas = bv.environmentDeltas;
                // Input deltas can never be ignored. Tooling, workspace and environment deltas are
                // matched under pseudo stream names, so a glob like "provenance/tooling:*" ignores
                // every tooling field.
                provenanceClean =
                    inputDeltas.Length == 0 &&
                    toolingDeltas.All(d => qualifiedMatches(regexes, "provenance/tooling", d.Field)) &&
                    wsDeltas.All(d => qualifiedMatches(regexes, "provenance/workspace", d.Field)) &&
                    envDeltas.All(d => qualifiedMatches(regexes, "provenance/environment", d.Field));
            }
            else
            {
                // Any other provenance case adds no change that needs accounting for.
                provenanceClean = true;
            }
            bool changesClean = streamsClean && provenanceClean;
            // A non-null schema version mismatch makes the result false even when every stream and
            // provenance change matched.
            return report.Manifest.SchemaVersionMismatch == null && changesClean;
        }

        // ---- command view -----------------------------------------------

        internal static readonly Argument<string> beforeArgument = new Argument<string>("before") { Description = "Before-side dump directory" };
        internal static readonly Argument<string> afterArgument = new Argument<string>("after") { Description = "After-side dump directory" };
        internal static readonly Option<string> outOption = new Option<string>("--out", "-o") { Description = "Write report to FILE (defaults to stdout)" };
        /// <summary>
        /// When the option is omitted, the default factories supply "changes", "text" and "none",
        /// which the parse functions above map to Changes, Text and VerifyNone.
        /// </summary>
        internal static readonly Option<string> detailOption = new Option<string>("--detail", "-d") { Description = "Detail level: summary | changes | full", DefaultValueFactory = _arg1 => "changes" };
        internal static readonly Option<string> formatOption = new Option<string>("--format") { Description = "Output format: text | json", DefaultValueFactory = _arg2 => "text" };
        /// <summary>
        /// AllowMultipleArgumentsPerToken lets one tag take several values, e.g. "--stream a b".
        /// </summary>
        internal static readonly Option<string[]> streamsOption = new Option<string[]>("--stream", "--streams") { Description = "Restrict to SELECTOR[,SELECTOR,...] (OR, then AND with extensions filter)", AllowMultipleArgumentsPerToken = true };
        internal static readonly Option<string[]> extensionsOption = new Option<string[]>("--extensions", "--extension", "-e") { Description = "Only diff streams whose canonical stream path ends with EXT (`.ndjson` is optional; example: `--extensions dependents,bodies`, OR-semantics, API streams only)", AllowMultipleArgumentsPerToken = true };
        internal static readonly Option<string> verifyOption = new Option<string>("--verify") { Description = "Integrity-check INDEX exports on each side first: none | before | after | both", DefaultValueFactory = _arg3 => "none" };
        internal static readonly Option<string[]> fieldsOption = new Option<string[]>("--fields", "--field") { Description = "Ignore noisy fields: comma-separated globs (one per tag). `*` (any chars) and `?` are wildcards; dots separate nested fields, so `typeName` ignores a root scalar, `*.Find` mirrors any direct child, `*.*.Find` any grandchild, `Root.Find` exactly that path. Fully excluded records never count toward records-changed. Repeat the tag (e.g. `--fields NormalizedPath` `--fields FullName`) or pass a comma-separated list. Field stems under each tag live in `Prism.Services.Dump.Canonical.Diff.DiffFieldRegistry.entries`" };

        /// <summary>
        /// Static initializers run in textual order, so every option field above is already set
        /// when buildCommand runs. Moving this property above them would put null entries into the
        /// command.
        /// </summary>
        public static Command command { get; } = buildCommand();

        // ---- command construction ---------------------------------------

        static Command buildCommand()
        {
            // These options are created on each build and stay local to it; the action reads only
            // --search-file among them.
            var searchFileOpt = new Option<string>("--search-file") { Description = "Read selectors from FILE, one per line (`#` comments, blank lines ignored). Same OR-semantics as `--stream`; may combine with it. A missing FILE is an error." };
            var selectionOpt = new Option<string>("--selection") { Description = "Include before/after selection summaries: none | summary | queries | ranking | full" };
            var maxChangesOpt = new Option<int?>("--max-stream-changes") { Description = "Cap per-stream change entries (total count still reported truthfully). Absent = uncapped; 0 = summaries only" };
            var outFileOpt = new Option<string>("--output-file") { Description = "Extract matching records as NDJSON to FILE (requires `--stream` or `--extensions` in single-session mode)" };
            var compactOpt = new Option<bool>("--compact") { Description = "Compact-JSON-mode: emit extracted records as compact single-line serializer JSON (default: pretty-printed)" };

            // The collection initializer adds each argument and option to the command in this
            // order.
            var cmd = new Command("diff", "Deterministic structural diff between two canonical dump ROOT directories (read-only; stdout report)")
            {
                beforeArgument, afterArgument, outOption, detailOption, formatOption, streamsOption, searchFileOpt,
                extensionsOption, selectionOpt, maxChangesOpt, verifyOption, fieldsOption, outFileOpt, compactOpt
            };

            // No value is validated here. Anything that throws further down is caught in runAsync
            // and reported with exit code 1.
            cmd.SetAction((parseResult, cancellationToken) =>
            {
                var before = parseResult.GetValue(beforeArgument);
                var after = parseResult.GetValue(afterArgument);
                var outFile = parseResult.GetValue(outOption);
                var detail = parseResult.GetValue(detailOption);
                var format = parseResult.GetValue(formatOption);
                var picked = parseResult.GetValue(streamsOption);
                var excludes = parseResult.GetValue(extensionsOption);
                var ignoredFields = parseResult.GetValue(fieldsOption);
                // Only these options reach runDiff. --selection, --max-stream-changes, --output-file
                // and --compact are accepted on the command line but not passed through: nothing in
                // the diff or its renderers takes them.
                return runAsync(before, after, outFile, detail, format, parseResult.GetValue(verifyOption), picked, excludes, ignoredFields, parseResult.GetValue(searchFileOpt))(cancellationToken);
            });
            return cmd;
        }

        /// <summary>
        /// Captures every argument in a closure and returns the function the command action invokes
        /// with its token. The diff itself runs synchronously inside that function.
        /// </summary>
        internal static Func<CancellationToken, Task<int>> runAsync(
            string beforeDir,
            string afterDir,
            string outputFile,
            string detail,
            string format,
            string verify,
            string[] includes,
            string[] excludes,
            string[] ignoredFields,
            string searchFile)
        {
            int run(CancellationToken cancellationToken)
            {
                try
                {
                    // A token cancelled after the outer check but before the diff starts still
                    // ends as exit code 130 through the catch below.
                    cancellationToken.ThrowIfCancellationRequested();
                    var ct = cancellationToken;
                    return runDiff(
                        beforeDir,
                        afterDir,
                        outputFile,
                        detail,
                        format,
                        verify,
                        includes,
                        excludes,
                        ignoredFields,
                        searchFile,
                        ct);
                }
                catch (OperationCanceledException)
                {
                    // 130 is the usual shell code for an interrupted process. This catch has to
                    // come before the general one, which would otherwise take cancellation too.
                    Console.Error.WriteLine("Diff cancelled.");
                    return 130;
                }
                catch (Exception ex)
                {
                    // Only the message is printed, with no stack trace, and every other failure,
                    // such as an ArgumentException, gives exit code 1.
                    var msg = ex.Message;
                    Console.Error.WriteLine($"Diff failed: {msg}");
                    return 1;
                }
            }

            // A token that is already cancelled yields a cancelled task without running the diff
            // or printing anything. Otherwise run executes at once on the calling thread, and its
            // exit code is wrapped in a completed task.
            return cancellationToken => cancellationToken.IsCancellationRequested
                ? Task.FromCanceled<int>(cancellationToken)
                : Task.FromResult(run(cancellationToken));
        }
    }
}
