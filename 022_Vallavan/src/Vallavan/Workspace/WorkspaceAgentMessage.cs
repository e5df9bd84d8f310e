/*
 * Defines the closed set of messages a workspace agent can receive, as a union of five cases:
 * Start, Stop, ModuleCompletion, FileUpdated and FileTallyCompleted. Each case is a nested
 * subclass that passes a fixed tag from 0 to 4 to the base constructor, and every member that
 * branches on the case switches on that tag. Start and Stop carry a reply channel for a
 * success-or-exception result. The other three carry a module agent, a workspace file or an
 * unsigned count, and expect no reply. Descriptor labels each message for the agent.
 * ReplyDroppedMessage lets a message that will never be processed still answer a sender that is
 * waiting on a reply channel.
 */
using System;

namespace Vallavan.Workspace;

/// <summary>
/// The FSharp.Core attributes mark this type as a sum type with a non-public representation that
/// must be accessed through qualified case names. Reflection-based tooling such as %A printing
/// relies on them, so removing or reordering the case mapping numbers would change how values print
/// and are matched.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
internal abstract class WorkspaceAgentMessage {
    /// <summary>
    /// Holds the case number, 0 to 4, fixed once by the subclass constructor. Tag, the Is*
    /// properties, Descriptor and ReplyDroppedMessage all read it instead of testing the runtime
    /// type.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
    internal WorkspaceAgentMessage(int _tag) {
      this._tag = _tag;
    }

    /// <summary>
    /// Factory for tag 0. The reply channel should be answered once: either after the agent handles
    /// Start, or through ReplyDroppedMessage if the message is discarded.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    internal static WorkspaceAgentMessage NewStart(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item) => new WorkspaceAgentMessage.Start(item);

    /// <summary>
    /// Each Is* property compares Tag with one constant, so it costs no type test. For example, a
    /// Stop message has Tag 1, so IsStart is false and IsStop is true.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal bool IsStart => Tag == 0;

    /// <summary>
    /// Factory for tag 1. Like Start, it carries a channel for a Unit-or-Exception result that the
    /// sender waits on.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    internal static WorkspaceAgentMessage NewStop(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item) => new WorkspaceAgentMessage.Stop(item);

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal bool IsStop => Tag == 1;

    /// <summary>
    /// Factory for tag 2. It wraps a module agent and has no reply channel, so no sender waits on
    /// this message.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    internal static WorkspaceAgentMessage NewModuleCompletion(IWorkspaceModuleAgent item) => new WorkspaceAgentMessage.ModuleCompletion(item);

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal bool IsModuleCompletion => Tag == 2;

    /// <summary>
    /// Factory for tag 3. It wraps the WorkspaceFile as given, with no null check.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    internal static WorkspaceAgentMessage NewFileUpdated(WorkspaceFile item) => new WorkspaceAgentMessage.FileUpdated(item);

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal bool IsFileUpdated => Tag == 3;

    /// <summary>
    /// Factory for tag 4. The count is a uint, so it cannot be negative, and no range check is
    /// applied to it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    internal static WorkspaceAgentMessage NewFileTallyCompleted(uint item) => new WorkspaceAgentMessage.FileTallyCompleted(item);

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal bool IsFileTallyCompleted => Tag == 4;

    /// <summary>
    /// Read-only view of _tag. Any new case would need a new constant here and a matching branch in
    /// Descriptor and ReplyDroppedMessage.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal int Tag => _tag;

    /// <summary>
    /// The debugger shows this string through the DebuggerDisplay attribute. It formats the message
    /// with FSharp.Core structured printing, using the %+0.8A specifier, so the case name and its
    /// field both appear.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same structured %+A printing as the debugger view, so logs show the case name
    /// followed by its payload rather than just the type name.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<WorkspaceAgentMessage, string>, Microsoft.FSharp.Core.Unit, string, string, WorkspaceAgentMessage>("%+A")).Invoke(this);

    /// <summary>
    /// Maps each case to a descriptor built from its case name. Stop and Start use
    /// CriticalExternalCommand, ModuleCompletion uses CriticalInternalEvent, and FileUpdated and
    /// FileTallyCompleted use InternalEvent. A new descriptor is created on every read.
    /// </summary>
    internal AgentMessageDescriptor Descriptor {
      get {
        switch (Tag) {
          case 1: return AgentMessageDescriptor.CriticalExternalCommand("Stop");
          case 2: return AgentMessageDescriptor.CriticalInternalEvent("ModuleCompletion");
          case 3: return AgentMessageDescriptor.InternalEvent("FileUpdated");
          case 4: return AgentMessageDescriptor.InternalEvent("FileTallyCompleted");
          // Tag 0, Start, has no explicit case and lands here. So would any tag outside 0 to 4,
          // but the constructors cannot produce one.
          default: return AgentMessageDescriptor.CriticalExternalCommand("Start");
        }
      }
    }

    /// <summary>
    /// Used when the agent discards a message instead of handling it. A waiting sender then
    /// receives an error rather than waiting for a reply that never comes. Each call sends a reply,
    /// so calling it twice for the same Start or Stop message would reply twice on one channel.
    /// </summary>
    internal void ReplyDroppedMessage() {
      switch (Tag) {
        case 0:
        case 1: {
          // Both tags 0 and 1 reach this line. The type test picks the Stop field for tag 1, and
          // the cast to Start covers tag 0. This is safe only because each constructor fixes its
          // tag, so tag 0 always means a Start instance.
          var replyChannel = this is Stop ? ((Stop)this).item : ((Start)this).item;
          // The error is a plain Exception with the text "Dropped message.", so a sender cannot
          // tell a drop from other failures by exception type, only by its message.
          replyChannel.Reply(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>.NewError(new System.Exception("Dropped message.")));
          break;
        }
        // ModuleCompletion, FileUpdated and FileTallyCompleted have no reply channel, so dropping
        // them needs no action. Tags outside 0 to 4 also fall through without a reply.
        case 2:
        case 3:
        case 4: {
          break;
        }
      }
    }
    
    /// <summary>
    /// Case 0. It holds the sender's reply channel in a readonly field, so the channel cannot be
    /// replaced after the message is built. The debugger shows it through StartDebugProxy.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(StartDebugProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    internal class Start : WorkspaceAgentMessage {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item;
      /// <summary>
      /// Passes tag 0 to the base constructor. The Start case must keep tag 0, because
      /// ReplyDroppedMessage casts to Start whenever the tag is 0.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      internal Start(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item) : base(0) {
        this.item = item;
      }

      /// <summary>
      /// Exposes the channel as field 0 of case 0 for reflection-based tools. The handler and
      /// ReplyDroppedMessage read the field directly.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return item;
        }
      }
    }

      
    /// <summary>
    /// Case 1, tag 1. It has the same shape as Start, and ReplyDroppedMessage tells the two apart
    /// with a type test on Stop.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(StopDebugProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    internal class Stop : WorkspaceAgentMessage {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      internal Stop(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> item) : base(1) {
        this.item = item;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return item;
        }
      }
    }

      
    /// <summary>
    /// Case 2, tag 2. It carries a module agent reference with no reply channel, and dropping it
    /// does nothing.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(ModuleCompletionDebugProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    internal class ModuleCompletion : WorkspaceAgentMessage {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly IWorkspaceModuleAgent item;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      internal ModuleCompletion(IWorkspaceModuleAgent item) : base(2) {
        this.item = item;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      internal IWorkspaceModuleAgent Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return item;
        }
      }
    }

      
    /// <summary>
    /// Case 3, tag 3. It holds the updated file as given, and Descriptor labels it an internal
    /// event.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(FileUpdatedDebugProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    internal class FileUpdated : WorkspaceAgentMessage {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly WorkspaceFile item;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      internal FileUpdated(WorkspaceFile item) : base(3) {
        this.item = item;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
      internal WorkspaceFile Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return item;
        }
      }
    }

      
    /// <summary>
    /// Case 4, tag 4. It stores an unsigned count in a readonly field, and Descriptor labels it an
    /// internal event.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(FileTallyCompletedDebugProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    internal class FileTallyCompleted : WorkspaceAgentMessage {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly uint item;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      internal FileTallyCompleted(uint item) : base(4) {
        this.item = item;
      }

      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
      internal uint Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return item;
        }
      }
    }

    
    /// <summary>
    /// Debugger view for Start. It shows only Item and hides the raw field, so inspecting a message
    /// lists the reply channel once.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class StartDebugProxy {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal WorkspaceAgentMessage.Start _obj;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      public StartDebugProxy(WorkspaceAgentMessage.Start obj) {
        _obj = obj;
      }
          
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return _obj.item;
        }
      }
    }
        
    /// <summary>
    /// Debugger view for Stop. It mirrors StartDebugProxy but is typed to Stop, so the debugger
    /// picks it from the attribute on that class.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class StopDebugProxy {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal WorkspaceAgentMessage.Stop _obj;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      public StopDebugProxy(WorkspaceAgentMessage.Stop obj) {
        _obj = obj;
      }
          
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, System.Exception>> Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return _obj.item;
        }
      }
    }
        
    /// <summary>
    /// Debugger view for ModuleCompletion. It shows the wrapped module agent as Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ModuleCompletionDebugProxy {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal WorkspaceAgentMessage.ModuleCompletion _obj;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      public ModuleCompletionDebugProxy(WorkspaceAgentMessage.ModuleCompletion obj) {
        _obj = obj;
      }
          
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      public IWorkspaceModuleAgent Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return _obj.item;
        }
      }
    }
        
    /// <summary>
    /// Debugger view for FileUpdated. It shows the wrapped WorkspaceFile as Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class FileUpdatedDebugProxy {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal WorkspaceAgentMessage.FileUpdated _obj;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      public FileUpdatedDebugProxy(WorkspaceAgentMessage.FileUpdated obj) {
        _obj = obj;
      }
          
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
      public WorkspaceFile Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return _obj.item;
        }
      }
    }
        
    /// <summary>
    /// Debugger view for FileTallyCompleted. It reads the count straight from the wrapped message's
    /// field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class FileTallyCompletedDebugProxy {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal WorkspaceAgentMessage.FileTallyCompleted _obj;
      [System.Diagnostics.DebuggerNonUserCode]
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceAgentMessage))]
      public FileTallyCompletedDebugProxy(WorkspaceAgentMessage.FileTallyCompleted obj) {
        _obj = obj;
      }
          
      /// <summary>
      /// Carries the same case 4, field 0 mapping as FileTallyCompleted.Item, so tools see the
      /// proxy property as the same union field.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
      public uint Item {
        [System.Diagnostics.DebuggerNonUserCode] 
        get {
          return _obj.item;
        }
      }
    }
  }
