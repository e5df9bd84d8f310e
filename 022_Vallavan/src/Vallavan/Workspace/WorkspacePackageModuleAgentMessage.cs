/*
 * Defines a closed three-case message set for an agent mailbox, laid out like an F# discriminated
 * union so FSharp.Core reflection and %A printing can read it. Start and Stop each carry a reply
 * channel through which the agent answers with a Result of unit or exception.
 * CompilationUnitParseResult carries a CompilationUnitFile and has no channel. Callers build
 * values with the NewX factories, test them with IsX or Tag, and classify them through Descriptor.
 * ReplyDroppedMessage lets a receiver that discards a message still complete the sender's wait
 * with an error.
 */
namespace Vallavan.Workspace;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

// Message Type

/// <summary>
/// Represents messages that can be sent to the WorkspacePackageModuleAgent.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class WorkspacePackageModuleAgentMessage
{
    /// <summary>
    /// The internal constructor limits the cases to the nested types in this assembly.
    /// DynamicDependency asks the trimmer to keep the fields, nested case types and properties that
    /// union reflection and structured printing read.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageModuleAgentMessage))]
    internal WorkspacePackageModuleAgentMessage() { }

    /// <summary>
    /// Creates a <c>WorkspacePackageModuleAgentMessage.Start</c> value
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static WorkspacePackageModuleAgentMessage NewStart(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Start(item);

    /// <summary>
    /// Returns <c>true</c> if the value was constructed using the <c>Start</c> constructor. 
    /// </summary>
    public bool IsStart => this is Start;

    /// <summary>
    /// Creates a <c>WorkspacePackageModuleAgentMessage.Stop</c> value
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static WorkspacePackageModuleAgentMessage NewStop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Stop(item);

    /// <summary>
    /// Returns <c>true</c> if the value was constructed using the <c>Stop</c> constructor. 
    /// </summary>
    public bool IsStop => this is Stop;

    /// <summary>
    /// Creates a <c>WorkspacePackageModuleAgentMessage.CompilationUnitParseResult</c> value
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static WorkspacePackageModuleAgentMessage NewCompilationUnitParseResult(CompilationUnitFile item) => new CompilationUnitParseResult(item);

    /// <summary>
    /// Returns <c>true</c> if the value was constructed using the <c>CompilationUnitParseResult</c> constructor. 
    /// </summary>
    public bool IsCompilationUnitParseResult => this is CompilationUnitParseResult;

    /// <summary>
    /// Gets the integer tag corresponding to this value's case
    /// </summary>
    public int Tag => this switch { CompilationUnitParseResult => 2, Stop => 1, _ => 0 };

    /// <summary>
    /// Debugger text for this type and each case. It goes through FSharp.Core's %A structured
    /// printing, so it depends on the members preserved by DynamicDependency.
    /// </summary>
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageModuleAgentMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same structured %A printing as the debugger text but without its width and
    /// precision flags.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageModuleAgentMessage, string>, Unit, string, string, WorkspacePackageModuleAgentMessage>("%+A")).Invoke(this);

    /// <summary>
    /// Replies with a message indicating that the message was dropped.
    /// </summary>
    public void ReplyDroppedMessage() {
        // Only Start and Stop hold a reply channel, and the switch takes it from whichever of the
        // two this is.
        FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> reply;

        switch (this) {
            case Start start:
                reply = start.item;
                break;

            case Stop stop:
                reply = stop.item;
                break;

            // A CompilationUnitParseResult has no channel to answer, so dropping one does nothing
            // here.
            default:
                return;
        }

        // The waiting sender receives Error wrapping a "Message dropped" exception instead of Ok,
        // so it can tell a discarded command from a completed one.
        reply.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Message dropped")));
    }

    /// <summary>
    /// Provides a descriptor for the message.
    /// </summary>
    public AgentMessageDescriptor Descriptor {
        // Start and Stop are both critical external commands, and the parse result is an internal
        // event. The discard arm maps Start, and would map any other subtype, to the Start
        // descriptor.
        get =>
            this switch {
                Stop => AgentMessageDescriptor.CriticalExternalCommand("Stop"),
                CompilationUnitParseResult => AgentMessageDescriptor.InternalEvent("CompilationUnitParseResult"),
                _ => AgentMessageDescriptor.CriticalExternalCommand("Start")
            };
    }

    // Start Message
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Start : WorkspacePackageModuleAgentMessage
    {
        /// <summary>
        /// Reply channel for the Start command, read by ReplyDroppedMessage and exposed as Item. It
        /// is hidden from the debugger so the DebuggerDisplay text stands in for it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

        /// <summary>
        /// Only this assembly can create a Start, normally through NewStart. The channel is stored
        /// as given, with no null check.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageModuleAgentMessage))]
        internal Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) : base() => this.item = item;

        /// <summary>
        /// Marks Item as field 0 of union case 0, so FSharp.Core reflection and %A printing treat
        /// it as the Start case's payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
    }

    // Stop Message
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Stop : WorkspacePackageModuleAgentMessage
    {
        /// <summary>
        /// Reply channel for Stop, read by ReplyDroppedMessage in the same way as the Start
        /// channel.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageModuleAgentMessage))]
        internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) : base() => this.item = item;

        /// <summary>
        /// Case 1, field 0, matching the value 1 that Tag returns for Stop.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
    }

    // Compilation Unit Parse Result Message
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CompilationUnitParseResult : WorkspacePackageModuleAgentMessage
    {
        /// <summary>
        /// Parsed compilation unit carried as an event payload. There is no reply channel here,
        /// which is why ReplyDroppedMessage returns early for this case.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        internal readonly CompilationUnitFile item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageModuleAgentMessage))]
        internal CompilationUnitParseResult(CompilationUnitFile item) : base() => this.item = item;

        /// <summary>
        /// Case 2, field 0, matching the Tag value 2 and the case index on
        /// NewCompilationUnitParseResult.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public CompilationUnitFile Item => item;
    }
}
