/*
 * Defines the values a callees query exchanges: a three-case error, an immutable options record,
 * and a result record. The error is laid out as a union whose Tag (0, 1 or 2) drives both ordering
 * and equality. The two payload-free cases therefore act as single values, while InvalidRequest
 * also compares by its text. Options carry the indexes, a target path, output flags, a depth limit
 * and a cancellation token to the code that runs the query. The result hands back the sites found
 * together with cycle and depth counts.
 */
namespace Vallavan.Services.WorkspaceQuery;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// Abstract union base whose constructor is internal, so only this assembly can create cases.
/// </summary>
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CalleesQueryError
    : IEquatable<CalleesQueryError>, IStructuralEquatable, IComparable<CalleesQueryError>, IComparable, IStructuralComparable {
  internal CalleesQueryError() {
  }

  /// <summary>
  /// Shared instance. Because Equals checks only Tag for this case, any other _ObjectNotFound
  /// instance would still compare equal to it.
  /// </summary>
  public static CalleesQueryError ObjectNotFound { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new _ObjectNotFound();

  public static CalleesQueryError DeclarationNotFound { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new _DeclarationNotFound();

  /// <summary>
  /// The only case with a payload. Each call builds a new instance, and the item may be null:
  /// hashing maps a null item to 0 and string.Equals accepts nulls.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static CalleesQueryError NewInvalidRequest(string item) {
    return new InvalidRequest(item);
  }

  public bool IsObjectNotFound => this is _ObjectNotFound;

  public bool IsDeclarationNotFound => this is _DeclarationNotFound;

  public bool IsInvalidRequest => this is InvalidRequest;

  /// <summary>
  /// Any instance that is neither InvalidRequest nor _DeclarationNotFound reads as 0, which is the
  /// ObjectNotFound case.
  /// </summary>
  public int Tag => this is InvalidRequest ? 2 : this is _DeclarationNotFound ? 1 : 0;

  /// <summary>
  /// Debugger view text, called through the DebuggerDisplay attribute. It uses a different format
  /// string from ToString.
  /// </summary>
  internal object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<CalleesQueryError, string>, Unit, string, string, CalleesQueryError>("%+0.8A")).Invoke(this);
  }

  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<CalleesQueryError, string>, Unit, string, string, CalleesQueryError>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Null sorts below every error. Differing cases order by tag difference: InvalidRequest against
  /// DeclarationNotFound returns 2 - 1 = 1. Two InvalidRequest values order by ordinal comparison
  /// of their items, and the payload-free cases tie at 0.
  /// </summary>
  public int CompareTo(CalleesQueryError obj) {
    if (obj is null) {
      return 1;
    }
    int tag = Tag;
    int otherTag = obj.Tag;
    if (tag != otherTag) {
      return tag - otherTag;
    }
    if (this is InvalidRequest self && obj is InvalidRequest other) {
      return string.CompareOrdinal(self.item, other.item);
    }
    return 0;
  }

  /// <summary>
  /// The cast throws InvalidCastException for a non-error argument. A null argument passes through
  /// and yields 1.
  /// </summary>
  public int CompareTo(object obj) {
    return CompareTo((CalleesQueryError)obj);
  }

  /// <summary>
  /// The comparer argument is not consulted, so this orders exactly like the typed overload.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    return CompareTo((CalleesQueryError)obj);
  }

  /// <summary>
  /// For InvalidRequest with tag 2, (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, so the hash is
  /// -1640531527 + itemHash + 128, with itemHash 0 for a null item. The payload-free cases hash to
  /// their tag, 0 or 1.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this is InvalidRequest request) {
      const int tag = 2;
      int itemHash = request.item == null ? 0 : request.item.GetHashCode();
      return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
    }
    return Tag;
  }

  public sealed override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// The equality comparer is ignored, so this matches the typed Equals.
  /// </summary>
  public bool Equals(CalleesQueryError obj, IEqualityComparer comp) {
    return Equals(obj);
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    return obj is CalleesQueryError other && Equals(other, comp);
  }

  /// <summary>
  /// A tag mismatch or null gives false. Within InvalidRequest the items must be equal strings, and
  /// the payload-free cases are equal whenever the tags match.
  /// </summary>
  public bool Equals(CalleesQueryError obj) {
    if (obj is null || Tag != obj.Tag) {
      return false;
    }
    if (this is InvalidRequest self && obj is InvalidRequest other) {
      return string.Equals(self.item, other.item);
    }
    return true;
  }

  public sealed override bool Equals(object obj) {
    return obj is CalleesQueryError other && Equals(other);
  }

  [DebuggerTypeProxy(typeof(ObjectNotFoundDebugProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _ObjectNotFound : CalleesQueryError {
    internal _ObjectNotFound() {
    }
  }

  [DebuggerTypeProxy(typeof(DeclarationNotFoundDebugProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _DeclarationNotFound : CalleesQueryError {
    internal _DeclarationNotFound() {
    }
  }

  [DebuggerTypeProxy(typeof(InvalidRequestDebugProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class InvalidRequest : CalleesQueryError {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;

    internal InvalidRequest(string item) {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    public string Item => item;
  }

  /// <summary>
  /// Each proxy holds its case in a field hidden from the debugger. Only the InvalidRequest proxy
  /// exposes a member, Item.
  /// </summary>
  internal class ObjectNotFoundDebugProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal _ObjectNotFound _obj;

    public ObjectNotFoundDebugProxy(_ObjectNotFound obj) {
      _obj = obj;
    }
  }

  internal class DeclarationNotFoundDebugProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal _DeclarationNotFound _obj;

    public DeclarationNotFoundDebugProxy(_DeclarationNotFound obj) {
      _obj = obj;
    }
  }

  internal class InvalidRequestDebugProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal InvalidRequest _obj;

    public InvalidRequestDebugProxy(InvalidRequest obj) {
      _obj = obj;
    }

    public string Item => _obj.item;
  }
}

/// <summary>
/// Record of query inputs. Each constructor argument is copied into an internal field once, and no
/// setters exist, so values stay fixed after construction. Nothing here validates MaxDepth, so zero
/// or negative values are accepted as given.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CalleesQueryOptions(
    WorkspaceSymbolIndex symbols,
    ObjectIndexStore store,
    PrismPath targetPrismPath,
    bool includeLineText,
    bool includeUnresolved,
    int maxDepth,
    CancellationToken cancellationToken) {
  internal WorkspaceSymbolIndex symbolIndex = symbols;
  internal ObjectIndexStore objectStore = store;
  internal PrismPath targetPath = targetPrismPath;
  internal bool includeLineText = includeLineText;
  internal bool includeUnresolved = includeUnresolved;
  internal int depthLimit = maxDepth;
  internal CancellationToken cancelToken = cancellationToken;

  /// <summary>
  /// Gets the symbol index for the workspace.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public WorkspaceSymbolIndex Symbols => symbolIndex;

  /// <summary>
  /// Gets the object store.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public ObjectIndexStore Store => objectStore;

  /// <summary>
  /// Gets the prism path identifying the target declaration.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public PrismPath TargetPrismPath => targetPath;

  /// <summary>
  /// Gets a value indicating whether to include source-line text in each result.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public bool IncludeLineText => includeLineText;

  /// <summary>
  /// Gets a value indicating whether to include unresolved call references.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public bool IncludeUnresolved => includeUnresolved;

  /// <summary>
  /// Gets the maximum traversal depth.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public int MaxDepth => depthLimit;

  /// <summary>
  /// Gets the cancellation token for cooperative cancellation.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public CancellationToken CancellationToken => cancelToken;

  /// <summary>
  /// Returns a formatted string representation of the query options.
  /// </summary>
  public override string ToString() {
    // Prints every field structurally using the %+A format.
    return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<CalleesQueryOptions, string>, Unit, string, string, CalleesQueryOptions>("%+A")).Invoke(this);
  }
}

/// <summary>
/// Record of query output. Sites is an immutable F# list. The cycle and depth counts are stored as
/// given, with no check against the options' depth limit.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CalleesQueryResult(
    FSharpList<CalleeSite> sites,
    int cycleCount,
    int maxDepthReached) {
  internal FSharpList<CalleeSite> siteList = sites;
  internal int cycles = cycleCount;
  internal int deepestReached = maxDepthReached;

  /// <summary>
  /// Gets the list of reachable call sites.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public FSharpList<CalleeSite> Sites => siteList;

  /// <summary>
  /// Gets the number of detected cycles.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public int CycleCount => cycles;

  /// <summary>
  /// Gets the maximum depth actually reached.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public int MaxDepthReached => deepestReached;

  /// <summary>
  /// Returns a formatted string representation of the query result.
  /// </summary>
  public override string ToString() {
    // Uses the same structural %+A printing as the options record, so the site list is printed
    // element by element.
    return ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<CalleesQueryResult, string>, Unit, string, string, CalleesQueryResult>("%+A")).Invoke(this);
  }
}
