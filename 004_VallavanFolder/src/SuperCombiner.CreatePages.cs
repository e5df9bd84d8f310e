/*
 * Provides function objects, callable from F# through FSharpFunc, that each turn the already
 * folded results of a page syntax node's parts into a value of result type r, with c as a context
 * type that no handler here reads. Each part arrives as a Folded value, and the handlers read only
 * its ResultValue. Handlers fall into three groups: passthroughs that return one part's result
 * unchanged, constant handlers that return an initial value stored at construction, and combiners
 * that merge two results with a curried combine function given to their constructor.
 * PageActionCombiner and PageDeclarationCombiner are staged: they take some arguments and return a
 * further function object that holds them until the rest arrive. Field-free handlers are shared
 * through static Instance singletons, while combiners hold only combine and any captured
 * arguments.
 */
namespace Vallavan.Folder;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Syntax;

public static partial class SuperCombiner
{
  /// <summary>
  /// Handler for a property node made of an identifier and a type identifier. The context and both
  /// identifiers are ignored and the nested property's folded result is returned unchanged, so this
  /// node adds nothing of its own to the result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class TypedPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal TypedPropertyFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.Identifier typ, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    /// <summary>
    /// One instance per closed generic type, reused by every caller; sharing is possible because
    /// the class has no fields and Invoke reads only its arguments.
    /// </summary>
    internal static readonly TypedPropertyFold<c, r> Instance = new TypedPropertyFold<c, r>();
  }
  /// <summary>
  /// Same passthrough as TypedPropertyFold, but for a property that carries an object reference
  /// instead of a type identifier. Both pid and poref are ignored.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReferencedPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReferencedPropertyFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.ObjectReference poref, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly ReferencedPropertyFold<c, r> Instance = new ReferencedPropertyFold<c, r>();
  }
  /// <summary>
  /// Has the same signature and body as ReferencedPropertyFold, so either class gives the same
  /// result for the same input. The uid and cid arguments are never read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ObjectReferencePropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ObjectReferencePropertyFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier uid, Vallavan.Syntax.ObjectReference cid, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly ObjectReferencePropertyFold<c, r> Instance = new ObjectReferencePropertyFold<c, r>();
  }
  /// <summary>
  /// First stage for a page group. It takes the context, the group kind, its identifier and the
  /// folded properties and controls, and returns a function that still needs the folded page
  /// actions. The kind and id are captured but never read when the result is built.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.PageGroupKind, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, Folded<Vallavan.Syntax.PageControl, r>, FSharpFunc<Folded<Vallavan.Syntax.PageAction, r>, r>>
  {
    /// <summary>
    /// Curried merge of two results, applied as combine(a)(b). The order in which the handlers pass
    /// their arguments decides which part's result comes first in the merged value.
    /// </summary>
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<Folded<Vallavan.Syntax.PageAction, r>, r> Invoke(c ctx, Vallavan.Syntax.PageGroupKind kind, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Property, r> pacc, Folded<Vallavan.Syntax.PageControl, r> pcacc)
    {
      // Captures this combiner as owner, along with all five arguments. Nothing is merged yet;
      // combine runs only when the returned function is applied to the page-action result.
      return new PageActionCombineApplication<c, r>(combine, this, ctx, kind, id, pacc, pcacc);
    }
  }
  /// <summary>
  /// Second stage produced by PageActionCombiner. It holds the captured group arguments and, when
  /// given the folded page actions, merges the three results.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionCombineApplication<c, r> : FSharpFunc<Folded<Vallavan.Syntax.PageAction, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    /// <summary>
    /// Back-reference to the combiner that created this stage. Invoke takes combine from here
    /// rather than from this object's own combine field, so changing only the local field has no
    /// effect on the result.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public PageActionCombiner<c, r> Owner;

    public c ctx;

    public Vallavan.Syntax.PageGroupKind kind;

    public Vallavan.Syntax.Identifier id;

    public Folded<Vallavan.Syntax.Property, r> pacc;

    public Folded<Vallavan.Syntax.PageControl, r> pcacc;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionCombineApplication(FSharpFunc<r, FSharpFunc<r, r>> combine, PageActionCombiner<c, r> owner, c ctx, Vallavan.Syntax.PageGroupKind kind, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Property, r> pacc, Folded<Vallavan.Syntax.PageControl, r> pcacc)
    {
      this.combine = combine;
      Owner = owner;
      this.ctx = ctx;
      this.kind = kind;
      this.id = id;
      this.pacc = pacc;
      this.pcacc = pcacc;
    }

    public override r Invoke(Folded<Vallavan.Syntax.PageAction, r> paacc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = Owner.combine;
      // Merges left to right as combine(combine(properties, controls), actions). For example, if
      // combine appends lists and the three results are [p], [c] and [a], the inner call gives [p;
      // c] and the outer call gives [p; c; a]. Swapping the argument order would reorder the
      // output for any non-commutative combine.
      return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, pcacc.ResultValue), paacc.ResultValue);
    }
  }
  /// <summary>
  /// Handler for a node with no parts to fold. It ignores the context and returns the initial value
  /// given at construction on every call.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConstantResult2<c, r> : FSharpFunc<c, r>
  {
    public r initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantResult2(r initial)
    {
      this.initial = initial;
    }

    public override r Invoke(c ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Merges two adjacent control areas, putting the first area's result before the second's.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageControlAreaPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageControlArea, r>, Folded<Vallavan.Syntax.PageControlArea, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageControlAreaPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.PageControlArea, r> pca1acc, Folded<Vallavan.Syntax.PageControlArea, r> pca2acc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, pca1acc.ResultValue, pca2acc.ResultValue);
    }
  }
  /// <summary>
  /// Handler for a page control that carries its own property block. It merges the folded control
  /// result before the folded property result. Neither aid nor positions is read, so an empty
  /// positions array has no effect here.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageControlPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.PageControl, r>, Folded<Vallavan.Syntax.Property, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageControlPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.PageControl, r> pcacc, Folded<Vallavan.Syntax.Property, r> pacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, pcacc.ResultValue, pacc.ResultValue);
    }
  }
  /// <summary>
  /// Same behaviour as ConstantResult2: the context is ignored and the stored initial value is
  /// returned unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConstantContextResult<c, r> : FSharpFunc<c, r>
  {
    public r initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantContextResult(r initial)
    {
      this.initial = initial;
    }

    public override r Invoke(c ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Merges two page actions in sequence, putting the first action's result before the second's.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageAction, r>, Folded<Vallavan.Syntax.PageAction, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.PageAction, r> pa1cc, Folded<Vallavan.Syntax.PageAction, r> pa2cc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, pa1cc.ResultValue, pa2cc.ResultValue);
    }
  }
  /// <summary>
  /// Passthrough for a node that pairs an identifier with a property. The identifier is ignored and
  /// only the property's folded result is returned.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyIdentityFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyIdentityFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly PropertyIdentityFold<c, r> Instance = new PropertyIdentityFold<c, r>();
  }
  /// <summary>
  /// Leaf handler for a bare identifier. It returns the stored initial value whatever identifier is
  /// passed, so identifiers contribute nothing beyond that value.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IdentifierConstantResult<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, r>
  {
    public r initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentifierConstantResult(r initial)
    {
      this.initial = initial;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid)
    {
      return initial;
    }
  }
  /// <summary>
  /// Merges the folded property result before the folded page action result. The identifier aid is
  /// not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyActionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, Folded<Vallavan.Syntax.PageAction, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyActionCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Property, r> pacc, Folded<Vallavan.Syntax.PageAction, r> paacc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, paacc.ResultValue);
    }
  }
  /// <summary>
  /// Merges the folded identifier result before the folded property result. The outer identifier
  /// aid is ignored; only the already folded ridacc takes part.
  /// </summary>
  [global::System.Serializable]
  internal sealed class IdentifierPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Identifier, r>, Folded<Vallavan.Syntax.Property, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal IdentifierPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Identifier, r> ridacc, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      // With list append as combine, an identifier result [i] and a property result [p] give [i;
      // p].
      return FSharpFunc<r, r>.InvokeFast(combine, ridacc.ResultValue, pacc.ResultValue);
    }
  }
  /// <summary>
  /// Same signature and body as PropertyIdentityFold: only the property's folded result is
  /// returned.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyPassthroughFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyPassthroughFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly PropertyPassthroughFold<c, r> Instance = new PropertyPassthroughFold<c, r>();
  }
  /// <summary>
  /// Same signature and body as PropertyIdentityFold and PropertyPassthroughFold, so all three give
  /// the same result for the same input.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyFallbackFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyFallbackFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly PropertyFallbackFold<c, r> Instance = new PropertyFallbackFold<c, r>();
  }
  /// <summary>
  /// A further identifier-and-property passthrough identical in behaviour to the three above.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyValueFold<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyValueFold()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aid, Folded<Vallavan.Syntax.Property, r> pacc)
    {
      return pacc.ResultValue;
    }

    internal static readonly PropertyValueFold<c, r> Instance = new PropertyValueFold<c, r>();
  }
  /// <summary>
  /// Passthrough for a concrete page action with source positions. The positions are dropped and
  /// the action's folded result is returned.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConcretePageActionPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcretePageAction, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConcretePageActionPassthrough()
    {
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.ConcretePageAction, r> cpaacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      return cpaacc.ResultValue;
    }

    internal static readonly ConcretePageActionPassthrough<c, r> Instance = new ConcretePageActionPassthrough<c, r>();
  }
  /// <summary>
  /// Constant handler of the same shape as ConstantResult2 and ConstantContextResult. It returns
  /// the stored initial value and never reads the context.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EmptyResult<c, r> : FSharpFunc<c, r>
  {
    public r initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal EmptyResult(r initial)
    {
      this.initial = initial;
    }

    public override r Invoke(c ctx)
    {
      return initial;
    }
  }
  /// <summary>
  /// Merges two adjacent action areas, putting the first area's result before the second's.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionAreaPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageActionArea, r>, Folded<Vallavan.Syntax.PageActionArea, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionAreaPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.PageActionArea, r> paa1cc, Folded<Vallavan.Syntax.PageActionArea, r> paa2cc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, paa1cc.ResultValue, paa2cc.ResultValue);
    }
  }
  /// <summary>
  /// Handler for a page action with an identifier, a nested action and properties. It merges the
  /// action result before the property result; aaid and positions are not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.PageAction, r>, Folded<Vallavan.Syntax.Property, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier aaid, Folded<Vallavan.Syntax.PageAction, r> paacc, Folded<Vallavan.Syntax.Property, r> pacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, paacc.ResultValue, pacc.ResultValue);
    }
  }
  /// <summary>
  /// Handler for a node with an identifier, a property block and an optional extension layout. The
  /// layout part is merged only when it is present.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ExtensionLayoutOptionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ExtensionLayoutOptionCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier vid, Folded<Vallavan.Syntax.Property, r> pacc, FSharpOption<Folded<Vallavan.Syntax.PageExtensionLayout, r>> laccOpt, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      r propertyResult = pacc.ResultValue;
      // F# represents None of FSharpOption as null, so a missing layout returns the property
      // result alone and combine is never called. With list append, [p] and None give [p], while
      // [p] and Some [l] give [p; l].
      if (laccOpt == null)
        return propertyResult;

      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      // Value is read only after the null check; reading it on None would dereference null.
      Folded<Vallavan.Syntax.PageExtensionLayout, r> layout = laccOpt.Value;
      return FSharpFunc<r, r>.InvokeFast(combine, propertyResult, layout.ResultValue);
    }
  }
  /// <summary>
  /// Handler for a list of variable tuples, given as the folded first tuple and the folded
  /// remaining list. It merges the first tuple's result before the rest's.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyVariableListCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>, r>, Folded<FSharpList<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>>, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyVariableListCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Folded<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>, r> pv1acc, Folded<FSharpList<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>>, r> pv2acc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, pv1acc.ResultValue, pv2acc.ResultValue);
    }
  }
  /// <summary>
  /// Passthrough for an identifier with a property and positions. Both the identifier and the
  /// positions are ignored.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PropertyPositionPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PropertyPositionPassthrough()
    {
    }

    public override r Invoke(c ctx, Vallavan.Syntax.Identifier vid, Folded<Vallavan.Syntax.Property, r> pacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      return pacc.ResultValue;
    }

    internal static readonly PropertyPositionPassthrough<c, r> Instance = new PropertyPositionPassthrough<c, r>();
  }
  /// <summary>
  /// Handler for a list of analysis views, given as the folded first view and the folded remaining
  /// list. It merges the first view's result before the rest's.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnalysisViewListCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AnalysisView, r>, Folded<FSharpList<AnalysisView>, r>, r>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AnalysisViewListCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    public override r Invoke(c ctx, Folded<AnalysisView, r> av1acc, Folded<FSharpList<AnalysisView>, r> av2acc)
    {
      FSharpFunc<r, FSharpFunc<r, r>> combine = this.combine;
      return FSharpFunc<r, r>.InvokeFast(combine, av1acc.ResultValue, av2acc.ResultValue);
    }
  }
  /// <summary>
  /// Passthrough that drops the positions attached to an action area and returns the area's folded
  /// result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageActionAreaPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageActionArea, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageActionAreaPassthrough()
    {
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.PageActionArea, r> paaacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      return paaacc.ResultValue;
    }

    internal static readonly PageActionAreaPassthrough<c, r> Instance = new PageActionAreaPassthrough<c, r>();
  }
  /// <summary>
  /// Passthrough that drops the positions attached to a control area and returns the area's folded
  /// result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageControlAreaPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageControlArea, r>, ImmutableArray<Vallavan.Syntax.Position>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageControlAreaPassthrough()
    {
    }

    public override r Invoke(c ctx, Folded<Vallavan.Syntax.PageControlArea, r> pcaacc, ImmutableArray<Vallavan.Syntax.Position> positions)
    {
      return pcaacc.ResultValue;
    }

    internal static readonly PageControlAreaPassthrough<c, r> Instance = new PageControlAreaPassthrough<c, r>();
  }
  /// <summary>
  /// Passthrough for a node that only wraps the variable tuple list. The list's folded result is
  /// returned unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableListPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>>, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableListPassthrough()
    {
    }

    public override r Invoke(c ctx, Folded<FSharpList<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, ImmutableArray<Vallavan.Syntax.Position>>>, r> pvlacc)
    {
      return pvlacc.ResultValue;
    }

    internal static readonly VariableListPassthrough<c, r> Instance = new VariableListPassthrough<c, r>();
  }
  /// <summary>
  /// Passthrough for a node that only wraps the analysis view list. The list's folded result is
  /// returned unchanged.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnalysisViewListPassthrough<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<AnalysisView>, r>, r>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AnalysisViewListPassthrough()
    {
    }

    public override r Invoke(c ctx, Folded<FSharpList<AnalysisView>, r> avlacc)
    {
      return avlacc.ResultValue;
    }

    internal static readonly AnalysisViewListPassthrough<c, r> Instance = new AnalysisViewListPassthrough<c, r>();
  }
  /// <summary>
  /// First stage for a page declaration. It takes the folded properties, the optional layout and
  /// actions (null when absent), and the folded tuple of variable, procedure and event
  /// declarations. It returns a function that takes the page identifier and then the positions
  /// before yielding a result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageDeclarationCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Property, r>, FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>>, FSharpOption<Folded<Vallavan.Syntax.PageActions, r>>, Folded<System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r>, FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>>>
  {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageDeclarationCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
    {
      this.combine = combine;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<Vallavan.Syntax.Identifier, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, r>> Invoke(c ctx, Folded<Vallavan.Syntax.Property, r> pacc, FSharpOption<Folded<Vallavan.Syntax.PageLayout, r>> placc, FSharpOption<Folded<Vallavan.Syntax.PageActions, r>> paacc, Folded<System.Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, r> cacc)
    {
      // No merge happens here. This combiner and all five arguments are handed to
      // PageFoldFunction, which is returned as the function awaiting the identifier and then the
      // positions.
      return new PageFoldFunction<c, r>(combine, this, ctx, pacc, placc, paacc, cacc);
    }
  }
}
