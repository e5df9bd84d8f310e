/*
 * Implements the command-line "dump" command, which writes a canonical translation dump of a
 * workspace's object index to an output directory. Handle reads the workspace, output directory,
 * scope and logging values from the parse result, configures logging, and calls runAsync. runAsync
 * only packages its inputs into a RunStateMachine inside a RunTask, and nothing runs until that
 * task is invoked with a cancellation token. writeDump builds a DumpRequest from an
 * ObjectIndexStore, calls Runner.run and prints a summary. The command, argument and option
 * properties all read from, and two of them write to, shared state on Startup.DumpStartup.
 */
using System;
using System.Collections;
using System.CommandLine;
using System.CommandLine.Parsing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Serilog.Events;
using Vallavan.Index;
using Vallavan.Services.Dump.Canonical;
using static Vallavan.Services.Dump.Canonical.Runner;
using CancellableData = IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<int, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<int>>;

namespace Vallavan.PrismCmd;

/// <summary>
/// CLI surface for canonical translation dump.
/// Maps to <c>Vallavan.Services.Dump.Canonical.Runner.run</c>.
/// </summary>
public static partial class Dump
{
    /// <summary>
    /// Closed set of six scopes, each identified only by an integer tag from 0 (All) to 5
    /// (Provenance). The six static instances are the values meant to be used, and equality,
    /// ordering and hashing all compare the tag alone, so any two instances with the same tag
    /// behave as the same value.
    /// </summary>
    [Serializable]
    internal sealed class ScopeChoice : IEquatable<ScopeChoice>, IStructuralEquatable, IComparable<ScopeChoice>, IComparable, IStructuralComparable
    {
        internal readonly int _tag;

        internal static readonly ScopeChoice allCase = new ScopeChoice(0);
        internal static readonly ScopeChoice symbolIndexCase = new ScopeChoice(1);
        internal static readonly ScopeChoice objectGraphCase = new ScopeChoice(2);
        internal static readonly ScopeChoice diagnosticsCase = new ScopeChoice(3);
        internal static readonly ScopeChoice translationCase = new ScopeChoice(4);
        internal static readonly ScopeChoice provenanceCase = new ScopeChoice(5);

        internal ScopeChoice(int _tag)
        {
            this._tag = _tag;
        }

        internal static ScopeChoice All => allCase;
        internal bool IsAll => Tag == 0;
        internal static ScopeChoice SymbolIndex => symbolIndexCase;
        internal bool IsSymbolIndex => Tag == 1;
        internal static ScopeChoice ObjectGraph => objectGraphCase;
        internal bool IsObjectGraph => Tag == 2;
        internal static ScopeChoice Diagnostics => diagnosticsCase;
        internal bool IsDiagnostics => Tag == 3;
        internal static ScopeChoice Translation => translationCase;
        internal bool IsTranslation => Tag == 4;
        internal static ScopeChoice Provenance => provenanceCase;
        internal bool IsProvenance => Tag == 5;

        internal int Tag => _tag;

        /// <summary>
        /// Any tag that is not 0 through 4 prints as "Provenance", so an unexpected tag such as 9
        /// still gives a name rather than throwing.
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 0:
                    return "All";
                case 1:
                    return "SymbolIndex";
                case 2:
                    return "ObjectGraph";
                case 3:
                    return "Diagnostics";
                case 4:
                    return "Translation";
                default:
                    return "Provenance";
            }
        }

        /// <summary>
        /// Orders by tag difference, so SymbolIndex (1) compared with Diagnostics (3) gives -2. A
        /// null argument sorts below any instance.
        /// </summary>
        public int CompareTo(ScopeChoice obj)
        {
            if (obj is null)
            {
                return 1;
            }
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ScopeChoice)obj);
        }

        /// <summary>
        /// The comparer argument is ignored, and the cast throws if obj is some other type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ScopeChoice)obj;
            if (other is null)
            {
                return 1;
            }
            return _tag - other._tag;
        }

        /// <summary>
        /// The hash is the tag itself, which stays consistent with tag-only equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        internal bool Equals(ScopeChoice obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }
            return _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as ScopeChoice;
            if (other != null)
            {
                return this.Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Matching ignores case because the input is lowercased first, so "Symbol-Index" and
        /// "SYMBOLINDEX" both give SymbolIndex. s must not be null, since ToLowerInvariant is
        /// called on it directly. An unknown string returns null, which is how F# represents None.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice> TryParse(
            string s)
        {
            var normalized = s.ToLowerInvariant();
            switch (normalized)
            {
                case "all":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.All);
                case "symbol-index":
                case "symbolindex":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.SymbolIndex);
                case "object-graph":
                case "objectgraph":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.ObjectGraph);
                case "diagnostics":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.Diagnostics);
                case "translation":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.Translation);
                case "provenance":
                    return Microsoft.FSharp.Core.FSharpOption<Vallavan.PrismCmd.Dump.ScopeChoice>.Some(Vallavan.PrismCmd.Dump.ScopeChoice.Provenance);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps each choice to the matching DumpScope passed to Runner.run. Tag 0, and any tag
        /// outside 1 through 5, maps to DumpScope.All.
        /// </summary>
        internal DumpScope AsDumpScope
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return DumpScope.SymbolIndex;
                    case 2:
                        return DumpScope.ObjectGraph;
                    case 3:
                        return DumpScope.Diagnostics;
                    case 4:
                        return DumpScope.Translation;
                    case 5:
                        return DumpScope.Provenance;
                    default:
                        return DumpScope.All;
                }
            }
        }

        public bool Equals(ScopeChoice obj)
        {
            if (obj is null) { return false; }
            return this.Tag == obj.Tag;
        }

        public sealed override bool Equals(object obj)
        {
            var other = obj as ScopeChoice;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Takes no action here and only copies the inputs into a fresh state machine value. The
    /// returned function starts the work each time it is invoked with a token.
    /// </summary>
    internal static FSharpFunc<CancellationToken, Task<int>> runAsync(string workspace, string outputDir, ScopeChoice scope)
    {
        var stateMachine = default(RunStateMachine);
        stateMachine.workspace = workspace;
        stateMachine.outputDir = outputDir;
        stateMachine.scope = scope;
        return new RunTask(stateMachine);
    }

    internal static int writeDump(
        string workspace,
        string outputDir,
        ScopeChoice scope,
        global::System.Threading.CancellationToken ct,
        ObjectIndexStore istore)
    {
        // Checked once at the start, so a cancellation that arrives after Runner.run begins is not
        // seen here.
        ct.ThrowIfCancellationRequested();
        // A relative path is resolved against the process's current directory, so the printed
        // DumpRoot is absolute.
        var absoluteOut = Path.GetFullPath(outputDir);
        var request = new DumpRequest(
            absoluteOut,
            scope.AsDumpScope,
            new FSharpOption<string>(workspace));
        // Runs the dump synchronously against the store's underlying index. The returned manifest
        // and section list feed the summary printed below.
        var result = Runner.run(istore.UnderlyingIndex, request);
        // The blank line separates the summary from earlier console output.
        Console.Out.WriteLine();
        Console.Out.WriteLine($"Canonical dump written to: {request.DumpRoot}");
        Console.Out.WriteLine($"  rootSha256: {result.Manifest.RootSha256}");
        Console.Out.WriteLine($"  sections:   {string.Join(", ", result.EmittedSections)}");
        // Always returns 0 as the exit code. Failures from Runner.run surface as exceptions, not
        // as other return values.
        return 0;
    }

    /// <summary>
    /// This property and the ones below only forward to Startup.DumpStartup, which holds the
    /// command, arguments and options as shared static state.
    /// </summary>
    public static global::System.CommandLine.Command command
    {
        get
        {
            return Startup.DumpStartup.FinishedCommand;
        }
    }

    internal static global::System.CommandLine.Command baseCommand
    {
        get
        {
            return Startup.DumpStartup.BaseCommand;
        }
    }

    /// <summary>
    /// Settable, so code that assigns it changes what later readers of
    /// DumpStartup.ConfiguredCommand see.
    /// </summary>
    internal static global::System.CommandLine.Command configuredCommand
    {
        get
        {
            return Startup.DumpStartup.ConfiguredCommand;
        }
        set
        {
            Startup.DumpStartup.ConfiguredCommand = value;
        }
    }

    internal static global::System.CommandLine.Argument<string> workspaceArgument
    {
        get
        {
            return Startup.DumpStartup.WorkspaceArgument;
        }
    }

    internal static global::System.CommandLine.Argument<string> outputArgument
    {
        get
        {
            return Startup.DumpStartup.OutputArgument;
        }
    }

    internal static global::System.CommandLine.Option<string> scopeOption
    {
        get
        {
            return Startup.DumpStartup.ScopeOption;
        }
    }

    internal static global::System.CommandLine.Option<string> extraOption
    {
        get
        {
            return Startup.DumpStartup.ExtraOption;
        }
    }

    internal static global::System.CommandLine.Option<string> configuredOption
    {
        get
        {
            return Startup.DumpStartup.ConfiguredOption;
        }
        set
        {
            Startup.DumpStartup.ConfiguredOption = value;
        }
    }

    internal static global::System.CommandLine.Option<string> logFileOption
    {
        get
        {
            return Startup.DumpStartup.LogFileOption;
        }
    }

    internal static global::System.CommandLine.Option<global::Serilog.Events.LogEventLevel> logLevelOption
    {
        get
        {
            return Startup.DumpStartup.LogLevelOption;
        }
    }

    [Serializable]
    internal static class DefaultScope
    {
        /// <summary>
        /// Takes no input from the argument result and always yields the "all" scope name.
        /// </summary>
        internal static string Invoke(ArgumentResult _arg1)
        {
            return "all";
        }
    }

    [Serializable]
    internal static class ValidateScope
    {
        /// <summary>
        /// Adds parse errors instead of throwing. Zero tokens pass, leaving the value to its
        /// default. One token must be a name TryParse accepts. Two or more tokens are rejected
        /// outright.
        /// </summary>
        internal static void Invoke(OptionResult result)
        {
            switch (result.Tokens.Count)
            {
                case 0:
                    return;
                case 1:
                    var value = result.Tokens[0].Value;
                    if (Vallavan.PrismCmd.Dump.ScopeChoice.TryParse(value) != null)
                    {
                        return;
                    }
                    else
                    {
                        result.AddError("Unknown scope (use: all, symbol-index, object-graph, diagnostics, translation, provenance)");
                        return;
                    }
                default:
                    result.AddError("Unexpected multiple tokens for scope");
                    return;
            }
        }
    }

    [Serializable]
    internal static class Handle
    {
        internal static Task<int> Invoke(ParseResult parseResult, CancellationToken cancellationToken)
        {
            // Reads every value before logging is configured, so logging setup comes before the
            // dump starts.
            var workspace = parseResult.GetValue<string>(Vallavan.PrismCmd.Dump.workspaceArgument);
            var outputDir = parseResult.GetValue<string>(Vallavan.PrismCmd.Dump.outputArgument);
            var scopeStr = parseResult.GetValue<string>(Vallavan.PrismCmd.Dump.scopeOption);
            // A scope string that TryParse rejects falls back to All here, even though
            // ValidateScope would normally have reported it as an error already.
            var scopeResult = Vallavan.PrismCmd.Dump.ScopeChoice.TryParse(scopeStr);
            Vallavan.PrismCmd.Dump.ScopeChoice scope;
            if (scopeResult != null)
            {
                scope = scopeResult.Value;
            }
            else
            {
                scope = Vallavan.PrismCmd.Dump.ScopeChoice.All;
            }
            // The string from the log file option and the level enum are both handed to
            // Common.configureLogger.
            var logLevelStr = parseResult.GetValue<string>(Vallavan.PrismCmd.Dump.logFileOption);
            var logLevelEnum = parseResult.GetValue<LogEventLevel>(Vallavan.PrismCmd.Dump.logLevelOption);
            Common.configureLogger(logLevelStr, logLevelEnum);
            // Builds the task function and starts it at once with the handler's token, so the
            // handler's task completes when the dump finishes.
            return Vallavan.PrismCmd.Dump.runAsync(workspace, outputDir, scope).Invoke(cancellationToken);
        }
    }

    /// <summary>
    /// Adapts a function that returns a Task of ObjectIndexStore into one that returns that task's
    /// awaiter, so a state machine can await the store directly.
    /// </summary>
    [Serializable]
    internal sealed class StoreAwaiter : FSharpFunc<CancellationToken, TaskAwaiter<ObjectIndexStore>>
    {
        public FSharpFunc<CancellationToken, Task<ObjectIndexStore>> x;

        internal StoreAwaiter(FSharpFunc<CancellationToken, Task<ObjectIndexStore>> x)
        {
            this.x = x;
        }

        public override TaskAwaiter<ObjectIndexStore> Invoke(CancellationToken ct)
        {
            return x.Invoke(ct).GetAwaiter();
        }
    }

    internal partial struct RunStateMachine : IAsyncStateMachine, IResumableStateMachine<CancellableData>
    {
        /// <summary>
        /// Data holds the method builder and cancellation token that RunTask.Invoke fills in.
        /// ResumptionPoint records which await the machine resumes from.
        /// </summary>
        public CancellableData Data;
        public int ResumptionPoint;
        public string workspace;
        public string outputDir;
        public Vallavan.PrismCmd.Dump.ScopeChoice scope;
        public CancellationToken ct;
        /// <summary>
        /// Awaiter slots kept across suspensions: one for loading the store and one for a value
        /// task of a token.
        /// </summary>
        public TaskAwaiter<ObjectIndexStore> awaiter;
        public ValueTaskAwaiter<CancellationToken> awaiter0;

        /// <summary>
        /// Forwards to the builder so it can link to the boxed copy of this struct when the machine
        /// first suspends.
        /// </summary>
        public void SetStateMachine(IAsyncStateMachine state)
        {
            Data.MethodBuilder.SetStateMachine(state);
        }

        int IResumableStateMachine<CancellableData>.ResumptionPoint => ResumptionPoint;

        CancellableData IResumableStateMachine<CancellableData>.Data
        {
            get => Data;
            set => Data = value;
        }
    }

    [Serializable]
    internal sealed class RunTask : FSharpFunc<CancellationToken, Task<int>>
    {
        public RunStateMachine sm;

        internal RunTask(RunStateMachine sm)
        {
            this.sm = sm;
        }

        /// <summary>
        /// A token that is already cancelled gives a cancelled task without starting the machine.
        /// </summary>
        public override Task<int> Invoke(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                return Task.FromCanceled<int>(ct);
            }
            // RunStateMachine is a struct, so this line makes a local copy. Each Invoke runs its
            // own instance, and the template stored in the field stays unchanged for later calls.
            var sm = this.sm;
            sm.Data.CancellationToken = ct;
            sm.Data.MethodBuilder = AsyncTaskMethodBuilder<int>.Create();
            // Start runs the machine synchronously on this thread until its first incomplete
            // await, so the builder and token must be set before this call.
            sm.Data.MethodBuilder.Start<RunStateMachine>(ref sm);
            return sm.Data.MethodBuilder.Task;
        }
    }
}
