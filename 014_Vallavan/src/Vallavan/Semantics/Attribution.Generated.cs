/*
 * Closures that a fold over report syntax nodes uses to compute an optional NodePath, where
 * ValueNone means nothing was found. Selectors return the Result of one folded child. Providers
 * return a captured `initial` value for nodes that have nothing to search. Combiners merge two
 * folded siblings by keeping the first result that has a value. The two factories capture folded
 * children and return a resolver that applies the same preference once it receives a position
 * array. Closures without fields are shared through static readonly `Instance` singletons, while
 * providers and resolvers carry their own captured fields. A combiner needs both of its sibling
 * accumulations already folded.
 */
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Vallavan.Semantics {
  public static partial class DeclarationReferenceExtensions {
    internal sealed partial class ViewChangeResultSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      /// <summary>
      /// Returns the Result already folded for a ViewChange. The returned value depends only on
      /// `viewacc`, so a match found inside the view change passes upward unchanged and ValueNone
      /// stays ValueNone.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewChange, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> viewacc) {
        return viewacc.Result;
      }
      /// <summary>
      /// A single shared instance is enough because the selector has no fields, so every caller
      /// gets the same behaviour.
      /// </summary>
      internal static readonly ViewChangeResultSelector Instance = new ViewChangeResultSelector();
    }
    /// <summary>
    /// Takes a context path, a folded ReportDataItems node and a position array, and returns the
    /// node's folded Result. Because it derives from the OptimizedClosures three-argument base,
    /// callers can pass all three arguments in one call instead of applying them one at a time.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemsResultSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportDataItemsResultSelector() { }
      /// <summary>
      /// Neither `ctx` nor the positions `p` affect the output; the result is exactly
      /// `dsiacc.Result`, whether that is ValueSome or ValueNone.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> dsiacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        return dsiacc.Result;
      }
      internal static readonly ReportDataItemsResultSelector Instance = new ReportDataItemsResultSelector();
    }
    /// <summary>
    /// A one-argument closure that ignores the context path and returns the value it was built
    /// with. It supplies the starting or leaf result for a node kind that has no children to
    /// search.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InitialNodePathProvider2 : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal InitialNodePathProvider2(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      /// <summary>
      /// The output is independent of `ctx`, so two calls with different paths return the same
      /// `initial`.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Merges the folded results of two ReportDataItems siblings into one optional path, preferring
    /// the first sibling. This lets a search over a list of data items settle on the earliest
    /// match.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PreferFirstValueCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PreferFirstValueCombiner() { }
      /// <summary>
      /// The result is taken from the two accumulators' Result values; `ctx` plays no part in it.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItems, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> dsi2acc) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = dsi1acc.Result;
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = dsi2acc.Result;
        // Tag 1 is the ValueSome case of FSharpValueOption and tag 0 is ValueNone. The empty
        // then-branch falls through to return `first`, and the else-branch returns `second`. For
        // example, (ValueSome a, ValueSome b) gives a, (ValueNone, ValueSome b) gives b, and
        // (ValueNone, ValueNone) gives ValueNone through the second operand.
        if ((first).Tag == 1) {
        } else {
          // Reached only when the first sibling found nothing, so the second sibling's result
          // decides, including when it is also ValueNone.
          return second;
        }
        // A ValueSome from the first sibling wins even if the second also has a value, which gives
        // earlier siblings priority.
        return first;
      }
      internal static readonly PreferFirstValueCombiner Instance = new PreferFirstValueCombiner();
    }
    /// <summary>
    /// A five-argument closure for a node made of an identifier, an object reference, a folded
    /// ReportDataItemElement and a folded Property. It returns a further function that waits for a
    /// position array, so the final choice happens when that array is supplied.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyReferencePathFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PropertyReferencePathFactory() { }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc) {
        // Builds a new resolver per call, capturing all five arguments together with this factory,
        // so each node gets its own closure state.
        return new PropertyReferenceResolver(this, ctx, id, tref, eltacc, pacc);
      }
      internal static readonly PropertyReferencePathFactory Instance = new PropertyReferencePathFactory();
    }
    /// <summary>
    /// Returns an optional path for the positions it receives by choosing between the captured
    /// element result and the captured property result. The element result takes precedence over
    /// the property result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyReferenceResolver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public PropertyReferencePathFactory Factory;
      /// <summary>
      /// The context path, identifier and object reference are captured with the rest, but the
      /// choice in Invoke depends only on the two folded accumulators.
      /// </summary>
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
      public global::Vallavan.Syntax.Identifier id;
      public global::Vallavan.Syntax.ObjectReference tref;
      /// <summary>
      /// The folded element result, checked first in Invoke.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eltacc;
      /// <summary>
      /// The folded property result, used only when the element result is ValueNone.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PropertyReferenceResolver(PropertyReferencePathFactory factory, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Syntax.ObjectReference tref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eltacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc) {
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.tref = tref;
        this.eltacc = eltacc;
        this.pacc = pacc;
      }
      /// <summary>
      /// The positions `p` do not change the result. Any two position arrays give the same answer
      /// for a given resolver.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first, second;
        // Reads the fields at invocation time rather than at construction time, so reassigning
        // `eltacc` or `pacc` before the call changes the outcome.
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eltacc = this.eltacc;
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc = this.pacc;
        first = eltacc.Result;
        second = pacc.Result;
        // Tag 1 means ValueSome. For example, an element result of ValueSome x returns x even if
        // `pacc.Result` is ValueSome y, while an element ValueNone returns whatever the property
        // produced.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
    }
    /// <summary>
    /// Another context-independent constant closure. Each call returns the captured `initial`,
    /// which is chosen when the closure is built.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FallbackNodePathProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FallbackNodePathProvider(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Merges two folded ReportColumns siblings with the same first-present rule used for data
    /// items. A list of columns therefore yields the leftmost column's path when more than one
    /// produces a match.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportColumnsPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportColumnsPathCombiner() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> dsi1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportColumns, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> dsi2acc) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = dsi1acc.Result;
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = dsi2acc.Result;
        // Tag 1 is ValueSome. A first ValueSome returns `first`; otherwise `second` is returned
        // unchanged, so (ValueNone, ValueNone) stays ValueNone.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
      internal static readonly ReportColumnsPathCombiner Instance = new ReportColumnsPathCombiner();
    }
    /// <summary>
    /// A five-argument closure for a node with an identifier, a folded Expression, a folded
    /// Property and a source Position. Like the property-reference factory, it returns a function
    /// of a position array rather than a path directly.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionPropertyResolverFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ExpressionPropertyResolverFactory() { }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc, global::Vallavan.Syntax.Position epos) {
        // Each call allocates a fresh resolver that holds the five arguments, so resolvers built
        // for different nodes do not share state.
        return new ExpressionPropertyResolver(this, ctx, id, eacc, pacc, epos);
      }
      internal static readonly ExpressionPropertyResolverFactory Instance = new ExpressionPropertyResolverFactory();
    }
    /// <summary>
    /// Chooses between the folded expression result and the folded property result when given a
    /// position array, preferring the expression.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionPropertyResolver : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ExpressionPropertyResolverFactory Factory;
      /// <summary>
      /// The context, identifier and expression position are stored but do not enter the decision
      /// in Invoke.
      /// </summary>
      public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
      public global::Vallavan.Syntax.Identifier id;
      /// <summary>
      /// The expression's folded result, consulted first.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc;
      /// <summary>
      /// The property's folded result, the fallback when the expression yields ValueNone.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc;
      public global::Vallavan.Syntax.Position epos;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ExpressionPropertyResolver(ExpressionPropertyResolverFactory factory, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc, global::Vallavan.Syntax.Position epos) {
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.eacc = eacc;
        this.pacc = pacc;
        this.epos = epos;
      }
      /// <summary>
      /// The incoming positions `p` are not consulted; the outcome comes from the two stored
      /// accumulators.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first, second;
        // Field values are loaded when Invoke runs, so changes to `eacc` or `pacc` after
        // construction are seen here.
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc = this.eacc;
        global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc = this.pacc;
        first = eacc.Result;
        second = pacc.Result;
        // With the expression result ValueSome e, the result is e regardless of the property. With
        // ValueNone, the property's result is returned, and it may itself be ValueNone.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
    }
    /// <summary>
    /// Ignores the context and returns the value captured when it was created. This gives the fold
    /// a fixed result for a node kind without searchable children.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DefaultNodePathProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal DefaultNodePathProvider(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        return initial;
      }
    }
    /// <summary>
    /// Merges two folded ReportDataItemElement siblings, keeping the first that has a value. Its
    /// output feeds, among other places, the element accumulator that PropertyReferenceResolver
    /// checks before the property.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportDataItemElementCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportDataItemElementCombiner() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> di1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportDataItemElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> di2acc) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = di1acc.Result;
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = di2acc.Result;
        // Tag 1 is ValueSome, and the first sibling wins when present. For example, (ValueNone,
        // ValueSome q) gives q and (ValueSome r, ValueNone) gives r.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
      internal static readonly ReportDataItemElementCombiner Instance = new ReportDataItemElementCombiner();
    }
    /// <summary>
    /// Returns a folded ReportElement's Result as the result for its parent, whatever the context
    /// path.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportElementResultSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportElementResultSelector() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportElement, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> reacc) {
        // The result depends only on `reacc`.
        return reacc.Result;
      }
      internal static readonly ReportElementResultSelector Instance = new ReportElementResultSelector();
    }
    /// <summary>
    /// Returns the folded Result of a ReportLayout and ignores `ctx`, so a match inside the layout
    /// becomes the answer for the enclosing node.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportLayoutResultSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportLayoutResultSelector() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rlacc) {
        return rlacc.Result;
      }
      internal static readonly ReportLayoutResultSelector Instance = new ReportLayoutResultSelector();
    }
    /// <summary>
    /// A constant closure that returns its captured optional path for any context value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantLayoutPathProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ConstantLayoutPathProvider(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // The result is fixed by construction, or by later reassignment of the public field, and
        // is not derived from `ctx`.
        return initial;
      }
    }
    /// <summary>
    /// Merges two folded ReportLayout siblings, keeping the first one that has a value. This is the
    /// same preference the other combiners use, so the earliest match wins across layouts.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportLayoutPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportLayoutPathCombiner() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLayout, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rl2acc) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = rl1acc.Result;
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = rl2acc.Result;
        // Tag 1 is ValueSome. A first sibling with ValueSome short-circuits; otherwise the second
        // sibling's value, ValueSome or ValueNone, is returned.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
      internal static readonly ReportLayoutPathCombiner Instance = new ReportLayoutPathCombiner();
    }
    /// <summary>
    /// Takes a context, an identifier and a folded Property, and returns only the property's folded
    /// Result. The identifier does not influence the outcome.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyResultSelector2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PropertyResultSelector2() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc) {
        // For example, a property that folded to ValueSome p yields p, and one that folded to
        // ValueNone yields ValueNone, for any `lid`.
        return pacc.Result;
      }
      internal static readonly PropertyResultSelector2 Instance = new PropertyResultSelector2();
    }
    /// <summary>
    /// Returns a folded ReportLabel's Result and ignores both the context and the position array it
    /// receives as a third argument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportLabelResultSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportLabelResultSelector() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rlacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        // The result depends only on `rlacc`, so a label's folded match passes upward unchanged.
        return rlacc.Result;
      }
      internal static readonly ReportLabelResultSelector Instance = new ReportLabelResultSelector();
    }
    /// <summary>
    /// Returns the captured `initial` for any context, giving the fold a fixed starting value for
    /// label-related nodes.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantLabelPathProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ConstantLabelPathProvider(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
        // Returns the stored value unconditionally, so its result is decided entirely when it is
        // constructed, or by a later change to the public field.
        return initial;
      }
    }
    /// <summary>
    /// Merges two folded ReportLabel siblings by keeping the first that has a value, so with
    /// several labels the leftmost match is kept.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportLabelPathCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReportLabelPathCombiner() { }
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rl1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ReportLabel, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> rl2acc) {
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> first = rl1acc.Result;
        FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> second = rl2acc.Result;
        // Tag 1 is ValueSome. (ValueSome a, ValueSome b) gives a, (ValueNone, ValueSome b) gives
        // b, and (ValueNone, ValueNone) gives ValueNone.
        if ((first).Tag == 1) {
        } else {
          return second;
        }
        return first;
      }
      internal static readonly ReportLabelPathCombiner Instance = new ReportLabelPathCombiner();
    }
    /// <summary>
    /// A five-argument closure for a label made of an identifier, a string, optional
    /// LabelAttributes and a position array. It returns the captured `initial` instead of
    /// inspecting any of these inputs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelAttributesPathProvider : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, string, FSharpOption<global::Vallavan.Syntax.LabelAttributes>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal LabelAttributesPathProvider(FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> initial) {
        this.initial = initial;
      }
      /// <summary>
      /// The output is the same whether `attributesOpt` is None or Some, and whether `str` is empty
      /// or not, because only `initial` is returned.
      /// </summary>
      public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier lid, string str, FSharpOption<global::Vallavan.Syntax.LabelAttributes> attributesOpt, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
        return initial;
      }
    }
  }
}
