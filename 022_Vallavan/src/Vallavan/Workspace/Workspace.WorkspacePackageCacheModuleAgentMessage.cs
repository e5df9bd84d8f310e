/*
 * Defines the message type for an agent that works with a package cache module. The type is a
 * closed set of three cases: Start, Stop and CompilationUnitParseResult. Start and Stop each carry
 * an FSharpAsyncReplyChannel, and the caller waits on it for a Result of Ok unit or Error
 * exception. CompilationUnitParseResult carries a CompilationUnitFile and offers no way to reply.
 * Descriptor marks Start and Stop as critical external commands and parse results as internal
 * events. ReplyToDroppedMessage lets the agent send an error to waiting callers when it discards a
 * message instead of handling it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Workspace;

/// <summary>
/// Build values with NewStart, NewStop or NewCompilationUnitParseResult. To tell the cases apart,
/// test the concrete subclass or read Tag or the Is properties.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[Serializable]
internal abstract class WorkspacePackageCacheModuleAgentMessage
{
    /// <summary>
    /// Start case: the sender awaits the Result posted on its reply channel to learn whether
    /// starting succeeded.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(StartDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class Start : WorkspacePackageCacheModuleAgentMessage
    {
        /// <summary>
        /// This is the only channel back to the sender. ReplyToDroppedMessage uses it to post an
        /// Error when the message is discarded.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        internal Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Stop case: it has the same shape as Start, and the sender awaits a Result of unit or
    /// exception on the reply channel.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(StopDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class Stop : WorkspacePackageCacheModuleAgentMessage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Parse-result case: it delivers a CompilationUnitFile to the agent and has no reply channel,
    /// so a discarded one notifies nobody.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(CompilationUnitParseResultDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class CompilationUnitParseResult : WorkspacePackageCacheModuleAgentMessage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CompilationUnitFile item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        internal CompilationUnitFile Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        internal CompilationUnitParseResult(CompilationUnitFile item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Debugger proxy for Start. It shows Item in the watch window, because the raw field is hidden
    /// by DebuggerBrowsableState.Never.
    /// </summary>
    [SpecialName]
    internal class StartDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Start _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        public StartDebugView(Start obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// The mapping index 0 is the same as Start's case index, so the proxy presents the field
        /// the way the case defines it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Stop. It exposes the reply channel under the name Item.
    /// </summary>
    [SpecialName]
    internal class StopDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Stop _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        public StopDebugView(Stop obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for CompilationUnitParseResult. It exposes the carried CompilationUnitFile.
    /// </summary>
    [SpecialName]
    internal class CompilationUnitParseResultDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CompilationUnitParseResult _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
        [DebuggerNonUserCode]
        public CompilationUnitParseResultDebugView(CompilationUnitParseResult obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public CompilationUnitFile Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentMessage))]
    [DebuggerNonUserCode]
    internal WorkspacePackageCacheModuleAgentMessage()
    {
    }

    /// <summary>
    /// Wraps a reply channel in a Start case. The return type is the base type, so callers handle
    /// all cases the same way.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    internal static WorkspacePackageCacheModuleAgentMessage NewStart(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
    {
        return new Start(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    internal bool IsStart
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Start;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    internal static WorkspacePackageCacheModuleAgentMessage NewStop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
    {
        return new Stop(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    internal bool IsStop
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Stop;
        }
    }

    /// <summary>
    /// Wraps a parsed file in the case the agent receives as an internal event.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    internal static WorkspacePackageCacheModuleAgentMessage NewCompilationUnitParseResult(CompilationUnitFile item)
    {
        return new CompilationUnitParseResult(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    internal bool IsCompilationUnitParseResult
    {
        [DebuggerNonUserCode]
        get
        {
            return this is CompilationUnitParseResult;
        }
    }

    /// <summary>
    /// Checks CompilationUnitParseResult first, then Stop, and falls back to 0, so Start and any
    /// other instance report 0. For example, a Stop message fails the first test and returns 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    internal int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            if (this is CompilationUnitParseResult)
            {
                return 2;
            }
            if (this is Stop)
            {
                return 1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Used by the DebuggerDisplay attributes. It formats the message with F# structured printing
    /// and the "%+0.8A" format.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageCacheModuleAgentMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses F# structured "%+A" formatting, so the output shows the case name together with its
    /// payload.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageCacheModuleAgentMessage, string>, Unit, string, string, WorkspacePackageCacheModuleAgentMessage>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Chooses how the agent classifies the message. For a Stop message the first test fails and
    /// the descriptor is CriticalExternalCommand("Stop"). A CompilationUnitParseResult gets
    /// InternalEvent, and everything else gets CriticalExternalCommand("Start").
    /// </summary>
    internal AgentMessageDescriptor Descriptor
    {
        get
        {
            WorkspacePackageCacheModuleAgentMessage workspacePackageCacheModuleAgentMessage = this;
            if (!(workspacePackageCacheModuleAgentMessage is Stop))
            {
                if (!(workspacePackageCacheModuleAgentMessage is CompilationUnitParseResult))
                {
                    // Reached only when the message is neither Stop nor
                    // CompilationUnitParseResult, which means it is a Start.
                    return AgentMessageDescriptor.CriticalExternalCommand("Start");
                }
            }
            else
            {
                return AgentMessageDescriptor.CriticalExternalCommand("Stop");
            }
            return AgentMessageDescriptor.InternalEvent("CompilationUnitParseResult");
        }
    }

    /// <summary>
    /// Answers the sender of a discarded Start or Stop with an Error holding an Exception("Dropped
    /// message."), so a caller awaiting the reply receives a failure. Every call posts one reply,
    /// so call it once per dropped message.
    /// </summary>
    internal void ReplyToDroppedMessage()
    {
        WorkspacePackageCacheModuleAgentMessage workspacePackageCacheModuleAgentMessage = this;
        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> fSharpAsyncReplyChannel;
        if (!(workspacePackageCacheModuleAgentMessage is Start))
        {
            if (!(workspacePackageCacheModuleAgentMessage is Stop))
            {
                // CompilationUnitParseResult has no reply channel, so there is no one to notify.
                return;
            }
            fSharpAsyncReplyChannel = ((Stop)this).item;
        }
        else
        {
            fSharpAsyncReplyChannel = ((Start)this).item;
        }

        fSharpAsyncReplyChannel.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message.")));
    }
}
