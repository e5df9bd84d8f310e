/*
 * Merges the results of folding Vallavan syntax nodes (conditions, expressions, filters, sort
 * clauses, properties and page controls) into one optional result per parent node. Each class
 * stands for one way of combining: it receives a context and the Folded values of a node's
 * children, then either passes one child's ResultValue through or returns the first of several
 * that is Some. In F#, None is null at runtime, so each `??` chain yields the leftmost Some, or
 * None when every child gave None. The classes hold no state except InitialValueProvider, so each
 * keeps one shared static Instance per pair of type arguments.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    /// <summary>
    /// Combines a node that has a condition list, a qualified name and a second condition list,
    /// giving the first non-empty option in that order. The context is accepted but not read.
    /// </summary>
    [Serializable]
    internal sealed class ConditionsOrQualifiedNameCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>>, Folded<Vallavan.Syntax.QualifiedName, FSharpOption<r>>, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ConditionsOrQualifiedNameCombiner () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>> cacc, Folded<Vallavan.Syntax.QualifiedName, FSharpOption<r>> tablefieldacc, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>> facc)
      {
        // Because FSharpOption None is null, `??` moves on only for None, and a Some wrapping any
        // value stops the chain. For example, cacc None, tablefieldacc Some 3 and facc Some 9 give
        // Some 3; all three None gives None.
        return (cacc.ResultValue ?? tablefieldacc.ResultValue) ?? facc.ResultValue;
      }
      /// <summary>
      /// A single instance is enough because Invoke reads no fields; each distinct pair of c and r
      /// gets its own static Instance.
      /// </summary>
      internal static readonly SuperCombiner.ConditionsOrQualifiedNameCombiner<c, r> Instance = new SuperCombiner.ConditionsOrQualifiedNameCombiner<c, r> ();
    }
    
    
    /// <summary>
    /// Picks between the result for a single condition and the result for the rest of the list,
    /// with the single condition first. This gives a list fold that stops at the first match.
    /// </summary>
    [Serializable]
    internal sealed class ConditionOrConditionsCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Condition, FSharpOption<r>>, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ConditionOrConditionsCombiner () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.Condition, FSharpOption<r>> cacc, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>> csacc)
      {
        // cacc None with csacc Some x gives Some x, and cacc Some y gives Some y even when csacc
        // is also Some, so earlier list elements win.
        return cacc.ResultValue ?? csacc.ResultValue;
      }
      internal static readonly SuperCombiner.ConditionOrConditionsCombiner<c, r> Instance = new SuperCombiner.ConditionOrConditionsCombiner<c, r> ();
    }
    
    
    /// <summary>
    /// Prefers the identifier's result and falls back to the condition expression's result when the
    /// identifier's is None.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierOrConditionExpressionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>>, Folded<Vallavan.Syntax.ConditionExpression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal IdentifierOrConditionExpressionCombiner () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>> facc, Folded<Vallavan.Syntax.ConditionExpression, FSharpOption<r>> vacc)
      {
        return facc.ResultValue ?? vacc.ResultValue;
      }
      internal static readonly SuperCombiner.IdentifierOrConditionExpressionCombiner<c, r> Instance = new SuperCombiner.IdentifierOrConditionExpressionCombiner<c, r> ();
    }
    
    
    /// <summary>
    /// Passes the wrapped expression's result up unchanged, so a node with one expression child
    /// adds nothing of its own to the fold.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOnlySelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ExpressionOnlySelector2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> eacc)
      {
        return eacc.ResultValue;
      }
      internal static readonly SuperCombiner.ExpressionOnlySelector2<c, r> Instance = new SuperCombiner.ExpressionOnlySelector2<c, r> ();
    }
    
    
    /// <summary>
    /// Passes the single filter expression child's result through unchanged; ctx is ignored.
    /// </summary>
    [Serializable]
    internal sealed class FilterExpressionSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal FilterExpressionSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>> feacc)
      {
        return feacc.ResultValue;
      }
      internal static readonly SuperCombiner.FilterExpressionSelector<c, r> Instance = new SuperCombiner.FilterExpressionSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Has the same behaviour as ExpressionOnlySelector2 under a separate type; the unused context
    /// parameter is marked with an underscore.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionAccumulatorSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ExpressionAccumulatorSelector2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c _ctx, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> eacc)
      {
        return eacc.ResultValue;
      }
      internal static readonly SuperCombiner.ExpressionAccumulatorSelector2<c, r> Instance = new SuperCombiner.ExpressionAccumulatorSelector2<c, r> ();
    }
    
    
    /// <summary>
    /// The operator string is not part of the result, so the node's result is the operand's result
    /// whatever operator is given.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOperatorSelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ExpressionOperatorSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c _ctx, string _op, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> eacc)
      {
        return eacc.ResultValue;
      }
      internal static readonly SuperCombiner.ExpressionOperatorSelector<c, r> Instance = new SuperCombiner.ExpressionOperatorSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Forwards the operand's result of a one-operand expression; no state or context is used.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionUnarySelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ExpressionUnarySelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c _ctx, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> eacc)
      {
        return eacc.ResultValue;
      }
      internal static readonly SuperCombiner.ExpressionUnarySelector<c, r> Instance = new SuperCombiner.ExpressionUnarySelector<c, r> ();
    }
    
    
    /// <summary>
    /// Combines two operand results, discarding the operator, and prefers the left operand.
    /// </summary>
    [Serializable]
    internal sealed class BinaryExpressionCombiner3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, string, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal BinaryExpressionCombiner3 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c _ctx, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> fe1acc, string _op, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> fe2acc)
      {
        // For left None and right Some b the result is Some b; for left Some a and right Some b it
        // is Some a, so the search favours the leftmost operand.
        return fe1acc.ResultValue ?? fe2acc.ResultValue;
      }
      internal static readonly SuperCombiner.BinaryExpressionCombiner3<c, r> Instance = new SuperCombiner.BinaryExpressionCombiner3<c, r> ();
    }
    
    
    /// <summary>
    /// Has the same left-first rule as BinaryExpressionCombiner3, applied to two filter-expression
    /// operands; the operator string is ignored.
    /// </summary>
    [Serializable]
    internal sealed class BinaryFilterExpressionCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>>, string, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal BinaryFilterExpressionCombiner2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c _ctx, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>> fe1acc, string _op, Folded<Vallavan.Syntax.FilterExpression, FSharpOption<r>> fe2acc)
      {
        return fe1acc.ResultValue ?? fe2acc.ResultValue;
      }
      internal static readonly SuperCombiner.BinaryFilterExpressionCombiner2<c, r> Instance = new SuperCombiner.BinaryFilterExpressionCombiner2<c, r> ();
    }
    
    
    /// <summary>
    /// Only the identifier's folded result is returned. extraOpt is a raw option and not a Folded
    /// value, so anything inside it adds nothing to the result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFieldExtraSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>>, FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal IdentifierFieldExtraSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>> fieldacc, FSharpOption<Vallavan.Syntax.FieldFilterExpressionExtra> extraOpt)
      {
        return fieldacc.ResultValue;
      }
      internal static readonly SuperCombiner.IdentifierFieldExtraSelector<c, r> Instance = new SuperCombiner.IdentifierFieldExtraSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Tries the first identifier's result and falls back to the second; with both None the result
    /// is None.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPairCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>>, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal IdentifierPairCombiner2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>> diacc, Folded<Vallavan.Syntax.Identifier, FSharpOption<r>> fieldacc)
      {
        return diacc.ResultValue ?? fieldacc.ResultValue;
      }
      internal static readonly SuperCombiner.IdentifierPairCombiner2<c, r> Instance = new SuperCombiner.IdentifierPairCombiner2<c, r> ();
    }
    
    
    /// <summary>
    /// The calculation method and the boolean flag are passed in as plain values and do not affect
    /// the result. The destination name is tried before the condition list.
    /// </summary>
    [Serializable]
    internal sealed class CalcMethodCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.CalcMethod, bool, Folded<Vallavan.Syntax.QualifiedName, FSharpOption<r>>, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal CalcMethodCombiner2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.CalcMethod cm, bool neg, Folded<Vallavan.Syntax.QualifiedName, FSharpOption<r>> destinationacc, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>> conditionsacc)
      {
        // For example, destinationacc None and conditionsacc Some c yield Some c.
        return destinationacc.ResultValue ?? conditionsacc.ResultValue;
      }
      internal static readonly SuperCombiner.CalcMethodCombiner2<c, r> Instance = new SuperCombiner.CalcMethodCombiner2<c, r> ();
    }
    
    
    /// <summary>
    /// Folds an order-by list: the current element's result comes before the result for the
    /// remaining elements, so the first matching element wins.
    /// </summary>
    [Serializable]
    internal sealed class OrderByCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.OrderByExpression, FSharpOption<r>>, Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal OrderByCombiner2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.OrderByExpression, FSharpOption<r>> cacc, Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, FSharpOption<r>> csacc)
      {
        return cacc.ResultValue ?? csacc.ResultValue;
      }
      internal static readonly SuperCombiner.OrderByCombiner2<c, r> Instance = new SuperCombiner.OrderByCombiner2<c, r> ();
    }
    
    
    /// <summary>
    /// Returns the field list's result; the sort direction is a plain value and is not consulted.
    /// </summary>
    [Serializable]
    internal sealed class SortDirectionFieldsSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.SortDirection, Folded<FSharpList<Vallavan.Syntax.Identifier>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal SortDirectionFieldsSelector2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.SortDirection sd, Folded<FSharpList<Vallavan.Syntax.Identifier>, FSharpOption<r>> fieldsacc)
      {
        return fieldsacc.ResultValue;
      }
      internal static readonly SuperCombiner.SortDirectionFieldsSelector2<c, r> Instance = new SuperCombiner.SortDirectionFieldsSelector2<c, r> ();
    }
    
    
    /// <summary>
    /// Tries the field list, then the condition list; the optional sort direction between them is
    /// not folded and is ignored.
    /// </summary>
    [Serializable]
    internal sealed class FieldsSortConditionsCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Vallavan.Syntax.Identifier>, FSharpOption<r>>, FSharpOption<Vallavan.Syntax.SortDirection>, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal FieldsSortConditionsCombiner () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<FSharpList<Vallavan.Syntax.Identifier>, FSharpOption<r>> fieldsacc, FSharpOption<Vallavan.Syntax.SortDirection> sd, Folded<FSharpList<Vallavan.Syntax.Condition>, FSharpOption<r>> conditionsacc)
      {
        return fieldsacc.ResultValue ?? conditionsacc.ResultValue;
      }
      internal static readonly SuperCombiner.FieldsSortConditionsCombiner<c, r> Instance = new SuperCombiner.FieldsSortConditionsCombiner<c, r> ();
    }
    
    
    /// <summary>
    /// Supplies the starting value of a fold: whatever option was given at construction is returned
    /// for every context. Unlike the other classes it has no shared Instance, because each value
    /// needs its own object.
    /// </summary>
    [Serializable]
    internal sealed class InitialValueProvider<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
      /// <summary>
      /// Holds the value returned by Invoke. It is public and not readonly, so anything that writes
      /// it changes the result of later calls. The attribute hides it from debugger views.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpOption<r> initial;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal InitialValueProvider (FSharpOption<r> initial) : base ()
      {
        this.initial = initial;
      }
      /// <summary>
      /// Returns the stored option without looking at ctx; if it was constructed with None, callers
      /// receive null.
      /// </summary>
      public override FSharpOption<r> Invoke (c ctx)
      {
        return initial;
      }
    }
    
    
    /// <summary>
    /// Combines two page-control results, returning the first one's result when it is Some.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPairCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>>, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PageControlPairCombiner2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>> pc1acc, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>> pc2acc)
      {
        return pc1acc.ResultValue ?? pc2acc.ResultValue;
      }
      internal static readonly SuperCombiner.PageControlPairCombiner2<c, r> Instance = new SuperCombiner.PageControlPairCombiner2<c, r> ();
    }
    
    
    /// <summary>
    /// Returns the concrete page control's result; the Position array is accepted but not read, so
    /// positions never affect the fold.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageControlPositionSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.ConcretePageControl, FSharpOption<r>>, ImmutableArray<Vallavan.Syntax.Position>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ConcretePageControlPositionSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.ConcretePageControl, FSharpOption<r>> cpcacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return cpcacc.ResultValue;
      }
      internal static readonly SuperCombiner.ConcretePageControlPositionSelector<c, r> Instance = new SuperCombiner.ConcretePageControlPositionSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Has the same behaviour as ConcretePageControlPositionSelector for a PageControl child: the
    /// positions argument is ignored.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPositionSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>>, ImmutableArray<Vallavan.Syntax.Position>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PageControlPositionSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>> pcacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return pcacc.ResultValue;
      }
      internal static readonly SuperCombiner.PageControlPositionSelector<c, r> Instance = new SuperCombiner.PageControlPositionSelector<c, r> ();
    }
    
    
    /// <summary>
    /// The identifier is a plain value, not a Folded one, so the node's result comes entirely from
    /// its property child.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal IdentifierPropertySelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier lid, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc)
      {
        return pacc.ResultValue;
      }
      internal static readonly SuperCombiner.IdentifierPropertySelector<c, r> Instance = new SuperCombiner.IdentifierPropertySelector<c, r> ();
    }
    
    
    /// <summary>
    /// Tries the expression's result first and then the property's. The identifier and position
    /// arguments do not affect the outcome.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyPositionCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, FSharpOption<r>>, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, Vallavan.Syntax.Position, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal ExpressionPropertyPositionCombiner () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier fid, Folded<Vallavan.Syntax.Expression, FSharpOption<r>> eacc, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc, Vallavan.Syntax.Position epos)
      {
        // For example, eacc None and pacc Some p give Some p; eacc Some e gives Some e whatever
        // pacc holds.
        return eacc.ResultValue ?? pacc.ResultValue;
      }
      internal static readonly SuperCombiner.ExpressionPropertyPositionCombiner<c, r> Instance = new SuperCombiner.ExpressionPropertyPositionCombiner<c, r> ();
    }
    
    
    /// <summary>
    /// Both identifier arguments are plain values and are ignored; the property's folded result is
    /// forwarded as is.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierPairSelector<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PropertyIdentifierPairSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.Identifier typ, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc)
      {
        return pacc.ResultValue;
      }
      internal static readonly SuperCombiner.PropertyIdentifierPairSelector<c, r> Instance = new SuperCombiner.PropertyIdentifierPairSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Has the same signature and behaviour as PropertyIdentifierPairSelector: the two identifiers
    /// are discarded and pacc's result is returned.
    /// </summary>
    [Serializable]
    internal sealed class PropertyTypeIdentifierSelector<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PropertyTypeIdentifierSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.Identifier typ, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc)
      {
        return pacc.ResultValue;
      }
      internal static readonly SuperCombiner.PropertyTypeIdentifierSelector<c, r> Instance = new SuperCombiner.PropertyTypeIdentifierSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Forwards the property's result; neither the identifier nor the object reference is folded,
    /// so neither can supply a result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyObjectReferenceSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PropertyObjectReferenceSelector2 () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.ObjectReference poref, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc)
      {
        return pacc.ResultValue;
      }
      internal static readonly SuperCombiner.PropertyObjectReferenceSelector2<c, r> Instance = new SuperCombiner.PropertyObjectReferenceSelector2<c, r> ();
    }
    
    
    /// <summary>
    /// Matches PropertyObjectReferenceSelector2: uid and cid are ignored and the property's
    /// ResultValue is returned.
    /// </summary>
    [Serializable]
    internal sealed class PropertyUidObjectReferenceSelector<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, FSharpOption<r>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PropertyUidObjectReferenceSelector () : base ()
      {
      }
      public override FSharpOption<r> Invoke (c ctx, Vallavan.Syntax.Identifier uid, Vallavan.Syntax.ObjectReference cid, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc)
      {
        return pacc.ResultValue;
      }
      internal static readonly SuperCombiner.PropertyUidObjectReferenceSelector<c, r> Instance = new SuperCombiner.PropertyUidObjectReferenceSelector<c, r> ();
    }
    
    
    /// <summary>
    /// Unlike the other classes, this one does not produce a result directly. Given the context,
    /// group kind, identifier and the folded property and page-control results, it returns a
    /// function that still waits for the folded page-action result.
    /// </summary>
    [Serializable]
    internal sealed class PageActionClosureFactory<c, r> : OptimizedClosures.FSharpFunc<c, Vallavan.Syntax.PageGroupKind, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Property, FSharpOption<r>>, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>>, FSharpFunc<Folded<Vallavan.Syntax.PageAction, FSharpOption<r>>, FSharpOption<r>>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PageActionClosureFactory () : base ()
      {
      }
      /// <summary>
      /// Each call builds a new PageGroupFolder capturing this factory and all five arguments, so
      /// the returned function carries them until it is applied to the page-action result.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode()]
      public override FSharpFunc<Folded<Vallavan.Syntax.PageAction, FSharpOption<r>>, FSharpOption<r>> Invoke (c ctx, Vallavan.Syntax.PageGroupKind kind, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Property, FSharpOption<r>> pacc, Folded<Vallavan.Syntax.PageControl, FSharpOption<r>> pcacc)
      {
        return new SuperCombiner.PageGroupFolder<c, r> (this, ctx, kind, id, pacc, pcacc);
      }
      internal static readonly SuperCombiner.PageActionClosureFactory<c, r> Instance = new SuperCombiner.PageActionClosureFactory<c, r> ();
    }
  }
}
