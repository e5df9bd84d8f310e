/*
 * Defines the `verify` subcommand. The command's action reads one dump-directory argument and
 * three options, and passes them to runAsync. runAsync wraps the runVerify call and turns its
 * outcome or failure into an exit code. Helpers check a dump root and normalize the format text.
 */
using System;
using System.CommandLine;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.PrismCmd;

/// Admission gate over a canonical dump root: the same reconstruct-and-check a
/// `prism load` performs, minus the server socket.
public static partial class Verify
{
    /// <summary>
    /// Resolves dir to an absolute path. It accepts the path only if it is an existing directory
    /// that contains manifest.json. Either failure throws ArgumentException naming "dump-dir".
    /// </summary>
    internal static string requireDumpRoot(string dir)
    {
        var d = Path.GetFullPath(dir);
        if (!Directory.Exists(d)) throw new ArgumentException($"Directory not found: {d}", "dump-dir");
        if (!File.Exists(Path.Combine(d, "manifest.json")))
            throw new ArgumentException($"Not a canonical dump root (missing manifest.json): {d}", "dump-dir");
        return d;
    }

    /// <summary>
    /// Trims and lowercases the input, so " JSON " yields "json". Null, empty or blank input yields
    /// "text". Any other value throws and quotes the normalized text.
    /// </summary>
    internal static string parseFormat(string text)
    {
        switch ((text ?? "").Trim().ToLowerInvariant())
        {
            case "json":
                return "json";
            case "":
            case "text":
                return "text";
            case var other:
                throw new ArgumentException($"Unknown --format '{other}' (use: text | json)", "format");
        }
    }

    /// <summary>
    /// Returns a callback so the token is checked when the action runs it. A token already
    /// cancelled yields a cancelled task. Cancellation caught during the run becomes 130, and other
    /// exceptions become 1, with a message on stderr. The work runs synchronously, so the task is
    /// already complete.
    /// </summary>
    internal static Func<CancellationToken, Task<int>> runAsync(string dumpDir, string outputFile, string format, bool quiet)
    {
        return ct =>
        {
            if (ct.IsCancellationRequested)
                return Task.FromCanceled<int>(ct);

            int result;
            try
            {
                ct.ThrowIfCancellationRequested();
                result = runVerify(dumpDir, outputFile, format, quiet, ct);
            }
            catch (OperationCanceledException)
            {
                Console.Error.WriteLine("Verify cancelled.");
                result = 130;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Verify failed: {ex.Message}");
                result = 1;
            }
            return Task.FromResult(result);
        };
    }

    internal static readonly Argument<string> dumpDirArg =
        new Argument<string>("dump-dir") { Description = "Canonical dump root (contains manifest.json, entity/, changeset/)." };

    internal static readonly Option<string> outputOpt =
        new Option<string>("--output-file") { Description = "Output file path (stdout when omitted)." };

    /// <summary>
    /// DefaultValueFactory supplies "text" when --format is absent.
    /// </summary>
    internal static readonly Option<string> formatOpt =
        new Option<string>("--format")
        {
            Description = "Output format: text (default) or json.",
            DefaultValueFactory = _ => "text"
        };

    internal static readonly Option<bool> quietOpt =
        new Option<bool>("--quiet", "-q") { Description = "Suppress informational stderr; print only the result." };

    /// <summary>
    /// Built once, when the type is first initialized, and shared by every caller.
    /// </summary>
    public static Command command { get; } = createCommand();

    private static Command createCommand()
    {
        var cmd = new Command("verify", "Admit a canonical dump root (the gate `prism load` applies), without serving it.")
        {
            Arguments = { dumpDirArg },
            Options = { outputOpt, formatOpt, quietOpt }
        };
        // Builds the runner from the parsed values and calls it at once with the action's
        // cancellation token. The resulting Task carries the exit code.
        cmd.SetAction((parseResult, cancellationToken) =>
            runAsync(
                parseResult.GetValue(dumpDirArg),
                parseResult.GetValue(outputOpt),
                parseResult.GetValue(formatOpt),
                parseResult.GetValue(quietOpt))(cancellationToken));
        return cmd;
    }
}
