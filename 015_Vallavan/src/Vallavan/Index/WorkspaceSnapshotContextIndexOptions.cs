/*
 * Bundles what is needed to index a workspace snapshot with a context: the IWorkspaceAgent, a
 * starting TContext value and the SyntaxFolder that derives context, laid out as an F# record with
 * read-only public properties in that field order.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Vallavan.Folder.ContextBuilder;
using Vallavan.Workspace;

namespace Vallavan.Index;

[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceSnapshotContextIndexOptions<TContext>
{
    /// <summary>
    /// Hidden from the debugger's variable view, like the other backing fields, so only the public
    /// properties appear there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IWorkspaceAgent workspaceAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TContext context;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SyntaxFolder<TContext> builder;

    /// <summary>
    /// Stores the given references as they are, with no null checks.
    /// </summary>
    public WorkspaceSnapshotContextIndexOptions(IWorkspaceAgent workspace, TContext context, SyntaxFolder<TContext> builder)
    {
        workspaceAgent = workspace;
        this.context = context;
        this.builder = builder;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IWorkspaceAgent Workspace => workspaceAgent;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TContext Context => context;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SyntaxFolder<TContext> Builder => builder;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<WorkspaceSnapshotContextIndexOptions<TContext>, string>, Unit, string, string, WorkspaceSnapshotContextIndexOptions<TContext>>("%+A"))
        .Invoke(this);
}
