/*
 * Defines the messages a package cache agent accepts. There are seven cases, each a nested
 * subclass that carries its arguments plus a reply target, and an integer tag fixed at
 * construction tells them apart. Callers build messages through the static New… factories. The
 * receiver branches on Tag or the Is… properties, and Descriptor classifies each case as a query
 * or a critical command. Replies go back through an F# async reply channel, or, for
 * TryFindPackages, through a System.Threading.Channels channel. ReplyDroppedMessage lets a
 * discarded message still answer its waiting sender, and equality and hashing compare tags before
 * delegating to PackageCacheWorkflows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Channels;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.FileSystem;
using PackageCacheAsync;

namespace Vallavan.Workspace;

/// <summary>
/// Abstract root of the message union. The internal constructor keeps derivation inside this
/// assembly, where the seven nested case classes pass tags 0 to 6. RequireQualifiedAccess makes F#
/// code name cases through this type, and DebuggerDisplay routes to __DebugDisplay so the debugger
/// shows the formatted message rather than the type name.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType), Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), RequireQualifiedAccess]
public abstract class PackageCacheAgentMessage : IEquatable<PackageCacheAgentMessage>, IStructuralEquatable
{
  /// <summary>
  /// Case with tag 0: a module reference to search for and a channel that carries matching module
  /// agents back to the sender. Unlike the other cases it has no single reply value. The answer is
  /// whatever gets written to the channel, and ReplyDroppedMessage ends it by completing the
  /// channel's writer.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(TryFindPackagesDebugView))]
  public class TryFindPackages : PackageCacheAgentMessage
  {
    /// <summary>
    /// Backing fields are hidden from the debugger so only the Item properties appear. They are
    /// internal so ReplyDroppedMessage and the debug view can read them directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ModuleRef item1;

    /// <summary>
    /// Results stream out through this channel. If the message is dropped, its writer is completed
    /// with an error instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Channel<IPackageCacheModuleAgent> item2;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public ModuleRef Item1 {
      [DebuggerNonUserCode]
      get {
        return item1;
      }
    }

    /// <summary>
    /// Passes tag 0 to the base so IsTryFindPackages, Descriptor and ReplyDroppedMessage recognise
    /// this case. The DynamicDependency keeps the union's fields and properties from being trimmed
    /// while this constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal TryFindPackages(ModuleRef item1, Channel<IPackageCacheModuleAgent> item2)
      : base(0)
    {
      // Values are stored as given, with no null checks; whatever the factory receives ends up
      // here.
      this.item1 = item1;
      this.item2 = item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [DebuggerNonUserCode]
    public Channel<IPackageCacheModuleAgent> Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }
  }

  /// <summary>
  /// Debugger proxy named by DebuggerTypeProxy on TryFindPackages. It exposes the same two values
  /// as properties, so an inspected message shows Item1 and Item2 instead of the hidden fields.
  /// </summary>
  [SpecialName]
  internal class TryFindPackagesDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TryFindPackages _obj;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public ModuleRef Item1 {
      [DebuggerNonUserCode]
      get {
        return _obj.item1;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public TryFindPackagesDebugView(TryFindPackages obj)
    {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [DebuggerNonUserCode]
    public Channel<IPackageCacheModuleAgent> Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }
  }

  /// <summary>
  /// Case with tag 1: looks up one package by file path and answers with an optional module agent,
  /// so a miss can be signalled as None. ReplyDroppedMessage sends that same None when the message
  /// is discarded.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(TryGetPackageDebugView))]
  public class TryGetPackage : PackageCacheAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilePath item1;

    /// <summary>
    /// Reply target awaited by the sender. Its type carries no error value, so the only answers
    /// possible are Some agent or None.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> item2;

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public FilePath Item1 {
      [DebuggerNonUserCode]
      get {
        return item1;
      }
    }

    /// <summary>
    /// Tag 1 must match IsTryGetPackage and the case 1 arms in Descriptor and ReplyDroppedMessage.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal TryGetPackage(FilePath item1, FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> item2)
      : base(1)
    {
      this.item1 = item1;
      this.item2 = item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }
  }

  /// <summary>
  /// Debugger proxy for TryGetPackage, exposing the path and reply channel under their Item names.
  /// </summary>
  [SpecialName]
  internal class TryGetPackageDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TryGetPackage _obj;

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public FilePath Item1 {
      [DebuggerNonUserCode]
      get {
        return _obj.item1;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public TryGetPackageDebugView(TryGetPackage obj)
    {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }
  }

  /// <summary>
  /// Case with tag 2 that carries only a reply channel. The sender learns success as Ok of unit, or
  /// failure as an Error holding the exception.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(StartDebugView))]
  public class Start : PackageCacheAgentMessage
  {
    /// <summary>
    /// Whoever receives the message must reply through this channel, either the handler or
    /// ReplyDroppedMessage, or the sender's awaited call keeps waiting.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return item;
      }
    }

    /// <summary>
    /// Tag 2 is what separates Start from Stop, since both cases have the same argument type.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
      : base(2)
    {
      this.item = item;
    }
  }

  /// <summary>
  /// Debugger proxy for the single-argument Start case, exposing its reply channel as Item.
  /// </summary>
  [SpecialName]
  internal class StartDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Start _obj;

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public StartDebugView(Start obj)
    {
      _obj = obj;
    }
  }

  /// <summary>
  /// Case with tag 3, shaped exactly like Start. Only the tag tells the two apart, so switches must
  /// not test them by argument type.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(StopDebugView))]
  public class Stop : PackageCacheAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return item;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
      : base(3)
    {
      this.item = item;
    }
  }

  [SpecialName]
  internal class StopDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Stop _obj;

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public StopDebugView(Stop obj)
    {
      _obj = obj;
    }
  }

  /// <summary>
  /// Case with tag 4: a file accessor, an optional module definition, an optional package
  /// signature, and a reply that returns either a module agent or the exception that prevented one.
  /// The message places no rule on which options are set; both may be None.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(GetOrAddDebugView))]
  public class GetOrAdd : PackageCacheAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IFileAccessor item1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<ModuleDefinition> item2;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<PackageSignature> item3;

    /// <summary>
    /// Unlike the unit-result cases, success here carries the agent itself, so ReplyDroppedMessage
    /// builds its Error for this result type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> item4;

    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public IFileAccessor Item1 {
      [DebuggerNonUserCode]
      get {
        return item1;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
    [DebuggerNonUserCode]
    public FSharpOption<ModuleDefinition> Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
    [DebuggerNonUserCode]
    public FSharpOption<PackageSignature> Item3 {
      [DebuggerNonUserCode]
      get {
        return item3;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> Item4 {
      [DebuggerNonUserCode]
      get {
        return item4;
      }
    }

    /// <summary>
    /// Arguments are stored in the order that the CompilationMapping indexes 0 to 3 on Item1 to
    /// Item4 declare.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal GetOrAdd(IFileAccessor item1, FSharpOption<ModuleDefinition> item2, FSharpOption<PackageSignature> item3, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> item4)
      : base(4)
    {
      this.item1 = item1;
      this.item2 = item2;
      this.item3 = item3;
      this.item4 = item4;
    }
  }

  /// <summary>
  /// Debugger proxy for GetOrAdd, exposing all four arguments under their Item names.
  /// </summary>
  [SpecialName]
  internal class GetOrAddDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetOrAdd _obj;

    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public IFileAccessor Item1 {
      [DebuggerNonUserCode]
      get {
        return _obj.item1;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
    [DebuggerNonUserCode]
    public FSharpOption<ModuleDefinition> Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
    [DebuggerNonUserCode]
    public FSharpOption<PackageSignature> Item3 {
      [DebuggerNonUserCode]
      get {
        return _obj.item3;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> Item4 {
      [DebuggerNonUserCode]
      get {
        return _obj.item4;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public GetOrAddDebugView(GetOrAdd obj)
    {
      _obj = obj;
    }
  }

  /// <summary>
  /// Case with tag 5: a package file path plus a unit-or-exception reply.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(WipeCleanPackageDebugView))]
  public class WipeCleanPackage : PackageCacheAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilePath item1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item2;

    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public FilePath Item1 {
      [DebuggerNonUserCode]
      get {
        return item1;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal WipeCleanPackage(FilePath item1, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item2)
      : base(5)
    {
      this.item1 = item1;
      this.item2 = item2;
    }
  }

  [SpecialName]
  internal class WipeCleanPackageDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WipeCleanPackage _obj;

    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public FilePath Item1 {
      [DebuggerNonUserCode]
      get {
        return _obj.item1;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public WipeCleanPackageDebugView(WipeCleanPackage obj)
    {
      _obj = obj;
    }
  }

  /// <summary>
  /// Case with tag 6, which carries only a unit-or-exception reply. It is also the default arm of
  /// Descriptor, so it is the name reported for any tag that is not 0 to 5.
  /// </summary>
  [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, DebuggerTypeProxy(typeof(WipeCleanDebugView))]
  public class WipeClean : PackageCacheAgentMessage
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return item;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    internal WipeClean(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
      : base(6)
    {
      this.item = item;
    }
  }

  [SpecialName]
  internal class WipeCleanDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WipeClean _obj;

    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
    [DebuggerNonUserCode]
    public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
    [DebuggerNonUserCode]
    public WipeCleanDebugView(WipeClean obj)
    {
      _obj = obj;
    }
  }

  /// <summary>
  /// Case number, set once by each case constructor. Every Is… property, Tag, Descriptor,
  /// ReplyDroppedMessage and both typed Equals overloads branch on this value rather than on type
  /// tests.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCacheAgentMessage))]
  [DebuggerNonUserCode]
  internal PackageCacheAgentMessage(int _tag)
  {
    this._tag = _tag;
  }

  /// <summary>
  /// Factories return the base type, so callers hold a PackageCacheAgentMessage and recover the
  /// case through Tag or a type test. Since the case constructors are internal, these are the
  /// public way to build a message.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewTryFindPackages(ModuleRef item1, Channel<IPackageCacheModuleAgent> item2)
  {
    return new PackageCacheAgentMessage.TryFindPackages(item1, item2);
  }

  /// <summary>
  /// Each Is… check mirrors one constructor's number. Changing a case's base(n) value without
  /// updating its check and the switches below would misroute messages.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsTryFindPackages {
    [DebuggerNonUserCode]
    get {
      return _tag == 0;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewTryGetPackage(FilePath item1, FSharpAsyncReplyChannel<FSharpOption<IPackageCacheModuleAgent>> item2)
  {
    return new PackageCacheAgentMessage.TryGetPackage(item1, item2);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsTryGetPackage {
    [DebuggerNonUserCode]
    get {
      return _tag == 1;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewStart(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
  {
    return new PackageCacheAgentMessage.Start(item);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsStart {
    [DebuggerNonUserCode]
    get {
      return _tag == 2;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewStop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
  {
    return new PackageCacheAgentMessage.Stop(item);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsStop {
    [DebuggerNonUserCode]
    get {
      return _tag == 3;
    }
  }

  /// <summary>
  /// GetOrAdd is the only case with four arguments, and they land in Item1 through Item4 in this
  /// order.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewGetOrAdd(IFileAccessor item1, FSharpOption<ModuleDefinition> item2, FSharpOption<PackageSignature> item3, FSharpAsyncReplyChannel<FSharpResult<IPackageCacheModuleAgent, Exception>> item4)
  {
    return new PackageCacheAgentMessage.GetOrAdd(item1, item2, item3, item4);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsGetOrAdd {
    [DebuggerNonUserCode]
    get {
      return _tag == 4;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewWipeCleanPackage(FilePath item1, FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item2)
  {
    return new PackageCacheAgentMessage.WipeCleanPackage(item1, item2);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsWipeCleanPackage {
    [DebuggerNonUserCode]
    get {
      return _tag == 5;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
  [DebuggerNonUserCode]
  public static PackageCacheAgentMessage NewWipeClean(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item)
  {
    return new PackageCacheAgentMessage.WipeClean(item);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsWipeClean {
    [DebuggerNonUserCode]
    get {
      return _tag == 6;
    }
  }

  /// <summary>
  /// Raw case number for switches, 0 to 6 in declaration order: for example, a message built by
  /// NewStop reports 3.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag {
    [DebuggerNonUserCode]
    get {
      return _tag;
    }
  }

  /// <summary>
  /// Called by the DebuggerDisplay attribute on this type and on every case. It formats the message
  /// with F# structured printing, using a different format string from ToString.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PackageCacheAgentMessage, string>, Unit, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Formats the case together with its argument values using F# %A printing, so the text includes
  /// the reply targets, not only the case name.
  /// </summary>
  public override string ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PackageCacheAgentMessage, string>, Unit, string, string>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Hashing of case arguments is decided by PackageCacheWorkflows.HashAgentMessage with the
  /// supplied comparer.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this != null)
    {
      return PackageCacheWorkflows.HashAgentMessage(comp, this, null);
    }
    return 0;
  }

  /// <summary>
  /// Supplies the F# generic equality comparer as the default for the structural overload above.
  /// </summary>
  public sealed override int GetHashCode()
  {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Compares tags first, so different cases are unequal without inspecting their arguments. For
  /// example, Start (tag 2) against Stop (tag 3) returns false at once, while two Start messages go
  /// to AgentMessagesEqual with the comparer. A null argument gives false.
  /// </summary>
  public bool Equals(PackageCacheAgentMessage obj, IEqualityComparer comp)
  {
    if (this != null)
    {
      if (obj != null)
      {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2)
        {
          return PackageCacheWorkflows.AgentMessagesEqual(this, obj, comp, null);
        }
        return false;
      }
      return false;
    }
    return obj == null;
  }

  /// <summary>
  /// Any object that is not a message, including null, compares unequal.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is PackageCacheAgentMessage obj2)
    {
      return Equals(obj2, comp);
    }
    return false;
  }

  /// <summary>
  /// Classifies each case for the agent: tags 0 and 1 are external queries, and tags 2 to 5 are
  /// critical external commands. The default arm gives WipeClean for tag 6. The string passed is
  /// the case name; for example, tag 4 yields CriticalExternalCommand("GetOrAdd").
  /// </summary>
  public AgentMessageDescriptor Descriptor {
    get {
      return _tag switch
      {
        0 => AgentMessageDescriptor.ExternalQuery("TryFindPackages"), 
        1 => AgentMessageDescriptor.ExternalQuery("TryGetPackage"), 
        2 => AgentMessageDescriptor.CriticalExternalCommand("Start"), 
        3 => AgentMessageDescriptor.CriticalExternalCommand("Stop"), 
        4 => AgentMessageDescriptor.CriticalExternalCommand("GetOrAdd"), 
        5 => AgentMessageDescriptor.CriticalExternalCommand("WipeCleanPackage"), 
        _ => AgentMessageDescriptor.CriticalExternalCommand("WipeClean"), 
      };
    }
  }

  /// <summary>
  /// Answers the sender of a message that will not be processed, so a caller awaiting the reply
  /// gets a failure rather than waiting. Result-typed replies get an Error holding a "Dropped
  /// message" exception, TryGetPackage gets None, and TryFindPackages has its channel completed
  /// with that exception. A tag outside 0 to 6 matches no arm, and nothing is sent.
  /// </summary>
  public void ReplyDroppedMessage()
  {
    switch (_tag)
    {
    case 0:
    {
      // Tag 0 is passed only by the TryFindPackages constructor among the cases shown, which is
      // what makes this cast match.
      TryFindPackages tryFindPackages = (TryFindPackages)(object)this;
      // TryComplete returns false if the writer was already completed, and that result is ignored.
      // A channel already finished by its handler is therefore left as it was, and otherwise
      // readers see the channel end with this exception.
      tryFindPackages.item2.Writer.TryComplete(new Exception("Dropped message"));
      break;
    }
    case 1:
    {
      TryGetPackage tryGetPackage = (TryGetPackage)(object)this;
      // A null FSharpOption is None in F#, so the sender receives a None reply, indistinguishable
      // from any other None.
      tryGetPackage.item2.Reply(null);
      break;
    }
    case 2:
    {
      Start start = (Start)(object)this;
      // Start, Stop, WipeCleanPackage and WipeClean share the unit-or-exception result type, so
      // each receives the same Error shape.
      start.item.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message")));
      break;
    }
    case 3:
    {
      Stop stop = (Stop)(object)this;
      stop.item.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message")));
      break;
    }
    case 4:
    {
      GetOrAdd getOrAdd = (GetOrAdd)(object)this;
      // The Error is built for GetOrAdd's agent-or-exception result type.
      getOrAdd.item4.Reply(FSharpResult<IPackageCacheModuleAgent, Exception>.NewError(new Exception("Dropped message")));
      break;
    }
    case 5:
    {
      WipeCleanPackage wipeCleanPackage = (WipeCleanPackage)(object)this;
      wipeCleanPackage.item2.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message")));
      break;
    }
    case 6:
    {
      WipeClean wipeClean = (WipeClean)(object)this;
      wipeClean.item.Reply(FSharpResult<Unit, Exception>.NewError(new Exception("Dropped message")));
      break;
    }
    }
  }

  /// <summary>
  /// Uses the same tag check as the comparer overload. Matching cases are compared by
  /// PackageCacheWorkflows.MessagesEqual, which takes no comparer.
  /// </summary>
  public bool Equals(PackageCacheAgentMessage obj)
  {
    if (this != null)
    {
      if (obj != null)
      {
        int tag = _tag;
        int tag2 = obj._tag;
        if (tag == tag2)
        {
          return PackageCacheWorkflows.MessagesEqual(this, obj, null);
        }
        return false;
      }
      return false;
    }
    return obj == null;
  }

  /// <summary>
  /// Routes object equality through the typed overload. Anything that is not a message, including
  /// null, is unequal.
  /// </summary>
  public sealed override bool Equals(object obj)
  {
    if (obj is PackageCacheAgentMessage obj2)
    {
      return Equals(obj2);
    }
    return false;
  }
}
