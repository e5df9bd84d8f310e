/*
 * Builds the result sequence for table and object-reference nodes by joining the results of their
 * already folded child parts in a fixed order. Each fold step is a function object whose
 * multi-argument Invoke, on an OptimizedClosures base, receives the folded children. Where a step
 * needs one more argument, Invoke returns a continuation object that keeps the received values in
 * public fields until it is called. Optional children arrive as FSharpOption values, where null
 * means None, and are skipped when absent. Each binder, factory and selector type keeps one shared
 * Instance per element type r, created in its static constructor.
 */
using System;
using Vallavan.Folder;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class NodePathContextBuilder
  {
    internal sealed partial class NodeSequenceCombiner<r> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, System.Collections.Generic.IEnumerable<r>>>, Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
      /// <summary>
      /// Joins the folded child results of a node into one sequence in this order: pacc, then
      /// dscacc, rpeacc and reacc when present, then lsacc when present, and cacc last. For
      /// example, suppose pacc gives [a], dscacc is None, rpeacc gives [b], reacc is None, lsacc
      /// gives [c] and cacc gives [d]. The result then enumerates a, b, c, d. SeqModule.Append is
      /// lazy, so no child sequence is enumerated here; the nested appends only fix the order.
      /// </summary>
      public override System.Collections.Generic.IEnumerable<r> Invoke(FSharpOption<Folded<Labels, System.Collections.Generic.IEnumerable<r>>> lsacc, Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>> cacc)
      {
        // The captured folds are copied into locals, and only their Result sequences are used
        // below.
        Folded<Property, System.Collections.Generic.IEnumerable<r>> pacc = this.pacc;
        FSharpOption<Folded<DataSetChanges, System.Collections.Generic.IEnumerable<r>>> dscacc = this.dscacc;
        FSharpOption<Folded<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>>> rpeacc = this.rpeacc;
        FSharpOption<Folded<Rendering, System.Collections.Generic.IEnumerable<r>>> reacc = this.reacc;
        // The property fold is not optional, so its result always starts the sequence, even when
        // every optional part is None.
        System.Collections.Generic.IEnumerable<r> result = pacc.Result;
        System.Collections.Generic.IEnumerable<r> b;
        // An FSharpOption None is represented as null, so this test selects the Some case; when
        // absent, b is the property result unchanged.
        if (dscacc != null)
        {
          Folded<DataSetChanges, System.Collections.Generic.IEnumerable<r>> dscacc2 = dscacc.Value;
          b = SeqModule.Append<r>(result, dscacc2.Result);
        }
        else
          b = result;
        System.Collections.Generic.IEnumerable<r> c = b;
        System.Collections.Generic.IEnumerable<r> d;
        // Same pattern: rpeacc's result goes after the data-set changes, or c passes through as d
        // when rpeacc is None.
        if (rpeacc != null)
        {
          Folded<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>> rpeacc2 = rpeacc.Value;
          d = SeqModule.Append<r>(c, rpeacc2.Result);
        }
        else
          d = c;
        System.Collections.Generic.IEnumerable<r> e = d;
        System.Collections.Generic.IEnumerable<r> f;
        // Rendering results follow the rpeacc results; when reacc is None, f is e unchanged.
        if (reacc != null)
        {
          Folded<Rendering, System.Collections.Generic.IEnumerable<r>> reacc2 = reacc.Value;
          f = SeqModule.Append<r>(e, reacc2.Result);
        }
        else
          f = e;
        System.Collections.Generic.IEnumerable<r> g;
        // lsacc is the first argument of Invoke, yet its results are placed after rendering. The
        // output order therefore does not follow the argument order.
        if (lsacc != null)
        {
          Folded<Labels, System.Collections.Generic.IEnumerable<r>> lsacc2 = lsacc.Value;
          g = SeqModule.Append<r>(f, lsacc2.Result);
        }
        else
          g = f;
        // The cacc tuple fold is required and always supplies the final part of the sequence.
        return SeqModule.Append<r>(g, cacc.Result);
      }
    }
    /// <summary>
    /// Takes the context, id, name, object reference and folded body of an object-reference node.
    /// It returns a continuation that still waits for the node's positions. Because it derives from
    /// the five-argument OptimizedClosures base, a caller that supplies all five values at once
    /// reaches this Invoke directly. The class holds no state, so one Instance per r is shared.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceBinder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<global::System.Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ObjectReferenceBinder()
      {
      }

      /// <summary>
      /// Creates the continuation holding all five arguments; nothing is done with them until the
      /// positions are supplied.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>> Invoke(
        SemanticAnalysis.NodePath ctx,
        int id,
        string name,
        ObjectReference oref,
        Folded<global::System.Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> rebacc)
      {
        return new NodePathContextBuilder.ObjectReferenceContinuation<r>(this, ctx, id, name, oref, rebacc);
      }

      /// <summary>
      /// Shared instance for this element type. A static field in a generic class is separate for
      /// each closed type, so each r gets its own Instance.
      /// </summary>
      internal static readonly NodePathContextBuilder.ObjectReferenceBinder<r> Instance;

      /// <summary>
      /// Runs once per closed generic type, before any static member is accessed, so Instance is
      /// set before it can be read.
      /// </summary>
      static ObjectReferenceBinder()
      {
        NodePathContextBuilder.ObjectReferenceBinder<r> instance = new NodePathContextBuilder.ObjectReferenceBinder<r>();
        NodePathContextBuilder.ObjectReferenceBinder<r>.Instance = instance;
      }
    }
    /// <summary>
    /// One-argument function returned by ObjectReferenceBinder; its public fields carry the values
    /// captured when the binder was invoked.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceContinuation<r> : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>>
    {
      /// <summary>
      /// Back-reference to the binder that created this object, hidden from debugger views.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public NodePathContextBuilder.ObjectReferenceBinder<r> Owner;
      public SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      public ObjectReference oref;
      /// <summary>
      /// Folded body of the object reference; its Result is what this continuation returns.
      /// </summary>
      public Folded<global::System.Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> rebacc;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ObjectReferenceContinuation(NodePathContextBuilder.ObjectReferenceBinder<r> owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<global::System.Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> rebacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.rebacc = rebacc;
      }

      /// <summary>
      /// Returns rebacc.Result as it is. Neither the positions p nor the other captured fields
      /// affect the outcome, so two continuations holding the same rebacc give the same sequence.
      /// </summary>
      public override System.Collections.Generic.IEnumerable<r> Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
      {
        Folded<global::System.Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<global::System.Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> rebacc2 = rebacc;
        return rebacc2.Result;
      }
    }
    /// <summary>
    /// Receives the context and the folded property, fields, keys and optional field groups of a
    /// table. It returns a TableFoldContinuation that waits for the folded code section, which the
    /// caller supplies as a separate final argument.
    /// </summary>
    [Serializable]
    internal sealed class TableFoldFactory<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, System.Collections.Generic.IEnumerable<r>>, Folded<Fields, System.Collections.Generic.IEnumerable<r>>, Folded<Keys, System.Collections.Generic.IEnumerable<r>>, FSharpOption<Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>>>, FSharpFunc<Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFoldFactory()
      {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, System.Collections.Generic.IEnumerable<r>> pacc, Folded<Fields, System.Collections.Generic.IEnumerable<r>> facc, Folded<Keys, System.Collections.Generic.IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>>> gacc)
      {
        // Captures the arguments unchanged; combining them happens in the continuation's Invoke.
        return new NodePathContextBuilder.TableFoldContinuation<r>(this, ctx, pacc, facc, kacc, gacc);
      }

      internal static readonly NodePathContextBuilder.TableFoldFactory<r> Instance;

      static TableFoldFactory()
      {
        NodePathContextBuilder.TableFoldFactory<r> instance = new NodePathContextBuilder.TableFoldFactory<r>();
        NodePathContextBuilder.TableFoldFactory<r>.Instance = instance;
      }
    }
    /// <summary>
    /// Holds the table parts captured by TableFoldFactory until the code-section fold is supplied.
    /// </summary>
    [Serializable]
    internal sealed class TableFoldContinuation<r> : FSharpFunc<Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Generic.IEnumerable<r>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public NodePathContextBuilder.TableFoldFactory<r> Owner;
      public SemanticAnalysis.NodePath ctx;
      public Folded<Property, System.Collections.Generic.IEnumerable<r>> pacc;
      public Folded<Fields, System.Collections.Generic.IEnumerable<r>> facc;
      public Folded<Keys, System.Collections.Generic.IEnumerable<r>> kacc;
      public FSharpOption<Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>>> gacc;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFoldContinuation(NodePathContextBuilder.TableFoldFactory<r> owner, SemanticAnalysis.NodePath ctx, Folded<Property, System.Collections.Generic.IEnumerable<r>> pacc, Folded<Fields, System.Collections.Generic.IEnumerable<r>> facc, Folded<Keys, System.Collections.Generic.IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>>> gacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.pacc = pacc;
        this.facc = facc;
        this.kacc = kacc;
        this.gacc = gacc;
      }

      /// <summary>
      /// Joins property, fields, keys, field groups when present, then cacc. Example: pacc [p1],
      /// facc [f1, f2], kacc [k1], gacc None and an empty cacc give p1, f1, f2, k1.
      /// </summary>
      public override System.Collections.Generic.IEnumerable<r> Invoke(Folded<global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, System.Collections.Generic.IEnumerable<r>> cacc)
      {
        Folded<Property, System.Collections.Generic.IEnumerable<r>> pacc = this.pacc;
        Folded<Fields, System.Collections.Generic.IEnumerable<r>> facc = this.facc;
        Folded<Keys, System.Collections.Generic.IEnumerable<r>> kacc = this.kacc;
        FSharpOption<Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>>> gacc = this.gacc;
        // Property, fields and keys are all required, so they are joined without checks; the inner
        // append places fields after property.
        System.Collections.Generic.IEnumerable<r> a = SeqModule.Append<r>(SeqModule.Append<r>(pacc.Result, facc.Result), kacc.Result);
        System.Collections.Generic.IEnumerable<r> c;
        // null here means None, so a table without field groups goes straight from keys to the
        // code section.
        if (gacc != null)
        {
          Folded<FieldGroups, System.Collections.Generic.IEnumerable<r>> gacc2 = gacc.Value;
          c = SeqModule.Append<r>(a, gacc2.Result);
        }
        else
          c = a;
        // The code fold is appended last, the same place the code part takes in
        // NodeSequenceCombiner.
        return SeqModule.Append<r>(c, cacc.Result);
      }
    }
    /// <summary>
    /// Five-argument function that returns the folded table body as the node's result; of its
    /// arguments, only tbacc feeds the result. Unlike TableFoldBinder, it takes the positions
    /// directly, so no continuation object is created.
    /// </summary>
    [Serializable]
    internal sealed class TableFoldSelector<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>>, System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFoldSelector()
      {
      }

      public override System.Collections.Generic.IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> tbacc, System.Collections.Immutable.ImmutableArray<Position> p)
      {
        // The result is the body's sequence itself, with nothing appended before or after it.
        return tbacc.Result;
      }

      internal static readonly NodePathContextBuilder.TableFoldSelector<r> Instance;

      static TableFoldSelector()
      {
        NodePathContextBuilder.TableFoldSelector<r> instance = new NodePathContextBuilder.TableFoldSelector<r>();
        NodePathContextBuilder.TableFoldSelector<r>.Instance = instance;
      }
    }
    /// <summary>
    /// Same shape as ObjectReferenceBinder, but for table nodes that carry an ObjectReference. It
    /// captures the context, id, name, reference and folded table body, and returns a continuation
    /// waiting for positions.
    /// </summary>
    [Serializable]
    internal sealed class TableFoldBinder<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFoldBinder()
      {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> tbacc)
      {
        // The reference passed as bid is stored in the continuation's ObjectBinding field.
        return new NodePathContextBuilder.TableFoldBoundContinuation<r>(this, ctx, id, name, bid, tbacc);
      }

      internal static readonly NodePathContextBuilder.TableFoldBinder<r> Instance;

      static TableFoldBinder()
      {
        NodePathContextBuilder.TableFoldBinder<r> instance = new NodePathContextBuilder.TableFoldBinder<r>();
        NodePathContextBuilder.TableFoldBinder<r>.Instance = instance;
      }
    }
    /// <summary>
    /// Continuation built by TableFoldBinder; its fields keep the values bound when the binder was
    /// invoked.
    /// </summary>
    [Serializable]
    internal sealed class TableFoldBoundContinuation<r> : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, System.Collections.Generic.IEnumerable<r>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public NodePathContextBuilder.TableFoldBinder<r> Owner;
      public SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      /// <summary>
      /// Holds the ObjectReference that was passed to the binder as bid.
      /// </summary>
      public ObjectReference ObjectBinding;
      public Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> tbacc;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFoldBoundContinuation(NodePathContextBuilder.TableFoldBinder<r> owner, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> tbacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.ObjectBinding = bid;
        this.tbacc = tbacc;
      }

      /// <summary>
      /// Returns the folded table body's Result, so for the same tbacc its output equals
      /// TableFoldSelector's.
      /// </summary>
      public override System.Collections.Generic.IEnumerable<r> Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
      {
        Folded<global::System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, System.Collections.Generic.IEnumerable<r>> tbacc = this.tbacc;
        return tbacc.Result;
      }
    }
  }
}
