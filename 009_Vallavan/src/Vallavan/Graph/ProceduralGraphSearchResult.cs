/*
 * Represents the outcome of a graph search step as a closed two-case value. Explored carries a
 * source node, a target node and a depth, and Unexplored carries a node and a count. Callers build
 * values through the NewExplored and NewUnexplored factories, then branch on Tag, IsExplored or
 * IsUnexplored, or type-test for the nested case classes and read their properties. Equality and
 * hashing are structural over the case and its fields, so two separately built values with the
 * same fields are interchangeable as keys. Ordering puts every Explored before every Unexplored
 * and hands same-case ordering to Support.SearchResultComparers.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Graph {
  /// <summary>
  /// The attributes below mark the type as an FSharp.Core sum type whose case names must be
  /// qualified with the type name. They also route the debugger's one-line display through
  /// __DebugDisplay.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  public abstract class ProceduralGraphSearchResult : global::System.IEquatable<global::Vallavan.Graph.ProceduralGraphSearchResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Graph.ProceduralGraphSearchResult>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// The internal constructor keeps code outside this assembly from deriving further cases. The
    /// DynamicDependency attribute keeps the fields, properties and nested types from being trimmed
    /// away.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.ProceduralGraphSearchResult))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProceduralGraphSearchResult() {
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Vallavan.Graph.ProceduralGraphSearchResult NewExplored(long _sourceNode, long _targetNode, int _depth) {
      return new global::Vallavan.Graph.ProceduralGraphSearchResult.Explored(_sourceNode, _targetNode, _depth);
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsExplored {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this is global::Vallavan.Graph.ProceduralGraphSearchResult.Explored;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Vallavan.Graph.ProceduralGraphSearchResult NewUnexplored(long _node, int _count) {
      return new global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored(_node, _count);
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsUnexplored {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored;
      }
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored ? 1 : 0;
      }
    }
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.ProceduralGraphSearchResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.ProceduralGraphSearchResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A"))
        .Invoke(this);
    }
    /// <summary>
    /// Renders the value with FSharp.Core's %+A structured format, so logs show the case and its
    /// field values rather than the bare type name.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.ProceduralGraphSearchResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.ProceduralGraphSearchResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Graph.ProceduralGraphSearchResult>("%+A"))
        .Invoke(this);
    }
    /// <summary>
    /// Orders null before any value, then Explored before Unexplored. Only when both sides are the
    /// same case does it consult SearchResultComparers. Example: comparing an Explored with an
    /// Unexplored gives r = 0 and r2 = 1, so the result is 0 - 1 = -1, whatever their fields hold.
    /// </summary>
    public int CompareTo(global::Vallavan.Graph.ProceduralGraphSearchResult obj) {
      var this1 = this;
      if (this1 == null) {
        if (obj == null) {
          return 0;
        } else {
          return -1;
        }
      } else /*this1 != null*/ {
        var y = obj;
        if (y == null) {
          return 1;
        } else /*y != null*/ {
          // r and r2 are the case indexes, matching what Tag would report for each side.
          var r = (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          var r2 = (obj is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          if (r == r2) {
            // Same-case ordering comes from CompareSearchResults, which gets a null comparer. The
            // IComparer overload below calls CompareSearchResultsOrdinal, which orders by the same
            // keys without a comparer, so the two CompareTo paths agree.
            return global::Support.SearchResultComparers.CompareSearchResults(this1, obj, null);
          } else {
            // The difference of the case indexes is -1 or 1 here, because r and r2 differ and each
            // is either 0 or 1.
            return r - r2;
          }
        }
      }
    }
    /// <summary>
    /// Casts without a type check, so a non-null argument of any other type throws
    /// InvalidCastException. Null falls through to the typed overload and yields 1.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((global::Vallavan.Graph.ProceduralGraphSearchResult)obj);
    }
    /// <summary>
    /// IStructuralComparable entry point, with the same null-first and Explored-first rules as the
    /// typed CompareTo. The cast behaves as in the overload above: null is accepted and a foreign
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      var this1 = this;
      var oth = (global::Vallavan.Graph.ProceduralGraphSearchResult)obj;
      if (this1 == null) {
        if (oth == null) {
          return 0;
        } else {
          return -1;
        }
      } else /*this1 != null*/ {
        var y = oth;
        if (y == null) {
          return 1;
        } else /*y != null*/ {
          var r = (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          var r2 = (oth is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          if (r == r2) {
            // Same-case ties go to the Ordinal variant, which receives null in place of comp.
            return global::Support.SearchResultComparers.CompareSearchResultsOrdinal(this1, oth, null);
          } else {
            return r - r2;
          }
        }
      }
    }
    /// <summary>
    /// Mixes the case index and the fields into one int. The seed is 0 for Explored and 1 for
    /// Unexplored. Each field is folded in by adding a fixed constant, the field's hash and a
    /// shifted copy of the running value. The comp argument is not consulted. Only the fields that
    /// Equals compares are mixed in, so equal values always hash the same.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      var this1 = this;
      if (this1 == null) {
        return 0;
      } else /*this1 != null*/ {
        global::Vallavan.Graph.ProceduralGraphSearchResult.Explored variant = this as global::Vallavan.Graph.ProceduralGraphSearchResult.Explored;
        if (variant != null) {
          var x_ = variant;
          var combine = 0;
          // Fields are folded last-to-first: depth, then targetNode, then sourceNode. With combine
          // starting at 0, this first step adds only the constant and depth, because both shifts
          // of 0 are 0.
          combine = -1640531527 + x_._depth + ((combine << 6) + (combine >> 2));
          {
            var x_1_ = x_._targetNode;
            // A long is reduced to an int by XORing its high and low 32-bit halves. For example,
            // 0x1_0000_0002 gives 1 ^ 2 = 3. For -1, with all bits set, it gives -1 ^ -1 = 0, the
            // same as for node 0.
            var hx = ((int)(x_1_ >> 32) ^ (int)x_1_);
            combine = -1640531527 + hx + ((combine << 6) + (combine >> 2));
          };
          {
            var x_1_ = x_._sourceNode;
            var lhx = ((int)(x_1_ >> 32) ^ (int)x_1_);
            combine = -1640531527 + lhx + ((combine << 6) + (combine >> 2));
          };
          return combine;
        } else {
          // Any value that is not Explored is handled as Unexplored from here on.
          var x_ = (global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored)this;
          var combine = 1;
          // Starting from seed 1, this step yields the constant + count + 64, since 1 << 6 is 64
          // and 1 >> 2 is 0. The node's folded halves are then mixed in the same way as for
          // Explored.
          combine = -1640531527 + x_._count + ((combine << 6) + (combine >> 2));
          {
            var x_1_ = x_._node;
            var hx = ((int)(x_1_ >> 32) ^ (int)x_1_);
            combine = -1640531527 + hx + ((combine << 6) + (combine >> 2));
          };
          return combine;
        }
      }
    }
    /// <summary>
    /// Delegates to the structural overload with FSharp.Core's generic equality comparer, which
    /// that overload ignores, so both return the same number. Being sealed, it cannot be overridden
    /// by the case classes and drift from Equals.
    /// </summary>
    public sealed override int GetHashCode() {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality requires the same case and field-by-field ==. The comparer argument is
    /// not used. A null this equals only a null obj.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.ProceduralGraphSearchResult obj, global::System.Collections.IEqualityComparer comp) {
      var this1 = this;
      if (this1 == null) {
        // !(obj is object) is true only when obj is null.
        return !(obj is object);
      } else /*this1 != null*/ {
        if (obj == null) {
          return false;
        } else /*obj != null*/ {
          // Values of different cases are never equal, whatever their fields hold.
          var r = (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          var r2 = (obj is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          if (r == r2) {
            // Compares source, then target, then depth, returning false at the first mismatch.
            if (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Explored) {
              var tupledArg = (global::Vallavan.Graph.ProceduralGraphSearchResult.Explored)this1;
              var tupledArg_1 = (global::Vallavan.Graph.ProceduralGraphSearchResult.Explored)obj;
              if (tupledArg._sourceNode == tupledArg_1._sourceNode) {
                if (tupledArg._targetNode == tupledArg_1._targetNode) {
                  return tupledArg._depth == tupledArg_1._depth;
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              var tupledArg = (global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored)this1;
              var tupledArg_1 = (global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored)obj;
              if (tupledArg._node == tupledArg_1._node) {
                return tupledArg._count == tupledArg_1._count;
              } else {
                return false;
              }
            }
          } else {
            return false;
          }
        }
      }
    }
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      var this1 = this;
      // The as-cast turns null and every foreign type into null, and both are reported unequal.
      var yobj = obj as global::Vallavan.Graph.ProceduralGraphSearchResult;
      if (yobj != null) {
        return this1.Equals(yobj, comp);
      } else {
        return false;
      }
    }
    /// <summary>
    /// Typed IEquatable equality. It applies the same case and field rules as the comparer
    /// overload, so the two overloads give the same answer for every pair of values, and two nulls
    /// are equal.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.ProceduralGraphSearchResult obj) {
      var this1 = this;
      if (this1 == null) {
        if (obj == null) {
          return true;
        } else {
          return false;
        }
      } else /*this1 != null*/ {
        if (obj == null) {
          return false;
        } else /*obj != null*/ {
          var r = (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          var r2 = (obj is global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored) ? 1 : 0;
          if (r == r2) {
            if (this1 is global::Vallavan.Graph.ProceduralGraphSearchResult.Explored) {
              var tupledArg = (global::Vallavan.Graph.ProceduralGraphSearchResult.Explored)this1;
              var tupledArg_1 = (global::Vallavan.Graph.ProceduralGraphSearchResult.Explored)obj;
              if (tupledArg._sourceNode == tupledArg_1._sourceNode) {
                if (tupledArg._targetNode == tupledArg_1._targetNode) {
                  return tupledArg._depth == tupledArg_1._depth;
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              var tupledArg = (global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored)this1;
              var tupledArg_1 = (global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored)obj;
              if (tupledArg._node == tupledArg_1._node) {
                return tupledArg._count == tupledArg_1._count;
              } else {
                return false;
              }
            }
          } else {
            return false;
          }
        }
      }
    }
    /// <summary>
    /// Sealed like GetHashCode, so the pair stays consistent for dictionary and set keys. Null or
    /// any other type returns false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      var yobj = obj as global::Vallavan.Graph.ProceduralGraphSearchResult;
      if (yobj != null) {
        return this.Equals(yobj);
      } else {
        return false;
      }
    }

    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.ProceduralGraphSearchResult.ExploredDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class Explored : global::Vallavan.Graph.ProceduralGraphSearchResult {
      /// <summary>
      /// The readonly fields are read directly by the base class for equality and hashing, and
      /// through the lower-case properties by callers.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly long _sourceNode;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly long _targetNode;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _depth;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.ProceduralGraphSearchResult))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Explored(long _sourceNode, long _targetNode, int _depth) : base() {
        this._sourceNode = _sourceNode;
        this._targetNode = _targetNode;
        this._depth = _depth;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long sourceNode {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get {
        { return this._sourceNode; }
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long targetNode {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get {
        { return this._targetNode; }
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 2)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int depth {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get {
        { return this._depth; }
        }
      }
    }
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.ProceduralGraphSearchResult.UnexploredDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class Unexplored : global::Vallavan.Graph.ProceduralGraphSearchResult {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly long _node;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _count;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.ProceduralGraphSearchResult))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Unexplored(long _node, int _count) : base() {
        this._node = _node;
        this._count = _count;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long node {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get {
        { return this._node; }
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int count {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get {
        { return this._count; }
        }
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ExploredDebugView {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Graph.ProceduralGraphSearchResult.Explored _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.ProceduralGraphSearchResult))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ExploredDebugView(global::Vallavan.Graph.ProceduralGraphSearchResult.Explored obj) {
        _obj = obj;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long sourceNode {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        { return this._obj._sourceNode; }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long targetNode {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        { return this._obj._targetNode; }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 2)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int depth {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        { return this._obj._depth; }
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal class UnexploredDebugView {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.ProceduralGraphSearchResult))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public UnexploredDebugView(global::Vallavan.Graph.ProceduralGraphSearchResult.Unexplored obj) {
        _obj = obj;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long node {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        { return this._obj._node; }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int count {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        { return this._obj._count; }
      }
    }
  }

}
