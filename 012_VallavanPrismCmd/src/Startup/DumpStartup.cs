/*
 * Builds the dump command once, in the static constructor, from the workspace and output
 * arguments, a --scope option whose default and validator come from Dump, the two log options, and
 * Dump.Handle as its action. Fields are assigned in dependency order, because the command can only
 * take arguments and options that already exist.
 */
using System.CommandLine;
using Serilog.Events;
using Vallavan.PrismCmd;

namespace Vallavan.PrismCmd.Startup;

/// <summary>Startup values of <c>Vallavan.PrismCmd.Dump</c>: the <c>dump</c> command, its arguments and options.</summary>
internal static class DumpStartup
{
    /// <summary>The finished <c>dump</c> command (arguments, options and action).</summary>
    internal static readonly Command FinishedCommand;

    internal static readonly Command BaseCommand;

    internal static Command ConfiguredCommand;

    internal static readonly Argument<string> WorkspaceArgument;

    internal static readonly Argument<string> OutputArgument;

    internal static readonly Option<string> ScopeOption;

    internal static readonly Option<string> ExtraOption;

    internal static Option<string> ConfiguredOption;

    internal static readonly Option<string> LogFileOption;

    internal static readonly Option<LogEventLevel> LogLevelOption;

    static DumpStartup()
    {
        WorkspaceArgument = new Argument<string>("workspace") { Description = "C/AL workspace folder to load." };
        OutputArgument = new Argument<string>("output") { Description = "Directory the canonical dump is written to." };
        ScopeOption = new Option<string>("--scope")
        {
            Description = "Sections to write: all | symbol-index | object-graph | diagnostics | translation | provenance.",
            DefaultValueFactory = Dump.DefaultScope.Invoke
        };
        // Validators run while parsing, so a bad --scope value is reported and Dump.Handle is not
        // called.
        ScopeOption.Validators.Add(Dump.ValidateScope.Invoke);
        LogFileOption = new Option<string>("--log-file") { Description = "Optional log file path." };
        LogLevelOption = new Option<LogEventLevel>("--log-level")
        {
            Description = "Minimum severity written to the log.",
            DefaultValueFactory = _ => LogEventLevel.Information
        };
        BaseCommand = new Command("dump", "Write the canonical dump of a C/AL workspace (symbol index, object graph, diagnostics, translation, provenance) to a directory.");
        BaseCommand.Arguments.Add(WorkspaceArgument);
        BaseCommand.Arguments.Add(OutputArgument);
        BaseCommand.Options.Add(ScopeOption);
        BaseCommand.Options.Add(LogFileOption);
        BaseCommand.Options.Add(LogLevelOption);
        BaseCommand.SetAction(Dump.Handle.Invoke);
        // ConfiguredCommand and FinishedCommand end up as the same Command object as BaseCommand,
        // so anything added through one of them shows in the others.
        ConfiguredCommand = BaseCommand;
        FinishedCommand = BaseCommand;
    }
}
