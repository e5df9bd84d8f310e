/*
 * Represents the outcome of resolving a graph node as one of three cases: an unresolved reference
 * carrying a long, a found reference carrying a GraphNode, or a newly created GraphNode. Callers
 * build values through the NewX factory methods, then branch with the IsX properties, the Tag
 * number, or the Node property, which yields the GraphNode of both node-bearing cases. Equality,
 * hashing and ordering all look at the case first and then at its single payload, so two values
 * match only when they are the same case with equal payloads. Nested view classes expose each
 * payload to the debugger.
 */
#pragma warning disable 1182

namespace Vallavan.Graph.Server;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// SumType and RequireQualifiedAccess mark this as an F# union, so F# code sees the three nested
/// classes as its cases and must name them through this type.
/// </summary>
[Serializable()]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
public abstract class GraphNodeParseResult : IEquatable<GraphNodeParseResult>, System.Collections.IStructuralEquatable, IComparable<GraphNodeParseResult>, IComparable, System.Collections.IStructuralComparable
{
  /// <summary>
  /// The constructor is internal, so no type outside this assembly can derive a further case;
  /// DynamicDependency keeps this type's fields, properties and nested types from being trimmed
  /// away.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GraphNodeParseResult))]
  [DebuggerNonUserCode()]
  internal GraphNodeParseResult() {
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode()]
  public static GraphNodeParseResult NewReferenceNotFound(long item) {
    return ((GraphNodeParseResult) (new GraphNodeParseResult.ReferenceNotFound(item)));
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode()]
  public bool IsReferenceNotFound {
    [DebuggerNonUserCode()]
    get {
      return this is GraphNodeParseResult.ReferenceNotFound;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode()]
  public static GraphNodeParseResult NewReferenceFound(GraphNode item) {
    return ((GraphNodeParseResult) (new GraphNodeParseResult.ReferenceFound(item)));
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode()]
  public bool IsReferenceFound {
    [DebuggerNonUserCode()]
    get {
      return this is GraphNodeParseResult.ReferenceFound;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode()]
  public static GraphNodeParseResult NewCreated(GraphNode item) {
    return ((GraphNodeParseResult) (new GraphNodeParseResult.Created(item)));
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode()]
  public bool IsCreated {
    [DebuggerNonUserCode()]
    get {
      return this is GraphNodeParseResult.Created;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode()]
  public int Tag {
    [DebuggerNonUserCode()]
    get {
      // Tag numbers follow the case indexes given to CompilationMapping: ReferenceNotFound 0,
      // ReferenceFound 1, Created 2. Any value that is neither of the last two falls to 0.
      return this is GraphNodeParseResult.Created ? 2 : this is GraphNodeParseResult.ReferenceFound ? 1 : 0;
    }
  }

  #nullable disable

  [System.Runtime.CompilerServices.SpecialName]
  [DebuggerNonUserCode()]
  internal object __DebugDisplay() {
    // Renders the value through F# structured printing for the DebuggerDisplay attributes;
    // ToString below uses the same printer with the %+A format.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphNodeParseResult, string>>(new PrintfFormat<FSharpFunc<GraphNodeParseResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphNodeParseResult, string>>(new PrintfFormat<FSharpFunc<GraphNodeParseResult, string>, Unit, string, string, GraphNodeParseResult>("%+A")).Invoke(this);
  }

  public int CompareTo(GraphNodeParseResult obj) {
    // Orders by Tag first, so every ReferenceNotFound sorts before every ReferenceFound, which
    // sorts before every Created; for example, Created against ReferenceNotFound returns 2 - 0 =
    // 2. With equal tags the payloads decide: long ids by long.CompareTo, nodes through
    // GenericComparer. A null argument sorts first, giving 1.
    return this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : this.Tag == obj.Tag ? this is GraphNodeParseResult.ReferenceNotFound ? ((GraphNodeParseResult.ReferenceNotFound) this).item.CompareTo(((GraphNodeParseResult.ReferenceNotFound) obj).item) : this is GraphNodeParseResult.ReferenceFound ? ((GraphNodeParseResult.ReferenceFound) this).item.CompareTo((object) ((GraphNodeParseResult.ReferenceFound) obj).item, LanguagePrimitives.GenericComparer) : ((GraphNodeParseResult.Created) this).item.CompareTo((object) ((GraphNodeParseResult.Created) obj).item, LanguagePrimitives.GenericComparer) : this.Tag - obj.Tag;
  }

  public int CompareTo(object obj) {
    // The cast throws InvalidCastException for an object of any other type; null passes through
    // and compares as smaller.
    return this.CompareTo((GraphNodeParseResult) obj);
  }

  public int CompareTo(object obj, System.Collections.IComparer comp) {
    // obj is cast once up front, so a foreign type fails here before any comparison. Unlike the
    // typed overload, node payloads are compared with the supplied comparer, while the long
    // payload of ReferenceNotFound ignores it.
    GraphNodeParseResult _ = (GraphNodeParseResult) obj;
    return this == null ? (((GraphNodeParseResult) obj == null) ? 0 : -1) : ((GraphNodeParseResult) obj == null) ? 1 : this.Tag == _.Tag ? this is GraphNodeParseResult.ReferenceNotFound ? ((GraphNodeParseResult.ReferenceNotFound) this).item.CompareTo(((GraphNodeParseResult.ReferenceNotFound) _).item) : this is GraphNodeParseResult.ReferenceFound ? ((GraphNodeParseResult.ReferenceFound) this).item.CompareTo((object) ((GraphNodeParseResult.ReferenceFound) _).item, comp) : ((GraphNodeParseResult.Created) this).item.CompareTo((object) ((GraphNodeParseResult.Created) _).item, comp) : this.Tag - _.Tag;
  }

  public int GetHashCode(System.Collections.IEqualityComparer comp) {
    if (this == null)
      return 0;
    // Each node case adds its own offset to the payload hash, so equal nodes in different cases
    // usually hash apart: Created adds (2 << 6) + (2 >> 2) = 128, ReferenceFound adds (1 << 6) +
    // (1 >> 2) = 64, both on top of the fixed constant.
    if (!(this is GraphNodeParseResult.ReferenceNotFound))
      return !(this is GraphNodeParseResult.ReferenceFound) ? -1640531527 + (((GraphNodeParseResult.Created) this).item.GetHashCode(comp) + ((2 << 6) + (2 >> 2))) : -1640531527 + (((GraphNodeParseResult.ReferenceFound) this).item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));
    // The long id is folded into 32 bits by XOR of its low and high halves; for example,
    // 0x1_0000_0005 gives 5 ^ 1 = 4, and 5 gives 5 ^ 0 = 5.
    long item = ((GraphNodeParseResult.ReferenceNotFound) this).item;
    return -1640531527 + ((int) item ^ (int) (item >> 32));
  }

  public override sealed int GetHashCode() {
    // Sealed, so no case can change hashing; node payloads are hashed through F#'s
    // GenericEqualityComparer.
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(GraphNodeParseResult obj, System.Collections.IEqualityComparer comp) {
    // Tag equality is tested before the casts, which is what lets obj be cast to this value's case
    // without failing. Payloads are then compared with == for the long, or with the node's Equals
    // taking comp.
    return this != null ? obj != null && this.Tag == obj.Tag && (this is GraphNodeParseResult.ReferenceNotFound ? ((GraphNodeParseResult.ReferenceNotFound) this).item == ((GraphNodeParseResult.ReferenceNotFound) obj).item : this is GraphNodeParseResult.ReferenceFound ? ((GraphNodeParseResult.ReferenceFound) this).item.Equals(((GraphNodeParseResult.ReferenceFound) obj).item, comp) : ((GraphNodeParseResult.Created) this).item.Equals(((GraphNodeParseResult.Created) obj).item, comp)) : obj == null;
  }

  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
    // Any object that is not a GraphNodeParseResult, including null, gives false.
    return obj is GraphNodeParseResult other && this.Equals(other, comp);
  }

  /// <summary>Gets a node field in the F# GraphNodeParseResult type.</summary>
  public GraphNode Node {
    get {
      GraphNodeParseResult _ = this;
      // Returns the node of either node-bearing case; a ReferenceNotFound has none, so reading
      // Node on it throws a plain Exception. Check IsReferenceNotFound or Tag first.
      return _ is GraphNodeParseResult.ReferenceFound ? ((GraphNodeParseResult.ReferenceFound) _).item : _ is GraphNodeParseResult.Created ? ((GraphNodeParseResult.Created) _).item : throw new Exception("Unexpected discriminator: node not found");
    }
  }

  public bool Equals(GraphNodeParseResult obj) {
    // Same checks as the comparer overload, but node payloads use their own single-argument
    // Equals.
    return this != null ? obj != null && this.Tag == obj.Tag && (this is GraphNodeParseResult.ReferenceNotFound ? ((GraphNodeParseResult.ReferenceNotFound) this).item == ((GraphNodeParseResult.ReferenceNotFound) obj).item : this is GraphNodeParseResult.ReferenceFound ? ((GraphNodeParseResult.ReferenceFound) this).item.Equals(((GraphNodeParseResult.ReferenceFound) obj).item) : ((GraphNodeParseResult.Created) this).item.Equals(((GraphNodeParseResult.Created) obj).item)) : obj == null;
  }

  public override sealed bool Equals(object obj) {
    // The as cast turns any other type into null, which then compares unequal.
    return this.Equals(obj as GraphNodeParseResult);
  }

  [Serializable()]
  [System.Runtime.CompilerServices.SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof (GraphNodeParseResult.ReferenceNotFoundDebugView))]
  public class ReferenceNotFound : GraphNodeParseResult
  {
    /// <summary>
    /// The unresolved identifier; readonly, so the case cannot change after construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly long item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    internal ReferenceNotFound(long item) {
      this.item = item;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode()]
    public long Item {
      [DebuggerNonUserCode()] get { return this.item; }
    }
  }

  [Serializable()]
  [System.Runtime.CompilerServices.SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof (GraphNodeParseResult.ReferenceFoundDebugView))]
  public class ReferenceFound : GraphNodeParseResult
  {
    /// <summary>
    /// The node that a reference resolved to; readonly like the other payloads.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GraphNode item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    internal ReferenceFound(GraphNode item) {
      this.item = item;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode()]
    public GraphNode Item {
      [DebuggerNonUserCode()] get { return this.item; }
    }
  }

  [Serializable()]
  [System.Runtime.CompilerServices.SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof (GraphNodeParseResult.CreatedDebugView))]
  public class Created : GraphNodeParseResult
  {
    /// <summary>
    /// The node created for this result; readonly, and read by Node as well as by Item.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GraphNode item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    internal Created(GraphNode item) {
      this.item = item;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode()]
    public GraphNode Item {
      [DebuggerNonUserCode()] get { return this.item; }
    }
  }

  /// <summary>
  /// The debugger shows this view in place of a ReferenceNotFound, as its DebuggerTypeProxy
  /// attribute directs; Item reads the internal field directly.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal class ReferenceNotFoundDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GraphNodeParseResult.ReferenceNotFound _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    public ReferenceNotFoundDebugView(GraphNodeParseResult.ReferenceNotFound obj) {
      // Holds the inspected value so Item can read its payload on demand.
      this._obj = obj;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode()]
    public long Item {
      [DebuggerNonUserCode()] get { return this._obj.item; }
    }
  }

  /// <summary>
  /// Debugger view for ReferenceFound, exposing only its node payload.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal class ReferenceFoundDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GraphNodeParseResult.ReferenceFound _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    public ReferenceFoundDebugView(GraphNodeParseResult.ReferenceFound obj) {
      this._obj = obj;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode()]
    public GraphNode Item {
      [DebuggerNonUserCode()] get { return this._obj.item; }
    }
  }

  /// <summary>
  /// Debugger view for Created; like the other views it is internal and only reads the wrapped
  /// case's field.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal class CreatedDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GraphNodeParseResult.Created _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (GraphNodeParseResult))]
    [DebuggerNonUserCode()]
    public CreatedDebugView(GraphNodeParseResult.Created obj) {
      this._obj = obj;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode()]
    public GraphNode Item {
      [DebuggerNonUserCode()] get { return this._obj.item; }
    }
  }
}
