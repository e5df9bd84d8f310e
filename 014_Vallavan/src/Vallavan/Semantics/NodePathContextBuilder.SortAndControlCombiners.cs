/*
 * Provides the combining functions that merge already-folded child results into one flat sequence
 * of type r, for sort clauses, page controls, control areas, page actions, action areas and
 * properties. Each class is an F# function value whose Invoke receives the current NodePath and
 * the children's Folded results. It then either concatenates the children's Result sequences with
 * Seq.append, in argument order, or passes a single one through, ignoring the path and any
 * identifiers, types or positions given alongside. Stateless combiners are shared through one
 * static Instance each, and the constant functions return a sequence captured at construction
 * whatever path they get. The page-group combiner takes its arguments in two steps: a factory
 * consumes five and returns a closure that finishes once the folded page actions arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics;

public static partial class NodePathContextBuilder {

  internal sealed partial class SortClauseFolder<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Identifier>, IEnumerable<r>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>> {
    /// <summary>
    /// Single shared instance, a function over a node path, folded identifiers, an optional sort
    /// direction and folded conditions. Callers reuse it rather than allocating a new function
    /// value per clause.
    /// </summary>
    internal static readonly SortClauseFolder<r> Instance = new SortClauseFolder<r>();
  }

  /// <summary>
  /// Serializable so the function value and the sequence it captured can be serialized together.
  /// </summary>
  [Serializable]
  internal sealed class ConstantEnumerable<r> : FSharpFunc<NodePath, IEnumerable<r>> {
    /// <summary>
    /// Held by reference and returned as is; a lazy sequence is re-evaluated each time a consumer
    /// enumerates it. The field is public, so code that reassigns it changes what every later
    /// Invoke returns.
    /// </summary>
    public IEnumerable<r> initial;

    internal ConstantEnumerable(IEnumerable<r> initial) {
      this.initial = initial;
    }

    /// <summary>
    /// The path is ignored, so two different paths yield the very same sequence object.
    /// </summary>
    public override IEnumerable<r> Invoke(NodePath ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins the results of two sibling page controls into one sequence.
  /// </summary>
  [Serializable]
  internal sealed class AppendPageControls<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControl, IEnumerable<r>>, Folded<PageControl, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<PageControl, IEnumerable<r>> pc1acc, Folded<PageControl, IEnumerable<r>> pc2acc) {
      // Seq.append is lazy and keeps order: if pc1acc yields [a] and pc2acc yields [b, c], the
      // result yields a, b, c. Swapping the arguments would reverse which control's results come
      // first.
      return SeqModule.Append<r>(pc1acc.Result, pc2acc.Result);
    }

    internal static readonly AppendPageControls<r> Instance = new AppendPageControls<r>();
  }

  /// <summary>
  /// Forwards the folded concrete control's results unchanged; the position array plays no part in
  /// the result.
  /// </summary>
  [Serializable]
  internal sealed class SelectConcretePageControls<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageControl, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<ConcretePageControl, IEnumerable<r>> cpcacc, ImmutableArray<Position> p) {
      return cpcacc.Result;
    }

    internal static readonly SelectConcretePageControls<r> Instance = new SelectConcretePageControls<r>();
  }

  /// <summary>
  /// Same pass-through as the concrete variant, but for a general page control; positions are again
  /// discarded.
  /// </summary>
  [Serializable]
  internal sealed class SelectPageControls<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControl, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<PageControl, IEnumerable<r>> pcacc, ImmutableArray<Position> p) {
      return pcacc.Result;
    }

    internal static readonly SelectPageControls<r> Instance = new SelectPageControls<r>();
  }

  /// <summary>
  /// Returns only the folded properties; the identifier argument does not filter or tag them.
  /// </summary>
  [Serializable]
  internal sealed class SelectProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier lid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly SelectProperties<r> Instance = new SelectProperties<r>();
  }

  /// <summary>
  /// Combines an expression's results with those of its properties, dropping the identifier and the
  /// position.
  /// </summary>
  [Serializable]
  internal sealed class AppendExpressionsAndProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, Position, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier fid, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos) {
      // Expression results come before property results in the combined sequence.
      return SeqModule.Append<r>(eacc.Result, pacc.Result);
    }

    internal static readonly AppendExpressionsAndProperties<r> Instance = new AppendExpressionsAndProperties<r>();
  }

  /// <summary>
  /// The property identifier and type identifier are accepted only to fit the signature; only the
  /// folded properties reach the result.
  /// </summary>
  [Serializable]
  internal sealed class PassThroughProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly PassThroughProperties<r> Instance = new PassThroughProperties<r>();
  }

  /// <summary>
  /// Has the same shape and behaviour as PassThroughProperties, kept as a separate class with its
  /// own Instance.
  /// </summary>
  [Serializable]
  internal sealed class PassThroughTypedProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly PassThroughTypedProperties<r> Instance = new PassThroughTypedProperties<r>();
  }

  /// <summary>
  /// Passes the folded properties through; the object reference argument contributes nothing to the
  /// sequence.
  /// </summary>
  [Serializable]
  internal sealed class PassThroughObjectReferenceProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier pid, ObjectReference poref, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly PassThroughObjectReferenceProperties<r> Instance = new PassThroughObjectReferenceProperties<r>();
  }

  /// <summary>
  /// Same behaviour as PassThroughObjectReferenceProperties, with the two leading arguments named
  /// differently.
  /// </summary>
  [Serializable]
  internal sealed class PassThroughRefProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier uid, ObjectReference cid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly PassThroughRefProperties<r> Instance = new PassThroughRefProperties<r>();
  }

  /// <summary>
  /// Receives the first five arguments of a page group and returns a closure awaiting the folded
  /// page actions. This lets the caller supply the actions later as the single remaining argument.
  /// </summary>
  [Serializable]
  internal sealed class PageGroupClosureFactory<r> : OptimizedClosures.FSharpFunc<NodePath, PageGroupKind, Identifier, Folded<Property, IEnumerable<r>>, Folded<PageControl, IEnumerable<r>>, FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>>> {
    public override FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> Invoke(NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<PageControl, IEnumerable<r>> pcacc) {
      // Captures this factory and every argument it was given, so the closure needs nothing else
      // when it is finally invoked.
      return new PageGroupClosure<r>(this, ctx, kind, id, pacc, pcacc);
    }

    internal static readonly PageGroupClosureFactory<r> Instance = new PageGroupClosureFactory<r>();
  }

  /// <summary>
  /// Second half of the page-group combiner; its fields hold the values captured by
  /// PageGroupClosureFactory.Invoke.
  /// </summary>
  [Serializable]
  internal sealed class PageGroupClosure<r> : FSharpFunc<Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> {
    /// <summary>
    /// Points back to the factory that built this closure; Invoke does not read it.
    /// </summary>
    public PageGroupClosureFactory<r> Owner;
    public NodePath ctx;
    public PageGroupKind kind;
    public Identifier id;
    public Folded<Property, IEnumerable<r>> pacc;
    public Folded<PageControl, IEnumerable<r>> pcacc;

    internal PageGroupClosure(PageGroupClosureFactory<r> owner, NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<PageControl, IEnumerable<r>> pcacc) {
      Owner = owner;
      this.ctx = ctx;
      this.kind = kind;
      this.id = id;
      this.pacc = pacc;
      this.pcacc = pcacc;
    }

    /// <summary>
    /// Result order is properties, then page controls, then page actions. For example, [p], [c] and
    /// [a1, a2] give p, c, a1, a2. The path, kind and id are stored but unused here.
    /// </summary>
    public override IEnumerable<r> Invoke(Folded<PageAction, IEnumerable<r>> paacc) {
      return SeqModule.Append<r>(SeqModule.Append<r>(pacc.Result, pcacc.Result), paacc.Result);
    }
  }

  /// <summary>
  /// Same constant-function behaviour as ConstantEnumerable, as a separate type with its own
  /// captured sequence.
  /// </summary>
  [Serializable]
  internal sealed class ConstantEnumerableBase<r> : FSharpFunc<NodePath, IEnumerable<r>> {
    public IEnumerable<r> initial;

    internal ConstantEnumerableBase(IEnumerable<r> initial) {
      this.initial = initial;
    }

    public override IEnumerable<r> Invoke(NodePath ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Concatenates the results of two page control areas, first area first.
  /// </summary>
  [Serializable]
  internal sealed class AppendPageControlAreas<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, IEnumerable<r>>, Folded<PageControlArea, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<PageControlArea, IEnumerable<r>> pca1acc, Folded<PageControlArea, IEnumerable<r>> pca2acc) {
      return SeqModule.Append<r>(pca1acc.Result, pca2acc.Result);
    }

    internal static readonly AppendPageControlAreas<r> Instance = new AppendPageControlAreas<r>();
  }

  /// <summary>
  /// Page control results are placed ahead of property results; the identifier is ignored.
  /// </summary>
  [Serializable]
  internal sealed class AppendPageControlsAndProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageControl, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<PageControl, IEnumerable<r>> pcacc, Folded<Property, IEnumerable<r>> pacc) {
      return SeqModule.Append<r>(pcacc.Result, pacc.Result);
    }

    internal static readonly AppendPageControlsAndProperties<r> Instance = new AppendPageControlsAndProperties<r>();
  }

  /// <summary>
  /// A further constant function: whatever path it gets, it returns the sequence given to its
  /// constructor.
  /// </summary>
  [Serializable]
  internal sealed class ConstantEnumerableFunc<r> : FSharpFunc<NodePath, IEnumerable<r>> {
    public IEnumerable<r> initial;

    internal ConstantEnumerableFunc(IEnumerable<r> initial) {
      this.initial = initial;
    }

    public override IEnumerable<r> Invoke(NodePath ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins two sibling page actions' results lazily, keeping the first action's items first.
  /// </summary>
  [Serializable]
  internal sealed class AppendPageActions<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<PageAction, IEnumerable<r>>, Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<PageAction, IEnumerable<r>> pa1cc, Folded<PageAction, IEnumerable<r>> pa2cc) {
      return SeqModule.Append<r>(pa1cc.Result, pa2cc.Result);
    }

    internal static readonly AppendPageActions<r> Instance = new AppendPageActions<r>();
  }

  /// <summary>
  /// Pass-through of folded properties under an identifier; the identifier is not compared or
  /// stored.
  /// </summary>
  [Serializable]
  internal sealed class SelectPropertiesById<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly SelectPropertiesById<r> Instance = new SelectPropertiesById<r>();
  }

  /// <summary>
  /// Two-argument constant function; both the path and the identifier are ignored.
  /// </summary>
  [Serializable]
  internal sealed class ConstantIdentifierSeq<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<r>> {
    public IEnumerable<r> initial;

    internal ConstantIdentifierSeq(IEnumerable<r> initial) {
      this.initial = initial;
    }

    /// <summary>
    /// Returns the captured reference itself, so every call shares the same sequence.
    /// </summary>
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid) {
      return initial;
    }
  }

  /// <summary>
  /// Property results are emitted before page action results.
  /// </summary>
  [Serializable]
  internal sealed class AppendPropertiesAndPageActions<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc, Folded<PageAction, IEnumerable<r>> paacc) {
      return SeqModule.Append<r>(pacc.Result, paacc.Result);
    }

    internal static readonly AppendPropertiesAndPageActions<r> Instance = new AppendPropertiesAndPageActions<r>();
  }

  /// <summary>
  /// Results folded from the identifier list come first, followed by the property results.
  /// </summary>
  [Serializable]
  internal sealed class AppendIdentifiersAndProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Identifier, IEnumerable<r>> ridacc, Folded<Property, IEnumerable<r>> pacc) {
      // Seq.append only builds a deferred sequence, so neither input is enumerated until the
      // combined result is.
      return SeqModule.Append<r>(ridacc.Result, pacc.Result);
    }

    internal static readonly AppendIdentifiersAndProperties<r> Instance = new AppendIdentifiersAndProperties<r>();
  }

  /// <summary>
  /// Same pass-through signature and behaviour as SelectPropertiesById.
  /// </summary>
  [Serializable]
  internal sealed class SelectPropertiesByIdentifier<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly SelectPropertiesByIdentifier<r> Instance = new SelectPropertiesByIdentifier<r>();
  }

  /// <summary>
  /// Forwards the folded property results; the identifier takes no part.
  /// </summary>
  [Serializable]
  internal sealed class SelectPropertyResults<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly SelectPropertyResults<r> Instance = new SelectPropertyResults<r>();
  }

  /// <summary>
  /// Another identical pass-through of folded properties, reached through its own Instance.
  /// </summary>
  [Serializable]
  internal sealed class SelectPropertyValues<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc) {
      return pacc.Result;
    }

    internal static readonly SelectPropertyValues<r> Instance = new SelectPropertyValues<r>();
  }

  /// <summary>
  /// Forwards the folded concrete page action's results and discards the position array.
  /// </summary>
  [Serializable]
  internal sealed class SelectConcretePageActions<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageAction, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<ConcretePageAction, IEnumerable<r>> cpaacc, ImmutableArray<Position> p) {
      return cpaacc.Result;
    }

    internal static readonly SelectConcretePageActions<r> Instance = new SelectConcretePageActions<r>();
  }

  /// <summary>
  /// Constant function returning its captured sequence regardless of the path.
  /// </summary>
  [Serializable]
  internal sealed class ConstantEnumerableClosure<r> : FSharpFunc<NodePath, IEnumerable<r>> {
    public IEnumerable<r> initial;

    internal ConstantEnumerableClosure(IEnumerable<r> initial) {
      this.initial = initial;
    }

    public override IEnumerable<r> Invoke(NodePath ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Concatenates the results of two page action areas.
  /// </summary>
  [Serializable]
  internal sealed class AppendPageActionAreas<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, IEnumerable<r>>, Folded<PageActionArea, IEnumerable<r>>, IEnumerable<r>> {
    public override IEnumerable<r> Invoke(NodePath ctx, Folded<PageActionArea, IEnumerable<r>> paa1cc, Folded<PageActionArea, IEnumerable<r>> paa2cc) {
      // The first area's items are yielded before the second's; because the append is lazy, each
      // input is only read when enumeration reaches it.
      return SeqModule.Append<r>(paa1cc.Result, paa2cc.Result);
    }

    internal static readonly AppendPageActionAreas<r> Instance = new AppendPageActionAreas<r>();
  }

}
