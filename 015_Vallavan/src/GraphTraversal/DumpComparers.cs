/*
 * Supplies the comparison functions used when the index dump writer sorts Guids, strings, file
 * paths, source offsets, index nodes and dependency triples. The static constructor fills three
 * Vallavan.Index dump comparer types with lazily built comparers, and these are later read back
 * through their Instance properties. Most nested classes are stateless two-argument FSharpFunc
 * values returning a signed int, and each has a shared Instance. The orderers that need writer
 * state have no Instance. They expose a public @this field that must point at a DumpWriter before
 * Invoke runs, and they either resolve integer symbol handles through resolveSymbol or forward to
 * comparer fields on the writer. IndentScope works with the writer's indent method and lowers the
 * indent level by one when it is disposed.
 */
namespace GraphTraversal {
  /// <summary>
  /// Static container whose static constructor assigns the instance and staticInitState fields of
  /// three comparer types. The nested orderer classes each initialise their own Instance field
  /// independently.
  /// </summary>
  internal static class DumpComparers {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal static int ReservedValue;
    static DumpComparers() {
      // Wraps the factory in an F# Lazy, so no NamespaceNameDumpComparer is constructed here. The
      // factory's Invoke runs only when the lazy value is first forced, and that Lazy then keeps
      // returning the same result.
      Vallavan.Index.NamespaceNameDumpComparer.instance = Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IComparer<Vallavan.Syntax.NamespaceName>>(DumpComparers.NamespaceNameComparerFactory.Instance);
      // The flag is written only after instance has been assigned, so code that checks for state 1
      // will find the lazy already in place. The two reference comparers below repeat the same
      // assign-then-flag order.
      Vallavan.Index.NamespaceNameDumpComparer.staticInitState = 1;
      Vallavan.Index.QualifiedObjectReferenceDumpComparer.instance = Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiedObjectReference>>(DumpComparers.QualifiedReferenceComparerFactory.Instance);
      Vallavan.Index.QualifiedObjectReferenceDumpComparer.staticInitState = 1;
      Vallavan.Index.QualifiableObjectReferenceDumpComparer.instance = Microsoft.FSharp.Control.LazyExtensions.Create<global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiableObjectReference>>(DumpComparers.QualifiableReferenceComparerFactory.Instance);
      Vallavan.Index.QualifiableObjectReferenceDumpComparer.staticInitState = 1;
    }

    /// <summary>
    /// Unit-to-comparer function that is handed to LazyExtensions.Create. It carries no state, so
    /// the single Instance below is shared.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NamespaceNameComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IComparer<Vallavan.Syntax.NamespaceName>> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal NamespaceNameComparerFactory() {
      }

      /// <summary>
      /// Ignores its unit argument and builds a fresh NamespaceNameDumpComparer on every call. The
      /// Lazy wrapping it in the static constructor is what limits this to one construction per
      /// lazy value.
      /// </summary>
      public override global::System.Collections.Generic.IComparer<Vallavan.Syntax.NamespaceName> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        return new global::Vallavan.Index.NamespaceNameDumpComparer();
      }

      internal static readonly DumpComparers.NamespaceNameComparerFactory Instance = new DumpComparers.NamespaceNameComparerFactory();
    }

    /// <summary>
    /// Same shape as NamespaceNameComparerFactory, but it produces a
    /// QualifiedObjectReferenceDumpComparer for the second lazy slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class QualifiedReferenceComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiedObjectReference>> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal QualifiedReferenceComparerFactory() {
      }

      public override global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiedObjectReference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        return new global::Vallavan.Index.QualifiedObjectReferenceDumpComparer();
      }

      internal static readonly DumpComparers.QualifiedReferenceComparerFactory Instance = new DumpComparers.QualifiedReferenceComparerFactory();
    }

    /// <summary>
    /// Orders Guids with Guid.CompareTo. GuidOrderer1 through GuidOrderer8 share this body, and
    /// several of them are wrapped by a GuidLambdaOrderer or used inside DotNetTypeNodeOrderer.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer1() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        // Guid is a struct, so the argument is copied into a local and CompareTo runs on that
        // copy. A negative result puts a before b, and zero means the Guids are equal.
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      /// <summary>
      /// The class is stateless, so one shared object is enough; the other stateless orderers
      /// follow the same pattern.
      /// </summary>
      internal static readonly DumpComparers.GuidOrderer1 Instance = new DumpComparers.GuidOrderer1();
    }

    /// <summary>
    /// Third factory, which yields a QualifiableObjectReferenceDumpComparer for the lazy installed
    /// by the static constructor.
    /// </summary>
    [global::System.Serializable]
    internal sealed class QualifiableReferenceComparerFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiableObjectReference>> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal QualifiableReferenceComparerFactory() {
      }

      public override global::System.Collections.Generic.IComparer<Vallavan.Workspace.QualifiableObjectReference> Invoke(global::Microsoft.FSharp.Core.Unit unitVar) {
        return new global::Vallavan.Index.QualifiableObjectReferenceDumpComparer();
      }

      internal static readonly DumpComparers.QualifiableReferenceComparerFactory Instance = new DumpComparers.QualifiableReferenceComparerFactory();
    }

    /// <summary>
    /// Same Guid.CompareTo ordering as GuidOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer2() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer2 Instance = new DumpComparers.GuidOrderer2();
    }

    /// <summary>
    /// Same Guid.CompareTo ordering as GuidOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer3() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer3 Instance = new DumpComparers.GuidOrderer3();
    }

    /// <summary>
    /// Orders integer symbol handles by the symbols they resolve to, not by the integers
    /// themselves. For example, handles 7 and 3 sort with 7 first when the reference built for
    /// symbol 7 compares lower.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SymbolReferenceOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
      /// <summary>
      /// Public field with no constructor to set it, so the creator assigns it. Invoke dereferences
      /// it at once, so an unset field raises NullReferenceException on the first comparison.
      /// </summary>
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(int x, int y) {
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference;
        // resolveSymbol maps the handle to its ObjectSymbolIndexNode. It is called once for each
        // side, so every comparison costs two lookups.
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(x);
        // The reference is built from the options properties ModuleId and NameRef, in that order. The three
        // other symbol orderers and ObjectSymbolNodeOrderer use the same fields, so all of them
        // agree.
        qualifiedObjectReference = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        // The node variable is reused for y only after x's reference has already been built from
        // it, so the order of these statements matters.
        objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(y);
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference2 = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        // Goes through QualifiedObjectReferenceDumpComparer.Instance, the same property that
        // ObjectSymbolNodeOrderer and ReferenceCountOrderer use. As a result, handles, nodes and
        // reference-count pairs are ranked by one comparer.
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(qualifiedObjectReference, qualifiedObjectReference2);
      }
    }

    /// <summary>
    /// Case-insensitive ordinal string ordering. "Alpha" and "ALPHA" compare equal (0), and "abc"
    /// sorts before "ABD" because c is below d once case is folded.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OrdinalTextOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string, string, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal OrdinalTextOrderer1() {
      }

      /// <summary>
      /// StringComparer.Compare accepts null and places a null string before any non-null one, so
      /// null entries do not throw here.
      /// </summary>
      public override int Invoke(string x, string y) {
        return global::System.StringComparer.OrdinalIgnoreCase.Compare(x, y);
      }

      internal static readonly DumpComparers.OrdinalTextOrderer1 Instance = new DumpComparers.OrdinalTextOrderer1();
    }

    /// <summary>
    /// Same Guid.CompareTo ordering; this is the one wrapped by GuidLambdaOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer5 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer5() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer5 Instance = new DumpComparers.GuidOrderer5();
    }

    /// <summary>
    /// Guid ordering routed through a Vallavan.Basis.LambdaComparer built from GuidOrderer5.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidLambdaOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidLambdaOrderer1() {
      }

      public override int Invoke(global::System.Guid x, global::System.Guid y) {
        // LambdaComparer<Guid>.New is invoked again on every comparison. No comparer is kept in
        // this class between calls.
        return global::Vallavan.Basis.LambdaComparer<global::System.Guid>.New(DumpComparers.GuidOrderer5.Instance).Compare(x, y);
      }

      internal static readonly DumpComparers.GuidLambdaOrderer1 Instance = new DumpComparers.GuidLambdaOrderer1();
    }

    [global::System.Serializable]
    internal sealed class SymbolReferenceOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
      public global::Vallavan.Index.DumpWriter @this;

      /// <summary>
      /// Returns 0 whenever both handles resolve to nodes carrying the same ModuleId and NameRef,
      /// even when the handles themselves differ.
      /// </summary>
      public override int Invoke(int x, int y) {
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference;
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(x);
        qualifiedObjectReference = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(y);
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference2 = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(qualifiedObjectReference, qualifiedObjectReference2);
      }
    }

    /// <summary>
    /// Thin adapter that exposes Vallavan.Syntax.ObjectReferenceComparer as an F# two-argument
    /// function.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferenceOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.ObjectReference, global::Vallavan.Syntax.ObjectReference, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal ObjectReferenceOrderer1() {
      }

      public override int Invoke(global::Vallavan.Syntax.ObjectReference x, global::Vallavan.Syntax.ObjectReference y) {
        return global::Vallavan.Syntax.ObjectReferenceComparer.Instance.Compare(x, y);
      }

      internal static readonly DumpComparers.ObjectReferenceOrderer1 Instance = new DumpComparers.ObjectReferenceOrderer1();
    }

    /// <summary>
    /// Compares nodes that are already resolved, so it needs no DumpWriter. Unlike the handle-based
    /// orderers, it is stateless and has a shared Instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectSymbolNodeOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Index.ObjectSymbolIndexNode, global::Vallavan.Index.ObjectSymbolIndexNode, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal ObjectSymbolNodeOrderer() {
      }

      public override int Invoke(global::Vallavan.Index.ObjectSymbolIndexNode x, global::Vallavan.Index.ObjectSymbolIndexNode y) {
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference = new global::Vallavan.Workspace.QualifiedObjectReference(x.options.ModuleId, x.options.NameRef);
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference2 = new global::Vallavan.Workspace.QualifiedObjectReference(y.options.ModuleId, y.options.NameRef);
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(qualifiedObjectReference, qualifiedObjectReference2);
      }

      internal static readonly DumpComparers.ObjectSymbolNodeOrderer Instance = new DumpComparers.ObjectSymbolNodeOrderer();
    }

    [global::System.Serializable]
    internal sealed class QualifiableDependencyOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>, global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType>, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType> x, global::Vallavan.Basis.Graph.Triple<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Index.ObjectDependencyType> y) {
        return this.@this.qualifiableDependencyComparer.Compare(x, y);
      }
    }

    /// <summary>
    /// Same forwarding pattern for triples keyed by ObjectGraphNode, using the writer's
    /// graphNodeDependencyComparer.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GraphNodeDependencyOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Basis.Graph.Triple<global::Vallavan.Index.ObjectGraphNode, global::Vallavan.Index.ObjectDependencyType>, global::Vallavan.Basis.Graph.Triple<global::Vallavan.Index.ObjectGraphNode, global::Vallavan.Index.ObjectDependencyType>, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(global::Vallavan.Basis.Graph.Triple<global::Vallavan.Index.ObjectGraphNode, global::Vallavan.Index.ObjectDependencyType> x, global::Vallavan.Basis.Graph.Triple<global::Vallavan.Index.ObjectGraphNode, global::Vallavan.Index.ObjectDependencyType> y) {
        return this.@this.graphNodeDependencyComparer.Compare(x, y);
      }
    }

    [global::System.Serializable]
    internal sealed class ModuleIdStringOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Basis.Graph.Triple<global::System.Guid, string>, global::Vallavan.Basis.Graph.Triple<global::System.Guid, string>, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(global::Vallavan.Basis.Graph.Triple<global::System.Guid, string> x, global::Vallavan.Basis.Graph.Triple<global::System.Guid, string> y) {
        return this.@this.moduleIdStringComparer.Compare(x, y);
      }
    }

    /// <summary>
    /// Same Guid.CompareTo ordering; this is the one wrapped by GuidLambdaOrderer2.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer4 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer4() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer4 Instance = new DumpComparers.GuidOrderer4();
    }

    /// <summary>
    /// Routes Guid comparison through a LambdaComparer built from GuidOrderer4 on each call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidLambdaOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidLambdaOrderer2() {
      }

      public override int Invoke(global::System.Guid x, global::System.Guid y) {
        return global::Vallavan.Basis.LambdaComparer<global::System.Guid>.New(DumpComparers.GuidOrderer4.Instance).Compare(x, y);
      }

      internal static readonly DumpComparers.GuidLambdaOrderer2 Instance = new DumpComparers.GuidLambdaOrderer2();
    }

    [global::System.Serializable]
    internal sealed class SymbolReferenceOrderer3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(int x, int y) {
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference;
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(x);
        qualifiedObjectReference = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(y);
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference2 = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(qualifiedObjectReference, qualifiedObjectReference2);
      }
    }

    /// <summary>
    /// Orders field dependencies by field name (case-insensitive ordinal) and breaks ties on the
    /// numeric value of dependencyType.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FieldDependencyOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Index.FieldDependency, global::Vallavan.Index.FieldDependency, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal FieldDependencyOrderer() {
      }

      public override int Invoke(global::Vallavan.Index.FieldDependency x, global::Vallavan.Index.FieldDependency y) {
        // Example: ("Amount", type 2) against ("amount", type 1) gives 0 here, so the enum values
        // decide. 2.CompareTo(1) returns 1, which places x after y.
        int num = global::System.StringComparer.OrdinalIgnoreCase.Compare(x.fieldName, y.fieldName);
        if (num != 0) {
          return num;
        } else {
          // The enum is cast to int, so the tie-break uses its underlying numeric values rather
          // than member names.
          int num2 = (int)x.dependencyType;
          return num2.CompareTo((int)y.dependencyType);
        }
      }

      internal static readonly DumpComparers.FieldDependencyOrderer Instance = new DumpComparers.FieldDependencyOrderer();
    }

    /// <summary>
    /// Adapter for NamespaceNameDumpComparer.Instance, whose type has its instance field filled by
    /// the static constructor above.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NamespaceNameOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.NamespaceName, global::Vallavan.Syntax.NamespaceName, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal NamespaceNameOrderer() {
      }

      public override int Invoke(global::Vallavan.Syntax.NamespaceName x, global::Vallavan.Syntax.NamespaceName y) {
        return global::Vallavan.Index.NamespaceNameDumpComparer.Instance.Compare(x, y);
      }

      internal static readonly DumpComparers.NamespaceNameOrderer Instance = new DumpComparers.NamespaceNameOrderer();
    }

    /// <summary>
    /// Orders KeyValuePair entries by key only and ignores the int value. Two entries for the same
    /// reference with counts 3 and 9 compare equal, and their relative order is left to the sort.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReferenceCountOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.QualifiedObjectReference, int>, global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.QualifiedObjectReference, int>, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal ReferenceCountOrderer() {
      }

      public override int Invoke(global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.QualifiedObjectReference, int> x, global::System.Collections.Generic.KeyValuePair<global::Vallavan.Workspace.QualifiedObjectReference, int> y) {
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(x.Key, y.Key);
      }

      internal static readonly DumpComparers.ReferenceCountOrderer Instance = new DumpComparers.ReferenceCountOrderer();
    }

    /// <summary>
    /// Same comparison as the other symbol orderers, but both handles are resolved before either
    /// reference is built.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SymbolReferenceOrderer5 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(int x, int y) {
        // Two separate locals hold the two nodes, so, unlike SymbolReferenceOrderer1, no variable
        // is reused between sides.
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(x);
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode2 = this.@this.resolveSymbol.Invoke(y);
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef), new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode2.options.ModuleId, objectSymbolIndexNode2.options.NameRef));
      }
    }

    /// <summary>
    /// Same Guid.CompareTo ordering; DotNetTypeNodeOrderer wraps this one for its module-id step.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer6 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer6() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer6 Instance = new DumpComparers.GuidOrderer6();
    }

    /// <summary>
    /// Orders .NET type index nodes by the ModuleId in each node's context first. For nodes in the
    /// same module it then compares the chosen identifier's Name, ignoring case.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DotNetTypeNodeOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext>, global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext>, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal DotNetTypeNodeOrderer() {
      }

      public override int Invoke(global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext> x, global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext> y) {
        // Value is read on each node's context without a check, so every node compared here must
        // carry a context.
        global::System.Guid moduleId = x.context.Value.ModuleId;
        global::System.Guid moduleId2 = y.context.Value.ModuleId;
        // Module ids decide the order whenever they differ. The identifier lookup below runs only
        // when they tie.
        int num = global::Vallavan.Basis.LambdaComparer<global::System.Guid>.New(DumpComparers.GuidOrderer6.Instance).Compare(moduleId, moduleId2);
        if (num != 0) {
          return num;
        } else {
          global::Vallavan.Syntax.Identifier identifier;
          // TryReferenceIdentfier takes the node's identifier, alias and type expression and may
          // return a different identifier to compare by. When it returns None, which F# represents
          // as null, the node's own identifier is used instead.
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> fSharpOption = global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext>.TryReferenceIdentfier(x.identifier, x.alias, x.typeExpression);
          // identifier2 first holds x's fallback identifier. Once x is settled, it is reused to
          // hold y's chosen identifier, so its meaning changes between the two halves.
          global::Vallavan.Syntax.Identifier identifier2 = x.identifier;
          if ((object)fSharpOption != null) {
            identifier = fSharpOption.Value;
          } else {
            identifier = identifier2;
          }
          // Same choice for y: the returned identifier when one is present, otherwise
          // y.identifier.
          fSharpOption = global::Vallavan.Index.DotNetTypeIndexNode<global::Vallavan.Index.SymbolContext>.TryReferenceIdentfier(y.identifier, y.alias, y.typeExpression);
          global::Vallavan.Syntax.Identifier identifier3 = y.identifier;
          if ((object)fSharpOption != null) {
            identifier2 = fSharpOption.Value;
          } else {
            identifier2 = identifier3;
          }
          // Only Name takes part. For example, two nodes in one module whose chosen identifiers
          // are "Customer" and "customer" compare equal and return 0.
          return global::System.StringComparer.OrdinalIgnoreCase.Compare(identifier.Name, identifier2.Name);
        }
      }

      internal static readonly DumpComparers.DotNetTypeNodeOrderer Instance = new DumpComparers.DotNetTypeNodeOrderer();
    }

    /// <summary>
    /// Adapter for QualifiableObjectReferenceDumpComparer.Instance, the third comparer type set up
    /// in the static constructor.
    /// </summary>
    [global::System.Serializable]
    internal sealed class QualifiableReferenceOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Workspace.QualifiableObjectReference, global::Vallavan.Workspace.QualifiableObjectReference, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal QualifiableReferenceOrderer() {
      }

      public override int Invoke(global::Vallavan.Workspace.QualifiableObjectReference x, global::Vallavan.Workspace.QualifiableObjectReference y) {
        return global::Vallavan.Index.QualifiableObjectReferenceDumpComparer.Instance.Compare(x, y);
      }

      internal static readonly DumpComparers.QualifiableReferenceOrderer Instance = new DumpComparers.QualifiableReferenceOrderer();
    }

    /// <summary>
    /// Same case-insensitive ordinal ordering as OrdinalTextOrderer1, including its handling of
    /// null strings.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OrdinalTextOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string, string, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal OrdinalTextOrderer2() {
      }

      public override int Invoke(string x, string y) {
        return global::System.StringComparer.OrdinalIgnoreCase.Compare(x, y);
      }

      internal static readonly DumpComparers.OrdinalTextOrderer2 Instance = new DumpComparers.OrdinalTextOrderer2();
    }

    /// <summary>
    /// Same Guid.CompareTo ordering; this is the one wrapped by GuidLambdaOrderer3.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer7 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer7() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer7 Instance = new DumpComparers.GuidOrderer7();
    }

    /// <summary>
    /// Routes Guid comparison through a LambdaComparer built from GuidOrderer7 on each call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidLambdaOrderer3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidLambdaOrderer3() {
      }

      public override int Invoke(global::System.Guid x, global::System.Guid y) {
        return global::Vallavan.Basis.LambdaComparer<global::System.Guid>.New(DumpComparers.GuidOrderer7.Instance).Compare(x, y);
      }

      internal static readonly DumpComparers.GuidLambdaOrderer3 Instance = new DumpComparers.GuidLambdaOrderer3();
    }

    /// <summary>
    /// Same Guid.CompareTo ordering; this is the one wrapped by GuidLambdaOrderer4.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidOrderer8 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidOrderer8() {
      }

      public override int Invoke(global::System.Guid a, global::System.Guid b) {
        global::System.Guid guid = a;
        return guid.CompareTo(b);
      }

      internal static readonly DumpComparers.GuidOrderer8 Instance = new DumpComparers.GuidOrderer8();
    }

    /// <summary>
    /// Routes Guid comparison through a LambdaComparer built from GuidOrderer8 on each call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GuidLambdaOrderer4 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Guid, global::System.Guid, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal GuidLambdaOrderer4() {
      }

      public override int Invoke(global::System.Guid x, global::System.Guid y) {
        return global::Vallavan.Basis.LambdaComparer<global::System.Guid>.New(DumpComparers.GuidOrderer8.Instance).Compare(x, y);
      }

      internal static readonly DumpComparers.GuidLambdaOrderer4 Instance = new DumpComparers.GuidLambdaOrderer4();
    }

    [global::System.Serializable]
    internal sealed class SymbolReferenceOrderer4 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, int, int> {
      public global::Vallavan.Index.DumpWriter @this;

      public override int Invoke(int x, int y) {
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference;
        global::Vallavan.Index.ObjectSymbolIndexNode objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(x);
        qualifiedObjectReference = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        objectSymbolIndexNode = this.@this.resolveSymbol.Invoke(y);
        global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectReference2 = new global::Vallavan.Workspace.QualifiedObjectReference(objectSymbolIndexNode.options.ModuleId, objectSymbolIndexNode.options.NameRef);
        return global::Vallavan.Index.QualifiedObjectReferenceDumpComparer.Instance.Compare(qualifiedObjectReference, qualifiedObjectReference2);
      }
    }

    /// <summary>
    /// Orders FilePath values by their Name property alone, ignoring case. Paths whose Name matches
    /// without regard to case compare equal, whatever else about them differs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FilePathNameOrderer1 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.FileSystem.FilePath, global::Vallavan.FileSystem.FilePath, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal FilePathNameOrderer1() {
      }

      public override int Invoke(global::Vallavan.FileSystem.FilePath x, global::Vallavan.FileSystem.FilePath y) {
        return global::System.StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
      }

      internal static readonly DumpComparers.FilePathNameOrderer1 Instance = new DumpComparers.FilePathNameOrderer1();
    }

    /// <summary>
    /// Same Name-only, case-insensitive FilePath ordering as FilePathNameOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FilePathNameOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.FileSystem.FilePath, global::Vallavan.FileSystem.FilePath, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal FilePathNameOrderer2() {
      }

      public override int Invoke(global::Vallavan.FileSystem.FilePath x, global::Vallavan.FileSystem.FilePath y) {
        return global::System.StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
      }

      internal static readonly DumpComparers.FilePathNameOrderer2 Instance = new DumpComparers.FilePathNameOrderer2();
    }

    /// <summary>
    /// Same Name-only, case-insensitive FilePath ordering as FilePathNameOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FilePathNameOrderer3 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.FileSystem.FilePath, global::Vallavan.FileSystem.FilePath, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal FilePathNameOrderer3() {
      }

      public override int Invoke(global::Vallavan.FileSystem.FilePath x, global::Vallavan.FileSystem.FilePath y) {
        return global::System.StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
      }

      internal static readonly DumpComparers.FilePathNameOrderer3 Instance = new DumpComparers.FilePathNameOrderer3();
    }

    /// <summary>
    /// Same ObjectReferenceComparer adapter as ObjectReferenceOrderer1.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferenceOrderer2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.ObjectReference, global::Vallavan.Syntax.ObjectReference, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal ObjectReferenceOrderer2() {
      }

      public override int Invoke(global::Vallavan.Syntax.ObjectReference x, global::Vallavan.Syntax.ObjectReference y) {
        return global::Vallavan.Syntax.ObjectReferenceComparer.Instance.Compare(x, y);
      }

      internal static readonly DumpComparers.ObjectReferenceOrderer2 Instance = new DumpComparers.ObjectReferenceOrderer2();
    }

    /// <summary>
    /// Orders compilation units by the Name of the path in each unit's Filestamp, ignoring case.
    /// Units whose Names match compare equal.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompilationUnitOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Workspace.CompilationUnitInfo, global::Vallavan.Workspace.CompilationUnitInfo, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal CompilationUnitOrderer() {
      }

      public override int Invoke(global::Vallavan.Workspace.CompilationUnitInfo x, global::Vallavan.Workspace.CompilationUnitInfo y) {
        global::System.StringComparer stringComparer = global::System.StringComparer.OrdinalIgnoreCase;
        global::Vallavan.FileSystem.FilePath path = x.Filestamp.Path;
        string name = path.Name;
        // path is reused for y only after x's name has been copied into name.
        path = y.Filestamp.Path;
        return stringComparer.Compare(name, path.Name);
      }

      internal static readonly DumpComparers.CompilationUnitOrderer Instance = new DumpComparers.CompilationUnitOrderer();
    }

    /// <summary>
    /// Orders compiler directives by where they start within their compilation unit.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompilerDirectiveOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.CompilerDirective, global::Vallavan.Syntax.CompilerDirective, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal CompilerDirectiveOrderer() {
      }

      public override int Invoke(global::Vallavan.Syntax.CompilerDirective x, global::Vallavan.Syntax.CompilerDirective y) {
        // Subtracting the offsets gives the sign directly. A directive at 12 against one at 40
        // yields 12 - 40 = -28, so the earlier one sorts first, and equal starts give 0.
        return x.CompilationUnitPosition.StartOffset - y.CompilationUnitPosition.StartOffset;
      }

      internal static readonly DumpComparers.CompilerDirectiveOrderer Instance = new DumpComparers.CompilerDirectiveOrderer();
    }

    /// <summary>
    /// Orders skipped-code regions by start offset, using the same subtraction as
    /// CompilerDirectiveOrderer.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SkippedCodeOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.SkippedCode, global::Vallavan.Syntax.SkippedCode, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal SkippedCodeOrderer() {
      }

      public override int Invoke(global::Vallavan.Syntax.SkippedCode x, global::Vallavan.Syntax.SkippedCode y) {
        // Item holds the skipped span. For example, starts of 100 and 100 give 0, which leaves the
        // order of those two regions to the sort.
        return x.Item.StartOffset - y.Item.StartOffset;
      }

      internal static readonly DumpComparers.SkippedCodeOrderer Instance = new DumpComparers.SkippedCodeOrderer();
    }

    /// <summary>
    /// Orders object info records by NameReference through ObjectReferenceComparer; no other
    /// property is consulted.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AlObjectOrderer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Workspace.AlObjectInfo, global::Vallavan.Workspace.AlObjectInfo, int> {
      [global::System.Diagnostics.DebuggerNonUserCode] internal AlObjectOrderer() {
      }

      public override int Invoke(global::Vallavan.Workspace.AlObjectInfo x, global::Vallavan.Workspace.AlObjectInfo y) {
        return global::Vallavan.Syntax.ObjectReferenceComparer.Instance.Compare(x.NameReference, y.NameReference);
      }

      internal static readonly DumpComparers.AlObjectOrderer Instance = new DumpComparers.AlObjectOrderer();
    }

    /// <summary>
    /// Disposable helper that lowers the DumpWriter's indent by one on Dispose. A using block
    /// around indented output therefore restores the previous level when the block exits, even by
    /// exception, provided the level was raised by one beforehand.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class IndentScope : global::System.IDisposable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] public global::Vallavan.Index.DumpWriter @this;

      /// <summary>
      /// Only stores the writer and does not call indent, so raising the level is up to the code
      /// that creates the scope.
      /// </summary>
      internal IndentScope(global::Vallavan.Index.DumpWriter @this) {
        this.@this = @this;
      }

      /// <summary>
      /// Calls indent(-1) each time it runs, with no guard, so disposing the same scope twice
      /// lowers the level twice.
      /// </summary>
      void global::System.IDisposable.Dispose() {
        this.@this.indent(-1);
      }
    }
  }
}
