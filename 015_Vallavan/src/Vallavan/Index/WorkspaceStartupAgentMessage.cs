/*
 * Defines the messages a workspace startup agent receives, as a tagged union with five cases told
 * apart by an integer tag from 0 to 4. Start and Stop each carry a reply channel that expects a
 * unit-or-exception result. StartIndexing carries nothing and is one shared instance. Complete
 * carries a disposable reference to a workspace symbol index, and InternalStop carries an optional
 * exception. Factory methods build the matching nested subclass, the Is properties and Descriptor
 * read the tag, and equality and hashing compare the tag first and the payload second.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace Vallavan.Index;

#nullable disable

[type: Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay ("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
internal class WorkspaceStartupAgentMessage :
  IEquatable<WorkspaceStartupAgentMessage>,
  IStructuralEquatable
{
  /// <summary>
  /// The case tag is fixed at construction: 0 Start, 1 StartIndexing, 2 Complete, 3 InternalStop, 4
  /// Stop. Equality, hashing and Descriptor all switch on it, so a tag must always match the
  /// runtime subclass that carries its payload.
  /// </summary>
  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// StartIndexing has no payload, so this single base-class instance with tag 1 stands for every
  /// StartIndexing message.
  /// </summary>
  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  internal static readonly WorkspaceStartupAgentMessage _unique_StartIndexing = new WorkspaceStartupAgentMessage (1);

  /// <summary>
  /// Both the subclasses and the StartIndexing singleton call this. Building a base instance with
  /// tag 0, 2, 3 or 4 directly would make the casts in Equals and GetHashCode throw, because those
  /// cases are cast to their subclasses.
  /// </summary>
  [DebuggerNonUserCode]
  internal WorkspaceStartupAgentMessage (int _tag) => this._tag = _tag;

  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  internal static WorkspaceStartupAgentMessage NewStart (FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
  {
    // Produces a tag-0 message whose payload is the channel used to answer the sender.
    return (WorkspaceStartupAgentMessage) new WorkspaceStartupAgentMessage.Start (item);
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal bool IsStart
  {
    [DebuggerNonUserCode] get => this.Tag == 0;
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal static WorkspaceStartupAgentMessage StartIndexing
  {
    // Every read returns the same object. Equals also treats any two tag-1 values as equal, so
    // callers may compare either by reference or with Equals.
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => WorkspaceStartupAgentMessage._unique_StartIndexing;
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal bool IsStartIndexing
  {
    [DebuggerNonUserCode] get => this.Tag == 1;
  }

  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  internal static WorkspaceStartupAgentMessage NewComplete (
    DisposableReference<WorkspaceSymbolIndex> item)
  {
    // The payload is the disposable index reference itself. Equality for this case defers to the
    // reference's own Equals overloads.
    return (WorkspaceStartupAgentMessage) new WorkspaceStartupAgentMessage.Complete (item);
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal bool IsComplete
  {
    [DebuggerNonUserCode] get => this.Tag == 2;
  }

  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  internal static WorkspaceStartupAgentMessage NewInternalStop (FSharpOption<Exception> item)
  {
    // The payload is an optional exception; FSharpOption represents None as null, so an
    // InternalStop without an exception holds a null item.
    return (WorkspaceStartupAgentMessage) new WorkspaceStartupAgentMessage.InternalStop (item);
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal bool IsInternalStop
  {
    [DebuggerNonUserCode] get => this.Tag == 3;
  }

  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
  internal static WorkspaceStartupAgentMessage NewStop (FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
  {
    // Stop has the same payload shape as Start, but it gets tag 4 and a distinct subclass, so a
    // Start and a Stop with the same channel are never equal.
    return (WorkspaceStartupAgentMessage) new WorkspaceStartupAgentMessage.Stop (item);
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal bool IsStop
  {
    [DebuggerNonUserCode] get => this.Tag == 4;
  }

  [DebuggerBrowsable (DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  internal int Tag
  {
    [DebuggerNonUserCode] get => this._tag;
  }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    // Backs the DebuggerDisplay attribute; the "%+0.8A" format prints the case name and payload in
    // structured form.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceStartupAgentMessage, string>> (new PrintfFormat<FSharpFunc<WorkspaceStartupAgentMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke (this);
  }

  public override string ToString()
  {
    // Uses the same structured printing as the debugger display, with the "%+A" format.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceStartupAgentMessage, string>> (new PrintfFormat<FSharpFunc<WorkspaceStartupAgentMessage, string>, Unit, string, string, WorkspaceStartupAgentMessage>("%+A")).Invoke (this);
  }

  /// <summary>
  /// Hashes through the supplied comparer so that structural hashing stays consistent with
  /// Equals(object, IEqualityComparer).
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    WorkspaceStartupAgentMessage startupAgentMessage = this;
    if (startupAgentMessage == null)
      return 0;
    // For each case with a payload, the hash mixes the payload hash h with the case index n as
    // -1640531527 + (h + (n << 6) + (n >> 2)).
    int num1 = 0;
    switch (startupAgentMessage.Tag)
    {
      case 0:
        WorkspaceStartupAgentMessage.Start start = (WorkspaceStartupAgentMessage.Start) startupAgentMessage;
        num1 = 0;
        // For Start, n is 0 and both shifts are 0, so the result is -1640531527 + h.
        num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item) + (num1 << 6) + (num1 >> 2));
        return num1;
      case 1:
        break;
      case 2:
        WorkspaceStartupAgentMessage.Complete complete = (WorkspaceStartupAgentMessage.Complete) startupAgentMessage;
        num1 = 2;
        // For Complete, n is 2: 2 << 6 is 128 and 2 >> 2 is 0, so the result is -1640531527 + h +
        // 128.
        num1 = -1640531527 + (complete.item.GetHashCode (comp) + (num1 << 6) + (num1 >> 2));
        return num1;
      case 3:
        WorkspaceStartupAgentMessage.InternalStop internalStop = (WorkspaceStartupAgentMessage.InternalStop) startupAgentMessage;
        num1 = 3;
        num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Exception>>(comp, internalStop.item) + (num1 << 6) + (num1 >> 2));
        return num1;
      case 4:
        WorkspaceStartupAgentMessage.Stop stop = (WorkspaceStartupAgentMessage.Stop) startupAgentMessage;
        num1 = 4;
        num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop.item) + (num1 << 6) + (num1 >> 2));
        return num1;
    }
    // Only StartIndexing reaches this line, so its hash is its tag, 1.
    return this._tag;
  }

  public sealed override int GetHashCode()
  {
    // Delegates to the comparer overload with the generic equality comparer, so both hash
    // overloads agree for equal messages.
    return this.GetHashCode (LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Two nulls are equal, and a null is never equal to a non-null. Differing tags give false
  /// without looking at payloads, and matching tags compare payloads through comp.
  /// </summary>
  internal bool Equals(WorkspaceStartupAgentMessage obj, IEqualityComparer comp)
  {
    if ((object) this != null)
    {
      if (obj != null)
      {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
        {
          switch (this.Tag)
          {
            case 0:
              // The casts are valid only because equal tags imply the same subclass, as the
              // factory methods and the singleton ensure.
              WorkspaceStartupAgentMessage.Start start = (WorkspaceStartupAgentMessage.Start) this;
              WorkspaceStartupAgentMessage.Start obj1 = (WorkspaceStartupAgentMessage.Start) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, start.item, obj1.item);
            case 1:
              break;
            case 2:
              WorkspaceStartupAgentMessage.Complete complete1 = (WorkspaceStartupAgentMessage.Complete) this;
              WorkspaceStartupAgentMessage.Complete complete2 = (WorkspaceStartupAgentMessage.Complete) obj;
              DisposableReference<WorkspaceSymbolIndex>
                disposableReference1 = complete1.item,
                other = complete2.item;
              // Complete compares through the reference's comparer-aware Equals overload rather
              // than the generic helper used for the other cases.
              return disposableReference1.Equals((object) other, comp);
            case 3:
              WorkspaceStartupAgentMessage.InternalStop internalStop1 = (WorkspaceStartupAgentMessage.InternalStop) this;
              WorkspaceStartupAgentMessage.InternalStop internalStop2 = (WorkspaceStartupAgentMessage.InternalStop) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Exception>>(comp, internalStop1.item, internalStop2.item);
            case 4:
              WorkspaceStartupAgentMessage.Stop stop1 = (WorkspaceStartupAgentMessage.Stop) this;
              WorkspaceStartupAgentMessage.Stop stop2 = (WorkspaceStartupAgentMessage.Stop) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(comp, stop1.item, stop2.item);
          }
          // StartIndexing has no payload, so matching tags alone make two such messages equal.
          return true;
        }
      }
      return false;
    }
    if (obj != null)
      return false;
    return true;
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    // A null obj or one of another type fails the type test, so the result is false.
    return obj is WorkspaceStartupAgentMessage startupAgentMessage && this.Equals(startupAgentMessage, comp);
  }

  /// <summary>
  /// Classifies each case for the agent. InternalStop is the only case reported as an internal
  /// command, and any unexpected tag falls back to the "Start" descriptor.
  /// </summary>
  internal AgentMessageDescriptor Descriptor
  {
    get
    {
      switch (this.Tag)
      {
        case 0:
          return AgentMessageDescriptor.CriticalExternalCommand("Start");
        case 1:
          return AgentMessageDescriptor.CriticalExternalCommand("StartIndexing");
        case 2:
          return AgentMessageDescriptor.CriticalExternalCommand("Complete");
        case 3:
          return AgentMessageDescriptor.InternalCommand("InternalStop");
        case 4:
          return AgentMessageDescriptor.CriticalExternalCommand("Stop");
        default:
          return AgentMessageDescriptor.CriticalExternalCommand("Start");
      }
    }
  }

  internal void ReplyDroppedMessage ()
  {
  }

  /// <summary>
  /// Follows the same null, tag and payload rules as the comparer overload. It compares payloads
  /// with the default generic equality instead of a supplied comparer, and uses the typed Equals of
  /// the Complete payload.
  /// </summary>
  public bool Equals(WorkspaceStartupAgentMessage obj)
  {
    if ((object) this != null)
    {
      if (obj != null)
      {
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
        {
          switch (this.Tag)
          {
            case 0:
              WorkspaceStartupAgentMessage.Start start1 = (WorkspaceStartupAgentMessage.Start) this;
              WorkspaceStartupAgentMessage.Start start2 = (WorkspaceStartupAgentMessage.Start) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(start1.item, start2.item);
            case 1:
              break;
            case 2:
              WorkspaceStartupAgentMessage.Complete complete1 = (WorkspaceStartupAgentMessage.Complete) this;
              WorkspaceStartupAgentMessage.Complete complete2 = (WorkspaceStartupAgentMessage.Complete) obj;
              return complete1.item.Equals(complete2.item);
            case 3:
              WorkspaceStartupAgentMessage.InternalStop internalStop1 = (WorkspaceStartupAgentMessage.InternalStop) this;
              WorkspaceStartupAgentMessage.InternalStop internalStop2 = (WorkspaceStartupAgentMessage.InternalStop) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Exception>>(internalStop1.item, internalStop2.item);
            case 4:
              WorkspaceStartupAgentMessage.Stop stop1 = (WorkspaceStartupAgentMessage.Stop) this;
              WorkspaceStartupAgentMessage.Stop stop2 = (WorkspaceStartupAgentMessage.Stop) obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>>>(stop1.item, stop2.item);
          }
          return true;
        }
      }
      return false;
    }
    if (obj != null)
      return false;
    return true;
  }

  public sealed override bool Equals(object obj)
  {
    // Routes object equality to the typed Equals, so overriding one without the other would break
    // the pairing with GetHashCode().
    return obj is WorkspaceStartupAgentMessage startupAgentMessage && this.Equals(startupAgentMessage);
  }

  /// <summary>
  /// Case 0: wraps the reply channel for the Start message.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy (typeof (WorkspaceStartupAgentMessage.StartDebugProxy))]
  [DebuggerDisplay ("{__DebugDisplay(),nq}")]
  internal class Start : WorkspaceStartupAgentMessage
  {
    /// <summary>
    /// Readonly, so a message's channel cannot change after it is queued.
    /// </summary>
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

    [DebuggerNonUserCode]
    internal Start (FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
      : base (0) => this.item = item;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
    {
      [DebuggerNonUserCode] get => this.item;
    }
  }

  /// <summary>
  /// Case 2: owns no logic of its own; it only carries the symbol index reference handed to
  /// NewComplete.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy (typeof (WorkspaceStartupAgentMessage.CompleteDebugProxy))]
  [DebuggerDisplay ("{__DebugDisplay(),nq}")]
  internal class Complete : WorkspaceStartupAgentMessage
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal readonly DisposableReference<WorkspaceSymbolIndex> item;

    [DebuggerNonUserCode]
    internal Complete (DisposableReference<WorkspaceSymbolIndex> item)
      : base (2) => this.item = item;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal DisposableReference<WorkspaceSymbolIndex> Item
    {
      [DebuggerNonUserCode] get => this.item;
    }
  }

  /// <summary>
  /// Case 3: the item is either None or Some exception, depending on what NewInternalStop received.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy (typeof (WorkspaceStartupAgentMessage.InternalStopDebugProxy))]
  [DebuggerDisplay ("{__DebugDisplay(),nq}")]
  internal class InternalStop : WorkspaceStartupAgentMessage
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<Exception> item;

    [DebuggerNonUserCode]
    internal InternalStop(FSharpOption<Exception> item)
      : base (3) => this.item = item;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    internal FSharpOption<Exception> Item
    {
      [DebuggerNonUserCode] get => this.item;
    }
  }

  /// <summary>
  /// Case 4: like Start, it carries a reply channel, but with tag 4.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy (typeof (WorkspaceStartupAgentMessage.StopDebugProxy))]
  [DebuggerDisplay ("{__DebugDisplay(),nq}")]
  internal class Stop : WorkspaceStartupAgentMessage
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

    [DebuggerNonUserCode]
    internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
      : base (4) => this.item = item;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
    {
      [DebuggerNonUserCode] get => this.item;
    }
  }

  /// <summary>
  /// A debugger view for Start that shows only the payload as Item and hides the raw field and tag.
  /// </summary>
  [SpecialName]
  internal class StartDebugProxy
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal WorkspaceStartupAgentMessage.Start _obj;

    [DebuggerNonUserCode]
    public StartDebugProxy(WorkspaceStartupAgentMessage.Start obj) => this._obj = obj;

    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
    {
      [DebuggerNonUserCode] get => this._obj.item;
    }
  }

  /// <summary>
  /// A debugger view for Complete that exposes the wrapped index reference as Item.
  /// </summary>
  [SpecialName]
  internal class CompleteDebugProxy
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal WorkspaceStartupAgentMessage.Complete _obj;

    [DebuggerNonUserCode]
    public CompleteDebugProxy(WorkspaceStartupAgentMessage.Complete obj) => this._obj = obj;

    [DebuggerNonUserCode]
    public DisposableReference<WorkspaceSymbolIndex> Item
    {
      [DebuggerNonUserCode] get => this._obj.item;
    }
  }

  /// <summary>
  /// A debugger view for InternalStop that exposes the optional exception as Item.
  /// </summary>
  [SpecialName]
  internal class InternalStopDebugProxy
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal WorkspaceStartupAgentMessage.InternalStop _obj;

    [DebuggerNonUserCode]
    public InternalStopDebugProxy(WorkspaceStartupAgentMessage.InternalStop obj) => this._obj = obj;

    [DebuggerNonUserCode]
    public FSharpOption<Exception> Item
    {
      [DebuggerNonUserCode] get => this._obj.item;
    }
  }

  /// <summary>
  /// A debugger view for Stop that exposes its reply channel as Item.
  /// </summary>
  [SpecialName]
  internal class StopDebugProxy
  {
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal WorkspaceStartupAgentMessage.Stop _obj;

    [DebuggerNonUserCode]
    public StopDebugProxy(WorkspaceStartupAgentMessage.Stop obj) => this._obj = obj;

    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item
    {
      [DebuggerNonUserCode] get => this._obj.item;
    }
  }
}
