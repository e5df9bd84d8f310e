/*
 * Describes the configuration record and the message union for a workspace-symbols agent, using
 * CompilationMapping attributes so that F# code sees them as a record and a discriminated union.
 * The options record bundles a workspace agent, an optional event raised with an object info and a
 * Guid, a logger, and an asynchronous reactor over operations of prism events. The message union
 * separates the Start and Stop commands, which carry reply channels, from the file-total,
 * file-updated and updates-completed notifications, which carry none. Each message maps to a
 * descriptor naming its case and its kind, and a dropped message answers any waiting caller with
 * an error.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Workspace;
using IWorkspaceAgent = Vallavan.Workspace.IWorkspaceAgent;

namespace Vallavan.Index;

/// <summary>
/// Immutable from outside: the four constructor arguments are copied into internal fields and
/// exposed only through read-only properties.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceSymbolsAgentOptions(
    IWorkspaceAgent workspace,
    FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> onObject,
    ILogger logger,
    FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor)
{
    internal IWorkspaceAgent workspaceAgent = workspace;
    internal FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> objectEvent = onObject;
    internal ILogger loggerInstance = logger;
    internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactorFunction = reactor;

    /// <summary>
    /// The field indexes 0 to 3 give F# the record's field order for construction, pattern matching
    /// and printing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IWorkspaceAgent Workspace => workspaceAgent;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<FSharpEvent<Tuple<AlObjectInfo, Guid>>> OnObject => objectEvent;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ILogger Logger => loggerInstance;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => reactorFunction;

    /// <summary>
    /// "%+A" prints the record structurally with field names, so the log output follows the four
    /// properties.
    /// </summary>
    public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolsAgentOptions,string>,Unit,string,string,WorkspaceSymbolsAgentOptions>("%+A")).Invoke(this);
    }
}

/// <summary>
/// Each case is identified by the integer in _tag, which the subclass constructors pass up, rather
/// than by its runtime type.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
internal class WorkspaceSymbolsAgentMessage
{
    /// <summary>
    /// The reply channel receives Ok once starting succeeds or Error with the exception, so the
    /// caller can await the outcome.
    /// </summary>
    public sealed class Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        : WorkspaceSymbolsAgentMessage(0)
    {
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
    }
    
    public sealed class Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        : WorkspaceSymbolsAgentMessage(1)
    {
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
    }

    /// <summary>
    /// Carries a uint count of files, which cannot be negative.
    /// </summary>
    public sealed class HandleFileTotal(uint item)
        : WorkspaceSymbolsAgentMessage(2)
    {
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public uint Item => item;
    }
    
    public sealed class HandleFileUpdated(WorkspaceFile item)
        : WorkspaceSymbolsAgentMessage(3)
    {
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public WorkspaceFile Item => item;
    }

    /// <summary>
    /// Stores the case tag; each nested case class passes its own Tag_ constant here.
    /// </summary>
    public WorkspaceSymbolsAgentMessage(int _tag)
    {
        this._tag = _tag;
    }
    
    public readonly int _tag;
    public const int Tag_Start = 0;
    public const int Tag_Stop = 1;
    public const int Tag_HandleFileTotal = 2;
    public const int Tag_HandleFileUpdated = 3;
    public const int Tag_HandleFileUpdatesCompleted = 4;
    /// <summary>
    /// HandleFileUpdatesCompleted has no payload and no subclass, so one shared instance with tag 4
    /// stands for every occurrence and must be recognised by Tag, not by a type test.
    /// </summary>
    public static readonly WorkspaceSymbolsAgentMessage _unique_HandleFileUpdatesCompleted =
        new WorkspaceSymbolsAgentMessage(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static WorkspaceSymbolsAgentMessage NewStart(
        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Start(item);
    public bool IsStart => Tag == Tag_Start;
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static WorkspaceSymbolsAgentMessage NewStop(
        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Stop(item);
    public bool IsStop => Tag == Tag_Stop;
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static WorkspaceSymbolsAgentMessage NewHandleFileTotal(uint item) => new HandleFileTotal(item);
    public bool IsHandleFileTotal => Tag == Tag_HandleFileTotal;
    
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static WorkspaceSymbolsAgentMessage NewHandleFileUpdated(WorkspaceFile item) => new HandleFileUpdated(item);
    public bool IsHandleFileUpdated => Tag == Tag_HandleFileUpdated;
    
    public static WorkspaceSymbolsAgentMessage HandleFileUpdatesCompleted { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => _unique_HandleFileUpdatesCompleted; }
    public bool IsHandleFileUpdatesCompleted => Tag == Tag_HandleFileUpdatesCompleted;

    /// <summary>
    /// All the Is properties compare against this value, so they agree with the tag given at
    /// construction.
    /// </summary>
    public int Tag => _tag;
    
    protected object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolsAgentMessage,string>,Unit,string,string,WorkspaceSymbolsAgentMessage>("%+0.8A")).Invoke(this);
    }
    
    public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSymbolsAgentMessage,string>,Unit,string,string,WorkspaceSymbolsAgentMessage>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Start and Stop are critical external commands, the file total and file update are ordinary
    /// external events, and updates-completed is a critical external event.
    /// </summary>
    internal AgentMessageDescriptor Descriptor
    {
        get
        {
            switch (Tag)
            {
                case Tag_Start:
                    return AgentMessageDescriptor.CriticalExternalCommand("Start");
                case Tag_Stop:
                    return AgentMessageDescriptor.CriticalExternalCommand("Stop");
                case Tag_HandleFileTotal:
                    return AgentMessageDescriptor.ExternalEvent("HandleFileTotal");
                case Tag_HandleFileUpdated:
                    return AgentMessageDescriptor.ExternalEvent("HandleFileUpdated");
                case Tag_HandleFileUpdatesCompleted:
                    return AgentMessageDescriptor.CriticalExternalEvent("HandleFileUpdatesCompleted");
                // Tags outside 0 to 4 fall back to the Start descriptor.
                default:
                    return AgentMessageDescriptor.CriticalExternalCommand("Start");
            }
        }
    }

    /// <summary>
    /// Releases callers waiting on a message that will not be processed: Start and Stop reply with
    /// an Error saying "Dropped message.", while the three notification cases carry no channel and
    /// are ignored.
    /// </summary>
    internal void ReplyDroppedMessage()
    {
        switch (Tag)
        {
            // The cast relies on tag 0 having been set by the Start constructor, so the
            // null-forgiving operator assumes the type matches.
            case Tag_Start:
                (this as Start)!.Item.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message.")));
                break;
            case Tag_Stop:
                (this as Stop)!.Item.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message.")));
                break;
            case Tag_HandleFileTotal:
                break;
            case Tag_HandleFileUpdated:
                break;
            case Tag_HandleFileUpdatesCompleted:
                break;
        }
    }
}
