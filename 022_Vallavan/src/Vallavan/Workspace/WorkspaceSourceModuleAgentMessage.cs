/*
 * Defines the messages that an agent for a workspace source module receives, and the record of
 * options the agent is built from. Messages are one of three cases. Start and Stop each carry a
 * reply channel that takes an F# Result of unit or exception, and CompilationUnitParseResult
 * carries a CompilationUnitFile. The constructors are internal, so callers outside the assembly
 * create messages through the New* factories and inspect them through Tag, the Is* properties or
 * pattern matching. ReplyDroppedMessage and Descriptor are the two behaviours the messages add on
 * top of plain data.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Abstract base of the three message cases. Because its only constructor is internal, code
    /// outside this assembly cannot add further cases, which the type switches below depend on.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class WorkspaceSourceModuleAgentMessage
    {
        /// <summary>
        /// DynamicDependency keeps the fields, properties and nested case types from being trimmed
        /// away, since reflection-based printing in ToString reads them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
        [DebuggerNonUserCode()]
        internal WorkspaceSourceModuleAgentMessage()
        {}

        /// <summary>
        /// Factory for case 0. The sender keeps the reply channel and waits on it, and whoever
        /// handles the message must eventually answer through it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode()]
        public static WorkspaceSourceModuleAgentMessage NewStart(
          FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        {
            return new WorkspaceSourceModuleAgentMessage.Start(item);
        }
        
        /// <summary>
        /// Type test against the nested case class. It is hidden from the debugger so that variable
        /// windows show only the case's own data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        public bool IsStart => this is WorkspaceSourceModuleAgentMessage.Start;
        /// <summary>
        /// Factory for case 1. Its shape matches Start, but the two are told apart by type, not by
        /// any field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode()]
        public static WorkspaceSourceModuleAgentMessage NewStop(
          FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
        {
            return new WorkspaceSourceModuleAgentMessage.Stop(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        public bool IsStop => this is WorkspaceSourceModuleAgentMessage.Stop;
        /// <summary>
        /// Factory for case 2. It carries no reply channel, so nothing can wait on it and nothing
        /// replies to it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode()]
        public static WorkspaceSourceModuleAgentMessage NewCompilationUnitParseResult(
          CompilationUnitFile item)
        {
            return new WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        public bool IsCompilationUnitParseResult => this is WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult;
        /// <summary>
        /// Gives the case index that matches the numbers in the CompilationMapping attributes:
        /// Start is 0, Stop is 1, CompilationUnitParseResult is 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        public int Tag
        {
            [DebuggerNonUserCode()]
            get
            {
                int tag;
                // Tests the later cases first, so anything that is neither
                // CompilationUnitParseResult nor Stop falls through to 0. For example, a Stop
                // message skips the first test and yields 1.
                if (this is WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult)
                {
                    tag = 2;
                }
                else if (this is WorkspaceSourceModuleAgentMessage.Stop)
                {
                    tag = 1;
                }
                else
                {
                    tag = 0;
                }

                return tag;
            }
        }
      
        /// <summary>
        /// Case 0. The debugger display calls the base __DebugDisplay, and the type proxy
        /// substitutes StartDebugView for the hidden field.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [Serializable]
        [System.Diagnostics.DebuggerTypeProxy(typeof (StartDebugView))]
        public class Start : WorkspaceSourceModuleAgentMessage
        {
            /// <summary>
            /// Hidden from the debugger and read directly by StartDebugView and
            /// ReplyDroppedMessage. It is readonly, so a message keeps the same channel for its
            /// whole life.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            internal Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
            {
                this.item = item;
            }

            /// <summary>
            /// Public read access to the reply channel. The Field mapping (case 0, field 0) lets F#
            /// tooling treat it as the case's single field.
            /// </summary>
            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
        }

        /// <summary>
        /// Case 1, which has the same layout as Start. It differs only in its type, and so in Tag,
        /// Descriptor and ReplyDroppedMessage.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [Serializable]
        [DebuggerTypeProxy(typeof(StopDebugView))]
        public class Stop : WorkspaceSourceModuleAgentMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
        }

        /// <summary>
        /// Case 2, which carries the parsed compilation unit instead of a reply channel.
        /// </summary>
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [Serializable]
        [DebuggerTypeProxy(typeof(CompilationUnitParseResultDebugView))]
        public class CompilationUnitParseResult : WorkspaceSourceModuleAgentMessage
        {
            /// <summary>
            /// Hidden backing field for the CompilationUnitFile. It is exposed through Item and
            /// through CompilationUnitParseResultDebugView.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CompilationUnitFile item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            internal CompilationUnitParseResult(CompilationUnitFile item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public CompilationUnitFile Item => item;
        }
        
        /// <summary>
        /// Debugger proxy for Start that shows Item in the debugger, because the backing field
        /// itself is marked never-browsable.
        /// </summary>
        [SpecialName]
        internal class StartDebugView
        {
            /// <summary>
            /// Holds the message being inspected. The debugger supplies it through the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkspaceSourceModuleAgentMessage.Start _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            public StartDebugView(WorkspaceSourceModuleAgentMessage.Start obj) => this._obj = obj;
        
            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => this._obj.item;
        }
        
        /// <summary>
        /// Debugger proxy for Stop. It works the same way as StartDebugView, but its field mapping
        /// names case 1.
        /// </summary>
        [SpecialName]
        internal class StopDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkspaceSourceModuleAgentMessage.Stop _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            public StopDebugView(WorkspaceSourceModuleAgentMessage.Stop obj) => this._obj = obj;
            
            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => this._obj.item;
        }
        
        /// <summary>
        /// Debugger proxy for CompilationUnitParseResult, showing the CompilationUnitFile as Item.
        /// </summary>
        [SpecialName]
        internal class CompilationUnitParseResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentMessage))]
            [DebuggerNonUserCode()]
            public CompilationUnitParseResultDebugView(WorkspaceSourceModuleAgentMessage.CompilationUnitParseResult obj) => this._obj = obj;

            [DebuggerNonUserCode()]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public CompilationUnitFile Item => this._obj.item;
        }

        /// <summary>
        /// Called by the DebuggerDisplay attributes on the base and case classes to build the
        /// one-line text shown in the debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode()]
        internal object __DebugDisplay()
        {
            // Formats the value with F# structured printing. The %A pattern renders the case name
            // followed by its field, with the format flags shaping that output.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<WorkspaceSourceModuleAgentMessage, string>, Unit, string, string, string>("%+0.8A"))
                .Invoke(this);
        }

        /// <summary>
        /// Produces the same kind of structured text as the debugger display, using the plain %+A
        /// format.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSourceModuleAgentMessage, string>, Unit, string, string, WorkspaceSourceModuleAgentMessage>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Answers a discarded message so that a sender waiting on its reply channel gets a failure
        /// instead of waiting with no answer.
        /// </summary>
        public void ReplyDroppedMessage()
        {
            switch (this)
            {
                // Start and Stop each reply with an Error that wraps a new exception. Every call
                // creates its own exception instance.
                case Start start:
                    start.item.Reply(FSharpResult<Unit,System.Exception>.NewError(new System.Exception("Dropped message.")));
                    break;
                case Stop stop:
                    stop.item.Reply(FSharpResult<Unit,System.Exception>.NewError(new System.Exception("Dropped message.")));
                    break;
            }
        }

        /// <summary>
        /// Classifies the message for the agent infrastructure. The string passed to each
        /// descriptor is the case name.
        /// </summary>
        public AgentMessageDescriptor Descriptor
        {
            get
            {
                switch (this)
                {
                    // Stop counts as a critical external command, the same as Start.
                    case Stop _:
                        return AgentMessageDescriptor.CriticalExternalCommand("Stop");
                    // A parse result is labelled an internal event, not a command.
                    case CompilationUnitParseResult _:
                        return AgentMessageDescriptor.InternalEvent("CompilationUnitParseResult");
                    // The default branch stands for Start. Any message that is neither Stop nor
                    // CompilationUnitParseResult is therefore described as "Start".
                    default:
                        return AgentMessageDescriptor.CriticalExternalCommand("Start");
                }
            }
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class WorkspaceSourceModuleAgentOptions
    {
        /// <summary>
        /// The fields are internal and hidden from the debugger, and the public properties below
        /// are the only outside access.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RequiredModuleStatus moduleStatus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IFileProvider fileProvider;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FilePath scopePath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ICompilationUnitParserAgent compilationUnitParser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool keepObjectsInMemory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ILogger logger;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor;

        /// <summary>
        /// The Field index numbers 0 to 6 give each property's position in the record. They match
        /// the order of the constructor parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [DebuggerNonUserCode()]
        public RequiredModuleStatus Status => moduleStatus;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [DebuggerNonUserCode()]
        public IFileProvider FileProvider => fileProvider;
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [DebuggerNonUserCode()]
        public FilePath ScopePath => scopePath;
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        [DebuggerNonUserCode()]
        public ICompilationUnitParserAgent CompilationUnitParser => compilationUnitParser;
        
        /// <summary>
        /// Flag passed through unchanged. Whatever reads it decides what keeping objects in memory
        /// means.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        [DebuggerNonUserCode()]
        public bool KeepObjectsInMemory => keepObjectsInMemory;
        
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        [DebuggerNonUserCode()]
        public ILogger Logger => logger;
        
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        [DebuggerNonUserCode()]
        public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => reactor;

        /// <summary>
        /// Stores each argument as given, with no null checks or copying. A null dependency is kept
        /// and only becomes a problem when some code uses it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSourceModuleAgentOptions))]
        public WorkspaceSourceModuleAgentOptions(
          RequiredModuleStatus status,
          IFileProvider fileProvider,
          FilePath scopePath,
          ICompilationUnitParserAgent compilationUnitParser,
          bool keepObjectsInMemory,
          ILogger logger,
          FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor)
        {
            this.moduleStatus = status;
            this.fileProvider = fileProvider;
            this.scopePath = scopePath;
            this.compilationUnitParser = compilationUnitParser;
            this.keepObjectsInMemory = keepObjectsInMemory;
            this.logger = logger;
            this.reactor = reactor;
        }
        
        /// <summary>
        /// Formats the record, listing each field, through F# structured printing.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceSourceModuleAgentOptions, string>, Unit, string, string, WorkspaceSourceModuleAgentOptions>("%+A")).Invoke(this);
        }
    }
}
