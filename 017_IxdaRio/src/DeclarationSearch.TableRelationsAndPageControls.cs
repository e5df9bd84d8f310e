/*
 * Closure classes that serve as per-node combiners in a fold over syntax nodes, each producing an
 * `IEnumerable<Link>`. Each one receives the `NodePath` context and children that are already
 * folded into `Folded<T, IEnumerable<Link>>`, and builds the node's links by reading the
 * children's `Result` sequences, mostly joining them with `SeqModule.Append` in parameter order.
 * Stateless combiners share a single static `Instance`. Classes holding an `initial` sequence
 * return it for nodes that contribute nothing else, such as strings, filter expressions and bare
 * contexts. `CalcFormulaBuilder` is curried: its five-argument call returns a
 * `CalcFormulaConditions` that waits for the folded condition list. Positions, sort directions,
 * bare identifiers and option extras are accepted only to fit the fold's signatures, and none of
 * them affect the output.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio;

public static partial class DeclarationSearch {
  /// <summary>
  /// Combiner for a property node: it passes on the links already folded from the property and does
  /// not use the position array.
  /// </summary>
  [Serializable]
  internal sealed class PropertyAtPosition : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Property, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal PropertyAtPosition() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<Link>> pacc, ImmutableArray<Position> p) {
      return pacc.Result;
    }

    /// <summary>
    /// Holds no state, so one shared instance serves every fold that needs this combiner.
    /// </summary>
    internal static readonly DeclarationSearch.PropertyAtPosition Instance = new DeclarationSearch.PropertyAtPosition();
  }

  /// <summary>
  /// Combiner for a non-empty list of table relations, taking the folded head and the folded tail.
  /// The head's links come first. For example, a head yielding [a] and a tail yielding [b, c] give
  /// [a, b, c].
  /// </summary>
  [Serializable]
  internal sealed class TableRelationsAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<TableRelation, IEnumerable<Link>>, Folded<FSharpList<TableRelation>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal TableRelationsAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<TableRelation, IEnumerable<Link>> tracc, Folded<FSharpList<TableRelation>, IEnumerable<Link>> trsacc) {
      return SeqModule.Append<Link>(tracc.Result, trsacc.Result);
    }

    internal static readonly DeclarationSearch.TableRelationsAppend Instance = new DeclarationSearch.TableRelationsAppend();
  }

  [Serializable]
  internal sealed class TableRelationConditionsAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<FSharpList<Condition>, IEnumerable<Link>>, Identifier, Folded<FSharpOption<Identifier>, IEnumerable<Link>>, Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal TableRelationConditionsAppend() {
    }
    /// <summary>
    /// Output order is: leading conditions, then the optional field's links, then the filter
    /// conditions. The `table` identifier arrives unfolded and adds no links here.
    /// </summary>
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<FSharpList<Condition>, IEnumerable<Link>> cacc, Identifier table, Folded<FSharpOption<Identifier>, IEnumerable<Link>> fieldacc, Folded<FSharpList<Condition>, IEnumerable<Link>> facc) {
      return SeqModule.Append<Link>(SeqModule.Append<Link>(cacc.Result, fieldacc.Result), facc.Result);
    }

    internal static readonly DeclarationSearch.TableRelationConditionsAppend Instance = new DeclarationSearch.TableRelationConditionsAppend();
  }

  /// <summary>
  /// Head/tail combiner for condition lists, following the same pattern as table relations: the
  /// head condition's links come before those of the remaining conditions.
  /// </summary>
  [Serializable]
  internal sealed class ConditionsAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Condition, IEnumerable<Link>>, Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal ConditionsAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Condition, IEnumerable<Link>> cacc, Folded<FSharpList<Condition>, IEnumerable<Link>> csacc) {
      return SeqModule.Append<Link>(cacc.Result, csacc.Result);
    }

    internal static readonly DeclarationSearch.ConditionsAppend Instance = new DeclarationSearch.ConditionsAppend();
  }

  /// <summary>
  /// Joins a condition's field links with the links from its value expression, with the field
  /// first.
  /// </summary>
  [Serializable]
  internal sealed class ConditionAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Identifier, IEnumerable<Link>>, Folded<ConditionExpression, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal ConditionAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Identifier, IEnumerable<Link>> facc, Folded<ConditionExpression, IEnumerable<Link>> vacc) {
      return SeqModule.Append<Link>(facc.Result, vacc.Result);
    }

    internal static readonly DeclarationSearch.ConditionAppend Instance = new DeclarationSearch.ConditionAppend();
  }

  /// <summary>
  /// Leaf combiner for string nodes. It ignores the string's content and always returns the
  /// captured `initial` sequence, so each string visited contributes that same sequence. It has no
  /// shared `Instance` because the sequence is supplied per construction.
  /// </summary>
  [Serializable]
  internal sealed class StringInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, string, IEnumerable<Link>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<Link> initial;

    [DebuggerNonUserCode]
    internal StringInitial(IEnumerable<Link> initial) {
      this.initial = initial;
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string str) {
      return this.initial;
    }
  }

  /// <summary>
  /// Leaf combiner for filter expressions. It does not inspect the expression and returns the
  /// captured `initial` sequence.
  /// </summary>
  [Serializable]
  internal sealed class FilterExpressionInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, FilterExpression, IEnumerable<Link>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<Link> initial;

    [DebuggerNonUserCode]
    internal FilterExpressionInitial(IEnumerable<Link> initial) {
      this.initial = initial;
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, FilterExpression fe) {
      return this.initial;
    }
  }

  /// <summary>
  /// A field filter yields only its field identifier's links. The `extraOpt` value does not change
  /// the result, so None and Some produce the same links.
  /// </summary>
  [Serializable]
  internal sealed class FieldFilterResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Identifier, IEnumerable<Link>>, FSharpOption<FieldFilterExpressionExtra>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal FieldFilterResult() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Identifier, IEnumerable<Link>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) {
      return fieldacc.Result;
    }

    internal static readonly DeclarationSearch.FieldFilterResult Instance = new DeclarationSearch.FieldFilterResult();
  }

  /// <summary>
  /// Combines two identifier folds, taking `diacc` links first and then `fieldacc` links.
  /// </summary>
  [Serializable]
  internal sealed class LocationAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Identifier, IEnumerable<Link>>, Folded<Identifier, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal LocationAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Identifier, IEnumerable<Link>> diacc, Folded<Identifier, IEnumerable<Link>> fieldacc) {
      return SeqModule.Append<Link>(diacc.Result, fieldacc.Result);
    }

    internal static readonly DeclarationSearch.LocationAppend Instance = new DeclarationSearch.LocationAppend();
  }

  /// <summary>
  /// First stage of a curried combiner for calculation formulas. It captures `initial` and returns
  /// a function that completes once the folded condition list is available.
  /// </summary>
  [Serializable]
  internal sealed class CalcFormulaBuilder : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, CalcMethod, bool, Identifier, FSharpOption<Folded<Identifier, IEnumerable<Link>>>, FSharpFunc<Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<Link> initial;

    [DebuggerNonUserCode]
    internal CalcFormulaBuilder(IEnumerable<Link> initial) {
      this.initial = initial;
    }
    [DebuggerNonUserCode]
    public override FSharpFunc<Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, CalcMethod cm, bool neg, Identifier table, FSharpOption<Folded<Identifier, IEnumerable<Link>>> fieldacc) {
      return new CalcFormulaConditions(this.initial, this, ctx, cm, neg, table, fieldacc);
    }
  }

  /// <summary>
  /// Second stage of the calc formula combiner, applied to the folded conditions. It is built by
  /// `CalcFormulaBuilder.Invoke`.
  /// </summary>
  [Serializable]
  internal sealed class CalcFormulaConditions : FSharpFunc<Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<Link> initial;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DeclarationSearch.CalcFormulaBuilder parent;

    public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

    public CalcMethod cm;

    public bool neg;

    public Identifier table;

    public FSharpOption<Folded<Identifier, IEnumerable<Link>>> fieldacc;

    [DebuggerNonUserCode]
    internal CalcFormulaConditions(IEnumerable<Link> initial, DeclarationSearch.CalcFormulaBuilder parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, CalcMethod cm, bool neg, Identifier table, FSharpOption<Folded<Identifier, IEnumerable<Link>>> fieldacc) {
      this.initial = initial;
      this.parent = parent;
      this.ctx = ctx;
      this.cm = cm;
      this.neg = neg;
      this.table = table;
      this.fieldacc = fieldacc;
    }
    public override IEnumerable<Link> Invoke(Folded<FSharpList<Condition>, IEnumerable<Link>> conditionsacc) {
      // A null `fieldacc` is how an F# None option is represented, so the field links are appended
      // only when a field is present. Example: with initial [i] and conditions [c1], None gives
      // [i, c1], and Some with field links [f] gives [i, f, c1].
      return SeqModule.Append<Link>(this.fieldacc != null ? SeqModule.Append<Link>(this.parent.initial, this.fieldacc.Value.Result) : this.parent.initial, conditionsacc.Result);
    }
  }

  /// <summary>
  /// Head/tail combiner for order-by lists: the head expression's links come before those of the
  /// remaining expressions.
  /// </summary>
  [Serializable]
  internal sealed class OrderBysAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<OrderByExpression, IEnumerable<Link>>, Folded<FSharpList<OrderByExpression>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal OrderBysAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<OrderByExpression, IEnumerable<Link>> cacc, Folded<FSharpList<OrderByExpression>, IEnumerable<Link>> csacc) {
      return SeqModule.Append<Link>(cacc.Result, csacc.Result);
    }

    internal static readonly DeclarationSearch.OrderBysAppend Instance = new DeclarationSearch.OrderBysAppend();
  }

  /// <summary>
  /// An order-by expression contributes only its field list's links. The sort direction is not
  /// used.
  /// </summary>
  [Serializable]
  internal sealed class OrderByFields : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, SortDirection, Folded<FSharpList<Identifier>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal OrderByFields() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, SortDirection sd, Folded<FSharpList<Identifier>, IEnumerable<Link>> fieldsacc) {
      return fieldsacc.Result;
    }

    internal static readonly DeclarationSearch.OrderByFields Instance = new DeclarationSearch.OrderByFields();
  }

  /// <summary>
  /// Sorting plus conditions: field links come first, then condition links. The optional sort
  /// direction is ignored.
  /// </summary>
  [Serializable]
  internal sealed class SortingConditionsAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<FSharpList<Identifier>, IEnumerable<Link>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal SortingConditionsAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<FSharpList<Identifier>, IEnumerable<Link>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, IEnumerable<Link>> conditionsacc) {
      return SeqModule.Append<Link>(fieldsacc.Result, conditionsacc.Result);
    }

    internal static readonly DeclarationSearch.SortingConditionsAppend Instance = new DeclarationSearch.SortingConditionsAppend();
  }

  /// <summary>
  /// Single-argument leaf combiner that takes only the node path. It returns the captured `initial`
  /// sequence for nodes with no folded children.
  /// </summary>
  [Serializable]
  internal sealed class ContextInitial : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Link>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<Link> initial;

    [DebuggerNonUserCode]
    internal ContextInitial(IEnumerable<Link> initial) {
      this.initial = initial;
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx) {
      return this.initial;
    }
  }

  /// <summary>
  /// Combines two page control folds, putting the first control's links before the second's.
  /// </summary>
  [Serializable]
  internal sealed class PageControlsAppend : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<PageControl, IEnumerable<Link>>, Folded<PageControl, IEnumerable<Link>>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal PageControlsAppend() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<PageControl, IEnumerable<Link>> pc1acc, Folded<PageControl, IEnumerable<Link>> pc2acc) {
      return SeqModule.Append<Link>(pc1acc.Result, pc2acc.Result);
    }

    internal static readonly DeclarationSearch.PageControlsAppend Instance = new DeclarationSearch.PageControlsAppend();
  }

  /// <summary>
  /// Passes on a concrete page control's folded links. The position array is not used.
  /// </summary>
  [Serializable]
  internal sealed class ConcretePageControlAtPosition : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<ConcretePageControl, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal ConcretePageControlAtPosition() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<ConcretePageControl, IEnumerable<Link>> cpcacc, ImmutableArray<Position> p) {
      return cpcacc.Result;
    }

    internal static readonly DeclarationSearch.ConcretePageControlAtPosition Instance = new DeclarationSearch.ConcretePageControlAtPosition();
  }

  /// <summary>
  /// Passes on a page control's folded links. The position array is not used.
  /// </summary>
  [Serializable]
  internal sealed class PageControlAtPosition : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<PageControl, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>> {
    [DebuggerNonUserCode]
    internal PageControlAtPosition() {
    }
    public override IEnumerable<Link> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<PageControl, IEnumerable<Link>> pcacc, ImmutableArray<Position> p) {
      return pcacc.Result;
    }

    internal static readonly DeclarationSearch.PageControlAtPosition Instance = new DeclarationSearch.PageControlAtPosition();
  }
}
