using System.CommandLine;
using Serilog.Events;
using Vallavan.PrismCmd;

namespace a;

/// <summary>Startup values of <c>Vallavan.PrismCmd.Dump</c>: the <c>dump</c> command, its arguments and options.</summary>
internal static class dj
{
    /// <summary>The finished <c>dump</c> command (arguments, options and action).</summary>
    internal static readonly Command nn;

    internal static readonly Command no;

    internal static Command np;

    internal static readonly Argument<string> nq;

    internal static readonly Argument<string> nr;

    internal static readonly Option<string> ns;

    internal static readonly Option<string> nt;

    internal static Option<string> nu;

    internal static readonly Option<string> nv;

    internal static readonly Option<LogEventLevel> nw;

    static dj()
    {
        nq = new Argument<string>("workspace") { Description = "C/AL workspace folder to load." };
        nr = new Argument<string>("output") { Description = "Directory the canonical dump is written to." };
        ns = new Option<string>("--scope")
        {
            Description = "Sections to write: all | symbol-index | object-graph | diagnostics | translation | provenance.",
            DefaultValueFactory = Dump.DefaultScope.Invoke
        };
        ns.Validators.Add(Dump.ValidateScope.Invoke);
        nv = new Option<string>("--log-file") { Description = "Optional log file path." };
        nw = new Option<LogEventLevel>("--log-level")
        {
            Description = "Minimum severity written to the log.",
            DefaultValueFactory = _ => LogEventLevel.Information
        };
        no = new Command("dump", "Write the canonical dump of a C/AL workspace (symbol index, object graph, diagnostics, translation, provenance) to a directory.");
        no.Arguments.Add(nq);
        no.Arguments.Add(nr);
        no.Options.Add(ns);
        no.Options.Add(nv);
        no.Options.Add(nw);
        no.SetAction(Dump.Handle.Invoke);
        np = no;
        nn = no;
    }
}
